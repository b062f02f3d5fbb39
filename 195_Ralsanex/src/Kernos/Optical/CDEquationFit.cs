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
		Sellmeier5Term,
		// The fits of the CD 5800 acquisitions (190, 191): polynomials by degree and the three and five term Sellmeier
		// under the instrument's names, its exponential and spline fits over 1, 3 or 5 points.
		Polynomial4, Polynomial7, Exponential5Px, Spline1Px, Spline3Px, Spline5Px,
		Polynomial2 = Quadratic, Polynomial3 = Cubic, Sellmeier = Sellmeier3Term, Extended = Sellmeier5Term,
		// The fits the CD/PMD application model (096) offers by name.
		ThreeTermSellmeier = Sellmeier3Term, FiveTermSellmeier = Sellmeier5Term, Logarithmic = 12, CubicSpline = 13,
		// The logarithmic fit of the dispersion against wavelength, as the CD plug-in (155) names it.
		LogarithmicDfLambda = Logarithmic, dfLambdaLog = Logarithmic
	}
}
