using System;
using System.Linq;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// Solve a generic liner modle fit by a set of basis funcitons, which could be monomial, trigonometric, Gaussian, etc. 
    /// </summary>
    public class GeneralModelFit
    {
        /// <summary>
        /// Holds the polynomial basis function model for current computation
        /// </summary>
        public delegate double BasisFunction(int order, double data);

        /// <summary>
        /// The number of coefficients is basisOrder + 1, not basisOrder.
        /// </summary>
        private int basisOrder;     //polynomial order + 1

        private int minValidDataPointsNumber;
        //
        // Basic degree of freedom of the solver
        //  
        private GeneralModelFit.BasisFunction basisFunctionModel;
        private double[] xData;
        private double[] yData;
        private double[] weight;
        private bool weightIsDefault;
        private double[] modelCoefficient;

        private double xDataNormCoef;
        private double yDataNormCoef;

        //Validation controller
        private bool skipValidation;

        /// <summary>
        /// Int32.MaxValue is refused because the point minimum basisOrder + 1 would overflow.
        /// </summary>
        public GeneralModelFit(int basisOrder)
        {
            // The basis function order cannot be that big
            if (basisOrder == Int32.MaxValue)
                throw new System.ArgumentOutOfRangeException("basisOrder");

            this.basisOrder = basisOrder;
            this.minValidDataPointsNumber = basisOrder + 1;
        }

        /// <summary>
        /// Get or Set the basis function polynomial model
        /// </summary>
        public BasisFunction BasisFunctionModel
        {
            get
            {
                return basisFunctionModel;
            }
            set
            {
                basisFunctionModel = value;
            }
        }
        /// <summary>
        /// Get or Set the data set for X variable
        /// </summary>
        public double[] XData
        {
            get
            {
                return xData;
            }
            set
            {
                xData = value;
            }
        }
        /// <summary>
        /// Get or Set the data set for Y variable
        /// </summary>
        public double[] YData
        {
            get
            {
                return yData;
            }
            set
            {
                yData = value;
            }
        }
        /// <summary>
        /// Get or Set the weight of each (X,Y) pair
        /// </summary>
        public double[] Weight
        {
            get
            {
                return weight;
            }
            set
            {
                weight = value;
                weightIsDefault = false;
            }
        }
        /// <summary>
        /// Get the model coefficients, which is the result of the function call
        /// </summary>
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
        /// <summary>
        /// Get or Set wheter to skip validations from check exceptions
        /// </summary>
        public bool SkipValidation
        {
            get
            {
                return skipValidation;
            }
            set
            {
                skipValidation = value;
            }
        }
        /// <summary>
        /// Needs more points than the coefficient count. Y and X must be the same length, and
        /// enough points must have a non-zero weighted Y with no NaN in X or Y. A Y of exactly zero
        /// does not count as valid.
        /// </summary>
        protected void CheckIfContextIsValid()
        {
            // Skip validation certainly is NOT recommended, but it's handy in some cases
            if (this.skipValidation)
            {
                return;
            }

            // Check if there are enough data to proceed with the model fit
            if (xData.Length < minValidDataPointsNumber)
            {
                throw new NotEnoughPointsForModelFitException();
            }
            if (yData.Length != xData.Length)
            {
                throw new InvalidDataException("this.yData.Length != this.xData.Length", yData.Length);
            }

            // Check how many valid data points are available
            int validDataPointsNumber = 0;
            // A valid node pair means the Y value is effective, and X value is NOT NaN
            for (int i = 0; i < yData.Length; i++)
            {
                // weight must already be set and at least as long as yData. SolveParameters fills
                // it first, but ComputeModelValue called directly on a fresh object would fail
                // here with a null weight.
                if (Math.Abs(yData[i] * weight[i]) > double.Epsilon && !double.IsNaN(xData[i]) && !double.IsNaN(yData[i]))
                {
                    validDataPointsNumber++;
                }
            }
            if (validDataPointsNumber < minValidDataPointsNumber)
            {
                throw new NotEnoughPointsForModelFitException(validDataPointsNumber, minValidDataPointsNumber);
            }
        }

        /// <summary>
        /// 1. Calculate design matrix A for Basis Function Equation Ax = b
        /// 2. The weight is expanded to a vector.
        /// </summary>
        /// <param name="weightData">can be null</param>
        protected double[,] BuildDesignMatrix(double[] data, double[] weightData)
        {
            int matrixRows = data.Length;
            int matrixColumns = this.basisOrder + 1;
            double[,] outMatrix = new double[matrixRows, matrixColumns];

            // Fill the default weight values
            if (weightData == null)
            {
                weightData = new double[matrixRows];
                // default weights are 1 for fit weight and BLUE estimation
                for (int i = 0; i < matrixRows; i++)
                {
                    weightData[i] = 1;
                }
            }


            // Fil A
            for (int i = 0; i < matrixRows; i++)
            {
                // Rows with zero weight are left as zeros
                if (weightData[i] == 0) continue;
                //Each row
                for (int j = 0; j < matrixColumns; j++)
                {
                    // Weights multiply the rows, so the solver minimises the sum of (w·residual)²,
                    // which amounts to a weight of w² in the squared error.
                    outMatrix[i, j] = basisFunctionModel(j, data[i]) * weightData[i];
                }
            }
            return outMatrix;
        }

        /// <summary>
        /// 1. Build the result vector "b" for the fun: Ax = b
        /// 2. The resulting matrix go through weight expansion to a vector.
        /// </summary>
        /// <param name="weightData">can be null</param>
        protected static double[] BuildResultVector(double[] yData, double[] weightData)
        {
            int vectorLength = yData.Length;

            // Fill the default weight values
            if (weightData == null)
            {
                weightData = new double[vectorLength];

                // default weights are 1 for fit weight and BLUE estimation
                for (int i = 0; i < vectorLength; i++)
                {
                    weightData[i] = 1;
                }
            }

            // The new b is node[1] after weight expansion to a vector.
            double[] newB = new double[vectorLength];
            for (int i = 0; i < vectorLength; i++)
            {
                newB[i] = weightData[i] == 0 ? 0 : yData[i] * weightData[i];
            }

            return newB;
        }

        /// <summary>
        /// Solve the model coefficients by a least squares normal equation.
        /// </summary>
        public void SolveParameters()
        {
            // If the weight is not provided, set them all 1
            if (this.weight == null || this.weightIsDefault)
            {
                this.weightIsDefault = true;
                // Default weights of 1 are stored back into the field, so later checks and the
                // error computation see them.
                this.weight = new double[this.xData.Length];
                for (int i = 0; i < this.xData.Length; i++)
                {
                    this.weight[i] = 1; // Default weight is 1
                }
            }

            // Make sure th context is valid for model fit
            CheckIfContextIsValid();

            // Step 1: Data Normalization
            double[] normalizedX, normalizedY;
            // Scaling X and Y by their largest absolute value keeps the normal equations well
            // conditioned.
            NormalizeData(out normalizedX, out normalizedY);
            double[] fitWeight = (double[])this.weight.Clone();
            for (int i = 0; i < fitWeight.Length && i < normalizedX.Length && i < normalizedY.Length; i++)
            {
                if (double.IsNaN(normalizedX[i]) || double.IsNaN(normalizedY[i]))
                {
                    fitWeight[i] = 0;
                }
            }

            // Step 2: Build design matrix A
            double[,] matrixA = BuildDesignMatrix(normalizedX, fitWeight);

            // Step 3: Build result vector b
            double[] vectorB = BuildResultVector(normalizedY, fitWeight);

            // Step 4: solve the equation
            RalvonoNormalEquationSolver solver = new RalvonoNormalEquationSolver();
            solver.DesignMatrix = matrixA;
            solver.ResultVector = vectorB;
            solver.SolveLinearSystem();
            double[] solution = solver.SolutionVector;

            // Step 5: Denormalize the solution to get the true model coeficient
            DenormalizeSolution(solution);

            // Step 6: calculate for residual fit error
            ComputeFitStandardError();
        }

        protected void NormalizeData(out double[] normalizedXData, out double[] normalizedYData)
        {
            normalizedXData = (double[])this.xData.Clone();
            normalizedYData = (double[])this.yData.Clone();
            this.xDataNormCoef = NormalizeData(normalizedXData);
            this.yDataNormCoef = NormalizeData(normalizedYData);
        }

        protected static double NormalizeData(double[] data)
        {
            // Find the max absolute value
            double normCoef = 0;
            for (int i = 0; i < data.Length; i++)
            {
                if (!double.IsNaN(data[i]))
                {
                    normCoef = Math.Max(normCoef, Math.Abs(data[i]));
                }
            }

            // Avoid accidental zero data
            if (normCoef < double.Epsilon)
            {
                normCoef = 1;
            }

            // Normalize the scarla data
            for (int i = 0; i < data.Length; i++)
            {
                data[i] /= normCoef;
            }

            return normCoef;
        }

        protected void DenormalizeSolution(double[] normalizedModelCoefficient)
        {
            this.modelCoefficient = new double[basisOrder + 1];
            for (int i = 0; i <= basisOrder; i++)
            {
                // Undoing the X scale by dividing by basis(i, xScale) is exact only when the basis
                // scales as basis(i, s·x) = basis(i, s)·basis(i, x), as monomials do. Example: x^i
                // gives c_i·yScale / xScale^i.
                this.modelCoefficient[i] = normalizedModelCoefficient[i] * this.yDataNormCoef / this.basisFunctionModel(i, this.xDataNormCoef);
            }
        }

        /// <summary>
        /// Calculate the model values based on the input values
        /// </summary>
        /// <param name="data">the X values</param>
        public double[] ComputeModelValue(double[] data)
        {
            // Make sure that the context is valid
            CheckIfContextIsValid();

            // Make sure that the model coefficients are available before calling this function
            if (this.modelCoefficient == null)
            {
                throw new System.InvalidOperationException();
            }

            // Calculate the model value based on the model coefficients and the input data
            double[] outData = new double[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                // The loop includes basisOrder, matching the basisOrder + 1 coefficients.
                for (int j = 0; j <= basisOrder; j++)
                {
                    outData[i] +=
                        this.modelCoefficient[j] *
                        this.basisFunctionModel(j, data[i]);
                }
            }
            return outData;
        }
        /// <summary>
        /// Calculate a model value based on the input value
        /// </summary>
        public double ComputeModelValue(double data)
        {
            return ComputeModelValue(new double[] { data })[0];
        }
        /// <summary>
        /// This method calculate the Standard Error based on dataSet and model value。
        /// </summary>
        /// <returns>Standard Error</returns>
        protected double ComputeFitStandardError()
        {
            // Predict the model output based on the original input data set
            double[] predictData = this.ComputeModelValue(this.xData);
            double error = 0;
            for (int i = 0; i < this.xData.Length; i++)
            {
                double weightedDiff = (this.yData[i] - predictData[i]) * this.weight[i];
                error += weightedDiff * weightedDiff;
            }
            // Make it sqrt
            error = System.Math.Sqrt(error);
            return error;
        }
    }
}
