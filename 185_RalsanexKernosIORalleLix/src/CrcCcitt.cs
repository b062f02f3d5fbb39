using System;

namespace Ralsanex.Kernos.IO.RalleLix
{
    /// <summary>
    ///     Represents an algorithm calculator of a 16 bit checksum (CRC-CCITT)
    /// </summary>
    public class CrcCcitt
    {
        private UInt16[] lookupTable;

        /// <summary>
        ///     Initializes a new instance of the <see cref="CrcCcitt"/> class
        /// </summary>
        public CrcCcitt()
        {
            // Each entry holds the remainder of one leading byte shifted through 8 steps of
            // polynomial 0x1021, so the per-byte loop can consume a whole byte with one lookup.
            this.lookupTable = new UInt16[256];
            for (UInt16 index = 0; index < 256; index++)
            {
                // The byte goes into the high half because this is the MSB-first form; each step
                // tests bit 15 and shifts left.
                UInt16 crc = (UInt16)(index << 8);
                for (Byte bitIndex = 8; bitIndex > 0; bitIndex--)
                {
                    if ((crc & 0x8000) == 0x8000)
                        crc = (UInt16)((crc << 1) ^ 0x1021);
                    else
                        crc <<= 1;
                }
                this.lookupTable[index] = crc;
            }
            // Self-check: the nine ASCII digits "123456789" must give 0x29B1 with start value
            // 0xFFFF, so a wrong table fails here, at construction.
            byte[] data = { 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39 };
            // Any change to the table loop, the start value or GetFinalCrc shows up as
            // NotSupportedException from the constructor.
            if (this.ComputeCrc(data, 0, data.Length) != 0x29B1)
                throw new NotSupportedException();
        }

        /// <summary>
        ///     The first remain is the init value of the calculator
        /// </summary>
        [CLSCompliant(false)]
        public static UInt16 FirstRemain
        {
            get { return 0xFFFF; }
        }

        /// <summary>
        ///     Calculates the check sum using the algorithm CRC-CCITT
        ///     One must pass a buffer of any size
        /// </summary>
        /// <param name="buffer">The buffer containing the data</param>
        /// <param name="offset">The offset to indicate that the first X bytes must be ignored</param>
        /// <param name="count">The bytes count that must be processed by the calculator</param>
        /// <returns>A 16bit value of the check sum of the CRC-CCITT checksum algorithm</returns>
        [CLSCompliant(false)]
        public UInt16 ComputeCrc(byte[] buffer, int offset, int count)
        {
            // Starts from FirstRemain and applies the final step, so the result equals a single
            // chained run over the same bytes.
            return GetFinalCrc(ComputeCrc(CrcCcitt.FirstRemain, buffer, offset, count));
        }

        /// <summary>
        ///     Calculates the check sum using the algorithm CRC-CCITT but uses a remain
        ///     previously computing
        ///     One must pass a buffer of any size
        /// </summary>
        /// <param name="remain">A previous CRC remain to continue the CRC.  This value must fit to 16bits (Not checked)</param>
        /// <param name="buffer">The buffer containing the data</param>
        /// <param name="offset">The offset to indicate that the first X bytes must be ignored</param>
        /// <param name="count">The bytes count that must be processed by the calculator</param>
        /// <returns>A 16bit value of the check sum of the CRC-CCITT checksum algorithm</returns>
        [CLSCompliant(false)]
        public UInt16 ComputeCrc(UInt16 remain, byte[] buffer, int offset, int count)
        {
            // Bytes run from offset to offset + count - 1; count 0 returns remain unchanged, and
            // out-of-range indexes throw IndexOutOfRangeException.
            for (int index = offset; index < (offset + count); index++)
            {
                // The high byte of the running remainder is folded into the incoming byte to pick
                // the table entry; the cast keeps the index within 0..255.
                Byte tableIndex = (Byte)(buffer[index] ^ (remain >> 8));
                // Shifting left by 8 drops the consumed high byte; the cast truncates to 16 bits.
                // Passing the returned value back in as remain continues across split buffers.
                remain = (UInt16)(this.lookupTable[tableIndex] ^ (remain << 8));
            }
            return remain;
        }

        /// <summary>
        ///     Gets the final CRC that fits to the Dorlerex driver implementation
        /// </summary>
        /// <param name="remain">The CRC calculated</param>
        /// <returns>The CRC formatted to fit the Dorlerex driver implementation</returns>
        [CLSCompliant(false)]
        public static UInt16 GetFinalCrc(UInt16 remain)
        {
            // XOR with zero leaves the value unchanged, so the raw remainder and the final CRC are
            // equal.
            return (UInt16)(remain ^ 0x0000);
        }
    }
}
