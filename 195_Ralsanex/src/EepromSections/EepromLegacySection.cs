/*
 * Wraps a fixed-size EEPROM image as a version 1 section with id 12295. Instances come only from
 * the shared Factory, which the base machinery calls with a parsed header. Reading fills the byte
 * array after checking the header's major version, and writing emits it when the header's upgrade
 * version is at least 1.0.
 */
using System;
using System.IO;
using Ralsanex.Kernos.SoftwareOptions.Tools;

namespace Ralsanex.EepromSections
{
    internal class EepromLegacySection : BaseEepromSection
    {
        public const int DefaultSectionId = 12295; // 0x3007;

        public const int EepromSize = 128;

        private byte[] eeprom =  new byte[EepromSize];

        public Byte[] Eeprom
        {
            get { return eeprom; }
            set 
            {
                // Exactly EepromSize bytes are accepted. The caller's array is kept by reference,
                // so later changes to it show through this property.
                if (value.Length != EepromSize)
                {
                    throw new ArgumentException("Size of table is different than 128 bytes.");
                }

                this.eeprom = value;
            }
        }

        /// <summary>
        /// The constructor is protected, so sections are built through the Factory; version 1.0 is
        /// the only one listed as supported.
        /// </summary>
        protected EepromLegacySection(EepromSectionHeader headerEepromSection)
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
        private class Factory : EepromSectionFactory
        {
            public Factory()
                : base(DefaultSectionId, new Version(1,0))
            {
            }

            protected override BaseEepromSection  InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new EepromLegacySection(headerEepromSection);
            }
        }

        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            // The read replaces the array with whatever ReadByteArray8 returns, so its length
            // comes from the stream data and is not checked against EepromSize as the setter does.
            EepromDataReader reader = new EepromDataReader(inputStream);
            bool dataRead = false;

            if (HeaderSection.CurrentVersion >= new Version(1,0))
            {
                this.eeprom = reader.ReadByteArray8();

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

            // Writing depends on UpgradeVersion, not CurrentVersion; below 1.0 no section body is
            // written.
            if (HeaderSection.UpgradeVersion >= new Version(1,0))
            {
                writer.WriteByteArray8(this.eeprom);
            }
        }
    }
}
