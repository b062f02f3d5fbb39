/*
 * IPv4 TOS precedence, eight levels from 0 (Routine) to 7 (NetworkControl) that fit a three-bit
 * field; each name and number lines up with EIpTrafficClassOverheadTosPrecedence.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("DAEAC6EE-C7FD-4B5E-A5A6-262487E4C8D2")]
    public enum EIpv4OverheadTosPrecedence
    {
        Ipv4OverheadTosPrecedenceRoutine = 0,
        Ipv4OverheadTosPrecedencePriority = 1,
        Ipv4OverheadTosPrecedenceImmediate = 2,
        Ipv4OverheadTosPrecedenceFlash = 3,
        Ipv4OverheadTosPrecedenceFlashOverride = 4,
        Ipv4OverheadTosPrecedenceCriticEcp = 5,
        Ipv4OverheadTosPrecedenceInternetControl = 6,
        Ipv4OverheadTosPrecedenceNetworkControl = 7
    }
}
