/*
 * Computes a 16-bit CRC with polynomial 0x1021, most significant bit first, seeded with 0xFFFF and
 * with no final XOR. The constructor fills a 256-entry table and checks it, and ComputeCrc then
 * handles one byte per table lookup.
 */
using System;


namespace Ralsanex.Kernos.IO.RalleLix
{
    internal class CrcCcitt
    {
        /// <summary>
        /// Entry i is byte i shifted through eight polynomial steps. For i = 1, the value 0x0100
        /// reaches 0x8000 after seven plain shifts, and the eighth step gives 0x1021.
        /// </summary>
        private ushort[] lookupTable;

        public CrcCcitt()
        {
            this.lookupTable = new ushort[256];
            ushort data;
            ushort CRC;
            byte byteCount;
            for (data = 0; data < 256; data++)
            {
                CRC = (ushort)(data << 8);
                for (byteCount = 8; byteCount > 0; byteCount--)
                {
                    if ((CRC & 0x8000) == 0x8000)
                    {
                        CRC = (ushort)((CRC << 1) ^ 0x1021);
                    }
                    else
                    {
                        CRC <<= 1;
                    }
                }
                lookupTable[data] = CRC;
            }

            // The ASCII digits 1 to 9 must give 0x29B1, or construction fails with
            // NotSupportedException.
            byte[] buffer = { (byte)'1', (byte)'2', (byte)'3', (byte)'4', (byte)'5', (byte)'6', (byte)'7', (byte)'8', (byte)'9' };
            ushort crc = ComputeCrc(buffer, 0, buffer.Length);
            if (crc != 0x29B1)
            {
                throw new NotSupportedException();
            }
        }

        #region Compute CRC

        [CLSCompliant(false)]
        public static ushort FirstRemain
        {
            get { return 0xffff;  }
        }

        [CLSCompliant(false)]
        public ushort ComputeCrc(byte[] buffer, int offset, int count)
        {
            ushort remain = ComputeCrc(FirstRemain, buffer, offset, count);
            return GetFinalCrc(remain); 
        }

        /// <summary>
        /// To process data in chunks, start with FirstRemain and pass each result into the next
        /// call; a count of 0 returns remain unchanged.
        /// </summary>
        [CLSCompliant(false)]
        public ushort ComputeCrc(ushort remain, byte[] buffer, int offset, int count)
        {
            for (int i = offset; i < offset + count; i++)
            {
                byte tblidx = (byte)(buffer[i] ^ (remain >> 8)); 
                remain = (ushort)(lookupTable[tblidx] ^ (remain << 8));
            }
            return remain;
        }

        [CLSCompliant(false)]
        public static ushort GetFinalCrc(ushort remain)
        {
            return remain; 
        }
        #endregion Compute CRC
    }
}
