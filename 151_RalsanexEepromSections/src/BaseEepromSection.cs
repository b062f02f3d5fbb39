using System;
using System.IO;
using System.Xml.Serialization;

namespace Ralsanex.EepromSections
{
    /// <summary>
    /// Base class for a versioned EEPROM section: a header, the known core fields written by the
    /// subclass, and any unknown trailing bytes, which are carried through unchanged.
    /// </summary>
    public abstract class BaseEepromSection : IEepromSection
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "First design unnormalized with StyleCop.")]
        [Obsolete("Incompatible StyleCop, use HeaderSection property.")]
        protected EepromSectionHeader headerSection;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "First design unnormalized with StyleCop.")]
        [Obsolete("Incompatible StyleCop, use AdditionalCoreSectionDataStream property.")]
        protected MemoryStream additionalCoreSectionData = new System.IO.MemoryStream(0);

        private Version[] supportedVersions;


        /// <summary>
        /// Internals the read core section from stream.
        /// Only read actual known, supported data.
        /// </summary>
        /// <param name="inputStream">The input stream.</param>
        protected abstract void InternalReadCoreSectionFromStream(Stream inputStream);

        /// <summary>
        /// Internals the write core section to stream.
        /// </summary>
        /// <param name="outputStream">The output stream.</param>
        protected abstract void InternalWriteCoreSectionToStream(Stream outputStream);

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseEepromSection"/> class.
        /// </summary>
        /// <param name="headerEepromSection">The header eeprom section.</param>
        protected BaseEepromSection(EepromSectionHeader headerEepromSection)
        {
            if (headerEepromSection == null)
            {
                throw new ArgumentNullException("HeaderEepromSection");
            }
            this.HeaderSection = headerEepromSection;
        }

        public ushort SectionId
        {
            get { return this.HeaderSection.SectionId; }
        }


        public byte VersionMajor
        {
            get { return this.HeaderSection.VersionMajor; }
        }


        public byte VersionMinor
        {
            get { return this.HeaderSection.VersionMinor; }
        }

        public EepromSectionHeader HeaderSection
        {
            get
            {
                return this.headerSection;
            }
            protected set
            {
                this.headerSection = value;
            }
        }
        public byte[] AdditionalCoreSectionData
        {
            get
            {
                return this.additionalCoreSectionData.ToArray();
            }
        }

        protected MemoryStream AdditionalCoreSectionDataStream
        {
            get
            {
                return this.additionalCoreSectionData;
            }
            
            set
            {
                this.additionalCoreSectionData = value;
            }
        }

        protected Version[] SupportedVersions
        {
            get
            {
                return this.supportedVersions;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("versions");
                }
                this.supportedVersions = value;

            }
        }



        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>. </param>
        public override bool Equals(object obj)
        {
            BaseEepromSection compareSection = obj as BaseEepromSection;
            if (compareSection != null)
            {
                return true
                    && CompareArrays(this.AdditionalCoreSectionData, compareSection.AdditionalCoreSectionData)
                    && object.Equals(this.HeaderSection, compareSection.HeaderSection)
                    && CompareArrays(this.supportedVersions, compareSection.supportedVersions);
            }
            return false;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                foreach (byte value in this.AdditionalCoreSectionData)
                {
                    hash = (hash * 31) + value;
                }
                if (this.supportedVersions != null)
                {
                    foreach (Version version in this.supportedVersions)
                    {
                        hash = (hash * 31) + (version == null ? 0 : version.GetHashCode());
                    }
                }
                return hash;
            }
        }

        /// <summary>
        /// Sets the upgrade version.
        /// </summary>
        /// <param name="newVersion">The new version.</param>
        public void SetUpgradeVersion(Version newVersion)
        {
            if (newVersion == null)
            {
                throw new ArgumentNullException("newVersion");
            }
            // Validate that minor and major version specified are compatible with current section
            bool isSupported = false;
            // An upgrade can only move within the same major version, and the target must be
            // listed exactly in SupportedVersions. For example, 1.5 is accepted only where the
            // subclass lists 1.5.
            if (newVersion.Major != HeaderSection.CurrentVersion.Major)
            {
                throw new UnsupportedVersionException(newVersion);
            }

            // Validate section supported versions
            if (supportedVersions != null)
            {
                foreach (Version version in supportedVersions)
                {
                    if (version == newVersion)
                    {
                        isSupported = true;
                        break;
                    }
                }
            }
            if (!isSupported)
            {
                throw new UnsupportedVersionException(newVersion);
            }

            // Assigning upgrade version
            this.HeaderSection.SetUpgradeVersion(newVersion);
        }

        /// <summary>
        /// Writes to stream.
        /// </summary>
        /// <param name="outputStream">The output stream.</param>
        public virtual void WriteToStream(Stream outputStream)
        {
            // The core data is serialized into memory first because the header, which is written
            // before it, must hold its length.
            Stream serializedStream = new System.IO.MemoryStream(4096);
            try
            {
                // Serialize core section to compute proper lengths
                this.InternalWriteCoreSectionToStream(serializedStream);
                // Sum core section length + additional core section data length
                long fullCoreSectionDataSize = serializedStream.Length;
                fullCoreSectionDataSize += this.AdditionalCoreSectionDataStream.Length;
                // The header is rebuilt from the upgrade version and the new size. The size is
                // cast to ushort, so a body over 65535 bytes would not fit in it.
                this.HeaderSection = new EepromSectionHeader(this.HeaderSection.SectionId, (ushort)fullCoreSectionDataSize, (byte)this.HeaderSection.UpgradeVersion.Major, (byte)this.HeaderSection.UpgradeVersion.Minor);

                // Serialize header
                this.HeaderSection.WriteToStream(outputStream);

                // Serialize core section
                serializedStream.Seek(0, System.IO.SeekOrigin.Begin);
                StreamHelper.CopyStream(serializedStream, outputStream, int.MaxValue);

                // Serialize aditional core section data
                this.AdditionalCoreSectionDataStream.Position = 0;
                // Unknown trailing bytes from a newer minor layout are appended unchanged after
                // the known fields.
                StreamHelper.CopyStream(this.AdditionalCoreSectionDataStream, outputStream, int.MaxValue);
            }
            finally
            {
                serializedStream.Close();
            }
        }

        [Obsolete("Incompatible StyleCop, use WriteToStream.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "First design unnormalized with StyleCop.")]
        public virtual void writeToStream(Stream outputStream)
        {
            this.WriteToStream(outputStream);
        }

        protected internal void ReadCoreSectionFromStream(Stream inputStream)
        {
            long originalPosition = inputStream.Position;
            this.InternalReadCoreSectionFromStream(inputStream);

            // Check if there is other bytes in more recent eeprom that was not read by this version.
            long readCount = inputStream.Position - originalPosition;
            // Example: a header size of 10 with 4 bytes read leaves 6 extra bytes, which are kept.
            // A negative result means the subclass read past the section.
            long extraCount = this.HeaderSection.CoreSectionSize - readCount;

            if (extraCount < 0)
            {
                // Set the stream to the end of the section to avoid next header deserialization to fail.
                inputStream.Position = originalPosition + this.HeaderSection.CoreSectionSize;
                throw new UnexpectedSectionFormat(string.Format("The section implementation class (<{0}>) need to read more bytes then the information stored in headers.", GetType().Name));
            }

            // Set aside extra bytes
            this.AdditionalCoreSectionDataStream.Close();
            // The extra data is replaced on every read so bytes from a previous read don't carry
            // over.
            this.AdditionalCoreSectionDataStream = new MemoryStream();
            if (extraCount > 0)
            {
                StreamHelper.CopyStream(inputStream, this.AdditionalCoreSectionDataStream, (int)extraCount);
            }
        }

        [Obsolete("Incompatible StyleCop, use ReadCoreSectionFromStream.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "First design unnormalized with StyleCop.")]
        protected internal void readCoreSectionFromStream(Stream inputStream)
        {
            this.ReadCoreSectionFromStream(inputStream);
        }

        /// <summary>
        /// Two nulls count as equal. Otherwise the arrays must have the same length and equal
        /// elements in the same order.
        /// </summary>
        private static bool CompareArrays(Array array1, Array array2)
        {
            if (array1 == null && array2 == null)
            {
                return true;
            }
            if (array1 != null && array2 != null)
            {
                if (array1.Length != array2.Length)
                {
                    return false;
                }
                for (int i = 0; i < array1.Length; i++)
                {
                    if (!object.Equals(array1.GetValue(i), array2.GetValue(i)))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        public class UnexpectedSectionFormat : Exception
        {
            public UnexpectedSectionFormat(string message)
                : base(message)
            {
            }
        }
    }
}
