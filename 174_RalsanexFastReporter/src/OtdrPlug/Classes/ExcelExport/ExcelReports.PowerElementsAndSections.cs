/*
 * Builds the rows of several Excel report DataTables from the selected measurements: power per
 * wavelength, measurement diagnostics, element and section rows, dynamic element thresholds, and
 * link thresholds. Nearly every fill path acts only on AxsMeasurement instances. The keys of the
 * fieldMapping dictionary decide which columns a row gets; in the power and link-threshold paths
 * the mapped values also serve as column-name templates or threshold names. The element path walks
 * the measurement's linked list of elements and keeps numbering counters and span flags in locals
 * that are passed by ref from element to element. Every row gets a match id and a unique id so it
 * can be tied back to its measurement.
 */
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.Umm;
using Ralsanex.FastReporter.Otdr.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.OtdrOlm.ExcelReports;
using Ralsanex.FastReporter.OtdrOlm.Otdr.Customization.Thresholds;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.OtdrOlm.OtdrOlmAppIntegration;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    internal partial class ExcelReports
    {
        /// <summary>
        /// Writes one output row for each result row and each power-verdict wavelength of every
        /// AxsMeasurement, taken from its "OtdrOlmResultTable". For example, 3 result rows and 2
        /// wavelength columns give 6 rows, grouped by result row.
        /// </summary>
        private void FillOtdrPowerTable(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var measurement in selectedMeasurements)
            {
                if (measurement is AxsMeasurement)
                {
                    var selectedRows = measurement.MeasurementResultData["OtdrOlmResultTable"];
                    // Keys are the first space-separated token of each column name, with
                    // "VerdictPower" removed. Values are the full column names. For example,
                    // "1550VerdictPower A B" gives key "1550". Two columns that reduce to the same
                    // key make ToDictionary throw.
                    var wavelengths = selectedRows.Columns.Cast<DataColumn>().Select(col => col.ColumnName).Where(columnName => columnName.Contains("VerdictPower")).ToDictionary(columnName => columnName.Split(' ')[0].Replace("VerdictPower", string.Empty), columnName => columnName);
                    foreach (DataRow row in selectedRows.Rows)
                    {
                        foreach (var wavelength in wavelengths.Keys.OrderBy(Convert.ToDouble))
                        {
                            var wavelengthParameters = wavelengths[wavelength].Split(' ');
                            // Only a third token counts as the PON standard. "1550VerdictPower A
                            // B" yields "B", while a name with two or fewer tokens yields an empty
                            // string, and then nothing is appended to the looked-up column names.
                            var ponStandard = wavelengthParameters.Length > 2 ? wavelengthParameters[2] : string.Empty;
                            var newRow = dt.NewRow();
                            foreach (var column in fieldMapping.Keys)
                            {
                                switch (column)
                                {
                                    case "Wavelength":
                                        newRow[column] = wavelength;
                                        break;

                                    case "WavelengthWithPowerStandards":
                                        newRow[column] = wavelengths[wavelength].Replace("VerdictPower", string.Empty);
                                        break;

                                    case "Power":
                                        // The mapped value for "Power" is a format template. It is
                                        // expanded with the wavelength and the PON standard to
                                        // find the source column in the result row.
                                        var powerColumnName = GetPowerColumnName(fieldMapping, column, wavelength, ponStandard);
                                        newRow[column] = row[$"{powerColumnName}"].ToString();
                                        break;

                                    case "PowerPassFail":
                                        var passFailColumnName = GetPowerColumnName(fieldMapping, column, wavelength, ponStandard);
                                        // The cell is unboxed straight to Verdict, so the source
                                        // column must hold Verdict values; any other stored type
                                        // makes the cast throw.
                                        newRow[column] = ((Verdict)row[passFailColumnName]).ToString();
                                        break;
                                }
                            }
                            // Match and unique ids are written while the row is still detached,
                            // before it is added to the table.
                            FillMatchId(dt, measurement, newRow);
                            FillUniqueId(dt, measurement, newRow);
                            dt.Rows.Add(newRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expands the mapped template with the wavelength as {0} and appends the PON standard
        /// after a space when there is one. For example, template "P{0}" with "1550" and "B" gives
        /// "P1550 B"; with no standard it gives "P1550".
        /// </summary>
        private static string GetPowerColumnName(Dictionary<string, string> fieldMapping, string key, string wavelength, string ponStandard)
        {
            var columnName = string.Format(fieldMapping[key], wavelength);
            if (!string.IsNullOrEmpty(ponStandard))
            {
                columnName = $"{columnName} {ponStandard}";
            }
            return columnName;
        }

        /// <summary>
        /// Adds one diagnostics row for each AxsMeasurement. The diagnostics text comes from the
        /// shared OtdrOlmElementsInformation instance.
        /// </summary>
        private void FillDiagnosticInfo(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var otdrMeasurement in selectedMeasurements.OfType<AxsMeasurement>())
            {
                // The return leaves the whole method, not just this iteration, so a mapping
                // without "Diagnostics" produces no rows at all.
                if (!fieldMapping.ContainsKey("Diagnostics"))
                {
                    return;
                }
                var otdrMeasurementRow = dt.NewRow();
                // The reader object is cast directly to OlmMeasurement, so a reader of any other
                // type throws here.
                otdrMeasurementRow["Diagnostics"] = OtdrOlm.Element_And_Section_Table.OtdrOlmElementsInformation.GetInstance().GetMeasurementDiagnostics((OlmMeasurement)otdrMeasurement.MeasurementReaderObject);

                FillMatchId(dt, otdrMeasurement, otdrMeasurementRow);
                FillUniqueId(dt, otdrMeasurement, otdrMeasurementRow);
                dt.Rows.Add(otdrMeasurementRow);
            }
        }
        private void FillAxsElementsTable(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // An exception stops the element export only for the measurement being filled; it is
            // traced, rows already added to dt stay in place, and the next measurement follows.
            foreach (var measurement in selectedMeasurements)
            {
                try
                {
                    if (measurement is AxsMeasurement)
                    {
                        var uniqueID = GetUniqueId(measurement);
                        // The unique id is escaped before being placed in the filter expression.
                        // Each matching row of "MatchedFilesDetails" supplies one wavelength to
                        // export; a measurement with no matching rows is skipped.
                        var measurements = reportDataSet.Tables["MatchedFilesDetails"].Select($"UniqueID='{Utilities.ReplaceEscapeChars(uniqueID)}'");
                        if (measurements.Length == 0)
                            continue;

                        var axsMeasurement = measurement.MeasurementReaderObject as IMeasure;
                        bool isCwDm = false;
                        if (axsMeasurement != null)
                        {
                            isCwDm = OtdrOlmSummaryInformation.IsDwdmMeasure(axsMeasurement);
                        }
                        // These strings are later compared exactly with the keys of the loss and
                        // attenuation dictionaries. When IsDwdmMeasure is true they are
                        // reformatted to three decimals, so 1550.12 becomes "1550.120"; "F3"
                        // follows the current culture's decimal separator.
                        var wavelengths = measurements.Select(row => !isCwDm ? Convert.ToString(row["Wavelength"]) : Convert.ToDouble(row["Wavelength"]).ToString("F3")).ToList();
                        FillOlmMeasurementDetails(fieldMapping, dt, measurement, wavelengths, uniqueID);
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceError(ex.ToString());
                }
            }
        }
        /// <summary>
        /// Walks the element list from its head and lets FillElementAndSectionInformation emit each
        /// element's rows. Section numbering starts after the link start element and stops at the
        /// link end. For elements A (start), E1, B (end), E2, the section numbers are 0, 1, 2, 0
        /// and the element numbers are 1, 2, 3, 0.
        /// </summary>
        private void FillOlmMeasurementDetails(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, List<string> wavelengths, string uniqueId)
        {
            var elementNumber = 0;
            var sectionNumber = 0;
            var elementIndex = 1;
            var assignSectionNumber = false;
            var assignElementNumber = false;
            var isSetLinkStart = false;
            var isSetLinkEnd = false;
            var elementLinkedList = GetTargetMultiMeasurement(measurement).LinkViewSpecific.ElementsLinkedList;
            var isBAElement = false;

            // The do/while reads the head before testing it, so the list must have at least one
            // node.
            ElementNode node = elementLinkedList.Head;
            do
            {
                if (node.Value[0] is IElement elementInfo)
                {
                    // assignSectionNumber is passed by value and only changed after the call. That
                    // is why the link start element itself still gets section number 0 while its
                    // element number is already 1.
                    var originalElement = FillElementAndSectionInformation(fieldMapping, dt, measurement, wavelengths, uniqueId, elementInfo, assignSectionNumber, ref assignElementNumber, isBAElement, ref sectionNumber, ref elementIndex, ref isSetLinkStart, ref isSetLinkEnd, ref elementNumber);
                    if (OtdrOlmSummaryInformation.IsLinkStartElement(originalElement))
                    {
                        assignSectionNumber = true;
                    }
                    if (OtdrOlmSummaryInformation.IsLinkEndElement(originalElement))
                    {
                        assignElementNumber = assignSectionNumber = false;
                    }
                    // Once the first link end has been passed, this flag stays true for the rest
                    // of the walk. It changes how element types are resolved for every later
                    // element.
                    if (!isBAElement && OtdrOlmSummaryInformation.IsLinkEndElement(originalElement))
                    {
                        isBAElement = true;
                    }
                }
                node = node.Next;
            } while (node != null);
        }
        /// <summary>
        /// Emits the section rows, if any, then the element rows for one list entry, and updates
        /// the counters the caller keeps across entries. Both counters are reset to 0 whenever
        /// their flag is off, so elements outside the link carry no numbers. Returns the group
        /// element when there is one, otherwise the original link element.
        /// </summary>
        private LinkElement FillElementAndSectionInformation(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, List<string> wavelengths, string uniqueId, IElement objElement, bool assignSectionNumber, ref bool assignElementNumber, bool isElementAfterBForCableView, ref int sectionNumber, ref int elementIndex, ref bool isSetLinkStart, ref bool isSetLinkEnd, ref int elementNumber)
        {
            var objOriginalElement = objElement.OriginalLinkElement;
            if (OtdrOlmSummaryInformation.IsLinkStartElement(objOriginalElement))
            {
                assignElementNumber = true;
            }

            // The link-start test above uses the element's own original link element. From here on
            // the group element, if present, replaces it for the type lookup, the span status and
            // the return value.
            if (objElement.GroupElement != null)
            {
                objOriginalElement = objElement.GroupElement;
            }

            if (assignSectionNumber)
            {
                sectionNumber++;
            }
            else
            {
                sectionNumber = 0;
            }
            if (assignElementNumber)
            {
                elementNumber++;
            }
            else
            {
                elementNumber = 0;
            }
            // elementIndex goes up once for a section and once for the element, so the two get
            // consecutive ElementSectionID values. For example, two elements that both have
            // sections get 1, 2, 3 and 4.
            if (objElement.SectionData != null)
            {
                FillSectionInformation(fieldMapping, dt, measurement, wavelengths, objElement, elementIndex, sectionNumber);
                elementIndex++;
            }

            var elementType = ElementOperations.GetElementType(objOriginalElement, !isElementAfterBForCableView);
            // The two span flags live in the caller and are passed by ref. GetSpanStatus can
            // therefore see what earlier elements in the same walk have already set.
            var strSpanStatus = OtdrOlmElementsOperations.GetSpanStatus(ref isSetLinkStart, ref isSetLinkEnd, objOriginalElement);
            FillElementInformation(fieldMapping, dt, measurement, wavelengths, uniqueId, ref elementIndex, objElement, ref elementNumber, elementType, strSpanStatus);
            elementIndex++;
            return objOriginalElement;
        }

        /// <summary>
        /// Builds a fresh link-view target for the single measurement and calls SetElements on it
        /// before returning, so the caller can read ElementsLinkedList. The list handed to the
        /// utility is empty when the measurement is not an AxsMeasurement.
        /// </summary>
        private ITargtetMultiMeasurement GetTargetMultiMeasurement(IMeasurement measurement)
        {
            var targetMeasureObj = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(new List<IMeasurement>() { measurement }.Where(measure => measure is AxsMeasurement).ToList(), true, ServiceRepository.AxsFibersViewSettings, ServiceRepository.MeasurementSelectionService, OtdrProperties.CreateInstance());
            targetMeasureObj.SetElements();
            return targetMeasureObj;
        }

        private void FillElementInformation(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, List<string> wavelengths,
            string uniqueId, ref int elementIndex, IElement iElement, ref int elementNumber, string elementTypeForCableView, string strSpanStatus)
        {
            // Only for the first sub-element of a group are the group's own per-wavelength rows
            // emitted, with isGroupData set. They come just before that sub-element's rows and
            // share its elementIndex.
            if (iElement.IsSubElement && iElement.ActualSubElementIndexInGroup == 0)
            {
                FillElementInformationPerWavelength(fieldMapping, dt, measurement, wavelengths, uniqueId, elementIndex, iElement, elementNumber, elementTypeForCableView, strSpanStatus, ((GroupElementData)iElement.LossReflectanceData).GroupData, true);
            }
            FillElementInformationPerWavelength(fieldMapping, dt, measurement, wavelengths, uniqueId, elementIndex, iElement, elementNumber, elementTypeForCableView, strSpanStatus, iElement.LossReflectanceData.WavelengthLossReflectanceData);
        }
        /// <summary>
        /// Adds one row per wavelength key of the given loss/reflectance dictionary. Keys not in
        /// the exported wavelength list are skipped, so row order follows the dictionary's key
        /// order.
        /// </summary>
        private void FillElementInformationPerWavelength(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, List<string> wavelengths,
            string uniqueId, int elementIndex, IElement iElement, int elementNumber, string elementTypeForCableView, string strSpanStatus, Dictionary<string, ElementLossReflectance> dicElementLossReflectance, bool isGroupData = false)
        {
            foreach (string wavelength in dicElementLossReflectance.Keys)
            {
                if (wavelengths.Contains(wavelength))
                {
                    DataRow elementRow = dt.NewRow();

                    AddElementLossReflectance(wavelength, dicElementLossReflectance[wavelength], elementRow, fieldMapping, iElement, measurement.Direction);

                    FillMatchId(dt, measurement, elementRow);
                    // The unique id comes in from the caller rather than being looked up again the
                    // way FillUniqueId does.
                    elementRow["UniqueID"] = uniqueId;
                    BuiltElementInformation(iElement, elementRow, fieldMapping, elementNumber, isGroupData, measurement.Direction);
                    elementRow["ElementSectionID"] = elementIndex;
                    elementRow["MeasurementType"] = "OTDR";
                    elementRow["HiddenElementNumber"] = elementIndex;
                    elementRow["SpanStatus"] = strSpanStatus;

                    // A number is written only for elements without sub-elements and with a
                    // positive element number. Other rows keep the column's default value.
                    if (iElement.SubElements.Count == 0 && elementNumber > 0)
                    {
                        if (fieldMapping.ContainsKey("ElementOrSectionNumber"))
                        {
                            elementRow["ElementOrSectionNumber"] = elementNumber;
                        }
                        if (fieldMapping.ContainsKey("ElementNumber"))
                        {
                            elementRow["ElementNumber"] = elementNumber;
                        }
                    }

                    dt.Rows.Add(elementRow);
                }
            }
        }
        /// <summary>
        /// Writes the element's descriptive columns for each mapped key it recognises and ignores
        /// the rest. The number keys follow the same positive, no-sub-elements rule as the caller.
        /// </summary>
        private static void BuiltElementInformation(IElement element, DataRow dr, Dictionary<string, string> fieldMapping, int elementNumber, bool isGroupData, MeasurementDirection measurementDirection)
        {
            foreach (var fieldMap in fieldMapping)
            {
                switch (fieldMap.Key)
                {
                    case "Type":
                        SetElementType(dr, isGroupData, element);
                        break;

                    case "Position":
                        SetElementPosition(dr, element);
                        break;

                    case "Diagnostic":
                        SetElementDiagnostics(dr, element);
                        break;

                    case "Direction":
                        dr[fieldMap.Key] = measurementDirection;
                        break;

                    case "ElementModifiedByUser":
                        SetElementModifiedByUser(dr, element);
                        break;

                    case "ElementOrSectionNumber":
                    case "ElementNumber":
                        SetElementOrSectionNumber(dr, element, elementNumber, fieldMap.Key);
                        break;

                    case "ElementOrSection":
                        // A group summary row is labelled as group details; every other element
                        // row is labelled as an element.
                        dr[fieldMap.Key] = isGroupData ? Resource.Group_Details : Resource.Element;
                        break;

                    case "ElementComment":
                        SetElementComment(dr, element);
                        break;
                }
            }
        }
        private static void SetElementType(DataRow dr, bool isGroupData, IElement element)
        {
            dr["Type"] = isGroupData ? Resource.Group_Details : OtdrOlmElementsOperations.GetElementType(element);
        }

        private static void SetElementPosition(DataRow dr, IElement element)
        {
            dr["Position"] = OtdrFormatter.CurrentFormatter.FormatDistance(element.Position.Value, false);
        }

        private static void SetElementDiagnostics (DataRow dr, IElement element)
        {
            // Multiple diagnostics are joined into one cell, separated by single spaces.
            dr["Diagnostic"] = string.Join(" ", element.Diagnostics);
        }

        private static void SetElementModifiedByUser (DataRow dr, IElement element)
        {
            dr["ElementModifiedByUser"] = OtdrOlmElementsOperations.GetElementModifiedStatus(element.OriginalLinkElement).ToString();
        }
        /// <summary>
        /// Element overload: the number is written only for elements without sub-elements and with
        /// a positive number, into whichever of the two number columns is passed.
        /// </summary>
        private static void SetElementOrSectionNumber(DataRow dr, IElement element, int elementNumber, string rowName)
        {
            if (element.SubElements.Count == 0 && elementNumber > 0)
            {
                dr[rowName] = elementNumber;
            }
        }

        private static void SetElementComment(DataRow dr, IElement element)
        {
            dr["ElementComment"] = element.OriginalLinkElement.Comment;
        }

        private static void AddElementLossReflectance(string wavelength, ElementLossReflectance elementLossReflectance, DataRow elementRow, Dictionary<string, string> fieldMapping, IElement element, MeasurementDirection direction)
        {
            foreach (var fieldMap in fieldMapping)
            {
                switch (fieldMap.Key)
                {
                    case "Wavelength":
                        elementRow[fieldMap.Key] = wavelength;
                        break;

                    case "ElementLoss":
                        elementRow[fieldMap.Key] = elementLossReflectance.Loss;
                        break;

                    case "ElementLossPassFailStatus":
                        elementRow[fieldMap.Key] = OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.BidirLossStatus);
                        break;

                    case "ElementReflectance":
                        elementRow[fieldMap.Key] = elementLossReflectance.Reflectance;
                        break;

                    case "ElementReflectancePassFailStatus":
                        elementRow[fieldMap.Key] = OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.ReflectanceStatus);
                        break;

                    case "Direction":
                        elementRow[fieldMap.Key] = direction;
                        break;

                    case "ElementModifiedByUser":
                        elementRow[fieldMap.Key] = OtdrOlmElementsOperations.GetElementModifiedStatus(element.OriginalLinkElement).ToString();
                        break;
                }
            }
        }
        /// <summary>
        /// Adds one "iOLM" section row for each exported wavelength found in the element's section
        /// data. Every row gets the length of the fiber section before the element as its position.
        /// </summary>
        private void FillSectionInformation(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, List<string> wavelengths,
            IElement iElement, int elementIndex, int sectionNumber)
        {
            // When no previous section length exists, NaN is handed to the formatter instead of a
            // length.
            var strLength = OtdrFormatter.CurrentFormatter.FormatDistance(iElement.PreviousFiberSectionLength?.Value ?? double.NaN, false);
            var wavelengthSectionLossAttenuation = iElement.SectionData.WavelengthSectionLossAttenuationData;
            var direction = measurement.Direction;
            foreach (string wavelength in wavelengthSectionLossAttenuation.Keys)
            {
                if (wavelengths.Contains(wavelength))
                {
                    DataRow sectionRow = dt.NewRow();
                    FillMatchId(dt, measurement, sectionRow);
                    FillUniqueId(dt, measurement, sectionRow);
                    sectionRow["MeasurementType"] = "iOLM";
                    FillElementDetailsForSectionInformation(sectionRow, strLength, fieldMapping, sectionNumber, direction,
                        wavelength, wavelengthSectionLossAttenuation[wavelength]);
                    sectionRow["ElementSectionID"] = elementIndex;
                    dt.Rows.Add(sectionRow);
                }
            }
        }
        /// <summary>
        /// Fills the descriptive section columns for each mapped key. Any key not matched here,
        /// including "Wavelength" and the section loss keys, goes to BuildSectionInformation. That
        /// helper writes all the loss and attenuation columns again on each such call, always with
        /// the same values.
        /// </summary>
        private static void FillElementDetailsForSectionInformation(DataRow sectionRow, string strLength, Dictionary<string, string> fieldMapping,
            int sectionNumber, MeasurementDirection direction, string wavelength, SectionLossAttenuation sectionLossAttenuation)
        {
            foreach (var fieldMap in fieldMapping)
            {
                switch (fieldMap.Key)
                {
                    case "Position":
                        sectionRow[fieldMap.Key] = strLength;
                        break;

                    case "Type":
                        sectionRow[fieldMap.Key] = "Section";
                        break;

                    case "Diagnostic":
                        sectionRow[fieldMap.Key] = string.Empty;
                        break;

                    case "ElementOrSectionNumber":
                        SetElementOrSectionNumber(sectionRow, fieldMap.Key, sectionNumber);
                        break;

                    case "ElementOrSection":
                        sectionRow[fieldMap.Key] = Resource.Section;
                        break;

                    case "Direction":
                        sectionRow[fieldMap.Key] = direction;
                        break;

                    // With no unmatched key in the mapping, the wavelength, loss and attenuation
                    // columns of a section row stay at their defaults.
                    default:
                        BuildSectionInformation(sectionRow, strLength, fieldMapping, wavelength, sectionLossAttenuation);
                        break;
                }
            }
        }
        /// <summary>
        /// Writes the wavelength, loss, attenuation and attenuation verdict columns for the keys
        /// present in the mapping.
        /// </summary>
        private static void BuildSectionInformation(DataRow sectionRow, string strLength, Dictionary<string, string> fieldMapping,
            string wavelength, SectionLossAttenuation sectionLossAttenuation)
        {
            foreach (var fieldMap in fieldMapping)
            {
                switch (fieldMap.Key)
                {
                    case "Wavelength":
                        sectionRow[fieldMap.Key] = wavelength;
                        break;

                    case "SectionLoss":
                        SetSectionLoss(sectionRow, fieldMap.Key, sectionLossAttenuation.Loss);
                        break;

                    case "SectionAttenuation":
                        SetSectionAttenuation(sectionRow, fieldMap.Key, sectionLossAttenuation.Attenuation);
                        break;

                    case "SectionAttenuationPassFailStatus":
                        SetSectionAttenuationPassFailStatus(sectionRow, fieldMap.Key, sectionLossAttenuation.AttenuationStatus);
                        break;
                }
            }
        }

        private static void SetSectionLoss(DataRow sectionRow, string columnName, string loss)
        {
            sectionRow[columnName] = loss;
        }
        private static void SetSectionAttenuation(DataRow sectionRow, string columnName, string attenuation)
        {
            sectionRow[columnName] = attenuation;
        }
        private static void SetSectionAttenuationPassFailStatus(DataRow sectionRow, string columnName, LinkViewData.LinkViewData.Status status)
        {
            sectionRow[columnName] =  OtdrOlmStatusCalculation.GetVerdictFromStatus(status);
        }
        /// <summary>
        /// Section overload: unlike the element overload, it takes the column name before the
        /// number. Only positive section numbers are written, so sections outside the link stay
        /// blank.
        /// </summary>
        private static void SetElementOrSectionNumber(DataRow sectionRow, string columnName, int sectionNumber)
        {
            if (sectionNumber > 0)
            {
                sectionRow[columnName] = sectionNumber;
            }
        }

        /// <summary>
        /// Uses its own measurement list parameter rather than the selectedMeasurements field. Only
        /// AxsMeasurements whose OTDR thresholds are set to apply on element status produce rows.
        /// </summary>
        public void DynamicElementsThresholds(List<IMeasurement> selectedMeasurements, DataTable dt)
        {
            foreach (var measurement in selectedMeasurements)
            {
                if (measurement is AxsMeasurement && (measurement.MeasurementReaderObject as OlmMeasurement).Thresholds.Otdr.ApplyThresholdsOnElementsStatus)
                {
                    // A new list is made for each measurement, so threshold items never carry over
                    // from one measurement to the next.
                    List<ThresholdItem> usedThresholdItems = new List<ThresholdItem>();
                    FillDynamicElementsThresholds(dt, measurement, usedThresholdItems);
                }
            }
        }

        /// <summary>
        /// The same item list is passed to five collectors in a fixed order: splice loss, connector
        /// loss, connector reflectance, splitter loss and splitter reflectance. After that, each
        /// collected item becomes one row.
        /// </summary>
        private void FillDynamicElementsThresholds(DataTable dt, IMeasurement measurement, List<ThresholdItem> usedThresholdItems)
        {
            OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems, Common.Properties.Resources.MaximumSpliceLoss);
            OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems, Common.Properties.Resources.MaximumConnectorLoss);
            OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems, Common.Properties.Resources.MaximumConnectorReflectance);
            OtdrOlmReportInformation.GetSpecifiedSplitterLossThresholdsFromMeasurement(measurement, usedThresholdItems, Resource.MAXIMUM_SPLITTER_LOSS_NEW);
            OtdrOlmReportInformation.GetSpecifiedThresholdsFromMeasurement(measurement, usedThresholdItems, Resource.MAXIMUM_SPLITTER_REFLECTANCE);
            FillElementThresholds(dt, usedThresholdItems, measurement);
        }

        private void FillElementThresholds(DataTable dt, List<ThresholdItem> usedThresholdItems, IMeasurement measurement)
        {
            foreach (var item in usedThresholdItems)
            {
                var newrow = dt.NewRow();
                OtdrOlmReportInformation.FillDynamicElementThresholds(dt, newrow, item);
                // Here the row is added to the table first, and the match and unique ids are
                // written after it is already attached.
                dt.Rows.Add(newrow);
                FillMatchIdForAxs(dt, measurement, newrow);
                FillUniqueId(dt, measurement, newrow);
            }
        }
        private void FillOtdrLinkThresholds(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var measurement in selectedMeasurements.OfType<AxsMeasurement>())
            {
                FillOtdrLinkThresholdsForAxsMeasurement(fieldMapping, dt, measurement);
            }
        }
        /// <summary>
        /// Builds one link-threshold row. Each mapped value is the name of a threshold, looked up
        /// in the measurement's thresholds. A value column is filled only when its threshold exists
        /// and its apply flag is true; the Apply columns get the apply flag's display text.
        /// </summary>
        private void FillOtdrLinkThresholdsForAxsMeasurement(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement)
        {
            var linkThresholds = dt.NewRow();
            foreach (var field in fieldMapping)
            {
                switch (field.Key)
                {
                    case "MaxLinkLoss":
                    case "MinLinkLength":
                    case "MaxLinkORL":
                        // A missing threshold gives null, and Convert.ToBoolean turns null into
                        // false, so nothing is written for it.
                        if (Convert.ToBoolean(measurement.MeasurementThresholds.FirstOrDefault(threshold => threshold.Name.Equals(field.Value))?.IsApply.DisplayValue))
                        {
                            linkThresholds[field.Key] = measurement.MeasurementThresholds.FirstOrDefault(threshold => threshold.Name.Equals(field.Value))?.FailValue.DisplayValue.ToString();
                        }
                        break;

                    case "MaxLinkLossApply":
                    case "MinLinkLengthApply":
                    case "MaxLinkORLApply":
                        linkThresholds[field.Key] = measurement.MeasurementThresholds.FirstOrDefault(threshold => threshold.Name.Equals(field.Value))?.IsApply.DisplayValue.ToString();
                        break;
                }
            }

            FillOtherDataForDataTable(dt, measurement, linkThresholds);
        }

        private void FillOtdrLinkDetails(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var measurement in selectedMeasurements)
            {
                // A new losses list is made for each measurement before it is handed to the
                // AxsMeasurement detail filler.
                var losses = new List<string>();
                if (measurement is AxsMeasurement)
                {
                    FillOtdrLinkDetailsForAxsMeasurement(fieldMapping, dt, measurement, losses);
                }
            }
        }
    }
}
