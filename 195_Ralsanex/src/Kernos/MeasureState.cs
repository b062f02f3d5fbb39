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
		Ok = 6
	}
}
