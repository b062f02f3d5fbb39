/*
 * Chooses between a single burst and continuous bursts; SingleBurst is 0, the default.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("9052328E-29EE-47A3-B89A-90F59BFE2D64")]
    public enum EBurstInjectionMode
    {
        SingleBurst = 0,

        ContinuousBurst = 1,
    }
}
