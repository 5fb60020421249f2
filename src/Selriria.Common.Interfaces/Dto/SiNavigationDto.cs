/*
 * Describes a link from one control and query to another: the source control, query and column;
 * the target control, query, column, name and type; and a filter definition for the target entry.
 */
namespace Selriria.Common.Interfaces.Dto
{
    public class SiNavigationDto
    {
        public int SourceControlID { get; set; }

        public int SourceQueryID { get; set; }

        public string SourceColumn { get; set; }

        public int TargetControlID { get; set; }

        public int TargetQueryID { get; set; }

        public string TargetColumn { get; set; }

        public string TargetName { get; set; }

        public string TargetControlType { get; set; }

        public SiFilterDefinitionDto TargetEntry { get; set; }
    }
}
