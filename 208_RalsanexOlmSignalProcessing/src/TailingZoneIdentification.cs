/*
 * Marks the samples of a single-pulse OTDR trace that belong to the decaying tail after strong
 * reflective peaks, and turns the resulting mask into tailing records on the trace.
 * IdentifyTailingZone makes one forward pass over the samples. A look-ahead SmoothingFilter and
 * circular delay buffers estimate the backscatter (RBS) level, peaks rising 3 dB above that level
 * are tracked, and the decay after a strong peak is flagged. Each zone stays flagged until a line
 * fit (RbsSmartLsa, accepted by FitIsValid and GetValidSlopeLimits) shows that backscatter has
 * resumed. The pass stores the RBS curve and a LocalNoiseEstimator that the properties expose;
 * Peaks and PonExpected should be set before it runs. GenerateDefaultSafeTailingMask then replaces
 * the trace's EstimatedTailing local errors with one record per run of flagged samples.
 */
using System;
using System.Linq;
using Ralsanex.Otdr;
using static Ralsanex.Otdr.SignalProcessing.DspTools;

namespace Ralsanex.Olm.SignalProcessing
{
    public class TailingZoneIdentification
    {
        /// <summary>
        /// Per-sample RBS level written by IdentifyTailingZone; it stays null until that method has
        /// run.
        /// </summary>
        private double[] rbsLevelCurve;
        private const double reflectancePowerDeltaThreshold = 8; //reflectance power jump above the backscattering level in dB to trigger tailing zone detection.
        /// <summary>
        /// Created by IdentifyTailingZone and updated once per sample with the delayed RBS level;
        /// the sigma properties return null before the first pass.
        /// </summary>
        private LocalNoiseEstimator localNoiseEstimator;
        /// <summary>
        /// Optional detected events; when set, IdentifyTailingZone matches each closing peak to the
        /// first event whose CursorAIndex lies within a third of a pulse width of the peak start.
        /// </summary>
        private PhysicalEventCollection peaks;
        /// <summary>
        /// When true, the smoothing filter reacts faster, the end-of-fit threshold drops by 1 dB
        /// and the deferral of suspected false-negative RBS zones is turned off.
        /// </summary>
        private bool ponExpected;
        public double[] EstimatedRbsLevel { get { return rbsLevelCurve; } }
        /// <summary>
        /// Per-sample noise sigma from the last IdentifyTailingZone pass, or null if no pass has
        /// run.
        /// </summary>
        public double[] LocalNoiseSigma
        {
            get
            {
                if (localNoiseEstimator == null) return null;
                return localNoiseEstimator.LocalNoiseSigma;
            }
        }
        /// <summary>
        /// Unfiltered counterpart of LocalNoiseSigma, with the same null rule.
        /// </summary>
        public double[] LocalNoiseSigmaRaw
        {
            get
            {
                if (localNoiseEstimator == null) return null;
                return localNoiseEstimator.LocalNoiseSigmaRaw;
            }
        }
        /// <summary>
        /// Write-only, so IdentifyTailingZone reads whatever collection was set most recently, or
        /// none.
        /// </summary>
        public PhysicalEventCollection Peaks { set { this.peaks = value; } }
        internal bool PonExpected { get { return ponExpected; } set { ponExpected = value; } }

        /// <summary>
        /// This method is used by the Embedded reference analysis to identify the remaining event signals to be considered as tailing ripples.
        /// However, it cannot identify the tailing for the next event on the previous trace, ie after a connector and at the beginning of a fiber, since
        /// it checks that it is after an event.
        /// </summary>
        public void GenerateDefaultSafeTailingMask(SinglePulseTrace singlePulseTrace)
        {
            // Detection and record creation share the same sample indexing; the mask index is
            // shifted to acquisition samples in the overload.
            bool[] isTailing = IdentifyTailingZone(singlePulseTrace);
            GenerateDefaultSafeTailingMask(singlePulseTrace, isTailing);
        }

        /// <summary>
        /// Rebuilds the EstimatedTailing entries of TraceLocalErrors from a mask indexed like trace
        /// samples, so calling it again does not stack duplicate records.
        /// </summary>
        internal void GenerateDefaultSafeTailingMask(SinglePulseTrace singlePulseTrace, bool[] mask)
        {
            // Iterating from the end keeps the remaining indices valid while entries are removed.
            for (int i = singlePulseTrace.TraceLocalErrors.Count - 1; i >= 0; i--)
            {
                if (singlePulseTrace.TraceLocalErrors[i].LocalErrorType == AcquisitionDataLocalErrorType.EstimatedTailing)
                    singlePulseTrace.TraceLocalErrors.RemoveAt(i);
            }

            // Only the first acquisition is read; the new records are clones of it.
            AcquisitionData acqData = singlePulseTrace.AcquisitionDatas[0];
            float[] samples = null;

            // Converts mask indices (trace samples) to indices in the acquisition's SummedSamples.
            int offset = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(acqData);
            int n = 0;
            // Each outer pass skips unflagged samples, then consumes one contiguous run of flagged
            // samples.
            while (n < mask.Length)
            {
                while (n < mask.Length && !mask[n]) n++;
                // A run that would start on the last mask element is ignored, and the scan stops.
                if (n >= mask.Length - 1) break;
                int startTailing = n + offset;
                for (; n < mask.Length && mask[n]; n++) ;
                // endTailing is the last flagged index of the run, inclusive.
                int endTailing = n - 1 + offset;
                
                // Only runs of at least five samples become records, e.g. start 10 and end 14
                // qualifies (14 > 13), while end 13 does not.
                if (endTailing > startTailing + 3)
                {
                    double trueSample = acqData.SummedSamples[startTailing];
                    // Upper bound equal to the expected injection in summed (linear, averaged)
                    // units.
                    double capValue = acqData.ExpectedInjectionLinear * acqData.NumberOfAverages;
                    double tailingSample = Math.Min(capValue, Math.Max((float)acqData.LowBandwidthFilteredRawDataRmsNoise, acqData.SummedSamples[startTailing]));
                    // One value per sample of the run, both ends included.
                    samples = new float[endTailing - startTailing + 1];
                    for (int i = startTailing; i <= endTailing; i++)
                    {
                        trueSample = Math.Min(trueSample, Math.Max((float)acqData.LowBandwidthFilteredRawDataRmsNoise, acqData.SummedSamples[i]));
                        trueSample = Math.Min(capValue, trueSample);
                        tailingSample = tailingSample*0.75 + trueSample*0.25;
                        tailingSample = acqData.SummedSamples[i];
                        samples[i - startTailing] = (float)tailingSample;
                    }
                    // The clone is added to the list before its range and samples are filled in,
                    // so the list holds the same object that is completed below.
                    AcquisitionData newAcqData = acqData.CloneWithoutSamples();
                    newAcqData.LocalErrorType = AcquisitionDataLocalErrorType.EstimatedTailing;
                    singlePulseTrace.TraceLocalErrors.Add(newAcqData);
                    double startTailingTraceTime = acqData.ConvertSampleIndexToTraceTime(startTailing);
                    double endTailingTraceTime = acqData.ConvertSampleIndexToTraceTime(endTailing);
                    // A run that starts within the first sample period gets a zero delay; later
                    // runs are delayed by their trace time plus the time to the output connector.
                    if (startTailingTraceTime >= acqData.DeltaT)
                    {
                        newAcqData.PulseSamplingDelay = startTailingTraceTime + acqData.TimeToOutputConnector;
                    }
                    else
                    {
                        newAcqData.PulseSamplingDelay = 0;
                    }
                    
                    //duplicate some acqData methods to lighten method usage and for DSP C++ easy porting
                    newAcqData.RangeStart = startTailingTraceTime;
                    newAcqData.RangeEnd = endTailingTraceTime;
                    int startTailingAcqIndex = acqData.ConvertTraceTimeToSampleIndex(newAcqData.RangeStart);
                    int endTailingAcqIndex = acqData.ConvertTraceTimeToSampleIndex(newAcqData.RangeEnd);
                    int startTailingTailingIndex = newAcqData.ConvertTraceTimeToSampleIndex(newAcqData.RangeStart);
                    int endTailingTailingIndex = newAcqData.ConvertTraceTimeToSampleIndex(newAcqData.RangeEnd);

                    double startTailingTraceSampleIndex = acqData.ConvertTraceTimeToTraceSampleIndex(acqData.RangeStart);
                    double endTailingTraceSampleIndex = acqData.ConvertTraceTimeToTraceSampleIndex(acqData.RangeEnd);
                    double startTailingTraceDistance = singlePulseTrace.ConvertSampleIndexToPosition(startTailingTraceSampleIndex);
                    double endTailingTraceDistance = singlePulseTrace.ConvertSampleIndexToPosition(endTailingTraceSampleIndex);
                    double startTailingTailingTraceSampleIndex = newAcqData.ConvertTraceTimeToTraceSampleIndex(newAcqData.RangeStart);
                    double endTailingTailingTraceSampleIndex = newAcqData.ConvertTraceTimeToTraceSampleIndex(newAcqData.RangeEnd);
                    double startTailingTailingTraceDistance = singlePulseTrace.ConvertSampleIndexToPosition(startTailingTailingTraceSampleIndex);
                    double endTailingTailingTraceDistance = singlePulseTrace.ConvertSampleIndexToPosition(endTailingTailingTraceSampleIndex);
                    // The record takes ownership of the buffer, and the local reference is cleared
                    // so the next run allocates a new one.
                    newAcqData.SummedSamples = samples;
                    samples = null;
                }
            }
        }

        /// <summary>
        /// Returns one flag per trace sample, true where the sample is judged to be tailing. As a
        /// side effect it rebuilds rbsLevelCurve and localNoiseEstimator.
        /// </summary>
        public bool[] IdentifyTailingZone(SinglePulseTrace trace)
        {
            double[] samples = trace.Samples;
            localNoiseEstimator = new LocalNoiseEstimator(trace);
            rbsLevelCurve = new double[samples.Length];
            
            AcquisitionData acqData = trace.AcquisitionDatas[0];
            // mToSample is the fiber distance of one sample period DeltaT, and sampleToM is the
            // distance of the trace start time; both are handed to the line fit.
            double mToSample = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(acqData.DeltaT);
            double sampleToM = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(trace.RangeStart);
            double sampleToStart = trace.ConvertSampleIndexToPosition(0);
            double sampleToEnd = trace.ConvertSampleIndexToPosition(samples.Length - 1);

            // Pulse width in samples, e.g. a 100 m pulse at 5 m per sample gives 20.
            int pulserWidthInSample = (int)Math.Round(trace.PulseWidth / mToSample);
            // Combined time constant of the high-bandwidth and low-bandwidth filters, added in
            // quadrature as two single-pole responses.
            double lowBwFilterTimeConstant = Math.Sqrt(1/Math.Pow(2 * Math.PI * trace.AcquisitionDatas[0].HighBandwidthFilter, 2) + 1 / Math.Pow(2 * Math.PI * acqData.Bandwidth, 2));
            // normal rise/fall time should be 2.1 x low bandwidth filter rise time. (or FWHM/2). This seems to take into account EOs low/hi pass filters cutoffs

            //sliding mean
            double lowBandwidthFilterWidthM = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(lowBwFilterTimeConstant);
            // Buffer size for fit extension: 20 filter widths in samples, at least 4, capped at
            // 1.5 pulse widths. For example, a 0.5-sample filter width and a 10-sample pulse give
            // min(max(10, 4), 15) = 10.
            int rbsBufferSize = (int)Math.Min(Math.Max(20*lowBandwidthFilterWidthM/mToSample,4), 1.5*pulserWidthInSample);
            PhysicalFiberCharacteristics dspTraceCharacteristics = trace.FirstPhysicalFiberCharacteristics;
            var attenuationSlopeRange = new double[] { -trace.FirstPhysicalFiberCharacteristics.MinimumFiberAttenuation, -trace.FirstPhysicalFiberCharacteristics.MaximumFiberAttenuation };
            double slidingVar = trace.ExpectedInjection;

            //using delayed reflectance Level for backscattering calculation ease
            double rbsLevel = trace.ExpectedInjection;
            // Needs at least 2 × pulse width + 1 samples, because the replacement level is read
            // two pulse widths in.
            if (rbsLevel > trace.SaturationLevel) rbsLevel = Math.Max(trace.SaturationLevel, samples[2 * pulserWidthInSample]); //avoid tailing ident failure on 1625THW4 with 40km fiber, in degraded mode due to thermal event;
            
            // The smoothing filter runs rbsDelay samples ahead of forwardIteration, e.g. 60
            // samples for a 20-sample pulse; up to maxRbsDelay (200 in that case) of history is
            // kept for look-back.
            int rbsDelay = 3 * pulserWidthInSample;
            int maxRbsDelay = 10 * pulserWidthInSample;
            int slidingDelay = 3 * pulserWidthInSample;

            // Holds the filter's RBS level; with rbsDelay + 1 entries, its delayed read lags the
            // filter input and lines it up with forwardIteration.
            CircularBuffer rbsLevelFilter = new CircularBuffer(rbsDelay + 1);
            rbsLevelFilter.Fill(rbsLevel);

            // History of the delayed sliding level, long enough for look-backs of up to
            // maxRbsDelay samples.
            CircularBuffer reflectanceLevelDelayed = new CircularBuffer(maxRbsDelay + 1);
            reflectanceLevelDelayed.Fill(rbsLevel);

            // The delayed sliding level tracks the local signal, including peaks below 1 dB over
            // RBS, whereas rbsLevel only ever decreases.
            double reflectanceLevel = rbsLevel; //used to estimate min reflectance level between pulses for forward tailing detection;
            CircularBuffer slidingLevelDelayed = new CircularBuffer(rbsDelay + 1);
            slidingLevelDelayed.Fill(rbsLevel);
            double reflectancePowerMaxFwd = trace.ExpectedInjection;
            int reflectancePowerMaxFwdIndex = 0;
            int rbsSearchStartIndex = 0;
            bool possibleForwardTailing = false;
            bool aggregateWithTailingZoneStart = false;
            bool[] tailings = new bool[samples.Length];
            bool backwardTailingZoneOngoing = false;
            // RBS levels at or below 1.5 dB above the RMS noise are treated as noise.
            double minNoiseLevel = trace.RmsNoise + 1.5;
            int fwdTailingZoneStart = -pulserWidthInSample;
            int forwardIteration = 0;
            int tailingZoneEndIndex = 0;
            bool forwardTailing = false;
            int fwdTailingZoneEnd = -1;
            bool isPotentialRbsFalseNegative = false;
            double edfaPowerExcess = Double.NaN;
            int lastForwardSlopeIndex = 0;

            // The filter is seeded with the starting level and stays in its initializing state
            // until it leaves the injection dead zone.
            SmoothingFilter rbsSmoothingFilter = new SmoothingFilter();
            if (ponExpected)
                rbsSmoothingFilter.minRatio = 0.1; //fast filter

            rbsSmoothingFilter.rbsLevel = rbsLevel;
            rbsSmoothingFilter.slidingLevel = rbsLevel;
            rbsSmoothingFilter.rbsLevelInitializing = true;
            rbsSmoothingFilter.injectionLevel = trace.ExpectedInjection;
            rbsSmoothingFilter.trace = trace;
            rbsSmoothingFilter.pulseWidth = pulserWidthInSample;
            localNoiseEstimator = new LocalNoiseEstimator(trace);
            // Denominator that turns a noise margin into a detection delay in samples.
            double maxAttenuationBySamplingResolution = dspTraceCharacteristics.MaximumFiberAttenuation * 3;
            int tailingRbsForwardZoneStart = 0;
            int lastRbsForwardZoneEndIndex = 0;
            bool isLargeLevelDrop = false;
            // tailingZoneEndIndex is 0 here, so the pass starts at the first sample; inside the
            // loop, tailingZoneEndIndex marks where the latest tail ended.
            for (forwardIteration = tailingZoneEndIndex; forwardIteration < samples.Length; forwardIteration++)
            {
                bool isLastSample;
                // During the last rbsDelay samples there is no look-ahead sample left, so the
                // filter and buffers are no longer fed and earlier levels are reused.
                if (forwardIteration < samples.Length - rbsDelay)
                {
                    //property computations with sliding lines
                    if (forwardIteration == 0)
                    {
                        //initialize filters
                        for (int i = forwardIteration; i < forwardIteration+ rbsDelay; i++)
                        {
                            rbsSmoothingFilter.EstimateForwardLevels(i, samples[i]);
                            slidingLevelDelayed.Set(rbsSmoothingFilter.slidingLevel);
                            rbsLevelFilter.Set(rbsSmoothingFilter.rbsLevel);
                        }
                    }
                    
                    rbsSmoothingFilter.EstimateForwardLevels(forwardIteration + rbsDelay, samples[forwardIteration + rbsDelay]);
                    slidingLevelDelayed.Set(rbsSmoothingFilter.slidingLevel);
                    rbsLevelFilter.Set(rbsSmoothingFilter.rbsLevel);
                }
                rbsLevel = rbsLevelFilter.GetDelayed();
                reflectanceLevel = slidingLevelDelayed.GetDelayed();
                reflectanceLevelDelayed.Set(reflectanceLevel);

                localNoiseEstimator.UpdateNoiseSigma(rbsLevel, forwardIteration);

                // Detection delay is clamped between rbsDelay and maxRbsDelay and grows with local
                // noise. For example, sigma 0.05 and a denominator of 0.01 give (0.1 + 0.3) / 0.01
                // = 40, which for a 10-sample pulse becomes max(30, min(40, 100)) = 40.
                int rbsDetectionDelay = Math.Max(rbsDelay, Math.Min((int)Math.Round((0.1 + 6 * localNoiseEstimator.LocalNoiseSigma[forwardIteration]) / maxAttenuationBySamplingResolution), maxRbsDelay));
                
                //maintain maximum
                isLastSample = forwardIteration == samples.Length - 1;
                bool peakSampleProcessed = false;
                // A peak sample is more than 3 dB above the larger of RBS and noise, or more than
                // 1 dB above an RBS level that is itself saturated; the last sample never counts
                // as a peak.
                if (samples[forwardIteration] > Math.Max(rbsLevel, trace.RmsNoise) + 3 || (rbsLevel > trace.SaturationLevel && samples[forwardIteration] > rbsLevel + 1))
                {
                    if (!isLastSample)
                    {
                        peakSampleProcessed = true;
                        // First sample of a new peak: this opens the forward-tailing candidate and
                        // remembers whether a backward zone was running, so it can be restored
                        // when the peak closes.
                        if (!possibleForwardTailing)
                        {
                            fwdTailingZoneStart = forwardIteration;
                            possibleForwardTailing = true;
                            fwdTailingZoneEnd = forwardIteration;
                            aggregateWithTailingZoneStart = backwardTailingZoneOngoing;
                            // If any sample in the pulse width before the peak is unflagged,
                            // everything after the first gap is cleared. For example, flags T T F
                            // T T become T T F F F.
                            if (forwardIteration > pulserWidthInSample)
                            {
                                bool aggregateRbsError = false;
                                int smoothingIndex = forwardIteration - pulserWidthInSample;
                                while (smoothingIndex < forwardIteration && ! aggregateRbsError)
                                {
                                    aggregateRbsError |= !tailings[smoothingIndex++];
                                }
                                if (aggregateRbsError)
                                {
                                    while (smoothingIndex < forwardIteration)
                                    {
                                        tailings[smoothingIndex++] = false;
                                    }
                                }
                            }
                            // A peak interrupts a running backward zone, and up to a fifth of a
                            // pulse width of leading-edge samples just before it are unflagged.
                            if (backwardTailingZoneOngoing)
                            {
                                backwardTailingZoneOngoing = false;
                                //This check is to make sure that we remove the rest of the tailing pulse.
                                //It can happen to have edges missed if the filters are still initializing.
                                int j = 1;
                                while (j < pulserWidthInSample / 5 && samples[forwardIteration - j] > Math.Max(rbsLevel, trace.RmsNoise) + 0.1)
                                {
                                    tailings[forwardIteration - j++] = false;
                                }
                            }
                            
                        }

                        // After a dip, a rise of more than 2 dB above the dip sample marks a
                        // second reflection inside the same peak. The span from the maximum to the
                        // dip is flagged wherever it lies more than 3 dB below the maximum.
                        if (fwdTailingZoneEnd > reflectancePowerMaxFwdIndex && samples[forwardIteration] > samples[fwdTailingZoneEnd] + 2 && reflectancePowerMaxFwdIndex > 3)
                        {
                            for (int i = reflectancePowerMaxFwdIndex; i <= fwdTailingZoneEnd; i++)
                            {
                                tailings[i] = samples[i] < reflectancePowerMaxFwd - 3;
                            }
                        }
                        // fwdTailingZoneEnd follows the maximum and then moves to each later
                        // sample lower than the one it points to, so it tracks the falling edge
                        // after the maximum.
                        if (samples[forwardIteration] > reflectancePowerMaxFwd)
                        {
                            reflectancePowerMaxFwd = samples[forwardIteration];
                            reflectancePowerMaxFwdIndex = forwardIteration;
                            fwdTailingZoneEnd = forwardIteration;
                        }
                        else if (fwdTailingZoneEnd >= 0 && samples[forwardIteration] < samples[fwdTailingZoneEnd])
                        {
                            if (forwardIteration > reflectancePowerMaxFwdIndex)
                                fwdTailingZoneEnd = forwardIteration;
                        }
                    }
                }
                
                // The peak closes when a sample falls below the larger of RBS and noise plus 2 dB;
                // the gap to the 3 dB opening threshold acts as hysteresis.
                if (!peakSampleProcessed && (samples[forwardIteration] < Math.Max(rbsLevel, trace.RmsNoise) + 2.0 || isLastSample))
                {
                    if (possibleForwardTailing)
                    {                        
                        // With RBS down in the noise, closing waits until the sample itself drops
                        // under the noise floor, unless it is the last sample.
                        if (rbsLevel > minNoiseLevel || samples[forwardIteration] < minNoiseLevel || isLastSample)
                        {
                            possibleForwardTailing = false;
                            PhysicalEvent peak = null;
                            if (peaks != null)
                            {
                                foreach (PhysicalEvent lPeak in peaks)
                                {
                                    int leftIndex = Math.Abs(lPeak.CursorAIndex - fwdTailingZoneStart);
                                    if (leftIndex < pulserWidthInSample / 3)
                                    {
                                        peak = lPeak;
                                        break;
                                    }
                                }
                            }
                            backwardTailingZoneOngoing = aggregateWithTailingZoneStart;
                            fwdTailingZoneEnd = -1;
                            // The peak is strong enough to cause tailing if its maximum exceeds
                            // the Fresnel saturation level, or is more than 8 dB above RBS, or is
                            // more than 8 dB above the sample one pulse width further on.
                            bool dspReflectancePowerCriterion = (reflectancePowerMaxFwd > trace.FresnelSaturationLevel)
                                                          || (reflectancePowerMaxFwd > rbsLevel+8)
                                                          || ((forwardIteration < samples.Length - pulserWidthInSample) && reflectancePowerMaxFwd > samples[forwardIteration + pulserWidthInSample] + 8);

                            // Once forwardTailing is set, every later peak closure takes this
                            // branch until the no-more-tailing check clears it.
                            if (dspReflectancePowerCriterion || forwardTailing)
                            {
                                forwardTailing = true;
                                backwardTailingZoneOngoing = true;
                                tailingRbsForwardZoneStart = 0;
                                tailingZoneEndIndex = forwardIteration;
                                double noiseTolerance = 0;
                                // Walks the falling edge while the drop per sample, net of typical
                                // fiber attenuation, exceeds the noise tolerance. That tolerance
                                // is the level rise from adding three times the noise power, e.g.
                                // about 3.01 dB at the noise level and about 0.06 dB 10 dB above
                                // it.
                                while (tailingZoneEndIndex < samples.Length - 1)
                                {
                                    double slope = samples[tailingZoneEndIndex] - samples[tailingZoneEndIndex + 1] - dspTraceCharacteristics.TypicalFiberAttenuation * mToSample;
                                    noiseTolerance = 5 * Math.Log10(Math.Pow(10, samples[tailingZoneEndIndex] / 5) + 3 * Math.Pow(10, trace.RmsNoise / 5)) - samples[tailingZoneEndIndex];
                                    if (slope < noiseTolerance) //this is just for noise tolerance purposes - check if connecter could be after ripples (auto detected) like on loop - not the case
                                        break;

                                    tailingZoneEndIndex++;
                                }
                                // Goes at most rbsDelay-1 samples further, stopping early at a
                                // rebound near RBS or when the sliding buffer's value at offset -1
                                // exceeds the current reflectance level.
                                int endLoopIndex = Math.Min(samples.Length - 1, tailingZoneEndIndex + rbsDelay - 1);
                                while (tailingZoneEndIndex < endLoopIndex)
                                {
                                    if ((samples[tailingZoneEndIndex] < rbsLevel + noiseTolerance && samples[tailingZoneEndIndex + 1] > samples[tailingZoneEndIndex] + noiseTolerance / 3.0)
                                        || slidingLevelDelayed.GetDelayed(-1) > reflectanceLevel)
                                    {
                                        break;
                                    }
                                    tailingZoneEndIndex++;
                                }
                                // Very long saturated tails, or a matched event with reflectance
                                // above -20, set isPotentialRbsFalseNegative. Nothing here clears
                                // it, so it holds for the rest of the pass and makes RBS
                                // acceptance stricter.
                                if ((tailingZoneEndIndex - reflectancePowerMaxFwdIndex > 10 * pulserWidthInSample && reflectancePowerMaxFwd > trace.FresnelSaturationLevel)
                                    || (peak != null && peak.Reflectance > -20))
                                {
                                    isPotentialRbsFalseNegative = true;
                                }
                                // Flags the decay from the maximum to the tail end wherever it is
                                // more than 3 dB below the maximum.
                                if (reflectancePowerMaxFwdIndex > 0)
                                {
                                    for (int i = reflectancePowerMaxFwdIndex; i <= tailingZoneEndIndex; i++)
                                    {
                                        if (samples[i] < reflectancePowerMaxFwd - 3)
                                            tailings[i] = true;
                                    }

                                    
                                }
                                
                            }
                            // The maximum is reset so the next peak tracks its own maximum.
                            reflectancePowerMaxFwd = 0;
                            reflectancePowerMaxFwdIndex = 0;
                        }
                    }
                    
                    #region Backward forward algo
                    // While tailing is active, each sample past rbsSearchStartIndex is tested for
                    // the point where backscatter resumes; a confirmed line fit ends the backward
                    // zone.
                    if (forwardTailing && forwardIteration > rbsSearchStartIndex)
                    {
                        // Reflectance more than 3 dB above noise one detection delay back, with
                        // the current sample over 6 dB below it, means the signal is still falling
                        // from a reflection.
                        double slidingDelayedMax = reflectanceLevelDelayed.GetDelayed(rbsDetectionDelay);
                        if (slidingDelayedMax > trace.RmsNoise + 3)
                        {
                            if (slidingDelayedMax - samples[forwardIteration] > 6)
                            {
                                backwardTailingZoneOngoing = true;
                            }
                        }
                        #region backward forward detection

                        bool forwardSlopeOK = false;
                        bool noiseRaisedSlopeOK = false;
                        
                        // True only on the last iteration that still has look-ahead, which forces
                        // a final fit attempt.
                        bool backwardEofTailing = forwardIteration == samples.Length - 1 - rbsDelay;
                        double injectionDeltaN = 0;

                        //dsp isRbsSlopeOk instructions resurrected
                        if (forwardIteration > tailingZoneEndIndex + (pulserWidthInSample + 1)/ 2 && forwardIteration >= rbsDelay && rbsLevel > minNoiseLevel && forwardIteration <= samples.Length - rbsDelay - 1)
                        {
                            injectionDeltaN = MultiPulseEventCharacterization.GetEstimatedNoiseDelta(reflectanceLevel, trace, 2);

                            // Threshold scaled by the noise delta and divided by the filter's SNR
                            // gain, e.g. delta 0.2 dB at ratio 0.5 gives 0.3 / 0.866 ≈ 0.35 dB. A
                            // slower filter (smaller ratio) gives a larger gain and so a smaller
                            // threshold.
                            double forwardElbowLookBackRatio = 3 * injectionDeltaN / 2 / rbsSmoothingFilter.GetSnrGainRatio();

                            double forwardSlidingDelta = Math.Abs(rbsSmoothingFilter.slidingLevel - rbsLevel);
                            double backwardSlidingDelta = reflectanceLevel - rbsSmoothingFilter.slidingLevel;

                            // A clear rise ahead: the sample rbsDelay ahead beats both the current
                            // sample and RBS plus noise by 1 dB, or the look-ahead sliding level
                            // is well above the delayed reflectance.
                            noiseRaisedSlopeOK = (samples[forwardIteration + rbsDelay] > Math.Max(samples[forwardIteration], rbsLevel + injectionDeltaN) + 1);
                            noiseRaisedSlopeOK |= (backwardSlidingDelta < -4.0 / 3 * forwardElbowLookBackRatio);
                            
                            int forwardElbowLookBack = Math.Min(forwardIteration - tailingZoneEndIndex, rbsDetectionDelay);
                            double reflectanceLevelLookBack = reflectanceLevelDelayed.GetDelayed(forwardElbowLookBack);
                            double dtSlidingMax = Math.Max(1, (double)forwardElbowLookBack / rbsDelay);
                            // Elbow test: the level ahead has dropped below the delayed
                            // reflectance, the delayed reflectance sits near RBS, the look-back
                            // shape matches one of three patterns, and the current sample is not
                            // far below the reflectance.
                            forwardSlopeOK = (backwardSlidingDelta > forwardElbowLookBackRatio)
                                              && Math.Abs(reflectanceLevel - rbsLevel) <= forwardElbowLookBackRatio
                                              && (reflectanceLevel < rbsSmoothingFilter.slidingLevel || Math.Abs((samples[forwardIteration - forwardElbowLookBack] - reflectanceLevel) / dtSlidingMax - backwardSlidingDelta) > 3 * (injectionDeltaN) || Math.Abs(reflectanceLevelLookBack - rbsLevel) < forwardElbowLookBackRatio / 2)
                                              && samples[forwardIteration] > reflectanceLevel - 2 * injectionDeltaN;
                            // edfaPowerExcess starts as NaN, which makes this comparison false
                            // until a fit has been accepted. Afterwards it fires when RBS has been
                            // more than 2 dB under the last fit end for over 100 pulse widths.
                            bool endOfRbsIncrease = edfaPowerExcess - rbsLevel > 2 && rbsLevel > trace.RmsNoise + 3 && (forwardIteration - lastForwardSlopeIndex > 100 * pulserWidthInSample);
                            forwardSlopeOK |= noiseRaisedSlopeOK | backwardEofTailing | endOfRbsIncrease;
                            // More than 4 dB between the look-back reflectance level and the raw
                            // sample at the same point.
                            isLargeLevelDrop = reflectanceLevelLookBack - samples[forwardIteration - forwardElbowLookBack] > 4;
                            // With a suspected RBS false negative, a slope is only accepted once
                            // the look-back covers the full detection delay.
                            if (forwardSlopeOK && isPotentialRbsFalseNegative && rbsDetectionDelay > forwardElbowLookBack)
                                forwardSlopeOK = false;
                        }
                        #endregion
                        if (forwardSlopeOK)
                        {
                            lastForwardSlopeIndex = forwardIteration;
                            // Once the tail has reached noise, tailing ends as soon as the
                            // reflectance is no longer above RBS or the noise margin; no fit is
                            // tried.
                            if (rbsLevel < minNoiseLevel || samples[forwardIteration] < trace.RmsNoise)
                            {
                                #region no more tailing criterion
                                if (reflectanceLevel <= Math.Max(rbsLevel, trace.RmsNoise + 0.1))
                                {
                                    forwardTailing = false;
                                    backwardTailingZoneOngoing = false;
                                }
                                #endregion
                            }
                            else
                            {
                                // Fits a line to the samples just before forwardIteration to
                                // confirm that the signal is backscatter again.
                                RbsSmartLsa lsa = new RbsSmartLsa();
                                lsa.SetAttenuationLimits(dspTraceCharacteristics);
                                lsa.PulseWidth = pulserWidthInSample;
                                double minValidSlope, maxValidSlope;
                                // Error threshold of three half-widths of the valid slope range.
                                double minRmsErrorThreshold = 3 * GetValidSlopeLimits(lsa, dspTraceCharacteristics, pulserWidthInSample, out minValidSlope, out maxValidSlope);
                                // This branch is reached only with the sample at or above the RMS
                                // noise, so the denominator stays positive; at the noise level it
                                // gives 5·log10(3) ≈ 2.39 dB.
                                double sampleLinear = Math.Pow(10, trace.RmsNoise / 5);
                                double rbsSampleLinear = Math.Pow(10, samples[forwardIteration] / 5);
                                double localRmsNoise = 5 * Math.Log10((rbsSampleLinear + sampleLinear / 2) / (rbsSampleLinear - sampleLinear / 2));
                                double localNoise = localNoiseEstimator.LocalNoiseSigma[forwardIteration];
                                // At 1650 nm, a local noise estimate above 1.5 times this model
                                // value is replaced by the model-based noise delta.
                                if (localNoise > 1.5 * localRmsNoise && Math.Abs(trace.Wavelength - 1.65e-6) < 1e-9)
                                {
                                    localNoise = MultiPulseEventCharacterization.GetEstimatedNoiseDelta(reflectanceLevel, trace, 2);
                                }
                                int minValidLsaWidth = lsa.GetMinValidLsaWidth(localNoise, minRmsErrorThreshold, mToSample);
                                minValidLsaWidth = Math.Max(minValidLsaWidth, pulserWidthInSample);
                                // The seed starts at the later of two points: the tail end plus
                                // half a pulse (but no later than one pulse before now), or
                                // minValidLsaWidth + 1 samples before now. For example, tail end
                                // 100, pulse 10, now 150, width 20 gives max(min(105, 140), 129) =
                                // 129.
                                int lsaSeedStartIndex = Math.Max(0, Math.Max(Math.Min(tailingZoneEndIndex + pulserWidthInSample / 2, forwardIteration - pulserWidthInSample), forwardIteration - 1 - minValidLsaWidth));
                                bool isNone = false;
                                bool lineSeedTruncated2 = false;
                                // A seed starting within one pulse of the tail end is allowed, as
                                // truncated, only outside the false-negative and end-of-trace
                                // cases; otherwise no fit is tried at this sample.
                                if (lsaSeedStartIndex <= tailingZoneEndIndex + pulserWidthInSample && !isPotentialRbsFalseNegative && !backwardEofTailing)
                                {
                                    lineSeedTruncated2 = true;
                                }
                                if (lsaSeedStartIndex > tailingZoneEndIndex + pulserWidthInSample || lineSeedTruncated2)
                                {
                                    lsa.Seed(lsaSeedStartIndex, forwardIteration, samples, mToSample, sampleToM);
                                    bool isValid = lsa.IsValid(samples[forwardIteration], pulserWidthInSample);
                                    bool fitIsValid = lsa.SeedZoneIsValid && FitIsValid(lsa, samples[forwardIteration], samples, trace.RmsNoise, pulserWidthInSample, trace, 0, localNoise, isNone);
                                    // A failed truncated seed is retried one sample to the left.
                                    if (!fitIsValid && lineSeedTruncated2)
                                    {
                                        lsa.Seed(lsaSeedStartIndex - 1, forwardIteration - 1, samples, mToSample, sampleToM, true);
                                        fitIsValid = FitIsValid(lsa, samples[forwardIteration], samples, trace.RmsNoise, pulserWidthInSample, trace, 0, localNoise, isNone) && lsa.SeedZoneIsValid;
                                    }

                                    if (!fitIsValid)
                                    {
                                        int i;
                                        // Moves the seed start past samples that lie above the
                                        // line, stopping one pulse before now, and refits from
                                        // there.
                                        for (i = lsaSeedStartIndex; samples[i] > lsa.Get(i - 1) && i < forwardIteration - pulserWidthInSample; i++)
                                            ;
                                        if (i > lsaSeedStartIndex)
                                        {
                                            lsaSeedStartIndex = i;
                                            lsa.Seed(lsaSeedStartIndex - 1, forwardIteration - 1, samples, mToSample, sampleToM);
                                            fitIsValid = lsa.SeedZoneIsValid && FitIsValid(lsa, samples[forwardIteration], samples, trace.RmsNoise, pulserWidthInSample, trace, 0, localNoise, isNone);
                                        }
                                    }

                                    // Last retry for a non-truncated seed: the width is recomputed
                                    // with doubled noise, and the refit happens only if the new
                                    // start is more than a pulse width left of the current fit
                                    // start.
                                    if (!fitIsValid && !lineSeedTruncated2)
                                    {
                                        minValidLsaWidth = lsa.GetMinValidLsaWidth(localNoise * 2, minRmsErrorThreshold, mToSample);
                                        lsaSeedStartIndex = Math.Max(0, Math.Max(Math.Min((int)Math.Floor(tailingZoneEndIndex + pulserWidthInSample / 2d), forwardIteration - pulserWidthInSample), forwardIteration - 1 - minValidLsaWidth));
                                        if (lsaSeedStartIndex < lsa.StartIndex - pulserWidthInSample)
                                        {
                                            lsa.Seed(lsaSeedStartIndex - 1, forwardIteration - 1, samples, mToSample, sampleToM);
                                            fitIsValid = FitIsValid(lsa, samples[forwardIteration], samples, trace.RmsNoise, pulserWidthInSample, trace, 0, localNoise, false) && lsa.SeedZoneIsValid;
                                        }
                                    }

                                    if (fitIsValid)
                                    {
                                        // A valid seed is grown right toward the trace end and
                                        // left toward the tail end (keeping two pulses of margin),
                                        // then checked again over at least 1.5 pulse widths.
                                        lsa.MinRmsErrorThreshold = MultiPulseEventCharacterization.GetEstimatedNoiseDelta(lsa.Mean, trace, 1);
                                        lsa.ExtendRight(samples.Length - 1, samples, rbsBufferSize, 0);
                                        lsa.ExtendLeft(tailingZoneEndIndex, samples, rbsBufferSize, 2 * pulserWidthInSample);
                                        if (lsa.StartIndex > lsaSeedStartIndex)
                                        {
                                            lsa.ExtendRight(samples.Length - 1, samples, rbsBufferSize, 0);
                                        }

                                        int backwardFitLength = (int)(pulserWidthInSample * 1.5);

                                        fitIsValid = FitIsValid(lsa, samples[forwardIteration], samples, trace.RmsNoise, pulserWidthInSample, trace, backwardFitLength, localNoise, isNone);
                                        // A truncated seed that fails is rechecked with isNone
                                        // set, which skips the width and slope-error ratio tests.
                                        if (!fitIsValid && lineSeedTruncated2)
                                        {
                                            isNone = true;

                                            fitIsValid = FitIsValid(lsa, samples[forwardIteration], samples, trace.RmsNoise, pulserWidthInSample, trace, backwardFitLength, localNoise, isNone);
                                        }
                                        double minEndLsaThreshold = trace.RmsNoise + 4;
                                        if (ponExpected)
                                        {
                                            minEndLsaThreshold = trace.RmsNoise + 3; //the lsa fit is read on the tail after a fusion. This value limits it to what it should be
                                        }
                                        // The fit end must stay more than 4 dB (3 dB with PON)
                                        // above the RMS noise, except in the end-of-trace case.
                                        if (fitIsValid && (lsa.Get(lsa.EndIndex) > minEndLsaThreshold || backwardEofTailing))
                                        {
                                            // A truncated fit that ignored slope or follows a
                                            // large level drop may still be tail. It is deferred
                                            // unless it continues the last RBS zone (within 1 dB,
                                            // within 25 pulses), a rise ahead was seen, or PON is
                                            // expected.
                                            bool checkRbsFalseNegative = lineSeedTruncated2 && (isNone || isLargeLevelDrop);
                                            if (checkRbsFalseNegative)
                                            {
                                                checkRbsFalseNegative &= !(edfaPowerExcess - lsa.Mean < 1 && lsa.StartIndex - lastRbsForwardZoneEndIndex < 25 * pulserWidthInSample);
                                                checkRbsFalseNegative &= !noiseRaisedSlopeOK;
                                                checkRbsFalseNegative &= !ponExpected;
                                            }
                                                
                                            if (checkRbsFalseNegative)
                                            {
                                                // Deferral keeps the earliest start of the candidate
                                                // RBS zone so it can be unflagged if a later fit
                                                // confirms it, and skips half a pulse before
                                                // retrying.
                                                tailingRbsForwardZoneStart = tailingRbsForwardZoneStart == 0 ? lsa.StartIndex : Math.Min(tailingRbsForwardZoneStart, lsa.StartIndex);
                                                rbsSearchStartIndex = forwardIteration + pulserWidthInSample / 2;
                                            }
                                            else
                                            {

                                                // RBS confirmed: tailing stops, the deferred span
                                                // and the fit span are unflagged, and the search
                                                // resumes one pulse past the fit end, with the fit
                                                // end level kept as edfaPowerExcess.
                                                backwardTailingZoneOngoing = false;
                                                if (tailingRbsForwardZoneStart > 0)
                                                {
                                                    for (int i = tailingRbsForwardZoneStart; i < forwardIteration; i++)
                                                    {
                                                        tailings[i] = false;
                                                    }
                                                    tailingRbsForwardZoneStart = 0;
                                                }
                                                rbsSearchStartIndex = lsa.EndIndex + pulserWidthInSample;
                                                lastRbsForwardZoneEndIndex = lsa.EndIndex;
                                                edfaPowerExcess = lsa.Get(lsa.EndIndex);

                                                int farEndSearchLimit = rbsSearchStartIndex + 100 * pulserWidthInSample;
                                                // Setting this to samples.Length blocks
                                                // endOfRbsIncrease, unless the signal 100 pulses
                                                // past the search start is still within 3 dB of the
                                                // fit end.
                                                lastForwardSlopeIndex = samples.Length;
                                                if (farEndSearchLimit < samples.Length && samples[farEndSearchLimit] > Math.Max(trace.RmsNoise, samples[lsa.EndIndex] - 3))
                                                {
                                                    lastForwardSlopeIndex = rbsSearchStartIndex;
                                                }
                                                for (int i = lsa.StartIndex; i <= lsa.EndIndex; i++)
                                                {
                                                    tailings[i] = false;
                                                }

                                                //RBS downward spike separated from upward leading edge.
                                                int leftmostMinIndex = lsa.EndIndex;
                                                int endSearchLimit = Math.Min(samples.Length, rbsSearchStartIndex + pulserWidthInSample);
                                                for (int i = lsa.EndIndex; i < endSearchLimit; i++)
                                                {
                                                    if (samples[i] < samples[leftmostMinIndex])
                                                        break;

                                                    leftmostMinIndex = i;
                                                }
                                                // If that top is raised above RBS plus noise by 0.5
                                                // dB, the tail end moves to the bottom of the
                                                // following descent, found within five pulses. For
                                                // example, values 11, 10, 9, 9.5 give the 9. If no
                                                // bottom is found, the tail end is the first sample
                                                // below RBS plus noise.
                                                if (samples[leftmostMinIndex] > rbsLevel + injectionDeltaN + 0.5)
                                                {
                                                    int rightmostMinIndex = leftmostMinIndex;
                                                    endSearchLimit = Math.Min(leftmostMinIndex + 5 * pulserWidthInSample, samples.Length);
                                                    for (int i = leftmostMinIndex; i < endSearchLimit; i++)
                                                    {
                                                        if (samples[i] > samples[rightmostMinIndex])
                                                            break;

                                                        rightmostMinIndex = i;
                                                    }
                                                    if (rightmostMinIndex < endSearchLimit - 1)
                                                    {
                                                        tailingZoneEndIndex = rightmostMinIndex;
                                                    }
                                                    else
                                                    {
                                                        double rbsPlusNoise = rbsLevel + injectionDeltaN;
                                                        int j = leftmostMinIndex;
                                                        for (; j < endSearchLimit && samples[j] >= rbsPlusNoise; j++) ;
                                                        tailingZoneEndIndex = j;
                                                    }

                                                    rbsSearchStartIndex = tailingZoneEndIndex;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The fit was rejected at the final check, so the
                                            // search retries half a pulse later.
                                            rbsSearchStartIndex = forwardIteration + pulserWidthInSample/ 2;
                                        }

                                    }
                                    else
                                    {
                                        // The seed fit is invalid, so the search retries half a
                                        // pulse later; RBS more than 3 dB under the last fit end
                                        // restarts the backward zone.
                                        rbsSearchStartIndex = forwardIteration + pulserWidthInSample / 2;
                                        if (rbsLevel < edfaPowerExcess - 3)
                                        {
                                            backwardTailingZoneOngoing = true;
                                            tailingRbsForwardZoneStart = 0;
                                        }
                                    }
                                    
                                }
                            }
                        }
                    }
                    #endregion
                }

                // Outside an open peak, a delayed reflectance within 0.1 dB of noise ends the
                // backward zone.
                if (!possibleForwardTailing && reflectanceLevel <= trace.RmsNoise + 0.1 && backwardTailingZoneOngoing)
                {
                    backwardTailingZoneOngoing = false;
                }
                // The flag for each sample is the backward-zone state after processing, so flags
                // cleared earlier for indices at or past forwardIteration are rewritten when the
                // loop reaches them.
                tailings[forwardIteration] = backwardTailingZoneOngoing;
                rbsLevelCurve[forwardIteration] = rbsLevel;
            }
            return tailings;
        }

        /// <summary>
        /// Returns half the width of the accepted slope window. The window widens by up to 90% of
        /// the attenuation range for short fits: the tolerance factor is 1 up to one pulse of fit
        /// length and falls to 0 at six. For example, attenuation 0.2 to 0.4 with a three-pulse fit
        /// gives a factor of 0.6, a window from -0.608 to 0.108, and 0.358 returned.
        /// </summary>
        private double GetValidSlopeLimits(RbsSmartLsa lsa, Otdr.PhysicalFiberCharacteristics fiberCharacteristics, int pulseWidth, out double minValidSlope, out double maxValidSlope)
        {
            double validAttenuationRange = fiberCharacteristics.MaximumFiberAttenuation - fiberCharacteristics.MinimumFiberAttenuation;
            double validAttenuationTolerance = validAttenuationRange * 0.9;
            double noiseTolerance = 1;
            if (lsa.EndIndex > lsa.StartIndex)
            {
                double linkRatio = (double)(lsa.EndIndex - lsa.StartIndex) / (double)pulseWidth;
                noiseTolerance = 1 - Math.Min(Math.Max(0, linkRatio - 1), 5) / 5; //almost no slope tolerance after 6 pulsewidth of link length
            }
            minValidSlope = -fiberCharacteristics.MaximumFiberAttenuation - validAttenuationRange * 0.5 - noiseTolerance * validAttenuationTolerance;
            maxValidSlope = Math.Max(0, (double)-fiberCharacteristics.MinimumFiberAttenuation + validAttenuationRange * 0.5) + noiseTolerance * validAttenuationTolerance;
            double allowedSlopeRange = (maxValidSlope - minValidSlope) / 2;

            return allowedSlopeRange;
        }
        /// <summary>
        /// Accepts a line fit only if its slope range overlaps the valid window, its RMS error is
        /// under twice the local sigma, it spans at least minFitWidth samples, its mean is not more
        /// than 0.1 dB below noise, and it has no long run of outliers.
        /// </summary>
        private bool FitIsValid(RbsSmartLsa lsa, double sample, double[] samples, double RmsNoisedB, int pulseWidth, SinglePulseTrace singlePulseTrace, int minFitWidth, double localNoiseSigma, bool ignoreSlope)
        {
            double minRmsErrorThreshold = 2 * localNoiseSigma;
            double minValidSlope, maxValidSlope;
            double allowedSlopeRange = GetValidSlopeLimits(lsa, singlePulseTrace.FirstPhysicalFiberCharacteristics, pulseWidth, out minValidSlope, out maxValidSlope);
            bool minFitWidthByPulseWidthIsOk = true;
            // Only for a required width above one and when slope is not ignored: the width is
            // raised to what slope precision needs, and the slope error may not exceed 15 times
            // the allowed slope span.
            if (minFitWidth > 1 && ! ignoreSlope)
            {
                int validMinFitWidth = lsa.GetMinValidLsaWidth(localNoiseSigma, allowedSlopeRange * 10, lsa.SamplingResolution);
                minFitWidth = Math.Max(minFitWidth, validMinFitWidth);
                double minFitWidthByPulseWidth = (lsa.SlopeError) / (lsa.MinimumAllowedFiberSlope - lsa.MaximumAllowedFiberSlope);
                minFitWidthByPulseWidthIsOk = minFitWidthByPulseWidth < 15;
            }
            // A NaN slope error passes the slope test.
            bool slopeIsInValidRange = double.IsNaN(lsa.SlopeError) || (lsa.Slope + lsa.SlopeError > minValidSlope && lsa.Slope - lsa.SlopeError < maxValidSlope);
            bool errorIsLessThanThreshold = lsa.RmsError < minRmsErrorThreshold;
            int fitWidth = lsa.EndIndex - lsa.StartIndex;
            bool fitMeanIsHighEnough = lsa.Mean < RmsNoisedB - 0.1;
            bool fitIsOk = (slopeIsInValidRange  && errorIsLessThanThreshold && fitWidth >= minFitWidth && !fitMeanIsHighEnough) && minFitWidthByPulseWidthIsOk;

            #region reject fit if consecutive noise deviations from line fit
            // Samples deviating more than 6 sigma (at least 0.012) from the line must not form a
            // run of max(6, pulse/2) or more; a 20-sample pulse allows runs of up to 9.
            double rmsDeviationThreshold = Math.Max(0.012, 6 * localNoiseSigma);
            if (fitIsOk)
            {
                int consecutiveDeviations = 0;
                int maxConsecutiveDeviations = 0;
                for (int i = lsa.StartIndex; i <= lsa.EndIndex; i++)
                {
                    var deviation = Math.Abs(samples[i] - lsa.Get(i));
                    if (deviation > rmsDeviationThreshold)
                    {
                        consecutiveDeviations++;
                        maxConsecutiveDeviations = Math.Max(maxConsecutiveDeviations, consecutiveDeviations);
                    }
                    else
                    {
                        consecutiveDeviations = 0;
                    }
                }
                fitIsOk &= maxConsecutiveDeviations < Math.Max(6, pulseWidth / 2);
            }
            #endregion

            return fitIsOk;
        }

        /// <summary>
        /// Exponential smoothing used as the look-ahead level estimator. All public fields must be
        /// set before the first EstimateForwardLevels call; after that, rbsLevel only decreases,
        /// while slidingLevel can follow the signal down and back up.
        /// </summary>
        private class SmoothingFilter
        {
            public SinglePulseTrace trace;
            public double rbsLevel;
            public double slidingLevel;
            public bool rbsLevelInitializing;
            public double injectionLevel;
            public int pulseWidth;
            public double ratio;
            public double minRatio = 0.05;

            /// <summary>
            /// Depends on the last ratio set by EstimateForwardLevels, e.g. 0.5 gives √3/2 ≈ 0.87
            /// and 0.05 gives about 3.12.
            /// </summary>
            public double GetSnrGainRatio()
            {
                return Math.Sqrt((2 - ratio) / ratio) / 2;
            }

            /// <summary>
            /// Feeds one sample at a trace index. Samples more than 1 dB above rbsLevel do not move
            /// slidingLevel, so peaks are excluded from the backscatter estimate.
            /// </summary>
            public void EstimateForwardLevels(int index, double sample)
            {
                if (rbsLevelInitializing)
                {
                    // Initialization ends past one pulse width or once the sample comes within 0.1
                    // dB of the injection level.
                    if (index > trace.ConvertPositionToSampleIndex(trace.PulseWidth) || sample > injectionLevel - 0.1)
                        rbsLevelInitializing = false;
                }
                // Saturated samples only pull the levels down: rbsLevel from two pulse widths on,
                // and slidingLevel always.
                if (sample >= trace.SaturationLevel)
                {
                    if (index > 2 * pulseWidth)
                        rbsLevel = Math.Min(rbsLevel, sample);
                    slidingLevel = Math.Min(slidingLevel, rbsLevel);
                    return;
                }
                // While initializing, dead-zone samples below injection are replaced by the
                // injection level so the levels are not dragged down.
                if (rbsLevelInitializing && sample < injectionLevel - 0.1)
                    sample = injectionLevel;
                if (sample < rbsLevel + 1)
                {
                    double noiseDelta = MultiPulseEventCharacterization.GetEstimatedNoiseDelta(rbsLevel, trace, 2);
                    double noiseLevel = 5 * Math.Log10(Math.Pow(10, (noiseDelta + rbsLevel) / 5) - Math.Pow(10, rbsLevel / 5));
                    double signalToNoise = Math.Max(trace.RmsNoise, sample) - noiseLevel;
                    // The smoothing ratio scales with SNR, clamped between minRatio and 0.5. With
                    // minRatio 0.05, an SNR of 7 gives 0.5, 5 gives 0.275, and 3 or less gives
                    // 0.05.
                    ratio = Math.Min(0.5, Math.Max(minRatio, 0.5 - (0.5 - minRatio) * (7 - signalToNoise) / 4));
                    slidingLevel = (1 - ratio) * slidingLevel + ratio * Math.Max(sample, trace.RmsNoise);
                }
                // rbsLevel follows slidingLevel downward only from the sample at position zero
                // onward.
                if (index >= trace.ConvertPositionToSampleIndex(0))
                    rbsLevel = Math.Min(rbsLevel, slidingLevel);
            }
        }
    }
}
