/*
 * Holds the string keys used to name the fields of an RFC 2544 benchmark result, covering the
 * throughput, latency, frame loss and back-to-back tests, along with stream addressing, remote
 * identifiers and frame-size settings. A few members hold literal text values rather than field
 * keys. The class derives from Design.DataExtractor.TestInformation and adds no methods or state.
 * Because every member is const, callers reach them through the type name and never need an
 * instance.
 */
using System;

namespace Ralsanex.Protocol.Rfc.DataExtractor
{
    /// <summary>
    /// Const strings are compiled into each caller as literal values, so editing a value here takes
    /// effect in another assembly only after that assembly is rebuilt.
    /// </summary>
    public class Rfc2544MdfParameter : Design.DataExtractor.TestInformation
    {
        /// <summary>
        /// Back-to-back keys come first: direction, duration, layer and status, then one burst key
        /// per frame size, then the verdict.
        /// </summary>
        public const String m_BacktoBackDirection = "backToBackDirection";
        public const String m_BacktoBackDuration = "backtoBackDuration";
        public const String m_BacktoBacklayer = "backToBackLayer";
        public const String m_BacktoBackMeasurementUnit = "";
        public const String m_BacktoBackStatus = "backtoBackStatus";
        /// <summary>
        /// Each member suffix names a frame size, but the key text uses that size's position from 1
        /// to 7. For example, m_BacktoBackTxToRxFrame512 maps to
        /// "frameSize4BackToBackFramesPerBurst". The same ordering is repeated in the frame loss,
        /// latency and throughput groups.
        /// </summary>
        public const String m_BacktoBackTxToRxFrame64 = "frameSize1BackToBackFramesPerBurst";
        public const String m_BacktoBackTxToRxFrame128 = "frameSize2BackToBackFramesPerBurst";
        public const String m_BacktoBackTxToRxFrame256 = "frameSize3BackToBackFramesPerBurst";
        public const String m_BacktoBackTxToRxFrame512 = "frameSize4BackToBackFramesPerBurst";
        public const String m_BacktoBackTxToRxFrame1024 = "frameSize5BackToBackFramesPerBurst";
        public const String m_BacktoBackTxToRxFrame1280 = "frameSize6BackToBackFramesPerBurst";
        public const String m_BacktoBackTxToRxFrame1518 = "frameSize7BackToBackFramesPerBurst";
        public const String m_BacktoBackVerdict = "backToBackVerdict";
        public const String m_BacktoBackVerdictRtoL = "";

        /// <summary>
        /// The unit is part of the key text: Mbps here, Percent and Seconds in the frame loss and
        /// latency keys, and Ms in m_MaxBurstDuration.
        /// </summary>
        public const String m_BtobThreshold = "backToBackThresholdMbps";

        /// <summary>
        /// Frame loss keys follow the same layout as the back-to-back group, with added display
        /// step, max rate, test time and threshold keys.
        /// </summary>
        public const String m_FrameLossDirection = "frameLossDirection";
        public const String m_FrameLossDuration = "frameLossDuration";

        public const String m_frameLossDisplayStep = "frameLossDisplayStep";

        public const String m_frameLossMeasurementUnit = "";

        public const String m_FrameLossMaxRate = "frameLossMaxRatePercent";

        public const String m_FrameLossStatus = "frameLossStatus";
        public const String m_FrameLossTestTime = "frameLossTestTimeSeconds";
        public const String m_FrameLossThreshold = "frameLossThresholdPercent";
        /// <summary>
        /// Here too the index follows the size order, so the 1518 member maps to
        /// "frameSize7FrameLossPercent".
        /// </summary>
        public const String m_FrameLossTxToRxFrame64 = "frameSize1FrameLossPercent";
        public const String m_FrameLossTxToRxFrame128 = "frameSize2FrameLossPercent";
        public const String m_FrameLossTxToRxFrame256 = "frameSize3FrameLossPercent";
        public const String m_FrameLossTxToRxFrame512 = "frameSize4FrameLossPercent";
        public const String m_FrameLossTxToRxFrame1024 = "frameSize5FrameLossPercent";
        public const String m_FrameLossTxToRxFrame1280 = "frameSize6FrameLossPercent";
        public const String m_FrameLossTxToRxFrame1518 = "frameSize7FrameLossPercent";
        public const String m_FrameLossVerdict = "frameLossVerdict";
        public const String m_FrameLossVerdictRtoL = "";

        /// <summary>
        /// The latency group is the only one with a mode key. The literal texts
        /// m_latencyModeCutThrough and m_latencyModeStoreForward at the end of the class sit beside
        /// it.
        /// </summary>
        public const String m_LatencyDirection = "latencyDirection";
        public const String m_LatencyDuration = "latencyDuration";
        public const String m_LatencyMeasurementUnit = "";
        public const String m_LatencyMode = "latencyMode";

        public const String m_LatencyMaxRate = "latencyMaxRatePercent";

        public const String m_LatencyStatus = "latencyStatus";
        public const String m_LatencyTestTime = "latencyTestTimeSeconds";
        public const String m_LatencyThreshold = "latencyThresholdMs";
        /// <summary>
        /// Latency has two keys per frame size, a value key and a status key. For example, the 128
        /// members map to "frameSize2LatencySeconds" and "frameSize2LatencyStatusSeconds".
        /// </summary>
        public const String m_LatencyTxToRxFrame64 = "frameSize1LatencySeconds";
        public const String m_LatencyTxToRxFrame128 = "frameSize2LatencySeconds";
        public const String m_LatencyTxToRxFrame256 = "frameSize3LatencySeconds";
        public const String m_LatencyTxToRxFrame512 = "frameSize4LatencySeconds";
        public const String m_LatencyTxToRxFrame1024 = "frameSize5LatencySeconds";
        public const String m_LatencyTxToRxFrame1280 = "frameSize6LatencySeconds";
        public const String m_LatencyTxToRxFrame1518 = "frameSize7LatencySeconds";
        public const String m_LatencyTxToRxFrame64Status = "frameSize1LatencyStatusSeconds";
        public const String m_LatencyTxToRxFrame128Status = "frameSize2LatencyStatusSeconds";
        public const String m_LatencyTxToRxFrame256Status = "frameSize3LatencyStatusSeconds";
        public const String m_LatencyTxToRxFrame512Status = "frameSize4LatencyStatusSeconds";
        public const String m_LatencyTxToRxFrame1024Status = "frameSize5LatencyStatusSeconds";
        public const String m_LatencyTxToRxFrame1280Status = "frameSize6LatencyStatusSeconds";
        public const String m_LatencyTxToRxFrame1518Status = "frameSize7LatencyStatusSeconds";
        public const String m_LatencyVerdict = "latencyVerdict";
        public const String m_LatencyVerdictRtoL = "";

        /// <summary>
        /// This key and m_BacktoBackTestTime use the backToBack prefix, although they are declared
        /// apart from the back-to-back group above.
        /// </summary>
        public const String m_MaxBurstDuration = "backToBackMaxBurstDurationMs";

        public const String m_BacktoBackTestTime = "backToBackTestTimeSeconds";

        /// <summary>
        /// Keys for the identifiers of the two remote ends.
        /// </summary>
        public const String m_DtsRemoteId = "dtsRemoteId";
        public const String m_LoopbackRemoteId = "loopbackRemoteId";

        /// <summary>
        /// Stream addressing keys cover source and destination IP, MAC and UDP port, plus IPv6
        /// global and link-local addresses.
        /// </summary>
        public const String m_SrcIpAddress = "srcIPAddress";
        public const String m_SrcUdpPortStatus = "srcUDPPortStatus";
        public const String m_StrDestinationIpV6Address = "";
        public const String m_StrDestIpAddress = "streamDestIPAddress";
        public const String m_StrDestMacAddress = "streamDestMacAddress";
        public const String m_StrDestUdpPort = "streamDestUDPPort";
        public const String m_StrIPv6GlobalAddress = "globalIPv6Address";
        public const String m_StrIPv6LinkLocalAddress = "linkLocalIPv6Address";
        public const String m_StrSrcIpAddress = "streamSrcIPAddress";
        public const String m_StrSrcMacAddress = "streamSrcMacAddress";
        public const String m_StrSrcUdpPort = "streamSrcUDPPort";

        /// <summary>
        /// Throughput keys use Bps for the per-size values and Mbps for the threshold.
        /// </summary>
        public const String m_Throughputdirection = "throughputDirection";
        public const String m_ThroughputDuration = "throughputDuration";
        public const String m_Throughputlayer = "throughputLayer";
        public const String m_ThroughputMeasurementUnit = "";

        public const String m_ThroughputMaxRate = "throughputMaxRatePercent";

        public const String m_ThroughputStatus = "throughputStatus";
        public const String m_ThroughputTestTime = "throughputTestTimeSeconds";
        public const String m_ThroughputThreshold = "throughputThresholdMbps";
        /// <summary>
        /// Following the shared index rule, the 64 member maps to "frameSize1ThroughputBps".
        /// </summary>
        public const String m_ThroughputTxToRxFrame64 = "frameSize1ThroughputBps";
        public const String m_ThroughputTxToRxFrame128 = "frameSize2ThroughputBps";
        public const String m_ThroughputTxToRxFrame256 = "frameSize3ThroughputBps";
        public const String m_ThroughputTxToRxFrame512 = "frameSize4ThroughputBps";
        public const String m_ThroughputTxToRxFrame1024 = "frameSize5ThroughputBps";
        public const String m_ThroughputTxToRxFrame1280 = "frameSize6ThroughputBps";
        public const String m_ThroughputTxToRxFrame1518 = "frameSize7ThroughputBps";
        public const String m_ThroughputVerdict = "throughputVerdict";
        public const String m_ThroughputVerdictRtoL = "";

        /// <summary>
        /// Each test type has two keys that join "Verdict" and "Direction" in opposite orders.
        /// Their values differ, so both can exist side by side.
        /// </summary>
        public const String m_throughputVerdictDirection = "throughputVerdictDirection";
        public const String m_throughputDirectionVerdict = "throughputDirectionVerdict";

        /// <summary>
        /// The key text in this pair starts with "backtToBack", not the "backToBack" used in the
        /// other keys. Look these fields up through the constants rather than rebuilding the
        /// string.
        /// </summary>
        public const String m_backtToBackVerdictDirection = "backtToBackVerdictDirection";
        public const String m_backtToBackDirectionVerdict = "backtToBackDirectionVerdict";

        public const String m_frameLossVerdictDirection = "frameLossVerdictDirection";
        public const String m_frameLossDirectionVerdict = "frameLossDirectionVerdict";

        public const String m_latencyVerdictDirection = "latencyVerdictDirection";
        public const String m_latencyDirectionVerdict = "latencyDirectionVerdict";

        /// <summary>
        /// The frameSizeN keys use the same 1 to 7 index as the per-size result keys. So
        /// "frameSize3" and "frameSize3ThroughputBps" share index 3.
        /// </summary>
        public const String m_numberOfFrameSize = "numberOfFrameSize";
        public const String m_frameSize1 = "frameSize1";
        public const String m_frameSize2 = "frameSize2";
        public const String m_frameSize3 = "frameSize3";
        public const String m_frameSize4 = "frameSize4";
        public const String m_frameSize5 = "frameSize5";
        public const String m_frameSize6 = "frameSize6";
        public const String m_frameSize7 = "frameSize7";

        /// <summary>
        /// m_testStatus is a field key, but m_passfailVerdictNone holds display text, not a key
        /// name.
        /// </summary>
        public const String m_testStatus = "testStatus";
        public const String m_passfailVerdictNone = "Not available";

        /// <summary>
        /// These hold literal mode text, not key names. Their casing differs ("cut-through" in
        /// lower case, "Store-and-forward" capitalised), so an exact string comparison must match
        /// each one as written.
        /// </summary>
        public const String m_latencyModeCutThrough = "cut-through";
        public const String m_latencyModeStoreForward = "Store-and-forward";


    }

}
