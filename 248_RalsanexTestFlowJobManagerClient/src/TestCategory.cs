/*
 * Models a test category as a sync object with a display name, a type and subtype, and the Guids
 * of its previous and next neighbours. Copy and OnCopyForSync both keep ObjectUniqueIdentifier, so
 * either copy equals the source under the identifier-based Equals and GetHashCode. They differ
 * only in that Copy marks the result Dirty with the current UTC time, while OnCopyForSync keeps
 * the source's state and timestamp.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    #region Namespace Imports

    using System;

    using Definitions;
    using Utility;

    #endregion // Namespace Imports

    internal sealed class TestCategory : SynchroObject, ITestCategoryInternal
    {
        public TestCategory()
        {
        }

        #region Implementation of ITestCategory

        public string DisplayName { get; set; }

        public string Type { get; set; }

        public string SubType { get; set; }

        public Guid PreviousObjectUniqueIdentifier { get; set; }

        public Guid NextObjectUniqueIdentifier { get; set; }

        #endregion

        #region Implementation of ICopy<out ITestCategory>

        /// <summary>
        /// Because the identifier is kept, adding the copy to a set that already holds the source
        /// is treated as a duplicate.
        /// </summary>
        public ITestCategory Copy()
        {
            return new TestCategory()
                   {
                       DisplayName = this.DisplayName,
                       NextObjectUniqueIdentifier = this.NextObjectUniqueIdentifier,
                       ObjectUniqueIdentifier = ObjectUniqueIdentifier,
                       PreviousObjectUniqueIdentifier = this.PreviousObjectUniqueIdentifier,
                       State = SyncObjectState.Dirty,
                       SubType = SubType,
                       TimeStamp = DateTime.UtcNow,
                       Type = Type,
                       VersionInCompatibleFields = VersionInCompatibleFields,
                   };
        }

        #endregion

        #region Object Overrides

        private bool Equals(TestCategory other)
        {
            return ObjectUniqueIdentifier.Equals(other.ObjectUniqueIdentifier);
        }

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
            
            return obj is TestCategory && Equals((TestCategory)obj);
        }

        public override int GetHashCode()
        {
            return ObjectUniqueIdentifier.GetHashCode();
        }

        #endregion // Object Overrides

        #region Overrides of SynchroObject

        /// <summary>
        /// Snapshot for the sync layer; nothing is regenerated, so TimeStamp and State match the
        /// source exactly.
        /// </summary>
        protected override ISynchroObject OnCopyForSync()
        {
            var tc = new TestCategory()
            {
                DisplayName = this.DisplayName,
                NextObjectUniqueIdentifier = this.NextObjectUniqueIdentifier,
                ObjectUniqueIdentifier = ObjectUniqueIdentifier,
                PreviousObjectUniqueIdentifier = this.PreviousObjectUniqueIdentifier,
                State = this.State,
                SubType = SubType,
                TimeStamp = this.TimeStamp,
                Type = Type,
                VersionInCompatibleFields = VersionInCompatibleFields,
            };
            return tc;
        }

        #endregion
    }
}
