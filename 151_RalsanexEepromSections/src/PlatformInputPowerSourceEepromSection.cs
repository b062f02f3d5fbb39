namespace Ralsanex.EepromSections
{
    using System;
    using System.IO;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides the platform with information about the power input of the system.
    /// </summary>
    public class PlatformInputPowerSourceEepromSection : BaseEepromSection
    {
        /// <summary>
        /// The identifier of this EEPROM section
        /// </summary>
        public const int DefaultSectionId = 0x3050;

        /// <summary>
        /// The backing variable of the <see cref="InputPower"/> property.
        /// </summary>
        private ushort inputPower;

        /// <summary>
        /// The backing variable of the <see cref="BatteryQtyMax"/> property.
        /// </summary>
        private byte batteryQtyMax;

        /// <summary>
        /// The backing variable of the <see cref="InputPowerBattery"/> property.
        /// </summary>
        private ushort inputPowerBattery;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformInputPowerSourceEepromSection"/> class.
        /// </summary>
        /// <param name="headerEepromSection">Header EEPROM information</param>
        protected PlatformInputPowerSourceEepromSection(EepromSectionHeader headerEepromSection) :
            base(headerEepromSection)
        {
            // Only version 1.0 is declared; other majors are refused on read.
            this.SupportedVersions = new[] { new Version(1, 0) };
        }

        /// <summary>
        /// Gets or sets the maximum power input for the device.
        /// </summary>
        public ushort InputPower
        {
            get { return this.inputPower; }
            set { this.inputPower = value; }
        }

        /// <summary>
        /// Gets or sets the number of battery sockets available on the platform.
        /// </summary>
        public byte BatteryQtyMax
        {
            get { return this.batteryQtyMax; }
            set { this.batteryQtyMax = value; }
        }

        /// <summary>
        /// Gets or sets the power input when only the battery is powering
        /// the device.
        /// </summary>
        public ushort InputPowerBattery
        {
            get { return this.inputPowerBattery; }
            set { this.inputPowerBattery = value; }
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
        [Obsolete("Incompatible StyleCop, use GetFactory.")]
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
            // The layout below is only defined for major version 1.
            if (this.HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);

            // The flag leaves room for later minor-version blocks; an unmatched version is
            // refused.
            bool foundVersion = false;
            if (this.HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // The body is a 16-bit value, one byte, then another 16-bit value, 5 bytes in all;
                // the byte count sits between the two power fields.
                this.inputPower = reader.ReadUInt16();
                this.batteryQtyMax = reader.ReadByte();
                this.inputPowerBattery = reader.ReadUInt16();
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
            EepromDataWriter writer = new EepromDataWriter(outputStream);

            // The layout written follows UpgradeVersion; below 1.0 no body is written.
            if (this.HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                // The write order matches the read order; moving the single-byte field would
                // misalign the power value after it.
                writer.WriteUInt16(this.inputPower);
                writer.WriteByte(this.batteryQtyMax);
                writer.WriteUInt16(this.inputPowerBattery);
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
                // Only the factory creates instances; the constructor is protected.
                return new PlatformInputPowerSourceEepromSection(headerEepromSection);
            }
        }
        #endregion Private Members
    }
}
