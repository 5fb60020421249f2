/*
 * Links a control to an action through the string references at keys 4 and 5. Metadata, a
 * selection flag, group and index integers and an icon reference follow up to key 10. The record
 * only stores these values and checks none of them.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ControlActionRelationDto:ITransferDto
    {
             [Key(4)]
        public string Control
        {
            get;set;
        }
        [Key(5)]
        public string Action
        {
            get;set;
        }
        [Key(6)]
        public string Metadata
        {
            get;set;
        }
        [Key(7)]
        public bool NeedSelection
        {
            get;set;
        }
        [Key(8)]
        public int Group
        {
            get;set;
        }
        [Key(9)]
        public int Index
        {
            get;set;
        }
        [Key(10)]
        public string Icon
        {
            get;set;
        }
    }
}
