namespace Selriria.Common.Interfaces.Server.Services
{
    /// <summary>
    /// Result of a DataMover or Cleanup run, see <see cref="ISiTaskService.CompleteRun(int, DataMoverResult)"/>.
    /// </summary>
    public class DataMoverResult
    {
    }
}
