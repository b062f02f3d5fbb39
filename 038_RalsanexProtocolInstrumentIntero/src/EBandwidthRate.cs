/*
 * Selects the unit of a bandwidth rate figure from four choices, with Fps as 0 and the default.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("D9779611-9302-4E09-8CFC-DA092AEAF5DE")]
    public enum EBandwidthRate
    {
        BandwidthRateFps = 0,

        BandwidthRateBps = 1,

        BandwidthRatePercent = 2,

        BandwidthRateIfg = 3
    }
}
