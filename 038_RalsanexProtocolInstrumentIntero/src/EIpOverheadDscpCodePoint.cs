/*
 * DSCP choices for an IP header, 22 members in all: class selectors, assured forwarding, expedited
 * forwarding and a user-defined entry.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("6DB52E80-0C21-4C93-9A0F-5681E378FE16")]
    public enum EIpOverheadDscpCodePoint
    {
        /// <summary>
        /// Values are list positions, not the six-bit code points: Cs0 to Cs7 are 0 to 7 and Af11
        /// is 8, so a mapping is needed before writing a header.
        /// </summary>
        IpOverheadDscpCodePointCs0 = 0,
        IpOverheadDscpCodePointCs1 = 1,
        IpOverheadDscpCodePointCs2 = 2,
        IpOverheadDscpCodePointCs3 = 3,
        IpOverheadDscpCodePointCs4 = 4,
        IpOverheadDscpCodePointCs5 = 5,
        IpOverheadDscpCodePointCs6 = 6,
        IpOverheadDscpCodePointCs7 = 7,
        IpOverheadDscpCodePointAf11 = 8,
        IpOverheadDscpCodePointAf12 = 9,
        IpOverheadDscpCodePointAf13 = 10,
        IpOverheadDscpCodePointAf21 = 11,
        IpOverheadDscpCodePointAf22 = 12,
        IpOverheadDscpCodePointAf23 = 13,
        IpOverheadDscpCodePointAf31 = 14,
        IpOverheadDscpCodePointAf32 = 15,
        IpOverheadDscpCodePointAf33 = 16,
        IpOverheadDscpCodePointAf41 = 17,
        IpOverheadDscpCodePointAf42 = 18,
        IpOverheadDscpCodePointAf43 = 19,
        IpOverheadDscpCodePointEf = 20,
        /// <summary>
        /// UserDefined comes last at 21, after the 21 named code points numbered 0 to 20.
        /// </summary>
        IpOverheadDscpCodePointUserDefined = 21
    }
}
