/*
 * Computes the optical return loss (ORL) of a measured link from several single-pulse OTDR traces
 * at one wavelength. Along the way it produces three dB figures: summed backscatter, summed
 * reflective events, and a reverse reflectance weighted by the level after each event. The public
 * ComputeOrl filters the traces and handles a missing or out-of-range link end, then hands over to
 * the internal ComputeOrl, which sorts the traces by pulse and walks sample by sample from the end
 * of the launch fiber to the end of the link. At each distance, GetBestTraceCandidate keeps the
 * current trace while IsValidTrace accepts it, or else picks another. These two methods share the
 * fresnelThrLevel field, which tracks a saturated peak once one is seen. Results go into the
 * LinkResult and the three reflectance properties.
 */
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;
using Ralsanex.Otdr.SignalProcessing;
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Initialization;
using Ralsanex.Olm.Plugins.Interfaces;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Results live in fields, so the getters hold meaningful values only after ComputeOrl has run;
    /// RbsLevelEstimation may be set before that call.
    /// </summary>
    public class MultiPulseOrlIntegration
    {

        private OlmMeasurement olmMeasurement;
        private RbsLevelEstimation rbsLevelEstimation;
        /// <summary>
        /// NaN means no saturated Fresnel peak is being tracked. IsValidTrace sets this to a
        /// trace's normalized saturation level when a sample exceeds it, and resets it to NaN once
        /// the signal at the tested point falls below that level divided by 1.6. While it is set,
        /// both trace-checking methods compare against the Fresnel saturation level instead of the
        /// plain saturation level. Nothing else in the class resets it, so it carries over between
        /// ComputeOrl calls.
        /// </summary>
        private double fresnelThrLevel = double.NaN;

        /// <summary>
        /// Linear sum of the samples not flagged as events; it is turned into dB at the end of the
        /// walk and exposed as IntegratedBackscatter.
        /// </summary>
        private double fiberOrl;
        /// <summary>
        /// Linear sums of event samples and of event sums weighted by the post-event level. Each
        /// ends as dB, NaN, or -100 when the sum is zero or negative.
        /// </summary>
        private double integratedReflectance;
        private double reverseIntegratedReflectance;
        private double wavelength;
        private EndOfLinkCollection endOfLinks;

        public MultiPulseOrlIntegration(OlmMeasurement measurement, EndOfLinkCollection endOfLinkCollection)
        {
            this.olmMeasurement = measurement;
            this.endOfLinks = endOfLinkCollection;
        }

        /// <summary>
        /// Optional. When left null, ComputeOrl creates a default instance, whose GetRbsLevel curve
        /// gives the backscatter baseline for event detection.
        /// </summary>
        public RbsLevelEstimation RbsLevelEstimation
        {
            set { this.rbsLevelEstimation = value; }
        }

        /// <summary>
        /// Holds the backscatter sum in dB after ComputeOrl; the setter overwrites it directly.
        /// </summary>
        public double IntegratedBackscatter
        {
            get { return this.fiberOrl; }
            set { this.fiberOrl = value; }
        }

        public double IntegratedReflectance
        {
            get { return this.integratedReflectance; }
            set { this.integratedReflectance = value; }
        }

        public double ReverseIntegratedReflectance
        {
            get { return this.reverseIntegratedReflectance; }
            set { this.reverseIntegratedReflectance = value; }
        }

        /// <summary>
        /// Gets the wavelength
        /// </summary>
        public double Wavelength
        {
            // Holds the value passed to the last public ComputeOrl call, and zero before any call.
            get { return wavelength; }
        }

        public void ComputeOrl(SinglePulseTraceCollection singlePulseTraces, double wavelength)
        {
            if (this.rbsLevelEstimation == null)
            {
                this.rbsLevelEstimation = new RbsLevelEstimation();
            }

            // The link end is looked up before filtering because it decides the early exit below.
            LinkElementPair pair = OlmAnalysis.GetLinkEndUsedForMeasurement(olmMeasurement.LinkElements, olmMeasurement, endOfLinks);
            this.wavelength = wavelength;

            // filters units that does not correspond to the analyzed wavelength
            SinglePulseTraceCollection cleanedTraces = OlmAnalysis.FilterSinglePulseTraces(singlePulseTraces, wavelength);

            // With no trace at this wavelength, the method returns without touching the LinkResult
            // or any field.
            if (cleanedTraces.Count > 0)
            {
                //
                // selects the first OTDR Trace that corresponds to the established measured range
                //
                LinkResult linkresult = OlmAnalysis.GetLinkResult(olmMeasurement, wavelength);

                // determines if there is an end of link element for the current tested range, it will be used to set
                // the result of the measurement in case of a fiber break in the link for which the OLM was not specified

                LinkElementStatus sure = LinkElementStatus.LinkEnd | LinkElementStatus.OutOfRange;

                // The early exit can only happen when the end-of-link collection is absent or not
                // out of range. It then fires when no link end element exists, or when the element
                // carries both the LinkEnd and OutOfRange flags; a status with only one of them
                // goes on to the computation.
                if (endOfLinks == null || !endOfLinks.IsOutOfRange())
                {
                    if (pair.LinkElement == null || (pair.LinkElement.Status & sure) == sure)
                    {
                        // ORL is reported as not available rather than computed. fiberOrl keeps
                        // whatever value it had before.
                        linkresult.Orl = double.NaN;
                        linkresult.OrlAccuracy = ValueAccuracy.High;
                        linkresult.OrlAdvisorRating = -1;

                        this.integratedReflectance = double.NaN;
                        this.reverseIntegratedReflectance = double.NaN;


                        return;
                    }
                }

                // The filtered collection is passed on and ends up emptied by the sort in the
                // internal overload.
                ComputeOrl(cleanedTraces, linkresult);
            }
        }

        /// <summary>
        /// Needs at least one trace, since the sorted collection is indexed at zero. Each sample's
        /// contribution goes into the total ORL sum and into either the event sum or the
        /// backscatter sum, so during a complete walk the total equals the other two added
        /// together.
        /// </summary>
        internal void ComputeOrl(SinglePulseTraceCollection singlePulseTraces, LinkResult linkResult)
        {
            SinglePulseTraceCollection correctSort = new SinglePulseTraceCollection();

            // Selection sort by descending Pulse. Each pass moves the largest remaining pulse into
            // correctSort and removes it from the input, so the caller's collection ends empty.
            // Equal pulses keep input order, because only a strictly larger pulse replaces best.
            // For example, pulses 30, 1000 and 100 come out as 1000, 100, 30, so
            // GetBestTraceCandidate tests the widest pulse first.
            while (singlePulseTraces.Count > 0) //Ordonne les traces
            {
                SinglePulseTrace best = singlePulseTraces[0];
                
                for (int j = 1; j < singlePulseTraces.Count; j++)
                {
                    if (singlePulseTraces[j].Pulse > best.Pulse)
                    {
                        best = singlePulseTraces[j];
                    }
                }
                correctSort.Add(best);
                singlePulseTraces.Remove(best);
            }

            singlePulseTraces = correctSort;

            // Converts the link loss in dB to a round-trip linear factor; dividing by 5 rather
            // than 10 squares the one-way ratio. A 3 dB loss gives 10^0.6, about 3.98. The factor
            // is used only for the reverse reflectance.
            double lossCoeff = Math.Pow(10.0, linkResult.Loss / 5.0); 

            PhysicalFiberCharacteristics firstPfc = singlePulseTraces[0].FirstPhysicalFiberCharacteristics;

            // Distance covered by one nanosecond of time of flight, using the widest-pulse trace's
            // fiber settings. Each contribution divides by it, so a sample's width is counted in
            // nanoseconds.
            double sampleDist = firstPfc.ConvertTimeOfFlightToDistance(1e-09);
            // Backscatter coefficient converted from dB to linear; it multiplies every sample
            // contribution.
            double lumen = Math.Pow(10.0, firstPfc.Rbs / 10.0);
            double currentDistance = this.olmMeasurement.LaunchFiberLength;
            SinglePulseTrace foundTrace = null;
            SinglePulseTrace previousTrace = null;
            AcquisitionData acqData = null;
            double actualRangeend = this.olmMeasurement.LinkLength+this.olmMeasurement.LaunchFiberLength;

            // Round-trip level difference between the OTDR connector and the link start:
            // 10^((connector level − start level)/5). A 1 dB difference gives about 1.585. Values
            // below 1 and NaN are clamped to 1, so the expected injection is never raised. The
            // factor stays 1 when either element or its event at this wavelength is missing.
            double enDetran = 1;

            LinkElementPair otdrConnectorElementPair = LinkElementCollectionTools.GetOtdrConnectorElement(olmMeasurement.LinkElements);
            LinkElementPair otdrLinkStartElementPair = LinkElementCollectionTools.GetLinkStartElement(olmMeasurement.LinkElements);
            if (otdrLinkStartElementPair.GroupElement != null && otdrConnectorElementPair.GroupElement != null)
            {
                OlmPhysicalEvent olmPhysicalEvent = otdrLinkStartElementPair.GroupElement.PhysicalEvents.FindByWavelength(this.wavelength);
                OlmPhysicalEvent olmPhysicalEventConnector = otdrConnectorElementPair.GroupElement.PhysicalEvents.FindByWavelength(this.wavelength);
                if (olmPhysicalEvent != null && olmPhysicalEventConnector != null)
                {
                    enDetran = Math.Pow(10, (olmPhysicalEventConnector.PhysicalEvent.CurveLevel - olmPhysicalEvent.PhysicalEvent.CurveLevel) / 5.0);
                    if (double.IsNaN(enDetran) || enDetran < 1)
                    {
                        enDetran = 1.0;
                    }
                }
            }

            // The sums restart from zero, so a second call does not add to the previous results.
            fiberOrl = 0;
            integratedReflectance = 0;
            reverseIntegratedReflectance = 0;
            double expectedInjLevel = double.NaN;
            double rms = double.NaN;

            bool foundSatLevel = false;
            double satLevel = double.NaN;

            double sample = 0;
            double variation = 0;

            double[] curve = null;

            // Event state. followingEventSigLoss is 1 while inside an event. followingEvent is
            // true after an event ends, until its weighted sum is added to the reverse
            // reflectance. againRef is the level just before the event, and againSig is the
            // event's summed contribution.
            bool followingEvent = false;
            int i = 0;
            int index = 0;
            int followingEventSigLoss = 0;
            double reflectanceSum = 0;

            double againRef = 0;
            double againSig = 0;

            double nextSamples = 0;

            while (currentDistance < actualRangeend)
            {
                SinglePulseTrace newTrace = GetBestTraceCandidate(singlePulseTraces, previousTrace, currentDistance);

                bool newTraceSelected = newTrace != null && newTrace != previousTrace;
                // No trace has usable signal at this distance. If something was already summed,
                // the walk stops and keeps the partial sums; otherwise the ORL and the integrated
                // reflectance become NaN.
                if (newTrace == null)
                {
                    //Si il n'a pas déjà répondu
                    if (reflectanceSum != 0)
                    {
                        break;
                    }
                    //Sinon on met des zeros
                    reflectanceSum = double.NaN;
                    integratedReflectance = double.NaN;

                    break;
                }

                // On a change of trace, every per-trace scale is recomputed, and i is re-derived
                // from the current distance. The walk therefore continues at the same distance on
                // the new trace's sample grid.
                if (newTraceSelected)
                {
                    previousTrace = newTrace;
                    acqData = previousTrace.AcquisitionDatas[0];

                    if (previousTrace == foundTrace)
                    {
                        foundTrace = null;
                    }

                    variation = firstPfc.ConvertTimeOfFlightToDistance(acqData.DeltaT);
                    // Expected injection level, scaled like the summed samples (averages,
                    // decimation, normalization) and divided by the connector correction. It is
                    // the denominator of every contribution.
                    expectedInjLevel = acqData.ExpectedInjectionLinear * acqData.NormalizationFactor * acqData.NumberOfAverages * acqData.NumberOfAddedSamplesDecimation / enDetran;
                    satLevel = acqData.FresnelSaturationLevelLinear * acqData.NormalizationFactor * acqData.NumberOfAverages * acqData.NumberOfAddedSamplesDecimation;
                    rms = acqData.UnfilteredRawDataRmsNoise * acqData.NormalizationFactor;
                    i = acqData.ConvertTraceTimeToSampleIndex(firstPfc.ConvertDistanceToTimeOfFlight(currentDistance));
                    curve = rbsLevelEstimation.GetRbsLevel(previousTrace);

                    // Offset between trace samples and the backscatter curve; the curve is read at
                    // i minus this offset, clamped at zero.
                    index = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(acqData);

                    // With a receive fiber, the walk end moves past the link by five pulse widths,
                    // but by no more than the receive fiber length. For example, a pulse width of
                    // 0.1 and a receive fiber of 2 extend it by 0.5.
                    if (this.olmMeasurement.EffectiveReceiveFiberLength > 0)
                    {
                        actualRangeend = this.olmMeasurement.LinkLength + this.olmMeasurement.LaunchFiberLength + Math.Min(5 * previousTrace.PulseWidth, this.olmMeasurement.EffectiveReceiveFiberLength);
                    }
                }

                sample = acqData.SummedSamples[i] * acqData.NormalizationFactor;

                // Backscatter baseline at this sample, converted from dB with the same round-trip
                // divisor of 5.
                double rbsSig = Math.Pow(10.0, curve[Math.Max(0, i - index)] / 5.0);

                // Any sample above the Fresnel saturation level marks the final ORL accuracy as
                // unknown.
                bool currentEvent = sample > satLevel;
                foundSatLevel |= currentEvent;

                // Every sample counts toward the total ORL, whichever branch follows: sample ×
                // sample width × backscatter coefficient / (expected injection × distance per
                // nanosecond).
                reflectanceSum += sample * variation * lumen / (expectedInjLevel * sampleDist);
                // A sample is an event candidate when it exceeds the backscatter baseline by more
                // than six RMS noise.
                bool toCheck = (sample > rbsSig + 6.0 * rms);

                // Just after an event, a new candidate is kept only if one of the next four
                // samples rises more than one RMS above it; otherwise it counts as backscatter.
                // Fewer than five remaining samples always reject it. When kept,
                // followingEventSigLoss stays 1, so the reference is not recomputed and the new
                // peak adds to the previous event's againSig.
                if (toCheck && followingEvent) //Antibruit
                {
                    int foll = i + 5;
                    toCheck = false;

                    if (foll < acqData.SummedSamples.Length)
                    {
                        double sampMax = 0;

                        for (int n = i + 1; n < foll; n++)
                        {
                            sampMax = Math.Max(sampMax, acqData.SummedSamples[n]);
                        }

                        if (sampMax * acqData.NormalizationFactor > sample + rms)
                        {
                            followingEventSigLoss = 1;
                            followingEvent = false;
                            toCheck = true;
                        }
                    }
                }

                if (toCheck)
                {
                    // At an event's first sample, the reference is the mean of the preceding four
                    // samples. If their sum is not positive, the expected injection level is used
                    // instead.
                    if (followingEventSigLoss == 0)
                    {
                        followingEventSigLoss = 1;

                        int index5 = i;
                        againSig = 0;
                        againRef = 0;

                        for (int n = Math.Max(0, index5 - 4); n < index5; n++)
                        {
                            againRef += acqData.SummedSamples[n];
                        }
                        if (againRef > 0)
                        {
                            againRef *= acqData.NormalizationFactor / 4.0;
                        }
                        else
                        {
                            againRef = acqData.ExpectedInjectionLinear * acqData.NormalizationFactor;
                        }
                    }
                    integratedReflectance += sample * variation * lumen / (expectedInjLevel * sampleDist);

                    againSig += sample * variation * lumen / (expectedInjLevel * sampleDist);
                }
                else
                {
                    // Samples not flagged as events count as fiber backscatter. The first such
                    // sample after an event sets followingEvent, which opens the post-event
                    // weighting below.
                    fiberOrl += sample * variation * lumen / (expectedInjLevel * sampleDist);
                    if (followingEventSigLoss == 1)
                    {
                        followingEventSigLoss = 0;
                        followingEvent = true;
                    }
                    // Once the signal falls back within one RMS of the backscatter, the event's
                    // summed signal is weighted by the level after the event. This level is taken
                    // from the next five samples, divided by 5, relative to the reference level
                    // before the event. The weighted value is added to the reverse reflectance.
                    if (followingEvent && sample < rbsSig + rms)
                    {
                        nextSamples = 0;
                        {
                            int lastIndex = Math.Min(acqData.SummedSamples.Length, i + 5);
                            for (int n = i; n < lastIndex; n++)
                            {
                                nextSamples += acqData.SummedSamples[n];
                            }
                        }
                        nextSamples *= acqData.NormalizationFactor / 5.0;
                        double Ax = expectedInjLevel / lossCoeff;
                        // nextAx equals expected injection × Ax / (post-event level × reference).
                        // For example, expected 1000 with a loss factor of 4 gives Ax = 250; a
                        // post-event level of 50 and a reference of 100 then give 1000 / (50/250)
                        // / 100 = 50.
                        double nextAx = expectedInjLevel / (nextSamples / Ax) / againRef;

                        reverseIntegratedReflectance = reverseIntegratedReflectance + nextAx * againSig;

                        followingEvent = false;
                    }
                }

                i++;

                // Distance advances by one sample of the current trace, converted with that
                // trace's fiber characteristics.
                currentDistance = previousTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(acqData.ConvertSampleIndexToTraceTime(i));
            }

            if (olmMeasurement.LinkLength < 0.5)
            {
                // The backscatter and event sums are still converted and reported for such links.
                reflectanceSum = double.NaN; // No ORL value for short link
            }

            integratedReflectance = ConvertTodB(integratedReflectance);
            reverseIntegratedReflectance = ConvertTodB(reverseIntegratedReflectance);
            fiberOrl = ConvertTodB(fiberOrl);
            
           
            // ORL is the negated dB of the total. For example, a total of 0.001 gives -30 dB and
            // an ORL of 30. A NaN total stays NaN with High accuracy. A zero total gives -100 dB,
            // so an ORL of 100, which is then capped to 60 with Limited accuracy.
            linkResult.Orl = -ConvertTodB(reflectanceSum);
            linkResult.OrlAccuracy = ValueAccuracy.High;

            // Saturation takes precedence over the cap: the value stays unclamped and its accuracy
            // becomes Unknown.
            if (foundSatLevel)
            {
                linkResult.OrlAccuracy = ValueAccuracy.Unknown;
            }
            else if (linkResult.Orl > 60)
            {
                linkResult.OrlAccuracy = ValueAccuracy.Limited;
                linkResult.Orl = 60;
            }
        }

        /// <summary>
        /// Positive values give 10·log10; for example, 0.5 gives about -3.01. Zero or negative
        /// values give -100. NaN fails both comparisons and returns NaN.
        /// </summary>
        private double ConvertTodB(double orl)
        {
            if (orl > 0)
            {
                return 10 * Math.Log10(orl);
            }
            if (orl <= 0)
            {
                return  -100D;
            }
            return double.NaN;
        }

        /// <summary>
        /// Returns the current candidate if IsValidTrace still accepts it at d; that check may
        /// change fresnelThrLevel before the scan below uses it. Otherwise it scans every trace in
        /// collection order and returns null if none has enough signal at d.
        /// </summary>
        private SinglePulseTrace GetBestTraceCandidate(SinglePulseTraceCollection singlePulseTraces, SinglePulseTrace currentCandidate, double d)
        {
            SinglePulseTrace foundTrace = null;

            if (currentCandidate != null)
            {
                bool validcurrentCandidate = IsValidTrace(currentCandidate, d);

                if (validcurrentCandidate)
                {
                    return currentCandidate;
                }
            }

            AcquisitionData acqData;
            // The first trace's fiber characteristics convert every trace's time to output
            // connector.
            PhysicalFiberCharacteristics firstPhysicalFiberCharacteristics = singlePulseTraces[0].FirstPhysicalFiberCharacteristics;

            int pointsForAverage = 3;
            float[] summedSamples;
            double satLevel;
            double fresnelTrLevel;
            double dataRmsNoise;
            double actualRangeStartDistance;
            double actualRangeEndDistance;
            double mean;
            int actualSampleIndex;
            int lowestIndex;
            int highestIndex;

            // selects a trace such that;
            //
            // the actual distance is between the beginning of the trace and the beginning of the fresnel portion or total of the total attenuation
            // is strictly greater than 0 dB
            //
            // the chosen trace must corresponds to the shortest fiber portions
            double prevFresnelSignal = double.NaN;
            double prevRMSNoise = double.NaN;
            double newFresnelSignal;
            double newPointToDtNextSampleDifferance;
            bool isTraceCandidateSelected;

            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                isTraceCandidateSelected = false;

                acqData = singlePulseTrace.AcquisitionDatas[0];
                summedSamples = acqData.SummedSamples;

                actualRangeEndDistance = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(
                    acqData.ConvertSampleIndexToTraceTime(summedSamples.Length - 1));

                actualRangeStartDistance = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(
                    acqData.ConvertSampleIndexToTraceTime(0));

                // The usable start is raised to at least the pulse width minus the distance to the
                // output connector. Both bounds below are strict.
                actualRangeStartDistance = Math.Max(singlePulseTrace.PulseWidth - firstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(acqData.TimeToOutputConnector), actualRangeStartDistance);

                double normalisationFactor = acqData.NumberOfAverages * acqData.NumberOfAddedSamplesDecimation * acqData.NormalizationFactor;
                if (d < actualRangeEndDistance && d > actualRangeStartDistance)
                {
                    satLevel = acqData.SaturationLevelLinear * normalisationFactor;
                    fresnelTrLevel = acqData.FresnelSaturationLevelLinear * normalisationFactor;

                    // The threshold depends on the fresnelThrLevel field, not on this trace: while
                    // a peak is tracked, every trace is compared against its own Fresnel
                    // saturation level.
                    double choosenThreshold = satLevel;

                    if (!double.IsNaN(fresnelThrLevel))
                    {
                        choosenThreshold = fresnelTrLevel;
                    }

                    dataRmsNoise = acqData.LowBandwidthFilteredRawDataRmsNoise * acqData.NormalizationFactor;

                    actualSampleIndex = acqData.ConvertTraceTimeToSampleIndex(
                    singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(
                    d));

                    lowestIndex = Math.Max(0, actualSampleIndex - pointsForAverage);
                    highestIndex = Math.Min(actualSampleIndex + pointsForAverage, summedSamples.Length - 1);

                    // Mean over up to seven samples (d ± 3, clamped to the trace), normalized. It
                    // must exceed 6·rms/√3, about 3.46 RMS.
                    mean = DspTools.Mean(summedSamples, lowestIndex, highestIndex + 1) * acqData.NormalizationFactor;


                    // true if there is a fresnel peak at d with a relative significance > 0dB
                    if (mean > (6.0 * dataRmsNoise / Math.Sqrt(pointsForAverage)))
                    {

                        // The first trace passing the signal test is taken; each later one is
                        // compared with the current pick and replaces it when it wins.
                        if (foundTrace == null)
                        {
                            isTraceCandidateSelected = true;
                        }
                        else
                        {
                            // prevFresnelSignal holds the chosen threshold of the current pick
                            // (set when a trace is picked), not a sample. Both differences are
                            // therefore measured from this trace's sample at d.
                            newFresnelSignal = summedSamples[actualSampleIndex] * acqData.NormalizationFactor;
                            newPointToDtNextSampleDifferance = choosenThreshold - newFresnelSignal;

                            if (!double.IsNaN(this.fresnelThrLevel))
                            {
                                // While a peak is tracked, a later trace wins when its threshold
                                // exceeds the current pick's threshold.
                                isTraceCandidateSelected = (choosenThreshold > prevFresnelSignal);
                            }
                            else
                            {
                                // case when the trace is lower than satLevel but greater than 0 dB
                                double prevPointToDtNextSampleDifferance = prevFresnelSignal - newFresnelSignal;

                                // The new trace wins when its sample is below its own threshold
                                // but at or above the pick's threshold. When the sample is below
                                // both, the lower RMS noise wins. When it is above both, the
                                // higher threshold wins. Any other combination, including a
                                // difference of exactly zero on the new side, keeps the current
                                // pick.
                                if (prevPointToDtNextSampleDifferance <= 0.0 && newPointToDtNextSampleDifferance > 0.0)
                                {// case when only one of the two tested traces is greater than satLevel
                                    // selects the new trace
                                    isTraceCandidateSelected = true;
                                }
                                else if (prevPointToDtNextSampleDifferance > 0.0 && newPointToDtNextSampleDifferance > 0.0)
                                { // case when the two tested traces are greater than satLevel
                                    // selects the one with the lowest noise
                                    isTraceCandidateSelected = (dataRmsNoise < prevRMSNoise);
                                }
                                else if (prevPointToDtNextSampleDifferance < 0.0 && newPointToDtNextSampleDifferance < 0.0)
                                { // case when the two tested traces are lower than satLevel
                                    isTraceCandidateSelected = (prevPointToDtNextSampleDifferance < newPointToDtNextSampleDifferance);
                                }
                            }

                  
                        }
                        if (isTraceCandidateSelected)
                        {
                            // The pick's threshold and noise are kept for comparison with later
                            // traces.
                            foundTrace = singlePulseTrace;
                            prevFresnelSignal = choosenThreshold;
                            prevRMSNoise = dataRmsNoise;
                        }
                    }
                }
            }

            return foundTrace;
        }

        /// <summary>
        /// Works on raw summed samples rather than normalized ones, with thresholds scaled by the
        /// number of averages only. The trace is rejected when d is past its range end or when the
        /// signal around d is too weak.
        /// </summary>
        private bool IsValidTrace(SinglePulseTrace trace, double d)
        {
            bool validTrace = false;

            AcquisitionData acqData3 = trace.AcquisitionDatas[0];
            float[] summedSamples3 = acqData3.SummedSamples;
            double deltadist3 = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(
                                    acqData3.DeltaT);
            double distanceToOutputConnector = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(
                    acqData3.TimeToOutputConnector);
            double actualRangeEnd = (summedSamples3.Length - 1) * deltadist3 - distanceToOutputConnector;

            if (d < actualRangeEnd)
            {

                double satLevel3 = acqData3.SaturationLevelLinear * acqData3.NumberOfAverages;
                double fresnelTrLevel = acqData3.FresnelSaturationLevelLinear * acqData3.NumberOfAverages;
                double dataRmsNoise = acqData3.LowBandwidthFilteredRawDataRmsNoise;

                // The sample index is rounded from the distance plus the connector offset. For
                // example, d = 1000, offset 20 and spacing 2 give index 510.
                int index = (int)Math.Round((d + distanceToOutputConnector) / deltadist3);
                int pointsACalculer = 3;
                int premiersIndex = Math.Max(0, index - pointsACalculer);
                int derniersIndex = Math.Min(index + pointsACalculer, summedSamples3.Length - 1);
                double mean = DspTools.Mean(summedSamples3, premiersIndex, derniersIndex + 1);

                // true if there is a fresnel peak at d with a relative significance > 0dB
                if (mean > 6.0 * dataRmsNoise / Math.Sqrt(pointsACalculer))
                {
                    // The first saturated sample starts tracking, storing the saturation level
                    // with the normalization factor applied, so it matches the normalized
                    // comparison below.
                    if (summedSamples3[index] > satLevel3 && double.IsNaN(this.fresnelThrLevel))
                    {
                        this.fresnelThrLevel = satLevel3 * acqData3.NormalizationFactor;
                    }

                    double choosenThreshold = satLevel3;

                    if (!double.IsNaN(fresnelThrLevel))
                    {
                        choosenThreshold = fresnelTrLevel;
                    }

                    // While a peak is tracked, a normalized sample below the tracked level divided
                    // by 1.6 (about 2.04 dB lower) ends tracking and rejects the trace, which
                    // forces a new scan. When nothing is tracked, comparing with NaN is false, so
                    // the else branch runs.
                    if (summedSamples3[index] * acqData3.NormalizationFactor < fresnelThrLevel / 1.6)
                    {
                        this.fresnelThrLevel = double.NaN;
                        validTrace = false;
                    }
                    else
                    {
                        // The trace stays valid as long as the raw sample at d does not exceed the
                        // chosen threshold.
                        validTrace = (summedSamples3[index] <= choosenThreshold);
                    }
                }
            }

            return validTrace;
        }
    }
}
