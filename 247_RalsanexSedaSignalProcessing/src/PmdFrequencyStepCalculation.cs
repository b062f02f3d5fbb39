/*
 * Chooses the frequency step for PMD analysis from how quickly the corrected transmittances of a
 * scan decorrelate as the frequency spacing grows. The two public entry points differ only in
 * which collection they read: the original scan or the resampled one. Each entry point first
 * requires a non-zero TransmittanceStdDev, so the transmittance calculation must run first.
 * ComputeLocalDifferencesAndNoiseVariance then finds, for each target spacing, pairs of points at
 * about that spacing and averages their difference products and their real spacings. It stores
 * these results on the shared intermediate data. ComputeFrequencyStep reads those arrays back,
 * interpolates the spacing at which a fixed target is reached, and clamps the result to between
 * 2.5e9 and 5e11.
 */
namespace Ralsanex.Seda.SignalProcessing
{
    using System;
    using System.Linq;

    /// <summary>
    /// A set of methods to compute the analysis frequency step.
    /// </summary>
    internal static class PmdFrequencyStepCalculation
    {
        /// <summary>
        /// Works on ScanAcquisitions and fills MeanSquaresDifference, FrequencyDelta, NoiseVariance
        /// and ScanFrequencyStep on the same object; earlier values are overwritten.
        /// </summary>
        internal static void DoFrequencyStepCalculation(PmdPreAnalysisIntermediateData pmdPreAnalysisIntermediateData)
        {
            var acquisitions = pmdPreAnalysisIntermediateData.ScanAcquisitions;

            // Check that PmdTransmittanceCalculation.ComputeTransmittance has been performed
            if (pmdPreAnalysisIntermediateData.TransmittanceStdDev == 0)
            {
                // A spread of exactly zero is taken to mean the transmittance step has not run, so
                // input whose transmittance really is constant also ends here.
                throw new InvalidDataException("Transmittance calculations must be completed before computing the frequency step");
            }

            double[] meanSquareDiff, diffFreq;
            double noiseVariance;
            ComputeLocalDifferencesAndNoiseVariance(acquisitions, out meanSquareDiff, out diffFreq,
                out noiseVariance);

            pmdPreAnalysisIntermediateData.MeanSquaresDifference = meanSquareDiff;
            pmdPreAnalysisIntermediateData.FrequencyDelta = diffFreq;
            pmdPreAnalysisIntermediateData.NoiseVariance = noiseVariance;

            ComputeFrequencyStep(pmdPreAnalysisIntermediateData);
        }

        /// <summary>
        /// Same steps as DoFrequencyStepCalculation, but on ResampledScanAcquisitions, which
        /// PreAnalyseResampled fills before calling this.
        /// </summary>
        internal static void DoFrequencyStepCalculationResampled(PmdPreAnalysisIntermediateData pmdPreAnalysisIntermediateData)
        {
            var acquisitions = pmdPreAnalysisIntermediateData.ResampledScanAcquisitions;

            // Check that PmdTransmittanceCalculation.ComputeTransmittance has been performed
            if (pmdPreAnalysisIntermediateData.TransmittanceStdDev == 0)
            {
                throw new InvalidDataException("Transmittance calculations must be completed before computing the frequency step");
            }

            double[] meanSquareDiff, diffFreq;
            double noiseVariance;
            ComputeLocalDifferencesAndNoiseVariance(acquisitions, out meanSquareDiff, out diffFreq,
                out noiseVariance);

            pmdPreAnalysisIntermediateData.MeanSquaresDifference = meanSquareDiff;
            pmdPreAnalysisIntermediateData.FrequencyDelta = diffFreq;
            pmdPreAnalysisIntermediateData.NoiseVariance = noiseVariance;

            ComputeFrequencyStep(pmdPreAnalysisIntermediateData);
        }

        /// <remarks>
        /// Note that this method compare all to all acquisitions a scan. The relative frequency
        /// span is computed between the differents acquisitions.
        /// </remarks>
        private static void ComputeLocalDifferencesAndNoiseVariance(
            SopAcquisitionCollection acquisitions, out double[] meanSquaresDifference,
            out double[] frequencyDelta, out double noiseVariance)
        {
            // Only the first acquisition's point count is checked; with 0 or 1 points no pair can
            // be formed, and the count goes into the exception.
            if (acquisitions[0].PmdAcquisitionDatas.Count <= 1)
            {
                throw new InvalidDataException(
                    "SopAcquisition.PmdAcquisitionDatas.Count",
                    acquisitions[0].PmdAcquisitionDatas.Count);
            }

            // Target spacings in Hz, in ascending order; index k of every output array belongs to
            // entry k here.
            var reqFreq = new[] {
                1.75e9,2e9,2.25e9,2.5e9,2.75e9,3e9,3.5e9,4e9,4.5e9,5e9,
                6e9,7e9,8e9,9e9,1e10,1.25e10,1.5e10,1.75e10,2e10,2.5e10,
                3e10,3.5e10,4e10,4.5e10,5e10,6e10,7e10,8e10,9e10,1e11,
                1.25e11,1.5e11,1.75e11,2e11};
            var numberStep = reqFreq.Length;
            var pmdScanDiff = new double[numberStep];
            var numberDiff = new int[numberStep];
            meanSquaresDifference = new double[numberStep];
            frequencyDelta = new double[numberStep];
            var noiseDiff = 0.0;
            var noiseDiffCount = 0;

            // Every pairing is searched once per target spacing, so one pair of points can add to
            // several spacings and to the noise sum several times.
            for (var numStep = 0; numStep < numberStep; numStep++)
            {
                for (var scan = 0; scan < acquisitions.Count; scan++)
                {
                    var currentAcquisition = acquisitions[scan];
                    if (currentAcquisition.IsRejected)
                    {
                        continue;
                    }

                    // The last point is never a start point, because it has no later point to pair
                    // with.
                    for (var iNum = 0; iNum < acquisitions[scan].PmdAcquisitionDatas.Count - 1; iNum++)
                    {
                        // For each point, look at every later point in the scan; laterPointCount is how many
                        // of those remain.
                        var laterPointCount = acquisitions[scan].PmdAcquisitionDatas.Count - iNum - 1;
                        var freqDiff = new double[laterPointCount];
                        for (var i = 0; i < laterPointCount; i++)
                        {
                            freqDiff[i] = Math.Abs(acquisitions[scan].PmdAcquisitionDatas[iNum + i + 1].Frequency
                                                   - acquisitions[scan].PmdAcquisitionDatas[iNum].Frequency);
                            // The search stops at the first spacing above 110% of the target; the
                            // slots after it stay 0, so they sit a full target away and lose to
                            // any spacing within 10%.
                            if (freqDiff[i] > reqFreq[numStep] * 1.1)
                            {
                                break;
                            }
                        }
                        var selected = DspTools.NearestIndex(freqDiff, reqFreq[numStep]);
                        // Only spacings within ±10% of the target are used; for a 2e9 target that
                        // is 1.8e9 to 2.2e9, and otherwise this start point adds nothing.
                        if (freqDiff[selected] > reqFreq[numStep] * 1.1 ||
                            freqDiff[selected] < reqFreq[numStep] * 0.9)
                        {
                            continue;
                        }
                        // The selected index is relative to iNum + 1, so this is the absolute
                        // index of the partner point.
                        var iNum2 = selected + iNum + 1;
                        // A zero corrected transmittance on either channel at either point keeps
                        // the pair out of the product and noise sums.
                        if (acquisitions[scan].PmdAcquisitionDatas[iNum2].CorrectedTransmittance1 != 0
                            && acquisitions[scan].PmdAcquisitionDatas[iNum].CorrectedTransmittance1 != 0
                            && acquisitions[scan].PmdAcquisitionDatas[iNum2].CorrectedTransmittance2 != 0
                            && acquisitions[scan].PmdAcquisitionDatas[iNum].CorrectedTransmittance2 != 0)
                        {
                            var diff1 =
                                acquisitions[scan].PmdAcquisitionDatas[iNum2].CorrectedTransmittance1
                                - acquisitions[scan].PmdAcquisitionDatas[iNum].CorrectedTransmittance1;
                            var diff2 =
                                acquisitions[scan].PmdAcquisitionDatas[iNum2].CorrectedTransmittance2
                                - acquisitions[scan].PmdAcquisitionDatas[iNum].CorrectedTransmittance2;
                            // This sums the product of the two channels' changes, not a square, so
                            // the mean can be negative; ComputeFrequencyStep uses a signed square
                            // root for this reason.
                            pmdScanDiff[numStep] += diff1 * diff2;
                            numberDiff[numStep]++;

                            // The channel-1 minus channel-2 gap at each point of the pair feeds
                            // the noise estimate; two gaps are summed, so the count grows by 2.
                            var diff1Raw =
                                acquisitions[scan].PmdAcquisitionDatas[iNum].CorrectedTransmittance1
                                - acquisitions[scan].PmdAcquisitionDatas[iNum].CorrectedTransmittance2;
                            var diff2Raw =
                                acquisitions[scan].PmdAcquisitionDatas[iNum2].CorrectedTransmittance1
                                - acquisitions[scan].PmdAcquisitionDatas[iNum2].CorrectedTransmittance2;
                            noiseDiff += diff1Raw * diff1Raw +
                                         diff2Raw * diff2Raw;
                            noiseDiffCount += 2;
                        }
                        // This runs for every pair that passed the ±10% test, whether or not the
                        // zero test let it into the sums, and is divided below by the count of
                        // pairs that did.
                        frequencyDelta[numStep] += Math.Abs(acquisitions[scan].PmdAcquisitionDatas[iNum2].Frequency
                                                            - acquisitions[scan].PmdAcquisitionDatas[iNum].Frequency);
                    }
                }
            }
            for (var i = 0; i < pmdScanDiff.Length; i++)
            {
                if (numberDiff[i] > 0)
                {
                    meanSquaresDifference[i] = pmdScanDiff[i] / numberDiff[i];
                    frequencyDelta[i] /= numberDiff[i];
                }
                else
                {
                    // NaN marks a target spacing with no usable pair; ComputeFrequencyStep leaves
                    // these entries out.
                    meanSquaresDifference[i] = Double.NaN;
                }
            }
            // Stays NaN when no pair anywhere had four non-zero transmittances.
            noiseVariance = Double.NaN;
            if (noiseDiffCount > 0)
            {
                noiseVariance = noiseDiff / noiseDiffCount;
            }
        }

        private static void ComputeFrequencyStep(PmdPreAnalysisIntermediateData pmdPreAnalysisIntermediateData)
        {
            var nNotNaN = DspTools.CountNumberValues(pmdPreAnalysisIntermediateData.MeanSquaresDifference);
            // 2.5e9 is the default, and it is the result when every spacing is NaN.
            pmdPreAnalysisIntermediateData.ScanFrequencyStep = 2.5e9;
            if (nNotNaN == 0)
            {
                return;
            }
            // Dense copies of the non-NaN entries, kept in ascending target order; fStep holds the
            // measured average spacing, not the target value.
            var g1 = new double[nNotNaN];
            var fStep = new double[nNotNaN];
            var nNotNan = 0;
            for (var i = 0; i < pmdPreAnalysisIntermediateData.MeanSquaresDifference.Length; i++)
            {
                if (!Double.IsNaN(
                    pmdPreAnalysisIntermediateData.MeanSquaresDifference[i]))
                {
                    // The signed root keeps the sign of a negative mean, so g1 can be negative.
                    g1[nNotNan] = DspTools.SignedSquareRoot(
                        pmdPreAnalysisIntermediateData.MeanSquaresDifference[i] / 4) /
                                  Math.Sqrt(0.17777777777777779);
                    fStep[nNotNan] = pmdPreAnalysisIntermediateData.FrequencyDelta[i];
                    nNotNan++;
                }
            }
            // The signed root of 1 − exp(−(0.2π)²), about 0.571.
            var targetG1 = DspTools.SignedSquareRoot(1 - Math.Exp(-Math.Pow(0.1 * 2 * Math.PI, 2)));
            // If every spacing is already above the target, the smallest step is used.
            if (g1.Min() > targetG1)
            {
                pmdPreAnalysisIntermediateData.ScanFrequencyStep = 2.5e9;
                return;
            }
            int ind1, ind2;
            if (g1.Max() < targetG1)
            {
                // If even the largest value stays below 0.08, the largest step is used without
                // fitting.
                if (g1.Max() < 0.08)
                {
                    pmdPreAnalysisIntermediateData.ScanFrequencyStep = 5e11;
                    return;
                }
                // The target is beyond the data, so up to three points closest to it are taken for
                // extrapolation. Example with 5 values and nearest index 4: ind1 = 3, ind2 = 4,
                // then ind1 = 2, giving indices 2 to 4. With 2 values the window is 0 to 1.
                var ind = DspTools.NearestIndex(g1, targetG1);
                ind1 = Math.Max(0, ind - 1);
                ind2 = Math.Min(ind1 + 2, g1.Length - 1);
                ind1 = Math.Min(ind1, ind2 - 2);
                ind1 = Math.Max(0, ind1);
            }
            else
            {
                // The target lies within the data range, so two points are kept: the nearest one
                // and whichever neighbour is closer to the target. Example with nearest index 2:
                // if g1[1] is closer than g1[3], the window is 1 to 2. At either end of the array
                // the clamping already leaves two points.
                var ind = DspTools.NearestIndex(g1, targetG1);
                ind1 = Math.Max(0, ind - 1);
                ind2 = Math.Min(ind + 1, g1.Length - 1);
                if (ind2 - ind1 > 1)
                {
                    if (Math.Abs(g1[ind1] - targetG1) < Math.Abs(g1[ind2] - targetG1))
                    {
                        ind2 = ind;
                    }
                    else
                    {
                        ind1 = ind;
                    }
                }
            }
            // Fits fStep against g1 over the chosen window and evaluates the fit at targetG1; the
            // absolute value keeps the step positive.
            var fit = new PolynomialFit(1);
            var nData = ind2 - ind1 + 1;
            var x = new double[nData];
            var y = new double[nData];
            Array.Copy(g1, ind1, x, 0, nData);
            Array.Copy(fStep, ind1, y, 0, nData);
            fit.XData = x;
            fit.YData = y;
            try
            {
                fit.SolveParameters();
                pmdPreAnalysisIntermediateData.ScanFrequencyStep = Math.Abs(fit.ComputeModelValue(targetG1));
            }
            catch (RalvonoSolverException ex)
            {
                // A solver failure is passed on as a bad-measurement-condition exception, with the
                // solver error as its inner exception.
                throw new BadPmdMeasureConditionException(null, ex);
            }
            if (Double.IsNaN(pmdPreAnalysisIntermediateData.ScanFrequencyStep))
            {
                throw new BadPmdMeasureConditionException();
            }
            // Clamps to the same bounds as the early returns: no lower than 2.5e9 and no higher
            // than 5e11.
            pmdPreAnalysisIntermediateData.ScanFrequencyStep = Math.Max(2.5e9,
                pmdPreAnalysisIntermediateData.ScanFrequencyStep);
            pmdPreAnalysisIntermediateData.ScanFrequencyStep = Math.Min(5e11,
                pmdPreAnalysisIntermediateData.ScanFrequencyStep);
        }
    }
}
