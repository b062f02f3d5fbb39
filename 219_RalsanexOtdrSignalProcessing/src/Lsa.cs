using System;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// A first order least squares line, Offset + Slope * x, where x counts samples from
    /// RefIndexForStartPoint.
    /// </summary>
    public class Lsa : ICloneable
    {
        public double Offset { get; set; }

        public double Slope { get; set; }

        public int RefIndexForStartPoint { get; set; }

        public double ValueFit(double x)
        {
            return this.Offset + this.Slope * x;
        }

        /// <summary>Rms distance of the samples to the line, as the last call to Errors found it.</summary>
        public double RmsError { get; private set; }

        /// <summary>Fits the line to the samples from startIndex to stopIndex, both included; x is 0 at startIndex.</summary>
        public void Fit(int startIndex, int stopIndex, float[] samples)
        {
            this.Fit(startIndex, stopIndex, i => samples[i]);
        }

        public void Fit(int startIndex, int stopIndex, double[] samples)
        {
            this.Fit(startIndex, stopIndex, i => samples[i]);
        }

        private void Fit(int startIndex, int stopIndex, Func<int, double> sample)
        {
            int count = stopIndex - startIndex + 1;
            if (count < 1)
            {
                // An empty window (the OLM analysis fits up to a cursor that an earlier event can overlap) gives no line.
                this.Slope = double.NaN;
                this.Offset = double.NaN;
                this.Mean = double.NaN;
                this.RefIndexForStartPoint = startIndex;
                this.count = 0;
                return;
            }
            double sumX = 0, sumY = 0, sumXX = 0, sumXY = 0;
            for (int i = 0; i < count; i++)
            {
                double y = sample(startIndex + i);
                sumX += i;
                sumY += y;
                sumXX += (double)i * i;
                sumXY += i * y;
            }
            double denominator = count * sumXX - sumX * sumX;
            this.Slope = denominator == 0 ? 0 : (count * sumXY - sumX * sumY) / denominator;
            this.Offset = (sumY - this.Slope * sumX) / count;
            this.RefIndexForStartPoint = startIndex;
            this.count = count;
            this.Mean = sumY / count;
        }

        /// <summary>Sets RmsError to the rms distance of the samples from startIndex to stopIndex (both included) to the line,
        /// MaximumError to the largest distance and NumberOfCrossing to the number of times the samples cross the line.</summary>
        public void Errors(int startIndex, int stopIndex, double[] samples)
        {
            this.Errors(startIndex, stopIndex, i => samples[i]);
        }

        public void Errors(int startIndex, int stopIndex, float[] samples)
        {
            this.Errors(startIndex, stopIndex, i => samples[i]);
        }

        private void Errors(int startIndex, int stopIndex, Func<int, double> sample)
        {
            double sum = 0, maximum = 0;
            int count = 0, crossings = 0, previousSign = 0;
            for (int i = startIndex; i <= stopIndex; i++)
            {
                double error = sample(i) - this.ValueFit(i - this.RefIndexForStartPoint);
                sum += error * error;
                maximum = Math.Max(maximum, Math.Abs(error));
                int sign = Math.Sign(error);
                if (sign != 0)
                {
                    if (previousSign != 0 && sign != previousSign)
                    {
                        crossings++;
                    }
                    previousSign = sign;
                }
                count++;
            }
            this.RmsError = count == 0 ? 0 : Math.Sqrt(sum / count);
            this.MaximumError = maximum;
            this.NumberOfCrossing = crossings;
        }

        /// <summary>Fits the line to raw trace samples, each the level times factor (a trace's RawSamples and RawSamplesFactor).</summary>
        public void Fit(int startIndex, int stopIndex, ushort[] rawSamples, double factor)
        {
            this.Fit(startIndex, stopIndex, i => rawSamples[i] / factor);
        }

        public void Errors(int startIndex, int stopIndex, ushort[] rawSamples, double factor)
        {
            this.Errors(startIndex, stopIndex, i => rawSamples[i] / factor);
        }

        /// <summary>
        /// Value at x of the line, where x lies at most maxDeltaX samples beyond the fitted window; further out the level
        /// goes on with the expected slope, so a short fit is not extrapolated far with its own slope.
        /// </summary>
        public double ValueFit(double x, double expectedSlope, double maxDeltaX)
        {
            double last = Math.Max(0, this.count - 1);
            double clamped = Math.Max(-maxDeltaX, Math.Min(last + maxDeltaX, x));
            return this.ValueFit(clamped) + expectedSlope * (x - clamped);
        }

        // Members the OLM analysis (208) reads: the fit's mean and its value at the start, the largest residual and the
        // number of crossings of the line (the independent samples of a noisy fit), the error of the level the line
        // projects at a sample, the slope error of a fit of n points and its inverse, and the value at a slope held
        // between two bounds.
        private int count;

        /// <summary>Mean of the fitted samples.</summary>
        public double Mean { get; set; }

        /// <summary>Largest distance of a sample to the line, as the last call to Errors found it.</summary>
        public double MaximumError { get; private set; }

        /// <summary>Number of times the samples crossed the line, as the last call to Errors found it.</summary>
        public int NumberOfCrossing { get; private set; }

        /// <summary>Value of the line at the start of the fit; setting it moves the offset.</summary>
        public double ValueFitAtStartPosition
        {
            get { return this.ValueFit(0); }
            set { this.Offset = value; }
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Standard error of the level the line gives at the trace index, for samples of the given rms noise: it grows
        /// with the distance of the index to the middle of the fit.
        /// </summary>
        public double ComputeProjectionError(double rmsError, int index)
        {
            int n = Math.Max(1, this.count);
            double center = (n - 1) / 2.0;
            double sxx = n * ((double)n * n - 1) / 12.0;
            double distance = index - this.RefIndexForStartPoint - center;
            return rmsError * Math.Sqrt(1.0 / n + (sxx > 0 ? distance * distance / sxx : 0));
        }

        /// <summary>Standard error of the slope of a fit of pointsNumber points spaced by deltaX with noise noiseSigma.</summary>
        public static double ComputeMaximumSlopeError(double noiseSigma, int pointsNumber, double deltaX)
        {
            double n = pointsNumber;
            if (n < 2 || deltaX == 0)
            {
                return double.PositiveInfinity;
            }
            return noiseSigma * Math.Sqrt(12.0 / (n * (n * n - 1))) / Math.Abs(deltaX);
        }

        /// <summary>Fewest points (at least 2) a fit needs for its slope error to stay within maxSlopeError.</summary>
        public static int ComputeMinLsaLength(double noiseSigma, double maxSlopeError, double deltaX)
        {
            if (maxSlopeError <= 0 || deltaX == 0)
            {
                return int.MaxValue;
            }
            double target = 12.0 * noiseSigma * noiseSigma / (maxSlopeError * maxSlopeError * deltaX * deltaX);
            int n = Math.Max(2, (int)Math.Ceiling(Math.Pow(target, 1.0 / 3.0)));
            while (n > 2 && ComputeMaximumSlopeError(noiseSigma, n - 1, deltaX) <= maxSlopeError)
            {
                n--;
            }
            while (ComputeMaximumSlopeError(noiseSigma, n, deltaX) > maxSlopeError && n < int.MaxValue / 2)
            {
                n++;
            }
            return n;
        }

        /// <summary>Value at x of the line turned about the middle of the fit so that its slope lies between the two bounds.</summary>
        public double ValueFitMinMaxCheck(double x, double slopeBound1, double slopeBound2)
        {
            double slope = Math.Max(Math.Min(slopeBound1, slopeBound2), Math.Min(Math.Max(slopeBound1, slopeBound2), this.Slope));
            double center = (Math.Max(1, this.count) - 1) / 2.0;
            return this.ValueFit(center) + slope * (x - center);
        }

    }
}
