/*
 * Models a user's comment, free text plus a predefined comment string and the user who added it,
 * as a sync object. Every new instance gets a fresh identifier, the current UTC time, an empty
 * predefined comment and the Dirty state, so a comment is unsynced from the moment it is created.
 * Equality and hashing rest on ObjectUniqueIdentifier alone.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    #region Namespace Imports

    using System;

    using Definitions;

    #endregion // Namespace Imports
    
    internal class UserComment : SynchroObject, IUserCommentInternal
    {
        /// <summary>
        /// Callers that need an existing identity, such as OnCopyForSync, overwrite these values
        /// after construction.
        /// </summary>
        public UserComment()
        {
            ObjectUniqueIdentifier = Guid.NewGuid();
            TimeStamp = DateTime.UtcNow;
            this.PredefinedComment = string.Empty;
            State = SyncObjectState.Dirty;
        }

        #region Implementation of IUserCommentInternal

        public string PredefinedComment { get; set; }

        public IUserBasicInformation AddedBy { get; set; }

        public string Comment { get; set; }

        #endregion

        #region Implementation of ICopy<out IUserComment>

        /// <summary>
        /// The copy keeps the new identifier from the constructor, so it is not equal to the
        /// source; AddedBy is not carried over.
        /// </summary>
        public IUserComment Copy()
        {
            return new UserComment()
            {
                Comment = this.Comment,
                PredefinedComment = this.PredefinedComment,
                State = SyncObjectState.Dirty,
                TimeStamp = DateTime.UtcNow,
                VersionInCompatibleFields = VersionInCompatibleFields
            };
        }

        #endregion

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

            return obj is UserComment && Equals((UserComment)obj);
        }

        public override int GetHashCode()
        {
            return this.ObjectUniqueIdentifier.GetHashCode();
        }

        private bool Equals(UserComment other)
        {
            return ObjectUniqueIdentifier.Equals(other.ObjectUniqueIdentifier);
        }

        #endregion // Object Overrides
    
        #region Overrides of SynchroObject

        /// <summary>
        /// Overwrites the generated identifier with the source's, so the copy equals the source and
        /// shares the same AddedBy object.
        /// </summary>
        protected override ISynchroObject OnCopyForSync()
        {
            return new UserComment()
            {
                ObjectUniqueIdentifier = ObjectUniqueIdentifier,
                Comment = this.Comment,
                PredefinedComment = this.PredefinedComment,
                State = State,
                TimeStamp = TimeStamp,
                VersionInCompatibleFields = VersionInCompatibleFields,
                AddedBy = this.AddedBy,
            };
        }

        #endregion
    }
}
