namespace Selriria.Common.Interfaces.DI
{
    /// <summary>
    /// Marker for the service interfaces that the server registers for injection.
    /// </summary>
    public interface ISiInject
    {
    }
}
