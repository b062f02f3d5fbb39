/*
 * Implements a small two-version EEPROM section, id 12374, whose body grows from one 16-bit value
 * in 1.0 to two values in 1.5. Reading picks the layout from the header's CurrentVersion and
 * writing picks it from UpgradeVersion. So a section read at 1.0 is saved at 1.5 once the header's
 * upgrade version is raised. GetRawFactory exposes the nested Factory as its concrete type, whose
 * internal CreateNewInstance builds a section without reading a stream.
 */
using System;
using System.Runtime.CompilerServices;
using Ralsanex.EepromSections;
using System.IO;

[assembly: InternalsVisibleTo("EFCommon.Tests")]

#pragma warning disable 1591

namespace Ralsanex.EepromSections.TestUnitSections
{
    internal class TestUnitSection : BaseEepromSection
    {
        /// <summary>
        /// Default Section Id
        /// </summary>
        public const int DefaultSectionId = 12374;

        private static EepromSectionFactory factory = new Factory();

        private UInt16 specificValue;
        private UInt16 otherSpecificValue;

        protected TestUnitSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            // Declares 1.0 and 1.5; the read code below accepts any 1.x by threshold.
            SupportedVersions = new Version[] { new Version(1, 0), new Version(1, 5) };
        }

        public UInt16 SpecificValue
        {
            get { return specificValue; }
            set { specificValue = value; }
        }

        public UInt16 OtherSpecificValue
        {
            get { return otherSpecificValue; }
            set { otherSpecificValue = value; }
        }

        public static EepromSectionFactory GetFactory()
        {
            return factory;
        }

        internal static Factory GetRawFactory()
        {
            // The cast holds because factory is only ever assigned a Factory instance.
            return (Factory)factory;
        }

        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool isVersionSupported = false;

            // Thresholds are cumulative: 1.3 reads only specificValue (2 bytes), while 1.5 or any
            // later 1.x reads both values (4 bytes).
            if (this.HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                this.specificValue = reader.ReadUInt16();
                isVersionSupported = true;
            }

            if (this.HeaderSection.CurrentVersion >= new Version(1, 5))
            {
                this.otherSpecificValue = reader.ReadUInt16();
                isVersionSupported = true;
            }
            if (!isVersionSupported)
            {
                throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
            }
        }

        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
            EepromDataWriter writer = new EepromDataWriter(outputStream);
            // Mirrors the read thresholds using the upgrade version, so the body length matches
            // the version the header will carry.
            if (this.HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                writer.WriteUInt16(this.specificValue);
            }
            if (this.HeaderSection.UpgradeVersion >= new Version(1, 5))
            {
                writer.WriteUInt16(this.otherSpecificValue);
            }
        }

        internal class Factory : EepromSectionFactory
        {
            public Factory()
                : base((ushort)DefaultSectionId, new Version(1, 5))
            {
            }

            /// <summary>
            /// Binds a section to the header without reading any body, leaving both values zero.
            /// </summary>
            internal TestUnitSection CreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new TestUnitSection(headerEepromSection);
            }

            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new TestUnitSection(headerEepromSection);
            }
        }
    }
}
