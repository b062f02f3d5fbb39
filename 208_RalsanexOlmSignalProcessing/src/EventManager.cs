using System;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Not thread-aware: the table, the cached tolerance and the shared Lsa instance are used
    /// without locking.
    /// </summary>
    internal class EventManager
    {
        // Set in constructor
        private SinglePulseTrace trace;
        /// <summary>
        /// Holds physical events and FiberSection entries mixed together; most loops here skip the
        /// entries that are not PhysicalEvent.
        /// </summary>
        private EventCollection eventTable;
        /// <summary>
        /// Supplies reflectance, splice loss, section loss and injection-level figures; it is not
        /// null-checked, so a null value fails at the first computation.
        /// </summary>
        private TraceMeasurements traceMeasurements;

        // Not set in constructor
        private Lsa lsa = new Lsa();
        /// <summary>
        /// NaN means "no explicit value", which makes the Tolerance getter derive one from the
        /// pulse on every read.
        /// </summary>
        private double tolerance = Double.NaN;

        // Methods
        internal EventManager(Trace trace, TraceMeasurements traceMeasurements)
        {
            // Only trace is checked; the cast below throws InvalidCastException if it is not a
            // SinglePulseTrace.
            if (trace == null)
                throw new ArgumentNullException("trace");
            this.trace = (SinglePulseTrace) trace;
            this.eventTable = this.trace.EventTable;
            this.traceMeasurements = traceMeasurements;
        }

        // The tolerance defaults to a distance derived from the pulse width,
        // The module can change it.
        internal double Tolerance
        {
            get
            {
                // Compute tolerance based on meters
                if (double.IsNaN(this.tolerance))
                {
                    // Example: Pulse 100 and SamplingPeriod 1E-8 give 100E-9 / 1E-8 = 10 samples
                    // per pulse.
                    double pulseSamples = this.trace.Pulse * 1E-9 / this.trace.SamplingPeriod; // Pulse width in samples
                    // Algebraically this is 1E-8 / SamplingPeriod, so it does not depend on Pulse;
                    // with the numbers above it is 10000/100*10/1000 = 1.
                    double tolSamps = 10000.0 / this.trace.Pulse * pulseSamples / 1000.0;
                    // Continuing the example: 20*1 + 10/3 = 23.33, truncated to 23 samples, then
                    // 23 * 1E-8 s is converted to a distance with the first fiber characteristic.
                    return this.trace.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(
                        (int)((20.0 * tolSamps) + ((1.0/3.0) * pulseSamples)) * this.trace.SamplingPeriod); // phys. resolution
                }
                // An explicitly set value is returned unchanged, with no range check.
                return this.tolerance;
            }
            set
            {
                // Assigning Double.NaN restores the pulse-derived default.
                this.tolerance = value;
            }
        }

        /// <summary>
        /// Convenience overload that always recomputes the new event's sub-cursors.
        /// </summary>
        internal PhysicalEvent InsertEvent(PhysicalEvent eventToInsert)
        {
            return this.InsertEvent(eventToInsert, true);
        }

        /// <summary>
        /// Inserts a clone of the argument, keeps physical events ordered by position, and returns
        /// the clone, not the argument. Sub-cursors are checked only when the caller keeps them
        /// (fixSubCursor false). After insertion both physical neighbours and the new event get
        /// sub-cursors, reflectance, loss and curve level re-derived, and fiber sections between
        /// the neighbours are rebuilt.
        /// </summary>
        internal PhysicalEvent InsertEvent(PhysicalEvent eventToInsert,  bool fixSubCursor)
        {
            PhysicalEvent prevPhysEv = null;
            PhysicalEvent nextPhysEv = null;

            // Runs before anything is changed, so an OverlappingPhysicalEventsException leaves the
            // table untouched.
            int eventIndex = GetEventIndex(eventToInsert);

            PhysicalEvent newEvent = (PhysicalEvent)eventToInsert.Clone();
            // When sub-cursors are about to be recomputed their incoming values are irrelevant, so
            // only cursors A and B are validated.
            this.ValidatePhysicalEvent(newEvent, !fixSubCursor);

            // Sample indexes are derived from the positions here; the measurement calls below use
            // only these indexes.
            newEvent.SubCursorAIndex = this.trace.ConvertPositionToSampleIndex(newEvent.SubCursorA);
            newEvent.CursorAIndex = this.trace.ConvertPositionToSampleIndex(newEvent.CursorA);
            newEvent.CursorBIndex = this.trace.ConvertPositionToSampleIndex(newEvent.CursorB);
            newEvent.SubCursorBIndex = this.trace.ConvertPositionToSampleIndex(newEvent.SubCursorB);

            // Example: a Connector or EndOfFiber event goes in as Unknown; only Fuse, Unknown and
            // Reflection keep their type.
            if (eventToInsert.Type != EventType.Fuse && eventToInsert.Type != EventType.Unknown
                && eventToInsert.Type != EventType.Reflection)
            {
                // Other types are added as Unclassified type
                newEvent.Type = EventType.Unknown;
            }

            // Delete secondary peaks
            for (int i = newEvent.SubEvents.Count - 1; i >= 0; i--)
            {
                // Sub-events whose peak lies past cursor B are dropped; walking the list backwards
                // keeps RemoveAt from shifting entries not yet visited.
                if (newEvent.SubEvents[i].PeakPosition > newEvent.CursorB)
                {
                    newEvent.SubEvents.RemoveAt(i);
                }
            }

            // Delete if no secondary peaks
            if (newEvent.SubEvents.Count == 1)
            {
                // A lone remaining sub-event is treated as "no secondary peaks" and cleared.
                newEvent.SubEvents.Clear();
            }

            // The index may place the event just after a FiberSection entry; ComputeFiberSection
            // below rebuilds those entries.
            eventTable.Insert(eventIndex, newEvent);

            this.trace.RecalculatePositions();

            // The previous neighbour's sub-cursor B is clamped to the new event's cursor A in
            // FixSubCursors, so its window and derived values must be refreshed.
            int indEvPrev = this.FindPreviousPhysEvent(eventIndex);
            if (indEvPrev >= 0)
            {
                prevPhysEv = (PhysicalEvent)this.eventTable[indEvPrev];
                this.FixSubCursors(indEvPrev);
                this.ComputeReflectance(prevPhysEv);
                // Reflectance is chosen by Type, but loss and curve level are skipped for events
                // whose Status carries Reflective or EndOfFiber.
                if (((uint)prevPhysEv.Status & (uint)EventStatus.Reflective) != (uint)EventStatus.Reflective
                    && ((uint)prevPhysEv.Status & (uint)EventStatus.EndOfFiber) != (uint)EventStatus.EndOfFiber)
                {
                    this.ComputeLoss(prevPhysEv);
                    this.ComputeCurveLevel(prevPhysEv);
                }
            }

            // The next neighbour's sub-cursor A is clamped to the new event's cursor B, so it is
            // refreshed the same way.
            int indEvNext = this.FindNextPhysEvent(eventIndex);

            if (indEvNext >= 0)
            {
                nextPhysEv = (PhysicalEvent)this.eventTable[indEvNext];
                this.FixSubCursors(indEvNext);
                this.ComputeReflectance(nextPhysEv);
                if (((uint)nextPhysEv.Status & (uint)EventStatus.Reflective) != (uint)EventStatus.Reflective
                    && ((uint)nextPhysEv.Status & (uint)EventStatus.EndOfFiber) != (uint)EventStatus.EndOfFiber)
                {
                    this.ComputeLoss(nextPhysEv);
                    this.ComputeCurveLevel(nextPhysEv);
                }
            }

            // Without this call the caller's sub-cursors, validated above, are kept as given.
            if (fixSubCursor)
                this.FixSubCursors(eventIndex);

            ComputeReflectance(newEvent);
            if (((uint)newEvent.Status & (uint)EventStatus.Reflective) != (uint)EventStatus.Reflective
                && ((uint)newEvent.Status & (uint)EventStatus.EndOfFiber) != (uint)EventStatus.EndOfFiber)
            {
                ComputeLoss(newEvent);
                ComputeCurveLevel(newEvent);
            }

            // Length is the cursor span; the new event's Position is not set from its cursors
            // here.
            newEvent.Length = newEvent.CursorB - newEvent.CursorA;

            // Either neighbour may be null; a null start rebuilds sections from the table's start
            // and a null end rebuilds them through its end.
            ComputeFiberSection(prevPhysEv, nextPhysEv);

            return newEvent;
        }

        /// <summary>
        /// Finds the event by cursor match within Tolerance rather than by reference, and returns
        /// its index or -1 without deleting anything when nothing matches.
        /// </summary>
        internal int DeleteEvent(PhysicalEvent evToDelete)
        {
            // An out-of-range cursor on the argument makes FindMatchingEvent throw before any
            // deletion.
            int evIndex = this.FindMatchingEvent(evToDelete, this.Tolerance);

            if (evIndex >= 0)
            {
                DeleteEvent(evIndex);
            }
            return evIndex;
        }

        /// <summary>
        /// Deletes any table entry by index, then refreshes the nearest physical events on each
        /// side and rebuilds fiber sections between them; curve levels are not recomputed here.
        /// </summary>
        internal void DeleteEvent(int evIndex)
        {
            if (evIndex < 0 || evIndex >= eventTable.Count)
                throw new ArgumentOutOfRangeException("evIndex");

            PhysicalEvent prevPhysEv = null;
            PhysicalEvent nextPhysEv = null;

            // Later entries shift down by one, so the neighbour searches below start from the same
            // index.
            eventTable.RemoveAt(evIndex);

            int indEvPrev = FindPreviousPhysEvent(evIndex);
            if (indEvPrev >= 0)
            {
                prevPhysEv = (PhysicalEvent)eventTable[indEvPrev];
                FixSubCursors(indEvPrev);
                ComputeReflectance(prevPhysEv);
                if (((uint)prevPhysEv.Status & (uint)EventStatus.Reflective) != (uint)EventStatus.Reflective
                    && ((uint)prevPhysEv.Status & (uint)EventStatus.EndOfFiber) != (uint)EventStatus.EndOfFiber)
                {
                    ComputeLoss(prevPhysEv);
                }
            }

            int indEvNext = FindNextPhysEvent(evIndex);

            if (indEvNext >= 0)
            {
                nextPhysEv = (PhysicalEvent)eventTable[indEvNext];
                FixSubCursors(indEvNext);
                ComputeReflectance(nextPhysEv);
                if (((uint)nextPhysEv.Status & (uint)EventStatus.Reflective) != (uint)EventStatus.Reflective
                    && ((uint)nextPhysEv.Status & (uint)EventStatus.EndOfFiber) != (uint)EventStatus.EndOfFiber)
                {
                    ComputeLoss(nextPhysEv);
                }
            }

            // Passing the surviving neighbours replaces the sections that bordered the removed
            // event with one section spanning the gap.
            ComputeFiberSection(prevPhysEv, nextPhysEv);
        }

        /// <summary>
        /// Returns where an event with the given cursors belongs among the physical events, ordered
        /// by Position, or throws OverlappingPhysicalEventsException. Example: with events at 100
        /// (length 10) and 500, cursors 300..310 overlap neither and give the index of the event at
        /// 500. An empty table gives 0, and a position past every event gives Count.
        /// </summary>
        internal int GetEventIndex(PhysicalEvent eventToInsert)
        {
            bool inserted = false;
            double ePosition;
            double fPosition;
            int eventIndex = -1;

            if (eventTable.Count == 0)
            {
                eventIndex = 0;
                inserted = true;
            }
            else
            {
                for (int i = 0; i < eventTable.Count; i++)
                {
                    PhysicalEvent physEvent = eventTable[i] as PhysicalEvent;

                    if (physEvent is PhysicalEvent)
                    {
                        ePosition = physEvent.Position;
                        fPosition = ePosition + physEvent.Length;

                        // The tiny margin makes touching ranges count as overlapping, e.g. a
                        // cursor A exactly at an existing event's end throws.
                        double tolerance = 1E-10;

                        // The four tests catch either new cursor inside the existing span or
                        // either end of the existing span inside the new one.
                        if ((eventToInsert.CursorA >= ePosition - tolerance && eventToInsert.CursorA <= fPosition + tolerance) ||
                             (eventToInsert.CursorB >= ePosition - tolerance && eventToInsert.CursorB <= fPosition + tolerance) ||
                             (ePosition >= eventToInsert.CursorA - tolerance && ePosition <= eventToInsert.CursorB + tolerance) ||
                             (fPosition >= eventToInsert.CursorA - tolerance && fPosition <= eventToInsert.CursorB + tolerance))
                        {
                            throw new OverlappingPhysicalEventsException();
                        }

                        // The scan stops at the first physical event starting after cursor A, so
                        // events after it are not checked for overlap.
                        if (ePosition > eventToInsert.CursorA)
                        {
                            eventIndex = i;
                            inserted = true;
                            break;
                        }
                    }
                }
                if (inserted == false)
                {
                    eventIndex = eventTable.Count;
                }
            }

            return eventIndex;
        }

        /// <summary>
        /// Scans downward from index - 1, skipping non-physical entries such as fiber sections;
        /// returns -1 when index is 0 or nothing earlier is physical.
        /// </summary>
        internal int FindPreviousPhysEvent(int index)
        {
            int indexPrHit = -1;

            for (int j = index - 1; j >= 0; j--)
            {
                PhysicalEvent ev = this.eventTable[j] as PhysicalEvent;

                if (ev is PhysicalEvent)
                {
                    indexPrHit = j;
                    break;
                }
            }

            return indexPrHit;
        }

        /// <summary>
        /// Scans upward from index + 1 and returns -1 when no later entry is a PhysicalEvent.
        /// </summary>
        internal int FindNextPhysEvent(int index)
        {
            int indexFollHit = -1;

            for (int j = index + 1; j < eventTable.Count; j++)
            {
                PhysicalEvent ev = this.eventTable[j] as PhysicalEvent;

                if (ev is PhysicalEvent)
                {
                    indexFollHit = j;
                    break;
                }
            }

            return indexFollHit;
        }


        /// <summary>
        /// Reflectance depends on Type only, not on the Reflective status flag used elsewhere.
        /// </summary>
        private void ComputeReflectance(PhysicalEvent ev)
        {
            // --- Only reflective type ---
            if (ev.Type == EventType.Reflection)
            {
                bool dummy;
                // The out flag from the peak computation is discarded.
                ev.Reflectance = this.traceMeasurements.ComputeReflectancePeak(
                     ev.SubCursorAIndex, ev.CursorAIndex, ev.CursorBIndex, Int32.MaxValue, out dummy);
            }
            else
            {
                // NaN marks "no reflectance" for every non-reflection type.
                ev.Reflectance = Double.NaN;
            }
        }

        /// <summary>
        /// EndOfFiber-typed events keep whatever Loss they already had.
        /// </summary>
        private void ComputeLoss(PhysicalEvent ev)
        {
            if (ev.Type != EventType.EndOfFiber)
            {
                // All four sample indexes must be current, so callers run this after the indexes
                // are set or FixSubCursors has run.
                ev.Loss = this.traceMeasurements.ComputeSpliceLossIndex(
                    ev.SubCursorAIndex, ev.CursorAIndex, ev.CursorBIndex, ev.SubCursorBIndex);
            }
        }

        /// <summary>
        /// Reflective events get their level from the injection measurement; others get the value
        /// of the Lsa fit over the span before cursor A.
        /// </summary>
        private void ComputeCurveLevel(PhysicalEvent ev)
        {
            if (((uint)ev.Status & (uint)EventStatus.Reflective) == (uint)EventStatus.Reflective)
            {
                // This is the reciprocal of the distance one sampling period covers, e.g. 0.5 per
                // sample gives 2.
                double metersPerIndex = 1.0 / this.trace.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(this.trace.SamplingPeriod);
                // Dividing by the reciprocal multiplies by distance per sample: with 0.5 per
                // sample it is half the typical attenuation.
                double ksPerIndex = this.trace.PhysicalFiberCharacteristics[0].TypicalFiberAttenuation / metersPerIndex;
                ev.CurveLevel = this.traceMeasurements.InjectionFirstConnector(
                    ev.CursorAIndex, ev.CursorBIndex, ev.SubCursorBIndex, ksPerIndex);
            }
            else
            {
                // The fit spans samples SubCursorAIndex to CursorAIndex, and lsa is a shared
                // instance, so each call overwrites the previous fit.
                lsa.Fit(ev.SubCursorAIndex, ev.CursorAIndex, this.trace.RawSamples, this.trace.RawSamplesFactor);
                // The fit is evaluated at argument 0.
                ev.CurveLevel = lsa.ValueFit(0);
            }
        }

        /// <summary>
        /// Sets the sub-cursors to the cursors widened by MaxDistanceForSubCursorMeters, clamped to
        /// the first physical event's position and the last sample, then to the previous event's
        /// cursor B and the next event's cursor A. Example: single-mode, cursors 3000..3010, first
        /// event at 0, next event at 6000 gives sub-cursors 0 and 6000.
        /// </summary>
        private void FixSubCursors(int eventIndex)
        {
            double maxDistAwayMeters = this.MaxDistanceForSubCursorMeters();

            // The cast throws if the index holds a FiberSection, so callers pass indexes of
            // physical events only.
            PhysicalEvent ev = (PhysicalEvent)this.eventTable[eventIndex];

            int indSuc = FindNextPhysEvent(eventIndex);
            int indPre = FindPreviousPhysEvent(eventIndex);

            // Current event cursors
            PhysicalEvent eventBegin = this.GetFirstPhysicalEvent();
            // eventBegin cannot be null here because the entry at eventIndex is itself a physical
            // event.
            double newSubCursorA = ev.CursorA - maxDistAwayMeters;
            if (newSubCursorA < eventBegin.Position)
            {
                newSubCursorA = eventBegin.Position;
            }
            double newSubCursorB = ev.CursorB + maxDistAwayMeters;
            // The position of the last sample is the upper limit for sub-cursor B.
            if (newSubCursorB > this.trace.ConvertSampleIndexToPosition(this.trace.NumberOfSamples - 1))
            {
                newSubCursorB = this.trace.ConvertSampleIndexToPosition(this.trace.NumberOfSamples - 1);
            }

            if (indPre >= 0)
            {
                PhysicalEvent evt = (PhysicalEvent)this.eventTable[indPre];
                // Neighbour clamping comes after the range clamps, so a neighbour always wins over
                // the trace limits.
                newSubCursorA = Math.Max(newSubCursorA, evt.CursorB);
            }


            if (indSuc >= 0)
            {
                PhysicalEvent evt = (PhysicalEvent)this.eventTable[indSuc];
                newSubCursorB = Math.Min(newSubCursorB, evt.CursorA);
            }

            ev.SubCursorA = newSubCursorA;
            ev.SubCursorB = newSubCursorB;
            // Indexes are capped at the last sample only; nothing clamps them below zero.
            ev.SubCursorAIndex = Math.Min(this.trace.ConvertPositionToSampleIndex(newSubCursorA), this.trace.NumberOfSamples - 1);
            ev.SubCursorBIndex = Math.Min(this.trace.ConvertPositionToSampleIndex(newSubCursorB), this.trace.NumberOfSamples - 1);
        }

        /// <summary>
        /// Returns 5000 for single-mode fiber, 1000 for multimode, and 200 for multimode below 851
        /// nm, e.g. 850E-9 gives 200 and 1300E-9 multimode gives 1000.
        /// </summary>
        private double MaxDistanceForSubCursorMeters()
        {
            double maximumDistanceAwayMeters = 5000.0;

            if (this.trace.PhysicalFiberCharacteristics[0].IsMultiMode)
            {
                maximumDistanceAwayMeters = 1000.0;
                if (this.trace.Wavelength < 851.0E-9)
                {
                    maximumDistanceAwayMeters = 200.0;
                }
            }

            return maximumDistanceAwayMeters;
        }

        /// <summary>
        /// Runs in two passes: it first removes non-physical entries from startEvent (or the table
        /// start when null) up to endEvent, then inserts a fresh FiberSection between each
        /// consecutive pair of physical events in that range. A null endEvent never matches an
        /// entry, so both passes run to the end of the table.
        /// </summary>
        internal void ComputeFiberSection(PhysicalEvent startEvent, PhysicalEvent endEvent)
        {
            //Remove fiber sections starting at the start event
            bool seenStartTh = false;
            for (int j = 0; j < eventTable.Count; j++)
            {
                if (startEvent == null || startEvent == eventTable[j])
                {
                    seenStartTh = true;
                }
                // The condition is true for entries that are not PhysicalEvent; j-- makes the next
                // iteration revisit the index the following entry has moved into.
                if (!(eventTable[j] as PhysicalEvent != null) && seenStartTh)
                {
                    eventTable.RemoveAt(j);
                    j--;
                }
                // After removing entry 0, j becomes -1, so the guard stops an invalid index read.
                if (j >= 0 && (eventTable[j] == endEvent))
                {
                    seenStartTh = false;
                    break;
                }
            }

            bool seenStart = false;
            // The bound is Count - 1 because each step reads the entry at i + 1; Count grows as
            // sections are inserted.
            for (int i = 0; i < eventTable.Count - 1; i++)
            {
                if (startEvent == null || startEvent == eventTable[i])
                {
                    seenStart = true;
                }

                if (seenStart)
                {
                    // Both casts rely on the first pass having removed every non-physical entry in
                    // this range.
                    PhysicalEvent evPeak1 = (PhysicalEvent)eventTable[i];
                    PhysicalEvent evPeak2 = (PhysicalEvent)eventTable[i + 1];
                    FiberSection fsec = new FiberSection();
                    fsec.CursorAIndex = evPeak1.CursorAIndex;
                    fsec.CursorBIndex = evPeak2.CursorAIndex;
                    // Example: first event cursors at indexes 100 and 110, next event cursor A at
                    // 400 give a section from index 100 to 400, with loss measured from 100, 110
                    // and 400.
                    int subCursorAIndex = evPeak1.CursorAIndex;
                    int cursorBIndex = evPeak1.CursorBIndex;
                    int cursorAIndex = evPeak2.CursorAIndex;
                    fsec.Loss = this.traceMeasurements.ComputeSectionLossIndex(
                        subCursorAIndex, cursorBIndex, cursorAIndex);
                    fsec.Position = this.trace.ConvertSampleIndexToPosition(evPeak1.CursorAIndex);
                    fsec.CursorA = this.trace.ConvertSampleIndexToPosition(evPeak1.CursorAIndex);
                    fsec.CursorB = this.trace.ConvertSampleIndexToPosition(evPeak2.CursorAIndex);
                    eventTable.Insert(i + 1, fsec);

                    // Skips the inserted section so the next pair starts at evPeak2.
                    i++;
                }

                // After the skip, i + 1 is evPeak2, so the loop stops once the pair ending at
                // endEvent has its section.
                if (endEvent == eventTable[i + 1])
                {
                    seenStart = false;
                    break;
                }
            }

        }

        /// <summary>
        /// Returns null for an empty table or one holding only non-physical entries.
        /// </summary>
        internal PhysicalEvent GetFirstPhysicalEvent()
        {
            int i = 0;
            bool findEvent = false;

            while (i < eventTable.Count && findEvent == false)
            {
                if (eventTable[i] as PhysicalEvent is PhysicalEvent)
                {
                    findEvent = true;
                }
                else
                {
                    i++;
                }
            }

            if (findEvent == true)
            {
                return (PhysicalEvent)eventTable[i];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces any existing span markers with a new start and end and returns the OR of both
        /// failure flags, so both can be reported together.
        /// </summary>
        internal EventAnalysis.SetSpansFailResult SetSpans(double spanStartPosition, double spanEndPosition,
            bool addAfterEof, bool spanPositionsFromIndex0)
        {
            if (!spanPositionsFromIndex0)
            {
                // Converts positions measured from zero to positions relative to the first entry,
                // e.g. first entry at 150 and start 1150 give 1000.
                spanStartPosition -= eventTable[0].Position;
                spanEndPosition -= eventTable[0].Position;
            }

            FlushSpans();
            EventAnalysis.SetSpansFailResult ret = SetSpanStart(spanStartPosition);
            ret |= SetSpanEnd(spanStartPosition, spanEndPosition, addAfterEof);

            return ret;
        }




        /// <summary>
        /// Places the span start at launchLength and the span end receiveLength before the fiber
        /// end event, always allowing the end past the EOF flag. Example: fiber end at 20000 and
        /// receive 1000 give a span end at 19000.
        /// </summary>
        internal EventAnalysis.SetSpansFailResult SetSpansWithLaunchReceive(double launchLength,
                double receiveLength)
        {
            FlushSpans();
            double spanStartPosition = launchLength;
            EventAnalysis.SetSpansFailResult ret = SetSpanStart(spanStartPosition);
            // SetSpanStart may have inserted an event, so positions are recalculated before the
            // fiber end is read.
            trace.RecalculatePositions();
            PhysicalEvent feev = eventTable.FiberEndEvent;
            // A missing fiber end, or one of type EndOfFiber or Connector, cannot anchor the
            // receive length, so SpanEnd is reported as failed.
            if (feev != null && feev.Type != EventType.EndOfFiber && feev.Type != EventType.Connector)
            {
                double spanEndPosition = feev.Position - receiveLength;
                ret |= SetSpanEnd(spanStartPosition, spanEndPosition, true);
            }
            else
            {
                ret |= EventAnalysis.SetSpansFailResult.SpanEnd;
            }
            return ret;
        }





        private void FlushSpans()
        {
            for (int i = 0; i < eventTable.Count; i++)
            {
                PhysicalEvent ev = eventTable[i] as PhysicalEvent;
                if (ev != null)
                {
                    if (((uint)ev.Status & (uint)EventStatus.SpanStart) == (uint)EventStatus.SpanStart)
                    {
                        if (((uint)ev.Status & (uint)EventStatus.IsAutoGenerated) == (uint)EventStatus.IsAutoGenerated
                            && ((uint)ev.Status & (uint)EventStatus.EndOfFiber) != (uint)EventStatus.EndOfFiber)
                        {
                            // i-- makes the loop revisit the index after the deletion has shifted
                            // the table.
                            DeleteEvent(i);
                            // Clearing ev skips the span-end check for the deleted event.
                            ev = null;
                            i--;
                        }
                        else
                        {
                            ev.Status = ev.Status & ~EventStatus.SpanStart;
                        }
                    }

                    if (ev != null && ((uint)ev.Status & (uint)EventStatus.SpanEnd) == (uint)EventStatus.SpanEnd)
                    {
                        if (((uint)ev.Status & (uint)EventStatus.IsAutoGenerated) == (uint)EventStatus.IsAutoGenerated
                            && ((uint)ev.Status & (uint)EventStatus.EndOfFiber) != (uint)EventStatus.EndOfFiber)
                        {
                            DeleteEvent(i);
                            ev = null;
                            i--;
                        }
                        else
                        {
                            ev.Status = ev.Status & ~EventStatus.SpanEnd;
                        }
                    }
                }
            }

            this.trace.RecalculatePositions();
        }


        private EventAnalysis.SetSpansFailResult SetSpanStart(double spanStartPosition)
        {
            EventAnalysis.SetSpansFailResult ret = EventAnalysis.SetSpansFailResult.None;
            double tolerance = this.Tolerance;
            if (trace.ConvertPositionToSampleIndex(spanStartPosition) >= 0 
                && trace.ConvertPositionToSampleIndex(spanStartPosition) <= trace.RawSamples.Length - 1)
            {
                PhysicalEvent evTmp = new PhysicalEvent();
                evTmp.Position = spanStartPosition;         // --- 1 ---
                evTmp.CursorA = spanStartPosition;
                evTmp.CursorAIndex = trace.ConvertPositionToSampleIndex(spanStartPosition);
                // The probe spans one tolerance past the start, clamped to the last sample, e.g.
                // start 1000 and tolerance 23 give 1000..1023.
                evTmp.CursorB = Math.Min(this.trace.ConvertSampleIndexToPosition(this.trace.NumberOfSamples - 1),
                    spanStartPosition + tolerance); // --- 2 ---
                evTmp.CursorBIndex = this.trace.ConvertPositionToSampleIndex(evTmp.CursorB);
                evTmp.Length = tolerance;                   // --- 3 ---

                PhysicalEvent ev;

                // The probe has valid cursors, so the validation inside FindMatchingEvent passes.
                int eventIndex = this.FindMatchingEvent(evTmp, tolerance);
                if (eventIndex > -1)
                {
                    ev = (PhysicalEvent)eventTable[eventIndex];
                    ev.Status = ev.Status | EventStatus.SpanStart;
                }
                else
                {
                    ev = null;
                }

                if (ev == null)
                {
                    // All cursors equal the position; InsertEvent recomputes the sub-cursors from
                    // the neighbours.
                    ev = new PhysicalEvent();
                    ev.Position = spanStartPosition;
                    ev.SubCursorA = spanStartPosition;
                    ev.CursorA = spanStartPosition;
                    ev.CursorB = spanStartPosition;
                    ev.SubCursorB = spanStartPosition;

                    PhysicalEvent peTemp = this.InsertEvent(ev);

                    if (peTemp != null)
                    {
                        peTemp.Status = peTemp.Status | Ralsanex.Otdr.EventStatus.IsAutoGenerated 
                            | Ralsanex.Otdr.EventStatus.SpanStart;
                        peTemp.Changed = true;
                    }
                    else
                    {
                        ret |= EventAnalysis.SetSpansFailResult.SpanStart;
                    }
                }
            }
            else
            {
                ret |= EventAnalysis.SetSpansFailResult.SpanStart;
            }
            return ret;
        }





        /// <summary>
        /// Same pattern as SetSpanStart for the end marker. When addAfterEof is false, the end is
        /// clamped to the fiber end; when it is true and the span end lies past the fiber end, the
        /// EndOfFiber status moves to the span-end event.
        /// </summary>
        private EventAnalysis.SetSpansFailResult SetSpanEnd(double spanStartPosition, double spanEndPosition,
            bool addAfterEof)
        {
            EventAnalysis.SetSpansFailResult ret = EventAnalysis.SetSpansFailResult.None;
            double tolerance2 = 1.0E-10;

            // Near-equal values snap together, e.g. start 1000 and end 1000 + 5E-11 become equal
            // and pass the ordering test below.
            if (Math.Abs(spanEndPosition - spanStartPosition) <= tolerance2)
            {
                spanEndPosition = spanStartPosition;
            }

            if (spanEndPosition >= spanStartPosition
                && trace.ConvertPositionToSampleIndex(spanEndPosition) <= trace.RawSamples.Length - 1
                && trace.ConvertPositionToSampleIndex(spanEndPosition) >= 0)
            {
                double tolerance = this.Tolerance;
                // Reasons to bound the span to the EOF
                // 1) add after EOF flag set to false
                if (!addAfterEof)
                {
                    PhysicalEvent feev = eventTable.FiberEndEvent;
                    if (feev != null)
                    {
                        // The clamp runs after the range check, so the clamped value is still a
                        // valid sample position.
                        if (spanEndPosition > feev.Position)
                        {
                            spanEndPosition = feev.Position;
                        }
                    }
                }
                // we need to search the end of span
                PhysicalEvent evTmp = new PhysicalEvent();
                evTmp.Position = spanEndPosition;  // --- 1 ---
                evTmp.CursorA = spanEndPosition;
                evTmp.CursorAIndex = trace.ConvertPositionToSampleIndex(spanEndPosition);
                evTmp.CursorB = Math.Min(this.trace.ConvertSampleIndexToPosition(this.trace.NumberOfSamples - 1),
                    spanEndPosition + tolerance); // --- 2 ---
                evTmp.CursorBIndex = trace.ConvertPositionToSampleIndex(evTmp.CursorB);
                evTmp.Length = tolerance; // --- 3 ---

                // The probe is built exactly as in SetSpanStart, one tolerance wide starting at
                // the end position.
                int eventIndex = this.FindMatchingEvent(evTmp, tolerance);

                PhysicalEvent ev = null;

                if (eventIndex > -1)
                {
                    ev = (PhysicalEvent)eventTable[eventIndex];
                    ev.Status = ev.Status | EventStatus.SpanEnd;
                }

                if (spanEndPosition >= spanStartPosition)
                {

                    if (ev == null)
                    {
                        ev = new PhysicalEvent();
                        ev.Position = spanEndPosition;
                        ev.SubCursorA = spanEndPosition;
                        ev.CursorA = spanEndPosition;
                        ev.CursorB = spanEndPosition;
                        ev.SubCursorB = spanEndPosition;
                        PhysicalEvent peTemp = this.InsertEvent(ev);
                        // Failure returns early, skipping the EndOfFiber reassignment below.
                        if (peTemp == null)
                        {
                            ret |= EventAnalysis.SetSpansFailResult.SpanEnd;
                            return ret;
                        }

                        peTemp.Status = peTemp.Status | Ralsanex.Otdr.EventStatus.IsAutoGenerated
                            | Ralsanex.Otdr.EventStatus.SpanEnd;
                        peTemp.Changed = true;
                    }
                }

                PhysicalEvent fiberEend = eventTable.FiberEndEvent;
                PhysicalEvent spanEndEvent = eventTable.SpanEndEvent;

                // Only applies when events extend past the current fiber end and the caller
                // allowed that.
                if (fiberEend != null && addAfterEof == true
                        && fiberEend.Position < spanEndEvent.Position)
                {
                    if (fiberEend.Type == EventType.EndOfFiber)
                    {
                        // An EndOfFiber-typed event exists only as the fiber end, so it is
                        // deleted, matched again by cursor within Tolerance.
                        DeleteEvent(fiberEend);
                    }
                    else
                    {
                        // Remove EndOfFiber flag
                        fiberEend.Status &= ~EventStatus.EndOfFiber;
                    }

                    // Set the flag EndOfFiber
                    spanEndEvent.Status |= EventStatus.EndOfFiber;
                }
            }
            else
            {
                ret |= EventAnalysis.SetSpansFailResult.SpanEnd;
            }
            return ret;
        }



        /// <summary>
        /// Returns the table index (counting every entry) of the physical event matching the probe,
        /// or -1. It first finds the physical event whose cursor A is nearest; if that is not
        /// exact, the first event whose cursors contain the probe's cursor A wins. Otherwise the
        /// nearest event matches when the ranges overlap or the cursor A values differ by at most
        /// matchTolerance.
        /// </summary>
        internal int FindMatchingEvent(PhysicalEvent eventToMatch, double matchTolerance)
        {
            // Throws for cursors outside the trace, before any search.
            this.ValidatePhysicalEvent(eventToMatch, false);

            int index = 0;
            int returnValue = -1;
            double minDif = Double.MaxValue;
            double dif = 0.0;
            int minIndex = -1;
            PhysicalEvent evTarget = null;

            double eps = 1.0E-10;
            foreach (Event ev in this.eventTable)
            {
                PhysicalEvent pEv = ev as PhysicalEvent;
                if (pEv != null)
                {
                    dif = Math.Abs(eventToMatch.CursorA - pEv.CursorA);
                    // Strict less-than keeps the earliest event when two are equally near.
                    if (dif < minDif)
                    {
                        minIndex = index;
                        minDif = dif;
                        evTarget = pEv;
                    }
                }
                index++;
            }

            index = 0;
            // If the range is contained the range of an existent event return that event
            if (minDif > eps)
            {
                foreach (Event ev in this.eventTable)
                {
                    PhysicalEvent pEv = ev as PhysicalEvent;
                    if (pEv != null)
                    {
                        // Example: events 100..110 and 500..520, probe cursor A 505: nearest is
                        // 500 (difference 5), and 505 lies inside 500..520, so that index is
                        // returned.
                        if (eventToMatch.CursorA + eps >= pEv.CursorA && eventToMatch.CursorA - eps <= pEv.CursorB)
                        {
                            returnValue = index;
                            // Clearing the target stops the nearest-event test below from
                            // overriding this containment match.
                            evTarget = null;
                            break;
                        }
                    }
                    index++;
                }
            }

            if (evTarget != null)
            {
                if (eventToMatch.CursorA + eps >= evTarget.CursorA && eventToMatch.CursorA - eps <= evTarget.CursorB
                    || eventToMatch.CursorB + eps >= evTarget.CursorA && eventToMatch.CursorB - eps <= evTarget.CursorB
                    || evTarget.CursorA + eps >= eventToMatch.CursorA && evTarget.CursorA - eps <= eventToMatch.CursorB
                    || evTarget.CursorB + eps >= eventToMatch.CursorA && evTarget.CursorB - eps <= eventToMatch.CursorB)
                {
                    returnValue = minIndex;
                }
                else if (Math.Abs(eventToMatch.CursorA - evTarget.CursorA) <= matchTolerance)
                {
                    returnValue = minIndex;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Throws if cursor A exceeds cursor B by more than 1E-3 or either cursor falls outside the
        /// sample range. With validateSubCursors it also requires sub-cursor a not after A and B
        /// not after b, with the same slack, and both in range. The characters passed to the
        /// exceptions name the offending cursor.
        /// </summary>
        internal void ValidatePhysicalEvent(PhysicalEvent eventToValidate, bool validateSubCursors)
        {
            if (eventToValidate.CursorA - 1.0e-3 > eventToValidate.CursorB)
            {
                throw new InvertedCursorException('A', 'B');
            }

            int cursorASampl = this.trace.ConvertPositionToSampleIndex(eventToValidate.CursorA);
            if (cursorASampl < 0 || cursorASampl >= this.trace.NumberOfSamples)
            {
                throw new CursorOutOfRangeException('A');
            }

            int cursorBSampl = this.trace.ConvertPositionToSampleIndex(eventToValidate.CursorB);
            if (cursorBSampl < 0 || cursorBSampl >= this.trace.NumberOfSamples)
            {
                throw new CursorOutOfRangeException('B');
            }

            if (validateSubCursors)
            {
                if (eventToValidate.SubCursorA - 1.0e-3 > eventToValidate.CursorA)
                {
                    throw new InvertedCursorException('a', 'A');
                }

                if (eventToValidate.CursorB - 1.0e-3 > eventToValidate.SubCursorB)
                {
                    throw new InvertedCursorException('B', 'b');
                }

                int subCursorASampl = this.trace.ConvertPositionToSampleIndex(eventToValidate.SubCursorA);
                if (subCursorASampl < 0 || subCursorASampl >= this.trace.NumberOfSamples)
                {
                    throw new CursorOutOfRangeException('a');
                }

                int subCursorBSampl = this.trace.ConvertPositionToSampleIndex(eventToValidate.SubCursorB);
                if (subCursorBSampl < 0 || subCursorBSampl >= this.trace.NumberOfSamples)
                {
                    throw new CursorOutOfRangeException('b');
                }
            }
        }

        /// <summary>
        /// Reflective originals are replaced in place at their matched index; all others are
        /// deleted and re-inserted through InsertEvent. If that insert fails, the original is put
        /// back before the exception is rethrown. Returns the event now in the table.
        /// </summary>
        internal PhysicalEvent ModifyEvent(PhysicalEvent originalEvent, PhysicalEvent modifiedEvent, bool fixSubCursor)
        {
            PhysicalEvent prevPhysEv = null;
            PhysicalEvent nextPhysEv = null;
            PhysicalEvent newEvent = null;

            // Validation runs first, so a bad modified event throws before anything changes.
            this.ValidatePhysicalEvent(modifiedEvent, !fixSubCursor);

            if (((uint)originalEvent.Status & (uint)EventStatus.Reflective) == (uint)EventStatus.Reflective)
            {
                int index = this.FindMatchingEvent(originalEvent, this.Tolerance);

                if (index >= 0)
                {
                    newEvent = (PhysicalEvent)modifiedEvent.Clone();

                    // Delete secondary peaks
                    for (int i = newEvent.SubEvents.Count - 1; i >= 0; i--)
                    {
                        if (newEvent.SubEvents[i].PeakPosition > newEvent.CursorB)
                        {
                            newEvent.SubEvents.RemoveAt(i);
                        }
                    }

                    // Delete if no secondary peaks
                    if (newEvent.SubEvents.Count == 1)
                    {
                        newEvent.SubEvents.Clear();
                    }

                    newEvent.SubCursorAIndex = trace.ConvertPositionToSampleIndex(newEvent.SubCursorA);
                    newEvent.CursorAIndex = trace.ConvertPositionToSampleIndex(newEvent.CursorA);
                    newEvent.CursorBIndex = trace.ConvertPositionToSampleIndex(newEvent.CursorB);
                    newEvent.SubCursorBIndex = trace.ConvertPositionToSampleIndex(newEvent.SubCursorB);

                    int indEvNextCheck = FindNextPhysEvent(index);
                    // Checked before the replacement, so this exception leaves the table
                    // unchanged.
                    if (indEvNextCheck >= 0
                        && modifiedEvent.CursorB >= ((PhysicalEvent)eventTable[indEvNextCheck]).CursorA)
                    {
                        throw new OverlappingPhysicalEventsException();
                    }

                    // Replacing at the same index keeps neighbour indexes valid without a position
                    // recalculation.
                    this.trace.EventTable[index] = newEvent;

                    int indEvNext = FindNextPhysEvent(index);
                    if (indEvNext >= 0)
                    {
                        nextPhysEv = (PhysicalEvent)eventTable[indEvNext];
                        FixSubCursors(indEvNext);

                        ComputeReflectance(nextPhysEv);
                        if (((uint)nextPhysEv.Status & (uint)EventStatus.Reflective) != (uint)EventStatus.Reflective
                            && ((uint)nextPhysEv.Status & (uint)EventStatus.EndOfFiber) != (uint)EventStatus.EndOfFiber)
                        {
                            this.ComputeLoss(nextPhysEv);
                            this.ComputeCurveLevel(nextPhysEv);
                        }

                        if (modifiedEvent.CursorB >= nextPhysEv.CursorA)
                        {
                            throw new OverlappingPhysicalEventsException();
                        }
                    }

                    if (fixSubCursor)
                        FixSubCursors(index);

                    ComputeReflectance(newEvent);
                    // prevPhysEv serves as the result holder for both paths.
                    prevPhysEv = newEvent;
                }
            }
            else
            {
                // delete
                int matchIndex = this.FindMatchingEvent(originalEvent, this.Tolerance);
                // The stored instance is kept so it can be re-inserted if the new insert fails.
                PhysicalEvent storedEvent = matchIndex >= 0 ? (PhysicalEvent)eventTable[matchIndex] : null;
                int indexEvent = this.DeleteEvent(originalEvent);

                // insert
                try
                {
                    prevPhysEv = this.InsertEvent(modifiedEvent, fixSubCursor);
                }
                catch
                {
                    if (storedEvent != null)
                    {
                        // fixSubCursor false keeps the stored event's own sub-cursors.
                        PhysicalEvent restored = this.InsertEvent(storedEvent, false);
                        // InsertEvent turns types other than Fuse, Unknown and Reflection into
                        // Unknown, so the original type is written back.
                        restored.Type = storedEvent.Type;
                    }
                    // A bare throw rethrows the insert failure after the restore.
                    throw;
                }
            }

            // Length is recomputed from the final cursors on either path.
            prevPhysEv.Length = prevPhysEv.CursorB - prevPhysEv.CursorA;

            // nextPhysEv is set only on the in-place path; the re-insert path already rebuilt its
            // sections inside InsertEvent.
            if (nextPhysEv != null)
            {
                ComputeFiberSection(prevPhysEv, nextPhysEv);
            }

            return prevPhysEv;
        }
    }
}
