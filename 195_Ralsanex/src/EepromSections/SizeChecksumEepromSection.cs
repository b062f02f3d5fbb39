/*
 * Prefixes a stream with a size-and-checksum header and validates it on the way back. Wrap
 * serializes the header with zeroed fields to learn its length and checks that header plus payload
 * fit in the available size. It then fills in the total size, computes a local checksum over the
 * header and a second checksum over the payload, and writes the header followed by the payload.
 * Unwrap reads a fixed 14-byte prefix, checks the size field and local checksum, then reads,
 * checksums and returns the payload. Both checksums are 16-bit byte sums from Calc16Checksum.
 */
using System;
using System.IO;
using Ralsanex.Kernos.SoftwareOptions.Tools;
using System.Runtime.Serialization;

namespace Ralsanex.EepromSections
{
    [Serializable()]
    internal class SizeChecksumEepromSection : BaseEepromSection
    {
        public const int DefaultSectionId = 12288; // 0x3000;

        /// <summary>
        /// Total bytes of header plus payload, as computed in Wrap; Unwrap subtracts the 14 bytes
        /// it has already read to get the payload length.
        /// </summary>
        private UInt16 dataSize;
        private UInt16 totalAvailableSize;
        private UInt16 checksum;
        /// <summary>
        /// Sum over the serialized header itself, taken while this field and checksum were both
        /// zero.
        /// </summary>
        private UInt16 localChecksum;

        /// <summary>
        /// Thrown by the core read and write when the header version is anything other than exactly
        /// 1.0.
        /// </summary>
        [Serializable()]
        public class SizeCheckumEepromSectionIncompatibleVersionException : Exception
        {
            public SizeCheckumEepromSectionIncompatibleVersionException()
                : base() { }
            public SizeCheckumEepromSectionIncompatibleVersionException(String message)
                : base(message) { }
            public SizeCheckumEepromSectionIncompatibleVersionException(String message, Exception inner)
                : base(message, inner) { }
            protected SizeCheckumEepromSectionIncompatibleVersionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
                : base(info, context) { }

            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
            }
        }

        public UInt16 Size
        {
            get { return dataSize; }
            set { this.dataSize = value; }
        }

        public UInt16 TotalAvailable
        {
            get { return totalAvailableSize; }
            set { this.totalAvailableSize = value; }
        }

        public UInt16 LocalChecksum
        {
            get { return localChecksum; }
            set { this.localChecksum = value; }
        }

        public UInt16 Checksum
        {
            get { return checksum; }
            set { this.checksum = value; }
        }

        protected SizeChecksumEepromSection(EepromSectionHeader headerEepromSection)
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
            public Factory() : base(DefaultSectionId, new Version(1, 0)) { }
            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new SizeChecksumEepromSection(headerEepromSection);
            }
        }

        /// <summary>
        /// Common base for IncoherentStreamSizeException and ChecksumException, so callers can
        /// catch both size and checksum failures from Unwrap with one handler.
        /// </summary>
        public class ValidationException : Exception
        {
            public ValidationException()
                : base() { }
            public ValidationException(String message)
                : base(message) { }
            public ValidationException(String message, Exception innerException)
                : base(message, innerException) { }
            protected ValidationException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }

            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
            }
        }
        [Serializable()]
        public class IncoherentStreamSizeException : ValidationException
        {
            public IncoherentStreamSizeException()
                : base() { }
            public IncoherentStreamSizeException(String message)
                : base(message) { }
            public IncoherentStreamSizeException(String message, Exception innerException)
                : base(message, innerException) { }
            protected IncoherentStreamSizeException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }

            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
            }
        }
        [Serializable()]
        public class ChecksumException : ValidationException
        {
            public ChecksumException()
                : base() { }
            public ChecksumException(String message)
                : base(message) { }
            public ChecksumException(String message, Exception innerException)
                : base(message, innerException) { }
            protected ChecksumException(SerializationInfo info, StreamingContext context)
                : base(info, context) { }

            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
            }
        }

        /// <summary>
        /// Reads the whole source from position 0 and returns a new MemoryStream holding the header
        /// followed by a copy of the data. The returned stream is left positioned at its end, so a
        /// caller must rewind it before reading.
        /// </summary>
        public static Stream Wrap(Stream streamToWrap, int totalAvailableSize)
        {
            if (streamToWrap == null)
            {
                throw new ArgumentNullException("stream");
            }
            // The size is stored in a UInt16, so 65535 is the largest total accepted.
            if (totalAvailableSize > UInt16.MaxValue)
            {
                throw new ArgumentOutOfRangeException(String.Format("Maximum totalAvailableSize is limited to {0}", UInt16.MaxValue));
            }

            // Rewinding here makes Length the payload size and lets the checksum read start at the
            // first byte.
            streamToWrap.Position = 0;

            SizeChecksumEepromSection header = GetFactory().CreateNewInstance() as SizeChecksumEepromSection;

            header.dataSize = 0;
            header.totalAvailableSize = (UInt16)totalAvailableSize;
            header.localChecksum = 0;
            header.checksum = 0;

            // This first serialization only measures the header's encoded length; its field values
            // do not matter yet.
            MemoryStream headerStreamToCalc = new MemoryStream();
            header.WriteToStream(headerStreamToCalc);


            // Example: a 100-byte payload with a header that serializes to h bytes needs 100 + h
            // to be no more than totalAvailableSize, or the call throws.
            Int64 streamSize = streamToWrap.Length + headerStreamToCalc.Length;
            if (streamSize > totalAvailableSize)
            {
                throw new ArgumentOutOfRangeException(
                    String.Format("The maximum total available size is limited to <{0}> bytes. Current size would be <{1}>",
                    totalAvailableSize,
                    streamSize));
            }

            // dataSize counts the header as well as the payload.
            header.dataSize = (UInt16)streamSize;

            // Calc the Checksum of the local header
            headerStreamToCalc = new MemoryStream();
            // The header is serialized again so the local checksum covers its final dataSize,
            // while localChecksum and checksum are still zero.
            header.WriteToStream(headerStreamToCalc);
            header.localChecksum = Calc16Checksum(headerStreamToCalc.ToArray(), 0, headerStreamToCalc.Length);



            // Calc the Checksum of the global Stream we need to write
            byte[] streamContent = new byte[streamToWrap.Length];
            streamToWrap.Read(streamContent, 0, (int)streamToWrap.Length);
            // The payload checksum covers only the original bytes, not the header.
            header.checksum = Calc16Checksum(streamContent, 0, streamContent.Length);

            MemoryStream finalStream = new MemoryStream();

            // This third serialization carries all four final values, and it is the one placed in
            // the output.
            header.WriteToStream(finalStream);

            // The earlier Read left the source at its end, so it is rewound before the copy;
            // Int32.MaxValue lets CopyStream copy until the source is exhausted.
            streamToWrap.Position = 0;
            StreamHelper.CopyStream(streamToWrap, finalStream, Int32.MaxValue);

            return finalStream;
        }

        /// <summary>
        /// Reads from the stream's current position, validates the wrapper and returns the parsed
        /// section. The payload comes back through unwrappedStream as a new MemoryStream rewound to
        /// 0, and the source stream is advanced past the bytes read.
        /// </summary>
        public static SizeChecksumEepromSection Unwrap(Stream stream, out Stream unwrappedStream)
        {
            try
            {
                // Wrapper have a theoretical header size of:
                // Section Id = 2 bytes
                // Size = 2 bytes
                // Version = 4 bytes
                const int headerSize = 8;
                byte[] headerData = new byte[14]; // 8 + payload 6

                // A fixed 14 bytes are taken as the prefix; the parsing below works only on this
                // in-memory copy.
                stream.Read(headerData, 0, headerData.Length);

                // Load header data to get wrapper size;
                MemoryStream memoryStream = new MemoryStream(headerData);
                // The header is parsed first, and then the factory reads this section's fields
                // from the rest of the same buffer.
                EepromSectionHeader header = EepromSectionHeader.CreateFromStream(memoryStream);

                SizeChecksumEepromSection sizeChecksumEepromSection = GetFactory().CreateNewInstanceFromStream(header, memoryStream) as SizeChecksumEepromSection;

                // The 16-bit value at offset 2 of the raw bytes must equal headerSize, or the
                // stream is rejected as incoherent. BitConverter reads it in the machine's byte
                // order.
                if (BitConverter.ToUInt16(headerData, 2) != headerSize)
                {
                    throw new IncoherentStreamSizeException();
                }

                // Sums the first ten bytes of the prefix. The result must match the stored
                // LocalChecksum, which Wrap computed with both checksum fields zeroed.
                int checksum = Calc16Checksum(headerData, 0, headerData.Length - 4); // Minus local checksum

                if (checksum != sizeChecksumEepromSection.LocalChecksum)
                {
                    throw new ChecksumException("Local Checksum validation failed.");
                }

                memoryStream = null;

                int currentStreamPosition = (int)stream.Position;
                // Stored size minus header bytes already consumed gives the payload length, e.g. 114 - 14
                // = 100. This holds wherever the wrapper starts in the stream.
                int expectedTrailerSize = sizeChecksumEepromSection.dataSize - headerData.Length;
                int remainingStreamBytes = (int)(stream.Length - stream.Position);

                // The stream must still hold at least the payload length; extra bytes after it are
                // allowed and are left unread.
                if (expectedTrailerSize > remainingStreamBytes)
                {
                    throw new IncoherentStreamSizeException(String.Format("Stream does not contains enough data. Expecting at least: <{0}> bytes, Actual remaining bytes: <{1}>",
                        expectedTrailerSize,
                        remainingStreamBytes));
                }

                // We proceed in memory for any data
                byte[] wrappedStreamData = new byte[expectedTrailerSize];
                int readStreamBytes = stream.Read(wrappedStreamData, 0, expectedTrailerSize);

                // Only the bytes actually returned by Read are summed and copied.
                ushort calculatedChecksum = Calc16Checksum(wrappedStreamData, 0, readStreamBytes);

                if (calculatedChecksum != sizeChecksumEepromSection.Checksum)
                {
                    throw new ChecksumException("Wrapped stream Checksum validation failed");
                }

                // The payload is returned in its own MemoryStream, so it stays readable after the
                // source stream is closed.
                unwrappedStream = new MemoryStream(expectedTrailerSize);
                unwrappedStream.Write(wrappedStreamData, 0, readStreamBytes);
                unwrappedStream.Position = 0;

                return sizeChecksumEepromSection;

            }
            catch (ValidationException exception)
            {
                throw exception;
            }
        }

        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            // Unlike the other sections, only exactly version 1.0 is accepted here, and the
            // failure uses this class's own exception type.
            if (HeaderSection.CurrentVersion != new Version(1, 0))
            {
                throw new SizeCheckumEepromSectionIncompatibleVersionException();
            }

            EepromDataReader reader = new EepromDataReader(inputStream);

            // Four 16-bit fields in this order: dataSize, totalAvailableSize, localChecksum,
            // checksum. The write below uses the same order.
            this.dataSize = reader.ReadUInt16();
            this.totalAvailableSize = reader.ReadUInt16();
            this.localChecksum = reader.ReadUInt16();
            this.checksum = reader.ReadUInt16();
        }

        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
            if (HeaderSection.UpgradeVersion != new Version(1, 0))
            {
                throw new SizeCheckumEepromSectionIncompatibleVersionException();
            }

            EepromDataWriter writer = new EepromDataWriter(outputStream);

            writer.WriteUInt16(this.dataSize);
            writer.WriteUInt16(this.totalAvailableSize);
            writer.WriteUInt16(this.localChecksum);
            writer.WriteUInt16(this.checksum);
        }

        /// <summary>
        /// Adds the first min(buffer length, sizeToProcess) bytes to the starting value in 16-bit
        /// arithmetic, so in the default unchecked context the sum wraps at 65536. For example,
        /// 0xFF + 0xFF + 0x03 from 0 gives 0x0201, and 300 bytes of 0xFF give 76500 - 65536 =
        /// 10964.
        /// </summary>
        private static UInt16 Calc16Checksum(Byte[] buffer, UInt16 checksum, Int64 sizeToProcess)
        {
            Int64 cputilSize= Math.Min(buffer.LongLength, sizeToProcess);

            for (int i = 0; i < cputilSize; i++)
            {
                checksum += buffer[i];
            }

            return checksum;
        }
    }
}
