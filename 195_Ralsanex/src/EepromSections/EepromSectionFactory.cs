/*
 * Base class for per-section factories: it remembers one section ID and a supported version and
 * matches incoming headers against them. Building the concrete section is deferred to a subclass
 * through InternalCreateNewInstance. CreateNewInstanceFromStream validates the header, builds the
 * instance and then has it read its body from the stream. CreateNewInstance instead makes a fresh
 * header at the supported major and highest minor version. Only the section ID and the major
 * version are compared against headers.
 */
using System;
using System.IO;

namespace Ralsanex.EepromSections
{
    abstract class EepromSectionFactory : IEepromSectionFactory
    {
        #region Fields
		private UInt16 supportedSectionId;
		private Byte supportedMajorVersion;
		private Byte minimumSupportedMinorVersion;
		private Byte maximumSupportedMinorVersion;
        private Version defaultVersion;
        #endregion

        #region Constructors
        /// <summary>
        /// This constructor never sets defaultVersion; IsSectionSupported and
        /// CreateNewInstanceFromStream compare against the supported major version instead.
        /// </summary>
        [Obsolete("Use the other consctructor included available versions parameter.")]
		protected EepromSectionFactory(UInt16 supportedSectionId, Byte supportedMajorVersion, Byte minimumSupportedMinorVersion, Byte maximumSupportedMinorVersion)
		{
			this.supportedSectionId = supportedSectionId;
			this.supportedMajorVersion = supportedMajorVersion;
			this.minimumSupportedMinorVersion = minimumSupportedMinorVersion;
			this.maximumSupportedMinorVersion = maximumSupportedMinorVersion;
        }

        /// <summary>
        /// Each version part must fit 0 to 254. For example, 1.0 stores a supported major of 1 and
        /// a maximum minor of 0, while a null version leaves both at 0 and is kept as given.
        /// </summary>
        protected EepromSectionFactory(UInt16 supportedSectionId, Version defaultVersion)
        {
            this.supportedSectionId = supportedSectionId;

            if (defaultVersion != null)
            {
                // Make sure version is valid.
                if (defaultVersion.Major < 0 || defaultVersion.Major >= 255)
                {
                    throw new UnsupportedVersionException(defaultVersion);
                }
                if (defaultVersion.Minor < 0 || defaultVersion.Minor >= 255)
                {
                    throw new UnsupportedVersionException(defaultVersion);
                }

                // Apply version.
                this.supportedMajorVersion = (Byte)defaultVersion.Major;
                this.maximumSupportedMinorVersion = (Byte)defaultVersion.Minor;
            }
            this.defaultVersion = defaultVersion;
        }
		#endregion

        public UInt16 SectionId
		{
			get { return supportedSectionId; }
        }

        /// <summary>
        /// For a factory built at 1.0, a header with the same ID at 1.7 or 0.3 returns true and one
        /// at 2.0 returns false; minor versions are not compared.
        /// </summary>
        public Boolean IsSectionSupported(EepromSectionHeader headerEepromSection)
		{
            if (headerEepromSection == null)
            {
                throw new ArgumentNullException("headerEepromSection");
            }

            if (headerEepromSection.SectionId != supportedSectionId)
			{
				return false;
			}

            if (headerEepromSection.VersionMajor > this.supportedMajorVersion)
            {
                return false;
            }
			return true;
		}

        [Obsolete("Incompatible StyleCop, use IsSectionSupported.")]
        public Boolean isSectionSupported(EepromSectionHeader headerEepromSection)
		{
			return IsSectionSupported(headerEepromSection);
		}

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

            // Same checks as IsSectionSupported, but failures throw instead of returning false;
            // the stream is checked for null first.
            if (headerEepromSection.SectionId != supportedSectionId)
			{
                throw new InvalidSectionIdException(headerEepromSection.SectionId);
			}

            if (headerEepromSection.VersionMajor > this.supportedMajorVersion)
            {
                throw new UnsupportedVersionException(headerEepromSection.CurrentVersion, headerEepromSection.SectionId);
            }            

            // The instance is built from the header before any body bytes are read, and the method
            // returns only after that read completes.
            BaseEepromSection newInstance = InternalCreateNewInstance(headerEepromSection);
			newInstance.ReadCoreSectionFromStream(stream);
            return newInstance;
		}        
        
        public IEepromSection CreateNewInstance()
        {
            // For a factory built at 1.0, the new header carries this factory's section ID, 0 as
            // its second argument, major 1 and minor 0.
            EepromSectionHeader newSectionHeader = new EepromSectionHeader(
                this.supportedSectionId, 
                (UInt16)0, 
                this.supportedMajorVersion, 
                this.maximumSupportedMinorVersion);
            BaseEepromSection newInstance = InternalCreateNewInstance(newSectionHeader);
            return newInstance;
        }

        protected abstract BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection);
	}
}
