/*
 * Prepares the "MatchedFilesDetails" table of the report DataSet and the list of measurements to
 * report on, before the report data itself is filled. FillReportDataSet runs the whole sequence:
 * it pairs measurements by direction, updates the match table (with extra per-wavelength rows for
 * AXS files), drops unsupported measurement types, and optionally trims each match to a set number
 * of wavelengths. The trimming path for network records walks each distinct MatchID and
 * wavelength, collects the measurements to keep and their measurement IDs per file, then deletes
 * every other row of those files. Two pieces of state are read and rewritten all along: the
 * selectedMeasurements field, which is replaced more than once, and the shared match table.
 */
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using OtdrTrace = Ralsanex.Otdr.Trace;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Constants;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Classes.EventsAnalyzer;
using Ralsanex.FastReporter.Otdr.Supporting_Classes;
using Ralsanex.Olm;
using Ralsanex.Otdr.SignalProcessing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    /// <summary>
    /// <para> This class is used to save OTDR and OLM reports in EXCEL format and also has function to 
    /// fill the report DataTable from dockable windows.</para> 
    /// </summary>
    #region Class ExcelReports

    partial class ExcelReports
    {
        #region Constructors

        /// <summary>
        /// <para> Initializes a new instance of the ExcelReports class.</para> 
        /// </summary>
        /// <param name="measurementList">
        /// The measurement list.
        /// </param>
        internal ExcelReports(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            // The DataSet is kept by reference, so every later edit to its "MatchedFilesDetails"
            // table changes the caller's DataSet directly.
            reportDataSet = excelReportDataSet;
            selectedMeasurements = measurementList;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// <para> This method is used to fill the report dataset with the file information 
        /// from the dockable windows.</para> 
        /// </summary>
        internal void FillReportDataSet()
        {
            // Runs only when the configuration names this DataSet. It gathers every non-null
            // Wavelength already in the match table into wavelengthToAdd, and because that field
            // is a HashSet, repeated wavelengths are stored once.
            if (ServiceRepository.ReportConfigurations.FillOnlyMatchedWavelengths.Contains(reportDataSet.DataSetName))
            {
                DataRow[] rows = reportDataSet.Tables["MatchedFilesDetails"].Select("Wavelength is not null");

                foreach (DataRow dataRow in rows)
                {
                    wavelengthToAdd.Add(Convert.ToInt32(dataRow["Wavelength"]));
                }
            }
            // Filled by MatchMeasurementsByDirection and read afterwards by both match-table
            // updates, so it has to exist before either branch runs.
            Dictionary<MeasurementInfo, List<MeasurementInfo>> addedRemovedMeasurement = new Dictionary<MeasurementInfo, List<MeasurementInfo>>();
            // For manual match lists, short-shot files are kept out of direction matching. Only
            // the remaining files are paired, and the short shots are appended after the paired
            // result in their original order. The other branch pairs everything and then sorts by
            // fiber ID.
            if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.MatchListManual))
            {
                List<IMeasurement> measureData = new();
                List<IMeasurement> measureOfSs = new();
                foreach (var item in selectedMeasurements)
                {
                    // Only the file name, without its folder, is tested, and the test is a
                    // case-insensitive substring match. A name such as "Fiber_Short_Shot_2" or
                    // "x_s_s" therefore counts as a short shot.
                    string fileName = System.IO.Path.GetFileName(((DockWindowInfo)item.MeasurementWindowInfo).FullFileName.Value.ToString());
                    if (fileName.ToLower().Contains("Short_Shot".ToLower()) || fileName.ToLower().Contains("S_S".ToLower()))
                    {
                        measureOfSs.Add(item);
                    }
                    else
                    {
                        measureData.Add(item);
                    }
                }
                 selectedMeasurements = BidirCreationService.MatchMeasurementsByDirection(measureData, addedRemovedMeasurement);
                selectedMeasurements.AddRange(measureOfSs);
            }
            else
            {
                selectedMeasurements = BidirCreationService.MatchMeasurementsByDirection(selectedMeasurements, addedRemovedMeasurement);
                selectedMeasurements.Sort(new MeasurementSortByFiberId());
            }


            // The order here matters. The match table must hold wavelengths and directions before
            // measurement types are filtered and before any per-sheet trimming reads the
            // Wavelength and Direction columns.
            FindWavelengthOfSelectedFiles();
            UpdateMatchTable(addedRemovedMeasurement);
            UpdateMatchTableForAxs(addedRemovedMeasurement);

            if (ServiceRepository.ReportConfigurations.MeasurementTypes.Count > 0)
                RemoveNotSupportedMeasurements(reportDataSet.Tables["MatchedFilesDetails"],
                                                                        ServiceRepository.ReportConfigurations.MeasurementTypes);
            // Trimming happens only when a measurement count per sheet is set and the wavelength
            // count per sheet is left at -1. Network-record templates trim per match and
            // wavelength, and all other templates use RemoveExtraMeasurements.
            if (ServiceRepository.ReportConfigurations.MeasurementPerSheet != -1 &&
                    ServiceRepository.ReportConfigurations.WavelengthPerSheet == -1)
            {
                if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.NetworkRecord))
                    AddRemoveWavelengthsForNetworkRecords(ServiceRepository.ReportConfigurations.MeasurementPerSheet);
                else RemoveExtraMeasurements(ServiceRepository.ReportConfigurations.MeasurementPerSheet);
            }

            // Distinct() keeps the log from repeating a file that contributed several
            // measurements, for example an AB and a BA trace from one file.
            string fileNames = String.Join(",", selectedMeasurements.Select(m => m.TestFile.FileName).Distinct().ToArray());
            Console.WriteLine("Generating report for files: " + fileNames);

            // If trimming or matching left no measurements, the DataSet is not filled at all.
            if (selectedMeasurements.Count > 0) FillDataSet();
        }

        private void UpdateMatchTableForAxs(Dictionary<MeasurementInfo, List<MeasurementInfo>> addedRemovedMeasurement)
        {
            DataTable matchTable = reportDataSet.Tables["MatchedFilesDetails"];
            // For virtual-file reports the locally matched list is scanned. Otherwise it is the
            // selection service's list. Either way a copy is iterated, so changes to the source
            // list during the loop don't affect it.
            List<IMeasurement> iMeasurements = ServiceRepository.ReportConfigurations.IsVirtualFilesReport ?
               new List<IMeasurement>(selectedMeasurements) : new List<IMeasurement>(ServiceRepository.MeasurementSelectionService.SelectedMeasurements);
            foreach (IMeasurement selectedMeasurement in iMeasurements)
            {
                if (selectedMeasurement is AxsMeasurement) FillMatchTableRowsForAxs(selectedMeasurement, matchTable);
            }
        }

        /// <summary>
        /// <para> This method is used to fill the file data in DataRow for AXS measurments </para> 
        /// </summary>
        /// <param name="measurement">
        /// The AXS measurement.
        /// </param>
        /// <param name="matchTable">
        /// The match table.
        /// </param>
        private static void FillMatchTableRowsForAxs(IMeasurement measurement, DataTable matchTable)
        {
            // The as-cast yields null when the reader object is not an OlmMeasurement, and the
            // next member access on it would then throw. Callers reach this only for
            // AxsMeasurement instances.
            OlmMeasurement? olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
            string fullFileName = ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value.ToString();
            int measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
            List<string> wavelengths = new();
            // Each single-pulse trace gives one wavelength entry: its Wavelength scaled by 10^9
            // and written with the invariant culture, so the text never depends on the machine's
            // decimal separator.
            wavelengths.AddRange((olmMeasurement.SinglePulseTraces).Select(singlePulseTrace => (singlePulseTrace.Wavelength * Math.Pow(10, 9))
            .ToString(CultureInfo.InvariantCulture)).ToList());
            // Utilities.ReplaceEscapeChars is applied to the file name before it is placed inside
            // the quoted filter literal. The measurement ID is compared as a number, without
            // quotes.
            DataRow[] result = matchTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fullFileName) + "' and " +
                     "MeasurementID" + "=" + measurementId);
            // A measurement with no row in the match table is skipped. Rows are only added next to
            // an existing row, because they copy its MatchID and MeasurementOrder.
            if (result.Length == 0) return;
            FillDataInDataRowForAxsMatchTable((measurement, measurementId, fullFileName), matchTable, wavelengths, result);
        }

        /// <summary>
        /// <para> fill the file information from the dockable windows in data array.</para> 
        /// </summary>
        /// <param name="fileInformation">
        /// Contains the file information.
        /// </param>
        /// <param name="matchTable">
        /// The reference of the DataTable.
        /// </param>
        private static void FillDataInDataRowForAxsMatchTable((IMeasurement measurement, int measurementId, string fileName) fileInformation,
            DataTable matchTable, List<string> wavelengths, DataRow[] result)
        {
            // The first wavelength overwrites the existing row, and each further wavelength gets a
            // new row. For example, three traces give the original row set to the first wavelength
            // plus two added rows. With no traces nothing changes.
            for (int i = 0; i < wavelengths.Count; i++)
            {
                if (i == 0)
                {
                    result[0]["Wavelength"] = wavelengths[i];
                    result[0]["Direction"] = fileInformation.measurement.Direction;
                }
                else
                {
                    AddNewRowForAxsMatchTable(fileInformation, matchTable, wavelengths[i], result);
                }
            }
        }

        /// <summary>
        /// Builds a sibling row for one extra wavelength. It inherits MatchID and MeasurementOrder
        /// from the first existing row so it sorts and groups with it. UniqueID has the form
        /// "FileName&lt;MeasurementId&gt;", e.g. "trace&lt;4&gt;", and Identifier is left unset.
        /// </summary>
        private static void AddNewRowForAxsMatchTable((IMeasurement measurement, int measurementId, string fileName) fileInformation, DataTable matchTable, string wavelength, DataRow[] result)
        {
            DataRow dataRow = matchTable.NewRow();
            string uniqueID = string.Format("{0}<{1}>", fileInformation.measurement.TestFile.FileName,
                fileInformation.measurement.MeasurementWindowInfo.MeasurementId.Value);
            dataRow["UniqueID"] = uniqueID;
            dataRow["Wavelength"] = wavelength;
            dataRow["MatchID"] = result[0]["MatchID"];
            dataRow["MeasurementID"] = fileInformation.measurementId;
            dataRow["FullFileName"] = fileInformation.fileName;
            dataRow["MeasurementType"] = fileInformation.measurement.MeasurementType;
            dataRow["Direction"] = fileInformation.measurement.Direction;
            dataRow["MeasurementOrder"] = result[0]["MeasurementOrder"];
            matchTable.Rows.Add(dataRow);
        }
        #endregion

        #region Private Variables

        private readonly Dictionary<int, List<IMeasurement>> aToBOrBtoAOfSorMeasurement = new();
        private readonly DataSet reportDataSet;
        private readonly List<string> wavelengthOfSelectedFiles = new();
        /// <summary>
        /// Filled only in FillReportDataSet, from wavelengths already present in the match table.
        /// </summary>
        private readonly HashSet<int> wavelengthToAdd = new();
        private readonly Dictionary<string, List<IMeasurement>> dctMatchIdList = new();
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
        private readonly double wavelength1310 = 1310;
        private readonly double wavelength1550 = 1550;
        private readonly double wavelength1625 = 1625;
        private int spanStartEvent = -1;
        private int spanEndEvent = -1;
        /// <summary>
        /// Starts as the list given to the constructor. It is reassigned by direction matching and
        /// again by the network-record trimming, so its contents depend on how far
        /// FillReportDataSet has run.
        /// </summary>
        private List<IMeasurement> selectedMeasurements;
        private bool isEventTableHasReferenceTrace;
        private double cumulativeLength;
        private EventTable entireEventTable;
        private int isCurrentFirstMEase;
        private bool isAbMeasureGoogle;
        private bool isFirstGoogleMeasure;
   
        #endregion
        #region Private Methods

        /// <summary>
        /// After the loop, measurementList holds only the measurements chosen for the first
        /// requiredMeasurementCount wavelengths of each match, and it replaces selectedMeasurements
        /// even when empty. Match-table rows are pruned only when something was kept. An empty
        /// result leaves the table as it was and later skips FillDataSet.
        /// </summary>
        private void AddRemoveWavelengthsForNetworkRecords(int requiredMeasurementCount)
        {
            DataTable matchTable = reportDataSet.Tables["MatchedFilesDetails"];
            DataTable distinctMatchIdTable = GetDistinctMatchIds(matchTable);
            List<IMeasurement> measurementList = new List<IMeasurement>();
            Dictionary<string, List<string>> filenameWavelengthDictionary = new Dictionary<string, List<string>>();

            foreach (DataRow matchIdRow in distinctMatchIdTable.Rows)
            {
                ProcessMatchIdRow(matchTable, matchIdRow, requiredMeasurementCount, measurementList, filenameWavelengthDictionary);
            }

            selectedMeasurements = new List<IMeasurement>(measurementList);
            if (selectedMeasurements.Any())
            {
                RemoveRowsFromMatchFiles(matchTable, filenameWavelengthDictionary);
            }
        }

        private DataTable GetDistinctMatchIds(DataTable matchTable)
        {
            // CopyToDataTable throws InvalidOperationException when the Select returns no rows, so
            // an empty table is returned when no OTDR or BDR row exists. ToTable(true, ...) returns
            // the distinct MatchIDs.
            DataRow[] otdrRows = matchTable.Select("MeasurementType='OTDR' OR MeasurementType='BDR'");
            if (otdrRows.Length == 0) return new DataTable();
            return otdrRows.CopyToDataTable()
                             .DefaultView.ToTable(true, new string[] { "MatchID" });
        }

        /// <summary>
        /// Wavelengths are taken in the order the distinct wavelength table lists them, and
        /// processing stops at the limit. For example, with a limit of 2 and wavelengths 1310, 1550
        /// and 1625 for this MatchID, only the first two are processed.
        /// </summary>
        private void ProcessMatchIdRow(DataTable matchTable, DataRow matchIdRow, int requiredMeasurementCount, List<IMeasurement> measurementList, Dictionary<string, List<string>> filenameWavelengthDictionary)
        {
            string matchId = matchIdRow["MatchID"].ToString();
            DataTable wavelengthTable = GetWavelengthTable(matchTable, matchId);

            int count = 0;
            foreach (DataRow wavelengthRow in wavelengthTable.Rows)
            {
                if (count >= requiredMeasurementCount) break;

                ProcessMeasurements(matchTable, wavelengthRow, measurementList, filenameWavelengthDictionary, matchId);
                count++;
            }
        }

        /// <summary>
        /// The MatchID is quoted here as a string literal. CopyToDataTable throws on an empty
        /// result, but along this call path the MatchID comes from an OTDR or BDR row, so at least
        /// one row matches.
        /// </summary>
        private DataTable GetWavelengthTable(DataTable matchTable, string matchId)
        {
            return matchTable.Select($"MatchID='{matchId}' AND (MeasurementType='OTDR' OR MeasurementType='BDR')").CopyToDataTable()
                             .DefaultView.ToTable(true, new string[] { "Wavelength" });
        }

        /// <summary>
        /// Before each wavelength is processed, every selected OTDR or bidirectional measurement
        /// has its match row refreshed. This repeats once per wavelength row, each pass writing the
        /// same values again.
        /// </summary>
        private void ProcessMeasurements(DataTable matchTable, DataRow wavelengthRow, List<IMeasurement> measurementList, Dictionary<string, List<string>> filenameWavelengthDictionary, string matchId)
        {
            foreach (IMeasurement measure in ServiceRepository.MeasurementSelectionService.SelectedMeasurements)
            {
                if (measure is OtdrMeasurement || measure is BidirectionalMeasurement)
                {
                    UpdateMatchTableWithMeasurement(matchTable, measure);
                }
            }

            ProcessStandardMeasurements(matchTable, wavelengthRow, measurementList, filenameWavelengthDictionary, matchId);
        }


        /// <summary>
        /// Only the first row matching file name and measurement ID is updated. The cast to
        /// IExtendedMeasurement gives the wavelength, which is stored as its string form.
        /// </summary>
        private void UpdateMatchTableWithMeasurement(DataTable matchTable, IMeasurement measure)
        {
            string fullFileName = ((DockWindowInfo)measure.MeasurementWindowInfo).FullFileName.Value.ToString();
            int measurementId = (int)measure.MeasurementWindowInfo.MeasurementId.Value;

            DataRow[] rows = matchTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fullFileName) + "' AND "
                                + "MeasurementID" + "=" + measurementId);

            if (rows.Length != 0)
            {
                rows[0]["Wavelength"] = Convert.ToString((measure as IExtendedMeasurement).MeasurementWavelength);
                rows[0]["Direction"] = measure.Direction;
            }
        }




        /// <summary>
        /// Looks up the AB and BA measurements inside the same test file as the given measurement.
        /// Either can be null when that direction is missing, and both callee methods return early
        /// on null.
        /// </summary>
        private void ProcessBidirectionalMeasurements(DataTable matchTable, DataRow wavelengthRow, List<IMeasurement> measurementList, Dictionary<string, List<string>> filenameWavelengthDictionary, IMeasurement selectedMeasure)
        {
            OtdrMeasurement measureAb = (OtdrMeasurement)selectedMeasure.TestFile.Measurements.Find(m => m.Direction == MeasurementDirection.AB);
            OtdrMeasurement measureBa = (OtdrMeasurement)selectedMeasure.TestFile.Measurements.Find(m => m.Direction == MeasurementDirection.BA);

            AddMissingDirectionalRows(matchTable, wavelengthRow, measureAb, "AB");
            AddMissingDirectionalRows(matchTable, wavelengthRow, measureBa, "BA");

            ValidateAndFillWavelengths(matchTable, wavelengthRow, measurementList, filenameWavelengthDictionary, measureAb, measureBa);
        }


        /// <summary>
        /// Collects the rows of one MatchID and wavelength, restricted to OTDR and BDR rows. From
        /// the first AB row and the first BA row, it resolves the matching selected measurement,
        /// file name and measurement ID.
        /// </summary>
        private void ProcessStandardMeasurements(DataTable matchTable, DataRow wavelengthRow, List<IMeasurement> measurement, Dictionary<string, List<string>> filenameWavelengthDictionary, string matchId)
        {
            DataRow[] rows = matchTable.Select("MatchID" + "=" + matchId + " And " +
                                "Wavelength" + "=" + wavelengthRow["Wavelength"] + " And" +
                                "(MeasurementType='OTDR' OR MeasurementType='BDR')");

            var ab_rows = rows.Where(row => row["Direction"].ToString() == "AB").ToList();
            IMeasurement? ss_m = null;
            IMeasurement? re_m = null;

            string? ss_fileName = null;
            string? ss_measurementId = null;
            string? re_fileName = null;
            string? re_measurementId = null;

            // When no AB (or BA) row exists, that side's measurement, file name and ID stay null.
            // FillFileNameWavelength then skips that side, so a one-direction match still records
            // the direction it has.
            if (ab_rows.Count > 0) {
                ss_m = GetMeasurement(ab_rows);
                ss_fileName = ab_rows[0]["FullFileName"].ToString();
                ss_measurementId = ab_rows[0]["MeasurementID"].ToString();
            }
            var ba_rows = rows.Where(row => row["Direction"].ToString() == "BA").ToList();
            if (ba_rows.Count > 0) {
                re_m = GetMeasurement(ba_rows);
                re_fileName = ba_rows[0]["FullFileName"].ToString();
                re_measurementId = ba_rows[0]["MeasurementID"].ToString();
            }

            FillFileNameWavelength(measurement,
                           filenameWavelengthDictionary,
                           ss_fileName,
                           ss_measurementId,
                           ss_m,
                           re_fileName,
                           re_measurementId,
                           re_m);
        }

        /// <summary>
        /// Matches on the row's FullFileName against TestFile.FileName and on the row's
        /// MeasurementID against the ID's display text, both as strings. It returns null when no
        /// selected measurement matches.
        /// </summary>
        private static IMeasurement GetMeasurement(List<DataRow> rowsAb)
        {
            return ServiceRepository.MeasurementSelectionService.SelectedMeasurements.
                                                        FirstOrDefault(measure => measure.TestFile.FileName == (rowsAb[0]["FullFileName"]).ToString() &&
                                                        (rowsAb[0]["MeasurementID"]).ToString() == measure.MeasurementWindowInfo.MeasurementId.DisplayValue);
        }

        /// <summary>
        /// When the table has no row for this wavelength and direction, one is created from the
        /// first 'Bidir' row of the same wavelength. The new row copies that row's MatchID,
        /// Identifier, Wavelength and MeasurementOrder. Both filters run over the whole table, not
        /// just one MatchID.
        /// </summary>
        private void AddMissingDirectionalRows(DataTable matchTable, DataRow wavelengthRow, OtdrMeasurement measure, string direction)
        {
            if (measure == null)
                return;
            string sExpr = "Wavelength" + "=" + wavelengthRow["Wavelength"] +
                           " AND " +
                           "Direction" + "='" + direction +
                           "'";

            if (matchTable.Select(sExpr).Length == 0)
            {
                string expr = "Wavelength" +
                              "=" +
                              wavelengthRow["Wavelength"] +
                              " AND " +
                              "Direction" +
                              "='Bidir" +
                              "'";

                DataRow[] rows = matchTable.Select(expr);
                if (rows.Length != 0)
                    AddRow(matchTable,
                           measure, Convert.ToInt32(rows[0]["MatchID"]),
                           rows[0]["Identifier"].ToString(),
                           rows[0]["Wavelength"].ToString(),
                           Convert.ToInt32(rows[0]["MeasurementOrder"]));
            }
        }
        /// <summary>
        /// UniqueID is built as "FileName&lt;MeasurementId&gt;", like the rows added for AXS files.
        /// The FullFileName column receives TestFile.FileName.
        /// </summary>
        private static void AddRow(DataTable matchedFileDetailsTable, IMeasurement measurement, int matchId, string identifier,
            string wavelength, int measurementOrder)
        {
            int measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
            string fileName = measurement.TestFile.FileName;
            string uniqueID = string.Format("{0}<{1}>", fileName,
                                            measurementId);
            DataRow? tmpRow;
            tmpRow = matchedFileDetailsTable.NewRow();
            tmpRow["UniqueID"] = uniqueID;
            tmpRow["MatchID"] = matchId;
            tmpRow["MeasurementID"] = measurementId;
            tmpRow["Identifier"] = identifier;
            tmpRow["FullFileName"] = fileName;
            tmpRow["MeasurementType"] = measurement.MeasurementType;
            tmpRow["Direction"] = measurement.Direction;
            tmpRow["Wavelength"] = wavelength;
            tmpRow["MeasurementOrder"] = measurementOrder;
            matchedFileDetailsTable.Rows.Add(tmpRow);
        }

        /// <summary>
        /// Needs both directions. It then pairs the first AB row and the first BA row for this
        /// wavelength, searched across the whole table, and records both measurements only if both
        /// rows exist.
        /// </summary>
        private void ValidateAndFillWavelengths(DataTable matchTable, DataRow wavelengthRow, List<IMeasurement> measurementList, Dictionary<string, List<string>> filenameWavelengthDictionary, OtdrMeasurement measureAb, OtdrMeasurement measureBa)
        {
            if (measureAb == null || measureBa == null)
                return;
            DataRow[] rowsAb = matchTable.Select("Wavelength" +
                "=" + wavelengthRow["Wavelength"] +
                " AND " + "Direction='AB'");

            DataRow[] rowsBa = matchTable.Select("Wavelength" +
                "=" + wavelengthRow["Wavelength"] +
                " AND " + "Direction='BA'");

            if (rowsAb.Length != 0 && rowsBa.Length != 0)
                FillFileNameWavelength(measurementList,
                                    filenameWavelengthDictionary,
                                    rowsAb[0],
                                    rowsBa[0],
                                    measureAb,
                                    measureBa);
        }
        /// <summary>
        /// For each row, it finds the first selected measurement whose file name and display ID
        /// match that row and records it paired with selectedMeasure. Then it moves to the next
        /// row, so each row contributes at most one measurement.
        /// </summary>
        private static void GetAndFillWavelengths(List<IMeasurement> measurement,
            Dictionary<string, List<string>> filenameWavelengthDictionary,
            IMeasurement selectedMeasure, object fileName, object measurementId,
            DataRow[] rows1)
        {
            foreach (DataRow dataRow in rows1)
            {
                object fileName1 = dataRow["FullFileName"];
                object measurementId1 = dataRow["MeasurementID"];

                foreach (IMeasurement measure in ServiceRepository.MeasurementSelectionService.SelectedMeasurements)
                {
                    if (measure.TestFile.FileName == (fileName1).ToString() &&
                        (measurementId1).ToString() == measure.MeasurementWindowInfo.MeasurementId.DisplayValue)
                    {
                        FillFileNameWavelength(measurement,
                            filenameWavelengthDictionary, fileName, measurementId,
                            selectedMeasure,
                            fileName1, measurementId1,
                            measure);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Method will remove all unselected wavelenth on the basis of wavelength count selected by user in BDR.
        /// </summary>
        private static void RemoveRowsFromMatchFiles(DataTable matchTable, Dictionary<string, List<string>> filenameWavelengthDictionary)
        {
            // Each kept file's rule excludes every recorded measurement ID. For example, file "f"
            // with kept IDs 1 and 3 gives FullFileName='f' AND MeasurementID<>'1' AND
            // MeasurementID<>'3', so only its other rows are deleted. Files not in the dictionary
            // keep all their rows.
            foreach (KeyValuePair<string, List<string>> keyValuePair in filenameWavelengthDictionary)
            {
                string deleteRule = "FullFileName" + "='" + Utilities.ReplaceEscapeChars(keyValuePair.Key) + "'";
                foreach (string wavelength in keyValuePair.Value)
                {
                    deleteRule += " AND " + "MeasurementID" + "<>'" + wavelength + "'";
                }

                DataRow[] rowsToDelete = matchTable.Select(deleteRule);
                foreach (DataRow dataRow in rowsToDelete)
                {
                    matchTable.Rows.Remove(dataRow);
                }
            }
            // Second pass: when every row of a MatchID has the same Direction, only the first two
            // rows in Select order survive. Mixed-direction groups are left whole. A row with an
            // empty Direction does not set the reference, so the next row's value does.
            DataTable distinctMatchIdTable = matchTable.Select("MeasurementType='OTDR' OR MeasurementType='BDR'").CopyToDataTable()
                .DefaultView.ToTable(true, new string[] { "MatchID" });
            foreach (DataRow matchIdRow in distinctMatchIdTable.Rows)
            {
                bool sameDirectionFlag = true;
                string rowSelecetString = "MatchID='" + matchIdRow["MatchID"] + "'";
                DataRow[] matchIdRows = matchTable.Select(rowSelecetString);
                string tempDirectionValue = string.Empty;
                foreach (DataRow dr in matchIdRows)
                {
                    if (string.IsNullOrEmpty(tempDirectionValue))
                    {
                        tempDirectionValue = dr["Direction"].ToString();
                        continue;
                    }
                    else
                    {
                        string currentDirectionValue = dr["Direction"].ToString();
                        if (tempDirectionValue != currentDirectionValue)
                        {
                            sameDirectionFlag = false;
                        }
                    }
                }
                if (sameDirectionFlag)
                {
                    for (int idx = 2; idx < matchIdRows.Length; idx++)
                    {
                        matchTable.Rows.Remove(matchIdRows[idx]);
                    }
                }
            }


        }
        /// <summary>
        /// Reads file name and measurement ID from the two rows, as strings, and hands them to the
        /// general overload, row1's values going with selectedMeasure and row2's with measure.
        /// </summary>
        private static void FillFileNameWavelength(List<IMeasurement> measurement, Dictionary<string, List<string>>
            filenameWavelengthDictionary, DataRow row1, DataRow row2, IMeasurement
                selectedMeasure, IMeasurement measure)
        {

            string fileName = row1["FullFileName"].ToString();
            string measurementId = row1["MeasurementID"].ToString();

            string fileName1 = row2["FullFileName"].ToString();
            string measurementId1 = row2["MeasurementID"].ToString();

            FillFileNameWavelength(measurement, filenameWavelengthDictionary, fileName, measurementId, selectedMeasure, fileName1, measurementId1, measure);

        }

        /// <summary>
        /// The measurement list doubles as a duplicate guard: a null measurement, or one already
        /// added, is skipped, so its ID is never recorded twice. For example, AB (file f, ID 1)
        /// followed by BA (file f, ID 2) gives f → [1, 2]. A later call with the same AB
        /// measurement adds nothing.
        /// </summary>
        private static void FillFileNameWavelength(List<IMeasurement> measurement, Dictionary<string, List<string>> filenameWavelengthDictionary, object fileName, object measurementId, IMeasurement selectedMeasure, object fileName1, object measurementId1, IMeasurement measure)
        {
            if (selectedMeasure != null && !measurement.Contains(selectedMeasure))
            {
                List<string> wavelengthList = new();
                measurement.Add(selectedMeasure);
                wavelengthList.Add(measurementId.ToString());

                if (!filenameWavelengthDictionary.ContainsKey(fileName.ToString()))
                    filenameWavelengthDictionary.Add(fileName.ToString(), wavelengthList);
                else
                    filenameWavelengthDictionary[fileName.ToString()].Add(measurementId.ToString());

            }
            if (measure != null && !measurement.Contains(measure))
            {
                List<string> wavelengthList = new();
                measurement.Add(measure);
                wavelengthList.Add(measurementId1.ToString());

                if (!filenameWavelengthDictionary.ContainsKey(fileName1.ToString()))
                    filenameWavelengthDictionary.Add(fileName1.ToString(), wavelengthList);
                else
                    filenameWavelengthDictionary[fileName1.ToString()].Add(measurementId1.ToString());
            }
        }

        #endregion
    }
    #endregion
}
