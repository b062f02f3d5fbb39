using System.Collections.Generic;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    /// <summary>
    /// The code to write (not program), verify (not read back), and erase (not mass erasure) internal target flash
    /// </summary>
    internal class WriteFlashCode : List<ushort>
    {
        /// <summary>
        /// Create a modified version of the standard program, replace the memory Address and Length specified at location 3-6 with addressToWrite and lengthToWrite
        /// </summary>
        /// <param name="address">The address where we will write</param>
        /// <param name="length">How many bytes will we write</param>
        public WriteFlashCode(uint address, uint length) : base(WriteFlashCode.code)
        {
            // Slots 2 to 5 of the code image hold the address and length as 16-bit halves, low
            // word first: address 0x00012345 becomes 0x2345 then 0x0001.
            this[2] = (ushort)address;
            this[3] = (ushort)(address >> 16);
            this[4] = (ushort)length;
            this[5] = (ushort)(length >> 16);
        }

        /// <summary>
        /// The Program Couter offset where this code starts.
        /// </summary>
        public uint StartOffset
        {
            // The first word of the image is returned as the start offset; writing the address and
            // length never changes it.
            get { return this[0]; }
        }

        /// <summary>
        /// The code to write (not program), verify (not read back), and erase (not mass erasure) internal target flash
        /// </summary>
        private static ushort[] code = new ushort[] 
        { 
            0x001C,0x00EE,0x0000,0x0000,0x0000,0x0000,0xA548,0xA508,0xA500,0xA500,0xDEAD,0x000B,0xDEAD,0x000B,0x40B2,0x5A80,0x015C,0x40B2,0xABAD,0x018E,0x40B2,
            0xBABE,0x018C,0x4290,0x0140,0xFFDE,0x4290,0x0144,0xFFDA,0x180F,0x4AC0,0xFFD6,0x180F,0x4BC0,0xFFD4,0xB392,0x0144,0x23FD,0x4092,0xFFBE,0x0144,0x4290,
            0x0144,0xFFB8,0x90D0,0xFFB2,0xFFB2,0x2406,0x401A,0xFFAA,0xD03A,0x0040,0x4A82,0x0144,0x1F80,0x405A,0xFF94,0x1F80,0x405B,0xFF92,0x40B2,0xA540,0x0140,
            0x40B2,0x0050,0x0186,0xB392,0x0186,0x27FD,0x429A,0x0188,0x0000,0xC392,0x0186,0xB392,0x0144,0x23FD,0x1800,0x536A,0x1800,0x835B,0x23F0,0x1F80,0x405A,
            0xFF6C,0x1F80,0x405B,0xFF6A,0xE0B0,0x3300,0xFF5C,0xE0B0,0x3300,0xFF58,0x4092,0xFF52,0x0140,0x4092,0xFF4E,0x0144,0x4290,0x0144,0xFF42,0x90D0,0xFF42,
            0xFF3C,0x2406,0xD0B0,0x0040,0xFF38,0x4092,0xFF34,0x0144,0x40B2,0xCAFE,0x018E,0x40B2,0xBABE,0x018C,0x3FFF
        };
    }
}
