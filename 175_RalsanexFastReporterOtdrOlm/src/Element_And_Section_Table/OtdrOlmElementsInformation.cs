/*
 * Turns the link view of the selected fiber measurements into four DataTables: one row per
 * measurement, element and section rows, per-wavelength element loss and reflectance rows, and
 * per-wavelength section loss and attenuation rows. The constructor adds the columns and primary
 * keys once, and the fill methods only clear and refill rows. FillTables reuses or rebuilds the
 * target measurement kept in the static TargetMeasurementUtility.TargetMeasurements.
 * FillTablesWithoutLoadingFileInApplication builds a fresh target each call. Both fill the
 * measurement table first and then walk the element linked list, giving every element, group and
 * section row a running EventID. AddElementLossReflectanceRow then hangs wavelength rows off that
 * EventID and MeasurementID.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Properties;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Umm;
using System.Text;
using System;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
using MeasureDirection = Ralsanex.FastReporter.LinkViewData.LinkViewData.MeasureDirection;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table
{
    /// <summary>
    /// This class is used for diplaying ELement And Secion Tablele in OtdrOlmMeasurementResult.
    /// </summary>
    public sealed class OtdrOlmElementsInformation
    {
        #region ~ Instance ~

        /// <summary>
        /// Created eagerly once per process; GetInstance returns this same object, so every caller
        /// using it shares one set of tables and sees each other's refills. The public constructor
        /// still allows separate instances with their own tables.
        /// </summary>
        private static readonly OtdrOlmElementsInformation Instance = new OtdrOlmElementsInformation();

        public static OtdrOlmElementsInformation GetInstance()
        {
            return Instance;
        }

        #endregion ~ Instance ~

        #region ~ Properties ~

        /// <summary>
        /// Gets or sets Measurement Detail data Table.
        /// </summary>
        public DataTable DtMeasurementDetails { get; set; }

        /// <summary>
        /// Gets or sets Element and  Section Table.
        /// </summary>
        public DataTable DtElementsAndSections { get; set; }

        /// <summary>
        /// Gets or sets Element Details Table.
        /// </summary>
        public DataTable DtElementDetailsByWavelengths { get; set; }

        /// <summary>
        /// Gets or sets Section Details Table.
        /// </summary>
        public DataTable DtSectionDetailsByWavelengths { get; set; }

        #endregion ~ Properties ~

        #region ~ Constructor ~

        /// <summary>
        /// Initializes a new instance of the <see cref="OtdrOlmElementsInformation"/> class.
        /// </summary>
        public OtdrOlmElementsInformation()
        {
            // The tables must exist before the structure builders run, because each builder adds
            // its columns straight to the matching property.
            DtMeasurementDetails = new DataTable();
            DtElementsAndSections = new DataTable();
            DtElementDetailsByWavelengths = new DataTable();
            DtSectionDetailsByWavelengths = new DataTable();

            // Each builder adds columns by name, so the builders run only here: adding the same
            // column name a second time to a DataTable throws.
            BuildMeasurementDetailsTableStructure();
            BuildElementAndSectionTableStructure();
            BuildElementDetailsTableStructure();
            BuildSectionsDetailsTableStructure();
        }

        #endregion ~ Constructor ~

        #region ~ Methods ~

        /// <summary>
        /// Returns true only when the list is non-empty and every measurement type equals one of
        /// the two hard-coded OLM type strings or the OLM configuration resource string. An empty
        /// list returns false, and the first other type ends the loop with false.
        /// </summary>
        private static bool IsOnlyOlmOrOlmBdrType(List<IMeasurement> measurements)
        {
            if (measurements.Count == 0)
            {
                return false;
            }

            foreach (var measurement in measurements)
            {
                var measurementType = measurement.MeasurementType;
                if (measurementType != "iOLM" && measurementType != "iOLM BDR" && !measurement.MeasurementType.Equals(CommonResources.MeasurementTypeIOLM_Config))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fill the Tables.
        /// </summary>
        /// <param name="fillForReports">if set to <c>true</c> [fillfor reports].</param>
        /// <param name="selectedMeasurements">The selected measurements.</param>
        /// <param name="selectedOlmMeasurements">The selected Olm.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="measurementSelectionService">Measurement Selection Service.</param>
        /// <param name="properties">The properties.</param>
        /// <param name="referenceFile">The reference file.</param>
        internal void FillTables(bool fillForReports, List<IMeasurement> selectedMeasurements, List<IMeasurement> selectedOlmMeasurements, ISettings settings, IMeasurementSelectionService measurementSelectionService, IOtdrOlmProperties properties, ITestFile referenceFile)
        {
            // Rows are cleared before any early return, so a missing target measurement leaves all
            // four tables empty but with their schema intact.
            ClearTableContent();

            // The cached target is rebuilt when the selection is mixed, meaning it is neither all
            // OLM-type nor all "OTDR", or when nothing is cached yet. Otherwise the cached target
            // is reused. For an empty selection, All(...) is true, so only a null cache triggers a
            // rebuild. For a selection of one OLM and one OTDR measurement, both tests fail and
            // the target is always rebuilt.
            if ((!IsOnlyOlmOrOlmBdrType(selectedMeasurements) && !selectedMeasurements.All(measurement => measurement.MeasurementType.Equals("OTDR"))) || TargetMeasurementUtility.TargetMeasurements == null)
            {
                // The target is built from selectedOlmMeasurements, not from selectedMeasurements.
                // SetElements must run before MeasurementPairs and the linked list are read; the
                // null-conditional skips it when no target could be built.
                TargetMeasurementUtility.TargetMeasurements = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(selectedOlmMeasurements, fillForReports, settings, measurementSelectionService, properties);
                TargetMeasurementUtility.TargetMeasurements?.SetElements();
            }

            // The value is read back from the static cache, so a target built here or by an
            // earlier call is what drives the tables.
            var targetMeasurements = TargetMeasurementUtility.TargetMeasurements;
            if (targetMeasurements == null)
            {
                return;
            }

            var measurementPairs = targetMeasurements.MeasurementPairs;

            var linkedList = targetMeasurements.LinkViewSpecific.ElementsLinkedList;

            // The measurement table is filled before the element rows. Both take MeasurementID
            // from the position of a pair in this same list, which is what lets rows in the
            // different tables be joined.
            FillMeasurementDatatable(measurementPairs, selectedOlmMeasurements, referenceFile, properties);
            FillEventSectionDatatable(linkedList, measurementPairs);
        }

        /// <summary>
        /// Always builds a new target with the report flag set to true and never stores it in
        /// TargetMeasurementUtility.TargetMeasurements, so the cached target used by FillTables is
        /// left untouched. Unlike FillTables, it matches measurement rows against the measurements
        /// argument rather than selectedOlmMeasurements.
        /// </summary>
        public void FillTablesWithoutLoadingFileInApplication(List<IMeasurement> measurements, List<IMeasurement> selectedOlmMeasurements, ISettings settings, IMeasurementSelectionService measurementSelectionService, IOtdrOlmProperties properties, ITestFile referenceFile)
        {
            ClearTableContent();

            var targetMeasurement = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(selectedOlmMeasurements, true, settings, measurementSelectionService, properties);
            if (targetMeasurement == null)
            {
                return;
            }
            // Elements have to be set on the target before its pairs and element linked list are
            // read below.
            targetMeasurement.SetElements();
            var measurementPairs = targetMeasurement.MeasurementPairs;
            var linkedList = targetMeasurement.LinkViewSpecific.ElementsLinkedList;
            FillMeasurementDatatable(measurementPairs, measurements, referenceFile, properties);
            FillEventSectionDatatable(linkedList, measurementPairs);
        }

        /// <summary>
        /// Clears the table content.
        /// </summary>
        private void ClearTableContent()
        {
            // Only rows are removed; columns and primary keys stay, so the tables can be refilled
            // without rebuilding their structure.
            DtMeasurementDetails.Rows.Clear();
            DtElementsAndSections.Rows.Clear();
            DtElementDetailsByWavelengths.Rows.Clear();
            DtSectionDetailsByWavelengths.Rows.Clear();
        }

        /// <summary>
        /// Fills the measurement datatable
        /// </summary>
        /// <param name="measurementPairs">The measurement pairs coming from Link View</param>
        /// <param name="measurements">The measurements.</param>
        /// <param name="referenceFile">The reference file.</param>
        /// <param name="properties">Otdr Olm Properties</param>
        private void FillMeasurementDatatable(List<MeasurementPair> measurementPairs, List<IMeasurement> measurements, ITestFile referenceFile, IOtdrOlmProperties properties)
        {
            // Adds one row per measurement pair. The table's primary key is MeasurementID plus
            // Direction, so each index and direction combination has to be unique when the row is
            // added.
            foreach (var measurementPair in measurementPairs)
            {
                var dRow = DtMeasurementDetails.NewRow();
                var measurementObject = GetMeasurementObjectFromPrimaryMeasure(measurementPair.PrimaryMeasurement, measurements, properties);
                dRow["Measurement_Object"] = measurementObject;
                // The ID is the pair's position in the list, 0 for the first pair.
                // FillEventSectionDatatable computes the same index for each element's pair, so
                // element rows point back to this row.
                dRow["MeasurementID"] = measurementPairs.IndexOf(measurementPair);
                dRow["Identifiers"] = measurementPair.PrimaryMeasureDetails.Identifiers;
                dRow["Status"] = measurementPair.PrimaryMeasureDetails.Status;
                dRow["Direction"] = measurementPair.PrimaryMeasureDetails.Direction;
                dRow["MeasurementDiagnostics"] = GetMeasurementDiagnostics(measurementPair.PrimaryMeasurement);
                // The reference flag is true only when a matching measurement was found, a
                // reference file was given, and both test file references are the same object;
                // comparing through the interface type is a reference comparison.
                var isRefMeasurement = measurementObject != null && referenceFile != null && measurementObject.TestFile == referenceFile;
                dRow["IsReferanceMeasurement"] = isRefMeasurement;
                DtMeasurementDetails.Rows.Add(dRow);
            }
        }

        /// <summary>
        /// Returns the first measurement in the list whose reader object matches the given measure,
        /// or null when none does. A bidirectional reader is compared with Equals when virtual
        /// bidirectional display is on and the measure is itself bidirectional, and with the !=
        /// operator otherwise. A plain OLM reader is compared with !=, and readers of any other
        /// type are skipped.
        /// </summary>
        private static IMeasurement GetMeasurementObjectFromPrimaryMeasure(IMeasure measure, List<IMeasurement> measurements, IOtdrOlmProperties properties)
        {
            foreach (var iMeasurement in measurements)
            {
                var measurementReaderObject = iMeasurement.MeasurementReaderObject;
                if (measurementReaderObject is OlmBidirectionalMeasurement olmBidirectionalMeasurement)
                {
                    if (properties.DisplayVirtualBdr && measure is OlmBidirectionalMeasurement bidirectionalMeasurement)
                    {
                        if (!bidirectionalMeasurement.Equals(olmBidirectionalMeasurement))
                        {
                            continue;
                        } 
                    }
                    else if (measure != olmBidirectionalMeasurement)
                    {
                        continue;
                    }
                }
                else if (!(measurementReaderObject is OlmMeasurement olmMeasurement) || measure != olmMeasurement)
                {
                    continue;
                }
                return iMeasurement;
            }
            return null;
        }

        /// <summary>
        /// Fills the event section datatable.
        /// </summary>
        /// <param name="linkedList">The linked list.</param>
        /// <param name="measurementPairs">MeasurementPair.</param>
        private void FillEventSectionDatatable(ElementLinkedList linkedList, List<MeasurementPair> measurementPairs)
        {
            // eventCount is the 1-based running ID shared by element, group and section rows.
            // indexInGroup is a running position that grows by one per node, plus one more for
            // nodes holding a group element. sectionNumber counts nodes that produced a visible
            // section. The dictionary remembers the last indexInGroup reached for each first node
            // of a group, so a group split over several nodes resumes where it stopped.
            var current = linkedList.Head;
            int eventCount = 1;
            int indexInGroup = 0;
            int referenceIndex = 0;
            int sectionNumber = 1;
            bool isElementAfterBForCableView = false;
            Dictionary<int, int> firstNodeFullElementIndexDictionary = new Dictionary<int, int>();
            // The do-while also handles an empty list: when Head is null the body's null check
            // skips everything and the loop condition ends it at once.
            do
            {
                if (current != null)
                {
                    bool isSectionVisible = false;
                    var elements = current.Value;
                    int firstNodeNumberInGroup = 0;
                    IElement groupElement = null;

                    // Finds the first element that starts a group, meaning sub-element index 0
                    // with a group element. Its only use is to decide whether this node takes the
                    // extra indexInGroup step. The cable view lookup below uses a wider test.
                    foreach (var element in elements)
                    {
                        if (element.SubElementIndexInGroup == 0 && ((IElement)element).GroupElement != null)
                        {
                            groupElement = (IElement)element;
                            break;
                        }
                    }

                    var isGroupElement = groupElement != null;

                    // Computed once per node from the span flag as it stood before this node, so
                    // the node holding span end B still gets the before-B type.
                    string groupElementType = GetGroupElementTypeForCableView(current, isElementAfterBForCableView);

                    foreach (IElement element in elements)
                    {
                        // Only on the head node, the reference is updated for each element, so it
                        // ends up as the first-node index of the head's last element.
                        if (current == linkedList.Head)
                        {
                            //set the current reference only for the first linked list
                            referenceIndex = element.CableElementDetails?.GroupFirstNode == null ? elements.Index : element.CableElementDetails.GroupFirstNode.Value.Index;
                        }
                        // This is the index of the node where the element's group begins when
                        // cable details name one, and this node's own index otherwise.
                        firstNodeNumberInGroup = element.CableElementDetails?.GroupFirstNode == null ? elements.Index : element.CableElementDetails.GroupFirstNode.Value.Index;

                        // When the element's group began at a different node than the one last
                        // recorded, indexInGroup is restored from the dictionary for that node, or
                        // reset to 0 if it was never seen. For example, an element whose group
                        // starts at node 3, met after node 4, resumes at the value stored for node
                        // 3.
                        if (referenceIndex != firstNodeNumberInGroup)
                        {
                            indexInGroup = firstNodeFullElementIndexDictionary.ContainsKey(firstNodeNumberInGroup) ? firstNodeFullElementIndexDictionary[firstNodeNumberInGroup] : 0;
                        }

                        // List.IndexOf gives -1 when the element's pair is not in
                        // measurementPairs, and that -1 then goes into every row written for it.
                        var elementInfo = new ElementInformation
                        {
                            MeasurementId = measurementPairs.IndexOf(element.MeasurementPair),
                            Direction = element.MeasurementPair.PrimaryMeasureDetails.Direction,
                            LinkElement = element.OriginalLinkElement,
                        };
                        // Overwrites Tag on the link element held in elementInfo: cable elements
                        // receive the element's own Tag, and all other types an empty string.
                        elementInfo.LinkElement.Tag = element.Type.Equals(ElementType.Cable) ? element.Tag : string.Empty;
                        
                        // Depends only on the node and the span flag, so every element of one node
                        // gets the same cable view type.
                        string elementTypeForCableView = GetElementTypeForCableView(current, isElementAfterBForCableView);

                        elementInfo.ElementType = GetElementType(elementInfo.LinkElement);
                        elementInfo.ElementNumber = elements.ElementNumber;

                        elementInfo.HiddenElementNumber = elements.HiddenElementNumber;
                        elementInfo.ElementId = eventCount;
                        elementInfo.Element = element;
                        elementInfo.NodeIndex = elements.Index;
                        elementInfo.ElementTypeForCableView = elementTypeForCableView;
                        elementInfo.FirstNodeNumberInGroup = firstNodeNumberInGroup;
                        elementInfo.IsGroupElement = false;
                        elementInfo.ElementStatus = element.Status;
                        elementInfo.IsDiagnosed = element.Diagnosed;
                        elementInfo.ElementLocation = element.ElementLocation; // Fetch auto or manual element location

                        // When both span flags are set, the element both starts and ends the link,
                        // for example a single-element link. Otherwise PositionA alone marks the
                        // start and PositionB alone marks the end.
                        if ((element.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA && (element.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                        {
                            elementInfo.IsLinkStartElement = true;
                            elementInfo.IsLinkEndElement = true;
                        }
                        else if ((element.SpanInfo & SpanInfo.PositionA) != SpanInfo.None)
                        {
                            elementInfo.IsLinkStartElement = true;
                        }
                        else if ((element.SpanInfo & SpanInfo.PositionB) != SpanInfo.None)
                        {
                            elementInfo.IsLinkEndElement = true;
                        }
                        // A group's own row is written just before the sub-element that opens it,
                        // when its merged position is Left or its sub-element index is 0. The
                        // group row and every sub-element each use up one eventCount. For a group
                        // with two sub-elements starting at ID 7, the group gets 7 and the
                        // sub-elements 8 and 9.
                        if (element.IsSubElement)
                        {
                            if (element.CableElementDetails?.MergedPosition == Direction.Left || element.SubElementIndexInGroup == 0)
                            {
                                var typeForGroupElement = GetElementType(element.GroupElement);

                                var groupInfo = new ElementInformation
                                {
                                    MeasurementId = elementInfo.MeasurementId,
                                    Direction = elementInfo.Direction,
                                    ElementId = eventCount,
                                    GroupId = element.MergedGroupIndex,
                                    IsGroupElement = true,
                                    IndexInGroup = indexInGroup,
                                    Element = element.Element,
                                    LinkElement = element.GroupElement,
                                    ElementType = typeForGroupElement,
                                    ElementStatus = element.GroupStatus,
                                    ElementNumber = elements.ElementNumber,
                                    SectionNumber = (current.Value.ElementNumber != -1) && !current.Value.HasCableSpanStart ? sectionNumber : -1,
                                    HiddenElementNumber = elements.HiddenElementNumber,
                                    NodeIndex = elements.Index,
                                    FirstNodeNumberInGroup = element.CableElementDetails?.GroupFirstNode == null ? elements.Index : element.CableElementDetails.GroupFirstNode.Value.Index,
                                    ElementTypeForCableView = groupElementType
                                };

                                // isSectionVisible latches to true once this node has written a
                                // section row, and is only used to advance sectionNumber. The else
                                // branch still writes a section row whenever section data exist,
                                // even if SectionNumber is -1.
                                if (!isSectionVisible && groupInfo.SectionNumber != -1)
                                {
                                    isSectionVisible = FillSectionCommonInfo(groupInfo);
                                }
                                else
                                {
                                    FillSectionCommonInfo(groupInfo);
                                }
                                FillEventCommonInfo(groupInfo);
                                AddElementLossReflectanceRow(groupInfo, element);
                                eventCount++;
                            }
                            // The sub-element takes the ID after the group row, since eventCount
                            // was just advanced when a group row was written.
                            elementInfo.ElementId = eventCount;
                            // The three leading spaces indent the sub-element's type text under
                            // its group row.
                            elementInfo.ElementType = "   " + GetElementType(elementInfo.LinkElement);

                            // When the node holds a group element, its members sit one position
                            // after the group, so they get indexInGroup + 1 while the group row
                            // keeps indexInGroup.
                            if (isGroupElement)
                            {
                                elementInfo.IndexInGroup = indexInGroup + 1;
                            }
                            else
                            {
                                elementInfo.IndexInGroup = indexInGroup;
                            }
                            elementInfo.IsSubElement = true;

                            FillEventCommonInfo(elementInfo);
                            AddElementLossReflectanceRow(elementInfo, element);
                            eventCount++;
                        }
                        else
                        {
                            elementInfo.GroupId = element.MergedGroupIndex;
                            if (isGroupElement)
                            {
                                elementInfo.IndexInGroup = indexInGroup + 1;
                            }
                            else
                            {
                                elementInfo.IndexInGroup = indexInGroup;
                            }
                            // This is a lifted nullable comparison: it is true unless the cable
                            // details give a sub-element index of -1, and it is also true when
                            // there are no cable details at all, because null differs from -1.
                            elementInfo.IsSubElement = element.CableElementDetails?.SubElementIndexInGroup != -1;

                            // A section number is given only when the node shows an element number
                            // other than -1 and does not start a cable span; otherwise -1 marks it
                            // as unnumbered.
                            elementInfo.SectionNumber = (current.Value.ElementNumber != -1) && !current.Value.HasCableSpanStart ? sectionNumber : -1;

                            if (!isSectionVisible && elementInfo.SectionNumber != -1)
                            {
                                isSectionVisible = FillSectionCommonInfo(elementInfo);
                            }
                            else
                            {
                                FillSectionCommonInfo(elementInfo);
                            }
                            FillEventCommonInfo(elementInfo);
                            AddElementLossReflectanceRow(elementInfo, element);
                            eventCount++;
                        }
                    }
                    // After each node the running position moves by one, or by two when the node
                    // holds a group element. Starting from 0, a grouped node leaves it at 2.
                    indexInGroup = indexInGroup + 1;

                    if (isGroupElement)
                    {
                        indexInGroup = indexInGroup + 1;
                    }
                    // Records the position reached for the group's first node, so a later node in
                    // the same group can resume from it through the lookup above.
                    referenceIndex = firstNodeNumberInGroup;
                    if (firstNodeFullElementIndexDictionary.ContainsKey(firstNodeNumberInGroup))
                    {
                        firstNodeFullElementIndexDictionary[firstNodeNumberInGroup] = indexInGroup;
                    }
                    else
                    {
                        firstNodeFullElementIndexDictionary.Add(firstNodeNumberInGroup, indexInGroup);
                    }

                    // The section counter advances only for nodes with a real element number that
                    // actually produced a section row.
                    if (!((elements.ElementNumber == -1)) && isSectionVisible)
                    {
                        sectionNumber = sectionNumber + 1;
                    }

                    // The flag flips after the node holding span end B has been processed, so only
                    // nodes after that one use the after-B cable view type.
                    if (!isElementAfterBForCableView && current.Value.HasCableSpanEnd)
                    {
                        isElementAfterBForCableView = true;
                    }
                    current = current.Next;
                }
            } while (current != null);
        }

        /// <summary>
        /// Fills the event common information.
        /// </summary>
        /// <param name="elementInfo">The element information.</param>
        private void FillEventCommonInfo(ElementInformation elementInfo)
        {
            // Writes one element or group row. ElementIndex is set to the same value as EventID,
            // and the primary key is ElementIndex, MeasurementID, Direction and IsSection.
            var iOlmLinkElement = elementInfo.LinkElement;
            var dRow = DtElementsAndSections.NewRow();

            dRow["IsSection"] = false;

            dRow["MeasurementID"] = elementInfo.MeasurementId;
            dRow["EventID"] = elementInfo.ElementId;
            dRow["NodeIndex"] = elementInfo.NodeIndex;
            dRow["ElementIndex"] = elementInfo.ElementId;
            dRow["GroupID"] = elementInfo.GroupId;
            dRow["Direction"] = elementInfo.Direction;
            dRow["IndexGroupID"] = elementInfo.IndexInGroup;
            dRow["ElementNumber"] = elementInfo.ElementNumber;
            dRow["HiddenElementNumber"] = elementInfo.HiddenElementNumber;
            dRow["IsGroupElement"] = elementInfo.IsGroupElement;
            dRow["IsSubElement"] = elementInfo.IsSubElement;
            dRow["IsLinkStartElement"] = elementInfo.IsLinkStartElement;
            dRow["IsLinkEndElement"] = elementInfo.IsLinkEndElement;
            dRow["ElementStatus"] = elementInfo.ElementStatus;
            dRow["IsDiagnosed"] = elementInfo.IsDiagnosed;
            dRow["ElementLocation"] = elementInfo.ElementLocation.ToString();
            dRow["FirstNodeNumberInGroup"] = elementInfo.FirstNodeNumberInGroup;
            dRow["Type"] = elementInfo.ElementType;
            // Position.Value requires the element to have a position. The distance is stored as
            // formatted text, so the column is a string.
            dRow["position"] = OtdrFormatter.CurrentFormatter.FormatDistance(elementInfo.Element.Position.Value, false);
            dRow["IElement"] = elementInfo.Element;

            if (iOlmLinkElement.Changed)
            {
                dRow["ElementChanged"] = true;
            }
            else
            {
                dRow["ElementChanged"] = false;
            }

            // The row is marked as added only when the AddedByUser bit is set in the link
            // element's status flags.
            if ((iOlmLinkElement.Status & LinkElementStatus.AddedByUser) == LinkElementStatus.AddedByUser)
            {
                dRow["ElementAdded"] = true;
            }
            else
            {
                dRow["ElementAdded"] = false;
            }

            // Only link elements without sub-link elements get a diagnostics text; group rows
            // leave the column at its default.
            if (iOlmLinkElement.SubLinkElements.Count == 0)
            {
                dRow["Diagnostics"] = GetDiagnostics(elementInfo.Element);
            }

            dRow["ElementTypeForCableView"] = elementInfo.ElementTypeForCableView;
            // Always empty here; nothing in this class sets the bidirectional loss type.
            dRow["BidirectionalLossType"] = string.Empty;
            // An element row and its section row share ElementIndex, MeasurementID and Direction,
            // and differ only in IsSection, which keeps their primary keys distinct.
            DtElementsAndSections.Rows.Add(dRow);
        }

        /// <summary>
        /// Fills the section information.
        /// </summary>
        /// <param name="elementInfo">The element information.</param>
        private bool FillSectionCommonInfo(ElementInformation elementInfo)
        {
            // Adds a section row only when the element's section data hold at least one non-null
            // wavelength entry, and returns true exactly when a row was added. The loop checks
            // every entry and does not stop at the first hit.
            bool isSectionVisible = false;
            bool isSectionPresent = false;
            if (elementInfo.Element.SectionData != null)
            {
                foreach (KeyValuePair<string, SectionLossAttenuation> physicalEvent in elementInfo.Element.SectionData.WavelengthSectionLossAttenuationData)
                {
                    if (physicalEvent.Value != null)
                    {
                        isSectionPresent = true;
                    }
                }
            }

            if (isSectionPresent)
            {
                var dRow = DtElementsAndSections.NewRow();

                dRow["MeasurementID"] = elementInfo.MeasurementId;
                dRow["EventID"] = elementInfo.ElementId;
                dRow["ElementIndex"] = elementInfo.ElementId;
                dRow["IElement"] = elementInfo.Element;
                dRow["Direction"] = elementInfo.Direction;
                dRow["NodeIndex"] = elementInfo.NodeIndex;
                

                dRow["IsGroupElement"] = false;
                dRow["IsSubElement"] = false;
                dRow["IsLinkStartElement"] = false;
                dRow["IsLinkEndElement"] = false;
                dRow["IsDiagnosed"] = false;
                dRow["ElementStatus"] = elementInfo.ElementStatus;

                // Section rows get the section label as type and IndexGroupID -1, and leave the
                // element-only flags false.
                dRow["Type"] = Resources.Section;
                dRow["IsSection"] = true;
                dRow["IndexGroupID"] = -1;
                dRow["FirstNodeNumberInGroup"] = elementInfo.FirstNodeNumberInGroup;
                dRow["SectionNumber"] = elementInfo.SectionNumber;
                // A section's position is the fiber length before the element, not the element's
                // own position, so PreviousFiberSectionLength must have a value.
                dRow["position"] = OtdrFormatter.CurrentFormatter.FormatDistance(elementInfo.Element.PreviousFiberSectionLength.Value, false);

                DtElementsAndSections.Rows.Add(dRow);
                isSectionVisible = true;
            }
            return isSectionVisible;
        }

        /// <summary>
        /// Builds the Element and Section data table Structure.
        /// </summary>
        private void BuildElementAndSectionTableStructure()
        {
            // Column order follows the Add calls, not the order the columns are built. The four
            // key columns are kept in variables so the primary key can be set at the end.
            var measurementId = BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null);
            DtElementsAndSections.Columns.Add(measurementId);
            var eventId = BuildDataColumn("EventID", typeof(int), 0, string.Empty, null);
            var groupId = BuildDataColumn("GroupID", typeof(int), 0, string.Empty, null);
            DtElementsAndSections.Columns.Add(eventId);
            DtElementsAndSections.Columns.Add(groupId);
            DtElementsAndSections.Columns.Add(BuildDataColumn("IndexGroupID", typeof(int), 1, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("FirstNodeNumberInGroup", typeof(int), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("NodeIndex", typeof(int), 1, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("ElementNumber", typeof(int), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("SectionNumber", typeof(int), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("HiddenElementNumber", typeof(int), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("IsGroupElement", typeof(bool), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("IsSubElement", typeof(bool), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("BidirectionalLossType", typeof(string), 0, string.Empty, null));
            var isSection = BuildDataColumn("IsSection", typeof(bool), 0, string.Empty, null);
            DtElementsAndSections.Columns.Add(isSection);
            DtElementsAndSections.Columns.Add(BuildDataColumn("Type", typeof(string), 0, string.Empty, null));
            // The unit label for the position column comes from the conversion helper for a
            // centimetre base unit; the positions themselves are stored as formatted strings.
            var lengthUnit = OtdrOlmConversionHelper.GetLinkLengthUnit(Unit.cm);
            DtElementsAndSections.Columns.Add(BuildDataColumn("position", typeof(string), 3, lengthUnit, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("ElementChanged", typeof(bool), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("ElementAdded", typeof(bool), 0, string.Empty, null));
            var elementIndex = BuildDataColumn("ElementIndex", typeof(int), 0, string.Empty, null);
            DtElementsAndSections.Columns.Add(elementIndex);
            var direction = BuildDataColumn("Direction", typeof(MeasureDirection), 0, string.Empty, null);
            DtElementsAndSections.Columns.Add(direction);
            DtElementsAndSections.Columns.Add(BuildDataColumn("IElement", typeof(IElement), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("Diagnostics", typeof(string), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("IsLinkStartElement", typeof(bool), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("IsLinkEndElement", typeof(bool), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("IsDiagnosed", typeof(bool), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("ElementStatus", typeof(Status), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("ElementLocation", typeof(string), 0, string.Empty, null));
            DtElementsAndSections.Columns.Add(BuildDataColumn("ElementTypeForCableView", typeof(string), 0, string.Empty, null));
            // The key lets one element row and one section row exist for the same element,
            // measurement and direction.
            DtElementsAndSections.PrimaryKey = new DataColumn[] { elementIndex, measurementId, direction, isSection };
        }

        /// <summary>
        /// Builds the Element Details data table Structure.
        /// </summary>
        private void BuildElementDetailsTableStructure()
        {
            // No primary key is set on this table, so several wavelength rows for the same event
            // are allowed, one per wavelength entry.
            var measurementId = BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null);
            DtElementDetailsByWavelengths.Columns.Add(measurementId);
            var eventId = BuildDataColumn("EventID", typeof(int), 0, string.Empty, null);
            var groupId = BuildDataColumn("GroupID", typeof(int), 0, string.Empty, null);
            DtElementDetailsByWavelengths.Columns.Add(eventId);
            DtElementDetailsByWavelengths.Columns.Add(groupId);
            DtElementDetailsByWavelengths.Columns.Add(BuildDataColumn("Loss", typeof(string), 3, "dB", null));
            DtElementDetailsByWavelengths.Columns.Add(BuildDataColumn("Reflectance", typeof(string), 1, "dB", null));
            DtElementDetailsByWavelengths.Columns.Add(BuildDataColumn("Loss_Status", typeof(Verdict), 3, "dB", null));
            DtElementDetailsByWavelengths.Columns.Add(BuildDataColumn("Bidir_Loss_Status", typeof(Verdict), 3, "dB", null));
            DtElementDetailsByWavelengths.Columns.Add(BuildDataColumn("Reflectance_Status", typeof(Verdict), 1, "dB", null));
            var elementIndex = BuildDataColumn("ElementIndex", typeof(int), 0, string.Empty, null);
            DtElementDetailsByWavelengths.Columns.Add(elementIndex);
            var direction = BuildDataColumn("Direction", typeof(MeasureDirection), 0, string.Empty, null);
            DtElementDetailsByWavelengths.Columns.Add(direction);
            var wavelength = BuildDataColumn("Wavelength", typeof(double), 0, OtdrOlmConstants.WavelengthUnit, null);
            DtElementDetailsByWavelengths.Columns.Add(wavelength);
        }

        /// <summary>
        /// Builds the measurement details table structure.
        /// </summary>
        private void BuildMeasurementDetailsTableStructure()
        {
            // The Direction column is built before MeasurementDiagnostics but added after it; only
            // the Add order decides column position.
            DtMeasurementDetails.Columns.Add(BuildDataColumn("Measurement_Object", typeof(IMeasurement), 0, string.Empty, null));
            DataColumn[] primaryKeyColumns = new DataColumn[2];
            var measurementId = BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null);
            DtMeasurementDetails.Columns.Add(measurementId);
            primaryKeyColumns[0] = measurementId;
            DtMeasurementDetails.Columns.Add(BuildDataColumn("Identifiers", typeof(string), 0, string.Empty, null));
            DtMeasurementDetails.Columns.Add(BuildDataColumn("Status", typeof(string), 0, string.Empty, null));
            var direction = BuildDataColumn("Direction", typeof(MeasureDirection), 0, string.Empty, null);
            DtMeasurementDetails.Columns.Add(BuildDataColumn("MeasurementDiagnostics", typeof(string), 0, string.Empty, null));
            DtMeasurementDetails.Columns.Add(direction);
            DtMeasurementDetails.Columns.Add(BuildDataColumn("IsReferanceMeasurement", typeof(bool), 0, string.Empty, null));
            primaryKeyColumns[1] = direction;
            // MeasurementID plus Direction is the key, matching the values
            // FillMeasurementDatatable writes for each pair.
            DtMeasurementDetails.PrimaryKey = primaryKeyColumns;
        }

        /// <summary>
        /// Builds the Sections Details data table structure.
        /// </summary>
        private void BuildSectionsDetailsTableStructure()
        {
            // The key is MeasurementID, EventID, Direction and Wavelength, so each event may carry
            // only one section row per wavelength and direction.
            var measurementId = BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null);
            DtSectionDetailsByWavelengths.Columns.Add(measurementId);
            var eventId = BuildDataColumn("EventID", typeof(int), 0, string.Empty, null);
            DtSectionDetailsByWavelengths.Columns.Add(eventId);
            var sectionId = BuildDataColumn("SectionID", typeof(int), 0, string.Empty, null);
            DtSectionDetailsByWavelengths.Columns.Add(sectionId);
            var direction = BuildDataColumn("Direction", typeof(MeasureDirection), 0, string.Empty, null);
            var wavelength = BuildDataColumn("Wavelength", typeof(double), 0, OtdrOlmConstants.WavelengthUnit, null);
            DtSectionDetailsByWavelengths.Columns.Add(wavelength);
            DtSectionDetailsByWavelengths.Columns.Add(BuildDataColumn("Loss", typeof(string), 3, "dB", null));
            DtSectionDetailsByWavelengths.Columns.Add(BuildDataColumn("Attenuation", typeof(string), 3, "dB", null));
            DtSectionDetailsByWavelengths.Columns.Add(BuildDataColumn("Attenuation_Status", typeof(Verdict), 3, "dB", null));
            DtSectionDetailsByWavelengths.Columns.Add(direction);
            DtSectionDetailsByWavelengths.PrimaryKey = new DataColumn[] { measurementId, eventId, direction, wavelength };
        }

        /// <summary>
        /// Builds the data column.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="datatype">The datatype.</param>
        /// <param name="significantDigit">The significant digit.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="thresholdItems">The threshold items.</param>
        /// <returns>ResultDataColumn.</returns>
        private ResultDataColumn BuildDataColumn(string caption, Type datatype, ushort significantDigit, string unit, ThresholdItemCollection thresholdItems)
        {
            // All columns go through this wrapper. It passes caption, type, significant digits and
            // unit straight to ResultDataColumn, and every caller passes null for thresholds.
            var resultDataColumn = new ResultDataColumn(caption, datatype, significantDigit, unit, thresholdItems);
            return resultDataColumn;
        }

        /// <summary>
        /// Sets the specfic row in Section and Element Datatable.
        /// </summary>
        /// <param name="elementInfo">The element information.</param>
        /// <param name="element">The element.</param>
        private void AddElementLossReflectanceRow(ElementInformation elementInfo, IElement element)
        {
            // No wavelength rows are written when the link element has no physical events, even if
            // loss data exist.
            if (elementInfo.LinkElement.PhysicalEvents == null)
            {
                return;
            }
            bool isElementSectionDataPresent = false;

            if (elementInfo.Element.SectionData != null)
            {
                // The flag is true when any section wavelength entry is non-null; iterating the
                // filtered sequence only serves to detect that.
                foreach (KeyValuePair<string, SectionLossAttenuation> physicalEvent in elementInfo.Element.SectionData.WavelengthSectionLossAttenuationData.Where(physicalEvent => physicalEvent.Value != null))
                {
                    isElementSectionDataPresent = true;
                }
            }

            // Group rows read the per-wavelength values from the group data, which requires
            // LossReflectanceData to be a GroupElementData. Other rows read the element's own
            // wavelength dictionary. Each wavelength key gives one element-detail row.
            foreach (KeyValuePair<string, ElementLossReflectance> elementLossReflectance in elementInfo.IsGroupElement ? ((GroupElementData)elementInfo.Element.LossReflectanceData).GroupData : elementInfo.Element.LossReflectanceData.WavelengthLossReflectanceData)
            {
                var dRow = DtElementDetailsByWavelengths.NewRow();

                dRow["MeasurementID"] = elementInfo.MeasurementId;
                dRow["GroupID"] = elementInfo.GroupId;
                dRow["EventID"] = elementInfo.ElementId;
                dRow["Wavelength"] = elementLossReflectance.Key;
                dRow["Direction"] = elementInfo.Direction;
                dRow["Loss"] = elementLossReflectance.Value.Loss;
                dRow["Loss_Status"] = elementLossReflectance.Value.LossStatus;
                dRow["Bidir_Loss_Status"] = elementLossReflectance.Value.BidirLossStatus;
                dRow["Reflectance"] = elementLossReflectance.Value.Reflectance;
                dRow["Reflectance_Status"] = elementLossReflectance.Value.ReflectanceStatus;

                DtElementDetailsByWavelengths.Rows.Add(dRow);

                // When section data exist, a section row is added for the same wavelength key,
                // with its loss and attenuation looked up under that key in the section
                // dictionary.
                if (isElementSectionDataPresent)
                {
                    var dRowSection = DtSectionDetailsByWavelengths.NewRow();
                    dRowSection["MeasurementID"] = elementInfo.MeasurementId;
                    dRowSection["EventID"] = elementInfo.ElementId;
                    dRowSection["Wavelength"] = elementLossReflectance.Key;
                    dRowSection["Direction"] = elementInfo.Direction;
                    var sectionWavelengthLoss = elementInfo.Element.SectionData.WavelengthSectionLossAttenuationData[elementLossReflectance.Key];

                    dRowSection["Loss"] = sectionWavelengthLoss.Loss;
                    dRowSection["Attenuation"] = sectionWavelengthLoss.Attenuation;
                    dRowSection["Attenuation_Status"] = sectionWavelengthLoss.AttenuationStatus;

                    DtSectionDetailsByWavelengths.Rows.Add(dRowSection);
                }
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        internal void Clear()
        {
            // Removes rows from all four tables and keeps their columns. The null-conditionals
            // cover tables replaced with null through the public setters.
            DtElementDetailsByWavelengths?.Clear();
            DtElementsAndSections?.Clear();
            DtMeasurementDetails?.Clear();
            DtSectionDetailsByWavelengths?.Clear();
        }

        /// <summary>
        /// Gets the type of the element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>string.</returns>
        private string GetElementType(LinkElement element)
        {
            // A link element with sub-link elements always gets the group label, whatever its
            // type. Otherwise the label depends on the type: connectors, splices, splitters and
            // couplers use the custom name when one is set. Types not listed in the switch return
            // an empty string.
            string elementType = string.Empty;
            bool flag = false;

            if (element.SubLinkElements.Count != 0)
            {
                elementType = Resources.Group_Details;
                flag = true;
            }

            if (flag)
            {
                return elementType;
            }
            switch (element.Type)
            {
                case LinkElementType.Connector:
                    elementType = string.IsNullOrEmpty(element.CustomElementName) ? Resources.ElementType_Connector : element.CustomElementName;
                    break;
                case LinkElementType.Splice:
                    elementType = string.IsNullOrEmpty(element.CustomElementName) ? Resources.ElementType_Splice : element.CustomElementName;
                    break;
                case LinkElementType.Splitter:
                    // A splitter without a custom name shows its label followed by the ratio; for
                    // example, a ratio of 8 on a non-2xN splitter gives "1:8".
                    elementType = string.IsNullOrEmpty(element.CustomElementName) ? string.Format("{0} {1}", Resources.ElementType_Splitter, this.GetSplitterRatio(element.SplitterRatio, element.TwoByNSplitter)) : element.CustomElementName;
                    break;
                case LinkElementType.OutOfRange:
                    elementType = Resources.ElementType_OutOfRange;
                    break;
                case LinkElementType.Macrobend:
                    elementType = Resources.ELEMENTTYPE_MICROBEND;
                    break;
                case LinkElementType.Fault:
                    elementType = Resources.Fault;
                    break;
                case LinkElementType.Switch:
                    elementType = Resources.Switch;
                    break;
                case LinkElementType.Coupler:
                    elementType = string.IsNullOrEmpty(element.CustomElementName) ? Resources.Coupler : element.CustomElementName;
                    break;
                case LinkElementType.UnbalancedSplitter:
                    // Unbalanced splitters get their label from ElementOperations, built from the
                    // tag, ratio, splitter ratio and pass-through flag, and the custom name is not
                    // consulted.
                    elementType = ElementOperations.GetUnbalancedSplitterElementType(element.Tag, element.Ratio, element.SplitterRatio, element.UnbalancedSplitterPassThru);
                    break;
            }
            return elementType;
        }

        /// <summary>
        /// Joins the element's diagnostics into one text, one line each separated by "\n". Each
        /// line starts with the marker character decoded from a single byte in code page 1252,
        /// followed by a space. The hashtable drops repeats, so the entries A, B, A give two lines,
        /// for A and B, in first-seen order.
        /// </summary>
        private string GetDiagnostics(IElement objelement)
        {
            string value = string.Empty;
            System.Collections.Hashtable hDiagnostics = new System.Collections.Hashtable();
            byte[] bytes = new byte[] { 149 };
            string charPoint = System.Text.Encoding.GetEncoding(1252).GetString(bytes);
            foreach (string eDiagnostics in ((IElement)objelement).Diagnostics)
            {
                if (value == string.Empty)
                {
                    value = charPoint + " " + eDiagnostics;
                    hDiagnostics.Add(eDiagnostics, eDiagnostics);
                }
                else if (!hDiagnostics.ContainsKey(eDiagnostics))
                {
                    value = value + "\n" + charPoint + " " + eDiagnostics;
                    hDiagnostics.Add(eDiagnostics, eDiagnostics);
                }
            }


            return value;
        }

        /// <summary>
        /// Gets the diagnostics.
        /// </summary>
        /// <param name="olmMeasure">The OLM results.</param>
        /// <returns>string.</returns>
        public string GetMeasurementDiagnostics(IMeasure olmMeasure)
        {
            string measurementDiagnostic_Value;
            measurementDiagnostic_Value = string.Empty;
            byte[] bytes = new byte[] { 149 };
            string charPoint = System.Text.Encoding.GetEncoding(1252).GetString(bytes);

            bool isAnyElementHidden = false;
            LinkElementCollection olmLinkElements = null;

            if (olmMeasure is OlmMeasurement)
            {
                olmLinkElements = ((OlmMeasurement)olmMeasure).LinkElements;
            }
            else if (olmMeasure is OlmBidirectionalMeasurement)
            {
                olmLinkElements = ((OlmBidirectionalMeasurement)olmMeasure).LinkElements;
            }

            if (olmLinkElements != null)
            {
                foreach (var linkElement in olmLinkElements)
                {
                    if (linkElement.Hidden)
                    {
                        isAnyElementHidden = true;
                    }
                    if (linkElement.SubLinkElements.Count > 0 && linkElement.SubLinkElements.Any(subLinkElement => subLinkElement.Hidden))
                    {
                        isAnyElementHidden = true;
                    }

                    // The check sits inside the loop, so the first hidden element found stops the
                    // scan and the message is added once.
                    if (isAnyElementHidden)
                    {
                        measurementDiagnostic_Value = charPoint + " " + Resources.Message_Measurement_Diagnostics;
                        break;
                    }
                }
            }

            LinkReportCollection oLinkReports = null;
            // Any measure that is not bidirectional is cast to OlmMeasurement to read its link
            // reports.
            if (olmMeasure is OlmBidirectionalMeasurement)
            {
                oLinkReports = ((OlmBidirectionalMeasurement)olmMeasure).LinkReports;
            }
            else
            {
                oLinkReports = ((OlmMeasurement)olmMeasure).LinkReports;
            }

            foreach (var eDiagnostics in oLinkReports)
            {
                // The first report is added while the text is still empty, even if its description
                // is empty. Later descriptions are skipped when empty or when already contained
                // anywhere in the text, so a description that is a substring of an earlier line is
                // dropped too.
                if (string.IsNullOrEmpty(measurementDiagnostic_Value))
                {
                    measurementDiagnostic_Value = charPoint + " " + eDiagnostics.Description;
                }
                else if (!string.IsNullOrEmpty(eDiagnostics.Description) && !measurementDiagnostic_Value.Contains(eDiagnostics.Description))
                {
                    measurementDiagnostic_Value = measurementDiagnostic_Value + "\n" + charPoint + " " + eDiagnostics.Description;
                }
            }


            return measurementDiagnostic_Value;
        }

        /// <summary>
        /// A ratio of 0 gives "1:?". Otherwise the prefix is "2:" for a 2xN splitter and "1:" for
        /// others, so 32 gives "1:32" or "2:32".
        /// </summary>
        private string GetSplitterRatio(int splitterRatio, bool isTwoByNSplitter)
        {
            string ratio = string.Empty;

            if (splitterRatio == 0)
            {
                ratio = "1:" + "?";
            }
            else
            {
                ratio = (isTwoByNSplitter ? "2:" : "1:") + splitterRatio;
            }

            return ratio;
        }

        /// <summary>
        /// An editable splitter shows only "1:N". Otherwise the tap fraction is scaled to a whole
        /// percentage and shown with its complement. For example, 0.7 with ratio 4 gives "70/30
        /// 1:4", a pass-through with ratio 0 gives "70/30 1:1", and a non-pass-through splitter has
        /// the port label appended.
        /// </summary>
        private string GetUnbalancedSplitterRatio(int splitterRatio, float splitterPercentage, bool isUnbalancedSplitterPassThru, bool isEditableUnbalancedSplitter)
        {
            string ratio;

            if (isEditableUnbalancedSplitter)
            {
                ratio = $"1:{splitterRatio}";
            }
            else
            {
                // Convert.ToUInt32 rounds the scaled float to the nearest whole number, with
                // halves rounded to the even value.
                var percentage = Convert.ToUInt32(splitterPercentage * 100);

                if (isUnbalancedSplitterPassThru)
                {
                    if (splitterRatio != 0)
                    {
                        ratio = $"{percentage}/{100u - percentage} 1:{splitterRatio}";
                    }
                    else
                    {
                        ratio = $"{percentage}/{100u - percentage} 1:1";
                    }
                }
                else
                {
                    ratio = $"{percentage}/{100u - percentage} 1:{splitterRatio} {Resources.ElementType_UnbalancedSplitterPort}";
                }
            }

            return ratio;
        }

        /// <summary>
        /// Returns the node's cable view type, or an empty string when any step throws, for example
        /// on an empty node. Before span end B has passed, a node holding a span end uses its
        /// element flagged PositionB, or element 0 if none is flagged. After it, element 0 is used
        /// and false is passed to ElementOperations.GetElementType instead of true.
        /// </summary>
        private string GetElementTypeForCableView(ElementNode linkElementNode, bool isElementAfterBForCableView)
        {
            string elementTypeForCableView = string.Empty;
            try
            {
                ElementList elements = linkElementNode.Value;

                if (!isElementAfterBForCableView)
                {
                    if (linkElementNode.Value.HasCableSpanEnd || linkElementNode.Value.HasCableSpanStartSpanEnd)
                    {
                        var checkEndSpanElement = elements.Find(e => (e.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB) as IElement;

                        if (checkEndSpanElement == null)
                        {
                            checkEndSpanElement = elements[0] as IElement;
                        }

                        elementTypeForCableView = ElementOperations.GetElementType(checkEndSpanElement.OriginalLinkElement, true);
                    }
                    else
                    {
                        elementTypeForCableView = ElementOperations.GetElementType(((IElement)elements[0]).OriginalLinkElement, true);
                    }
                }
                else
                {
                    elementTypeForCableView = ElementOperations.GetElementType(((IElement)elements[0]).OriginalLinkElement, false);
                }
            }
            catch (Exception)
            {
            }

            return elementTypeForCableView;
        }

        /// <summary>
        /// Returns the cable view type of the node's group, or an empty string when no element with
        /// cable details, merged Left or sub-element index 0, and a group element is found, or when
        /// any step throws.
        /// </summary>
        private string GetGroupElementTypeForCableView(ElementNode linkElementNode, bool isElementAfterBForCableView)
        {
            string elementTypeForCableView = string.Empty;
            try
            {
                ElementList elements = linkElementNode.Value;

                IElement groupElement = null;

                foreach (var element in elements)
                {
                    if (element.CableElementDetails == null)
                    {
                        continue;
                    }

                    if (element.CableElementDetails.MergedPosition == Direction.Left || element.SubElementIndexInGroup == 0)
                    {
                        if (((IElement)element).GroupElement != null)
                        {
                            groupElement = (IElement)element;
                            break;
                        }
                    }
                }

                if (groupElement != null)
                {
                    if (!isElementAfterBForCableView)
                    {
                        // At a span end before B, an element with sub-elements, the PositionB flag
                        // and a group element is preferred. The group-opening element found above
                        // is the fallback, and the type comes from that element's group element.
                        if (linkElementNode.Value.HasCableSpanEnd || linkElementNode.Value.HasCableSpanStartSpanEnd)
                        {
                            IElement checkEndSpanElement = null;

                            foreach (var element in elements)
                            {
                                if (element.SubElements.Count > 0 && (element.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB && ((IElement)element).GroupElement != null)
                                {
                                    checkEndSpanElement = (IElement)element;
                                    break;
                                }
                            }

                            if (checkEndSpanElement == null)
                            {
                                checkEndSpanElement = groupElement;
                            }

                            elementTypeForCableView = ElementOperations.GetElementType(checkEndSpanElement.GroupElement, true);
                        }
                        else
                        {
                            elementTypeForCableView = ElementOperations.GetElementType(groupElement.GroupElement, true);
                        }
                    }
                    else
                    {
                        // After span end B, the group-opening element's group element is used
                        // directly, with false passed instead of true.
                        elementTypeForCableView = ElementOperations.GetElementType(groupElement.GroupElement, false);
                    }
                }
            }
            catch (Exception)
            {
            }
            return elementTypeForCableView;
        }

        #endregion ~ Methods ~
    }
}
