using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// An event args for bulk result file download event
    /// </summary>
    public class BulkResultFileDownloadEventArgs : EventArgs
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
        /// Bulk Result File Download Event Args.
        /// </summary>
        public BulkResultFileDownloadEventArgs(Guid jobId, List<FileDownloadEventArgs> fileDownloadEventArgs)
        {
            // The list reference is kept as is; one entry per file, each with its own success flag
            // and exception.
            JobId = jobId;
            FileDownloadEventArgs = fileDownloadEventArgs;
        }        
    }

    /// <summary>
    /// An event args for result file download event
    /// </summary>
    public class ResultFileDownloadEventArgs : EventArgs
    {
        /// <summary>
        /// File download event arguments
        /// </summary>
        public FileDownloadEventArgs FileDownloadEventArgs { get; internal set; }

        /// <summary>
        /// Job Id
        /// </summary>
        public Guid JobId { get; internal set; }

        /// <summary>
        /// Result File Download Event Args.
        /// </summary>
        public ResultFileDownloadEventArgs(Guid jobId, FileDownloadEventArgs fileDownloadEventArgs)
        {
            // Wraps a single file result together with the job it belongs to.
            JobId = jobId;
            FileDownloadEventArgs = fileDownloadEventArgs;
        }

    }
}
