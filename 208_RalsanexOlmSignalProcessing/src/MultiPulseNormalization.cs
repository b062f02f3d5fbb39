/*
 * Computes a stitching gain that scales a set of single-pulse OTDR traces onto a set of reference
 * traces, and marks each trace as having an absolute or relative stitch gain.
 * AdjustNormalizationGain tries its methods in a fixed order: internal-sample normalization, then
 * matching the peak of the internal module reflectance, then a point-by-point level ratio over a
 * shared backscatter window against references of decreasing certainty. The ratio method works on
 * the shared validSlopeSamples mask. ValidateFiberSection builds that mask, and
 * LocalErrorExclusionZones and the gain acceptance test then prune it. Results of the last call
 * stay in instance fields and are read back through the properties.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olm.SignalProcessing
{
    public class MultiPulseNormalization
    {
        /// <summary>
        /// Per-sample mask on the preset acquisition's grid, true where the trace follows a clean
        /// fiber slope and may feed the gain. ValidateFiberSection allocates it when null; after
        /// that, every later pass only clears entries.
        /// </summary>
        private bool[] validSlopeSamples;
        /// <summary>
        /// Diagnostic: for each sample that reached the slope test, the absolute gap between the
        /// sample one pulse span earlier and its attenuation-predicted value, stored at the mask
        /// index.
        /// </summary>
        private double[] diffValues;
        /// <summary>
        /// Diagnostic: the acceptance threshold for that gap, also filled for samples rejected as
        /// too strong.
        /// </summary>
        private double[] thresholds;

        private double fiberAttTolerance = 0.08; //justified by 0.05dB accuracy rms value with error that can be up to 3 times higher than rms value.
        /// <summary>
        /// Extra speckle margin in dB added in ValidateFiberSection, which overwrites it with 0.01
        /// or 0.006 whenever SafeSpeckle is zero.
        /// </summary>
        private double minSpeckle = 0.005;
        /// <summary>
        /// Used only to look up a typical attenuation when TypAttdBPerMeters is zero.
        /// </summary>
        private FiberCode fiberCode = FiberCode.SMF;
        private bool keepAllData;

        private double traceTimeStart, traceTimeStop;

        /// <summary>
        /// Set only when TryNormalizationWithRefTraces finds a pair, and reset to null at the start
        /// of each AdjustNormalizationGain call, so they stay null when another method produced the
        /// gain.
        /// </summary>
        private SinglePulseTrace selectedRefTrace, selectedTraceToNormalize;

        /// <summary>
        /// Fiber attenuation in dB per meter, used to predict the slope; AdjustNormalizationGain
        /// sets it from the first reference trace, and zero means fall back to FiberCode.
        /// </summary>
        private double typAttdBPerMeters;
        /// <summary>
        /// Last result of TryNormalizationWithRefTraces, NaN when that attempt failed; the
        /// internal-reflectance paths do not write it.
        /// </summary>
        private double relativeGain;
        /// <summary>
        /// Speckle allowance in dB; zero lets ValidateFiberSection derive one from the
        /// acquisition's 10 ns speckle and pulse width.
        /// </summary>
        private double safeSpeckle;

        public bool[] ValidSlopeSamples { get { return validSlopeSamples; } }
        public double[] DiffValues { get { return diffValues; } }
        public double[] Thresholds { get { return thresholds; } }
        public bool KeepAllData { set { keepAllData = value; } }
        public double TraceTimeStart { get { return traceTimeStart; } }
        public double TypAttdBPerMeters { get { return typAttdBPerMeters; } set { typAttdBPerMeters = value; } }
        public double FiberAttTolerance { get { return fiberAttTolerance; } set { fiberAttTolerance = value; } }
        public double SafeSpeckle { get { return safeSpeckle; } set { safeSpeckle = value; } }
        public double TraceTimeStop { get { return traceTimeStop; } }
        public SinglePulseTrace SelectedRefTrace { get { return selectedRefTrace; } }
        public SinglePulseTrace SelectedTraceToNormalize { get { return selectedTraceToNormalize; } }
        public double RelativeGain { get { return relativeGain; } }
        public double MinSpeckle { get { return minSpeckle; } set { minSpeckle = value; } }
        public FiberCode FiberCode { get { return fiberCode; } set { fiberCode = value; } }

        /// <summary>
        /// Returns the gain applied, or NaN when every method fails. refTraces and
        /// tracesToNormalize must each hold at least one trace, since element 0 of each is read
        /// without checks. Each successful branch returns at once, so a weaker method runs only
        /// after the stronger ones return NaN.
        /// </summary>
        public double AdjustNormalizationGain(SinglePulseTraceCollection tracesToNormalize, SinglePulseTraceCollection refTraces)
        {
            // Clearing diagnostics and selections first keeps the properties from showing results
            // of an earlier call.
            validSlopeSamples = null;
            diffValues = null;
            thresholds = null;

            selectedTraceToNormalize = null;
            selectedRefTrace = null;

            double newRelativeGain = Double.NaN;
            typAttdBPerMeters = refTraces[0].PhysicalFiberCharacteristics[0].TypicalFiberAttenuation;

            // First method: only the first trace that carries internal samples is tried, even if
            // its result is NaN.
            foreach (SinglePulseTrace tData in tracesToNormalize)
            {
                if (tData.AcquisitionDataAtInjection.SummedInternalSamples != null)
                {
                    newRelativeGain = tData.AcquisitionDataAtInjection.NormalizeRbsWithInternalSamples();
                    break;
                }
            }

            if (!Double.IsNaN(newRelativeGain))
            {
                // On success every trace is marked absolute, and no gain is propagated to the
                // other traces.
                foreach (SinglePulseTrace tData in tracesToNormalize)
                {
                    tData.SetTraceAbsoluteStitchGain();
                }

                return newRelativeGain;
            }

            // Candidate references for the next methods: final-analysis traces at the same
            // wavelength as the first trace to normalize whose gain is already absolute.
            SinglePulseTraceCollection refTracesOrdered = new SinglePulseTraceCollection();

            foreach (SinglePulseTrace spTrace in refTraces)
            {
                if (spTrace.IsTraceFinalAnalysis() && (spTrace.Wavelength == tracesToNormalize[0].Wavelength) && spTrace.IsTraceAbsoluteStitchGain())
                    refTracesOrdered.Add(spTrace);
            }

            // Sorted by descending RmsNoiseLinkLoss, so references with the most dynamic range are
            // tried first.
            SortTracesByDr(ref refTracesOrdered);

            SinglePulseTrace traceUsedForRef = null;

            // Pairs are tried trace by trace, then reference by reference; the first pair whose
            // internal reflectances qualify ends both loops. NormalizeWithInternalReflectance has
            // already scaled every acquisition of traceUsedForRef.
            foreach (SinglePulseTrace tData in tracesToNormalize)
            {
                foreach (SinglePulseTrace spTrace in refTracesOrdered)
                {
                    newRelativeGain = NormalizeWithInternalReflectance(tData, spTrace);

                    if (!Double.IsNaN(newRelativeGain))
                    {
                        traceUsedForRef = tData;
                        break;
                    }
                }

                if (!Double.IsNaN(newRelativeGain))
                    break;
            }

            if (!Double.IsNaN(newRelativeGain))
            {
                // The other traces get the same gain on all their acquisitions. Every trace is
                // marked absolute, which matches the absolute references used here.
                foreach (SinglePulseTrace tData in tracesToNormalize)
                {
                    tData.SetTraceAbsoluteStitchGain();

                    if (tData != traceUsedForRef)
                    {
                        foreach (AcquisitionData acqData in tData.AcquisitionDatas)
                        {
                            acqData.NormalizationGainAppliedForStitch *= newRelativeGain;
                        }
                    }
                }

                return newRelativeGain;
            }

            // Third method: level-ratio matching against the same absolute references; success
            // keeps the absolute status.
            newRelativeGain = TryNormalizationWithRefTraces(tracesToNormalize, refTracesOrdered);

            if (!Double.IsNaN(newRelativeGain))
            {
                foreach (SinglePulseTrace tData in tracesToNormalize)
                {
                    tData.SetTraceAbsoluteStitchGain();
                }

                return newRelativeGain;
            }

            // Fourth method: the same ratio matching against relative references, so the result
            // can only be relative.
            refTracesOrdered.Clear();

            foreach (SinglePulseTrace spTrace in refTraces)
            {
                if (spTrace.IsTraceFinalAnalysis() && (spTrace.Wavelength == tracesToNormalize[0].Wavelength) && spTrace.IsTraceRelativeStitchGain())
                    refTracesOrdered.Add(spTrace);
            }

            SortTracesByDr(ref refTracesOrdered);

            newRelativeGain = TryNormalizationWithRefTraces(tracesToNormalize, refTracesOrdered);

            if (!Double.IsNaN(newRelativeGain))
            {
                foreach (SinglePulseTrace tData in tracesToNormalize)
                {
                    tData.SetTraceRelativeStitchGain();
                }

                return newRelativeGain;
            }

            // Last method: references with the default status. A hit promotes the chosen reference
            // to relative inside TryNormalizationWithRefTraces, and the traces become relative.
            refTracesOrdered.Clear();

            foreach (SinglePulseTrace spTrace in refTraces)
            {
                if (spTrace.IsTraceFinalAnalysis() && (spTrace.Wavelength == tracesToNormalize[0].Wavelength) && spTrace.IsTraceDefaultStitchGain())
                    refTracesOrdered.Add(spTrace);
            }

            SortTracesByDr(ref refTracesOrdered);

            newRelativeGain = TryNormalizationWithRefTraces(tracesToNormalize, refTracesOrdered);

            if (!Double.IsNaN(newRelativeGain))
            {
                foreach (SinglePulseTrace tData in tracesToNormalize)
                {
                    tData.SetTraceRelativeStitchGain();
                }

                return newRelativeGain;
            }


            // Reached only when every attempt failed, so the value is NaN.
            return newRelativeGain;
        }

        /// <summary>
        /// Scans traces, then the sorted references, and stops at the first pair for which
        /// ComputeNormalizationGainSlopeValidation returns a number; that call has already scaled
        /// the chosen trace's first acquisition. The other traces then get the same factor on their
        /// injection acquisition only. Returns NaN, also stored in relativeGain, when no pair
        /// works.
        /// </summary>
        private double TryNormalizationWithRefTraces(SinglePulseTraceCollection tracesToNormalize, SinglePulseTraceCollection refTracesOrdered)
        {
            double newRelativeGain = Double.NaN;
            SinglePulseTrace traceUsedForRef = null;

            foreach (SinglePulseTrace tData in tracesToNormalize)
            {
                foreach (SinglePulseTrace spTrace in refTracesOrdered)
                {
                    newRelativeGain = ComputeNormalizationGainSlopeValidation(tData, spTrace);

                    if (!Double.IsNaN(newRelativeGain))
                    {
                        traceUsedForRef = tData;

                        // A default-status reference that yields a gain is promoted to relative.
                        if (spTrace.IsTraceDefaultStitchGain())
                        {
                            spTrace.SetTraceRelativeStitchGain();
                        }

                        selectedRefTrace = spTrace;
                        selectedTraceToNormalize = tData;

                        relativeGain = newRelativeGain;

                        break;
                    }
                }

                if (!Double.IsNaN(newRelativeGain))
                    break;
            }

            if (!Double.IsNaN(newRelativeGain))
            {
                foreach (SinglePulseTrace tData in tracesToNormalize)
                {
                    if (tData != traceUsedForRef)
                    {
                        tData.AcquisitionDataAtInjection.NormalizationGainAppliedForStitch *= newRelativeGain;
                    }
                }
            }

            relativeGain = newRelativeGain;
            return newRelativeGain;
        }

        /// <summary>
        /// Comparison for List.Sort that orders keys from largest to smallest.
        /// </summary>
        private int ReverseSortKeyValues(KeyValuePair<double, int> obj1, KeyValuePair<double, int> obj2)
        { 
            return -obj1.Key.CompareTo(obj2.Key) ;
        }

        /// <summary>
        /// Reorders by descending RmsNoiseLinkLoss of each trace's first acquisition, building a
        /// new collection and swapping it in through ref. List.Sort is not stable, so equal values
        /// may come out in any order. Example: losses 20, 28 and 24 dB give the order 28, 24, 20.
        /// </summary>
        private void SortTracesByDr(ref SinglePulseTraceCollection spTraces)
        {
            List<KeyValuePair<double, int>> dynamicRangeList = new List<KeyValuePair<double, int>>(spTraces.Count);

            for (int i = 0; i < spTraces.Count; i++)
            {
                double DR = spTraces[i].AcquisitionDatas[0].RmsNoiseLinkLoss;
                dynamicRangeList.Add(new KeyValuePair<double, int>(DR, i));
            }

            dynamicRangeList.Sort(ReverseSortKeyValues);

            SinglePulseTraceCollection sortedRefTraces = new SinglePulseTraceCollection();

            for (int i = 0; i < dynamicRangeList.Count; i++)
            {
                int index = dynamicRangeList[i].Value;
                sortedRefTraces.Add(spTraces[index]);
            }

            spTraces = sortedRefTraces;
        }

        /// <summary>
        /// Estimates the gain between the two traces' first acquisitions from point-by-point level
        /// ratios over their common backscatter window, using only samples that pass the slope,
        /// local-error and acceptance checks. When the window is too short or too shallow it
        /// returns NaN with no gain change. On success it multiplies the gain into the target's
        /// acquisition and records the time span used.
        /// </summary>
        private double ComputeNormalizationGainSlopeValidation(SinglePulseTrace traceToNormalize, SinglePulseTrace refTrace)
        {
            AcquisitionData acqDataRef = refTrace.AcquisitionDatas[0];
            AcquisitionData acqData = traceToNormalize.AcquisitionDatas[0];

            // dtRolloff is the time constant of the narrower receiver bandwidth.
            // minRequiredTimeSpan is the larger of eight rolloffs and a third of the longer pulse.
            // Example: 10 MHz gives about 15.9 ns, so eight rolloffs are 127 ns, while a 1 µs
            // pulse gives 333 ns, which wins.
            double dtRolloff = 1.0 / (2.0 * Math.PI * Math.Min(acqData.Bandwidth, acqDataRef.Bandwidth));
            double pulseWidth = Math.Max(acqData.NominalPulseWidth, acqDataRef.NominalPulseWidth);
            double minRequiredTimeSpan = Math.Max(8 * dtRolloff, pulseWidth/3);

            double x1, x2, y1, y2;
            // The window runs from x1 to x2 in time and, in link loss, from the saturation level
            // y2 down to y1, which is 5 dB above the weaker noise floor.
            DetermineStitchGainWindow(false, 5, acqDataRef, acqData, out x1, out x2, out y1, out y2);

            // Needs at least minRequiredTimeSpan of time overlap and at least 1 dB of usable loss
            // range.
            if ((x2 - x1 < minRequiredTimeSpan) || (y1 - y2 < 1))
            {
                validSlopeSamples = null;
                return Double.NaN;
            }

            // Counted at the coarser sample period, which becomes the common grid after the
            // down-sampling below.
            int nbSamplesWindow = (int)((x2 - x1) / Math.Max(acqDataRef.DeltaT, acqData.DeltaT));

            // The acquisition with the larger RmsNoiseLinkLoss becomes the preset, whose grid
            // hosts the mask; the other becomes the custom.
            bool isAcqDataRefPreset = (acqDataRef.RmsNoiseLinkLoss > acqData.RmsNoiseLinkLoss);

            AcquisitionData acqDataPreset = null;
            AcquisitionData acqDataCustom = null;
            AcquisitionDataCollection presetLocalErrors = null;
            AcquisitionDataCollection customLocalErrors = null;

            if (isAcqDataRefPreset)
            {
                acqDataPreset = acqDataRef;
                presetLocalErrors = refTrace.TraceLocalErrors;

                acqDataCustom = acqData;
                customLocalErrors = traceToNormalize.TraceLocalErrors;
            }
            else
            {
                acqDataPreset = acqData;
                presetLocalErrors = traceToNormalize.TraceLocalErrors;

                acqDataCustom = acqDataRef;
                customLocalErrors = refTrace.TraceLocalErrors;
            }

            //Match Dts
            if (acqDataPreset.DeltaT < acqDataCustom.DeltaT)
            {
                // The finer acquisition is down-sampled to the coarser period so both advance by
                // the same time per index. Its local errors that have SummedSamples are resampled
                // too; the others are kept as they are.
                acqDataPreset = acqDataPreset.DownSampleAcqData(acqDataCustom);

                AcquisitionDataCollection modifiedPresetLocalErrors = presetLocalErrors;
                presetLocalErrors = new AcquisitionDataCollection();

                foreach (AcquisitionData errorAcqData in modifiedPresetLocalErrors)
                {
                    if (errorAcqData.SummedSamples != null)
                        presetLocalErrors.Add(errorAcqData.DownSampleAcqData(acqDataCustom));
                    else
                        presetLocalErrors.Add(errorAcqData);
                }
            }
            else if (acqDataPreset.DeltaT > acqDataCustom.DeltaT)
            {
                acqDataCustom = acqDataCustom.DownSampleAcqData(acqDataPreset);

                AcquisitionDataCollection modifiedCustomLocalErrors = customLocalErrors;
                customLocalErrors = new AcquisitionDataCollection();

                foreach (AcquisitionData errorAcqData in modifiedCustomLocalErrors)
                {
                    if (errorAcqData.SummedSamples != null)
                        customLocalErrors.Add(errorAcqData.DownSampleAcqData(acqDataPreset));
                    else
                        customLocalErrors.Add(errorAcqData);
                }
            }

            // Brings custom samples onto the preset's normalization factor before ratios are
            // taken.
            double normFactorRatio = acqDataCustom.NormalizationFactor / acqDataPreset.NormalizationFactor;

            int startIdxPreset = Math.Max(0, acqDataPreset.ConvertTraceTimeToSampleIndex(x1));
            int startIdxCustom = Math.Max(0, acqDataCustom.ConvertTraceTimeToSampleIndex(x1));
            int stopIdxPreset = acqDataPreset.ConvertTraceTimeToSampleIndex(x2);

            double xInjectionReference = acqDataPreset.ExpectedInjectionLinear * acqDataPreset.TotalAveraging * Math.Pow(10, -y2 / 5);
            double xInjectionMax = acqDataPreset.ExpectedInjectionLinear * acqDataPreset.TotalAveraging * Math.Pow(10, -y1 / 5);

            // With the mask cleared, the next call allocates it at the preset's sample count and
            // sets passing samples to true.
            validSlopeSamples = null;
            ValidateFiberSection(acqDataPreset, x1, x2, y1, y2, startIdxPreset);

            double pulseGroupDelay1 = acqDataPreset.NominalPulseWidth + 3 / (2 * Math.PI * acqDataPreset.Bandwidth);
            double pulseGroupDelay2 = acqDataCustom.NominalPulseWidth + 3 / (2 * Math.PI * acqDataCustom.Bandwidth);

            // If the custom pulse plus three rolloff times is longer, its slope is checked too.
            // Because the mask now exists, that pass can only clear samples the preset validated.
            if (pulseGroupDelay2 > pulseGroupDelay1)
                ValidateFiberSection(acqDataCustom, x1, x2, y1, y2, startIdxPreset);

            // Mask backward or forward of local errors
            LocalErrorExclusionZones(acqDataPreset, presetLocalErrors, x1, x2);
            LocalErrorExclusionZones(acqDataCustom, customLocalErrors, x1, x2);

            // Minimum run of consecutive valid samples that can stand in for total length: two
            // rolloffs plus half a pulse, with 50 ns as the floor. Example: a 15.9 ns rolloff, a 1
            // µs pulse and an 8 ns period give 531.8/8, which rounds to 66, against 6 for 50 ns,
            // so the limit is 66.
            int nbValidSamplesGapsTimeLimit = (int)Math.Round((2 * dtRolloff + pulseWidth / 2) / acqDataPreset.DeltaT);
            nbValidSamplesGapsTimeLimit = Math.Max(nbValidSamplesGapsTimeLimit, (int)(50e-9 / acqDataPreset.DeltaT));

			int nbInvalidAccepeted = (int)Math.Round(Math.Max(8e-9, dtRolloff / 3) / acqDataPreset.DeltaT);
			nbInvalidAccepeted = Math.Max(nbInvalidAccepeted, 2);
			
			int nbWindowSamples = (int)((minRequiredTimeSpan * 3) / acqDataPreset.DeltaT + 0.5);

            double numerator = 0;
            double denominator = 0;
            int startIdx = Int32.MaxValue;
            int stopIdx = Int32.MinValue;

            List<double> listGains = new List<double>(nbSamplesWindow);

            // Each still-valid sample gives a custom/preset ratio. Its SNR is the preset level
            // over the custom raw noise scaled by normFactorRatio, with a floor of 10.
            for (int i = 0; i < nbSamplesWindow; i++)
            {
                int j = i + startIdxPreset;

                if (validSlopeSamples[j])
                {
                    double ref1 = acqDataCustom.SummedSamples[i + startIdxCustom] * normFactorRatio / acqDataPreset.SummedSamples[j];

                    double nrmMean = acqDataPreset.SummedSamples[j];
                    double nrmNoise = acqDataCustom.UnfilteredRawDataRmsNoise * normFactorRatio;
                    double nrmSNR = nrmMean / nrmNoise;

                    double snrPointGain = Math.Max(10, nrmSNR);
                    // The accept band widens at low SNR: SNR 10 gives 0.15 to 4.95, SNR 100 gives
                    // 0.285 to 3.465. Rejected samples are cleared in the mask.
                    double gainAcceptMin = 0.3 * (1 - (5 / snrPointGain));
                    double gainAcceptMax = 3.3 * (1 + (5 / snrPointGain));

                    if ((ref1 < gainAcceptMax) && (ref1 > gainAcceptMin))
                    {
                        // The weight rises from 0 at SNR 10 to 1 at about SNR 15.8; samples with
                        // zero weight still enter the list used for the median.
                        double weightFactor = Math.Min(1, (5 * Math.Log10(snrPointGain)) - 5);

                        numerator += ref1 * weightFactor;
                        denominator += weightFactor;

                        listGains.Add(ref1);

                        startIdx = Math.Min(startIdx, j);
                        stopIdx = Math.Max(stopIdx, j);
                    }
                    else
                    {
                        validSlopeSamples[j] = false;
                    }
                }
            }

            // Entries past the window are cleared, so the consecutive-run test below sees only
            // window samples.
            for (int i = nbSamplesWindow + startIdxPreset; i < validSlopeSamples.Length; i++)
            {
                validSlopeSamples[i] = false;
            }

            double[] listGainsArr = listGains.ToArray();

            // Reset here so a failed estimate leaves no stale computation span.
            acqData.StitchComputationStart = 0;
            acqData.StitchComputationEnd = 0;

            double newRelativeGain = Double.NaN;

            bool validGap = IsEnoughConsecutiveValidSamples(nbValidSamplesGapsTimeLimit);

            // More than 20 minimum spans of accepted samples gives the weighted mean. More than
            // one span, or a run of nbValidSamplesGapsTimeLimit valid samples, gives the median;
            // otherwise the result is NaN. Example: with a 333 ns span and an 8 ns period, the
            // mean needs over 833 samples and the median over 41. If every weight was 0 the mean
            // is 0/0, which is NaN and counts as failure.
            if (listGains.Count * acqDataPreset.DeltaT > (20 * minRequiredTimeSpan))
            {
                newRelativeGain = numerator / denominator;
            }
            else if (((listGains.Count * acqDataPreset.DeltaT > minRequiredTimeSpan) || validGap) && (listGainsArr.Length > 0))
            {
                newRelativeGain = DspTools.Median(listGainsArr, 0, listGainsArr.Length - 1);
            }

            if (!Double.IsNaN(newRelativeGain))
            {
                //Set the computation start, computation end for UI with the window that really got computed
                if (isAcqDataRefPreset)
                {
                    // Ratios are custom over preset. When the reference is the preset, that is
                    // target over reference, so it is inverted to give the factor that brings the
                    // target onto the reference.
                    newRelativeGain = 1 / newRelativeGain;
                }

                // Span from the first to the last accepted sample on the preset grid, recorded
                // only when it covers more than one sample.
                if (stopIdx > startIdx)
                {
                    acqData.StitchComputationStart = acqDataPreset.ConvertSampleIndexToTraceTime(startIdx);
                    acqData.StitchComputationEnd = acqDataPreset.ConvertSampleIndexToTraceTime(stopIdx);
                }

                // Applied to the target's own first acquisition, not to any down-sampled copy.
                acqData.NormalizationGainAppliedForStitch *= newRelativeGain;
            }

            return newRelativeGain;
        }

        /// <summary>
        /// Common window for two acquisitions. Time runs from the smaller RangeStart, raised to
        /// both first-sample times, to the earlier last sample. Link loss runs from the higher
        /// saturation level (never below -1 dB) to the lower noise link loss minus minSnrDB.
        /// Example: saturations of 2 and 4 dB, noise losses of 30 and 26 dB and minSnrDB 5 give y2
        /// = 4 and y1 = 21.
        /// </summary>
        private void DetermineStitchGainWindow(bool useFresnelSat, double minSnrDB, AcquisitionData acqData1, AcquisitionData acqData2, out double x1, out double x2, out double y1, out double y2)
        {
            x1 = Math.Min(acqData1.RangeStart, acqData2.RangeStart);
            x1 = Math.Max(x1, acqData1.ConvertSampleIndexToTraceTime(0));
            x1 = Math.Max(x1, acqData2.ConvertSampleIndexToTraceTime(0));

            x2 = Math.Min(acqData1.ConvertSampleIndexToTraceTime(acqData1.SummedSamples.Length - 1), acqData2.ConvertSampleIndexToTraceTime(acqData2.SummedSamples.Length - 1));

            if (useFresnelSat)
                y2 = Math.Max(acqData1.FresnelSaturationLinkLoss, acqData2.FresnelSaturationLinkLoss);
            else
                y2 = Math.Max(acqData1.SaturationLinkLoss, acqData2.SaturationLinkLoss);

            y2 = Math.Max(-1, y2);

            y1 = Math.Min(acqData1.RmsNoiseLinkLoss, acqData2.RmsNoiseLinkLoss) - minSnrDB;
        }

        /// <summary>
        /// Clears mask entries where the local errors overlap [x1, x2], with mask indices taken
        /// from acqData's time-to-index conversion. The mask must already exist. Error types not
        /// listed in the switch leave it unchanged.
        /// </summary>
        private void LocalErrorExclusionZones(AcquisitionData acqData, AcquisitionDataCollection errorList, double x1, double x2)
        {
            int startIdx = Math.Max(0, acqData.ConvertTraceTimeToSampleIndex(x1));

            foreach (AcquisitionData errorAcqData in errorList)
            {
                if ((errorAcqData.RangeStart < x2) && (errorAcqData.RangeEnd > x1))
                {
                    // The overlap is clipped to the window and to the mask bounds; wf is exclusive
                    // in the loops.
                    double ws1 = Math.Max(x1, errorAcqData.RangeStart);

                    int ws = acqData.ConvertTraceTimeToSampleIndex(ws1);
                    int wf = acqData.ConvertTraceTimeToSampleIndex(Math.Min(x2, errorAcqData.RangeEnd));

                    ws = Math.Max(0, ws);
                    wf = Math.Min(wf, validSlopeSamples.Length - 1);

                    switch (errorAcqData.LocalErrorType)
                    {
                        // For a reflective start, only samples where the error trace exceeds one
                        // twenty-fifth of the trace level are dropped. Error samples are aligned
                        // by the index difference at ws1, and the last error sample is reused past
                        // its end.
                        case (AcquisitionDataLocalErrorType.ReflectiveStart):

                            wf = Math.Min(wf, ws + errorAcqData.SummedSamples.Length);
                            int offset = errorAcqData.ConvertTraceTimeToSampleIndex(ws1) - ws;
                            offset = Math.Max(0, offset);

                            for (int i = ws; i < wf; i++)
                            {
                                int j = i + offset;
                                j = Math.Min(j, errorAcqData.SummedSamples.Length - 1);

                                if (errorAcqData.SummedSamples[j] * 25 > acqData.SummedSamples[i])
                                    validSlopeSamples[i] = false;
                            }

                            break;

                        // These types drop the whole overlap.
                        case (AcquisitionDataLocalErrorType.ReflectiveEnd):
                        case (AcquisitionDataLocalErrorType.NonReflective):
                        case (AcquisitionDataLocalErrorType.Reflective):

                            for (int i = ws; i < wf; i++)
                            {
                                validSlopeSamples[i] = false;
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as a run of consecutive true entries reaches nbConsecutiveSamples;
        /// any false entry restarts the count. A count of 0 or 1 is met by any single true entry,
        /// and an all-false mask returns false.
        /// </summary>
        private bool IsEnoughConsecutiveValidSamples(int nbConsecutiveSamples)
        {
            bool returnValue = false;

            int validGapCount = 0;

            for (int i = 0; i < validSlopeSamples.Length; i++)
            {
                if (validSlopeSamples[i])
                {
                    validGapCount++;

                    if (validGapCount < nbConsecutiveSamples)
                        continue;

                    returnValue = true;
                    break;
                }

                validGapCount = 0;
            }

            return returnValue;
        }

        private void FillValidSamplesGaps(int nbConsecutiveSamples, int nbPtsInvalidDontCare)
        {
            int nbInvalidCount = 0;

            for (int i = 0; i < validSlopeSamples.Length - nbConsecutiveSamples; i++)
            {
                int j = i + nbConsecutiveSamples;

                if (validSlopeSamples[j] == false)
                {
                    nbInvalidCount++;
                }
                else
                {
                    nbInvalidCount = 0;
                }

                if (validSlopeSamples[i] && validSlopeSamples[i] && (nbInvalidCount <= nbPtsInvalidDontCare))
                {
                    for (int w = i; w < j; w++)
                    {
                        validSlopeSamples[w] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Marks samples of acqData between x1 and x2 whose neighbors follow the expected
        /// attenuation slope within the noise and speckle tolerances. With a null mask it allocates
        /// the mask and diagnostic arrays at acqData's length and sets passing samples true; with
        /// an existing mask it only clears failing ones, so repeated calls intersect.
        /// validSamplesX1Idx is the mask index of x1, which lets a second acquisition write into a
        /// mask built for another. Scanning ends once the trace stays below the noise-derived level
        /// for a pulse span.
        /// </summary>
        public void ValidateFiberSection(AcquisitionData acqData, double x1, double x2, double y1, double y2, int validSamplesX1Idx)
        {
            bool directDataWriteInValidSamples = true;

            if (validSlopeSamples == null)
            {
                validSlopeSamples = new bool[acqData.SummedSamples.Length];
                thresholds = new double[acqData.SummedSamples.Length];
                diffValues = new double[acqData.SummedSamples.Length];
                directDataWriteInValidSamples = false;
            }

            // Compute tRolloff
            double rollOff = 1.0 / (2 * Math.PI * acqData.Bandwidth);
            double samplePeriod = acqData.DeltaT;

            // Number of samples to compute this rolloff
            int numSamplesRollOff = Math.Max(3, (int)Math.Round(1 * rollOff / samplePeriod));
            // The rolloff distance is at least 3 samples. The pulse distance is the longer of the
            // pulse and three rolloffs, at least 6 samples.
            int numSamplesPW = Math.Max(6, (int)Math.Round(Math.Max(3 * rollOff, 1 * acqData.NominalPulseWidth) / samplePeriod));

            int startIdx = Math.Max(0, acqData.ConvertTraceTimeToSampleIndex(x1));
            int offsetIdx = validSamplesX1Idx - startIdx;
            // Keeps numSamplesPW samples of margin so the forward read at i + numSamplesPW stays
            // in range.
            int stopIdx = Math.Max(acqData.SummedSamples.Length, acqData.ConvertTraceTimeToSampleIndex(x2));
            stopIdx = Math.Min(stopIdx - numSamplesPW, validSlopeSamples.Length - numSamplesPW);

            // Levels use the trace's 5·log10 dB scale: xInjectionRef sits at loss y1 (the lowest
            // usable level) and xInjectionMax at y2 (saturation). Example: y1 = 20 dB scales
            // injection times averaging by 10^-4.
            double xInjectionRef = acqData.ExpectedInjectionLinear * acqData.TotalAveraging * Math.Pow(10, (-y1 / 5));
            double xInjectionMax = acqData.ExpectedInjectionLinear * acqData.TotalAveraging * Math.Pow(10, (-y2 / 5));

            double rawDataSTD = 4.9 * acqData.UnfilteredRawDataRmsNoise;
            double attRef = this.typAttdBPerMeters;

            if (attRef == 0)
            {
                PhysicalFiberCharacteristics fiberChars = new PhysicalFiberCharacteristics(acqData.NominalWavelength, this.fiberCode);
                attRef = fiberChars.TypicalFiberAttenuation;
            }

            // Compute attenuation of the link for rolloffs left and right of data
            double rescaleFactor = PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(1);
            double attRolloffLeft = Math.Pow(10, -attRef * numSamplesRollOff * samplePeriod / rescaleFactor / 5);
            double attRolloffRight = Math.Pow(10, -attRef * numSamplesPW * samplePeriod / rescaleFactor / 5);
            double attRolloffLeft2 = Math.Pow(10, -attRef * (2 * numSamplesRollOff) * samplePeriod / rescaleFactor / 5);

            double safeSpeckleLin = 0;

            // Example with a 1 µs pulse and a 10 ns speckle below 0.0501: 0.04 dB gives 10^0.008 −
            // 1 ≈ 0.0186, divided by √100 gives 0.00186, and minSpeckle 0.006 then adds about
            // 0.00277.
            if (safeSpeckle == 0)
            {
                //Adjust safeSpeckle so speckles are within 1dB in most cases for longlived pulse
                double speckle10 = acqData.SpeckleNoiseFor10nsPulse;

                if (speckle10 > 0.0501)
                {
                    speckle10 = 0.1;
                    this.minSpeckle = 0.01;
                }
                else
                {
                    speckle10 = 0.04;
                    this.minSpeckle = 0.006;
                }

                safeSpeckleLin = Math.Pow(10, speckle10 / 5) - 1.0;
                safeSpeckleLin /= Math.Sqrt(acqData.NominalPulseWidth / 10e-9);
            }
            else
            {
                safeSpeckleLin = Math.Pow(10, this.safeSpeckle / 5) - 1.0;
            }

            safeSpeckleLin += Math.Pow(10, this.minSpeckle / 5) - 1.0;

            // The speckle fraction times 4.2 is the relative tolerance. errorRefLinConstantPart
            // starts at twice injection times averaging and shrinks as valid samples are found.
            double fiberAttLinearForPulseSpeckle = safeSpeckleLin * 4.2;
            double errorRefLinConstantPart = acqData.ExpectedInjectionLinear * acqData.TotalAveraging * 2;

            bool fiberStarted = false;
            int fiberEndCount = 0;

            // Keeping startIdx at least numSamplesPW means the backward read at i − numSamplesPW
            // never goes negative.
            startIdx = Math.Max(startIdx, numSamplesPW);

            for (int i = startIdx + numSamplesRollOff; i < stopIdx && i + offsetIdx < diffValues.Length; i++)
            {
                double nrm0 = acqData.SummedSamples[i - numSamplesPW];
                double nrmLeft = acqData.SummedSamples[i - numSamplesRollOff];
                double nrmCenter = acqData.SummedSamples[i];
                double nrmRight = acqData.SummedSamples[i + numSamplesRollOff];
                double nrm30 = acqData.SummedSamples[i + numSamplesPW];

                // Until the fiber starts, samples are skipped unless both the current sample and
                // the one a pulse span later exceed xInjectionRef.
                if (!fiberStarted)
                {
                    if (acqData.SummedSamples[i + numSamplesPW] < xInjectionRef)
                    {
                        continue;
                    }
                    else if (acqData.SummedSamples[i] > xInjectionRef)
                    {
                        fiberStarted = true;
                    }
                    else
                    {
                        continue;
                    }
                }

                // After numSamplesPW consecutive samples whose look-ahead is below xInjectionRef,
                // the scan ends and later mask entries keep their values.
                if (acqData.SummedSamples[i + numSamplesPW] < xInjectionRef)
                {
                    fiberEndCount++;

                    if (fiberEndCount >= numSamplesPW)
                    {
                        return;
                    }
                }
                else
                {
                    fiberEndCount = 0;
                }

                // psp2 is the running level term times the speckle tolerance plus raw noise; psp1
                // adds three more level terms, with the first part reduced by 1.4.
                double sqInjWScaleAndPsp1 = (errorRefLinConstantPart * 3.0) + (errorRefLinConstantPart * fiberAttLinearForPulseSpeckle + rawDataSTD) / 1.4;
                double sqInjWScaleAndPsp2 = errorRefLinConstantPart * fiberAttLinearForPulseSpeckle + rawDataSTD;

                //We vadidate only if level not too close to the noise using injection power depending upon the attenuation of the fiber section and the injection level
                if ((nrmCenter < xInjectionMax) && (nrmCenter < sqInjWScaleAndPsp1))
                {
                    // tp is the rise expected when going back one pulse span from nrmCenter. A
                    // check passes when |nrm0 − tp − nrmCenter| is below psp2 +
                    // tp·fiberAttTolerance. Only this check is stored in the diagnostic arrays.
                    double tp = nrmCenter / attRolloffRight - nrmCenter;
                    bool isDiff1Valid = (Math.Abs(nrm0 - tp - nrmCenter) < sqInjWScaleAndPsp2 + tp * fiberAttTolerance);
                    diffValues[i + offsetIdx] = Math.Abs(nrm0 - tp - nrmCenter);
                    thresholds[i + offsetIdx] = sqInjWScaleAndPsp2 + tp * fiberAttTolerance;

                    tp = nrmCenter / attRolloffLeft - nrmCenter;
                    bool isDiff2Valid = (Math.Abs(nrmLeft - tp - nrmCenter) < sqInjWScaleAndPsp2 + tp * fiberAttTolerance);

                    //We ensure fiber slope for a few points to make sure we have good data
                    tp = nrmCenter - nrmCenter * attRolloffLeft;
                    // Forward checks expect the level to drop by tp over one rolloff to nrmRight,
                    // one pulse span to nrm30, and two rolloffs from nrmLeft to nrmRight.
                    bool isDiff3Valid = (Math.Abs(nrmCenter - tp - nrmRight) < sqInjWScaleAndPsp2 + tp * fiberAttTolerance);
                    tp = nrmCenter - nrmCenter * attRolloffRight;
                    bool isDiff4Valid = (Math.Abs(nrmCenter - tp - nrm30) < sqInjWScaleAndPsp2 + tp * fiberAttTolerance);

                    tp = nrmLeft - nrmLeft * attRolloffLeft2;
                    bool isDiff6Valid = (Math.Abs(nrmLeft - tp - nrmRight) < sqInjWScaleAndPsp2 + tp * fiberAttTolerance);

                    // Passing needs the backward-rolloff, forward-rolloff and two-rolloff checks,
                    // plus either pulse-span check. A pass lowers errorRefLinConstantPart toward
                    // the current level, which tightens later thresholds. It sets the mask only
                    // when the mask was just allocated.
                    if ((isDiff2Valid && isDiff3Valid && isDiff6Valid) && (isDiff1Valid || isDiff4Valid))
                    {
                        errorRefLinConstantPart = Math.Min(nrmCenter + sqInjWScaleAndPsp2 / 1.4, errorRefLinConstantPart);
                        if (directDataWriteInValidSamples == false)
                            validSlopeSamples[i + offsetIdx] = true;
                    }
                    else
                    {
                        validSlopeSamples[i + offsetIdx] = false;
                    }
                }
                else
                {
                    // Samples at or above xInjectionMax or psp1 are rejected; only their threshold
                    // is recorded.
                    validSlopeSamples[i + offsetIdx] = false;

                    double tp = nrmCenter / attRolloffLeft - nrmCenter;
                    thresholds[i + offsetIdx] = sqInjWScaleAndPsp2 + tp * fiberAttTolerance;
                }
            }
        }

        /// <summary>
        /// Builds a mask over one whole acquisition, requiring 7 dB of margin above the noise link
        /// loss with a saturation floor of -3 dB, then removes local-error zones. The result is
        /// read through ValidSlopeSamples. It uses TypAttdBPerMeters as last set, or FiberCode when
        /// that is zero.
        /// </summary>
        public void FindFiberSections(AcquisitionData acqData, AcquisitionDataCollection localErrorAcqDatas)
        {
            validSlopeSamples = null;

            double minRequiredSnr = 7D;

            double x1 = acqData.ConvertSampleIndexToTraceTime(0);
            double x2 = acqData.ConvertSampleIndexToTraceTime(acqData.SummedSamples.Length - 1);
            double y2 = acqData.SaturationLinkLoss;
            y2 = Math.Max(-3D, y2);
            double y1 = acqData.RmsNoiseLinkLoss - minRequiredSnr;

            ValidateFiberSection(acqData, x1, x2, y1, y2, 0);
            LocalErrorExclusionZones(acqData, localErrorAcqDatas, x1, x2);
        }

        /// <summary>
        /// Returns the peak level around the first internal module reflectance. It reads internal
        /// samples when present and the main samples otherwise, each with its own connector time. A
        /// missing reflectance throws or returns NaN, depending on the flag.
        /// </summary>
        public Single GetLinearPowerOfInternalReflectance(SinglePulseTrace trace, bool throwOnMissingReflectance)
        {
            AcquisitionData acqData = trace.AcquisitionDataAtInjection;
            PhysicalFiberCharacteristics fiberChars = trace.FirstPhysicalFiberCharacteristics;

            if (trace.InternalModuleReflectances.Count < 1)
            {
                if (throwOnMissingReflectance)
                {
                    throw new Exception("Internal reflectance not recorded in the trace");
                }

                return Single.NaN;
            }

            PhysicalEvent internalReflectance = trace.InternalModuleReflectances[0];

            float[] summedSamples = acqData.SummedInternalSamples;
            double timeToOutputConnector = acqData.TimeToOutputConnectorInternalSamples;

            if (summedSamples == null)
            {
                summedSamples = acqData.SummedSamples;
                timeToOutputConnector = acqData.TimeToOutputConnector;
            }

            // The window starts 1.5 m of flight time before the reflectance and ends that margin
            // plus the pulse and six rolloff times after it. Adding 0.49 before truncation rounds
            // the indices.
            double pw = acqData.NominalPulseWidth + 6 * (1 / (2 * Math.PI * acqData.Bandwidth));
            double reflectanceTof = fiberChars.ConvertDistanceToTimeOfFlight(internalReflectance.Position);

            double rollOff = fiberChars.ConvertDistanceToTimeOfFlight(1.5);
            int digitizerPos1 = (int)(((timeToOutputConnector + reflectanceTof - rollOff) / acqData.DeltaT) + 0.49);
            int digitizerPos2 = (int)(((timeToOutputConnector + reflectanceTof + rollOff + pw) / acqData.DeltaT) + 0.49);

            float linearInternalReflectance = DspTools.Max(summedSamples, digitizerPos1, digitizerPos2);

            return linearInternalReflectance;
        }

        /// <summary>
        /// Accepts a trace only when its first internal reflectance peak is unsaturated, at least 6
        /// dB above raw rms noise and at least 5 dB above the expected injection, and its decay
        /// tail ends before the output connector.
        /// </summary>
        public bool CanTraceBeNormalizedWithInternalReflectance(SinglePulseTrace trace)
        {
            if (trace.InternalModuleReflectances.Count < 1)
            {
                return false;
            }

            PhysicalEvent internalReflectance = trace.InternalModuleReflectances[0];

            AcquisitionData acqData = trace.AcquisitionDataAtInjection;
            float internalModuleReflectance = GetLinearPowerOfInternalReflectance(trace, true);

            if (internalModuleReflectance > acqData.FresnelSaturationLevelLinear * acqData.TotalAveraging)
            {
                return false;
            }

            double snrRawLinear = internalModuleReflectance / acqData.UnfilteredRawDataRmsNoise;
            double snrRawDB = 5 * Math.Log10(snrRawLinear);

            if (snrRawDB < 6)
            {
                return false;
            }

            double expectedInjection = acqData.ExpectedInjectionLinear * acqData.TotalAveraging;
            double snrInjectionLinear = internalModuleReflectance / expectedInjection;
            double snrInjectionDB = 5 * Math.Log10(snrInjectionLinear);

            if (snrInjectionDB < 5)
            {
                return false;
            }

            double injectionLevel = Math.Max(expectedInjection, acqData.UnfilteredRawDataRmsNoise);

            double fresnelSNRDb = 5 * Math.Log10(internalModuleReflectance / injectionLevel);

            // linearToDb is the dB change per ns of an exponential decay with the rolloff time
            // constant. Example: 10 MHz gives 15.9 ns and about −0.136 dB per ns, so a 12 dB peak
            // needs (12+3)/0.136 ≈ 110 ns, plus the pulse width.
            double dtRolloff = 1 / (2 * Math.PI * trace.AcquisitionDataAtInjection.Bandwidth);
            double linearToDb = 5 * Math.Log10(Math.Exp(-1e-9 / dtRolloff));
            double dtFr = -(Math.Abs(fresnelSNRDb) + 3) / linearToDb * 1e-9;
            dtFr = dtFr + trace.AcquisitionDataAtInjection.NominalPulseWidth;

            double distFr = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(dtFr);

            // The reflectance position plus the tail length must stay negative, so the tail ends
            // before position 0.
            if (internalReflectance.Position + distFr >= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Computes the gain that makes the target's internal reflectance peak, times its
        /// normalization factor, equal the reference's. Pulses must match within 1e-10 and both
        /// traces must pass CanTraceBeNormalizedWithInternalReflectance. Example: a reference peak
        /// of 2000 and a target peak of 1000 with equal factors give 2. The gain multiplies every
        /// acquisition of the target, which then takes the reference's absolute or relative status.
        /// </summary>
        public double NormalizeWithInternalReflectance(SinglePulseTrace traceToNormalize, SinglePulseTrace referenceTrace)
        {
            if (Math.Abs(traceToNormalize.Pulse - referenceTrace.Pulse) > 1e-10)
            {
                return Double.NaN;
            }

            if (!CanTraceBeNormalizedWithInternalReflectance(traceToNormalize) || !CanTraceBeNormalizedWithInternalReflectance(referenceTrace))
            {
                return Double.NaN;
            }

            double relativeGainApplied = GetLinearPowerOfInternalReflectance(referenceTrace, true) * referenceTrace.AcquisitionDataAtInjection.NormalizationFactor / (GetLinearPowerOfInternalReflectance(traceToNormalize, true) * traceToNormalize.AcquisitionDataAtInjection.NormalizationFactor);

            foreach (AcquisitionData acqData in traceToNormalize.AcquisitionDatas)
            {
                acqData.NormalizationGainAppliedForStitch *= relativeGainApplied;
            }

            if (referenceTrace.IsTraceAbsoluteStitchGain())
                traceToNormalize.SetTraceAbsoluteStitchGain();
            else
                traceToNormalize.SetTraceRelativeStitchGain();

            return relativeGainApplied;
        }
    }
}
