using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// An event args for Test Attachment file upload event
    /// </summary>
    public class TestAttachmentFileUploadEventArgs : EventArgs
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
        /// Test Id
        /// </summary>
        public Guid TestId { get; internal set; }

        /// <summary>
        /// Test File Upload Event Args.
        /// </summary>
        public TestAttachmentFileUploadEventArgs(Guid jobId, Guid testId, FileUploadEventArgs fileUploadEventArgs)
        {
            // TestId is duplicated here even though FileUploadEventArgs has its own TestId, which
            // may differ.
            JobId = jobId;
            TestId = testId;
            FileUploadEventArgs = fileUploadEventArgs;
        }
    }
}
