/*
 * Bins a sorted copy of sample values into equal-width bins and measures the tallest peak. The
 * constructor copies and sorts the samples once. One of the two DoHistogram methods must run
 * before any peak method, because those methods read the bins, start value and step it sets. The
 * peak methods find the peak's bin range with a threshold of one tenth of the tallest bin. They
 * then map that range back onto the sorted samples to average or spread them.
 */
using System;
using System.Linq;
using Ralsanex.Otdr.SignalProcessing;


namespace Ralsanex.Olm.SignalProcessing
{
    internal class Histogram
    {
        // Data
        private double[] dataSorted;                //Sorted db/m sample value

        private int[] dataHistogram;                //Gaussian like histogram of db/m sample value
        private double startHistogramValue;         //First histogram value
        private double stopHistogramValue;          //Last histogram value
        private double step;                        //Histogram's step


        //constructor - create Histogram from data
        internal Histogram(double[] vData, int npts)
        {
            dataSorted = new double[npts];
            // Buffer.BlockCopy counts bytes, so npts is scaled by sizeof(double); only the first
            // npts samples of vData are copied.
            Buffer.BlockCopy(vData, 0, dataSorted, 0, npts * sizeof(double));

            // With the values in ascending order, the binning loops can move through the bins in
            // one forward pass.
            System.Array.Sort(dataSorted);  //acsending sort
        }


        //Histogram - normal case (see Power CW)
        internal void DoHistogram(double start, double end, int nptsHistogram)
        {

            stopHistogramValue = end;
            startHistogramValue = start;
            // The step is the bin width; for example start 0, end 10 and 20 bins give a step of
            // 0.5.
            step = (stopHistogramValue - startHistogramValue) / nptsHistogram;
            dataHistogram = new int[nptsHistogram];


            double h_stop = startHistogramValue;

            // search histogram start point
            int k = 0;
            // Skips every sample less than or equal to start, so a value exactly at start is not
            // counted.
            for (; k < dataSorted.Length; k++)
            {
                if (dataSorted[k] > startHistogramValue)
                    break;
            }

            //Do Histogram
            h_stop = startHistogramValue + step;
            int iHist = 0;
            for (int i = k; i < dataSorted.Length; i++)
            {
                if (dataSorted[i] < h_stop)
                    dataHistogram[iHist]++;
                else
                {
                    // Each sample at or above the current bin edge moves the bin index forward by
                    // one. The loop ends once the index passes the last bin.
                    iHist++;

                    h_stop += step;
                    if (iHist==dataHistogram.Length)
                        break;
                }
            }


            // add left or right point of histogram
            for (int i = 1; i < (dataHistogram.Length - 1); i++)
            {
                // This fills dips inside a bin run. If both neighbours are nonzero and the bin is
                // below half their rounded mean (integer division), the bin takes that mean. For
                // example, neighbours 10 and 12 give m = 11 and m / 2 = 5, so a bin of 4 becomes
                // 11. Bins are updated in index order, so a filled bin feeds the next comparison.
                int m = (int)Math.Round((dataHistogram[i - 1] + dataHistogram[i + 1]) / 2.0);
                if (dataHistogram[i] < m / 2 && dataHistogram[i - 1] > 0 && dataHistogram[i + 1] > 0)
                {
                    dataHistogram[i] = m;
                }
            }
        }


        //Histogram - short case (see Power AB)
        internal void DoHistogramShortDataVector(double start, double end, int nptsHistogram)
        {
            stopHistogramValue = end;
            startHistogramValue = start;
            step = (stopHistogramValue - startHistogramValue) / nptsHistogram;
            dataHistogram = new int[nptsHistogram];

            double h_stop = startHistogramValue;

            // search histogram start point
            int index = 0;
            for (; index < dataSorted.Length; index++)
            {
                if (dataSorted[index] > startHistogramValue)
                    break;
            }

            //Do Histogram
            h_stop = startHistogramValue + step;
            int iHist = 0;
            for (int i = index; i < dataSorted.Length; i++)
            {
                if (dataSorted[i] < h_stop)
                    dataHistogram[iHist] = dataHistogram[iHist] + 1;
                else
                {
                    // Moves past as many bins as needed so the sample lands in the bin that
                    // contains it. For example, with start 0 and step 1, a sample of 3.2 seen
                    // while in bin 0 ends in bin 3 with an edge of 4.
                    while (dataSorted[i] >= h_stop && iHist < dataHistogram.Length)
                    {
                        iHist++;
                        h_stop += step;
                    }

                    if (iHist==dataHistogram.Length)
                        break;

                    dataHistogram[iHist] = dataHistogram[iHist] + 1;
                }
            }
        }



        //return X given peak histogram position
        internal double PeakPosition()
        {
            int indexPeak = DspTools.MaxIndex(dataHistogram, 0, dataHistogram.Length);
            // Returns the centre of the tallest bin; for example bin 2 with start 0 and step 0.5
            // gives 1.25.
            double value = startHistogramValue + (indexPeak + 0.5) * step;
            return value;
        }



        //return X given peak's mass center position
        internal double PeakMassCenter()
        {
            int peakStart, peakStop, peakCenter;
            PeakStartStop(out peakStart, out peakStop, out peakCenter);

            int npts = 0;
            double peakCenterValue = 0;
            // The centres of the first and last peak bins bound the samples that are averaged. If
            // no sample falls inside, the result is the centre of the tallest bin.
            double vStart = startHistogramValue + (peakStart + 0.5) * step;
            double vStop = startHistogramValue + (peakStop + 0.5) * step;

            //find peak mass center
            for (int i = 0; i < dataSorted.Length; i++)
                if ((dataSorted[i] >= vStart) && (dataSorted[i] <= vStop))
                {
                    peakCenterValue = peakCenterValue + dataSorted[i];
                    npts++;
                }

            if (npts > 0)
                peakCenterValue /= npts;
            else
                peakCenterValue = startHistogramValue + (peakCenter + 0.5) * step;

            return peakCenterValue;
        }

                   
       

        //return standard deviation of the histogram columns around the peak mass center position
        internal double PeakCenterDeviation()
        {
            int peakStart, peakStop, peakCenter;
            PeakStartStop(out peakStart, out peakStop, out peakCenter);

            double stdev = 0;
            double dv;
            int npts = 0;
            double pkPosition = PeakMassCenter();

            //compute hard limited "modified" distance from peak position
            for (int i = peakStart; i < peakStop; i++)
            {
                npts = npts + dataHistogram[i];
                // Each bin's squared distance from its centre to the mass centre is weighted by
                // its count; the bin at peakStop is excluded.
                dv = startHistogramValue + (i + 0.5)*step - pkPosition;
                stdev += (dataHistogram[i] * dv * dv);
            }

            if (npts > 0)
                stdev = Math.Sqrt(stdev / npts);
            else
                stdev = 0;

            return stdev;
        }



        //return sorted vector
        internal double[] DataSorted
        {
            get { return dataSorted; }
        }




        /// <summary>
        /// Ratio of the tallest bin count to the mean bin count.
        /// </summary>
        internal double RatioMaxMean()
        {
            double mean = DspTools.Mean(dataHistogram);
            double max = DspTools.Max(dataHistogram);
            return max / mean;
        }



        internal double PeakSTD()
        {
            int start, stop;
            PeakStartStopDataSorted(out start, out stop);
            // Widens the window to at least two samples. If that would run past the end of the
            // data, start moves back to stop minus two instead.
            int newStop = Math.Max(stop, start + 2);

            if (newStop > dataSorted.Length)
                start = stop - 2;
            else
                stop = newStop;

            return DspTools.StandardDeviation(dataSorted, start, stop);
        }



        //return the start, stop index of the major histogram peak        
        private void PeakStartStop(out int start, out int stop, out int centerIndex)
        {
            // For example, a tallest bin of 50 gives a threshold of 5. stop walks right to the
            // first bin below 5, or to Length. start walks left to the first bin below 5, or to 0.
            centerIndex = DspTools.MaxIndex(dataHistogram, 0, dataHistogram.Length);

            //Found peak start and stop
            double peakThreshold = dataHistogram[centerIndex] / 10.0;

            stop = centerIndex;
            for (; stop < dataHistogram.Length; stop++)
                if (dataHistogram[stop] < peakThreshold)
                    break;

            start = centerIndex;
            for (; start > 0; start--)
                if (dataHistogram[start] < peakThreshold)
                    break;
        }



        //return the start, stop index of the major peak in the "DataSorted" vector         
        private void PeakStartStopDataSorted(out int start, out int stop)
        {
            // The window starts at the first sample above a quarter of the mass centre. It stops
            // at the first sample above that plus a quarter of its absolute value. For example, a
            // mass centre of 8 gives start above 2 and stop above 4.
            double peakValue = PeakMassCenter();
            double peakThreshold = peakValue / 4.0;


            //find start index of the peak of data
            start = 0;
            while (start < dataSorted.Length)
            {
                if (dataSorted[start] > peakThreshold) break;
                start++;
            }


            //find stop index of the peak of data
            stop = start;
            while (stop < dataSorted.Length)
            {
                if (dataSorted[stop] > peakThreshold + Math.Abs(peakValue / 4.0)) break;
                stop++;
            }            
        }

    }
}
