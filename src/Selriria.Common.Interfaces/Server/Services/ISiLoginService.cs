/*
 * Injectable contract for server login. It covers credential login, connecting with client IP,
 * workstation and culture, and an asynchronous heartbeat by session id. It also handles plugin and
 * connector requests with untyped payloads, and file download by name.
 */
namespace Selriria.Common.Interfaces.Server.Services
{
    using System.Threading.Tasks;
    using Selriria.Common.Interfaces.DI;

    public interface ISiLoginService : ISiInject
    {
        object Login(string username, string password);

        string Connect(string username, string password, string clientIp, string workstation, string culture);

        Task<bool> Heartbeat(string sessionId);

        object RequestPlugins(object clientPlugins);

        object RequestConnectors(object clientPlugins);

        object RequestServerConnectors(object clientPlugins);

        string DownloadFile(string fileName);
    }
}
