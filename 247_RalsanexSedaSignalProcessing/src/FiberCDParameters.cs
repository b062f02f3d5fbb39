namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// This object holds the parameters extracted during the fit.
    /// </summary>
    internal class FiberCDParameters
    {
        /// <summary>
        /// Limits bound accepted reference values; setters silently ignore values outside them
        /// rather than throwing.
        /// </summary>
        private const double minValidIorValue = 0.5;
        private const double maxValidIorValue = 2.5;
        private const double minValidWavelengthValue = 0.65e-6;
        private const double maxValidWavelengthValue = 1.7e-6;

        /// <summary>
        /// The reference wavelength units: m
        /// </summary>
        private double referenceWavelength;

        /// <summary>
        /// The reference IoR
        /// </summary>
        private double referenceIor;

        /// <summary>
        /// holds the zero dispersion wavelength
        /// </summary>
        private double lambdaZero = double.NaN;

        /// <summary>
        /// holds the Cd slope at zero dispersion wavelength
        /// </summary>
        private double slopeZero = double.NaN;

        /// <summary>
        /// holds the model coefficients
        /// </summary>
        private double[] modelCoefficient;

        /// <summary>
        /// holds the fit residual standard deviation
        /// </summary>
        private double fitStandardError;

        /// <summary>
        /// Initializes a new instance of the <see cref="FiberCDParameters"/> class.
        /// </summary>
        internal FiberCDParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FiberCDParameters"/> class.
        /// </summary>
        /// <param name="referenceWavelength">The reference wavelength units: m.</param>
        /// <param name="referenceIor">The reference IOR.</param>
        /// <param name="lambdaZero">The lambda zero: zero dispersion wavelength.</param>
        /// <param name="slopeZero">The slope zero: Cd slope at zero dispersion wavelength.</param>
        /// <param name="modelCoefficient">The model coefficient.</param>
        internal FiberCDParameters(double referenceWavelength, double referenceIor, double lambdaZero, double slopeZero, double[] modelCoefficient)
        {
            this.referenceWavelength = referenceWavelength;
            this.referenceIor = referenceIor;
            this.lambdaZero = lambdaZero;
            this.slopeZero = slopeZero;
            this.modelCoefficient = modelCoefficient;
        }

        /// <summary>
        /// Gets or sets the reference wavelength
        /// </summary>
        internal double ReferenceWavelength
        {
            get
            {
                return this.referenceWavelength;
            }

            set
            {
                // Bounds are exclusive, so exactly 0.65e-6 or 1.7e-6 m is ignored and the old
                // value kept.
                if ((value > minValidWavelengthValue) && (value < maxValidWavelengthValue))
                {
                    this.referenceWavelength = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the reference wavelength IOR
        /// </summary>
        internal double ReferenceIor
        {
            get
            {
                return this.referenceIor;
            }

            set
            {
                // Out-of-range refractive indices are dropped silently, leaving the previous
                // value, initially zero.
                if ((value > minValidIorValue) && (value < maxValidIorValue))
                {
                    this.referenceIor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the zero dispersion wavelength.
        /// </summary>
        internal double LambdaZero
        {
            get
            {
                return this.lambdaZero;
            }

            set
            {
                this.lambdaZero = value;
            }
        }

        /// <summary>
        /// Gets or sets the CD slope at zero dispersion wavelength.
        /// </summary>
        internal double SlopeZero
        {
            get
            {
                return this.slopeZero;
            }

            set
            {
                this.slopeZero = value;
            }
        }

        /// <summary>
        /// Gets or sets the model coefficient.
        /// </summary>
        /// <value>
        /// The model coefficient.
        /// </value>
        public double[] ModelCoefficient
        {
            get
            {
                return this.modelCoefficient;
            }

            set
            {
                this.modelCoefficient = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard error describing the goodness of the fit.
        /// </summary>
        internal double FitStandardError
        {
            get
            {
                return this.fitStandardError;
            }

            set
            {
                this.fitStandardError = value;
            }
        }

        /// <summary>
        /// Checks that data have been initialized before running fit process
        /// </summary>
        internal void CheckDataInitialized()
        {
            // Zero means the value was never accepted, since the setters reject zero and the
            // default constructor leaves it at zero.
            if (this.referenceWavelength == 0.0)
            {
                throw new InvalidDataException("referenceWavelength", this.referenceWavelength);
            }

            if (this.referenceIor == 0.0)
            {
                throw new InvalidDataException("referenceIor", this.referenceIor);
            }
        }
    }
}
