/*
 * MessagePack transfer object tying a hardware id and workstation to a workspace, with a
 * single-workspace flag and an integer timeout.
 */
namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    using MessagePack;

    [MessagePackObject]
    public class WorkstationConfigDto : ITransferDto
    {
        [Key(4)]
        public string HardwareId { get; set; }

        [Key(5)]
        public string Workstation { get; set; }

        [Key(6)]
        public bool SingleWorkspace { get; set; }

        [Key(7)]
        public string Workspace { get; set; }

        [Key(8)]
        public int Timeout { get; set; }
    }
}
