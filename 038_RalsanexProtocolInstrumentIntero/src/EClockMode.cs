/*
 * Source of the instrument clock: internal, external, loop-timed or backplane, numbered 0 to 3 for
 * COM callers.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("209209FF-7D07-4B6E-93EB-F16F81255637")]
    public enum EClockMode
    {
        ClockModeInternal = 0,

        ClockModeExternal = 1,

        ClockModeLoopTimed = 2,

        ClockModeBackplane = 3
    }
}
