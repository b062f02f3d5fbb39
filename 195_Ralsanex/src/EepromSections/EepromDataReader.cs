/*
 * Decodes the EEPROM binary format from a stream, one value at a time, in exactly the order the
 * caller asks for. Every read goes through ReadBuffer, which insists on the full byte count and
 * turns a short read or a stream failure into DataReaderIOException. Multi-byte numbers use
 * BitConverter, so they follow the machine's byte order. Strings, byte arrays and lists carry a
 * length prefix that is read first and decides how many bytes follow. The stream position is the
 * only state, so a section must call the read methods in the same order its matching writer used.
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
    internal class EepromDataReader
    {
        /// <summary>
        /// Shared cursor: each read advances this stream's position, and list callbacks read
        /// through this same reader, so they continue from the same place.
        /// </summary>
        private Stream stream;

        public EepromDataReader(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException();
            }

            this.stream = stream;
        }

        public byte ReadByte()
        {
            const int byteCount = 1;
            byte[] bytes = ReadBuffer(byteCount);

            return bytes[0];
        }

        public sbyte ReadSByte()
        {
            byte data = ReadByte();

            // Reinterprets the bit pattern, so a stored 0xFF comes back as -1.
            return (sbyte)data;
        }

        public Int16 ReadInt16()
        {
            const int ushortSize = 2;
            byte[] buffer = ReadBuffer(ushortSize);
            // Two bytes in machine byte order, matching BitConverter.GetBytes in the writer.
            Int16 value = BitConverter.ToInt16(buffer, 0);

            return value;
        }

        public UInt16 ReadUInt16()
        {
            const int ushortSize = 2;
            byte[] buffer = ReadBuffer(ushortSize);
            UInt16 value = BitConverter.ToUInt16(buffer, 0);

            return value;
        }

        public double ReadDouble()
        {
            const int doubleSize = 8;
            byte[] buffer = ReadBuffer(doubleSize);
            double value = BitConverter.ToDouble(buffer, 0);

            return value;
        }

        public delegate T ReadObjectDelegate<T>(EepromDataReader reader);
        /// <summary>
        /// Reads a one-byte element count from 0 to 255, then calls readObject that many times. It
        /// passes this reader, so each element is read from the current position. A count of 0
        /// gives an empty list and reads nothing more.
        /// </summary>
        public List<T> ReadObjectList<T>(ReadObjectDelegate<T> readObject)
        {
            if (readObject == null)
            {
                throw new ArgumentNullException();
            }

            List<T> objectList = new List<T>();
            byte numberOfObjectInList = ReadByte();

            for (int i = 0; i < numberOfObjectInList; i++)
            {
                T obj = readObject(this);
                objectList.Add(obj);
            }

            return objectList;
        }

        public string ReadString()
        {
            // The prefix counts the UTF-16 text bytes plus a two-byte terminator. For example,
            // "AB" is stored as 6: 4 text bytes, then 2 terminator bytes. A prefix of 0 returns an
            // empty string without reading further. The writer stores an empty string as 2, which
            // reads zero text bytes and then the terminator.
            UInt16 stringByteCount = ReadUInt16();

            if (stringByteCount == 0)
            {
                return string.Empty;
            }

            const int stringTerminatorByteCount = 2;
            int stringLength = stringByteCount - stringTerminatorByteCount;
            byte[] buffer = ReadBuffer(stringLength);

            // read string terminator
            ReadBuffer(stringTerminatorByteCount);
            
            // Encoding.Unicode is UTF-16 little-endian, two bytes per code unit.
            string value = Encoding.Unicode.GetString(buffer, 0, stringLength);
            return value;
        }

        public DateTime ReadDate()
        {
            // The 16-bit word holds the year offset from 1980 in bits 15-9, the month in bits 8-5
            // and the day in bits 4-0. For example, 0x586F gives offset 0x2C = 44, month (0x0060
            // >> 5) = 3 and day 0x0F = 15.
            UInt16 dateWord = ReadUInt16();

            int year = dateWord >> 9;
            int month = (dateWord & 0x01E0) >> 5;
            int day = dateWord & 0x001F;
            
            year = year + 1980;

            // A month of 0, a day of 0 or a day past the month's end makes DateTime throw. That
            // exception is rewrapped with the raw word in hex.
            try
            {
                return new DateTime(year, month, day);
            }
            catch (ArgumentOutOfRangeException exception)
            {
                throw new DataReaderIOException(string.Format("Encoded date out of range. WORD data: <{0:x4}>", dateWord), exception);
            }
        }

        /// <summary>
        /// 16-bit length prefix, so up to 65535 bytes follow. A prefix of 0 returns an empty array.
        /// </summary>
        public byte[] ReadByteArray()
        {
            UInt16 byteCount = ReadUInt16();
            byte[] buffer = ReadBuffer(byteCount);

            return buffer;
        }

        /// <summary>
        /// Same as ReadByteArray but with an 8-bit prefix, so at most 255 bytes.
        /// </summary>
        public byte[] ReadByteArray8()
        {
            byte byteCount = ReadByte();
            byte[] buffer = ReadBuffer(byteCount);

            return buffer;
        }
        
        private byte[] ReadBuffer(int length)
        {
            byte[] data = new byte[length];
            try
            {
                // This single Read call must deliver every requested byte. Fewer, including 0 at
                // end of stream, raises DataReaderIOException.
                int bytesRead = stream.Read(data, 0, data.Length);

                if (bytesRead < data.Length)
                {
                    throw new DataReaderIOException(string.Format("Cannot read required byte size from the stream. Expected byte count: <{0}>, Read byte count: <{1}>", length, bytesRead));
                }
            }
            catch (Exception exception)
            {
                // Every failure inside the try, including the short-read exception thrown just
                // above, leaves here wrapped, with the original as the inner exception.
                throw new DataReaderIOException("An error occurred while reading from the stream.", exception);
            }

            return data;
        }

        /// <summary>
        /// Signals truncated or unreadable input. It derives from IOException, so callers can catch
        /// it together with other I/O errors.
        /// </summary>
        public class DataReaderIOException : IOException
        {
            protected DataReaderIOException(SerializationInfo info, StreamingContext context)
                : base(info, context)
            { }

            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
            }

            public DataReaderIOException()
            {
            }

            public DataReaderIOException(string message)
                : base(message)
            {
            }

            public DataReaderIOException(string message, Exception innerException)
                : base(message, innerException)
            {
            }
        }
    }
}
