/*
 * Holds a fiber's reference wavelength and refractive index, a zero-point wavelength and slope,
 * model coefficients and a fit standard error. Only the ReferenceWavelength and ReferenceIor
 * setters check their input, and they silently drop values outside fixed open ranges. Callers fill
 * an instance through either the constructor or the setters, then call CheckDataInitialized before
 * use, which throws if a required field is still unset.
 */
using System;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.SignalProcessing
{
    public class FiberCDParameters
    {
        /// <summary>
        /// The setters compare these bounds with strict inequalities, so the bounds themselves are
        /// rejected: an index of exactly 0.5 or 2.5 is ignored.
        /// </summary>
        const double minValidIorValue = 0.5;
        const double maxValidIorValue = 2.5;
        const double minValidWavelengthValue = 0.65E-6;
        const double maxValidWavelengthValue = 1.7E-6;

        private double referenceWavelength;
        private double referenceIor;
        /// <summary>
        /// Starts as NaN rather than zero, so an instance built without the parameterless
        /// constructor's help still fails CheckDataInitialized until a value is set.
        /// </summary>
        private double lambdaZero = double.NaN;
        private double slopeZero = double.NaN;
        private Double[] modelCoefficient;
        private double fitStandardError;

        public FiberCDParameters()
        {
            
        }

        /// <summary>
        /// Assigns fields directly and skips the setters' range checks; the coefficient array is
        /// stored by reference, so later changes the caller makes to it show here.
        /// </summary>
        public FiberCDParameters(double referenceWavelength, double referenceIor, double lambdaZero, double slopeZero, double[] modelCoefficient)
        {
            this.referenceWavelength = referenceWavelength;
            this.referenceIor = referenceIor;
            this.lambdaZero = lambdaZero;
            this.slopeZero = slopeZero;
            this.modelCoefficient = modelCoefficient;
        }

        public double ReferenceWavelength
        {
            get
            {
                return referenceWavelength;
            }
            set
            {
                // A value outside the range leaves the field unchanged (0 on a fresh instance), so
                // the rejection only surfaces later in CheckDataInitialized.
                if (value > minValidWavelengthValue && value < maxValidWavelengthValue)
                {
                    referenceWavelength = value;
                }
            }
        }

        public double ReferenceIor
        {
            get
            {
                return referenceIor;
            }
            set
            {
                // For example, 1.468 is stored, while 2.5 is ignored and the previous index stays.
                if (value > minValidIorValue && value < maxValidIorValue)
                {
                    referenceIor = value;
                }
            }
        }

        public double LambdaZero
        {
            get
            {
                return lambdaZero;
            }
            set
            {
                lambdaZero = value;
            }
        }

        public double SlopeZero
        {
            get
            {
                return slopeZero;
            }
            set
            {
                slopeZero = value;
            }
        }

        public double[] ModelCoefficient
        {
            get
            {
                return modelCoefficient;
            }
            set
            {
                modelCoefficient = value;
            }
        }

        public double FitStandardError
        {
            get
            {
                return fitStandardError;
            }
            set
            {
                fitStandardError = value;
            }
        }

        /// <summary>
        /// Zero marks an unset field, the default for a parameterless instance. LambdaZero starts
        /// as NaN, so NaN is also treated as unset for LambdaZero; SlopeZero,
        /// ModelCoefficient and FitStandardError are not checked.
        /// </summary>
        public void CheckDataInitialized()
        {
            if (referenceWavelength == 0)
            {
                throw new InvalidDataException("referenceWavelength", referenceWavelength);
            }
            if (referenceIor == 0)
            {
                throw new InvalidDataException("referenceIor", referenceIor);
            }
            if (lambdaZero == 0 || double.IsNaN(lambdaZero))
            {
                throw new InvalidDataException("lambdaZero", lambdaZero);
            }
        }
    }
}
