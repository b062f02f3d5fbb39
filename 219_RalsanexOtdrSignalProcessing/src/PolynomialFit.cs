namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Calculate x^order
    /// </summary>
    public class PolynomialFit : GeneralModelFit
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="polynomialOrder">The polynomial order used for the polynomial regression</param>
        public PolynomialFit(int polynomialOrder)
            : base(polynomialOrder)
        {
            // Each basis term is the sample raised to the term's order, so order 0 gives 1 and
            // order 2 of x = 3 gives 9.
            BasisFunctionModel = new BasisFunction(polynomialBasis);
        }

        /// <summary>
        /// Polynomial basis function.
        /// </summary>
        /// <param name="order"></param>
        /// <param name="data"></param>
        /// <returns>A double value corresponding to the data returned by the basis function.</returns>
        private double polynomialBasis(int order, double data)
        {
            // Math.Pow returns 1 for order 0 even when data is 0, so the constant term never
            // vanishes.
            return System.Math.Pow(data, order);
        }
    }

}
