namespace Ralsanex.EepromSections
{
    using System;
    using System.IO;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides the platform with information about the internal model and
    /// configuration of the processor for the platform.
    /// </summary>
    public class CpuEepromSection : BaseEepromSection
    {
        /// <summary>
        /// The identifier of this EEPROM section
        /// </summary>
        public const int DefaultSectionId = 0x3054;

        /// <summary>
        /// The backing variable of the <see cref="CpuModelName"/> property.
        /// </summary>
        private string cpuModelName;

        /// <summary>
        /// The backing variable of the <see cref="CpuGradeSpeed"/> property.
        /// </summary>
        private ushort cpuGradeSpeed;

        /// <summary>
        /// The backing variable of the <see cref="RamMemorySize"/> property.
        /// </summary>
        private ushort ramMemorySize;

        /// <summary>
        /// The backing variable of the <see cref="FlashMemorySize"/> property.
        /// </summary>
        private ushort flashMemorySize;

        /// <summary>
        /// Initializes a new instance of the <see cref="CpuEepromSection"/> class.
        /// </summary>
        /// <param name="headerEepromSection">Header EEPROM information</param>
        protected CpuEepromSection(EepromSectionHeader headerEepromSection) :
            base(headerEepromSection)
        {
            // Only version 1.0 is declared; any other major version is refused when reading.
            this.SupportedVersions = new[] { new Version(1, 0) };
        }

        /// <summary>
        /// Gets or sets the processor model name.
        /// </summary>
        public string CpuModelName
        {
            get { return this.cpuModelName; }
            set { this.cpuModelName = value; }
        }

        /// <summary>
        /// Gets or sets the processor speed grade.
        /// </summary>
        public ushort CpuGradeSpeed
        {
            get { return this.cpuGradeSpeed; }
            set { this.cpuGradeSpeed = value; }
        }

        /// <summary>
        /// Gets or sets the processor memory size.
        /// </summary>
        public ushort RamMemorySize
        {
            get { return this.ramMemorySize; }
            set { this.ramMemorySize = value; }
        }

        /// <summary>
        /// Gets or sets the platform flash memory size.
        /// </summary>
        public ushort FlashMemorySize
        {
            get { return this.flashMemorySize; }
            set { this.flashMemorySize = value; }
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

            // The flag leaves room for later minor-version blocks; anything unmatched is refused.
            bool foundVersion = false;
            if (this.HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // The model name is variable length and comes first, so the position of every
                // 16-bit field after it depends on how EepromDataReader encodes strings.
                this.cpuModelName = reader.ReadString();
                this.cpuGradeSpeed = reader.ReadUInt16();
                this.ramMemorySize = reader.ReadUInt16();
                // Later minor versions may only append after this field to stay readable by the
                // 1.0 block.
                this.flashMemorySize = reader.ReadUInt16();
                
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

            // The layout written follows UpgradeVersion; below 1.0 nothing is written.
            if (this.HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                // Must stay first and match the reader's order, since the string's length shifts
                // the offsets of the following fields.
                writer.WriteString(this.cpuModelName);
                writer.WriteUInt16(this.cpuGradeSpeed);
                writer.WriteUInt16(this.ramMemorySize);
                writer.WriteUInt16(this.flashMemorySize);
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
                return new CpuEepromSection(headerEepromSection);
            }
        }
        #endregion Private Members
    }
}
