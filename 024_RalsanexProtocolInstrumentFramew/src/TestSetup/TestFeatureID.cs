using System;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// Base class for an ITestFeatureID implementation.
    /// Provides basic IEquatable<T> and == functionality to derrived classes.
    /// </summary>
    public abstract class TestFeatureID : ITestFeatureID
    {
        /// <summary>
        /// Derived classes compare their own values once null and the base type are ruled out.
        /// </summary>
        protected abstract bool ValueEquals(TestFeatureID other);

        public override bool Equals(object obj)
        {
            var id = obj as TestFeatureID;
            return (id != null) && ValueEquals(id);
        }

        /// <summary>
        /// A constant hash keeps hashing consistent with value equality, at the cost of every id
        /// landing in one bucket.
        /// </summary>
        public override int GetHashCode()
        {
            // Due to CA2218
            return 1;
        }

        /// <summary>
        /// Reference-equal, including both null, is equal; exactly one null is unequal.
        /// </summary>
        public static bool operator ==(TestFeatureID featureId1, TestFeatureID featureId2)
        {
            if (Object.ReferenceEquals(featureId1, featureId2))
            {
                return true;
            }

            if (Object.ReferenceEquals(featureId1, null) || Object.ReferenceEquals(featureId2, null))
            {
                return false;
            }

            return featureId1.Equals(featureId2);
        }

        public static bool operator !=(TestFeatureID featureId1, TestFeatureID featureId2)
        {
            return !(featureId1 == featureId2);
        }

        // Outside world should not instantiate; derrived classes only.
        protected TestFeatureID()
        {}
    }
}
