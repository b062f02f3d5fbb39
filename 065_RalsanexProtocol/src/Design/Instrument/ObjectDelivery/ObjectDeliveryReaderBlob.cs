/*
 * Reads primitive values one after another from a byte array through a single cursor, which each
 * read advances by the size of the value. SetBlob must be called before any read. It replaces the
 * array and resets both the cursor and the marker to zero. SetMarker and
 * GetNumberOfBytesReadSinceMarker measure how many bytes a section consumed. Multi-byte values go
 * through BitConverter, so their byte order is the machine's. Reading past the end of the array
 * throws.
 */
using System;
using System.Text;

namespace Ralsanex.Protocol.Design.Instrument.ObjectDelivery
{
    [Serializable()]
    public partial class ObjectDeliveryReaderBlob : IObjectDeliveryReader
    {
        byte[] m_blob = null;
        /// <summary>
        /// Index of the next byte to read.
        /// </summary>
        int m_currentOffset = 0;
        /// <summary>
        /// Cursor position saved by SetMarker.
        /// </summary>
        int m_markerOffset = 0;
        
        public ObjectDeliveryReaderBlob()
        {
        }

        public void SetBlob(byte[] blob)
        {
            m_blob = blob;
            m_currentOffset = 0;
            m_markerOffset = 0;
        }

        #region IObjectDeliveryReader Members

        public byte ReadByte()
        {
            byte ret = m_blob[m_currentOffset];
            m_currentOffset++;
            return ret;
        }

        public bool ReadBool()
        {
            // BitConverter.ToBoolean reads one byte, and any nonzero value is true.
            bool ret = BitConverter.ToBoolean(m_blob, m_currentOffset);
            m_currentOffset++;
            return ret;
        }

        public ushort ReadUInt16()
        {
            ushort ret = BitConverter.ToUInt16(m_blob, m_currentOffset);
            m_currentOffset += 2;
            return ret;
        }

        public short ReadInt16()
        {
            short ret = BitConverter.ToInt16(m_blob, m_currentOffset);
            m_currentOffset += 2;
            return ret;
        }

        public uint ReadUInt32()
        {
            uint ret = BitConverter.ToUInt32(m_blob, m_currentOffset);
            m_currentOffset += 4;
            return ret;
        }

        public int ReadInt32()
        {
            int ret = BitConverter.ToInt32(m_blob, m_currentOffset);
            m_currentOffset += 4;
            return ret;
        }

        public ulong ReadUInt64()
        {
            ulong ret = BitConverter.ToUInt64(m_blob, m_currentOffset);
            m_currentOffset += 8;
            return ret;
        }

        public long ReadInt64()
        {
            long ret = BitConverter.ToInt64(m_blob, m_currentOffset);
            m_currentOffset += 8;
            return ret;
        }

        public double ReadDouble()
        {
            double ret = BitConverter.ToDouble(m_blob, m_currentOffset);
            m_currentOffset += 8;
            return ret;
        }

        public string ReadString()
        {
            byte[] strBytes = ReadByteArray();
            // ASCII decoding turns any byte above 127 into '?'.
            return Encoding.ASCII.GetString(strBytes, 0, strBytes.Length);
        }

        public Guid ReadGuid()
        {
            byte[] bytesGuid = ReadByteArray();
            // The Guid constructor needs exactly 16 bytes and throws ArgumentException otherwise.
            return new Guid(bytesGuid);
        }

        public void SkipBytes(int nbBytesToSkip)
        {
            // Moves the cursor without reading; skipped bytes still count toward the bytes read
            // since the marker.
            m_currentOffset += nbBytesToSkip;
        }

        public void SetMarker()
        {
            m_markerOffset = m_currentOffset;
        }

        public int GetNumberOfBytesReadSinceMarker()
        {
            // Example: SetMarker at offset 10, then ReadInt32 and ReadDouble leave the cursor at
            // 22, so this returns 12.
            return (m_currentOffset - m_markerOffset);
        }
        #endregion
    }
}
