namespace Ralsanex.Seda.SignalProcessing
{
    using System;
    //Ikeda  Observation of the 13 - µm Zero - Dispersion Wavelength of Some Silicate Glasses by Least - Square Fitting J Am Ceram Soc 72[7]1105 - 1108(1989)

    /// <summary>
    /// Fit of CD using 5 terms Sellmeies formula
    /// </summary>
    internal class FiberCDModel5TermsSellmeier : FiberCDModelPolynomial
    {
        /// <summary>
        /// Coefficient slots follow the power of x^2 in the transformed fit: slot 0 is lambda^-4, 1
        /// is lambda^-2, 2 is constant, 3 is lambda^2 and 4 is lambda^4.
        /// </summary>
        private const int aIndex = 2;
        private const int bIndex = 3;
        private const int cIndex = 1;
        private const int dIndex = 4;
        private const int eIndex = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="FiberCDModel5TermsSellmeier" /> class.
        /// </summary>
        public FiberCDModel5TermsSellmeier()
            : base(4)
        {
            // Overrides the Quartic id set by the base constructor, since this model reuses the
            // order-4 polynomial machinery.
            kOsFitId = CDEquationFit.FiveTermSellmeier;
        }

        /// <summary>
        /// Gets the model name.
        /// </summary>
        protected override string ModelName
        {
            get
            {
                return "5 terms Sellmeier";
            }
        }

        /// <summary>
        /// Compute chromatic dispersion for specified wavelengths using the parameters extracted during fit
        /// </summary>
        /// <param name="wavelengths">The wavelenths</param>
        /// <returns>Chromatic dispersion at specified wavelengths</returns>
        /// <exception cref="InvalidDataException">FiberParameters.ModelCoefficient</exception>
        internal override double[] ComputeChromaticDispersion(double[] wavelengths)
        {
            if (FiberParameters.ModelCoefficient == null)
            {
                // cannot compute dispersion since the fit is not done.
                throw new InvalidDataException("FiberParameters.ModelCoefficient", FiberParameters.ModelCoefficient);
            }

            double[] cdData = new double[wavelengths.Length];
            for (int index = 0; index < wavelengths.Length; index++)
            {
                // Derivative of the delay model term by term: d/dl of B*l^2 is 2Bl, of C*l^-2 is
                // -2C*l^-3, of D*l^4 is 4D*l^3, of E*l^-4 is -4E*l^-5; the constant A drops out.
                cdData[index] = 2.0 * FiberParameters.ModelCoefficient[bIndex] * wavelengths[index] -
                                2.0 * FiberParameters.ModelCoefficient[cIndex] * Math.Pow(wavelengths[index], -3.0) +
                                4.0 * FiberParameters.ModelCoefficient[dIndex] * Math.Pow(wavelengths[index], 3.0) -
                                4.0 * FiberParameters.ModelCoefficient[eIndex] * Math.Pow(wavelengths[index], -5.0);
            }

            return cdData;
        }

        /// <summary>
        /// Compute delay for specified wavelengths using the parameters extracted during fit
        /// </summary>
        /// <param name="wavelengths">The wavelenths</param>
        /// <returns>Delay at specified wavelengths</returns>
        /// <exception cref="InvalidDataException">FiberParameters.ModelCoefficient</exception>
        internal override double[] ComputeDelay(double[] wavelengths)
        {
            if (FiberParameters.ModelCoefficient == null)
            {

                // cannot compute delay since the fit is not done.
                throw new InvalidDataException("FiberParameters.ModelCoefficient", FiberParameters.ModelCoefficient);
            }

            double[] delayData = new double[wavelengths.Length];
            for (int index = 0; index < wavelengths.Length; index++)
            {
                // Delay = A + B*l^2 + C*l^-2 + D*l^4 + E*l^-4, which is the fitted polynomial in x
                // = l^2 divided back by x^2.
                delayData[index] = FiberParameters.ModelCoefficient[aIndex] +
                                  (FiberParameters.ModelCoefficient[bIndex] * wavelengths[index] * wavelengths[index]) +
                                  (FiberParameters.ModelCoefficient[cIndex] * Math.Pow(wavelengths[index], -2.0)) +
                                  (FiberParameters.ModelCoefficient[dIndex] * Math.Pow(wavelengths[index], 4.0)) +
                                  (FiberParameters.ModelCoefficient[eIndex] * Math.Pow(wavelengths[index], -4.0));
            }

            return delayData;
        }

        /// <summary>
        /// Computes the dispersion slope using the parameters extracted during fit.
        /// </summary>
        /// <param name="wavelengths">The wavelenths</param>
        /// <returns>Dispersion slope at specified wavelengths</returns>
        /// <exception cref="InvalidDataException">FiberParameters.ModelCoefficient</exception>
        internal override double[] ComputeDispersionSlope(double[] wavelengths)
        {
            if (FiberParameters.ModelCoefficient == null)
            {
                // cannot compute dispersion since the fit is not done.
                throw new InvalidDataException("FiberParameters.ModelCoefficient", FiberParameters.ModelCoefficient);
            }

            double[] cdsData = new double[wavelengths.Length];
            for (int index = 0; index < wavelengths.Length; index++)
            {
                // Second derivative of the delay: 2B + 6C*l^-4 + 12D*l^2 + 20E*l^-6, so it must
                // stay in step with the dispersion formula above.
                cdsData[index] = (2.0 * FiberParameters.ModelCoefficient[bIndex]) +
                                      (6.0 * FiberParameters.ModelCoefficient[cIndex] *
                                      Math.Pow(wavelengths[index], -4.0)) +
                                      (12.0 * FiberParameters.ModelCoefficient[dIndex] * Math.Pow(wavelengths[index], 2.0)) +
                                      (20.0 * FiberParameters.ModelCoefficient[eIndex] * Math.Pow(wavelengths[index], -6.0));
            }

            return cdsData;
        }

        /// <summary>
        /// Transforms the X and Y data in order to reduce the fitting problem to a polynomial.
        /// </summary>
        protected override void TransformData()
        {
            XData = new double[Wavelength.Length];
            YData = new double[Delay.Length];
            // Wavelength and Delay are assumed to have the same length; a shorter Delay throws
            // here.
            for (int index = 0; index < Wavelength.Length; index++)
            {
                // Substituting x = l^2 and multiplying the delay by x^2 turns E + C*x + A*x^2 +
                // B*x^3 + D*x^4 into an ordinary quartic in x, which is why slot indices are
                // shuffled.
                XData[index] = Wavelength[index] * Wavelength[index]; // x^2
                // Because the delay is scaled by l^4, points at longer wavelengths weigh more in
                // the unweighted least-squares fit.
                YData[index] = XData[index] * XData[index] * Delay[index]; // y * x^4
            }
        }
    }
}
