/*
 * Rates each SOP by how much its corrected transmittances change between scan points about one
 * frequency step apart, compared with the disagreement between the two channels at the same point,
 * then pools the accepted SOPs into global averages. Both entry points run the same computation,
 * one on the raw scan acquisitions and one on the resampled ones. Each copies every output onto
 * the intermediate data object before calling ComputeEffectiveSNR, which reads
 * MeanSquaresDifference and NoiseVariance back from that object. An SOP is excluded either by its
 * own IsRejected flag or by failing the per-SOP SNR thresholds.
 */
namespace Ralsanex.Seda.SignalProcessing
{
    using System;

    /// <summary>
    /// Analysis of the Polarization Mode Dispersion Scan Data
    /// </summary>
    internal static class PmdAppliedStepCalculation
    {
        /// <summary>
        /// Analysis of forth and back scanned data
        /// </summary>
        /// <param name="pmdScanAnalysisIntermediateData">Intermediate results</param>
        internal static void AnalyseWithOptimisedFrequencyStep(PmdScanAnalysisIntermediateData pmdScanAnalysisIntermediateData)
        {
            // Locals are needed because properties cannot be passed as out arguments.
            double frequencyDelta;
            double meanSquaresDifference;
            double noiseVariance;
            double maxUsableFrequency;
            double minUsableFrequency;
            double[] snrT;
            double[] snrSsa;
            bool[] sopRejected;
            ComputeLocalDifferencesAndNoiseVariance(pmdScanAnalysisIntermediateData.ScanAcquisitions, pmdScanAnalysisIntermediateData.ScanFrequencyStep, out frequencyDelta, out meanSquaresDifference, out noiseVariance, out maxUsableFrequency, out minUsableFrequency, out snrT, out snrSsa, out sopRejected);

            pmdScanAnalysisIntermediateData.FrequencyDelta = frequencyDelta;
            pmdScanAnalysisIntermediateData.MeanSquaresDifference = meanSquaresDifference;
            pmdScanAnalysisIntermediateData.NoiseVariance = noiseVariance;
            pmdScanAnalysisIntermediateData.MaxUsableFrequency = maxUsableFrequency;
            pmdScanAnalysisIntermediateData.MinUsableFrequency = minUsableFrequency;
            pmdScanAnalysisIntermediateData.SnrTPerSop = snrT;
            pmdScanAnalysisIntermediateData.SnrSsaPerSop = snrSsa;
            pmdScanAnalysisIntermediateData.SopRejected = sopRejected;

            // Must stay after the assignments above, because it reads MeanSquaresDifference and
            // NoiseVariance from the object instead of taking them as arguments.
            ComputeEffectiveSNR(pmdScanAnalysisIntermediateData);
        }

        /// <summary>
        /// Analysis of forth and back scanned data
        /// </summary>
        /// <param name="pmdScanAnalysisIntermediateData">Intermediate results</param>
        internal static void AnalyseWithOptimisedFrequencyStepResampled(PmdScanAnalysisIntermediateData pmdScanAnalysisIntermediateData)
        {
            double frequencyDelta;
            double meanSquaresDifference;
            double noiseVariance;
            double maxUsableFrequency;
            double minUsableFrequency;
            double[] snrT;
            double[] snrSsa;
            bool[] sopRejected;
            // Same computation on ResampledScanAcquisitions; pairs are still matched against
            // ScanFrequencyStep.
            ComputeLocalDifferencesAndNoiseVariance(pmdScanAnalysisIntermediateData.ResampledScanAcquisitions, pmdScanAnalysisIntermediateData.ScanFrequencyStep, out frequencyDelta, out meanSquaresDifference, out noiseVariance, out maxUsableFrequency, out minUsableFrequency, out snrT, out snrSsa, out sopRejected);

            pmdScanAnalysisIntermediateData.FrequencyDelta = frequencyDelta;
            pmdScanAnalysisIntermediateData.MeanSquaresDifference = meanSquaresDifference;
            pmdScanAnalysisIntermediateData.NoiseVariance = noiseVariance;
            pmdScanAnalysisIntermediateData.MaxUsableFrequency = maxUsableFrequency;
            pmdScanAnalysisIntermediateData.MinUsableFrequency = minUsableFrequency;
            pmdScanAnalysisIntermediateData.SnrTPerSop = snrT;
            pmdScanAnalysisIntermediateData.SnrSsaPerSop = snrSsa;
            pmdScanAnalysisIntermediateData.SopRejected = sopRejected;

            // Same ordering requirement as in the non-resampled method.
            ComputeEffectiveSNR(pmdScanAnalysisIntermediateData);
        }

        /// <summary>
        /// Computes the mean quare difference between two consectutive points on all the traces
        /// </summary>
        /// <param name="acquisitions">List of traces</param>
        /// <param name="scanFrequencyStep">Frequency step of the scan</param>
        /// <param name="frequencyDelta">Average frequency step</param>
        /// <param name="meanSquaresDifference">Mean Square Difference</param>
        /// <param name="totalNoiseVariance">Total noise variance</param>
        /// <param name="maxUsableFrequency">Max Usable Frequency</param>
        /// <param name="minUsableFrequency">Min Usable Frequency</param>
        /// <param name="snrT">Signal to Noise Ratio of T</param>
        /// <param name="snrSsa">Signal to Noise Ratio of SSA</param>
        /// <param name="rejectedSopSnr">Whether each SOP is rejected due to SNR</param>
        private static void ComputeLocalDifferencesAndNoiseVariance(SopAcquisitionCollection acquisitions, double scanFrequencyStep, out double frequencyDelta, out double meanSquaresDifference, out double totalNoiseVariance, out double maxUsableFrequency, out double minUsableFrequency, out double[] snrT, out double[] snrSsa, out bool[] rejectedSopSnr)
        {
            // These sums only receive SOPs that pass the SNR test. minUsableFrequency starts at
            // +infinity so the first qualifying pair sets it; with no qualifying pair it stays
            // +infinity and the maximum stays 0.
            double meanSquaresDifferenceSum = 0;
            int meanSquaresDifferenceCount = 0;
            double noiseVarianceSum = 0;
            int noiseVarianceCount = 0;
            frequencyDelta = 0;
            maxUsableFrequency = 0;
            minUsableFrequency = double.PositiveInfinity;
            // Indexed like acquisitions; an SOP rejected up front keeps 0 in both SNR arrays.
            snrT = new double[acquisitions.Count];
            snrSsa = new double[acquisitions.Count];
            rejectedSopSnr = new bool[acquisitions.Count];

            for (int index1 = 0; index1 < acquisitions.Count; index1++)
            {
                SopAcquisition currentAcquisitionData = acquisitions[index1];

                if (currentAcquisitionData.IsRejected)
                {
                    rejectedSopSnr[index1] = true;
                }
                else
                {
                    // noiseVatianceSumLocal collects only the inner point's squared channel
                    // difference, for snrT, while noiseVatianceLocalCount, despite its name, sums
                    // the squares of both points, for snrSsa.
                    double meanSquaresDifferenceLocal = 0;
                    int meanSquaresDifferenceCountLocal = 0;
                    double noiseVatianceSumLocal = 0;
                    double noiseVatianceLocalCount = 0;
                    int noiseVarianceCountLocal = 0;

                    for (int index2 = 0; index2 < currentAcquisitionData.PmdAcquisitionDatas.Count - 1; index2++)
                    {
                        // For start point index2, frequencyDeltas[k] is the distance to point
                        // index2+k+1.
                        int numberOfPoints = currentAcquisitionData.PmdAcquisitionDatas.Count - index2 - 1;
                        double[] frequencyDeltas = new double[numberOfPoints];
                        for (int scan = 0; scan < numberOfPoints; scan++)
                        {
                            frequencyDeltas[scan] = Math.Abs(currentAcquisitionData.PmdAcquisitionDatas[index2 + scan + 1].Frequency - currentAcquisitionData.PmdAcquisitionDatas[index2].Frequency);

                            // break if the difference between measurements is too large
                            if (frequencyDeltas[scan] > scanFrequencyStep * 1.1)
                            {
                                // Entries after the first one above 110% of the step are left at
                                // zero.
                                break;
                            }
                        }

                        // The chosen entry is accepted only within 90% to 110% of the step, e.g. 9
                        // to 11 GHz for a 10 GHz step; the zero-filled tail never passes.
                        int index3 = DspTools.NearestIndex(frequencyDeltas, scanFrequencyStep);

                        if (frequencyDeltas[index3] <= scanFrequencyStep * 1.1 && frequencyDeltas[index3] >= scanFrequencyStep * 0.9)
                        {
                            // index3 counts from index2+1, so the pair is index2 and
                            // index2+index3+1.
                            PmdAcquisitionData outerData = currentAcquisitionData.PmdAcquisitionDatas[index3 + index2 + 1];
                            PmdAcquisitionData innerData = currentAcquisitionData.PmdAcquisitionDatas[index2];

                            // A pair with any zero transmittance adds nothing to the statistics,
                            // but its spacing is still added to frequencyDelta below.
                            if (outerData.CorrectedTransmittance1 != 0 &&
                                innerData.CorrectedTransmittance1 != 0 &&
                                outerData.CorrectedTransmittance2 != 0 &&
                                innerData.CorrectedTransmittance2 != 0)
                            {
                                // The difference between the two channels at one frequency serves
                                // as a noise sample.
                                double quotient1 = innerData.CorrectedTransmittance1 - innerData.CorrectedTransmittance2;
                                noiseVatianceSumLocal += quotient1 * quotient1;
                                double quotient2 = outerData.CorrectedTransmittance1 - outerData.CorrectedTransmittance2;
                                noiseVatianceLocalCount += ((quotient1 * quotient1) + (quotient2 * quotient2));
                                noiseVarianceCountLocal += 2;

                                // Multiplying the two channels' changes gives a positive term when
                                // both move the same way; terms can be negative, so this is not a
                                // plain sum of squares.
                                double deltaT1 = outerData.CorrectedTransmittance1 - innerData.CorrectedTransmittance1;
                                double deltaT2 = outerData.CorrectedTransmittance2 - innerData.CorrectedTransmittance2;
                                meanSquaresDifferenceLocal += (deltaT1 * deltaT2);
                                meanSquaresDifferenceCountLocal++;

                                // Despite the name, this is the mean of the two frequencies. The
                                // usable range is widened before the SNR test, so it also spans
                                // SOPs rejected afterwards.
                                double testWavelength = (innerData.Frequency + outerData.Frequency) / 2;

                                minUsableFrequency = DspTools.Min(minUsableFrequency, testWavelength);
                                maxUsableFrequency = DspTools.Max(maxUsableFrequency, testWavelength);
                            }

                            frequencyDelta = frequencyDelta + Math.Abs(outerData.Frequency - innerData.Frequency);
                        }
                    }

                    // Example: a mean inner squared difference of 0.01 gives 1/0.01 = 100, i.e. 20
                    // dB. With no qualifying pair this is 0/0, so NaN, and the SOP fails the test
                    // below.
                    double averageSquarRelativeNoiseVariance = Math.Abs(noiseVatianceSumLocal / meanSquaresDifferenceCountLocal);
                    snrT[index1] = 10.0 * Math.Log10(1.0 / averageSquarRelativeNoiseVariance);

                    double averageNoiseVariance = noiseVatianceLocalCount / noiseVarianceCountLocal;
                    // The square root inside the log makes this 5 log10 of the ratio: a ratio of
                    // 10000 gives 20 dB.
                    snrSsa[index1] = 10.0 * Math.Log10(Math.Sqrt(Math.Abs(meanSquaresDifferenceLocal / averageNoiseVariance)));

                    // Both thresholds must hold; any NaN comparison is false, so such an SOP is
                    // rejected.
                    if (snrT[index1] >= 8.0 && snrSsa[index1] >= 10.0)
                    {
                        rejectedSopSnr[index1] = false;
                        meanSquaresDifferenceSum += meanSquaresDifferenceLocal;
                        meanSquaresDifferenceCount += meanSquaresDifferenceCountLocal;
                        noiseVarianceSum += noiseVatianceLocalCount;
                        noiseVarianceCount += noiseVarianceCountLocal;
                    }
                    else
                    {
                        rejectedSopSnr[index1] = true;
                    }
                }
            }

            if (meanSquaresDifferenceCount > 0)
            {
                // frequencyDelta, summed for each in-range pair, is divided by this same pair
                // count.
                meanSquaresDifference = meanSquaresDifferenceSum / meanSquaresDifferenceCount;
                frequencyDelta = frequencyDelta / meanSquaresDifferenceCount;
            }
            else
            {
                // With no accepted SOP the result is NaN, and frequencyDelta keeps its undivided
                // sum.
                meanSquaresDifference = double.NaN;
            }

            // NaN marks the case where no accepted SOP provided noise samples.
            totalNoiseVariance = double.NaN;

            if (noiseVarianceCount > 0)
            {
                totalNoiseVariance = noiseVarianceSum / noiseVarianceCount;
            }
        }

        /// <summary>
        /// Computes a somehow effective SNR value from MeanSquaresDifference and Variance of noise
        /// </summary>
        /// <param name="pmdScanAnalysisIntermediateData">Intermediate results</param>
        private static void ComputeEffectiveSNR(PmdScanAnalysisIntermediateData pmdScanAnalysisIntermediateData)
        {
            // A NaN from either input yields an EffectiveSnr of 0 instead of propagating.
            if (double.IsNaN(pmdScanAnalysisIntermediateData.MeanSquaresDifference) ||
                double.IsNaN(pmdScanAnalysisIntermediateData.NoiseVariance))
            {
                pmdScanAnalysisIntermediateData.EffectiveSnr = 0;
            }
            else
            {
                // MeanSquaresDifference can be negative, so its root goes through
                // DspTools.SignedSquareRoot and only the magnitude is kept; the noise variance is
                // a mean of squares and so never negative.
                pmdScanAnalysisIntermediateData.EffectiveSnr = Math.Abs(DspTools.SignedSquareRoot(pmdScanAnalysisIntermediateData.MeanSquaresDifference)) / DspTools.SignedSquareRoot(pmdScanAnalysisIntermediateData.NoiseVariance);
            }
        }
    }
}
