namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Fit of CD using 2nd order polynomial
    /// </summary>
    internal class FiberCDModelParabolic : FiberCDModelPolynomial
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="FiberCDModelParabolic" /> class.
        /// </summary>
        public FiberCDModelParabolic()
            : base(2)
        {
        }

        /// <summary>
        /// Gets the model name.
        /// </summary>
        protected override string ModelName
        {
            get
            {
                return "Parabolic";
            }
        }
        /// <summary>
        /// Extracts the parameters like LambdaZero and SlopeZero from the computed coefficients.
        /// </summary>
        protected override void ExtractParameters()
        {
            // lambda zero is the root of the derivative of the second order polynomial
            FiberParameters.LambdaZero = -FiberParameters.ModelCoefficient[1] / (2.0 * FiberParameters.ModelCoefficient[2]);
            // Second derivative of the parabola, constant at every wavelength; for c2 = 0 the
            // LambdaZero above becomes infinite or NaN.
            FiberParameters.SlopeZero = 2.0 * FiberParameters.ModelCoefficient[2];
        }
    }
}
