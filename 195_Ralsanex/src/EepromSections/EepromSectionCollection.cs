using System;
using System.Collections.Generic;
using System.IO;

#pragma warning disable 1591

namespace Ralsanex.EepromSections
{
    internal class EepromSectionCollection
    {
        /// <summary>
        /// Holds at most one section per ID; AddSection rejects duplicates.
        /// </summary>
        private Dictionary<int, IEepromSection> sectionDictionary = new Dictionary<int, IEepromSection>();
        private int totalAvailableSize;

        public EepromSectionCollection(int totalAvailableSize)
        {
            if (totalAvailableSize <= 0)
            {
                throw new ArgumentOutOfRangeException("totalAvailableSize must be greater than 0");
            }

            this.totalAvailableSize = totalAvailableSize;
        }

        /// <summary>
        /// Creates an EepromSectionCollection from the content of the given stream.
        /// This function uses the registered section factories to create section during the deserialization.
        /// </summary>
        /// <param name="stream">Stream from where the file will be read.</param>
        /// <returns>The created EepromSectionCollection.</returns>
        public static EepromSectionCollection CreateFromStream(Stream stream)
        {
            // Uses a copy of the registered factories, so loading never changes the shared
            // registry.
            return CreateFromStream(stream, RegisteredEepromSectionFactory.GetDictionary());
        }

        /// <summary>
        /// Creates an EepromSectionCollection from the content of the given stream, using the factories found in the
        /// given dictionary. When the stream is checksum wrapped, it is automatically unwrapped and the resulting
        /// decompressed stream is automatically resized to the proper lengh when deserializing it.
        /// </summary>
        /// <param name="stream">Stream from where the file will be read.</param>
        /// <param name="factoryDict">Dictionary containing our pirvate IEepromSectionFactories.</param>
        /// <returns>The created EepromSectionCollection.</returns>
        public static EepromSectionCollection CreateFromStream(Stream stream, Dictionary<int, IEepromSectionFactory> factoryDict)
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
                // unwrap the stream if wrapped
                int streamSize = UnwrapChecksumedStream(stream, out stream);

                EepromSectionCollection collection = new EepromSectionCollection(streamSize);
                // Sections are read one after another until the unwrapped stream ends; each one
                // has to consume exactly its own bytes or the next header is read from the wrong
                // position.
                while (stream.Position < stream.Length)
                {
                    EepromSectionHeader header = EepromSectionHeader.CreateFromStream(stream);

                    IEepromSection section = null;
                    if (factoryDict.ContainsKey(header.SectionId))
                    {
                        section = factoryDict[header.SectionId].CreateNewInstanceFromStream(header, stream);
                    }

                    if (section == null)
                    {
                        // Sections with no matching factory are kept as unknown sections, so their
                        // bytes are written back on save.
                        section = Ralsanex.EepromSections.UnknownSections.UnknownEepromSection.GetFactory().CreateNewInstanceFromStream(header, stream);
                    }

                    collection.AddSection(section);
                }

                return collection;
            }
            catch (SizeChecksumEepromSections.SizeChecksumEepromSection.ValidationException exception)
            {
                // A checksum failure is reported as its own exception type so callers can tell it
                // apart from a format error.
                throw new ChecksumValidationException("Checksum validation failed, The stream is corrupted or the data is invalid", exception);
            }
            catch (SizeChecksumEepromSections.SizeChecksumEepromSection.SizeCheckumEepromSectionIncompatibleVersionException exception)
            {
                // Version errors are rethrown as they are instead of being wrapped in
                // UnsupportedStreamFormatException. The throw resets their stack trace.
                throw exception;
            }
            catch (UnsupportedVersionException exception)
            {
                throw exception;
            }
            catch (Exception exception)
            {
                // Any other error, including a duplicate section ID, is reported as an unsupported
                // stream format.
                throw new UnsupportedStreamFormatException("An error occurred while loading the stream", exception);
            }
        }

        public IEepromSection GetSectionById(int sectionId)
        {
            IEepromSection retVal = null;

            sectionDictionary.TryGetValue(sectionId, out retVal);

            return retVal;
        }
        
        public void AddSection(IEepromSection section)
        {
            if (section == null)
            {
                throw new ArgumentNullException();
            }

            if (sectionDictionary.ContainsKey(section.SectionId))
            {
                throw new ArgumentException(string.Format("The section ID is already registerred. Section Id: <0x{0:x4}>", section.SectionId));
            }

            sectionDictionary.Add(section.SectionId, section);
        }
        
        public void SaveToStream(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException();
            }

            // write all we have to a memory stream
            MemoryStream rawDataStream = new MemoryStream();
            // Sections are written in dictionary enumeration order, which is not guaranteed to
            // match the order they were read in.
            foreach (IEepromSection section in sectionDictionary.Values)
            {
                section.WriteToStream(rawDataStream);
            }

            // The sections are wrapped in a size and checksum section sized to totalAvailableSize
            // before being copied out.
            Stream wrappedStream = Ralsanex.EepromSections.SizeChecksumEepromSections.SizeChecksumEepromSection.Wrap(rawDataStream, totalAvailableSize);
            wrappedStream.Position = 0;
            Ralsanex.EepromSections.StreamHelper.CopyStream(wrappedStream, stream, int.MaxValue);
        }
        
        /// <summary>
        /// Unwraps the checksumed stream to the given output stream variable and returns the expected stream length.
        /// </summary>
        /// <param name="stream">Stream which must be unwrapped.</param>
        /// <param name="unwrappedStream">Unwrapped stream as ouput.</param>
        /// <returns>The expected total length of the unwrapped stream.</returns>
        private static int UnwrapChecksumedStream(Stream stream, out Stream unwrappedStream)
        {
            Ralsanex.EepromSections.SizeChecksumEepromSections.SizeChecksumEepromSection sizeChecksumEepromSection = Ralsanex.EepromSections.SizeChecksumEepromSections.SizeChecksumEepromSection.Unwrap(stream, out unwrappedStream);
            int streamSize = sizeChecksumEepromSection.TotalAvailable;
            return streamSize;
        }
    }
}
