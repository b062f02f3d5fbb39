/*
 * Builds the rows of an Excel report DataTable from iOLM link measurements: one row per element or
 * fiber section for each selected wavelength, plus link-view, cable-view and fibers-view images.
 * FillOlmTable drives the per-measurement path. It finds the measurement's rows in the
 * MatchedFilesDetails table by UniqueID, turns their Wavelength values into strings, and passes
 * them to FillOlmMeasurementDetails, which walks the element linked list and calls
 * FillSectionInformation and FillElementInformation. The Build helpers use fieldMapping keys
 * directly as column names, so the table needs a column for every mapped key a helper writes and
 * for the fixed columns such as UniqueID and ElementSectionID. FillGraphImage uses the same
 * selectedMeasurements and reportDataSet instance state to attach images to rows that share a
 * UniqueID, or to new rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing.Imaging;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.WpfCanvas;
using Ralsanex.Common.Types.Status;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.LinkElementFind;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Puppeteer = PuppeteerSharp.Puppeteer;
using PaperFormat = PuppeteerSharp.Media.PaperFormat;
using Ralsanex.FastReporter.OtdrOlm.PdfReport.HelperClasses;
using Ralsanex.FastReporter.OtdrOlm.ExcelReports;
using System.Resources;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.iOLM.HelperClass;
using Ralsanex.FastReporter.iOLM.Interface;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.OtdrDataHelper;
using Ralsanex.Umm;

namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport
{
    public partial class ExcelReports
    {
        /// <summary>
        /// Fills the elements information
        /// </summary>
        public static void FillElementInformation(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, List<string> wavelengths, string uniqueId, ref int elementIndex, IElement iElement, ref int elementNumber, string elementTypeForCableView, string strSpanStatus)
        {
            // When the element is the first sub-element of a group, rows for the group as a whole
            // are written first with isGroupData set to true. This makes group rows appear once
            // per group, just ahead of its first member. The cast requires LossReflectanceData to
            // be a GroupElementData, otherwise it throws InvalidCastException.
            if (iElement.IsSubElement && iElement.ActualSubElementIndexInGroup == 0)
            {
                FillElementInformationPerWavelength(fieldMapping, dt, measurement, wavelengths, uniqueId, elementIndex, iElement, elementNumber,
                    elementTypeForCableView, strSpanStatus, ((GroupElementData)iElement.LossReflectanceData).GroupData, true);
            }
                // The element's own per-wavelength rows are always written, including for the
                // first sub-element after its group rows. elementIndex and elementNumber are read
                // here but not changed, so the caller's counters stay as they were.
                FillElementInformationPerWavelength(fieldMapping, dt, measurement, wavelengths, uniqueId, elementIndex, iElement, elementNumber,
                elementTypeForCableView, strSpanStatus, iElement.LossReflectanceData.WavelengthLossReflectanceData, false);
        }
        
        /// <summary>
        /// Adds one row for each wavelength key that also appears in the wavelengths list, in the
        /// dictionary's key order. Matching is an exact string comparison, so the list must use the
        /// same formatting as the keys. For example, keys "1310", "1550", "1625" and a list of
        /// "1310", "1550" give two rows. An empty dictionary or an empty list adds nothing.
        /// </summary>
        private static void FillElementInformationPerWavelength(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement,
            List<string> wavelengths, string uniqueId, int elementIndex, IElement iElement, int elementNumber, string elementTypeForCableView, string strSpanStatus,
            Dictionary<string, ElementLossReflectance> dicElementLossReflectance, bool isGroupData = false)
        {
            foreach (string tempWavelength in dicElementLossReflectance.Keys)
            {
                if (wavelengths.Contains(tempWavelength))
                {
                    DataRow drEvent = dt.NewRow();

                    // Loss and reflectance columns are filled according to the measurement's
                    // direction. For a bidirectional element, the A→B and B→A values are added
                    // next from the element's two directional halves.
                    AddElementLossReflectance(tempWavelength, dicElementLossReflectance[tempWavelength], drEvent, fieldMapping, iElement, measurement.Direction);
                    if (iElement is OlmBdrLinkElement olmBdrLinkElement)
                    {
                        FillElementLossReflectanceAbOrBa(fieldMapping, olmBdrLinkElement.ElementAB, tempWavelength, drEvent, MeasurementDirection.AB);
                        FillElementLossReflectanceAbOrBa(fieldMapping, olmBdrLinkElement.ElementBA, tempWavelength, drEvent, MeasurementDirection.BA);
                    }

                    // FillMatchId fills the row's match columns. UniqueID is then set directly
                    // from the caller's value rather than recomputed from the measurement.
                    FillMatchId(dt, measurement, drEvent);
                    drEvent["UniqueID"] = uniqueId;

                    // Shared element columns are written first. For bidirectional elements, the
                    // A→B and B→A position and diagnostic columns are added next from each
                    // direction's own element.
                    BuiltElementInformation(iElement, drEvent, fieldMapping, elementNumber, elementTypeForCableView, isGroupData);

                    if (iElement is OlmBdrLinkElement olmBdrElement)
                    {
                        BuiltElementInformationAb(olmBdrElement.ElementAB, drEvent, fieldMapping);
                        BuiltElementInformationBa(olmBdrElement.ElementBA, drEvent, fieldMapping);
                    }
                    // ElementSectionID and HiddenElementNumber both take elementIndex. In
                    // FillOlmMeasurementDetails this is the running counter shared by section and
                    // element rows, so it orders all rows of a link.
                    drEvent["ElementSectionID"] = elementIndex;
                    drEvent["MeasurementType"] = "iOLM";
                    drEvent["HiddenElementNumber"] = elementIndex;
                    drEvent["SpanStatus"] = strSpanStatus;

                    // The visible number is written only for elements without sub-elements and
                    // with a positive number. The ContainsKey check is needed because the DataRow
                    // indexer throws ArgumentException for a missing column.
                    // BuiltElementInformation applies the same rule under the same key.
                    if (iElement.SubElements.Count == 0 && elementNumber > 0 && fieldMapping.ContainsKey("ElementOrSectionNumber"))
                    {
                        drEvent["ElementOrSectionNumber"] = elementNumber;
                    }

                    dt.Rows.Add(drEvent);
                }
            }
        }
        /// <summary>
        /// Picks the loss/reflectance set for one direction of a bidirectional element. Group data
        /// is used when it has any entries, otherwise the per-wavelength data. The dictionary
        /// indexer throws KeyNotFoundException if that direction has no entry for the wavelength.
        /// The cast requires LossReflectanceData to be a GroupElementData.
        /// </summary>
        private static void FillElementLossReflectanceAbOrBa(Dictionary<string, string> fieldMapping,
            IElement elementAbOrBa, string tempWavelength, DataRow drEvent, MeasurementDirection measurementDirection)
        {
            Dictionary<string, ElementLossReflectance> dicElementLossReflectance = elementAbOrBa.LossReflectanceData.WavelengthLossReflectanceData;
            if (((GroupElementData)elementAbOrBa.LossReflectanceData).GroupData.Count > 0)
            {
                dicElementLossReflectance = ((GroupElementData)elementAbOrBa.LossReflectanceData).GroupData;
            }

            AddElementLossReflectanceAbOrBa(tempWavelength, dicElementLossReflectance[tempWavelength],
                elementAbOrBa, drEvent, fieldMapping, measurementDirection);
        }

        /// <summary>
        /// Fills the olm measurement details.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="wavelengths">lis of wavelengths</param>
        private void FillOlmMeasurementDetails(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, List<string> wavelengths, string uniqueId)
        {

            // Three counters work together. elementNumber is the visible element number.
            // sectionNumber is the running ID given to every section row and every element row as
            // ElementSectionID. hiddenSectionNumber is the number shown on section rows, and it
            // stays 0 until a link start element has been seen.
            int elementNumber = 1;
            int sectionNumber = 1;
            int hiddenSectionNumber = 0;
            bool isLinkStartElementDetected = false;
            bool shouldFillCableTypeDetails = false;
            // A link-view model is built from this single measurement. The before-A and after-B
            // visibility settings are assigned before SetElements is called, and the linked list
            // is read only after that call.
            ITargtetMultiMeasurement targtetMultiMeasurement = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(new List<IMeasurement>() { measurement }, OlmProperties.CreateInstance());
            targtetMultiMeasurement.ShowElementsBeforeA = olmSettings.ShowElementsBeforeA;
            targtetMultiMeasurement.ShowElementsAfterB = olmSettings.ShowElementsAfterB;

            targtetMultiMeasurement.SetElements();
            ElementLinkedList elementLinkedList = targtetMultiMeasurement.LinkViewSpecific.ElementsLinkedList;
            bool skipLink = false;
            bool endLink = false;
            // The do-while reads node.Value before any null check, so Head must not be null. An
            // empty list would throw NullReferenceException here.
            ElementNode node = elementLinkedList.Head;

            do
            {
                // Only the first value of each node is used, and only when it is an IElement.
                // Other nodes are skipped, but the walk still moves to the next node.
                if (node.Value[0] is IElement iElement)
                {
                    // When the element belongs to a group, the group element replaces the original
                    // link element. Type, span status and link start/end checks then describe the
                    // group.
                    LinkElement linkElement = (LinkElement)iElement.OriginalLinkElement;
                    if (iElement.GroupElement != null)
                    {
                        linkElement = iElement.GroupElement;
                    }

                    // Once a link start has been seen, each following element node adds one to the
                    // section number. Before a start, or after an end, it is reset to 0. Example:
                    // for nodes A(start), E1, E2, B(end), each with a section, A's section gets 0
                    // and no visible number, then E1, E2 and B get 1, 2 and 3.
                    if (isLinkStartElementDetected)
                    {
                        hiddenSectionNumber++;
                    }
                    else
                    {
                        hiddenSectionNumber = 0;
                    }

                    // A section row is written before its element's rows, because the section is
                    // the fiber leading up to the element. Its ElementSectionID is therefore one
                    // lower than the element's, since sectionNumber is incremented in between.
                    if (iElement.SectionData != null)
                    {
                        FillSectionInformation(fieldMapping, dt, measurement, wavelengths, iElement, sectionNumber, hiddenSectionNumber);
                        sectionNumber++;
                    }

                    // The second argument is true until the first link end element has been
                    // processed, and false for every element after it.
                    string elementTypeForCableView = ElementOperations.GetElementType(linkElement, !shouldFillCableTypeDetails);
                    // skipLink and endLink are passed by ref, so any changes GetSpanStatus makes
                    // carry over to later elements of the walk.
                    string strSpanStatus = OtdrOlmElementsOperations.GetSpanStatus(ref skipLink, ref endLink, linkElement);

                    // sectionNumber goes in as this element's ElementSectionID. Both counters are
                    // then incremented, so the next section or element gets a fresh ID. Example:
                    // starting from 1, a node with a section uses 1 for the section and 2 for the
                    // element, leaving 3 for the next node.
                    FillElementInformation(fieldMapping, dt, measurement, wavelengths, uniqueId, ref sectionNumber, iElement, ref elementNumber, elementTypeForCableView, strSpanStatus);
                    sectionNumber++;
                    elementNumber++;

                    // A link start switches on section numbering for later nodes and a link end
                    // switches it off. If one element is both, the end check runs last and
                    // numbering stays off.
                    if (OtdrOlmSummaryInformation.IsLinkStartElement(linkElement))
                    {
                        isLinkStartElementDetected = true;
                    }

                    if (OtdrOlmSummaryInformation.IsLinkEndElement(linkElement))
                    {
                        isLinkStartElementDetected = false;
                    }

                    // shouldFillCableTypeDetails latches true at the first link end and is never
                    // reset. From then on, GetElementType is called with false for the rest of the
                    // walk.
                    if (!shouldFillCableTypeDetails)
                    {
                        if (OtdrOlmSummaryInformation.IsLinkEndElement(linkElement))
                        {
                            shouldFillCableTypeDetails = true;
                        }
                    }
                }

                node = node.Next;

            } while (node != null);
        }
        
        /// <summary>
        /// Fills the section information
        /// </summary>
        public static void FillSectionInformation(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, List<string> wavelengths, IElement iElement, int elementIndex, int sectionNumber)
        {
            // The length of the fiber leading to this element is formatted without a unit. If
            // there is no previous section length, NaN is formatted. The same string is reused for
            // all wavelengths and for the A→B and B→A length columns.
            string strLength = OtdrFormatter.CurrentFormatter.FormatDistance(iElement.PreviousFiberSectionLength?.Value
                        ?? double.NaN, withUnit: false);
            Dictionary<string, SectionLossAttenuation> dicSectionLossAttenuation = iElement.SectionData.WavelengthSectionLossAttenuationData;
            // The measurement's direction decides which direction-specific columns
            // BuildSectionInformation fills.
            MeasurementDirection measurementDirection = measurement.Direction;
            foreach (string wavelength in dicSectionLossAttenuation.Keys)
            {
                if (wavelengths.Contains(wavelength))
                {
                    // Section rows get their UniqueID from FillUniqueId and the measurement,
                    // whereas element rows take it from the caller.
                    DataRow sectionRow = dt.NewRow();
                    FillMatchId(dt, measurement, sectionRow);
                    FillUniqueId(dt, measurement, sectionRow);

                    sectionRow["MeasurementType"] = "iOLM";
                    BuildSectionInformation(sectionRow, strLength, fieldMapping, sectionNumber, measurementDirection, wavelength, dicSectionLossAttenuation[wavelength]);
                    // For a bidirectional element, both directional halves must have section data
                    // containing this wavelength. Otherwise a null SectionData or the dictionary
                    // indexer throws.
                    if (iElement is OlmBdrLinkElement olmBdrLinkElement)
                    {
                        BuildSectionInformationAb(olmBdrLinkElement.ElementAB.SectionData.WavelengthSectionLossAttenuationData[wavelength], sectionRow, fieldMapping, strLength);
                        BuildSectionInformationBa(olmBdrLinkElement.ElementBA.SectionData.WavelengthSectionLossAttenuationData[wavelength], sectionRow, fieldMapping, strLength);
                    }

                    // ElementSectionID and HiddenElementNumber both take elementIndex.
                    // sectionNumber is used only for the visible ElementOrSectionNumber column.
                    sectionRow["ElementSectionID"] = elementIndex;
                    sectionRow["HiddenElementNumber"] = elementIndex;
                    dt.Rows.Add(sectionRow);
                }
            }
        }

        /// <summary>
        /// Builds a new LinkElement that copies the listed properties of a sub-element. The copy's
        /// PreviousFiberSection is taken from the sub-element's PreviousFiberSectionVisible, and
        /// properties that are not listed keep their defaults.
        /// </summary>
        private static LinkElement GetLinkElementFromSubElement(SubLinkElement subLinkElement)
        {
            return new LinkElement
            {
                Changed = subLinkElement.Changed,
                Comment = subLinkElement.Comment,
                LinkReports = subLinkElement.LinkReports,
                PhysicalEvents = subLinkElement.PhysicalEvents,
                Position = subLinkElement.Position,
                Ratio = subLinkElement.Ratio,
                SplitterRatio = subLinkElement.SplitterRatio,
                Component = subLinkElement.Component,
                Type = subLinkElement.Type,
                Status = subLinkElement.Status,
                PreviousFiberSection = subLinkElement.PreviousFiberSectionVisible,
                CustomElementName = subLinkElement.CustomElementName
            };
        }
        /// <summary>
        /// Fills only the A→B position and diagnostic columns, and only when they are mapped.
        /// Diagnostics are joined with single spaces, so two entries "X" and "Y" become "X Y", and
        /// an empty collection gives an empty string.
        /// </summary>
        private static void BuiltElementInformationAb(IElement iElement, DataRow dr, Dictionary<string, string> fieldMapping)
        {
            foreach (KeyValuePair<string, string> kvp in fieldMapping)
            {
                switch (kvp.Key)
                {
                    case "PositionAndLengthAtoB":
                        dr[kvp.Key] = OtdrFormatter.CurrentFormatter.FormatDistance(iElement.Position.Value, withUnit: false);
                        break;
                    case "DiagnosticAtoB":
                        dr[kvp.Key] = string.Join(" ", iElement.Diagnostics);
                        break;
                }
            }
        }

        /// <summary>
        /// This is the B→A counterpart of BuiltElementInformationAb. It takes its values from the
        /// element of the B→A direction.
        /// </summary>
        private static void BuiltElementInformationBa(IElement iElement, DataRow dr, Dictionary<string, string> fieldMapping)
        {
            foreach (KeyValuePair<string, string> kvp in fieldMapping)
            {
                switch (kvp.Key)
                {
                    case "PositionAndLengthBtoA":
                        dr[kvp.Key] = OtdrFormatter.CurrentFormatter.FormatDistance(iElement.Position.Value, withUnit: false);
                        break;
                    case "DiagnosticBtoA":
                        dr[kvp.Key] = string.Join(" ", iElement.Diagnostics);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the shared element columns for each mapped key and leaves other keys alone, such
        /// as the loss and reflectance columns already set by AddElementLossReflectance. Group rows
        /// get the Group_Details label for both Type and ElementOrSection, and other rows get the
        /// element's type and the Element label.
        /// </summary>
        private static void BuiltElementInformation(IElement element, DataRow dr, Dictionary<string, string> fieldMapping,
            int elementNumber, string elementTypeForCableView, bool isGroupData)
        {
            foreach (KeyValuePair<string, string> kvp in fieldMapping)
            {
                switch (kvp.Key)
                {
                    case "Type":
                        dr[kvp.Key] = isGroupData ? Resources.Group_Details : OtdrOlmElementsOperations.GetElementType(element);
                        break;
                    case "Position":
                    case "PositionAndLength":
                        dr[kvp.Key] = OtdrFormatter.CurrentFormatter.FormatDistance(element.Position.Value, withUnit: false);
                        break;
                    case "Diagnostic":
                        dr[kvp.Key] = string.Join(" ", element.Diagnostics);
                        break;
                    case "Direction":
                        // Element rows always report Bidir here, whatever the measurement's
                        // direction. Section rows report the measurement's actual direction.
                        dr[kvp.Key] = MeasurementDirection.Bidir;
                        break;
                    case "ElementModifiedByUser":
                        // The modified status is read from the original link element, not from the
                        // group element, even for grouped elements.
                        dr["ElementModifiedByUser"] = OtdrOlmElementsOperations.GetElementModifiedStatus(element.OriginalLinkElement).ToString();
                        break;
                    case "ElementOrSectionNumber":
                        if (element.SubElements.Count == 0 && elementNumber > 0)
                        {
                            dr[kvp.Key] = elementNumber;
                        }
                        break;
                    case "ElementOrSection":
                        if (isGroupData)
                        {
                            dr["ElementOrSection"] = Resources.Group_Details;
                        }
                        else
                        {
                            dr["ElementOrSection"] = Resources.Element;
                        }
                        break;
                    case "HiddenElementBasicType":
                        dr[kvp.Key] = element.Type.ToString();
                        break;
                    case "TypeForCableView":
                        dr[kvp.Key] = elementTypeForCableView;
                        break;
                    case "ElementComment":
                        dr["ElementComment"] = element.OriginalLinkElement.Comment;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the section columns for each mapped key. Direction-specific columns are set only
        /// when the measurement direction matches, while the plain Loss, Attenuation and
        /// PassFailStatus columns are always set. Example: with direction BA, SectionLossBtoA and
        /// SectionLoss get the loss and SectionLossAtoB stays empty. With any other direction, such
        /// as Bidir, no directional column is set here.
        /// </summary>
        private static void BuildSectionInformation(DataRow sectionRow, string strLength, Dictionary<string, string> fieldMapping, int sectionNumber,
            MeasurementDirection direction, string wavelength, SectionLossAttenuation sectionLossAttenuation)
        {
            foreach (KeyValuePair<string, string> kvp in fieldMapping)
            {
                switch (kvp.Key)
                {
                    case "Wavelength":
                        sectionRow[kvp.Key] = wavelength;
                        break;
                    case "Position":
                    case "PositionAndLength":
                        sectionRow[kvp.Key] = strLength;
                        break;
                    case "Type":
                    case "TypeForCableView":
                        // The Type columns receive the literal "Section". ElementOrSection uses
                        // the localized Resources.Section text.
                        sectionRow[kvp.Key] = "Section";
                        break;
                    case "SectionLossAtoB":
                        if (direction == MeasurementDirection.AB)
                        {
                            sectionRow[kvp.Key] = sectionLossAttenuation.Loss;
                        }
                        break;
                    case "SectionLossBtoA":
                        if (direction == MeasurementDirection.BA)
                        {
                            sectionRow[kvp.Key] = sectionLossAttenuation.Loss;
                        }
                        break;
                    case "SectionLoss":
                        sectionRow[kvp.Key] = sectionLossAttenuation.Loss;
                        break;
                    case "SectionAttenuationAtoB":
                        if (direction == MeasurementDirection.AB)
                        {
                            sectionRow[kvp.Key] = sectionLossAttenuation.Attenuation;
                        }
                        break;
                    case "SectionAttenuationBtoA":
                        if (direction == MeasurementDirection.BA)
                        {
                            sectionRow[kvp.Key] = sectionLossAttenuation.Attenuation;
                        }
                        break;
                    case "SectionAttenuation":
                        sectionRow[kvp.Key] = sectionLossAttenuation.Attenuation;
                        break;
                    case "SectionAttenuationAtoBPassFailStatus":
                        if (direction == MeasurementDirection.AB)
                        {
                            sectionRow[kvp.Key] = OtdrOlmStatusCalculation.GetVerdictFromStatus(sectionLossAttenuation.AttenuationStatus);
                        }
                        break;
                    case "SectionAttenuationBtoAPassFailStatus":
                        if (direction == MeasurementDirection.BA)
                        {
                            sectionRow[kvp.Key] = OtdrOlmStatusCalculation.GetVerdictFromStatus(sectionLossAttenuation.AttenuationStatus);
                        }
                        break;
                    case "SectionAttenuationPassFailStatus":
                        sectionRow[kvp.Key] = OtdrOlmStatusCalculation.GetVerdictFromStatus(sectionLossAttenuation.AttenuationStatus);
                        break;
                    case "Diagnostic":
                        sectionRow[kvp.Key] = string.Empty;
                        break;
                    case "ElementOrSectionNumber":
                        // Sections before the link start, or after the link end, arrive with 0 and
                        // get no visible number.
                        if (sectionNumber > 0)
                        {
                            sectionRow[kvp.Key] = sectionNumber;
                        }
                        break;
                    case "ElementOrSection":
                        sectionRow["ElementOrSection"] = Resources.Section;
                        break;
                    case "Direction":
                        sectionRow[kvp.Key] = direction;
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the A→B section columns from the A→B half's own data, whatever the measurement's
        /// direction. This can replace values BuildSectionInformation wrote under the same keys.
        /// </summary>
        private static void BuildSectionInformationAb(SectionLossAttenuation sectionLossAttenuation,
            DataRow sectionRow, Dictionary<string, string> fieldMapping, string strLength)
        {

            foreach (KeyValuePair<string, string> kvp in fieldMapping)
            {
                switch (kvp.Key)
                {
                    case "PositionAndLengthAtoB":
                        sectionRow[kvp.Key] = strLength;
                        break;
                    case "SectionLossAtoB":
                        sectionRow[kvp.Key] = sectionLossAttenuation.Loss;
                        break;
                    case "SectionAttenuationAtoB":
                        sectionRow[kvp.Key] = sectionLossAttenuation.Attenuation;
                        break;
                    case "SectionAttenuationAtoBPassFailStatus":
                        sectionRow[kvp.Key] = OtdrOlmStatusCalculation.GetVerdictFromStatus(sectionLossAttenuation.AttenuationStatus);
                        break;
                }
            }
        }
        /// <summary>
        /// Attaches link-view images per OLM measurement, then cable and fibers views for the whole
        /// selection. Measurements of other types, and those without rows in MatchedFilesDetails,
        /// are skipped.
        /// </summary>
        private void FillGraphImage(Dictionary<string, string> fieldMapping, DataTable dt, bool printCanvas)
        {
            try
            {
                foreach (IMeasurement measurement in selectedMeasurements)
                {
                    if (!(measurement is OlmMeasurment || measurement is OlmBdrMeasurement))
                    {
                        continue;
                    }

                    string uniqueId = GetUniqueId(measurement);
                    // uniqueId goes through Utilities.ReplaceEscapeChars before it is placed
                    // inside the quoted DataTable.Select filter.
                    DataRow[] dataRow = reportDataSet.Tables["MatchedFilesDetails"].Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                    if (dataRow.Length <= 0 || !(measurement is OlmMeasurment || measurement is OlmBdrMeasurement))
                    {
                        continue;
                    }

                    // Images go onto the first existing row with this UniqueID, usually the
                    // measurement's first section or element row. A new row is added only when the
                    // measurement has none yet.
                    DataRow[] rowsWithUniqueId = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                    DataRow imageRow;
                    if (rowsWithUniqueId.Length > 0)
                    {
                        imageRow = rowsWithUniqueId[0];
                    }
                    else
                    {
                        imageRow = dt.NewRow();
                        dt.Rows.Add(imageRow);
                    }

                    if (measurement is OlmBdrMeasurement)
                    {
                        List<MeasurementPair> measurementPairs = new List<MeasurementPair>();
                        List<MeasurementPair> baPairs = new List<MeasurementPair>();
                        List<MeasurementPair> bidirPairs = new List<MeasurementPair>();
                        MeasurementPair measurementPair;
                        ITargtetMultiMeasurement olmLinkViewBdrDataAB;
                        ITargtetMultiMeasurement olmLinkViewBdrDataBA = null;
                        // Three link-view models are built. One uses MeasurementAB alone and one
                        // uses MeasurementBA alone. A third, built from the whole reader object,
                        // is created only for "iOLM BDR" with Bidir direction or "iOLM" with AB or
                        // BA direction, and in every other case it stays null.
                        OlmBidirectionalMeasurement bidirectionalMeasurement = (OlmBidirectionalMeasurement)measurement.MeasurementReaderObject;
                        measurementPair = new MeasurementPair(bidirectionalMeasurement.MeasurementAB);
                        measurementPairs.Add(measurementPair);
                        olmLinkViewBdrDataAB = new Ralsanex.Olm.UI.LinkView.LinkViewData.OlmUniAndBidirCombinedDataBuilder(measurementPairs);

                        MeasurementPair baPair = new MeasurementPair(bidirectionalMeasurement.MeasurementBA);
                        baPairs.Add(baPair);
                        ITargtetMultiMeasurement olmLinkViewBdrDataAtoB = new Ralsanex.Olm.UI.LinkView.LinkViewData.OlmUniAndBidirCombinedDataBuilder(baPairs);

                        switch (measurement.MeasurementType)
                        {
                            case "iOLM BDR":
                                if (measurement.Direction == MeasurementDirection.Bidir)
                                {
                                    MeasurementPair bidirPair = new MeasurementPair(measurement.MeasurementReaderObject as IMeasure);
                                    bidirPairs.Add(bidirPair);
                                    olmLinkViewBdrDataBA = new OlmUniAndBidirCombinedDataBuilder(bidirPairs);
                                }

                                break;
                            case "iOLM":
                                if (measurement.Direction == MeasurementDirection.AB ||
                                    measurement.Direction == MeasurementDirection.BA ||
                                    measurement.Direction == MeasurementDirection.AB)
                                {
                                    List<MeasurementPair> measurementPairsBa = new List<MeasurementPair>();
                                    MeasurementPair measurementBa = new MeasurementPair(measurement.MeasurementReaderObject as IMeasure);
                                    measurementPairsBa.Add(measurementBa);
                                    olmLinkViewBdrDataBA = new Ralsanex.Olm.UI.LinkView.LinkViewData.OlmUniAndBidirCombinedDataBuilder(measurementPairsBa);
                                }

                                break;
                        }

                        // GraphFromApplication is drawn from the whole-measurement model,
                        // GraphFromApplicationAtoB from the MeasurementAB model, and
                        // GraphFromApplicationBtoA from the model built over MeasurementBA.
                        foreach (KeyValuePair<string, string> kvp in fieldMapping)
                        {
                            if (kvp.Key == "GraphFromApplication")
                            {
                                imageRow[kvp.Key] = Graph.GetOlmLinkView(olmLinkViewBdrDataBA);
                            }
                            else if (kvp.Key == "GraphFromApplicationAtoB")
                            {
                                imageRow[kvp.Key] = Graph.GetOlmLinkView(olmLinkViewBdrDataAB);
                            }
                            else if (kvp.Key == "GraphFromApplicationBtoA")
                            {
                                imageRow[kvp.Key] = Graph.GetOlmLinkView(olmLinkViewBdrDataAtoB);
                            }

                        }

                        // After the match and unique ID helpers run, UniqueID is set explicitly to
                        // the value used for the lookup. The continue then skips the
                        // single-direction path below.
                        FillMatchId(dt, measurement, imageRow);
                        FillUniqueId(dt, measurement, imageRow);
                        FillMatchId(dt, measurement, imageRow);
                        imageRow["UniqueID"] = uniqueId;
                        continue;
                    }

                    if (!(measurement is OlmMeasurment) && measurement.TestFile.FileType != "iOLM")
                    {
                        FillMatchId(dt, measurement, imageRow);
                        imageRow["UniqueID"] = uniqueId;
                        continue;
                    }

                    // A single-direction measurement has one link-view model, and it fills all
                    // three GraphFromApplication columns. OTDRGraph is rendered from the
                    // measurement itself with a null second argument.
                    List<MeasurementPair> singlePairs = new List<MeasurementPair>();
                    MeasurementPair singlePair = new MeasurementPair(measurement.MeasurementReaderObject as IMeasure);
                    singlePairs.Add(singlePair);
                    ITargtetMultiMeasurement olmLinkViewData = new OlmUniAndBidirCombinedDataBuilder(singlePairs);
                    foreach (KeyValuePair<string, string> kvp in fieldMapping)
                    {
                        switch (kvp.Key)
                        {
                            case "GraphFromApplication":
                            case "GraphFromApplicationAtoB":
                            case "GraphFromApplicationBtoA":
                                imageRow[kvp.Key] = Graph.GetOlmLinkView(olmLinkViewData);
                                break;
                            case "OTDRGraph":
                                imageRow[kvp.Key] = Graph.GetOtdrGraph(measurement, null);
                                break;
                        }
                    }

                    FillMatchId(dt, measurement, imageRow);
                    imageRow["UniqueID"] = uniqueId;
                }

                // Full cable and fibers views cover the whole selection. Each view is rendered
                // once, and only when its column is mapped. The module and FTTx variants come from
                // separate calls with the same argument.
                bool containsFibersViewFull = fieldMapping.ContainsKey("FibersViewFull");
                bool containsCableViewFull = fieldMapping.ContainsKey("CableViewWithoutOverviewFull");
                bool containsFttxFibersViewFull = fieldMapping.ContainsKey("FTTxFibersViewFull");
                bool containsFttxCableViewFull = fieldMapping.ContainsKey("FTTxCableViewWithoutOverviewFull");

                object olmCableViewImageForModule = null;
                object olmCableViewImageForFttx = null;
                object olmFibersViewImageForFttx = null;
                object olmFibersViewImageForModule = null;

                if (containsCableViewFull)
                {
                    olmCableViewImageForModule = Graph.GetOlmCableView(selectedMeasurements);
                }

                if (containsFttxCableViewFull)
                {
                    olmCableViewImageForFttx = Graph.GetOlmCableView(selectedMeasurements);
                }

                if (containsFttxFibersViewFull)
                {
                    olmFibersViewImageForFttx = Graph.GetOlmFibersView(selectedMeasurements);
                }

                if (containsFibersViewFull)
                {
                    olmFibersViewImageForModule = Graph.GetOlmFibersView(selectedMeasurements);
                }

                // The method returns here when none of the four whole-selection views is mapped.
                // In that case no view was rendered above.
                if (!containsCableViewFull && !containsFibersViewFull && !containsFttxCableViewFull && !containsFttxFibersViewFull)
                {
                    return;
                }

                // Every row in the table, including element and section rows, gets the same image
                // objects, so each row carries the full views.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        if (containsFibersViewFull)
                        {
                            row["FibersViewFull"] = olmFibersViewImageForModule;
                        }

                        if (containsCableViewFull)
                        {
                            row["CableViewWithoutOverviewFull"] = olmCableViewImageForModule;
                        }

                        if (containsFttxFibersViewFull)
                        {
                            row["FTTxFibersViewFull"] = olmFibersViewImageForFttx;
                        }

                        if (containsFttxCableViewFull)
                        {
                            row["FTTxCableViewWithoutOverviewFull"] = olmCableViewImageForFttx;
                        }
                    }
                }
                else
                {
                    DataRow newRow = dt.NewRow();
                    dt.Rows.Add(newRow);
                    // All mapped views are placed on a newly created row.
                    if (containsFibersViewFull)
                    {
                        newRow["FibersViewFull"] = olmFibersViewImageForModule;
                    }

                    if (containsFttxFibersViewFull)
                    {
                        newRow["FTTxFibersViewFull"] = olmFibersViewImageForFttx;
                    }

                    if (containsFttxCableViewFull)
                    {
                        newRow["FTTxCableViewWithoutOverviewFull"] = olmCableViewImageForFttx;
                    }

                    if (containsCableViewFull)
                    {
                        newRow["CableViewWithoutOverviewFull"] = olmCableViewImageForModule;
                    }

                    // IDs for the new row come from the first selected measurement, so at least
                    // one must be selected. An empty selection throws here and is handled by the
                    // catch below.
                    FillMatchId(dt, selectedMeasurements[0], newRow);
                    FillUniqueId(dt, selectedMeasurements[0], newRow);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the method after being written to the console and is not
                // rethrown. Rows and images added before the failure stay in the table.
                Console.WriteLine("Problem in summary filling.  " + ex.Message);
            }
        }
        /// <summary>
        /// Processes each selected measurement on its own. Measurements with no rows in
        /// MatchedFilesDetails are skipped, and an exception for one measurement is swallowed so
        /// the next is still processed. Rows already added for a failing measurement remain.
        /// </summary>
        private void FillOlmTable(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                try
                {
                    string uniqueId = GetUniqueId(measurement);
                    DataRow[] dataRow = reportDataSet.Tables["MatchedFilesDetails"].Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                    if (dataRow.Length == 0)
                    {
                        continue;
                    }

                    // If the reader object is not an IMeasure, the measurement is treated as
                    // non-DWDM.
                    IMeasure measurementObj = measurement.MeasurementReaderObject as IMeasure;
                    bool isDwdm = false;
                    if (measurementObj != null)
                    {
                        isDwdm = OtdrOlmSummaryInformation.IsDwdmMeasure(measurementObj);
                    }

                    List<string> wavelengths = new List<string>();
                    // Wavelength strings must match the keys of the element and section
                    // dictionaries exactly. DWDM values are parsed and given three decimals, so
                    // 1550.12 becomes "1550.120" using the current culture's separator. Other
                    // values are converted unchanged. Repeated wavelengths only add duplicate list
                    // entries, which do not add extra rows.
                    foreach (DataRow dr in dataRow)
                    {
                        if (isDwdm)
                        {
                            wavelengths.Add(Convert.ToDouble(dr["Wavelength"]).ToString("F3"));
                        }
                        else
                        {
                            wavelengths.Add(Convert.ToString(dr["Wavelength"]));
                        }
                    }

                    FillOlmMeasurementDetails(fieldMapping, dt, measurement, wavelengths, uniqueId);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
