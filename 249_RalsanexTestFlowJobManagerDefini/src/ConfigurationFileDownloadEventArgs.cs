using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// An event args for configuration file download event
    /// </summary>
    public class ConfigurationFileDownloadEventArgs : EventArgs
    {

        /// <summary>
        /// File download event arguments
        /// </summary>
        public List<FileDownloadEventArgs> FileDownloadEventArgs { get; internal set; }

        /// <summary>
        /// Job Id
        /// </summary>
        public Guid JobId { get; internal set; }

        /// <summary>
        /// Test Id
        /// </summary>
        public Guid TestId { get; internal set; }

        /// <summary>
        /// Configuration File Download Event Args.
        /// </summary>
        public ConfigurationFileDownloadEventArgs(Guid jobId, Guid testId, List<FileDownloadEventArgs> fileDownloadEventArgs)
        {
            // The list is stored as passed, not copied, so changes by the caller show through to
            // handlers.
            JobId = jobId;
            TestId = testId;
            FileDownloadEventArgs = fileDownloadEventArgs;
        }        
    }
}
