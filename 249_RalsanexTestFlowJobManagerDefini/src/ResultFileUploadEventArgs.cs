using System;
using System.Collections.Generic;

namespace  Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// An event args for Bulk result file upload event
    /// </summary>
    public class BulkResultFileUploadEventArgs : EventArgs
    {
        /// <summary>
        /// File upload event arguments
        /// </summary>
        public List<FileUploadEventArgs> FileUploadEventArgs { get; internal set; }

        /// <summary>
        /// Job Id
        /// </summary>
        public Guid JobId { get; internal set; }
        
        /// <summary>
        /// Result File Upload Event Args.
        /// </summary>
        public BulkResultFileUploadEventArgs(Guid jobId, List<FileUploadEventArgs> fileUploadEventArgs)
        {
            // The list is not copied; the caller and handlers share the same instance.
            JobId = jobId;
            FileUploadEventArgs = fileUploadEventArgs;
        }
        
    }

    /// <summary>
    /// An event args for singular result file upload event
    /// </summary>
    public class ResultFileUploadEventArgs : EventArgs
    {
        /// <summary>
        /// File upload event arguments
        /// </summary>
        public FileUploadEventArgs FileUploadEventArgs { get; internal set; }

        /// <summary>
        /// Job Id
        /// </summary>
        public Guid JobId { get; internal set; }
        
        /// <summary>
        /// Single Result File Upload Event Args.
        /// </summary>
        public ResultFileUploadEventArgs(Guid jobId, FileUploadEventArgs fileUploadEventArgs)
        {
            // Wraps one file outcome, while the bulk variant carries a list for the same job.
            JobId = jobId;
            FileUploadEventArgs = fileUploadEventArgs;
        }
        
    }
}
