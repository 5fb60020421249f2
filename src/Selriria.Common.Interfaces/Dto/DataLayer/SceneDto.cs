/*
 * MessagePack transfer object carrying separate desktop and mobile model strings for a scene.
 */
namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    using MessagePack;

    [MessagePackObject]
    public class SceneDto : ITransferDto
    {
        [Key(4)]
        public string DesktopModel { get; set; }

        [Key(5)]
        public string MobileModel { get; set; }
    }
}
