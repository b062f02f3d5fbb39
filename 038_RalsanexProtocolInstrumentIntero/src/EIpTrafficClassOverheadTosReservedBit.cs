/*
 * Value of the TOS reserved bit for the traffic class, Zero as 0 and One as 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("F96C2BF6-5B5E-4B6A-B477-07406CE8D8B3")]
    public enum EIpTrafficClassOverheadTosReservedBit
    {
        IpTrafficClassOverheadTosReservedBitZero = 0,
        IpTrafficClassOverheadTosReservedBitOne = 1
    }
}
