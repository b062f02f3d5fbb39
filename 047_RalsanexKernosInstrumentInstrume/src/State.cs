namespace Ralsanex.Kernos.Instrument
{
    /// <summary>
    /// The state an instrument reports through <see cref="InstrumentBase.State"/> and its
    /// StateChanged event. Each instrument uses the values that fit its module.
    /// </summary>
    public enum State
    {
        Unknown,
        Initializing,
        Ready,
        Operational,
        Busy,
        Acquiring,
        Measuring,
        Testing,
        Injection,
        NotConnected,
        Disconnected,
        NotPresent,
        Missing,
        ModuleNotReady,
        Defective,
        Closed,
        Disposed
    }
}
