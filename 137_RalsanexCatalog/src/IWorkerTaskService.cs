using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Enumerates Worker Task Runner's states.
    /// </summary>
    public enum WorkerTaskRunnerState
    {
        /// <summary>
        /// Worker task runner is ready to run work tasks.
        /// </summary>
        Idle,
        /// <summary>
        /// The task runner is idle but is ready to be used by another thread than its owner.
        /// If another thread request an idle task runner in the pool, it will become running state.
        /// </summary>
        Pooled,
        /// <summary>
        /// Worker task runner is running a work task.
        /// </summary>
        Running,
        /// <summary>
        /// Worker task runner is running a work task but has been requested to abord.
        /// Task runner will become Cancelled state. 
        /// </summary>
        CancelPending,
        /// <summary>
        /// Worker task runner has aborded a running work task.
        /// Task runner will become Idle state.
        /// </summary>
        Cancelled,
        /// <summary>
        /// Worker task runner has completed a work task without error.
        /// Task runner will become Idle state.
        /// </summary>
        Completed,
        /// <summary>
        /// Worker task runner has completed a work task and an error has been caught.
        /// Task runner will become Idle state.
        /// </summary>
        CompletedWithError,
        /// <summary>
        /// Worker task runner has aborded a work task cause an error has been cough and task runner has been requested to abord.
        /// Task runner will become Idle State.
        /// </summary>
        AbortedOnError
    };

    /// <summary>
    /// Defines a method to be called from worker thread execution.
    /// </summary>
    /// <param name="task">The task to execute.</param>
    public delegate void WorkerTaskDelegate(WorkerTask task);

    /// <summary>
    /// Defines methods to manage worker task thread execution delegates.
    /// </summary>
    public interface IWorkerTaskService
    {
        /// <summary>
        /// Creates a new worker task runner object.
        /// </summary>
        /// <param name="supportsCancel">Whether or not the task can be canceled.</param>
        /// <param name="continueOnError">Whether or not the tasks must all be executed even if on of them cause an exception.</param>
        WorkerTaskRunner CreateWorkerTaskRunner(Boolean supportsCancel, Boolean continueOnError);
        /// <summary>
        /// Creates a new task.
        /// </summary>
        /// <param name="workDelegate">The delegate to execute for this task.</param>
        /// <param name="argument">The argument to pass to the work delegate.</param>
        /// <param name="weight">The progress weight of this task when it complete succesfully.</param>
        WorkerTask CreateWorkerTask(WorkerTaskDelegate workDelegate, Object argument, Int32 weight);
        /// <summary>
        /// An event handler which is raised after a WorkerTaskRunner has been created.
        /// </summary>
        event EventHandler<RunWorkerEventArgs> WorkerTaskRunnerCreated;
    }
}
