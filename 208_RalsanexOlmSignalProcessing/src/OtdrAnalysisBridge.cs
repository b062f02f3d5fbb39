using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;
using Ralsanex.Olm.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Conversion and call-ups  of OTDR analysis methods
    /// </summary>
    public class OtdrAnalysisBridge
    {
        /// <summary>
        /// This is ln 2, used to turn natural logarithms into base-2 logarithms.
        /// </summary>
        internal const double MathLog2 = 0.693147180559945309417;
        internal static readonly double Pow10NormLevel = Math.Pow(10, 12);    // Normalization level is 10^12.

        #region Perform OTDR analysis

        // ------------------------------------------------------------------------------
        /// <summary>
        /// Perform OTDR event detection and fresnel end detection
        /// </summary>
        /// <param name="singlePulseTrace">The pulse trace object</param>
        public static void ApplyOtdrAnalysis(SinglePulseTrace singlePulseTrace)
        {
            // With no acquisition data nothing is converted or analysed and no exception is
            // raised.
            if (singlePulseTrace.AcquisitionDatas.Count > 0)
                ApplyOtdrAnalysis(singlePulseTrace, singlePulseTrace.AcquisitionDatas[0], false, false);
        }

        // ------------------------------------------------------------------------------
        /// <summary>
        /// Perform OTDR event detection and fresnel end detection
        /// </summary>
        /// <param name="singlePulseTrace">The pulse trace object</param>
        /// <param name="lineSpliceDetection">If set to <c>true</c> use line splice detection.</param>
        public static void ApplyOtdrAnalysis(SinglePulseTrace singlePulseTrace, bool lineSpliceDetection)
        {
            if (singlePulseTrace.AcquisitionDatas.Count > 0)
                ApplyOtdrAnalysis(singlePulseTrace, singlePulseTrace.AcquisitionDatas[0], false, lineSpliceDetection);
        }

        // ------------------------------------------------------------------------------
        /// <summary>
        /// Perform OTDR event detection and fresnel end detection
        /// </summary>
        /// <param name="singlePulseTrace">The pulse trace object</param>
        /// <param name="lineSpliceDetection">If set to <c>true</c> use line splice detection.</param>
        /// <param name="aggressiveSpatialAveraging">If set to <c>true</c> use 5dB above RMS noise for spatial averaging, otherwise use 10dB above RMS noise.</param>
        public static void ApplyOtdrAnalysis(SinglePulseTrace singlePulseTrace, bool lineSpliceDetection, bool aggressiveSpatialAveraging)
        {
            if (singlePulseTrace.AcquisitionDatas.Count > 0)
                ApplyOtdrAnalysis(singlePulseTrace, singlePulseTrace.AcquisitionDatas[0], false, lineSpliceDetection, aggressiveSpatialAveraging, false);
        }

        /// <summary>
        /// Perform OTDR event detection and fresnel end detection
        /// </summary>
        /// <param name="singlePulseTrace">The pulse trace object</param>
        /// <param name="lineSpliceDetection">If set to <c>true</c> use line splice detection.</param>
        /// <param name="aggressiveSpatialAveraging">If set to <c>true</c> use 5dB above RMS noise for spatial averaging, otherwise use 10dB above RMS noise.</param>
        /// <param name="useProjectedLevelError">use a levelError based off LU safetyMargin if the levelMeasurement is too close to the rmsNoise</param>
        public static void ApplyOtdrAnalysis(SinglePulseTrace singlePulseTrace, bool lineSpliceDetection,
            bool aggressiveSpatialAveraging, bool useProjectedLevelError)
        {
            if (singlePulseTrace.AcquisitionDatas.Count > 0)
                ApplyOtdrAnalysis(singlePulseTrace, singlePulseTrace.AcquisitionDatas[0], false, lineSpliceDetection, aggressiveSpatialAveraging, useProjectedLevelError);
        }

        /// <summary>
        /// Perform OTDR event detection and fresnel end detection
        /// </summary>
        /// <param name="singlePulseTrace">The pulse trace object</param>
        /// <param name="acquisitionData">An explicit AcquisitionData object</param>
        public static void ApplyOtdrAnalysis(SinglePulseTrace singlePulseTrace, AcquisitionData acquisitionData)
        {
            ApplyOtdrAnalysis(singlePulseTrace, acquisitionData, false, false);
        }

        /// <summary>
        /// Perform OTDR event detection and fresnel end detection
        /// </summary>
        /// <param name="singlePulseTrace">The pulse trace object</param>
        /// <param name="acquisitionData">The acquisition data.</param>
        /// <param name="useMeasuredNoiseDetection">If set to <c>true</c> use measured noise detection.</param>
        /// <param name="lineSpliceDetection">If set to <c>true</c> use line splice detection.</param>
        public static void ApplyOtdrAnalysis(SinglePulseTrace singlePulseTrace, AcquisitionData acquisitionData, bool useMeasuredNoiseDetection, bool lineSpliceDetection)
        {
            ApplyOtdrAnalysis(singlePulseTrace, acquisitionData, useMeasuredNoiseDetection, lineSpliceDetection, false);
        }

        /// <summary>
        /// Perform OTDR event detection and fresnel end detection
        /// </summary>
        /// <param name="singlePulseTrace">The pulse trace object</param>
        /// <param name="acquisitionData">The acquisition data.</param>
        /// <param name="useMeasuredNoiseDetection">If set to <c>true</c> use measured noise detection.</param>
        /// <param name="lineSpliceDetection">If set to <c>true</c> use line splice detection.</param>
        /// <param name="aggressiveSpatialAveraging">If set to <c>true</c> use 5dB above RMS noise for spatial averaging, otherwise use 10dB above RMS noise.</param>
        public static void ApplyOtdrAnalysis(SinglePulseTrace singlePulseTrace, AcquisitionData acquisitionData, bool useMeasuredNoiseDetection, bool lineSpliceDetection, bool aggressiveSpatialAveraging)
        {
            ApplyOtdrAnalysis(singlePulseTrace, acquisitionData, useMeasuredNoiseDetection, lineSpliceDetection, aggressiveSpatialAveraging, false);
        }

        /// <summary>
        /// Perform OTDR event detection and fresnel end detection
        /// </summary>
        /// <param name="singlePulseTrace">The pulse trace object</param>
        /// <param name="acquisitionData">The acquisition data.</param>
        /// <param name="useMeasuredNoiseDetection">If set to <c>true</c> use measured noise detection.</param>
        /// <param name="lineSpliceDetection">If set to <c>true</c> use line splice detection.</param>
        /// <param name="aggressiveSpatialAveraging">If set to <c>true</c> use 5dB above RMS noise for spatial averaging, otherwise use 10dB above RMS noise.</param>
        /// <param name="useProjectedLevelError">use a levelError based off LU safetyMargin if the levelMeasurement is too close to the rmsNoise</param>
        public static void ApplyOtdrAnalysis(SinglePulseTrace singlePulseTrace, AcquisitionData acquisitionData, bool useMeasuredNoiseDetection, bool lineSpliceDetection,
            bool aggressiveSpatialAveraging, bool useProjectedLevelError)
        {
            // The conversion must run before the EventAnalysis is built, because it fills the
            // trace's raw samples and levels that the analysis reads.
            ConvertAcquisitionData(singlePulseTrace, acquisitionData);
            EventAnalysis traceAnalysis = new EventAnalysis(singlePulseTrace);
            // The launch fiber length is cleared before analysis, so the event analysis starts
            // without one.
            singlePulseTrace.LaunchFiberLength = 0;
            traceAnalysis.UseMeasuredNoiseDetection = useMeasuredNoiseDetection;
            traceAnalysis.LineSpliceDetection = lineSpliceDetection;
            traceAnalysis.AggressiveSpatialAveraging = aggressiveSpatialAveraging;
            traceAnalysis.UseProjectedLevelError = useProjectedLevelError;
            traceAnalysis.Analyse();
        }

        #endregion

        #region Convert AcquistionData to SinglePulseTrace

        // ------------------------------------------------------------------------------
        /// <summary>
        /// Converts and populates all fields of OTDR pulse trace.
        /// </summary>
        /// <param name="acquisitionData">AcquisitionData to translate into OTDR pulse trace structure</param>
        public static SinglePulseTrace CreateSinglePulseTraceFromAcqData(AcquisitionData acquisitionData)
        {
            return CreateSinglePulseTraceFromAcqData(acquisitionData, false);
        }

        // ------------------------------------------------------------------------------
        /// <summary>
        /// Converts and populates all fields of OTDR pulse trace.
        /// </summary>
        /// <param name="acquisitionData">AcquisitionData to translate into OTDR pulse trace structure</param>
        /// <param name="normalizeWithReferenceElement">If true, the acquisition data normalization was processed with a reference element</param>
        public static SinglePulseTrace CreateSinglePulseTraceFromAcqData(AcquisitionData acquisitionData, bool normalizeWithReferenceElement)
        {
            return CreateSinglePulseTraceFromAcqData(acquisitionData, normalizeWithReferenceElement, null, null);
        }

        // ------------------------------------------------------------------------------
        /// <summary>
        /// Converts and populates all fields of OTDR pulse trace.
        /// </summary>
        /// <param name="acquisitionData">AcquisitionData to translate into OTDR pulse trace structure</param>
        /// <param name="normalizeWithReferenceElement">If true, the acquisition data normalization was processed with a reference element</param>
        /// <param name="physicalFiberCharacteristicsCollection">Physical fiber characteristics override</param>
        public static SinglePulseTrace CreateSinglePulseTraceFromAcqData(AcquisitionData acquisitionData, bool normalizeWithReferenceElement, PhysicalFiberCharacteristicsCollection physicalFiberCharacteristicsCollection, ModuleInformation moduleInformation)
        {
            if (!normalizeWithReferenceElement)
            {
                // With x = 10^12 / ExpectedInjectionLinear, the exponent is log2(x) + BaseSumBits;
                // dividing the natural log by MathLog2 gives base 2. For example, an injection of
                // 10^9 gives log2(1000) ≈ 9.97.
                double linearNormalizationLevel = Pow10NormLevel / acquisitionData.ExpectedInjectionLinear;
                acquisitionData.NormalizationExponent = Math.Log(linearNormalizationLevel) / MathLog2 + acquisitionData.BaseSumBits;

                // Used when computing stitch grain, perform best when set to 0 for internal fiber normalization
                acquisitionData.StitchComputationStart = 0;
                acquisitionData.StitchComputationEnd = 0;
            }

            SinglePulseTrace pulseTrace = new SinglePulseTrace();
            // Raw samples are stored as level units times 512, so this factor sets their
            // resolution to 1/512 of a unit.
            pulseTrace.RawSamplesFactor = 512;
            pulseTrace.AcquisitionDatas.Add(acquisitionData);

            pulseTrace.Wavelength = acquisitionData.NominalWavelength;
            pulseTrace.Pulse = acquisitionData.NominalPulseWidth;
            // A supplied collection is cloned, so later changes to the caller's collection do not
            // reach the trace. Otherwise one default entry for the trace wavelength is added.
            if (physicalFiberCharacteristicsCollection != null)
                pulseTrace.PhysicalFiberCharacteristics = (PhysicalFiberCharacteristicsCollection)physicalFiberCharacteristicsCollection.Clone();
            else
                pulseTrace.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(pulseTrace.Wavelength, FiberCode.EffectiveGroup1));

            pulseTrace.DateTime = DateTime.UtcNow;
            pulseTrace.DisplayRange = 70;

            // if the acquisition data has an unit information or module information associated with it, copy the fiber code
            // in the htf and the module information in the trace
            if (moduleInformation != null)
            {
                pulseTrace.RbsInternalModuleFiber = new PhysicalFiberCharacteristics(pulseTrace.Wavelength, moduleInformation.FiberCode).Rbs;
                pulseTrace.UnitA = (ModuleInformation)moduleInformation.Clone();
            }
            else
            {
                pulseTrace.RbsInternalModuleFiber = new PhysicalFiberCharacteristics(pulseTrace.Wavelength, FiberCode.EffectiveGroup1).Rbs;
            }

            // Set to true when traces result from combinaison of at least 2 acqData. Causes
            // distance axis to be independent from first connector.
            pulseTrace.UseRangeStartInPosition = true;

            // Build approximate trace acquisition time from acquisition data components
            pulseTrace.Duration = TimeSpan.FromSeconds(acquisitionData.NumberOfAverages * acquisitionData.NumberOfPhases * acquisitionData.RepetitionPeriod);

            return pulseTrace;
        }

        // ------------------------------------------------------------------------------
        /// <summary>
        /// Converts and populates all fields of OTDR pulse trace.
        /// </summary>
        /// <param name="singlePulseTrace">[OUT] OTDR pulse trace structure to populate</param>
        /// <param name="acquisitionData">AcquisitionData to translate into OTDR pulse trace structure</param>
        public static void ConvertAcquisitionData(SinglePulseTrace singlePulseTrace, AcquisitionData acquisitionData)
        {
            ConvertAcquisitionData(singlePulseTrace, acquisitionData, true);
        }

        // ------------------------------------------------------------------------------
        /// <summary>
        /// Converts and populates all fields of OTDR pulse trace.
        /// </summary>
        /// <param name="singlePulseTrace">[OUT] OTDR pulse trace structure to populate</param>
        /// <param name="acquisitionData">AcquisitionData to translate into OTDR pulse trace structure</param>
        /// <param name="enableNumericFilter">filter the waveform to reduce its bandwidth</param>
        public static void ConvertAcquisitionData(SinglePulseTrace singlePulseTrace, AcquisitionData acquisitionData, bool enableNumericFilter)
        {
            OlmPerformanceCounterCategory.Current.ConvertOtdrDataBegin();
            int numericFilterN = 2;
            float[] filteredSamples = null;
            if (enableNumericFilter)
            {
                if (acquisitionData.HighBandwidthFilter > 1000)
                    numericFilterN = (int)Math.Round(Math.Max(numericFilterN, 1 / acquisitionData.DeltaT / (2 * acquisitionData.HighBandwidthFilter) - 1));

                // N is bounded by the acqData trace length, this can happen with small traces
                numericFilterN = Math.Min(numericFilterN, acquisitionData.SummedSamples.Length / 2);

                // find new n that complies with offset samples length
                if (acquisitionData.SummedOffsetSamples != null)
                    numericFilterN = Math.Min(numericFilterN, acquisitionData.SummedOffsetSamples.Length / 2);

                // filter at minimum by 1
                numericFilterN = Math.Max(numericFilterN, 1);

                filteredSamples = new float[acquisitionData.SummedSamples.Length];
                DspTools.MeanSliding(acquisitionData.SummedSamples, 0, acquisitionData.SummedSamples.Length, numericFilterN, filteredSamples);

                if (acquisitionData.SummedOffsetSamples != null)
                {
                    float[] filteredSumdOffsetSamples = new float[acquisitionData.SummedOffsetSamples.Length];
                    DspTools.MeanSliding(acquisitionData.SummedOffsetSamples, 0, acquisitionData.SummedOffsetSamples.Length, numericFilterN, filteredSumdOffsetSamples);
                    // Filtered and non filtered are the same thing, there's no reason to use a higher bandwidth value
                    double rms = DspTools.StandardDeviation(filteredSumdOffsetSamples);      // filtered noise rms
                    acquisitionData.HighBandwidthFilteredRawDataRmsNoise = rms;
                    acquisitionData.LowBandwidthFilteredRawDataRmsNoise = rms;
                }
            }
            else
            {
                filteredSamples = acquisitionData.SummedSamples;
            }

            // Compute range start and range end if acqData is not valid (pulse sampling delay big enough) to make a full connector to connector trace
            if (acquisitionData.PulseSamplingDelay > acquisitionData.TimeToOutputConnector)
            {
                acquisitionData.RangeStart = acquisitionData.ConvertSampleIndexToTraceTime(0);
                acquisitionData.RangeEnd = acquisitionData.ConvertSampleIndexToTraceTime(acquisitionData.SummedSamples.Length - 1);
            }

            // Compute the offset to skip in acqData to sync samples on first connector
            int sampleOffset = ComputeTraceFirstSampleOffset(acquisitionData);

            // offset is bounded by the number of samples
            sampleOffset = Math.Min(sampleOffset, filteredSamples.Length);

            double normalizationGainDenorm = acquisitionData.NormalizationFactor;
            // This divides out the stitch gain and multiplies by decimation and averages, giving
            // the per-shot level scale used for injection. Saturation levels below multiply the
            // stitch gain back in.
            double normalizationGainDenormWithRmsNoise = normalizationGainDenorm / acquisitionData.NormalizationGainAppliedForStitch * acquisitionData.NumberOfAddedSamplesDecimation * acquisitionData.NumberOfAverages;

            ushort[] filtSum = new ushort[filteredSamples.Length - sampleOffset];
            double rawSamplesFactor = singlePulseTrace.RawSamplesFactor;
            // quantization noise level is supposed to be obtained from the hardware. alternatively, max(quantnoise, [Mnoise_rms])
            double minDiscretizationNoise = Math.Max(1, acquisitionData.LowBandwidthFilteredRawDataRmsNoise * normalizationGainDenorm / 7);
            if (true)
            {
                for (int i = 0; i < filtSum.Length; i++)
                {
                    // quantization noise mask
                    double dB = 5 * Math.Log10(Math.Max(filteredSamples[i + sampleOffset] * normalizationGainDenorm, minDiscretizationNoise));
                    // Each unit is stored in steps of 1/RawSamplesFactor. With factor 512, a
                    // linear level of 10^6 gives 30 units, which is stored as 15360. The ushort
                    // limit of 65535 is reached at about 128 units.
                    filtSum[i] = (ushort)Math.Round(dB * rawSamplesFactor);

                }
            }
            singlePulseTrace.RawSamples = filtSum;

            // just a comparison between expected injection and offset-free source noise should show (such an absolute) increase of noise because of
            // relative increase between SIGS+TS and Source Noise
            singlePulseTrace.ExpectedInjection = 5 * Math.Log10(acquisitionData.ExpectedInjectionLinear * normalizationGainDenormWithRmsNoise);

            singlePulseTrace.RmsNoise = 5 * Math.Log10(acquisitionData.HighBandwidthFilteredRawDataRmsNoise * normalizationGainDenorm);
            singlePulseTrace.SaturationLevel = 5 * Math.Log10(acquisitionData.SaturationLevelLinear * normalizationGainDenormWithRmsNoise * acquisitionData.NormalizationGainAppliedForStitch);
            singlePulseTrace.FresnelSaturationLevel = 5 * Math.Log10(acquisitionData.FresnelSaturationLevelLinear * normalizationGainDenormWithRmsNoise * acquisitionData.NormalizationGainAppliedForStitch);
            singlePulseTrace.InjectionLevel = 5 * Math.Log10(acquisitionData.ExpectedInjectionLinear * normalizationGainDenormWithRmsNoise);

            // PS delay can be negative
            singlePulseTrace.AcquisitionOffset = PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance(Math.Max(0, acquisitionData.PulseSamplingDelay));
            singlePulseTrace.InjectionCorrection = 0;
            singlePulseTrace.Pulse = acquisitionData.NominalPulseWidth;
            singlePulseTrace.Range = PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance(acquisitionData.RangeEnd - acquisitionData.RangeStart);
            singlePulseTrace.RangeStart = acquisitionData.RangeStart;
            singlePulseTrace.RangeEnd = acquisitionData.RangeEnd;
            singlePulseTrace.SamplingPeriod = acquisitionData.DeltaT;
            acquisitionData.UsedPortionStart = acquisitionData.RangeStart;
            acquisitionData.UsedPortionEnd = acquisitionData.RangeEnd;

            int stidx = acquisitionData.ConvertTraceTimeToSampleIndex(acquisitionData.ConvertSampleIndexToTraceTime(0));
            double timestart = acquisitionData.ConvertSampleIndexToTraceTime(0);
            int rounded_stidx = acquisitionData.ConvertTraceTimeToSampleIndex(timestart);
            double delta_t = acquisitionData.RangeStart - timestart;
            int range_start_idx = acquisitionData.ConvertTraceTimeToSampleIndex(acquisitionData.RangeStart);
            OlmPerformanceCounterCategory.Current.ConvertOtdrDataEnd();
        }

        // ------------------------------------------------------------------------------
        /// <summary>
        /// Adjusts the normalization gain to generate a continuous power level.
        /// </summary>
        /// <param name="tracesToNormalize">[OUT] The traces to normalize.</param>
        /// <param name="tracesRef">The traces REF.</param>
        public static void AdjustNormalizationGainRawData(SinglePulseTraceCollection tracesToNormalize, SinglePulseTraceCollection tracesRef)
        {
            bool adjusted = false; // wether or not the trace has been adjusted
            // The outer loop stops at the first trace whose gain could be matched to a reference.
            // The inner loop reuses ind, and the method returns right after it.
            for (int ind = 0; ind < tracesToNormalize.Count; ind++)
            {
                adjusted = MultiAcquisitionNormalization.ComputeStitchingGainRelativeToMultipleReferences(tracesToNormalize[ind], tracesRef);
                if (adjusted)
                {
                    // The gain found for that one trace is copied to every trace in the collection
                    // and to their local error acquisitions, so they all share one stitch gain.
                    double referencegain = tracesToNormalize[ind].AcquisitionDatas[0].NormalizationGainAppliedForStitch;
                    for (ind = 0; ind < tracesToNormalize.Count; ind++) // correct the other traces in tracestonormalize
                    {
                        tracesToNormalize[ind].AcquisitionDatas[0].NormalizationGainAppliedForStitch = referencegain;
                        foreach (AcquisitionData ldd in tracesToNormalize[ind].TraceLocalErrors)
                        {
                            ldd.NormalizationGainAppliedForStitch = referencegain;
                        }
                    }
                    return;
                }
            }
        }

        public static bool AdjustNormalizationGainRawData(SinglePulseTrace traceToNormalize, SinglePulseTraceCollection traces)
        {
            // This method normalises the rawdata (traceToNormalize) relative to the others traces in TraceRef.
            bool adjusted = false; // wether or not the trace has been adjusted

            AcquisitionData acqData = traceToNormalize.AcquisitionDatas[0];
            PhysicalFiberCharacteristics physicalFiberCharacteristics = traceToNormalize.PhysicalFiberCharacteristics[0];

            // The reference place for the gain match is at intersection of saturation and measured noise, which allows corrections at the saturation levels...
            // Either in the saturation or rmsnoise regions if each acqData covers one region only
            double linkLoss = acqData.SaturationLinkLoss;
            double rmsOtherLinkLossBound = acqData.RmsNoiseLinkLoss;
            double saturationLinkLossMatch = 0;
            double rmsNoiseLinkLossMatch = 0;
            double reflectiveLoss = 0;
            double linkLossMatchPoint = 0;
            double matchStitchComputationStart = 0;
            double matchStitchComputationEnd = 0;

            // A noise link-loss bound below 4 leaves no room to find a match, so the trace is left
            // unadjusted.
            if (rmsOtherLinkLossBound < 4)
                return adjusted;

            // chose other acq data on same wavelength, with highest minimum link loss (both saturation and rms noise bounds)
            double currentMax = double.MinValue;
            SinglePulseTrace traceRef = null;
            AcquisitionData acqDataRef = null;
            for (int i = 0; i < traces.Count; i++)
            {
                // A candidate must be on the same wavelength, must not be the trace itself, and
                // must not be a link overview trace.
                if (traces[i].Wavelength == traceToNormalize.Wavelength && traceToNormalize != traces[i] && !OlmMeasurement.IsTraceLinkOverview(traces[i]))
                {
                    // The usable link-loss band is the overlap of both traces: the higher
                    // saturation bound and the lower noise bound.
                    double lowSaturationLinkBound = Math.Max(linkLoss, traces[i].AcquisitionDatas[0].SaturationLinkLoss);
                    double highRmsNoiseLinkBound = Math.Min(rmsOtherLinkLossBound, traces[i].AcquisitionDatas[0].RmsNoiseLinkLoss);

                    // Or the rmsnoise range between the two traces. this for very short links (ie. for 900m, both traces cover only noise).
                    // Events after normalization can have different amplitudes for a short connectors between 2 links, for example
                    // NOTE: invariant it seems for long connectors between 2 links in the rmsnoise region of the higher dynamics link
                    double upperRmsNoiseRangeBound = Math.Max(acqData.RangeStart, traces[i].AcquisitionDatas[0].RangeStart);

                    // take care of filter information at beginning of 90km traces
                    if ((traces[i].AcquisitionDatas[0].PulseSamplingDelay < 0) &&
                        (acqData.ConvertTraceTimeToSampleIndex(traces[i].AcquisitionDatas[0].RangeStart) > 0))
                    {
                        upperRmsNoiseRangeBound = acqData.RangeStart;
                    }

                    double lowerRmsNoiseRangeBound = Math.Min(acqData.RangeEnd, traces[i].AcquisitionDatas[0].RangeEnd);

                    // The overlap in time must be at least 100 ns and at least three times the
                    // longer pulse. For example, 1 µs pulses need 3 µs.
                    double minimalRangeForStitching = Math.Max(1e-7, 3 * Math.Max(traceToNormalize.Pulse, traces[i].Pulse));
                    double rmsRange = lowerRmsNoiseRangeBound - upperRmsNoiseRangeBound;
                    double linkLossMatch = highRmsNoiseLinkBound - lowSaturationLinkBound;

                    // Because currentMax starts at double.MinValue, a candidate with a negative
                    // link-loss overlap can still be chosen when it is the only one with a long
                    // enough time overlap.
                    if (linkLossMatch > currentMax && rmsRange > minimalRangeForStitching)
                    {
                        currentMax = linkLossMatch;
                        traceRef = traces[i];
                        acqDataRef = traceRef.AcquisitionDatas[0];
                        saturationLinkLossMatch = lowSaturationLinkBound;
                        rmsNoiseLinkLossMatch = highRmsNoiseLinkBound;
                        linkLossMatchPoint = upperRmsNoiseRangeBound;
                        reflectiveLoss = lowerRmsNoiseRangeBound;
                    }
                }
            }

            if (traceRef != null)
            {
                // Window around matching point is chosen as multiple of connector delay (here, acqdata nomcombpulse width)
                double connectorSaturationMatchingWidthWindow = 3 * Math.Max(acqDataRef.NominalPulseWidth, acqData.NominalPulseWidth);
                // The averaging window is the longer nominal pulse, kept between 75 ns and 5 µs.
                // The scan step is a third of it. For example, 300 ns pulses give a 300 ns window,
                // a 100 ns step and a 900 ns connector window, so maxNumberOfComparison = 9.
                double matchingWinToUseAveragedMeasuredNoiseLevel = Math.Max(75e-9, Math.Max(acqDataRef.NominalPulseWidth, acqData.NominalPulseWidth));

                // for high pulses... or if the nomcombpulsewidth of an acqdata is the picket pulse value of the NF pulse
                matchingWinToUseAveragedMeasuredNoiseLevel = Math.Min(5e-6, matchingWinToUseAveragedMeasuredNoiseLevel);
                double matchingWinSaturatedFrontWith = matchingWinToUseAveragedMeasuredNoiseLevel / 3;

                // Rescroll acqdatas to have the acqdata at the lowest point of saturation first
                AcquisitionData lowAcqData = null;
                AcquisitionData highAcqData = null;
                // The acquisition that saturates at the lower link loss becomes lowAcqData. The
                // gain ratio is always computed as high over low.
                if (acqDataRef.SaturationLinkLoss > acqData.SaturationLinkLoss)
                {
                    lowAcqData = acqData;
                    highAcqData = acqDataRef;
                }
                else
                {
                    lowAcqData = acqDataRef;
                    highAcqData = acqData;
                }

                // Adding 0.49 before truncating rounds to the nearest sample count, except that
                // exact halves round down.
                int numberOfSamplesInMatchingWinSatFront = (int)(matchingWinSaturatedFrontWith / highAcqData.DeltaT + 0.49);
                int numberOfSamplesInMatchingWinOtherSatFront = (int)(numberOfSamplesInMatchingWinSatFront * (highAcqData.DeltaT / lowAcqData.DeltaT) + 0.49);
                int numberOfSamplesInMatchingWinToUseAveragedMeasuredNoise = (int)(matchingWinToUseAveragedMeasuredNoiseLevel / highAcqData.DeltaT + 0.49);
                int numberOfSamplesInMatchingWinOtherToUseAveragedMeasuredNoise = (int)(matchingWinToUseAveragedMeasuredNoiseLevel / lowAcqData.DeltaT + 0.49);

                float[] summedSamples = lowAcqData.SummedSamples;
                float[] summedSamplesOther = highAcqData.SummedSamples;

                double currentTimePosSampleToAdd = linkLossMatchPoint;
                double searchingRangeEnd = reflectiveLoss - matchingWinToUseAveragedMeasuredNoiseLevel;
                int idxInf = highAcqData.ConvertTraceTimeToSampleIndex(linkLossMatchPoint) - numberOfSamplesInMatchingWinSatFront;
                int idxInfOther = lowAcqData.ConvertTraceTimeToSampleIndex(linkLossMatchPoint) - numberOfSamplesInMatchingWinOtherSatFront;
                int idxSupOther = highAcqData.ConvertTraceTimeToSampleIndex(reflectiveLoss) - numberOfSamplesInMatchingWinToUseAveragedMeasuredNoise;
                int maxNumberOfComparison = (int)Math.Floor(connectorSaturationMatchingWidthWindow / matchingWinSaturatedFrontWith);
                // The link-loss difference in level units is turned into a linear factor with
                // 10^(d/5). This lowers the saturation ceiling to the matched band's saturation
                // bound.
                double ArrayBoundSatLinear = Math.Pow(10, (saturationLinkLossMatch - highAcqData.SaturationLinkLoss) / 5);
                double maxLevelUsedForStitching = (highAcqData.SaturationLevelLinear * highAcqData.NumberOfAverages * highAcqData.NumberOfAddedSamplesDecimation * highAcqData.NormalizationFactor) / ArrayBoundSatLinear;

                ArrayBoundSatLinear = Math.Pow(10, (rmsNoiseLinkLossMatch - highAcqData.RmsNoiseLinkLoss) / 5);
                // The floor is ten times the rms noise of a mean over the window's samples (rms /
                // sqrt(n)), scaled the same way to the matched noise bound.
                double minLevelUsedForStitching = highAcqData.UnfilteredRawDataRmsNoise * highAcqData.NormalizationFactor / Math.Sqrt(numberOfSamplesInMatchingWinToUseAveragedMeasuredNoise) * 10 / (ArrayBoundSatLinear);
                double currentStitchingGainRatio = double.NaN;
                List<double> gainEstimation = new List<double>(3 * maxNumberOfComparison);

                int minIdxSampleComparison = int.MaxValue;
                int maxIdxSampleComparison = int.MinValue;


                // The scan moves forward in steps of a third of the window, starting at the later
                // range start and stopping one window before the earlier range end.
                while ((currentTimePosSampleToAdd < searchingRangeEnd))
                {
                    // Increase position and compute sample indexes
                    currentTimePosSampleToAdd += matchingWinSaturatedFrontWith;
                    idxInf = highAcqData.ConvertTraceTimeToSampleIndex(currentTimePosSampleToAdd);
                    idxInfOther = lowAcqData.ConvertTraceTimeToSampleIndex(currentTimePosSampleToAdd);

                    double averagedLinearLevel = DspTools.Mean(summedSamplesOther, idxInf, idxInf + numberOfSamplesInMatchingWinToUseAveragedMeasuredNoise) * highAcqData.NormalizationFactor;
                    double averagedOtherLinearLevel = DspTools.Mean(summedSamples, idxInfOther, idxInfOther + numberOfSamplesInMatchingWinOtherToUseAveragedMeasuredNoise) * lowAcqData.NormalizationFactor;
                    double goodRatio = averagedLinearLevel / averagedOtherLinearLevel;

                    // Sample is too low
                    if (averagedLinearLevel < minLevelUsedForStitching || averagedOtherLinearLevel < minLevelUsedForStitching)
                        break;

                    // Sample is out of saturation border or difference between samples is to high
                    if ((averagedLinearLevel > maxLevelUsedForStitching) || (averagedOtherLinearLevel > maxLevelUsedForStitching) || (goodRatio > 1.5) || (goodRatio < 0.75))
                        continue;

                    gainEstimation.Add(goodRatio);
                    if (idxInf < minIdxSampleComparison)
                        minIdxSampleComparison = idxInf;

                    int sampleUpper = idxInf + numberOfSamplesInMatchingWinToUseAveragedMeasuredNoise;
                    if (sampleUpper > maxIdxSampleComparison)
                        maxIdxSampleComparison = sampleUpper;
                }

                // Compute gain, normalize with cste value
                if (gainEstimation.Count > maxNumberOfComparison)
                {
                    currentStitchingGainRatio = DspTools.Median(gainEstimation.ToArray(), 0, gainEstimation.Count - 1);
                }

                if (!double.IsNaN(currentStitchingGainRatio))
                {
                    // The ratio is high over low. When the reference is the low acquisition, the
                    // gain of the trace being adjusted is divided by it; otherwise it is
                    // multiplied.
                    if (lowAcqData == acqDataRef)
                    {
                        acqData.NormalizationGainAppliedForStitch /= currentStitchingGainRatio;
                    }
                    else
                    {
                        acqData.NormalizationGainAppliedForStitch *= currentStitchingGainRatio;
                    }

                    matchStitchComputationStart = highAcqData.ConvertSampleIndexToTraceTime(minIdxSampleComparison);
                    // The stitch window spans the compared samples and never extends past this
                    // acquisition's range end.
                    matchStitchComputationEnd = Math.Min(highAcqData.ConvertSampleIndexToTraceTime(maxIdxSampleComparison), acqData.RangeEnd);
                    acqData.StitchComputationStart = matchStitchComputationStart;
                    acqData.StitchComputationEnd = matchStitchComputationEnd;
                    adjusted = true;
                }
                else
                {
                    acqData.StitchComputationStart = 0;
                    acqData.StitchComputationEnd = 0;
                }
            }
            return adjusted;
        }

        public static double AdjustAcqDataNormalizationGain(SinglePulseTraceCollection tracesToNormalize)
        {
            bool hasNegativeSamplingTrace = false;
            AcquisitionData acqData = null;
            foreach (SinglePulseTrace trace in tracesToNormalize)
            {
                // Find a trace with a sufficiently negative pulse sampling delay
                if (trace.AcquisitionDatas[0].RangeStart < trace.AcquisitionDatas[0].DeltaT &&
                    trace.AcquisitionDatas[0].PulseSamplingDelay < -50e-9)
                {
                    acqData = trace.AcquisitionDatas[0];
                    hasNegativeSamplingTrace = true;
                }
            }

            if (!hasNegativeSamplingTrace || acqData == null)
                throw new ArgumentException("This method should not be applied to an acqData without sufficient negative pulse sampling delay to measure internal fiber");

            // The internal fiber is looked for from 5 distance units before the output connector.
            // This call also moves the acquisition's range start, sampling delay and stitch
            // window.
            double internalFiberLevel = MeasureInternalFiberLevel(acqData, 5.0);

            // Need to take into account number of added samples and number of averages
            internalFiberLevel /= (acqData.NumberOfAddedSamplesDecimation * acqData.NumberOfAverages);
            double gain = acqData.NormalizationGainAppliedForStitch;
            // A zero level leaves the gains unchanged and returns the current stitch gain.
            if (internalFiberLevel != 0)
            {
                // Every trace in the collection gets the same absolute gain: expected injection
                // over measured internal level.
                gain = acqData.ExpectedInjectionLinear / internalFiberLevel;
                foreach (SinglePulseTrace traceToNormalize in tracesToNormalize)
                {
                    traceToNormalize.AcquisitionDatas[0].NormalizationGainAppliedForStitch = gain;
                    OlmMeasurement.SetTraceAbsoluteStitchGain(traceToNormalize);
                }
            }
            return gain;
        }

        /// <summary>
        /// Applies tailing compensation to single pulse trace, if possible
        /// </summary>
        /// <param name="trace">single pulse trace</param>
        public static void ApplyTailingCompensation(SinglePulseTrace trace)
        {
            // check that raw samples tailing compensation has already been applied
            if (trace.AcquisitionDatas[0].RawSummedSamples != null)
                return;

            trace.AcquisitionDatas[0].RawSummedSamples = (float[]) trace.AcquisitionDatas[0].SummedSamples.Clone();
            // Only local errors of type PartialTailingErrorV1 are used; every such entry corrects
            // the same main acquisition in turn.
            foreach (AcquisitionData acqData in trace.TraceLocalErrors)
            {
                if (acqData.LocalErrorType == AcquisitionDataLocalErrorType.PartialTailingErrorV1)
                    ApplyPartialTailingCompensationV1(trace.AcquisitionDatas[0], acqData);
            }
        }

        public static void ProcessAdcPatchError(SinglePulseTrace trace, bool patchRawSamples)
        {
            AcquisitionDataTools.ProcessAdcPatchError(trace, patchRawSamples);
        }

        /// <summary>
        /// Applies partial tailing error compensation methods V1
        /// </summary>
        /// <param name="acqData"></param>
        /// <param name="tailingAcqData"></param>
        private static void ApplyPartialTailingCompensationV1(AcquisitionData acqData, AcquisitionData tailingAcqData)
        {
            float Th1 = 0.28f;
            float Th2 = 0.9f;
            float Ddelta = Th2 - Th1;

            float[] normalSamples = acqData.RawSummedSamples;
            float[] summedSamples = acqData.SummedSamples;
            float[] leToCorrect = tailingAcqData.SummedSamples;

            float[] leCorrected = new float[leToCorrect.Length];
            float[] aA = new float[leToCorrect.Length];
            float[] th = new float[leToCorrect.Length];
            
            double tPoint = tailingAcqData.ConvertSampleIndexToTraceTime(0 );
            int sampleIndex = acqData.ConvertTraceTimeToSampleIndex(tPoint);
            // bw is the mean of the 5 main-trace samples centred on the first tailing sample's
            // time, clipped at index 0.
            float bw = (float)DspTools.Mean(normalSamples, Math.Max(0, sampleIndex - 2), sampleIndex + 3);
            // k converts tailing samples to the main acquisition's scale: the ratio of
            // 10^((analog+APD gain)/5) times decimation times averages between the two
            // acquisitions. For example, a total gain 10 units higher on the main side gives a
            // factor of 100 before the count terms.
            float k = (float) (Math.Pow(10, (acqData.TypicalAnalogGain + acqData.TypicalApdGain) / 5) * acqData.NumberOfAddedSamplesDecimation * acqData.NumberOfAverages / 
                (Math.Pow(10, (tailingAcqData.TypicalAnalogGain + tailingAcqData.TypicalApdGain) / 5) * tailingAcqData.NumberOfAddedSamplesDecimation * tailingAcqData.NumberOfAverages));

            // The width is limited so that sampleIndex+2 stays inside normalSamples while the loop
            // walks through the tailing samples.
            int processingWidth = Math.Min(normalSamples.Length, leToCorrect.Length + sampleIndex + 2) - sampleIndex - 2;
            int j = 0;

            for (int i = 0; i < processingWidth; i++)
            {
                float lx = Math.Abs(bw / (leToCorrect[i] * k));
                aA[i] = lx;
                // The blend coefficient runs from Th1 to Th2 with the ratio lx of local trace
                // level to scaled tailing level: lx at or below 2 gives 0.28, and it tends to 0.9
                // as lx grows. For example, lx = 4 gives (1 - 0.5) * 0.62 + 0.28 = 0.59.
                float coef = Math.Max(0, 1 - 2 / lx) * Ddelta + Th1;
                th[i] = coef;

                // The amount removed is capped at Th1 times the local level, so one step takes
                // away at most 28% of the surrounding trace level. Non-positive amounts leave both
                // arrays untouched.
                float rv = Math.Min(leToCorrect[i] * coef, bw * Th1);

                if (rv > 0)
                {
                    // This changes the main acquisition's SummedSamples in place; RawSummedSamples
                    // keeps the copy taken by ApplyTailingCompensation.
                    summedSamples[sampleIndex] -= rv;
                    leCorrected[i] = leToCorrect[i] - rv;
                }
                else
                {
                    leCorrected[i] = leToCorrect[i];
                }

                sampleIndex++;

                // Near either end the 5-sample window would run off the array, so the mean is
                // recomputed over the samples that exist instead of being updated incrementally.
                if (sampleIndex < 3)
                {
                    j = Math.Min(sampleIndex + 2, normalSamples.Length - 1);
                    bw = (float)DspTools.Mean(normalSamples, 0, j + 1);
                }
                else if ((sampleIndex + 3) >= normalSamples.Length)
                {
                    j = Math.Max(0, sampleIndex - 2);
                    bw = (float)DspTools.Mean(normalSamples, j, normalSamples.Length);
                }
                else
                {
                    // The incremental update drops the sample leaving the window and adds the one
                    // entering it, keeping bw the mean of samples sampleIndex-2 to sampleIndex+2.
                    // Dividing by 5 matches that window width.
                    bw -= normalSamples[sampleIndex - 3] / 5;
                    bw += normalSamples[sampleIndex + 2] / 5;
                }
            }

            // The tailing acquisition keeps its uncorrected samples as RawSummedSamples and gets
            // the corrected copy as SummedSamples.
            tailingAcqData.RawSummedSamples = leToCorrect;
            tailingAcqData.SummedSamples = leCorrected;
        }

        /// <summary>
        /// Measure the mean power of the internal fiber
        /// </summary>
        /// <param name="acqData"></param>
        /// <param name="minFiberLength"></param>
        /// <returns></returns>
        private static double MeasureInternalFiberLevel(AcquisitionData acqData, double minFiberLength)
        {
            // Compute the noise profile of the last portion of the internal fiber to find the beginning of the external noise

            // Estimate internal fiber end
            int idxEndFiber = acqData.ConvertTraceTimeToSampleIndex(-PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(0.5) - acqData.TimeToOutputConnectorOffset);

            // Estimate start of external noise
            int idxMaxStartFiber = acqData.ConvertTraceTimeToSampleIndex(-PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(minFiberLength) - acqData.TimeToOutputConnectorOffset);
            int idxMinStartFiber = acqData.ConvertTraceTimeToSampleIndex(acqData.RangeStart);
            int idxMinStartFiberSav = idxMinStartFiber;

            double vSum = 0;
            int n = 0;
            float[] normalSamples = acqData.SummedSamples;
            double S1;
            double meanFiberNoise = 0;
            double vStd = 0;

            // compute mean and std dev over those samples
            meanFiberNoise = DspTools.Mean(normalSamples, idxMaxStartFiber, idxEndFiber);

            // The mean and sample standard deviation (n - 1) are taken from the samples between
            // those two points.
            for (int i = idxEndFiber; i >= idxMaxStartFiber; i--)
            {
                S1 = normalSamples[i] - meanFiberNoise;
                vSum += S1 * S1;
                n += 1;
            }
            vStd = Math.Sqrt(vSum / (n - 1));

            // initialize conditions to innerfibervalue - 4*std and innerfibervalue + 4*std
            double ucrit = meanFiberNoise + 4 * vStd;
            double dcrit = meanFiberNoise - 4 * vStd;

            int n_inf = 0;
            int n_sup = 0;

            // Walking backward from the search start, two outliers in a row on the same side end
            // the fiber. Any in-band sample resets both counters.
            for (int i = idxMaxStartFiber - 1; i > idxMinStartFiber; i--)
            {
                if (normalSamples[i] > ucrit)
                {
                    n_inf += 1;
                    if (n_inf > 1)
                    {
                        // i + 2 is the first sample after the two consecutive outliers. If no pair
                        // is found, the start stays at the range start.
                        idxMinStartFiber = i + 2;
                        break;
                    }
                }
                else if (normalSamples[i] < dcrit)
                {
                    n_sup += 1;
                    if (n_sup > 1)
                    {
                        idxMinStartFiber = i + 2;
                        break;
                    }
                }
                else
                {
                    n_inf = 0;
                    n_sup = 0;
                }
            }
            // recompute mean level of inner fiber
            meanFiberNoise = DspTools.Mean(normalSamples, idxMinStartFiber, idxEndFiber);

            // Change the range start with the one measured
            acqData.PulseSamplingDelay += (idxMinStartFiber - idxMinStartFiberSav) * acqData.DeltaT;
            acqData.RangeStart += (idxMinStartFiber - idxMinStartFiberSav) * acqData.DeltaT;
            acqData.StitchComputationStart = acqData.RangeStart;
            acqData.StitchComputationEnd = acqData.ConvertSampleIndexToTraceTime(idxEndFiber);

            return meanFiberNoise;
        }

        #endregion

        #region Trace utilities

        /// <summary>
        /// An empty array is returned when the noise bounds overlap by less than 0.5 units or the
        /// common time range is too short.
        /// </summary>
        public float[] ComputeTracesNormalizedGainDelta(SinglePulseTrace refTrace, SinglePulseTrace traceToAdjust)
        {
            // This method is intended to remove offset subsample artifacts. It could also be used as an alternate diagnosis tool

            // Truncation is made up (not at random) to the longest pulsewidth, and to the pulse width in saturation if it exists
            double minimalRangeForStitching = Math.Max(1e-7, 3 * Math.Max(traceToAdjust.Pulse, refTrace.Pulse));

            // Find out if noise bounds are matching
            AcquisitionData refAcqData = refTrace.AcquisitionDatas[0];
            AcquisitionData adjustAcqData = traceToAdjust.AcquisitionDatas[0];
            double linkLoss = Math.Max(refAcqData.SaturationLinkLoss, adjustAcqData.SaturationLinkLoss);
            double linkLossMatch = Math.Min(refAcqData.RmsNoiseLinkLoss, adjustAcqData.RmsNoiseLinkLoss);

            // Lower boundaries selection
            double lowerRangeEnd = Math.Min(refAcqData.RangeEnd, adjustAcqData.RangeEnd);

            // Upper boundaries selection
            double upperRangeStart = Math.Max(refAcqData.RangeStart, adjustAcqData.RangeStart);

            // take care of filter information at beginning of 90km traces
            if ((refAcqData.PulseSamplingDelay < 0) &&
                (adjustAcqData.ConvertTraceTimeToSampleIndex(refAcqData.RangeStart) > 0))
            {
                upperRangeStart = adjustAcqData.RangeStart;
            }

            double commonRange = lowerRangeEnd - upperRangeStart;
            double linkLossDelta = linkLossMatch - linkLoss;
            if ((linkLossDelta < 0.5) || (commonRange < minimalRangeForStitching))
                return new float[0];

            // Find which AcqData has the samplence rate lower than another
            AcquisitionData lowDeltaTAcqData = null;
            AcquisitionData higDeltaTAcqData = null;
            // The acquisition with the finer sampling is downsampled to match the other before the
            // sample-by-sample ratios are taken.
            if (refAcqData.DeltaT < adjustAcqData.DeltaT)
            {
                lowDeltaTAcqData = AcquisitionDataTools.DownSampleAcqData(refAcqData, adjustAcqData);
                higDeltaTAcqData = adjustAcqData;
            }
            else if (refAcqData.DeltaT > adjustAcqData.DeltaT)
            {
                higDeltaTAcqData = AcquisitionDataTools.DownSampleAcqData(adjustAcqData, refAcqData);
                lowDeltaTAcqData = refAcqData;
            }
            else
            {
                higDeltaTAcqData = adjustAcqData;
                lowDeltaTAcqData = refAcqData;
            }

            int lowDeltaTAcqDataStartIndex = lowDeltaTAcqData.ConvertTraceTimeToSampleIndex(upperRangeStart);
            int lowDeltaTAcqDataEndIndex = lowDeltaTAcqData.ConvertTraceTimeToSampleIndex(lowerRangeEnd);
            float aNormMulFactor = (float)(lowDeltaTAcqData.NormalizationFactor / higDeltaTAcqData.NormalizationFactor);
            int samplesToGenerate = lowDeltaTAcqDataEndIndex - lowDeltaTAcqDataStartIndex;
            float[] result = new float[samplesToGenerate];
            float aLowDeltaNoise = (float)(lowDeltaTAcqData.UnfilteredRawDataRmsNoise * 2);
            float aHigDeltaNoise = (float)(higDeltaTAcqData.UnfilteredRawDataRmsNoise * 2);
            float aLowDeltaSat = (float)(lowDeltaTAcqData.SaturationLevelLinear * lowDeltaTAcqData.NumberOfAddedSamplesDecimation * lowDeltaTAcqData.NumberOfAverages);
            float aHigDeltaSat = (float)(higDeltaTAcqData.SaturationLevelLinear * higDeltaTAcqData.NumberOfAddedSamplesDecimation * higDeltaTAcqData.NumberOfAverages);

            int resCount = 0;
            // The ratio loop stops at the first sample under twice the rms noise, skips saturated
            // samples, and returns only the ratios kept.
            for (int i1 = lowDeltaTAcqDataStartIndex; i1 < lowDeltaTAcqDataEndIndex; i1++)
            {
                if (higDeltaTAcqData.SummedSamples[i1] < aHigDeltaNoise || lowDeltaTAcqData.SummedSamples[i1] < aLowDeltaNoise)
                    break;
                if (higDeltaTAcqData.SummedSamples[i1] > aHigDeltaSat || lowDeltaTAcqData.SummedSamples[i1] > aLowDeltaSat)
                    continue;
                result[resCount] = (float)(lowDeltaTAcqData.SummedSamples[i1] / higDeltaTAcqData.SummedSamples[i1] * aNormMulFactor);
                resCount++;
            }
            float[] ret = new float[resCount];
            Array.Copy(result, ret, resCount);

            return ret;
        }

        /// <summary>
        /// Computes the trace position of first sample in acquisition data (use part for trace creation)
        /// </summary>
        /// <param name="acquisitionData">the acqusition data</param>
        /// <returns>The offset to apply to acquisitionData.SummedSamples so that trace Time zero is on first connector</returns>
        public static int ComputeTraceFirstSampleOffset(AcquisitionData acquisitionData)
        {
            int sampleOffset = 0;

            // Compute the offset to skip in acqData to sync samples on first connector

            if (acquisitionData.PulseSamplingDelay < 0)
            {
                // This is the case when the pulse sampling delay is the time difference between the beginning
                // of range (range 0) and the beginning of the sampling of the pulse.
                sampleOffset = (int)Math.Round((acquisitionData.TimeToOutputConnector + acquisitionData.PulseSamplingDelay) / acquisitionData.DeltaT);
            }
            else if (acquisitionData.PulseSamplingDelay > 0)
            {
                sampleOffset = 0;
            }
            else
            {
                // This is the case when the pulse sampling delay is the time difference between the beginning
                // of range (range 0) and the time the pulse is sent to the fiber.
                sampleOffset = (int)Math.Round((acquisitionData.TimeToOutputConnector + acquisitionData.RangeStart - acquisitionData.PulseSamplingDelay) / acquisitionData.DeltaT);
            }

            // The offset is never negative, so a delay smaller in size than the connector time
            // leaves the first sample in place.
            sampleOffset = Math.Max(0, sampleOffset);

            return sampleOffset;
        }

        #endregion

        #region Tailing removal

        // ------------------------------------------------------------------------------
        /// <summary>
        /// Trims tails in "raw" sample streams using saturation levels
        /// </summary>
        /// <param name="trace">single pulse trace</param>
        /// <remarks>
        /// Completes acquisitionData.SummedSamples and acquisitionData.SummedOffsetSamples
        /// </remarks>
        public static void TrimTailing(SinglePulseTrace trace)
        {
            AcquisitionDataTools.TrimTailing(trace);
        }

        #endregion


        private static double NormalizationGainToWatt(AcquisitionData acqData)
        {
            // This gives the linear gain 10^((APD+analog)/5) times decimation times averages. For
            // example, a total of 10 units with 4 decimation and 1000 averages gives 100 * 4000 =
            // 400000.
            return Math.Pow(10, (acqData.TypicalApdGain + acqData.TypicalAnalogGain) / 5) *
                    acqData.NumberOfAddedSamplesDecimation * acqData.NumberOfAverages;
        }

        /// <summary>
        /// Estimate APD current at higher gain.
        /// </summary>
        /// <param name="lowGainAcqData"></param>
        /// <returns></returns>
        private static AcquisitionData EstimateApdCurrentAtHigherGain(AcquisitionData lowGainAcqData, double targetMvalue, double apdVbr)
        {
            float M = (float) targetMvalue;
            float Fx = 1.78f;
            float kB = 7600;
            float Vbr = (float)apdVbr;

            // The bias for a multiplication factor M is Vbr(M*Fx - 1)/(M*Fx). For example, M = 10
            // and Fx = 1.78 give 16.8/17.8 ≈ 0.944 Vbr.
            float Vbias = Vbr * (M * Fx - 1) / (M * Fx);
            float ratioSlopeVobs = 1 / (2 * Fx * kB);
            float term1 = Fx * (Vbias - Vbr);
            float term2sq = Fx * Fx * (Vbr * Vbr - 2 * Vbr * Vbias + Vbias * Vbias);
            float term24 = 4 * Fx * kB * Vbr;

            // bias voltage at the current APD gain
            float currentM = (float)Math.Pow(10, lowGainAcqData.TypicalApdGain / 5);
            Vbias = Vbr * (currentM * Fx - 1) / (currentM * Fx);
            float deltaV = Vbr - Vbias;

            // Dividing the total gain by the current multiplication leaves the gain between the
            // APD output and the ADC.
            float GainAtAdcMeasureStep = (float)NormalizationGainToWatt(lowGainAcqData) / currentM;
            ratioSlopeVobs *= GainAtAdcMeasureStep;

            AcquisitionData resAcqData = (AcquisitionData)lowGainAcqData.Clone();
            // The result has its APD gain set to the target, and its expected injection scaled by
            // target over current multiplication.
            resAcqData.TypicalApdGain = 5 * Math.Log10(targetMvalue);
            resAcqData.ExpectedInjectionLinear *= M / currentM;
            int arSize = lowGainAcqData.SummedSamples.Length;

            float[] lowGainArray = lowGainAcqData.SummedSamples;
            float[] highGainArray = resAcqData.SummedSamples;
            float tempVobs;
            for (int i = 0; i < arSize; i++)
            {
                tempVobs = lowGainArray[i] / GainAtAdcMeasureStep;
                float tempTerm3L = tempVobs * Fx * (deltaV + kB * tempVobs) / Vbr;
                // For a negative term the magnitude is used instead, which keeps the square root
                // argument from dropping below term2sq.
                if (tempTerm3L > 0)
                    highGainArray[i] = (float)(ratioSlopeVobs * (term1 + Math.Sqrt(term2sq + term24 * tempTerm3L)));
                else
                    highGainArray[i] = (float)(ratioSlopeVobs * (term1 + Math.Sqrt(term2sq + term24 * -tempTerm3L)));
            }

            return resAcqData;
        }

    }
}
