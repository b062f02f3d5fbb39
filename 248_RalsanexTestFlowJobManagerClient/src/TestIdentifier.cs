/*
 * Models a test identifier as a sync object: an aggregated identifier string, a group id, a list
 * of custom identifiers and the Guids of its previous and next neighbours. Copy keeps the
 * identifier, marks the result Dirty and stamps it with the current UTC time, while OnCopyForSync
 * also keeps state, timestamp and GroupId. Both copies share the same CustomIdentifiers list
 * object with the source, and equality and hashing rest on ObjectUniqueIdentifier alone.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    #region Namespace Imports

    using System;
    using System.Collections.Generic;

    using Definitions;
    using Utility;

    using Newtonsoft.Json;

    #endregion // Namespace Imports

    internal sealed class TestIdentifier : SynchroObject, ITestIdentifierInternal
    {
        private TestIdentifier()
        {
        }

        /// <summary>
        /// Starts with an empty custom identifier list, so CustomIdentifiers is not null after this
        /// constructor.
        /// </summary>
        public TestIdentifier(string aggregatedIdentifier)
            : this(aggregatedIdentifier, new List<ICustomIdentifier>())
        {
        }

        /// <summary>
        /// Stores the given list itself, not a copy, so later changes by the caller show through
        /// CustomIdentifiers.
        /// </summary>
        public TestIdentifier(string aggregatedIdentifier, List<ICustomIdentifier> customIdentifiers)
        {
            AggregatedIdentifier = aggregatedIdentifier;
            this.CustomIdentifiers = customIdentifiers;
        }

        #region Implementation of ITestIdentifier

        public string AggregatedIdentifier { get; set; }

        public string GroupId { get; set; }

        /// <summary>
        /// The converter creates CustomIdentifier objects for the interface-typed list when reading
        /// JSON.
        /// </summary>
        [JsonConverter(typeof(ConcreteListTypeConverter<ICustomIdentifier, CustomIdentifier>))]
        public List<ICustomIdentifier> CustomIdentifiers { get; set; }

        public Guid PreviousObjectUniqueIdentifier { get; set; }

        public Guid NextObjectUniqueIdentifier { get; set; }

        #endregion

        #region Implementation of ICopy<out ITestIdentifier>

        /// <summary>
        /// GroupId is not copied. The list built by the constructor is replaced by the source's
        /// list, so adding a custom identifier to the copy also changes the source.
        /// </summary>
        public ITestIdentifier Copy()
        {
            return new TestIdentifier(this.AggregatedIdentifier)
                   {
                       AggregatedIdentifier = this.AggregatedIdentifier,
                       NextObjectUniqueIdentifier = this.NextObjectUniqueIdentifier,
                       ObjectUniqueIdentifier = ObjectUniqueIdentifier,
                       PreviousObjectUniqueIdentifier = this.PreviousObjectUniqueIdentifier,
                       State = SyncObjectState.Dirty,
                       TimeStamp = DateTime.UtcNow,
                       CustomIdentifiers = CustomIdentifiers,
                       VersionInCompatibleFields = VersionInCompatibleFields,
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

            return obj is TestIdentifier && Equals((TestIdentifier)obj);
        }

        public override int GetHashCode()
        {
            return this.ObjectUniqueIdentifier.GetHashCode();
        }

        private bool Equals(TestIdentifier other)
        {
            return this.ObjectUniqueIdentifier.Equals(other.ObjectUniqueIdentifier);
        }

        #endregion // Object Overrides

        #region Overrides of SynchroObject

        /// <summary>
        /// Shares CustomIdentifiers in the same way as Copy; state and timestamp come from the
        /// source instead of being reset.
        /// </summary>
        protected override ISynchroObject OnCopyForSync()
        {
            var ti = new TestIdentifier(this.AggregatedIdentifier)
                         {
                             AggregatedIdentifier = this.AggregatedIdentifier,
                             NextObjectUniqueIdentifier = this.NextObjectUniqueIdentifier,
                             ObjectUniqueIdentifier = ObjectUniqueIdentifier,
                             PreviousObjectUniqueIdentifier = this.PreviousObjectUniqueIdentifier,
                             State = this.State,
                             TimeStamp = this.TimeStamp,
                             CustomIdentifiers = this.CustomIdentifiers,
                             VersionInCompatibleFields = VersionInCompatibleFields,
                             GroupId = this.GroupId
                         };
            return ti;
        }

        #endregion
    }
}
