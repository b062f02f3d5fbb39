/*
 * Numbers the element lists of a link view model in two passes over its linked list. The first
 * pass gives visible numbers. It starts with 1 at the list that opens the cable span (PositionA)
 * and counts up until it reaches the list holding the PositionB element of the given measurement
 * pair, where it marks the span end and stops. The second pass always runs over the whole list. It
 * gives every list a hidden number from 0. Lists that hold sub-elements share a number until a
 * sub-element merged to the right moves the counter on.
 */
#region Using Directives

using System;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;

#endregion

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    public class ElementNumberingMechanism
    {
        #region Private Methods

        public static void DoElementNumbering(LinkViewDataModel linkViewSpecificAdoptee, bool hasReference,
            MeasurementPair minLengthOrReferencepair)
        {
            var hasCableA = false;
            // The count becomes 1 at the span start, so -1 is never written to a list.
            int elementCount = -1;
            bool minLengthOrReferenceRowUpdated = false;
            ElementNode current = linkViewSpecificAdoptee.ElementsLinkedList.Head;
            if (current != null)
            {
                var elementList = current.Value;
                bool hasReferenceInSubElementList = false;
                do
                {
                    elementList = current.Value;
                    // Until a span start is found, lists get no number, and earlier lists keep
                    // their old ElementNumber.
                    if (!hasCableA)
                    {
                        foreach (IBaseElement element in elementList)
                        {
                            // If one element both starts and ends the span, the list is number 1.
                            // It counts as a complete span only when that element belongs to the
                            // reference pair.
                            if (((element.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA) &&
                                ((element.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB))
                            {
                                elementList.ElementNumber = 1;
                                elementCount = 1;
                                if (element.MeasurementPair.Equals(minLengthOrReferencepair))
                                {
                                    elementList.HasCableSpanStartSpanEnd = true;
                                    minLengthOrReferenceRowUpdated = true;
                                    break;
                                }

                                // If a start-and-end element belongs to another pair, it does not
                                // set hasCableA. The scan goes on to the rest of the list.
                                continue;
                            }

                            if ((element.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                            {
                                elementList.ElementNumber = 1;
                                elementCount = 1;
                                elementList.HasCableSpanStart = true;
                                hasCableA = true;
                            }
                        }

                        // A span that starts and ends in one list ends numbering here, and later
                        // lists are left as they were.
                        if (minLengthOrReferenceRowUpdated)
                        {
                            break;
                        }
                    }
                    else
                    {
                        // Each list after the start list gets the next number. Example: start list
                        // 1, then 2, then 3 for the list that holds the reference pair's PositionB
                        // element.
                        if (!hasReferenceInSubElementList)
                        {
                            elementCount++;
                            foreach (IBaseElement element in elementList)
                            {
                                if (((element.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB) &&
                                    element.MeasurementPair.Equals(minLengthOrReferencepair))
                                {
                                    hasReferenceInSubElementList = true;
                                    break;
                                }
                            }
                        }

                        // The end list is numbered before the loop breaks, so it keeps its number
                        // in the sequence.
                        elementList.ElementNumber = elementCount;
                        if (hasReferenceInSubElementList)
                        {
                            elementList.HasCableSpanEnd = true;
                            break;
                        }
                    }

                    current = current.Next;
                } while (current != null);

                // Hidden numbering runs only when the list has a head, which this call relies on.
                SetElementListHiddenNumber(linkViewSpecificAdoptee);
            }
        }

        /// <summary>
        /// Example: a plain list gets 0, a sub-element list merged Left gets 1, the next merged
        /// Right also gets 1, and a following plain list gets 2.
        /// </summary>
        private static void SetElementListHiddenNumber(LinkViewDataModel linkViewSpecificAdoptee)
        {
            int elementListCount = 0;
            ElementNode current = linkViewSpecificAdoptee.ElementsLinkedList.Head;
            do
            {
                if (current.Value.HasSubElement)
                {
                    current.Value.HiddenElementNumber = elementListCount;

                    CheckAnySubElementInElementList(current.Value, out IElement subElement);
                    // Only the first sub-element found in the list decides whether the counter
                    // moves on.
                    if (subElement.CableElementDetails.MergedPosition == Direction.Right)
                    {
                        elementListCount++;
                    }
                }
                else
                {
                    // A list without sub-elements always takes its own number and moves the
                    // counter on.
                    current.Value.HiddenElementNumber = elementListCount;
                    elementListCount++;
                }


                current = current.Next;
            } while (current != null);
        }

        /// <summary>
        /// Returns true with the first element whose IsSubElement flag is set. If none is found, it
        /// returns false and gives null.
        /// </summary>
        private static bool CheckAnySubElementInElementList(ElementList list, out IElement subElement)
        {
            var hasSubElementInList = false;
            subElement = null;
            foreach (IElement element in list)
            {
                if (element.CableElementDetails.IsSubElement)
                {
                    subElement = element;
                    hasSubElementInList = true;
                    break;
                }
            }

            return hasSubElementInList;
        }

        #endregion
    }
}
