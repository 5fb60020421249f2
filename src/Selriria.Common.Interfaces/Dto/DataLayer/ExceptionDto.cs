/*
 * Records an error as message, type and source strings, with an integer level and a metadata
 * string. It is plain MessagePack data and does not derive from System.Exception.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ExceptionDto:ITransferDto
    {
             [Key(4)]
        public string Message
        {
            get;set;
        }
        [Key(5)]
        public string Type
        {
            get;set;
        }
        [Key(6)]
        public string Source
        {
            get;set;
        }
        [Key(7)]
        public int ErrorLevel
        {
            get;set;
        }
        [Key(8)]
        public string Metadata
        {
            get;set;
        }   

    }
}
