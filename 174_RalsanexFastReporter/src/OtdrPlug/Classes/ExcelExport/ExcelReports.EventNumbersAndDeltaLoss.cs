/*
 * Supplies the event-level helpers for the OTDR Excel export. It numbers events against a span or
 * a reference trace, decides whether an event is shown, and reduces event types and verdicts to a
 * few classes. It also fills the delta-loss columns between the wavelength1310, wavelength1550 and
 * wavelength1625 measurements, and builds one summary row per UniqueID. The numbering and validity
 * checks read shared instance state: the isEventTableHasReferenceTrace flag, entireEventTable and
 * the spanStartEvent/spanEndEvent fields. They also read the OutsideSpan plug setting, fetched
 * from ServiceRepository on each check. The two delta-loss fillers compare a row's rounded loss
 * with the loss at the same EventPosition in partner measurements and write the absolute
 * difference into whichever delta columns are mapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Contracts.Entities;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Entities;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrPlug.Classes.Entities;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.Otdr;
using Resource = Ralsanex.FastReporter.Otdr.Properties.Resource;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    internal partial class ExcelReports
    {
        /// <summary>
        /// Returns an event's display number as text. An empty string is what the validity checks
        /// below treat as "not in the span".
        /// </summary>
        private string GetEventNo(int evenNo)
        {
            var eventNo = string.Empty;

            if (this.isEventTableHasReferenceTrace)
            {
                // With a reference trace the number comes from the event table's reference
                // mapping, and its -1 result becomes an empty string.
                int refEventValue = this.entireEventTable.GetReferenceEventId(evenNo);

                eventNo = refEventValue != -1 ? refEventValue.ToString() : string.Empty;
            }
            else
            {
                // Without a reference trace the event is numbered against the whole table's
                // MinSpanStart..MaxSpanEnd range.
                eventNo = GetEventNo(evenNo, entireEventTable.MinSpanStart, entireEventTable.MaxSpanEnd);
            }

            return eventNo;
        }

        /// <summary>
        /// Get event number against event number
        /// </summary>
        /// <param name="eventNo">Event no</param>
        /// <param name="spanStartCol">span start no</param>
        /// <param name="spanEndCol">span end no</param>
        /// <returns>event no</returns>
        private string GetEventNo(int eventNo, int spanStartCol, int spanEndCol)
        {
            // Numbers the event from 1 inside the span, whichever bound is larger. Example: start
            // 3, end 7, event 5 gives 5-3+1 = "3". Start 7, end 3 also gives "3", because the
            // lower bound 3 is subtracted. Event 9 gives "". If either bound is -1 there is no
            // span, so the result stays empty.
            var spanEventNo = string.Empty;

            if (!spanStartCol.Equals(-1) && !spanEndCol.Equals(-1))
            {
                if (spanEndCol >= spanStartCol)
                {
                    if (eventNo < spanStartCol)
                    {
                        spanEventNo = string.Empty;
                        return spanEventNo;
                    }

                    // Above the upper bound the result stays empty and control falls through: the
                    // in-range test below is false and the final return yields "".
                    if (eventNo > spanEndCol)
                    {
                        spanEventNo = string.Empty;
                    }

                    if (eventNo >= spanStartCol && eventNo <= spanEndCol)
                    {
                        var eventidatindex = (eventNo - spanStartCol) + 1;
                        spanEventNo = eventidatindex.ToString();
                        return spanEventNo;
                    }
                }
                else if (spanStartCol > spanEndCol)
                {
                    // In a reversed span spanEndCol is the lower bound, so numbering counts up
                    // from it.
                    if (eventNo < spanEndCol)
                    {
                        spanEventNo = string.Empty;
                        return spanEventNo;
                    }

                    if (eventNo > spanStartCol)
                    {
                        spanEventNo = string.Empty;
                    }

                    if ((eventNo >= spanEndCol) && (eventNo <= spanStartCol))
                    {
                        spanEventNo = ((eventNo - spanEndCol) + 1).ToString();
                        return spanEventNo;
                    }
                }
            }

            return spanEventNo;
        }

        /// <summary>
        /// Reduces detailed event types to two classes, NonReflectiveFault and ReflectiveFault. Any
        /// type not listed in the switch, including Unknown itself, returns Unknown.
        /// </summary>
        private OtdrEnums.EventTypeName GetEventType(OtdrEnums.EventTypeName eventTypeName)
        {
            var eventType = OtdrEnums.EventTypeName.Unknown;
            switch (eventTypeName)
            {
                // Non reflective events
                case OtdrEnums.EventTypeName.LaunchLevelNonReflective:
                case OtdrEnums.EventTypeName.PositiveFault:
                case OtdrEnums.EventTypeName.NonReflectiveFault:
                    eventType = OtdrEnums.EventTypeName.NonReflectiveFault;
                    break;
                // Reflective events
                case OtdrEnums.EventTypeName.LaunchLevelReflective:
                case OtdrEnums.EventTypeName.PossibleEcho:
                case OtdrEnums.EventTypeName.Echo:
                case OtdrEnums.EventTypeName.ReflectiveFault:
                    eventType = OtdrEnums.EventTypeName.ReflectiveFault;
                    break;
                default:
                    break;
            }

            return eventType;
        }

        /// <summary>
        /// Decides whether an event column is kept. For a known type, only types that reduce to
        /// NonReflectiveFault can pass, and they must also lie in the span while OutsideSpan is
        /// off. For Unknown only the span checks apply, exactly as in the one-argument overload.
        /// </summary>
        private bool IsValidEvent(int columnNumber, OtdrEnums.EventTypeName tempEventType)
        {
            bool isValidEvent = true;

            if (tempEventType != OtdrEnums.EventTypeName.Unknown)
            {
                // The first span test uses whole-table numbering and applies only without a
                // reference trace. A reflective or other non-NonReflectiveFault type fails here at
                // once. The else-if then repeats the span test against
                // spanStartEvent/spanEndEvent, and that second test applies with or without a
                // reference trace.
                if ((!isEventTableHasReferenceTrace && !ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan && GetEventNo(columnNumber) == string.Empty) || GetEventType(tempEventType) != OtdrEnums.EventTypeName.NonReflectiveFault)
                {
                    isValidEvent = false;
                }
                else if ((!ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan && GetEventNo(columnNumber, spanStartEvent, spanEndEvent) == string.Empty) || GetEventType(tempEventType) != OtdrEnums.EventTypeName.NonReflectiveFault)
                {
                    isValidEvent = false;
                }
            }
            else if (!isEventTableHasReferenceTrace && !ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan && GetEventNo(columnNumber) == string.Empty)
            {
                isValidEvent = false;
            }
            else if (!ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan && GetEventNo(columnNumber, spanStartEvent, spanEndEvent) == string.Empty)
            {
                isValidEvent = false;
            }

            return isValidEvent;
        }

        /// <summary>
        /// Checks whether an event lies inside the span when events outside the span are not shown
        /// </summary>
        /// <param name="eventNumber">Event number</param>
        /// <returns>true if the event is valid</returns>
        private bool IsValidEvent(int eventNumber)
        {
            bool isValidEvent = true;

            // With OutsideSpan on, every event is valid. Otherwise an event fails in two cases:
            // without a reference trace it has no whole-table number, or it has no number within
            // spanStartEvent..spanEndEvent. The second test also runs when a reference trace
            // exists.
            if (!isEventTableHasReferenceTrace && !ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan && GetEventNo(eventNumber) == string.Empty)
            {
                isValidEvent = false;
            }
            else if (!ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan && GetEventNo(eventNumber, spanStartEvent, spanEndEvent) == string.Empty)
            {
                isValidEvent = false;
            }

            return isValidEvent;
        }

        /// <summary>
        /// Checks whether an event is out of defined span or not
        /// </summary>
        /// <param name="otdrEvent"> event to check out of span</param>
        /// <returns> if true, define that event is out of defined span</returns>
        private bool IsEventOutOfSpan(Event otdrEvent, IMeasurement measurement,MeasurementDirection dir)
        {
            // Starts as out of span, and only the three position tests below can clear it, so a
            // null event is reported as out of span.
            bool isOutOfSpan = true;
            double spanStartPos = OtdrBaseFileProcessing.GetSpanStartEventPosition(measurement);
            double spanEndPos = OtdrBaseFileProcessing.GetSpanEndEventPosition(measurement, dir);

            bool isStartEventMod;
            bool isEndEventMod;

            // Only the two out flags are used from this call. They decide whether an event lying
            // exactly on the start or end position counts as inside.
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out isStartEventMod, out isEndEventMod, true, false);
            if (otdrEvent != null)
            {
                // Only PhysicalEvent and BidirectionalPhysicalEvent supply a position; any other
                // event type keeps NaN here.
                double eventPosistion = double.NaN;
                if (otdrEvent is PhysicalEvent)
                {
                    eventPosistion = ((PhysicalEvent)otdrEvent).Position;
                }
                else if (otdrEvent is BidirectionalPhysicalEvent)
                {
                    eventPosistion = ((BidirectionalPhysicalEvent)otdrEvent).Position;
                }

                // The position goes through Utilities.FormatNumber with 6 before the comparisons,
                // including the exact == tests against the span positions.
                eventPosistion = Utilities.FormatNumber(eventPosistion, 6);

                // A position strictly between the bounds is inside. A position equal to a bound is
                // inside only when the matching flag is set. Example: with a span of 0 to 10, an
                // event at 10 is out of span unless isEndEventMod is true.
                if (eventPosistion > spanStartPos && eventPosistion < spanEndPos)
                {
                    isOutOfSpan = false;
                }
                else if (eventPosistion == spanStartPos && isStartEventMod)
                {
                    isOutOfSpan = false;
                }

                else if (eventPosistion == spanEndPos && isEndEventMod)
                {
                    isOutOfSpan = false;
                }
            }

            return isOutOfSpan;
        }

        /// <summary>
        /// Combines two statuses by severity: Fail beats Warning, Warning beats Pass, and Unknown
        /// results only when neither input is Fail, Warning or Pass. Example: Pass with Warning
        /// gives Warning; Pass with Unknown gives Pass.
        /// </summary>
        private Verdict GetEventVerdict(Verdict lossStatus, Verdict reflectanceStatus)
        {
            var varedict = Verdict.Unknown;

            if (lossStatus == Verdict.Fail || reflectanceStatus == Verdict.Fail)
            {
                varedict = Verdict.Fail;
            }
            else if (lossStatus == Verdict.Warning ||
                     reflectanceStatus == Verdict.Warning)
            {
                varedict = Verdict.Warning;
            }
            else if (lossStatus == Verdict.Pass || reflectanceStatus == Verdict.Pass)
            {
                varedict = Verdict.Pass;
            }

            return varedict;
        }

        /// <summary>
        /// validate direction string
        /// </summary>
        /// <param name="direction">Direction to be validated</param>
        /// <returns>correct direction string as per case mentioned in resource manager file.</returns>
        private string GetDirectionString(string direction)
        {
            // Only the empty string maps to "Average"; null or any other text is returned
            // unchanged.
            return direction == string.Empty ? "Average" : direction;
        }

        /// <summary>
        /// Filling event details to datatable.
        /// </summary>
        /// <param name="drExcel"> Row to be filled with OTDR input from FrameView (events). </param>
        /// <param name="eventTableMappingColumns">Event table mapping column.</param>
        /// <param name="measurement">To calculate test event positions and wavelength for specific event</param>
        /// <param name="dr">Getting test event loss and loss coefficient.</param>
        /// <param name="eventsTable">Event table.</param>
        /// <param name="dicMesListPerFiles">Dictionary of measurements per file</param>
        private void FillEventDetailsDeltaLoss(DataRow drExcel, Dictionary<string, string> eventTableMappingColumns,
                                                        IMeasurement measurement, DataRow dr, DataTable eventsTable, Dictionary<string, Dictionary<int, double>> dicMesListPerFiles)
        {
            // Get wavelength_A,eventno_A,eventloss_A,eventType_A of event.
            double wavelength_A = ((IExtendedMeasurement)measurement).MeasurementWavelength;

            // Both columns are unboxed with an int cast, so the row must hold int values in
            // EventPosition and MeasurementID.
            int posA = (int)dr["EventPosition"];
            var measurementId = (int)dr["MeasurementID"];

            // Store event loss in variable.
            double lossA = Math.Round((double)dr[Resource.Loss], otdrProperties.LossPrecisionValue);

            // This flag is true when none of the three delta columns is mapped, and in that case
            // the method returns below with nothing filled.
            bool isDeltaLossMapped = !eventTableMappingColumns.ContainsKey("DeltaAvgLoss1310-1550") &&
                             !eventTableMappingColumns.ContainsKey("DeltaAvgLoss1310-1625") &&
                             !eventTableMappingColumns.ContainsKey("DeltaAvgLoss1550-1625");


            // Check event loss and event type i.e reflective, non reflective.
            if ((double.IsNaN(lossA) || ((wavelength_A != wavelength1310) && (wavelength_A != wavelength1550) && (wavelength_A != wavelength1625))) || (isDeltaLossMapped))
            {
                // Exits when the rounded loss is NaN (Math.Round keeps NaN), when this
                // measurement's wavelength is not exactly one of the three compared fields, or
                // when no delta column is mapped.
                return;
            }

            // The per-file dictionary is keyed by the trimmed file name and maps each measurement
            // ID of that file to its wavelength. A file missing from it gets no delta values.
            bool containsFileKey = dicMesListPerFiles.ContainsKey(measurement.TestFile.FileName.Trim());
            if (!containsFileKey)
            {
                return;
            }

            // Every other measurement of the same file is a candidate partner. The row's own
            // MeasurementID is skipped so an event is never compared with itself.
            foreach (KeyValuePair<int, double> kvp in dicMesListPerFiles[measurement.TestFile.FileName.Trim()])
            {
                if (kvp.Key == measurementId)
                {
                    continue;
                }


                // The partner event is matched by exact EventPosition, and only the first matching
                // row is used.
                DataRow[] drs = eventsTable.Select("MeasurementID=" + kvp.Key.ToString() +
                                                   " and [EventPosition]=" + posA);


                if (drs.Length == 0)
                {
                    continue;
                }

                // The partner wavelength is the dictionary value as stored, and it must equal one
                // of the wavelength fields exactly for any column to be written.
                var wavelength_B = kvp.Value;
                // The delta is the absolute difference of the two losses, each rounded to
                // LossPrecisionValue. Example with precision 2: lossA 0.25 at 1310 and a partner
                // loss of 0.312 at 1550 give |0.31 - 0.25| = 0.06, written as "0.06" to
                // DeltaAvgLoss1310-1550.
                var lossB = Math.Abs(Math.Round((double)drs[0][Resource.Loss], otdrProperties.LossPrecisionValue) - lossA);

                // Each column accepts the wavelength pair in either order. If several partners
                // share a pair, the last one iterated overwrites the earlier value.
                if ((((wavelength_A == wavelength1310) && (wavelength_B == wavelength1550)) || ((wavelength_A == wavelength1550) && (wavelength_B == wavelength1310))) && (eventTableMappingColumns.ContainsKey("DeltaAvgLoss1310-1550")))
                {
                    drExcel["DeltaAvgLoss1310-1550"] = lossB.ToString("F" + otdrProperties.LossPrecisionValue);
                }

                if ((((wavelength_A == wavelength1310) && (wavelength_B == wavelength1625)) || ((wavelength_A == wavelength1625) && (wavelength_B == wavelength1310))) && (eventTableMappingColumns.ContainsKey("DeltaAvgLoss1310-1625")))
                {
                    drExcel["DeltaAvgLoss1310-1625"] = lossB.ToString("F" + otdrProperties.LossPrecisionValue);
                }

                if ((((wavelength_A == wavelength1550) && (wavelength_B == wavelength1625)) || ((wavelength_A == wavelength1625) && (wavelength_B == wavelength1550))) && (eventTableMappingColumns.ContainsKey("DeltaAvgLoss1550-1625")))
                {
                    drExcel["DeltaAvgLoss1550-1625"] = lossB.ToString("F" + otdrProperties.LossPrecisionValue);
                }
            }
        }

        /// <summary>
        /// Filling event details to datatable.
        /// </summary>
        /// <param name="drExcel"> Row to be filled with OTDR input from FrameView (events). </param>
        /// <param name="eventTableMappingColumns">Event table mapping column.</param>
        /// <param name="measurement">To calculate test event positions and wavelength for specific event</param>
        /// <param name="dr">Getting test event loss and loss coefficient.</param>
        /// <param name="eventFixedColumnTable">Events fixed value data table which contains wave length and no key columns</param>
        /// <param name="eventsTable">Event table.</param>
        private void FillBdrEventDetailsForDeltaLoss(DataRow drExcel, Dictionary<string, string> eventTableMappingColumns,
                                                       IMeasurement measurement, DataRow dr, DataTable eventsTable, DataTable eventFixedColumnTable, string mesFiberId)
        {
            // Get wavelength_A,eventno_A,eventloss_A,eventType_A of event.
            double wavelength_A = ((IExtendedMeasurement)measurement).MeasurementWavelength;
            // Uses the same delta-loss scheme as FillEventDetailsDeltaLoss. Here, though, partners
            // come from eventFixedColumnTable by fiber identifier and are limited to the BA
            // direction.
            int posA = (int)dr["EventPosition"];


            // Store event loss in variable.
            var lossA = Math.Round((double)dr[Resource.Loss], otdrProperties.LossPrecisionValue);

            // Check event loss and event type i.e reflective, non reflective.
            if ((double.IsNaN(lossA)) || (wavelength_A != wavelength1310) &&
                (wavelength_A != wavelength1550) && (wavelength_A != wavelength1625) || !IsEventTableMappingContainsKey(eventTableMappingColumns))
            {
                // Returns on a NaN loss, on a wavelength outside the three compared ones, or when
                // no delta column is mapped. Because && binds tighter than ||, the three
                // wavelength inequalities form one term.
                return;
            }

            // Get data rows related to same fiber.
            var drs = eventFixedColumnTable.Select($@"{ServiceRepository.ResourceManager.GetString("Identifiers")}='{Utilities.ReplaceEscapeChars(mesFiberId ?? string.Empty)}' and [{Resource.EventTable_DirectionColumn}]={(int)MeasurementDirection.BA} and [{Resource.WaveLength}]<>{wavelength_A}");

            // Partner rows must share the fiber identifier, held in the column named by the
            // "Identifiers" resource string; a null mesFiberId is treated as empty. They must also
            // be in direction BA and have a wavelength different from this measurement's. If no
            // such row exists, nothing is written.
            if (drs.Length == 0)
            {
                return;
            }

            foreach (var row in drs)
            {
                // The wavelength is parsed from the cell's text and rounded to a whole number,
                // midpoints away from zero, before the exact comparisons. Example: 1549.5 becomes
                // 1550.
                var wavelength_B = Math.Round(double.Parse(row[Resource.WaveLength].ToString()), 0, MidpointRounding.AwayFromZero);
                var mesIdB = (int)row["MeasurementID"];

                if ((wavelength_B != wavelength1310) && (wavelength_B != wavelength1550) && (wavelength_B != wavelength1625))
                {
                    continue;
                }

                // The partner event must sit at the same EventPosition and also be in direction
                // BA; only the first match is used.
                var eventRow = eventsTable.Select("MeasurementID=" + mesIdB.ToString() +
                                                   " and [EventPosition]=" + posA + " and [" + Resource.EventTable_DirectionColumn + "]=" + (int)MeasurementDirection.BA);
                if (eventRow.Length == 0)
                {
                    continue;
                }

                // Same rounding and absolute difference as in FillEventDetailsDeltaLoss.
                var lossB = Math.Abs(Math.Round((double)eventRow[0][Resource.Loss], otdrProperties.LossPrecisionValue) - lossA);

                // Wavelength pairs match in either order, and a later partner with the same pair
                // overwrites an earlier value.
                if ((((wavelength_A == wavelength1310) && (wavelength_B == wavelength1550)) || ((wavelength_A == wavelength1550) && (wavelength_B == wavelength1310))) && (eventTableMappingColumns.ContainsKey("DeltaAvgLoss1310-1550")))
                {
                    drExcel["DeltaAvgLoss1310-1550"] = lossB.ToString("F" + otdrProperties.LossPrecisionValue);
                }

                if ((((wavelength_A == wavelength1310) && (wavelength_B == wavelength1625)) || ((wavelength_A == wavelength1625) && (wavelength_B == wavelength1310))) && (eventTableMappingColumns.ContainsKey("DeltaAvgLoss1310-1625")))
                {
                    drExcel["DeltaAvgLoss1310-1625"] = lossB.ToString("F" + otdrProperties.LossPrecisionValue);
                }

                if ((((wavelength_A == wavelength1550) && (wavelength_B == wavelength1625)) || ((wavelength_A == wavelength1625) && (wavelength_B == wavelength1550))) && (eventTableMappingColumns.ContainsKey("DeltaAvgLoss1550-1625")))
                {
                    drExcel["DeltaAvgLoss1550-1625"] = lossB.ToString("F" + otdrProperties.LossPrecisionValue);
                }
            }
        }

        /// <summary>
        /// True when at least one of the three delta-loss columns is mapped; the bidirectional
        /// filler returns early when this is false.
        /// </summary>
        private static bool IsEventTableMappingContainsKey(Dictionary<string, string> eventTableMappingColumns)
        {
            return eventTableMappingColumns.ContainsKey("DeltaAvgLoss1310-1550") ||
                   eventTableMappingColumns.ContainsKey("DeltaAvgLoss1310-1625") ||
                   eventTableMappingColumns.ContainsKey("DeltaAvgLoss1550-1625");
        }

        /// <summary>
        /// Builds one summary row in dt for each distinct non-null UniqueID of OTDREventTable,
        /// filling only the calculated columns named by the mapping keys. Mapping keys not handled
        /// below are ignored. A statistic gets a number when at least one non-NaN value exists,
        /// "---" when rows matched but none had a value, and no value when no row matched.
        /// </summary>
        private void FillEventTableCalculatedColumnsData(Dictionary<string, string> eventTableMappingColumns, DataTable dt)
        {
            // Without an OTDREventTable in reportDataSet, dt is left unchanged.
            var eventDataTable = reportDataSet.Tables["OTDREventTable"];

            if (eventDataTable == null)
                return;

            // An exception skips the trace being filled; rows already added stay in dt and the next
            // trace follows.
            try
            {
                // Get distinct unique ID values from the EventTable (single distinct value)
                var distinctUniqueIdRow = eventDataTable.DefaultView.ToTable(true, "UniqueID");
                // ToTable(true, ...) already yields distinct values. The set also drops DBNull and
                // merges values that have the same string form.
                var uniqueIds = new HashSet<string>();
                foreach (DataRow uRow in distinctUniqueIdRow.Rows)
                {
                    var val = uRow["UniqueID"];
                    if (val != DBNull.Value)
                        uniqueIds.Add(val.ToString());
                }

                foreach (var uniqueId in uniqueIds)
                {
                    try
                    {
                        // Build row filter once per unique ID and reuse
                        string uniqueFilter = string.Format("[{0}]='{1}'", "UniqueID", Utilities.ReplaceEscapeChars(uniqueId));
                        // Each ID is passed through ReplaceEscapeChars before it is quoted into a
                        // filter. newRow is added to dt only after every mapped key has been
                        // processed.
                        var newRow = dt.NewRow();
                        newRow["UniqueID"] = uniqueId;

                        foreach (var kvp in eventTableMappingColumns)
                        {
                            string uid; // reusable filter string

                            // AverageAttenuation averages only rows with IsEvent false and formats
                            // the result with AttenuationPrecisionValue. Example with precision 2:
                            // attenuations 0.20 and 0.30 give "0.25".
                            if (kvp.Key == "AverageAttenuation")
                            {
                                uid = string.Format("[{0}]='{1}' and {2} = false", "UniqueID", Utilities.ReplaceEscapeChars(uniqueId), "IsEvent");
                                var resultRows = eventDataTable.Select(uid);
                                var listAttenuation = new List<double>();
                                foreach (var row in resultRows)
                                {
                                    // A table without an Attenuation column reads DBNull for every
                                    // row, so matched rows give "---" instead of throwing.
                                    var attVal = eventDataTable.Columns.Contains("Attenuation") ? row["Attenuation"] : DBNull.Value;
                                    if (attVal != DBNull.Value)
                                    {
                                        double dblAttenuation = Convert.ToDouble(attVal);
                                        if (!double.IsNaN(dblAttenuation))
                                            listAttenuation.Add(dblAttenuation);
                                    }
                                }

                                if (listAttenuation.Count > 0)
                                    newRow["AverageAttenuation"] = listAttenuation.Average().ToString("F" + otdrProperties.AttenuationPrecisionValue);
                                else if (resultRows.Length > 0)
                                    newRow["AverageAttenuation"] = "---";
                            }
                            else if (kvp.Key == "AverageConnectorLoss")
                            {
                                // Connector loss averages EventLoss over rows that are both events
                                // and reflective. EventLoss is read without a column check here,
                                // so a table lacking that column throws, and the inner catch drops
                                // this UniqueID's row.
                                uid = string.Format("[{0}]='{1}' and {2} = true and {3} = true", "UniqueID", Utilities.ReplaceEscapeChars(uniqueId), "IsEventReflective", "IsEvent");
                                var resultRows = eventDataTable.Select(uid);
                                var listEventLoss = new List<double>();
                                foreach (var row in resultRows)
                                {
                                    if (row["EventLoss"] != DBNull.Value)
                                    {
                                        double dblConnectorLoss = Convert.ToDouble(row["EventLoss"]);
                                        if (!double.IsNaN(dblConnectorLoss))
                                            listEventLoss.Add(dblConnectorLoss);
                                    }
                                }

                                if (listEventLoss.Count > 0)
                                    newRow["AverageConnectorLoss"] = listEventLoss.Average().ToString("F" + otdrProperties.LossPrecisionValue);
                                else if (resultRows.Length > 0)
                                    newRow["AverageConnectorLoss"] = "---";
                            }
                            else if (kvp.Key == "AverageSectionLoss")
                            {
                                // Section loss uses the same non-event rows as AverageAttenuation
                                // but is formatted with LossPrecisionValue.
                                uid = string.Format("[{0}]='{1}' and {2} = false", "UniqueID", Utilities.ReplaceEscapeChars(uniqueId), "IsEvent");
                                var resultRows = eventDataTable.Select(uid);
                                var listSectionLoss = new List<double>();
                                foreach (var row in resultRows)
                                {
                                    var secVal = eventDataTable.Columns.Contains("SectionLoss") ? row["SectionLoss"] : DBNull.Value;
                                    if (secVal != DBNull.Value)
                                    {
                                        double dblSectionLoss = Convert.ToDouble(secVal);
                                        if (!double.IsNaN(dblSectionLoss))
                                            listSectionLoss.Add(dblSectionLoss);
                                    }
                                }

                                if (listSectionLoss.Count > 0)
                                    newRow["AverageSectionLoss"] = listSectionLoss.Average().ToString("F" + otdrProperties.LossPrecisionValue);
                                else if (resultRows.Length > 0)
                                    newRow["AverageSectionLoss"] = "---";
                            }
                            else if (kvp.Key == "AverageSpliceLoss")
                            {
                                // Splice loss mirrors connector loss, but takes events with
                                // IsEventReflective false.
                                uid = string.Format("[{0}]='{1}' and {2} = false and {3} = true", "UniqueID", Utilities.ReplaceEscapeChars(uniqueId), "IsEventReflective", "IsEvent");
                                var resultRows = eventDataTable.Select(uid);
                                var listEventLoss = new List<double>();
                                foreach (var row in resultRows)
                                {
                                    if (row["EventLoss"] != DBNull.Value)
                                    {
                                        double dblSpliceLoss = Convert.ToDouble(row["EventLoss"]);
                                        if (!double.IsNaN(dblSpliceLoss))
                                            listEventLoss.Add(dblSpliceLoss);
                                    }
                                }

                                if (listEventLoss.Count > 0)
                                    newRow["AverageSpliceLoss"] = listEventLoss.Average().ToString("F" + otdrProperties.LossPrecisionValue);
                                else if (resultRows.Length > 0)
                                    newRow["AverageSpliceLoss"] = "---";
                            }
                            else if (kvp.Key == "MaximumAttenuation")
                            {
                                // The Maximum and Minimum statistics use every row of the
                                // UniqueID, events and non-events alike, through the shared
                                // uniqueFilter.
                                var resultRows = eventDataTable.Select(uniqueFilter);
                                var listAttenuation = new List<double>();
                                foreach (var row in resultRows)
                                {
                                    var attVal = eventDataTable.Columns.Contains("Attenuation") ? row["Attenuation"] : DBNull.Value;
                                    if (attVal != DBNull.Value)
                                    {
                                        double dblAttenuation = Convert.ToDouble(attVal);
                                        if (!double.IsNaN(dblAttenuation))
                                            listAttenuation.Add(dblAttenuation);
                                    }
                                }

                                if (listAttenuation.Count > 0)
                                    newRow["MaximumAttenuation"] = listAttenuation.Max().ToString("F" + otdrProperties.AttenuationPrecisionValue);
                                else if (resultRows.Length > 0)
                                    newRow["MaximumAttenuation"] = "---";
                            }
                            else if (kvp.Key == "MaximumEventLoss")
                            {
                                var resultRows = eventDataTable.Select(uniqueFilter);
                                var listEventAttenuation = new List<double>();
                                foreach (var row in resultRows)
                                {
                                    var evVal = eventDataTable.Columns.Contains("EventLoss") ? row["EventLoss"] : DBNull.Value;
                                    if (evVal != DBNull.Value)
                                    {
                                        double dblEventAttenuation = Convert.ToDouble(evVal);
                                        if (!double.IsNaN(dblEventAttenuation))
                                            listEventAttenuation.Add(dblEventAttenuation);
                                    }
                                }

                                if (listEventAttenuation.Count > 0)
                                    newRow["MaximumEventLoss"] = listEventAttenuation.Max().ToString("F" + otdrProperties.LossPrecisionValue);
                                else if (resultRows.Length > 0)
                                    newRow["MaximumEventLoss"] = "---";
                            }
                            else if (kvp.Key == "MaximumSectionLoss")
                            {
                                var resultRows = eventDataTable.Select(uniqueFilter);
                                var listSectionLoss = new List<double>();
                                foreach (var row in resultRows)
                                {
                                    var secVal = eventDataTable.Columns.Contains("SectionLoss") ? row["SectionLoss"] : DBNull.Value;
                                    if (secVal != DBNull.Value)
                                    {
                                        double dblSectionLoss = Convert.ToDouble(secVal);
                                        if (!double.IsNaN(dblSectionLoss))
                                            listSectionLoss.Add(dblSectionLoss);
                                    }
                                }

                                if (listSectionLoss.Count > 0)
                                    newRow["MaximumSectionLoss"] = listSectionLoss.Max().ToString("F" + otdrProperties.LossPrecisionValue);
                                else if (resultRows.Length > 0)
                                    newRow["MaximumSectionLoss"] = "---";
                            }
                            else if (kvp.Key == "MinimumAttenuation")
                            {
                                var resultRows = eventDataTable.Select(uniqueFilter);
                                var listAttenuation = new List<double>();
                                foreach (var row in resultRows)
                                {
                                    var attVal = eventDataTable.Columns.Contains("Attenuation") ? row["Attenuation"] : DBNull.Value;
                                    if (attVal != DBNull.Value)
                                    {
                                        double dblAttenuation = Convert.ToDouble(attVal);
                                        if (!double.IsNaN(dblAttenuation))
                                            listAttenuation.Add(dblAttenuation);
                                    }
                                }

                                if (listAttenuation.Count > 0)
                                    newRow["MinimumAttenuation"] = listAttenuation.Min().ToString("F" + otdrProperties.AttenuationPrecisionValue);
                                else if (resultRows.Length > 0)
                                    newRow["MinimumAttenuation"] = "---";
                            }
                            else if (kvp.Key == "Wavelength")
                            {
                                // The wavelength is copied unformatted from the first matching
                                // row. The cast requires the cell to hold a double, and an empty
                                // match throws, which the inner catch absorbs by skipping the row.
                                var resultRows = eventDataTable.Select(uniqueFilter);
                                var dblWaveLen = (double)resultRows[0]["Wavelength"];
                                newRow["Wavelength"] = dblWaveLen;
                            }
                        }

                        dt.Rows.Add(newRow);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
