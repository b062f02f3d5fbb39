/*
 * Path signal label choices for COM callers; each member's suffix is its value in hexadecimal, for
 * example Sonet_1A = 26 = 0x1A, so the numbers can be read from the names.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    #region Helper Classes

    [Guid("676DC7A3-5469-4A64-892D-0CB119CE6E80")]
    public enum EPathSignalLabel
    {
        /// <summary>
        /// 0x00 to 0x06 are contiguous, and the next member jumps to 0x12 (18).
        /// </summary>
        PathSignalLabelSonet_0 = 0,
        
        PathSignalLabelSonet_1 = 1,
        
        PathSignalLabelSonet_2 = 2,
        
        PathSignalLabelSonet_3 = 3,
        
        PathSignalLabelSonet_4 = 4,
        
        PathSignalLabelSonet_5 = 5,
        
        PathSignalLabelSonet_6 = 6,

        /// <summary>
        /// 0x12 to 0x1B form a second run, 18 to 27.
        /// </summary>
        PathSignalLabelSonet_12 = 18,

        PathSignalLabelSonet_13 = 19,

        PathSignalLabelSonet_14 = 20,

        PathSignalLabelSonet_15 = 21,

        PathSignalLabelSonet_16 = 22,

        PathSignalLabelSonet_17 = 23,

        PathSignalLabelSonet_18 = 24,

        PathSignalLabelSonet_19 = 25,

        PathSignalLabelSonet_1A = 26,

        PathSignalLabelSonet_1B = 27,

        /// <summary>
        /// Sonet_CF (207) stands alone between 0x1B and 0xE1.
        /// </summary>
        PathSignalLabelSonet_CF = 207,

        /// <summary>
        /// From 0xE1 (225) to 0xFC (252) every value is named, then 0xFE and 0xFF; casting any
        /// other byte yields a value with no name, for which Enum.IsDefined returns false.
        /// </summary>
        PathSignalLabelSonet_E1 = 225,

        PathSignalLabelSonet_E2 = 226,

        PathSignalLabelSonet_E3 = 227,

        PathSignalLabelSonet_E4 = 228,

        PathSignalLabelSonet_E5 = 229,

        PathSignalLabelSonet_E6 = 230,

        PathSignalLabelSonet_E7 = 231,

        PathSignalLabelSonet_E8 = 232,

        PathSignalLabelSonet_E9 = 233,

        PathSignalLabelSonet_EA = 234,

        PathSignalLabelSonet_EB = 235,

        PathSignalLabelSonet_EC = 236,

        PathSignalLabelSonet_ED = 237,

        PathSignalLabelSonet_EE = 238,

        PathSignalLabelSonet_EF = 239,

        PathSignalLabelSonet_F0 = 240,

        PathSignalLabelSonet_F1 = 241,

        PathSignalLabelSonet_F2 = 242,

        PathSignalLabelSonet_F3 = 243,

        PathSignalLabelSonet_F4 = 244,

        PathSignalLabelSonet_F5 = 245,

        PathSignalLabelSonet_F6 = 246,

        PathSignalLabelSonet_F7 = 247,

        PathSignalLabelSonet_F8 = 248,

        PathSignalLabelSonet_F9 = 249,

        PathSignalLabelSonet_FA = 250,

        PathSignalLabelSonet_FB = 251,

        PathSignalLabelSonet_FC = 252,

        PathSignalLabelSonet_FE = 254,

        PathSignalLabelSonet_FF = 255
    }

    #endregion
}
