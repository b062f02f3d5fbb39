/*
 * DSCP choices for the IPv6 traffic class, with the same 22 members and numbers as
 * EIpOverheadDscpCodePoint under longer names, so a value cast from one to the other keeps its
 * meaning.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("77912C02-1005-4F66-A3F5-D59A37EDAE45")]
    public enum EIpTrafficClassOverheadDscpCodePoint
    {
        /// <summary>
        /// Cs0 to Cs7 take 0 to 7 and the Af entries follow from 8, so the numbers are list
        /// positions rather than the DSCP bits of the field.
        /// </summary>
        IpTrafficClassOverheadDscpCodePointCs0 = 0,
        IpTrafficClassOverheadDscpCodePointCs1 = 1,
        IpTrafficClassOverheadDscpCodePointCs2 = 2,
        IpTrafficClassOverheadDscpCodePointCs3 = 3,
        IpTrafficClassOverheadDscpCodePointCs4 = 4,
        IpTrafficClassOverheadDscpCodePointCs5 = 5,
        IpTrafficClassOverheadDscpCodePointCs6 = 6,
        IpTrafficClassOverheadDscpCodePointCs7 = 7,
        IpTrafficClassOverheadDscpCodePointAf11 = 8,
        IpTrafficClassOverheadDscpCodePointAf12 = 9,
        IpTrafficClassOverheadDscpCodePointAf13 = 10,
        IpTrafficClassOverheadDscpCodePointAf21 = 11,
        IpTrafficClassOverheadDscpCodePointAf22 = 12,
        IpTrafficClassOverheadDscpCodePointAf23 = 13,
        IpTrafficClassOverheadDscpCodePointAf31 = 14,
        IpTrafficClassOverheadDscpCodePointAf32 = 15,
        IpTrafficClassOverheadDscpCodePointAf33 = 16,
        IpTrafficClassOverheadDscpCodePointAf41 = 17,
        IpTrafficClassOverheadDscpCodePointAf42 = 18,
        IpTrafficClassOverheadDscpCodePointAf43 = 19,
        IpTrafficClassOverheadDscpCodePointEf = 20,
        /// <summary>
        /// UserDefined is 21, one past Ef (20), and stands apart from the named code points.
        /// </summary>
        IpTrafficClassOverheadDscpCodePointUserDefined = 21
    }
}
