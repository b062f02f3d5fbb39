/*
 * Finds the two extremities of the measured link span, tags them on the link elements and sets the
 * link length; it also handles the fibre-end element, test cord positions and the out-of-range
 * element. IdentifyEndOfFiberElement tags the element nearest the requested end of link with
 * Fiber. SetLinkSpanPositions then places LinkStart at the launch fibre length and LinkEnd at that
 * Fiber element's position minus the receive fibre length, both scaled by the IOR ratio. Both
 * extremities go through LocateAndTagLinkExtremity, which reuses an element already tagged,
 * matches a detected event, or inserts a Connector through InsertElementForLinkSpan and
 * InsertAndMeasureElement. These methods share the instance fields olmMeasurement,
 * allWavelengthsSinglePulseTraces, enforceLaunchPosition, forceTestCordInsertion and
 * positionEpsilon.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Olm.SignalProcessing
{
    public partial class OlmAnalysis
    {
        /// <summary>
        /// Identify the End of Link and the End of Fiber 
        /// and check if there are already related link elements identified.
        /// </summary>
        public void IdentifyEndOfFiberElement(LinkElementCollection linkElements, EndOfLinkCollection endOfLinks)
        {
            double eofPos;
            ValueAccuracy eofPosAcc;
            // The returned value is the position searched around; the out value eofPos is added to
            // each candidate's own matching tolerance below.
            double eofPosRequest = endOfLinks.GetEndOfLinkPosition(out eofPos, out eofPosAcc);
            // Fiber tags are cleared before the accuracy check, so an end of link whose accuracy
            // is not Normal leaves no element tagged Fiber.
            ClearStatus(linkElements, LinkElementStatus.Fiber, EventStatus.PEAK_POWER_TOO_LOW);

            if (eofPosAcc != ValueAccuracy.Normal) return;

            // The first bound is the distance to position zero, so an element must lie nearer the
            // request than the origin to be considered; with a request at 1200 only elements
            // within 1200 of it qualify.
            double minRequestDelta = Math.Abs(eofPosRequest);

            // search for the nearest event
            LinkElement groupFound = null;
            SubLinkElement subFound = null;
            foreach (LinkElement grpElt in linkElements)
            {
                double grpDelta = GetMinDistance(grpElt, eofPosRequest);
                // minRequestDelta follows the nearest element seen so far, in tolerance or not, so
                // a later element must beat it to be chosen; an earlier in-tolerance match stays
                // selected when a nearer one falls out of tolerance.
                if (minRequestDelta > grpDelta)
                {
                    minRequestDelta = grpDelta;
                    double positionTolerance = eofPos + MultiPulseEventMatching.GetPositionTolerance(grpElt);
                    if (minRequestDelta <= positionTolerance)
                    {
                        groupFound = grpElt;
                        // A better group match drops any sub match taken from an earlier group.
                        subFound = null;
                    }
                }

                foreach (SubLinkElement subElt in grpElt.SubLinkElements)
                {
                    // Subs lose their Fiber tag during the scan, so only the sub tagged after the
                    // loop keeps it.
                    subElt.Status &= ~LinkElementStatus.Fiber;
                    double subDelta = GetMinDistance(subElt, eofPosRequest);
                    // Subs use >= while groups use >, so a sub at the same distance as its group
                    // wins and the pair is retained as sub plus group.
                    if (minRequestDelta >= subDelta)
                    {
                        minRequestDelta = subDelta;
                        double positionTolerance = eofPos + MultiPulseEventMatching.GetPositionTolerance(subElt);
                        if (minRequestDelta <= positionTolerance)
                        {
                            subFound = subElt;
                            groupFound = grpElt;
                        }
                    }
                }
            }

            if (groupFound != null)
            {
                SetStatus(groupFound, LinkElementStatus.Fiber, EventStatus.PEAK_POWER_TOO_LOW);
                if (groupFound.SubLinkElements.Count > 0)
                {
                    // For a group with subs the last sub is tagged, replacing whichever sub
                    // matched in the loop.
                    subFound = groupFound.SubLinkElements[groupFound.SubLinkElements.Count - 1];
                }
                else
                {
                    // A group with no sub-elements is retyped by itself; a Splice at the fibre end
                    // becomes a Connector.
                    if (groupFound.Type == LinkElementType.Splice)
                    {
                        groupFound.Type = LinkElementType.Connector;
                    }
                }
            }

            if (subFound != null)
            {
                // The sub at the fibre end is tagged the same way as its group, and a Splice there
                // is retyped Connector.
                SetStatus(subFound, LinkElementStatus.Fiber, EventStatus.PEAK_POWER_TOO_LOW);
                if (subFound.Type == LinkElementType.Splice)
                {
                    subFound.Type = LinkElementType.Connector;
                }
            }
        }

        /// <summary>
        /// Returns the smallest distance from the position to the element or to any of its physical
        /// events; for an element at 1000 with events at 998 and 1003, position 1001 gives min(1,
        /// 3, 2) = 1.
        /// </summary>
        private double GetMinDistance(BaseLinkElement linkElement, double position)
        {
            double distance = Math.Abs(linkElement.Position - position);
            foreach (OlmPhysicalEvent physicalEvent in linkElement.PhysicalEvents)
            {
                distance = Math.Min(distance, Math.Abs(physicalEvent.PhysicalEvent.Position - position));
            }
            return distance;
        }

        /// <summary>
        /// Remove link end when fiber end is missing.
        /// </summary>
        internal static void RemoveLinkEnd(OlmMeasurement olmMeasurement)
        {
            // Only the first group tagged LinkEnd is handled, and within it only the first sub so
            // tagged.
            LinkElementCollection linkElements = olmMeasurement.LinkElements;
            LinkElement linkEnd = null;
            foreach (LinkElement linkElement in linkElements)
            {
                if ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                {
                    linkEnd = linkElement;
                    break;
                }
            }

            if (linkEnd != null)
            {
                if (linkEnd.SubLinkElements.Count > 0)
                {
                    SubLinkElement linkSubEnd = null;
                    foreach (SubLinkElement subElement in linkEnd.SubLinkElements)
                    {
                        if ((subElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                        {
                            linkSubEnd = subElement;
                            break;
                        }
                    }

                    // The Added flag on the first physical event marks an element inserted by the
                    // analysis (InsertElementForLinkSpan sets it); such a sub is removed, while a
                    // detected one only loses its LinkEnd tag and HasLaunchLevelProblem flags.
                    if ((linkSubEnd.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.Added) == EventStatus.Added)
                    {
                        RemoveSubLink(linkEnd, linkSubEnd);
                    }
                    else
                    {
                        linkSubEnd.Status &= ~LinkElementStatus.LinkEnd;
                        foreach (OlmPhysicalEvent olmProperty in linkSubEnd.PhysicalEvents)
                        {
                            olmProperty.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
                        }
                    }
                }
                else
                {
                    if ((linkEnd.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.Added) == EventStatus.Added)
                    {
                        // An inserted group is removed outright, the fibre sections are recomputed
                        // over the remaining elements, and linkEnd is nulled so the clearing below
                        // is skipped.
                        linkElements.Remove(linkEnd);
                        MultiWavelengthAnalysis.AdjustFiberSections(linkElements, olmMeasurement.SinglePulseTraces);
                        linkEnd = null;
                    }
                }

                // Reached for a detected group and for every group whose LinkEnd sub was handled
                // above, so the group's own LinkEnd tag goes too.
                if (linkEnd != null)
                {
                    // keep properly set
                    linkEnd.Status &= ~LinkElementStatus.LinkEnd;
                    foreach (OlmPhysicalEvent olmProperty in linkEnd.PhysicalEvents)
                    {
                        olmProperty.PhysicalEvent.Status &= ~EventStatus.HasLaunchLevelProblem;
                    }
                }
            }
        }

        /// <summary>
        /// Removing the first sub moves the group to the second sub's position, keeping the group
        /// at its first sub's position; this needs at least two subs.
        /// </summary>
        internal static void RemoveSubLink(LinkElement groupElement, SubLinkElement subElement)
        {
            if (groupElement.SubLinkElements.IndexOf(subElement) == 0)
            {
                // move position of the group
                groupElement.Position = groupElement.SubLinkElements[1].Position;
            }
            groupElement.SubLinkElements.Remove(subElement);

            // A group left with one sub is dissolved into a plain element; with subs a and b,
            // removing a sets the group to b's position, then b is removed too.
            if (groupElement.SubLinkElements.Count == 1)
            {
                // Remove the group
                groupElement.SubLinkElements.RemoveAt(0);
            }
        }

        /// <summary>
        /// Returns true when any physical event carries every bit of the given status; a null
        /// element gives false.
        /// </summary>
        internal static bool CheckPhysicalEventStatus(BaseLinkElement linkElement, EventStatus status)
        {
            if (linkElement == null) return false;

            foreach (OlmPhysicalEvent property in linkElement.PhysicalEvents)
            {
                if ((property.PhysicalEvent.Status & status) == status)
                    return true;
            }

            return false;
        }

        private void SetLinkSpanPositions(LinkElementCollection linkElements)
        {
            // Uses the user-to-default IOR ratio when scaling the expected lengths.
            SetLinkSpanPositions(linkElements, true);
        }

        internal void SetLinkSpanPositions(LinkElementCollection linkElements, bool useUserToDefaultIorRatio)
        {
            // An empty collection leaves every tag and the link length unchanged.
            if (linkElements.Count == 0)
            {
                return;
            }

            double iorRatio;
            if (useUserToDefaultIorRatio)
            {
                double defaultIor, userIor;
                iorRatio = GetUserToDefaultIorRatio(olmMeasurement, allWavelengthsSinglePulseTraces, out defaultIor, out userIor);
                // A NaN ratio falls back to 1, leaving the lengths unscaled.
                if (double.IsNaN(iorRatio))
                {
                    iorRatio = 1;
                }
            }
            else
            {
                iorRatio = 1;
            }

            LinkElement lastGroup = linkElements[linkElements.Count - 1];
            BaseLinkElement lastElement;
            if (lastGroup.SubLinkElements.Count > 0)
            {
                // Get the last sub element
                lastElement = lastGroup.SubLinkElements[lastGroup.SubLinkElements.Count - 1];
            }
            else
            {
                lastElement = lastGroup;
            }

            bool measuredEofRef = false;
            // The expected link start is the launch fibre length scaled by the IOR ratio; with
            // launch 500 and ratio 1.002 it is 501.
            double measuredEofPosition = OlmMeasurement.LaunchFiberLength * iorRatio;
            foreach (OlmPhysicalEvent physicalEvent in lastElement.PhysicalEvents)
            {
                // Checks that the trace reaches the launch fibre end: with launch end 500, an
                // event with CursorA 480 and tolerance 10 reaches only 490 and does not count.
                if (physicalEvent.PhysicalEvent.CursorA + physicalEvent.PositionTolerance >= measuredEofPosition)
                {
                    measuredEofRef = true;
                    break;
                }
            }

            if (!measuredEofRef)
            {
                // When the trace ends before the launch fibre end, the last element becomes both
                // start and end, and the link length is left as it was.
                lastElement.Status |= LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd;
                lastGroup.Status |= LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd;
                return;
            }

            // Should we allow positive tolerance for launch fiber length?
            // For the moment, we don't because we know that to connect the test cord to the reel, we
            // trim the end of the connector such that
            //   reel + launchPosition + testcord = requested length.
            // therefore the launchPosition is impossible to be too long, only too short.
            // However, trimming ends of launch fiber might become obsolete with connection on OptiReel for short links...

            bool equippedWithOpticalSwitch = olmMeasurement.OpticalSwitches.Count > 0
                && (IsShortLinkCloseEventsMeasurement(olmMeasurement) || IsFastShortLinkMeasurement(olmMeasurement))
                && olmMeasurement.LaunchFiberLength < 75 && olmMeasurement.EffectiveReceiveFiberLength < 75
                && (double.IsNaN(olmMeasurement.LoopLength) || olmMeasurement.LoopLength < 75)
                && lastElement.Position < 2500;

            bool isOlx = IsOlxMeasurement(olmMeasurement);
            // The launch fibre tolerance depends on its expected position, the switch setup and
            // whether the measurement is OLX.
            double launchFiberTolerance = GetConnexionFiberLengthTolerance(measuredEofPosition, equippedWithOpticalSwitch, isOlx);

            bool strictMatchForReflectance = true;

            if (enforceLaunchPosition)
            {
                // enforceLaunchPosition narrows the start window to 0.1 around the expected
                // position.
                launchFiberTolerance = 0.1;
            }

            if (olmMeasurement.OpticalSwitches.Count > 0)
            {
                strictMatchForReflectance = true;
            }

            // The start is located with no ambiguity length, no excluded element and no minimum
            // position; an element already tagged LinkStart is reused as is.
            LinkElementPair eofRef = LocateAndTagLinkExtremity(
                linkElements,
                measuredEofPosition,
                launchFiberTolerance,
                0,
                LinkElementStatus.LinkStart,
                null,
                strictMatchForReflectance,
                false,
                double.NaN);

            BaseLinkElement lastStartSmallSpan = null;
            // Groups are scanned from the end for an element tagged Fiber by
            // IdentifyEndOfFiberElement; a Fiber-tagged group stops the scan, while a Fiber-tagged
            // sub is recorded.
            for (int i = linkElements.Count - 1; i >= 0; i--)
            {
                LinkElement linkElement = linkElements[i];
                foreach (SubLinkElement subElement in linkElement.SubLinkElements)
                {
                    if ((subElement.Status & LinkElementStatus.Fiber) == LinkElementStatus.Fiber)
                    {
                        lastStartSmallSpan = subElement;
                        break;
                    }
                }
                if (lastStartSmallSpan == null && (linkElement.Status & LinkElementStatus.Fiber) == LinkElementStatus.Fiber)
                {
                    lastStartSmallSpan = linkElement;
                    break;
                }
            }

            // Without a Fiber element no link end is placed and the link length is not updated.
            if (lastStartSmallSpan == null)
            {
                return;
            }

            double measuredEffectiveReceiveFiberLength = olmMeasurement.EffectiveReceiveFiberLength * iorRatio;

            // The expected end is the fibre end minus the scaled receive fibre length: fibre end
            // 2100 and receive 100 at ratio 1 give 2000.
            double expectedEofPosition = lastStartSmallSpan.Position - measuredEffectiveReceiveFiberLength;
            double eofTolerance = MultiPulseEventMatching.GetPositionTolerance(lastStartSmallSpan);
            // The receive fibre tolerance is only added when no optical switch is present.
            if (olmMeasurement.OpticalSwitches.Count == 0)
            {
                eofTolerance += GetConnexionFiberLengthTolerance(measuredEffectiveReceiveFiberLength, equippedWithOpticalSwitch, isOlx);
            }

            // When the expected end, even with its tolerance, lies before the start minus its
            // tolerance, no end is tagged: start 500 with tolerance 5, fibre end 550, receive 100
            // and tolerance 3 give 453 < 495, so Fiber tags are cleared and the length becomes 550
            // - 500 = 50, clamped at 0.
            if (expectedEofPosition + eofTolerance < eofRef.LinkElement.Position - launchFiberTolerance)
            {
                ClearStatus(linkElements, LinkElementStatus.Fiber, EventStatus.PEAK_POWER_TOO_LOW);
                OlmMeasurement.LinkLength = Math.Max(0, lastStartSmallSpan.Position - eofRef.LinkElement.Position);
                OlmMeasurement.LinkLengthAccuracy = ValueAccuracy.Normal;
                return;
            }
            else
            {
                // Otherwise the expected end is kept from falling before the start.
                expectedEofPosition = Math.Max(expectedEofPosition, eofRef.LinkElement.Position);
            }

            double ambiguityLength = 0;
            BaseLinkElement excludedElement = null;

            // We can't tell for sure either this element is the start of the receive jumper,
            // or the start of the loop.
            bool ambiguousStartOfEofRefrence = equippedWithOpticalSwitch
                && OlmMeasurement.LaunchFiberLength > 0 && OlmMeasurement.EffectiveReceiveFiberLength > 0
                && lastStartSmallSpan.Position > OlmMeasurement.LaunchFiberLength + OlmMeasurement.EffectiveReceiveFiberLength + eofTolerance + launchFiberTolerance;

            // We don't expect launch fiber multipulse event to be removed if not detected!
            // So we know this one is either the beginning of the loop or of the jumper.
            // Or...
            // If the launchFiber section doesn't look empty (observed multiple pulse events), and we know
            // we didn't merge it with the first jumper pulse, it means it still exists somewhere! We should
            // exclude it from connection fiber line detection. (is it still used?)
            if (!ambiguousStartOfEofRefrence &&
                lastStartSmallSpan.Position > OlmMeasurement.LaunchFiberLength + eofTolerance + launchFiberTolerance)
            {
                // The start is compared through its group when it sits in one, so levels are read
                // from the group's events.
                BaseLinkElement eofRefOwner = eofRef.GroupElement ?? eofRef.LinkElement;
                foreach (OlmPhysicalEvent lastStartSpanProperty in lastStartSmallSpan.PhysicalEvents)
                {
                    // A fibre-end level more than 0.5 below the start level at the same
                    // wavelength, with no expected elements given, makes the end element
                    // ambiguous.
                    if (lastStartSpanProperty.PhysicalEvent.CurveLevel < eofRefOwner.PhysicalEvents.FindByWavelength(lastStartSpanProperty.Wavelength).PhysicalEvent.CurveLevel - 0.5)
                    {
                        if (olmMeasurement.ExpectedLinkElements == null || olmMeasurement.ExpectedLinkElements.Count == 0)
                        {
                            ambiguousStartOfEofRefrence = true;
                            break;
                        }
                    }
                }
            }

            double minAllowedPosition = double.NaN;
            if (ambiguousStartOfEofRefrence)
            {
                // An ambiguous case only accepts ends strictly past the start by positionEpsilon,
                // so start and end cannot share one element.
                minAllowedPosition = eofRef.LinkElement.Position + positionEpsilon;
            }

            if (!equippedWithOpticalSwitch)
            {
                if (OlmMeasurement.EffectiveReceiveFiberLength > 0)
                {
                    // A receive fibre over 40 with the fibre end beyond 1000 widens the end search
                    // window by 11, spread over the far side of the expected position.
                    if (OlmMeasurement.EffectiveReceiveFiberLength > 40 && lastStartSmallSpan.Position > 1000)
                    {
                        ambiguityLength = 11;
                    }

                    if (excludedElement != null)
                    {
                        throw new InvalidOperationException("Il faut une collection pour exclure A et FF");
                    }
                    // The Fiber element itself is kept out of the end search, so the receive
                    // fibre's far end is not taken as the link end.
                    excludedElement = lastStartSmallSpan;
                }
            }

            LinkElementPair eofSlnk = LocateAndTagLinkExtremity(
                linkElements,
                expectedEofPosition,
                eofTolerance,
                ambiguityLength,
                LinkElementStatus.LinkEnd, excludedElement, strictMatchForReflectance, false, minAllowedPosition);

            // The link length is the tagged end position minus the tagged start position.
            OlmMeasurement.LinkLength = eofSlnk.LinkElement.Position - eofRef.LinkElement.Position;
        }

        internal LinkElementPair LocateAndTagLinkExtremity(
            LinkElementCollection linkElements,
            double expectedPosition,
            double positionTolerance,
            double jumperAmbiguityLength,
            LinkElementStatus wichOne,
            BaseLinkElement excludedElement)
        {
            // Uses non-strict matching for reflectances and splices and no minimum position.
            return LocateAndTagLinkExtremity(linkElements, expectedPosition, positionTolerance, jumperAmbiguityLength, wichOne, excludedElement, false, false, double.NaN);
        }

        internal LinkElementPair LocateAndTagLinkExtremity(
            LinkElementCollection linkElements,
            double expectedPosition,
            double positionTolerance,
            double jumperAmbiguityLength,
            LinkElementStatus wichOne,
            BaseLinkElement excludedElement,
            bool useStrictPositionMatchingForReflectance,
            bool useStrictPositionMatchingForSplice,
            double minAllowedPosition)
        {
            // Check if an end element has already been tagged
            LinkElementPair elementPair = LinkElementCollectionTools.GetElementByStatus(linkElements, wichOne);
            // An element already tagged for this extremity is reused, only being retyped to Connector
            // unless it is Doubtful. This keeps manual or earlier choices.
            if (elementPair.LinkElement != null)
            {
                // An element already tagged for this extremity is returned without any new search.
                if (elementPair.LinkElement.Type != LinkElementType.Doubtful)
                {
                    elementPair.LinkElement.Type = LinkElementType.Connector;
                }
                return elementPair;
            }

            // The window is shifted by half the ambiguity length and widened by the same half,
            // covering expected - tolerance to expected + ambiguity + tolerance; expected 2000,
            // tolerance 5 and ambiguity 11 give centre 2005.5 and tolerance 10.5, so 1995 to 2016.
            double position = expectedPosition + jumperAmbiguityLength / 2;
            positionTolerance += jumperAmbiguityLength / 2;

            LinkElement foundGroup;
            SubLinkElement foundElement;
            OlmPhysicalEvent foundEvent = MultiPulseEventMatching.FindMatchingEvent(
                linkElements,
                position,
                positionTolerance,
                out foundGroup,
                out foundElement,
                excludedElement,
                useStrictPositionMatchingForReflectance,
                useStrictPositionMatchingForSplice,
                minAllowedPosition);

            // A group matched without a sub while the excluded element is a sub is treated as no
            // match.
            if (foundGroup == null
                || (BaseLinkElement.IsGroup(foundGroup) && foundElement == null && excludedElement != null && BaseLinkElement.IsSub(excludedElement)))
                
                {
                // Nothing was found :

                // special case : the A pulse used to jump did not have enough dynamic range
                // to detect the real link section single pulse event that follows it.
                // re-move A behind the link section single pulse event location
                BaseLinkElement unmatchableLinkSection = null;
                LinkElement correctEventGroupCandidate = null;
                // Walks the elements in order, remembering the last group seen, and takes the
                // first element past the search centre that IsGroup does not report as a group.
                foreach (BaseLinkElement element in linkElements.GetLinkElementsEnumerator())
                {
                    if (BaseLinkElement.IsGroup(element))
                    {
                        correctEventGroupCandidate = element as LinkElement;
                    }
                    else if (element.Position > position)
                    {
                        unmatchableLinkSection = element;
                        break;
                    }
                }

                // The candidate must not be tagged Fiber, excluded, before minAllowedPosition (a
                // NaN bound never rejects it) or of any type other than Splice.
                if (unmatchableLinkSection != null
                    && (unmatchableLinkSection.Status & LinkElementStatus.Fiber) == LinkElementStatus.None
                    && unmatchableLinkSection != excludedElement
                    && !(unmatchableLinkSection.Position < minAllowedPosition)
                    && unmatchableLinkSection.Type == LinkElementType.Splice)
                {
                    // check if the event being bigger
                    // then replace A in another event that is in the position
                    double shiftLength = double.NaN;
                    foreach (OlmPhysicalEvent physicalEvent in unmatchableLinkSection.PhysicalEvents)
                    {
                        MultiPulseEventAttribute eosAttributes = physicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                        if (eosAttributes != null && eosAttributes.DetectionTrace != null)
                        {
                            // The candidate may have been detected one pulse width late, so its
                            // events are checked against the search centre moved out by that pulse
                            // width.
                            shiftLength = eosAttributes.DetectionTrace.PulseWidth;
                            if (MultiPulseEventMatching.CheckEventPositionStrictMatch(physicalEvent, position + shiftLength, positionTolerance))
                            {
                                if (BaseLinkElement.IsSub(unmatchableLinkSection))
                                {
                                    // A matching sub is adopted together with the last group seen
                                    // before it.
                                    foundElement = unmatchableLinkSection as SubLinkElement;
                                    foundGroup = correctEventGroupCandidate;
                                    break;
                                }

                                foundGroup = unmatchableLinkSection as LinkElement;
                                break;
                            }
                        }
                    }

                    if (foundGroup != null)
                    {
                        // The group moves back by the pulse width but never before the search
                        // centre: group at 2010, pulse 10, centre 2005 give shiftFix 2010 -
                        // max(2005, 2000) = 5, so the group ends at 2005.
                        double shiftFix = foundGroup.Position - Math.Max(position, foundGroup.Position - shiftLength);
                        foundGroup.Position -= shiftFix;
                        foreach (OlmPhysicalEvent physicalEvent in unmatchableLinkSection.PhysicalEvents)
                        {
                            Event evt = physicalEvent.PhysicalEvent;
                            // Each event's position and CursorA move back by the full pulse width.
                            evt.Position -= shiftLength;
                            physicalEvent.PhysicalEvent.CursorA -= shiftLength;
                        }
                    }

                }
            }

            // forceTestCordInsertion discards any match so a new Connector is always inserted.
            if (forceTestCordInsertion) foundGroup = null;

            if (foundGroup == null)
            {
                // The inserted element sits at the unshifted expected position, not at the window
                // centre.
                elementPair = InsertElementForLinkSpan(linkElements, expectedPosition, LinkElementType.Connector, wichOne);
            }
            else
            {
                // Remark : trim to a single event - Measurements are not yet complete,
                // we don't know which event is the best link source...
                // and if we inserted an event, it positions are calculated anyway
                SetLinkElementSpanStatus(foundGroup, wichOne);
                if (foundGroup.Type != LinkElementType.Doubtful)
                {
                    foundGroup.Type = LinkElementType.Connector;
                }
                elementPair.LinkElement = foundGroup;
                elementPair.GroupElement = foundGroup;

                if (foundElement != null)
                {
                    if (foundElement.Type == LinkElementType.Splice)
                    {
                        // Link Elements/New element already exists! - repair!
                        foreach (SubLinkElement subElement in elementPair.GroupElement.SubLinkElements)
                        {
                            // This looks for a Connector-typed sibling within positionEpsilon of the
                            // Splice that matched, so that a duplicate at the same place isn't
                            // tagged a second time.
                            if (Math.Abs(subElement.Position - foundElement.Position) < positionEpsilon && subElement.Type == LinkElementType.Connector)
                            {
                                // Of several Connector siblings within positionEpsilon of the
                                // Splice, the last one found is kept.
                                foundElement = subElement;
                            }
                        }
                    }

                    SetLinkElementSpanStatus(foundElement, wichOne);
                    // When the start already sits in this group, CheckLinkStartAndEndOrder may
                    // return another sub, which then becomes the end.
                    if ((foundGroup.Status & LinkElementStatus.LinkStart) != 0 && wichOne == LinkElementStatus.LinkEnd)
                    {
                        SubLinkElement orderFix = CheckLinkStartAndEndOrder(foundElement, foundGroup, LinkElementStatus.LinkEnd);
                        if (orderFix != null)
                        {
                            foundElement = orderFix;
                        }
                    }
                    if (foundElement.Type != LinkElementType.Doubtful)
                    {
                        foundElement.Type = LinkElementType.Connector;
                    }
                    // The returned pair names the sub as LinkElement while GroupElement stays on
                    // the group.
                    elementPair.LinkElement = foundElement;
                }
            }

            return elementPair;
        }

        private void ForceTestCordPositions()
        {
            LinkElementCollection linkElements = olmMeasurement.LinkElements;

            // After results have been cleaned of possibly duplicated events, calibration cords are ended with a
            // rather sharp reflectance where our algorithm currently places the end of the launch fiber,
            // we try to detect connection cord lengths close to the power off position.
            LinkElementPair elementPair = LinkElementCollectionTools.GetFiberEndElement(linkElements);
            if (elementPair.LinkElement == null)
            {
                return;
            }

            double positionTolerance = GetEndOfFiberPositionTolerance(linkElements);
            // The start is moved to exactly the launch fibre length, unscaled by IOR, when that
            // length lies before the fibre end plus tolerance.
            if (olmMeasurement.LaunchFiberLength > 0 &&
                olmMeasurement.LaunchFiberLength < elementPair.LinkElement.Position + positionTolerance)
            {
                LinkElementPair eofRef = LinkElementCollectionTools.GetLinkStartElement(linkElements);
                ForceLinkElementPosition(eofRef, olmMeasurement.LaunchFiberLength, linkElements);
            }

            // The end is placed the receive fibre length before the fibre end (fibre end 1000 and
            // receive 50 give 950), but only when launch plus receive fits before the fibre end
            // plus tolerance.
            if (olmMeasurement.EffectiveReceiveFiberLength > 0 &&
                olmMeasurement.LaunchFiberLength + olmMeasurement.EffectiveReceiveFiberLength < elementPair.LinkElement.Position + positionTolerance)
            {
                LinkElementPair elementPairStart = LinkElementCollectionTools.GetLinkEndElement(linkElements);
                if (elementPairStart.LinkElement != null && elementPair.LinkElement != null)
                {
                    ForceLinkElementPosition(
                        elementPairStart,
                        elementPair.LinkElement.Position - olmMeasurement.EffectiveReceiveFiberLength,
                        linkElements);
                }
            }
        }

        private void ForceLinkElementPosition(LinkElementPair element, double newPosition, LinkElementCollection linkElements)
        {
            if (element.LinkElement == null)
            {
                return;
            }

            // A NaN current or new position leaves the element untouched.
            double length = newPosition - element.Position;
            if (double.IsNaN(length))
            {
                return;
            }

            element.LinkElement.Position = newPosition;

            LinkElementPair previousElement = element.GetPreviousElement(linkElements);
            if (previousElement.LinkElement != null)
            {
                // The section lengths before and after are recomputed from the pair positions once
                // the element has moved.
                double previousLength = element.Position - previousElement.Position;

                if (element.LinkElement.PreviousFiberSection != null)
                {
                    element.LinkElement.PreviousFiberSection.Length = previousLength;
                }

                if (element.IsFirstSubOfAGroup)
                {
                    // Need to move the parent element too
                    element.GroupElement.Position = newPosition;
                    if (element.GroupElement.PreviousFiberSection != null)
                    {
                        element.GroupElement.PreviousFiberSection.Length = previousLength;
                    }
                }
            }

            LinkElementPair nextElement = element.GetNextElement(linkElements);
            if (nextElement.LinkElement != null)
            {
                double nextLength = nextElement.Position - element.Position;

                if (nextElement.LinkElement.PreviousFiberSection != null)
                {
                    nextElement.LinkElement.PreviousFiberSection.Length = nextLength;
                }

                // When the next element is a group's first sub, its group's preceding section
                // takes the same length.
                if (nextElement.IsFirstSubOfAGroup && nextElement.GroupElement.PreviousFiberSection != null)
                {
                    nextElement.GroupElement.PreviousFiberSection.Length = nextLength;
                }
            }
        }

        internal LinkElementPair InsertElementForLinkSpan(LinkElementCollection linkElements, double position, LinkElementType type, LinkElementStatus status)
        {
            // Without cached all-wavelength traces, the measurement's traces are filtered for the
            // final analysis.
            SinglePulseTraceCollection allSinglePulseTraces = allWavelengthsSinglePulseTraces;
            if (allSinglePulseTraces == null)
            {
                allSinglePulseTraces = FilterFinalAnalysisSinglePulseTraces(olmMeasurement.SinglePulseTraces);
            }

            LinkElementPair elementpair = InsertAndMeasureElement(linkElements, position, type, status, allSinglePulseTraces, true);
            // Events of the inserted element are flagged Added, which RemoveLinkEnd relies on to
            // remove it later.
            SetLinkElementSpanStatus(elementpair, status, EventStatus.Added);
            
            return elementpair;
        }

        internal static LinkElement InsertAndMeasureElement(
            LinkElementCollection linkElements, double position, LinkElementType type, LinkElementStatus status,
            SinglePulseTraceCollection singlePulseTraces)
        {
            // Uses a fresh analysis object with no measurement assigned and grouping disabled, and
            // returns the inserted element as a LinkElement.
            OlmAnalysis analysis = new OlmAnalysis();
            BaseLinkElement linkElementBase = analysis.InsertAndMeasureElement(linkElements, position, type, status, singlePulseTraces, false).LinkElement;
            return (LinkElement)linkElementBase;
        }

        internal LinkElementPair InsertAndMeasureElement(
            LinkElementCollection linkElements, double position, LinkElementType type, LinkElementStatus status,
            SinglePulseTraceCollection singlePulseTraces, bool allowGrouping)
        {
            LinkElement linkElement = new LinkElement();
            linkElement.Position = position;
            linkElement.Status = status;
            linkElement.Type = type;
            // The new element keeps the given position, status and type through insertion and
            // measurement.
            return this.InsertAndMeasureElement(linkElements, linkElement, singlePulseTraces, allowGrouping);
        }

        public static BaseLinkElement Debug_InsertAndMeasureElement(OlmMeasurement olmMeasurement, LinkElement linkElement)
        {
            // Goes through the IOR-adjusting overload and marks the result AddedByUser.
            LinkElementPair elementpair = InsertAndMeasureElement(olmMeasurement.LinkElements, linkElement, olmMeasurement, true);
            SetStatus(elementpair, LinkElementStatus.AddedByUser);

            return elementpair.LinkElement;
        }

        public static BaseLinkElement UpdateMeasureForInsertedElement(OlmMeasurement olmMeasurement, LinkElement linkElement, bool allowGrouping)
        {
            LinkElementPair elementpair = OlmAnalysis.InsertAndMeasureElement(olmMeasurement.LinkElements, linkElement, olmMeasurement, allowGrouping);
            // Result cleanup runs on the whole collection right after the insertion.
            CleanFinalResults(olmMeasurement.LinkElements, false);
            return elementpair.LinkElement;
        }


        internal LinkElementPair InsertAndMeasureElement(
            LinkElementCollection linkElements, LinkElement linkElement,
            SinglePulseTraceCollection singlePulseTraces, bool allowGrouping)
        {
            LinkElementPair linkElementPair = new LinkElementPair();
            // Finds the first element after the new position, tracking the last group seen;
            // linkElements[0] is never chosen, so nothing is placed ahead of the first group.
            foreach (BaseLinkElement baseLinkElement in linkElements.GetLinkElementsEnumerator())
            {
                if (BaseLinkElement.IsGroup(baseLinkElement))
                {
                    linkElementPair.GroupElement = baseLinkElement as LinkElement;
                    if (baseLinkElement.Position > linkElement.Position && baseLinkElement != linkElements[0])
                    {
                        linkElementPair.LinkElement = baseLinkElement;
                        break;
                    }
                }
                else if (baseLinkElement.Position > linkElement.Position && baseLinkElement != linkElements[0])
                {
                    linkElementPair.LinkElement = baseLinkElement;
                    break;
                }
            }

            BaseLinkElement linkElementBase = linkElement;
            if (linkElementPair.LinkElement != null && BaseLinkElement.IsSub(linkElementPair.LinkElement))
            {
                // Insert in a group
                linkElementBase = new SubLinkElement(linkElement);
                // A new element whose successor is a sub becomes a SubLinkElement copy inserted
                // just before it in the same group; the pair then points at the copy.
                int index = linkElementPair.GroupElement.SubLinkElements.IndexOf((SubLinkElement)linkElementPair.LinkElement);

                linkElementPair.GroupElement.SubLinkElements.Insert(index, (SubLinkElement)linkElementBase);
                linkElementPair.LinkElement = linkElementPair.GroupElement.SubLinkElements[index];
            }
            else
            {
                // Insert
                LinkElement linkElementGroup = linkElementPair.LinkElement as LinkElement;
                if (linkElementGroup == null)
                {
                    // With no successor the element is appended; otherwise it goes before the
                    // successor group: groups at 0, 500 and 1000 with a new element at 700 give
                    // index 2.
                    linkElements.Add(linkElement);
                }
                else
                {
                    linkElements.Insert(linkElements.IndexOf(linkElementGroup), linkElement);
                }
            }

            MultiWavelengthAnalysis multiWavelengthAnalysis = new MultiWavelengthAnalysis();
            multiWavelengthAnalysis.OlmMeasurement = olmMeasurement;
            // The inserted element, or its sub copy, is measured on the traces, and the measuring
            // step returns the final pair.
            return multiWavelengthAnalysis.MeasureUndetectedPhysicalEventInElement(linkElements, linkElementBase, singlePulseTraces, allowGrouping);
        }

        internal static LinkElementPair InsertAndMeasureElement(
            LinkElementCollection linkElements, LinkElement linkElement, OlmMeasurement olmMeasurement,
            bool allowGrouping)
        {
            // Apply IOR ratio for analysis
            double defaultIor, userIor;
            double iorRatio = GetUserToDefaultIorRatio(olmMeasurement, olmMeasurement.SinglePulseTraces, out defaultIor, out userIor);
            if (!double.IsNaN(iorRatio))
            {
                // The collection and the new element are converted from the default IOR to the
                // user IOR before measuring when the ratio is known.
                MultiWavelengthAnalysis.ApplyReferenceIor(linkElements, userIor, defaultIor);
                MultiWavelengthAnalysis.ApplyReferenceIor(linkElement, userIor, defaultIor);
            }

            OlmAnalysis olmAnalysis = new OlmAnalysis();
            olmAnalysis.OlmMeasurement = olmMeasurement;
            LinkElementPair linkElementPair = olmAnalysis.InsertAndMeasureElement(
                linkElements,
                linkElement,
                olmMeasurement.SinglePulseTraces,
                allowGrouping);

            // Restore IOR
            if (!double.IsNaN(iorRatio))
            {
                // Only the collection is converted back; the new element is reached through it
                // once inserted.
                MultiWavelengthAnalysis.ApplyReferenceIor(linkElements, defaultIor, userIor);
            }

            return linkElementPair;
        }

        private void InsertOutOfRangeElement(LinkElementCollection linkElements, EndOfLinkCollection endOfLinks)
        {
            // So we have to add the eor element.
            // It has no correct position, but I hope we can forge one from the end of link software position request.
            SinglePulseTrace trace = null;
            // The Eor element is placed at the end-of-acquisition position from the end-of-link
            // data, and the out trace is the one kept for it.
            double endOfAcqPos = endOfLinks.GetEndOfRbsPosition(out trace);

            // Status 0 gives no link span tag; InsertElementForLinkSpan still flags its events
            // Added.
            LinkElementPair eor = InsertElementForLinkSpan(linkElements,
                endOfAcqPos,
                LinkElementType.Eor,
                0);

            foreach (OlmPhysicalEvent property in eor.LinkElement.PhysicalEvents)
            {
                // There's no physical event here... we didn't really compute something (not even the saturation level)...
                property.PhysicalEvent.ClearLoss();

                // In fact, we have to store in the property the trace kept unchanged when we didn't know whether this position was End
                // of Acquisition or not. (Some wavelengths don't see it).
                if (trace != null && trace.Wavelength == property.Wavelength)
                {
                    // due to bad design of OlmEvent/MultiPulseEventAttribute/LinkElementAttribute/etc, the EOR trace is stored in this weird place...
                    MultiPulseEventAttribute attributes = property.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    // The trace is stored only on the event of its own wavelength, and only when
                    // that event carries MultiPulseEventAttribute data.
                    if (attributes != null)
                    {
                        attributes.DetectionTrace = trace;
                    }
                }
            }
        }

        internal int SetOutOfRangePosition(LinkElementCollection linkElements, EndOfLinkCollection endOfLinks)
        {
            try
            {
                // Returns 1 on success and -1 when any exception escapes, so callers get a code
                // rather than an exception.
                SetOutOfRangePositions(linkElements, endOfLinks);
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        protected void SetOutOfRangePositions(LinkElementCollection linkElements, EndOfLinkCollection endOfLinks)
        {
            bool worksAtEnd;
            double endOfSignal = endOfLinks.GetEndOfSignalPosition(out worksAtEnd);
            double endOfAcqPos = endOfLinks.GetEndOfRbsPosition();
            // The Eor element is only inserted when the end of signal works and the
            // end-of-acquisition position is a number.
            if (!worksAtEnd || double.IsNaN(endOfAcqPos))
            {
                return;
            }

            InsertOutOfRangeElement(linkElements, endOfLinks);
        }

        internal static bool CompareWavelength(double wavelength1, double wavelength2)
        {
            // Wavelengths are equal when they differ by strictly less than wavelengthEpsilon.
            return Math.Abs(wavelength1 - wavelength2) < wavelengthEpsilon;
        }

        internal static bool CompareWavelength(OlmPhysicalEvent olmEvent, double wavelength)
        {
            // Same comparison using the event's own wavelength.
            return Math.Abs(olmEvent.Wavelength - wavelength) < wavelengthEpsilon;
        }
    }
}
