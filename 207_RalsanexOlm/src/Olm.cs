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
    public enum LinkElementStatus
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
        UnbalancedSplitter = 12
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
        Expired = 0x4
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
		FaultIsBeforeOrAfter = 4
	};
}
