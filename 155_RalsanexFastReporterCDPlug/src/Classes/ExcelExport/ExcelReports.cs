/*
 * Fills the tables of a report DataSet for spreadsheet export from a list of CD and CdX
 * measurements. FillReportDataSet runs FillDataSet, which asks DataMappingForTables for a map from
 * table name to column name to source path and sends each mapped table to its own filler. The
 * Identification table is filled first; in matched-only mode the MatchedFilesDetails table is then
 * pruned and selectedMeasurements is narrowed, so every later filler sees the shorter list. Each
 * filler reads values from a measurement's MeasurementData, thresholds or result tables and tags
 * each row with a UniqueID of the form "file<id>" and a MatchID looked up in MatchedFilesDetails.
 * Most per-cell lookups sit in empty catch blocks, so a missing source leaves its cell as DBNull.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.CdPlug.Classes;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.Interfaces;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.GenericSignalProcessing;
using Field = Ralsanex.FastReporter.ContractLayer.Field;

namespace Ralsanex.FastReporter.CDPlug.Classes.ExcelExport
{
    /// <summary>
    /// Implements IExcelReportExport by writing rows straight into the DataSet it was given; it
    /// builds no workbook of its own.
    /// </summary>
    internal sealed class ExcelReports : IExcelReportExport
    {
        /// <summary>
        /// The caller's DataSet, filled in place. Its DataSetName selects matched-only mode, and
        /// its MatchedFilesDetails table is read for match ids and, in that mode, has rows deleted.
        /// </summary>
        private readonly DataSet reportDataSet;

        /// <summary>
        /// Maps a normalised file name to a sequential id that starts at 1. It is filled only by
        /// GetFileId and lives as long as the instance.
        /// </summary>
        private readonly Dictionary<string, int> fileIdList = new Dictionary<string, int>();

        /// <summary>
        /// Not readonly because FillDataSet replaces it with a filtered list in matched-only mode.
        /// Fillers that run after that see only the filtered list.
        /// </summary>
        private List<IMeasurement> selectedMeasurements;

        /// <summary>
        /// Both references are stored as given, so the rows added later land in the caller's
        /// DataSet.
        /// </summary>
        public ExcelReports(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            reportDataSet = excelReportDataSet;
            selectedMeasurements = measurementList;
        }

        /// <summary>
        /// Each call appends a new set of rows to the tables and, in matched-only mode, prunes
        /// MatchedFilesDetails again.
        /// </summary>
        public void FillReportDataSet()
        {
            FillDataSet();
        }

        private void FillDataSet()
        {
            // The outer key is a report table name. The inner map goes from a column name to a
            // source path, usually dotted as "data.group.field"; some tables use other formats,
            // described at their fillers.
            Dictionary<string, Dictionary<string, string>> excelTablesToMapFieldsDictionary = DataMappingForTables.GetInstance().MapFields(reportDataSet);
            // Identification is handled before the loop so that matched-only filtering happens
            // before any other table is filled. It is then removed from the map so the loop does
            // not fill it a second time.
            if (excelTablesToMapFieldsDictionary.ContainsKey("Identification"))
            {
                // Matched-only mode applies when this DataSet's name is listed in the service's
                // DisplayOnlyMatchedMeasurements.
                if(ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().DisplayOnlyMatchedMeasurements.Contains(this.reportDataSet.DataSetName))
                {
                    // Identification is filled from the full, unfiltered list, so its rows include
                    // measurements that the filter below then drops from the other tables.
                    FillIdentification(excelTablesToMapFieldsDictionary["Identification"], reportDataSet.Tables["Identification"], false);
                    // Keeps only the CD/CdX measurements that have a MatchedFilesDetails row, and
                    // deletes duplicate rows for the same match and type.
                    this.selectedMeasurements = this.RemoveMultileMatchedRows();
                }
                else
                {
                    FillIdentification(excelTablesToMapFieldsDictionary["Identification"], reportDataSet.Tables["Identification"], true);
                }

                excelTablesToMapFieldsDictionary.Remove("Identification");
            }

            // Table names with no case below are left unfilled.
            foreach (KeyValuePair<string, Dictionary<string, string>> excelTablesToMapFields in excelTablesToMapFieldsDictionary)
            {
                switch (excelTablesToMapFields.Key)
                {
                    case "CustomIdentifiers":
                        FillCustomIdentifiers(excelTablesToMapFields.Value, reportDataSet.Tables["CustomIdentifiers"]);
                        break;

                    case "CDSummary":
                        FillCdTables(excelTablesToMapFieldsDictionary["CDSummary"], reportDataSet.Tables["CDSummary"]);
                        break;

                    case "CDSummaryLambdaZeroSlopes":
                        FillCdLamblaZeroTable(excelTablesToMapFieldsDictionary["CDSummaryLambdaZeroSlopes"], reportDataSet.Tables["CDSummaryLambdaZeroSlopes"]);
                        break;

                    case "CDTable":
                        FillCdResultTable(excelTablesToMapFieldsDictionary["CDTable"], reportDataSet.Tables["CDTable"]);
                        break;

                    case "CDThresholds":
                        FillCdThresholdTables(excelTablesToMapFieldsDictionary["CDThresholds"], reportDataSet.Tables["CDThresholds"]);
                        break;

                    case "CDGraph":
                        FillCdGraphTables(excelTablesToMapFieldsDictionary["CDGraph"], reportDataSet.Tables["CDGraph"]);
                        break;
                }
            }
        }

        /// <summary>
        /// Adds one row per CD or CdX measurement. Every mapped column receives a chart image, and
        /// the chart is rendered once for each column.
        /// </summary>
        private void FillCdGraphTables(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement selectedMeasurement in selectedMeasurements)
            {
                if (selectedMeasurement is CDMeasurements || selectedMeasurement is CdXMeasurement)
                {
                    // A CDMeasurements whose first result table is empty gets its result data
                    // rebuilt before charting; a CdXMeasurement is left as it is.
                    if (selectedMeasurement.MeasurementResultData[0].Rows.Count == 0)
                    {
                        if (!(selectedMeasurement is CdXMeasurement))
                        {
                            RebuiltCdResultData(selectedMeasurement);
                        }
                    }

                    DataRow dr = dt.NewRow();

                    foreach (KeyValuePair<string, string> var in fieldMapping)
                    {
                        // If an image cannot be produced or stored, the cell stays empty and the
                        // row is still added.
                        try
                        {
                            dr[var.Key] = this.GetCdGraphImage(selectedMeasurement);
                        }
                        catch
                        {
                        }
                    }

                    // Both helpers write only when the table has the matching column.
                    this.FillUniqueId(dt, selectedMeasurement, dr);
                    this.FillMatchId(dt, selectedMeasurement, dr);

                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Adds one row per CD or CdX measurement. isInsertRow chooses between a plain store and
        /// AppendContentToColumn; because each row is new, both store the first non-empty value.
        /// </summary>
        private void FillIdentification(Dictionary<string, string> fieldMapping, DataTable dt, bool isInsertRow)
        {
            foreach (IMeasurement selectedMeasurement in selectedMeasurements)
            {
                if (selectedMeasurement is CDMeasurements || selectedMeasurement is CdXMeasurement)
                {
                    DataRow dr = dt.NewRow();

                    foreach (KeyValuePair<string, string> var in fieldMapping)
                    {
                        // For a default path such as "Identification.G.F", this yields the data
                        // set, group and field names. The lookups in the switch below run outside
                        // the try, so a failing lookup ends the whole fill with an exception.
                        string[] fieldToGetValue = var.Value.Split(".".ToCharArray());
                        string fieldValue = string.Empty;

                        switch (var.Key)
                        {
                            case "MeasurementPassFailStatus":
                                fieldValue = selectedMeasurement.Status.ToString();
                                break;
                            // Both spellings read the same Identifiers id field from
                            // MeasurementWindowInfo.
                            case "Indentifiers":
                            case "Identifiers":
                                fieldValue = selectedMeasurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                                break;

                            case "LocationAUnitModel":
                                fieldValue = selectedMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit model"].DisplayValue;
                                break;

                            case "LocationBUnitModel":
                                // The null-conditional operators turn a null Location B group or
                                // field into a null value. Location A lookups have no such guard,
                                // apart from the calibration-date field.
                                fieldValue = selectedMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB]?.Fields["Unit model"]?.DisplayValue;
                                break;

                            case "LocationAUnitSerialNumber":
                                fieldValue = selectedMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit Serial Number"].DisplayValue;

                                break;

                            case "LocationBUnitSerialNumber":
                                fieldValue = selectedMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB]?.Fields["Unit Serial Number"]?.DisplayValue;

                                break;

                            case "LocationACalibrationDate":
                                fieldValue = selectedMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Calibration date A"]?.DisplayValue;
                                break;

                            case "LocationBCalibrationDate":
                                fieldValue = selectedMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB]?.Fields["Calibration date B"]?.DisplayValue;
                                break;

                            default:
                                fieldValue = selectedMeasurement.MeasurementData[fieldToGetValue[0]].GroupsList[fieldToGetValue[1]].Fields[fieldToGetValue[2]].DisplayValue;
                                break;
                        }

                        try
                        {
                            // Any failure while storing, such as an unknown column, is swallowed
                            // and leaves only that cell empty.
                            if (isInsertRow)
                            {
                                dr[var.Key] = fieldValue;
                            }
                            else
                            {
                                dr[var.Key] = this.AppendContentToColumn(fieldValue, dr[var.Key]);
                            }
                        }
                        catch
                        {
                        }
                    }

                    // MeasurementType is written outside any try, so the Identification table must
                    // have that column or the DataRow indexer throws.
                    FillMatchId(dt, selectedMeasurement, dr);

                    dr["MeasurementType"] = selectedMeasurement.MeasurementType;

                    FillUniqueId(dt, selectedMeasurement, dr);

                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Works out the text to store. An empty or null value gives ""; a DBNull original gives
        /// the value; original "A" with value "B" gives "A; B". When the value is already a
        /// substring of the original, for example "B" in "A; B" or in "AB", the result is "".
        /// </summary>
        private string AppendContentToColumn(string value, object originalValue)
        {
            string retVal = string.Empty;

            if (!string.IsNullOrEmpty(value))
            {
                if (originalValue == DBNull.Value)
                {
                    retVal = value;
                }
                else
                {
                    string originallyStoredValue = originalValue.ToString();

                    if (!originallyStoredValue.Contains(value))
                    {
                        retVal = originallyStoredValue + "; " + value;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Adds one row per CdXMeasurement only. Paths here are "group.field.kind" inside the
        /// Resources.Identification data set: kind "Name" takes the field's Caption, and any other
        /// kind takes its DisplayValue.
        /// </summary>
        private void FillCustomIdentifiers(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            string identification = Resources.Identification;

            foreach (IMeasurement selectedMeasurement in selectedMeasurements)
            {
                if (selectedMeasurement is CdXMeasurement)
                {
                    DataRow dr = dt.NewRow();

                    foreach (KeyValuePair<string, string> var in fieldMapping)
                    {
                        try
                        {
                            string[] fieldToGetValue = var.Value.Split(".".ToCharArray());
                            string fieldValue;
                            // Example: "G1.F1.Name" stores the caption of field F1 in group G1. A
                            // path with fewer than three parts throws, and the catch leaves the
                            // cell empty.
                            if (fieldToGetValue[2] == "Name")
                            {
                                fieldValue = selectedMeasurement.MeasurementData[identification].GroupsList[fieldToGetValue[0]].Fields[fieldToGetValue[1]].Caption;
                            }
                            else
                            {
                                fieldValue = selectedMeasurement.MeasurementData[identification].GroupsList[fieldToGetValue[0]].Fields[fieldToGetValue[1]].DisplayValue;
                            }

                            // Empty values are skipped, so the column stays DBNull rather than "".
                            if (!string.IsNullOrEmpty(fieldValue))
                            {
                                dr[var.Key] = this.AppendContentToColumn(fieldValue, dr[var.Key]);
                            }
                        }
                        catch
                        {
                        }
                    }

                    this.FillMatchId(dt, selectedMeasurement, dr);

                    this.FillUniqueId(dt, selectedMeasurement, dr);

                    dr["MeasurementType"] = selectedMeasurement.MeasurementType;

                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Adds one summary row per CD or CdX measurement. Special keys get custom lookups, and
        /// every other key falls to the dotted-path default.
        /// </summary>
        private void FillCdTables(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement selectedMeasurement in this.selectedMeasurements)
            {
                if (selectedMeasurement is CDMeasurements || selectedMeasurement is CdXMeasurement)
                {
                    DataRow dr = dt.NewRow();

                    // Only CdX measurements have a secondary wavelength. For CDMeasurements it is
                    // empty, so every SecondaryWavelength* column stays DBNull. This call runs
                    // outside the try blocks.
                    var wavelength = selectedMeasurement is CdXMeasurement ? GetSecondaryWavelength(selectedMeasurement) : string.Empty;

                    foreach (KeyValuePair<string, string> var in fieldMapping)
                    {
                        try
                        {
                            switch (var.Key)
                            {
                                case "MeasurementPassFailStatus":
                                    // An Undetermined status leaves the cell DBNull instead of
                                    // writing its name.
                                    if (selectedMeasurement.Status != Verdict.Undetermined)
                                    {
                                        dr[var.Key] = selectedMeasurement.Status.ToString();
                                    }

                                    break;
                                case "SecondaryWavelength":
                                    if (!string.IsNullOrEmpty(wavelength))
                                    {
                                        dr[var.Key] = wavelength;
                                    }

                                    break;
                                case "SecondaryWavelengthDispersion":
                                case "SecondaryWavelengthDispersionPassFailStatus":
                                    if (!string.IsNullOrEmpty(wavelength))
                                    {
                                        // The field is found by the caption that
                                        // DispersionAtWavelength gives for this wavelength. The
                                        // same lookup feeds both the value column and the verdict
                                        // column. The cast to object gives both branches of ?: one
                                        // type.
                                        var dispersionField = selectedMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields.FirstOrDefault(s => s.Caption == string.Format(Resource.DispersionAtWavelength, wavelength));
                                        dr[var.Key] = var.Key == "SecondaryWavelengthDispersion" ? (object)dispersionField?.DisplayValue : dispersionField?.Verdict;
                                    }

                                    break;

                                case "SecondaryWavelengthCoefficient":
                                case "SecondaryWavelengthCoefficientPassFailStatus":
                                    if (!string.IsNullOrEmpty(wavelength))
                                    {
                                        var coefficientField = selectedMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields.FirstOrDefault(s => s.Caption == string.Format(Resource.CoefficientAtWavelength, wavelength));
                                        dr[var.Key] = var.Key == "SecondaryWavelengthCoefficient" ? (object)coefficientField?.DisplayValue : coefficientField?.Verdict;
                                    }

                                    break;

                                case "SecondaryWavelengthSlope":
                                    if (!string.IsNullOrEmpty(wavelength))
                                    {
                                        var field = selectedMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields.FirstOrDefault(s => s.Caption == string.Format(Resource.SlopeAtWavelength, wavelength));
                                        dr[var.Key] = field?.DisplayValue;
                                    }

                                    break;

                                case "FiberLength":
                                    // For FileType "CDPMD", the value is the "Measured Fiber
                                    // Length" field in the Results group of the data set named by
                                    // the first path part. Other types use the full three-part
                                    // path. Both end in the assignment after the if.
                                    string[] fieldToGetValue = var.Value.Split(".".ToCharArray());
                                    string fieldValue;
                                    if (selectedMeasurement.TestFile.FileType == "CDPMD")
                                    {
                                        fieldValue = selectedMeasurement.MeasurementData[fieldToGetValue[0]]?.GroupsList[Resource.Results]?.Fields["Measured Fiber Length"]?.DisplayValue;
                                        dr[var.Key] = fieldValue;
                                    }
                                    else
                                    {
                                        fieldValue = selectedMeasurement.MeasurementData[fieldToGetValue[0]]?.GroupsList[fieldToGetValue[1]]?.Fields[fieldToGetValue[2]]?.DisplayValue;
                                    }

                                    dr[var.Key] = fieldValue;

                                    break;

                                case "PassFailStatusImage":
                                    // Stores the image that PassFailImages gives for the
                                    // measurement's overall status.
                                    dr[var.Key] = PassFailImages.GetPassFailImage(selectedMeasurement.Status);
                                    break;

                                default:
                                    // Keys containing "PassFailStatus" get the field's Verdict,
                                    // and all others get its DisplayValue. A null field leaves the
                                    // display cell unset. The inner catch swallows lookup failures
                                    // before the outer one sees them.
                                    string[] fieldsToGetValue = var.Value.Split(".".ToCharArray());
                                    try
                                    {
                                        if (var.Key.Contains("PassFailStatus"))
                                        {
                                            dr[var.Key] = selectedMeasurement.MeasurementData[fieldsToGetValue[0]]?.GroupsList[fieldsToGetValue[1]].Fields[fieldsToGetValue[2]].Verdict;
                                        }
                                        else
                                        {
                                            var field = selectedMeasurement.MeasurementData[fieldsToGetValue[0]]?.GroupsList[fieldsToGetValue[1]]?.Fields[fieldsToGetValue[2]];
                                            if (field != null)
                                            {
                                                dr[var.Key] = field.DisplayValue;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    break;
                            }
                        }
                        catch
                        {
                        }
                    }

                    this.FillUniqueId(dt, selectedMeasurement, dr);

                    this.FillMatchId(dt, selectedMeasurement, dr);

                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Returns the third space-separated word of the first Results field whose Name contains
        /// "Dispersion" but neither "1550" nor "Pass"; for example, "Dispersion at 1625 nm" gives
        /// "1625". With no such field it returns "". A matching name with fewer than three words
        /// throws.
        /// </summary>
        private static string GetSecondaryWavelength(IMeasurement measurement)
        {
            var wavelength = string.Empty;
            var field = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields.FirstOrDefault(s => s.Name.Contains("Dispersion") && !s.Name.Contains("1550") && !s.Name.Contains("Pass"));

            if (field != null)
            {
                wavelength = field.Name.Split(' ')[2];
            }

            return wavelength;
        }

        /// <summary>
        /// Groups CD measurements by match id and, for each index i from 0 up to the number of
        /// distinct MatchIDs minus 1, fills every mapped table from the group stored under the key
        /// i.ToString(). Groups with other keys, including "" for unmatched measurements, are not
        /// reached.
        /// </summary>
        private void fillDataSet_Old()
        {
            DataTable dtMatchList = reportDataSet.Tables["MatchedFilesDetails"];

            Dictionary<string, List<IMeasurement>> matchedMeasurementDic = new Dictionary<string, List<IMeasurement>>();

            List<double> waveLengthList = new List<double>();
            matchedMeasurementDic = GetMatchMeasurements(selectedMeasurements, ref waveLengthList);

            // ToTable with distinct set to true gives one row per distinct MatchID value, and only
            // that count is used below.
            DataTable uniqueMatchData = dtMatchList.DefaultView.ToTable(true, "MatchID");

            Dictionary<string, Dictionary<string, string>> excelTablesToMapFieldsDictionary = DataMappingForTables.GetInstance().MapFields(reportDataSet);

            for (int i = 0; i < uniqueMatchData.Rows.Count; i++)
            {
                if (matchedMeasurementDic.ContainsKey(i.ToString()))
                {
                    List<IMeasurement> matchMeasurementList = matchedMeasurementDic[i.ToString()];
                    FillDataAsPerFile(matchMeasurementList, i, excelTablesToMapFieldsDictionary);
                }
            }
        }

        /// <summary>
        /// Goes through CD/CdX measurements in list order. For each one found in
        /// MatchedFilesDetails by full file name and measurement id, it keeps the measurement and
        /// deletes the other rows with the same MatchID and MeasurementType. A measurement whose
        /// row an earlier measurement already deleted is no longer found, so it is dropped, and the
        /// first one seen wins.
        /// </summary>
        private List<IMeasurement> RemoveMultileMatchedRows()
        {
            List<IMeasurement> selectedMeasurementsList = new List<IMeasurement>();

            DataTable dt = this.reportDataSet.Tables["MatchedFilesDetails"];

            foreach (var selectedMeasurement in selectedMeasurements)
            {
                if (selectedMeasurement is CDMeasurements || selectedMeasurement is CdXMeasurement)
                {
                    var fileName = selectedMeasurement.MeasurementWindowInfo.FullFileName.Value.ToString();
                    var measID = (int)selectedMeasurement.MeasurementWindowInfo.MeasurementId.Value;

                    // The filter is built by string concatenation. The file name passes through
                    // Utilities.ReplaceEscapeChars first, and the id is inserted as a number.
                    DataRow[] matchidRow = dt.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "' and MeasurementID=" + measID);

                    if (matchidRow.Length > 0)
                    {
                        selectedMeasurementsList.Add(selectedMeasurement);

                        // Only the first row found supplies the match id.
                        var matchId = Convert.ToInt32(matchidRow[0]["MatchID"]);

                        // The filter keeps this measurement's own row by excluding its UniqueID.
                        DataRow[] dataR = dt.Select("MatchID=" + matchId + " and MeasurementType='" + selectedMeasurement.MeasurementType + "' and UniqueID<>'" + Utilities.ReplaceEscapeChars(Convert.ToString(matchidRow[0]["UniqueID"])) + "'");
                        if (dataR.Length > 0)
                        {
                            foreach (DataRow dr in dataR)
                            {
                                dt.Rows.Remove(dr);
                            }
                        }
                    }
                }
            }

            return selectedMeasurementsList;
        }

        /// <summary>
        /// For each mapped table, adds one row from the measurement at position matchId in the
        /// group list, so matchId is used both as a list index and as a filter value.
        /// </summary>
        private void FillDataAsPerFile(List<IMeasurement> matchMeasurementList, int matchId, Dictionary<string, Dictionary<string, string>> tableFields)
        {
            foreach (KeyValuePair<string, Dictionary<string, string>> tableFieldMapping in tableFields)
            {
                string excelTableName = tableFieldMapping.Key;
                DataTable dt = reportDataSet.Tables[excelTableName];
                List<IMeasurement> measures = matchMeasurementList;
                if (excelTableName == "Identification")
                {
                    DataRow[] rows = dt.Select("MatchID=" + matchId);
                    DataRow dr = dt.NewRow();
                    foreach (KeyValuePair<string, string> var in tableFieldMapping.Value)
                    {
                        string[] fieldToGetValue = var.Value.Split(".".ToCharArray());
                        try
                        {
                            dr[var.Key] = measures[matchId].MeasurementData[fieldToGetValue[0]].GroupsList[fieldToGetValue[1]].Fields[fieldToGetValue[2]].DisplayValue;
                        }
                        catch
                        {
                        }
                    }

                    this.FillUniqueId(dt, measures[matchId], dr);
                    this.FillMatchId(dt, measures[matchId], dr);
                    dt.Rows.Add(dr);
                }
                else
                {
                    IMeasurement measurement = measures[matchId];
                    DataTable matchedFilesDetails = reportDataSet.Tables["MatchedFilesDetails"];
                    DataRow[] dataRows = dt.Select("MatchID=" + matchId);
                    DataRow[] matchedFileDataRows = matchedFilesDetails.Select("MatchID=" + matchId);
                    // In matched-only mode, a match id with no MatchedFilesDetails row gets one
                    // with UniqueID "file<id>". This lets FillMatchId below find it.
                    if (ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().DisplayOnlyMatchedMeasurements.Contains(this.reportDataSet.DataSetName) && matchedFileDataRows.Length == 0)
                    {
                        DataRow dRow = matchedFilesDetails.NewRow();
                        string fileWithIndex = string.Format("{0}<{1}>", measurement.TestFile.FileName, measurement.MeasurementWindowInfo.MeasurementId.Value);
                        dRow["UniqueID"] = fileWithIndex;
                        dRow["MatchID"] = matchId;
                        matchedFilesDetails.Rows.Add(dRow);
                    }

                    DataRow dataRow = dt.NewRow();
                    foreach (KeyValuePair<string, string> var in tableFieldMapping.Value)
                    {
                        string[] fieldToGetValue = var.Value.Split(".".ToCharArray());
                        try
                        {
                            // Verdict columns are recognised by "PassFailStatus" in the column
                            // name, and all others take DisplayValue.
                            if (var.Key.Contains("PassFailStatus"))
                            {
                                dataRow[var.Key] = measurement.MeasurementData[fieldToGetValue[0]].GroupsList[fieldToGetValue[1]].Fields[fieldToGetValue[2]].Verdict;
                            }
                            else
                            {
                                dataRow[var.Key] = measurement.MeasurementData[fieldToGetValue[0]].GroupsList[fieldToGetValue[1]].Fields[fieldToGetValue[2]].DisplayValue;
                            }
                        }
                        catch
                        {
                        }
                    }

                    this.FillUniqueId(dt, measures[matchId], dataRow);
                    this.FillMatchId(dt, measures[matchId], dataRow);
                    dt.Rows.Add(dataRow);
                }
            }
        }

        /// <summary>
        /// Builds the key that FillMatchId searches for; for example, file name "F" with
        /// measurement id 3 gives "F&lt;3&gt;". Nothing is written if the table has no UniqueID
        /// column.
        /// </summary>
        private void FillUniqueId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (dt.Columns.Contains("UniqueID"))
            {
                string uniqueId = string.Format("{0}<{1}>", measure.TestFile.FileName, measure.MeasurementWindowInfo.MeasurementId.Value);
                dr["UniqueID"] = uniqueId;
            }
        }

        /// <summary>
        /// Looks up MatchedFilesDetails by the same "file&lt;id&gt;" key, with the file name passed
        /// through ReplaceEscapeChars. The first row found supplies MatchID; with no row, the cell
        /// stays DBNull. A null id gives the key "F&lt;&gt;".
        /// </summary>
        private void FillMatchId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (dt.Columns.Contains("MatchID"))
            {
                var retVal = this.reportDataSet.Tables["MatchedFilesDetails"].Select("UniqueID='" + Utilities.ReplaceEscapeChars(measure.TestFile.FileName) + "<" + measure.MeasurementWindowInfo.MeasurementId.Value?.ToString() + ">'");

                if (retVal.Length > 0)
                {
                    dr["MatchID"] = retVal[0]["MatchID"];
                }
            }
        }

        /// <summary>
        /// Groups only CDMeasurements, not CdX, by the MatchID string from GetMatchId. All
        /// unmatched measurements share the key "".
        /// </summary>
        private Dictionary<string, List<IMeasurement>> GetMatchMeasurements(List<IMeasurement> selectedMeasurements, ref List<double> waveLengthList)
        {
            DataTable dt = reportDataSet.Tables["MatchedFilesDetails"];

            Dictionary<string, List<IMeasurement>> matchedMeasurementDic = new Dictionary<string, List<IMeasurement>>();
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement is CDMeasurements)
                {
                    string matchId = GetMatchId(dt, measurement);
                    if (matchedMeasurementDic.ContainsKey(matchId))
                    {
                        matchedMeasurementDic[matchId].Add(measurement);
                    }
                    else
                    {
                        List<IMeasurement> newMeasurement = new List<IMeasurement>();
                        newMeasurement.Add(measurement);
                        matchedMeasurementDic.Add(matchId, newMeasurement);
                    }
                }
            }

            return matchedMeasurementDic;
        }

        /// <summary>
        /// Normalises each file name and groups the measurements by the id GetFileId gives that
        /// name. If the extension contains "_", trailing underscores are trimmed. Otherwise,
        /// trailing characters found in the extension's character set are trimmed, underscores are
        /// removed and the extension is appended again; "a_b.cd" becomes "a_b", then "ab", then
        /// "ab.cd".
        /// </summary>
        private Dictionary<int, List<IMeasurement>> GroupMeasurementsAccordingToFileName(List<IMeasurement> measurementList)
        {
            Dictionary<int, List<IMeasurement>> measurementGroupDictionary = new Dictionary<int, List<IMeasurement>>();

            foreach (IMeasurement cdMeasurement in measurementList)
            {
                string filename = cdMeasurement.TestFile.FileName;
                string getIndexOfResult = "_";
                FileInfo fileinfo = new FileInfo(filename);
                if (fileinfo.Extension.Contains(getIndexOfResult))
                {
                    filename = filename.TrimEnd(getIndexOfResult.ToCharArray());
                }
                else
                {
                    // TrimEnd treats the extension as a set of characters, not a suffix, so
                    // trailing name characters that also appear in it are trimmed; "bad.cd"
                    // becomes "ba" before the extension is appended again.
                    filename = filename.TrimEnd(fileinfo.Extension.ToCharArray());
                    filename = filename.Replace(getIndexOfResult, string.Empty);
                    filename += fileinfo.Extension;
                }

                int id = GetFileId(filename);

                if (measurementGroupDictionary.ContainsKey(id))
                {
                    measurementGroupDictionary[id].Add(cdMeasurement);
                }
                else
                {
                    List<IMeasurement> measurementForDisplay = new List<IMeasurement>();
                    measurementForDisplay.Add(cdMeasurement);
                    measurementGroupDictionary.Add(id, measurementForDisplay);
                }
            }

            return measurementGroupDictionary;
        }

        /// <summary>
        /// The first new name gets 1, the second new name gets 2, and a repeated name gets its
        /// earlier id back.
        /// </summary>
        private int GetFileId(string fileName)
        {
            int id = -1;
            if (this.fileIdList.ContainsKey(fileName))
            {
                id = fileIdList[fileName];
            }
            else
            {
                id = fileIdList.Keys.Count + 1;
                fileIdList.Add(fileName, id);
            }

            return id;
        }

        /// <summary>
        /// Queries MatchedFilesDetails on MeasurementID and the escaped full file name, and returns
        /// the first row's MatchID as text, or "" when no row matches.
        /// </summary>
        private string GetMatchId(DataTable matchedMeasurements, IMeasurement meas)
        {
            string matchId = string.Empty;
            string measurementFullFileName = meas.MeasurementWindowInfo.FullFileName.Value.ToString();
            int MeasurementId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            List<DataRow> resultVars = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { "MeasurementID", MeasurementId }, { "FullFileName", Utilities.ReplaceEscapeChars(measurementFullFileName) } }, matchedMeasurements);
            if (resultVars.Count > 0)
            {
                matchId = resultVars[0]["MatchID"].ToString();
            }

            return matchId;
        }

        /// <summary>
        /// Adds one row per value of the "Lambda Zero" array field, paired by index with the
        /// "Slope" array. The try wraps the whole row, so a failure at index i, for example a
        /// shorter Slope array, skips that row only. The casts before the loop are not guarded.
        /// </summary>
        private void FillCdLamblaZeroTable(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement selectedMeasurement in selectedMeasurements)
            {
                if (selectedMeasurement is CDMeasurements || selectedMeasurement is CdXMeasurement)
                {
                    ArrayField lambdaZero = (ArrayField)selectedMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.Lambda0].Fields["Lambda Zero"];
                    ArrayField Slope = (ArrayField)selectedMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.Lambda0].Fields["Slope"];

                    for (int i = 0; i < lambdaZero.Values.Count; i++)
                    {
                        try
                        {
                            DataRow dr = dt.NewRow();

                            foreach (KeyValuePair<string, string> var in fieldMapping)
                            {
                                if (var.Key.Contains("CDWavelengthPassFailStatus"))
                                {
                                    dr[var.Key] = lambdaZero.Verdict;
                                }
                                else if (var.Key.Contains("SlopePassFailStatus"))
                                {
                                    dr[var.Key] = Slope.Verdict;
                                }
                                else if (var.Key.Equals("CDWavelength"))
                                {
                                    // The value is parsed from text with the current culture and
                                    // rounded to SignificantDigit.Value places; for example,
                                    // 12.3456 with 2 gives 12.35. The format string is built from
                                    // SignificantDigit's own ToString text.
                                    dr[var.Key] = Math.Round(double.Parse(lambdaZero.Values[i].ToString()), (int)lambdaZero.SignificantDigit.Value).ToString("F" + lambdaZero.SignificantDigit.ToString());
                                }
                                else if (var.Key.Equals("Slope"))
                                {
                                    dr[var.Key] = Slope.Values[i];
                                }
                            }

                            this.FillUniqueId(dt, selectedMeasurement, dr);

                            this.FillMatchId(dt, selectedMeasurement, dr);

                            dt.Rows.Add(dr);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other fillers, this applies no measurement-type check, so every selected
        /// measurement gets a threshold row.
        /// </summary>
        private void FillCdThresholdTables(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement selectedMeasurement in selectedMeasurements)
            {
                FillCdThresholds(fieldMapping, dt, selectedMeasurement);
            }
        }

        /// <summary>
        /// Appends "*" to the first threshold's predefined name when the name has no "*" and
        /// GetIsStandard reports the measurement as non-standard. For example, "X" becomes "X*",
        /// and "X*" is returned unchanged.
        /// </summary>
        private static string GetPredefinedThresholdName(IMeasurement measurement)
        {
            if (!measurement.MeasurementThresholds[0].PredefinedThresholdName.Contains("*"))
            {
                if (!CdPmdXThresholdInformation.GetIsStandard(measurement))
                {
                    return measurement.MeasurementThresholds[0].PredefinedThresholdName + "*";
                }

                return measurement.MeasurementThresholds[0].PredefinedThresholdName;
            }

            return measurement.MeasurementThresholds[0].PredefinedThresholdName;
        }

        /// <summary>
        /// Adds one threshold row for the measurement. Each mapping value is
        /// "thresholdName.valueType". Only names in the set below get fail and apply cells, and the
        /// "Threshold Name" entry gets the predefined name.
        /// </summary>
        private void FillCdThresholds(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement)
        {
            DataRow dr = dt.NewRow();
            // Lists the threshold names whose fail and apply columns this table reports. The
            // DispersionAtWavelength entry is formatted with 1550.
            HashSet<string> thresholdsImportantForThisReCalculation = new HashSet<string>
                                                                          {
                                                                              Resource.DispersionThresholdName,
                                                                              string.Format(Resource.DispersionAtWavelength, 1550),
                                                                              Resource.DispersionCoeffat1550Name,
                                                                              Resource.SlopeAtLambdaZero,
                                                                              Resource.SlopeCoefficientAtLambdaZero,
                                                                              Resource.DispersionAtSecondaryWavelength,
                                                                              Resource.DispersionCoeffatSecondaryWavelengthName,
                                                                              Resource.LambdaZero
                                                                          };

            foreach (KeyValuePair<string, string> var in fieldMapping)
            {
                string[] thresholdGroupField = var.Value.Split(".".ToCharArray());
                // The lookup and cast run before the try for every mapping entry, including the
                // "Threshold Name" entry, so a failure here is not swallowed.
                ThresholdItemMinMax thresholdItem = (ThresholdItemMinMax)measurement.MeasurementThresholds[thresholdGroupField[0]];
                try
                {
                    if (thresholdsImportantForThisReCalculation.Contains(thresholdGroupField[0]))
                    {
                        FillFailAndIsApplyForCdxThresholds(thresholdGroupField[1], var, thresholdItem, dr);
                    }
                    else if (thresholdGroupField[0].Equals("Threshold Name"))
                    {
                        dr[var.Key] = GetPredefinedThresholdName(measurement);
                    }
                }
                catch
                {
                }
            }

            this.FillUniqueId(dt, measurement, dr);

            this.FillMatchId(dt, measurement, dr);

            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Only "Fail Value" and "Threshold Apply" write a cell; any other value type leaves it
        /// DBNull.
        /// </summary>
        private static void FillFailAndIsApplyForCdxThresholds(string thresholdValueType, KeyValuePair<string, string> var, ThresholdItemMinMax thresholdItemMinMax, DataRow dr)
        {
            switch (thresholdValueType)
            {
                case "Fail Value":
                    FillThresholdFailValue(var, thresholdItemMinMax, dr);
                    break;

                case "Threshold Apply":
                    FillThresholdIsApplyValue(var, thresholdItemMinMax, dr);
                    break;
            }
        }

        /// <summary>
        /// Column names containing "Min" take the minimum flag, and all others take the maximum
        /// flag.
        /// </summary>
        private static void FillThresholdIsApplyValue(KeyValuePair<string, string> var, ThresholdItemMinMax thresholdItemMinMax, DataRow dr)
        {
            if (var.Key.Contains("Min"))
            {
                dr[var.Key] = thresholdItemMinMax.IsApplyMin.DisplayValue;
            }
            else
            {
                dr[var.Key] = thresholdItemMinMax.IsApplyMax.DisplayValue;
            }
        }

        /// <summary>
        /// A fail value is written only when its side's IsApply value is true; for example, a "Max"
        /// column with IsApplyMax false stays DBNull.
        /// </summary>
        private static void FillThresholdFailValue(KeyValuePair<string, string> var, ThresholdItemMinMax thresholdItemMinMax, DataRow dr)
        {
            if (var.Key.Contains("Min") && (bool)thresholdItemMinMax.IsApplyMin.Value)
            {
                dr[var.Key] = thresholdItemMinMax.FailValueMin.DisplayValue;
            }
            else if (!var.Key.Contains("Min") && (bool)thresholdItemMinMax.IsApplyMax.Value)
            {
                dr[var.Key] = thresholdItemMinMax.FailValueMax.DisplayValue;
            }
        }

        /// <summary>
        /// Renders the measurement's chart with CDChart and disposes the chart in finally. Any
        /// failure returns null.
        /// </summary>
        private Image GetCdGraphImage(IMeasurement measurement)
        {
            Image img = null;
            CDChart cdChart = null;

            try
            {
                cdChart = new CDChart(measurement);
                img = cdChart.GetImageOfGraph();
            }
            catch
            {
            }
            finally
            {
                if (cdChart != null)
                {
                    cdChart.Dispose();
                }
            }

            return img;
        }

        /// <summary>
        /// Adds one row per row of the measurement's "ResultDataTable". A mapping value lists
        /// alternative source columns separated by "|". For verdict columns, the value also holds
        /// "'thresholdName".
        /// </summary>
        private void FillCdResultTable(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement selectedMeasurement in selectedMeasurements)
            {
                if (selectedMeasurement is CDMeasurements || selectedMeasurement is CdXMeasurement)
                {
                    // Significant-digit settings exist only for CDMeasurements. CdX measurements
                    // use the fallback of 2 decimals, or 3 for Dispersion. TrueRGD always uses 2.
                    CDSignificantNumber CDSignNum = null;
                    if (selectedMeasurement is CDMeasurements)
                    {
                        CDSignNum = CDSignificantNumber.GetSignificantNumber((CDMeasure)selectedMeasurement.MeasurementReaderObject);
                    }

                    if (selectedMeasurement.MeasurementResultData[0].Rows.Count == 0)
                    {
                        if (!(selectedMeasurement is CdXMeasurement))
                        {
                            RebuiltCdResultData(selectedMeasurement);
                        }
                    }

                    DataTable cdResultDataTable = selectedMeasurement.MeasurementResultData["ResultDataTable"];

                    foreach (DataRow dataRow in cdResultDataTable.Rows)
                    {
                        DataRow dr = dt.NewRow();

                        foreach (KeyValuePair<string, string> var in fieldMapping)
                        {
                            try
                            {
                                // Example: "Wavelength|WL" picks the first of the two that exists
                                // in the result table. If neither exists, columnKey is null, the
                                // indexer throws, and the catch leaves the cell empty.
                                string columnKey = var.Value.Split(new[] { '|' }).FirstOrDefault(col => cdResultDataTable.Columns.Contains(col));

                                if (var.Key.Contains("PassFailStatus"))
                                {
                                    // Without thresholds there is nothing to judge, so verdict
                                    // columns are skipped for this measurement.
                                    if (selectedMeasurement.MeasurementThresholds.Count == 0)
                                    {
                                        continue;
                                    }

                                    // Example: "A|B'T" splits into the column choices "A|B" and
                                    // the threshold name "T". A verdict is computed only for
                                    // result rows whose IsUsed column equals Resource.Yes.
                                    string[] columnAndThresholdNames = var.Value.Split("'".ToCharArray());

                                    columnKey = columnAndThresholdNames[0].Split(new[] { '|' }).FirstOrDefault(col => cdResultDataTable.Columns.Contains(col));
                                    if (dataRow[Resource.CDResultDataColumnIsUsedName].Equals(Resource.Yes))
                                    {
                                        dr[var.Key] = selectedMeasurement.MeasurementThresholds[columnAndThresholdNames[1]].GetVerdict(double.Parse(dataRow[columnKey].ToString()));
                                    }
                                }
                                else if (var.Key == "AcquisitionWavelength")
                                {
                                    int acquisitionWavelengthRound = CDSignNum != null ? CDSignNum.RgdDataSignificantNumber.RgdDataWavelength : 2;
                                    // The "F" + n format gives n decimals; for example, 12.3456
                                    // with n = 2 gives "12.35". A string cell has no IFormattable,
                                    // so it comes out unchanged.
                                    dr[var.Key] = string.Format("{0:F" + acquisitionWavelengthRound.ToString() + "}", dataRow[columnKey]);
                                }
                                else if (var.Key == "RGDDeviation")
                                {
                                    int rgdDeviationRound = CDSignNum != null ? CDSignNum.RgdDataSignificantNumber.RgdDataRelativeGroupDelayDeviation : 2;
                                    // RGDDeviation and, below, RGD index the row by the whole
                                    // mapping value, so "|" alternatives are not resolved for
                                    // these two.
                                    dr[var.Key] = string.Format("{0:F" + rgdDeviationRound.ToString() + "}", dataRow[var.Value]);
                                }
                                else if (var.Key == "FittedRGD")
                                {
                                    int rgdRound = CDSignNum != null ? CDSignNum.RgdDataSignificantNumber.RgdDataFittedRelativeGroupDelay : 2;
                                    dr[var.Key] = string.Format("{0:F" + rgdRound.ToString() + "}", dataRow[columnKey]);
                                }
                                else if (var.Key == "TrueRGD")
                                {
                                    dr[var.Key] = string.Format("{0:F2}", dataRow[columnKey]);
                                }
                                else if (var.Key == "DispersionCoefficient")
                                {
                                    int dispersionCoefficientRound = CDSignNum != null ? CDSignNum.RgdDataSignificantNumber.RgdDataDispersionCoefficient : 2;
                                    dr[var.Key] = string.Format("{0:F" + dispersionCoefficientRound.ToString() + "}", dataRow[columnKey]);
                                }
                                else if (var.Key == "RGD")
                                {
                                    int rgdRound = CDSignNum != null ? CDSignNum.RgdDataSignificantNumber.RgdDataRelativeGroupDelay : 2;
                                    dr[var.Key] = string.Format("{0:F" + rgdRound.ToString() + "}", dataRow[var.Value]);
                                }
                                else if (var.Key == "Dispersion")
                                {
                                    int dispersionRound = CDSignNum != null ? CDSignNum.RgdDataSignificantNumber.RgdDataDispersion : 3;
                                    dr[var.Key] = string.Format("{0:F" + dispersionRound.ToString() + "}", dataRow[columnKey]);
                                }
                                else
                                {
                                    dr[var.Key] = dataRow[columnKey];
                                }
                            }
                            catch
                            {
                            }
                        }

                        this.FillUniqueId(dt, selectedMeasurement, dr);

                        this.FillMatchId(dt, selectedMeasurement, dr);

                        dt.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Casts the reader object to CDMeasure and builds a new result table at
        /// CdPmdPlugSettings.TableWaveLength. Only the Dispersion threshold is passed, and only
        /// when the measurement has thresholds. The new table replaces the measurement's
        /// MeasurementResultData, so later fillers check the rebuilt data and rebuild only if it is
        /// still empty.
        /// </summary>
        private static void RebuiltCdResultData(IMeasurement measurement)
        {
            CDMeasure location = (CDMeasure)measurement.MeasurementReaderObject;
            ThresholdItemCollection thresholds = new ThresholdItemCollection();
            if (measurement.MeasurementThresholds.Count > 0)
            {
                thresholds.Add(measurement.MeasurementThresholds[Resource.DispersionName]);
            }

            BuildCDResultTable cdResTable = new BuildCDResultTable(location);
            ResultDataTableCollection newCdResultTable = new ResultDataTableCollection();
            newCdResultTable.Add(cdResTable.BuildCDTable(location, CdPmdFileProcessing.CdPmdPlugSettings.TableWaveLength, thresholds, true));

            measurement.MeasurementResultData = newCdResultTable;
        }
    }
}
