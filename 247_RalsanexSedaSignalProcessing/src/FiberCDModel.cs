/*
 * Fits a chromatic dispersion model to measured delay against wavelength by solving a linear
 * system, then derives fiber parameters from the solution. SolveParameters fixes the order of
 * steps. It validates the inputs, lets the subclass transform Wavelength and Delay into XData and
 * YData, and scales both to a largest magnitude of 1. The subclass then builds the matrix and
 * vector, they are solved, and the subclass undoes the scaling and extracts parameters. Finally
 * the weighted residual error is stored in FiberParameters. Subclasses supply the model formulas
 * and every step that depends on them.
 */
using System;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Base class of the fiber chromatic dispersion models.
    /// </summary>
    internal abstract class FiberCDModel
    {

        #region Private Members

        private double[] wavelength;
        private double[] delay;
        private double[] weightFactor;
        private double[] xData;
        private double[] yData;

        private int minValidDataPointsNumber;

        /// <summary>
        /// Scale factors returned by NormalizeData, one for XData and one for YData. They stay
        /// exposed to subclasses after the data arrays have been rescaled in place.
        /// </summary>
        private double xDataNormCoef;
        private double yDataNormCoef;

        private double[] normalizedSolutionVector;
        private FiberCDParameters fiberParameters;
        /// <summary>
        /// Starts as CDEquationFit.Invalid and is overwritten by a subclass constructor, such as
        /// the Sellmeier one. FitId exposes it.
        /// </summary>
        protected CDEquationFit kOsFitId;

        #endregion

        #region Construction / Destruction

        protected FiberCDModel()
        {
            this.kOsFitId = CDEquationFit.Invalid;
        }

        #endregion

        #region Properties

        protected abstract string ModelName { get; }

        internal FiberCDParameters FiberParameters
        {
            get { return fiberParameters; }
            set { fiberParameters = value; }
        }

        internal double[] Wavelength
        {
            get { return wavelength; }
            set { wavelength = value; }
        }

        internal double[] Delay
        {
            get { return delay; }
            set { delay = value; }
        }

        internal double[] WeightFactor
        {
            get { return weightFactor; }
            set { weightFactor = value; }
        }

        protected internal double[] XData
        {
            get { return xData; }
            set { xData = value; }
        }

        protected internal double[] YData
        {
            get { return yData; }
            set { yData = value; }
        }

        protected int MinValidDataPointsNumber
        {
            get { return minValidDataPointsNumber; }
            set { minValidDataPointsNumber = value; }
        }

        internal double[] NormalizedSolutionVector
        {
            get { return normalizedSolutionVector; }
        }

        protected internal double XDataNormCoef
        {
            get { return xDataNormCoef; }
            set { xDataNormCoef = value; }
        }

        protected internal double YDataNormCoef
        {
            get { return yDataNormCoef; }
            set { yDataNormCoef = value; }
        }

        internal CDEquationFit FitId
        {
            get { return this.kOsFitId; }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return this.ModelName;
        }

        /// <summary>
        /// FiberParameters, Wavelength, Delay and WeightFactor must all be set first, because
        /// CheckIfContextIsValid dereferences them before anything else runs.
        /// </summary>
        internal void SolveParameters()
        {
            CheckIfContextIsValid();

            // TransformData must come first, since NormalizeData rescales XData and YData in place
            // and stores the factors in XDataNormCoef and YDataNormCoef.
            this.TransformData();
            this.NormalizeData();

            double[,] matA = this.BuildDesignMatrix();
            double[] vectB = this.BuildResultVector();

            LinearSolver solver = new RalvonoNormalEquationSolver();
            solver.DesignMatrix = matA;
            solver.ResultVector = vectB;
            solver.SolveLinearSystem();

            // The solver's vector still refers to the scaled data. The two subclass steps that
            // follow run in this order.
            this.normalizedSolutionVector = solver.SolutionVector;
            this.DenormalizeSolution();
            this.ExtractParameters();

            // Computed last because it evaluates ComputeDelay, which uses the fitted model
            // coefficients.
            double solutionError = this.ComputeFitWeightedStandardError();
            this.fiberParameters.FitStandardError = solutionError;
        }

        internal abstract double[] ComputeChromaticDispersion(double[] wavelengths);

        internal abstract double[] ComputeDelay(double[] wavelengths);

        internal abstract double[] ComputeDispersionSlope(double[] wavelengths);

        /// <summary>
        /// A point is valid only when delay times weight exceeds double.Epsilon, the smallest
        /// positive double, so a zero or negative delay or weight leaves it uncounted. Example:
        /// delays 1, 0, 2 with weights 1, 1, 0 give one valid point.
        /// </summary>
        protected void CheckIfContextIsValid()
        {
            if (this.wavelength.Length != this.delay.Length)
            {
                throw new InvalidDataException("this.wavelength.Length != this.delay.Length", this.wavelength.Length);
            }

            int numberOfValidPoints = 0;
            for (int i = 0; i < this.delay.Length; i++)
            {
                if ((this.delay[i] * this.weightFactor[i]) > double.Epsilon)
                {
                    numberOfValidPoints++;
                }
            }

            if (numberOfValidPoints < this.MinValidDataPointsNumber)
            {
                throw new NotEnoughPointsForModelFitException(numberOfValidPoints, this.minValidDataPointsNumber);
            }

            this.fiberParameters.CheckDataInitialized();
        }

        /// <summary>
        /// Unweighted root mean square of the delay residuals over all points; with no points it
        /// returns 0. Example: residuals 1 and -1 give sqrt(2 / 2) = 1.
        /// </summary>
        protected double ComputeFitStandardError()
        {
            double[] modelData = this.ComputeDelay(this.Wavelength);
            double standardError = 0.0;
            for (int i = 0; i < this.Wavelength.Length; i++)
            {
                double diff = this.Delay[i] - modelData[i];
                standardError += diff * diff;
            }

            if (this.wavelength.Length != 0)
            {
                standardError = System.Math.Sqrt(standardError / this.wavelength.Length);
            }

            return standardError;
        }

        /// <summary>
        /// Divides the squared weighted residuals by the sum of squared weights, so a zero-weight
        /// point drops out. Example: residuals 2 and 100 with weights 1 and 0 give sqrt(4 / 1) = 2.
        /// If every weight is 0, the result stays 0.
        /// </summary>
        protected double ComputeFitWeightedStandardError()
        {
            double[] modelData = this.ComputeDelay(this.Wavelength);
            double standardError = 0.0;
            double sumOfSquaredWeightedFactors = 0.0;
            for (int i = 0; i < this.Wavelength.Length; i++)
            {
                double diff = (this.Delay[i] - modelData[i]) * this.weightFactor[i];
                sumOfSquaredWeightedFactors += (this.weightFactor[i] * this.weightFactor[i]);
                standardError += diff * diff;
            }

            if (sumOfSquaredWeightedFactors > 0) {
                standardError = System.Math.Sqrt(standardError / sumOfSquaredWeightedFactors);
            }

            return standardError;
        }

        protected void NormalizeData()
        {
            this.xDataNormCoef = FiberCDModel.NormalizeData(this.xData);
            this.yDataNormCoef = FiberCDModel.NormalizeData(this.yData);
        }

        /// <summary>
        /// Divides data in place by its largest magnitude and returns that factor, so the scale can
        /// be undone. Example: 2 and -4 become 0.5 and -1, and 4 is returned. An all-zero array
        /// uses 1 and is left as is.
        /// </summary>
        protected static double NormalizeData(double[] data)
        {
            double maxDatum = 0.0;
            for (int i = 0; i < data.Length; i++)
            {
                maxDatum = System.Math.Max(maxDatum, System.Math.Abs(data[i]));
            }

            if (maxDatum < double.Epsilon)                                  // 0.0
            {
                maxDatum = 1.0;
            }

            for (int i = 0; i < data.Length; i++)
            {
                data[i] /= maxDatum;
            }

            return maxDatum;
        }

        protected abstract double[,] BuildDesignMatrix();

        protected abstract double[] BuildResultVector();

        protected abstract void TransformData();

        protected abstract void ExtractParameters();

        protected abstract void DenormalizeSolution();

        #endregion
    }
}
