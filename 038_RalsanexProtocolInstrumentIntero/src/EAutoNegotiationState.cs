/*
 * Auto-negotiation progress values for COM interop, numbered 0 to 3, with NotStarted as 0 and so
 * the default.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("3F7BBE06-278D-4700-8044-B546911BE9A6")]
    public enum EAutoNegotiationState
    {
        AutoNegotiationStateNotStarted = 0,

        AutoNegotiationStateNegotiating = 1,

        AutoNegotiationStateCompleted = 2,

        AutonegFaultTypeParallelDetectFail = 3
    }
}
