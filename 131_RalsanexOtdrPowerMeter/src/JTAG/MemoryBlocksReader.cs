/*
 * Parses a text memory image into MemoryBlock lists. Lines starting with '@' open a block at a
 * hexadecimal address, following lines add hex byte pairs as little-endian 16-bit words, and 'Q'
 * or 'q' lines are skipped. MemoryBlock.ToByteArray turns the words back into bytes in that same
 * order.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    internal class MemoryBlock : List<ushort>
    {
        private uint address;
        public uint Address
        {
            get
            {
                return this.address;
            }
            set
            {
                this.address = value;
            }
        }

        /// <summary>
        /// Low byte first, so the words 0x1234 and 0x00AB give bytes 34 12 AB 00.
        /// </summary>
        public byte[] ToByteArray()
        {
            byte[] ret = new byte[this.Count * 2];

            int i = 0;
            foreach (ushort value in this)
            {
                ret[i] = (byte)(value & 0xff);
                ret[i + 1] = (byte)(value >> 8);

                i += 2;
            }
            return ret;
        }
    }

    internal class MemoryBlocksReader : IDisposable
    {
        #region Private fields & constants

        private StreamReader reader;
        private bool disposed;

        #endregion // Private fields & constants
        
        #region Constructors & Dispose

        public MemoryBlocksReader( Stream stream )
        {
            this.reader = new StreamReader(stream);
        }

        ~MemoryBlocksReader()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Only an explicit Dispose closes the reader and, through it, the stream; the finalizer's
        /// Dispose(false) does nothing.
        /// </summary>
        protected void Dispose( bool disposing )
        {
            if( disposing )
            {
                this.reader.Close();
                this.disposed = true;
            }
        }

        #endregion // Constructors

        #region Methods

        public List<MemoryBlock> ReadMemoryBlocks()
        {
            if (disposed) throw new ObjectDisposedException(GetType().FullName);

            List<MemoryBlock> ret = new List<MemoryBlock>();

            // Rewinding and dropping buffered text makes each call parse from the beginning, so
            // the stream must be seekable.
            this.reader.BaseStream.Position = 0;
            this.reader.DiscardBufferedData();

            string oneLine;
            while( (oneLine = this.reader.ReadLine()) != null )
            {
                oneLine = oneLine.Trim( '\x0009', '\x000c', '\x000d', '\x000a' ); // tab, FormFeed, \CR, \n
                oneLine = oneLine.TrimStart( ' ' );
                oneLine = oneLine.TrimEnd( ' ' );

                if( oneLine.Length == 0 ) continue;

                switch( oneLine[0] )
                {
                    case '@':
                        ret.Add( new MemoryBlock() );
                        // The text after '@' is parsed as hex, so "@F800" opens a block at 0xF800.
                        ret[ret.Count - 1].Address = uint.Parse( oneLine.TrimStart( '@' ), NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo );
                        break;
                        
                    case 'Q':
                    case 'q':
                        break;
                    
                    default:
                        // Tokens pair as low byte then high byte, and an odd last token becomes a
                        // word with a zero high byte, so "12 34 56" adds 0x3412 and 0x0056. Tokens
                        // must be separated by single spaces, because an empty token fails to
                        // parse.
                        List<ushort> bytes = new List<ushort>();

                        string[] bytesText = oneLine.Split( ' ' );
                        for (int i = 0; i < bytesText.Length; i += 2)
                        {
                            ushort value = 0x0000;
                            
                            if (i < (bytesText.Length - 1))
                            {
                                value = ushort.Parse(bytesText[i + 1], NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo);
                                value <<= 8;
                            }
                            value |= ushort.Parse(bytesText[i], NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo);

                            bytes.Add(value);
                        }

                        // Data lines need an earlier '@' line; with no block yet, index -1 throws
                        // ArgumentOutOfRangeException.
                        ret[ret.Count - 1].AddRange( bytes );
                        break;
                }
            }

            return ret;
        }

        #endregion // Methods
    }
}
