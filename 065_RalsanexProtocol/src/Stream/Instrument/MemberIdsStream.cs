/*
 * Lists, as public string constants, the member identifiers used for traffic streams. They cover
 * configuration such as shaping, layers, VLAN, addressing, ToS and DiffServ, and DHCP. They also
 * cover received statistics, sequence analysis, threshold injection and verdicts, history and
 * summary entries, latency, frame format and per-direction frame totals. Most constants carry
 * their own name as their value, but several do not and one pair shares a value, so code that
 * matches by string must go by the value. Being const, each value is copied into every assembly
 * compiled against it, so a changed value reaches a caller only when that caller is rebuilt.
 */
namespace Ralsanex.Protocol.Stream.Instrument
{
    /// <remarks>
    /// WARNING : NOT to be exposed to the Third Party People
    /// </remarks>
    /// Usage : This class has been created to ease the use of the Member Ids
    //          It should allow the Developper to see a list of all the Member Ids
    //          Values now defined in XML files in ProtocolInfo/Xml folder.
    public class MemberIdsStream
    {
        /// <summary>
        /// StreamIdentifier further down is a separate string and is not an alias of StreamId.
        /// </summary>
        public const string StreamId = "StreamId";
        public const string StreamActivityStatus = "StreamActivityStatus";
        public const string AverageRate = "AverageRate";
        public const string TotalEnabledBandwidth = "TotalEnabledBandwidth";
        public const string TotalAvailableBandwidth = "TotalAvailableBandwidth";
        public const string Name = "Name";
        public const string GenerationStatus = "GenerationStatus";

        public const string ShapingMode = "ShapingMode";
        public const string MaximumRate = "MaximumRate";
        public const string BurstDuration = "BurstDuration";
        public const string BurstDutyCycle = "BurstDutyCycle";
        public const string RampStepCount = "RampStepCount";
        public const string RampStepDuration = "RampStepDuration";

        /// <summary>
        /// Each of the three layers has a Type and a Size entry, so pairing DataLinkLayer,
        /// NetworkLayer or TransportLayer with either suffix gives exactly one of these values.
        /// </summary>
        public const string RandomFrameSizeStatus = "RandomFrameSizeStatus";
        public const string DataLinkLayerType = "DataLinkLayerType";
        public const string NetworkLayerType = "NetworkLayerType";
        public const string TransportLayerType = "TransportLayerType";
        public const string DataLinkLayerSize = "DataLinkLayerSize";
        public const string NetworkLayerSize = "NetworkLayerSize";
        public const string TransportLayerSize = "TransportLayerSize";

        public const string JitterStatus = "JitterStatus";
        /// <summary>
        /// LatencyStatus is the one constant in this group whose value is not its name: it yields
        /// LatencyModeStatus, so a search for the string LatencyStatus finds nothing.
        /// </summary>
        public const string LatencyStatus = "LatencyModeStatus";
        public const string JitterStatistic = "JitterStatistic";
        public const string CurrentJitterValidity = "CurrentJitterValidity";
        /// <summary>
        /// MaximumJitter and MaximumJitterVerdict have the same strings as the constants of those
        /// names in MemberIdsThresholdStream.
        /// </summary>
        public const string MaximumJitter = "MaximumJitter";
        public const string MaximumJitterVerdict = "MaximumJitterVerdict";
        public const string JitterPacketType = "JitterPacketType";
        public const string EstimatedJitter = "EstimatedJitter";
        public const string BelowMeasurementThreshold = "BelowMeasurementThreshold";

        public const string ResolveDestinationAddressStatus = "ResolveDestinationAddressStatus";
        /// <summary>
        /// ResolveDestinationAddressState yields ResolveDestinationMacAddressState, with Mac
        /// inserted, while its Status sibling above keeps its name as its value.
        /// </summary>
        public const string ResolveDestinationAddressState = "ResolveDestinationMacAddressState";

        public const string VlanStatus = "VlanStatus";
        public const string VlanId = "VlanId";
        public const string VlanPriority = "VlanPriority";

        /// <summary>
        /// The same two strings appear in MemberIdsMacInMacStream, and DestinationAddress also
        /// appears in MemberIdsIpv6Stream.
        /// </summary>
        public const string SourceAddress = "SourceAddress";
        public const string DestinationAddress = "DestinationAddress";

        public const string SubnetMask = "SubnetMask";
        public const string GatewayStatus = "GatewayStatus";
        public const string GatewayAddress = "GatewayAddress";

        public const string SourceAddressMultiplicatorStatus = "SourceAddressMultiplicatorStatus";
        public const string SourceAddressMultiplicatorRange = "SourceAddressMultiplicatorRange";

        public const string Ttl = "Ttl";

        public const string DifferentiatedServicesStatus = "DifferentiatedServicesStatus";
        public const string DsDscpCodePointUser = "DsDscpCodePointUser";
        public const string DsDscpCodePoint = "DsDscpCodePoint";
        public const string DsEcn = "DsEcn";
        public const string TosDs = "TosDs";
        public const string IpTrafficClass = "IpTrafficClass";

        public const string TosPrecedence = "TosPrecedence";
        public const string TosDelay = "TosDelay";
        public const string TosThroughput = "TosThroughput";
        public const string TosReliability = "TosReliability";
        public const string TosMonetaryCost = "TosMonetaryCost";
        public const string TosReservedBit = "TosReservedBit";

        public const string PacketCaptured = "PacketCaptured";

        public const string DHCPStatus = "DHCPStatus";
        public const string DHCPServerIP = "DHCPServerIP";
        public const string DHCPLeaseStart = "DHCPLeaseStart";
        public const string DHCPLeaseEnd = "DHCPLeaseEnd";

        public const string SourcePort = "SourcePort";
        public const string DestinationPort = "DestinationPort";

        public const string PatternType = "PatternType";
        public const string RepeatedByte = "RepeatedByte";       
         
        /// <summary>
        /// The value is GenerationStatus, the same string as the GenerationStatus constant above,
        /// so the two constants can't be told apart wherever only the string is compared.
        /// </summary>
        public const string AlarmGenerationStatus = "GenerationStatus";

        // RxStatistic
        //-----
        public const string Samples = "Samples";
        public const string CurrentDelay = "CurrentDelay";
        public const string MinimumDelay = "MinimumDelay";
        public const string MaximumDelay = "MaximumDelay";
        public const string LastDelay = "LastDelay";
        public const string CurrentJitter = "CurrentJitter";
        public const string AverageDelay = "AverageDelay";
        /// <summary>
        /// ResolvedDestinationAddress differs by one letter from ResolveDestinationAddressStatus
        /// and ResolveDestinationAddressState above and is a separate identifier.
        /// </summary>
        public const string ResolvedDestinationAddress = "ResolvedDestinationAddress";
        public const string RampCycleCount = "RampCycleCount";
        public const string BurstCount = "BurstCount";
        public const string FrameCount = "FrameCount";

        // Stacked Vlan statistic element
        //-----
        public const string TypeLength = "TypeLength";
        /// <summary>
        /// Stacked VLAN tags two and three have the same five fields and differ only in their Vlan2
        /// or Vlan3 prefix; the first tag's fields follow in the Vlan statistic group with no
        /// number.
        /// </summary>
        public const string CurrentStackedVlan = "CurrentStackedVlan";

        public const string Vlan2CurrentType = "Vlan2CurrentType";
        public const string Vlan2EligibleBit = "Vlan2EligibleBit";
        public const string Vlan2Id = "Vlan2Id";
        public const string Vlan2Priority = "Vlan2Priority";
        public const string Vlan2TypeUser = "Vlan2TypeUser";

        public const string Vlan3CurrentType = "Vlan3CurrentType";
        public const string Vlan3EligibleBit = "Vlan3EligibleBit";
        public const string Vlan3Id = "Vlan3Id";
        public const string Vlan3Priority = "Vlan3Priority";
        public const string Vlan3TypeUser = "Vlan3TypeUser";

        // Vlan statistic element
        //-----
        public const string VlanCurrentType = "VlanCurrentType";
        public const string VlanEligibleBit = "VlanEligibleBit";
        // VlanId is already declared
        // VlanPriority is already declared
        public const string VlanTypeUser = "VlanTypeUser";

        // Stream Analysis Information
        public const string StackedVlan = "StackedVlan";
        /// <summary>
        /// StackedVlan and VlanType are separate from CurrentStackedVlan and VlanCurrentType above;
        /// each string names its own member.
        /// </summary>
        public const string VlanType = "VlanType";        

        // Sequence Analysis Information
        public const string SequenceTagStatus = "SequenceTagStatus";
        public const string StreamAnalysisTagStatus = "StreamAnalysisTagStatus";        
        /// <summary>
        /// OutOfSequence and FrameLoss each have a Percentage and a Count variant below, while
        /// InSequence has neither.
        /// </summary>
        public const string InSequence = "InSequence";
        public const string OutOfSequence = "OutOfSequence";
        public const string FrameLoss = "FrameLoss";
        public const string OutOfSequencePercentage = "OutOfSequencePercentage";
        public const string OutOfSequenceCount = "OutOfSequenceCount";
        public const string FrameLossPercentage = "FrameLossPercentage";                
        public const string FrameLossCount = "FrameLossCount";
        public const string InformationValidIndicator = "InformationValidIndicator";

        // Threshold Injection
        public const string ThroughputThresholdInjectionMin = "ThroughputThresholdInjectionMin";
        /// <summary>
        /// Throughput injection has Min and Max entries, while frame loss and out-of-sequence have
        /// one each; the jitter and latency injection entries follow after the criteria group.
        /// </summary>
        public const string ThroughputThresholdInjectionMax = "ThroughputThresholdInjectionMax";
        public const string FrameLossThresholdInjection = "FrameLossThresholdInjection";
        public const string OutOfSequenceThresholdInjection = "OutOfSequenceThresholdInjection";

        // Selection of Throughput in Criteria
        public const string ThroughputCriteriaType = "ThroughputCriteriaType";
        /// <summary>
        /// ThroughputAverageRate is a separate string from AverageRate near the top of the class.
        /// </summary>
        public const string ThroughputCurrentRate = "ThroughputCurrentRate";
        public const string ThroughputAverageRate = "ThroughputAverageRate";

        // Calculation of Out of sequence
        // Extended and overwritted by MemberIdsIndexedStream
        public const string SequenceCount = "SequenceCount";
        public const string SequenceRate = "SequenceRate";

        // Jitter and Latency
        public const string JitterThresholdInjection = "JitterThresholdInjection";
        public const string LatencyThresholdInjection = "LatencyThresholdInjection";

        // The StreamId used to referred to a Traffic Stream in the RFC2544 tests
        // for 10G/100G products.
        public const string StreamIdentifier = "StreamIdentifier";

        // Traffic Stream History
        public const string TrafficStreamLatencyHistory = "TrafficStreamLatencyHistory";
        public const string TrafficStreamThroughputHistory = "TrafficStreamThroughputHistory";

        // Traffic Stream Summary
        public const string TrafficStreamSummaryCurrentLatency = "TrafficStreamSummaryCurrentLatency";
        /// <summary>
        /// The summary has two bandwidth entries, one ending in Bps, matching the Utilization and
        /// UtilizationBps pairing further down.
        /// </summary>
        public const string TrafficStreamSummaryCurrentThroughput = "TrafficStreamSummaryCurrentThroughput";
        public const string TrafficStreamSummaryTotalAvailableBandwidth = "TrafficStreamSummaryTotalAvailableBandwidth";
        public const string TrafficStreamSummaryTotalAvailableBandwidthBps = "TrafficStreamSummaryTotalAvailableBandwidthBps";

        // Threshold Statistic Element
        public const string ThroughputStatisticTxRate = "ThroughputStatisticTxRate";
        public const string ThroughputStatisticRxRate = "ThroughputStatisticRxRate";

        /// <summary>
        /// Frame loss and out-of-sequence threshold statistics each come as a Count and Rate pair,
        /// while throughput above has Tx and Rx rates.
        /// </summary>
        public const string FrameLossThresholdStatisticCount = "FrameLossThresholdStatisticCount";
        public const string FrameLossThresholdStatisticRate = "FrameLossThresholdStatisticRate";

        public const string OutOfSequenceThresholdStatisticCount = "OutOfSequenceThresholdStatisticCount";
        public const string OutOfSequenceThresholdStatisticRate = "OutOfSequenceThresholdStatisticRate";

        /// <summary>
        /// The TrafficStream prefix keeps these strings apart from MaximumJitter, MaximumLatency
        /// and the other unprefixed names in this class.
        /// </summary>
        public const string TrafficStreamJitterThresholdStatisticMaximum = "TrafficStreamJitterThresholdStatisticMaximum";
        public const string TrafficStreamLatencyThresholdStatisticMaximum = "TrafficStreamLatencyThresholdStatisticMaximum";
        public const string TrafficStreamThroughputThresholdStatisticCurrent = "TrafficStreamThroughputThresholdStatisticCurrent";
        public const string TrafficStreamThroughputThresholdStatisticAverage = "TrafficStreamThroughputThresholdStatisticAverage";

        // Statistic Element
        public const string RxLastPauseTime = "LastPauseTime";
        /// <summary>
        /// RxUtilization and RxUtilizationBps drop the Rx prefix in their values, as
        /// RxLastPauseTime above does, while the other utilization and bandwidth entries keep their
        /// names as values.
        /// </summary>
        public const string RxUtilization = "Utilization";
        public const string RxUtilizationBps = "UtilizationBps";
        public const string MaximumUtilization = "MaximumUtilization";
        public const string MinimumUtilization = "MinimumUtilization";
        public const string CurrentUtilization = "CurrentUtilization";
        public const string AverageUtilization = "AverageUtilization";

        public const string MaximumBandwidth = "MaximumBandwidth";
        public const string MinimumBandwidth = "MinimumBandwidth";
        public const string CurrentBandwidth = "CurrentBandwidth";
        public const string AverageBandwidth = "AverageBandwidth";
        public const string AverageBandwidthVerdict = "AverageBandwidthVerdict";

        public const string AverageTimeDeltaBandwidth = "AverageTimeDeltaBandwidth";

        // RFC 5180 Latency Measurement
        public const string MaximumLatency = "MaximumLatency";
        /// <summary>
        /// MaximumLatency and MaximumLatencyVerdict have the same strings as the constants of those
        /// names in MemberIdsThresholdStream.
        /// </summary>
        public const string MaximumLatencyVerdict = "MaximumLatencyVerdict";
        public const string MinimumLatency = "MinimumLatency";
        public const string CurrentLatency = "CurrentLatency";
        public const string CurrentLatencyValidity = "CurrentLatencyValidity";
        public const string AverageLatency = "AverageLatency";

        // Frame Format
        public const string Ieee8023SnapOuiType = "Ieee8023SnapOuiType";
        public const string Ieee8023SnapOuiUserDefined = "Ieee8023SnapOuiUserDefined";
        public const string EtherTypeUserDefinedValue = "EtherTypeUserDefinedValue";

        // 64Gibe specific statistics
        public const string RxPauseframe = "PauseFramesError";
        /// <summary>
        /// Names and values differ here too: RxPauseframe above yields PauseFramesError, and the
        /// frame totals put the direction last, as FramesTotal_TX and FramesTotal_RX, the only
        /// values in this class with an underscore.
        /// </summary>
        public const string TxFramesTotal = "FramesTotal_TX";
        public const string RxFramesTotal = "FramesTotal_RX";

    }
}
