/*
 * Makes GeneralModelFit a polynomial fit by supplying a basis function that returns data raised to
 * the term's order.
 */
using System;

namespace Ralsanex.Seda.SignalProcessing
{
    public class PolynomialFit : GeneralModelFit
    {
        public PolynomialFit(int polynomialOrder)
            : base(polynomialOrder)
        {
            BasisFunctionModel = polynomialBasis;
            return;
        }

        private double polynomialBasis(int order, double data)
        {
            // Math.Pow(x, 0) is 1 even for x = 0, so the order-0 term acts as the constant term.
            return Math.Pow(data,order);
        }
    }
}
