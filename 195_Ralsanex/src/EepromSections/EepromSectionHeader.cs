/*
 * Models the six-byte header that comes before each EEPROM section body: a 16-bit section id, a
 * 16-bit core size and a 16-bit version, in that order. Each version packs the major number into
 * the high byte and the minor number into the low byte. The header keeps two versions: the one it
 * was read or created with, and an upgrade version that WriteToStream emits in its place. The
 * shown sections read their body by CurrentVersion and write it by UpgradeVersion. So raising the
 * upgrade version through SetUpgradeVersion makes the next save produce a newer header and a
 * matching body together.
 */
using System;
using System.IO;

#pragma warning disable 1591

namespace Ralsanex.EepromSections
{
    internal class EepromSectionHeader
    {
        private UInt16 sectionId;
        private UInt16 coreSectionSize;
        private UInt16 version; // high byte: major, low byte: minor
        private UInt16 upgradeVersion; // same structure as version

        public EepromSectionHeader(UInt16 sectionId, UInt16 coreSectionSize, byte majorVersion, byte minorVersion)
        {
            this.sectionId = sectionId;
            this.coreSectionSize = coreSectionSize;

            // Major 1 and minor 5 pack as 0x0105. The upgrade version starts equal, so an
            // unchanged header writes back its own version.
            this.version = (UInt16)(majorVersion << 8 | minorVersion);
            this.upgradeVersion = this.version;
        }

        public EepromSectionHeader(UInt16 sectionId, UInt16 coreSectionSize, Version version)
        {
            // Rejects a major or minor number outside 0 to 254 before packing, since each must fit
            // in one byte.
            CheckVersion(version);

            this.sectionId = sectionId;
            this.coreSectionSize = coreSectionSize;

            this.version = (UInt16)((UInt16)version.Major << 8 | (UInt16)version.Minor);
            this.upgradeVersion = this.version;
        }

        // things we do want to get from outside
        public UInt16 SectionId { get { return sectionId; } }
        public UInt16 CoreSectionSize { get { return coreSectionSize; } }
        public UInt16 Version { get { return version; } }
        /// <summary>
        /// Rebuilt from the packed word on every call. The sections compare it against thresholds
        /// such as new Version(1, 0).
        /// </summary>
        public Version CurrentVersion { get { return new Version(VersionMajor, VersionMinor); } }
        public byte VersionMajor { get { return (byte)(version >> 8); } }
        public byte VersionMinor { get { return (byte)(version & 0x00ff); } }

        public Version UpgradeVersion
        {
            get
            {
                return new Version((byte)(this.upgradeVersion >> 8), (byte)(this.upgradeVersion & 0x00ff));
            }
        }

        /// <summary>
        /// Creates the specific section header from the input stream.
        /// Warning: Does not validate the version!
        /// </summary>
        /// <param name="inputStream">Input stream from where the header must be read.</param>
        /// <returns>An EepromSectionHeader described based on the stream content.</returns>
        public static EepromSectionHeader CreateFromStream(Stream inputStream)
        {
            EepromDataReader reader = new EepromDataReader(inputStream);

            UInt16 sectionId = reader.ReadUInt16();
            UInt16 coreSectionSize = reader.ReadUInt16();
            UInt16 version = reader.ReadUInt16();

            // The initializer overwrites the packed version with the word read from the stream and
            // gives the upgrade version the same word. A header that is loaded and saved unchanged
            // therefore writes back identical bytes.
            return new EepromSectionHeader(sectionId, coreSectionSize, 0, 0) { version = version, upgradeVersion = version };
        }

        [System.Obsolete("Incompatible StyleCop, use CreateFromStream")]
        public static EepromSectionHeader createFromStream(Stream inputStream) { return CreateFromStream(inputStream); }

        public override bool Equals(object obj)
        {
            EepromSectionHeader header = obj as EepromSectionHeader;
            if (header != null)
            {
                bool retVal = true;

                // Two headers are equal only when all four stored words match, the upgrade version
                // included.
                retVal = retVal && this.coreSectionSize == header.coreSectionSize;
                retVal = retVal && this.sectionId == header.sectionId;
                retVal = retVal && this.upgradeVersion == header.upgradeVersion;
                retVal = retVal && this.version == header.version;

                return retVal;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Built only from fields that Equals compares, so equal headers have equal hash codes.
            return ((this.sectionId << 16) | this.coreSectionSize) ^ (this.version << 8);
        }

        public void SetUpgradeVersion(Version newVersion)
        {
            CheckVersion(newVersion);
            // Versions compare by major, then by minor. An upgrade equal to the current version
            // passes; a lower one throws.
            if (newVersion < this.CurrentVersion)
            {
                throw new ArgumentException("New Version must be higher then the current version.", "newVersion");
            }

            this.upgradeVersion = (UInt16)((UInt16)newVersion.Major << 8 | (UInt16)newVersion.Minor);
        }

        public void WriteToStream(Stream outputStream)
        {
            if (outputStream == null)
            {
                throw new ArgumentNullException();
            }

            var writer = new EepromDataWriter(outputStream);
            
            writer.WriteUInt16(this.sectionId);
            writer.WriteUInt16(this.coreSectionSize);
            // The upgrade version, not the original, goes into the version slot, so reading this
            // header back yields a CurrentVersion equal to it.
            writer.WriteUInt16(this.upgradeVersion);
        }

        [System.Obsolete("Incompatible StyleCop, use WriteToStream")]
        public void writeToStream(Stream outputStream) { WriteToStream(outputStream); }

        private void CheckVersion(Version version)
        {
            // 255 is excluded as well as negatives, so each part is accepted only in the range 0
            // to 254.
            if (version.Major < 0 || version.Major >= 0xFF)
            {
                throw new UnsupportedVersionException(version);
            }

            if (version.Minor < 0 || version.Minor >= 0xFF)
            {
                throw new UnsupportedVersionException(version);
            }
        }
    }
}
