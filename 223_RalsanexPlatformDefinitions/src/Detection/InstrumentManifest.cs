using System;
using System.Runtime.Serialization;
using Ralsanex.Platform.Definitions.Serialization;
using System.Linq;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Holds information needed by the Nucleus Platform
    /// to detect and initialize an instrument.
    /// </summary>
    [Serializable]
    public sealed class InstrumentManifest : ICloneable, ISerializableInfo
    {
        #region Public constructors
        /// <summary>
        /// Creates a new instance of the <see cref="InstrumentManifest"/> class.
        /// </summary>
        public InstrumentManifest()
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="InstrumentManifest"/> class.
        /// </summary>
        /// <param name="manifest"> Object to copy.</param>
        private InstrumentManifest(InstrumentManifest manifest)
        {
            // A null source leaves every property at its default instead of throwing.
            if (manifest == null)
            {
                return;
            }

            // Address, Name, data and paths are cloned so the copy shares no mutable object with
            // its source.
            this.Address = (manifest.Address == null) ? null : (Address)manifest.Address.Clone();
            this.AssemblyName = manifest.AssemblyName;
            this.ClassName = manifest.ClassName;
            this.DefaultKeepRunning = manifest.DefaultKeepRunning;
            this.DefaultRemotable = manifest.DefaultRemotable;
            this.InstrumentIdentifier = manifest.InstrumentIdentifier;
            this.Name = (manifest.Name == null) ? null : (MultilingualString)manifest.Name.Clone();
            this.ScpiSupported = manifest.ScpiSupported;
            this.Slot = manifest.Slot;
            this.InstrumentData = (manifest.InstrumentData == null) ? null : (byte[])manifest.InstrumentData.Clone();
            // Cloning the array copies its string references. Strings are immutable, so the two
            // arrays are independent.
            this.AssemblyResolvePaths = (manifest.AssemblyResolvePaths == null) ? null : (string[])manifest.AssemblyResolvePaths.Clone();
            this.WebApiBaseUrl = manifest.WebApiBaseUrl;
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Creates a new <see cref="InstrumentManifest"/> with values from <paramref name="info"/>.
        /// </summary>
        /// <param name="info"> Contains the data to initialize from.</param>
        /// <param name="context"> Serialization context information.</param>
        private InstrumentManifest(ISerializationInfo info, StreamingContext context)
        {
            // If a read throws SerializationException, the rest is skipped and those properties
            // keep their defaults.
            try
            {
                this.Address = (Address)info.GetValue(InstrumentManifest.AddressField, typeof(Address));
                this.AssemblyName = info.GetString(InstrumentManifest.AssemblyNameField);
                this.ClassName = info.GetString(InstrumentManifest.ClassNameField);
                this.DefaultKeepRunning = info.GetBoolean(InstrumentManifest.DefaultKeepRunningField);
                this.DefaultRemotable = info.GetBoolean(InstrumentManifest.DefaultRemotableField);
                // The identifier is stored as text. A null value throws ArgumentNullException and
                // malformed text throws FormatException; neither is caught here.
                this.InstrumentIdentifier = new Guid(info.GetString(InstrumentManifest.InstrumentIdentifierField));
                this.Name = (MultilingualString)info.GetValue(InstrumentManifest.NameField, typeof(MultilingualString));
                this.ScpiSupported = info.GetBoolean(InstrumentManifest.ScpiSupportedField);
                this.Slot = info.GetInt32(InstrumentManifest.SlotField);
                this.InstrumentData = (byte[])info.GetValue(InstrumentManifest.InstrumentDataField, typeof(byte[]));
                this.AssemblyResolvePaths = (string[])info.GetValue(InstrumentManifest.AssemblyResolvePathsField, typeof(string[]));
                this.WebApiBaseUrl = info.GetString(InstrumentManifest.WebApiBaseUrlField);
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
            info.AddValue(InstrumentManifest.AddressField, this.Address);
            info.AddValue(InstrumentManifest.AssemblyNameField, this.AssemblyName);
            info.AddValue(InstrumentManifest.ClassNameField, this.ClassName);
            info.AddValue(InstrumentManifest.DefaultKeepRunningField, this.DefaultKeepRunning);
            info.AddValue(InstrumentManifest.DefaultRemotableField, this.DefaultRemotable);
            // Guid.ToString gives the 36-character hyphenated form, which the Guid(string)
            // constructor parses back.
            info.AddValue(InstrumentManifest.InstrumentIdentifierField, this.InstrumentIdentifier.ToString());
            info.AddValue(InstrumentManifest.NameField, this.Name);
            info.AddValue(InstrumentManifest.ScpiSupportedField, this.ScpiSupported);
            info.AddValue(InstrumentManifest.SlotField, this.Slot);
            info.AddValue(InstrumentManifest.InstrumentDataField, this.InstrumentData);
            info.AddValue(InstrumentManifest.AssemblyResolvePathsField, this.AssemblyResolvePaths);
            info.AddValue(InstrumentManifest.WebApiBaseUrlField, this.WebApiBaseUrl);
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
            if (obj == null ||
                GetType() != obj.GetType())
            {
                return false;
            }

            InstrumentManifest im = (InstrumentManifest)obj;

            // The null-mismatch checks come first, so the later Equals and SequenceEqual calls
            // receive non-null arguments.
            if ((Address == null && im.Address != null) ||
                 (Address != null && im.Address == null))
            {
                return false;
            }

            if ((Name == null && im.Name != null) ||
                (Name != null && im.Name == null))
            {
                return false;
            }

            if ((InstrumentData == null && im.InstrumentData != null) ||
                (InstrumentData != null && im.InstrumentData == null))
            {
                return false;
            }

            if ((AssemblyResolvePaths == null && im.AssemblyResolvePaths != null) ||
                (AssemblyResolvePaths != null && im.AssemblyResolvePaths == null))
            {
                return false;
            }

            if (Address != null && !Address.Equals(im.Address))
            {
                return false;
            }

            // String == handles null on either side, so AssemblyName and ClassName may be null.
            if (AssemblyName != im.AssemblyName)
            {
                return false;
            }

            if (ClassName != im.ClassName)
            {
                return false;
            }

            if (!DefaultKeepRunning.Equals(im.DefaultKeepRunning))
            {
                return false;
            }

            if (!DefaultRemotable.Equals(im.DefaultRemotable))
            {
                return false;
            }

            if (!InstrumentIdentifier.Equals(im.InstrumentIdentifier))
            {
                return false;
            }

            if (Name != null && !Name.Equals(im.Name))
            {
                return false;
            }

            if (!ScpiSupported.Equals(im.ScpiSupported))
            {
                return false;
            }

            if (!Slot.Equals(im.Slot))
            {
                return false;
            }

            if (InstrumentData != null && !InstrumentData.SequenceEqual(im.InstrumentData))
            {
                return false;
            }

            // Paths are compared in order, so the same paths in a different order count as
            // different.
            if (AssemblyResolvePaths != null && !AssemblyResolvePaths.SequenceEqual(im.AssemblyResolvePaths))
            {
                return false;
            }

            // String == handles null on either side, so WebApiBaseUrl may be null.
            if (WebApiBaseUrl != im.WebApiBaseUrl)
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
            // XOR combining: duplicate items cancel out. For example, paths {"a", "a"} hash the
            // same as null paths. Every path entry must be non-null.
            int hash = 0;

            hash ^= Address == null ? 0 : Address.GetHashCode();
            hash ^= AssemblyName == null ? 0 : AssemblyName.GetHashCode();
            hash ^= ClassName == null ? 0 : ClassName.GetHashCode();
            hash ^= DefaultKeepRunning.GetHashCode();
            hash ^= DefaultRemotable.GetHashCode();
            hash ^= InstrumentIdentifier.GetHashCode();
            hash ^= Name == null ? 0 : Name.GetHashCode();
            hash ^= ScpiSupported.GetHashCode();
            hash ^= Slot.GetHashCode();

            if (InstrumentData != null)
            {
                foreach (byte b in InstrumentData)
                {
                    hash ^= b.GetHashCode();
                }
            }

            if (AssemblyResolvePaths != null)
            {
                foreach (String value in AssemblyResolvePaths)
                {
                    hash ^= value.GetHashCode();
                }
            }

            if (WebApiBaseUrl != null)
            {
                hash ^= WebApiBaseUrl.GetHashCode();
            }
            
            return hash;
        }
        #endregion

        #region ICloneable members
        /// <summary>
        /// Aggregate clone of this object.
        /// </summary>
        /// <returns> An <see cref="object"/> that implements <see cref="ICloneable"/>.</returns>
        public object Clone()
        {
            // The copy constructor also accepts null, but this always passes the current instance.
            return new InstrumentManifest(this);
        }
        #endregion Public members

        #region Public properties
        /// <summary>
        /// Unique GUID that identifies the instrument type.
        /// </summary>
        public Guid InstrumentIdentifier { get; set; }

        /// <summary>
        /// Address of the instrument.
        /// </summary>
        public Address Address { get; set; }

        /// <summary>
        /// Name of the assembly holding the instrument driver.
        /// <remarks> This name is exclusive of the file name extension.
        /// (i.e. DisplayInstruments instead of DisplayInstruments.dll).</remarks>
        /// </summary>
        public string AssemblyName { get; set; }

        /// <summary>
        /// Class name of the instrument driver.
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// Specified if an instrument should be kept running after disconnection.
        /// </summary>
        public bool DefaultKeepRunning { get; set; }

        /// <summary>
        /// Specifies if a driver has remote connection capabilities. 
        /// </summary>
        public bool DefaultRemotable { get; set; }

        /// <summary>
        /// The name of the instrument that can be displayed to users.
        /// </summary>
        public MultilingualString Name { get; set; }

        /// <summary>
        /// Specify if the instrument is SCPI capable.
        /// </summary>
        public bool ScpiSupported { get; set; }

        /// <summary>
        /// Physical connector slot the instrument is connected to.
        /// </summary>
        public int Slot { get; set; }

        /// <summary>
        /// Holds instrument specific data.
        /// </summary>
        public byte[] InstrumentData { get; set; }

        public string[] AssemblyResolvePaths { get; set; }

        public string WebApiBaseUrl { get; set; }
        #endregion

        #region Private members

        /// <summary>
        /// Stored key names. They must match between GetObjectData and the deserializing
        /// constructor.
        /// </summary>
        private const string AddressField = "Address";
        private const string AssemblyNameField = "AssemblyName";
        private const string ClassNameField = "ClassName";
        private const string DefaultKeepRunningField = "DefaultKeepRunning";
        private const string DefaultRemotableField = "DefaultRemotable";
        private const string NameField = "Name";
        private const string ScpiSupportedField = "ScpiSupported";
        private const string SlotField = "Slot";
        private const string InstrumentDataField = "InstrumentData";
        private const string InstrumentIdentifierField = "InstrumentIdentifier";
        private const string AssemblyResolvePathsField = "AssemblyResolvePaths";
        private const string WebApiBaseUrlField = "WebApiBaseUrl";
        #endregion
    }
}
