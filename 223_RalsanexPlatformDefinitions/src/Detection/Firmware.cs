using System;
using System.Runtime.Serialization;
using Ralsanex.Platform.Definitions.Serialization;
namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Contains the name and version of firmware associated with equipment.
    /// </summary>
    [Serializable]
    public sealed class Firmware : ICloneable, ISerializableInfo
    {
        #region Class definitions
        /// <summary>
        /// FPGA identifier.
        /// </summary>
        public const string Fpga = "FPGA";
        ///<summary>
        ///CPLD identifier.
        ///</summary>
        public const string Cpld = "CPLD";
        ///<summary>
        ///ASL identifier.
        ///</summary>
        public const string Asl = "ASL";
        ///<summary>
        ///EC identifier.
        ///</summary>
        public const string Ec = "EC";
        ///<summary>
        ///PMIC identifier.
        ///</summary>
        public const string Pmic = "PMIC";
        ///<summary>
        ///BIOS identifier.
        ///</summary>
        public const string Bios = "BIOS";
        #endregion

        #region Public constructors
        /// <summary>
        /// Creates a new instance of the <see cref="Firmware"/> class.
        /// </summary>
        /// <param name="identifier"> Identifies the firmware for use by internal code.</param>
        /// <param name="Name"> Human readable representation of the firmware and its function.</param>
        /// <param name="version"> Version number of the firmware.</param>
        public Firmware(string identifier, string Name, string version)
        {
            // Arguments are stored without checks. Equals and GetHashCode call methods on all
            // three strings, so passing null here makes those calls throw.
            this.Identifier = identifier;
            this.Name = Name;
            this.Version = version;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Firmware"/> class.
        /// </summary>
        /// <param name="firmware"> <see cref="Firmware"/> to copy from.</param>
        private Firmware(Firmware firmware)
        {
            // Strings are immutable, so copying the references gives an independent copy.
            this.Identifier = firmware.Identifier;
            this.Name = firmware.Name;
            this.Version = firmware.Version;
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Creates a new <see cref="Firmware"/> with values from <paramref name="info"/>.
        /// </summary>
        /// <param name="info"> Contains the data to initialize from.</param>
        /// <param name="context"> Serialization context information.</param>
        [CLSCompliant(false)]
        public Firmware(ISerializationInfo info, StreamingContext context)
        {
            // If a read throws SerializationException, the remaining properties stay null.
            try
            {
                this.Identifier = info.GetString(Firmware.IdentifierField);
                this.Name = info.GetString(Firmware.NameField);
                this.Version = info.GetString(Firmware.VersionField);
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Serializes the data fields of this class.
        /// </summary>
        /// <param name="info"> Holds the serialized object data.</param>
        /// <param name="context"> Serialization context information.</param>
        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue(Firmware.IdentifierField, this.Identifier);
            info.AddValue(Firmware.NameField, this.Name);
            info.AddValue(Firmware.VersionField, this.Version);
        }
        #endregion

        #region Public members

        /// <summary>
        /// Determines if <paramref name="obj"/> and the current object are equal.
        /// </summary>
        /// <param name="obj"> Object to be compared.</param>
        /// <returns> True if the fields of the objects are equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            Firmware fa = (Firmware)obj;
            // The properties of the compared object are called on directly, so they must be
            // non-null.
            if (!fa.Identifier.Equals(this.Identifier))
            {
                return false;
            }

            if (!fa.Name.Equals(this.Name))
            {
                return false;
            }

            if (!fa.Version.Equals(this.Version))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a hashcode for object.
        /// </summary>
        /// <returns> Hashcode of the object.</returns>
        public override int GetHashCode()
        {
            // XOR of the three string hashes. Any null property throws NullReferenceException
            // here.
            return 0 ^ Identifier.GetHashCode() ^ Name.GetHashCode() ^ Version.GetHashCode();
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns> A copy of this object.</returns>
        public Object Clone()
        {
            return new Firmware(this);
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Identifies the firmware for use by internal code.
        /// </summary>
        public string Identifier { get; private set; }

        /// <summary>
        /// Human readable representation of the firmware and its function.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Version number of the firmware.
        /// </summary>
        public string Version { get; private set; }
        #endregion

        #region Private members
        /// <summary>
        /// Stored key names. Changing them breaks reading data that was saved earlier.
        /// </summary>
        private const string IdentifierField = "Identifier";
        private const string NameField = "Name";
        private const string VersionField = "Version";
        #endregion
    }
}
