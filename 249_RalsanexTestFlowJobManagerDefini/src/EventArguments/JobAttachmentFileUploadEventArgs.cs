using System;

namespace Ralsanex.TestFlow.JobManager.Definitions.EventArguments
{
    /// <summary>
    /// Event arguments that relate to upload events for jobs attachments.
    /// </summary>
    public class JobAttachmentFileUploadEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JobAttachmentFileUploadEventArgs"/> class.
        /// </summary>
        /// <param name="jobId">The job identifier.</param>
        /// <param name="fileUploadEventArgs">The file upload event arguments.</param>
        public JobAttachmentFileUploadEventArgs(Guid jobId, FileUploadEventArgs fileUploadEventArgs)
        {
            // Both values are stored as given: a default Guid or a null FileUploadEventArgs is
            // accepted without checks. Handlers should not assume either is set.
            this.JobId = jobId;
            // The setters are internal, so code in this assembly may replace these values after
            // the event is raised; subscribers see whatever is current when they read them.
            this.FileUploadEventArgs = fileUploadEventArgs;
        }

        /// <summary>
        /// Gets the file upload event arguments.
        /// </summary>
        /// <value>
        /// The file upload event arguments.
        /// </value>
        public FileUploadEventArgs FileUploadEventArgs { get; internal set; }

        /// <summary>
        /// Gets the job identifier.
        /// </summary>
        /// <value>
        /// The job identifier.
        /// </value>
        public Guid JobId { get; internal set; }
    }
}
