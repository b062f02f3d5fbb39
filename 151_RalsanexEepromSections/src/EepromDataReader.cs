using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Ralsanex.EepromSections
{
    /// <summary>
    /// It is a helper class for custom EEPROM section implementations. It helps to read the stream objects.
    /// </summary>
    [Serializable]
    public class EepromDataReader
    {
        /// <summary>
        /// Class for data reader specific exceptions.
        /// </summary>
        public class DataReaderIOException : IOException
        {
            /// <summary>
            /// Default constructor.
            /// </summary>
            public DataReaderIOException()
                : base()
            {
            }

            /// <summary>
            /// Creates a new exception with a predefined message description.
            /// </summary>
            /// <param name="message">The exception description message.</param>
            public DataReaderIOException(string message)
                : base(message)
            {
            }

            /// <summary>
            /// Inner exception constructor.
            /// </summary>
            /// <param name="message">The description exception message.</param>
            /// <param name="innerException">The wrapped exception object.</param>
            public DataReaderIOException(string message, Exception innerException)
                : base(message, innerException)
            {
            }

            /// <summary>
            /// Constructor only used for deserializing exception objects. Normally not used.
            /// </summary>
            /// <param name="info">Serialization info object.</param>
            /// <param name="context">Serialization context object.</param>
            protected DataReaderIOException(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }

            /// <summary>
            /// Used for serializing the exception object into a stream or other serialization info object.
            /// </summary>
            /// <param name="info">Serialization info object.</param>
            /// <param name="context">Serialization context object.</param>
            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
            }
        }

        /// <summary>
        /// Because standard read methods do not support custom objects, we use this delegate for managing custom objects.
        /// </summary>
        /// <typeparam name="T">The object type.</typeparam>
        /// <param name="reader">The reader.</param>
        /// <returns>The generic type readed from stream.</returns>
        public delegate T ReadObjectDelegate<T>(EepromDataReader reader);

        /// <summary>
        /// Stream is read from.
        /// </summary>
        private Stream stream;

        /// <summary>
        /// Constructor that intializes the object with the input stream.
        /// </summary>
        /// <param name="stream">Source stream for reading.</param>
        public EepromDataReader(Stream stream)
        {
            // A null stream is rejected here, so every later read can assume a stream exists.
            if (stream == null)
            {
                throw new ArgumentNullException();
            }

            this.stream = stream;
        }

        /// <summary>
        /// Helper method for reading a single byte from the input stream.
        /// </summary>
        /// <returns>Returns the readed byte from the input stream.</returns>
        public byte ReadByte()
        {
            // Every typed read goes through ReadBuffer, so a short stream surfaces as
            // DataReaderIOException rather than as a partial value.
            return this.ReadBuffer(1)[0];
        }

        /// <summary>
        /// Helper method for reading a single signed byte from the input stream.
        /// </summary>
        /// <returns>Returns the readed signed byte from the input stream.</returns>
        public sbyte ReadSByte()
        {
            return (sbyte)this.ReadByte();
        }

        /// <summary>
        /// Helper method for reading a 16 bit long signed integer from the input stream.
        /// </summary>
        /// <returns>Returns the readed signed 16 bit long integer from the input stream.</returns>
        public Int16 ReadInt16()
        {
            // BitConverter uses the machine's byte order, so the stored layout matches whatever
            // EepromDataWriter produced on a machine with the same endianness.
            return BitConverter.ToInt16(this.ReadBuffer(2), 0);
        }

        /// <summary>
        /// Helper method for reading a 16 bit long unsigned integer from the input stream.
        /// </summary>
        /// <returns>Returns the readed unsigned 16 bit long integer from the input stream.</returns>
        public UInt16 ReadUInt16()
        {
            return BitConverter.ToUInt16(this.ReadBuffer(2), 0);
        }

        /// <summary>
        /// Helper method for reading a 64 bit long floating point from the input stream.
        /// </summary>
        /// <returns>Returns the readed 64 bit long floating point from the input stream.</returns>
        public double ReadDouble()
        {
            // Eight bytes are consumed, matching the eight written by WriteDouble.
            return BitConverter.ToDouble(this.ReadBuffer(8), 0);
        }

        /// <summary>
        /// Helper method for reading a set of custom objects from the input stream using a custom delegate.
        /// </summary>
        /// <typeparam name="T">The object type.</typeparam>
        /// <param name="readObject">The delegate that implements the object read operation.</param>
        /// <returns>Returns the list of objects readed from the input stream.</returns>
        public List<T> ReadObjectList<T>(ReadObjectDelegate<T> readObject)
        {
            // The delegate is checked before the count byte is read, so a null delegate leaves the
            // stream position unchanged.
            if (readObject == null)
            {
                throw new ArgumentNullException();
            }

            List<T> result = new List<T>();
            // The item count is a single byte, so a list holds at most 255 items; a count of zero
            // returns an empty list.
            byte numberOfItems = this.ReadByte();

            for (int i = 0; i < numberOfItems; i++)
            {
                // Each item is read by the caller's delegate with this same reader, so it must
                // consume exactly the bytes its writer produced.
                T obj = readObject.Invoke(this);
                result.Add(obj);
            }

            return result;
        }

        /// <summary>
        /// Helper method for reading a standard string object from the input stream.
        /// </summary>
        /// <returns>The string object readed from the stream.</returns>
        public string ReadString()
        {
            // The stored length includes the two terminator bytes, as WriteString writes it; zero
            // is treated as an empty string with no terminator.
            UInt16 encodedByteLength = this.ReadUInt16();

            if (encodedByteLength == 0)
            {
                return string.Empty;
            }

            // For example, "AB" is stored with length 6: four UTF-16 bytes plus the two-byte
            // terminator, giving 4 payload bytes here. A stored length of 1 would give -1 and fail
            // in ReadBuffer.
            int byteLength = encodedByteLength - 2;

            byte[] stringBytes = this.ReadBuffer(byteLength);

            // Read the string terminator double ZERO null bytes. Used MSDN as source.
            this.ReadBuffer(2);

            // Encoding.Unicode is UTF-16 little-endian, the same encoding WriteString uses.
            return Encoding.Unicode.GetString(stringBytes, 0, byteLength);
        }

        /// <summary>
        /// Helper method for reading a standard date object from the inputs stream.
        /// </summary>
        /// <returns>Returns the date object read from the stream.</returns>
        public DateTime ReadDate()
        {
            #region FAT file system compatible date format documentation

            // The DosDateTime member is a 32-bit value containing the date and time when the time was last modified. 
            // This value is valid only for files copied from a .CAB. 
            // The time is a packed 32-bit value with the following format. 
            // Date
            // Windows Embedded CE implements MS-DOS standard date/time bit fields as defined below, so this member specifies 2-second increments.
            //  Value 	    Description
            // 	 0x0000    	Set the last-write date and time of the file to the current date and time.
            // 	Bits 	Contents
            // 	0-4 	Day of the month (1–31).
            // 	5-8 	Month (1 = January, 2 = February, and so on).
            // 	9-15 	Year offset from 1980 (add 1980 to get actual year).
            // Time
            // Windows Embedded CE implements MS-DOS standard date/time bit fields as defined below, so this member specifies 2-second increments.
            // Value 	Description
            //   0x0000 	Set the last-write date and time of the file to the current date and time.
            // Bits 	Contents
            // 0-4 		Second divided by 2.
            // 5-10 	Minute (0–59).
            // 11-15 	Hour (0–23 on a 24-hour clock).
            // 
            // http://msdn.microsoft.com/en-us/library/system.io.file.setcreationtimeutc.aspx
            // http://msdn.microsoft.com/en-us/library/windows/desktop/ee831825(v=vs.85).aspx
            #endregion

            ushort encodedDate = this.ReadUInt16();

            // Bits 9-15 carry the year offset from 1980, bits 5-8 the month and bits 0-4 the day.
            int year = encodedDate >> 9;
            // Example: 0x4A21 gives offset 37 (year 2017), month 1 and day 1.
            int month = (encodedDate & 0x01E0) >> 5;
            int day = encodedDate & 0x001F;

            // First up, year needs to offset 1980 at MSDN.
            year += 1980;

            // Month or day values of zero, or values beyond the calendar, make DateTime throw;
            // that error is rewrapped with the raw word for diagnosis.
            try
            {
                return new DateTime(year, month, day);
            }
            catch (ArgumentOutOfRangeException aoorEx)
            {
                throw new DataReaderIOException(string.Format("Encoded date out of range. WORD data: <{0:x4}>", encodedDate), aoorEx);
            }
        }

        /// <summary>
        /// Reads a byte array from the input stream.
        /// </summary>
        /// <returns>Returns the readed byte array.</returns>
        public byte[] ReadByteArray()
        {
            // The length prefix is a 16-bit word, so arrays up to 65535 bytes can be read.
            ushort length = this.ReadUInt16();

            return this.ReadBuffer(length);
        }

        /// <summary>
        /// Reads a byte array from the input stream, the byte array length is stored within a byte value.
        /// </summary>
        /// <returns>Returns the readed byte array.</returns>
        public byte[] ReadByteArray8()
        {
            // The length prefix is a single byte, so arrays up to 255 bytes can be read.
            byte length = this.ReadByte();

            return this.ReadBuffer(length);
        }

        /// <summary>
        /// Special helper method for the buffered Stream read operation.
        /// </summary>
        /// <param name="length">The number of bytes to be read from the input stream.</param>
        /// <returns>The readed buffer from the input stream.</returns>
        private byte[] ReadBuffer(int length)
        {
            // A zero length yields an empty array, and the read that follows returns at once.
            byte[] buffer = new byte[length];

            try
            {
                // A single Read call is made; a stream that returns fewer bytes than requested,
                // even when more would follow, is treated as an error.
                int readByteCount = this.stream.Read(buffer, 0, buffer.Length);

                if (readByteCount < buffer.Length)
                {
                    throw new DataReaderIOException(string.Format("Cannot read required byte size from the stream. Expected byte count: <{0}>, Read byte count: <{1}>", length, readByteCount));
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the short-read exception raised just above, is wrapped
                // again, so callers always see DataReaderIOException with the cause nested inside.
                throw new DataReaderIOException("An error occurred while reading from the stream.", ex);
            }

            return buffer;
        }
    }
}
