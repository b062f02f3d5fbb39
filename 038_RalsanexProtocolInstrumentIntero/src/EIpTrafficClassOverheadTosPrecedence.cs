/*
 * TOS precedence for the traffic class, eight levels from 0 (Routine) to 7 (NetworkControl), which
 * fits a three-bit field; numbers match EIpv4OverheadTosPrecedence member for member.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("D77C5254-35F4-4F35-8462-99E47371E632")]
    public enum EIpTrafficClassOverheadTosPrecedence
    {
        IpTrafficClassOverheadTosPrecedenceRoutine = 0,
        IpTrafficClassOverheadTosPrecedencePriority = 1,
        IpTrafficClassOverheadTosPrecedenceImmediate = 2,
        IpTrafficClassOverheadTosPrecedenceFlash = 3,
        IpTrafficClassOverheadTosPrecedenceFlashOverride = 4,
        IpTrafficClassOverheadTosPrecedenceCriticEcp = 5,
        IpTrafficClassOverheadTosPrecedenceInternetControl = 6,
        IpTrafficClassOverheadTosPrecedenceNetworkControl = 7
    }
}
