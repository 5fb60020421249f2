/*
 * MessagePack transfer object relating a parent query's column to a child query's column within a
 * report, all as strings.
 */
namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    using MessagePack;

    [MessagePackObject]
    public class ReportQueryRelationsDto : ITransferDto
    {
        [Key(4)]
        public string Report { get; set; }

        [Key(5)]
        public string ParentQuery { get; set; }

        [Key(6)]
        public string ParentColumn { get; set; }

        [Key(7)]
        public string ChildQuery { get; set; }

        [Key(8)]
        public string ChildColumn { get; set; }
    }
}
