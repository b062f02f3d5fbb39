/*
 * TOS reliability bit for the traffic class, Normal 0 or High 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("5EDDC698-D5B1-4BEB-9AB6-31B802EB6B85")]
    public enum EIpTrafficClassOverheadTosReliability
    {
        IpTrafficClassOverheadTosReliabilityNormal = 0,
        IpTrafficClassOverheadTosReliabilityHigh = 1
    }
}
