/*
 * OAM multiplier action: forward (0, the default) or discard (1).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("5BDD8DB5-276A-4E2E-A510-5C198C44A321")]
    public enum EOamMultiplierAction
    {
        OamMultiplierActionForward = 0,

        OamMultiplierActionDiscard = 1
    }
}
