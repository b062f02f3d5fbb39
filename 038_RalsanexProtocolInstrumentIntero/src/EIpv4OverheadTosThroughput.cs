/*
 * IPv4 TOS throughput bit, Normal 0 or High 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("5F686E54-535E-4B49-B7E7-38AC9B2F39AB")]
    public enum EIpv4OverheadTosThroughput
    {
        Ipv4OverheadTosThroughputNormal = 0,
        Ipv4OverheadTosThroughputHigh = 1
    }
}
