/*
 * Injectable contract returning the workspaces for a user, language, session, hardware id and
 * workstation, plus a push connection string per user.
 */
namespace Selriria.Common.Interfaces.Server.Services
{
    using Selriria.Common.Interfaces.DI;
    using Selriria.Common.Interfaces.Dto.DataLayer;

    public interface ISiWorkspaceService : ISiInject
    {
        object GetWorkspaces(string username, string language, string sessionId, string hardwareId, string workstation);

        string GetPushConnection(string username, string language);
    }
}
