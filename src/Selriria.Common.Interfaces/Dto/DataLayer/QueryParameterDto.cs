/*
 * Query parameter record holding the owning query's reference and a default value string.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class QueryParameterDto:ITransferDto
    {
             [Key(4)]
        public string Query
        {
            get;set;
        }
        [Key(5)]
        public string DefaultValue
        {
            get;set;
        }
    }
}
