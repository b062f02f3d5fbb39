/*
 * Builds a histogram of ascending-sorted values whose bin count grows with the spread of the data:
 * about one bin per 0.5 of range, at least two, and no more than the caller's limit. Bins holds
 * the upper edge of each bin and HistorgramValues holds the counts. Each ComputeHistogram call
 * replaces both arrays, so one instance can be reused.
 */
using System;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public class HrdcHistogram
    {
        public int[] HistorgramValues { get { return histogramValues; } set { histogramValues = value; } }
        int[] histogramValues;
        public double[] Bins { get { return bins; } set { bins = value; } }
        double[] bins;
        /// <summary>
        /// Expects dataSorted in ascending order and creates bin edges as the walk passes them.
        /// Example: min 1.0 and max 2.0 give a range of 1.01, then floor(1.01/0.5)+1 = 3 bins under
        /// a limit of 7, a binSize of about 0.337, and edges 1.337, 1.673 and 2.01.
        /// </summary>
        public void ComputeHistogram(double[] dataSorted, int numberOfBins)
        {
            double min = Ralsanex.Otdr.SignalProcessing.DspTools.Min(dataSorted);
            double range = Ralsanex.Otdr.SignalProcessing.DspTools.Max(dataSorted) - min + 0.01; // to make sure max falls into last bin
            int maxNumberOfBins = numberOfBins;
            numberOfBins = (int) Math.Floor(range / 0.5) + 1;
            numberOfBins = Math.Max(numberOfBins, 2);
            numberOfBins = Math.Min(numberOfBins, maxNumberOfBins);
            double binSize = range / numberOfBins;

            histogramValues = new int[numberOfBins];
            bins = new double[numberOfBins];
            int currBin = 0;

            bins[currBin] = min + binSize;
            for (int i = 0; i < dataSorted.Length; i++)
            {
                if (dataSorted[i] < bins[currBin])
                {
                    histogramValues[currBin]++;
                }
                else
                {
                    do
                    {
                        currBin++;
                        if (currBin == histogramValues.Length)
                        {
                            break;
                        }
                        bins[currBin] = bins[currBin - 1] + binSize;
                    } while (dataSorted[i] >= bins[currBin]);
                    histogramValues[currBin]++;
                }
            }
            // Sets the edges of trailing bins that no value reached, so Bins is complete even when
            // the data stops early.
            for (int b = currBin + 1; b < bins.Length; b++)
            {
                bins[b] = bins[b - 1] + binSize;
            }
        }
    }
}
