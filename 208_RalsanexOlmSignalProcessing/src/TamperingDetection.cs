using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Compares pairs of traces on the measurement at the same wavelength over the section just
    /// before each link event. A clear level drop on one trace is reported as a disconnection.
    /// </summary>
    public class TamperingDetection
    {
        private OlmMeasurement measurement;

        public OlmMeasurement Measurement
        {
            get { return measurement; }
            set { measurement = value; }
        }

        private SinglePulseTrace refTrace;
        private SinglePulseTrace testTrace;

        private double zoneStart;
        private double zoneEnd;

        private double refCurveLevel;
        private double curveLevel;

        public TamperingDetection(OlmMeasurement measurement)
        {
            this.measurement = measurement;
        }

        /**
         *  Check for disconnection.
         * 
         *  Compare each trace with all subsequent traces at the same wavelength.
        */
        public TamperingStatus CheckDisconnection()
        {
            TamperingStatus result = TamperingStatus.Ok;
            bool stop = false;

            // The flags are indexed in the same order as SinglePulseTraces and stay false until a
            // fit outside the noise succeeds.
            bool[] traceAnalyzed = new bool[measurement.SinglePulseTraces.Count];

            // Check all traces, stop as soon as we find a disconnection
            for (int i = 0; i < measurement.SinglePulseTraces.Count; i++)
            {
                // The stop flag is set once a disconnection is found, and it unwinds every nested
                // loop.
                if (stop) break;

                if (!traceAnalyzed[i])
                {
                    refTrace = measurement.SinglePulseTraces[i];
                    // don't analyze the launch fiber trace.. as we don't care if it has been disconnected.
                    if (refTrace.AcquisitionOffset > 0) continue;
                    // The raw samples are filled from the first acquisition only when they are
                    // missing. Later steps read Samples and fit on this trace.
                    if ((refTrace.RawSamples == null) && (refTrace.AcquisitionDatas.Count > 0))
                    {
                        OtdrAnalysisBridge.ConvertAcquisitionData(refTrace, refTrace.AcquisitionDatas[0]);
                    }

                    // compare with all other traces
                    for (int k = i + 1; k < measurement.SinglePulseTraces.Count; k++)
                    {
                        if (stop) break;

                        if (!traceAnalyzed[k])
                        {
                            testTrace = measurement.SinglePulseTraces[k];

                            // make sure these traces can be compared
                            if (testTrace == refTrace) continue;
                            // Only traces at the same wavelength are compared, within a small
                            // tolerance for floating point values.
                            if (Math.Abs(testTrace.Wavelength - refTrace.Wavelength) > 1e-9) continue;
                            // when pulse width is very different, the dynamic range is not the same and
                            //  we could be comparing blender pulse with something else
                            if (refTrace.Pulse / testTrace.Pulse > 50) continue;
                            if (testTrace.Pulse / refTrace.Pulse > 50) continue;
                            // don't compare to the long fiber pulse.. this will save some time
                            if (testTrace.AcquisitionOffset > 0) continue;
                            if ((testTrace.RawSamples == null) && (testTrace.AcquisitionDatas.Count > 0))
                            {
                                OtdrAnalysisBridge.ConvertAcquisitionData(testTrace, testTrace.AcquisitionDatas[0]);
                            }

                            double lastEventPosition = 0;
                            bool foundNoiseEvent = false;
                            // disconnection happens typically right after a patchcord
                            foreach (LinkElement linkElement in measurement.LinkElements)
                            {
                                // The levels are reset for every event so that a value from an
                                // earlier event is never compared.
                                refCurveLevel = double.NaN;
                                curveLevel = double.NaN;

                                if (stop) break;
                                if (foundNoiseEvent) break;

                                OlmPhysicalEvent olmPhysicalEvent = linkElement.PhysicalEvents.FindByWavelength(
                                    refTrace.Wavelength);
                                if (olmPhysicalEvent != null)
                                {
                                    // stop after a strongly reflective or high-loss event
                                    foundNoiseEvent =
                                        ((olmPhysicalEvent.PhysicalEvent.Reflectance > -30)
                                        || ((olmPhysicalEvent.PhysicalEvent.Loss > 15)));

                                    // as it is likely that the disconnection is located after a reflective event, it makes sense
                                    // to determine the portion of the trace where LSA is appropriate taking this event into account
                                    // as well as the previous event.
                                    double eventPositionInMeasurement = linkElement.Position + measurement.LaunchFiberLength;
                                    // Events within 0.5 of the measurement start give no zone.
                                    // They also leave lastEventPosition unchanged, so the next
                                    // zone is measured from the last accepted event.
                                    if (eventPositionInMeasurement > 0.5)
                                    {
                                        // beginning of zone: after pulse width
                                        zoneStart = lastEventPosition + 3 * Math.Max(testTrace.PulseWidth, refTrace.PulseWidth);

                                        // end of zone: before this next event
                                        zoneEnd = eventPositionInMeasurement - Math.Max(testTrace.PulseWidth * 0.1, refTrace.PulseWidth * 0.1);

                                        // adjust start and end of zone according to prev/next event
                                        if ((olmPhysicalEvent.MultiPulseData != null)
                                            && (olmPhysicalEvent.MultiPulseData.PreviousRbs != null))
                                        {
                                            zoneStart = Math.Max(zoneStart, olmPhysicalEvent.MultiPulseData.PreviousRbs.StartPosition);
                                            zoneEnd = Math.Min(zoneEnd, olmPhysicalEvent.MultiPulseData.PreviousRbs.EndPosition);
                                        }

                                        // don't go outside zone
                                        zoneStart = Math.Max(zoneStart, Math.Max(refTrace.ConvertSampleIndexToPosition(0), testTrace.ConvertSampleIndexToPosition(0)));
                                        zoneEnd = Math.Min(zoneEnd, Math.Min(
                                            refTrace.ConvertSampleIndexToPosition(refTrace.Samples.Length - 1),
                                            testTrace.ConvertSampleIndexToPosition(testTrace.Samples.Length - 1)));

                                        // limit zone length
                                        zoneStart = Math.Max(zoneStart, zoneEnd - 2 * Math.Max(testTrace.PulseWidth, refTrace.PulseWidth));

                                        lastEventPosition = eventPositionInMeasurement;

                                        // lastEventPosition has already moved forward, so an empty
                                        // zone skips this event without losing the start for the
                                        // next one.
                                        if ((zoneStart > zoneEnd)) continue;

                                        // determine adaptation curves for both traces
                                        RbsLsa lsa = new RbsLsa();
                                        lsa.Fit(zoneStart, zoneEnd, refTrace);
                                        // A zero mean marks a trace that has no usable data in the
                                        // zone. In that case neither level is compared.
                                        if (lsa.Mean != 0)  // avoid invalid traces
                                        {
                                            refCurveLevel = lsa.ValueFit(zoneEnd);

                                            // Marking a trace as analyzed also removes it from
                                            // later comparisons, both as a reference and as a test
                                            // trace.
                                            if (!lsa.IsInNoise)
                                                // consider trace analyzed there is data to fit in adaptation curve
                                                traceAnalyzed[i] = true;

                                            lsa = new RbsLsa();
                                            lsa.Fit(zoneStart, zoneEnd, testTrace);
                                            if (lsa.Mean != 0)  // avoid invalid traces
                                            {
                                                curveLevel = lsa.ValueFit(zoneEnd);
                                                if (!lsa.IsInNoise)
                                                    // consider trace analyzed there is data to fit in adaptation curve
                                                    traceAnalyzed[k] = true;

                                                // if current trace adaptation curve is lower than latest trace adaptation curve, then do:
                                                if ((refCurveLevel < (curveLevel - 3))
                                                    && (refCurveLevel < (refTrace.SaturationLevel))
                                                         && (curveLevel > (testTrace.RmsNoise + 0.5))
                                                        && (curveLevel > (refTrace.RmsNoise + 5)))
                                                {
                                                    result = TamperingStatus.DisconnectionDetected;
                                                    stop = true;
                                                    break;
                                                }
                                                else if ((curveLevel < (refCurveLevel - 3))
                                                    && (curveLevel < (testTrace.SaturationLevel))
                                                        && (refCurveLevel > (refTrace.RmsNoise + 0.5))
                                                        && (refCurveLevel > (testTrace.RmsNoise + 5)))
                                                {
                                                    result = TamperingStatus.DisconnectionDetected;
                                                    stop = true;
                                                    break;
                                                }

                                                // for performance, we can stop analyzing events after 10km
                                                if (linkElement.Position > 10) break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (result != TamperingStatus.DisconnectionDetected) // no disconnection yet
            {
                // check that all traces have been analyzed. Otherwise, maybe a shorter trace is interesting
                int numAnalyzedTraces = 0;
                int totalNumTraces = 0;
                for (int i = 0; i < measurement.SinglePulseTraces.Count; i++)
                {
                    if (OlmMeasurement.IsTraceFinalAnalysis(measurement.SinglePulseTraces[i]))
                    {
                        totalNumTraces++;
                        if (!traceAnalyzed[i])
                        {
                            numAnalyzedTraces++;
                        }
                    }
                }
                // numAnalyzedTraces counts final-analysis traces that were never marked analyzed,
                // so Unknown is reported only when not one of them could be judged. With no
                // final-analysis traces both counts stay 0 and the result is also Unknown.
                if (numAnalyzedTraces == totalNumTraces)
                    result = TamperingStatus.Unknown;
            }

            return result;
        }

        /// <summary>
        /// If zoneStart falls inside an event's cursor span, it is moved to one sample past
        /// CursorB. Only the first matching event is used.
        /// </summary>
        private double AdjustZoneStart(double zoneStart, SinglePulseTrace trace)
        {
            foreach (PhysicalEvent physicalEvent in trace.PhysicalEvents)
            {
                if ((physicalEvent.CursorA < zoneStart)
                    && (physicalEvent.CursorB > zoneStart))
                {
                    zoneStart = physicalEvent.CursorB +
                        (+trace.ConvertSampleIndexToPosition(1) - trace.ConvertSampleIndexToPosition(0));
                    break;
                }
            }

            return zoneStart;
        }

        /// <summary>
        /// If zoneEnd falls inside an event's cursor span, it is moved to one sample before
        /// CursorA. Only the first matching event is used.
        /// </summary>
        private double AdjustZoneEnd(double zoneEnd, SinglePulseTrace trace)
        {
            foreach (PhysicalEvent physicalEvent in trace.PhysicalEvents)
            {
                if ((physicalEvent.CursorA < zoneEnd)
                    && (physicalEvent.CursorB > zoneEnd))
                {
                    zoneEnd = physicalEvent.CursorA -
                        (+trace.ConvertSampleIndexToPosition(1) - trace.ConvertSampleIndexToPosition(0));
                    break;
                }
            }

            return zoneEnd;
        }

        public enum TamperingStatus
        {
            Unknown,
            Ok,
            DisconnectionDetected
        }
    }
}
