/*
 * ECN choices for the traffic class, same numbers as EIpOverheadEcn: NotEct 0, Ect1 1, Ect0 2, Ce
 * 3.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("0F0F9B3D-4171-462C-9349-5D92D527B359")]
    public enum EIpTrafficClassOverheadEcn
    {
        IpTrafficClassOverheadEcnNotEct = 0,
        IpTrafficClassOverheadEcnEct1 = 1,
        IpTrafficClassOverheadEcnEct0 = 2,
        IpTrafficClassOverheadEcnCe = 3
    }
}
