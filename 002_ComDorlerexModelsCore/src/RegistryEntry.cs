namespace Com.Dorlerex.Models.Core
{
    using System;

    /// <summary>
    /// Represents unique combination of TypeID and SubTypeID.
    /// TypeID is compulsory and SubTypeID is optional.
    /// </summary>
    public class RegistryEntry
    {
        /// <summary>
        /// Gets or sets the type of the Measurement. It is compulsory.
        /// </summary>
        public string TypeID { get; set; }

        /// <summary>
        /// Gets or sets the subtype of the Measurement. It is optional.
        /// </summary>
        public string SubTypeID { get; set; }

        /// <summary>
        /// Determines whether the specified object is equal to this instance or not.
        /// </summary>
        /// <param name="obj">The object to compare with the current object</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // An entry is compared by value, so a new instance with equal TypeID and SubTypeID
            // finds an existing registry key.
            if (!(obj is RegistryEntry registryEntry))
            {
                return false;
            }

            // This == is reference equality, because the class does not overload the operator; it
            // only skips the field comparison for the same instance.
            if (this == registryEntry)
            {
                return true;
            }

            // Two null SubTypeIDs count as equal, but a null SubTypeID and an empty one do not.
            return Object.Equals(this.SubTypeID, registryEntry.SubTypeID) &&
                Object.Equals(this.TypeID, registryEntry.TypeID);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>int</returns>
        public override int GetHashCode()
        {
            // overflow is fine, just wrap
            unchecked
            {
                // The hash uses the same two fields as Equals, which keeps equal entries in the
                // same dictionary bucket. Null fields add 0. Because the fields can be set,
                // changing them after an entry is used as a key makes it impossible to find again.
                var hash = 17;
                hash = (hash * 31) + (this.TypeID == null
                    ? 0
                    : this.TypeID.GetHashCode());
                hash = (hash * 31) + (SubTypeID == null
                    ? 0
                    : this.SubTypeID.GetHashCode());
                return hash;
            }
        }
    }
}
