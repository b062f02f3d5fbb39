/*
 * Holds a maintenance contract record, section id 0x3002: an expiration date, a byte for the date
 * type, a byte for the licensing system version and a signature byte array. Reading checks the
 * major version and fills the fields in that order. Writing emits the same order when the upgrade
 * version is at least 1.0, and the shared Factory is the only way to create instances.
 */
using System;
using System.IO;
using Ralsanex.Kernos.SoftwareOptions.Tools;

namespace Ralsanex.EepromSections
{
    internal class MaintenanceContractEepromSection : BaseEepromSection
    {
        public const int DefaultSectionId = 0x3002; // 12290;

        private DateTime expirationDate;
        private Byte expirationDateType;
        private Byte licensingSystemVersion;
        /// <summary>
        /// Null until set or read. Both the setter and the read store the array by reference, with
        /// no copy and no length check.
        /// </summary>
        private Byte[] signature;

        public DateTime ExpirationDate
        {
            get { return expirationDate; }
            set { this.expirationDate = value; }
        }

        public Byte ExpirationDateType
        {
            get { return expirationDateType; }
            set { this.expirationDateType = value; }
        }

        public Byte LicensingSystemVersion
        {
            get { return licensingSystemVersion; }
            set { this.licensingSystemVersion = value; }
        }

        public Byte[] Signature
        {
            get { return signature; }
            set { this.signature = value; }
        }

        /// <summary>
        /// The constructor is protected, so instances come from Factory; 1.0 is listed as the
        /// supported version.
        /// </summary>
        protected MaintenanceContractEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            // Initialize supported specifications
            this.SupportedVersions = new Version[] { new Version(1, 0) };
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
                : base(DefaultSectionId, new Version(1, 0))
            {
            }

            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new MaintenanceContractEepromSection(headerEepromSection);
            }
        }

        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            // Only major version 1 is read; other major versions throw UnsupportedVersionException
            // before the stream is touched.
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            // Fields must be read in the same order the write method emits them. The signature is
            // read with ReadByteArray and written with WriteByteArray, and that pair must stay
            // matched.
            EepromDataReader reader = new EepromDataReader(inputStream);
            bool dataRead = false;

            if (HeaderSection.CurrentVersion >= new Version(1,0))
            {
                this.expirationDate = reader.ReadDate();
                this.expirationDateType = reader.ReadByte();
                this.licensingSystemVersion = reader.ReadByte();
                this.signature = reader.ReadByteArray();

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

            // A header whose UpgradeVersion is below 1.0 produces an empty body.
            if (HeaderSection.UpgradeVersion >= new Version(1,0))
            {
                writer.WriteDate(this.expirationDate);
                writer.WriteByte(this.expirationDateType);
                writer.WriteByte(this.licensingSystemVersion);
                writer.WriteByteArray(this.signature);
            }
        }
    }
}
