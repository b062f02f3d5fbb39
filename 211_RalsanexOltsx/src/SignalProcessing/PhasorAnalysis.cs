/*
 * Estimates a signal's group delay from monitor-minus-detector phase differences across several
 * modulation frequencies, and averages the pairs' corrected amplitudes. ComputeDelay wraps each
 * phase difference. EstimateGroupDelay then recursively builds frequency differences until the
 * smallest one falls below a threshold, finds a coarse delay there, and refines it at each level
 * on the way back through ComputeAbsoluteGroupDelay. PhaseModulo is static and is also used by the
 * DFT code.
 */
using System.CodeDom;
using System.IO.Compression;
using System;
using System.Linq;
using System.Xml.Serialization;
using Ralsanex.EepromSections;

namespace Ralsanex.Oltsx.SignalProcessing
{
    class PhasorAnalysis
    {
        internal PhasorAnalysis()
        {
        }

        internal void ComputeMeanMagnitudes(DetectorPairResultsCollection detectorPairResultsCollection, out double monitorMagnitude, out double detectorMagnitude)
        {
            monitorMagnitude = 0;
            detectorMagnitude = 0;
            foreach (var detectorPair in detectorPairResultsCollection)
            {
                monitorMagnitude += detectorPair.Monitor.CorrectedAmplitude;
                detectorMagnitude += detectorPair.Detector.CorrectedAmplitude;
            }
            // An empty collection divides 0 by 0 here and yields NaN for both outputs.
            monitorMagnitude = monitorMagnitude / detectorPairResultsCollection.Count;
            detectorMagnitude = detectorMagnitude / detectorPairResultsCollection.Count;
        }

        internal double ComputeDelay(DetectorPairResultsCollection detectorPairResultsCollection)
        {
            double[] phases = new double[detectorPairResultsCollection.Count];
            double[] freqs = new double[detectorPairResultsCollection.Count];
            for (int i = 0; i < detectorPairResultsCollection.Count; i++)
            {
                phases[i] = PhaseModulo(detectorPairResultsCollection[i].Monitor.CorrectedPhase - detectorPairResultsCollection[i].Detector.CorrectedPhase);
                freqs[i] = detectorPairResultsCollection[i].SourceModulation.Frequency;
            }

            double maxUnambiguousFreq = 250;
            // Only the first frequency picks the threshold at which EstimateGroupDelay stops
            // differencing.
            if (freqs[0] < 20000f)
            {
                maxUnambiguousFreq = 25;
            }

            return EstimateGroupDelay(phases, freqs, 0f, 0, maxUnambiguousFreq);
        }

        private double EstimateGroupDelay(double[] phases, double[] frequencies, double estimatedDelay, int order, double maxUnambiguousFreq)
        {
            double[] diffPhase = new double[phases.Length];
            double[] diffFreq = new double[frequencies.Length];

            // Recursion stops after three differencing levels; returning 0 makes
            // ComputeAbsoluteGroupDelay fall back on its default initial estimate.
            if (order > 3)
            {
                return 0f;
            }

            // compute minimal frequency
            double minFreq = Math.Abs(frequencies[0]);
            for (int i=0; i<frequencies.Length; i++)
            {

                minFreq = Math.Min(minFreq, Math.Abs(frequencies[i]));
            }
             
            // When even the lowest frequency is above the threshold, differences between
            // frequencies give lower effective frequencies, and the delay found on them seeds the
            // estimate at this level.
            if (minFreq > maxUnambiguousFreq)
            {
                order++;
                ComputeVectorDiff(phases, frequencies, order, diffPhase, diffFreq);
                estimatedDelay = EstimateGroupDelay(diffPhase, diffFreq, estimatedDelay, order, maxUnambiguousFreq);
            }

            // Only frequencies below twice the smallest one contribute to the refinement at this
            // level.
            return ComputeAbsoluteGroupDelay(phases, frequencies, estimatedDelay, 2.0f * Math.Abs(minFreq));
        }

        // placed in auxiliary variables the DIFF for order N for phase and freq variables
        private void ComputeVectorDiff(double[] phase, double[] freq, int order, double[] diffPhase, double[] diffFreq)
        {
            for (int i = 0; i < phase.Length; i++)
            {
                // Pairs each element with the one order places earlier, wrapping around; e.g.
                // length 4, order 1, i 0 gives j 3.
                int j = (phase.Length + i - order) % phase.Length;

                // Multiplying by the sign folds negative frequencies and their phases to positive
                // before subtracting.
                int sfi = Math.Sign(freq[i]);
                int sfj = Math.Sign(freq[j]);

                diffPhase[i] = phase[i]*sfi - phase[j]*sfj;
                diffPhase[i] = PhaseModulo(diffPhase[i]);
                diffFreq[i] = freq[i]*sfi - freq[j]*sfj;
            }
        }

        internal static double PhaseModulo(double phase)
        {
            // modulo between -PI and +PI
            double result = (phase + Math.PI) % (2*Math.PI);
            // C# % keeps the dividend's sign, so negative input needs 2π added; e.g. -4 gives
            // -0.858 + 2π - π ≈ 2.283, which equals -4 + 2π.
            if (phase + Math.PI < 0) result += (2*Math.PI);
            result -= Math.PI;
            return result;
        }

        // Operates on vectors phases and frequencies or DIFFS of phases and frequencies depending of 'order' value
        private double ComputeAbsoluteGroupDelay(double[] phases, double[] frequencies, double estimatedDelay, double maxValidFreq)
        {
            double groupDelay = 0;
            int valueCount = 0;

           
            if (estimatedDelay == 0)
            {
                // initial estimation
                estimatedDelay = 0.5e-3; //dummy but reasonnable estimate of the delay
            }
            for (int i = 0; i < frequencies.Length; i++)
            {
                // n picks the phase wrap that brings each delay closest to the estimate; e.g. f
                // 100, estimate 0.5e-3, phase 1.0 gives n = round(0.05 - 0.159) = 0, delay ≈
                // 1.59e-3.
                if (Math.Abs(frequencies[i]) < maxValidFreq)
                {
                    // determine integer multiple
                    int n = (int)Math.Round(frequencies[i] * estimatedDelay - phases[i] / (2 * Math.PI));
                    double granularDelay = phases[i] / (2 * Math.PI * frequencies[i]) + n / frequencies[i];
                    groupDelay += granularDelay;
                    valueCount++;
                }
            }

            // If no frequency is below maxValidFreq, this divides 0 by 0 and returns NaN.
            groupDelay /= valueCount;

            return groupDelay;
        }
    }
}
