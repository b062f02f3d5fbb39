/*
 * IPv4 TOS reliability bit: Normal is 0, High is 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("A07724DE-684F-464F-A727-BB87BB8A31C1")]
    public enum EIpv4OverheadTosReliability
    {
        Ipv4OverheadTosReliabilityNormal = 0,
        Ipv4OverheadTosReliabilityHigh = 1
    }
}
