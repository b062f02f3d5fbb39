/*
 * Holds three single-byte mechanical properties of a module, section id 12545: casing, slot count
 * and connector position. The shared Factory builds instances from a header. Reading requires
 * major version 1 and takes the three bytes in that order, and writing emits them in the same
 * order when the upgrade version is at least 1.0.
 */
using System;
using System.IO;
using Ralsanex.Kernos.SoftwareOptions.Tools;

namespace Ralsanex.EepromSections
{
    internal class ModuleMechanicalEepromSection : BaseEepromSection
    {
        public const int DefaultSectionId = 12545; // 0x3101;
        
        /// <summary>
        /// The setters accept any byte value from 0 to 255.
        /// </summary>
        private Byte moduleCasing;
        private Byte slotCount;
        private Byte connectorPosition;

        public Byte ModuleCasing
        {
            get { return moduleCasing; }
            set { this.moduleCasing = value; }
        }

        public Byte SlotCount
        {
            get { return slotCount; }
            set { this.slotCount = value; }
        }

        public Byte ConnectorPosition
        {
            get { return connectorPosition; }
            set { this.connectorPosition = value; }
        }

        /// <summary>
        /// Constructed only through Factory; 1.0 is the single supported version.
        /// </summary>
        protected ModuleMechanicalEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            // Initialize supported specifications
            this.SupportedVersions = new Version[] { new Version(1,0) };
        }

        public static EepromSectionFactory GetFactory()
        {
            return factory;
        }

        [Obsolete("Incompatible StyleCop, use GetFactory.")]
        public static EepromSectionFactory getFactory()
        {
            return factory;
        }

        private static EepromSectionFactory factory = new Factory();
        /// <summary>
        /// One shared Factory instance maps DefaultSectionId and version 1.0 to this class.
        /// </summary>
        private class Factory : EepromSectionFactory
        {
            public Factory()
                : base(DefaultSectionId, new Version(1,0))
            {
            }

            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new ModuleMechanicalEepromSection(headerEepromSection);
            }
        }

        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            // Any 1.x version passes this check, and every 1.x version is at least 1.0, so the
            // block below does the reading.
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool dataRead = false;

            if (HeaderSection.CurrentVersion >= new Version(1,0))
            {
                // The three reads mirror the three writes below; reordering either side swaps the
                // values on a round trip.
                this.moduleCasing = reader.ReadByte();
                this.slotCount = reader.ReadByte();
                this.connectorPosition = reader.ReadByte();

                dataRead = true;
            }

            if (!dataRead)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }
        }

        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
            EepromDataWriter writer = new EepromDataWriter(outputStream);

            // The write test uses UpgradeVersion, while the read test uses CurrentVersion; below
            // 1.0 nothing is written.
            if (HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                writer.WriteByte(this.moduleCasing);
                writer.WriteByte(this.slotCount);
                writer.WriteByte(this.connectorPosition);
            }
        }
    }
}
