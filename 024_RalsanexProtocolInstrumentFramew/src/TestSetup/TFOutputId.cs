using System;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup 
{
    /// <summary>
    /// Represents a custom identifier for this <see cref="TestFeatureOutput"/>.
    /// 
    /// This type is just a wrapper to provide static type checking.    
    /// </summary>
    public class TFOutputId : IEquatable<TFOutputId>
    {
        // Using System.Guid would seem like a more logical implementation as a custom id, but
        // 'System.Guid.ToString()' is very slow (using 1.6% CPU for 95k calls per second) because it
        // includes options for service providers and localization (Performance Analysis).
        // Using 'System.Guid.GetHashCode()' is much faster, but still very slow compared to this
        // implementation.
        private static int nextId = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="TFOutputId"/> type, to guarantee having a 
        /// unique identity.
        /// </summary>
        public TFOutputId()
        {
            // Not thread safe: concurrent constructions can get the same Id. Once int.MaxValue is
            // passed, the values wrap to negatives.
            Id = nextId++;
        }

        /// <summary>
        /// The unique integer for this identification instance.
        /// </summary>
        public int Id { get; set; }

        #region IEquatable<TFOutputId> Members

        public bool Equals(TFOutputId other)
        {
            // Equality depends only on Id, not on the instance.
            return !ReferenceEquals(other, null) && this.Id.Equals(other.Id);
        }

        #endregion

        #region System.Object overrides

        /// <summary>
        /// Instances of another type, or null, are never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            TFOutputId other = obj as TFOutputId;

            return other != null && this.Equals(other);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        /// <summary>
        /// Test for equality of the specified instances.
        /// </summary>
        /// <param name="outputId1">Instance that has to be compared against 'outputId2'.</param>
        /// <param name="outputId2">Instance that has to be compared against 'outputId1'.</param>
        /// <returns>True if instances are equal, otherwise false.</returns>
        public static bool operator ==(TFOutputId outputId1, TFOutputId outputId2)
        {
            // The reference check also covers two nulls, which count as equal.
            if (ReferenceEquals(outputId1, outputId2))
            {
                return true;
            }

            if (ReferenceEquals(outputId1, null) || ReferenceEquals(outputId2, null))
            {
                return false;
            }

            return outputId1.Equals(outputId2);
        }

        /// <summary>
        /// Test for inequality of the specified instances.
        /// </summary>
        /// <param name="outputId1">Instance that has to be compared against 'outputId2'.</param>
        /// <param name="outputId2">Instance that has to be compared against 'outputId1'.</param>
        /// <returns>True if instances are unequal, otherwise false.</returns>
        public static bool operator !=(TFOutputId outputId1, TFOutputId outputId2)
        {
            return !(outputId1 == outputId2);
        }

        #endregion
    }
}
