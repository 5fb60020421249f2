namespace Selriria.Common.Interfaces.Security
{
    using Selriria.Common.Interfaces.DI;

    /// <summary>
    /// This service has no dependencies to other services
    /// and can be used safely outside of a DbContext without
    /// causing self references during transaction.
    /// </summary>
    public interface ISiPasswordHasher : ISiInject
    {
        /// <summary>
        /// Implementers must not depend on other services, per the contract above.
        /// </summary>
        string HashPassword(string password);
    }
}
