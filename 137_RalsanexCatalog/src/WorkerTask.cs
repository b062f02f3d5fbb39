using System;
using System.Collections.Generic;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Describes a task to be run by a <see cref="IWorkerTaskRunner"/>
    /// </summary>
	public class WorkerTask
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workDelegate">The method to be called to perform work on the task</param>
        /// <param name="argument">An optional argument to be passed to the task delegate during execution</param>
        /// <param name="weight">An optional weight for the task (default 1)</param>
        public WorkerTask(WorkerTaskDelegate workDelegate, object argument, int weight)
		{
            WorkDelegate = workDelegate;
            Argument = argument;
            Percent = 0;
            // The weight is clamped to the range 1 to 100, so 0 or a negative value becomes 1 and
            // 250 becomes 100.
            Weight = Math.Max(1, Math.Min(100, weight));

            Errors = new List<object>();
        }

        #region Public API

	    /// <summary>
	    /// An optional argument provided during task execution (set through constructor)
	    /// </summary>
	    public object Argument { get; private set; }

        /// <summary>
        /// An optional description of the task for generic UIs to show
        /// </summary>
	    public string Description { get; set; }

        /// <summary>
        /// The current "action" string of the task for generic UIs to show
        /// </summary>
	    public string Action { get; internal set; }

        /// <summary>
        /// The weigh of the task (used in completion percentage calculation if user-defined tasks) (set through constructor)
        /// </summary>
        public int Weight { get; private set; }

        /// <summary>
        /// The completion percentage of the task
        /// </summary>
        public int Percent { get; internal set; }

        /// <summary>
        /// Any result from task execution
        /// </summary>
        public object Result { get; set; }

        /// <summary>
        /// Any errors from task execution (may be empty if none)
        /// </summary>
        public List<object> Errors { get; private set; }

        /// <summary>
        /// Convenience method to see if the task was cancelled (or cancelling)
        /// </summary>
	    public bool Cancelled 
	    {
            // Throws if the task has not been given to a runner, because Runner is still null.
            get { return (Runner.State == WorkerTaskRunnerState.CancelPending) || (Runner.State == WorkerTaskRunnerState.Cancelled); }
	    }

        /// <summary>
        /// Convenience method to update <see cref="Percent"/> and <see cref="Action"/> and assuring that 
        /// <see cref="Runner"/> gets notified
        /// </summary>
        /// <param name="percent">The completion percentage of the task (gets clamped from 0 to 100)</param>
        /// <param name="action">An optional "action" string of the task for generic UIs to show</param>
        public void UpdateProgress(int percent, string action)
        {
            // Clamp
            Percent = Math.Max(0, Math.Min(percent, 100));

            // No clamping here
            Action = action;

            // Needs Runner to be set; the runner is notified on every call, even when the value
            // has not changed.
            Runner.NotifyTaskProgress(this);
        }

        /// <summary>
        /// Convenience method to cancel the current task being run by <see cref="Runner"/>
        /// </summary>
	    public void Cancel()
	    {
            // This cancels the whole runner, not only this task.
            Runner.Cancel();
	    }

        #endregion

        #region Non-Public


        /// <summary>
        /// Assure that this instance of <see cref="WorkerTask"/> is reset
        /// </summary>
        internal void Clear()
	    {
            // Description, Action and the constructor values are kept, so the same instance can be
            // run again.
            Percent = 0;
            Result = null;
            Errors.Clear();
	    }

        /// <summary>
        /// The runner that is running this task 
        /// </summary>
	    internal WorkerTaskRunner Runner { get; set; }

        /// <summary>
        /// The method to be called to perform work on the task
        /// </summary>
	    internal WorkerTaskDelegate WorkDelegate { get; private set; }

        #endregion
    }
}
