using System;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// A first order least squares line, Offset + Slope * x, where x counts samples from
    /// RefIndexForStartPoint.
    /// </summary>
    public class Lsa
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
                throw new ArgumentException("The fit needs at least one sample.", "stopIndex");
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
        }

        /// <summary>Sets RmsError to the rms distance of the samples from startIndex to stopIndex (both included) to the line.</summary>
        public void Errors(int startIndex, int stopIndex, double[] samples)
        {
            double sum = 0;
            int count = 0;
            for (int i = startIndex; i <= stopIndex; i++)
            {
                double error = samples[i] - this.ValueFit(i - this.RefIndexForStartPoint);
                sum += error * error;
                count++;
            }
            this.RmsError = count == 0 ? 0 : Math.Sqrt(sum / count);
        }
    }
}
