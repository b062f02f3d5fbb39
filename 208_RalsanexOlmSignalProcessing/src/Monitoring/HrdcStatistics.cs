/*
 * Collects per-HRDC loss figures for a PON, for one splitter or for the whole PON, and reduces
 * each of four series to a mean, a standard deviation and a histogram. ComputeStatistics reads
 * PonObject and SplitterId, so both must be set first. It fills all the scalar and histogram
 * properties in one pass. The four series are the current loss and its differences from the last
 * compliant, initial and expected losses.
 */
using System;
using Ralsanex.Kernos;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    public class HrdcStatistics
    {
        /// <summary>
        /// Provides the HRDC list and the loss computations, and must be assigned before
        /// ComputeStatistics runs.
        /// </summary>
        private Pon ponObject;
        public Pon PonObject { get { return ponObject; } set { ponObject = value; } }

        /// <summary>
        /// Selects which HRDCs are included. It starts empty rather than null so that the Equals
        /// call in ComputeStatistics has an object to run on.
        /// </summary>
        private string splitterId = String.Empty;
        public string SplitterId { get { return splitterId; } set { splitterId = value; } }

        private double hrdcLossAverage;
        [Unit(Unit.dB)]
        public double HrdcLossAverage { get { return hrdcLossAverage; } set { hrdcLossAverage = value; } }

        private double hrdcLossStdDev;
        [Unit(Unit.dB)]
        public double HrdcLossStdDev { get { return hrdcLossStdDev; } set { hrdcLossStdDev = value; } }

        private double hrdcShortTermDeltaLossAverage;
        [Unit(Unit.dB)]
        public double HrdcShortTermDeltaLossAverage { get { return hrdcShortTermDeltaLossAverage; } set { hrdcShortTermDeltaLossAverage = value; } }

        private double hrdcShortTermDeltaLossStdDev;
        [Unit(Unit.dB)]
        public double HrdcShortTermDeltaLossStdDev { get { return hrdcShortTermDeltaLossStdDev; } set { hrdcShortTermDeltaLossStdDev = value; } }

        private double hrdcLongTermDeltaLossAverage;
        [Unit(Unit.dB)]
        public double HrdcLongTermDeltaLossAverage { get { return hrdcLongTermDeltaLossAverage; } set { hrdcLongTermDeltaLossAverage = value; } }

        private double hrdcLongTermDeltaLossStdDev;
        [Unit(Unit.dB)]
        public double HrdcLongTermDeltaLossStdDev { get { return hrdcLongTermDeltaLossStdDev; } set { hrdcLongTermDeltaLossStdDev = value; } }

        private double hrdcExcessLossAverage;
        [Unit(Unit.dB)]
        public double HrdcExcessLossAverage { get { return hrdcExcessLossAverage; } set { hrdcExcessLossAverage = value; } }

        private double hrdcExcessLossStdDev;
        [Unit(Unit.dB)]
        public double HrdcExcessLossStdDev { get { return hrdcExcessLossStdDev; } set { hrdcExcessLossStdDev = value; } }

        /// <summary>
        /// The histogram arrays have only getters and are filled by ComputeStatistics from
        /// HrdcHistogram results.
        /// </summary>
        private int[] hrdcLossHistogramValues;
        public int[] HrdcLossHistogramValues { get { return hrdcLossHistogramValues; } }
        private double[] hrdcLossHistogramBins;
        public double[] HrdcLossHistogramBins { get { return hrdcLossHistogramBins; } }

        private int[] hrdcShortTermDeltaHistogramValues;
        public int[] HrdcShortTermDeltaHistogramValues { get { return hrdcShortTermDeltaHistogramValues; } }
        private double[] hrdcShortTermDeltaHistogramBins;
        public double[] HrdcShortTermDeltaHistogramBins { get { return hrdcShortTermDeltaHistogramBins; } }

        private int[] hrdcLongTermDeltaHistogramValues;
        public int[] HrdcLongTermDeltaHistogramValues { get { return hrdcLongTermDeltaHistogramValues; } }
        private double[] hrdcLongTermDeltaHistogramBins;
        public double[] HrdcLongTermDeltaHistogramBins { get { return hrdcLongTermDeltaHistogramBins; } }

        private int[] hrdcExcessLossHistogramValues;
        public int[] HrdcExcessLossHistogramValues { get { return hrdcExcessLossHistogramValues; } }
        private double[] hrdcExcessLossHistogramBins;
        public double[] HrdcExcessLossHistogramBins { get { return hrdcExcessLossHistogramBins; } }
        

        /// <summary>
        /// Filters the HRDCs and computes the four values for each one. It then sorts each series
        /// and runs the mean, standard deviation and histogram on each in turn.
        /// </summary>
        public void ComputeStatistics()
        {
            // gather values
            System.Collections.ArrayList hrdcLossValues = new System.Collections.ArrayList();
            System.Collections.ArrayList hrdcShortTermDeltaLossValues = new System.Collections.ArrayList();
            System.Collections.ArrayList hrdcLongTermDeltaLossValues = new System.Collections.ArrayList();
            System.Collections.ArrayList hrdcExcessLossValues = new System.Collections.ArrayList();

            bool computeTotalPon = false;
            // A splitter ID equal to the first-stage splitter selects the total PON. Every HRDC
            // that passes the other checks is then kept, whatever splitter it belongs to.
            if( string.Compare(splitterId, ponObject.FirstStageSplitter.ID) == 0 )
            {
                computeTotalPon = true;
            }

            double loss = 0.0;
            foreach(Hrdc hrdcObject in ponObject.HrdcList)
            {
                // Removed HRDCs and possible echoes are skipped in both modes.
                if( hrdcObject.Status != HrdcStatus.Removed && !hrdcObject.PossibleEcho && ( computeTotalPon || splitterId.Equals(hrdcObject.CorrespondingSplitterID) ) ) // not removed HRDC connected to same splitter
                {
                    // The current loss is computed once and used as the starting value for all
                    // three deltas. Each kept HRDC therefore adds exactly one entry to every
                    // series.
                    loss = ponObject.ComputeHrdcCurrentLoss(hrdcObject);
                    hrdcLossValues.Add(loss);
                    hrdcShortTermDeltaLossValues.Add(loss - ponObject.ComputeHrdcLastCompliantLoss(hrdcObject));
                    hrdcLongTermDeltaLossValues.Add(loss - ponObject.ComputeHrdcInitialLoss(hrdcObject));
                    hrdcExcessLossValues.Add(loss - ponObject.ComputeHrdcExpectedLoss(hrdcObject));
                }
            }

            // sort array
            hrdcLossValues.Sort();
            hrdcShortTermDeltaLossValues.Sort();
            hrdcLongTermDeltaLossValues.Sort();
            hrdcExcessLossValues.Sort();

            // The ArrayList holds boxed doubles, so ToArray with typeof(double) produces the
            // double[] that the DSP routines take.
            double[] sortedValues = (double [])hrdcLossValues.ToArray(typeof(double));
            hrdcLossAverage = Ralsanex.Otdr.SignalProcessing.DspTools.Mean(sortedValues);
            hrdcLossStdDev = Ralsanex.Otdr.SignalProcessing.DspTools.StandardDeviation(sortedValues);

            // One HrdcHistogram serves all four series. Each ComputeHistogram call allocates fresh
            // arrays, so the references copied out earlier are not overwritten.
            HrdcHistogram histogram = new HrdcHistogram();
            // Seven caps the bin count, and fewer bins are used when the spread is below about 3
            // dB. For example, a spread of 1.2 gives floor(1.21/0.5)+1 = 3 bins.
            histogram.ComputeHistogram(sortedValues, 7);
            hrdcLossHistogramValues = histogram.HistorgramValues;
            hrdcLossHistogramBins = histogram.Bins;

            sortedValues = (double[])hrdcShortTermDeltaLossValues.ToArray(typeof(double));
            hrdcShortTermDeltaLossAverage = Ralsanex.Otdr.SignalProcessing.DspTools.Mean(sortedValues);
            hrdcShortTermDeltaLossStdDev = Ralsanex.Otdr.SignalProcessing.DspTools.StandardDeviation(sortedValues);
            histogram.ComputeHistogram(sortedValues, 7);
            hrdcShortTermDeltaHistogramValues = histogram.HistorgramValues;
            hrdcShortTermDeltaHistogramBins = histogram.Bins;

            sortedValues = (double[])hrdcLongTermDeltaLossValues.ToArray(typeof(double));
            hrdcLongTermDeltaLossAverage = Ralsanex.Otdr.SignalProcessing.DspTools.Mean(sortedValues);
            hrdcLongTermDeltaLossStdDev = Ralsanex.Otdr.SignalProcessing.DspTools.StandardDeviation(sortedValues);
            histogram.ComputeHistogram(sortedValues, 7);
            hrdcLongTermDeltaHistogramValues = histogram.HistorgramValues;
            hrdcLongTermDeltaHistogramBins = histogram.Bins;

            // Excess loss is current loss minus the value from ComputeHrdcExpectedLoss, so a
            // positive value means more loss than expected.
            sortedValues = (double[])hrdcExcessLossValues.ToArray(typeof(double));
            hrdcExcessLossAverage = Ralsanex.Otdr.SignalProcessing.DspTools.Mean(sortedValues);
            hrdcExcessLossStdDev = Ralsanex.Otdr.SignalProcessing.DspTools.StandardDeviation(sortedValues);
            histogram.ComputeHistogram(sortedValues, 7);
            hrdcExcessLossHistogramValues = histogram.HistorgramValues;
            hrdcExcessLossHistogramBins = histogram.Bins;
        }
    }
}
