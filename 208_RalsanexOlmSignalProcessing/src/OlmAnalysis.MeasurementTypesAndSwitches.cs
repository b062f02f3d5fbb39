/*
 * Classifies OLM measurements by their sequence-type string and derives per-wavelength link
 * results: propagation delay from the link span and fibre IOR, and average splice loss between the
 * start and end of fibre. IdentifyLinkTermination reads the reflectance at the fibre end and
 * renames that element to mark the terminal as detected or not. FindSwitch and
 * ClearSwitchInternalSubs locate the optical switch, regroup the sub-elements around it and make
 * it the link start. LaunchFiberCalibrationAnalysis rebuilds the link elements, runs switch
 * detection and the calibration diagnosis, and writes the launch cord length and loss. The methods
 * share the instance's olmMeasurement, iorAppliedCollection, currentWavelength,
 * combineSwitchSubElements and testCordCalibratedLengthTolerance.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Olm.LinkReports;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using System.Collections.ObjectModel;
using Ralsanex.Otdr.Value;
using System.Xml.Serialization;

namespace Ralsanex.Olm.SignalProcessing
{
    public partial class OlmAnalysis
    {
        /// <summary>
        /// This method computes the propagation delay of an OLx Span measurement.
        /// </summary>
        /// <param name="linkElements"></param>
        private void ComputePropagationDelay(LinkElementCollection linkElements)
        {
            // Both the start and end elements must resolve; if either is missing, no delay is
            // written to any LinkResult.
            LinkElementPair startElement = LinkElementCollectionTools.GetLinkStartElement(linkElements);
            LinkElementPair endElement = LinkElementCollectionTools.GetLinkEndElement(linkElements);
            if (startElement.LinkElement != null && endElement.LinkElement != null)
            {
                double startPosition = startElement.LinkElement.Position;
                double endPosition = endElement.LinkElement.Position;

                // One delay is written per IOR-applied parameter set, stored in the LinkResult
                // that matches that set's wavelength.
                foreach (OtdrParameters parameters in iorAppliedCollection)
                {
                    // Only the first physical fibre characteristic's IOR is used, so the whole
                    // span is treated as one fibre type.
                    double ior = parameters.PhysicalFiberCharacteristics[0].Ior;
                    // Span length times group index divided by the speed of light in m/s. For
                    // example, a 1000 m span with IOR 1.468 gives 1000 × 1.468 / 299792458 ≈
                    // 4.9e-6 s.
                    double propagationDelay = (endPosition - startPosition) * ior / 299792458;
                    double wavelength = parameters.Wavelength;
                    LinkResult linkResult = GetLinkResult(wavelength);
                    linkResult.PropagationDelay = propagationDelay;
                }
            }
        }

        /// <summary>
        /// Instance wrapper that tests this analysis's own measurement with the static overload.
        /// </summary>
        internal bool IsShortLinkCloseEventsMeasurement()
        {
            return IsShortLinkCloseEventsMeasurement(olmMeasurement);
        }

        /// <summary>
        /// This is an ordinal, case-sensitive prefix test, so any sequence type that begins with
        /// one of the three names matches, including names with suffixes.
        /// </summary>
        public static bool IsShortLinkCloseEventsMeasurement(OlmMeasurement olmMeasurement)
        {
            return olmMeasurement.SequenceType.StartsWith("ShortLinkCloseEventsStep", StringComparison.Ordinal)
                || olmMeasurement.SequenceType.StartsWith("ShortSpanHiResRRHStep", StringComparison.Ordinal)
                || olmMeasurement.SequenceType.StartsWith("FastIlStep", StringComparison.Ordinal);
        }

        internal bool IsFastShortLinkMeasurement()
        {
            return IsFastShortLinkMeasurement(olmMeasurement);
        }

        /// <summary>
        /// A null measurement counts as not fast short link; otherwise the test is an ordinal
        /// prefix match on "FastShortLinkStep".
        /// </summary>
        public static bool IsFastShortLinkMeasurement(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement == null)
                return false;

            return olmMeasurement.SequenceType.StartsWith("FastShortLinkStep", StringComparison.Ordinal);
        }

        internal bool IsPonLastMileMeasurement()
        {
            return IsPonLastMileMeasurement(olmMeasurement);
        }

        /// <summary>
        /// Unlike the prefix tests, this needs the whole string to equal "PonLastMileStep".
        /// Splitter-detection measurements are also counted as PON last mile.
        /// </summary>
        public static bool IsPonLastMileMeasurement(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement == null)
                return false;

            return olmMeasurement.SequenceType.CompareTo("PonLastMileStep") == 0 || IsPonConnectMeasurement(olmMeasurement);
        }

        internal bool IsPonConnectMeasurement()
        {
            return IsPonConnectMeasurement(this.OlmMeasurement);
        }
        /// <summary>
        /// Whole-string comparison with "SplitterDetection". IsPonLastMileMeasurement and
        /// IsOlxMeasurement both reuse this result.
        /// </summary>
        public static bool IsPonConnectMeasurement(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement == null)
                return false;

            return olmMeasurement.SequenceType.CompareTo("SplitterDetection") == 0;
        }

        /// <summary>
        /// Scans the expected elements rather than the measured ones. It returns true on the first
        /// splitter whose custom name starts with either spelling of the tap name, and false when
        /// no expected element qualifies.
        /// </summary>
        public static bool BroadbandTamExpected(OlmMeasurement olmMeasurement)
        {
            foreach( LinkElement element in olmMeasurement.ExpectedLinkElements)
            {
                if (element.Type == LinkElementType.Splitter)
                {
                    if (element.CustomElementName.StartsWith("Broadband TAP") || element.CustomElementName.StartsWith("BroadbandTAP"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Null gives false. The OLx family is recognised by three ordinal sequence-type prefixes,
        /// and splitter-detection measurements also count.
        /// </summary>
        public static bool IsOlxMeasurement(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement == null)
                return false;

            return olmMeasurement.SequenceType.StartsWith("FiberRanger", StringComparison.Ordinal)
                || olmMeasurement.SequenceType.StartsWith("FaultFinder", StringComparison.Ordinal)
                || olmMeasurement.SequenceType.StartsWith("LinkMapper", StringComparison.Ordinal)
                || IsPonConnectMeasurement(olmMeasurement);
        }

        /// <summary>
        /// Labels the fibre-end element with the name of one of two configured custom elements,
        /// based on its event at the 1.65e-6 wavelength. Nothing is done when the measurement has
        /// no link elements or either custom element is missing.
        /// </summary>
        protected void IdentifyLinkTermination()
        {
            if (OlmMeasurement.LinkElements.Count == 0)
                return;

            CustomElement termDetected = null;
            CustomElement termNotDetected = null;

            // If a name occurs more than once, the last matching custom element is the one kept.
            foreach (CustomElement element in OlmMeasurement.CustomElements)
            {
                if (element.Name.Equals("OntDetected"))
                    termDetected = element;
                else if (element.Name.Equals("OntNotDetected"))
                    termNotDetected = element;
            }

            if (termDetected == null || termNotDetected == null)
                return;

            // The fibre end element is preferred. Without one, the last element is used and
            // flagged as end of link, which later forces an Unknown status.
            LinkElementPair termEndPair = LinkElementCollectionTools.GetFiberEndElement(OlmMeasurement.LinkElements);
            bool isEndOfLink = false;
            if (termEndPair.LinkElement == null)
            {
                termEndPair = LinkElementCollectionTools.GetLastElement(OlmMeasurement.LinkElements);
                isEndOfLink = true;
            }

            // With no event at that wavelength, the element is left unlabelled and no report is
            // added.
            OlmPhysicalEvent termination = termEndPair.LinkElement.PhysicalEvents.FindByWavelength(1.65e-6);
            if (termination == null)
                return;

            // An event already marked end of fibre is left unchanged.
            if ((termination.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
                return;

            // Reflectance is read as three bands. NaN or below -55 means Disconnected, above -40
            // means Connected, and values in between mean Unknown. For example, -60 gives
            // Disconnected, -45 gives Unknown and -35 gives Connected. The fallback last element
            // always gets Unknown.
            if (!isEndOfLink)
            {
                if (double.IsNaN(termination.PhysicalEvent.Reflectance) 
                    || termination.PhysicalEvent.Reflectance < -55)
                {
                    termEndPair.LinkElement.CustomElementName = termNotDetected.Name;
                    termEndPair.LinkElement.LinkReports.Add(new TerminalEquipmentLinkReport(TerminalEquipmentLinkReport.ConnectionStatus.Disconnected));

                    return;
                } 
            }

            if (!isEndOfLink && termination.PhysicalEvent.Reflectance > -40)
            {
                termEndPair.LinkElement.CustomElementName = termDetected.Name;
                termEndPair.LinkElement.LinkReports.Add(new TerminalEquipmentLinkReport(TerminalEquipmentLinkReport.ConnectionStatus.Connected));
            }
            else
            {
                termEndPair.LinkElement.CustomElementName = termNotDetected.Name;
                termEndPair.LinkElement.LinkReports.Add(new TerminalEquipmentLinkReport(TerminalEquipmentLinkReport.ConnectionStatus.Unknown));
            }
        }

        /// <summary>
        /// Consolidation is decided by IsMeasurementType, not by a sequence-type prefix. Null gives
        /// false.
        /// </summary>
        public static bool IsConsolidationMeasurement(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement == null)
                return false;

            return olmMeasurement.IsMeasurementType("OtdrConsolidated");
        }

        /// <summary>
        /// For each wavelength of the left element it takes the curve-level drop to the right
        /// element's event at the same wavelength, adding the right event's loss when the right
        /// element is a group, and keeps the smallest. Example: levels -10 and -12.5 with a group
        /// loss of 0.5 give 3.0. The result is NaN when the left element lies beyond the right one.
        /// </summary>
        private double GetMinimumSectionLoss(LinkElement leftElement, LinkElement rightElement)
        {
            if (leftElement.Position > rightElement.Position)
                return double.NaN;

            double minSectionLoss = double.NaN;
            foreach (OlmPhysicalEvent leftPhysical in leftElement.PhysicalEvents)
            {
                OlmPhysicalEvent rightPhysical = rightElement.PhysicalEvents.FindByWavelength(leftPhysical.Wavelength);
                if (BaseLinkElement.IsGroup(rightElement))
                {
                    // The NaN starting value is passed to DspTools.Min together with each
                    // candidate, so the first candidate's treatment depends on that helper.
                    minSectionLoss = DspTools.Min(minSectionLoss, (leftPhysical.PhysicalEvent.CurveLevel - rightPhysical.PhysicalEvent.CurveLevel) + rightPhysical.PhysicalEvent.Loss);
                }
                else
                {
                    minSectionLoss = DspTools.Min(minSectionLoss, (leftPhysical.PhysicalEvent.CurveLevel - rightPhysical.PhysicalEvent.CurveLevel));
                }
            }

            return minSectionLoss;
        }

        /// <summary>
        /// Returns false only when there are no link elements, no link start, or the start section
        /// does not meet the switch loss threshold, in which case a SwitchNotFound report is added.
        /// Otherwise it returns true, even when no switch element could be set. Switch 0 of the
        /// measurement's optical switches must exist.
        /// </summary>
        private bool FindSwitch()
        {
            LinkElementCollection linkElements = olmMeasurement.LinkElements;
            if (linkElements.Count == 0)
                return false;

            BaseLinkElement RBSSwitchLinkElement = null;
            LinkElementPair testCord1LinkElement = LinkElementCollectionTools.GetLinkStartElement(linkElements);
            if (testCord1LinkElement.LinkElement == null)
                    return false;

            double minLinkSectionLoss = (olmMeasurement.OpticalSwitches[0].Loss);   
            // The loss threshold is the smaller of 0.95 and the configured switch loss minus 1.
            // For example, a configured loss of 1.5 gives 0.5, while 3.0 gives 0.95.
            double minSwitchLinkLoss = DspTools.Min(0.95, (minLinkSectionLoss - 1));
            double switchPosition = olmMeasurement.OpticalSwitches[0].MeasuredPosition;
            double switchInternalFiberLength = olmMeasurement.OpticalSwitches[0].InternalFiberLength;

//Make sure the link start LinkElement satisfies the minimum section loss for the switch. It MUST contain an event that satisfies switch insertion loss threshold!!
            double minSectionLoss = GetMinimumSectionLoss(linkElements[0], testCord1LinkElement.GroupElement);
            // A NaN section loss makes this comparison false, so the search continues in that
            // case.
            if (minSectionLoss < minSwitchLinkLoss)
            {
                double lengthThreshold = olmMeasurement.TestCordLengthLimits.MinimumLaunch;
                OlmDiagnosis.AddLinkReportToElement(testCord1LinkElement, new SwitchNotFoundLinkReport(false, lengthThreshold));
                return false;
            }
            BaseLinkElement prevBeforeMultiElement, prevAfterMultiElement;
            prevBeforeMultiElement = null;
            prevAfterMultiElement = null;
            // This fixed cap limits how far along the link the search may look. Groups are capped
            // 4 below it.
            double switchAbsoluteMaximumPosition = 26;
            // Without a measured switch position, the element whose grouped loss is closest to the
            // configured switch loss is chosen.
            if (double.IsNaN(switchPosition))
            {
                double maxFound = double.MaxValue;
                LinkElement groupElement = null;
                List<BaseLinkElement> match = new List<BaseLinkElement>();
                // groupElement follows the group currently being walked. Its sub-elements keep it,
                // and a top-level non-group element resets it to null.
                foreach (BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator())
                {
                    if (BaseLinkElement.IsGroup(linkElement))
                        groupElement = linkElement as LinkElement;
                    else if (!BaseLinkElement.IsSub(linkElement))
                        groupElement = null;

                    // An OTDR connector, or a sub inside one, is skipped unless it has
                    // start-of-fiber status; a connector with that status ends the search.
                    if (IsOtdrConnector(linkElement) || IsOtdrConnector(groupElement))
                    {
                        if ((linkElement.Status & LinkElementStatus.StartOfFiber) != LinkElementStatus.StartOfFiber)
                            continue;

                        break;
                    }

                    // The search also stops at the link start when it is a plain element.
                    if (linkElement == testCord1LinkElement.LinkElement && !BaseLinkElement.IsGroup(linkElement))
                        break;

                    if (linkElement.Position > switchAbsoluteMaximumPosition && groupElement == null)
                        break;

                    if (groupElement != null && groupElement.Position > switchAbsoluteMaximumPosition - 4)
                        break;

                    // match is a sliding window of top-level elements. Sub-elements are not added
                    // but still act as the window's right edge.
                    if (!BaseLinkElement.IsSub(linkElement))
                        match.Add(linkElement);
                    // Window members are dropped from the front while they lie further back than
                    // the switch's internal fibre length plus both elements' position tolerances.
                    while (match.Count > 0)
                    {
                        double positionTolerance = switchInternalFiberLength + MultiPulseEventMatching.GetPositionTolerance(match[0]) + MultiPulseEventMatching.GetPositionTolerance(linkElement);
                        if (match[0].Position >= linkElement.Position - positionTolerance)
                            break;
                        else
                            match.RemoveAt(0);
                    }
                    if (match.Count > 0)
                    {
                        // The window from its first to its last member is scored as one virtual
                        // group. The candidate whose highest loss is closest to the configured
                        // loss and at least the threshold is kept. Example: configured 1.5 and
                        // window losses 1.2 then 1.7 give gaps of 0.3 and 0.2, so the second is
                        // kept if it meets the threshold.
                        LinkElement groupCompare = new LinkElement();
                        groupCompare.PhysicalEvents = LinkElementCollectionTools.GetVirtualGroupMeasurement(match[0], match[match.Count - 1]);
                        double loss = groupCompare.HighestLoss;

                        if (Math.Abs(loss - olmMeasurement.OpticalSwitches[0].Loss) < maxFound && loss >= minSwitchLinkLoss)
                        {
                            maxFound = Math.Abs(loss - olmMeasurement.OpticalSwitches[0].Loss);
                            RBSSwitchLinkElement = linkElement;
                            prevBeforeMultiElement = match[0];
                            prevAfterMultiElement = match[match.Count - 1];
                        }
                    }
                }
            }
            else
            {
                // With a known position, the lossy element nearest that position becomes the
                // switch, and the first and last lossy elements in a window around it bound the
                // group to form.
                double highestLossFound = double.NaN;
                double minimumPositionFound = double.PositiveInfinity;
                foreach (BaseLinkElement linkElement in (linkElements.GetLinkElementsEnumerator()))
                {
                    // A sub-element qualifies if its own loss or its group's loss exceeds the
                    // threshold. A plain top-level element resets the group loss to NaN, which
                    // never compares greater.
                    if (BaseLinkElement.IsGroup(linkElement))
                        highestLossFound = linkElement.HighestLoss;
                    else
                    {
                        if (!BaseLinkElement.IsSub(linkElement))
                            highestLossFound = double.NaN;

                        if (highestLossFound > minSwitchLinkLoss || linkElement.HighestLoss > minSwitchLinkLoss)
                        {
                            double highestLossPosition = linkElement.Position;
                            double positionDiffAbs = Math.Abs(highestLossPosition - switchPosition);
                            // The comparison uses <=, so on equal distance the later element wins.
                            // This check runs before the window break below, so the element that
                            // ends the scan can still be chosen.
                            if (positionDiffAbs <= minimumPositionFound)
                            {
                                minimumPositionFound = positionDiffAbs;
                                RBSSwitchLinkElement = linkElement;
                                prevAfterMultiElement = linkElement;
                            }

                            // The window margin is 5 plus the element's position tolerance when it
                            // is defined. Example: switch at 10, internal length 2 and tolerance 1
                            // give a margin of 6, so the scan stops past 18 and elements after 4
                            // join the window.
                            double beforeToleranceShortfall = 5;
                            double positionTolerance = MultiPulseEventMatching.GetPositionTolerance(linkElement);
                            if (!double.IsNaN(positionTolerance))
                                beforeToleranceShortfall += positionTolerance;
                            if (linkElement.Position > switchPosition + switchInternalFiberLength + beforeToleranceShortfall)
                                break;
                            if (linkElement.Position > switchPosition - beforeToleranceShortfall)
                            {
                                if (prevBeforeMultiElement == null)
                                    prevBeforeMultiElement = linkElement;
                                prevAfterMultiElement = linkElement;
                            }
                        }
                    }
                }
                // Each end falls back to the other, so a group can be formed whenever either one
                // was found.
                if (prevBeforeMultiElement == null)
                    prevBeforeMultiElement = RBSSwitchLinkElement;

                if (RBSSwitchLinkElement == null)
                    RBSSwitchLinkElement = prevBeforeMultiElement;
            }

            LinkElement measuredSwitchElement = null;
            if (RBSSwitchLinkElement != null)
            {
                // The elements from the window's first to last member are merged into one group.
                // If the result is not a group, it is discarded, and an OTDR connector candidate
                // is dropped as well.
                GroupElementManager gem = new GroupElementManager(this.OlmMeasurement.LinkElements);
                measuredSwitchElement = gem.GroupElements(prevBeforeMultiElement, prevAfterMultiElement);
                if (!BaseLinkElement.IsGroup(measuredSwitchElement))        //For the ONT end of the switch!
                {
                    measuredSwitchElement = null;
                    if (IsOtdrConnector(RBSSwitchLinkElement))
                        RBSSwitchLinkElement = null;
                }
                
                if (measuredSwitchElement != null)
                {
                    // In a connector group the switch is the second sub, after the connector, and
                    // all sub losses are cleared. Otherwise the first sub becomes the switch and
                    // the group is typed Switch.
                    if (IsOtdrConnector(measuredSwitchElement))
                    {
                        RBSSwitchLinkElement = measuredSwitchElement.SubLinkElements[1];
                        ClearSubLoss(measuredSwitchElement);
                    }
                    else
                    {
                        RBSSwitchLinkElement = measuredSwitchElement.SubLinkElements[0];
                        measuredSwitchElement.Type = LinkElementType.Switch;
                    }
                }

                if (RBSSwitchLinkElement != null)
                    RBSSwitchLinkElement.Type = LinkElementType.Switch;
                
            }

            // When no switch element was found, one is placed inside the OTDR connector's group
            // instead.
            if (RBSSwitchLinkElement == null)
            {
                LinkElementPair otdrConnectionElement = LinkElementCollectionTools.GetOtdrConnectorElement(olmMeasurement.LinkElements);
                if (otdrConnectionElement.LinkElement != null)
                {
                    SubLinkElement otdrSubElement = null;
                    // When the pair reports IsGroup, its LinkElement is used as the existing
                    // connector sub. Otherwise a sub is built from the element and appended to the
                    // group's subs.
                    if (otdrConnectionElement.IsGroup)
                        otdrSubElement = otdrConnectionElement.LinkElement as SubLinkElement;
                    else
                    {
                        otdrSubElement = new SubLinkElement(otdrConnectionElement.LinkElement);
                        otdrConnectionElement.GroupElement.SubLinkElements.Add(otdrSubElement);
                    }


                    // A new switch sub is made when the group has only the connector sub or its
                    // second sub lies beyond the position cap. The copy drops start-of-fiber
                    // status and reflectance and is inserted at index 1, right after the
                    // connector.
                    if (otdrConnectionElement.GroupElement.SubLinkElements.Count == 1 || (otdrConnectionElement.GroupElement.SubLinkElements.Count > 1 && otdrConnectionElement.GroupElement.SubLinkElements[1].Position > switchAbsoluteMaximumPosition))
                    {
                        RBSSwitchLinkElement = new SubLinkElement(otdrConnectionElement.LinkElement);
                        ClearStatus(RBSSwitchLinkElement, LinkElementStatus.StartOfFiber, EventStatus.EndOfFiber | EventStatus.EndOfFiber);
                        // The connector sub loses its internal and end-of-fiber statuses and its
                        // coupler-port and first-event flags.
                        ClearStatus(otdrSubElement, LinkElementStatus.InternalEvent | LinkElementStatus.EndOfFiber, EventStatus.CouplerPort | EventStatus.IsFirstEvent);
                        foreach (OlmPhysicalEvent phys in RBSSwitchLinkElement.PhysicalEvents)
                        {
                            phys.PhysicalEvent.ClearReflectance();
                        }

                        RBSSwitchLinkElement.Type = LinkElementType.Switch;
                        if (!double.IsNaN(switchPosition))
                            RBSSwitchLinkElement.Position = switchPosition;

                        otdrConnectionElement.GroupElement.SubLinkElements.Insert(1, (SubLinkElement)RBSSwitchLinkElement);
                    }
                    else
                    {
                        // Otherwise the existing second sub is retyped as the switch.
                        RBSSwitchLinkElement = otdrConnectionElement.GroupElement.SubLinkElements[1];
                        RBSSwitchLinkElement.Type = LinkElementType.Switch;
                        if (!double.IsNaN(switchPosition))
                        {
                            // The measured position is applied only when no third sub exists or
                            // the third sub is not before it, so the subs stay in position order.
                            if (otdrConnectionElement.GroupElement.SubLinkElements.Count == 2)         //No other elements in group.
                                RBSSwitchLinkElement.Position = switchPosition;
                            else if (otdrConnectionElement.GroupElement.SubLinkElements[2].Position >= switchPosition)
                                RBSSwitchLinkElement.Position = switchPosition;
                        }
                    }

            //Convert the reference event to an event of no importance.
                    otdrSubElement.Type = LinkElementType.OpticalFiber;
                    // Clearing every wavelength's loss leaves the connector sub with no loss, and
                    // the group then serves as the measured switch group for the cleanup below.
                    foreach (OlmPhysicalEvent physicalEvent in otdrSubElement.PhysicalEvents)
                    {
                        physicalEvent.PhysicalEvent.ClearLoss();
                    }

                    otdrConnectionElement.GroupElement.Type = LinkElementType.OpticalFiber;
                    measuredSwitchElement = otdrConnectionElement.GroupElement;
                }
            }

            if (RBSSwitchLinkElement != null)
            {

                //The configuration of sub link elements may not provide the switch threshold LOE level. So do some clean up.
                if (measuredSwitchElement != null)
                {
                    //added 3 to pick off a WPW that appears 0.8 meters after switch precision.
                    double switchTolerance = switchInternalFiberLength + MultiPulseEventMatching.GetPositionTolerance(RBSSwitchLinkElement) + 3;
                    // The subs are walked up to the switch sub. After it, each sub within the
                    // tolerance that has none of the protected statuses is removed, or merged
                    // first when combining is enabled. The index does not advance on removal,
                    // because the next sub shifts into its place. The first sub outside these
                    // limits ends the loop.
                    int subLinkElementIndex = 0;
                    bool switchFound = false;
                    LinkElementStatus notAllowedStatus = LinkElementStatus.StartOfFiber | LinkElementStatus.EndOfFiber | LinkElementStatus.InternalEvent | LinkElementStatus.TestTo0 | LinkElementStatus.TestTo127;
                    while (subLinkElementIndex < measuredSwitchElement.SubLinkElements.Count)
                    {
                        SubLinkElement subIndexed = (SubLinkElement)measuredSwitchElement.SubLinkElements[subLinkElementIndex];
                        if (switchFound)
                        {
                            if (subIndexed.Position <= RBSSwitchLinkElement.Position + switchTolerance && (subIndexed.Status & notAllowedStatus) == 0)
                            {
                                if (combineSwitchSubElements)
                                {
                                    foreach (OlmPhysicalEvent leftPhysicalEvent in RBSSwitchLinkElement.PhysicalEvents)
                                    {
                                        double wavelength = leftPhysicalEvent.Wavelength;
                                        OlmPhysicalEvent rightPhysicalEvent = subIndexed.PhysicalEvents.FindByWavelength(wavelength);

                                        if (rightPhysicalEvent != null)
                                        {
                                            // The switch event takes the removed sub's CursorB and
                                            // NextRbs, so its span extends over that sub. Both
                                            // event tags are expected to be
                                            // MultiPulseEventAttribute.
                                            leftPhysicalEvent.PhysicalEvent.CursorB = rightPhysicalEvent.PhysicalEvent.CursorB;
                                            MultiPulseEventAttribute leftEventTag = leftPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                                            MultiPulseEventAttribute rightEventTag = rightPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
                                            leftEventTag.NextRbs = rightEventTag.NextRbs;
                                            measuredSwitchElement.SubLinkElements.RemoveAt(subLinkElementIndex);
                                        }
                                    }
                                }
                                else
                                    measuredSwitchElement.SubLinkElements.RemoveAt(subLinkElementIndex);
                            }
                            else
                                break;
                        }
                        else
                        {
                            switchFound = subIndexed.Type == LinkElementType.Switch;
                            subLinkElementIndex++;
                        }
                    }

                    // When only one sub remains, the group itself becomes the switch element and
                    // its sub list is emptied.
                    if (measuredSwitchElement.SubLinkElements.Count == 1)
                    {
                        measuredSwitchElement.SubLinkElements.Clear();
                        RBSSwitchLinkElement = measuredSwitchElement;
                    }
                }

                // Start-of-fiber span status moves from the link start to the switch when the link
                // start is not beyond it. A link start is expected to exist here.
                LinkElementPair testCord1 = LinkElementCollectionTools.GetLinkStartElement(olmMeasurement.LinkElements);
                if (testCord1.LinkElement.Position <= RBSSwitchLinkElement.Position)
                {
                    ClearLinkSpanStatus(testCord1.LinkElement, LinkElementStatus.StartOfFiber);
                    SetLinkElementSpanStatus(RBSSwitchLinkElement, LinkElementStatus.StartOfFiber);
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the loss of every wavelength event in each sub of the group, leaving the subs in
        /// place.
        /// </summary>
        private void ClearSubLoss(LinkElement group)
        {
            foreach (SubLinkElement subElement in group.SubLinkElements)
            {
                foreach (OlmPhysicalEvent physicalEvent in subElement.PhysicalEvents)
                {
                    physicalEvent.PhysicalEvent.ClearLoss();
                }
            }
        }

        /// <summary>
        /// From startSubIndex onward, hides each sub that has none of the start, end, internal or
        /// test statuses. This is the same protected set used in the switch cleanup.
        /// </summary>
        private void HideSubs(LinkElement element, int startSubIndex)
        {
            for (int subElementIndex = startSubIndex; subElementIndex < element.SubLinkElements.Count; subElementIndex++)
            {
                if ((((SubLinkElement)element.SubLinkElements[subElementIndex]).Status & (LinkElementStatus.StartOfFiber | LinkElementStatus.EndOfFiber | LinkElementStatus.InternalEvent | LinkElementStatus.TestTo0 | LinkElementStatus.TestTo127)) == 0)
                    element.SubLinkElements[subElementIndex].Hidden = true;
            }
        }

        /// <summary>
        /// Removes the subs that follow the switch inside its group, except link-end subs, for up
        /// to three times the switch's internal fibre length. The length defaults to 2 when none is
        /// configured. Example: default length and switch at 20 remove subs in (20, 26].
        /// </summary>
        private void ClearSwitchInternalSubs()
        {
            LinkElementPair switchElement = OlmDiagnosis.GetSwitchElement(olmMeasurement.LinkElements);
            if (switchElement.IsGroup)
            {
                double switchInternalFiberLength = 2;           //Assume a minimum of 6 ft of fiber
                if (olmMeasurement.OpticalSwitches != null && olmMeasurement.OpticalSwitches.Count > 0)
                {
                    if (olmMeasurement.OpticalSwitches[0].InternalFiberLength > 0)
                        switchInternalFiberLength = olmMeasurement.OpticalSwitches[0].InternalFiberLength;
                }
                switchInternalFiberLength *= 3;       //This guarantees a safety area of multiple times internal switch fiber.
                double switchEndPosition = switchElement.LinkElement.Position;
                //Go backwards in order to delete.
                for (int index = switchElement.GroupElement.SubLinkElements.Count - 1; index >= 0; index--)
                {
                    SubLinkElement subElement = switchElement.GroupElement.SubLinkElements[index];
                    if ((subElement.Status & LinkElementStatus.LinkEnd) != LinkElementStatus.LinkEnd
                        && subElement.Position > switchEndPosition
                        && subElement.Position <= switchEndPosition + switchInternalFiberLength)
                    {
                        RemoveSubLink(switchElement.GroupElement, subElement);
                        if (switchElement.GroupElement.SubLinkElements.Count == 0)
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// This function calculates the average splice loss for each
        /// LinkResult.  The user when calculating ACLoss must also
        /// update the overall link results.
        /// </summary>
        private static void MeasureAverageSpliceLoss(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement.LinkElements.Count == 0)
                return;

            // For each analysed wavelength, this averages the losses of Event-type elements from
            // the first start-of-fiber element (included) up to the first end-of-fiber element
            // (excluded). Example: losses 0.1 and 0.3 give 0.2. Zero events give 0, and any
            // launch-level problem marks the value Invalid.
            List<double> wavelengths = LinkAnalysis.GetAnalysedWavelengths(olmMeasurement.LinkElements);
            for (int wavelengthIndex = 0; wavelengthIndex < wavelengths.Count; wavelengthIndex++)
            {
                double wavelength = wavelengths[wavelengthIndex];
                double sum = 0;
                int count = 0;
                Ralsanex.Otdr.Value.ValueAccuracy accuracy = ValueAccuracy.Normal;
                bool fiberFound = false;
                foreach (LinkElement element in olmMeasurement.LinkElements)
                {
                    if (element != null)
                    {
                        if ((element.Status & LinkElementStatus.StartOfFiber) != 0)
                            fiberFound = true;

                        if (fiberFound)
                        {
                            if( (element.Status & LinkElementStatus.EndOfFiber) != 0)
                                break;
                            if (element.Type == LinkElementType.Event)
                            {
                                count++;
                                // Each counted element must have an event at the wavelength being
                                // averaged.
                                OlmPhysicalEvent physicalEvent = element.PhysicalEvents.FindByWavelength( wavelength );
                                sum += physicalEvent.PhysicalEvent.Loss;

                                if ((physicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
                                    accuracy = ValueAccuracy.Invalid;
                            }
                        }
                    }
                }

                
                LinkResult linkResult = GetLinkResult( olmMeasurement, wavelength );
                if (count == 0)
                    linkResult.AverageSpliceLoss = 0;
                else
                    linkResult.AverageSpliceLoss = sum / count;
                linkResult.AverageSpliceLossAccuracy = accuracy;
              }
        }

        /// <summary>
        /// This function analyzes a link for the calibration of a launch fiber.
        /// </summary>
        /// <param name="allWavelengthsSinglePulseTraces">Collection of single pulse traces to use in link analysis.</param>
        public void LaunchFiberCalibrationAnalysis(SinglePulseTraceCollection allWavelengthsSinglePulseTraces)
        {
            // The traces are kept for later stages, and only those used for the current
            // wavelength's final analysis are used to build the link.
            this.allWavelengthsSinglePulseTraces = allWavelengthsSinglePulseTraces;
            SinglePulseTraceCollection singlePulseTraceCollection = FilterFinalAnalysisSinglePulseTraces(allWavelengthsSinglePulseTraces, currentWavelength);

            // Reports are cleared and the launch length starts at zero, so the link elements are
            // built as if no launch cord were configured.
            olmMeasurement.LinkReports.Clear();
            olmMeasurement.LaunchFiberLength = 0;
            LinkElementCollection linkElements = BuildLinkElements(singlePulseTraceCollection);
            olmMeasurement.LinkElements = linkElements;

            UpdateTestCordLengthLimits();
            // The raw measured length is kept so it can be restored whenever calibration fails.
            double launchFiberMeasure = olmMeasurement.LinkLength;
            olmMeasurement.LaunchFiberLength = olmMeasurement.LinkLength;   //So that CheckLaunchFiberForCalibration has current length
            testCordCalibratedLengthTolerance = GetEndOfFiberPositionTolerance(olmMeasurement.LinkElements);
            // Start and end markers are cleared so that span positions are rebuilt from scratch
            // for the calibration: the link start moves from the OTDR connector to the cord's end.
            ClearStatus(linkElements, LinkElementStatus.LinkStart | LinkElementStatus.EndOfFiber, EventStatus.IsFirstEvent | EventStatus.EndOfFiber);

            SetLinkSpanPositions(linkElements, false);
     
            // Switch detection runs only when switches are configured. When a Line is set, switch
            // loss is kept out of the launch, the switch is not made the link start, and internal
            // events are kept.
            if (olmMeasurement.OpticalSwitches.Count > 0)
            {
                OlmSwitchDetection olmSwitchDetection = new OlmSwitchDetection();
                olmSwitchDetection.OlmMeasurement = olmMeasurement;
                olmSwitchDetection.SinglePulseTraces = singlePulseTraceCollection;
                olmSwitchDetection.MultiWavelengthSinglePulseTraces = allWavelengthsSinglePulseTraces;
                if (olmMeasurement.Line != null)
                {
                    olmSwitchDetection.IsSwitchLossIncludedInLaunch = false;
                    olmSwitchDetection.MaximumSwitchPosition = 200;  //No biggie if found further down.
                    olmSwitchDetection.SetSwitchAsLinkStart = false;
                    olmSwitchDetection.DeleteInternalSwitchEvents = false;
                }

                bool switchFound = olmSwitchDetection.FindSwitches();
                UpdateGroupType();
                // When no switch is found, the lengths and tolerance are reset and a report is
                // added. The method then returns before the diagnosis, the test cord result and
                // the attribute storage.
                if (!switchFound)
                {
                    olmMeasurement.LaunchFiberLength = 0;
                    testCordCalibratedLengthTolerance = double.NaN;
                    olmMeasurement.LinkLength = launchFiberMeasure;
                    double lengthThreshold = olmMeasurement.TestCordLengthLimits.MinimumLaunch;
                    olmMeasurement.LinkReports.AddUnique(new SwitchNotFoundLinkReport(true, lengthThreshold));
                    return;
                }
                else
                {
                    // After a switch is found, every Event-type element, including sub-elements,
                    // is retyped as optical fibre.
                    foreach (BaseLinkElement baseLinkElement in linkElements.GetLinkElementsEnumerator())
                    {
                        if (baseLinkElement.Type == LinkElementType.Event)
                            baseLinkElement.Type = LinkElementType.OpticalFiber;
                    }
                }
            }

            CleanTestCord(LinkElementCollectionTools.GetOtdrConnectorElement(linkElements), LinkElementCollectionTools.GetLinkStartElement(linkElements));

            OlmDiagnosis diagnosis = new OlmDiagnosis(olmMeasurement);
            diagnosis.Calibration = OlmDiagnosis.CalibrationType.LaunchFiber;

           // The compound &= does not short-circuit, so the launch fibre check runs even when
           // connectivity has already failed.
           bool launchFiberOK = diagnosis.CheckCalibrationConnectivity();
           launchFiberOK &= diagnosis.CheckLaunchFiberForCalibration();
            // An invalid length accuracy fails calibration and adds a too-long report carrying the
            // launch limits.
            if (olmMeasurement.LinkLengthAccuracy == ValueAccuracy.Invalid)
            {
                launchFiberOK = false;
                diagnosis.AddGlobalLinkReport(new LaunchFiberTooLongLinkReport(olmMeasurement.TestCordLengthLimits.MinimumLaunch, olmMeasurement.TestCordLengthLimits.MaximumLaunch));
            }

            // On failure the launch length is zeroed, the tolerance is cleared and the raw
            // measured link length is restored.
            if (!launchFiberOK)
            {
                olmMeasurement.LaunchFiberLength = 0;       //Launch fiber length is 0 if test did not pass! This def guarantees launch fiber not used in F.C. calibrations
                testCordCalibratedLengthTolerance = double.NaN;
                olmMeasurement.LinkLength = launchFiberMeasure;
            }

            ThresholdsValidator.SortDiagnosis(olmMeasurement.LinkReports);

            TestFiber testCordTF = olmMeasurement.TestFibers.FindByName(TestFiber.LaunchName);

            // The launch cord result is written only when a launch test fibre exists and no switch
            // is configured. Its loss is the connector's curve level minus the link start's level,
            // for example -2.0 minus -3.5 gives 1.5, and it stays NaN if either element is
            // missing.
            if (testCordTF != null && olmMeasurement.OpticalSwitches.Count == 0)
            {
                OpticalFiber testCord = testCordTF.Fibers[0];
                testCord.Length = olmMeasurement.LaunchFiberLength;
                OpticalFiber.Result testCordResult = testCord.Results.FindByWavelength(currentWavelength);

                LinkElementPair otdrConnector = LinkElementCollectionTools.GetOtdrConnectorElement(olmMeasurement.LinkElements);
                LinkElementPair testCord1LinkElement = LinkElementCollectionTools.GetLinkStartElement(olmMeasurement.LinkElements);
                testCordResult.Loss = double.NaN;

                if( otdrConnector.LinkElement != null && testCord1LinkElement.LinkElement != null )
                {
                    OlmPhysicalEvent leftPhysicalEvent = testCord1LinkElement.LinkElement.PhysicalEvents.FindByWavelength(currentWavelength);

                    OlmPhysicalEvent rightPhysicalEvent = otdrConnector.LinkElement.PhysicalEvents.FindByWavelength(currentWavelength);
                    testCordResult.Loss = rightPhysicalEvent.PhysicalEvent.CurveLevel - leftPhysicalEvent.PhysicalEvent.CurveLevel;
                    testCordResult.Reflectance = rightPhysicalEvent.PhysicalEvent.Reflectance;
                }
            }
            // Runs on every path through the diagnosis, whether the calibration passed or failed.
            StoreMultiPulseAttributeInData();
        }
    }
}
