/*
 * Builds a histogram from a sorted copy of sample values and estimates where its main peak lies
 * and how wide it is. The constructor copies and sorts the samples. DoHistogram must run before
 * any peak method, because those methods read the bin counts, edges and width it sets. The peak
 * methods find the tallest bin and grow a window outward from it until counts drop below a
 * fraction of its height. They then average, or measure the spread of, either the bin centres or
 * the sorted samples inside that window.
 */
using System;
using System.Linq;

namespace Ralsanex.Seda.SignalProcessing
{
    class Histogram
    {
        /// <summary>
        /// Ascending copy of the first npts input samples; every peak method searches it in order.
        /// </summary>
        double[] dataSorted;
        int[] dataHistogram;
        double startHistogramValue;
        double stopHistogramValue;
        /// <summary>
        /// Bin width, (end - start) / bin count; with start 0, end 10 and 5 bins it is 2.
        /// </summary>
        double step;

        internal Histogram(double[] vData, int npts)
        {
            dataSorted = new double[npts];
            // BlockCopy counts bytes, so npts * 8 copies npts doubles, and npts must not exceed
            // vData.Length.
            System.Buffer.BlockCopy(vData, 0, dataSorted, 0, npts * 8);
            Array.Sort(dataSorted);
        }

        /// <summary>
        /// Counts samples into half-open bins [start + k*step, start + (k+1)*step) and leaves out
        /// samples below start or at or above end. With start 0, end 10 and 5 bins, 3.5 goes to bin
        /// 1 and 10 goes to no bin.
        /// </summary>
        internal void DoHistogram(double start, double end, int nptsHistogram)
        {
            stopHistogramValue = end;
            startHistogramValue = start;

            step = (stopHistogramValue - startHistogramValue) / nptsHistogram;
            dataHistogram = new int[nptsHistogram];

            double currentStop = startHistogramValue;

            int startId = 0;
            // Skips samples below start; a sample exactly equal to start falls in bin 0.
            for (startId = 0; startId < dataSorted.Length; startId++)
            {
                if (dataSorted[startId] >= startHistogramValue)
                    break;
            }

            currentStop = startHistogramValue + step;
            int histogramId = 0;
            for (int i = startId; i < dataSorted.Length; i++)
            {
                // Because samples are sorted, each sample either lands in the current bin or moves
                // the cursor up to the bin that holds it.
                if (dataSorted[i] < currentStop)
                    dataHistogram[histogramId]++;
                else
                {
                    // When a sample crosses a bin edge the cursor advances to the bin that holds
                    // the sample, which is then counted.
                    while (histogramId < dataHistogram.Length && dataSorted[i] >= currentStop)
                    {
                        histogramId++;
                        currentStop += step;
                    }
                    // The cursor ran past the last bin, so this sample and every later, larger one
                    // lies at or above end.
                    if (histogramId == dataHistogram.Length)
                        break;
                    dataHistogram[histogramId]++;
                }
            }
        }

        /// <summary>
        /// Sorted data.
        /// </summary>
        internal double[] DataSorted
        {
            get { return dataSorted; }
        }

        /// <summary>
        /// Histogram data
        /// </summary>
        internal int[] DataHistogram
        {
            get { return dataHistogram; }
        }

        /// <summary>
        /// Peak absical position.
        /// </summary>
        internal double PeakPosition()
        {
            // Returns the centre of the tallest bin: with start 0, step 2 and tallest bin 1, the
            // result is 3.
            int maxIndex = DspTools.MaxIndex(dataHistogram, 0, dataHistogram.Length);
            // Should return position in the center of the bin
            // so we add half a step
            return startHistogramValue + (maxIndex + 0.5) * step;
        }

        /// <summary>
        /// Averages the raw samples lying between the centres of the peak window's first and last
        /// bins, which is finer than a bin centre. If no sample lies there, it falls back to the
        /// tallest bin's centre.
        /// </summary>
        internal double PeakMassCenter()
        {
            int startIndex, stopIndex, centerIndex;
            PeakStartStop(out startIndex, out stopIndex, out centerIndex);
            int numberOfPoints = 0;
            double mean = 0;
            double start = startHistogramValue + (startIndex + 0.5) * step;
            double stop = startHistogramValue + (stopIndex + 0.5) * step;
            for (int i = 0; i < dataSorted.Length; i++)
            {
                if (dataSorted[i] >= start && dataSorted[i] <= stop)
                {
                    mean += dataSorted[i];
                    numberOfPoints++;
                }
            }
            if (numberOfPoints > 0)
                mean = mean / numberOfPoints;
            else
                mean = startHistogramValue + (centerIndex + 0.5) * step;
            return mean;
        }

        /// <summary>
        /// Count-weighted root-mean-square distance of bin centres from PeakMassCenter, over bins
        /// startIndex up to stopIndex - 1; it stays 0 when those bins hold no counts.
        /// </summary>
        internal double PeakCenterDeviation()
        {
            int startIndex, stopIndex, centerIndex;
            PeakStartStop(out startIndex, out stopIndex, out centerIndex);
            double sum2Dev = 0;
            double deviation;
            int numberOfPoints = 0;
            double massCenter = PeakMassCenter();
            // Loop over the peak only
            for (int i = startIndex; i < stopIndex; i++)
            {
                numberOfPoints += dataHistogram[i];
                deviation = startHistogramValue + (i + 0.5) * step - massCenter;
                sum2Dev += dataHistogram[i] * deviation * deviation;
            }
            if (numberOfPoints > 0)
                sum2Dev = Math.Sqrt(sum2Dev / numberOfPoints);
            return sum2Dev;
        }


        /// <summary>
        /// Ratio of the tallest bin's count to the mean bin count.
        /// </summary>
        internal double RatioMaxMean()
        {
            double mean = DspTools.Mean(dataHistogram);
            return DspTools.Max(dataHistogram) / mean;
        }


        /// <summary>
        /// Standard deviation of the sorted samples in the index range that PeakStartStopDataSorted
        /// centres on PeakMassCenter.
        /// </summary>
        internal double PeakSTD()
        {
            int sortedStartIndex, sortedStopIndex;
            PeakStartStopDataSorted(out sortedStartIndex, out sortedStopIndex);

            return DspTools.StandardDeviation(dataSorted, sortedStartIndex, sortedStopIndex);
        }

        /// <summary>
        /// Walks outward from the tallest bin until a bin holds under a tenth of its count. With
        /// counts [1,3,20,15,1] the trigger is 2, so stop ends at 4 and start at 0, because the
        /// left walk halts on reaching index 0 without testing it. stop equals the bin count when
        /// no bin to the right drops below the trigger.
        /// </summary>
        void PeakStartStop(out int start, out int stop, out int centerIndex)
        {
            centerIndex = DspTools.MaxIndex(dataHistogram, 0, dataHistogram.Length);
            double trigger = dataHistogram[centerIndex] / 10.0;
            stop = centerIndex;
            while (stop < dataHistogram.Length)
            {
                if (dataHistogram[stop] < trigger)
                    break;
                stop++;
            }
            start = centerIndex;
            while (start > 0)
            {
                if (dataHistogram[start] < trigger)
                    break;
                start--;
            }
        }

        /// <summary>
        /// Works like PeakMassCenter but uses the stricter window of PeakStartStop2. Its lower
        /// limit sits half a step below the first bin's lower edge, and its upper limit is the last
        /// bin's centre.
        /// </summary>
        public double RefinedPeakMean()
        {
            // Start and stop of the histogram in multiple of "bins"
            int startBin = 0, stopBin = 0, centerIndex = 0;

            // Find the cut offs
            PeakStartStop2(out startBin, out stopBin, out centerIndex);

            // Convert in actual units
            double start = startHistogramValue + (startBin - 0.5) * step;
            double stop = startHistogramValue + (stopBin + 0.5) * step;

            // Average data points
            int numberOfPoints = 0;
            double mean = 0;
            // Samples are sorted, so the loop stops at the first one above stop.
            for (int i = 0; i < dataSorted.Length; i++)
            {
                if (dataSorted[i] >= start)
                {
                    if (dataSorted[i] > stop)
                        break;
                    mean += dataSorted[i];
                    numberOfPoints++;
                }
            }
            if (numberOfPoints > 0)
                mean = mean / numberOfPoints;
            else
                mean = startHistogramValue + (centerIndex + 0.5) * step;

            return mean;
        }

        void PeakStartStop2(out int start, out int stop, out int centerIndex)
        {
            centerIndex = DspTools.MaxIndex(dataHistogram, 0, dataHistogram.Length);
            // A fifth of the peak count, with a floor of 1.5, so a bin needs at least 2 counts to
            // stay in the window even when the peak is small.
            double trigger = Math.Max(dataHistogram[centerIndex] / 5.0, 1.5);
            stop = centerIndex;
            while (stop < dataHistogram.Length)
            {
                if (dataHistogram[stop] < trigger)
                    break;
                stop++;
            }
            start = centerIndex;
            while (start > 0)
            {
                if (dataHistogram[start] < trigger)
                    break;
                start--;
            }
        }

        /// <summary>
        /// Finds the index range of sorted samples within |middle|/4 of the mass centre. start is
        /// the first sample above the lower bound, and stop is the first above the upper bound, or
        /// the array length.
        /// </summary>
        void PeakStartStopDataSorted(out int start, out int stop)
        {
            // Deviation on top and bottom should be similar
            double middle = PeakMassCenter();
            // Window spans a quarter of the mass centre's magnitude on each side of the mass
            // centre.
            double dev = middle / 4.0;
            start = 0;
            while (start < dataSorted.Length)
            {
                // Math.Abs keeps the lower bound below the upper one when the mass centre is
                // negative.
                if (dataSorted[start] > middle - Math.Abs(dev))
                    break;
                start++;
            }
            stop = start;
            while (stop < dataSorted.Length)
            {
                if (dataSorted[stop] > middle + Math.Abs(dev))
                    break;
                stop++;
            }
        }
    }
}
