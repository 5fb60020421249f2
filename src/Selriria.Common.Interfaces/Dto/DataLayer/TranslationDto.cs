/*
 * MessagePack transfer object holding one translated text with its culture name and metadata.
 */
namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    using MessagePack;

    [MessagePackObject]
    public class TranslationDto : ITransferDto
    {
        [Key(4)]
        public string CultureName { get; set; }

        [Key(5)]
        public string TranslationText { get; set; }

        [Key(6)]
        public string Metadata { get; set; }
    }
}
