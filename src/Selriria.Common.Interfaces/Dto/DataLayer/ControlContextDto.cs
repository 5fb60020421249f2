/*
 * Stores a control reference, an identifier and a column name, together with trigger and action
 * codes kept as plain integers. These are serialized at MessagePack keys 4 to 8, after the base
 * keys.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ControlContextDto:ITransferDto
    {
             [Key(4)]
        public string Control
        {
            get;set;
        }
        [Key(5)]
        public string Identifier
        {
            get;set;
        }
        [Key(6)]
        public string Column
        {
            get;set;
        }
        [Key(7)]
        public int Trigger
        {
            get;set;
        }
        [Key(8)]
        public int Action
        {
            get;set;
        }
    }
}
