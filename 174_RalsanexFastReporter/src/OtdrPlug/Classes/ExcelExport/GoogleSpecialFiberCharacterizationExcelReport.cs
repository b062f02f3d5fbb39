/*
 * Fills an in-memory DataSet with the rows of a fiber characterization Excel report built from
 * OTDR and bidirectional (BDR) measurements. The constructor keeps only the OTDR and BDR
 * measurements. FillReportDataSet then walks the MatchedMeasurement table, resolves each row's
 * fiber identifier through MatchIdListAll, and groups the matching measurements by fiber and
 * wavelength. A second pass turns each grouped measurement into report content: BDR measurements
 * get a summary row plus one row per in-span event and fiber section in the bidirectional event
 * table, and OTDR short-shot traces get direction-numbered rows in the short-shot table. All
 * tables are written in place and are linked by a unique id made of the fiber identifier and the
 * wavelength.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using IReportSettings = Ralsanex.FastReporter.ContractLayer.Interfaces.IReportSettings;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    /// <summary>
    /// Report builder that takes over the supplied DataSet, because Dispose(true) disposes it.
    /// FillDataSet looks its tables up by the names of the report database enum values, so the data
    /// set must already define each of them with the expected columns. Most helpers are static.
    /// They receive every table and value as parameters and hand their results back through ref
    /// parameters.
    /// </summary>
    internal class GoogleSpecialFiberCharacterizationExcelReport : IExcelReportExport
    {
        /// <summary>
        /// Power column.
        /// </summary>
        private const string POWERCOLUMN = "PowerLossOTDR";

        /// <summary>
        /// ORLAB column.
        /// </summary>
        private const string ORLAB = "ORLABOTDR";

        /// <summary>
        /// ORLBA column.
        /// </summary>
        private const string ORLBA = "ORLBAOTDR";

        /// <summary>
        /// Status column suffix.
        /// </summary>
        private const string STATUS_SUFFIX = "Status";

        /// <summary>
        /// Unique fiber characterization report data.
        /// </summary>
        private readonly DataSet reportDataSet;

        /// <summary>
        /// Resource Manager object.
        /// </summary>
        private System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// Flag to dispose the objects.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Contains measurements selected by user in File tree.
        /// </summary>
        private List<IMeasurement> selectedMeasurements = new List<IMeasurement>();

        /// <summary>
        /// Virtual Bi-directional measurements.
        /// </summary>
        public static List<IMeasurement> BiDirectionalVirtualMeasurements = new List<IMeasurement>();

        /// <summary>
        /// Measurments including virtual bi.
        /// </summary>
        public static List<IMeasurement> BiDirectionalVirtualMeasurementsWithOtdr = new List<IMeasurement>();

        /// <summary>
        /// List containing event tables.
        /// </summary>
        private List<string> tableList = new List<string>();

        /// <summary>
        /// The file id list.
        /// </summary>
        private readonly Dictionary<string, int> fileIdList = new Dictionary<string, int>();

        /// <summary>
        /// The otdr selected measurements
        /// </summary>
        private readonly List<IMeasurement> selectedOtdrAndBdrMeasurements = new List<IMeasurement>();

        /// <summary>
        /// Measurement event manager object.
        /// </summary>
        private readonly FastReporter.OtdrPlug.Classes.ExcelExport.IMeasurementManagementModel eventManagement = ServiceRepository.FastReporterHaService.GetService<FastReporter.OtdrPlug.Classes.ExcelExport.IMeasurementManagementModel>();

        /// <summary>
        /// The OTDR properties.
        /// </summary>
        private static readonly OtdrProperties OtdrProperties = OtdrProperties.CreateInstance();

        /// <summary>
        /// Running count of MatchedMeasurement rows seen in the current fill, reset by
        /// FillReportDataSet. It rises for every row, not only for rows with an empty FiberID, so a
        /// placeholder id reflects the row's position. For example, with three rows where only the
        /// third lacks a FiberID, that fiber is named "No Identifier3".
        /// </summary>
        private int emptyFiberCount = 0;

        /// <summary>
        /// Initializes a new instance of the excel report export class.
        /// </summary>
        /// <param name="measurementList">The measurement info.</param>
        /// <param name="excelreportDataSet">Excel ReportDataSet</param>
        public GoogleSpecialFiberCharacterizationExcelReport(List<IMeasurement> measurementList, DataSet excelreportDataSet)
        {
            // The data set is held by reference, and Dispose(true) disposes it, so this object
            // takes over its lifetime from the caller.
            reportDataSet = excelreportDataSet;
            // Only the reference to the caller's list is kept. Dispose later nulls this field but
            // leaves the list itself alone.
            selectedMeasurements = measurementList;
            resourceManager = ServiceRepository.ResourceManager;
            // Keeps only measurements whose MeasurementType is exactly "BDR" or "OTDR" (an
            // ordinal, case-sensitive comparison), in their original order. Every other type is
            // left out of the report. The order matters because FillDataSet picks the first
            // matching candidate for each matched row.
            foreach (var meas in measurementList)
            {
                if (meas.MeasurementType == "BDR" || meas.MeasurementType == "OTDR")
                {
                    selectedOtdrAndBdrMeasurements.Add(meas);
                }
            }
        }

        /// <summary>
        /// Fills the data set needed for unique fiber characterization report.
        /// </summary>
        public void FillReportDataSet()
        {
            // Resetting the counter here restarts placeholder numbering at 1 on every fill. The
            // report tables are not cleared, so a second call appends short-shot event rows again.
            // BDR summary rows are found again by unique id; because they already hold a
            // wavelength, their event rows are not repeated.
            emptyFiberCount = 0;
            FillDataSet();
        }

        /// <summary>
        /// Fills the data set.
        /// </summary>
        private void FillDataSet()
        {
            // An alias, not a copy: the grouping pass reads the constructor's filtered list
            // directly.
            List<IMeasurement> matchMeasurements = selectedOtdrAndBdrMeasurements;
            int bidirId = 0;
            // Key of the MeasurementData section that holds the A-to-B identification groups
            // (cable, file name, job, locations). It is passed on to the BDR summary-row builder.
            string traceDirection = "Trace A To B Identification";

            // Maps fiber id to wavelength to measurements. The first loop fills it from the
            // matched rows, and the second loop walks it to emit rows, so the report follows this
            // nesting rather than the table's row order.
            Dictionary<string, Dictionary<double, List<IMeasurement>>> matchIDNWavelengthGrouped = new Dictionary<string, Dictionary<double, List<IMeasurement>>>();
            var applicationSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();
            // Tables are looked up by the enum names. DataTableCollection returns null for an
            // unknown name, so a data set lacking one of these tables fails at that table's first
            // use.
            DataTable otdrMeasurementsTable = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.GoogleSpecialFiberCharacterizationReport.ToString()];
            DataTable matchIdListAllTable = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.MatchIdListAll.ToString()];
            DataTable matchedMeasurementTable = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.MatchedMeasurement.ToString()];
            Dictionary<string, List<IMeasurement>> measurementProcessingOrder = new Dictionary<string, List<IMeasurement>>();
            DataTable eventTable = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.EventTableInformation.ToString()];
            DataTable sstableA = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.SsEventTableInformationA.ToString()];
            DataTable sstableB = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.SsEventTableInformationB.ToString()];

            // Each matched row names a measurement file (FullFileName) and a MatchID. One row adds
            // at most one measurement to the grouping.
            foreach (DataRow dr in matchedMeasurementTable.Rows)
            {
                emptyFiberCount++;
                string matchId = dr["MatchID"].ToString();
                // Single quotes are doubled for the DataTable.Select filter syntax, so a MatchID
                // of A'1 becomes the filter MatchID = 'A''1'.
                string queryString = "MatchID = '" + matchId.Replace("'", "''") + "'";
                DataRow[] matchNameDataRow = matchIdListAllTable.Select(queryString);
                // Only the first MatchIdListAll row for the id is used. Indexing [0] throws
                // IndexOutOfRangeException when Select finds nothing, so every MatchID in
                // MatchedMeasurement must also exist in MatchIdListAll.
                string fiberId = matchNameDataRow[0]["FiberID"].ToString();

                if (string.IsNullOrEmpty(fiberId))
                {
                    // Rows without a fiber identifier each get their own numbered key, so they are
                    // never merged with one another in the grouping.
                    fiberId = "No Identifier" + emptyFiberCount.ToString();
                }

                // NaN marks that no measurement has been chosen yet. It stays NaN when no
                // candidate's file name matches, and the row then adds nothing to the grouping.
                double wavelengthKeyForMatchedMeasurement = double.NaN;
                IMeasurement currentSelectedMeasurement = null;
                Dictionary<double, List<IMeasurement>> wavelenthAndMeasurementToReport = new Dictionary<double, List<IMeasurement>>();
                // Check if pair is already filled
                // If not create new and fill it, else take the filled data
                if (matchIDNWavelengthGrouped.Count > 0 && matchIDNWavelengthGrouped.ContainsKey(fiberId))
                {
                    wavelenthAndMeasurementToReport = matchIDNWavelengthGrouped[fiberId];
                }

                List<IMeasurement> traceMeasurements = new List<IMeasurement>();


                if (matchNameDataRow != null && matchNameDataRow.Length > 0)
                {

                    // Scans the filtered measurements for a candidate whose file name matches this
                    // row. The break statements stop the scan at the first acceptable candidate.
                    foreach (var currentMeas in matchMeasurements)
                    {
                        // Reset for each candidate, so a candidate skipped with continue leaves
                        // nothing behind. If the scan ends without a break, no measurement was
                        // chosen for this row.
                        wavelengthKeyForMatchedMeasurement = double.NaN;
                        currentSelectedMeasurement = null;
                        string currentMeasFileName = currentMeas.TestFile.FileName.ToLower();
                        if (!ServiceRepository.MeasurementSelectionService.SelectedMeasurements.Contains(currentMeas))
                        {
                            // Measurements outside the selection service's current selection are
                            // compared by their file name cut at the last underscore, the same
                            // trimming GetVirtualMatchId uses; "span_A" becomes "span". A name
                            // with no underscore makes LastIndexOf return -1, and Remove then
                            // throws ArgumentOutOfRangeException.
                            currentMeasFileName = currentMeas.TestFile.FileName.Remove(currentMeas.TestFile.FileName.LastIndexOf("_")).ToLower();
                        }

                        // Every OTDR or BDR measurement must implement IExtendedMeasurement;
                        // otherwise this cast throws InvalidCastException.
                        double currentMeasWavelength = ((IExtendedMeasurement)currentMeas).MeasurementWavelength;
                        // Rows[IndexOf(dr)] resolves back to dr itself. The test therefore
                        // compares the candidate's lower-cased name with this row's lower-cased
                        // FullFileName, which makes the match ignore case.
                        if (currentMeasFileName.Equals(matchedMeasurementTable.Rows[dr.Table.Rows.IndexOf(dr)]["FullFileName"].ToString().ToLower()))
                        {
                            //// Here ignore measurement of already processed wavelength
                            if (wavelenthAndMeasurementToReport.ContainsKey(currentMeasWavelength))
                            {
                                // If same OTDR measurement is already found before. do not process it, Go for other wavelngth measurement
                                if (wavelenthAndMeasurementToReport[currentMeasWavelength].Contains(currentMeas))
                                {
                                    continue;
                                }
                                wavelengthKeyForMatchedMeasurement = currentMeasWavelength;
                                currentSelectedMeasurement = currentMeas;
                                break;
                            }

                            wavelengthKeyForMatchedMeasurement = currentMeasWavelength;
                            currentSelectedMeasurement = currentMeas;
                            break;
                        }
                    }

                    // A candidate was chosen. The steps below decide whether it joins the fiber's
                    // list for its wavelength.
                    if (!double.IsNaN(wavelengthKeyForMatchedMeasurement))
                    {
                        // The first measurement for this fiber and wavelength is always recorded,
                        // whatever its type.
                        if (!wavelenthAndMeasurementToReport.ContainsKey(wavelengthKeyForMatchedMeasurement))
                        {
                            List<IMeasurement> measurementList = new List<IMeasurement>();
                            measurementList.Add(currentSelectedMeasurement);
                            wavelenthAndMeasurementToReport.Add(wavelengthKeyForMatchedMeasurement, measurementList);
                        }
                        else
                        {
                            List<IMeasurement> measList = wavelenthAndMeasurementToReport[wavelengthKeyForMatchedMeasurement];

                            // An OTDR measurement whose identifier display value equals the fiber
                            // id is added, at most once. With a placeholder id such as "No
                            // Identifier3", this test fails unless the identifier has exactly that
                            // text, and the measurement falls through to the branch below.
                            if (currentSelectedMeasurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue == fiberId && currentSelectedMeasurement.MeasurementType == "OTDR")
                            {
                                if (!measList.Contains(currentSelectedMeasurement))
                                {
                                    measList.Add(currentSelectedMeasurement);
                                }
                            }
                            else
                            {
                                // Anything else is added only if it is a BDR not yet listed and
                                // the list holds no BDR yet, which limits each fiber and
                                // wavelength to one BDR. For example, a list [OTDR] plus a BDR
                                // becomes [OTDR, BDR]. A second BDR is then dropped, and so is an
                                // OTDR measurement whose identifier differs.
                                bool hasBdr = false;
                                IMeasurement withoutBDR = null;

                                if (!measList.Contains(currentSelectedMeasurement))
                                {
                                    withoutBDR = currentSelectedMeasurement;
                                    foreach (var a in measList)
                                    {
                                        if (a.MeasurementType == "BDR")
                                        {
                                            hasBdr = true;
                                            break;
                                        }
                                    }
                                }

                                if (!hasBdr && withoutBDR != null && withoutBDR.MeasurementType == "BDR")
                                {
                                    measList.Add(withoutBDR);
                                }
                            }

                        }
                    }
                }
                // The map is stored only when this row found a measurement. For an existing key
                // this reassigns the same dictionary object, since it was taken from the map
                // earlier in this iteration.
                if (!double.IsNaN(wavelengthKeyForMatchedMeasurement))
                {
                    if (matchIDNWavelengthGrouped.ContainsKey(fiberId))
                    {
                        var t = matchIDNWavelengthGrouped[fiberId];
                        matchIDNWavelengthGrouped[fiberId] = wavelenthAndMeasurementToReport;
                    }
                    else
                    {
                        matchIDNWavelengthGrouped.Add(fiberId, wavelenthAndMeasurementToReport);
                    }
                }
            }
            // Second pass: each grouped measurement becomes report rows, fiber by fiber and
            // wavelength by wavelength.
            if (matchIDNWavelengthGrouped.Count > 0)
            {
                // Counts measurements sent on for event output. It is handed to
                // FillMeasurementTable as the direction id, which the short-shot branch recomputes
                // from the table before using it.
                int counter = 0;

                foreach (var dictMatchIDNWavelengthGrouped in matchIDNWavelengthGrouped)
                {
                    foreach (var item in dictMatchIDNWavelengthGrouped.Value)
                    {
                        foreach (var measurement in item.Value)
                        {
                            {
                                // The reader object must be a Measure. FillMeasurementTable later
                                // narrows it to a bidirectional or single-pulse trace.
                                Measure trace = (Measure)measurement.MeasurementReaderObject;

                                // The unique id links the summary row with its event rows. It is
                                // the first identifier's display value, a "-", and the wavelength
                                // key, for example "F12-1550". The wavelength text follows the
                                // current culture's number format.
                                string id = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue + "-" + item.Key.ToString();
                                // The match id is first looked up with the measurement's own file
                                // name. When that finds nothing, the name cut at its last
                                // underscore is tried, and that lookup throws for a name without
                                // an underscore.
                                string matchId = GetMatchId(matchedMeasurementTable, measurement);
                                if (string.IsNullOrEmpty(matchId))
                                {
                                    matchId = GetVirtualMatchId(matchedMeasurementTable, measurement);
                                }

                                // A BDR gets event rows only when BuildGeneralInforForOtdrOrBdr
                                // reports a new summary row, or one still lacking a wavelength. As
                                // a result, a second BDR with the same unique id does not
                                // duplicate the event list.
                                if (measurement.MeasurementType == "BDR")
                                {
                                    if (BuildGeneralInforForOtdrOrBdr(reportDataSet, measurement, bidirId, traceDirection, id, matchId))
                                    {
                                        counter++;
                                        FillMeasurementTable(trace, measurement, eventTable, sstableA, sstableB, id, counter, matchId, reportDataSet);
                                    }
                                }
                                else
                                {
                                    // OTDR measurements are always passed on. FillMeasurementTable
                                    // writes rows for them only when the file name marks a
                                    // short-shot trace.
                                    counter++;
                                    FillMeasurementTable(trace, measurement, eventTable, sstableA, sstableB, id, counter, matchId, reportDataSet);
                                }
                            }
                        }
                    }
                }
            }
        }
      
        /// <summary>
        /// Builds the ordered measurement list for a virtual bidirectional view. It refreshes the
        /// two static lists through BidirCreationService and pairs the distinct OTDR/BDR
        /// measurements by direction. The pairs are sorted by fiber id, and the reference
        /// measurement moves to the front when it is a B-to-A trace. Every OTDR or BDR file not yet
        /// present is then appended to finalMeasurements, and OTDR files are also appended to
        /// selectedOtdrMeasurements.
        /// </summary>
        private void VirtualBiDirListPopulation(List<IMeasurement> selectedOtdrAndBdrMeasurements, List<IMeasurement> selectedOtdrMeasurements, List<IMeasurement> finalMeasurements)
        {
            // These static lists are shared by every instance, so each call replaces whatever
            // earlier calls stored there.
            BiDirectionalVirtualMeasurementsWithOtdr = BidirCreationService.CreateOtdrMeasurementsFormingVirtualBiDir(selectedOtdrAndBdrMeasurements);
            BiDirectionalVirtualMeasurements = BidirCreationService.CreateBiDirectionalMeasurements(selectedOtdrAndBdrMeasurements);

            // This local list shadows the selectedMeasurements field. It only collects the
            // distinct OTDR/BDR measurements used for direction matching.
            List<IMeasurement> selectedMeasurements = new List<IMeasurement>();

            foreach (var meas in selectedOtdrAndBdrMeasurements)
            {
                if (meas.MeasurementType == "OTDR" || meas.MeasurementType == "BDR")
                {
                    if (!selectedMeasurements.Contains(meas))
                    {
                        selectedMeasurements.Add(meas);
                    }
                }
            }

            // The result may be null. In that case no sorted pairs are added, and only the
            // per-file pass below fills finalMeasurements.
            var measurementList = BidirCreationService.MatchMeasurementsByDirection(selectedMeasurements);

            List<IMeasurement> sortedMeasurementList = null;
            if (measurementList != null)
            {
                // The list is sorted in place and then copied, so moving the reference item below
                // reorders only the copy.
                measurementList.Sort(new MeasurementSortByFiberId());
                sortedMeasurementList = new List<IMeasurement>(measurementList);

                if (sortedMeasurementList != null && ServiceRepository.FilesSelectionService.RefrenceFile != null)
                {
                    foreach (var item in sortedMeasurementList)
                    {
                        // An item counts as the reference measurement only when three things hold.
                        // Its file must match the selected reference file and the event manager's
                        // reference measurement, and its measurement id must match when both are
                        // compared as text.
                        if (item.TestFile.FileName == ServiceRepository.FilesSelectionService.RefrenceFile.FileName && eventManagement.ReferenceMeasurement != null
                            && item.TestFile.FileName == eventManagement.ReferenceMeasurement.TestFile.FileName &&
                            item.MeasurementWindowInfo.MeasurementId.Value.ToString() == eventManagement.ReferenceMeasurement.MeasurementWindowInfo.MeasurementId.Value.ToString())
                        {
                            // A reference measurement in any direction other than BA keeps its
                            // sorted place. The scan stops either way.
                            if (item.Direction != MeasurementDirection.BA)
                            {
                                break;
                            }

                            // Moves the B-to-A reference to index 0. The break right after is
                            // required, because continuing a foreach over a List changed by Remove
                            // or Insert throws InvalidOperationException.
                            sortedMeasurementList.Remove(item);
                            sortedMeasurementList.Insert(0, item);
                            break;
                        }
                    }
                }
            }

            // With a null finalMeasurements the method adds nothing, not even to
            // selectedOtdrMeasurements.
            if (finalMeasurements != null)
            {
                if (sortedMeasurementList != null)
                {
                    finalMeasurements.AddRange(sortedMeasurementList);
                }

                foreach (var meas in selectedOtdrAndBdrMeasurements)
                {
                    // This pass tests TestFile.FileType, not MeasurementType. OTDR files are added
                    // to selectedOtdrMeasurements without a duplicate check. They are added to
                    // finalMeasurements only when missing, so pairs already added above are not
                    // repeated.
                    if (meas.TestFile.FileType == "OTDR")
                    {
                        if (selectedOtdrMeasurements != null)
                        {
                            selectedOtdrMeasurements.Add(meas);
                        }

                        if (!finalMeasurements.Contains(meas))
                        {
                            finalMeasurements.Add(meas);
                        }
                    }

                    if (meas.TestFile.FileType == "BDR")
                    {
                        if (!finalMeasurements.Contains(meas))
                        {
                            finalMeasurements.Add(meas);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the MatchID of the first MatchedMeasurement row whose MeasurementID and
        /// FullFileName both equal the measurement's. The file name passes through
        /// Utilities.ReplaceEscapeChars before the query. When no row matches it returns an empty
        /// string, which tells FillDataSet to try GetVirtualMatchId.
        /// </summary>
        private string GetMatchId(DataTable matchedMeasurements, IMeasurement meas)
        {
            string matchIndex = string.Empty;
            int measId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            var dictionary = new Dictionary<string, object>
            {
                ["MeasurementID"] = measId,
                ["FullFileName"] = Utilities.ReplaceEscapeChars(meas.TestFile.FileName)

            };
            var matchedmeasurements = Utilities.GetQueriedRowsFromDataTable(dictionary, matchedMeasurements);
            if (matchedmeasurements.Count > 0)
            {
                matchIndex = matchedmeasurements[0]["MatchID"].ToString();
            }
            return matchIndex;
        }
        /// <summary>
        /// Does the same lookup as GetMatchId, but with the file name cut at its last underscore
        /// and no escape-character replacement, so "trace_2" is queried as "trace". A name without
        /// an underscore makes Remove throw ArgumentOutOfRangeException.
        /// </summary>
        private string GetVirtualMatchId(DataTable matchedMeasurements, IMeasurement meas)
        {
            string matchIndex = string.Empty;
            int measId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            var dictionary = new Dictionary<string, object>
            {
                ["MeasurementID"] = measId,
                ["FullFileName"] = meas.TestFile.FileName.Remove(meas.TestFile.FileName.LastIndexOf("_"))
            };
            var matchedmeasurements = Utilities.GetQueriedRowsFromDataTable(dictionary, matchedMeasurements);
            if (matchedmeasurements.Count > 0)
            {
                matchIndex = matchedmeasurements[0]["MatchID"].ToString();
            }
            return matchIndex;
        }


        /// <summary>
        /// Finds or creates the summary row for uniqueId and fills it from the measurement's A-to-B
        /// and B-to-A summaries. It returns true when the row is new or had no wavelength yet,
        /// which tells FillDataSet to write the event rows. The table is read from the instance's
        /// reportDataSet. The traceDirection argument is replaced by the fixed A-to-B
        /// identification key.
        /// </summary>
        private bool BuildGeneralInforForOtdrOrBdr(DataSet ds, IMeasurement measurement, int bidirId, string traceDirection, string uniqueId, string matchId)
        {
            bool addNewRow = false;
            traceDirection = "Trace A To B Identification";

            DataTable table = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.GoogleSpecialFiberCharacterizationReport.ToString()];
            DataRow row = null;

            // A linear search by unique id in which the first match wins, so each unique id is
            // expected on at most one row.
            foreach (DataRow dr in table.Rows)
            {
                if (dr[GoogleSpecialFiberCharacterizationReport.UniqueId.ToString()].ToString().Equals(uniqueId))
                {
                    row = dr;
                    break;
                }
            }
            if (row == null)
            {
                // The new row is attached before its fields are set, so the MatchId search below
                // also walks it.
                row = table.NewRow();
                table.Rows.Add(row);
                addNewRow = true;
            }
            // row added but wavelength is not added is also empty i.e. row was added as part of ermpty row
            else if (string.IsNullOrEmpty(row[GoogleSpecialFiberCharacterizationReport.Wavelength.ToString()].ToString()))
            {
                addNewRow = true;
            }

            DataRow dataRow = null;
            // The CD and PMD values come from the first row that carries the same MatchId. That
            // can be row itself, in which case the copy changes nothing.
            foreach (DataRow dr in table.Rows)
            {
                if (dr[GoogleSpecialFiberCharacterizationReport.MatchId.ToString()].ToString().Equals(matchId))
                {
                    dataRow = dr;
                    break;
                }
            }

            if (dataRow != null)
            {
                foreach (DataColumn col in table.Columns)
                {

                    //fill the cd and pmd columns
                    if (col.Caption.Contains("CD") || col.Caption.Contains("PMD"))
                    {
                        row[col.Caption] = dataRow[col.Caption];
                    }
                }

            }
            // From here the row is overwritten field by field. The A-to-B identification, location
            // A and A-to-B summary groups supply the first half; the B-to-A summary and location B
            // supply the second.
            row[GoogleSpecialFiberCharacterizationReport.MatchId.ToString()] = matchId;
            row[GoogleSpecialFiberCharacterizationReport.CableId.ToString()] = measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["CABLE_ID"].DisplayValue;
            // The fiber id uses the field's raw Value. The unique id built in FillDataSet uses the
            // same field's DisplayValue instead.
            row[GoogleSpecialFiberCharacterizationReport.FiberId.ToString()] = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value.ToString();
            row[GoogleSpecialFiberCharacterizationReport.UniqueId.ToString()] = uniqueId;
            // The display value and unit are joined without a space, for example "1550" and "nm"
            // give "1550nm".
            row[GoogleSpecialFiberCharacterizationReport.Wavelength.ToString()] = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Wavelength"].DisplayValue + measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Wavelength"].Unit;
            row[GoogleSpecialFiberCharacterizationReport.TraceFilename.ToString()] = measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["FileName"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.TestDate.ToString()] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.JobId.ToString()] = measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Job ID"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.LocationA.ToString()] = measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("LocationA")].Fields["Location A"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.OperatorA.ToString()] = measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("LocationA")].Fields["Operator A"].DisplayValue;
            // Each A-to-B result (span length, span loss, span ORL, average loss) fills three
            // cells: the display text, its verdict, and the matching precision setting from
            // OtdrProperties.
            row[GoogleSpecialFiberCharacterizationReport.MeasuredlengthAB.ToString()] = measurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.MeasuredlengthABVerdict.ToString()] = measurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.Results].Fields["Span length"].Verdict;
            row[GoogleSpecialFiberCharacterizationReport.MeasuredlengthABSignificant.ToString()] = OtdrProperties.DistanceAndLengthPrecisionValue;
            row[GoogleSpecialFiberCharacterizationReport.OilabWavelengthN.ToString()] = measurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.Results].Fields["Span loss"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.OilabWavelengthNVerdict.ToString()] = measurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.Results].Fields["Span loss"].Verdict;
            row[GoogleSpecialFiberCharacterizationReport.OilabWavelengthNSignificant.ToString()] = OtdrProperties.LossPrecisionValue;
            row[GoogleSpecialFiberCharacterizationReport.OrlabWavelengthN.ToString()] = measurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.OrlabWavelengthNVerdict.ToString()] = measurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.Results].Fields["Span ORL"].Verdict;
            row[GoogleSpecialFiberCharacterizationReport.OrlabWavelengthNSignificant.ToString()] = OtdrProperties.OrlPrecisionValue;
            row[GoogleSpecialFiberCharacterizationReport.AttenuationOtdrab.ToString()] = measurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.Results].Fields["Average loss"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.AttenuationOtdrabVerdict.ToString()] = measurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.Results].Fields["Average loss"].Verdict;
            row[GoogleSpecialFiberCharacterizationReport.AttenuationOtdrabSignificant.ToString()] = OtdrProperties.AttenuationPrecisionValue;
            row[GoogleSpecialFiberCharacterizationReport.LocationB.ToString()] = measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("LocationB")].Fields["Location B"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.OperatorB.ToString()] = measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("LocationB")].Fields["Operator B"].DisplayValue;
            // The B-to-A summary fills the same three cells for each of its results.
            row[GoogleSpecialFiberCharacterizationReport.MeasuredlengthBA.ToString()] = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.MeasuredlengthBAVerdict.ToString()] = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Span length"].Verdict;
            row[GoogleSpecialFiberCharacterizationReport.MeasuredlengthBASignificant.ToString()] = OtdrProperties.DistanceAndLengthPrecisionValue;
            row[GoogleSpecialFiberCharacterizationReport.OilbaWavelengthN.ToString()] = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Span loss"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.OilbaWavelengthNVerdict.ToString()] = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Span loss"].Verdict;
            row[GoogleSpecialFiberCharacterizationReport.OilbaWavelengthNSignificant.ToString()] = OtdrProperties.LossPrecisionValue;
            row[GoogleSpecialFiberCharacterizationReport.OrlbaWavelengthN.ToString()] = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.OrlbaWavelengthNVerdict.ToString()] = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Span ORL"].Verdict;
            row[GoogleSpecialFiberCharacterizationReport.OrlbaWavelengthNSignificant.ToString()] = OtdrProperties.OrlPrecisionValue;
            row[GoogleSpecialFiberCharacterizationReport.AttenuationOtdrba.ToString()] = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Average loss"].DisplayValue;
            row[GoogleSpecialFiberCharacterizationReport.AttenuationOtdrbaVerdict.ToString()] = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Average loss"].Verdict;
            row[GoogleSpecialFiberCharacterizationReport.AttenuationOtdrbaSignificant.ToString()] = OtdrProperties.AttenuationPrecisionValue;
            // Both unit cells take the unit of the general summary's span length, wrapped in
            // parentheses, for example "(km)".
            row[GoogleSpecialFiberCharacterizationReport.DistanceUnitA.ToString()] = "(" + measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Unit + ")";
            row[GoogleSpecialFiberCharacterizationReport.DistanceUnitB.ToString()] = "(" + measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Unit + ")";

            return addNewRow;
        }

        /// <summary>
        /// Builds one EventTableInformation row for a bidirectional physical event without adding
        /// it to the table. A NaN loss or position leaves its value and digit cells empty, while
        /// the verdicts and cumulative loss are written as given. Each double? argument must have a
        /// value, since .Value is read unconditionally.
        /// </summary>
        private static DataRow FillBiDirectionalMeasurementEventRow(string uniqueId, double? aToBLoss, double? bToALoss, double? wavelength, Verdict? aToBLossverdict, Verdict? bToALossverdict, Verdict? avgLossVerdict, double? aToBPosition, double? bToAPosition, string eventTypeName, IMeasurement measurement, BidirectionalPhysicalEvent physicalEvent, double? eventAvgLoss, int eventId, double? cumulativeloss, DataTable fiberCharaterizationEventTable, int lengthABsignificantDigit, int lengthBAsignificantDigit, int aToBLosssignificantDigit, int bToALosssignificantDigit, int avgLosssignificantDigit)
        {
            DataRow row = fiberCharaterizationEventTable.NewRow();
            row = fiberCharaterizationEventTable.NewRow();
            row[EventTableInformation.Type.ToString()] = eventTypeName;
            row[EventTableInformation.UniqueId.ToString()] = uniqueId;
            row[EventTableInformation.MeasurementId.ToString()] = measurement.MeasurementWindowInfo.MeasurementId.Value;
            row[EventTableInformation.Number.ToString()] = eventId;
            if (!double.IsNaN(eventAvgLoss.Value))
            {
                row[EventTableInformation.AvgLoss.ToString()] = Utilities.FormatNumber(eventAvgLoss.Value, OtdrProperties.LossPrecisionValue);
                row[EventTableInformation.AvgLossSignificant.ToString()] = avgLosssignificantDigit;
            }

            row[EventTableInformation.AvgLossVerdict.ToString()] = avgLossVerdict;
            // The running total already includes this event, because FillEventAndSectionInfoBidr
            // adds it before building the row.
            row[EventTableInformation.Cumul.ToString()] = cumulativeloss;
            if (!double.IsNaN(aToBLoss.Value))
            {
                row[EventTableInformation.LossAB.ToString()] = Utilities.FormatNumber(aToBLoss.Value, OtdrProperties.LossPrecisionValue);
                row[EventTableInformation.LossABSignificant.ToString()] = aToBLosssignificantDigit;
            }

            row[EventTableInformation.LossABVerdict.ToString()] = aToBLossverdict;

            if (!double.IsNaN(bToALoss.Value))
            {
                row[EventTableInformation.LossBA.ToString()] = Utilities.FormatNumber(bToALoss.Value, OtdrProperties.LossPrecisionValue);
                row[EventTableInformation.LossBASignificant.ToString()] = bToALosssignificantDigit;
            }

            row[EventTableInformation.LossBAVerdict.ToString()] = bToALossverdict;
            if (!double.IsNaN(aToBPosition.Value))
            {
                row[EventTableInformation.LengthAB.ToString()] = Utilities.FormatNumber(aToBPosition.Value, OtdrProperties.DistanceAndLengthPrecisionValue);
                row[EventTableInformation.LengthABSignificant.ToString()] = lengthABsignificantDigit;
            }

            if (!double.IsNaN(bToAPosition.Value))
            {
                row[EventTableInformation.LengthBA.ToString()] = Utilities.FormatNumber(bToAPosition.Value, OtdrProperties.DistanceAndLengthPrecisionValue);
                row[EventTableInformation.LengthBASignificant.ToString()] = lengthBAsignificantDigit;
            }

            row[EventTableInformation.Description.ToString()] = physicalEvent.Comment;

            return row;
        }

        /// <summary>
        /// Returns a numeric status code for a verdict: Pass 0, Warning 1, Fail 2, Unknown 3, and
        /// -1 for any other value. Only the section attenuation verdict is stored this way; the
        /// other verdict cells hold the enum itself.
        /// </summary>
        private static int GetStatus(Verdict v)
        {
            int status = -1;
            switch (v)
            {
                case Verdict.Pass:
                    status = 0;
                    break;
                case Verdict.Warning:
                    status = 1;
                    break;
                case Verdict.Fail:
                    status = 2;
                    break;
                case Verdict.Unknown:
                    status = 3;
                    break;
            }

            return status;
        }

        /// <summary>
        /// Fills the measurement section row.
        /// </summary>
        /// <param name="uniqueId">The unique identifier.</param>
        /// <param name="sectionAvgLoss">The section average loss.</param>
        /// <param name="sectionAvgAttenuation">The section average attenuation.</param>
        /// <param name="aToBLoss">a to b loss.</param>
        /// <param name="bToALoss">The b to a loss.</param>
        /// <param name="wavelength">The wavelength</param>
        /// <param name="sectionalaToBLossverdict">The sectionalaToBLossverdict</param>
        /// <param name="sectionalbToALossverdict">The sectionalbToALossverdict</param>
        /// <param name="avgAttVerdict">Attenuation verdict</param>
        /// <param name="avgLossVerdict">Average loss verdict</param>
        /// <param name="fiberCharaterizationEventTable">GoogleSpecialFiber characterization table.</param>
        /// <param name="measurementdouble">Measurement</param>
        /// <param name="sectionalAToBLength">Sectional A to B length</param>
        /// <param name="sectionalBToALength">Sectional B to A length</param>
        /// <param name="eventTypeName">Event type name</param>
        /// <param name="cumulativeloss">Cumulative loss</param>
        /// <param name="physicalEvent">Physical event</param>
        /// <param name="lengthABsignificantDigit">Length AB significant digit</param>
        /// <param name="lengthBAsignificantDigit">Length BA significant digit</param>
        /// <param name="aToBLosssignificantDigit">AtoB loss significant digit</param>
        /// <param name="bToALosssignificantDigit">BtoA loss significant digit</param>
        /// <param name="avgAttsignificantDigit">Average attenuation significant digit</param>
        /// <param name="avgLosssignificantDigit">Average loss significant digit</param>
        /// <returns>
        /// The filled measurement section table row
        /// </returns>
        private static DataRow FillBiDirectionalMeasurementSectionRow(string uniqueId, double? sectionAvgLoss, double? sectionAvgAttenuation, double? aToBLoss, double? bToALoss, double? wavelength, Verdict? sectionalaToBLossverdict
            , Verdict? sectionalbToALossverdict, Verdict? avgAttVerdict, Verdict? avgLossVerdict, DataTable fiberCharaterizationEventTable, IMeasurement measurementdouble, double? sectionalAToBLength, double? sectionalBToALength,
            string eventTypeName, double? cumulativeloss, Event physicalEvent, int lengthABsignificantDigit, int lengthBAsignificantDigit, int aToBLosssignificantDigit,
            int bToALosssignificantDigit, int avgAttsignificantDigit, int avgLosssignificantDigit)
        {
            // Builds one section row without adding it to the table. The row carries the section
            // type name but no event number or measurement id. The attenuation verdict is written
            // only when the attenuation is a number, and then as a GetStatus code.
            DataRow row = fiberCharaterizationEventTable.NewRow();
            row[EventTableInformation.Type.ToString()] = Otdr.Properties.Resource.Section;
            row[EventTableInformation.UniqueId.ToString()] = uniqueId;
            row[EventTableInformation.Cumul.ToString()] = cumulativeloss;

            if (!double.IsNaN(sectionAvgLoss.Value))
            {
                row[EventTableInformation.AvgLoss.ToString()] = Utilities.FormatNumber(sectionAvgLoss.Value, OtdrProperties.LossPrecisionValue);
                row[EventTableInformation.AvgLossSignificant.ToString()] = avgLosssignificantDigit;
            }

            if (!double.IsNaN(sectionAvgAttenuation.Value))
            {
                row[EventTableInformation.AvgAtt.ToString()] = Utilities.FormatNumber(sectionAvgAttenuation.Value, OtdrProperties.AttenuationPrecisionValue);
                // The caller initializes avgAttVerdict to Verdict.Unknown, so .Value is available
                // even when no threshold set it, and the cell then gets code 3.
                row[EventTableInformation.AvgAttVerdict.ToString()] = GetStatus(avgAttVerdict.Value);
                row[EventTableInformation.AvgAttSignificant.ToString()] = avgAttsignificantDigit;
            }

            if (!double.IsNaN(aToBLoss.Value))
            {
                row[EventTableInformation.LossAB.ToString()] = Utilities.FormatNumber(aToBLoss.Value, OtdrProperties.LossPrecisionValue);
                row[EventTableInformation.LossABSignificant.ToString()] = aToBLosssignificantDigit;
            }

            if (!double.IsNaN(bToALoss.Value))
            {
                row[EventTableInformation.LossBA.ToString()] = Utilities.FormatNumber(bToALoss.Value, OtdrProperties.LossPrecisionValue);
                row[EventTableInformation.LossBASignificant.ToString()] = bToALosssignificantDigit;
            }

            if (!double.IsNaN(sectionalAToBLength.Value))
            {
                row[EventTableInformation.LengthAB.ToString()] = Utilities.FormatNumber(sectionalAToBLength.Value, OtdrProperties.DistanceAndLengthPrecisionValue);
                row[EventTableInformation.LengthABSignificant.ToString()] = lengthABsignificantDigit;
            }

            if (!double.IsNaN(sectionalBToALength.Value))
            {
                row[EventTableInformation.LengthBA.ToString()] = Utilities.FormatNumber(sectionalBToALength.Value, OtdrProperties.DistanceAndLengthPrecisionValue);
                row[EventTableInformation.LengthBASignificant.ToString()] = lengthBAsignificantDigit;
            }

            row[EventTableInformation.Description.ToString()] = physicalEvent.Comment;

            return row;
        }

        /// <summary>
        /// Gets the bi-directional measurement section data.
        /// </summary>
        /// <param name="sectionAvgLoss">The section average loss.</param>
        /// <param name="sectionAvgAttenuation">The section average attenuation.</param>
        /// <param name="sectionalAToBLoss">The sectional a to b loss.</param>
        /// <param name="sectionalBToALoss">The sectional b to a loss.</param>
        /// <param name="wavelength">The wavelength</param>
        /// <param name="sectionalaToBLossverdict">The sectionalaToBLossverdict</param>
        /// <param name="sectionalbToALossverdict">The sectionalbToALossverdict</param>
        /// <param name="avgAttVerdict">Attenuation verdict</param>
        /// <param name="avgLossVerdict">Average loss verdict</param>
        /// <param name="fiberSection">BiDirectional fiber section</param>
        /// <param name="sectionalAToBLength">Sectional A to B length</param>
        /// <param name="sectionalBToALength">Sectional B to A length</param>
        /// <param name="eventypename">Event type name</param>
        /// <param name="eventType">OTDR event type name</param>
        /// <param name="eventComments">Event comment</param>
        /// <param name="lengthABsignificantDigit">Length AB significant digit</param>
        /// <param name="lengthBAsignificantDigit">Length BA significant digit</param>
        /// <param name="aToBLosssignificantDigit">AtoB loss significant digit</param>
        /// <param name="bToALosssignificantDigit">BtoA loss significant digit</param>
        /// <param name="avgAttsignificantDigit">Average attenuation significant digit</param>
        /// <param name="avgLosssignificantDigit">Average loss significant digit</param>
        /// <param name="measurement">The measurement.</param>
        /// <returns>
        /// The bi-directional measurement section data.
        /// </returns>
        private static void GetBiDirectionalMeasurementSectionData(ref double? sectionAvgLoss, ref double? sectionAvgAttenuation, ref double? sectionalAToBLoss, ref double? sectionalBToALoss, double wavelength,
            ref Verdict? sectionalaToBLossverdict, ref Verdict? sectionalbToALossverdict, ref Verdict? avgAttVerdict, ref Verdict? avgLossVerdict, BidirectionalFiberSection fiberSection, ref double? sectionalAToBLength, ref double? sectionalBToALength, ref string eventypename,
           OtdrEnums.EventTypeName eventType, ref string eventComments, ref int lengthABsignificantDigit, ref int lengthBAsignificantDigit, ref int aToBLosssignificantDigit, ref int bToALosssignificantDigit, ref int avgAttsignificantDigit, ref int avgLosssignificantDigit, IMeasurement measurement)
        {
            // Computes a bidirectional section's loss, its attenuation per 1000 length units and
            // that attenuation's verdict. It also converts both directions' section lengths to the
            // report distance unit, returning every result through the ref parameters.
            eventypename = OtdrBaseFileProcessing.GetEventNameString(eventType);
            sectionAvgLoss = fiberSection.Loss;
            // Attenuation is scaled by 1000: a loss of 0.35 over a length of 1000 gives 0.35, and
            // over 2000 gives 0.175. A zero length gives Infinity, or NaN when the loss is also 0.
            // Later, only NaN suppresses the cell.
            sectionAvgAttenuation = 1000 * fiberSection.Loss / fiberSection.Length;
            avgAttsignificantDigit = OtdrProperties.AttenuationPrecisionValue;
            sectionalAToBLoss = fiberSection.EventAB.Loss;
            sectionalBToALoss = fiberSection.EventBA.Loss;
            aToBLosssignificantDigit = OtdrProperties.LossPrecisionValue;
            bToALosssignificantDigit = OtdrProperties.LossPrecisionValue;
            avgLosssignificantDigit = OtdrProperties.LossPrecisionValue;
            ThresholdItem sectionAttenuationThreshold = null;
            ThresholdItemCollection thCollection = null;

            if (measurement != null && measurement.MeasurementThresholds != null)
            {
                thCollection = measurement.MeasurementThresholds;
            }

            // The threshold is a clone, so value changes made to it stay off the measurement's own
            // threshold collection.
            if (thCollection != null && thCollection.Count > 0)
            {
                if (sectionAttenuationThreshold == null)
                {
                    sectionAttenuationThreshold = thCollection[Resource.FiberSectionAttenuation].Clone();
                }
                if ((bool)thCollection[Resource.FiberSectionAttenuation].IsApply.Value)
                {
                    sectionAttenuationThreshold.FailValue.Value = (double)thCollection[Resource.FiberSectionAttenuation].FailValue.Value;
                    sectionAttenuationThreshold.WarningValue.Value = (double)thCollection[Resource.FiberSectionAttenuation].WarningValue.Value;
                }
            }
            if (sectionAttenuationThreshold != null)
            {
                // The verdict is taken on the value rounded as displayed. With precision 3, 0.1875
                // rounds away from zero to 0.188 before the comparison.
                avgAttVerdict = sectionAttenuationThreshold.GetVerdict(Math.Round(sectionAvgAttenuation.Value, OtdrProperties.AttenuationPrecisionValue, MidpointRounding.AwayFromZero));
            }

            // Both lengths go through TransformValueByMeters into the distance unit chosen in the
            // application settings.
            sectionalAToBLength = OtdrBaseFileProcessing.TransformValueByMeters(fiberSection.EventAB.Length, ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit);
            sectionalBToALength = OtdrBaseFileProcessing.TransformValueByMeters(fiberSection.EventBA.Length, ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit);
            lengthABsignificantDigit = OtdrProperties.DistanceAndLengthPrecisionValue;
            lengthBAsignificantDigit = OtdrProperties.DistanceAndLengthPrecisionValue;
        }

        /// <summary>
        /// Gets the bi-directional measurement event data.
        /// </summary>
        /// <param name="aToBLoss">a to b loss</param>
        /// <param name="bToALoss">b to a loss</param>
        /// <param name="wavelength">The wavelength</param>
        /// <param name="aToBLossverdict">The aToBLossverdict</param>
        /// <param name="bToALossverdict">The bToALossverdict</param>
        /// <param name="avgLossVerdict">Average loss verdict</param>
        /// <param name="aToBPosition">a to b position</param>
        /// <param name="bToAPosition">b to a position</param>
        /// <param name="eventypename">Event type name</param>
        /// <param name="eventType">OTDR event type name</param>
        /// <param name="eventAvgLoss">Event average loss</param>
        /// <param name="physicalEvent">Physical event</param>
        /// <param name="eventComments">Event comment</param>
        /// <param name="lengthABsignificantDigit">Length AB significant digit</param>
        /// <param name="lengthBAsignificantDigit">Length BA significant digit</param>
        /// <param name="aToBLosssignificantDigit">AtoB loss significant digit</param>
        /// <param name="bToALosssignificantDigit">BtoA loss significant digit</param>
        /// <param name="avgLosssignificantDigit">Average loss significant digit</param>
        /// <param name="bToASpanLength">The BToASpanLength</param>
        /// <param name="measurement">The measurement.</param>
        /// <returns>
        /// The bi-directional measurement section data.
        /// </returns>
        private static void GetBiDirectionalMeasurementEventData(ref double? aToBLoss, ref double? bToALoss, double wavelength, ref Verdict? aToBLossverdict, ref Verdict? bToALossverdict, ref Verdict? avgLossVerdict, ref double? aToBPosition, ref double? bToAPosition, ref string eventypename,
            OtdrEnums.EventTypeName eventType, ref double? eventAvgLoss, BidirectionalPhysicalEvent physicalEvent, ref string eventComments, ref int lengthABsignificantDigit, ref int lengthBAsignificantDigit, ref int aToBLosssignificantDigit, ref int bToALosssignificantDigit, ref int avgLosssignificantDigit,
            double bToASpanLength, IMeasurement measurement)
        {
            // Fills the losses, positions and verdicts for a bidirectional physical event. The
            // eventType argument is overwritten with the type derived from the event's own status
            // flags and type.
            eventType = GetEventName(physicalEvent.Status, physicalEvent.Type);
            eventypename = OtdrBaseFileProcessing.GetEventNameString(eventType);
            aToBLoss = physicalEvent.EventAB.Loss;
            bToALoss = physicalEvent.EventBA.Loss;
            aToBLosssignificantDigit = OtdrProperties.LossPrecisionValue;
            bToALosssignificantDigit = OtdrProperties.LossPrecisionValue;
            ThresholdItem eventThreshold = null;
            ThresholdItemCollection thCollection = null;

            if (measurement != null && measurement.MeasurementThresholds != null)
            {
                thCollection = measurement.MeasurementThresholds;
            }

            if (thCollection != null && thCollection.Count > 0)
            {
                // The threshold is chosen by display name: a splitter uses the SpliceLoss
                // threshold, a reflective event the connector threshold, and anything else the
                // splice threshold. Without any thresholds, all three verdicts stay as the caller
                // set them.
                if (eventypename == Resource.Splitter)
                {
                    eventThreshold = thCollection[Resource.SpliceLoss].Clone();
                }
                else if (OtdrBaseFileProcessing.IsReflectiveEvent(eventType))
                {
                    eventThreshold = thCollection[Resource.UniDirConnectorLoss].Clone();
                }
                else
                {
                    eventThreshold = thCollection[Resource.UniDirSpliceLoss].Clone();
                }
            }

            // The average loss is the event's own Loss value. It and both directional losses are
            // judged against the same threshold.
            eventAvgLoss = physicalEvent.Loss;

            if (eventThreshold != null)
            {
                // Each loss is rounded to the loss precision, away from zero, before its verdict,
                // so the verdict agrees with the printed figure.
                aToBLossverdict = eventThreshold.GetVerdict(Math.Round(aToBLoss.Value, OtdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero));
                bToALossverdict = eventThreshold.GetVerdict(Math.Round(bToALoss.Value, OtdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero));
                avgLossVerdict = eventThreshold.GetVerdict(Math.Round(eventAvgLoss.Value, OtdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero));
            }

            avgLosssignificantDigit = OtdrProperties.LossPrecisionValue;
            eventComments = physicalEvent.Comment;

            // Both positions are converted to the report distance unit, and the B-to-A one is then
            // mirrored against the B-to-A span length so both columns count from end A. For
            // example, span 10.000 with an event 2.500 from B gives 7.500. If the span text did
            // not parse, the span length is 0 and the result is the negated position.
            aToBPosition = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.EventAB.Position, ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit);
            bToAPosition = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.EventBA.Position, ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit); ;
            bToAPosition = bToASpanLength - bToAPosition;
            lengthABsignificantDigit = OtdrProperties.DistanceAndLengthPrecisionValue;
            lengthBAsignificantDigit = OtdrProperties.DistanceAndLengthPrecisionValue;
        }

        /// <summary>
        /// Fills the event tables of one measurement.
        /// </summary>
        /// <param name="trace">The trace read from the measurement file.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="fiberCharaterizationEventTable">Bi-directional event table.</param>
        /// <param name="eventDataTableForA">Short shot event table for A.</param>
        /// <param name="eventDataTableForB">Short shot event table for B.</param>
        /// <param name="uniqueId">Unique ID</param>
        /// <param name="dirId">Direction ID</param>
        /// <param name="matchId">Match ID</param>
        /// <param name="reportDataSet">The report data set.</param>
        public static void FillMeasurementTable(Measure trace, IMeasurement measurement, DataTable fiberCharaterizationEventTable, DataTable eventDataTableForA, DataTable eventDataTableForB, string uniqueId, int dirId, string matchId, DataSet reportDataSet)
        {
            // Writes the event rows for one measurement. For a BDR file, each event or section
            // within the span goes to the bidirectional event table. For an OTDR file named as a
            // short shot, the summary row is found or created, a direction number is assigned, and
            // each event and section goes to the A short-shot table. Other OTDR files write
            // nothing. The event id and digit counters are threaded through the helpers by ref.
            int eventId = 1;
            int counter = 0;
            int lengthABsignificantDigit = 0;
            int lengthBAsignificantDigit = 0;
            int aToBLosssignificantDigit = 0;
            int bToALosssignificantDigit = 0;
            int avgAttsignificantDigit = 0;
            int avgLosssignificantDigit = 0;
            int reflectancesignificantDigit = 0;
            int losssignificantDigit = 0;
            // A NaN span bound means that position is unknown. The filters below then fall back to
            // whichever bound is known.
            double spanStartPosition = OtdrBaseFileProcessing.GetSpanStartEventPosition(measurement);
            double spanEndPosition = OtdrBaseFileProcessing.GetSpanEndEventPosition(measurement, MeasurementDirection.Bidir);
            string traceFileName = Path.GetFileName(measurement.TestFile.FileName);

            if (measurement.TestFile.FileType == "BDR")
            {
                // The cast goes through object, so it is checked only at run time. It throws
                // InvalidCastException if the trace is not a BidirectionalTrace.
                EventCollection bidirectionalTraceCollection = ((BidirectionalTrace)(object)trace).EventTable;
                // A running loss across this measurement's events in table order. Each added event
                // or section adds its rounded loss.
                double cumulativeLoss = 0;

                foreach (Event measurementEvent in bidirectionalTraceCollection)
                {
                    // An event is kept when the absolute value of its Length lies within the span,
                    // bounds included. With start 0.5 and end 12.0, a length of 0.3 is skipped
                    // while 5.0 and 12.0 are written. With only one bound known, only that bound
                    // is checked; with neither, nothing is written.
                    if (!double.IsNaN(spanStartPosition) && !double.IsNaN(spanEndPosition))
                    {
                        if (!(Math.Abs(measurementEvent.Length) < spanStartPosition) && !(Math.Abs(measurementEvent.Length) > spanEndPosition))
                        {
                            FillEventAndSectionInfoBidr(measurement, fiberCharaterizationEventTable, uniqueId, measurementEvent, ref eventId, ref cumulativeLoss, bidirectionalTraceCollection, ref counter, ref lengthABsignificantDigit, ref lengthBAsignificantDigit, ref aToBLosssignificantDigit, ref bToALosssignificantDigit, ref avgAttsignificantDigit, ref avgLosssignificantDigit);
                        }
                    }
                    else if (!double.IsNaN(spanStartPosition))
                    {
                        if (!(Math.Abs(measurementEvent.Length) < spanStartPosition))
                        {
                            FillEventAndSectionInfoBidr(measurement, fiberCharaterizationEventTable, uniqueId, measurementEvent, ref eventId, ref cumulativeLoss, bidirectionalTraceCollection, ref counter, ref lengthABsignificantDigit, ref lengthBAsignificantDigit, ref aToBLosssignificantDigit, ref bToALosssignificantDigit, ref avgAttsignificantDigit, ref avgLosssignificantDigit);
                        }
                    }
                    else if (!double.IsNaN(spanEndPosition) && !(Math.Abs(measurementEvent.Length) > spanEndPosition))
                    {
                        FillEventAndSectionInfoBidr(measurement, fiberCharaterizationEventTable, uniqueId, measurementEvent, ref eventId, ref cumulativeLoss, bidirectionalTraceCollection, ref counter, ref lengthABsignificantDigit, ref lengthBAsignificantDigit, ref aToBLosssignificantDigit, ref bToALosssignificantDigit, ref avgAttsignificantDigit, ref avgLosssignificantDigit);
                    }
                }
            }
            else if (measurement.TestFile.FileType == "OTDR")
            {
                // Short-shot traces are recognised by name alone: the lower-cased file name must
                // contain "short_shot" or "s_s". Any name with that letter sequence qualifies, for
                // example "fibers_span.sor".
                if (traceFileName.ToLower().Contains("short_shot") || traceFileName.ToLower().Contains("s_s"))
                {
                    // The summary row is found or created by unique id. A row created here carries
                    // only ids and units, which later lets a BDR with the same id still fill it
                    // and write its events.
                    DataTable reportTable = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.GoogleSpecialFiberCharacterizationReport.ToString()];
                    DataRow reportRow = null;

                    foreach (DataRow dr in reportTable.Rows)
                    {
                        if (dr[GoogleSpecialFiberCharacterizationReport.UniqueId.ToString()].ToString().Equals(uniqueId))
                        {
                            reportRow = dr;
                            break;
                        }
                    }

                    if (reportRow == null)
                    {
                        reportRow = reportTable.NewRow();
                        reportTable.Rows.Add(reportRow);
                    }

                    reportRow[GoogleSpecialFiberCharacterizationReport.MatchId.ToString()] = matchId;
                    reportRow[GoogleSpecialFiberCharacterizationReport.UniqueId.ToString()] = uniqueId;
                    reportRow[GoogleSpecialFiberCharacterizationReport.DistanceUnitA.ToString()] = "(" + measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Unit + ")";
                    reportRow[GoogleSpecialFiberCharacterizationReport.DistanceUnitB.ToString()] = "(" + measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Unit + ")";

                    EventCollection traceEventCollection = ((SinglePulseTrace)(object)trace).EventTable;
                    // The direction is one more than the highest Direction already stored for this
                    // unique id. The first short-shot trace gets 1, because Compute returns
                    // DBNull, TryParse fails and leaves 0; the second trace gets 2. Only
                    // directions 1 and 2 name a file column below, and both directions go into the
                    // A table.
                    string directionFilter = "uniqueID = '" + uniqueId?.Replace("'", "''") + "'";
                    int.TryParse(eventDataTableForA.Compute("MAX(Direction)", directionFilter).ToString(), out dirId);
                    dirId++;
                    // Short-shot rows count their physical events from 0.
                    eventId = 0;

                    if (reportRow != null)
                    {
                        if (dirId == 1)
                        {
                            reportRow[GoogleSpecialFiberCharacterizationReport.SsTraceFilenameA.ToString()] = Path.GetFileName(measurement.TestFile.FileName);
                        }
                        else if (dirId == 2)
                        {
                            reportRow[GoogleSpecialFiberCharacterizationReport.SsTraceFilenameB.ToString()] = Path.GetFileName(measurement.TestFile.FileName);
                        }
                    }

                    // eventPositionId numbers physical events inside the span 1, 2, 3 and so on.
                    // An event outside the span resets it to 0, so a later in-span event starts
                    // again at 1. Sections leave it unchanged. With NaN bounds every comparison
                    // fails, and every event gets 0.
                    int eventPositionId = 0;
                    if (traceEventCollection != null && traceEventCollection.Count > 0)
                    {
                        foreach (Event measurementEvent in traceEventCollection)
                        {
                            // Events inside the span are numbered, the others get no number
                            if (measurementEvent is PhysicalEvent)
                            {
                                // The position and both bounds are first rounded to the distance
                                // precision, so an event that equals a bound once rounded counts
                                // as inside.
                                if (Math.Round(measurementEvent.Position, OtdrProperties.DistanceAndLengthPrecisionValue) >= Math.Round(spanStartPosition, OtdrProperties.DistanceAndLengthPrecisionValue)
                                    && Math.Round(measurementEvent.Position, OtdrProperties.DistanceAndLengthPrecisionValue) <= Math.Round(spanEndPosition, OtdrProperties.DistanceAndLengthPrecisionValue))
                                {
                                    eventPositionId++;
                                }
                                else
                                {
                                    eventPositionId = 0;
                                }
                            }

                            // Unlike the BDR branch, every event is written here, inside the span
                            // or not. The span only affects numbering.
                            FillEventAndSectionInfoOtdr(measurement, eventDataTableForA, uniqueId, measurementEvent, ref eventId, traceEventCollection, ref counter, ref lengthABsignificantDigit, ref lengthBAsignificantDigit, ref reflectancesignificantDigit, ref losssignificantDigit, ref bToALosssignificantDigit, ref avgAttsignificantDigit, ref avgLosssignificantDigit, dirId, eventPositionId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes care of filling one event Info i.e. either Physical or Section.
        /// </summary>
        /// <param name="measurement">The Measurement.</param>
        /// <param name="eventDataTableForA">Event DataTable for A.</param>
        /// <param name="uniqueId">UniqueId</param>
        /// <param name="measurementEvent">The Measurement Event.</param>
        /// <param name="eventId">The event ID.</param>
        /// <param name="eventCollection">The event collection.</param>
        /// <param name="counter">The counter.</param>
        /// <param name="lengthABsignificantDigit">Length AB significant digit</param>
        /// <param name="lengthBAsignificantDigit">Length BA significant digit</param>
        /// <param name="reflectancesignificantDigit">Reflectance significant digit</param>
        /// <param name="losssignificantDigit">Loss significant digit</param>
        /// <param name="bToALosssignificantDigit">BtoA loss significant digit</param>
        /// <param name="avgAttsignificantDigit">Average attenuation significant digit</param>
        /// <param name="avgLosssignificantDigit">Average loss significant digit</param>
        private static void FillEventAndSectionInfoOtdr(IMeasurement measurement, DataTable eventDataTableForA, string uniqueId, Event measurementEvent, ref int eventId, EventCollection eventCollection, ref int counter, ref int lengthABsignificantDigit, ref int lengthBAsignificantDigit, ref int reflectancesignificantDigit, ref int losssignificantDigit, ref int bToALosssignificantDigit, ref int avgAttsignificantDigit, ref int avgLosssignificantDigit, int dirId, int eventPositionId)
        {
            // Writes one short-shot row. Physical events get an event row and advance eventId, and
            // anything else is treated as a fiber section. A non-physical event that is not a
            // FiberSection leaves fiberSection null, and the section helper then throws
            // NullReferenceException.
            string spanType = string.Empty;
            string eventComments = string.Empty;
            string sectionComments = string.Empty;
            string eventtypename = string.Empty;

            double? attenuation = double.NaN;
            OtdrEnums.EventTypeName eventType = OtdrEnums.EventTypeName.Unknown;
            double? eventPosition = double.NaN;
            double? eventLoss = double.NaN;
            double? reflectance = double.NaN;
            double? sectionPosition = double.NaN;
            double? sectionLoss = double.NaN;
            Verdict? lengthABverdict = Verdict.Unknown;
            Verdict? lossverdict = Verdict.Unknown;
            Verdict? reflectanceVerdict = Verdict.Unknown;
            EventStatus eventStatus = EventStatus.None;
            bool addedByUser = false;

            // Each measurement here must implement IExtendedMeasurement. Otherwise the as-cast
            // yields null, and reading the wavelength throws NullReferenceException.
            double wavelength = (measurement as IExtendedMeasurement).MeasurementWavelength;

            if (measurementEvent is PhysicalEvent physicalEvent)
            {
                GetMeasurementEventData(wavelength, ref eventPosition, ref eventType, ref eventLoss, ref reflectance, ref spanType, ref eventComments, ref eventtypename, physicalEvent, ref eventStatus, ref addedByUser, ref lengthABsignificantDigit, ref lengthABverdict, ref reflectancesignificantDigit, ref reflectanceVerdict, ref losssignificantDigit, ref lossverdict, measurement);
                eventDataTableForA.Rows.Add(FillMeasurementEventRow(wavelength, uniqueId, eventId, eventPosition, eventType, eventLoss, reflectance, spanType, eventComments, eventtypename, eventStatus, addedByUser, eventDataTableForA, measurement, measurementEvent, lengthABsignificantDigit, lengthABverdict, reflectancesignificantDigit, reflectanceVerdict, losssignificantDigit, lossverdict, dirId, eventPositionId));
                eventId++;
            }
            else
            {
                FiberSection fiberSection = measurementEvent as FiberSection;
                // eventType is still Unknown at this point, but the row's type cell is set to the
                // section name regardless.
                GetMeasurementSectionData(wavelength, ref sectionPosition, ref sectionLoss, ref attenuation, ref sectionComments, fiberSection, ref addedByUser, ref eventtypename, eventType, ref lengthABsignificantDigit, ref lengthABverdict, ref losssignificantDigit, ref lossverdict, measurement);
                eventDataTableForA.Rows.Add(FillMeasurementSectionRow(wavelength, uniqueId, eventId, sectionPosition, sectionLoss, attenuation, sectionComments, addedByUser, eventDataTableForA, measurement, measurementEvent, eventtypename, lengthABsignificantDigit, lengthABverdict, losssignificantDigit, lossverdict, dirId));
            }
        }

        /// <summary>
        /// Fills the measurement event row.
        /// </summary>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="uniqueId">The unique identifier.</param> 
        /// <param name="eventId">The event identifier.</param> 
        /// <param name="eventPosition">The event position.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="eventLoss">The event loss.</param>
        /// <param name="reflectance">The reflectance.</param>
        /// <param name="spanType">The span type.</param>
        /// <param name="eventComments">The event comments.</param>
        /// <param name="eventTypeName">Event type name</param>
        /// <param name="eventStatus">The event status</param>
        /// <param name="addedByUser">Flag that indicates if the event is added by user or not.</param>
        /// <param name="eventDataTableForA">The event data table for A.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="physicalEvent">Physical event</param>
        /// <param name="lengthABsignificantDigit">Length AB significant digit</param>
        /// <param name="lengthABverdict">Length AB verdict</param>
        /// <param name="reflectancesignificantDigit">Reflectance significant digit</param>
        /// <param name="reflectanceVerdict">Reflectance verdict</param>
        /// <param name="losssignificantDigit">Loss significant digit</param>
        /// <param name="lossverdict">Loss verdict</param>
        /// <param name="dirId">Direction ID</param>
        /// <param name="eventpositionId">Event Position ID</param>
        /// <returns>
        /// The filled Measurement event table row. 
        /// </returns>
        private static DataRow FillMeasurementEventRow(double wavelength, string uniqueId, int eventId, double? eventPosition, OtdrEnums.EventTypeName eventType, double? eventLoss, double? reflectance, string spanType, string eventComments, string eventTypeName, EventStatus eventStatus, bool addedByUser, DataTable eventDataTableForA, IMeasurement measurement, Event physicalEvent, int lengthABsignificantDigit, Verdict? lengthABverdict, int reflectancesignificantDigit,
            Verdict? reflectanceVerdict, int losssignificantDigit, Verdict? lossverdict, int dirId, int eventpositionId)
        {
            // Builds one short-shot event row without adding it to the table. AssNumber takes the
            // in-span position number. Eventposition takes the running eventId, counted from 0
            // over every physical event of the trace.
            DataRow row;
            row = eventDataTableForA.NewRow();
            row[SsEventTableInformationA.SsType.ToString()] = eventTypeName;

            // If eventposition id is 0, it is A event and A event id is set to null. other wise event id is set (1,2,3....)
            if (eventpositionId != 0)
            {
                row[SsEventTableInformationA.AssNumber.ToString()] = eventpositionId;
            }

            row[SsEventTableInformationA.Eventposition.ToString()] = eventId;
            row[SsEventTableInformationA.Direction.ToString()] = dirId;
            row[SsEventTableInformationA.SsTraceFilename.ToString()] = Path.GetFileName(measurement.TestFile.FileName);
            row[SsEventTableInformationA.UniqueId.ToString()] = uniqueId;
            // The wavelength is stored as text in the current culture's number format.
            row[SsEventTableInformationA.Wavelength.ToString()] = Convert.ToString((measurement as IExtendedMeasurement).MeasurementWavelength);
            row[SsEventTableInformationA.MeasurementId.ToString()] = measurement.MeasurementWindowInfo.MeasurementId.Value;

            if (!double.IsNaN(reflectance.Value))
            {
                // Reflectance is formatted with the reflectance precision, which its digit cell
                // also carries.
                row[SsEventTableInformationA.Reflectance.ToString()] = Utilities.FormatNumber(reflectance.Value, OtdrProperties.ReflectancePrecisionValue);
                row[SsEventTableInformationA.ReflectanceSignificant.ToString()] = reflectancesignificantDigit;
            }

            if (eventpositionId > 0) // for cover A loss and reflectance verdict  are disabled in GUI , so the empty values are add in row
            {
                row[SsEventTableInformationA.ReflectanceVerdict.ToString()] = reflectanceVerdict;
            }

            if (!double.IsNaN(eventLoss.Value))
            {
                row[SsEventTableInformationA.Loss.ToString()] = Utilities.FormatNumber(eventLoss.Value, OtdrProperties.LossPrecisionValue);
                row[SsEventTableInformationA.LossSignificant.ToString()] = losssignificantDigit;
            }

            if (eventpositionId > 0) // // for cover A loss and reflectance verdict  are disabled in GUI , so the empty values are add in row
            {
                row[SsEventTableInformationA.LossVerdict.ToString()] = lossverdict;
            }

            // The position was already converted and rounded to four decimals in
            // GetMeasurementEventData. Here it is formatted to the distance precision.
            if (!double.IsNaN(eventPosition.Value))
            {
                row[SsEventTableInformationA.Length.ToString()] = Utilities.FormatNumber(eventPosition.Value, OtdrProperties.DistanceAndLengthPrecisionValue);
                row[SsEventTableInformationA.LengthSignificant.ToString()] = lengthABsignificantDigit;
            }

            row[SsEventTableInformationA.SsDescription.ToString()] = physicalEvent.Comment;
            // Both unit cells repeat the general summary's span-length unit in parentheses, as on
            // the summary row.
            row[SsEventTableInformationA.DistanceUnitA.ToString()] = "(" + measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Unit + ")";
            row[SsEventTableInformationA.DistanceUnitB.ToString()] = "(" + measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Unit + ")";

            return row;
        }

        /// <summary>
        /// Gets the measurement event data.
        /// </summary>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="eventPosition">The event position.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="eventLoss">The event loss.</param>
        /// <param name="reflectance">The reflectance.</param>
        /// <param name="spanType">The span type.</param>
        /// <param name="eventComments">The event comments.</param>
        /// <param name="eventypename">The event type name</param>
        /// <param name="physicalEvent">Physical event</param>
        /// <param name="eventStatus">The event status.</param>
        /// <param name="addedByUser">Flag that indicates if the event is added by user or not.</param>
        /// <param name="lengthABsignificantDigit">Length AB significant digit</param>
        /// <param name="lengthABverdict">Length AB verdict</param>
        /// <param name="reflectancesignificantDigit">Reflectance significant digit</param>
        /// <param name="reflectanceVerdict">Reflectance verdict</param>
        /// <param name="losssignificantDigit">Loss significant digit</param>
        /// <param name="lossverdict">Loss verdict</param>
        /// <param name="measurement">The measurement object.</param>
        private static void GetMeasurementEventData(double wavelength, ref double? eventPosition, ref OtdrEnums.EventTypeName eventType,
            ref double? eventLoss, ref double? reflectance, ref string spanType, ref string eventComments,
            ref string eventypename, PhysicalEvent physicalEvent, ref EventStatus eventStatus, ref bool addedByUser, ref int lengthABsignificantDigit, ref Verdict? lengthABverdict, ref int reflectancesignificantDigit,
            ref Verdict? reflectanceVerdict, ref int losssignificantDigit, ref Verdict? lossverdict, IMeasurement measurement)
        {
            // Fills the values and verdicts for a single-direction physical event: type name,
            // position, loss and reflectance with their precisions, plus the loss verdict. A
            // reflectance verdict is added only for splitters and reflective events.
            eventType = GetEventName(physicalEvent.Status, physicalEvent.Type);
            eventypename = OtdrBaseFileProcessing.GetEventNameString(eventType);
            eventPosition = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.Position, ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit);
            // Math.Round(value, 4) uses banker's rounding (midpoints go to the even digit), unlike
            // the away-from-zero rounding used for verdicts.
            eventPosition = Math.Round(eventPosition.Value, 4);
            lengthABsignificantDigit = OtdrProperties.DistanceAndLengthPrecisionValue;
            eventLoss = physicalEvent.Loss;
            losssignificantDigit = OtdrProperties.LossPrecisionValue;
            reflectance = physicalEvent.Reflectance;
            reflectancesignificantDigit = OtdrProperties.ReflectancePrecisionValue;
            ThresholdItem eventThreshold = null;
            ThresholdItem reflectancethreshold = null;
            ThresholdItemCollection thCollection = null;
            bool reflective = false;

            if (measurement != null && measurement.MeasurementThresholds != null)
            {
                thCollection = measurement.MeasurementThresholds;
            }

            if (thCollection != null && thCollection.Count > 0)
            {
                // Splitters use the SplitterLoss threshold and, like reflective events, also get a
                // reflectance threshold. Other events use the splice threshold. Unlike the
                // bidirectional path, the splitter test here compares the enum, not the display
                // name.
                if (eventType == OtdrEnums.EventTypeName.Splitter)
                {
                    eventThreshold = thCollection[Resource.SplitterLoss].Clone();
                    reflective = true;
                }
                else if (OtdrBaseFileProcessing.IsReflectiveEvent(eventType))
                {
                    reflective = true;
                    eventThreshold = thCollection[Resource.UniDirConnectorLoss].Clone();
                }
                else
                {
                    eventThreshold = thCollection[Resource.UniDirSpliceLoss].Clone();
                }

                if (reflective)
                {
                    reflectancethreshold = thCollection[Resource.ReflectanceThreshold].Clone();
                }
            }

            if (eventThreshold != null)
            {
                lossverdict = eventThreshold.GetVerdict(Math.Round(eventLoss.Value, OtdrProperties.LossPrecisionValue, MidpointRounding.AwayFromZero));
            }

            // reflective can only become true inside the threshold block, which also assigns
            // reflectancethreshold, so the threshold has been assigned whenever this line runs.
            if (reflective)
            {
                reflectanceVerdict = reflectancethreshold.GetVerdict(Math.Round(reflectance.Value, OtdrProperties.ReflectancePrecisionValue, MidpointRounding.AwayFromZero));
            }

            eventComments = physicalEvent.Comment;
            spanType = physicalEvent.Status.ToString();
            eventStatus = physicalEvent.Status;
            addedByUser = physicalEvent.Changed;

            // An event whose status carries the Added or Empty flag counts as user-added even when
            // Changed is false.
            if ((physicalEvent.Status & EventStatus.Added) == EventStatus.Added || (physicalEvent.Status & EventStatus.Empty) == EventStatus.Empty)
            {
                if (!addedByUser)
                {
                    addedByUser = true;
                }
            }
        }

        /// <summary>
        /// Fills the measurement section row.
        /// </summary>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="uniqueId">The unique identifier.</param> 
        /// <param name="eventpositionId">The event position identifier.</param> 
        /// <param name="sectionPosition">The section position.</param>
        /// <param name="sectionLoss">The section loss.</param>
        /// <param name="attenuation">The attenuation.</param>
        /// <param name="sectionComments">The section comments.</param>
        /// <param name="addedByUser">Flag that indicates whether this section is added by user</param>
        /// <param name="eventDataTableForA">The measurement data.</param>
        /// <param name="measurement">The measurement object.</param>
        /// <param name="physicalEvent">Physical event</param>
        /// <param name="eventTypeName">Event type name</param>
        /// <param name="lengthABsignificantDigit">Length AB significant digit</param>
        /// <param name="lengthABverdict">Length AB verdict</param>
        /// <param name="losssignificantDigit">Loss significant digit</param>
        /// <param name="lossverdict">Loss verdict</param>
        /// <param name="dirId">Direction ID</param>
        /// <returns>
        /// The filled measurement section table row.
        /// </returns>
        private static DataRow FillMeasurementSectionRow(double wavelength, string uniqueId, int eventpositionId, double? sectionPosition, double? sectionLoss, double? attenuation, string sectionComments,
            bool addedByUser, DataTable eventDataTableForA, IMeasurement measurement, Event physicalEvent, string eventTypeName, int lengthABsignificantDigit, Verdict? lengthABverdict,  int losssignificantDigit,
            Verdict? lossverdict, int dirId)
        {
            // Builds one short-shot section row without adding it to the table. It has no event
            // numbers and no reflectance. Length and loss are formatted with the digit counts
            // passed in, and the loss verdict is written as given even when the loss is NaN.
            DataRow row;
            row = eventDataTableForA.NewRow();
            row[SsEventTableInformationA.SsType.ToString()] = Otdr.Properties.Resource.Section;
            row[SsEventTableInformationA.Direction.ToString()] = dirId;
            row[SsEventTableInformationA.UniqueId.ToString()] = uniqueId;
            row[SsEventTableInformationA.Wavelength.ToString()] = Convert.ToString((measurement as IExtendedMeasurement).MeasurementWavelength);
            row[SsEventTableInformationA.MeasurementId.ToString()] = measurement.MeasurementWindowInfo.MeasurementId.Value;
            
            if (!double.IsNaN(sectionPosition.Value))
            {
                // The precision used here is the digit count that GetMeasurementSectionData set to
                // the distance precision, so section lengths match event lengths in format.
                row[SsEventTableInformationA.Length.ToString()] = Utilities.FormatNumber(sectionPosition.Value, lengthABsignificantDigit);
                row[SsEventTableInformationA.LengthSignificant.ToString()] = lengthABsignificantDigit;
            }

            if (!double.IsNaN(sectionLoss.Value))
            {
                row[SsEventTableInformationA.Loss.ToString()] = Utilities.FormatNumber(sectionLoss.Value, losssignificantDigit);
                row[SsEventTableInformationA.LossSignificant.ToString()] = losssignificantDigit;
            }

            row[SsEventTableInformationA.LossVerdict.ToString()] = lossverdict;
            row[SsEventTableInformationA.SsDescription.ToString()] = sectionComments;
            row[SsEventTableInformationA.DistanceUnitA.ToString()] = "(" + measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Unit + ")";
            row[SsEventTableInformationA.DistanceUnitB.ToString()] = "(" + measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Unit + ")";
            return row;
        }

        /// <summary>
        /// Gets the measurement section data.
        /// </summary>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="sectionPosition">The section position.</param>
        /// <param name="sectionLoss">The section loss.</param>
        /// <param name="attenuation">The attenuation.</param>
        /// <param name="sectionComments">The section comments.</param>
        /// <param name="fiberSection">The fiber section.</param>
        /// <param name="addedByUser">Flag that indicates whether this section is added by user</param>
        /// <param name="eventypename">The event type name</param>
        /// <param name="eventType">OTDR event type name</param>
        /// <param name="lengthABsignificantDigits">Length AB significant digit</param>
        /// <param name="lengthABverdict">Length AB verdict</param>
        /// <param name="losssignificantDigit">Loss significant digit</param>
        /// <param name="lossverdict">Loss verdict</param>
        /// <param name="measurement">The measurement object.</param>
        private static void GetMeasurementSectionData(double wavelength, ref double? sectionPosition, ref double? sectionLoss, ref double? attenuation, ref string sectionComments, FiberSection fiberSection, ref bool addedbyUser, ref string eventypename, OtdrEnums.EventTypeName eventType, ref int lengthABsignificantDigits, ref Verdict? lengthABverdict, ref int losssignificantDigit, ref Verdict? lossverdict, IMeasurement measurement)
        {
            // Fills a single-direction section's loss, attenuation and comment, and its length in
            // the report distance unit, along with the loss and length precisions, through the ref
            // parameters.
            eventypename = OtdrBaseFileProcessing.GetEventNameString(eventType);
            sectionLoss = fiberSection.Loss;
            ThresholdItem sectionAttenuationThreshold = null;
            ThresholdItemCollection thCollection = null;

            if (measurement != null && measurement.MeasurementThresholds != null)
            {
                thCollection = measurement.MeasurementThresholds;
            }

            if (thCollection != null && thCollection.Count > 0)
            {
                if (sectionAttenuationThreshold == null)
                {
                    sectionAttenuationThreshold = thCollection[Resource.FiberSectionAttenuation].Clone();
                }
                if ((bool)thCollection[Resource.FiberSectionAttenuation].IsApply.Value)
                {
                    sectionAttenuationThreshold.FailValue.Value = (double)thCollection[Resource.FiberSectionAttenuation].FailValue.Value;
                    sectionAttenuationThreshold.WarningValue.Value = (double)thCollection[Resource.FiberSectionAttenuation].WarningValue.Value;
                }         
            }

            losssignificantDigit = OtdrProperties.LossPrecisionValue;
            sectionPosition = OtdrBaseFileProcessing.TransformValueByMeters(fiberSection.Length, ((IReportSettings)ServiceRepository.ApplicationSetting).DistanceUnit);
            lengthABsignificantDigits = OtdrProperties.DistanceAndLengthPrecisionValue;

            // Attenuation is scaled by 1000, so 0.00035 becomes 0.35.
            attenuation = fiberSection.Attenuation * 1000;
            sectionComments = fiberSection.Comment;
            addedbyUser = fiberSection.Changed;
        }

        /// <summary>
        /// Creates and fills the trace measurement results.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="fiberCharaterizationEventTable">GoogleSpecialFiberCharacterizationReport DataTable.</param>
        /// <param name="uniqueId">Unique ID</param>
        /// <param name="measurementEvent">The measurement event.</param>
        /// <param name="eventId">The event id.</param>
        /// <param name="cumulativeloss">The cumulative loss.</param>
        /// <param name="bidirectionalTraceCollection">The bi-directional event collection.</param>
        /// <param name="counter">Running counter.</param>
        /// <param name="lengthABsignificantDigit">Length AB significant digit</param>
        /// <param name="lengthBAsignificantDigit">Length BA significant digit</param>
        /// <param name="aToBLosssignificantDigit">AtoB loss significant digit</param>
        /// <param name="bToALosssignificantDigit">BtoA loss significant digit</param>
        /// <param name="avgAttsignificantDigit">Average attenuation significant digit</param>
        /// <param name="avgLosssignificantDigit">Average loss significant digit</param>
        private static void FillEventAndSectionInfoBidr(IMeasurement measurement, DataTable fiberCharaterizationEventTable, string uniqueId, Event measurementEvent, ref int eventId, ref double cumulativeloss, EventCollection bidirectionalTraceCollection, ref int counter, ref int lengthABsignificantDigit, ref int lengthBAsignificantDigit, ref int aToBLosssignificantDigit, ref int bToALosssignificantDigit, ref int avgAttsignificantDigit, ref int avgLosssignificantDigit)
        {
            // Turns one bidirectional event into a row. Physical events get an event row and
            // consume an event number; sections get a section row. Both add their rounded loss to
            // the running cumulative value shown on that row. Values start as NaN or Unknown, so
            // anything a helper does not set leaves its cell empty or unknown.
            System.Nullable<double> sectionalAToBLoss = Double.NaN;
            System.Nullable<double> sectionalBToALoss = Double.NaN;
            System.Nullable<double> sectionalAToBLength = Double.NaN;
            System.Nullable<double> sectionalBToALength = Double.NaN;
            System.Nullable<double> sectionAvgLoss = Double.NaN;
            System.Nullable<double> sectionAvgAttenuation = Double.NaN;
            string eventComments = string.Empty;
            string sectionComments = string.Empty;
            string eventtypename = string.Empty;
            string avglossString = string.Empty;
            double? aToBLoss = Double.NaN;
            double? bToALoss = Double.NaN;
            double? aToBPosition = Double.NaN;
            double? bToAPosition = Double.NaN;
            double? eventAvgLoss = Double.NaN;

            Verdict? avgLossVerdict = Verdict.Unknown;
            Verdict? aToBLossverdict = Verdict.Unknown;
            Verdict? bToALossverdict = Verdict.Unknown;
            Verdict? sectionalaToBLossverdict = Verdict.Unknown;
            Verdict? sectionalbToALossverdict = Verdict.Unknown;
            Verdict? avgAttVerdict = Verdict.Unknown;

            OtdrEnums.EventTypeName eventType = OtdrEnums.EventTypeName.Unknown;


            double wavelengthValue = (measurement as IExtendedMeasurement).MeasurementWavelength;
            double bToASpanLength = double.NaN;
            // The B-to-A span length is read from its display text. A failed parse leaves 0, and
            // GetBiDirectionalMeasurementEventData mirrors B-to-A positions against this value.
            double.TryParse(measurement.MeasurementData["Trace B To A Summary"].GroupsList[Otdr.Properties.Resource.Results].Fields["Span length"].DisplayValue, out bToASpanLength);

            if (measurementEvent is BidirectionalPhysicalEvent)
            {
                eventComments = (measurementEvent as BidirectionalPhysicalEvent).Comment;

                GetBiDirectionalMeasurementEventData(ref aToBLoss, ref bToALoss, wavelengthValue, ref aToBLossverdict, ref bToALossverdict, ref avgLossVerdict, ref aToBPosition, ref bToAPosition, ref eventtypename, eventType, ref eventAvgLoss, (BidirectionalPhysicalEvent)measurementEvent, ref eventComments, ref lengthABsignificantDigit, ref lengthBAsignificantDigit, ref aToBLosssignificantDigit, ref bToALosssignificantDigit, ref avgLosssignificantDigit, bToASpanLength, measurement);
                if (!double.IsNaN(eventAvgLoss.Value))
                {
                    // The total adds the loss after Utilities.FormatNumber at loss precision, so
                    // the cumulative column sums the rounded figures rather than the raw ones.
                    cumulativeloss = cumulativeloss + Utilities.FormatNumber(eventAvgLoss.Value, OtdrProperties.LossPrecisionValue);
                }

                DataRow dataRow = FillBiDirectionalMeasurementEventRow(uniqueId, aToBLoss, bToALoss, wavelengthValue, aToBLossverdict, bToALossverdict, avgLossVerdict, aToBPosition, bToAPosition, eventtypename, measurement, (BidirectionalPhysicalEvent)measurementEvent, eventAvgLoss, eventId, cumulativeloss, fiberCharaterizationEventTable, lengthABsignificantDigit, lengthBAsignificantDigit, aToBLosssignificantDigit, bToALosssignificantDigit, avgLosssignificantDigit);
                fiberCharaterizationEventTable.Rows.Add(dataRow);
                // Only physical events advance the number, so section rows neither show a number
                // nor use one up.
                eventId++;
            }

            // This is a separate test rather than an else. An event that is neither kind adds no
            // row but is still counted below.
            if (measurementEvent is BidirectionalFiberSection)
            {
                GetBiDirectionalMeasurementSectionData(ref sectionAvgLoss, ref sectionAvgAttenuation, ref sectionalAToBLoss, ref sectionalBToALoss, wavelengthValue, ref sectionalaToBLossverdict, ref sectionalbToALossverdict, ref avgAttVerdict, ref avgLossVerdict, (BidirectionalFiberSection)measurementEvent, ref sectionalAToBLength, ref sectionalBToALength, ref eventtypename, eventType, ref eventComments, ref lengthABsignificantDigit, ref lengthBAsignificantDigit, ref aToBLosssignificantDigit, ref bToALosssignificantDigit, ref avgAttsignificantDigit, ref avgLosssignificantDigit, measurement);

                if (!double.IsNaN(sectionAvgLoss.Value))
                {
                    cumulativeloss = cumulativeloss + Utilities.FormatNumber(sectionAvgLoss.Value, OtdrProperties.LossPrecisionValue);
                }

                DataRow filledDataRow = FillBiDirectionalMeasurementSectionRow(uniqueId, sectionAvgLoss, sectionAvgAttenuation, sectionalAToBLoss, sectionalBToALoss, wavelengthValue, sectionalaToBLossverdict, sectionalbToALossverdict, avgAttVerdict, avgLossVerdict, fiberCharaterizationEventTable, measurement, sectionalAToBLength, sectionalBToALength, eventtypename, cumulativeloss, measurementEvent, lengthABsignificantDigit, lengthBAsignificantDigit, aToBLosssignificantDigit, bToALosssignificantDigit, avgAttsignificantDigit, avgLosssignificantDigit);
                fiberCharaterizationEventTable.Rows.Add(filledDataRow);
            }

            // Counts every event passed in, whether or not it produced a row.
            counter++;
        }

        /// <summary>
        /// Groups the measurements according to wavelength.
        /// </summary>
        /// <param name="matchMeasurementList">The match measurement list.</param>
        /// <returns> The Dictionary of measurements and corresponding unique IDs.</returns>
        private Dictionary<double, List<IMeasurement>> GroupMeasurementsAccordingToWavelength(List<IMeasurement> matchMeasurementList)
        {
            // Groups measurements by wavelength. Each wavelength goes through its string form and
            // back; with the same culture on both sides this round-trips, and a value that fails
            // to parse leaves its measurement out.
            Dictionary<double, List<IMeasurement>> matchMeasurementsDictionary = new Dictionary<double, List<IMeasurement>>();
            foreach (var measurement in matchMeasurementList)
            {
                double wavelength = double.NaN;

                if (double.TryParse(Convert.ToString((measurement as IExtendedMeasurement).MeasurementWavelength), out wavelength))
                {
                    if (matchMeasurementsDictionary.ContainsKey(wavelength))
                    {
                        matchMeasurementsDictionary[wavelength].Add(measurement);
                    }
                    else
                    {
                        List<IMeasurement> measurmentlist = new List<IMeasurement>();
                        measurmentlist.Add(measurement);
                        matchMeasurementsDictionary.Add(wavelength, measurmentlist);
                    }
                }
            }

            return matchMeasurementsDictionary;
        }

        /// <summary>
        /// Returns the event name.
        /// </summary>
        /// <param name="eventStatus">Event status</param>
        /// <param name="eventType">Event Type</param>
        /// <returns>The Event name</returns>
        private static OtdrEnums.EventTypeName GetEventName(EventStatus eventStatus, EventType eventType)
        {
            // Maps status flags and event type to a report type name. Status flags take precedence
            // in a fixed order: launch level, then coupler port, then splitter, and only then does
            // the event type decide. For example, a Reflection event whose status has both
            // LaunchLevel and Splitter becomes LaunchLevelReflective.
            if ((eventStatus & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
            {
                if (eventType == EventType.Reflection)
                {
                    return OtdrEnums.EventTypeName.LaunchLevelReflective;
                }

                return OtdrEnums.EventTypeName.LaunchLevelNonReflective;
            }

            if ((eventStatus & EventStatus.CouplerPort) == EventStatus.CouplerPort)
            {
                return OtdrEnums.EventTypeName.Coupler;
            }

            if ((eventStatus & EventStatus.Splitter) == EventStatus.Splitter)
            {
                return OtdrEnums.EventTypeName.Splitter;
            }

            switch (eventType)
            {
                case EventType.PositiveSplice:
                    return OtdrEnums.EventTypeName.PositiveFault;

                case EventType.NegativeSplice:
                    return OtdrEnums.EventTypeName.NonReflectiveFault;

                case EventType.Reflection:

                    // Within reflections, PossibleEcho is checked before Echo, so a status
                    // carrying both flags reports PossibleEcho.
                    if ((eventStatus & EventStatus.PossibleEcho) == EventStatus.PossibleEcho)
                    {
                        return OtdrEnums.EventTypeName.PossibleEcho;
                    }

                    if ((eventStatus & EventStatus.Echo) == EventStatus.Echo)
                    {
                        return OtdrEnums.EventTypeName.Echo;
                    }

                    return OtdrEnums.EventTypeName.ReflectiveFault;
                case EventType.EndOfAnalysis:
                    return OtdrEnums.EventTypeName.EndOfAnalysis;

                case EventType.EndOfFiber:
                    return OtdrEnums.EventTypeName.ContinuousFiber;

                default:
                    return OtdrEnums.EventTypeName.Unknown;
            }
        }

        /// <summary>
        /// The dispose implementation.
        /// </summary>
        /// <param name="disposing">
        /// Flag which decides whether to dispose managed objects. 
        /// </param>
        private void Dispose(bool disposing)
        {
            // The cleanup runs once; later calls only set the flag again. The data set passed to
            // the constructor is disposed only when disposing is true. The references are dropped
            // and the file id map cleared in either case.
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.reportDataSet.Dispose();
                }

                this.selectedMeasurements = null;
                this.resourceManager = null;
                this.fileIdList.Clear();
            }

            this.disposed = true;
        }

        /// <summary>
        /// The dispose method.
        /// </summary>
        public void Dispose()
        {
            // The public entry point always requests disposal of the managed data set as well.
            this.Dispose(true);
        }


        /// <summary>
        /// Display names of several event types, resolved once when the type is initialized.
        /// </summary>
        private static readonly string LaunchLevel = OtdrBaseFileProcessing.GetEventNameString(OtdrEnums.EventTypeName.LaunchLevelReflective);

        private static readonly string PossibleEcho = OtdrBaseFileProcessing.GetEventNameString(OtdrEnums.EventTypeName.PossibleEcho);

        private static readonly string Echo = OtdrBaseFileProcessing.GetEventNameString(OtdrEnums.EventTypeName.Echo);

        private static readonly string Reflective = OtdrBaseFileProcessing.GetEventNameString(OtdrEnums.EventTypeName.ReflectiveFault);

    }
}
