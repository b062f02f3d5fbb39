/*
 * Runs OTDR event analysis on a single-pulse trace and rebuilds the trace's event table. Analyse
 * detects events on a separate working layer, gives each event sub-cursors, levels, reflectance
 * and loss, and moves the launch-level event to the sample set by a negative pulse sampling delay.
 * It then writes the event table back as physical events alternating with fiber sections and
 * recomputes span loss, length and ORL. The edit methods (insert, modify, delete, set spans)
 * delegate to an EventManager built over the same trace and TraceMeasurements, then refresh
 * positions and span values. Static helpers compute zoom windows for one-way and bidirectional
 * views, and position and delay tolerances. A trace must be assigned first, because it creates the
 * shared measurement and manager objects.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Kernos;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Gets a trace with OTDR events, analyzes the OTDR events and adjusts the 
    /// positions based on the optical line monitoring measurements.
    /// </summary>
    public class EventAnalysis
    {
        /// <summary>
        /// Read once per type; Analyse writes it into the trace's software versions and builds the
        /// AnalysisVersion string from its name and file version.
        /// </summary>
        private static readonly AssemblyInformation assemblyInformation = OlmAnalysis.GetAssemblyInformation(typeof(EventAnalysis).Assembly);

        /// <summary>
        /// Stays null until a trace is assigned through the constructor or the Trace property. The
        /// EventMatchingTolerance getter checks for this, but the edit methods and the tolerance
        /// setter use it directly.
        /// </summary>
        private EventManager eventManager;
        /// <summary>
        /// Least-squares fitter shared by RecalculateValues and InjectionFirstConnector. Each
        /// caller runs Fit right before it reads ValueFit, so one event's fit is never read for
        /// another event.
        /// </summary>
        private readonly Lsa lsa = new Lsa();
        /// <summary>
        /// Rebuilt whenever the trace changes. The same instance is handed to EventManager and
        /// DetectEvents, so all of them measure the same trace.
        /// </summary>
        private TraceMeasurements traceMeasurements;
        private bool keepSpanStart;
        /// <summary>
        /// Defaults differ: span loss counts the span start event's loss (true) but leaves out the
        /// span end event's loss (includeSpanEnd starts false).
        /// </summary>
        private bool includeSpanStart = true;
        private bool keepSpanEnd;
        private bool includeSpanEnd;
        /// <summary>
        /// Only copied onto the TraceLayerForAnalysis that Analyse creates; it has no effect here
        /// until Analyse runs.
        /// </summary>
        private bool verifyMergedAfterEof;
        private Trace trace;
        /// <summary>
        /// The trace cast to SinglePulseTrace. Most sample reads, noise values and position
        /// conversions in this class go through this field rather than through trace.
        /// </summary>
        private SinglePulseTrace singlePulseTrace;
        private bool useMeasuredNoiseDetection;
        private bool lineSpliceDetection;
        private bool aggressiveSpatialAveraging;
        private bool useProjectedLevelError;

        /// <summary>
        /// Result of a span setting operation.
        /// </summary>
        [Flags]
        public enum SetSpansFailResult
        {
            /// <summary>
            /// No failure.
            /// </summary>
            None = 0,

            /// <summary>
            /// The span start could not be set.
            /// </summary>
            SpanStart = 1,

            /// <summary>
            /// The span end could not be set.
            /// </summary>
            SpanEnd = 2
        }

        /// <summary>
        /// Leaves trace, the measurements and the manager unset. Analyse throws
        /// InvalidOperationException until Trace is assigned, and the other instance methods read
        /// the trace or the manager directly.
        /// </summary>
        public EventAnalysis()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventAnalysis"/> class.
        /// </summary>
        /// <param name="trace">The trace.</param>
        public EventAnalysis(Trace trace)
        {
            // Validation and construction follow a fixed order: cache the cast trace, check that
            // it has samples, then build TraceMeasurements before EventManager, because the
            // manager takes the measurements object.
            if (trace == null)
                throw new ArgumentNullException("trace");

            this.trace = trace;
            singlePulseTrace = trace as SinglePulseTrace;
            if (singlePulseTrace.Samples == null)
                throw new ArgumentNullException("Samples");
            traceMeasurements = new TraceMeasurements(this.trace);
            eventManager = new EventManager(this.trace, this.traceMeasurements);
        }

        /// <summary>
        /// When true, merged span start event will not be recalculated (merged from existing event table and from detected events during analysis).
        /// </summary>
        public bool KeepSpanStart
        {
            get { return keepSpanStart; }
            set { keepSpanStart = value; }
        }

        /// <summary>
        /// When true, merged span end event will not be recalculated (merged from existing event table and from detected events during analysis).
        /// </summary>
        public bool KeepSpanEnd
        {
            get { return keepSpanEnd; }
            set { keepSpanEnd = value; }
        }

        /// <summary>
        /// When true, span overall loss value will include the span start event loss value.
        /// </summary>
        public bool IncludeSpanStart
        {
            get { return includeSpanStart; }
            set { includeSpanStart = value; }
        }

        /// <summary>
        /// When true, span overall loss value will include the span end event loss value.
        /// </summary>
        public bool IncludeSpanEnd
        {
            get { return includeSpanEnd; }
            set { includeSpanEnd = value; }
        }

        /// <summary>
        /// When true, verifies that the EOF is merged.
        /// </summary>
        public bool VerifyMergedAfterEof
        {
            get { return verifyMergedAfterEof; }
            set { verifyMergedAfterEof = value; }
        }

        /// <summary>
        /// Event Matching Tolerance [m]
        /// </summary>
        public double EventMatchingTolerance
        {
            get
            {
                // NaN signals that no trace, and so no manager, exists yet.
                if (eventManager == null)
                    return Double.NaN;
                return eventManager.Tolerance;
            }
            set
            {
                // Goes straight to the manager. A trace must already be assigned, and a new trace
                // replaces the manager and with it this tolerance.
                eventManager.Tolerance = value;
            }
        }

        /// <summary>
        /// The trace.
        /// </summary>
        public Trace Trace
        {
            get { return trace; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                // Assigning a trace rebuilds the measurements and the manager, so settings held by
                // the old manager, such as EventMatchingTolerance, are not carried over.
                trace = value;
                singlePulseTrace = value as SinglePulseTrace;
                if (singlePulseTrace.Samples == null)
                    throw new ArgumentNullException("Samples");
                traceMeasurements = new TraceMeasurements(trace);
                this.eventManager = new EventManager(this.trace, this.traceMeasurements);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use measured noise detection.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if use measured noise detection; otherwise, <c>false</c>.
        /// </value>
        public bool UseMeasuredNoiseDetection
        {
            get { return useMeasuredNoiseDetection; }
            set { useMeasuredNoiseDetection = value; }
        }

        /// <summary>
        /// Indicates if splice events may or not be combined as line splice events.
        /// </summary>
        public bool LineSpliceDetection
        {
            get { return lineSpliceDetection; }
            set { lineSpliceDetection = value; }
        }

        /// <summary>
        /// Indicates if comparison to avearge level of spatial average is more than 1 db.
        /// </summary>
        public bool AggressiveSpatialAveraging
        {
            get { return aggressiveSpatialAveraging; }
            set { aggressiveSpatialAveraging = value; }
        }

        /// <summary>
        /// Indicates if Use ProjectedLevelError at for General8B.
        /// </summary>
	    public bool UseProjectedLevelError
        {
            get { return useProjectedLevelError; }
            set { useProjectedLevelError = value; }
        }
        /// <summary>
        /// Runs only when the first acquisition's PulseSamplingDelay is negative. That delay,
        /// divided by DeltaT, gives the sample where the launch level sits. The method clears every
        /// LaunchLevel flag, looks for the event whose CursorA is nearest that sample, and moves it
        /// there if it is within a type-dependent tolerance. Otherwise it creates, retypes or
        /// inserts a launch event. It assumes the physical events are ordered by CursorA.
        /// </summary>
        private void AdjustLaunchLevelPosition(TraceLayerForAnalysis trc)
        {
            AcquisitionData acquisitionData = trc.Trace.AcquisitionDatas[0];

            if (acquisitionData.PulseSamplingDelay < 0)
            {
                foreach (PhysicalEvent e in trc.PhysicalEvents)
                {
                    e.Status &= ~EventStatus.LaunchLevel;
                }
                // The negated, rounded delay in samples. For example, a delay of -50 with DeltaT
                // 10 gives sampleIndex 5.
                int sampleIndex = -(int)Math.Round(acquisitionData.PulseSamplingDelay / acquisitionData.DeltaT);
                // The sample count is used as an initial distance larger than any real one, so the
                // first event is always taken as a candidate.
                int deltaIndex = trc.Trace.Samples.Length;
                PhysicalEvent launchEvent = null;
                foreach (PhysicalEvent physicalEvent in trc.PhysicalEvents)
                {
                    // Events are in CursorA order, so once the distance stops shrinking, later
                    // events are only farther away. The scan stops there. It also stops early
                    // below, when the launch sample lies inside [CursorA, CursorB).
                    if (Math.Abs(physicalEvent.CursorAIndex - sampleIndex) >= deltaIndex)
                        break;
                    deltaIndex = Math.Abs(physicalEvent.CursorAIndex - sampleIndex);
                    launchEvent = physicalEvent;
                    if (physicalEvent.CursorAIndex <= sampleIndex && physicalEvent.CursorBIndex > sampleIndex)
                        break;
                }

                bool launchEventNotFound = true;
                if (launchEvent != null)
                {
                    // The base tolerance grows as the event's level approaches the RMS noise (see
                    // ComputeEventPositionTolerance). The lines below widen it for particular
                    // event types.
                    double launchEventTolerance = ComputeEventPositionTolerance(singlePulseTrace, launchEvent);
                    // A weak reflection (reflectance below -70) that does not start at sample 0
                    // gets at least one nominal pulse width, converted to distance, as tolerance.
                    // Connectors and mechanical splices get at least two pulse widths.
                    // Two-point-average and spatial-average traces get at least 2.
                    if (launchEvent.Type == EventType.Reflection && launchEvent.Reflectance < -70 && launchEvent.CursorAIndex != 0)
                        launchEventTolerance = Math.Max(singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(acquisitionData.NominalPulseWidth), launchEventTolerance);
                    if (launchEvent.Type == EventType.Connector || launchEvent.Type == EventType.MechanicalSplice)
                        launchEventTolerance = Math.Max(2 * singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(acquisitionData.NominalPulseWidth), launchEventTolerance);

                    if (singlePulseTrace.TraceType == OtdrTraceType.TwoPointsAverage || singlePulseTrace.TraceType == OtdrTraceType.SpatialAverage)
                        launchEventTolerance = Math.Max(2, launchEventTolerance);

                    // deltaIndex keeps the event's distance, so a sub-event is chosen only if it
                    // is no farther from the launch sample than the event's CursorA. The scan
                    // stops at the first sub-event that is strictly farther.
                    SubEvent subEvent = null;
                    foreach (SubEvent currentSubEvent in launchEvent.SubEvents)
                    {
                        if (Math.Abs(currentSubEvent.PositionIndex - sampleIndex) > deltaIndex)
                            break;
                        deltaIndex = Math.Abs(currentSubEvent.PositionIndex - sampleIndex);
                        subEvent = currentSubEvent;
                    }

                    // The tolerance in distance becomes a sample count: time of flight over
                    // DeltaT, rounded up. For example, 25 ns of flight with DeltaT 10 ns allows up
                    // to 3 samples.
                    if (deltaIndex <= Math.Ceiling(singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(launchEventTolerance) / acquisitionData.DeltaT))
                    {
                        launchEventNotFound = false;
                        if (subEvent != null)
                        {
                            subEvent.PositionIndex = sampleIndex;
                            subEvent.Status = EventStatus.LaunchLevel;
                            if (subEvent == launchEvent.SubEvents[0])
                                launchEvent.CursorAIndex = sampleIndex;
                        }
                        else
                        {
                            // If the trace rises by more than 1 between the launch sample and the
                            // one before it, the cursor steps back one sample so it sits before
                            // that rising edge.
                            if (sampleIndex > 0 && trc.Trace.Samples[sampleIndex] - trc.Trace.Samples[sampleIndex - 1] > 1)
                                sampleIndex--;
                            launchEvent.CursorAIndex = sampleIndex;
                        }
                        // Moving CursorA to the launch sample can pass CursorB. CursorB is then
                        // pushed one sample past it, so the event keeps a positive width.
                        if (launchEvent.CursorAIndex > launchEvent.CursorBIndex)
                            launchEvent.CursorBIndex = launchEvent.CursorAIndex + 1;
                        launchEvent.Status |= EventStatus.LaunchLevel;
                    }
                }
                // No event lay within tolerance. There are three cases: no events at all, the
                // launch sample inside the nearest event, or the launch sample outside it.
                if (launchEventNotFound)
                {
                    // With an empty event list, a zero-loss launch event is added at the sample.
                    // Its sub-cursor range covers the whole trace, since it has no neighbours to
                    // stop at.
                    if (launchEvent == null)
                    {
                        PhysicalEvent newLaunchEvent = new PhysicalEvent();
                        newLaunchEvent.CursorAIndex = sampleIndex;
                        newLaunchEvent.CursorBIndex = sampleIndex;
                        newLaunchEvent.Loss = 0;
                        newLaunchEvent.Reflectance = Double.NaN;
                        newLaunchEvent.Status = EventStatus.LaunchLevel;
                        newLaunchEvent.SubCursorAIndex = 0;
                        newLaunchEvent.SubCursorBIndex = trc.Trace.Samples.Length - 1;
                        trc.PhysicalEvents.Add(newLaunchEvent);
                    }
                    else
                    {
                        // The launch sample falls inside the nearest event. That event is kept,
                        // its start is moved to the sample and it is retyped as a reflection. Only
                        // its first sub-event keeps the LaunchLevel flag.
                        if ((launchEvent.CursorAIndex <= sampleIndex && launchEvent.CursorBIndex > sampleIndex))
                        {
                            if (sampleIndex > 0 && trc.Trace.Samples[sampleIndex] - trc.Trace.Samples[sampleIndex - 1] > 1)
                                sampleIndex--;
                            launchEvent.CursorAIndex = sampleIndex;
                            launchEvent.Status |= EventStatus.LaunchLevel;
                            launchEvent.Type = EventType.Reflection;
                            if (launchEvent.SubEvents.Count > 0)
                            {
                                launchEvent.SubEvents[0].PositionIndex = sampleIndex;
                                launchEvent.SubEvents[0].Status |= EventStatus.LaunchLevel;
                                launchEvent.SubEvents[0].Type = EventType.Reflection;
                                for (int i = 1; i < launchEvent.SubEvents.Count; i++)
                                {
                                    launchEvent.SubEvents[i].Status &= ~EventStatus.LaunchLevel;
                                }
                            }
                        }
                        else
                        {
                            // The launch sample lies outside the nearest event. A zero-width
                            // launch event is built at the sample and placed before or after that
                            // event in the list.
                            PhysicalEvent newLaunchEvent = new PhysicalEvent();
                            newLaunchEvent.CursorAIndex = sampleIndex;
                            newLaunchEvent.CursorBIndex = sampleIndex;
                            newLaunchEvent.Loss = 0;
                            newLaunchEvent.Reflectance = Double.NaN;
                            newLaunchEvent.Status = EventStatus.LaunchLevel;

                            // The index is taken before any insert, so further down it still
                            // points at the nearest event's old slot.
                            int launchEventIndex = trc.PhysicalEvents.IndexOf(launchEvent);
                            PhysicalEvent lowerEvent = null;
                            PhysicalEvent higherEvent = null;

                            // The launch comes before the nearest event, so that event becomes the
                            // higher neighbour and the new event takes its slot.
                            if (launchEvent.CursorAIndex > sampleIndex)
                            {
                                higherEvent = launchEvent;
                                trc.PhysicalEvents.Insert(launchEventIndex, newLaunchEvent);
                                // Each event between index 0 and the new launch event is removed.
                                // The first event in the list is always kept.
                                if (launchEventIndex > 1)
                                {
                                    for (int i = launchEventIndex - 1; i > 0; i--)
                                    {
                                        trc.PhysicalEvents.RemoveAt(i);
                                    }
                                }
                                // The higher event's fit region must not start before the new
                                // launch event ends.
                                higherEvent.SubCursorAIndex = Math.Max(newLaunchEvent.CursorBIndex, higherEvent.SubCursorAIndex);
                                if (launchEventIndex > 0)
                                {
                                    // After the insert and removals, the event left just before
                                    // the new launch event is taken as the lower event.
                                    lowerEvent = trc.PhysicalEvents[trc.PhysicalEvents.IndexOf(newLaunchEvent) - 1];
                                    // The lower neighbour's sub-cursor B is capped at the launch
                                    // sample, so its fit does not extend past the launch.
                                    lowerEvent.SubCursorBIndex = Math.Min(newLaunchEvent.CursorAIndex, lowerEvent.SubCursorBIndex);
                                }
                            }
                            else
                            {
                                // The launch comes after the nearest event, so that event becomes
                                // the lower neighbour. The event after it, if any, becomes the
                                // higher neighbour, and the new event is placed between them.
                                lowerEvent = launchEvent;
                                if (launchEventIndex < trc.PhysicalEvents.Count - 1)
                                {
                                    higherEvent = trc.PhysicalEvents[launchEventIndex + 1];
                                    trc.PhysicalEvents.Insert(launchEventIndex + 1, newLaunchEvent);
                                    higherEvent.SubCursorAIndex = Math.Max(newLaunchEvent.CursorBIndex, higherEvent.SubCursorAIndex);
                                    lowerEvent.SubCursorBIndex = Math.Min(newLaunchEvent.CursorAIndex, lowerEvent.SubCursorBIndex);
                                }
                                else
                                {
                                    trc.PhysicalEvents.Add(newLaunchEvent);
                                }
                            }

                            // The new event's sub-cursor range covers the gap between its
                            // neighbours' cursors. With no higher event, it runs to the last
                            // sample.
                            if (lowerEvent != null)
                                newLaunchEvent.SubCursorAIndex = lowerEvent.CursorBIndex;
                            if (higherEvent != null)
                                newLaunchEvent.SubCursorBIndex = higherEvent.CursorAIndex;
                            else
                                newLaunchEvent.SubCursorBIndex = trc.Trace.Samples.Length - 1;

                            newLaunchEvent.Type = EventType.Reflection;

                            // The launch event's curve level is the line fitted over [SubCursorA,
                            // CursorA] of the smoothed samples, evaluated at the CursorA offset,
                            // which is the fit's end point.
                            Lsa levelLsa = new Lsa();
                            levelLsa.Fit(newLaunchEvent.SubCursorAIndex, newLaunchEvent.CursorAIndex, trc.Trace.Samples);
                            newLaunchEvent.CurveLevel = levelLsa.ValueFit(newLaunchEvent.CursorAIndex - newLaunchEvent.SubCursorAIndex);

                            // The new launch event's CursorB is still equal to CursorA. The call
                            // below widens it past the pulse and can merge it with the higher
                            // event.
                            AdjustOtdrConnectorBCursorAndMerge(newLaunchEvent, higherEvent, trc);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Widens the connector's CursorB to cover its reflection pulse, and merges the next event
        /// into it when the two overlap. pulseWidthSamples is Pulse divided by SamplingPeriod,
        /// rounded. For example, 100 over 10 gives 10 samples, so CursorB starts at no more than
        /// CursorA + 5.
        /// </summary>
        private void AdjustOtdrConnectorBCursorAndMerge(PhysicalEvent connector, PhysicalEvent nextEvent, TraceLayerForAnalysis trc)
        {
            int cursorAIndex = connector.CursorAIndex;
            int pulseWidthSamples = (int)Math.Round(trc.Trace.Pulse / trc.Trace.SamplingPeriod);
            double nextEventLevel = Double.NaN;
            int maxCursorBIndex = cursorAIndex + pulseWidthSamples / 2;
            if (nextEvent != null)
            {
                // CursorB starts two samples before the next event's CursorA, but never before
                // CursorA and never past half a pulse width.
                connector.CursorBIndex = Math.Min(
                    Math.Max(nextEvent.CursorAIndex - 2, cursorAIndex),
                    maxCursorBIndex);
                nextEventLevel = nextEvent.CurveLevel;
            }
            else
            {
                connector.CursorBIndex = maxCursorBIndex;
            }
            // The peak is searched within the half-pulse window. The extension below runs only
            // when this peak stands more than 0.2 above the lower of the connector's and the next
            // event's curve levels, and the connector level is more than 2 above the RMS noise.
            int cursorBIndex = DspTools.MaxIndex(singlePulseTrace.Samples, cursorAIndex, maxCursorBIndex + 1);
            double maxSampleLevel = singlePulseTrace.Samples[cursorBIndex];
            double minLevel = DspTools.Min(connector.CurveLevel, nextEventLevel);
            if (maxSampleLevel > minLevel + 0.2 && connector.CurveLevel > singlePulseTrace.RmsNoise + 2)
            {
                // The walk forward stops at two pulse widths from CursorA, or at the last sample
                // if that comes first.
                int maxMergeIndex = Math.Min(cursorAIndex + 2 * pulseWidthSamples, trc.Trace.Samples.Length - 1);
                while (cursorBIndex < maxMergeIndex)
                {
                    // The pulse is taken to end at the first sample within 0.1 of the lower curve
                    // level. For example, with minLevel 10, the walk stops at the first sample
                    // below 10.1.
                    if (singlePulseTrace.Samples[cursorBIndex] < minLevel + 0.1)
                        break;
                    cursorBIndex++;
                }
                connector.CursorBIndex = cursorBIndex;
            }

            // When the widened connector reaches the next event, the two become one. The connector
            // records itself as a sub-event and then the next event, or that event's own
            // sub-events.
            if (nextEvent != null && connector.CursorBIndex >= nextEvent.CursorAIndex)
            {
                bool addNextEvent = true;
                // A next connector that is higher at its CursorA than this connector is at its own
                // is not listed as a sub-event. It is still removed, and its cursors are still
                // absorbed.
                if (nextEvent.Type == EventType.Connector && singlePulseTrace.Samples[nextEvent.CursorAIndex] > singlePulseTrace.Samples[connector.CursorAIndex])
                    addNextEvent = false;
                if (addNextEvent)
                {
                    SubEvent connectorAsSubEvent = new SubEvent(connector);
                    connector.SubEvents.Add(connectorAsSubEvent);
                    if (nextEvent.SubEvents.Count == 0)
                    {
                        SubEvent nextEventAsSubEvent = new SubEvent(nextEvent);
                        connector.SubEvents.Add(nextEventAsSubEvent);
                    }
                    else
                    {
                        foreach (SubEvent nextEventSubEvent in nextEvent.SubEvents)
                        {
                            connector.SubEvents.Add(nextEventSubEvent);
                        }
                    }
                }

                // The merged event keeps the farther of both ends, for both the cursor and the
                // sub-cursor.
                connector.CursorBIndex = Math.Max(connector.CursorBIndex, nextEvent.CursorBIndex);
                connector.SubCursorBIndex = Math.Max(connector.SubCursorBIndex, nextEvent.SubCursorBIndex);
                trc.PhysicalEvents.Remove(nextEvent);
            }
            // The next event's fit region is pushed to start after the connector. This also runs
            // when that event was just removed from the list.
            if (nextEvent != null)
                nextEvent.SubCursorAIndex = Math.Max(nextEvent.SubCursorAIndex, connector.CursorBIndex);
        }
        /// <summary>
        /// Clears the launch-level flag and the span-start flag before the trace recomputes
        /// positions. Afterwards only the launch-level flag is put back on the same event; this
        /// method leaves the span-start flag cleared.
        /// </summary>
        private void RecalculatePositions()
        {
            PhysicalEvent launchEvent = singlePulseTrace.EventTable.LaunchLevelEvent;
            if (launchEvent != null)
                launchEvent.Status &= ~EventStatus.LaunchLevel;
            if (singlePulseTrace.EventTable.SpanStartEvent != null)
                singlePulseTrace.EventTable.SpanStartEvent.Status &= ~EventStatus.SpanStart;

            singlePulseTrace.RecalculatePositions();

            if (launchEvent != null)
                launchEvent.Status |= EventStatus.LaunchLevel;
        }

        /// <summary>
        /// Analyses the OTDR event table.
        /// </summary>
        public void Analyse()
        {
            if (trace == null)
                throw new InvalidOperationException("No trace to analyse.");

            // Paired with EventAnalysisEnd at the end of the method. Neither call is wrapped in
            // try/finally, so an exception in between leaves the end call unmade.
            OlmPerformanceCounterCategory.Current.EventAnalysisBegin();

            // Backup some user modified events and clear current event table.
            PhysicalEvent otdrFixedSpanStart = trace.EventTable.SpanStartEvent;
            // The old span start and span end are kept as references. Their CursorAIndex values
            // are restored below when KeepSpanStart or KeepSpanEnd is set.
            PhysicalEvent otdrFixedSpanEnd = trace.EventTable.SpanEndEvent;
            EventCollection events = new EventCollection();
            foreach (Event e in trace.EventTable)
                events.Add(e);
            // The old events were copied into a separate list before the table was cleared, so
            // their comments can be matched to the new events after analysis.
            trace.EventTable.Clear();

            // Detection and adjustment work on this separate layer. The trace's event table stays
            // empty until MergeEventTables fills it.
            TraceLayerForAnalysis traceLayerToUse = new TraceLayerForAnalysis(singlePulseTrace);
            traceLayerToUse.VerifyMergedAfterEof = verifyMergedAfterEof;

            // Detect events.
            DetectEvents detectEvents = new DetectEvents(traceLayerToUse, traceMeasurements);
            useMeasuredNoiseDetection = true;
            if (useMeasuredNoiseDetection)
                detectEvents.DetectUsingMeasuredNoise(lineSpliceDetection, aggressiveSpatialAveraging, useProjectedLevelError);
            else
                detectEvents.Detect();

            // Sub-cursors must exist before levels and losses are computed, because
            // RecalculateValues fits over [SubCursorA, CursorA] and measures splice loss across
            // both sub-cursors.
            FixSubCursor(traceLayerToUse);
            // A single detected event means no fiber. That event gets its values in
            // CheckCaseNoFiber, and the general recalculation is skipped.
            bool traceHasFiber = CheckCaseNoFiber(traceLayerToUse);
            if (traceHasFiber)
            {
                RecalculateValues(traceLayerToUse);

                if (lineSpliceDetection)
                {
                    // With line-splice detection on, connectors and mechanical splices whose
                    // absolute loss is below 0.05 are removed, unless they carry the end-of-fiber
                    // flag.
                    ValidateThresholdInEventList(traceLayerToUse, 0.05);
                }
            }
            // The launch event is placed after losses are computed, so a newly inserted launch
            // event keeps its default zero loss.
            AdjustLaunchLevelPosition(traceLayerToUse);
            MergeEventTables(traceLayerToUse);

            // Whatever type the launch event had, it is forced to Reflection in the final table.
            trace.EventTable.LaunchLevelEvent.Type = EventType.Reflection;

            // Positions must be recalculated before the span step reads SpanStartEvent and
            // SpanEndEvent and converts indices to positions.
            RecalculatePositions();

            // Restore some user modified event positions
            if (keepSpanStart || keepSpanEnd)
            {
                // -1 marks "no position found". SetSpans is called only when both a start and an
                // end were found.
                int fixSpanStartCursorA = -1;
                int fixSpanEndCursorA = -1;

                // With KeepSpanStart, the old span start's sample index is used. Otherwise, the
                // span start chosen by the new analysis is used.
                if (keepSpanStart && otdrFixedSpanStart != null)
                    fixSpanStartCursorA = otdrFixedSpanStart.CursorAIndex;
                else
                {
                    PhysicalEvent autoSpanStart = trace.EventTable.SpanStartEvent;
                    if (autoSpanStart != null)
                        fixSpanStartCursorA = autoSpanStart.CursorAIndex;
                }

                if (keepSpanEnd && otdrFixedSpanEnd != null)
                {
                    // A span end is accepted only if it is not before the chosen start. For
                    // example, a start at sample 300 and an old end at 250 leave the end at -1, so
                    // SetSpans is skipped.
                    if (otdrFixedSpanEnd.CursorAIndex >= fixSpanStartCursorA)
                        fixSpanEndCursorA = otdrFixedSpanEnd.CursorAIndex;
                }
                else
                {
                    PhysicalEvent autoSpanEnd = trace.EventTable.SpanEndEvent;
                    if (autoSpanEnd != null && autoSpanEnd.CursorAIndex >= fixSpanStartCursorA)
                        fixSpanEndCursorA = autoSpanEnd.CursorAIndex;
                }

                if (fixSpanStartCursorA != -1 && fixSpanEndCursorA != -1)
                {
                    // Indices are turned into positions because SetSpans works in meters.
                    double newSpanStartPosition = singlePulseTrace.ConvertSampleIndexToPosition(fixSpanStartCursorA);
                    double newSpanEndPosition = singlePulseTrace.ConvertSampleIndexToPosition(fixSpanEndCursorA);
                    SetSpans(newSpanStartPosition, newSpanEndPosition);
                }
            }

            // Recalculate span attributes
            UpdateSpansLoss();
            // The span values are recomputed here too, because the SetSpans call above is skipped
            // when no span pair was found.
            UpdateSpansLength();
            UpdateSpansOrl();

            // Validate if there are Comments that need to be recovered
            foreach (Event e in events)
            {
                // A physical event gets back the comment of the first old physical event with the
                // same CursorAIndex. A moved event loses its comment.
                PhysicalEvent originalPhysicalEvent = e as PhysicalEvent;
                if (originalPhysicalEvent != null)
                {
                    foreach (PhysicalEvent physicalEvent in trace.PhysicalEvents)
                        if (physicalEvent.CursorAIndex == originalPhysicalEvent.CursorAIndex)
                        {
                            physicalEvent.Comment = originalPhysicalEvent.Comment;
                            break;
                        }
                }
                FiberSection originalFiberSection = e as FiberSection;
                if (originalFiberSection != null)
                {
                    foreach (Event testFiberSection in trace.EventTable)
                    {
                        FiberSection newFiberSection = testFiberSection as FiberSection;
                        // A fiber section gets back a comment only if both of its cursor indices
                        // match an old section.
                        if (newFiberSection != null && newFiberSection.CursorAIndex == originalFiberSection.CursorAIndex && newFiberSection.CursorBIndex == originalFiberSection.CursorBIndex)
                        {
                            newFiberSection.Comment = originalFiberSection.Comment;
                            break;
                        }
                    }
                }
            }

            // Write analysis software version
            trace.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
            // The analysis version string is the assembly name, a comma and a space, then the file
            // version.
            if (trace.SoftwareContext == null)
                trace.SoftwareContext = new SoftwareContext();
            trace.SoftwareContext.AnalysisVersion = assemblyInformation.AssemblyName + ", " + assemblyInformation.FileVersion.ToString();

            OlmPerformanceCounterCategory.Current.EventAnalysisEnd();
        }

        /// <summary>
        /// Inserts the event.
        /// </summary>
        /// <param name="eventToInsert">The physical event to insert.</param>
        public PhysicalEvent InsertEvent(PhysicalEvent eventToInsert)
        {
            // Recomputes the sub-cursors by default.
            return InsertEvent(eventToInsert, true);
        }

        /// <summary>
        /// Inserts the event.
        /// </summary>
        /// <param name="eventToInsert">The physical event to insert.</param>
        /// <param name="fixSubCursor">Indicates if the SubCursor will be recalculated.</param>
        public PhysicalEvent InsertEvent(PhysicalEvent eventToInsert, bool fixSubCursor)
        {
            if (eventToInsert == null)
                throw new ArgumentNullException("eventToInsert");

            // The manager returns the event it placed in the table, which may be a different
            // object from the one passed in. The Added flag and the returned reference refer to
            // that event.
            PhysicalEvent newEvent = eventManager.InsertEvent(eventToInsert, fixSubCursor);
            newEvent.Status |= EventStatus.Added;

            // Positions are refreshed before the span values, because span length and ORL read
            // event positions.
            singlePulseTrace.RecalculatePositions();

            UpdateSpansLoss();
            UpdateSpansLength();
            UpdateSpansOrl();

            return newEvent;
        }

        /// <summary>
        /// Modifies the event.
        /// </summary>
        /// <param name="originalEvent">The original event.</param>
        /// <param name="modifiedEvent">The modified event.</param>
        public void ModifyEvent(PhysicalEvent originalEvent, PhysicalEvent modifiedEvent)
        {
            // Recomputes the sub-cursors by default.
            ModifyEvent(originalEvent, modifiedEvent, true);
        }

        /// <summary>
        /// Modifies the event.
        /// </summary>
        /// <param name="originalEvent">The original event.</param>
        /// <param name="modifiedEvent">The modified event.</param>
        /// <param name="fixSubCursor">Indicates if the SubCursor will be recalculated.</param>
        public void ModifyEvent(PhysicalEvent originalEvent, PhysicalEvent modifiedEvent, bool fixSubCursor)
        {
            if (originalEvent == null)
                throw new ArgumentNullException("originalEvent");
            if (modifiedEvent == null)
                throw new ArgumentNullException("modifiedEvent");

            // The array holds references to the events, so the rollback restores which events are
            // in the table and their order. Field changes already made to those event objects are
            // not undone by it.
            Event[] savedEvents = new Event[trace.EventTable.Count];
            trace.EventTable.CopyTo(savedEvents, 0);

            try
            {
                // Any exception from the manager, the position update or the span updates restores
                // the saved table and is then rethrown to the caller.
                PhysicalEvent newEvent = eventManager.ModifyEvent(originalEvent, modifiedEvent, fixSubCursor);

                singlePulseTrace.RecalculatePositions();

                newEvent.Changed = true;

                UpdateSpansLoss();
                UpdateSpansLength();
                UpdateSpansOrl();
            }
            catch
            {
                trace.EventTable.Clear();
                foreach (Event e in savedEvents)
                    trace.EventTable.Add(e);
                throw;
            }
        }

        /// <summary>
        /// Modifies the fiber section loss.
        /// </summary>
        /// <param name="fiberSection">The fiber section.</param>
        /// <param name="cursorA">The cursor position A [m].</param>
        /// <param name="cursorB">The cursor position B [m].</param>
        public void ModifyFiberSectionLoss(FiberSection fiberSection, [Unit(Unit.m)] double cursorA, [Unit(Unit.m)] double cursorB)
        {
            // Measures the loss over a chosen [cursorA, cursorB] range in meters and scales it to
            // the section's full length. For example, 0.7 over 2000 m gives a rate of 0.00035 per
            // meter; a 1500 m section then gets a loss of 0.525. Equal cursors divide by zero and
            // give infinity or NaN.
            if (fiberSection == null)
                throw new ArgumentNullException("fiberSection");
            if (cursorA > cursorB)
                throw new InvertedCursorException('A', 'B');

            double sectionLoss = traceMeasurements.ComputeSectionLoss(cursorA, cursorB);
            double lossRate = sectionLoss / (cursorB - cursorA);
            fiberSection.Loss = lossRate * fiberSection.Length;
            fiberSection.Changed = true;
        }

        /// <summary>
        /// Deletes the event.
        /// </summary>
        /// <param name="eventToDelete">The physical event to delete.</param>
        public void DeleteEvent(PhysicalEvent eventToDelete)
        {
            if (eventToDelete == null)
                throw new ArgumentNullException("eventToDelete");

            // A negative return from the manager means nothing was deleted, so positions and span
            // values are left as they were.
            if (eventManager.DeleteEvent(eventToDelete) >= 0)
            {
                singlePulseTrace.RecalculatePositions();

                UpdateSpansLoss();
                UpdateSpansLength();
                UpdateSpansOrl();
            }
        }

        /// <summary>
        /// Sets the spans.
        /// </summary>
        /// <param name="spanStartPosition">The span start position [m].</param>
        /// <param name="spanEndPosition">The span end position [m].</param>
        public SetSpansFailResult SetSpans(double spanStartPosition, double spanEndPosition)
        {
            // Positions are measured from the launch event by default.
            return SetSpans(spanStartPosition, spanEndPosition, false);
        }

        /// <summary>
        /// Sets the spans.
        /// </summary>
        /// <param name="spanStartPosition">The span start position [m].</param>
        /// <param name="spanEndPosition">The span end position [m].</param>
        /// <param name="spanPositionsFromIndex0">Indicates when spanStartPosition and spanEndPosition are 
        /// refered to the beginning of the trace (Index 0), else from the LaunchEvent.
        /// This is used for UpdateSpans that are called from Population already containing the LaunchEvent.</param>
        public SetSpansFailResult SetSpans(double spanStartPosition, double spanEndPosition, bool spanPositionsFromIndex0)
        {
            // The clone is taken before the manager changes anything. On failure, the trace's
            // event table is replaced with it, so a partial span change is never left in place.
            EventCollection savedEvents = (EventCollection)trace.EventTable.Clone();

            SetSpansFailResult failResult = eventManager.SetSpans(spanStartPosition, spanEndPosition, true, spanPositionsFromIndex0);
            // Positions and span values are recomputed only on full success. A result with a
            // SpanStart or SpanEnd flag rolls the table back instead.
            if (failResult == SetSpansFailResult.None)
            {
                singlePulseTrace.RecalculatePositions();

                UpdateSpansLoss();
                UpdateSpansLength();
                UpdateSpansOrl();
            }
            else
            {
                trace.EventTable = savedEvents;
            }

            return failResult;
        }

        /// <summary>
        /// Sets the spans with margins from launch and receive fibers.
        /// </summary>
        /// <param name="launchLength">The launch fiber length [m].</param>
        /// <param name="receiveLength">The receive fiber length [m].</param>
        public SetSpansFailResult SetSpansWithLaunchReceive(double launchLength, double receiveLength)
        {
            // The same clone-and-rollback steps as SetSpans. Here the manager places the spans
            // from launch and receive fiber lengths.
            EventCollection savedEvents = (EventCollection)trace.EventTable.Clone();

            SetSpansFailResult failResult = eventManager.SetSpansWithLaunchReceive(launchLength, receiveLength);
            if (failResult == SetSpansFailResult.None)
            {
                singlePulseTrace.RecalculatePositions();

                UpdateSpansLoss();
                UpdateSpansLength();
                UpdateSpansOrl();
            }
            else
            {
                trace.EventTable = savedEvents;
            }

            return failResult;
        }

        /// <summary>
        /// Recalculates the Reflectances and the Span ORL
        /// Can be called after changing an injection level to keep coherence
        /// </summary>
        public void RecalculateReflectancesValues()
        {
            // Only events whose own Type is Reflection are recomputed. RecalculateValues also
            // accepts events with a reflective sub-event.
            foreach (Event eventToCalculate in trace.EventTable)
            {
                PhysicalEvent physicalEvent = eventToCalculate as PhysicalEvent;
                if (physicalEvent != null)
                    if (physicalEvent.Type == EventType.Reflection)
                        ComputeReflectance(singlePulseTrace, physicalEvent);
                
            }
            UpdateSpansOrl();
        }
        /// <summary>
        /// Update the measurement span loss.
        /// </summary>
        internal void UpdateSpansLoss()
        {
            // NaN remains the result unless both span events exist and the span end is reached
            // while walking the table in order.
            trace.SpansLoss = Double.NaN;

            if (trace.EventTable.SpanStartEvent != null && trace.EventTable.SpanEndEvent != null)
            {
                double spanLoss = 0;
                bool passSpanStartEvent = false;
                bool passSpanEndEvent = false;
                for (int i = 0; i < trace.EventTable.Count; ++i)
                {
                    double valueToAdd = Double.NaN;
                    PhysicalEvent physicalEvent = trace.EventTable[i] as PhysicalEvent;
                    if (physicalEvent != null)
                    {
                        valueToAdd = physicalEvent.Loss;
                        // Accumulation starts at the span start event, and its own loss counts
                        // only when IncludeSpanStart is set. The span end's loss counts only when
                        // IncludeSpanEnd is set.
                        if ((physicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
                        {
                            passSpanStartEvent = true;
                            if (!includeSpanStart)
                                valueToAdd = Double.NaN;
                        }
                        if ((physicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                        {
                            passSpanEndEvent = true;
                            if (!includeSpanEnd)
                                valueToAdd = Double.NaN;
                        }
                    }
                    else
                    {
                        FiberSection fiberSection = trace.EventTable[i] as FiberSection;
                        if (fiberSection != null)
                            valueToAdd = fiberSection.Loss;
                    }

                    // NaN losses are skipped rather than added. For example: start 0.3, section
                    // 1.2, splice 0.1, section 0.8 and end 0.5, with the default flags, gives 2.4.
                    if (passSpanStartEvent && !Double.IsNaN(valueToAdd))
                        spanLoss += valueToAdd;
                    // The total is stored and the walk stops at the span end event. If the span
                    // start comes after the span end in the table, nothing is added before the
                    // stop, so the result is 0.
                    if (passSpanEndEvent)
                    {
                        trace.SpansLoss = spanLoss;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the span measurement length.
        /// </summary>
        internal void UpdateSpansLength()
        {
            // Set to NaN first, so a missing span start or span end leaves NaN.
            trace.SpansLength = Double.NaN;

            PhysicalEvent spanStartEvent = trace.EventTable.SpanStartEvent, spanEndEvent = trace.EventTable.SpanEndEvent;
            if (spanStartEvent != null && spanEndEvent != null)
                trace.SpansLength = (spanEndEvent.Position - spanStartEvent.Position);
        }

        /// <summary>
        /// Update the span ORL
        /// </summary>
        internal void UpdateSpansOrl()
        {
            double spansOrl = Double.NaN;

            if (trace != null)
            {
                PhysicalEvent spanStartEvent = trace.EventTable.SpanStartEvent;
                PhysicalEvent spanEndEvent = trace.EventTable.SpanEndEvent;
                PhysicalEvent endOfFiberEvent = trace.EventTable.FiberEndEvent;

                if (spanStartEvent != null && spanEndEvent != null)
                {
                    double spanOrlStartPosition = spanStartEvent.Position;
                    // The ORL range runs to the far edge of the span end event, so that event's
                    // length is included.
                    double spanOrlEndPosition = spanEndEvent.Position + spanEndEvent.Length;
                    // When the span starts at the launch level, the range is cut at the end of the
                    // fiber, and the ORL uses the measured injection level. This is done only if
                    // that level is within 5 of the expected injection; otherwise the result stays
                    // NaN.
                    if ((spanStartEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                    {
                        if (endOfFiberEvent != null && spanOrlEndPosition > endOfFiberEvent.Position)
                            spanOrlEndPosition = endOfFiberEvent.Position + endOfFiberEvent.Length;

                        double injectionLevel = trace.InjectionLevel;
                        if (Math.Abs(injectionLevel - singlePulseTrace.ExpectedInjection) <= 5)
                            spansOrl = traceMeasurements.ComputeOrl(spanOrlStartPosition, spanOrlEndPosition, injectionLevel);
                    }
                    else
                    {
                        // Other span starts use the two-argument ORL measurement, which takes no
                        // injection level.
                        spansOrl = traceMeasurements.ComputeOrl(spanOrlStartPosition, spanOrlEndPosition);
                    }
                }

                trace.SpansOrl = spansOrl;
            }
        }

        /// <summary>
        /// Moves the end-of-fiber mark to the first event whose loss is above the trace's
        /// end-of-fiber threshold. The first loop finds the currently marked event and clears its
        /// loss, which keeps that event from matching the test below.
        /// </summary>
        private static void FindEndOfFiber(TraceLayerForAnalysis trc)
        {
            int physicalEventIndex = -1;
            PhysicalEvent previousEndOfFiberEvent = null;
            for (int i = 0; i < trc.PhysicalEvents.Count; i++)
            {
                if ((trc.PhysicalEvents[i].Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
                {
                    previousEndOfFiberEvent = trc.PhysicalEvents[i];
                    trc.PhysicalEvents[i].Loss = Double.NaN;
                    physicalEventIndex = i;
                    break;
                }
            }

            for (int i = 0; i < trc.PhysicalEvents.Count; i++)
            {
                PhysicalEvent physicalEvent = trc.PhysicalEvents[i];
                // The first event whose loss exceeds the threshold becomes the end of fiber. The
                // old mark is cleared, and the old event is removed if it is of a no-fiber type.
                if (!Double.IsNaN(physicalEvent.Loss) && physicalEvent.Loss > trc.Trace.EventDetectionThresholds.EndOfFiber)
                {
                    if (previousEndOfFiberEvent != null)
                    {
                        if ((previousEndOfFiberEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
                            previousEndOfFiberEvent.Status &= ~EventStatus.EndOfFiber;
                        if (previousEndOfFiberEvent.Type == EventType.NoFiber)
                            trc.PhysicalEvents.RemoveAt(physicalEventIndex);
                        if (previousEndOfFiberEvent.Type == EventType.NoFiberWithReflectionPulse)
                            trc.PhysicalEvents.RemoveAt(physicalEventIndex);
                    }
                    physicalEvent.Status |= EventStatus.EndOfFiber;
                    physicalEvent.Loss = Double.NaN;
                    // After the new end of fiber, the scan runs backwards so removals do not shift
                    // unvisited indices. Reflections are kept with NaN loss; every other event
                    // type is removed.
                    for (int j = trc.PhysicalEvents.Count - 1; j > i; j--)
                    {
                        PhysicalEvent eventToRemove = trc.PhysicalEvents[j];
                        if (eventToRemove.Type == EventType.Reflection)
                        {
                            eventToRemove.Loss = Double.NaN;
                            if ((eventToRemove.Status & EventStatus.Saturated) == EventStatus.Saturated)
                            {
                                eventToRemove.Status &= ~EventStatus.Saturated;
                                eventToRemove.Status |= EventStatus.Saturated;
                            }
                        }
                        else
                        {
                            trc.PhysicalEvents.RemoveAt(j);
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Recomputes curve level, reflectance and loss for every event on the layer.
        /// lastEventIndex is the CursorAIndex of the first end-of-fiber event, or int.MaxValue if
        /// there is none, so that no event is cut off by it.
        /// </summary>
        private void RecalculateValues(TraceLayerForAnalysis trc)
        {
            int lastEventIndex = int.MaxValue;
            for (int i = 0; i < trc.PhysicalEvents.Count; ++i)
            {
                if ((trc.PhysicalEvents[i].Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
                {
                    lastEventIndex = trc.PhysicalEvents[i].CursorAIndex;
                    break;
                }
            }

            for (int i = 0; i < trc.PhysicalEvents.Count; ++i)
            {
                PhysicalEvent physicalEvent = trc.PhysicalEvents[i];

                if ((physicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                {
                    // The launch event's level is extrapolated from the fiber after it (see
                    // InjectionFirstConnector) and also becomes the trace's injection level.
                    double launchLevel = InjectionFirstConnector(physicalEvent);
                    physicalEvent.CurveLevel = launchLevel;
                    trace.InjectionLevel = launchLevel;
                }
                else
                {
                    // Other events take their level from a line fitted to the raw samples over
                    // [SubCursorA, CursorA], evaluated at CursorA.
                    lsa.Fit(physicalEvent.SubCursorAIndex, physicalEvent.CursorAIndex, singlePulseTrace.RawSamples, singlePulseTrace.RawSamplesFactor);
                    physicalEvent.CurveLevel = lsa.ValueFit(physicalEvent.CursorAIndex - physicalEvent.SubCursorAIndex);
                }

                bool computeReflectance = false;
                if (physicalEvent.Type == EventType.Reflection)
                    computeReflectance = true;

                // A reflective sub-event is enough to compute reflectance for the whole event.
                for (int j = 0; j < physicalEvent.SubEvents.Count; ++j)
                {
                    if (physicalEvent.SubEvents[j].Type == EventType.Reflection)
                        computeReflectance = true;
                }

                // The curve level is set above first because ComputeReflectance uses it for
                // PeakReflectionToRbs.
                if (computeReflectance)
                    ComputeReflectance(singlePulseTrace, physicalEvent);
                else
                    physicalEvent.Reflectance = Double.NaN;

                physicalEvent.Loss = Double.NaN;

                // Loss is measured only for events that are not NoFiber, start at or before the
                // end of fiber, and are not the launch event. All other events keep the NaN set
                // above.
                if (physicalEvent.Type != EventType.NoFiber && physicalEvent.CursorAIndex <= lastEventIndex)
                {
                    if ((physicalEvent.Status & EventStatus.LaunchLevel) != EventStatus.LaunchLevel)
                    {
                        physicalEvent.Loss = traceMeasurements.ComputeSpliceLossIndex(physicalEvent.SubCursorAIndex,
                            physicalEvent.CursorAIndex, physicalEvent.CursorBIndex, physicalEvent.SubCursorBIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Fits the raw samples over [CursorB, SubCursorB] and evaluates back at CursorA, passing
        /// the slope -alpha and the limit 20 to ValueFit. alpha is the typical attenuation times
        /// the distance per sample. For example, 0.0002 per meter with 2 m per sample gives 0.0004
        /// per sample; distancePerSample here holds the inverse, 0.5.
        /// </summary>
        private double InjectionFirstConnector(PhysicalEvent physicalEvent)
        {
            double distancePerSample = 1 / singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.SamplingPeriod);
            double alpha = trace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation / distancePerSample;
            lsa.Fit(physicalEvent.CursorBIndex, physicalEvent.SubCursorBIndex, singlePulseTrace.RawSamples, singlePulseTrace.RawSamplesFactor);
            const int maxDeltaX = 20; // dB
            return lsa.ValueFit(physicalEvent.CursorAIndex - physicalEvent.CursorBIndex, -alpha, maxDeltaX);
        }

        /// <summary>
        /// Removes connectors and mechanical splices whose absolute loss is below lossThreshold,
        /// except the one marked end of fiber. Before a removal, the neighbours' sub-cursors are
        /// extended into the gap, by the smaller of the gap size and the maximum sub-cursor
        /// distance in samples.
        /// </summary>
        private void ValidateThresholdInEventList(TraceLayerForAnalysis trc, double lossThreshold)
        {
            double maxDistanceForSubCursor = MaxDistanceForSubCursorMeters();

            for (int i = 0; i < trc.PhysicalEvents.Count; ++i)
            {
                PhysicalEvent physicalEvent = trc.PhysicalEvents[i];
                if (physicalEvent.Type == EventType.Connector || physicalEvent.Type == EventType.MechanicalSplice)
                {
                    if (Math.Abs(physicalEvent.Loss) < lossThreshold)
                    {
                        PhysicalEvent previousPhysicalEvent = null;
                        PhysicalEvent nextPhysicalEvent = null;
                        int intervalPreviousCursorB = 0;
                        int intervalEndCursorA = singlePulseTrace.Samples.Length - 1;
                        if (i > 0)
                        {
                            previousPhysicalEvent = trc.PhysicalEvents[i - 1];
                            intervalPreviousCursorB = previousPhysicalEvent.CursorBIndex;
                        }
                        if (i < trc.PhysicalEvents.Count - 1)
                        {
                            nextPhysicalEvent = trc.PhysicalEvents[i + 1];
                            intervalEndCursorA = nextPhysicalEvent.CursorAIndex;
                        }
                        // The gap runs from the previous event's CursorB to the next event's
                        // CursorA, or from 0 and to the last sample when there is no such
                        // neighbour. For example, 400 to 900 gives a gap of 500 samples.
                        int intervalSize = intervalEndCursorA - intervalPreviousCursorB;

                        if (previousPhysicalEvent != null)
                        {
                            int previousPhysicalEventSubCursorB = previousPhysicalEvent.CursorBIndex + Math.Min(intervalSize, singlePulseTrace.ConvertPositionToSampleIndex(maxDistanceForSubCursor));
                            // The sample index is capped at the last sample.
                            previousPhysicalEvent.SubCursorBIndex = Math.Min(previousPhysicalEventSubCursorB, singlePulseTrace.Samples.Length - 1);
                            previousPhysicalEvent.SubCursorB = singlePulseTrace.ConvertSampleIndexToPosition(previousPhysicalEventSubCursorB);
                        }

                        if (nextPhysicalEvent != null)
                        {
                            int nextPhysicalEventSubCursorA = nextPhysicalEvent.CursorAIndex - Math.Min(intervalSize, singlePulseTrace.ConvertPositionToSampleIndex(maxDistanceForSubCursor));
                            // The index is clamped at 0.
                            nextPhysicalEvent.SubCursorAIndex = Math.Max(0, nextPhysicalEventSubCursorA);
                            nextPhysicalEvent.SubCursorA = singlePulseTrace.ConvertSampleIndexToPosition(nextPhysicalEventSubCursorA);
                        }

                        // Remove the event from the list, depending if touches the end of fiber event.
                        if ((physicalEvent.Status & EventStatus.EndOfFiber) != EventStatus.EndOfFiber)
                        {
                            trc.PhysicalEvents.RemoveAt(i);
                            // Stepping back keeps the same index for the next pass, because the
                            // removal moved the following event into it.
                            --i;
                        }

                    } // End if threshold.
                } // End if type valid.
            }
        }

        /// <summary>
        /// Decides whether an event passes the detection thresholds, and may retype or trim it. A
        /// launch event is always valid; only its sub-events are pruned. Connectors and mechanical
        /// splices are valid only with absolute loss at or above SpliceLoss. Other types are always
        /// valid.
        /// </summary>
        private static bool IsValidEventWithThreshold(PhysicalEvent physicalEvent, EventDetectionThresholds thresholds)
        {
            bool valid = true;

            if ((physicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
            {
                ValidSubEventThreshold(physicalEvent, thresholds);
                return valid;
            }

            switch (physicalEvent.Type)
            {
                case EventType.Connector:
                case EventType.MechanicalSplice:
                    if (Math.Abs(physicalEvent.Loss) < thresholds.SpliceLoss)
                        valid = false;
                    break;

                case EventType.Reflection:
                    // A reflection below the reflectance threshold is dropped if its loss is
                    // small. Otherwise it becomes a connector (positive loss) or a mechanical
                    // splice (zero or negative loss) with no sub-events and NaN reflectance.
                    if (physicalEvent.Reflectance < thresholds.Reflectance)
                    {
                        if (Math.Abs(physicalEvent.Loss) < thresholds.SpliceLoss)
                            valid = false;
                        else
                        {
                            if (physicalEvent.Loss > 0)
                            {
                                physicalEvent.Type = EventType.Connector;
                                physicalEvent.SubEvents.Clear();
                            }
                            else
                            {
                                physicalEvent.Type = EventType.MechanicalSplice;
                                physicalEvent.SubEvents.Clear();
                            }
                            physicalEvent.Reflectance = Double.NaN;
                        }
                    }
                    else
                    {
                        ValidSubEventThreshold(physicalEvent, thresholds);
                    }
                    break;
            }
            return valid;
        }

        /// <summary>
        /// Removes sub-events below the reflectance threshold, scanning from the end down to index
        /// 1, so the first sub-event is always kept. If only that one remains, the list is emptied,
        /// since one sub-event alone is not kept.
        /// </summary>
        private static void ValidSubEventThreshold(PhysicalEvent physicalEvent, EventDetectionThresholds thresholds)
        {
            for (int i = physicalEvent.SubEvents.Count - 1; i > 0; --i)
            {
                SubEvent physicalSubEvent = physicalEvent.SubEvents[i];
                if (physicalSubEvent.Reflectance < thresholds.Reflectance)
                {
                    physicalEvent.SubEvents.Remove(physicalSubEvent);
                }
            }
            if (physicalEvent.SubEvents.Count == 1)
                physicalEvent.SubEvents.Clear();
        }

        private bool CheckCaseNoFiber(TraceLayerForAnalysis traceLayerToUse)
        {
            bool traceHasFiber = true;

            // Exactly one detected event means no fiber. Its level is set to the trace's injection
            // level and its loss to NaN, and its reflectance is computed from the samples.
            if (traceLayerToUse.PhysicalEvents.Count == 1)
            {
                traceHasFiber = false;
                PhysicalEvent noFiberEvent = traceLayerToUse.PhysicalEvents[0];
                noFiberEvent.CurveLevel = traceLayerToUse.Trace.InjectionLevel;
                ComputeReflectance(traceLayerToUse.Trace, noFiberEvent);
                noFiberEvent.Loss = Double.NaN;
            }
            return traceHasFiber;
        }

        /// <summary>
        /// Writes the layer's events into the trace's table, alternating physical event and fiber
        /// section: n events give n physical entries and n-1 sections. Each section runs from one
        /// event's CursorA to the next event's CursorA, and its loss is measured from the first
        /// event's CursorB. With no events, the table stays empty.
        /// </summary>
        private void MergeEventTables(TraceLayerForAnalysis trc)
        {
            int eventIndex = 0;
            for (; eventIndex < trc.PhysicalEvents.Count - 1; ++eventIndex)
            {
                PhysicalEvent physicalEvent = trc.PhysicalEvents[eventIndex];
                // Tag is cleared on every event added to the trace.
                physicalEvent.Tag = null;
                trace.EventTable.Add(physicalEvent);
                PhysicalEvent nextPhysicalEvent = trc.PhysicalEvents[eventIndex + 1];
                FiberSection fiberSection = new FiberSection();
                fiberSection.CursorAIndex = physicalEvent.CursorAIndex;
                fiberSection.CursorBIndex = nextPhysicalEvent.CursorAIndex;
                fiberSection.Loss = traceMeasurements.ComputeSectionLossIndex(physicalEvent.CursorAIndex,
                    physicalEvent.CursorBIndex, nextPhysicalEvent.CursorAIndex);
                trace.EventTable.Add(fiberSection);
            }
            if (eventIndex < trc.PhysicalEvents.Count)
            {
                PhysicalEvent lastPhysicalEvent = trc.PhysicalEvents[eventIndex];
                lastPhysicalEvent.Tag = null;
                trace.EventTable.Add(lastPhysicalEvent);
            }
        }

        /// <summary>
        /// Gives each event a fit range on both sides: SubCursorA is the later of the previous
        /// event's CursorB and CursorA minus the limit. SubCursorB is the earliest of CursorB plus
        /// the limit, the last sample, and the CursorA of any later event. For example, with a
        /// limit of 500, A=1000, B=1010, previous B=800 and next A=1200, the range is 800 to 1200.
        /// </summary>
        private void FixSubCursor(TraceLayerForAnalysis trc)
        {
            // Compute sub-cursors
            int maxDistanceForSubCursor = (int)Math.Round(
                trace.FirstPhysicalFiberCharacteristics.ConvertDistanceToTimeOfFlight(MaxDistanceForSubCursorMeters()) / 
                singlePulseTrace.SamplingPeriod);
            int lastIndex = singlePulseTrace.Samples.Length - 1;
            int previousPhysicalEventCursorB = 0;
            for (int i = 0; i < trc.PhysicalEvents.Count; ++i)
            {
                PhysicalEvent physicalEvent = trc.PhysicalEvents[i];
                // For the first event, the previous CursorB starts at 0, so SubCursorA is never
                // negative.
                previousPhysicalEventCursorB = Math.Max(previousPhysicalEventCursorB, physicalEvent.CursorAIndex - maxDistanceForSubCursor);
                int nextPhysicalEventCursorA = physicalEvent.CursorBIndex + maxDistanceForSubCursor;
                nextPhysicalEventCursorA = Math.Min(nextPhysicalEventCursorA, lastIndex);

                // All later events are checked, not just the next one, so the minimum holds even
                // if events are not sorted by CursorA.
                for (int j = i + 1; j < trc.PhysicalEvents.Count; ++j)
                {
                    PhysicalEvent nextPhysicalEvent = trc.PhysicalEvents[j];
                    nextPhysicalEventCursorA = Math.Min(nextPhysicalEventCursorA, nextPhysicalEvent.CursorAIndex);
                }

                physicalEvent.SubCursorAIndex = previousPhysicalEventCursorB;
                physicalEvent.SubCursorBIndex = nextPhysicalEventCursorA;

                previousPhysicalEventCursorB = physicalEvent.CursorBIndex;
            }
        }

        /// <summary>
        /// The limit on how far a sub-cursor may reach from its event: 5000 m for single-mode
        /// fiber, 1000 m for multimode, and 200 m for multimode below a wavelength of 8.51e-07.
        /// </summary>
        private double MaxDistanceForSubCursorMeters()
        {
            double maxDistanceForSubCursor = 5000; // Max sub-cursor distance.
            if (singlePulseTrace.FirstPhysicalFiberCharacteristics.IsMultiMode)
            {
                maxDistanceForSubCursor = 1000; // Max sub-cursor distance for multimode.
                if (singlePulseTrace.Wavelength < 8.51e-07)
                    maxDistanceForSubCursor = 200;
            }

            return maxDistanceForSubCursor;
        }

        /// <summary>
        /// Estimates the injection level as the expected injection plus half the difference between
        /// the fiber's Rbs and the internal module fiber's Rbs. For example, -79 and -81 add +1 to
        /// the expected value.
        /// </summary>
        private double GetInjectionLevel()
        {
            double rbs = trace.FirstPhysicalFiberCharacteristics.Rbs;
            double uncorrectedInjectionLevel;
            uncorrectedInjectionLevel = (rbs - trace.RbsInternalModuleFiber) / 2; // (PathBack - PathOut) / 2;
            return singlePulseTrace.ExpectedInjection + uncorrectedInjectionLevel;
        }

        /// <summary>
        /// Finds the highest raw sample from CursorA up to, but not including, CursorB; with ties
        /// the later sample wins. That peak, with the event's fit start, gives the reflectance.
        /// Saturation only ever sets the Saturated flag here, never clears it. PeakReflectionToRbs
        /// reads CurveLevel, so the level must be computed first.
        /// </summary>
        private void ComputeReflectance(SinglePulseTrace trc, PhysicalEvent physicalEvent)
        {
            int index = physicalEvent.CursorAIndex;
            double maxLevel = trc.RawSamples[index] / trc.RawSamplesFactor;
            for (int i = physicalEvent.CursorAIndex + 1; i < physicalEvent.CursorBIndex; ++i)
            {
                if (trc.RawSamples[i] / trc.RawSamplesFactor >= maxLevel)
                {
                    maxLevel = trc.RawSamples[i] / trc.RawSamplesFactor;
                    index = i;
                }
            }

            bool bufferSaturated;
            physicalEvent.Reflectance = traceMeasurements.ComputeReflectanceIndex(physicalEvent.SubCursorAIndex,
                        physicalEvent.CursorAIndex, index, Int32.MaxValue, out bufferSaturated);
            if (bufferSaturated)
                physicalEvent.Status |= EventStatus.Saturated;
            physicalEvent.PeakReflectionToRbs = maxLevel - physicalEvent.CurveLevel;
            // Calculate the reflectance of each subevent (add them to the event).
            for (int i = 0; i < physicalEvent.SubEvents.Count; ++i)
            {
                bool bufferSatured;
                SubEvent subEvent = physicalEvent.SubEvents[i];
                // A reflective sub-event first uses the event's own fit range. If that gives NaN,
                // it retries with its own position as both cursors. If both give NaN, the
                // sub-event is removed and the index steps back.
                if (subEvent.Type == EventType.Reflection)
                {
                    double subEventReflectance = traceMeasurements.ComputeReflectanceIndex(physicalEvent.SubCursorAIndex,
                        physicalEvent.CursorAIndex, subEvent.PeakPositionIndex, Int32.MaxValue, out bufferSatured);

                    if (!Double.IsNaN(subEventReflectance))
                    {
                        subEvent.Reflectance = subEventReflectance;
                    }
                    else
                    {
                        subEventReflectance = traceMeasurements.ComputeReflectanceIndex(subEvent.PositionIndex,
                            subEvent.PositionIndex, subEvent.PeakPositionIndex, Int32.MaxValue, out bufferSatured);
                        if (!Double.IsNaN(subEventReflectance))
                        {
                            subEvent.Reflectance = subEventReflectance;
                        }
                        else
                        {
                            physicalEvent.SubEvents.RemoveAt(i);
                            --i;
                        }
                    }
                }
            }
            // As elsewhere, a lone remaining sub-event is cleared.
            if (physicalEvent.SubEvents.Count == 1)
                physicalEvent.SubEvents.Clear();
        }

        /// <summary>
        /// Determines whether the specified event to delete can be deleted.
        /// </summary>
        /// <param name="eventToDelete">The event to delete.</param>
        public static bool CanDeleteEvent(Event eventToDelete)
        {
            // Only physical events may be deleted, and only those that are not end of fiber,
            // launch level, span start or span end, and not of a no-fiber type. Fiber sections
            // cannot be deleted.
            PhysicalEvent physicalEvent = eventToDelete as PhysicalEvent;
            return physicalEvent != null && (physicalEvent.Status & EventStatus.EndOfFiber) != EventStatus.EndOfFiber &&
                (physicalEvent.Status & EventStatus.LaunchLevel) != EventStatus.LaunchLevel &&
                (physicalEvent.Status & EventStatus.SpanStart) != EventStatus.SpanStart &&
                (physicalEvent.Status & EventStatus.SpanEnd) != EventStatus.SpanEnd &&
                physicalEvent.Type != EventType.NoFiberWithReflectionPulse &&
                physicalEvent.Type != EventType.NoFiber;
        }

        /// <summary>
        /// Determines whether the specified event to modify can be modified.
        /// </summary>
        /// <param name="eventToModify">The event to modify.</param>
        public static bool CanModifyEvent(Event eventToModify)
        {
            // Fiber sections can always be modified. Other non-physical events cannot, and
            // physical events can unless they are of a no-fiber type.
            PhysicalEvent physicalEvent = eventToModify as PhysicalEvent;
            if (physicalEvent == null)
            {
                return eventToModify as FiberSection != null;
            }

            return physicalEvent.Type != EventType.NoFiberWithReflectionPulse &&
               physicalEvent.Type != EventType.NoFiber;
        }

        /// <summary>
        /// Gets the zoom limit at the span level in the two ways.
        /// </summary>
        /// <param name="bidirectionalTrace">The bidirectional trace with the saved events.</param>
        /// <param name="eventToZoom">The event to zoom.</param>
        /// <param name="minX">The minimum X limit [m].</param>
        /// <param name="maxX">The maximum X limit [m].</param>
        /// <param name="minY">The minimum Y limit [dB].</param>
        /// <param name="maxY">The maximum Y limit [dB].</param>
        public static void GetBidirectionalZoomLimits(BidirectionalTrace bidirectionalTrace, Event eventToZoom,
            [Unit(Unit.m)] out double minX, [Unit(Unit.m)] out double maxX, [Unit(Unit.dB)] out double minY,
            [Unit(Unit.dB)] out double maxY)
        {
            // Computes the A->B window and the B->A window for the paired events and takes their
            // union, so both directions fit in one view. Any other event type throws
            // InvalidOperationException.
            if (bidirectionalTrace == null)
                throw new ArgumentNullException("bidirectionalTrace");
            if (eventToZoom == null)
                throw new ArgumentNullException("eventToZoom");

            // Zoom together in Y, to see the results for recalculated reflectances if any.
            double minXAB, maxXAB, minYAB, maxYAB;
            double minXBA, maxXBA, minYBA, maxYBA;
            BidirectionalPhysicalEvent bidirectionalPhysicalEvent = eventToZoom as BidirectionalPhysicalEvent;
            if (bidirectionalPhysicalEvent == null)
            {
                BidirectionalFiberSection bidirectionalFiberSection = eventToZoom as BidirectionalFiberSection;
                if (bidirectionalFiberSection == null)
                    throw new InvalidOperationException("The event to zoom must be a bidirectional physical event or a bidirectional fiber section.");
                GetSinglePulseABZoom(bidirectionalTrace.TraceAB as SinglePulseTrace, bidirectionalFiberSection.EventAB as FiberSection, out minXAB, out maxXAB, out minYAB, out maxYAB);
                GetBidirectionalBAZoom(bidirectionalTrace.TraceBA as SinglePulseTrace, bidirectionalFiberSection.EventBA as FiberSection, out minXBA, out maxXBA, out minYBA, out maxYBA);
            }
            else
            {
                GetSinglePulseABZoom(bidirectionalTrace.TraceAB as SinglePulseTrace, bidirectionalPhysicalEvent.EventAB as PhysicalEvent, out minXAB, out maxXAB, out minYAB, out maxYAB);
                GetBidirectionalBAZoom(bidirectionalTrace.TraceBA as SinglePulseTrace, bidirectionalPhysicalEvent.EventBA as PhysicalEvent, out minXBA, out maxXBA, out minYBA, out maxYBA);
            }

            minX = Math.Min(minXAB, minXBA);
            maxX = Math.Max(maxXAB, maxXBA);
            minY = Math.Min(minYAB, minYBA);
            maxY = Math.Max(maxYAB, maxYBA);
        }

        /// <summary>
        /// Gets the zoom limits of A->B, with zoom in more detail than the normal A->B zoom.
        /// </summary>
        /// <param name="singlePulseTrace">The single pulse trace.</param>
        /// <param name="eventToZoom">The event to zoom.</param>
        /// <param name="minX">The minimum X limit [m].</param>
        /// <param name="maxX">The maximum X limit [m].</param>
        /// <param name="minY">The minimum Y limit [dB].</param>
        /// <param name="maxY">The maximum Y limit [dB].</param>
        public static void GetSinglePulseABLevel2Zoom(SinglePulseTrace singlePulseTrace, Event eventToZoom,
            [Unit(Unit.m)] out double minX, [Unit(Unit.m)] out double maxX, [Unit(Unit.dB)] out double minY,
            [Unit(Unit.dB)] out double maxY)
        {
            // Mode2 halves the X caps of Mode (100 instead of 200, 10 instead of 20 pulse widths)
            // and changes how the Y margins are computed.
            GetSinglePulseABZoom(singlePulseTrace, eventToZoom, ZoomMode.Mode2, out minX, out maxX, out minY, out maxY);
        }

        /// <summary>
        /// Gets the zoom limits of A->B
        /// </summary>
        /// <param name="singlePulseTrace">The single pulse trace.</param>
        /// <param name="eventToZoom">The event to zoom.</param>
        /// <param name="minX">The minimum X limit [m].</param>
        /// <param name="maxX">The maximum X limit [m].</param>
        /// <param name="minY">The minimum Y limit [dB].</param>
        /// <param name="maxY">The maximum Y limit [dB].</param>
        public static void GetSinglePulseABZoom(SinglePulseTrace singlePulseTrace, Event eventToZoom,
            [Unit(Unit.m)] out double minX, [Unit(Unit.m)] out double maxX, [Unit(Unit.dB)] out double minY,
            [Unit(Unit.dB)] out double maxY)
        {
            // The standard mode: X capped at 200 or 20 pulse widths.
            GetSinglePulseABZoom(singlePulseTrace, eventToZoom, ZoomMode.Mode, out minX, out maxX, out minY, out maxY);
        }

        /// <summary>
        /// Selects the X and Y margin rules in GetPhysicalEventZoomList. Only Mode and Mode2 are
        /// passed in this class.
        /// </summary>
        private enum ZoomMode
        {
            /// <summary>
            /// Legacy definition.
            /// </summary>
            Legacy = 0,

            /// <summary>
            /// Zoom limits as half the range with 200 maximum.
            /// </summary>
            Mode = 1,

            /// <summary>
            /// Zoom limits as half the range with 100 maximum.
            /// </summary>
            Mode2 = 2
        }

        /// <summary>
        /// Gets the zoom limits of A->B.
        /// </summary>
        /// <param name="singlePulseTrace">The single pulse trace.</param>
        /// <param name="eventToZoom">The event to zoom.</param>
        /// <param name="zoomMode">The zoom mode.</param>
        /// <param name="minX">The minimum X [m].</param>
        /// <param name="maxX">The maximum X [m].</param>
        /// <param name="minY">The minimum Y [dB].</param>
        /// <param name="maxY">The maximum Y [dB].</param>
        private static void GetSinglePulseABZoom(SinglePulseTrace singlePulseTrace, Event eventToZoom,
            ZoomMode zoomMode, out double minX, out double maxX, out double minY, out double maxY)
        {
            // Works on the result of Clone instead of the passed event, and recomputes its sample
            // indices from its meter cursors against this trace. So an event taken from another
            // table is indexed on this trace.
            if (singlePulseTrace == null)
                throw new ArgumentNullException("singlePulseTrace");
            if (eventToZoom == null)
                throw new ArgumentNullException("eventToZoom");

            FiberSection fiberSectionToZoom = eventToZoom as FiberSection;
            if (fiberSectionToZoom == null)
            {
                PhysicalEvent physicalEventToZoom = eventToZoom as PhysicalEvent;
                if (physicalEventToZoom == null)
                    throw new InvalidOperationException("The event to zoom must be a physical event or a fiber section.");

                PhysicalEvent eventToUse = eventToZoom.Clone() as PhysicalEvent;
                eventToUse.CursorAIndex = singlePulseTrace.ConvertPositionToSampleIndex(eventToUse.CursorA);
                eventToUse.CursorBIndex = singlePulseTrace.ConvertPositionToSampleIndex(eventToUse.CursorB);
                GetPhysicalEventZoomList(singlePulseTrace, eventToUse, zoomMode, out minX, out maxX, out minY, out maxY);
            }
            else
            {
                FiberSection eventToUse = eventToZoom.Clone() as FiberSection;
                eventToUse.CursorAIndex = singlePulseTrace.ConvertPositionToSampleIndex(eventToUse.CursorA);
                eventToUse.CursorBIndex = singlePulseTrace.ConvertPositionToSampleIndex(eventToUse.CursorB);
                GetFiberSectionZoomLimit(singlePulseTrace, eventToUse, out minX, out maxX, out minY, out maxY);
            }
        }

        /// <summary>
        /// Gets the zoom limits of B->A.
        /// </summary>
        /// <param name="singlePulseTrace">The single pulse trace.</param>
        /// <param name="eventToZoom">The event to zoom.</param>
        /// <param name="minX">The minimum X limit [m].</param>
        /// <param name="maxX">The maximum X limit [m].</param>
        /// <param name="minY">The minimum Y limit [dB].</param>
        /// <param name="maxY">The maximum Y limit [dB].</param>
        public static void GetSinglePulseBAZoom(SinglePulseTrace singlePulseTrace, Event eventToZoom,
            [Unit(Unit.m)] out double minX, [Unit(Unit.m)] out double maxX, [Unit(Unit.dB)] out double minY,
            [Unit(Unit.dB)] out double maxY)
        {
            // Computes the window as in A->B, then converts both X limits with
            // ConvertBidirectionalPosition, using the span end position as the span length.
            GetSinglePulseABZoom(singlePulseTrace, eventToZoom, out minX, out maxX, out minY, out maxY);

            // Apply the appropriate zoom for showing events on singlePulseTrace in "BA" mode.
            double spansLength = singlePulseTrace.EventTable.SpanEndEvent.Position;
            minX = BidirectionalTrace.ConvertBidirectionalPosition(spansLength, minX);
            maxX = BidirectionalTrace.ConvertBidirectionalPosition(spansLength, maxX);
        }

        /// <summary>
        /// Gets the zoom limits of B->A, with zoom in more detail than the normal B->A zoom.
        /// level.
        /// </summary>
        /// <param name="singlePulseTrace">The single pulse trace.</param>
        /// <param name="eventToZoom">The event to zoom.</param>
        /// <param name="minX">The minimum X limit [m].</param>
        /// <param name="maxX">The maximum X limit [m].</param>
        /// <param name="minY">The minimum Y limit [dB].</param>
        /// <param name="maxY">The maximum Y limit [dB].</param>
        public static void GetSinglePulseBALevel2Zoom(SinglePulseTrace singlePulseTrace, Event eventToZoom,
            [Unit(Unit.m)] out double minX, [Unit(Unit.m)] out double maxX, [Unit(Unit.dB)] out double minY,
            [Unit(Unit.dB)] out double maxY)
        {
            // The same conversion as GetSinglePulseBAZoom, on the finer Mode2 window.
            GetSinglePulseABZoom(singlePulseTrace, eventToZoom, ZoomMode.Mode2, out minX, out maxX, out minY, out maxY);

            // Apply the appropriate zoom for showing events on singlePulseTrace in "BA" mode.
            double spansLength = singlePulseTrace.EventTable.SpanEndEvent.Position;
            minX = BidirectionalTrace.ConvertBidirectionalPosition(spansLength, minX);
            maxX = BidirectionalTrace.ConvertBidirectionalPosition(spansLength, maxX);
        }

        /// <summary>
        /// Gets the zoom limits of event in B->A direction.
        /// </summary>
        /// <param name="singlePulseTraceBA">The single pulse trace in B->A direction.</param>
        /// <param name="eventToZoomBA">The event (in the direction B->A) to zoom.</param>
        /// <param name="minX">The minimum X limit [m].</param>
        /// <param name="maxX">The maximum X limit [m].</param>
        /// <param name="minY">The minimum Y limit [dB].</param>
        /// <param name="maxY">The maximum Y limit [dB].</param>
        public static void GetBidirectionalBAZoom(SinglePulseTrace singlePulseTraceBA, Event eventToZoomBA,
            [Unit(Unit.m)] out double minX, [Unit(Unit.m)] out double maxX,
            [Unit(Unit.dB)] out double minY, [Unit(Unit.dB)] out double maxY)
        {
            // The B->A cursors are converted into this trace's own positions and reordered so A is
            // below B. The window is computed there and its X limits are converted back.
            if (singlePulseTraceBA == null)
                throw new ArgumentNullException("singlePulseTraceBA");
            if (eventToZoomBA == null)
                throw new ArgumentNullException("eventToZoomBA");

            // The span end position is used as the span length for every conversion in this
            // method.
            double spansLength = singlePulseTraceBA.EventTable.SpanEndEvent.Position;
            FiberSection fiberSection = eventToZoomBA as FiberSection;
            double positionA, positionB;
            if (fiberSection == null)
            {
                PhysicalEvent physicalEventToZoom = eventToZoomBA as PhysicalEvent;
                if (physicalEventToZoom == null)
                    throw new InvalidOperationException("The event to zoom must be a physical event or a fiber section.");
                PhysicalEvent eventToUse = eventToZoomBA.Clone() as PhysicalEvent;

                positionA = BidirectionalTrace.ConvertBidirectionalPosition(spansLength, eventToUse.CursorA);
                positionB = BidirectionalTrace.ConvertBidirectionalPosition(spansLength, eventToUse.CursorB);
                eventToUse.CursorA = Math.Min(positionA, positionB);
                eventToUse.CursorAIndex = singlePulseTraceBA.ConvertPositionToSampleIndex(eventToUse.CursorA);
                eventToUse.CursorB = Math.Max(positionA, positionB);
                eventToUse.CursorBIndex = singlePulseTraceBA.ConvertPositionToSampleIndex(eventToUse.CursorB);
                eventToUse.Position = eventToUse.CursorA;

                GetPhysicalEventZoomList(singlePulseTraceBA, eventToUse, ZoomMode.Mode, out minX, out maxX, out minY, out maxY);
            }
            else
            {
                FiberSection eventToUse = eventToZoomBA.Clone() as FiberSection;
                positionA = BidirectionalTrace.ConvertBidirectionalPosition(spansLength, eventToUse.CursorA);
                positionB = BidirectionalTrace.ConvertBidirectionalPosition(spansLength, eventToUse.CursorB);
                eventToUse.CursorA = Math.Min(positionA, positionB);
                eventToUse.CursorAIndex = singlePulseTraceBA.ConvertPositionToSampleIndex(eventToUse.CursorA);
                eventToUse.CursorB = Math.Max(positionA, positionB);
                eventToUse.CursorBIndex = singlePulseTraceBA.ConvertPositionToSampleIndex(eventToUse.CursorB);
                eventToUse.Position = eventToUse.CursorA;

                GetFiberSectionZoomLimit(singlePulseTraceBA, eventToUse, out minX, out maxX, out minY, out maxY);
            }
            // Convert back the positions limits.
            double tempMinX = minX;
            minX = BidirectionalTrace.ConvertBidirectionalPosition(spansLength, maxX);
            maxX = BidirectionalTrace.ConvertBidirectionalPosition(spansLength, tempMinX);
        }

        /// <summary>
        /// X margin is the larger of 1 m and 5% of the section length. For example, 2000 m gives
        /// 100 m on each side. Both ends are kept within the trace. Y spans the raw samples over
        /// the clamped indices, plus or minus 0.2, and never goes below 0.
        /// </summary>
        private static void GetFiberSectionZoomLimit(SinglePulseTrace singlePulseTrace, FiberSection fiberSection,
            [Unit(Unit.m)] out double minX, [Unit(Unit.m)] out double maxX,
            [Unit(Unit.dB)] out double minY, [Unit(Unit.dB)] out double maxY)
        {
            if (singlePulseTrace == null)
                throw new ArgumentNullException("singlePulseTrace");

            double minimumZoomMargin = 1;
            double proportionalZoomMargin = 0.05 * fiberSection.Length;
            double zoomMargin = Math.Max(minimumZoomMargin, proportionalZoomMargin);

            minX = Math.Max(fiberSection.CursorA - zoomMargin, singlePulseTrace.ConvertSampleIndexToPosition(0));
            maxX = Math.Min(fiberSection.CursorB + zoomMargin, singlePulseTrace.ConvertSampleIndexToPosition(singlePulseTrace.RawSamples.Length - 1));

            // We zoom in X direction to see the span.
            // We zoom in Y direction to see the spans.
            int zoomIndexStart = Math.Max(Math.Min(fiberSection.CursorAIndex, singlePulseTrace.RawSamples.Length - 1), 0);
            int zoomIndexEnd = Math.Max(Math.Min(fiberSection.CursorBIndex, singlePulseTrace.RawSamples.Length - 1), 0);

            double maximunY = DspTools.Max(singlePulseTrace.RawSamples, zoomIndexStart, zoomIndexEnd) / singlePulseTrace.RawSamplesFactor;
            maxY = maximunY + 0.2;
            double minimunY = DspTools.Min(singlePulseTrace.RawSamples, zoomIndexStart, zoomIndexEnd) / singlePulseTrace.RawSamplesFactor;
            minY = Math.Max(0, minimunY - 0.2);
        }

        /// <summary>
        /// X window: half of the larger of the range cap (200 or 100, at most the trace end) and
        /// the pulse-width span (20 or 10 pulse widths, at most the trace end). It is widened to
        /// 1.1 times half the event width and centered on the event. For example, pulse width 30 in
        /// Mode gives max(200, 600)/2 = 300 on each side of the center.
        /// </summary>
        private static void GetPhysicalEventZoomList(SinglePulseTrace singlePulseTrace, PhysicalEvent physicalEvent,
            ZoomMode zoomMode,
            [Unit(Unit.m)] out double minX, [Unit(Unit.m)] out double maxX, [Unit(Unit.dB)] out double minY,
            [Unit(Unit.dB)] out double maxY)
        {
            if (singlePulseTrace == null)
                throw new ArgumentNullException("singlePulseTrace");

            int zoomIndexStart = Math.Max(Math.Min(physicalEvent.CursorAIndex, singlePulseTrace.RawSamples.Length - 1), 0);
            int zoomIndexEnd = Math.Max(Math.Min(physicalEvent.CursorBIndex, singlePulseTrace.RawSamples.Length - 1), 0);
            double maxZoomX = 200;
            double minZoomX = 20; // half-pulsewidth
            if (zoomMode == ZoomMode.Mode2)
            {
                maxZoomX = 100;
                minZoomX = 10; // half-pulsewidth
            }
            double xLimit = singlePulseTrace.ConvertSampleIndexToPosition(singlePulseTrace.NumberOfSamples - 1);
            double minOfMaxX = Math.Min(xLimit, maxZoomX);
            double halfMaximumX = Math.Max(minOfMaxX, Math.Min(xLimit, minZoomX * singlePulseTrace.PulseWitdh)) / 2;
            double maximumXFromEvent = 1.1 * (physicalEvent.CursorB - physicalEvent.CursorA) / 2;
            halfMaximumX = Math.Max(halfMaximumX, maximumXFromEvent);
            double eventMiddlePosition = (physicalEvent.CursorA + physicalEvent.CursorB) / 2;
            minX = Math.Max(eventMiddlePosition - halfMaximumX, singlePulseTrace.ConvertSampleIndexToPosition(0));
            maxX = Math.Min(eventMiddlePosition + halfMaximumX, xLimit);

            // The minimum search starts a quarter pulse width into the trace, or at the event
            // start if that is later, so the first samples are left out of the minimum.
            int huntForMinimunStartXIndex = singlePulseTrace.ConvertPositionToSampleIndex(
                singlePulseTrace.PulseWitdh / 4) - singlePulseTrace.ConvertPositionToSampleIndex(0);
            int minimunZoomIndexStart = Math.Max(huntForMinimunStartXIndex, zoomIndexStart);

            double minimunY = DspTools.Min(singlePulseTrace.RawSamples, minimunZoomIndexStart, zoomIndexEnd) / singlePulseTrace.RawSamplesFactor;
            double maximunY = DspTools.Max(singlePulseTrace.RawSamples, zoomIndexStart, zoomIndexEnd) / singlePulseTrace.RawSamplesFactor;

            double minimunYFromSpans = Math.Min(singlePulseTrace.RawSamples[huntForMinimunStartXIndex], singlePulseTrace.RawSamples[zoomIndexEnd]) / singlePulseTrace.RawSamplesFactor;
            double maximunYFromEvent = Math.Max(singlePulseTrace.RawSamples[zoomIndexStart], singlePulseTrace.RawSamples[zoomIndexEnd]) / singlePulseTrace.RawSamplesFactor;
            // deltaY compares the higher event endpoint with the lower of the quarter-pulse sample
            // and the event end. A known loss larger than that widens it.
            double deltaY = maximunYFromEvent - minimunYFromSpans;
            if (!Double.IsNaN(physicalEvent.Loss))
                deltaY = Math.Max(deltaY, Math.Abs(physicalEvent.Loss));
            double minZoomY = maximunY - minimunY;

            double zoom;
            // A reflection in Mode gets 10% of its sample range above the peak, at least 2 dB. In
            // Mode2 it gets deltaY plus range times attenuation plus 0.2, at most 5, above the
            // higher endpoint.
            if (physicalEvent.Type == EventType.Reflection)
            {
                if (zoomMode == ZoomMode.Mode)
                {
                    zoom = Math.Max(minZoomY * 0.1, 2);
                    maxY = maximunY + zoom;
	            }
	            else
	            {
                    zoom = Math.Min(deltaY + minZoomY * singlePulseTrace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation + 0.2, 5);
                    maxY = maximunYFromEvent + zoom;
	            }
            }
            else
            {
                // A non-reflective event in Mode gets deltaY plus range times attenuation, at
                // least 1 dB. In Mode2 it gets a quarter of deltaY plus the same attenuation term.
                if (zoomMode == ZoomMode.Mode)
                {
                    zoom = Math.Max(deltaY + minZoomY * singlePulseTrace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation, 1); // dB.
                }
                else
                {
                    zoom = deltaY * 0.25 + minZoomY * singlePulseTrace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation;
                }
                maxY = maximunY + zoom;
            }
            // The same margin is applied below the minimum, not below 0.
            minY = Math.Max(minimunY - zoom, 0);

            // If the signal is "noisy-like", we maintain the y limit zoom but recalculate it
            // relative to the RMS noise.
            maxY = Math.Max(maxY, singlePulseTrace.RmsNoise + 4);
        }

        /// <summary>
        /// Gets the legacy zoom X limits (to refresh cursors later).
        /// </summary>
        /// <param name="eventToZoom">The event to zoom.</param>
        /// <param name="minX">The minimum X limit [m].</param>
        /// <param name="maxX">The maximum X limit [m].</param>
        public void GetLegacyZoomList(Event eventToZoom, [Unit(Unit.m)] out double minX, [Unit(Unit.m)] out double maxX)
        {
            // Returns only X limits: the sub-cursors for a physical event, the cursors for a fiber
            // section, and a zero-width window at the position for any other event.
            if (eventToZoom == null)
                throw new ArgumentNullException("eventToZoom");

            PhysicalEvent physicalEventToZoom = eventToZoom as PhysicalEvent;
            if (physicalEventToZoom == null)
            {
                FiberSection fiberSectionToZoom = eventToZoom as FiberSection;
                if (fiberSectionToZoom == null)
                {
                    minX = eventToZoom.Position;
                    maxX = eventToZoom.Position;
                }
                else
                {
                    minX = fiberSectionToZoom.CursorA;
                    maxX = fiberSectionToZoom.CursorB;
                }
            }
            else
            {
                minX = physicalEventToZoom.SubCursorA;
                maxX = physicalEventToZoom.SubCursorB;
            }
        }

        /// <summary>
        /// Gets the optimum zoom limits for the bidirectional graphic representation.
        /// </summary>
        /// <param name="bidirectionalTrace">The bidirectional trace.</param>
        /// <param name="minX">The minimum X limit [m].</param>
        /// <param name="maxX">The maximum X limit [m].</param>
        /// <param name="minY">The minimum Y limit [dB].</param>
        /// <param name="maxY">The maximum Y limit [dB].</param>
        public static void GetBidirectionalZoomOptimum(BidirectionalTrace bidirectionalTrace,
            [Unit(Unit.m)] out double minX, [Unit(Unit.m)] out double maxX, [Unit(Unit.dB)] out double minY,
            [Unit(Unit.dB)] out double maxY)
        {
            // X covers span start to span end with a 5% margin on each side; for example, a 10000
            // m span adds 500 m at each end. Y is the min and max of the A->B samples over the
            // span and of the B->A samples over the mirrored span, plus 5% of that range, never
            // below 0.
            minX = bidirectionalTrace.EventTable.SpanStartEvent.Position;
            maxX = bidirectionalTrace.EventTable.SpanEndEvent.Position;

            double marginX = (maxX - minX) * 0.05;
            minX = minX - marginX;
            maxX = maxX + marginX;

            // We zoom in X direction to see the span.
            // We zoom in Y direction to see the caps.
            SinglePulseTrace singlePulseTraceAB = bidirectionalTrace.TraceAB as SinglePulseTrace;
            SinglePulseTrace singlePulseTraceBA = bidirectionalTrace.TraceBA as SinglePulseTrace;
            int spanStartZoomIndexX = singlePulseTraceAB.ConvertPositionToSampleIndex(bidirectionalTrace.EventTable.SpanStartEvent.Position);
            int spanEndZoomIndexX = singlePulseTraceAB.ConvertPositionToSampleIndex(bidirectionalTrace.EventTable.SpanEndEvent.Position);
            // The B->A span indices are found by converting the span end and the span start with
            // the B->A trace's span end as the length, so the B->A start index comes from the span
            // end position.
            int spanStartZoomIndexBA = singlePulseTraceBA.ConvertPositionToSampleIndex(BidirectionalTrace.ConvertBidirectionalPosition(singlePulseTraceBA.EventTable.SpanEndEvent.Position, bidirectionalTrace.EventTable.SpanEndEvent.Position));
            int spanEndZoomIndexBA = singlePulseTraceBA.ConvertPositionToSampleIndex(BidirectionalTrace.ConvertBidirectionalPosition(singlePulseTraceBA.EventTable.SpanEndEvent.Position, bidirectionalTrace.EventTable.SpanStartEvent.Position));
            minY = Math.Min(DspTools.Min(singlePulseTraceAB.RawSamples, spanStartZoomIndexX, spanEndZoomIndexX) / singlePulseTraceAB.RawSamplesFactor,
                DspTools.Min(singlePulseTraceBA.RawSamples, spanStartZoomIndexBA, spanEndZoomIndexBA) / singlePulseTraceBA.RawSamplesFactor);
            maxY = Math.Max(DspTools.Max(singlePulseTraceAB.RawSamples, spanStartZoomIndexX, spanEndZoomIndexX) / singlePulseTraceAB.RawSamplesFactor,
                DspTools.Max(singlePulseTraceBA.RawSamples, spanStartZoomIndexBA, spanEndZoomIndexBA) / singlePulseTraceBA.RawSamplesFactor);

            double marginY = (maxY - minY) * 0.05;
            minY = Math.Max(0, minY - marginY);
            maxY = maxY + marginY;
        }

        /// <summary>
        /// Gets the zoom limits at the span level in the two ways.
        /// </summary>
        /// <param name="bidirectionalTrace">The bidirectional trace with the saved events.</param>
        /// <param name="minX">The minimum X limit [m].</param>
        /// <param name="maxX">The maximum X limit [m].</param>
        /// <param name="minY">The minimum Y limit [dB].</param>
        /// <param name="maxY">The maximum Y limit [dB].</param>
        public static void GetBidirectionalZoomSpans(BidirectionalTrace bidirectionalTrace,
            [Unit(Unit.m)] out double minX, [Unit(Unit.m)] out double maxX, [Unit(Unit.dB)] out double minY,
            [Unit(Unit.dB)] out double maxY)
        {
            // The same window as GetBidirectionalZoomOptimum, except that the sample indices are
            // clamped before the min and max are read.
            minX = bidirectionalTrace.EventTable.SpanStartEvent.Position;
            maxX = bidirectionalTrace.EventTable.SpanEndEvent.Position;

            double marginX = (maxX - minX) * 0.05;
            minX = minX - marginX;
            maxX = maxX + marginX;

            // We zoom in X direction to see the spans.
            // We zoom in Y direction to see the caps.
            SinglePulseTrace singlePulseTraceAB = bidirectionalTrace.TraceAB as SinglePulseTrace;
            SinglePulseTrace singlePulseTraceBA = bidirectionalTrace.TraceBA as SinglePulseTrace;
            int spanStartZoomIndexAB = singlePulseTraceAB.ConvertPositionToSampleIndex(bidirectionalTrace.EventTable.SpanStartEvent.Position);
            int spanEndZoomIndexAB = singlePulseTraceAB.ConvertPositionToSampleIndex(bidirectionalTrace.EventTable.SpanEndEvent.Position);
            int spanStartZoomIndexBA = singlePulseTraceBA.ConvertPositionToSampleIndex(BidirectionalTrace.ConvertBidirectionalPosition(singlePulseTraceBA.EventTable.SpanEndEvent.Position, bidirectionalTrace.EventTable.SpanEndEvent.Position));
            int spanEndZoomIndexBA = singlePulseTraceBA.ConvertPositionToSampleIndex(BidirectionalTrace.ConvertBidirectionalPosition(singlePulseTraceBA.EventTable.SpanEndEvent.Position, bidirectionalTrace.EventTable.SpanStartEvent.Position));
            spanStartZoomIndexAB = Math.Max(0, spanStartZoomIndexAB);
            spanStartZoomIndexBA = Math.Max(0, spanStartZoomIndexBA);
            spanEndZoomIndexAB = Math.Min(spanEndZoomIndexAB, singlePulseTraceAB.RawSamples.Length);
            spanEndZoomIndexBA = Math.Min(spanEndZoomIndexBA, singlePulseTraceBA.RawSamples.Length);
            minY = Math.Min(DspTools.Min(singlePulseTraceAB.RawSamples, spanStartZoomIndexAB, spanEndZoomIndexAB) / singlePulseTraceAB.RawSamplesFactor,
                DspTools.Min(singlePulseTraceBA.RawSamples, spanStartZoomIndexBA, spanEndZoomIndexBA) / singlePulseTraceBA.RawSamplesFactor);
            maxY = Math.Max(DspTools.Max(singlePulseTraceAB.RawSamples, spanStartZoomIndexAB, spanEndZoomIndexAB) / singlePulseTraceAB.RawSamplesFactor,
                DspTools.Max(singlePulseTraceBA.RawSamples, spanStartZoomIndexBA, spanEndZoomIndexBA) / singlePulseTraceBA.RawSamplesFactor);

            double marginY = (maxY - minY) * 0.05;
            minY = Math.Max(0, minY - marginY);
            maxY = maxY + marginY;
        }

        /// <summary>
        /// Computes the position tolerance to use with a <see cref="PhysicalEvent"/> to find it.
        /// </summary>
        public static double ComputeEventPositionTolerance(SinglePulseTrace singlePulseTrace)
        {
            // With acquisition data, the delay tolerance is converted to distance with the trace's
            // fiber. Without it, the result is the larger of 10% of the pulse width and two sample
            // distances.
            if (singlePulseTrace.AcquisitionDatas.Count > 0)
            {
                double timeOfFlight = ComputeEventDelayTolerance(singlePulseTrace.AcquisitionDatas[0]);
                return singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(timeOfFlight);
            }
            else
            {
                double distancePerSample = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.SamplingPeriod);
                return ComputeOverallTolerance(singlePulseTrace.PulseWidth, distancePerSample);
            }
        }

        /// <summary>
        /// Computes the position tolerance to use with a <see cref="PhysicalEvent"/> to find it.
        /// </summary>
        public static double ComputeEventPositionTolerance(SinglePulseTrace singlePulseTrace, PhysicalEvent physicalEvent)
        {
            if (singlePulseTrace.AcquisitionDatas.Count > 0)
            {
                double timeOfFlight = ComputeEventDelayTolerance(singlePulseTrace.AcquisitionDatas[0]); // from deltaT.
                // The tolerance grows as the event nears the noise. The factor is 1 + 2 * (1 -
                // min(1, s/8)), where s is the level above the RMS noise, clipped at 0. At the
                // noise the factor is 3, at 8 or more above it the factor is 1, and 4 above gives
                // 2.
                double signalAboveNoise = Math.Max(0, physicalEvent.CurveLevel - singlePulseTrace.RmsNoise);
                double signalToNoiseMul = 1 + (1 - Math.Min(1, signalAboveNoise / 8)) * 2;
                return singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(timeOfFlight * signalToNoiseMul);
            }
            else
            {
                double distancePerSample = singlePulseTrace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(singlePulseTrace.SamplingPeriod);
                return ComputeOverallTolerance(singlePulseTrace.PulseWidth, distancePerSample);
            }
        }

        /// <summary>
        /// Computes the position tolerance to use with a <see cref="PhysicalEvent"/> to find it.
        /// </summary>
        public static double ComputeEventPositionTolerance(AcquisitionData acquisitionData)
        {
            double timeOfFlight = EventAnalysis.ComputeEventDelayTolerance(acquisitionData);

            // Converts with a default PhysicalFiberCharacteristics, not with a trace's own fiber
            // settings.
            PhysicalFiberCharacteristics pfc = new PhysicalFiberCharacteristics();
            return pfc.ConvertTimeOfFlightToDistance(timeOfFlight);
        }

        /// <summary>
        /// Computes the delay tolerance to use with a <see cref="PhysicalEvent"/> to find it,
        /// from the sampling period and filter bandwidths of the <see cref="AcquisitionData"/>.
        /// </summary>
        public static double ComputeEventDelayTolerance(AcquisitionData acquisitionData)
        {
            PhysicalFiberCharacteristics physicalFiberCharacteristics = new PhysicalFiberCharacteristics();
            double distancePerSample = physicalFiberCharacteristics.ConvertTimeOfFlightToDistance(acquisitionData.DeltaT);
            // Each filter contributes a time constant of 1/(2πf); a HighBandwidthFilter of 0 or
            // less contributes nothing.
            double bandwidthTimeConstant = 1 / (2 * Math.PI * acquisitionData.Bandwidth);
            double highBandwidthTimeConstant = 0;
            if (acquisitionData.HighBandwidthFilter > 0)
                highBandwidthTimeConstant = 1 / (2 * Math.PI * acquisitionData.HighBandwidthFilter);
            // The sampling step and the time constants add as a root sum of squares. For example,
            // DeltaT 10 ns and a 10 MHz bandwidth (15.9 ns) give about 18.8 ns; doubled in
            // ComputeOverallTolerance to 37.6 ns, this beats 10% of a 100 ns pulse.
            double timeOfFlight = Math.Sqrt(
                Math.Pow(acquisitionData.DeltaT, 2) +
                Math.Pow(bandwidthTimeConstant, 2) +
                Math.Pow(highBandwidthTimeConstant, 2));
            // This line is to improve the tolerance for longer pulse widths or smaller sampling resolution.
            return ComputeOverallTolerance(acquisitionData.CalibratedPulseWidth, timeOfFlight);
        }

        /// <summary>
        /// The tolerance is the larger of 10% of the pulse width and twice the sampling resolution.
        /// </summary>
        private static double ComputeOverallTolerance(double pulseWidth, double samplingResolution)
        {
            return Math.Max(pulseWidth * 0.1, samplingResolution * 2);
        }
    }
}
