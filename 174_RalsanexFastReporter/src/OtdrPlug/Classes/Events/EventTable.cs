/*
 * Builds one wide table in which each row is a measurement or a single trace direction of one, and
 * each event and the section after it get their own columns. The constructor calls
 * BuildEventTable, which fills detail, event, section, sub event and macrobend tables per
 * measurement and numbers events through the shared eventPositions and eventInfos lists, so events
 * matched across measurements share a number. It then renumbers by sorted key, flags macrobends,
 * builds captions, writes cell text, tags the reference and adds statistics. Captions and cells
 * are '@' and '|' joined strings split by position, so their layouts must stay in step.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
    using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.SignalProcessing;
    using OtdrBaseFileProcessing = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing;
    using Resource = Ralsanex.FastReporter.Otdr.Properties.Resource;
    using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using Convert = System.Convert;

    /// <summary>
    /// The class defines the Event Table.
    /// </summary>
    public class EventTable : DataTable
    {
        #region Fields

        /// <summary>
        /// The events table.
        /// </summary>
        public DataTable DtEvents;

        /// <summary>
        /// The sections table.
        /// </summary>
        public DataTable DtSections;

        /// <summary>
        /// The macrobend table.
        /// </summary>
        public DataTable MacroBendTable;

        /// <summary>
        /// Dataset to contain tables
        /// </summary>
        private readonly DataSet dataSet = new DataSet();

        /// <summary>
        /// Contains the Application Unit.
        /// </summary>
        private readonly Unit applicationUnit = ServiceRepository.ReportSettings.DistanceUnit;

        /// <summary>
        /// Event Management component
        /// </summary>
        private readonly IMeasurementManagementModel eventManagement =
            ServiceRepository.FastReporterHaService.GetService<IMeasurementManagementModel>();

        /// <summary>
        /// Contains the event numbers by event position.
        /// </summary>
        private SortedList<double, int> eventPositions;
        /// <summary>
        /// Reference event position.
        /// </summary>
        private SortedList<int, int> refEventPositions;

        /// <summary>
        /// Contains the event info.
        /// </summary>
        private SortedList<double, EventInfo> eventInfos;

        /// <summary>
        /// Contains the last reference position.
        /// </summary>
        private double lastRefPosition = double.NaN;

        /// <summary>
        /// Contains section information.
        /// </summary>
        private readonly Dictionary<string, double> sectionInformation = new Dictionary<string, double>();

        /// <summary>
        /// OTDR properties.
        /// </summary>
        private readonly OtdrProperties otdrProperties;

        /// <summary>
        /// Used to check whether reference present or not.
        /// </summary>
        public bool HasReference = false;
         
        /// <summary>
        /// Maximum specified tolerance.
        /// </summary>
        private double maxTolerance = 0;

        /// <summary>
        /// Starts true in BuildEventTable, and CalculateTolerance clears it as soon as one sorted
        /// measurement is not B to A, so an empty or B to A only selection keeps it true. While it
        /// is false, B to A traces are walked in reverse through FillBaData, their sub event
        /// positions may be reversed, and SetSpanStartSpanEnd swaps the span start and end roles.
        /// The flag is also passed to every matching call and to GetPhysicalEvent, so it changes
        /// which physical event supplies a position.
        /// </summary>
        private bool isOnlyTraceBaSelected;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the Measurement details Table.
        /// </summary>
        public DataTable DtMeasurementDetails { get; private set; }

        /// <summary>
        /// Gets the Events Table.
        /// </summary>
        public DataTable EventsTable => this.DtEvents;

        /// <summary>
        /// Gets the Sections Table.
        /// </summary>
        public DataTable SectionsTable => this.DtSections;
 
        /// <summary>
        /// Gets a value indicating whether is only Ba trace selected.
        /// </summary>
        public bool IsOnlyBaTraceSelected => isOnlyTraceBaSelected;

        /// <summary>
        /// Gets the Macrobend Table.
        /// </summary>
        public DataTable MacrobendTable => this.MacroBendTable;

       
        /// <summary>
        /// Gets the SubEvents Table.
        /// </summary>
        public DataTable SubEventsTable { get; private set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EventTable"/> class.
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        /// <param name="refresh">refresh.</param>
        public EventTable(List<IMeasurement> measurements, bool refresh)
        {
            // Created before the build because the fill, header and macrobend steps read its
            // matching method, display precisions and macrobend tolerances.
            this.otdrProperties = OtdrProperties.CreateInstance();
            // The instance is complete once the constructor returns; refresh decides whether the
            // passed measurements are paired by direction again or the stored selection is reused.
            this.BuildEventTable(measurements, refresh);
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether RevertBaSupported.
        /// </summary>
        public bool RevertBaSupported { get; private set; }

        /// <summary>
        /// Smallest event number seen as a span start, or as a span end on a reversed B to A trace,
        /// across all rows; it stays -1 until SetMinSpanStart records one. Together with MaxSpanEnd
        /// it picks which Section columns UpdateFiberStatistics counts.
        /// </summary>
        public int MinSpanStart { get; private set; } = -1;

        /// <summary>
        /// Largest span end event number recorded by SetMinMaxSpanEnd, -1 until one is seen;
        /// Section columns numbered below it and not below MinSpanStart are counted in the section
        /// statistics.
        /// </summary>
        public int MaxSpanEnd { get; private set; } = -1;

        /// <summary>
        /// Smallest span end event number recorded by SetMinMaxSpanEnd, -1 until the first is seen.
        /// </summary>
        public int MinSpanEnd { get; private set; } = -1;


        /// <summary>
        /// Get section caption based on eventId.
        /// </summary>
        /// <param name="eventId">
        /// The event Id.
        /// </param>
        /// <returns>
        /// The section length.
        /// </returns>
        public double GetSectionCaption(int eventId)
        {
            // CreateColumnHeaders stores each section length under "Section" plus the event
            // number, as the next event's key minus this event's key; for example "Section3" holds
            // the key of event 4 minus that of event 3. The last event has no following section,
            // so it and any unknown number return NaN.
            double rValue = double.NaN;
            if (this.sectionInformation.ContainsKey("Section" + eventId))
            {
                rValue = this.sectionInformation["Section" + eventId];
            }

            return rValue;
        }

        #region Private Methods

        /// <summary>
        /// Builds the event table.
        /// </summary>
        /// <param name="measurements">
        /// The measurements.
        /// </param>
        /// <param name="refreshList">refreshList.</param>
        private void BuildEventTable(List<IMeasurement> measurements, bool refreshList)
        {
            // The span bounds restart at -1 so SetMinSpanStart and SetMinMaxSpanEnd take the first
            // value they see in this build.
            this.MinSpanStart = -1;
            this.MaxSpanEnd = -1;

            // Stays true unless some B to A trace filled through FillBaData cannot be reverted.
            this.RevertBaSupported = true;
            // Every working table is created anew, so a second build starts from empty rows and
            // fresh schemas rather than adding to the last one.
            this.DtMeasurementDetails = new DataTable();
            this.DtEvents = new DataTable("OtdrEventTable");
            this.DtSections = new DataTable("OtdrSectionTable");
            this.SubEventsTable = new DataTable("OtdrSubEventsTable");
            this.MacroBendTable = new DataTable("Macrobend");

            // Schemas and primary keys must exist before filling, because the fill steps use
            // Rows.Find with multi-part keys; the details schema also fixes the column order that
            // CreateFixedColumns and FillEventData copy by position.
            this.BuildMeasurementDetailsTableStructure();
            this.BuildMeasurementEventsTableStructure(this.DtEvents);
            this.BuildMeasurementSectionsTableStructure(this.DtSections);
            this.BuildMeasurementSubEventsTableStructure();
            this.BuildMacrobendTableStructure();
    
            // Shared by all measurements: AddNewEvent adds the same key to both lists together (a
            // position in the report unit, or an event index), so an index into one list names the
            // same event in the other.
            this.eventPositions = new SortedList<double, int>();
            this.eventInfos = new SortedList<double, EventInfo>();

            // The first displayed measurement found to be the reference sets this, after which no
            // later row is marked as reference.
            this.HasReference = false;
            var measurementId = 0;
            // Assumed true until CalculateTolerance meets a measurement that is not B to A.
            this.isOnlyTraceBaSelected = true;
            // With no stored selection yet, the passed measurements become it, so the non-refresh
            // branch below has a list to sort.
            if (OtdrBaseFileProcessing.SelectedMeasurements == null)
            {
                BidirCreationService.SetSelectedMeasurements(measurements);
            }

            // On refresh the passed measurements are re-paired by direction; otherwise the stored
            // selection is used; either list is then sorted. A null result skips all filling,
            // leaving this table without columns or rows.
            var measurementsAfterCreatingBidirectional = OtdrBaseFileProcessing
          .GetSortedMeasurements(refreshList
              ? BidirCreationService.MatchMeasurementsByDirection(measurements)
              : OtdrBaseFileProcessing.SelectedMeasurements);
            if (measurementsAfterCreatingBidirectional != null)
            {
                // Runs before any event is matched, because matching reads maxTolerance and the B
                // to A only flag this sets.
                this.CalculateTolerance(measurementsAfterCreatingBidirectional, ref this.isOnlyTraceBaSelected);
                foreach (var measurement in measurementsAfterCreatingBidirectional)
                {
                    // Only OTDR and bidirectional measurement objects are filled in this pass;
                    // anything else is passed over and takes no measurement number.
                    if (measurement is OtdrMeasurement || measurement is BidirectionalMeasurement)
                    {
                        // A bidirectional measurement brings its combined tables plus separate
                        // detail, section and event tables for each trace direction, all read from
                        // MeasurementResultData by fixed names.
                        if (measurement.Direction == MeasurementDirection.Bidir)
                        {
                            var measurementDt = (DataTable)measurement.MeasurementResultData["Measurement Details Table"];
                            var subEventsTable = (DataTable)measurement.MeasurementResultData["Measurement Sub Events Table"];

                            var bidirSectionstable = (DataTable)measurement.MeasurementResultData["Bidirectional Measurement Sections Table"];
                            var bidirEventTable = (DataTable)measurement.MeasurementResultData["Bidirectional Measurement Events Table"];

                            var traceAbMeasurementTable = (DataTable)measurement.MeasurementResultData["Trace A To B Measurement Details Table"];
                            var traceAbSectionTable = (DataTable)measurement.MeasurementResultData["Trace A To B Measurement Sections Table"];
                            var traceAbEventTable = (DataTable)measurement.MeasurementResultData["Trace A To B Measurement Events Table"];

                            var traceBaMeasurementTable = (DataTable)measurement.MeasurementResultData["Trace B To A Measurement Details Table"];
                            var traceBaSectionTable = (DataTable)measurement.MeasurementResultData["Trace B To A Measurement Sections Table"];
                            var traceBaEventTable = (DataTable)measurement.MeasurementResultData["Trace B To A Measurement Events Table"];

                            // The last argument is true when the measurement's test file holds
                            // only this one measurement, which makes FillData read the B to A
                            // events under measurement id 0 instead of the source id.
                            this.FillData(
                                measurementId,
                                measurementDt,
                                bidirSectionstable,
                                subEventsTable,
                                bidirEventTable,
                                true,
                                true,
                                traceAbMeasurementTable,
                                traceAbSectionTable,
                                traceAbEventTable,
                                traceBaMeasurementTable,
                                traceBaSectionTable,
                                traceBaEventTable,
                                measurement.TestFile.Measurements.Count == 1);
                            // This running number, not the source id, becomes MeasurementID in
                            // every working table, so each filled measurement gets a distinct
                            // number starting at 0 and its rows can be found by it.
                            measurementId++;
                        }
                        else
                        {
                            // Measurements with any other direction are skipped here and do not
                            // advance the running number.
                            if (measurement.Direction == MeasurementDirection.AB || measurement.Direction == MeasurementDirection.BA)
                            {
                                var measurementDt = (DataTable)measurement.MeasurementResultData["Measurement Details Table"];
                                var sectionsDt = (DataTable)measurement.MeasurementResultData["Measurement Sections Table"];
                                var subEventsTable = (DataTable)measurement.MeasurementResultData["Measurement Sub Events Table"];
                                var eventsDt = (DataTable)measurement.MeasurementResultData["Measurement Events Table"];
                                // A B to A trace is walked in reverse only when other directions
                                // are also selected; with B to A traces alone it is filled forward
                                // like A to B, so its own order is kept.
                                if (measurement.Direction == MeasurementDirection.BA && !this.isOnlyTraceBaSelected)
                                {
                                    // A trace that cannot be reverted only clears
                                    // RevertBaSupported; it is still filled in reverse below.
                                    if (!OtdrEventMatching.IsBARevertSupported(measurement.MeasurementReaderObject))
                                    {
                                        this.RevertBaSupported = false;
                                    }

                                    // Passes isBidirectional false so loss and attenuation are
                                    // copied as they are, and isDisplay true so the events take
                                    // part in matching.
                                    this.FillBaData(measurementId, measurementDt, sectionsDt, subEventsTable, eventsDt, false, true);
                                }
                                else
                                {
                                    this.FillData(measurementId, measurementDt, sectionsDt, subEventsTable, eventsDt, false, true);
                                }

                                measurementId++;
                            }
                        }
                    }
                }

                // A second pass adds OTDR measurements that were passed in but are absent from the
                // sorted list. They are filled with isDisplay false, so their events become hidden
                // rows numbered by event id, unless exactly one measurement is selected.
                foreach (var measurement in measurements)
                {
                    if (measurement.MeasurementType == "OTDR" && !measurementsAfterCreatingBidirectional.Contains(measurement))
                    {
                        var measurementDt = (DataTable)measurement.MeasurementResultData["Measurement Details Table"];
                        var sectionsDt = (DataTable)measurement.MeasurementResultData["Measurement Sections Table"];
                        var subEventsTable = (DataTable)measurement.MeasurementResultData["Measurement Sub Events Table"];
                        var eventsDt = (DataTable)measurement.MeasurementResultData["Measurement Events Table"];
                        this.FillData(measurementId, measurementDt, sectionsDt, subEventsTable, eventsDt, false, false);
                        measurementId++;
                    }
                }


                // Order matters: renumbering precedes the macrobend and header steps, which index
                // eventInfos by event number minus one; macrobends are flagged before headers so a
                // Macrobend sub column is added; fixed columns come first so FillEventData can
                // copy detail rows by position; cells follow captions, since FillEventData widens
                // their width part.
                this.UpdateEventPosition();
                this.CalculateMacrobend();
                this.CreateFixedColumns(this.DtMeasurementDetails);
                this.CreateColumnHeaders();
                this.FillEventData();

                // Reference rows get "(Ref)" appended to their identifier: the first OTDR A to B
                // reference row ends the search, while BDR reference rows are tagged until three
                // have been marked.
                if (this.HasReference)
                {
                    var bdrCount = 0;
                    foreach (DataRow row in this.Rows)
                    {
                        // A null flag reads as an empty string, which TryParse turns into false,
                        // so rows without the flag are never tagged.
                        bool.TryParse(row["is Refrence"].ToString(), out var isRef);
                        var measurement = (IMeasurement)row["Measurement_Object"];
                        var direction = (MeasurementDirection)row[Resource.EventTable_DirectionColumn];

                        if (isRef)
                        {
                            if (measurement.MeasurementType == "OTDR" && direction == MeasurementDirection.AB)
                            {
                                row[Resources.Identifiers] = row[Resources.Identifiers] + "(Ref)";
                                break;
                            }

                            if (measurement.MeasurementType == "BDR")
                            {
                                bdrCount++;
                                row[Resources.Identifiers] = row[Resources.Identifiers] + "(Ref)";
                                if (bdrCount == 3)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
               

                // Statistic rows are added before UpdateFiberStatistics, which leaves out the last
                // three rows because they are these.
                this.AddStatisticsRow();

                this.UpdateFiberStatistics();
            }
           
        }

        /// <summary>
        /// Calculate tolerance value of OTDR measurement.
        /// </summary>
        /// <param name="measurementsAfterCreatingBidirectional">Measurements after creating bidirectional.</param>
        /// <param name="isOnlyBa">A value indicating whether is only Ba selected.</param>
        private void CalculateTolerance(List<IMeasurement> measurementsAfterCreatingBidirectional, ref bool isOnlyBa )
        {
            // Reset so a rebuild does not keep a larger tolerance from earlier measurements.
            this.maxTolerance = 0;
            foreach (var measurement in measurementsAfterCreatingBidirectional)
            {
                // Any one measurement that is not B to A clears the flag; the ref parameter is the
                // isOnlyTraceBaSelected field, so the change is visible to all later steps.
                if (isOnlyBa && measurement.Direction != MeasurementDirection.BA)
                {
                    isOnlyBa = false;
                }

                // OTDR and BDR measurements differ only in the reader type handed to GetTolerance;
                // the "as" cast gives null when the reader is of another type. Other measurement
                // types add no tolerance.
                if (measurement.MeasurementType == "OTDR")
                {
                    var detailsDt = (DataTable)measurement.MeasurementResultData["Measurement Details Table"];
                    if (detailsDt != null)
                    {
                        foreach (var item in detailsDt.Rows)
                        {
                            var row = (DataRow)item;
                            // Every pulse row of the details table is considered; the value kept
                            // is a thousandth of what GetTolerance returns, for example 2500
                            // becomes 2.5, and only the largest survives.
                            var tolerance = ToleranceUtility.GetTolerance(row["Pulse"].ToString(), measurement.MeasurementReaderObject as SinglePulseTrace) / 1000;
                            this.SetMaxTolerance(tolerance);
                        }
                    }
                }
                else if (measurement.MeasurementType == "BDR")
                {
                    var detailsDt = (DataTable)measurement.MeasurementResultData["Measurement Details Table"];
                    if (detailsDt != null)
                    {
                        foreach (var item in detailsDt.Rows)
                        {
                            var row = (DataRow)item;
                            var tolerance = ToleranceUtility.GetTolerance(row["Pulse"].ToString(), measurement.MeasurementReaderObject as BidirectionalTrace) / 1000;
                            this.SetMaxTolerance(tolerance);
                        }
                    }
                }
            }

            // The largest value is published back at the scale GetTolerance uses, so 2.5 here
            // becomes 2500 again; with no details rows at all it publishes 0.
            OtdrBaseFileProcessing.EventMatchingTolerance = this.maxTolerance * 1000;
        }


        /// <summary>
        /// Checks whether the current measurement is a reference measurement or not.
        /// </summary>
        /// <param name="measurement">
        /// The measurement.
        /// </param>
        /// <returns>
        /// A value indicating whether the current measurement is reference measurement or not.
        /// </returns>
        private bool IsCurrentMeasurementReference(IMeasurement measurement)
        {
            // True only when a reference file and a reference measurement both exist, the file
            // names are equal, and the measurement ids match when compared as text; any missing
            // piece gives false.
            var refFile = ServiceRepository.FilesSelectionService.RefrenceFile;
            if (refFile != null && this.eventManagement.ReferenceMeasurement != null
                                && measurement.TestFile.FileName == refFile.FileName
                                && this.eventManagement.ReferenceMeasurement.MeasurementWindowInfo.MeasurementId.Value
                                    .ToString()
                                == measurement.MeasurementWindowInfo.MeasurementId.Value.ToString())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fill bidirectional data.
        /// </summary>
        /// <param name="i">
        /// The i value.
        /// </param>
        /// <param name="measurementTable">
        /// The measurement Table.
        /// </param>
        /// <param name="sectionTable">
        /// The section Table.
        /// </param>
        /// <param name="subEventTable">
        /// The sub Event Table.
        /// </param>
        /// <param name="eventTable">
        /// The event table.
        /// </param>
        /// <param name="isBidirectional">
        /// A value indicating whether it is bidirectional.
        /// </param>
        /// <param name="isDisplay">
        /// A value indicating whether is Display.
        /// </param>
        /// <param name="traceAtoBMeasurementTable">The trace A to B measurement table.</param>
        /// <param name="traceAtoBSectionTable">The trace A to B section table.</param>
        /// <param name="traceAtoBEventTable">The trace A to B event table.</param>
        /// <param name="traceBtoAMeasurementTable">The trace B to A measurement table.</param>
        /// <param name="traceBtoASectionTable">The trace B to A section table.</param>
        /// <param name="traceBtoAEventTable">The trace B to A event table.</param>
        /// <param name="isVirtualBdr">The the trace A to B is virtual bidirectional.</param>
        private void FillData(
            int i,
            DataTable measurementTable,
            DataTable sectionTable,
            DataTable subEventTable,
            DataTable eventTable,
            bool isBidirectional,
            bool isDisplay,
            DataTable traceAtoBMeasurementTable,
            DataTable traceAtoBSectionTable,
            DataTable traceAtoBEventTable,
            DataTable traceBtoAMeasurementTable,
            DataTable traceBtoASectionTable,
            DataTable traceBtoAEventTable,
            bool isVirtualBdr)
        {
            // Without a virtual bidirectional file, the B to A events are read under the
            // bidirectional measurement's own id (a file's bidirectional traces follow their A to B
            // and B to A ones: 2, 5, ...); with one, under 0. maxPosition is the B to A span length
            // used to mirror B to A positions.
            int measurementId = Convert.ToInt32(traceBtoAMeasurementTable.Rows[0]["MeasurementID"]);
            if (isVirtualBdr)
            {
                measurementId = 0;
            }
            // Largest B to A event position for that id, computed by DataTable.Compute and
            // returned as an object. It becomes the span length of the B to A detail row and is
            // passed to fillB_AEvent, which recomputes it from the trace when the reader is a
            // BidirectionalTrace.
            var maxPosition = traceBtoAEventTable.Compute(
                string.Format("max([{0}])", Resource.Position),
                string.Format("[{0}]={1}", "MeasurementID", measurementId));
            MeasurementDirection direction;
            IMeasurement measurement = null;

            // For a bidirectional measurement each trace's detail rows are added as A to B and B
            // to A rows flagged IsBidirectionalRow and sharing the combined measurement's
            // identifier, so AddStatisticsRow can leave them out.
            if (measurementTable != null)
            {
                foreach (DataRow detailsRow in traceAtoBMeasurementTable.Rows)
                {
                    DataRow row = this.DtMeasurementDetails.NewRow();
                    // Values are copied by column position, so the source detail tables must list
                    // their columns in the same order as DtMeasurementDetails.
                    for (int j = 0; j < detailsRow.ItemArray.GetLength(0); j++)
                    {
                        row[j] = detailsRow[j];
                    }

                    row[Resources.Identifiers] = measurementTable.Rows[0][Resources.Identifiers];
                    measurementId = Convert.ToInt32(detailsRow["MeasurementID"]);
                    direction = MeasurementDirection.AB;
                    measurement = (IMeasurement)detailsRow["Measurement_Object"];

                    // All rows of one bidirectional measurement share number i and differ only by
                    // direction, which together form the details primary key.
                    row["MeasurementID"] = i;
                    row[Resource.EventTable_Pass_FailColumn] = detailsRow[Resource.EventTable_Pass_FailColumn];
                    row[Resource.EventTable_DirectionColumn] = direction;
                    row["IsBidirectionalRow"] = true;
                    row["isDisplay"] = true;
                    // Trace rows may be marked as reference but do not set HasReference; only the
                    // combined row below does, so the A to B and B to A rows of the reference
                    // measurement are marked before it.
                    if (this.IsCurrentMeasurementReference(measurement) && !this.HasReference && isDisplay)
                    {
                        row["is Refrence"] = true;
                    }

                    this.DtMeasurementDetails.Rows.Add(row);
                }

                // Same copy as above for the B to A trace, with the direction set to B to A.
                foreach (DataRow detailsRow in traceBtoAMeasurementTable.Rows)
                {
                    DataRow row = this.DtMeasurementDetails.NewRow();
                    for (int ii = 0; ii < detailsRow.ItemArray.Length; ii++)
                    {
                        row[ii] = detailsRow[ii];
                    }

                    row[Resources.Identifiers] = measurementTable.Rows[0][Resources.Identifiers];
                    measurementId = Convert.ToInt32(detailsRow["MeasurementID"]);
                    direction = MeasurementDirection.BA;
                    measurement = (IMeasurement)detailsRow["Measurement_Object"];
                    row["MeasurementID"] = i;
                    row[Resource.EventTable_Pass_FailColumn] = detailsRow[Resource.EventTable_Pass_FailColumn];
                    // The B to A row's span length is replaced by the largest B to A event
                    // position found above.
                    row["Span length"] = Convert.ToDouble(maxPosition);
                    row[Resource.EventTable_DirectionColumn] = direction;
                    row["IsBidirectionalRow"] = true;
                    row["isDisplay"] = true;

                    if (this.IsCurrentMeasurementReference(measurement) && !this.HasReference && isDisplay)
                    {
                        row["is Refrence"] = true;
                    }

                    this.DtMeasurementDetails.Rows.Add(row);
                }
            }

            // Combined rows are added after the trace rows; their direction comes from the source
            // table, and OnlyB_A records whether that direction is B to A.
            foreach (DataRow detailsRow in measurementTable.Rows)
            {
                DataRow row = this.DtMeasurementDetails.NewRow();

                for (int ii = 0; ii < detailsRow.ItemArray.GetLength(0); ii++)
                {
                    row[ii] = detailsRow[ii];
                }

                row[Resources.Identifiers] = detailsRow[Resources.Identifiers];
                measurementId = Convert.ToInt32(detailsRow["MeasurementID"]);
                measurement = (IMeasurement)detailsRow["Measurement_Object"];
                direction = (MeasurementDirection)detailsRow[Resource.EventTable_DirectionColumn];

                if (direction == MeasurementDirection.BA)
                {    
                    row["OnlyB_A"] = true;
                }
                else
                {
                    row["OnlyB_A"] = false;
                }


                row["MeasurementID"] = i;
                // The combined row takes its pass/fail text from the measurement status, while
                // trace rows keep the value of their source row.
                row[Resource.EventTable_Pass_FailColumn] = measurement.Status;
                // Only this row sets HasReference, so later measurements cannot also be marked as
                // reference.
                if (this.IsCurrentMeasurementReference(measurement) && !this.HasReference && isDisplay)
                {
                    row["is Refrence"] = true;
                    this.HasReference = true;
                }

                row["isDisplay"] = isDisplay;
                row["IsBidirectionalRow"] = false;
                this.DtMeasurementDetails.Rows.Add(row);
            }

            // Sub events are copied by position except the source's last column and renumbered to
            // i; unlike AddSubEvent, their positions are not recomputed.
            if (subEventTable != null)
            {
                foreach (DataRow subEventRow in subEventTable.Rows)
                {
                    DataRow row = this.SubEventsTable.NewRow();
                    for (int ii = 0; ii < subEventRow.ItemArray.GetLength(0) - 1; ii++)
                    {
                        row[ii] = subEventRow[ii];
                    }

                    row["MeasurementID"] = i;
                    this.SubEventsTable.Rows.Add(row);
                }
            }

            // Matching state restarts for each measurement: lastMatchedidx is carried by ref
            // across this measurement's events starting from -1, and lastRefPosition is cleared.
            var lastMatchedidx = -1;
            this.lastRefPosition = double.NaN;
            if (eventTable != null)
            {
                for (var idx = 0; idx < eventTable.Rows.Count; idx++)
                {
                    DataRow row;

                    var eventRow = eventTable.Rows[idx];
                    bool isMatched;
                    int eventPositionNumber;
                    EventInfo eInfo;
                    // Every event but the last is matched together with the event after it; the
                    // last passes null as the next event.
                    if (eventTable.Rows.Count > idx + 1)
                    {
                        isMatched = OtdrEventMatching.MatchPosition(
                            measurement,
                            (Event)eventRow["Event_Object"],
                            (Event)eventTable.Rows[idx + 1]["Event_Object"],
                            out eventPositionNumber,
                            out eInfo,
                            ref lastMatchedidx,
                            this.HasReference,
                            this.eventInfos,
                            this.eventPositions,
                            this.lastRefPosition,
                            this.maxTolerance,
                            this.IsOnlyBaTraceSelected,
                            this.refEventPositions);
                    }
                    else
                    {
                        isMatched = OtdrEventMatching.MatchPosition(
                            measurement,
                            (Event)eventRow["Event_Object"],
                            null,
                            out eventPositionNumber,
                            out eInfo,
                            ref lastMatchedidx,
                            this.HasReference,
                            this.eventInfos,
                            this.eventPositions,
                            this.lastRefPosition,
                            this.maxTolerance,
                            this.IsOnlyBaTraceSelected,
                            this.refEventPositions);
                    }

                    bool isEventAdded = false;
                    // When the matched number already has a displayed A to B or bidirectional row
                    // for measurement i, the event is not merged into it and takes the adding
                    // branch instead.
                    if (this.DtEvents.Rows.Find(new object[] { eventPositionNumber, i, MeasurementDirection.AB, true }) != null)
                    {
                        isEventAdded = true;
                    }
                    else if (this.DtEvents.Rows.Find(new object[] { eventPositionNumber, i, MeasurementDirection.Bidir, true }) != null)
                    {
                        isEventAdded = true;
                    }

                    // A match copies the shared EventInfo's number into the row and widens its sub
                    // event lists; otherwise a displayed measurement registers a new number and a
                    // hidden one keeps its event id as number.
                    if (isMatched && !isEventAdded)
                    {
                        row = this.ModifyEvent(eventRow, isBidirectional, MeasurementDirection.Bidir, i, this.DtEvents, eInfo, false, measurement);
                    }
                    else
                    {
                        if (isDisplay)
                        {
                            row = this.AddNewEvent(eventRow, isBidirectional, MeasurementDirection.Bidir, i, this.DtEvents, measurement, ref eInfo, false);
                        }
                        else
                        {
                            row = this.AddNewBToAEvent(eventRow, i, this.DtEvents);
                            if (ServiceRepository.MeasurementSelectionService.SelectedMeasurements.Count == 1)
                            {
                                row["isDisplay"] = true;
                            }
                        }
                    }

                    // These stamps override any isDisplay value set above, and every combined row
                    // is marked Bidir regardless of its source direction.
                    row["isDisplay"] = isDisplay;
                    row["MeasurementID"] = i;
                    row["In Trace"] = true;
                    row["Consider For Selected Same Type"] = true;
                    row[Resource.EventTable_DirectionColumn] = MeasurementDirection.Bidir;

                    // An existing displayed row under the same number, measurement and direction
                    // is replaced unless it is a span start or end, in which case the new event is
                    // dropped together with its section and direction rows.
                    var existingRow = this.DtEvents.Rows.Find(new object[] { (int)row["EventPosition"], i, MeasurementDirection.Bidir, true });
                    bool isEventReplaced = false;
                    if (existingRow != null)
                    {
                        if (existingRow[Resource.Span_Type].ToString().Contains(EventStatus.SpanEnd.ToString())
                            || existingRow[Resource.Span_Type].ToString().Contains(EventStatus.SpanStart.ToString()))
                        {
                            isEventReplaced = true;
                        }

                        if (isEventReplaced)
                        {
                            continue;
                        }

                        this.DtEvents.Rows.Remove(existingRow);
                    }

                    this.DtEvents.Rows.Add(row);

                    // The section is looked up by the source id of the last detail row read and
                    // the event's own id, then stored under i with direction Bidir.
                    var sectionRow = this.GetSectionByMeasurementAndEventId(measurementId, (int)eventRow["Event ID"], sectionTable);
                    if (sectionRow != null)
                    {
                        var isSectionRowPresent = this.AddSectionRow(sectionRow, isBidirectional, this.DtSections);
                        isSectionRowPresent["MeasurementID"] = i;
                        isSectionRowPresent[Resource.EventTable_DirectionColumn] = MeasurementDirection.Bidir;
                        isSectionRowPresent["In Trace"] = true;
                        isSectionRowPresent["isDisplay"] = isDisplay;
                        this.DtSections.Rows.Add(isSectionRowPresent);
                    }

                    // Each combined event then yields an A to B and a B to A row under the same
                    // event number, so one bidirectional measurement fills three rows of cells.
                    this.fillA_BEvent(i, sectionTable, isBidirectional, traceAtoBSectionTable, traceAtoBEventTable, measurementId, MeasurementDirection.AB, measurement, eventRow, ref eInfo, row);

                    this.fillB_AEvent(
                        i,
                        sectionTable,
                        isBidirectional,
                        traceBtoASectionTable,
                        traceBtoAEventTable,
                        measurementId,
                        maxPosition,
                        MeasurementDirection.BA,
                        measurement,
                        eventRow,
                        ref eInfo,
                        row);
                }
            }
        }

        /// <summary>
        /// Get section by measurementId and eventId.
        /// </summary>
        /// <param name="measurementId">The measurement id.</param>
        /// <param name="eventId">The event id.</param>
        /// <param name="sectionTable">The section Table.</param>
        /// <returns>section row.</returns>
        private DataRow GetSectionByMeasurementAndEventId(int measurementId, int eventId, DataTable sectionTable)
        {
            DataRow sectionDataRow = null;
            // Linear scan returning the first row whose two ids both match, or null when none
            // does; both columns are unboxed as int, so they must hold int values.
            foreach (DataRow row in sectionTable.Rows)
            {
                if ((int)row["MeasurementID"] == measurementId && (int)row["Event ID"] == eventId)
                {
                    sectionDataRow = row;
                    break;
                }
            }

            return sectionDataRow;
        }

        /// <summary>
        /// Set Tolerance value.
        /// </summary>
        /// <param name="tolerance">Tolerance value.</param>
        private void SetMaxTolerance(double tolerance)
        {
            // Keeps the largest value seen; a NaN tolerance never replaces it because the
            // comparison is false.
            if (this.maxTolerance < tolerance)
            {
                this.maxTolerance = tolerance;
            }
        }

        /// <summary>
        /// Fills A to B event data.
        /// </summary>
        /// <param name="i">
        /// The measurement id.
        /// </param>
        /// <param name="sectionTable">
        /// The section table.
        /// </param>
        /// <param name="isBidirectional">
        /// A value indicating whether is a bidirectional measurement.
        /// </param>
        /// <param name="traceAbSectionTable">The trace A to B section table.</param>
        /// <param name="traceAbEventTable">The trace A to B Event table.</param>
        /// <param name="measurementId">The measurement id.</param>
        /// <param name="measurementDirection">The measurement direction.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="row">The row.</param>
        /// <param name="eInfo">The event informations object.</param>
        /// <param name="bdrRow">The BDR row.</param>
        private void fillA_BEvent(int i, DataTable sectionTable, bool isBidirectional, DataTable traceAbSectionTable, DataTable traceAbEventTable, int measurementId, MeasurementDirection measurementDirection, IMeasurement measurement, DataRow row, ref EventInfo eInfo, DataRow bdrRow)
        {
            // Starts from a copy of the combined event row. With isBdrRow true ModifyEvent leaves
            // the shared EventInfo untouched, and EventPosition is taken from eInfo's number, so
            // this row lines up with the combined one.
            var existingRow = this.ModifyEvent(row, isBidirectional, MeasurementDirection.Bidir, i, this.DtEvents, eInfo, true, measurement);

            // The A to B part of a bidirectional physical event is checked against the A to B
            // trace; only when it is present there is the A to B event table searched, by the
            // combined row's A to B position rounded to four decimals.
            var tempTrace = (row["Event_Object"] as BidirectionalPhysicalEvent)?.EventAB as PhysicalEvent;
            var eventObjectOfAb =
                BidirectionalAnalysis.IsPhysicalEventPresentOnTrace((SinglePulseTrace)(measurement.MeasurementReaderObject as BidirectionalTrace)?.TraceAB, tempTrace);

            DataRow inEventRow = null;
            if (eventObjectOfAb != null)
            {
                inEventRow = this.GetEventMatchByPosition(measurementId, (double)row["Position A->B"], traceAbEventTable);
            }

            existingRow["MeasurementID"] = i;
            existingRow[Resource.EventTable_DirectionColumn] = measurementDirection;
            existingRow["isDisplay"] = true;

            // A matched trace row supplies its measured values and In Trace is true; otherwise the
            // combined row's A to B columns are used with no event object, an empty comment and In
            // Trace false, while status and saturation keep ModifyEvent's copy.
            if (inEventRow != null)
            {
                existingRow[Resource.Position] = inEventRow[Resource.Position];
                existingRow["Event Type"] = inEventRow["Event Type"];
                existingRow[Resource.Loss] = inEventRow[Resource.Loss];
                existingRow[Resource.Reflectance] = inEventRow[Resource.Reflectance];
                existingRow["Event_Object"] = inEventRow["Event_Object"];
                existingRow[Resources.Comments] = inEventRow[Resources.Comments];
                existingRow[Resources.Status] = inEventRow["Status"];
                existingRow["Is_Saturated"] = inEventRow["Is_Saturated"];
                existingRow["Modify By User"] = inEventRow["Modify By User"];
                existingRow["In Trace"] = true;
            }
            else
            {
                existingRow[Resource.Position] = row["Position A->B"];
                existingRow["Event Type"] = row["Type_A_B"];
                existingRow[Resource.Loss] = row["LossAToB"];
                existingRow["Event_Object"] = null;
                existingRow[Resource.Reflectance] = row["Refl. A->B"];
                existingRow["Modify By User"] = row["Modify By User"];
                existingRow["In Trace"] = false;
                existingRow[Resources.Comments] = string.Empty;
            }

            // Direction rows are marked false here, while combined and unidirectional rows are
            // marked true.
            existingRow["Consider For Selected Same Type"] = false;

            // An earlier displayed A to B row under the same number and measurement is removed, so
            // the latest event for that number is the one kept.
            var oldEventRow = this.DtEvents.Rows.Find(new object[] { (int)existingRow["EventPosition"], i, MeasurementDirection.AB, true });
            if (oldEventRow != null)
            {
                this.DtEvents.Rows.Remove(oldEventRow);
            }

            this.DtEvents.Rows.Add(existingRow);
            // The A to B trace section is found by the combined section's A to B start position;
            // without a match, the combined section's A to B length, loss and attenuation are used
            // and In Trace is false.
            var sectionRow = this.GetSectionByMeasurementAndEventId(measurementId, (int)existingRow["Event ID"], sectionTable);
            if (sectionRow != null)
            {
                var inSectionRow = this.GetSectionMatchByPositionA_B(measurementId, (double)sectionRow["Position A->B"], traceAbSectionTable);
                // AddSectionRow first fills averaged loss and attenuation, which both branches
                // below overwrite with A to B values.
                var sectionNewRow = this.AddSectionRow(sectionRow, isBidirectional, this.DtSections);

                if (inSectionRow != null)
                {
                    sectionNewRow[Resource.Length] = inSectionRow[Resource.Length];
                    sectionNewRow[Resource.Loss] = inSectionRow[Resource.Loss];
                    sectionNewRow[Resource.Attenuation] = inSectionRow[Resource.Attenuation];
                    sectionNewRow["Event_Object"] = inSectionRow["Event_Object"];
                    sectionNewRow[Resources.Comments] = inSectionRow[Resources.Comments];
                    sectionNewRow["Modify By User"] = inSectionRow["Modify By User"];
                    sectionNewRow["In Trace"] = true;
                }
                else
                {
                    sectionNewRow[Resource.Length] = sectionRow["Length A->B"];
                    sectionNewRow[Resource.Loss] = sectionRow["LossAToB"];
                    sectionNewRow[Resource.Attenuation] = sectionRow["Att. A->B"];
                    sectionNewRow[Resources.Comments] = string.Empty;
                    sectionNewRow["Event_Object"] = null;
                    sectionNewRow["In Trace"] = false;
                }

                sectionNewRow["MeasurementID"] = i;
                sectionNewRow[Resource.EventTable_DirectionColumn] = measurementDirection;
                sectionNewRow["isDisplay"] = true;
                this.DtSections.Rows.Add(sectionNewRow);
            }
        }

        /// <summary>
        /// Get the section row match by A->B position in BA trace.
        /// </summary>
        /// <param name="measurementId">The current measurement id.</param>
        /// <param name="sectionPosition">The section position.</param>
        /// <param name="traceAbSectionTable">The trace A->B table.</param>
        /// <returns>The row matched with position.</returns>
        private DataRow GetSectionMatchByPositionA_B(int measurementId, double sectionPosition, DataTable traceAbSectionTable)
        {
            DataRow inDataRow = null;
            foreach (DataRow row in traceAbSectionTable.Rows)
            {
                // Positions are rounded to four decimals before comparing, so 1.23456 and 1.23459
                // both become 1.2346 and match; the first such row with the same measurement id is
                // returned, or null.
                if ((int)row["MeasurementID"] == measurementId && Math.Round((double)row["Position"], 4) == Math.Round(sectionPosition, 4))
                {
                    inDataRow = row;
                    break;
                }
            }

            return inDataRow;
        }

        /// <summary>
        /// Get the section row match position in A->B trace.
        /// </summary>
        /// <param name="measurementId">The current measurement id.</param>
        /// <param name="sectionPosition">The section position.</param>
        /// <param name="traceAbSectionTable">The trace A->B table.</param>
        /// <returns>The row matched with position.</returns>
        private DataRow GetSectionMatchByPositionB_A(int measurementId, double sectionPosition, DataTable traceAbSectionTable)
        {
            DataRow inDataRow = null;
            foreach (DataRow row in traceAbSectionTable.Rows)
            {
                double sectionEndPos;
                // For a positive target each section's end, start plus length, is compared; for
                // zero or less its start. For example a target of 3.5 matches a section starting
                // at 2.0 with length 1.5, again after rounding both to four decimals.
                if (sectionPosition > 0)
                {
                    sectionEndPos = (double)row["Position"] + (double)row[Resource.Length];
                }
                else
                {
                    sectionEndPos = (double)row["Position"];
                }

                if ((int)row["MeasurementID"] == measurementId && Math.Round(sectionEndPos, 4) == Math.Round(sectionPosition, 4))
                {
                    inDataRow = row;
                    break;
                }
            }

            return inDataRow;
        }

        /// <summary>
        /// Get the event row match in A->B trace.
        /// </summary>
        /// <param name="measurementId">The current measurement id.</param>
        /// <param name="eventPosition">The event position.</param>
        /// <param name="traceAbEventTable">The trace A->B table.</param>
        /// <returns>The row containing event position.</returns>
        private DataRow GetEventMatchByPosition(int measurementId, double eventPosition, DataTable traceAbEventTable)
        {
            DataRow inDataRow = null;
            foreach (DataRow row in traceAbEventTable.Rows)
            {
                // Same four-decimal rounding as the section matchers; the first row with the same
                // id and rounded position wins, and null means the event is not on that trace.
                if ((int)row["MeasurementID"] == measurementId && Math.Round((double)row[Resource.Position], 4) == Math.Round(eventPosition, 4))
                {
                    inDataRow = row;
                    break;
                }
            }

            return inDataRow;
        }

        /// <summary>
        /// Fills B to A event data.
        /// </summary>
        /// <param name="i">
        /// The measurement id.
        /// </param>
        /// <param name="sectionTable">
        /// The section table.
        /// </param>
        /// <param name="isBidirectional">
        /// A value indicating whether is a bidirectional measurement.
        /// </param>
        /// <param name="traceBASectionTable">The trace B to A section table.</param>
        /// <param name="traceBAEventTable">The trace B to A Event table.</param>
        /// <param name="measurementId">The measurement id.</param>
        /// <param name="maxPosition">The maximum event position in the section table.</param>
        /// <param name="measurementDirection">The measurement direction.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="row">The row.</param>
        /// <param name="eInfo">The event informations object.</param>
        /// <param name="bdrRow">The BDR row.</param>
        private void fillB_AEvent(
            int i, 
            DataTable sectionTable,
            bool isBidirectional, 
            DataTable traceBASectionTable, 
            DataTable traceBAEventTable, 
            int measurementId, 
            object maxPosition,
            MeasurementDirection measurementDirection,
            IMeasurement measurement,
            DataRow row, 
            ref EventInfo eInfo,
            DataRow bdrRow)
        {
            // Same copy of the combined event row as in fillA_BEvent, carrying the shared event
            // number.
            var existingRow = this.ModifyEvent(row, isBidirectional, MeasurementDirection.Bidir, i, this.DtEvents, eInfo, true, measurement);

            var tempTrace = (row["Event_Object"] as BidirectionalPhysicalEvent)?.EventBA as PhysicalEvent;
            var bdrTrace = measurement.MeasurementReaderObject as BidirectionalTrace;
            // Row values are rewritten only when the reader is a BidirectionalTrace; otherwise the
            // ModifyEvent copy is added as it is.
            if (bdrTrace != null)
            {
                // The passed maximum is replaced by the B to A trace's span length converted from
                // meters to the report unit, so the mirrored values below use the trace's own
                // length.
                maxPosition = OtdrBaseFileProcessing.TransformValueByMeters(((SinglePulseTrace)bdrTrace.TraceBA).SpansLength, ServiceRepository.ReportSettings.DistanceUnit);
                var eventObjectOfBa = BidirectionalAnalysis.IsPhysicalEventPresentOnTrace((SinglePulseTrace)bdrTrace.TraceBA, tempTrace);

                DataRow outEventRow = null;
                if (eventObjectOfBa != null)
                {
                    // The B to A event's position is converted to the report unit before the
                    // rounded lookup in the B to A event table, which holds positions in that
                    // unit.
                    var position = OtdrBaseFileProcessing.TransformValueByMeters(eventObjectOfBa.Position, ServiceRepository.ReportSettings.DistanceUnit);
                    outEventRow = this.GetEventMatchByPosition(measurementId, position, traceBAEventTable);
                }

                existingRow["MeasurementID"] = i;
                existingRow[Resource.EventTable_DirectionColumn] = measurementDirection;
                existingRow["isDisplay"] = true;

                if (outEventRow != null)
                {
                    // B to A positions are mirrored onto the A to B axis: with a 10 km span, an
                    // event 3 km from B is stored at 7 km.
                    existingRow[Resource.Position] = Convert.ToDouble(maxPosition) - (double)outEventRow[Resource.Position];
                    existingRow["Event Type"] = outEventRow["Event Type"];
                    existingRow[Resource.Loss] = outEventRow[Resource.Loss];
                    existingRow[Resource.Reflectance] = outEventRow[Resource.Reflectance];
                    existingRow["Event_Object"] = outEventRow["Event_Object"];
                    existingRow[Resources.Comments] = outEventRow[Resources.Comments];
                    existingRow[Resources.Status] = outEventRow["Status"];
                    existingRow["Is_Saturated"] = outEventRow["Is_Saturated"];
                    existingRow["Modify By User"] = outEventRow["Modify By User"];
                    existingRow["In Trace"] = true;
                }
                else
                {
                    // Without a trace match the combined row's B to A position is used as it is,
                    // not mirrored.
                    existingRow[Resource.Position] = Convert.ToDouble(row["Position B->A;"]);
                    existingRow["Event Type"] = row["Type_B_A"];
                    existingRow[Resource.Loss] = row["LossBToA"];
                    existingRow["Event_Object"] = null;
                    existingRow[Resource.Reflectance] = row["Refl. B->A;"];
                    existingRow["In Trace"] = false;
                    existingRow["Modify By User"] = row["Modify By User"];
                    existingRow[Resources.Comments] = string.Empty;
                }
            }

            existingRow["Consider For Selected Same Type"] = false;
            // Replaces an earlier displayed B to A row under the same number and measurement.
            var oldEventRow = this.DtEvents.Rows.Find(new object[] { (int)existingRow["EventPosition"], i, MeasurementDirection.BA, true });
            if (oldEventRow != null)
            {
                this.DtEvents.Rows.Remove(oldEventRow);
            }

            this.DtEvents.Rows.Add(existingRow);

            var sectionRow = this.GetSectionByMeasurementAndEventId(measurementId, (int)existingRow["Event ID"], sectionTable);
            if (sectionRow != null)
            {
                // The combined section's B to A position is mirrored the same way, for example 10
                // minus 4 gives 6, and then matched against B to A section ends.
                double mPosition = Convert.ToDouble(maxPosition) - Convert.ToDouble(sectionRow["Position B->A;"]);
                var inSectionRow = this.GetSectionMatchByPositionB_A(measurementId, mPosition, traceBASectionTable);

                var sectionNewRow = this.AddSectionRow(sectionRow, isBidirectional, this.DtSections);
                sectionNewRow["MeasurementID"] = i;
                if (inSectionRow != null)
                {
                    // Length, loss and attenuation come from the combined section's B to A columns
                    // in both branches; the match only decides the event object, comment, user
                    // flag and In Trace.
                    sectionNewRow[Resource.Length] = sectionRow["Length B->A"];
                    sectionNewRow[Resource.Loss] = sectionRow["LossBToA"];
                    sectionNewRow[Resource.Attenuation] = sectionRow["Att. B->A"];
                    sectionNewRow["Event_Object"] = inSectionRow["Event_Object"];
                    sectionNewRow[Resources.Comments] = inSectionRow[Resources.Comments];
                    sectionNewRow["In Trace"] = true;
                    sectionNewRow["Modify By User"] = inSectionRow["Modify By User"];
                }
                else
                {
                    sectionNewRow[Resource.Length] = sectionRow["Length B->A"];
                    sectionNewRow[Resource.Loss] = sectionRow["LossBToA"];
                    sectionNewRow[Resource.Attenuation] = sectionRow["Att. B->A"];
                    sectionNewRow["Event_Object"] = null;
                    sectionNewRow[Resources.Comments] = string.Empty;
                    sectionNewRow["In Trace"] = false;
                }

                sectionNewRow[Resource.EventTable_DirectionColumn] = measurementDirection;
                sectionNewRow["isDisplay"] = true;
                this.DtSections.Rows.Add(sectionNewRow);
            }
        }

        /// <summary>
        /// Fills unidirectional measurement data.
        /// </summary>
        /// <param name="i">
        /// The measurement number.
        /// </param>
        /// <param name="measurementTable">
        /// The measurement table.
        /// </param>
        /// <param name="sectionTable">
        /// The section table.
        /// </param>
        /// <param name="subEventTable">
        /// The sub event table.
        /// </param>
        /// <param name="eventTable">
        /// The event table.
        /// </param>
        /// <param name="isBidirectional">
        /// A value indicating whether is a bidirectional measurement or not.
        /// </param>
        /// <param name="isDisplay">
        /// A value indicating whether the measurement is Display or not.
        /// </param>
        private void FillData(
            int i,
            DataTable measurementTable,
            DataTable sectionTable,
            DataTable subEventTable,
            DataTable eventTable,
            bool isBidirectional,
            bool isDisplay)
        {
            // These defaults are overwritten by FillMeasurementInformation with the values of the
            // last detail row read.
            var measurementId = 0;
            var isReferenceMeasurement = false;
            var measurementDirection = MeasurementDirection.Bidir;
            IMeasurement measurement = null;
            this.FillMeasurementInformation(i, measurementTable, isDisplay, ref measurementId, ref isReferenceMeasurement, ref measurementDirection, ref measurement);
            // Sub events are added in forward order on this path.
            this.FillSubEventInformation(i, subEventTable, measurement, true);
            var lastMatchedidx = -1;
            // Matching state restarts for this measurement, as in the bidirectional path.
            this.lastRefPosition = double.NaN;

            if (eventTable != null)
            {
                for (var idx = 0; idx < eventTable.Rows.Count; idx++)
                {
                    var eventRow = eventTable.Rows[idx];
                    // The next row index lets matching look one event ahead; past the end
                    // FillEventInformation passes null.
                    var eventDisplayRow = this.FillEventInformation(
                        i,
                        eventTable,
                        isBidirectional,
                        isDisplay,
                        isReferenceMeasurement,
                        measurementDirection,
                        measurement,
                        ref lastMatchedidx,
                        eventRow,
                        idx + 1);
                    // Same replacement rule as in the bidirectional path, but keyed on the trace's
                    // own direction instead of Bidir.
                    var existingRow = this.DtEvents.Rows.Find(new object[] { (int)eventDisplayRow["EventPosition"], i, measurementDirection, true });
                    bool isEventReplaced = false;
                    if (existingRow != null)
                    {
                        if (existingRow[Resource.Span_Type].ToString().Contains(EventStatus.SpanEnd.ToString())
                            || existingRow[Resource.Span_Type].ToString().Contains(EventStatus.SpanStart.ToString()))
                        {
                            isEventReplaced = true;
                        }

                        if (isEventReplaced)
                        {
                            continue;
                        }

                        this.DtEvents.Rows.Remove(existingRow);
                    }

                    this.DtEvents.Rows.Add(eventDisplayRow);

                    // The filter uses the source measurement id, since the section table still
                    // holds source ids; the matching rows are copied and renumbered to i.
                    var filter = "MeasurementID=" + measurementId + " and [" + "Event ID" + "]=" + eventRow["Event ID"];
                    var sectionSpecificEventId = sectionTable.Select(filter);

                    this.FillSectionInformation(i, isBidirectional, isDisplay, measurementDirection, sectionSpecificEventId, false);
                }
            }
        }

        /// <summary>
        /// Fill Sub EventInformation.
        /// </summary>
        /// <param name="i">The measurement id.</param>
        /// <param name="subEventTable">The SubEvent Table.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="ab">
        /// The AB value.
        /// </param>
        private void FillSubEventInformation(
            int i,
            DataTable subEventTable,
            IMeasurement measurement,
            bool ab)
        {
            if (subEventTable != null)
            {
                // A to B order walks sub events forward and B to A order backward, so they are
                // added in the same order as their reversed events; a null table adds nothing.
                if (ab)
                {
                    for (var eventIndex = 0; eventIndex <= subEventTable.Rows.Count - 1; eventIndex++)
                    {
                        this.AddSubEvent(i, subEventTable, measurement, eventIndex);
                    }
                }
                else
                {
                    for (var eventIndex = subEventTable.Rows.Count - 1; eventIndex >= 0; eventIndex--)
                    {
                        this.AddSubEvent(i, subEventTable, measurement, eventIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Add sub event.
        /// </summary>
        /// <param name="i">
        /// The i value.
        /// </param>
        /// <param name="subEventTable">
        /// The sub event table.
        /// </param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="rowId">The row id.</param>
        private void AddSubEvent(int i, DataTable subEventTable, IMeasurement measurement, int rowId)
        {
            var subEventRow = subEventTable.Rows[rowId];
            DataRow row = this.SubEventsTable.NewRow();
            // Copies by position every column except the source's last one, then renumbers to i.
            for (var index = 0; index < subEventRow.ItemArray.GetLength(0) - 1; index++)
            {
                row[index] = subEventRow[index];
            }

            row["MeasurementID"] = i;

            var subEvent = subEventRow["Event_Object"] as SubEvent;
            double position = double.NaN;

            // The position stays NaN unless the reader is a SinglePulseTrace; a missing sub event
            // object also leaves NaN, which is still passed to the unit conversion.
            var singleTrace = measurement.MeasurementReaderObject as SinglePulseTrace;
            if (singleTrace != null)
            {
                // The position is reversed along the fiber only when other directions are
                // selected, the fiber runs A to connector to B, and the trace supports reversal;
                // both branches convert from meters using the application distance unit.
                if (!this.isOnlyTraceBaSelected && singleTrace.FiberInformation.LocationsDirection
                                               == LocationsDirection.FiberA_Connector_FiberB
                                               && OtdrEventMatching.IsBARevertSupported(singleTrace))
                {
                    if (subEvent != null)
                    {
                        position = EventAnalysis.ReversePosition(subEvent.Position, singleTrace);
                    }

                    position = OtdrBaseFileProcessing.TransformValueByMeters(
                        position,
                        ServiceRepository.ApplicationSetting.DistanceUnit);
                }
                else
                {
                    if (subEvent != null)
                    {
                        position = subEvent.Position;
                    }

                    position = OtdrBaseFileProcessing.TransformValueByMeters(
                        position,
                        ServiceRepository.ApplicationSetting.DistanceUnit);
                }
            }

            row[Resource.Position] = position;

            this.SubEventsTable.Rows.Add(row);
        }

        /// <summary>
        /// Fill Event Information.
        /// </summary>
        /// <param name="i">The i value.</param>
        /// <param name="eventTable">The EventTable.</param>
        /// <param name="isBidirectional">It's a bidirectional.</param>
        /// <param name="isDisplay">Dispaly or not.</param>
        /// <param name="isReferenceMeasurement">Whether the measurement is the reference.</param>
        /// <param name="measurementDirection">The measurement direction.</param>
        /// <param name="measurement">Th measurement object.</param>
        /// <param name="lastMatchedidx">index.</param>
        /// <param name="row">Datarow</param>
        /// <param name="nextRowId">Nest rowId.</param>
        /// <returns>Data row.</returns>
        private DataRow FillEventInformation(
            int i,
            DataTable eventTable,
            bool isBidirectional,
            bool isDisplay,
            bool isReferenceMeasurement,
            MeasurementDirection measurementDirection,
            IMeasurement measurement,
            ref int lastMatchedidx,
            DataRow row,
            int nextRowId)
        {
            DataRow displayRow;

            // Displayed measurements are matched against the events already registered;
            // measurement 0 is never matched, so its events seed the event numbers.
            if (isDisplay)
            {
                var eventPositionNumber = -1;
                var eInfo = new EventInfo();
                bool isMatched = false;
                if (i > 0)
                {
                    // The next index is used only when it lies inside the table, so the last row
                    // going forward and the first going backward, at -1, pass null.
                    if (eventTable.Rows.Count > nextRowId && nextRowId >= 0)
                    {
                        isMatched = OtdrEventMatching.MatchPosition(measurement, (Event)row["Event_Object"], (Event)eventTable.Rows[nextRowId]["Event_Object"], out eventPositionNumber, out eInfo, ref lastMatchedidx, this.HasReference, this.eventInfos, this.eventPositions, this.lastRefPosition, this.maxTolerance, this.IsOnlyBaTraceSelected, refEventPositions);
                    }
                    else
                    {
                        isMatched = OtdrEventMatching.MatchPosition(measurement, (Event)row["Event_Object"], null, out eventPositionNumber, out eInfo, ref lastMatchedidx, this.HasReference, this.eventInfos, this.eventPositions, this.lastRefPosition, this.maxTolerance, this.IsOnlyBaTraceSelected, refEventPositions);
                    }
                }

                bool isEventAdded = false;
                // The duplicate check runs only for position matching; with index matching a
                // number already used does not block a merge.
                if (this.otdrProperties.EventMatchingMethod == Ralsanex.FastReporter.LinkViewData.LinkViewData.MatchingType.ByPosition)
                {
                    if (this.DtEvents.Rows.Find(new object[] { eventPositionNumber, i, measurementDirection, true }) != null)
                    {
                        isEventAdded = true;
                    }
                    else if (this.DtEvents.Rows.Find(new object[] { eventPositionNumber, i, MeasurementDirection.Bidir, true }) != null)
                    {
                        isEventAdded = true;
                    }
                }

                if (isMatched && !isEventAdded)
                {
                    displayRow = this.ModifyEvent(row, isBidirectional, MeasurementDirection.Bidir, i, this.DtEvents, eInfo, false, measurement);
                }
                else
                {
                    // Unmatched events, and matched ones whose number is taken, get a new or
                    // existing number from AddNewEvent, with isReferenceMeasurement marking
                    // reference events.
                    displayRow = this.AddNewEvent(row, isBidirectional, MeasurementDirection.Bidir, i, this.DtEvents, measurement, ref eInfo, isReferenceMeasurement);
                }

                displayRow["isDisplay"] = true;
            }
            else
            {
                // A hidden measurement still appears as displayed when it is the only selected
                // measurement; otherwise its events become hidden rows numbered by their event id.
                if (ServiceRepository.MeasurementSelectionService.SelectedMeasurements.Count == 1)
                {
                    var eInfo = new EventInfo();
                    displayRow = this.AddNewEvent(row, isBidirectional, MeasurementDirection.Bidir, i, this.DtEvents, measurement, ref eInfo, isReferenceMeasurement);
                    displayRow["isDisplay"] = true;
                }
                else
                {
                    displayRow = this.AddNewBToAEvent(row, i, this.DtEvents);
                    displayRow["isDisplay"] = false;
                }
            }

            // The direction comes from the measurement, so unidirectional rows are never stamped
            // Bidir here.
            displayRow["MeasurementID"] = i;
            displayRow["In Trace"] = true;
            displayRow["Consider For Selected Same Type"] = true;
            displayRow[Resource.EventTable_DirectionColumn] = measurementDirection;

            return displayRow;
        }

        /// <summary>
        /// FillBaData.
        /// </summary>
        /// <param name="i">i value.</param>
        /// <param name="measurementTable">measurement table.</param>
        /// <param name="sectionTable">section table.</param>
        /// <param name="subEventTable">subEvent table.</param>
        /// <param name="eventTable">event table.</param>
        /// <param name="isBidirectional">is bi directional.</param>
        /// <param name="isDisplay">is dispaly.</param>
        private void FillBaData(
          int i,
          DataTable measurementTable,
          DataTable sectionTable,
          DataTable subEventTable,
          DataTable eventTable,
          bool isBidirectional,
          bool isDisplay)
        {
            var measurementId = 0;
            var isReferenceMeasurement = false;
            var measurementDirection = MeasurementDirection.Bidir;
            IMeasurement measurement = null;
            this.FillMeasurementInformation(i, measurementTable, isDisplay, ref measurementId, ref isReferenceMeasurement, ref measurementDirection, ref measurement);
            // Sub events are added backward to follow the reversed event order.
            this.FillSubEventInformation(i, subEventTable, measurement, false);
            var lastMatchedidx = -1;
            this.lastRefPosition = double.NaN;

            if (eventTable != null)
            {
                // Events are walked from last to first, so a B to A trace is added in A to B order
                // and matched with the preceding event as its look-ahead.
                for (var idx = eventTable.Rows.Count - 1; idx >= 0; idx--)
                {
                    var eventRow = eventTable.Rows[idx];
                    var eventDisplayRow = this.FillEventInformation(
                        i,
                        eventTable,
                        isBidirectional,
                        isDisplay,
                        isReferenceMeasurement,
                        measurementDirection,
                        measurement,
                        ref lastMatchedidx,
                        eventRow,
                        idx - 1);
                    var existingRow = this.DtEvents.Rows.Find(new object[] { (int)eventDisplayRow["EventPosition"], i, measurementDirection, true });
                    bool isEventReplaced = false;
                    if (existingRow != null)
                    {
                        if (existingRow[Resource.Span_Type].ToString().Contains(EventStatus.SpanEnd.ToString())
                            || existingRow[Resource.Span_Type].ToString().Contains(EventStatus.SpanStart.ToString()))
                        {
                            isEventReplaced = true;
                        }

                        if (isEventReplaced)
                        {
                            continue;
                        }

                        this.DtEvents.Rows.Remove(existingRow);
                    }

                    this.DtEvents.Rows.Add(eventDisplayRow);

                    // Section rows are looked up under the event id minus one and stored with one
                    // added back in FillSectionInformation; for example event 5 takes the section
                    // whose Event ID is 4 and stores it as 5.
                    var filter = "MeasurementID=" + measurementId + " and [" + "Event ID" + "]=" + (Convert.ToInt32(eventRow["Event ID"]) - 1);
                    var sectionSpecificEventId = sectionTable.Select(filter);

                    this.FillSectionInformation(i, isBidirectional, isDisplay, measurementDirection, sectionSpecificEventId, true);
                }
            }
        }

        /// <summary>
        /// Fills the measurement details of a measurement table.
        /// </summary>
        /// <param name="i">The measurement number.</param>
        /// <param name="measurementTable">The measurement table.</param>
        /// <param name="isDisplay">A value indicating whether the measurement is displayed.</param>
        /// <param name="measurementId">The measurement id read from the table.</param>
        /// <param name="isReferenceMeasurement">A value indicating whether the measurement is the reference.</param>
        /// <param name="measurementDirection">The measurement direction read from the table.</param>
        /// <param name="measurement">The measurement read from the table.</param>
        private void FillMeasurementInformation(
            int i,
            DataTable measurementTable,
            bool isDisplay,
            ref int measurementId,
            ref bool isReferenceMeasurement,
            ref MeasurementDirection measurementDirection,
            ref IMeasurement measurement)
        {
            if (measurementTable != null)
            {
                // One details row per source row; the ref outputs end with the last row's id,
                // measurement and direction.
                foreach (DataRow detailsRow in measurementTable.Rows)
                {
                    DataRow row = this.DtMeasurementDetails.NewRow();
                    for (int index = 0; index < detailsRow.ItemArray.GetLength(0); index++)
                    {
                        row[index] = detailsRow[index];
                    }

                    row[Resources.Identifiers] = detailsRow[Resources.Identifiers];
                    measurementId = Convert.ToInt32(detailsRow["MeasurementID"]);
                    measurement = (IMeasurement)detailsRow["Measurement_Object"];
                    measurementDirection = (MeasurementDirection)detailsRow[Resource.EventTable_DirectionColumn];
                    row["MeasurementID"] = i;
                    row[Resource.EventTable_Pass_FailColumn] = measurement.Status;
                    // Only a displayed OTDR measurement can become the reference, and only the
                    // first one found sets HasReference; isReferenceMeasurement then makes its new
                    // events reference events.
                    if (this.IsCurrentMeasurementReference(measurement) && !this.HasReference)
                    {
                        if (isDisplay && measurement.MeasurementType == "OTDR")
                        {
                            row["is Refrence"] = true;
                            this.HasReference = true;
                            isReferenceMeasurement = true;
                        }
                    }

                    row["isDisplay"] = isDisplay;
                    row["IsBidirectionalRow"] = false;
                    this.DtMeasurementDetails.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Fills the section information of an event.
        /// </summary>
        /// <param name="i">The measurement number.</param>
        /// <param name="isBidirectional">A value indicating whether is a bidirectional measurement.</param>
        /// <param name="isDisplay">A value indicating whether the measurement is displayed.</param>
        /// <param name="measurementDirection">The measurement direction.</param>
        /// <param name="eventSpecificSectionRows">The section rows of the event.</param>
        /// <param name="isBa">A value indicating whether the sections are read in B to A order.</param>
        private void FillSectionInformation(
            int i,
            bool isBidirectional,
            bool isDisplay,
            MeasurementDirection measurementDirection,
            DataRow[] eventSpecificSectionRows,
            bool isBa)
        {
            foreach (DataRow sectionRow in eventSpecificSectionRows)
            {
                DataRow newSectionRow = this.AddSectionRow(sectionRow, isBidirectional, this.DtSections);
                // B to A section ids move up by one to undo the shift made in FillBaData's filter.
                if (isBa)
                {
                    newSectionRow["Event ID"] = Convert.ToInt32(sectionRow["Event ID"]) + 1;
                }

                newSectionRow["MeasurementID"] = i;
                newSectionRow[Resource.EventTable_DirectionColumn] = measurementDirection;
                newSectionRow["In Trace"] = true;
                newSectionRow["isDisplay"] = isDisplay;

                // A displayed section already stored under the same measurement, event id and
                // direction is replaced, so a repeated event keeps only the latest section.
                var existingRow = this.DtSections.Rows.Find(new object[] { i, (int)newSectionRow["Event ID"], measurementDirection, true });
                if (existingRow != null)
                {
                    this.DtSections.Rows.Remove(existingRow);
                }

                this.DtSections.Rows.Add(newSectionRow);
            }
        }

        /// <summary>
        /// Creates a new section row from a source section row.
        /// </summary>
        /// <param name="rowToAdd">The source section row.</param>
        /// <param name="isBidirectional">A value indicating whether is a bidirectional measurement.</param>
        /// <param name="sectionTable">The section table.</param>
        /// <returns>The new section row.</returns>
        private DataRow AddSectionRow(DataRow rowToAdd, bool isBidirectional, DataTable sectionTable)
        {
            DataRow row = sectionTable.NewRow();
            row["MeasurementID"] = rowToAdd["MeasurementID"];
            row["Event ID"] = Convert.ToInt32(rowToAdd["Event ID"]);
            row["Section ID"] = rowToAdd["Section ID"];
            row["Event_Object"] = rowToAdd["Event_Object"];
            row[Resource.Length] = rowToAdd[Resource.Length];
            // Bidirectional sources give averaged loss and attenuation and a cleared user flag;
            // others are copied as they are. The row is returned without being added, so the
            // caller sets its ids and adds it.
            if (isBidirectional)
            {
                row[Resource.Loss] = rowToAdd["Avg. Loss"];
                row[Resource.Attenuation] = rowToAdd["Avg.Att. Loss"];
                row["Modify By User"] = false;
            }
            else
            {
                row[Resource.Loss] = rowToAdd[Resource.Loss];
                row[Resource.Attenuation] = rowToAdd[Resource.Attenuation];
                row["Modify By User"] = rowToAdd["Modify By User"];
            }

            row[Resources.Comments] = rowToAdd[Resources.Comments];
            return row;
        }

        /// <summary>
        /// Renumbers the displayed events by their sorted position.
        /// </summary>
        private void UpdateEventPosition()
        {
            // EventPosition is part of the primary key, so the key is dropped while numbers change
            // in place; two rows trading numbers, such as 3 and 5, would otherwise collide in the
            // middle of the loop.
            var primaryKey = this.DtEvents.PrimaryKey;
            this.DtEvents.PrimaryKey = new DataColumn[0];
            foreach (DataRow row in this.DtEvents.Rows)
            {
                // Only displayed rows are renumbered; hidden rows keep their event id numbers.
                if ((bool)row["isDisplay"] && this.eventPositions.Count > 0)
                {
                    int eventPosition = (int)row["EventPosition"];
                    // The row's number is located among the values and its index in key order
                    // becomes the new number. For example numbers 1 at 2.0 km and 2 at 0.5 km sort
                    // as 0.5 then 2.0, so they become 2 and 1 and events are numbered by position.
                    int index = this.eventPositions.IndexOfValue(eventPosition);
                    // The same index addresses eventInfos because both lists hold the same keys;
                    // the EventInfo is rewritten with its new number while eventPositions keeps
                    // the old values.
                    EventInfo eInfo = this.eventInfos[this.eventInfos.Keys[index]];
                    eInfo.EventNumber = index + 1;
                    this.eventInfos[this.eventInfos.Keys[index]] = eInfo;
                    row["EventPosition"] = index + 1;
                }
            }

            // The original key is restored after renumbering.
            this.DtEvents.PrimaryKey = primaryKey;
        }

        /// <summary>
        /// Creates an event row for an event matched with an existing event.
        /// </summary>
        /// <param name="row">The source event row.</param>
        /// <param name="isBidirectional">A value indicating whether is a bidirectional measurement.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="measurementId">The measurement id.</param>
        /// <param name="eventTable">The event table.</param>
        /// <param name="eInfo">The matched event information.</param>
        /// <param name="isBdrRow">A value indicating whether the row is a bidirectional trace row.</param>
        /// <param name="measurement">The measurement.</param>
        /// <returns>The new event row.</returns>
        private DataRow ModifyEvent(DataRow row, bool isBidirectional, MeasurementDirection direction, int measurementId, DataTable eventTable, EventInfo eInfo, bool isBdrRow, IMeasurement measurement)
        {
            // Located by value equality; the index is used at the end to write the EventInfo back
            // under its key.
            int index = this.eventInfos.IndexOfValue(eInfo);
            DataRow eventRow = eventTable.NewRow();
            eventRow["MeasurementID"] = measurementId;
            eventRow["Event ID"] = row["Event ID"];
            eventRow["Event Type"] = row["Event Type"];
            eventRow["Event_Object"] = row["Event_Object"];
            var eventObject = (Event)row["Event_Object"];
            double position = double.NaN;
            // The position comes from the physical event picked by GetPhysicalEvent for a single
            // pulse trace, or from a bidirectional event, converted to the report unit; any other
            // event leaves NaN.
            var singleTrace = measurement.MeasurementReaderObject as SinglePulseTrace;
            if (singleTrace != null && eventObject is PhysicalEvent)
            {
                position = OtdrEventMatching.GetPhysicalEvent(singleTrace, eventObject, this.isOnlyTraceBaSelected).Position;
                position = OtdrBaseFileProcessing.TransformValueByMeters(position, ServiceRepository.ReportSettings.DistanceUnit);
            }
            else if (eventObject is BidirectionalPhysicalEvent bidirectionalEvent)
            {
                position = bidirectionalEvent.Position;
                position = OtdrBaseFileProcessing.TransformValueByMeters(position, ServiceRepository.ReportSettings.DistanceUnit);
            }

            // Every call here passes Bidir, so the computed position is the one stored.
            switch (direction)
            {
                case MeasurementDirection.AB:
                    eventRow[Resource.Position] = row["Position A->B"];
                    break;
                case MeasurementDirection.BA:
                    eventRow[Resource.Position] = row["Position B->A;"];
                    break;
                case MeasurementDirection.Bidir:
                    eventRow[Resource.Position] = position;
                    break;
            }

            // Bidirectional sources give the averaged loss; saturation is copied the same way in
            // both cases.
            if (isBidirectional)
            {
                eventRow[Resource.Loss] = row["Avg. Loss"];
                eventRow["Is_Saturated"] = row["Is_Saturated"];
            }
            else
            {
                eventRow[Resource.Loss] = row[Resource.Loss];
                eventRow["Is_Saturated"] = row["Is_Saturated"];
            }

            // The matched number makes this row share a column with the events it was matched to.
            eventRow["EventPosition"] = eInfo.EventNumber;
            eventRow[Resource.Reflectance] = row[Resource.Reflectance];
            eventRow[Resource.Span_Type] = row[Resource.Span_Type];
            eventRow[Resources.Comments] = row[Resources.Comments];
            eventRow[Resources.Status] = row["Status"];
            eventRow["Modify By User"] = row["Modify By User"];
            // Non-trace rows update the shared EventInfo: each sub event list grows to the largest
            // seen across measurements, so headers reserve enough sub columns. For example an
            // event with 1 sub event in one file and 3 in another ends with 3.
            if (!isBdrRow)
            {
                this.HasSubEvents(eventRow, out var containerEvents, out var reflectiveEvents, out var nonReflectiveEvents);
                if (eInfo.ContainerForReflectiveAndNonReflectiveEvent.Count < containerEvents.Count)
                {
                    eInfo.ContainerForReflectiveAndNonReflectiveEvent = containerEvents;
                }

                if (eInfo.NonReflectiveEvents.Count < nonReflectiveEvents.Count)
                {
                    eInfo.NonReflectiveEvents = nonReflectiveEvents;
                }

                if (eInfo.ReflectiveEvents.Count < reflectiveEvents.Count)
                {
                    eInfo.ReflectiveEvents = reflectiveEvents;
                }

                // A differing event type clears IsSameType, and the type turns Unknown unless the
                // event came from the reference, which keeps its type.
                if (eInfo.EventType != (OtdrEnums.EventTypeName)eventRow["Event Type"])
                {
                    eInfo.IsSameType = false;
                    if (!eInfo.IsRefEvent)
                    {
                        eInfo.EventType = OtdrEnums.EventTypeName.Unknown;
                    }
                }

                // Written back under the key found above, so later steps read the widened lists
                // and type.
                this.eventInfos[this.eventInfos.Keys[index]] = eInfo;
            }

            eventRow["isDisplay"] = true;
            return eventRow;
        }

        /// <summary>
        /// Collects the sub events of an event.
        /// </summary>
        /// <param name="row">The event row.</param>
        /// <param name="containerForReflectiveAndNonReflectiveEvent">All sub events.</param>
        /// <param name="reflectiveEvent">The reflective sub events.</param>
        /// <param name="nonReflectiveEvent">The non reflective sub events.</param>
        private void HasSubEvents(
            DataRow row,
            out Dictionary<int, OtdrEnums.EventTypeName> containerForReflectiveAndNonReflectiveEvent,
            out Dictionary<int, OtdrEnums.EventTypeName> reflectiveEvent,
            out Dictionary<int, OtdrEnums.EventTypeName> nonReflectiveEvent)
        {
            containerForReflectiveAndNonReflectiveEvent = new Dictionary<int, OtdrEnums.EventTypeName>();
            reflectiveEvent = new Dictionary<int, OtdrEnums.EventTypeName>();
            nonReflectiveEvent = new Dictionary<int, OtdrEnums.EventTypeName>();
            // Sub events of this row's measurement and event id are numbered from 1 in Select
            // order; Echo, PossibleEcho, ReflectiveFault and Unknown count as reflective and every
            // other type as non-reflective. For example Echo followed by another type gives
            // container {1, 2}, reflective {1} and non-reflective {2}.
            int subEventNumber = 0;
            var filter = string.Format("{0}={1} and [{2}]={3}", "MeasurementID", row["MeasurementID"], "Event ID", row["Event ID"]);
            DataRow[] subEvents = this.SubEventsTable.Select(filter);
            if (subEvents.Length != 0)
            {
                foreach (DataRow subEventRow in subEvents)
                {
                    var subEventType = (OtdrEnums.EventTypeName)subEventRow["Type"];
                    if (subEventType == OtdrEnums.EventTypeName.ReflectiveFault
                        || subEventType == OtdrEnums.EventTypeName.Unknown
                        || subEventType == OtdrEnums.EventTypeName.Echo
                        || subEventType == OtdrEnums.EventTypeName.PossibleEcho)
                    {
                        subEventNumber++;
                        containerForReflectiveAndNonReflectiveEvent.Add(subEventNumber, subEventType);
                        reflectiveEvent.Add(subEventNumber, subEventType);
                    }
                    else
                    {
                        subEventNumber++;
                        containerForReflectiveAndNonReflectiveEvent.Add(subEventNumber, subEventType);
                        nonReflectiveEvent.Add(subEventNumber, subEventType);
                    }
                }
            }
        }

        /// <summary>
        /// Creates an event row for a new event and registers its event information.
        /// </summary>
        /// <param name="row">The source event row.</param>
        /// <param name="isBidirectional">A value indicating whether is a bidirectional measurement.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="measurementId">The measurement id.</param>
        /// <param name="eventTable">The event table.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="eInfo">The event information.</param>
        /// <param name="isReferenceEvent">A value indicating whether the event belongs to the reference.</param>
        /// <returns>The new event row.</returns>
        private DataRow AddNewEvent(DataRow row, bool isBidirectional, MeasurementDirection direction, int measurementId, DataTable eventTable, IMeasurement measurement, ref EventInfo eInfo, bool isReferenceEvent)
        {
            DataRow eventRow = eventTable.NewRow();
            eventRow["MeasurementID"] = measurementId;
            eventRow["Event ID"] = row["Event ID"];
            var eventObject = (Event)row["Event_Object"];
            double position = double.NaN;
            var singleTrace = measurement.MeasurementReaderObject as SinglePulseTrace;
            int eventNumber = 0;
            // Same position derivation as in ModifyEvent; under position matching it becomes the
            // key for this event.
            if (singleTrace != null && eventObject is PhysicalEvent)
            {
                position = OtdrEventMatching.GetPhysicalEvent(singleTrace, eventObject, this.isOnlyTraceBaSelected).Position;
                position = OtdrBaseFileProcessing.TransformValueByMeters(position, ServiceRepository.ReportSettings.DistanceUnit);
            }
            else if (eventObject is BidirectionalPhysicalEvent bidirectionalEvent)
            {
                position = bidirectionalEvent.Position;
                position = OtdrBaseFileProcessing.TransformValueByMeters(position, ServiceRepository.ReportSettings.DistanceUnit);
            }

            eventRow["Event Type"] = row["Event Type"];
            // Every call here passes Bidir, so the computed position is stored; AB_BA is handled
            // the same way.
            switch (direction)
            {
                case MeasurementDirection.AB:
                    eventRow[Resource.Position] = row["Position A->B"];
                    break;
                case MeasurementDirection.BA:
                    eventRow[Resource.Position] = row["Position B->A;"];
                    break;
                case MeasurementDirection.Bidir:
                case MeasurementDirection.AB_BA:
                    eventRow[Resource.Position] = position;
                    break;
            }

            if (isBidirectional)
            {
                eventRow[Resource.Loss] = row["Avg. Loss"];
                eventRow["Is_Saturated"] = row["Is_Saturated"];
            }
            else
            {
                eventRow[Resource.Loss] = row[Resource.Loss];
                eventRow["Is_Saturated"] = row["Is_Saturated"];
            }

            eventRow[Resource.Reflectance] = row[Resource.Reflectance];
            eventRow[Resource.Span_Type] = row[Resource.Span_Type];
            eventRow[Resources.Comments] = row[Resources.Comments];
            eventRow[Resources.Status] = row["Status"];
            eventRow["Modify By User"] = row["Modify By User"];
            eventRow["Event_Object"] = row["Event_Object"];
            // The EventInfo describes the first occurrence: its type, event object and trace, no
            // macrobend yet, same type true, and whether it came from the reference.
            eInfo.EventType = (OtdrEnums.EventTypeName)eventRow["Event Type"];
            eInfo.FirstOtdrEvent = eventRow["Event_Object"];
            eInfo.FirstOtdrTrace = measurement.MeasurementReaderObject;
            eInfo.IsHaveMacrobend = false;
            eInfo.IsSameType = true;
            eInfo.IsRefEvent = isReferenceEvent;
            // The sub event lists start from this row; ModifyEvent later widens them when matched
            // events have more.
            this.HasSubEvents(eventRow, out var containerEvents, out var reflectiveEvents, out var nonReflectiveEvents);
            eInfo.ContainerForReflectiveAndNonReflectiveEvent = containerEvents;
            eInfo.ReflectiveEvents = reflectiveEvents;
            eInfo.NonReflectiveEvents = nonReflectiveEvents;
            if (this.otdrProperties.EventMatchingMethod == Ralsanex.FastReporter.LinkViewData.LinkViewData.MatchingType.ByPosition)
            {
                // Position matching: a new position gets the next number. A position already
                // listed reuses the number first stored for it until UpdateEventPosition
                // renumbers.
                eventNumber = this.eventPositions.Count + 1;
                if (!this.eventPositions.ContainsKey(position))
                {
                    eInfo.EventNumber = eventNumber;
                    this.eventPositions.Add(position, eventNumber);
                    this.eventInfos.Add(position, eInfo);
                }
                else
                {
                    eventNumber = this.eventPositions[position];
                }
            }
            else
            {
                // Index matching numbers events by their index on the trace; that index is both
                // key and value in eventPositions.
                if (singleTrace != null)
                {
                    eventNumber = OtdrEventMatching.GetEventIndex((PhysicalEvent)eventObject, singleTrace, this.IsOnlyBaTraceSelected);
                }
                else if (measurement.MeasurementReaderObject is BidirectionalTrace bidirectionalTrace)
                {
                    eventNumber = OtdrEventMatching.GetEventIndex((PhysicalEvent)eventObject, bidirectionalTrace);
                }

                // A new index becomes the number for now, for example 7, and UpdateEventPosition
                // later turns it into its rank.
                if (!this.eventPositions.ContainsKey(eventNumber))
                {
                    eInfo.EventNumber = eventNumber;
                    this.eventPositions.Add(eventNumber, eventNumber);
                    this.eventInfos.Add(eventNumber, eInfo);
                }
                else
                {
                    // An index already listed gets its rank plus one: with keys 2, 5 and 7, index
                    // 5 gives number 2.
                    eventNumber = this.eventPositions.IndexOfKey(eventNumber) + 1;
                }
            }

            eventRow["EventPosition"] = eventNumber;
            eventRow["isDisplay"] = true;
            return eventRow;
        }

        /// <summary>
        /// Creates a hidden event row for an event that is not displayed.
        /// </summary>
        /// <param name="row">The source event row.</param>
        /// <param name="measurementId">The measurement id.</param>
        /// <param name="eventTable">The event table.</param>
        /// <returns>The new event row.</returns>
        private DataRow AddNewBToAEvent(DataRow row, int measurementId, DataTable eventTable)
        {
            // Hidden rows copy the source values as they are, use the source event id as number
            // and register no EventInfo, so renumbering and headers ignore them.
            DataRow eventRow = eventTable.NewRow();
            eventRow["MeasurementID"] = measurementId;
            eventRow["Event ID"] = row["Event ID"];
            eventRow["Event Type"] = row["Event Type"];
            eventRow[Resource.Position] = row[Resource.Position];
            eventRow[Resource.Loss] = row[Resource.Loss];
            eventRow[Resource.Reflectance] = row[Resource.Reflectance];
            eventRow[Resource.Span_Type] = row[Resource.Span_Type];
            eventRow[Resources.Comments] = row[Resources.Comments];
            eventRow[Resources.Status] = row["Status"];
            eventRow["Modify By User"] = row["Modify By User"];
            eventRow["Event_Object"] = row["Event_Object"];
            eventRow["EventPosition"] = row["Event ID"];
            eventRow["isDisplay"] = false;
            return eventRow;
        }

        /// <summary>
        /// Adds the minimum, maximum and average rows for the event and section columns.
        /// </summary>
        private void AddStatisticsRow()
        {
            // Statistic rows get Order values past the measurement rows' Order of 1: the row count
            // plus 5, 6 and 7 for minimum, maximum and average.
            int order = this.Rows.Count + 5;
            DataRow statisticsRow = this.NewRow();
            statisticsRow[Resources.Identifiers] = Resource.Otdr_Minimum;
            statisticsRow["Order"] = order;
            statisticsRow["IsStatasticRow"] = true;
            statisticsRow["isDisplay"] = true;
            this.Rows.Add(statisticsRow);

            statisticsRow = this.NewRow();
            statisticsRow[Resources.Identifiers] = Resource.Otdr_Maximum;
            statisticsRow["Order"] = order + 1;
            statisticsRow["IsStatasticRow"] = true;
            statisticsRow["isDisplay"] = true;
            this.Rows.Add(statisticsRow);

            statisticsRow = this.NewRow();
            statisticsRow[Resources.Identifiers] = Resource.Otdr_Average;
            statisticsRow["Order"] = order + 2;
            statisticsRow["IsStatasticRow"] = true;
            statisticsRow["isDisplay"] = true;
            this.Rows.Add(statisticsRow);

            for (int columnIndex = 0; columnIndex < this.Columns.Count; columnIndex++)
            {
                // Only event and section text columns are summarised; their object columns and
                // every other column are skipped.
                bool isEventColumn = this.Columns[columnIndex].ColumnName.Contains("Event");
                bool isSectionColumn = this.Columns[columnIndex].ColumnName.Contains("Section");
                if (this.Columns[columnIndex].ColumnName.Contains("Event_Object") || !(isEventColumn || isSectionColumn))
                {
                    continue;
                }

                // Event captions read number@name@key@subcolumns@units@widths, so part 3 lists sub
                // columns; section captions read length@subcolumns@units@widths, so part 1 does.
                string[] captionParts = this.Columns[columnIndex].Caption.Split('@');
                string[] valueTypes = isEventColumn ? captionParts[3].Trim().Split('|') : captionParts[1].Trim().Split('|');
                var minValues = new double[valueTypes.Length];
                var maxValues = new double[valueTypes.Length];
                var minRows = new int[valueTypes.Length];
                var maxRows = new int[valueTypes.Length];
                var valueCounts = new int[valueTypes.Length];
                var valueTotals = new double[valueTypes.Length];
                // NaN marks a sub column for which no value has been found yet.
                for (int index = 0; index < valueTypes.Length; index++)
                {
                    minValues[index] = double.NaN;
                    maxValues[index] = double.NaN;
                }

                int filledCount = 0;
                int displayedCount = 0;
                // Every row but the last, the average row, is scanned; the minimum and maximum
                // rows pass the filters but their cell in this column is still empty, so they add
                // nothing.
                for (int rowIndex = 0; rowIndex < this.Rows.Count - 1; rowIndex++)
                {
                    DataRow row = this.Rows[rowIndex];
                    string cellValue = row[columnIndex].ToString();
                    bool isBidirectionalRow = false;
                    bool isDisplay = false;
                    bool isStatisticRow = false;
                    if (row["IsBidirectionalRow"] != null)
                    {
                        bool.TryParse(row["IsBidirectionalRow"].ToString(), out isBidirectionalRow);
                    }

                    if (row["isDisplay"] != null)
                    {
                        bool.TryParse(row["isDisplay"].ToString(), out isDisplay);
                    }

                    if (row["IsStatasticRow"] != null)
                    {
                        bool.TryParse(row["IsStatasticRow"].ToString(), out isStatisticRow);
                    }

                    // Direction rows of bidirectional measurements and hidden rows are left out,
                    // so each measurement counts once.
                    if (isBidirectionalRow || !isDisplay)
                    {
                        continue;
                    }

                    // filledCount counts displayed measurement rows with text in this column and
                    // displayedCount all displayed measurement rows; both go into the caption
                    // below.
                    if (!isStatisticRow)
                    {
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            filledCount++;
                        }

                        displayedCount++;
                    }

                    // Cell parts line up with sub columns by index, starting with the span marker,
                    // type and position, so part k is measured against sub column k.
                    List<string> values = cellValue.Split('|').ToList();
                    for (int valueIndex = 0; valueIndex < values.Count; valueIndex++)
                    {
                        // A leading ">" from saturated reflectance is removed before parsing;
                        // text, NaN and infinite parts are ignored, as are parts beyond the
                        // caption's sub columns.
                        if (double.TryParse(values[valueIndex].Replace(">", string.Empty), out double value) && !double.IsInfinity(value) && !double.IsNaN(value))
                        {
                            // Strict comparisons keep the first row on ties; for example values
                            // 0.3, 0.1, 0.1 in rows 0, 1 and 2 give a minimum of 0.1 at row 1.
                            if (valueIndex < minValues.Length && (double.IsNaN(minValues[valueIndex]) || minValues[valueIndex] > value))
                            {
                                minValues[valueIndex] = value;
                                minRows[valueIndex] = rowIndex;
                            }

                            if (valueIndex < maxValues.Length && (double.IsNaN(maxValues[valueIndex]) || maxValues[valueIndex] < value))
                            {
                                maxValues[valueIndex] = value;
                                maxRows[valueIndex] = rowIndex;
                            }

                            if (valueIndex < valueTotals.Length)
                            {
                                valueTotals[valueIndex] += value;
                                valueCounts[valueIndex]++;
                            }
                        }
                    }
                }

                string minText = string.Empty;
                string maxText = string.Empty;
                string averageText = string.Empty;
                string minRowText = string.Empty;
                string maxRowText = string.Empty;
                // Each sub column contributes "|" plus a value, or "| " when none was found, and
                // the leading "|" is stripped when stored. For example NaN then 0.120 gives "
                // |0.120".
                for (int index = 0; index < minValues.Length; index++)
                {
                    if (double.IsNaN(minValues[index]))
                    {
                        minText += "| ";
                        minRowText += "| ";
                    }
                    else
                    {
                        minText = minText + "|" + OtdrBaseFileProcessing.FormatValue(minValues[index], valueTypes[index]);
                        minRowText = minRowText + "|" + minRows[index];
                    }
                }

                for (int index = 0; index < maxValues.Length; index++)
                {
                    if (double.IsNaN(maxValues[index]))
                    {
                        maxText += "| ";
                        maxRowText += "| ";
                    }
                    else
                    {
                        maxText = maxText + "|" + OtdrBaseFileProcessing.FormatValue(maxValues[index], valueTypes[index]);
                        maxRowText = maxRowText + "|" + maxRows[index];
                    }
                }

                // The average is total over count per sub column; sub columns without values give
                // a blank part.
                for (int index = 0; index < valueTotals.Length; index++)
                {
                    if (valueCounts[index] > 0)
                    {
                        averageText = averageText + "|" + OtdrBaseFileProcessing.FormatValue(valueTotals[index] / valueCounts[index], valueTypes[index]);
                    }
                    else
                    {
                        averageText += "| ";
                    }
                }

                // The minimum and maximum cells hold the values, an "@", then the row indexes they
                // came from; the average cell holds only values. The three target rows are the
                // statistic rows added above.
                this.Rows[this.Rows.Count - 3][columnIndex] = minText.Remove(0, 1) + "@" + minRowText.Remove(0, 1);
                this.Rows[this.Rows.Count - 2][columnIndex] = maxText.Remove(0, 1) + "@" + maxRowText.Remove(0, 1);
                this.Rows[this.Rows.Count - 1][columnIndex] = averageText.Remove(0, 1);
                // The caption gains a final "@filled/displayed" part, for example "@3/4".
                this.Columns[columnIndex].Caption = this.Columns[columnIndex].Caption + "@" + filledCount + "/" + displayedCount;
            }
        }

        /// <summary>
        /// Updates the per fiber statistics of splice loss, connector loss, connector reflectance, section loss and section attenuation.
        /// </summary>
        public void UpdateFiberStatistics()
        {
            // Any exception during the statistics is caught and discarded; rows finished before it
            // keep their values.
            try
            {
                // Nothing is computed when no event was registered.
                if (this.eventInfos.Count > 0)
                {
                    string reflectanceName = Resource.Reflectance;
                    string lossName = Resource.Loss;
                    string attenuationName = Resource.Attenuation;
                    // The three statistic rows at the end are excluded.
                    for (int rowIndex = 0; rowIndex < this.Rows.Count - 3; rowIndex++)
                    {
                        // Per measurement flags saying whether the span start and span end events
                        // themselves count in the event statistics.
                        OtdrBaseFileProcessing.GetSpanStartEndValues(this.Rows[rowIndex]["Measurement_Object"] as IMeasurement, out bool includeSpanStart, out bool includeSpanEnd, true, false);

                        double spliceLossMin = double.NaN;
                        double spliceLossMax = double.NaN;
                        int spliceLossMinColumn = -1;
                        int spliceLossMaxColumn = -1;
                        int spliceLossCount = 0;
                        // Totals start as NaN; GetMinMaxAvg replaces NaN with the first value
                        // found.
                        double spliceLossTotal = double.NaN;

                        double connectorLossMin = double.NaN;
                        double connectorLossMax = double.NaN;
                        int connectorLossMinColumn = -1;
                        int connectorLossMaxColumn = -1;
                        int connectorLossCount = 0;
                        double connectorLossTotal = double.NaN;

                        double reflectanceMin = double.NaN;
                        double reflectanceMax = double.NaN;
                        int reflectanceMinColumn = -1;
                        int reflectanceMaxColumn = -1;
                        int reflectanceCount = 0;
                        double reflectanceTotal = double.NaN;

                        double sectionLossMin = double.NaN;
                        double sectionLossMax = double.NaN;
                        int sectionLossMinColumn = -1;
                        int sectionLossMaxColumn = -1;
                        int sectionLossCount = 0;
                        double sectionLossTotal = double.NaN;

                        double attenuationMin = double.NaN;
                        double attenuationMax = double.NaN;
                        int attenuationMinColumn = -1;
                        int attenuationMaxColumn = -1;
                        int attenuationCount = 0;
                        double attenuationTotal = double.NaN;

                        DataRow row = this.Rows[rowIndex];
                        bool isDisplay = false;
                        bool isStatisticRow = false;
                        if (row["isDisplay"] != null)
                        {
                            bool.TryParse(row["isDisplay"].ToString(), out isDisplay);
                        }

                        if (row["IsStatasticRow"] != null)
                        {
                            bool.TryParse(row["IsStatasticRow"].ToString(), out isStatisticRow);
                        }

                        // SpanStartEnd holds "start|end", so "2|9" gives 2 and 9. A lone start
                        // leaves the end at 0, and a start of int.MaxValue, written when an end
                        // came without a start, excludes every event column.
                        int spanStart = -1;
                        int spanEnd = 0;
                        if (this.Rows[rowIndex]["SpanStartEnd"] != null)
                        {
                            string spanStartEnd = this.Rows[rowIndex]["SpanStartEnd"].ToString();
                            string[] spanParts = spanStartEnd.Split('|');
                            if (!string.IsNullOrEmpty(spanStartEnd))
                            {
                                int.TryParse(spanParts[0], out spanStart);
                                if (spanParts.Length >= 2)
                                {
                                    int.TryParse(spanParts[1], out spanEnd);
                                }
                            }
                        }

                        // The last column is left out of the scan.
                        for (int columnIndex = 0; columnIndex < this.Columns.Count - 1; columnIndex++)
                        {
                            string columnName = this.Columns[columnIndex].ColumnName;
                            bool isEventColumn = columnName.Contains("Event");
                            bool isSectionColumn = columnName.Contains("Section");
                            bool isObjectColumn = columnName.Contains("Event_Object");
                            bool isConnector = false;
                            if (isObjectColumn || !(isEventColumn || isSectionColumn))
                            {
                                continue;
                            }

                            string[] captionParts = this.Columns[columnIndex].Caption.Split('@');
                            // Starts as an array of nulls and is filled only for columns inside
                            // the span.
                            string[] valueTypes = new string[captionParts.Length];
                            var eventLossIndexes = new List<int>();
                            var reflectanceIndexes = new List<int>();
                            var sectionLossIndexes = new List<int>();
                            var attenuationIndexes = new List<int>();
                            bool isInSpan = false;
                            if (isEventColumn)
                            {
                                // An event column counts when its number lies between this row's
                                // span start and end inclusive, with either end dropped when its
                                // include flag is false. For example start 2, end 9 and no span
                                // start gives events 3 to 9.
                                if (int.TryParse(columnName.Replace("Event", string.Empty), out int eventNumber)
                                    && spanStart > 0 && eventNumber >= spanStart
                                    && spanEnd > 0 && eventNumber <= spanEnd
                                    && (includeSpanStart || eventNumber != spanStart)
                                    && (includeSpanEnd || eventNumber != spanEnd))
                                {
                                    valueTypes = captionParts[3].Trim().Split('|');
                                    isInSpan = true;
                                }
                            }
                            else
                            {
                                int.TryParse(columnName.Replace("Section", string.Empty), out int sectionNumber);
                                // Sections use the bounds across all rows, with the end exclusive
                                // because section k follows event k; for example 2 and 9 give
                                // sections 2 to 8.
                                if (this.MinSpanStart > 0 && sectionNumber >= this.MinSpanStart && this.MaxSpanEnd > 0 && sectionNumber < this.MaxSpanEnd)
                                {
                                    valueTypes = captionParts[1].Trim().Split('|');
                                    isInSpan = true;
                                }
                            }

                            if (!isInSpan)
                            {
                                continue;
                            }

                            for (int typeIndex = 0; typeIndex < valueTypes.Length; typeIndex++)
                            {
                                // A sub column matches by exact name, or by containing the name
                                // when merged details are shown, as with numbered sub event
                                // columns such as the loss name followed by "(1)".
                                if (valueTypes[typeIndex] == reflectanceName || (valueTypes[typeIndex].Contains(reflectanceName) && ServiceRepository.GetService<IColumnsVisibility>().MergeDetails))
                                {
                                    reflectanceIndexes.Add(typeIndex);
                                }
                                else if (valueTypes[typeIndex] == lossName || (valueTypes[typeIndex].Contains(lossName) && ServiceRepository.GetService<IColumnsVisibility>().MergeDetails))
                                {
                                    if (isEventColumn)
                                    {
                                        eventLossIndexes.Add(typeIndex);
                                    }
                                    else
                                    {
                                        sectionLossIndexes.Add(typeIndex);
                                    }
                                }
                                else if (valueTypes[typeIndex] == attenuationName || (valueTypes[typeIndex].Contains(attenuationName) && ServiceRepository.GetService<IColumnsVisibility>().MergeDetails))
                                {
                                    attenuationIndexes.Add(typeIndex);
                                }
                            }

                            // Indexes are found first; hidden and statistic rows then stop here.
                            if (!isDisplay || isStatisticRow)
                            {
                                continue;
                            }

                            string cellValue = row[columnIndex].ToString();
                            if (string.IsNullOrEmpty(cellValue))
                            {
                                continue;
                            }

                            List<string> values = cellValue.Split('|').ToList();
                            if (isEventColumn)
                            {
                                // Events without an object are skipped; a reflection type marks a
                                // connector, whose loss goes to the connector figures, while other
                                // events count as splices. Reflectance is gathered from every
                                // in-span event with an object.
                                object eventObject = this.Rows[rowIndex][columnName + "Event_Object"];
                                if (eventObject != DBNull.Value)
                                {
                                    EventType eventType = ((PhysicalEvent)eventObject).Type;
                                    if (eventType == EventType.Reflection)
                                    {
                                        isConnector = true;
                                    }

                                    foreach (int lossIndex in eventLossIndexes)
                                    {
                                        // Missing parts give an empty string, which GetMinMaxAvg
                                        // ignores; present ones are re-formatted with the loss
                                        // format before parsing.
                                        string value = values.Count > lossIndex ? OtdrBaseFileProcessing.FormatValue(values[lossIndex], Resource.Loss) : string.Empty;
                                        if (!isConnector)
                                        {
                                            GetMinMaxAvg(ref spliceLossMin, ref spliceLossMax, ref spliceLossMinColumn, ref spliceLossMaxColumn, ref spliceLossCount, ref spliceLossTotal, columnIndex, value);
                                        }
                                        else
                                        {
                                            GetMinMaxAvg(ref connectorLossMin, ref connectorLossMax, ref connectorLossMinColumn, ref connectorLossMaxColumn, ref connectorLossCount, ref connectorLossTotal, columnIndex, value);
                                        }
                                    }

                                    foreach (int reflectanceIndex in reflectanceIndexes)
                                    {
                                        string value = values.Count > reflectanceIndex ? OtdrBaseFileProcessing.FormatValue(values[reflectanceIndex], Resource.Reflectance) : string.Empty;
                                        GetMinMaxAvg(ref reflectanceMin, ref reflectanceMax, ref reflectanceMinColumn, ref reflectanceMaxColumn, ref reflectanceCount, ref reflectanceTotal, columnIndex, value);
                                    }
                                }
                            }
                            else if (isSectionColumn)
                            {
                                // Section loss and attenuation are gathered from in-span section
                                // cells in the same way.
                                foreach (int lossIndex in sectionLossIndexes)
                                {
                                    string value = values.Count > lossIndex ? OtdrBaseFileProcessing.FormatValue(values[lossIndex], Resource.Loss) : string.Empty;
                                    GetMinMaxAvg(ref sectionLossMin, ref sectionLossMax, ref sectionLossMinColumn, ref sectionLossMaxColumn, ref sectionLossCount, ref sectionLossTotal, columnIndex, value);
                                }

                                foreach (int attenuationIndex in attenuationIndexes)
                                {
                                    string value = values.Count > attenuationIndex ? OtdrBaseFileProcessing.FormatValue(values[attenuationIndex], Resource.Attenuation) : string.Empty;
                                    GetMinMaxAvg(ref attenuationMin, ref attenuationMax, ref attenuationMinColumn, ref attenuationMaxColumn, ref attenuationCount, ref attenuationTotal, columnIndex, value);
                                }
                            }
                        }

                        // Each row's results go to its own statistics columns as "value|column
                        // index" for the extremes and a plain average.
                        this.AssignDataToColumn(rowIndex, "Statistics_SpliceLoss_Min", "Statistics_SpliceLoss_Max", "Statistics_SpliceLoss_avg", spliceLossMin, spliceLossMinColumn, spliceLossMax, spliceLossMaxColumn, spliceLossTotal, spliceLossCount, Resource.Loss);
                        this.AssignDataToColumn(rowIndex, "Statistics_ConnectorLoss_Min", "Statistics_ConnectorLoss_Max", "Statistics_ConnectorLoss_Avg", connectorLossMin, connectorLossMinColumn, connectorLossMax, connectorLossMaxColumn, connectorLossTotal, connectorLossCount, Resource.Loss);
                        this.AssignDataToColumn(rowIndex, "Statistics_ConnectorReflectance_Min", "Statistics_ConnectorReflectance_Max", "Statistics_ConnectorReflectance_Avg", reflectanceMin, reflectanceMinColumn, reflectanceMax, reflectanceMaxColumn, reflectanceTotal, reflectanceCount, Resource.Reflectance);
                        this.AssignDataToColumn(rowIndex, "Statistics_SecLoss_Min", "Statistics_SecLoss_Max", "Statistics_SecLoss_Avg", sectionLossMin, sectionLossMinColumn, sectionLossMax, sectionLossMaxColumn, sectionLossTotal, sectionLossCount, Resource.Loss);
                        this.AssignDataToColumn(rowIndex, "Statistics_SecAttenuation_Min", "Statistics_SecAttenuation_Max", "Statistics_SecAttenuation_Avg", attenuationMin, attenuationMinColumn, attenuationMax, attenuationMaxColumn, attenuationTotal, attenuationCount, Resource.Attenuation);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the minimum, maximum and average values to the statistics columns of a row.
        /// </summary>
        /// <param name="rowNumber">The row number.</param>
        /// <param name="minColName">The minimum column name.</param>
        /// <param name="maxColName">The maximum column name.</param>
        /// <param name="avgColName">The average column name.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="minColumnNumber">The column of the minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="maxColumnNumber">The column of the maximum value.</param>
        /// <param name="totalValue">The total value.</param>
        /// <param name="totalCount">The number of values.</param>
        /// <param name="formatType">The format type.</param>
        private void AssignDataToColumn(int rowNumber, string minColName, string maxColName, string avgColName, double minValue, int minColumnNumber, double maxValue, int maxColumnNumber, double totalValue, int totalCount, string formatType)
        {
            // Without a value the extreme cells hold just "|"; otherwise the formatted value, "|",
            // and the index of the column where it was found.
            if (double.IsNaN(minValue))
            {
                this.Rows[rowNumber][minColName] = "|";
            }
            else
            {
                this.Rows[rowNumber][minColName] = OtdrBaseFileProcessing.FormatValue(minValue, formatType) + "|" + minColumnNumber;
            }

            if (double.IsNaN(maxValue))
            {
                this.Rows[rowNumber][maxColName] = "|";
            }
            else
            {
                this.Rows[rowNumber][maxColName] = OtdrBaseFileProcessing.FormatValue(maxValue, formatType) + "|" + maxColumnNumber;
            }

            // A NaN total means no value was found, so the average is empty; otherwise it is total
            // over count, for example 0.9 over 3 gives 0.3.
            if (double.IsNaN(totalValue))
            {
                this.Rows[rowNumber][avgColName] = string.Empty;
                return;
            }

            this.Rows[rowNumber][avgColName] = OtdrBaseFileProcessing.FormatValue(totalValue / totalCount, formatType);
        }

        /// <summary>
        /// Accumulates a value into the minimum, maximum and total values.
        /// </summary>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="minCol">The column of the minimum value.</param>
        /// <param name="maxCol">The column of the maximum value.</param>
        /// <param name="totalCount">The number of values.</param>
        /// <param name="totalValue">The total value.</param>
        /// <param name="colNumber">The current column number.</param>
        /// <param name="value">The value.</param>
        private static void GetMinMaxAvg(ref double minValue, ref double maxValue, ref int minCol, ref int maxCol, ref int totalCount, ref double totalValue, int colNumber, string value)
        {
            // A leading ">" is removed before parsing; text, NaN and infinite values are ignored.
            // Strict comparisons keep the first column on ties, so 0.1 in column 14 and again in
            // column 18 gives column 14.
            if (double.TryParse(value.Replace(">", string.Empty), out double parsedValue) && !double.IsInfinity(parsedValue) && !double.IsNaN(parsedValue))
            {
                if (double.IsNaN(minValue) || minValue > parsedValue)
                {
                    minValue = parsedValue;
                    minCol = colNumber;
                }

                if (double.IsNaN(maxValue) || maxValue < parsedValue)
                {
                    maxValue = parsedValue;
                    maxCol = colNumber;
                }

                // A NaN or infinite total is replaced by the value rather than added to.
                if (!double.IsInfinity(totalValue) && !double.IsNaN(totalValue))
                {
                    totalValue = totalValue + parsedValue;
                }
                else
                {
                    totalValue = parsedValue;
                }

                totalCount = totalCount + 1;
            }
        }

        /// <summary>
        /// Fills the event and section values of every measurement row.
        /// </summary>
        private void FillEventData()
        {
            // A screen Graphics measures text in pixels with the Tahoma 8.25 font to widen column
            // widths; both objects are disposed at the end.
            Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
            Font font = new Font("Tahoma", 8.25f);
            // One output row per detail row, including the direction rows of bidirectional
            // measurements; values are copied by position, which works because CreateFixedColumns
            // added the detail columns first in the same order.
            foreach (DataRow detailsRow in this.DtMeasurementDetails.Rows)
            {
                DataRow row = this.NewRow();
                for (int index = 0; index < detailsRow.ItemArray.GetLength(0); index++)
                {
                    row[index] = detailsRow[index];
                }

                // Only the displayed events of this measurement number and direction are written.
                foreach (DataRow eventRow in this.GetEventsByMeasurement((int)detailsRow["MeasurementID"], (MeasurementDirection)detailsRow[Resource.EventTable_DirectionColumn]))
                {
                    var columnWidths = new List<int>();
                    var eventValues = new StringBuilder();
                    int eventPosition = (int)eventRow["EventPosition"];
                    string mergedEventName = string.Empty;
                    // With no registered events nothing is written for this row.
                    if (this.eventInfos.Count <= 0)
                    {
                        break;
                    }

                    // Index event number minus one is valid because UpdateEventPosition numbered
                    // the displayed events 1 to n in key order.
                    EventInfo eInfo = this.eventInfos.Values[eventPosition - 1];
                    var measurement = (IMeasurement)row["Measurement_Object"];
                    var eventStatus = (EventStatus)eventRow[Resources.Status];
                    // BDR rows take the event row's direction and OTDR rows the measurement's when
                    // recording span bounds.
                    if (measurement.MeasurementType == "BDR")
                    {
                        this.SetSpanStartSpanEnd(row, (MeasurementDirection)eventRow[Resource.EventTable_DirectionColumn], eventPosition, eventStatus);
                    }
                    else
                    {
                        this.SetSpanStartSpanEnd(row, measurement.Direction, eventPosition, eventStatus);
                    }

                    // The first part is the span marker, SpanStartEnd, SpanStart, SpanEnd or
                    // empty, with width 8 for a marker and 0 otherwise.
                    if ((eventStatus & EventStatus.SpanStart) == EventStatus.SpanStart)
                    {
                        if ((eventStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                        {
                            eventValues.Append("SpanStartEnd|");
                            columnWidths.Add(8);
                        }
                        else
                        {
                            eventValues.Append("SpanStart|");
                            columnWidths.Add(8);
                        }
                    }
                    else if ((eventStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                    {
                        eventValues.Append("SpanEnd|");
                        columnWidths.Add(8);
                    }
                    else
                    {
                        eventValues.Append("|");
                        columnWidths.Add(0);
                    }

                    string eventName;
                    // Events with sub events get a merged name, which may later replace the
                    // caption's name part.
                    if (this.GetSubEvents((int)detailsRow["MeasurementID"], (int)eventRow["Event ID"]).Length != 0)
                    {
                        eventName = OtdrBaseFileProcessing.GetMultilingualMergedEventName(eventRow, true);
                        mergedEventName = eventName;
                    }
                    else
                    {
                        eventName = OtdrBaseFileProcessing.GetEventNameString((OtdrEnums.EventTypeName)eventRow["Event Type"]);
                    }

                    eventValues.Append(eventName + "|");
                    float width;
                    // The type is measured only when types differ across measurements, since the
                    // header gives the Type sub column width only then.
                    if (!eInfo.IsSameType)
                    {
                        width = graphics != null ? graphics.MeasureString(eventName, font).Width : 100f;
                        columnWidths.Add((int)width);
                    }
                    else
                    {
                        columnWidths.Add(0);
                    }

                    // Positions are formatted with the distance precision; text that does not
                    // parse prints as zero.
                    string positionText = this.FormatValue(eventRow[Resource.Position], this.otdrProperties.DistanceAndLengthPrecisionValue);
                    eventValues.Append(positionText + "|");
                    width = graphics != null ? graphics.MeasureString(positionText, font).Width : 100f;
                    columnWidths.Add((int)width);

                    DataRow[] subEvents = this.GetSubEvents((int)detailsRow["MeasurementID"], (int)eventRow["Event ID"]);
                    int reflectiveCount = 0;
                    int nonReflectiveCount = 0;
                    var containerEvents = eInfo.ContainerForReflectiveAndNonReflectiveEvent;
                    if (containerEvents != null && containerEvents.Count > 0)
                    {
                        reflectiveCount += eInfo.ReflectiveEvents.Count;
                        nonReflectiveCount += eInfo.NonReflectiveEvents.Count;
                    }

                    // One position per sub event of this event, padded with empty parts to the
                    // count kept in EventInfo; for example 1 sub event against 3 gives 1 value and
                    // 2 blanks, keeping later parts under their headers. Widths reuse the position
                    // width.
                    if (eInfo.ContainerForReflectiveAndNonReflectiveEvent.Count > 0)
                    {
                        int subEventColumnCount = eInfo.ContainerForReflectiveAndNonReflectiveEvent.Count;
                        foreach (DataRow subEventRow in subEvents)
                        {
                            eventValues.Append(this.FormatValue(subEventRow[Resource.Position], this.otdrProperties.DistanceAndLengthPrecisionValue) + "|");
                            columnWidths.Add((int)width);
                        }

                        for (int index = 0; index < subEventColumnCount - subEvents.Length; index++)
                        {
                            eventValues.Append(string.Empty + "|");
                            columnWidths.Add((int)width);
                        }
                    }

                    // The macrobend comment part appears only for events flagged by
                    // CalculateMacrobend, matching the Macrobend sub column.
                    if (eInfo.IsHaveMacrobend)
                    {
                        eventValues.Append(eventRow["Macrobend_Comment"]?.ToString() + "|");
                        columnWidths.Add((int)width);
                    }

                    string lossText = this.FormatValue(eventRow[Resource.Loss], this.otdrProperties.LossPrecisionValue);
                    eventValues.Append(lossText + "|");
                    width = graphics != null ? graphics.MeasureString(lossText, font).Width : 100f;
                    columnWidths.Add((int)width);

                    // Non-reflective sub event losses follow, padded the same way to EventInfo's
                    // count.
                    if (nonReflectiveCount > 0)
                    {
                        int nonReflectiveColumnCount = eInfo.NonReflectiveEvents.Count;
                        int addedCount = 0;
                        foreach (DataRow subEventRow in subEvents)
                        {
                            if (!OtdrBaseFileProcessing.IsReflectiveEvent((OtdrEnums.EventTypeName)subEventRow["Type"]))
                            {
                                eventValues.Append(this.FormatValue(subEventRow[Resource.Loss], this.otdrProperties.LossPrecisionValue) + "|");
                                columnWidths.Add((int)width);
                                addedCount++;
                            }
                        }

                        for (int index = 0; index < nonReflectiveColumnCount - addedCount; index++)
                        {
                            eventValues.Append(string.Empty + "|");
                            columnWidths.Add((int)width);
                        }
                    }

                    var eventType = (OtdrEnums.EventTypeName)eventRow["Event Type"];
                    bool isReflectiveCoupler = false;
                    // A coupler or splitter with a reflection type also gets a reflectance value.
                    if (eventType == OtdrEnums.EventTypeName.Coupler || eventType == OtdrEnums.EventTypeName.Splitter)
                    {
                        if (eventRow["Event_Object"] is PhysicalEvent physicalEvent && physicalEvent.Type == EventType.Reflection)
                        {
                            isReflectiveCoupler = true;
                        }
                    }

                    // Reflectance is written for differing types, reflective couplers, reflective
                    // sub events or the listed types, and only if the caption has a reflectance
                    // sub column.
                    if (!eInfo.IsSameType || isReflectiveCoupler || reflectiveCount > 0 || this.IsCorrectCurrentEventType(eventType) || this.IsCorrectEventInfo(eInfo))
                    {
                        if (this.Columns["Event" + eventPosition].Caption.Contains(Resource.Reflectance))
                        {
                            string reflectanceText = this.FormatValue(eventRow[Resource.Reflectance], this.otdrProperties.ReflectancePrecisionValue);
                            // Saturated reflectance gets a ">" prefix, which the statistics strip
                            // before parsing.
                            if (eventRow["Is_Saturated"] != DBNull.Value && (bool)eventRow["Is_Saturated"])
                            {
                                reflectanceText = ">" + reflectanceText;
                            }

                            eventValues.Append(reflectanceText + "|");
                            width = graphics != null ? graphics.MeasureString(reflectanceText, font).Width : 100f;
                            columnWidths.Add((int)width);
                            if (reflectiveCount > 0)
                            {
                                int reflectiveColumnCount = eInfo.ReflectiveEvents.Count;
                                int addedCount = 0;
                                foreach (DataRow subEventRow in subEvents)
                                {
                                    if (OtdrBaseFileProcessing.IsReflectiveEvent((OtdrEnums.EventTypeName)subEventRow["Type"]))
                                    {
                                        eventValues.Append(this.FormatValue(subEventRow[Resource.Reflectance], this.otdrProperties.ReflectancePrecisionValue) + "|");
                                        columnWidths.Add((int)width);
                                        addedCount++;
                                    }
                                }

                                for (int index = 0; index < reflectiveColumnCount - addedCount; index++)
                                {
                                    eventValues.Append(string.Empty + "|");
                                    columnWidths.Add((int)width);
                                }
                            }
                        }
                    }

                    // User flag, comment and In Trace close the cell in the caption's order.
                    eventValues.Append(eventRow["Modify By User"]?.ToString() + "|");
                    eventValues.Append(eventRow[Resources.Comments]?.ToString() + "|");
                    eventValues.Append(eventRow["In Trace"]?.ToString() + "|");
                    row["Event" + eventPosition] = eventValues;

                    // Caption part 5 holds the widths; each is raised to the widest text measured
                    // for that sub column.
                    string caption = this.Columns["Event" + eventPosition].Caption;
                    string[] captionParts = caption.Split('@');
                    string[] widths = captionParts[5].Split('|');
                    int widthIndex = 0;
                    foreach (int columnWidth in columnWidths)
                    {
                        if (int.TryParse(widths[widthIndex], out int currentWidth) && currentWidth < columnWidth)
                        {
                            widths[widthIndex] = columnWidth.ToString();
                        }

                        widthIndex++;
                    }

                    // Empty parts are dropped and the widths joined back, replacing the last "@"
                    // part of the caption.
                    string widthText = widths.Where(colWidth => !string.IsNullOrEmpty(colWidth)).Aggregate(string.Empty, (current, colWidth) => current + colWidth + "|");
                    caption = caption.Remove(caption.LastIndexOf("@"));
                    caption = caption + "@" + widthText;
                    // A merged name replaces part 1 of the caption when that part is the
                    // reflective fault, non-reflective fault or merged text, so "4@<fault
                    // text>@..." becomes "4@<merged name>@...". Replace leaves the text unchanged
                    // otherwise, so the widened caption is stored either way.
                    if (mergedEventName == string.Empty)
                    {
                        this.Columns["Event" + eventPosition].Caption = caption;
                    }
                    else
                    {
                        string mergedCaption = string.Empty;
                        if (captionParts[1] == Resource.ReflectiveFault)
                        {
                            mergedCaption = caption.Replace("@" + Resource.ReflectiveFault + "@", "@" + mergedEventName + "@");
                        }
                        else if (captionParts[1] == Resource.NonReflectiveFault)
                        {
                            mergedCaption = caption.Replace("@" + Resource.NonReflectiveFault + "@", "@" + mergedEventName + "@");
                        }
                        else
                        {
                            mergedCaption = caption.Replace("@" + Resource.Merged + "@", "@" + mergedEventName + "@");
                        }

                        if (mergedCaption != string.Empty)
                        {
                            this.Columns["Event" + eventPosition].Caption = mergedCaption;
                        }
                    }

                    // The event object is kept beside the text, where UpdateFiberStatistics reads
                    // its type.
                    row["Event" + eventPosition + "Event_Object"] = eventRow["Event_Object"];
                    // The section after the event is found by number, event id, direction and
                    // display; it is written only when a Section column exists, which the last
                    // event lacks.
                    DataRow sectionRow = this.DtSections.Rows.Find(new object[] { (int)detailsRow["MeasurementID"], (int)eventRow["Event ID"], (MeasurementDirection)detailsRow[Resource.EventTable_DirectionColumn], true });
                    if (sectionRow != null)
                    {
                        var sectionValues = new StringBuilder();
                        sectionValues.Append(this.FormatValue(sectionRow[Resource.Length], this.otdrProperties.DistanceAndLengthPrecisionValue) + "|");
                        sectionValues.Append(this.FormatValue(sectionRow[Resource.Loss], this.otdrProperties.LossPrecisionValue) + "|");
                        sectionValues.Append(this.FormatValue(sectionRow[Resource.Attenuation], this.otdrProperties.AttenuationPrecisionValue) + "|");
                        sectionValues.Append(sectionRow["Modify By User"]?.ToString() + "|");
                        sectionValues.Append(sectionRow[Resources.Comments]?.ToString() + "|");
                        sectionValues.Append(sectionRow["In Trace"]?.ToString() + "|");
                        if (this.Columns.Contains("Section" + eventPosition))
                        {
                            row["Section" + eventPosition] = sectionValues;
                            row["Section" + eventPosition + "Event_Object"] = sectionRow["Event_Object"];
                        }
                    }
                }

                // All measurement rows get Order 1, placing them before the statistic rows.
                row["Order"] = 1;
                this.Rows.Add(row);
            }

            font.Dispose();
            graphics.Dispose();
        }

        /// <summary>
        /// Sets the span start and span end of a measurement row.
        /// </summary>
        /// <param name="measurementRow">The measurement row.</param>
        /// <param name="measurementDirection">The measurement direction.</param>
        /// <param name="eventIndex">The event index.</param>
        /// <param name="eStatus">The event status.</param>
        private void SetSpanStartSpanEnd(DataRow measurementRow, MeasurementDirection measurementDirection, int eventIndex, EventStatus eStatus)
        {
            // On a reversed B to A trace the span end lies on the start side, so the roles swap.
            if (!this.IsOnlyBaTraceSelected && measurementDirection == MeasurementDirection.BA)
            {
                this.SetSpanStartAndSpanEndBa(measurementRow, eventIndex, eStatus);
                return;
            }

            this.SetSpanStartAndSpanEndAb(measurementRow, eventIndex, eStatus);
        }

        /// <summary>
        /// Sets the span start and span end for an A to B trace.
        /// </summary>
        /// <param name="measurementRow">The measurement row.</param>
        /// <param name="eventIndex">The event index.</param>
        /// <param name="eStatus">The event status.</param>
        private void SetSpanStartAndSpanEndAb(DataRow measurementRow, int eventIndex, EventStatus eStatus)
        {
            // A span start overwrites the cell with its number alone.
            if ((eStatus & EventStatus.SpanStart) == EventStatus.SpanStart)
            {
                this.SetMinSpanStart(measurementRow, eventIndex);
            }

            if ((eStatus & EventStatus.SpanEnd) != EventStatus.SpanEnd)
            {
                return;
            }

            // A span end with no start yet stores int.MaxValue as start and returns without
            // updating the span end bounds; otherwise it appends "|end", so "2" becomes "2|9".
            if (measurementRow["SpanStartEnd"].ToString() == string.Empty)
            {
                measurementRow["SpanStartEnd"] = int.MaxValue + "|" + eventIndex;
                return;
            }

            measurementRow["SpanStartEnd"] = measurementRow["SpanStartEnd"]?.ToString() + "|" + eventIndex;
            this.SetMinMaxSpanEnd(eventIndex);
        }

        /// <summary>
        /// Sets the span start and span end for a reverted B to A trace.
        /// </summary>
        /// <param name="measurementRow">The measurement row.</param>
        /// <param name="eventIndex">The event index.</param>
        /// <param name="eStatus">The event status.</param>
        private void SetSpanStartAndSpanEndBa(DataRow measurementRow, int eventIndex, EventStatus eStatus)
        {
            // Roles are swapped: span end acts as start and span start as end, and here the bounds
            // are updated in both cases.
            if ((eStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd)
            {
                this.SetMinSpanStart(measurementRow, eventIndex);
            }

            if ((eStatus & EventStatus.SpanStart) != EventStatus.SpanStart)
            {
                return;
            }

            if (measurementRow["SpanStartEnd"].ToString() == string.Empty)
            {
                measurementRow["SpanStartEnd"] = int.MaxValue + "|" + eventIndex;
            }
            else
            {
                measurementRow["SpanStartEnd"] = measurementRow["SpanStartEnd"]?.ToString() + "|" + eventIndex;
            }

            this.SetMinMaxSpanEnd(eventIndex);
        }

        /// <summary>
        /// Updates the minimum and maximum span end.
        /// </summary>
        /// <param name="eventIndex">The event index.</param>
        private void SetMinMaxSpanEnd(int eventIndex)
        {
            // Keeps MaxSpanEnd as the largest and MinSpanEnd as the smallest end seen, -1 meaning
            // none yet; for example ends 9 then 7 give a maximum of 9 and a minimum of 7.
            if (this.MaxSpanEnd < eventIndex)
            {
                this.MaxSpanEnd = eventIndex;
            }

            if (this.MinSpanEnd == -1)
            {
                this.MinSpanEnd = eventIndex;
                return;
            }

            if (this.MinSpanEnd > eventIndex)
            {
                this.MinSpanEnd = eventIndex;
            }
        }

        /// <summary>
        /// Sets the span start of a measurement row and updates the minimum span start.
        /// </summary>
        /// <param name="measurementRow">The measurement row.</param>
        /// <param name="eventIndex">The event index.</param>
        private void SetMinSpanStart(DataRow measurementRow, int eventIndex)
        {
            // Writing the start replaces any earlier "start|end" text in the row.
            measurementRow["SpanStartEnd"] = eventIndex;
            if (this.MinSpanStart == -1 || this.MinSpanStart > eventIndex)
            {
                this.MinSpanStart = eventIndex;
            }
        }

        /// <summary>
        /// Gets the displayed events of a measurement.
        /// </summary>
        /// <param name="measurementId">The measurement id.</param>
        /// <param name="measurementDirection">The measurement direction.</param>
        /// <returns>The event rows.</returns>
        private DataRow[] GetEventsByMeasurement(int measurementId, MeasurementDirection measurementDirection)
        {
            // The direction is compared as its integer value, and only displayed rows are
            // returned.
            var filter = "MeasurementID= " + measurementId + " and [" + Resource.EventTable_DirectionColumn + "] = " + (int)measurementDirection + " and isDisplay ='true'";
            return this.DtEvents.Select(filter);
        }

        /// <summary>
        /// Gets the sub events of an event.
        /// </summary>
        /// <param name="measurementId">The measurement id.</param>
        /// <param name="eventId">The event id.</param>
        /// <returns>The sub event rows.</returns>
        private DataRow[] GetSubEvents(int measurementId, int eventId)
        {
            // Both columns are unboxed as int; rows come back in table order.
            return this.SubEventsTable.Rows.Cast<DataRow>()
                .Where(row => (int)row["MeasurementID"] == measurementId && (int)row["Event ID"] == eventId)
                .ToArray();
        }

        /// <summary>
        /// Formats a value with the given number of decimals.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="significantDigit">The number of decimals.</param>
        /// <returns>The formatted value.</returns>
        private string FormatValue(object value, int significantDigit)
        {
            // Unparseable text and DBNull give 0, so an empty value prints as 0 with the given
            // decimals; for example 1.23456 with 3 decimals gives "1.235".
            double.TryParse(value.ToString(), out double number);
            return number.ToString("F" + significantDigit);
        }

        /// <summary>
        /// Creates the event, section and statistics columns with their captions.
        /// </summary>
        private void CreateColumnHeaders()
        {
            // Rebuilt here: maps each event number to its rank among reference events inside the
            // reference span, or -1; GetReferenceEventId reads it.
            this.refEventPositions = new SortedList<int, int>();
            // With no span start the NaN fails every comparison, so no event is ranked.
            double spanStartPosition = double.NaN;
            double spanEndPosition = 0;
            // Span positions of an OTDR reference come from its trace's event table rounded to 6
            // decimals; other reference types use the span helpers.
            if (this.eventManagement?.ReferenceMeasurement != null)
            {
                if (this.eventManagement.ReferenceMeasurement.MeasurementType == "OTDR")
                {
                    if (this.eventManagement.ReferenceMeasurement.MeasurementReaderObject is SinglePulseTrace referenceTrace)
                    {
                        if (referenceTrace.EventTable.SpanStartEvent != null)
                        {
                            spanStartPosition = Common.Utilities.FormatNumber(referenceTrace.EventTable.SpanStartEvent.Position, 6);
                        }

                        if (referenceTrace.EventTable.SpanEndEvent != null)
                        {
                            spanEndPosition = Common.Utilities.FormatNumber(referenceTrace.EventTable.SpanEndEvent.Position, 6);
                        }
                    }
                }
                else
                {
                    spanStartPosition = OtdrBaseFileProcessing.GetSpanStartEventPosition(this.eventManagement.ReferenceMeasurement);
                    spanEndPosition = OtdrBaseFileProcessing.GetSpanEndEventPosition(this.eventManagement.ReferenceMeasurement, MeasurementDirection.Bidir);
                }
            }

            Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
            Font font = new Font("Tahoma", 8.25f);
            // The width of "s" is the unit for the fixed sub column widths below.
            int charWidth = (int)graphics.MeasureString("s", font).Width;
            int eventCounter = 1;
            // Rows are sorted by number; the Where filter reads evens lazily as it grows, so only
            // the first displayed row of each number is kept and each number gets one header.
            var eventRowsForHeaders = this.DtEvents.Select(string.Empty, "EventPosition");
            var visitedList = new List<DataRow>();
            var evens = new List<int>();
            foreach (var row in eventRowsForHeaders.Where(row => !evens.Contains((int)row["EventPosition"]) && (bool)row["isDisplay"]))
            {
                evens.Add((int)row["EventPosition"]);
                visitedList.Add(row);
            }

            int referenceEventCount = 0;
            if (this.eventInfos.Count > 0)
            {
                foreach (DataRow eventRow in visitedList)
                {
                    // EventInfo and key sit at number minus one; the key is the position in the
                    // report unit under position matching, or the event index otherwise.
                    EventInfo eInfo = this.eventInfos.Values[(int)eventRow["EventPosition"] - 1];
                    double eventKey = this.eventInfos.Keys[(int)eventRow["EventPosition"] - 1];
                    var eventCaption = new StringBuilder();
                    var eventUnits = new StringBuilder();
                    var eventWidths = new StringBuilder();
                    var sectionCaption = new StringBuilder();
                    if (!this.refEventPositions.ContainsKey(eInfo.EventNumber))
                    {
                        this.refEventPositions.Add(eInfo.EventNumber, -1);
                    }

                    // With a reference, part 0 is the number only when the first row of that
                    // number belongs to the reference; otherwise it is -1.
                    if (this.HasReference)
                    {
                        if (this.DtMeasurementDetails.Select(string.Format("{0}={1} and [{2}]={3}", "MeasurementID", eventRow["MeasurementID"], "is Refrence", true)).Length != 0)
                        {
                            eventCaption.Append(eInfo.EventNumber + "@");
                            // The key is converted to meters and rounded to compare with the span;
                            // reference events inside it get consecutive ranks, so events at 0,
                            // 1.2 and 3.4 km in a 0 to 3.4 km span get 1, 2 and 3.
                            double positionInMeters = OtdrBaseFileProcessing.TransformValueToMeters(eventKey, this.applicationUnit);
                            positionInMeters = Common.Utilities.FormatNumber(positionInMeters, 6);
                            if (spanStartPosition <= positionInMeters && spanEndPosition >= positionInMeters)
                            {
                                referenceEventCount++;
                                if (this.refEventPositions.ContainsKey(eInfo.EventNumber))
                                {
                                    this.refEventPositions[eInfo.EventNumber] = referenceEventCount;
                                }
                            }
                        }
                        else
                        {
                            eventCaption.Append("-1@");
                        }
                    }
                    else
                    {
                        eventCaption.Append(eInfo.EventNumber + "@");
                    }

                    // The type name shows when types agree or a reference exists; otherwise the
                    // part is blank.
                    if (eInfo.IsSameType || this.HasReference)
                    {
                        eventCaption.Append(OtdrBaseFileProcessing.GetEventNameString(eInfo.EventType) + "@");
                    }
                    else
                    {
                        eventCaption.Append(" @");
                    }

                    // Part 2 is the key, then the sub column list, whose order must match the cell
                    // parts written in FillEventData.
                    eventCaption.Append(eventKey + "@");
                    eventCaption.Append("Spans|");
                    eventWidths.Append(8 + "|");
                    eventUnits.Append(string.Empty + "|");
                    // The Type sub column gets 18 characters of width when types differ and 0,
                    // hidden, otherwise.
                    if (!eInfo.IsSameType)
                    {
                        eventCaption.Append(Resources.Type + "|");
                        eventWidths.Append((18 * charWidth) + "|");
                        eventUnits.Append(string.Empty + "|");
                    }
                    else
                    {
                        eventCaption.Append(Resources.Type + "|");
                        eventWidths.Append("0|");
                        eventUnits.Append(string.Empty + "|");
                    }

                    eventCaption.Append(Resource.Position + "|");
                    eventUnits.Append("(unit)|");
                    eventWidths.Append((9 * charWidth) + "|");
                    // One position sub column per sub event, labelled with its number.
                    if (eInfo.ContainerForReflectiveAndNonReflectiveEvent != null && eInfo.ContainerForReflectiveAndNonReflectiveEvent.Count > 0)
                    {
                        foreach (var subEvent in eInfo.ContainerForReflectiveAndNonReflectiveEvent)
                        {
                            eventCaption.Append(Resource.PositionTitle + string.Format("({0})", subEvent.Key) + "|");
                            eventUnits.Append("(unit)|");
                            eventWidths.Append((9 * charWidth) + "|");
                        }
                    }

                    if (eInfo.IsHaveMacrobend)
                    {
                        eventCaption.Append("Macrobend|");
                        eventUnits.Append("|");
                        eventWidths.Append((9 * charWidth) + "|");
                    }

                    eventCaption.Append(Resource.Loss + "|");
                    eventUnits.Append("(dB)|");
                    eventWidths.Append((8 * charWidth) + "|");
                    if (eInfo.ContainerForReflectiveAndNonReflectiveEvent != null && eInfo.ContainerForReflectiveAndNonReflectiveEvent.Count > 0)
                    {
                        foreach (var subEvent in eInfo.NonReflectiveEvents)
                        {
                            eventCaption.Append(Resource.Loss + string.Format("({0})", subEvent.Key) + "|");
                            eventUnits.Append("(dB)|");
                            eventWidths.Append((8 * charWidth) + "|");
                        }
                    }

                    // A reflectance header is added for reflective sub events, reflective couplers
                    // or splitters, differing types and the listed types; it is skipped when the
                    // container is null.
                    bool hasReflectance = false;
                    if (eInfo.ContainerForReflectiveAndNonReflectiveEvent != null)
                    {
                        if (eInfo.ContainerForReflectiveAndNonReflectiveEvent.Any(subEvent => OtdrBaseFileProcessing.IsReflectiveEvent(subEvent.Value)))
                        {
                            hasReflectance = true;
                        }

                        var eventType = eInfo.EventType;
                        if (eventType == OtdrEnums.EventTypeName.Coupler || eventType == OtdrEnums.EventTypeName.Splitter)
                        {
                            if (eventRow["Event_Object"] is PhysicalEvent physicalEvent)
                            {
                                if (physicalEvent.Type == EventType.Reflection || (physicalEvent.Status & EventStatus.Reflective) == EventStatus.Reflective)
                                {
                                    hasReflectance = true;
                                }
                            }
                        }

                        if (!eInfo.IsSameType || hasReflectance
                            || eventType == OtdrEnums.EventTypeName.PossibleEcho
                            || eventType == OtdrEnums.EventTypeName.Unknown
                            || eventType == OtdrEnums.EventTypeName.Echo
                            || eventType == OtdrEnums.EventTypeName.Splitter
                            || eventType == OtdrEnums.EventTypeName.ReflectiveFault)
                        {
                            eventCaption.Append(Resource.Reflectance + "|");
                            eventUnits.Append("(dB)|");
                            eventWidths.Append((7 * charWidth) + "|");
                        }

                        if (eInfo.ContainerForReflectiveAndNonReflectiveEvent.Count > 0)
                        {
                            foreach (var subEvent in eInfo.ReflectiveEvents)
                            {
                                eventCaption.Append(Resource.Reflectance + string.Format("({0})", subEvent.Key) + "|");
                                eventUnits.Append("(dB)|");
                                eventWidths.Append((7 * charWidth) + "|");
                            }
                        }
                    }

                    eventCaption.Append("Modify By User|");
                    eventUnits.Append(string.Empty + "|");
                    eventWidths.Append("0|");
                    eventCaption.Append("Comments|");
                    eventUnits.Append(string.Empty + "|");
                    eventWidths.Append("0|");
                    eventCaption.Append("In Trace|");
                    eventCaption.Append("Occurance|");
                    eventUnits.Append(string.Empty + "|");
                    eventWidths.Append("0|");
                    eventCaption.Append("@" + eventUnits + "@" + eventWidths);

                    // Each event gets a text column and an object column.
                    var eventColumn = new DataColumn("Event" + eInfo.EventNumber) { Caption = eventCaption.ToString() };
                    this.Columns.Add(eventColumn);
                    var eventObjectColumn = new DataColumn("Event" + eInfo.EventNumber + "Event_Object", typeof(Event));
                    this.Columns.Add(eventObjectColumn);

                    var sectionWidths = new StringBuilder();
                    var sectionUnits = new StringBuilder();
                    // A section column follows every header but the last; its length is the next
                    // key minus this key, so keys 0.0, 1.5 and 4.0 give 1.5 and 2.5.
                    if (visitedList.Count > eventCounter && visitedList.Count > 0)
                    {
                        double sectionLength = this.eventInfos.Keys[(int)eventRow["EventPosition"]] - eventKey;
                        // The length is stored once per number for GetSectionCaption.
                        if (!this.sectionInformation.ContainsKey("Section" + eInfo.EventNumber))
                        {
                            this.sectionInformation.Add("Section" + eInfo.EventNumber, sectionLength);
                        }

                        // Section captions read length@subcolumns@units@widths.
                        sectionCaption.Append(sectionLength + "@");
                        sectionWidths.Append((9 * charWidth) + "|");
                        sectionCaption.Append(Resource.Length + "|");
                        sectionUnits.Append("(unit)|");
                        sectionWidths.Append((8 * charWidth) + "|");
                        sectionCaption.Append(Resource.Loss + "|");
                        sectionUnits.Append("(dB)|");
                        sectionWidths.Append((8 * charWidth) + "|");
                        sectionCaption.Append(Resource.Attenuation + "|");
                        sectionUnits.Append("(dB/km)|");
                        sectionCaption.Append("Modify By User|");
                        sectionUnits.Append(string.Empty + "|");
                        sectionWidths.Append("0|");
                        sectionCaption.Append("Comments|");
                        sectionUnits.Append(string.Empty + "|");
                        sectionWidths.Append("0|");
                        sectionCaption.Append("In Trace|");
                        sectionUnits.Append(string.Empty + "|");
                        sectionWidths.Append("0|");
                        sectionCaption.Append("@" + sectionUnits + "@" + sectionWidths);

                        var sectionColumn = new DataColumn("Section" + eInfo.EventNumber) { Caption = sectionCaption.ToString() };
                        this.Columns.Add(sectionColumn);
                        var sectionObjectColumn = new DataColumn("Section" + eInfo.EventNumber + "Event_Object", typeof(Event));
                        this.Columns.Add(sectionObjectColumn);
                    }

                    eventCounter++;
                }
            }

            // The first statistics column carries "|" joined header levels and measured widths
            // plus 25 pixels; the other statistics columns carry names only.
            var statisticsWidths = new StringBuilder();
            var statisticsCaption = new StringBuilder();
            statisticsCaption.Append(Resource.Statistics + "|");
            int textWidth = (int)(graphics != null ? graphics.MeasureString(Resource.Statistics, font).Width : 100f);
            statisticsWidths.Append((textWidth + 25) + "|");
            statisticsCaption.Append(Resource.Event + "|");
            textWidth = (int)(graphics != null ? graphics.MeasureString(Resource.Event, font).Width : 100f);
            statisticsWidths.Append((textWidth + 25) + "|");
            statisticsCaption.Append(Resource.SpliceLoss + " (dB)|");
            textWidth = (int)(graphics != null ? graphics.MeasureString(Resource.SpliceLoss + " (dB)", font).Width : 100f);
            statisticsWidths.Append((textWidth + 25) + "|");
            statisticsCaption.Append(Resource.Minimum + "|");
            textWidth = (int)(graphics != null ? graphics.MeasureString(Resource.Minimum, font).Width : 100f);
            statisticsWidths.Append((textWidth + 25) + "|");
            statisticsCaption.Append("@" + statisticsWidths);

            var spliceLossMinColumn = new DataColumn("Statistics_SpliceLoss_Min", typeof(string)) { Caption = statisticsCaption.ToString() };
            this.Columns.Add(spliceLossMinColumn);
            var spliceLossMaxColumn = new DataColumn("Statistics_SpliceLoss_Max", typeof(string));
            this.Columns.Add(spliceLossMaxColumn);
            spliceLossMaxColumn.Caption = Resource.Statistics + "|" + Resource.Event + "|" + Resource.SpliceLoss + " (dB)|" + Resource.Maximum;
            var spliceLossAvgColumn = new DataColumn("Statistics_SpliceLoss_avg", typeof(string));
            this.Columns.Add(spliceLossAvgColumn);
            spliceLossAvgColumn.Caption = Resource.Statistics + "|" + Resource.Event + "|" + Resource.SpliceLoss + " (dB)|" + Resource.Average;

            var connectorLossMinColumn = new DataColumn("Statistics_ConnectorLoss_Min", typeof(string));
            this.Columns.Add(connectorLossMinColumn);
            connectorLossMinColumn.Caption = Resource.Statistics + "|" + Resource.Event + "|" + Resource.ConnectorLoss + " (dB)|" + Resource.Minimum;
            var connectorLossMaxColumn = new DataColumn("Statistics_ConnectorLoss_Max", typeof(string));
            this.Columns.Add(connectorLossMaxColumn);
            connectorLossMaxColumn.Caption = Resource.Statistics + "|" + Resource.Event + "|" + Resource.ConnectorLoss + " (dB)|" + Resource.Maximum;
            var connectorLossAvgColumn = new DataColumn("Statistics_ConnectorLoss_Avg", typeof(string));
            this.Columns.Add(connectorLossAvgColumn);
            connectorLossAvgColumn.Caption = Resource.Statistics + "|" + Resource.Event + "|" + Resource.ConnectorLoss + " (dB)|" + Resource.Average;

            var reflectanceMinColumn = new DataColumn("Statistics_ConnectorReflectance_Min", typeof(string));
            this.Columns.Add(reflectanceMinColumn);
            reflectanceMinColumn.Caption = Resource.Statistics + "|" + Resource.Event + "|" + Resource.ConnectorReflectance + " (dB)|" + Resource.Minimum;
            var reflectanceMaxColumn = new DataColumn("Statistics_ConnectorReflectance_Max", typeof(string));
            this.Columns.Add(reflectanceMaxColumn);
            reflectanceMaxColumn.Caption = Resource.Statistics + "|" + Resource.Event + "|" + Resource.ConnectorReflectance + " (dB)|" + Resource.Maximum;
            var reflectanceAvgColumn = new DataColumn("Statistics_ConnectorReflectance_Avg", typeof(string));
            this.Columns.Add(reflectanceAvgColumn);
            reflectanceAvgColumn.Caption = Resource.Statistics + "|" + Resource.Event + "|" + Resource.ConnectorReflectance + " (dB)|" + Resource.Average;

            var sectionStatisticsCaption = new StringBuilder();
            sectionStatisticsCaption.Append(Resource.Statistics + "|");
            sectionStatisticsCaption.Append(Resource.Section + "|");
            sectionStatisticsCaption.Append(Resource.SectionLoss + " (dB)");
            sectionStatisticsCaption.Append("|" + Resource.Minimum);
            var sectionLossMinColumn = new DataColumn("Statistics_SecLoss_Min", typeof(string));
            this.Columns.Add(sectionLossMinColumn);
            sectionLossMinColumn.Caption = sectionStatisticsCaption.ToString();
            var sectionLossMaxColumn = new DataColumn("Statistics_SecLoss_Max", typeof(string));
            this.Columns.Add(sectionLossMaxColumn);
            sectionLossMaxColumn.Caption = Resource.Statistics + "|" + Resource.Section + "|" + Resource.SectionLoss + " (dB)|" + Resource.Maximum;
            var sectionLossAvgColumn = new DataColumn("Statistics_SecLoss_Avg", typeof(string));
            this.Columns.Add(sectionLossAvgColumn);
            sectionLossAvgColumn.Caption = Resource.Statistics + "|" + Resource.Section + "|" + Resource.SectionLoss + " (dB)|" + Resource.Average;

            var attenuationMinColumn = new DataColumn("Statistics_SecAttenuation_Min", typeof(string));
            this.Columns.Add(attenuationMinColumn);
            attenuationMinColumn.Caption = Resource.Statistics + "|" + Resource.Section + "|" + Resource.SectionAttenuation + " (dB/km)|" + Resource.Minimum;
            var attenuationMaxColumn = new DataColumn("Statistics_SecAttenuation_Max", typeof(string));
            this.Columns.Add(attenuationMaxColumn);
            attenuationMaxColumn.Caption = Resource.Statistics + "|" + Resource.Section + "|" + Resource.SectionAttenuation + " (dB/km)|" + Resource.Maximum;
            var attenuationAvgColumn = new DataColumn("Statistics_SecAttenuation_Avg", typeof(string));
            this.Columns.Add(attenuationAvgColumn);
            attenuationAvgColumn.Caption = Resource.Statistics + "|" + Resource.Section + "|" + Resource.SectionAttenuation + " (dB/km)|" + Resource.Average;
            font.Dispose();
            graphics.Dispose();
        }

        /// <summary>
        /// Gets Macrobend event.
        /// </summary>
        private void CalculateMacrobend()
        {
            // Same one-row-per-number selection as in CreateColumnHeaders.
            var eventRowsForMacrobend = this.DtEvents.Select(string.Empty, "EventPosition");
            int macroid = 0;
            List<DataRow> visitedList = new List<DataRow>();
            List<int> evens = new List<int>();
            foreach (var row in eventRowsForMacrobend.Where(row => !evens.Contains((int)row["EventPosition"]) && (bool)row["isDisplay"]))
            {
                evens.Add((int)row["EventPosition"]);
                visitedList.Add(row);
            }

            // Each pair of detail rows is tried once, the earlier row first.
            var rows = this.DtMeasurementDetails.Select(string.Empty);
            for (var rowcntr = 0; rowcntr < rows.Length; rowcntr++)
            {
                var detailsRow = rows[rowcntr];
                var wavelength1 = (double)detailsRow[Resource.WaveLength];
                IMeasurement measurement1 = (IMeasurement)detailsRow["Measurement_Object"];
                var fibercode1 = (FiberCode)detailsRow["Fiber Code"];
                // Only rows whose fiber code is FiberA or FiberB take part; the second row is
                // checked the same way.
                if (fibercode1 == FiberCode.FiberA || fibercode1 == FiberCode.FiberB)
                {
                    // True when the first measurement's file holds more than one measurement.
                    bool isSingleMeasurement = measurement1.TestFile.Measurements.Count > 1;

                    if (measurement1.MeasurementType == "OTDR")
                    {
                        // Both measurements must be OTDR, A to B or B to A, and in the same
                        // direction.
                        if (measurement1.Direction == MeasurementDirection.AB || measurement1.Direction == MeasurementDirection.BA)
                        {
                            for (var macroContent = rowcntr + 1; macroContent < rows.Length; macroContent++)
                            {
                                var detailsRow2 = rows[macroContent];
                                var wavelength2 = (double)detailsRow2[Resource.WaveLength];
                                var measurement2 = (IMeasurement)detailsRow2["Measurement_Object"];
                                fibercode1 = (FiberCode)detailsRow2["Fiber Code"];
                                if (fibercode1 == FiberCode.FiberA || fibercode1 == FiberCode.FiberB)
                                {
                                    if (measurement2.MeasurementType == "OTDR")
                                    {
                                        if (measurement2.Direction == MeasurementDirection.AB || measurement2.Direction == MeasurementDirection.BA)
                                        {
                                            if (measurement2.Direction == measurement1.Direction)
                                            {
                                                // The files must match, or, without a reference, the
                                                // first file must hold one measurement and the
                                                // second at most one.
                                                if (measurement1.TestFile.FileName == measurement2.TestFile.FileName || (!this.HasReference && !isSingleMeasurement && measurement2.TestFile.Measurements.Count <= 1))
                                                {
                                                    // Wavelengths must differ, and the pair must share a
                                                    // file or be matched by the matching service.
                                                    if (wavelength1 != wavelength2)
                                                    {
                                                        if (measurement1.TestFile.FileName == measurement2.TestFile.FileName 
                                                            || Common.UI.Controls.Services.MatchingUtility.GetMatchedStatus(measurement1, measurement2, ServiceRepository.MatchingDataService.MatchedMeasurements))
                                                        {
                                                            // The tolerance key is tried in read order, then
                                                            // reversed; for 1310 and 1550 first "1310-1550" then
                                                            // "1550-1310", and the comment follows the order
                                                            // found, such as "1310 nm - 1550 nm".
                                                            var wavelengthStr = wavelength1.ToString("F0") + "-" + wavelength2.ToString("F0");
                                                            var comment = wavelength1.ToString("F0") + " nm - " + wavelength2.ToString("F0") + " nm";
                                                            var isPresent = false;
                                                            if (this.otdrProperties.MacrobendTolerances.ContainsKey(wavelengthStr))
                                                            {
                                                                isPresent = true;
                                                            }
                                                            else
                                                            {
                                                                wavelengthStr = wavelength2.ToString("F0") + "-" + wavelength1.ToString("F0");
                                                                comment = wavelength2.ToString("F0") + " nm - " + wavelength1.ToString("F0") + " nm";
                                                                if (this.otdrProperties.MacrobendTolerances.ContainsKey(wavelengthStr))
                                                                {
                                                                    isPresent = true;
                                                                }
                                                            }

                                                            if (isPresent)
                                                            {
                                                                // The tolerance sets the detection threshold; both
                                                                // readers are cast to single pulse traces.
                                                                double tolerance = this.otdrProperties.MacrobendTolerances[wavelengthStr];
                                                                SinglePulseTrace tr1 = (SinglePulseTrace)measurement1.MeasurementReaderObject;
                                                                SinglePulseTrace tr2 = (SinglePulseTrace)measurement2.MeasurementReaderObject;

                                                                MacroBending bend = new MacroBending(tr1, tr2);
                                                                bend.Threshold = tolerance;
                                                                // Any analysis exception is ignored, leaving
                                                                // whatever MacroBendList then holds.
                                                                try
                                                                {
                                                                    bend.Analyse();
                                                                }
                                                                catch (Exception)
                                                                {
                                                                }

                                                                // For each event number the displayed rows of both
                                                                // measurements are found; only the first
                                                                // measurement's event object is compared with each
                                                                // macrobend's lower and upper wavelength events.
                                                                foreach (var eventRow in visitedList)
                                                                {
                                                                    var display1 = this.DtEvents.Rows.Find(new object[] { (int)eventRow["EventPosition"], (int)detailsRow["MeasurementID"], measurement1.Direction, true });
                                                                    var display2 = this.DtEvents.Rows.Find(new object[] { (int)eventRow["EventPosition"], (int)detailsRow2["MeasurementID"], measurement2.Direction, true });
                                                                    if (display1 != null || display2 != null)
                                                                    {
                                                                        foreach (MacroBendingEvent macEvent in bend.MacroBendList)
                                                                        {
                                                                            if (display1 != null)
                                                                            {
                                                                                Event eventDis = (Event)display1["Event_Object"];
                                                                                if (macEvent.EventLowerWavelength.Equals(eventDis) 
                                                                                    || macEvent.EventUpperWavelength.Equals(eventDis))
                                                                                {
                                                                                    // A matching macrobend flags the EventInfo so
                                                                                    // headers add a Macrobend sub column, adds a
                                                                                    // macrobend row, and appends a comment line to both
                                                                                    // event rows.
                                                                                    int eventNumber = (int)eventRow["EventPosition"] - 1;
                                                                                    EventInfo eInfo = this.eventInfos[this.eventInfos.Keys[eventNumber]];
                                                                                    eInfo.IsHaveMacrobend = true;
                                                                                    this.eventInfos[this.eventInfos.Keys[eventNumber]] = eInfo;

                                                                                    DataRow macrobendRow = this.MacroBendTable.NewRow();
                                                                                    macroid++;
                                                                                    macrobendRow["ID"] = macroid;
                                                                                    macrobendRow[Resources.Identifiers] = detailsRow2[Resources.Identifiers];
                                                                                    macrobendRow["FiberId"] = measurement2.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue;
                                                                                    macrobendRow["Position"] = eventRow[Resource.Position];
                                                                                    macrobendRow["WaveLength1"] = wavelength1;
                                                                                    if (display1 != null)
                                                                                    {
                                                                                        macrobendRow["Loss1"] = (double)display1[Resource.Loss];
                                                                                    }

                                                                                    macrobendRow["WaveLength2"] = wavelength2;
                                                                                    if (display2 != null)
                                                                                    {
                                                                                        macrobendRow["Loss2"] = (double)display2[Resource.Loss];
                                                                                    }

                                                                                    // Delta is the macrobend loss; the comment shows it
                                                                                    // with 3 decimals, such as "delta:0.250 dB".
                                                                                    macrobendRow["Delta"] = macEvent.Loss;

                                                                                    this.MacroBendTable.Rows.Add(macrobendRow);

                                                                                    if (display1 != null)
                                                                                    {
                                                                                        if (display1["Macrobend_Comment"].ToString() == string.Empty)
                                                                                        {
                                                                                            display1["Macrobend_Comment"] = comment + " delta:" + macEvent.Loss.ToString("F3") + " dB";
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            display1["Macrobend_Comment"] = display1["Macrobend_Comment"].ToString() + Environment.NewLine + comment + " delta:" + macEvent.Loss.ToString("F3") + " dB";
                                                                                        }
                                                                                    }

                                                                                    if (display2 != null)
                                                                                    {
                                                                                        if (display2["Macrobend_Comment"].ToString() == string.Empty)
                                                                                        {
                                                                                            display2["Macrobend_Comment"] = comment + " delta:" + macEvent.Loss.ToString("F3") + " dB";
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            display2["Macrobend_Comment"] = display2["Macrobend_Comment"].ToString() + Environment.NewLine + comment + " delta:" + macEvent.Loss.ToString("F3") + " dB";
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates Fixed Columns.
        /// </summary>
        /// <param name="measurementTable">
        /// The measurement Table.
        /// </param>
        private void CreateFixedColumns(DataTable measurementTable)
        {
            foreach (DataColumn column in measurementTable.Columns)
            {
                // Detail columns are added by caption and type in their order, which
                // FillEventData's copy by position relies on; SpanStartEnd and Order follow them.
                this.Columns.Add(column.Caption, column.DataType);
            }

            this.Columns.Add("SpanStartEnd");
            this.Columns.Add("Order", typeof(int));
        }

        /// <summary>
        /// Builds the measurement events table structure.
        /// </summary>
        /// <param name="eventTable">
        /// The event table.
        /// </param>
        private void BuildMeasurementEventsTableStructure(DataTable eventTable)
        {
            // Each table joins the private dataset.
            this.dataSet.Tables.Add(eventTable);
            var measurement = this.BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null);
            eventTable.Columns.Add(measurement);

            var eventPosition = this.BuildDataColumn("Event ID", typeof(int), 0, string.Empty, null);
            eventTable.Columns.Add(eventPosition);

            // Key order is EventPosition, MeasurementID, direction, isDisplay, matching the object
            // arrays passed to every Find on DtEvents; Event ID is not part of it.
            var eventTableKeys = new DataColumn[4];

            eventTableKeys[1] = measurement;
            eventTable.Columns.Add(this.BuildDataColumn("Event Type", typeof(OtdrEnums.EventTypeName), 0, string.Empty, null));
            eventTable.Columns.Add(this.BuildDataColumn(Resource.Position, typeof(double), 0, "km", null));
            eventTable.Columns.Add(this.BuildDataColumn(Resource.Loss, typeof(double), 0, "dB", null));
            eventTable.Columns.Add(this.BuildDataColumn(Resource.Reflectance, typeof(double), 0, "dB", null));
            eventTable.Columns.Add(this.BuildDataColumn(Resource.Span_Type, typeof(string), 0, string.Empty, null));
            eventTable.Columns.Add(this.BuildDataColumn(Resources.Comments, typeof(string), 0, string.Empty, null));
            eventTable.Columns.Add(this.BuildDataColumn(Resources.Status, typeof(EventStatus), 0, string.Empty, null));
            eventTable.Columns.Add(this.BuildDataColumn("Modify By User", typeof(bool), 0, string.Empty, null));
            eventTable.Columns.Add(this.BuildDataColumn("Macrobend_Comment", typeof(string), 0, string.Empty, null));

            var nEventNumber = this.BuildDataColumn("EventPosition", typeof(int), 0, string.Empty, null);
            eventTable.Columns.Add(nEventNumber);
            eventTableKeys[0] = nEventNumber;

            var measurementDirection = this.BuildDataColumn(Resource.EventTable_DirectionColumn, typeof(MeasurementDirection), 0, string.Empty, null);
            eventTable.Columns.Add(measurementDirection);
            eventTableKeys[2] = measurementDirection;

            eventTable.Columns.Add(this.BuildDataColumn("In Trace", typeof(bool), 0, string.Empty, null));
            eventTable.Columns.Add(this.BuildDataColumn("Event_Object", typeof(Event), 0, string.Empty, null));

            var display = this.BuildDataColumn("isDisplay", typeof(bool), 0, string.Empty, null);
            eventTable.Columns.Add(display);
            eventTableKeys[3] = display;

            eventTable.Columns.Add(this.BuildDataColumn("Is_Saturated", typeof(bool), 0, string.Empty, null));
            eventTable.Columns.Add(this.BuildDataColumn("Consider For Selected Same Type", typeof(bool), 0, string.Empty, null));

            // Adding a row whose key is already present throws, which is why the fill steps find
            // and remove an existing row first.
            eventTable.PrimaryKey = eventTableKeys;
        }

        /// <summary>
        /// Builds the measurement details table structure.
        /// </summary>
        private void BuildMeasurementDetailsTableStructure()
        {
            this.dataSet.Tables.Add(this.DtMeasurementDetails);
            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn("Measurement_Object", typeof(object), 0, string.Empty, null));

            // Key is measurement number and direction, allowing one row per direction of a
            // bidirectional measurement.
            var measurementDetailsKeys = new DataColumn[2];
            var measurement = this.BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null);
            this.DtMeasurementDetails.Columns.Add(measurement);
            measurementDetailsKeys[0] = measurement;

            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn(Resources.Identifiers, typeof(string), 0, string.Empty, null));
            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn(Resource.EventTable_Pass_FailColumn, typeof(string), 0, string.Empty, null)); //// For pass/fail result
            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn(Resource.WaveLength, typeof(double), 0, "nm", null));
            var directionColumn = this.BuildDataColumn(Resource.EventTable_DirectionColumn, typeof(MeasurementDirection), 0, string.Empty, null);
            this.DtMeasurementDetails.Columns.Add(directionColumn);
            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn("Fiber Code", typeof(FiberCode), 0, string.Empty, null));
            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn("Pulse", typeof(string), 0, string.Empty, null));
            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn("is Refrence", typeof(bool), 0, string.Empty, null));
            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn("OnlyB_A", typeof(bool), 0, string.Empty, null));
            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn("IsBidirectionalRow", typeof(bool), 0, string.Empty, null));
            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn("IsStatasticRow", typeof(bool), 0, string.Empty, null));
            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn("Span length", typeof(double), 0, string.Empty, null));
            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn("FiberId", typeof(string), 0, string.Empty, null));
            this.DtMeasurementDetails.Columns.Add(this.BuildDataColumn("isDisplay", typeof(bool), 0, string.Empty, null));
            measurementDetailsKeys[1] = directionColumn;

            this.DtMeasurementDetails.PrimaryKey = measurementDetailsKeys;
        }

        /// <summary>
        /// Builds the Measurement Sections Table Structure.
        /// </summary>
        /// <param name="sectionTable">The section table.</param>
        private void BuildMeasurementSectionsTableStructure(DataTable sectionTable)
        {
            this.dataSet.Tables.Add(sectionTable);
            var measurement = this.BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null);
            sectionTable.Columns.Add(measurement);

            var line = this.BuildDataColumn("Event ID", typeof(int), 0, string.Empty, null);
            sectionTable.Columns.Add(line);

            var section = this.BuildDataColumn("Section ID", typeof(int), 0, string.Empty, null);
            sectionTable.Columns.Add(section);

            // Key is MeasurementID, Event ID, direction and isDisplay, the order of the arrays
            // passed to Find on DtSections.
            var eventTableKeys = new DataColumn[4];
            eventTableKeys[0] = measurement;
            eventTableKeys[1] = line;

            sectionTable.Columns.Add(this.BuildDataColumn(Resource.Length, typeof(double), 0, "km", null));
            sectionTable.Columns.Add(this.BuildDataColumn(Resource.Loss, typeof(double), 0, "dB", null));
            sectionTable.Columns.Add(this.BuildDataColumn(Resource.Attenuation, typeof(double), 0, "dB/km", null));
            sectionTable.Columns.Add(this.BuildDataColumn(Resources.Comments, typeof(string), 0, string.Empty, null));
            sectionTable.Columns.Add(this.BuildDataColumn("Modify By User", typeof(bool), 0, string.Empty, null));

            var measurementDirection = this.BuildDataColumn(Resource.EventTable_DirectionColumn, typeof(MeasurementDirection), 0, string.Empty, null);
            sectionTable.Columns.Add(measurementDirection);
            eventTableKeys[2] = measurementDirection;

            sectionTable.Columns.Add(this.BuildDataColumn("In Trace", typeof(bool), 0, string.Empty, null));
            sectionTable.Columns.Add(this.BuildDataColumn("Event_Object", typeof(Event), 0, string.Empty, null));

            var display = this.BuildDataColumn("isDisplay", typeof(bool), 0, string.Empty, null);
            sectionTable.Columns.Add(display);
            eventTableKeys[3] = display;

            this.DtSections.PrimaryKey = eventTableKeys;
        }

        /// <summary>
        /// Builds the Measurement SubEvents Table Structure.
        /// </summary>
        private void BuildMeasurementSubEventsTableStructure()
        {
            // No primary key, so repeated sub events are all kept; the copy loops leave out the
            // source's last column.
            this.SubEventsTable.Columns.Add(this.BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null));
            this.SubEventsTable.Columns.Add(this.BuildDataColumn("Event ID", typeof(int), 0, string.Empty, null));
            this.SubEventsTable.Columns.Add(this.BuildDataColumn("Sub Event ID", typeof(int), 0, string.Empty, null));
            this.SubEventsTable.Columns.Add(this.BuildDataColumn(Resource.Loss, typeof(double), 0, string.Empty, null));
            this.SubEventsTable.Columns.Add(this.BuildDataColumn(Resource.Position, typeof(double), 0, string.Empty, null));
            this.SubEventsTable.Columns.Add(this.BuildDataColumn(Resource.Reflectance, typeof(double), 0, string.Empty, null));
            this.SubEventsTable.Columns.Add(this.BuildDataColumn("Type", typeof(OtdrEnums.EventTypeName), 0, string.Empty, null));
            this.SubEventsTable.Columns.Add(this.BuildDataColumn("Event_Object", typeof(SubEvent), 0, string.Empty, null));
            this.SubEventsTable.Columns.Add(this.BuildDataColumn(Resource.EventTable_DirectionColumn, typeof(MeasurementDirection), 0, string.Empty, null));
            this.SubEventsTable.Columns.Add(this.BuildDataColumn("isDisplay", typeof(bool), 0, string.Empty, null));
        }

        /// <summary>
        /// Builds the Macrobend table structure.
        /// </summary>
        private void BuildMacrobendTableStructure()
        {
            // Plain columns; CalculateMacrobend adds one row per matched macrobend, numbered from
            // 1.
            this.MacroBendTable.Columns.Add(new DataColumn("ID", typeof(int)));
            this.MacroBendTable.Columns.Add(new DataColumn(Resources.Identifiers, typeof(string)));
            this.MacroBendTable.Columns.Add(new DataColumn("FiberId", typeof(string)));
            this.MacroBendTable.Columns.Add(new DataColumn("Position", typeof(double)));
            this.MacroBendTable.Columns.Add(new DataColumn("WaveLength1", typeof(double)));
            this.MacroBendTable.Columns.Add(new DataColumn("Loss1", typeof(double)));
            this.MacroBendTable.Columns.Add(new DataColumn("WaveLength2", typeof(double)));
            this.MacroBendTable.Columns.Add(new DataColumn("Loss2", typeof(double)));
            this.MacroBendTable.Columns.Add(new DataColumn("Delta", typeof(double)));
        }

        /// <summary>
        /// Build data column
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="dataType">The data type.</param>
        /// <param name="significantDigit">The significant digit.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="thresholdItems">The threshold item.</param>
        /// <returns>The result data column.</returns>
        private ResultDataColumn BuildDataColumn(string caption, Type dataType, ushort significantDigit, string unit, ThresholdItemCollection thresholdItems)
            => new ResultDataColumn(caption, dataType, significantDigit, unit, thresholdItems);

        #endregion

        /// <summary>
        /// Gets the reference event id of an event.
        /// </summary>
        /// <param name="eventId">The event id.</param>
        /// <returns>The reference event id, or -1 when there is none.</returns>
        public int GetReferenceEventId(int eventId)
        {
            // Reads the rank set in CreateColumnHeaders; numbers outside the reference span and
            // unknown numbers give -1.
            int referenceEventId = -1;
            if (this.refEventPositions.TryGetValue(eventId, out int position))
            {
                referenceEventId = position;
            }

            return referenceEventId;
        }

        /// <summary>
        /// Method to Update the Table.
        /// </summary>
        public void UpdateTable()
        {
            // Every row whose measurement has the same file name and id as a selected measurement
            // gets that object, and so does the matching detail row.
            foreach (var iMeasurement in OtdrBaseFileProcessing.SelectedMeasurements)
            {
                foreach (DataRow row in this.Rows)
                {
                    if (row["Measurement_Object"] != DBNull.Value)
                    {
                        var iMeasure = (IMeasurement)row["Measurement_Object"];

                        if (iMeasure.TestFile.FileName == iMeasurement.TestFile.FileName
                            && (int)iMeasure.MeasurementWindowInfo.MeasurementId.Value == (int)iMeasurement.MeasurementWindowInfo.MeasurementId.Value)
                        {
                            // The detail row is found by number and direction.
                            var findRow = this.DtMeasurementDetails.Select("MeasurementID=" + row["MeasurementID"] + " and [" + Resource.EventTable_DirectionColumn + "] =" + row[Resource.EventTable_DirectionColumn]);

                            if (findRow.Length > 0)
                            {
                                findRow[0]["Measurement_Object"] = iMeasurement;
                            }

                            // OTDR rows take the status; other rows take the overall status when
                            // Bidir, the per-trace status when A to B or B to A, and otherwise
                            // keep their value.
                            if (iMeasurement.MeasurementType == "OTDR")
                            {
                                row["Measurement_Object"] = iMeasurement;
                               
                                row[Resource.EventTable_Pass_FailColumn] = iMeasurement.Status; // For pass/fail result
                            }
                            else
                            {
                                row["Measurement_Object"] = iMeasurement;
         
                                var status =
                                    MeasurementStatus.GetCumulativeStatus(
                                        MeasurementStatus.GetCumulativeStatus(
                                            iMeasurement.MeasurementData[Resource.Summary].GroupsList[
                                                    Resource.Results]
                                                .Fields["Span length"].Verdict,
                                            iMeasurement.MeasurementData[Resource.Summary].GroupsList[
                                                    Resource.Results].Fields["Span loss"]
                                                .Verdict),
                                        iMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].Verdict);
                                row[Resource.EventTable_Pass_FailColumn] = (MeasurementDirection)row[Resource.EventTable_DirectionColumn] == MeasurementDirection.Bidir ? iMeasurement.Status : (MeasurementDirection)row[Resource.EventTable_DirectionColumn] == MeasurementDirection.AB ? MeasurementStatus.GetTraceStatus(iMeasurement, MeasurementDirection.AB) : (MeasurementDirection)row[Resource.EventTable_DirectionColumn] == MeasurementDirection.BA ? MeasurementStatus.GetTraceStatus(iMeasurement, MeasurementDirection.BA) : (object)row[Resource.EventTable_Pass_FailColumn]; // For pass/fail result
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event types for which FillEventData writes a reflectance value: PossibleEcho, Unknown,
        /// Splitter, Echo and ReflectiveFault.
        /// </summary>
        private bool IsCorrectCurrentEventType(OtdrEnums.EventTypeName currentEventType)
        {
            return currentEventType == OtdrEnums.EventTypeName.PossibleEcho ||
                   currentEventType == OtdrEnums.EventTypeName.Unknown ||
                   currentEventType == OtdrEnums.EventTypeName.Splitter ||
                   currentEventType == OtdrEnums.EventTypeName.Echo ||
                   currentEventType == OtdrEnums.EventTypeName.ReflectiveFault;
        }

        /// <summary>
        /// Same list without Splitter, tested on the shared EventInfo's type.
        /// </summary>
        private bool IsCorrectEventInfo(EventInfo eInfo)
        {
            return eInfo.EventType == OtdrEnums.EventTypeName.PossibleEcho ||
                   eInfo.EventType == OtdrEnums.EventTypeName.Unknown ||
                   eInfo.EventType == OtdrEnums.EventTypeName.Echo ||
                   eInfo.EventType == OtdrEnums.EventTypeName.ReflectiveFault;
        }
    }
}
