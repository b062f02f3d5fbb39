/*
 * Places link-view elements from several measurements into shared nodes of a LinkViewDataModel's
 * ElementsLinkedList, either by comparing event positions or purely by list order.
 * IsElementMatched is the entry point: it picks the positional or by-number path from
 * EventMatchingType, then a forward search for elements at or after A or a backward search for
 * those before it. Each search resumes from the static cursors LastUsedNodeIndexLeftToRight and
 * LastUsedNodeIndexRightToLeft, which every call reads and moves, so the searches start from the
 * list ends only while those cursors are -1. The positional path bounds each search by the
 * neighbouring link element's position and asks a shared LinkElementMatching, whose tolerance
 * MatchingTolerance sets, whether two events coincide. A LinkResult type pairs loss and ORL data
 * with the OLM result it came from.
 */
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Common;
using Ralsanex.Kernos.Common.Exceptions.Common;
using Ralsanex.Kernos.Configuration;
using Ralsanex.Kernos.FiberAnalysis;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.Events.EventBuilding;
using Ralsanex.Olm.Events;
using Ralsanex.Olm.Measurement;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.Traces.Builders;
using System;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable CS1591
using Convert = System.Convert;
namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    /// <summary>
    /// Holds all matching state in static members, so every caller shares one tolerance, one
    /// matching mode and one pair of search cursors.
    /// </summary>
    internal class ElementsMatchingMechanism
    {
        /// <summary>
        /// Copy of the tolerance last set through MatchingTolerance; starts at 0.
        /// </summary>
        private static double tolerance = 0;
        /// <summary>
        /// Single matcher used by MatchEvents for both the distance and the match decision; its
        /// Tolerance is changed only through MatchingTolerance.
        /// </summary>
        private static readonly LinkElementMatching Matching = new LinkElementMatching();

        /// <summary>
        /// Setting writes both the field and Matching.Tolerance, so the value read back and the one
        /// used for matching stay equal.
        /// </summary>
        internal static double MatchingTolerance { get => tolerance; set { tolerance = value; Matching.Tolerance = value; } }

        /// <summary>
        /// ByPosition sends IsElementMatched to the event-comparison searches; any other value
        /// places elements purely by list order through MatchEventByNumber.
        /// </summary>
        public static MatchingType EventMatchingType { get; set; }

        /// <summary>
        /// Index of the node that last received an element in the forward search; -1 means start
        /// from the head. The next forward search begins one node after it, so earlier nodes are
        /// not revisited until it is reset.
        /// </summary>
        internal static int LastUsedNodeIndexLeftToRight { get; set; } = -1;

        /// <summary>
        /// Index of the node that last received an element in the backward search; -1 means start
        /// from the tail, and 0 means no backward search can start.
        /// </summary>
        internal static int LastUsedNodeIndexRightToLeft { get; set; } = -1;

        /// <summary>
        /// Walks the list forward for an element at or after A. Returns true when the element was
        /// appended to a node; targetNodeToPlace is set only when an exactly BeforeA element meets
        /// a node holding PositionA elements, and then comes back with false.
        /// </summary>
        private static bool MatchPositiveElements(LinkViewDataModel linkViewSpecificAdoptee, IElement elementToMatch, out ElementNode targetNodeToPlace, bool reverseBAElements, bool revertAllElements)
        {
            bool match = false;
            targetNodeToPlace = null;
            // Upper bound for matching: the position of the next link element in the element's own
            // measurement, or null when there is none. A null bound never stops the search,
            // because comparing an int with a null int? is false.
            var targetElementPosition = GetNextElementPosition(elementToMatch, reverseBAElements, revertAllElements);
            ElementNode currentNodeFrom = null;
            int currentNodeIndex = -1;
            // -1 starts at the head; otherwise the search resumes one node past the last node
            // used. Example: cursor 2 resumes at index 3.
            if (LastUsedNodeIndexLeftToRight == -1)
            {
                currentNodeFrom = linkViewSpecificAdoptee.ElementsLinkedList.Head;
                currentNodeIndex = 0;
            }
            else
            {
                if (linkViewSpecificAdoptee.ElementsLinkedList.Count != LastUsedNodeIndexLeftToRight - 1)
                {
                    currentNodeFrom = linkViewSpecificAdoptee.ElementsLinkedList[LastUsedNodeIndexLeftToRight + 1];
                    currentNodeIndex = LastUsedNodeIndexLeftToRight + 1;
                }
            }
            if (currentNodeFrom != null)
            {
                double distanceToPreviousElement = double.NaN;
                Ralsanex.Kernos.Optical.Measure measureA = elementToMatch.MeasurementPair.PrimaryMeasurement as Ralsanex.Kernos.Optical.Measure;

                // Ensures the measurement has FiberInformation with a set LocationsDirection
                // before any distance is computed on it.
                ValidateDirections(measureA);
                do
                {
                    // && binds tighter than ||, so a node qualifies if its first element is at
                    // position 0 or beyond, or if both it and the element to match carry
                    // PositionA. Only the node's first element is tested.
                    if (currentNodeFrom.Value[0].Position.Value >= 0 || (currentNodeFrom.Value[0].SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA && (elementToMatch.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                    {
                        //no use in checking the same element
                        if (currentNodeFrom.Value[0].MeasurementPair.PrimaryMeasurement != elementToMatch.MeasurementPair.PrimaryMeasurement)
                        {
                            // MatchEvents throws ArgumentException when the matcher fails; it is
                            // not caught here, so it ends the whole search.
                            match = MatchEvents(currentNodeFrom.Value[0] as IElement, measureA, elementToMatch, out distanceToPreviousElement, reverseBAElements, revertAllElements);

                            if (match)
                            {

                                //If the measurement from which the event was taken is beyond the position of the element to place then break
                                if (Convert.ToInt32(currentNodeFrom.Value[0].Position.Value) > targetElementPosition)
                                {
                                    // Reached when the node's first position, rounded by
                                    // Convert.ToInt32 (ties to even), lies past the bound; the
                                    // search stops with no placement. Example: bound 1000 and a
                                    // node at 1000.6 rounds to 1001, which stops it.
                                    match = false;
                                    break;
                                }
                                // Set when any element already in the node carries PositionA.
                                bool containsPositiveElements = false;
                                foreach (IBaseElement element in currentNodeFrom.Value)
                                {
                                    if ((element.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                                    {
                                        containsPositiveElements = true;
                                    }
                                }
                                // An element carrying PositionA joins only a node that already
                                // holds a PositionA element; otherwise the loop moves on to the
                                // next node.
                                if ((elementToMatch.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                                {
                                    if (containsPositiveElements)
                                    {
                                        // Appends, moves the forward cursor to this node and
                                        // returns at once, without the duplicate check used for
                                        // other elements.
                                        currentNodeFrom.Value.Append(elementToMatch);
                                        LastUsedNodeIndexLeftToRight = currentNodeIndex;
                                        return match;
                                    }
                                }
                                else
                                {
                                    // Equality, not a flag test: only an element whose SpanInfo is
                                    // exactly BeforeA stops here, handing this node back as
                                    // targetNodeToPlace instead of joining a node that holds
                                    // PositionA elements.
                                    if (containsPositiveElements && elementToMatch.SpanInfo == SpanInfo.BeforeA)
                                    {
                                        targetNodeToPlace = currentNodeFrom;
                                        match = false;
                                        break;
                                    }
                                    // A node holds at most one element per MeasurementPair; if it
                                    // already has one, the search stops with false rather than
                                    // trying later nodes.
                                    bool isMatching = false;
                                    //Validation of duplicates
                                    foreach (IBaseElement element in currentNodeFrom.Value)
                                    {
                                        if (((IElement)element).MeasurementPair == elementToMatch.MeasurementPair)
                                        {

                                            isMatching = true;
                                            match = false;
                                        }
                                    }
                                    if (isMatching)
                                    { break; }

                                    // Appends and moves the forward cursor here, so the next
                                    // forward search starts after this node.
                                    currentNodeFrom.Value.Append(elementToMatch);
                                    LastUsedNodeIndexLeftToRight = currentNodeIndex;
                                    break;
                                }
                            }
                        }
                    }
                    currentNodeFrom = currentNodeFrom.Next;
                    // Kept in step with the node, so the cursor stored on a placement is that
                    // node's list index.
                    currentNodeIndex++;
                } while (currentNodeFrom != null);
            }
            return match;
        }



        /// <summary>
        /// Mirror of the forward search for elements before A, walking from the tail toward the
        /// head over nodes whose first element has a negative position. Returns true only when the
        /// element was appended; it has no targetNodeToPlace output.
        /// </summary>
        private static bool MatchNegativeElements(LinkViewDataModel linkViewSpecificAdoptee, IElement elementToMatch, bool reverseBAElements, bool revertAllElements)
        {
            // Lower bound: the position of the preceding link element, or null when there is none,
            // in which case the bound check is false and never stops the search.
            var targetElementPosition = GetPreviousElementPosition(elementToMatch, reverseBAElements, revertAllElements);
            bool match = false;
            ElementNode currentNodeFrom = null;
            int currentNodeIndex = -1;
            if (LastUsedNodeIndexRightToLeft == -1)
            {
                currentNodeFrom = linkViewSpecificAdoptee.ElementsLinkedList.Tail;
                // Starting from the tail also stores Count - 1 in the cursor, so even an
                // unsuccessful first search leaves the next one to start a node further left.
                // Example: 5 nodes give cursor 4 and a next start at index 3.
                currentNodeIndex = LastUsedNodeIndexRightToLeft = linkViewSpecificAdoptee.ElementsLinkedList.Count - 1;
            }
            else if (LastUsedNodeIndexRightToLeft != 0)
            {
                // A cursor of 0 leaves no node to the left, so the method returns false without
                // searching.
                currentNodeFrom = linkViewSpecificAdoptee.ElementsLinkedList[LastUsedNodeIndexRightToLeft - 1];
                currentNodeIndex = LastUsedNodeIndexRightToLeft - 1;
            }
            if (currentNodeFrom != null)
            {
                double distanceToPreviousElement = double.NaN;
                Ralsanex.Kernos.Optical.Measure measureA = elementToMatch.MeasurementPair.PrimaryMeasurement as Ralsanex.Kernos.Optical.Measure;

                ValidateDirections(measureA);

                do
                {
                    // Only the first element's position decides; unlike the forward search,
                    // SpanInfo plays no part here.
                    if (currentNodeFrom.Value[0].Position.Value < 0)
                    {
                        //no use in checking the same element
                        if (currentNodeFrom.Value[0].MeasurementPair.PrimaryMeasurement != elementToMatch.MeasurementPair.PrimaryMeasurement)
                        {
                            match = MatchEvents(currentNodeFrom.Value[0] as IElement, measureA, elementToMatch, out distanceToPreviousElement, reverseBAElements, revertAllElements);

                            if (match)
                            {

                                //If the measurement from which the event was taken is beyond the position of the element to place then break
                                if (Convert.ToInt32(currentNodeFrom.Value[0].Position.Value) < targetElementPosition)
                                {
                                    // The node lies before the bound after rounding by
                                    // Convert.ToInt32, so the backward search stops without
                                    // placement. Example: bound -500 and a node at -500.6 rounds
                                    // to -501, which is below it.
                                    match = false;
                                    break;
                                }

                                // Same one-per-MeasurementPair rule as the forward search; a
                                // duplicate stops the search with false.
                                bool isMatching = false;
                                //Validation of duplicates
                                foreach (IBaseElement element in currentNodeFrom.Value)
                                {
                                    if (((IElement)element).MeasurementPair == elementToMatch.MeasurementPair)
                                    {

                                        isMatching = true;
                                        match = false;
                                    }
                                }
                                if (isMatching)
                                { break; }
                                currentNodeFrom.Value.Append(elementToMatch);
                                // Moves the backward cursor so the next backward search starts one
                                // node further left.
                                LastUsedNodeIndexRightToLeft = currentNodeIndex;
                                break;
                            }
                        }
                    }
                    currentNodeFrom = currentNodeFrom.Previous;
                    currentNodeIndex--;
                } while (currentNodeFrom != null);
            }
            return match;
        }



        /// <summary>
        /// An element counts as positive when its position is 0 or more or it carries PositionA.
        /// targetNodeToPlace comes back from the forward positional search in its BeforeA case or
        /// from either by-number search as the receiving node, and is null otherwise.
        /// </summary>
        internal static bool IsElementMatched(LinkViewDataModel linkViewSpecificAdoptee, IElement elementToMatch, out ElementNode targetNodeToPlace, bool reverseBAElements, bool revertAllElements)
        {
            bool match = false;
            targetNodeToPlace = null;
            if (EventMatchingType == MatchingType.ByPosition)
            {
                if (elementToMatch.Position.Value >= 0 || (elementToMatch.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                {
                    match = MatchPositiveElements(linkViewSpecificAdoptee, elementToMatch, out targetNodeToPlace, reverseBAElements, revertAllElements);
                }
                else
                {
                    match = MatchNegativeElements(linkViewSpecificAdoptee, elementToMatch, reverseBAElements, revertAllElements);
                }
            }
            else
            {
                match = MatchEventByNumber(elementToMatch.MeasurementPair.PrimaryMeasurement, elementToMatch, out targetNodeToPlace, linkViewSpecificAdoptee, reverseBAElements, revertAllElements);
            }
            return match;
        }

        /// <summary>
        /// Uses the same positive/negative split as IsElementMatched and hands off to the by-number
        /// searches.
        /// </summary>
        internal static bool MatchEventByNumber(object currentTrace, IElement eventToMatch, out ElementNode targetNodeToPlace, LinkViewDataModel linkViewSpecificAdoptee, bool reverseBAElements, bool revertAllElements)
        {
            bool returner;
            if (eventToMatch.Position.Value >= 0 || (eventToMatch.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
            {
                returner = MatchPositiveElementsByNumber(linkViewSpecificAdoptee, eventToMatch, out targetNodeToPlace);
            }
            else
            {
                returner = MatchNegativeElementsByNumber(linkViewSpecificAdoptee, eventToMatch, out targetNodeToPlace);
            }
            return returner;
        }

        /// <summary>
        /// Places the element in the first qualifying node after the cursor without comparing
        /// events or positions, so elements line up purely by order in the list.
        /// </summary>
        private static bool MatchPositiveElementsByNumber(LinkViewDataModel linkViewSpecificAdoptee, IElement elementToMatch, out ElementNode targetNodeToPlace)
        {

            bool match = false;
            targetNodeToPlace = null;
            ElementNode currentNodeFrom = null;
            int currentNodeIndex = -1;
            // Unlike the positional search, the cursor itself moves before searching: to 0 on a
            // fresh start, otherwise to one past its old value, so it advances even when nothing
            // is placed.
            if (LastUsedNodeIndexLeftToRight == -1)
            {
                currentNodeFrom = linkViewSpecificAdoptee.ElementsLinkedList.Head;
                currentNodeIndex = LastUsedNodeIndexLeftToRight = 0;
            }
            else
            {
                if (linkViewSpecificAdoptee.ElementsLinkedList.Count != LastUsedNodeIndexLeftToRight - 1)
                {
                    currentNodeFrom = linkViewSpecificAdoptee.ElementsLinkedList[LastUsedNodeIndexLeftToRight + 1];
                    currentNodeIndex = LastUsedNodeIndexLeftToRight = LastUsedNodeIndexLeftToRight + 1;
                }
            }
            if (currentNodeFrom != null)
            {
                do
                {
                    // Same qualification rule as the positional forward search, including &&
                    // binding tighter than ||.
                    if (currentNodeFrom.Value[0].Position.Value >= 0 || (currentNodeFrom.Value[0].SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA && (elementToMatch.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                    {

                        bool isMatching = false;
                        //Validation of duplicates
                        foreach (IBaseElement element in currentNodeFrom.Value)
                        {
                            // A node already holding this MeasurementPair stops the search with
                            // false instead of trying the next node.
                            if (element.MeasurementPair == elementToMatch.MeasurementPair)
                            {

                                isMatching = true;
                                match = false;
                            }
                        }
                        if (isMatching)
                        { break; }
                        currentNodeFrom.Value.Append(elementToMatch);
                        LastUsedNodeIndexLeftToRight = currentNodeIndex;
                        // The receiving node is returned as targetNodeToPlace together with true.
                        targetNodeToPlace = currentNodeFrom;
                        match = true;
                        break;
                    }
                    currentNodeFrom = currentNodeFrom.Next;
                    currentNodeIndex++;
                } while (currentNodeFrom != null);
            }
            return match;
        }

        /// <summary>
        /// Backward counterpart for elements before A: the first node, starting left of the cursor,
        /// whose first element has a negative position receives the element.
        /// </summary>
        private static bool MatchNegativeElementsByNumber(LinkViewDataModel linkViewSpecificAdoptee, IElement elementToMatch, out ElementNode targetNodeToPlace)
        {
            bool match = false;
            targetNodeToPlace = null;
            ElementNode currentNodeFrom = null;
            int currentNodeIndex = -1;
            if (LastUsedNodeIndexRightToLeft == -1)
            {
                currentNodeFrom = linkViewSpecificAdoptee.ElementsLinkedList.Tail;
                // As in the positional backward search, a fresh start records Count - 1 in the
                // cursor; a cursor of 0 means nothing is searched and false is returned.
                currentNodeIndex = LastUsedNodeIndexRightToLeft = linkViewSpecificAdoptee.ElementsLinkedList.Count - 1;
            }
            else if (LastUsedNodeIndexRightToLeft != 0)
            {
                currentNodeFrom = linkViewSpecificAdoptee.ElementsLinkedList[LastUsedNodeIndexRightToLeft - 1];
                currentNodeIndex = LastUsedNodeIndexRightToLeft - 1;
            }
            if (currentNodeFrom != null)
            {
                do
                {
                    if (currentNodeFrom.Value[0].Position.Value < 0)
                    {
                        bool isMatching = false;
                        //Validation of duplicates
                        foreach (IBaseElement element in currentNodeFrom.Value)
                        {
                            if (element.MeasurementPair == elementToMatch.MeasurementPair)
                            {
                                isMatching = true;
                                match = false;
                            }
                        }
                        if (isMatching)
                        { break; }
                        currentNodeFrom.Value.Append(elementToMatch);
                        LastUsedNodeIndexRightToLeft = currentNodeIndex;
                        // The receiving node is returned as targetNodeToPlace together with true.
                        targetNodeToPlace = currentNodeFrom;
                        match = true;
                        break;
                    }
                    currentNodeFrom = currentNodeFrom.Previous;
                    currentNodeIndex--;
                } while (currentNodeFrom != null);
            }
            return match;
        }

        /// <summary>
        /// Decides whether two elements coincide: each side uses its original link element or, for
        /// a sub-element, the sub-link element at its actual index after any reversal.
        /// eventDistance receives the distance from Matching, or stays NaN if that throws.
        /// </summary>
        private static bool MatchEvents(IElement element, Ralsanex.Kernos.Optical.Measure currentMeasure, IElement elementToMatch, out double eventDistance, bool reverseBAElements, bool reverseAllElements)
        {
            eventDistance = double.NaN;
            bool match;

            Ralsanex.Kernos.Optical.Measure elementMeasure = element.MeasurementPair.PrimaryMeasurement as Ralsanex.Kernos.Optical.Measure;
            // Only elementMeasure is normalised here; the callers normalise currentMeasure
            // themselves before their loops.
            ValidateDirections(elementMeasure);


            BaseLinkElement elementMeasurement = element.OriginalLinkElement;
            BaseLinkElement elementToMatchMeasurement = elementToMatch.OriginalLinkElement;
            if (element.IsSubElement)
            {
                elementMeasurement = GetSubLinkElementFromActualIndex(element, reverseBAElements, reverseAllElements);
            }
            if (elementToMatch.IsSubElement)
            {
                elementToMatchMeasurement = GetSubLinkElementFromActualIndex(elementToMatch, reverseBAElements, reverseAllElements);
            }
            try
            {
                 eventDistance = Matching.ComputeDistance(elementMeasure, elementMeasurement, currentMeasure, elementToMatchMeasurement);
                // The reverse flag passed on is true when either reversal option is set, without
                // the direction check that GetSubLinkElementFromActualIndex applies to
                // reverseBAElements.
                match = Matching.Match(elementMeasure, elementMeasurement, currentMeasure, elementToMatchMeasurement, reverseBAElements || reverseAllElements);


            }
            catch (ArgumentException)
            {
                match = false;
                 // Any ArgumentException from the matcher is replaced by one carrying the resource
                 // message about the missing fiber link length; the original exception is not
                 // attached as inner exception.
                 throw new ArgumentException(Ralsanex.FastReporter.LinkViewData.Properties.Resources.Message_ReferenceElementFiberLinkLengthNotAvailble);
            }
            return match;
        }

        /// <summary>
        /// Copies the group's sub-link elements into a new list, so reversing never reorders the
        /// group itself. Reversal applies when reverseAllElements is set, or when reverseBAElements
        /// is set and the measurement runs BA. Example: sub-elements [s0, s1, s2] with index 0 give
        /// s2 when reversed and s0 otherwise.
        /// </summary>
        private static BaseLinkElement GetSubLinkElementFromActualIndex(IElement element, bool reverseBAElements, bool reverseAllElements)
        {
            List<SubLinkElement> subElements = new List<SubLinkElement>(element.GroupElement.SubLinkElements);
            if (reverseBAElements && element.MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA || reverseAllElements)
            {
                subElements.Reverse();
                return subElements[element.ActualSubElementIndexInGroup];
            }
            return subElements[element.ActualSubElementIndexInGroup];
        }

        /// <summary>
        /// Mutates the measure: a missing FiberInformation is created and a LocationsDirection of 0
        /// becomes BToA; any other direction is left as is. A null measure, as from a failed
        /// as-cast to Measure, throws NullReferenceException here.
        /// </summary>
        private static void ValidateDirections(Ralsanex.Kernos.Optical.Measure measure)
        {
            if (measure.FiberInformation != null)
            {
                if (measure.FiberInformation.LocationsDirection == 0)
                {
                    measure.FiberInformation.LocationsDirection = LocationsDirection.BToA;

                }
            }
            else
            {
                measure.FiberInformation = new FiberInformation();
                measure.FiberInformation.LocationsDirection = LocationsDirection.BToA;
            }
        }

        /// <summary>
        /// Finds the position of the link element that follows this one in its own measurement,
        /// reversing the order first under the same rule as GetSubLinkElementFromActualIndex.
        /// Returns null for the last element, or for the last sub-element of a group when
        /// LastMergedElement is set.
        /// </summary>
        private static int? GetNextElementPosition(IElement elementToMatch, bool reverseBAElements, bool reverseAllElements)
        {
            int? position = null;
            var linkelements = (elementToMatch.MeasurementPair.PrimaryMeasurementBuilder as IPrimaryMeasurementBuilder).LinkELements(elementToMatch.MeasurementPair.PrimaryMeasurement);
            if (reverseBAElements && elementToMatch.MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA || reverseAllElements)
            {
                // List.Reverse works in place on the list returned by LinkELements.
                linkelements.Reverse();
            }
            int elementToMatchIndex = int.MinValue;
            if (elementToMatch.IsSubElement)
            {

                // A sub-element that is not the last of its group takes its bound from the next
                // sub-element in the same group.
                if (elementToMatch.ActualSubElementIndexInGroup != elementToMatch.GroupElement.SubLinkElements.Count - 1)
                {
                    var groupElement = elementToMatch.GroupElement;
                    if (reverseBAElements && elementToMatch.MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA || reverseAllElements)
                    {
                        // In reversed order the next sub-element sits at Count minus the actual
                        // index minus 2 in the original list. Example: 4 sub-elements and actual
                        // index 0 read original index 2, the neighbour of original index 3.
                        var subElement = groupElement.SubLinkElements[groupElement.SubLinkElements.Count - elementToMatch.ActualSubElementIndexInGroup - 2];
                        // Reversed positions are converted with the link length built from the
                        // primary measurement, so that length must be available.
                        position = Convert.ToInt32(BidirectionalLinkAnalysis.GetRevertedLinkElementPosition(subElement, elementToMatch.MeasurementPair.PrimaryMeasurementBuilder.BuildLinkLength(elementToMatch.MeasurementPair.PrimaryMeasurement).Value));
                    }
                    else
                    {
                        var subElement = groupElement.SubLinkElements[elementToMatch.ActualSubElementIndexInGroup + 1];
                        // A sub-element with no position of its own (NaN) falls back to its
                        // group's position.
                        if (Double.IsNaN(subElement.Position))
                        {
                            position = Convert.ToInt32(groupElement.Position);
                        }
                        else
                        {
                            position = Convert.ToInt32(subElement.Position);
                        }
                    }
                }
                else
                {
                    // The last sub-element of a group uses the link element after the whole group,
                    // unless LastMergedElement is set, which leaves the bound null.
                    if (!elementToMatch.LastMergedElement)
                    {
                        elementToMatchIndex = linkelements.IndexOf(elementToMatch.GroupElement);
                        position = GetNextElementDistance(elementToMatch, reverseBAElements, elementToMatchIndex, linkelements, reverseAllElements);
                    }
                }

            }
            else
            {
                elementToMatchIndex = linkelements.IndexOf(elementToMatch.OriginalLinkElement);
                // The last element in the list has no successor, so the bound stays null.
                if (elementToMatchIndex != linkelements.Count - 1)
                {
                    position = GetNextElementDistance(elementToMatch, reverseBAElements, elementToMatchIndex, linkelements, reverseAllElements);
                }
            }
            return position;
        }

        /// <summary>
        /// Reads linkelements[elementToMatchIndex + 1]; in reversed order converts its position
        /// with GetRevertedLinkElementPosition and the measurement's link length, otherwise rounds
        /// its Position with Convert.ToInt32.
        /// </summary>
        private static int? GetNextElementDistance(IElement elementToMatch, bool reverseBAElements, int elementToMatchIndex, List<LinkElement> linkelements, bool reverseAllElements)
        {
            int? position;
            LinkElement nextLinkElement = linkelements[elementToMatchIndex + 1];
            if (reverseBAElements && elementToMatch.MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA || reverseAllElements)
            {
                position = Convert.ToInt32(BidirectionalLinkAnalysis.GetRevertedLinkElementPosition(nextLinkElement, elementToMatch.MeasurementPair.PrimaryMeasurementBuilder.BuildLinkLength(elementToMatch.MeasurementPair.PrimaryMeasurement).Value));
            }
            else
            {
                position = Convert.ToInt32(nextLinkElement.Position);
            }
            return position;
        }

        /// <summary>
        /// Finds the position of the link element before this one under the same reversal rule;
        /// MatchNegativeElements uses it as its lower bound. Null means there is no predecessor.
        /// </summary>
        private static int? GetPreviousElementPosition(IElement elementToMatch, bool reverseBAElements, bool reverseAllElements)
        {
            int? position = null;
            var linkelements = (elementToMatch.MeasurementPair.PrimaryMeasurementBuilder as IPrimaryMeasurementBuilder).LinkELements(elementToMatch.MeasurementPair.PrimaryMeasurement);
            if (reverseBAElements && elementToMatch.MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA || reverseAllElements)
            {
                linkelements.Reverse();
            }
            int elementToMatchIndex = int.MinValue;
            if (elementToMatch.IsSubElement)
            {
                // A sub-element that is first in the first merged group (both indices 0) has no
                // predecessor and keeps a null bound.
                if (elementToMatch.MergedGroupIndex != 0 || elementToMatch.SubElementIndexInGroup != 0)
                {
                    if (elementToMatch.SubElementIndexInGroup != 0)
                    {
                        var groupElement = elementToMatch.GroupElement;
                        if (reverseBAElements && elementToMatch.MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA || reverseAllElements)
                        {
                            // In reversed order the predecessor is the sub-element after this one
                            // in the original list; when this is the last one the bound stays
                            // null.
                            if (groupElement.SubLinkElements.Count - 1 > elementToMatch.SubElementIndexInGroup)
                            {
                                var subElement = groupElement.SubLinkElements[elementToMatch.SubElementIndexInGroup + 1];
                                position = Convert.ToInt32(BidirectionalLinkAnalysis.GetRevertedLinkElementPosition(subElement, elementToMatch.MeasurementPair.PrimaryMeasurementBuilder.BuildLinkLength(elementToMatch.MeasurementPair.PrimaryMeasurement).Value));
                            }
                        }
                        else
                        {
                            // Otherwise the sub-element before this one is used, with the same NaN
                            // fallback to the group position.
                            var subElement = groupElement.SubLinkElements[elementToMatch.SubElementIndexInGroup - 1];
                            if (Double.IsNaN(subElement.Position))
                            {
                                position = Convert.ToInt32(groupElement.Position);
                            }
                            else
                            {
                                position = Convert.ToInt32(subElement.Position);
                            }
                        }
                    }
                    else
                    {
                        // The first sub-element of a later merged group takes the link element
                        // before its group.
                        elementToMatchIndex = linkelements.IndexOf(elementToMatch.GroupElement);
                        position = GetPreviousDistance(elementToMatch, reverseBAElements, elementToMatchIndex, linkelements, reverseAllElements);
                    }
                }
            }
            else
            {
                elementToMatchIndex = linkelements.IndexOf(elementToMatch.OriginalLinkElement);
                // The first element in the list has no predecessor, so the bound stays null.
                if (elementToMatchIndex != 0)
                {
                    position = GetPreviousDistance(elementToMatch, reverseBAElements, elementToMatchIndex, linkelements, reverseAllElements);
                }
            }
            return position;
        }

        /// <summary>
        /// Reads linkelements[elementToMatchIndex - 1] and converts its position the same way as
        /// GetNextElementDistance.
        /// </summary>
        private static int? GetPreviousDistance(IElement elementToMatch, bool reverseBAElements, int elementToMatchIndex, List<LinkElement> linkelements, bool reverseAllElements)
        {
            int? position;
            LinkElement previousLinkElement = linkelements[elementToMatchIndex - 1];
            if (reverseBAElements && elementToMatch.MeasurementPair.PrimaryMeasureDetails.Direction == MeasureDirection.BA || reverseAllElements)
            {
                position = Convert.ToInt32(BidirectionalLinkAnalysis.GetRevertedLinkElementPosition(previousLinkElement, elementToMatch.MeasurementPair.PrimaryMeasurementBuilder.BuildLinkLength(elementToMatch.MeasurementPair.PrimaryMeasurement).Value));
            }
            else
            {
                position = Convert.ToInt32(previousLinkElement.Position);
            }
            return position;
        }

    }

    #region Data Reporter extensions

    /// <summary>
    /// Datamodel used to map the Connector data.
    /// Containing a link result class and a ORL class,
    /// this data model allows us to access the information regarding 
    /// ORL and link loss
    /// </summary>
    public class LinkResult : Result
    {
        /// <summary>
        /// Loss is passed to the base Result; this property holds the ORL counterpart.
        /// </summary>
        public DataEntity Orl { get; set; }

        /// <summary>
        /// Originl result structure from which the LinkResult object has been created.
        /// This property allows to correlate the LinkResult object back to the OLM Alaysis
        /// </summary>
        public global::Ralsanex.Olm.LinkResult OriginalLinkResult { get; internal set; }

        /// <summary>
        /// The default instance has wavelength Double.MinValue and new DataEntity objects for loss
        /// and ORL, so Orl starts non-null.
        /// </summary>
        public LinkResult():this(Double.MinValue,new DataEntity(),new DataEntity()) { }

        /// <summary>
        /// Leaves OriginalLinkResult null.
        /// </summary>
        public LinkResult(double waveLength, DataEntity loss , DataEntity orl):base(waveLength, loss)
        {
            this.Orl = orl;
        }

        /// <summary>
        /// Also records the OLM result this object was built from; its setter is internal, so
        /// outside this assembly only this constructor can set it.
        /// </summary>
        public LinkResult(double waveLength, DataEntity loss, DataEntity orl, global::Ralsanex.Olm.LinkResult olmLinkResult) : base(waveLength, loss)
        {
            this.Orl = orl;
            OriginalLinkResult = olmLinkResult;
        }
    }

  
    #endregion
}
#pragma warning restore CS1591
