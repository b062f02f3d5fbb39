/*
 * Units for bandwidth rates: frames per second, bits per second, percent and inter-frame gap.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public enum BandwidthRateUnit
    { 
        FramePerSecond,
        BitPerSecond, 
        Percent,
        InterFrameGap
    }
}
