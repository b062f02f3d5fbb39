namespace Ralsanex.Seda.SignalProcessing
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Fit of CD using a polynomial of specified order.
    /// </summary>
    internal class FiberCDModelPolynomial : FiberCDModel
    {
        /// <summary>
        /// The polynomial order
        /// </summary>
        protected internal int polynomialOrder;

        /// <summary>
        /// Initializes a new instance of the <see cref="FiberCDModelPolynomial" /> class.
        /// </summary>
        /// <param name="polynomialOrder">The polynomial order.</param>
        public FiberCDModelPolynomial(int polynomialOrder)
        {
            this.polynomialOrder = polynomialOrder;
            // A polynomial of order n has n + 1 coefficients, so at least that many points are
            // needed to solve the fit.
            MinValidDataPointsNumber = polynomialOrder + 1;
            switch (polynomialOrder)
            {
                case 0:
                    kOsFitId = CDEquationFit.ConstantOffset;
                    break;
                case 1:
                    kOsFitId = CDEquationFit.Linear;
                    break;
                case 2:
                    kOsFitId = CDEquationFit.Quadratic;
                    break;
                case 3:
                    kOsFitId = CDEquationFit.Cubic;
                    break;
                case 4:
                    kOsFitId = CDEquationFit.FourthOrderPolynomial;
                    break;
                // Orders above 4 have no dedicated id and fall back to ConstantOffset, even though
                // the fit still uses the full order.
                default:
                    kOsFitId = CDEquationFit.ConstantOffset;
                    break;
            }
        }

        /// <summary>
        /// Gets the model name.
        /// </summary>
        protected override string ModelName
        {
            get
            {
                // Always ends in "th", so order 2 reads "2th order polynomial".
                return this.polynomialOrder.ToString(CultureInfo.CurrentCulture) + "th order polynomial";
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

            // An order-0 model has no derivative; the array is already all zeros.
            if (this.polynomialOrder == 0)
            {
                // constant zero where the order is zero.
                return (cdData);
            }

            for (int index = 0; index < wavelengths.Length; index++)
            {
                // Derivative of sum c_k*l^k is sum k*c_k*l^(k-1); the k = 1 term is just c1.
                cdData[index] = FiberParameters.ModelCoefficient[1];
                for (int powerIndex = 2; powerIndex <= this.polynomialOrder; powerIndex++)
                {
                    cdData[index] += powerIndex * FiberParameters.ModelCoefficient[powerIndex] * Math.Pow(wavelengths[index], powerIndex - 1);
                }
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
                delayData[index] = FiberParameters.ModelCoefficient[0];
                for (int powerIndex = 1; powerIndex <= this.polynomialOrder; powerIndex++)
                {
                    delayData[index] += FiberParameters.ModelCoefficient[powerIndex] * Math.Pow(wavelengths[index], powerIndex);
                }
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
            // The second derivative vanishes for orders 0 and 1, so the zero-filled array is
            // returned.
            if (this.polynomialOrder <= 1)
            {
                // constant zero where the order is 0 or 1
                return cdsData;
            }

            for (int index = 0; index < wavelengths.Length; index++)
            {
                cdsData[index] = 2.0 * FiberParameters.ModelCoefficient[2];
                for (int powerIndex = 3; powerIndex <= this.polynomialOrder; powerIndex++)
                {
                    // Second derivative term k*(k-1)*c_k*l^(k-2); for k = 3 that is 6*c3*l.
                    cdsData[index] += powerIndex * (powerIndex - 1) * FiberParameters.ModelCoefficient[powerIndex] * Math.Pow(wavelengths[index], powerIndex - 2);
                }
            }

            return cdsData;
        }

        /// <summary>
        /// Builds the initial matrix of the model.
        /// </summary>
        /// <returns>The design matrix</returns>
        protected override double[,] BuildDesignMatrix()
        {
            int numberOfPoints = this.XData.Length;
            int numberOfCoefficients = this.polynomialOrder + 1;
            double[,] designMatrixData = new double[numberOfPoints, numberOfCoefficients];

            // Missing weights default to 1.0 and are stored, so BuildResultVector can rely on
            // WeightFactor being set.
            if (this.WeightFactor == null)
            {
                // all weights are 1.0
                this.WeightFactor = new double[numberOfPoints];
                for (int index = 0; index < numberOfPoints; index++)
                {
                    this.WeightFactor[index] = 1.0;
                }
            }

            for (int rowIndex = 0; rowIndex < numberOfPoints; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < numberOfCoefficients; columnIndex++)
                {
                    // Each row is the Vandermonde row 1, x, x^2, ... scaled by the point weight,
                    // giving a weighted least-squares system.
                    designMatrixData[rowIndex, columnIndex] = Math.Pow(this.XData[rowIndex], columnIndex) * this.WeightFactor[rowIndex];
                }
            }

            return (designMatrixData);
        }

        /// <summary>
        /// Builds the initial vector of the model.
        /// </summary>
        /// <returns>The result vector.</returns>
        protected override double[] BuildResultVector()
        {
            int numberOfPoints = this.XData.Length;
            double[] vectorData = new double[numberOfPoints];
            for (int valueIndex = 0; valueIndex < numberOfPoints; valueIndex++)
            {
                // The same weight as the design-matrix row keeps the weighted system consistent.
                vectorData[valueIndex] = this.YData[valueIndex] * this.WeightFactor[valueIndex];
            }

            return vectorData;
        }

        /// <summary>
        /// Compute the vector product between two vectors:
        /// Each item of the result array containes the product to items
        /// of the specified arrays.
        /// </summary>
        /// <param name="afData">First data array</param>
        /// <param name="afWeight">The weight factor</param>
        /// <returns>
        /// The product array.
        /// </returns>
        protected static double[] ComputeVectorProduct(double[] afData, double[] afWeight)
        {
            double[] returnVector = new double[afData.Length];
            for (int index = 0; index < afData.Length; index++)
            {
                returnVector[index] = afData[index] * afWeight[index];
            }

            return returnVector;
        }

        /// <summary>
        /// Transforms the X and Y data in order to reduce the fitting problem to a polynomial.
        /// </summary>
        protected override void TransformData()
        {
            // Cloned so the subclass transforms never modify the caller's arrays.
            XData = (double[])Wavelength.Clone();
            YData = (double[])Delay.Clone();
        }

        /// <summary>
        /// Extracts the parameters like LambdaZero and SlopeZero from numerically computed coefficients.
        /// </summary>
        protected override void ExtractParameters()
        {
            // lambda zero is the solution of CD = 0
            //  Solution is searched numerically between 1260 nm and 1650 nm
            double stepValue = 1e-9;

            // Grid of 1 nm steps over 1260 to 1650 nm inclusive, about 391 points, evaluated with
            // the fitted coefficients.
            double[] awavelength = SPTools.LinspaceInclusive(1.26e-6, 1.65e-6, stepValue);
            this.ComputeDelay(awavelength);
            int idx = 0;
            double[] cd = this.ComputeChromaticDispersion(awavelength);
            this.ComputeDispersionSlope(awavelength);

            const int maxRoots = 20;
            int[] indexIZeroCD = new int[maxRoots];
            double[] weightIndexZeroCD = new double[maxRoots];

            int numZeroCD = 0;
            for (idx = 1; idx < (awavelength.Length - 1); idx++)
            {
                // A sign change between neighbours either side of idx marks a root near idx; a cd
                // value of exactly zero also qualifies if its neighbours differ in sign.
                if ((cd[idx - 1] * cd[idx + 1]) < 0.0)
                {
                    double wdiff = 0.0;
                    if ((idx > 1) && (idx < (awavelength.Length - 1 - 2)))
                    {
                        // The weight estimates local steepness so a steeper, better defined
                        // crossing is preferred when several roots lie inside the data range.
                        wdiff = Math.Abs(cd[idx - 2] - cd[idx + 2]) / 5.0;
                    }

                    double nwdiff = Math.Abs(cd[idx - 1] - cd[idx + 1]) / 3.0;
                    weightIndexZeroCD[numZeroCD] = Math.Max(nwdiff, wdiff);
                    // Picks the index whose next point lies across the sign change, so
                    // interpolation always spans the crossing.
                    if (cd[idx] * cd[idx + 1] < 0.0)
                    {
                        indexIZeroCD[numZeroCD] = idx;
                    }
                    else
                    {
                        indexIZeroCD[numZeroCD] = idx - 1;
                    }

                    numZeroCD++;
                    // At most 20 roots are recorded; the rest of the grid is not scanned.
                    if (numZeroCD == maxRoots)
                    {
                        break;
                    }
                }
            }

            if (numZeroCD > 0)
            {
                // extract index of root nearest to the center of data
                int indexInCorrect = 0;

                double minwavelength = Wavelength[0];
                double maxwavelength = Wavelength[0];
                for (idx = 0; idx < Wavelength.Length; idx++)
                {
                    minwavelength = Math.Min(minwavelength, Wavelength[idx]);
                    maxwavelength = Math.Max(maxwavelength, Wavelength[idx]);
                }

                // Keeps the first root unless it lies outside the measured wavelength span, then
                // prefers in-span roots with larger weight; if none is in span the first root is
                // used.
                for (idx = 1; idx < numZeroCD; idx++)
                {
                    if ((awavelength[indexIZeroCD[indexInCorrect]] < minwavelength) || (awavelength[indexIZeroCD[indexInCorrect]] > maxwavelength))
                    {
                        if ((awavelength[indexIZeroCD[idx]] > minwavelength) && (awavelength[indexIZeroCD[idx]] < maxwavelength))
                        {
                            indexInCorrect = idx;
                        }
                    }

                    if ((awavelength[indexIZeroCD[indexInCorrect]] > minwavelength) &&
                        (awavelength[indexIZeroCD[indexInCorrect]] < maxwavelength) &&
                        (awavelength[indexIZeroCD[idx]] > minwavelength) &&
                        (awavelength[indexIZeroCD[idx]] < maxwavelength) &&
                        (weightIndexZeroCD[idx] > weightIndexZeroCD[indexInCorrect]))
                    {
                        indexInCorrect = idx;
                    }
                }

                // compute root value by interpolation between two points
                double deltalambda = awavelength[indexIZeroCD[indexInCorrect] + 1] - awavelength[indexIZeroCD[indexInCorrect]];
                double deltacd = cd[indexIZeroCD[indexInCorrect] + 1] - cd[indexIZeroCD[indexInCorrect]];
                double ratiocd = -cd[indexIZeroCD[indexInCorrect]] / deltacd;
                double lambdaValue = awavelength[indexIZeroCD[indexInCorrect]] + (ratiocd * deltalambda);
                FiberParameters.LambdaZero = lambdaValue;
                double[] dummyArray = new double[1];
                dummyArray[0] = lambdaValue;
                // Slope is evaluated with the model at the interpolated root rather than at a grid
                // point.
                FiberParameters.SlopeZero = ComputeDispersionSlope(dummyArray)[0];
            }
            else
            {
                // no lambda zero
                FiberParameters.LambdaZero = double.NaN;
                // NaN in both values signals that no zero-dispersion wavelength lies within 1260
                // to 1650 nm.
                FiberParameters.SlopeZero = double.NaN;
            }
        }

        /// <summary>
        /// Converts the parameters extracted during fit from their normalized values to their original values.
        /// </summary>
        protected override void DenormalizeSolution()
        {
            // The fit ran on scaled data: y scaled by YDataNormCoef and x by XDataNormCoef, so
            // coefficient k is scaled back by YDataNormCoef / XDataNormCoef^k.
            FiberParameters.ModelCoefficient = new double[this.polynomialOrder + 1];
            for (int coeffIndex = 0; coeffIndex <= this.polynomialOrder; coeffIndex++)
            {
                FiberParameters.ModelCoefficient[coeffIndex] = NormalizedSolutionVector[coeffIndex] * YDataNormCoef;
                if (coeffIndex > 0)
                {
                    FiberParameters.ModelCoefficient[coeffIndex] /= Math.Pow(XDataNormCoef, coeffIndex);
                }
            }
        }
    }
}
