/*
 * Represents an attachment's logical name, stored file name and size as a synchronizable object
 * that gets its identity, timestamp, state and version fields from SynchroObject. There are two
 * ways to copy it. The public Copy produces a new dirty item stamped with the current UTC time.
 * The IFile copy and the sync copy both go through CopyAttachmentFile, which keeps identity,
 * timestamp and state unchanged. Equality and hashing rest on ObjectUniqueIdentifier alone.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class AttachmentFile : SynchroObject, IAttachmentFileInternal
    {
        #region Ctor

        public AttachmentFile()
        {
        }

        #endregion Ctor

        #region IAttachmentFile connection

        public string FileLogicalName { get; set; }

        public string FileName { get; set; }

        public long FileSize { get; set; }

        #endregion IAttachmentFile connection

        #region IAttachementFile implementation

        /// <summary>
        /// Does not carry over ObjectUniqueIdentifier, so the result keeps whatever identity a new
        /// instance gets. Marking it Dirty with a fresh UTC timestamp flags it as a change still to
        /// be synchronized.
        /// </summary>
        public IAttachmentFile Copy()
        {
            return new AttachmentFile
            {
                TimeStamp = DateTime.UtcNow,
                FileLogicalName = FileLogicalName,
                FileName = FileName,
                FileSize = FileSize,
                State = SyncObjectState.Dirty,
                VersionInCompatibleFields = VersionInCompatibleFields
            };
        }

        IFile ICopy<IFile>.Copy()
        {
            return CopyAttachmentFile();
        }

        #endregion IAttachementFile implementation

        #region equals

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is AttachmentFile && Equals((AttachmentFile)obj);
        }

        public override int GetHashCode()
        {
            return ObjectUniqueIdentifier.GetHashCode();
        }

        #endregion equals

        #region protected

        protected override ISynchroObject OnCopyForSync()
        {
            return CopyAttachmentFile();
        }

        #endregion protected

        #region private

        /// <summary>
        /// Clones every field, including ObjectUniqueIdentifier, so the result compares Equal to
        /// this instance and has the same hash code.
        /// </summary>
        private AttachmentFile CopyAttachmentFile()
        {
            return new AttachmentFile
            {
                ObjectUniqueIdentifier = ObjectUniqueIdentifier,
                TimeStamp = TimeStamp,
                FileLogicalName = FileLogicalName,
                FileName = FileName,
                FileSize = FileSize,
                State = State,
                VersionInCompatibleFields = VersionInCompatibleFields
            };
        }

        private bool Equals(AttachmentFile other)
        {
            return ObjectUniqueIdentifier.Equals(other.ObjectUniqueIdentifier);
        }

        #endregion private
    }
}
