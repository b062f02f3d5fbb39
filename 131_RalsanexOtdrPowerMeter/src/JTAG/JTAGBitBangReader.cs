/*
 * Turns sample bytes read from a stream into 8-, 16- and 20-bit values. Each read method flushes
 * the stream, fills a buffer with one byte per bit through ReadFully, and keeps only bit 0 of each
 * byte, with the first byte read becoming the most significant bit. The sample counts 8, 16 and 20
 * match the shift widths of JTAGBitBangWriter. The reader never closes the stream it was given;
 * Dispose only sets a flag, after which every read throws ObjectDisposedException.
 */
using System;
using System.IO;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    internal class JTAGBitBangReader : IDisposable
    {
        #region Private fields & constants

        private bool disposed;
        private Stream stream;

        #endregion // Private fields & constants
        
        #region Constructors & Dispose

        public JTAGBitBangReader( Stream stream )
        {
            this.stream = stream;
        }

        public void Dispose()
        {
            this.Dispose( true );
        }

        protected void Dispose( bool disposing )
        {
            if( disposing )
            {
                this.disposed = true;
            }
        }

        #endregion // Constructors

        #region Methods

        public byte ReadByte()
        {
            if (disposed) throw new ObjectDisposedException(GetType().FullName);

            // Flushing first sends any buffered output to the device before samples are requested.
            this.stream.Flush();
            byte ret = 0;
            byte[] buf = new byte[8];
            // Reads until every sample has arrived; a stream that ends first throws.
            this.ReadFully(buf);
            // Shifts left once per sample, so samples whose bit 0 runs 1,0,0,0,0,0,0,1 give 0x81.
            for (int i = 0; i < buf.Length; ++i)
            {
                ret <<= 1;
                ret |= (byte)(buf[i] & 0x01);
            }
            return ret;
        }
        public ushort ReadUInt16()
        {
            if (disposed) throw new ObjectDisposedException(GetType().FullName);

            this.stream.Flush();
            ushort ret = 0;
            byte[] buf = new byte[16];
            this.ReadFully(buf);
            for (int i = 0; i < buf.Length; ++i)
            {
                ret <<= 1;
                ret |= (ushort)(buf[i] & 0x01);
            }
            return ret;
        }
        public uint ReadUInt20()
        {
            if (disposed) throw new ObjectDisposedException(GetType().FullName);

            this.stream.Flush();
            uint ret = 0;
            byte[] buf = new byte[20];
            this.ReadFully(buf);
            for (int i = 0; i < buf.Length; ++i)
            {
                ret <<= 1;
                ret |= (uint)(buf[i] & 0x01);
            }
            return ret;
        }

        /// <summary>
        /// Each pass asks only for the bytes still missing, so after a 5-byte result on a 16-byte
        /// buffer the next request is for 11 bytes, copied in at offset 5.
        /// </summary>
        private void ReadFully(byte[] buf)
        {
            // JtagStream reads only at offset 0, so the rest of a short read goes through a
            // second buffer.
            int offset = 0;
            while (offset < buf.Length)
            {
                byte[] part = new byte[buf.Length - offset];
                int n = this.stream.Read(part, 0, part.Length);
                if (n <= 0) throw new EndOfStreamException();
                Array.Copy(part, 0, buf, offset, n);
                offset += n;
            }
        }

        #endregion // Methods
    }
}
