/*
 * MessagePack transfer object for one setting, located by category, subcategory and path. The
 * value is text, and the Type string is left to the reader to interpret.
 */
namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    using MessagePack;

    [MessagePackObject]
    public class SettingDto : ITransferDto
    {
        [Key(4)]
        public string Category { get; set; }

        [Key(5)]
        public string Subcategory { get; set; }

        [Key(6)]
        public string Path { get; set; }

        [Key(7)]
        public string Value { get; set; }

        [Key(8)]
        public string Type { get; set; }

        [Key(9)]
        public string Control { get; set; }
    }
}
