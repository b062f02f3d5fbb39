namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    /// The test attachment file.
    /// </summary>
    internal class TestAttachmentFile : AttachmentFile, ITestAttachmentFileInternal
    {
        /// <summary>
        /// Gets or sets the test id.
        /// </summary>
        public Guid TestId { get; set; }

        /// <summary>
        /// The on copy for sync.
        /// </summary>
        /// <returns>
        /// The <see cref="ISynchroObject"/>.
        /// </returns>
        protected override ISynchroObject OnCopyForSync()
        {
            // Version and IsDeleted are not copied: the copy keeps the version its constructor
            // sets and IsDeleted false. A new field added to this type must be added here too.
            return new TestAttachmentFile
            {
                TestId = this.TestId,
                ObjectUniqueIdentifier = this.ObjectUniqueIdentifier,
                TimeStamp = this.TimeStamp,
                FileLogicalName = this.FileLogicalName,
                FileName = this.FileName,
                FileSize = this.FileSize,
                State = this.State,
                VersionInCompatibleFields = this.VersionInCompatibleFields
            };
        }
    }
}
