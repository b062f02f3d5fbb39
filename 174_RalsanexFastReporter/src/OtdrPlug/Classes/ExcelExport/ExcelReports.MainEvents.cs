/*
 * Builds the main-events rows of an exported report table from a measurement's fixed-column rows,
 * its event rows and its section rows. FillMainEventsDataInExcelTable picks a reference
 * measurement, maps each file's measurement ids to rounded wavelengths, optionally groups
 * measurements by match id, then walks each measurement's events in order. OTDR events get one new
 * row each. BDR events go through AddBidirEventInformation, which puts the AB and BA rows of one
 * event into a single row found by UniqueID and EventID. GetEventDataExcelRowWithFilled writes the
 * shared columns, the pass/fail verdicts and the running cumulative loss, which lives in
 * per-wavelength dictionaries created once per call and handed down so totals carry from event to
 * event. Class fields such as isCurrentFirstMEase, cumulativeLength, dctMatchIdList and the
 * isAbMeasureGoogle/isFirstGoogleMeasure flags hold state between calls, so the order of the rows
 * in eventFixedColumnTable decides the results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MeasurementManagementModel = Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IMeasurementManagementModel;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    /// <summary>
    /// Class for creation of excel reports
    /// </summary>
    internal partial class ExcelReports
    {
        /// <summary>
        /// Makes two passes over eventFixedColumnTable: the first collects wavelengths per file and
        /// match-id data, the second writes event and section rows into dt. Any exception thrown
        /// inside ends the whole fill, and rows already added to dt stay there.
        /// </summary>
        private void FillMainEventsDataInExcelTable(DataTable dt, DataTable eventsTable, DataTable sectionTable, DataTable eventFixedColumnTable, Dictionary<string, string> eventTableMappingColumns)
        {
            try
            {
                // After the first loop this still holds the measurement of the last fixed-column
                // row, and the match-id block below works on that measurement.
                IMeasurement measurement = null;
                IMeasurement referenceMeasurement = null;
                string uniqueId = string.Empty;
                // Get reference measurement
                if (isEventTableHasReferenceTrace)
                {
                    // With a reference trace in the event table, the reference comes from the
                    // measurement management service rather than from the selection.
                    referenceMeasurement = ServiceRepository.FastReporterHaService.GetService<MeasurementManagementModel>().ReferenceMeasurement;
                }
                else
                {
                    // First throws when no selected measurement is OTDR or BDR; the outer catch
                    // then ends the fill before any row is written.
                    IMeasurement firstMeasurement = selectedMeasurements.First(m => m.MeasurementType == "OTDR" || m.MeasurementType == "BDR");
                    // For a BDR file the reference is preferably the Bidir-direction measurement
                    // of the same file name, so both directions of that file compare as the
                    // reference; otherwise the first match is used.
                    if (firstMeasurement.TestFile.FileType == "BDR")
                    {
                        var firstAbMeasure= selectedMeasurements.Find(measure =>
                        measure.TestFile.FileName == firstMeasurement.TestFile.FileName
                        && measure.Direction == MeasurementDirection.Bidir);
                        if (firstAbMeasure != null)
                        {
                            referenceMeasurement = firstAbMeasure;
                        }
                        else{
                            referenceMeasurement = firstMeasurement;
                        }
                        
                    }
                    else
                    {
                        referenceMeasurement = firstMeasurement;
                    }
                }

                // Running cumulative loss per wavelength: this one for direction None and for OTDR
                // rows, the next two for AB and BA. They are created once per call, so a
                // wavelength shared by several measurements keeps adding to the same total.
                Dictionary<double, double> mainCumulativeLossValues = new Dictionary<double, double>();
                Dictionary<double, double> mainCumulativeLossValuesFromAtoB = new Dictionary<double, double>();
                Dictionary<double, double> mainCumulativeLossValuesFromBtoA = new Dictionary<double, double>();
                // Keyed by trimmed file name, then by measurement id, giving the wavelength
                // rounded to a whole number; FillEventDetailsForDeltaLoss receives it to relate
                // OTDR events of the same file across wavelengths.
                Dictionary<string, Dictionary<int, double>> measurementIdwavelengthDetails = new Dictionary<string, Dictionary<int, double>>();
                //Excel creation
                foreach (DataRow drMeasurementTable in eventFixedColumnTable.Rows)
                {
                    measurement = drMeasurementTable["Measurement_Object"] as IMeasurement;
                    int measurmentId = (int)drMeasurementTable["MeasurementID"];
                    // AwayFromZero rounding: 1550.4 becomes 1550 and 1310.5 becomes 1311, so
                    // midpoint wavelengths never round to the even neighbour.
                    double bdrWavelength = Math.Round((double)drMeasurementTable[Resource.WaveLength], 0, MidpointRounding.AwayFromZero);
                    Dictionary<int, double> wavelengthDetails = new Dictionary<int, double>();
                    // A repeated measurement id within the same file keeps the wavelength of its
                    // first row; later duplicates are ignored.
                    if (measurementIdwavelengthDetails.ContainsKey(measurement.TestFile.FileName.Trim()))
                    {
                        if (!measurementIdwavelengthDetails[measurement.TestFile.FileName.Trim()].ContainsKey(measurmentId))
                        {
                            measurementIdwavelengthDetails[measurement.TestFile.FileName.Trim()].Add(measurmentId, bdrWavelength);
                        }
                    }
                    else
                    {
                        // wavelengthDetails is only stored when the file name is new; for a known
                        // file the id goes into the existing inner dictionary instead.
                        wavelengthDetails.Add(measurmentId, bdrWavelength);
                        measurementIdwavelengthDetails.Add(measurement.TestFile.FileName.Trim(), wavelengthDetails);
                    }
                }
                // Only the EI_Customized template groups measurements by match id, and only the
                // last measurement of eventFixedColumnTable is registered here.
                if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(Ralsanex.FastReporter.ContractLayer.Enums.CustomTemplate.EI_Customized))
                {
                    if (eventFixedColumnTable.Rows.Count > 0 && measurement != null)
                    {
                        // Builds the same "FileName<MeasurementId>" key format that
                        // AddBidirEventInformation uses, for example "trace1<3>".
                        uniqueId = measurement.TestFile.FileName + "<" + (measurement.MeasurementWindowInfo.MeasurementId.Value + ">");
                        // The id is escaped before being placed inside the DataTable.Select
                        // filter, because the file name is inserted into a quoted filter string.
                        var matchIdrow = reportDataSet.Tables["MatchedFilesDetails"].Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                        // When no MatchedFilesDetails row carries this UniqueID, matchId stays
                        // empty and is still used as the grouping key below.
                        string matchId = string.Empty;
                        if (matchIdrow.Length > 0)
                        {
                            matchId = matchIdrow[0]["MatchID"].ToString();
                        }
                        // An existing group means other measurements already share this match id;
                        // the flag says whether the current one is the first of its wavelength in
                        // that group.
                        if (dctMatchIdList.ContainsKey(matchId))
                        {
                            isAbMeasureGoogle = true;
                            int firstMatchIndex = 0;
                            // Counts group members whose SinglePulseTrace has the same selected
                            // wavelength as the current one. Example: the group holds 1310 and
                            // 1550 traces and the current trace is 1625, so the count stays 0 and
                            // the measurement counts as first.
                            foreach (IMeasurement result in dctMatchIdList[matchId])
                            {
                                SinglePulseTrace firstMeasurementData = result.MeasurementReaderObject as SinglePulseTrace;
                                SinglePulseTrace isCurrentMeasurementData = measurement.MeasurementReaderObject as SinglePulseTrace;
                                if (firstMeasurementData != null && isCurrentMeasurementData != null
                                    && firstMeasurementData.SelectedWavelength == isCurrentMeasurementData.SelectedWavelength)
                                {
                                    firstMatchIndex++;
                                }
                            }
                            if (firstMatchIndex == 0)
                            {
                                isFirstGoogleMeasure = true;
                            }
                            else
                            {
                                isFirstGoogleMeasure = false;
                            }
                            // The measurement is appended after counting, so it never matches
                            // itself.
                            dctMatchIdList[matchId].Add(measurement);
                        }
                        else
                        {
                            // The first measurement with a new match id starts the group and is by
                            // definition the first of its wavelength.
                            dctMatchIdList.Add(matchId, new List<IMeasurement> { measurement });
                            isAbMeasureGoogle = true;
                            isFirstGoogleMeasure = true;
                        }
                    }
                }
                // iterate every measuremnt in each row(in case of ab it will 2 rows)
                foreach (DataRow drMeasurementTable in eventFixedColumnTable.Rows)
                {
                    double cumulativeSectionLength = 0.0d;
                    measurement = drMeasurementTable["Measurement_Object"] as IMeasurement;
                    // A measurement counts as reference-or-first when both file name and displayed
                    // measurement id equal those of the reference chosen above.
                    bool referenceOrFirstMeasurement =
                        referenceMeasurement.TestFile.FileName == measurement.TestFile.FileName && referenceMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue == measurement.MeasurementWindowInfo.MeasurementId.DisplayValue;
                    int measurmentId = (int)drMeasurementTable["MeasurementID"];
                    // Filtering the Event row based on Measurement id
                    DataRow[] drows = eventsTable.Select("MeasurementID=" + measurmentId + " and [" + Resource.EventTable_DirectionColumn + "] =" + drMeasurementTable[Resource.EventTable_DirectionColumn]);
                    // Class field shared with other fill methods; it starts from zero for every
                    // measurement.
                    cumulativeLength = 0;//Resetting cumulative length to 0 while getting new measurement

                    // Section numbering starts at 1 per measurement and is advanced after every
                    // event row, whether or not that row was written.
                    int eventSectionID = 1;
                    string tmpMesFiberId =
                        ((drMeasurementTable[Resources.Identifiers]).ToString());

                    // iterate through each selected events
                    foreach (DataRow dr in drows)
                    {
                        // Select only writen events
                        bool isDisplayRow = (bool)dr["isDisplay"];
                        // The Extended_Customized template writes every event, ignoring the
                        // isDisplay flag of the event row.
                        if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(Ralsanex.FastReporter.ContractLayer.Enums.CustomTemplate.Extended_Customized))
                        {
                            isDisplayRow = true;
                        }
                        if (isDisplayRow)
                        {
                            int eventPosition = (int)dr["EventPosition"];
                            // Only events that pass IsValidEvent produce event rows; section rows
                            // at the end of the loop body are filled for every event row
                            // regardless.
                            if (IsValidEvent(eventPosition))
                            {
                                bool eventOutOfSpan = false;
                                // Prefix of the OTDR EventSectionID: position 5 gives "15" because
                                // the prefix "1" and the position are joined as text.
                                string eventName = 1.ToString();
                                // The out-of-span check needs the Event object from the row;
                                // without one the event is treated as inside the span.
                                if (dr["Event_Object"] is Ralsanex.Otdr.Event)
                                {
                                    Ralsanex.Otdr.Event trace = (Ralsanex.Otdr.Event)dr["Event_Object"];
                                    MeasurementDirection direction = (MeasurementDirection)dr[Resource.EventTable_DirectionColumn];
                                    eventOutOfSpan = IsEventOutOfSpan(trace, measurement, direction);
                                }

                                // OTDR events always get a fresh row; any other measurement type
                                // goes through the bidirectional merge path.
                                if (measurement.MeasurementType == "OTDR")
                                {
                                    DataRow drEvents = dt.NewRow();
                                    // All fills happen on the detached row and the row is added to
                                    // dt only at the end, after span status, delta loss and
                                    // thresholds are in place.
                                    GetEventDataExcelRowWithFilled(dt, dr, measurement, drEvents, eventTableMappingColumns, eventOutOfSpan, referenceOrFirstMeasurement, ref mainCumulativeLossValues, ref mainCumulativeLossValuesFromAtoB, ref mainCumulativeLossValuesFromBtoA, isCurrentFirstMEase);
                                    if (dt.Columns.Contains("EventSectionID"))
                                    {
                                        drEvents["EventSectionID"] = eventName + eventPosition;
                                        eventSectionID++;
                                    }

                                    FillSpanStartEndDetails(dt, drEvents, dr, eventOutOfSpan);
                                    FillEventDetailsDeltaLoss(drEvents, eventTableMappingColumns, measurement, dr, eventsTable, measurementIdwavelengthDetails);
                                    FillLossAndReflectanceThresholds(dt, measurement, dr, drEvents);

                                    dt.Rows.Add(drEvents);
                                }
                                else
                                {
                                    // The returned dictionary is the same instance that was passed
                                    // in, so the reassignment keeps this variable pointing at the
                                    // totals that were updated.
                                    mainCumulativeLossValues = AddBidirEventInformation(dt, eventsTable, eventFixedColumnTable, eventTableMappingColumns, dr, measurement, eventOutOfSpan, referenceOrFirstMeasurement, mainCumulativeLossValues, eventSectionID, tmpMesFiberId, ref mainCumulativeLossValuesFromAtoB, ref mainCumulativeLossValuesFromBtoA);
                                }

                            }
                        }
                        // Section rows share the running totals and eventSectionID with the event
                        // rows, so section cumulative values continue from the events before them.
                        FillSectionDataInExcelTable(dt, sectionTable, dr, eventTableMappingColumns, measurement, ref cumulativeSectionLength, referenceOrFirstMeasurement, ref mainCumulativeLossValues, ref mainCumulativeLossValuesFromAtoB, ref mainCumulativeLossValuesFromBtoA, eventSectionID, isCurrentFirstMEase);
                        eventSectionID++;
                    }
                    // Class field counting measurements processed so far; it is passed to the fill
                    // methods and is not reset by this method.
                    isCurrentFirstMEase++;
                }
            }

            catch (Exception) { }
        }

        /// <summary>
        /// Puts a BDR event into the export table so that the AB and BA rows of the same event land
        /// in one row. The first direction seen creates the row; the second only adds its own
        /// columns and delta loss.
        /// </summary>
        private Dictionary<double, double> AddBidirEventInformation(DataTable dt, DataTable eventsTable, DataTable eventFixedColumnTable, Dictionary<string, string> eventTableMappingColumns, DataRow dr, IMeasurement measurement, bool eventOutOfSpan, bool firstOrReferenceMeasurement, Dictionary<double, double> cumulativeLoss, int eventSectionId, string mesFiberId, ref Dictionary<double, double> cumulativeLossAb, ref Dictionary<double, double> cumulativeLossBa)
        {
            DataRow bdrEvent;
            int eventId = (int)dr["Event ID"];
            // Same "FileName<MeasurementId>" key format as in the match-id lookup; together with
            // the event id it identifies the export row of one event.
            var uniqueId = string.Format("{0}<{1}>", measurement.TestFile.FileName, measurement.MeasurementWindowInfo.MeasurementId.Value);

            // Identify BDR event to fill DeltaAToB Or DeltaBToA Loss
            FindBdrEventRowAlreadyExistInExcelEventTableForEvent(dt, uniqueId, eventId, out bdrEvent);
            // Example: the AB pass of event 3 finds nothing and creates the row; the later BA pass
            // for event 3 finds it and writes only the BA-specific columns into it.
            if (bdrEvent == null)
            {
                bdrEvent = dt.NewRow();
                GetEventDataExcelRowWithFilled(dt, dr, measurement, bdrEvent, eventTableMappingColumns, eventOutOfSpan, firstOrReferenceMeasurement, ref cumulativeLoss, ref cumulativeLossAb, ref cumulativeLossBa, isCurrentFirstMEase);
                if (dt.Columns.Contains("EventSectionID"))
                {
                    // Unlike the OTDR path, the BDR section id is the plain counter without the
                    // "1" prefix and the event position.
                    bdrEvent["EventSectionID"] = eventSectionId;
                }
                FillSpanStartEndDetails(dt, bdrEvent, dr, eventOutOfSpan);
                FillBdrEventDetailsForDeltaLoss(bdrEvent, eventTableMappingColumns, measurement, dr, eventsTable, eventFixedColumnTable, mesFiberId);
                FillLossAndReflectanceThresholds(dt, measurement, dr, bdrEvent);

                // Adding the row now makes it findable by the search above when the opposite
                // direction of the same event arrives.
                dt.Rows.Add(bdrEvent);
            }
            else
            {
                // The existing row keeps its span status, section id and thresholds from the first
                // direction; only event data, cumulative loss and delta loss are written again.
                GetEventDataExcelRowWithFilled(dt, dr, measurement, bdrEvent, eventTableMappingColumns, eventOutOfSpan, firstOrReferenceMeasurement, ref cumulativeLoss, ref cumulativeLossAb, ref cumulativeLossBa, isCurrentFirstMEase);
                FillBdrEventDetailsForDeltaLoss(bdrEvent, eventTableMappingColumns, measurement, dr, eventsTable, eventFixedColumnTable, mesFiberId);
            }

            return cumulativeLoss;
        }

        /// <summary>
        /// Writes loss and reflectance fail values from the threshold definitions of the
        /// measurement's events table into one export row. The value chosen does not depend on the
        /// loop row, so each pass writes the same value; with an empty events table nothing is
        /// written.
        /// </summary>
        private static void FillLossAndReflectanceThresholds(DataTable dt, IMeasurement measurement, DataRow dr, DataRow drExcel)
        {
            if (dt.Columns.Contains("LossThresholds") || dt.Columns.Contains("ReflectanceThresholds"))
            {
                foreach (DataRow data in measurement.MeasurementResultData["Measurement Events Table"].Rows)
                {
                    if (dt.Columns.Contains("LossThresholds"))
                    {
                        var actualLossField = (ContractLayer.ResultDataColumn)measurement.MeasurementResultData["Measurement Events Table"].Columns[Resource.Loss];
                        var eventType = (OtdrEnums.EventTypeName)dr["Event Type"];
                        // Loss threshold choice: splitters use SplitterLoss when that item exists,
                        // reflective events use connector loss and all others use splice loss,
                        // each in its unidirectional form for OTDR and its bidirectional form
                        // otherwise.
                        if (actualLossField.ThresholdItems != null)
                        {
                            string strFailValue = null;
                            if (eventType == OtdrEnums.EventTypeName.Splitter)
                            {
                                if (actualLossField.ThresholdItems.Any(t => t.Name == Resource.SplitterLoss))
                                {
                                    strFailValue = actualLossField.ThresholdItems[Resource.SplitterLoss].FailValue.DisplayValue;
                                }
                            }
                            else if (OtdrBaseFileProcessing.IsReflectiveEvent(eventType))
                            {
                                if (measurement.MeasurementType == "OTDR")
                                {
                                    strFailValue = actualLossField.ThresholdItems[Resource.UniDirConnectorLoss].FailValue.DisplayValue;
                                }
                                else
                                {
                                    strFailValue = actualLossField.ThresholdItems[Resource.BidirConnectorLoss].FailValue.DisplayValue;
                                }
                            }
                            else
                            {
                                if (measurement.MeasurementType == "OTDR")
                                {
                                    strFailValue = actualLossField.ThresholdItems[Resource.UniDirSpliceLoss].FailValue.DisplayValue;
                                }
                                else
                                {
                                    strFailValue = actualLossField.ThresholdItems[Resource.BidirSpliceLoss].FailValue.DisplayValue;
                                }
                            }
                            // strFailValue stays null only for a splitter without a SplitterLoss
                            // item; the column then keeps whatever it held before.
                            if (strFailValue != null)
                            {
                                drExcel["LossThresholds"] = strFailValue;
                            }
                        }
                    }
                    if (dt.Columns.Contains("ReflectanceThresholds"))
                    {
                        // The reflectance fail value comes from the ReflectanceThreshold item of
                        // the Reflectance column and applies to every event type alike.
                        string strFailValue = ((ContractLayer.ResultDataColumn)measurement.MeasurementResultData["Measurement Events Table"].Columns[Resource.Reflectance]).ThresholdItems[Resource.ReflectanceThreshold].FailValue.DisplayValue;
                        drExcel["ReflectanceThresholds"] = strFailValue;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the SpanStatus text from the event row's span type string, only when the export
        /// table has that column. Span start wins over span end, and "Out of Span" applies only
        /// when neither is present.
        /// </summary>
        private void FillSpanStartEndDetails(DataTable dt, DataRow excelRow, DataRow dr, bool eventOutOfSpan)
        {
            if (dt.Columns.Contains("SpanStatus"))
            {
                string spanType = dr[Resource.Span_Type].ToString();

                // Substring tests on the span type text, so a combined value containing both
                // SpanStart and SpanEnd is reported as "Span Start".
                if (spanType.Contains("SpanStart"))
                {
                    excelRow["SpanStatus"] = "Span Start";
                }
                else if (spanType.Contains("SpanEnd"))
                {
                    excelRow["SpanStatus"] = "Span End";
                }
                else if (eventOutOfSpan)
                {
                    excelRow["SpanStatus"] = "Out of Span";
                }
                else
                {
                    excelRow["SpanStatus"] = string.Empty;
                }
            }

        }

        #region Common Functions to Fill Event Rows

        /// <param name="eventOutOfSpan">Event is in Out of Span area</param>
        /// <param name="mainOrReferenceMeasurement">Data is taken from Main Measurement</param>
        private void GetEventDataExcelRowWithFilled(DataTable dt, DataRow dr, IMeasurement measurement, DataRow drExcel,
            Dictionary<string, string> eventTableMappingColumns, bool eventOutOfSpan, bool mainOrReferenceMeasurement, ref Dictionary<double, double> cumulativeLoss, ref Dictionary<double, double> cumulativeLossAb, ref Dictionary<double, double> cumulativeLossBa, int isCurrentFirstMeasure)
        {

            // Any exception ends the fill of this row quietly and leaves whatever columns were
            // already written in drExcel.
            try
            {
                double measurementWavelength = ((IExtendedMeasurement)measurement).MeasurementWavelength;
                // Direction of the measurement Event Table
                int eDirectionTable = (int)dr[Resource.EventTable_DirectionColumn];
                // Event Number
                int eventID = (int)dr["Event ID"];
                // eventPosition
                int eventPosition = (int)dr["EventPosition"];
                // Direction of the measurement
                MeasurementDirection eDirection = (MeasurementDirection)dr[Resource.EventTable_DirectionColumn];
                // Event Position
                double physicalPosition = (double)dr[Resource.Position];
                // Event Type
                OtdrEnums.EventTypeName eventType = (OtdrEnums.EventTypeName)dr["Event Type"];
                if (dr.Table.Columns.Contains("Type_A_B"))
                {
                    var typeAB = (OtdrEnums.EventTypeName)dr["Type_A_B"];
                }
                if (dr.Table.Columns.Contains("Type_B_A"))
                {
                    var typeBA = (OtdrEnums.EventTypeName)dr["Type_B_A"];
                }
                string eventTypeString = OtdrBaseFileProcessing.GetEventNameStringWithOutMultiLingual(eventType);
                // Span Status
                Ralsanex.Otdr.EventStatus spanTypeStatus = (Ralsanex.Otdr.EventStatus)Enum.Parse(typeof(Ralsanex.Otdr.EventStatus), dr[Resource.Span_Type].ToString());
                // Comments
                string comment = dr[Resources.Comments].ToString();
                Boolean eventAddedByUser = false;
                // Loss
                double loss = (double)dr[Resource.Loss];
                // Reflection
                double reflectance = (double)dr[Resource.Reflectance];
                bool isSpanStart;
                bool isSpanEnd;
                // Measurement-level span start and end flags, compared with the event's own flags
                // to decide whether verdicts are computed.
                OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out isSpanStart, out isSpanEnd, true, false);

                // True only for BDR events in the BA direction; it switches the comparison below
                // between straight and crosswise.
                bool isSpanStartOrEndEvent = ((eDirection == MeasurementDirection.BA) && (measurement.MeasurementType == "BDR"));

                bool spanStart = (spanTypeStatus & Ralsanex.Otdr.EventStatus.SpanStart) == Ralsanex.Otdr.EventStatus.SpanStart;
                bool spanEnd = (spanTypeStatus & Ralsanex.Otdr.EventStatus.SpanEnd) == Ralsanex.Otdr.EventStatus.SpanEnd;

                // In the BDR BA case an event flagged SpanStart needs isSpanStart and one flagged
                // SpanEnd needs isSpanEnd; otherwise the pairing is crossed. Example: a non-BA
                // event flagged SpanEnd with isSpanStart false gives (!true || false) = false, so
                // no verdict is computed for it.
                var isMainMeasurementProceed = ((isSpanStartOrEndEvent) ? (!spanStart || isSpanStart) && (!spanEnd || isSpanEnd) : (!spanEnd || isSpanStart) && (!spanStart || isSpanEnd));
                bool peakSaturated = false;
                // A missing Is_Saturated value counts as not saturated.
                if (dr["Is_Saturated"] != DBNull.Value)
                {
                    peakSaturated = Convert.ToBoolean(dr["Is_Saturated"]);
                }
                PhysicalEvent evnt = null;
                if (dr["Event_Object"] is PhysicalEvent)
                {
                    evnt = (PhysicalEvent)dr["Event_Object"];
                }
                string eventNo = GetEventNo(eventPosition);
                // Both verdicts stay Unknown whenever the conditions below skip the pass/fail
                // evaluation.
                ContractLayer.Enums.Verdict einfo = ContractLayer.Enums.Verdict.Unknown;
                ContractLayer.Enums.Verdict eoutput = ContractLayer.Enums.Verdict.Unknown;
                if (measurement.MeasurementType == "OTDR")
                {
                    // An OTDR event with sub-events is judged as a merged event; the true/false
                    // argument selects the loss or the reflectance verdict, as in the single-event
                    // calls.
                    if ((evnt != null) && (evnt.SubEvents.Count > 0))
                    {
                        if (!eventOutOfSpan)
                        {
                            einfo = OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(measurement.MeasurementThresholds, measurementWavelength, evnt, true, false);
                            eoutput = OtdrBaseFileProcessing.GetPassFailStatusForMergedEvent(measurement.MeasurementThresholds, measurementWavelength, evnt, false, false);
                        }
                    }
                    else
                    {
                        // Single OTDR events get no verdict when out of span, when they are
                        // couplers or when the span check above fails.
                        if (!eventOutOfSpan && eventType != OtdrEnums.EventTypeName.Coupler && isMainMeasurementProceed)
                        {
                            einfo = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measurement, measurementWavelength, eventTypeString, true, loss, eDirection);
                            eoutput = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measurement, measurementWavelength, eventTypeString, false, reflectance, eDirection);
                        }
                    }
                }
                else
                {
                    // The non-OTDR path does not look at eventOutOfSpan when deciding whether to
                    // compute verdicts.
                    if (eventType != OtdrEnums.EventTypeName.Coupler && isMainMeasurementProceed)
                    {
                        einfo = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measurement, measurementWavelength, eventTypeString, true, loss, eDirection);
                        eoutput = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measurement, measurementWavelength, eventTypeString, false, reflectance, eDirection);
                    }
                }
                // Shared columns are written first; the direction-specific fills below then add to
                // the same row.
                FillEventDetailsForCommonFields(drExcel, eventTableMappingColumns, measurement.Direction, eventID,
                    eventPosition, eventNo, comment, einfo, eoutput, measurementWavelength, measurement, mainOrReferenceMeasurement, isCurrentFirstMeasure);


                Ralsanex.Otdr.Event singleEvent = null;
                if (dr["Event_Object"] != DBNull.Value)
                {
                    singleEvent = (Ralsanex.Otdr.Event)dr["Event_Object"];
                }

                // NaN marks cursor positions that were not read from an event; in the non-BDR
                // branch these stay NaN.
                double cursorPositionA = double.NaN;
                double cursorPositionB = double.NaN;
                double cursorSubPositionA = double.NaN;
                double cursorSubPositionB = double.NaN;

                double cursorPositionABA = double.NaN;
                double cursorPositionBBA = double.NaN;
                double cursorSubPositionABA = double.NaN;
                double cursorSubPositionBBA = double.NaN;

                // For BDR, each mapped column is filled according to the direction stored in the
                // event table row: None, AB or BA.
                if (measurement.MeasurementType == "BDR")
                {
                    // Event Details    
                    foreach (var col in eventTableMappingColumns)
                    {
                        if (eDirectionTable == (int)MeasurementDirection.None)
                        {
                            FillEventDetailsForDirectionNone(
                                drExcel,
                                loss,
                                reflectance,
                                einfo,
                                eoutput,
                                eventType,
                                physicalPosition,
                                eventTypeString,
                                col,
                                peakSaturated,
                                spanTypeStatus);
                        }
                        else if (eDirectionTable == (int)MeasurementDirection.AB)
                        {
                            if (singleEvent != null)
                            {
                                var evntAb = singleEvent as PhysicalEvent;
                                cursorPositionA = evntAb.CursorA;
                                cursorPositionB = evntAb.CursorB;
                                cursorSubPositionA = evntAb.SubCursorA;
                                cursorSubPositionB = evntAb.SubCursorB;
                                // For directional BDR events, saturation is read again from the
                                // event's status flags and replaces the value taken from
                                // Is_Saturated.
                                peakSaturated = ((evntAb.Status & Ralsanex.Otdr.EventStatus.Saturated) == Ralsanex.Otdr.EventStatus.Saturated);
                            }

                            FillEventDetailsForDirectionAb(
                                drExcel,
                                physicalPosition,
                                loss,
                                reflectance,
                                einfo,
                                eoutput,
                                col,
                                peakSaturated,
                                comment);

                            FillMarkerDetailsForDirectionAb(
                                drExcel,
                                cursorPositionA,
                                cursorPositionB,
                                cursorSubPositionA,
                                cursorSubPositionB,
                                col);
                        }
                        else if (eDirectionTable == (int)MeasurementDirection.BA)
                        {
                            if (singleEvent != null)
                            {
                                var evntBa = singleEvent as PhysicalEvent;
                                cursorPositionABA = evntBa.CursorA;
                                cursorPositionBBA = evntBa.CursorB;
                                cursorSubPositionABA = evntBa.SubCursorA;
                                cursorSubPositionBBA = evntBa.SubCursorB;
                                peakSaturated = ((evntBa.Status & Ralsanex.Otdr.EventStatus.Saturated) == Ralsanex.Otdr.EventStatus.Saturated);
                            }

                            // BDR BA rows take their span length from the B-to-A trace summary.
                            string spanLength = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;
                            FillEventDetailsForDirectionBa(
                                drExcel,
                                physicalPosition,
                                loss,
                                reflectance,
                                einfo,
                                eoutput,
                                col,
                                peakSaturated,
                                comment, spanLength);

                            FillMarkerDetailsForDirectionBa(
                                drExcel,
                                cursorPositionABA,
                                cursorPositionBBA,
                                cursorSubPositionABA,
                                cursorSubPositionBBA,
                                col);
                        }
                    }


                    // Loss is rounded before being summed so the running total matches the
                    // displayed values: two losses of 0.114 with precision 2 sum to 0.22, where
                    // summing raw values would show 0.23.
                    loss = Math.Round(loss, otdrProperties.LossPrecisionValue);
                    if (!eventOutOfSpan)
                    {
                        // Each direction keeps its own total and writes it only when its
                        // cumulative column is mapped: None to CumulativeLoss, AB to
                        // CumulativeLossAtoB and BA to CumulativeLossBtoA.
                        if (eDirectionTable == (int)MeasurementDirection.None)
                        {
                            if (eventTableMappingColumns.ContainsKey("CumulativeLoss"))
                            {
                                // NaN handling: the first loss is stored even when NaN, a NaN
                                // total is replaced by the next loss, and a NaN loss leaves a real
                                // total unchanged. Losses NaN, 0.3, NaN, 0.2 give totals NaN, 0.3,
                                // 0.3, 0.5.
                                if (!cumulativeLoss.ContainsKey(measurementWavelength))
                                {
                                    cumulativeLoss.Add(measurementWavelength, loss);
                                }
                                else if (double.IsNaN(cumulativeLoss[measurementWavelength]))
                                {
                                    cumulativeLoss[measurementWavelength] = loss;
                                }
                                else if (!double.IsNaN(loss))
                                {
                                    cumulativeLoss[measurementWavelength] += loss;
                                }
                                // The "F" format with the loss precision pads the text to a fixed
                                // number of decimals, so 0.5 at precision 3 is written as "0.500".
                                drExcel["CumulativeLoss"] = cumulativeLoss[measurementWavelength].ToString("F" + otdrProperties.LossPrecisionValue);
                            }
                        }
                        else if (eDirectionTable == (int)MeasurementDirection.AB)
                        {
                            if (eventTableMappingColumns.ContainsKey("CumulativeLossAtoB"))
                            {
                                if (!cumulativeLossAb.ContainsKey(measurementWavelength))
                                {
                                    cumulativeLossAb.Add(measurementWavelength, loss);
                                }
                                else if (double.IsNaN(cumulativeLossAb[measurementWavelength]))
                                {
                                    cumulativeLossAb[measurementWavelength] = loss;
                                }
                                else if (!double.IsNaN(loss))
                                {
                                    cumulativeLossAb[measurementWavelength] += loss;
                                }

                                drExcel["CumulativeLossAtoB"] = cumulativeLossAb[measurementWavelength].ToString("F" + otdrProperties.LossPrecisionValue);
                            }
                        }
                        else if (eDirectionTable == (int)MeasurementDirection.BA)
                        {
                            if (eventTableMappingColumns.ContainsKey("CumulativeLossBtoA"))
                            {
                                if (!cumulativeLossBa.ContainsKey(measurementWavelength))
                                {
                                    cumulativeLossBa.Add(measurementWavelength, loss);
                                }
                                else if (double.IsNaN(cumulativeLossBa[measurementWavelength]))
                                {
                                    cumulativeLossBa[measurementWavelength] = loss;
                                }
                                else if (!double.IsNaN(loss))
                                {
                                    cumulativeLossBa[measurementWavelength] += loss;
                                }
                                drExcel["CumulativeLossBtoA"] = cumulativeLossBa[measurementWavelength].ToString("F" + otdrProperties.LossPrecisionValue);
                            }
                        }
                    }
                }
                else
                {
                    // Non-BDR measurements write the None-direction columns together with the AB
                    // or BA columns according to the event's own direction.
                    foreach (KeyValuePair<string, string> col in eventTableMappingColumns)
                    {
                        if (evnt is PhysicalEvent)
                        {
                            var physicalEvent = evnt as Ralsanex.Otdr.PhysicalEvent;
                            // The event counts as added by the user when it was changed or carries
                            // the Added status flag.
                            eventAddedByUser = physicalEvent.Changed;
                            if ((physicalEvent.Status & Ralsanex.Otdr.EventStatus.Added) == Ralsanex.Otdr.EventStatus.Added || (physicalEvent.Status & Ralsanex.Otdr.EventStatus.Added) == Ralsanex.Otdr.EventStatus.Added)
                            {
                                if (!eventAddedByUser)
                                {
                                    eventAddedByUser = true;
                                }
                            }
                        }
                        // AB rows receive the shared event columns and then the AB-specific ones;
                        // the cursor values passed here are the NaN defaults.
                        if (eDirection == MeasurementDirection.AB)
                        {
                            FillEventDetailsForDirectionNone(
                                drExcel,
                                loss,
                                reflectance,
                                einfo,
                                eoutput,
                                eventType,
                                physicalPosition,
                                eventTypeString,
                                col,
                                peakSaturated,
                                spanTypeStatus);

                            FillEventDetailsForDirectionAb(
                                drExcel,
                                physicalPosition,
                                loss,
                                reflectance,
                                einfo,
                                eoutput,
                                col,
                                peakSaturated,
                                comment);

                            FillMarkerDetailsForDirectionAb(
                                drExcel,
                                cursorPositionA,
                                cursorPositionB,
                                cursorSubPositionA,
                                cursorSubPositionB,
                                col);
                        }
                        else if (eDirection == MeasurementDirection.BA)
                        {
                            // Span Length
                            string spanLength = string.Empty;
                            // Span length comes from the B-to-A summary when present, otherwise
                            // from the general summary, and stays empty when neither exists.
                            if (measurement.MeasurementData["Trace B To A Summary"] != null)
                            {
                                spanLength = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;
                            }
                            else if (measurement.MeasurementData[Resource.Summary] != null)
                            {
                                spanLength = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;
                            }
                            FillEventDetailsForDirectionNone(
                                drExcel,
                                loss,
                                reflectance,
                                einfo,
                                eoutput,
                                eventType,
                                physicalPosition,
                                eventTypeString,
                                col,
                                peakSaturated,
                                spanTypeStatus);

                            FillEventDetailsForDirectionBa(
                                drExcel,
                                physicalPosition,
                                loss,
                                reflectance,
                                einfo,
                                eoutput,
                                col,
                                peakSaturated,
                                comment, spanLength);

                            FillMarkerDetailsForDirectionBa(
                                drExcel,
                                cursorPositionABA,
                                cursorPositionBBA,
                                cursorSubPositionABA,
                                cursorSubPositionBBA,
                                col);
                        }
                    }


                    // Same rounding and NaN rules as the BDR case, but a single total per
                    // wavelength regardless of direction.
                    loss = Math.Round(loss, otdrProperties.LossPrecisionValue);
                    if (!eventOutOfSpan)
                    {
                        if (eventTableMappingColumns.ContainsKey("CumulativeLoss"))
                        {
                            if (!cumulativeLoss.ContainsKey(measurementWavelength))
                            {
                                cumulativeLoss.Add(measurementWavelength, loss);
                            }
                            else if (double.IsNaN(cumulativeLoss[measurementWavelength]))
                            {
                                cumulativeLoss[measurementWavelength] = loss;
                            }
                            else if (!double.IsNaN(loss))
                            {
                                cumulativeLoss[measurementWavelength] += loss;
                            }

                            double cumulativeLength;
                            if (cumulativeLoss.TryGetValue(measurementWavelength, out cumulativeLength))
                            {
                                drExcel["CumulativeLoss"] = cumulativeLength.ToString("F" + otdrProperties.LossPrecisionValue);
                            }
                        }
                    }
                }

                // User-flag and macrobend columns are written after the direction-specific fills
                // and only when mapped.
                foreach (var col in eventTableMappingColumns)
                {
                    if (col.Key == "EventAddedByUser")
                    {
                        drExcel["EventAddedByUser"] = Convert.ToString(eventAddedByUser);
                    }
                    if (col.Key == "EventModifiedByUser")
                    {
                        drExcel["EventModifiedByUser"] = dr["Modify By User"];
                    }
                    // MacrobendEvent is set only when a macrobend comment exists; otherwise the
                    // column is left as it was.
                    if (col.Key == "MacrobendEvent" && dr["Macrobend_Comment"] != DBNull.Value)
                    {
                        drExcel["MacrobendEvent"] = true;
                    }
                }
                // These are written last for every row. The search for an existing BDR row matches
                // on UniqueID and EventID, so those columns must be filled for the opposite
                // direction to find this row.
                FillMatchId(dt, measurement, drExcel);
                FillUniqueId(dt, measurement, drExcel);
                FillMeasurementType(dt, measurement, drExcel, eDirection);
            }
            catch (Exception) { }
        }




        /// <summary>
        ///     Find Whether Excel row is already exist for given event
        /// </summary>
        /// <param name="dt">Excel event Table</param>
        /// <param name="uniqueId">Excel event Table</param>
        /// <param name="eventId">excel event iD (Display Sequence)</param>
        /// <param name="bdrExcelRow">Bdr excel row if exist</param>
        private void FindBdrEventRowAlreadyExistInExcelEventTableForEvent(DataTable dt, string uniqueId, int eventId, out DataRow bdrExcelRow)
        {
            // Linear scan returning the first row whose UniqueID and EventID match as text; the
            // out value stays null when none does.
            bdrExcelRow = null;
            foreach (DataRow dataRow in dt.Rows)
            {
                // Both sides are compared as strings, so a DBNull UniqueID reads as an empty
                // string and never equals a built "FileName<id>" key.
                if (dataRow["UniqueID"].ToString().Equals(uniqueId) && dataRow["EventID"].ToString().Equals(eventId.ToString()))
                {
                    bdrExcelRow = dataRow;
                    break;
                };
            }
        }

        /// <summary>
        ///     Find Whether Excel row is already exist for given Section
        /// </summary>
        /// <param name="dt">Excel event Table</param>
        /// <param name="uniqueId">Excel event Table</param>
        /// <param name="sectionId">excel Section iD (Display Sequence)</param>
        /// <param name="bdrExcelRow">Bdr excel row if exist</param>
        private void FindBdrEventRowAlreadyExistInExcelEventTableForSection(DataTable dt, string uniqueId, int sectionId, out DataRow bdrExcelRow)
        {
            // Same search as the event version, but keyed on SectionID instead of EventID.
            bdrExcelRow = null;
            foreach (DataRow dataRow in dt.Rows)
            {
                if (dataRow["UniqueID"].ToString().Equals(uniqueId) && dataRow["SectionID"].ToString().Equals(sectionId.ToString()))
                {
                    bdrExcelRow = dataRow;
                    break;
                };
            }
        }

        #endregion


    }
}
