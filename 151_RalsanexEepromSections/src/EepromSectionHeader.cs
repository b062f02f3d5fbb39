using System;
using System.IO;

namespace Ralsanex.EepromSections
{
    /// <summary>
    /// Defines the common properties of all directory entries in uCom6 EEPROM directory.
    /// </summary>
    public class EepromSectionHeader
    {
        /// <summary>
        /// Unique characteristic local ID from EEPROM section.
        /// </summary>
        private ushort sectionId;

        /// <summary>
        /// Core section size in bytes, local for version.
        /// </summary>
        private ushort coreSectionSize;

        /// <summary>
        /// Version: the major section version is stored as the MSB BYTE of version and the minor section version is stored as the LSB BYTE of version.
        /// </summary>
        private ushort version;

        /// <summary>
        /// Upgtrade version for legacy EEPROM data. Defaults to the same value as the version.
        /// </summary>
        private ushort upgradeVersion;

        /// <summary>
        /// Ctors EepromSectionHeader with parameters. Recommended for new implementation.
        /// </summary>
        /// <param name="sectionId">EEPROM section identifier.</param>
        /// <param name="coreSectionSize">Core section data lenght.</param>
        /// <param name="majorVersion">Major version of the section.</param>
        /// <param name="minorVersion">Minor version of the section.</param>
        public EepromSectionHeader(ushort sectionId, ushort coreSectionSize, byte majorVersion, byte minorVersion)
        {
            this.sectionId = sectionId;
            this.coreSectionSize = coreSectionSize;
            // Example: major 1 and minor 2 pack as 0x0102.
            this.version = (ushort)((majorVersion << 8) | minorVersion);
            // The upgrade version starts equal to the version; only SetUpgradeVersion moves it.
            this.upgradeVersion = this.version;
        }

        /// <summary>
        /// Ctors EepromSectionHeader with parameters. Newly recommended for new implementation.
        /// </summary>
        /// <param name="sectionId">EEPROM section identifier.</param>
        /// <param name="coreSectionSize">Core section data lenght.</param>
        /// <param name="version">The version of the EEPROM section.</param>
        public EepromSectionHeader(ushort sectionId, ushort coreSectionSize, System.Version version)
        {
            // The version is checked first so that neither component can overflow its byte.
            CheckVersion(version);

            this.sectionId = sectionId;
            this.coreSectionSize = coreSectionSize;
            this.version = (ushort)((((ushort)version.Major) << 8) | ((ushort)version.Minor));
            this.upgradeVersion = this.version;
        }

        /// <summary>
        /// Gets the current EEPROM section identifier. Some special section ID is defined by this API suite and these 
        /// have predefined serializers. Other known EEPROM section identifier can be developed by third party and serialization/deserialization
        /// will be the responsibility of the user.
        /// </summary>
        public ushort SectionId
        {
            get
            {
                return this.sectionId;
            }
        }

        /// <summary>
        /// Gets the core section size. This does not includes the size of the header.
        /// </summary>
        public ushort CoreSectionSize
        {
            get
            {
                return this.coreSectionSize;
            }
        }

        /// <summary>
        /// Gets the version of the EEPROM section.
        /// </summary>
        public ushort Version
        {
            get
            {
                return this.version;
            }
        }

        /// <summary>
        /// Gets the current version of the section as .NET System.Version;
        /// </summary>
        public System.Version CurrentVersion
        {
            get
            {
                // The version is rebuilt from the packed word, so the build and revision parts are
                // always undefined.
                return new Version(this.VersionMajor, this.VersionMinor);
            }
        }

        /// <summary>
        /// Gets the major section version from the version word.
        /// </summary>
        public byte VersionMajor
        {
            get
            {
                return (byte)(this.version >> 8);
            }
        }

        /// <summary>
        /// Gets the minor section version from the version word.
        /// </summary>
        public byte VersionMinor
        {
            get
            {
                return (byte)this.version;
            }
        }

        /// <summary>
        /// Gets the upgrade version. Upgrade version is differ only in the case when an EEPROM section was read from 
        /// a legacy EEPROM streams.
        /// </summary>
        public System.Version UpgradeVersion
        {
            get
            {
                return new Version((byte)(this.upgradeVersion >> 8), (byte)this.upgradeVersion);
            }
        }

        /// <summary>
        /// Creates an instance of EepromSectionHeader from an inputStream. This method reads the stream to the end of section. 
        /// </summary>
        /// <param name="inputStream">The source stream.</param>
        /// <returns>Returns a new instance of EepromSectionHeader object from the input stream.</returns>
        public static EepromSectionHeader CreateFromStream(Stream inputStream)
        {
            EepromDataReader reader = new EepromDataReader(inputStream);

            // Major version MUST be stored on the MSB side of the 16 bit version in order to be retrieved as a byte.
            ushort sectionId = reader.ReadUInt16();
            ushort coreSectionSize = reader.ReadUInt16();
            ushort version = reader.ReadUInt16();

            // The placeholder version is replaced at once by the raw word read from the stream, so
            // any stored value, 0xFF included, is kept without range checks.
            return new EepromSectionHeader(sectionId, coreSectionSize, 0x00, 0x00) { version = version, upgradeVersion = version };
        }

        /// <summary>
        /// It was badly desined, so I've created this compat method.
        /// </summary>
        /// <param name="inputStream">The source stream.</param>
        /// <returns>Returns a new instance of EepromSectionHeader object from the input stream.</returns>
        [Obsolete("Incompatible StyleCop, use CreateFromStream")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "First design unnormalized with StyleCop.")]
        public static EepromSectionHeader createFromStream(Stream inputStream)
        {
            return CreateFromStream(inputStream);
        }

        /// <summary>
        /// Returns true if the EepromSectionHeader objects are the same.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>If the EepromSectionHeader objects are the same.</returns>
        public override bool Equals(object obj)
        {
            EepromSectionHeader dirObj = obj as EepromSectionHeader;

            if (dirObj != null)
            {
                return
                    true
                    && this.coreSectionSize == dirObj.coreSectionSize
                    && this.sectionId == dirObj.sectionId
                    && this.upgradeVersion == dirObj.upgradeVersion
                    && this.version == dirObj.version;
            }

            return false;
        }

        /// <summary>
        /// Returns the hash code of the EepromSectionHeader object.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Built only from fields that Equals compares, so equal headers have equal hash codes.
            return ((this.sectionId << 16) | this.coreSectionSize) ^ (this.version << 8);
        }

        /// <summary>
        /// This methods provides a solution to update the version of the standard EEPROM section. The Version property in EepromSectionHeader is read only. 
        /// This happens intentionally to avoid creating version problems. When an EEPROM section is read from a legacy EEPROM data, the UpgradeVersion property of the 
        /// header will be differ from the CurrentVersion. That way, EepromSection derived instances have the opportunity to upgrade legacy EEPROM data. During the 
        /// EEPROM data is written back to a stream all of the EEPROM section headers are written with the UpgradeVersion data and all of the core sections with 
        /// the newest CurrentVersion data formatting. UpgradeVersion is writable by the new version property for legacy EEPROM data sections.
        /// </summary>
        /// <param name="newVersion">New EEPROM section core data version.</param>
        public void SetUpgradeVersion(Version newVersion)
        {
            CheckVersion(newVersion);

            // The version may equal the current version; only downgrades are refused.
            if (newVersion < this.CurrentVersion)
            {
                throw new ArgumentException("New Version must be higher then the current version.", "newVersion");
            }

            this.upgradeVersion = (ushort)((((ushort)newVersion.Major) << 8) | ((ushort)newVersion.Minor));
        }

        /// <summary>
        /// Writes the section header to the output stream.
        /// </summary>
        /// <param name="outputStream">The target output stream reference.</param>
        public void WriteToStream(Stream outputStream)
        {
            if (outputStream == null)
            {
                throw new ArgumentNullException();
            }

            EepromDataWriter writer = new EepromDataWriter(outputStream);

            writer.WriteUInt16(this.sectionId);
            writer.WriteUInt16(this.coreSectionSize);
            // The upgrade version is written, not the current one, so a later read sees the
            // upgraded version.
            writer.WriteUInt16(this.upgradeVersion);
        }

        /// <summary>
        /// It was badly desined, so I've created this compat method.
        /// </summary>
        /// <param name="outputStream">The target output stream reference.</param>
        [Obsolete("Incompatible StyleCop, use WriteToStream")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "First design unnormalized with StyleCop.")]
        public void writeToStream(Stream outputStream)
        {
            this.WriteToStream(outputStream);
        }

        private void CheckVersion(System.Version version)
        {
            // A major or minor of 255 or more is refused, so both always fit in their byte of the
            // word.
            if (version.Major < byte.MinValue || version.Major >= byte.MaxValue)
            {
                throw new UnsupportedVersionException(version);
            }

            if (version.Minor < byte.MinValue || version.Minor >= byte.MaxValue)
            {
                throw new UnsupportedVersionException(version);
            }
        }
    }
}
