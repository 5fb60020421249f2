/*
 * MessagePack transfer object for a workspace entry. Its parent, icon, control and dashboard
 * references are stored as strings, alongside metadata text.
 */
namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    using MessagePack;

    [MessagePackObject]
    public class WorkspaceDto : ITransferDto
    {
        [Key(4)]
        public string Parent { get; set; }

        [Key(5)]
        public string Metadata { get; set; }

        [Key(6)]
        public string Icon { get; set; }

        [Key(7)]
        public string Control { get; set; }

        [Key(8)]
        public string Dashboard { get; set; }
    }
}
