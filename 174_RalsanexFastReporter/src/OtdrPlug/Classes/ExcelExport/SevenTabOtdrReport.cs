/*
 * Builds the tables of a multi-sheet OTDR Excel report in a caller-supplied DataSet from OTDR and
 * BDR measurements. The constructor keeps only those two measurement types. FillReportDataSet then
 * builds an EventTable from the globally selected measurements and stores its span bounds and
 * reference flag in fields. It picks a reference trace and fills, in order, cable information,
 * measurement information, length, event and section tables. The event and section tables get one
 * column group per qualifying event, named by suffixing the event position to an enum name. Each
 * has one row per displayed measurement ID, followed by computed statistics columns and average
 * rows. Most private helpers read eventTable, the span fields, totalNoofFiber or
 * wavelengthOfSelectedFiles, so they only work after FillReportDataSet has set those fields.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Ralsanex.FastReporter.AnalysisTools;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    // For extending requirement the class has been modified to have IExcelReportExport type of loose coupling.
    class SevenTabOtdrReport: IExcelReportExport
    {
        #region class members declaration
        /// <summary>
        /// Target DataSet supplied by the caller. Every Fill method looks up its table by the name
        /// of a SevenTabOtdrTables member and writes cells by enum-member names, so those tables
        /// and fixed columns must already exist. The event and section tables also get columns
        /// added at run time.
        /// </summary>
        private readonly System.Data.DataSet sncfDataSet;
        /// <summary>
        /// OTDR and BDR measurements kept by the constructor, in the caller's order. The first one
        /// is the fallback reference trace, and the list drives the fiber count, wavelength list
        /// and length sheet.
        /// </summary>
        private readonly List<IMeasurement> finalMeasurements = new List<IMeasurement>();
        private List<IMeasurement> selectedOtdrMeasurements = new List<IMeasurement>();
        /// <summary>
        /// Supplies the rounding precisions, per-wavelength thresholds, macrobend tolerance pairs,
        /// pulse baseline and span-inclusion defaults used throughout the report.
        /// </summary>
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
        /// <summary>
        /// Resource manager used to look up localized group names such as the identification and
        /// additional-information groups read from MeasurementData.
        /// </summary>
        private readonly System.Resources.ResourceManager commonResourceManager = ServiceRepository.ResourceManager;
        /// <summary>
        /// Decides fiber ID equality for both the fiber count and the per-fiber row lookup. Two IDs
        /// count as the same fiber when CompareString returns 0.
        /// </summary>
        private readonly FieldComparer fiberIdComparer = new FieldComparer();

        /// <summary>
        /// Distinct fiber IDs in order of first appearance, filled by GetTotalNoofFiber. Its count
        /// is written to the cable sheet, and FillOtdrDeltaValue iterates it to pair rows per
        /// fiber.
        /// </summary>
        private List<string> totalNoofFiber = new List<string>();
        /// <summary>
        /// Distinct wavelength strings of the kept measurements, sorted as strings.
        /// FillApplicationThreshold parses them back to doubles, and FillMacrobendTolerance matches
        /// them by exact text, so their format must match the tolerance keys.
        /// </summary>
        private List<string> wavelengthOfSelectedFiles = new List<string>();
        /// <summary>
        /// Copied from eventTable.HasReference. It switches GetEventNo between reference event IDs
        /// and span-relative counts and changes which rows ManageEventType keeps.
        /// </summary>
        private bool isEventTableHasRefrenceTrace;

        /// <summary>
        /// Cached in FillEventTable before AddColumnInEventTables runs, because that method adds
        /// the per-event column groups to this table and to spliceLossTable.
        /// </summary>
        private DataTable spliceAndReflectanceTable;
        private DataTable spliceLossTable;
        /// <summary>
        /// EventTable built over the globally selected measurements. Its DtEvents, DtSections and
        /// DtMeasurementDetails tables are the row sources for the event and section sheets.
        /// </summary>
        private EventTable eventTable;

        /// <summary>
        /// Event-position bounds of the span, -1 until FillReportDataSet copies MinSpanStart and
        /// MaxSpanEnd. Span filtering and span-relative numbering compare event positions against
        /// these bounds.
        /// </summary>
        private int spanStartEvent = -1;
        private int spanEndEvent = -1;
        /// <summary>
        /// Trace whose identification, calibration, pulse and unit data fill the cable and
        /// measurement information sheets.
        /// </summary>
        private IMeasurement refrenceTrace;
        
        #endregion

        #region Public Methods
        /// <summary>
        /// Constructor has been changed to send List<IMeasurement> and DataSet as parameter rather than ReportMaster which should not have
        /// any dependency with Data Layer. If any extension is required for this class, it has to have multiple constructors with different
        /// parameters and if it is possible should try not to use this class directly instead implement IExcelReportExport .Import this class to
        /// calling module. This will reduce the extensibility enhancement.
        /// </summary>
        /// <param name="measurementList"></param>
        /// <param name="excelreportDataSet"></param>
        public SevenTabOtdrReport(List<IMeasurement> measurementList, DataSet excelreportDataSet)
        {
            this.sncfDataSet = excelreportDataSet;
            this.finalMeasurements.Clear();
            // Collecting IMeasurements with measurement Type is OTDR
            foreach(IMeasurement tempIMeasurement in measurementList)
            {
                // The type check is an exact, case-sensitive string comparison against "OTDR" and
                // "BDR".
                if (tempIMeasurement.MeasurementType == "OTDR"
                    || tempIMeasurement.MeasurementType == "BDR")
                {
                    // Later steps index MeasurementData and MeasurementResultData directly, so
                    // BuildMeasurementData is called whenever either one is missing.
                    if (tempIMeasurement.MeasurementData == null || tempIMeasurement.MeasurementResultData == null)
                    {
                        tempIMeasurement.BuildMeasurementData();
                    }
                    this.finalMeasurements.Add(tempIMeasurement);
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// In this method DataSet value passed from constructor will be filled.
        /// </summary>
        void IExcelReportExport.FillReportDataSet()
        {
            // Computed first because FillApplicationThreshold and FillMacrobendTolerance filter
            // their rows against this list.
            this.wavelengthOfSelectedFiles = this.FindWavelengthOfSelectedFiles();
            // The event table is built from OtdrBaseFileProcessing.SelectedMeasurements rather
            // than from finalMeasurements. The event, section and span-loss sheets therefore
            // follow that global selection, while the cable, length and fiber-count data follow
            // the constructor's list.
            this.eventTable = new EventTable(OtdrBaseFileProcessing.SelectedMeasurements, true);
            this.spanStartEvent = this.eventTable.MinSpanStart;
            this.spanEndEvent = this.eventTable.MaxSpanEnd;
            // This flag must be set before any GetEventNo call, because it selects the numbering
            // scheme used by captions, column filtering and validity checks.
            this.isEventTableHasRefrenceTrace = this.eventTable.HasReference;
            // Set before FillCableInformation writes the fiber count and before FillOtdrDeltaValue
            // loops over the fibers.
            totalNoofFiber = this.GetTotalNoofFiber();
            // The reference trace must be chosen before the Fill calls below, since the cable and
            // measurement information sheets read it directly.
            if (this.isEventTableHasRefrenceTrace)
            {
                // With a reference in the event table, the reference measurement comes from the
                // measurement management model service, not from finalMeasurements.
                refrenceTrace = ServiceRepository.FastReporterHaService.GetService<IMeasurementManagementModel>().ReferenceMeasurement;
            }
            else
            {
                // Without a reference, the first kept measurement is used. This indexing throws if
                // the constructor kept no OTDR or BDR measurement.
                refrenceTrace = finalMeasurements[0];
            }
            
            //Information of Cable
            FillCableInformation();

            //Measurement Information table.
            FillMeasurementInformationSheetTables();

            // Length OTDR Table
            FillLengthSheetTables();
            
            //Event Table
            //OTDR Data are left aligned in the EventTable.
            this.FillEventTable();

            //Section sheet
            this.FillSectionTable();
            
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the section sheet: one row per displayed measurement ID, with a column group per
        /// section between consecutive qualifying events. The steps that follow fill lengths and
        /// captions into the first row, then add per-row statistics and a final average row.
        /// </summary>
        private void FillSectionTable()
        {
            DataTable otdrSectionTable = sncfDataSet.Tables[SevenTabOtdrTables.OtdrSectionTable.ToString()];
            DataTable tempSectionEvents = this.eventTable.DtSections;
            DataTable measurementTable = this.eventTable.DtMeasurementDetails;
            // Distinct displayed measurement IDs in the order they first appear in DtEvents. Each
            // becomes one row of the section sheet.
            var measurementIdList = this.GetMeasurementIds(this.eventTable.DtEvents);
            // Adds a column group for every qualifying event except the last. It returns false
            // when fewer than two events qualify, and the rows then carry only fiber ID and
            // wavelength.
            bool isSectionLengthExist = AddColumnInSectionTable(otdrSectionTable, measurementIdList);
            // Passed into every attenuation fill as NaN. The cumulative-length cells of the first
            // row are overwritten later by ManageSectionLength; those of the other rows are left
            // as written here.
            double cumLength = double.NaN;
            foreach (int measurementId in measurementIdList)
            {
                string selectClause = string.Format("[{0}]={1}", "MeasurementID", measurementId);
                DataRow[] measurementRows = measurementTable.Select(selectClause);
                // The first detail row for the measurement supplies the fiber ID, read from the
                // column whose name comes from the "Identifiers" resource.
                string fiberId = measurementRows[0][ServiceRepository.ResourceManager.GetString("Identifiers")].ToString();
                // The wavelength cell is unboxed as a double and formatted without decimals, for
                // example 1550.0 becomes "1550". The cast throws if that column holds another
                // type.
                string wavelength = ((double)measurementRows[0][Resource.WaveLength]).ToString("F0");
                selectClause = string.Format("{0}={1} and [{2}]={3}", "MeasurementID", measurementId, "isDisplay", true);
                // Section rows are selected by measurement and display flag only, so one group can
                // hold AB, BA and Bidir rows of the same section.
                DataRow[] rowsForEventtables = tempSectionEvents.Select(selectClause);
                // Groups are keyed by "Event ID" here, unlike the event sheets, which use
                // "EventPosition". FillAttenuationTable therefore converts each key through
                // GetSectionNo to reach the section's column suffix.
                Dictionary<int, Dictionary<MeasurementDirection, DataRow>> listofEventColumnWise = this.GetGroupOfRows(rowsForEventtables, "Event ID");
                DataRow newSectionRow = otdrSectionTable.NewRow();
                
		        newSectionRow[OtdrSectionTable.OtdrSectionFiberId.ToString()] = fiberId;
                newSectionRow[OtdrSectionTable.OtdrSectionWavelength.ToString()] = wavelength;
                if (isSectionLengthExist)
                {
                    foreach (int columnNumber in listofEventColumnWise.Keys)
                    {
                        FillAttenuationTable(listofEventColumnWise[columnNumber], columnNumber,  measurementId, newSectionRow, cumLength);
                    }
                }
                otdrSectionTable.Rows.Add(newSectionRow);
            }
            // These post-steps follow a fixed order. Length and number captions go into the first
            // row. The statistics columns are computed for data rows only. The average row is
            // added last, so it is excluded from every other computation.
            this.ManageSectionLength(otdrSectionTable);
            this.ManageSectionNumber(otdrSectionTable);
            this.FillSectionStatisticsColumn(otdrSectionTable);
            this.FillSectionAverageRow(otdrSectionTable);
        }
        /// <summary>
        /// Fills the length and cumulative-length cells of the first row only, walking the length
        /// columns in the order they were added. AddColumnInSectionTable adds them in ascending
        /// event order, so the running total follows the fiber. For example, section lengths 1.5
        /// and 2.25 give cumulative values 1.5 and 3.75. A NaN length is written as NaN, and the
        /// next cumulative cell repeats the previous total.
        /// </summary>
        private void ManageSectionLength(DataTable otdrSectionTable)
        {
            double cumLength = 0;
            foreach(DataColumn dc in otdrSectionTable.Columns)
            {
                if(dc.ColumnName.Contains(OtdrSectionTable.OtdrSectionLength.ToString()))
                {
                    // Stripping the prefix leaves only the section number, for example the length
                    // column with suffix 4 yields "4". int.Parse throws if anything else remains
                    // in the name.
                    string columnNumber = dc.ColumnName.Replace(OtdrSectionTable.OtdrSectionLength.ToString(), string.Empty);
                    int numberofSection = int.Parse(columnNumber);
                    // The section length comes from the event table for that section number. It is
                    // rounded to the distance precision before it is added, and the sum is rounded
                    // again after each addition.
                    double sectionLength = eventTable.GetSectionCaption(numberofSection);
                    if (double.IsNaN(sectionLength) != true)
                    {
                        sectionLength = Ralsanex.FastReporter.Common.Utilities.FormatNumber(sectionLength, otdrProperties.DistanceAndLengthPrecisionValue);
                        cumLength += sectionLength;
                        cumLength = Ralsanex.FastReporter.Common.Utilities.FormatNumber(cumLength, otdrProperties.DistanceAndLengthPrecisionValue);
                    }
                    otdrSectionTable.Rows[0][dc.ColumnName] = sectionLength;
                    // The cumulative cell has the same numeric suffix as the length column, which
                    // AddColumnPatternInSectionTable guarantees because it creates both names from
                    // one section number.
                    otdrSectionTable.Rows[0][OtdrSectionTable.OtdrSectionCumulativeLength.ToString() + columnNumber] = cumLength;
                }
            }
        }
        /// <summary>
        /// Writes the section caption into the first row for every section-number column: the
        /// localized section word followed by the event number from GetEventNo. If GetEventNo
        /// returns an empty string, the caption ends with a trailing space.
        /// </summary>
        private void ManageSectionNumber(DataTable otdrSectionTable)
        {
            foreach (DataColumn dc in otdrSectionTable.Columns)
            {
                if(dc.ColumnName.Contains(OtdrSectionTable.OtdrSectionNumber.ToString()))
                {
                    string columnNumber = dc.ColumnName.Replace(OtdrSectionTable.OtdrSectionNumber.ToString(), string.Empty);
                    int evenNo = int.Parse(columnNumber);
                    columnNumber = this.GetEventNo(evenNo);
                    otdrSectionTable.Rows[0][dc.ColumnName] = Resource.Section + " " + columnNumber;
                }
            }        
        }
        /// <summary>
        /// Appends a row that averages each per-section average-attenuation column over the
        /// existing rows, skipping cells that are not doubles or are NaN. For example, 0.2, NaN and
        /// 0.4 give 0.3. A column with no valid value gets 0/0, which is NaN in double arithmetic.
        /// </summary>
        private void FillSectionAverageRow(DataTable otdrSectionTable)
        {
            DataRow averageRow = otdrSectionTable.NewRow();
            // The fiber-ID cell of this row holds the enum member name as a label, which marks it
            // as the summary row rather than a fiber.
            averageRow[OtdrSectionTable.OtdrSectionFiberId.ToString()] = OtdrSectionTable.OtdrSectionAverageOfAverageAttenuation.ToString();
            foreach(DataColumn dc in otdrSectionTable.Columns)
            {
                if(dc.ColumnName.Contains(OtdrSectionTable.OtdrSectionAttenuationAverage.ToString()))
                {
                double avg = 0;
                int count = 0;
                foreach(DataRow dr in otdrSectionTable.Rows)
                {
                        if (dr[dc.ColumnName] is double && !double.IsNaN((double)dr[dc.ColumnName]))
                        {
                            double temp = (double)dr[dc.ColumnName];
                            avg += temp;
                            count++;
                        }
                }
                avg = avg/count;
                    averageRow[dc.ColumnName] = avg;
                }
            }
            otdrSectionTable.Rows.Add(averageRow);
        }
        /// <summary>
        /// Adds three per-row statistics columns and fills them for the rows present at the time of
        /// the call. It must run before FillSectionAverageRow so the summary row is not included.
        /// </summary>
        private void FillSectionStatisticsColumn(DataTable otdrSectionTable)
        {
            otdrSectionTable.Columns.Add(OtdrSectionTable.OtdrSectionAverageOfAverageAttenuation.ToString(), typeof(double));
            otdrSectionTable.Columns[OtdrSectionTable.OtdrSectionAverageOfAverageAttenuation.ToString()].DefaultValue = double.NaN;

            //section wise maximum and minimum attenuation
            otdrSectionTable.Columns.Add(OtdrSectionTable.OtdrSectionAttenuationMaximum.ToString(), typeof(double));
            otdrSectionTable.Columns[OtdrSectionTable.OtdrSectionAttenuationMaximum.ToString()].DefaultValue = double.NaN;

            otdrSectionTable.Columns.Add(OtdrSectionTable.OtdrSectionAttenuationMinimum.ToString(), typeof(double));
            otdrSectionTable.Columns[OtdrSectionTable.OtdrSectionAttenuationMinimum.ToString()].DefaultValue = double.NaN;

            // For each row, the overall average is the mean of the valid per-section averages. The
            // minimum and maximum come from the distinct valid A->B and B->A values. For example,
            // A->B 0.3 and 0.5 with B->A 0.5 give the set {0.3, 0.5}, so the maximum is 0.5 and
            // the minimum 0.3.
            foreach(DataRow dr in otdrSectionTable.Rows)
            {
                double sectionAvg = 0;
                int sectionAvgcount = 0;
                List<double> attSorting = new List<double>();
                foreach(DataColumn dc in otdrSectionTable.Columns)
                {
                    if(dc.ColumnName.Contains(OtdrSectionTable.OtdrSectionAttenuationAverage.ToString()))
                    {
                        if (dr[dc.ColumnName] is double && !double.IsNaN((double)dr[dc.ColumnName]))
                        {
                            double temp = (double)dr[dc.ColumnName];
                            sectionAvg += temp;
                            sectionAvgcount++;
                        }
                    }

                    if (dc.ColumnName.Contains(OtdrSectionTable.OtdrSectionAttenuationAB.ToString()) || dc.ColumnName.Contains(OtdrSectionTable.OtdrSectionAttenuationBA.ToString()))
                    {
                        if (dr[dc.ColumnName] is double && !double.IsNaN((double)dr[dc.ColumnName]))
                        {
                            double temp = (double)dr[dc.ColumnName];
                            // Duplicate values are skipped. This does not change the result, since
                            // only the smallest and largest entries are read after sorting.
                            if (!attSorting.Contains(temp))
                            {
                                attSorting.Add(temp);
                            }
                        }
                    }
                }
                attSorting.Sort();
                // A row with no valid per-section average gets 0/0, which is NaN.
                sectionAvg = sectionAvg/sectionAvgcount;
                dr[OtdrSectionTable.OtdrSectionAverageOfAverageAttenuation.ToString()] = sectionAvg;
                // Without any valid directional value, the maximum and minimum cells keep their
                // column default.
                if(attSorting.Count > 0)
                {
                    dr[OtdrSectionTable.OtdrSectionAttenuationMaximum.ToString()] = attSorting[attSorting.Count-1];
                    dr[OtdrSectionTable.OtdrSectionAttenuationMinimum.ToString()] = attSorting[0];
                }
            }
        }
        /// <summary>
        /// Writes one section's cells into a section-sheet row. A group with three entries is
        /// bidirectional, and the Bidir row supplies the average and comment. Otherwise BA is used
        /// when present, else AB. The direction chosen here only selects which event row maps the
        /// Event ID to a section number. All entries are still written below.
        /// </summary>
        private void FillAttenuationTable(Dictionary<MeasurementDirection, DataRow> measurementRows, int eventId, int measurementId, DataRow newSectionRow, double cumLength)
        {
            bool isBidir = measurementRows.Keys.Count == 3;
            MeasurementDirection direction = MeasurementDirection.AB;
            if (isBidir)
            {
                direction = MeasurementDirection.Bidir;
            }
            else if (measurementRows.ContainsKey(MeasurementDirection.BA))
            {
                direction = MeasurementDirection.BA;
            }
            double length = double.NaN;
            // Maps the Event ID to the section's event position for this direction. A value of
            // zero or less means the section has no column or lies outside the span, and the
            // method returns without writing anything.
            int columnNumber = this.GetSectionNo(measurementId, eventId, direction);
            // Looks up the event that ends this section, the next Event ID, for the span test on
            // the same direction.
            Event endPhysicalEvent = this.GetPhysicalEventAfterSectionNo(measurementId, eventId, direction);
            if (columnNumber <= 0)
            {
                return;
            }
            // These names must match those created by AddColumnPatternInSectionTable for the same
            // number. Otherwise the writes throw and are swallowed by the catch below.
            string columnNumberColumnName = OtdrSectionTable.OtdrSectionNumber.ToString() + columnNumber.ToString();
            string commentColumnName = OtdrSectionTable.OtdrSectionComment.ToString() + columnNumber.ToString();
            string lengthColumnName = OtdrSectionTable.OtdrSectionLength.ToString() + columnNumber.ToString();
            string cumulengthColumnName = OtdrSectionTable.OtdrSectionCumulativeLength.ToString() + columnNumber.ToString();
            string abColumnName = OtdrSectionTable.OtdrSectionAttenuationAB.ToString() + columnNumber.ToString();
            string baColumnName = OtdrSectionTable.OtdrSectionAttenuationBA.ToString() + columnNumber.ToString();
            string avgColumnName = OtdrSectionTable.OtdrSectionAttenuationAverage.ToString() + columnNumber.ToString();

            // Any exception in the block, such as a missing column or a non-double cell, is caught
            // and ignored. The row keeps whatever cells were already written.
            try 
            {
                // Passing Unknown as the type limits the check to the reference and span rules, so
                // sections are not filtered by event type.
                if (!this.IsValidEvent(columnNumber, OtdrEnums.EventTypeName.Unknown))
                {
                    return;
                }

                newSectionRow[columnNumberColumnName] = Resource.Section + " " + this.GetEventNo(columnNumber);
                foreach (MeasurementDirection direc in measurementRows.Keys)
                {
                    DataRow measurementRow = measurementRows[direc];
                    
                    double attenuation = Ralsanex.FastReporter.Common.Utilities.FormatNumber((double)measurementRow[Resource.Attenuation],
                        otdrProperties.LossPrecisionValue);
                    double sectionLength = Ralsanex.FastReporter.Common.Utilities.FormatNumber((double)measurementRow[Resource.Length],
                        otdrProperties.DistanceAndLengthPrecisionValue);
                    string directionString = string.Empty;
                    Verdict attenuationVarify = Verdict.Pass; // default value
                    string comment = measurementRow[ServiceRepository.ResourceManager.GetString("Comments")]==null?string.Empty:
                        measurementRow[ServiceRepository.ResourceManager.GetString("Comments")].ToString();
                    // In a bidirectional group, the AB and BA rows only set their own attenuation
                    // cells, and the Bidir row supplies the average, comment, length and
                    // cumulative length. In a unidirectional group, the single row supplies all of
                    // them.
                    switch (direc)
                    {
                        case MeasurementDirection.AB:
                            newSectionRow[abColumnName] = attenuation;
                            directionString = "A->B";
                            if (!isBidir)
                            {
                                newSectionRow[cumulengthColumnName] = cumLength;
                                newSectionRow[avgColumnName] = attenuation;
                                newSectionRow[commentColumnName] = comment;
                                newSectionRow[lengthColumnName] = length;
                                
                            }
                            break;
                        case MeasurementDirection.BA:
                            newSectionRow[baColumnName] = attenuation;
                            directionString = "B->A";
                            if (!isBidir)
                            {
                                newSectionRow[cumulengthColumnName] = cumLength;
                                newSectionRow[avgColumnName] = attenuation;
                                newSectionRow[commentColumnName] = comment;
                                newSectionRow[lengthColumnName] = length;
                            }
                            break;
                        case MeasurementDirection.Bidir:
                            directionString = "Average";
                            newSectionRow[cumulengthColumnName] = cumLength;
                            newSectionRow[avgColumnName] = attenuation;
                            newSectionRow[commentColumnName] = comment;
                            newSectionRow[lengthColumnName] = length;
                            break;
                    }
                    if (attenuationVarify == Verdict.Fail 
                        && columnNumber<this.spanEndEvent && columnNumber>=this.spanStartEvent 
                        && !this.IsEventOutOfSpan(endPhysicalEvent, measurementId, direc))
                    {
                        this.FillFiberSectionFailTable(newSectionRow, directionString, columnNumber, attenuation, comment);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Appends one row to the fiber-section fail sheet, copying fiber ID and wavelength from
        /// the section row just filled. The section number is written only when GetEventNo yields
        /// one; otherwise that cell keeps its default.
        /// </summary>
        private void FillFiberSectionFailTable(DataRow newSectionRow, string directionString, int sectionNo, double attenuation, string comment)
        {
            string eventNo = this.GetEventNo(sectionNo);
            DataTable targetTable = sncfDataSet.Tables[SevenTabOtdrTables.FiberSectionFailReport.ToString()];
            DataRow newSectionFailRow = targetTable.NewRow();
            newSectionFailRow[FiberSectionFailReport.FiberSectionFailFiberId.ToString()] = newSectionRow[OtdrSectionTable.OtdrSectionFiberId.ToString()];
            newSectionFailRow[FiberSectionFailReport.FiberSectionFailWavelength.ToString()] = newSectionRow[OtdrSectionTable.OtdrSectionWavelength.ToString()];
            if(eventNo != string.Empty)
            {
                newSectionFailRow[FiberSectionFailReport.FiberSectionFailSectionNo.ToString()] = eventNo;
            }
            newSectionFailRow[FiberSectionFailReport.FiberSectionFailDirection.ToString()] = directionString;
            newSectionFailRow[FiberSectionFailReport.FiberSectionFailAttenuation.ToString()] = attenuation;
            newSectionFailRow[FiberSectionFailReport.FiberSectionFailComment.ToString()] = comment;
            targetTable.Rows.Add(newSectionFailRow);
        }
        /// <summary>
        /// Collects the event positions of all displayed measurements that pass the span and
        /// reference filter, keyed in ascending order. It then adds a section column group for
        /// every key except the highest, since the last event starts no section. For example,
        /// qualifying positions 2, 5 and 9 add groups 2 and 5 and return true; a single qualifying
        /// position adds nothing and returns false.
        /// </summary>
        private bool AddColumnInSectionTable(DataTable otdrSectionTable, List<int> measurementIdList)
        {
            bool isRequired = false;
            SortedDictionary<int, OtdrEnums.EventTypeName> eventAndType = new SortedDictionary<int, OtdrEnums.EventTypeName>();
            DataTable tempEvents = this.eventTable.DtEvents;
            foreach (int tempMeasurementId in measurementIdList)
            {
                string selectClause = string.Format("{0}={1} and [{2}]={3}", "MeasurementID",
                    tempMeasurementId, "isDisplay", true);
                DataRow[] rowsForEventtables = tempEvents.Select(selectClause);
                Dictionary<int, Dictionary<MeasurementDirection, DataRow>> listofEventColumnWise = 
                    this.GetGroupOfRows(rowsForEventtables, "EventPosition");
                OtdrEnums.EventTypeName temptype = OtdrEnums.EventTypeName.Unknown;
                int tempEventnumber = -1;
                foreach (int columnNumber in listofEventColumnWise.Keys)
                {
                    Dictionary<MeasurementDirection, DataRow> tempDictionary = listofEventColumnWise[columnNumber];
                    int totalrow = tempDictionary.Keys.Count;
                    if (totalrow >= 1)
                    {
                        this.GetEventNumberAndEventTypeFromMeasurementRow(tempDictionary, out temptype, out tempEventnumber);
                        // Because && binds tighter than ||, an event qualifies in three cases. It
                        // qualifies with a reference trace and OutsideSpan off when it has a
                        // reference event number. It qualifies with OutsideSpan off when it lies
                        // inside the span bounds. It always qualifies when OutsideSpan is on.
                        if (this.isEventTableHasRefrenceTrace && !ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan
                            && this.GetEventNo(tempEventnumber) != string.Empty
                            || (!ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan
                            && this.GetEventNo(tempEventnumber, this.spanStartEvent, this.spanEndEvent) != string.Empty || ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan))
                        {
                            // When several measurements report the same position, the stored type
                            // is replaced by the newer one. Once a non-reflective-class type is
                            // stored, it is kept.
                            if (!eventAndType.ContainsKey(tempEventnumber))
                            {
                                eventAndType.Add(tempEventnumber, temptype);
                            }
                            else
                            {
                                if (this.GetEventType(eventAndType[tempEventnumber]) != OtdrEnums.EventTypeName.NonReflectiveFault)
                                {
                                    eventAndType[tempEventnumber] = temptype;
                                }
                            }
                        }
                    }
                }
            }
            int counter = 0;
            foreach (int columnNumber in eventAndType.Keys)
            {
                // The counter skips the last key, so N qualifying events give N-1 section column
                // groups.
                if (counter < (eventAndType.Keys.Count - 1))
                {
                    this.AddColumnPatternInSectionTable(otdrSectionTable, columnNumber);
                    isRequired = true;
                }
                counter = counter + 1;
            }
            return isRequired;
        }
        /// <summary>
        /// Decides whether an event at a given position gets cells in a row. With Unknown as the
        /// type, only the span rules apply. It fails when there is no reference, OutsideSpan is off
        /// and the position has no span-relative number, or when OutsideSpan is off and the
        /// position lies outside the span bounds. With a known type, any type outside the
        /// non-reflective class also fails, for example an Echo event is always rejected.
        /// </summary>
        private bool IsValidEvent(int columnNumber, OtdrEnums.EventTypeName tempEventtype)
        {
            bool result = true;
            if (tempEventtype != OtdrEnums.EventTypeName.Unknown)
            {
                if ((!this.isEventTableHasRefrenceTrace 
                    && !ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan 
                    && this.GetEventNo(columnNumber) == string.Empty) 
                    || this.GetEventType(tempEventtype) != OtdrEnums.EventTypeName.NonReflectiveFault)
                {
                    result = false;
                }
                else if ((!ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan 
                    && this.GetEventNo(columnNumber, this.spanStartEvent, this.spanEndEvent) == string.Empty) 
                    || this.GetEventType(tempEventtype) != OtdrEnums.EventTypeName.NonReflectiveFault)
                {
                    result = false;
                }
            }
            else
            {
                // With OutsideSpan on, neither condition can hold for an Unknown type, so every
                // position is accepted.
                if ((!this.isEventTableHasRefrenceTrace 
                    && !ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan 
                    && this.GetEventNo(columnNumber) == string.Empty))
                {
                    result = false;
                }
                else if (!ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan 
                    && this.GetEventNo(columnNumber, this.spanStartEvent, this.spanEndEvent) == string.Empty)
                {
                    result = false;
                }
                
            }
            return result;
        }
        /// <summary>
        /// Reads the measurement ID, direction and event object from an event row and delegates to
        /// the position-based test. A row whose event cell is not an Event returns false and is
        /// treated as inside the span.
        /// </summary>
        private bool IsEventOutOfSpan(DataRow measurementRow)
        {
            bool isEventOutOfSpan = false;
            int measurementId = (int) measurementRow["MeasurementID"];
            if (measurementRow["Event_Object"] is Event)
            {
                Event physicalEvent = (Event)(measurementRow["Event_Object"]);
                MeasurementDirection dir = (MeasurementDirection)measurementRow[Resource.EventTable_DirectionColumn];
                isEventOutOfSpan = this.IsEventOutOfSpan(physicalEvent, measurementId, dir);
            }
            return isEventOutOfSpan;
        }
        /// <summary>
        /// Returns true unless the event's position lies inside the measurement's span. A null
        /// event, or an event that is neither kind of physical event, stays out of span: its
        /// position remains NaN and every comparison with NaN is false.
        /// </summary>
        private bool IsEventOutOfSpan(Event otdrEvent, int measurementId, MeasurementDirection dir)
        {
            bool isEventOutOfSpan = true;
            IMeasurement measurement = this.GetMeasurementFromMeasurementId(measurementId, dir);
            bool includeSpanStartValues = otdrProperties.IncludeSpanStartValues;
            bool includeSpanEndValues = otdrProperties.IncludeSpanEndValues;
            // Both include flags are out parameters, so the values read from otdrProperties just
            // above are always replaced by the measurement's own span settings.
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out includeSpanStartValues, out includeSpanEndValues, true, false);
            double spanStartEventPosition = OtdrBaseFileProcessing.GetSpanStartEventPosition(measurement);
            double spanEndEventPosition = OtdrBaseFileProcessing.GetSpanEndEventPosition(measurement, dir);
            if (otdrEvent != null)
            {
                double eventPosition = double.NaN;
                if (otdrEvent is PhysicalEvent)
                {
                    eventPosition = ((PhysicalEvent)(otdrEvent)).Position;
                }
                else if (otdrEvent is BidirectionalPhysicalEvent)
                {
                    eventPosition = ((BidirectionalPhysicalEvent)(otdrEvent)).Position;
                }
                // The position is rounded to six decimals before the boundary comparisons, so
                // values that differ only beyond that precision compare as equal to the span ends.
                eventPosition = Utilities.FormatNumber(eventPosition, 6);
                // Positions strictly between the ends are in span. The second clause accepts
                // either boundary only when both include flags are true. For example, with span 0
                // to 10 and both flags set, positions 0 and 10 are in span; if either flag is
                // false, both boundaries count as out of span.
                if ((eventPosition > spanStartEventPosition && eventPosition < spanEndEventPosition)
                    || (eventPosition >= spanStartEventPosition && includeSpanStartValues && eventPosition <= spanEndEventPosition && includeSpanEndValues))
                {
                    isEventOutOfSpan = false;
                }
            }
            return isEventOutOfSpan;
        }
        /// <summary>
        /// Returns the measurement object of the first detail row with this ID and direction, or
        /// null when none matches. The span-position helpers then receive that null.
        /// </summary>
        private IMeasurement GetMeasurementFromMeasurementId(int measurementId, MeasurementDirection dir)
        {
            DataTable measurementDetailsTable = this.eventTable.DtMeasurementDetails;
            var selectClause = string.Format("[{0}]={1}", "MeasurementID", measurementId);
            DataRow[] measurementRows = measurementDetailsTable.Select(selectClause);
            IMeasurement measurement = null;
            foreach (DataRow dr in measurementRows)
            {
                if ((MeasurementDirection)dr[Resource.EventTable_DirectionColumn]==dir)
                {
                    measurement = (IMeasurement)dr["Measurement_Object"];
                    break;
                }
            }
            return measurement;
        }
        /// <summary>
        /// Finds the event that follows the given Event ID, for example Event ID 4 for a section
        /// starting at 3, for the same measurement, display flag and direction. It returns null
        /// unless exactly one row matches. The direction is compared as its integer value inside
        /// the filter expression.
        /// </summary>
        private Event GetPhysicalEventAfterSectionNo(int measurementId, int eventId, MeasurementDirection measurementDirection)
        {
            Event physicalEvent = null;
            var selectClause = string.Format("{0}={1} and [{2}]={3} and [{4}]={5} and [{6}]={7}", "MeasurementID", measurementId,
                    "Event ID", (eventId+1), "isDisplay", true, Resource.EventTable_DirectionColumn, (int)measurementDirection);
            DataRow[] searchedEventandType = this.eventTable.DtEvents.Select(selectClause);
            if (searchedEventandType.Length == 1)
            {
                physicalEvent = (Event)(searchedEventandType[0]["Event_Object"]);
            }
            return physicalEvent;
        }
        /// <summary>
        /// Converts an Event ID to the event position used as the section's column suffix. It
        /// returns -1 when the lookup does not give exactly one row, or when the event table has no
        /// matching "Section" column. It also returns -1 when OutsideSpan is off and the position
        /// lies outside [spanStartEvent, spanEndEvent). For example, with span 2 to 7, position 7
        /// yields -1 because the closing event starts no section.
        /// </summary>
        private int GetSectionNo(int measurementId, int eventId, MeasurementDirection measurementDirection)
        {
            var selectClause = string.Format("{0}={1} and [{2}]={3} and [{4}]={5} and [{6}]={7}", "MeasurementID", measurementId,
                    "Event ID", (eventId), "isDisplay", true, Resource.EventTable_DirectionColumn, (int)measurementDirection);
            DataRow[] searchedEventandType = this.eventTable.DtEvents.Select(selectClause);
            int sectionno = -1;
            if (searchedEventandType.Length == 1)
            {
                sectionno = (int)searchedEventandType[0]["EventPosition"];
                if (!this.eventTable.Columns.Contains("Section" + sectionno.ToString()))
                {
                    sectionno = -1;
                }
                else if (!ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan && (sectionno < this.spanStartEvent || sectionno >= this.spanEndEvent))
                {
                    sectionno = -1;
                }
            }
            return sectionno;
        }
        /// <summary>
        /// Adds the seven columns of one section: number and comment as strings, and the five
        /// numeric columns as doubles defaulting to NaN. It is called once per distinct number,
        /// because adding a second column with the same name throws.
        /// </summary>
        private void AddColumnPatternInSectionTable(DataTable table, int sectionNo)
        {
            string columnNumberColumnName = OtdrSectionTable.OtdrSectionNumber.ToString() + sectionNo.ToString();
            string commentColumnName = OtdrSectionTable.OtdrSectionComment.ToString() + sectionNo.ToString();
            string lengthColumnName = OtdrSectionTable.OtdrSectionLength.ToString() + sectionNo.ToString();
            string cumulengthColumnName = OtdrSectionTable.OtdrSectionCumulativeLength.ToString() + sectionNo.ToString();
            string abColumnName = OtdrSectionTable.OtdrSectionAttenuationAB.ToString() + sectionNo.ToString();
            string baColumnName = OtdrSectionTable.OtdrSectionAttenuationBA.ToString() + sectionNo.ToString();
            string avgColumnName = OtdrSectionTable.OtdrSectionAttenuationAverage.ToString() + sectionNo.ToString();

            table.Columns.Add(columnNumberColumnName, typeof(string));
            table.Columns.Add(commentColumnName, typeof(string));
            table.Columns.Add(lengthColumnName, typeof(double));
            table.Columns[lengthColumnName].DefaultValue = double.NaN;
            table.Columns.Add(cumulengthColumnName, typeof(double));
            table.Columns[cumulengthColumnName].DefaultValue = double.NaN;
            table.Columns.Add(abColumnName, typeof(double));
            table.Columns[abColumnName].DefaultValue = double.NaN;
            table.Columns.Add(baColumnName, typeof(double));
            table.Columns[baColumnName].DefaultValue = double.NaN;
            table.Columns.Add(avgColumnName, typeof(double));
            table.Columns[avgColumnName].DefaultValue = double.NaN;
        }
        /// <summary>
        /// Method to fill the length worksheet which have 3 Tables
        /// </summary>
        private void FillLengthSheetTables()
        {
            // The counter is the 1-based suffix that selects one of the LengthWavelength tables
            // and its columns, so the first, second and third wavelengths in ascending order go to
            // tables 1, 2 and 3.
            var counter = 1;
            SortedList<double, IMeasurement> selectedfiles = this.GetTraceForLengthTable();
            if(selectedfiles!=null && selectedfiles.Count>0)
            {
                foreach(double key in selectedfiles.Keys)
                {
                    IMeasurement measurement = selectedfiles[key];
                    // The key is formatted without decimals for display, for example 1550 becomes
                    // "1550".
                    this.FillLengthWavelength(measurement, key.ToString("F0"), counter);
                    counter++;
                }
            }
        }
        /// <summary>
        /// Fills one length table from a measurement's section rows. The unidirectional section
        /// table is used when present, otherwise the bidirectional one. The cumulative length adds
        /// the rounded lengths in row order, so sections of 1.2 and 3.4 give cumulative values 1.2
        /// and 4.6.
        /// </summary>
        private void FillLengthWavelength(IMeasurement meas, string tempKey, int offset)
        {
            DataTable sectionTable = meas.MeasurementResultData["Measurement Sections Table"];
            DataTable sectionTableBidirectional = meas.MeasurementResultData["Bidirectional Measurement Sections Table"];

            double cumuLength = 0;
            if(sectionTable != null)
            {
                foreach(DataRow row in sectionTable.Rows)
                {
                    cumuLength += Ralsanex.FastReporter.Common.Utilities.FormatNumber((double)row[Resource.Length],
                        this.otdrProperties.DistanceAndLengthPrecisionValue);
                    this.FillLengthWaveLengthTable(row, tempKey, cumuLength, offset);
                }
            }
            else if(sectionTableBidirectional != null)
            {
                foreach(DataRow row in sectionTableBidirectional.Rows)
                {
                    cumuLength += Ralsanex.FastReporter.Common.Utilities.FormatNumber((double)row[Resource.Length],
                        this.otdrProperties.DistanceAndLengthPrecisionValue);
                    this.FillLengthWaveLengthTable(row, tempKey, cumuLength, offset);
                }
            }
        }
        /// <summary>
        /// Adds one row to the length table chosen by the offset. Column names carry the same
        /// numeric suffix as the table, so table 2 uses column names ending in 2. The section
        /// length is rounded again here with the same precision used for the cumulative sum.
        /// </summary>
        private void FillLengthWaveLengthTable(DataRow row, string wavelength, double cumulLength, int offset)
        {
            DataTable tempTable = sncfDataSet.Tables[SevenTabOtdrTables.LengthWavelength.ToString() + offset.ToString()];
            DataRow dr = tempTable.NewRow();
            dr[LengthWavelength.OtdrEventLengthWavelength.ToString() + offset.ToString()] = wavelength;
            dr[LengthWavelength.OtdrEventSectionWavelength.ToString() + offset.ToString()] = Ralsanex.FastReporter.Common.Utilities.FormatNumber((double)row[Resource.Length],
                this.otdrProperties.DistanceAndLengthPrecisionValue);
            dr[LengthWavelength.OtdrEventSectionCumulWavelength.ToString() + offset.ToString()] = cumulLength;
            dr[LengthWavelength.OtdrEventCommentWavelength.ToString() + offset.ToString()] = row[ServiceRepository.ResourceManager.GetString("Comments")];
            dr[LengthWavelength.OtdrEventNoWavelength.ToString() + offset.ToString()] = row["Section ID"];
            tempTable.Rows.Add(dr);
        }
        /// <summary>
        /// Picks the first measurement for each distinct wavelength, rounded to whole units with
        /// midpoint away from zero, and stops after three. For example, 1549.6 and 1550.4 both map
        /// to 1550, and only the first of them is kept. The SortedList returns the wavelengths in
        /// ascending order.
        /// </summary>
        private SortedList<double, IMeasurement> GetTraceForLengthTable()
        {
            const int totalNoOfRows = 3;
            var temp = new SortedList<double, IMeasurement>();
            foreach(IMeasurement tempMeasurement in this.finalMeasurements)
            {
                double tempWaveLength = double.NaN;
                // The cast throws if a kept measurement does not implement IExtendedMeasurement.
                tempWaveLength = ((IExtendedMeasurement)(tempMeasurement)).MeasurementWavelength;
                tempWaveLength = System.Math.Round(tempWaveLength, 0, MidpointRounding.AwayFromZero);
                if (!double.IsNaN(tempWaveLength) && !temp.ContainsKey(tempWaveLength))
                {
                    temp.Add(tempWaveLength, tempMeasurement);
                }

                if (temp.Keys.Count == totalNoOfRows)
                {
                    break;
                }

            }
            return temp;
        }
        /// <summary>
        /// Method to fill the Cable Information table.
        /// </summary>
        private void FillCableInformation()
        {
            DataTable tempCableInfoDataTab = this.sncfDataSet.Tables[SevenTabOtdrTables.CableInformation.ToString()];
            DataRow tempCableInfo1Row = tempCableInfoDataTab.NewRow();
            tempCableInfo1Row[CableInformation.CableTestDate.ToString()] = refrenceTrace.MeasurementData[commonResourceManager.GetString("Identification")].GroupsList[
                commonResourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue;
            tempCableInfo1Row[CableInformation.CableFiberType.ToString()] = OtdrBaseFileProcessing.GetFiberCodeString((Measure)refrenceTrace.MeasurementReaderObject);
            OtdrMeasurement tempOtdrMeasurement;
            // A BDR reader object holds both ends, so each unit's calibration date goes to its own
            // column. For a single trace, the one unit's date goes to the A or B column depending
            // on the trace's direction. Calibration dates are only written when the unit is a
            // Module7000DInformation.
            if (refrenceTrace.MeasurementType == "BDR")
            {
                BidirectionalTrace tempB = (BidirectionalTrace)refrenceTrace.MeasurementReaderObject;
                if (((Measure)tempB).UnitA != null && ((Measure)tempB).UnitA is Module7000DInformation)
                {
                    tempCableInfo1Row[CableInformation.CableCalibrationDateA.ToString()] = ((Module7000DInformation)(((Measure)tempB).UnitA)).LastCalibrationDate;    
                }

                if (((Measure)tempB).UnitB != null && ((Measure)tempB).UnitB is Module7000DInformation)
                {
                    tempCableInfo1Row[CableInformation.CableCalibrationDateB.ToString()] = ((Module7000DInformation)(((Measure)tempB).UnitB)).LastCalibrationDate;
                }
            }
            else
            {
                // Any non-BDR reference is cast to SinglePulseTrace, and the cast throws for other
                // reader types.
                SinglePulseTrace tempS = (SinglePulseTrace)refrenceTrace.MeasurementReaderObject;
                if (((Measure)tempS).UnitA != null && ((Measure)tempS).UnitA is Module7000DInformation)
                {
                    Module7000DInformation tempModuleInfo = (Module7000DInformation)(((Measure)tempS).UnitA);
                    if (refrenceTrace.Direction == MeasurementDirection.AB)
                    {
                        tempCableInfo1Row[CableInformation.CableCalibrationDateA.ToString()] = tempModuleInfo.LastCalibrationDate;
                    }
                    else
                    {
                        tempCableInfo1Row[CableInformation.CableCalibrationDateB.ToString()] = tempModuleInfo.LastCalibrationDate;
                    }
                }
            }
            tempCableInfo1Row[CableInformation.CableNumberofFiber.ToString()] = this.totalNoofFiber.Count;
            // Operators, locations and unit details are requested for both directions, even when
            // the reference is a unidirectional trace.
            tempOtdrMeasurement = (OtdrMeasurement)(this.refrenceTrace);
            tempCableInfo1Row[CableInformation.CableOperatorA.ToString()] = tempOtdrMeasurement.GetOperator(MeasurementDirection.AB);
            tempCableInfo1Row[CableInformation.CableLocationA.ToString()] = tempOtdrMeasurement.GetLocation(MeasurementDirection.AB);
            tempCableInfo1Row[CableInformation.CableOperatorB.ToString()] = tempOtdrMeasurement.GetOperator(MeasurementDirection.BA);
            tempCableInfo1Row[CableInformation.CableLocationB.ToString()] = tempOtdrMeasurement.GetLocation(MeasurementDirection.BA);
            tempCableInfo1Row[CableInformation.CableUnitModelA.ToString()] = tempOtdrMeasurement.GetUnitModel(MeasurementDirection.AB);
            tempCableInfo1Row[CableInformation.CableUnitSerialNoA.ToString()] = tempOtdrMeasurement.GetUnitSerialNo(MeasurementDirection.AB);
            tempCableInfo1Row[CableInformation.CableUnitModelB.ToString()] = tempOtdrMeasurement.GetUnitModel(MeasurementDirection.BA);
            tempCableInfo1Row[CableInformation.CableUnitSerialNoB.ToString()] = tempOtdrMeasurement.GetUnitSerialNo(MeasurementDirection.BA);
            tempCableInfo1Row[CableInformation.CableDistanceUnit.ToString()] = refrenceTrace.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                "Span length"].Unit;
            // The pulse unit must follow the same rules as the value written by GetPulseValue in
            // the measurement-information sheet, so the two columns stay consistent.
            tempCableInfo1Row[CableInformation.CablePulseUnit.ToString()] = GetPulseUnit(refrenceTrace);
            tempCableInfoDataTab.Rows.Add(tempCableInfo1Row);
        }
        /// <summary>
        /// Method to find the Wavelength of Trace for Length table.
        /// </summary>
        /// <returns></returns>
        private List<string> FindWavelengthOfSelectedFiles()
        {
            var tempList = new List<string>();

            foreach (IMeasurement tempmeasurement in this.finalMeasurements)
            {
                string tempString = Convert.ToString(((IExtendedMeasurement)(tempmeasurement)).MeasurementWavelength);
                if (!tempList.Contains(tempString))
                {
                    tempList.Add(tempString);
                }
            }
            tempList.Sort();
            return tempList;
        }
        /// <summary>
        /// THis method used to Measurement Information,Macrobend tolerance & Application Threshold tables.
        /// </summary>
        private void FillMeasurementInformationSheetTables()
        {
            this.FillMeasurementInformation();
            this.FillApplicationThreshold();
            this.FillMacrobendTolerance();
        }
        /// <summary>
        /// Adds one threshold row per selected wavelength that parses as a double and has an entry
        /// in the thresholds dictionary. For each of seven threshold kinds, the row gets whether
        /// the threshold applies and its fail and warning display values.
        /// </summary>
        private void FillApplicationThreshold()
        {
            Dictionary<double, ThresholdItemCollection> tempThresholdList = this.otdrProperties.ThresholdsList;
            DataTable applicationThresholdTableTab = this.sncfDataSet.Tables[SevenTabOtdrTables.OtdrApplicationThreshold.ToString()];
            foreach (string tempWavestring in this.wavelengthOfSelectedFiles)
            {
                double tempWave = double.NaN;
                // The dictionary is looked up by the parsed double, so "1550" matches a key of
                // 1550.0. Wavelengths without thresholds produce no row.
                if (double.TryParse(tempWavestring, out tempWave) && tempThresholdList.ContainsKey(tempWave))
                {
                    ThresholdItemCollection tempMeasurementThreshold = tempThresholdList[tempWave];
                    if (tempMeasurementThreshold != null)
                    {
                        var tempapplicationThresholdTableRow = applicationThresholdTableTab.NewRow();
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdWavelength.ToString()] = tempWavestring;

                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdSpliceLossApplied.ToString()] =
                            (bool)(tempMeasurementThreshold[Resource.UniDirSpliceLoss].IsApply.Value);
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdSpliceLossFail.ToString()] =
                            tempMeasurementThreshold[Resource.UniDirSpliceLoss].FailValue.DisplayValue;
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdSpliceLossWarning.ToString()] =
                            tempMeasurementThreshold[Resource.UniDirSpliceLoss].WarningValue.DisplayValue;

                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdConnectorLossApplied.ToString()] =
                            (bool)(tempMeasurementThreshold[Resource.UniDirConnectorLoss].IsApply.Value);
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdConnectorLossFail.ToString()] =
                            tempMeasurementThreshold[Resource.UniDirConnectorLoss].FailValue.DisplayValue;
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdConnectorLossWarning.ToString()] =
                            tempMeasurementThreshold[Resource.UniDirConnectorLoss].WarningValue.DisplayValue;

                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdReflectanceApplied.ToString()] =
                            (bool)(tempMeasurementThreshold[Resource.ReflectanceThreshold].IsApply.Value);
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdReflectanceFail.ToString()] =
                            tempMeasurementThreshold[Resource.ReflectanceThreshold].FailValue.DisplayValue;
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdReflectanceWarning.ToString()] =
                            tempMeasurementThreshold[Resource.ReflectanceThreshold].WarningValue.DisplayValue;

                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdFiberSectionAttApplied.ToString()] =
                            (bool)(tempMeasurementThreshold[Resource.FiberSectionAttenuation].IsApply.Value);
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdFiberSectionAttFail.ToString()] =
                            tempMeasurementThreshold[Resource.FiberSectionAttenuation].FailValue.DisplayValue;
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdFiberSectionAttWarning.ToString()] =
                            tempMeasurementThreshold[Resource.FiberSectionAttenuation].WarningValue.DisplayValue;

                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdSpanLossApplied.ToString()] =
                            (bool)(tempMeasurementThreshold[Resource.SpanLoss].IsApply.Value);
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdSpanLossFail.ToString()] =
                            tempMeasurementThreshold[Resource.SpanLoss].FailValue.DisplayValue;
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdSpanLossWarning.ToString()] =
                            tempMeasurementThreshold[Resource.SpanLoss].WarningValue.DisplayValue;

                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdSpanLengthApplied.ToString()] =
                            (bool)(tempMeasurementThreshold[Resource.SpanLength].IsApply.Value);
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdSpanLengthFail.ToString()] =
                            tempMeasurementThreshold[Resource.SpanLength].FailValue.DisplayValue;
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdSpanLengthWarning.ToString()] =
                            tempMeasurementThreshold[Resource.SpanLength].WarningValue.DisplayValue;

                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdSpanOrlApplied.ToString()] =
                            (bool)(tempMeasurementThreshold[Resource.SpanORL].IsApply.Value);
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdSpanOrlFail.ToString()] =
                            tempMeasurementThreshold[Resource.SpanORL].FailValue.DisplayValue;
                        tempapplicationThresholdTableRow[OtdrApplicationThreshold.OtdrThresholdSpanOrlWarning.ToString()] =
                            tempMeasurementThreshold[Resource.SpanORL].WarningValue.DisplayValue;
                        applicationThresholdTableTab.Rows.Add(tempapplicationThresholdTableRow);
                    }
                }
            }
        }
        /// <summary>
        /// Fills the single measurement-information row from the reference trace. IOR and
        /// backscatter are read from the third group of the summary by position, not by name.
        /// </summary>
        private void FillMeasurementInformation()
        {
            var tempTab = sncfDataSet.Tables[SevenTabOtdrTables.MeasurementInformation.ToString()];
            var newRow = tempTab.NewRow();
            newRow[MeasurementInformation.OtdrMeasInfoWavelength.ToString()] = Convert.ToString(((IExtendedMeasurement)(refrenceTrace)).MeasurementWavelength);
            newRow[MeasurementInformation.OtdrMeasInfoIor.ToString()] =
                            refrenceTrace.MeasurementData[Resource.Summary].GroupsList[2].Fields["IOR"].DisplayValue;
            newRow[MeasurementInformation.OtdrMeasInfoPulse.ToString()] = GetPulseValue(refrenceTrace);
            newRow[MeasurementInformation.OtdrMeasInfoBackscatter.ToString()] =
                refrenceTrace.MeasurementData[Resource.Summary].GroupsList[2].Fields["Backscatter"].DisplayValue;
            tempTab.Rows.Add(newRow);
        }
        /// <summary>
        /// Returns the reference pulse width in the unit GetPulseUnit reports. The raw pulse is
        /// scaled by 10^9 into the unit labelled ns. A BDR trace uses its A-&gt;B trace's pulse.
        /// With baseline 0, values of 1000 ns or more become microseconds, for example 2500 ns
        /// becomes 2.5 µs, while smaller values stay in ns rounded to whole numbers. With baseline
        /// 1, the pulse is converted to a distance in metres rounded to one decimal.
        /// </summary>
        private double GetPulseValue(IMeasurement refrenceTrace)
        {
            double pulse = double.NaN;
            const ushort defaultDecimalValueForPulse = 1;
            const ushort defaultDecimalValueForMeter = 0;
            string pulseUnit = string.Empty;
            if (refrenceTrace.MeasurementType == "BDR")
            {
                pulse = ((SinglePulseTrace)(((BidirectionalTrace)refrenceTrace.MeasurementReaderObject).TraceAB)).Pulse;
            }
            else
            {
                pulse = ((SinglePulseTrace)refrenceTrace.MeasurementReaderObject).Pulse;
            }
            pulse = pulse * Math.Pow(10, 9);
            if (otdrProperties.PulseBaseLine == 0)
            {
                if ((pulse / 1000) >= 1)
                {
                    pulseUnit = "µs";
                    pulse = pulse / 1000;
                }
                else
                {
                    pulseUnit = "ns";
                }
            }
            else if (otdrProperties.PulseBaseLine == 1)
            {
                pulseUnit = "m";
                pulse = OtdrBaseFileProcessing.ConvertPulseToDistance(pulse);
            }

            // One decimal for µs and m, none otherwise. A baseline other than 0 or 1 leaves the
            // unit empty, and the ns value is rounded to whole numbers.
            ushort decimals = defaultDecimalValueForPulse;
            if (pulseUnit == "µs" || pulseUnit == "m")
            {
                decimals = defaultDecimalValueForPulse;
            }
            else
            {
                decimals = defaultDecimalValueForMeter;
            }
            return Math.Round(pulse, decimals);

        }
        /// <summary>
        /// Repeats the unit decision of GetPulseValue without converting the value. Any change to
        /// the thresholds or baselines must be made in both methods, or the cable sheet's unit will
        /// not match the measurement sheet's value.
        /// </summary>
        private string GetPulseUnit(IMeasurement refrenceTrace)
        {
            double pulse = double.NaN;
            string pulseUnit = string.Empty;
            if (refrenceTrace.MeasurementType == "BDR")
            {
                pulse = ((SinglePulseTrace)(((BidirectionalTrace)refrenceTrace.MeasurementReaderObject).TraceAB)).Pulse;
            }
            else
            {
                pulse = ((SinglePulseTrace)refrenceTrace.MeasurementReaderObject).Pulse;
            }
            pulse = pulse * Math.Pow(10, 9);
            if (otdrProperties.PulseBaseLine == 0)
            {
                if ((pulse / 1000) >= 1)
                {
                    pulseUnit = "µs";
                }
                else
                {
                    pulseUnit = "ns";
                }
            }
            else if (otdrProperties.PulseBaseLine == 1)
            {
                pulseUnit = "m";
            }
            return pulseUnit;

        }
        /// <summary>
        /// Adds one row per macrobend tolerance whose key names two selected wavelengths. For
        /// example, key "1310-1550" with both "1310" and "1550" selected gives a row with those
        /// wavelengths and the tolerance. Rows for other keys are created but never added to the
        /// table.
        /// </summary>
        private void FillMacrobendTolerance()
        {
            DataTable macroBendToleranceTab = sncfDataSet.Tables[SevenTabOtdrTables.MacrobendTolerance.ToString()];
            foreach (var key in this.otdrProperties.MacrobendTolerances.Keys)
            {
                // Keys are split on '-', and only keys with exactly two parts are used. The parts
                // are compared as exact text with the selected wavelength strings.
                string[] tempWaveLength = key.Split("-".ToCharArray()); 
                double tempTolerance = this.otdrProperties.MacrobendTolerances[key];
                DataRow macroBendToleranceRow = macroBendToleranceTab.NewRow();
                if (tempWaveLength.Length == 2 && this.wavelengthOfSelectedFiles.Contains(tempWaveLength[0]) && this.wavelengthOfSelectedFiles.Contains(tempWaveLength[1]))
                {
                    macroBendToleranceRow[MacrobendTolerance.OtdrMacrobendWavelength1.ToString()] = tempWaveLength[0];
                    macroBendToleranceRow[MacrobendTolerance.OtdrMacrobendWavelength2.ToString()] = tempWaveLength[1]; 
                    macroBendToleranceRow[MacrobendTolerance.OtdrMacrobendTolerance.ToString()] = tempTolerance;
                    macroBendToleranceTab.Rows.Add(macroBendToleranceRow);
                }
            }
        }
        /// <summary>
        /// Fills the splice-and-reflectance, splice-loss, reflectance and span-loss sheets.
        /// Per-event column groups are added first. Then one row per displayed measurement is
        /// filled in each sheet, followed by wavelength deltas, averages and event-type cleanup, in
        /// that order.
        /// </summary>
        private void FillEventTable()
        {
            this.spliceAndReflectanceTable = this.sncfDataSet.Tables[SevenTabOtdrTables.SpliceAndReflectanceLoss.ToString()];
            this.spliceLossTable = this.sncfDataSet.Tables[SevenTabOtdrTables.SpliceLoss.ToString()];
            DataTable reflectanceTable = this.sncfDataSet.Tables[SevenTabOtdrTables.Reflectance.ToString()];
            DataTable spanLossTable = this.sncfDataSet.Tables[SevenTabOtdrTables.SpanLoss.ToString()];

            // The tables are cached before this call because it adds the per-event column groups
            // to both of them, and the fill methods below write into those columns.
            this.AddColumnInEventTables();
            DataTable tempEvents = this.eventTable.DtEvents;
            DataTable measurementTable = this.eventTable.DtMeasurementDetails;
            foreach (int measurementId in this.GetMeasurementIds(tempEvents))
            {
                var newSpliceAndReflectanceRow = this.spliceAndReflectanceTable.NewRow();
                var newSpliceLossRow = this.spliceLossTable.NewRow();
                var newReflectanceRow = reflectanceTable.NewRow();
                var newSpanLossRow = spanLossTable.NewRow();
                string selectClause = string.Format("[{0}]={1}", "MeasurementID", measurementId);
                DataRow[] measurementRows = measurementTable.Select(selectClause);
                // The first detail row supplies the fiber ID and wavelength shared by all four
                // rows of this measurement.
                string fiberId = measurementRows[0][ServiceRepository.ResourceManager.GetString("Identifiers")].ToString();
                // FillSpanLossTable later reads the span-loss wavelength cell back with an (int)
                // cast, which holds only if that table's wavelength column is typed int.
                string wavelength = ((double)measurementRows[0][Resource.WaveLength]).ToString("F0");
                
                newSpliceAndReflectanceRow[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossFiberId.ToString()] = fiberId;
                newSpliceAndReflectanceRow[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossWavelength.ToString()] = wavelength;
                newSpliceLossRow[SpliceLoss.OtdrSpliceLossFiberId.ToString()] = fiberId;
                newSpliceLossRow[SpliceLoss.OtdrSpliceLossWavelength.ToString()] = wavelength;
                newReflectanceRow[Reflectance.OtdrConnectorFiberId.ToString()] = fiberId;
                newReflectanceRow[Reflectance.OtdrConnectorWavelength.ToString()] = wavelength;

                newSpanLossRow[SpanLoss.OtdrSpanLossFiberId.ToString()] = fiberId;
                newSpanLossRow[SpanLoss.OtdrSpanLossWavelength.ToString()] = wavelength;

                DataRow[] rowsForEventtables = tempEvents.Select(string.Format("{0}={1} and [{2}]={3}", "MeasurementID",
                    measurementId, "isDisplay", true));
                // Span loss is taken from the measurement detail rows, not the event rows, because
                // it is a per-trace summary value.
                this.FillSpanLossTable(measurementRows, newSpanLossRow);
                // Events are grouped by event position, so the AB, BA and Bidir rows of the same
                // event fill the same column group.
                Dictionary<int, Dictionary<MeasurementDirection, DataRow>> listofEventColumnWise = 
                    this.GetGroupOfRows(rowsForEventtables,"EventPosition");
                foreach (int columnNumber in listofEventColumnWise.Keys)
                {
                    this.FillSpliceAndReflectanceTable(listofEventColumnWise[columnNumber], newSpliceAndReflectanceRow);
                    this.FillSpliceLossTable(listofEventColumnWise[columnNumber], newSpliceLossRow);
                    this.FillReflectanceTable(listofEventColumnWise[columnNumber],newReflectanceRow);
                }
                this.spliceAndReflectanceTable.Rows.Add(newSpliceAndReflectanceRow);
                this.spliceLossTable.Rows.Add(newSpliceLossRow);
                reflectanceTable.Rows.Add(newReflectanceRow);
                spanLossTable.Rows.Add(newSpanLossRow);
            }
            // Deltas are computed before the average rows are added, so the per-fiber row lookup
            // only sees fiber rows. The delta columns of both wavelengths in a pair are filled.
            this.FillOtdrDeltaValue(this.spliceLossTable, 
                SpliceLoss.OtdrSpliceLossFiberId.ToString(), 
                SpliceLoss.OtdrSpliceLossWavelength.ToString(), 
                SpliceLoss.OtdrSpliceLossEventAverage.ToString(), 
                SpliceLoss.OtdrSpliceLossEventDelta.ToString());

            this.FillOtdrDeltaValue(this.spliceAndReflectanceTable, 
                SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossFiberId.ToString(),
                SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossWavelength.ToString(),
                SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventAverage.ToString(), 
                SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventDelta.ToString());

            // The averaging steps read the event-type cells back through
            // GetEventTypeFromEventtableColumn, so they must run before ManageEventType overwrites
            // those cells with display text or empty strings.
            this.FillSpliceLossAverageValue(this.spliceLossTable);
            this.FillSpliceAndReflectanceLossAverageValue(this.spliceAndReflectanceTable);
            this.ManageEventType(this.spliceLossTable, SpliceLoss.OtdrSpliceLossEventType.ToString());
            this.ManageEventType(this.spliceAndReflectanceTable, SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventType.ToString());
        }
        /// <summary>
        /// Groups event rows by the integer in the given column, then by direction. Only the first
        /// row for each key and direction is kept. For example, rows at position 3 for AB, BA and
        /// Bidir give {3: {AB, BA, Bidir}}, and callers treat a group of three as bidirectional.
        /// </summary>
        private Dictionary<int, Dictionary<MeasurementDirection, DataRow>> 
            GetGroupOfRows(DataRow[] rowsForMeasurements, string columnName)
        {
            Dictionary<int, Dictionary<MeasurementDirection, DataRow>> listofEventColumnWise = 
                new Dictionary<int, Dictionary<MeasurementDirection, DataRow>>();
            foreach (DataRow tempRow in rowsForMeasurements)
            {
                var tempColumnNumber = (int)tempRow[columnName];
                var tempDirection = (MeasurementDirection)tempRow[Resource.EventTable_DirectionColumn];
                if (!listofEventColumnWise.ContainsKey(tempColumnNumber))
                {
                    var newdictionary =
                        new Dictionary<MeasurementDirection, DataRow>();
                    newdictionary.Add(tempDirection, tempRow);
                    listofEventColumnWise.Add(tempColumnNumber, newdictionary);
                }
                else
                {
                    Dictionary<MeasurementDirection, DataRow> dictWithColumnNumber = 
                        listofEventColumnWise[tempColumnNumber];
                    if (!dictWithColumnNumber.ContainsKey(tempDirection))
                    {
                        dictWithColumnNumber.Add(tempDirection, tempRow);
                    }
                }
            }
            return listofEventColumnWise;
        }
        /// <summary>
        /// Fills the span-loss cells of one row from the measurement's detail rows. Exactly three
        /// rows means bidirectional, and anything else is handled as unidirectional using only the
        /// first row. Each direction whose span-loss verdict is Fail also adds a row to the span
        /// fail sheet.
        /// </summary>
        private void FillSpanLossTable(DataRow[] rowsForEventTableFixedColumn, DataRow newSpanLossRow)
        {
            double tempAB = double.NaN;
            double tempBA = double.NaN;
            double tempAvg = double.NaN;
            double tempSpanLength = double.NaN;
            double tempAvgPerKm = double.NaN;
            int resultAddCount = 0;
            const int rowCount = 3;
            IMeasurement tempMeasurement = null;
            string comment = string.Empty;
            string directonString = string.Empty;

            string fiberId = newSpanLossRow[SpanLoss.OtdrSpanLossFiberId.ToString()].ToString();
            // The (int) unboxing requires the span-loss wavelength column to be typed int.
            int wavelength = (int)newSpanLossRow[SpanLoss.OtdrSpanLossWavelength.ToString()];
            
            if (rowsForEventTableFixedColumn.Length == rowCount)
            {
                // Each row carries the same measurement object, so reading both summaries from any
                // row gives the A->B and B->A span loss. The loop stops after the first row.
                foreach (DataRow dr in rowsForEventTableFixedColumn)
                {
                    tempMeasurement = (IMeasurement)dr["Measurement_Object"];
                    comment = tempMeasurement.MeasurementData[commonResourceManager.GetString("Identification")].GroupsList[
                        commonResourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue;
                    if (tempMeasurement.MeasurementData["Trace A To B Summary"] != null)
                    {
                        object obj = tempMeasurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.Results].Fields["Span loss"].Value;
                        tempAB = obj == null ? double.NaN : System.Convert.ToDouble(obj);
                        tempAB = Utilities.FormatNumber(tempAB, otdrProperties.LossPrecisionValue);
                        // The average starts as the A->B value. A valid B->A value replaces it,
                        // and when both are valid, the mean is computed after the loop.
                        tempAvg = tempAB;
                        if (!double.IsNaN(tempAB))
                        {
                            resultAddCount += 1;
                        }
                        directonString = "A->B";
                        if (tempMeasurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.Results].Fields[
                                "Span loss"].Verdict == Verdict.Fail)
                        {
                            this.FillSpanLossFailTable(fiberId, wavelength, tempAB, directonString, comment);
                        }
                    }

                    if (tempMeasurement.MeasurementData["Trace B To A Summary"] != null)
                    {
                        object obj = tempMeasurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Span loss"].Value;
                        tempBA = obj == null ? double.NaN : System.Convert.ToDouble(obj);
                        tempBA = Utilities.FormatNumber(tempBA, otdrProperties.LossPrecisionValue);
                        if (!double.IsNaN(tempBA))
                        {
                            tempAvg = tempBA;
                            resultAddCount += 1;
                        }
                        directonString = "B->A";
                        if ((Verdict)tempMeasurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Span loss"].Verdict
                            == Verdict.Fail)
                        {
                            this.FillSpanLossFailTable(fiberId, wavelength, tempBA, directonString, comment);
                        }
                    }
                    break;
                }
            }
            // For unidirectional
            else
            {
                tempMeasurement = (IMeasurement)rowsForEventTableFixedColumn[0]
                                                     ["Measurement_Object"];
                comment = tempMeasurement.MeasurementData[commonResourceManager.GetString("Identification")].GroupsList[
                    commonResourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue;
                // resultAddCount is still zero here, so the condition only checks that the summary
                // exists. The single value goes to the A->B or B->A cell according to the
                // measurement's direction.
                if (resultAddCount == 0 && tempMeasurement.MeasurementData[Resource.Summary] != null)
                {
                    object obj = tempMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value;
                    if (tempMeasurement.Direction == MeasurementDirection.AB)
                    {
                        tempAB = obj == null ? double.NaN : System.Convert.ToDouble(obj);
                        tempAB = Utilities.FormatNumber(tempAB, otdrProperties.LossPrecisionValue);
                        tempAvg = tempAB;
                        if (!double.IsNaN(tempAB))
                        {
                            resultAddCount += 1;
                        }
                        directonString = "A->B";
                    }
                    else if (tempMeasurement.Direction == MeasurementDirection.BA)
                    {
                        tempBA = obj == null ? double.NaN : System.Convert.ToDouble(obj);
                        tempBA = Utilities.FormatNumber(tempBA, otdrProperties.LossPrecisionValue);
                        tempAvg = tempBA;
                        if (!double.IsNaN(tempBA))
                        {
                            resultAddCount += 1;
                        }
                        directonString = "B->A";
                    }
                    if ((Verdict)tempMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Verdict
                            == Verdict.Fail)
                    {
                        this.FillSpanLossFailTable(fiberId, wavelength, System.Convert.ToDouble(obj), directonString, comment);
                    }
                }
            }
            // Only reached when both directions gave a valid loss. For example, 5.20 and 5.40 give
            // an average of 5.30.
            if (resultAddCount > 1)
            {
                tempAvg = (tempAB + tempBA) / resultAddCount;
                tempAvg = Utilities.FormatNumber(tempAvg, otdrProperties.LossPrecisionValue);
            }
            // The span length comes from the summary of the last measurement read. The per-length
            // value stays NaN when the summary or its span length is missing. For example, 5.30
            // over 25 gives 0.212 before rounding.
            if (tempMeasurement.MeasurementData[Resource.Summary] != null)
            {
                object spanlength = tempMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Value;
                tempSpanLength = spanlength == null ? double.NaN : System.Convert.ToDouble(spanlength);
                if (!double.IsNaN(tempSpanLength))
                {
                    tempAvgPerKm = tempAvg / tempSpanLength;
                    tempAvgPerKm = Utilities.FormatNumber(tempAvgPerKm, otdrProperties.LossPrecisionValue);
                }
            }
            newSpanLossRow[SpanLoss.OtdrSpanLossAB.ToString()] = tempAB;
            newSpanLossRow[SpanLoss.OtdrSpanLossBA.ToString()] = tempBA;
            newSpanLossRow[SpanLoss.OtdrSpanLossAverage.ToString()] = tempAvg;
            newSpanLossRow[SpanLoss.OtdrSpanLossAveragePerKm.ToString()] = tempAvgPerKm;
        }
        /// <summary>
        /// Appends one row to the span fail sheet for a single failing direction. The wavelength is
        /// stored as the integer read from the span-loss row.
        /// </summary>
        private void FillSpanLossFailTable(string fiberId, int wavelength, double loss, string direction, string comment)
        {
            var newSpanLossFailRow = this.sncfDataSet.Tables[SevenTabOtdrTables.SpanFailReport.ToString()].NewRow();
            newSpanLossFailRow[SpanFailReport.OtdrSpanFailFiberId.ToString()] = fiberId;
            newSpanLossFailRow[SpanFailReport.OtdrSpanFailDirection.ToString()] = direction;
            newSpanLossFailRow[SpanFailReport.OtdrSpanFailWavelength.ToString()] = wavelength;
            newSpanLossFailRow[SpanFailReport.OtdrSpanFailLoss.ToString()] = loss ;
            newSpanLossFailRow[SpanFailReport.OtdrSpanFailComment.ToString()] = comment;
            this.sncfDataSet.Tables[SevenTabOtdrTables.SpanFailReport.ToString()].Rows.Add(newSpanLossFailRow);
        }
        /// <summary>
        /// Writes connector reflectance only for events at the first span position (the A
        /// connector) and the last span position (the B connector), separately for AB and BA. Bidir
        /// rows are ignored. A NaN reflectance is written as the text "&lt;-70". If both span
        /// positions are equal, only the A connector columns are filled.
        /// </summary>
        private void FillReflectanceTable(Dictionary<MeasurementDirection, DataRow> measurementRows, DataRow newReflectanceRow)
        {
            int minspanStart = this.eventTable.MinSpanStart;
            int maxSpanEnd = this.eventTable.MaxSpanEnd;
            foreach (MeasurementDirection direction in measurementRows.Keys)
            {
                var eventPositionColumn = (int)measurementRows[direction]["EventPosition"];
                double reflectance = double.NegativeInfinity;
                if (measurementRows[direction][Resource.Reflectance] is double)
                {
                    reflectance = (double)measurementRows[direction][Resource.Reflectance];
                    reflectance = Utilities.FormatNumber(reflectance, otdrProperties.ReflectancePrecisionValue);
                }
                switch (direction)
                {
                    case MeasurementDirection.AB:
                        if (eventPositionColumn == minspanStart)
                        {
                            newReflectanceRow[Reflectance.OtdrAConnectorAB.ToString()] = !double.IsNaN(reflectance) ? System.Convert.ToString(reflectance) : "<-70";
                        }
                        else if (eventPositionColumn == maxSpanEnd)
                        {
                            newReflectanceRow[Reflectance.OtdrBConnectorAB.ToString()] = !double.IsNaN(reflectance) ? System.Convert.ToString(reflectance) : "<-70";
                        }
                        break;
                    case MeasurementDirection.BA:
                        if (eventPositionColumn == minspanStart)
                        {
                            newReflectanceRow[Reflectance.OtdrAConnectorBA.ToString()] = !double.IsNaN(reflectance) ? System.Convert.ToString(reflectance) : "<-70";
                        }
                        else if (eventPositionColumn == maxSpanEnd)
                        {
                            newReflectanceRow[Reflectance.OtdrBConnectorBA.ToString()] = !double.IsNaN(reflectance) ? System.Convert.ToString(reflectance) : "<-70";
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// For each fiber, finds its row pair for the first macrobend wavelength pair and writes,
        /// for each event, the second wavelength's average loss minus the first's into that event's
        /// delta cell on both rows. For example, with key "1310-1550", averages 0.10 at 1310 and
        /// 0.25 at 1550 give 0.15 on both rows. If either average is NaN, the delta is NaN.
        /// </summary>
        private void FillOtdrDeltaValue(DataTable otdrTable, string fiberidColumn, string wavelengthColumn, string avgColumn, string deltaColumn)
        {
            
            foreach (string fiberid in this.totalNoofFiber)
            {
                DataRow[] drcollection = this.GetRowsForFiberId(otdrTable, fiberidColumn, fiberid);
                List<List<DataRow>> drcollectionSorted = this.CheckforWaveLengthPair(drcollection, wavelengthColumn);
                if (drcollectionSorted != null && drcollectionSorted.Count >= 1)
                {
                    foreach (List<DataRow> selectedwavelength in drcollectionSorted)
                    {
                        double deltavalue = double.NaN;
                        int indexValue = 0;
                        int indexValue2 = 1;
                        // The walk relies on column order. The column pattern methods add each
                        // event's average column before its delta column, so a delta cell receives
                        // the value computed from the average just before it, and the value is
                        // then reset.
                        foreach (DataColumn dc in otdrTable.Columns)
                        {
                            if (dc.ColumnName.Contains(avgColumn) && !double.IsNaN((double)selectedwavelength[indexValue][dc]) && !double.IsNaN((double)selectedwavelength[indexValue2][dc]))
                            {
                                deltavalue = (double)selectedwavelength[indexValue2][dc] - (double)selectedwavelength[indexValue][dc];
                                deltavalue = Utilities.FormatNumber(deltavalue, this.otdrProperties.LossPrecisionValue);
                            }
                            if (dc.ColumnName.Contains(deltaColumn))
                            {

                                selectedwavelength[indexValue][dc] = deltavalue;
                                selectedwavelength[indexValue2][dc] = deltavalue; 
                                deltavalue = double.NaN;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses only the first key of the macrobend tolerances, split on '-', and returns the
        /// [first, second] wavelength rows of this fiber as a list of pairs. There are no pairs
        /// when there are no tolerances. The key must contain a '-', or indexing its second part
        /// throws.
        /// </summary>
        private List<List<DataRow>> CheckforWaveLengthPair(DataRow[] drcollection, string wavelengthColumn)
        {
            DataRow wavelength1 = null;
            DataRow wavelength2 = null;
            var macroBendToleranceCollection = this.otdrProperties.MacrobendTolerances;
            string wavelength1String = string.Empty;
            string wavelength2String = string.Empty;
            string macroBendKey = string.Empty;
            var foundPairWaveLengthCount = new List<List<DataRow>>();
            var foundPairWaveLengthRow = new List<DataRow>();
            if (macroBendToleranceCollection.Count > 0)
            {
                foreach (string key in macroBendToleranceCollection.Keys)
                {
                    macroBendKey = key;
                    break;
                }
                string[] tempWavelength = macroBendKey.Split("-".ToCharArray());
                wavelength1String = tempWavelength[0];
                wavelength2String = tempWavelength[1];
                foreach (DataRow eventrow in drcollection)
                {
                    // If several rows carry the same wavelength before the pair completes, the
                    // last one seen is used.
                    if (wavelength1String == eventrow[wavelengthColumn].ToString())
                    {
                        wavelength1 = eventrow;
                    }
                    if (wavelength2String == eventrow[wavelengthColumn].ToString())
                    {
                        wavelength2 = eventrow;
                    }
                    if (wavelength1 != null && wavelength2 != null)
                    {
                        foundPairWaveLengthRow.Add(wavelength1);
                        foundPairWaveLengthRow.Add(wavelength2);
                        foundPairWaveLengthCount.Add(foundPairWaveLengthRow);
                        foundPairWaveLengthRow = new List<DataRow>();
                        wavelength1 = null;
                        wavelength2 = null;
                        // Clearing the second wavelength text stops any later row from completing
                        // another pair unless its wavelength text is empty, so each fiber normally
                        // yields at most one pair.
                        wavelength2String = string.Empty;
                        macroBendKey = string.Empty;
                    }
                }
            }
            return foundPairWaveLengthCount;
        }
        /// <summary>
        /// Returns all rows whose fiber ID equals the given one under fiberIdComparer, in table
        /// order.
        /// </summary>
        private DataRow[] GetRowsForFiberId(DataTable otdrTable, string fiberidColumn, string fiberid)
        {
            var fiberidfoundRows = new List<DataRow>();
            foreach (DataRow tempRow in otdrTable.Rows)
            {
                string tempfiberid = tempRow[fiberidColumn].ToString();
                if (this.fiberIdComparer.CompareString(fiberid, tempfiberid) == 0)
                {
                    fiberidfoundRows.Add(tempRow);
                }
            }
            return fiberidfoundRows.ToArray();
        }
        /// <summary>
        /// Returns the distinct fiber IDs of the kept measurements in order of first appearance.
        /// The cast throws if a measurement is not an OtdrMeasurement.
        /// </summary>
        private List<string> GetTotalNoofFiber()
        {
            var uniqueFiber = new List<string>();
            string foundfiberID = string.Empty;
            foreach (IMeasurement tempMeasurement in this.finalMeasurements)
            {
                foundfiberID = ((OtdrMeasurement)tempMeasurement).GetFiberId();
                // MatchFiberId reports an empty list as already containing the ID, so the first ID
                // has to be added explicitly, or the list would stay empty.
                if (uniqueFiber.Count > 0)
                {
                    if (!this.MatchFiberId(uniqueFiber, foundfiberID))
                    {
                        uniqueFiber.Add(foundfiberID);
                    }
                }
                else
                {
                    uniqueFiber.Add(foundfiberID);
                }
            }
            return uniqueFiber;
        }
        /// <summary>
        /// The row-wise average column is added before the average row, so the average row is never
        /// averaged across its own columns.
        /// </summary>
        private void FillSpliceLossAverageValue(DataTable spliceLossTable)
        {
            this.FillHorizontalSpliceLossAverageValue(spliceLossTable);
            this.FillVerticalSpliceLossAverageValue(spliceLossTable);
        }
        /// <summary>
        /// Adds an average column and fills each row with the mean of its valid per-event averages.
        /// The sum is rounded before dividing and the result is rounded again. For example, 0.12,
        /// 0.08 and NaN give 0.20 / 2 = 0.10. Rows without valid values leave the cell unset.
        /// </summary>
        private void FillHorizontalSpliceLossAverageValue(DataTable spliceLossTable)
        {
            spliceLossTable.Columns.Add(SpliceLoss.OtdrSpliceLossAvgSpliceLoss.ToString(), typeof(double));
            foreach (DataRow dr in spliceLossTable.Rows)
            {
                double sum = 0;
                var count = 0;
                foreach (DataColumn dc in spliceLossTable.Columns)
                {
                    if (dc.ColumnName.Contains(SpliceLoss.OtdrSpliceLossEventAverage.ToString()) && dr[dc.ColumnName] is Double && !double.IsNaN((double)dr[dc.ColumnName]))
                    {
                        double temp = (double)dr[dc.ColumnName];
                        sum += temp;
                        count += 1;
                    }
                }
                if (count > 0)
                {
                    sum = Utilities.FormatNumber(sum, this.otdrProperties.LossPrecisionValue);
                    dr[SpliceLoss.OtdrSpliceLossAvgSpliceLoss.ToString()] = Utilities.FormatNumber(sum / count, this.otdrProperties.LossPrecisionValue);
                }
            }
        }
        /// <summary>
        /// Appends a row labelled by the enum member name in the fiber-ID cell. For each per-event
        /// average column, it holds the mean of the valid values in the rows present, computed the
        /// same way as the row-wise average.
        /// </summary>
        private void FillVerticalSpliceLossAverageValue(DataTable spliceLossTable)
        {
            var averageRow = spliceLossTable.NewRow();
            averageRow[SpliceLoss.OtdrSpliceLossFiberId.ToString()] = SpliceLoss.OtdrSpliceLossAvgSpliceLoss.ToString();
            foreach (DataColumn dc in spliceLossTable.Columns)
            {
                double avg = 0;
                var count = 0;
                if (dc.ColumnName.Contains(SpliceLoss.OtdrSpliceLossEventAverage.ToString()))
                {
                    foreach (DataRow dr in spliceLossTable.Rows)
                    {
                        if (dr[dc.ColumnName] is Double && !double.IsNaN((double)dr[dc.ColumnName]))
                        {
                            double temp = (double)dr[dc.ColumnName];
                            avg += temp;
                            count += 1;
                        }
                    }
                }
                if (count > 0)
                {
                    avg = Utilities.FormatNumber(avg, this.otdrProperties.LossPrecisionValue);
                    averageRow[dc.ColumnName] = Utilities.FormatNumber(avg / count, this.otdrProperties.LossPrecisionValue);
                }
            }
            spliceLossTable.Rows.Add(averageRow);
        }
        private void FillSpliceAndReflectanceLossAverageValue(DataTable spliceAndReflectanceTable)
        {
            this.FillHorizontalSpliceAndReflectanceLossAverageValue(spliceAndReflectanceTable);
            this.FillVerticalSpliceAndReflectanceLossAverageValue(spliceAndReflectanceTable);
        }
        /// <summary>
        /// Adds a splice-average and a connector-average column and fills them per row. Each event
        /// is classed by the type code in its event-type cell. Splice events are NonReflectiveFault
        /// and PositiveFault; connector events are ReflectiveFault, LaunchLevelReflective,
        /// PossibleEcho and Echo. Other types count in neither average. When a class has no valid
        /// value, its cell is NaN. Any exception leaves the remaining rows unfilled.
        /// </summary>
        private void FillHorizontalSpliceAndReflectanceLossAverageValue(DataTable spliceAndReflectanceTable)
        {
            try
            {
                spliceAndReflectanceTable.Columns.Add(SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceAvgSpliceLoss.ToString(), typeof(double));
                spliceAndReflectanceTable.Columns.Add(SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceAvgConnectorLoss.ToString(), typeof(double));

                foreach (DataRow drSpliceAndLoss in spliceAndReflectanceTable.Rows)
                {
                    double ssum = 0;
                    double csum = 0;
                    var scount = 0;
                    var ccount = 0;
                    foreach (DataColumn dc in spliceAndReflectanceTable.Columns)
                    {
                        if (dc.ColumnName.Contains(SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventAverage.ToString()))
                        {
                            // The suffix of the average column gives the matching event-type
                            // column name, for example the average column for event 4 pairs with
                            // the event-type column for event 4.
                            string temp = dc.ColumnName.Replace(SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventAverage.ToString(), string.Empty);
                            string eventTypeString = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventType.ToString() + temp;
                            OtdrEnums.EventTypeName tempType = this.GetEventTypeFromEventtableColumn(drSpliceAndLoss[eventTypeString].ToString());
                            if (drSpliceAndLoss[dc.ColumnName] is Double && !double.IsNaN((double)drSpliceAndLoss[dc.ColumnName]))
                            {
                                if (tempType == OtdrEnums.EventTypeName.NonReflectiveFault || tempType == OtdrEnums.EventTypeName.PositiveFault)
                                {
                                    ssum += (double)drSpliceAndLoss[dc.ColumnName];
                                    scount += 1;
                                }
                            }
                            if (drSpliceAndLoss[dc.ColumnName] is Double && !double.IsNaN((double)drSpliceAndLoss[dc.ColumnName]))
                            {
                                if (tempType == OtdrEnums.EventTypeName.ReflectiveFault || tempType == OtdrEnums.EventTypeName.LaunchLevelReflective || tempType == OtdrEnums.EventTypeName.PossibleEcho ||
                                    tempType == OtdrEnums.EventTypeName.Echo)
                                {
                                    csum += (double)drSpliceAndLoss[dc.ColumnName];
                                    ccount += 1;
                                }
                            }
                        }
                    }
                    if (scount > 0)
                    {
                        ssum = Utilities.FormatNumber(ssum, this.otdrProperties.LossPrecisionValue);
                        drSpliceAndLoss[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceAvgSpliceLoss.ToString()] = Utilities.FormatNumber(ssum / scount, this.otdrProperties.LossPrecisionValue);
                    }
                    else
                    {
                        drSpliceAndLoss[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceAvgSpliceLoss.ToString()] = double.NaN;
                    }

                    if (ccount > 0)
                    {
                        csum = Utilities.FormatNumber(csum, this.otdrProperties.LossPrecisionValue);
                        drSpliceAndLoss[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceAvgConnectorLoss.ToString()] = Utilities.FormatNumber(csum / ccount, this.otdrProperties.LossPrecisionValue);
                    }
                    else
                    {
                        drSpliceAndLoss[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceAvgConnectorLoss.ToString()] = double.NaN;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Appends two rows, labelled by enum member names in the fiber-ID cell, holding
        /// column-wise averages. The first averages splice-class values and the second
        /// connector-class values, each over the rows whose event type falls in that class, using
        /// the same classes as the row-wise averages.
        /// </summary>
        private void FillVerticalSpliceAndReflectanceLossAverageValue(DataTable spliceAndReflectanceTable)
        {
            var averageRow = spliceAndReflectanceTable.NewRow();
            var averageCRow = spliceAndReflectanceTable.NewRow();
            averageRow[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossFiberId.ToString()] = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceAvgSpliceLoss.ToString();
            averageCRow[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossFiberId.ToString()] = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceAvgConnectorLoss.ToString();
            foreach (DataColumn dc in spliceAndReflectanceTable.Columns)
            {
                double sumS = 0;
                double sumC = 0;
                var countS = 0;
                var countC = 0;
                if (dc.ColumnName.Contains(SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventAverage.ToString()))
                {
                    string temp = dc.ColumnName.Replace(SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventAverage.ToString(), "");
                    string eventTypeString = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventType.ToString() + temp;
                    foreach (DataRow dr in spliceAndReflectanceTable.Rows)
                    {
                        OtdrEnums.EventTypeName tempType = this.GetEventTypeFromEventtableColumn(dr[eventTypeString].ToString());
                        if (dr[dc.ColumnName] is Double && !double.IsNaN((double)dr[dc.ColumnName]))
                        {
                            if (tempType == OtdrEnums.EventTypeName.NonReflectiveFault || tempType == OtdrEnums.EventTypeName.PositiveFault)
                            {
                                sumS += (double)dr[dc.ColumnName];
                                countS += 1;
                            }
                        }
                        if (dr[dc.ColumnName] is Double && !double.IsNaN((double)dr[dc.ColumnName]))
                        {
                            if (tempType == OtdrEnums.EventTypeName.ReflectiveFault || tempType == OtdrEnums.EventTypeName.LaunchLevelReflective || tempType == OtdrEnums.EventTypeName.PossibleEcho ||
                                tempType == OtdrEnums.EventTypeName.Echo)
                            {
                                sumC += (double)dr[dc.ColumnName];
                                countC += 1;
                            }
                        }
                    }
                }
                if (countS > 0)
                {
                    sumS = Utilities.FormatNumber(sumS, this.otdrProperties.LossPrecisionValue);
                    averageRow[dc.ColumnName] = Utilities.FormatNumber(sumS / countS, this.otdrProperties.LossPrecisionValue);
                }
                if (countC > 0)
                {
                    sumC = Utilities.FormatNumber(sumC, this.otdrProperties.LossPrecisionValue);
                    averageCRow[dc.ColumnName] = Utilities.FormatNumber(sumC / countC, this.otdrProperties.LossPrecisionValue);
                }
            }
            spliceAndReflectanceTable.Rows.Add(averageRow);
            spliceAndReflectanceTable.Rows.Add(averageCRow);
        }
        /// <summary>
        /// Collapses each event-type column to one display value in the first row and clears it in
        /// every other row, including the average rows. The value comes from
        /// GetAppropriateEventType and is computed from all rows before any cell in the column is
        /// changed.
        /// </summary>
        private void ManageEventType(DataTable eventTable, string eventTypeColumn)
        {
            foreach (DataColumn dc in eventTable.Columns)
            {
                if (dc.ColumnName.Contains(eventTypeColumn))
                {
                    string eventTypeValue = this.GetAppropriateEventType(eventTable, dc.ColumnName);
                    foreach (DataRow dr in eventTable.Rows)
                    {
                        int rowNumber = eventTable.Rows.IndexOf(dr);
                        // With a reference trace, the first row is cleared when its own type is
                        // unknown and the rows give no common type. Otherwise it gets the common
                        // value, which may itself be empty.
                        if (this.isEventTableHasRefrenceTrace && rowNumber == 0)
                        {
                            if (this.GetEventTypeFromEventtableColumn(dr[dc.ColumnName].ToString()) == OtdrEnums.EventTypeName.Unknown && eventTypeValue == string.Empty)
                            {
                                dr[dc.ColumnName] = string.Empty;    
                            }
                            else
                            {
                                dr[dc.ColumnName] = eventTypeValue;
                            }
                        }
                        else if (!this.isEventTableHasRefrenceTrace && rowNumber == 0)
                        {
                            dr[dc.ColumnName] = eventTypeValue;
                        }
                        else
                        {
                            dr[dc.ColumnName] = string.Empty;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns a display name for an event-type column. Known types are collected without
        /// duplicates; empty cells count as Unknown and are skipped. A single type gives its own
        /// name. Several types give the non-reflective caption if all are non-reflective class, the
        /// reflective caption if all are other types, and an empty string if they mix. For example,
        /// NonReflectiveFault with Echo gives "".
        /// </summary>
        private string GetAppropriateEventType(DataTable eventTable, string columname)
        {
            string tempString = string.Empty;
            var tempList = new List<OtdrEnums.EventTypeName>();
            foreach (DataRow dr in eventTable.Rows)
            {
                OtdrEnums.EventTypeName tempEventtype = this.GetEventTypeFromEventtableColumn(dr[columname].ToString());
                if (tempEventtype != OtdrEnums.EventTypeName.Unknown && !tempList.Contains(tempEventtype))
                {
                    tempList.Add(tempEventtype);
                }
            }
            if (tempList.Count >= 2)
            {
                bool foundNonReflective = false;
                bool foundReflective = false;
                foreach (OtdrEnums.EventTypeName eventtype in tempList)
                {
                    // This class also includes LaunchLevelNonReflective, unlike the splice class
                    // used by the averaging methods.
                    if (eventtype == OtdrEnums.EventTypeName.PositiveFault || eventtype == OtdrEnums.EventTypeName.NonReflectiveFault
                        || eventtype == OtdrEnums.EventTypeName.LaunchLevelNonReflective)
                    {
                        foundNonReflective = true;
                        tempString = Resource.NonReflectiveFault;
                    }
                    else
                    {
                        foundReflective = true;
                        tempString = Resource.ReflectiveFault;
                    }

                    if (foundNonReflective && foundReflective)
                    {
                        tempString = string.Empty;
                        break;
                    }
                }
            }
            else if (tempList.Count != 0)
            {
                tempString = OtdrBaseFileProcessing.GetEventNameString(tempList[0]);
            }
            return tempString;
        }

        /// <summary>
        /// Parses the cell text as an integer and casts it to the event type. Empty text gives
        /// Unknown. Non-numeric text makes int.TryParse output 0, so it maps to the enum member
        /// with value 0 rather than Unknown.
        /// </summary>
        private OtdrEnums.EventTypeName GetEventTypeFromEventtableColumn(string eventType)
        {
            int tempInt = -1;
            if (eventType != string.Empty)
            {
                int.TryParse(eventType, out tempInt);
            }
            OtdrEnums.EventTypeName tempOtdrEventType = OtdrEnums.EventTypeName.Unknown;
            if (tempInt != -1)
            {
                tempOtdrEventType = (OtdrEnums.EventTypeName)tempInt;
            }
            return tempOtdrEventType;
        }
        /// <summary>
        /// Writes one event's cells into a splice-loss row. The validity check uses the event's
        /// real type, so only non-reflective-class events within the span rules are written. These
        /// are the same events for which AddColumnInEventTables created splice-loss columns. The
        /// delta column is filled later by FillOtdrDeltaValue. Exceptions are swallowed, leaving
        /// the event partly filled.
        /// </summary>
        private void FillSpliceLossTable(Dictionary<MeasurementDirection, DataRow> measurementRows, DataRow newSpliceLossRow)
        {
            const int totalnoofMeasurements = 3;
            bool isBiderection = measurementRows.Keys.Count == totalnoofMeasurements;
            
            OtdrEnums.EventTypeName tempEventtype = OtdrEnums.EventTypeName.Unknown;
            int columnNumber = -1;
            this.GetEventNumberAndEventTypeFromMeasurementRow(measurementRows, out tempEventtype, out columnNumber);
            if (!this.IsValidEvent(columnNumber, tempEventtype))
            {
                return;
            }

            string columnNumberColumnName = SpliceLoss.OtdrSpliceLossEventNumber.ToString() + columnNumber.ToString();
            string eventTypeColumnName = SpliceLoss.OtdrSpliceLossEventType.ToString() + columnNumber.ToString();
            string commentColumnName = SpliceLoss.OtdrSpliceLossEventComment.ToString() + columnNumber.ToString();
            string locationColumnName = SpliceLoss.OtdrSpliceLossEventLocation.ToString() + columnNumber.ToString();
            string lossABColumnName = SpliceLoss.OtdrSpliceLossEventLossAB.ToString() + columnNumber.ToString();
            string lossBAColumnName = SpliceLoss.OtdrSpliceLossEventLossBA.ToString() + columnNumber.ToString();
            string avgLossColumnName = SpliceLoss.OtdrSpliceLossEventAverage.ToString() + columnNumber.ToString();
            string eventDeltaColumnName = SpliceLoss.OtdrSpliceLossEventDelta.ToString() + columnNumber.ToString();


            try
            {
                newSpliceLossRow[columnNumberColumnName] = this.GetEventNoCaption(columnNumber);
                foreach (MeasurementDirection direction in measurementRows.Keys)
                {
                    DataRow measurementRow = measurementRows[direction];
                    // Loss and position cells are unboxed as doubles. A non-double cell throws and
                    // ends the fill for this event through the catch.
                    double tempLoss = Utilities.FormatNumber((double)measurementRow[Resource.Loss], this.otdrProperties.LossPrecisionValue);
                    double locationValue = Utilities.FormatNumber((double)measurementRow[Resource.Position],
                        this.otdrProperties.DistanceAndLengthPrecisionValue);
                    string comment = measurementRow[ServiceRepository.ResourceManager.GetString("Comments")] == null ? string.Empty : 
                            measurementRow[ServiceRepository.ResourceManager.GetString("Comments")].ToString();
                    // In a bidirectional group, AB and BA only set their own loss cells, and the
                    // Bidir row sets the average, type, comment and location. The event type is
                    // written only into an empty cell, so an existing value is not replaced.
                    switch (direction)
                    {
                        case MeasurementDirection.AB:
                            newSpliceLossRow[lossABColumnName] = tempLoss;
                            if (!isBiderection)
                            {
                                newSpliceLossRow[avgLossColumnName] = tempLoss;
                                if (newSpliceLossRow[eventTypeColumnName].ToString() == string.Empty)
                                {
                                    newSpliceLossRow[eventTypeColumnName] = measurementRow["Event Type"];
                                }
                                newSpliceLossRow[commentColumnName] = comment;
                                newSpliceLossRow[locationColumnName] = locationValue;
                            }
                            break;
                        case MeasurementDirection.BA:
                            newSpliceLossRow[lossBAColumnName] = tempLoss;
                            if (!isBiderection)
                            {
                                newSpliceLossRow[avgLossColumnName] = tempLoss;
                                if (newSpliceLossRow[eventTypeColumnName].ToString() == string.Empty)
                                {
                                    newSpliceLossRow[eventTypeColumnName] = measurementRow["Event Type"];
                                }
                                newSpliceLossRow[commentColumnName] = comment;
                                newSpliceLossRow[locationColumnName] = locationValue;
                            }
                            break;
                        case MeasurementDirection.Bidir:
                            newSpliceLossRow[avgLossColumnName] = tempLoss;
                            if (newSpliceLossRow[eventTypeColumnName].ToString() == string.Empty)
                            {
                                newSpliceLossRow[eventTypeColumnName] = measurementRow["Event Type"];
                            }
                            newSpliceLossRow[commentColumnName] = comment;
                            newSpliceLossRow[locationColumnName] = locationValue;
                            break;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Picks the row that represents the event: Bidir when the group has three entries,
        /// otherwise AB if present, otherwise BA. It returns that row's event type and event
        /// position.
        /// </summary>
        private void GetEventNumberAndEventTypeFromMeasurementRow(Dictionary<MeasurementDirection, DataRow> measurementRows,
            out OtdrEnums.EventTypeName tempEventtype, out int columnNumber)
        {
            const int totalnoofMeasurements = 3;
            if (measurementRows.Keys.Count == totalnoofMeasurements)
            {
                tempEventtype = (OtdrEnums.EventTypeName)measurementRows[MeasurementDirection.Bidir]["Event Type"];
                columnNumber = (int)measurementRows[MeasurementDirection.Bidir]["EventPosition"];
            }
            else if (measurementRows.ContainsKey(MeasurementDirection.AB))
            {
                tempEventtype = (OtdrEnums.EventTypeName)measurementRows[MeasurementDirection.AB]["Event Type"];
                columnNumber = (int)measurementRows[MeasurementDirection.AB]["EventPosition"];
            }
            else
            {
                tempEventtype = (OtdrEnums.EventTypeName)measurementRows[MeasurementDirection.BA]["Event Type"];
                columnNumber = (int)measurementRows[MeasurementDirection.BA]["EventPosition"];
            }
        }
        /// <summary>
        /// Returns the displayed event number. With a reference trace it is the reference event ID,
        /// or empty when GetReferenceEventId returns -1. Without one it is the span-relative count.
        /// </summary>
        private string GetEventNo(int evenNo)
        {
            string result = string.Empty;
            if (this.isEventTableHasRefrenceTrace)
            {
                int foundEventNo = this.eventTable.GetReferenceEventId(evenNo);
                result = foundEventNo != -1 ? foundEventNo.ToString() : string.Empty;
            }
            else
            {
                result = this.GetEventNo(evenNo, this.eventTable.MinSpanStart, this.eventTable.MaxSpanEnd);
            }
            return result;
        }
        /// <summary>
        /// Span-relative numbering counts from the lower of the two bounds. For example, with span
        /// start 3 and end 10, position 3 gives "1", 10 gives "8", and 2 or 11 give "". With start
        /// 30 and end 20, position 20 gives "1" and 25 gives "6". Equal bounds give "1" for that
        /// one position only.
        /// </summary>
        private string GetEventNo(int eventNo, int spanStartCol, int spanEndCol)
        {
            //result is spancount..if its out of span,result = string.Empty
            var result = string.Empty;

            //for example if spanstart event no = 3,spanend event no=10,
            //then range of events will be in between 3 to 10,result should be span count not event no.
            if (spanEndCol >= spanStartCol)
            {
                if (eventNo < spanStartCol)
                {
                    result= string.Empty;
                    return result;
                }
                if (eventNo > spanEndCol)
                {
                    result = string.Empty;
                }
                if (eventNo >= spanStartCol && eventNo <= spanEndCol)
                {
                    var res = eventNo - spanStartCol + 1;
                    result = res.ToString();
                    return result;
                }
            }

            //for example if spanstart is 30,spanend is 20
            else if (spanStartCol > spanEndCol)
            {
                if (eventNo < spanEndCol)
                {
                    result = string.Empty;
                    return result;
                }
                if (eventNo > spanStartCol)
                {
                    result = string.Empty;
                }
                if (eventNo >= spanEndCol && eventNo <= spanStartCol)
                {
                    result = (eventNo - spanEndCol + 1).ToString();
                    return result;
                }
            }
            return result;
        }
        /// <summary>
        /// Writes one event's cells into a splice-and-reflectance row. The representative
        /// direction, Bidir, else BA, else AB, supplies the column suffix. Validity is checked with
        /// Unknown as the type, so events of every type within the span rules are written, matching
        /// the columns AddColumnInEventTables adds for every qualifying position. Exceptions are
        /// swallowed.
        /// </summary>
        private void FillSpliceAndReflectanceTable(Dictionary<MeasurementDirection, DataRow> measurementRows, DataRow newSpliceAndReflectanceRow)
        {
            bool isBiderection = measurementRows.Keys.Count == 3;
            double wavelength = double.NaN;
            var direction = MeasurementDirection.AB;
            if (isBiderection)
            {
                direction = MeasurementDirection.Bidir;
            }
            else if (measurementRows.ContainsKey(MeasurementDirection.BA))
            {
                direction = MeasurementDirection.BA;
            }
            var columnNumber = (int)measurementRows[direction]["EventPosition"];

            string columnNumberColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventNumber.ToString() + columnNumber.ToString();
            string eventTypeColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventType.ToString() + columnNumber.ToString();
            string commentColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventComment.ToString() + columnNumber.ToString();
            string locationColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventLocation.ToString() + columnNumber.ToString();
            string lossABColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventLossAB.ToString() + columnNumber.ToString();
            string lossBAColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventLossBA.ToString() + columnNumber.ToString();
            string avgLossColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventAverage.ToString() + columnNumber.ToString();
            string eventDeltaColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventDelta.ToString() + columnNumber.ToString();
            
            try
            {
                if (!this.IsValidEvent(columnNumber, OtdrEnums.EventTypeName.Unknown))
                {
                    return;
                }
                
                newSpliceAndReflectanceRow[columnNumberColumnName] = this.GetEventNoCaption(columnNumber);
                double.TryParse(newSpliceAndReflectanceRow[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossWavelength.ToString()].ToString(),
                    out wavelength);
                foreach (MeasurementDirection tempDirection in measurementRows.Keys)
                {
                    DataRow measurementRow = measurementRows[tempDirection];
                    double tempLoss = Utilities.FormatNumber((double)measurementRow[Resource.Loss],
                        this.otdrProperties.LossPrecisionValue);
                    double locationValue = Utilities.FormatNumber((double)measurementRow[Resource.Position],
                        this.otdrProperties.DistanceAndLengthPrecisionValue);
                    // Reflectance is also unboxed as a double here, so an event whose reflectance
                    // cell is not a double stops at this point and the catch leaves its cells
                    // partly written.
                    double reflectance = Utilities.FormatNumber((double)measurementRow[Resource.Reflectance],
                        this.otdrProperties.ReflectancePrecisionValue);

                    OtdrBaseFileProcessing.GetEventNameString((OtdrEnums.EventTypeName)measurementRow["Event Type"]);
                    string comment = measurementRow[ServiceRepository.ResourceManager.GetString("Comments")] == null ? string.Empty :
                        measurementRow[ServiceRepository.ResourceManager.GetString("Comments")].ToString();
                    // As in the splice-loss sheet, AB and BA fill their own loss cells, and in a
                    // bidirectional group the Bidir row fills the average, type, comment and
                    // location.
                    switch (tempDirection)
                    {
                        case MeasurementDirection.AB:
                            newSpliceAndReflectanceRow[lossABColumnName] = tempLoss;
                            if (!isBiderection)
                            {
                                newSpliceAndReflectanceRow[avgLossColumnName] = tempLoss;
                                if (newSpliceAndReflectanceRow[eventTypeColumnName].ToString() == string.Empty)
                                {
                                    newSpliceAndReflectanceRow[eventTypeColumnName] = measurementRow["Event Type"];
                                }
                                newSpliceAndReflectanceRow[commentColumnName] = comment;
                                newSpliceAndReflectanceRow[locationColumnName] = locationValue;
                                if (!double.IsNaN(tempLoss))
                                {
                                    var checkloss = Verdict.Pass;
                                    if (checkloss == Verdict.Fail)
                                    {
                                        if ((OtdrEnums.EventTypeName)measurementRow["Event Type"] == OtdrEnums.EventTypeName.NonReflectiveFault
                                            || (OtdrEnums.EventTypeName)measurementRow["Event Type"] == OtdrEnums.EventTypeName.PositiveFault)
                                        {
                                            this.FillSpliceFailTable(measurementRow, newSpliceAndReflectanceRow);
                                        }
                                        else
                                        {
                                            this.FillConnectorFailTable(measurementRow, newSpliceAndReflectanceRow);
                                        }
                                    }
                                }
                            }
                            if (!double.IsNaN(reflectance)
                                && Verdict.Pass == Verdict.Fail)
                            {
                                this.FillReflectanceFailTable(measurementRow, newSpliceAndReflectanceRow);
                            }
                            break;
                        case MeasurementDirection.BA:
                            newSpliceAndReflectanceRow[lossBAColumnName] = tempLoss;
                            if (!isBiderection)
                            {
                                newSpliceAndReflectanceRow[avgLossColumnName] = tempLoss;
                                if (newSpliceAndReflectanceRow[eventTypeColumnName].ToString() == string.Empty)
                                {
                                    newSpliceAndReflectanceRow[eventTypeColumnName] = measurementRow["Event Type"];
                                }
                                newSpliceAndReflectanceRow[commentColumnName] = comment;
                                newSpliceAndReflectanceRow[locationColumnName] = locationValue;
                                if (!double.IsNaN(tempLoss))
                                {
                                    var checkloss = Verdict.Pass;
                                    if (checkloss == Verdict.Fail)
                                    {
                                        if ((OtdrEnums.EventTypeName)measurementRow["Event Type"] == OtdrEnums.EventTypeName.NonReflectiveFault
                                            || (OtdrEnums.EventTypeName)measurementRow["Event Type"] == OtdrEnums.EventTypeName.PositiveFault)
                                        {
                                            this.FillSpliceFailTable(measurementRow, newSpliceAndReflectanceRow);
                                        }
                                        else
                                        {
                                            this.FillConnectorFailTable(measurementRow, newSpliceAndReflectanceRow);
                                        }
                                    }
                                }
                            }
                            if (!double.IsNaN(reflectance) 
                                && Verdict.Pass == Verdict.Fail)
                            {
                                this.FillReflectanceFailTable(measurementRow, newSpliceAndReflectanceRow);
                            }
                            break;
                        case MeasurementDirection.Bidir:
                            newSpliceAndReflectanceRow[avgLossColumnName] = tempLoss;

                            if (newSpliceAndReflectanceRow[eventTypeColumnName].ToString() == string.Empty)
                            {
                                newSpliceAndReflectanceRow[eventTypeColumnName] = measurementRow["Event Type"];
                            }
                            newSpliceAndReflectanceRow[commentColumnName] = comment;
                            newSpliceAndReflectanceRow[locationColumnName] = locationValue;
                            if (!double.IsNaN(tempLoss))
                            {
                                var checkloss = Verdict.Pass;
                                if (checkloss == Verdict.Fail)
                                {
                                    if ((OtdrEnums.EventTypeName)measurementRow["Event Type"] == OtdrEnums.EventTypeName.NonReflectiveFault
                                        || (OtdrEnums.EventTypeName)measurementRow["Event Type"] == OtdrEnums.EventTypeName.PositiveFault)
                                    {
                                        this.FillSpliceFailTable(measurementRow, newSpliceAndReflectanceRow);
                                    }
                                    else
                                    {
                                        this.FillConnectorFailTable(measurementRow, newSpliceAndReflectanceRow);
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds the event caption from the localized event word and the number from GetEventNo.
        /// An empty number leaves a trailing space.
        /// </summary>
        private string GetEventNoCaption(int columnNumber)
        {
            string temp = string.Empty;
            return Resource.Event + " " + this.GetEventNo(columnNumber);
        }
        /// <summary>
        /// Appends a reflectance fail row unless the event lies outside its measurement's span. The
        /// fiber ID and wavelength are copied from the splice-and-reflectance row. The direction
        /// text is written for AB and BA and left empty for Bidir, and the event number is written
        /// only when one exists.
        /// </summary>
        private void FillReflectanceFailTable(DataRow measurementRow, DataRow newReflectanceRow)
        {
            if (this.IsEventOutOfSpan(measurementRow))
            {
                return;
            }
            DataTable reflectanceFailTab = sncfDataSet.Tables[SevenTabOtdrTables.ReflectanceFailReport.ToString()];
            DataRow reflectanceFailRow = reflectanceFailTab.NewRow();
            var reflectance = Utilities.FormatNumber((double)measurementRow[Resource.Reflectance],
                this.otdrProperties.ReflectancePrecisionValue);
            var eventId = (int)measurementRow["EventPosition"];
            string eventNumber = this.GetEventNo(eventId);
            reflectanceFailRow[ReflectanceFailReport.OtdrReflectanceFailFiberId.ToString()] = newReflectanceRow[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossFiberId.ToString()];
            reflectanceFailRow[ReflectanceFailReport.OtdrReflectanceFailWavelength.ToString()] = newReflectanceRow[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossWavelength.ToString()];
            reflectanceFailRow[ReflectanceFailReport.OtdrReflectanceFailLossdB.ToString()] = reflectance;
            if (eventNumber != string.Empty)
            {
                reflectanceFailRow[ReflectanceFailReport.OtdrReflectanceFailEventNo.ToString()] = eventNumber;
            }
            reflectanceFailRow[ReflectanceFailReport.OtdrReflectanceFailComments.ToString()] = measurementRow[ServiceRepository.ResourceManager.GetString("Comments")] == null ? string.Empty : measurementRow[ServiceRepository.ResourceManager.GetString("Comments")].ToString();
            var direction = string.Empty;
            switch ((MeasurementDirection)measurementRow[Resource.EventTable_DirectionColumn])
            {
                case MeasurementDirection.AB:
                    direction = "A->B";
                    break;

                case MeasurementDirection.BA:
                    direction = "B->A";
                    break;
            }
            reflectanceFailRow[ReflectanceFailReport.OtdrReflectanceFailTraceDirection.ToString()] = direction;
            reflectanceFailTab.Rows.Add(reflectanceFailRow);
        }
        /// <summary>
        /// Appends a connector fail row with the rounded loss unless the event lies outside its
        /// measurement's span. The event number cell is left at its default when GetEventNo returns
        /// an empty string.
        /// </summary>
        private void FillConnectorFailTable(DataRow measurementRow, DataRow newConnectorRow)
        {
            if (this.IsEventOutOfSpan(measurementRow))
            {
                return;
            }
            var columnNumber = (int)measurementRow["EventPosition"];
            string eventNumber = this.GetEventNo(columnNumber);
            DataTable connectorFailTab = sncfDataSet.Tables[SevenTabOtdrTables.ConnectorFailReport.ToString()];
            DataRow connectorFailRow = connectorFailTab.NewRow();
            double connectorLoss = Utilities.FormatNumber((double)measurementRow[Resource.Loss],
                this.otdrProperties.LossPrecisionValue);
            connectorFailRow[ConnectorFailReport.OtdrConnectorFailFiberId.ToString()] = newConnectorRow[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossFiberId.ToString()];
            connectorFailRow[ConnectorFailReport.OtdrConnectorFailWavelength.ToString()] = newConnectorRow[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossWavelength.ToString()];
            connectorFailRow[ConnectorFailReport.OtdrConnectorFailLossdB.ToString()] = connectorLoss;
            if (eventNumber != string.Empty)
            {
                connectorFailRow[ConnectorFailReport.OtdrConnectorFailEventNo.ToString()] = eventNumber;
            }
            connectorFailRow[ConnectorFailReport.OtdrConnectorFailComments.ToString()] = measurementRow[ServiceRepository.ResourceManager.GetString("Comments")] == null ? string.Empty : measurementRow[ServiceRepository.ResourceManager.GetString("Comments")].ToString();
            connectorFailTab.Rows.Add(connectorFailRow);
        }
        /// <summary>
        /// Appends a splice fail row with the rounded loss unless the event lies outside its
        /// measurement's span. The fiber ID and wavelength come from the splice-and-reflectance row
        /// passed in.
        /// </summary>
        private void FillSpliceFailTable(DataRow measurementRow, DataRow newSpliceRow)
        {
            if (this.IsEventOutOfSpan(measurementRow))
            {
                return;
            }
            var columnNumber = (int)measurementRow["EventPosition"];
            string eventNumber = this.GetEventNo(columnNumber);
            DataTable spliceFailTab = sncfDataSet.Tables[SevenTabOtdrTables.SpliceFailReport.ToString()];
            DataRow spliceFailRow = spliceFailTab.NewRow();
            double spliceLoss = Utilities.FormatNumber((double)measurementRow[Resource.Loss],
                this.otdrProperties.LossPrecisionValue);
            spliceFailRow[SpliceFailReport.OtdrSpliceFailFiberId.ToString()] = newSpliceRow[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossFiberId.ToString()];
            spliceFailRow[SpliceFailReport.OtdrSpliceFailWavelength.ToString()] = newSpliceRow[SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossWavelength.ToString()];
            spliceFailRow[SpliceFailReport.OtdrSpliceFailLossdB.ToString()] = spliceLoss;
            if (eventNumber != string.Empty)
            {
                spliceFailRow[SpliceFailReport.OtdrSpliceFailEventNo.ToString()] = eventNumber;
            }
            spliceFailRow[SpliceFailReport.OtdrSpliceFailComments.ToString()] = measurementRow[ServiceRepository.ResourceManager.GetString("Comments")] == null ? string.Empty : measurementRow[ServiceRepository.ResourceManager.GetString("Comments")].ToString();
            spliceFailTab.Rows.Add(spliceFailRow);
        }
        /// <summary>
        /// Collects the qualifying event positions of all displayed measurements in ascending
        /// order, merging their types as the section sheet does. Every position gets a column group
        /// in the splice-and-reflectance table, while only non-reflective-class positions get one
        /// in the splice-loss table. For example, position 2 as NonReflectiveFault and 4 as
        /// ReflectiveFault add groups 2 and 4 to the first table and only 2 to the second.
        /// </summary>
        private void AddColumnInEventTables()
        {
            SortedDictionary<int, OtdrEnums.EventTypeName> eventAndType = new SortedDictionary<int, OtdrEnums.EventTypeName>();
            DataTable tempEvents = this.eventTable.DtEvents;
            foreach (int tempMeasurementId in this.GetMeasurementIds(tempEvents))
            {
                string selectClause = string.Format("{0}={1} and [{2}]={3}", "MeasurementID",
                    tempMeasurementId, "isDisplay", true);
                DataRow[] rowsForEventtables = tempEvents.Select(selectClause);
                Dictionary<int, Dictionary<MeasurementDirection, DataRow>> listofEventColumnWise 
                    = this.GetGroupOfRows(rowsForEventtables, "EventPosition");
                OtdrEnums.EventTypeName tempEventtype = OtdrEnums.EventTypeName.Unknown;
                int tempEventnumber = -1;
                foreach (int columnNumber in listofEventColumnWise.Keys)
                {
                    Dictionary<MeasurementDirection, DataRow> tempDictionary = listofEventColumnWise[columnNumber];
                    int totalrow = tempDictionary.Keys.Count;
                    if (totalrow >= 1)
                    {
                        this.GetEventNumberAndEventTypeFromMeasurementRow(tempDictionary, out tempEventtype, out tempEventnumber);
                        // With && binding tighter than ||, a position qualifies in three cases. It
                        // qualifies without a reference and with OutsideSpan off when it has a
                        // span-relative number. It qualifies with OutsideSpan off when it lies
                        // within the span bounds. It always qualifies when OutsideSpan is on.
                        if (!this.isEventTableHasRefrenceTrace && !ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan
                            && this.GetEventNo(tempEventnumber) != string.Empty 
                            || ((!ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan 
                            && this.GetEventNo(tempEventnumber, this.spanStartEvent, this.spanEndEvent) != string.Empty || ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan)))
                        {
                            if (!eventAndType.ContainsKey(tempEventnumber))
                            {
                                eventAndType.Add(tempEventnumber, tempEventtype);
                            }
                            else
                            {
                                if (this.GetEventType(eventAndType[tempEventnumber]) != OtdrEnums.EventTypeName.NonReflectiveFault)
                                {
                                    eventAndType[tempEventnumber] = tempEventtype;
                                }
                            }
                        }
                    }
                }
            }
            foreach (int columnNumber in eventAndType.Keys)
            {
                if (this.GetEventType(eventAndType[columnNumber]) == OtdrEnums.EventTypeName.NonReflectiveFault)
                {
                    this.AddSpliceLossColumnPattern(this.spliceLossTable, columnNumber);
                }

                this.AddSpliceAndReflectanceLossColumnPattern(this.spliceAndReflectanceTable, columnNumber);
            }
        }
        /// <summary>
        /// Adds the eight columns of one event group: number, type and comment as strings, and the
        /// numeric columns as doubles defaulting to NaN. The average column is added before the
        /// delta column, the order FillOtdrDeltaValue relies on.
        /// </summary>
        private void AddSpliceAndReflectanceLossColumnPattern(DataTable table, int columnNumber)
        {
            string columnNumberColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventNumber.ToString() + columnNumber.ToString();
            string eventTypeColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventType.ToString() + columnNumber.ToString();
            string commentColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventComment.ToString() + columnNumber.ToString();
            string locationColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventLocation.ToString() + columnNumber.ToString();
            string lossABColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventLossAB.ToString() + columnNumber.ToString();
            string lossBAColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventLossBA.ToString() + columnNumber.ToString();
            string avgLossColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventAverage.ToString() + columnNumber.ToString();
            string eventDeltaColumnName = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventDelta.ToString() + columnNumber.ToString();

            table.Columns.Add(columnNumberColumnName, typeof(string));
            table.Columns.Add(eventTypeColumnName, typeof(string));
            table.Columns.Add(commentColumnName, typeof(string));
            table.Columns.Add(locationColumnName, typeof(double));
            table.Columns[locationColumnName].DefaultValue = double.NaN;
            table.Columns.Add(lossABColumnName, typeof(double));
            table.Columns[lossABColumnName].DefaultValue = double.NaN;
            table.Columns.Add(lossBAColumnName, typeof(double));
            table.Columns[lossBAColumnName].DefaultValue = double.NaN;
            table.Columns.Add(avgLossColumnName, typeof(double));
            table.Columns[avgLossColumnName].DefaultValue = double.NaN;
            table.Columns.Add(eventDeltaColumnName, typeof(double));
            table.Columns[eventDeltaColumnName].DefaultValue = double.NaN;
        }
        /// <summary>
        /// Adds the same eight-column pattern to the splice-loss table, with average before delta
        /// for FillOtdrDeltaValue. A repeated number would throw on the duplicate column names.
        /// </summary>
        private void AddSpliceLossColumnPattern(DataTable table, int columnNumber)
        {
            string columnNumberColumnName = SpliceLoss.OtdrSpliceLossEventNumber.ToString() + columnNumber.ToString();
            string eventTypeColumnName = SpliceLoss.OtdrSpliceLossEventType.ToString() + columnNumber.ToString();
            string commentColumnName = SpliceLoss.OtdrSpliceLossEventComment.ToString() + columnNumber.ToString();
            string locationColumnName = SpliceLoss.OtdrSpliceLossEventLocation.ToString() + columnNumber.ToString();
            string lossABColumnName = SpliceLoss.OtdrSpliceLossEventLossAB.ToString() + columnNumber.ToString();
            string lossBAColumnName = SpliceLoss.OtdrSpliceLossEventLossBA.ToString() + columnNumber.ToString();
            string avgLossColumnName = SpliceLoss.OtdrSpliceLossEventAverage.ToString() + columnNumber.ToString();
            string eventDeltaColumnName = SpliceLoss.OtdrSpliceLossEventDelta.ToString() + columnNumber.ToString();

            table.Columns.Add(columnNumberColumnName, typeof(string));
            table.Columns.Add(eventTypeColumnName, typeof(string));
            table.Columns.Add(commentColumnName, typeof(string));
            table.Columns.Add(locationColumnName, typeof(double));
            table.Columns[locationColumnName].DefaultValue = double.NaN;
            table.Columns.Add(lossABColumnName, typeof(double));
            table.Columns[lossABColumnName].DefaultValue = double.NaN;
            table.Columns.Add(lossBAColumnName, typeof(double));
            table.Columns[lossBAColumnName].DefaultValue = double.NaN;
            table.Columns.Add(avgLossColumnName, typeof(double));
            table.Columns[avgLossColumnName].DefaultValue = double.NaN;
            table.Columns.Add(eventDeltaColumnName, typeof(double));
            table.Columns[eventDeltaColumnName].DefaultValue = double.NaN; 
        }
        /// <summary>
        /// Reduces an event type to its class. LaunchLevelNonReflective, PositiveFault and
        /// NonReflectiveFault map to NonReflectiveFault. LaunchLevelReflective, PossibleEcho, Echo
        /// and ReflectiveFault map to ReflectiveFault. Any other type maps to Unknown.
        /// </summary>
        private OtdrEnums.EventTypeName GetEventType(OtdrEnums.EventTypeName eventTypeName)
        {
            var tempeventType = OtdrEnums.EventTypeName.Unknown;
            switch (eventTypeName)
            {
                case OtdrEnums.EventTypeName.LaunchLevelNonReflective:
                case OtdrEnums.EventTypeName.PositiveFault:
                case OtdrEnums.EventTypeName.NonReflectiveFault:
                    tempeventType = OtdrEnums.EventTypeName.NonReflectiveFault;
                    break;
                case OtdrEnums.EventTypeName.LaunchLevelReflective:
                case OtdrEnums.EventTypeName.PossibleEcho:
                case OtdrEnums.EventTypeName.Echo:
                case OtdrEnums.EventTypeName.ReflectiveFault:
                    tempeventType = OtdrEnums.EventTypeName.ReflectiveFault;
                    break;
            }
            return tempeventType;
        }
        /// <summary>
        /// Returns each displayed measurement ID once, in order of first appearance. Rows whose
        /// display flag is false do not add their ID, even if a displayed row appears later.
        /// </summary>
        private List<int> GetMeasurementIds(DataTable eventsTable)
        {
            var measurementIds = new List<int>();
            foreach (DataRow dr in eventsTable.Rows)
            {
                // to fill the measurement Id.
                bool isDisplay = (bool)dr["isDisplay"];
                if (!measurementIds.Contains((int)dr["MeasurementID"]) & isDisplay)
                {
                    measurementIds.Add((int)dr["MeasurementID"]);
                }
            }
            return measurementIds;
        }
        /// <summary>
        /// Returns true when the list holds an ID equal to the new one under fiberIdComparer. An
        /// empty list also returns true and a null list returns false, which is why
        /// GetTotalNoofFiber adds its first ID without calling this method.
        /// </summary>
        private bool MatchFiberId(List<string> fibers, string newfiber)
        {
            var temp = false;
            if (fibers != null)
            {
                if (fibers.Count > 0)
                {
                    foreach (string addedfilename in fibers)
                    {
                        if (this.fiberIdComparer.CompareString(addedfilename, newfiber) == 0)
                        {
                            temp = true;
                            break;
                        }
                    }
                }
                else
                {
                    temp = true;
                }
            }
            return temp;
        }
        #endregion
    }
}
