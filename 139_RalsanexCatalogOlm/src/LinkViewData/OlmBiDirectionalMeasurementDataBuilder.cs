/*
 * Turns the primary measurement of an OLM bidirectional measurement pair into display elements and
 * adds them to a link view data model. The constructors validate and store one or more pairs, and
 * SetElements does the building. It walks the measurement's visible link elements and expands each
 * group element into one display element per visible sub-element. For each display element, the
 * helpers fill in type, span position, pass/fail status, the previous fiber length, per-wavelength
 * loss and reflectance, and diagnostics. The pair's thresholds validator supplies the statuses and
 * reports. Each finished element is passed to the model, which LinkViewSpecific exposes, so read
 * it after calling SetElements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Status = Ralsanex.Catalog.Olm.LinkViewData.Status;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Olm.LinkViewData
{
    /// <summary>
    /// Target measurement data builder for Olm Bi-Directional measurements
    /// </summary>
    public class OlmBiDirectionalMeasurementDataBuilder : ITargetMeasurement
    {
        /// <summary>
        /// Receives every built element through SetLinkedElement, in the order the link elements
        /// are walked.
        /// </summary>
        private readonly LinkViewDataModel linkViewSpecificAdoptee;
        /// <summary>
        /// Holds only pairs that passed ValidateTargetMeasurement, because each public constructor
        /// validates before adding anything.
        /// </summary>
        private readonly List<MeasurementPair> measurementPairs;

        /// <summary>
        /// Gets the LinkViewSpecific
        /// </summary>
        public LinkViewDataModel LinkViewSpecific
        {
            // Holds nothing until SetElements has run.
            get { return linkViewSpecificAdoptee; }
        }

        /// <summary>
        /// Gets the measurement pairs.
        /// </summary>
        public List<MeasurementPair> MeasurementPairs
        {
            get { return measurementPairs; }
        }

        /// <summary>
        /// Both public constructors chain here so the model and the list exist before validation or
        /// adding runs.
        /// </summary>
        private OlmBiDirectionalMeasurementDataBuilder()
        {
            this.linkViewSpecificAdoptee = new LinkViewDataModel();
            this.measurementPairs = new List<MeasurementPair>();
        }

        /// <summary>
        /// Initializes a new instance of the OlmBiDirectionalMeasurementDataBuilder class.
        /// </summary>
        /// <param name="targetMeasurement">The target measurement.</param>
        public OlmBiDirectionalMeasurementDataBuilder(MeasurementPair targetMeasurement)
            : this()
        {
            // Throws before the list is touched, so an invalid pair never leaves a partly built
            // instance.
            ValidateTargetMeasurement(targetMeasurement);
            this.measurementPairs.Add(targetMeasurement);
        }

        /// <summary>
        /// Initializes a new instance of the OlmBiDirectionalMeasurementDataBuilder class.
        /// </summary>
        /// <param name="targetMeasurements">The target measurements.</param>
        public OlmBiDirectionalMeasurementDataBuilder(List<MeasurementPair> targetMeasurements)
            : this()
        {
            // The whole list is validated before AddRange, so one null entry anywhere rejects the
            // list and adds no pairs at all.
            ValidateTargetMeasurement(targetMeasurements);
            measurementPairs.AddRange(targetMeasurements);
        }

        /// <summary>
        /// Sets the link view elements and accompanying properties to the <see cref="linkViewSpecificAdoptee"/>.
        /// </summary>
        public void SetElements()
        {
            // Builds elements only when the builder holds exactly one pair.
            if (this.measurementPairs.Count == 1)
            {
                this.measurementPairs.ForEach(BuildOlmElements);
            }
            else
            {
                this.measurementPairs.ForEach(measurementPair =>
                {
                });
            }
        }

        /// <summary>
        /// Validates the target measurement.
        /// </summary>
        /// <param name="measurePairs">The measure pairs.</param>
        /// <exception cref="System.ArgumentNullException">TargetMeasurements shouldn't be null</exception>
        private static void ValidateTargetMeasurement(List<MeasurementPair> measurePairs)
        {
            // A null list is rejected here, before the per-item overload would try to enumerate
            // it.
            if (measurePairs == null)
            {
                throw new ArgumentNullException("TargetMeasurements shouldn't be null");
            }

            // Checks each pair with the single-pair overload, so the first null pair or null
            // primary measurement throws.
            measurePairs.ForEach(ValidateTargetMeasurement);
        }

        private static void ValidateTargetMeasurement(MeasurementPair measurePair)
        {
            // Only nullness is checked here; the OLM bidirectional type of the primary measurement
            // is checked later, in BuildOlmElements.
            if (measurePair == null)
            {
                throw new ArgumentNullException("MeasurePair shouldn't be null");
            }
            if (measurePair.PrimaryMeasurement == null)
            {
                throw new ArgumentNullException("Primary measurement should be of type OLM");
            }
        }

        /// <summary>
        /// Maps the validator's MeasureState to the view Status; any value other than Pass or Fail
        /// becomes Unknown.
        /// </summary>
        private static Status GetLinkViewStatus(MeasureState measureState)
        {
            switch (measureState)
            {
                case MeasureState.Pass:
                    return Status.Pass;
                case MeasureState.Fail:
                    return Status.Fail;
                default:
                    return Status.Unknown;
            }
        }


        /// <summary>
        /// Builds the display elements for one pair and adds them to the model, one per visible
        /// plain link element and one per visible sub-element of a group.
        /// </summary>
        private void BuildOlmElements(MeasurementPair measurementPair)
        {
            // Uses a safe cast, so a primary measurement of another type gives null and falls
            // through to the ArgumentException below.
            var bidirectionalMeasurement = measurementPair.PrimaryMeasurement as OlmBidirectionalMeasurement;
            if (bidirectionalMeasurement != null)
            {
                //Create a new copy of link elements, which hasn't modification.
                var newLinkElements = new List<LinkElement>(bidirectionalMeasurement.LinkElements);
                int groupElementIndex = 0; // Oncoming element index

                // Null or hidden entries are skipped, but they still count in IndexOf, so first
                // and last positions refer to the full copied list.
                foreach (LinkElement newLinkElement in newLinkElements)
                {
                    // Process if LE has not been hidden. 
                    if (newLinkElement != null && newLinkElement.Hidden == false)
                    {
                        //Do sub element conversion and bunu linkviewdatamodel
                        if (newLinkElement.SubLinkElements.Count > 0)
                        {
                            // subElementIndex counts only visible sub-elements and is used for
                            // display; newLinkElementSubElementCount counts every entry, including
                            // null and hidden ones.
                            int subElementIndex = 0;
                            int newLinkElementSubElementCount = 0;
                            // The group's status is validated once, before the loop, and is shared
                            // by all of its sub-elements through GroupStatus.
                            var groupElementStatus = GetLinkViewStatus(measurementPair.ThresholdsValidator.ValidateLinkElement(newLinkElement));

                            // For sub-elements [A visible, B hidden, C visible], C gets
                            // subElementIndex 1 but newLinkElementSubElementCount 2, the index
                            // that reaches C in SubLinkElements.
                            foreach (SubLinkElement subLinkElement in newLinkElement.SubLinkElements)
                            {
                                if (subLinkElement != null && subLinkElement.Hidden == false)
                                {
                                    // Convert sublink element to link element
                                    LinkElement calculateElement = new LinkElement();
                                    // The sub-element is converted into a LinkElement so the same
                                    // helpers used for plain elements can read its type, status
                                    // and physical events.
                                    calculateElement = GetLinkElementFromSubElement(subLinkElement);

                                    // Create new data model link element for sublink elements
                                    OlmLinkElement displayLinkElement = new OlmLinkElement(measurementPair, calculateElement)
                                    {
                                        GroupElementSubLinkElementsCount = OlmMeasurementDataBuilder.CountSubLinElements(newLinkElement),
                                        MergedGroupIndex = groupElementIndex,
                                        SubElementIndexInGroup = subElementIndex,
                                        IsSubElement = true,
                                        GroupElement = newLinkElement
                                    };
                                    displayLinkElement.GroupElementSubLinkElementsCount = OlmMeasurementDataBuilder.CountSubLinElements(newLinkElement);

                                    // Only sub-elements of the group that is the final entry of
                                    // the copied list are flagged, even when that entry's later
                                    // neighbours are absent.
                                    if (newLinkElements.IndexOf(newLinkElement) == newLinkElements.Count - 1)
                                    {
                                        displayLinkElement.LastMergedElement = true;
                                    }

                                    // The position comes from the sub-element itself, not from the
                                    // group.
                                    displayLinkElement.Position = new DataEntity(calculateElement.Position);
                                    //if sublink element is the first element of group element then
                                    //create link element type first icon except ight tyupe.
                                    if (newLinkElements.IndexOf(newLinkElement) == 0 && groupElementIndex == 0 && subElementIndex == 0)
                                    {
                                        GetLinkElementType(calculateElement, displayLinkElement, ElementLocation.FirstConnector);
                                    }
                                    else
                                    {
                                        GetLinkElementType(calculateElement, displayLinkElement, ElementLocation.None);
                                    }
                                    // Span info is derived from the sub-element's own status
                                    // flags, not from the group's.
                                    GetOlmLinkElementSpanInfo(calculateElement, displayLinkElement);

                                    // A sequence error flag or a macrobend type forces Fail
                                    // without consulting the validator, the same rule
                                    // GetOlmLinkElementStatus applies.
                                    if (((calculateElement.Status & LinkElementStatus.SequenceError) == LinkElementStatus.SequenceError)
                                      || calculateElement.Type == LinkElementType.Macrobend)
                                    {
                                        displayLinkElement.Status = Status.Fail;
                                    }
                                    else
                                    {
                                        // The validator gets the group and the raw sub-element, so
                                        // thresholds are judged in the context of the group.
                                        displayLinkElement.Status = GetLinkViewStatus(measurementPair.ThresholdsValidator.ValidateSubLinkElement(newLinkElement, subLinkElement));
                                    }
                                    displayLinkElement.GroupStatus = groupElementStatus;


                                    // Only the first visible sub-element of a group carries the
                                    // previous fiber section length; later ones keep the default.
                                    if (subElementIndex == 0)
                                    {
                                        GetOlmLinkElementPreviousFiberSectionLength(calculateElement, displayLinkElement);
                                    }
                                    GetOlmLinkElementData(calculateElement, displayLinkElement);
                                    // Passes the raw count, not subElementIndex, so the
                                    // diagnostics lookup indexes SubLinkElements at the
                                    // sub-element's true position even when hidden entries come
                                    // before it.
                                    GetOlmLinkElementDiagnostics(displayLinkElement, newLinkElementSubElementCount, measurementPair.ThresholdsValidator);

                                    ElementList linkViewElementList = new ElementList(displayLinkElement);
                                    // Each sub-element is added as its own entry; the group
                                    // element itself is never added.
                                    this.linkViewSpecificAdoptee.SetLinkedElement(linkViewElementList);
                                    subElementIndex++;
                                }
                                newLinkElementSubElementCount++;
                            }
                            // Counts only group elements that are visible and have sub-elements,
                            // and gives the MergedGroupIndex of the next group.
                            groupElementIndex++;
                        }
                        else
                        {
                            // Create new data model link element for link elements  
                            OlmLinkElement displayLinkElement = new OlmLinkElement(measurementPair, newLinkElement)
                            {
                                Position = new DataEntity(newLinkElement.Position)
                            };

                            // A plain element is marked FirstConnector only when it is the first
                            // entry of the copied list.
                            GetLinkElementType(newLinkElement, displayLinkElement, newLinkElements.IndexOf(newLinkElement) == 0 ? ElementLocation.FirstConnector : ElementLocation.None);
                            GetOlmLinkElementSpanInfo(newLinkElement, displayLinkElement);
                            // On this path IsSubElement is false, so GetOlmLinkElementStatus takes
                            // its plain-element branch.
                            GetOlmLinkElementStatus(newLinkElement, displayLinkElement, measurementPair.ThresholdsValidator);
                            // Plain elements always try to set the previous fiber length, unlike
                            // sub-elements, where only the first visible one does.
                            GetOlmLinkElementPreviousFiberSectionLength(newLinkElement, displayLinkElement);
                            GetOlmLinkElementData(newLinkElement, displayLinkElement);
                            // This overload passes SubElementIndexInGroup, which stays at its
                            // default here, but the plain-element branch never uses the index.
                            GetOlmLinkElementDiagnostics(displayLinkElement, measurementPair.ThresholdsValidator);

                            ElementList linkViewElementList = new ElementList(displayLinkElement);
                            this.linkViewSpecificAdoptee.SetLinkedElement(linkViewElementList);
                        }
                    } // End of if clause for hidden properties.
                } // End of foreach
            } // Primary measurement check
            else
            {
                // Reached when the primary measurement is not an OlmBidirectionalMeasurement; any
                // elements already added for earlier pairs stay in the model.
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
            // Replaces any earlier LossReflectanceData with a new ElementData.
            var elementData = new ElementData();
            var wavelengthLossReflectance = GetLossReflectanceDataOfElement(newLinkElement);
            elementData.WavelengthLossReflectanceData = wavelengthLossReflectance;
            if (olmLinkElement.IsSubElement)
            {
                // For a sub-element, the group's own physical events are also summarised, so both
                // levels can be shown side by side.
                var groupLossReflectanceData = GetGroupLossReflectanceDataOfElement(olmLinkElement.GroupElement);
                elementData.GroupData = groupLossReflectanceData;
            }
            olmLinkElement.LossReflectanceData = elementData;
        }

        /// <summary>
        /// Gives the same per-wavelength summary as for a single element, applied to the group
        /// element.
        /// </summary>
        private static Dictionary<string, ElementLossReflectance> GetGroupLossReflectanceDataOfElement(LinkElement newLinkElement)
        {
            return GetLossReflectanceDataOfElement(newLinkElement);
        }

        /// <summary>
        /// Maps each formatted wavelength to the formatted loss and reflectance; no physical events
        /// give an empty dictionary.
        /// </summary>
        private static Dictionary<string, ElementLossReflectance> GetLossReflectanceDataOfElement(LinkElement newLinkElement)
        {
            var waveLengthLossReflectanceData = new Dictionary<string, ElementLossReflectance>();
            foreach (var physicalEvent in newLinkElement.PhysicalEvents)
            {
                var wavelength = physicalEvent.Wavelength;
                // The key is the formatted text, so two wavelengths that format to the same string
                // share one entry.
                var formattedWaveLength = OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength);

                // The first physical event for a wavelength wins; later events with the same
                // formatted wavelength are ignored.
                if (!waveLengthLossReflectanceData.ContainsKey(formattedWaveLength))
                {
                    var lossReflectanceValue = new ElementLossReflectance()
                    {
                        Loss = OtdrFormatter.CurrentFormatter.FormatLoss(physicalEvent.PhysicalEvent.Loss, physicalEvent.PhysicalEvent.Status),
                        Reflectance = OtdrFormatter.CurrentFormatter.FormatReflectance(physicalEvent.PhysicalEvent.Reflectance, physicalEvent.PhysicalEvent.Status)
                    };

                    waveLengthLossReflectanceData.Add(formattedWaveLength, lossReflectanceValue);
                }
            }
            return waveLengthLossReflectanceData;
        }

        /// <summary>
        /// Gets the olm link element diagnostics.
        /// </summary>
        /// <param name="olmLinkElement">The olm link element.</param>
        /// <param name="thresholdsValidator">The thresholds validator.</param>
        /// <remarks><paramref name="thresholdsValidator"/> value should be given. Can be null checked to be validated.</remarks>
        private static void GetOlmLinkElementDiagnostics(OlmLinkElement olmLinkElement, ThresholdsValidator thresholdsValidator)
        {
            // Uses the element's stored SubElementIndexInGroup, which BuildOlmElements sets to the
            // visible index for sub-elements.
            GetOlmLinkElementDiagnostics(olmLinkElement, olmLinkElement.SubElementIndexInGroup, thresholdsValidator);
        }

        /// <summary>
        /// Gets the olm link element diagnostics.
        /// </summary>
        /// <param name="olmLinkElement">The olm link element.</param>
        /// <param name="subElementIndexInGroup">The sub element index in group.</param>
        /// <param name="thresholdsValidator">The thresholds validator.</param>
        private static void GetOlmLinkElementDiagnostics(OlmLinkElement olmLinkElement, int subElementIndexInGroup, ThresholdsValidator thresholdsValidator)
        {
            // Combine diagnostics for every physical events using link element status on CS
            var linkDiagnostics = new LinkReportCollection();
            // The reports are fetched once per physical event of OriginalLinkElement, and
            // AddUnique keeps repeats out, so an element with no physical events gets no
            // diagnostics.
            foreach (var event_ in olmLinkElement.OriginalLinkElement.PhysicalEvents)
            {
                LinkReportCollection linkReports;
                if (olmLinkElement.IsSubElement)
                {
                    // For a sub-element, the reports are looked up on the group's raw sub-element
                    // at the given index, so the index must count hidden and null entries too.
                    linkReports = thresholdsValidator.GetLinkReports(olmLinkElement.GroupElement, olmLinkElement.GroupElement.SubLinkElements[subElementIndexInGroup]);
                }
                else
                {
                    linkReports = thresholdsValidator.GetLinkReports(olmLinkElement.OriginalLinkElement);
                }

                foreach (var report in linkReports)
                {
                    linkDiagnostics.AddUnique(report);
                }
            }

            // Diagnosed is true as soon as one report is collected, even if every report has an
            // empty description.
            olmLinkElement.Diagnosed = linkDiagnostics != null && linkDiagnostics.Count > 0;

            // When there are no reports, Diagnostics keeps its previous value, the empty list from
            // the OlmLinkElement constructor.
            if (linkDiagnostics != null && linkDiagnostics.Count > 0)
            {
                var diagnostics = new List<string>();
                foreach (var linkDiagnostic in linkDiagnostics)
                {
                    // Descriptions that are null or empty are dropped, so Diagnostics can be
                    // shorter than the report count.
                    if (!string.IsNullOrEmpty(linkDiagnostic.Description))
                    {
                        diagnostics.Add(linkDiagnostic.Description);
                    }
                }
                olmLinkElement.Diagnostics = diagnostics;
            }
        }

        /// <summary>
        /// Gets the link element from Sub Element
        /// </summary>
        /// <param name="subLinkElement">Sub Link Element</param>
        /// <returns>Link element</returns>
        private static LinkElement GetLinkElementFromSubElement(SubLinkElement subLinkElement)
        {
            // Builds a LinkElement from the sub-element's fields, assigned one to one, so the
            // plain-element helpers can process it.
            LinkElement result = new LinkElement();
            result.Changed = subLinkElement.Changed;
            result.Comment = subLinkElement.Comment;
            result.LinkReports = subLinkElement.LinkReports;
            result.PhysicalEvents = subLinkElement.PhysicalEvents;
            result.Position = subLinkElement.Position;
            result.SplitterRatio = subLinkElement.SplitterRatio;
            result.Type = subLinkElement.Type;
            result.Status = subLinkElement.Status;
            // The sub-element's PreviousFiberSectionVisible is assigned to the result's
            // PreviousFiberSection property.
            result.PreviousFiberSection = subLinkElement.PreviousFiberSectionVisible;
            result.TwoByNSplitter = subLinkElement.TwoByNSplitter;
            result.CustomElementName = subLinkElement.CustomElementName;

            return result;
        }

        /// <summary>
        /// Maps the OLM link element type onto the view type and, for connectors, decides the icon
        /// location; it also fills in the custom name fields.
        /// </summary>
        private static void GetLinkElementType(LinkElement linkElement, OlmLinkElement olmLinkElement, ElementLocation elementLocation)
        {
            switch (linkElement.Type)
            {
                case LinkElementType.Connector:
                    olmLinkElement.Type = ElementType.Connector;

                    // An unterminated start or end overrides any requested location, so such a
                    // connector always gets None.
                    if ((linkElement.Status & LinkElementStatus.StartUnterminated) == LinkElementStatus.StartUnterminated ||
                        (linkElement.Status & LinkElementStatus.EndUnterminated) == LinkElementStatus.EndUnterminated)
                    {
                        olmLinkElement.ElementLocation = ElementLocation.None;
                    }
                    else
                    {
                        // An EndConnector flag wins over the caller's location; otherwise the
                        // caller's FirstConnector or None is kept.
                        olmLinkElement.ElementLocation = (linkElement.Status & LinkElementStatus.EndConnector) == LinkElementStatus.EndConnector ?
                        ElementLocation.LastConnector : elementLocation;
                    }
                    break;
                case LinkElementType.Splice:
                    olmLinkElement.Type = ElementType.Splice;
                    break;
                case LinkElementType.Splitter:
                    olmLinkElement.Type = ElementType.Splitter;
                    // Only splitters copy the ratio and the 2xN flag onto the display element.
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
                // An unmapped type leaves Type untouched, so it keeps the value it had, Unknown
                // for a new element.
                default:
                    break;
            }

            // A non-empty custom name sets the flag; otherwise both the name and the flag are
            // reset, so a stale name never survives.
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
        /// Places the element relative to the span ends A and B from its status flags, checking
        /// them in a fixed order of priority.
        /// </summary>
        private static void GetOlmLinkElementSpanInfo(LinkElement linkElement, OlmLinkElement olmLinkElement)
        {
            // StartNotPresent together with EndNotPresent or EndConnector gives PositionA and
            // PositionB combined, and returns early.
            if ((linkElement.Status & LinkElementStatus.StartNotPresent) == LinkElementStatus.StartNotPresent)
            {
                if ((linkElement.Status & LinkElementStatus.EndNotPresent) == LinkElementStatus.EndNotPresent
                || (linkElement.Status & LinkElementStatus.EndConnector) == LinkElementStatus.EndConnector)
                {
                    olmLinkElement.SpanInfo = SpanInfo.PositionA;
                    olmLinkElement.SpanInfo |= SpanInfo.PositionB;
                    return;
                }
            }
            
            // StartNotPresent alone gives PositionA; it is checked before EndNotPresent, so it
            // wins when both start flags apply without the end flags above.
            if ((linkElement.Status & LinkElementStatus.StartNotPresent) == LinkElementStatus.StartNotPresent)
            {
                olmLinkElement.SpanInfo = SpanInfo.PositionA;
            }
            else if ((linkElement.Status & LinkElementStatus.EndNotPresent) == LinkElementStatus.EndNotPresent)
            {
                olmLinkElement.SpanInfo = SpanInfo.PositionB;
            }
            else if ((linkElement.Status & LinkElementStatus.StartConnector) == LinkElementStatus.StartConnector ||
                    (linkElement.Status & LinkElementStatus.SequenceError) == LinkElementStatus.SequenceError)
            {
                olmLinkElement.SpanInfo = SpanInfo.BeforeA;
            }
            else if ((linkElement.Status & LinkElementStatus.EndConnector) == LinkElementStatus.EndConnector)
            {
                olmLinkElement.SpanInfo = SpanInfo.AfterB;
            }
            else
            {
                // With none of the checked flags set, the element lies between A and B.
                olmLinkElement.SpanInfo = SpanInfo.BetweenAB;
            }
        }

        /// <summary>
        /// Gets the olm link element status.
        /// </summary>
        /// <remarks>If <paramref name="linkElement"/> is a sub element of link element then <paramref name="olmLinkElement"/> 
        /// must be have a value otherwise a new olm link element create with <paramref name="linkElement"/></remarks>
        private static void GetOlmLinkElementStatus(LinkElement linkElement, OlmLinkElement olmLinkElement, ThresholdsValidator thresholdsValidator)
        {

            // The sub-element branch reads GroupElement and SubElementIndexInGroup, so both must
            // be set before this call.
            if (olmLinkElement.IsSubElement)
            {
                // A sequence error or a macrobend fails the element without asking the validator.
                if (((linkElement.Status & LinkElementStatus.SequenceError) == LinkElementStatus.SequenceError) || linkElement.Type == LinkElementType.Macrobend)
                {
                    olmLinkElement.Status = Status.Fail;
                }
                else
                {
                    var linkStatus = thresholdsValidator.ValidateSubLinkElement(olmLinkElement.GroupElement, olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.SubElementIndexInGroup]);
                    olmLinkElement.Status = GetLinkViewStatus(linkStatus);
                }
                // The group's status is recomputed on every call for a sub-element.
                olmLinkElement.GroupStatus = GetLinkViewStatus(thresholdsValidator.ValidateLinkElement(olmLinkElement.GroupElement));
            }
            else
            {
                if (((linkElement.Status & LinkElementStatus.SequenceError) == LinkElementStatus.SequenceError) || linkElement.Type == LinkElementType.Macrobend)
                {
                    olmLinkElement.Status = Status.Fail;
                }
                else
                {
                    // A plain element is validated on its own, and GroupStatus keeps its default.
                    var linkStatus = thresholdsValidator.ValidateLinkElement(linkElement);
                    olmLinkElement.Status = GetLinkViewStatus(linkStatus);
                }
            }
        }

        /// <summary>
        /// Gets the olm link element previous fiber section status.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="olmLinkElement">The olm link element.</param>
        private static void GetOlmLinkElementPreviousFiberSectionLength(LinkElement linkElement, OlmLinkElement olmLinkElement)
        {
            // When there is no visible previous section, PreviousFiberSectionLength is left as it
            // was.
            if (linkElement.PreviousFiberSectionVisible != null)
            {
                olmLinkElement.PreviousFiberSectionLength = new DataEntity(linkElement.PreviousFiberSectionVisible.Length);
            }
        }
    }
}
