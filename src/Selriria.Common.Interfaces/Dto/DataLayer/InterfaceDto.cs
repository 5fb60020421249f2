/*
 * Interface record holding an integer type, an active flag and an integer state at MessagePack
 * keys 4 to 6.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class InterfaceDto:ITransferDto
    {
             [Key(4)]
        public int Type
        {
            get;set;
        }
        [Key(5)]
        public bool Active
        {
            get;set;
        }
        [Key(6)]
        public int State
        {
            get;set;
        }  
    }
}
