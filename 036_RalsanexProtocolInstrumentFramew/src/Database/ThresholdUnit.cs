namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Units in which a threshold can be given.
    /// </summary>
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
		/// <summary>
		/// These lines are indented with tabs.
		/// </summary>
		CutThrough,
		StoreAndForward,
        Millisecond,
        // 018's threshold editors: Null (no unit set) and Pattern (a pattern's error count) are units of their own; the others are the names it gives to the units above.
        Null,
        Pattern,
        Time = Second,
        Frames = Count,
        BitsPerSecond = Bps
    }
}
