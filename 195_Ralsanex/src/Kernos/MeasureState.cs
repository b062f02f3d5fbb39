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
		// Verdicts of the OTDR thresholds validators (216) and of its test fibers and power meter results. The power meter
		// validator joins Success or Fail with Warning and tests them as flags: Success has a bit no other member holds.
		Good = 22, Marginal = 23, Out = 24, Incomplete = 25, Success = 256, Found = 27, NotTested = 28, Running = 29,
		ErrorHigh = 30, ErrorLow = 31, WarningHigh = 32, WarningLow = 33, Pass1550Armed = 34, Fail1550Armed = 35, Pass1625Armed = 36, Fail1625Armed = 37,
		// Verdicts of the ORL measures (255) that are being shown, reported as the plain Pass or Fail.
		PassThresholdActive = 38, FailThresholdActive = 39,
		// States of the CD/PMD application model (096): a value over its upper or under its lower threshold, or no threshold
		// to apply.
		FailUpperThresh = 40, PassLowerThresh = 41, NotApplicable = 42,
		// States of the renderer's labels (238): a power meter reading that is steady.
		STABLE = 43,
		// Verdicts of the OLM model (207): per threshold (exceeded as a pre-warning, a warning or a fail, or not
		// applicable), per element (well, badly or very badly performed or failed, damaged, out of range), and globally.
		AboveMax = 44, BelowMin = 45, BadFailed = 46, BadPerformed = 47, VeryBadFailed = 48, VeryBadPerformed = 49, WellPerformed = 50,
		Critical = 51, Damaged = 52, ExceedThresholdFail = 53, ExceedThresholdNotApplicable = 54, ExceedThresholdPreWarning = 55,
		ExceedThresholdWarning = 56, FailRisk = 57, WarningRisk = 58, GlobalFail = 59, StatFail = 60, Hysteresis = 61, HysteresisFail = 62,
		HysteresisWarning = 63, Invalid = 64, MarginalFail = 65, MarginalPass = 66, NoData = 67, NoResult = 68, NotDone = 69, PassLow = 70,
		// A state the OLM analysis (208) reads and sets.
		Unauthorized = 200,
		// States the OFM model (171) reads from the OLM validators: a verdict to be determined,
		// and the states it tells apart as relevant or irrelevant.
		Tbd = 71, Irrelevant = 72, Relevant = 73,
		// States of the OTDR/OLM model (175): no state determined yet, a transmitter saturated, an
		// acquisition finished with no data, a pass with a lost light port or with no linearity.
		NotDetermined = 78, FailExceedsTransmitterSaturation = 74, FinishedNoData = 75, PassWithLostLightPort = 76, PassWithNoLinearity = 77,
		// States of the OLTS model (211): a measurement loaded or cloned and not validated yet.
		Loaded = 88,
		// The MXP iOLM export (203) writes a link result as completed or aborted.
		Aborted = 79,
		// The Catalog optical verdicts (140) read a pass with enough margin, a peak out of range (a fail) and an almost pass.
		PassEnough = 80, PeakOutOfRange = 81, AlmostPass = 82,
		// The iOLM catalog's link view (139) reads a power meter reading as too low or low, and shows a result not present.
		TooLow = 83, Low = 84, NotPresent = 85,
		// The OTDR catalog's traces file (142): the state its threshold check starts from (a state can be computed), and a
		// check that cannot be made.
		Computable = 86, Unrealizable = 87,
		// An informative OLM verdict (239), which the OLTS model (211) counts as a pass; not the unvalidated None.
		Info = 89
	}
}
