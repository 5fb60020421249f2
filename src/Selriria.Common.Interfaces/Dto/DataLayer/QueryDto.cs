/*
 * Query definition holding a connector reference, the query text and a schema reference, plus two
 * integer limits at keys 7 and 8.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class QueryDto:ITransferDto
    {
             [Key(4)]
        public string Connector
        {
            get;set;
        }
        [Key(5)]
        public string QueryString
        {
            get;set;
        }
        [Key(6)]
        public string Schema
        {
            get;set;
        }
        [Key(7)]
        public int Timeout
        {
            get;set;
        }
        /// <summary>
        /// Timeout and MaxResults are plain ints, and no range or zero check is made here.
        /// </summary>
        [Key(8)]
        public int MaxResults
        {
            get;set;
        }   
    }
}
