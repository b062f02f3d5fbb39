namespace Ralsanex.EepromSections
{
    using System;
    using System.IO;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides the platform with information about the internal model and
    /// configuration of the battery for the platform.
    /// </summary>
    public class BatteryEepromSection : BaseEepromSection
    {
        /// <summary>
        /// The identifier of this EEPROM section
        /// </summary>
        public const int DefaultSectionId = 0x3055;
        
        /// <summary>
        /// The backing variable of the <see cref="BatteryChemistry"/> property.
        /// </summary>
        private byte batteryChemistry;

        /// <summary>
        /// The backing variable of the <see cref="NumberOfCellPacked"/> property.
        /// </summary>
        private byte numberOfCellPacked;

        /// <summary>
        /// The backing variable of the <see cref="VoltageNominalPerCell"/> property.
        /// </summary>
        private ushort voltageNominalPerCell;

        /// <summary>
        /// The backing variable of the <see cref="CapacityNominalPerCell"/> property.
        /// </summary>
        private ushort capacityNominalPerCell;

        /// <summary>
        /// The backing variable of the <see cref="VoltageNominalTotal"/> property.
        /// </summary>
        private ushort voltageNominalTotal;

        /// <summary>
        /// The backing variable of the <see cref="CapacityNominalTotal"/> property.
        /// </summary>
        private ushort capacityNominalTotal;

        /// <summary>
        /// The backing variable of the <see cref="ChargingCurrentMax"/> property.
        /// </summary>
        private ushort chargingCurrentMax;

        /// <summary>
        /// The backing variable of the <see cref="DischargingCurrentMax"/> property.
        /// </summary>
        private ushort dischargingCurrentMax;

        /// <summary>
        /// The backing variable of the <see cref="ChargeTemperatureMinimum"/> property.
        /// </summary>
        private sbyte chargeTemperatureMinimum;

        /// <summary>
        /// The backing variable of the <see cref="ChargeTemperatureMaximum"/> property.
        /// </summary>
        private sbyte chargeTemperatureMaximum;

        /// <summary>
        /// The backing variable of the <see cref="OperatingTemperatureMinimum"/> property.
        /// </summary>
        private sbyte operatingTemperatureMinimum;

        /// <summary>
        /// The backing variable of the <see cref="OperatingTemperatureMaximum"/> property.
        /// </summary>
        private sbyte operatingTemperatureMaximum;

        /// <summary>
        /// Initializes a new instance of the <see cref="BatteryEepromSection"/> class.
        /// </summary>
        /// <param name="headerEepromSection">Header EEPROM information</param>
        protected BatteryEepromSection(EepromSectionHeader headerEepromSection) :
            base(headerEepromSection)
        {
            // Only version 1.0 is declared as supported; the read path refuses other major
            // versions.
            this.SupportedVersions = new[] { new Version(1, 0) };
        }

        /// <summary>
        /// Gets or sets the battery chemistry.
        /// </summary>
        public byte BatteryChemistry
        {
            get { return this.batteryChemistry; }
            set { this.batteryChemistry = value; }
        }

        /// <summary>
        /// Gets or sets the number of cells within the battery pack.
        /// </summary>
        public byte NumberOfCellPacked
        {
            get { return this.numberOfCellPacked; }
            set { this.numberOfCellPacked = value; }
        }

        /// <summary>
        /// Gets or sets the nominal battery voltage per battery cell.
        /// </summary>
        public ushort VoltageNominalPerCell
        {
            get { return this.voltageNominalPerCell; }
            set { this.voltageNominalPerCell = value; }
        }

        /// <summary>
        /// Gets or sets the nominal battery capacity per battery cell.
        /// </summary>
        public ushort CapacityNominalPerCell
        {
            get { return this.capacityNominalPerCell; }
            set { this.capacityNominalPerCell = value; }
        }

        /// <summary>
        /// Gets or sets the nominal battery voltage for the entire battery pack.
        /// </summary>
        public ushort VoltageNominalTotal
        {
            get { return this.voltageNominalTotal; }
            set { this.voltageNominalTotal = value; }
        }

        /// <summary>
        /// Gets or sets the nominal battery capacity for the entire battery pack.
        /// </summary>
        public ushort CapacityNominalTotal
        {
            get { return this.capacityNominalTotal; }
            set { this.capacityNominalTotal = value; }
        }

        /// <summary>
        /// Gets or sets the maximum current range for charging the battery pack.
        /// </summary>
        public ushort ChargingCurrentMax
        {
            get { return this.chargingCurrentMax; }
            set { this.chargingCurrentMax = value; }
        }

        /// <summary>
        /// Gets or sets the maximum current range for discharging the battery pack.
        /// </summary>
        public ushort DischargingCurrentMax
        {
            get { return this.dischargingCurrentMax; }
            set { this.dischargingCurrentMax = value; }
        }

        /// <summary>
        /// Gets or sets the minimum temperature range at which the platform can
        /// safely charge the battery module.
        /// </summary>
        public sbyte ChargeTemperatureMinimum
        {
            get { return this.chargeTemperatureMinimum; }
            set { this.chargeTemperatureMinimum = value; }
        }

        /// <summary>
        /// Gets or sets the maximum temperature range at which the platform can
        /// safely charge the battery module.
        /// </summary>
        public sbyte ChargeTemperatureMaximum
        {
            get { return this.chargeTemperatureMaximum; }
            set { this.chargeTemperatureMaximum = value; }
        }

        /// <summary>
        /// Gets or sets the minimum temperature range at which the battery module was designed to operate.
        /// </summary>
        public sbyte OperatingTemperatureMinimum
        {
            get { return this.operatingTemperatureMinimum; }
            set { this.operatingTemperatureMinimum = value; }
        }

        /// <summary>
        /// Gets or sets the maximum temperature range at which the battery module was designed to operate.
        /// </summary>
        public sbyte OperatingTemperatureMaximum
        {
            get { return this.operatingTemperatureMaximum; }
            set { this.operatingTemperatureMaximum = value; }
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
            // The layout below is only defined for major version 1, so other majors are refused
            // before any data is consumed.
            if (this.HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);

            // The flag lets future minor versions add blocks; a version that matches no block
            // raises the same unsupported-version error.
            bool foundVersion = false;
            // The 1.0 fields are read for any 1.x version, so later minors may only append after
            // the last temperature byte.
            if (this.HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // The body layout is 2 single bytes, 6 unsigned 16-bit values and 4 signed bytes,
                // 18 bytes in all, and this order must match the writer exactly.
                this.batteryChemistry = reader.ReadByte();
                this.numberOfCellPacked = reader.ReadByte();
                this.voltageNominalPerCell = reader.ReadUInt16();
                this.capacityNominalPerCell = reader.ReadUInt16();
                this.voltageNominalTotal = reader.ReadUInt16();
                this.capacityNominalTotal = reader.ReadUInt16();
                this.chargingCurrentMax = reader.ReadUInt16();
                this.dischargingCurrentMax = reader.ReadUInt16();
                // Temperatures are signed bytes, so values below zero are representable, within
                // -128 to 127.
                this.chargeTemperatureMinimum = reader.ReadSByte();
                this.chargeTemperatureMaximum = reader.ReadSByte();

                // The operating range follows the charge range; swapping the two pairs would still
                // parse but give wrong values.
                this.operatingTemperatureMinimum = reader.ReadSByte();
                this.operatingTemperatureMaximum = reader.ReadSByte();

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

            // The written layout follows UpgradeVersion, so a section can be re-emitted in a
            // different version than the one it was read as; below 1.0 no body is written.
            if (this.HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                // The write order mirrors the read order field for field; changing one without the
                // other corrupts every field after the change.
                writer.WriteByte(this.batteryChemistry);
                writer.WriteByte(this.numberOfCellPacked);
                writer.WriteUInt16(this.voltageNominalPerCell);
                writer.WriteUInt16(this.capacityNominalPerCell);
                writer.WriteUInt16(this.voltageNominalTotal);
                writer.WriteUInt16(this.capacityNominalTotal);
                writer.WriteUInt16(this.chargingCurrentMax);
                writer.WriteUInt16(this.dischargingCurrentMax);
                // Written as signed bytes to match ReadSByte on the read side.
                writer.WriteSByte(this.chargeTemperatureMinimum);
                writer.WriteSByte(this.chargeTemperatureMaximum);

                writer.WriteSByte(this.operatingTemperatureMinimum);
                writer.WriteSByte(this.operatingTemperatureMaximum);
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
                // Factories are the only way to create instances, since the constructor is
                // protected.
                return new BatteryEepromSection(headerEepromSection);
            }
        }
        #endregion Private Members
    }
}
