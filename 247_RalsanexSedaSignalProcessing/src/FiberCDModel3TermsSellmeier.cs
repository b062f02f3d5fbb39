/*
 * Models delay as A + B·λ² + C·λ⁻², with closed forms for its first and second derivatives and for
 * the wavelength and slope where dispersion is zero. The data are transformed so the fit is linear
 * in the coefficients with λ² as the variable, and the polynomial base constructor receives 2.
 */
using System;

namespace Ralsanex.Seda.SignalProcessing
{
    internal class FiberCDModel3TermsSellmeier : FiberCDModelPolynomial
    {
        //Index of each coefficients when seen as an array
        const int aIndex = 1;
        /// <summary>
        /// Coefficient slots are C at 0, A at 1 and B at 2. TransformData yields Y = C + A·X +
        /// B·X², so this order follows the powers of X.
        /// </summary>
        const int bIndex = 2;
        const int cIndex = 0;

        public FiberCDModel3TermsSellmeier()
            : base(2)
        {
            this.kOsFitId = CDEquationFit.ThreeTermSellmeier;
        }

        protected override string ModelName
        {
            get { return "3 terms Sellmeier"; }
        }

        internal override double[] ComputeChromaticDispersion(double[] wavelengths)
        {
            if (this.FiberParameters.ModelCoefficient == null)
            {
                throw new InvalidDataException("FiberParameters.ModelCoefficient", this.FiberParameters.ModelCoefficient);
            }

            double[] result = new double[wavelengths.Length];
            for (int i = 0; i < wavelengths.Length; i++)
            {
                // Derivative of the ComputeDelay formula: Bλ² gives 2Bλ and Cλ⁻² gives -2Cλ⁻³.
                result[i] = (2.0 * FiberParameters.ModelCoefficient[bIndex] * wavelengths[i]) -
                            (2.0 * FiberParameters.ModelCoefficient[cIndex] * Math.Pow(wavelengths[i], -3.0));
            }

            return result;
        }

        internal override double[] ComputeDelay(double[] wavelengths)
        {
            if (this.FiberParameters.ModelCoefficient == null)
            {
                throw new InvalidDataException("FiberParameters.ModelCoefficient", this.FiberParameters.ModelCoefficient);
            }

            double[] result = new double[wavelengths.Length];
            for (int i = 0; i < wavelengths.Length; i++)
            {
                result[i] = FiberParameters.ModelCoefficient[aIndex] +
                            (FiberParameters.ModelCoefficient[bIndex] * wavelengths[i] * wavelengths[i]) +
                            (FiberParameters.ModelCoefficient[cIndex] * Math.Pow(wavelengths[i], -2.0));
            }

            return result;
        }

        internal override double[] ComputeDispersionSlope(double[] wavelengths)
        {
            if (this.FiberParameters.ModelCoefficient == null)
            {
                throw new InvalidDataException("FiberParameters.ModelCoefficient", this.FiberParameters.ModelCoefficient);
            }

            double[] result = new double[wavelengths.Length];
            for (int i = 0; i < wavelengths.Length; i++)
            {
                // Second derivative of the delay: 2B plus 6Cλ⁻⁴.
                result[i] = (2.0 * FiberParameters.ModelCoefficient[bIndex]) +
                            (6.0 * FiberParameters.ModelCoefficient[cIndex] * Math.Pow(wavelengths[i], -4.0));
            }

            return result;
        }

        /// <summary>
        /// Multiplying the delay by λ² turns A + Bλ² + Cλ⁻² into C + A·λ² + B·λ⁴, which is
        /// quadratic in X = λ².
        /// </summary>
        protected override void TransformData()
        {
            this.XData = new double[this.Wavelength.Length];
            this.YData = new double[this.Delay.Length];
            for (int i = 0; i < this.Wavelength.Length; i++)
            {
                this.XData[i] = this.Wavelength[i] * this.Wavelength[i];
                this.YData[i] = this.XData[i] * this.Delay[i];
            }
        }

        protected override void ExtractParameters()
        {
            if (this.FiberParameters.ModelCoefficient == null)
            {
                throw new InvalidDataException("FiberParameters.ModelCoefficient", this.FiberParameters.ModelCoefficient);
            }

            // Dispersion 2Bλ - 2Cλ⁻³ is zero where λ⁴ = C / B, hence the fourth root below. The
            // slope there is 2B + 6C·(B / C) = 8B. A negative C / B makes Math.Pow return NaN.
            this.FiberParameters.SlopeZero = 8.0 * this.FiberParameters.ModelCoefficient[bIndex];
            double temp = this.FiberParameters.ModelCoefficient[cIndex] / this.FiberParameters.ModelCoefficient[bIndex];
            this.FiberParameters.LambdaZero = System.Math.Pow(temp, 0.25);
        }
    }
}
