/*
 * TOS delay bit for the traffic class: Normal is 0 and Low is 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("2DF294C9-E60E-4E91-87A8-F0073C189B9C")]
    public enum EIpTrafficClassOverheadTosDelay
    {
        IpTrafficClassOverheadTosDelayNormal = 0,
        IpTrafficClassOverheadTosDelayLow = 1
    }
}
