using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Equation used to fit chromatic dispersion measurements.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    public enum CDEquationFit
    {
        /// <summary>
        /// No fit.
        /// </summary>
        None = 0,

        /// <summary>
        /// Three-term Sellmeier equation.
        /// </summary>
        ThreeTermSellmeier = 1,

        /// <summary>
        /// Five-term Sellmeier equation.
        /// </summary>
        FiveTermSellmeier = 2,

        /// <summary>
        /// Logarithmic equation.
        /// </summary>
        Logarithmic = 3,

        /// <summary>
        /// Cubic equation.
        /// </summary>
        Cubic = 4,

        /// <summary>
        /// Quadratic equation.
        /// </summary>
        Quadratic = 5,

        /// <summary>
        /// Linear equation.
        /// </summary>
        Linear = 6,

        /// <summary>
        /// Cubic spline.
        /// </summary>
        CubicSpline = 7,

        /// <summary>
        /// Fourth order polynomial.
        /// </summary>
        FourthOrderPolynomial = 8,

        // Ids the CD fiber models of the signal processing also give: a constant delay offset, and no model.
        ConstantOffset = 9, Invalid = -1,

        // The other fits the CD plug-in (155) lists for a SEDA X measurement: straight lines between the points, and
        // the fourth order polynomial through the origin.
        PiecewiseLinear = 10, QuarticThroughZero = 11,
    }
}
