using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Ralsanex.EepromSections
{
    /// <summary>
    /// Maintenance contract section. Contains data for the uCom6-Maintain expiration date.
    /// </summary>
    public class MaintenanceContractEepromSection : BaseEepromSection
    {
        /// <summary>
        /// Default section ID for this section.
        /// </summary>
        public const Int32 DefaultSectionId = 0x3002;

        /// <summary>
        /// Stores the section factory. So the implementation of this section will have a fixed referenced to it.
        /// </summary>
        private static EepromSectionFactory factory = new Factory();
        
        /// <summary>
        /// Expiration date of the uCom6-Maintain.
        /// </summary>
        private DateTime expirationDate;

        /// <summary>
        /// Expiration date type.
        /// </summary>
        private byte expirationDateType;

        /// <summary>
        /// Version of the licensing system.
        /// </summary>
        private byte licensingSystemVersion;

        /// <summary>
        /// Signature of this section.
        /// </summary>
        private byte[] signature;

        /// <summary>
        /// Ctors the MaintenanceContractEepromSection with the default parameters. 
        /// </summary>
        /// <param name="headerEepromSection">The reference to the relevant section header.</param>
        protected MaintenanceContractEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            // Version 1.0 is the only layout this section reads and writes.
            this.SupportedVersions = new Version[] { new Version(1, 0) };
        }

        /// <summary>
        /// Gets or sets the Expiration date of the uCom6-Maintain.
        /// </summary>
        public DateTime ExpirationDate
        {
            get
            {
                return this.expirationDate;
            }

            set
            {
                this.expirationDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the Expiration date type.
        /// </summary>
        public byte ExpirationDateType
        {
            get
            {
                return this.expirationDateType;
            }

            set
            {
                this.expirationDateType = value;
            }
        }

        /// <summary>
        /// Gets or sets the Version of the licensing system.
        /// </summary>
        public byte LicensingSystemVersion
        {
            get
            {
                return this.licensingSystemVersion;
            }

            set
            {
                this.licensingSystemVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the Signature of this section.
        /// </summary>
        public byte[] Signature
        {
            get
            {
                return this.signature;
            }

            set
            {
                this.signature = value;
            }
        }

        /// <summary>
        /// Gets the section factory for this EepromSection type. The factory code is identical for all EepromSection types of the project.
        /// </summary>
        /// <returns>The section factory.</returns>
        public static EepromSectionFactory GetFactory()
        {
            return factory;
        }

        /// <summary>
        /// Compatiblity method for GetFactory. This is incompatible with StyleCop.
        /// </summary>
        /// <returns>The section factory.</returns>
        [Obsolete("Incompatible StyleCop, use GetFactory.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "First design unnormalized with StyleCop.")]
        public static EepromSectionFactory getFactory()
        {
            return factory;
        }

        /// <summary>
        /// Required to override. This functions reads the version dependent properties from the stream. The header was 
        /// already read during the creation of the section.
        /// </summary>
        /// <param name="inputStream">The source stream.</param>
        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            // Major is an int compared with 1.0, so this is a plain check that major equals 1.
            if (this.HeaderSection.CurrentVersion.Major != 1.0)
            {
                throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
            }

            EepromDataReader r = new EepromDataReader(inputStream);

            // This tells us if a read method was executed.
            bool successfulRead = false;

            if (this.HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                // The field order must match the writer; the date takes a 16-bit DOS date word and
                // carries no time of day.
                this.expirationDate = r.ReadDate();
                this.expirationDateType = r.ReadByte();
                this.licensingSystemVersion = r.ReadByte();
                this.signature = r.ReadByteArray();

                successfulRead = true;
            }

            // If we cannot read from a version we show the problem to the user.
            if (!successfulRead)
            {
                throw new UnsupportedVersionException(this.HeaderSection.CurrentVersion);
            }
        }

        /// <summary>
        /// Used when the complete EEPROM data needs to be regenerated. This function is stable and will never fail. 
        /// </summary>
        /// <param name="outputStream">The target stream.</param>
        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
            // WriteDate throws for years before 1980, so a default DateTime in expirationDate
            // cannot be saved.
            EepromDataWriter w = new EepromDataWriter(outputStream);

            // If an upgrade is required for legacy EEPROMs ...
            if (this.HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                // Write the core section data ...
                w.WriteDate(this.expirationDate);
                w.WriteByte(this.expirationDateType);
                w.WriteByte(this.licensingSystemVersion);
                // A null signature is written as an empty array, so it reads back as an empty
                // array rather than as null.
                w.WriteByteArray(this.signature);
            }
        }

        /// <summary>
        /// Factory class helps building a standard EepromSection.
        /// </summary>
        private class Factory : EepromSectionFactory
        {
            /// <summary>
            /// Gloabl default constructor.
            /// </summary>
            public Factory()
                : base(MaintenanceContractEepromSection.DefaultSectionId, new Version(1, 0))
            {
            }

            /// <summary>
            /// Creates a new standard section instance. Normally not called directly.
            /// </summary>
            /// <param name="headerEepromSection">The header EEPROM section to refer to.</param>
            /// <returns>The newly standard EepromSection instance.</returns>
            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new MaintenanceContractEepromSection(headerEepromSection);
            }
        }
    }
}
