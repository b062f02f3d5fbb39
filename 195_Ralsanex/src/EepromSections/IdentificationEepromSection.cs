/*
 * Holds a device's identification record, section id 12289, and serializes it for version 1 of the
 * format. The fields are written and read in one fixed order: family id, manufacturer, the NS
 * number, development phase, three strings (serial number, model name, short name) and the
 * language package. The shared Factory creates instances from a parsed header. Reading rejects any
 * major version other than 1, and writing depends on the header's upgrade version.
 */
using System;
using System.IO;
using Ralsanex.Kernos.SoftwareOptions.Tools;

namespace Ralsanex.EepromSections
{
    internal class IdentificationEepromSection : BaseEepromSection
    {
        public const int DefaultSectionId = 12289; // 0x3001;
        
        private UInt16 familyID;
        private Byte manufacturer;
        /// <summary>
        /// Exposed through the NsNumber property; the property name differs from the field name.
        /// </summary>
        private UInt16 notStandardNumber;
        private Byte developmentPhase;
        /// <summary>
        /// The three string fields start as null until they are set or read from a stream.
        /// </summary>
        private String serialNumber;
        private String modelName;
        private String modelShortName;
        private Byte languagePackage;

        public UInt16 FamilyID
        {
            get { return familyID; }
            set { this.familyID = value; }
        }
        public Byte Manufacturer
        {
            get { return manufacturer; }
            set { this.manufacturer = value; }
        }
        public UInt16 NsNumber
        {
            get { return notStandardNumber; }
            set { this.notStandardNumber = value; }
        }
        public Byte DevelopmentPhase
        {
            get { return developmentPhase; }
            set { this.developmentPhase = value; }
        }
        public String SerialNumber
        {
            get { return serialNumber; }
            set { this.serialNumber = value; }
        }
        public String ModelName
        {
            get { return modelName; }
            set { this.modelName = value; }
        }
        public String ModelShortName
        {
            get { return modelShortName; }
            set { this.modelShortName = value; }
        }
        public Byte LanguagePackage
        {
            get { return languagePackage; }
            set { this.languagePackage = value; }
        }

        /// <summary>
        /// Reachable only through the Factory; 1.0 is listed as the sole supported version.
        /// </summary>
        protected IdentificationEepromSection(EepromSectionHeader headerEepromSection)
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
        /// Binds DefaultSectionId and version 1.0 to the constructor; one instance is shared by all
        /// callers of GetFactory.
        /// </summary>
        private class Factory : EepromSectionFactory
        {
            public Factory()
                : base(DefaultSectionId, new Version(1,0))
            {
            }

            protected override BaseEepromSection  InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new IdentificationEepromSection(headerEepromSection);
            }
        }

        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            // Any 1.x header is accepted; 0.x and 2.x headers throw before any byte is consumed
            // from the stream.
            if (HeaderSection.CurrentVersion.Major != 1)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);
            bool dataRead = false;

            // Each field is read in the same order and with the same width as
            // InternalWriteCoreSectionToStream writes it. Changing one side without the other
            // shifts every later field.
            if (HeaderSection.CurrentVersion >= new Version(1,0))
            {
                this.familyID = reader.ReadUInt16();
                this.manufacturer = reader.ReadByte();
                this.notStandardNumber = reader.ReadUInt16();
                this.developmentPhase = reader.ReadByte();
                this.serialNumber = reader.ReadString();
                this.modelName = reader.ReadString();
                this.modelShortName = reader.ReadString();
                this.languagePackage = reader.ReadByte();

                dataRead = true;
            }

            // Reached only when no version branch above matched.
            if (!dataRead)
            {
                throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
            }
        }

        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
            EepromDataWriter writer = new EepromDataWriter(outputStream);

            // When UpgradeVersion is below 1.0, the section body is left empty.
            if (HeaderSection.UpgradeVersion >= new Version(1,0))
            {
                writer.WriteUInt16(this.familyID);
                writer.WriteByte(this.manufacturer);
                writer.WriteUInt16(this.notStandardNumber);
                writer.WriteByte(this.developmentPhase);
                writer.WriteString(this.serialNumber);
                writer.WriteString(this.modelName);
                writer.WriteString(this.modelShortName);
                writer.WriteByte(this.languagePackage);
            }
        }
    }
}
