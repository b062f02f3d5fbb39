using System;
using System.Runtime.Serialization;
using Ralsanex.Platform.Definitions.Serialization;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Identifies a device on the underlying system.
    /// </summary>
    [Serializable]
    public class Address : ICloneable, ISerializableInfo
    {
        const string ValueField = "Value";


        /// <summary>
        /// Constructor.
        /// </summary>
        public Address(String address)
        {
            this.Value = address;
        }


        protected Address(Address address)
        {
            this.Value = address.Value;
        }

        /// <summary>
        /// Protected deserializing constructor; subclasses pass their info through it. A missing
        /// Value field leaves Value null.
        /// </summary>
        [CLSCompliant(false)]
        protected Address(ISerializationInfo info, StreamingContext context)
        {
            try
            {
                this.Value = info.GetString(ValueField);
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Gets or sets the system address.  Null means the
        /// instrument is not present on the system.
        /// </summary>
        public String Value
        {
            get;
            set;
        }

        /// <summary>
        /// Virtual so that subclasses can add their own fields after calling base.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue(ValueField, this.Value);
        }

        /// <summary>
        /// Overrides Object.Equals to compare the address of two <see cref="Address"/>.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if the two objects are equal, False otherwise.</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            Address address = obj as Address;
            if (address == null)
            {
                return false;
            }

            if (!String.Equals(this.Value, address.Value))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Calculates a unique hash code for this object.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            return 0 ^ (Value == null ? 0 : Value.GetHashCode());
        }


        /// <summary>
        /// Converts this <see cref="Address"/> to a String representation.
        /// </summary>
        /// <returns>The String representation of this <see cref="Address"/>.</returns>
        public override String ToString()
        {
            return this.Value;
        }

        /// <summary>
        /// Creates a new <see cref="Address"/> that is an exact copy of this one.
        /// </summary>
        /// <returns>The new <see cref="Address"/>.</returns>
        public virtual object Clone()
        {
            return new Address(this);
        }
    }
}
