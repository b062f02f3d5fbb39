namespace Ralsanex.Catalog.Otdr
{
    /// <summary>
    /// Selects whether launch and receive sections are defined by a length or by an event.
    /// </summary>
    public enum LaunchAndReceiveMode
    {
        Length,
        Event
    }

    /// <summary>
    /// Flags enum: permissions are combined bitwise, e.g. Analyze | Save = 2 + 4096 = 4098. Each
    /// new member needs the next unused power of two.
    /// </summary>
    [System.Flags]
    public enum OtdrTracePermission
    {
        /// <summary>
        /// No bits set. Note that Nothing = 1 is a real bit, the display right, and is not the same
        /// as None.
        /// </summary>
        None = 0,
        /// <summary>
        /// The user can display the trace in OtdrView.
        /// </summary>
        Nothing = 1,
        /// <summary>
        /// The user can start automatic analysis.
        /// </summary>
        Analyze = 2,
        /// <summary>
        /// The user can edit events properties.
        /// </summary>
        EditEvent = 4,
        /// <summary>
        /// The user can insert an event.
        /// </summary>
        InsertEvent = 8,
        /// <summary>
        /// The user can remove an event.
        /// </summary>
        DeleteEvent = 16,
        /// <summary>
        /// The user can change index of refractive.
        /// </summary>
        ChangeIor = 32,
        /// <summary>
        /// The user can change the helix factor of one or more span(s).
        /// </summary>
        ChangeHelix = 64,
        /// <summary>
        /// The user can change RBS value.
        /// </summary>
        ChangeRbs = 128,
        /// <summary>
        /// The user can change the documentation.
        /// </summary>
        Documentation = 256,
        /// <summary>
        /// The user can change information of a span.
        /// </summary>
        SpanManagement = 512,
        /// <summary>
        /// The user can change information of the bidirectional trace.
        /// </summary>
        BidirectionalManagement = 1024,
        /// <summary>
        /// The user can change the settings related to OTDR template.
        /// </summary>
        TemplateManagement = 2048,
        /// <summary>
        /// The user can save the trace.
        /// </summary>
        Save = 4096,
        /// <summary>
        /// The user can start the macrobend detection.
        /// </summary>
        Macrobend = 8192,
        /// <summary>
        /// The user can update the trace.
        /// </summary>
        Update = 16384,
        /// <summary>
        /// The user can change the even detection thresholds in analysis parameters
        /// </summary>
        ChangeEventDetectionThresholds = 32768
    }

    /// <summary>
    /// Status code for the result loading. It is the value of 
    /// LastResultLoadedStatus of the IResultLoadTestFlowService interface.
    /// </summary>
    public enum ResultLoadedStatus 
    {
        /// <summary>
        /// Module and task are matching.
        /// </summary>
        Loaded = 0,
        /// <summary>
        /// Module and task are not matching and the result is instanciated as nothingdone.
        /// </summary>
        NoResult = 1,
        /// <summary>
        /// The measurement does not have been measured by the module.
        /// </summary>
        MeasureNeverDone = 2,
        /// <summary>
        /// The result could not be loaded this time (the iOLM catalog's TestFlow load, 139).
        /// </summary>
        Failed = 3,
        /// <summary>
        /// The result cannot be loaded: its file is missing or unreadable (139).
        /// </summary>
        FailedUnrecoverable = 4

    }
    
    /// <summary>
    /// Which span bound or bounds an operation applies to; None means neither.
    /// </summary>
    public enum Spans { Start, End, Both, None };
    
    /// <summary>
    /// Enum to set the application in normal or fake mode.
    /// </summary>
    public enum TestFlowMode
    {
        /// <summary>
        /// Regular mode, where results are saved.
        /// </summary>
        Normal,
        /// <summary>
        /// When the test is performed in fake mode, no save is done,
        /// this is used for demonstration only mode
        /// </summary>
        Fake
    }

    /// <summary>
    /// The mode the application runs in, read from the ApplicationMode setting of the component settings: on its own,
    /// under TestFlow (tasks from the job program) or exchanging bidirectional jobs.
    /// </summary>
    public enum ApplicationMode
    {
        Normal,
        TestFlow,
        Exchange
    }

    /// <summary>
    /// Define the current direction mode (unidirectional A, unidirectional B or bidirectional).
    /// </summary>
    public enum TraceDirectionMode { Unknown = 0, Bidirectional = 3, UnidirectionalA, UnidirectionalB }
}
