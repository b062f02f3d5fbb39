using System;
using System.Collections.Generic;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Builds the event table of a bidirectional trace from its two directions: each event of the
    /// A to B trace is paired with the event of the B to A trace that stands at the same place of
    /// the fiber (its position measured back from the B to A span end) within Tolerance; a pair's
    /// position and loss are the means of both, its reflectance the higher one; an event with no partner is paired with
    /// the other trace measured at its place. A fiber section joins each two events, its loss the mean of both
    /// directions' losses over it; the fall of a splice no event holds that one direction's section alone measures counts
    /// once, from that direction.
    /// </summary>
    public class BidirectionalAnalysis
    {
        /// <summary>The trace analysed.</summary>
        public BidirectionalTrace BidirectionalTrace { get; set; }

        /// <summary>Distance (m) within which two events are paired; the A to B trace's default tolerance when 0.</summary>
        public double Tolerance { get; set; }

        /// <summary>Whether BuildBidirectionalTrace refuses two traces of different pulses.</summary>
        public bool CheckCompatiblePulse { get; set; }

        /// <summary>Whether BuildBidirectionalTrace refuses two traces whose fibers differ in index, helix factor or backscatter.</summary>
        public bool CheckDifferentIorHelixRbs { get; set; }

        /// <summary>Whether BuildBidirectionalTrace throws on a refused pair of traces instead of giving null.</summary>
        public bool ThrowOnBuildError { get; set; }

        /// <summary>
        /// The event of the trace that stands where the given event stands (the event itself when the trace holds it);
        /// null when the trace has no event there.
        /// </summary>
        public static PhysicalEvent IsPhysicalEventPresentOnTrace(SinglePulseTrace trace, Event physicalEvent)
        {
            if (trace == null || trace.EventTable == null || physicalEvent == null)
            {
                return null;
            }
            foreach (Event tableEvent in trace.EventTable)
            {
                if (tableEvent is PhysicalEvent candidate && (ReferenceEquals(candidate, physicalEvent) || candidate.Position == physicalEvent.Position))
                {
                    return candidate;
                }
            }
            return null;
        }

        /// <summary>A position on the B to A trace of the bidirectional trace, measured from A instead.</summary>
        public static double ConvertBAPositionToABPosition(double positionBA, BidirectionalTrace trace)
        {
            return EventAnalysis.ReversePosition(positionBA, trace == null ? null : trace.TraceBA as SinglePulseTrace);
        }

        /// <summary>A position on the A to B trace of the bidirectional trace, measured from B instead (on its B to A trace).</summary>
        public static double ConvertABPositionToBAPosition(double positionAB, BidirectionalTrace trace)
        {
            return EventAnalysis.ReversePosition(positionAB, trace == null ? null : trace.TraceBA as SinglePulseTrace);
        }

        /// <summary>
        /// Moves the event of the bidirectional trace to the markers of the modified event: each direction's event is
        /// measured again on its own trace (positions of the B to A event counted from B), then the bidirectional
        /// table is built again.
        /// </summary>
        public void ModifyBidirEvent(BidirectionalTrace trace, BidirectionalPhysicalEvent eventToModify, BidirectionalPhysicalEvent modifiedEvent, bool fixSubCursor)
        {
            if (eventToModify.EventAB is PhysicalEvent eventAB && modifiedEvent.EventAB is PhysicalEvent modifiedAB)
            {
                new EventAnalysis(trace.TraceAB).ModifyEvent(eventAB, modifiedAB, fixSubCursor);
            }
            if (eventToModify.EventBA is PhysicalEvent eventBA && modifiedEvent.EventBA is PhysicalEvent modifiedBA)
            {
                new EventAnalysis(trace.TraceBA).ModifyEvent(eventBA, modifiedBA, fixSubCursor);
            }
            this.BidirectionalTrace = trace;
            if (this.Tolerance <= 0)
            {
                this.Tolerance = trace.Tolerance;
            }
            this.Analyse();
        }

        /// <summary>
        /// A bidirectional trace of the two traces, analysed. Traces that are not single pulse traces, or (with
        /// CheckCompatiblePulse) of different pulses, are refused: null, or with ThrowOnBuildError a
        /// BuildBidirectionalTraceException holding no trace. Traces whose fibers differ (with
        /// CheckDifferentIorHelixRbs) are paired all the same: with ThrowOnBuildError the exception tells it,
        /// holding the trace built.
        /// </summary>
        public BidirectionalTrace BuildBidirectionalTrace(Trace traceAB, Trace traceBA)
        {
            SinglePulseTrace ab = traceAB as SinglePulseTrace;
            SinglePulseTrace ba = traceBA as SinglePulseTrace;
            string refusal = null;
            if (ab == null || ba == null)
            {
                refusal = "Both directions must be single pulse traces.";
            }
            else if (this.CheckCompatiblePulse && Math.Abs(ab.Pulse - ba.Pulse) > 1e-12)
            {
                refusal = "The traces were taken with different pulses.";
            }
            if (refusal != null)
            {
                if (this.ThrowOnBuildError)
                {
                    throw new BuildBidirectionalTraceException(refusal, null, null);
                }
                return null;
            }
            BidirectionalTrace bidirectionalTrace = new BidirectionalTrace();
            bidirectionalTrace.TraceAB = traceAB;
            bidirectionalTrace.TraceBA = traceBA;
            bidirectionalTrace.DateTime = traceAB.DateTime;
            bidirectionalTrace.Comment = traceAB.Comment;
            bidirectionalTrace.Thresholds = ab.Thresholds;
            this.BidirectionalTrace = bidirectionalTrace;
            this.Analyse();
            if (this.CheckDifferentIorHelixRbs && this.ThrowOnBuildError && !SameFiber(ab.FirstPhysicalFiberCharacteristics, ba.FirstPhysicalFiberCharacteristics))
            {
                throw new BuildBidirectionalTraceException("The traces have different fiber characteristics.", new BidirectionalTrace[] { bidirectionalTrace }, null);
            }
            return bidirectionalTrace;
        }

        /// <summary>
        /// The bidirectional traces of two one-way files: each A to B trace paired with the B to A trace of its
        /// wavelength. Wavelengths found in one file only, or whose pair is refused, are left out; then, with
        /// ThrowOnBuildError, BuildBidirectionalTraceException tells which, holding the traces that were built.
        /// </summary>
        public BidirectionalTraceCollection BuildBidirectionalTrace(TraceCollection tracesAB, TraceCollection tracesBA)
        {
            BidirectionalTraceCollection built = new BidirectionalTraceCollection();
            List<string> refused = new List<string>();
            Exception firstError = null;
            List<Trace> unpairedBA = new List<Trace>(tracesBA);
            foreach (Trace traceAB in tracesAB)
            {
                SinglePulseTrace ab = traceAB as SinglePulseTrace;
                Trace partner = null;
                foreach (Trace traceBA in unpairedBA)
                {
                    SinglePulseTrace ba = traceBA as SinglePulseTrace;
                    if (ab != null && ba != null && Math.Abs(ab.Wavelength - ba.Wavelength) <= 1e-9)
                    {
                        partner = traceBA;
                        break;
                    }
                }
                string name = ab == null ? "?" : Math.Round(ab.Wavelength * 1e9).ToString(System.Globalization.CultureInfo.InvariantCulture) + " nm";
                if (partner == null)
                {
                    refused.Add(name + ": no B to A trace at this wavelength.");
                    continue;
                }
                unpairedBA.Remove(partner);
                try
                {
                    BidirectionalTrace trace = this.BuildBidirectionalTrace(traceAB, partner);
                    if (trace != null)
                    {
                        built.Add(trace);
                    }
                    else
                    {
                        refused.Add(name + ": the traces cannot be paired.");
                    }
                }
                catch (BuildBidirectionalTraceException exception)
                {
                    refused.Add(name + ": " + exception.Message);
                    foreach (BidirectionalTrace trace in exception.BuiltTraces)
                    {
                        built.Add(trace);
                    }
                    firstError = firstError ?? exception;
                }
            }
            foreach (Trace traceBA in unpairedBA)
            {
                SinglePulseTrace ba = traceBA as SinglePulseTrace;
                refused.Add((ba == null ? "?" : Math.Round(ba.Wavelength * 1e9).ToString(System.Globalization.CultureInfo.InvariantCulture) + " nm") + ": no A to B trace at this wavelength.");
            }
            if (refused.Count > 0 && this.ThrowOnBuildError)
            {
                throw new BuildBidirectionalTraceException(string.Join(Environment.NewLine, refused.ToArray()), built, firstError);
            }
            return built;
        }

        private static bool SameFiber(PhysicalFiberCharacteristics first, PhysicalFiberCharacteristics second)
        {
            return Math.Abs(first.Ior - second.Ior) < 1e-9 && Math.Abs(first.HelixFactor - second.HelixFactor) < 1e-9 && Math.Abs(first.Rbs - second.Rbs) < 1e-9;
        }

        /// <summary>Rebuilds the event table of the bidirectional trace from its two directions.</summary>
        public void Analyse()
        {
            BidirectionalTrace bidirectionalTrace = this.BidirectionalTrace;
            if (bidirectionalTrace == null)
            {
                throw new InvalidOperationException("No bidirectional trace to analyse.");
            }
            SinglePulseTrace ab = (SinglePulseTrace)bidirectionalTrace.TraceAB;
            SinglePulseTrace ba = (SinglePulseTrace)bidirectionalTrace.TraceBA;
            double tolerance = this.Tolerance > 0 ? this.Tolerance : EventMatching.ComputeDefaultTolerance(ab);
            bidirectionalTrace.Tolerance = tolerance;

            PhysicalEvent baEnd = ba.EventTable.SpanEndEvent;
            PhysicalEventCollection baEvents = ba.PhysicalEvents;
            double baLength = baEnd != null ? baEnd.Position : (baEvents.Count > 0 ? baEvents[baEvents.Count - 1].Position : 0);

            List<BidirectionalPhysicalEvent> pairs = new List<BidirectionalPhysicalEvent>();
            List<PhysicalEvent> unpairedBA = new List<PhysicalEvent>();
            foreach (PhysicalEvent baEvent in baEvents)
            {
                unpairedBA.Add(baEvent);
            }
            foreach (PhysicalEvent abEvent in ab.PhysicalEvents)
            {
                PhysicalEvent partner = null;
                double partnerDistance = double.MaxValue;
                foreach (PhysicalEvent baEvent in unpairedBA)
                {
                    double distance = Math.Abs(baLength - baEvent.Position - abEvent.Position);
                    if (distance <= tolerance && distance < partnerDistance)
                    {
                        partner = baEvent;
                        partnerDistance = distance;
                    }
                }
                if (partner != null)
                {
                    unpairedBA.Remove(partner);
                }
                pairs.Add(Pair(abEvent, partner ?? MeasureAt(ba, EventAnalysis.ReverseEvent(abEvent, ba)), baLength));
            }
            foreach (PhysicalEvent baEvent in unpairedBA)
            {
                pairs.Add(Pair(MeasureAt(ab, EventAnalysis.ReverseEvent(baEvent, ba)), baEvent, baLength));
            }
            pairs.Sort((first, second) => first.Position.CompareTo(second.Position));

            bidirectionalTrace.EventTable.Clear();
            for (int i = 0; i < pairs.Count; i++)
            {
                if (i == 0)
                {
                    pairs[i].Status |= EventStatus.SpanStart;
                }
                if (i == pairs.Count - 1)
                {
                    pairs[i].Status |= EventStatus.SpanEnd;
                }
                bidirectionalTrace.EventTable.Add(pairs[i]);
                if (i + 1 < pairs.Count)
                {
                    bidirectionalTrace.EventTable.Add(Section(pairs[i], pairs[i + 1], ab, ba, baLength));
                }
            }
        }

        // The event of one direction where the other found one and this one none: measured on a copy of the trace at
        // that place (its own table is left as it is), so that each pair holds both directions.
        private static PhysicalEvent MeasureAt(SinglePulseTrace trace, PhysicalEvent probe)
        {
            probe.CursorA = probe.CursorB = probe.Position;
            return new EventManager((SinglePulseTrace)trace.Clone(), null).TryInsertEvent(probe, false) ?? probe;
        }

        private static BidirectionalPhysicalEvent Pair(PhysicalEvent abEvent, PhysicalEvent baEvent, double baLength)
        {
            BidirectionalPhysicalEvent pair = new BidirectionalPhysicalEvent();
            pair.EventAB = abEvent;
            pair.EventBA = baEvent;
            PhysicalEvent main = abEvent ?? baEvent;
            double baPosition = baEvent == null ? double.NaN : baLength - baEvent.Position;
            pair.Position = abEvent == null ? baPosition : baEvent == null ? abEvent.Position : (abEvent.Position + baPosition) / 2.0;
            pair.Length = main.Length;
            pair.CursorA = pair.Position;
            pair.CursorB = pair.Position + pair.Length;
            // A pair that one direction sees reflect (the link's ends: the B to A end at A) is reflective, as its reflectance.
            PhysicalEvent reflective = abEvent != null && abEvent.Type == EventType.Reflection ? abEvent : baEvent != null && baEvent.Type == EventType.Reflection ? baEvent : main;
            pair.Type = reflective.Type;
            pair.Status = (main.Status | (reflective.Status & EventStatus.Reflective)) & ~(EventStatus.SpanStart | EventStatus.SpanEnd);
            pair.Comment = main.Comment;
            pair.Loss = Mean(abEvent == null ? double.NaN : abEvent.Loss, baEvent == null ? double.NaN : baEvent.Loss);
            double abReflectance = abEvent == null ? double.NaN : abEvent.Reflectance;
            double baReflectance = baEvent == null ? double.NaN : baEvent.Reflectance;
            pair.Reflectance = double.IsNaN(abReflectance) ? baReflectance : double.IsNaN(baReflectance) ? abReflectance : Math.Max(abReflectance, baReflectance);
            return pair;
        }

        private static BidirectionalFiberSection Section(BidirectionalPhysicalEvent start, BidirectionalPhysicalEvent end, SinglePulseTrace ab, SinglePulseTrace ba, double baLength)
        {
            BidirectionalFiberSection section = new BidirectionalFiberSection();
            section.Position = start.Position;
            section.CursorA = start.Position;
            section.CursorB = end.Position;
            section.Length = section.CursorB - section.CursorA;
            // A direction's own section where its table holds both events (the one after the event nearer its start: a
            // long pulse's events may cover the middle of the other direction's), else one measured between the pair's places.
            FiberSection abSection = (ab.EventTable.Contains(start.EventAB) && ab.EventTable.Contains(end.EventAB) ? SectionAfter(ab.EventTable, start.EventAB) : null)
                ?? MeasureSection(ab, section.CursorA, section.CursorB);
            FiberSection baSection = (ba.EventTable.Contains(start.EventBA) && ba.EventTable.Contains(end.EventBA) ? SectionAfter(ba.EventTable, end.EventBA) : null)
                ?? MeasureSection(ba, baLength - section.CursorB, baLength - section.CursorA);
            section.EventAB = abSection;
            section.EventBA = baSection;
            double abAttenuation = abSection == null ? double.NaN : abSection.Attenuation;
            double baAttenuation = baSection == null ? double.NaN : baSection.Attenuation;
            section.Attenuation = Mean(abAttenuation, baAttenuation);
            // The fall of a splice no event holds that one direction's section alone measures counts once, whole, from that
            // direction, beside the mean of both directions' fibre; no more than that direction's section reads (the other's
            // line may take in the start of the fall).
            double abFall = Fall(ab, abSection, start.EventAB, end.EventAB), baFall = Fall(ba, baSection, end.EventBA, start.EventBA);
            if ((abFall > 0) != (baFall > 0))
            {
                double abFibre = abFall > 0 ? abAttenuation - abFall / abSection.Length : abAttenuation;
                double baFibre = baFall > 0 ? baAttenuation - baFall / baSection.Length : baAttenuation;
                section.Attenuation = Math.Min(abFall > 0 ? abAttenuation : baAttenuation, Mean(abFibre, baFibre) + (abFall + baFall) / section.Length);
            }
            section.Loss = section.Attenuation * section.Length;
            section.InvalidAttenuation = double.IsNaN(section.Attenuation);
            return section;
        }

        // The section of a direction between two places where its table has none, measured on its trace.
        private static FiberSection MeasureSection(SinglePulseTrace trace, double cursorA, double cursorB)
        {
            FiberSection section = new FiberSection();
            section.Position = section.CursorA = cursorA;
            section.CursorB = cursorB;
            section.Length = cursorB - cursorA;
            section.CursorAIndex = trace.ConvertPositionToSampleIndex(cursorA);
            section.CursorBIndex = trace.ConvertPositionToSampleIndex(cursorB);
            new TraceMeasurements(trace).MeasureSection(section);
            return section;
        }

        // The fall of a splice no event holds that a direction's own section measured (RebuildSections: beside the span start at
        // the first sample or a fiber end), measured again on a copy of it; 0 for a section measured between a pair's places.
        private static double Fall(SinglePulseTrace trace, FiberSection section, Event first, Event next)
        {
            if (section == null || !trace.EventTable.Contains(section) || !(section.Length > 0))
            {
                return 0;
            }
            double fall = new TraceMeasurements(trace).MeasureSection((FiberSection)section.Clone(), ((PhysicalEvent)first).CursorAIndex == 0, (next.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber);
            return fall > 0 ? fall : 0;
        }

        private static FiberSection SectionAfter(EventCollection table, Event physicalEvent)
        {
            int index = table.IndexOf(physicalEvent);
            return index >= 0 && index + 1 < table.Count ? table[index + 1] as FiberSection : null;
        }

        // The mean of the values that are numbers; NaN when neither is.
        private static double Mean(double first, double second)
        {
            if (double.IsNaN(first))
                return second;
            if (double.IsNaN(second))
                return first;
            return (first + second) / 2.0;
        }
    }
}
