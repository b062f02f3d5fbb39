/*
 * Defines the string keys for the EtherSam test's MDF test summary parameters, along with the text
 * labels for the services ramp step types. All members shown are const strings. C# copies their
 * values into every caller at compile time, so any assembly that uses the public RampStepType
 * labels must be rebuilt when a label changes. The key class is internal and is reached only as
 * static constants through its class name. RampStepType is sealed and has only a private
 * constructor, so it can be neither instantiated nor derived from outside itself.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Protocol.Design.DataExtractor;

namespace Ralsanex.Protocol.Ethersam.DataExtractor
{
    /// <summary>
    /// Inherits from TestInformation and adds only constants. Callers refer to them by class name,
    /// for example EthersamTestMdfParameters.m_qosDirection.
    /// </summary>
    internal class EthersamTestMdfParameters: TestInformation
    {
        #region Mdf keys
        /// <summary>
        /// A field name and its key string are not always identical. m_dualTestSetEnable maps to
        /// "dualTestSetEnabled", so searching MDF files for the field name can miss the key.
        /// </summary>
        public const string m_srcUDPPortStatus = "srcUDPPortStatus";
        public const string m_dualTestSetEnable = "dualTestSetEnabled";
        public const string m_passFailVerdictEnable = "passFailVerdictEnabled";
        public const string m_rateUnit = "rateUnit";
        public const string m_netConfigTestEnable = "netConfigTestEnabled";
        /// <summary>
        /// The key carries a "Seconds" suffix that the field name lacks. The same holds for
        /// m_servicesTestDuration two lines below.
        /// </summary>
        public const string m_netConfigTestDuration = "netConfigTestDurationSeconds";
        public const string m_servicesTestEnable = "servicesTestEnabled";
        public const string m_servicesTestDuration = "servicesTestDurationSeconds";
        /// <summary>
        /// Ramp step keys. The step labels that go with them are defined as constants in
        /// RampStepType at the end of this file.
        /// </summary>
        public const string m_rampStepDuration = "rampStepDuration";
        public const string m_preCirStepNumber = "preCirStepNumber";
        public const string m_preCirStepIndex = "preCirStepIndex";
        public const string m_preCirStepValue = "preCirStepValue";

        /// <summary>
        /// Per-service keys start here. A value such as m_serviceFrameSize is written once for each
        /// service, not once per test.
        /// </summary>
        public const string m_remoteID = "remoteID";
        public const string m_serviceId = "serviceId";
        public const string m_maxLatencyMs = "maxLatencyMs";
        public const string m_serviceMaxLatencyStatus = "serviceMaxLatencyStatus";
        public const string m_framing = "framing";
        public const string m_serviceFrameSize = "serviceFrameSize";
        public const string m_frameSizeType = "frameSizeType";
        public const string m_serviceDirection = "serviceDirection";
        public const string m_serviceSrcIPAddress = "serviceSrcIPAddress";
        public const string m_serviceDstIPAddress = "serviceDstIPAddress";
        /// <summary>
        /// IPv6 destination, link-local and global address keys are kept separate from the IPv4
        /// source and destination keys above.
        /// </summary>
        public const string m_serviceDstIPv6Address = "serviceDstIPv6Address";
        public const string m_serviceLinkLocalIPv6Address = "serviceLinkLocalIPv6Address";
        public const string m_serviceGlobalIPv6Address = "serviceGlobalIPv6Address";
        public const string m_serviceSrcMacAddress = "serviceSrcMacAddress";
        public const string m_serviceDstMacAddress = "serviceDstMacAddress";
        /// <summary>
        /// Each satFlow rate or limit key is paired with a status key, for example
        /// m_satFlowServiceCIRMbps with m_serviceEIRStatus nearby. The paired key must be written
        /// alongside its value.
        /// </summary>
        public const string m_satFlowServiceEIRMbps = "satFlowServiceEIRMbps";
        public const string m_serviceEIRStatus = "serviceEIRStatus";
        public const string m_satFlowServiceCIRMbps = "satFlowServiceCIRMbps";
        public const string m_satFlowServiceMaxJitterMs = "satFlowServiceMaxJitterMs";
        public const string m_serviceMaxJitterStatus = "serviceMaxJitterStatus";
        public const string m_satFlowServiceFrameLossPercent = "satFlowServiceFrameLossPercent";
        public const string m_serviceFrameLossPercStatus = "serviceFrameLossPercStatus";
        public const string m_serviceSrcUdpPort = "serviceSrcUdpPort";
        public const string m_serviceDstUdpPort = "serviceDstUdpPort";

        /// <summary>
        /// The key string is "etherSAMTestStatus", not "testStatus", so it does not follow the
        /// field name.
        /// </summary>
        public const string m_testStatus = "etherSAMTestStatus";
        
        /// <summary>
        /// Keys from here down to m_servicesTestDetailsOOSRate share the servicesTest prefix. They
        /// split into Summary and Details keys, each with a PerDirection service ID and a Direction
        /// key for per-direction rows.
        /// </summary>
        public const string m_globalVerdict = "etherSAMGlobalVerdict";
        public const string m_servicesTestSummaryServiceID = "servicesTestSummaryServiceID";
        public const string m_servicesTestSummaryMaxRoundtripLatencyMs = "servicesTestSummaryMaxRoundtripLatencyMs";
        public const string m_servicesTestSummaryMaxRoundtripLatencyStatusMs = "servicesTestSummaryMaxRoundtripLatencyStatusMs";
        public const string m_servicesTestSummaryMaxRoundtripLatencyVerdict = "servicesTestSummaryMaxRoundtripLatencyVerdict";
        public const string m_servicesTestSummaryPerDirectionServiceID = "servicesTestSummaryPerDirectionServiceID";
        public const string m_servicesTestSummaryDirection = "servicesTestSummaryDirection";
        public const string m_servicesTestSummaryServiceVerdict = "servicesTestSummaryServiceVerdict";
        public const string m_servicesTestSummaryAverageThroughputValueMbps = "servicesTestSummaryAverageThroughputValueMbps";
        public const string m_servicesTestSummaryAverageThroughputVerdict = "servicesTestSummaryAverageThroughputVerdict";
        public const string m_servicesTestSummaryFrameLossValuePercent = "servicesTestSummaryFrameLossValuePercent";
        public const string m_servicesTestSummaryFrameLossVerdict = "servicesTestSummaryFrameLossVerdict";
        public const string m_servicesTestSummaryMaxJitterValueMs = "servicesTestSummaryMaxJitterValueMs";
        public const string m_servicesTestSummaryMaxJitterValueStatusMs = "servicesTestSummaryMaxJitterValueStatusMs";
        public const string m_servicesTestSummaryMaxJitterVerdict = "servicesTestSummaryMaxJitterVerdict";
        /// <summary>
        /// Details keys report average, minimum and maximum values together with verdicts. The
        /// summary keys above carry only one value and a verdict per metric.
        /// </summary>
        public const string m_servicesTestDetailsServiceID = "servicesTestDetailsServiceID";
        public const string m_servicesTestDetailsAverageRoundtripLatencyMs = "servicesTestDetailsAverageRoundtripLatencyMs";
        public const string m_servicesTestDetailsMinRoundtripLatencyMs = "servicesTestDetailsMinRoundtripLatencyMs";
        public const string m_servicesTestDetailsMaxRoundtripLatencyMs = "servicesTestDetailsMaxRoundtripLatencyMs";
        public const string m_servicesTestDetailsMaxRoundtripLatencyVerdict = "servicesTestDetailsMaxRoundtripLatencyVerdict";
        public const string m_servicesTestDetailsPerDirectionServiceID = "servicesTestDetailsPerDirectionServiceID";
        public const string m_servicesTestDetailsDirection = "servicesTestDetailsDirection";
        public const string m_servicesTestDetailsAverageThroughputMbps = "servicesTestDetailsAverageThroughputMbps";
        public const string m_servicesTestDetailsAverageThroughputVerdict = "servicesTestDetailsAverageThroughputVerdict";
        public const string m_servicesTestDetailsMinThroughputMbps = "servicesTestDetailsMinThroughputMbps";
        public const string m_servicesTestDetailsMaxThroughputMbps = "servicesTestDetailsMaxThroughputMbps";
        public const string m_servicesTestDetailsAverageJitterMs = "servicesTestDetailsAverageJitterMs";
        public const string m_servicesTestDetailsMinJitterMs = "servicesTestDetailsMinJitterMs";
        public const string m_servicesTestDetailsMaxJitterMs = "servicesTestDetailsMaxJitterMs";
        public const string m_servicesTestDetailsMaxJitterVerdict = "servicesTestDetailsMaxJitterVerdict";
        public const string m_servicesTestDetailsEstimateJitterMs = "servicesTestDetailsEstimateJitterMs";
        public const string m_servicesTestDetailsFrameLossVerdict = "servicesTestDetailsFrameLossVerdict";
        public const string m_servicesTestDetailsFrameLossCount = "servicesTestDetailsFrameLossCount";
        public const string m_servicesTestDetailsFrameLossRate = "servicesTestDetailsFrameLossRate";
        /// <summary>
        /// Out-of-sequence details use a verdict, a count and a rate, mirroring the three frame
        /// loss details keys just above.
        /// </summary>
        public const string m_servicesTestDetailsOOSVerdict = "servicesTestDetailsOOSVerdict";
        public const string m_servicesTestDetailsOOSCount = "servicesTestDetailsOOSCount";
        public const string m_servicesTestDetailsOOSRate = "servicesTestDetailsOOSRate";
        /// <summary>
        /// The netConfig summary keys follow the servicesTest summary pattern, except that
        /// throughput is reported as a maximum rather than an average.
        /// </summary>
        public const string m_netConfigSummaryServiceID = "netConfigSummaryServiceID";
        public const string m_netConfigSummaryMaxRoundtripLatencyMs = "netConfigSummaryMaxRoundtripLatencyMs";
        public const string m_netConfigSummaryMaxRoundtripLatencyStatusMs = "netConfigSummaryMaxRoundtripLatencyStatusMs";
        public const string m_netConfigSummaryMaxRoundtripLatencyVerdict = "netConfigSummaryMaxRoundtripLatencyVerdict";
        public const string m_netConfigSummaryPerDirectionServiceID = "netConfigSummaryPerDirectionServiceID";
        public const string m_netConfigSummaryDirection = "netConfigSummaryDirection";
        public const string m_netConfigSummaryServiceVerdict = "netConfigSummaryServiceVerdict";
        public const string m_netConfigSummaryMaxThroughputValueMbps = "netConfigSummaryMaxThroughputValueMbps";
        public const string m_netConfigSummaryMaxThroughputVerdict = "netConfigSummaryMaxThroughputVerdict";
        public const string m_netConfigSummaryFrameLossValuePercent = "netConfigSummaryFrameLossValuePercent";
        public const string m_netConfigSummaryFrameLossVerdict = "netConfigSummaryFrameLossVerdict";
        public const string m_netConfigSummaryMaxJitterValueMs = "netConfigSummaryMaxJitterValueMs";
        public const string m_netConfigSummaryMaxJitterValueStatusMs = "netConfigSummaryMaxJitterValueStatusMs";
        public const string m_netConfigSummaryMaxJitterVerdict = "netConfigSummaryMaxJitterVerdict";
        /// <summary>
        /// The netConfig details keys add a step and a Pre-CIR step index for each service and for
        /// each direction, so that one row can be told apart from another within a ramp.
        /// </summary>
        public const string m_netConfigDetailsServiceID = "netConfigDetailsServiceID";
        public const string m_netConfigDetailsStep = "netConfigDetailsStep";
        public const string m_netConfigDetailsPreCirStepIndex = "netConfigDetailsPreCirStepIndex";
        public const string m_netConfigDetailsRoundtripLatencyValueMs = "netConfigDetailsRoundtripLatencyValueMs";
        public const string m_netConfigDetailsRoundtripLatencyVerdict = "netConfigDetailsRoundtripLatencyVerdict";
        public const string m_netConfigDetailsPerDirectionServiceID = "netConfigDetailsPerDirectionServiceID";
        public const string m_netConfigDetailsDirection = "netConfigDetailsDirection";
        public const string m_netConfigDetailsPerDirectionStep = "netConfigDetailsPerDirectionStep";
        public const string m_netConfigDetailsPerDirectionPreCirStepIndex = "netConfigDetailsPerDirectionPreCirStepIndex";
        public const string m_netConfigDetailsVerdict = "netConfigDetailsVerdict";
        public const string m_netConfigDetailsAverageThroughputValueMbps = "netConfigDetailsAverageThroughputValueMbps";
        /// <summary>
        /// The key string matches the field name exactly, including the "Detailsp" spelling, so MDF
        /// lookups must use this exact text.
        /// </summary>
        public const string m_netConfigDetailspAverageThroughputValueVerdict = "netConfigDetailspAverageThroughputValueVerdict";
        public const string m_netConfigDetailsMaxJitterValueMs = "netConfigDetailsMaxJitterValueMs";
        public const string m_netConfigDetailsMaxJitterVerdict = "netConfigDetailsMaxJitterVerdict";
        public const string m_netConfigDetailsFrameLossValuePercent = "netConfigDetailsFrameLossValuePercent";
        public const string m_netConfigDetailsFrameLossVerdict = "netConfigDetailsFrameLossVerdict";

        /// <summary>
        /// Traffic statistics keys for frame type and frame size counts and percentages.
        /// </summary>
        public const string m_frameType = "frameType";
        public const string m_TrafficFrameStatisticsTXCount = "TrafficFrameStatisticsTXCount";
        public const string m_TrafficFrameStatisticsRXCount = "TrafficFrameStatisticsRXCount";
        public const string m_frameSize = "frameSize";
        public const string m_TrafficStatisticsFrameSizeRXCount = "TrafficStatisticsFrameSizeRXCount";
        public const string m_TrafficStatisticsFrameSizePercent = "TrafficStatisticsFrameSizePercent";
        /// <summary>
        /// Pause time keys carry an "Ms" unit suffix. The count keys that follow carry "Count".
        /// </summary>
        public const string m_maximumRXPauseTimeMs = "maximumRXPauseTimeMs";
        public const string m_totalRXPauseTimeMs = "totalRXPauseTimeMs";
        public const string m_pauseFramesRXCount = "pauseFramesRXCount";
        public const string m_abortFramesRXCount = "abortFramesRXCount";
        public const string m_totalRXCount = "totalRXCount";
        /// <summary>
        /// Used by EtherSamAlarmsDataExtractorSection. Its value is "qosFrameLossSeconds", and
        /// m_qosOoseqAlarm below maps to "qosOutOfSeqSeconds", so the field names do not match the
        /// keys.
        /// </summary>
        public const string m_qosFrameLossAlarm = "qosFrameLossSeconds";
        public const string m_qosOoseqAlarm = "qosOutOfSeqSeconds";
        public const string m_qosServiceID = "qosServiceID";
        /// <summary>
        /// Names the group that the alarms extractor clones once per enabled service and direction,
        /// then removes as a template. Changing this value changes which group is cloned and
        /// removed.
        /// </summary>
        public const string m_qosDirection = "qosDirection";
        #endregion

    }
    /// <summary>
    /// This class handle the MDF Services Ramp Step tag
    /// </summary>
    public sealed class RampStepType
    {
        /// <summary>
        /// Pre-CIR step type
        /// </summary>
        public const string PRE_CIR = "Pre-CIR step";

        /// <summary>
        /// Cir type
        /// </summary>
        public const string CIR = "CIR step";

        /// <summary>
        /// EIR Type
        /// </summary>
        public const string EIR = "EIR step";

        /// <summary>
        /// Overshoot type
        /// </summary>
        public const string OVERSHOOT = "Overshoot step";

        /// <summary>
        /// Class constructor
        /// </summary>
        private RampStepType()
        {
           
        }

    }

}
