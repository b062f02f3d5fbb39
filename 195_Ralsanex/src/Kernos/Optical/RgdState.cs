using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Quality of one relative group delay point of a CD measure (RgdData.State). Stored as its
	/// int value, so members keep their numbers.
	/// </summary>
	[ComVisible (true)]
	public enum RgdState
	{
		Unknwown = 0,
		Good,
		Bad,
		// Why the CD 5800 instrument set a sample aside (190): dispersion, polarization, PMD of the fiber or a splice.
		Dispersion, Polarization, PmdFib, Splice,
		// A group delay sample outside the analyzed wavelengths or past its thresholds (089's CD details).
		OutOfWavelength, OutOfThreshold
	}
}
