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
        Disposed,
        Suspended,
        Error,
        // A module application's instrument being closed (089).
        Disconnecting,

        /// <summary>
        /// The states the OLM application (064) reads before an acquisition and with no link.
        /// </summary>
        PrepareForAcquisition = 100,
        NoLink
    }
}
