namespace Selriria.Common.Interfaces.Server.Services
{
    using Selriria.Common.Interfaces.DI;

    /// <summary>
    /// Defines the contract for client-side login and reconnection.
    /// Encapsulates GRPC login logic, maintenance mode detection, and pending reconnection flag.
    /// </summary>
    public interface ISiClientLoginService : ISiInject
    {
        /// <summary>
        /// Logs in to the specified server. On success, saves the endpoint and applies settings.
        /// On maintenance mode (error code 10), sets HasPendingReconnect = true.
        /// </summary>
        /// <param name="server">Server address or GUID to log into.</param>
        /// <param name="username">Login username.</param>
        /// <param name="password">Login password.</param>
        /// <returns>True if login succeeded; false if login failed or maintenance mode detected.</returns>
        bool Login(string server, string username, string password);
    }
}
