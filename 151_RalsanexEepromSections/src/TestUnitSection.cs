/*
 * Implements an internal section holding two 16-bit values whose layout depends on the minor
 * version: 1.0 stores one value, and 1.5 adds a second after it. Reading picks fields from the
 * header's CurrentVersion, and writing picks them from its UpgradeVersion. Calling
 * SetUpgradeVersion(new Version(1, 5)) on a section read as 1.0 therefore makes the next write
 * include OtherSpecificValue.
 */
using System;
using Ralsanex.EepromSections;

namespace Ralsanex.EepromSections
{
    internal class TestUnitSection : BaseEepromSection
    {
        public const int DefaultSectionId = 0x3056;

        private static EepromSectionFactory factory = new Factory();
        ushort specificValue;
        ushort otherSpecificValue;

        /// <summary>
        /// Supports exactly 1.0 and 1.5, so SetUpgradeVersion rejects 1.2, for example, even though
        /// a 1.2 header reads without error.
        /// </summary>
        protected TestUnitSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            this.SupportedVersions = new Version[] { new Version(1, 0), new Version(1, 5) };

        }

        public ushort SpecificValue
        {
            get
            {
                return specificValue;
            }

            set
            {
                specificValue = value;
            }
        }

        public ushort OtherSpecificValue
        {
            get
            {
                return otherSpecificValue;
            }

            set
            {
                otherSpecificValue = value;
            }
        }
        public static EepromSectionFactory GetFactory()
        {
            return factory;
        }

        /// <summary>
        /// The cast holds because the static field is always initialized with this class's own
        /// Factory.
        /// </summary>
        internal static Factory GetRawFactory()
        {
            return (Factory)factory;
        }

        protected override void InternalReadCoreSectionFromStream(System.IO.Stream inputStream)
        {
            if (HeaderSection.CurrentVersion.Major != 1) // Major version mismatched
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool versionMatched = false;

            // Fields are cumulative. A 1.2 header reads only SpecificValue, while 1.5 and later
            // read both, the second after the first. Any further bytes the header declares are
            // kept by the base class.
            if (HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                specificValue = reader.ReadUInt16();
                versionMatched = true;
            }

            if (HeaderSection.CurrentVersion >= new Version(1, 5))
            {
                otherSpecificValue = reader.ReadUInt16();
                versionMatched = true;
            }

            if (!versionMatched)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }
        }

        protected override void InternalWriteCoreSectionToStream(System.IO.Stream outputStream)
        {
            EepromDataWriter writer = new EepromDataWriter(outputStream);

            // Mirrors the read ladder using UpgradeVersion: 1.0 writes one value and 1.5 writes
            // two.
            if (HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                writer.WriteUInt16(specificValue);
            }
            if (HeaderSection.UpgradeVersion >= new Version(1, 5))
            {
                writer.WriteUInt16(otherSpecificValue);
            }
        }

        internal class Factory : EepromSectionFactory
        {
            public Factory()
                : base(DefaultSectionId, new Version(1, 5))
            {
            }

            /// <summary>
            /// Returns the concrete type, so internal callers get a TestUnitSection without a cast.
            /// It builds the section directly from the header.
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
