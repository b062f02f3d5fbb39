using System;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Histogram of a set of values: the sorted values, their counts in equal bins, and the mass
    /// center of the highest peak.
    /// </summary>
    internal class Histogram
    {
        private readonly double[] dataSorted;
        private int[] dataHistogram;
        private double startHistogramValue;
        private double step;

        internal Histogram(double[] vData, int npts)
        {
            this.dataSorted = new double[npts];
            Array.Copy(vData, this.dataSorted, npts);
            // Sorting lets DoHistogram fill bins in one pass.
            Array.Sort(this.dataSorted);
        }

        internal double[] DataSorted
        {
            get { return this.dataSorted; }
        }

        internal int[] DataHistogram
        {
            get { return this.dataHistogram; }
        }

        /// <summary>Counts the values in nptsHistogram equal bins from start to end; values outside are left out.</summary>
        internal void DoHistogram(double start, double end, int nptsHistogram)
        {
            this.startHistogramValue = start;
            this.step = (end - start) / nptsHistogram;
            this.dataHistogram = new int[nptsHistogram];
            foreach (double value in this.dataSorted)
            {
                if (value <= start || value >= end)
                {
                    continue;
                }
                int bin = Math.Min((int)((value - start) / this.step), nptsHistogram - 1);
                this.dataHistogram[bin]++;
            }
        }

        /// <summary>
        /// The mean of the values within the peak: the highest bin and the bins around it down to
        /// half its count. The center of the highest bin when no value lies there.
        /// </summary>
        internal double PeakMassCenter()
        {
            int center = 0;
            for (int i = 1; i < this.dataHistogram.Length; i++)
            {
                if (this.dataHistogram[i] > this.dataHistogram[center])
                    center = i;
            }
            int half = this.dataHistogram[center] / 2;
            int startIndex = center;
            while (startIndex > 0 && this.dataHistogram[startIndex - 1] > half)
                startIndex--;
            int stopIndex = center;
            while (stopIndex < this.dataHistogram.Length - 1 && this.dataHistogram[stopIndex + 1] > half)
                stopIndex++;
            double start = this.startHistogramValue + startIndex * this.step;
            double stop = this.startHistogramValue + (stopIndex + 1) * this.step;
            double sum = 0;
            int count = 0;
            foreach (double value in this.dataSorted)
            {
                if (value >= start && value < stop)
                {
                    sum += value;
                    count++;
                }
            }
            return count > 0 ? sum / count : this.startHistogramValue + (center + 0.5) * this.step;
        }
    }
}
