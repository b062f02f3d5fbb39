/*
 * IPv4 TOS reserved bit value, Zero 0 or One 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("A4E425B5-1972-4F6E-B638-55417ECBDBD3")]
    public enum EIpv4OverheadTosReservedBit
    {
        Ipv4OverheadTosReservedBitZero = 0,
        Ipv4OverheadTosReservedBitOne = 1
    }
}
