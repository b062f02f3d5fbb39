/*
 * Provides the pieces OTDR event matching shares: the EventInfo record the matchers return, the
 * choice of matching strategy from the OTDR properties, and index and direction handling.
 * GetPhysicalEvent and IsBARevertSupported decide when a B-to-A event is reversed before distances
 * are computed. GetEventIndex turns an event into the index that the by-index matcher compares
 * with grid keys.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    /// <summary>
    /// As a struct, new EventInfo() has null dictionaries, false flags and zero numbers, and the
    /// matchers return that value when nothing matches.
    /// </summary>
    public struct EventInfo
    {
        public Dictionary<int, OtdrEnums.EventTypeName> ContainerForReflectiveAndNonReflectiveEvent { get; set; }
        public Dictionary<int, OtdrEnums.EventTypeName> NonReflectiveEvents { get; set; }
        public Dictionary<int, OtdrEnums.EventTypeName> ReflectiveEvents { get; set; }
        public bool IsRefEvent { get; set; }
        public int EventNumber { get; set; }
        public OtdrEnums.EventTypeName EventType { get; set; }
        public bool IsSameType { get; set; }
        public object FirstOtdrTrace { get; set; }
        public object FirstOtdrEvent { get; set; }
        public bool IsHaveMacrobend { get; set; }
    }

    public static class OtdrEventMatching
    {
        /// <summary>
        /// Reverses the event only when not all traces are B-A, the trace is a B-to-A single-pulse
        /// trace, and reversal is supported; every other case returns the event as given. A value
        /// that is not a PhysicalEvent comes back as null.
        /// </summary>
        public static PhysicalEvent GetPhysicalEvent(object currentTrace, object phyEvent, bool isAllBA)
        {
            try
            {
                // Here, It means user selected both A & B file. By default the physical event need to use BA direction event.
                if (!isAllBA)
                {
                    SinglePulseTrace measurement = currentTrace as SinglePulseTrace;
                    if (measurement != null && measurement.FiberInformation.LocationsDirection == LocationsDirection.BToA && IsBARevertSupported(measurement))
                    {
                        return EventAnalysis.ReverseEvent(phyEvent as PhysicalEvent, measurement);
                    }
                    else
                    {
                        return phyEvent as PhysicalEvent;
                    }
                }
                else
                {
                    return phyEvent as PhysicalEvent;
                }
            }
            catch (Exception)
            {
                // Any failure during reversal returns the event unchanged.
                return phyEvent as PhysicalEvent;
            }
        }

        /// <summary>
        /// Returns true for anything that is not a B-to-A single-pulse trace. A B-to-A trace is
        /// supported only with a non-empty event table that has both span start and span end, and
        /// with no Merged or Fault physical event.
        /// </summary>
        internal static bool IsBARevertSupported(object measurement)
        {
            bool isRevertSupport = true;
            SinglePulseTrace measurement1 = measurement as SinglePulseTrace;
            if (measurement1 != null && measurement1.FiberInformation.LocationsDirection == LocationsDirection.BToA)
            {
                if (measurement1.EventTable != null && measurement1.EventTable.Count > 0 && measurement1.EventTable.SpanStartEvent != null && measurement1.EventTable.SpanEndEvent != null)
                {
                    foreach (PhysicalEvent phyEvent in measurement1.PhysicalEvents)
                    {
                        if (phyEvent.Type == EventType.Merged || phyEvent.Type == EventType.Fault)
                        {
                            isRevertSupport = false;
                            break;
                        }
                    }
                }
                else
                {
                    isRevertSupport = false;
                }
            }
            return isRevertSupport;
        }

        internal static bool MatchPosition(IMeasurement measurement, Ralsanex.Otdr.Event currentOtdrEvent, Ralsanex.Otdr.Event nextOtdrEvent, out int matchedPositionKey, out EventInfo eInfo, ref int lastMatchedIndex, bool hasReference, SortedList<double, EventInfo> eventInfos,
            SortedList<double, int> eventPositions, double lastRefPosition, double maxTolerance, bool isOnlyTraceBASelected, SortedList<int, int> refEventPositions)
        {
            // A new matcher is built on every call from the current EventMatchingMethod setting:
            // ByPosition selects EventMatchingByPosition, and any other value selects index
            // matching.
            var linkViewData = OtdrProperties.CreateInstance().EventMatchingMethod;
            IEventMatching eventMatchingMethod;
            if (linkViewData == LinkViewData.LinkViewData.MatchingType.ByPosition)
            {
                eventMatchingMethod = new EventMatchingByPosition();
            }
            else
            {
                eventMatchingMethod = new EventMatchingByIndex();
            }
            return eventMatchingMethod.MatchPosition(measurement, currentOtdrEvent, nextOtdrEvent, out matchedPositionKey, out eInfo, ref lastMatchedIndex, hasReference, eventInfos, eventPositions, lastRefPosition, maxTolerance, isOnlyTraceBASelected);
        }

        /// <summary>
        /// To Index and MatchPosition Index-based Matching method find the specific event with respect to index number
        /// </summary>
        /// <param name="physicalEvent"></param>
        /// <param name="singlePulseTrace"></param>
        /// <returns></returns>
        internal static int GetEventIndex(PhysicalEvent physicalEvent, SinglePulseTrace singlePulseTrace, bool isOnlyTraceBASelected)
        {
            // Returns the event's index relative to the span start. For example, in [E0, E1 span
            // start, E2, E3], E3 gives 2, E1 gives 0 and E0 gives -1.
            int currentEventIndex = -1;

            //get Span Start Index in PhysicalEvents
            int spanStartEventIndex = singlePulseTrace.PhysicalEvents.IndexOf(singlePulseTrace.EventTable.SpanStartEvent);

            var lstPhysicalEvents = singlePulseTrace.PhysicalEvents.ToList();

            // For B-to-A traces, unless only B-A traces are selected, the list is reversed and the
            // span end becomes the origin.
            if ((singlePulseTrace.FiberInformation.LocationsDirection == LocationsDirection.BToA) && !isOnlyTraceBASelected)
            {
                lstPhysicalEvents.Reverse();
                spanStartEventIndex = lstPhysicalEvents.IndexOf(singlePulseTrace.EventTable.SpanEndEvent);
            }

            // Without a span origin in the list, counting starts at list index 0.
            if (spanStartEventIndex < 0)
            {
                spanStartEventIndex = 0;
            }

            //get index of event before SpanStart
            for (int i = spanStartEventIndex - 1; i >= 0; i--)
            {
                // The event is searched first before the origin and then from the origin onward,
                // and a hit in the second loop overrides one from the first.
                if (lstPhysicalEvents[i].Equals(physicalEvent))
                {
                    currentEventIndex = i - spanStartEventIndex;
                    break;
                }
            }

            //get index of event after SpanStart
            for (int i = spanStartEventIndex; i < lstPhysicalEvents.Count; i++)
            {
                if (lstPhysicalEvents[i].Equals(physicalEvent))
                {
                    currentEventIndex = i - spanStartEventIndex;
                    break;
                }
            }

            // The result is -1 when the event is not in the list.
            return currentEventIndex;
        }

        /// <summary>
        /// To Index and MatchPosition Index-based Matching method find the specific event with respect to index number
        /// </summary>
        /// <param name="physicalEvent"></param>
        /// <param name="singlePulseTrace"></param>
        /// <returns></returns>
        internal static int GetEventIndex(PhysicalEvent physicalEvent, BidirectionalTrace singlePulseTrace)
        {
            // Bidirectional traces use no span origin: the result is the first position in
            // BidirectionalPhysicalEvents equal to the event, or -1.
            int currentEventIndex = -1;

            int count = singlePulseTrace.BidirectionalPhysicalEvents.Count;
            for (int index = 0; index < count; index++)
            {
                if (singlePulseTrace.BidirectionalPhysicalEvents[index].Equals(physicalEvent))
                {
                    currentEventIndex = index;
                    break;
                }
            }

            return currentEventIndex;
        }
    }
}
