namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// None means that no indication is available.
    /// </summary>
    public enum ThresholdCrossingIndication
    {
        None,
        NotCrossed,
        Crossed,
        // 018's verdicts: no threshold set is disabled, a threshold not crossed passes, a crossed one fails.
        Disabled = None,
        PassFailDisabled = None,
        Ok = NotCrossed,
        Pass = NotCrossed,
        Exceeded = Crossed,
        Fail = Crossed
    }
}
