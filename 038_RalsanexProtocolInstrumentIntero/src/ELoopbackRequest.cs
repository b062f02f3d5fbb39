/*
 * Loopback request, Enable as 0 and the default, Disable as 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("6E5E281F-9941-4711-98E6-267720E4FA3A")]
    public enum ELoopbackRequest
    {
        LoopbackRequestEnable = 0,

        LoopbackRequestDisable = 1
    }
}
