using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Equation fitted to chromatic dispersion delays (CDFit.Type). Stored as its int value, so
	/// members keep their numbers.
	/// </summary>
	[ComVisible (true)]
	public enum CDEquationFit
	{
		None = 0,
		Linear,
		Quadratic,
		Cubic,
		Sellmeier3Term,
		Sellmeier5Term
	}
}
