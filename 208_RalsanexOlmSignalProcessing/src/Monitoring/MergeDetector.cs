/*
 * Finds and edits merged reflective peaks in the event list of an OTDR trace assigned through
 * Trace. FindMerge rebuilds the sub-events of each reflective event by scanning a slope of the
 * trace for a dip followed by a rise. DetectMergedInIsolatedPeak adds sub-events wherever a peak's
 * half-maximum width exceeds that of a reference peak. RemoveLowReflectiveEvents drops reflective
 * events that sit too far below the level just before them, and prunes their weak sub-events.
 * FindIsolatePeakInMerge splits an event in two where consecutive sub-event peaks lie farther
 * apart than 1.1 times the width of ReferenceEvent. Every result is written straight into
 * trace.PhysicalEvents and its SubEvents lists, so each call sees what earlier calls left there;
 * Trace must be set first, and ReferenceEvent must be set before FindIsolatePeakInMerge.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    /// <summary>
    /// Holds no results of its own: apart from the two threshold fields, its only state is the
    /// trace and the reference event, and every method reads and mutates the trace's event lists in
    /// place.
    /// </summary>
    public class MergeDetector
    {
        /// <summary>
        /// Null until assigned. FindMerge and FindIsolatePeakInMerge throw
        /// InvalidOperationException while it is null; the other public methods dereference it
        /// without a check.
        /// </summary>
        private SinglePulseTrace trace = null;
        public SinglePulseTrace Trace
        {
            get { return trace; }
            set { trace = value; }
        }
        /// <summary>
        /// Read only by ComputeReferenceEventWidth, which uses its Position to centre a ±2 search
        /// window and its Reflectance to derive the cut threshold.
        /// </summary>
        private PhysicalEvent referenceEvent;
        public PhysicalEvent ReferenceEvent
        {
            get { return referenceEvent; }
            set { referenceEvent = value; }
        }
        /// <summary>
        /// Multiplier applied to the corrected noise level when the minimum rise for a merged peak
        /// is built: 0.05 + 1 × noise.
        /// </summary>
        private double SigmaNoiseRMSRefl = 1;
        /// <summary>
        /// Ceiling on that minimum rise. With a corrected noise of 4, for example, 0.05 + 4 = 4.05
        /// is capped to 3.
        /// </summary>
        private double EndofAnalysisReflectanceThresholddB = 3;

        public MergeDetector()
        {
        }

        /// <summary>
        /// Analyses every reflective event with a position strictly greater than 0, so an event
        /// located exactly at 0 is skipped.
        /// </summary>
        public void FindMerge()
        {
            FindMerge(0);
        }
        public void FindMerge(double firstPointPosition)
        {
            // Checked up front so that the loop below does not fail on a missing trace.
            if (null == trace)
            {
                throw(new InvalidOperationException("trace is null."));
            }

            // for each reflectance physical event
            foreach (PhysicalEvent physicalEvent in trace.PhysicalEvents)
            {
                // Uses a strict comparison, so an event lying exactly at firstPointPosition is not
                // analysed. FindMergeOnEvent clears and rebuilds the sub-events of each event it
                // is given.
                if ((physicalEvent.Type == EventType.Reflection) && (physicalEvent.Position > firstPointPosition))
                {
                    FindMergeOnEvent(physicalEvent);
                }
            }
        }

        /// <summary>
        /// For each event, RemoveLowReflectiveEvent decides whether it should go; that call also
        /// prunes the sub-events of reflective events that are kept. When an event is judged
        /// removable, the neighbouring events' sub-cursors are first stretched into the gap it
        /// leaves, and only then is the event itself removed.
        /// </summary>
        public void RemoveLowReflectiveEvents(double peakTopeakThreshold, double distanceThreshold)
        {
            // Upper bound, in trace position units, on how far a neighbour's sub-cursor may be
            // pushed.
            double maxCursorRange = 5000;
            for (int physicalEventIndex = 0; physicalEventIndex < trace.PhysicalEvents.Count; physicalEventIndex++)
            {
                PhysicalEvent physicalEvent = trace.PhysicalEvents[physicalEventIndex];
                if (RemoveLowReflectiveEvent(physicalEvent, peakTopeakThreshold, distanceThreshold))
                {
                    PhysicalEvent previousEvent = null;
                    PhysicalEvent nextEvent = null;
                    // Defaults used when there is no neighbour on a side: the first and last
                    // raw-sample positions of the trace.
                    double previousEndingPosition = trace.ConvertSampleIndexToPosition(0);
                    double nextStartingPosition = trace.ConvertSampleIndexToPosition(trace.RawSamples.Length - 1);

                    if (physicalEventIndex > 0)
                    {
                        previousEvent = trace.PhysicalEvents[physicalEventIndex - 1];
                        previousEndingPosition = trace.ConvertSampleIndexToPosition(previousEvent.CursorBIndex);
                    }
                    if (physicalEventIndex < trace.PhysicalEvents.Count - 1)
                    {
                        nextEvent = trace.PhysicalEvents[physicalEventIndex + 1];
                        nextStartingPosition = trace.ConvertSampleIndexToPosition(nextEvent.CursorAIndex);
                    }

                    // SUBCURSOR MODIFICATIONS
                    double availableToBeFound = nextStartingPosition - previousEndingPosition;
                    if (null != previousEvent)
                    {
                        int newIndex = previousEvent.CursorBIndex +
                            trace.ConvertPositionToSampleIndex(Math.Min(availableToBeFound, maxCursorRange));
                        previousEvent.SubCursorBIndex = newIndex;
                        previousEvent.SubCursorB = trace.ConvertSampleIndexToPosition(newIndex);
                    }
                    if (null != nextEvent)
                    {
                        int newIndex = nextEvent.CursorAIndex -
                            trace.ConvertPositionToSampleIndex(Math.Min(availableToBeFound, maxCursorRange));
                        nextEvent.SubCursorAIndex = newIndex;
                        nextEvent.SubCursorA = trace.ConvertSampleIndexToPosition(newIndex);
                    }
                    // END SUBCURSOR MODIFICATIONS

                    if ((physicalEvent.Status & EventStatus.HasLaunchLevelProblem)!=EventStatus.HasLaunchLevelProblem)
                    {
                        // The following event slides into this index, and the decrement makes the
                        // loop examine it next instead of skipping it.
                        trace.PhysicalEvents.RemoveAt(physicalEventIndex);
                        physicalEventIndex--;
                        
                    }
                }
            }
        }

        /// <summary>
        /// Only reflective events are tested; any other type returns false untouched. localMax0 is
        /// the highest raw level from distanceThreshold before CursorA up to CursorAIndex, and
        /// localMax1 is the highest level inside the event. Both are scaled by RawSamplesFactor.
        /// For example, with localMax0 = 20, localMax1 = 15 and a threshold of 3, the difference 5
        /// &gt; 3 marks the event for removal.
        /// </summary>
        private bool RemoveLowReflectiveEvent(PhysicalEvent physicalEvent, double peakTopeakThreshold, double distanceThreshold)
        {
            bool removed = false;
            if (physicalEvent.Type == EventType.Reflection)
            {
                int cursorAIndex = trace.ConvertPositionToSampleIndex(physicalEvent.CursorA - distanceThreshold);
                // Clamps the look-back window so it does not start before the first sample when
                // the event is close to the trace start.
                if (cursorAIndex < 0)
                {
                    cursorAIndex = 0;
                }
                double localMax0 = DspTools.Max(trace.RawSamples, cursorAIndex, physicalEvent.CursorAIndex) / trace.RawSamplesFactor;
                double localMax1 = DspTools.Max(trace.RawSamples, physicalEvent.CursorAIndex, physicalEvent.CursorBIndex) / trace.RawSamplesFactor;

                if (localMax0 - localMax1 > peakTopeakThreshold)
                {
                    removed = true;
                }
                else
                {
                    // remove all low reflective subevents
                    for (int sIndex = physicalEvent.SubEvents.Count - 1; sIndex >= 0; sIndex--)
                    {
                        SubEvent subEvent = physicalEvent.SubEvents[sIndex];
                        double heightDifferenceToPeakRefelction = localMax1 -
                            (trace.RawSamples[subEvent.PeakPositionIndex] / trace.RawSamplesFactor);
                        if (heightDifferenceToPeakRefelction > peakTopeakThreshold)
                        {
                            physicalEvent.SubEvents.Remove(subEvent);
                        }
                    }

                    // A list holding a single sub-event describes no merge, so it is emptied. The
                    // same rule is applied after every other edit of sub-event lists in this
                    // class.
                    if (physicalEvent.SubEvents.Count == 1)
                    {
                        physicalEvent.SubEvents.Clear();
                    }
                }
            }
            return removed;
        }

        /// <summary>
        /// Same as the overload below, with the analysis starting at position 0.
        /// </summary>
        public void DetectMergedInIsolatedPeak(double peakWidthThreshold, double searchZone, double referencePeakPosition)
        {
            DetectMergedInIsolatedPeak(peakWidthThreshold, searchZone, referencePeakPosition, 0);
        }
        /// <summary>
        /// First measures the half-maximum width of the reference peak, searched within
        /// referencePeakPosition ± searchZone. Then, for each unsaturated reflective event at or
        /// after firstPointPositionToAnalyze, any width in excess of the reference by more than
        /// peakWidthThreshold is taken as a hidden second peak. That peak is inserted as a
        /// sub-event shifted by the excess.
        /// </summary>
        public void DetectMergedInIsolatedPeak(double peakWidthThreshold, double searchZone, double referencePeakPosition,
            double firstPointPositionToAnalyze)
        {
            // Compute the cuts index for peak width measurments
            int distanceFactor = trace.ConvertPositionToSampleIndex(0.65) - trace.ConvertPositionToSampleIndex(0);
            int measureStartIndex = trace.ConvertPositionToSampleIndex(referencePeakPosition - searchZone);
            int measureStopIndex = trace.ConvertPositionToSampleIndex(referencePeakPosition + searchZone);

            // Compute the reference width
            double referenceWidth = MeasurePeakWidthOnRawData(measureStartIndex, measureStopIndex, 0.6);

            // Distance between two consecutive samples
            double sampleSpacing = trace.ConvertSampleIndexToPosition(2) - trace.ConvertSampleIndexToPosition(1);

            for (int eventIndex = 0; eventIndex < trace.PhysicalEvents.Count; eventIndex++)
            {
                PhysicalEvent physicalEvent = trace.PhysicalEvents[eventIndex];
                if ((physicalEvent.Type == EventType.Reflection) && ((physicalEvent.Status & EventStatus.Saturated) != EventStatus.Saturated)
                    && (physicalEvent.Position >= firstPointPositionToAnalyze))
                {
                    if (physicalEvent.SubEvents.Count > 0)
                    {
                        for (int subEventIndex = 0; subEventIndex < physicalEvent.SubEvents.Count; subEventIndex++)
                        {
                            SubEvent subEvent = physicalEvent.SubEvents[subEventIndex];
                            double currentWidth;
                            // Each sub-event is measured up to the start of the next one, which
                            // keeps adjacent peaks out of the same window.
                            if (subEventIndex < physicalEvent.SubEvents.Count - 1)
                            {
                                currentWidth = MeasurePeakWidthOnRawData(subEvent.PositionIndex, physicalEvent.SubEvents[subEventIndex + 1].PositionIndex, 0.0);
                            }
                            else
                            {
                                currentWidth = MeasurePeakWidthOnRawData(subEvent.PositionIndex, subEvent.PositionIndex + distanceFactor, 0.0);
                            }

                            // NaN means a half-maximum crossing was missing on one side, so no
                            // width is available for this sub-event.
                            if (!double.IsNaN(currentWidth))
                            {
                                double widthDifference = currentWidth - referenceWidth;
                                if (widthDifference > peakWidthThreshold)
                                {
                                    SubEvent newSubEvent = new SubEvent();
                                    newSubEvent.Position = subEvent.Position + widthDifference;
                                    newSubEvent.PositionIndex = subEvent.PositionIndex + (int)((widthDifference / sampleSpacing) + 0.5);
                                    newSubEvent.PeakPosition = subEvent.PeakPosition + widthDifference;
                                    newSubEvent.PeakPositionIndex = subEvent.PeakPositionIndex + (int)((widthDifference / sampleSpacing) + 0.5);

                                    // After the last sub-event, the new one is appended and the
                                    // loop ends at once, because the list has just grown.
                                    if (subEventIndex == physicalEvent.SubEvents.Count - 1)
                                    {
                                        physicalEvent.SubEvents.Add(newSubEvent);
                                        break;
                                    }
                                    else
                                    {
                                        // The inserted sub-event is skipped by the extra
                                        // increment, so it is not measured again in this pass.
                                        physicalEvent.SubEvents.Insert(subEventIndex + 1, newSubEvent);
                                        subEventIndex++;
                                    }
                                }
                            }
                        }
                    }
                    else if ((physicalEvent.Type == EventType.Reflection) && ((physicalEvent.Status & EventStatus.Saturated) != EventStatus.Saturated))
                    {
                        // The whole event, from CursorA to CursorB, is measured as one peak.
                        double currentWidth = MeasurePeakWidthOnRawData(physicalEvent.CursorAIndex, physicalEvent.CursorBIndex, 0.15);

                        double widthDifference = currentWidth - referenceWidth;

                        if (widthDifference > peakWidthThreshold)
                        {
                            // The first sub-event starts at the event start. Its peak is the
                            // highest raw sample between CursorAIndex and the position one
                            // reference width later.
                            SubEvent newSubEvent1 = new SubEvent();
                            newSubEvent1.Position = physicalEvent.Position;
                            newSubEvent1.PositionIndex = physicalEvent.CursorAIndex;

                            int newSubEventPeakIndex = trace.ConvertPositionToSampleIndex(physicalEvent.Position + referenceWidth);
                            newSubEvent1.PeakPositionIndex = DspTools.MaxIndex(trace.RawSamples, physicalEvent.CursorAIndex, newSubEventPeakIndex);
                            newSubEvent1.PeakPosition = trace.ConvertSampleIndexToPosition(newSubEvent1.PeakPositionIndex);
                            physicalEvent.SubEvents.Add(newSubEvent1);

                            // The second sub-event is a copy shifted by the excess width. Its peak
                            // is searched within one reference width after its own start.
                            SubEvent newSubEvent2 = newSubEvent1.Clone() as SubEvent;

                            newSubEvent2.Position = newSubEvent1.Position + widthDifference;
                            newSubEvent2.PositionIndex = newSubEvent1.PositionIndex + (int)((widthDifference / sampleSpacing) + 0.5);

                            newSubEventPeakIndex = trace.ConvertPositionToSampleIndex(newSubEvent2.Position + referenceWidth);
                            newSubEvent2.PeakPositionIndex = DspTools.MaxIndex(trace.RawSamples, newSubEvent2.PositionIndex, newSubEventPeakIndex);
                            newSubEvent2.PeakPosition = trace.ConvertSampleIndexToPosition(newSubEvent2.PeakPositionIndex);

                            physicalEvent.SubEvents.Add(newSubEvent2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the acquisition whose GainMode is 1 when there are several, otherwise the only
        /// one. It finds the maximum of the summed samples between the two cursors and walks left
        /// and right from it to the first half-maximum crossing, with linear interpolation on each
        /// side. Returns the full width in distance units, or NaN when either crossing is not found
        /// inside the window.
        /// </summary>
        private double MeasurePeakWidthOnRawData(int cursorAIndex, int cursorBIndex, double searchZoneInMeters)
        {
             // Get the higher gain summed data
            AcquisitionData ad = null;
            if (trace.AcquisitionDatas.Count > 1)
            {
                // Get the highest gain
                foreach (AcquisitionData l_ad in trace.AcquisitionDatas)
                {
                    if (l_ad.GainMode == 1)
                    {
                        ad = l_ad;
                       break;
                    }
                }
            }
            else
            {
                ad = trace.AcquisitionDatas[0];
            }

            // Compute the correction factor to apply to the search zone in meters
            double distanceFactor = PhysicalFiberCharacteristics.InvariantFiber.ConvertTimeOfFlightToDistance(ad.DeltaT);

            // Raw indices are mapped onto summed indices by adding the length difference. For
            // example, with 12000 summed and 10000 raw samples, raw index 500 is read at summed
            // index 2500.
            int summedRawDelta = ad.SummedSamples.Length - trace.RawSamples.Length;
            int searchCursorA = cursorAIndex + summedRawDelta;
            int searchCursorB = cursorBIndex + summedRawDelta;
            int searchZoneSampleIndex = (int)Math.Round(PhysicalFiberCharacteristics.InvariantFiber.ConvertDistanceToTimeOfFlight(searchZoneInMeters) / ad.DeltaT);

            // First compute the peak max
            double peakMax = DspTools.Max(ad.SummedSamples,
                 searchCursorA,
                searchCursorB);

            // Find the peak max index
            int peakMaxIndex = DspTools.MaxIndex(ad.SummedSamples,
                searchCursorA,
                searchCursorB);

            // Compute the references: Max and Half Max
            double halfmax = 0.5 * peakMax;

            // Now search the cursor at left
            double cursorAPosAtLeft = double.NaN;
            // Looks for i where sample i is at or below half-max and sample i+1 is above it. For
            // example, with the peak at 100, half-max 5, s[97] = 4 and s[98] = 6: rho =
            // (5−4)/(6−4) = 0.5, so the left half-width is 100 − 97 − 0.5 = 2.5 samples.
            for (int i = peakMaxIndex; i >= searchCursorA; i--)
            {
                // Get the first trace point below the half max
                if (ad.SummedSamples[i] <= halfmax && ad.SummedSamples[i + 1] > halfmax)
                {
                    // Compute a linear interpolation
                    double rho = (halfmax - ad.SummedSamples[i]) / (ad.SummedSamples[i + 1] - ad.SummedSamples[i]);
                    cursorAPosAtLeft = (peakMaxIndex - i - rho) * distanceFactor;
                    break;
                }
            }

            // Check if everything goes well. If not, exit by returning NaN
            if (double.IsNaN(cursorAPosAtLeft))
            {
                return double.NaN;
            }

            // Now search the cursor at right
            double cursorBPosAtRight = double.NaN;
            // Mirror of the left search. For example, with s[103] = 6 and s[104] = 4: rho =
            // (5−6)/(4−6) = 0.5, so the right half-width is 104 − 1 − 100 + 0.5 = 3.5 samples.
            // Together with the 2.5 above, this gives a width of 6 samples times distanceFactor.
            for (int i = peakMaxIndex; i <= searchCursorB; i++)
            {
                // Get the first trace point below the half max
                if (ad.SummedSamples[i] <= halfmax && ad.SummedSamples[i - 1] > halfmax)
                {
                    // Compute a linear interpolation
                    double rho = (halfmax - ad.SummedSamples[i - 1]) / (ad.SummedSamples[i] - ad.SummedSamples[i - 1]);
                    cursorBPosAtRight = (double)(i - 1 - peakMaxIndex + rho) * distanceFactor;
                    break;
                }
            }

            // Check if everything goes well. If not, exit by returning NaN
            if (double.IsNaN(cursorBPosAtRight))
            {
                return double.NaN;
            }

            // Compute the width and return it
            double width = cursorAPosAtLeft + cursorBPosAtRight;
            return width; 
        }

        /// <summary>
        /// Returns the noise part of the level at index, in the 5·log10 scale the samples use. A
        /// level at or below RmsNoise returns RmsNoise itself. Otherwise the result is 5·log10(1 +
        /// noise/measure), so the higher the signal rises above the noise, the smaller the value.
        /// </summary>
        private double GetNoiseLevelAtIndexdB(int index)
        {
            // Get the noise level in the same unit as the measurement
            double noiseLevel = trace.RmsNoise;

            // Get the measure level in the same unit as the measurement
            double measureLeveldB = trace.RawSamples[index] / trace.RawSamplesFactor;

            // Check whether the noise is negligible in regards to the observed peak 
            if (measureLeveldB <= noiseLevel)
            {
                return noiseLevel;
            }

            // Compute the real mesure without the noise contribution (approx. mathematical correction)
            double measureInCurrentRbsUnit = Math.Pow(10, measureLeveldB / 5);
            double noiseInCurrentRbsUnit = Math.Pow(10, noiseLevel / 5);

            // Example: a measure of 20 and a noise of 10 give 10^4 and 10^2, so 5·log10(1.01) ≈
            // 0.0216. The Min below only changes the result when RmsNoise is smaller than this
            // value.
            double correctedNoiseLeveldB = 5 * Math.Log10(1.0 + (noiseInCurrentRbsUnit / measureInCurrentRbsUnit));

            // Check the correction is lesser than the noise
            correctedNoiseLeveldB = Math.Min(noiseLevel, correctedNoiseLeveldB);
            
            return correctedNoiseLeveldB;
        }

        /// <summary>
        /// Clears the event's sub-events and returns early for short events. It then scans
        /// trace.Samples between the cursors for a fall followed by a rise, which marks the start
        /// of another reflection. For each accepted split, the segment from lastPos to currentPos
        /// becomes a sub-event, provided it passes the noise and mask tests. The remaining tail is
        /// tested after the loop, and a lone resulting sub-event is dropped.
        /// </summary>
        private void FindMergeOnEvent(PhysicalEvent physicalEvent)
        {
            // clear all subevents of type merge
            physicalEvent.SubEvents.Clear();

            // Find out the OTDR pulse width in units of trace index.
            int pulse = (int)Math.Ceiling(trace.Pulse / trace.SamplingPeriod);

            // Find out the physical event width in units of trace index.
            int eventWidth = physicalEvent.CursorBIndex - physicalEvent.CursorAIndex;
            

            // If the event is too short for merge detection, return.
            if (eventWidth < 1.5 * pulse)
            {
                return;                // Probably a contact event.
            }
            
            // Get the bandwidth of this current physical event.
            double bandwidth = trace.AcquisitionDataAtInjection.Bandwidth;

          
            // Set up the parameters for the dy/dx operator that will be used in
            // derivative computaion, which is defined by a width (in unit of trace index) and step (in unit of trace index).
            int width = pulse;
            // Integer division. For example, pulse = 10 gives step = 6 and step2 = 4; for pulses
            // of 4 samples or fewer, both are forced to 1 below.
            int step = Math.Max(1, (pulse + 2) / 2);
            int step2 = Math.Max(1, (pulse + 2) / 3);

            if (pulse <= 4)
            {
                step = 1;
                step2 = 1;
            }

            // Initialize data in the reflective physical event
            double[] samples = trace.Samples;

            // Initialize the smoothing level of the peak
            double curveLevel = Math.Max(physicalEvent.CurveLevel, trace.RmsNoise);

            // Initialize the position where reflectance begins.
            int lastPos = physicalEvent.CursorAIndex;

            // Initialize the position where reflectance ends
            int currentPos = physicalEvent.CursorBIndex;

            /* The code below tries to find merge peaks. While the scan position indicator pos continues its 
             * movement, the algorithm searches for local minima in data on which the dy/dx operator has been 
             * applied. When a local minimum is found, the algorithm tries to decide whether the local minima 
             * belongs to a new reflective peak.
             * 
             * To full faster searches, we use a loop with higher increment, and then slow down to verify each index 
             * navigated.
             */

            // Initialize the search boundary.
            int searchUpperBound_trend = physicalEvent.CursorBIndex - (step + step2);
            
            for (int pos = physicalEvent.CursorAIndex; pos < searchUpperBound_trend; pos++)
            {
                // Compute the trending minimum value.
                double trendingMin = samples[pos + step]- samples[pos + step + step2];

                // Only if it is a trending minimum value, we are interested in further tessting.
                if (trendingMin < 0)
                {
                    // Use a high resolution dy/dx operator that searches the minimum
                    // over width 'pulse'.
                    double d_dx = samples[pos] - samples[pos + step];

                    int l_step = step + width;
                    // Also compares against a point one step plus one pulse further back, when
                    // that index exists, and keeps whichever drop is larger.
                    if (pos > l_step)
                    {
                        double  d_dx_shifted = samples[pos - l_step] - samples[pos + step];
                        d_dx = Math.Max(d_dx_shifted, d_dx);
                    }

                    // Perform local test
                    if (d_dx > 0)
                    {
                        // Compute a centered dy/dx around this minimum
                        // to avoid triangle that may appear in anormal event
                        int width2 = step + step2 + 1;
                        // The minimum is searched over step + step2 + 1 samples from pos. The
                        // window is clamped to the event end only afterwards, for the maximum
                        // search that follows.
                        int idMin = DspTools.MinIndex(trace.RawSamples, pos, pos + width2);
                        double valMin = samples[idMin];
                        width2 = Math.Min(width2, physicalEvent.CursorBIndex - pos);

                        // Compute the peak of the merge new reflection
                        double valMax = DspTools.Max(samples, idMin, idMin + width2);

                        // Perform the merge peak test in step unit
                        double peak_valMin = valMax - valMin;

                        // Check whether there is a chance to detect the new event. The idea is 
                        // to propagate the result obtained in steps of 'step' to an increased
                        // local window of 'width' and to enforce the test.
                        double dydx = 0.05 + SigmaNoiseRMSRefl * GetNoiseLevelAtIndexdB(idMin);
                        dydx = Math.Min(dydx, EndofAnalysisReflectanceThresholddB);

                        if (peak_valMin > dydx)
                        {
                            // find the end of the previous peak starting from the backward span.
                            for (int i = pos; i < physicalEvent.CursorBIndex - step; i++)
                            {
                                // find the index of the min
                                currentPos = DspTools.MinIndex(trace.RawSamples, i, i + step + step2);
                                // find the index of the max
                                int idMax = DspTools.MaxIndex(trace.RawSamples, i, i + step + step2);
                                // checks the min is not shared by two peaks
                                if ((currentPos > i + step) || (step - step2 < 3))
                                {
                                    break;
                                }

                                // checks the two peaks are not merging so in this case,the shared minimum 
                                // is the first max!
                                if (idMax < i + 2 * step - 1)
                                {
                                    currentPos = idMax;
                                    break;
                                }
                            }

                            // the comment below probes for the end of the previous reflective shape.
                            // currentPos is pushed forward until the slope of the curve is negative 
                            // and decreasing.
                            while (currentPos < physicalEvent.CursorBIndex - step)
                            {
                                double dydx_backward = samples[currentPos] - samples[currentPos + step];
                                if (dydx_backward < 0)
                                {
                                    break;
                                }
                                currentPos++;
                            }
                            currentPos = Math.Min(currentPos, physicalEvent.CursorBIndex);
                            
                            // Compute the local maximum of the fresnel reflectance.
                            valMax = DspTools.Max(samples, lastPos, currentPos);
                            int locMaxIndex = DspTools.MaxIndex(samples, lastPos, currentPos);

                            // Compute the noise consistency test.
                            // For that, compute the average noise in 3 points around
                            // the local max index.

                            double siglocMax = 0;
                            // Averages up to three samples around the maximum; at either end of
                            // the array only two are available.
                            if (locMaxIndex == 0)
                            {
                                siglocMax = (samples[locMaxIndex] + samples[locMaxIndex + 1]) / 2;
                            }
                            else if (locMaxIndex == samples.Length - 1)
                            {
                                siglocMax = (samples[locMaxIndex - 1] + samples[locMaxIndex]) / 2;
                            }
                            else
                            {
                                siglocMax = (samples[locMaxIndex - 1] + samples[locMaxIndex] + samples[locMaxIndex + 1]) / 3;
                            }

                            // The averaged peak must stand more than 3 above RmsNoise.
                            if (siglocMax > trace.RmsNoise + 3)
                            {
                                double currCurveLevel = curveLevel;
                              
                                // Compute the current peak and verify yet again a
                                // large enough value above the curve.
                                double currentPeak = valMax - currCurveLevel;
                                // Segments that pass both height tests consume the scan up to
                                // currentPos, whether or not a sub-event is recorded for them.
                                if (currentPeak > dydx)
                                {
                                    // to remove the FP false detection at the end of analysis.
                                    bool eventFound = false;
                                    // The segment maximum is checked on the summed samples of the
                                    // first acquisition's gain mode. offsetIndex shifts a trace
                                    // index into that array by the acquisition's range start.
                                    TraceLayerForAnalysis traceLayer = new TraceLayerForAnalysis(trace as SinglePulseTrace);
                                    traceLayer.ChangeGainMode( trace.AcquisitionDatas[0].GainMode );
                                    int offsetIndex = traceLayer.AcquisitionData.ConvertTraceTimeToSampleIndex(
                                        traceLayer.AcquisitionData.RangeStart);

                                    int summedIndex = DspTools.MaxIndex(samples, lastPos, currentPos);
                                    int index = summedIndex + offsetIndex;
                                    // When the mask is set at the segment start, the maximum must
                                    // exceed the saturation-mask threshold.
                                    if (traceLayer.MaskVector[lastPos + offsetIndex])
                                    {
                                        if (traceLayer.AcquisitionData.SummedSamples[index] >
                                            traceLayer.SaturationMaskThresholdVector[index])
                                        {
                                            eventFound = true;
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise it must exceed 10 × (tailing error +
                                        // 10^(noise/5)). For example, a noise level of 5 and a
                                        // tailing error of 2 give 10 × (2 + 10) = 120.
                                        if (traceLayer.AcquisitionData.SummedSamples[index] > 10 *
                                            (traceLayer.TailingError[index] + Math.Pow(10,traceLayer.GetNoiseLevelAtIndex(summedIndex) / 5)))
                                        {
                                            eventFound = true;
                                        }
                                    }
                                    // finaly check if the fake event must be added
                                    if (eventFound)
                                    {
                                        // The sub-event spans from the segment start lastPos, and
                                        // its peak is the segment maximum.
                                        SubEvent subEvent = new SubEvent();
                                        subEvent.Type = EventType.Reflection;
                                        subEvent.PeakPositionIndex = DspTools.MaxIndex(samples, lastPos, currentPos);
                                        subEvent.PeakPosition = trace.ConvertSampleIndexToPosition(subEvent.PeakPositionIndex);
                                        subEvent.PeakLevel = valMax;
                                        subEvent.PositionIndex = lastPos;
                                        subEvent.Position = trace.ConvertSampleIndexToPosition(lastPos);
                                        subEvent.Type = EventType.Reflection;
                                        physicalEvent.SubEvents.Add(subEvent);
                                    }
                                    // Jumps at least pulse + 1 samples past pos, or to currentPos
                                    // if that is further; the loop increment then adds one more.
                                    // For example, pos 50, pulse 3 and currentPos 52 give 54, and
                                    // the next pass runs at 55.
                                    pos = Math.Max(pos + 1 + pulse, currentPos);
                                    lastPos = currentPos;
                                }
                            }
                        }
                    }
                }
            }

            // The tail from lastPos to CursorB is tested only when the loop moved lastPos, that
            // is, when at least one split was found.
            if (lastPos != physicalEvent.CursorAIndex)
            {
                int l_eventWidth = physicalEvent.CursorBIndex - lastPos;
                // Integer arithmetic. For example, pulse = 3 requires more than 2 samples and
                // pulse = 10 more than 6.
                if (l_eventWidth > Math.Max(1, pulse * 2 / 3))
                {
                    double valMax = DspTools.Max(samples, lastPos, physicalEvent.CursorBIndex);
                    int locMaxIndex = DspTools.MaxIndex(samples, lastPos, physicalEvent.CursorBIndex);
                    // The tail uses a margin of 4 above RmsNoise, its rise is measured from the
                    // sample at lastPos, and it is not checked against the acquisition masks.
                    if (valMax > trace.RmsNoise + 4)
                    {
                        double dydx = 0.05 + SigmaNoiseRMSRefl * GetNoiseLevelAtIndexdB(lastPos);
                        dydx = Math.Min(dydx, EndofAnalysisReflectanceThresholddB);

                        double currentPeak = valMax - samples[lastPos];
                        if (currentPeak > dydx)
                        {
                            double l_curveLevel = curveLevel;

                            // Compute the current peak and verify yet again a
                            // large enough value above the curve.
                            currentPeak = valMax - l_curveLevel;
                            if (currentPeak > dydx)
                            {
                                SubEvent subEvent = new SubEvent();
                                subEvent.Type = EventType.Reflection;
                                subEvent.PeakPositionIndex = DspTools.MaxIndex(samples, lastPos, physicalEvent.CursorBIndex);
                                subEvent.PeakPosition = trace.ConvertSampleIndexToPosition(subEvent.PeakPositionIndex);
                                subEvent.PeakLevel = valMax;
                                subEvent.PositionIndex = lastPos;
                                subEvent.Position = trace.ConvertSampleIndexToPosition(lastPos);
                            
                                physicalEvent.SubEvents.Add(subEvent);
                            }
                        }
                    }
                }
            }       

            // A single sub-event means no merge was found, so the event is left with none.
            if (physicalEvent.SubEvents.Count == 1)
            {
                physicalEvent.SubEvents.Clear();
            }
        }

        /// <summary>
        /// Uses the width of ReferenceEvent as the spacing limit. For each reflective event with
        /// several sub-events at or after firstPointPositionToAnalyze, it starts at the first
        /// sub-event whose PeakLevel exceeds RmsNoise + snr. At the first later peak that is both
        /// far enough from the one before it and above that level, the event is split: that
        /// sub-event and all after it move into a new event inserted directly after the source.
        /// </summary>
        internal void FindIsolatePeakInMerge(double snr, double firstPointPositionToAnalyze)
        {
            if (null == trace)
            {
                throw (new InvalidOperationException("trace is null."));
            }

            double cursorA;
            double cursorB;
            double maxPosition;

            // Can throw when the reference peak's SNR is too low, before any event is changed.
            ComputeReferenceEventWidth(out cursorA, out cursorB, out maxPosition);

            // For example, a reference spanning 2.0 gives a limit of 2.2 between peaks.
            double magicFactor = 1.1 * (cursorB - cursorA);

            // for each reflectance physical event
            for (int i = 0; i < trace.PhysicalEvents.Count; i++)
            {
                PhysicalEvent physicalEvent = trace.PhysicalEvents[i];
                if ((physicalEvent.Type == EventType.Reflection) && (physicalEvent.SubEvents.Count > 1) &&
                    (physicalEvent.Position >= firstPointPositionToAnalyze))
                {
                    double previousPeak = physicalEvent.SubEvents[0].PeakPosition;
                    int index = -1;
                    for (int j = 0; j < physicalEvent.SubEvents.Count; j++)
                    {
                        if (physicalEvent.SubEvents[j].PeakLevel > trace.RmsNoise + snr)
                        {
                            previousPeak = physicalEvent.SubEvents[j].PeakPosition;
                            index = j;
                            break;
                        }
                    }
                    // Nothing is split when no sub-event clears the level, or when only the last
                    // one does.
                    if ((index != physicalEvent.SubEvents.Count - 1) && (-1 != index))
                    {

                        for (int j = index + 1; j < physicalEvent.SubEvents.Count; j++)
                        {
                            SubEvent currentPeak = physicalEvent.SubEvents[ j ];
                            // The distance is taken from the previous sub-event's peak, which is
                            // updated on every pass whether that peak cleared the level or not.
                            if (currentPeak.PeakPosition - previousPeak > magicFactor &&
                                physicalEvent.SubEvents[ j ].PeakLevel > trace.RmsNoise + snr)
                            {
                                // The new event is inserted at i + 1, so the outer loop visits it
                                // next and may split it again.
                                PhysicalEvent newPhysicalEvent = new PhysicalEvent();
                                newPhysicalEvent.Type = EventType.Reflection;

                                for (int k = j; k < physicalEvent.SubEvents.Count; k++)
                                {
                                    newPhysicalEvent.SubEvents.Add(physicalEvent.SubEvents[k]);
                                }
                                // Places CursorA before the new peak by twice the reference's rise
                                // from cursorA to its maximum. For example, with maxPosition 100.3
                                // and cursorA 100.0, the new CursorA is the peak minus 0.6.
                                newPhysicalEvent.CursorA = currentPeak.PeakPosition - 2.0 * (maxPosition - cursorA);
                                newPhysicalEvent.CursorAIndex = trace.ConvertPositionToSampleIndex(newPhysicalEvent.CursorA);
                                newPhysicalEvent.CursorB = physicalEvent.CursorB;
                                newPhysicalEvent.CursorBIndex = physicalEvent.CursorBIndex;
                                newPhysicalEvent.Position = newPhysicalEvent.CursorA;
                                // Starts at negative infinity so that the first sub-event's level
                                // always replaces it.
                                newPhysicalEvent.PeakLevel = double.NegativeInfinity;
                                foreach (SubEvent subEvent in newPhysicalEvent.SubEvents)
                                {
                                    newPhysicalEvent.PeakLevel = Math.Max(newPhysicalEvent.PeakLevel, subEvent.PeakLevel);
                                }
                                if (newPhysicalEvent.PeakLevel > trace.FresnelSaturationLevel)
                                {
                                    newPhysicalEvent.Status |= EventStatus.Saturated;
                                }
                                newPhysicalEvent.CurveLevel = physicalEvent.CurveLevel;
                                // Reflection height above the backscatter, using the curve level
                                // copied from the source event.
                                newPhysicalEvent.PeakReflectionToRbs = newPhysicalEvent.PeakLevel - 
                                    newPhysicalEvent.CurveLevel;

                                if (newPhysicalEvent.SubEvents.Count == 1)
                                {
                                    newPhysicalEvent.SubEvents.Clear();
                                }

                                if (i == trace.PhysicalEvents.Count - 1)
                                {
                                    trace.PhysicalEvents.Add(newPhysicalEvent);
                                }
                                else
                                {
                                    trace.PhysicalEvents.Insert(i + 1, newPhysicalEvent);
                                }

                                // The moved sub-events are now held by the new event's list;
                                // removing them here only shortens the source list.
                                while (physicalEvent.SubEvents.Count > j)
                                {
                                    physicalEvent.SubEvents.RemoveAt(j);
                                }
                                if (physicalEvent.SubEvents.Count == 1)
                                {
                                    physicalEvent.SubEvents.Clear();
                                }
                                
                                // The source event now ends where the new event starts, so the two
                                // events do not overlap.
                                physicalEvent.CursorB = newPhysicalEvent.CursorA;
                                physicalEvent.CursorBIndex = newPhysicalEvent.CursorAIndex;
                                break;
                            }
                            previousPeak = currentPeak.PeakPosition;
                        }
                    }
                }
            }
        }

        // Compute the real width of the reference event passe
        private void ComputeReferenceEventWidth(out double cursorA, out double cursorB, out double maxPosition)
        {
            // Uses the first fiber description and the first acquisition. It finds the reference
            // peak within ReferenceEvent.Position ± 2 and derives a cut level below that peak. The
            // peak is then walked outward until the trace drops to that level, going at most 1.5
            // distance units back and 4 forward. The first and last samples above the cut become
            // cursorA and cursorB.
            PhysicalFiberCharacteristics fiber = trace.PhysicalFiberCharacteristics[ 0 ];
            AcquisitionData ad = trace.AcquisitionDatas[ 0 ];
            int indexOffset = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(ad);  
            int sumedTraceLength = ad.SummedSamples.Length - indexOffset;

            // Compute the normalized RBS 
            double[] normalizedTrace = new double[ sumedTraceLength ];     
            // Scales the summed trace, without its first indexOffset samples, so that its maximum
            // reads 100.
            double normalizeFactor = DspTools.Max( ad.SummedSamples, indexOffset, indexOffset + sumedTraceLength - 1 ) / 100;
            for (int i = 0; i < normalizedTrace.Length; i++)
            {
                normalizedTrace[i] = ad.SummedSamples[i + indexOffset] / normalizeFactor;
            }

            // Compute the Peak Max position in the REPF searchout zone
            int peakMaxIndex;
            // Trace indices are used directly on normalizedTrace, which starts indexOffset samples
            // into the summed data.
            int measureStartIndex = trace.ConvertPositionToSampleIndex( referenceEvent.Position - 2.0 );
            int measureStopIndex = trace.ConvertPositionToSampleIndex( referenceEvent.Position + 2.0 );
            peakMaxIndex = DspTools.MaxIndex( normalizedTrace, measureStartIndex, measureStopIndex );
      
            maxPosition = trace.ConvertSampleIndexToPosition( peakMaxIndex );
      
            // Compute the peak max reflectance in the REPF searchout zone
            double peakMaxReflectance = normalizedTrace[ peakMaxIndex ] * normalizeFactor;

            // Compute noise threshold
            double rlBackgroundThreshold = fiber.Rbs;
            // Adds 10·log10 of the pulse width in nanoseconds to the fiber backscatter value. For
            // example, a 10 ns pulse adds 10.
            double noiseThreshold = rlBackgroundThreshold + 10.0 * Math.Log10( trace.Pulse / 1.0e-9 );
            double centerReflectance = ( referenceEvent.Reflectance - noiseThreshold + ad.FresnelCorrection ) / 2;
      

            // Compute the SNR (in Reflectance)
            double assumeSNR = 5.0 * Math.Log10( peakMaxReflectance / ad.UnfilteredRawDataRmsNoise ) - 5.0;
            if (assumeSNR < 6)
            {
                throw( new System.Exception( "The SNR of internal reflectance is too low" ) );
            }
            // The drop below the peak is the smallest of 10, centerReflectance − 1.5 and the SNR.
            double dydxthreshold = Math.Min( 10.0, centerReflectance - 1.5 );
            dydxthreshold = Math.Min( assumeSNR, dydxthreshold );
            // The cut level in normalized units is the peak lowered by dydxthreshold in the
            // 5·log10 scale. For example, a normalized peak of 100 and a threshold of 10 give 100
            // / 10^2 = 1.
            double truncStatThreshold = peakMaxReflectance / Math.Pow( 10.0, dydxthreshold / 5.0 ) / normalizeFactor;

            // Search the left and right cursorA index
            int searchStartSampleIndex = peakMaxIndex - 
                ( int )( fiber.ConvertDistanceToTimeOfFlight( 1.5 ) / ad.DeltaT );
            int searchStopSampleIndex = peakMaxIndex + 
                ( int )( fiber.ConvertDistanceToTimeOfFlight( 4 ) / ad.DeltaT );
            
            // Stops at the first sample at or below the cut, or at the search limit; the sample
            // after it is the first one inside the peak.
            int ix = peakMaxIndex;
            while ((ix > searchStartSampleIndex) && (normalizedTrace[ix] > truncStatThreshold)) ix--;
            int peakStartIndex = ix + 1;
        
            cursorA = trace.ConvertSampleIndexToPosition( peakStartIndex );

            ix = peakMaxIndex;
            while ((ix < searchStopSampleIndex) && (normalizedTrace[ix] > truncStatThreshold)) ix++;
            int peakEndIndex = ix - 1;

            cursorB =  trace.ConvertSampleIndexToPosition( peakEndIndex );
        }
    }
}
