using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// An event args for
    /// JobDownloadCompleted event
    /// </summary>
    public class JobDownloadCompletedEventArgs : EventArgs
    {
        public bool IsJobFound { get; set; }

        /// <summary>
        /// IsJobFound has a public setter, so handlers can change it.
        /// </summary>
        public JobDownloadCompletedEventArgs(bool isJobFound)
        {
            IsJobFound = isJobFound;
        }


    }
}
