using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Ralsanex.EepromSections
{
    /// <summary>
    /// Helper class for generic section objects. To help writing data to streams.
    /// </summary>
    [Serializable]
    public class EepromDataWriter
    {
        /// <summary>
        /// Excpetion class for the helper write methods.
        /// </summary>
        [Serializable]
        public class DataWriterIOException : IOException
        {
            /// <summary>
            /// Default constructor.
            /// </summary>
            public DataWriterIOException()
                : base()
            {
            }

            /// <summary>
            /// Supported constructor. Builds a new exception object with a message specifying what error happened.
            /// </summary>
            /// <param name="message">Specifies the exception description.</param>
            public DataWriterIOException(string message)
                : base(message)
            {
            }

            /// <summary>
            /// Inner exception constructor.
            /// </summary>
            /// <param name="message">Specifies the exception description.</param>
            /// <param name="innerException">Specifies the inner exception object.</param>
            public DataWriterIOException(string message, Exception innerException)
                : base(message, innerException)
            {
            }

            /// <summary>
            /// Constructor only used for deserializing exception objects. Normally not used.
            /// </summary>
            /// <param name="info">Serialization info object.</param>
            /// <param name="context">Serialization context object.</param>
            protected DataWriterIOException(SerializationInfo info, StreamingContext context)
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
        /// Delegate for writing custom generic objects.
        /// </summary>
        /// <typeparam name="T">The generic type used as custom objects.</typeparam>
        /// <param name="obj">The object instance to use it for writing.</param>
        /// <param name="writer">The reference of the EepromDataWriter, in whose context the write process takes place.</param>
        public delegate void WriteObjectDelegate<T>(T obj, EepromDataWriter writer);

        /// <summary>
        /// Target stream.
        /// </summary>
        private Stream stream;

        /// <summary>
        /// Ctors the EepromDataWriter class with the target stream.
        /// </summary>
        /// <param name="stream">Target stream object.</param>
        public EepromDataWriter(Stream stream)
        {
            // A null stream is rejected here, so every later write can assume a stream exists.
            if (stream == null)
            {
                throw new ArgumentNullException();
            }

            this.stream = stream;
        }

        /// <summary>
        /// Writes a single byte to the target stream.
        /// </summary>
        /// <param name="value">Source single byte object.</param>
        public void WriteByte(byte value)
        {
            this.stream.WriteByte(value);
        }

        /// <summary>
        /// Writes a single signed byte to the target stream.
        /// </summary>
        /// <param name="value">Source signed byte value.</param>
        public void WriteSByte(sbyte value)
        {
            // The cast keeps the two's-complement bit pattern, so -1 is written as 0xFF and
            // ReadSByte restores it.
            this.stream.WriteByte((byte)value);
        }

        /// <summary>
        /// Writes a 16 bit long unsgned value to the stream.
        /// </summary>
        /// <param name="value">Source 16 bit long integer value.</param>
        public void WriteUInt16(ushort value)
        {
            // BitConverter writes in the machine's byte order; the reader decodes with the same
            // convention.
            this.WriteBuffer(BitConverter.GetBytes(value));
        }

        /// <summary>
        /// Writes a 16 bit long signed value to the stream.
        /// </summary>
        /// <param name="value">Source 16 bit long signed integer value.</param>
        public void WriteInt16(Int16 value)
        {
            this.WriteBuffer(BitConverter.GetBytes(value));
        }

        /// <summary>
        /// Writes a 64 bit long floating point value to the stream.
        /// </summary>
        /// <param name="value">Source 64 bit long floating point value.</param>
        public void WriteDouble(double value)
        {
            this.WriteBuffer(BitConverter.GetBytes(value));
        }

        /// <summary>
        /// Writes a set of custom objects to the stream using a custom delegate.
        /// </summary>
        /// <typeparam name="T">The object type.</typeparam>
        /// <param name="objectList">Source object list.</param>
        /// <param name="writeObject">The custom delegate for write objects into the stream. It includes the actual object to write 
        /// and a reference of the EepromDataWriter, in whose context the write process takes place.</param>
        public void WriteObjectList<T>(List<T> objectList, WriteObjectDelegate<T> writeObject)
        {
            if (objectList == null)
            {
                throw new ArgumentNullException();
            }

            if (writeObject == null)
            {
                throw new ArgumentNullException();
            }

            // The count must fit in the single-byte prefix that ReadObjectList expects, so lists
            // longer than 255 are rejected before anything is written.
            if (objectList.Count > byte.MaxValue)
            {
                throw new ArgumentOutOfRangeException(string.Format("Maximum object list size is <{0}>. Current list size <{1}>", byte.MaxValue, objectList.Count));
            }

            // The count is written before the items, so a delegate that throws partway leaves a
            // count that does not match the items on the stream.
            this.WriteByte((byte)objectList.Count);

            for (int i = 0; i < objectList.Count; i++)
            {
                writeObject.Invoke(objectList[i], this);
            }
        }

        /// <summary>
        /// Writes a standard string object to the stream.
        /// </summary>
        /// <param name="value">The string object to write.</param>
        public void WriteString(string value)
        {
            // A null string is stored as an empty string with length 2, not as the zero length
            // that ReadString maps to string.Empty; both read back as empty.
            if (value == null)
            {
                value = string.Empty;
            }

            byte[] valueBytes = Encoding.Unicode.GetBytes(value);

            // The two extra bytes account for the terminator written below, which is the same
            // value ReadString subtracts.
            int requiredSize = valueBytes.Length + 2;

            // The limit is 65535 total bytes including the terminator, which allows up to 32766
            // UTF-16 characters.
            if (requiredSize > ushort.MaxValue)
            {
                throw new DataWriterIOException(string.Format("String length cannot be stored within a ushort value. Current string length: <{0}>", value.Length));
            }

            this.WriteUInt16((ushort)requiredSize);
            this.WriteBuffer(valueBytes);

            // Add string terminator double ZERO.
            this.WriteBuffer(new byte[2]);
        }

        /// <summary>
        /// Write a standard date object to the stream.
        /// </summary>
        /// <param name="value">The date object to write.</param>
        public void WriteDate(DateTime value)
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

            if (value.Year < 1980)
            {
                // Only years from 1980 on fit the offset encoding. The upper bound is not checked
                // here: years after 2107 overflow the seven-bit field when cast to ushort.
                throw new ArgumentOutOfRangeException("Date lower than 1980 are not supported.");
            }

            // =================================================================================
            // WORD wDosDate;                The day of the month (1-31)
            //   1    4                      
            // MSB... LSB
            // YYYY YYYM
            // MMMd dddd
            //
            // wDosDate += (wYear-1980)<<9;
            // wDosDate += wMonth<<5;
            // wDosDate += wDay;
            // =================================================================================

            ushort dosDate = 0;

            // The time of day is dropped; only year, month and day are stored.
            dosDate = (ushort)((value.Year - 1980) << 9);
            dosDate = (ushort)(dosDate | (value.Month << 5));
            // Example: 2017-01-01 packs as (37<<9)|(1<<5)|1 = 0x4A21.
            dosDate = (ushort)(dosDate | value.Day);

            this.WriteUInt16(dosDate);
        }

        /// <summary>
        /// Writes a byte array to the stream.
        /// </summary>
        /// <param name="value">The byte array to write.</param>
        public void WriteByteArray(byte[] value)
        {
            if (value == null)
            {
                value = new byte[0];
            }

            // The length is cast to ushort without a range check, so the prefix is only correct
            // for arrays up to 65535 bytes.
            this.WriteUInt16((ushort)value.Length);
            this.WriteBuffer(value);
        }

        /// <summary>
        /// Writes a byte array to the stream, the byte array length is stored within a byte value.
        /// </summary>
        /// <param name="value">The byte array to write.</param>
        public void WriteByteArray8(byte[] value)
        {
            if (value == null)
            {
                value = new byte[0];
            }

            // The length must fit in the one-byte prefix that ReadByteArray8 expects.
            if (value.Length > byte.MaxValue)
            {
                throw new DataWriterIOException(string.Format("Buffer length cannot be stored within a byte value. Current byte length: <{0}>", value.Length));
            }

            this.WriteByte((byte)value.Length);
            this.WriteBuffer(value);
        }

        /// <summary>
        /// Special helper method for writing buffered byte values to the stream.
        /// </summary>
        /// <param name="buffer">Source byte buffer.</param>
        private void WriteBuffer(byte[] buffer)
        {
            try
            {
                this.stream.Write(buffer, 0, buffer.Length);
            }
            catch (Exception ex)
            {
                // All stream write failures surface as DataWriterIOException with the original
                // exception nested inside.
                throw new DataWriterIOException("An unexpected exception occurred while writing to the stream.", ex);
            }
        }
    }
}
