namespace Ralsanex.EepromSections
{
    using System;
    using System.IO;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides the platform with information about the internal model and
    /// configuration of the display for the platform.
    /// </summary>
    public class DisplayEepromSection : BaseEepromSection
    {
        /// <summary>
        /// The identifier of this EEPROM section
        /// </summary>
        public const int DefaultSectionId = 0x3053;

                /// <summary>
        /// The backing variable of the <see cref="LcdType"/> property.
        /// </summary>
        private byte lcdType;

        /// <summary>
        /// The backing variable of the <see cref="LcdTechnology"/> property.
        /// </summary>
        private byte lcdTechnology;

        /// <summary>
        /// The backing variable of the <see cref="HResolution"/> property.
        /// </summary>
        private ushort horizontalResolution;

        /// <summary>
        /// The backing variable of the <see cref="VResolution"/> property.
        /// </summary>
        private ushort verticalResolution;

        /// <summary>
        /// The backing variable of the <see cref="BacklightType"/> property.
        /// </summary>
        private byte backlightType;

        /// <summary>
        /// The backing variable of the <see cref="ColorBitRed"/> property.
        /// </summary>
        private byte colorBitRed;

        /// <summary>
        /// The backing variable of the <see cref="ColorBitGreen"/> property.
        /// </summary>
        private byte colorBitGreen;

        /// <summary>
        /// The backing variable of the <see cref="ColorBitBlue"/> property.
        /// </summary>
        private byte colorBitBlue;

        /// <summary>
        /// The backing variable of the <see cref="TouchOption"/> property.
        /// </summary>
        private byte touchOption;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayEepromSection"/> class.
        /// </summary>
        /// <param name="headerEepromSection">Header EEPROM information</param>
        protected DisplayEepromSection(EepromSectionHeader headerEepromSection) :
            base(headerEepromSection)
        {
            // Only version 1.0 is declared; other majors are refused on read.
            this.SupportedVersions = new[] { new Version(1, 0) };
        }

        /// <summary>
        /// Gets or sets the LCD device type.
        /// </summary>
        public byte LcdType
        {
            get { return this.lcdType; }
            set { this.lcdType = value; }
        }

        /// <summary>
        /// Gets or sets the LCD device technology.
        /// </summary>
        public byte LcdTechnology
        {
            get { return this.lcdTechnology; }
            set { this.lcdTechnology = value; }
        }

        /// <summary>
        /// Gets or sets the horizontal resolution of the LCD device.
        /// </summary>
        public ushort HResolution
        {
            get { return this.horizontalResolution; }
            set { this.horizontalResolution = value; }
        }

        /// <summary>
        /// Gets or sets the vertical resolution of the LCD device.
        /// </summary>
        public ushort VResolution
        {
            get { return this.verticalResolution; }
            set { this.verticalResolution = value; }
        }

        /// <summary>
        /// Gets or sets the backlight technology of the LCD device.
        /// </summary>
        public byte BacklightType
        {
            get { return this.backlightType; }
            set { this.backlightType = value; }
        }

        /// <summary>
        /// Gets or sets the red bit dept of the LCD color spectrum.
        /// </summary>
        public byte ColorBitRed
        {
            get { return this.colorBitRed; }
            set { this.colorBitRed = value; }
        }

        /// <summary>
        /// Gets or sets the green bit dept of the LCD color spectrum.
        /// </summary>
        public byte ColorBitGreen
        {
            get { return this.colorBitGreen; }
            set { this.colorBitGreen = value; }
        }

        /// <summary>
        /// Gets or sets the blue bit dept of the LCD color spectrum.
        /// </summary>
        public byte ColorBitBlue
        {
            get { return this.colorBitBlue; }
            set { this.colorBitBlue = value; }
        }

        /// <summary>
        /// Gets or sets the touch option of the LCD device.
        /// </summary>
        public byte TouchOption
        {
            get { return this.touchOption; }
            set { this.touchOption = value; }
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
            // Other major versions are refused because this byte layout is only defined for major
            // version 1.
            if (this.HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);

            // The flag leaves room for minor-version blocks; an unmatched version is refused.
            bool foundVersion = false;
            if (this.HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // The body is 7 single bytes and 2 unsigned 16-bit values, 11 bytes in all, with
                // the resolutions between the technology byte and the backlight byte.
                this.lcdType = reader.ReadByte();
                this.lcdTechnology = reader.ReadByte();
                // Horizontal is read before vertical; swapping them would still parse but
                // transpose the resolution.
                this.horizontalResolution = reader.ReadUInt16();
                this.verticalResolution = reader.ReadUInt16();
                this.backlightType = reader.ReadByte();
                // Color depths are stored red, green, blue; the writer uses the same order.
                this.colorBitRed = reader.ReadByte();
                this.colorBitGreen = reader.ReadByte();
                this.colorBitBlue = reader.ReadByte();
                // Later minor versions may only append after the touch option byte.
                this.touchOption = reader.ReadByte();
                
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
                // The write order matches the read order exactly; any change must be made on both
                // sides.
                writer.WriteByte(this.lcdType);
                writer.WriteByte(this.lcdTechnology);
                writer.WriteUInt16(this.horizontalResolution);
                writer.WriteUInt16(this.verticalResolution);
                writer.WriteByte(this.backlightType);
                writer.WriteByte(this.colorBitRed);
                writer.WriteByte(this.colorBitGreen);
                writer.WriteByte(this.colorBitBlue);
                writer.WriteByte(this.touchOption);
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
                return new DisplayEepromSection(headerEepromSection);
            }
        }
        #endregion Private Members
    }
}
