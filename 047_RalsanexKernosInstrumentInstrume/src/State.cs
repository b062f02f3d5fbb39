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
        /// The same states under the names the protocol instrument gives them: halted before it
        /// starts, idle, opened or initialized when operational, down when its start failed.
        /// </summary>
        Halted = Unknown,
        InitializeInProgress = Initializing,
        Idle = Operational,
        Opened = Operational,
        Initialized = Operational,
        DownFailure = Defective,
        InitializeError = Error
    }
}
