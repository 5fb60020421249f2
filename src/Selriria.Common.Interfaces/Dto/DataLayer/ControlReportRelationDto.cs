/*
 * Links a report to a control and names the report key and the control key that join them, at
 * MessagePack keys 4 to 7.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ControlReportRelationDto:ITransferDto
    {
             [Key(4)]
        public string Report
        {
            get;set;
        }
        [Key(5)]
        public string Control
        {
            get;set;
        } 
        [Key(6)]
        public string ReportKey
        {
            get;set;
        }
        [Key(7)]
        public string ControlKey
        {
            get;set;
        }
    }
}
