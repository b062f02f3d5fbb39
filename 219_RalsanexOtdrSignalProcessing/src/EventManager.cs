using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Edits the event table of a single pulse trace: inserts, finds and deletes physical events,
    /// sets the span start and span end, and keeps a fiber section between each two physical events.
    /// Each event and section it adds is measured on the trace with a <see cref="TraceMeasurements"/>.
    /// </summary>
    public class EventManager
    {
        private readonly SinglePulseTrace trace;
        private readonly TraceMeasurements measurements;

        public EventManager(SinglePulseTrace trace, TraceMeasurements measurements)
        {
            if (trace == null)
            {
                throw new ArgumentNullException("trace");
            }
            this.trace = trace;
            this.measurements = measurements ?? new TraceMeasurements(trace);
        }

        /// <summary>Shortest time (s) an event's transition takes on the trace whatever the pulse: the receiver's response.</summary>
        internal const double ShortestTransition = 100e-9;

        /// <summary>Distance (m) within which an event is taken for one already in the table.</summary>
        public double Tolerance { get; set; }

        /// <summary>
        /// Inserts a copy of the event, measured on the trace, unless the table already holds a
        /// physical event within Tolerance of where it goes (its cursor A); the new event, or null. With fixSubCursor the
        /// sub-cursors are taken as given, else cursor B is set at least one pulse
        /// width after cursor A (a sample before the next event's cursor A at most) and the sub-cursors around the event.
        /// </summary>
        public PhysicalEvent TryInsertEvent(PhysicalEvent eventToInsert, bool fixSubCursor)
        {
            PhysicalEvent probe = new PhysicalEvent();
            probe.Position = this.trace.ConvertSampleIndexToPosition(this.IndexOf(eventToInsert.CursorA));
            if (this.FindMatchingEvent(probe, this.Tolerance) != -1)
            {
                return null;
            }
            return this.Insert(eventToInsert, fixSubCursor);
        }

        /// <summary>Inserts a copy of the event with its four markers as given, measured on the trace.</summary>
        public PhysicalEvent InsertEventWithFixedMarkers(PhysicalEvent eventToInsert)
        {
            return this.Insert(eventToInsert, true);
        }

        /// <summary>The index in the event table of the physical event nearest the given one within the tolerance (m); -1 when none is.</summary>
        public int FindMatchingEvent(PhysicalEvent eventToMatch, double matchTolerance)
        {
            int found = -1;
            double foundDistance = double.MaxValue;
            for (int i = 0; i < this.trace.EventTable.Count; i++)
            {
                PhysicalEvent physicalEvent = this.trace.EventTable[i] as PhysicalEvent;
                if (physicalEvent == null)
                {
                    continue;
                }
                double distance = Math.Abs(physicalEvent.Position - eventToMatch.Position);
                if (distance <= matchTolerance && distance < foundDistance)
                {
                    found = i;
                    foundDistance = distance;
                }
            }
            return found;
        }

        /// <summary>Removes the event at the index of the event table; the sections around it become one.</summary>
        public void DeleteEvent(int index)
        {
            this.trace.EventTable.RemoveAt(index);
            this.RebuildSections();
        }

        public void SetSpans(double spanStartPosition, double spanEndPosition, bool insertMissingEvents, bool spanPositionsFromIndex0)
        {
            this.SetSpans(spanStartPosition, spanEndPosition, insertMissingEvents, spanPositionsFromIndex0, false);
        }

        /// <summary>
        /// Flags the physical event at each position (within Tolerance) as span start and span end,
        /// and clears these flags from the others. The positions count from the trace's first
        /// sample with spanPositionsFromIndex0, else from its first event. A position with no
        /// event gets a new one there when insertMissingEvents is set; with fixedMarkers its markers
        /// all stand at that position.
        /// </summary>
        public void SetSpans(double spanStartPosition, double spanEndPosition, bool insertMissingEvents, bool spanPositionsFromIndex0, bool fixedMarkers)
        {
            double origin;
            if (spanPositionsFromIndex0 || this.trace.PhysicalEvents.Count == 0)
            {
                origin = this.trace.ConvertSampleIndexToPosition(0);
            }
            else
            {
                origin = this.trace.PhysicalEvents[0].Position;
            }
            foreach (PhysicalEvent physicalEvent in this.trace.PhysicalEvents)
            {
                physicalEvent.Status &= ~(EventStatus.SpanStart | EventStatus.SpanEnd);
            }
            PhysicalEvent start = this.EventAt(origin + spanStartPosition, insertMissingEvents, fixedMarkers);
            PhysicalEvent end = this.EventAt(origin + spanEndPosition, insertMissingEvents, fixedMarkers);
            if (start != null)
            {
                start.Status |= EventStatus.SpanStart;
            }
            if (end != null)
            {
                end.Status |= EventStatus.SpanEnd;
            }
        }

        // The physical event nearest the position within the tolerance, or a new one there.
        private PhysicalEvent EventAt(double position, bool insertMissingEvent, bool fixedMarkers)
        {
            PhysicalEvent probe = new PhysicalEvent();
            probe.Position = position;
            int index = this.FindMatchingEvent(probe, this.Tolerance);
            if (index != -1)
            {
                return (PhysicalEvent)this.trace.EventTable[index];
            }
            if (!insertMissingEvent)
            {
                return null;
            }
            probe.CursorA = probe.CursorB = probe.SubCursorA = probe.SubCursorB = position;
            probe.Type = EventType.Event;
            return this.Insert(probe, fixedMarkers);
        }

        private PhysicalEvent Insert(PhysicalEvent source, bool fixSubCursor)
        {
            PhysicalEvent physicalEvent = (PhysicalEvent)source.Clone();
            int last = this.measurements.LastIndex;
            if (last < 0)
            {
                return null;
            }
            physicalEvent.CursorAIndex = this.IndexOf(physicalEvent.CursorA);
            physicalEvent.CursorBIndex = Math.Max(physicalEvent.CursorAIndex, this.IndexOf(physicalEvent.CursorB));
            // An event spreads over the pulse and the receiver's response: its backscatter after it is measured from one
            // pulse width (at least the shortest transition) on, past the transition.
            int pulseSamples = Math.Max(1, (int)Math.Ceiling(Math.Max(this.trace.Pulse, ShortestTransition) / this.trace.SamplingPeriod));
            PhysicalEvent previous = null, next = null;
            if (!fixSubCursor)
            {
                physicalEvent.CursorBIndex = Math.Min(last, Math.Max(physicalEvent.CursorBIndex, physicalEvent.CursorAIndex + pulseSamples));
            }
            if (fixSubCursor)
            {
                physicalEvent.SubCursorAIndex = Math.Min(physicalEvent.CursorAIndex, this.IndexOf(physicalEvent.SubCursorA));
                physicalEvent.SubCursorBIndex = Math.Max(physicalEvent.CursorBIndex, this.IndexOf(physicalEvent.SubCursorB));
            }
            else
            {
                // The backscatter is fitted over four of those widths on each side of the event, within the markers A and B
                // of the events beside it, whose windows end at this one's: a window after an event stops before the next
                // one's edge, at least a sample before its marker A, which a long pulse's sample may find on that event's peak.
                foreach (PhysicalEvent other in this.trace.PhysicalEvents)
                {
                    if (other.CursorAIndex < physicalEvent.CursorAIndex && (previous == null || other.CursorAIndex > previous.CursorAIndex))
                    {
                        previous = other;
                    }
                    if (other.CursorAIndex > physicalEvent.CursorAIndex && (next == null || other.CursorAIndex < next.CursorAIndex))
                    {
                        next = other;
                    }
                }
                // Cursor B stops before the next event's edge: a fiber end's peak beyond the event is the end's.
                int nextEdge = next == null ? last : this.LastBeforeEdge(next.CursorAIndex);
                physicalEvent.CursorBIndex = next == null ? physicalEvent.CursorBIndex : Math.Max(physicalEvent.CursorAIndex, Math.Min(physicalEvent.CursorBIndex, nextEdge));
                int window = Math.Max(3, 4 * pulseSamples);
                physicalEvent.SubCursorAIndex = Math.Min(physicalEvent.CursorAIndex, Math.Max(previous == null ? 0 : previous.CursorBIndex, physicalEvent.CursorAIndex - window));
                physicalEvent.SubCursorBIndex = Math.Max(physicalEvent.CursorBIndex, Math.Min(nextEdge, physicalEvent.CursorBIndex + window));
            }
            physicalEvent.Position = this.trace.ConvertSampleIndexToPosition(physicalEvent.CursorAIndex);
            physicalEvent.CursorA = physicalEvent.Position;
            physicalEvent.CursorB = this.trace.ConvertSampleIndexToPosition(physicalEvent.CursorBIndex);
            physicalEvent.SubCursorA = this.trace.ConvertSampleIndexToPosition(physicalEvent.SubCursorAIndex);
            physicalEvent.SubCursorB = this.trace.ConvertSampleIndexToPosition(physicalEvent.SubCursorBIndex);
            physicalEvent.Length = physicalEvent.CursorB - physicalEvent.CursorA;
            this.measurements.MeasureEvent(physicalEvent);
            if (previous != null && previous.SubCursorBIndex > Math.Max(previous.CursorBIndex, this.LastBeforeEdge(physicalEvent.CursorAIndex)))
            {
                previous.SubCursorBIndex = Math.Max(previous.CursorBIndex, this.LastBeforeEdge(physicalEvent.CursorAIndex));
                previous.SubCursorB = this.trace.ConvertSampleIndexToPosition(previous.SubCursorBIndex);
                this.measurements.MeasureEvent(previous);
            }
            if (next != null && next.SubCursorAIndex < Math.Min(next.CursorAIndex, physicalEvent.CursorBIndex))
            {
                next.SubCursorAIndex = Math.Min(next.CursorAIndex, physicalEvent.CursorBIndex);
                next.SubCursorA = this.trace.ConvertSampleIndexToPosition(next.SubCursorAIndex);
                this.measurements.MeasureEvent(next);
            }
            // A non-reflective event at the trace's first sample, with no fiber before it, joins no fiber: it stays an event.
            if ((physicalEvent.Type == EventType.Unknown || physicalEvent.Type == EventType.Event)
                && (physicalEvent.CursorAIndex > 0 || (physicalEvent.Status & EventStatus.Reflective) == EventStatus.Reflective))
            {
                physicalEvent.Type = (physicalEvent.Status & EventStatus.Reflective) == EventStatus.Reflective
                    ? EventType.Reflection
                    : physicalEvent.Loss < 0 ? EventType.PositiveSplice : EventType.NegativeSplice;
            }

            int insertAt = this.trace.EventTable.Count;
            for (int i = 0; i < this.trace.EventTable.Count; i++)
            {
                if (this.trace.EventTable[i] is PhysicalEvent && this.trace.EventTable[i].Position > physicalEvent.Position)
                {
                    insertAt = i;
                    break;
                }
            }
            this.trace.EventTable.Insert(insertAt, physicalEvent);
            this.RebuildSections();
            return physicalEvent;
        }

        private int IndexOf(double position)
        {
            return Math.Max(0, Math.Min(this.measurements.LastIndex, this.trace.ConvertPositionToSampleIndex(position)));
        }

        // The last sample before the edge of an event at the index: the sample before it, or the one before that where that
        // sample already rises over its own predecessor by more than ReflectiveThreshold (an end placed past its edge's start).
        private int LastBeforeEdge(int cursorAIndex)
        {
            return cursorAIndex - (this.measurements.LevelAt(cursorAIndex - 1) - this.measurements.LevelAt(cursorAIndex - 2) > TraceMeasurements.ReflectiveThreshold ? 2 : 1);
        }

        /// <summary>
        /// Replaces the fiber sections of the table by one measured section between each two physical events (from one's
        /// cursor A to the next one's), its line fitted from the first one's cursor B on; a section whose backscatter holds
        /// too few samples for a line (a long pulse's events cover it) loses its length at the measured sections' attenuation,
        /// besides the fall of an event left unplaced that it holds next to the span start or a fiber end.
        /// </summary>
        internal void RebuildSections()
        {
            List<Event> others = new List<Event>();
            List<PhysicalEvent> physicalEvents = new List<PhysicalEvent>();
            foreach (Event item in this.trace.EventTable)
            {
                PhysicalEvent physicalEvent = item as PhysicalEvent;
                if (physicalEvent != null)
                {
                    physicalEvents.Add(physicalEvent);
                }
                else if (!(item is FiberSection))
                {
                    others.Add(item);
                }
            }
            physicalEvents.Sort((first, second) => first.Position.CompareTo(second.Position));
            this.trace.EventTable.Clear();
            for (int i = 0; i < physicalEvents.Count; i++)
            {
                this.trace.EventTable.Add(physicalEvents[i]);
                if (i + 1 < physicalEvents.Count)
                {
                    FiberSection section = new FiberSection();
                    section.CursorAIndex = physicalEvents[i].CursorBIndex;
                    section.CursorBIndex = physicalEvents[i + 1].CursorAIndex;
                    section.CursorA = physicalEvents[i].CursorA;
                    section.CursorB = physicalEvents[i + 1].CursorA;
                    section.Position = section.CursorA;
                    section.Length = section.CursorB - section.CursorA;
                    this.measurements.MeasureSection(section, physicalEvents[i].CursorAIndex == 0, (physicalEvents[i + 1].Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber);
                    this.trace.EventTable.Add(section);
                }
            }
            List<FiberSection> measured = this.trace.EventTable.OfType<FiberSection>().Where(section => !section.InvalidAttenuation).ToList();
            double measuredLoss = measured.Sum(section => section.Loss), measuredLength = measured.Sum(section => section.Length);
            // With no section measured, the fiber's typical attenuation.
            double attenuation = measuredLength > 0 ? measuredLoss / measuredLength : this.trace.FirstPhysicalFiberCharacteristics.TypicalFiberAttenuation;
            foreach (FiberSection section in this.trace.EventTable.OfType<FiberSection>().Where(section => section.InvalidAttenuation && !double.IsNaN(attenuation)))
            {
                section.Loss = (double.IsNaN(section.Loss) ? 0 : section.Loss) + section.Length * attenuation;
                section.Attenuation = double.IsNaN(section.Attenuation) ? double.NaN : section.Loss / section.Length;
            }
            foreach (Event other in others)
            {
                this.trace.EventTable.Add(other);
            }
        }
    }
}
