/*
 * Carries an action definition as a MessagePack array with integer keys. Positions 0 to 3 come
 * from the inherited base and this class's seven fields take 4 to 10, so renumbering any key
 * breaks data that was written earlier.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ActionDto: ITransferDto
    {
             [Key(4)]
        public string Connector
        {
            get;set;
        }
        [Key(5)]
        public string Actionpath
        {
            get;set;
        }
        [Key(6)]
        public string Schema
        {
            get;set;
        }
        [Key(7)]
        public string ReturnType
        {
            get;set;
        }
        [Key(8)]
        public string Metadata
        {
            get;set;
        }
        [Key(9)]
        public int ActionType
        {
            get;set;
        }
        [Key(10)]
        public int Timeout
        {
            get;set;
        }
    }
}
