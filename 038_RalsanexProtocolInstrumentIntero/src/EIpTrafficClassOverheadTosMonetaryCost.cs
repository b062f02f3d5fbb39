/*
 * TOS monetary cost bit for the traffic class; Normal maps to 0, Low to 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("5CA3FAF8-57DE-4934-AE4B-3B491D076CD2")]
    public enum EIpTrafficClassOverheadTosMonetaryCost
    {
        IpTrafficClassOverheadTosMonetaryCostNormal = 0,
        IpTrafficClassOverheadTosMonetaryCostLow = 1
    }
}
