/*
 * Pairs one event of an OTDR trace with a stored event, chosen by position, and returns that
 * event's position key through an out parameter. MatchPosition is the entry point. When a
 * reference measurement of type "OTDR" is set and the current measurement is not that reference,
 * it first searches the reference trace's own event table. If that reports nothing, it resets the
 * running index and searches the position-sorted eventInfos list instead. Both searches walk
 * forward from a cursor the caller carries between calls, take the candidate nearest the current
 * event and confirm it with a tolerance check; if the next event of the current trace fits that
 * candidate better, the current event is tried against the entry just before it.
 */
using Ralsanex.Kernos.Optical;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;

using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    /// <summary>
    /// Holds no fields, so the only state shared between calls is the cursor and positions that the
    /// caller passes back in by ref.
    /// </summary>
    class EventMatchingByPosition : IEventMatching
    {
        /// <summary>
        /// Searches eventInfos for the entry matching currentEvent. On success it returns true,
        /// sets matchedPositionKey to the int stored in eventPositions at the same index and moves
        /// lastMatchIndex to that index, so eventInfos and eventPositions must be indexed in step.
        /// On failure matchedPositionKey is -1, and eInfo may still hold the last entry read.
        /// </summary>
        private static bool MatchEventPosition(object currentTrace, object currentEvent, object nextOtdrEvent, out int matchedPositionKey, out EventInfo eInfo, ref int lastMatchIndex, double maxTolerance, bool isOnlyTraceBASelected,
                                               SortedList<double, EventInfo> eventInfos, SortedList<double, int> eventPositions)
        {
            eInfo = default;
            PhysicalEvent secondOtdrEvent;
            Measure secondOtdrTrace;
            // -1 means no candidate yet; EventDistanceMatch holds the signed distance of the
            // current candidate.
            int eventMatchIndex = -1;
            double EventDistance = double.NaN;
            double EventDistanceMatch = double.NaN;
            bool reportEvent;
            // The scan starts just past the previous match, so the search only moves forward
            // through the position-sorted list.
            for (int k = lastMatchIndex + 1; k < eventInfos.Count; k++)
            {
                eInfo = eventInfos[eventInfos.Keys[k]];
                secondOtdrEvent = eInfo.FirstOtdrEvent as PhysicalEvent;
                secondOtdrTrace = eInfo.FirstOtdrTrace as Measure;
                bool isCurrentTrace = false;
                // An entry whose first trace is the current trace is marked with isCurrentTrace
                // and is never a candidate.
                if (secondOtdrTrace != null && secondOtdrEvent != null)
                    if (!secondOtdrTrace.Equals(currentTrace))
                    {
                        // Each event is passed through GetPhysicalEvent with isOnlyTraceBASelected
                        // before the distance between the two is computed.
                        EventDistance = EventMatching.ComputeDistance(secondOtdrTrace,
                                                                      OtdrEventMatching.GetPhysicalEvent(secondOtdrTrace, secondOtdrEvent, isOnlyTraceBASelected),
                                                                      (Measure)currentTrace,
                                                                      OtdrEventMatching.GetPhysicalEvent((currentTrace), (PhysicalEvent)currentEvent, isOnlyTraceBASelected));
                    }
                    else
                    {
                        isCurrentTrace = true;
                    }

                // A NaN distance or an entry from the current trace never becomes a candidate.
                if (!double.IsNaN(EventDistance) && !isCurrentTrace)
                {
                    if (eventMatchIndex < 0)
                    {
                        eventMatchIndex = k;
                        EventDistanceMatch = EventDistance;
                    }
                    else
                    {
                        // The search treats distance as shrinking toward the closest entry and
                        // then growing, so the first entry that does not improve ends it. Example:
                        // absolute distances 30, 10, 25 pick the second entry and stop at the
                        // third.
                        if (Math.Abs(EventDistance) < Math.Abs(EventDistanceMatch))
                        {
                            eventMatchIndex = k;
                            EventDistanceMatch = EventDistance;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            matchedPositionKey = -1;

            reportEvent = false;
            if (eventMatchIndex >= 0)
            {
                // The candidate is read again because eInfo and the local trace and event
                // variables still point at the last entry scanned, not at the one chosen.
                eInfo = eventInfos[eventInfos.Keys[eventMatchIndex]];
                secondOtdrEvent = eInfo.FirstOtdrEvent as PhysicalEvent;
                secondOtdrTrace = eInfo.FirstOtdrTrace as Measure;
                if (secondOtdrTrace != null && secondOtdrEvent != null)
                    if (!secondOtdrTrace.Equals(currentTrace))
                    {
                        // Being nearest is not enough: the candidate must also pass MatchEvent,
                        // with the tolerance scaled by 1000 as in every MatchEvent call in this
                        // class.
                        reportEvent = EventMatching.MatchEvent(secondOtdrTrace,
                                                               OtdrEventMatching.GetPhysicalEvent(secondOtdrTrace, secondOtdrEvent, isOnlyTraceBASelected),
                                                               (Measure)currentTrace,
                                                               OtdrEventMatching.GetPhysicalEvent((currentTrace), (PhysicalEvent)currentEvent, isOnlyTraceBASelected),
                                                               maxTolerance * 1000d, true);
                    }

                if (reportEvent)
                {
                    bool isReportedBefore = false;
                    // The candidate may fit the next event of the current trace better. If the
                    // next event also matches it, and its distance is below the current event's
                    // signed distance, the candidate is left for that next event.
                    if (nextOtdrEvent != null &&
                        !secondOtdrTrace.Equals(currentTrace) &&
                        EventMatching.MatchEvent(secondOtdrTrace,
                                                 OtdrEventMatching.GetPhysicalEvent(secondOtdrTrace, secondOtdrEvent, isOnlyTraceBASelected),
                                                 (Measure)currentTrace,
                                                 OtdrEventMatching.GetPhysicalEvent((currentTrace), (PhysicalEvent)nextOtdrEvent, isOnlyTraceBASelected),
                                                 maxTolerance * 1000d, true) &&
                        EventMatching.ComputeDistance(secondOtdrTrace,
                                                      OtdrEventMatching.GetPhysicalEvent(secondOtdrTrace, secondOtdrEvent, isOnlyTraceBASelected),
                                                      (Measure)currentTrace,
                                                      OtdrEventMatching.GetPhysicalEvent((currentTrace), (PhysicalEvent)nextOtdrEvent, isOnlyTraceBASelected))
                        < EventDistanceMatch)
                    {
                        isReportedBefore = true;
                    }

                    if (isReportedBefore)
                    {
                        bool isInExactPosition = false;

                        // The current event then falls back to the entry just before the
                        // candidate. The bound is checked against eventPositions because its key
                        // at that index is read below.
                        if (eventMatchIndex - 1 >= 0 && eventMatchIndex - 1 < eventPositions.Keys.Count)
                        {
                            eInfo = eventInfos[eventInfos.Keys[eventMatchIndex - 1]];
                            secondOtdrEvent = eInfo.FirstOtdrEvent as PhysicalEvent;
                            secondOtdrTrace = eInfo.FirstOtdrTrace as Measure;
                            if (secondOtdrEvent != null && secondOtdrTrace != null)
                                if (!secondOtdrTrace.Equals(currentTrace))
                                {
                                    isInExactPosition = EventMatching.MatchEvent(secondOtdrTrace,
                                                                                 OtdrEventMatching.GetPhysicalEvent(secondOtdrTrace, secondOtdrEvent, isOnlyTraceBASelected),
                                                                                 (Measure)currentTrace,
                                                                                 OtdrEventMatching.GetPhysicalEvent((currentTrace), (PhysicalEvent)currentEvent, isOnlyTraceBASelected),
                                                                                 maxTolerance * 1000d, true);
                                }
                        }

                        if (isInExactPosition)
                        {
                            // The cursor moves only to the entry before the candidate, so the next
                            // call starts its scan at the candidate the next event should take.
                            matchedPositionKey = eventPositions[eventPositions.Keys[eventMatchIndex - 1]];
                            lastMatchIndex = eventMatchIndex - 1;
                        }
                        else
                        {
                            // Neither entry fits, so the event goes unreported and lastMatchIndex
                            // stays where it was.
                            reportEvent = false;
                        }
                    }
                    else
                    {
                        // Ordinary case: the candidate is reported and the cursor moves to it.
                        matchedPositionKey = eventPositions[eventPositions.Keys[eventMatchIndex]];
                        lastMatchIndex = eventMatchIndex;
                    }
                }
            }

            return reportEvent;
        }

        /// <summary>
        /// Handles one event of measurement: it tries the reference trace first and falls back to
        /// eventInfos. The returned bool says whether matchedPositionKey and eInfo identify a
        /// match. Both searches share lastMatchedIndex, so after a reference match it holds an
        /// index into the reference event array, not into eventInfos.
        /// </summary>
        public bool MatchPosition(IMeasurement measurement, Event currentOtdrEvent, Event nextOtdrEvent,
                                  out int matchedPositionKey, out EventInfo eInfo, ref int lastMatchedIndex, bool hasReference,
                                  SortedList<double, EventInfo> eventInfos, SortedList<double, int> eventPositions, double lastRefPosition,
                                  double maxTolerance, bool isOnlyTraceBASelected)
        {
            // The reference measurement comes from this service, not from the arguments;
            // hasReference only allows it to be used.
            IMeasurementManagementModel mm = ServiceRepository.FastReporterHaService.GetService<IMeasurementManagementModel>();
            bool extendedResult = false;
            // Initial values for the out parameters. At least one search method always runs and
            // assigns them again, so the caller never sees these values.
            matchedPositionKey = 0; eInfo = default;
            Measure currTrace = (Measure)measurement.MeasurementReaderObject;
            PhysicalEvent currEvent = currentOtdrEvent as PhysicalEvent;
            PhysicalEvent secondOtdrEvent = nextOtdrEvent as PhysicalEvent;
            // nextEvent stays null when nextOtdrEvent is missing or is not a PhysicalEvent, which
            // turns off the next-event check in both searches.
            object nextEvent = null;
            if (secondOtdrEvent != null)
                nextEvent = secondOtdrEvent;

            // The reference is searched only for other measurements. Identity is the file name
            // together with the measurement id text, so a measurement is never searched against
            // itself.
            if (hasReference && mm.ReferenceMeasurement != null)
                if (!(measurement.TestFile.FileName == mm.ReferenceMeasurement.TestFile.FileName &&
                      measurement.MeasurementWindowInfo.MeasurementId.Value.ToString() == mm.ReferenceMeasurement.MeasurementWindowInfo.MeasurementId.Value.ToString()))
                {
                    if (mm.ReferenceMeasurement.MeasurementType == "OTDR")
                    {
                        // lastRefPosition is a value parameter of this method, so whatever the
                        // callee writes back through ref stays inside this call; each call starts
                        // from the value its caller passes.
                        extendedResult = MatchEventPositionWithReferenceAsOtdr(currTrace, currEvent, nextEvent, out matchedPositionKey, out eInfo, ref lastRefPosition, ref lastMatchedIndex,
                                                                               maxTolerance, isOnlyTraceBASelected, eventInfos, eventPositions, lastRefPosition);
                        if (!extendedResult)
                        {
                            // A failed reference search resets the cursor, so the fallback scans
                            // eventInfos from its first entry.
                            lastMatchedIndex = -1;
                        }
                    }
                }

            // Runs when there is no usable reference, the reference is not OTDR, or the reference
            // search reported nothing.
            if (!extendedResult)
                extendedResult = MatchEventPosition(currTrace, currEvent, nextEvent, out matchedPositionKey, out eInfo, ref lastMatchedIndex, maxTolerance, isOnlyTraceBASelected, eventInfos, eventPositions);
            return extendedResult;
        }

        /// <summary>
        /// Matches currentEvent against the events of the reference OTDR trace, then maps the
        /// chosen reference event back to an eventInfos key, using its position converted with the
        /// application distance unit. lastMatchedRefPosition stores that converted position and,
        /// multiplied by 1000, is the lower bound for the next search. lastMatchIndex is set to an
        /// index into the reference event array.
        /// </summary>
        private static bool MatchEventPositionWithReferenceAsOtdr(object currentTrace, object currentEvent, object nextOtdrEvent, out int matchedPositionKey,
                                                                  out EventInfo eInfo, ref double lastMatchedRefPosition, ref int lastMatchIndex, double maxTolerance,
                                                                  bool isOnlyTraceBASelected, SortedList<double, EventInfo> eventInfos, SortedList<double, int> eventPositions, double lastRefPosition)
        {
            IMeasurementManagementModel mm = ServiceRepository.FastReporterHaService.GetService<IMeasurementManagementModel>();
            PhysicalEvent secondOtdrEvent = null;
            eInfo = default;
            Measure otdrTrace = mm.ReferenceMeasurement.MeasurementReaderObject as Measure;
            int eventMatchIndex = -1;
            double EventDistance = double.NaN;
            EventCollection eventTable = null;
            Event[] events = null;
            bool reportEvent;
            // Only single-pulse and bidirectional traces supply an event table. Any other trace,
            // or a null one, leaves eventTable null, so nothing is searched and false is returned.
            if (otdrTrace is SinglePulseTrace reportedTrace)
            {
                eventTable = reportedTrace.EventTable;
            }
            else if (otdrTrace is BidirectionalTrace biDirTrace)
            {
                eventTable = biDirTrace.EventTable;
            }
            if (eventTable != null)
            {
                // The table is copied into an array so it can be reversed and indexed; the later
                // lookups use this same array.
                events = new Event[eventTable.Count];
                eventTable.CopyTo(events, 0);

                // For BToA traces the array is reversed, so the forward scan and its early stop
                // run in the opposite order from the table.
                if (otdrTrace.FiberInformation.LocationsDirection == LocationsDirection.BToA)
                    Array.Reverse(events);

                for (int i = 0; i < events.Length; i++)
                {
                    // Events at or before the last matched reference position are skipped. Both
                    // sides are rounded to 6 decimals. Example: lastMatchedRefPosition 1.2 gives a
                    // threshold of 1200, so an event at 1200.0000001 rounds to 1200 and is
                    // skipped.
                    if (Math.Round(events[i].Position, 6) <= Math.Round(lastMatchedRefPosition * 1000d, 6))
                    {
                        continue;
                    }

                    double newDistance = double.NaN;
                    secondOtdrEvent = events[i] as PhysicalEvent;
                    if (secondOtdrEvent != null)
                    {
                        newDistance = EventMatching.ComputeDistance(otdrTrace,
                                                                            OtdrEventMatching.GetPhysicalEvent(otdrTrace, secondOtdrEvent, isOnlyTraceBASelected),
                                                                            (Measure)currentTrace,
                                                                            OtdrEventMatching.GetPhysicalEvent((currentTrace), (PhysicalEvent)currentEvent, isOnlyTraceBASelected));
                    }

                    // The same nearest-then-stop rule as in MatchEventPosition, applied to the
                    // reference event array.
                    if (!double.IsNaN(newDistance))
                    {
                        if (eventMatchIndex < 0)
                        {
                            eventMatchIndex = i;
                            EventDistance = newDistance;
                        }
                        else
                        {
                            if (Math.Abs(newDistance) < Math.Abs(EventDistance))
                            {
                                eventMatchIndex = i;
                                EventDistance = newDistance;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
            matchedPositionKey = -1;

            reportEvent = false;
            if (eventMatchIndex >= 0)
            {
                if (otdrTrace != null)
                {
                    // The index found in the loop is used against the same array the loop
                    // searched, which may have been reversed.
                    secondOtdrEvent = events?[eventMatchIndex] as PhysicalEvent;
                    if (secondOtdrEvent != null)
                    {
                        // The nearest reference event must still pass the tolerance check.
                        reportEvent = EventMatching.MatchEvent(otdrTrace,
                                                               OtdrEventMatching.GetPhysicalEvent(otdrTrace, secondOtdrEvent, isOnlyTraceBASelected),
                                                               (Measure)currentTrace,
                                                               OtdrEventMatching.GetPhysicalEvent((currentTrace), (PhysicalEvent)currentEvent, isOnlyTraceBASelected),
                                                               maxTolerance * 1000d, true);
                    }
                }

                if (reportEvent)
                {
                    bool isReportedBefore = false;
                    // If the next event of the current trace matches this reference event and lies
                    // closer to it, the current event is tried against the reference event before
                    // it.
                    if (nextOtdrEvent != null && EventMatching.MatchEvent(otdrTrace,
                                                                                    OtdrEventMatching.GetPhysicalEvent(otdrTrace, secondOtdrEvent, isOnlyTraceBASelected),
                                                                                    (Measure)currentTrace,
                                                                                    OtdrEventMatching.GetPhysicalEvent((currentTrace), (PhysicalEvent)nextOtdrEvent, isOnlyTraceBASelected),
                                                                                    maxTolerance * 1000d, true)
                        && EventMatching.ComputeDistance(otdrTrace,
                                                                 OtdrEventMatching.GetPhysicalEvent(otdrTrace, secondOtdrEvent, isOnlyTraceBASelected),
                                                                 (Measure)currentTrace,
                                                                 OtdrEventMatching.GetPhysicalEvent((currentTrace), (PhysicalEvent)nextOtdrEvent, isOnlyTraceBASelected))
                        < EventDistance)
                    {
                        isReportedBefore = true;
                    }

                    if (isReportedBefore)
                    {
                        bool isInExactPosition = false;

                        // The candidate taken is the entry just before, and it must lie beyond the last
                        // matched reference position.
                        if (eventMatchIndex - 1 >= 0 && eventMatchIndex - 1 < events.Length && events[eventMatchIndex - 1].Position > lastMatchedRefPosition * 1000d)
                        {
                            secondOtdrEvent = events[eventMatchIndex - 1] as PhysicalEvent;
                            if (secondOtdrEvent != null)
                            {
                                isInExactPosition = EventMatching.MatchEvent(otdrTrace,
                                                                                 OtdrEventMatching.GetPhysicalEvent(otdrTrace, secondOtdrEvent, isOnlyTraceBASelected),
                                                                                 (Measure)currentTrace,
                                                                                 OtdrEventMatching.GetPhysicalEvent((currentTrace), (PhysicalEvent)currentEvent, isOnlyTraceBASelected),
                                                                                 maxTolerance * 1000d, true);
                            }
                        }

                        if (isInExactPosition)
                        {
                            // The raw position of the reference event is converted with the
                            // application distance unit so it can serve as an eventInfos key. It
                            // also becomes the lower bound for later reference searches.
                            lastMatchedRefPosition = OtdrBaseFileProcessing.TransformValueByMeters(events[eventMatchIndex - 1].Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                            // An exact key match is tried first.
                            if (eventInfos.Keys.Contains(lastMatchedRefPosition))
                            {
                                eInfo = eventInfos[lastMatchedRefPosition];
                                matchedPositionKey = eventPositions[lastMatchedRefPosition];
                            }
                            else
                            {
                                reportEvent = false;
                                // Otherwise keys are compared after rounding both to 12 decimals.
                                // If no key matches, the event goes unreported even though the
                                // reference event matched.
                                for (int i = 0; i < eventInfos.Count; i++)
                                {
                                    if (Math.Round(eventInfos.Keys[i], 12) == Math.Round(lastMatchedRefPosition, 12))
                                    {
                                        eInfo = eventInfos[eventInfos.Keys[i]];
                                        matchedPositionKey = eventPositions[eventInfos.Keys[i]];
                                        reportEvent = true;
                                        break;
                                    }
                                }
                            }
                            // lastMatchIndex records the index found in the reference search, not
                            // the index of the entry just before that was reported.
                            lastMatchIndex = eventMatchIndex;
                        }
                        else
                        {
                            // Neither the nearest reference event nor the one before it fits, so
                            // nothing is reported.
                            reportEvent = false;
                        }
                    }
                    else
                    {
                        // Ordinary case: the nearest reference event itself is mapped to an
                        // eventInfos entry by the same exact, then rounded, lookup.
                        lastMatchedRefPosition = OtdrBaseFileProcessing.TransformValueByMeters(events[eventMatchIndex].Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                        if (eventInfos.Keys.Contains(lastMatchedRefPosition))
                        {
                            eInfo = eventInfos[lastMatchedRefPosition];
                            matchedPositionKey = eventPositions[lastMatchedRefPosition];
                        }
                        else
                        {
                            reportEvent = false;
                            for (int i = 0; i < eventInfos.Count; i++)
                            {
                                if (Math.Round(eventInfos.Keys[i], 12) == Math.Round(lastMatchedRefPosition, 12))
                                {
                                    eInfo = eventInfos[eventInfos.Keys[i]];
                                    matchedPositionKey = eventPositions[eventInfos.Keys[i]];
                                    reportEvent = true;
                                    break;
                                }
                            }
                        }
                        // This is set whether or not an eventInfos key was found.
                        lastMatchIndex = eventMatchIndex;
                    }
                }
            }
            // True only when a reference event passed the tolerance check and its converted
            // position led to an eventInfos entry.
            return reportEvent;
        }
    }
}
