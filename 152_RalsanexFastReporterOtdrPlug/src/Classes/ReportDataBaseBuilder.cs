/*
 * Builds the report DataSet for OTDR and bidirectional fiber measurements. BuildDb has two
 * branches. If the duplicate table is requested, it only lists duplicate OTDR measurements.
 * Otherwise it walks an ordered list of OTDR and BDR measurements, hands each one to a per-type
 * fill object, and then adds section lengths, cable, wavelength, bidirectional event-master and
 * statistics rows as the requested table names ask. Id counters, statistics and accumulated
 * strings are static and are reset near the start of a non-duplicate build. Rows carry
 * "OTDR"/"BDR"-prefixed trace ids so later lookups can find them, and the prefixes are stripped
 * only at the end. The static helpers below write into the same shared fields: minimums and
 * maximums start as NaN, sums start at zero, and general-information cells hold distinct values
 * joined by "; ".
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Otdr.Properties;
    using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
    using Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses;
    using Ralsanex.FastReporter.OtdrPlug.Interfaces;
    using static Ralsanex.FastReporter.OtdrPlug.OtdrEnums;
    using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Otdr;
    using static Ralsanex.FastReporter.OtdrPlug.ServiceRepository;

    /// <summary>
    /// The class to fill the ado dataset.
    /// </summary>
    internal class ReportDataBaseBuilder
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets eventManagement.
        /// </summary>
        private MeasurementManagementModel eventManagement = MeasurementManagementModel.CreateInstance();

        /// <summary>
        /// Gets or sets EntireEventTable.
        /// This field will store datatable which is placed in event grid
        /// </summary>
        public static EventTable EntireEventTable = null;
        #endregion

        #region Private Fields
        /// <summary>
        /// Filled by VirtualBiDirListPopulation, replaced on every non-duplicate build and emptied
        /// at the end of BuildDb. AddNormalRowInOtdrEventTable and
        /// AddStaticInfoToOtdrEventMasterTable skip any measurement in this list, so such
        /// measurements get no OtdrEventTable row and no master-table counts.
        /// </summary>
        public static List<IMeasurement> BiDirectionalVirtualMeasurementsWithOtdr = new List<IMeasurement>();

        /// <summary>
        /// Each of these static accumulators holds the distinct values seen so far in a build,
        /// every value followed by "; ". For example, after manufacturers "A" and then "B",
        /// cableMfr is "A; B; " and the row cell shows "A; B".
        /// InitializeStaticStringsRelianceReport empties them, and CheckIfExist decides whether a
        /// value is new.
        /// </summary>
        private static string cableMfr = string.Empty;
        private static string fiberType = string.Empty;
        private static string noOfEvents = string.Empty;
        private static string testDate = string.Empty;
        private static string cableId = string.Empty;
        private static string customer = string.Empty;
        private static string company = string.Empty;
        private static string comment = string.Empty;
        private static string locationA = string.Empty;
        private static string locationB = string.Empty;
        private static string operatorA = string.Empty;
        private static string operatorB = string.Empty;
        private static string unitSrNoA = string.Empty;
        private static string unitSrNoB = string.Empty;
        private static string unitCalibrationDateA = string.Empty;
        private static string unitCalibrationDateB = string.Empty;
        private static string unitModelA = string.Empty;
        private static string unitModelB = string.Empty;
        private static string testTime = string.Empty;
        private static string fileName = string.Empty;
        private static string fiberId = string.Empty;
        /// <summary>
        /// Distinct fiber ids of the current build, compared case-insensitively. Its count is
        /// written to the NumberOfFiber cell each time FillTotalFiberNumberList runs. BuildDb
        /// clears it before the measurement loop.
        /// </summary>
        private static List<string> totalNoofFiber = new List<string>();
        /// <summary>
        /// Maps fiber id to wavelength to hit count. AddStaticInfoToOtdrEventMasterTable counts how
        /// many fiber ids have a given wavelength key and ignores the hit counts. For example,
        /// {"F1":{"1310":2,"1550":1},"F2":{"1310":1}} gives 2 fibers for 1310 and 1 for 1550.
        /// </summary>
        private static Dictionary<string, Dictionary<string, int>> totalNoofFiberForIorTable = new Dictionary<string, Dictionary<string, int>>();
        private static string ior = string.Empty;
        /// <summary>
        /// Used with ToLower on both sides, so fiber ids that differ only in letter case count as
        /// the same fiber.
        /// </summary>
        private static FieldComparer fieldComparer = new FieldComparer();
        #endregion

        #region Public Fields
        /// <summary>
        /// Represent the events list
        /// </summary>
        public static DataTable EventsTable;

        /// <summary>
        /// Represent the sections list
        /// </summary>
        public static DataTable SectionsTable;

        /// <summary>
        /// Gets or sets no of non reflective events.
        /// </summary>
        public static int NoofNonReflectiveEvents = 0;

        /// <summary>
        /// Gets or sets no of events.
        /// </summary>
        public static int NoofEvents = 0;

        /// <summary>
        /// Statistics of span loss, span length and average loss.
        /// </summary>
        public static double MinSpanLoss;
        /// <summary>
        /// The minimum and maximum fields hold NaN as the "no value yet" marker after
        /// InitializeVariablesRelianceReport, and the first finite value replaces it. The Average*
        /// fields are running sums, not averages. FillStasticsOtdrEventMasterTable divides them by
        /// a count only when it writes the statistics rows.
        /// </summary>
        public static double MaxSpanLoss;
        public static double AverageSpanLoss = 0;
        public static double MinSpanLength;
        public static double MaxSpanLength;
        public static double AverageSpanLength = 0;
        public static double MinAverageLoss;
        public static double MaxAverageLoss;
        public static double AverageAverageLoss = 0;
        /// <summary>
        /// Unlike the other minimums, the bidirectional minimum also treats a stored 0 as unset, so
        /// a 0 is overwritten by the next value passed to CalculateStasticsForBiDirAverageLoss.
        /// </summary>
        public static double MinBiDirAverageLoss;
        public static double MaxBiDirAverageLoss;
        /// <summary>
        /// During the bidirectional loop in BuildDb this is the loss sum of one AB_BA row and is
        /// reset for each row. FillEventMasterTableRelianceReport divides it by
        /// NoofNonReflectiveEvents for a Bidir measurement, so it must still hold that row's sum
        /// when that method runs.
        /// </summary>
        public static double AverageBiDirAverageLoss = 0;
        /// <summary>
        /// Sum of the per-row bidirectional averages across all AB_BA rows.
        /// FillStasticsOtdrEventMasterTable divides it by the number of those rows for the
        /// "Average" row.
        /// </summary>
        private static double averageBiDirAverageLoss = 0;

        #endregion

        #region Public Properties
        /// <summary>
        /// This property containes all the virtual bi-directional created from all Measurements containing all traces 
        /// </summary>
        public static List<IMeasurement> VirtualBidirMeasurements { get; set; } = new List<IMeasurement>();

        #endregion

        #region Builds Report Db
        /// <summary>
        /// populate ds dataset of fr
        /// </summary>
        /// <param name="measurements">
        /// The measurement list.
        /// </param>
        /// <param name="ds">
        /// The dataset object.
        /// </param>
        /// <param name="tableList">
        /// The dataset tables.
        /// </param>
        #region BuildDb
        internal void BuildDb(List<IMeasurement> measurements, DataSet ds, List<string> tableList)
        {
            // A duplicate-measurement request is exclusive. Nothing else in the main branch runs,
            // but the cable-report suffixing, list clearing, prefix removal and standard trace
            // steps below still act on the other names in tableList.
            if (tableList.Contains("DuplicateMeasurements"))
            {
                // The service returns the measurements it treats as duplicated.
                // FillOtdrDuplicateMeasurementInfo turns only the OtdrMeasurement instances among
                // them into rows.
                var duplicateMeasurements = ServiceRepository.DuplicateMeasurementFinderService.SearchDuplicatedMeasurements(measurements);
                this.FillOtdrDuplicateMeasurementInfo(ds, duplicateMeasurements);
            }
            else
            {
                // id starts at 10000 and advances once per OTDR or BDR measurement handled in the
                // loop. It is the TraceID that AddStaticInfoToOtdrEventMasterTable looks up in
                // Otdr20EventMasterTable.
                int count = 0;
                int id = 10000;
                var otdrFilled = false;
                var biDirFilled = false;
                List<string> measurementFilenames = new List<string>();
                FillMatchInfo measurementMatchInfo = new FillMatchInfo();
                List<IMeasurement> dummyMeasurementsCreated = new List<IMeasurement>();
                // The trace id counters and the highest event position are static fields of
                // FillOtdrEventSectionTable. They are reset here so every build numbers its traces
                // from 10000 again instead of continuing from the previous build.
                FillOtdrEventSectionTable.OtdrIdGlobal = 10000;
                FillOtdrEventSectionTable.BidirIdGlobal = 10000;
                FillOtdrEventSectionTable.HighestEventPosition = 0;

                // Passed to VirtualBiDirListPopulation as finalMeasurements, which appends the
                // fiber-sorted OTDR and BDR measurements to it. The list is replaced below when
                // neither the cable report list nor the event table is requested.
                List<IMeasurement> orderedMeasurementList = new List<IMeasurement>();
                ////call the bidir creation class and make the list of the measurements
                Dictionary<MeasurementInfo, List<MeasurementInfo>> measureOrderByDirection = new Dictionary<MeasurementInfo, List<MeasurementInfo>>();
                BidirCreationService.MatchMeasurementsByDirection(measurements, measureOrderByDirection);

                //if report is for mnl, then check this condition and avoid using handle and measurement referrence window
                if (ServiceRepository.HaViewControllerService.IsVirtualFilesReport)
                {
                    // A virtual-files report builds the event table from the measurements passed
                    // in. Any other report builds it from the measurements selected in the
                    // measurement window, so the event and section tables can cover a different
                    // set than the measurements parameter.
                    EntireEventTable = new EventTable(measurements, true);
                }
                else
                {
                    EntireEventTable = new EventTable(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, true);
                }

                //// select all unique files Populate event datatable
                EventsTable = EntireEventTable.DtEvents;

                //// Populate Sections datatable
                SectionsTable = EntireEventTable.DtSections;

                //// Assigning the precision values
                this.AssignAndFillPrecisionVariables(ds);
                ////creating bi-dir

                this.VirtualBiDirListPopulation(measurements, dummyMeasurementsCreated, orderedMeasurementList);

                //// populate location table
                if (tableList.Contains("LocationTable") && tableList.Contains("OTDR20EventGeneralInformation"))
                {
                    // The general-information helpers write into the first row of
                    // OTDR20EventGeneralInformation. That row has to exist before the loop, or
                    // GetGeneralInfoForRelianceReport finds no row and writes nothing.
                    CreateRowInLocationTable(ds);
                }

                // Holds the last row added to OtdrEventTable. After
                // CreateStatisticalRowsInOtdrEventTable it is the "Average" row.
                // AddNormalRowInOtdrEventTable hands it back unchanged for a measurement it skips.
                var rowOtdrEvent = (DataRow)null;
                if (tableList.Contains("OtdrEventTable"))
                {
                    //create the 3 rows presented along with min, max and average start
                    rowOtdrEvent = CreateStatisticalRowsInOtdrEventTable(ds);
                }

                // The statistics and string accumulators are static and keep the values of the
                // previous build. They are reset before the loop so minimums and maximums start at
                // NaN, sums start at zero, and every general-information cell starts from an empty
                // list.
                InitializeVariablesRelianceReport();
                InitializeStaticStringsRelianceReport();

                /*Selecting the measurement and event set, if the type is not blank*/
                SetSelectedTypeAndEventTable(orderedMeasurementList);

                //// added for reliance report to find no of fibers in the dataset
                totalNoofFiber.Clear();
                // Both fiber collections are refilled while the general-information helpers run
                // for each measurement, and AddStaticInfoToOtdrEventMasterTable reads them right
                // after each fill.
                totalNoofFiberForIorTable.Clear();

                //// sorting will be done only in cable report, so using VirtualSortedMeasurements when report is cable report
                if (!tableList.Contains("CableReportFiberIDList") && !tableList.Contains("OtdrEventTable"))
                {
                    // Without the cable report list or the event table, the fiber-sorted order is
                    // dropped. The input order is used instead, followed by each virtual
                    // bidirectional measurement not already present. For example, measurements
                    // [M1, M2] with virtual list [V1] give [M1, M2, V1].
                    orderedMeasurementList = new List<IMeasurement>(measurements);

                    if (VirtualBidirMeasurements.Count > 0)
                    {
                        foreach (IMeasurement bidir in VirtualBidirMeasurements)
                        {
                            if (!orderedMeasurementList.Contains(bidir))
                            {
                                orderedMeasurementList.Add(bidir);
                            }
                        }
                    }
                }

                // Only the "BDR" and "OTDR" types are handled. Any other measurement is skipped
                // entirely: it consumes no id, adds no rows and is not counted.
                foreach (IMeasurement currentSortedMeasurement in orderedMeasurementList)
                {
                    if (currentSortedMeasurement.MeasurementType == "BDR" || currentSortedMeasurement.MeasurementType == "OTDR")
                    {
                        // These per-measurement event counters are reset before the fill objects
                        // run. AddStaticInfoToOtdrEventMasterTable reads the count left by this
                        // measurement's fill.
                        NoofNonReflectiveEvents = 0;
                        NoofEvents = 0;
                        DataRow[] drReliance = null;

                        // OTDR rows take their number from OtdrIdGlobal and BDR rows from
                        // BidirIdGlobal, both static on FillOtdrEventSectionTable. The TraceID
                        // becomes "OTDR"+n or "BDR"+n until the prefix removal at the end of
                        // BuildDb.
                        if (tableList.Contains("OtdrEventTable"))
                        {
                            //// adding normal row in otdreventtable start
                            if (currentSortedMeasurement.MeasurementType == "OTDR")
                            {
                                rowOtdrEvent = AddNormalRowInOtdrEventTable(ds, FillOtdrEventSectionTable.OtdrIdGlobal, rowOtdrEvent, currentSortedMeasurement);
                            }
                            else if (currentSortedMeasurement.MeasurementType == "BDR")
                            {
                                rowOtdrEvent = AddNormalRowInOtdrEventTable(ds, FillOtdrEventSectionTable.BidirIdGlobal, rowOtdrEvent, currentSortedMeasurement);
                            }
                        }

                        //// adding normal row in otdreventtable end
                        if (currentSortedMeasurement.MeasurementType == "OTDR")
                        {
                            // A new fill object per measurement writes that measurement's rows
                            // into ds. It receives the global OTDR counter and the local id, so
                            // the master row it writes can be found by id afterwards.
                            FillOtdrDataset fillOtdrDataset = new FillOtdrDataset();
                            fillOtdrDataset.FillOtdrReportInformation(ds, currentSortedMeasurement, FillOtdrEventSectionTable.OtdrIdGlobal, id, tableList);
                            otdrFilled = true;
                        }
                        else if (currentSortedMeasurement.MeasurementType == "BDR")
                        {
                            //// this class is used to call the OTDR only function for bidir
                            FillBiDirectionalDataset fillOtdrDataset = new FillBiDirectionalDataset();
                            // Bidirectional measurements use their own filler and the separate
                            // BidirIdGlobal counter, so OTDR and BDR traces number independently
                            // from 10000.
                            fillOtdrDataset.FillBiDirReportInformation(ds, currentSortedMeasurement, FillOtdrEventSectionTable.BidirIdGlobal, id, tableList);
                            biDirFilled = true;
                        }

                        // The static info updates both the master table and the IOR table, so it
                        // runs only when both are requested and only after the fill object has
                        // written this measurement's master row.
                        if (tableList.Contains("Otdr20EventMasterTable") && tableList.Contains("OTDRIORTable"))
                        {
                            AddStaticInfoToOtdrEventMasterTable(ds, id, currentSortedMeasurement, drReliance);
                        }

                        // Incremented after the fill and the static-info step, so the first
                        // handled measurement uses 10000, the second 10001, and so on.
                        id++;
                        count++;

                        if (!measurementFilenames.Contains(currentSortedMeasurement.TestFile.FileName))
                        {
                            measurementFilenames.Add(currentSortedMeasurement.TestFile.FileName);
                        }
                    }
                }

                // Built only from EventsTable after the loop, so its content depends on the event
                // table chosen at the start and not on the ordered list.
                if (tableList.Contains("SectionLength4C"))
                {
                    FillSectionLength4CTable(ds);
                }

                if (tableList.Contains("CableReportFiberIDList"))
                {
                    // The FillCableReportInfo constructor writes the cable report tables into ds
                    // from the ordered list and the whole event table. The object itself is not
                    // kept.
                    new FillCableReportInfo(ds, orderedMeasurementList, EntireEventTable);
                }

                if (otdrFilled)
                {
                    otdrFilled = false;
                }
                else if (biDirFilled == true)
                {
                    biDirFilled = false;
                }

                if (tableList.Contains("WavelengthList"))
                {
                    // WavelengthInMatch is static on FillMatchInfo. It is cleared right after its
                    // rows are written so the next build does not start with this build's
                    // wavelengths.
                    measurementMatchInfo.FillWavelengthInMatch(ds);
                    if (FillMatchInfo.WavelengthInMatch != null)
                    {
                        FillMatchInfo.WavelengthInMatch.Clear();
                    }
                }

                if (tableList.Contains("Otdr20EventMasterTable"))
                {
                    // Picks the event-table rows whose direction column holds the integer value of
                    // AB_BA, written as a quoted string in the filter. Each picked row carries its
                    // measurement object in the "Measurement_Object" column.
                    DataRow[] rows = EntireEventTable.Select("[" + Resource.EventTable_DirectionColumn + "]='" + (int)MeasurementDirection.AB_BA + "'");
                    if (rows.Length > 0)
                    {
                        foreach (DataRow row in rows)
                        {
                            // The sum and count are reset per row, so each bidirectional average
                            // covers only the events of that row's trace.
                            AverageBiDirAverageLoss = 0;
                            NoofNonReflectiveEvents = 0;
                            var measurementObject = (IMeasurement)row["Measurement_Object"];
                            string currentTraceId = string.Empty;

                            // Looks for BidirTrace rows with the same full file path and
                            // wavelength. Only the first match is used below, and a row with no
                            // match contributes nothing to the bidirectional sums.
                            var rowsHavingSameFileNameAndWavelength = this.GetRowsHavingSameFileNameAndWavelength(ds, measurementObject);
                            if (rowsHavingSameFileNameAndWavelength.Length > 0)
                            {
                                // Strips the prefix from the bidirectional trace id, for example
                                // "BDR10004" to "10004", so it can be parsed as a number below.
                                var currentBidirTraceId = rowsHavingSameFileNameAndWavelength[0]["BIDIRTraceID"].ToString().Replace("BDR", "");

                                // The lookup uses the still-prefixed id, for example "BDR10004".
                                // This whole block must run before the prefix removal further
                                // down, or no OtdrEventTable row would match.
                                var currentBidirOtdrRecords = ds.Tables["OtdrEventTable"].Select("TraceID='" + rowsHavingSameFileNameAndWavelength[0]["BIDIRTraceID"] + "'");
                                if (currentBidirOtdrRecords.Length > 0)
                                {
                                    currentTraceId = currentBidirOtdrRecords[0]["TraceID"].ToString();
                                    // Worked through: "10004" parses to 10004, and adding 2 gives
                                    // "BDR10006". Convert.ToInt32 throws a FormatException if the
                                    // part after "BDR" is not numeric.
                                    int towardTraceId = System.Convert.ToInt32(currentBidirTraceId) + 2;
                                    currentBidirTraceId = "BDR" + towardTraceId.ToString();

                                    // The single-trace events of this trace are keyed by OTDRID
                                    // equal to the trace id found above, which still carries its
                                    // prefix at this point.
                                    var eventOrdersCollection = ds.Tables["OtdrSingleTraceEvent"].Select("OTDRID='" + currentTraceId + "'");
                                    if (eventOrdersCollection.Length > 0)
                                    {
                                        foreach (var record in eventOrdersCollection)
                                        {
                                            // These are the names GetEventNameString returns for
                                            // PositiveFault and NonReflectiveFault. Only events of
                                            // those types that have a loss value count toward the
                                            // bidirectional average.
                                            if (record["Type"].ToString() == "Positive" || record["Type"].ToString() == "Non-Reflective")
                                            {
                                                if (record["Loss"] != DBNull.Value)
                                                {
                                                    AverageBiDirAverageLoss = AverageBiDirAverageLoss + System.Convert.ToDouble(record["Loss"]);
                                                    NoofNonReflectiveEvents++;
                                                }
                                            }
                                        }

                                        // Example: losses 0.1 and 0.3 give a sum of 0.4 and a
                                        // count of 2, so 0.2 is passed on and compared with the
                                        // current bidirectional minimum and maximum.
                                        CalculateStasticsForBiDirAverageLoss(System.Convert.ToDouble(AverageBiDirAverageLoss / NoofNonReflectiveEvents));
                                    }

                                    /*Filling Bidirectional event table*/
                                    if (rowsHavingSameFileNameAndWavelength.Length > 0)
                                    {
                                        // Must follow the summing loop, because
                                        // FillEventMasterTableRelianceReport reads
                                        // AverageBiDirAverageLoss and NoofNonReflectiveEvents for
                                        // this row when the measurement is Bidir.
                                        FillEventMasterTableRelianceReport(ds, currentTraceId, measurementObject);
                                    }

                                    // Adds this row's average to the cross-row sum. For example,
                                    // row averages 0.2 and 0.4 over two AB_BA rows give 0.3 in the
                                    // "Average" statistics row.
                                    averageBiDirAverageLoss = averageBiDirAverageLoss + (AverageBiDirAverageLoss / NoofNonReflectiveEvents);
                                }
                            }
                        }
                    }

                    // The statistics rows are appended after all trace rows. The count passed is
                    // every AB_BA row selected above, including rows that found no matching
                    // BidirTrace row.
                    if (tableList.Contains("Otdr20EventMasterTable"))
                    {
                        //// filling Min max average and bidir average into Otdr20EventMasterTable
                        FillStasticsOtdrEventMasterTable(ds, orderedMeasurementList, rowOtdrEvent, rows.Length);
                    }
                }
            }

            // For the cable report, each event and section row's OTDRID gets "_" and its
            // ThresholdStatus appended, for example "OTDR10000" with status s becomes
            // "OTDR10000_s". This runs before the prefix removal, which then leaves "10000_s".
            if (tableList.Contains("CableReportFiberIDList"))
            {
                foreach (DataRow r in ds.Tables["OtdrSingleTraceEvent"].Rows)
                {
                    r["OTDRID"] = r["OTDRID"].ToString() + "_" + r["ThresholdStatus"].ToString();
                }
                foreach (DataRow r in ds.Tables["OtdrSingleTraceSectionEvent"].Rows)
                {
                    r["OTDRID"] = r["OTDRID"].ToString() + "_" + r["ThresholdStatus"].ToString();
                }
            }

            // Both virtual lists are emptied at the end of every build, including the duplicate
            // branch. Helpers that read them outside BuildDb, such as
            // CheckIfVirtualListContainsMeasurement, therefore see empty lists.
            BiDirectionalVirtualMeasurementsWithOtdr.Clear();
            VirtualBidirMeasurements.Clear();

            //delete id ranges forbidirecttion start
            if (tableList.Contains("CableReportFiberIDList") || tableList.Contains("OtdrEventTable"))
            {
                // Only the requested table names are processed, and each table named below must
                // exist in ds, because the DataSet indexer yields null for an unknown name.
                foreach (var table in tableList)
                {
                    if (table == "OtdrSingleTraceEvent")
                    {
                        this.DeleteIdPrefixForEachRow(ds.Tables[table], "OTDRID");
                    }
                    else if (table == "OtdrSingleTraceSectionEvent")
                    {
                        this.DeleteIdPrefixForEachRow(ds.Tables[table], "OTDRID");
                    }
                    else if (table == "CableReportFiberIDList")
                    {
                        this.DeleteIdPrefixForEachRow(ds.Tables[table], "SortedOTDRID");
                    }
                    else if (table == "OtdrSingleTrace")
                    {
                        this.DeleteIdPrefixForEachRow(ds.Tables[table], "OTDRID");
                    }
                    else if (table== "Otdr20EventMasterTable")
                    {
                        // After the prefixes are removed, master TraceIDs such as "10003" sit next
                        // to the "Min", "Max" and "Average" rows and are sorted as text.
                        this.DeleteIdPrefixForEachRow(ds.Tables[table], "TraceID");

                        // The sort runs on a copy, because clearing the original table would
                        // detach the very rows being reimported. ImportRow then copies each sorted
                        // row back into the emptied table.
                        var sortedRows = ds.Tables[table].Copy().Select(string.Empty, "TraceID");
                        ds.Tables[table].Rows.Clear();
                        foreach (var dataRow in sortedRows)
                        {
                            ds.Tables[table].ImportRow(dataRow);
                        }
                    }
                    else if (table == "OtdrEventTable")
                    {
                        // Trace rows become plain numbers, for example "OTDR10000" becomes
                        // "10000". The "Min", "Max" and "Average" rows contain neither prefix and
                        // stay as they are.
                        this.DeleteIdPrefixForEachRow(ds.Tables[table], "TraceID");
                    }
                }
            }

            //delete id ranges forbidirecttion end

            //Method to fill build standard trace
            if (tableList.Contains("OLMReportStandardTrace"))
            {
                // The standard trace is built from the measurements as passed in, not from the
                // ordered or virtual lists.
                var fillStandardTrace = new FillOtdrOlmDataset(ds);
                fillStandardTrace.FillStandardTraceInformation(measurements, tableList);
            }
        }
        #endregion

        /// <summary>
        /// Gets the bidirectional trace rows having the same file path and wavelength as the measurement.
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        /// <param name="currentSortedMeasurement">
        /// The current sorted measurement.
        /// </param>
        /// <returns>
        /// The matching rows.
        /// </returns>
        #region GetRowsHavingSameFileNameAndWavelength 
        private DataRow[] GetRowsHavingSameFileNameAndWavelength(DataSet ds, IMeasurement currentSortedMeasurement)
        {
            List<DataRow> resultingDataRows = new List<DataRow>();
            foreach (DataRow drBidir in ds.Tables["BidirTrace"].Rows)
            {
                // The FilePath cell must equal the full path of the measurement file exactly, as
                // an ordinal, case-sensitive string. A relative file name is resolved against the
                // current directory.
                if (drBidir["FilePath"].ToString() == Path.GetFullPath(currentSortedMeasurement.TestFile.FileName))
                {
                    if (drBidir["Wavelength"].ToString() == ((IExtendedMeasurement)currentSortedMeasurement).MeasurementWavelength.ToString())
                    {
                        resultingDataRows.Add(drBidir);
                    }
                }
            }

            // Returns an empty array when no bidirectional trace row matches, which the caller
            // treats as "skip this row".
            return resultingDataRows.ToArray();
        }
        #endregion

        #region DeleteIdPrefixForEachRow 

        /// <summary>
        /// Removes every occurrence of "OTDR" from the id, or failing that every "BDR", so
        /// "OTDR10003" becomes "10003". Ids with neither prefix, such as "Min", are left alone.
        /// </summary>
        private void DeleteIdPrefixForEachRow(DataTable dataTable, string columnName)
        {
            foreach (DataRow row in dataTable.Rows)
            {
                // The string check skips DBNull and non-text cells, so empty ids and numeric
                // columns pass through untouched.
                if (row[columnName] is string)
                {
                    var id = row[columnName] as string;

                    if (!string.IsNullOrEmpty(id))
                    {
                        if (id.Contains("OTDR"))
                        {
                            row[columnName] = id.Replace("OTDR", "");
                        }
                        else if (id.Contains("BDR"))
                        {
                            row[columnName] = id.Replace("BDR", "");
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Takes the event table of the event grid, or creates a new one when the grid has none or an empty one.
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        #region CreateEventTableIfNull
        private void CreateEventTableIfNull(List<IMeasurement> measurements)
        {
            // The grid's data source is cast directly to EventTable. When the grid has no table,
            // or an empty one, a new table is built from the measurements given.
            var gridEventTable = (EventTable)EventGrid.CreateInstance().DataSource;
            if (gridEventTable == null)
            {
                EntireEventTable = new EventTable(measurements, true);
                EventsTable = EntireEventTable.DtEvents;
                SectionsTable = EntireEventTable.DtSections;
            }
            else if (gridEventTable.Rows.Count == 0)
            {
                EntireEventTable = new EventTable(measurements, true);
                EventsTable = EntireEventTable.DtEvents;
                SectionsTable = EntireEventTable.DtSections;
            }
            else
            {
                // When the grid table has rows it is reused as it is, and EventsTable and
                // SectionsTable keep whatever they held before.
                EntireEventTable = gridEventTable;
            }
        }
        #endregion

        /// <summary>
        /// Fills the section lengths between the distinct event positions.
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        #region FillSectionLength4CTable
        private static void FillSectionLength4CTable(DataSet ds)
        {
            // Events are sorted by EventPosition, and only the first row of each position is kept.
            // The (int) unboxing requires that column to hold Int32 values.
            DataRow[] sortedEvents = EventsTable.Select(string.Empty, "EventPosition");
            List<DataRow> distinctEvents = new List<DataRow>();
            List<int> eventPositions = new List<int>();
            if (sortedEvents.Length > 0)
            {
                foreach (DataRow eventRow in sortedEvents)
                {
                    // Duplicate positions are removed by a linear search, so several events at one
                    // position yield a single section boundary.
                    if (!eventPositions.Contains((int)eventRow["EventPosition"]))
                    {
                        eventPositions.Add((int)eventRow["EventPosition"]);
                        distinctEvents.Add(eventRow);
                    }
                }

                // n distinct positions give n-1 sections. An empty table or one with a single
                // position adds no rows.
                for (int index = 1; index < distinctEvents.Count; index++)
                {
                    DataRow rowSection = ds.Tables["SectionLength4C"].NewRow();
                    rowSection["IndexID"] = distinctEvents[index - 1]["EventPosition"].ToString();
                    // Example: distinct rows at EventPosition 0, 1 and 2, whose Resource.Position
                    // columns hold 0, 1.5 and 4.0, give sections "0" of length 1.5 and "1" of
                    // length 2.5. IndexID is the earlier event's position.
                    rowSection["SectionLength"] = System.Convert.ToDouble(distinctEvents[index][Resource.Position]) - System.Convert.ToDouble(distinctEvents[index - 1][Resource.Position]);
                    ds.Tables["SectionLength4C"].Rows.Add(rowSection);
                }
            }
        }
        #endregion

        /// <summary>
        /// Adds the number of non reflective events and the number of fibers to the event master table and the IOR table.
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        /// <param name="otdrId">
        /// The otdr id.
        /// </param>
        /// <param name="measurement">
        /// The measurement.
        /// </param>
        /// <param name="drReliance">
        /// The dr reliance.
        /// </param>
        #region AddStaticInfoToOtdrEventMasterTable
        private void AddStaticInfoToOtdrEventMasterTable(DataSet ds, int otdrId, IMeasurement measurement, DataRow[] drReliance)
        {
            // Virtual measurements built with an OTDR reader object are skipped, so they change no
            // counts in either table.
            if (!BiDirectionalVirtualMeasurementsWithOtdr.Contains(measurement))
            {
                // Finds the master row by the plain numeric id. AcceptChanges marks the edited row
                // unchanged for the DataSet's change tracking.
                drReliance = ds.Tables["Otdr20EventMasterTable"].Select("TraceID='" + otdrId.ToString() + "'");
                if (drReliance.Length > 0)
                {
                    drReliance[0]["NoofNonReflectiveevents"] = NoofNonReflectiveEvents;
                    drReliance[0].AcceptChanges();
                }

                // The IOR row is updated only when the Summary test-parameter group has a
                // Wavelength field.
                if (measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Wavelength"] != null)
                {
                    // There is one IOR row per wavelength. If none exists yet, neither the event
                    // count nor the fiber count is written here.
                    drReliance = ds.Tables["OTDRIORTable"].Select("Wavelength='" + ((IExtendedMeasurement)measurement).MeasurementWavelength.ToString() + "'");
                    if (drReliance.Length > 0)
                    {
                        // For AB, AB_BA, or BA when only BA traces are selected, the cell keeps
                        // the largest count seen. For example, stored 3 and current 5 give 5,
                        // stored 6 stays 6, and an empty cell takes the current value. Any other
                        // direction sets it to 0.
                        if (measurement.Direction == MeasurementDirection.AB || measurement.Direction == MeasurementDirection.AB_BA || (measurement.Direction == MeasurementDirection.BA && EntireEventTable.IsOnlyBaTraceSelected))
                        {
                            if (drReliance[0]["NoofNonReflectiveevents"].ToString() != string.Empty)
                            {
                                if (System.Convert.ToInt32(drReliance[0]["NoofNonReflectiveevents"]) < NoofNonReflectiveEvents)
                                {
                                    drReliance[0]["NoofNonReflectiveevents"] = NoofNonReflectiveEvents;
                                }
                            }
                            else
                            {
                                drReliance[0]["NoofNonReflectiveevents"] = NoofNonReflectiveEvents;
                            }
                        }
                        else
                        {
                            drReliance[0]["NoofNonReflectiveevents"] = 0;
                        }

                        // Counts the fiber ids that have this wavelength key in the IOR fiber map,
                        // so repeated hits of the same fiber at one wavelength count once.
                        int numberOfFibers = 0;
                        foreach (Dictionary<string, int> wavelengthAndCount in totalNoofFiberForIorTable.Values)
                        {
                            foreach (string wavelength in wavelengthAndCount.Keys)
                            {
                                if (wavelength == ((IExtendedMeasurement)measurement).MeasurementWavelength.ToString())
                                {
                                    numberOfFibers++;
                                }
                            }
                        }

                        drReliance[0]["Numberoffibers"] = numberOfFibers;
                        drReliance[0].AcceptChanges();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Adds the row of the measurement to the otdr event table.
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        /// <param name="otdrId">
        /// The otdr id.
        /// </param>
        /// <param name="rowOtdrEvent">
        /// The row otdr event.
        /// </param>
        /// <param name="measurement">
        /// The measurement.
        /// </param>
        /// <returns>
        /// The added row, or the given row when none is added.
        /// </returns>
        #region AddNormalRowInOtdrEventTable
        private static DataRow AddNormalRowInOtdrEventTable(DataSet ds, int otdrId, DataRow rowOtdrEvent, IMeasurement measurement)
        {
            // Virtual OTDR-with-bidirectional measurements get no row, and the caller's current
            // row is returned unchanged.
            if (!BiDirectionalVirtualMeasurementsWithOtdr.Contains(measurement))
            {
                rowOtdrEvent = ds.Tables["OtdrEventTable"].NewRow();
                if (measurement.MeasurementType == "OTDR")
                {
                    rowOtdrEvent["TraceID"] = "OTDR" + otdrId.ToString();
                }
                else if (measurement.MeasurementType == "BDR")
                {
                    rowOtdrEvent["TraceID"] = "BDR" + otdrId.ToString();
                    // Records the last bidirectional id in a static of FillOtdrEventSectionTable,
                    // so later BDR rows overwrite earlier values.
                    FillOtdrEventSectionTable.BidirIdForRelianceReport = otdrId;
                }

                ds.Tables["OtdrEventTable"].Rows.Add(rowOtdrEvent);
            }

            // Returns the new row, or the row passed in when the measurement was skipped.
            return rowOtdrEvent;
        }
        #endregion

        /// <summary>
        /// Takes the events and sections of the event table when a type other than OTDR and BDR is selected.
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        #region SetSelectedTypeAndEventTable
        private static void SetSelectedTypeAndEventTable(List<IMeasurement> measurements)
        {
            // Leading and trailing spaces are trimmed, and every "BDR" and "OTDR" is removed. For
            // example, "OTDR,BDR" becomes "," and then "", so nothing is reassigned.
            string selectedType = ServiceRepository.FilesWindowServices.SelectedType.ToString().Trim(' ');
            if (selectedType.Contains("BDR"))
            {
                selectedType = selectedType.Replace("BDR", "");
            }

            if (selectedType.Contains("OTDR"))
            {
                selectedType = selectedType.Replace("OTDR", "");
            }

            selectedType = selectedType.Trim(',');
            // The " " check covers inner spaces. "OTDR, BDR" becomes ", ", and trimming commas
            // leaves " ", which also counts as empty. Only a remaining type name such as "XYZ"
            // leads to the reassignment.
            if (selectedType != string.Empty && selectedType != " ")
            {
                EventsTable = EntireEventTable.DtEvents;
                SectionsTable = EntireEventTable.DtSections;
            }
        }
        #endregion

        /// <summary>
        /// Adds the min, max and average rows to the otdr event table.
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        /// <returns>
        /// The average row.
        /// </returns>
        #region CreateStatisticalRowsInOtdrEventTable
        private static DataRow CreateStatisticalRowsInOtdrEventTable(DataSet ds)
        {
            // Three placeholder rows, "Min", "Max" and "Average", head OtdrEventTable. The
            // "Average" row is returned as the starting current row.
            DataRow rowOtdrEvent = ds.Tables["OtdrEventTable"].NewRow();
            rowOtdrEvent["TraceID"] = "Min";
            ds.Tables["OtdrEventTable"].Rows.Add(rowOtdrEvent);

            rowOtdrEvent = ds.Tables["OtdrEventTable"].NewRow();
            rowOtdrEvent["TraceID"] = "Max";
            ds.Tables["OtdrEventTable"].Rows.Add(rowOtdrEvent);

            rowOtdrEvent = ds.Tables["OtdrEventTable"].NewRow();
            rowOtdrEvent["TraceID"] = "Average";
            ds.Tables["OtdrEventTable"].Rows.Add(rowOtdrEvent);
            return rowOtdrEvent;
        }
        #endregion

        /// <summary>
        /// Adds an empty location row and an empty general information row.
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        #region CreateRowInLocationTable
        private static void CreateRowInLocationTable(DataSet ds)
        {
            // One blank location row, plus a general-information row whose CableID starts as an
            // empty string rather than DBNull.
            DataRow rowLocation = ds.Tables["LocationTable"].NewRow();
            ds.Tables["LocationTable"].Rows.Add(rowLocation);

            rowLocation = ds.Tables["OTDR20EventGeneralInformation"].NewRow();
            rowLocation["CableID"] = string.Empty;
            ds.Tables["OTDR20EventGeneralInformation"].Rows.Add(rowLocation);
        }
        #endregion

        /// <summary>
        /// Creates the virtual bidirectional measurements and fills the final list with the OTDR and bidirectional
        /// measurements sorted by fiber id, the reference measurement first.
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        /// <param name="selectedOtdrMeasurements">
        /// The selected Otdr Measurements.
        /// </param>
        /// <param name="finalMeasurements">
        /// The final measurements.
        /// </param>
        #region VirtualBiDirListPopulation 
        private void VirtualBiDirListPopulation(List<IMeasurement> measurements, List<IMeasurement> selectedOtdrMeasurements, List<IMeasurement> finalMeasurements)
        {
            // Both virtual lists are rebuilt from scratch on each call, replacing whatever an
            // earlier build left in these static fields.
            BiDirectionalVirtualMeasurementsWithOtdr = BidirCreationService.CreateOtdrMeasurementsFormingVirtualBiDir(measurements); ////This will create bi-dir measurments for BDR containing OTDR readerobject
            VirtualBidirMeasurements = BidirCreationService.CreateBiDirectionalMeasurements(measurements); ////This will create bi-dir virtual measurement containing both traces B to A and A to B in Manual method assuming system pairs all combination of measuremnt in one file

            List<IMeasurement> orderedmeasurementlist = new List<IMeasurement>();
            // Collects OTDR and BDR measurements once each. Contains uses the measurement's
            // equality, so the same object listed twice is kept once.
            foreach (IMeasurement measurement in measurements)
            {
                if (measurement.MeasurementType == "OTDR" || measurement.MeasurementType == "BDR")
                {
                    if (!orderedmeasurementlist.Contains(measurement))
                    {
                        orderedmeasurementlist.Add(measurement);
                    }
                }
            }

            // The static matcher returns the direction-matched list, or null. With null,
            // finalMeasurements receives nothing and the main loop handles no measurement unless
            // BuildDb replaces the list.
            var sortedMeasurementList = CreateBidirectionalMeasurements.MatchMeasurementsByDirection(orderedmeasurementlist);
            List<IMeasurement> tempSortedMeasurements = null;
            if (sortedMeasurementList != null)
            {
                // Sorts in place by fiber id. List.Sort is not stable, so measurements with equal
                // keys may change their relative order.
                sortedMeasurementList.Sort(new MeasurementSortByFiberId());
                tempSortedMeasurements = new List<IMeasurement>(sortedMeasurementList);
                if (tempSortedMeasurements != null && ServiceRepository.FilesWindowServices.RefrenceFile != null)
                {
                    foreach (IMeasurement measurement in tempSortedMeasurements)
                    {
                        // The reference measurement is the one whose file matches the files window
                        // reference file, and whose file name and measurement id match the event
                        // management reference measurement. It is moved to the front of the list.
                        if (measurement.TestFile.FileName == ServiceRepository.FilesWindowServices.RefrenceFile.FileName && this.eventManagement.ReferenceMeasurement != null &&
                        measurement.TestFile.FileName.ToString() == this.eventManagement.ReferenceMeasurement.TestFile.FileName.ToString() && measurement.MeasurementWindowInfo.MeasurementId.Value.ToString() == this.eventManagement.ReferenceMeasurement.MeasurementWindowInfo.MeasurementId.Value.ToString())
                        {
                            // The loop breaks right after changing the list, because continuing to
                            // enumerate a modified List would throw InvalidOperationException.
                            tempSortedMeasurements.Remove(measurement);
                            tempSortedMeasurements.Insert(0, measurement);
                            break;
                        }
                    }
                }
            }

            if (finalMeasurements != null)
            {
                if (tempSortedMeasurements != null)
                {
                    // Appends to the caller's list, so the caller must pass an empty list to get
                    // only this build's order.
                    finalMeasurements.AddRange(tempSortedMeasurements);
                }
            }
        }

        /// <summary>
        /// Adds the precision values row when the precision table is empty.
        /// </summary>
        /// <param name="ds">
        /// The dataset.
        /// </param>
        #endregion
        #region AssignAndFillPrecisionVariables

        private void AssignAndFillPrecisionVariables(DataSet ds)
        {
            OtdrProperties mnmOtdrProperties = null;
            if (mnmOtdrProperties == null)
            {
                mnmOtdrProperties = OtdrProperties.CreateInstance();
            }

            // Writes the precision row only into an empty table, so building into the same DataSet
            // twice does not add a second row.
            if (ds.Tables["OTDRPrecisionValues"].Rows.Count == 0)
            {
                DataRow rowPrecisionValues = ds.Tables["OTDRPrecisionValues"].NewRow();
                rowPrecisionValues["LossPrecision"] = mnmOtdrProperties.LossPrecisionValue;
                rowPrecisionValues["AttenuationPrecision"] = mnmOtdrProperties.AttenuationPrecisionValue;
                rowPrecisionValues["ReflectionPrecision"] = mnmOtdrProperties.ReflectancePrecisionValue;
                rowPrecisionValues["ORLPrecision"] = mnmOtdrProperties.OrlPrecisionValue;
                rowPrecisionValues["PositionPrecision"] = mnmOtdrProperties.DistanceAndLengthPrecisionValue;
                ds.Tables["OTDRPrecisionValues"].Rows.Add(rowPrecisionValues);
            }
        }

        /// <summary>
        /// Adds the min, max and average rows to the event master table.
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        /// <param name="finalMeasurements">
        /// The final measurements.
        /// </param>
        /// <param name="rowOtdrEvent">
        /// The row otdr event.
        /// </param>
        /// <param name="countOfMeasurements">
        /// The count of measurements.
        /// </param>
        #endregion
        #region FillStasticsOtdrEventMasterTable 

        private static void FillStasticsOtdrEventMasterTable(DataSet ds, List<IMeasurement> finalMeasurements, DataRow rowOtdrEvent, int countOfMeasurements)
        {
            // "Min" row. A NaN span loss or average loss leaves the cell unset, while SpanLength
            // is written even when it is still NaN. Both status columns get the fixed value "3".
            rowOtdrEvent = ds.Tables["Otdr20EventMasterTable"].NewRow();
            rowOtdrEvent["TraceID"] = "Min";//// for min 
            rowOtdrEvent["FiberNumber"] = "Min.";
            if (!double.IsNaN(MinSpanLoss))
            {
                rowOtdrEvent["SpanLoss"] = MinSpanLoss;
            }

            // Min and max come from the static fields that the Calculate methods update as
            // measurements are filled.
            rowOtdrEvent["SpanLength"] = MinSpanLength;
            if (!double.IsNaN(MinAverageLoss))
            {
                rowOtdrEvent["AverageLoss"] = MinAverageLoss;
            }

            rowOtdrEvent["SpanLengthStatus"] = "3";
            rowOtdrEvent["SpanLossStatus"] = "3";
            if (countOfMeasurements != 0)
            {
                rowOtdrEvent["BiDirLossAverage"] = MinBiDirAverageLoss;
            }

            ds.Tables["Otdr20EventMasterTable"].Rows.Add(rowOtdrEvent);

            //// for max
            rowOtdrEvent = ds.Tables["Otdr20EventMasterTable"].NewRow();
            rowOtdrEvent["TraceID"] = "Max";
            rowOtdrEvent["FiberNumber"] = "Max.";
            if (!double.IsNaN(MaxSpanLoss))
            {
                rowOtdrEvent["SpanLoss"] = MaxSpanLoss;
            }

            rowOtdrEvent["SpanLength"] = MaxSpanLength;
            if (!double.IsNaN(MaxAverageLoss))
            {
                rowOtdrEvent["AverageLoss"] = MaxAverageLoss;
            }

            rowOtdrEvent["SpanLengthStatus"] = "3";
            rowOtdrEvent["SpanLossStatus"] = "3";
            if (countOfMeasurements != 0)
            {
                rowOtdrEvent["BiDirLossAverage"] = MaxBiDirAverageLoss;
            }

            ds.Tables["Otdr20EventMasterTable"].Rows.Add(rowOtdrEvent);

            //// for avg
            rowOtdrEvent = ds.Tables["Otdr20EventMasterTable"].NewRow();
            rowOtdrEvent["TraceID"] = "Average";
            rowOtdrEvent["FiberNumber"] = "Avg.";
            // The sums are divided by the ordered list count, including measurements whose values
            // were NaN and skipped. For example, span losses 2.0 and 4.0 over a list of 3 give
            // 2.0.
            rowOtdrEvent["SpanLoss"] = AverageSpanLoss / finalMeasurements.Count;
            rowOtdrEvent["SpanLength"] = AverageSpanLength / finalMeasurements.Count;
            rowOtdrEvent["AverageLoss"] = AverageAverageLoss / finalMeasurements.Count;
            // The bidirectional average is divided by the number of AB_BA rows. It is written only
            // when that number is non-zero, so the division never uses 0.
            if (countOfMeasurements != 0)
            {
                rowOtdrEvent["BiDirLossAverage"] = averageBiDirAverageLoss / countOfMeasurements;
            }

            rowOtdrEvent["SpanLengthStatus"] = "3";
            rowOtdrEvent["SpanLossStatus"] = "3";
            ds.Tables["Otdr20EventMasterTable"].Rows.Add(rowOtdrEvent);
        }

        /// <summary>
        /// Resets the statistics.
        /// </summary>
        #endregion
        #region InitializeVariablesRelianceReport 

        private void InitializeVariablesRelianceReport()
        {
            // NaN marks "no value yet", and the Calculate methods test for it before comparing.
            // The sums restart at zero.
            MinSpanLoss = double.NaN;
            MaxSpanLoss = double.NaN;
            AverageSpanLoss = 0;
            MinSpanLength = double.NaN;
            MaxSpanLength = double.NaN;
            AverageSpanLength = 0;
            MinAverageLoss = double.NaN;
            MaxAverageLoss = double.NaN;
            AverageAverageLoss = 0;
            MinBiDirAverageLoss = double.NaN;
            MaxBiDirAverageLoss = double.NaN;
            AverageBiDirAverageLoss = 0;
            averageBiDirAverageLoss = 0; 
        }

        /// <summary>
        /// Resets the collected general information strings.
        /// </summary>
        #endregion
        #region InitializeStaticStringsRelianceReport 

        private void InitializeStaticStringsRelianceReport()
        {
            // Every accumulator restarts empty, so CheckIfExist sees no earlier values and the
            // first value of each field is always appended.
            cableMfr = string.Empty;
            fiberType = string.Empty;
            unitCalibrationDateA = string.Empty;
            unitCalibrationDateB = string.Empty;
            testDate = string.Empty;
            cableId = string.Empty;
            customer = string.Empty;
            company = string.Empty;
            comment = string.Empty;
            locationA = string.Empty;
            locationB = string.Empty;
            operatorA = string.Empty;
            operatorB = string.Empty;
            unitSrNoA = string.Empty;
            unitSrNoB = string.Empty;
            unitCalibrationDateA = string.Empty;
            unitCalibrationDateB = string.Empty;
            unitModelA = string.Empty;
            unitModelB = string.Empty;
            testTime = string.Empty;
            fiberId = string.Empty;
            fileName = string.Empty;
        }

        /// <summary>
        /// Fills the duplicate measurements table with the OTDR measurements.
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        /// <param name="measurementList">
        /// The measurement list.
        /// </param>
        #endregion
        #region FillOtdrDuplicateMeasurementInfo 
        private void FillOtdrDuplicateMeasurementInfo(DataSet ds, List<IMeasurement> measurementList)
        {
            // Without a DuplicateMeasurements table nothing is written. Only OtdrMeasurement
            // instances become rows.
            if (ds.Tables.Contains("DuplicateMeasurements"))
            {
                foreach (IMeasurement measurement in measurementList)
                {
                    if (measurement is OtdrMeasurement)
                    {
                        var dataRow = ds.Tables["DuplicateMeasurements"].NewRow();
                        this.BuildOtdrDuplicateMeasurementInfo(dataRow, measurement);
                        ds.Tables["DuplicateMeasurements"].Rows.Add(dataRow);
                    }
                }
            }
        }

        /// <summary>
        /// Fills a duplicate measurement row.
        /// </summary>
        /// <param name="row">
        /// The row.
        /// </param>
        /// <param name="measurement">
        /// The measurement.
        /// </param>
        #endregion
        #region BuildOtdrDuplicateMeasurementInfo 

        private void BuildOtdrDuplicateMeasurementInfo(DataRow row, IMeasurement measurement)
        {
            // Group names are looked up through ResourceManager keys. Test date and time are
            // joined with a single space. ToString on a missing value throws
            // NullReferenceException.
            row["Unit Serial Number"] = measurement.MeasurementData[ResourceManager.GetString("Identification")].GroupsList[ResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value;
            row["Test Date/Time"] = measurement.MeasurementData[ResourceManager.GetString("Identification")].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Test date"].Value.ToString() + " " +
                measurement.MeasurementData[ResourceManager.GetString("Identification")].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Test time"].Value.ToString();
            row["Identifiers"] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value.ToString();
            row["File Name"] = measurement.MeasurementData[ResourceManager.GetString("Identification")].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["FileName"].Value;
        }

        #region Helper Functions

        /// <summary>
        /// Converts a verdict name to its status number.
        /// </summary>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        #endregion
        #region GetStatusInt 

        public static int GetStatusInt(string status)
        {
            // Unknown strings, null included, fall back to 2, so "StatusPass" and anything
            // unmatched give the same value. For example, "Fail" gives 0 and "Warning" gives 1.
            int statusValue = 2;
            switch (status)
            {
                case "Fail": statusValue = 0; break;
                case "Warning": statusValue = 1; break;
                case "StatusPass": statusValue = 2; break;
            }

            return statusValue;
        }

        /// <summary>
        /// Gets the report name of an event type.
        /// </summary>
        /// <param name="eventTypeName">
        /// The event type name.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        #endregion
        #region GetEventNameString 

        public static string GetEventNameString(EventTypeName eventTypeName)
        {
            // Both launch-level types map to "Launch Level", merged reflective shares
            // "Reflective", and Unknown or any unlisted type gives an empty string.
            var name = string.Empty;
            switch (eventTypeName)
            {
                case EventTypeName.LaunchLevelReflective: name = "Launch Level";
                    break;
                case EventTypeName.LaunchLevelNonReflective: name = "Launch Level";
                    break;
                case EventTypeName.PositiveFault: name = "Positive";
                    break;
                case EventTypeName.NonReflectiveFault: name = "Non-Reflective";
                    break;
                case EventTypeName.ReflectiveFault: name = "Reflective";
                    break;
                case EventTypeName.Echo: name = "Echo";
                    break;
                case EventTypeName.MergedReflective: name = "Reflective";
                    break;
                case EventTypeName.EndOfAnalysis: name = "End of Analysis";
                    break;
                case EventTypeName.ContinuousFiber: name = "Continuous Fiber";
                    break;
                case EventTypeName.Coupler: name = "Coupler";
                    break;
                case EventTypeName.Unknown: name = string.Empty;
                    break;
            }

            return name;
        }

        #endregion
        #endregion

        #region GetGeneralInformationOtdr
        public static void GetGeneralInformationOtdr(IMeasurement measurement, DataRow rowOtdr, string traceDirection)
        {
            string fiberId = string.Empty;

            OtdrData otdrData = (OtdrData)measurement.TestFile.DataReaderObject;

            if (measurement.MeasurementReaderObject is SinglePulseTrace)
            {
                SinglePulseTrace tempOtdrReaderObject = (SinglePulseTrace)measurement.MeasurementReaderObject;

                fiberId = tempOtdrReaderObject.FiberInformation.Id;
                FillTotalFiberNumberList(rowOtdr, fiberId);
                PopulateNumberOfFibersListForIorTable(measurement, fiberId);
                // The local variables shadow the static fields of the same names, so the static
                // accumulators are reached through the class name.
                var cableMfr = tempOtdrReaderObject.CableInformation.Manufacturer;
                // Appends a new manufacturer and rewrites the whole cell. For example, "" plus "A"
                // gives "A; " with cell "A", and adding "B" gives "A; B; " with cell "A; B". A
                // repeated value leaves both unchanged.
                if (!CheckIfExist(ReportDataBaseBuilder.cableMfr, cableMfr))
                {
                    ReportDataBaseBuilder.cableMfr = ReportDataBaseBuilder.cableMfr + cableMfr + "; ";
                    rowOtdr["CableMfr"] = ReportDataBaseBuilder.cableMfr.Trim().TrimEnd(';');
                }

                var fiberType = tempOtdrReaderObject.FiberInformation.Type;
                if (!CheckIfExist(ReportDataBaseBuilder.fiberType, fiberType))
                {
                    ReportDataBaseBuilder.fiberType = ReportDataBaseBuilder.fiberType + fiberType + "; ";
                    rowOtdr["FiberType"] = ReportDataBaseBuilder.fiberType.Trim().TrimEnd(';');
                }

                // The unit A calibration date is collected only when unit A is the module
                // information type checked here. ToShortDateString formats with the current
                // culture.
                if (((SinglePulseTrace)measurement.MeasurementReaderObject).UnitA != null
                    && ((SinglePulseTrace)measurement.MeasurementReaderObject).UnitA is Module7000DInformation)
                {
                    var unitCalibrationDate = ((Module7000DInformation)((SinglePulseTrace)measurement.MeasurementReaderObject).UnitA).LastCalibrationDate.ToShortDateString();
                    if (!CheckIfExist(ReportDataBaseBuilder.unitCalibrationDateA, unitCalibrationDate))
                    {
                        ReportDataBaseBuilder.unitCalibrationDateA = ReportDataBaseBuilder.unitCalibrationDateA + unitCalibrationDate + "; ";
                        rowOtdr["UnitCalibrationDateA"] = ReportDataBaseBuilder.unitCalibrationDateA.Trim().TrimEnd(';');
                    }
                }
            }
            else
            {
                // Any reader object that is not a single pulse trace is cast to
                // BidirectionalTrace, which throws InvalidCastException for any other type.
                var bidireOtdrReaderObject = (BidirectionalTrace)measurement.MeasurementReaderObject;

                fiberId = bidireOtdrReaderObject.TraceAB.FiberInformation.Id;
                fiberId = fiberId != null ? fiberId : string.Empty;
                FillTotalFiberNumberList(rowOtdr, fiberId);
                // The AB fiber id always goes into the total fiber list. It is added to the IOR
                // fiber map only when traceDirection lacks "B To A", so one direction of a
                // bidirectional measurement is counted per wavelength.
                if (!traceDirection.Contains("B To A"))
                {
                    PopulateNumberOfFibersListForIorTable(measurement, fiberId);
                }

                // The BA fiber id also enters the total fiber list. Because that list removes
                // case-insensitive duplicates, the same id on both traces counts as one fiber.
                fiberId = bidireOtdrReaderObject.TraceBA.FiberInformation.Id;
                fiberId = fiberId != null ? fiberId : string.Empty;
                FillTotalFiberNumberList(rowOtdr, fiberId);

                var cableMfr = bidireOtdrReaderObject.TraceAB.CableInformation.Manufacturer;
                cableMfr = cableMfr != null ? cableMfr : string.Empty;
                if (!CheckIfExist(ReportDataBaseBuilder.cableMfr, cableMfr))
                {
                    ReportDataBaseBuilder.cableMfr = ReportDataBaseBuilder.cableMfr + cableMfr + "; ";
                    rowOtdr["CableMfr"] = ReportDataBaseBuilder.cableMfr.Trim().TrimEnd(';');
                }

                cableMfr = bidireOtdrReaderObject.TraceBA.CableInformation.Manufacturer;
                cableMfr = cableMfr != null ? cableMfr : string.Empty;
                if (!CheckIfExist(ReportDataBaseBuilder.cableMfr, cableMfr))
                {
                    ReportDataBaseBuilder.cableMfr = ReportDataBaseBuilder.cableMfr + cableMfr + "; ";
                    rowOtdr["CableMfr"] = ReportDataBaseBuilder.cableMfr.Trim().TrimEnd(';');
                }

                var fiberType = string.Empty;
                if (bidireOtdrReaderObject.TraceAB.FiberInformation.Type != null)
                {
                    fiberType = bidireOtdrReaderObject.TraceAB.FiberInformation.Type;
                    if (!CheckIfExist(ReportDataBaseBuilder.fiberType, fiberType))
                    {
                        ReportDataBaseBuilder.fiberType = ReportDataBaseBuilder.fiberType + fiberType + "; ";
                        rowOtdr["FiberType"] = ReportDataBaseBuilder.fiberType.Trim().TrimEnd(';');
                    }
                }

                if (bidireOtdrReaderObject.TraceBA.FiberInformation.Type != null)
                {
                    fiberType = bidireOtdrReaderObject.TraceBA.FiberInformation.Type;
                    if (!CheckIfExist(ReportDataBaseBuilder.fiberType, fiberType))
                    {
                        ReportDataBaseBuilder.fiberType = ReportDataBaseBuilder.fiberType + fiberType + "; ";
                        rowOtdr["FiberType"] = ReportDataBaseBuilder.fiberType.Trim().TrimEnd(';');
                    }
                }

                SinglePulseTrace otdrreadertempAtoB = null;
                SinglePulseTrace otdrreadertempBtoA = null;

                if (measurement.MeasurementReaderObject is BidirectionalTrace)
                {
                    otdrreadertempAtoB = (SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB;
                    otdrreadertempBtoA = (SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA;
                }
                else if (measurement.MeasurementReaderObject is SinglePulseTrace)
                {
                    if (measurement.Direction == MeasurementDirection.AB)
                    {
                        otdrreadertempAtoB = (SinglePulseTrace)measurement.MeasurementReaderObject;
                    }
                    else if (measurement.Direction == MeasurementDirection.BA)
                    {
                        otdrreadertempBtoA = (SinglePulseTrace)measurement.MeasurementReaderObject;
                    }
                }

                // The AB trace's unit A calibration date goes into the A column.
                if (otdrreadertempAtoB != null && otdrreadertempAtoB.UnitA != null
                    && otdrreadertempAtoB.UnitA is Module7000DInformation)
                {
                    var unitCalibrationDate = ((Module7000DInformation)otdrreadertempAtoB.UnitA).LastCalibrationDate.ToShortDateString();
                    unitCalibrationDate = unitCalibrationDate != null ? unitCalibrationDate : string.Empty;
                    if (!CheckIfExist(ReportDataBaseBuilder.unitCalibrationDateA, unitCalibrationDate))
                    {
                        ReportDataBaseBuilder.unitCalibrationDateA = ReportDataBaseBuilder.unitCalibrationDateA + unitCalibrationDate + "; ";
                        rowOtdr["UnitCalibrationDateA"] = ReportDataBaseBuilder.unitCalibrationDateA.Trim().TrimEnd(';');
                    }
                }

                // The BA trace's unit A calibration date fills the B column, with its own
                // accumulator.
                if (otdrreadertempBtoA != null && otdrreadertempBtoA.UnitA is Module7000DInformation)
                {
                    var unitCalibrationDate = ((Module7000DInformation)otdrreadertempBtoA.UnitA).LastCalibrationDate.ToShortDateString();
                    unitCalibrationDate = unitCalibrationDate != null ? unitCalibrationDate : string.Empty;
                    if (!CheckIfExist(ReportDataBaseBuilder.unitCalibrationDateB, unitCalibrationDate))
                    {
                        ReportDataBaseBuilder.unitCalibrationDateB = ReportDataBaseBuilder.unitCalibrationDateB + unitCalibrationDate + "; ";
                        rowOtdr["UnitCalibrationDateB"] = ReportDataBaseBuilder.unitCalibrationDateB.Trim().TrimEnd(';');
                    }
                }
            }
        }

        private static void PopulateNumberOfFibersListForIorTable(IMeasurement measurement, string fiberId)
        {
            bool fiberIdExist = false;
            string fiberIdKey = string.Empty;
            string mesurementWavelength = ((IExtendedMeasurement)measurement).MeasurementWavelength.ToString() ;

            // Linear, case-insensitive search for an existing key, so "F1" and "f1" share the key
            // stored first.
            foreach (string tempFiberId in totalNoofFiberForIorTable.Keys)
            {
                if (fieldComparer.CompareString(tempFiberId.ToLower(), fiberId.ToLower()) == 0)
                {
                    fiberIdKey = tempFiberId;
                    fiberIdExist = true;
                    break;
                }
            }

            // A known fiber gets a new wavelength entry with count 1, or its count at that
            // wavelength goes up by one.
            if (fiberIdExist)
            {
                if (!totalNoofFiberForIorTable[fiberIdKey].ContainsKey(mesurementWavelength))
                {
                    totalNoofFiberForIorTable[fiberIdKey].Add(mesurementWavelength, 1);
                }
                else
                {
                    // Example: F1 at 1310 seen twice gives {"1310":2}. Only the key, not the
                    // count, matters for the fiber count in the IOR table.
                    totalNoofFiberForIorTable[fiberIdKey][mesurementWavelength] = totalNoofFiberForIorTable[fiberIdKey][mesurementWavelength] + 1;
                }
            }
            else
            {
                Dictionary<string, int> wavelengthAndCount = new Dictionary<string, int>();
                wavelengthAndCount.Add(mesurementWavelength, 1);
                // A new fiber id starts its own map with the current wavelength at count 1.
                totalNoofFiberForIorTable.Add(fiberId, wavelengthAndCount);
            }
        }

        private static void FillTotalFiberNumberList(DataRow rowOtdr, string measurementFiberId)
        {
            bool fiberIdExist = false;
            if (totalNoofFiber.Count != 0)
            {
                // The fiber id is compared in lower case against every id so far. The measured id
                // must not be null, since ToLower is called on it.
                foreach (string fiberId in totalNoofFiber)
                {
                    if (fieldComparer.CompareString(fiberId.ToLower(), measurementFiberId.ToLower()) == 0)
                    {
                        fiberIdExist = true;
                        break;
                    }
                }
            }

            if (!fiberIdExist)
            {
                totalNoofFiber.Add(measurementFiberId);
            }

            // Written on every call, so the cell shows the number of distinct fibers seen so far
            // in the build. For example, "F1", "f1", "F2" give "2".
            rowOtdr["NumberOfFiber"] = totalNoofFiber.Count.ToString();
        }

        private static bool CheckIfExist(string oldValue, string newValue)
        {
            newValue = newValue != null ? newValue : string.Empty;
            // First check: the whole accumulated list, without its trailing ';', equals the new
            // value, for example old "A; " and new "A".
            if (oldValue.Trim().TrimEnd(';') == newValue.Trim())
            {
                return true;
            }

            // Second check: any ';'-separated part equals the new value. For example, old "A; B; "
            // splits into "A", " B" and " ", and new "B" matches. In a list built with "; "
            // endings the last part trims to "", so an empty or null value is never appended.
            foreach (var value in oldValue.Split(';'))
            {
                if (value.Trim() == newValue.Trim())
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Adds a measurement row to the event master table.
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <param name="measurement">
        /// The measurement.
        /// </param>
        #region FillEventMasterTableRelianceReport
        public static void FillEventMasterTableRelianceReport(DataSet ds, string id, IMeasurement measurement)
        {
            DataRow rowOtdrEvent;
            rowOtdrEvent = ds.Tables["Otdr20EventMasterTable"].NewRow();
            // TraceID is set only for AB, BA and Bidir directions, and in each of those cases it
            // is the id passed in.
            if ( measurement.Direction == MeasurementDirection.AB || measurement.Direction == MeasurementDirection.BA)
            {
                rowOtdrEvent["TraceID"] = id;
            }
            else if (measurement.Direction == MeasurementDirection.Bidir)
            {
                rowOtdrEvent["TraceID"] = id;
            }

            // Fiber number, span loss, span length and average loss are stored as display text,
            // not as raw numbers.
            rowOtdrEvent["FiberNumber"] = measurement.MeasurementData[ResourceManager.GetString("Identification")].GroupsList[ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue;
            rowOtdrEvent["Wavelength"] = ((IExtendedMeasurement)measurement).MeasurementWavelength;
            // The (double) unboxing requires the field value to be a boxed double. NaN and
            // infinite values leave the cell unset.
            if (!double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value) && !double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value))
            {
                rowOtdrEvent["SpanLoss"] = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].DisplayValue;
            }

            if (!double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Value) && !double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Value))
            {
                if (measurement.Direction == MeasurementDirection.AB)
                {
                    rowOtdrEvent["SpanLength"] = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;
                }
                else
                {
                    rowOtdrEvent["SpanLength"] = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;
                }
            }

            if (!double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average loss"].Value) && !double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average loss"].Value))
            {
                rowOtdrEvent["AverageLoss"] = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average loss"].DisplayValue;
            }

            // Fail maps to "F", Pass to "P" and Warning to "W". Any other status, including an
            // unknown one, gives "U".
            switch (measurement.Status.ToString())
            {
                case "Fail": rowOtdrEvent["PassFailStatus"] = "F"; break;
                case "Pass": rowOtdrEvent["PassFailStatus"] = "P"; break;
                case "Warning": rowOtdrEvent["PassFailStatus"] = "W"; break;
                default: rowOtdrEvent["PassFailStatus"] = "U"; break;
            }

            // The verdict of the first threshold item on the raw span length is turned into a
            // number by GetStatusInt, so a "Fail" verdict gives 0.
            if (measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].ThresholdItems != null && measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].ThresholdItems.Count > 0
                && measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Value != DBNull.Value)
            {
                rowOtdrEvent["SpanLengthStatus"] = GetStatusInt(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].ThresholdItems[0].GetVerdict(System.Convert.ToDouble(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Value)).ToString());
            }

            if (measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].ThresholdItems != null && measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].ThresholdItems.Count > 0
                && measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value != null)
            {
                rowOtdrEvent["SpanLossStatus"] = GetStatusInt(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].ThresholdItems[0].GetVerdict(System.Convert.ToDouble(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value)).ToString());
            }

            // For Bidir measurements the average uses the static sum and count that the caller's
            // loop left for the current row.
            if (measurement.Direction == MeasurementDirection.Bidir)
            {
                rowOtdrEvent["BiDirLossAverage"] = AverageBiDirAverageLoss / NoofNonReflectiveEvents;
            }

            // The row is added only if no row with this TraceID exists yet, so the first row
            // written for an id is kept.
            if (ds.Tables["Otdr20EventMasterTable"].Select("TraceID='" + id + "'").Length == 0)
            {
                ds.Tables["Otdr20EventMasterTable"].Rows.Add(rowOtdrEvent);
            }

            //update the noofEvents by the highest no of events from all measurements.
            var otdr20EventMasterTableValues = ds.Tables["Otdr20EventMasterTable"].Select();
            if (otdr20EventMasterTableValues.Length > 0)
            {
                foreach (DataRow row in otdr20EventMasterTableValues)
                {
                    // Every master row, including any statistics rows already present, gets the
                    // highest event count kept by FillCableReportInfo. AcceptChanges marks each
                    // row unchanged.
                    row["Noofevents"] = FillCableReportInfo.HighestEventCount;
                    row.AcceptChanges();
                }
            }
        }
        #endregion

        /// <summary>
        /// Fills the general information row with the identification and equipment of the measurement.
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        /// <param name="measurement">
        /// The measurement.
        /// </param>
        /// <param name="traceDirection">
        /// The trace Direction.
        /// </param>
        /// <param name="direction">
        /// The direction.
        /// </param>
        #region GetGeneraljnfoGforRelianceReport 
        internal static void GetGeneralInfoForRelianceReport(DataSet ds, IMeasurement measurement, string traceDirection, string direction)
        {
            // Works on the first general-information row. If that table is empty, nothing at all
            // is written for the measurement.
            var drReliance = ds.Tables["OTDR20EventGeneralInformation"].Select();
            //// this gets the equipment part
            if (drReliance.Length > 0)
            {
                // If any virtual bidirectional measurement comes from the same file, the
                // identification and unit-B values are skipped, but the trace information below is
                // still collected.
                if (!CheckIfVirtualListContainsMeasurement(measurement))
                {
                    //// this runs for OTDR
                    if (direction == string.Empty || direction == "A To B")
                    {
                        // An empty direction and "A To B" are treated alike. Any direction other
                        // than these and "B To A" skips the identification fill.
                        FillGeneralInformationForRelianceReport(measurement, traceDirection, drReliance);
                    }
                    else if (direction == "B To A")
                    {
                        // A "B To A" trace fills the identification values and also collects the
                        // B-side unit model and serial number.
                        FillGeneralInformationForRelianceReport(measurement, traceDirection, drReliance);

                        string tempUnitModelB = string.Empty;
                        string tempUnitSrNoB = string.Empty;

                        // For an OTDR trace the single trace's unit A is reported as the B-side
                        // unit. For a BDR the BA trace's unit A is used.
                        if (measurement.MeasurementType == "OTDR")
                        {
                            tempUnitModelB = ((SinglePulseTrace)measurement.MeasurementReaderObject).UnitA.ModelName;
                            tempUnitSrNoB = ((SinglePulseTrace)measurement.MeasurementReaderObject).UnitA.SerialNumber;
                        }
                        else if (measurement.MeasurementType == "BDR")
                        {
                            tempUnitModelB = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.UnitA.ModelName;
                            tempUnitSrNoB = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.UnitA.SerialNumber;
                        }

                        if (!CheckIfExist(ReportDataBaseBuilder.unitModelB, tempUnitModelB))
                        {
                            ReportDataBaseBuilder.unitModelB = ReportDataBaseBuilder.unitModelB + tempUnitModelB + "; ";
                            drReliance[0]["UnitModelB"] = ReportDataBaseBuilder.unitModelB.Trim().TrimEnd(';');
                        }

                        if (!CheckIfExist(ReportDataBaseBuilder.unitSrNoB, tempUnitSrNoB))
                        {
                            ReportDataBaseBuilder.unitSrNoB = ReportDataBaseBuilder.unitSrNoB + tempUnitSrNoB + "; ";
                            drReliance[0]["UnitSrNoB"] = ReportDataBaseBuilder.unitSrNoB.Trim().TrimEnd(';');
                        }
                    }
                }

                // Runs whenever the row exists, even for measurements whose file is in the virtual
                // list, so fiber counts and trace details are always collected.
                GetGeneralInformationOtdr(measurement, drReliance[0], traceDirection);
            }
        }

        /// <summary>
        /// Appends the identification values of the measurement to the general information row.
        /// </summary>
        /// <param name="measurement">
        /// The measurement.
        /// </param>
        /// <param name="traceDirection">
        /// The trace direction.
        /// </param>
        /// <param name="drReliance">
        /// The dr reliance.
        /// </param>
        #endregion
        #region FillGeneralInformationForRelianceReport 

        private static void FillGeneralInformationForRelianceReport(IMeasurement measurement, string traceDirection, DataRow[] drReliance)
        {
            if (measurement.MeasurementType == "BDR")
            {
                // For BDR measurements the given traceDirection is replaced by the name of the
                // Identification section, so all values below come from that section.
                traceDirection = measurement.MeasurementData[ResourceManager.GetString("Identification")].Name;
            }

            // Each block follows the same pattern: append the value with "; " only if CheckIfExist
            // finds it new, then rewrite the cell with the trailing separator removed. Example:
            // "f1.sor" then "f2.sor" gives the cell "f1.sor; f2.sor".
            if (!CheckIfExist(fileName, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["FileName"].DisplayValue))
            {
                fileName = fileName + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["FileName"].DisplayValue.ToString() + "; ";
                drReliance[0]["FileName"] = fileName.Trim().TrimEnd(';');
            }

            /*For testTime*/
            if (!CheckIfExist(testTime, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Test time"].DisplayValue))
            {
                testTime = testTime + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Test time"].DisplayValue.ToString() + "; ";
                drReliance[0]["TestTime"] = testTime.Trim().TrimEnd(';');
            }

            /*For fiberId*/
            if (!CheckIfExist(fiberId, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue))
            {
                fiberId = fiberId + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue.ToString() + "; ";
                drReliance[0]["FiberID"] = fiberId.Trim().TrimEnd(';');
            }

            /*For testDate*/
            if (!CheckIfExist(testDate, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue))
            {
                testDate = testDate + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue.ToString() + "; ";
                drReliance[0]["TestDate"] = testDate.Trim().TrimEnd(';');
            }

            /*For cableId*/
            if (!CheckIfExist(cableId, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("Identifiers")].Fields["Identifiers0"].DisplayValue))
            {
                cableId = cableId + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("Identifiers")].Fields["Identifiers0"].DisplayValue + "; ";
                drReliance[0]["CableID"] = cableId.Trim().TrimEnd(';');
            }

            /*For Customer*/
            if (!CheckIfExist(customer, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Customer"].DisplayValue))
            {
                customer = customer + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Customer"].DisplayValue + "; ";
                drReliance[0]["Customer"] = customer.Trim().TrimEnd(';');
            }

            /*For Company*/
            if (!CheckIfExist(company, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Company"].DisplayValue))
            {
                company = company + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Company"].DisplayValue + "; ";
                drReliance[0]["Company"] = company.Trim().TrimEnd(';');
            }

            /*For Comment*/
            if (!CheckIfExist(comment, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue))
            {
                comment = comment + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue + "; ";
                drReliance[0]["Comments"] = comment.Trim().TrimEnd(';');
            }

            /*For LocationA*/
            if (!CheckIfExist(locationA, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("Identifiers")].Fields["Identifiers2"].DisplayValue))
            {
                locationA = locationA + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("Identifiers")].Fields["Identifiers2"].DisplayValue + "; ";
                drReliance[0]["LocationA"] = locationA.Trim().TrimEnd(';');
            }
            
            /*For OperatorA*/
            if (!CheckIfExist(operatorA, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].DisplayValue))
            {
                operatorA = operatorA + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].DisplayValue + "; ";
                drReliance[0]["OperatorA"] = operatorA.Trim().TrimEnd(';');
            }

            // Unit A model and serial come only from AB or Bidir measurements, so a BA trace never
            // adds to them.
            if (measurement.Direction == MeasurementDirection.AB || measurement.Direction == MeasurementDirection.Bidir)
            {
                /*For UnitModelA*/
                if (!CheckIfExist(unitModelA,
                    measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("LocationA")].Fields["Unit model"].DisplayValue))
                {
                    unitModelA = unitModelA + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("LocationA")].Fields["Unit model"].DisplayValue + "; ";
                    drReliance[0]["UnitModelA"] = unitModelA.Trim().TrimEnd(';');
                }

                /*For UnitSrNoA*/
                if (!CheckIfExist(unitSrNoA, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].DisplayValue))
                {
                    unitSrNoA = unitSrNoA + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].DisplayValue + "; ";
                    drReliance[0]["UnitSrNoA"] = unitSrNoA.Trim().TrimEnd(';');
                }
            }

            /*For LocationB*/
            if (!CheckIfExist(locationB, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("Identifiers")].Fields["Identifiers3"].DisplayValue))
            {
                locationB = locationB + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("Identifiers")].Fields["Identifiers3"].DisplayValue + "; ";
                drReliance[0]["LocationB"] = locationB.Trim().TrimEnd(';');
            }

            /*For OperatorB*/
            if (!CheckIfExist(operatorB, measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Operator B"].DisplayValue))
            {
                operatorB = operatorB + measurement.MeasurementData[traceDirection].GroupsList[ResourceManager.GetString("GeneralIdentification")].Fields["Operator B"].DisplayValue + "; ";
                drReliance[0]["OperatorB"] = operatorB.Trim().TrimEnd(';');
            }
        }
        #endregion

        /// <summary>
        /// Checks whether a virtual bidirectional measurement comes from the same file as the measurement.
        /// </summary>
        /// <param name="measurement">
        /// The measurement.
        /// </param>
        /// <returns>
        /// The check if virtual list contains measurement.
        /// </returns>
        #region CheckIfVirtualListContainsMeasurement 
        private static bool CheckIfVirtualListContainsMeasurement(IMeasurement measurement)
        {
            // Matches on file name only, so any virtual measurement from the same file counts,
            // whatever its wavelength or direction. Outside BuildDb the list is empty and the
            // result is false.
            bool found = false;
            foreach (IMeasurement i_measurement in VirtualBidirMeasurements)
            {
                // The file names are compared as exact strings, so differing letter case or path
                // form gives no match.
                if (i_measurement.TestFile.FileName == measurement.TestFile.FileName)
                {
                    found = true;
                    break;
                }
            }

            return found;
        }
        #endregion

        /// <summary>
        ///  Fills the IOR table row of the measurement wavelength.
        /// </summary>
        /// <param name="id">
        /// OTDR id copunter.
        /// </param>
        /// <param name="ds">
        /// System dataset.
        /// </param>
        /// <param name="traceDirection">
        /// System directon.
        /// </param>
        /// <param name="measurement">
        /// The measurement.
        /// </param>
        #region FillOtdrIorTableRelianceReport 
        internal static void FillOtdrIorTableRelianceReport(DataSet ds, int id, string traceDirection, IMeasurement measurement)
        {
            // One IOR row per wavelength, found by the wavelength text in quotes. If it exists it
            // is updated, otherwise a new row is built below.
            var drReliance = ds.Tables["OTDRIORTable"].Select("Wavelength='" + ((IExtendedMeasurement)measurement).MeasurementWavelength.ToString() + "'");
            if (drReliance.Length > 0)
            {
                // The IOR comes from the Summary group at index 2. An empty cell takes the value
                // directly.
                if (drReliance[0]["IOR"].ToString() == string.Empty)
                {
                    drReliance[0]["IOR"] = measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["IOR"].DisplayValue;
                    drReliance[0].AcceptChanges();
                }
                else
                {
                    if (!CheckIfExist(drReliance[0]["IOR"].ToString(), measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["IOR"].DisplayValue))
                    {
                        // A new distinct IOR is appended with "; ". For example, "x" plus "y"
                        // gives "x; y".
                        string tempIor = drReliance[0]["IOR"]?.ToString() + "; " + measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["IOR"].DisplayValue;
                        drReliance[0]["IOR"] = tempIor.Trim().TrimEnd(';');
                        drReliance[0].AcceptChanges();
                    }
                }

                ////assigning noofevents
                if (measurement.Direction == MeasurementDirection.AB || measurement.Direction == MeasurementDirection.AB_BA || (measurement.Direction == MeasurementDirection.BA && ReportDataBaseBuilder.EntireEventTable.IsOnlyBaTraceSelected))
                {
                    // The same direction rule as for non-reflective events: the largest event
                    // count is kept, and other directions reset it to 0.
                    if (drReliance[0]["Numberofevents"].ToString() == string.Empty)
                    {
                        drReliance[0]["Numberofevents"] = NoofEvents;
                    }
                    else if (System.Convert.ToInt32(drReliance[0]["Numberofevents"]) < NoofEvents)
                    {
                        drReliance[0]["Numberofevents"] = NoofEvents;
                    }
                }
                else
                {
                    drReliance[0]["Numberofevents"] = 0;
                }

                if (System.Convert.ToDouble(measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].Value) > System.Convert.ToDouble(drReliance[0]["SpanLength"]))
                {
                    drReliance[0]["SpanLength"] = measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;
                }
            }
            else if (drReliance.Length == 0)
            {
                // A new wavelength row. The IOR is left unset when NaN, and the span length
                // becomes 0.0 when NaN, so the comparison above always has a number to convert.
                DataRow rowOtdr = ds.Tables["OTDRIORTable"].NewRow();
                rowOtdr["Wavelength"] = ((IExtendedMeasurement)measurement).MeasurementWavelength.ToString();
                if (!double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["IOR"].Value))
                {
                    rowOtdr["IOR"] = measurement.MeasurementData[Resource.Summary].GroupsList[2].Fields["IOR"].DisplayValue;
                }

                if (!double.IsNaN((double)measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].Value))
                {
                    rowOtdr["SpanLength"] = measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;
                }
                else
                {
                    rowOtdr["SpanLength"] = 0.0;
                }

                if (measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].ThresholdItems != null && measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].ThresholdItems.Count > 0
                    && measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].Value != null)
                {
                    // The verdict comes from the first Summary threshold item, applied to the span
                    // length of the traceDirection section.
                    rowOtdr["SpanLengthStatus"] = GetStatusInt(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].ThresholdItems[0].GetVerdict(System.Convert.ToDouble(measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].Value)).ToString());
                }

                // The new row's event count cell is still empty, so it takes NoofEvents, or 0 for
                // other directions.
                AssignNumberOfEventsForRelianceReport(rowOtdr, measurement);
                ds.Tables["OTDRIORTable"].Rows.Add(rowOtdr);
            }
        }

        /// <summary>
        /// Assigns the number of events to the IOR row.
        /// </summary>
        /// <param name="rowReliance">
        /// RelianceRow.
        /// </param>
        /// <param name="measurement">
        /// The measurement.
        /// </param>
        #endregion
        #region AssignNumberOfEventsForRelianceReport 

        private static void AssignNumberOfEventsForRelianceReport(DataRow rowReliance, IMeasurement measurement)
        {
            // AB, AB_BA, or BA when only BA traces are selected keep the larger of the stored and
            // current counts. For example, stored 4 and current 2 stays 4. Every other direction
            // writes 0.
            if (measurement.Direction == MeasurementDirection.AB || measurement.Direction == MeasurementDirection.AB_BA || (measurement.Direction == MeasurementDirection.BA && ReportDataBaseBuilder.EntireEventTable.IsOnlyBaTraceSelected))
            {
                if (rowReliance["Numberofevents"].ToString() == string.Empty)
                {
                    rowReliance["Numberofevents"] = NoofEvents;
                }
                else if (System.Convert.ToInt32(rowReliance["Numberofevents"]) < NoofEvents)
                {
                    rowReliance["Numberofevents"] = NoofEvents;
                }
            }
            else
            {
                rowReliance["Numberofevents"] = 0;
            }
        }
        #endregion

        /// <summary>
        /// Adds the average loss of the measurement to the statistics.
        /// </summary>
        /// <param name="measurement">
        /// current Sorted Measurement.
        /// </param>
        #region CalculateStasticsForAverageLoss 
        internal static void CalculateStasticsForAverageLoss(IMeasurement measurement)
        {
            // NaN and infinite losses are skipped entirely, so they change neither the sum nor the
            // minimum or maximum.
            if (!double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average loss"].Value) && !double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average loss"].Value))
            {
                double loss = System.Convert.ToDouble(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average loss"].Value);
                AverageAverageLoss = AverageAverageLoss + loss;
                // The first finite value replaces the NaN marker. Example: 0.3, 0.2, NaN gives a
                // sum of 0.5, a minimum of 0.2 and a maximum of 0.3.
                if (!double.IsNaN(MinAverageLoss))
                {
                    if (MinAverageLoss > loss)
                    {
                        MinAverageLoss = loss;
                    }
                }
                else
                {
                    MinAverageLoss = loss;
                }

                if (!double.IsNaN(MaxAverageLoss))
                {
                    if (MaxAverageLoss < loss)
                    {
                        MaxAverageLoss = loss;
                    }
                }
                else
                {
                    MaxAverageLoss = loss;
                }
            }
        }

        /// <summary>
        /// Adds a bidirectional average loss to the statistics.
        /// </summary>
        /// <param name="loss">
        /// current event's average loss.
        /// </param>
        #endregion
        #region CalculateStasticsForBiDirAverageLoss 
        internal static void CalculateStasticsForBiDirAverageLoss(double loss)
        {
            // A stored 0 is treated like NaN and overwritten. For example, the values 0 and then
            // 0.4 leave a minimum of 0.4.
            if (!double.IsNaN(MinBiDirAverageLoss) && MinBiDirAverageLoss != 0)
            {
                if (MinBiDirAverageLoss > loss)
                {
                    MinBiDirAverageLoss = loss;
                }
            }
            else
            {
                MinBiDirAverageLoss = loss;
            }

            if (!double.IsNaN(MaxBiDirAverageLoss))
            {
                if (MaxBiDirAverageLoss < loss)
                {
                    MaxBiDirAverageLoss = loss;
                }
            }
            else
            {
                MaxBiDirAverageLoss = loss;
            }
        }

        /// <summary>
        /// Adds the span loss of the measurement to the statistics.
        /// </summary>
        /// <param name="measurement">
        /// current measurement.
        /// </param>
        #endregion
        #region CalculateStasticsForSpanLoss 
        internal static void CalculateStasticsForSpanLoss(IMeasurement measurement)
        {
            // Span loss follows the same sum, minimum and maximum rule as the average loss. Only
            // finite values count, and the first one replaces the NaN marker.
            if (!double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value) && !double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value))
            {
                double spanLoss = System.Convert.ToDouble(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value);
                AverageSpanLoss = AverageSpanLoss + spanLoss;
                if (!double.IsNaN(MinSpanLoss))
                {
                    if (MinSpanLoss > spanLoss)
                    {
                        MinSpanLoss = spanLoss;
                    }
                }
                else
                {
                    MinSpanLoss = spanLoss;
                }

                if (!double.IsNaN(MaxSpanLoss))
                {
                    if (MaxSpanLoss < spanLoss)
                    {
                        MaxSpanLoss = spanLoss;
                    }
                }
                else
                {
                    MaxSpanLoss = spanLoss;
                }
            }
        }

        /// <summary>
        /// Adds the span length of the measurement to the statistics.
        /// </summary>
        /// <param name="measurement">
        /// Current measurement.
        /// </param>
        #endregion
        #region CalculateStasticsForSpanLength 
        internal static void CalculateStasticsForSpanLength(IMeasurement measurement)
        {
            // Span length uses the same rule. Example: 10.0 and 12.5 give a sum of 22.5, a minimum
            // of 10.0 and a maximum of 12.5.
            if (!double.IsNaN((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Value) && !double.IsInfinity((double)measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Value))
            {
                double spanLenfth = System.Convert.ToDouble(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Value);
                AverageSpanLength = AverageSpanLength + spanLenfth;

                if (!double.IsNaN(MinSpanLength))
                {
                    if (MinSpanLength > spanLenfth)
                    {
                        MinSpanLength = spanLenfth;
                    }
                }
                else
                {
                    MinSpanLength = spanLenfth;
                }

                if (!double.IsNaN(MaxSpanLength))
                {
                    if (MaxSpanLength < spanLenfth)
                    {
                        MaxSpanLength = spanLenfth;
                    }
                }
                else
                {
                    MaxSpanLength = spanLenfth;
                }
            }
        }
        #endregion
        #endregion
    }
}
