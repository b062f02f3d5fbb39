using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.CD;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Chromatic dispersion analysis of a measure's relative group delays (wavelengths in meters, delays in seconds):
    /// the equation of the measure's fit is fitted to the delays by least squares, and the dispersion (s/m), its slope
    /// (s/m^2), the zero dispersion wavelength and the coefficient (dispersion per fiber length) follow from it.
    /// </summary>
    public class CDAnalysis
    {
        private const double ReferenceWavelength = 1550e-9;
        // The range where a zero dispersion wavelength is looked for (FiberCDParameters' valid wavelengths).
        private const double MinimumWavelength = 0.65e-6;
        private const double MaximumWavelength = 1.7e-6;

        private CDMeasure measure;
        // The fitted delay is the sum of coefficients[i] * u^powers[i], with u = (wavelength - offset) / scale.
        private int[] powers;
        private double[] coefficients;
        private double offset;
        private double scale;
        private double firstWavelength;
        private double lastWavelength;
        private double rmsError;

        public SingleEndedCD SingleEndedCDData
        {
            get { return this.measure as SingleEndedCD; }
            set { this.SetMeasure(value); }
        }

        public CDMeasure CdMeasureData
        {
            get { return this.measure; }
            set { this.SetMeasure(value); }
        }

        /// <summary>
        /// Fits the measure's equation to its delays and writes the fitted delays and dispersions, the dispersion, slope and
        /// coefficient at 1550 nm, the zero dispersion wavelength and the slope there into the measure.
        /// </summary>
        public void DoChromaticDispersionAnalysis()
        {
            this.FitDelays();
            foreach (RgdData data in this.measure.RgdDatas)
            {
                data.FittedRelativeGroupDelay.Value = this.Delay(data.Wavelength);
                data.Dispersion.Value = this.Dispersion(data.Wavelength);
            }
            this.measure.Fit.RmsError = this.rmsError;
            this.measure.Dispersion.Value = this.Dispersion(ReferenceWavelength);
            this.measure.DispersionSlope.Value = this.Slope(ReferenceWavelength);
            double length = this.measure.FiberLength.Value;
            this.measure.Coefficient.Value = length > 0 ? this.measure.Dispersion.Value / length : double.NaN;
            double lambdaZero = this.FindLambdaZero();
            this.measure.LambdaZero.Value = lambdaZero;
            this.measure.DispersionSlopeAtLambdaZero.Value = double.IsNaN(lambdaZero) ? double.NaN : this.Slope(lambdaZero);
        }

        /// <summary>
        /// The dispersion of largest magnitude over the measure's analysis range (the measured wavelengths when it is not
        /// set), on a 0.1 nm grid, into MaximumDispersion.
        /// </summary>
        public void ComputeMaximumChromaticDispersion()
        {
            this.FitIfNeeded();
            double first = this.measure.AnalysisRangeFirstWavelength;
            double last = this.measure.AnalysisRangeLastWavelength;
            if (!(first > 0 && last > first))
            {
                first = this.firstWavelength;
                last = this.lastWavelength;
            }
            double maximum = double.NaN;
            for (double wavelength = first; wavelength <= last + 0.05e-9; wavelength += 0.1e-9)
            {
                double dispersion = this.Dispersion(Math.Min(wavelength, last));
                if (double.IsNaN(maximum) || Math.Abs(dispersion) > Math.Abs(maximum))
                {
                    maximum = dispersion;
                }
            }
            this.measure.MaximumDispersion.Value = maximum;
        }

        /// <summary>
        /// The coefficient means something when the fiber length is known and the dispersion at 1550 nm changes the delay
        /// over the measured wavelengths by more than the fit's rms error.
        /// </summary>
        public bool CoefficientIsSignificative()
        {
            this.FitIfNeeded();
            double change = Math.Abs(this.Dispersion(ReferenceWavelength)) * (this.lastWavelength - this.firstWavelength);
            return this.measure.FiberLength.Value > 0 && change > this.rmsError;
        }

        public double[] ComputeChromaticDispersion(double[] wavelengths)
        {
            this.FitIfNeeded();
            return Array.ConvertAll(wavelengths, this.Dispersion);
        }

        public double[] ComputeRelativeGroupDelay(double[] wavelengths)
        {
            this.FitIfNeeded();
            return Array.ConvertAll(wavelengths, this.Delay);
        }

        private void SetMeasure(CDMeasure value)
        {
            this.measure = value;
            this.coefficients = null;
        }

        private void FitIfNeeded()
        {
            if (this.coefficients == null)
            {
                this.FitDelays();
            }
        }

        private void FitDelays()
        {
            List<RgdData> points = new List<RgdData>();
            foreach (RgdData data in this.measure.RgdDatas)
            {
                if (data.State != RgdState.Bad && data.Wavelength > 0 && !double.IsNaN(data.RelativeGroupDelay.Value))
                {
                    points.Add(data);
                }
            }
            this.powers = TermPowers(this.measure.Fit.Type);
            if (points.Count < this.powers.Length)
            {
                throw new UnableToMeasureException();
            }
            this.firstWavelength = double.MaxValue;
            this.lastWavelength = double.MinValue;
            foreach (RgdData data in points)
            {
                this.firstWavelength = Math.Min(this.firstWavelength, data.Wavelength);
                this.lastWavelength = Math.Max(this.lastWavelength, data.Wavelength);
            }
            // Polynomials are fitted on the measured range brought to [-1, 1], Sellmeier equations on the wavelength
            // over 1550 nm, which keeps the normal equations well conditioned.
            bool polynomial = Array.TrueForAll(this.powers, power => power >= 0);
            this.offset = polynomial ? (this.firstWavelength + this.lastWavelength) / 2 : 0;
            this.scale = polynomial ? Math.Max((this.lastWavelength - this.firstWavelength) / 2, 1e-12) : ReferenceWavelength;

            int terms = this.powers.Length;
            double[,] normal = new double[terms, terms + 1];
            foreach (RgdData data in points)
            {
                double u = (data.Wavelength - this.offset) / this.scale;
                for (int row = 0; row < terms; row++)
                {
                    double basis = Math.Pow(u, this.powers[row]);
                    for (int column = 0; column < terms; column++)
                    {
                        normal[row, column] += basis * Math.Pow(u, this.powers[column]);
                    }
                    normal[row, terms] += basis * data.RelativeGroupDelay.Value;
                }
            }
            this.coefficients = Solve(normal, terms);

            double sum = 0;
            foreach (RgdData data in points)
            {
                sum += Math.Pow(data.RelativeGroupDelay.Value - this.Delay(data.Wavelength), 2);
            }
            this.rmsError = Math.Sqrt(sum / points.Count);
        }

        private static int[] TermPowers(CDEquationFit fit)
        {
            switch (fit)
            {
                case CDEquationFit.Linear: return new[] { 0, 1 };
                case CDEquationFit.Quadratic: return new[] { 0, 1, 2 };
                case CDEquationFit.Cubic: return new[] { 0, 1, 2, 3 };
                case CDEquationFit.Polynomial4: return new[] { 0, 1, 2, 3, 4 };
                case CDEquationFit.Polynomial7: return new[] { 0, 1, 2, 3, 4, 5, 6, 7 };
                case CDEquationFit.ThreeTermSellmeier: return new[] { 0, 2, -2 };
                case CDEquationFit.FiveTermSellmeier: return new[] { 0, 2, -2, 4, -4 };
                default: throw new UnableToMeasureException("No chromatic dispersion equation: " + fit);
            }
        }

        // Gauss-Jordan elimination with partial pivoting of the augmented matrix.
        private static double[] Solve(double[,] matrix, int size)
        {
            for (int column = 0; column < size; column++)
            {
                int pivot = column;
                for (int row = column + 1; row < size; row++)
                {
                    if (Math.Abs(matrix[row, column]) > Math.Abs(matrix[pivot, column]))
                    {
                        pivot = row;
                    }
                }
                if (matrix[pivot, column] == 0)
                {
                    throw new UnableToMeasureException();
                }
                for (int k = 0; k <= size; k++)
                {
                    double swap = matrix[column, k];
                    matrix[column, k] = matrix[pivot, k];
                    matrix[pivot, k] = swap;
                }
                for (int row = 0; row < size; row++)
                {
                    if (row != column)
                    {
                        double factor = matrix[row, column] / matrix[column, column];
                        for (int k = column; k <= size; k++)
                        {
                            matrix[row, k] -= factor * matrix[column, k];
                        }
                    }
                }
            }
            double[] solution = new double[size];
            for (int row = 0; row < size; row++)
            {
                solution[row] = matrix[row, size] / matrix[row, row];
            }
            return solution;
        }

        private double Delay(double wavelength)
        {
            double u = (wavelength - this.offset) / this.scale;
            double delay = 0;
            for (int i = 0; i < this.powers.Length; i++)
            {
                delay += this.coefficients[i] * Math.Pow(u, this.powers[i]);
            }
            return delay;
        }

        private double Dispersion(double wavelength)
        {
            double u = (wavelength - this.offset) / this.scale;
            double dispersion = 0;
            for (int i = 0; i < this.powers.Length; i++)
            {
                int power = this.powers[i];
                dispersion += power == 0 ? 0 : this.coefficients[i] * power * Math.Pow(u, power - 1) / this.scale;
            }
            return dispersion;
        }

        private double Slope(double wavelength)
        {
            double u = (wavelength - this.offset) / this.scale;
            double slope = 0;
            for (int i = 0; i < this.powers.Length; i++)
            {
                int power = this.powers[i];
                slope += power == 0 || power == 1 ? 0 : this.coefficients[i] * power * (power - 1) * Math.Pow(u, power - 2) / (this.scale * this.scale);
            }
            return slope;
        }

        // The zero of the dispersion nearest the measured wavelengths, on a 1 nm grid refined by bisection; NaN when the
        // dispersion keeps its sign.
        private double FindLambdaZero()
        {
            double center = (this.firstWavelength + this.lastWavelength) / 2;
            double best = double.NaN;
            double previous = this.Dispersion(MinimumWavelength);
            for (double wavelength = MinimumWavelength + 1e-9; wavelength <= MaximumWavelength; wavelength += 1e-9)
            {
                double current = this.Dispersion(wavelength);
                if (Math.Sign(current) != Math.Sign(previous))
                {
                    double low = wavelength - 1e-9, high = wavelength;
                    for (int i = 0; i < 50; i++)
                    {
                        double middle = (low + high) / 2;
                        if (Math.Sign(this.Dispersion(middle)) == Math.Sign(this.Dispersion(low)))
                        {
                            low = middle;
                        }
                        else
                        {
                            high = middle;
                        }
                    }
                    double zero = (low + high) / 2;
                    if (double.IsNaN(best) || Math.Abs(zero - center) < Math.Abs(best - center))
                    {
                        best = zero;
                    }
                }
                previous = current;
            }
            return best;
        }
    }
}
