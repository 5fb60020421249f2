namespace Selriria.Common.Interfaces.Server.Services
{
    using System.Threading.Tasks;
    using Selriria.Common.Interfaces.DI;

    /// <summary>
    /// Service interface for task management including triggers, chains, scheduling, and self-destruct.
    /// Designed to be extensible for workflow, DataMover, and DataPurge implementations.
    /// </summary>
    public interface ISiTaskService : ISiInject
    {
        /// <summary>
        /// Manually start a task by ID (ignores ActiveFrom/ActiveTo constraints).
        /// </summary>
        /// <param name="taskId">The task ID to start.</param>
        /// <returns>The run ID of the started task run.</returns>
        int StartTask(int taskId);

        /// <summary>
        /// Creates a pending TaskRun and transitions the task to Running, but does not execute the configured
        /// action. A daemon polls pending runs (GetPendingRuns) and calls StartRun, running the action from a
        /// process other than the server's — e.g. ReportSchedulerDaemon for a DataMover target "Report".
        /// </summary>
        int RunNow(int taskId);

        /// <summary>
        /// Cancels a run (pending or running): marks it Cancelled, transitions its task to Cancelling,
        /// fires the cancel token, and wakes a target daemon so it can kill any external process.
        /// Throws InvalidOperationException for a run that has already finished.
        /// </summary>
        bool CancelRun(int runId);

        /// <summary>
        /// External entry point for cross-process action execution: a daemon claims a pending run
        /// (GetPendingRuns / polling table) and executes the action in its own process — avoiding the
        /// UI deadlock of running actions on the server's thread pool. Marks the run as Running.
        /// Returns the run ID.
        /// </summary>
        int StartRun(int taskId, string workflowInstanceId);

        /// <summary>
        /// Completes a task run with results.
        /// </summary>
        /// <param name="runId">The run ID to complete.</param>
        /// <param name="rowsRead">Number of rows read (for DataMover).</param>
        /// <param name="rowsWritten">Number of rows written (for DataMover).</param>
        /// <param name="rowsFailed">Number of rows failed (for DataMover).</param>
        void CompleteRun(int runId, int rowsRead, int rowsWritten, int rowsFailed);

        /// <summary>
        /// Completes a task run with full execution details (typed payload JSON,
        /// accurate read/write/fail counters, human-readable summary).
        /// </summary>
        void CompleteRun(int runId, DataMoverResult result);

        /// <summary>
        /// Fails a task run with an error message.
        /// </summary>
        /// <param name="runId">The run ID to fail.</param>
        /// <param name="message">Error message describing the failure.</param>
        void FailRun(int runId, string message);

        /// <summary>
        /// Execute a DataMover configuration. Synchronous completion does NOT
        /// transition the task (manual runs); the background chain wrapper does.
        /// Throws DataMoverExecutionException on failure.
        /// </summary>
        Task<DataMoverResult> ExecuteDataMover(int taskId, int runId, string language, int timeout, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Execute a Cleanup task: iterates all DataMover configs in the same Chain Step
        /// and runs each based on DataCleanupMode.
        /// </summary>
        Task<DataMoverResult> ExecuteCleanup(int taskId, int runId, string language, int timeout, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Registers interval timers for all active tasks on server startup.
        /// Calculates next run times from TaskRun history so restarts don't reset the interval.
        /// </summary>
        void RegisterTriggersForActiveTasks();

        /// <summary>
        /// Saves a DataMover configuration and links it to a DataMoverConfig entity (created if missing).
        /// </summary>
        int SaveDataMoverConfig(int taskId, string configJson);

        /// <summary>
        /// Saves a Cleanup configuration (JSON with chainStepId + items) and links it to a DataMoverConfig entity.
        /// </summary>
        int SaveCleanupConfig(int taskId, string configJson);
    }
}
