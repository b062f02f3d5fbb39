namespace Ralsanex.EepromSections
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// Provides the platform with information about the location and configuration of devices 
    /// on the hardware platform for air flow, such that the device can provide visual indications 
    /// of the device air status.
    /// </summary>
    public class AirflowControlEepromSection : BaseEepromSection
    {
        /// <summary>
        /// The identifier of this EEPROM section
        /// </summary>
        public const int DefaultSectionId = 0x3004;

        /// <summary>
        /// The backing variable of the <see cref="FanPowerUsageTotal"/> property.
        /// </summary>
        private ushort fanPowerUsageTotal;

        /// <summary>
        /// The backing variable of the <see cref="FanPowerUsageList"/> property.
        /// </summary>
        private List<FanPowerUsage> fanPowerUsageList = new List<FanPowerUsage>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AirflowControlEepromSection"/> class.
        /// </summary>
        /// <param name="headerEepromSection">Header EEPROM information</param>
        protected AirflowControlEepromSection(EepromSectionHeader headerEepromSection) :
            base(headerEepromSection)
        {
            // Only version 1.0 is listed, and the read path rejects any major version other than
            // 1, so a new format revision needs both this list and the version checks updated.
            this.SupportedVersions = new[] { new Version(1, 0) };
        }

        /// <summary>
        /// Gets or sets the sum of the powers of all the fans. 
        /// </summary>
        public ushort FanPowerUsageTotal
        {
            get { return this.fanPowerUsageTotal; }
            set { this.fanPowerUsageTotal = value; }
        }

        /// <summary>
        /// Gets the list of fan power usage entries.
        /// </summary>
        public List<FanPowerUsage> FanPowerUsageList
        {
            get { return this.fanPowerUsageList; }
        }

        /// <summary>
        /// Gets the factory object for this section.
        /// </summary>
        /// <returns>An <see cref="EepromSectionFactory"/> instance</returns>
        public static EepromSectionFactory GetFactory()
        {
            return factory;
        }

        /// <summary>
        /// Gets the factory object for this section.
        /// </summary>
        /// <returns>An <see cref="EepromSectionFactory"/> instance</returns>
        [Obsolete("Incompatible StyleCop, use GetFactory().")]
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "First design unnormalized with StyleCop.")]
        public static EepromSectionFactory getFactory()
        {
            return factory;
        }

        #region Abstract Methods Overriding
        /// <summary>
        /// Retrieves the object data from an input stream and updates
        /// the values of this object to reflect the serialized data.
        /// </summary>
        /// <param name="inputStream">The input stream to read data from</param>
        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            // Reject any major version other than 1 before reading a byte, because the field
            // layout below is only defined for the 1.x family.
            if (this.HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);

            // The flag pattern lets later minor versions add their own blocks that append fields;
            // any version that reaches the end without matching a block is refused.
            bool foundVersion = false;
            // Fields for 1.0 are read for every 1.x version, so newer minor versions must only
            // append fields after these, never reorder them.
            if (this.HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // The total comes first and is stored as read; nothing here checks that it equals
                // the sum of the FanPower values in the list.
                this.fanPowerUsageTotal = reader.ReadUInt16();
                // Replaces the list instance rather than filling the existing one, so a reference
                // taken from FanPowerUsageList before the read will not see the new entries.
                this.fanPowerUsageList = reader.ReadObjectList<FanPowerUsage>(ReadFanPowerUsageObject);

                foundVersion = true;
            }

            if (!foundVersion)
            {
                throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
            }
        }

        /// <summary>
        /// Writes the serialized data to an output stream.
        /// </summary>
        /// <param name="outputStream">Output stream object to write data to.</param>
        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
            // The layout written is chosen by UpgradeVersion, not CurrentVersion, so a section
            // read as one version can be written out as another.
            EepromDataWriter writer = new EepromDataWriter(outputStream);

            // If UpgradeVersion is below 1.0 nothing is written for the body, which leaves an
            // empty core section.
            if (this.HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                writer.WriteUInt16(this.fanPowerUsageTotal);
                // Entries are written in list order with the same per-entry layout the reader
                // expects, so the order here must match ReadFanPowerUsageObject.
                writer.WriteObjectList<FanPowerUsage>(this.fanPowerUsageList, WriteFanPowerUsageObject);
            }
        }
        #endregion Abstract Methods Overriding
        #region Private Members
        /// <summary>
        /// The factory singleton instance used to create new objected of this type.
        /// </summary>
        private static EepromSectionFactory factory = new Factory();

        /// <summary>
        /// The custom data factory singleton instance for this 
        /// class used to create new objected of this type.
        /// </summary>
        private class Factory : EepromSectionFactory
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="Factory"/> class specifically for this class.
            /// </summary>
            public Factory()
                : base(DefaultSectionId, new Version(1, 0))
            {
            }

            /// <summary>
            /// Creates a new instance of this header with its parameters corresponding to the 
            /// parameters of the header section from the EEPROM.
            /// </summary>
            /// <param name="headerEepromSection">Header EEPROM section information</param>
            /// <returns>Base EEPROM section object corresponding to this factory</returns>
            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                // The constructor is protected, so the factory is the only way outside code can
                // obtain an instance tied to a header.
                return new AirflowControlEepromSection(headerEepromSection);
            }
        }

        /// <summary>
        /// Defines the data which represents a one of entry in the <see cref="FanPowerUsageList"/>
        /// property
        /// </summary>
        public class FanPowerUsage
        {
            /// <summary>
            /// The backing variable of the <see cref="FanPower"/> property.
            /// </summary>
            private ushort fanPower;

            /// <summary>
            /// The backing variable of the <see cref="FanVoltageMax"/> property.
            /// </summary>
            private ushort fanVoltageMax;

            /// <summary>
            /// The backing variable of the <see cref="FanVelocityMax"/> property.
            /// </summary>
            private ushort fanVelocityMax; 

            /// <summary>
            /// Initializes a new instance of the <see cref="FanPowerUsage"/> class.
            /// </summary>
            public FanPowerUsage()
            {
            }

            /// <summary>
            /// Gets or sets the input power of the fan.
            /// </summary>
            public ushort FanPower
            {
                get { return this.fanPower; }
                set { this.fanPower = value; }
            }

            /// <summary>
            /// Gets or sets the max voltage.
            /// </summary>
            public ushort FanVoltageMax
            {
                get { return this.fanVoltageMax; }
                set { this.fanVoltageMax = value; }
            }

            /// <summary>
            /// Gets or sets the max velocity.
            /// </summary>
            public ushort FanVelocityMax
            {
                get { return this.fanVelocityMax; }
                set { this.fanVelocityMax = value; }
            }
        }

        /// <summary>
        /// Reads a <see cref="FanPowerUsage"/> instance from the specified reader object.
        /// </summary>
        /// <param name="reader">Reader currently decoding the data</param>
        /// <returns>Decoded instance of the object</returns>
        private FanPowerUsage ReadFanPowerUsageObject(EepromDataReader reader)
        {
            // Each entry is three 16-bit values, six bytes in all, read in the order power,
            // voltage max, velocity max; initializer order fixes the read order.
            FanPowerUsage item = new FanPowerUsage()
            {
                FanPower = reader.ReadUInt16(),
                FanVoltageMax = reader.ReadUInt16(),
                FanVelocityMax = reader.ReadUInt16()
            };

            return item;
        }

        /// <summary>
        /// Writes the specified object to the object writer in its serialized form.
        /// </summary>
        /// <param name="obj">Object to serialize</param>
        /// <param name="writer">Writer currently writing the serialized data</param>
        private void WriteFanPowerUsageObject(FanPowerUsage obj, EepromDataWriter writer)
        {
            // Must stay in the same order as ReadFanPowerUsageObject, or entries will swap fields
            // on the next read.
            writer.WriteUInt16(obj.FanPower);
            writer.WriteUInt16(obj.FanVoltageMax);
            writer.WriteUInt16(obj.FanVelocityMax);
        }
        #endregion Private Members
    }
}
