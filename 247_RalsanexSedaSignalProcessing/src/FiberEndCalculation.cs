/*
 * Finds the end-of-fiber time in sampled traces. Each trace is convolved with the pulse recipe
 * through SPTools, and the first peak is refined with a spline to a fractional sample index. That
 * index becomes absolute time by adding the trace's input delay, and the recipe's pulse offsets
 * are subtracted. The three-convolution path handles A, B and their weighted sum and realigns A
 * and B; the optimized and sectioned paths use only the sum and judge the peak against a
 * pulse-count-scaled RMS. In every path, convolution gives the peak search its start, the peak
 * time feeds CalculateEndOfFiberFromPeak, and that feeds ComputeDEP.
 */
using System;
using System.Linq;
using MathNet.Numerics;
using Ralsanex.Seda.Core;

namespace Ralsanex.Seda.SignalProcessing
{
    public static class FiberEndCalculation
    {
        /// <summary>
        /// Uses the caller's sampling as the time step unless it is below 1e-12, which also catches
        /// zero or negative values, and then falls back to the register DeltaT. The input delay of
        /// sample 0 is dEP times NativeSampling. The returned object already holds all three end
        /// times and the rounded dEP.
        /// </summary>
        public static FiberEndIntermediateData ComputeEndOfFiberTimeForCalibrations(
            float[] acquisitionA, float[] acquisitionB, 
            PulseRecipeObject pulseRecipe, AcqRegisters AcqRegisters, double sampling, float tXEquFactor)
        {
            double timeResolution = sampling;
            if (timeResolution < 1e-12)
                timeResolution = AcqRegisters.DeltaT();
            FiberEndIntermediateData data = new FiberEndIntermediateData(acquisitionA, acquisitionB, 
                pulseRecipe, timeResolution, AcqRegisters.dEP * AcqRegisters.NativeSampling(), tXEquFactor);
            ComputeEndOfFiberTimeSCLPulses3Convolutions(data);
            return data;
        }

        /// <summary>
        /// Both null checks run before any work, so a half-filled object never comes back. A, B and
        /// the weighted sum each get the same steps (convolve, spline peak, absolute peak time, end
        /// time, convolved maximum). The two blocks after them realign A and B when their peaks
        /// disagree.
        /// </summary>
        public static void ComputeEndOfFiberTimeSCLPulses3Convolutions(FiberEndIntermediateData fiberEndData)
        {
            if (fiberEndData == null)
                throw new ArgumentNullException("fiberEndData");

            if (fiberEndData.AcquisitionPolSum == null)
                throw new ArgumentNullException("fiberEndData.AcquisitionPolSum");

            // Half-width, in samples, of the 50 ns window used to compare and realign the A and B
            // peaks, truncated: at 2.5 ns resolution it is 20 samples.
            int index1 = 0, index2 = 0, peaksDistanceRange = (int)(50.0E-9 / fiberEndData.TimeResolution);

            // for A
            fiberEndData.AcquisitionConvolutedA = SPTools.ConvoluteFasterInThreeSteps(fiberEndData.AcquisitionA, fiberEndData.PulseRecipe,
                fiberEndData.TimeResolution, 0, out index1);

            // The spline refinement starts from the index the convolution reported and returns a
            // fractional sample index into the convolved array.
            double firstPeakPositionInIndexA = SPTools.FindPeakCenterIndexWithSpline(
                fiberEndData.AcquisitionConvolutedA, index1, 0.25, fiberEndData.TimeResolution, fiberEndData.TimeResolution / 10);
            // Example: an input delay of 10 µs, peak index 400.5 and 2.5 ns resolution give 10 µs
            // + 1.00125 µs = 11.00125 µs.
            fiberEndData.FirstPeakCenterTimeA = fiberEndData.dEPOfInputData + firstPeakPositionInIndexA * fiberEndData.TimeResolution;

            // compute the end of fiber using the same entry but the one from A array
            fiberEndData.EndOfFiberTimeA = FiberEndCalculation.CalculateEndOfFiberFromPeak(fiberEndData.FirstPeakCenterTimeA, fiberEndData.PulseRecipe);

            // Save the maximum peak found
            fiberEndData.MaxAmplitudeA = fiberEndData.AcquisitionConvolutedA.Max();

            // for B
            fiberEndData.AcquisitionConvolutedB = SPTools.ConvoluteFasterInThreeSteps(fiberEndData.AcquisitionB, fiberEndData.PulseRecipe,
                fiberEndData.TimeResolution, 0, out index1);

            double firstPeakPositionInIndexB = SPTools.FindPeakCenterIndexWithSpline(
                fiberEndData.AcquisitionConvolutedB, index1, 0.25, fiberEndData.TimeResolution, fiberEndData.TimeResolution / 10);
            fiberEndData.FirstPeakCenterTimeB = fiberEndData.dEPOfInputData + firstPeakPositionInIndexB * fiberEndData.TimeResolution;

            // compute the end of fiber from the B peak
            fiberEndData.EndOfFiberTimeB = FiberEndCalculation.CalculateEndOfFiberFromPeak(fiberEndData.FirstPeakCenterTimeB, fiberEndData.PulseRecipe);

            // Save the maximum peak found
            fiberEndData.MaxAmplitudeB = fiberEndData.AcquisitionConvolutedB.Max();

            // for the Pol Sum
            fiberEndData.AcquisitionConvolutedPolSum = SPTools.ConvoluteFasterInThreeSteps(fiberEndData.AcquisitionPolSum, fiberEndData.PulseRecipe,
                fiberEndData.TimeResolution, 0, out index1);

            double firstPeakPositionInIndexPolSum = SPTools.FindPeakCenterIndexWithSpline(
                fiberEndData.AcquisitionConvolutedPolSum, index1, 0.25, fiberEndData.TimeResolution, fiberEndData.TimeResolution / 10);
            fiberEndData.FirstPeakCenterTimePolSum = fiberEndData.dEPOfInputData + firstPeakPositionInIndexPolSum * fiberEndData.TimeResolution;

            // compute the end of fiber from the Pol Sum peak
            fiberEndData.EndOfFiberTimePolSum = FiberEndCalculation.CalculateEndOfFiberFromPeak(fiberEndData.FirstPeakCenterTimePolSum, fiberEndData.PulseRecipe);

            // Save the maximum peak found
            fiberEndData.MaxAmplitudePolSum = fiberEndData.AcquisitionConvolutedPolSum.Max();


            // When A's peak lies more than the window later than B's and A's convolved maximum
            // exceeds 200, B's peak is taken again as the largest B sample within the window
            // around A's peak, and B's time values are recomputed from it.
            if (firstPeakPositionInIndexA > firstPeakPositionInIndexB + peaksDistanceRange && fiberEndData.MaxAmplitudeA > 200)
            {
                // Reset so only samples inside the window compete; if none is above 0, index1
                // keeps the index last reported by the sum convolution and the spline starts
                // there.
                fiberEndData.MaxAmplitudeB = 0;
                index2 = (int)(firstPeakPositionInIndexA - peaksDistanceRange);
                // The loop stops at the end of the convolved trace, so a peak closer than the
                // window to that end is searched only up to the last sample.
                for (; index2 < (firstPeakPositionInIndexA + peaksDistanceRange) && index2 < fiberEndData.AcquisitionConvolutedB.Length; index2++)
                {
                    if (fiberEndData.AcquisitionConvolutedB[index2] > fiberEndData.MaxAmplitudeB)
                    {
                        fiberEndData.MaxAmplitudeB = fiberEndData.AcquisitionConvolutedB[index2];
                        index1 = index2;
                    }
                }
                firstPeakPositionInIndexB = SPTools.FindPeakCenterIndexWithSpline(
                        fiberEndData.AcquisitionConvolutedB, index1, 0.25, fiberEndData.TimeResolution, fiberEndData.TimeResolution / 10);
                fiberEndData.FirstPeakCenterTimeB = fiberEndData.dEPOfInputData + firstPeakPositionInIndexB * fiberEndData.TimeResolution;
                fiberEndData.EndOfFiberTimeB = FiberEndCalculation.CalculateEndOfFiberFromPeak(fiberEndData.FirstPeakCenterTimeB, fiberEndData.PulseRecipe);
            }
            // Mirror of the previous block for A; it runs after it, so it sees B's position and
            // maximum as updated there.
            if (firstPeakPositionInIndexB > firstPeakPositionInIndexA + peaksDistanceRange && fiberEndData.MaxAmplitudeB > 200)
            {
                fiberEndData.MaxAmplitudeA = 0;
                index2 = (int)(firstPeakPositionInIndexB - peaksDistanceRange);
                for (; index2 < (firstPeakPositionInIndexB + peaksDistanceRange) && index2 < fiberEndData.AcquisitionConvolutedA.Length; index2++)
                {
                    if (fiberEndData.AcquisitionConvolutedA[index2] > fiberEndData.MaxAmplitudeA)
                    {
                        fiberEndData.MaxAmplitudeA = fiberEndData.AcquisitionConvolutedA[index2];
                        index1 = index2;
                    }
                }
                firstPeakPositionInIndexA = SPTools.FindPeakCenterIndexWithSpline(
                        fiberEndData.AcquisitionConvolutedA, index1, 0.25, fiberEndData.TimeResolution, fiberEndData.TimeResolution / 10);
                fiberEndData.FirstPeakCenterTimeA = fiberEndData.dEPOfInputData + firstPeakPositionInIndexA * fiberEndData.TimeResolution;
                fiberEndData.EndOfFiberTimeA = FiberEndCalculation.CalculateEndOfFiberFromPeak(fiberEndData.FirstPeakCenterTimeA, fiberEndData.PulseRecipe);
            }

            // Only the sum trace decides dEP; the A and B results are stored but do not affect it.
            fiberEndData.dEP = ComputeDEP(fiberEndData.EndOfFiberTimePolSum, fiberEndData.PulseRecipe);


            return;
        }

        /// <summary>
        /// Single-trace variant on the weighted sum. The noise RMS goes into the convolution, and
        /// the phase noise test may shift the start index before the spline. The peak is then
        /// compared with the nearest local minimum on each side to set SNRIsGood and actualSNR.
        /// </summary>
        public static FiberEndIntermediateData ComputeEndOfFiberTimeOptimized(Acquisition fiberEndData, int traceIndex,
            float TxPathCorrFactor, double RMSThreshold, out double actualSNR, out bool phaseNoise)
        {
            FiberEndIntermediateData data = new FiberEndIntermediateData(
                fiberEndData.Result.TraceCollection[traceIndex].NormalizedSamplesApd1,
                fiberEndData.Result.TraceCollection[traceIndex].NormalizedSamplesApd2,
                fiberEndData.Settings.PulseRecipe,
                fiberEndData.Settings.AcqRegisters.DeltaT(),
                fiberEndData.Settings.AcqRegisters.NativeSampling() * fiberEndData.Settings.AcqRegisters.dEP,TxPathCorrFactor);
            phaseNoise = false;
            double RMS = ComputeRMSForCD(fiberEndData, TxPathCorrFactor);
            int index = 0, peakPositionInIndex = 0;
            data.AcquisitionConvolutedPolSum = SPTools.ConvoluteFasterInThreeSteps(data.AcquisitionPolSum, data.PulseRecipe,
            data.TimeResolution, (float)RMS, out index);
            new PhaseNoiseCorrection();
            // index is passed by reference, so the spline below starts from whatever position the
            // test leaves.
            phaseNoise = PhaseNoiseCorrection.TestPhaseNoise(data, ref index);

            double firstPeakPositionInIndexPolSum = SPTools.FindPeakCenterIndexWithSpline(
                data.AcquisitionConvolutedPolSum, index, 0.25, data.TimeResolution, data.TimeResolution / 10);
            data.FirstPeakCenterTimePolSum = data.dEPOfInputData + firstPeakPositionInIndexPolSum * data.TimeResolution;
            // compute the end of fiber from the Pol Sum peak
            data.EndOfFiberTimePolSum = FiberEndCalculation.CalculateEndOfFiberFromPeak(data.FirstPeakCenterTimePolSum, data.PulseRecipe);
            data.dEP = ComputeDEP(data.EndOfFiberTimePolSum, data.PulseRecipe);

            peakPositionInIndex = (int)firstPeakPositionInIndexPolSum;
            // The peak value is read at the truncated index, not at the spline position.
            float max = data.AcquisitionConvolutedPolSum[peakPositionInIndex];
            int SNRWidthInIndex = SPTools.ComputePulseRecipeSNRWidth(fiberEndData.Settings.PulseRecipe, fiberEndData.Settings.AcqRegisters.DeltaT());
            // The walk starts one sample before the peak. Each time a sample up to
            // SNRWidthInIndex-1 steps further back is lower than the current one, the position
            // moves back one and j restarts, so it stops only at a minimum that holds across the
            // whole width. The peakPositionInIndex > j guard keeps reads at index 1 or above.
            peakPositionInIndex--;
            // find the minimal value before the max value
            for (int j = 1; j < SNRWidthInIndex; j++)
            {
                if (peakPositionInIndex > j && data.AcquisitionConvolutedPolSum[peakPositionInIndex - j] < data.AcquisitionConvolutedPolSum[peakPositionInIndex])
                {
                    peakPositionInIndex--;
                    j = 0;
                }
            }
            // Only reached when the peak sits at index 0, which makes the start -1.
            if (peakPositionInIndex < 0)
                peakPositionInIndex = 0;
            float min1 = data.AcquisitionConvolutedPolSum[peakPositionInIndex];

            // The after-side walk starts from the rounded peak plus one, while the before-side
            // walk started from the truncated peak minus one.
            peakPositionInIndex = (int)(firstPeakPositionInIndexPolSum + 0.5);
            peakPositionInIndex++;
            // find the minimal value after the max value
            for (int j = 1; j < SNRWidthInIndex; j++)
            {
                if (peakPositionInIndex + j < data.AcquisitionConvolutedPolSum.Count() && data.AcquisitionConvolutedPolSum[peakPositionInIndex + j]
                    < data.AcquisitionConvolutedPolSum[peakPositionInIndex])
                {
                    peakPositionInIndex++;
                    j = 0;
                }
            }
            // Clamp for a peak on the last sample, where the start is one past the end.
            if (peakPositionInIndex > data.AcquisitionConvolutedPolSum.Length - 1)
                peakPositionInIndex = data.AcquisitionConvolutedPolSum.Length - 1;
            float min2 = data.AcquisitionConvolutedPolSum[peakPositionInIndex];

            // Uses the higher minimum, that is the smaller rise: max 1000, minima 100 and 300 and
            // RMS 10 give (1000 - 300) / 10 = 70.
            actualSNR = (max - Math.Max(min1, min2)) / RMS;
            // Both rises must exceed RMS times the threshold; one shallow side marks the SNR as
            // not good.
            if ((max - min1) > (RMS * RMSThreshold) && (max - min2) > (RMS * RMSThreshold))
                data.SNRIsGood = true;
            else
                data.SNRIsGood = false;
            data.MaxAmplitudePolSum = max;
            return data;
        }

        /// <summary>
        /// Combines the two ADC noise values in quadrature, with ADC1 scaled by the TX factor, and
        /// divides by 10^(log10(n)/4), the fourth root of the pulse count n: 10000 pulses divide by
        /// 10. A sweep aggregate count multiplies n only when it is above 1. A pulse count of 0
        /// makes the divisor 0, so nonzero noise gives an infinite result.
        /// </summary>
        public static double ComputeRMSForCD(Acquisition fiberEndData, double TxPathCorrFactor)
        {
            int pulsesCounts = fiberEndData.Settings.PulseRecipe.Pulse2Count * fiberEndData.Settings.PulseRecipe.Pulse2RepeatBurst * fiberEndData.Settings.AcqRegisters.NbAverages;
            if (fiberEndData.Settings.SweepSettings != null)
            {
                if (fiberEndData.Settings.SweepSettings.CDAggregateCount > 1)
                    pulsesCounts *= fiberEndData.Settings.SweepSettings.CDAggregateCount;
            }

            double normalizedFactor = Math.Log10((double)(pulsesCounts)) * 0.25;
            double RMS = fiberEndData.Calibrations.CurrentOffset.RMSAdc1 * TxPathCorrFactor;
            RMS = Math.Sqrt(RMS * RMS + fiberEndData.Calibrations.CurrentOffset.RMSAdc2 * fiberEndData.Calibrations.CurrentOffset.RMSAdc2);
            RMS /= Math.Pow(10, normalizedFactor);
            return RMS;
        }
        /// <summary>
        /// Same quadrature noise, but n is the number of samples covered by integrationWidth times
        /// half the Pulse1 count (integer division) of effective durations, truncated. For example,
        /// 8 pulses, 1 µs effective duration, 2.5 ns DeltaT and width 0.75 give n = 0.75 × 4 × 400
        /// = 1200 and a divisor of about 5.89.
        /// </summary>
        public static double ComputeRMSForPMD(Acquisition fiberData, double TxPathCorrFactor, double integrationWidth = 0.75)
        {
            int pulsesCounts = fiberData.Settings.PulseRecipe.Pulse1Count / 2;

            double normalizedFactor = Math.Log10((double)((int)(integrationWidth * pulsesCounts *
                                                fiberData.Settings.PulseRecipe.Pulse1EffectiveDuration /
                                                 fiberData.Settings.AcqRegisters.DeltaT()))) * 0.25;
            double RMS = fiberData.Calibrations.CurrentOffset.RMSAdc1 * TxPathCorrFactor;
            RMS = Math.Sqrt(RMS * RMS + fiberData.Calibrations.CurrentOffset.RMSAdc2 * fiberData.Calibrations.CurrentOffset.RMSAdc2);
            RMS /= Math.Pow(10, normalizedFactor);
            return RMS;
        }

        /// <summary>
        /// Splits the trace span into ten equal time sections and analyses windows from the
        /// farthest section toward the nearest. Each window reaches a quarter section past its
        /// section and starts no earlier than minimumLength. The first window whose sum peak passes
        /// the SNR test, or whose raw A plus B maxima exceed the saturation level, ends the scan,
        /// and the dEP then held is returned.
        /// </summary>
        public static double ComputeEndOfFiberTimeInSections(Acquisition fiberEndData, int traceIndex,
            float TxPathCorrFactor, double RMSThreshold, double minimumLength, out double maxSignal, out bool saturates, out bool signalAt10KM)
        {
            double start = fiberEndData.Settings.AcqRegisters.NativeSampling() * fiberEndData.Settings.AcqRegisters.dEP;
            double end = start + fiberEndData.Settings.AcqRegisters.DeltaT() * fiberEndData.Result.TraceCollection[traceIndex].NormalizedSamplesApd1.Length;
            double section = (end - start) / 10;
            double extraMargine = section / 4;
            FiberEndIntermediateData data = null;
            double dEP = 0;
            double RMS;
            maxSignal = 0;
            saturates = false;
            signalAt10KM = false;
            // Holds the exponent log10(n)/4 for a moment; the next line turns it into the noise
            // figure. Here that figure is the larger of the two ADC values, without the TX factor
            // or the aggregate count.
            RMS = Math.Log10((double)(fiberEndData.Settings.PulseRecipe.Pulse2Count *
                fiberEndData.Settings.PulseRecipe.Pulse2RepeatBurst * fiberEndData.Settings.AcqRegisters.NbAverages)) * 0.25;
            RMS = Math.Max(fiberEndData.Calibrations.CurrentOffset.RMSAdc1, fiberEndData.Calibrations.CurrentOffset.RMSAdc2) / Math.Pow(10, RMS);
            // Sample count of 100 µs at DeltaT, checked against each window's convolved trace:
            // 40000 samples at 2.5 ns.
            int indexFor10KM = (int)(0.0001 / fiberEndData.Settings.AcqRegisters.DeltaT());
            for (int i = 10; i > 0; i--)
            {
                data = new FiberEndIntermediateData(
                fiberEndData.Result.TraceCollection[traceIndex].NormalizedSamplesApd1,
                fiberEndData.Result.TraceCollection[traceIndex].NormalizedSamplesApd2,
                fiberEndData.Settings.PulseRecipe,
                fiberEndData.Settings.AcqRegisters.DeltaT(),
                fiberEndData.Settings.AcqRegisters.NativeSampling() * fiberEndData.Settings.AcqRegisters.dEP,
                Math.Max(section * (i - 1), minimumLength), Math.Min(section * i + extraMargine, end), TxPathCorrFactor);

                // Preset to the section's absolute start. This value is kept when an outer window
                // saturates, or when the scan ends at i = 1 without success. So a scan with no
                // passing window returns the input delay itself, unless the last window cleared
                // it.
                dEP = fiberEndData.Settings.AcqRegisters.NativeSampling() * fiberEndData.Settings.AcqRegisters.dEP + section * (i - 1);
                int index = 0;
                data.AcquisitionConvolutedPolSum = SPTools.ConvoluteFasterInThreeSteps(data.AcquisitionPolSum, data.PulseRecipe,
                    data.TimeResolution, (float)RMS, out index);

                double firstPeakPositionInIndexPolSum = SPTools.FindPeakCenterIndexWithSpline(
                    data.AcquisitionConvolutedPolSum, index, 0.25, data.TimeResolution, data.TimeResolution / 10);
                data.FirstPeakCenterTimePolSum = data.dEPOfInputData + firstPeakPositionInIndexPolSum * data.TimeResolution;
                // compute the end of fiber from the Pol Sum peak
                data.EndOfFiberTimePolSum = FiberEndCalculation.CalculateEndOfFiberFromPeak(data.FirstPeakCenterTimePolSum, data.PulseRecipe);
                data.dEP = ComputeDEP(data.EndOfFiberTimePolSum, data.PulseRecipe);
                int peakPositionInIndex = (int)firstPeakPositionInIndexPolSum;
                float max = data.AcquisitionConvolutedPolSum[peakPositionInIndex];
                int SNRWidthInIndex = SPTools.ComputePulseRecipeSNRWidth(fiberEndData.Settings.PulseRecipe, fiberEndData.Settings.AcqRegisters.DeltaT());
                peakPositionInIndex--;
                // find the minimal value before the max value
                for (int j = 1; j < SNRWidthInIndex; j++)
                {
                    if (peakPositionInIndex > j && data.AcquisitionConvolutedPolSum[peakPositionInIndex - j] <
                        data.AcquisitionConvolutedPolSum[peakPositionInIndex])
                    {
                        peakPositionInIndex--;
                        j = 0;
                    }
                }
                if (peakPositionInIndex < 0)
                    peakPositionInIndex = 0;
                float min1 = data.AcquisitionConvolutedPolSum[peakPositionInIndex];
                peakPositionInIndex = (int)(firstPeakPositionInIndexPolSum + 0.5);
                peakPositionInIndex++;
                // find the minimal value after the max value
                for (int j = 1; j < SNRWidthInIndex; j++)
                {
                    if (peakPositionInIndex + j < data.AcquisitionConvolutedPolSum.Count() && data.AcquisitionConvolutedPolSum[peakPositionInIndex + j]
                        < data.AcquisitionConvolutedPolSum[peakPositionInIndex])
                    {
                        peakPositionInIndex++;
                        j = 0;
                    }
                }
                if (peakPositionInIndex > data.AcquisitionConvolutedPolSum.Length - 1)
                    peakPositionInIndex = data.AcquisitionConvolutedPolSum.Length - 1;
                // maxSignal ends as the peak of the last window examined.
                maxSignal = max;
                float min2 = data.AcquisitionConvolutedPolSum[peakPositionInIndex];

                // Any window whose convolved value at that sample exceeds 100 times RMS sets the
                // flag, and nothing later clears it.
                if (indexFor10KM < data.AcquisitionConvolutedPolSum.Length && data.AcquisitionConvolutedPolSum[indexFor10KM] > RMS * 100)
                {
                    signalAt10KM = true;
                }
                //a saturation method 
                if (data.MaxAmplitudeA + data.MaxAmplitudeB > fiberEndData.Calibrations.CurrentOffset.SaturationLevel)
                {
                    if (i > 1)
                        signalAt10KM = true;
                    else
                        dEP = data.dEP;
                    data.SNRIsGood = true;
                    saturates = true;
                    break;
                }

                // first snr
                if ((max - min1) > (RMS * RMSThreshold) && (max - min2) > (RMS * RMSThreshold))
                {
                    //second snr
                    if (index < ((1600 * fiberEndData.Settings.AcqRegisters.NativeSampling()) / fiberEndData.Settings.AcqRegisters.DeltaT()) && i > 1)
                    {
                        continue;
                    }

                    // Passing in any section but the first sets signalAt10KM.
                    if (i > 1)
                        signalAt10KM = true;
                    maxSignal = max;
                    data.SNRIsGood = true;
                    dEP = data.dEP;
                    break;
                }
                else
                {
                    data.SNRIsGood = false;
                    // A failing window with a peak above 5000 clears dEP; a nearer window can
                    // still set it again.
                    if (max > 5000)
                        dEP = 0;
                }
            } // end of the for

            return dEP;
        }

        /// <summary>
        /// Takes half the repeat duration of Pulse1 (or of Pulse2 when there are no Pulse1 pulses)
        /// plus 2 µs off the end time, rounds to a 25 ns grid and clamps at 0. For example, end
        /// 50.013 µs and repeat 10 µs give 43.013 µs, or 1720.52 steps, rounded to 1721, so 43.025
        /// µs. With neither pulse type it returns 0.
        /// </summary>
        public static double ComputeDEP(double endOfFiberTime, PulseRecipeObject pulseRecipe)
        {
            double dEP = 0;
            if (pulseRecipe.Pulse1Count > 0)
                dEP = (Math.Round((endOfFiberTime - (pulseRecipe.Pulse1RepeatDuration / 2) - 2E-6) / 2.5E-8) * 2.5E-8);
            else if (pulseRecipe.Pulse2Count > 0)
                dEP = (Math.Round((endOfFiberTime - (pulseRecipe.Pulse2RepeatDuration / 2) - 2E-6) / 2.5E-8) * 2.5E-8);
            if (dEP < 0)
                dEP = 0;
            return dEP;
        }

        /// <summary>
        /// Moves from the peak center back to the end of fiber: add half the effective duration,
        /// then subtract the pulse, prepulse and prepulse wait durations. Pulse1 is used when it
        /// has pulses and Pulse2 otherwise. Results below 0, and recipes with no pulses, give 0.
        /// </summary>
        internal static double CalculateEndOfFiberFromPeak(double peakPosition, PulseRecipeObject pulseRecipe)
        {
            double endOfFiberTime = 0;
            if (pulseRecipe.Pulse1Count > 0)
                endOfFiberTime = peakPosition + pulseRecipe.Pulse1EffectiveDuration / 2 - pulseRecipe.Pulse1Duration - pulseRecipe.Prepulse1Duration - pulseRecipe.Prepulse1Wait;
            else if (pulseRecipe.Pulse2Count > 0)
                endOfFiberTime = peakPosition + pulseRecipe.Pulse2EffectiveDuration / 2 - pulseRecipe.Pulse2Duration - pulseRecipe.Prepulse2Duration - pulseRecipe.Prepulse2Wait;
            if (endOfFiberTime < 0)
                endOfFiberTime = 0;
            return endOfFiberTime;
        }

        /// <summary>
        /// Goes forward from the end of fiber: every Pulse1 cycle (prepulse, wait, pulse, recharge)
        /// times the count, then the Pulse2 prepulse, wait and half effective duration.
        /// </summary>
        private static double CalculatePulse2Time(double endOfFiber, PulseRecipeObject pulseRecipe)
        {
            double firstPeakTime = endOfFiber;
            if (pulseRecipe.Pulse1Count > 0)
                firstPeakTime += (pulseRecipe.Prepulse1Duration + pulseRecipe.Prepulse1Wait + pulseRecipe.Pulse1Duration + pulseRecipe.Pulse1RechargeTime) * pulseRecipe.Pulse1Count;
            if (pulseRecipe.Pulse2Count > 0)
                firstPeakTime += pulseRecipe.Prepulse2Duration + pulseRecipe.Prepulse2Wait + pulseRecipe.Pulse2EffectiveDuration / 2;
            return firstPeakTime;
        }

        /// <summary>
        /// Converts round-trip time to one-way distance at light speed divided by the index: index
        /// 1.5 and 10 µs give about 999.3 m.
        /// </summary>
        public static double TimeToDistanceNeff(double ior, double time)
        {
            return 299792458 / ior * time / 2;
        }

        /// <summary>
        /// Averages the samples from the end-of-fiber index over the multipulse time. The bound
        /// check does not depend on i, so either every sample is used or none is. With none, or
        /// with a zero-length multipulse, 0/0 returns NaN.
        /// </summary>
        private static float ComputeAveragePower(float[] acquisition, PulseRecipeObject pulseRecipe, double endOfFiberTime, double timeResolution)
        {
            int currentIndex = (int)Math.Round(endOfFiberTime / timeResolution);   // index of the current point of the acquisition
            int endOfMultipulseIndex = (int)Math.Round(pulseRecipe.TotalMultipulseTime / timeResolution);
            int endOfMultipulseIndexAbsolute = currentIndex + endOfMultipulseIndex - 1;
            float sum = 0;                                      // container for computing the avarage power
            int numberOfItems = 0;                              // number of used samples

            for (int i = 0; i < endOfMultipulseIndex; i++)
            {
                if (endOfMultipulseIndexAbsolute >= acquisition.Length - 1)
                    break;
                sum += acquisition[currentIndex + i];
                numberOfItems++;
            }
            return sum / numberOfItems;
        }
    }
}
