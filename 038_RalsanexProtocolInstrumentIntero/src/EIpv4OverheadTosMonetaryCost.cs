/*
 * IPv4 TOS monetary cost bit, Normal 0 or Low 1, matching EIpTrafficClassOverheadTosMonetaryCost.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("50B2E628-3FD7-4131-8B53-CDDC922AD0FD")]
    public enum EIpv4OverheadTosMonetaryCost
    {
        Ipv4OverheadTosMonetaryCostNormal = 0,
        Ipv4OverheadTosMonetaryCostLow = 1
    }
}
