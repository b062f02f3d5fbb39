/*
 * IPv4 TOS delay bit, Normal 0 or Low 1, same numbers as the traffic class form.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("6EEC4F51-6D94-41A5-ABBC-D49621637F66")]
    public enum EIpv4OverheadTosDelay
    {
        Ipv4OverheadTosDelayNormal = 0,
        Ipv4OverheadTosDelayLow = 1
    }
}
