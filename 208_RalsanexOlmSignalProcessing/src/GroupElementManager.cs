/*
 * Merges neighbouring link elements of a fiber link into group elements and recomputes each
 * group's cursors, loss, peak parameters, status and type from its sub-elements.
 * GroupUnqualifiedEvents walks the shared collection once and decides element by element, through
 * CheckIfBetterToGroup and an ElementQualification state, whether to extend the current group;
 * GroupElements builds one group from a caller-chosen start and end. Both paths edit the
 * collection in place: later members are removed and wrapped as SubLinkElement entries, and
 * UpdateGroup then finishes the group. For bidirectional data, UpdateGroup measures separate
 * A-to-B and B-to-A copies and merges them back wavelength by wavelength.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Olm;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Instances work on one collection and change it. The static helpers UpdateGroupType,
    /// UpdateGroupMeasurement and GetElementQualification can also be called on a group without an
    /// instance.
    /// </summary>
    internal class GroupElementManager
    {
        // Constructor
        public GroupElementManager(LinkElementCollection linkElements)
        {
            this.linkElements = linkElements;
        }

        /// <summary>
        /// Every grouping method removes from and inserts into this collection in place. Its
        /// elements must stay in link order, because CheckIfBetterToGroup looks ahead by index and
        /// compares positions.
        /// </summary>
        private LinkElementCollection linkElements;

        // Based on the types contained in the group this function updates 
        // the group's type.
        internal static void UpdateGroupType(LinkElement linkElement)
        {
            
            // Rank list for the group type, where a higher index wins. IndexOf returns the first
            // match, so Connector ranks 0, Fiber 2, Splitter 3 and UnbalancedSplitter 4 (5 once
            // Unknown is inserted). A type missing from the list gets -1.
            List<LinkElementType> types = new List<LinkElementType>() { LinkElementType.Connector,
                                                                        LinkElementType.Connector,
                                                                        LinkElementType.Fiber,
                                                                        LinkElementType.Splitter,
                                                                        LinkElementType.UnbalancedSplitter };

            // Check to see if the group contains an end event
            bool foundEnd = false;
            // A span-end flag on the group's event at any one wavelength is enough to keep Unknown
            // out of the ranking.
            foreach (OlmPhysicalEvent pe in linkElement.PhysicalEvents)
            {
                if ((pe.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.SpanEnd) == Ralsanex.Otdr.EventStatus.SpanEnd)
                {
                    foundEnd = true;
                    break;
                }
            }

            // If there is no end event in the physical event collection 
            // we need to add Unknown as a sub-type.
            if (foundEnd == false)
            {
                // Unknown goes just before UnbalancedSplitter, so it outranks
                // Connector, Fiber and Splitter but never an unbalanced splitter. With an end
                // event present, Unknown is left out of the list and never ranks.
                types.Insert(types.Count - 1, LinkElementType.Unknown);
            }

            // maxTypeIndex starts at -1 so the first sub-element always passes the >= test, even
            // one whose type is not listed. If every sub-element is unlisted, it stays -1 and the
            // group's type and splitter fields are left as they were.
            int maxTypeIndex = -1;
            int splitterRatio = 1;
            // Ratio is only taken from an unbalanced splitter. With balanced splitters alone, the
            // group's Ratio is written as 0.
            float overrideRatio = 0;
            bool twoByNSplitter = false;
            LinkElementStatus assignedSplitterStatus = LinkElementStatus.None;
            bool allBalancedSplitters = true;
            // Ties pass the >= test, so every balanced splitter met while Splitter is still the
            // top rank is folded in. A splitter after a higher-ranked Unknown or unbalanced
            // splitter is skipped. Example: sub-elements 1x4 splitter, fiber, 1x8 splitter give
            // splitterRatio 4 × 8 = 32.
            foreach (SubLinkElement se in linkElement.SubLinkElements)
            {
                int index = types.IndexOf(se.Type);
                if (index >= maxTypeIndex)
                {
                    maxTypeIndex = index;
                    if (se.Type == LinkElementType.Splitter && allBalancedSplitters)
                    {
                        splitterRatio *= se.SplitterRatio;
                        twoByNSplitter |= se.TwoByNSplitter;
                        assignedSplitterStatus &= se.Status;
                    }
                    // A non-pass-through unbalanced splitter replaces everything gathered so far
                    // and stops later balanced splitters from adding in. Each such splitter keeps
                    // the top rank, so the last one wins. A pass-through one still raises the rank
                    // but leaves the ratio fields alone.
                    if (se.Type == LinkElementType.UnbalancedSplitter && se.UnbalancedSplitterPassThru == false)
                    {
                        allBalancedSplitters = false;
                        splitterRatio = se.SplitterRatio;
                        twoByNSplitter = false;
                        assignedSplitterStatus = se.Status;
                        overrideRatio = se.Ratio;
                    }
                }
            }

            if (maxTypeIndex >= 0)
            {
                LinkElementType newType = types[maxTypeIndex];

                // The custom name is cleared only on a real type change, so a user-given name
                // survives when the recomputed type is the same.
                if (linkElement.Type != newType)
                {
                    linkElement.Type = newType;
                    linkElement.CustomElementName = string.Empty;
                }

                if (linkElement.Type == LinkElementType.Splitter || linkElement.Type == LinkElementType.UnbalancedSplitter)
                {
                    // Determine the splitter ratio
                    int[] ratios = TemplateMatching.splitterRatios;
                    // The last entry of TemplateMatching.splitterRatios is taken as the largest
                    // allowed ratio. A product above it, as cascaded splitters can give, is stored
                    // as 0.
                    int maxRatio = ratios[ratios.Length - 1];
                    if (splitterRatio <= maxRatio)
                    {
                        linkElement.SplitterRatio = splitterRatio;
                    }
                    else
                    {
                        linkElement.SplitterRatio = 0;
                    }
                    linkElement.Ratio = overrideRatio;
                    linkElement.TwoByNSplitter = twoByNSplitter;
                    // & binds tighter than |, so the LinkElementStatus.None bits are first cleared
                    // from the current status and then the gathered splitter status is ORed in.
                    linkElement.Status = linkElement.Status & (~(LinkElementStatus.None)) | assignedSplitterStatus;
                }

            }

        }

        /// <summary>
        /// Rebuilds the group's status from its sub-elements. For each wavelength index j, the
        /// group event's LeftQualified flag is set only when every sub-element's event at the same
        /// index is left qualified. Sub-element event lists must be indexed the same way as the
        /// group's.
        /// </summary>
        private static void UpdateGroupStatus(LinkElement groupElement, bool isBidir)
        {
            LinkElementStatus status = LinkElementStatus.None;
            for (int j = 0; j < groupElement.PhysicalEvents.Count; j++)
            {
                // pe is the group's own event at index j; the flag below is written onto it.
                OlmPhysicalEvent pe = groupElement.PhysicalEvents[j] as OlmPhysicalEvent;

                bool leftQualified = true;
                foreach (SubLinkElement element in groupElement.SubLinkElements)
                {
                    // Only the LinkElementStatus.None bits of sub-elements are carried up to the
                    // group.
                    status |= element.Status & LinkElementStatus.None;

                    OlmPhysicalEvent se = element.PhysicalEvents[j] as OlmPhysicalEvent;
                    // leftQualified runs as an AND over the sub-elements in order. The flag is
                    // rewritten after each one, so the value left on the group event covers all
                    // sub-elements together.
                    leftQualified &= (se.PhysicalEvent.Status & Ralsanex.Otdr.EventStatus.LeftQualified) == Ralsanex.Otdr.EventStatus.LeftQualified;

                    if (leftQualified)
                    {
                        pe.PhysicalEvent.Status |= Ralsanex.Otdr.EventStatus.LeftQualified;
                    }
                    else
                    {
                        pe.PhysicalEvent.Status &= ~Ralsanex.Otdr.EventStatus.LeftQualified;
                    }
                }
            }
            status = status & ~LinkElementStatus.SpecifiedSplitterRatio;
            // The group's status is replaced outright, not merged with what it held before.
            groupElement.Status = status;
            if (isBidir)
            {
                // In bidirectional data, when the None bits were carried up, each sub-element with
                // a unidirectional A-to-B or B-to-A loss at any wavelength gets those bits too.
                // The break stops checking that sub-element's remaining events.
                if (((int)status & (int)LinkElementStatus.None) != 0)
                {
                    foreach (SubLinkElement se in groupElement.SubLinkElements)
                    {
                        foreach (OlmPhysicalEvent pe in se.PhysicalEvents)
                        {
                            BidirectionalLinkAnalysis.BidirectionalLossType losstype = BidirectionalLinkAnalysis.GetBidirectionalLossType(pe);
                            if (losstype == BidirectionalLinkAnalysis.BidirectionalLossType.UnidirectionalAB
                                || losstype == BidirectionalLinkAnalysis.BidirectionalLossType.UnidirectionalBA)
                            {
                                se.Status = se.Status | LinkElementStatus.None;
                                break;
                            }
                        }
                    }
                }
            }
        }

        // Wrapper to execute the real algorithm with a null tag.
        internal void GroupUnqualifiedEvents()
        {
            GroupUnqualifiedEvents(null);
        }

        /// <summary>
        /// Builds a fresh state sized to the element's wavelength count and evaluates it for this
        /// element alone, with nothing carried over from a neighbour.
        /// </summary>
        internal static ElementQualification GetElementQualification(BaseLinkElement linkElement)
        {
            ElementQualification state = new ElementQualification(linkElement.PhysicalEvents.Count);
            state.Update(linkElement);
            return state;
        }

        // This algorithm performs the simple FTA grouping of unqualified events
        internal LinkElementPair GroupUnqualifiedEvents(BaseLinkElement tagElement)
        {
            // Returned unchanged when the tag element is never wrapped as a sub-element, including
            // when the collection is empty.
            LinkElementPair linkElementPair = new LinkElementPair(null, tagElement);

            if (linkElements.Count == 0)
            {
                return linkElementPair;
            }

            LinkElement groupElement = null;
            // One state object is shared across the whole walk and sized from the first element,
            // so every element is expected to have as many physical events as the first. Update
            // leaves the right flag of an untagged event untouched, so that event's left
            // qualification comes from the element before it.
            ElementQualification state = new ElementQualification(linkElements[0].PhysicalEvents.Count);
            for (int i = 0; i < linkElements.Count; i++)
            {
                // Update right&left qualification status
                state.Update(linkElements[i]);

                // Check if we wish to group the next event
                bool groupEvent = CheckIfBetterToGroup(linkElements[i], groupElement, state);

                // If member of previous group link it
                if (groupEvent == true)
                {
                    // No prior group so we'll create one
                    if (groupElement == null)
                    {
                        // The first grouped element stays in the collection and becomes the group
                        // itself, with a sub-element wrapping it as the first member.
                        groupElement = linkElements[i];
                        SubLinkElement subElement = new SubLinkElement(groupElement);
                        groupElement.SubLinkElements.Add(subElement);
                        if (tagElement == linkElements[i])
                        {
                            linkElementPair.LinkElement = subElement;
                            linkElementPair.GroupElement = groupElement;
                        }
                    }
                    // Otherwise we'll have to add and remove from the collection
                    else
                    {
                        LinkElement element = linkElements[i];
                        SubLinkElement subElement = new SubLinkElement(element);
                        groupElement.SubLinkElements.Add(subElement);
                        // Later members leave the collection. i-- makes the next pass look at the
                        // element that shifted into this slot.
                        linkElements.Remove(element);
                        i--;
                        if (tagElement == element)
                        {
                            linkElementPair.LinkElement = subElement;
                            linkElementPair.GroupElement = groupElement;
                        }
                    }
                }

                // The next element would not be better grouped with the prior one
                // so we stop the grouping procedure.
                if (groupEvent == false || state.IsRightQualified == true)
                {
                    // A group closes when the current element was refused, which leaves that
                    // element outside the group. It also closes when the element was added and is
                    // right qualified, so a right-qualified element ends its group.
                    if (groupElement != null)
                    {
                        // UpdateGroup turns a single-member group back into a plain element by
                        // clearing its sub-elements.
                        UpdateGroup(groupElement);
                        if (groupElement != null && groupElement.Type == LinkElementType.Unknown && groupElement.Hidden == true)
                        {
                            // A hidden group whose recomputed type is Unknown is made visible.
                            groupElement.Hidden = false;
                        }
                        groupElement = null;
                    }
                }
            }

            // Finish the last group if a linkElement was found to group
            if (groupElement != null)
            {
                // Closes a group still open after the last element, which happens when the final
                // grouped element was not right qualified.
                UpdateGroup(groupElement);
                if (groupElement != null && groupElement.Type == LinkElementType.Unknown && groupElement.Hidden == true)
                {
                    groupElement.Hidden = false;
                }
                groupElement = null;
            }
            return linkElementPair;
        }

        // Groups a given set of elements and ensures that the event collection 
        // is updated after the insert, cursors are updated and the new subtype 
        // is reported
        public LinkElement GroupElements(BaseLinkElement startElement, BaseLinkElement endElement)
        {

            // A null start or end returns null without touching the collection.
            if (startElement == null || endElement == null)
            {
                return null;
            }

            // Figure out what was selected and only group on that span
            // First, start with the element collection
            // If one of the selected elements is a group this will allow us 
            // to use the grouped element remaining in the LinkElementCollection
            // to create a new LinkElementCollection... 
            if (startElement == endElement)
            {
                // ...just return it here though because this was
                // the intended effect of the call
                return startElement as LinkElement;
            }
            else
            {
                // A selected group is replaced by its first sub-element so the walk below can
                // match it. The whole group then joins the selection through the sub-element
                // handling.
                if (BaseLinkElement.IsGroup(startElement))
                {
                    startElement = (startElement as LinkElement).SubLinkElements[0] as BaseLinkElement;
                }
                if (BaseLinkElement.IsGroup(endElement))
                {
                    endElement = (endElement as LinkElement).SubLinkElements[0] as BaseLinkElement;
                }
            }

            LinkElement groupElement = null;
            LinkElement currentGroup = null;
            LinkElementCollection groupedElements = new LinkElementCollection();
            bool found = false;
            // The walk treats the enumerator as a flat sequence in which each group comes right
            // before its own sub-elements. currentGroup tracks which group the current sub-element
            // belongs to and is cleared at any plain element.
            foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
            {
                if (BaseLinkElement.IsGroup(linkElement))
                {
                    // Can't select a 'full' group, but can now if we're starting to explore a group.
                    if (groupElement == null || found)
                    {
                        // A group met before the selection starts or while it is being built is
                        // tracked. One met after the selection has closed is not, so the check
                        // below breaks there.
                        currentGroup = linkElement as LinkElement;
                    }
                    else
                    {
                        currentGroup = null;
                    }
                }
                else if (BaseLinkElement.IsSub(linkElement))
                {
                    // Do nothing
                }
                else
                {
                    currentGroup = null;
                }

                // We don't have anything currently selected, but we're starting to find the collection
                if (found == false)
                {
                    // Reaching the start opens the selection; from here everything up to the end
                    // is gathered.
                    if (linkElement == startElement)
                    {
                        found = true;
                        if (currentGroup != null)
                        {
                            // Start inside a group: the clone keeps that group's sub-elements up
                            // to and including the start, and the later ones come back one by one
                            // as the walk passes them. The whole original group is absorbed, and
                            // it is queued for removal.
                            groupElement = currentGroup.Clone() as LinkElement;
                            // The UpdateGroup method does not work if the start element 
                            // is at the end of the new group.  So, we'll trim it here.
                            for (int i = currentGroup.SubLinkElements.Count - 1; i >= 0; i--)
                            {
                                if (currentGroup.SubLinkElements[i] == startElement)
                                {
                                    break;
                                }
                                groupElement.SubLinkElements.RemoveAt(i);
                            }
                            groupedElements.Add(currentGroup);
                        }
                        else
                        {
                            // Start is a plain element: its clone becomes the new group and the
                            // original is wrapped as the first sub-element. If the clone is not a
                            // LinkElement, an InvalidProgramException is thrown.
                            groupElement = linkElement.Clone() as LinkElement;
                            if (groupElement == null)
                            {
                                throw new System.InvalidProgramException();
                            }
                            groupElement.SubLinkElements.Add(new SubLinkElement(linkElement));
                            groupedElements.Add(linkElement as LinkElement);
                        }
                    }
                    else if (groupElement != null)
                    {
                        // After the end has been passed, remaining sub-elements of the group
                        // holding the end are still appended so that group is not split. The first
                        // element outside it stops the walk.
                        if (currentGroup == null)
                        {
                            break;
                        }
                        groupElement.SubLinkElements.Add(linkElement as SubLinkElement);
                    }
                }
                // We're currently collecting the new group
                else
                {
                    // Existing sub-elements move into the new group as they are. Plain elements
                    // are wrapped, while groups are not wrapped because their sub-elements follow
                    // them. Every top-level entry is queued for removal.
                    if (BaseLinkElement.IsSub(linkElement))
                    {
                        groupElement.SubLinkElements.Add(linkElement as SubLinkElement);
                    }
                    else
                    {
                        if (BaseLinkElement.IsGroup(linkElement) == false)
                        {
                            groupElement.SubLinkElements.Add(new SubLinkElement(linkElement));
                        }
                        groupedElements.Add(linkElement as LinkElement);
                    }

                    // The end must come after the start in walk order. If it never turns up,
                    // gathering runs to the last element.
                    if (linkElement == endElement)
                    {
                        found = false;
                    }
                }
            }

            // Removing elements
            if (groupedElements.Count == 0)
            {
                // The list is empty only when the start was never met in the walk.
                throw new ArgumentException("Input elements not in the collection.");
            }
            // Example: grouping B to C in [A, B, C, D] gives groupedElements [B, C] and
            // removeIndex 1. Both are removed, leaving [A, D], and the new group G goes back in at
            // index 1 to give [A, G, D].
            int removeIndex = linkElements.IndexOf(groupedElements[0]);
            int counter = 0;
            // Matching moves through groupedElements in order, so removal relies on the collection
            // holding them in the order the walk gathered them. index-- rechecks the slot after
            // each removal.
            for (int index = 0; index < linkElements.Count && counter < groupedElements.Count; index++)
            {
                if (linkElements[index] == groupedElements[counter])
                {
                    linkElements.RemoveAt(index);
                    index--;
                    counter++;
                }
            }

            // Reached when some queued entries were not found in that order.
            if (counter < groupedElements.Count)
            {
                throw new System.InvalidProgramException("Design flaw");
            }

            linkElements.Insert(removeIndex, groupElement);
            UpdateGroup(groupElement);
            return groupElement;
        }

        // Bidirectional algorithm to extract the group linkElement from A to B or B to A.
        private LinkElement ExtractGroup(LinkElement groupElement, bool fromAToB)
        {
            // Builds a one-direction copy of a bidirectional group: the clone's events, at the top
            // level and in each sub-element, are swapped for the A-to-B or B-to-A event of the
            // original at the same wavelength. Every event must be a BidirectionalPhysicalEvent,
            // or the as cast yields null and the member access throws. Sub-elements are paired by
            // index with the original's.
            LinkElement extractedGroupElement = groupElement.Clone() as LinkElement;

            // Convert the top-level group event
            foreach (OlmPhysicalEvent pe in extractedGroupElement.PhysicalEvents)
            {
                if (fromAToB)
                {
                    pe.PhysicalEvent = (Ralsanex.Otdr.PhysicalEvent)(groupElement.PhysicalEvents.FindByWavelength(pe.Wavelength).PhysicalEvent as Ralsanex.Otdr.BidirectionalPhysicalEvent).EventAB;
                }
                else
                {
                    pe.PhysicalEvent = (Ralsanex.Otdr.PhysicalEvent)(groupElement.PhysicalEvents.FindByWavelength(pe.Wavelength).PhysicalEvent as Ralsanex.Otdr.BidirectionalPhysicalEvent).EventBA;
                }
            }

            // Convert the sub-link elements
            for (int i = 0; i < extractedGroupElement.SubLinkElements.Count; i++)
            {
                SubLinkElement se = extractedGroupElement.SubLinkElements[i];
                foreach (OlmPhysicalEvent pe in se.PhysicalEvents)
                {
                    if (fromAToB)
                    {
                        pe.PhysicalEvent = (Ralsanex.Otdr.PhysicalEvent)(groupElement.SubLinkElements[i].PhysicalEvents.FindByWavelength(pe.Wavelength).PhysicalEvent as Ralsanex.Otdr.BidirectionalPhysicalEvent).EventAB;
                    }
                    else
                    {
                        pe.PhysicalEvent = (Ralsanex.Otdr.PhysicalEvent)(groupElement.SubLinkElements[i].PhysicalEvents.FindByWavelength(pe.Wavelength).PhysicalEvent as Ralsanex.Otdr.BidirectionalPhysicalEvent).EventBA;
                    }
                }
            }
            return extractedGroupElement;
        }

        // Based on the sub-elements this method updates the group end cursors
        private static void UpdateGroupCursors(LinkElement groupElement)
        {
            // For each wavelength, the group ends where its last sub-element ends. Example: a
            // CursorA of 1000 and a last sub-element CursorB of 1250 give a length of 250.
            foreach (OlmPhysicalEvent gpe in groupElement.PhysicalEvents)
            {
                OlmPhysicalEvent lpe = groupElement.SubLinkElements[groupElement.SubLinkElements.Count - 1].PhysicalEvents.FindByWavelength(gpe.Wavelength);
                gpe.PhysicalEvent.CursorB = lpe.PhysicalEvent.CursorB;
                gpe.PhysicalEvent.SubCursorB = lpe.PhysicalEvent.SubCursorB;
                gpe.PhysicalEvent.Length = gpe.PhysicalEvent.CursorB - gpe.PhysicalEvent.CursorA;
            }
        }

        internal static void UpdateGroupMeasurement(LinkElement groupElement)
        {
            // Forward direction, in which the group's end cursor comes from its last sub-element.
            UpdateGroupMeasurement(groupElement, false);
        }

        // This method updates the group measurement for both bidirectional and unidirectional groups based on the computed parameters at the sub-element level
        private static void UpdateGroupMeasurement(LinkElement groupElement, bool reverse)
        {
            foreach (OlmPhysicalEvent gpe in groupElement.PhysicalEvents)
            {
                OlmPhysicalEvent lpe = groupElement.SubLinkElements[groupElement.SubLinkElements.Count - 1].PhysicalEvents.FindByWavelength(gpe.Wavelength);
                // In reverse, the start cursor rather than the end cursor is taken from the last
                // sub-element. Length is then recomputed from both cursors either way.
                if (reverse)
                {
                    gpe.PhysicalEvent.CursorA = lpe.PhysicalEvent.CursorA;
                    gpe.PhysicalEvent.SubCursorA = lpe.PhysicalEvent.SubCursorA;
                }
                else
                {
                    gpe.PhysicalEvent.CursorB = lpe.PhysicalEvent.CursorB;
                    gpe.PhysicalEvent.SubCursorB = lpe.PhysicalEvent.SubCursorB;
                }
                gpe.PhysicalEvent.Length = gpe.PhysicalEvent.CursorB - gpe.PhysicalEvent.CursorA;


                MultiPulseEventAttribute firstLeftQualifiedAttrib = null;
                MultiPulseEventAttribute lastRightQualifiedAttrib = null;
                MultiPulseEventAttribute peakPowerEventAttrib = null;
                OlmPhysicalEvent previousEvent = null;
                MultiPulseEventAttribute previousMATtribute = null;
                SubLinkElement previousSubLinkElement = null;
                double potentialLoss = 0d;

                // The walk over sub-elements in order records three sub-elements carrying a
                // multi-pulse attribute: the first, the last and the one with the highest peak
                // power. It also keeps a running sum of loss.
                foreach (SubLinkElement se in groupElement.SubLinkElements)
                {
                    OlmPhysicalEvent ope = se.PhysicalEvents.FindByWavelength(gpe.Wavelength);
                    MultiPulseEventAttribute attrib = ope.PhysicalEvent.Tag as MultiPulseEventAttribute;

                    // Set the first left qualified attrib
                    if (attrib != null)
                    {
                        if (firstLeftQualifiedAttrib == null)
                        {
                            firstLeftQualifiedAttrib = attrib;
                        }
                        lastRightQualifiedAttrib = attrib;

                        if (previousMATtribute != null)
                        {
                            // When the sub-element just before also had an attribute, this one's
                            // curve level becomes that one's estimated end level, chaining
                            // neighbours.
                            previousMATtribute.EstimatedEndLevel = attrib.EstimatedCurveLevel;
                        }

                        // A sub-element that is not qualified on both sides, or whose PreviousRbs
                        // is in noise, loses its own loss unless its status carries
                        // SpecifiedSplitterRatio.
                        if (MultiPulseEventAttribute.IsLeftQualified(ope) == false
                            || attrib.PreviousRbs.IsInNoise == true
                            || MultiPulseEventAttribute.IsRightQualified(ope) == false)
                        {
                            if (((int)se.Status & (int)LinkElementStatus.SpecifiedSplitterRatio) == 0)
                            {
                                ope.PhysicalEvent.ClearLoss();
                            }
                        }

                        if (peakPowerEventAttrib == null)
                        {
                            peakPowerEventAttrib = attrib;
                        }
                        else if (attrib.PeakPower > peakPowerEventAttrib.PeakPower || (double.IsNaN(attrib.PeakPower) == false && double.IsNaN(peakPowerEventAttrib.PeakPower)))
                        {
                            peakPowerEventAttrib = attrib;
                        }
                    }

                    // Reset loss on elements in the group that are unqualified
                    if (previousMATtribute == null
                        && groupElement.SubLinkElements.IndexOf(se) > 0
                        && ((int)se.Status & (int)LinkElementStatus.SpecifiedSplitterRatio) == 0)
                    {
                        ope.PhysicalEvent.ClearLoss();
                    }
                    // For example: ope is an unqualified reflective event
                    if (previousEvent != null && attrib == null
                        && ((int)previousSubLinkElement.Status & (int)LinkElementStatus.SpecifiedSplitterRatio) == 0)
                    {
                        previousEvent.PhysicalEvent.ClearLoss();
                    }
                    previousMATtribute = attrib;
                    previousEvent = ope;
                    previousSubLinkElement = se;
                    // The sum is taken after the clears above. A NaN loss on any sub-element makes
                    // it NaN, which disables the fallback below.
                    potentialLoss += ope.PhysicalEvent.Loss;
                }

                // Recompute the loss now that we have correct prev and next parameters.
                if (firstLeftQualifiedAttrib != null && lastRightQualifiedAttrib != null)
                {
                    // The group's own attribute takes its previous side from the first attributed
                    // sub-element and its next side from the last. Reverse swaps the two and
                    // leaves NextRbsSinglePulse alone.
                    MultiPulseEventAttribute attrib = gpe.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (attrib != null)
                    {
                        if (reverse)
                        {
                            attrib.PreviousRbs = lastRightQualifiedAttrib.PreviousRbs;
                            attrib.NextRbs = firstLeftQualifiedAttrib.NextRbs;
                        }
                        else
                        {
                            attrib.PreviousRbs = firstLeftQualifiedAttrib.PreviousRbs;
                            attrib.NextRbs = lastRightQualifiedAttrib.NextRbs;
                            attrib.NextRbsSinglePulse = lastRightQualifiedAttrib.NextRbsSinglePulse;
                        }
                    }
                    // Loss is recomputed from those borrowed sides. If that gives NaN, the summed
                    // sub-element loss is used when it is a number.
                    MultiPulseEventCharacterization.UpdateEventLoss(gpe, null);
                    if (double.IsNaN(potentialLoss) == false && double.IsNaN(gpe.PhysicalEvent.Loss))
                    {
                        gpe.PhysicalEvent.Loss = potentialLoss;
                    }
                }

                // Update the event parameters of the mat event to make the recomputed OTDR spreadsheet exactly line up with the data.
                if (peakPowerEventAttrib != null)
                {
                    // The peak fields of the highest-peak sub-element are copied onto the group's
                    // attribute.
                    MultiPulseEventAttribute attrib = gpe.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (attrib != null)
                    {
                        attrib.PeakPosition = peakPowerEventAttrib.PeakPosition;
                        attrib.PeakPower = peakPowerEventAttrib.PeakPower;
                        attrib.PeakPulseWidth = peakPowerEventAttrib.PeakPulseWidth;
                        attrib.PeakSaturationLevel = peakPowerEventAttrib.PeakSaturationLevel;
                        attrib.PeakSnr = peakPowerEventAttrib.PeakSnr;
                        attrib.PeakTrace = peakPowerEventAttrib.PeakTrace;
                        attrib.FresnelCorrection = peakPowerEventAttrib.FresnelCorrection;
                    }
                }
            }

            // Reflectance and the ranked type are recomputed only after every wavelength is done.
            LinkElementCharacterization.UpdateLinkElementReflectance(groupElement);

            // Update the group type
            UpdateGroupType(groupElement);
        }

        // This method will for bidirectional and unidirectional data to update and group the 
        // composition of the group. 
        private void UpdateGroup(LinkElement groupElement)
        {
            // Sanity:  group has no elements
            if (groupElement.SubLinkElements.Count == 0)
            {
                // A group without sub-elements is left untouched.
                return;
            }

            bool isBidir = false;
            // Direction is judged from the first wavelength's event only, so all events of a group
            // are expected to be of the same kind.
            isBidir = groupElement.PhysicalEvents[0].PhysicalEvent is Ralsanex.Otdr.BidirectionalPhysicalEvent;


            if (isBidir)
            {
                // Measurement runs on the two one-direction copies. The group itself gets only
                // cursors, type and status directly; its event values come from merging the copies
                // below.
                LinkElement groupElementAtoB = ExtractGroup(groupElement, true);
                LinkElement groupElementBtoA = ExtractGroup(groupElement, false);
                UpdateGroupMeasurement(groupElementAtoB);
                // The B-to-A copy is measured with reverse set, so its start cursor and swapped
                // sides are used.
                UpdateGroupMeasurement(groupElementBtoA, true);
                UpdateGroupCursors(groupElement);
                UpdateGroupType(groupElement);
                UpdateGroupStatus(groupElement, isBidir);

                // Compute the bidirectional physical event values
                for (int j = 0; j < groupElement.PhysicalEvents.Count; j++)
                {
                    // Index j pairs the same wavelength across both copies and the group, which
                    // relies on the copies keeping the group's event and sub-element order.
                    BidirectionalAnalysis.ComputeBidirectionalPhysicalEventValues(groupElementAtoB.PhysicalEvents[j].PhysicalEvent,
                                                                                  groupElementBtoA.PhysicalEvents[j].PhysicalEvent,
                                                                                  groupElement.PhysicalEvents[j].PhysicalEvent);

                    for (int i = 0; i < groupElement.SubLinkElements.Count; i++)
                    {
                        BidirectionalAnalysis.ComputeBidirectionalPhysicalEventValues(groupElementAtoB.SubLinkElements[i].PhysicalEvents[j].PhysicalEvent,
                                                                                      groupElementBtoA.SubLinkElements[i].PhysicalEvents[j].PhysicalEvent,
                                                                                      groupElement.SubLinkElements[i].PhysicalEvents[j].PhysicalEvent);
                    }
                }
                // Bidirectional algorithm ends here
            }
            else
            {
                // Update the measurement only
                UpdateGroupMeasurement(groupElement);
                UpdateGroupStatus(groupElement, isBidir);
                // UpdateGroupMeasurement has already set the ranked type. This second pass turns
                // the group into a Connector when any sub-element is one.
                UpdateGroupType(groupElement, isBidir);
            }

            // Unpack the group if there's only one element
            // This is done to prevent groups with one sub-element containing both the sub-element and the
            // group to have effectively the same element twice.
            if (groupElement.SubLinkElements.Count == 1)
            {
                // Clearing leaves the single member as a plain element. It is done last so the
                // measurement above still sees the sub-element.
                groupElement.SubLinkElements.Clear();
            }
        }

        // Based on the types contained in the group this function updates 
        // the group's type.
        internal static void UpdateGroupType(LinkElement groupElement, bool isBidir)
        {
            // Starts from the group's current type and overrides it only when a sub-element is a
            // Connector. With no sub-elements, the type is unchanged.
            LinkElementType type = groupElement.Type;
            foreach (SubLinkElement se in groupElement.SubLinkElements)
            {
                if (se.Type == LinkElementType.Connector)
                {
                    type = LinkElementType.Connector;
                }
            }
            groupElement.Type = type;
        }

        // Checks whether an element can be grouped with a prior group based
        // on some fairly basic rules.  This is only to be used for unqualified elements
        private bool CheckIfBetterToGroup(LinkElement element, LinkElement groupElement, ElementQualification groupState)
        {
            // Rules are tried in order, and the first that applies decides. A group cannot start
            // at the first element when it is right qualified, nor at the last element.
            if (groupElement == null && element == linkElements[0] && groupState.IsRightQualified == true)
            {
                return false;
            }
            if (groupElement == null && element == linkElements[linkElements.Count - 1])
            {
                return false;
            }
            // Largest estimated loss over the element's wavelengths, used only by the look-ahead
            // rule below; it starts as NaN.
            double mostLossInChain = double.NaN;
            foreach (OlmPhysicalEvent pe in element.PhysicalEvents)
            {
                MultiPulseEventAttribute attrib = pe.PhysicalEvent.Tag as MultiPulseEventAttribute;
                if (attrib != null)
                {
                    // A merge request on any wavelength groups the element before any
                    // qualification rule is checked.
                    if (attrib.MergeWithNextAndKeepUnderestimatedLoss == true)
                    {
                        return true;
                    }
                    mostLossInChain = Ralsanex.Otdr.SignalProcessing.DspTools.Max(mostLossInChain, attrib.EstimatedLoss);
                }
            }
            // If the whole new element and original element work together functionally
            // then we leave them separate.
            if (groupState.IsFullyQualified == true)
            {
                return false;
            }
            // If the new element is reflective and not left qualified, group them up.
            if (((long)element.Status & (long)LinkElementStatus.StatusIsReflective) == (long)LinkElementStatus.StatusIsReflective
                && groupState.IsLeftQualified == false)
            {
                return true;
            }
            // If a group exists and the new element to add is right qualified, group it.
            if (groupElement != null && groupState.IsRightQualified == true)
            {
                return true;
            }
            // An attenuation element always extends an open group.
            if (groupElement != null && ((long)element.Status & (long)LinkElementStatus.Attenuation) == (long)LinkElementStatus.Attenuation)
            {
                return true;
            }
            // Look-ahead: scans later elements, each judged on a fresh state of its own, until one
            // of them decides.
            int index = linkElements.IndexOf(element);
            for (int j = index + 1; j < linkElements.Count; j++)
            {
                LinkElement peElement = linkElements[j];
                ElementQualification peState = new ElementQualification(peElement.PhysicalEvents.Count);
                peState.Update((BaseLinkElement)peElement);
                // The first later element that is right qualified, or reflective and not left
                // qualified, settles the answer as true. The exception is an attenuation element
                // far ahead with heavy loss in the chain. Example: element at 1000, attenuation
                // element at 5000 and mostLossInChain 4 give 1000 < 3750, 5000 > 3000 and 4 > 3,
                // so false.
                if (peState.IsRightQualified == true || (((long)peElement.Status & (long)LinkElementStatus.StatusIsReflective) == (long)LinkElementStatus.StatusIsReflective
                    && peState.IsLeftQualified == false))
                {
                    if (((long)peElement.Status & (long)LinkElementStatus.Attenuation) != 0 && element.Position < peElement.Position * .75d
                        && peElement.Position > 3000 && mostLossInChain > 3f)
                    {
                        return false;
                    }
                    return true;
                }
                // An attenuation element that is not left qualified and lies close ahead also
                // groups. Example: a widest peak pulse width of 4 gives a window of min(100, 60) =
                // 60. A gap of 50 returns true; a gap of 80 keeps scanning.
                if (((long)peElement.Status & (long)LinkElementStatus.Attenuation) == (long)LinkElementStatus.Attenuation && peState.IsLeftQualified == false)
                {
                    double width = 0d;
                    foreach (OlmPhysicalEvent pe in peElement.PhysicalEvents)
                    {
                        MultiPulseEventAttribute attrib = pe.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        if (attrib != null)
                        {
                            width = Math.Max(width, attrib.PeakPulseWidth);
                        }
                    }
                    if (peElement.Position - element.Position < Math.Min(100, 15 * width))
                    {
                        return true;
                    }

                }
            }
            // No later element decided, so the element is left ungrouped.
            return false;
        }

        // Helper class for keeping track of an element's qualification status
        internal class ElementQualification
        {

            /// <summary>
            /// One left and one right flag per wavelength index. Both start false, so a fresh state
            /// reads as unqualified until Update runs. The exception is size 0, where
            /// IsLeftQualified and IsRightQualified are true.
            /// </summary>
            public ElementQualification(int size)
            {
                this.leftQualified = new bool[size];
                this.rightQualified = new bool[size];
            }

            bool[] leftQualified;
            bool[] rightQualified;

            /// <summary>
            /// True only when every wavelength is left qualified; an empty array gives true.
            /// </summary>
            public bool IsLeftQualified
            {
                get
                {
                    bool qualified = true;
                    foreach (bool q in this.leftQualified)
                    {
                        qualified &= q;
                    }
                    return qualified;
                }
            }

            public bool IsRightQualified
            {
                get
                {
                    bool qualified = true;
                    foreach (bool q in this.rightQualified)
                    {
                        qualified &= q;
                    }
                    return qualified;
                }
            }

            public bool IsFullyQualified
            {
                get
                {
                    return (this.IsLeftQualified && this.IsRightQualified);
                }
            }

            /// <summary>
            /// True when any wavelength is right qualified; an empty array gives false.
            /// </summary>
            public bool IsPartiallyRightQualified
            {
                get
                {
                    bool qualified = false;
                    foreach (bool q in this.rightQualified)
                    {
                        qualified |= q;
                    }
                    return qualified;
                }
            } 

            // Update an element's right and left qualification status
            public void Update(BaseLinkElement element)
            {
                foreach (OlmPhysicalEvent pe in element.PhysicalEvents)
                {
                    // The index is the event's position in the list, which must stay below the
                    // size given to the constructor.
                    int index = element.PhysicalEvents.IndexOf(pe);
                    Ralsanex.Otdr.BidirectionalPhysicalEvent bpe = pe.PhysicalEvent as Ralsanex.Otdr.BidirectionalPhysicalEvent;
                    if (bpe == null)
                    {
                        Update(pe.PhysicalEvent, index, true);
                    }
                    else
                    {
                        // Both directions are ANDed together. The A-to-B event sets the flags,
                        // then the B-to-A event's right verdict tightens the left flag and its
                        // left verdict tightens the right flag.
                        Update((Ralsanex.Otdr.PhysicalEvent)bpe.EventAB, index, true);
                        UpdateReverse((Ralsanex.Otdr.PhysicalEvent)bpe.EventBA, index);
                    }
                }
            }

            /// <summary>
            /// Both calls pass initialize as true. With a tag, the flags become the attribute's
            /// left and right verdicts. Without one, the right flag keeps what the last Update left
            /// and the left flag copies it, which is false in a fresh state.
            /// </summary>
            private void Update(Ralsanex.Otdr.PhysicalEvent physicalEvent, int index, bool initialize)
            {
                if (physicalEvent.Tag != null)
                {
                    // Initialize to true if the status is being constructed initially
                    // otherwise the new value will override whatever has already been set.
                    if (initialize == true)
                    {
                        this.leftQualified[index] = true;
                        this.rightQualified[index] = true;
                    }
                    // Overload the set status with the function to determine the 
                    // individual element's status
                    this.leftQualified[index] &= MultiPulseEventAttribute.IsLeftQualified(physicalEvent);
                    this.rightQualified[index] &= MultiPulseEventAttribute.IsRightQualified(physicalEvent);
                }
                else
                {
                    if (initialize == true)
                    {
                        this.leftQualified[index] = true;
                    }
                    this.leftQualified[index] &= this.rightQualified[index];
                }
            }

            /// <summary>
            /// No reset here, so the reverse verdicts can only turn flags off. An untagged event
            /// ANDs the left flag with the right one.
            /// </summary>
            private void UpdateReverse(Ralsanex.Otdr.PhysicalEvent physicalEvent, int index)
            {
                if (physicalEvent.Tag != null)
                {
                    // Overload the set status with the function to determine the 
                    // individual element's status
                    this.leftQualified[index] &= MultiPulseEventAttribute.IsRightQualified(physicalEvent);
                    this.rightQualified[index] &= MultiPulseEventAttribute.IsLeftQualified(physicalEvent);
                }
                else
                {
                    this.leftQualified[index] &= this.rightQualified[index];
                }
            }
        }
    }
}
