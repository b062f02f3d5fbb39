using System.Runtime.InteropServices;

namespace Ralsanex.Kernos {
	/// <summary>
	/// Verdict of a measure or of one of its values against its thresholds. Stored as its int
	/// value, so members keep their numbers.
	/// </summary>
	[ComVisible(true)]
	public enum MeasureState {
		/// <summary>Not validated: no threshold applies.</summary>
		None = 0,
		Pass = 1,
		Fail = 2,
		/// <summary>Past the warning level, not past the fail level.</summary>
		Risk = 3,
		PassWithRisk = 4,
		FailWithRisk = 5,
		/// <summary>A value that needs no verdict of its own.</summary>
		Ok = 6,
		// States of the CD/PMD (Seda) measures and acquisitions.
		Passed = 7, Failed = 8, Warning = 9, Alarm = 10, Uncertain = 11, NotComputed = 12, Default = 13, Done = 14,
		FailSat = 15, FailBreak = 16, FailTimeout = 17, FailWavelength = 18, Failure = 19, Unknown = 20, OutOfMeasuredRange = 21,
		// Verdicts of the OTDR thresholds validators (216) and of its test fibers and power meter results.
		Good = 22, Marginal = 23, Out = 24, Incomplete = 25, Success = 26, Found = 27, NotTested = 28, Running = 29,
		ErrorHigh = 30, ErrorLow = 31, WarningHigh = 32, WarningLow = 33, Pass1550Armed = 34, Fail1550Armed = 35, Pass1625Armed = 36, Fail1625Armed = 37,
		// Verdicts of the ORL/FasTest measures (255): the threshold verdicts under their names there; the Active ones are a
		// verdict that is being shown, reported as the plain one.
		NotDefined = None, PassThreshold = Pass, FailThreshold = Fail, WarningThreshold = Risk, PassThresholdActive = 38, FailThresholdActive = 39,
		// States of the CD/PMD application model (096): a value over its upper or under its lower threshold, or no threshold
		// to apply; its report reads them as colours (Green pass, Red fail, Yellow over, Orange under).
		FailUpperThresh = 40, PassLowerThresh = 41, NotApplicable = 42,
		Green = Pass, Red = Fail, Yellow = FailUpperThresh, Orange = PassLowerThresh
	}
}
