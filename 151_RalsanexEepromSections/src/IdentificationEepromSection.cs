using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Ralsanex.EepromSections
{
    /// <summary>
    /// Identification section. Contains general module properties: family, type, serial number, version.
    /// </summary>
    public class IdentificationEepromSection : BaseEepromSection
    {
        /// <summary>
        /// Default section ID for this section.
        /// </summary>
        public const Int32 DefaultSectionId = 0x3001;

        /// <summary>
        /// Stores the section factory. So the implementation of this section will have a fixed referenced to it.
        /// </summary>
        private static EepromSectionFactory factory = new Factory();

        /// <summary>
        /// The ID of the module family.
        /// </summary>
        private UInt16 familyID;

        /// <summary>
        /// Module manufacturer.
        /// </summary>
        private byte manufacturer;

        /// <summary>
        /// Not standard number.
        /// </summary>
        private UInt16 notStandardNumber;

        /// <summary>
        /// Development phase with special hex returned values. Read only 
        /// </summary>
        private byte developmentPhase;

        /// <summary>
        /// Module serial number.
        /// </summary>
        private string serialNumber;

        /// <summary>
        /// Long, formatted model name.
        /// </summary>
        private string modelName;

        /// <summary>
        /// Model abbreviation name.
        /// </summary>
        private string modelShortName;

        /// <summary>
        /// Language package.
        /// </summary>
        private byte languagePackage;

        /// <summary>
        /// Ctors the IdentificationEepromSection with the default parameters. This constructor cannot be used externally. This is the base class 
        /// constructor of an internal factory class.
        /// </summary>
        /// <param name="headerEepromSection">The reference to the relevant section header.</param>
        protected IdentificationEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            // Version 1.0 is the only layout this section reads and writes.
            this.SupportedVersions = new System.Version[] { new System.Version(1, 0) };
        }

        /// <summary>
        /// Gets or sets the ID of the module family.
        /// </summary>
        public ushort FamilyID
        {
            get
            {
                return this.familyID;
            }

            set
            {
                this.familyID = value;
            }
        }

        /// <summary>
        /// Gets or sets the module manufacturer.
        /// </summary>
        public byte Manufacturer
        {
            get
            {
                return this.manufacturer;
            }

            set
            {
                this.manufacturer = value;
            }
        }

        /// <summary>
        /// Gets or sets the not standard number.
        /// </summary>
        public ushort NsNumber
        {
            get
            {
                return this.notStandardNumber;
            }

            set
            {
                this.notStandardNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the development phase with special hex returned values. 
        /// </summary>
        public byte DevelopmentPhase
        {
            get
            {
                return this.developmentPhase;
            }

            set
            {
                this.developmentPhase = value;
            }
        }

        /// <summary>
        /// Gets or sets the module serial number.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }

            set
            {
                this.serialNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the long name.
        /// </summary>
        public string ModelName
        {
            get
            {
                return this.modelName;
            }

            set
            {
                this.modelName = value;
            }
        }

        /// <summary>
        /// Gets or sets the model short name.
        /// </summary>
        public string ModelShortName
        {
            get
            {
                return this.modelShortName;
            }

            set
            {
                this.modelShortName = value;
            }
        }

        /// <summary>
        /// Gets or sets the language package.
        /// </summary>
        public byte LanguagePackage
        {
            get
            {
                return this.languagePackage;
            }

            set
            {
                this.languagePackage = value;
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
                // The field order here must match InternalWriteCoreSectionToStream exactly, as the
                // stream carries no field tags.
                this.familyID = r.ReadUInt16();
                this.manufacturer = r.ReadByte();
                this.notStandardNumber = r.ReadUInt16();
                this.developmentPhase = r.ReadByte();
                this.serialNumber = r.ReadString();
                this.modelName = r.ReadString();
                this.modelShortName = r.ReadString();
                this.languagePackage = r.ReadByte();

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
            // Below version 1.0 nothing is written, which would leave a header with no core data.
            EepromDataWriter w = new EepromDataWriter(outputStream);

            // If an upgrade is required for legacy EEPROMs ...
            if (this.HeaderSection.UpgradeVersion >= new Version(1, 0))
            {
                // Write the core section data ...
                w.WriteUInt16(this.familyID);
                w.WriteByte(this.manufacturer);
                w.WriteUInt16(this.notStandardNumber);
                w.WriteByte(this.developmentPhase);
                w.WriteString(this.serialNumber);
                w.WriteString(this.modelName);
                w.WriteString(this.modelShortName);
                w.WriteByte(this.languagePackage);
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
                : base(IdentificationEepromSection.DefaultSectionId, new System.Version(1, 0))
            {
            }

            /// <summary>
            /// Creates a new standard section instance. Normally not called directly.
            /// </summary>
            /// <param name="headerEepromSection">The header EEPROM section to refer to.</param>
            /// <returns>The newly standard EepromSection instance.</returns>
            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                // The constructor is protected, so instances are created only through this
                // factory.
                return new IdentificationEepromSection(headerEepromSection);
            }
        }
    }
}
