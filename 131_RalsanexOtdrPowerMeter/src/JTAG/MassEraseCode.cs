/*
 * Builds a word list from a fixed table of 16-bit values, patching words 2 and 3 with a target
 * address and exposing word 0 as StartOffset.
 */
using System.Collections.Generic;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    /// <summary>
    /// Represents the fix 16-bits instructions that allow Main Memory to be erased.
    /// </summary>
    internal class MassEraseCode : List<ushort>
    {
        #region Private fields

        private static ushort[] code = new ushort[] { 
            0x16, 0xb0, 0x00, 0x00, 0xa506, 0xa548, 0xa508, 0xa500, 0xa500, 0xdead,
	        0x0b, 0x40b2, 0x5a80, 0x015c, 0x4290, 0x0140, 0xffee, 0x4290, 0x0144, 0xffea,
	        0x180f, 0x4ac0, 0xffe6, 0xb392, 0x0144, 0x23fd, 0x4092, 0xffd4, 0x0144, 0x4290,
	        0x0144, 0xffce, 0x90d0, 0xffc8, 0xffc8, 0x2406, 0x401a, 0xffc0, 0xd03a, 0x0040,
	        0x4a82, 0x0144, 0x1f80, 0x405a, 0xffac, 0x4092, 0xffac, 0x0140, 0x40ba, 0xdead,
	        0x0000, 0xb392, 0x0144, 0x23fd, 0x1f80, 0x405a, 0xffa2, 0xe0b0, 0x3300, 0xff98,
	        0xe0b0, 0x3300, 0xff94, 0x4092, 0xff8e, 0x0140, 0x4092, 0xff8a, 0x0144, 0x4290,
	        0x0144, 0xff7e, 0x90d0, 0xff7e, 0xff78, 0x2406, 0xd0b0, 0x0040, 0xff74, 0x4092,
	        0xff70, 0x0144, 0x40b2, 0xcafe, 0x018e, 0x40b2, 0xbabe, 0x018c, 0x3fff
        };

        #endregion // Private fields

        #region Constructors

        /// <summary>
        /// The list constructor copies the static table, so patching one instance leaves the shared
        /// table unchanged; address 0x00012345 puts 0x2345 at index 2 and 0x0001 at index 3.
        /// </summary>
        public MassEraseCode(uint address)
            : base(MassEraseCode.code)
        {
            this[2] = (ushort)address;
            this[3] = (ushort)(address >> 16);
        }

        #endregion // Constructors
        
        #region Public Properties

        /// <summary>
        /// Returns the first table word unchanged, widened to uint.
        /// </summary>
        public uint StartOffset
        {
            get
            {
                return this[0];
            }
        }

        #endregion // Public properties
    }
}
