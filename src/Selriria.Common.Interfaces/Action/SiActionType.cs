/*
 * Two-valued enum: Server or Client, with Server as the default value zero.
 */
namespace Selriria.Common.Interfaces.Action
{
    public enum SiActionType
    {
        Server,
        Client
    }
}
