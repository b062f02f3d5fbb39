/*
 * Finds the optical switches in an OLM link element list, marks them as Switch elements, and can
 * move the link start onto the last switch found. FindSwitches is the entry point. It first checks
 * the launch section loss against a threshold built from the configured switch losses. It then
 * runs one of two searches. One matches measured switch positions against a flattened element list
 * and inserts, by measuring the traces, any switch that found no match. The other, for a single
 * switch without a position, slides a window along the link to find the section whose loss best
 * fits the switch. Either way, events inside a switch's internal fiber are then hidden and merged
 * into it. FindSwitches stores linkStart, the loss threshold and the first switch position in
 * fields that the loss search reads, so the searches depend on it running first.
 */
#region Using Directives
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using System;
using System.Collections.Generic;
#endregion

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Holds the settings and working state for a switch search. elementsToDelete is only ever
    /// added to, so entries queued in one call remain for later calls on the same instance.
    /// </summary>
    class OlmSwitchDetection
    {
        /// <summary>
        /// Upper bound on switch position. Matched elements at or beyond it are refused, and the
        /// loss search stops there, or 4 short of it inside a group. If the last measured switch
        /// lies beyond it, FindSwitches throws.
        /// </summary>
        double maximumSwitchPosition = 26.0;
        /// <summary>
        /// When true, FindSwitches rejects the measurement if the launch section loss is below
        /// switchMinLossThreshold. The loss search forces it back to true.
        /// </summary>
        bool isSwitchLossIncludedInLaunch = true;
        /// <summary>
        /// When true, ForceElementGrouping queues the members of each switch section for deletion,
        /// besides hiding them. The loss search forces it back to true.
        /// </summary>
        bool deleteInternalSwitchEvents = true;
        bool setSwitchAsLinkStart = true;
        /// <summary>
        /// Traces passed to InsertAndMeasureElement when a switch with a known position found no
        /// matching element and has to be measured.
        /// </summary>
        SinglePulseTraceCollection multiWavelengthSinglePulseTraces = null;
        OlmMeasurement olmMeasurement = null;
        /// <summary>
        /// Read only when switches must be inserted. Its count and the filtered subsets decide
        /// whether insertion is possible and how wide the new switch's position tolerance becomes.
        /// </summary>
        SinglePulseTraceCollection singlePulseTraces = null;
        /// <summary>
        /// Link start found by FindSwitches. The loss search stops when it reaches this element,
        /// unless the element is a group.
        /// </summary>
        LinkElementPair linkStart;
        /// <summary>
        /// Elements waiting to be merged into their predecessor. ForceElementGrouping fills this
        /// queue and DeleteFlaggedElements consumes it, matching entries by position.
        /// </summary>
        LinkElementCollection elementsToDelete = new LinkElementCollection();
        /// <summary>
        /// Elements with any of these status flags are never hidden, queued or merged away by this
        /// class.
        /// </summary>
        LinkElementStatus undeletableStatus = LinkElementStatus.LinkStart | LinkElementStatus.Switch | LinkElementStatus.OtdrConnectorFail | LinkElementStatus.EndOfFiber | LinkElementStatus.None;
        /// <summary>
        /// Minimum loss a switch section must show: the larger of 0.95 and the total configured
        /// switch loss minus 1.0.
        /// </summary>
        double switchMinLossThreshold;
        /// <summary>
        /// Measured position of the first switch. When it is NaN, the loss search leaves sub
        /// element positions unchanged.
        /// </summary>
        double switchPosition;

        /// <summary>
        /// Must be set before FindSwitches runs. The position search replaces its LinkElements with
        /// the flattened collection.
        /// </summary>
        internal OlmMeasurement OlmMeasurement
        {
            get { return this.olmMeasurement; }
            set { this.olmMeasurement = value; }
        }

        /// <summary>
        /// Must be non-null when a switch with a known position goes unmatched, because its Count
        /// is read before any insertion.
        /// </summary>
        internal SinglePulseTraceCollection SinglePulseTraces
        {
            get { return singlePulseTraces; }
            set { singlePulseTraces = value; }
        }

        internal SinglePulseTraceCollection MultiWavelengthSinglePulseTraces
        {
            get { return this.multiWavelengthSinglePulseTraces; }
            set { this.multiWavelengthSinglePulseTraces = value; }
        }

        internal double MaximumSwitchPosition
        {
            get { return maximumSwitchPosition; }
            set { maximumSwitchPosition = value; }
        }

        internal bool IsSwitchLossIncludedInLaunch
        {
            get { return isSwitchLossIncludedInLaunch; }
            set { isSwitchLossIncludedInLaunch = value; }
        }

        internal bool DeleteInternalSwitchEvents
        {
            get { return deleteInternalSwitchEvents; }
            set { deleteInternalSwitchEvents = value; }
        }

        /// <summary>
        /// For OLM only, set the switch as the link start. ORL measurement ignores this flag when measuring single segments
        /// </summary>
        internal bool SetSwitchAsLinkStart
        {
            get { return setSwitchAsLinkStart; }
            set { setSwitchAsLinkStart = value; }
        }

        /// <summary>
        /// Returns false when there are no elements, no link start, too little launch loss for the
        /// switch, or no Switch element after the search. Returns true when no switches are
        /// configured or a switch element exists. Throws for the switch position layouts refused
        /// below.
        /// </summary>
        internal bool FindSwitches()
        {
            if (this.olmMeasurement == null || this.olmMeasurement.LinkElements.Count == 0)
                return false;

            LinkElementCollection linkElements = this.olmMeasurement.LinkElements;
            OpticalSwitchCollection opticalSwitches = this.olmMeasurement.OpticalSwitches;
            // Having no configured switches is not a failure: the elements are left as they are.
            if (opticalSwitches.Count < 1)
                return true;

            linkStart = LinkElementCollectionTools.GetLinkStartElement(linkElements);
            if (linkStart.LinkElement == null)
                return false;

            // Example: switches of 1.5 and 2.0 total 3.5, giving a threshold of 2.5. A single 1.2
            // switch gives 0.2, so the 0.95 floor applies.
            double totalSwitchLoss = 0.0;
            foreach (OpticalSwitch switchItem in opticalSwitches)
                totalSwitchLoss += switchItem.Loss;

            switchMinLossThreshold = DspTools.Max(0.95, totalSwitchLoss - 1.0);

            switchPosition = olmMeasurement.OpticalSwitches[0].MeasuredPosition;
            // Loss from the first element to the link start group element, the stretch where the
            // switch sits when its loss is counted in the launch.
            double minimumSectionLoss = GetMinimumSectionLoss(linkElements[0], linkStart.GroupElement);
            // A NaN section loss, as returned when the first element lies after the link start,
            // fails this comparison, so the search goes on.
            if (isSwitchLossIncludedInLaunch && minimumSectionLoss < switchMinLossThreshold)
            {
                double minSwitchDistanceToLaunch = this.olmMeasurement.TestCordLengthLimits.MinimumLaunch;
                OlmDiagnosis.AddLinkReportToElement(linkStart, new Ralsanex.Olm.LinkReports.SwitchNotFoundLinkReport(false, minSwitchDistanceToLaunch));
                return false;
            }

            // If every switch has a measured position, the position search runs. A missing first
            // position selects the loss search, and a missing later one throws inside
            // ArePositionsValid.
            bool arePositionsValid = ArePositionsValid();
            bool status = true;

            if (arePositionsValid)
            {
                // Only the last configured switch is compared with the limit.
                if (opticalSwitches[opticalSwitches.Count - 1].MeasuredPosition > maximumSwitchPosition)
                    throw new Exception("Last switch position cannot be identified after the maximum switch position");

                status = IdentifySwitchesWithPositions();
            }
            else
            {
                // The loss search reads only OpticalSwitches[0], so more than one switch without
                // positions is refused.
                if (opticalSwitches.Count > 1)
                    throw new Exception("Switch identification from loss not intended for multiple switches yet");

                IdentifySwitchesWithLosses();
                // These fields keep their new values, so later calls on this instance also delete
                // internal events and apply the launch loss check.
                this.deleteInternalSwitchEvents = true;
                this.isSwitchLossIncludedInLaunch = true;     //Settings this flag to true will split the group where it is.
            }

            // Reflectance is recomputed for every top-level element after the search has retyped
            // and regrouped them.
            foreach (LinkElement linkElement in olmMeasurement.LinkElements)
                LinkElementCharacterization.UpdateLinkElementReflectance(linkElement);

            // If a switch is found, set it as the linkStart element.
            BaseLinkElement lastSwitchElement = GetLastSwitchElement();
            // Also returns false when a search ran but left no element typed Switch.
            if (lastSwitchElement == null)
                return false;

            if (setSwitchAsLinkStart)
            {
                // This local shadows the linkStart field. It is looked up again because the
                // position search may have replaced LinkElements.
                LinkElementPair linkStart = LinkElementCollectionTools.GetLinkStartElement(olmMeasurement.LinkElements);
                // The switch takes over only when the current start is at or before it. A start
                // already downstream of the switch is kept.
                if (linkStart.LinkElement.Position <= lastSwitchElement.Position)
                {
                    if (linkStart.IsGroup)
                        OlmAnalysis.ClearLinkSpanStatus(linkStart.GroupElement, LinkElementStatus.LinkStart);
                    OlmAnalysis.ClearLinkSpanStatus(linkStart.LinkElement, LinkElementStatus.LinkStart);
                    // LinkStart is cleared from the old group and its element before being set on
                    // the switch, so the old start no longer carries it.
                    OlmAnalysis.SetLinkElementSpanStatus(lastSwitchElement, LinkElementStatus.LinkStart);

                    // Set the Groups as start of fiber
                    linkStart = LinkElementCollectionTools.GetLinkStartElement(olmMeasurement.LinkElements);
                    // The start is looked up again after the status moved. If the switch sits
                    // inside a group, that group is also marked as start.
                    if (linkStart.IsGroup)
                        OlmAnalysis.SetLinkElementSpanStatus(linkStart.GroupElement, LinkElementStatus.LinkStart);
                }
            }
            return true;
        }

        /// <summary>
        /// Matches each configured switch position against a flattened element list and types each
        /// accepted match as Switch. Unmatched switches are measured and inserted. Internal events
        /// are then grouped and the list is stored back on the measurement. Returns false only when
        /// some switches stayed unmatched and no usable traces existed to insert them.
        /// </summary>
        bool IdentifySwitchesWithPositions()
        {
            bool status = true;
            // Matching and insertion work on this flattened collection, which becomes the
            // measurement's LinkElements at the end.
            LinkElementCollection flatLinkElements = LinkElementCollectionTools.BuildFlatenedLinkElementCollection(olmMeasurement, true);

            OlmPhysicalEventCollection switchEventsToMatch = new OlmPhysicalEventCollection();
            LinkElementCollection matchedSwitchElements = new LinkElementCollection();
            foreach (OpticalSwitch opticalSwitch in olmMeasurement.OpticalSwitches)
            {
                // Each switch becomes a zero-width splice event at its measured position, the form
                // the event matcher compares against.
                PhysicalEvent physicalEvent = new PhysicalEvent
                {
                    Position = opticalSwitch.MeasuredPosition,
                    CursorA = opticalSwitch.MeasuredPosition,
                    CursorB = opticalSwitch.MeasuredPosition,
                    Type = Ralsanex.Otdr.EventType.Splice
                };
                // The wide tolerance lets a switch match an element well away from its configured
                // position.
                OlmPhysicalEvent matchedEvent = new OlmPhysicalEvent()
                {
                    PositionTolerance = 5,      //5km tolerance...
                    PhysicalEvent = physicalEvent
                };
                switchEventsToMatch.Add(matchedEvent);
            }

            MultiPulseEventMatching eventMatcher = new MultiPulseEventMatching();

            // Identify switch event within flatLinkElements
            LinkElementCollection eventsIdentified = eventMatcher.IdentifyMatchingElements(flatLinkElements, switchEventsToMatch);

            OlmPhysicalEventCollection missingSwitchEvents = new OlmPhysicalEventCollection();
            // The matcher's result is read in step with switchEventsToMatch: entry i is the
            // element found for switch i, or null.
            for (int i = 0; i < eventsIdentified.Count; i++)
            {
                OlmPhysicalEvent opticalEvent = switchEventsToMatch[i];
                LinkElement closestLinkElement = eventsIdentified[i];
                // A match is refused when it lies at or beyond maximumSwitchPosition or is the
                // OTDR connector. Those switches go to the missing list instead.
                if (closestLinkElement != null && closestLinkElement.Position < maximumSwitchPosition && !OlmAnalysis.IsOtdrConnector(closestLinkElement))
                {
                    // The link element is the closest unidentified link element within the allowed tolerance.  Update it
                    closestLinkElement.Type = LinkElementType.Switch;
                    matchedSwitchElements.Add(closestLinkElement);
                    continue;
                }
                missingSwitchEvents.Add(opticalEvent);
            }
            if (missingSwitchEvents.Count > 0)
            {
                // we have switch events that cannot be matched.  Add them via reprocessing.
                // Adding via reprocessing requrires at least some main (or extra) MP data.
                if (singlePulseTraces.Count > 0 && OlmAnalysis.FilterFinalAnalysisSinglePulseTraces(singlePulseTraces).Count > 0)
                {
                    // Each missing switch is inserted as a new Switch element and measured on the
                    // multi-wavelength traces. Its position tolerance and the attenuation links
                    // with the nearer neighbour are then adjusted.
                    foreach (OlmPhysicalEvent missingSwitchEvent in missingSwitchEvents)
                    {
                        LinkElement linkElementToAdd = new LinkElement() { Type = LinkElementType.Switch };
                        linkElementToAdd.Position = Math.Max(0.1, missingSwitchEvent.PhysicalEvent.Position);      //Avoid *NAN*
                        OlmAnalysis olmAnalysis = new OlmAnalysis() { OlmMeasurement = olmMeasurement };
                        // The measured element is looked up in flatLinkElements below, so it is
                        // expected to have been placed there by this call.
                        LinkElement identifiedLinkElement = olmAnalysis.InsertAndMeasureElement(flatLinkElements, linkElementToAdd, multiWavelengthSinglePulseTraces, false).LinkElement as LinkElement;
                        matchedSwitchElements.Add(identifiedLinkElement);

                        double pulseToSwitchDistance = double.NaN;
                        int switchIndex = 0;
                        // Finds the 1-based number of this switch by reference comparison. It
                        // stays 0 when not found, which skips the trace-based tolerance.
                        for (int jj = 0; jj < switchEventsToMatch.Count; jj++)
                        {
                            if (missingSwitchEvent == switchEventsToMatch[jj])
                            {
                                switchIndex = jj + 1;
                                break;
                            }
                        }

                        if (singlePulseTraces.Count > 0 && switchIndex > 0 && OlmAnalysis.FilterSwitchDetectionSinglePulseTraces(singlePulseTraces, switchIndex).Count > 0)
                        {
                            // Single Pulse traces were used for switch detection adjust cursor values for used single pulse
                            SinglePulseTraceCollection switchDetectionTraces = OlmAnalysis.FilterSwitchDetectionSinglePulseTraces(singlePulseTraces, switchIndex);
                            // The tolerance becomes twice the widest pulse among the switch
                            // detection traces; for example, pulse widths 0.3 and 0.5 give 1.0.
                            pulseToSwitchDistance = 0.0;
                            foreach (SinglePulseTrace singlePulseTrace in switchDetectionTraces)
                            {
                                pulseToSwitchDistance = Math.Max(pulseToSwitchDistance, singlePulseTrace.PulseWidth * 2);
                            }                            
                        }
                        // Re evaluate the position based on the following and previous elements location
                        if (double.IsNaN(pulseToSwitchDistance))
                            pulseToSwitchDistance = 1.0;        //Due to pulse width and results. + 300m = 1.5km

                        // Tolerances only grow: a physical event whose tolerance already exceeds
                        // the pulse distance keeps its own value.
                        foreach (OlmPhysicalEvent pe in identifiedLinkElement.PhysicalEvents)
                            pe.PositionTolerance = Math.Max(pulseToSwitchDistance, pe.PositionTolerance);

                        int indexOfSwitch = flatLinkElements.IndexOf(identifiedLinkElement);

                        // Reading indexOfSwitch - 1 requires the inserted switch to have an
                        // element before it in the flattened list.
                        double distanceToCurrentElement = identifiedLinkElement.Position - flatLinkElements[indexOfSwitch - 1].Position;
                        double distanceToNextElement = double.NaN;
                        // When the switch is the last element, the next distance stays NaN.
                        // Because NaN compares false, the previous-element branch is then taken.
                        if (flatLinkElements.Count - 1 >= indexOfSwitch + 1)
                            distanceToNextElement = flatLinkElements[indexOfSwitch + 1].Position - identifiedLinkElement.Position;

                        // The switch is tied to the nearer neighbour. Example: switch at 2.0,
                        // previous element at 1.2 and next at 2.3 give 0.3 < 0.8, so the links
                        // toward the next element are cut.
                        if (distanceToNextElement < distanceToCurrentElement)
                        {
                            // The new switch is close to the next element.  Re-Assign downstream and upstream AWs
                            foreach (OlmPhysicalEvent pe in identifiedLinkElement.PhysicalEvents)
                            {
                                // Remove LSA from current AW
                                MultiPulseEventAttribute multiPulseUpstream = pe.PhysicalEvent.Tag as MultiPulseEventAttribute;
                                // Removes the LSA from the section after the switch. The next
                                // element's preceding section is replaced below so that it carries
                                // none either.
                                multiPulseUpstream.NextRbs.Lsa = null;
                                // Update the AS in next AW accordingly
                                double wavelength = pe.Wavelength;
                                LinkElement nextLinkElement = flatLinkElements[indexOfSwitch + 1];
                                OlmPhysicalEvent nextMultiPulseEvent = nextLinkElement.PhysicalEvents.FindByWavelength(wavelength);
                                if (nextMultiPulseEvent != null)
                                {
                                    MultiPulseEventAttribute multiPulse = nextMultiPulseEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                                    if (multiPulse.PreviousRbs != null && multiPulse.PreviousRbs.Trace != null)
                                    {
                                        // The next element's previous section gets a new
                                        // RbsAttribute on the same trace, with Lsa cleared,
                                        // replacing the attribute it held.
                                        RbsAttribute rbsAttribute = new RbsAttribute(multiPulse.PreviousRbs.Trace);
                                        rbsAttribute.Lsa = null;
                                        multiPulse.PreviousRbs = rbsAttribute;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The new switch is close to the previous element.  Re-Assign downstream and upstream AWs
                            foreach (OlmPhysicalEvent pe in identifiedLinkElement.PhysicalEvents)
                            {
                                // Remove LSA from current AW
                                MultiPulseEventAttribute multiPulseDownstream = pe.PhysicalEvent.Tag as MultiPulseEventAttribute;
                                // Mirror of the branch above: the switch's preceding section loses
                                // its LSA, and the previous element's following section is
                                // replaced with one whose Lsa is cleared.
                                multiPulseDownstream.PreviousRbs.Lsa = null;
                                // Update the AS in previous AW accordingly
                                double wavelength = pe.Wavelength;
                                LinkElement previousLinkElement = flatLinkElements[indexOfSwitch - 1];
                                OlmPhysicalEvent nextMultiPulseEvent = previousLinkElement.PhysicalEvents.FindByWavelength(wavelength);
                                if (nextMultiPulseEvent != null)
                                {
                                    MultiPulseEventAttribute multiPulse = nextMultiPulseEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                                    if (multiPulse.NextRbs != null && multiPulse.NextRbs.Trace != null)
                                    {
                                        RbsAttribute rbsAttribute = new RbsAttribute(multiPulse.NextRbs.Trace);
                                        rbsAttribute.Lsa = null;
                                        multiPulse.NextRbs = rbsAttribute;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // There are no single pulse traces for switch detection.  Switch cannot be reprocessed
                    status = false;
                }
            }
            // Groups the events inside each switch section. The flattened list then replaces the
            // measurement's elements.
            ManageSwitchInternalEvents(flatLinkElements);
            olmMeasurement.LinkElements = flatLinkElements;
            return status;
        }

        /// <summary>
        /// Finds a single switch from loss alone. A window of elements, no longer than the switch's
        /// internal fiber plus position tolerances, slides along the link. The window whose loss is
        /// nearest the configured switch loss, and at least switchMinLossThreshold, is grouped, and
        /// its switch sub is typed Switch. Without such a window, the switch is placed inside the
        /// OTDR connector group. Sub elements just past the switch are then merged into it.
        /// </summary>
        void IdentifySwitchesWithLosses()
        {
            // Switch detection desired without Position set.
            // This algorithm is based on the Switch event loss
            double switchLength = olmMeasurement.OpticalSwitches[0].InternalFiberLength;
            double switchLoss = olmMeasurement.OpticalSwitches[0].Loss;
            LinkElement switchGroupElement = null;
            BaseLinkElement switchLinkElement = null;
            BaseLinkElement startSearchElement = null;
            BaseLinkElement stopSearchElement = null;
            double lowestLossDeviation = double.MaxValue;
            LinkElement group = null;
            List<BaseLinkElement> eventListInSwitch = new List<BaseLinkElement>();
            LinkElementCollection linkElements = olmMeasurement.LinkElements;
            // The enumerator yields groups and their sub elements. group tracks the group that sub
            // elements belong to and is reset by any top-level element.
            foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
            {
                if (BaseLinkElement.IsGroup(linkElement))
                    group = linkElement as LinkElement;
                else if (!BaseLinkElement.IsSub(linkElement))
                    group = null;
                // OTDR connector elements are skipped. If the connector also carries LinkStart,
                // the search ends there instead.
                if (OlmAnalysis.IsOtdrConnector(linkElement) || OlmAnalysis.IsOtdrConnector(group))
                {
                    if ((linkElement.Status & LinkElementStatus.LinkStart) != LinkElementStatus.LinkStart)
                        continue;
                    break;
                }
                // Stops at the link start when it is not a group, at a top-level element beyond
                // maximumSwitchPosition, or inside a group positioned beyond maximumSwitchPosition
                // - 4.
                if ((linkElement == linkStart.LinkElement && !BaseLinkElement.IsGroup(linkElement))
                    || (linkElement.Position > maximumSwitchPosition && group == null)
                    || (group != null && group.Position > (maximumSwitchPosition - 4)))                    // Assume switch is not behing the group.2 km between the switch and whatever conservative
                {
                    break;
                }

                // Make sure we do not include virtual groups and defected sub link elements
                if (!BaseLinkElement.IsSub(linkElement))
                    eventListInSwitch.Add(linkElement);
                // Drops window entries that lie further back than the switch length plus both
                // elements' position tolerances. Example: length 2.0 with tolerances 0.5 and 0.5
                // gives 3.0. With the current element at 10.0, an entry at 6.5 is dropped and one
                // at 7.5 stays.
                while (eventListInSwitch.Count > 0)
                {
                    double deltaLength = switchLength + MultiPulseEventMatching.GetPositionTolerance(eventListInSwitch[0]) + MultiPulseEventMatching.GetPositionTolerance(linkElement);
                    if (eventListInSwitch[0].Position < (linkElement.Position - deltaLength))
                        eventListInSwitch.RemoveAt(0);
                    else
                        break;
                }
                if (eventListInSwitch.Count > 0)
                {
                    // Now verify if the two elements are about 5-9 db loss apart
                    LinkElement sectionLinkElement = new LinkElement();
                    // The window's loss is measured as one virtual group from its first entry to
                    // its last, taking the highest loss.
                    sectionLinkElement.PhysicalEvents = LinkElementCollectionTools.GetVirtualGroupMeasurement(eventListInSwitch[0], eventListInSwitch[eventListInSwitch.Count - 1]);
                    double sectionLoss = sectionLinkElement.HighestLoss;
                    // The strict comparison keeps the earliest of equally close windows. With a
                    // switch loss of 1.5, windows of 1.2 and 1.8 tie at 0.3 and the first is kept.
                    // A window of 0.9 falls below the 0.95 threshold and is rejected.
                    if (Math.Abs(sectionLoss - switchLoss) < (lowestLossDeviation))
                    {
                        if (sectionLoss >= switchMinLossThreshold)
                        {
                            lowestLossDeviation = Math.Abs(sectionLoss - switchLoss);
                            switchLinkElement = linkElement;
                            startSearchElement = eventListInSwitch[0];
                            stopSearchElement = eventListInSwitch[eventListInSwitch.Count - 1];
                        }
                    }
                }
            }

            if (switchLinkElement != null)
            {
                // The best window's first and last entries are grouped. The result counts as the
                // switch group only if it really is a group.
                GroupElementManager manager = new GroupElementManager(this.OlmMeasurement.LinkElements);
                switchGroupElement = manager.GroupElements(startSearchElement, stopSearchElement);

                // Keep the physical events of the switch link
                if (!BaseLinkElement.IsGroup(switchGroupElement))
                {
                    switchGroupElement = null;
                    if (OlmAnalysis.IsOtdrConnector(switchLinkElement))
                        switchLinkElement = null;       // OTDR connectors are group elements.  if not a group -> no match
                }
                if (switchGroupElement != null)
                {
                    // When the new group is the OTDR connector, the connector keeps sub 0, sub 1
                    // becomes the switch, and every sub loses its loss value. Otherwise sub 0 is
                    // the switch and the group is typed Switch.
                    if (OlmAnalysis.IsOtdrConnector(switchGroupElement))
                    {
                        switchLinkElement = switchGroupElement.SubLinkElements[1];
                        ClearSubLoss(switchGroupElement);
                    }
                    else
                    {
                        switchLinkElement = switchGroupElement.SubLinkElements[0];
                        switchGroupElement.Type = LinkElementType.Switch;
                    }
                }
                if (switchLinkElement != null)
                    switchLinkElement.Type = LinkElementType.Switch;
            }

            // No window fitted, so the switch is placed in the OTDR connector group, either as a
            // new sub at index 1 or by retyping the existing second sub.
            if (switchLinkElement == null)
            {
                LinkElementPair otdrConnector = LinkElementCollectionTools.GetOtdrConnectorElement(olmMeasurement.LinkElements);
                if (otdrConnector.LinkElement != null)
                {
                    // The switch position needs to be set accordingly.
                    SubLinkElement subOtdrConnector = null;
                    // When the connector pair is a group, its LinkElement is the connector sub.
                    // Otherwise a sub wrapping the connector is added to GroupElement.
                    if (otdrConnector.IsGroup)
                        subOtdrConnector = otdrConnector.LinkElement as SubLinkElement;
                    else
                    {
                        subOtdrConnector = new SubLinkElement(otdrConnector.LinkElement);
                        otdrConnector.GroupElement.SubLinkElements.Add(subOtdrConnector);
                    }

                    // A new switch sub is built when the group holds only the connector sub, or
                    // when its second sub lies beyond maximumSwitchPosition.
                    if (otdrConnector.GroupElement.SubLinkElements.Count == 1 || (otdrConnector.GroupElement.SubLinkElements.Count > 1 && otdrConnector.GroupElement.SubLinkElements[1].Position > maximumSwitchPosition))
                    {
                        // The new sub is built from the connector and then drops its link start,
                        // end-of-fiber and launch problem flags and its reflectance. It takes the
                        // configured position when there is one.
                        switchLinkElement = new SubLinkElement(otdrConnector.LinkElement);
                        OlmAnalysis.ClearStatus(switchLinkElement, LinkElementStatus.LinkStart, EventStatus.EndOfFiber | EventStatus.HasLaunchLevelProblem);
                        OlmAnalysis.ClearStatus(subOtdrConnector, LinkElementStatus.Switch | LinkElementStatus.OtdrConnectorFail, EventStatus.HasLaunchLevelProblem | EventStatus.CouplerPort);
                        foreach (OlmPhysicalEvent pe in switchLinkElement.PhysicalEvents)
                            pe.PhysicalEvent.ClearReflectance();
                        switchLinkElement.Type = LinkElementType.Switch;
                        if (!Double.IsNaN(switchPosition))
                            switchLinkElement.Position = switchPosition;
                        otdrConnector.GroupElement.SubLinkElements.Insert(1, (SubLinkElement)switchLinkElement);
                    }
                    else
                    {
                        // Otherwise the existing second sub becomes the switch. It moves to the
                        // configured position only when there is no third sub or the third sub is
                        // not before that position, which keeps subs in position order.
                        switchLinkElement = otdrConnector.GroupElement.SubLinkElements[1];
                        switchLinkElement.Type = LinkElementType.Switch;
                        if (!Double.IsNaN(switchPosition))
                        {
                            if (otdrConnector.GroupElement.SubLinkElements.Count == 2)
                                switchLinkElement.Position = switchPosition;
                            else if (otdrConnector.GroupElement.SubLinkElements[2].Position >= switchPosition)
                                switchLinkElement.Position = switchPosition;
                        }
                    }
                    subOtdrConnector.Type = LinkElementType.Span;               // Clear OTDR connector flag from sub
                    foreach (OlmPhysicalEvent pe in subOtdrConnector.PhysicalEvents)
                        pe.PhysicalEvent.ClearLoss();
                    otdrConnector.GroupElement.Type = LinkElementType.Span;     // Clear OTDR connector flag from group
                    switchGroupElement = otdrConnector.GroupElement;        // Valid switch element found
                }
            }
            // Delete link elements that have been misread and included in switch element
            if (switchLinkElement != null && switchGroupElement != null)
            {
                // The merge reach is the switch's internal length plus its tolerance plus 3.0.
                // Example: a switch at 1.0 with length 2.0 and tolerance 0.5 gives 5.5. A sub at
                // 6.0 is merged, and one at 7.0 ends the merging.
                double deltaLength = switchLength + MultiPulseEventMatching.GetPositionTolerance(switchLinkElement) + 3.0;             // Add extra loss is positionTolerance neglected

                int index = 0;
                bool switchSectionFound = false;
                // The index advances only until the switch is found. After that, each merged sub
                // is removed in place, so the same index points at the next sub. The first sub
                // that is too far away or undeletable ends the loop.
                while (index < switchGroupElement.SubLinkElements.Count)
                {
                    SubLinkElement subLinkElement = switchGroupElement.SubLinkElements[index];
                    if (switchSectionFound)
                    {
                        if ((subLinkElement.Position <= switchLinkElement.Position + deltaLength) && ((subLinkElement.Status & undeletableStatus) == 0))
                        {
                            // Link events close to switch, merge and delete
                            foreach (OlmPhysicalEvent pe in switchLinkElement.PhysicalEvents)
                            {
                                double wavelength = pe.Wavelength;
                                OlmPhysicalEvent subPhysicalToDelete = subLinkElement.PhysicalEvents.FindByWavelength(wavelength);
                                if (subPhysicalToDelete != null)
                                {
                                    // For each wavelength, the switch takes the removed sub's end
                                    // cursor and following RBS, so the switch section covers the
                                    // merged span.
                                    pe.PhysicalEvent.CursorB = subPhysicalToDelete.PhysicalEvent.CursorB;        // Extend link length
                                    MultiPulseEventAttribute mpeSwitch = pe.PhysicalEvent.Tag as MultiPulseEventAttribute;
                                    MultiPulseEventAttribute mpeNextEvent = subPhysicalToDelete.PhysicalEvent.Tag as MultiPulseEventAttribute;
                                    mpeSwitch.NextRbs = mpeNextEvent.NextRbs;
                                }
                            }
                            switchGroupElement.SubLinkElements.RemoveAt(index);
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        switchSectionFound = subLinkElement.Type == LinkElementType.Switch;
                        index++;
                    }
                }
                // A group reduced to one sub has its subs cleared, so it stands as a plain
                // element.
                if (switchGroupElement.SubLinkElements.Count == 1)
                {
                    switchGroupElement.SubLinkElements.Clear();      // 1 element in group is not acceptable
                    switchLinkElement = switchGroupElement;              // Remove the group if only one element left
                }
            }
        }

        /// <summary>
        /// Collects each switch together with the following elements that lie within its internal
        /// fiber length plus 3.0. Each such section is grouped, then unqualified events are grouped
        /// and queued deletions applied. At most OpticalSwitches.Count switches are taken, in list
        /// order.
        /// </summary>
        void ManageSwitchInternalEvents(LinkElementCollection flatLinkElements)
        {
            // Index of the switch whose section is open, or -1 before the first Switch element.
            int numberIdentified = -1;
            LinkElementCollection switchSection = new LinkElementCollection();
            for (int i = 0; i < flatLinkElements.Count; i++)
            {
                LinkElement linkElement = flatLinkElements[i];
                if (linkElement.Type == LinkElementType.Switch)
                {
                    // Add events to group
                    if (switchSection.Count > 0)
                        ForceElementGrouping(switchSection);

                    // Once every configured switch has been counted, reaching another Switch
                    // element ends the walk before that element is added.
                    if (numberIdentified == olmMeasurement.OpticalSwitches.Count - 1)
                        break;      // Found all identified switches
                    numberIdentified++;
                    switchSection.Add(linkElement);
                }
                else
                {
                    // Look for left over events
                    if (switchSection.Count >= 1)
                    {
                        // Example: a switch at 1.0 with internal length 2.0 gives a limit of 6.0.
                        // Elements at 2.5 and 5.8 join its section, and one at 6.2 closes it.
                        double maxSwitchToEventLength = olmMeasurement.OpticalSwitches[numberIdentified].InternalFiberLength + switchSection[0].Position + 3.0;

                        if (linkElement.Position < maxSwitchToEventLength && switchSection.Count > 0)
                            switchSection.Add(linkElement);
                        else
                        {
                            // Closing the section empties switchSection, so later elements are
                            // ignored until the next Switch element opens a new one.
                            ForceElementGrouping(switchSection);

                            if (numberIdentified == olmMeasurement.OpticalSwitches.Count - 1)
                                break;      // Found all identified switches
                        }
                    }
                }
            }
            // Groups any section still open when the walk ends or breaks.
            ForceElementGrouping(switchSection);

            // Now group the unqualified events together
            GroupElementManager groupManager = new GroupElementManager(flatLinkElements);
            groupManager.GroupUnqualifiedEvents();
            DeleteFlaggedElements(flatLinkElements);
        }

        /// <summary>
        /// Hides the non-switch members of a section, cuts the attenuation links between them, and
        /// queues them for deletion when that flag is set. The collection is always emptied, which
        /// is how callers close a section. A section of one element is only cleared.
        /// </summary>
        void ForceElementGrouping(LinkElementCollection elementsToGroup)
        {
            if (elementsToGroup.Count > 1)
            {
                if (deleteInternalSwitchEvents)
                {
                    // The queueing loop runs once per physical event of the first element, so a
                    // deletable member is queued once for each such event.
                    foreach (OlmPhysicalEvent swPe in elementsToGroup[0].PhysicalEvents)
                    {
                        for (int i = elementsToGroup.Count - 1; i >= 1; i--)
                        {
                            LinkElement linkToDelete = elementsToGroup[i];
                            if ((linkToDelete.Status & undeletableStatus) == 0)
                                elementsToDelete.Add(linkToDelete);
                        }
                    }
                }
                GroupInternalEvents(elementsToGroup);
            }
            elementsToGroup.Clear();
        }

        /// <summary>
        /// For each adjacent pair, clears the LSA on the later element's previous section and on
        /// the earlier element's next section. The later element is hidden unless it carries an
        /// undeletable status. Element 0, the switch, is never hidden here.
        /// </summary>
        void GroupInternalEvents(LinkElementCollection elementsToGroup)
        {
            for (int i = 1; i < elementsToGroup.Count; i++)
            {
                LinkElement linkElement = elementsToGroup[i];
                foreach (OlmPhysicalEvent pe in linkElement.PhysicalEvents)
                {
                    MultiPulseEventAttribute multiPulseAttribute = pe.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (multiPulseAttribute != null && multiPulseAttribute.PreviousRbs != null)
                        multiPulseAttribute.PreviousRbs.Lsa = null;
                }
                if ((linkElement.Status & undeletableStatus) == 0)
                    linkElement.Hidden = true;

                linkElement = elementsToGroup[i - 1];
                foreach (OlmPhysicalEvent pe in linkElement.PhysicalEvents)
                {
                    MultiPulseEventAttribute multiPulseAttribute = pe.PhysicalEvent.Tag as MultiPulseEventAttribute;
                    if (multiPulseAttribute != null && multiPulseAttribute.NextRbs != null)
                        multiPulseAttribute.NextRbs.Lsa = null;
                }
            }
        }

        /// <summary>
        /// Merges each queued element into the sub before it. Matching is by exact position among
        /// sub elements from index 1 on, so a group's first sub is never removed. Per wavelength,
        /// the merge keeps the later end cursor and takes the removed sub's following RBS.
        /// </summary>
        void DeleteFlaggedElements(LinkElementCollection flatLinkElements)
        {
            // The queue is walked from its last entry and still holds its entries afterwards.
            for (int i = elementsToDelete.Count - 1; i >= 0; i--)
            {
                double posToDelete = elementsToDelete[i].Position;
                for (int j = 0; j < flatLinkElements.Count; j++)
                {
                    LinkElement linkElement = flatLinkElements[j];
                    
                    // Cannot use a "for each" loop.  The collection is modified within the loop
                    for (int k = 1; k < linkElement.SubLinkElements.Count; k++)
                    {
                        SubLinkElement subToDelete = linkElement.SubLinkElements[k];
                        if (subToDelete.Position == posToDelete)
                        {
                            // Merge with previous and delete
                            SubLinkElement subToMergeTo = linkElement.SubLinkElements[k - 1];
                            foreach (OlmPhysicalEvent pe in subToMergeTo.PhysicalEvents)
                            {
                                double wavelength = pe.Wavelength;
                                OlmPhysicalEvent peToDelete = subToDelete.PhysicalEvents.FindByWavelength(wavelength);
                                if (peToDelete != null)
                                {
                                    MultiPulseEventAttribute multiPulseToMergeTo = pe.PhysicalEvent.Tag as MultiPulseEventAttribute;
                                    MultiPulseEventAttribute multiPulseToDelete = peToDelete.PhysicalEvent.Tag as MultiPulseEventAttribute;
                                    pe.PhysicalEvent.CursorB = Math.Max(pe.PhysicalEvent.CursorB, peToDelete.PhysicalEvent.CursorB); // Extend link length
                                    multiPulseToMergeTo.NextRbs = multiPulseToDelete.NextRbs;
                                }
                            }
                            linkElement.SubLinkElements.Remove(subToDelete);
                            break;
                        }
                    }
                    // Top-level elements are scanned in order. The search for this position stops
                    // after checking the first element that lies beyond it.
                    if (linkElement.Position > posToDelete)
                        break;          // Element is missing
                }
            }
            foreach (LinkElement element in flatLinkElements)
            {
                // Updated for use with link elements with a split link start.
                if (element.SubLinkElements.Count == 1)
                    element.SubLinkElements.Clear();      // 1 element in group is not acceptable
            }
        }

        /// <summary>
        /// Returns the smallest drop in curve level from left to right over the left element's
        /// wavelengths, adding the right element's own loss when it is a group. Returns NaN when
        /// left lies after right. Example: levels 10.0 and 8.5 give 1.5, or 1.9 if the right group
        /// has a loss of 0.4.
        /// </summary>
        double GetMinimumSectionLoss(LinkElement leftElement, LinkElement rightElement)
        {
            if (leftElement.Position > rightElement.Position)
                return double.NaN;

            double minLoss = double.NaN;

            foreach (OlmPhysicalEvent eventLeft in leftElement.PhysicalEvents)
            {
                // A matching wavelength on the right element is required for every left event,
                // because the result is used directly.
                OlmPhysicalEvent eventRight = rightElement.PhysicalEvents.FindByWavelength(eventLeft.Wavelength);

                if (BaseLinkElement.IsGroup(rightElement))
                    minLoss = DspTools.Min(minLoss, (eventLeft.PhysicalEvent.CurveLevel - eventRight.PhysicalEvent.CurveLevel) + eventRight.PhysicalEvent.Loss);
                else
                    minLoss = DspTools.Min(minLoss, (eventLeft.PhysicalEvent.CurveLevel - eventRight.PhysicalEvent.CurveLevel));

            }
            return minLoss;
        }

        /// <summary>
        /// Used when sub 1 of an OTDR connector group becomes the switch: every physical event of
        /// every sub loses its loss value.
        /// </summary>
        void ClearSubLoss(LinkElement group)
        {
            foreach (SubLinkElement subLinkElement in group.SubLinkElements)
                foreach (OlmPhysicalEvent pe in subLinkElement.PhysicalEvents)
                    pe.PhysicalEvent.ClearLoss();
        }

        /// <summary>
        /// Returns true only when every switch has a measured position. Returns false as soon as
        /// the first switch lacks one, and throws when a later switch lacks one, because the two
        /// searches cannot be mixed.
        /// </summary>
        bool ArePositionsValid()
        {
            for (int i = 0; i < this.olmMeasurement.OpticalSwitches.Count; i++)
            {
                OpticalSwitch opticalSwitch = olmMeasurement.OpticalSwitches[i];
                if (Double.IsNaN(opticalSwitch.MeasuredPosition))
                {
                    // Datasheet does not define positions for this link element.  Search loss explicitly
                    if (i > 0)
                        throw new Exception("Switch detection algorithm either positions switch based on position or loss (not an hybrid)");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the last element that is the optical switch
        /// </summary>
        BaseLinkElement GetLastSwitchElement()
        {
            // Scans top-level elements from the end, checking each element's subs from last to
            // first before the element itself. It returns the last Switch in list order, whether
            // that is a sub or a plain element.
            for (int j = olmMeasurement.LinkElements.Count - 1; j >= 0; j--)
            {
                LinkElement linkElement = olmMeasurement.LinkElements[j];
                for (int k = linkElement.SubLinkElements.Count - 1; k >= 0; k--)
                {
                    SubLinkElement subLinkElement = linkElement.SubLinkElements[k];
                    if (subLinkElement.Type == LinkElementType.Switch)
                        return subLinkElement;
                }
                if (linkElement.Type == LinkElementType.Switch)
                    return linkElement;
            }
            return null;
        }
    }
}
