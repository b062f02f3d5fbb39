/*
 * Eniu loopback request; Enabled is 0, so default(EEniuLoopbackRequest) means enabled, not
 * disabled.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("304C741C-A934-4096-BC83-D22F38096D8B")]
    public enum EEniuLoopbackRequest
    {
        EniuLoopbackRequestDisabled = 1,

        EniuLoopbackRequestEnabled = 0,
    }
}
