/*
 * Supplies localized labels and option names for Ethernet stream, MAC, IP, UDP and VLAN settings
 * by passing a language section ID and a dotted key to the inherited GetString. Most properties
 * return a single lookup unchanged. A few join two or three lookups into a label with a unit in
 * brackets. The Get...Item methods build their key at run time from a fixed prefix plus a caller
 * string, an enum member name or a branch chosen by a bool. The class declares no fields, and the
 * constructor only hands the globalization services to the base class, so every read goes back
 * through GetString.
 */
#region Imports...
using System;
using System.Linq;
using Ralsanex.Protocol.Design.Presentation;
#endregion

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// This class is responsible for providing Ether Sam related string and system messages from a specified language file.
    /// </summary>
    public class EtherSamMacIpUdpVlanStringLoader : StringLoader, IEtherSamMacIpUdpVlanStringLoader
    {
        #region Constructors...
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="globalizationServices">Instance of GlobalizationServices object.</param>
        public EtherSamMacIpUdpVlanStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }
        #endregion

        /// <summary>
        /// A single lookup with a fixed section and key, like most members here; if a key is
        /// renamed in the language file, the string here must change with it.
        /// </summary>
        public string GatewayStatus
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GatewayStatus"); }
        }

        /// <summary>
        /// Takes its text from the MAC flow control statistics keys, not a stream key, so this
        /// label follows any change to that MAC entry.
        /// </summary>
        public string PauseTime
        {
            get { return GetString(LanguageMac.ID, "Mac.FlowControl.Stats.PauseTime"); }
        }

        /// <summary>
        /// Uses the same section and key as IPAddress further down, so the two properties return
        /// identical text.
        /// </summary>
        public string IpAddress
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress"); }
        }

        public string SubnetMask
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.SubnetMask"); }
        }

        public string DefaultGateway
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.DefaultGateway"); }
        }

        /// <summary>
        /// Reads the test case handler's logger duration key, the same one Duration reads, so
        /// RunningTimer and Duration return the same text.
        /// </summary>
        public string RunningTimer
        {
            get { return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Logger.Duration"); }
        }


        /// <summary>
        /// The key is the plain InterfaceSetup.PrefixMask entry. Nothing in the key marks it as
        /// global.
        /// </summary>
        public string GlobalPrefixMask
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.PrefixMask"); }
        }

        /// <summary>
        /// The IP group header comes from the interface setup title group, not from a stream title
        /// key.
        /// </summary>
        public string IpGroupHeader
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Title.Ip"); }
        }

        public string InterfaceID
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.InterfaceIDCoupled"); }
        }

        /// <summary>
        /// Comes from the shared Design.Common keys, which several other sections in this class
        /// also borrow.
        /// </summary>
        public string RateUnit
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.RateUnit"); }
        }

        public string Duration
        {
            get { return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Logger.Duration"); }
        }

        public string FrameTransmission
        {
            get { return GetString(LanguageStream.ID, "Stream.FrameTransmission"); }
        }

        public string Framing
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Framing"); }
        }

        /// <summary>
        /// Joins two separate lookups with "{0} ({1})". If the stream section gives "Frame Size"
        /// and the design section gives "Bytes", the result is "Frame Size (Bytes)". Only the two
        /// parts are translated; the bracket layout stays the same in every language.
        /// </summary>
        public string FrameSize
        {
            get { return string.Format("{0} ({1})", GetString(LanguageStream.ID, "Stream.FrameSize"), GetString(LanguageDesign.ID, "Design.Common.Bytes")); }
        }

        public string Profile
        {
            get { return GetString(LanguageStream.ID, "Stream.Profile"); }
        }

        public string Payload
        {
            get { return GetString(LanguageStream.ID, "Stream.Payload"); }
        }

        public string ThroughputPassFailVerdict
        {
            get { return GetString(LanguageStream.ID, "Stream.ThroughputPassFailVerdict"); }
        }

        /// <summary>
        /// The key contains a slash and is passed verbatim, so the language file entry must contain
        /// the same slash. ThresholdsMin and ThresholdsMax below read separate keys.
        /// </summary>
        public string ThresholdsMinMax
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.ThresholdsMin/Max"); }
        }

        public string ThroughputMin
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.ThroughputMin"); }
        }

        public string ThroughputMax
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.ThroughputMax"); }
        }

        public string RestoreDefaults
        {
            get { return GetString(LanguageStream.ID, "Stream.RestoreDefaults"); }
        }

        /// <summary>
        /// Reads the abbreviated shaping title from the Stream.Title.Stream.Abbreviate group, the
        /// same group that JitterLatencyGroupHeader reads.
        /// </summary>
        public string Shaping
        {
            get { return GetString(LanguageStream.ID, "Stream.Title.Stream.Abbreviate.Shaping"); }
        }

        /// <summary>
        /// Uses the same "{0} ({1})" pattern, with its unit from Design.Unit.Percent, the key
        /// Percent also reads. For example, "Burst Duty Cycle" and "%" give "Burst Duty Cycle (%)".
        /// </summary>
        public string BurstDutyCycle
        {
            get { return string.Format("{0} ({1})", GetString(LanguageStream.ID, "Stream.BurstDutyCycle"), GetString(LanguageDesign.ID, "Design.Unit.Percent")); }
        }

        /// <summary>
        /// Builds the same "label (unit)" shape by string concatenation instead of string.Format:
        /// the Design.Common.Time text, a space, then the Design.Unit.ms text in brackets, for
        /// example "Time (ms)".
        /// </summary>
        public string Time
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Time") + " " + "(" + GetString(LanguageDesign.ID, "Design.Unit.ms") + ")"; }
        }

        public string RampNbofSteps
        {
            get { return GetString(LanguageStream.ID, "Stream.RampNbofSteps"); }
        }

        public string StepTime
        {
            // Its millisecond unit comes from Design.Unit.ms. ThresholdWithUnit, JitterWithUnit
            // and LatencyWithUnit use Design.Presentation.MeasurementUnit.ms instead. These are
            // separate entries, so editing one leaves the other unchanged.
            get { return string.Format("{0} ({1})", GetString(LanguageStream.ID, "Stream.StepTime"),GetString(LanguageDesign.ID, "Design.Unit.ms")); }
        }

        public string TXRate
        {
            get { return GetString(LanguageStream.ID, "Stream.TxRate"); }
        }

        public string MaxTXRate
        {
            get { return GetString(LanguageStream.ID, "Stream.MaxTxRate"); }
        }

        public string TotalTXRate
        {
            get { return GetString(LanguageStream.ID, "Stream.TotalTXRate"); }
        }

        public string SequenceTracking
        {
            get { return GetString(LanguageStream.ID, "Stream.SequenceTracking"); }
        }

        public string FrameLossPassFailVerdict
        {
            get { return GetString(LanguageStream.ID, "Stream.FrameLossPassFailVerdict"); }
        }

        /// <summary>
        /// Comes from the expert mode section, not the stream section. ThresholdWithUnit reuses
        /// this key and appends a unit to it.
        /// </summary>
        public string Threshold
        {
            get { return GetString(LanguageExpertMode.ID, "ExpertMode.Threshold"); }
        }

        public string OutOfSequencePassFailVerdict
        {
            get { return GetString(LanguageStream.ID, "Stream.OutOfSequencePassFailVerdict"); }
        }

        public string Jitter
        {
            get { return GetString(LanguageStream.ID, "Stream.Jitter"); }
        }

        public string JitterPassFailVerdict
        {
            get { return GetString(LanguageStream.ID, "Stream.JitterPassFailVerdict"); }
        }

        public string JitterLatencyGroupHeader
        {
            get { return GetString(LanguageStream.ID, "Stream.Title.Stream.Abbreviate.JitterLatency"); }
        }

        /// <summary>
        /// Joins the expert mode threshold text with the measurement-unit ms text in brackets,
        /// giving for example "Threshold (ms)".
        /// </summary>
        public string ThresholdWithUnit
        {
            get { return GetString(LanguageExpertMode.ID, "ExpertMode.Threshold") + " " + "(" + GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms") + ")"; }
        }

        /// <summary>
        /// The latency label is borrowed from the Rfc test type key, which LatencyWithUnit also
        /// reads.
        /// </summary>
        public string Latency
        {
            get { return GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency"); }
        }

        public string LatencyPassFailVerdict
        {
            get { return GetString(LanguageStream.ID, "Stream.LatencyPassFailVerdict"); }
        }

        public string BackgroundStream
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream"); }
        }

        /// <summary>
        /// MainStream and Stream1Main come from the traffic analyzer section, while
        /// BackgroundStream and the numbered StreamN labels come from the stream section.
        /// </summary>
        public string MainStream
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.MainStream"); }
        }

        public string Stream1Main
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stream1Main"); }
        }

        public string CopyMaintoAllBackgrounds
        {
            get { return GetString(LanguageStream.ID, "Stream.CopyMaintoAllBackgrounds"); }
        }

        /// <summary>
        /// Reads the same section and key as IpAddress, so both spellings of the property give
        /// identical text.
        /// </summary>
        public string IPAddress
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress"); }
        }

        public string StartTime
        {
            get { return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.StartTime"); }
        }

        /// <summary>
        /// The TestCondition label reads the generic Design.Common.Status key. The individual
        /// condition values come from GetTestConditionItem, which uses the test case handler
        /// section.
        /// </summary>
        public string TestCondition
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Status"); }
        }

        public string Reset
        {
            get { return GetString(LanguageDesign.ID, "Design.Injection.Reset"); }
        }

        public string Report
        {
            get { return GetString(LanguageDesign.ID, "Design.Presentation.Report"); }
        }

        public string Throughput
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.Throughput"); }
        }

        /// <summary>
        /// Concatenates the Stream.Jitter text with the measurement-unit ms text in brackets, for
        /// example "Jitter (ms)". Jitter itself returns the bare label from the same key.
        /// </summary>
        public string JitterWithUnit
        {
            get { return GetString(LanguageStream.ID, "Stream.Jitter") + " " + "(" + GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms") + ")"; }
        }

        /// <summary>
        /// Has the same shape as JitterWithUnit, built on the Rfc latency key that Latency reads.
        /// </summary>
        public string LatencyWithUnit
        {
            get { return GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency") + " " + "(" + GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms") + ")"; }
        }

        public string RXRate
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.RXRate"); }
        }

        /// <summary>
        /// Current, Average, Minimum and Maximum all read result column headings from the Rfc
        /// results section, not from stream keys.
        /// </summary>
        public string Current
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Results.Displayed.Current"); }
        }

        public string Average
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Results.Displayed.Average"); }
        }

        public string Minimum
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Results.Displayed.Minimum"); }
        }

        public string Maximum
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Results.Displayed.Maximum"); }
        }

        /// <summary>
        /// Shares its key with FramesLossLed. OutOfSequence likewise shares its key with
        /// OutOfSeqLed, so each pair returns the same text.
        /// </summary>
        public string FrameLoss
        {
            get { return GetString(LanguageStream.ID, "Stream.Stats.FrameLoss"); }
        }

        public string OutOfSequence
        {
            get { return GetString(LanguageStream.ID, "Stream.Stats.OutOfSequence"); }
        }

        public string Seconds
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Seconds"); }
        }

        public string Count
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Count"); }
        }

        public string Rate
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Rate"); }
        }

        public string Estimate
        {
            get { return GetString(LanguageStream.ID, "Stream.PacketJitter.Estimate"); }
        }

        /// <summary>
        /// TXCount and RXCount read the MAC statistics section. RXFrameCount further down reads the
        /// traffic analyzer section instead.
        /// </summary>
        public string TXCount
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.TxCount"); }
        }

        public string RXCount
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.RxCount"); }
        }

        public string Total
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Total"); }
        }

        /// <summary>
        /// Reads the same Design.Unit.Percent key that BurstDutyCycle puts in brackets.
        /// </summary>
        public string Percent
        {
            get { return GetString(LanguageDesign.ID, "Design.Unit.Percent"); }
        }

        public string Unit
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Unit"); }
        }

        public string HopLimit
        {
            get { return GetString(LanguageStream.ID, "Stream.HopLimit"); }
        }

        public string TrafficClass
        {
            get { return GetString(LanguageStream.ID, "Stream.TrafficClass"); }
        }

        public string Speed
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Speed"); }
        }

        /// <summary>
        /// Uses threshold keys specific to the stream section, unlike ThresholdWithUnit, which uses
        /// the general expert mode key. Both append the measurement-unit ms text, for example
        /// "Jitter Threshold (ms)".
        /// </summary>
        public string JitterThresholdWithUnit
        {
            get { return string.Format("{0} ({1})", GetString(LanguageStream.ID, "Stream.JitterThreshold"), GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms")); }
        }

        public string LatencyThresholdWithUnit
        {
            get { return string.Format("{0} ({1})", GetString(LanguageStream.ID, "Stream.LatencyThreshold"), GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms")); }
        }

        /// <summary>
        /// Appends the caller's string unchanged to "Stream.ShapingMode.", so an argument "Burst"
        /// would look up "Stream.ShapingMode.Burst". Its spelling and casing must match the
        /// language file key. A null argument concatenates as an empty string, which leaves the
        /// bare prefix as the key.
        /// </summary>
        public string GetShapingModeItem(string shapingModeItem)
        {
            return GetString(LanguageStream.ID, "Stream.ShapingMode." + shapingModeItem);
        }

        /// <summary>
        /// Uses the same key-building pattern, with the throughput criteria prefix in the stream
        /// section.
        /// </summary>
        public string GetThroughputCriteriaItem(string throughputCriteriaItem)
        {
            return GetString(LanguageStream.ID, "Stream.ThroughputCriteria." + throughputCriteriaItem);
        }

        public string RestoreMessage
        {
            get { return GetString(LanguageStream.ID, "Stream.RestoreMessage"); }
        }

        /// <summary>
        /// GetVerdictThresholdItem and GetVerdictItem build the identical key
        /// "Stream.PassFailVerdict." plus the argument, so both return the same text for the same
        /// input.
        /// </summary>
        public string GetVerdictThresholdItem(string verdictThresholdItem)
        {
            return GetString(LanguageStream.ID, "Stream.PassFailVerdict." + verdictThresholdItem);
        }

        /// <summary>
        /// Takes the stream name as a string. GetStream below reaches the same prefix from an enum
        /// value.
        /// </summary>
        public string GetStreamItem(string streamItem)
        {
            return GetString(LanguageStream.ID, "Stream.TrafficStreams." + streamItem);
        }

        /// <summary>
        /// Concatenating an enum value calls its ToString, which yields the member name, so the key
        /// becomes "Stream.TrafficStreams." plus the identifier's name. Renaming an enum member
        /// changes the key it looks up.
        /// </summary>
        public string GetStream(Instrument.Interop.ETrafficStreamIdentifier streamItem)
        {
            return GetString(LanguageStream.ID, "Stream.TrafficStreams." + streamItem);
        }

        /// <summary>
        /// The Vlan1 and Vlan2 drop-eligible, priority and type properties read the same three Vlan
        /// keys, so their text is identical for both tags. Only VLAN1ID and VLAN2ID use a separate
        /// key per tag.
        /// </summary>
        public string Vlan1DropEligible
        {
            get { return GetString(LanguageVlan.ID, "Vlan.DropEligible"); }
        }

        public string Vlan1Priority
        {
            get { return GetString(LanguageVlan.ID, "Vlan.Priority"); }
        }

        public string Vlan1Type
        {
            get { return GetString(LanguageVlan.ID, "Vlan.Type"); }
        }

        public string Vlan2DropEligible
        {
            get { return GetString(LanguageVlan.ID, "Vlan.DropEligible"); }
        }

        public string Vlan2Priority
        {
            get { return GetString(LanguageVlan.ID, "Vlan.Priority"); }
        }

        public string Vlan2Type
        {
            get { return GetString(LanguageVlan.ID, "Vlan.Type"); }
        }


        /// <summary>
        /// This VLAN label is read from the interface setup section rather than the Vlan section
        /// used by the other VLAN members.
        /// </summary>
        public string VLAN
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Vlan"); }
        }


        public string VLAN1ID
        {
            get { return GetString(LanguageVlan.ID, "Vlan.VlanNo1Id"); }
        }


        public string VLAN2ID
        {
            get { return GetString(LanguageVlan.ID, "Vlan.VlanNo2Id"); }
        }

        

        /// <summary>
        /// Reads Stream.StackedVlan.None, the same key that GetStackedVlanItem builds when passed
        /// "None".
        /// </summary>
        public string None
        {
            get { return GetString(LanguageStream.ID, "Stream.StackedVlan.None"); }
        }

        public string ExpertModeVerdict
        {
            get { return GetString(LanguageExpertMode.ID, "ExpertMode.ExpertModeVerdict"); }
        }

        /// <summary>
        /// Broadcast, Multicast and Unicast come from the MAC frame keys. NonUnicast comes from the
        /// traffic analyzer section.
        /// </summary>
        public string Broadcast
        {
            get { return GetString(LanguageMac.ID, "Mac.Frames.Broadcast"); }
        }

        public string Multicast
        {
            get { return GetString(LanguageMac.ID, "Mac.Frames.Multicast"); }
        }

        public string Unicast
        {
            get { return GetString(LanguageMac.ID, "Mac.Frames.Unicast"); }
        }

        public string NonUnicast
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames.NonUnicast"); }
        }

        /// <summary>
        /// Appends the caller's VLAN type name to "Vlan.VlanType." in the Vlan section.
        /// </summary>
        public string GetVlanTypeItem(string vlanType)
        {
            return GetString(LanguageVlan.ID, "Vlan.VlanType." + vlanType);
        }

        public string GetStackedVlanItem(string stackedVlan)
        {
            return GetString(LanguageStream.ID, "Stream.StackedVlan." + stackedVlan);
        }

        /// <summary>
        /// Appends the caller's priority value to "Vlan.VlanPriority.". Any text passed in becomes
        /// part of the key unchanged.
        /// </summary>
        public string GetVlanPriorityItem(string vlanPriority)
        {
            return GetString(LanguageVlan.ID, "Vlan.VlanPriority." + vlanPriority);
        }

        /// <summary>
        /// Picks the data link layer key from the flag. True gives
        /// "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetIII"; false gives
        /// the EthernetII variant. GetIpV6FramingItem shares the false branch but differs on true.
        /// </summary>
        public string GetFramingItem(bool isLayer3Enabled)
        {
            return GetString(LanguageStream.ID, string.Concat("Stream.TrafficStreamDataLinkLayer." ,(isLayer3Enabled ? "TrafficStreamDataLinkLayerEthernetIII" : "TrafficStreamDataLinkLayerEthernetII")));
        }

        /// <summary>
        /// Appends the enum member name to "Design.Unit.", so each BandwidthRateUnit member needs a
        /// Design.Unit entry with the same name.
        /// </summary>
        public string GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            return GetString(LanguageDesign.ID, "Design.Unit." + bandwidthRateUnit);
        }

        /// <summary>
        /// The destination MAC label comes from the Design_Ethernet section, while SourceMacAddress
        /// near the end reads from the MAC section.
        /// </summary>
        public string DestMacAddress
        {
            get { return GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.DestinationMacAddress"); }
        }

        public string ResolveMacAddress
        {
            get { return GetString(LanguageStream.ID, "Stream.ResolveMACAddress"); }
        }

        public string DestinationIpAddress
        {
            get { return GetString(LanguageStream.ID, "Stream.DestinationIpAddress"); }
        }

        public string TTL
        {
            get { return GetString(LanguageStream.ID, "Stream.TTL"); }
        }

        /// <summary>
        /// TosDs is the combined label. GetTosDsItem picks either the DS key or the TOS key from a
        /// flag.
        /// </summary>
        public string TosDs
        {
            get { return GetString(LanguageStream.ID, "Stream.TOSDS"); }
        }

        public string DestinationUdpPort
        {
            get { return GetString(LanguageStream.ID, "Stream.DestinationUdpPort"); }
        }

        public string SourceUdpPort
        {
            get { return GetString(LanguageStream.ID, "Stream.SourceUdpPort"); }
        }

        public string QuickPing
        {
            get { return GetString(LanguagePing.ID, "Ping.Title.QuickPing"); }
        }

        /// <summary>
        /// The background stream identifiers are numbered keys. Stream1 to Stream9 further down
        /// follow the same pattern with their own digit.
        /// </summary>
        public string Stream10
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier10"); }
        }

        public string AddressMode
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.AddressMode"); }
        }

        /// <summary>
        /// Appends the caller's resolution state to the
        /// "Stream.TrafficStreamMacResolvedDestAddrState." prefix.
        /// </summary>
        public string GetResolveMacAddressStateItem(string resolveMacAddressState)
        {
            return GetString(LanguageStream.ID, "Stream.TrafficStreamMacResolvedDestAddrState." + resolveMacAddressState);
        }

        /// <summary>
        /// Converts both the flag and true to text and compares them, which matches only when the
        /// flag is true. True reads "Stream.DS" and false reads "Stream.TOS".
        /// </summary>
        public string GetTosDsItem(bool tosDsStatus)
        {
            return GetString(LanguageStream.ID,"Stream."+ ((tosDsStatus.ToString() == true.ToString()) ? "DS" : "TOS"));
        }

        /// <summary>
        /// Appends the caller's jitter packet name to "Stream.JitterPacket.", which sits beside the
        /// Stream.PacketJitter.Estimate key that Estimate reads.
        /// </summary>
        public string GetTrafficStreamJitterPacket(string jitterPacket)
        {
            return GetString(LanguageStream.ID, "Stream.JitterPacket." + jitterPacket);
        }

        public string RestoreDefaultsLabel
        {
            get { return GetString(LanguageStream.ID, "Stream.RestoreDefaultsLabel"); }
        }

        public string Status
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }


        /// <summary>
        /// ThresholdsMax and ThresholdsMin read their own keys, separate from the combined
        /// ThresholdsMinMax entry.
        /// </summary>
        public string ThresholdsMax
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.ThresholdsMax"); }
        }

        public string ThresholdsMin
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.ThresholdsMin"); }
        }

        /// <summary>
        /// Reads background stream identifier 1, while Stream1Main reads a separate traffic
        /// analyzer key.
        /// </summary>
        public string Stream1
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier1"); }
        }

        public string Stream2
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier2"); }
        }

        public string Stream3
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier3"); }
        }

        public string Stream4
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier4"); }
        }

        public string Stream5
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier5"); }
        }

        public string Stream6
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier6"); }
        }

        public string Stream7
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier7"); }
        }

        public string Stream8
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier8"); }
        }

        public string Stream9
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier9"); }
        }

        public string TotalFrameCount
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames.TotalFrameCount"); }
        }

        /// <summary>
        /// Reads the traffic analyzer RxCount key, not the MAC key that RXCount uses.
        /// </summary>
        public string RXFrameCount
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stats.RxCount"); }
        }

        public string TotalRXRate
        {
            get { return GetString(LanguageStream.ID, "Stream.TotalRXRate"); }
        }

        /// <summary>
        /// Builds the same key as GetVerdictThresholdItem.
        /// </summary>
        public string GetVerdictItem(string verdictThresholdItem)
        {
            return GetString(LanguageStream.ID, "Stream.PassFailVerdict." + verdictThresholdItem);
        }

        public string FramesLossLed
        {
            get { return GetString(LanguageStream.ID, "Stream.Stats.FrameLoss"); }
        }

        public string OutOfSeqLed
        {
            get { return GetString(LanguageStream.ID, "Stream.Stats.OutOfSequence"); }
        }

        /// <summary>
        /// Reads the pause-frame statistic from the traffic analyzer section. It is unrelated to
        /// the MAC flow control key behind PauseTime.
        /// </summary>
        public string PauseLed
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stats.PauseFrame"); }
        }

        public string NotMeasurable
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.NotMeasurable"); }
        }

        public string Millisecond
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Unit.Millisecond"); }
        }

        /// <summary>
        /// BurstTime reads Design.Common.Period with Design.Unit.ms in brackets. BurstPeriod below
        /// reads Design.Common.BurstPeriod with the same unit.
        /// </summary>
        public string BurstTime
        {
            get { return string.Format("{0} ({1})", GetString(LanguageDesign.ID, "Design.Common.Period"), GetString(LanguageDesign.ID, "Design.Unit.ms")); }
        }

        public string BurstPeriod
        {
            get { return string.Format("{0} ({1})", GetString(LanguageDesign.ID, "Design.Common.BurstPeriod"), GetString(LanguageDesign.ID, "Design.Unit.ms")); }
        }

        /// <summary>
        /// Fills three placeholders from three lookups with "{0} {1} ({2})". For example, "Ramp",
        /// "Step Time" and "ms" give "Ramp Step Time (ms)". StepTime uses the same second and third
        /// keys without the ramp prefix.
        /// </summary>
        public string RampStepTime
        {
            get { return string.Format("{0} {1} ({2})",GetString(LanguageStream.ID, "Stream.Ramp"), GetString(LanguageStream.ID, "Stream.StepTime"), GetString(LanguageDesign.ID, "Design.Unit.ms")); }
        }

        public string Less15Microsecond
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Less15Microsecond"); }
        }

        public string Address
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Addres"); }
        }

        public string FlowLabel
        {
            get { return GetString(LanguageStream.ID, "Stream.FlowLabel"); }
        }

        public string SourceDestinationUDPPort
        {
            get { return GetString(LanguageStream.ID, "Stream.SourceDestinationUDPPort"); }
        }

        public string TotalRX
        {
            get { return GetString(LanguageStream.ID, "Stream.TotalRX"); }
        }

        public string TotalTX
        {
            get { return GetString(LanguageStream.ID, "Stream.TotalTX"); }
        }

        public string FrameLossOutOfSequence
        {
            get { return GetString(LanguageStream.ID, "Stream.FrameLossOutOfSequence"); }
        }

        public string UdpPort
        {
            get { return GetString(LanguageStream.ID, "Stream.UdpPort"); }
        }
        /// <summary>
        /// When the flag is true, picks the EthernetVI key. When false, picks the EthernetII key,
        /// the same one GetFramingItem returns for false.
        /// </summary>
        public string GetIpV6FramingItem(bool isLayer3Enabled)
        {
            return GetString(LanguageStream.ID,
                string.Concat("Stream.TrafficStreamDataLinkLayer.",
                (isLayer3Enabled ? "TrafficStreamDataLinkLayerEthernetVI" : "TrafficStreamDataLinkLayerEthernetII")));
        }

        /// <summary>
        /// Appends the caller's mode to "InterfaceSetup.GlobalAddress.". The link-local and default
        /// gateway methods below follow the same pattern with their own prefixes.
        /// </summary>
        public string GetIpv6GlobalAddressModeItem(string globalAddressMode)
        {
            return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalAddress." + globalAddressMode);
        }

        public string GetIpv6LinkLocalAddressModeItem(string linkLocalAddressMode)
        {
            return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.LinkLocalAddress." + linkLocalAddressMode);
        }

        public string GetDefaultGatewayAddressModeItem(string defaultAddressMode)
        {
            return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.DefaultAddress." + defaultAddressMode);
        }

        /// <summary>
        /// The parameter is named for link-local, but the prefix is the general
        /// "InterfaceSetup.AddressState.", so any address state string can be passed.
        /// </summary>
        public string GetAddressStatusItem(string linkLocalAddressStatus)
        {
            return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.AddressState." + linkLocalAddressStatus);
        }

        /// <summary>
        /// Appends the caller's status to the default gateway status prefix. GatewayStatus at the
        /// top reads only the fixed heading.
        /// </summary>
        public string GetDefaultGatewayStatusItem(string defaultGatewayStatus)
        {
            return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.DefaultGatewayStatus." + defaultGatewayStatus);
        }

        /// <summary>
        /// Returns the generic Design.InvalidValue message, not a key specific to prefix masks.
        /// </summary>
        public string InvalidPrefixMassk
        {
            get { return GetString(LanguageDesign.ID, "Design.InvalidValue"); }
        }

        /// <summary>
        /// Appends the caller's speed string to "InterfaceSetup.Speed.". Speed itself reads the
        /// Design.Common heading.
        /// </summary>
        public string GetSpeedItem(string speed)
        {
            return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Speed." + speed);
        }

        /// <summary>
        /// Condition values come from the test case handler section, while the TestCondition
        /// heading reads Design.Common.Status.
        /// </summary>
        public string GetTestConditionItem(string testCondition)
        {
            return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.TestCondition." + testCondition);
        }

        /// <summary>
        /// TotalTxFrameCount and TotalRxFrameCount read MAC statistics keys, separate from the
        /// analyzer TotalFrameCount.
        /// </summary>
        public string TotalTxFrameCount
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.TotalTxFrameCount"); }
        }
        public string TotalRxFrameCount
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.TotalRxFrameCount"); }
        }
        /// <summary>
        /// Reads Design.Common.Main, a different entry from the traffic analyzer keys behind
        /// MainStream and Stream1Main.
        /// </summary>
        public string Main
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Main"); }
        }
        public string TitleStream
        {
            get { return GetString(LanguageStream.ID, "Stream.TitleStream"); }
        }
        /// <summary>
        /// FrameLossThreshold and OutOfSequenceThreshold are bare labels with no unit appended,
        /// unlike the jitter and latency threshold labels.
        /// </summary>
        public string FrameLossThreshold
        {
            get { return GetString(LanguageStream.ID, "Stream.FrameLossThreshold"); }
        }
        public string OutOfSequenceThreshold
        {
            get { return GetString(LanguageStream.ID, "Stream.OutOfSequenceThreshold"); }
        }

        /// <summary>
        /// The IPv6 destination label has its own key, separate from DestinationIpAddress.
        /// </summary>
        public string DestinationIpv6Address
        {
            get { return GetString(LanguageStream.ID, "Stream.DestinationIpv6Address"); }
        }

        /// <summary>
        /// Appends the TosDsFormater member name to "Stream.TosDsFormater.", so each member needs
        /// an entry with the same name.
        /// </summary>
        public string GetTosDsFormatItem(SuiConversion.TosDsFormater tosDsFormater)
        {
            return GetString(LanguageStream.ID, "Stream.TosDsFormater." + tosDsFormater);
        }

        /// <summary>
        /// CVLanTitle and SVLanTitle read the two VLAN title keys from the Vlan section.
        /// </summary>
        public string CVLanTitle
        {
            get { return GetString(LanguageVlan.ID, "Vlan.CVLan"); }
        }
        public string SVLanTitle
        {
            get { return GetString(LanguageVlan.ID, "Vlan.SVLan"); }
        }

        /// <summary>
        /// Reads the source MAC label from the MAC section, while the destination label comes from
        /// Design_Ethernet.
        /// </summary>
        public string SourceMacAddress
        {
            get { return GetString(LanguageMac.ID, "Mac.SourceMacAddress"); }
        }

        /// <summary>
        /// The link-local source IPv6 label is borrowed from the ping section rather than the
        /// stream or interface setup keys.
        /// </summary>
        public string SourceLinkLocalIPv6Address
        {
            get { return GetString(LanguagePing.ID, "Ping.SourceLinkLocalIPv6Address"); }
        }
    }
}
