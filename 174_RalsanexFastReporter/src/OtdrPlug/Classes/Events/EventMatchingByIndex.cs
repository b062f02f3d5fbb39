/*
 * Matches an OTDR event of a measurement to a row of the event grid, either through a reference
 * measurement's event table or by the event's index. MatchPosition is the entry point. When a
 * reference is requested and loaded, is of type OTDR, and is a different measurement, it first
 * runs the reference search. That search walks the reference events past the last matched
 * reference position, picks the nearest one and validates it within tolerance. If that fails, the
 * caller's lastMatchedIndex is reset to -1 and the event is matched by its index instead.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using System;
using System.Collections.Generic;
using System.Linq;
using OtdrPhysicalEvent = Ralsanex.Otdr.PhysicalEvent;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    /// <summary>
    /// Holds no state of its own; matching progress is carried by the caller through
    /// lastMatchedIndex, lastRefPosition and the grid lists passed in.
    /// </summary>
    internal class EventMatchingByIndex : IEventMatching
    {
        #region Event Matching Based On Position
        /// <summary>
        /// Match Event By Index to Measurements
        /// </summary>
        /// <param name="currentTrace">Current Measurement Kernos Object</param>
        /// <param name="currentEvent">Current Otdr Event</param>
        /// <param name="matchedPositionKey">Matched Position Key to event</param>
        /// <param name="eInfo">Matched event info</param>
        /// <param name="isOnlyTraceBASelected">Is the thread only traces of type B and A</param>
        /// <param name="eventInfos">Event Infos is Event Grid</param>
        /// <returns>Is Match Result</returns>
        private static bool MatchEventPosition(object currentTrace, object currentEvent, out int matchedPositionKey, out EventInfo eInfo, bool isOnlyTraceBASelected, SortedList<double, EventInfo> eventInfos)
        {
            // These are the defaults when nothing matches; matchedPositionKey is overwritten below
            // with the computed index even if no grid key equals it.
            eInfo = new EventInfo();
            matchedPositionKey = -1;

            // A single-pulse trace gives an index relative to its span start, which is negative
            // for events before it.
            SinglePulseTrace singlePulseTrace = currentTrace as SinglePulseTrace;
            if (singlePulseTrace != null)
            {
                OtdrPhysicalEvent physicalEvent = currentEvent as OtdrPhysicalEvent;
                matchedPositionKey = OtdrEventMatching.GetEventIndex(physicalEvent, singlePulseTrace, isOnlyTraceBASelected);
            }
            else//here we gets index for bidirectional fiber event position keys
            {
                // Any other trace is treated as bidirectional, and the index is the event's plain
                // position in the bidirectional event list.
                OtdrPhysicalEvent otdrCurrentEvent = currentEvent as OtdrPhysicalEvent;
                BidirectionalTrace bidirectionalTrace = currentTrace as BidirectionalTrace;

                matchedPositionKey = OtdrEventMatching.GetEventIndex(otdrCurrentEvent, bidirectionalTrace);
            }

            bool isMatched = false;
            // Each double key is compared with the integer index for exact equality, so index 2
            // matches key 2.0 but not 2.5. The loop does not stop at a hit, so if several keys
            // were equal the last one would win.
            for (int i = 0; i < eventInfos.Count; i++)
            {
                if (eventInfos.Keys[i] == matchedPositionKey)
                {
                    isMatched = true;
                    eInfo = eventInfos[eventInfos.Keys[i]];
                }
            }

            return isMatched;
        }
        #endregion
        #region Event Matching Based On Position With Reference Measurement
        /// <summary>
        /// Match Event By Position with Reference Measurement
        /// </summary>
        /// <param name="measurement">Current Measurement Kernos Object</param>
        /// <param name="currentOtdrEvent">Current Otdr Event</param>
        /// <param name="matchedPositionKey">Matched Position Key to event</param>
        /// <param name="eventInfos">Event Infos is Event Grid</param>
        /// <param name="isOnlyTraceBASelected">Is the thread only traces of type B and A</param>
        /// <returns>Is Match Result</returns>
        public bool MatchPosition(IMeasurement measurement, Ralsanex.Otdr.Event currentOtdrEvent, Ralsanex.Otdr.Event nextOtdrEvent, out int matchedPositionKey, out EventInfo eInfo, ref int lastMatchedIndex,
            bool hasReference, SortedList<double, EventInfo> eventInfos, SortedList<double, int> eventPositions, double lastRefPosition, double maxTolerance, bool isOnlyTraceBASelected)
        {
            // The measurement model supplies the current reference measurement.
            IMeasurementManagementModel model = ServiceRepository.FastReporterHaService.GetService<IMeasurementManagementModel>();

            bool isMatched = false;

            matchedPositionKey = 0;
            eInfo = new EventInfo();

            // The reader object is cast directly, so anything other than a Kernos.Optical.Measure
            // throws InvalidCastException here.
            Kernos.Optical.Measure kernosMeasurement = (Kernos.Optical.Measure)measurement.MeasurementReaderObject;
            PhysicalEvent physicalEvent = currentOtdrEvent as PhysicalEvent;
            PhysicalEvent nextPhyEvent = nextOtdrEvent as PhysicalEvent;
            //Use the next physical event to compare the matched.
            object nextEvent = null;
            // nextEvent stays null when the next event is missing or not physical, and a null
            // value turns off the next-event check in the reference search.
            if (nextPhyEvent != null)
            {
                nextEvent = nextPhyEvent;
            }
            if (hasReference && model.ReferenceMeasurement != null)
            {
                // Reference matching is skipped when the measurement is the reference itself,
                // judged by equal file name and equal measurement id text.
                if (measurement.TestFile.FileName != model.ReferenceMeasurement.TestFile.FileName || measurement.MeasurementWindowInfo.MeasurementId.Value.ToString() != model.ReferenceMeasurement.MeasurementWindowInfo.MeasurementId.Value.ToString())
                {
                    if (model.ReferenceMeasurement.MeasurementType == "OTDR")
                    {
                        // lastRefPosition is passed both by ref and by value. Because it is a
                        // value parameter of this method, the position the search writes back
                        // stays inside this call.
                        isMatched = MatchEventPositionWithReferenceAsOtdr(kernosMeasurement, physicalEvent, nextEvent, out matchedPositionKey, out eInfo, ref lastRefPosition, ref lastMatchedIndex,
                            maxTolerance, isOnlyTraceBASelected, eventInfos, eventPositions, lastRefPosition);
                        if (!isMatched)
                        {
                            //Index will be ignored and will match by distance next time.
                            lastMatchedIndex = -1;
                        }
                    }
                }
            }
            // This fallback also covers the cases with no reference, a non-OTDR reference, or the
            // measurement being the reference itself.
            if (!isMatched)
            {
                isMatched = MatchEventPosition(kernosMeasurement, physicalEvent, out matchedPositionKey, out eInfo, isOnlyTraceBASelected, eventInfos);
            }
            return isMatched;
        }
        #endregion

        #region PhyEvent & OtdrEvent Comparision

        /// <summary>
        /// Greedily searches the reference event table for the event nearest the current event,
        /// then validates it with MatchEvent against maxTolerance times 1000. On success it moves
        /// lastMatchedRefPosition and lastMatchIndex forward and resolves the grid row. A candidate
        /// that fits the next current event at a smaller distance is given up, unless the event two
        /// places before it also fits the current event.
        /// </summary>
        private static bool MatchEventPositionWithReferenceAsOtdr(object currentTrace, object currentEvent, object nextOtdrEvent, out int matchedPositionKey, out EventInfo eInfo, ref double lastMatchedRefPosition, ref int lastMatchIndex,
            double maxTolerance, bool isOnlyTraceBASelected, SortedList<double, EventInfo> eventInfos, SortedList<double, int> eventPositions, double lastRefPosition)
        {
            IMeasurementManagementModel model = ServiceRepository.FastReporterHaService.GetService<IMeasurementManagementModel>();

            PhysicalEvent candidateEvent = null;
            eInfo = new EventInfo();

            Kernos.Optical.Measure kernosReferenceMeasurement = model.ReferenceMeasurement.MeasurementReaderObject as Kernos.Optical.Measure;

            int candidateEventIndex = -1;
            // candidateDistance keeps its sign: the search ranks by absolute value, while the
            // next-event check below compares signed values.
            double candidateDistance = Double.NaN;
            bool isMatched = false;

            EventCollection eventTable = null;
            // The event table is taken from either kind of trace; any other reader object leaves
            // eventTable null, so no candidate is found.
            SinglePulseTrace referenceMeasurement = kernosReferenceMeasurement as SinglePulseTrace;
            BidirectionalTrace referenceTrace;
            if (referenceMeasurement != null)
            {
                eventTable = referenceMeasurement.EventTable;
            }
            else if ((referenceTrace = kernosReferenceMeasurement as BidirectionalTrace) != null)
            {
                eventTable = referenceTrace.EventTable;
            }

            if (eventTable != null)
            {
                Ralsanex.Otdr.Event[] eventList = new Ralsanex.Otdr.Event[eventTable.Count];
                eventTable.CopyTo(eventList, 0);
                // A B-to-A reference is walked in reversed order.
                if (kernosReferenceMeasurement.FiberInformation.LocationsDirection == Ralsanex.Kernos.Optical.LocationsDirection.BToA)
                {
                    Array.Reverse(eventList);
                }
                for (int i = 0; i < eventList.Length; i++)
                {
                    // Events at or before the last matched reference position are skipped, so
                    // matches only move forward. lastMatchedRefPosition is scaled by 1000 to
                    // compare with event Position, and both sides are rounded to 6 decimals.
                    if (Math.Round(eventList[i].Position, 6) <= Math.Round(lastMatchedRefPosition * 1000, 6))
                    {
                        continue;
                    }

                    double distance = Double.NaN;

                    candidateEvent = eventList[i] as PhysicalEvent;
                    if (candidateEvent != null)
                    {
                        distance = EventMatching.ComputeDistance(kernosReferenceMeasurement, OtdrEventMatching.GetPhysicalEvent(kernosReferenceMeasurement, candidateEvent, isOnlyTraceBASelected), (Kernos.Optical.Measure)currentTrace, OtdrEventMatching.GetPhysicalEvent(currentTrace, currentEvent, isOnlyTraceBASelected));
                    }
                    // Events that are not physical, or whose distance is NaN, are passed over. The
                    // first usable event becomes the candidate and is replaced while the absolute
                    // distance keeps shrinking, and the first distance that does not improve ends
                    // the loop. For example, distances 5, -2, 3 select the -2 event and stop at 3.
                    if (!Double.IsNaN(distance))
                    {
                        if (candidateEventIndex < 0)
                        {
                            candidateEventIndex = i;
                            candidateDistance = distance;
                        }
                        else if (Math.Abs(distance) < Math.Abs(candidateDistance))
                        {
                            candidateEventIndex = i;
                            candidateDistance = distance;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            // These defaults remain when no candidate was found.
            matchedPositionKey = -1;
            isMatched = false;

            if (candidateEventIndex >= 0)
            {
                if (kernosReferenceMeasurement != null)
                {
                    candidateEvent = eventTable?[candidateEventIndex] as PhysicalEvent;
                    if (candidateEvent != null)
                    {
                        // The candidate is read again from eventTable at the same index and must
                        // match the current event within maxTolerance times 1000.
                        isMatched = EventMatching.MatchEvent(kernosReferenceMeasurement, OtdrEventMatching.GetPhysicalEvent(kernosReferenceMeasurement, candidateEvent, isOnlyTraceBASelected), (Kernos.Optical.Measure)currentTrace, OtdrEventMatching.GetPhysicalEvent(currentTrace, currentEvent, isOnlyTraceBASelected), maxTolerance * 1000, true);
                    }
                }
                if (isMatched)
                {
                    bool matchToNextEvent = false;
                    // This checks whether the next current event matches the same reference
                    // candidate at a smaller signed distance; if it does, the candidate is left
                    // for that next event.
                    if (nextOtdrEvent != null && EventMatching.MatchEvent(kernosReferenceMeasurement, OtdrEventMatching.GetPhysicalEvent(kernosReferenceMeasurement, candidateEvent, isOnlyTraceBASelected), (Kernos.Optical.Measure)currentTrace, (PhysicalEvent)nextOtdrEvent, maxTolerance * 1000, true))
                    {
                        if (EventMatching.ComputeDistance(kernosReferenceMeasurement, OtdrEventMatching.GetPhysicalEvent(kernosReferenceMeasurement, candidateEvent, isOnlyTraceBASelected), (Kernos.Optical.Measure)currentTrace, (PhysicalEvent)nextOtdrEvent) < candidateDistance)//check is better match is there in nxt position
                        {
                            matchToNextEvent = true;
                        }
                    }
                    if (matchToNextEvent)
                    {
                        //get previous events of candidate, if previous events shows minimal distance then it should be matched to that event, to avoid bad matching issue in apr-12
                        bool matchToPreviousEvent = false;
                        // The only alternative tried is the event two places before the candidate,
                        // and only if it lies past the last matched reference position.
                        if (((candidateEventIndex - 2) >= 0) && ((candidateEventIndex - 2) < eventTable.Count) && (eventTable[candidateEventIndex - 2].Position > (lastMatchedRefPosition * 1000)))
                        {
                            candidateEvent = eventTable[candidateEventIndex - 2] as PhysicalEvent;
                            if (candidateEvent != null)
                            {
                                matchToPreviousEvent = EventMatching.MatchEvent(kernosReferenceMeasurement, OtdrEventMatching.GetPhysicalEvent(kernosReferenceMeasurement, candidateEvent, isOnlyTraceBASelected), (Kernos.Optical.Measure)currentTrace, OtdrEventMatching.GetPhysicalEvent(currentTrace, currentEvent, isOnlyTraceBASelected), maxTolerance * 1000, true);
                            }
                        }
                        if (matchToPreviousEvent)
                        {
                            // The new lastMatchedRefPosition is that event's position converted to
                            // the application's distance unit, and it is the key used in
                            // eventPositions.
                            lastMatchedRefPosition = OtdrBaseFileProcessing.TransformValueByMeters(eventTable[candidateEventIndex - 2].Position, ServiceRepository.ApplicationSetting.DistanceUnit);

                            // The grid row is looked up with the incoming lastRefPosition, first
                            // as an exact key and then by keys equal after rounding to 12
                            // decimals. If neither finds it, the match is rejected.
                            if (eventInfos.Keys.Contains(lastRefPosition))
                            {
                                eInfo = eventInfos[lastRefPosition];
                                matchedPositionKey = eventPositions[lastMatchedRefPosition];
                            }
                            else
                            {
                                isMatched = false;
                                for (int i = 0; i < eventInfos.Count; i++)
                                {
                                    if (Math.Round(eventInfos.Keys[i], 12) == Math.Round(lastRefPosition, 12))
                                    {
                                        eInfo = eventInfos[eventInfos.Keys[i]];
                                        matchedPositionKey = eventPositions[eventInfos.Keys[i]];
                                        isMatched = true;
                                        break;
                                    }
                                }
                            }
                            // lastMatchIndex records the original candidate index, not the index
                            // of the earlier event that matched.
                            lastMatchIndex = candidateEventIndex;
                        }
                        else
                        {
                            // Neither the candidate nor the earlier event can be kept, so this
                            // event is reported unmatched and the caller falls back to index
                            // matching.
                            isMatched = false;
                        }
                    }
                    else
                    {
                        // In the normal case the candidate is accepted, and the same two-step grid
                        // lookup as above follows.
                        lastMatchedRefPosition = OtdrBaseFileProcessing.TransformValueByMeters(eventTable[candidateEventIndex].Position, ServiceRepository.ApplicationSetting.DistanceUnit);

                        if (eventInfos.Keys.Contains(lastRefPosition))
                        {
                            eInfo = eventInfos[lastRefPosition];
                            matchedPositionKey = eventPositions[lastMatchedRefPosition];
                        }
                        else
                        {
                            isMatched = false;
                            for (int i = 0; i < eventInfos.Count; i++)
                            {
                                if (Math.Round(eventInfos.Keys[i], 12) == Math.Round(lastRefPosition, 12))
                                {
                                    eInfo = eventInfos[eventInfos.Keys[i]];
                                    matchedPositionKey = eventPositions[eventInfos.Keys[i]];
                                    isMatched = true;
                                    break;
                                }
                            }
                        }
                        lastMatchIndex = candidateEventIndex;
                    }
                }
            }

            // matchedPositionKey stays -1 unless a grid row was resolved.
            return isMatched;
        }


        #endregion
    }
}
