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
		Green = Pass, Red = Fail, Yellow = FailUpperThresh, Orange = PassLowerThresh,
		// Verdicts of the OTDR bidirectional analyser (042): a threshold met (Valid, Normal), none applied
		// (NotPerformed), no verdict yet (Used, NOTEST).
		PASS = Pass, FAIL = Fail, NOTEST = None, Used = None, Normal = Pass, Valid = Pass, NotPerformed = NotTested,
		// States of the renderer's labels (238): a power meter reading that is steady (STABLE), a power past a threshold (Danger).
		STABLE = 43, Danger = Fail,
		// Verdicts of the OLM model (207): per threshold (exceeded as a pre-warning, a warning or a fail, or not
		// applicable), per element (well, badly or very badly performed or failed, damaged, out of range), and globally.
		AboveMax = 44, BelowMin = 45, BadFailed = 46, BadPerformed = 47, VeryBadFailed = 48, VeryBadPerformed = 49, WellPerformed = 50,
		Critical = 51, Damaged = 52, ExceedThresholdFail = 53, ExceedThresholdNotApplicable = 54, ExceedThresholdPreWarning = 55,
		ExceedThresholdWarning = 56, FailRisk = 57, WarningRisk = 58, GlobalFail = 59, StatFail = 60, Hysteresis = 61, HysteresisFail = 62,
		HysteresisWarning = 63, Invalid = 64, MarginalFail = 65, MarginalPass = 66, NoData = 67, NoResult = 68, NotDone = 69, PassLow = 70,
		// The OTDR linear view (240) reads a section's verdict as passed or failed, with or without a threshold (the Exists
		// names), and draws a section with no verdict as Neutral.
		Neutral = None, PassAndExists = Pass, PassAndNoExists = Pass, FailAndExists = Fail, FailAndNoExists = Fail,
		// Names the OLM analysis (208) reads and sets.
		Pending = Running, Unauthorized = 200, Undefined = None,
		// Verdicts the OLM link view (239) reads from the OLM validators: a failed threshold (Sq, Nok), a warning (Immopt, Wave,
		// Tolerance), a value within its limits (Compliant), a verdict with a risk above a pass or a fail (SuperiorUncertain,
		// SuperiorError), no verdict to show (Disabled, NoLimits, NotMeasured), a step skipped or completed.
		Sq = Fail, Nok = Fail, Immopt = Warning, Wave = Warning, Tolerance = Warning, Compliant = Pass, SuperiorUncertain = PassWithRisk,
		SuperiorError = FailWithRisk, Disabled = None, NoLimits = None, NotMeasured = None, Skipped = NotTested, Completed = Done,
		// Names the power meter plug-in (051) reads: a reading with no verdict (its builder's Skipped) and no result to show.
		NoMeasurement = Skipped, NotResult = NoResult,
		// Names the OLM link view builders (209) read from the OLM thresholds validator (Pass, Fail, Warning): a threshold reached
		// is a pass, one exceeded a warning, a value not compliant a fail; the high reflectance threshold crossed as an error or a warning.
		ThresholdReached = Pass, ThresholdExceed = Warning, NotCompliance = Fail, HighThresholdError = Fail, HighThresholdWarning = Warning,
		// The OLM application (064) reads an element with no event to judge as Off: no verdict.
		Off = None,
		// The fibre inspection library (180) rates a result true (passed) or false (failed).
		True = Pass, False = Fail,
		// Names the OFM model (171) reads from the OLM validators: a threshold violated (a fail), a verdict to be determined,
		// and the states it tells apart as relevant or irrelevant.
		Violated = Fail, Tbd = 71, Irrelevant = 72, Relevant = 73,
		// States of the OTDR/OLM model (175): no state determined yet, a transmitter saturated, an
		// acquisition finished with no data, a pass with a lost light port or with no linearity.
		NotDetermined = 78, FailExceedsTransmitterSaturation = 74, FinishedNoData = 75, PassWithLostLightPort = 76, PassWithNoLinearity = 77,
		// States of the OLTS model (211): a measurement loaded or cloned and not validated yet, and a verdict not set.
		Loaded = 88, NotSet = None,
		// The MXP export modules read no measure as not applicable (FIP, 202) and a value with no threshold to apply as
		// not defined (OTDR, 205).
		NA = NotApplicable, NotDefinedCondition = None,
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
