namespace Ralsanex.FastReporter.Instrument.Classes
{
    /// <summary>
    /// Instrument operation of an instrument service
    /// </summary>
    public enum InstrumentOperation
    {
        Synchronize,
        Update,
        PassFailCriteria,
        Packages,
        PushJob,
        Identify
    }
}
