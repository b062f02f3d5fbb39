namespace Ralsanex.Kernos.Licensing.Data
{
    using System;

    /// <summary>
    /// Classification of an option. This strucutre allows to define the activation status of an option.
    /// </summary>
    [Serializable]
    public class OptionConfiguration : ICloneable
    {
        #region constructors

        /// <summary>
        /// Constructor of the OptionConfiguration class.
        /// </summary>
        public OptionConfiguration(string optionName, bool activated)
        {
            // The name is stored as given and may be null; GetHashCode then throws because it
            // calls OptionName.GetHashCode.
            this.OptionName = optionName;
            this.Activated = activated;
        }

        /// <summary>
        /// Default constructor of the OptionConfiguration class.
        /// </summary>
        public OptionConfiguration()
        {
            // Empty rather than null, so a default instance can be hashed and an option read from
            // XML without an OptionName element keeps a non-null name.
            this.OptionName = string.Empty;
            this.Activated = false;
        }

        #endregion

        /// <summary>
        /// Gets or sets the name of the option that the instance represents.
        /// </summary>
        public string OptionName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the option should be activated.
        /// </summary>
        public bool Activated
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the hash code of the instance.
        /// </summary>
        /// <returns>Hash code of the instance.</returns>
        public override int GetHashCode()
        {
            // XOR of the name hash and the flag hash, so two options that differ only in Activated
            // get different codes but the combination is order-independent.
            int hashCode = 0;

            // Throws NullReferenceException when OptionName is null.
            hashCode ^= this.OptionName.GetHashCode();
            hashCode ^= this.Activated.GetHashCode();

            return hashCode;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object. Two OptionConfiguration instances are equal if ther OptionName is equal and if the Activate property are equal.
        /// </summary>
        /// <param name="obj">The object to compare to the current instance.</param>
        /// <returns>true if obj is equal to the current instance of the OptionConfiguration class.</returns>
        public override bool Equals(object obj)
        {
            // An exact type match is required, so a subclass instance is never equal to a base
            // instance even with the same values.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            var externalInstance = (OptionConfiguration)obj;

            // The name comparison is ordinal and case-sensitive, so "Pro" and "pro" are different
            // options.
            var equals = (this.OptionName == externalInstance.OptionName) && (this.Activated == externalInstance.Activated);

            return equals;
        }

        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns>Clone of the instance.</returns>
        public object Clone()
        {
            // Strings are immutable and the flag is a value, so this copy shares no mutable state
            // with the source.
            return new OptionConfiguration(this.OptionName, this.Activated);
        }
    }
}
