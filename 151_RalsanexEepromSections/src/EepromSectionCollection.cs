using System;
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.EepromSections
{
    /// <summary>
    /// Entry point class for manage EEPROM section objects.
    /// </summary>
    public class EepromSectionCollection
    {
        /// <summary>
        /// Possibility for storing only the needed number of EEPROM services.
        /// </summary>
        private Dictionary<int, IEepromSection> sectionDictionary = new Dictionary<int, IEepromSection>();

        /// <summary>
        /// Keeps track of total available size.
        /// </summary>
        private int totalAvailableSize;

        /// <summary>
        /// Initializes the EepromSectionCollection object with totalAvailableSize. This is size of the actual EEPROM. 
        /// </summary>
        /// <param name="totalAvailableSize">The total available size of the EEPROM.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">If totalAvailableSize is less than or equal to 0.</exception>
        public EepromSectionCollection(int totalAvailableSize)
        {
            // The size is carried into the checksum wrapper on save, so it must be positive.
            if (totalAvailableSize <= 0)
            {
                throw new ArgumentOutOfRangeException("totalAvailableSize must be greater than 0");
            }

            this.totalAvailableSize = totalAvailableSize;
        }

        /// <summary>
        /// Static method for creating an instance of EepromSectionCollection from a stream object.
        /// </summary>
        /// <param name="stream">The source stream.</param>
        /// <returns>The newly created EepromSectionCollection object.</returns>
        /// <exception cref="System.ArgumentNullException">If stream object was null.</exception>
        public static EepromSectionCollection CreateFromStream(System.IO.Stream stream)
        {
            // Uses the globally registered factories; the overload below lets callers provide
            // their own.
            return CreateFromStream(stream, RegisteredEepromSectionFactory.GetDictionary());
        }

        /// <summary>
        /// Static method for creating an instance of EepromSectionCollection from a stream object using extra EepromSectionFactory objects.
        /// </summary>
        /// <param name="stream">The source stream.</param>
        /// <param name="factoryDict">List of extra factorium objects in a dictionary format. Keys are the supported ID-s.</param>
        /// <returns>A newly created EepromSectioCollection object.</returns>
        public static EepromSectionCollection CreateFromStream(System.IO.Stream stream, Dictionary<int, IEepromSectionFactory> factoryDict)
        {
            if (stream == null)
            {
                throw new ArgumentNullException();
            }

            if (factoryDict == null)
            {
                throw new ArgumentNullException();
            }

            try
            {
                Stream unwrappedStream;
                // The checksum layer is removed first; the total size it records becomes this
                // collection's size, and its inner stream supplies the sections.
                EepromSectionCollection instance = new EepromSectionCollection(UnwrapChecksumedStream(stream, out unwrappedStream));

                // Sections are read back to back until the unwrapped stream is used up; each
                // factory must consume exactly its section's core bytes or the next header will be
                // misread.
                while (unwrappedStream.Position < unwrappedStream.Length)
                {
                    EepromSectionHeader headerEepromSection = EepromSectionHeader.CreateFromStream(unwrappedStream);
                    IEepromSection section = null;

                    // With no factory found unknown eeprom sections will remain. 
                    if (factoryDict.ContainsKey((int)headerEepromSection.SectionId))
                    {
                        // A factory that returns null falls through to the unknown-section
                        // handling below.
                        section = factoryDict[(int)headerEepromSection.SectionId].CreateNewInstanceFromStream(headerEepromSection, unwrappedStream);
                    }

                    // We are trying to create a default instance for unknown section identifiers.
                    if (section == null)
                    {
                        // Unknown sections are kept, so saving the collection again writes them
                        // back instead of losing them.
                        section = UnknownEepromSection.GetFactory().CreateNewInstanceFromStream(headerEepromSection, unwrappedStream);
                    }

                    // A stream that holds the same section ID twice fails here with
                    // ArgumentException, which the general handler below turns into
                    // UnsupportedStreamFormatException.
                    instance.AddSection(section);
                }

                return instance;
            }
            catch (SizeChecksumEepromSection.ValidationException validationException)
            {
                // Checksum failures get their own exception type so callers can tell corruption
                // apart from format problems.
                throw new ChecksumValidationException("Checksum validation failed, The stream is corrupted or the data is invalid", validationException);
            }
            catch (SizeChecksumEepromSection.SizeCheckumEepromSectionIncompatibleVersionException invvex)
            {
                // Version exceptions are rethrown as they are, rather than wrapped by the general
                // handler below.
                throw invvex;
            }
            catch (UnsupportedVersionException uvex)
            {
                throw uvex;
            }
            catch (Exception ex)
            {
                // Any other failure, including read errors and duplicate sections, is reported as
                // UnsupportedStreamFormatException.
                throw new UnsupportedStreamFormatException("An error occurred while loading the stream", ex);
            }
        }

        /// <summary>
        /// Gets a section object by the EEPROM section identifier. If there is no such section presented in the 
        /// EepromSectionCollection, returns null.
        /// </summary>
        /// <param name="sectionId">The requested section ID.</param>
        /// <returns>Found EEPROM section. If the EEPROM section was not avaie, returns null relevant.</returns>
        public IEepromSection GetSectionById(int sectionId)
        {
            IEepromSection result = null;

            this.sectionDictionary.TryGetValue(sectionId, out result);

            return result;
        }

        /// <summary>
        /// Gets a section object by the EEPROM section identifier. If there is no such section presented in the 
        /// EepromSectionCollection and canThrowException set to true fails. Otherweise returns null.
        /// </summary>
        /// <param name="sectionId">The requested section ID.</param>
        /// <param name="canThrowException">Set to true if required to fail if no section was found.</param>
        /// <returns>Found EEPROM section. If the EEPROM section if not present and canThrowException set to false, returns null.</returns>
        /// <exception cref="SectionIdNotPresentException">If no section with the supplied ID was found within the collection.</exception>
        public IEepromSection GetSectionById(int sectionId, bool canThrowException)
        {
            IEepromSection result = null;

            this.sectionDictionary.TryGetValue(sectionId, out result);

            // The non-short-circuit & is harmless here, since both operands are plain bools.
            if (result == null & canThrowException)
            {
                throw new SectionIdNotPresentException(sectionId);
            }

            return result;
        }

        /// <summary>
        /// Adds an EEPROM section to this collection.
        /// </summary>
        /// <param name="section">The section to add.</param>
        /// <exception cref="System.ArgumentNullException">If EEPROM section object was null.</exception>
        /// <exception cref="System.ArgumentException">When section ID is already exist.</exception>
        public void AddSection(IEepromSection section)
        {
            if (section == null)
            {
                throw new ArgumentNullException();
            }

            // Section IDs are unique within a collection; a second section with the same ID is
            // rejected rather than replacing the first.
            if (this.sectionDictionary.ContainsKey((int)section.SectionId))
            {
                throw new ArgumentException(string.Format("The section ID is already registerred. Section Id: <0x{0:x4}>", section.SectionId));
            }

            this.sectionDictionary.Add((int)section.SectionId, section);
        }

        /// <summary>
        /// Saves the EEPROM section collection to a stream. Buffer data to memorystream then back again.
        /// </summary>
        /// <param name="stream">Target stream.</param>
        public void SaveToStream(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException();
            }

            // Introduced a new memory stream to have the possiblity to calculcate the checksum with the sections.
            MemoryStream memoryStream = new MemoryStream();

            // Dictionary enumeration order is not guaranteed, so the order of sections on save may
            // differ from the order they were loaded in.
            foreach (IEepromSection section in this.sectionDictionary.Values)
            {
                section.WriteToStream(memoryStream);
            }

            // Sections are first buffered in memory so the checksum wrapper can work over the
            // whole payload together with the total size.
            Stream wrappedMemoryStream = SizeChecksumEepromSection.Wrap(memoryStream, this.totalAvailableSize);

            // reset the position so that we will read from the first element when CopyStream is called.
            wrappedMemoryStream.Position = 0;

            // Write the check summed stream to the target stream.
            StreamHelper.CopyStream(wrappedMemoryStream, stream, int.MaxValue);
        }

        /// <summary>
        /// Gets the size of stream when SaveToStream is called.
        /// </summary>
        /// <returns>The size of the stream.</returns>
        public int GetStreamSize()
        {
            // Introduced a new memory stream to have the possiblity to calculcate the checksum with the sections.
            MemoryStream memoryStream = new MemoryStream();

            foreach (IEepromSection section in this.sectionDictionary.Values)
            {
                section.WriteToStream(memoryStream);
            }

            Stream wrappedMemoryStream = SizeChecksumEepromSection.Wrap(memoryStream, this.totalAvailableSize);

            // The full serialisation and wrapping is repeated only to measure the length, so the
            // cost matches that of SaveToStream.
            return (int)wrappedMemoryStream.Length;
        }

        /// <summary>
        /// Based on the input stream unwrap the checksum layer.
        /// </summary>
        /// <param name="stream">Source wrapped by SizeChecksumEepromSection()</param>
        /// <param name="unwrappedStream">Unwrapped result stream.</param>
        /// <returns>The total available size known inot stream.</returns>
        private static int UnwrapChecksumedStream(Stream stream, out Stream unwrappedStream)
        {
            return SizeChecksumEepromSection.Unwrap(stream, out unwrappedStream).TotalAvailable;
        }
    }
}
