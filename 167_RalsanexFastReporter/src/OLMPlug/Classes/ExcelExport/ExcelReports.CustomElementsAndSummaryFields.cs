/*
 * Fills the DataTable rows of the Excel report from OLM measurements: link elements that carry a
 * custom name, per-type threshold rows, 2xN splitter loss limits, summary fields and custom
 * threshold rows. Summary columns are located through a three-part dataMapping of data key, group
 * and field. UpdateSummaryDataRow sends pass/fail columns to the verdict reader and every other
 * column to the value reader, which handles a set of special column names itself. Custom
 * thresholds are gathered per selected measurement under a UniqueID built from file name and
 * measurement id. Rows for a measurement are written only when MatchedFilesDetails in
 * reportDataSet already holds rows under that id, so that table has to be filled first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.Otdr.Threshold;
using Ralsanex.FastReporter.OtdrOlm;

namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport
{
    public partial class ExcelReports
    {
        #region Public Methods

        #region GetCustomLinkElements

        /// <summary>
        /// Return the list of all link elements which has not blank CustomElementName.   
        /// </summary>
        /// <param name="olmMeasurement"> OLM measurement object</param>
        /// <returns>List of all link elements includig splitters elements from which CustomElementName value is not blank.</returns>
        public static List<BaseLinkElement> GetCustomElements(Measure olmMeasurement)
        {
            List<BaseLinkElement> linkElementsWithCustomNames = new List<BaseLinkElement>();
            // Only the top-level collection is walked. A parent with sub elements contributes its
            // visible, named sub elements and is never added itself, even when it carries a name.
            // A parent without sub elements is added when its own name is non-empty.
            foreach (var linkElement in OlmBaseFileProcessing.GetLinkElementCollection(olmMeasurement))
            {
                // A hidden parent is skipped before its sub elements are examined, so they are
                // left out even when they are visible and named.
                if (linkElement.Hidden)
                    continue;
                if (linkElement.SubLinkElements.Count > 0)
                {
                    foreach (var subLinkElement in linkElement.SubLinkElements)
                    {
                        if (!subLinkElement.Hidden && !string.IsNullOrEmpty(subLinkElement.CustomElementName))
                        {
                            linkElementsWithCustomNames.Add(subLinkElement);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(linkElement.CustomElementName))
                {
                    linkElementsWithCustomNames.Add(linkElement);
                }
            }
            // Comes back as an empty list, not null, when no element qualifies.
            return linkElementsWithCustomNames;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Adds one row per threshold to dt, all under the same uniqueId; an empty list adds
        /// nothing. dt must already have UniqueID, ThresholdName, FailValue and Wavelength columns,
        /// or the column indexers throw.
        /// </summary>
        private static void FillElementThresholdsBasedOnType(DataTable dt, List<ThresholdItem> spliceThresgolds, string uniqueId)
        {
            foreach (var thre in spliceThresgolds)
            {
                DataRow thresholdRow = dt.NewRow();
                thresholdRow["UniqueID"] = uniqueId;
                // Semicolons become spaces, so a name never carries ';', the character
                // AppendContentToColumn places between joined values.
                thresholdRow["ThresholdName"] = thre.Name.Replace(";", " ");
                thresholdRow["FailValue"] = thre.FailValue.DisplayValue;
                // A threshold without a wavelength gets an empty string rather than DBNull.
                thresholdRow["Wavelength"] = thre.WaveLength == null ? string.Empty : thre.WaveLength.Value.ToString();
                dt.Rows.Add(thresholdRow);
            }
        }

        /// <summary>
        /// Every splitter type is tested against every mapping key, and a value is written only
        /// where the key name matches the type's ratio; for example a ratio-8 type fills
        /// Splitter2By8. Types with other ratios and keys that name no splitter are passed over.
        /// isUpdateRow is handed unchanged to AssignOrUpdateDataRowContent.
        /// </summary>
        private void Fill2ByNSplitterData(Dictionary<string, string> fieldMapping, DataRow dr, BasicThreshold basicThreshold, bool isUpdateRow)
        {
            foreach (var bth in basicThreshold.TwoByNSplitterTypes)
            {
                foreach (var pair in fieldMapping)
                {
                    if (pair.Key == "Splitter2By2" && bth.Ratio == 2)
                    {
                        if (bth.Loss.Applicable)
                        {
                            // A NaN fail value writes nothing: continue moves on to the next
                            // mapping key, so the column keeps whatever it held.
                            if (double.IsNaN(bth.Loss.Fail))
                                continue;
                            // Only the text before the first space of the formatted loss is kept;
                            // a result of the form 'x y' is written as 'x'.
                            string[] splitterString = OtdrFormatter.CurrentFormatter.FormatLoss(bth.Loss.Fail, true).Split(' ');
                            AssignOrUpdateDataRowContent(dr, pair.Key, splitterString[0], isUpdateRow);
                        }
                        else
                        {
                            // An inapplicable loss is written as '---' instead of leaving the cell
                            // blank.
                            AssignOrUpdateDataRowContent(dr, pair.Key, "---", isUpdateRow);
                        }
                    }
                    else if (pair.Key == "Splitter2By4" && bth.Ratio == 4)
                    {
                        if (bth.Loss.Applicable)
                        {
                            if (double.IsNaN(bth.Loss.Fail))
                                continue;
                            string[] splitterString = OtdrFormatter.CurrentFormatter.FormatLoss(bth.Loss.Fail, true).Split(' ');
                            AssignOrUpdateDataRowContent(dr, pair.Key, splitterString[0], isUpdateRow);
                        }
                        else
                        {
                            AssignOrUpdateDataRowContent(dr, pair.Key, "---", isUpdateRow);
                        }
                    }
                    else if (pair.Key == "Splitter2By8" && bth.Ratio == 8)
                    {
                        if (bth.Loss.Applicable)
                        {
                            if (double.IsNaN(bth.Loss.Fail))
                                continue;
                            string[] splitterString = OtdrFormatter.CurrentFormatter.FormatLoss(bth.Loss.Fail, true).Split(' ');
                            AssignOrUpdateDataRowContent(dr, pair.Key, splitterString[0], isUpdateRow);
                        }
                        else
                        {
                            AssignOrUpdateDataRowContent(dr, pair.Key, "---", isUpdateRow);
                        }
                    }
                    else if (pair.Key == "Splitter2By16" && bth.Ratio == 16)
                    {
                        if (bth.Loss.Applicable)
                        {
                            if (double.IsNaN(bth.Loss.Fail))
                                continue;
                            string[] splitterString = OtdrFormatter.CurrentFormatter.FormatLoss(bth.Loss.Fail, true).Split(' ');
                            AssignOrUpdateDataRowContent(dr, pair.Key, splitterString[0], isUpdateRow);
                        }
                        else
                        {
                            AssignOrUpdateDataRowContent(dr, pair.Key, "---", isUpdateRow);
                        }
                    }
                    else if (pair.Key == "Splitter2By32" && bth.Ratio == 32)
                    {
                        if (bth.Loss.Applicable)
                        {
                            if (double.IsNaN(bth.Loss.Fail))
                                continue;
                            string[] splitterString = OtdrFormatter.CurrentFormatter.FormatLoss(bth.Loss.Fail, true).Split(' ');
                            AssignOrUpdateDataRowContent(dr, pair.Key, splitterString[0], isUpdateRow);
                        }
                        else
                        {
                            AssignOrUpdateDataRowContent(dr, pair.Key, "---", isUpdateRow);
                        }
                    }
                    else if (pair.Key == "Splitter2By64" && bth.Ratio == 64)
                    {
                        if (bth.Loss.Applicable)
                        {
                            if (double.IsNaN(bth.Loss.Fail))
                                continue;
                            string[] splitterString = OtdrFormatter.CurrentFormatter.FormatLoss(bth.Loss.Fail, true).Split(' ');
                            AssignOrUpdateDataRowContent(dr, pair.Key, splitterString[0], isUpdateRow);
                        }
                        else
                        {
                            AssignOrUpdateDataRowContent(dr, pair.Key, "---", isUpdateRow);
                        }
                    }
                    else if (pair.Key == "Splitter2By128" && bth.Ratio == 128)
                    {
                        if (bth.Loss.Applicable)
                        {
                            if (double.IsNaN(bth.Loss.Fail))
                                continue;
                            string[] splitterString = OtdrFormatter.CurrentFormatter.FormatLoss(bth.Loss.Fail, true).Split(' ');
                            AssignOrUpdateDataRowContent(dr, pair.Key, splitterString[0], isUpdateRow);
                        }
                        else
                        {
                            AssignOrUpdateDataRowContent(dr, pair.Key, "---", isUpdateRow);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Verdict columns are recognised by the substring PassFailStatus anywhere in the name. A
        /// column such as 'LossPassFailStatus' gets the field's Verdict, and every other column
        /// gets its DisplayValue.
        /// </summary>
        private void UpdateSummaryDataRow(string columnName, string[] dataMapping, IMeasurement measurement, DataRow dr)
        {
            if (columnName.Contains("PassFailStatus"))
            {
                FillSummaryGroupFieldVerdict(columnName, dataMapping, measurement, dr);
            }
            else
            {
                FillSummaryGroupField(columnName, dataMapping, measurement, dr);
            }
        }

        /// <summary>
        /// dataMapping holds three parts: measurement data key, group index or group name, and
        /// field name. A dataMapping[1] that parses as an integer selects the group by position,
        /// otherwise by name.
        /// </summary>
        private static void FillSummaryGroupFieldVerdict(string columnName, string[] dataMapping, IMeasurement measurement, DataRow dr)
        {
            int param;
            if (int.TryParse(dataMapping[1], out param))
            {
                dr[columnName] =
                    measurement.MeasurementData[dataMapping[0]].GroupsList[param].Fields[dataMapping[2]].Verdict;
            }
            else
            {
                // Only the by-name path checks for missing data; when MeasurementData or the keyed
                // entry is null, the column is left unchanged.
                if (measurement.MeasurementData != null &&
                    measurement.MeasurementData[dataMapping[0]] != null)
                {
                    dr[columnName] =
                        measurement.MeasurementData[dataMapping[0]].GroupsList[dataMapping[1]].
                            Fields[dataMapping[2]].Verdict;
                }
            }
        }

        /// <summary>
        /// Writes a field's DisplayValue. The special column names are considered only when
        /// dataMapping[1] is numeric; a group given by name always takes the plain lookup at the
        /// end.
        /// </summary>
        private static void FillSummaryGroupField(string columnName, string[] dataMapping, IMeasurement measurement, DataRow dr)
        {

            int param;
            if (int.TryParse(dataMapping[1], out param))
            {
                // For a bidirectional measurement the reader object is cast to
                // OlmBidirectionalMeasurement to reach its A-to-B and B-to-A results; the explicit
                // cast throws if the reader object has another type.
                if (measurement is OlmBdrMeasurement)
                {
                    OlmMeasurement measurementAb =
                        ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).MeasurementAB;
                    OlmMeasurement measurementBa =
                        ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).MeasurementBA;

                    // Per-direction launch and receive lengths are taken straight from each
                    // direction's measurement and formatted with FormatDistance, not read from the
                    // summary fields.
                    if (columnName == "LaunchFiberLengthAtoB")
                    {
                        dr[columnName] = OtdrFormatter.CurrentFormatter.FormatDistance(
                                    measurementAb.LaunchFiberLength, false);
                    }
                    else if (columnName == "LaunchFiberLengthBtoA")
                    {
                        dr[columnName] = OtdrFormatter.CurrentFormatter.FormatDistance(
                                    measurementBa.LaunchFiberLength, false);
                    }
                    else if (columnName == "ReceiveFiberLengthAtoB")
                    {
                        dr[columnName] = OtdrFormatter.CurrentFormatter.FormatDistance(
                                    measurementAb.ReceiveFiberLength, false);
                    }
                    else if (columnName == "ReceiveFiberLengthBtoA")
                    {
                        dr[columnName] = OtdrFormatter.CurrentFormatter.FormatDistance(
                                    measurementBa.ReceiveFiberLength, false);
                    }
                    else if (columnName == "LaunchFiberLength")
                    {
                        // The undirected names still read the summary group, using a fixed field
                        // name in place of dataMapping[2].
                        dr[columnName] =
                                   measurement.MeasurementData[dataMapping[0]].GroupsList[param].Fields["LaunchFiberLength"].DisplayValue;
                    }
                    else if (columnName == "ReceiveFiberLength")
                    {
                        dr[columnName] =
                              measurement.MeasurementData[dataMapping[0]].GroupsList[param].Fields["ReceiveFiberLength"].DisplayValue;
                    }
                    else if (columnName == "MacrobendDetectionThreshold")
                    {
                        dr[columnName] =
                              measurement.MeasurementData[dataMapping[0]].GroupsList[param].Fields["MacrobendDetectionThreshold"].DisplayValue;
                    }
                    else
                    {
                        // Every other column name goes to FillIoRandBackscatter; a name that
                        // method does not handle leaves the column unchanged.
                        FillIoRandBackscatter(columnName, dataMapping, measurement, dr, param);
                    }
                }
                else
                {
                    if (columnName == "FiberCoreSize")
                    {
                        // Only the part of FiberSize before the first space is written, so '50 um'
                        // becomes '50'. An empty or null value leaves the column unchanged.
                        string getFiberCoreSize = measurement.MeasurementData[dataMapping[0]].GroupsList[param].Fields["FiberSize"].DisplayValue;
                        if (!string.IsNullOrEmpty(getFiberCoreSize))
                        {
                            string[] splitFiberCoreSize = getFiberCoreSize.Split(' ');
                            dr[columnName] = splitFiberCoreSize[0];
                        }
                    }
                    else if (columnName == "LaunchFiberLength")
                    {
                        dr[columnName] =
                            measurement.MeasurementData[dataMapping[0]].GroupsList[param].Fields["LaunchFiberLength"].DisplayValue;
                    }
                    else if (columnName == "ReceiveFiberLength")
                    {
                        dr[columnName] =
                            measurement.MeasurementData[dataMapping[0]].GroupsList[param].Fields["ReceiveFiberLength"].DisplayValue;
                    }
                    else if (columnName == "MacrobendDetectionThreshold")
                    {
                        dr[columnName] =
                            measurement.MeasurementData[dataMapping[0]].GroupsList[param].Fields["MacrobendDetectionThreshold"].DisplayValue;
                    }
                    else if (columnName == "IOR" || columnName == "IOR1550" || columnName == "Backscatter1550" || columnName == "Backscatter")
                    {
                        FillIoRandBackscatter(columnName, dataMapping, measurement, dr, param);
                    }
                    else if (columnName == "IsLinkElementDeleted")
                    {
                        // This column is derived from the link elements' Hidden flags, not from
                        // the summary data.
                        FillIsLinkElementDeletedProperty(columnName, measurement, dr);
                    }
                    else
                    {
                        // Plain lookup: a missing key, an out-of-range index or a failed
                        // conversion is swallowed and the column keeps its old value.
                        // Convert.ToInt32(dataMapping[1]) gives the same number as param here.
                        try
                        {
                            dr[columnName] =
                           measurement.MeasurementData[dataMapping[0]].GroupsList[Convert.ToInt32(dataMapping[1])].Fields[dataMapping[2]].DisplayValue;
                        }
                        catch
                        {
                            //ignore
                        }
                    }
                }
            }
            else
            {
                dr[columnName] =
                    measurement.MeasurementData[dataMapping[0]].GroupsList[dataMapping[1]].Fields[dataMapping[2]].DisplayValue;
            }
        }

        /// <summary>
        /// Writes true when any top-level link element of a single-direction or bidirectional
        /// measurement is hidden. It writes false otherwise, including for any other measurement
        /// type.
        /// </summary>
        private static void FillIsLinkElementDeletedProperty(string columnName, IMeasurement measurement, DataRow dr)
        {
            bool isDeleted = false;
            OlmMeasurment olMmeasurment = measurement as OlmMeasurment;
            if (olMmeasurment != null)
            {
                OlmMeasurement olmMeasurement = olMmeasurment.MeasurementReaderObject as Ralsanex.Olm.OlmMeasurement;
                isDeleted = GetLinkElementDeleted(olmMeasurement.LinkElements);
            }
            else
            {
                OlmBdrMeasurement bidirectionalMeasurement = measurement as OlmBdrMeasurement;
                if (bidirectionalMeasurement != null)
                {
                    OlmBidirectionalMeasurement olmMeasurement = bidirectionalMeasurement.MeasurementReaderObject as Ralsanex.Olm.OlmBidirectionalMeasurement;
                    isDeleted = GetLinkElementDeleted(olmMeasurement.LinkElements);
                }
            }
            dr[columnName] = isDeleted;
        }

        /// <summary>
        /// Only top-level elements are checked, so hidden sub elements do not count. The loop stops
        /// at the first hidden element, and an empty collection gives false.
        /// </summary>
        private static bool GetLinkElementDeleted(LinkElementCollection linkElementCollection)
        {
            foreach (var linkElement in linkElementCollection)
            {
                if (linkElement.Hidden)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Picks the wavelength-specific field for IOR and backscatter columns. Multimode
        /// measurements map IOR and Backscatter to the 850 fields. Single-mode ones map both the
        /// plain names and the 1550 names to the 1550 fields. In the multimode branch, the 1550 and
        /// per-direction names write nothing.
        /// </summary>
        private static void FillIoRandBackscatter(string columnName, string[] dataMapping, IMeasurement measurement, DataRow dr, int param)
        {
            if (OtdrOlmConversionHelper.IsMultiModeMeasurement(measurement.MeasurementReaderObject as Ralsanex.Umm.IMeasure))
            {
                if (columnName == "IOR")
                {
                    dr[columnName] =
                            measurement.MeasurementData[dataMapping[0]].GroupsList[param].Fields["IOR850"].DisplayValue;
                }
                else if (columnName == "Backscatter")
                {
                    dr[columnName] =
                            measurement.MeasurementData[dataMapping[0]].GroupsList[param].Fields["Backscatter850"].DisplayValue;
                }
            }
            else
            {
                if (columnName == "IOR1550" || columnName == "IOR")
                {
                    dr[columnName] =
                               measurement.MeasurementData[dataMapping[0]].GroupsList[param].Fields["IOR1550"].DisplayValue;
                }
                else if (columnName == "Backscatter1550" || columnName == "Backscatter")
                {
                    dr[columnName] =
                        measurement.MeasurementData[dataMapping[0]].GroupsList[param].Fields["Backscatter1550"].DisplayValue;
                }
                else if (columnName == "IOR1550AtoB")
                {
                    OlmBidirectionalMeasurement OlmBidirectionalMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    if (OlmBidirectionalMeasurement != null)
                    {
                        dr[columnName] =
                           OlmBidirectionalMeasurement.MeasurementAB.OtdrParameters[0].FirstPhysicalFiberCharacteristics.Ior;
                    }
                }
                else if (columnName == "IOR1550BtoA")
                {
                    OlmBidirectionalMeasurement OlmBidirectionalMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    if (OlmBidirectionalMeasurement != null)
                    {
                        dr[columnName] =
                           OlmBidirectionalMeasurement.MeasurementBA.OtdrParameters[0].FirstPhysicalFiberCharacteristics.Ior;
                    }
                }
                else if (columnName == "Backscatter1550AtoB")
                {
                    OlmBidirectionalMeasurement OlmBidirectionalMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    if (OlmBidirectionalMeasurement != null)
                    {
                        dr[columnName] =
                           OlmBidirectionalMeasurement.MeasurementAB.OtdrParameters[0].FirstPhysicalFiberCharacteristics.Rbs;
                    }
                }
                else if (columnName == "Backscatter1550BtoA")
                {
                    OlmBidirectionalMeasurement OlmBidirectionalMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    if (OlmBidirectionalMeasurement != null)
                    {
                        dr[columnName] =
                           OlmBidirectionalMeasurement.MeasurementBA.OtdrParameters[0].FirstPhysicalFiberCharacteristics.Rbs;
                    }
                }
            }
        }


        /// <summary>
        /// Builds the text of a column that collects several values. A DBNull original gives value
        /// alone; otherwise value is appended after '; ' unless the original already contains it as
        /// a substring. For example 'A' plus 'B' gives 'A; B', while 'A; B' plus 'B' and 'AB' plus
        /// 'B' both give ''. An empty value also gives '', so an empty result means there is no new
        /// text.
        /// </summary>
        private string AppendContentToColumn(string value, Object originalValue)
        {
            string resultValue = string.Empty;
            if (!string.IsNullOrEmpty(value))
            {
                if (originalValue == DBNull.Value)
                {
                    resultValue = value;
                }
                else if (!originalValue.ToString().Contains(value))
                {
                    resultValue = originalValue + "; " + value;
                }
            }
            return resultValue;
        }
        
        /// <summary>
        /// Builds the key that ties a measurement to its rows across the report tables: file name
        /// followed by the measurement id in angle brackets, so file 'a.iolm' with id 2 gives
        /// 'a.iolm&lt;2&gt;'.
        /// </summary>
        private String GetUniqueId(IMeasurement measurement)
        {
            return string.Format("{0}<{1}>", measurement.TestFile.FileName, measurement.MeasurementWindowInfo.MeasurementId.Value);
        }

        /// <summary>
        /// For each selected measurement, collects the Wavelength values of its MatchedFilesDetails
        /// rows. For single-direction and bidirectional OLM measurements, it then fills threshold
        /// rows for those wavelengths. A measurement with no matched rows is skipped.
        /// </summary>
        private void FillCustomThresholds(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // The try wraps the whole loop. Any exception ends processing silently, and
            // measurements after the failing one get no threshold rows.
            try
            {
                foreach (var measurement in selectedMeasurements)
                {
                    string uniqueId = GetUniqueId(measurement);
                    // The id goes through Utilities.ReplaceEscapeChars before it is placed inside
                    // the quoted filter expression.
                    DataRow[] dataRows = reportDataSet.Tables["MatchedFilesDetails"].Select(
                            "UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                    if (dataRows.Length > 0)
                    {
                        List<string> wavelengths = new List<string>();
                        foreach (var dataRow in dataRows)
                            wavelengths.Add(Convert.ToString(dataRow["Wavelength"]));
                        if (measurement is OlmMeasurment || measurement is OlmBdrMeasurement)
                           FillOlMmeasurementCustomThresholds(fieldMapping, dt, wavelengths, measurement, uniqueId);
                    }
                }
            }
            catch (Exception)
            {
                 //ignore   
            }
        }

        /// <summary>
        /// Walks the measurement's OTDR thresholds and writes rows for those whose nominal
        /// wavelength is in wavelengths and whose fiber types equal the measurement's. For a
        /// bidirectional measurement, the fiber types come from the A-to-B direction.
        /// </summary>
        private void FillOlMmeasurementCustomThresholds(Dictionary<string, string> fieldMapping,
            DataTable dt, List<string> wavelengths, IMeasurement measurement, string uniqueId)
        {
            BasicThresholdCollection basicThresholds = null;
            var fiberTypes = new FiberTypes();
            if (measurement is OlmMeasurment)
            {
                OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
                fiberTypes = olmMeasurement.FiberTypes;
                basicThresholds = olmMeasurement.Thresholds.Otdr;
            }
            else
            {
                OlmBidirectionalMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                fiberTypes = olmMeasurement.MeasurementAB.FiberTypes;
                basicThresholds = olmMeasurement.Thresholds.Otdr;
            }
            if (basicThresholds != null)
            {
                foreach (var basicThresholdBase in basicThresholds)
                {
                    var basicThreshold = basicThresholdBase as BasicThreshold;

                    // Matching is done on text: NominalWavelength.ToString() must equal the string
                    // stored in the Wavelength column of MatchedFilesDetails.
                    string wavelength = (basicThreshold).NominalWavelength.ToString();
                    // The Wavelength value of the summary's Test Parameters group is split on ';',
                    // and the loop below runs its body once for each entry.
                    string[] fiberMode =
                       measurement.MeasurementData[Resources.Summary].GroupsList["Test Parameters"].Fields
                           ["Wavelength"].Value.ToString().Split(';');

                    if (wavelengths.Contains(wavelength) && fiberTypes == basicThreshold.FiberTypes && fiberMode.Length > 0)
                    {
                        foreach (string s in fiberMode)
                        {
                            DataRow[] dataRows = null;
                            // In SNR display mode, rows are matched on both UniqueID and formatted
                            // wavelength, so each measurement gets its own row per wavelength. In
                            // other modes only the wavelength is matched, so measurements share
                            // one row per wavelength and later ones update it.
                            if (BaseServiceRepository.ReportConfigurations.DisplayThresholds ==
                                DisplayThresholdType.SNR)
                            {
                                dataRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength) + "'");
                            }
                            else
                            {
                                dataRows = dt.Select("Wavelength= '" + OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength) + "'");
                            }
                            DataRow dr;
                            // The first matching row is reused; when none matches, a new row is
                            // added to dt and then filled.
                            if (dataRows.Length > 0)
                            {
                                dr = dataRows[0];
                            }
                            else
                            {
                                dr = dt.NewRow();
                                dt.Rows.Add(dr);
                            }
                            // Only SNR mode stamps UniqueID and calls FillMatchId. It passes false
                            // as the last argument of AddDataInCustomThresholdsTable, while the
                            // other modes pass true.
                            if (BaseServiceRepository.ReportConfigurations.DisplayThresholds ==
                                DisplayThresholdType.SNR)
                            {
                                AddDataInCustomThresholdsTable(fieldMapping, dr, uniqueId, basicThreshold, false);
                                FillMatchId(dt, measurement, dr);
                                dr["UniqueID"] = uniqueId;
                            }
                            else
                            {

                                AddDataInCustomThresholdsTable(fieldMapping, dr, uniqueId, basicThreshold, true);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #endregion  
    }
}
