/*
 * Encodes values into the EEPROM binary format as the mirror of EepromDataReader: each Write
 * method emits exactly the bytes that the same-named Read method consumes. Numbers go through
 * BitConverter in machine byte order. Variable-length values are preceded by a length prefix whose
 * width caps their size. The string, list and 8-bit array limits are checked before anything is
 * written, so a rejected value leaves the stream untouched. Buffered writes pass through
 * WriteBuffer, which wraps stream failures in DataWriterIOException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using System.IO;
using System.Runtime.Serialization;

namespace Ralsanex.EepromSections
{
    [Serializable]
    internal class EepromDataWriter
    {
        /// <summary>
        /// Destination for every write; list callbacks receive this writer, so their bytes land at
        /// the same position.
        /// </summary>
        private Stream stream;

        public EepromDataWriter(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException();
            }

            this.stream = stream;
        }

        public void WriteByte(byte value)
        {
            // Single-byte writes call the stream directly, so stream exceptions from them reach
            // the caller unwrapped.
            stream.WriteByte(value);
        }

        public void WriteSByte(sbyte value)
        {
            stream.WriteByte((byte)value);
        }

        public void WriteUInt16(UInt16 value)
        {
            byte[] buffer = BitConverter.GetBytes(value);
            WriteBuffer(buffer);
        }

        public void WriteInt16(Int16 value)
        {
            byte[] buffer = BitConverter.GetBytes(value);
            WriteBuffer(buffer);
        }

        public void WriteDouble(double value)
        {
            byte[] buffer = BitConverter.GetBytes(value);
            WriteBuffer(buffer);
        }

        public delegate void WriteObjectDelegate<T>(T obj, EepromDataWriter writer);
        /// <summary>
        /// Writes a one-byte count, then each element through writeObject. A list longer than 255
        /// is rejected before the count is written, so no partial list reaches the stream.
        /// </summary>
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

            if (objectList.Count > Byte.MaxValue)
            {
                throw new ArgumentOutOfRangeException(string.Format("Maximum object list size is <{0}>. Current list size <{1}>", Byte.MaxValue, objectList.Count));
            }
            this.WriteByte((byte)objectList.Count);
            for (int i = 0; i < objectList.Count; i++)
            {
                writeObject(objectList[i], this);
            }
        }

        public void WriteString(string value)
        {
            if (value == null)
            {
                // Null is stored the same as an empty string: a prefix of 2 followed by just the
                // terminator.
                value = string.Empty;
            }

            const int stringTerminatorByteCount = 2;

            byte[] buffer = Encoding.Unicode.GetBytes(value);
            // The prefix counts the UTF-16 bytes plus the terminator; "AB" gives 4 + 2 = 6. Any
            // string whose encoding exceeds 65533 bytes is refused.
            int stringByteCount = buffer.Length + stringTerminatorByteCount;

            if (stringByteCount > UInt16.MaxValue)
            {
                throw new DataWriterIOException(string.Format("String length cannot be stored within a ushort value. Current string length: <{0}>", value.Length));
            }

            this.WriteUInt16((ushort)stringByteCount);
            WriteBuffer(buffer);

            // Write String terminator 
            byte[] terminator = new byte[stringTerminatorByteCount];
            // Two zero bytes, which the reader skips after the text.
            WriteBuffer(terminator);
        }

        public void WriteDate(DateTime value)
        {
            // The year is stored as a 7-bit offset from 1980, so earlier years have no encoding.
            if (value.Year < 1980)
            {
                throw new ArgumentOutOfRangeException("Date lower than 1980 are not supported.");
            }

            UInt16 dateWord = 0;
            // Puts the year offset into bits 15-9, the month into bits 8-5 and the day into bits
            // 4-0. For example, offset 44, month 3 and day 15 give 0x5800 | 0x0060 | 0x000F =
            // 0x586F.
            dateWord = (UInt16)((value.Year - 1980) << 9);
            dateWord = (UInt16)(dateWord | (value.Month << 5));
            dateWord = (UInt16)(dateWord | value.Day);

            WriteUInt16(dateWord);
        }
        
        /// <summary>
        /// Writes a 16-bit length prefix and then the raw bytes; ReadByteArray reads them back.
        /// </summary>
        public void WriteByteArray(byte[] value)
        {
            if (value == null)
            {
                // Null becomes a zero-length array, written as a prefix of 0 with no data after
                // it.
                value = new byte[] { };
            }

            WriteUInt16((UInt16)value.Length);
            WriteBuffer(value);
        }

        public void WriteByteArray8(byte[] value)
        {
            if (value == null)
            {
                value = new byte[] { };
            }

            // The 8-bit prefix holds at most 255, and this is checked before any byte is written.
            if (value.Length > 255)
            {
                throw new DataWriterIOException(string.Format("Buffer length cannot be stored within a byte value. Current byte length: <{0}>", value.Length));
            }

            WriteByte((byte)value.Length);
            WriteBuffer(value);
        }
        

        private void WriteBuffer(byte[] buffer)
        {
            try
            {
                stream.Write(buffer, 0, buffer.Length);
            }
            catch (Exception exception)
            {
                // Any stream failure surfaces as DataWriterIOException, with the original as the
                // inner exception.
                throw new DataWriterIOException("An unexpected exception occurred while writing to the stream.", exception);
            }
        }
        
        /// <summary>
        /// Raised for values that cannot be encoded and for wrapped stream failures. It is an
        /// IOException, so it can be handled alongside other I/O errors.
        /// </summary>
        public class DataWriterIOException : IOException
        {
            protected DataWriterIOException(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }

            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
            }

            public DataWriterIOException()
            {
            }

            public DataWriterIOException(string message)
                : base(message)
            {
            }

            public DataWriterIOException(string message, Exception innerException)
                : base(message, innerException)
            {
            }
        }
    }
}
