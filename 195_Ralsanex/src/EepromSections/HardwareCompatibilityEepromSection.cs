/*
 * Holds an EEPROM section with a single unsigned 16-bit compatibility value. It is read when the
 * header's current major version is 1 and written when its upgrade version is at least 1.0. A
 * private nested factory in a static field, returned by GetFactory, binds the type to section ID
 * 12293 at version 1.0 and creates instances from a header.
 */
using System;
using System.IO;

namespace Ralsanex.EepromSections
{
    class HardwareCompatibilityEepromSection : BaseEepromSection
    {

        public const int DefaultSectionId = 12293;

        private static EepromSectionFactory factory = new Factory();

        private UInt16 compatibilityVersion;

        protected HardwareCompatibilityEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            SupportedVersions = new Version[] { new Version(1, 0) };
        }

        public UInt16 CompatibilityVersion
        {
            get { return compatibilityVersion; }
            set { compatibilityVersion = value; }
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
            // Any major version other than 1 throws before the stream is touched.
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool found = false;
            if (HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // The whole section body is this one 16-bit value.
                this.compatibilityVersion = reader.ReadUInt16();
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
            // Gated on UpgradeVersion, not CurrentVersion; below 1.0 the section writes no bytes.
            if (HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                writer.WriteUInt16(this.compatibilityVersion);

            }
        }

        private class Factory : EepromSectionFactory
        {
            /// <summary>
            /// Version 1.0 gives new headers major 1 and minor 0.
            /// </summary>
            public Factory() : base(HardwareCompatibilityEepromSection.DefaultSectionId, new Version(1, 0))
            {
            }

            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new HardwareCompatibilityEepromSection(headerEepromSection);
            }

        }

    }
}
