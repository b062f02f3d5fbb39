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
		ThreeTermSellmeier,
		FiveTermSellmeier,
		// The fits of the CD 5800 acquisitions (190, 191): polynomials of degree 4 and 7, its exponential and spline fits
		// over 1, 3 or 5 points.
		Polynomial4, Polynomial7, Exponential5Px, Spline1Px, Spline3Px, Spline5Px,
		// The fits the CD/PMD application model (096) offers by name: the logarithmic fit of the dispersion against
		// wavelength and a cubic spline.
		Logarithmic = 12, CubicSpline = 13
	}
}
