/*
 * TOS throughput bit for the traffic class, Normal 0 or High 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("75F5004F-2026-4382-8B73-16D7F1782C8E")]
    public enum EIpTrafficClassOverheadTosThroughput
    {
        IpTrafficClassOverheadTosThroughputNormal = 0,
        IpTrafficClassOverheadTosThroughputHigh = 1
    }
}
