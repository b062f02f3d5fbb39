using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Presentation
{
    /// <summary>
    /// Contains references to strings contained in the string table (converges ah[]). The method
    /// GetString is used to retrieve the specified string, the first parameter sets the LanguageID
    /// (LanguageCommon.Id, LanguageMac.Id, LanguageBert.Id etc) the second parameter is sets the
    /// ID for the specified string.
    /// </summary>
    public class TrafficGenStringLoader : StringLoader, ITrafficGenStringLoader
    {
        /// <summary>
        /// Default constructor. 
        /// </summary>
        /// <param name="globalizationServices"></param>
        public TrafficGenStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        /// <summary>
        /// ID: 29000
        /// Text: Status
        /// Comment: Status text
        /// </summary>
        public string GatewayStatus
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GatewayStatus"); }
        }

        /// <summary>
        /// ID: 14100
        /// Text: Pause Time
        /// Comment: 
        /// </summary>
        public string PauseTime
        {
            get { return GetString(LanguageMac.ID, "Mac.FlowControl.Stats.PauseTime"); }
        }

        /// <summary>
        /// ID: 29316
        /// Text: IP Address
        /// Comment: 
        /// </summary>
        public string IpAddress
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress"); }
        }

        /// <summary>
        /// ID: 29318
        /// Text: Subnet Mask
        /// Comment: 
        /// </summary>
        public string SubnetMask
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.SubnetMask"); }
        }

        /// <summary>
        /// ID: 29320
        /// Text: Default Gateway
        /// Comment: 
        /// </summary>
        public string DefaultGateway
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.DefaultGateway"); }
        }

        /// <summary>
        /// ID: 2245
        /// Text: Duration
        /// Comment: 
        /// </summary>
        public string RunningTimer
        {
            // Same key as Duration, so both properties return identical text.
            get { return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Logger.Duration"); }
        }

        public string GlobalPrefixMask
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.PrefixMask"); }
        }

        /// <summary>
        /// ID: 29307
        /// Text: IpV4
        /// Comment: 
        /// </summary>
        public string IpGroupHeader
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Title.Ip"); }
        }

        /// <summary>
        /// ID: 29970
        /// Text: Interface ID
        /// Comment: 
        /// </summary>
        public string InterfaceID
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.InterfaceIDCoupled"); }
        }

        /// <summary>
        /// ID: 1556
        /// Text: Rate Unit
        /// Comment: Rate Unit text
        /// </summary>
        public string RateUnit
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.RateUnit"); }
        }

        /// <summary>
        /// ID: 2245
        /// Text: Duration
        /// Comment: 
        /// </summary>
        public string Duration
        {
            // Same key as RunningTimer.
            get { return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Logger.Duration"); }
        }

        /// <summary>
        /// ID: 202
        /// Text: Frame Transmission
        /// Comment: Frame Transmission text
        /// </summary>
        public string FrameTransmission
        {
            get { return GetString(LanguageStream.ID, "Stream.FrameTransmission"); }
        }

        /// <summary>
        /// ID: 1557
        /// Text: Framing
        /// Comment: 
        /// </summary>
        public string Framing
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Framing"); }
        }

        /// <summary>
        /// ID: 203
        /// Text: Frame Size
        /// Comment: Frame size text
        /// </summary>
        public string FrameSize
        {
            // Label and unit come from two tables and are joined as "label (unit)", so each part
            // follows the current language on its own.
            get { return string.Format("{0} ({1})", GetString(LanguageStream.ID, "Stream.FrameSize"), GetString(LanguageDesign.ID, "Design.Common.Bytes")); }
        }

        /// <summary>
        /// ID: 216
        /// Text: Profile
        /// Comment: Profile text
        /// </summary>
        public string Profile
        {
            get { return GetString(LanguageStream.ID, "Stream.Profile"); }
        }

        /// <summary>
        /// ID: 201
        /// Text: Payload
        /// Comment: Payload text
        /// </summary >
        public string Payload
        {
            get { return GetString(LanguageStream.ID, "Stream.Payload"); }
        }

        /// <summary>
        /// ID: 233
        /// Text: Pass/Fail Threshold
        /// Comment: Pass/Fail Threshold text
        /// </summary>
        public string ThroughputPassFailVerdict
        {
            get { return GetString(LanguageStream.ID, "Stream.ThroughputPassFailVerdict"); }
        }

        /// <summary>
        /// ID: 10716
        /// Text: Thresholds (Min/Max)
        /// Comment: Thresholds (Min/Max) text
        /// </summary>
        public string ThresholdsMinMax
        {
            // The key holds a slash, "ThresholdsMin/Max", and is passed as a plain string.
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.ThresholdsMin/Max"); }
        }

        /// <summary>
        /// ID: 10717
        /// Text: Throughput Min
        /// Comment: Throughput Min text
        /// </summary>
        public string ThroughputMin
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.ThroughputMin"); }
        }

        /// <summary>
        /// ID: 10718
        /// Text: Throughput Max
        /// Comment: Throughput Max text
        /// </summary>
        public string ThroughputMax
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.ThroughputMax"); }
        }

        /// <summary>
        /// ID: 242
        /// Text: Restore Defaults
        /// Comment: Restore Defaults text
        /// </summary>
        public string RestoreDefaults
        {
            get { return GetString(LanguageStream.ID, "Stream.RestoreDefaults"); }
        }

        /// <summary>
        /// ID: 227
        /// Text: Stream Shaping (Sq/Sh/Bt/Rm)
        /// Comment: 
        /// </summary>
        public string Shaping
        {
            get { return GetString(LanguageStream.ID, "Stream.Title.Stream.Abbreviate.Shaping"); }
        }

        /// <summary>
        /// ID: 240
        /// Text: Burst Duty Cycle
        /// Comment: 
        /// </summary>
        public string BurstDutyCycle
        {
            // Joined as "label (unit)" with the Design percent unit.
            get { return string.Format("{0} ({1})", GetString(LanguageStream.ID, "Stream.BurstDutyCycle"), GetString(LanguageDesign.ID, "Design.Unit.Percent")); }
        }

        /// <summary>
        /// ID: 1550
        /// Text: Time (ms)
        /// Comment: 
        /// </summary>
        public string Time
        {
            // Both parts come from the Design table, joined as "label (unit)".
            get { return string.Format("{0} ({1})", GetString(LanguageDesign.ID, "Design.Common.Time"), GetString(LanguageDesign.ID, "Design.Unit.ms")); }
        }

        /// <summary>
        /// ID: 241
        /// Text: Ramp Nb of Steps
        /// Comment: 
        /// </summary>
        public string RampNbofSteps
        {
            get { return GetString(LanguageStream.ID, "Stream.RampNbofSteps"); }
        }

        /// <summary>
        /// ID: 243
        /// Text: Step Time (ms)
        /// Comment: 
        /// </summary>
        public string StepTime
        {
            // Joined as "label (unit)" with the Design "ms" unit.
            get { return string.Format("{0} ({1})", GetString(LanguageStream.ID, "Stream.StepTime"), GetString(LanguageDesign.ID, "Design.Unit.ms")); }
        }

        /// <summary>
        /// ID: 252
        /// Text: TX Rate
        /// Comment: 
        /// </summary>
        public string TXRate
        {
            get { return GetString(LanguageStream.ID, "Stream.TxRate"); }
        }

        /// <summary>
        /// ID: 248
        /// Text: Max TX Rate
        /// Comment: 
        /// </summary>
        public string MaxTXRate
        {
            get { return GetString(LanguageStream.ID, "Stream.MaxTxRate"); }
        }

        /// <summary>
        /// ID: 254
        /// Text: Total TX Rate
        /// Comment: 
        /// </summary>
        public string TotalTXRate
        {
            get { return GetString(LanguageStream.ID, "Stream.TotalTXRate"); }
        }

        /// <summary>
        /// ID: 218
        /// Text: Sequence Tracking
        /// Comment: 
        /// </summary>
        public string SequenceTracking
        {
            get { return GetString(LanguageStream.ID, "Stream.SequenceTracking"); }
        }

        /// <summary>
        /// ID: 235
        /// Text: Pass/Fail Threshold
        /// Comment: 
        /// </summary>
        public string FrameLossPassFailVerdict
        {
            get { return GetString(LanguageStream.ID, "Stream.FrameLossPassFailVerdict"); }
        }

        /// <summary>
        /// ID: 6688
        /// Text: Threshold
        /// Comment: 
        /// </summary>
        public string Threshold
        {
            get { return GetString(LanguageExpertMode.ID, "ExpertMode.Threshold"); }
        }

        /// <summary>
        /// ID: 236
        /// Text: Pass/Fail Threshold
        /// Comment: 
        /// </summary>
        public string OutOfSequencePassFailVerdict
        {
            get { return GetString(LanguageStream.ID, "Stream.OutOfSequencePassFailVerdict"); }
        }

        /// <summary>
        /// ID: 222
        /// Text: Jitter
        /// Comment: 
        /// </summary>
        public string Jitter
        {
            get { return GetString(LanguageStream.ID, "Stream.Jitter"); }
        }

        /// <summary>
        /// ID: 238
        /// Text: Pass/Fail Threshold
        /// Comment: 
        /// </summary>
        public string JitterPassFailVerdict
        {
            get { return GetString(LanguageStream.ID, "Stream.JitterPassFailVerdict"); }
        }

        /// <summary>
        /// ID: 208
        /// Text: Jitter/Latency (Jt/Lt)
        /// Comment: 
        /// </summary>
        public string JitterLatencyGroupHeader
        {
            get { return GetString(LanguageStream.ID, "Stream.Title.Stream.Abbreviate.JitterLatency"); }
        }

        /// <summary>
        /// ID: 6688
        /// Text: Threshold
        /// Comment: 
        /// </summary>
        public string ThresholdWithUnit
        {
            // The unit comes from "Design.Presentation.MeasurementUnit.ms", not "Design.Unit.ms"
            // as the stream timing labels use.
            get { return string.Format("{0} ({1})", GetString(LanguageExpertMode.ID, "ExpertMode.Threshold"), GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms")); }
        }

        /// <summary>
        /// ID: 209
        /// Text: Latency
        /// Comment: 
        /// </summary>
        public string Latency
        {
            // Reads the latency text from the RFC test type table.
            get { return GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency"); }
        }

        /// <summary>
        /// ID: 237
        /// Text: Pass/Fail Threshold
        /// Comment: 
        /// </summary>
        public string LatencyPassFailVerdict
        {
            get { return GetString(LanguageStream.ID, "Stream.LatencyPassFailVerdict"); }
        }

        /// <summary>
        /// ID: 199
        /// Text: Background Stream
        /// Comment: 
        /// </summary>
        public string BackgroundStream
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream"); }
        }

        public string MainStream
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.MainStream"); }
        }

        public string Stream1Main
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stream1Main"); }
        }

        /// <summary>
        /// ID: 213
        /// Text: Copy Main to All Backgrounds
        /// Comment: 
        /// </summary>
        public string CopyMaintoAllBackgrounds
        {
            get { return GetString(LanguageStream.ID, "Stream.CopyMaintoAllBackgrounds"); }
        }

        /// <summary>
        /// ID: 29316
        /// Text: IP Address
        /// Comment: 
        /// </summary>
        public string IPAddress
        {
            // Same key as IpAddress; the two differ only in the casing of the property name.
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress"); }
        }

        /// <summary>
        /// ID: 2244
        /// Text: Start Time
        /// Comment: 
        /// </summary>
        public string StartTime
        {
            get { return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.StartTime"); }
        }

        /// <summary>
        /// ID: 2248
        /// Text: Test Condition
        /// Comment: 
        /// </summary>
        public string TestCondition
        {
            // Reads the Design status key, not a test condition key.
            get { return GetString(LanguageDesign.ID, "Design.Common.Status"); }
        }

        /// <summary>
        /// ID: 1153
        /// Text: Reset
        /// Comment: 
        /// </summary>
        public string Reset
        {
            get { return GetString(LanguageDesign.ID, "Design.Injection.Reset"); }
        }

        /// <summary>
        /// ID: 10418
        /// Text: Report
        /// Comment: 
        /// </summary>
        public string Report
        {
            get { return GetString(LanguageDesign.ID, "Design.Presentation.Report"); }
        }

        /// <summary>
        /// ID: 15022
        /// Text: Throughput
        /// Comment: 
        /// </summary>
        public string Throughput
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.Throughput"); }
        }

        /// <summary>
        /// ID: 6022
        /// Text: Jitter (ms)
        /// Comment: 
        /// </summary>
        public string JitterWithUnit
        {
            // Same base key as Jitter, with the measurement unit in parentheses.
            get { return string.Format("{0} ({1})", GetString(LanguageStream.ID, "Stream.Jitter"), GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms")); }
        }

        /// <summary>
        /// ID: 10337
        /// Text: Latency (ms)
        /// Comment: 
        /// </summary>
        public string LatencyWithUnit
        {
            // Same base key as Latency, with the measurement unit in parentheses.
            get { return string.Format("{0} ({1})", GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency"), GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms")); }
        }

        public string RXRate
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.RXRate"); }
        }

        /// <summary>
        /// ID: 13202
        /// Text: Current
        /// Comment: 
        /// </summary>
        public string Current
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Results.Displayed.Current"); }
        }

        /// <summary>
        /// ID: 13203
        /// Text: Average
        /// Comment: 
        /// </summary>
        public string Average
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Results.Displayed.Average"); }
        }

        /// <summary>
        /// ID: 13204
        /// Text: Minimum
        /// Comment: 
        /// </summary>
        public string Minimum
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Results.Displayed.Minimum"); }
        }

        /// <summary>
        /// ID: 13205
        /// Text: Maximum
        /// Comment: 
        /// </summary>
        public string Maximum
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Results.Displayed.Maximum"); }
        }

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

        /// <summary>
        /// ID: 1560
        /// Text: Speed
        /// Comment: 
        /// </summary>
        public string Speed
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Speed"); }
        }

        public string JitterThresholdWithUnit
        {
            get
            {
                // Joined as "label (unit)" using the measurement unit key.
                return string.Format("{0} ({1})", GetString(LanguageStream.ID, "Stream.JitterThreshold"), GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms"));
            }
        }

        public string LatencyThresholdWithUnit
        {
            get
            {
                // Joined as "label (unit)" using the measurement unit key.
                return string.Format("{0} ({1})", GetString(LanguageStream.ID, "Stream.LatencyThreshold"), GetString(LanguageDesign.ID, "Design.Presentation.MeasurementUnit.ms"));
            }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.ITrafficGenStringLoader method
        /// GetShapingModeItem
        /// </summary>
        /// <param name="shapingModeItem"></param>
        /// <returns></returns>
        public string GetShapingModeItem(string shapingModeItem)
        {
            // The argument is used verbatim as the key suffix, so it has to match the table
            // entry's spelling and case.
            return GetString(LanguageStream.ID, string.Format("Stream.ShapingMode.{0}", shapingModeItem));
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// GetThroughputCriteriaItem
        /// </summary>
        /// <param name="throughputCriteriaItem"></param>
        /// <returns></returns>
        public string GetThroughputCriteriaItem(string throughputCriteriaItem)
        {
            // The key is "Stream.ThroughputCriteria." followed by the argument as given.
            return GetString(LanguageStream.ID, string.Format("Stream.ThroughputCriteria.{0}", throughputCriteriaItem));
        }

        public string RestoreMessage
        {
            get { return GetString(LanguageStream.ID, "Stream.RestoreMessage"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.ITrafficGenStringLoader method
        /// GetVerdictThresholdItem
        /// </summary>
        /// <param name="verdictThresholdItem"></param>
        /// <returns></returns>
        public string GetVerdictThresholdItem(string verdictThresholdItem)
        {
            // The argument is appended after the dot as given; a null argument formats as nothing,
            // giving a key that ends in the dot.
            return GetString(LanguageStream.ID, string.Format("Stream.PassFailVerdict.{0}", verdictThresholdItem));
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// GetStreamItem
        /// </summary>
        /// <param name="streamItem"></param>
        /// <returns></returns>
        public string GetStreamItem(string streamItem)
        {
            // Builds the same key shape as GetStream, but from a caller-supplied string; it has to
            // carry the same spelling as the enum name to reach the same entry.
            return GetString(LanguageStream.ID, string.Format("Stream.TrafficStreams.{0}", streamItem));
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// GetStream
        /// </summary>
        /// <param name="streamItem"></param>
        /// <returns></returns>
        public string GetStream(ETrafficStreamIdentifier streamItem)
        {
            // The enum value is formatted by name, so ETrafficStreamIdentifier members must match
            // the "Stream.TrafficStreams." keys exactly; renaming a member changes the key looked
            // up.
            return GetString(LanguageStream.ID, string.Format("Stream.TrafficStreams.{0}", streamItem));
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Vlan1DropEligible
        /// </summary>
        public string Vlan1DropEligible
        {
            get { return GetString(LanguageVlan.ID, "Vlan.DropEligible"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Vlan1Priority
        /// </summary>
        public string Vlan1Priority
        {
            get { return GetString(LanguageVlan.ID, "Vlan.Priority"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Vlan1Type
        /// </summary>
        public string Vlan1Type
        {
            get { return GetString(LanguageVlan.ID, "Vlan.Type"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Vlan2DropEligible
        /// </summary>
        public string Vlan2DropEligible
        {
            // Same key as Vlan1DropEligible; the first and second VLAN labels read the same.
            get { return GetString(LanguageVlan.ID, "Vlan.DropEligible"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Vlan2Priority
        /// </summary>
        public string Vlan2Priority
        {
            // Same key as Vlan1Priority.
            get { return GetString(LanguageVlan.ID, "Vlan.Priority"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Vlan2Type
        /// </summary>
        public string Vlan2Type
        {
            // Same key as Vlan1Type.
            get { return GetString(LanguageVlan.ID, "Vlan.Type"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// VLAN
        /// </summary>
        public string VLAN
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Vlan"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// VLAN1ID
        /// </summary>
        public string VLAN1ID
        {
            get { return GetString(LanguageVlan.ID, "Vlan.VlanNo1Id"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// VLAN2ID
        /// </summary>
        public string VLAN2ID
        {
            get { return GetString(LanguageVlan.ID, "Vlan.VlanNo2Id"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// None
        /// </summary>
        public string None
        {
            get { return GetString(LanguageStream.ID, "Stream.StackedVlan.None"); }
        }

        public string ExpertModeVerdict
        {
            get { return GetString(LanguageExpertMode.ID, "ExpertMode.ExpertModeVerdict"); }
        }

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
        /// Returns String.
        /// Default/Fault:  String.Empty
        /// </summary>
        /// <param name="vlanType">Parameter  of type String.</param>
        /// <returns></returns>
        public string GetVlanTypeItem(string vlanType)
        {
            // The key is "Vlan.VlanType." plus the argument, looked up in the VLAN table rather
            // than the Stream table.
            return GetString(LanguageVlan.ID, string.Format("Vlan.VlanType.{0}", vlanType));
        }

        /// <summary>
        /// Returns String.
        /// Default/Fault:  String.Empty
        /// </summary>
        /// <param name="stackedVlan">Parameter  of type String.</param>
        /// <returns></returns>
        public string GetStackedVlanItem(string stackedVlan)
        {
            // Uses the same "Stream.StackedVlan." prefix as the None property, so passing "None"
            // returns the same text as that property.
            return GetString(LanguageStream.ID, string.Format("Stream.StackedVlan.{0}", stackedVlan));
        }

        /// <summary>
        /// Returns String.
        /// Default/Fault:  String.Empty
        /// </summary>
        /// <param name="vlanPriority">Parameter  of type String.</param>
        /// <returns></returns>
        public string GetVlanPriorityItem(string vlanPriority)
        {
            // The key is "Vlan.VlanPriority." plus the argument, from the VLAN table.
            return GetString(LanguageVlan.ID, string.Format("Vlan.VlanPriority.{0}", vlanPriority));
        }

        /// <summary>
        /// Returns String.
        /// Default/Fault:  String.Empty
        /// </summary>
        /// <param name="isLayer3Enabled">Parameter  of type Boolean.</param>
        /// <returns></returns>
        public string GetFramingItem(bool isLayer3Enabled)
        {
            // True selects the EthernetIII key and false the EthernetII key; both sit under
            // "Stream.TrafficStreamDataLinkLayer.", so renaming either table entry breaks only one
            // branch.
            return GetString(LanguageStream.ID, string.Format("Stream.TrafficStreamDataLinkLayer.{0}", isLayer3Enabled ? "TrafficStreamDataLinkLayerEthernetIII" : "TrafficStreamDataLinkLayerEthernetII"));
        }

        /// <summary>
        /// GetBandwidthUnitItem
        /// </summary>
        /// <param name="bandwidthRateUnit"></param>
        /// <returns></returns>
        public string GetBandwidthUnitItem(BandwidthRateUnit bandwidthRateUnit)
        {
            // The enum member name becomes the key suffix, so each BandwidthRateUnit member needs
            // a matching "Design.Unit." entry in the Design table.
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", bandwidthRateUnit));
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader property
        /// DestMacAddress
        /// </summary>
        public string DestMacAddress
        {
            get { return GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.DestinationMacAddress"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader property
        /// ResolveMacAddress
        /// </summary>
        public string ResolveMacAddress
        {
            get { return GetString(LanguageStream.ID, "Stream.ResolveMACAddress"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader property
        /// DestinationIpAddress
        /// </summary>
        public string DestinationIpAddress
        {
            get { return GetString(LanguageStream.ID, "Stream.DestinationIpAddress"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader property
        /// TTL
        /// </summary>
        public string TTL
        {
            get { return GetString(LanguageStream.ID, "Stream.TTL"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader property
        /// TosDs
        /// </summary>
        public string TosDs
        {
            get { return GetString(LanguageStream.ID, "Stream.TOSDS"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader property
        /// DestinationUdpPort
        /// </summary>
        public string DestinationUdpPort
        {
            get { return GetString(LanguageStream.ID, "Stream.DestinationUdpPort"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader property
        /// SourceUdpPort
        /// </summary>
        public string SourceUdpPort
        {
            get { return GetString(LanguageStream.ID, "Stream.SourceUdpPort"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader property
        /// QuickPing
        /// </summary>
        public string QuickPing
        {
            get { return GetString(LanguagePing.ID, "Ping.Title.QuickPing"); }
        }

        public string Stream10
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier10"); }
        }

        /// <summary>
        /// AddressMode
        /// </summary>
        public string AddressMode
        {
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.AddressMode"); }
        }

        /// <summary>
        /// GetResolveMacAddressStateItem
        /// </summary>
        /// <param name="resolveMacAddressState"></param>
        /// <returns></returns>
        public string GetResolveMacAddressStateItem(string resolveMacAddressState)
        {
            // The key suffix is the state text supplied by the caller, under
            // "Stream.TrafficStreamMacResolvedDestAddrState.".
            return GetString(LanguageStream.ID, string.Format("Stream.TrafficStreamMacResolvedDestAddrState.{0}", resolveMacAddressState));
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// GetTosDsItem
        /// </summary>
        /// <param name="tosDsStatus"></param>
        /// <returns></returns>
        public string GetTosDsItem(bool tosDsStatus)
        {
            // The flag is turned into text and compared with true's text, so true picks the
            // "Stream.DS" key and false the "Stream.TOS" key; the result is the same as testing
            // the bool directly.
            return GetString(LanguageStream.ID, string.Format("Stream.{0}", tosDsStatus.ToString() == true.ToString() ? "DS" : "TOS"));
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// GetTrafficStreamJitterPacket
        /// </summary>
        /// <param name="jitterPacket"></param>
        /// <returns></returns>
        public string GetTrafficStreamJitterPacket(string jitterPacket)
        {
            // The key is "Stream.JitterPacket." plus the argument as given.
            return GetString(LanguageStream.ID, string.Format("Stream.JitterPacket.{0}", jitterPacket));
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// RestoreDefaultsLabel
        /// </summary>
        public string RestoreDefaultsLabel
        {
            get { return GetString(LanguageStream.ID, "Stream.RestoreDefaultsLabel"); }
        }

        public string Status
        {
            // Reading this property always throws, so no caller may read it.
            get { throw new System.Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// ThresholdsMax
        /// </summary>
        public string ThresholdsMax
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.ThresholdsMax"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// ThresholdsMin
        /// </summary>
        public string ThresholdsMin
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.ThresholdsMin"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Stream1
        /// </summary>
        public string Stream1
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier1"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Stream2
        /// </summary>
        public string Stream2
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier2"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Stream3
        /// </summary>
        public string Stream3
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier3"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Stream4
        /// </summary>
        public string Stream4
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier4"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Stream5
        /// </summary>
        public string Stream5
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier5"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Stream6
        /// </summary>
        public string Stream6
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier6"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Stream7
        /// </summary>
        public string Stream7
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier7"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Stream8
        /// </summary>
        public string Stream8
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier8"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Stream9
        /// </summary>
        public string Stream9
        {
            get { return GetString(LanguageStream.ID, "Stream.BackgroundStream.TrafficStreamIdentifier9"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// TotalFrameCount
        /// </summary>
        public string TotalFrameCount
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Frames.TotalFrameCount"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// RXFrameCount
        /// </summary>
        public string RXFrameCount
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stats.RxCount"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// TotalRXRate
        /// </summary>
        public string TotalRXRate
        {
            get { return GetString(LanguageStream.ID, "Stream.TotalRXRate"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// </summary>
        /// <param name="verdictThresholdItem"></param>
        /// <returns></returns>
        public string GetVerdictItem(string verdictThresholdItem)
        {
            // Builds the same "Stream.PassFailVerdict." key as GetVerdictThresholdItem, so both
            // return the same text for the same argument.
            return GetString(LanguageStream.ID, string.Format("Stream.PassFailVerdict.{0}", verdictThresholdItem));
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// FramesLossLed
        /// </summary>
        public string FramesLossLed
        {
            // Same key as FrameLoss.
            get { return GetString(LanguageStream.ID, "Stream.Stats.FrameLoss"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// OutOfSeqLed
        /// </summary>
        public string OutOfSeqLed
        {
            // Same key as OutOfSequence.
            get { return GetString(LanguageStream.ID, "Stream.Stats.OutOfSequence"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// PauseLed
        /// </summary>
        public string PauseLed
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Stats.PauseFrame"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// NotMeasurable
        /// </summary>
        public string NotMeasurable
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.NotMeasurable"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Millisecond
        /// </summary>
        public string Millisecond
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Unit.Millisecond"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// BurstTime
        /// </summary>
        public string BurstTime
        {
            // Uses the Design "Period" key, not a burst-time key, joined with the Design "ms"
            // unit.
            get { return string.Format("{0} ({1})", GetString(LanguageDesign.ID, "Design.Common.Period"), GetString(LanguageDesign.ID, "Design.Unit.ms")); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// BurstPeriod
        /// </summary>
        public string BurstPeriod
        {
            get { return string.Format("{0} ({1})", GetString(LanguageDesign.ID, "Design.Common.BurstPeriod"), GetString(LanguageDesign.ID, "Design.Unit.ms")); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// RampStepTime
        /// </summary>
        public string RampStepTime
        {
            // Three lookups joined as "ramp step (unit)", with a space between the first two and
            // the unit in parentheses.
            get { return string.Format("{0} {1} ({2})", GetString(LanguageStream.ID, "Stream.Ramp"), GetString(LanguageStream.ID, "Stream.StepTime"), GetString(LanguageDesign.ID, "Design.Unit.ms")); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Less15Microsecond
        /// </summary>
        public string Less15Microsecond
        {
            get { return GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.Less15Microsecond"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// Address
        /// </summary>
        public string Address
        {
            // The key is spelled "InterfaceSetup.Addres" and has to match the table entry exactly.
            get { return GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Addres"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// FlowLabel
        /// </summary>
        public string FlowLabel
        {
            get { return GetString(LanguageStream.ID, "Stream.FlowLabel"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// SourceDestinationUDPPort
        /// </summary>
        public string SourceDestinationUDPPort
        {
            get { return GetString(LanguageStream.ID, "Stream.SourceDestinationUDPPort"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// TotalRX
        /// </summary>
        public string TotalRX
        {
            get { return GetString(LanguageStream.ID, "Stream.TotalRX"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// TotalTX
        /// </summary>
        public string TotalTX
        {
            get { return GetString(LanguageStream.ID, "Stream.TotalTX"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// FrameLossOutOfSequence
        /// </summary>
        public string FrameLossOutOfSequence
        {
            get { return GetString(LanguageStream.ID, "Stream.FrameLossOutOfSequence"); }
        }

        /// <summary>
        /// Ralsanex.Protocol.Stream.Presentation.
        /// ITrafficGenStringLoader method
        /// UdpPort
        /// </summary>
        public string UdpPort
        {
            get { return GetString(LanguageStream.ID, "Stream.UdpPort"); }
        }

        /// <summary>
        /// GetFramingItem
        /// /// IPv6 support
        /// </summary>
        /// <param name="isLayer3Enabled"></param>
        /// <returns></returns>
        public string GetIpV6FramingItem(bool isLayer3Enabled)
        {
            // Shares the false branch with GetFramingItem (EthernetII) but true selects EthernetVI
            // instead of EthernetIII, so the two methods differ only when layer 3 is enabled.
            return GetString(LanguageStream.ID, string.Format("Stream.TrafficStreamDataLinkLayer.{0}", isLayer3Enabled ? "TrafficStreamDataLinkLayerEthernetVI" : "TrafficStreamDataLinkLayerEthernetII"));
        }

        /// <summary>
        /// GetIpv6GlobalAddressModeItem
        /// /// IP V6 Ticket PA300EXT-3381
        /// </summary>
        /// <param name="globalAddressMode"></param>
        /// <returns></returns>
        public string GetIpv6GlobalAddressModeItem(string globalAddressMode)
        {
            // The key is "InterfaceSetup.GlobalAddress." plus the mode text, from the interface
            // setup table.
            return GetString(LanguageInterfaceSetup.ID, string.Format("InterfaceSetup.GlobalAddress.{0}", globalAddressMode));
        }

        /// <summary>
        /// GetIpv6LinkLocalAddressModeItem
        /// /// IP V6 Ticket PA300EXT-3381
        /// </summary>
        /// <param name="linkLocalAddressMode"></param>
        /// <returns></returns>
        public string GetIpv6LinkLocalAddressModeItem(string linkLocalAddressMode)
        {
            // The key is "InterfaceSetup.LinkLocalAddress." plus the mode text.
            return GetString(LanguageInterfaceSetup.ID, string.Format("InterfaceSetup.LinkLocalAddress.{0}", linkLocalAddressMode));
        }

        /// <summary>
        /// GetDefaultGatewayAddressModeItem
        /// /// IP V6 Ticket PA300EXT-3381
        /// </summary>
        /// <param name="defaultAddressMode"></param>
        /// <returns></returns>
        public string GetDefaultGatewayAddressModeItem(string defaultAddressMode)
        {
            // The key is "InterfaceSetup.DefaultAddress." plus the mode text.
            return GetString(LanguageInterfaceSetup.ID, string.Format("InterfaceSetup.DefaultAddress.{0}", defaultAddressMode));
        }

        /// <summary>
        /// GetAddressStatusItem
        /// /// IP V6 Ticket PA300EXT-3381
        /// </summary>
        /// <param name="linkLocalAddressStatus"></param>
        /// <returns></returns>
        public string GetAddressStatusItem(string linkLocalAddressStatus)
        {
            // The key is "InterfaceSetup.AddressState." plus the status text.
            return GetString(LanguageInterfaceSetup.ID, string.Format("InterfaceSetup.AddressState.{0}", linkLocalAddressStatus));
        }

        /// <summary>
        /// GetDefaultGatewayStatusItem
        /// /// IP V6 Ticket PA300EXT-3381
        /// </summary>
        /// <param name="defaultGatewayStatus"></param>
        /// <returns></returns>
        public string GetDefaultGatewayStatusItem(string defaultGatewayStatus)
        {
            // The key is "InterfaceSetup.DefaultGatewayStatus." plus the status text.
            return GetString(LanguageInterfaceSetup.ID, string.Format("InterfaceSetup.DefaultGatewayStatus.{0}", defaultGatewayStatus));
        }

        /// <summary>
        /// InvalidPrefixMassk
        /// /// IP V6 Ticket PA300EXT-3381
        /// </summary>
        public string InvalidPrefixMassk
        {
            get { return GetString(LanguageDesign.ID, "Design.InvalidValue"); }
        }

        /// <summary>
        /// GetSpeedItem
        /// /// IP V6 Ticket PA300EXT-2129
        /// </summary>
        /// <param name="speed"></param>
        /// <returns></returns>
        public string GetSpeedItem(string speed)
        {
            // The key is "InterfaceSetup.Speed." plus the speed text, from the interface setup
            // table rather than Design.
            return GetString(LanguageInterfaceSetup.ID, string.Format("InterfaceSetup.Speed.{0}", speed));
        }

        /// <summary>
        /// GetTestConditionItem
        /// /// PA300EXT-8956
        /// </summary>
        /// <param name="testCondition"></param>
        /// <returns></returns>
        public string GetTestConditionItem(string testCondition)
        {
            // The key is "TestCaseHandler.TestCondition." plus the argument, from the test case
            // handler table.
            return GetString(LanguageTestCaseHandler.ID, string.Format("TestCaseHandler.TestCondition.{0}", testCondition));
        }
        
        /// <summary>
        /// TotalTxFrameCount
        /// </summary>
        public string TotalTxFrameCount
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.TotalTxFrameCount"); }
        }

        /// <summary>
        /// TotalRxFrameCount
        /// </summary>
        public string TotalRxFrameCount
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.TotalRxFrameCount"); }
        }

        public string Main
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Main"); }
        }

        public string TitleStream
        {
            get { return GetString(LanguageStream.ID, "Stream.TitleStream"); }
        }

        public string FrameLossThreshold
        {
            get { return GetString(LanguageStream.ID, "Stream.FrameLossThreshold"); }
        }

        public string OutOfSequenceThreshold
        {
            get { return GetString(LanguageStream.ID, "Stream.OutOfSequenceThreshold"); }
        }

        /// <summary>
        /// DestinationIpv6Address
        /// /// IP V6 Ticket PA300EXT-3381
        /// </summary>
        public string DestinationIpv6Address
        {
            get { return GetString(LanguageStream.ID, "Stream.DestinationIpv6Address"); }
        }

        /// <summary>
        /// GetTosDsFormatItem
        /// </summary>
        /// <param name="tosDsFormater"></param>
        /// <returns></returns>
        public string GetTosDsFormatItem(TosDsFormater tosDsFormater)
        {
            // The TosDsFormater member name is the key suffix under "Stream.TosDsFormater.";
            // adding a member needs a table entry of the same name.
            return GetString(LanguageStream.ID, string.Format("Stream.TosDsFormater.{0}", tosDsFormater));
        }

        /// <summary>
        /// CVLan Title
        /// </summary>
        public string CVLanTitle
        {
            get { return GetString(LanguageVlan.ID, "Vlan.CVLan"); }
        }

        /// <summary>
        /// SVLan Title
        /// </summary>
        public string SVLanTitle
        {
            get { return GetString(LanguageVlan.ID, "Vlan.SVLan"); }
        }

        /// <summary>
        /// Frame Type Id:8562
        /// Text: "Frame Type"
        /// </summary>
        public string FrameType
        {
            get { return GetString(LanguageStream.ID, "Stream.FrameType"); }
        }
    }
}
