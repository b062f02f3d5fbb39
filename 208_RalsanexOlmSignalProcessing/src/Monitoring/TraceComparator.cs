using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    /// <summary>
    /// Compares the level at the link end of a measurement with the one of a baseline.
    /// </summary>
    public class TraceComparator
    {
        #region Private members
        private OlmMeasurement measure, baseline;
        private string idOfTracesToCompare;
        private SinglePulseTrace measureTrace, baselineTrace;
        private double sigmaFactor = 5.0;
        private double targetComparisonNoise = 0.1;
        private double maximumSpatialAveraging = 4000;
        private double measureElectronicNoise = Double.NaN;
        private double baselineElectronicNoise = Double.NaN;
        private double measureOpticalNoiseFactor = Double.NaN;
        private double baselineOpticalNoiseFactor = Double.NaN;
        private int indexOffset;
        private LinkElement linkEndElement;
        private bool compareOnlyAtTargetPrecision, compareOutsideTheDilatationWindow;
        private double tauInSamples, pulseInSamples;
        private double precision, difference;
        private int linkEndIdx;
        private int window;
        private bool medianFilterApplied;

        #endregion Private members
        #region Public members
        /// <summary>
        /// For comparison. The current measurement.
        /// </summary>
        public OlmMeasurement Measure { get { return measure; } set { measure = value; } }
        /// <summary>
        /// The base to compare with.
        /// </summary>
        public OlmMeasurement Baseline { get { return baseline; } set { baseline = value; } }
        /// <summary>
        /// This is the id of the traces corresponding to the baseline and
        /// current measurement intended for the comparison.
        /// </summary>
        public string IdOfTracesToCompare { get { return idOfTracesToCompare; } set { idOfTracesToCompare = value; } }
        /// <summary>
        /// The factor used for thresholding. Use with caution.
        /// </summary>
        public double SigmaFactor { get { return sigmaFactor; } set { sigmaFactor = value; } }
        /// <summary>
        /// This is the target precision of the comparison, expressed in dB.
        /// </summary>
        public double TargetComparisonNoise { get { return targetComparisonNoise; } set { targetComparisonNoise = value; } }
        /// <summary>
        /// This is the maximum length that can be used to compare. Recommended is 4km
        /// </summary>
        public double MaximumSpatialAveraging { get { return maximumSpatialAveraging; } set { maximumSpatialAveraging = value; } }
        /// <summary>
        /// Comparison is done only at the target precision.
        /// </summary>
        public bool CompareOnlyAtTargetPrecision { get { return compareOnlyAtTargetPrecision; } set { compareOnlyAtTargetPrecision = value; } }
        /// <summary>
        /// If set, then the comparison is carried out outside the dilatation window.
        /// </summary>
        public bool CompareOutsideTheDilatationWindow { get { return compareOutsideTheDilatationWindow; } set { compareOutsideTheDilatationWindow = value; } }
        /// <summary>
        /// This is the precision achieved by the algorithm, in dB. Note that it is the algorithm's precision,
        /// not the actual difference between the signals, which is stored in Difference.
        /// </summary>
        public double Precision { get { return Math.Abs(precision); } }
        /// <summary>
        /// This is the actual compared difference, in dB.
        /// </summary>
        public double Difference { get { return difference; } }
        /// <summary>
        /// This is the index of the end of the link.
        /// </summary>
        public int LinkEndIndice { get { return linkEndIdx; } }
        /// <summary>
        /// The size of the comparison window.
        /// </summary>
        public int ComparisonWindow { get { return window; } }
        /// <summary>
        /// Indicates that a median filter has been applied to the traces.
        /// </summary>
        public bool MedianFilterApplied { get { return medianFilterApplied; } }
        /// <summary>
        /// The baseline trace that is compared against the measure trace
        /// </summary>
        public SinglePulseTrace BaselineTrace { get { return baselineTrace; } }
        /// <summary>
        /// The measure trace that is compared against the baseline trace.
        /// </summary>
        public SinglePulseTrace MeasureTrace { get { return measureTrace; } }
        #endregion Public members
        #region Public algorithms
        /// <summary>
        /// This is the main comparison 
        /// </summary>
        /// <returns></returns>
        public bool IsMeasureLinkEndLevelSimilarToBaseline()
        {
            // First, we need to work on horizontal inputs to make sure that length_zero and
            // level_zero are well preset.
            OlmNodeAnalysis.ResetZeroPosition(baseline, null);
            // Both measurements have to be re-zeroed before any position is read. Otherwise the
            // positions of the link elements would not share an origin.
            OlmNodeAnalysis.ResetZeroPosition(measure, null);
            // After this step, the span and position indicators are fixed. We may consider we have
            // our length origin at 0. (length zero = 0).

            // We find the end of the link elemetn in the baseline
            // This shouldn't generate any BOTDR_LinkEndNotAClearEnd error.
            GetLinkEndElement();

            // Traces are selected once per instance, and again on every call that applies the
            // dilatation compensation, so the adjustment always starts from fresh clones.
            if (baselineTrace == null || MeasureTrace == null || !CompareOutsideTheDilatationWindow)
                SelectTracesToCompare();

            // Offset between the event cursor indices and the sample indices. It is added to every
            // cursor comparison below.
            indexOffset = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(baselineTrace.AcquisitionDataAtInjection);

            int linkEndFiberIndice = 0;

            double dilatation = double.NaN;

            // Dilatation stays NaN when compensation is skipped or HoughLite finds none. In both
            // cases the link end falls back to the distance-based correction below.
            if (!CompareOutsideTheDilatationWindow)
            {
                dilatation = ApplyDilatationCompensation();
            }

            if (double.IsNaN(dilatation))
            {
                // Now, we have to find the end of the link element in the baseline trace.
                double positionFromBaselineReference = linkEndElement.Position - baseline.LinkElements[0].Position;
                // Multiplying by 100 and by 1e-5 together amounts to a factor of 1e-3, e.g. 12000
                // becomes 12. This assumes the element positions are in meters.
                double positionFromBaselineReferenceInKm = positionFromBaselineReference * 100.0 * 1.0e-5;
                double tof = measureTrace.FirstPhysicalFiberCharacteristics.
                                    ConvertDistanceToTimeOfFlight(positionFromBaselineReferenceInKm);
                double timeOfFlight = tof;
                linkEndFiberIndice = measureTrace.AcquisitionDataAtInjection.ConvertTraceTimeToSampleIndex(timeOfFlight) - indexOffset;
            }

            // We compute the noise RMS from the unfiltered trace to remain independant of the median filter that we may apply.
            baselineElectronicNoise = baselineTrace.AcquisitionDataAtInjection.UnfilteredRawDataRmsNoise *
                baselineTrace.AcquisitionDataAtInjection.NormalizationFactor;
            // Both noises come from the unfiltered raw data times the normalization factor. They
            // therefore stay valid after the median filter is applied in the second pass.
            measureElectronicNoise = measureTrace.AcquisitionDataAtInjection.UnfilteredRawDataRmsNoise *
                measureTrace.AcquisitionDataAtInjection.NormalizationFactor;

            // This needs baselineTrace and measureTrace to be already chosen. Any dilatation
            // adjustment has already been applied to measureTrace at this point.
            GetOpticalNoiseFactors();


            // Now, the default strategy is 
            //  - Compute the worst window (tau) given the sigmaFactor, the noises and a lower value of the signal
            //    and the target precision derived from sigmaFactor
            //  
            //  - Check how many comparison windows can fit within the worst window provided that they are fit between 2**(n-1)tau and 2**ntau (logaritmic space)
            //  - for each comparison window of size from 2**(n-1)tau to 2**ntau, do the following
            //     - evaluate the corresponding threshold using sigmaFactor
            //     - compare the values using this threshold
            //     - if the comparison window is smaller than the worst window and the comparison has failed given the threshold 
            //       (i.e. no result among all comparison windows fits in the logarithmic interval), then
            //       return false, measure is not similar to the baseline. Break.
            //  - if all comparison windows have succeeded, return true. Break.

            // Get previously saved RBS traces
            AcquisitionData baselineAcquisitionData = baselineTrace.AcquisitionDataAtInjection;

            // Tau is the receiver time constant 1/(2*pi*B), expressed in samples. Example: B = 10
            // MHz and DeltaT = 8 ns give about 2 samples.
            tauInSamples = 1.0 / (2 * Math.PI * baselineAcquisitionData.Bandwidth * baselineAcquisitionData.DeltaT);
            // Pulse width in samples. It sizes the median window in the second comparison pass.
            pulseInSamples = baselineAcquisitionData.NominalPulseWidth / baselineAcquisitionData.DeltaT;


            // The summed samples are copied into new arrays so the comparison never writes into
            // the traces' acquisition data.
            double[] baselineRbsTraceLin = new double[baselineTrace.AcquisitionDataAtInjection.SummedSamples.Length];
            Array.Copy(baselineTrace.AcquisitionDataAtInjection.SummedSamples, baselineRbsTraceLin,
                baselineTrace.AcquisitionDataAtInjection.SummedSamples.Length);

            double[] measureRbsTraceLin = new double[measureTrace.AcquisitionDataAtInjection.SummedSamples.Length];
            Array.Copy(measureTrace.AcquisitionDataAtInjection.SummedSamples, measureRbsTraceLin,
                measureTrace.AcquisitionDataAtInjection.SummedSamples.Length);


            // The link end index is computed only after the dilatation compensation has run on
            // measureTrace. GetLinkEndIndex itself only uses the baseline and baselineTrace.
            linkEndIdx = GetLinkEndIndex(baseline, baselineTrace);

            // This is non-zero only when no dilatation was found (or dilatation was skipped). The
            // link end is then pulled back by the fiber index computed from the measure trace.
            if (linkEndFiberIndice > 0)
            {
                linkEndIdx -= linkEndFiberIndice;

                // Events are scanned from the last one. The first event that straddles the link
                // end moves it to that event's start cursor, so the comparison window ends on
                // plain backscatter.
                for (int i = baselineTrace.PhysicalEvents.Count - 1; i >= 0; i--)
                {
                    PhysicalEvent evt = baselineTrace.PhysicalEvents[i];
                    if (evt.CursorAIndex + indexOffset < linkEndIdx && evt.CursorBIndex + indexOffset > linkEndIdx)
                    {
                        linkEndIdx = Math.Max(evt.CursorAIndex + indexOffset, 0);
                        break;
                    }
                }
            }

            // Linear RBS level at the link end, normalized. This is the reference level for all
            // noise ratios below.
            double baselineRbsLevel = baselineRbsTraceLin[linkEndIdx] * baselineTrace.AcquisitionDataAtInjection.NormalizationFactor;

            // Fraction of the RBS level that equals targetComparisonNoise in the 5*log10 scale
            // used here. For the default 0.1 dB: 1 - 10^(-0.02) ≈ 0.0450, so a 4.5% level change
            // is the smallest one to detect.
            double minimumComparisonLevelOverRBS =
                (1 - Math.Pow(10.0, -(targetComparisonNoise / 5.0)));

            double minimumComparisonLevelLin =
                minimumComparisonLevelOverRBS * baselineRbsLevel;

            // Noise power at the link end: both electronic noises plus both optical noise factors
            // scaled by the baseline RBS level. The baseline level is used for the measure term
            // too, since the measure is expected to match it.
            double measureRbsToSignalPower = Math.Pow(baselineElectronicNoise, 2) + Math.Pow(measureElectronicNoise, 2) +
                Math.Pow((baselineOpticalNoiseFactor * baselineRbsLevel), 2) +
                Math.Pow((measureOpticalNoiseFactor * baselineRbsLevel), 2);

            // Worst window in units of tau: (sigmaFactor / minimum level)^2 times the summed noise
            // power, so halving the tolerated level quadruples the averaging needed. It is then
            // scaled by tau in samples, which is floored at 1.
            double worstComparisonWindow = Math.Pow((sigmaFactor / minimumComparisonLevelLin), 2) * measureRbsToSignalPower;

            int sampleBasedWorstComparisonWindow = (int)Math.Ceiling(worstComparisonWindow * Math.Max(tauInSamples, 1));

            // Example: with 4000 m and 2 m per sample, the cap is 2000 samples.
            int upperLimitWorstComparisonWindow =
                (int)Math.Ceiling(maximumSpatialAveraging / baselineTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(baselineTrace.AcquisitionDataAtInjection.DeltaT));

            // The window is capped at maximumSpatialAveraging over the distance of one sample.
            // When the cap applies, the link end has to move toward the injection point so the
            // shorter window still reaches the precision.
            if (sampleBasedWorstComparisonWindow > upperLimitWorstComparisonWindow)
            {
                sampleBasedWorstComparisonWindow = upperLimitWorstComparisonWindow;

                double worstTauInSpatialAverage = upperLimitWorstComparisonWindow / Math.Max(tauInSamples, 1);

                // We invert the equation to determine the new value of minimumComparisonLevelLin,
                // that will entail the use of the comparison window.
                double maximumAdmissibleLevel = Math.Sqrt(worstTauInSpatialAverage /
                    (Math.Pow(sigmaFactor / (minimumComparisonLevelOverRBS), 2) - Math.Pow(baselineOpticalNoiseFactor, 2) - Math.Pow(measureOpticalNoiseFactor, 2)));

                // The admissible level is turned into a noise ratio so the link end can be moved
                // back to where the RBS is still strong enough for the capped window.
                double minimumAdmissibleNoise = baselineElectronicNoise / (maximumAdmissibleLevel * baselineTrace.AcquisitionDataAtInjection.NormalizationFactor);

                linkEndIdx = AcquisitionDataTools.FindEndOfRBSLevelIndex(baselineTrace.AcquisitionDataAtInjection, minimumAdmissibleNoise);

                // If the moved link end falls strictly inside an event, it is pulled back to the
                // event's start cursor. Cursor indices are relative to the trace and need
                // indexOffset added; the result is never below 0.
                for (int i = baselineTrace.PhysicalEvents.Count - 1; i >= 0; i--)
                {
                    PhysicalEvent evt = baselineTrace.PhysicalEvents[i];
                    if (evt.CursorAIndex + indexOffset < linkEndIdx && evt.CursorBIndex + indexOffset > linkEndIdx)
                    {
                        linkEndIdx = Math.Max(evt.CursorAIndex + indexOffset, 0);
                        break;
                    }
                }
            }

            // We need to remove any reflection
            int comparisonWindow = AdjustComparisonWindowForReflectances(sampleBasedWorstComparisonWindow);

            // The first pass uses the unfiltered copies. comparisonWindow is the upper bound and
            // the worst window sets the precision scaling.
            bool comparisonIsSuccessful = DoTraceComparison(comparisonWindow, sampleBasedWorstComparisonWindow,
                minimumComparisonLevelOverRBS, baselineRbsTraceLin, measureRbsTraceLin);

            if (comparisonIsSuccessful)
            {
                // The second pass runs only if the first passed with a window shorter than the
                // worst one, i.e. when reflections cut the window. The median filter then smooths
                // out what remains.
                if (comparisonWindow < sampleBasedWorstComparisonWindow)
                {
                    // Now, we recover the pulse
                    int medianWindow = 5 * (int)Math.Ceiling(pulseInSamples);
                    // The samples are cloned before filtering so the stored summed samples stay
                    // unchanged.
                    baselineRbsTraceLin = FilterSummedSamples((float[])baselineTrace.AcquisitionDataAtInjection.SummedSamples.Clone(), medianWindow);
                    measureRbsTraceLin = FilterSummedSamples((float[])measureTrace.AcquisitionDataAtInjection.SummedSamples.Clone(), medianWindow);

                    if (sampleBasedWorstComparisonWindow > medianWindow)
                    {
                        // The median window's share is removed from the averaging in quadrature.
                        // Example: 100 and 60 give sqrt(100² - 60²) = 80 samples. The result is at
                        // least 1.
                        sampleBasedWorstComparisonWindow = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(Math.Pow(sampleBasedWorstComparisonWindow, 2) - Math.Pow(medianWindow, 2))));
                    }

                    comparisonIsSuccessful = DoTraceComparison(sampleBasedWorstComparisonWindow, sampleBasedWorstComparisonWindow,
                        minimumComparisonLevelOverRBS, baselineRbsTraceLin, measureRbsTraceLin);

                    // The flag is set whatever the result of the second pass.
                    medianFilterApplied = true;
                }
            }

            return comparisonIsSuccessful;
        }

        /// <summary>
        /// Picks the first baseline element that is a connector or carries a link-end status. It
        /// throws if the baseline is null or no element qualifies.
        /// </summary>
        private void GetLinkEndElement()
        {
            #region Input verification
            if (baseline == null)
            {
                throw new Exception("Comparison impossible, no baseline provided");
            }
            #endregion Input verification

            foreach (LinkElement element in baseline.LinkElements)
            {
                bool isConnector = (element.Type == LinkElementType.Connector);

                // Status is a flag set, so each status is tested with a mask and not with
                // equality.
                bool endReason = ((element.Status & OlmLinkElementStatus.BOTDR_LinkEndTooFarCutoff) ==
                    OlmLinkElementStatus.BOTDR_LinkEndTooFarCutoff);

                endReason = endReason || ((element.Status & OlmLinkElementStatus.BOTDR_LinkEnd) ==
                    OlmLinkElementStatus.BOTDR_LinkEnd);


                if (isConnector || endReason)
                {
                    linkEndElement = element;
                    return;
                }
            }

            throw new Exception("Comparison impossible, baseline does not feature a clear end");
        }

        /// <summary>
        /// This method selects the traces to compare, given their comment and their SNRs. The selection algorithm is:
        /// - choose those ones which have a snr over 6dB.
        /// - among them, those with the bigest bandwidth, until SNRs decrease
        /// </summary>
       public  void SelectTracesToCompare()
        {
            // Threshold in the same 5*log10 units as value2 below, and tested against it.
            double minimumSnr = 6.0;

            #region Input verification
            if (baseline == null || measure == null)
            {
                throw new Exception("Trace comparator is missing measurements");
            }

            // The link end element is needed for positions below. The public entry point may be
            // called before IsMeasureLinkEndLevelSimilarToBaseline.
            if (linkEndElement == null)
            {
                GetLinkEndElement();
            }

            // If the id is not set, then we are going to select one of the two traces, based on their levels at the
            // link end...
            #endregion Input verification

            if (string.IsNullOrEmpty(idOfTracesToCompare))
            {
                // Now we work on the sumed samples.
                var baselineClone = (SinglePulseTraceCollection)baseline.SinglePulseTraces.Clone();

                OlmNodeAnalysis.ConstructLogSamples(baselineClone);


                #region Input verification
                // This is checked before filtering, so filtering can still empty the list. Then
                // baselineClone[0] below throws.
                if (baselineClone.Count < 1)
                {
                    throw new Exception("Trace selection impossible, no traces in baseline");
                }
                #endregion Input verification

                // Remove all traces that do not correspond to pulse traces or final analysis
                for (int i = baselineClone.Count - 1; i >= 0; i--)
                {
                    SinglePulseTrace tr = baselineClone[i];
                    string trId = OlmMeasurement.GetAttributeValue(tr.TemplateComment, OlmMeasurement.TraceIdForCloning);
                    bool toRemove = string.IsNullOrEmpty(trId);
                    if (!toRemove)
                    {
                        if (!(OlmMeasurement.IsTraceFinalAnalysis(tr)))
                        {
                            toRemove = true;
                        }
                    }
                    if (toRemove)
                        baselineClone.Remove(tr);
                }

                // First, we remove the traces whose range ends before the link end.
                double positionFromRef = linkEndElement.Position - baseline.LinkElements[0].Position;
                // The first remaining trace's fiber characteristics serve for the range test of
                // all traces.
                double tofOfRefBaseDisorder = baselineClone[0].FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(positionFromRef);

                for (int i = baselineClone.Count - 1; i >= 0; i--)
                {
                    SinglePulseTrace trace = baselineClone[i];
                    if (trace.AcquisitionDataAtInjection.RangeEnd < tofOfRefBaseDisorder)
                    {
                        baselineClone.Remove(trace);
                    }
                }

                // Second, we filter the traces that do not sufficiently compare with the others
                // Let us find the threshold for the test

                double traceComparisonPrecision;
                // The threshold is 4 below the link end event's curve level, minus precision. On a
                // first call precision is still 0.
                double baseLevelCurve = linkEndElement.PhysicalEvents[0].PhysicalEvent.CurveLevel - 4.0;
                traceComparisonPrecision = baseLevelCurve - precision;

                double bestMinimumTraceNoise = Double.MaxValue;
                foreach (var tr in baselineClone)
                {
                    bestMinimumTraceNoise = Math.Min(tr.RmsNoise, bestMinimumTraceNoise);
                }

                // The threshold is never below the quietest trace's noise plus 0.1, so at least
                // that trace survives the noise filter.
                traceComparisonPrecision = Math.Max(traceComparisonPrecision, bestMinimumTraceNoise + 0.1);
                for (int i = baselineClone.Count - 1; i >= 0; i--)
                {
                    SinglePulseTrace trace = baselineClone[i];
                    if (trace.RmsNoise > traceComparisonPrecision)
                    {
                        baselineClone.Remove(trace);
                    }
                }

                var traceData = new List<TraceData>();

                for (int i = 0; i < baselineClone.Count; i++)
                {
                    SinglePulseTrace trace = baselineClone[i];
                    double value1 = baselineClone[i].AcquisitionDataAtInjection.Bandwidth;

                    int linkEndIdx = GetLinkEndIndex(baseline, trace);

                    // We must consider we work on a copy to avoid multiple changes in the acquisition data.
                    double[] baselineRbsTraceLin =
                        new double[trace.AcquisitionDataAtInjection.SummedSamples.Length];
                    Array.Copy(trace.AcquisitionDataAtInjection.SummedSamples, baselineRbsTraceLin,
                        trace.AcquisitionDataAtInjection.SummedSamples.Length);

                    double baselineLevel = baselineRbsTraceLin[linkEndIdx] * trace.AcquisitionDataAtInjection.NormalizationFactor;
                    // 5*log10 matches the scale of RmsNoise, so the difference is an SNR in the
                    // same units.
                    double value2 = 5 * Math.Log10(baselineLevel);

                    double baselineSnr = value2 - trace.RmsNoise;
                    traceData.Add(new TraceData(value1, baselineSnr, trace));
                }

                var widerTraces = new List<TraceData>();

                foreach (var td in traceData)
                {
                    if (td.Snr > minimumSnr)
                    {
                        widerTraces.Add(td);
                    }
                }

                // If no trace passes the SNR threshold, all candidates are kept rather than none.
                if (widerTraces.Count == 0)
                {
                    widerTraces = traceData;
                }

                // sort from strongest bandwidth to lower bandwidth...
                for (int i = 0; i < widerTraces.Count - 1; i++)
                {
                    for (int j = i + 1; j < widerTraces.Count; j++)
                    {
                        if (widerTraces[i].Bandwidth < widerTraces[j].Bandwidth)
                        {
                            TraceData bw = widerTraces[i];
                            widerTraces[i] = widerTraces[j];
                            widerTraces[j] = bw;
                        }
                    }
                }

                var bestTraceData = (widerTraces != null && widerTraces.Count > 0) ? widerTraces[0].Trace : null;


                // The walk goes down the bandwidths while each step gains SNR and keeps over 70%
                // of the previous bandwidth. Example: 10 MHz to 8 MHz continues, 10 MHz to 6 MHz
                // stops.
                for (int i = 1; i < widerTraces.Count; i++)
                {
                    TraceData previousData = widerTraces[i - 1];
                    TraceData currentData = widerTraces[i];
                    if (((currentData.Snr > previousData.Snr) && (currentData.Bandwidth > 0.7 * previousData.Bandwidth)))
                    {
                        bestTraceData = currentData.Trace;
                    }
                    else
                    {
                        break;
                    }
                }

                if (bestTraceData != null)
                {
                    idOfTracesToCompare = OlmMeasurement.GetAttributeValue(bestTraceData.TemplateComment, OlmMeasurement.TraceIdForCloning);
                }
                // Fallback: the last baseline trace whose comment contains GoldenTrace wins.
                if (string.IsNullOrEmpty(idOfTracesToCompare))
                {
                    foreach (var tr in baseline.SinglePulseTraces)
                    {
                        if (tr.TemplateComment.Contains(OlmMeasurement.GoldenTrace))
                        {
                            idOfTracesToCompare = OlmMeasurement.GetAttributeValue(tr.TemplateComment, OlmMeasurement.TraceIdForCloning);
                        }
                    }
                }
            }

            // Now we select what we have to compare. The comparisons from now on are made between
            // raw traces.

            foreach (var tr in baseline.SinglePulseTraces)
            {
                string trId = OlmMeasurement.GetAttributeValue(tr.TemplateComment, OlmMeasurement.TraceIdForCloning);
                if (!string.IsNullOrEmpty(trId))
                {
                    if (string.Equals(trId, idOfTracesToCompare))
                    {
                        baselineTrace = (SinglePulseTrace)tr.Clone();
                        break;
                    }
                }
            }

            foreach (var tr in measure.SinglePulseTraces)
            {
                string trId = OlmMeasurement.GetAttributeValue(tr.TemplateComment, OlmMeasurement.TraceIdForCloning);
                if (!string.IsNullOrEmpty(trId))
                {
                    if (string.Equals(trId, idOfTracesToCompare))
                    {
                        measureTrace = (SinglePulseTrace)tr.Clone();
                        break;
                    }
                }
            }

            // This also covers an id that exists in the baseline but not in the measure.
            if (baselineTrace == null || measureTrace == null)
            {
                throw new Exception("Trace not found for comparison");
            }

            // And finally we reset them into raw data
            OtdrAnalysisBridge.ConvertAcquisitionData(baselineTrace, baselineTrace.AcquisitionDataAtInjection, false);
            OtdrAnalysisBridge.ConvertAcquisitionData(measureTrace, measureTrace.AcquisitionDataAtInjection,false);
        }
        #endregion Public algorithms

        #region Private algorithms
        /// <summary>
        /// This codes applies the dilatation between the two traces, if distinct dilatations are detected.
        /// </summary>
        /// <returns>
        /// The size of the dilatation window.
        /// </returns>
        private double ApplyDilatationCompensation()
        {
            // We look for possible dilatation changes and adjust them
            var fstL = baseline.LinkElements.GetLinkElementsEnumerator(false);
            var sndL = measure.LinkElements.GetLinkElementsEnumerator(false);
            // 0.0001 is passed to HoughLite as is. A NaN result means no dilatation, and
            // measureTrace is left unchanged.
            double dilation = OlmNodeAnalysis.HoughLite(fstL, sndL, 0.0001);
            if (!Double.IsNaN(dilation))
            {
                OlmNodeAnalysis.AdjustTraceSamplesForDilatation(measureTrace, dilation);
            }
            return dilation;
        }


        /// <summary>
        /// This code determines the optical noise factor of the unlinearized traces. 
        /// </summary>
        private void GetOpticalNoiseFactors()
        {
            // Characterize the optical noise factors introduced by the hardware.
            TraceCharacteristicsExtractor bctEx = new TraceCharacteristicsExtractor(baselineTrace);
            bctEx.Extract();

            // Note that in this code, we do not consider the stochastic noise that may be linked to an unelectronic
            // attenuation (for example due to the fiber equipment). This means the code is not appropriate 
            // if the link takes place after the equipment (IP trunk use case for example) and will end
            // in a BOTDR_InsufficientAveragingOrPowerInReferenceTrace error.
            baselineOpticalNoiseFactor = Math.Pow(10.0, (bctEx.Speckle / 5.0)) - 1.0;

            // Now for the measure trace
            TraceCharacteristicsExtractor mctEx = new TraceCharacteristicsExtractor(measureTrace);
            mctEx.Extract();
            measureOpticalNoiseFactor = Math.Pow(10.0, (mctEx.Speckle / 5.0)) - 1.0;
        }


        /// <summary>
        /// Returns the index where the two links end in the traces. It uses the OLM matching to retrieve the distance, then converts this distance into time_positions.
        /// </summary>
        /// <param name="selectedMeasure"></param>
        /// <param name="selectedTrace"></param>
        /// <returns></returns>
        private int GetLinkEndIndex(OlmMeasurement selectedMeasure, SinglePulseTrace selectedTrace)
        {
            // The position tolerance of the link end event is subtracted so the index lands just
            // before the event, not on it.
            double positionFromBaselineReference = linkEndElement.Position - selectedMeasure.LinkElements[0].Position
                - linkEndElement.PhysicalEvents[0].PositionTolerance;
            double tof = selectedTrace.FirstPhysicalFiberCharacteristics.
                                ConvertDistanceToTimeOfFlight(positionFromBaselineReference);

            // This is the time positioning of this contact in the ymeasure trace.

            int linkEndIdx = selectedTrace.AcquisitionDataAtInjection.ConvertTraceTimeToSampleIndex(tof);


            OlmPhysicalEvent evtInBaselineTrace = null;

            // The OLM event match is computed, but its result is not used for the returned index.
            var eventTable = new MultiPulseAnalysis().
                ConvertOtdrEventTableToOlmEventTable(selectedTrace);

            if (eventTable.Count > 0)
            {
                MultiPulseEventMatching mpem = new MultiPulseEventMatching();
                LinkElementCollection linkElements = mpem.IdentifyMatchingElements(selectedMeasure.LinkElements, eventTable);

                for (int i = 0; i < linkElements.Count; i++)
                {
                    LinkElement link = linkElements[i];

                    if (link == linkEndElement)
                    {
                        evtInBaselineTrace = eventTable[i];
                    }
                }
            }

            // Here, we correct the offset which results from the ConaisTrace conversion.
            // Normally, a correct conversion should be from 
            //          _____________
            // to....  |fiber        |________
            //
            // This means that the last sample of the fiber is the same as the first sample of the attenuation.
            // In the case of the ConaisTrace conversion, we have:
            //          ______________
            //         |fiber         |_______
            //  to.... <


            linkEndIdx = Math.Max(0, linkEndIdx - 1);

            return linkEndIdx;
        }


        /// <summary>
        /// This method filters the sample with a median filter, before converting the samples into linear and normalizing
        /// them.
        /// </summary>
        /// <param name="samples"></param>
        /// <param name="medianWindow"></param>
        /// <returns></returns>
        private double[] FilterSummedSamples(float[] samples, int medianWindow)
        {
            double[] res = new double[samples.Length];
            
            DspTools.FastMedianSliding(samples, 0, samples.Length, medianWindow, res);
            return res;
        }


        /// <summary>
        /// This method performs the acutal comparison between the two traces. 
        /// The idea is simple: we go though the comparison windows between the maximum one !maxComparisonWindow! and the minimum one
        /// (first power of two above tauInSamples) and we try to compare them.
        /// The first difference is that we start from the worst one maxComparisonWindow (indice -1, which does not really exist), and we go 
        /// down to 
        /// </summary>
        /// <param name="maxComparisonWindow"></param>
        /// <param name="targetComparisonNoiseLin"></param>
        /// <returns></returns>
        private bool DoTraceComparison(int maxComparisonWindow, int finalComparisonWindow,
            double targetComparisonNoiseLin, double[] baselineRbsTraceLin, double[] measureRbsTraceLin)
        {

            bool tracesAreSimilar = true;
            // Number of doubling steps from tau to the final window, at least 1. Example: final
            // 64, tau 4 gives log2(16) = 4.
            int maxIndice = (int)Math.Max(1, Math.Ceiling(Math.Log(finalComparisonWindow / tauInSamples, 2.0)));

            bool oneComparisonWindowStillNeedsToBeTested = true;

            window = 1;

            // With target precision only, a single step runs at the final window.
            if (compareOnlyAtTargetPrecision)
            {
                maxIndice = 0;
                oneComparisonWindowStillNeedsToBeTested = false;
            }

            for (int i = 0; i <= maxIndice; i++)
            {
                double evaultionAdjustmentFactor;

                // Step 0 compares with window = 1 sample, and its threshold is scaled up by
                // final/tau (or by 1 if the final window is at most tau).
                if (oneComparisonWindowStillNeedsToBeTested)
                {
                    oneComparisonWindowStillNeedsToBeTested = false;
                    evaultionAdjustmentFactor = 1.0;

                    if (finalComparisonWindow > tauInSamples)
                    {
                        evaultionAdjustmentFactor = ((double)finalComparisonWindow) / tauInSamples;
                    }
                }
                else
                {
                    if (compareOnlyAtTargetPrecision)
                    {
                        this.window = finalComparisonWindow;
                    }
                    else
                    {
                        // Windows grow as 2^i * tau, capped at the final window. The threshold
                        // widens by sqrt(final/window).
                        this.window = Math.Min(finalComparisonWindow, (int)Math.Ceiling(Math.Pow(2, i) * tauInSamples));
                    }
                    evaultionAdjustmentFactor = ((double)finalComparisonWindow) / (window);
                }

                // This stops before a window exceeds the allowed maximum, e.g. one cut short by
                // reflections.
                if (window > maxComparisonWindow)
                {
                    break;
                }
                double targetComparisonNoiseLinAfterRemovingElectronicNoise =
                    targetComparisonNoiseLin * Math.Sqrt(evaultionAdjustmentFactor);
                // A tolerance of 1 or more has no meaning as a ratio, so that window is skipped
                // and counts as similar.
                if (targetComparisonNoiseLinAfterRemovingElectronicNoise < 1.0)
                {
                    this.precision = 5.0 * Math.Log10(1.0 - targetComparisonNoiseLinAfterRemovingElectronicNoise);

                    double[] baselineWindow = new double[window];
                    double[] measureWindow = new double[window];

                    // The window ends at linkEndIdx inclusive. linkEndIdx must be at least window
                    // - 1, or Array.Copy throws.
                    Array.Copy(baselineRbsTraceLin, linkEndIdx - window + 1, baselineWindow, 0, window);
                    Array.Copy(measureRbsTraceLin, linkEndIdx - window + 1, measureWindow, 0, window);

                    double baselineLevelLin = (DspTools.Mean(baselineWindow) *
                        baselineTrace.AcquisitionDataAtInjection.NormalizationFactor) /
                        baselineTrace.AcquisitionDataAtInjection.NormalizationGainAppliedForStitch;
                    double measureLevelLin = (DspTools.Mean(measureWindow) *
                        measureTrace.AcquisitionDataAtInjection.NormalizationFactor) /
                        measureTrace.AcquisitionDataAtInjection.NormalizationGainAppliedForStitch;
                    // Both levels are floored at their trace's noise level, so a weak or negative
                    // mean cannot give a zero or negative ratio.
                    measureLevelLin = Math.Max(measureLevelLin,
                        Math.Pow(10.0, (measureTrace.RmsNoise / 5.0)));
                    baselineLevelLin = Math.Max(baselineLevelLin,
                        Math.Pow(10.0, (baselineTrace.RmsNoise / 5.0)));

                    // The different is Measure - baseline
                    double differenceLin = measureLevelLin / baselineLevelLin;

                    // This is positive when the measure is lower than the baseline. The value kept
                    // is the one from the last window compared.
                    this.difference = -5.0 * Math.Log10(differenceLin);

                    // The first window out of tolerance ends the comparison with false.
                    if (differenceLin < 1.0 - targetComparisonNoiseLinAfterRemovingElectronicNoise ||
                        differenceLin > 1.0 + targetComparisonNoiseLinAfterRemovingElectronicNoise)
                    {
                        tracesAreSimilar = false;
                        return tracesAreSimilar;
                    }
                }
            }
            return tracesAreSimilar;
        }


        /// <summary>
        /// If an intersection event overlaps the window that ends at the link end, the window
        /// shrinks to end before the event's end cursor, to at least 1 sample. The check runs from
        /// the last event.
        /// </summary>
        private int AdjustComparisonWindowForReflectances(int comparisonWindow)
        {
            int result = comparisonWindow;
            for (int i = baselineTrace.PhysicalEvents.Count - 1; i >= 0; i--)
            {
                PhysicalEvent evt = baselineTrace.PhysicalEvents[i];
                if (evt.CursorAIndex + indexOffset < linkEndIdx &&
                    evt.CursorBIndex + indexOffset > linkEndIdx - comparisonWindow + 1)
                {
                    if (evt.Type == Ralsanex.Otdr.EventType.IntersectionEvent)
                    {
                        // As in the overlap test above, indexOffset is added here.
                        result = Math.Max(linkEndIdx - (evt.CursorBIndex + indexOffset), 1);
                        break;
                    }
                }
            }
            return result;
        }

        #endregion Private algorithms
        #region TraceData...
        /// <summary>
        /// A selection candidate: bandwidth, the 5*log10 SNR at the link end, and the trace.
        /// </summary>
        protected class TraceData
        {
            public double Bandwidth { get; set; }
            public double Snr { get; set; }
            public SinglePulseTrace Trace { get; set; }

            public TraceData(double value1, double value2, SinglePulseTrace trace)
            {
                this.Bandwidth = value1;
                this.Snr = value2;
                this.Trace = trace;
            }
        }

        #endregion TraceData...
    }
}
