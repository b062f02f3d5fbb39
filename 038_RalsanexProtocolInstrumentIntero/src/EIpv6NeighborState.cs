/*
 * IPv6 neighbor reachability state: Undefined 0, Checking 1, Unreachable 2, Reachable 3; marked
 * FRestricted for the type library.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    #region Helper Classes

    [Guid("18643D08-B6F1-45DA-AFAD-BBDB5BC95B07")]
    [TypeLibType(TypeLibTypeFlags.FRestricted)]
    public enum EIpv6NeighborState {
        NeighborStateUndefined = 0, 

        NeighborStateChecking = 1, 

        NeighborStateUnreachable = 2, 

        NeighborStateReachable = 3
    }

    #endregion
}
