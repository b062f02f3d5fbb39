/*
 * Represents a result file as a sync object with a file name and a history flag. The public Copy
 * starts a new Dirty entry stamped with the current UTC time, while OnCopyForSync and the explicit
 * ICopy<IFile>.Copy both go through CopyResultFile, which keeps identity, timestamp, state and
 * IsHistory. Equality and hashing rest on ObjectUniqueIdentifier only.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    #region Namespace Imports

    using System;

    using Definitions;

    #endregion // Namespace Imports

    internal sealed class ResultFile : SynchroObject, IResultFileInternal
    {
        public ResultFile()
        {
        }

        #region Implementation of IFile

        public string FileName { get; set; }

        public bool IsHistory { get; set; }

        #endregion

        #region Implementation of IResultFileInternal

        /// <summary>
        /// Does not carry over ObjectUniqueIdentifier or IsHistory, and marks the copy Dirty with
        /// the current time so it is treated as changed.
        /// </summary>
        public IResultFile Copy()
        {
            return new ResultFile()
            {
                TimeStamp = DateTime.UtcNow,
                FileName = this.FileName,
                State = SyncObjectState.Dirty,
                VersionInCompatibleFields = this.VersionInCompatibleFields,
            };
        }

        /// <summary>
        /// Copies made through the IFile interface keep the identifier, unlike the public Copy, so
        /// the result equals the source.
        /// </summary>
        IFile ICopy<IFile>.Copy()
        {
            return this.CopyResultFile();
        }

        #endregion // Implementation of IResultFileInternal

        #region Object Overrides

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is ResultFile && Equals((ResultFile)obj);
        }

        public override int GetHashCode()
        {
            return ObjectUniqueIdentifier.GetHashCode();
        }

        #endregion // Object Overrides

        #region Overrides of SynchroObject

        protected override Definitions.ISynchroObject OnCopyForSync()
        {
            return this.CopyResultFile();
        }

        #endregion

        private ResultFile CopyResultFile()
        {
            return new ResultFile()
            {
                ObjectUniqueIdentifier = ObjectUniqueIdentifier,
                TimeStamp = this.TimeStamp,
                FileName = this.FileName,
                State = this.State,
                VersionInCompatibleFields = this.VersionInCompatibleFields,
                IsHistory = this.IsHistory,
            };
        }

        private bool Equals(ResultFile other)
        {
            return ObjectUniqueIdentifier.Equals(other.ObjectUniqueIdentifier);
        }
    }
}
