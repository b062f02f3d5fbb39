using System;
using System.IO;

namespace Ralsanex.EepromSections
{
    /// <summary>
    /// Base class for writing custom EEPROM sections. Usually EepromSectionFactory classes are used as a 
    /// wrapper for the generated custom EepromSection implementations so that custom section instances 
    /// can be created from streams. EepromSectionFactory implementations will check for version 
    /// problems.
    /// </summary>
    public abstract class EepromSectionFactory : IEepromSectionFactory
    {
        /// <summary>
        /// Store the supported section identifier. That is fixed after the EepromSectionFactory object was built.
        /// </summary>
        private ushort supportedSectionId;

        /// <summary>
        /// Stores the supported major version.
        /// </summary>
        private byte supportedMajorVersion;

        /// <summary>
        /// Stores the lower supported minor version.
        /// </summary>
        private byte minimumSupportedMinorVersion;

        /// <summary>
        /// Stores the maximum supported minor version.
        /// </summary>
        private byte maximumSupportedMinorVersion;

        /// <summary>
        /// Default version that is created when a new instance is built.
        /// </summary>
        private Version defaultVersion;

        /// <summary>
        /// This is the core internal implementation for creating EepromSection instances. As the base class cannot
        /// actually create instances of the actual section but we doundertand that it is a responsibility of the factory classes.
        /// </summary>
        /// <param name="headerEepromSection">The section header that holds the stream </param>
        /// <returns>The newly created section instance.</returns>
        protected abstract BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection);

        /// <summary>
        /// Obsolete constructor.
        /// </summary>
        /// <param name="supportedSectionId">REQUIRED: Supported section identifier.</param>
        /// <param name="supportedMajorVersion">REQUIRED: Supported local major section version.</param>
        /// <param name="minimumSupportedMinorVersion">REQUIRED: Supported minimum minor section version.</param>
        /// <param name="maximumSupportedMinorVersion">REQUIRED: Supported maximum minor section version.</param>
        [Obsolete("Use the other consctructor included available versions parameter.")]
        protected EepromSectionFactory(ushort supportedSectionId, byte supportedMajorVersion, byte minimumSupportedMinorVersion, byte maximumSupportedMinorVersion)
        {
            this.supportedSectionId = supportedSectionId;
            this.supportedMajorVersion = supportedMajorVersion;
            this.minimumSupportedMinorVersion = minimumSupportedMinorVersion;
            this.maximumSupportedMinorVersion = maximumSupportedMinorVersion;
        }

        /// <summary>
        /// Compatiability constructor for the new versioned EEPROM sections. Should be used for predefined sections and user defined versioned .
        /// </summary>
        /// <param name="supportedSectionId">REQUIRED: Supported section identifier.</param>
        /// <param name="defaultVersion">REQUIRED: Default section version.</param>
        /// <exception cref="Ralsanex.EepromSections.UnsupportedVersionException">If section version cannot be suppoerted by this eeprom section implementation.</exception>
        protected EepromSectionFactory(ushort supportedSectionId, Version defaultVersion)
        {
            this.supportedSectionId = supportedSectionId;

            if (defaultVersion != null)
            {
                // Major and minor must each fit in one byte of the version word; 255 is also
                // rejected by the >= test.
                if (defaultVersion.Major < byte.MinValue || defaultVersion.Major >= byte.MaxValue)
                {
                    throw new UnsupportedVersionException(defaultVersion);
                }

                if (defaultVersion.Minor < byte.MinValue || defaultVersion.Minor >= byte.MaxValue)
                {
                    throw new UnsupportedVersionException(defaultVersion);
                }

                this.supportedMajorVersion = (byte)defaultVersion.Major;
                // Only the maximum minor is taken from the default version; the minimum minor
                // stays 0.
                this.maximumSupportedMinorVersion = (byte)defaultVersion.Minor;
            }

            this.defaultVersion = defaultVersion;
        }

        /// <summary>
        /// Gets an EepromSectionFactory object's supported EEPROM section identifier. 
        /// </summary>
        public ushort SectionId
        {
            get
            {
                return this.supportedSectionId;
            }
        }

        /// <summary>
        /// Indicates whether the section header is supported by the actual factory class.
        /// </summary>
        /// <param name="headerEepromSection">The section header to check.</param>
        /// <returns>True if the section header / version is supported.</returns>
        public bool IsSectionSupported(EepromSectionHeader headerEepromSection)
        {
            if (headerEepromSection == null)
            {
                throw new ArgumentNullException("headerEepromSection");
            }

            if (headerEepromSection.SectionId != this.supportedSectionId)
            {
                return false;
            }

            // Version mismatch
            if (headerEepromSection.VersionMajor > this.supportedMajorVersion)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// It was badly desined, so I've created this compat method.
        /// </summary>
        /// <param name="headerEepromSection">The section header to check.</param>
        /// <returns>True if the section version is supported.</returns>
        [Obsolete("Incompatible StyleCop, use IsSectionSupported.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "First design unnormalized with StyleCop.")]
        public bool isSectionSupported(EepromSectionHeader headerEepromSection)
        {
            return this.IsSectionSupported(headerEepromSection);
        }

        /// <summary>
        /// This function creates a new instance based on the existing stream known sectionId. It is recommended to check isSectionSupported
        /// method try to see if the section version is supported based on the section header.
        /// </summary>
        /// <param name="headerEepromSection">Source header section.</param>
        /// <param name="stream">Source stream object.</param>
        /// <returns>Newly created EEPROM section from the stream object.</returns>
        /// <exception cref="UnsupportedVersionException">If detected version got problems.</exception>
        /// <exception cref="InvalidSectionIdException">If trying to use a wrong version instance.</exception>
        public IEepromSection CreateNewInstanceFromStream(EepromSectionHeader headerEepromSection, Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (headerEepromSection == null)
            {
                throw new ArgumentNullException("headerEepromSection");
            }

            // The ID is checked again here because callers can reach this method without calling
            // IsSectionSupported first.
            if (headerEepromSection.SectionId != this.supportedSectionId)
            {
                throw new InvalidSectionIdException(headerEepromSection.SectionId);
            }

            // Version mismatch
            if (headerEepromSection.VersionMajor > this.supportedMajorVersion)
            {
                throw new UnsupportedVersionException(headerEepromSection.CurrentVersion, headerEepromSection.SectionId);
            }

            BaseEepromSection result = this.InternalCreateNewInstance(headerEepromSection);

            // The factory builds the instance from the header, and the instance then reads its own
            // core bytes from the current stream position.
            result.ReadCoreSectionFromStream(stream);

            return result;
        }

        /// <summary>
        /// Creates a new default EEPROM section.
        /// </summary>
        /// <returns>The newly crated EEPROM section. This EEPROM section would be saferly stored in new EepromSectionCollection.
        /// </returns>
        public IEepromSection CreateNewInstance()
        {
            // Version of the newly created instance is the HIGHEST supported version.
            EepromSectionHeader headerEepromSection = new EepromSectionHeader(this.supportedSectionId, 0, this.supportedMajorVersion, this.maximumSupportedMinorVersion);

            IEepromSection result = this.InternalCreateNewInstance(headerEepromSection);

            return result;
        }
    }
}
