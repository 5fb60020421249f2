/*
 * MessagePack transfer object for a report or dashboard: a data string, two kind flags and
 * metadata text.
 */
namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    using MessagePack;

    [MessagePackObject]
    public class ReportDto : ITransferDto
    {
        /// <summary>
        /// Keys 4 to 7 fix the wire positions; renumbering breaks exchange with peers that use the
        /// old layout.
        /// </summary>
        [Key(4)]
        public string Data { get; set; }

        [Key(5)]
        public bool IsReport { get; set; }

        [Key(6)]
        public bool IsDashboard { get; set; }

        [Key(7)]
        public string Metadata { get; set; }
    }
}
