using System;
using System.Collections.Generic;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Analysis of the events of a single pulse trace after its table was read or edited: setting
    /// the spans, inserting an event, the curve levels, and the span length, loss and optical
    /// return loss.
    /// </summary>
    public class EventAnalysis
    {
        private Trace trace;

        public EventAnalysis()
        {
        }

        public EventAnalysis(Trace trace)
        {
            this.trace = trace;
        }

        /// <summary>The trace analysed; a single pulse trace.</summary>
        public Trace Trace
        {
            get { return this.trace; }
            set { this.trace = value; }
        }

        private SinglePulseTrace SinglePulseTrace
        {
            get
            {
                SinglePulseTrace singlePulseTrace = this.trace as SinglePulseTrace;
                if (singlePulseTrace == null)
                {
                    throw new InvalidOperationException("The event analysis needs a single pulse trace.");
                }
                return singlePulseTrace;
            }
        }

        private EventManager CreateManager()
        {
            SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
            EventManager manager = new EventManager(singlePulseTrace, new TraceMeasurements(singlePulseTrace));
            manager.Tolerance = double.IsNaN(this.EventMatchingTolerance) ? EventMatching.ComputeDefaultTolerance(singlePulseTrace) : this.EventMatchingTolerance;
            return manager;
        }

        /// <summary>
        /// The distance (m) within which an event to insert or a span position matches an event of the table; NaN (the
        /// default) takes the trace's default tolerance.
        /// </summary>
        public double EventMatchingTolerance { get; set; } = double.NaN;

        /// <summary>How a setting of the spans ended.</summary>
        public enum SetSpansFailResult
        {
            NoFail,
            /// <summary>The span start does not stand before the span end.</summary>
            SpanStartAfterSpanEnd,
            /// <summary>The span start falls outside the trace.</summary>
            FailOnSpanStart,
            /// <summary>The span end falls outside the trace.</summary>
            FailOnSpanEnd,
            /// <summary>The span start and the span end both fall outside the trace.</summary>
            BothFailed
        }

        /// <summary>Whether the span start and span end events count in the span loss.</summary>
        public bool IncludeSpanStart
        {
            get { return this.SinglePulseTrace.IncludeSpanStart; }
            set { this.SinglePulseTrace.IncludeSpanStart = value; }
        }

        public bool IncludeSpanEnd
        {
            get { return this.SinglePulseTrace.IncludeSpanEnd; }
            set { this.SinglePulseTrace.IncludeSpanEnd = value; }
        }

        /// <summary>Whether Analyse keeps the span start and span end where they stand.</summary>
        public bool KeepSpanStart { get; set; }

        public bool KeepSpanEnd { get; set; }

        /// <summary>
        /// Sets the spans at positions (m) counted from the trace's first event, then the span values; a span start
        /// that does not stand before the span end sets nothing.
        /// </summary>
        public SetSpansFailResult SetSpans(double spanStartPosition, double spanEndPosition)
        {
            if (spanStartPosition >= spanEndPosition)
            {
                return SetSpansFailResult.SpanStartAfterSpanEnd;
            }
            this.SetSpans(spanStartPosition, spanEndPosition, false);
            return SetSpansFailResult.NoFail;
        }

        /// <summary>
        /// Sets the span start a launch fiber length (m) after the trace's first event and the span end a span length
        /// after it.
        /// </summary>
        public SetSpansFailResult SetSpansWithLaunchAndSpanLength(double launchLength, double spanLength)
        {
            return this.SetSpansWithinTrace(launchLength, launchLength + spanLength);
        }

        /// <summary>
        /// Sets the span start a launch fiber length (m) after the trace's first event and the span end a receive fiber
        /// length before its last event.
        /// </summary>
        public SetSpansFailResult SetSpansWithLaunchReceive(double launchLength, double receiveLength)
        {
            PhysicalEventCollection physicalEvents = this.SinglePulseTrace.PhysicalEvents;
            double fiberLength = physicalEvents.Count > 0 ? physicalEvents[physicalEvents.Count - 1].Position - physicalEvents[0].Position : 0;
            return this.SetSpansWithinTrace(launchLength, fiberLength - receiveLength);
        }

        // Sets the spans at positions counted from the first event when both fall on the trace's samples.
        private SetSpansFailResult SetSpansWithinTrace(double spanStartPosition, double spanEndPosition)
        {
            SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
            PhysicalEventCollection physicalEvents = singlePulseTrace.PhysicalEvents;
            double origin = physicalEvents.Count > 0 ? physicalEvents[0].Position : 0;
            double first = singlePulseTrace.ConvertSampleIndexToPosition(0) - origin;
            double last = singlePulseTrace.ConvertSampleIndexToPosition(Math.Max(0, (singlePulseTrace.Samples ?? new double[0]).Length - 1)) - origin;
            if (spanStartPosition < first || spanStartPosition > last)
            {
                return spanEndPosition < first || spanEndPosition > last ? SetSpansFailResult.BothFailed : SetSpansFailResult.FailOnSpanStart;
            }
            if (spanEndPosition < first || spanEndPosition > last)
            {
                return SetSpansFailResult.FailOnSpanEnd;
            }
            return this.SetSpans(spanStartPosition, spanEndPosition);
        }

        /// <summary>
        /// Finds the events of the trace anew as its EventDetectionThresholds give them (DetectEvents), then measures again
        /// every event and fiber section of the table on the trace, at the positions its samples stand at
        /// with the trace's index and helix factor: the spans stay where they are
        /// when KeepSpanStart and KeepSpanEnd are set, else they go to the first and last events. Then the span values.
        /// </summary>
        public void Analyse()
        {
            SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
            singlePulseTrace.RecalculatePositions();
            EventManager manager = this.CreateManager();
            this.DetectEvents(singlePulseTrace, manager);
            TraceMeasurements measurements = new TraceMeasurements(singlePulseTrace);
            foreach (PhysicalEvent physicalEvent in singlePulseTrace.PhysicalEvents)
            {
                measurements.MeasureEvent(physicalEvent);
            }
            manager.RebuildSections();
            PhysicalEventCollection physicalEvents = singlePulseTrace.PhysicalEvents;
            if (physicalEvents.Count > 0)
            {
                // The trace's first event is its launch level (the launch fiber's length is read from it).
                foreach (PhysicalEvent physicalEvent in physicalEvents)
                {
                    physicalEvent.Status &= ~EventStatus.LaunchLevel;
                }
                physicalEvents[0].Status |= EventStatus.LaunchLevel;
                if (!this.KeepSpanStart || singlePulseTrace.EventTable.SpanStartEvent == null)
                {
                    foreach (PhysicalEvent physicalEvent in physicalEvents)
                    {
                        physicalEvent.Status &= ~EventStatus.SpanStart;
                    }
                    physicalEvents[0].Status |= EventStatus.SpanStart;
                }
                if (!this.KeepSpanEnd || singlePulseTrace.EventTable.SpanEndEvent == null)
                {
                    foreach (PhysicalEvent physicalEvent in physicalEvents)
                    {
                        physicalEvent.Status &= ~EventStatus.SpanEnd;
                    }
                    physicalEvents[physicalEvents.Count - 1].Status |= EventStatus.SpanEnd;
                }
            }
            this.UpdateSpansValues();
        }

        // The events the user set, which an analysis keeps where they stand: inserted by hand, or kept where the analysis finds none.
        private const EventStatus UserEvents = EventStatus.Manual | EventStatus.Added | EventStatus.ForceEvent;

        /// <summary>
        /// Replaces the physical events of the table, but the spans kept (KeepSpanStart, KeepSpanEnd) and the user's events, by
        /// those found on the trace: its launch at the first sample, then, at each edge of the backscatter (FindEdges) and
        /// measured there, an event that loses at least the splice loss threshold (either way) or reflects at least the
        /// reflectance threshold, up to the fiber's end: the first event after which the trace is noise, or that loses at least
        /// the end of fiber threshold. A trace without samples keeps its table.
        /// </summary>
        private void DetectEvents(SinglePulseTrace trace, EventManager manager)
        {
            if (trace.Samples == null || trace.Samples.Length == 0)
            {
                return;
            }
            EventDetectionThresholds thresholds = trace.EventDetectionThresholds ?? new EventDetectionThresholds();
            for (int i = trace.EventTable.Count - 1; i >= 0; i--)
            {
                PhysicalEvent physicalEvent = trace.EventTable[i] as PhysicalEvent;
                if (physicalEvent != null && (physicalEvent.Status & UserEvents) == 0
                    && !(this.KeepSpanStart && (physicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
                    && !(this.KeepSpanEnd && (physicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd))
                {
                    trace.EventTable.RemoveAt(i);
                }
            }
            manager.TryInsertEvent(Probe(trace.ConvertSampleIndexToPosition(0)), false);
            List<double> positions = new List<double>();
            foreach (int edge in FindEdges(trace, thresholds.SpliceLoss, manager.Tolerance))
            {
                positions.Add(trace.ConvertSampleIndexToPosition(edge));
            }
            // Each edge is measured first on a copy of the trace where they all stand, put there from the last on (as each
            // event's markers stop before the next one's edge).
            SinglePulseTrace trial = (SinglePulseTrace)trace.Clone();
            EventManager trialManager = new EventManager(trial, new TraceMeasurements(trial)) { Tolerance = manager.Tolerance };
            PhysicalEvent[] candidates = new PhysicalEvent[positions.Count];
            for (int i = positions.Count - 1; i >= 0; i--)
            {
                candidates[i] = trialManager.TryInsertEvent(Probe(positions[i]), false);
            }
            List<double> found = new List<double>();
            foreach (PhysicalEvent candidate in candidates)
            {
                if (candidate == null)
                {
                    continue;
                }
                bool end = (candidate.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber || candidate.Loss >= thresholds.EndOfFiber;
                if (end || Math.Abs(candidate.Loss) >= thresholds.SpliceLoss
                    || ((candidate.Status & EventStatus.Reflective) == EventStatus.Reflective && candidate.Reflectance >= thresholds.Reflectance))
                {
                    found.Add(candidate.Position);
                }
                if (end)
                {
                    break;
                }
            }
            for (int i = found.Count - 1; i >= 0; i--)
            {
                manager.TryInsertEvent(Probe(found[i]), false);
            }
        }

        // An event to insert at a position, its markers all there.
        private static PhysicalEvent Probe(double position)
        {
            PhysicalEvent probe = new PhysicalEvent();
            probe.Position = probe.CursorA = probe.CursorB = probe.SubCursorA = probe.SubCursorB = position;
            probe.Type = EventType.Event;
            return probe;
        }

        /// <summary>
        /// The first sample of each edge of the trace, up to where it falls within EndOfFiberMargin of its noise floor: a run
        /// of samples from which, a pulse width on, the trace stands under (or over) the backscatter's own fall by half the
        /// splice loss threshold and more than the steps' spread (ten times their lower quartile spread and EdgeStepMargin), or
        /// over it by more than ReflectiveThreshold; each run gives one edge. An edge within the tolerance (m) of the one before
        /// it is that one's (a peak's fall), but for a rise after a fall, which stands for both (a reflection past a loss).
        /// </summary>
        private static List<int> FindEdges(SinglePulseTrace trace, double spliceLoss, double tolerance)
        {
            double[] samples = trace.Samples ?? new double[0];
            List<int> edges = new List<int>();
            int width = Math.Max(1, (int)Math.Ceiling(Math.Max(trace.Pulse, EventManager.ShortestTransition) / trace.SamplingPeriod));
            double floor = double.IsNaN(trace.RmsNoise) ? 0.0 : Math.Max(0.0, trace.RmsNoise);
            int last = 0;
            while (last + 1 < samples.Length && samples[last + 1] >= floor + TraceMeasurements.EndOfFiberMargin)
            {
                last++;
            }
            if (last < 2)
            {
                return edges;
            }
            double[] steps = new double[last];
            double[] spreads = new double[last];
            for (int i = 0; i < last; i++)
            {
                steps[i] = samples[i] - samples[i + 1];
            }
            Array.Sort(steps);
            double fall = steps[last / 2];
            for (int i = 0; i < last; i++)
            {
                spreads[i] = Math.Abs(steps[i] - fall);
            }
            // A trace of few samples holds more event than fiber: the spread is taken from the quarter of the steps that spread least.
            Array.Sort(spreads);
            double margin = 10.0 * spreads[spreads.Length / 4] + TraceMeasurements.EdgeStepMargin;
            int lastSign = 0;
            // The trace's fall over a pulse width beyond the backscatter's: over 0 on a loss, under 0 on a rise.
            Func<int, double> excess = i => samples[i] - samples[Math.Min(samples.Length - 1, i + width)] - (Math.Min(samples.Length - 1, i + width) - i) * fall;
            Func<int, int> side = i => (Math.Abs(excess(i)) >= spliceLoss / 2 && Math.Abs(excess(i)) > margin) || -excess(i) > TraceMeasurements.ReflectiveThreshold ? Math.Sign(excess(i)) : 0;
            for (int i = 0; i <= last; i++)
            {
                int sign = side(i);
                if (sign == 0)
                {
                    continue;
                }
                int runEnd = i;
                while (runEnd < last && side(runEnd + 1) == sign)
                {
                    runEnd++;
                }
                // Its first sample: the first past the run's start whose step leaves the backscatter's, the run's way, by a quarter
                // of the largest such step up to a pulse width past the run; on a fall, the first of the samples up to it that fall
                // by more than the steps' spread (a sample on the fall would leave part of the loss to the fiber before it).
                int to = Math.Min(samples.Length - 1, runEnd + width), edge = i + 1;
                double largest = 0;
                for (int j = i + 1; j <= to; j++)
                {
                    largest = Math.Max(largest, sign * (samples[j - 1] - samples[j] - fall));
                }
                while (edge < to && sign * (samples[edge - 1] - samples[edge] - fall) < largest / 4)
                {
                    edge++;
                }
                while (sign > 0 && edge > i + 1 && samples[edge - 2] - samples[edge - 1] - fall > margin)
                {
                    edge--;
                }
                bool near = edges.Count > 0 && trace.ConvertSampleIndexToPosition(edge) - trace.ConvertSampleIndexToPosition(edges[edges.Count - 1]) <= tolerance;
                if (near && !(sign < 0 && lastSign > 0))
                {
                    i = runEnd;
                    continue;
                }
                if (near)
                {
                    edges.RemoveAt(edges.Count - 1);
                }
                edges.Add(edge);
                lastSign = sign;
                i = runEnd;
            }
            return edges;
        }

        /// <summary>Measures again the reflectance (and loss) of every event, then the span values.</summary>
        public void RecalculateReflectancesValues()
        {
            SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
            TraceMeasurements measurements = new TraceMeasurements(singlePulseTrace);
            foreach (PhysicalEvent physicalEvent in singlePulseTrace.PhysicalEvents)
            {
                EventStatus spans = physicalEvent.Status & (EventStatus.SpanStart | EventStatus.SpanEnd);
                measurements.MeasureEvent(physicalEvent);
                physicalEvent.Status |= spans;
            }
            this.UpdateSpansValues();
        }

        /// <summary>
        /// Whether an event of the trace has its markers unset or out of order along the fiber (sub-marker A, marker A,
        /// marker B, sub-marker B), as an old SOR file may store them.
        /// </summary>
        public bool IsFixCursorsNeeded
        {
            get
            {
                SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
                if (singlePulseTrace == null || singlePulseTrace.EventTable == null)
                {
                    return false;
                }
                foreach (Event tableEvent in singlePulseTrace.EventTable)
                {
                    if (tableEvent is PhysicalEvent physicalEvent && NeedsCursorFix(physicalEvent))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>Measures each event whose markers need fixing again on the trace, its markers found anew.</summary>
        public void FixCursors()
        {
            SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
            if (singlePulseTrace == null || singlePulseTrace.EventTable == null)
            {
                return;
            }
            List<PhysicalEvent> toFix = new List<PhysicalEvent>();
            foreach (Event tableEvent in singlePulseTrace.EventTable)
            {
                if (tableEvent is PhysicalEvent physicalEvent && NeedsCursorFix(physicalEvent))
                {
                    toFix.Add(physicalEvent);
                }
            }
            foreach (PhysicalEvent physicalEvent in toFix)
            {
                this.ModifyEvent(physicalEvent, (PhysicalEvent)physicalEvent.Clone(), false);
            }
        }

        private static bool NeedsCursorFix(PhysicalEvent physicalEvent)
        {
            double[] markers = { physicalEvent.SubCursorA, physicalEvent.CursorA, physicalEvent.CursorB, physicalEvent.SubCursorB };
            for (int i = 0; i < markers.Length; i++)
            {
                if (double.IsNaN(markers[i]) || (i > 0 && markers[i] < markers[i - 1]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The position seen from the other end of the trace's span: the span end's position (the span length when
        /// the trace has no span end) less the position.</summary>
        public static double ReversePosition(double position, SinglePulseTrace trace)
        {
            PhysicalEvent spanEnd = trace == null || trace.EventTable == null ? null : trace.EventTable.SpanEndEvent;
            double end = spanEnd != null ? spanEnd.Position : (trace == null ? 0 : trace.SpansLength);
            return end - position;
        }

        /// <summary>
        /// The event seen from the other end of the trace's span (a trace measured from B shown from A): a copy at the span
        /// end's position less its own, its markers moved with it (where an insertion places it), with the span start and
        /// end flags exchanged; null for no event.
        /// </summary>
        public static PhysicalEvent ReverseEvent(PhysicalEvent physicalEvent, SinglePulseTrace trace)
        {
            if (physicalEvent == null)
            {
                return null;
            }
            PhysicalEvent reversed = (PhysicalEvent)physicalEvent.Clone();
            PhysicalEvent spanEnd = trace == null || trace.EventTable == null ? null : trace.EventTable.SpanEndEvent;
            double end = spanEnd != null ? spanEnd.Position : (trace == null ? 0 : trace.SpansLength);
            reversed.Position = end - physicalEvent.Position;
            double shift = reversed.Position - physicalEvent.Position;
            reversed.CursorA += shift;
            reversed.CursorB += shift;
            reversed.SubCursorA += shift;
            reversed.SubCursorB += shift;
            EventStatus status = physicalEvent.Status & ~(EventStatus.SpanStart | EventStatus.SpanEnd);
            if ((physicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
            {
                status |= EventStatus.SpanEnd;
            }
            if ((physicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
            {
                status |= EventStatus.SpanStart;
            }
            reversed.Status = status;
            return reversed;
        }

        /// <summary>
        /// Keeps the coupler port flag on the events within the span only: an event the spans leave outside is no
        /// longer a coupler port of the link.
        /// </summary>
        public void CheckForCouplerPort()
        {
            PhysicalEventCollection physicalEvents = this.SinglePulseTrace.PhysicalEvents;
            PhysicalEvent spanStart = this.SinglePulseTrace.EventTable.SpanStartEvent;
            PhysicalEvent spanEnd = this.SinglePulseTrace.EventTable.SpanEndEvent;
            foreach (PhysicalEvent physicalEvent in physicalEvents)
            {
                if ((spanStart != null && physicalEvent.Position < spanStart.Position) || (spanEnd != null && physicalEvent.Position > spanEnd.Position))
                {
                    physicalEvent.Status &= ~EventStatus.CouplerPort;
                }
            }
        }

        /// <summary>Whether the user may delete the event: a physical event that is not a span start or end.</summary>
        public static bool CanDeleteEvent(Event eventToDelete)
        {
            PhysicalEvent physicalEvent = eventToDelete as PhysicalEvent;
            return physicalEvent != null && (physicalEvent.Status & (EventStatus.SpanStart | EventStatus.SpanEnd)) == EventStatus.None;
        }

        /// <summary>Whether the user may modify the event: a physical event or a fiber section.</summary>
        public static bool CanModifyEvent(Event eventToModify)
        {
            return eventToModify is PhysicalEvent || eventToModify is FiberSection;
        }

        /// <summary>
        /// Inserts a copy of the event, measured on the trace (with its sub-markers as given when fixSubCursor is
        /// set) and marked Added, which an analysis keeps; throws OverlappingPhysicalEventsException when an event of the table stands there already.
        /// </summary>
        public PhysicalEvent InsertEvent(PhysicalEvent eventToInsert, bool fixSubCursor)
        {
            PhysicalEvent inserted = this.CreateManager().TryInsertEvent(eventToInsert, fixSubCursor);
            if (inserted == null)
            {
                throw new OverlappingPhysicalEventsException();
            }
            inserted.Status |= EventStatus.Added;
            this.UpdateSpansValues();
            return inserted;
        }

        // The index in the table of the event, or of the physical event at its position (the table may be a copy).
        private int IndexOfEvent(PhysicalEvent physicalEvent)
        {
            EventCollection table = this.SinglePulseTrace.EventTable;
            int index = table.IndexOf(physicalEvent);
            for (int i = 0; index < 0 && i < table.Count; i++)
            {
                PhysicalEvent candidate = table[i] as PhysicalEvent;
                if (candidate != null && Math.Abs(candidate.Position - physicalEvent.Position) < 1e-6)
                {
                    index = i;
                }
            }
            return index;
        }

        /// <summary>Deletes the physical event of the table (or the one at its position); the sections around it become one.</summary>
        public void DeleteEvent(PhysicalEvent eventToDelete)
        {
            int index = this.IndexOfEvent(eventToDelete);
            if (index < 0)
            {
                throw new ArgumentException("The event is not in the trace's table.", "eventToDelete");
            }
            this.CreateManager().DeleteEvent(index);
            this.UpdateSpansValues();
        }

        /// <summary>
        /// Replaces an event of the table by the modified one, measured on the trace, keeping its span flags;
        /// throws OverlappingPhysicalEventsException (the table as it was) when another event stands there, and
        /// InvalidSpanPositionException (nothing changed) when a span start would move to or past the span end, or a
        /// span end to or before the span start.
        /// </summary>
        public PhysicalEvent ModifyEvent(PhysicalEvent eventToModify, PhysicalEvent modifiedEvent, bool fixSubCursor)
        {
            SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
            int index = this.IndexOfEvent(eventToModify);
            if (index < 0)
            {
                throw new ArgumentException("The event is not in the trace's table.", "eventToModify");
            }
            eventToModify = (PhysicalEvent)singlePulseTrace.EventTable[index];
            EventStatus spans = eventToModify.Status & (EventStatus.SpanStart | EventStatus.SpanEnd);
            PhysicalEvent spanStart = singlePulseTrace.EventTable.SpanStartEvent;
            PhysicalEvent spanEnd = singlePulseTrace.EventTable.SpanEndEvent;
            if ((spans == EventStatus.SpanStart && spanEnd != null && modifiedEvent.Position >= spanEnd.Position) ||
                (spans == EventStatus.SpanEnd && spanStart != null && modifiedEvent.Position <= spanStart.Position))
            {
                throw new InvalidSpanPositionException();
            }
            EventManager manager = this.CreateManager();
            manager.DeleteEvent(index);
            PhysicalEvent inserted = manager.TryInsertEvent(modifiedEvent, fixSubCursor);
            if (inserted == null)
            {
                manager.InsertEventWithFixedMarkers(eventToModify);
                throw new OverlappingPhysicalEventsException();
            }
            inserted.Status |= spans | EventStatus.Changed;
            inserted.Changed = true;
            manager.RebuildSections();
            this.UpdateSpansValues();
            return inserted;
        }

        /// <summary>Measures the loss of a fiber section of the table again between markers A and B (m).</summary>
        public void ModifyFiberSectionLoss(FiberSection fiberSection, double markerAPosition, double markerBPosition)
        {
            SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
            TraceMeasurements measurements = new TraceMeasurements(singlePulseTrace);
            // The attenuation measured between the markers gives the loss of the whole section.
            fiberSection.Attenuation = measurements.ComputeSectionAttenuation(markerAPosition, markerBPosition);
            fiberSection.InvalidAttenuation = double.IsNaN(fiberSection.Attenuation);
            fiberSection.Loss = fiberSection.Attenuation * fiberSection.Length;
            fiberSection.Changed = true;
            this.UpdateSpansValues();
        }

        // The zoom window (x in m, y in dB) around an event of a trace: twice the event's extent (at least ten pulse
        // widths) on each side, the trace's levels there and 2 dB of margin.
        private static void ZoomAround(SinglePulseTrace trace, double position, double extent, out double minX, out double maxX, out double minY, out double maxY, double level = 1.0)
        {
            double pulseLength = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(trace.Pulse);
            double margin = Math.Max(2.0 * extent, 10.0 * level * pulseLength);
            minX = position - margin;
            maxX = position + margin;
            LevelRange(trace, minX, maxX, out minY, out maxY);
        }

        private static void LevelRange(SinglePulseTrace trace, double fromPosition, double toPosition, out double minY, out double maxY)
        {
            minY = double.MaxValue;
            maxY = double.MinValue;
            double[] samples = trace.Samples ?? new double[0];
            int first = Math.Max(0, trace.ConvertPositionToSampleIndex(fromPosition));
            int last = Math.Min(samples.Length - 1, trace.ConvertPositionToSampleIndex(toPosition));
            for (int i = first; i <= last; i++)
            {
                if (!double.IsNaN(samples[i]) && !double.IsInfinity(samples[i]))
                {
                    minY = Math.Min(minY, samples[i]);
                    maxY = Math.Max(maxY, samples[i]);
                }
            }
            if (minY > maxY)
            {
                minY = 0;
                maxY = 0;
            }
            minY -= 2.0;
            maxY += 2.0;
        }

        private static double ExtentOf(Event zoomEvent)
        {
            PhysicalEvent physicalEvent = zoomEvent as PhysicalEvent;
            if (physicalEvent != null)
            {
                return Math.Max(0, physicalEvent.CursorB - physicalEvent.CursorA);
            }
            return Math.Max(0, zoomEvent.Length);
        }

        /// <summary>The zoom window (x in m, y in dB) of the A to B trace around the event.</summary>
        public static void GetSinglePulseABZoom(SinglePulseTrace trace, Event zoomEvent, out double minX, out double maxX, out double minY, out double maxY)
        {
            ZoomAround(trace, zoomEvent.Position + ExtentOf(zoomEvent) / 2.0, ExtentOf(zoomEvent), out minX, out maxX, out minY, out maxY);
        }

        /// <summary>The second zoom level of the A to B trace around the event: a window twice as wide as the first.</summary>
        public static void GetSinglePulseABLevel2Zoom(SinglePulseTrace trace, Event zoomEvent, out double minX, out double maxX, out double minY, out double maxY)
        {
            ZoomAround(trace, zoomEvent.Position + ExtentOf(zoomEvent) / 2.0, 2.0 * ExtentOf(zoomEvent), out minX, out maxX, out minY, out maxY, 2.0);
        }

        /// <summary>The third zoom level of the A to B trace around the event: a window four times as wide as the first.</summary>
        public static void GetSinglePulseABLevel3Zoom(SinglePulseTrace trace, Event zoomEvent, out double minX, out double maxX, out double minY, out double maxY)
        {
            ZoomAround(trace, zoomEvent.Position + ExtentOf(zoomEvent) / 2.0, 4.0 * ExtentOf(zoomEvent), out minX, out maxX, out minY, out maxY, 4.0);
        }

        /// <summary>
        /// The zoom window of the B to A trace around the event; a bidirectional event (its position counted from A)
        /// stands at its B to A event's position.
        /// </summary>
        public static void GetSinglePulseBAZoom(SinglePulseTrace trace, Event zoomEvent, out double minX, out double maxX, out double minY, out double maxY)
        {
            BidirectionalPhysicalEvent bidirectionalEvent = zoomEvent as BidirectionalPhysicalEvent;
            Event eventBA = bidirectionalEvent != null && bidirectionalEvent.EventBA != null ? bidirectionalEvent.EventBA : zoomEvent;
            GetSinglePulseABZoom(trace, eventBA, out minX, out maxX, out minY, out maxY);
        }

        /// <summary>The zoom window of the bidirectional trace around the event, on the levels of the A to B trace.</summary>
        public static void GetBidirectionalZoomLimits(BidirectionalTrace trace, Event zoomEvent, out double minX, out double maxX, out double minY, out double maxY)
        {
            GetSinglePulseABZoom((SinglePulseTrace)trace.TraceAB, zoomEvent, out minX, out maxX, out minY, out maxY);
        }

        /// <summary>The window (x in m, y in dB) of the whole A to B trace up to its last event.</summary>
        public static void GetBidirectionalZoomOptimum(BidirectionalTrace trace, out double minX, out double maxX, out double minY, out double maxY)
        {
            SinglePulseTrace traceAB = (SinglePulseTrace)trace.TraceAB;
            PhysicalEventCollection events = traceAB.PhysicalEvents;
            double last = events.Count > 0 ? events[events.Count - 1].Position : traceAB.ConvertSampleIndexToPosition(Math.Max(0, (traceAB.Samples ?? new double[0]).Length - 1));
            minX = traceAB.ConvertSampleIndexToPosition(0);
            maxX = last + 0.1 * (last - minX);
            LevelRange(traceAB, minX, maxX, out minY, out maxY);
        }

        /// <summary>The window (x in m, y in dB) of the A to B trace between its span start and span end.</summary>
        public static void GetBidirectionalZoomSpans(BidirectionalTrace trace, out double minX, out double maxX, out double minY, out double maxY)
        {
            SinglePulseTrace traceAB = (SinglePulseTrace)trace.TraceAB;
            PhysicalEvent start = traceAB.EventTable.SpanStartEvent;
            PhysicalEvent end = traceAB.EventTable.SpanEndEvent;
            if (start == null || end == null)
            {
                GetBidirectionalZoomOptimum(trace, out minX, out maxX, out minY, out maxY);
                return;
            }
            minX = start.Position;
            maxX = end.Position;
            LevelRange(traceAB, minX, maxX, out minY, out maxY);
        }

        /// <summary>
        /// Sets the spans at positions (m) counted from the trace's first sample with
        /// spanPositionsFromIndex0, else from its first event; an event is added where none is.
        /// Then sets the span values.
        /// </summary>
        public void SetSpans(double spanStartPosition, double spanEndPosition, bool spanPositionsFromIndex0)
        {
            this.CreateManager().SetSpans(spanStartPosition, spanEndPosition, true, spanPositionsFromIndex0);
            this.UpdateSpansValues();
        }

        /// <summary>Inserts a copy of the event, measured on the trace and marked Added, and sets the span values again.</summary>
        public PhysicalEvent InsertEvent(PhysicalEvent eventToInsert)
        {
            PhysicalEvent inserted = this.CreateManager().TryInsertEvent(eventToInsert, false);
            if (inserted != null)
            {
                inserted.Status |= EventStatus.Added;
            }
            this.UpdateSpansValues();
            return inserted;
        }

        /// <summary>Sets the curve level of each physical event from the backscatter before it.</summary>
        public void RecalculateCurveLevel()
        {
            SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
            TraceMeasurements measurements = new TraceMeasurements(singlePulseTrace);
            foreach (PhysicalEvent physicalEvent in singlePulseTrace.PhysicalEvents)
            {
                physicalEvent.CurveLevel = measurements.CurveLevel(physicalEvent);
            }
        }

        /// <summary>
        /// Sets the span length (m), loss (dB) and optical return loss (dB) of the trace from the
        /// events and sections between its span start and span end; the span start and end events
        /// count in the loss only when IncludeSpanStart and IncludeSpanEnd are set.
        /// </summary>
        /// <remarks>
        /// The return loss adds the reflections, each attenuated twice by the loss before it, to the
        /// backscatter of each section: Rbs (per ns) · 2n/c · (1 - e^(-2aL)) / 2a, a being the
        /// section's attenuation in nepers per meter.
        /// </remarks>
        public void UpdateSpansValues()
        {
            SinglePulseTrace singlePulseTrace = this.SinglePulseTrace;
            EventCollection table = singlePulseTrace.EventTable;
            PhysicalEvent spanStart = table.SpanStartEvent;
            PhysicalEvent spanEnd = table.SpanEndEvent;
            if (spanStart == null || spanEnd == null)
            {
                return;
            }
            singlePulseTrace.SpansLength = spanEnd.Position - spanStart.Position;

            PhysicalFiberCharacteristics fiber = singlePulseTrace.FirstPhysicalFiberCharacteristics;
            double backscatterPerSecond = Math.Pow(10.0, fiber.Rbs / 10.0) / 1e-9;
            double roundTripTimePerMeter = 2.0 * fiber.Ior / PhysicalFiberCharacteristics.LightSpeedInVaccum;
            double loss = 0;
            double returned = 0;
            bool inSpan = false;
            foreach (Event item in table)
            {
                if (object.ReferenceEquals(item, spanStart))
                {
                    inSpan = true;
                }
                if (!inSpan)
                {
                    continue;
                }
                PhysicalEvent physicalEvent = item as PhysicalEvent;
                FiberSection section = item as FiberSection;
                if (physicalEvent != null)
                {
                    if (!double.IsNaN(physicalEvent.Reflectance))
                    {
                        returned += Math.Pow(10.0, physicalEvent.Reflectance / 10.0) * Math.Pow(10.0, -2.0 * loss / 10.0);
                    }
                    bool counted = !(object.ReferenceEquals(physicalEvent, spanStart) && !singlePulseTrace.IncludeSpanStart)
                        && !(object.ReferenceEquals(physicalEvent, spanEnd) && !singlePulseTrace.IncludeSpanEnd);
                    if (counted && !double.IsNaN(physicalEvent.Loss) && !double.IsInfinity(physicalEvent.Loss))
                    {
                        loss += physicalEvent.Loss;
                    }
                }
                else if (section != null && !double.IsNaN(section.Loss))
                {
                    double nepersPerMeter = section.Length > 0 ? section.Loss / section.Length * Math.Log(10.0) / 10.0 : 0;
                    double integral = nepersPerMeter > 0
                        ? (1.0 - Math.Exp(-2.0 * nepersPerMeter * section.Length)) / (2.0 * nepersPerMeter)
                        : section.Length;
                    returned += backscatterPerSecond * roundTripTimePerMeter * integral * Math.Pow(10.0, -2.0 * loss / 10.0);
                    loss += section.Loss;
                }
                if (object.ReferenceEquals(item, spanEnd))
                {
                    break;
                }
            }
            singlePulseTrace.SpansLoss = loss;
            singlePulseTrace.SpansOrl = returned > 0 ? -10.0 * Math.Log10(returned) : double.NaN;
        }
    }
}
