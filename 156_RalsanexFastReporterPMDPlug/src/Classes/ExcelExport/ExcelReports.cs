/*
 * Fills the tables of an Excel report DataSet with values read from PMD measurements.
 * FillReportDataSet gets a per-table map of column names to dotted field paths from
 * DataMappingForTables. It fills the Identification table first, and when the data set's name is
 * listed in DisplayOnlyMatchedMeasurements it prunes the measurement list before the other tables
 * are filled. Each remaining table name is then sent to its own filler, which walks the kept
 * measurements, resolves the field paths into DataRow cells and stamps UniqueID and MatchID so
 * rows in different tables can be related. The MatchedFilesDetails table in the same DataSet is
 * shared state: match IDs are looked up in it, and pruning removes rows from it. A second path,
 * fillDataSet_Old with its helpers, instead groups measurements by match ID and by normalized file
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos;
using Ralsanex.Kernos.GenericSignalProcessing;
using Ralsanex.FastReporter.PMDPlug.Properties;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.Otdr.Pmd;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.PMDPlug.Classes.ExcelExport
{
    /// <summary>
    /// It assigns the values in DataTable for PMD Report Template
    /// </summary>

    internal sealed class ExcelReports : IExcelReportExport
    {
        /// <summary>
        /// Both arguments are kept as references, so the tables filled here and the rows removed
        /// from MatchedFilesDetails are seen by whoever owns the DataSet.
        /// </summary>
        public ExcelReports(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            this.reportDataSet = excelReportDataSet;
            this.selectedMeasurements = measurementList;
        }
        /// <summary>
        /// Fill the dataSet with the measuremetn details
        /// </summary>
        public void FillReportDataSet()
        {
            //Fill data to reportDataSet
            FillDataSet();
        }

        /// <summary>
        /// Identification is handled before the loop because pruning replaces selectedMeasurements,
        /// and every table filled afterwards must see the pruned list. When pruning runs,
        /// Identification itself still gets a row for every PMD measurement, but the later tables
        /// only get rows for measurements that had a MatchedFilesDetails row.
        /// </summary>
        private void FillDataSet()
        {
            Dictionary<string, Dictionary<string, string>> tableFields = DataMappingForTables.GetInstance().MapFields(reportDataSet);
            if (tableFields.ContainsKey("Identification"))
            {
                // Membership of this DataSet's name decides between appending values through
                // AppendContentToColumn and writing them directly, and also decides whether the
                // measurement list is pruned.
                if (ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().DisplayOnlyMatchedMeasurements.Contains(reportDataSet.DataSetName))
                {
                    // The pruning must run after this call; if the two were swapped,
                    // Identification would also lose the measurements without a match row.
                    FillIdentification(tableFields["Identification"], reportDataSet.Tables["Identification"], false);
                    selectedMeasurements = RemoveMultileMatchedRows();
                }
                else
                {
                    FillIdentification(tableFields["Identification"], reportDataSet.Tables["Identification"], true);
                }
                // Removing the key stops the loop below from meeting Identification again; the
                // switch has no case for it anyway.
                tableFields.Remove("Identification");
            }

            // A table name with no case below is left unfilled, with no error.
            foreach (KeyValuePair<string, Dictionary<string, string>> tableField in tableFields)
            {
                string table = tableField.Key;

                switch (table)
                {
                    case "CustomIdentifiers":
                        FillCustomIdentifiers(tableField.Value, reportDataSet.Tables["CustomIdentifiers"]);
                        break;
                    case "PMDSummary":
                        // tableFields["PMDSummary"] is the same dictionary as tableField.Value
                        // here, and the same holds for the other cases.
                        FillPmdTables(tableFields["PMDSummary"], reportDataSet.Tables["PMDSummary"]);
                        break;
                    case "PMDThresholds":
                        FillPmdThresholds(tableFields["PMDThresholds"], reportDataSet.Tables["PMDThresholds"]);
                        break;
                    case "PMDStatistics":
                        GetPmdStatisticsTables(tableFields["PMDStatistics"], reportDataSet.Tables["PMDStatistics"]);
                        break;
                    case "PMDGraph":
                        FillGraphImage(tableFields["PMDGraph"], reportDataSet.Tables["PMDGraph"]);
                        break;
                }
            }
        }
        /// <summary>
        /// Adds one row per PmdMeasurements item; PmdXMeasurement items get no graph row. Only the
        /// GraphFromApplication column is filled from the mapping, and any other mapped column
        /// stays DBNull. The try wraps the whole loop, so an exception ends filling for all
        /// remaining measurements, while rows already added stay in the table.
        /// </summary>
        private void FillGraphImage(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            try
            {
                foreach (var meas in selectedMeasurements)
                {
                    if (meas is PmdMeasurements)
                    {
                        DataRow dr = dt.NewRow();

                        foreach (KeyValuePair<string, string> field in fieldMapping)
                        {
                                                     
                            if (field.Key == "GraphFromApplication")
                            {
                                dr[field.Key] = GetPmdGraphImage(meas);
                            }
                        }

                        this.FillUniqueId(dt, meas, dr);
                        this.FillMatchId(dt, meas, dr);
                        dt.Rows.Add(dr);                    
                    }                  
                }
                
            }
            catch (Exception ex)
            {
                Console.WriteLine("Problem in summary filling.  " + ex.Message);
            }
        }

        /// <summary>
        /// Returns null when building or updating the chart throws, so a measurement without a
        /// drawable chart still gets a row, just without an image.
        /// </summary>
        private System.Drawing.Image GetPmdGraphImage(Ralsanex.FastReporter.ContractLayer.IMeasurement measurement)
        {
         
            PmdChart updatePmCharted = null;
            try
            {

                updatePmCharted = new PmdChart(measurement);
                updatePmCharted.UpdateGraph(measurement);
            }
            catch
            {
                updatePmCharted = null;
            }

            return updatePmCharted?.GetImageOfGraph();
        }

        /// <summary>
        /// Field values here have the form "ThresholdName.Part". For "X.Fail" the column gets the
        /// fail value of threshold X, but only when that threshold's IsApply is true; otherwise it
        /// stays DBNull. For any other part the column gets the IsApply value itself. Each field
        /// has its own try, so a threshold missing from MeasurementThresholds leaves just that
        /// column empty and the row is still added.
        /// </summary>
        private void FillPmdThresholds(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var measurement in this.selectedMeasurements)
            {
                if (measurement is PmdMeasurements || measurement is PmdXMeasurement)
                {
                    DataRow dr = dt.NewRow();
                    foreach (KeyValuePair<string, string> field in fieldMapping)
                    {
                        try
                        {
                            if (field.Key == "ThresholdName")
                            {
                                // The ThresholdName column does not use the mapping value; it
                                // always comes from the first threshold of the measurement.
                                dr[field.Key] = GetPredefinedThresholdName(measurement);

                            }
                            else
                            {
                                string[] values = field.Value.Split(AppConstants.Dot.ToCharArray());
                                // The part before the dot must equal the Name of the threshold
                                // looked up by that same part, or the column is skipped.
                                if (values[0] == measurement.MeasurementThresholds[values[0]].Name)
                                {
                                    if (values[1] == "Fail")
                                    {
                                        if ((bool)measurement.MeasurementThresholds[values[0]].IsApply.Value)
                                            dr[field.Key] = ((Ralsanex.FastReporter.ContractLayer.Field)((Ralsanex.FastReporter.ContractLayer.ThresholdItem)measurement.MeasurementThresholds[values[0]]).FailValue).DisplayValue;
                                    }
                                    else
                                    {
                                        dr[field.Key] = measurement.MeasurementThresholds[values[0]].IsApply.Value;
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                    this.FillUniqueId(dt, measurement, dr);
                    this.FillMatchId(dt, measurement, dr);
                    dt.Rows.Add(dr);
                }
            }
        }


        /// <summary>
        /// Reads the predefined name of the first threshold. A "*" is added when the name has none
        /// yet and CdPmdXThresholdInformation reports the threshold set as not standard. For
        /// example, a non-standard "Name" becomes "Name*", while "Name*" is returned as it is, so
        /// the marker is never doubled.
        /// </summary>
        private static string GetPredefinedThresholdName(IMeasurement measurement)
        {
            if (!measurement.MeasurementThresholds[0].PredefinedThresholdName.Contains("*"))
            {
                if (!CdPmdXThresholdInformation.GetIsStandard(measurement))
                {
                    return ((Ralsanex.FastReporter.ContractLayer.ThresholdItem)measurement.MeasurementThresholds[0]).PredefinedThresholdName + "*";
                }
                return ((Ralsanex.FastReporter.ContractLayer.ThresholdItem)measurement.MeasurementThresholds[0]).PredefinedThresholdName;
            }
            return ((Ralsanex.FastReporter.ContractLayer.ThresholdItem)measurement.MeasurementThresholds[0]).PredefinedThresholdName;
        }

        /// <summary>
        /// Builds one row per PmdMeasurements or PmdXMeasurement, picking each column's source by
        /// the column key. The named keys read fixed fields of the Identification data, and any
        /// other key is read through the three-part path in the mapping value. With isInsertRow
        /// false, values pass through AppendContentToColumn; on a fresh row every cell starts as
        /// DBNull, so a non-empty value is written as it is.
        /// </summary>
        private void FillIdentification(Dictionary<string, string> fieldMapping, DataTable dt, bool isInsertRow)
        {
            foreach (var meas in selectedMeasurements)
            {
                if (meas is PmdMeasurements || meas is PmdXMeasurement)
                {
                    DataRow dr = dt.NewRow();
                    foreach (KeyValuePair<string, string> field in fieldMapping)
                    {
                        string[] values = field.Value.Split(AppConstants.Dot.ToCharArray());
                        string value;
                        switch (field.Key)
                        {
                            case AppConstants.MeasurementPassFailStatus:
                                {
                                    value = meas.Status.ToString();
                                    break;
                                }
                            // Both the constant and the literal "Identifiers" lead to the same
                            // window-info field, so either column name in a template is filled.
                            case AppConstants.Indentifiers:
                            case "Identifiers":
                                {
                                    value = meas.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                                    break;
                                }
                            case "LocationAUnitModel":
                                {
                                    value = meas.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit model"].DisplayValue;
                                    break;
                                }
                            // Location B lookups use null-conditional access, so a measurement
                            // without a Location B group gives null instead of failing on the
                            // Fields access. The Location A lookups do not use it.
                            case "LocationBUnitModel":
                                {
                                    value = meas.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB]?.Fields["Unit model"]?.DisplayValue;
                                    break;
                                }
                            case "LocationAUnitSerialNumber":
                                {
                                    value = meas.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit Serial Number"].DisplayValue;
                                    break;
                                }
                            case "LocationBUnitSerialNumber":
                                {
                                    value = meas.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB]?.Fields["Unit Serial Number"]?.DisplayValue;
                                    break;
                                }
                            case "LocationACalibrationDate":
                                {
                                    value = meas.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Calibration date A"]?.DisplayValue;
                                    break;
                                }
                            case "LocationBCalibrationDate":
                                {
                                    value = meas.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB]?.Fields["Calibration date B"]?.DisplayValue;
                                    break;
                                }
                            default:
                                {
                                    // The default case expects exactly three dot-separated parts,
                                    // for example "Identification.Group.Field", naming the data
                                    // section, the group and the field.
                                    value = meas.MeasurementData[values[0]].GroupsList[values[1]].Fields[values[2]].DisplayValue;
                                    break;
                                }
                        }
                        // Only the cell assignment is inside this try, so a column missing from
                        // the table is skipped silently.
                        try
                        {
                            if (isInsertRow)
                            {
                                dr[field.Key] = value;
                            }
                            else
                            {
                                dr[field.Key] = AppendContentToColumn(value, dr[field.Key]);
                            }
                        }
                        catch
                        {
                        }
                    }

                    this.FillMatchId(dt, meas, dr);
                    this.FillUniqueId(dt, meas, dr);
                    // The target table must have a MeasurementType column, because this assignment
                    // is outside any try.
                    dr["MeasurementType"] = meas.MeasurementType;
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Only PmdXMeasurement items get a row here. The data section is always Identification,
        /// and the mapping value gives "Group.Field.Kind": when Kind is "Name" the field's caption
        /// is written, otherwise its display value. Empty values are skipped, so those cells stay
        /// DBNull, and any failed lookup leaves just that column empty.
        /// </summary>
        private void FillCustomIdentifiers(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            string group = Resources.Identification;
            foreach (var meas in selectedMeasurements)
            {
                if (meas is PmdXMeasurement)
                {
                    DataRow dataRow = dt.NewRow();
                    foreach (KeyValuePair<string, string> field in fieldMapping)
                    {
                        try
                        {
                            string[] array = field.Value.Split(AppConstants.Dot.ToCharArray());
                            string value;
                            if (array[2] == "Name")
                            {
                                value = meas.MeasurementData[group].GroupsList[array[0]].Fields[array[1]].Caption;
                            }
                            else
                            {
                                value = meas.MeasurementData[group].GroupsList[array[0]].Fields[array[1]].DisplayValue;
                            }
                            if (!string.IsNullOrEmpty(value))
                            {
                                dataRow[field.Key] = AppendContentToColumn(value, dataRow[field.Key]);
                            }
                        }
                        catch
                        {
                        }
                    }

                    this.FillMatchId(dt, meas, dataRow);
                    this.FillUniqueId(dt, meas, dataRow);
                    dataRow["MeasurementType"] = meas.MeasurementType;
                    dt.Rows.Add(dataRow);
                }
            }
        }

        /// <summary>
        /// Fills the summary table with one row per PMD measurement, choosing the source for each
        /// column from its key. The order of the checks matters: "PassFailStatusImage" also
        /// contains "PassFailStatus", so it must be tested before the Contains branch, or it would
        /// get a verdict instead of an image.
        /// </summary>
        private void FillPmdTables(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var meas in selectedMeasurements)
            {
                if (meas is PmdMeasurements || meas is PmdXMeasurement)
                {
                    DataRow dr = dt.NewRow();

                    foreach (KeyValuePair<string, string> field in fieldMapping)
                    {
                        string[] values = field.Value.Split(AppConstants.Dot.ToCharArray());
                        try
                        {
                            if (field.Key == AppConstants.MeasurementPassFailStatus)
                            {
                                dr[field.Key] = meas.Status.ToString();
                            }
                            else if (field.Key == "PassFailStatusImage")
                            {
                                dr[field.Key] = PassFailImages.GetPassFailImage(meas.Status);
                            }
                            else if (field.Key.Contains("PassFailStatus"))
                            {
                                dr[field.Key] = meas.MeasurementData[values[0]].GroupsList[values[1]].Fields[values[2]].Verdict;
                            }
                            else if (field.Key == "FiberLength")
                            {
                                if (!(meas.MeasurementReaderObject is SingleEndedPmd) && !(meas is PmdXMeasurement))
                                {
                                    dr[field.Key] = meas.MeasurementData[values[0]].GroupsList[values[1]].Fields[values[2]].DisplayValue;
                                }
                                else
                                {
                                    dr[field.Key] = meas.MeasurementData[values[0]].GroupsList[Resource.Results].Fields[Resource.MeasuredFiberLength].DisplayValue;
                                }
                            }
                            else if (field.Key == "MeasuredFiberLength")
                            {
                                if (!(meas.MeasurementReaderObject is SingleEndedPmd) && !(meas is PmdXMeasurement))
                                {
                                    dr[field.Key] = meas.MeasurementData[values[0]].GroupsList[Resource.TestSettings].Fields[Resource.Fiberlength].DisplayValue;
                                }
                                else
                                {
                                    dr[field.Key] = meas.MeasurementData[values[0]].GroupsList[values[1]].Fields[values[2]].DisplayValue;
                                }
                            }
                            else
                            {
                                // Null checks on the group and the field leave the cell DBNull
                                // when either one is missing, and the catch covers lookups that
                                // throw.
                                Group group = meas.MeasurementData[values[0]]?.GroupsList[values[1]];
                                if (group != null)
                                {
                                    if (group.Fields[values[2]] != null)
                                    {
                                        dr[field.Key] = group.Fields[values[2]].DisplayValue;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    this.FillUniqueId(dt, meas, dr);
                    this.FillMatchId(dt, meas, dr);
                    dt.Rows.Add(dr);

                }
            }

        }

        /// <summary>
        /// Gets the PMD statistics.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        private void GetPmdStatisticsTables(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Writes one output row per row of the measurement's "pmdStatistics" result table, not
            // one per measurement. For example, a measurement whose statistics table holds 3 rows
            // adds 3 rows, all with the same UniqueID and MatchID.
            foreach (IMeasurement measurement in this.selectedMeasurements)
            {
                if (measurement is PmdMeasurements || measurement is PmdXMeasurement)
                {
                    DataTable measurementResultData = measurement.MeasurementResultData["pmdStatistics"];
                    foreach (DataRow row in measurementResultData.Rows)
                    {
                        DataRow dr = dt.NewRow();
                        foreach (KeyValuePair<string, string> field in fieldMapping)
                        {
                            FillPmdStatisticsTable(field.Key, measurementResultData, dr, row);
                        }
                        this.FillUniqueId(dt, measurement, dr);
                        this.FillMatchId(dt, measurement, dr);
                        dt.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the PMD statistics table.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="resultDataTable">The result data table.</param>
        /// <param name="dr">The dr.</param>
        /// <param name="resultRow">The result row.</param>
        private static void FillPmdStatisticsTable(string key, DataTable resultDataTable, DataRow dr, DataRow resultRow)
        {
            // Maps a template column key to a source column in the statistics table. Keys with no
            // case, and the two second-order status keys, leave the cell DBNull.
            switch (key)
            {
                case "CoefficientPassFailStatus":
                    AssignVerdictValueIfColumnExists((resultDataTable, dr, resultRow, key), "VerdictPMDCoeffFail");
                    break;
                case "Coefficient":
                    AssignValueIfColumnExists((resultDataTable, dr, resultRow, key), Resource.pmdCoefficientColumn);
                    break;
                case "Coefficient2ndOrder":
                    AssignValueIfColumnExists((resultDataTable, dr, resultRow, key), Resource.pmdCoefficient2ndOrderColumn);
                    break;
                case "Coefficient2ndOrderPassFailStatus":
                    // Not needed any more.
                    break;
                case "UsedForStat":
                    AssignValueIfColumnExists((resultDataTable, dr, resultRow, key), Resource.UsedForStatColumn);
                    break;
                case "GausianCompliance":
                    AssignValueIfColumnExists((resultDataTable, dr, resultRow, key), Resource.GaussianComplianceColumn);
                    break;

                case "PMDDelay":
                    AssignValueIfColumnExists((resultDataTable, dr, resultRow, key), Resource.pmdDelayColumn);
                    break;
                case "PMDDelayPassFailStatus":
                    AssignVerdictValueIfColumnExists((resultDataTable, dr, resultRow, key), "VerdictPMDDelayFail");
                    break;
                case "PMDDelay2ndOrder":
                    AssignValueIfColumnExists((resultDataTable, dr, resultRow, key), Resource.pmdDelay2ndOrderColumn);
                    break;
                case "PMDDelay2ndOrderPassFailStatus":
                    // Not needed any more.
                    break;
                default:
                    break;

            }

        }

        /// <summary>
        /// The source cell is cast to Verdict and stored as its enum name, so the cell must hold a
        /// Verdict whenever the column exists.
        /// </summary>
        private static void AssignVerdictValueIfColumnExists((DataTable resultDataTable, DataRow dr, DataRow resultRow, string key) tuple, string columnName)
        {
            /* This is done to check whether the column exisits in Excel Report DB, if so that column will be available in result summary table. */
            if (tuple.resultDataTable.Columns.Contains(columnName))
            {
                tuple.dr[tuple.key] = ((Verdict)tuple.resultRow[columnName]).ToString();
            }
        }

        /// <summary>
        /// Copies the raw cell value with no conversion; when the statistics table lacks the
        /// column, the target cell stays DBNull.
        /// </summary>
        private static void AssignValueIfColumnExists((DataTable resultDataTable, DataRow dr, DataRow resultRow, string key) tuple, string columnName)
        {
            /* This is done until support for all channels available in HDPMD returned */
            if (tuple.resultDataTable.Columns.Contains(columnName))
            {
                tuple.dr[tuple.key] = tuple.resultRow[columnName];
            }
        }

        /// <summary>
        /// For each PMD measurement this finds its MatchedFilesDetails row by FullFileName and
        /// MeasurementID. When a row is found, the measurement is kept, and every other row with
        /// the same MatchID and MeasurementType but a different UniqueID is deleted. Measurements
        /// with no row are dropped from the returned list. For example, if A and B share MatchID 4,
        /// processing A keeps A and removes B's row, so B's own lookup later finds nothing and B is
        /// dropped; the list order therefore decides which one survives.
        /// </summary>
        private List<IMeasurement> RemoveMultileMatchedRows()
        {
            List<IMeasurement> returnList = new List<IMeasurement>();

            DataTable dtMatchedMeasurements = reportDataSet.Tables["MatchedFilesDetails"];
            string measurementType;
            Int32 measurementId;
            string matchId;
            string uniqueId, fullFileName, extension;
            DataRow[] matchedFilesRows;
            foreach (var meas in this.selectedMeasurements)
            {
                if (meas is PmdMeasurements || meas is PmdXMeasurement)
                {
                    fullFileName = ((DockWindowInfo)meas.MeasurementWindowInfo).FullFileName.Value.ToString();
                    extension = Path.GetExtension(fullFileName);
                    measurementId = (Int32)meas.MeasurementWindowInfo.MeasurementId.Value;

                    matchedFilesRows = dtMatchedMeasurements.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fullFileName) + "' and MeasurementID=" + measurementId.ToString());
                    if (matchedFilesRows.Length != 0)
                    {
                        returnList.Add(meas);
                        // Only the first matching row is used, and its MatchID is turned into an
                        // integer string for the next filter.
                        matchId = Convert.ToInt32(matchedFilesRows[0]["MatchID"]).ToString();

                        DataRow[] dr = dtMatchedMeasurements.Select("MatchID=" + matchId.ToString() + " and MeasurementType ='" + meas.MeasurementType + "' and UniqueID<>'" + Utilities.ReplaceEscapeChars(Convert.ToString(matchedFilesRows[0]["UniqueID"])) + "'");
                        if (dr.Length != 0)
                        {
                            foreach (var item in dr)
                            {
                                dtMatchedMeasurements.Rows.Remove(item);
                            }
                        }
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Looks up the MatchedFilesDetails row whose UniqueID equals
        /// "fileName&lt;measurementId&gt;", the same format FillUniqueId writes. The first matching
        /// row supplies the MatchID; with no match, or no MatchID column in the target table, the
        /// cell is left untouched.
        /// </summary>
        private void FillMatchId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (dt.Columns.Contains(AppConstants.MatchID))
            {
                DataTable dtMatchedMeasurements = reportDataSet.Tables["MatchedFilesDetails"];
                string fullfileName = string.Format("{0}<{1}>", Utilities.ReplaceEscapeChars(measure.TestFile.FileName), measure.MeasurementWindowInfo.MeasurementId.Value);
                string matchFilter = "UniqueID='" + fullfileName + "'";
                DataRow[] matchedRows = dtMatchedMeasurements.Select(matchFilter);
                if (matchedRows.Length != 0)
                    dr["MatchID"] = matchedRows[0]["MatchID"];
            }
        }

        /// <summary>
        /// The key is the file name followed by the measurement ID in angle brackets, for example
        /// "trace.pmd&lt;2&gt;". FillMatchId rebuilds the same key to search MatchedFilesDetails.
        /// </summary>
        private void FillUniqueId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (dt.Columns.Contains(AppConstants.UniqueID))
            {
                string fullfileName = string.Format("{0}<{1}>", measure.TestFile.FileName, measure.MeasurementWindowInfo.MeasurementId.Value);
                dr[AppConstants.UniqueID] = fullfileName;
            }
        }

        #region if string value is already there need to append to the same column
        /// <summary>
        /// When string value is already there need to append to the same column
        /// </summary>
        /// <param name="value"></param>
        /// <param name="originalValue"></param>
        /// <returns></returns>
        private string AppendContentToColumn(string value, object originalValue)
        {
            string appendContent = string.Empty;
            if (!string.IsNullOrEmpty(value))
            {
                if (originalValue == DBNull.Value)
                {
                    appendContent = value;
                }
                else
                {
                    string originalContent = originalValue.ToString();
                    if (!originalContent.Contains(value))
                    {
                        appendContent = originalContent + AppConstants.Semicolon + AppConstants.Space + value;
                    }
                }
            }
            return appendContent;
        }

        #endregion

        /// <summary>
        /// Fill data table for matched file. Old code is kept as the Dock file report requires. Not done clean up since need to change in all the related reports.
        /// </summary>
        private void fillDataSet_Old()
        {
            DataTable dtMatchedMeasurements = reportDataSet.Tables["MatchedFilesDetails"];
            List<double> waveLengthList = new List<double>(); ;
            Dictionary<string, List<IMeasurement>> measurementDictionary = new Dictionary<string, List<IMeasurement>>();
            measurementDictionary = GetMatchMeasurements(selectedMeasurements, ref waveLengthList);

            DataTable dtWavelength = dtMatchedMeasurements.DefaultView.ToTable(true, "MatchID");

            Dictionary<string, Dictionary<string, string>> tableFields = DataMappingForTables.GetInstance().MapFields(reportDataSet);
            for (int i = 0; i < dtWavelength.Rows.Count; i++)
            {
                if (measurementDictionary.ContainsKey(i.ToString()))
                {
                    List<IMeasurement> matchMeasurementList = measurementDictionary[i.ToString()];
                    this.FillDataAsPerFile(matchMeasurementList, i, tableFields);
                }
            }
        }

        /// <summary>
        /// For each mapped table, measurements are split into file groups. Identification gets one
        /// row per group, built from the group's first measurement only. For each other table, a
        /// row is added only while no row with this match ID exists yet; the Select runs again on
        /// every pass, so after the first row is added the rest are skipped and each table gets at
        /// most one row per match ID.
        /// </summary>
        private void FillDataAsPerFile(List<IMeasurement> matchMeasurementList, int matchId, Dictionary<string, Dictionary<string, string>> tableFields)
        {
            Dictionary<string, object> matchParameters = new Dictionary<string, object>();
            matchParameters.Add(FiberCharacterizationReport.MatchId.ToString(), matchId);
            Dictionary<int, List<IMeasurement>> measurementDictionary = GroupMeasurementsAccordingToFileName(matchMeasurementList);
            foreach (KeyValuePair<string, Dictionary<string, string>> tableField in tableFields)
            {
                string table = tableField.Key;
                DataTable dt = reportDataSet.Tables[table];

                foreach (var item in measurementDictionary.Keys)
                {
                    List<IMeasurement> iMeasList = measurementDictionary[item];
                    if (table == "Identification")
                    {
                        DataRow[] drs = dt.Select("MatchID=" + matchId.ToString());
                        int index = 0;
                        DataRow dr1 = dt.NewRow();
                        foreach (KeyValuePair<string, string> field in tableField.Value)
                        {
                            string[] values = field.Value.Split(AppConstants.Dot.ToCharArray());
                            try
                            {
                                dr1[field.Key] = iMeasList[index].MeasurementData[values[0]].GroupsList[values[1]].Fields[values[2]].DisplayValue;
                            }
                            catch
                            {
                            }
                        }

                        if (dt.Columns.Contains("UniqueID"))
                        {
                            string fullfileName = string.Format("{0}<{1}>", iMeasList[index].TestFile.FileName, iMeasList[index].MeasurementWindowInfo.MeasurementId.Value);
                            dr1["UniqueID"] = fullfileName;
                        }

                        if (dt.Columns.Contains("MatchID"))
                        {
                            dr1["MatchID"] = matchId;
                        }

                        dt.Rows.Add(dr1);
                    }
                    else
                    {
                        for (int index = 0; index < iMeasList.Count; index++)
                        {
                            IMeasurement measure = iMeasList[index];
                            DataRow[] dRows = dt.Select("MatchID=" + matchId.ToString());
                            DataRow dr1 = dt.NewRow();
                            if (dRows.Length == 0)
                            {
                                foreach (KeyValuePair<string, string> field in tableField.Value)
                                {
                                    string[] values = field.Value.Split(AppConstants.Dot.ToCharArray());
                                    try
                                    {
                                        if (field.Key.Contains("PassFailStatus"))
                                        {
                                            dr1[field.Key] = measure.MeasurementData[values[0]].GroupsList[values[1]].Fields[values[2]].Verdict;
                                        }
                                        else
                                        {
                                            dr1[field.Key] = measure.MeasurementData[values[0]].GroupsList[values[1]].Fields[values[2]].DisplayValue;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }

                                if (dt.Columns.Contains("UniqueID"))
                                {
                                    string fullfileName = string.Format("{0}<{1}>", measure.TestFile.FileName, measure.MeasurementWindowInfo.MeasurementId.Value);
                                    dr1["UniqueID"] = fullfileName;
                                }

                                if (dt.Columns.Contains("MatchID"))
                                {
                                    dr1["MatchID"] = matchId;
                                }

                                dt.Rows.Add(dr1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a map from match ID string to the PmdMeasurements items that share it.
        /// PmdXMeasurement items are not included, and a measurement without a MatchedFilesDetails
        /// row goes under the empty-string key returned by GetMatchId.
        /// </summary>
        private Dictionary<string, List<IMeasurement>> GetMatchMeasurements(List<IMeasurement> selectedMeasurements, ref List<double> waveLengthList)
        {
            DataTable dtMatchedMeasurements = reportDataSet.Tables["MatchedFilesDetails"];
            Dictionary<string, List<IMeasurement>> returnList = new Dictionary<string, List<IMeasurement>>();
            foreach (var meas in selectedMeasurements)
            {
                if (meas is PmdMeasurements)
                {
                    string matchId = GetMatchId(dtMatchedMeasurements, meas);
                    if (returnList.ContainsKey(matchId))
                    {
                        returnList[matchId].Add(meas);
                    }
                    else
                    {
                        List<IMeasurement> list = new List<IMeasurement>();
                        list.Add(meas);
                        returnList.Add(matchId, list);
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Normalizes each file name so that related files map to the same ID from GetFileId. When
        /// the extension contains an underscore, trailing underscores are trimmed, so "trace.pmd_"
        /// becomes "trace.pmd". Otherwise the extension's characters are trimmed from the end,
        /// underscores are removed and the extension is added back, so "fiber_1.pmd" becomes
        /// "fiber1.pmd". TrimEnd removes any run of those characters, not the extension as a unit.
        /// </summary>
        private Dictionary<int, List<IMeasurement>> GroupMeasurementsAccordingToFileName(List<IMeasurement> measurementList)
        {
            Dictionary<int, List<IMeasurement>> dictionary = new Dictionary<int, List<IMeasurement>>();
            foreach (var item in measurementList)
            {
                string fileName = item.TestFile.FileName;
                string UnderScore = "_";
                FileInfo fi = new FileInfo(fileName);
                if (fi.Extension.Contains(UnderScore))
                {
                    fileName = fileName.TrimEnd(UnderScore.ToCharArray());
                }
                else
                {
                    fileName = fileName.TrimEnd(fi.Extension.ToCharArray());
                    fileName = fileName.Replace(UnderScore, string.Empty); ;
                    fileName = fileName + fi.Extension;
                }
                int masterId = GetFileId(fileName);
                if (dictionary.ContainsKey(masterId))
                {
                    dictionary[masterId].Add(item);
                }
                else
                {
                    List<IMeasurement> list = new List<IMeasurement>();
                    list.Add(item);
                    dictionary.Add(masterId, list);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// IDs start at 1 and follow the order in which names are first seen. They are cached in
        /// fileIdList for the life of this instance, so the same name gets the same ID across calls
        /// and across match groups.
        /// </summary>
        private int GetFileId(string fileName)
        {
            int fileId = -1;
            if (fileIdList.ContainsKey(fileName))
            {
                fileId = fileIdList[fileName];
            }
            else
            {
                fileId = fileIdList.Keys.Count + 1;
                fileIdList.Add(fileName, fileId);
            }
            return fileId;
        }

        /// <summary>
        /// Queries MatchedFilesDetails through Utilities.GetQueriedRowsFromDataTable on
        /// MeasurementID and the processed FullFileName, and returns the first row's MatchID as
        /// text, or an empty string when nothing matches.
        /// </summary>
        private string GetMatchId(DataTable matchedMeasurements, IMeasurement meas)
        {
            string matchId = string.Empty;
            string fullFileName = ((DockWindowInfo)meas.MeasurementWindowInfo).FullFileName.Value.ToString();
            int measurementId = (Int32)meas.MeasurementWindowInfo.MeasurementId.Value;
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("MeasurementID", measurementId);
            dictionary.Add("FullFileName", Utilities.ReplaceEscapeChars(fullFileName));
            List<DataRow> matchedFilesRows = Utilities.GetQueriedRowsFromDataTable(dictionary, matchedMeasurements);
            if (matchedFilesRows.Count > 0)
            {
                matchId = matchedFilesRows[0]["MatchID"].ToString();
            }
            return matchId;
        }

        #region Variables
        /// <summary>
        /// This DataSet is both the output and the source of MatchedFilesDetails, which some
        /// methods read and RemoveMultileMatchedRows changes.
        /// </summary>
        private readonly DataSet reportDataSet;
        /// <summary>
        /// Holds the normalized-name-to-ID map used by GetFileId; it is never cleared, so IDs keep
        /// growing across calls on the same instance.
        /// </summary>
        private readonly Dictionary<string, int> fileIdList = new Dictionary<string, int>();
        /// <summary>
        /// Not readonly because FillDataSet replaces it with the pruned list, and every filler that
        /// runs afterwards reads the replacement.
        /// </summary>
        private List<IMeasurement> selectedMeasurements;

        #endregion
    }
}
