/*
 * Adds to IStringLoader the texts used for traffic generation: fixed labels as read-only string
 * properties, and Get lookups that turn a key into display text. Most lookups take a string key. A
 * few take a bool, an ETrafficStreamIdentifier or a SuiConversion type, so the argument type
 * decides which key is used. An implementation must supply every member, including those whose
 * names differ only by letter case or by a prefix.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public interface ITrafficGenStringLoader : IStringLoader
    {
        /// <summary>
        /// Main, MainStream and Stream1Main are three separate members, so each can return its own
        /// text for the main stream.
        /// </summary>
        string Main { get; }
        string TitleStream { get; }
        string RateUnit { get; }
        string Duration { get; }
        string RestoreMessage { get; }
        string FrameTransmission { get; }
        string Framing { get; }
        string FrameSize { get; }
        string Payload { get; }
        /// <summary>
        /// Pass/fail verdict labels for throughput, frame loss, out-of-sequence, jitter and latency
        /// are spread through the list as separate members rather than one keyed lookup.
        /// </summary>
        string ThroughputPassFailVerdict { get; }
        string ThresholdsMinMax { get; }
        string ThroughputMin { get; }
        string ThroughputMax { get; }
        string RestoreDefaults { get; }
        string RestoreDefaultsLabel { get; }
        string DestinationIpv6Address { get; }
        string Shaping { get; }
        string BurstDutyCycle { get; }
        string Time { get; }
        string RampNbofSteps { get; }
        string StepTime { get; }
        string TXRate { get; }
        string MaxTXRate { get; }
        string TotalRXRate { get; }
        string TotalTXRate { get; }
        string SequenceTracking { get; }
        string FrameLossPassFailVerdict { get; }
        string Threshold { get; }
        string OutOfSequencePassFailVerdict { get; }
        string Jitter { get; }
        string JitterPassFailVerdict { get; }
        string JitterLatencyGroupHeader { get; }
        /// <summary>
        /// The WithUnit members, including JitterThresholdWithUnit and LatencyThresholdWithUnit
        /// further down, are separate from the plain Threshold, Jitter and Latency labels.
        /// </summary>
        string ThresholdWithUnit { get; }
        string Latency { get; }
        string LatencyPassFailVerdict { get; }
        string BackgroundStream { get; }
        string MainStream { get; }
        string Stream1Main { get; }
        string CopyMaintoAllBackgrounds { get; }
        /// <summary>
        /// IPAddress and IpAddress further down are distinct members that differ only in letter
        /// case, and an implementer must provide both.
        /// </summary>
        string IPAddress { get; }
        string SubnetMask { get; }
        string DefaultGateway { get; }
        string Status { get; }
        string StartTime { get; }
        string Reset { get; }
        string Report { get; }
        string Throughput { get; }
        string JitterWithUnit { get; }
        string LatencyWithUnit { get; }
        string RXRate { get; }
        string Current { get; }
        string Average { get; }
        string Minimum { get; }
        string Maximum { get; }
        string FrameLoss { get; }
        string OutOfSequence { get; }
        string Seconds { get; }
        string  Count { get; }
        string  Rate { get; }
        string Estimate { get; }
        string TXCount { get; }
        string RXFrameCount { get; }
        string RXCount { get; }
        string Total { get; }
        string Percent { get; }
        string Unit { get; }
        /// <summary>
        /// Each of the two VLAN tag levels gets drop-eligible, priority and type labels, with
        /// VLAN1ID and VLAN2ID below. CVLanTitle and SVLanTitle are further, separate title
        /// members.
        /// </summary>
        string Vlan1DropEligible { get; }
        string Vlan1Priority { get; }
        string Vlan1Type { get; }
        string Vlan2DropEligible { get; }
        string Vlan2Priority { get; }
        string Vlan2Type { get; }
        string VLAN { get; }
        string VLAN1ID { get; }
        string VLAN2ID { get; }
        string None { get; }
        string DestMacAddress { get; }
        string ResolveMacAddress { get; }
        string DestinationIpAddress { get; }
        string TTL { get; }
        string TosDs { get; }
        string DestinationUdpPort { get; }
        string SourceUdpPort { get; }
        string QuickPing { get; }
        string IpAddress { get; }
        /// <summary>
        /// ThresholdsMax and ThresholdsMin are distinct from ThresholdsMinMax, ThroughputMin and
        /// ThroughputMax above.
        /// </summary>
        string ThresholdsMax { get; }
        string ThresholdsMin { get; }
        /// <summary>
        /// Stream1 through Stream10 give ten fixed stream labels. GetStream and GetStreamItem below
        /// reach stream text by identifier or by string key instead.
        /// </summary>
        string Stream1 { get; }
        string Stream2 { get; }
        string Stream3 { get; }
        string Stream4 { get; }
        string Stream5 { get; }
        string Stream6 { get; }
        string Stream7 { get; }
        string Stream8 { get; }
        string Stream9 { get; }
        string Stream10 { get; }
        string AddressMode { get; }
        string InterfaceID { get; }
        string Address { get; }
        string FlowLabel { get; }
        string SourceDestinationUDPPort { get; }
        string HopLimit { get; }
        string TrafficClass { get; }
        string PauseLed { get; }
        string Speed { get; }
        string RunningTimer { get; }
        string TestCondition { get; }
        string ExpertModeVerdict { get;}
        string GlobalPrefixMask { get; }
        string IpGroupHeader { get; }
        string JitterThresholdWithUnit { get; }
        string LatencyThresholdWithUnit { get; }
        string TotalRX { get; }
        string TotalTX { get; }
        string FrameLossOutOfSequence { get; }
        string UdpPort { get; }
        string TotalFrameCount { get; }
        string FramesLossLed { get; }
        string OutOfSeqLed { get; }
        string NotMeasurable { get; }
        string Millisecond { get; }
        string BurstTime { get; }
        string BurstPeriod { get; }
        string InvalidPrefixMassk { get; }
        string RampStepTime { get; }
        string Less15Microsecond { get; }
        string Broadcast { get; }
        string Multicast { get; }
        string Unicast { get; }
        string NonUnicast { get; }
        string TotalTxFrameCount { get; }
        string TotalRxFrameCount { get; }
        string FrameLossThreshold { get; }
        string OutOfSequenceThreshold { get; }
        string CVLanTitle { get; }
        string SVLanTitle { get; }
        string Profile { get; }
        string FrameType { get; }

        /// <summary>
        /// This interface places no limit on the keys a string-keyed lookup accepts; the
        /// implementation decides which keys it maps.
        /// </summary>
        string GetVlanTypeItem(string vlanType);
        string GetStackedVlanItem(string stackedVlan);
        string GetTrafficStreamJitterPacket(string jitterPacket);
        string GetVlanPriorityItem(string vlanPriority);
        string GetShapingModeItem(string shapingModeItem);
        string GetThroughputCriteriaItem(string throughputCriteriaItem);
        string GetVerdictThresholdItem(string verdictThresholdItem);
        /// <summary>
        /// GetVerdictItem reuses the parameter name of GetVerdictThresholdItem, but the two are
        /// separate lookups.
        /// </summary>
        string GetVerdictItem(string verdictThresholdItem);
        string GetStreamItem(string streamItem);
        /// <summary>
        /// Takes an ETrafficStreamIdentifier, whereas GetStreamItem takes a string key.
        /// </summary>
        string GetStream(ETrafficStreamIdentifier streamItem);
        /// <summary>
        /// The only input is whether layer 3 is enabled, so each call chooses between two cases.
        /// GetIpV6FramingItem works the same way.
        /// </summary>
        string GetFramingItem(bool isLayer3Enabled);
        /// <summary>
        /// Design.Presentation.SuiConversion is a partial name that resolves through the enclosing
        /// Ralsanex.Protocol namespace, because this file has no static using for SuiConversion.
        /// </summary>
        string GetBandwidthUnitItem(Design.Presentation.SuiConversion.BandwidthRateUnit bandwidthRateUnit);
        string GetResolveMacAddressStateItem(string resolveMacAddressState);
        /// <summary>
        /// A bool status picks the ToS/DS text, so there are only two cases.
        /// </summary>
        string GetTosDsItem(bool tosDsStatus);
        string GetIpV6FramingItem(bool isLayer3Enabled);
        string GetIpv6LinkLocalAddressModeItem(string linkLocalAddressMode);
        string GetIpv6GlobalAddressModeItem(string globalAddressMode);
        string GetDefaultGatewayAddressModeItem(string defaultAddressMode);
        string GetAddressStatusItem(string linkLocalAddressStatus);
        string GetDefaultGatewayStatusItem(string defaultGatewayStatus);
        string GetSpeedItem(string speed);
        string GetTestConditionItem(string testCondition);
        /// <summary>
        /// Takes SuiConversion.TosDsFormater, not the TosDsFormat enum declared in this namespace.
        /// </summary>
        string GetTosDsFormatItem(Design.Presentation.SuiConversion.TosDsFormater tosDsFormater);
    }
}
