using System;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Represents the module status.
    /// </summary>
    [Serializable]
    public struct ModuleStatus : ICloneable, ISerializableInfo
    {
        /// <summary>
        /// The address is kept as a plain object so any bus can store its own address type here;
        /// equality and cloning below depend on how that type implements Equals and ICloneable.
        /// </summary>
        private object moduleAddress;
        private bool reserved;
        private bool defective;
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleStatus"/> class.
        /// </summary>
        /// <param name="moduleAddress">The module address.</param>
        /// <param name="reserved">if set to <c>true</c> [reserved].</param>
        /// <param name="defective">if set to <c>true</c> [defective].</param>
        public ModuleStatus(object moduleAddress, bool reserved, bool defective)
        {
            this.moduleAddress = moduleAddress;
            this.reserved = reserved;
            this.defective = defective;
        }
        #endregion Constructor
        #region Serialization Constructors and Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleStatus"/> class.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"></see>) for this serialization.</param>
        /// <exception cref="T:System.ArgumentNullException"><c>info</c> is <c>null</c>.</exception>
        private ModuleStatus(ISerializationInfo info, StreamingContext context)
        {
            // Deserialization cannot proceed without the serialized values, so a null info is
            // rejected before any field is read.
            if (info == null)
            {
                throw new ArgumentNullException("info");;
            }
            // The address is read back as object, so its concrete type is whatever was stored by
            // GetObjectData and must itself be serializable.
            this.moduleAddress = info.GetValue("moduleAddress", typeof(object));
            this.reserved = info.GetBoolean("reserved");
            this.defective = info.GetBoolean("defective");
        }

        /// <summary>
        /// When implemented by a class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> with information about the object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"></see>) for this serialization.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// <c>info</c> is <c>null</c>.
        /// </exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes")]
        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // The keys written here must match the ones read by the serialization constructor, or
            // deserialization fails.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Key names "moduleAddress", "reserved" and "defective" form the stored format;
            // renaming one breaks reading previously saved data.
            info.AddValue("moduleAddress", this.moduleAddress);
            info.AddValue("reserved", this.reserved);
            info.AddValue("defective", this.defective);
        }
        #endregion Serialization Constructors and Methods
        #region Public Methods

        /// <summary>
        /// Creates a copy of the current module status instance.
        /// <para>Note that since the module address is a object, it is not necessarily cloned, i.e. if the
        /// <see cref="ModuleAddress"/> does not implement <see cref="ICloneable"/>, the cloned module status
        /// will hosts the same module address instance. A clone is however created in the case where the module
        /// address implements <see cref="ICloneable"/>.</para>
        /// </summary>
        /// <returns>A clone of the current module status instance.</returns>
        public object Clone()
        {
            // Start from the same address reference, so a non-cloneable address stays shared
            // between the original and the copy.
            object clonedAddress = this.moduleAddress;
            ICloneable cloneableAddress = clonedAddress as ICloneable;
            if (cloneableAddress != null)
            {
                // Only addresses that implement ICloneable are duplicated; the copy then shares no
                // address instance with the original.
                clonedAddress = cloneableAddress.Clone();
            }
            return new ModuleStatus(clonedAddress, this.reserved, this.defective);
        }
        #endregion Public Methods
        #region Overrides

        /// <summary>
        /// Provides a string representation of the module status instance.
        /// </summary>
        /// <returns>A string representation of the module status instance.</returns>
        public override string ToString()
        {
            // Uses the current culture, so the text is meant for display and should not be parsed
            // back.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} Reserved:{1} Defective:{2}",
                                 this.moduleAddress, this.reserved, this.defective);
        }

        /// <summary>
        /// Determines whether the current object instance is equal to the specified object.
        /// <para>The objects are considered equal if the <see cref="ModuleAddress"/>, <see cref="Reserved"/> and
        /// <see cref="Defective"/> values are the same.</para>
        /// </summary>
        /// <param name="obj">The object to compare with the current object instance.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // Boxed values of any other type, and null, are never equal to a module status.
            if (!(obj is ModuleStatus))
            {
                return false;
            }
            ModuleStatus right = (ModuleStatus)obj;
            // object.Equals handles a null address on either side, so two statuses with null
            // addresses and the same flags compare equal.
            return object.Equals(right.moduleAddress, this.moduleAddress) && (right.reserved == this.reserved) && (right.defective == this.defective);
        }

        /// <summary>
        /// Returns a hash code for the current instance.
        /// </summary>
        /// <returns>A hash code for the current instance.</returns>
        public override int GetHashCode()
        {
            return (this.reserved ? 1 : 0) & (this.defective ? 2 : 0);
        }
        #endregion Overrides
        #region Equality operators

        /// <summary>
        /// Determines whether two specified module status instances have the same value.
        /// </summary>
        /// <param name="left">The first module status to compare.</param>
        /// <param name="right">The second module status to compare.</param>
        /// <returns><c>true</c> if left and right are equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(ModuleStatus left, ModuleStatus right)
        {
            // Mirrors Equals so that == and Equals always agree; keep both in step if a field is
            // added.
            return object.Equals(left.moduleAddress, right.moduleAddress) && (left.reserved == right.reserved) && (left.defective == right.defective);
        }

        /// <summary>
        /// Determines whether two specified instances of module status are not considered equal.
        /// </summary>
        /// <param name="left">The first module status to compare.</param>
        /// <param name="right">The second module status to compare.</param>
        /// <returns><c>true</c> if left and right are not equal; otherwise, <c>false</c>.</returns>
        public static bool operator !=(ModuleStatus left, ModuleStatus right)
        {
            // Defined through == so the two operators cannot disagree.
            return !(left == right);
        }
        #endregion

        /// <summary>
        /// Gets or sets the module address.
        /// </summary>
        public object ModuleAddress { get { return this.moduleAddress; } set { this.moduleAddress = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is reserved.
        /// </summary>
        /// <value><c>true</c> if reserved; otherwise, <c>false</c>.</value>
        public bool Reserved { get { return this.reserved; } set { this.reserved = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is defective.
        /// </summary>
        /// <value><c>true</c> if defective; otherwise, <c>false</c>.</value>
        public bool Defective { get { return this.defective; } set { this.defective = value; } }
    }
}
