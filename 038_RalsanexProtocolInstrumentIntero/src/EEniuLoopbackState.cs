/*
 * Reported Eniu loopback state, with Enabled 0, Disabled 1, InProgress 2 and NotAvailable 3 for
 * COM callers.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("707803B6-4BCB-4A24-A6BB-18ED9F2FE48C")]
    public enum EEniuLoopbackState
    {
        EniuLoopbackStateEnabled = 0,

        EniuLoopbackStateDisabled = 1,

        EniuLoopbackStateInProgress = 2,

        EniuLoopbackStateNotAvailable = 3
    }
}
