/*
 * Fills a report dataset's OTDR single-trace event and section tables, and the summary rows fed
 * from them, for one OTDR or BDR measurement per call, reading the shared event and section tables
 * held by ReportDataBaseBuilder. BuildOtdrEventSectionTableInformation first writes one row per
 * event with numbering, rounded loss and reflectance, verdict statuses and a per-trace threshold
 * string. It then writes one row per section, merging attenuation status into that string, and
 * finally adds running cumulative losses. Static fields carry the span flags, the shared tables
 * and the next free trace id between calls and helpers. BuildOtdrSingleTraceTable adds a
 * measurement's identification row and MatchID.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.Otdr;
    using Ralsanex.FastReporter.Otdr.Properties;
    using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
    using static Ralsanex.FastReporter.OtdrPlug.OtdrEnums;

    /// <summary>The otdr event trace table.</summary>
    internal class FillOtdrEventSectionTable
    {
        /// <summary>The offset added to the measurement IDs.</summary>
        private const int MeasurementIdOffset = 10000;

        /// <summary>The status value for a not supported verdict.</summary>
        private const int NotSupportedStatus = 2;

        /// <summary>The status value for an unknown verdict.</summary>
        private const int UnknownStatus = 3;

        /// <summary>The status value for a value rounded to zero.</summary>
        private const int ZeroValueStatus = 9;

        /// <summary>The fail status value.</summary>
        private const int FailStatus = 0;

        /// <summary>The warning status value.</summary>
        private const int WarningStatus = 1;

        /// <summary>The pass status value.</summary>
        private const int PassStatus = 2;

        /// <summary>The direction value of the average trace.</summary>
        private const int AverageDirection = 2;

        /// <summary>OtdrEventTable Id.</summary>
        public static int OtdrIdGlobal = 10000;

        /// <summary>
        ///     BidirOtdrId Id.
        /// </summary>
        public static int BidirIdGlobal = 10000;

        /// <summary>
        ///     The static highest event position.
        /// </summary>
        public static int HighestEventPosition;

        /// <summary>
        ///     The otdr events table data.
        /// </summary>
        public static DataTable EventsTable;

        /// <summary>
        ///     The otdr sections table data.
        /// </summary>
        public static DataTable SectionsTable;

        /// <summary>
        ///     The is span start event.
        /// </summary>
        public static bool IsSpanStartEvent;

        /// <summary>
        ///     The is span end event.
        /// </summary>
        public static bool IsSpanEndEvent;

        /// <summary>
        ///     To know if the span start event is added or end event. Note that only one of them can be selected as the event
        ///     number column
        /// </summary>
        private static int spanEndEventNumber;

        /// <summary>
        ///     The span start event number.
        /// </summary>
        private static int spanStartEventNumber;

        /// <summary>
        ///     The static average loss value.
        /// </summary>
        private static double staticAverageLoss;

        /// <summary>
        ///     The static minimum loss value.
        /// </summary>
        private static double staticMinLoss;

        /// <summary>
        ///     The static maximum loss value.
        /// </summary>
        private static double staticMaxLoss;

        /// <summary>
        /// Holds "*" while the current event is flagged as added or changed and visual clues are
        /// on. SetEventModificationRelatedFlags sets it for each event, and BuildThresholdStatus
        /// and CalculateLossStatusForRelianceReport read it afterwards, so it must be refreshed for
        /// a row before those two run.
        /// </summary>
        private string showStar = string.Empty;

        /// <summary>Otdr properties.</summary>
        private OtdrProperties otdrProperties;

        /// <summary>
        ///     The cumulative value.
        /// </summary>
        private double cumulativeValue;

        /// <summary>
        ///     The field comparer to compare the fields.
        /// </summary>
        private readonly FieldComparer fieldComparer = new FieldComparer();

        /// <summary>
        ///     The FillMatchInfo to calculate the match Information.
        /// </summary>
        private readonly FillMatchInfo fillMatchInfo = new FillMatchInfo();

        /// <summary>
        ///     The bidirectional Id of the reliance report.
        /// </summary>
        public static int BidirIdForRelianceReport { get; set; } = 1;

        /// <summary>
        ///     The event trace table.
        /// </summary>
        /// <param name="ds">DataSet.</param>
        /// <param name="measurement"><c>IMeasurement</c>.</param>
        /// <param name="otdrId">Otdr Id.</param>
        /// <param name="eventTableName">Otdr event table name.</param>
        /// <param name="sectionTableName">Otdr section table name.</param>
        /// <param name="measurementId">Measurement ID of the measurement.</param>
        /// <param name="tableList">List of all tables that need to be built.</param>
        /// <param name="mainEventTable">Merges events of all bidirectional measurements.</param>
        public void BuildOtdrEventSectionTableInformation(DataSet ds, IMeasurement measurement, int otdrId, string eventTableName, string sectionTableName, int measurementId, List<string> tableList, EventTable mainEventTable)
        {
            // Handed to the loss, reflectance and attenuation helpers, which each pick their own
            // threshold column from the measurement's result tables. The null here is only the
            // starting value of that parameter.
            ResultDataColumn resultDataColumn = null;
            // The running total behind the Cumulative column belongs to one call.
            // CalculateCumulative adds event and section losses to it in row order, so starting
            // from zero keeps one measurement's totals from carrying into the next.
            this.cumulativeValue = 0;
            // Counts the event rows written so far. It drives the grouping of rows into traces
            // (the whole row count for AB/BA, each third of it for Bidir) and gives the index used
            // to find the previous row of the same trace.
            var loopCounter = 0;
            var counter = 0;
            // traceId is the numeric part of the OTDRID written to each row ("OTDR" or "BDR"
            // plus this number). It moves up by one each time a full trace has been written.
            var traceId = otdrId;
            int flag = 0;
            var direction = string.Empty;
            // Numbers the events inside the span window starting from 1. For Bidir it restarts at
            // 1 after each third of the rows. Its final value is passed to CalculateCumulative as
            // the limit for section totals.
            var eventCount = 1;
            // The span flags are static because the static status helpers read them. They are
            // cleared here so that a previous measurement's span end cannot suppress statuses in
            // this one.
            IsSpanStartEvent = false;
            IsSpanEndEvent = false;
            // traceThresholdStatus collects the threshold status string for the current trace: one
            // five-character token per event position, joined by '_'.
            var traceThresholdStatus = string.Empty;

            // spanStartEventNumber is the position CheckIfSpanStart last recorded. The OTDR cable
            // report numbering below subtracts it, so it has to start at zero for each
            // measurement.
            spanStartEventNumber = 0;
            spanEndEventNumber = 0;

            staticAverageLoss = 0;
            staticMinLoss = double.NaN;
            staticMaxLoss = double.NaN;


            // The properties instance is created once per object and then reused. It supplies the
            // loss, reflectance, distance and attenuation precisions and the default span include
            // values.
            if (this.otdrProperties == null)
            {
                this.otdrProperties = OtdrProperties.CreateInstance();
            }

            // Both tables are refreshed from ReportDataBaseBuilder on every call. This lets the
            // static helpers (FillSpanInfoToOtdrGeneralInfoTable, FillStasticalRowOtdrEventTable)
            // query the same data as this method.
            EventsTable = ReportDataBaseBuilder.EventsTable;
            SectionsTable = ReportDataBaseBuilder.SectionsTable;

            // drArray stays null when the measurement type is neither BDR nor OTDR, or when an
            // OTDR direction falls outside the switch. In that case the whole event part is
            // skipped, and only the section and cumulative steps run.
            DataRow[] drArray = null;

            // For BDR, all three directions of the measurement are taken together and sorted by
            // the direction column, so the rows come as consecutive groups for directions 0, 1 and
            // 2. The loop below relies on that order when it splits the rows into thirds.
            if (measurement.MeasurementType == "BDR")
            {
                // The measurement id arrives with MeasurementIdOffset added, but the event table
                // stores it without the offset, hence the subtraction in every filter. When the
                // report lists neither CableReportFiberIDList nor OtdrEventTable, the id is
                // replaced by the one found in mainEventTable.
                measurementId = GetMeasurementIdIfNotCableReport(measurement, measurementId, tableList, mainEventTable);
                drArray = EventsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) + "'", Resource.EventTable_DirectionColumn);
            }

            // Getting the event table events.
            else if (measurement.MeasurementType == "OTDR")
            {
                measurementId = GetMeasurementIdIfNotCableReport(measurement, measurementId, tableList, mainEventTable);

                // For OTDR only one direction is kept: 0 for AB, 1 for BA, and 2 for AB_BA and
                // Bidir. Only the AB query passes a sort, ordering by EventPosition; the others
                // keep the table's row order.
                switch (measurement.Direction)
                {
                    case MeasurementDirection.AB:
                        drArray = EventsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) + "' and [" +
                                                     Resource.EventTable_DirectionColumn + "]= '" + 0 + "'", "EventPosition");
                        break;
                    case MeasurementDirection.BA:
                        drArray = EventsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) + "' and [" +
                                                     Resource.EventTable_DirectionColumn + "]= '" + 1 + "'");
                        break;
                    case MeasurementDirection.AB_BA:
                    case MeasurementDirection.Bidir:
                        drArray = EventsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) + "' and [" +
                                                     Resource.EventTable_DirectionColumn + "]= '" + 2 + "'");
                        break;
                }
            }

            // Remembers the last Event ID seen for BDR rows. A smaller Event ID marks the start of
            // the next direction group.
            var eventLoopCounter = 1;
            if (drArray != null)
            {
                // An empty selection skips the row loop, but the else branch still advances the
                // trace id and both globals.
                if (drArray.Length != 0)
                {
                    // The offset is fixed by the first BDR row at or after MinSpanStart, so that
                    // row gets cable report number 1 and later rows count on from it. It is not
                    // reset between the direction groups.
                    var eventPositionOffset = 0;
                    var eventPositionForBidirectional = false;

                    foreach (var dataRow in drArray)
                    {
                        // Each event becomes one OtdrSingleTraceEvent row. The row is filled field
                        // by field and added to the table only after its threshold status is
                        // worked out, so the threshold lookups below see only the earlier rows of
                        // the trace.
                        var row = ds.Tables["OtdrSingleTraceEvent"].NewRow();

                        // OTDRID is the measurement type followed by traceId, e.g. "BDR10001". The
                        // threshold code later selects rows with measurement.MeasurementType +
                        // traceId, which yields the same string.
                        if (measurement.MeasurementType == "BDR")
                        {
                            row["OTDRID"] = "BDR" + traceId;
                        }
                        else if (measurement.MeasurementType == "OTDR")
                        {
                            row["OTDRID"] = "OTDR" + traceId;
                        }

                        // SortedID holds the bare trace number without the text prefix that OTDRID
                        // carries.
                        row["SortedID"] = traceId;
                        row["EventID"] = dataRow["Event ID"].ToString();

                        // Physical events with sub-events get the merged event name. Plain
                        // physical events, and rows holding some other object, are named from the
                        // Event Type column alone. The resulting Type text is compared later
                        // against literals such as "Coupler", "Non-Reflective" and "Reflective".
                        if (dataRow["Event_Object"] is Ralsanex.Otdr.PhysicalEvent)
                        {
                            if (((Ralsanex.Otdr.PhysicalEvent)(dataRow["Event_Object"])).SubEvents.Count > 0)
                            {
                                row["Type"] = OtdrBaseFileProcessing.GetMultilingualMergedEventName(dataRow, false);
                            }
                            else
                            {
                                row["Type"] = ReportDataBaseBuilder.GetEventNameString((EventTypeName)dataRow["Event Type"]);
                            }
                        }
                        else
                        {
                            row["Type"] = ReportDataBaseBuilder.GetEventNameString((EventTypeName)dataRow["Event Type"]);
                        }

                        // Get the span start event.
                        IsSpanStartEvent = this.CheckIfSpanStart(measurement, dataRow);

                        // For BDR the span start flag is true for every row, so only the span end
                        // flag matters. It is cleared whenever Event ID drops below the previous
                        // one, which is where the sorted rows move into the next direction group.
                        if (measurement.MeasurementType == "BDR")
                        {
                            if (Convert.ToInt32(dataRow["Event ID"]) < eventLoopCounter)
                            {
                                IsSpanEndEvent = false;
                            }

                            eventLoopCounter = Convert.ToInt32(dataRow["Event ID"]);
                        }

                        // CableReportEventNumber maps the event onto the cable report numbering.
                        // With a reference table, it comes from GetReferenceEventId for positions
                        // up to MaxSpanEnd. Otherwise, positions before MinSpanStart and OTDR
                        // positions after MaxSpanEnd get 0.
                        if (ReportDataBaseBuilder.EntireEventTable.HasReference)
                        {
                            if ((int)dataRow["EventPosition"] <= ReportDataBaseBuilder.EntireEventTable.MaxSpanEnd)
                            {
                                row["CableReportEventNumber"] = ReportDataBaseBuilder.EntireEventTable.GetReferenceEventId((int)dataRow["EventPosition"]);
                            }
                            else
                            {
                                row["CableReportEventNumber"] = 0;
                            }
                        }
                        else
                        {
                            if ((int)dataRow["EventPosition"] >= ReportDataBaseBuilder.EntireEventTable.MinSpanStart)
                            {
                                if (measurement.MeasurementType == "OTDR")
                                {
                                    if ((int)dataRow["EventPosition"] <= ReportDataBaseBuilder.EntireEventTable.MaxSpanEnd)
                                    {
                                        // Renumbers from the span start. With span start at
                                        // position 3, an event at position 5 gets 5 + 1 - 3 = 3,
                                        // and the span start itself gets 1. Events before the
                                        // recorded span start keep their raw position.
                                        if ((int)dataRow["EventPosition"] >= spanStartEventNumber)
                                        {
                                            row["CableReportEventNumber"] = (int)dataRow["EventPosition"] + 1 - spanStartEventNumber;
                                        }
                                        else
                                        {
                                            row["CableReportEventNumber"] = (int)dataRow["EventPosition"];
                                        }
                                    }
                                    else
                                    {
                                        row["CableReportEventNumber"] = 0;
                                    }
                                }
                                else if (measurement.MeasurementType == "BDR")
                                {
                                    // Example: if the first qualifying BDR row is at position 4,
                                    // the offset becomes 3, and positions 4, 5 and 6 are numbered
                                    // 1, 2 and 3.
                                    if (!eventPositionForBidirectional)
                                    {
                                        eventPositionOffset = (int)dataRow["EventPosition"] - 1;
                                        eventPositionForBidirectional = true;
                                    }

                                    row["CableReportEventNumber"] = (int)dataRow["EventPosition"] - eventPositionOffset;
                                }
                            }
                            else
                            {
                                row["CableReportEventNumber"] = 0;
                            }
                        }

                        // Only events inside the span window get a running EventNumber. The span
                        // end row itself is still numbered, because IsSpanEndEvent is set only
                        // after that row is processed; every later row gets 0. A 0 sends the row
                        // to the placeholder branch of the threshold status and keeps it out of
                        // the cumulative totals.
                        if (IsSpanStartEvent && !IsSpanEndEvent)
                        {
                            row["EventNumber"] = eventCount;
                            eventCount++;
                        }
                        else
                        {
                            row["EventNumber"] = 0;
                        }

                        // IndexID and CableReportEventTitleNumber both hold the raw EventPosition.
                        // IndexID drives the gap arithmetic of the threshold string, and the title
                        // number selects numbered columns such as Location{n} and EventABLoss{n}
                        // in the summary tables.
                        row["IndexID"] = dataRow["EventPosition"];
                        row["CableReportEventTitleNumber"] = dataRow["EventPosition"];

                        // HighestEventPosition is static and only ever grows here, so it holds the
                        // largest position seen across all calls.
                        if (HighestEventPosition < Convert.ToInt32(row["CableReportEventTitleNumber"]))
                        {
                            HighestEventPosition = Convert.ToInt32(row["CableReportEventTitleNumber"]);
                        }

                        // Getting the star for event modification.
                        bool visualClue = ServiceRepository.ApplicationSetting.ShowVisualClue;
                        string traceEventTableName = string.Empty;
                        // Passed by reference to the event count and threshold helpers, which
                        // store a remainder in it. It starts at 0 for every row.
                        var directionRemainder = 0;

                        // 174's event table gives the average rows MeasurementDirection.Bidir, which this class numbers AverageDirection.
                        direction = Equals(dataRow[Resource.EventTable_DirectionColumn], (int)MeasurementDirection.Bidir) ? AverageDirection.ToString() : dataRow[Resource.EventTable_DirectionColumn].ToString();

                        // The per-direction table name is needed only for Bidir measurements,
                        // whose result data keeps separate event tables for each direction and for
                        // the average. For AB and BA the caller's eventTableName is used instead,
                        // and this name stays empty.
                        if (measurement.Direction == MeasurementDirection.Bidir)
                        {
                            switch (direction)
                            {
                                case "0":
                                    traceEventTableName = "Trace A To B Measurement Events Table";
                                    break;
                                case "1":
                                    traceEventTableName = "Trace B To A Measurement Events Table";
                                    break;
                                case "2":
                                    traceEventTableName = "Bidirectional Measurement Events Table";
                                    break;
                            }
                        }

                        // Location and Comment are copied as text. The cumulative step later
                        // parses Location back into a number to compare it with the span start and
                        // end positions.
                        row["Location"] = dataRow[Resource.Position].ToString();
                        row["Comment"] = dataRow[ServiceRepository.ResourceManager.GetString("Comments")].ToString();

                        // Filling LocationTable.
                        if (tableList.Contains("LocationTable"))
                        {
                            // Only title numbers up to 20 are written to LocationTable. For AB/BA
                            // it takes the direction 0 rows, or the direction 1 rows when only the
                            // BA trace is selected. For Bidir it takes the average rows.
                            if (Convert.ToInt32(row["CableReportEventTitleNumber"]) <= 20)
                            {
                                if (measurement.Direction == MeasurementDirection.AB ||
                                    measurement.Direction == MeasurementDirection.BA)
                                {
                                    if (direction == "0" || (direction == "1" && ReportDataBaseBuilder.EntireEventTable.IsOnlyBaTraceSelected))
                                    {
                                        FillLocationTable(ds, row);
                                    }
                                }
                                else if (measurement.Direction == MeasurementDirection.Bidir)
                                {
                                    if (direction == "2")
                                    {
                                        FillLocationTable(ds, row);
                                    }
                                }
                            }
                        }

                        // The precisions are stored on every row next to the values. Loss and
                        // reflectance are rounded to these same precisions before their statuses
                        // are taken.
                        row["LossPrecision"] = this.otdrProperties.LossPrecisionValue;
                        row["ReflectionPrecision"] = this.otdrProperties.ReflectancePrecisionValue;
                        row["PositionPrecision"] = this.otdrProperties.DistanceAndLengthPrecisionValue;

                        // For a coupler, the fill helpers and SetStatusAsPerSpanStartEndSelection
                        // force both the loss and reflectance status to UnknownStatus (3),
                        // overriding any verdict.
                        bool isCoupler = row["Type"] != null && row["Type"].ToString() == "Coupler";

                        // Loss status is computed first, then SetStatusAsPerSpanStartEndSelection
                        // may overwrite it with NotSupportedStatus for an excluded span start or
                        // end. The same pair of calls follows for reflectance. Reversing either
                        // pair would let the verdict overwrite the exclusion.
                        this.FillEventLossAndLossStatus(measurement, eventTableName, resultDataColumn, direction, dataRow, row, traceEventTableName, isCoupler);
                        SetStatusAsPerSpanStartEndSelection(measurement, dataRow, row, "LossStatus", drArray.Length, isCoupler);

                        // These update counters held by ReportDataBaseBuilder once per event row,
                        // so calling this method twice for the same measurement counts its events
                        // twice.
                        CalculateNonReflectiveEventCount(measurement, direction, dataRow);
                        CalculateEventCount(measurement, loopCounter, drArray, ref directionRemainder);
                        // Must run before the OtdrEventTable fill and the threshold status calls,
                        // because it sets showStar and the EventModified and IsEventAdded columns
                        // that they read.
                        SetEventModificationRelatedFlags(dataRow, row, visualClue, measurement.MeasurementType);
                        this.FillEventRefletanceAndStatus(measurement, eventTableName, resultDataColumn, counter, dataRow, row, traceEventTableName, isCoupler);
                        SetStatusAsPerSpanStartEndSelection(measurement, dataRow, row, "ReflStatus", drArray.Length, isCoupler);

                        // Only a holder: FillOtdrEventTable selects the Reliance row into its own
                        // parameter when it needs it.
                        DataRow[] drReliance = null;
                        // Writes this event's loss and a combined status into the matching
                        // OtdrEventTable summary row. It runs before the span end check below, so
                        // the span end event itself is still written.
                        FillOtdrEventTable(ds, measurement, otdrId, measurementId, direction, dataRow, row, drReliance);

                        // Getting the span end event.
                        if (measurement.MeasurementType == "OTDR")
                        {
                            // Bit 128 of the event status is treated as the span end mark, the
                            // same test FillSpanInfoToOtdrGeneralInfoTable uses. From the next row
                            // on, events fall outside the span window.
                            if (dataRow["Event_Object"] is Ralsanex.Otdr.PhysicalEvent physicalEvent)
                            {
                                if ((((int)physicalEvent.Status) & 128) == 128)
                                {
                                    IsSpanEndEvent = true;
                                    spanEndEventNumber = (int)dataRow["EventPosition"];
                                }
                            }
                        }

                        // Checking for event number and for threshold status.
                        if (Convert.ToInt32(row["EventNumber"]) != 0 && measurement.MeasurementThresholds != null)
                        {
                            // A numbered event on a measurement with thresholds appends its own
                            // token through CalculateThresholdStatus, which first adds
                            // placeholders for any skipped positions. Other rows go to the
                            // placeholder branch: while the string is empty it pads up to this
                            // position without a token of its own; once it has content it pads the
                            // gap and then appends the row's token.
                            this.CalculateThresholdStatus(ds, measurement, loopCounter, traceId, ref traceThresholdStatus, drArray, row, ref directionRemainder);
                        }
                        else
                        {
                            if (traceThresholdStatus == string.Empty)
                            {
                                // First unnumbered row of a trace. There are no earlier rows to
                                // compare with, so the placeholders cover positions 1 up to and
                                // including this one, and no token of its own is added.
                                traceThresholdStatus = this.CalculateEventPositionDifferenceAndThresholdStatus(measurement, loopCounter, ref traceThresholdStatus, drArray, row, null);
                            }
                            else
                            {
                                // The rows already added for this trace, in insertion order. The
                                // position helper indexes into them to find the previous event's
                                // IndexID.
                                var drThresholdStatus = ds.Tables["OtdrSingleTraceEvent"].Select("OTDRID='" + measurement.MeasurementType + traceId + "'");

                                if (drThresholdStatus.Length != 0)
                                {
                                    traceThresholdStatus = this.CalculateEventPositionDifferenceAndThresholdStatus(measurement, loopCounter, ref traceThresholdStatus, drArray, row, drThresholdStatus);
                                    // Appends this row's own token after the placeholders. The
                                    // padded string is assigned first because the helper also
                                    // returns the string it extended by reference.
                                    traceThresholdStatus = BuildThresholdStatus(traceThresholdStatus, row);
                                }
                            }
                        }

                        // The row is added only now, so none of the Select calls above could find
                        // the row itself.
                        ds.Tables["OtdrSingleTraceEvent"].Rows.Add(row);
                        if (measurement.Direction == MeasurementDirection.AB ||
                            measurement.Direction == MeasurementDirection.BA)
                        {
                            counter++;
                        }
                        else if (measurement.Direction == MeasurementDirection.Bidir)
                        {
                            if (measurement.MeasurementResultData[eventTableName].Rows.Count <= loopCounter && counter > 0 && flag == 1)
                            {
                                counter--;
                                flag = 1;
                                if (counter == 0)
                                {
                                    flag = 2;
                                }
                            }
                            else
                            {
                                if (counter != (drArray.Length / 3))
                                {
                                    counter++;
                                }
                                else
                                {
                                    if (counter == (drArray.Length / 3))
                                    {
                                        flag = 1;
                                    }
                                }
                            }
                        }

                        // Advanced after the row is added, so the checks below fire exactly when
                        // the last row of a trace group has been written.
                        loopCounter++;
                        var eventRemainder = 0;

                        // Check for the quotient 0 and remainder. and For the thresholf status for both the TRACE measurement OTDR and BDR
                        if (measurement.Direction == MeasurementDirection.BA ||
                            measurement.Direction == MeasurementDirection.AB)
                        {
                            // AB/BA: with drArray.Length rows, the remainder is 0 only after the
                            // final row, e.g. after row 7 of 7. The finished threshold string is
                            // then copied into every row of that trace, traceId moves on, and both
                            // globals record the next free id for the caller.
                            Math.DivRem(loopCounter, drArray.Length, out eventRemainder);
                            if (eventRemainder == 0)
                            {
                                // The threshold status of one trace A to B for the event events table.
                                FillThresholdStatus(ds, traceId, traceThresholdStatus, "OTDR");
                                traceId++;
                                OtdrIdGlobal = traceId;
                                BidirIdGlobal = traceId;
                            }
                        }
                        else if (measurement.Direction == MeasurementDirection.Bidir)
                        {
                            // Bidir: the rows form three groups of Length / 3. With 12 rows, the
                            // string is written after rows 4, 8 and 12 into traces otdrId, otdrId
                            // + 1 and otdrId + 2. The string and the event numbering then restart
                            // for the next group, and traceId ends at otdrId + 3.
                            Math.DivRem(loopCounter, drArray.Length / 3, out eventRemainder);
                            if (eventRemainder == 0)
                            {
                                // The threshold status of the bidirectional for the event events table.
                                FillThresholdStatus(ds, traceId, traceThresholdStatus, "BDR");
                                // After the last group the string is kept rather than cleared. The
                                // section step resets it before reuse.
                                if (loopCounter != drArray.Length)
                                {
                                    traceThresholdStatus = string.Empty;
                                }
                                traceId++;
                                BidirIdGlobal = traceId;
                                OtdrIdGlobal = traceId;
                                eventCount = 1;
                            }
                        }
                    }
                }
                else
                {
                    // No events: one trace id is still consumed, and both branches set the two
                    // globals to the same value.
                    traceId++;
                    if (measurement.MeasurementType == "BDR")
                    {
                        BidirIdGlobal = traceId;
                        OtdrIdGlobal = traceId;
                    }
                    else if (measurement.MeasurementType == "OTDR")
                    {
                        BidirIdGlobal = traceId;
                        OtdrIdGlobal = traceId;
                    }
                }

                // FillCableReportInfo.HighestEventCount keeps the largest per-trace event count
                // across calls: the whole selection for AB/BA and one third of it for Bidir. The
                // AB test reads the test file's direction, while the BA and Bidir tests read the
                // measurement's direction.
                if ((measurement.TestFile.Direction == MeasurementDirection.AB) ||
                    (measurement.Direction == MeasurementDirection.BA))
                {
                    if (FillCableReportInfo.HighestEventCount < drArray.Length)
                    {
                        FillCableReportInfo.HighestEventCount = drArray.Length;
                    }
                }
                else if (measurement.Direction == MeasurementDirection.Bidir &&
                         FillCableReportInfo.HighestEventCount < drArray.Length / 3)
                {
                    FillCableReportInfo.HighestEventCount = drArray.Length / 3;
                }
            }

            // Filled after all event rows of this measurement exist. The statistics aggregate over
            // every measurement in EventsTable at each position, not only this one.
            if (tableList.Contains("OtdrEventTable"))
            {
                this.FillStasticalRowOtdrEventTable(ds, measurement);
            }

            // Passes the direction of the last event row processed. When there were no rows, the
            // direction is empty and the AB/BA branch writes nothing.
            if (tableList.Contains("OTDR20EventGeneralInformation"))
            {
                FillSpanInfoToOtdrGeneralInfoTable(ds, measurement, otdrId, direction);
            }

            // Filling SectionEvents.
            counter = 0;
            // The section pass reuses the counters and restarts traceId at otdrId, so each section
            // row gets the OTDRID of the event trace it belongs to.
            loopCounter = 0;
            flag = 0;
            traceId = otdrId;
            var sectionRemainder = 0;
            // j is the Event ID being matched, starting at 1. k is the BDR direction index (0, 1
            // or 2) that chooses the section row and the per-direction result table.
            int j = 1;
            int k = 0;
            // Numbers all section rows of this call consecutively from 1, across traces.
            var sectionEventId = 1;
            IsSpanStartEvent = false;
            IsSpanEndEvent = false;
            // The span flags and threshold string are cleared because the event pass left them at
            // their end-of-trace values.
            traceThresholdStatus = string.Empty;

            // Adding and then subtracting the selected count leaves measurementId -
            // MeasurementIdOffset, so both branches select the same MeasurementID. The comparison
            // only decides which expression is evaluated.
            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count + MeasurementIdOffset < measurementId)
            {
                drArray = SectionsTable.Select("MeasurementID= '" + ((measurementId + ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count) - ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count - MeasurementIdOffset) + "'");
            }
            else
            {
                drArray = SectionsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) + "'");
            }

            // Sections are built only when the report asks for that table and the measurement has
            // section rows.
            if (tableList.Contains("OtdrSingleTraceSectionEvent") && drArray.Length != 0)
            {
                foreach (var dataRow in drArray)
                {
                    // The inner loops can add several rows per outer row (for BDR, one per
                    // direction), so loopCounter can reach the section count before the outer loop
                    // ends. This guard then stops further rows.
                    if (loopCounter < drArray.Length)
                    {
                        DataRow[] drTemp = null;

                        // Select a particular event from EventTable.
                        if (measurement.MeasurementType == "BDR")
                        {
                            // BDR: there is no direction filter, so up to three events (one per
                            // direction) share Event ID j, and each gets its own section row.
                            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count + MeasurementIdOffset < measurementId)
                            {
                                drTemp = EventsTable.Select("MeasurementID= '" +
                                                            ((measurementId + ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count) -
                                                             ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count - MeasurementIdOffset) +
                                                            "' and [Event ID]= '" + j + "'");
                            }
                            else
                            {
                                drTemp = EventsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) + "' and [Event ID]= '" + j + "'");
                            }
                        }
                        else if (measurement.MeasurementType == "OTDR")
                        {
                            // OTDR: the direction filter matches the one in the event pass, so an
                            // Event ID normally selects one event.
                            switch (measurement.Direction)
                            {
                                case MeasurementDirection.AB:
                                    drTemp = EventsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) + "' and [Event ID]= '" + j + "'and [" + Resource.EventTable_DirectionColumn + "]= '" + 0 + "'");
                                    break;
                                case MeasurementDirection.BA:
                                    drTemp = EventsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) + "' and [Event ID]= '" + j + "'and [" + Resource.EventTable_DirectionColumn + "]= '" + 1 + "'");
                                    break;
                                case MeasurementDirection.AB_BA:
                                case MeasurementDirection.Bidir:
                                    drTemp = EventsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) + "' and [Event ID]= '" + j + "'and [" + Resource.EventTable_DirectionColumn + "]= '" + 2 + "'");
                                    break;
                            }
                        }

                        // Reset to 1 for each section row. In the BDR branch below, it is compared
                        // with the section row's Event ID and then set to the matched event's
                        // Event ID.
                        eventLoopCounter = 1;
                        // An Event ID with no matching event adds no section row, but j still
                        // moves on below.
                        if (drTemp.Length != 0)
                        {
                            foreach (var drT in drTemp)
                            {
                                // One section row per matched event. Position, location and
                                // identity come from the event (drT); length and comment come from
                                // the section (dataRow).
                                var row = ds.Tables["OtdrSingleTraceSectionEvent"].NewRow();

                                if (measurement.MeasurementType == "BDR")
                                {
                                    row["OTDRID"] = "BDR" + traceId;
                                }
                                else if (measurement.MeasurementType == "OTDR")
                                {
                                    row["OTDRID"] = "OTDR" + traceId;
                                }

                                row["SortedID"] = traceId;

                                // Updates the static span flags from the matched event, so
                                // FillAttenuationAndStatus sees the same span window as the event
                                // pass did.
                                IsSpanStartEvent = this.CheckIfSpanStart(measurement, drT);

                                if (measurement.MeasurementType == "BDR")
                                {
                                    if (Convert.ToInt32(dataRow["Event ID"]) < eventLoopCounter)
                                    {
                                        IsSpanEndEvent = false;
                                    }

                                    eventLoopCounter = Convert.ToInt32(drT["Event ID"]);
                                }

                                // EventID here is the running sectionEventId, not the event's own
                                // ID. CableReportEventNumber and IndexID use the event position,
                                // so the row lines up with its event's token in the threshold
                                // string.
                                row["EventID"] = sectionEventId++;
                                row["CableReportEventNumber"] = drT["EventPosition"];
                                row["IndexID"] = drT["EventPosition"];
                                row["Type"] = "Section";
                                row["SectionLength"] = dataRow[Resource.Length];
                                row["Location"] = drT[Resource.Position];
                                row["Comment"] = dataRow[ServiceRepository.ResourceManager.GetString("Comments")].ToString();

                                /*
                                 * Select a particular section from SectionsTable.
                                 */
                                DataRow[] drTemp1 = null;
                                // The section for this event is narrowed to direction k for BDR,
                                // or to the fixed direction of an OTDR measurement.
                                if (measurement.MeasurementType == "BDR")
                                {
                                    if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count + MeasurementIdOffset < measurementId)
                                    {
                                        drTemp1 = SectionsTable.Select("MeasurementID= '" + ((measurementId + ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count) - ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count - MeasurementIdOffset) + "' and [Event ID]= '" + j + "'and [" + Resource.EventTable_DirectionColumn + "]= '" + k + "'");
                                    }
                                    else
                                    {
                                        drTemp1 = SectionsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) + "' and [Event ID]= '" + j + "'and [" + Resource.EventTable_DirectionColumn + "]= '" + k + "'");
                                    }
                                }
                                else if (measurement.MeasurementType == "OTDR")
                                {
                                    switch (measurement.Direction)
                                    {
                                        case MeasurementDirection.AB:
                                            drTemp1 = SectionsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) +
                                                                           "' and [Event ID]= '" + j + "' and [" + Resource.EventTable_DirectionColumn + "]= '" + 0 + "'");
                                            break;
                                        case MeasurementDirection.BA:
                                            drTemp1 = SectionsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) +
                                                                           "' and [Event ID]= '" + j + "' and [" + Resource.EventTable_DirectionColumn + "]= '" + 1 + "'");
                                            break;
                                        case MeasurementDirection.AB_BA:
                                        case MeasurementDirection.Bidir:
                                            drTemp1 = SectionsTable.Select("MeasurementID= '" + (measurementId - MeasurementIdOffset) +
                                                                           "' and [Event ID]= '" + j + "' and [" + Resource.EventTable_DirectionColumn + "]= '" + 2 + "'");
                                            break;
                                    }
                                }

                                // Normally one section row matches. A NaN or infinite loss leaves
                                // Loss empty, which the cumulative step counts as 0.
                                foreach (var t in drTemp1)
                                {
                                    if (!(double.IsNaN((double)t[Resource.Loss])) && !(double.IsInfinity((double)t[Resource.Loss])))
                                    {
                                        row["Loss"] = t[Resource.Loss].ToString();
                                    }

                                    // A section whose event is marked SpanEnd in Span_Type closes
                                    // the span window. Because the flag is set before
                                    // FillAttenuationAndStatus runs, this section and later ones
                                    // get NotSupportedStatus for attenuation.
                                    if (drT[Resource.Span_Type].ToString().Contains("SpanEnd"))
                                    {
                                        IsSpanEndEvent = true;
                                    }

                                    // k selects the Bidir per-direction section table inside
                                    // FillAttenuationAndStatus; the AB/BA path there does not use
                                    // it.
                                    this.FillAttenuationAndStatus(measurement, sectionTableName, resultDataColumn, k, row, t);

                                    // EventChanged is 1 when the section was modified by the user.
                                    // Any other text leaves the column as it was.
                                    if (t["Modify By User"].ToString() == "False")
                                    {
                                        row["EventChanged"] = 0;
                                    }
                                    else if (t["Modify By User"].ToString() == "True")
                                    {
                                        row["EventChanged"] = 1;
                                    }

                                    // Reads the threshold string of the matching event trace
                                    // (every row of a trace holds the same string). It then merges
                                    // this section's attenuation status into the token at the
                                    // section's IndexID.
                                    var drThresholdStatus = ds.Tables["OtdrSingleTraceEvent"].Select("OTDRID='" + measurement.MeasurementType + traceId + "'");

                                    if (drThresholdStatus.Length != 0)
                                    {
                                        // Only when the trace has event rows. Otherwise
                                        // traceThresholdStatus keeps its previous value, and that
                                        // value is what gets written back below.
                                        traceThresholdStatus = CalculateSectionThresholdStatus(drThresholdStatus[0]["ThresholdStatus"].ToString(), row, k, measurement);
                                    }

                                    // BDR: Length / (Length / 3) is 3 when the section count is a
                                    // multiple of three, so k and traceId cycle with each added
                                    // row. After the first row k is 1 and traceId is otdrId + 1;
                                    // after the second, 2 and otdrId + 2; after the third, k is 0
                                    // and traceId is back at otdrId. The Length / 3 check avoids a
                                    // division by zero, and sectionRemainder then keeps its
                                    // previous value.
                                    if (measurement.MeasurementType == "BDR")
                                    {
                                        if ((drArray.Length / 3) != 0)
                                        {
                                            Math.DivRem(loopCounter + 1, drArray.Length / (drArray.Length / 3), out sectionRemainder);
                                        }

                                        if (sectionRemainder == 0)
                                        {
                                            k = 0;
                                        }
                                        else
                                        {
                                            k++;
                                        }

                                        // The row is added before the status is written back, so
                                        // FillAttenuationThresholdStatus includes it.
                                        ds.Tables["OtdrSingleTraceSectionEvent"].Rows.Add(row);

                                        if ((drArray.Length / 3) != 0)
                                        {
                                            Math.DivRem(loopCounter + 1, drArray.Length / (drArray.Length / 3), out sectionRemainder);
                                        }

                                        // The merged string is stored on every section and event
                                        // row of the current trace before traceId moves on. Later
                                        // sections overwrite it with a string that also holds
                                        // their own changes.
                                        this.FillAttenuationThresholdStatus(ds, traceId, traceThresholdStatus, "BDR");
                                        FillThresholdStatus(ds, traceId, traceThresholdStatus, measurement.MeasurementType);

                                        if (sectionRemainder != 0)
                                        {
                                            traceId++;
                                        }
                                        else
                                        {
                                            traceId = otdrId;
                                        }
                                    }
                                    else if (measurement.MeasurementType == "OTDR")
                                    {
                                        // OTDR: traceId stays at otdrId until the last section
                                        // row, whose remainder is 0 after Length rows, and then
                                        // advances once.
                                        ds.Tables["OtdrSingleTraceSectionEvent"].Rows.Add(row);
                                        this.FillAttenuationThresholdStatus(ds, traceId, traceThresholdStatus, "OTDR");
                                        FillThresholdStatus(ds, traceId, traceThresholdStatus, measurement.MeasurementType);

                                        Math.DivRem(loopCounter + 1, drArray.Length, out sectionRemainder);
                                        if (sectionRemainder != 0)
                                        {
                                            traceId = otdrId;
                                        }
                                        else
                                        {
                                            traceId++;
                                        }
                                    }
                                }

                                if (measurement.TestFile.Direction == MeasurementDirection.AB ||
                                    measurement.Direction == MeasurementDirection.BA)
                                {
                                    counter++;
                                }
                                else if (measurement.Direction == MeasurementDirection.Bidir)
                                {
                                    if ((drArray.Length / 3) != 0)
                                    {
                                        Math.DivRem(loopCounter + 1, drArray.Length / (drArray.Length / 3), out sectionRemainder);
                                    }

                                    if (sectionRemainder == 0)
                                    {
                                        counter++;
                                    }
                                }

                                loopCounter++;
                            }
                        }

                        // j moves to the next Event ID, or restarts at 1 when the remainder is 0.
                        // For Bidir the remainder is taken of loopCounter + 1 by Length / (Length
                        // / 3); for AB/BA it is loopCounter by Length, which is 0 only after the
                        // last row.
                        if (measurement.Direction == MeasurementDirection.Bidir)
                        {
                            if ((drArray.Length / 3) != 0)
                            {
                                Math.DivRem(loopCounter + 1, drArray.Length / (drArray.Length / 3), out sectionRemainder);
                            }

                            if (sectionRemainder == 0)
                            {
                                j = 1;
                            }
                            else
                            {
                                j++;
                            }
                        }
                        else if (measurement.Direction == MeasurementDirection.BA ||
                                 measurement.Direction == MeasurementDirection.AB)
                        {
                            Math.DivRem(loopCounter, drArray.Length, out sectionRemainder);
                            if (sectionRemainder == 0)
                            {
                                j = 1;
                            }
                            else
                            {
                                j++;
                            }
                        }
                    }
                }
            }

            // As the loop runs for the total count of the data rows and the values are added the last values in the cumulative column displayed are fine.
            this.CalculateCumulative(ds, otdrId, measurement, eventCount);
        }

        /// <summary>
        /// Returns measurementId unchanged when the report includes CableReportFiberIDList or
        /// OtdrEventTable. Otherwise it finds the mainEventTable row whose measurement has the same
        /// file name and displayed measurement id, and returns that row's MeasurementID plus
        /// MeasurementIdOffset. For example, MeasurementID 3 gives 10003, which callers turn back
        /// into 3. With no match, an empty table or a DBNull id, the result is the offset alone,
        /// 10000.
        /// </summary>
        private static int GetMeasurementIdIfNotCableReport(IMeasurement measurement, int measurementId, List<string> tableList, EventTable mainEventTable)
        {
            if (!tableList.Contains("CableReportFiberIDList") && !tableList.Contains("OtdrEventTable"))
            {
                int barNumber = 0;
                if (mainEventTable != null && mainEventTable.Rows.Count > 0)
                {
                    foreach (DataRow row in mainEventTable.Rows)
                    {
                        if (row["Measurement_Object"] is IMeasurement mea)
                        {
                            if (mea.TestFile.FileName == measurement.TestFile.FileName &&
                                mea.MeasurementWindowInfo.MeasurementId.DisplayValue.Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue))
                            {
                                if (row["MeasurementID"] == DBNull.Value)
                                {
                                    break;
                                }

                                barNumber = (int)row["MeasurementID"];
                                break;
                            }
                        }
                    }
                }

                measurementId = barNumber + MeasurementIdOffset;
            }
            return measurementId;
        }

        /// <summary>
        /// CalculateEventPositionDifferenceAndThresholdStatus.
        /// </summary>
        /// <param name="measurement">The current measurement.</param>
        /// <param name="loopCounter">The loopCounter.</param>
        /// <param name="thresholdStatus">The thresholdStatus.</param>
        /// <param name="dr">The event data rows.</param>
        /// <param name="row">row of table to update.</param>
        /// <param name="drThresholdStatus">The threshold status of the bidirectional trace.</param>
        /// <returns>The event threshold status.</returns>
        private string CalculateEventPositionDifferenceAndThresholdStatus(IMeasurement measurement, int loopCounter, ref string thresholdStatus, DataRow[] dr, DataRow row, DataRow[] drThresholdStatus)
        {
            int remainder;
            var indexGap = 0;
            var k = 0;

            // The position of this row within its trace: loopCounter itself for OTDR, or
            // loopCounter modulo a third of the rows for BDR. For example, row 6 of 12 gives 6 % 4
            // = 2.
            if (measurement.MeasurementType == "OTDR")
            {
                k = loopCounter;
            }
            else if (measurement.MeasurementType == "BDR")
            {
                Math.DivRem(loopCounter, dr.Length / 3, out remainder);
                k = remainder;
            }

            // Without earlier rows, the gap is the event's own position. Otherwise it is the
            // distance from the previous row of this trace, found at index k - 1 of the rows
            // already added.
            if (drThresholdStatus == null)
            {
                indexGap = (int)row["CableReportEventTitleNumber"];
            }
            else
            {
                indexGap = Convert.ToInt32(row["IndexID"]) - Convert.ToInt32(drThresholdStatus[Convert.ToInt32(k) - 1]["IndexID"]);
            }

            // Each "22200_" token is a placeholder for a position with no status of its own. With
            // an empty string, a first row at position 3 gets three placeholders, for positions 1
            // to 3. A later row whose IndexID is 2 beyond the previous one gets one placeholder,
            // for the skipped position. The row's own token is never added here.
            if (k == 0 && indexGap == 1)
            {
                thresholdStatus += "22200" + '_';
            }
            else if (k == 0 && thresholdStatus == "")
            {
                for (int j = 0; j < indexGap; j++)
                {
                    thresholdStatus += "22200" + '_';
                }
            }
            else if (indexGap > 1)
            {
                for (int j = 0; j < indexGap - 1; j++)
                {
                    thresholdStatus += "22200" + '_';
                }
            }

            return thresholdStatus;
        }

        /// <summary>
        /// Sets the event loss or reflectance threshold status as per selected event span start or span end for cable report threshold calculation.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="dataRow">The measurement data row.</param>
        /// <param name="row">The OTDR events table row.</param>
        /// <param name="statusString">Columnname to update in data base table.</param>
        /// <param name="rowCount">The total count of rows.</param>
        /// <param name="isCoupler">The iscoupler.</param>
        private void SetStatusAsPerSpanStartEndSelection(IMeasurement measurement, DataRow dataRow, DataRow row, string statusString, int rowCount,
            bool isCoupler)
        {
            // The two property values are only starting values. GetSpanStartEndValues returns both
            // through out parameters, so its results decide.
            var includeSpanStart = this.otdrProperties.IncludeSpanStartValues;
            var includeSpanEnd = this.otdrProperties.IncludeSpanEndValues;
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out includeSpanStart, out includeSpanEnd, true, false);

            // AB/BA: the event's Span_Type text decides. A span start or span end that is not to
            // be included gets NotSupportedStatus.
            if (measurement.Direction == MeasurementDirection.AB ||
                measurement.Direction == MeasurementDirection.BA)
            {
                if ((dataRow[Resource.Span_Type].ToString().Contains("SpanStart") && !includeSpanStart)
                    || (dataRow[Resource.Span_Type].ToString().Contains("SpanEnd") && !includeSpanEnd))
                {
                    row[statusString] = NotSupportedStatus;
                }
            }
            else if (measurement.TestFile.Direction == MeasurementDirection.Bidir)
            {
                // Bidir: Event ID 1 is taken as the span start, and Event ID rowCount / 3 as the
                // span end; 12 rows in three groups give Event ID 4. A missing Event ID counts as
                // 0 and matches neither.
                var eventId = 0;

                if (dataRow["Event ID"] != DBNull.Value)
                {
                    eventId = Convert.ToInt32(dataRow["Event ID"]);
                }

                if (!includeSpanStart && eventId is 1)
                {
                    row[statusString] = NotSupportedStatus;
                }
                else if (!includeSpanEnd && eventId == rowCount / 3)
                {
                    row[statusString] = NotSupportedStatus;
                }
            }

            // Coupler overrides any span decision and any verdict set earlier.
            if (isCoupler)
            {
                row[statusString] = UnknownStatus;
            }
        }

        /// <summary>
        /// Writes the section's attenuation and its verdict status. NaN or infinite attenuation
        /// leaves Attenuation empty and sets NotSupportedStatus. The threshold column comes from
        /// sectionTableName for AB/BA; for Bidir, the direction index picks one of three
        /// per-direction section tables, the average one using its Avg.Att. Loss column. A verdict
        /// is taken only inside the span window and when threshold items exist; other paths give
        /// NotSupportedStatus.
        /// </summary>
        private void FillAttenuationAndStatus(IMeasurement measurement, string sectionTableName, ResultDataColumn resultDataColumn, int directionCounter, DataRow row, DataRow dataRowSection)
        {
            string tableName = string.Empty;
            row["AttenuationPrecision"] = this.otdrProperties.AttenuationPrecisionValue;

            if (!(double.IsNaN((double)dataRowSection[Resource.Attenuation])))
            {
                if (!(double.IsInfinity((double)dataRowSection[Resource.Attenuation])))
                {
                    row["Attenuation"] = dataRowSection[Resource.Attenuation];
                    if (measurement.Direction == MeasurementDirection.AB ||
                        measurement.Direction == MeasurementDirection.BA)
                    {
                        resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[sectionTableName].Columns[Resource.Attenuation];
                    }
                    else if (measurement.Direction == MeasurementDirection.Bidir)
                    {
                        switch (directionCounter)
                        {
                            case 0:
                                tableName = "Trace A To B Measurement Sections Table";
                                resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[tableName].Columns[Resource.Attenuation];
                                break;
                            case 1:
                                tableName = "Trace B To A Measurement Sections Table";
                                resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[tableName].Columns[Resource.Attenuation];
                                break;
                            case 2:
                                tableName = "Bidirectional Measurement Sections Table";
                                resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[tableName].Columns["Avg.Att. Loss"];
                                break;
                        }
                    }

                    if (resultDataColumn.ThresholdItems != null)
                    {
                        if (IsSpanStartEvent && !IsSpanEndEvent)
                        {
                            if (resultDataColumn.ThresholdItems.Count > 0)
                            {
                                if (measurement.Direction == MeasurementDirection.AB ||
                                    measurement.Direction == MeasurementDirection.BA)
                                {
                                    if (dataRowSection[Resource.Attenuation] != DBNull.Value)
                                    {
                                        // The attenuation is rounded to the significant digits of
                                        // the first threshold item's warning value before
                                        // GetVerdict, so a value near a limit is judged as
                                        // displayed. GetStatusInt turns the verdict text into the
                                        // stored number.
                                        row["AttenuationStatus"] = ReportDataBaseBuilder.GetStatusInt(
                                            resultDataColumn.ThresholdItems[0].GetVerdict(
                                                Math.Round(
                                                    Convert.ToDouble(
                                                        dataRowSection[Resource.Attenuation]),
                                                    (int)resultDataColumn.ThresholdItems[0].WarningValue.SignificantDigit.Value)).ToString());
                                    }
                                    else
                                    {
                                        row["AttenuationStatus"] =
                                            NotSupportedStatus;
                                    }
                                }
                                else if (measurement.Direction != MeasurementDirection.Bidir)
                                {
                                }
                                else if (resultDataColumn.ThresholdItems != null)
                                {
                                    if (resultDataColumn.ThresholdItems.Count > 0)
                                    {
                                        if (resultDataColumn.ThresholdItems[0] != null)
                                        {
                                            if (dataRowSection[Resource.Attenuation] != DBNull.Value)
                                            {
                                                row["AttenuationStatus"] = ReportDataBaseBuilder.GetStatusInt(resultDataColumn.ThresholdItems[0].GetVerdict(Math.Round(Convert.ToDouble(dataRowSection[Resource.Attenuation]), (int)resultDataColumn.ThresholdItems[0].WarningValue.SignificantDigit.Value)).ToString());
                                            }
                                            else
                                            {
                                                row["AttenuationStatus"] = NotSupportedStatus;
                                            }
                                        }
                                        else
                                        {
                                            row["AttenuationStatus"] = NotSupportedStatus;
                                        }
                                    }
                                    else
                                    {
                                        row["AttenuationStatus"] = NotSupportedStatus;
                                    }
                                }
                                else
                                {
                                    row["AttenuationStatus"] = NotSupportedStatus;
                                }
                            }
                            else
                            {
                                row["AttenuationStatus"] =
                                    NotSupportedStatus;
                            }
                        }
                        else
                        {
                            row["AttenuationStatus"] = NotSupportedStatus;
                        }
                    }
                    else
                    {
                        row["AttenuationStatus"] = NotSupportedStatus;
                    }
                }
                else
                {
                    row["AttenuationStatus"] = NotSupportedStatus;
                }
            }
            else
            {
                row["AttenuationStatus"] = NotSupportedStatus;
            }
        }

        /// <summary>
        /// The calculate the section threshold status.
        /// </summary>
        /// <param name="ds">The dataset.</param>
        /// <param name="measurement">IMeasurement.</param>
        /// <param name="loopCounter">The loop counter.</param>
        /// <param name="k">The k.</param>
        /// <param name="thresholdStatus">The section threshold status.</param>
        /// <param name="dr">The data rows in the EventTable containing EventNumber 1 for TraceAB or BA for Bidirectional.</param>
        /// <param name="row">The event table row for each event returned by dr.</param>
        /// <param name="remainder">The post/previous event.</param>
        private void CalculateThresholdStatus(DataSet ds, IMeasurement measurement, int loopCounter, int k, ref string thresholdStatus, DataRow[] dr, DataRow row, ref int remainder)
        {
            var indexGap = 0;
            var eventIndex = 0;
            // Here k is the trace number, so this selects the rows already added for the current
            // trace, e.g. OTDRID 'OTDR10001'.
            DataRow[] drThresholdStatus = ds.Tables["OtdrSingleTraceEvent"].Select("OTDRID='" + measurement.MeasurementType + k + "'");

            // Three cases append placeholders before the row's own token. A later numbered event
            // pads the gap to the previous row of its trace. The first row of a trace pads
            // positions 1 to IndexID - 1. A row numbered 1 that follows unnumbered rows pads the
            // gap to the previous row. Example: previous IndexID 2 and current 5 give gap 3 and
            // two placeholders, for positions 3 and 4.
            if (drThresholdStatus.Length != 0 && Convert.ToInt32(row["EventNumber"]) > 1)
            {
                if (measurement.MeasurementType == "OTDR")
                {
                    eventIndex = loopCounter;
                }
                else if (measurement.MeasurementType == "BDR")
                {
                    Math.DivRem(loopCounter, dr.Length / 3, out remainder);
                    eventIndex = remainder;
                }

                // An index of 0 means the row is first in its group, so there is no previous row
                // to measure from and no padding is added.
                if (eventIndex != 0)
                {
                    indexGap = Convert.ToInt32(row["IndexID"]) - Convert.ToInt32(drThresholdStatus[Convert.ToInt32(eventIndex) - 1]["IndexID"]);
                    if (indexGap != 1)
                    {
                        for (int j = 1; j < indexGap; j++)
                        {
                            thresholdStatus += "22200" + '_';
                        }
                    }
                }
            }
            else if (drThresholdStatus.Length == 0 && Convert.ToInt32(row["IndexID"]) > 1)
            {
                indexGap = Convert.ToInt32(row["IndexID"]);
                if (indexGap != 1)
                {
                    for (int j = 1; j < indexGap; j++)
                    {
                        thresholdStatus += "22200" + '_';
                    }
                }
            }
            else if (drThresholdStatus.Length != 0 && Convert.ToInt32(row["IndexID"]) > 1)
            {
                if (measurement.MeasurementType == "OTDR")
                {
                    eventIndex = loopCounter;
                }
                else if (measurement.MeasurementType == "BDR")
                {
                    Math.DivRem(loopCounter, dr.Length / 3, out remainder);
                    eventIndex = remainder;
                }

                if (eventIndex != 0)
                {
                    indexGap = Convert.ToInt32(row["IndexID"]) - Convert.ToInt32(drThresholdStatus[Convert.ToInt32(eventIndex) - 1]["IndexID"]);
                    if (indexGap != 1)
                    {
                        for (int j = 1; j < indexGap; j++)
                        {
                            thresholdStatus += "22200" + '_';
                        }
                    }
                }
            }

            // The row's own token is always appended last, whichever padding case applied.
            thresholdStatus = BuildThresholdStatus(thresholdStatus, row);
        }

        /// <summary>
        /// SetEventModificationRelatedFlags.
        /// </summary>
        /// <param name="dataRow">The current data row.</param>
        /// <param name="row">The row.</param>
        /// <param name="visualClue">The visual clue.</param>
        /// <param name="measurementType">The measurement type.</param>
        private void SetEventModificationRelatedFlags(DataRow dataRow, DataRow row, bool visualClue, string measurementType)
        {
            // Cleared first so that a flag from the previous event cannot carry over into this
            // one.
            this.showStar = string.Empty;
            if (dataRow["Event_Object"] is Ralsanex.Otdr.PhysicalEvent physicalEvent)
            {
                // Any of status bits 512, 32 or 1024 marks the event as added. The star and the
                // added flag are set only when visual clues are on.
                if ((((int)physicalEvent.Status) & 512) == 512 || (((int)physicalEvent.Status) & 32) == 32 || (((int)physicalEvent.Status) & 1024) == 1024)
                {
                    if (visualClue)
                    {
                        row["IsEventAdded"] = true;
                        this.showStar = "*";
                    }
                    else
                    {
                        row["IsEventAdded"] = false;
                    }
                }
                else
                {
                    row["IsEventAdded"] = false;
                }

                // With visual clues off, EventModified is forced to false and the star is cleared,
                // so BuildThresholdStatus writes the plain token for this event.
                if (visualClue)
                {
                    row["EventModified"] = physicalEvent.Changed;

                    if ((bool)row["EventModified"])
                    {
                        this.showStar = "*";
                    }
                }
                else
                {
                    row["EventModified"] = false;
                    this.showStar = string.Empty;
                }
            }
            else
            {
                // A row without a PhysicalEvent gets IsEventAdded false and leaves EventModified
                // as it was.
                row["IsEventAdded"] = false;
            }
        }

        /// <summary>
        /// FillSpanInfoToOtdrGeneralInfoTable.
        /// </summary>
        private static void FillSpanInfoToOtdrGeneralInfoTable(DataSet ds, IMeasurement measurement, int otdrId, string direction)
        {
            // Works only on the first row of OTDR20EventGeneralInformation, and looks up events
            // using otdrId - 1 as the MeasurementID.
            DataRow[] drOtdrGeneralInfoTable = ds.Tables["OTDR20EventGeneralInformation"].Select();
            if (drOtdrGeneralInfoTable.Length != 0)
            {
                DataRow[] dr;
                // Fill span start & span end values for traces
                if (measurement.Direction == MeasurementDirection.AB ||
                    measurement.Direction == MeasurementDirection.BA)
                {
                    // AB/BA: scans the events of that direction. Bit 64 of Status sets
                    // SpanStartCol and bit 128 sets SpanEndCol to the event position; when several
                    // events match, the last one wins.
                    if (direction != "")
                    {
                        dr = EventsTable.Select("MeasurementID = '" + (otdrId - 1) + "' and [" + Resource.EventTable_DirectionColumn + "]= '" + direction + "'");
                        if (dr.Length != 0)
                        {
                            foreach (DataRow drEvent in dr)
                            {
                                if ((((int)((Ralsanex.Otdr.EventStatus)drEvent[ServiceRepository.ResourceManager.GetString("Status") ?? string.Empty])) & (int)64) == 64)
                                {
                                    drOtdrGeneralInfoTable[0]["SpanStartCol"] = (int)drEvent["EventPosition"];
                                }

                                if ((((int)((Ralsanex.Otdr.EventStatus)drEvent[ServiceRepository.ResourceManager.GetString("Status")])) & (int)128) == 128)
                                {
                                    drOtdrGeneralInfoTable[0]["SpanEndCol"] = (int)drEvent["EventPosition"];
                                }
                            }
                        }

                        drOtdrGeneralInfoTable[0].AcceptChanges();
                    }
                }
                else if (measurement.Direction == MeasurementDirection.Bidir)
                {
                    // Bidir: the lowest and highest EventPosition of the measurement serve as span
                    // start and span end. Compute returns DBNull when no row matches, whose text
                    // is empty, so the columns are then left unchanged.
                    var spanPosition = EventsTable.Compute("min([EventPosition])", "MeasurementID=" + (otdrId - 1));
                    if (spanPosition.ToString() != string.Empty)
                    {
                        drOtdrGeneralInfoTable[0]["SpanStartCol"] = Convert.ToInt32(spanPosition);
                    }

                    spanPosition = EventsTable.Compute("max([EventPosition])", "MeasurementID=" + (otdrId - 1));

                    if (spanPosition.ToString() != string.Empty)
                    {
                        drOtdrGeneralInfoTable[0]["SpanEndCol"] = Convert.ToInt32(spanPosition);
                    }
                }
            }
        }

        /// <summary>
        /// FillStasticalRowOtdrEventTable.
        /// </summary>
        /// <param name="ds">DataSet.</param>
        /// <param name="measurement">IMeasurement type.</param>
        private void FillStasticalRowOtdrEventTable(DataSet ds, IMeasurement measurement)
        {
            DataRow[] dr = null;
            double averageLoss;
            double minLoss;
            double maxLoss;
            // For each of the 20 event columns, selects the rows at that position across all
            // measurements in EventsTable. It writes their average, minimum and maximum loss into
            // the Average, Min and Max rows of OtdrEventTable, under the column prefix for the
            // direction.
            for (var z = 1; z <= 20; z++)
            {
                if (measurement.MeasurementType == "OTDR")
                {
                    // An OTDR measurement that belongs to a bidirectional virtual measurement adds
                    // no statistics here. BA statistics are written only when only the BA trace is
                    // selected.
                    if (!ReportDataBaseBuilder.BiDirectionalVirtualMeasurementsWithOtdr.Contains(measurement))
                    {
                        if (measurement.Direction == MeasurementDirection.AB)
                        {
                            dr = EventsTable.Select("EventPosition= '" + z + "'  and [" + Resource.EventTable_DirectionColumn + "]='" + 0 + "'");
                            if (dr.Length != 0)
                            {
                                BuildStasticalRowOtdrEventTable(ds, dr, z, out averageLoss, out minLoss, out maxLoss, "EventABLoss");
                            }
                        }
                        else if (measurement.Direction == MeasurementDirection.BA)
                        {
                            if (ReportDataBaseBuilder.EntireEventTable.IsOnlyBaTraceSelected)
                            {
                                dr = EventsTable.Select("EventPosition= '" + z + "'  and [" + Resource.EventTable_DirectionColumn + "]='" + 1 + "'");
                                if (dr.Length != 0)
                                {
                                    BuildStasticalRowOtdrEventTable(ds, dr, z, out averageLoss, out minLoss, out maxLoss, "EventBALoss");
                                }
                            }
                        }
                        else if (measurement.Direction == MeasurementDirection.AB_BA || measurement.Direction == MeasurementDirection.Bidir)
                        {
                            dr = EventsTable.Select("EventPosition= '" + z + "'  and [" + Resource.EventTable_DirectionColumn + "]='" + 2 + "'");
                            if (dr.Length != 0)
                            {
                                BuildStasticalRowOtdrEventTable(ds, dr, z, out averageLoss, out minLoss, out maxLoss, "EventAverage");
                            }
                        }
                    }
                }
                else if (measurement.MeasurementType == "BDR")
                {
                    // BDR writes all three directions, limited to rows flagged isDisplay.
                    dr = EventsTable.Select("EventPosition= '" + z + "'  and [" + Resource.EventTable_DirectionColumn + "]='" + 0 + "' and isDisplay='True'");
                    if (dr.Length != 0)
                    {
                        BuildStasticalRowOtdrEventTable(ds, dr, z, out averageLoss, out minLoss, out maxLoss, "EventABLoss");
                    }

                    dr = EventsTable.Select("EventPosition= '" + z + "'  and [" + Resource.EventTable_DirectionColumn + "]='" + 1 + "' and isDisplay='True'");
                    if (dr.Length != 0)
                    {
                        BuildStasticalRowOtdrEventTable(ds, dr, z, out averageLoss, out minLoss, out maxLoss, "EventBALoss");
                    }

                    dr = EventsTable.Select("EventPosition= '" + z + "'  and [" + Resource.EventTable_DirectionColumn + "]='" + 2 + "' and isDisplay='True'");
                    if (dr.Length != 0)
                    {
                        BuildStasticalRowOtdrEventTable(ds, dr, z, out averageLoss, out minLoss, out maxLoss, "EventAverage");
                    }
                }

                // When the Average row exists, the Average, Min and Max rows all get the status
                // text "3--3--3" for this column. This is the same layout that
                // CalculateLossStatusForRelianceReport builds for real traces.
                var drTemp = ds.Tables["OtdrEventTable"].Select("TraceID= 'Average'");
                if (drTemp.Length != 0)
                {
                    drTemp[0]["EventStatus" + z] = 3 + "--" + 3 + "--" + 3;
                    drTemp[0].AcceptChanges();

                    drTemp = ds.Tables["OtdrEventTable"].Select("TraceID= 'Min'");
                    drTemp[0]["EventStatus" + z] = 3 + "--" + 3 + "--" + 3;
                    drTemp[0].AcceptChanges();

                    drTemp = ds.Tables["OtdrEventTable"].Select("TraceID= 'Max'");
                    drTemp[0]["EventStatus" + z] = 3 + "--" + 3 + "--" + 3;
                    drTemp[0].AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Copies the event's loss and a combined status into this measurement's OtdrEventTable
        /// row, for the first 20 event positions only. AB/BA events go to the row 'OTDR' + otdrId
        /// (otdrId, not the running traceId), skipping measurements of a bidirectional virtual
        /// measurement. Bidir events inside the span window go to the row 'BDR' +
        /// BidirIdForRelianceReport, in the A to B, B to A or average column chosen by direction.
        /// </summary>
        private void FillOtdrEventTable(DataSet ds, IMeasurement measurement, int otdrId, int measurementId, string direction, DataRow dataRow, DataRow row, DataRow[] drReliance)
        {
            if (measurement.Direction == MeasurementDirection.AB ||
                measurement.Direction == MeasurementDirection.BA)
            {
                if (!ReportDataBaseBuilder.BiDirectionalVirtualMeasurementsWithOtdr.Contains(measurement))
                {
                    var drTemp = ds.Tables["OtdrEventTable"].Select("TraceID= "
                                                                   + "'OTDR" + otdrId + "'");
                    if (drTemp.Length != 0)
                    {
                        if (Convert.ToInt32(row["CableReportEventTitleNumber"]) <= 20)
                        {
                            // The previous status text is read before the switch because the BA
                            // and average cases append to it.
                            string eventStatus = drTemp[0]["EventStatus" + Convert.ToInt32(row["CableReportEventTitleNumber"])].ToString();
                            switch (measurement.Direction)
                            {
                                case MeasurementDirection.AB:
                                    drTemp[0]["EventABLoss" + Convert.ToInt32(row["CableReportEventTitleNumber"])] = row["Loss"];
                                    break;
                                case MeasurementDirection.BA:
                                    if (ReportDataBaseBuilder.EntireEventTable.IsOnlyBaTraceSelected)
                                    {
                                        drTemp[0]["EventBALoss" + Convert.ToInt32(row["CableReportEventTitleNumber"])] = row["Loss"];
                                    }
                                    break;
                                case MeasurementDirection.AB_BA:
                                case MeasurementDirection.Bidir:
                                    drTemp[0]["EventAverage" + Convert.ToInt32(row["CableReportEventTitleNumber"])] = row["Loss"];
                                    break;
                            }

                            // The statuses of the three directions are concatenated into one cell.
                            // See CalculateLossStatusForRelianceReport for the layout.
                            drTemp[0]["EventStatus" + Convert.ToInt32(row["CableReportEventTitleNumber"])] = this.CalculateLossStatusForRelianceReport(
                                measurement, row, dataRow, eventStatus);

                            drTemp[0]["MeasurementID"] = dataRow["MeasurementID"];
                            drTemp[0].AcceptChanges();
                        }
                    }
                }
            }

            // Filling eventtabel for Reliance Report.
            else if (measurement.Direction == MeasurementDirection.Bidir)
            {
                // Events outside the span window are not written to the Bidir summary row.
                if (Convert.ToInt32(row["CableReportEventTitleNumber"]) <= 20)
                {
                    if (IsSpanStartEvent && !IsSpanEndEvent)
                    {
                        drReliance = ds.Tables["OtdrEventTable"].Select("TraceID= 'BDR" + BidirIdForRelianceReport + "'");

                        if (drReliance.Length != 0)
                        {
                            switch (direction)
                            {
                                case "0":
                                    drReliance[0]["EventABLoss" + Convert.ToInt32(row["CableReportEventTitleNumber"])] = row["Loss"];
                                    break;
                                case "1":
                                    drReliance[0]["EventBALoss" + Convert.ToInt32(row["CableReportEventTitleNumber"])] = row["Loss"];
                                    break;
                                case "2":
                                    drReliance[0]["EventAverage" + Convert.ToInt32(row["CableReportEventTitleNumber"])] = row["Loss"];
                                    break;
                            }

                            string eventStatus = drReliance[0]["EventStatus" + Convert.ToInt32(row["CableReportEventTitleNumber"])].ToString();
                            drReliance[0]["EventStatus" + Convert.ToInt32(row["CableReportEventTitleNumber"])] =
                                this.CalculateLossStatusForRelianceReport(measurement, row, dataRow, eventStatus);

                            drReliance[0]["MeasurementID"] = dataRow["MeasurementID"];
                            drReliance[0].AcceptChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rounds the reflectance to the configured precision and stores it with a status. If the
        /// value rounds to zero, a 0 verdict is kept and any other verdict becomes ZeroValueStatus
        /// (9); e.g. -0.0004 at three decimals is 0. Missing or NaN reflectance gives
        /// NotSupportedStatus. Non-Reflective events then get NotSupportedStatus and couplers
        /// UnknownStatus, in that order, so a coupler always ends as 3.
        /// </summary>
        private void FillEventRefletanceAndStatus(IMeasurement measurement, string eventTableName, ResultDataColumn resultDataColumn, int i, DataRow dataRow, DataRow row, string traceEventTableName, bool isCoupler)
        {
            if (dataRow[Resource.Reflectance] != DBNull.Value)
            {
                var reflectance = Convert.ToDouble(dataRow[Resource.Reflectance]);

                if (!(double.IsNaN((double)dataRow[Resource.Reflectance])))
                {
                    if (measurement.Direction == MeasurementDirection.AB ||
                        measurement.Direction == MeasurementDirection.BA)
                    {
                        // For Bidir, the per-direction table chosen by the caller is used. The
                        // reflectance column name is the same in all of these tables.
                        resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[eventTableName].Columns[Resource.Reflectance];
                    }
                    else if (measurement.Direction == MeasurementDirection.Bidir)
                    {
                        resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[traceEventTableName].Columns[Resource.Reflectance];
                    }

                    var roundedReflectance = Math.Round(reflectance, this.otdrProperties.ReflectancePrecisionValue);
                    row["Refl"] = roundedReflectance;
                    if (roundedReflectance == Math.Round(0d, this.otdrProperties.ReflectancePrecisionValue))
                    {
                        if (CalculateEventReflectiveStatus(resultDataColumn, dataRow, row, measurement) != 0)
                        {
                            row["ReflStatus"] = ZeroValueStatus;
                        }
                    }
                    else
                    {
                        row["ReflStatus"] = CalculateEventReflectiveStatus(resultDataColumn, dataRow, row, measurement);
                    }
                }
                else
                {
                    row["ReflStatus"] = NotSupportedStatus;
                }
            }
            else
            {
                row["ReflStatus"] = NotSupportedStatus;
            }

            if (row["Type"].ToString() == "Non-Reflective")
            {
                row["ReflStatus"] = NotSupportedStatus;
            }

            if (isCoupler)
            {
                row["ReflStatus"] = UnknownStatus;
            }
        }

        /// <summary>
        /// Writes ReflStatus into the row and returns it. A verdict is taken only when a column and
        /// a threshold item exist, the row has a title number and the event is inside the span
        /// window. Merged events (with sub-events) are judged as a whole by
        /// GetPassFailStatusForMergedEvent at the first item's wavelength; others by the first
        /// item's verdict on the value rounded to its warning significant digits. Every other path
        /// gives NotSupportedStatus.
        /// </summary>
        private static int CalculateEventReflectiveStatus(ResultDataColumn resultDataColumn, DataRow dataRow, DataRow row, IMeasurement measurement)
        {
            if (resultDataColumn != null)
            {
                if (row["CableReportEventTitleNumber"].ToString() != string.Empty)
                {
                    if (resultDataColumn.ThresholdItems != null)
                    {
                        // Span start condition.
                        if (IsSpanStartEvent && !IsSpanEndEvent)
                        {
                            if (resultDataColumn.ThresholdItems != null)
                            {
                                if (resultDataColumn.ThresholdItems.Count > 0)
                                {
                                    if (resultDataColumn.ThresholdItems[0] != null)
                                    {
                                        if (dataRow[Resource.Reflectance] != DBNull.Value)
                                        {
                                            if (dataRow["Event_Object"] is Ralsanex.Otdr.PhysicalEvent)
                                            {
                                                var evt = (Ralsanex.Otdr.PhysicalEvent)dataRow["Event_Object"];
                                                if (evt.SubEvents.Count > 0)
                                                {
                                                    row["ReflStatus"] =
                                                        ReportDataBaseBuilder.GetStatusInt(
                                                            OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(
                                                                measurement.MeasurementThresholds,
                                                                (double)resultDataColumn.ThresholdItems[0].WaveLength
                                                                    .Value,
                                                                evt,
                                                                false,
                                                                false).ToString());
                                                }
                                                else
                                                {
                                                    row["ReflStatus"] =
                                                        ReportDataBaseBuilder.GetStatusInt(
                                                            resultDataColumn.ThresholdItems[0].GetVerdict(
                                                                Math.Round(
                                                                    Convert.ToDouble(
                                                                        dataRow[Resource.Reflectance]),
                                                                    (int)resultDataColumn.ThresholdItems[0].WarningValue.SignificantDigit.Value)).ToString());
                                                }
                                            }
                                            else
                                            {
                                                row["ReflStatus"] =
                                                    ReportDataBaseBuilder.GetStatusInt(
                                                        resultDataColumn.ThresholdItems[0].GetVerdict(
                                                            Math.Round(
                                                                Convert.ToDouble(
                                                                    dataRow[Resource.Reflectance]),
                                                                (int)resultDataColumn.ThresholdItems[0].WarningValue.SignificantDigit.Value)).ToString());
                                            }
                                        }
                                        else
                                        {
                                            row["ReflStatus"] =
                                                NotSupportedStatus;
                                        }
                                    }
                                    else
                                    {
                                        row["ReflStatus"] =
                                            NotSupportedStatus;
                                    }
                                }
                                else
                                {
                                    row["ReflStatus"] = NotSupportedStatus;
                                }
                            }
                            else
                            {
                                row["ReflStatus"] = NotSupportedStatus;
                            }
                        }
                        else
                        {
                            row["ReflStatus"] = NotSupportedStatus;
                        }
                    }
                    else
                    {
                        row["ReflStatus"] = NotSupportedStatus;
                    }
                }
                else
                {
                    row["ReflStatus"] = NotSupportedStatus;
                }
            }
            else
            {
                row["ReflStatus"] = NotSupportedStatus;
            }

            return (int)row["ReflStatus"];
        }

        /// <summary>
        /// OTDR counts every event row. BDR counts only every third row, since Length / (Length /
        /// 3) is 3 when the row count is a multiple of three, so 12 rows add 4.
        /// </summary>
        private void CalculateEventCount(IMeasurement measurement, int loopCounter, DataRow[] dr, ref int remainder)
        {
            // Event number.
            if (measurement.MeasurementType == "OTDR")
            {
                ReportDataBaseBuilder.NoofEvents++;
            }
            else if (measurement.MeasurementType == "BDR")
            {
                Math.DivRem(loopCounter + 1, dr.Length / (dr.Length / 3), out remainder);
                if (remainder == 0)
                {
                    // BUG 265. Need to calculate no. of positive/negative spikes whereas noofevents contains event count also.
                    ReportDataBaseBuilder.NoofEvents++;
                }
            }
        }

        /// <summary>
        /// Counts events named Positive or Non-Reflective in
        /// ReportDataBaseBuilder.NoofNonReflectiveEvents. For BDR, only rows of the average
        /// direction are counted; for OTDR, every row is.
        /// </summary>
        private static void CalculateNonReflectiveEventCount(IMeasurement measurement, string direction, DataRow dataRow)
        {
            if (measurement.MeasurementType == "BDR")
            {
                if (Convert.ToInt32(direction) == AverageDirection)
                {
                    var eventName = ReportDataBaseBuilder.GetEventNameString((EventTypeName)dataRow["Event Type"]);
                    if (eventName == "Positive" || eventName == "Non-Reflective")
                    {
                        ReportDataBaseBuilder.NoofNonReflectiveEvents++;
                    }
                }
            }
            else if (measurement.MeasurementType == "OTDR")
            {
                var eventName = ReportDataBaseBuilder.GetEventNameString((EventTypeName)dataRow["Event Type"]);
                if (eventName == "Positive" || eventName == "Non-Reflective")
                {
                    ReportDataBaseBuilder.NoofNonReflectiveEvents++;
                }
            }
        }

        /// <summary>
        /// Fills Loss and LossStatus the same way the reflectance helper fills its columns. The
        /// loss is rounded to the loss precision; a zero result keeps a 0 verdict and otherwise
        /// becomes ZeroValueStatus, NaN gives NotSupportedStatus, and a coupler ends as
        /// UnknownStatus. For Bidir, the average rows (direction "2") use the Avg. Loss column of
        /// the average table.
        /// </summary>
        private void FillEventLossAndLossStatus(IMeasurement measurement, string eventTableName, ResultDataColumn resultDataColumn, string direction, DataRow dataRow, DataRow row, string traceEventTableName, bool isCoupler)
        {
            if (dataRow[Resource.Loss] != null)
            {
                var eventLoss = Convert.ToDouble(dataRow[Resource.Loss]);

                if (!(double.IsNaN((double)dataRow[Resource.Loss])))
                {
                    if (measurement.Direction == MeasurementDirection.AB ||
                        measurement.Direction == MeasurementDirection.BA)
                    {
                        resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[eventTableName].Columns[Resource.Loss];
                    }
                    else if (measurement.Direction == MeasurementDirection.Bidir)
                    {
                        if (direction != "2")
                        {
                            resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[traceEventTableName].Columns[Resource.Loss];
                        }
                        else
                        {
                            resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[traceEventTableName].Columns["Avg. Loss"];
                        }
                    }

                    var roundedLoss = Math.Round(eventLoss, this.otdrProperties.LossPrecisionValue);
                    row["Loss"] = roundedLoss;
                    var lossStatus = 0;
                    if (roundedLoss == Math.Round(0d, this.otdrProperties.LossPrecisionValue))
                    {
                        if (CalculateEventLossStatus(resultDataColumn, dataRow, row, measurement) != 0)
                        {
                            row["LossStatus"] = ZeroValueStatus;
                        }
                    }
                    else
                    {
                        lossStatus = CalculateEventLossStatus(resultDataColumn, dataRow, row, measurement);
                        row["LossStatus"] = lossStatus;
                    }
                }
                else
                {
                    row["LossStatus"] = NotSupportedStatus;
                }
            }
            else
            {
                row["LossStatus"] = NotSupportedStatus;
            }

            if (isCoupler)
            {
                row["LossStatus"] = UnknownStatus;
            }
        }

        /// <summary>
        /// Writes LossStatus into the row and returns it. Inside the span window, Launch Level,
        /// Refl. (Possible Echo), Echo and Reflective events are judged with threshold item 0, and
        /// all other types with item 1; merged events use GetPassFailStatusForMergedEvent. With an
        /// empty threshold list these branches write nothing, and the value already in the row is
        /// returned. Rows outside the window, without a title number or without thresholds get
        /// NotSupportedStatus.
        /// </summary>
        private static int CalculateEventLossStatus(ResultDataColumn resultDataColumn, DataRow dataRow, DataRow row, IMeasurement measurement)
        {
            if (resultDataColumn != null)
            {
                if (row["CableReportEventTitleNumber"].ToString() != string.Empty)
                {
                    if (resultDataColumn.ThresholdItems != null)
                    {
                        // Span start condition.
                        if (IsSpanStartEvent && !IsSpanEndEvent)
                        {
                            if (row["Type"].ToString() != "Launch Level" &&
                                row["Type"].ToString() != "Refl. (Possible Echo)" &&
                                row["Type"].ToString() != "Echo" &&
                                row["Type"].ToString() != "Reflective")
                            {
                                if (resultDataColumn.ThresholdItems != null)
                                {
                                    if (resultDataColumn.ThresholdItems.Count > 0)
                                    {
                                        if (resultDataColumn.ThresholdItems[1] != null)
                                        {
                                            if (dataRow["Event_Object"] is Ralsanex.Otdr.PhysicalEvent)
                                            {
                                                var evt = (Ralsanex.Otdr.PhysicalEvent)dataRow["Event_Object"];
                                                if (evt.SubEvents.Count > 0)
                                                {
                                                    row["LossStatus"] =
                                                        ReportDataBaseBuilder.GetStatusInt(
                                                            OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(
                                                                measurement.MeasurementThresholds,
                                                                (double)resultDataColumn.ThresholdItems[0].WaveLength
                                                                    .Value,
                                                                evt,
                                                                true,
                                                                false).ToString());
                                                }
                                                else
                                                {
                                                    row["LossStatus"] =
                                                        ReportDataBaseBuilder.GetStatusInt(
                                                            resultDataColumn.ThresholdItems[1].GetVerdict(
                                                                Math.Round(
                                                                    Convert.ToDouble(
                                                                        dataRow[Resource.Loss]),
                                                                    (int)resultDataColumn.ThresholdItems[1].WarningValue.SignificantDigit.Value)).ToString());
                                                }
                                            }
                                            else
                                            {
                                                row["LossStatus"] =
                                                    ReportDataBaseBuilder.GetStatusInt(
                                                        resultDataColumn.ThresholdItems[1].GetVerdict(
                                                            Math.Round(
                                                                Convert.ToDouble(
                                                                    dataRow[Resource.Loss]),
                                                                (int)resultDataColumn.ThresholdItems[1].WarningValue.SignificantDigit.Value)).ToString());
                                            }
                                        }
                                        else
                                        {
                                            row["LossStatus"] =
                                                NotSupportedStatus;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (resultDataColumn.ThresholdItems != null)
                                {
                                    if (resultDataColumn.ThresholdItems.Count > 0)
                                    {
                                        if (resultDataColumn.ThresholdItems[0] != null)
                                        {
                                            if (dataRow["Event_Object"] is Ralsanex.Otdr.PhysicalEvent)
                                            {
                                                var evt = (Ralsanex.Otdr.PhysicalEvent)dataRow["Event_Object"];
                                                if (evt.SubEvents.Count > 0)
                                                {
                                                    row["LossStatus"] = ReportDataBaseBuilder.GetStatusInt(OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(measurement.MeasurementThresholds, (double)resultDataColumn.ThresholdItems[0].WaveLength.Value, evt, true, false).ToString());
                                                }
                                                else
                                                {
                                                    row["LossStatus"] = ReportDataBaseBuilder.GetStatusInt(resultDataColumn.ThresholdItems[0].GetVerdict(Math.Round(Convert.ToDouble(dataRow[Resource.Loss]), (int)resultDataColumn.ThresholdItems[0].WarningValue.SignificantDigit.Value)).ToString());
                                                }
                                            }
                                            else
                                            {
                                                row["LossStatus"] = ReportDataBaseBuilder.GetStatusInt(resultDataColumn.ThresholdItems[0].GetVerdict(Math.Round(Convert.ToDouble(dataRow[Resource.Loss]), (int)resultDataColumn.ThresholdItems[0].WarningValue.SignificantDigit.Value)).ToString());
                                            }
                                        }
                                        else
                                        {
                                            row["LossStatus"] = NotSupportedStatus;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            row["LossStatus"] = NotSupportedStatus;
                        }
                    }
                    else
                    {
                        row["LossStatus"] = NotSupportedStatus;
                    }
                }
                else
                {
                    row["LossStatus"] = NotSupportedStatus;
                }
            }
            else
            {
                row["LossStatus"] = NotSupportedStatus;
            }

            return (int)row["LossStatus"];
        }

        /// <summary>
        /// Fills the Event{n} and Location{n} columns of the first LocationTable row for title
        /// number n. A column that already holds text is kept, so the first event written for a
        /// position wins. Event numbers 0 and -1 are never written.
        /// </summary>
        private static void FillLocationTable(DataSet ds, DataRow row)
        {
            DataRow[] drTempLocation = ds.Tables["LocationTable"].Select();
            if (drTempLocation.Length != 0)
            {
                if (drTempLocation[0]["Event" + Convert.ToInt32(row["CableReportEventTitleNumber"])].ToString() == string.Empty
                    && Convert.ToInt32(row["CableReportEventNumber"]) != 0 && Convert.ToInt32(row["CableReportEventNumber"]) != -1)
                {
                    drTempLocation[0]["Event" + Convert.ToInt32(row["CableReportEventTitleNumber"])] = row["CableReportEventNumber"];
                }

                if (drTempLocation[0]["Location" + Convert.ToInt32(row["CableReportEventTitleNumber"])].ToString() == string.Empty)
                {
                    drTempLocation[0]["Location" + Convert.ToInt32(row["CableReportEventTitleNumber"])] = row["Location"];
                }

                drTempLocation[0].AcceptChanges();
            }
        }

        private static void AssignStaticVariables(double averageLoss, double minLoss, double maxLoss)
        {
            staticAverageLoss = averageLoss;
            staticMaxLoss = maxLoss;
            staticMinLoss = minLoss;
        }

        /// <summary>
        /// Check if it is a span start event.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="dataRow">The row in the event data table.</param>
        /// <returns>True for span start event false otherwise.</returns>
        private bool CheckIfSpanStart(IMeasurement measurement, DataRow dataRow)
        {
            // Getting the span start event.
            if (measurement.MeasurementType == "OTDR")
            {
                // OTDR: bit 64 of the event status marks the span start. Nothing here sets the
                // static flag back to false, so it stays true for the rest of the call, and
                // spanStartEventNumber records the position.
                if (dataRow["Event_Object"] is Ralsanex.Otdr.PhysicalEvent physicalEvent)
                {
                    if ((((int)physicalEvent.Status) & 64) == 64)
                    {
                        IsSpanStartEvent = true;
                        spanStartEventNumber = (int)dataRow["EventPosition"];
                    }
                }
            }
            else if (measurement.MeasurementType == "BDR")
            {
                // BDR: every row counts as past the span start, and its own position becomes
                // spanStartEventNumber.
                IsSpanStartEvent = true;
                spanStartEventNumber = (int)dataRow["EventPosition"];
            }

            return IsSpanStartEvent;
        }

        /// <summary>
        /// Calculates the section threshold status.
        /// </summary>
        /// <param name="thresholdStatus">The threshold status.</param>
        /// <param name="row">The row in the dataset containing value from OTDREvents datatable.</param>
        /// <param name="directionInt">The directional integer depending on the measurement MeasurementType and measurement direction.</param>
        /// <param name="measurement">The IMeasurement.</param>
        /// <returns>The section threshold status.</returns>
        private static string CalculateSectionThresholdStatus(string thresholdStatus, DataRow row, int directionInt, IMeasurement measurement)
        {
            int quotient = 0;
            int statusToken;
            // Splits the trace's string into tokens and edits the one at IndexID - 1. The string
            // is returned unchanged when it has fewer tokens, when the measurement has no
            // thresholds, or when the row is outside the span window.
            var split = thresholdStatus.TrimEnd('_').Split('_');
            if (split.Length >= Convert.ToInt32(row["IndexID"]) && measurement.MeasurementThresholds != null)
            {
                statusToken = Convert.ToInt32(split[Convert.ToInt32(row["IndexID"]) - 1]);
                if (IsSpanStartEvent && !IsSpanEndEvent)
                {
                    int lastTwoDigits;
                    // DivRem hands back the remainder through out, so lastTwoDigits = token % 100
                    // and quotient = token % 1000.
                    Math.DivRem(statusToken, 100, out lastTwoDigits);
                    // The token's last three digits are rebuilt. The hundreds digit becomes the
                    // attenuation status, and the units add EventChanged and the old last two
                    // digits. Example: 22200 minus 200 is 22000, and attenuation 0 leaves 22000.
                    // Attenuation 1 on a changed section gives 22101. A starred token 22210 with
                    // attenuation 2 gives 22000 + 200 + 10 = 22210.
                    Math.DivRem(statusToken, 1000, out quotient);
                    if (quotient > 0)
                    {
                        statusToken -= quotient;
                    }

                    if (Convert.ToInt32(row["EventChanged"]) == 1)
                    {
                        statusToken += Convert.ToInt32(row["AttenuationStatus"]) * 100 +
                                        Convert.ToInt32(row["EventChanged"]);
                    }
                    else
                    {
                        statusToken += Convert.ToInt32(row["AttenuationStatus"]) * 100;
                    }

                    if (lastTwoDigits > 0)
                    {
                        statusToken += lastTwoDigits;
                    }

                    // Results shorter than five digits are left-padded with zeros: three digits
                    // get "00", four digits get "0", and a single digit becomes "00000". A
                    // two-digit result leaves the old token in place.
                    if (statusToken.ToString().Length != 5)
                    {
                        if (statusToken.ToString().Length == 1)
                        {
                            split[Convert.ToInt32(row["IndexID"]) - 1] = "00000";
                        }

                        if (statusToken.ToString().Length == 3)
                        {
                            split[Convert.ToInt32(row["IndexID"]) - 1] = "00" + statusToken;
                        }
                        else if (statusToken.ToString().Length == 4)
                        {
                            split[Convert.ToInt32(row["IndexID"]) - 1] = "0" + statusToken;
                        }
                    }
                    else
                    {
                        split[Convert.ToInt32(row["IndexID"]) - 1] = statusToken.ToString();
                    }

                    // Rejoins the tokens with '_' and no trailing separator, the same form
                    // FillThresholdStatus stores.
                    thresholdStatus = string.Empty;

                    foreach (var s in split)
                    {
                        if (thresholdStatus == string.Empty)
                        {
                            thresholdStatus = s;
                        }
                        else
                        {
                            thresholdStatus += '_' + s;
                        }
                    }
                }
            }

            return thresholdStatus;
        }

        /// <summary>
        /// Fill attenuation threshold status.
        /// </summary>
        /// <param name="ds">DataSet.</param>
        /// <param name="k">Integer.</param>
        /// <param name="thresholdStatus">String thresholdStatus.</param>
        /// <param name="measurementType">MeasurementType.</param>
        private void FillAttenuationThresholdStatus(DataSet ds, int k, string thresholdStatus, string measurementType)
        {
            // Stores the string, minus any trailing '_', on every section row of the trace named
            // measurementType + k, e.g. 'BDR10002'. Repeated calls overwrite it.
            DataRow[] drOtdrSingleTraceSectionEvent = ds.Tables["OtdrSingleTraceSectionEvent"].Select("OTDRID='" + measurementType + k + "'");
            if (drOtdrSingleTraceSectionEvent.Length != 0)
            {
                foreach (DataRow dataRow in drOtdrSingleTraceSectionEvent)
                {
                    dataRow["ThresholdStatus"] = thresholdStatus.TrimEnd('_');
                    dataRow.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Fill event threshold status.
        /// </summary>
        /// <param name="ds">DataSet.</param>
        /// <param name="k">DataSet k.</param>
        /// <param name="thresholdStatus">String thresholdStatus.</param>
        /// <param name="measurementType">MeasurementType.</param>
        private static void FillThresholdStatus(DataSet ds, int k, string thresholdStatus, string measurementType)
        {
            // The same write for the event table. The string is built with a '_' after each token,
            // and the last one is trimmed here.
            DataRow[] drOtdrSingleTraceEvent = ds.Tables["OtdrSingleTraceEvent"].Select("OTDRID='" + measurementType + k + "'");
            if (drOtdrSingleTraceEvent.Length != 0)
            {
                foreach (DataRow dataRow in drOtdrSingleTraceEvent)
                {
                    dataRow["ThresholdStatus"] = thresholdStatus.TrimEnd('_');
                    dataRow.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// BuildThresholdStatus.
        /// </summary>
        /// <param name="thresholdStatus">The current threshold status.</param>
        /// <param name="row">The current selected row.</param>
        /// <returns>The build Threshold Status.</returns>
        private string BuildThresholdStatus(string thresholdStatus, DataRow row)
        {
            // Appends this event's token: the loss status, the reflectance status, then "200".
            // With a star it is "2" followed by 10, since the star is set only for modified or
            // added events. Example: statuses 2 and 2 give "22200", or "22210" with a star.
            if (this.showStar == "*")
            {
                var isModifiedOrAdded = (bool)row["EventModified"];
                if (!isModifiedOrAdded)
                {
                    isModifiedOrAdded = (bool)row["IsEventAdded"];
                }

                thresholdStatus += row["LossStatus"] + row["ReflStatus"].ToString() + "2" +
                                   (Convert.ToInt32(isModifiedOrAdded) * 10) + '_';
            }
            else
            {
                thresholdStatus += row["LossStatus"] + row["ReflStatus"].ToString() + "200" + '_';
            }

            return thresholdStatus;
        }

        /// <summary>
        /// Accumulates sum, minimum and maximum loss over the rows; a DBNull loss reuses the
        /// previous row's value. The summary rows are rewritten after each row, so the last write
        /// holds the full result. Example: losses 0.2 and 0.4 give average 0.6 / 2 = 0.3, minimum
        /// 0.2 and maximum 0.4.
        /// </summary>
        private static void BuildStasticalRowOtdrEventTable(DataSet ds, DataRow[] dr, int z, out double averageLoss, out double minLoss, out double maxLoss, string lossDirection)
        {
            averageLoss = 0;
            minLoss = double.NaN;
            maxLoss = double.NaN;
            double loss = 0;
            foreach (DataRow tempDr in dr)
            {
                if (tempDr[Resource.Loss] != DBNull.Value)
                {
                    loss = Convert.ToDouble(tempDr[Resource.Loss]);
                }

                if (!double.IsNaN(averageLoss))
                {
                    averageLoss += loss;
                }
                else
                {
                    averageLoss = loss;
                }

                if (!double.IsNaN(minLoss))
                {
                    if (minLoss > loss)
                    {
                        minLoss = loss;
                    }
                }
                else
                {
                    minLoss = loss;
                }

                if (!double.IsNaN(maxLoss))
                {
                    if (maxLoss < loss)
                    {
                        maxLoss = loss;
                    }
                }
                else
                {
                    maxLoss = loss;
                }

                FillStasticalRowOtdrEventTable(ds, dr, z, averageLoss, minLoss, maxLoss, lossDirection);
            }
        }

        /// <summary>
        /// Writes the average (the sum divided by the row count), the minimum and the maximum into
        /// column lossDirection + z of the Average, Min and Max rows. Min is written only when the
        /// Average row exists, and Max only when the Min row exists, because each check tests the
        /// previous selection.
        /// </summary>
        private static void FillStasticalRowOtdrEventTable(
            DataSet ds, DataRow[] dr, int z, double averageLoss, double minLoss, double maxLoss, string lossDirection)
        {
            var drTemp = ds.Tables["OtdrEventTable"].Select("TraceID= 'Average'");
            if (drTemp.Length != 0)
            {
                if (!(double.IsNaN(averageLoss)))
                {
                    drTemp[0][lossDirection + z] = averageLoss / dr.Length;
                    drTemp[0].AcceptChanges();
                }
            }

            if (drTemp.Length != 0)
            {
                drTemp = ds.Tables["OtdrEventTable"].Select("TraceID= 'Min'");
                if (!(double.IsNaN(minLoss)))
                {
                    drTemp[0][lossDirection + z] = minLoss;
                    drTemp[0].AcceptChanges();
                }
            }

            if (drTemp.Length != 0)
            {
                drTemp = ds.Tables["OtdrEventTable"].Select("TraceID= 'Max'");
                if (!(double.IsNaN(maxLoss)))
                {
                    drTemp[0][lossDirection + z] = maxLoss;
                    drTemp[0].AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Builds the status cell one direction at a time: direction 0 starts the text, and
        /// directions 1 and 2 append to what is already in the cell. Example with loss statuses 2,
        /// 0 and 2 and no star: "2--", then "2--0--", then "2--0--2". Any other direction gives an
        /// empty string.
        /// </summary>
        private string CalculateLossStatusForRelianceReport(IMeasurement measurement, DataRow row, DataRow dataRow, string previousEventStatus)
        {
            // Since four postions are needed and the count of the xml data is till 3.
            var eventStatus = string.Empty;
            switch (Convert.ToInt32(dataRow[Resource.EventTable_DirectionColumn]))
            {
                // For now updating trace A to B and average for bidirectional.
                case 0:
                    // First eventstatus.
                    eventStatus = row["LossStatus"] + "-" + this.showStar + "-";
                    break;
                case 1:
                    // Previous event trace value and current event trace value.
                    eventStatus = previousEventStatus + row["LossStatus"] + "-" + this.showStar + "-";
                    break;
                case 2:
                    // Previous event trace value and current event trace value.
                    eventStatus = previousEventStatus + row["LossStatus"];
                    break;
            }

            return eventStatus;
        }

        /// <summary>
        /// CalculateCumulative.
        /// </summary>
        /// <param name="ds">DataSet.</param>
        /// <param name="otdrId">OtdrId.</param>
        /// <param name="measurement">IMeasurement.</param>
        /// <param name="maxCountofEventNumber">int maxCountofEventNumber.</param>
        private void CalculateCumulative(DataSet ds, int otdrId, IMeasurement measurement, int maxCountofEventNumber)
        {
            DataRow[] drOtdrSingleTraceEvent = null;
            DataRow[] drOtdrSingleTraceSectionEvent = null;
            // The span include flags default to the properties, and are replaced by the values
            // stored in the file when UseCalculationThresholdsFromFile is set.
            var includeSpanStart = this.otdrProperties.IncludeSpanStartValues;
            var includeSpanEnd = this.otdrProperties.IncludeSpanEndValues;
            double spanStartEventLocation = 0;
            double spanEndEventLocation = 0;

            // The span start and end positions are converted into the display distance unit, so
            // they can be compared with the rows' Location text. A missing reader object, event
            // table or span event leaves the position at 0.
            if (measurement.MeasurementType == "BDR")
            {
                if (this.otdrProperties.UseCalculationThresholdsFromFile)
                {
                    includeSpanStart = ((Ralsanex.Otdr.BidirectionalTrace)measurement.MeasurementReaderObject).IncludeSpanStart;
                    includeSpanEnd = ((Ralsanex.Otdr.BidirectionalTrace)measurement.MeasurementReaderObject).IncludeSpanEnd;
                }

                if ((Ralsanex.Otdr.BidirectionalTrace)measurement.MeasurementReaderObject != null)
                {
                    if (((Ralsanex.Otdr.BidirectionalTrace)measurement.MeasurementReaderObject).EventTable != null)
                    {
                        if (((Ralsanex.Otdr.BidirectionalTrace)measurement.MeasurementReaderObject).EventTable.SpanStartEvent != null)
                        {
                            spanStartEventLocation = OtdrBaseFileProcessing.TransformValueByMeters(
                                ((Ralsanex.Otdr.BidirectionalTrace)measurement.MeasurementReaderObject).EventTable
                                .SpanStartEvent.Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                        }

                        if (((Ralsanex.Otdr.BidirectionalTrace)measurement.MeasurementReaderObject).EventTable.SpanEndEvent != null)
                        {
                            spanEndEventLocation = OtdrBaseFileProcessing.TransformValueByMeters(
                                ((Ralsanex.Otdr.BidirectionalTrace)measurement.MeasurementReaderObject).EventTable.SpanEndEvent.Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                        }
                    }
                }

                // Only the first trace of the call, otdrId, gets cumulative values; for BDR the
                // traces otdrId + 1 and otdrId + 2 get none.
                drOtdrSingleTraceEvent = ds.Tables["OtdrSingleTraceEvent"].Select("OTDRID= 'BDR" + otdrId + "'");
                drOtdrSingleTraceSectionEvent = ds.Tables["OtdrSingleTraceSectionEvent"].Select("OTDRID= 'BDR" + otdrId + "'");
            }
            else if (measurement.MeasurementType == "OTDR")
            {
                if (this.otdrProperties.UseCalculationThresholdsFromFile)
                {
                    includeSpanStart = ((Ralsanex.Otdr.SinglePulseTrace)measurement.MeasurementReaderObject).IncludeSpanStart;
                    includeSpanEnd = ((Ralsanex.Otdr.SinglePulseTrace)measurement.MeasurementReaderObject).IncludeSpanEnd;
                }

                if ((Ralsanex.Otdr.SinglePulseTrace)measurement.MeasurementReaderObject != null)
                {
                    if (((Ralsanex.Otdr.SinglePulseTrace)measurement.MeasurementReaderObject).EventTable != null)
                    {
                        if (((Ralsanex.Otdr.SinglePulseTrace)measurement.MeasurementReaderObject).EventTable.SpanStartEvent != null)
                        {
                            spanStartEventLocation = OtdrBaseFileProcessing.TransformValueByMeters(
                                ((Ralsanex.Otdr.SinglePulseTrace)measurement.MeasurementReaderObject).EventTable.SpanStartEvent.Position,
                                ServiceRepository.ApplicationSetting.DistanceUnit);
                        }

                        if (((Ralsanex.Otdr.SinglePulseTrace)measurement.MeasurementReaderObject).EventTable.SpanEndEvent != null)
                        {
                            spanEndEventLocation = OtdrBaseFileProcessing.TransformValueByMeters(
                                ((Ralsanex.Otdr.SinglePulseTrace)measurement.MeasurementReaderObject).EventTable.SpanEndEvent.Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                        }
                    }
                }

                drOtdrSingleTraceEvent = ds.Tables["OtdrSingleTraceEvent"].Select("OTDRID= 'OTDR" + otdrId + "'");
                drOtdrSingleTraceSectionEvent = ds.Tables["OtdrSingleTraceSectionEvent"].Select("OTDRID= 'OTDR" + otdrId + "'");
            }

            // Nothing is done unless the trace has both event rows and section rows.
            if (drOtdrSingleTraceEvent.Length != 0 && drOtdrSingleTraceSectionEvent.Length != 0)
            {
                var loopCounter = 0;
                var cumulativeCount = 0;
                foreach (var dataRow in drOtdrSingleTraceEvent)
                {
                    double eventLocation = 0;
                    // A Location that does not parse is taken as 0.
                    double.TryParse(dataRow["Location"].ToString(), out eventLocation);

                    var included = false;
                    // Locations are compared at four decimals. An event at the span start or span
                    // end is included only if its include flag is set; all other events are always
                    // included.
                    if (Math.Round(eventLocation, 4) == Math.Round(spanStartEventLocation, 4))
                    {
                        included = includeSpanStart;
                    }
                    else if (Math.Round(eventLocation, 4) == Math.Round(spanEndEventLocation, 4))
                    {
                        included = includeSpanEnd;
                    }
                    else
                    {
                        included = true;
                    }

                    // Event cumulative loss values addition.
                    if (dataRow["CableReportEventTitleNumber"].ToString() != string.Empty && Convert.ToInt32(dataRow["EventNumber"]) != 0)
                    {
                        // Event and section values feed one running total in row order: an event
                        // loss of 0.5 gives "0.500", then a section loss of 0.2 gives "0.700". An
                        // excluded span event adds nothing, but its section can still be counted.
                        if (included)
                        {
                            if (dataRow["Loss"].ToString() == string.Empty)
                            {
                                dataRow["Cumulative"] = this.CalculateCumulativeValue(0);
                            }
                            else
                            {
                                dataRow["Cumulative"] = this.CalculateCumulativeValue((double)dataRow["Loss"]);
                            }

                            dataRow.AcceptChanges();
                        }

                        // Section cumulative loss values addition.
                        if (Convert.ToInt32(dataRow["EventNumber"]) != 0 && loopCounter < drOtdrSingleTraceSectionEvent.Length)
                        {
                            // The section at the same index as the event row is used, and at most
                            // maxCountofEventNumber - 2 sections get a value. For example, five
                            // numbered events leave eventCount at 6, allowing four sections.
                            if (cumulativeCount < maxCountofEventNumber - 2)
                            {
                                var drTemp = drOtdrSingleTraceSectionEvent[loopCounter];
                                if (drTemp["Loss"].ToString() == string.Empty)
                                {
                                    drTemp["Cumulative"] = this.CalculateCumulativeValue(0);
                                }
                                else
                                {
                                    drTemp["Cumulative"] = this.CalculateCumulativeValue((double)drTemp["Loss"]);
                                }

                                drTemp.AcceptChanges();
                                cumulativeCount++;
                            }
                        }
                    }

                    // Counts every event row, numbered or not, so it stays aligned with the
                    // section row index.
                    loopCounter++;
                }
            }
        }

        /// <summary>
        /// CalculateCumulativeValue.
        /// </summary>
        /// <param name="p">Double value.</param>
        /// <returns>Calculated CumulativeValue.</returns>
        private string CalculateCumulativeValue(double p)
        {
            // Adds to the per-object running total and returns it with three decimals in the
            // current culture; 0.5 + 0.25 gives "0.750".
            this.cumulativeValue += p;
            return this.cumulativeValue.ToString("F3");
        }

        private void SetStatus(DataRow row, IMeasurement measurement, int i, ResultDataColumn resultDataColumn, string columnInDataSet, string column, string eventTableName)
        {
            if (resultDataColumn != null)
            {
                if (resultDataColumn.ThresholdItems != null)
                {
                    if (i == measurement.MeasurementResultData[eventTableName].Rows.Count)
                    {
                        i--;
                    }

                    if (resultDataColumn.ThresholdItems[0].GetVerdict((double)measurement.MeasurementResultData[eventTableName].Rows[i][resultDataColumn.ColumnName]).ToString() == "Fail")
                    {
                        row[columnInDataSet] = FailStatus;
                    }
                    else if (resultDataColumn.ThresholdItems[0].GetVerdict((double)measurement.MeasurementResultData[eventTableName].Rows[i][resultDataColumn.ColumnName]).ToString() == "Warning")
                    {
                        row[columnInDataSet] = WarningStatus;
                    }
                    else
                    {
                        row[columnInDataSet] = PassStatus;
                    }
                }
                else
                {
                    row[columnInDataSet] = PassStatus;
                }
            }
        }

        /// <summary>
        /// Removed the unwanted code for the Otdrinfo tables.
        /// </summary>
        /// <param name="ds">The dataset.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="id">The current MeasurementId.</param>
        public void BuildOtdrSingleTraceTable(DataSet ds, IMeasurement measurement, int id)
        {
            // j is always 1, so every OtdrSingleTrace row gets CableReportID 1.
            var j = 1;
            var row = ds.Tables["OtdrSingleTrace"].NewRow();

            // OTDRID is 'OTDR' + id for OTDR, but the bare id for BDR.
            if (measurement.MeasurementType == "OTDR")
            {
                row["OTDRID"] = "OTDR" + id;
            }
            else if (measurement.MeasurementType == "BDR")
            {
                row["OTDRID"] = id;
            }

            // All identification values are read as display text from groups of the Identification
            // data, with group names looked up through the resource manager.
            var fileName = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["FileName"].DisplayValue;
            row["FileName"] = fileName;
            row["TestDate"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue;
            row["TestTime"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Test time"].DisplayValue;
            row["JobID"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Job ID"].DisplayValue;
            row["CableID"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers0"].DisplayValue;

            // the fiber id displayed in single trace report is identifiers1 field.
            row["FiberId"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue;
            row["Customer"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Customer"].DisplayValue;
            row["Contractor"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Company"].DisplayValue;
            row["Comments"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue;

            // location A , Operator A and Model have been interchanged. Bug fix:72849.
            row["LocationA"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers2"].DisplayValue;
            row["OperatorA"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].DisplayValue;
            row["Model"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("LocationA")].Fields["Unit model"].DisplayValue;
            row["SerialNumber"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].DisplayValue;

            /*
              * ' BUG Fix 18402. The cablereportID is duplicated in the Otdrinfo table and so with cablestations.
              */
            row["CableReportID"] = j;

            row["LocationB"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers3"].DisplayValue;
            row["OperatorB"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Operator B"].DisplayValue;
            // FiberCore is built from the Fiber Code in the first row of Measurement Details
            // Table.
            row["FiberCore"] = this.fillMatchInfo.FiberCodeString((Ralsanex.Kernos.Optical.FiberCode)measurement.MeasurementResultData["Measurement Details Table"].Rows[0]["Fiber Code"]);
            // MatchID is resolved before the row is added, so the lookup of existing rows cannot
            // find the new row itself.
            this.MatchIdOperations(ds, measurement, id, row);

            ds.Tables["OtdrSingleTrace"].Rows.Add(row);
        }

        /// <summary>
        /// The match id operations as to Bug 18151.
        /// </summary>
        /// <param name="ds">The dataset.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="bidirId">The bidirectional Id.</param>
        /// <param name="row">The current row.</param>
        private void MatchIdOperations(DataSet ds, IMeasurement measurement, int bidirId, DataRow row)
        {
            DataRow drAlreadyExists;
            // fiberId comes from the same Identifiers1 field that BuildOtdrSingleTraceTable writes
            // as FiberId, but is read through Value rather than DisplayValue.
            var fiberId = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value.ToString();

            /*
             * ' Getting the existing row for a perticular fiberId for all the bidirectional measurements.
             * ' If it doesnt exist, a matchId is returned depending upon the fiberId.
             */

            drAlreadyExists = this.GetRowForFiberId(ds.Tables["OtdrSingleTrace"], fiberId, row["Wavelength"].ToString());

            // When a row with the same fiber id and wavelength already exists, MatchID stays
            // unset.
            if (drAlreadyExists == null)
            {
                row["MatchID"] = this.GetMatchId(ds, fiberId);
            }
        }

        /// <summary>
        /// Matches FiberID and Wavelength case-insensitively. The loop does not stop early, so it
        /// returns the last matching row, or null when none matches.
        /// </summary>
        private DataRow GetRowForFiberId(DataTable dataTable, string fiberId, string waveLength)
        {
            DataRow result = null;

            foreach (DataRow dataRow in dataTable.Rows)
            {
                if (this.fieldComparer.CompareString(dataRow["FiberID"].ToString().ToLower(), fiberId.ToLower()) == 0 && string.Compare(dataRow["Wavelength"].ToString().ToLower(), waveLength.ToLower()) == 0)
                {
                    result = dataRow;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the MatchID of the first MatchIDList row whose FiberID matches
        /// case-insensitively, or an empty string when none does.
        /// </summary>
        private object GetMatchId(DataSet ds, string fiberId)
        {
            var matchId = string.Empty;

            // If the connected row is not found.
            var fieldComparer = new FieldComparer();
            foreach (DataRow dataRow in ds.Tables["MatchIDList"].Rows)
            {
                if (fieldComparer.CompareString(dataRow["FiberID"].ToString().ToLower(), fiberId.ToLower()) == 0)
                {
                    matchId = dataRow["MatchID"].ToString();
                    break;
                }
            }

            return matchId;
        }
    }
}
