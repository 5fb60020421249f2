/*
 * Navigation link from a source and its column to a target and its column, held as strings at
 * MessagePack keys 4 to 7.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class NavigationDto:ITransferDto
    {
             [Key(4)]
        public string Source
        {
            get;set;
        }
        [Key(5)]
        public string SourceColumn
        {
            get;set;
        }
        [Key(6)]
        public string Target
        {
            get;set;
        }
        [Key(7)]
        public string TargetColumn
        {
            get;set;
        }
    }
}
