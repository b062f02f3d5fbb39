namespace Ralsanex.Protocol.Instrument.Interop
{
    
    /// <summary>
    /// The value of each enum crosses the COM boundary as a plain integer, so a member's number
    /// must stay fixed once clients use it. Members without an explicit value take their position,
    /// counted from 0, so only append new ones at the end.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A6029F18-CC57-4872-9A41-2094F2861AE5")]
    public enum EPowerUpOperationState
    {
        
        // Operation is completed
        PowerUpOperationCompleted,
        
        // Device is validating password for specified operation
        PowerUpOperationValidation,
        
        // Operation is in progress
        PowerUpOperationInProgress,
        
        // Operation has failed
        PowerUpOperationFailed,
    }
    
    /// <summary>
    /// ResumeOperationIProgress is 0 and ResumeOperationCompleted is 1. This is the opposite order
    /// from EPowerUpOperationState, where Completed is 0.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("961E07D0-FB2F-4CB6-84B4-C15467AB410A")]
    public enum EResumeOperationState
    {
        
        // Device resuming operation is in progress
        ResumeOperationIProgress,
        
        // Device resuming operation is completed
        ResumeOperationCompleted,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("BF57EAF5-CE35-40B7-ADF0-D3E70CBF0227")]
    public enum EProtocolType
    {
        
        // Ethernet protocol test engine.
        ProtocolEthernet,
        
        // Ethernet 10G protocol test engine.
        ProtocolEthernet10G,
        
        // Fibre channel protocol test engine.
        ProtocolFibreChannel,
    }
    
    /// <summary>
    /// The values are set explicitly to 0 and 1, so a port id can be used directly as a zero-based
    /// index into a two-element array.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("53E6BCD6-3A5F-4753-953E-CEB8387B3839")]
    public enum EPortId
    {
        
        // First port id.
        PortId1 = 0,
        
        // Second port id.
        PortId2 = 1,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("93367742-65D6-468F-9825-4AE1FC85CAC0")]
    public enum EPortType
    {
        
        // Undefined port type.
        TestPortTypeNoPort,
        
        // Electrical port type.
        TestPortTypeElectrical,
        
        // Optical port type.
        TestPortTypeOptical,
        
        // Fibre channel optical port type.
        TestPortTypeOpticalFibreChannel,
    }
    
    /// <summary>
    /// TestConditionIdle is 0, so a default or uninitialised field reads as idle rather than as any
    /// run state.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9969C46B-28F3-442B-98DD-95218C5C26AF")]
    public enum ETestCondition
    {
        
        // No test is started.
        TestConditionIdle,
        
        TestConditionInProgress,
        
        TestConditionCompleted,
        
        TestConditionAborted,
        
        // The test is paused (the through mode results page refreshes its values in this condition too).
        TestConditionPaused,
    }
    
    
    /// <summary>
    /// This enum has no GuidAttribute, so its type library identifier is generated at export rather
    /// than fixed here. The values run from 0 for CapaDepIndependant to 9 for
    /// CapaDepDependentOnAllPortButFibreChannelPort, in declaration order.
    /// </summary>
    public enum ECapabilityDependency
    {
        
        // Capability is not dependant of any port type.
        CapaDepIndependant,
        
        // Capability is dependant of electrical port type.
        CapaDepDependentOnElectricalPort,
        
        // Capability is dependant of optical port type.
        CapaDepDependentOnOpticalPort,
        
        // Capability is dependant of fibre channel optical port type.
        CapaDepDependentOnOpticalFibreChannelPort,
        
        // Capability is dependant of electrical or optical port type.
        CapaDepDependentOnElectricalOrOpticalPort,
        
        CapaDepDependentOnWanPcsPort,
        
        CapaDepDependentOnAnyPort,
        
        // Capability is dependant of exclude optical fibre channel port.
        CapaDepExcludeFibreChannelPort,
        
        // Capability is dependant of electrical or lan pcs port.
        CapaDepDependOnElectricalOrLanPcsPort,
        
        // Capability is dependant of optical or lan pcs, wan pcs, electrical port type.
        CapaDepDependentOnAllPortButFibreChannelPort,
    }
    
    
    /// <summary>
    /// This enum has no GuidAttribute. CapaDepRegisteredStatus is 0, so a default value reads as
    /// registered, not idle.
    /// </summary>
    public enum ECapabilityDependency2
    {
        
        // Capability is registered.
        CapaDepRegisteredStatus,
        
        // No register is in progress
        CapaDepIdleStatus,
        
        // The addition of more than one registers is in progress.
        CapaDepPendingStatus,
    }
    
    /// <summary>
    /// The values are positional, from Pattern2e6 = 0 to PatternLongCrtpat = 23. Inserting a
    /// pattern anywhere but the end would renumber every member after it.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("DD42EEB4-D66D-4CEC-8156-187687882638")]
    public enum EPattern
    {
        Pattern2e6,
        Pattern2e7,
        Pattern2e9,
        Pattern2e11,
        Pattern2e15,
        Pattern2e20,
        Pattern2e23,
        Pattern2e31,
        PatternQrss,
        Pattern1100,
        Pattern1010,
        Pattern1111,
        Pattern0000,
        Pattern1in8,
        Pattern1in16,
        Pattern3in24,
        PatternUser,
        PatternT1Daly,
        PatternOctet55,
        PatternCrpat,
        PatternCspat,
        PatternCjtpat,
        PatternShortCrtpat,
        PatternLongCrtpat,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("BD8AD3AF-068E-456A-8806-E30A1B262B5F")]
    public enum EPatternAlarmType
    {
        /// <summary>
        /// The values are explicit, so reordering these members does not change what is sent.
        /// </summary>
        PatternAlarmTypeLss = 0,
        PatternAlarmTypeNoTraffic = 1,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("3531490F-EA01-4593-9F49-0922225B80A8")]
    public enum EPatternErrorType
    {
        PatternErrorTypeBitError = 0,
        PatternErrorTypeBitMismatch0 = 1,
        PatternErrorTypeBitMismatch1 = 2,
    }
    
    /// <summary>
    /// The values do not follow the declaration order. DestinationUnreachable is implicitly 5.
    /// DestinationInvalid is set to 7 while DataCorrupted is 6. HopReached is 8, and PacketTooBig
    /// follows it implicitly as 9.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E91B5C97-DA50-4BAD-AE15-6445C97222DE")]
    public enum EPingState
    {
        
        // Ping state undefined.
        PingStateUndefined,
        
        // Successful ping state.
        PingStateSuccessful,
        
        // Timeout ping state.
        PingStateTimeout,
        
        // Ttl expired ping state.
        PingStateTtlExpired,
        
        // Ping is aborted by user.
        PingStateUserAborted,
        
        // Destination unreachable.
        PingStateDestinationUnreachable,
        
        // Destination invalid.
        PingStateDestinationInvalid = 7,
        
        // Data corrupted.
        PingStateDataCorrupted = 6,
        
        // External hop reached.
        PingStateHopReached = 8,
        
        // Data to transmit is too big.
        PingStatePacketTooBig,
        
        // An attempt that failed with an error other than the states above.
        PingStateError,
    }
    
    /// <summary>
    /// Speed10Mbps is 0 and SpeedAuto is 5. The members are positional, so SpeedAuto moves if a
    /// speed is inserted ahead of it.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A9CDFCAB-5621-40D2-9B84-8797F3D8844D")]
    public enum ESpeed
    {
        
        // Lan or fibre channel 10 Mbps.
        Speed10Mbps,
        
        // Lan or fibre channel 100 Mbps.
        Speed100Mbps,
        
        // Lan or fibre channel 1 Gbps.
        Speed1Gbps,
        
        // Lan 10 Gbps.
        Speed10Gbps,
        
        // Wan 10 Gbps.
        Speed10GbpsWan,
        
        // Lan or fibre channel detects speed automatically.
        SpeedAuto,
    }
    
    /// <summary>
    /// FRestricted marks the type as restricted in the type library, so scripting and browser
    /// clients do not expose it. There is no member for 0, so default(EStackedVlan) has no name.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FRestricted)]
    [System.Runtime.InteropServices.GuidAttribute("21571EA4-24B4-4EF7-8D54-E19D999B6F49")]
    public enum EStackedVlan
    {
        StackedVlan1 = 1,
        StackedVlan2 = 2,
        StackedVlan3 = 3,
    }
    
    
    /// <summary>
    /// This enum has no GuidAttribute. Its single member carries a count, 3, rather than a state,
    /// so comparisons against it are numeric.
    /// </summary>
    public enum EPingInjection
    {
        
        // Quick Ping attempt count proposed by manufacturer.
        QuickPingAttemptCount = 3,
    }
    
    /// <summary>
    /// StreamControllerSequenceNone is the last value, 2, not 0, so a default-initialised field
    /// means Count rather than "not used".
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("FAF01829-2257-45C1-948D-85B68CDF9E0B")]
    public enum EStreamControllerSequenceCriteria
    {
        
        // Sequence criteria: count.
        StreamControllerSequenceCount,
        
        // Sequence criteria: rate.
        StreamControllerSequenceRate,
        
        // Sequence not used.
        StreamControllerSequenceNone,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("9BE5CDFD-FDF6-47C1-AC3F-EF79CCA55145")]
    public enum EStreamControllerCounterType
    {
        
        // Counter type in sequence.
        StreamControllerCounterTypeInSequence,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("0311494E-68F5-4181-B70E-E299257619C8")]
    public enum EStreamControllerErrorType
    {
        
        // Error type out of sequence.
        StreamControllerErrorTypeOutOfSequence,
        
        // Error type frame lost.
        StreamControllerErrorTypeFrameLoss,
    }
    
    /// <summary>
    /// These three capability types line up with ERemoteConnectionType shifted by one, because that
    /// enum has None at 0. For example, SmartLoopBack is 0 here but 1 there, so the two must not be
    /// cast directly into each other.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("533CA854-D6E3-4661-A413-18D48C5269C7")]
    public enum ERemoteCapabilityType
    {
        
        ERemoteCapabilityTypeSmartLoopBack,
        
        ERemoteCapabilityTypeDualTestSetRFC2544,
        
        ERemoteCapabilityTypeDualTestSetSat,
        
        // No remote capability selected.
        ERemoteCapabilityTypeNone,
    }
    
    /// <summary>
    /// None is 0, which puts every real connection type one above its ERemoteCapabilityType
    /// counterpart.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("469DB235-DCC4-4060-AC2E-49F4BEBA7065")]
    public enum ERemoteConnectionType
    {
        
        ERemoteConnectionTypeNone,
        
        ERemoteConnectionTypeSmartLoopBack,
        
        ERemoteConnectionTypeDualTestSetRFC2544,
        
        ERemoteConnectionTypeDualTestSetSat,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("03D734B4-A923-452A-9650-2042DDDBD851")]
    public enum ETcpMode
    {
        
        TcpModeLocal,
        
        TcpModeRemote,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("8DDAE57D-46A2-4D34-A53E-CB8CC4DE2546")]
    public enum ETcpErrorType
    {
        TcpErrorTypeTcpChecksum = 0,
    }
    
    /// <summary>
    /// The values are positional from None = 0 to RemoteIpNotFound = 6. Established is 3.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F3E12E9E-9444-4842-900C-A4CE51CA1CFE")]
    public enum ETcpSessionConnectionState
    {
        
        TcpSessionConnectionStateNone,
        
        TcpSessionConnectionStateInProgress,
        
        TcpSessionConnectionStateWaiting,
        
        TcpSessionConnectionStateEstablished,
        
        TcpSessionConnectionStateClosing,
        
        TcpSessionConnectionStateClosed,
        
        TcpSessionConnectionStateRemoteIpNotFound,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("4D208A9D-A5C0-45C8-A322-060881881BFB")]
    public enum ETcpThroughputCounter
    {
        
        TcpThroughputCounterTransmittedFrames,
        
        TcpThroughputCounterRetransmittedFrames,
    }
    
    /// <summary>
    /// RFC2544TestTypeNone is 0, so a default value means no test is selected.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1F536ECE-934E-4BCD-8AB7-3C93802F3C7F")]
    public enum ERFC2544TestType
    {
        
        // RFC 2544 Test Type None.
        RFC2544TestTypeNone,
        
        // RFC 2544 Test Type Throughput.
        RFC2544TestTypeThroughput,
        
        // RFC 2544 Test Type Back To Back.
        RFC2544TestTypeBackToBack,
        
        // RFC 2544 Test Type Frame Loss.
        RFC2544TestTypeFrameLoss,
        
        // RFC 2544 Test Type Latency.
        RFC2544TestTypeLatency,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("93CEDDBC-7558-4390-8899-A8EF58DE4C25")]
    public enum ERFC2544ResultType
    {
        
        // RFC 2544 Minimun Result Type.
        RFC2544ResultTypeMinimum,
        
        // RFC 2544 Maximum Result Type.
        RFC2544ResultTypeMaximum,
        
        // RFC 2544 Average Result Type.
        RFC2544ResultTypeAverage,
        
        // RFC 2544 Current Result Type.
        RFC2544ResultTypeCurrent,
    }
    
    /// <summary>
    /// Inactive is 0. Completed, Aborted and Failed are 2, 3 and 4, so any value above 1 is a
    /// finished run.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0902AFFB-AF24-44E3-8E6A-1C73F05847C8")]
    public enum ERFC2544TestState
    {
        
        // RFC 2544 Test State Inactive.
        RFC2544TestStateInactive,
        
        // RFC 2544 Test State In Progress.
        RFC2544TestStateInProgress,
        
        // RFC 2544 Test State Completed.
        RFC2544TestStateCompleted,
        
        // RFC 2544 Test State Aborted.
        RFC2544TestStateAborted,
        
        // RFC 2544 Test State Failed.
        RFC2544TestStateFailed,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("499969AB-CF90-4145-B273-2719801DAA61")]
    public enum ERFC2544StatusMessage
    {
        /// <summary>
        /// The values are explicit and contiguous from 0 to 9. New messages should continue at 10.
        /// </summary>
        RFC2544StatusMessageNone = 0,
        RFC2544StatusMessageInitializing = 1,
        RFC2544StatusMessageLinkDown = 2,
        RFC2544StatusMessageAbortedByUser = 3,
        RFC2544StatusMessageSendingLearningFrames = 4,
        RFC2544StatusMessageSendingTestFrames = 5,
        RFC2544StatusMessageWaiting = 6,
        RFC2544StatusMessageNotMeasurable = 7,
        RFC2544StatusMessageMacAddressNotResolved = 8,
        RFC2544StatusMessageLossRemoteConnection = 9,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("96D9612C-5417-4D8C-B4EA-1F889343C80E")]
    public enum ERFC2544FrameSizeDistribution
    {
        
        // RFC 2544 Frames Size Distribution is RFC 2544 Value.
        RFC2544FrameSizeDistributionRfc2544Value,
        
        // RFC 2544 Frames Size Distribution is User Defined Value.
        RFC2544FrameSizeDistributionUserDefinedValue,
    }
    
    /// <summary>
    /// The members are zero-based, RFC2544UserFrameSize1 = 0 through RFC2544UserFrameSize7 = 6.
    /// That makes a member equal to an array index, not to the ordinal in its name.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1721E57E-DEE3-407C-AA2C-144BDE62178D")]
    public enum ERFC2544UserFrameSize
    {
        
        // First User Frame Size.
        RFC2544UserFrameSize1,
        
        // Second User Frame Size.
        RFC2544UserFrameSize2,
        
        // Third User Frame Size.
        RFC2544UserFrameSize3,
        
        // Fourth User Frame Size.
        RFC2544UserFrameSize4,
        
        // Fifth User Frame Size.
        RFC2544UserFrameSize5,
        
        // Sixth User Frame Size.
        RFC2544UserFrameSize6,
        
        // Seventh User Frame Size.
        RFC2544UserFrameSize7,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("3E5599B9-27BF-47DB-8958-4741A3C3A19D")]
    public enum ERFC2544BackToBackUnit
    {
        /// <summary>
        /// The explicit values 0 to 2 match ERFC2544ThroughputUnit, so Fps, Bps and Percent hold
        /// the same numbers in both enums.
        /// </summary>
        RFC2544BackToBackUnitFps = 0,
        RFC2544BackToBackUnitBps = 1,
        RFC2544BackToBackUnitPercent = 2,
        RFC2544BackToBackUnitBytesPerBurst = 3,
        RFC2544BackToBackUnitFramesPerBurst = 4,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("0DAA7DB4-9299-4E22-82AD-C285BA04D470")]
    public enum ERFC2544ThroughputUnit
    {
        RFC2544ThroughputUnitFps = 0,
        RFC2544ThroughputUnitBps = 1,
        RFC2544ThroughputUnitPercent = 2,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("86AA0D49-DB5B-4DCE-BF79-0B30FC639504")]
    public enum ERFC2544FlowDirection
    {
        /// <summary>
        /// Flow1 and Loopback share the value 0. A switch cannot hold both as separate cases, and
        /// ToString on 0 may return either name. Code must treat them as one setting.
        /// </summary>
        RFC2544FlowDirectionFlow1 = 0,
        RFC2544FlowDirectionLoopback = 0,
        RFC2544FlowDirectionFlow2 = 1,
        RFC2544FlowDirectionBidirectional = 2,
    }
    
    
    /// <summary>
    /// This enum has no GuidAttribute. The values run from TestModeCoupled = 0 to
    /// TestModeNiCsuEmulation = 4. They do not match ETestMode2, where NiCsuEmulation2 is 2.
    /// </summary>
    public enum ETestMode
    {
        
        // Normal coupled mode.
        TestModeCoupled,
        
        // Through mode.
        TestModeThroughMode,
        
        // Normal dual receiver mode.
        TestModeDualRx,
        
        // Normal decoupled.
        TestModeDecoupled,
        
        // NI CSU Emulation with SAToP Pattern
        TestModeNiCsuEmulation,
    }
    
    
    /// <summary>
    /// This enum has no GuidAttribute. TestModeDualRx2 is 1 here, while TestModeDualRx is 2 in
    /// ETestMode.
    /// </summary>
    public enum ETestMode2
    {
        
        // Normal mode.
        TestModeNormal,
        
        // Normal dual rx mode.
        TestModeDualRx2,
        
        // NI CSU Emulation with SAToP Pattern
        TestModeNiCsuEmulation2,
    }
    
    /// <summary>
    /// The numbers are not in declaration order. NotMounted, TestTree and Mounting are 0 to 2.
    /// MonitoringStarted is 4, MonitoringStopped is 3 and GeneratingReport is 5. The rest follow on
    /// from 5, from SavingTestcaseWhileMonitoring = 6 to TestStateResetting = 16.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("02861E0C-E7F0-4AB1-8950-445CA48E10AA")]
    public enum ETestState
    {
        
        // Mounting test case is requested while no test case mounted.
        TestStateNotMounted,
        
        // Test cases are mounted and its results are available.
        TestStateTestTree,
        
        // Mounting test case is in progress.
        TestStateMounting,
        
        // Monitoring is started.
        TestStateMonitoringStarted = 4,
        
        // Traffic monitoring is stopped.
        TestStateMonitoringStopped = 3,
        
        // Report is in generating by the instrument.
        TestStateGeneratingReport = 5,
        
        // Testcase is saving while monitoring.
        TestStateSavingTestcaseWhileMonitoring,
        
        // Testcase is saving.
        TestStateSavingTestcaseWhileNotMonitoring,
        
        // Testcase is in loading from xml file.
        TestStateLoadingFromFile,
        
        // Testcase is in retrieving.
        TestStateClearing,
        
        // Scanning the structure of circuits
        TestStateSMStructureScanInProgress,
        
        // Structure scan comleted
        TestStateSMStructureScanStopped,
        
        // Scan the offspring of currently mounted occurrence
        TestStateSMAlarmScan,
        
        // While Changing Active Path
        TestStateSMChangingActivePath,
        
        // The instrument is in transition from the preceding state to the succeedine state.
        TestStateStarting,
        
        // The instrument is in transition from the preceding state to the succeedine state.
        TestStateStopping,
        
        // The instrument is in transition from the preceding state to the succeedine state.
        TestStateResetting,
        
        // Traffic generator test statistic states (the frame analyzer summary page), from 17 on.
        ETS_NOT_INITIALIZED,
        ETS_INITIALIZING,
        ETS_READY,
        ETS_WAITING_SYNCHRONIZE,
        ETS_RUNNING,
        ETS_GETTING_PARTIAL_RESULT,
        ETS_NAKED_VIDEO_PLAYING,
        ETS_IDLE,
        ETS_ABORTING,
        ETS_FINISHED,
        ETS_CONFIGURING,
        ETS_WAIT_FOR_C_VLAN_PING,
        ETS_WAIT_FOR_S_VLAN_PING,
        ETS_WAIT_FOR_ARP,
        ETS_WAIT_FOR_DHCP,
        ETS_WAIT_FOR_PING,
        ETS_WAIT_FOR_MLD,
        
        // Test case handler statistic states (rate, generation and slot changes).
        ETestState_Idle,
        ETestState_Initializing,
        ETestState_InitializationFailed,
        ETestState_Stopped,
        ETestState_Exception,
        ETestState_Running,
        ETestState_PeriodicGenerationChange,
        ETestState_AfterPeriodicGenerationChange,
        ETestState_Current1StRateChange,
        ETestState_AfterCurrent1StRateChange,
        ETestState_Current2NdRateChange,
        ETestState_AfterCurrent2NdRateChange,
        ETestState_ControllerBlockSlotChange,
        ETestState_AfterControllerBlockSlotChange,
        ETestState_Next1StRateChange,
    }
    
    /// <summary>
    /// The values are positional, 15Min = 0 to 24H = 6 and UserDefined = 7. The number is an index
    /// into this list, not a duration.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("121097E4-3AF1-4770-B115-06BC019769DD")]
    public enum ETestTimerDurationType
    {
        
        TestTimerDurationType15Min,
        
        TestTimerDurationType1H,
        
        TestTimerDurationType2H,
        
        TestTimerDurationType4H,
        
        TestTimerDurationType6H,
        
        TestTimerDurationType12H,
        
        TestTimerDurationType24H,
        
        TestTimerDurationTypeUserDefined,
        
        // Shorter and intermediate durations, after UserDefined (7): 10 ms = 8 to 30 min = 13.
        ETestTimerDurationType_10_MS,
        ETestTimerDurationType_1_S,
        ETestTimerDurationType_1_Min,
        ETestTimerDurationType_5_Min,
        ETestTimerDurationType_10_Min,
        ETestTimerDurationType_30_Min,
    }
    
    
    /// <summary>
    /// This enum has no GuidAttribute. OtnForwardErrorCorrectionNone is 3, not 0, so a default
    /// value selects ITUTG709.
    /// </summary>
    public enum EOtnForwardErrorCorrection
    {
        
        // OTU1 Forward Error Correction (FEC) type ITUT G709
        OtnForwardErrorCorrectionITUTG709,
        
        // OTU1 Forward Error Correction (FEC) type Standard
        OtnForwardErrorCorrectionStandard,
        
        // OTU1 Forward Error Correction (FEC) type Enhanced
        OtnForwardErrorCorrectionEnhanced,
        
        // OTU1 Forward Error Correction (FEC) type None
        OtnForwardErrorCorrectionNone,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("1E66932E-49CE-4FC2-9B16-FC58A3E12C80")]
    public enum EPayloadType
    {
        
        TestPayloadTypeNone,
        
        TestPayloadTypePattern,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("8900D94D-4462-4115-87FA-B5F74561CA91")]
    public enum EPauseTimeUnit
    {
        
        EPauseTimeUnitQuanta,
        
        EPauseTimeUnitSecond,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("D934004E-652C-497F-B07E-C87DC3A9FB4F")]
    public enum EPcsAlarmType
    {
        PcsAlarmTypeLinkDown = 0,
        PcsAlarmTypeLocalFault = 1,
        PcsAlarmTypeRemoteFault = 2,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("1B8D1877-B32F-4FCA-8F79-50D78B3D52A3")]
    public enum EPcsErrorType
    {
        /// <summary>
        /// PcsErrorTotalErrors is declared last but holds 1. The values in use are 0 to 4 with no
        /// gaps, so the next free value is 5.
        /// </summary>
        PcsErrorTypeBlock = 0,
        PcsErrorTypeSymbol = 2,
        PcsErrorTypeIdle = 3,
        PcsErrorTypeFalseCarrier = 4,
        /// <summary>
        /// This member fills value 1, between Block = 0 and Symbol = 2, although it is listed last.
        /// </summary>
        PcsErrorTotalErrors = 1,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("BD9AABB1-8E39-44A2-8030-21631C95D3ED")]
    public enum ESatGlobalVerdict
    {
        
        SatGlobalVerdictNone,
        
        SatGlobalVerdictPass,
        
        SatGlobalVerdictFail,
    }
    
    /// <summary>
    /// The values 74, 94 and 104 are explicit and not contiguous. No member is 0, so
    /// default(ESatSubTest) is unnamed.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("59D7A31C-9FE0-4DC6-9E60-8D0EFF9896C6")]
    public enum ESatSubTest
    {
        
        SatSubTestNone = 74,
        
        SatSubTestSingleService = 94,
        
        SatSubTestMultiService = 104,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("A0BE2082-8D57-4766-938F-DE9C57FC5C3F")]
    public enum ETestIndicator
    {
        
        TestIndicatorDefault,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("0A7C0E06-09FD-4DA3-B929-EAAF7F4D17F0")]
    public enum ETestAlarms
    {
        
        TestAlarmLoc,
    }
    
    
    /// <summary>
    /// This enum has no GuidAttribute. Each name ends in a hexadecimal label and carries the same
    /// number in decimal. For example, PathSignalLabelSonet_1A = 26 (0x1A) and
    /// PathSignalLabelSonet_CF = 207 (0xCF). The values 7 to 17 and 253 have no member.
    /// </summary>
    public enum EPathSignalLabelSonet
    {
        
        PathSignalLabelSonet_0 = 0,
        
        PathSignalLabelSonet_1 = 1,
        
        PathSignalLabelSonet_2 = 2,
        
        PathSignalLabelSonet_3 = 3,
        
        PathSignalLabelSonet_4 = 4,
        
        PathSignalLabelSonet_5 = 5,
        
        PathSignalLabelSonet_6 = 6,
        
        PathSignalLabelSonet_12 = 18,
        
        PathSignalLabelSonet_13 = 19,
        
        PathSignalLabelSonet_14 = 20,
        
        PathSignalLabelSonet_15 = 21,
        
        PathSignalLabelSonet_16 = 22,
        
        PathSignalLabelSonet_17 = 23,
        
        PathSignalLabelSonet_18 = 24,
        
        PathSignalLabelSonet_19 = 25,
        
        PathSignalLabelSonet_1A = 26,
        
        PathSignalLabelSonet_1B = 27,
        
        PathSignalLabelSonet_CF = 207,
        
        PathSignalLabelSonet_E1 = 225,
        
        PathSignalLabelSonet_E2 = 226,
        
        PathSignalLabelSonet_E3 = 227,
        
        PathSignalLabelSonet_E4 = 228,
        
        PathSignalLabelSonet_E5 = 229,
        
        PathSignalLabelSonet_E6 = 230,
        
        PathSignalLabelSonet_E7 = 231,
        
        PathSignalLabelSonet_E8 = 232,
        
        PathSignalLabelSonet_E9 = 233,
        
        PathSignalLabelSonet_EA = 234,
        
        PathSignalLabelSonet_EB = 235,
        
        PathSignalLabelSonet_EC = 236,
        
        PathSignalLabelSonet_ED = 237,
        
        PathSignalLabelSonet_EE = 238,
        
        PathSignalLabelSonet_EF = 239,
        
        PathSignalLabelSonet_F0 = 240,
        
        PathSignalLabelSonet_F1 = 241,
        
        PathSignalLabelSonet_F2 = 242,
        
        PathSignalLabelSonet_F3 = 243,
        
        PathSignalLabelSonet_F4 = 244,
        
        PathSignalLabelSonet_F5 = 245,
        
        PathSignalLabelSonet_F6 = 246,
        
        PathSignalLabelSonet_F7 = 247,
        
        PathSignalLabelSonet_F8 = 248,
        
        PathSignalLabelSonet_F9 = 249,
        
        PathSignalLabelSonet_FA = 250,
        
        PathSignalLabelSonet_FB = 251,
        
        PathSignalLabelSonet_FC = 252,
        
        PathSignalLabelSonet_FE = 254,
        
        PathSignalLabelSonet_FF = 255,
    }
    
    /// <summary>
    /// The values are explicit and out of declaration order, covering 0 to 22 except 21 in place.
    /// None through AbortedLinkDown are implicitly 0 to 4. WaitingTrafficReceptionSingleService and
    /// WaitingIterationEndSingleService follow the 7 above them as 8 and 9.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("471A2CCD-E0E4-4A83-9FE3-8FFB1F640D97")]
    public enum ESatGlobalStatus
    {
        
        SatGlobalStatusNone,
        
        SatGlobalStatusAbortedMacResolution,
        
        SatGlobalStatusStartingSatStateMachine,
        
        SatGlobalStatusFinishedHadNothingToDo,
        
        SatGlobalStatusAbortedLinkDown,
        
        /// <summary>
        /// The count jumps to 17 here, and the next member resets it to 5. Only members with
        /// explicit values are safe to move.
        /// </summary>
        SatGlobalStatusAbortedConnectionLoss = 17,
        
        SatGlobalStatusAbortedLossOfSignal = 5,
        
        SatGlobalStatusAbortedStartIterationExpired = 6,
        
        SatGlobalStatusAbortedBecauseOfSynchronizationError = 22,
        
        SatGlobalStatusEvaluatingServiceSingleService = 15,
        
        SatGlobalStatusConfiguringServiceSingleService = 10,
        
        SatGlobalStatusWaitingIterationStartSingleService = 7,
        
        /// <summary>
        /// This implicit 8 depends on the line above being 7. Inserting a member between them
        /// shifts both this one and the next.
        /// </summary>
        SatGlobalStatusWaitingTrafficReceptionSingleService,
        
        SatGlobalStatusWaitingIterationEndSingleService,
        
        SatGlobalStatusConfiguringServicesMultiService = 12,
        
        SatGlobalStatusWaitingTransmissionMultiService = 16,
        
        SatGlobalStatusAnalyzingServicesMultiService = 13,
        
        SatGlobalStatusWaitingTrafficEndingMultiService = 14,
        
        SatGlobalStatusCompleted = 11,
        
        SatGlobalStatusAbortedUserStopped = 18,
        
        SatGlobalStatusLatchingStatisticsSingleService = 19,
        
        SatGlobalStatusLatchingStatisticsMultiService = 20,
        
        SatGlobalStatusEvaluatingServicesMultiService = 21,
        // Multi-service verdicts: performance exceeded, not accepted, not reached.
        SatGlobalStatusMultiServicePerfExceeded = 23,
        SatGlobalStatusMultiServicePerfNotAccepted = 24,
        SatGlobalStatusMultiServicePerfNotReached = 25,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("1C15D261-B8A3-4DA5-9B42-0E0365859AF0")]
    public enum ERFC2544LatencyMode
    {
        
        // Latency mode CUT THROUGH.
        RFC2544LatencyModeCutThrough,
        
        // Latency mode STORE AND FORWARD.
        RFC2544LatencyModeStoreAndForward,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("EA5D3C7C-4138-4B54-9A88-913B16FA1496")]
    public enum ERFC2544Layer
    {
        
        // RFC2544 test mode in 'Layer 1'.
        RFC2544Layer1,
        
        // RFC2544 test mode in 'Layer 2'.
        RFC2544Layer2,
        
        // RFC2544 test mode in 'Layer 3'.
        RFC2544Layer3,
    }
    
    /// <summary>
    /// The trigger codes are fixed, sparse values, not positions. Every member except None carries
    /// an explicit number, and no two members share one. New triggers must take unused values.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("BD9B8FA4-62E7-4EFB-867E-3D170B8D0E0F")]
    public enum ESdtTrigger
    {
        
        // No trigger enabled.
        ESdtTriggerNone,
        
        // No signal at optical layer.
        ESdtTriggerLosO = 135168,
        
        // No signal at electrical layer.
        ESdtTriggerLosE = 69632,
        
        // Code violation.
        ESdtTriggerCv = 73728,
        
        // Excessive zeros.
        ESdtTriggerExz = 73729,
        
        // Loss of frame.
        ESdtTriggerRsLof = 200704,
        
        // Severely error framing.
        ESdtTriggerRsSef = 200705,
        
        // Trace identifier mismatch.
        ESdtTriggerRsTim = 200706,
        
        // RS bytes error.
        ESdtTriggerRsB1 = 204800,
        
        // FAS (Frame alignment signal) errors in the section 1st or 2nd row.
        ESdtTriggerRsFas = 204801,
        
        // Alarm indication signal.
        ESdtTriggerMsAis = 266240,
        
        // Remote defect indication.
        ESdtTriggerMsRdi = 266241,
        
        // MS bytes error.
        ESdtTriggerMsB2 = 270336,
        
        // Remote error indication.
        ESdtTriggerMsRei = 270337,
        
        // Alarm indication signal.
        ESdtTriggerHopAis = 331776,
        
        // Remote defect indication.
        ESdtTriggerHopRdi = 331777,
        
        // Incoming payload specific defect.
        ESdtTriggerHopErdiPsd = 331778,
        
        // Incoming payload content defect.
        ESdtTriggerHopErdiPcd = 331779,
        
        // Incoming payload type defect.
        ESdtTriggerHopErdiPpd = 331780,
        
        // Loss of multiframe.
        ESdtTriggerHopLom = 331781,
        
        // Loss of pointer.
        ESdtTriggerHopLop = 331782,
        
        // Trace identifier mismatch.
        ESdtTriggerHopTim = 331783,
        
        // Payload label mismatch.
        ESdtTriggerHopPlm = 331784,
        
        // Payload difference indication.
        ESdtTriggerHopPdi = 331785,
        
        // Path label unequipped.
        ESdtTriggerHopUneq = 331786,
        
        // HPOH BIP errors.
        ESdtTriggerHopB3 = 335872,
        
        // Remote error indication.
        ESdtTriggerHopRei = 335873,
        
        // Tributary alarm indication signal.
        ESdtTriggerLopAis = 397312,
        
        // Tributary remote defect indication.
        ESdtTriggerLopRdi = 397313,
        
        // Server signal specific defect.
        ESdtTriggerLopErdiVsd = 397314,
        
        // Server signal content defect.
        ESdtTriggerLopErdiVcd = 397315,
        
        // Server signal type defect.
        ESdtTriggerLopErdiVpd = 397316,
        
        // Tributary remote failure indication.
        ESdtTriggerLopRfi = 397317,
        
        // Loss of pointer.
        ESdtTriggerLopLop = 397318,
        
        // Trace identifier mismatch.
        ESdtTriggerLopTim = 397319,
        
        // Payload label mismatch.
        ESdtTriggerLopPlm = 397320,
        
        // Path label unequipped.
        ESdtTriggerLopUneq = 397321,
        
        // LPOH BIP errors.
        ESdtTriggerLopBip2 = 401408,
        
        // Remote error indication.
        ESdtTriggerLopRei = 401409,
        
        // Alarm indication signal.
        ESdtTriggerTu3Ais = 462848,
        
        // Remote defect indication.
        ESdtTriggerTu3Rdi = 462849,
        
        // Incoming payload specific defect.
        ESdtTriggerTu3ErdiPsd = 462850,
        
        // Incoming payload content defect.
        ESdtTriggerTu3ErdiPcd = 462851,
        
        // Incoming payload type defect.
        ESdtTriggerTu3ErdiPpd = 462852,
        
        // Loss of multiframe.
        ESdtTriggerTu3Lom = 462853,
        
        // Loss of pointer.
        ESdtTriggerTu3Lop = 462854,
        
        // Trace identifier mismatch.
        ESdtTriggerTu3Tim = 462855,
        
        // Payload label mismatch.
        ESdtTriggerTu3Plm = 462856,
        
        // Payload difference indication.
        ESdtTriggerTu3Pdi = 462857,
        
        // Path label unequipped.
        ESdtTriggerTu3Uneq = 462858,
        
        // HPOH BIP errors.
        ESdtTriggerTu3B3 = 466944,
        
        // Remote error indication.
        ESdtTriggerTu3Rei = 466945,
        
        // Alarm indication signal (Synchronous).
        ESdtTriggerE4Ais = 1052672,
        
        // Remote Alarm indication (Synchronous).
        ESdtTriggerE4Rai = 1052673,
        
        // Loss of frame.
        ESdtTriggerE4Lof = 1052674,
        
        // FAS Error
        ESdtTriggerE4Fas = 1056768,
        
        // Alarm indication signal (Synchronous).
        ESdtTriggerE3Ais = 987136,
        
        // Remote Alarm indication (Synchronous).
        ESdtTriggerE3Rai = 987137,
        
        // Loss of frame.
        ESdtTriggerE3Lof = 987138,
        
        // FAS Error
        ESdtTriggerE3Fas = 991232,
        
        // Alarm indication signal (Synchronous).
        ESdtTriggerE2Ais = 921600,
        
        // Remote Alarm indication (Synchronous).
        ESdtTriggerE2Rai = 921601,
        
        // Loss of frame.
        ESdtTriggerE2Lof = 921602,
        
        // FAS Error
        ESdtTriggerE2Fas = 925696,
        
        // Alarm indication signal (Synchronous).
        ESdtTriggerE1Ais = 856064,
        
        // Remote Alarm indication (Synchronous).
        ESdtTriggerE1Rai = 856065,
        
        // Loss of frame.
        ESdtTriggerE1Lof = 856066,
        
        // E1 remote alarm indication in multiframe mode
        ESdtTriggerE1RaiMF = 856067,
        
        // E1 loss of signal in multiframe mode
        ESdtTriggerE1LosMF = 856068,
        
        // E1 alarm indication signal in timeslot 16
        ESdtTriggerE1Ts16Ais = 856070,
        
        // Errored E-Bit FAS errors in Timeslot 0 Frame 13
        ESdtTriggerE1EBit = 860160,
        
        // CRC4 errors in multiframe mode
        ESdtTriggerE1Crc4 = 860161,
        
        // FAS Error
        ESdtTriggerE1Fas = 860162,
        
        // Alarm indication signal (Synchronous).
        ESdtTriggerDs3Ais = 724992,
        
        // Remote Alarm indication (Synchronous).
        ESdtTriggerDs3Rai = 724993,
        
        // Out of frame.
        ESdtTriggerDs3Oof = 724994,
        
        // Idle
        ESdtTriggerDs3Idle = 724995,
        
        // CP bit errors.
        ESdtTriggerDs3CBit = 729088,
        
        // FBit framing errors.
        ESdtTriggerDs3FBit = 729089,
        
        // F bit framing errors.
        ESdtTriggerDs3PBit = 729090,
        
        // M bit errors
        ESdtTriggerDs3Febe = 729091,
        
        // Alarm indication signal (Synchronous).
        ESdtTriggerDs1Ais = 593920,
        
        // Remote Alarm indication (Synchronous).
        ESdtTriggerDs1Rai = 593921,
        
        // Out of frame.
        ESdtTriggerDs1Oof = 593922,
        
        // ESF sync pattern error.
        ESdtTriggerDs1FBit = 598016,
        
        // ESF CRC6 mismatch.
        ESdtTriggerDs1Crc6 = 598017,
        
        // Loss of pattern.
        ESdtTriggerPatternLss = 1249280,
        
        // Pattern bit error.
        ESdtTriggerPatternBitError = 1253376,
        
        // Loss of section.
        ESdtTriggerWisSef = 1314816,
        
        // Loss of frame.
        ESdtTriggerWisLof = 1314817,
        
        // Loss of WIS defects detection.
        ESdtTriggerWisWld = 1314818,
        
        // B1 section error.
        ESdtTriggerWisB1 = 1318912,
        
        // Alarm indication signal.
        ESdtTriggerWisAisL = 1314819,
        
        // Remote defect indication.
        ESdtTriggerWisRdiL = 1314820,
        
        // B2 line error.
        ESdtTriggerWisB2 = 1318913,
        
        // Remote error indication.
        ESdtTriggerWisReiL = 1318915,
        
        // Loss of pointer.
        ESdtTriggerWisLopP = 1314821,
        
        // Alarm indication signal.
        ESdtTriggerWisAisP = 1314822,
        
        // Payload label mismatch.
        ESdtTriggerWisPlmP = 1314823,
        
        // Loss of codeword delineation.
        ESdtTriggerWisLcdP = 1314824,
        
        // Path trace byte.
        ESdtTriggerWisUneqP = 1314825,
        
        // Path trace byte.
        ESdtTriggerWisRdiP = 1314826,
        
        // Incoming payload Specific defect.
        ESdtTriggerWisErdiPsd = 1314827,
        
        // Incoming payload content defect.
        ESdtTriggerWisErdiPcd = 1314828,
        
        // Incoming payload type defect.
        ESdtTriggerWisErdiPpd = 1314829,
        
        // BIP errors.
        ESdtTriggerWisB3 = 1318914,
        
        // Remote alarm indication.
        ESdtTriggerWisReiP = 1318916,
        
        // Link status down.
        ESdtTriggerPcsLinkDown = 1380352,
        
        // Local fault trigger.
        ESdtTriggerPcsLocalFault = 1380353,
        
        // Remote fault trigger.
        ESdtTriggerPcsRemoteFault = 1380354,
        
        // Number of non valid 64-bit blocks.
        ESdtTriggerPcsBlock = 1384448,
        
        // Bad FCS in frames.
        ESdtTriggerMacBadFcs = 1449984,
        
        // Undersize in frames.
        ESdtTriggerMacUndersize = 1449985,
        
        // Oversize in frames.
        ESdtTriggerMacOversize = 1449986,
        
        // Runt in frames.
        ESdtTriggerMacRunt = 1449987,
        
        // Jabber in frames.
        ESdtTriggerMacJabber = 1449988,
        
        // Loss of Trace Connection.
        ESdtTriggerHopTcmLtc = 1511424,
        
        // Incoming Path label unequipped.
        ESdtTriggerHopTcmUneq = 1511425,
        
        // Incoming Tandem connection alarm indication signal.
        ESdtTriggerHopTcmIais = 1511426,
        
        // Incoming Tandem connection remote defect indication.
        ESdtTriggerHopTcmRdi = 1511427,
        
        // Incoming Tandem connection open connection indication.
        ESdtTriggerHopTcmOdi = 1511428,
        
        // Incoming Tandem connection mismatch.
        ESdtTriggerHopTcmTim = 1511429,
        
        // Incoming errored connection trail.
        ESdtTriggerHopTcmIec = 1515520,
        
        // Outgoing Tandem connection remote error indication.
        ESdtTriggerHopTcmRei = 1515522,
        
        // Outgoing Tandem connection open incoming connection indication.
        ESdtTriggerHopTcmOei = 1515523,
        
        // Incoming tc violation.
        ESdtTriggerHopTcmViol = 1515524,
        
        // BIP errors.
        ESdtTriggerHopTcmBip = 1515521,
        
        // Loss of Trace Connection.
        ESdtTriggerLopTcmLtc = 1576960,
        
        // Incoming Path label unequipped.
        ESdtTriggerLopTcmUneq = 1576961,
        
        // Incoming Tandem connection alarm indication signal.
        ESdtTriggerLopTcmIais = 1576962,
        
        // Incoming Tandem connection remote defect indication.
        ESdtTriggerLopTcmRdi = 1576963,
        
        // Incoming Tandem connection open connection indication.
        ESdtTriggerLopTcmOdi = 1576964,
        
        // Incoming Tandem connection mismatch.
        ESdtTriggerLopTcmTim = 1576965,
        
        // Incoming errored connection trail.
        ESdtTriggerLopTcmIec = 1581056,
        
        // Outgoing Tandem connection remote error indication.
        ESdtTriggerLopTcmRei = 1581058,
        
        // Outgoing Tandem connection open incoming connection indication.
        ESdtTriggerLopTcmOei = 1581059,
        
        // Incoming tc violation.
        ESdtTriggerLopTcmViol = 1581060,
        
        // BIP errors.
        ESdtTriggerLopTcmBip = 1581057,
        
        // Loss of Trace Connection.
        ESdtTriggerTu3TcmLtc = 1642496,
        
        // Incoming Path label unequipped.
        ESdtTriggerTu3TcmUneq = 1642497,
        
        // Incoming Tandem connection alarm indication signal.
        ESdtTriggerTu3TcmIais = 1642498,
        
        // Incoming Tandem connection remote defect indication.
        ESdtTriggerTu3TcmRdi = 1642499,
        
        // Incoming Tandem connection open connection indication.
        ESdtTriggerTu3TcmOdi = 1642500,
        
        // Incoming Tandem connection mismatch.
        ESdtTriggerTu3TcmTim = 1642501,
        
        // Incoming errored connection trail.
        ESdtTriggerTu3TcmIec = 1646592,
        
        // Outgoing Tandem connection remote error indication.
        ESdtTriggerTu3TcmRei = 1646594,
        
        // Outgoing Tandem connection open incoming connection indication.
        ESdtTriggerTu3TcmOei = 1646595,
        
        // Incoming tc violation.
        ESdtTriggerTu3TcmViol = 1646596,
        
        // BIP errors.
        ESdtTriggerTu3TcmBip = 1646593,
        
        // Alarm indication signal.
        ESdtTriggerOtuAis = 2035712,
        
        // Remote Defect Indication.
        ESdtTriggerOtuBdi = 2035714,
        
        // Loss of Frame.
        ESdtTriggerOtuLof = 2035715,
        
        // Out of Frame.
        ESdtTriggerOtuOof = 2035716,
        
        // Loss of Multiframe.
        ESdtTriggerOtuLom = 2035717,
        
        // Out of Multiframe.
        ESdtTriggerOtuOom = 2035718,
        
        // Backward Incoming Alignment Error.
        ESdtTriggerOtuBiae = 2035719,
        
        // Incoming Alignment Error.
        ESdtTriggerOtuIae = 2035720,
        
        // OTU Overhead BIP.
        ESdtTriggerOtuBip8 = 2039808,
        
        // Backward Error Indication.
        ESdtTriggerOtuBei = 2039809,
        
        // Frame Alignment Error.
        ESdtTriggerOtuFas = 2039810,
        
        // MFAS Error.
        ESdtTriggerOtuMfas = 2039811,
        
        // FEC Correctable Error.
        ESdtTriggerFecCorr = 5251072,
        
        // FEC Uncorrectable Error.
        ESdtTriggerFecUncorr = 5251073,
        
        // FEC Symbol Error.
        ESdtTriggerFecSym = 5251074,
        
        // FEC Bit Error Rate.
        ESdtTriggerFecBe = 5251075,
        
        // Alarm Indication signal Error.
        ESdtTriggerOduAis = 2428928,
        
        // Path Backward Defect Indication.
        ESdtTriggerOduBdi = 2428930,
        
        // Locked Signal Category Detection.
        ESdtTriggerOduLck = 2428931,
        
        // Open Connection Indication Category Detection.
        ESdtTriggerOduOci = 2428932,
        
        // Path Forward Signal State Status Fail Signal.
        ESdtTriggerOduFsf = 2428933,
        
        // Path Backward Signal State Status Fail Signal.
        ESdtTriggerOduBsf = 2428934,
        
        // Path Forward Signal State Status Degrade Signal.
        ESdtTriggerOduFsd = 2428935,
        
        // Path Backward Signal State Status Degrade Signal.
        ESdtTriggerOduBsd = 2428936,
        
        // Ho ODUk Path Loss Of Frame.
        ESdtTriggerOduLofLom = 2428937,
        
        // Ho ODUk Path Monitoring BIP.
        ESdtTriggerOduBip8 = 2433024,
        
        // Path Backward Error Indication.
        ESdtTriggerOduBei = 2433025,
        
        // Alarm Indication Signal.
        ESdtTriggerOpuAis = 5181442,
        
        // Payload Structure Identifier.
        ESdtTriggerOpuPlm = 5181440,
        
        // Multiplex Structure Identifier Mismatch.
        ESdtTriggerOpuMsim = 5181441,
        
        // Client Signal Fail.
        ESdtTriggerOpuCsf = 5181443,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("6C0CD0E7-A588-4B81-9E5E-8913C2AD9FF5")]
    public enum ESdtAlarmType
    {
        
        SdtAlarmTypeSd,
    }
    
    /// <summary>
    /// The values do not follow the declaration order. Optical is 2 and Electrical is 1. Rs = 3
    /// restarts an implicit run through Otu1e = 30, and 31 is never used. Fec is 80. Odu3 = 32
    /// starts a run to Odu1e = 36. Opu3 = 74 starts a run to Opu1e = 78. The f-variants hold 81 to
    /// 86 in the order Otu2f, Otu1f, Odu2f, Odu1f, Opu2f, Opu1f.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A17CC846-1279-4B97-83DF-C103320368A8")]
    public enum ESdtLayer
    {
        
        ESdtLayerNone,
        
        ESdtLayerOptical = 2,
        
        ESdtLayerElectrical = 1,
        
        ESdtLayerRs = 3,
        
        ESdtLayerMs,
        
        ESdtLayerHop,
        
        ESdtLayerLop,
        
        ESdtLayerTu3,
        
        ESdtLayerDs0,
        
        ESdtLayerDs1,
        
        ESdtLayerDs2,
        
        ESdtLayerDs3,
        
        ESdtLayerE0,
        
        ESdtLayerE1,
        
        ESdtLayerE2,
        
        ESdtLayerE3,
        
        ESdtLayerE4,
        
        ESdtLayerGfp,
        
        ESdtLayerVCat,
        
        ESdtLayerPattern,
        
        ESdtLayerWis,
        
        ESdtLayerPcs,
        
        ESdtLayerMac,
        
        ESdtLayerHopTcm,
        
        ESdtLayerLopTcm,
        
        ESdtLayerTu3Tcm,
        
        ESdtLayerOtu3,
        
        ESdtLayerOtu2,
        
        ESdtLayerOtu1,
        
        ESdtLayerOtu2e,
        
        ESdtLayerOtu1e,
        
        /// <summary>
        /// Fec is set to 80 in the middle of the list. For this reason Odu3 must carry its own
        /// value, or it would become 81 and clash with Otu2f.
        /// </summary>
        ESdtLayerFec = 80,
        
        ESdtLayerOdu3 = 32,
        
        ESdtLayerOdu2,
        
        ESdtLayerOdu1,
        
        ESdtLayerOdu2e,
        
        ESdtLayerOdu1e,
        
        ESdtLayerOpu3 = 74,
        
        ESdtLayerOpu2,
        
        ESdtLayerOpu1,
        
        ESdtLayerOpu2e,
        
        ESdtLayerOpu1e,
        
        /// <summary>
        /// The 1f and 2f members alternate numerically: Otu2f 81, Otu1f 82, Odu2f 83, Odu1f 84,
        /// Opu2f 85, Opu1f 86. The declaration order does not show this.
        /// </summary>
        ESdtLayerOtu1f = 82,
        
        ESdtLayerOdu1f = 84,
        
        ESdtLayerOpu1f = 86,
        
        ESdtLayerOtu2f = 81,
        
        ESdtLayerOdu2f = 83,
        
        ESdtLayerOpu2f = 85,
    }
    
    /// <summary>
    /// NoDefect is 0 and NoTraffic is 1.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("35431C18-81FE-4E88-BED5-A3098A18040C")]
    public enum ESdtMeasurementMode
    {
        
        // Measurement mode not preceding alarm.
        ESdtMeasurementModeNoDefect,
        
        // Measurement mode preceding alarm
        ESdtMeasurementModeNoTraffic,
    }
    
    
    
    /// <summary>
    /// This enum has no GuidAttribute. ETraceModeNot16Bytes is 0, so a default value leaves out the
    /// 16 bytes.
    /// </summary>
    public enum ETraceMode
    {
        
        // Not including BIP.
        ETraceModeNot16Bytes,
        
        // Including BIP.
        ETraceModeIncluding16Bytes,
    }
    
    
    /// <summary>
    /// This enum has no GuidAttribute. The values run from 0x20 to 0x29, then from 0x3B to 0x3E,
    /// then from 0x40 to 0x48. 0x2A to 0x3A and 0x3F are unused, so a cast from an integer in those
    /// ranges gives an unnamed value.
    /// </summary>
    public enum EOtnFrameMatching
    {
        
        // G709 FrameFormat
        EOtnFrameMatchingTimeSlot32 = 0x20,
        
        // G709 FrameFormat
        EOtnFrameMatching3in16 = 0x21,
        
        // G709 Gfp7 f1 Header , Flag 00
        EOtnFrameMatchingFsiFlag00 = 0x22,
        
        // G709 Gfp7 f1 Header , Flag 01
        EOtnFrameMatchingFsiFlag01 = 0x23,
        
        // G709 Gfp7 f2 Header , Flag 02
        EOtnFrameMatchingFsiFlag02 = 0x24,
        
        // G709 Gfp7 f2 Header , Flag 03
        EOtnFrameMatchingFsiFlag03 = 0x25,
        
        // G709 Gfp7 f3 Header , Flag 04
        EOtnFrameMatchingFsiFlag04 = 0x26,
        
        // G709
        EOtnFrameMatchingFsiFlag05 = 0x27,
        
        // G709
        EOtnFrameMatchingFsiFlag1E = 0x28,
        
        // G709
        EOtnFrameMatchingFsiFlag1F = 0x29,
        
        // G709
        EOtnFrameMatchingOduflexCmp = 0x3B,
        
        // G709
        EOtnFrameMatchingOduflexCfp = 0x3C,
        
        // G709
        EOtnFrameMatchingOduflexMsg = 0x3D,
        
        // G709
        EOtnFrameMatchingOduflexIdle = 0x3E,
        
        // G709
        EOtnFrameMatchingOduflexOthers = 0x40,
        
        // G709
        EOtnFrameMatchingOduflexNotInUse = 0x41,
        
        // G709
        EOtnFrameMatchingNotPayloadStructureIdentifier = 0x42,
        
        // G709 FrameFormat
        EOtnFrameMatchingOh2ParityErrors = 0x43,
        
        // G709 Gfp f1 Header , Flag 00 or 01 or 02 or 03 or 04 or 05 or 1E or 1F
        EOtnFrameMatchingInvalidGfp7f1 = 0x44,
        
        // G709 Gfp f2 Header , Flag 00 or 01 or 02 or 03 or 04 or 05 or 1E or 1F
        EOtnFrameMatchingInvalidGfp7f2 = 0x45,
        
        // G709 Gfp f3 Header , Flag 00 or 01 or 02 or 03 or 04 or 05 or 1E or 1F
        EOtnFrameMatchingInvalidGfp7f3 = 0x46,
        
        // All Idle Pattern
        EOtnFrameMatchingGfp7AllIdlePattern = 0x47,
        
        // Frame Pause Pattern
        EOtnFrameMatchingGfp7FramePausePattern = 0x48,
    }
    
    
    /// <summary>
    /// This enum has no GuidAttribute. OTU3 has no member here, although ESdtLayer has Otu3, so the
    /// two enums cannot be mapped one to one.
    /// </summary>
    public enum EOtnTestType
    {
        
        // OTU type None
        EOtnTestTypeNone = 0,
        
        // OTU Test Type - OTU 1
        EOtnTestTypeOTU1,
        
        // OTU Test Type - OTU 2
        EOtnTestTypeOTU2,
        
        // OTU Test Type - OTU 2f
        EOtnTestTypeOTU2f,
    }
}
