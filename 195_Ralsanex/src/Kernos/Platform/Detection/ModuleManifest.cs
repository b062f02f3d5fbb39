using System;
using System.ComponentModel ;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Xml.Serialization;

using Ralsanex.Kernos.Diagnostics;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Informational structure that contains details regarding a
    /// particular module.
    /// This structure should not be used to try to uniquely
    /// identify a module as the address is the only unique
    /// identifier. The only unique identifier for a firmware
    /// module is the combination of the address, serial number,
    /// model name, and model number. The only unique
    /// identifier for a hardware module is the combination of
    /// serial number, model name, and model number (the
    /// address field is just a copy of the serial number).
    /// </summary>
    [Serializable]
    [Guid("D38B13F7-CBF5-445A-871A-AE62F3F571E0")]
    [ComVisible(true)]
    public class ModuleManifest : ICloneable, ISerializableInfo, ISerializable
    {
        /// <summary>
        /// Every field below is written by GetObjectData and read back by the serialization
        /// constructor under a key that matches its name; renaming a key breaks records that were
        /// saved earlier.
        /// </summary>
        private int id;
        private object address;
        private ModuleCasing casing;
        private int modelNumber;
        private byte hardwareVersion;
        private int slotCount;
        private int connectorPosition;
        private double requiredInitialPowerLine5V;
        private double requiredInitialPowerLine3_3V;
        private DevelopmentPhase developmentPhase;
        private Icon icon;
        private bool remotable;
        private bool keepRunning;
        private int nonStandardProductNumber;
        private OptionsInformation optionsInformation;
        private string description;
        private bool optionExpirySupport;
        private string modelName = String.Empty;
        private string name = String.Empty;
        private string serialNumber = String.Empty;
        private string instrumentAssemblyName = String.Empty;
        private string instrumentClassName = String.Empty;
        private string helpUrl = String.Empty;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ModuleManifest() { }

        /// <summary>
        /// Partial constructor that may be called by derived classes to
        /// extend serialization to include values defined in the derived
        /// class.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The current Context for this serialization.</param>
        ///
        [CLSCompliant(false)]
        protected ModuleManifest(
            ISerializationInfo info,
            StreamingContext context)
        {
            // make sure we handle the case where we are deserializing an older
            // version of this class or may be trying to deserialize something that
            // derives from this class
            try
            {
                // The reads stop at the first missing key, and every field after it keeps its
                // default value. The outer catch only traces the error, so a partial record still
                // deserializes.
                this.id = info.GetInt32("id");
                this.modelName = info.GetString("modelName");
                this.name = info.GetString("name");
                this.serialNumber = info.GetString("serialNumber");
                this.address = info.GetValue("address", typeof(object));
                this.casing = (ModuleCasing)info.GetInt32("casing");
                this.modelNumber = info.GetInt32("modelNumber");
                this.hardwareVersion = info.GetByte("hardwareVersion");
                this.slotCount = info.GetInt32("slotCount");
                this.connectorPosition = info.GetInt32("connectorPosition");
                this.requiredInitialPowerLine5V = info.GetDouble("requiredInitialPowerLine5V");
                this.requiredInitialPowerLine3_3V = info.GetDouble("requiredInitialPowerLine3_3V");
                this.developmentPhase = (DevelopmentPhase)info.GetInt32("developmentPhase");
                // it could be there was no data for the icon
                try
                {
                    // A null icon is saved as a null byte array, so null here means the record had
                    // no icon and the field stays null.
                    byte[] iconImageData = (byte[])info.GetValue("icon", typeof(byte[]));
                    if (iconImageData != null)
                    {
                        // The Icon is built from the stream while it is open and is then disposed
                        // together with it. The constructor is expected to copy the image data
                        // before that happens.
                        using (MemoryStream iconStream = new MemoryStream(iconImageData, true))
                        {
                            this.icon = new Icon(iconStream);
                        }
                    }
                }
                catch (SerializationException) { }

                this.instrumentAssemblyName = info.GetString("instrumentAssemblyName");
                this.instrumentClassName = info.GetString("instrumentClassName");
                this.remotable = info.GetBoolean("remotable");
                this.keepRunning = info.GetBoolean("keepRunning");
                this.nonStandardProductNumber = info.GetInt32("nonStandardProductNumber");
                this.helpUrl = info.GetString("helpUrl");
                this.optionsInformation = (OptionsInformation)info.GetValue("optionsInformation", typeof(OptionsInformation));

                // Wrap the next one to ensure that box listings from older
                // versions continue to deserialize properly
                try
                {
                    // Records from older versions have no description key, so a missing key falls
                    // back to an empty string instead of stopping the remaining reads.
                    this.description = info.GetString("description");
                }
                catch (SerializationException)
                {
                    // did not contain the property
                    this.description = String.Empty;
                }
                try
                {
                    // When the key is missing, the field keeps its default of false.
                    this.optionExpirySupport = info.GetBoolean("optionExpirySupport");
                }
                catch (SerializationException)
                {
                    // no data for 'optionExpirySupport'
                    // default to false.
                }
            }
            catch (SerializationException se)
            {
                Trace.WriteLine(se.ToString());
            }
        }

        /// <summary>
        /// Populates a ISerializationInfo with the data needed to serialize
        /// the target object.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The current Context for this serialization.</param>
        ///
        [CLSCompliant(false)]
        public virtual void GetObjectData(
            ISerializationInfo info,
            StreamingContext context)
        {
            info.AddValue("id", this.id);
            info.AddValue("modelName", this.modelName);
            info.AddValue("name", this.name);
            info.AddValue("serialNumber", this.serialNumber);
            info.AddValue("address", this.address);
            info.AddValue("casing", (int)this.casing);
            info.AddValue("modelNumber", this.modelNumber);
            info.AddValue("hardwareVersion", this.hardwareVersion);
            info.AddValue("slotCount", this.slotCount);
            info.AddValue("connectorPosition", this.connectorPosition);
            info.AddValue("requiredInitialPowerLine5V", this.requiredInitialPowerLine5V);
            info.AddValue("requiredInitialPowerLine3_3V", this.requiredInitialPowerLine3_3V);
            info.AddValue("developmentPhase", (int)this.developmentPhase);
            // Icon is not serializable, so it is stored as the bytes written by Icon.Save, which
            // the serialization constructor reads back.
            byte[] iconImageData = null;
            if (this.icon != null)
            {
                using (MemoryStream iconStream = new MemoryStream())
                {
                    this.icon.Save(iconStream);
                    iconImageData = iconStream.ToArray();
                }
            }
            info.AddValue("icon", iconImageData);
            info.AddValue("instrumentAssemblyName", this.instrumentAssemblyName);
            info.AddValue("instrumentClassName", this.instrumentClassName);
            info.AddValue("remotable", this.remotable);
            info.AddValue("keepRunning", this.keepRunning);
            info.AddValue("nonStandardProductNumber", this.nonStandardProductNumber);
            info.AddValue("helpUrl", this.helpUrl);
            info.AddValue("optionsInformation", this.optionsInformation);
            info.AddValue("description", this.description);
            info.AddValue("optionExpirySupport", this.optionExpirySupport);
        }

        /// <summary>
        /// clone implementation
        /// </summary>
        /// <returns>a deep clone</returns>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual object Clone()
        {
            // MemberwiseClone copies the derived fields too, and CloneReferenceMembers then
            // replaces the shared references, so derived classes extend the copy by overriding
            // that method.
            ModuleManifest clone = (ModuleManifest)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clone helper so that derived classes can extend the 'Clone' implementation.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // An address that does not implement ICloneable stays shared between the original and
            // the clone.
            ICloneable cloneableAddress = this.address as ICloneable;
            if (cloneableAddress != null)
            {
                this.address = cloneableAddress.Clone();
            }
            if (this.icon != null)
            {
                this.icon = (Icon)this.icon.Clone();
            }
            if (this.optionsInformation != null)
            {
                this.optionsInformation = (OptionsInformation)this.optionsInformation.Clone();
            }
        }

        /// <summary>
        /// Creates a module manifest with only the base level properties filled.
        /// </summary>
        /// <param name="moduleManifest">The module manifest with the properties to use.</param>
        /// <returns>
        /// A new module manifest with the base level information from the passed in module manifest.
        /// </returns>
        public static ModuleManifest CreateBase(ModuleManifest moduleManifest)
        {
            if (moduleManifest == null)
            {
                throw new ArgumentNullException("moduleManifest");
            }

            // The copy is shallow: address and icon are the same references as in the source.
            // OptionsInformation is never copied, so it stays null. The result is always the base
            // type, even when the source is a derived class.
            return new ModuleManifest()
                {
                    id = moduleManifest.id,
                    modelName = moduleManifest.modelName,
                    name = moduleManifest.name,
                    serialNumber = moduleManifest.serialNumber,
                    address = moduleManifest.address,
                    casing = moduleManifest.casing,
                    modelNumber = moduleManifest.modelNumber,
                    hardwareVersion = moduleManifest.hardwareVersion,
                    slotCount = moduleManifest.slotCount,
                    connectorPosition = moduleManifest.connectorPosition,
                    requiredInitialPowerLine5V = moduleManifest.requiredInitialPowerLine5V,
                    requiredInitialPowerLine3_3V = moduleManifest.requiredInitialPowerLine3_3V,
                    developmentPhase = moduleManifest.developmentPhase,
                    icon = moduleManifest.icon,
                    instrumentAssemblyName = moduleManifest.instrumentAssemblyName,
                    instrumentClassName = moduleManifest.instrumentClassName,
                    remotable = moduleManifest.remotable,
                    keepRunning = moduleManifest.keepRunning,
                    nonStandardProductNumber = moduleManifest.nonStandardProductNumber,
                    helpUrl = moduleManifest.helpUrl,
                    description = moduleManifest.description,
                    optionExpirySupport = moduleManifest.optionExpirySupport,
                };
        }

        /// <summary>
        /// Gets a string representation of the information in this manifest
        /// </summary>
        /// <returns>The string representation.</returns>
        public override string ToString()
        {
            // The address comes first and is formatted with the current culture, so the text
            // varies by locale and is for display only.
            return String.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                "{0} Name:{1} {2} S/N:{3}",
                this.Address,
                this.ModelName,
                this.Name,
                this.SerialNumber);
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string ModelName
        {
            get { return modelName; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                modelName = value;
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                name = value;
            }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                serialNumber = value;
            }
        }

        /// <summary>
        /// The address object for this module.
        /// </summary>
        public object Address
        {
            get { return address; }
            set { address = value; }
        }

        public ModuleCasing Casing
        {
            get { return casing; }
            set { casing = value; }
        }

        public int ModelNumber
        {
            get { return modelNumber; }
            set { modelNumber = value; }
        }

        public byte HardwareVersion
        {
            get { return hardwareVersion; }
            set { hardwareVersion = value; }
        }

        public int SlotCount
        {
            get { return slotCount; }
            set { slotCount = value; }
        }
        public int ConnectorPosition
        {
            get { return connectorPosition; }
            set { connectorPosition = value; }
        }

        protected byte NumberOfSlotAndConnectorPositionByte
        {
            get
            {
                byte retVal = 0x00;
                // The high nibble holds the connector position and the low nibble the slot count.
                // Connector position 3 with 2 slots packs to 0x32. Only the low 4 bits of the
                // connector position survive the cast to byte.
                retVal = (byte)(connectorPosition << 4);
                retVal |= (byte)(slotCount & 0x0F);

                return retVal;
            }
            set
            {
                // On unpacking, the connector position can only be 0 to 15.
                connectorPosition = value >> 4;
                slotCount = value & 0x0F;
            }
        }

        /// <summary>
        /// The amount of 5V line power this module requires.  This is only the power at
        /// initialization.  The module may draw more during operation.
        /// </summary>
        [Unit(Unit.W)]
        public Double RequiredInitialPowerLine5V
        {
            get { return requiredInitialPowerLine5V; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                requiredInitialPowerLine5V = value;
            }
        }

        /// <summary>
        /// The amount of 3.3V line power this module requires.  This is only the power at
        /// initialization.  The module may draw more during operation.
        /// </summary>
        [Unit(Unit.W)]
        public Double RequiredInitialPowerLine3_3V
        {
            get { return requiredInitialPowerLine3_3V; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                requiredInitialPowerLine3_3V = value;
            }
        }

        protected byte RequiredInitialPowerByte
        {
            get
            {
                byte retVal;
                // The high nibble holds the 3.3V code and the low nibble the 5V code. Up to 0.2 W
                // gives code 0, up to 1.2 W gives 1, up to 2 W gives 2, and above that the whole
                // number of watts. For example, 3.3V at 1.0 W and 5V at 4.7 W pack to 0x14.
                if (requiredInitialPowerLine3_3V <= 0.2)
                {
                    retVal = 0x00;
                }
                else if (requiredInitialPowerLine3_3V > 0.2 && requiredInitialPowerLine3_3V <= 1.2)
                {
                    retVal = 0x10;
                }
                else if (requiredInitialPowerLine3_3V > 1.2 && requiredInitialPowerLine3_3V <= 2)
                {
                    retVal = 0x20;
                }
                else
                {
                    // The watt value is truncated to an integer before the shift, so 2.5 W gives
                    // code 2, the same code as the 2 W band.
                    retVal = (byte)((byte)requiredInitialPowerLine3_3V << 4);
                }

                if (requiredInitialPowerLine5V <= 0.2)
                {
                    // Do nothing
                }
                else if (requiredInitialPowerLine5V > 0.2 && requiredInitialPowerLine5V <= 1.2)
                {
                    retVal |= 0x01;
                }
                else if (requiredInitialPowerLine5V > 1.2 && requiredInitialPowerLine5V <= 2)
                {
                    retVal |= 0x02;
                }
                else
                {
                    // The watt value is truncated to an integer before the OR. Values of 16 W or
                    // more spill bits into the 3.3V nibble.
                    retVal |= (byte)requiredInitialPowerLine5V;
                }
                return retVal;
            }
            set
            {
                // Each code decodes to the top of its band, so code 0 gives 0.2 W rather than
                // zero. A pack followed by an unpack can therefore raise the stored value. For
                // example, 0.1 W comes back as 0.2 W.
                if ((value & 0xF0) == 0x00)
                {
                    // These assignments write the fields directly, so they bypass the non-negative
                    // check in the public setters.
                    requiredInitialPowerLine3_3V = 0.2;
                }
                else if (((value & 0xF0) >> 4) == 0x01)
                {
                    requiredInitialPowerLine3_3V = 1.2;
                }
                else if (((value & 0xF0) >> 4) == 0x02)
                {
                    requiredInitialPowerLine3_3V = 2;
                }
                else
                {
                    requiredInitialPowerLine3_3V = value >> 4;
                }

                if ((value & 0x0F) == 0x00)
                {
                    requiredInitialPowerLine5V = 0.2;
                }
                else if ((value & 0x0F) == 0x01)
                {
                    requiredInitialPowerLine5V = 1.2;
                }
                else if ((value & 0x0F) == 0x02)
                {
                    requiredInitialPowerLine5V = 2;
                }
                else
                {
                    requiredInitialPowerLine5V = value & 0x0F;
                }
            }
        }

        public DevelopmentPhase DevelopmentPhase
        {
            get { return developmentPhase; }
            set { developmentPhase = value; }
        }

        /// <summary>
        /// Icon cannot be written as XML, so XML serialization leaves it out. Binary serialization
        /// keeps it as bytes instead.
        /// </summary>
        [XmlIgnore]
        public Icon Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        public string InstrumentAssemblyName
        {
            get { return instrumentAssemblyName; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                instrumentAssemblyName = value;
            }
        }
        public string InstrumentClassName
        {
            get { return instrumentClassName; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                instrumentClassName = value;
            }
        }

        public bool Remotable
        {
            get { return remotable; }
            set { remotable = value; }
        }

        public bool KeepRunning
        {
            get { return keepRunning; }
            set { keepRunning = value; }
        }

        public int NonStandardProductNumber
        {
            get { return nonStandardProductNumber; }
            set { nonStandardProductNumber = value; }
        }

        public string HelpUrl
        {
            get { return helpUrl; }
            set {
                // Null is stored as an empty string, so HelpUrl never returns null.
                if (String.IsNullOrEmpty(value))
                {
                    helpUrl = String.Empty;
                }
                else
                {
                    helpUrl = value;
                }
            }
        }

        public OptionsInformation OptionsInformation
        {
            get { return optionsInformation; }
            set { optionsInformation = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public bool OptionExpirySupport
        {
            get { return optionExpirySupport; }
            set { optionExpirySupport = value; }
        }

        #region Old-style Serialization
        /// <summary>
        /// Partial constructor that may be called by derived classes to
        /// extend serialization to include values defined in the derived
        /// class.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The current Context for this serialization.</param>
        ///
        protected ModuleManifest(
            SerializationInfo info,
            StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        { }

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize
        /// the target object.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The current Context for this serialization.</param>
        ///
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            // Passes control to the ISerializationInfo overload, which is virtual, so derived
            // classes add their own values there and get them through this path too.
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }
        #endregion
    }
}
