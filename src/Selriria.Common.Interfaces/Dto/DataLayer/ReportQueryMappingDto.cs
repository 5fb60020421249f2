/*
 * MessagePack transfer object linking a report to a query, both carried as strings.
 */
namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    using MessagePack;

    [MessagePackObject]
    public class ReportQueryMappingDto : ITransferDto
    {
        [Key(4)]
        public string Report { get; set; }

        [Key(5)]
        public string Query { get; set; }
    }
}
