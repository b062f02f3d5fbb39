/*
 * Builds rows for export DataTables from the selected measurements: custom identifier fields,
 * DWDM/CWDM test parameters, span positions, marker values and span start/end event summaries.
 * Each Fill method walks selectedMeasurements and keeps only OTDR and bidirectional measurements;
 * identifiers also keep AXS ones. It creates one row per kept measurement and fills the columns
 * named by the keys of a field mapping, whose values are dot-separated paths into the measurement
 * data. It then stamps the row through FillMatchId and FillUniqueId before adding it to the table.
 * Event summaries branch on measurement type: plain OTDR reads one events table and the shared
 * entireEventTable, which is built lazily, while bidirectional reads the A-to-B, B-to-A and
 * averaged tables in turn into one row. Several methods swallow exceptions, so a failing path can
 * leave a cell blank, drop a row or end a loop early.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Attributes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Forms;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.OTDR;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.Property;
using Ralsanex.FastReporter.Techniques;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.EventsProcessing;
using static Ralsanex.Otdr.FileConverter;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Properties = Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    internal partial class ExcelReports
    {
        #region Methods

        /// <summary>
        /// Adds one row per OTDR, bidirectional or AXS measurement from its Identification data.
        /// Each mapping value is a path group.field.part: when part is "Name" the field's Caption
        /// is read, and any other part reads its DisplayValue. For example, the value "G.F.Name"
        /// writes the caption of field F in group G into the column named by the key. A failure for
        /// one mapping entry is caught and only leaves that cell unchanged, so the row is still
        /// added.
        /// </summary>
        private void FillCustomIdentifiers(Dictionary<string, string> fieldMapping,
        DataTable dt)
        {
            // The group set name comes from resources, so the lookup key follows the resource
            // text.
            string identification = Properties.Resources.Identification;

            foreach (IMeasurement measurement in selectedMeasurements)
            {
                // Measurements of any other class are skipped and get no row at all.
                if (measurement is OtdrMeasurement || measurement is BidirectionalMeasurement
                    || measurement is Otdr.AXS.AxsMeasurement)
                {
                    DataRow dataRow = dt.NewRow();
                    foreach (KeyValuePair<string, string> item in fieldMapping)
                    {
                        try
                        {
                            // A value with fewer than three dot-separated parts throws
                            // IndexOutOfRangeException on the index below, and the empty catch
                            // then skips that cell.
                            string[] identifierColumn = item.Value.Split(".".ToCharArray());
                            string colValue;
                            if (identifierColumn[2] == "Name")
                            {
                                colValue = measurement.MeasurementData[identification].GroupsList[identifierColumn[0]].Fields[identifierColumn[1]].Caption;
                            }
                            else
                            {
                                colValue = measurement.MeasurementData[identification].GroupsList[identifierColumn[0]].Fields[identifierColumn[1]].DisplayValue;
                            }

                            // For a bidirectional measurement, the value read above is kept for
                            // keys that name neither direction. Keys containing "AtoB" or "BtoA"
                            // are read again from the matching one-way measurement in the same
                            // test file. The combined measurement is still read first, so if that
                            // read throws, the directional value is never reached.
                            if (measurement is BidirectionalMeasurement)
                            {
                                var measurementA2B = measurement.TestFile.Measurements.Find(measure => measure.Direction == MeasurementDirection.AB);
                                var measurementB2A = measurement.TestFile.Measurements.Find(measure => measure.Direction == MeasurementDirection.BA);
                                if (item.Key.Contains("AtoB"))
                                {
                                    if (identifierColumn[2] == "Name")
                                    {
                                        colValue = measurementA2B.MeasurementData[identification].GroupsList[identifierColumn[0]].Fields[identifierColumn[1]].Caption;
                                    }
                                    else
                                    {
                                        colValue = measurementA2B.MeasurementData[identification].GroupsList[identifierColumn[0]].Fields[identifierColumn[1]].DisplayValue;
                                    }
                                }
                                else if (item.Key.Contains("BtoA"))
                                {
                                    if (identifierColumn[2] == "Name")
                                    {
                                        colValue = measurementB2A.MeasurementData[identification].GroupsList[identifierColumn[0]].Fields[identifierColumn[1]].Caption;
                                    }
                                    else
                                    {
                                        colValue = measurementB2A.MeasurementData[identification].GroupsList[identifierColumn[0]].Fields[identifierColumn[1]].DisplayValue;
                                    }
                                }
                            }

                            // Empty values are not written. Non-empty ones are combined with
                            // whatever the cell already holds through AppendContentToColumn rather
                            // than overwriting it.
                            if (!string.IsNullOrEmpty(colValue))
                            {
                                dataRow[item.Key] = AppendContentToColumn(colValue, dataRow[item.Key]);
                            }
                        }
                        catch
                        {

                        }
                    }

                    // The ids and the measurement type are set after all mapped fields, whether or
                    // not any of those fields succeeded.
                    FillMatchId(dt, measurement, dataRow);
                    FillUniqueId(dt, measurement, dataRow);
                    dataRow["MeasurementType"] = measurement.MeasurementType;
                    dt.Rows.Add(dataRow);
                }
            }
        }

        /// <summary>
        /// Adds a row only for OTDR or bidirectional measurements flagged as DWDM or CWDM. The
        /// whole loop sits inside one try, so the first exception ends it: rows added before stay
        /// in the table, and the remaining measurements get none.
        /// </summary>
        private void FillOtdrDwdmData(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            try
            {
                foreach (IMeasurement measurement in selectedMeasurements)
                {
                    if (measurement is OtdrMeasurement || measurement is BidirectionalMeasurement)
                    {
                        // If the measurement does not implement IExtendedMeasurement, this cast
                        // throws, and the catch below ends the loop.
                        if (((IExtendedMeasurement)measurement).IsDwdmMeasure || ((IExtendedMeasurement)measurement).IsCwdmMeasure)
                        {
                            DataRow dr = dt.NewRow();
                            FillDwdmData(fieldMapping, measurement, dr);
                            FillMatchId(dt, measurement, dr);
                            FillUniqueId(dt, measurement, dr);
                            dt.Rows.Add(dr);
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }


        /// <summary>
        /// Each mapping value is read as set.field. The first part selects a group set in
        /// MeasurementData, and the second selects a field of that set's Resource.TestParameter
        /// group, whose DisplayValue goes into the key's column. For "S.F", field F of the test
        /// parameter group in set S is written. When the set lookup gives null the column is left
        /// empty; any other failure propagates to the caller.
        /// </summary>
        private static void FillDwdmData(Dictionary<string, string> fieldMapping, IMeasurement measurement, DataRow dr)
        {
            foreach (var item in fieldMapping)
            {
                string[] fieldParts = item.Value.Split(".".ToCharArray());
                Groups measurementResultData = measurement.MeasurementData[fieldParts[0]];
                if (measurementResultData != null)
                {
                    dr[item.Key] = measurementResultData.GroupsList[Resource.TestParameter].Fields[fieldParts[1]].DisplayValue;
                }
            }
        }
        /// <summary>
        /// Writes span start and end positions for each OTDR or bidirectional measurement. An empty
        /// mapping returns at once without adding rows. Otherwise every such measurement gets a row
        /// even if no key matches, and only the SpanStartPosition and SpanEndPosition keys are
        /// filled.
        /// </summary>
        void FillSpanDetails(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            if (fieldMapping.Count <= 0)
            {
                return;
            }
            foreach (var measurement in selectedMeasurements)
            {
                if (measurement is OtdrMeasurement || measurement is BidirectionalMeasurement)
                {
                    var dr = dt.NewRow();
                    MeasurementDirection direction = measurement.Direction;

                    // Positions come back in meters and are converted to the application's
                    // distance unit before formatting. The end position also depends on the
                    // measurement direction.
                    double spanStart = OtdrBaseFileProcessing.GetSpanStartEventPosition(measurement);
                    spanStart = OtdrBaseFileProcessing.TransformValueByMeters(spanStart, ServiceRepository.ApplicationSetting.DistanceUnit);
                    double spanEnd = OtdrBaseFileProcessing.GetSpanEndEventPosition(measurement, direction);
                    spanEnd = OtdrBaseFileProcessing.TransformValueByMeters(spanEnd, ServiceRepository.ApplicationSetting.DistanceUnit);
                    foreach (KeyValuePair<string, string> item in fieldMapping)
                    {
                        switch (item.Key)
                        {
                            case nameof(OtdrReportSettings.SpanStartPosition):
                                // The "F" format with the distance precision fixes the number of
                                // decimals; for example, 1234.5678 with precision 2 gives
                                // "1234.57", using the current culture's decimal separator.
                                dr[item.Key] = spanStart.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
                                break;
                            case nameof(OtdrReportSettings.SpanEndPosition):
                                dr[item.Key] = spanEnd.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
                                break;
                        }
                    }
                    FillMatchId(dt, measurement, dr);
                    FillUniqueId(dt, measurement, dr);
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Adds one row per OTDR or bidirectional measurement. A mapping entry with an empty value
        /// is handled only for FiberType, which gets the fiber code of the underlying Measure
        /// reader object. Any other value is a dot-separated path handed to UpdateMarkersDataRow.
        /// An exception drops that measurement's row, because the row is added only at the end of
        /// the try, and the loop moves on to the next measurement.
        /// </summary>
        private void FillMarkers(DataTable dt, Dictionary<string, string> fieldMapping)
        {
            foreach (var measureInfo in selectedMeasurements)
            {
                try
                {
                    if (!(measureInfo is OtdrMeasurement) && !(measureInfo is BidirectionalMeasurement)) { continue; }
                    DataRow dr = dt.NewRow();

                    foreach (var item in fieldMapping)
                    {
                        if (string.IsNullOrEmpty(item.Value))
                        {
                            if (item.Key == nameof(OtdrReportSettings.FiberType))
                            {
                                // The cast to Measure throws for a reader object of another type,
                                // and the catch then drops this measurement's row.
                                dr[item.Key] = OtdrBaseFileProcessing.GetFiberCodeString((Measure)measureInfo.MeasurementReaderObject);
                            }
                        }
                        else
                        {
                            string[] key = item.Value.Split(".".ToCharArray());
                            // The two trace marker summary groups are direction-specific. A
                            // one-way measurement whose direction matches the group rewrites the
                            // group part to Resource.Summary and fills the cell. A mismatch, such
                            // as an A-to-B measurement with a B-to-A key, breaks out of the switch
                            // and then fills nothing, since only Bidir passes the check below.
                            if (key[0] == "Trace A To B Markers Summary" || key[0] == "Trace B To A Markers Summary")
                            {
                                switch (key[0])
                                {
                                    case "Trace A To B Markers Summary":
                                        if (measureInfo.Direction == MeasurementDirection.AB)
                                        {
                                            key[0] = Resource.Summary;
                                            UpdateMarkersDataRow(item.Key, key, measureInfo, dr);
                                            // This continue applies to the foreach over the
                                            // mapping, so the Bidir check below is skipped for
                                            // this entry.
                                            continue;
                                        }
                                        break;
                                    case "Trace B To A Markers Summary":
                                        if (measureInfo.Direction == MeasurementDirection.BA)
                                        {
                                            key[0] = Resource.Summary;
                                            UpdateMarkersDataRow(item.Key, key, measureInfo, dr);
                                            continue;
                                        }
                                        break;
                                }

                                // Bidirectional measurements keep the trace-specific group name
                                // unchanged, so the path goes to UpdateMarkersDataRow exactly as
                                // it came from the mapping.
                                if (measureInfo.Direction == MeasurementDirection.Bidir)
                                {
                                    switch (key[0])
                                    {
                                        case "Trace A To B Markers Summary":
                                        case "Trace B To A Markers Summary":
                                            UpdateMarkersDataRow(item.Key, key, measureInfo, dr);
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Marker groups other than the two trace summaries are filled only
                                // when MeasurementType is exactly "OTDR".
                                if (measureInfo.MeasurementType == "OTDR")
                                {
                                    UpdateMarkersDataRow(item.Key, key, measureInfo, dr);
                                }
                            }
                        }
                    }
                    FillMatchId(dt, measureInfo, dr);
                    FillUniqueId(dt, measureInfo, dr);
                    dt.Rows.Add(dr);
                }
                catch (Exception)
                {
                    //This exception might be thrown for some scenarios.
                }
            }
        }

        /// <summary>
        /// Routes each OTDR or bidirectional measurement by MeasurementType: "OTDR" goes to the
        /// single-trace path and anything else to the bidirectional path. The called method fills
        /// the row and adds it. No exception is caught here, so one failure stops the whole
        /// summary.
        /// </summary>
        void FillEventsSummaryData(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var measurement in selectedMeasurements)
            {
                if (measurement is OtdrMeasurement || measurement is BidirectionalMeasurement)
                {
                    var dr = dt.NewRow();
                    if (measurement.MeasurementType == "OTDR")
                    {
                        FillEventSummaryOtdr(fieldMapping, dt, measurement, dr);
                    }
                    else
                    {
                        FillEventSummaryBidir(fieldMapping, dt, measurement, dr);
                    }
                }
            }
        }


        /// <summary>
        /// Fills one row from three events tables in this order: A-to-B, then B-to-A, then the
        /// averaged bidirectional table. The ids are stamped and the row is added only after all
        /// three passes.
        /// </summary>
        void FillEventSummaryBidir(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, DataRow dr)
        {
            FillEventSummaryBidirTraceAb(fieldMapping, measurement, dr);
            FillEventSummaryBidirTraceBa(fieldMapping, measurement, dr);
            FillEventSummaryBidirAverageTrace(fieldMapping, measurement, dr);
            FillMatchId(dt, measurement, dr);
            FillUniqueId(dt, measurement, dr);
            dt.Rows.Add(dr);
        }
        /// <summary>
        /// Reads the averaged "Bidirectional Measurement Events Table". For each mapping key every
        /// events row is visited: rows whose span type contains SpanStart feed the four unsuffixed
        /// span start keys, and rows containing SpanEnd feed the span end keys, through the Bdr
        /// helper. If several rows match one key, the last one visited writes last. Wavelength is
        /// written per key, outside the row loop, so it does not depend on the table's rows.
        /// </summary>
        private void FillEventSummaryBidirAverageTrace(Dictionary<string, string> fieldMapping, IMeasurement measurement, DataRow dr)
        {
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out bool includeSpanStartValue, out bool includeSpanEndValue, true, true);
            string wavelength = Convert.ToString(((IExtendedMeasurement)measurement).MeasurementWavelength);

            DataTable measurementTable = measurement.MeasurementResultData["Bidirectional Measurement Events Table"];
            foreach (KeyValuePair<string, string> item in fieldMapping)
            {
                foreach (DataRow sourceDataRow in measurementTable.Rows)
                {
                    string spanType = sourceDataRow[Resource.Span_Type].ToString();
                    ShowStatus(spanType, includeSpanStartValue, includeSpanEndValue);
                    // SpanStart is tested before SpanEnd, so a span type containing both
                    // substrings is handled as a start.
                    if (spanType.Contains("SpanStart"))
                    {
                        if (item.Key == "SpanStartReflectance" || item.Key == "SpanStartReflectancePassFailStatus" || item.Key == "SpanStartLoss" || item.Key == "SpanStartLossPassFailStatus")
                        {
                            FillReflectanceAndLossDataForSpanStartAndSpanEndBdr(measurement, sourceDataRow, dr, item.Key);
                        }
                    }
                    else if (spanType.Contains("SpanEnd"))
                    {
                        if (item.Key == "SpanEndReflectance" || item.Key == "SpanEndReflectancePassFailStatus" || item.Key == "SpanEndLoss" || item.Key == "SpanEndLossPassFailStatus")
                        {
                            FillReflectanceAndLossDataForSpanStartAndSpanEndBdr(measurement, sourceDataRow, dr, item.Key);
                        }
                    }
                }
                if (item.Key == "Wavelength")
                {
                    dr[item.Key] = wavelength;
                }
            }
        }

        /// <summary>
        /// Reads the "Trace B To A Measurement Events Table", with span flags computed using false
        /// as the last argument, unlike the A-to-B and average passes. Row type and key are crossed
        /// here: a row whose span type contains SpanStart feeds the SpanEnd…BtoA columns, and a
        /// SpanEnd row feeds the SpanStart…BtoA columns. The span type and both flags go to the
        /// BtoA helper along with the key.
        /// </summary>
        private void FillEventSummaryBidirTraceBa(Dictionary<string, string> fieldMapping, IMeasurement measurement, DataRow dr)
        {
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out bool includeSpanStartValue, out bool includeSpanEndValue, true, false);
            DataTable measurementTable = measurement.MeasurementResultData["Trace B To A Measurement Events Table"];
            foreach (KeyValuePair<string, string> item in fieldMapping)
            {
                foreach (DataRow sourceDataRow in measurementTable.Rows)
                {
                    string spanType = sourceDataRow[Resource.Span_Type].ToString();

                    if (spanType.Contains("SpanStart"))
                    {
                        if (item.Key == "SpanEndReflectanceBtoA" || item.Key == "SpanEndReflectanceBtoAPassFailStatus" || item.Key == "SpanEndLossBtoA" || item.Key == "SpanEndLossBtoAPassFailStatus")
                        {
                            FillReflectanceAndLossDataForSpanStartAndSpanEndBtoA(measurement, sourceDataRow, dr, item.Key, spanType, includeSpanStartValue, includeSpanEndValue);
                        }
                    }
                    else if (spanType.Contains("SpanEnd"))
                    {
                        if (item.Key == "SpanStartReflectanceBtoA" || item.Key == "SpanStartReflectanceBtoAPassFailStatus" || item.Key == "SpanStartLossBtoA" || item.Key == "SpanStartLossBtoAPassFailStatus")
                        {
                            FillReflectanceAndLossDataForSpanStartAndSpanEndBtoA(measurement, sourceDataRow, dr, item.Key, spanType, includeSpanStartValue, includeSpanEndValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as the B-to-A pass, but over the "Trace A To B Measurement Events Table" and
        /// without crossing: SpanStart rows feed the SpanStart…AtoB keys and SpanEnd rows feed the
        /// SpanEnd…AtoB keys.
        /// </summary>
        private void FillEventSummaryBidirTraceAb(Dictionary<string, string> fieldMapping, IMeasurement measurement, DataRow dr)
        {
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out bool includeSpanStartValue, out bool includeSpanEndValue, true, true);
            DataTable measurementTable = measurement.MeasurementResultData["Trace A To B Measurement Events Table"];
            foreach (KeyValuePair<string, string> item in fieldMapping)
            {
                foreach (DataRow sourceDataRow in measurementTable.Rows)
                {
                    string spanType = sourceDataRow[Resource.Span_Type].ToString();

                    if (spanType.Contains("SpanStart"))
                    {
                        if (item.Key == "SpanStartReflectanceAtoB" || item.Key == "SpanStartReflectanceAtoBPassFailStatus" || item.Key == "SpanStartLossAtoB" || item.Key == "SpanStartLossAtoBPassFailStatus")
                        {
                            FillReflectanceAndLossDataForSpanStartAndSpanEndAtoB(measurement, sourceDataRow, dr, item.Key, spanType, includeSpanStartValue, includeSpanEndValue);
                        }
                    }
                    else if (spanType.Contains("SpanEnd"))
                    {
                        if (item.Key == "SpanEndReflectanceAtoB" || item.Key == "SpanEndReflectanceAtoBPassFailStatus" || item.Key == "SpanEndLossAtoB" || item.Key == "SpanEndLossAtoBPassFailStatus")
                        {
                            FillReflectanceAndLossDataForSpanStartAndSpanEndAtoB(measurement, sourceDataRow, dr, item.Key, spanType, includeSpanStartValue, includeSpanEndValue);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills one row from the single-trace "Measurement Events Table". Events rows form the
        /// outer loop and mapping keys the inner one, and showStatus is worked out once per row
        /// from its span type and the span flags. Span start and end rows always feed the
        /// unsuffixed keys, then the direction-suffixed keys chosen by the measurement direction. A
        /// direction other than AB or BA fills no suffixed key.
        /// </summary>
        void FillEventSummaryOtdr(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, DataRow dr)
        {
            // entireEventTable is shared state built by SetEventTableData the first time it is
            // needed. Its IsOnlyBaTraceSelected flag decides below which end a B-to-A row is
            // written to.
            if (entireEventTable == null)
            {
                SetEventTableData();
            }

            bool isSpliceisOnlyBa = entireEventTable.IsOnlyBaTraceSelected;

            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out bool includeSpanStartValue, out bool includeSpanEndValue, false, false);
            DataTable measurementTable = measurement.MeasurementResultData["Measurement Events Table"];
            string wavelength = Convert.ToString(((IExtendedMeasurement)measurement).MeasurementWavelength);

            foreach (DataRow sourceDataRow in measurementTable.Rows)
            {
                string spanType = sourceDataRow[Resource.Span_Type].ToString();
                bool showStatus = ShowStatus(spanType, includeSpanStartValue, includeSpanEndValue);

                foreach (KeyValuePair<string, string> item in fieldMapping)
                {
                    if (spanType.Contains("SpanStart"))
                    {
                        if (item.Key == "SpanStartReflectance" || item.Key == "SpanStartReflectancePassFailStatus" || item.Key == "SpanStartLoss" || item.Key == "SpanStartLossPassFailStatus")
                        {
                            FillReflectanceAndLossDataForSpanStartAndSpanEnd(measurement, sourceDataRow, dr, item.Key, showStatus);
                        }

                        // For an AB measurement, the start row feeds the AtoB start keys directly.
                        switch (measurement.Direction)
                        {
                            case MeasurementDirection.AB:
                                if (item.Key == "SpanStartReflectanceAtoB" || item.Key == "SpanStartReflectanceAtoBPassFailStatus" || item.Key == "SpanStartLossAtoB" || item.Key == "SpanStartLossAtoBPassFailStatus")
                                {
                                    FillReflectanceAndLossDataForSpanStartAndSpanEnd(measurement, sourceDataRow, dr, item.Key, showStatus);
                                }
                                break;
                            // When not only B-to-A is selected, a B-to-A start row is written to
                            // the BtoA span end keys, crossing ends as the bidirectional B-to-A
                            // pass does. When only B-to-A is selected, the row keeps its own end
                            // and fills the BtoA start keys.
                            case MeasurementDirection.BA:
                                if (!isSpliceisOnlyBa)
                                {
                                    if (item.Key == "SpanEndReflectanceBtoA" || item.Key == "SpanEndReflectanceBtoAPassFailStatus" || item.Key == "SpanEndLossBtoA" || item.Key == "SpanEndLossBtoAPassFailStatus")
                                    {
                                        FillReflectanceAndLossDataForSpanStartAndSpanEnd(measurement, sourceDataRow, dr, item.Key, showStatus);
                                    }
                                }
                                else
                                {
                                    if (item.Key == "SpanStartReflectanceBtoA" || item.Key == "SpanStartReflectanceBtoAPassFailStatus" || item.Key == "SpanStartLossBtoA" || item.Key == "SpanStartLossBtoAPassFailStatus")
                                    {
                                        FillReflectanceAndLossDataForSpanStartAndSpanEnd(measurement, sourceDataRow, dr, item.Key, showStatus);
                                    }
                                }
                                break;
                        }
                    }
                    else if (spanType.Contains("SpanEnd"))
                    {
                        if (item.Key == "SpanEndReflectance" || item.Key == "SpanEndReflectancePassFailStatus" || item.Key == "SpanEndLoss" || item.Key == "SpanEndLossPassFailStatus")
                        {
                            FillReflectanceAndLossDataForSpanStartAndSpanEnd(measurement, sourceDataRow, dr, item.Key, showStatus);
                        }

                        switch (measurement.Direction)
                        {
                            case MeasurementDirection.AB:
                                if (item.Key == "SpanEndReflectanceAtoB" || item.Key == "SpanEndReflectanceAtoBPassFailStatus" || item.Key == "SpanEndLossAtoB" || item.Key == "SpanEndLossAtoBPassFailStatus")
                                {
                                    FillReflectanceAndLossDataForSpanStartAndSpanEnd(measurement, sourceDataRow, dr, item.Key, showStatus);
                                }
                                break;
                            // This mirrors the start case: a B-to-A end row fills the BtoA start
                            // keys unless only B-to-A is selected, in which case it fills the BtoA
                            // end keys.
                            case MeasurementDirection.BA:
                                if (!isSpliceisOnlyBa)
                                {
                                    if (item.Key == "SpanStartReflectanceBtoA" || item.Key == "SpanStartReflectanceBtoAPassFailStatus" || item.Key == "SpanStartLossBtoA" || item.Key == "SpanStartLossBtoAPassFailStatus")
                                    {
                                        FillReflectanceAndLossDataForSpanStartAndSpanEnd(measurement, sourceDataRow, dr, item.Key, showStatus);
                                    }
                                }
                                else
                                {
                                    if (item.Key == "SpanEndReflectanceBtoA" || item.Key == "SpanEndReflectanceBtoAPassFailStatus" || item.Key == "SpanEndLossBtoA" || item.Key == "SpanEndLossBtoAPassFailStatus")
                                    {
                                        FillReflectanceAndLossDataForSpanStartAndSpanEnd(measurement, sourceDataRow, dr, item.Key, showStatus);
                                    }
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Wavelength is written only while visiting a row that is neither a span
                        // start nor a span end.
                        if (item.Key == "Wavelength")
                        {
                            dr[item.Key] = wavelength;
                        }
                    }
                }
            }
            // The ids are stamped and the row is added once, after all events rows, so the row is
            // added even when the table has no span rows.
            FillMatchId(dt, measurement, dr);
            FillUniqueId(dt, measurement, dr);
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Returns true when the span type contains SpanStart and start values are included, or
        /// contains SpanEnd and end values are included. For example, "SpanStart" with
        /// includeSpanStartValue false and includeSpanEndValue true gives false. The
        /// non-short-circuit &amp; evaluates both operands, which gives the same result as
        /// &amp;&amp; here because Contains has no side effects.
        /// </summary>
        private static bool ShowStatus(string spanType, bool includeSpanStartValue, bool includeSpanEndValue)
        {
            bool showStatus = false;
            if (spanType.Contains("SpanStart") & includeSpanStartValue)
            {
                showStatus = true;
            }
            if (spanType.Contains("SpanEnd") & includeSpanEndValue)
            {
                showStatus = true;
            }

            return showStatus;
        }

        /// <summary>
        /// Writes one destination cell, chosen by fieldName, from a single events row. Reflectance
        /// and loss keys get the number as fixed-point text, and pass/fail keys get a Verdict. Keys
        /// outside the listed cases are ignored. The AtoB, BtoA and unsuffixed keys are all filled
        /// the same way; only the destination column differs.
        /// </summary>
        private void FillReflectanceAndLossDataForSpanStartAndSpanEnd(IMeasurement measurement,
            DataRow sourceDataRow, DataRow destDataRow, string fieldName, bool showStatus)
        {
            switch (fieldName)
            {
                case "SpanStartReflectance":
                case "SpanEndReflectance":
                case "SpanStartReflectanceAtoB":
                case "SpanEndReflectanceAtoB":
                case "SpanStartReflectanceBtoA":
                case "SpanEndReflectanceBtoA":
                    // The cell is unboxed straight to double, so a value such as DBNull throws
                    // InvalidCastException to the caller. With precision 1, -45.678 becomes
                    // "-45.7".
                    double refValue = (double)sourceDataRow[Resource.Reflectance];
                    string reflectanceValue = refValue.ToString("F" + otdrProperties.ReflectancePrecisionValue);
                    destDataRow[fieldName] = reflectanceValue;
                    break;
                case "SpanStartLoss":
                case "SpanEndLoss":
                case "SpanStartLossAtoB":
                case "SpanEndLossAtoB":
                case "SpanStartLossBtoA":
                case "SpanEndLossBtoA":
                    // LossPrecisionValue sets the decimals, so 0.1234 with precision 2 gives
                    // "0.12".
                    double lossValue = (double)sourceDataRow[Resource.Loss];
                    string strLossValue = lossValue.ToString("F" + otdrProperties.LossPrecisionValue);
                    destDataRow[fieldName] = strLossValue;
                    break;
                case "SpanStartReflectancePassFailStatus":
                case "SpanEndReflectancePassFailStatus":
                case "SpanStartReflectanceAtoBPassFailStatus":
                case "SpanStartReflectanceBtoAPassFailStatus":
                case "SpanEndReflectanceAtoBPassFailStatus":
                case "SpanEndReflectanceBtoAPassFailStatus":
                    // Thresholds always come from the columns of the single-trace "Measurement
                    // Events Table". The status stays Verdict.Unknown when the column has no
                    // thresholds or when showStatus is false.
                    ResultDataColumn eventTableReflectance = (ResultDataColumn)measurement.MeasurementResultData["Measurement Events Table"].Columns[Resource.Reflectance];
                    Verdict eventTableRefStatus = Verdict.Unknown;
                    if (eventTableReflectance.ThresholdItems != null)
                    {
                        if (showStatus)
                        {
                            // The value is first rounded to the column's SignificantDigit with
                            // midpoints going away from zero, so -45.25 with one digit is judged
                            // as -45.3. Math.Round throws if the digit count is outside 0 to 15.
                            Verdict localEventTableRefStatus = eventTableReflectance.ThresholdItems
                                  [Resource.ReflectanceThreshold]
                                  .GetVerdict(Math.Round((double)sourceDataRow[Resource.Reflectance]
                                  , (int)eventTableReflectance.SignificantDigit, System.MidpointRounding.AwayFromZero));
                            // The two-argument GetEventTableStatus merges this verdict into
                            // eventTableRefStatus through the ref parameter.
                            GetEventTableStatus(localEventTableRefStatus, ref eventTableRefStatus);
                        }
                    }
                    destDataRow[fieldName] = eventTableRefStatus;
                    break;
                case "SpanStartLossPassFailStatus":
                case "SpanEndLossPassFailStatus":
                case "SpanStartLossAtoBPassFailStatus":
                case "SpanStartLossBtoAPassFailStatus":
                case "SpanEndLossAtoBPassFailStatus":
                case "SpanEndLossBtoAPassFailStatus":
                    ResultDataColumn eventTableLoss = (ResultDataColumn)measurement.MeasurementResultData["Measurement Events Table"].Columns[Resource.Loss];
                    Verdict eventTableLossStatus = Verdict.Unknown;
                    // The event type is unboxed from the "Event Type" column and decides which
                    // loss threshold applies.
                    var sourceDataRowEventType = (OtdrEnums.EventTypeName)sourceDataRow["Event Type"];
                    if (eventTableLoss.ThresholdItems != null)
                    {
                        if (showStatus)
                        {
                            // Unknown is passed in, and the helper returns it with the threshold
                            // verdict merged into it.
                            eventTableLossStatus = GetEventTableStatus(sourceDataRow, sourceDataRowEventType, eventTableLoss, eventTableLossStatus);
                        }
                    }
                    destDataRow[fieldName] = eventTableLossStatus;
                    break;
            }
        }

        /// <summary>
        /// Picks the loss threshold by event type: splitters use Resource.SplitterLoss, events
        /// accepted by OtdrBaseFileProcessing.IsReflectiveEvent use Resource.UniDirConnectorLoss,
        /// and all others use Resource.UniDirSpliceLoss. The loss is rounded to the column's
        /// significant digits with midpoints away from zero, so 0.25 with one digit becomes 0.3,
        /// then judged by that threshold and merged into the passed status by the two-argument
        /// overload before being returned. Splitter is tested first, so a splitter always gets the
        /// splitter threshold.
        /// </summary>
        private static Verdict GetEventTableStatus(DataRow sourceDataRow, OtdrEnums.EventTypeName eventType, ResultDataColumn lossResultDataColumn, Verdict eventTableStatus)
        {
            if (eventType == OtdrEnums.EventTypeName.Splitter)
            {
                Verdict localEventTableLossStatus = lossResultDataColumn.ThresholdItems[Resource.SplitterLoss].GetVerdict(Math.Round(
                                    (double)sourceDataRow[Resource.Loss], (int)lossResultDataColumn.SignificantDigit,
                                    System.MidpointRounding.AwayFromZero));
                GetEventTableStatus(localEventTableLossStatus, ref eventTableStatus);
            }
            else if (OtdrBaseFileProcessing.IsReflectiveEvent(eventType))
            {
                Verdict localEventTableLossStatus = lossResultDataColumn.ThresholdItems[Resource.UniDirConnectorLoss].GetVerdict(Math.Round(
                                    (double)sourceDataRow[Resource.Loss], (int)lossResultDataColumn.SignificantDigit,
                                    System.MidpointRounding.AwayFromZero));
                GetEventTableStatus(localEventTableLossStatus, ref eventTableStatus);
            }
            else
            {
                Verdict localEventTableLossStatus = lossResultDataColumn.ThresholdItems[Resource.UniDirSpliceLoss].GetVerdict(Math.Round(
                                    (double)sourceDataRow[Resource.Loss], (int)lossResultDataColumn.SignificantDigit,
                                    System.MidpointRounding.AwayFromZero));
                GetEventTableStatus(localEventTableLossStatus, ref eventTableStatus);
            }

            return eventTableStatus;
        }
        #endregion
    }
}
