/*
 * Fills DataRow cells for Excel reports from OTDR measurement results. Three helpers copy
 * span-start and span-end reflectance and loss values from an event source row into a destination
 * row, formatted to the configured precision, along with their pass/fail verdicts. One helper
 * handles bidirectional averages plus per-direction detail, and the other two handle the A-to-B
 * and B-to-A trace tables. Each helper switches on the destination column name, so a name that
 * matches no case leaves the row untouched, and every verdict starts at Pass and changes only
 * through GetEventTableStatus. UpdateSummaryDataRow fills one summary column, either from trace
 * properties (pulse, duration, wavelength) or from a field located by a three-part mapping of data
 * key, group, and field name.
 */
using System;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.ExcelReports;
using Ralsanex.FastReporter.IO.Xml.TemplateConfiguration;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.Otdr;
using SignalProcessing = Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    internal partial class ExcelReports
    {
        #region ReusedCodeSnippet

        /// <summary>
        /// Handles the bidirectional event table. The averaged value goes into fieldName itself,
        /// and for the reflectance and loss cases the per-direction values also go into the
        /// matching AtoB and BtoA columns. Those per-direction values are taken from the
        /// BidirectionalPhysicalEvent stored in the source row's "Event_Object" column. The
        /// pass/fail cases instead compare the averaged value with a threshold and write a Verdict.
        /// </summary>
        private void FillReflectanceAndLossDataForSpanStartAndSpanEndBdr(IMeasurement measurement, DataRow sourceDataRow, DataRow destDataRow, string fieldName)
        {
            switch (fieldName)
            {
                case "SpanStartReflectance":
                case "SpanEndReflectance":

                    // The "F" format string takes its digit count from the reflectance precision
                    // setting: with precision 2, -45.678 becomes "-45.68". Unboxing to double
                    // throws InvalidCastException if the cell holds DBNull or another type.
                    destDataRow[fieldName] = ((double)sourceDataRow[Resource.Reflectance]).ToString($"F{otdrProperties.ReflectancePrecisionValue}");

                    // The as-cast gives null when the cell holds anything other than a
                    // BidirectionalPhysicalEvent, and then only the averaged column is written.
                    var eventData = sourceDataRow["Event_Object"] as BidirectionalPhysicalEvent;
                    if (eventData != null)
                    {
                        // The as-cast yields null for a non-bidirectional reader, so the ?.
                        // operator below passes a null trace to the lookup instead of throwing
                        // here.
                        var bidirectionalTrace = measurement.MeasurementReaderObject as BidirectionalTrace;
                        // An event found on the A-to-B trace takes priority; when the lookup
                        // returns null, the values stored in EventAB are used instead.
                        var eventA = SignalProcessing.BidirectionalAnalysis.IsPhysicalEventPresentOnTrace((SinglePulseTrace)bidirectionalTrace?.TraceAB, eventData.EventAB);

                        string
                            resultA;

                        if (eventA != null)
                        {
                            resultA = eventA.Reflectance.ToString($"F{otdrProperties.ReflectancePrecisionValue}");
                            // A status whose text contains the Clipped name gets a ">" prefix, so
                            // "-14.00" becomes ">-14.00". Matching on the status text also catches
                            // a combined status string that includes Clipped.
                            resultA = eventA.Status.ToString().Contains(EventStatus.Clipped.ToString()) ? $">{resultA}" : resultA;
                        }
                        else
                        {
                            // This is the fallback when the trace lookup found nothing. It casts
                            // EventAB to PhysicalEvent, so an EventAB of another type throws
                            // InvalidCastException.
                            resultA = ((PhysicalEvent)eventData.EventAB).Reflectance.ToString($"F{otdrProperties.ReflectancePrecisionValue}");
                            resultA = (eventData.EventAB).Status.ToString().Contains(EventStatus.Clipped.ToString()) ? $">{resultA}" : resultA;
                        }

                        // The outer case groups both field names together, so this switch decides
                        // which direction column receives the A-to-B result.
                        switch (fieldName)
                        {
                            case "SpanStartReflectance":
                                destDataRow["SpanStartReflectanceAtoB"] = resultA;
                                break;

                            case "SpanEndReflectance":
                                destDataRow["SpanEndReflectanceAtoB"] = resultA;
                                break;
                        }

                        string
                            resultB;

                        // Same lookup-then-fallback order as for A-to-B, applied to the B-to-A
                        // trace and EventBA.
                        var eventB = SignalProcessing.BidirectionalAnalysis.IsPhysicalEventPresentOnTrace((SinglePulseTrace)bidirectionalTrace?.TraceBA, eventData.EventBA);
                        if (eventB != null)
                        {
                            resultB = eventB.Reflectance.ToString($"F{otdrProperties.ReflectancePrecisionValue}");
                            resultB = eventB.Status.ToString().Contains(EventStatus.Clipped.ToString()) ? $">{resultB}" : resultB;
                        }
                        else
                        {
                            resultB = ((PhysicalEvent)eventData.EventBA).Reflectance.ToString($"F{otdrProperties.ReflectancePrecisionValue}");
                            resultB = (eventData.EventBA).Status.ToString().Contains(EventStatus.Clipped.ToString()) ? $">{resultB}" : resultB;
                        }

                        switch (fieldName)
                        {
                            case "SpanStartReflectance":
                                destDataRow["SpanStartReflectanceBtoA"] = resultB;
                                break;

                            case "SpanEndReflectance":
                                destDataRow["SpanEndReflectanceBtoA"] = resultB;
                                break;
                        }
                    }
                    break;

                case "SpanStartLoss":
                case "SpanEndLoss":
                    // Loss uses the "Avg. Loss" column and the loss precision setting rather than
                    // the reflectance ones.
                    destDataRow[fieldName] = ((double)sourceDataRow["Avg. Loss"]).ToString($"F{otdrProperties.LossPrecisionValue}");

                    var bidirectionalEventData = sourceDataRow["Event_Object"] as BidirectionalPhysicalEvent;
                    if (bidirectionalEventData != null)
                    {
                        var bidirectionalTrace = measurement.MeasurementReaderObject as BidirectionalTrace;
                        var eventA = SignalProcessing.BidirectionalAnalysis.IsPhysicalEventPresentOnTrace((SinglePulseTrace)bidirectionalTrace?.TraceAB, bidirectionalEventData.EventAB);
                        // Loss uses the same preference for the trace-found event over the stored
                        // one, but adds no clipped marker.
                        string resultA = eventA == null ? (bidirectionalEventData.EventAB).Loss.ToString($"F{otdrProperties.LossPrecisionValue}") : eventA.Loss.ToString($"F{otdrProperties.LossPrecisionValue}");
                        {
                            destDataRow["SpanEndLossAtoB"] = resultA;
                        }

                        var eventB = SignalProcessing.BidirectionalAnalysis.IsPhysicalEventPresentOnTrace((SinglePulseTrace)bidirectionalTrace?.TraceBA, bidirectionalEventData.EventBA);
                        string resultB = eventB == null ? (bidirectionalEventData.EventBA).Loss.ToString($"F{otdrProperties.LossPrecisionValue}") : eventB.Loss.ToString($"F{otdrProperties.LossPrecisionValue}");
                        {
                            destDataRow["SpanEndLossBtoA"] = resultB;
                        }
                    }
                    break;

                case "SpanStartReflectancePassFailStatus":
                case "SpanEndReflectancePassFailStatus":
                    // The reflectance column of the bidirectional events table supplies
                    // SignificantDigit, which sets how far the value is rounded before the
                    // verdict.
                    var reflectanceField = (ResultDataColumn)measurement.MeasurementResultData["Bidirectional Measurement Events Table"].Columns[Resource.Reflectance];

                    var eventStatusRef = Verdict.Pass;
                    // The reflectance threshold comes from the measurement's thresholds. When it
                    // is null, the status column is not written at all.
                    var thresholdReflectance = measurement.MeasurementThresholds[Resource.ReflectanceThreshold];
                    if (thresholdReflectance != null)
                    {
                        // Rounding happens before the threshold check. With SignificantDigit 1 and
                        // MidpointRounding.AwayFromZero, 0.25 becomes 0.3, not the banker's 0.2,
                        // and that can flip a result at the limit. The status is passed by ref so
                        // GetEventTableStatus can move it off Pass.
                        GetEventTableStatus(thresholdReflectance.GetVerdict(Math.Round((double)sourceDataRow[Resource.Reflectance], reflectanceField.SignificantDigit, MidpointRounding.AwayFromZero)), ref eventStatusRef);
                        destDataRow[fieldName] = eventStatusRef;
                    }
                    break;

                case "SpanStartLossPassFailStatus":
                case "SpanEndLossPassFailStatus":
                    {
                        var lossField = (ResultDataColumn)measurement.MeasurementResultData["Bidirectional Measurement Events Table"].Columns["Avg. Loss"];
                        var eventStatus = Verdict.Pass;
                        // The "Event Type" cell is unboxed to the enum, so the cell must hold that
                        // enum or its underlying integer type.
                        var eventType = (OtdrEnums.EventTypeName)sourceDataRow["Event Type"];

                        // When the loss column has no threshold items, the status column is left
                        // unset.
                        if (lossField.ThresholdItems != null)
                        {
                            // Reflective events are judged against the connector-loss threshold,
                            // and all other events against the splice-loss threshold.
                            if (OtdrBaseFileProcessing.IsReflectiveEvent(eventType))
                            {
                                GetEventTableStatus(lossField.ThresholdItems[Resource.BidirConnectorLoss].GetVerdict((Math.Round((double)sourceDataRow["Avg. Loss"], lossField.SignificantDigit, MidpointRounding.AwayFromZero))), ref eventStatus);
                            }
                            else
                            {
                                GetEventTableStatus(lossField.ThresholdItems[Resource.BidirSpliceLoss].GetVerdict((Math.Round((double)sourceDataRow["Avg. Loss"], lossField.SignificantDigit, MidpointRounding.AwayFromZero))), ref eventStatus);
                            }
                            destDataRow[fieldName] = eventStatus;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles rows from the A-to-B events table. The value cases always write the cell, while
        /// the pass/fail cases compare against the threshold only when spanType contains the span's
        /// name and the matching include flag is true. Unlike the bidirectional method, the loss
        /// value here comes from the Loss column, not "Avg. Loss".
        /// </summary>
        private void FillReflectanceAndLossDataForSpanStartAndSpanEndAtoB(IMeasurement measurement, DataRow sourceDataRow, DataRow destDataRow, string fieldName, string spanType, bool includeSpanStart, bool includeSpanEnd)
        {
            switch (fieldName)
            {
                case "SpanStartReflectanceAtoB":
                case "SpanEndReflectanceAtoB":

                    // Reflectance comes straight from the row's Reflectance column, with no trace
                    // lookup and no clipped marker.
                    var avgReflectance = (double)sourceDataRow[Resource.Reflectance];
                    {
                        string
                            result = avgReflectance.ToString($"F{otdrProperties.ReflectancePrecisionValue}");

                        destDataRow[fieldName] = result;
                    }
                    break;

                case "SpanStartLossAtoB":
                case "SpanEndLossAtoB":
                    // Loss uses the row's Loss column and the loss precision setting.
                    var avgLoss = (double)sourceDataRow[Resource.Loss];
                    {
                        string
                            result = avgLoss.ToString($"F{otdrProperties.LossPrecisionValue}");

                        destDataRow[fieldName] = result;
                    }
                    break;

                case "SpanStartReflectanceAtoBPassFailStatus":
                    var reflectanceStatus = Verdict.Pass;
                    // The non-short-circuit & evaluates both operands, but the result is the same
                    // as && for these bools. When the gate fails, the status stays Pass and is
                    // still written below.
                    if ((spanType.Contains("SpanStart") & includeSpanStart))
                    {
                        {
                            // Threshold items and SignificantDigit come from the A-to-B events
                            // table's reflectance column, not from the measurement thresholds the
                            // bidirectional method uses.
                            var reflectanceField = (ResultDataColumn)measurement.MeasurementResultData["Trace A To B Measurement Events Table"].Columns[Resource.Reflectance];

                            if (reflectanceField.ThresholdItems != null)
                            {
                                GetEventTableStatus(reflectanceField.ThresholdItems[Resource.ReflectanceThreshold].GetVerdict((Math.Round((double)sourceDataRow[Resource.Reflectance], reflectanceField.SignificantDigit, MidpointRounding.AwayFromZero))), ref reflectanceStatus);
                            }
                        }
                    }

                    // Written even when the gate or the threshold check was skipped, so a
                    // gated-out span reads as Pass.
                    destDataRow[fieldName] = reflectanceStatus;
                    break;

                case "SpanEndReflectanceAtoBPassFailStatus":
                    var reflectanceStatus2 = Verdict.Pass;
                    // Same gate as the span-start case, but keyed on "SpanEnd" and includeSpanEnd.
                    if ((spanType.Contains("SpanEnd") & includeSpanEnd))
                    {
                        {
                            var reflectanceField = (ResultDataColumn)measurement.MeasurementResultData["Trace A To B Measurement Events Table"].Columns[Resource.Reflectance];

                            if (reflectanceField.ThresholdItems != null)
                            {
                                GetEventTableStatus(reflectanceField.ThresholdItems[Resource.ReflectanceThreshold].GetVerdict((Math.Round((double)sourceDataRow[Resource.Reflectance], reflectanceField.SignificantDigit, MidpointRounding.AwayFromZero))), ref reflectanceStatus2);
                            }
                        }
                    }

                    destDataRow[fieldName] = reflectanceStatus2;
                    break;

                case "SpanStartLossAtoBPassFailStatus":
                    var lossStatus = Verdict.Pass;
                    if ((spanType.Contains("SpanStart") & includeSpanStart))
                    {
                        {
                            // Loss thresholds come from the Loss column of the A-to-B events
                            // table.
                            var lossField = (ResultDataColumn)measurement.MeasurementResultData["Trace A To B Measurement Events Table"].Columns[Resource.Loss];

                            var eventType = (OtdrEnums.EventTypeName)sourceDataRow["Event Type"];
                            if (lossField.ThresholdItems != null)
                            {
                                // This GetEventTableStatus overload takes the row, event type,
                                // column and current status, and returns the resulting verdict
                                // instead of updating it by ref.
                                lossStatus = GetEventTableStatus(sourceDataRow, eventType, lossField, lossStatus);
                            }
                        }

                        // Unlike the reflectance cases, this column is written only inside the
                        // gate, so a failed gate leaves it unset.
                        destDataRow[fieldName] = lossStatus;
                    }
                    break;

                case "SpanEndLossAtoBPassFailStatus":

                    var lossStatus2 = Verdict.Pass;
                    if ((spanType.Contains("SpanEnd") & includeSpanEnd))
                    {
                        {
                            var lossField = (ResultDataColumn)measurement.MeasurementResultData["Trace A To B Measurement Events Table"].Columns[Resource.Loss];

                            var eventType = (OtdrEnums.EventTypeName)sourceDataRow["Event Type"];
                            if (lossField.ThresholdItems != null)
                            {
                                lossStatus2 = GetEventTableStatus(sourceDataRow, eventType, lossField, lossStatus2);
                            }
                        }
                    }

                    // Written outside the gate, so a failed gate stores Pass.
                    destDataRow[fieldName] = lossStatus2;
                    break;
            }
        }

        /// <summary>
        /// Mirrors the A-to-B method but reads its threshold columns from the B-to-A events table.
        /// Reflectance and loss values are written without gating, and each pass/fail case writes
        /// its Verdict after an optional threshold check.
        /// </summary>
        private void FillReflectanceAndLossDataForSpanStartAndSpanEndBtoA(IMeasurement measurement, DataRow sourceDataRow, DataRow destDataRow, string fieldName, string spanType, bool includeSpanStart, bool includeSpanEnd)
        {
            switch (fieldName)
            {
                case "SpanStartReflectanceBtoA":
                case "SpanEndReflectanceBtoA":
                    // Reflectance is copied as-is with the configured precision, and no clipped
                    // marker is added.
                    var avgReflectance = (double)sourceDataRow[Resource.Reflectance];
                    {
                        string
                            result = avgReflectance.ToString($"F{otdrProperties.ReflectancePrecisionValue}");

                        destDataRow[fieldName] = result;
                    }
                    break;

                case "SpanStartLossBtoA":
                case "SpanEndLossBtoA":
                    // Loss comes from the row's Loss column.
                    var avgLoss = (double)sourceDataRow[Resource.Loss];
                    {
                        string
                            result = avgLoss.ToString($"F{otdrProperties.LossPrecisionValue}");

                        destDataRow[fieldName] = result;
                    }
                    break;

                case "SpanStartReflectanceBtoAPassFailStatus":
                    var reflectanceStatus = Verdict.Pass;

                    if ((spanType.Contains("SpanEnd") & includeSpanEnd))
                    {
                        {
                            // Threshold items and SignificantDigit come from the B-to-A table's
                            // reflectance column.
                            var reflectanceField = (ResultDataColumn)measurement.MeasurementResultData["Trace B To A Measurement Events Table"].Columns[Resource.Reflectance];

                            if (reflectanceField.ThresholdItems != null)
                            {
                                GetEventTableStatus(reflectanceField.ThresholdItems[Resource.ReflectanceThreshold].GetVerdict((Math.Round((double)sourceDataRow[Resource.Reflectance], reflectanceField.SignificantDigit, MidpointRounding.AwayFromZero))), ref reflectanceStatus);
                            }
                        }
                    }

                    // Written whether or not the threshold was checked, so a skipped check leaves
                    // Pass.
                    destDataRow[fieldName] = reflectanceStatus;
                    break;

                case "SpanEndReflectanceBtoAPassFailStatus":
                    var reflectanceStatus2 = Verdict.Pass;

                    if ((spanType.Contains("SpanStart") & includeSpanStart))
                    {
                        {
                            var reflectanceField = (ResultDataColumn)measurement.MeasurementResultData["Trace B To A Measurement Events Table"].Columns[Resource.Reflectance];

                            if (reflectanceField.ThresholdItems != null)
                            {
                                GetEventTableStatus(reflectanceField.ThresholdItems[Resource.ReflectanceThreshold].GetVerdict((Math.Round((double)sourceDataRow[Resource.Reflectance], reflectanceField.SignificantDigit, MidpointRounding.AwayFromZero))), ref reflectanceStatus2);
                            }
                        }
                    }

                    destDataRow[fieldName] = reflectanceStatus2;
                    break;

                case "SpanStartLossBtoAPassFailStatus":
                    var lossStatus = Verdict.Pass;
                    if ((spanType.Contains("SpanStart") & includeSpanEnd))
                    {
                        {
                            // Loss thresholds come from the B-to-A table's Loss column.
                            var lossField = (ResultDataColumn)measurement.MeasurementResultData["Trace B To A Measurement Events Table"].Columns[Resource.Loss];
                            // The enum unbox requires the "Event Type" cell to hold that enum
                            // type.
                            var eventType = (OtdrEnums.EventTypeName)sourceDataRow["Event Type"];

                            if (lossField.ThresholdItems != null)
                            {
                                lossStatus = GetEventTableStatus(sourceDataRow, eventType, lossField, lossStatus);
                            }
                        }
                    }

                    destDataRow[fieldName] = lossStatus;
                    break;

                case "SpanEndLossBtoAPassFailStatus":
                    var lossStatus2 = Verdict.Pass;

                    if ((spanType.Contains("SpanEnd") & includeSpanStart))
                    {
                        {
                            var lossField = (ResultDataColumn)measurement.MeasurementResultData["Trace B To A Measurement Events Table"].Columns[Resource.Loss];
                            var eventType = (OtdrEnums.EventTypeName)sourceDataRow["Event Type"];

                            if (lossField.ThresholdItems != null)
                            {
                                lossStatus2 = GetEventTableStatus(sourceDataRow, eventType, lossField, lossStatus2);
                            }
                        }
                    }

                    destDataRow[fieldName] = lossStatus2;
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Fills one summary cell in dr. dataMapping holds the data key in [0], a group index or
        /// group name in [1], and the field name in [2]. Pass/fail columns copy the stored field
        /// Verdict. Other columns go through named special cases, or otherwise copy the field's
        /// DisplayValue.
        /// </summary>
        private void UpdateSummaryDataRow(string columnName, string[] dataMapping, IMeasurement measurement, DataRow dr)
        {
            if (columnName.Contains("PassFailStatus"))
            {
                // A numeric second entry such as "0" is read as a group index, and any other text
                // as a group name. The ?. chain yields null for a missing data entry, group or
                // field.
                if (int.TryParse(dataMapping[1], out var testIndex))
                {
                    dr[columnName] = measurement.MeasurementData[dataMapping[0]]?.GroupsList[testIndex]?.Fields[dataMapping[2]]?.Verdict;
                }
                else
                {
                    dr[columnName] = measurement.MeasurementData[dataMapping[0]]?.GroupsList[dataMapping[1]]?.Fields[dataMapping[2]]?.Verdict;
                }
            }
            else
            {
                switch (columnName)
                {
                    case "Pulse":
                        {
                            // Bidirectional measurements take the pulse from the A-to-B trace, and
                            // all others treat the reader object as a single trace.
                            var value = (measurement.Direction == MeasurementDirection.AB_BA) ? ((SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB).Pulse : ((SinglePulseTrace)measurement.MeasurementReaderObject).Pulse;
                            // Scales the pulse by 10^9: a stored 1e-5 becomes 10000.
                            value *= Math.Pow(10, 9);
                            ushort result = 0;

                            // With PulseBaseLine 0, values of 1000 or more are divided by 1000 and
                            // shown with one decimal: 10000 becomes "10.0". A value of 275 stays
                            // "275".
                            if (otdrProperties.PulseBaseLine == 0 && value >= 1000)
                            {
                                value /= 1000;
                                result = 1;
                            }

                            var pulse = Math.Round(value, 1);

                            switch (otdrProperties.PulseBaseLine)
                            {
                                case 0:
                                    dr[columnName] = pulse.ToString($"F{result}");
                                    break;

                                case 1:
                                    // PulseBaseLine 1 converts the rounded pulse to a distance
                                    // shown with one decimal. Any other baseline writes nothing.
                                    dr[columnName] = OtdrBaseFileProcessing.ConvertPulseToDistance(pulse).ToString($"F1");
                                    break;
                            }
                        }
                        break;

                    case "PulseAtoB":
                        {
                            // Same pulse computation as the "Pulse" case, taken from the A-to-B
                            // trace for bidirectional measurements.
                            var value = (measurement.Direction == MeasurementDirection.AB_BA) ? ((SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB).Pulse : ((SinglePulseTrace)measurement.MeasurementReaderObject).Pulse;
                            value *= Math.Pow(10, 9);
                            ushort result = 0;

                            if (otdrProperties.PulseBaseLine == 0 && value >= 1000)
                            {
                                value /= 1000;
                                result = 1;
                            }

                            var pulseAtoB = Math.Round(value, 1);

                            switch (otdrProperties.PulseBaseLine)
                            {
                                case 0:
                                    dr[columnName] = pulseAtoB.ToString($"F{result}");
                                    break;

                                case 1:
                                    dr[columnName] = OtdrBaseFileProcessing.ConvertPulseToDistance(pulseAtoB).ToString($"F1");
                                    break;
                            }
                        }
                        break;

                    case "PulseBtoA":
                        {
                            var value = (measurement.Direction == MeasurementDirection.AB_BA) ? ((SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB).Pulse : ((SinglePulseTrace)measurement.MeasurementReaderObject).Pulse;
                            value *= Math.Pow(10, 9);
                            ushort result = 0;

                            if (otdrProperties.PulseBaseLine == 0 && value >= 1000)
                            {
                                value /= 1000;
                                result = 1;
                            }

                            var pulseBtoA = Math.Round(value, result);

                            switch (otdrProperties.PulseBaseLine)
                            {
                                case 0:
                                    dr[columnName] = pulseBtoA.ToString($"F{result}");
                                    break;

                                case 1:
                                    dr[columnName] = OtdrBaseFileProcessing.ConvertPulseToDistance(pulseBtoA).ToString($"F1");
                                    break;
                            }
                        }
                        break;

                    case "Duration":
                    case "DurationAtoB":
                        {
                            // AXS measurements read the duration text from the "TestParameters"
                            // group. The inner break leaves the whole switch, so the trace lookup
                            // below is skipped.
                            if (measurement is AxsMeasurement)
                            {
                                dr[columnName] = measurement.MeasurementData[dataMapping[0]].GroupsList["TestParameters"].Fields[dataMapping[2]].DisplayValue;
                                {
                                    break;
                                }
                            }

                            // Directions other than AB, BA and AB_BA keep TimeSpan.Zero and store
                            // 0.
                            var duration = TimeSpan.Zero;
                            switch (measurement.Direction)
                            {
                                case MeasurementDirection.AB:
                                case MeasurementDirection.BA:
                                    // Single-direction measurements must hold a SinglePulseTrace
                                    // reader, or the cast throws.
                                    duration = ((SinglePulseTrace)(Trace)measurement.MeasurementReaderObject).Duration;
                                    break;

                                case MeasurementDirection.AB_BA:
                                    duration = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.Duration;
                                    break;
                            }

                            // Stored as a double number of seconds, so 1 minute 30 seconds becomes
                            // 90.
                            dr[columnName] = duration.TotalSeconds;
                        }
                        break;

                    case "DurationBtoA":
                        {
                            var duration = TimeSpan.Zero;
                            // Only "BDR" files have a B-to-A trace. Any other file type stores 0
                            // seconds.
                            if (measurement.TestFile.FileType == "BDR")
                            {
                                duration = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.Duration;
                            }

                            dr[columnName] = duration.TotalSeconds;
                        }
                        break;

                    case "Wavelength":
                        {
                            dr[columnName] = GetWavelength(measurement);
                        }
                        break;

                    case "Wavelength_FiberSize":
                        {
                            dr[columnName] = GetWavelengthWithFiberCoreSize(measurement);
                        }
                        break;

                    case "Wavelength_FiberSizeAtoB":
                        // The direction-specific wavelength columns are filled only for
                        // bidirectional measurements, and both directions use the same helper.
                        if (measurement is BidirectionalMeasurement)
                        {
                            dr[columnName] = GetWavelengthWithFiberCoreSize(measurement);
                        }
                        break;

                    case "Wavelength_FiberSizeBtoA":
                        if (measurement is BidirectionalMeasurement)
                        {
                            dr[columnName] = GetWavelengthWithFiberCoreSize(measurement);
                        }
                        break;

                    case "RealWavelength":
                        {
                            if (measurement is IExtendedMeasurement olmMeasurement)
                            {
                                // Uses RealWavelength when it is set, falling back to the
                                // MeasurementWavelength text. Measurements without
                                // IExtendedMeasurement leave the cell unset.
                                dr[columnName] = olmMeasurement.RealWavelength ?? olmMeasurement.MeasurementWavelength.ToString();
                            }
                        }
                        break;

                    default:

                        // Columns with no special case are looked up through dataMapping, with the
                        // same numeric-index or group-name choice as the pass/fail branch.
                        if (int.TryParse(dataMapping[1], out var testIndex))
                        {
                            if (columnName == "FiberCoreSize" || columnName == "FiberCoreSizeAtoB" || columnName == "FiberCoreSizeBtoA")
                            {
                                var str = measurement.MeasurementData[dataMapping[0]]?.GroupsList[testIndex]?.Fields[dataMapping[2]]?.DisplayValue;
                                if (!string.IsNullOrEmpty(str))
                                {
                                    // Keeps only the text before the first space, so "62.5 um"
                                    // becomes "62.5". A null or empty value leaves the cell unset.
                                    var coreSize = str.Split(' ');
                                    dr[columnName] = coreSize[0];
                                }
                            }
                            else
                            {
                                dr[columnName] = measurement.MeasurementData[dataMapping[0]]?.GroupsList[testIndex]?.Fields[dataMapping[2]]?.DisplayValue;
                            }
                        }
                        else
                        {
                            if (columnName == "FiberCoreSize" || columnName == "FiberCoreSizeAtoB" || columnName == "FiberCoreSizeBtoA")
                            {
                                var str = measurement.MeasurementData[dataMapping[0]]?.GroupsList[dataMapping[1]]?.Fields[dataMapping[2]]?.DisplayValue;
                                if (!string.IsNullOrEmpty(str))
                                {
                                    var coreSize = str.Split(' ');
                                    dr[columnName] = coreSize[0];
                                }
                            }
                            else if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.RalsanexFtp))
                            {
                                if (measurement.MeasurementType != "OTDR")
                                {
                                    var customerValue = measurement.MeasurementData[dataMapping[0]].GroupsList[dataMapping[1]].Fields[dataMapping[2]].DisplayValue;
                                    dr[columnName] = customerValue;
                                }
                            }
                            else
                            {
                                // The null-conditional chain stores null when the data entry,
                                // group or field is missing.
                                var value = measurement.MeasurementData[dataMapping[0]]?.GroupsList[dataMapping[1]]?.Fields[dataMapping[2]]?.DisplayValue;
                                dr[columnName] = value;
                            }
                        }

                        break;
                }
            }
        }
    }
}
