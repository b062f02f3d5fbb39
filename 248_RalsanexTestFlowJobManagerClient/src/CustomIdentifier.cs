/*
 * Holds a named custom identifier value with its own Guid identity and a fixed version string of
 * 1.0. It sits outside the SynchroObject synchronization base. Equality and hashing use only
 * ObjectUniqueIdentifier.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal sealed class CustomIdentifier : ICustomIdentifierInternal
    {
        public CustomIdentifier(string displayName)
        {
            DisplayName = displayName;
            ObjectUniqueIdentifier = Guid.NewGuid();
            Value = string.Empty;
            VersionInCompatibleFields = string.Empty;
            Version = "1.0";
        }

        #region Implementation of ICustomIdentifier
        public Guid ObjectUniqueIdentifier { get; set; }
        public string DisplayName { get; set; }
        public string Value { get; set; }
        public string Version { get; set; }

        /// <summary>
        /// Excluded from Newtonsoft.Json serialization, so this value is neither written to nor
        /// read from JSON.
        /// </summary>
        [JsonIgnore]
        public string VersionInCompatibleFields { get; set; }

        /// <summary>
        /// Goes through the constructor again, so the copy gets a new Guid and is not Equal to the
        /// source. Only DisplayName and Value carry over, while Version and
        /// VersionInCompatibleFields return to their constructor defaults.
        /// </summary>
        public ICustomIdentifier Copy()
        {
            return new CustomIdentifier(DisplayName)
            {
                Value = Value
            };
        }

        private bool Equals(CustomIdentifier other)
        {
            return ObjectUniqueIdentifier.Equals(other.ObjectUniqueIdentifier);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj is CustomIdentifier && Equals((CustomIdentifier)obj);
        }

        public override int GetHashCode()
        {
            return ObjectUniqueIdentifier.GetHashCode();
        }

        #endregion Implementation of ICustomIdentifier
    }
}
