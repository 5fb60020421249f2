/*
 * Adds no fields, so it serializes only the four inherited base keys.
 */
using MessagePack;

namespace Selriria.Common.Interfaces.Dto.DataLayer
{
    [MessagePackObject()]
    public class ControlTypeDto:ITransferDto
    {
    }
}
