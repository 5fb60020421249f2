/*
 * Option belonging to an interface. It refers to that interface through the string at key 4 rather
 * than nesting inside it.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class InterfaceOptionDto:ITransferDto
    {
             [Key(4)]
        public string Interface
        {
            get;set;
        }
        [Key(5)]
        public string Enum
        {
            get;set;
        }
        [Key(6)]
        public int Type
        {
            get;set;
        }
        [Key(7)]
        public string Value
        {
            get;set;
        }
        /// <summary>
        /// DefaultValue is kept beside Value as a separate string, and nothing here falls back from
        /// one to the other.
        /// </summary>
        [Key(8)]
        public string DefaultValue
        {
            get;set;
        } 
    }
}
