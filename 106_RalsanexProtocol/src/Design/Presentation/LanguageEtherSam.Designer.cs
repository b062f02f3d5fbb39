#pragma warning disable 1591

namespace Ralsanex.Protocol.Design.Presentation {
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la recherche des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, telle que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [StringTableAttribute("EtherSam")]
    public class LanguageEtherSam {
        public static readonly string ID = "EtherSam";

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageEtherSam() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.EtherSAM.Language.LanguageEtherSam", typeof(LanguageEtherSam).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        public static string Design_Common_Bytes {
            get {
                return ResourceManager.GetString("Design.Common.Bytes", resourceCulture);
            }
        }

        public static string EtherSam_AddStep {
            get {
                return ResourceManager.GetString("EtherSam.AddStep", resourceCulture);
            }
        }
        public static string EtherSam_Average {
            get {
                return ResourceManager.GetString("EtherSam.Average", resourceCulture);
            }
        }
        public static string EtherSam_AverageThroughput {
            get {
                return ResourceManager.GetString("EtherSam.AverageThroughput", resourceCulture);
            }
        }
        public static string EtherSam_AvgThroughputHeader {
            get {
                return ResourceManager.GetString("EtherSam.AvgThroughputHeader", resourceCulture);
            }
        }
        public static string EtherSam_CIR {
            get {
                return ResourceManager.GetString("EtherSam.CIR", resourceCulture);
            }
        }
        public static string EtherSam_CIRPercentage {
            get {
                return ResourceManager.GetString("EtherSam.CIRPercentage", resourceCulture);
            }
        }
        public static string EtherSam_CommitedSteps {
            get {
                return ResourceManager.GetString("EtherSam.CommitedSteps", resourceCulture);
            }
        }
        public static string EtherSam_Completed {
            get {
                return ResourceManager.GetString("EtherSam.Completed", resourceCulture);
            }
        }
        public static string EtherSam_CopyService {
            get {
                return ResourceManager.GetString("EtherSam.CopyService", resourceCulture);
            }
        }
        public static string EtherSam_CopyServiceLabel {
            get {
                return ResourceManager.GetString("EtherSam.CopyServiceLabel", resourceCulture);
            }
        }
        public static string EtherSam_Count {
            get {
                return ResourceManager.GetString("EtherSam.Count", resourceCulture);
            }
        }
        public static string EtherSam_Data {
            get {
                return ResourceManager.GetString("EtherSam.Data", resourceCulture);
            }
        }
        public static string EtherSam_DataTransfer {
            get {
                return ResourceManager.GetString("EtherSam.DataTransfer", resourceCulture);
            }
        }
        public static string EtherSam_Defaults {
            get {
                return ResourceManager.GetString("EtherSam.Defaults", resourceCulture);
            }
        }
        public static string EtherSam_Delete {
            get {
                return ResourceManager.GetString("EtherSam.Delete", resourceCulture);
            }
        }
        public static string EtherSam_DeleteStep {
            get {
                return ResourceManager.GetString("EtherSam.DeleteStep", resourceCulture);
            }
        }
        public static string EtherSam_Details {
            get {
                return ResourceManager.GetString("EtherSam.Details", resourceCulture);
            }
        }
        public static string EtherSam_DirectionCoupling {
            get {
                return ResourceManager.GetString("EtherSam.DirectionCoupling", resourceCulture);
            }
        }
        public static string EtherSam_DirectionHeader {
            get {
                return ResourceManager.GetString("EtherSam.DirectionHeader", resourceCulture);
            }
        }
        public static string EtherSam_DTS {
            get {
                return ResourceManager.GetString("EtherSam.DTS", resourceCulture);
            }
        }
        public static string EtherSam_DTS_Message {
            get {
                return ResourceManager.GetString("EtherSam.DTS.Message", resourceCulture);
            }
        }
        public static string EtherSam_DTS_Message_Title {
            get {
                return ResourceManager.GetString("EtherSam.DTS.Message.Title", resourceCulture);
            }
        }
        public static string EtherSam_DTSConfigurationWaitMessage {
            get {
                return ResourceManager.GetString("EtherSam.DTSConfigurationWaitMessage", resourceCulture);
            }
        }
        public static string EtherSam_DTSconnectionfailed {
            get {
                return ResourceManager.GetString("EtherSam.DTSconnectionfailed", resourceCulture);
            }
        }
        public static string EtherSam_DTSDisableConfigurationWaitMessage {
            get {
                return ResourceManager.GetString("EtherSam.DTSDisableConfigurationWaitMessage", resourceCulture);
            }
        }
        public static string EtherSam_Duration {
            get {
                return ResourceManager.GetString("EtherSam.Duration", resourceCulture);
            }
        }
        public static string EtherSam_DynamicRamp {
            get {
                return ResourceManager.GetString("EtherSam.DynamicRamp", resourceCulture);
            }
        }
        public static string EtherSam_EIR {
            get {
                return ResourceManager.GetString("EtherSam.EIR", resourceCulture);
            }
        }
        public static string EtherSam_EIRStatus {
            get {
                return ResourceManager.GetString("EtherSam.EIRStatus", resourceCulture);
            }
        }
        public static string EtherSam_EndOfRamp {
            get {
                return ResourceManager.GetString("EtherSam.EndOfRamp", resourceCulture);
            }
        }
        public static string EtherSam_Estimate {
            get {
                return ResourceManager.GetString("EtherSam.Estimate", resourceCulture);
            }
        }
        public static string EtherSam_EstimateHeader {
            get {
                return ResourceManager.GetString("EtherSam.EstimateHeader", resourceCulture);
            }
        }
        public static string EtherSam_ExcessSteps {
            get {
                return ResourceManager.GetString("EtherSam.ExcessSteps", resourceCulture);
            }
        }
        public static string EtherSam_Fail {
            get {
                return ResourceManager.GetString("EtherSam.Fail", resourceCulture);
            }
        }
        public static string EtherSam_FlossOOSeq {
            get {
                return ResourceManager.GetString("EtherSam.FlossOOSeq", resourceCulture);
            }
        }
        public static string EtherSam_FLossOOSeqResultPage {
            get {
                return ResourceManager.GetString("EtherSam.FLossOOSeqResultPage", resourceCulture);
            }
        }
        public static string EtherSam_FrameLoss {
            get {
                return ResourceManager.GetString("EtherSam.FrameLoss", resourceCulture);
            }
        }
        public static string EtherSam_FrameLossHeader {
            get {
                return ResourceManager.GetString("EtherSam.FrameLossHeader", resourceCulture);
            }
        }
        public static string EtherSam_FrameLossPercentage {
            get {
                return ResourceManager.GetString("EtherSam.FrameLossPercentage", resourceCulture);
            }
        }
        public static string EtherSam_FrameLossStatus {
            get {
                return ResourceManager.GetString("EtherSam.FrameLossStatus", resourceCulture);
            }
        }
        public static string EtherSam_FrameRate {
            get {
                return ResourceManager.GetString("EtherSam.FrameRate", resourceCulture);
            }
        }
        public static string EtherSam_Global {
            get {
                return ResourceManager.GetString("EtherSam.Global", resourceCulture);
            }
        }
        public static string EtherSam_GlobalTestDurationEstimate {
            get {
                return ResourceManager.GetString("EtherSam.GlobalTestDurationEstimate", resourceCulture);
            }
        }
        public static string EtherSam_Informational {
            get {
                return ResourceManager.GetString("EtherSam.Informational", resourceCulture);
            }
        }
        public static string EtherSam_InvalidConfiguration {
            get {
                return ResourceManager.GetString("EtherSam.InvalidConfiguration", resourceCulture);
            }
        }
        public static string EtherSam_Jitter {
            get {
                return ResourceManager.GetString("EtherSam.Jitter", resourceCulture);
            }
        }
        public static string EtherSam_kpisHeader {
            get {
                return ResourceManager.GetString("EtherSam.kpisHeader", resourceCulture);
            }
        }
        public static string EtherSam_KPISResultPage {
            get {
                return ResourceManager.GetString("EtherSam.KPISResultPage", resourceCulture);
            }
        }
        public static string EtherSam_Latency {
            get {
                return ResourceManager.GetString("EtherSam.Latency", resourceCulture);
            }
        }
        public static string EtherSam_Less15Microsecond {
            get {
                return ResourceManager.GetString("EtherSam.Less15Microsecond", resourceCulture);
            }
        }
        public static string EtherSam_LinkdownAlarm {
            get {
                return ResourceManager.GetString("EtherSam.LinkdownAlarm", resourceCulture);
            }
        }
        public static string EtherSam_LocaltoRemote {
            get {
                return ResourceManager.GetString("EtherSam.LocaltoRemote", resourceCulture);
            }
        }
        public static string EtherSam_LOSAlarm {
            get {
                return ResourceManager.GetString("EtherSam.LOSAlarm", resourceCulture);
            }
        }
        public static string EtherSam_MaxHeader {
            get {
                return ResourceManager.GetString("EtherSam.MaxHeader", resourceCulture);
            }
        }
        public static string EtherSam_Maximum {
            get {
                return ResourceManager.GetString("EtherSam.Maximum", resourceCulture);
            }
        }
        public static string EtherSam_MaxJitter {
            get {
                return ResourceManager.GetString("EtherSam.MaxJitter", resourceCulture);
            }
        }
        public static string EtherSam_MaxJitterHeader {
            get {
                return ResourceManager.GetString("EtherSam.MaxJitterHeader", resourceCulture);
            }
        }
        public static string EtherSam_MaxJitterStatus {
            get {
                return ResourceManager.GetString("EtherSam.MaxJitterStatus", resourceCulture);
            }
        }
        public static string EtherSam_MaxLatency {
            get {
                return ResourceManager.GetString("EtherSam.MaxLatency", resourceCulture);
            }
        }
        public static string EtherSam_MaxLatencyStatus {
            get {
                return ResourceManager.GetString("EtherSam.MaxLatencyStatus", resourceCulture);
            }
        }
        public static string EtherSam_MaxRTL {
            get {
                return ResourceManager.GetString("EtherSam.MaxRTL", resourceCulture);
            }
        }
        public static string EtherSam_MaxThroughput {
            get {
                return ResourceManager.GetString("EtherSam.MaxThroughput", resourceCulture);
            }
        }
        public static string EtherSam_Mbit_s {
            get {
                return ResourceManager.GetString("EtherSam.Mbit/s", resourceCulture);
            }
        }
        public static string EtherSam_Metrics {
            get {
                return ResourceManager.GetString("EtherSam.Metrics", resourceCulture);
            }
        }
        public static string EtherSam_MinHeader {
            get {
                return ResourceManager.GetString("EtherSam.MinHeader", resourceCulture);
            }
        }
        public static string EtherSam_Minimum {
            get {
                return ResourceManager.GetString("EtherSam.Minimum", resourceCulture);
            }
        }
        public static string EtherSam_NetworkConfig {
            get {
                return ResourceManager.GetString("EtherSam.NetworkConfig", resourceCulture);
            }
        }
        public static string EtherSam_NoTestEnabled {
            get {
                return ResourceManager.GetString("EtherSam.NoTestEnabled", resourceCulture);
            }
        }
        public static string EtherSam_NumberOfCalls {
            get {
                return ResourceManager.GetString("EtherSam.NumberOfCalls", resourceCulture);
            }
        }
        public static string EtherSam_NumberOfChannels {
            get {
                return ResourceManager.GetString("EtherSam.NumberOfChannels", resourceCulture);
            }
        }
        public static string EtherSam_OutOfSequence {
            get {
                return ResourceManager.GetString("EtherSam.OutOfSequence", resourceCulture);
            }
        }
        public static string EtherSam_Overshoot {
            get {
                return ResourceManager.GetString("EtherSam.Overshoot", resourceCulture);
            }
        }
        public static string EtherSam_Pass {
            get {
                return ResourceManager.GetString("EtherSam.Pass", resourceCulture);
            }
        }
        public static string EtherSam_PassFailVerdict {
            get {
                return ResourceManager.GetString("EtherSam.PassFailVerdict", resourceCulture);
            }
        }
        public static string EtherSam_Ramp {
            get {
                return ResourceManager.GetString("EtherSam.Ramp", resourceCulture);
            }
        }
        public static string EtherSam_RampDuration {
            get {
                return ResourceManager.GetString("EtherSam.RampDuration", resourceCulture);
            }
        }
        public static string EtherSam_RampSetupPage {
            get {
                return ResourceManager.GetString("EtherSam.RampSetupPage", resourceCulture);
            }
        }
        public static string EtherSam_Rate {
            get {
                return ResourceManager.GetString("EtherSam.Rate", resourceCulture);
            }
        }
        public static string EtherSam_RemotetoLocal {
            get {
                return ResourceManager.GetString("EtherSam.RemotetoLocal", resourceCulture);
            }
        }
        public static string EtherSam_RestoreEtherSAMDefaults {
            get {
                return ResourceManager.GetString("EtherSam.RestoreEtherSAMDefaults", resourceCulture);
            }
        }
        public static string EtherSam_RestoreEtherSAMDefaults_Message {
            get {
                return ResourceManager.GetString("EtherSam.RestoreEtherSAMDefaults.Message", resourceCulture);
            }
        }
        public static string EtherSam_RestoreEtherSAMDefaults_Title {
            get {
                return ResourceManager.GetString("EtherSam.RestoreEtherSAMDefaults.Title", resourceCulture);
            }
        }
        public static string EtherSam_RTLHeader {
            get {
                return ResourceManager.GetString("EtherSam.RTLHeader", resourceCulture);
            }
        }
        public static string EtherSam_Running {
            get {
                return ResourceManager.GetString("EtherSam.Running", resourceCulture);
            }
        }
        public static string EtherSam_RxFrameCount {
            get {
                return ResourceManager.GetString("EtherSam.RxFrameCount", resourceCulture);
            }
        }
        public static string EtherSam_RxRate {
            get {
                return ResourceManager.GetString("EtherSam.RxRate", resourceCulture);
            }
        }
        public static string EtherSam_SatStep {
            get {
                return ResourceManager.GetString("EtherSam.SatStep", resourceCulture);
            }
        }
        public static string EtherSam_Seconds {
            get {
                return ResourceManager.GetString("EtherSam.Seconds", resourceCulture);
            }
        }
        public static string EtherSam_SecondsperService {
            get {
                return ResourceManager.GetString("EtherSam.SecondsperService", resourceCulture);
            }
        }
        public static string EtherSam_Service {
            get {
                return ResourceManager.GetString("EtherSam.Service", resourceCulture);
            }
        }
        public static string EtherSam_ServiceConfigTestResultPage {
            get {
                return ResourceManager.GetString("EtherSam.ServiceConfigTestResultPage", resourceCulture);
            }
        }
        public static string EtherSam_ServiceLabel {
            get {
                return ResourceManager.GetString("EtherSam.ServiceLabel", resourceCulture);
            }
        }
        public static string EtherSam_ServiceName {
            get {
                return ResourceManager.GetString("EtherSam.ServiceName", resourceCulture);
            }
        }
        public static string EtherSam_ServiceNameColumnHeader {
            get {
                return ResourceManager.GetString("EtherSam.ServiceNameColumnHeader", resourceCulture);
            }
        }
        public static string EtherSam_ServicePerformanceTestResultPage {
            get {
                return ResourceManager.GetString("EtherSam.ServicePerformanceTestResultPage", resourceCulture);
            }
        }
        public static string EtherSam_ServiceProfileSetupPage {
            get {
                return ResourceManager.GetString("EtherSam.ServiceProfileSetupPage", resourceCulture);
            }
        }
        public static string EtherSam_Services {
            get {
                return ResourceManager.GetString("EtherSam.Services", resourceCulture);
            }
        }
        public static string EtherSam_ServicesDuration {
            get {
                return ResourceManager.GetString("EtherSam.ServicesDuration", resourceCulture);
            }
        }
        public static string EtherSam_ServicesSetupPage {
            get {
                return ResourceManager.GetString("EtherSam.ServicesSetupPage", resourceCulture);
            }
        }
        public static string EtherSam_ServiceVerdictHeader {
            get {
                return ResourceManager.GetString("EtherSam.ServiceVerdictHeader", resourceCulture);
            }
        }
        public static string EtherSam_SLAParameters {
            get {
                return ResourceManager.GetString("EtherSam.SLAParameters", resourceCulture);
            }
        }
        public static string EtherSam_SLAVerdictHeader {
            get {
                return ResourceManager.GetString("EtherSam.SLAVerdictHeader", resourceCulture);
            }
        }
        public static string EtherSam_SlaVerified {
            get {
                return ResourceManager.GetString("EtherSam.SlaVerified", resourceCulture);
            }
        }
        public static string EtherSam_StatisticsResultPage {
            get {
                return ResourceManager.GetString("EtherSam.StatisticsResultPage", resourceCulture);
            }
        }
        public static string EtherSam_Status_NotMeasurable {
            get {
                return ResourceManager.GetString("EtherSam.Status.NotMeasurable", resourceCulture);
            }
        }
        public static string EtherSam_Step {
            get {
                return ResourceManager.GetString("EtherSam.Step", resourceCulture);
            }
        }
        public static string EtherSam_StepTime {
            get {
                return ResourceManager.GetString("EtherSam.StepTime", resourceCulture);
            }
        }
        public static string EtherSam_StepValue {
            get {
                return ResourceManager.GetString("EtherSam.StepValue", resourceCulture);
            }
        }
        public static string EtherSam_StepValues {
            get {
                return ResourceManager.GetString("EtherSam.StepValues", resourceCulture);
            }
        }
        public static string EtherSam_StepVerdict {
            get {
                return ResourceManager.GetString("EtherSam.StepVerdict", resourceCulture);
            }
        }
        public static string EtherSam_Stopped {
            get {
                return ResourceManager.GetString("EtherSam.Stopped", resourceCulture);
            }
        }
        public static string EtherSam_SubTest1ResultDetails {
            get {
                return ResourceManager.GetString("EtherSam.SubTest1ResultDetails", resourceCulture);
            }
        }
        public static string EtherSam_SubTest1ResultSummary {
            get {
                return ResourceManager.GetString("EtherSam.SubTest1ResultSummary", resourceCulture);
            }
        }
        public static string EtherSam_Subtest2KPIS {
            get {
                return ResourceManager.GetString("EtherSam.Subtest2KPIS", resourceCulture);
            }
        }
        public static string EtherSam_SubTest2ResultDetails {
            get {
                return ResourceManager.GetString("EtherSam.SubTest2ResultDetails", resourceCulture);
            }
        }
        public static string EtherSam_SubTest2ResultDetailsFLossOOSeq {
            get {
                return ResourceManager.GetString("EtherSam.SubTest2ResultDetailsFLossOOSeq", resourceCulture);
            }
        }
        public static string EtherSam_SubTest2ResultDetailsKPIS {
            get {
                return ResourceManager.GetString("EtherSam.SubTest2ResultDetailsKPIS", resourceCulture);
            }
        }
        public static string EtherSam_SubTest2ResultSummary {
            get {
                return ResourceManager.GetString("EtherSam.SubTest2ResultSummary", resourceCulture);
            }
        }
        public static string EtherSam_Subtest2Summary {
            get {
                return ResourceManager.GetString("EtherSam.Subtest2Summary", resourceCulture);
            }
        }
        public static string EtherSam_SubtestDisabled {
            get {
                return ResourceManager.GetString("EtherSam.SubtestDisabled", resourceCulture);
            }
        }
        public static string EtherSam_SubtestDuration {
            get {
                return ResourceManager.GetString("EtherSam.SubtestDuration", resourceCulture);
            }
        }
        public static string EtherSam_Subtests {
            get {
                return ResourceManager.GetString("EtherSam.Subtests", resourceCulture);
            }
        }
        public static string EtherSam_Subtests1Summary {
            get {
                return ResourceManager.GetString("EtherSam.Subtests1Summary", resourceCulture);
            }
        }
        public static string EtherSam_SummaryResultPage {
            get {
                return ResourceManager.GetString("EtherSam.SummaryResultPage", resourceCulture);
            }
        }
        public static string EtherSam_TestDuration {
            get {
                return ResourceManager.GetString("EtherSam.TestDuration", resourceCulture);
            }
        }
        public static string EtherSam_Throughput {
            get {
                return ResourceManager.GetString("EtherSam.Throughput", resourceCulture);
            }
        }
        public static string EtherSam_ThroughputHeader {
            get {
                return ResourceManager.GetString("EtherSam.ThroughputHeader", resourceCulture);
            }
        }
        public static string EtherSam_Timeoutduringexecution {
            get {
                return ResourceManager.GetString("EtherSam.Timeoutduringexecution", resourceCulture);
            }
        }
        public static string EtherSam_TitleService1 {
            get {
                return ResourceManager.GetString("EtherSam.TitleService1", resourceCulture);
            }
        }
        public static string EtherSam_TitleService2 {
            get {
                return ResourceManager.GetString("EtherSam.TitleService2", resourceCulture);
            }
        }
        public static string EtherSam_TrafficResultPage {
            get {
                return ResourceManager.GetString("EtherSam.TrafficResultPage", resourceCulture);
            }
        }
        public static string EtherSam_Unresolvedaddresses {
            get {
                return ResourceManager.GetString("EtherSam.Unresolvedaddresses", resourceCulture);
            }
        }
        public static string EtherSam_ValuePercentageCIR {
            get {
                return ResourceManager.GetString("EtherSam.ValuePercentageCIR", resourceCulture);
            }
        }
        public static string EtherSam_Video {
            get {
                return ResourceManager.GetString("EtherSam.Video", resourceCulture);
            }
        }
        public static string EtherSam_Video_CodecIptvHdtvMpeg2 {
            get {
                return ResourceManager.GetString("EtherSam.Video.CodecIptvHdtvMpeg2", resourceCulture);
            }
        }
        public static string EtherSam_Video_CodecIptvHdtvMpeg4 {
            get {
                return ResourceManager.GetString("EtherSam.Video.CodecIptvHdtvMpeg4", resourceCulture);
            }
        }
        public static string EtherSam_Video_CodecIptvSdtvMpeg2 {
            get {
                return ResourceManager.GetString("EtherSam.Video.CodecIptvSdtvMpeg2", resourceCulture);
            }
        }
        public static string EtherSam_VideoCIR {
            get {
                return ResourceManager.GetString("EtherSam.VideoCIR", resourceCulture);
            }
        }
        public static string EtherSam_VideoCode {
            get {
                return ResourceManager.GetString("EtherSam.VideoCode", resourceCulture);
            }
        }
        public static string EtherSam_VideoCodec {
            get {
                return ResourceManager.GetString("EtherSam.VideoCodec", resourceCulture);
            }
        }
        public static string EtherSam_Voice {
            get {
                return ResourceManager.GetString("EtherSam.Voice", resourceCulture);
            }
        }
        public static string EtherSam_Voice_CodecVoIpG711 {
            get {
                return ResourceManager.GetString("EtherSam.Voice.CodecVoIpG711", resourceCulture);
            }
        }
        public static string EtherSam_Voice_CodecVoIpG7231 {
            get {
                return ResourceManager.GetString("EtherSam.Voice.CodecVoIpG7231", resourceCulture);
            }
        }
        public static string EtherSam_Voice_CodecVoIpG729 {
            get {
                return ResourceManager.GetString("EtherSam.Voice.CodecVoIpG729", resourceCulture);
            }
        }
        public static string EtherSam_VoiceCIR {
            get {
                return ResourceManager.GetString("EtherSam.VoiceCIR", resourceCulture);
            }
        }
        public static string EtherSam_VoiceCode {
            get {
                return ResourceManager.GetString("EtherSam.VoiceCode", resourceCulture);
            }
        }

        public static string Stream_FixedDataLinkFrameSize {
            get {
                return ResourceManager.GetString("Stream.FixedDataLinkFrameSize", resourceCulture);
            }
        }
        public static string Stream_FrameSize {
            get {
                return ResourceManager.GetString("Stream.FrameSize", resourceCulture);
            }
        }
        public static string Stream_FrameTransmission {
            get {
                return ResourceManager.GetString("Stream.FrameTransmission", resourceCulture);
            }
        }
        public static string Stream_RandomDataLinkFrameSize {
            get {
                return ResourceManager.GetString("Stream.RandomDataLinkFrameSize", resourceCulture);
            }
        }
        public static string Stream_TitleStream {
            get {
                return ResourceManager.GetString("Stream.TitleStream", resourceCulture);
            }
        }
        public static string Stream_TotalTXRate {
            get {
                return ResourceManager.GetString("Stream.TotalTXRate", resourceCulture);
            }
        }
        public static string Stream_TrafficStreamDataLinkLayer_TrafficStreamDataLinkLayerEthernetII {
            get {
                return ResourceManager.GetString("Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII", resourceCulture);
            }
        }
        public static string Stream_TrafficStreamDataLinkLayer_TrafficStreamDataLinkLayerEthernetIII {
            get {
                return ResourceManager.GetString("Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetIII", resourceCulture);
            }
        }
        public static string Stream_TrafficStreamDataLinkLayer_TrafficStreamDataLinkLayerEthernetIINoMac {
            get {
                return ResourceManager.GetString("Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetIINoMac", resourceCulture);
            }
        }
        public static string Stream_TrafficStreamDataLinkLayer_TrafficStreamDataLinkLayerEthernetVI {
            get {
                return ResourceManager.GetString("Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetVI", resourceCulture);
            }
        }
        public static string Stream_TrafficStreamDataLinkLayer_TrafficStreamDataLinkLayerMacInMacEthernetII {
            get {
                return ResourceManager.GetString("Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerMacInMacEthernetII", resourceCulture);
            }
        }
        public static string Stream_TrafficStreamProfileController_ProfileType {
            get {
                return ResourceManager.GetString("Stream.TrafficStreamProfileController.ProfileType", resourceCulture);
            }
        }
        public static string Stream_TrafficStreamProfileController_ProfileTypes_ProfileTypeDataStream {
            get {
                return ResourceManager.GetString("Stream.TrafficStreamProfileController.ProfileTypes.ProfileTypeDataStream", resourceCulture);
            }
        }
        public static string Stream_TrafficStreamProfileController_ProfileTypes_ProfileTypeVideoStream {
            get {
                return ResourceManager.GetString("Stream.TrafficStreamProfileController.ProfileTypes.ProfileTypeVideoStream", resourceCulture);
            }
        }
        public static string Stream_TrafficStreamProfileController_ProfileTypes_ProfileTypeVoiceStream {
            get {
                return ResourceManager.GetString("Stream.TrafficStreamProfileController.ProfileTypes.ProfileTypeVoiceStream", resourceCulture);
            }
        }
        public static string Stream_TrafficStreams_TrafficStreamIdentifier1 {
            get {
                return ResourceManager.GetString("Stream.TrafficStreams.TrafficStreamIdentifier1", resourceCulture);
            }
        }
        public static string Stream_TrafficStreams_TrafficStreamIdentifier10 {
            get {
                return ResourceManager.GetString("Stream.TrafficStreams.TrafficStreamIdentifier10", resourceCulture);
            }
        }
        public static string Stream_TrafficStreams_TrafficStreamIdentifier2 {
            get {
                return ResourceManager.GetString("Stream.TrafficStreams.TrafficStreamIdentifier2", resourceCulture);
            }
        }
        public static string Stream_TrafficStreams_TrafficStreamIdentifier3 {
            get {
                return ResourceManager.GetString("Stream.TrafficStreams.TrafficStreamIdentifier3", resourceCulture);
            }
        }
        public static string Stream_TrafficStreams_TrafficStreamIdentifier4 {
            get {
                return ResourceManager.GetString("Stream.TrafficStreams.TrafficStreamIdentifier4", resourceCulture);
            }
        }
        public static string Stream_TrafficStreams_TrafficStreamIdentifier5 {
            get {
                return ResourceManager.GetString("Stream.TrafficStreams.TrafficStreamIdentifier5", resourceCulture);
            }
        }
        public static string Stream_TrafficStreams_TrafficStreamIdentifier6 {
            get {
                return ResourceManager.GetString("Stream.TrafficStreams.TrafficStreamIdentifier6", resourceCulture);
            }
        }
        public static string Stream_TrafficStreams_TrafficStreamIdentifier7 {
            get {
                return ResourceManager.GetString("Stream.TrafficStreams.TrafficStreamIdentifier7", resourceCulture);
            }
        }
        public static string Stream_TrafficStreams_TrafficStreamIdentifier8 {
            get {
                return ResourceManager.GetString("Stream.TrafficStreams.TrafficStreamIdentifier8", resourceCulture);
            }
        }
        public static string Stream_TrafficStreams_TrafficStreamIdentifier9 {
            get {
                return ResourceManager.GetString("Stream.TrafficStreams.TrafficStreamIdentifier9", resourceCulture);
            }
        }
        public static string Stream_TXRate {
            get {
                return ResourceManager.GetString("Stream.TXRate", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
