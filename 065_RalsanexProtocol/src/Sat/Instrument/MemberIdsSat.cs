/*
 * String constants naming members of the SAT protocol interfaces. Each constant name joins a
 * group, such as GlobalStatisticTx or SingleServiceTestStatistic, with the member, while the value
 * keeps only the member part. Because these are const, their values are copied into calling code
 * at compile time, so changing one means rebuilding every assembly that uses it.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Sat.Instrument
{
	/// <summary>
	/// Contains the member ID unique identifier strings for the SAT protocol interfaces.
	/// </summary>
	public class MemberIdsSat
	{
		/// <summary>
		/// The group prefix is not part of the string, so the value alone must identify the member;
		/// all values in this class are distinct, and a new one should not repeat an existing
		/// value.
		/// </summary>
		public const string AllServicesAllPortsConfigurationNumberOfPreCirSteps = "NumberOfPreCirSteps";
		public const string AllServicesAllPortsConfigurationSingleServiceTestStepDuration = "SingleServiceTestStepDuration";
		public const string AllServicesAllPortsConfigurationAdd = "Add";
		public const string AllServicesAllPortsConfigurationDefault = "Default";
		public const string AllServicesAllPortsConfigurationDelete = "Delete";
		public const string AllServicesAllPortsConfigurationEdit = "Edit";
		/// <summary>
		/// There are seven numbered ramp steps, 1 to 7, each with its own constant; the ids are not
		/// built from an index, so an eighth step needs a new constant.
		/// </summary>
		public const string AllServicesAllPortsConfigurationRampStepBeforeCir1 = "RampStepBeforeCir1";
		public const string AllServicesAllPortsConfigurationRampStepBeforeCir2 = "RampStepBeforeCir2";
		public const string AllServicesAllPortsConfigurationRampStepBeforeCir3 = "RampStepBeforeCir3";
		public const string AllServicesAllPortsConfigurationRampStepBeforeCir4 = "RampStepBeforeCir4";
		public const string AllServicesAllPortsConfigurationRampStepBeforeCir5 = "RampStepBeforeCir5";
		public const string AllServicesAllPortsConfigurationRampStepBeforeCir6 = "RampStepBeforeCir6";
		public const string AllServicesAllPortsConfigurationRampStepBeforeCir7 = "RampStepBeforeCir7";
		/// <summary>
		/// Where the constant name contains Get, the value drops it:
		/// AllServicesAllPortsConfigurationGetPreCirStepValue maps to "PreCirStepValue", and the
		/// bandwidth and per-port constants follow the same pattern.
		/// </summary>
		public const string AllServicesAllPortsConfigurationGetPreCirStepValue = "PreCirStepValue";
		public const string BandwidthsStatisticGetTotalAvailableBandwidth = "TotalAvailableBandwidth";
		public const string BandwidthsStatisticGetTotalEnabledBandwidth = "TotalEnabledBandwidth";
		public const string GlobalConfigurationSingleServiceTestStatus = "SingleServiceTestStatus";
		public const string GlobalConfigurationMultiServiceTestStatus = "MultiServiceTestStatus";
		public const string GlobalConfigurationDirectionCouplingStatus = "DirectionCouplingStatus";
		public const string GlobalStatisticRxGlobalVerdict = "GlobalVerdict";
		/// <summary>
		/// These six GlobalStatisticTx values match the property names of SatGlobalStatisticTx, for
		/// example "CurrentService" and CurrentService, so an id and its property line up by name.
		/// </summary>
		public const string GlobalStatisticTxCurrentService = "CurrentService";
		public const string GlobalStatisticTxCurrentStep = "CurrentStep";
		public const string GlobalStatisticTxCurrentSubTest = "CurrentSubTest";
		public const string GlobalStatisticTxGlobalStatus = "GlobalStatus";
		public const string GlobalStatisticTxSingleServiceTestCompletionStatus = "SingleServiceTestCompletionStatus";
		public const string GlobalStatisticTxMultiServiceTestCompletionStatus = "MultiServiceTestCompletionStatus";
		public const string MultiServiceConfigurationTestDuration = "TestDuration";
		public const string PerServiceAllPortsConfigurationEirStatus = "EirStatus";
		public const string PerServiceAllPortsConfigurationServiceEnable = "ServiceEnable";
		public const string PerServicePerPortConfigurationGetEirValue = "EirValue";
		public const string PerServicePerPortConfigurationGetSingleServiceTestOvershoot = "SingleServiceTestOvershoot";
		public const string SingleServiceTestStatisticFrameLossPercentage = "FrameLossPercentage";
		public const string SingleServiceTestStatisticAverageFrameLossPercentage = "AverageFrameLossPercentage";
		public const string SingleServiceTestStatisticFrameLossPercentageVerdict = "FrameLossPercentageVerdict";
		public const string SingleServiceTestStatisticAverageFrameLossPercentageStatus = "AverageFrameLossPercentageStatus";
		public const string SingleServiceTestStatisticMaximumJitter = "MaximumJitter";
		public const string SingleServiceTestStatisticMaximumJitterVerdict = "MaximumJitterVerdict";
		public const string SingleServiceTestStatisticMaximumJitterStatus = "MaximumJitterStatus";
		public const string SingleServiceTestStatisticMaximumLatency = "MaximumLatency";
		public const string SingleServiceTestStatisticMaximumLatencyVerdict = "MaximumLatencyVerdict";
		public const string SingleServiceTestStatisticMaximumLatencyStatus = "MaximumLatencyStatus";
		public const string SingleServiceTestStatisticAverageThroughput = "AverageThroughput";
		public const string SingleServiceTestStatisticAverageThroughputVerdict = "AverageThroughputVerdict";
		public const string SingleServiceTestStatisticMaximumThroughput = "MaximumThroughput";
		public const string SingleServiceTestStatisticMaximumThroughputVerdict = "MaximumThroughputVerdict";
		/// <summary>
		/// "Service" and "Step" are short, generic values that stay distinct from "CurrentService"
		/// and "CurrentStep" in the Tx group; keep them distinct if either set is renamed.
		/// </summary>
		public const string SingleServiceTestStatisticService = "Service";
		public const string SingleServiceTestStatisticSlaVerdict = "SlaVerdict";
		public const string SingleServiceTestStatisticStep = "Step";
		/// <summary>
		/// These two constants have no group prefix, so each constant name equals its value.
		/// </summary>
		public const string SatSubTest1Verdict = "SatSubTest1Verdict";
		public const string SatSubTest2Verdict = "SatSubTest2Verdict";
  }
}
