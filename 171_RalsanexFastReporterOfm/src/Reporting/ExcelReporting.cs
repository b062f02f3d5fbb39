/*
 * Fills an Excel report DataSet for OFM measurements. The "MatchedFilesDetails" table is first
 * expanded so each OFM measurement has one match row per wavelength. The per-sheet limits on
 * measurements and wavelengths are then applied. Finally each mapped table is filled by handing it
 * to the identification, result, threshold or summary reporter. Match rows are found either by
 * full file name plus measurement ID, or by a UniqueID of the form fileName<measurementId>.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Olm;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.Ofm.Reporting
{
    public static class ExcelReporting
    {
        public static void FillReportDataSet(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            // Runs first so the trimming and filling steps after it see one match row per
            // wavelength.
            UpdateMatchTable(measurementList, excelReportDataSet);
            RemoveExtraMeasurements(measurementList, excelReportDataSet);
            RemoveExtraWavelengths(measurementList, excelReportDataSet);
            FillDataSet(measurementList, excelReportDataSet);
        }

        private static void RemoveExtraWavelengths(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            // A setting of -1 skips trimming. Any other value is passed as the per-sheet limit,
            // together with a one-entry list holding "OFM".
            if (OfmServiceRepository.HaViewControllerService.WavelengthPerSheet != -1)
            {
                Utilities.RemoveExtraWavelengths(excelReportDataSet, measurementList, OfmServiceRepository.HaViewControllerService.WavelengthPerSheet, new List<string>() { "OFM" });
            }
        }

        private static void RemoveExtraMeasurements(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            if (OfmServiceRepository.HaViewControllerService.MeasurementPerSheet != -1)
            {
                Utilities.RemoveExtraMeasurements(excelReportDataSet, measurementList, OfmServiceRepository.HaViewControllerService.MeasurementPerSheet, new List<string>() { "OFM" });
            }
        }

        private static void FillDataSet(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            // MapFields returns a dictionary keyed by table name. Each table's inner dictionary is
            // passed unchanged to that table's filler.
            var tableFields = DataMappingForTables.GetInstance().MapFields(excelReportDataSet);
            // Identification is filled first and its entry is removed from tableFields, so the
            // loop below never sees it. Tables whose names have no case in the switch are left
            // unfilled.
            FillIdentificationInformation(measurementList, excelReportDataSet, tableFields);
            foreach (var table in tableFields.Keys)
            {
                var dataTable = excelReportDataSet.Tables[table];
                switch (table)
                {
                    case "CustomIdentifiers":
                        Identification.ReportingIdentificationInformation.FillCustomIdentifiers(measurementList, excelReportDataSet, tableFields[table], dataTable);
                        break;
                    case "OFMTable":
                        Results.ReportingResultInformation.FillOfmTable(measurementList, excelReportDataSet, tableFields[table], dataTable);
                        break;
                    case "OFMPowerTable":
                        Results.ReportingResultInformation.FillOfmPowerTable(measurementList, excelReportDataSet, tableFields[table], dataTable);
                        break;
                    case "OFMThresholds":
                        Thresholds.ReportingThresholdInformation.FillOfmThresholds(measurementList,excelReportDataSet, tableFields[table], dataTable);
                        break;
                    case "OFMPowerThresholds":
                        Thresholds.ReportingThresholdInformation.FillOfmPowerThresholds(measurementList, excelReportDataSet, tableFields[table], dataTable);
                        break;
                    case "OFMSummary":
                        Summary.ReportingSummaryInformation.FillOfmSummary(measurementList, excelReportDataSet, tableFields[table], dataTable);
                        break;
                    case "OFMElementsTable":
                        Results.ReportingResultInformation.FillOfmElementsTable(measurementList, excelReportDataSet, tableFields[table], dataTable);
                        break;
                }
            }
        }
        private static void FillIdentificationInformation(List<IMeasurement> measurementList, DataSet excelReportDataSet, Dictionary<string, Dictionary<string, string>> tableFields)
        {
            if (tableFields.ContainsKey("Identification"))
            {
                Identification.ReportingIdentificationInformation.FillIdentification(measurementList, excelReportDataSet, tableFields["Identification"], excelReportDataSet.Tables["Identification"]);
                // Match rows from other files are pruned only when this DataSet's name is listed
                // for matched-only display, and only after identification is filled.
                if (OfmServiceRepository.HaViewControllerService.DisplayOnlyMatchedMeasurements.Contains(excelReportDataSet.DataSetName))
                {
                    RemoveMultipleMatchedRows(measurementList, excelReportDataSet);
                }
                tableFields.Remove("Identification");
            }
        }
        /// <summary>
        /// For each OFM measurement, finds its MatchID by file name and measurement ID. Then, for
        /// each of its wavelengths, it removes rows with that MatchID, wavelength and measurement
        /// type that belong to a different file. Example: if files A and B share MatchID 3 at one
        /// wavelength, processing A removes B's row. When B's turn comes, its lookup finds no row
        /// and B is skipped.
        /// </summary>
        private static void RemoveMultipleMatchedRows(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            var matchedFilesDetailTable = excelReportDataSet.Tables["MatchedFilesDetails"];
            foreach (var ofmMeasurement in measurementList)
            {
                if (ofmMeasurement is OfmMeasurement)
                {
                    var wavelengths = GetWavelengths(ofmMeasurement);
                    var fileName = ofmMeasurement.MeasurementWindowInfo.FullFileName.Value.ToString();
                    var measurementId = (int)ofmMeasurement.MeasurementWindowInfo.MeasurementId.Value;
                    // File names pass through ReplaceEscapeChars before being quoted inside the
                    // DataTable.Select filter expressions.
                    var matchID = matchedFilesDetailTable.Select(string.Format("{0}='{1}' and {2}={3}", "FullFileName", Utilities.ReplaceEscapeChars(fileName), "MeasurementID", measurementId));
                    if (matchID.Length != 0)
                    {
                        foreach (var wavelength in wavelengths)
                        {
                            // Only the first found row's MatchID is used. The per-wavelength rows
                            // added by AddNewRowToMatchTable copy the same MatchID.
                            var matchId = Convert.ToInt32(matchID[0]["MatchID"]);
                            var filteredRows = matchedFilesDetailTable.Select(string.Format("{0}={1} and {2}='{3}' and {4} = '{5}' and {6}<>'{7}'", "MatchID", matchId, "Wavelength", wavelength, "MeasurementType", ofmMeasurement.MeasurementType, "FullFileName", Utilities.ReplaceEscapeChars(fileName)));
                            if (filteredRows.Length != 0)
                            {
                                foreach (var row in filteredRows)
                                {
                                    matchedFilesDetailTable.Rows.Remove(row);
                                }
                            }
                        }
                    }
                }
            }
        }
        public static void FillUniqueId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (dt.Columns.Contains("UniqueID"))
            {
                // UniqueID has the form fileName<measurementId>, the same form
                // AddNewRowToMatchTable writes and FillMatchId searches for. For example, file
                // "a.olm" with ID 2 gives "a.olm<2>".
                dr["UniqueID"] = string.Format("{0}<{1}>", measure.TestFile.FileName, measure.MeasurementWindowInfo.MeasurementId.Value);
            }
        }

        public static void FillMatchId(DataSet ds, DataTable dt, IMeasurement measure, DataRow dr)
        {
            // Tables without a MatchID column are skipped. When no match row carries this
            // UniqueID, the row's MatchID is left as it was.
            if (!dt.Columns.Contains("MatchID"))
            {
                return;
            }
            var row = ds.Tables["MatchedFilesDetails"].Select(string.Format("{0}='{1}<{2}>'", "UniqueID", Utilities.ReplaceEscapeChars(measure.TestFile.FileName), measure.MeasurementWindowInfo.MeasurementId.Value));
            if (row.Length != 0)
            {
                dr["MatchID"] = row[0]["MatchID"];
            }
        }

        internal static string GetValueFromMeasurement(string key, IMeasurement measurement)
        {
            // The key is a three-part dotted path of measurement data group, subgroup and field;
            // for example, "A.B.C" reads field C of subgroup B in group A. A key with fewer than
            // three parts throws. Names that contain a dot cannot be reached this way. A null
            // display value becomes an empty string.
            var keys = key.Split(".".ToArray());
            return measurement.MeasurementData[keys[0]].GroupsList[keys[1]].Fields[keys[2]].DisplayValue ?? string.Empty;
        }

        private static void UpdateMatchTable(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            var matchTable = excelReportDataSet.Tables["MatchedFilesDetails"];
            // Only OFM measurements are expanded; the match rows of other measurement kinds are
            // left as they are.
            foreach (var measurement in measurementList.Where(measurement => measurement is OfmMeasurement))
            {
                UpdateWavelengthForMeasurement(matchTable, measurement);
            }
        }

        private static void UpdateWavelengthForMeasurement(DataTable matchTable, IMeasurement measurement)
        {
            var fileName = measurement.MeasurementWindowInfo.FullFileName.Value.ToString();
            var measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
            var wavelengths = GetWavelengths(measurement);
            var result = matchTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "' and MeasurementID" +
                "=" + measurementId);
            // A measurement with no existing row for its file name and ID is not in any match, so
            // no rows are added for it.
            if (result.Length == 0)
            {
                return;
            }
            // The existing row takes the first wavelength and each further wavelength gets a new
            // row. For example, with two wavelengths the existing row is set to the first and one
            // row is added for the second. With no wavelengths nothing changes.
            for (int i = 0; i < wavelengths.Count; i++)
            {
                if (i == 0)
                {
                    UpdateRowInMatchTable(measurement, wavelengths, result, i);
                }
                else
                {
                    AddNewRowToMatchTable(matchTable, measurement, fileName, measurementId, wavelengths, result, i);
                }
            }
        }

        /// <summary>
        /// Only the first found row is updated; it also receives the measurement's direction.
        /// </summary>
        private static void UpdateRowInMatchTable(IMeasurement measurement, List<string> wavelengths, DataRow[] result, int i)
        {
            result[0]["Wavelength"] = wavelengths[i];
            result[0]["Direction"] = measurement.Direction;
        }

        /// <summary>
        /// The new row copies MatchID and MeasurementOrder from the existing row, so all of a
        /// measurement's wavelength rows stay in the same match and position. UniqueID is built
        /// from the test file name, while FullFileName keeps the window's full path.
        /// </summary>
        private static void AddNewRowToMatchTable(DataTable matchTable, IMeasurement measurement, string fileName, int measurementId, List<string> wavelengths, DataRow[] result, int i)
        {
            var newMatchRow = matchTable.NewRow();
            var uniqueId = $"{measurement.TestFile.FileName}<{measurement.MeasurementWindowInfo.MeasurementId.Value}>";
            newMatchRow["UniqueID"] = uniqueId;
            newMatchRow["Wavelength"] = wavelengths[i];
            newMatchRow["MatchID"] = result[0]["MatchID"];
            newMatchRow["MeasurementID"] = measurementId;
            newMatchRow["FullFileName"] = fileName;
            newMatchRow["MeasurementType"] = measurement.MeasurementType;
            newMatchRow["Direction"] = measurement.Direction;
            newMatchRow["MeasurementOrder"] = result[0]["MeasurementOrder"];
            matchTable.Rows.Add(newMatchRow);
        }

        /// <summary>
        /// A measurement whose reader object is not an OlmMeasurement gives an empty list, so
        /// callers add or remove nothing for it. The same formatter produces both the values
        /// UpdateMatchTable writes and the values RemoveMultipleMatchedRows compares against, so
        /// the two match as long as the formatter is unchanged between the two steps.
        /// </summary>
        private static List<string> GetWavelengths(IMeasurement measurement)
        {
            var wavelengths = new List<string>();
            if (!(measurement.MeasurementReaderObject is OlmMeasurement olmMeasurement))
            {
                return wavelengths;
            }
            wavelengths.AddRange(olmMeasurement.WavelengthsUsed.Select(wavelength => OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength)));
            return wavelengths;
        }
    }
}
