using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Thrown when a synchronisation has been cancelled.
    /// </summary>
    public class SyncCancelledException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncCancelledException"/> class.
        /// </summary>
        public SyncCancelledException()
        {
            // Do nothing.
        }
    }
}
