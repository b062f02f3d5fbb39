namespace Ralsanex.Olm
{
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Bit flags: a link element may carry several of these at once, combined with bitwise OR; None
    /// means no flag is set.
    /// </summary>
    [Flags]
    [DataContract(Name = "OlmLinkElementStatus")]
    public enum LinkElementStatus : long
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        OtdrConnectorFail = 0x1,
	    [EnumMember]
        LinkStart = 0x2,
        [EnumMember]
        LinkEnd = 0x4,
        [EnumMember]
        EndOfFiber = 0x8,
        [EnumMember]
        NotOnLink = 0x10,
        [EnumMember]
        AddedByUser = 0x20,
        [EnumMember]
        SpecifiedSplitterRatio = 0x40,
	    [EnumMember]
        AddedForMacrobend = 0x80,
        [EnumMember]
        LoopStart = 0x100,
        [EnumMember]
        LoopEnd = 0x200,
        [EnumMember]
        SignatureStart = 0x400,
        [EnumMember]
        SignatureEnd = 0x800,
        [EnumMember]
        NewMonitoringEvent = 0x1000,
        [EnumMember]
        InternalEvent = 0x2000,
        [EnumMember]
        ColocalizedELement = 0x4000,
        // A flag no element holds: the OTDR/OLM model (175) reads it as an element the AXS analysis changed, the OLM
        // renderer (239) as a loss at a reflector.
        AXS = 0x80000000L,
        // Flags the OLM analysis (208) sets and reads.
        DeviceSplitter = 0x8000, Virtual = 0x10000, SelectedForFaultValidation = 0x20000, Switch = 0x40000,
        ValidFiberSection = 0x80000, BypassBackUp = 0x100000, Fail = 0x200000, Fiber = 0x400000, Fault = 0x800000,
        StartOfFiber = 0x8000000,
        GroupAveraged = 0x10000000, Modified = 0x20000000, Overflow = 0x40000000,
        // An end element out of the measured range, which the OLM analysis (208) sets and reads apart from NotOnLink: its
        // loss counts in the link loss, and its link end alone leaves the ORL unmeasured.
        OutOfRange = 0x1000000,
        // An element the user deleted, which 208's bidirectional analysis carries over and the reporting (167) reads in a
        // saved file: one of the two bits left in the file's int.
        Deleted = 0x2000000,
        // A sub-element grouped with an unbalanced splitter, which 208's link analysis sets and reads to ungroup it (the
        // reporting's ungroup of a saved file too): the other bit left in the file's int.
        UnbalancedSplitter = 0x4000000,
        // Flags the OLM analysis (208) and the link views set and read in memory: the file keeps the status as an int, so
        // they stand above its 32 bits (a saved element keeps none of them).
        AbDisabled = 1L << 32, InitialFiberElementMasked = 1L << 33, IncludeFusionSplice = 1L << 34, IncludeOpticalAmp = 1L << 35,
        UseInCalculations = 1L << 36, IncludeCrossSpliceLosses = 1L << 37, Wet = 1L << 38, FirstPatchCord = 1L << 39,
        TestTo0 = 1L << 40, TestTo127 = 1L << 41, LinkEventsSpan = 1L << 42, SplitterRatioNotSpecified = 1L << 43,
        Calibration = 1L << 44, Hidden = 1L << 45, DirectionBackward = 1L << 46, TestResultsOverride = 1L << 47,
        GroupStart = 1L << 48, StartLoss = 1L << 49, StopLoss = 1L << 50, GroupLinkElement = 1L << 51,
        CatchAll = 1L << 52, LinkSpan = 1L << 53, SendBack = 1L << 54, Temporary = 1L << 55,
        OverFiberSection = 1L << 56, BypassMain = 1L << 57, ShuntSts = 1L << 58, MissingBack = 1L << 59,
        ClosedSwitchFromTam = 1L << 60, Realign = 1L << 61,
        // A reflective and an attenuation element, which 208's grouping reads and nothing in the tree sets.
        StatusIsReflective = 1L << 62, Attenuation = 1L << 63,
    };

    /// <summary>
    /// Plain values, not flags; one element has exactly one type.
    /// </summary>
    [DataContract(Name = "OlmLinkElementType")]
    public enum LinkElementType
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Connector = 1,
        [EnumMember]
        Splice = 2,
        [EnumMember]
        Splitter = 3,
        [EnumMember]
        OutOfRange = 4,
        [EnumMember]
        Macrobend = 5,
        [EnumMember]
        CouplerPort = 6,
        [EnumMember]
        Switch = 7,
        [EnumMember]
        Tam = 8,
        [EnumMember]
        Unexpected = 9,
        [EnumMember]
        Coupler = 10,
        [EnumMember]
        TestEquipment = 11,
        [EnumMember]
        UnbalancedSplitter = 12,
        // Element kinds the OLM analysis (208) alone tells apart, each with a code of its own.
        AddDrop = 100, Attenuated = 101, BackReflex = 102, BeginningOfFiber = 103, BranchStart = 104,
        CATCH_ALL = 105,
        ClosedSwitchFromTam = 106, ClosingEvent = 107,
        ConnectionLoss = 108, ConnectorReference = 109,
        Doubtful = 110, EOTEvent = 111,
        End = 112, EndOfFiber = 113, EndOfLink = 114, Eor = 115, EquipmentOrFiber = 116,
        Event = 117, ExtraWindow = 118, FaultyPigtail = 119,
        Fiber = 120, GROUP = 121, Gainer = 122,
        GenericSignificant = 123, Group = 124, HardwareDefinitionConflict = 125, HiddenResults = 126, IPAB = 127,
        LaunchCondition = 128,
        LaunchReference = 129, LineEnd = 130, Link = 131, LinkEnd = 132, LinkStart = 133, Loss2P0 = 134,
        MechanicalSplice = 314,
        // The element kinds of the iOLM smart templates (167): fusion splices, reflections, fiber flaws and the 5 km link mark.
        SpliceFusion = 400, Reflection = 401, BackReflection = 402, FiberFlaw = 403, Link5km = 404,
        MultiTapUndefinedSplit = 135, MultiTapUpstreamConfluent = 136,
        OlmComparison = 137, OlmReference = 138,
        OpenEnd = 139, OpenSwitchFromTam = 140, OpticalFiber = 141,
        OtdrComFault = 142,
        PassThruOtdrPigtail = 143, Reference = 144, Reflectance = 145,
        ReflectanceDefinition = 146, Reflective = 147, ReflectiveElementReference = 148, Reflector = 149,
        SECTION = 150, SENSOR = 151, START_OF_LINK = 152, SUB_NETWORK = 153, Span = 154,
        Start = 155, Static = 156, TCEvent = 157, Termination = 158,
        TestEquipmentLaunchFiber = 159, TestInjectionElement = 160,
        TimeAdapter = 162, TopologyActiveMarker = 163, TotalAbsorptionMode = 164,
        UnconcludedFiber = 165,
        UndefinedCandidate = 166,
        Virtual = 167, InterConnection = 181,
        // Names the OLM link view (239) draws, with codes of their own: a measurement, a custom element, a cable, a fiber section,
        // a test cord, the launch, a fault, and the switch, branching, pitstop, attenuator and pass-through kinds it has icons for.
        Measurement = 168, Custom = 169, Cable = 170, FiberSection = 171, TestCord = 172, Launch = 173, Fault = 174, OpSwitch = 175,
        OLTBranchingUnit = 176, OSMSwitch = 177, OSMPitstop = 178, AttenuatorUp = 179, PassThru = 180,
        // Names the OLM instrument (097) reads and sets on a line measurement: the module's internal element, an opened
        // switch at the end of the line, the Rayleigh backscatter (RBS) reference element and an expected external fiber.
        Internal = 300, OpenedSwitch = 301, Rbs = 302, ExternalFiber = 303,
        // Names the OLM link view builders (209) read, with codes of their own: the start and return end link points (ELP), an
        // incision point, a micro bend, an optical return loss, a user element, a to-open element, a memory tap and a return
        // signal reference.
        StartElp = 304, ReturnElp = 305, IncisionPoint = 306, MicroBend = 307, OpticalReturnLoss = 308, User = 309, ToOpen = 310,
        ViaMemoryTap = 311, ReturnSignalRef = 312,
        // The optical network terminal (ONT) at the end of a PON link, which the OFM model (171) reads. Its element type texts
        // tell a mechanical splice apart from a macrobend, so MechanicalSplice has a code of its own too.
        Ont = 313,
        // Names the OTDR/OLM element change (176) reads: the custom splice and connector of a link.
        CustomSplice = 315, CustomConnector = 316,
        // A custom two-way element of a link, which the iOLM catalog (139) looks for among the named custom elements.
        Custom_2W = 317,
        // Element types the iOLM plug-in (157) maps, edits and reads from a job file by name: an additional loss, a demultiplexer,
        // an FTTx element, a launch patch cord, a module's general splice and inline connector, a patch, the reference overrides
        // (removing or adding an element), a two-way connector and the user-defined types, each with a code of its own.
        AdditionalLoss = 500, Demux = 501, FtTx = 502, LaunchPatchcord = 503, ModuleGeneralSplice = 504, ModuleInlineConnector = 505,
        Patch = 506, ReferenceOverride = 507, ReferenceWarningOverride = 508, TwoWayConnector = 509, User0 = 510, User2 = 511, User5 = 512,
    };

    /// <summary>
    /// Members take implicit values 0 to 3 in declaration order, so reordering changes the stored
    /// numbers.
    /// </summary>
    [DataContract(Name="OlmLinkReportType")]
    public enum LinkReportType
    {
        [EnumMember]
        Unspecified,
        [EnumMember]
        Information,
        [EnumMember]
        Error,
        [EnumMember]
        Solution
    };

    /// <summary>
    /// Flags, so LossFault | ReflectanceFault (value 3) marks a fault with both causes.
    /// </summary>
    [Flags]
    [DataContract(Name="OlmOpticalFaultClassification")]
	public enum OpticalFaultClassification
	{
        [EnumMember]
		None = 0,
        [EnumMember]
		LossFault = 0x1,
        [EnumMember]
		ReflectanceFault = 0x2,
	}

    /// <summary>
    /// Not flags: the high byte names the first point and the low byte the second, e.g. 0x203 is
    /// between Ss2 and Ss3.
    /// </summary>
    [DataContract(Name="OlmOpticalFaultIsolation")]
	public enum OpticalFaultIsolation
	{
        [EnumMember]
		Undetermined = 0,
        [EnumMember]
		BetweenOdfAndSs1 = 0x1,
        [EnumMember]
		BetweenOdfAndSs2 = 0x2,
        [EnumMember]
		BetweenOdfAndSs3 = 0x3,

        [EnumMember] 
		BetweenSs1AndHrd = 0x110,
        [EnumMember]
		BetweenSs1AndSs2 = 0x102,
        [EnumMember]
		BetweenSs1AndSs3 = 0x103,

        [EnumMember]
		BetweenSs2AndSs3 = 0x203,
        [EnumMember]
		BetweenSs2AndHrd = 0x210,

        [EnumMember]
		BetweenSs3AndHrd = 0x310,

        [EnumMember]
		BetweenIolmAndTestPort = 0x1000,

        /// <summary>
        /// Shares the value 0x110 with BetweenSs1AndHrd, so the two members are indistinguishable
        /// once stored or compared.
        /// </summary>
        [EnumMember]
		BetweenSs1AndEvent = 0x110,
		// Names the OLM analysis (208) reads and sets, with codes of their own.
		AfterFirstSplit = 8192, BeforeFirstSplit = 8193, DownOnSecondSplit = 8194,
		InjectionInFault = 8195, OnDongleTowardHrd = 8196, RETurn = 8197, UpOnSecondSplit = 8198,
	};

    /// <summary>
    /// Implicit values: Absolute is 0, Relative is 1.
    /// </summary>
    [DataContract(Name="OlmPositioningMode")]
    public enum PositioningMode
    {
        [EnumMember]
        Absolute,
        [EnumMember]
        Relative
    };

    /// <summary>
    /// Flags: a trace may be both expired and hardware-changed, e.g. value 5.
    /// </summary>
    [Flags]
    [DataContract(Name="OlmRbsTraceStatus")]
    public enum RbsTraceStatus
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        HardwareChanged = 0x1,
        [EnumMember]
        NewLinkElement = 0x2,
        [EnumMember]
        Expired = 0x4,
        // Names the OLM analysis (208) reads and sets, each with a bit of its own.
        FinalAnalysisAttribute = 0x8, NoAnalysisAttribute = 0x10, NotApplicable = 0x20, NotConsidered = 0x40,
        OK = 0x80, RbsAssessable = 0x100,
    };

    /// <summary>
    /// None (0) is the default value and is distinct from NoFault (1).
    /// </summary>
    [DataContract(Name="OlmSplitterFaultIsolation")]
	public enum SplitterFaultIsolation
	{
        [EnumMember]
		None = 0,
        [EnumMember]
		NoFault = 1,
        [EnumMember]
		FaultIsBefore = 2,
        [EnumMember]
		FaultIsAfter = 3,
        [EnumMember]
		FaultIsBeforeOrAfter = 4,
		// A fault the OLM analysis (208) cannot isolate for a low signal-to-noise ratio.
		LowSnr = 100,
	};
}
