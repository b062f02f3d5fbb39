/*
 * Sets whether a burst length is counted in seconds (0) or in frames (1).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("690DF6B8-EDFE-4525-80FA-BD8C0D113518")]
    public enum EBurstInjectionUnit
    {
        BurstInSeconds = 0,

        BurstInFrames = 1
    }
}
