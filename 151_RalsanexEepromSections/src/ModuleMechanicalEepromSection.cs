using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Ralsanex.EepromSections
{
    /// <summary>
    /// Mechanical section. Basic module configuration information that affects the application.
    /// </summary>
    public class ModuleMechanicalEepromSection : BaseEepromSection
    {
        /// <summary>
        /// Default section ID for this section.
        /// </summary>
        public const Int32 DefaultSectionId = 0x3101;

        /// <summary>
        /// Stores the section factory. So the implementation of this section will have a fixed referenced to it.
        /// </summary>
        private static EepromSectionFactory factory = new Factory();

        /// <summary>
        /// Module casing.
        /// </summary>
        private byte moduleCasing;

        /// <summary>
        /// Slot count.
        /// </summary>
        private byte slotCount;

        /// <summary>
        /// Connector position.
        /// </summary>
        private byte connectorPosition;

        /// <summary>
        /// Ctors the ModuleMechanicalEepromSection with the default parameters. 
        /// </summary>
        /// <param name="headerEepromSection">The reference to the relevant section header.</param>
        protected ModuleMechanicalEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
            // Version 1.0 is the only layout this section reads and writes.
            this.SupportedVersions = new Version[] { new Version(1, 0) };
        }

        /// <summary>
        /// Gets or sets the Module casing.
        /// </summary>
        public byte ModuleCasing
        {
            get
            {
                return this.moduleCasing;
            }

            set
            {
                this.moduleCasing = value;
            }
        }

        /// <summary>
        /// Gets or sets the Slot count.
        /// </summary>
        public byte SlotCount
        {
            get
            {
                return this.slotCount;
            }

            set
            {
                this.slotCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the Connector position.
        /// </summary>
        public byte ConnectorPosition
        {
            get
            {
                return this.connectorPosition;
            }

            set
            {
                this.connectorPosition = value;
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
                // The core data is three bytes in this fixed order, which must match the writer.
                this.moduleCasing = r.ReadByte();
                this.slotCount = r.ReadByte();
                this.connectorPosition = r.ReadByte();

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
                w.WriteByte(this.moduleCasing);
                w.WriteByte(this.slotCount);
                w.WriteByte(this.connectorPosition);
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
                : base(ModuleMechanicalEepromSection.DefaultSectionId, new Version(1, 0))
            {
            }

            /// <summary>
            /// Creates a new standard section instance. Normally not called directly.
            /// </summary>
            /// <param name="headerEepromSection">The header EEPROM section to refer to.</param>
            /// <returns>The newly standard EepromSection instance.</returns>
            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new ModuleMechanicalEepromSection(headerEepromSection);
            }
        }
    }
}
