/*
 * Holds an EEPROM section describing an LCD panel in nine fields. First come type and technology
 * bytes, then horizontal and vertical resolution as 16-bit values. Backlight type, red, green and
 * blue bit values and a touch option follow as single bytes. The read and write methods cover
 * these fields in one shared order that defines the stream layout. A private nested factory kept
 * in a static field and returned by GetFactory binds the type to section ID 12371 at version 1.0;
 * reading needs a current major version of 1 and writing checks the upgrade version.
 */
using System;
using System.IO;

namespace Ralsanex.EepromSections
{
    class DisplayEepromSection : BaseEepromSection
    {

        public const int DefaultSectionId = 12371;

        /// <summary>
        /// Shared by all callers of GetFactory; created once at type initialization.
        /// </summary>
        private static EepromSectionFactory factory = new Factory();

        private byte lcdType;

        private byte lcdTechnology;

        private ushort horizontalResolution;

        private ushort verticalResolution;

        private byte backlightType;

        private byte colorBitRed;

        private byte colorBitGreen;

        private byte colorBitBlue;

        private byte touchOption;

        protected DisplayEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            SupportedVersions = new Version[] { new Version(1, 0) };
        }

        public byte LcdType
        {
            get { return lcdType; }
            set { lcdType = value; }
        }

        public byte LcdTechnology
        {
            get { return lcdTechnology; }
            set { lcdTechnology = value; }
        }

        /// <summary>
        /// Exposes horizontalResolution under the name HResolution; VResolution below does the same
        /// for verticalResolution.
        /// </summary>
        public ushort HResolution
        {
            get { return horizontalResolution; }
            set { horizontalResolution = value; }
        }

        public ushort VResolution
        {
            get { return verticalResolution; }
            set { verticalResolution = value; }
        }

        public byte BacklightType
        {
            get { return backlightType; }
            set { backlightType = value; }
        }

        public byte ColorBitRed
        {
            get { return colorBitRed; }
            set { colorBitRed = value; }
        }

        public byte ColorBitGreen
        {
            get { return colorBitGreen; }
            set { colorBitGreen = value; }
        }

        public byte ColorBitBlue
        {
            get { return colorBitBlue; }
            set { colorBitBlue = value; }
        }

        public byte TouchOption
        {
            get { return touchOption; }
            set { touchOption = value; }
        }

        #region Factory

        public static EepromSectionFactory GetFactory()
        {
            return factory;
        }

        [Obsolete("Incompatible StyleCop, use GetFactory.")]
        public static EepromSectionFactory getFactory()
        {
            return factory;
        }
        #endregion

        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            // A major version other than 1 throws before the reader is created.
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool found = false;
            if (HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // Two bytes, two 16-bit values, then five bytes. The reader must consume exactly
                // this mix of widths or every later field shifts.
                this.lcdType = reader.ReadByte();
                this.lcdTechnology = reader.ReadByte();
                this.horizontalResolution = reader.ReadUInt16();
                this.verticalResolution = reader.ReadUInt16();
                this.backlightType = reader.ReadByte();
                this.colorBitRed = reader.ReadByte();
                this.colorBitGreen = reader.ReadByte();
                this.colorBitBlue = reader.ReadByte();
                this.touchOption = reader.ReadByte();
                found = true;
            }

            if (!found)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }
        }

        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
            EepromDataWriter writer = new EepromDataWriter(outputStream);
            // The write gate uses UpgradeVersion rather than CurrentVersion; under 1.0 nothing is
            // emitted.
            if (HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                // Same nine fields in the same order as the read, with matching widths.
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

        private class Factory : EepromSectionFactory
        {
            /// <summary>
            /// Passes section ID 12371 and version 1.0, so the base supports major 1 and stamps
            /// minor 0 on new headers.
            /// </summary>
            public Factory() : base(DisplayEepromSection.DefaultSectionId, new Version(1, 0))
            {
            }

            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new DisplayEepromSection(headerEepromSection);
            }

        }


    }
}
