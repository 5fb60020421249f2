/*
 * MessagePack transfer type that adds no keyed members of its own.
 */
namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    using MessagePack;

    [MessagePackObject]
    public class SchemaDto : ITransferDto
    {
    }
}
