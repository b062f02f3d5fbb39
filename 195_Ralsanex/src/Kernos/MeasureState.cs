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
		FailSat = 15, FailBreak = 16, FailTimeout = 17, FailWavelength = 18, Failure = 19, Unknown = 20, OutOfMeasuredRange = 21
	}
}
