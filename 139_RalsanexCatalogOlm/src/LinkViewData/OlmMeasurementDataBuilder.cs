/*
 * Turns OLM measurement pairs into display elements for a link view. The constructors check each
 * pair and store it. SetElements then builds elements, but only when the builder holds exactly one
 * pair. The build walks the filtered link elements of the pair's OLM measurement and splits groups
 * into their visible sub-elements. For each element it fills type, location, span, pass/fail
 * status, previous fiber length, per-wavelength loss and reflectance, and diagnostics, using the
 * pair's ThresholdsValidator. Each finished element is wrapped in an ElementList and handed to the
 * one LinkViewDataModel that LinkViewSpecific exposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Olm.Models;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Olm.LinkViewData
{
    /// <summary>
    /// Both shared fields are created by the private constructor before either public constructor
    /// adds pairs. Read the output through LinkViewSpecific after SetElements has run.
    /// </summary>
    public class OlmMeasurementDataBuilder : ITargetMeasurement
    {
        /// <summary>
        /// This is the model that receives every built element. The reference never changes, so a
        /// caller holding LinkViewSpecific sees elements added by later SetElements calls.
        /// </summary>
        private readonly LinkViewDataModel linkViewSpecificAdoptee;
        /// <summary>
        /// These are the pairs taken at construction. MeasurementPairs returns this same list, not
        /// a copy.
        /// </summary>
        private readonly List<MeasurementPair> measurementPairs;

        /// <summary>
        /// Used only through constructor chaining, so every instance starts with an empty model and
        /// an empty pair list.
        /// </summary>
        private OlmMeasurementDataBuilder()
        {
            linkViewSpecificAdoptee = new LinkViewDataModel();
            measurementPairs = new List<MeasurementPair>();
        }

        /// <summary>
        /// Builds the specified target measurement
        /// </summary>
        /// <param name="targetMeasurement">The target measurement.</param>
        public OlmMeasurementDataBuilder(MeasurementPair targetMeasurement) : this()
        {
            // Validation runs before the add, so a null pair or a pair without a primary
            // measurement throws and no instance is produced.
            ValidateTargetMeasurement(targetMeasurement);

            this.measurementPairs.Add(targetMeasurement);
        }

        public OlmMeasurementDataBuilder(List<MeasurementPair> targetMeasurements) : this()
        {
            // The whole list is checked before AddRange. One bad entry anywhere rejects the whole
            // list, and nothing is stored.
            ValidateTargetMeasurement(targetMeasurements);

            this.measurementPairs.AddRange(targetMeasurements);
        }

        /// <summary>
        /// Gets the link view specific data.
        /// </summary>
        /// <value>
        /// The link view specific data.
        /// </value>
        public LinkViewDataModel LinkViewSpecific
        {
            get { return linkViewSpecificAdoptee; }
        }

        /// <summary>
        /// Gets the measurement pairs.
        /// </summary>
        /// <value>
        /// The measurement pairs.
        /// </value>
        public List<MeasurementPair> MeasurementPairs
        {
            get { return measurementPairs; }
        }

       /// <summary>
        /// Sets the elements.
        /// </summary>
        public void SetElements()
        {
            // A builder made from an empty list, or from several pairs, produces no elements here.
            // With one pair, the OLM check happens now rather than in the constructor, so a
            // non-OLM primary measurement throws from this call.
            if (measurementPairs.Count == 1) {
                measurementPairs.ForEach(measurementPair => BuildOlmElements(measurementPair));
            } else {
                measurementPairs.ForEach(measurementPair => { });
            }
        }


        /// <summary>
        /// Updates the link element type.
        /// </summary>
        /// <param name="targetElement">The target element.</param>
        /// <returns></returns>
        private static void UpdateLinkElementType(IElement targetElement)
        {
            GetLinkElementType(targetElement.OriginalLinkElement,
                    (OlmLinkElement)targetElement, ElementLocation.None);
        }

        /// <summary>
        /// Counts the sub elements.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <returns></returns>
        public static int CountSubLinElements(LinkElement linkElement)
        {
            // Null entries in the input give zero. Hidden sub-elements are not counted, so three
            // sub-elements with one hidden give 2.
            int count = 0;

            if (linkElement != null && linkElement.SubLinkElements != null)
            {
                foreach (var sub in linkElement.SubLinkElements)
                {
                    if (!sub.Hidden)
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        #region private members

        /// <summary>
        /// Validates the target measurement.
        /// </summary>
        /// <param name="measurePairs">The measure pairs.</param>
        private static void ValidateTargetMeasurement(List<MeasurementPair> measurePairs)
        {
            // An empty list passes. Only a null list is rejected here, before any per-item checks.
            if (measurePairs == null) {
                throw new ArgumentNullException("TargetMeasurements shouldn't be null");
            }

            // The method group binds to the single-pair overload, so each item gets the same null
            // checks as the single-pair constructor.
            measurePairs.ForEach(ValidateTargetMeasurement);
        }

        /// <summary>
        /// Validates the target measurement.
        /// </summary>
        /// <param name="measurePair">The measure pair.</param>
        private static void ValidateTargetMeasurement(MeasurementPair measurePair)
        {
            if (measurePair == null) {
                throw new ArgumentNullException("MeasurePair shouldn't be null");
            }

            // Only null is rejected here. Whether the measurement really is an OlmMeasurement is
            // checked later, in BuildOlmElements.
            if (measurePair.PrimaryMeasurement == null) {
                throw new ArgumentNullException("Primary measurement should be of type OLM");
            }
        }

        /// <summary>
        /// Gets the link view status.
        /// </summary>
        /// <param name="measureState">State of the measure.</param>
        /// <returns></returns>
        private static Status GetLinkViewStatus(MeasureState measureState)
        {
            // Every MeasureState other than Pass and Fail, including NotPresent, maps to Unknown.
            switch (measureState) {
                case MeasureState.Pass:
                    return Status.Pass;
                case MeasureState.Fail:
                    return Status.Fail;
                default:
                    return Status.Unknown;
            }
        }

        private void BuildOlmElements(MeasurementPair measurementPair)
        {
            // The as-cast yields null for a non-OLM measurement. That case falls through to the
            // ArgumentException at the end of this method.
            var measurement = measurementPair.PrimaryMeasurement as OlmMeasurement;
            if (measurement != null)
            {
                var olmMeasurement = measurement;
                // The filtered elements are copied into a list so IndexOf can find an element's
                // position. That position decides first-connector and last-group handling.
                var linkElements = new List<LinkElement>(LoopbackHelper.GetFilteredLinkElements(olmMeasurement));

                // This counts only visible groups, meaning elements with sub-elements. Plain
                // elements do not advance it, so groups are numbered 0, 1, 2 in order, whatever
                // plain elements lie between them.
                var groupIndex = 0;

                foreach (var newLinkElement in linkElements) {
                    if (newLinkElement != null && !newLinkElement.Hidden) {
                        if (newLinkElement.SubLinkElements.Count > 0) {
                            // subIndex counts only the sub-elements actually emitted. inGroupIndex
                            // counts every entry, including null or hidden ones, so it stays equal
                            // to the position in SubLinkElements. For subs [visible, hidden,
                            // visible], inGroupIndex is 0 and 2 while subIndex is 0 and 1.
                            var subIndex = 0;
                            var inGroupIndex = 0;

                            // calculate group status
                            var groupStatus = GetLinkViewStatus(measurementPair.ThresholdsValidator.ValidateLinkElement(newLinkElement));

                            foreach (var subLink in newLinkElement.SubLinkElements) {
                                if (subLink != null && !subLink.Hidden) {
                                    // The sub-element is copied into a standalone LinkElement so
                                    // the shared helpers that take a LinkElement can handle it
                                    // like a plain element.
                                    var linkElement = GetLinkElementFromSubElement(subLink);
                                    var olmLinkElement = new OlmLinkElement(measurementPair,
                                        linkElement) {
                                            GroupElementSubLinkElementsCount =
                                                CountSubLinElements(newLinkElement),
                                            MergedGroupIndex = groupIndex,
                                            SubElementIndexInGroup = inGroupIndex,
                                            IsSubElement =
                                                true,
                                            GroupElement =
                                                newLinkElement
                                        };
                                    olmLinkElement.GroupElementSubLinkElementsCount =
                                        CountSubLinElements(newLinkElement);
                                    // The flag is set only when this group is the last entry of
                                    // the filtered list. If any entry follows, even a hidden one,
                                    // no sub-element gets it.
                                    if (linkElements.IndexOf(newLinkElement) ==
                                        linkElements.Count - 1) {
                                        olmLinkElement.LastMergedElement = true;
                                    }
                                    olmLinkElement.Position =
                                        new DataEntity(
                                            linkElement.Position);
                                    // Only the first visible sub of a group that is the very first
                                    // list entry is offered FirstConnector. GetLinkElementType may
                                    // still replace it with None or LastConnector.
                                    if ((linkElements.IndexOf(newLinkElement) == 0) &&
                                        (groupIndex == 0) && (subIndex == 0)) {
                                        GetLinkElementType(linkElement,
                                            olmLinkElement,
                                            ElementLocation.FirstConnector);
                                    } else {
                                        GetLinkElementType(linkElement,
                                            olmLinkElement,
                                            ElementLocation.None);
                                    }
                                    GetOlmLinkElementSpanInfo(linkElement,
                                        olmLinkElement);
                                    // End-of-fiber status or a macrobend forces Fail without
                                    // asking the validator. The same rule appears in the
                                    // sub-element branch of GetOlmLinkElementStatus.
                                    if (((linkElement.Status &
                                        LinkElementStatus.Eof) ==
                                            LinkElementStatus.Eof) ||
                                        (linkElement.Type ==
                                            LinkElementType.Macrobend)) {
                                        olmLinkElement.Status = Status.Fail;
                                    } else {
                                        // The validator receives the original group and
                                        // sub-element, not the converted copy, so its thresholds
                                        // apply in the context of the group.
                                        var measureState = measurementPair
                                            .ThresholdsValidator
                                            .ValidateSubLinkElement(newLinkElement,
                                            subLink);
                                        olmLinkElement.Status =
                                            GetLinkViewStatus(measureState);
                                    }
                                    // The group status is computed once per group, before the
                                    // loop, and the same value is shared by all of that group's
                                    // sub-elements.
                                    olmLinkElement.GroupStatus = groupStatus;
                                    // Only the first visible sub-element of a group gets a
                                    // previous fiber section length. Later subs are not assigned
                                    // one here.
                                    if (subIndex == 0) {
                                        GetOlmLinkElementPreviousFiberSectionLength(
                                            linkElement, olmLinkElement);
                                    }
                                    GetOlmLinkElementData(linkElement,
                                        olmLinkElement);
                                    // inGroupIndex is passed explicitly. It equals the
                                    // SubElementIndexInGroup set above and is used to index the
                                    // group's SubLinkElements.
                                    GetOlmLinkElementDiagnostics(olmMeasurement,
                                        olmLinkElement,
                                        measurementPair.ThresholdsValidator,
                                        inGroupIndex);
                                    // Each element goes to the model in its own ElementList. Order
                                    // follows the filtered list, then the sub-element order within
                                    // a group.
                                    var elementList = new ElementList(olmLinkElement);
                                    linkViewSpecificAdoptee.SetLinkedElement(
                                        elementList);
                                    subIndex += 1;
                                }
                                // This advances even for skipped null or hidden subs, so the index
                                // keeps matching the raw sub-element list.
                                inGroupIndex += 1;
                            }
                            groupIndex += 1;
                        } else {
                            // For an element without sub-elements the original LinkElement is used
                            // directly. IsSubElement and GroupElement are not set, so the helpers
                            // below take their non-group paths.
                            var olmLinkElement = new OlmLinkElement(measurementPair,
                                newLinkElement) {
                                    Position =
                                        new DataEntity(
                                            newLinkElement.Position)
                                };
                            // Only the element at position 0 of the filtered list is offered
                            // FirstConnector.
                            GetLinkElementType(newLinkElement, olmLinkElement,
                                (linkElements.IndexOf(newLinkElement) == 0) ? ElementLocation.FirstConnector : ElementLocation.None);
                            GetOlmLinkElementSpanInfo(newLinkElement,
                                olmLinkElement);
                            // Plain elements get their status through this helper. The group path
                            // above computes status inline with the same Eof and macrobend rule.
                            GetOlmLinkElementStatus(newLinkElement,
                                olmLinkElement,
                                measurementPair.ThresholdsValidator);
                            GetOlmLinkElementPreviousFiberSectionLength(
                                newLinkElement, olmLinkElement);
                            GetOlmLinkElementData(newLinkElement,
                                olmLinkElement);
                            // This overload reads SubElementIndexInGroup from the element. That
                            // index is used only when IsSubElement is true.
                            GetOlmLinkElementDiagnostics(olmMeasurement,
                                olmLinkElement,
                                measurementPair.ThresholdsValidator);
                            var elementList = new ElementList(olmLinkElement);
                            linkViewSpecificAdoptee.SetLinkedElement(elementList);
                        }
                    }
                }
            } else {
                // Thrown during SetElements, not at construction, when the single pair's primary
                // measurement is not an OlmMeasurement.
                throw new ArgumentException("Primary measurement should be of type OLM");
            }
        }

        /// <summary>
        /// Gets the olm link element data.
        /// </summary>
        /// <param name="newLinkElement">The new link element.</param>
        /// <param name="olmLinkElement">The olm link element.</param>
        private static void GetOlmLinkElementData(LinkElement newLinkElement, OlmLinkElement olmLinkElement)
        {
            // The element's own per-wavelength values always go into
            // WavelengthLossReflectanceData. Sub-elements also get their group's values in
            // GroupData, so both can be shown together.
            var elementData = new ElementData();

            var lossReflectanceDataOfElement = GetLossReflectanceDataOfElement(newLinkElement);
            elementData.WavelengthLossReflectanceData = lossReflectanceDataOfElement;

            if (olmLinkElement.IsSubElement)
            {
                var groupData =
                    GetGroupLossReflectanceDataOfElement(olmLinkElement.GroupElement);
                elementData.GroupData = groupData;
            }

            olmLinkElement.LossReflectanceData = elementData;
        }
        /// <summary>
        /// Gets the group of Loss and Refelactance data of the element.
        /// </summary>
        /// <param name="newLinkElement">The new link element.</param>
        /// <returns></returns>        
        private static Dictionary<string, ElementLossReflectance> GetGroupLossReflectanceDataOfElement(LinkElement newLinkElement)
        {
            // Group data uses exactly the same extraction as element data, applied to the group's
            // LinkElement.
            return GetLossReflectanceDataOfElement(newLinkElement);
        }

        /// <summary>
        /// Gets the loss reflectance data of element.
        /// </summary>
        /// <param name="newLinkElement">The new link element.</param>
        /// <returns></returns>
        private static Dictionary<string, ElementLossReflectance>
            GetLossReflectanceDataOfElement(LinkElement newLinkElement)
        {
            // Keys are formatted wavelength strings. When two physical events format to the same
            // key, only the first one's loss and reflectance are kept. Loss and reflectance are
            // stored as strings already formatted with the event status.
            var wavelengthLossReflectionData = new Dictionary<string, ElementLossReflectance>();
            foreach (var physicalEvent in newLinkElement.PhysicalEvents) {
                // Get wavelength.
                var wavelength = physicalEvent.Wavelength;
                // The key depends on the current shared formatter state, so a change of wavelength
                // format between builds gives different dictionary keys.
                var formattedWvlKey = OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength);

                // There should be only one entry for wavelength.
                // hence process only if the key is not present in the dictionary..
                if (!wavelengthLossReflectionData.ContainsKey(formattedWvlKey)) {
                    var lossReflectance = new ElementLossReflectance
                    {
                        Loss = OtdrFormatter.CurrentFormatter.FormatLoss(physicalEvent.PhysicalEvent.Loss, physicalEvent.PhysicalEvent.Status),
                        Reflectance = OtdrFormatter.CurrentFormatter.FormatReflectance(physicalEvent.PhysicalEvent.Reflectance, physicalEvent.PhysicalEvent.Status)
                    };

                    wavelengthLossReflectionData.Add(formattedWvlKey, lossReflectance);
                }
            }
            return wavelengthLossReflectionData;
        }

        /// <summary>
        /// Gets the olm link element diagnostics.
        /// </summary>
        /// <param name="olmMeasurement">The olm measurement.</param>
        /// <param name="olmLinkElement">The olm link element.</param>
        /// <param name="thresholdsValidator">The thresholds validator.</param>
        private static void GetOlmLinkElementDiagnostics(OlmMeasurement olmMeasurement, OlmLinkElement olmLinkElement, ThresholdsValidator thresholdsValidator)
        {
            GetOlmLinkElementDiagnostics(olmMeasurement, olmLinkElement, thresholdsValidator, olmLinkElement.SubElementIndexInGroup);
        }

        /// <summary>
        /// Gets the olm link element diagnostics.
        /// </summary>
        /// <param name="olmMeasurement">The olm measurement.</param>
        /// <param name="olmLinkElement">The olm link element.</param>
        /// <param name="thresholdsValidator">The thresholds validator.</param>
        /// <param name="subElementIndexInGroup">The sub element index in group.</param>
        private static void GetOlmLinkElementDiagnostics(OlmMeasurement olmMeasurement, OlmLinkElement olmLinkElement, ThresholdsValidator thresholdsValidator, int subElementIndexInGroup)
        {
            // The same GetLinkReports call is repeated once per physical event, and AddUnique
            // keeps the reports from piling up. Any element with at least one event gets the same
            // set of reports. An element with no physical events gets none and ends up not
            // diagnosed.
            LinkReportCollection linkReportCollection = new LinkReportCollection();
            foreach (OlmPhysicalEvent physicalEvent in olmLinkElement.OriginalLinkElement.PhysicalEvents)
            {
                // For sub-elements the validator is given the group and its raw sub-element at the
                // supplied index. That index must count hidden entries too, or it would point at
                // the wrong sub.
                var linkReports =
                    (olmLinkElement.IsSubElement
                        ? thresholdsValidator.GetLinkReports(olmLinkElement.GroupElement,
                            olmLinkElement.GroupElement.SubLinkElements[subElementIndexInGroup])
                        : thresholdsValidator.GetLinkReports(olmLinkElement.OriginalLinkElement));

                foreach (LinkReport report in linkReports)
                {
                    linkReportCollection.AddUnique(report);
                }
            }

        
            // Diagnosed becomes true when any report exists, even if every description is empty.
            // In that case Diagnostics is an empty list. With no reports, Diagnostics is not
            // assigned.
            olmLinkElement.Diagnosed = (linkReportCollection != null && linkReportCollection.Count > 0);
            if (linkReportCollection != null && linkReportCollection.Count > 0)
            {
                var diagnosticMsgs = new List<string>();
                foreach (LinkReport report in linkReportCollection)
                {
                    if (!string.IsNullOrEmpty(report.Description))
                    {
                        diagnosticMsgs.Add(report.Description);
                    }
                }

                olmLinkElement.Diagnostics = diagnosticMsgs;
            }
        }

        /// <summary>
        /// Gets the link element from sub element.
        /// </summary>
        /// <param name="subLinkElement">The sub link element.</param>
        /// <returns></returns>
        private static LinkElement GetLinkElementFromSubElement(SubLinkElement subLinkElement)
        {
            // Only the listed properties carry over from the sub-element. Any other property of
            // the new LinkElement keeps its default.
            var linkElement = new LinkElement
            {
                Changed = subLinkElement.Changed,
                Comment = subLinkElement.Comment,
                LinkReports = subLinkElement.LinkReports,
                PhysicalEvents = subLinkElement.PhysicalEvents,
                Position = subLinkElement.Position,
                SplitterRatio = subLinkElement.SplitterRatio,
                Type = subLinkElement.Type,
                Status = subLinkElement.Status,
                PreviousFiberSection = subLinkElement.PreviousFiberSectionVisible,
                TwoByNSplitter = subLinkElement.TwoByNSplitter,
                CustomElementName = subLinkElement.CustomElementName,
                Ratio = subLinkElement.Ratio,
                UnbalancedSplitterPassThru = subLinkElement.UnbalancedSplitterPassThru
            };
            return linkElement;
        }

        /// <summary>
        /// Gets the type of the link element.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="olmLinkElement">The olm link element.</param>
        /// <param name="elementLocation"></param>
        private static void GetLinkElementType(LinkElement linkElement, OlmLinkElement olmLinkElement, ElementLocation elementLocation)
        {
            // Types not listed leave Type unassigned. Only connectors ever get an ElementLocation
            // from this method.
            switch (linkElement.Type)
            {
                case LinkElementType.Connector:
                    olmLinkElement.Type = ElementType.Connector;
                    // A connector flagged HighLoss or HighReflectance always gets None, even when
                    // the caller asked for FirstConnector. Otherwise a LinkEnd flag gives
                    // LastConnector, and anything else keeps the caller's location. Example: a
                    // first connector with LinkEnd and no loss flags becomes LastConnector.
                    if (((linkElement.Status & LinkElementStatus.HighLoss) ==
                        LinkElementStatus.HighLoss) ||
                        ((linkElement.Status & LinkElementStatus.HighReflectance) ==
                        LinkElementStatus.HighReflectance))
                    {
                        olmLinkElement.ElementLocation = ElementLocation.None;
                    }
                    else
                    {
                        olmLinkElement.ElementLocation =
                            ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                                ? ElementLocation.LastConnector
                                : elementLocation;
                    }
                    break;
                case LinkElementType.Splice:
                    olmLinkElement.Type = ElementType.Splice;
                    break;
                case LinkElementType.Splitter:
                    olmLinkElement.Type = ElementType.Splitter;
                    // Splitters also carry their ratio and the TwoByNSplitter setting, which the
                    // other types do not set here.
                    olmLinkElement.SplitterRatio = linkElement.SplitterRatio;
                    olmLinkElement.TwoByNSplitter = linkElement.TwoByNSplitter;
                    break;
                case LinkElementType.OutOfRange:
                    olmLinkElement.Type = ElementType.OutOfRange;
                    break;
                case LinkElementType.Macrobend:
                    olmLinkElement.Type = ElementType.Macrobend;
                    break;
                case LinkElementType.Unexpected:
                    olmLinkElement.Type = ElementType.Unexpected;
                    break;
                case LinkElementType.Switch:
                    olmLinkElement.Type = ElementType.Switch;
                    break;
                case LinkElementType.Coupler:
                    olmLinkElement.Type = ElementType.Coupler;
                    break;
                case LinkElementType.UnbalancedSplitter:
                    olmLinkElement.Type = ElementType.UnbalancedSplitter;
                    break;
                default:
                    break;
            }

            // check for custom element name
            if (!string.IsNullOrEmpty(linkElement.CustomElementName))
            {
                olmLinkElement.CustomElementName = linkElement.CustomElementName;
                olmLinkElement.CustomElement = true;
            }
            else
            {
                olmLinkElement.CustomElementName = string.Empty;
                olmLinkElement.CustomElement = false;
            }
        }

        /// <summary>
        /// Gets the olm link element span info.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="olmLinkElement">The olm link element.</param>
        private static void GetOlmLinkElementSpanInfo(LinkElement linkElement, OlmLinkElement olmLinkElement)
        {
            // The checks run in order and the first match wins. TermA together with LinkEnd or
            // TermB gives PositionA|PositionB, and TermA alone gives PositionA. StartFiber|LinkEnd
            // gives BeforeA, because StartFiber is tested before LinkEnd. LinkEnd alone gives
            // AfterB, and no flag gives BetweenAB.
            if ((linkElement.Status & LinkElementStatus.TermA) == LinkElementStatus.TermA
                && ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd
                    || (linkElement.Status & LinkElementStatus.TermB) == LinkElementStatus.TermB))
            {
                olmLinkElement.SpanInfo = SpanInfo.PositionA;
                olmLinkElement.SpanInfo |= SpanInfo.PositionB;
            }
            else if ((linkElement.Status & LinkElementStatus.TermA) == LinkElementStatus.TermA)
            {
                olmLinkElement.SpanInfo = SpanInfo.PositionA;
            }
            else if ((linkElement.Status & LinkElementStatus.TermB) == LinkElementStatus.TermB)
            {
                olmLinkElement.SpanInfo = SpanInfo.PositionB;
            }
            else if (((linkElement.Status & LinkElementStatus.StartFiber) == LinkElementStatus.StartFiber) ||
                     ((linkElement.Status & LinkElementStatus.Eof) == LinkElementStatus.Eof))
            {
                olmLinkElement.SpanInfo = SpanInfo.BeforeA;
            }
            else if ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
            {
                olmLinkElement.SpanInfo = SpanInfo.AfterB;
            }
            else
            {
                olmLinkElement.SpanInfo = SpanInfo.BetweenAB;
            }
        }

        /// <summary>
        /// Gets the olm link element status.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="olmLinkElement">The olm link element.</param>
        /// <param name="thresholdsValidator">The thresholds validator.</param>
        private static void GetOlmLinkElementStatus(LinkElement linkElement, OlmLinkElement olmLinkElement, ThresholdsValidator thresholdsValidator)
        {
            // The sub-element branch needs GroupElement and SubElementIndexInGroup to be set. It
            // also recomputes GroupStatus for each call, where the build loop computes it once per
            // group.
            if (olmLinkElement.IsSubElement)
            {
                if (((linkElement.Status & LinkElementStatus.Eof) == LinkElementStatus.Eof)
                    || (linkElement.Type == LinkElementType.Macrobend))
                {
                    olmLinkElement.Status = Status.Fail;
                }
                else
                {
                    var measureState = thresholdsValidator.ValidateSubLinkElement(olmLinkElement.GroupElement,
                            olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.SubElementIndexInGroup]);
                    olmLinkElement.Status = GetLinkViewStatus(measureState);
                }
                olmLinkElement.GroupStatus = GetLinkViewStatus(thresholdsValidator.ValidateLinkElement(olmLinkElement.GroupElement));
            }
            else
            {
                if (((linkElement.Status & LinkElementStatus.Eof) == LinkElementStatus.Eof) || (linkElement.Type == LinkElementType.Macrobend))
                {
                    olmLinkElement.Status = Status.Fail;
                }
                else
                {
                    // Plain elements are validated as a whole link element. MeasureState values
                    // other than Pass and Fail become Unknown.
                    var measureState = thresholdsValidator.ValidateLinkElement(linkElement);

                    olmLinkElement.Status = GetLinkViewStatus(measureState);
                }
            }
        }

        /// <summary>
        /// Gets the olm link element previous fiber section length.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="olmLinkElement">The olm link element.</param>
        private static void GetOlmLinkElementPreviousFiberSectionLength(LinkElement linkElement, OlmLinkElement olmLinkElement)
        {
            // When no visible previous fiber section exists, PreviousFiberSectionLength is not
            // assigned.
            if (linkElement.PreviousFiberSectionVisible != null)
            {
                olmLinkElement.PreviousFiberSectionLength = new DataEntity(linkElement.PreviousFiberSectionVisible.Length);
            }
        }

        #endregion
    }
}
