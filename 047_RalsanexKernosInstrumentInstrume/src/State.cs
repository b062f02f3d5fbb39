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
        InitializeError = Error,

        /// <summary>
        /// The names the OLM application (064) reads: the OLM instrument (097) is busy while it acquires, unknown until
        /// opened, initializing while it searches for its module, disconnecting while it shuts down; the states before an
        /// acquisition and with no link have values of their own.
        /// </summary>
        AcquisitionInProgress = Busy,
        Invalid = Unknown,
        Searching = Initializing,
        ShutDownInProgress = Disconnecting,
        PrepareForAcquisition = 100,
        NoLink
    }
}
