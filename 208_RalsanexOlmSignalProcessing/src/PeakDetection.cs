/*
 * Scans a single pulse trace sample by sample for reflective peaks that rise clearly above a
 * noise-derived threshold, and records each peak as an event. For each peak found, the per-trace
 * scan builds a PhysicalEvent, narrows its cursors with AdjustPealLimits, and refines its position
 * with ComputeEventPositionFromPeak. It also wraps each event in an OlmPhysicalEvent whose
 * preceding fiber section runs from the previous peak to this one. The collection overload
 * analyses its trace this way and converts the chosen trace's events into a LinkElementCollection.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    public class PeakDetection
    {

        /// <summary>
        /// Delegates to the collection overload, so its count rules apply here too.
        /// </summary>
        public static LinkElementCollection FastPeakAnalysis(OlmMeasurement olmMeasurement)
        {
            return FastPeakAnalysis(olmMeasurement.SinglePulseTraces);
        }

        public static LinkElementCollection FastPeakAnalysis(SinglePulseTraceCollection singlePulseTraces)
        {

            // An empty collection raises ArgumentNullException and more than one trace raises
            // NotImplementedException, so the loop below runs on exactly one trace.
            if (singlePulseTraces.Count == 0)
            {
                throw new ArgumentNullException("singlePulseTraces");
            }

            if (singlePulseTraces.Count > 1)
            {
                throw new NotImplementedException();
            }
            
            List<double> thresholds = new List<double>();
            var physEvents = new MultiPulseAnalysisCollection();

            SinglePulseTrace trace = null;
            double wavelength = double.NaN;
            double pulsewidth = double.MaxValue;
            OlmPhysicalEventCollection foundEvents = null;

            // Every trace is analysed, but only the events of the trace with the smallest Pulse at
            // the first trace's wavelength are kept for conversion.
            foreach (var t in singlePulseTraces)
            {

                var eventCollection = FastPeakAnalysis(t);

                if (double.IsNaN(wavelength))
                {
                    wavelength = t.Wavelength;
                }

                if (wavelength == t.Wavelength && t.Pulse < pulsewidth)
                {
                    pulsewidth = t.Pulse;
                    trace = t;
                    foundEvents = eventCollection;
                }

            }

            return LinkElementCollectionTools.ConvertOlmEventCollectioToLinkElementCollection(foundEvents);
        }

        /// <summary>
        /// Keeps a running local minimum and maximum over the samples. A rise above the threshold
        /// opens a candidate peak, and a clear fall confirms it. The confirmed events go into both
        /// the returned collection and trace.PhysicalEvents.
        /// </summary>
        public static OlmPhysicalEventCollection FastPeakAnalysis(SinglePulseTrace trace)
        {

            OlmPhysicalEventCollection eventCollection = new OlmPhysicalEventCollection();

            // Samples are built from the first acquisition data only when missing; otherwise the
            // existing array is reused.
            if (trace.Samples == null)
            {
                OtdrAnalysisBridge.ConvertAcquisitionData(trace, trace.AcquisitionDatas[0]);
            }

            trace.EventTable.Clear();

            // samplingPeriod is the position step per sample, and localMaxSlewLength is the number
            // of samples that span 2 position units; e.g. a period of 0.5 gives 4.
            double samplingPeriod = trace.ConvertSampleIndexToPosition(1) - trace.ConvertSampleIndexToPosition(0);
            int localMaxSlewLength = (int)Math.Ceiling(2 / samplingPeriod);

            double threshold = double.NaN;

            double noiseFloor = DspTools.Mean(trace.Samples, localMaxSlewLength);
            bool peakFound = false;
            int localMin = 0;
            double localMinThreshold = 0;
            int localMaxIndex = 0;
            double localMaxThreshold = double.NaN;
            bool candidatePeakFound = false;
            int peakStartIndex = 0;
            int peakMaxIndex = 0;
            double peakStartLevel = double.NaN;

            PhysicalEvent minimumPeak = null;
            double previousLocation = 0;

            double[] samples = trace.Samples;

            double fiberLengthMargin = trace.RmsNoise;

            // Starts after one full averaging window, and stops one short of the end because
            // samples[i + 1] is read below.
            for (int i = localMaxSlewLength + 1; i < samples.Length - 1; i++)
            {

                // The local level is never taken below RmsNoise, and noiseFloor keeps the lowest
                // level seen so far, so the threshold can only fall as the scan advances.
                double localNoiseLevel = Math.Max(fiberLengthMargin, DspTools.Mean(samples, i - localMaxSlewLength + 1, i));

                if (localNoiseLevel < noiseFloor)
                {
                    noiseFloor = localNoiseLevel;
                }

                // Combines 8 times the RMS noise and the noise floor as powers on a 5·log10 scale;
                // with both at 0 this gives 5·log10(9) ≈ 4.77.
                threshold = 5 * Math.Log10(8 * Math.Pow(10, trace.RmsNoise / 5) + Math.Pow(10, noiseFloor / 5));


                // Detect max peak
                if (samples[i] >= samples[localMaxIndex])
                {
                    localMaxIndex = i;
                    localMaxThreshold = threshold;
                }
                else
                {

                    // This is the first falling sample after a local maximum. It either opens a
                    // candidate peak that starts at the last minimum, provided the maximum beat
                    // the threshold recorded with it, or it raises an open candidate's top. The
                    // minimum then restarts here.
                    if (i == localMaxIndex + 1)
                    {
                        if (candidatePeakFound)
                        {
                            if (samples[localMaxIndex] > samples[peakMaxIndex])
                            {
                                peakMaxIndex = localMaxIndex;
                            }
                        }
                        else if (samples[localMaxIndex] > localMaxThreshold)
                        {
                            peakStartIndex = localMin;
                            peakStartLevel = localMinThreshold;
                            peakMaxIndex = localMaxIndex;
                            candidatePeakFound = true;
                        }
                        localMin = i;
                        localMinThreshold = noiseFloor;
                    }


                    // Confirms a peak once the signal drops more than 1 below the maximum or the
                    // next sample reaches the threshold. peakFound stops the same rise from being
                    // confirmed twice.
                    if (candidatePeakFound && !peakFound && samples[localMaxIndex] > localMaxThreshold)
                    {
                        if ((samples[i] < samples[localMaxIndex] - 1) || (samples[i + 1] <= threshold))
                        {
                            // The maximum must exceed both the latest minimum and the candidate's
                            // start sample by more than 2.
                            if (samples[localMaxIndex] - samples[localMin] > 2 && samples[localMaxIndex] - samples[peakStartIndex] > 2)
                            {

                                peakFound = true;
                                candidatePeakFound = false;

                                PhysicalEvent pEvent = new PhysicalEvent();
                                pEvent.CursorAIndex = peakStartIndex;
                                // The right cursor is placed one pulse width in samples past the
                                // maximum, clamped to the last sample.
                                pEvent.CursorBIndex = Math.Min(samples.Length - 1, localMaxIndex + (int)Math.Ceiling(trace.PulseWidth / samplingPeriod));
                                pEvent.PeakLevel = samples[localMaxIndex];
                                pEvent.CurveLevel = localMinThreshold;
                                // Narrows both cursors toward the maximum before they are
                                // converted to positions.
                                AdjustPealLimits(pEvent, trace, localMaxIndex);

                                pEvent.CursorA = trace.ConvertSampleIndexToPosition(pEvent.CursorAIndex);
                                pEvent.CursorB = trace.ConvertSampleIndexToPosition(pEvent.CursorBIndex);

                                pEvent.Position = pEvent.CursorA;
                                pEvent.Loss = 0;
                                pEvent.Type = EventType.EmptyFiber;

                                MultiPulseEventAttribute attribute = new MultiPulseEventAttribute();
                                pEvent.Tag = attribute;
                                attribute.PeakPosition = trace.ConvertSampleIndexToPosition(localMaxIndex);
                                attribute.DetectionTrace = trace;
                                // Overwrites Position, set to CursorA just above, with the
                                // pulse-compensated centroid; the returned value is not needed.
                                ComputeEventPositionFromPeak(pEvent);

                                bool peakCharacterized = MultiPulseEventCharacterization.BuildPeakAttribute(attribute, trace, pEvent.CursorA, pEvent.CursorB, false);

                                // Among peaks whose left cursor lies within one pulse width of
                                // position zero, the one nearest zero is remembered for the status
                                // set after the loop.
                                if (Math.Abs(pEvent.CursorA) < trace.PulseWidth)
                                {
                                    if (minimumPeak == null || Math.Abs(pEvent.CursorA) < Math.Abs(minimumPeak.CursorA))
                                    {
                                        minimumPeak = pEvent;
                                    }
                                }

                                OlmPhysicalEvent olmEvent = new OlmPhysicalEvent();
                                olmEvent.PhysicalEvent = pEvent;
                                // The section runs from the previous confirmed peak's left cursor,
                                // or from 0 for the first peak, up to this peak's left cursor.
                                FiberSection prevoiusSection = new FiberSection();
                                prevoiusSection.Length = pEvent.CursorA - previousLocation;
                                prevoiusSection.Position = previousLocation;
                                olmEvent.PreviousFiberSection = prevoiusSection;
                                olmEvent.Wavelength = trace.Wavelength;
                                olmEvent.PositionTolerance = MultiPulseAnalysis.ComputeEventPositionTolerance(trace, pEvent);

                                eventCollection.Add(olmEvent);
                                trace.PhysicalEvents.Add(pEvent);

                                previousLocation = pEvent.CursorA;

                            }
                        }
                    }
                }

                // Tracks the running minimum. The first rise after a minimum resets the maximum
                // search there and allows a new peak to be confirmed.
                if (samples[i] < samples[localMin])
                {
                    localMin = i;
                    localMinThreshold = noiseFloor;
                }
                else if (i == localMin + 1)
                {

                    localMaxIndex = i;
                    localMaxThreshold = threshold;
                    peakFound = false;

                    // A lower dip inside an open candidate moves the candidate's start back to
                    // that dip.
                    if (candidatePeakFound && samples[localMin] < samples[peakStartIndex])
                    {
                        peakStartIndex = localMin;
                    }
                }
            }

            // Only the single peak nearest zero is marked PEAK_POWER_TOO_LOW, and only if one was
            // found within a pulse width of zero.
            if (minimumPeak != null)
            {
                minimumPeak.Status = EventStatus.PEAK_POWER_TOO_LOW;
            }

            return eventCollection;
        }

        private static void AdjustPealLimits(PhysicalEvent physEvent, SinglePulseTrace trace, int localMax)
        {
            int aIndex = localMax;

            // The cut level lies 10% of the way from the curve level to the peak; e.g. a peak of
            // 20 over a curve of 10 gives 11.
            double threshold = trace.Samples[localMax] * 0.1 + (physEvent.CurveLevel * 0.9);

            // Walks left from the maximum while samples stay at or above the cut, stopping at the
            // original left cursor. Walks right in the same way, stopping at the original right
            // cursor, so the span can only shrink.
            for (; aIndex > physEvent.CursorAIndex && (trace.Samples[aIndex]) >= threshold; aIndex--) ;

            physEvent.CursorAIndex = Math.Max(0, aIndex);

            aIndex = localMax;

            for (; aIndex < physEvent.CursorBIndex && (trace.Samples[aIndex]) > threshold; aIndex++) ;

            physEvent.CursorBIndex = aIndex;

        }

        /// <summary>
        /// Compensates for the pulse width.
        /// </summary>
        public static double ComputeEventPositionFromPeak(PhysicalEvent physEvent)
        {
            return ComputeEventPositionFromPeak(physEvent, 0.5);
        }

        public static double ComputeEventPositionFromPeak(PhysicalEvent physEvent, double topPeakFractionUsed)
        {

            // The fraction is clamped to 0.5–0.8, and NaN becomes 0.5.
            if (topPeakFractionUsed > 0.8)
            {
                topPeakFractionUsed = 0.8;
            }
            if (topPeakFractionUsed < 0.5 || double.IsNaN(topPeakFractionUsed))
            {
                topPeakFractionUsed = 0.5;
            }

            MultiPulseEventAttribute attr = physEvent.Tag as MultiPulseEventAttribute;
            SinglePulseTrace trace = attr.DetectionTrace;

            AcquisitionData acqData = trace.AcquisitionDatas[0];
            float[] samples = acqData.SummedSamples;

            // Works on the raw summed samples of the first acquisition. The offset maps trace
            // indices into that array and is removed again when the centroid is converted back to
            // a position.
            int offset = OtdrAnalysisBridge.ComputeTraceFirstSampleOffset(acqData);
            int aIndex = trace.ConvertPositionToSampleIndex(physEvent.CursorA) + offset;
            int bIndex = trace.ConvertPositionToSampleIndex(physEvent.CursorB) + offset;

            int maxIndex = DspTools.MaxIndex(samples, aIndex, bIndex); // make sure we get the maximum

            // The threshold is the highest of four values: the chosen fraction of the peak, the
            // raw RMS noise, and the minimum on each side of the maximum.
            double thresh = Math.Max(samples[maxIndex] * topPeakFractionUsed, acqData.HighBandwidthFilteredRawDataRmsNoise);

            double leftRms = DspTools.Min(samples, aIndex, maxIndex);
            thresh = Math.Max(thresh, leftRms);

            double rightRms = DspTools.Min(samples, maxIndex, bIndex);
            thresh = Math.Max(thresh, rightRms);

            // Compute the amplitude averaged position of the block of samples above the threshold
            double amplitudeSum = 0;
            double amplitudeTimes = 0;

            // Accumulates the contiguous run above the threshold on each side of the maximum. If
            // the maximum itself is below the threshold, both loops stop at once and 0/0 yields
            // NaN.
            for (int i = maxIndex; i >= aIndex && samples[i] >= thresh; i--)
            {
                double level = samples[i];
                amplitudeSum += level;
                amplitudeTimes += level * i;
            }
            for (int i = maxIndex + 1; i <= bIndex && samples[i] >= thresh; i++)
            {
                double level = samples[i];
                amplitudeSum += level;
                amplitudeTimes += level * i;
            }

            // This is an amplitude-weighted centroid; e.g. raw samples 2, 4 and 2 at indices
            // 100–102 give index 101.
            double weightedAvgIndex = amplitudeTimes / amplitudeSum;

            double samplingPeriod = trace.ConvertSampleIndexToPosition(1) - trace.ConvertSampleIndexToPosition(0);
            double weightedAvgPosition = trace.ConvertSampleIndexToPosition(0) + (weightedAvgIndex - offset) * samplingPeriod;
            // Subtracts one pulse width from the centroid position to compensate for the pulse;
            // the result is stored on the event and also returned.
            physEvent.Position = weightedAvgPosition - trace.PulseWidth;
            return physEvent.Position;

        }
    }

}
