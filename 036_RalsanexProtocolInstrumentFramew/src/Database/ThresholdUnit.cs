/*
 * Threshold units with implicit, sequential values: Second is 0, IFG 16 and Millisecond last at
 * 19, so inserting a member shifts every later value.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public enum ThresholdUnit
    {
        Second,
        Count,
        Rate,
        Bps,
        Ppm,
        BpsLayer1,
        BpsLayer2,
        BpsLayer3,
        PercentLayer1,
        PercentLayer2,
        PercentLayer3,
        BytesPerBurstLayer1,
        BytesPerBurstLayer2,
        BytesPerBurstLayer3,
        Fps,
        FramesPerBurst,
        IFG,
		CutThrough,
		StoreAndForward,
        Millisecond
    }
}
