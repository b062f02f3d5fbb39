/*
 * Builds the cable report tables of a DataSet from measurements whose trace and event tables are
 * already filled. The constructor does all the work. It sorts test files into OTDR and
 * bidirectional lists by measurement direction, then walks the measurements in order. For each one
 * it adds fiber rows to CableReportFiberIDList, reading plain OTDR traces from OtdrSingleTrace and
 * bidirectional traces from BidirTrace. On the first measurement it fills, it also computes
 * per-event-position Min, Max, Average and occurrence rows from OtdrSingleTraceEvent and
 * OtdrSingleTraceSectionEvent. It ends by copying macrobend rows, and the counters held in its
 * fields set each row's sort ids, so those ids depend on measurement order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Ralsanex.Kernos.Calibration;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Calibration;
using Ralsanex.FastReporter.Contracts.Collections;
using Ralsanex.FastReporter.Contracts.Core;
using Ralsanex.FastReporter.Contracts.Enums;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Contracts.Tables;
using Ralsanex.FastReporter.ContractLayer.Utilities;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes.TreeView.ExtensionMethods;
using Ralsanex.FastReporter.OtdrPlug.Classes.TreeView.TreeViewController;
using Ralsanex.FastReporter.OtdrPlug.Events;
using Ralsanex.FastReporter.OtdrPlug.ImportService;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Ralsanex.FastReporter.OtdrPlug.Tools;
using Ralsanex.FastReporter.Properties;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using System.Windows.Forms;



namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    /// <summary>
    /// Fills report tables as a side effect of construction; callers keep nothing but the changed
    /// DataSet, so one instance is built per report run.
    /// </summary>
    class FillCableReportInfo
    {
        #region Constructor
        /// <summary>
        /// To populate full segment report information.
        /// </summary>
        private readonly DataSet dataSet;
        /// <summary>
        /// Test files of AB or BA measurements, without duplicates; the fill methods use it only to
        /// test that at least one OTDR file exists.
        /// </summary>
        private readonly List<ITestFile> otdrFileList = new List<ITestFile>();
        /// <summary>
        /// Test files of Bidir measurements, without duplicates; the bidirectional fill returns
        /// early when this is empty.
        /// </summary>
        private readonly List<ITestFile> bidirFileList = new List<ITestFile>();
        private bool flagLoopPassedForSummaryTable;
        /// <summary>
        /// Incremented for every CableReportFiberIDList row added here; bidirectional rows take
        /// their SortedID from it, so their ids count up from 10000 in insertion order.
        /// </summary>
        private int sortedId = 10000; // to identify otdrid in the OTDRSingleTrace and OTDRSingleTraceEvent tables in reports
        /// <summary>
        /// Public and static, so a single value is shared by every instance and any other code that
        /// reads it.
        /// </summary>
        public static int HighestEventCount = 0;
        /// <summary>
        /// Static, so a single value is shared by all instances; each bidirectional trace sets it
        /// from its own BIDIRTraceID before using it and resets it to 0 afterwards.
        /// </summary>
        private static int sortedOtdrId = 1; //sorting order for bidirectional file types from low to high
        /// <summary>
        /// Per-instance SortedOTDRID2 value for the placeholder row that opens each bidirectional
        /// trace's block: 100 for the first trace, 101 for the next, and so on.
        /// </summary>
        private int sortedOtdrIdForDefaultRow = 100;

        /// <summary>
        /// Runs the whole fill in order: file lists, per-measurement fiber rows (with the summary
        /// computed once), then macrobend rows; the DataSet must already hold every table named
        /// below.
        /// </summary>
        public FillCableReportInfo(DataSet ds, List<IMeasurement> measurements, EventTable eventTable)
        {
            // Position counter handed to each fill call; it advances only for measurements that
            // are actually filled, so skipped ones leave no gap.
            int i = 1;
            dataSet = ds;
            otdrFileList.Clear();
            bidirFileList.Clear();
            // Fetched once and passed to every fill; each fill returns without writing anything
            // when its MatchedMeasurements is null.
            IMatchedWindow mw = ServiceRepository.MatchWindowServices;
            // Must run before the loop, because the fill guards test these lists for being empty.
            PopulateFileLists(measurements);
            
            foreach (IMeasurement measurement in measurements)
            {
                if (measurement.MeasurementType == "OTDR")
                {
                    // OTDR measurements that appear in the builder's list of bidirectional virtual
                    // measurements are skipped here, so they get no separate OTDR fiber rows.
                    if (!ReportDataBaseBuilder.BiDirectionalVirtualMeasurementsWithOtdr.Contains(measurement))
                    {
                        FillOtdrCableReportInfo(measurement, mw, otdrFileList, i++);
                    }
                }
                else if(measurement.MeasurementType == "BDR")
                    FillBidirCableReportInfo(measurement, mw, bidirFileList, i++);
            }

            #region Populate macrobend details

            // Without a macrobend table the constructor stops after the fiber and summary rows.
            if (eventTable.MacrobendTable != null)
            {
                // Loop through the macrobend table
                foreach (DataRow drMacrobend in eventTable.MacrobendTable.Rows)
                {
                    // Create a new row in the dataset macrobend
                    DataRow dataRow = dataSet.Tables["Macrobend"].NewRow();

                    // Assign the values to the new row
                    dataRow["ID"] = drMacrobend["ID"];
                    // Plain columns are copied as-is, including DBNull, while the loss columns
                    // below are filtered.
                    dataRow["FiberId"] = drMacrobend["FiberId"];
                    dataRow["Position"] = drMacrobend["Position"];
                    dataRow["WaveLength1"] = drMacrobend["WaveLength1"];

                    // An empty string here means the cell holds DBNull; NaN or infinite losses are
                    // also left unset, so the report shows a blank instead of an unprintable
                    // number.
                    if (!drMacrobend["Loss1"].ToString().Equals(string.Empty) && !double.IsNaN(Convert.ToDouble(drMacrobend["Loss1"])) && !double.IsInfinity(Convert.ToDouble(drMacrobend["Loss1"])))
                        dataRow["Loss1"] = drMacrobend["Loss1"];

                    dataRow["WaveLength2"] = drMacrobend["WaveLength2"];

                    // Same filter as Loss1, but the value is cast directly to double instead of
                    // converted, so the stored object must already be a double.
                    if (!drMacrobend["Loss2"].ToString().Equals(string.Empty) && !double.IsNaN((double)drMacrobend["Loss2"]) && !double.IsInfinity((double)drMacrobend["Loss2"]))
                        dataRow["Loss2"] = drMacrobend["Loss2"];

                    dataRow["Delta"] = drMacrobend["Delta"];

                    // Add this row to the dataset
                    dataSet.Tables["Macrobend"].Rows.Add(dataRow);
                }
            }

            #endregion
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Fill full segment report information - Fiber testing report.
        /// </summary>
        /// <param name="measurement">OTDR Measurement.</param>
        /// <param name="iMatchedWindow">IMatched Window.</param>
        /// <param name="bidirFileList">List of bidirectional files</param>
        /// <param name="i">counter for iteration count for bidirectional measurements</param>
        private void FillBidirCableReportInfo(IMeasurement measurement, IMatchedWindow iMatchedWindow, List<ITestFile> bidirFileList, int i)
        {
            // Returns before any table is touched when there are no bidirectional files, no
            // DataSet or no matched measurements, so the summary is not built on this path either.
            if ((bidirFileList == null) || (bidirFileList.Count <= 0) ||
                (dataSet == null) || (iMatchedWindow.MatchedMeasurements == null))
                return;

            // Adds the fiber rows first; the summary that follows is built only on the first
            // successful call of either fill method.
            BuildCableReportFiberIdListTable(measurement, i);

            BuildCableReportSummaryTable(measurement);
        }

        /// <summary>
        /// Fill full segment report information - Cable testing report.
        /// </summary>
        /// <param name="measurement">OTDR Measurement.</param>
        /// <param name="iMatchedWindow">IMatched Window.</param>
        /// <param name="otdrFileList">List of OTDR files</param>
        /// <param name="i">counter for iteration count</param>
        void FillOtdrCableReportInfo(IMeasurement measurement, IMatchedWindow iMatchedWindow, List<ITestFile> otdrFileList, int i)
        {
            // Same guards as the bidirectional fill, but against the OTDR file list.
            if ((otdrFileList == null) || (otdrFileList.Count <= 0) ||
                (dataSet == null) || (iMatchedWindow.MatchedMeasurements == null))
                return;

            BuildCableReportFiberIdListTable(measurement, i);

            BuildCableReportSummaryTable(measurement);
        }

        /// <summary>
        /// The summary statistics read every row of the event tables, not only this measurement's
        /// rows, so they are computed once, on the first filled measurement; this measurement only
        /// decides whether the section columns are written.
        /// </summary>
        private void BuildCableReportSummaryTable(IMeasurement measurement)
        {
            if (!flagLoopPassedForSummaryTable)
            {
                // Event positions run from 1 to the highest position found by the event section
                // filler; a value of 0 or less produces no summary rows but still sets the flag.
                for (int i = 1; i <= ReportsClasses.FillOtdrEventSectionTable.HighestEventPosition; i++)
                {
                    // For each position the rows go in as Max, Min, then Average into
                    // CableReportSummary, followed by one occurrence row in
                    // CableReportEventOccurenceSummary.
                    FillSummaryInfoMax(i, measurement);
                    FillSummaryInfoMin(i, measurement);
                    FillSummaryInfoAverage(i, measurement);
                    FillSummaryInfoEventOccurence(i, measurement);
                }
                // Set even when the loop ran zero times, so later measurements never retry.
                flagLoopPassedForSummaryTable = true;
            }
        }

        /// <summary>
        /// Averages event loss and reflectance over OtdrSingleTraceEvent rows at this position, and
        /// section loss and attenuation over OtdrSingleTraceSectionEvent rows; each average counts
        /// only non-empty cells of its own column.
        /// </summary>
        private void FillSummaryInfoAverage(int i, IMeasurement measurement)
        {
            double dEventLossSumm = 0;
            double dEventAtnSumm = 0;
            double dSectionLossSumm = 0;
            double dSectionAttSumm = 0;
            int intCounterEvent = 0;
            int intCounterSection = 0;
            // Separate counters per column, because a row can have Loss but no Refl, or the
            // reverse.
            int intCounterEvent2 = 0;
            int intCounterSection2 = 0;

            DataRow dataRow;
            DataRow[] dAdditionalDataRowsEvent;
            DataRow[] dAdditionalDataRowsEventSection;

            dataRow = dataSet.Tables["CableReportSummary"].NewRow();
            // Type ids used in the summary table: 1 Min, 2 Max, 3 Average, 4 Occurrences.
            dataRow["SummaryTypeID"] = 3;
            dataRow["SummaryTypeName"] = "Average";
            dataRow["IndexID"] = i;

            // Builds a filter such as CableReportEventTitleNumber= '3' to pick every event row at
            // this position across all traces.
            dAdditionalDataRowsEvent = dataSet.Tables["OtdrSingleTraceEvent"].Select("CableReportEventTitleNumber= '" + i.ToString() + "'");
            if (dAdditionalDataRowsEvent.Length != 0)
            {
                foreach (DataRow dr in dAdditionalDataRowsEvent)
                {
                    // DBNull prints as an empty string, so this skips cells that have no value.
                    if (!dr["Loss"].ToString().Equals(String.Empty))
                    {
                        dEventLossSumm += (double)dr["Loss"];
                        intCounterEvent += 1;
                    }

                    if (!dr["Refl"].ToString().Equals(String.Empty))
                    {
                        dEventAtnSumm += (double)dr["Refl"];
                        intCounterEvent2 += 1;
                    }
                }
                // Example: losses 0.2, 0.4 and one empty cell give 0.6 / 2 = 0.3. If every cell is
                // empty the double division is 0/0, which gives NaN, and the check further down
                // leaves the column unset.
                dEventLossSumm = dEventLossSumm / intCounterEvent;
                dEventAtnSumm = dEventAtnSumm / intCounterEvent2;
            }

            // Section rows are matched on CableReportEventNumber, not on the event title number
            // used above.
            dAdditionalDataRowsEventSection = dataSet.Tables["OtdrSingleTraceSectionEvent"].Select("CableReportEventNumber= '" + i.ToString() + "'");
            if (dAdditionalDataRowsEventSection.Length != 0)
            {
                foreach (DataRow dr in dAdditionalDataRowsEventSection)
                {
                    if (!dr["Loss"].ToString().Equals(String.Empty))
                    {
                        dSectionLossSumm = dSectionLossSumm + (double)dr["Loss"];
                        intCounterSection += 1;
                    }

                    if (!dr["Attenuation"].ToString().Equals(String.Empty))
                    {
                        dSectionAttSumm = dSectionAttSumm + (double)dr["Attenuation"];
                        intCounterSection2 += 1;
                    }
                }
                // Same rule as for events: with no non-empty cells the result is NaN and the
                // column stays blank.
                dSectionLossSumm = dSectionLossSumm / intCounterSection;
                dSectionAttSumm = dSectionAttSumm / intCounterSection2;
            }

            // When no rows matched at all the sums stay 0 and pass this check, so the column is
            // written as 0.
            if (!double.IsNaN(dEventLossSumm))
                dataRow["SummaryPhysicalEventLoss"] = dEventLossSumm;
            if (!double.IsNaN(dEventAtnSumm))
                dataRow["SummaryPhysicalEventRefl"] = dEventAtnSumm;

            // Section figures are written only for OTDR files, or for BDR files whose file name is
            // in the builder's virtual bidirectional list; other BDR rows get event figures only.
            if (measurement.TestFile.FileType == "OTDR" || (measurement.TestFile.FileType == "BDR" && CheckIfVirtualListContainsMeasurement(measurement)))
            {
                if (!double.IsNaN(dSectionLossSumm))
                    dataRow["SummarySectionLoss"] = dSectionLossSumm;
                if (!double.IsNaN(dSectionAttSumm))
                    dataRow["SummarySectionAttenuation"] = dSectionAttSumm;
            }

            dataSet.Tables["CableReportSummary"].Rows.Add(dataRow);
        }

        /// <summary>
        /// Finds the smallest event loss and reflectance, and the smallest section loss and
        /// attenuation, at this position. Each column starts from the first matched row and is
        /// lowered by the CalculateEventMin and CalculateSectionMin helpers.
        /// </summary>
        private void FillSummaryInfoMin(int i, IMeasurement measurement)
        {
            // NaN marks "no value yet"; it survives only if every matched cell is empty, and then
            // the column is not written.
            double dMinEventLoss = double.NaN;
            double dMinEventReflectance = double.NaN;
            double dMinSectionLoss = double.NaN;
            double dMinSectionAttenuation = double.NaN;

            DataRow dataRow;
            DataRow[] dAdditionalDataRowsEvent;
            DataRow[] dAdditionalDataRowsEventSection;

            dataRow = dataSet.Tables["CableReportSummary"].NewRow();
            dataRow["SummaryTypeID"] = 1;
            dataRow["SummaryTypeName"] = "Min";
            dataRow["IndexID"] = i;

            dAdditionalDataRowsEvent = dataSet.Tables["OtdrSingleTraceEvent"].Select("CableReportEventTitleNumber= '" + i.ToString() + "'");
            if (dAdditionalDataRowsEvent.Length != 0)
            {
                // Seeds from the first row when it has a value; the loop below compares that row
                // again, which leaves the minimum unchanged.
                if (!dAdditionalDataRowsEvent[0]["Loss"].ToString().Equals(String.Empty))
                {
                    dMinEventLoss = (double)dAdditionalDataRowsEvent[0]["Loss"];
                }
                if (!dAdditionalDataRowsEvent[0]["Refl"].ToString().Equals(String.Empty))
                {
                    dMinEventReflectance = (double)dAdditionalDataRowsEvent[0]["Refl"];
                }

                // Example: losses empty, 0.3, 0.1 give NaN, then 0.3, then 0.1.
                foreach (DataRow dr in dAdditionalDataRowsEvent)
                    CalculateEventMin(ref dMinEventLoss, ref dMinEventReflectance, dr);

                if (!double.IsNaN(dMinEventLoss))
                    dataRow["SummaryPhysicalEventLoss"] = dMinEventLoss;
                if (!double.IsNaN(dMinEventReflectance))
                    dataRow["SummaryPhysicalEventRefl"] = dMinEventReflectance;
            }

            // This selects by IndexID, while the average, max and occurrence rows select by
            // CableReportEventNumber; section rows hold the same event position in both.
            dAdditionalDataRowsEventSection = dataSet.Tables["OtdrSingleTraceSectionEvent"].Select("IndexID= '" + i.ToString() + "'");
            if (dAdditionalDataRowsEventSection.Length != 0)
            {
                if (!dAdditionalDataRowsEventSection[0]["Loss"].ToString().Equals(String.Empty))
                {
                    dMinSectionLoss = (double)dAdditionalDataRowsEventSection[0]["Loss"];
                }
                if (!dAdditionalDataRowsEventSection[0]["Attenuation"].ToString().Equals(String.Empty))
                {
                    dMinSectionAttenuation = (double)dAdditionalDataRowsEventSection[0]["Attenuation"];
                }

                foreach (DataRow dr in dAdditionalDataRowsEventSection)
                    CalculateSectionMin(ref dMinSectionLoss, ref dMinSectionAttenuation, dr);

                // Same file-type gate as the average row; the event columns above are written
                // regardless of file type.
                if (measurement.TestFile.FileType == "OTDR" || (measurement.TestFile.FileType == "BDR" && CheckIfVirtualListContainsMeasurement(measurement)))
                {
                    // These columns are written only if some matched row had a value.
                    if (!double.IsNaN(dMinSectionLoss))
                    {
                        dataRow["SummarySectionLoss"] = dMinSectionLoss;
                    }
                    if (!double.IsNaN(dMinSectionAttenuation))
                    {
                        dataRow["SummarySectionAttenuation"] = dMinSectionAttenuation;
                    }
                }
            }
            dataSet.Tables["CableReportSummary"].Rows.Add(dataRow);
        }



        /// <summary>
        /// Mirror of the minimum row: seeds from the first matched row, then raises each figure
        /// through the CalculateEventMax and CalculateSectionMax helpers; NaN stays only when every
        /// cell of a column is empty.
        /// </summary>
        private void FillSummaryInfoMax(int i, IMeasurement measurement)
        {
            double dMaxEventLoss = double.NaN;
            double dMaxEventReflectance = double.NaN;
            double dMaxSectionLoss = double.NaN;
            double dMaxSectionAttenuation = double.NaN;

            DataRow dataRow;
            DataRow[] dAdditionalDataRowsEvent;
            DataRow[] dAdditionalDataRowsEventSection;

            dataRow = dataSet.Tables["CableReportSummary"].NewRow();
            dataRow["SummaryTypeID"] = 2;
            dataRow["SummaryTypeName"] = "Max";
            dataRow["IndexID"] = i;


            // Same event selection by CableReportEventTitleNumber as the average and minimum rows.
            dAdditionalDataRowsEvent = dataSet.Tables["OtdrSingleTraceEvent"].Select("CableReportEventTitleNumber= '" + i.ToString() + "'");
            if (dAdditionalDataRowsEvent.Length != 0)
            {
                if (!dAdditionalDataRowsEvent[0]["Loss"].ToString().Equals(String.Empty))
                {
                    dMaxEventLoss = (double)dAdditionalDataRowsEvent[0]["Loss"];
                }
                if (!dAdditionalDataRowsEvent[0]["Refl"].ToString().Equals(String.Empty))
                {
                    dMaxEventReflectance = (double)dAdditionalDataRowsEvent[0]["Refl"];
                }

                // Example: losses 0.2, empty, 0.5 give 0.2, then 0.2, then 0.5.
                foreach (DataRow dr in dAdditionalDataRowsEvent)
                    CalculateEventMax(ref dMaxEventLoss, ref dMaxEventReflectance, dr);

                if (!double.IsNaN(dMaxEventLoss))
                    dataRow["SummaryPhysicalEventLoss"] = dMaxEventLoss;
                if (!double.IsNaN(dMaxEventReflectance))
                    dataRow["SummaryPhysicalEventRefl"] = dMaxEventReflectance;
            }

            // Section rows are matched on CableReportEventNumber here, as in the average row.
            dAdditionalDataRowsEventSection = dataSet.Tables["OtdrSingleTraceSectionEvent"].Select("CableReportEventNumber= '" + i.ToString() + "'");
            if (dAdditionalDataRowsEventSection.Length != 0)
            {
                if (!dAdditionalDataRowsEventSection[0]["Loss"].ToString().Equals(String.Empty))
                {
                    dMaxSectionLoss = (double)dAdditionalDataRowsEventSection[0]["Loss"];
                }
                if (!dAdditionalDataRowsEventSection[0]["Attenuation"].ToString().Equals(String.Empty))
                {
                    dMaxSectionAttenuation = (double)dAdditionalDataRowsEventSection[0]["Attenuation"];
                }

                foreach (DataRow dr in dAdditionalDataRowsEventSection)
                    CalculateSectionMax(ref dMaxSectionLoss, ref dMaxSectionAttenuation, dr);

                // Section maxima are written only for OTDR files or BDR files in the virtual list.
                if (measurement.TestFile.FileType == "OTDR" || (measurement.TestFile.FileType == "BDR" && CheckIfVirtualListContainsMeasurement(measurement)))
                {
                    if (!double.IsNaN(dMaxSectionLoss))
                        dataRow["SummarySectionLoss"] = dMaxSectionLoss;
                    if (!double.IsNaN(dMaxSectionAttenuation))
                        dataRow["SummarySectionAttenuation"] = dMaxSectionAttenuation;
                }
            }

            dataSet.Tables["CableReportSummary"].Rows.Add(dataRow);
        }

        /// <summary>
        /// Writes "found/total" strings for events and for sections at this position. Rows whose
        /// OTDRID starts with OTDR count one each, while BDR rows, and distinct BDR ids, count as
        /// one per three through integer division.
        /// </summary>
        private void FillSummaryInfoEventOccurence(int i, IMeasurement measurement)
        {
            string occurenceLoss = string.Empty;
            string occurenceRefl = string.Empty;
            DataRow dataRow;
            DataRow[] dAdditionalDataRowsEvent;
            DataRow[] dAdditionalDataRowsEventBIDIRID;
            DataRow[] dAdditionalDataRowsEventDistinctOTDRID;
            DataRow[] dAdditionalDataRowsEventDistinctBIDIRID;

            dataRow = dataSet.Tables["CableReportEventOccurenceSummary"].NewRow();
            dataRow["SummaryTypeID"] = 4;
            dataRow["SummaryTypeName"] = "Occurrences";
            dataRow["IndexID"] = i;

            // LIKE 'OTDR%' and LIKE 'BDR%' split the rows by the prefix of their OTDRID; ids with
            // neither prefix are counted in no group.
            dAdditionalDataRowsEvent = dataSet.Tables["OtdrSingleTraceEvent"].Select("CableReportEventTitleNumber= '" + i.ToString() + "' and OTDRID Like 'OTDR%'");
            dAdditionalDataRowsEventBIDIRID = dataSet.Tables["OtdrSingleTraceEvent"].Select("CableReportEventTitleNumber= '" + i.ToString() + "' and OTDRID Like 'BDR%'");
            // ToTable(true, "OTDRID") returns one row per distinct OTDRID in the whole table,
            // giving the number of traces the occurrence is measured against.
            dAdditionalDataRowsEventDistinctOTDRID = dataSet.Tables["OtdrSingleTraceEvent"].DefaultView.ToTable(true, "OTDRID").Select("OTDRID Like 'OTDR%'");
            dAdditionalDataRowsEventDistinctBIDIRID = dataSet.Tables["OtdrSingleTraceEvent"].DefaultView.ToTable(true, "OTDRID").Select("OTDRID Like 'BDR%'");

            if (dAdditionalDataRowsEvent.Length != 0)
            {
                // Example: 2 OTDR rows and 6 BDR rows at this position, against 3 distinct OTDR
                // ids and 6 distinct BDR ids, gives (2 + 6/3) / (3 + 6/3) = "4/5". Seven BDR rows
                // would still add only 2, because the remainder is dropped.
                occurenceLoss = (dAdditionalDataRowsEvent.Length + dAdditionalDataRowsEventBIDIRID.Length / 3).ToString() + @"/" + (dAdditionalDataRowsEventDistinctOTDRID.Length + dAdditionalDataRowsEventDistinctBIDIRID.Length / 3).ToString();

                // The string is never empty at this point, so the column is always written inside
                // this branch.
                if (!String.IsNullOrEmpty(occurenceLoss))
                    dataRow["SummaryEventOccurence"] = occurenceLoss;
            }

            // Same counting over the section table, using CableReportEventNumber as the position
            // column.
            dAdditionalDataRowsEvent = dataSet.Tables["OtdrSingleTraceSectionEvent"].Select("CableReportEventNumber= '" + i.ToString() + "' and OTDRID Like 'OTDR%'");
            dAdditionalDataRowsEventBIDIRID = dataSet.Tables["OtdrSingleTraceSectionEvent"].Select("CableReportEventNumber= '" + i.ToString() + "' and OTDRID Like 'BDR%'");
            dAdditionalDataRowsEventDistinctOTDRID = dataSet.Tables["OtdrSingleTraceSectionEvent"].DefaultView.ToTable(true, "OTDRID").Select("OTDRID Like 'OTDR%'");
            dAdditionalDataRowsEventDistinctBIDIRID = dataSet.Tables["OtdrSingleTraceSectionEvent"].DefaultView.ToTable(true, "OTDRID").Select("OTDRID Like 'BDR%'");

            // The event and section counts are independent; either column stays blank when no
            // OTDR-prefixed rows match at this position.
            if (dAdditionalDataRowsEvent.Length != 0)
            {
                occurenceRefl = (dAdditionalDataRowsEvent.Length + dAdditionalDataRowsEventBIDIRID.Length / 3).ToString() + @"/" + (dAdditionalDataRowsEventDistinctOTDRID.Length + dAdditionalDataRowsEventDistinctBIDIRID.Length / 3).ToString();

                if (!String.IsNullOrEmpty(occurenceRefl))
                    dataRow["SummarySectionOccurence"] = occurenceRefl;
            }
            // When neither count applies, the row still goes in with only its type and index set.
            dataSet.Tables["CableReportEventOccurenceSummary"].Rows.Add(dataRow);
        }

        /// <summary>
        /// Checks if the virtual measurement created with OTDR as primary is present in the original OTDR list or not
        /// </summary>
        /// <param name="measurement">single OTDR or BIDIR measurement</param>
        /// <returns>true if present, otherwise false</returns>
        static bool CheckIfVirtualListContainsMeasurement(IMeasurement measurement)
        {
            // Matches by test file name only, so two measurements sharing a file name both count
            // as present.
            bool isVirtualListContains = false;

            foreach (IMeasurement drrows in ReportDataBaseBuilder.VirtualBidirMeasurements)
            {
                if (drrows.TestFile.FileName == measurement.TestFile.FileName)
                {
                    isVirtualListContains = true;
                    break;
                }
            }
            return isVirtualListContains;
        }

        /// <summary>
        /// Calculate section min.
        /// </summary>
        /// <param name="minSectionLoss">min section loss.</param>
        /// <param name="minSectionAttenuation">min section attenuation.</param>
        /// <param name="dr">dr.</param>
        private static void CalculateSectionMin(ref double minSectionLoss, ref double minSectionAttenuation, DataRow dr)
        {
            // Each column is handled on its own: an empty cell leaves that running value
            // unchanged, a NaN running value takes the first real one, and otherwise the smaller
            // value is kept.
            if (!dr["Loss"].ToString().Equals(String.Empty))
                if (!double.IsNaN(minSectionLoss))
                {
                    if ((double)dr["Loss"] < minSectionLoss)
                    {
                        minSectionLoss = (double)dr["Loss"];
                    }
                }
                else
                {
                    minSectionLoss = (double)dr["Loss"];
                }

            if (!dr["Attenuation"].ToString().Equals(String.Empty))
                if (!double.IsNaN(minSectionAttenuation))
                {
                    if ((double)dr["Attenuation"] < minSectionAttenuation)
                    {
                        minSectionAttenuation = (double)dr["Attenuation"];
                    }
                }
                else
                {
                    minSectionAttenuation = (double)dr["Attenuation"];
                }
        }
        /// <summary>
        /// Same pattern as CalculateSectionMin, keeping the larger section loss and attenuation.
        /// </summary>
        private static void CalculateSectionMax(ref double maxSectionLoss, ref double maxSectionAttenuation, DataRow dr)
        {
            // Empty cells (DBNull) are skipped; NaN in the running value means no value seen yet.
            if (!dr["Loss"].ToString().Equals(String.Empty))
                if (!double.IsNaN(maxSectionLoss))
                {
                    if ((double)dr["Loss"] > maxSectionLoss)
                    {
                        maxSectionLoss = (double)dr["Loss"];
                    }
                }
                else
                {
                    maxSectionLoss = (double)dr["Loss"];
                }

            if (!dr["Attenuation"].ToString().Equals(String.Empty))
                if (!double.IsNaN(maxSectionAttenuation))
                {
                    if ((double)dr["Attenuation"] > maxSectionAttenuation)
                    {
                        maxSectionAttenuation = (double)dr["Attenuation"];
                    }
                }
                else
                {
                    maxSectionAttenuation = (double)dr["Attenuation"];
                }
        }

        /// <summary>
        /// Keeps the larger event loss and reflectance, with the same empty and NaN rules as the
        /// section helpers.
        /// </summary>
        private static void CalculateEventMax(ref double maxEventLoss, ref double maxEventReflectance, DataRow dr)
        {
            if (!dr["Loss"].ToString().Equals(String.Empty))
                if (!double.IsNaN(maxEventLoss))
                {
                    if ((double)dr["Loss"] > maxEventLoss)
                    {
                        maxEventLoss = (double)dr["Loss"];
                    }
                }
                else
                {
                    maxEventLoss = (double)dr["Loss"];
                }
            if (!dr["Refl"].ToString().Equals(String.Empty))
                if (!double.IsNaN(maxEventReflectance))
                {
                    if ((double)dr["Refl"] > maxEventReflectance)
                    {
                        maxEventReflectance = (double)dr["Refl"];
                    }
                }
                else
                {
                    maxEventReflectance = (double)dr["Refl"];
                }
        }

        /// <summary>
        /// Keeps the smaller event loss and reflectance. Reflectance is compared as a signed
        /// number, so the lowest value wins even when all values are negative.
        /// </summary>
        private static void CalculateEventMin(ref double minEventLoss, ref double minEventReflectance, DataRow dr)
        {
            if (!dr["Loss"].ToString().Equals(String.Empty))
                if (!double.IsNaN(minEventLoss))
                {
                    if ((double)dr["Loss"] < minEventLoss)
                    {
                        minEventLoss = (double)dr["Loss"];
                    }
                }
                else
                {
                    minEventLoss = (double)dr["Loss"];
                }
            if (!dr["Refl"].ToString().Equals(String.Empty))
                if (!double.IsNaN(minEventReflectance))
                {
                    if ((double)dr["Refl"] < minEventReflectance)
                    {
                        minEventReflectance = (double)dr["Refl"];
                    }
                }
                else
                {
                    minEventReflectance = (double)dr["Refl"];
                }
        }


        /// <summary>
        /// Build cable report fiber id list table.
        /// </summary>
        /// <param name="measurement">Measurement.</param>
        private void BuildCableReportFiberIdListTable(IMeasurement measurement, int id)
        {
            // Adds one CableReportFiberIDList row per distinct fiber, wavelength and OTDRID
            // combination for OTDR measurements, or, for BDR measurements, a block of four rows
            // per matching BidirTrace row.
            if (measurement.MeasurementType == "OTDR")
            {
                // Scans every OtdrSingleTrace row, not only this measurement's, so the duplicate
                // check below is what keeps later measurements from adding the same trace again.
                for (int rowCounterSingleTrace = 0; rowCounterSingleTrace < dataSet.Tables["OtdrSingleTrace"].Rows.Count; rowCounterSingleTrace++)
                {
                    //As only OTDRSingleTrace table is heavily updated, we can use it for filling in the details of the distinct combination of details
                    if (dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["OTDRID"].ToString().Contains("OTDR"))
                    {
                        // Any existing row with the same FiberID, WaveLength and SortedOTDRID2
                        // (the raw OTDRID) means this trace was already listed.
                        List<DataRow> dAdditionalRows = new List<DataRow>();
                        foreach (DataRow dr in dataSet.Tables["CableReportFiberIDList"].Rows)
                        {
                            if (dr["FiberID"].ToString() == dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["FiberId"].ToString()
                               && dr["WaveLength"].ToString() == dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["Wavelength"].ToString()
                               && dr["SortedOTDRID2"].ToString() == dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["OTDRID"].ToString())
                            {
                                dAdditionalRows.Add(dr);
                            }
                        }
                        if (dAdditionalRows.ToArray().Length == 0)
                        {
                            DataRow dataRow;
                            dataRow = dataSet.Tables["CableReportFiberIDList"].NewRow();
                            dataRow["FiberId"] = dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["FiberId"].ToString();
                            dataRow["WaveLength"] = dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["Wavelength"].ToString();
                            dataRow["PassFail"] = dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["PassFail"].ToString();
                            dataRow["CableID"] = dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["CableID"].ToString();
                            dataRow["CableReportID"] = dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["CableReportID"].ToString();

                            //if OTDR single trace contains OTDR then remove OTDR from start of string(containing OTDRID)
                            if (dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["OTDRID"].ToString().Contains("OTDR"))
                                dataRow["SortedID"] = dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["OTDRID"].ToString().Remove(0, 4);
                            else
                                dataRow["SortedID"] = dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["OTDRID"].ToString().Remove(0, 3);

                            // Advanced here even though OTDR rows take SortedID from their OTDRID,
                            // so bidirectional rows added later continue from a higher number.
                            sortedId++;
                            dataRow["SortedOTDRID2"] = dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["OTDRID"].ToString();

                            // SortedOTDRID joins the id with the ThresholdStatus of the first
                            // event row for that id, e.g. OTDR12_ followed by the status; it stays
                            // unset when the trace has no events.
                            DataRow[] dAdditionalRowsEvent = dataSet.Tables["OtdrSingleTraceEvent"].Select("OTDRID='" + dataRow["SortedOTDRID2"] + "'");
                            if (dAdditionalRowsEvent.Length != 0)
                            {
                                dataRow["SortedOTDRID"] = dataRow["SortedOTDRID2"] + "_" + dAdditionalRowsEvent[0]["ThresholdStatus"];
                            }

                            // Span ORL and span loss are stored as strings, and only when present
                            // and finite.
                            if (!dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["SpanORL"].ToString().Equals(string.Empty) && !double.IsNaN(Convert.ToDouble(dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["SpanORL"])) && !double.IsInfinity(Convert.ToDouble(dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["SpanORL"])))
                                dataRow["TotalORL"] = dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["SpanORL"].ToString();

                            if (!dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["SpanLoss"].ToString().Equals(string.Empty) && !double.IsNaN(Convert.ToDouble(dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["SpanLoss"])) && !double.IsInfinity(Convert.ToDouble(dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["SpanLoss"])))
                                dataRow["TotalLoss"] = dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["SpanLoss"].ToString();

                            // Splice losses are copied as their original values, and only when
                            // present and not NaN; these cells are cast directly, so they must
                            // hold doubles.
                            if (!dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["MaximumSpliceLoss"].ToString().Equals(string.Empty) && !double.IsNaN((double)dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["MaximumSpliceLoss"]))
                                dataRow["MaxSpliceLoss"] = dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["MaximumSpliceLoss"];

                            if (!dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["AverageSpliceLoss"].ToString().Equals(string.Empty) && !double.IsNaN((double)dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["AverageSpliceLoss"]))
                                dataRow["AverageSpliceLoss"] = dataSet.Tables["OtdrSingleTrace"].Rows[rowCounterSingleTrace]["AverageSpliceLoss"];
                                                        
                            dataSet.Tables["CableReportFiberIDList"].Rows.Add(dataRow);
                        }
                    }
                }
            }

            // Each BidirTrace row whose FilePath equals this measurement's file name produces four
            // rows, in order: a placeholder, A to B, B to A, and the average.
            if (measurement.MeasurementType == "BDR")
            {
                for (int rowCounterBiDirTrace = 0; rowCounterBiDirTrace < dataSet.Tables["BidirTrace"].Rows.Count; rowCounterBiDirTrace++)
                {
                    if (measurement.TestFile.FileName == dataSet.Tables["BidirTrace"].Rows[rowCounterBiDirTrace]["FilePath"].ToString())
                    {
                        // Placeholder row with FiberId "0" and a plain numeric SortedOTDRID2 from
                        // the per-instance default counter, so it carries no pass/fail, cable id
                        // or SortedOTDRID.
                        FillAdditionalDataEntriesForBiDir(measurement, "0", sortedOtdrIdForDefaultRow, dataSet.Tables["BidirTrace"].Rows[rowCounterBiDirTrace], null);
                        sortedOtdrIdForDefaultRow++;
                        // Drops the first three characters of BIDIRTraceID and parses the rest as
                        // an integer; an id like BDR5 gives 5, and a non-numeric remainder throws.
                        sortedOtdrId = Convert.ToInt32(dataSet.Tables["BidirTrace"].Rows[rowCounterBiDirTrace]["BIDIRTraceID"].ToString().Remove(0, 3));
                        // With a start value of 5, the three direction rows get SortedOTDRID2
                        // values BDR5 (A to B), BDR6 (B to A) and BDR7 (average).
                        FillAdditionalDataEntriesForBiDir(measurement, "Normal", sortedOtdrId, dataSet.Tables["BidirTrace"].Rows[rowCounterBiDirTrace], "Trace A To B Measurement Details Table");
                        sortedOtdrId++;

                        FillAdditionalDataEntriesForBiDir(measurement, "Normal", sortedOtdrId, dataSet.Tables["BidirTrace"].Rows[rowCounterBiDirTrace], "Trace B To A Measurement Details Table");
                        sortedOtdrId++;

                        FillAdditionalDataEntriesForBiDir(measurement, "Average", sortedOtdrId, dataSet.Tables["BidirTrace"].Rows[rowCounterBiDirTrace], "Measurement Details Table");
                        // The next matching trace sets this again from its own id before using it.
                        sortedOtdrId = 0;
                    }
                }
            }
        }

        /// <summary>
        /// DataSet data.
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        /// <param name="dataTable">DataTable.</param>
        /// <returns>DataRow.</returns>
        private List<DataRow> GetRows(Dictionary<string, object> parameter, DataTable dataTable)
        {
            // Returns every row whose cells, compared as strings, equal all given key values; an
            // empty dictionary matches every row, and a key missing from the table throws.
            List<DataRow> dataRows = new List<DataRow>();

            foreach (DataRow dataRow in dataTable.Rows)
            {
                // To check for parameters
                bool allKeysMatch = true;
                foreach (string key in parameter.Keys)
                {
                    if (dataRow[key].ToString() == parameter[key].ToString())
                    {
                        // Once any key mismatches, the flag stays false for the rest of the keys.
                        allKeysMatch = allKeysMatch && true;
                    }
                    else
                    {
                        allKeysMatch = false;
                    }
                }
                if (allKeysMatch)
                {
                    dataRows.Add(dataRow);
                }
            }
            return dataRows;
        }

        /// <summary>
        /// Fill additional report info.
        /// </summary>
        /// <param name="measurement">Measurement.</param>
        /// <param name="rowType">rowType.</param>
        /// <param name="dataRow">dataRow.</param>
        private void FillAdditionalDataEntriesForBiDir(IMeasurement measurement, string rowType, int sortedOtdrId, DataRow dataRow, string traceDirection)
        {
            // Builds one fiber list row from a BidirTrace row. rowType "Normal" takes the fiber id
            // from the direction's identification group, "Average" and "0" use that word as the
            // fiber id, and only "Normal" and "Average" rows get pass/fail, cable id and an
            // OTDRID-style key.
            DataRow row = dataSet.Tables["CableReportFiberIDList"].NewRow();

            if (rowType != "Normal")
                row["FiberId"] = rowType;
            else if (measurement.TestFile.FileType == "OTDR")
                row["FiberId"] = dataRow["FiberId"].ToString();
            else if (measurement.TestFile.FileType == "BDR")
            {
                // traceDirection picks which identification section supplies the fiber id; a BDR
                // "Normal" row with any other direction leaves FiberId unset.
                if (traceDirection == "Trace A To B Measurement Details Table")
                    row["FiberId"] = measurement.MeasurementData["Trace A To B Identification"].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Fiber ID"].DisplayValue;
                else if (traceDirection == "Trace B To A Measurement Details Table")
                    row["FiberId"] = measurement.MeasurementData["Trace B To A Identification"].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Fiber ID"].DisplayValue;
            }

            row["WaveLength"] = dataRow["Wavelength"].ToString();

            if (rowType == "Average" || rowType == "Normal")
            {
                // Pass/fail comes from the first row of the result table named by traceDirection,
                // so that table must exist and have at least one row.
                if (traceDirection != null)
                    row["PassFail"] = measurement.MeasurementResultData[traceDirection].Rows[0][Ralsanex.FastReporter.Otdr.Properties.Resource.EventTable_Pass_FailColumn].ToString();
            }
            //Care should be taken with cable id as it is to be filled in only when avergae or normal else all three files will have record with the cable id filled in and that may not be desired.
            if (rowType == "Average" || rowType == "Normal")
            {
                // For BDR files the cable id is the first identifier of the measurement's
                // identification section, so the direction rows and the average row of one trace
                // share it.
                if (measurement.MeasurementType == "OTDR")
                    row["CableID"] = dataRow["CableID"];
                else if (measurement.MeasurementType == "BDR")
                    row["CableID"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers0"].DisplayValue;
            }
            // Fixed at 1 for these rows, while OTDR rows copy CableReportID from their trace.
            row["CableReportID"] = 1;
            // Each bidirectional row takes the next instance-wide SortedID, e.g. 10000, 10001 and
            // so on in insertion order, after any advances made by OTDR rows.
            row["SortedID"] = sortedId;
            sortedId++;

            if (rowType == "Average" || rowType == "Normal")
            {
                if (measurement.MeasurementType == "OTDR")
                    row["SortedOTDRID2"] = "OTDR" + sortedOtdrId;
                else if (measurement.MeasurementType == "BDR")
                    row["SortedOTDRID2"] = "BDR" + sortedOtdrId;

                // As for OTDR rows, SortedOTDRID appends the ThresholdStatus of the first event
                // row with this id, and stays unset when the id has no events.
                DataRow[] dAdditionalRowsEvent = dataSet.Tables["OtdrSingleTraceEvent"].Select("OTDRID='" + row["SortedOTDRID2"] + "'");
                if (dAdditionalRowsEvent.Length != 0)
                {
                    row["SortedOTDRID"] = row["SortedOTDRID2"] + "_" + dAdditionalRowsEvent[0]["ThresholdStatus"];
                }
            }
            else
                row["SortedOTDRID2"] = sortedOtdrId;

            // Span loss is tested against DBNull directly, while the splice losses below use the
            // empty-string test; all three skip NaN.
            if (dataRow["SpanLoss"] != DBNull.Value && !double.IsNaN((double)dataRow["SpanLoss"]))
                row["TotalLoss"] = dataRow["SpanLoss"].ToString();

            if (!dataRow["MaximumSpliceLoss"].ToString().Equals(string.Empty) && !double.IsNaN((double)dataRow["MaximumSpliceLoss"]))
                row["MaxSpliceLoss"] = dataRow["MaximumSpliceLoss"];

            if (!dataRow["AverageSpliceLoss"].ToString().Equals(string.Empty) && !double.IsNaN((double)dataRow["AverageSpliceLoss"]))
                row["AverageSpliceLoss"] = dataRow["AverageSpliceLoss"];

            dataSet.Tables["CableReportFiberIDList"].Rows.Add(row);
        }

        /// <summary>
        /// Sorts files by measurement direction: AB and BA go to the OTDR list, Bidir to the
        /// bidirectional list, and any other direction to neither; a file shared by several
        /// measurements is kept once.
        /// </summary>
        private void PopulateFileLists(List<IMeasurement> measurements)
        {
            foreach (IMeasurement measurement in measurements)
            {
                if (measurement.Direction == MeasurementDirection.AB || measurement.Direction == MeasurementDirection.BA)
                {
                    if (!otdrFileList.Contains(measurement.TestFile))
                    {
                        otdrFileList.Add(measurement.TestFile);
                    }
                }
                else if (measurement.Direction == MeasurementDirection.Bidir)
                {
                    if (!bidirFileList.Contains(measurement.TestFile))
                    {
                        bidirFileList.Add(measurement.TestFile);
                    }
                }
            }
        }

        private void GetEventTableResult()
        {
            // Collects each file's reader object, cast to the trace type of its list; a file that
            // is not an OtdrFile, or whose reader is of another type, throws InvalidCastException.
            List<Kernos.Optical.Measure> measures = new List<Kernos.Optical.Measure>();

            // OTDR files take precedence: the bidirectional list is read only when the OTDR list
            // is empty.
            if (otdrFileList != null && otdrFileList.Count > 0)
            {
                foreach (ITestFile testFile in otdrFileList)
                {
                    SinglePulseTrace spt = (SinglePulseTrace)((OtdrFile)testFile).DataReaderObject;
                    measures.Add(spt);
                }
            }
            else if(bidirFileList != null && bidirFileList.Count > 0)
            {
                foreach (ITestFile testFile in bidirFileList)
                {
                    BidirectionalTrace spt = (BidirectionalTrace)((OtdrFile)testFile).DataReaderObject;
                    measures.Add(spt);
                }
            }
        }
        #endregion
    }
}
