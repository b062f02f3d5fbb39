/*
 * Models a predefined comment, a category plus comment text, as a sync object. Copy makes a
 * duplicate carrying only the content and version fields, while OnCopyForSync also carries the
 * identifier, timestamp and state for the synchronization layer. Equality and hashing use
 * ObjectUniqueIdentifier alone, so two instances with different text but the same identifier are
 * equal.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    #region Namespace Imports


    using Definitions;

    #endregion // Namespace Imports
    
    internal sealed class PredefinedComment : SynchroObject, IPredefinedCommentInternal
    {
        public PredefinedComment()
        {
        }

        #region Implementation of IPredefinedComment

        public string Category { get; set; }

        public string Comment { get; set; }

        #endregion

        #region Implementation of ICopy<out IPredefinedComment>

        /// <summary>
        /// ObjectUniqueIdentifier, TimeStamp and State are not copied and keep whatever the base
        /// type gives a new object.
        /// </summary>
        public IPredefinedComment Copy()
        {
            return new PredefinedComment()
            {
                Category = this.Category,
                Comment = this.Comment,
                VersionInCompatibleFields = this.VersionInCompatibleFields,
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

            return obj is PredefinedComment && Equals((PredefinedComment)obj);
        }

        public override int GetHashCode()
        {
            return this.ObjectUniqueIdentifier.GetHashCode();
        }

        private bool Equals(PredefinedComment other)
        {
            return this.ObjectUniqueIdentifier.Equals(other.ObjectUniqueIdentifier);
        }

        #endregion // Object Overrides

        #region Overrides of SynchroObject

        /// <summary>
        /// Keeps identity and sync state, so the result compares equal to this instance.
        /// </summary>
        protected override Definitions.ISynchroObject OnCopyForSync()
        {
            return new PredefinedComment()
            {
                ObjectUniqueIdentifier = this.ObjectUniqueIdentifier,
                TimeStamp = this.TimeStamp,
                State = this.State,
                Category = this.Category,
                Comment = this.Comment,
                VersionInCompatibleFields = this.VersionInCompatibleFields,
            };
        }

        #endregion
    }
}
