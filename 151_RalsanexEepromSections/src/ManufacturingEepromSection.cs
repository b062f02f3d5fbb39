namespace Ralsanex.EepromSections
{
    using System;
    using System.IO;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines manufacture information, such to date and place of manufacture.
    /// </summary>
    public class ManufacturingEepromSection : BaseEepromSection
    {
        /// <summary>
        /// The identifier of this EEPROM section
        /// </summary>
        public const int DefaultSectionId = 0x3008;

        /// <summary>
        /// The backing variable of the <see cref="ManufYear"/> property.
        /// </summary>
        private ushort manufYear;

        /// <summary>
        /// The backing variable of the <see cref="ManufMonth"/> property.
        /// </summary>
        private ushort manufMonth; 

        /// <summary>
        /// The backing variable of the <see cref="RepairYear"/> property.
        /// </summary>
        private ushort repairYear;

        /// <summary>
        /// The backing variable of the <see cref="RepairMonth"/> property.
        /// </summary>
        private ushort repairMonth;

        /// <summary>
        /// The backing variable of the <see cref="HardwareRevision"/> property.
        /// </summary>
        private string hardwareRevision;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManufacturingEepromSection"/> class.
        /// </summary>
        /// <param name="headerEepromSection">Header EEPROM information</param>
        protected ManufacturingEepromSection(EepromSectionHeader headerEepromSection) :
            base(headerEepromSection)
        {
            // Only version 1.0 is declared; other majors are refused on read.
            this.SupportedVersions = new[] { new Version(1, 0) };
        }

        /// <summary>
        /// Gets or sets the manufacturing year.
        /// </summary>
        public ushort ManufYear
        {
            get { return this.manufYear; }
            set { this.manufYear = value; }
        }

        /// <summary>
        /// Gets or sets the manufacturing month.
        /// </summary>
        public ushort ManufMonth
        {
            get { return this.manufMonth; }
            set { this.manufMonth = value; }
        }

        /// <summary>
        /// Gets or sets the repair year.
        /// </summary>
        public ushort RepairYear
        {
            get { return this.repairYear; }
            set { this.repairYear = value; }
        }

        /// <summary>
        /// Gets or sets the repair month.
        /// </summary>
        public ushort RepairMonth
        {
            get { return this.repairMonth; }
            set { this.repairMonth = value; }
        }

        /// <summary>
        /// Gets or sets the hardware revision level.
        /// </summary>
        public string HardwareRevision
        {
            get { return this.hardwareRevision; }
            set { this.hardwareRevision = value; }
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
                // Four 16-bit values come first, 8 bytes, then a variable-length revision string,
                // so only fields after the string are affected by its length.
                this.manufYear = reader.ReadUInt16();
                this.manufMonth = reader.ReadUInt16();
                this.repairYear = reader.ReadUInt16();
                this.repairMonth = reader.ReadUInt16();
                // The string is last in 1.0; later minor versions may only append after it.
                this.hardwareRevision = reader.ReadString();
                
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
                // The write order matches the read order; the string must stay after the four
                // numeric fields.
                writer.WriteUInt16(this.manufYear);
                writer.WriteUInt16(this.manufMonth);
                writer.WriteUInt16(this.repairYear);
                writer.WriteUInt16(this.repairMonth);
                writer.WriteString(this.hardwareRevision);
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
                return new ManufacturingEepromSection(headerEepromSection);
            }
        }
        #endregion Private Members
    }
}
