/*
 * Unit of a frequency offset value, Bps (0, the default) or Ppm (1).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("F5E14C12-78C3-4BF9-A0C3-E4D00EE76B7C")]
    public enum EFrequencyOffset
    {
        FrequencyOffsetBps = 0,
        FrequencyOffsetPpm = 1
    }
}
