/*
 * Gathers string identifiers for members of instrument interfaces, grouped by interface in
 * regions. Every constant's value is exactly its own name, so code can refer to a member through a
 * named constant instead of a literal string. Because these are const fields, their values are
 * copied into calling code when it is built, so changing one also needs those callers rebuilt.
 */
namespace Ralsanex.Protocol.Design.Instrument
{
	public class MemberIds
	{
		#region Alarm interface IDs
		/// <summary>
		/// Alarm interface IDs, covering alarm kinds, manual and automated error settings and the
		/// lists of burst injection modes and units.
		/// </summary>
		public const string AlarmAis					= "AlarmAis";
		public const string AlarmFrequency				= "AlarmFrequency";
		public const string AlarmLoc					= "AlarmLoc";
		public const string AlarmLof					= "AlarmLof";
		public const string AlarmLos					= "AlarmLos";
        /// <summary>
        /// Los is a separate identifier from AlarmLos above; the two strings differ, so they refer
        /// to different members.
        /// </summary>
        public const string Los                         = "Los";
		public const string AlarmType					= "AlarmType";
		public const string ManualErrorType				= "ManualErrorType";
		public const string AutomatedErrorType			= "AutomatedErrorType";
		public const string AlarmGenerationStatus		= "AlarmGenerationStatus";
		public const string AmountOfManualErrors		= "AmountOfManualErrors";
		public const string SendManualError				= "SendManualError";
		public const string AutomatedErrorRate			= "AutomatedErrorRate";
		public const string AutomatedErrorGenerationStatus  = "AutomatedErrorGenerationStatus";
		public const string AutomatedErrorContinuousModeStatus  = "AutomatedErrorContinuousModeStatus"; 
		public const string BurstInjectionModeList		= "BurstInjectionModeList";
		public const string BurstInjectionUnitList		= "BurstInjectionUnitList";
		#region Alarm burst ids
		/// <summary>
		/// The alarm burst IDs and the error burst IDs below come in matching sets of seven,
		/// differing only by the Alarm or Error prefix.
		/// </summary>
		public const string AlarmBurstType				= "AlarmBurstType";
		public const string AlarmBurstMode				= "AlarmBurstMode";
		public const string AlarmBurstDuration			= "AlarmBurstDuration";
		public const string AlarmBurstPeriod			= "AlarmBurstPeriod";
		public const string AlarmBurstStatus			= "AlarmBurstStatus";
		public const string AlarmBurstDurationUnit		= "AlarmBurstDurationUnit";
		public const string AlarmBurstPeriodUnit		= "AlarmBurstPeriodUnit";
		#endregion
		#region Error burst ids
		public const string ErrorBurstType				= "ErrorBurstType";
		public const string ErrorBurstMode				= "ErrorBurstMode";
		public const string ErrorBurstDuration			= "ErrorBurstDuration";
		public const string ErrorBurstPeriod			= "ErrorBurstPeriod";
		public const string ErrorBurstStatus			= "ErrorBurstStatus";
		public const string ErrorBurstDurationUnit		= "ErrorBurstDurationUnit";
		public const string ErrorBurstPeriodUnit		= "ErrorBurstPeriodUnit";
		#endregion
		#endregion

		#region Global rates interface IDs

		/// <summary>
		/// The global rates group holds just these two IDs.
		/// </summary>
		public const string Frames						= "Frames";
		public const string Seconds						= "Seconds";

		#endregion

		#region Handheld Agent interface IDs
		/// <summary>
		/// Handheld Agent IDs mix property names such as power levels and frequency offsets with
		/// unit-like names such as Meter, Feet, Bps and Ppm; since every value equals its member
		/// name, no two constants in the class carry the same string.
		/// </summary>
		public const string InputStatus					= "InputStatus";
		public const string OutputStatus				= "OutputStatus";
		public const string PowerLevel					= "PowerLevel";
		public const string LivePowerLevel				= "LivePowerLevel";
		public const string PowerLowWarningLevel		= "PowerLowWarningLevel";
		public const string PowerHighWarningLevel		= "PowerHighWarningLevel";
		public const string PowerHighAlarmLevel			= "PowerHighAlarmLevel";
		public const string PowerStatus					= "PowerStatus";
		public const string PowerThresholdValidity		= "PowerThresholdValidity";
		public const string NominalFrequency			= "NominalFrequency";
		public const string Frequency					= "Frequency";
		public const string FrequencyOffset				= "FrequencyOffset";
		public const string FrequencyPositiveOffset		= "FrequencyPositiveOffset";
		public const string FrequencyNegativeOffset		= "FrequencyNegativeOffset";
		public const string FrequencyOffsetStatus		= "FrequencyOffsetStatus";
		public const string Bps							= "Bps";
		public const string Ppm							= "Ppm";
		public const string FrequencyGenerationStatus	= "FrequencyGenerationStatus";
		public const string FrequencyOffsetAboveThreshold= "FrequencyOffsetAboveThreshold";
		public const string FrequencyOffsetBelowThreshold= "FrequencyOffsetBelowThreshold";
		public const string Framing						= "Framing";
		public const string ClockMode					= "ClockMode";
		public const string Lbo							= "Lbo";
		public const string LineCoding					= "LineCoding";
		public const string TerminationMode				= "TerminationMode";
		public const string Length						= "Length";
		public const string Meter						= "Meter";
		public const string Feet						= "Feet";
		public const string Fps							= "Fps";
		public const string Ifg							= "Ifg";
		public const string Percent						= "Percent";
		public const string ValidationList				= "ValidationList";
		public const string List						= "List";
		public const string LoopbackMode				= "LoopbackMode";
		#endregion

		#region Line rates interface IDs

		/// <summary>
		/// Line rates IDs for the summary alarm, its history and masked forms, and a validity flag.
		/// </summary>
		public const string SummaryAlarm				= "SummaryAlarm";
		public const string SummaryAlarmHistory			= "SummaryAlarmHistory";
		public const string SummaryAlarmMasked			= "SummaryAlarmMasked";
		public const string ValidityFlag				= "ValidityFlag";

		#endregion
	}
}
