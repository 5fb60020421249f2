/*
 * MessagePack transfer object mapping a parent and a child to a query parameter, all carried as
 * strings.
 */
namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    using MessagePack;

    [MessagePackObject]
    public class QueryParameterMappingDto : ITransferDto
    {
        /// <summary>
        /// Keys start at 4. Numbers must stay stable, or payloads written with the old layout will
        /// not deserialize.
        /// </summary>
        [Key(4)]
        public string Parent { get; set; }

        [Key(5)]
        public string Child { get; set; }

        [Key(6)]
        public string QueryParameter { get; set; }

        [Key(7)]
        public string ParentKey { get; set; }
    }
}
