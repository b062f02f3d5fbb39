using System;

namespace Ralsanex.Catalog.Jobs
{
    /// <summary>
    /// The task whose results were sent to the JobManager.
    /// </summary>
    public class TaskEventArgs : EventArgs
    {
        public TaskEventArgs(Task task)
        {
            Task = task;
        }

        public Task Task { get; private set; }
    }
}
