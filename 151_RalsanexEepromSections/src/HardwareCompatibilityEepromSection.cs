namespace Ralsanex.EepromSections
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;

    /// <summary>
    /// Provides the platform with a compatibility version for the overall platform.
    /// </summary>
    public class HardwareCompatibilityEepromSection : BaseEepromSection
    {
        /// <summary>
        /// The identifier of this EEPROM section
        /// </summary>
        public const int DefaultSectionId = 0x3005;

        /// <summary>
        /// The backing variable of the <see cref="CompatibilityVersion"/> property.
        /// </summary>
        private ushort compatibilityVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareCompatibilityEepromSection"/> class.
        /// </summary>
        /// <param name="headerEepromSection">Header EEPROM information</param>
        protected HardwareCompatibilityEepromSection(EepromSectionHeader headerEepromSection) :
            base(headerEepromSection)
        {
            // Only version 1.0 is declared; other majors are refused on read.
            this.SupportedVersions = new[] { new Version(1, 0) };
        }

        /// <summary>
        /// Gets or sets the compatibility version for the platform as a 16-bit value.
        /// </summary>
        public ushort CompatibilityVersion
        {
            get { return this.compatibilityVersion; }
            set { this.compatibilityVersion = value; }
        }

        /// <summary>
        /// Gets or sets the hardware compatibility version for the platform.
        /// </summary>
        public Version HardwareCompatibilityVersion
        {
            get
            {
                // The major number is in the high byte and the minor in the low byte; for example
                // 0x0203 gives major 2, minor 3.
                int major = this.CompatibilityVersion >> 8;
                int minor = this.CompatibilityVersion & 0xFF;
                return new Version(major, minor);
            }

            set
            {
                // Each part must fit in one byte, since the two are packed into a 16-bit field.
                if ((value.Major < 0) || (value.Major > 0xFF))
                {
                    throw new ArgumentOutOfRangeException("Version.Major", value.Major, "Value must be between 0 and 255");
                }

                if ((value.Minor < 0) || (value.Minor > 0xFF))
                {
                    throw new ArgumentOutOfRangeException("Version.Minor", value.Minor, "Value must be between 0 and 255");
                }

                // Packs the version back into the stored value; for example version 2.3 becomes (2
                // << 8) | 3 = 0x0203. The build and revision parts are dropped.
                this.CompatibilityVersion = (ushort)((value.Major << 8) | ((byte)value.Minor));
            }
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

            bool foundVersion = false;
            // The whole 1.0 body is the single 16-bit packed version.
            if (this.HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                this.compatibilityVersion = reader.ReadUInt16();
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
                writer.WriteUInt16(this.compatibilityVersion);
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
                return new HardwareCompatibilityEepromSection(headerEepromSection);
            }
        }
        #endregion Private Members
    }
}
