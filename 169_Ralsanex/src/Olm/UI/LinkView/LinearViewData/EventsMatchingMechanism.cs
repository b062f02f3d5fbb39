using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using System;


namespace Ralsanex.Olm.UI.LinkView.LinearViewData
{
    /// <summary>
    /// Class EventsMatchingMechanism. Event matching based on position proximity or - number matching
    /// </summary>
    public class EventsMatchingMechanism
    {
        /// <summary>
        /// Selects the strategy used by IsElementMatched: Position uses MatchEventPosition, any
        /// other value matches by order and direction.
        /// </summary>
        public static MatchingType EventMatchingType { get; set; }

        /// <summary>
        /// Passed unchanged to EventMatching.MatchEvent for every position comparison; the default
        /// of zero leaves the tolerance to that call.
        /// </summary>
        public static double MatchingTolerance { get; set; } = 0;

        /// <summary>
        /// last node number matching for left to right; services direct elements match
        /// </summary>
        public static int LastUsedNodeIndexLeftToRight { get; set; } = -1;

        /// <summary>
        /// last node number matching for right to left; services reverse elements match;
        /// </summary>
        public static int LastUsedNodeIndexRightToLeft { get; set; } = -1;


        /// <summary>
        /// Matches the event to the linked prior - in the <see cref="LinearViewData.OlmLinkedList#Nodes"/>- loaded event. 
        /// </summary>
        /// <remarks>
        /// Event matching by default is ditact element match; meaning A elements are matched to A elements and B elements to B elements.
        /// Matching elements are places in the same slot. </remarks>
        /// <param name="linkViewSpecificAdoptee">The LinkViewDataModelInstance.</param>
        /// <param name="eventToMatch">The event to match.</param>
        /// <param name="targetNodeToPlace">Always set to <c>null</c>.</param>
        /// <param name="reverseBAElements">if set to <c>true</c> reverse span cables.</param>
        /// <returns><c>true</c> if a match was found, <c>false</c> othercase.</returns>
        public static bool IsElementMatched(LinkViewDataModel linkViewSpecificAdoptee, IEvent eventToMatch, out ElementNode targetNodeToPlace, bool reverseBAElements)
        {
            // This local and currentTrace are not read again here; the measurement passed on below
            // is the primary measurement of the pair.
            var currentTrace = eventToMatch.OriginalLinkElement;
            var measurement = eventToMatch.MeasurementPair.PrimaryMeasurement;

            bool match = false;
            // Only the position path can set this; a return of false with a non-null node means
            // the event lies before A and belongs beside that node.
            targetNodeToPlace = null;

            ElementNode elementNode;


            if (EventMatchingType == MatchingType.ByPosition)
            {
                match = MatchEventPosition(measurement, eventToMatch, out elementNode, linkViewSpecificAdoptee, reverseBAElements);
            }
            else
            {
                match = MatchEventByNumber(measurement, eventToMatch, out elementNode, linkViewSpecificAdoptee, reverseBAElements);
            }
            return match;

        }



        /// <summary>
        /// Matches the event by number in the <see cref="LinkViewDataModel#ElementsLinkedList"/> already loaded event. The event is connected by number and direction. A end direction elements are connected  with A end direction
        /// </summary>
        /// <param name="eventToMatch">The event to match.</param>
        /// <param name="targetNodeToPlace">The target node to place, where a match was found.</param>
        /// <param name="linkViewSpecificAdoptee">The link view data model.</param>
        /// <returns><c>true</c> if a match was found, <c>false</c> othercase.</returns>
        internal static bool MatchEventByNumber(object currentTrace, IEvent eventToMatch, out ElementNode targetNodeToPlace, LinkViewDataModel linkViewSpecificAdoptee, bool reverseBAElements)
        {
            bool res;

            // An event counts as A side when its position is zero or more or it carries the
            // PositionA flag; only a negative position without that flag is matched from the tail.
            if (eventToMatch.Position.Value >= 0 || (eventToMatch.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
            {
                //AB matching
                res = MatchPositiveElements(linkViewSpecificAdoptee, eventToMatch, out targetNodeToPlace, reverseBAElements);
            }
            else
            {
                //BA matching
                res = MatchNegativeElements(linkViewSpecificAdoptee, eventToMatch, out targetNodeToPlace, reverseBAElements);
            }
            return res;
        }



        /// <summary>
        /// Matches the positive elements.
        /// </summary>
        /// <param name="linkViewSpecificAdoptee">The link view data model.</param>
        /// <param name="elementToMatch">The element to match.</param>
        /// <param name="targetNodeToPlace">The target node to place.</param>
        /// <param name="reverseBAElements">if set to <c>true</c> [reverse element b a].</param>
        /// <returns><c>true</c> if a match was found, <c>false</c> othercase.</returns>
        private static bool MatchPositiveElements(LinkViewDataModel linkViewSpecificAdoptee, IEvent elementToMatch, out ElementNode targetNodeToPlace, bool reverseBAElements)
        {
            bool match = false;
            targetNodeToPlace = null;

            ElementNode node = null;
            // Tracks the index of node, so the cursor saved after a match points at the node that
            // took the event.
            int nodeIndex = -1;

            //Choose a node to start with
            if (LastUsedNodeIndexLeftToRight == -1)
            {
                node = linkViewSpecificAdoptee.ElementsLinkedList.Head;
                LastUsedNodeIndexLeftToRight = nodeIndex = 0;
            }
            else if (linkViewSpecificAdoptee.ElementsLinkedList.Count != LastUsedNodeIndexLeftToRight - 1)
            {
                node = linkViewSpecificAdoptee.ElementsLinkedList[LastUsedNodeIndexLeftToRight + 1];
                // The cursor advances here even if nothing matches, so a failed event still moves
                // the next search one node further.
                LastUsedNodeIndexLeftToRight = nodeIndex = LastUsedNodeIndexLeftToRight + 1;
            }

            if (node != null)
            {
                while (node != null)
                {
                    // positive or A element on both sides
                    if (node.Value[0].Position.Value >= 0 || ((node.Value[0].SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA && (elementToMatch.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA))
                    {
                        bool elementAlreadyPresent = false;

                        foreach (IBaseElement elem in node.Value)
                        {
                            // Compares pair references, not values, so only the very same
                            // measurement pair blocks the node.
                            if (ReferenceEquals(elem.MeasurementPair, elementToMatch.MeasurementPair))
                            {
                                elementAlreadyPresent = true;
                            }
                        }

                        if (elementAlreadyPresent)
                        {//skip element sequence to be matched on the node
                            // Stops the whole search rather than trying later nodes, so an event
                            // of a trace already on this node is left unmatched.
                            break;
                        }
                        node.Value.Append(elementToMatch);
                        LastUsedNodeIndexLeftToRight = nodeIndex;
                        targetNodeToPlace = node;

                        match = true;
                        break;
                    }

                    node = node.Next;
                    nodeIndex++;

                }

            }

            return match;

        }

        /// <summary>
        /// Matches the negative elements.
        /// </summary>
        /// <param name="linkViewSpecificAdoptee">The link view data model.</param>
        /// <param name="elementToMatch">The element to match.</param>
        /// <param name="targetNodeToPlace">The target node to place.</param>
        /// <param name="reverseBAElements">if set to <c>true</c> [reverse element b a].</param>
        /// <returns><c>true</c> if a match was found, <c>false</c> othercase.</returns>
        private static bool MatchNegativeElements(LinkViewDataModel linkViewSpecificAdoptee, IEvent elementToMatch, out ElementNode targetNodeToPlace, bool reverseBAElements)
        {
            bool match = false;
            targetNodeToPlace = null;

            ElementNode node = null;
            int nodeIndex = -1;

            //Choose a node to start with
            if (LastUsedNodeIndexRightToLeft == -1)
            {
                // The first reverse match starts at the tail; on an empty list Tail gives no node
                // and the index becomes -1, so the search is skipped and the cursor stays at -1.
                node = linkViewSpecificAdoptee.ElementsLinkedList.Tail;
                LastUsedNodeIndexRightToLeft = nodeIndex = linkViewSpecificAdoptee.ElementsLinkedList.Count - 1;
            }
            else if (LastUsedNodeIndexRightToLeft != 0)
            {
                node = linkViewSpecificAdoptee.ElementsLinkedList[LastUsedNodeIndexRightToLeft - 1];
                // Unlike the left-to-right search, the cursor is only stored when a match is
                // found.
                nodeIndex = LastUsedNodeIndexRightToLeft - 1;
            }

            if (node != null)
            {
                while (node != null)
                {
                    // Only the first element of each node decides its side, so nodes are assumed
                    // to hold events of one sign.
                    if (node.Value[0].Position.Value < 0)
                    {
                        bool elementAlreadyPresent = false;

                        foreach (IBaseElement elem in node.Value)
                        {
                            if (ReferenceEquals(elem.MeasurementPair, elementToMatch.MeasurementPair))
                            {
                                elementAlreadyPresent = true;
                            }
                        }

                        if (elementAlreadyPresent)
                        {//skip element sequence to be matched on the node
                            break;
                        }
                        node.Value.Append(elementToMatch);
                        LastUsedNodeIndexRightToLeft = nodeIndex;
                        targetNodeToPlace = node;
                        match = true;
                        break;
                    }
                    node = node.Previous;
                    nodeIndex--;

                }

            }

            return match;
        }


        /// <summary>
        /// Matches the event position.
        /// </summary>
        /// <param name="eventToMatch">The event to match.</param>
        /// <param name="targetNodeToPlace">The node holding an A element, when the event lies before A; otherwise <c>null</c>.</param>
        /// <param name="linkViewSpecificAdoptee">The link view specific adoptee.</param>
        /// <param name="reverseBAElements">if set to <c>true</c> [reverse element b a].</param>
        /// <returns><c>true</c> if a match was found, <c>false</c> othercase.</returns>
        private static bool MatchEventPosition(object currentTrace, IEvent eventToMatch, out ElementNode targetNodeToPlace, LinkViewDataModel linkViewSpecificAdoptee, bool reverseBAElements)
        {
            bool match;
            ElementNode matchedNode = null;
            PhysicalEvent eventOnNode;
            PhysicalEvent bidirectionalEventOnNode = null;
            SinglePulseTrace spt = null;
            BidirectionalTrace bdt = null;
            targetNodeToPlace = null;
            bool matchedToNext = false;
            double distance = double.NaN;
            double previousMatchedDistance = double.NaN;
            int nodeIndex = -1;


            PhysicalEvent thisEvent = eventToMatch.OriginalLinkElement;
            PhysicalEvent nextEvent = null;


            //Get the next element
            if (currentTrace is SinglePulseTrace)
            {
                var ot = currentTrace as SinglePulseTrace;
                //algorithm for matching from last node
                if (reverseBAElements && ot.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.BToA)
                {
                    thisEvent = EventAnalysis.ReverseEvent(thisEvent, ot);

                    for (int j = ot.PhysicalEvents.Count - 1; j >= 0; j--)
                    {
                        var ev1 = EventAnalysis.ReverseEvent(ot.PhysicalEvents[j], ot);

                        // Events are paired by exact position equality, so an event whose position
                        // differs from every trace entry leaves nextEvent null.
                        if (thisEvent.Position == ev1.Position)
                        { //last event to match
                            if (j > 0)
                            {
                                nextEvent = EventAnalysis.ReverseEvent(ot.PhysicalEvents[j - 1], ot);
                            }
                            break;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < ot.PhysicalEvents.Count; j++)
                    {
                        if (thisEvent.Position == ot.PhysicalEvents[j].Position)
                        {  //last event to match
                            if (j < ot.PhysicalEvents.Count - 1)
                            {
                                nextEvent = ot.PhysicalEvents[j + 1];
                            }

                            break;
                        }
                    }
                }
            }
            else
            { // bdr trace matching
                // Any trace that is not a SinglePulseTrace is taken to be a BidirectionalTrace
                // here.
                BidirectionalTrace ot = currentTrace as BidirectionalTrace;
                for (int j = 0; j < ot.BidirectionalPhysicalEvents.Count; j++)
                {
                    if (thisEvent.Position == ot.BidirectionalPhysicalEvents[j].Position)
                    {  //last event to match
                        if (j < ot.BidirectionalPhysicalEvents.Count - 1)
                        {
                            nextEvent = ot.BidirectionalPhysicalEvents[j + 1];
                        }
                        break;
                    }
                }
            }

            ElementNode currentNode = null;
            ElementNode testNode = null;

            //Choose a node to start with
            if (LastUsedNodeIndexLeftToRight == -1)
            {
                currentNode = linkViewSpecificAdoptee.ElementsLinkedList.Head;
                nodeIndex = 0;
            }
            else if (linkViewSpecificAdoptee.ElementsLinkedList.Count > LastUsedNodeIndexLeftToRight - 1)
            { // test next element - without testNode n-2 and n-1 tests have been done...
                currentNode = linkViewSpecificAdoptee.ElementsLinkedList[LastUsedNodeIndexLeftToRight + 1];
                nodeIndex = LastUsedNodeIndexLeftToRight + 1;
            }

            int previousMatchedNodeIndex = -1;

            if (currentNode != null)
            { //fallback; node Exists
                do
                {
                    distance = double.NaN;
                    spt = currentNode.Value[0].MeasurementPair.PrimaryMeasurement as SinglePulseTrace;
                    if (reverseBAElements && currentNode.Value[0].MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA)
                    {
                        eventOnNode = EventAnalysis.ReverseEvent(((IEvent)currentNode.Value[0]).OriginalLinkElement, spt);
                    }
                    else
                    {
                        eventOnNode = ((IEvent)currentNode.Value[0]).OriginalLinkElement;
                    }

                    bool sameTrace = false;

                    // A node from the same trace is never compared with its own event; sameTrace
                    // keeps it out of the minimum search.
                    if (spt != null && eventOnNode != null)
                    { //distance is zero when computed on the same trace

                        if (!(spt).Equals(currentTrace))
                        {
                            distance = EventMatching.ComputeDistance(spt, eventOnNode, (Measure)currentTrace, thisEvent);
                        }
                        else
                        {
                            sameTrace = true;

                        }
                    }
                    else
                    {
                        // Reached when the node's measurement is not single pulse, or when its
                        // event is null; the bidirectional cast then decides whether a distance is
                        // computed.
                        bidirectionalEventOnNode = ((IEvent)currentNode.Value[0]).OriginalLinkElement as BidirectionalPhysicalEvent;
                        bdt = currentNode.Value[0].MeasurementPair.PrimaryMeasurement as BidirectionalTrace;
                        if (bdt != null && bidirectionalEventOnNode != null)
                        {
                            distance = EventMatching.ComputeDistance(bdt, bidirectionalEventOnNode, (Measure)currentTrace, thisEvent);
                        }
                    }


                    // new minimum distance; secondary minima may occur
                    if (!double.IsNaN(distance) && !sameTrace)
                    {
                        if (testNode == null)
                        {
                            testNode = currentNode;
                            previousMatchedDistance = distance;
                            previousMatchedNodeIndex = nodeIndex;

                        }
                        else
                        {
                            if (Math.Abs(distance) < Math.Abs(previousMatchedDistance))
                            {
                                testNode = currentNode;
                                previousMatchedDistance = distance;

                                previousMatchedNodeIndex = nodeIndex;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    currentNode = currentNode.Next;
                    nodeIndex++;

                } while (currentNode != null);
            }




            match = false;

            if (testNode != null)
            {
                spt = testNode.Value[0].MeasurementPair.PrimaryMeasurement as SinglePulseTrace;

                if (reverseBAElements && testNode.Value[0].MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA)
                {
                    eventOnNode = EventAnalysis.ReverseEvent(((IEvent)testNode.Value[0]).OriginalLinkElement, spt);

                }
                else
                {
                    eventOnNode = ((IEvent)testNode.Value[0]).OriginalLinkElement;
                }
                if (spt != null && eventOnNode != null)
                { //distance is zero when computed on themselves

                    // A minimum distance alone is not enough; the nearest node must also pass
                    // MatchEvent within MatchingTolerance.
                    match = EventMatching.MatchEvent(spt, eventOnNode, (Measure)currentTrace, thisEvent, MatchingTolerance, true);
                }
                else
                {
                    bidirectionalEventOnNode = ((IEvent)testNode.Value[0]).OriginalLinkElement as BidirectionalPhysicalEvent;
                    bdt = testNode.Value[0].MeasurementPair.PrimaryMeasurement as BidirectionalTrace;
                    if (bdt != null && bidirectionalEventOnNode != null)
                    {

                        match = EventMatching.MatchEvent(bdt, bidirectionalEventOnNode, (Measure)currentTrace, thisEvent, MatchingTolerance, true);
                    }
                }

                if (match)
                {

                    matchedToNext = false;

                    if (nextEvent != null)
                    {
                        if (spt != null && eventOnNode != null)
                        { //distance is zero when computed on themselves
                            // If the next event is even closer to this node, the node belongs to
                            // the next event and this event is tried on the previous node instead.
                            if (EventMatching.MatchEvent(spt, eventOnNode, (Measure)currentTrace, nextEvent, MatchingTolerance, true) && EventMatching.ComputeDistance(spt, eventOnNode, (Measure)currentTrace, nextEvent) < previousMatchedDistance)
                            {
                                matchedToNext = true;
                            }

                        }
                        else if (bdt != null && bidirectionalEventOnNode != null)
                        {
                            if (EventMatching.MatchEvent(bdt, bidirectionalEventOnNode, (Measure)currentTrace, nextEvent, MatchingTolerance, true) && EventMatching.ComputeDistance(bdt, bidirectionalEventOnNode, (Measure)currentTrace, nextEvent) < previousMatchedDistance)
                            {
                                matchedToNext = true;
                            }
                        }
                    }

                    if (matchedToNext)
                    {

                        bool matchedtoPrevious = false;

                        // With no previous node, matchedtoPrevious stays false and the match is
                        // dropped.
                        if (testNode.Previous != null)
                        {
                            spt = testNode.Previous.Value[0].MeasurementPair.PrimaryMeasurement as SinglePulseTrace;

                            if (reverseBAElements && testNode.Previous.Value[0].MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA)
                            {
                                eventOnNode = EventAnalysis.ReverseEvent(((IEvent)testNode.Previous.Value[0]).OriginalLinkElement, spt);

                            }
                            else
                            {
                                eventOnNode = ((IEvent)testNode.Previous.Value[0]).OriginalLinkElement;
                            }
                            if (eventOnNode != null && spt != null)
                            { //distance is zero when computed on themselves

                                matchedtoPrevious = EventMatching.MatchEvent(spt, eventOnNode, (Measure)currentTrace, thisEvent, MatchingTolerance, true);
                            }
                            else
                            {
                                bidirectionalEventOnNode = ((IEvent)testNode.Previous.Value[0]).OriginalLinkElement as BidirectionalPhysicalEvent;
                                bdt = testNode.Previous.Value[0].MeasurementPair.PrimaryMeasurement as BidirectionalTrace;
                                if (bidirectionalEventOnNode != null)
                                {
                                    matchedtoPrevious = EventMatching.MatchEvent(bdt, bidirectionalEventOnNode, (Measure)currentTrace, thisEvent, MatchingTolerance, true);
                                }
                            }

                        }

                        if (matchedtoPrevious)
                        {
                            matchedNode = testNode.Previous;
                            // Keeps the cursor on the node the event is actually placed on.
                            previousMatchedNodeIndex = previousMatchedNodeIndex - 1;

                        }
                        else
                        {
                            match = false;
                        }
                    }

                    else
                    {
                        matchedNode = testNode;
                    }

                }
            }



            if (match && matchedNode != null)
            {
                bool a_to_a = false;
                // The node is treated as holding the A element when any event on it carries the
                // PositionA flag.
                foreach (IBaseElement elem in matchedNode.Value)
                {
                    if ((elem.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                    { //only direct element
                        a_to_a = true;
                    }
                }

                if ((eventToMatch.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                {
                    // An A event is only appended to a node that already holds an A element;
                    // otherwise match stays true but nothing is placed.
                    if (a_to_a)
                    {

                        matchedNode.Value.Append(eventToMatch);
                        LastUsedNodeIndexLeftToRight = previousMatchedNodeIndex;

                    }
                }
                else if (a_to_a && eventToMatch.SpanInfo == SpanInfo.BeforeA)
                {
                    targetNodeToPlace = matchedNode;
                    match = false;
                }
                else
                {
                    bool elementAlreadyPresent = false;

                    foreach (IBaseElement elem in matchedNode.Value)
                    {
                        // Here duplicates are found by comparing primary measurement references,
                        // not measurement pairs as in the order-based matching.
                        if (((IEvent)elem).MeasurementPair.PrimaryMeasurement == eventToMatch.MeasurementPair.PrimaryMeasurement)
                        {
                            elementAlreadyPresent = true;
                            match = false;

                        }
                    }

                    if (!elementAlreadyPresent)
                    {
                        matchedNode.Value.Append(eventToMatch);
                        LastUsedNodeIndexLeftToRight = previousMatchedNodeIndex;
                    }
                }
            }


            return match;
        }
    }
}
