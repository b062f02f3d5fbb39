/*
 * Builds rows of an export table from analysed OTDR event and section data, with each value
 * formatted as text at the precision set in the shared otdrProperties. FillEventData takes its
 * source tables from the shared entireEventTable, copies the span limits and reference flag from
 * it into fields, and resets the running length before the main fill starts. For one event,
 * FillEventDataPerRowInExcelTable reads the source row, works out loss and reflectance verdicts
 * per direction, and passes everything to FillEventRowUsingDataMapping, which writes only the
 * columns named by the mapping's keys. Running loss totals live in the caller's variables and are
 * passed by ref, so they carry across rows. FillSectionDataInExcelTable adds a section row, or
 * refills an existing one, for the stretch between an event and the event after it.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Contracts.CommonProductViews;
using Ralsanex.FastReporter.Otdr.ReportTemplate;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos.Framework;
using Ralsanex.Kernos.Utilities.Extensions;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static Ralsanex.FastReporter.OtdrPlug.OtdrEnums;
using ScottPlot;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.Otdr.ProductTemplates.FastScanReports;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.Otdr.Units;
using ScottPlot.Plottables;
using System.ComponentModel.Design.Serialization;
using System.Data.OleDb;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.ProductManagement.FileChoosers;

using Ralsanex.FastReporter.OtdrPlug.Services;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    internal partial class ExcelReports
    {
        /// <summary>
        /// Builds one new row for dt from a source event row and adds it as the last step, so the
        /// row never sits in the table half filled. The three ref totals belong to the caller and
        /// only grow across calls. For example, with loss precision 2, two single-direction A to B
        /// events with losses 0.20 and 0.35 leave cumulativeLossAb at 0.55, and the second row
        /// shows "0.55" if the CumulativeLossAtoB column is mapped.
        /// </summary>
        private void FillEventDataPerRowInExcelTable(DataTable dt, Dictionary<string, string> eventTableMappingColumns,
            IMeasurement measurement, DataRow row, Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction,
            int eventNumber, ref double cumulativeLoss, ref double cumulativeLossAb, ref double cumulativeLossBa)
        {
            DataRow eventRow = dt.NewRow();
            // This cast needs the measurement to implement IExtendedMeasurement. Otherwise it
            // throws InvalidCastException before any row is built.
            double wavelength = ((IExtendedMeasurement)measurement).MeasurementWavelength;
            double position = (double)row[Resource.Position];
            OtdrEnums.EventTypeName eventType = (OtdrEnums.EventTypeName)row["Event Type"];
            // Single-direction tables may lack the per-direction type columns. In that case both
            // directions reuse the main event type, so the names and coupler checks below still
            // work.
            OtdrEnums.EventTypeName eventAb = row.Table.Columns.Contains("Type_A_B") ? (OtdrEnums.EventTypeName)row["Type_A_B"] : eventType;
            OtdrEnums.EventTypeName eventBA = row.Table.Columns.Contains("Type_B_A") ? (OtdrEnums.EventTypeName)row["Type_B_A"] : eventType;
            // The span type is stored as text and parsed back into the flags enum. The parse
            // throws if the text matches no EventStatus name.
            EventStatus spanType = (EventStatus)Enum.Parse(typeof(EventStatus), row[Resource.Span_Type].ToString());
            double loss;
            string eventName = OtdrBaseFileProcessing.GetEventNameStringWithOutMultiLingual(eventType);
            string eventNameAb = OtdrBaseFileProcessing.GetEventNameStringWithOutMultiLingual(eventAb);
            string eventNameBa = OtdrBaseFileProcessing.GetEventNameStringWithOutMultiLingual(eventBA);
            // The per-direction values start as NaN and the verdicts start as Unknown. They stay
            // that way unless the bidirectional branch fills them, and NaN per-direction losses
            // later show as empty cells.
            double lossAb = double.NaN;
            double lossBa = double.NaN;
            double positionAb = double.NaN;
            double positionBa = double.NaN;
            Ralsanex.FastReporter.ContractLayer.Enums.Verdict lossPassOrFailStatusAb = Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown;
            Ralsanex.FastReporter.ContractLayer.Enums.Verdict lossPassOrFailStatusBa = Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown;
            Ralsanex.FastReporter.ContractLayer.Enums.Verdict lossPassOrFailStatus = Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown;
            double abReflectance = double.NaN;
            double baReflectance = double.NaN;
            Ralsanex.FastReporter.ContractLayer.Enums.Verdict reflectancePassOrFailStatusAb = Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown;
            Ralsanex.FastReporter.ContractLayer.Enums.Verdict reflectancePassOrFailStatusBa = Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown;
            Ralsanex.FastReporter.ContractLayer.Enums.Verdict reflectancePassOrFailStatus = Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown;
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out bool spanIsStarting, out bool spanIsEnding, true);
            // An event marked SpanStart is judged in the A to B sense only when spanIsStarting
            // holds. An event marked SpanEnd needs spanIsEnding. Events with neither flag always
            // pass.
            bool isEventStartingForSpan = ((spanType & EventStatus.SpanStart) != EventStatus.SpanStart || spanIsStarting) &&
                                            ((spanType & EventStatus.SpanEnd) != EventStatus.SpanEnd || spanIsEnding);
            // This is the mirror of the check above for the B to A sense. A SpanEnd event needs
            // spanIsStarting and a SpanStart event needs spanIsEnding, because the span's ends
            // swap when the trace is read from the other side.
            bool isEventEndingForSpan = ((spanType & EventStatus.SpanEnd) != EventStatus.SpanEnd || spanIsStarting) &&
                                        ((spanType & EventStatus.SpanStart) != EventStatus.SpanStart || spanIsEnding);
            string measurementType = measurement.MeasurementType;
            double reflectance = (double)row[Resource.Reflectance];
            // Only Bidir reads the averaged and per-direction columns. Every other direction,
            // AB_BA_Bidir included, takes the single Loss column below.
            if (direction == MeasurementDirection.Bidir)
            {
                // These column names are read exactly as written here, so they must match the
                // names in the source table character for character.
                loss = (double)row["Avg. Loss"];
                lossAb = (double)row["LossAToB"];
                lossBa = (double)row["LossBToA"];
                abReflectance = (double)row["Refl. A->B"];
                baReflectance = (double)row["Refl. B->A;"];
                positionAb = (double)row["Position A->B"];
                positionBa = (double)row["Position B->A;"];

                // Couplers and events that fail the span check keep the Unknown verdict. The A to
                // B verdicts use the A to B event type and the starting check.
                if (eventAb != OtdrEnums.EventTypeName.Coupler && isEventStartingForSpan)
                {
                    lossPassOrFailStatusAb = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measurement, wavelength, eventNameAb, true, lossAb, MeasurementDirection.AB);
                    reflectancePassOrFailStatusAb = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measurement, wavelength, eventNameAb, false, abReflectance, MeasurementDirection.AB);
                }
                // The B to A verdicts use the B to A event type and the ending check, so an event
                // can get a B to A verdict without an A to B one.
                if (eventBA != OtdrEnums.EventTypeName.Coupler && isEventEndingForSpan)
                {
                    lossPassOrFailStatusBa = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measurement, wavelength, eventNameBa, true, lossBa, MeasurementDirection.BA);
                    reflectancePassOrFailStatusBa = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measurement, wavelength, eventNameBa, false, baReflectance, MeasurementDirection.BA);
                }
                // The averaged verdict goes through GetPassFailStatus, not the per-direction
                // method. It uses the combined event type and the starting check.
                if (eventType != OtdrEnums.EventTypeName.Coupler && isEventStartingForSpan)
                {
                    lossPassOrFailStatus = OtdrBaseFileProcessing.GetPassFailStatus(measurement, wavelength, true, eventName, true, loss);
                    reflectancePassOrFailStatus = OtdrBaseFileProcessing.GetPassFailStatus(measurement, wavelength, true, eventName, false, reflectance);
                }
            }
            else
            {
                // In single-direction mode one loss and one reflectance are judged against the
                // given direction. The per-direction fields stay NaN and Unknown.
                loss = (double)row[Resource.Loss];
                if (eventType != OtdrEnums.EventTypeName.Coupler && isEventStartingForSpan)
                {
                    lossPassOrFailStatus = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measurement, wavelength, eventName, true, loss, direction);
                    reflectancePassOrFailStatus = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measurement, wavelength, eventName, false, reflectance, direction);
                }
            }

            // This cast throws if the column holds DBNull, so the source table must always fill
            // "Modify By User".
            var isModifiedByUser = (bool)row["Modify By User"];
            string comment = row[Ralsanex.FastReporter.Common.Properties.Resources.Comments].ToString();

            // Verdicts and values are passed in, not recomputed. Only mapped keys reach the row,
            // so unmapped values are dropped.
            FillEventRowUsingDataMapping(eventTableMappingColumns, eventRow, loss, reflectance, position, eventType, eventName,
                lossPassOrFailStatus, reflectancePassOrFailStatus, comment, direction, eventNumber, wavelength, lossAb, lossBa,
                lossPassOrFailStatusAb, lossPassOrFailStatusBa, measurementType, positionAb, positionBa, measurement, spanType,
                abReflectance, baReflectance, reflectancePassOrFailStatusAb, reflectancePassOrFailStatusBa, isModifiedByUser);

            FillMatchId(dt, measurement, eventRow);

            FillUniqueId(dt, measurement, eventRow);

            FillMeasurementType(dt, measurement, eventRow, direction);

            // Totals are added after the mapped columns are written. A missing loss does not break
            // the running sum.
            FillCumulativeLossesForSingleGraphCase(eventTableMappingColumns, direction, ref cumulativeLoss, ref cumulativeLossAb, ref cumulativeLossBa, eventRow, loss);

            dt.Rows.Add(eventRow);
        }

        /// <summary>
        /// Keeps one running loss total per direction. Bidir and AB_BA_Bidir share cumulativeLoss,
        /// while AB and BA each have their own total, and any other direction changes nothing. NaN
        /// means no loss has been seen yet: the first real loss seeds the total, and later NaN
        /// losses are skipped but the current total is still written. For example, losses 0.25,
        /// NaN, 0.30 at precision 2 write "0.25", "0.25", "0.55". If no loss has been seen yet, the
        /// cell gets NaN formatted as text.
        /// </summary>
        private void FillCumulativeLossesForSingleGraphCase(Dictionary<string, string> eventTableMappingColumns,
            Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction, ref double cumulativeLoss,
            ref double cumulativeLossAb, ref double cumulativeLossBa, DataRow eventRow, double loss)
        {
            if (direction == MeasurementDirection.Bidir || direction == MeasurementDirection.AB_BA_Bidir)
            {
                // The total is only updated when its column is mapped. With no mapping, the
                // running value also stops growing for this row.
                if (eventTableMappingColumns.ContainsKey("CumulativeLoss"))
                {
                    if (!double.IsNaN(loss))
                    {
                        if (double.IsNaN(cumulativeLoss))
                        {
                            cumulativeLoss = loss;
                        }
                        else
                        {
                            cumulativeLoss += loss;
                        }
                    }
                    // "F" plus the precision builds a fixed-point format such as "F3". It is
                    // formatted with the current culture, so the decimal separator follows the
                    // machine settings.
                    eventRow["CumulativeLoss"] = (cumulativeLoss.ToString("F" + otdrProperties.LossPrecisionValue.ToString()));
                }
            }
            else if (direction == MeasurementDirection.AB)
            {
                if (eventTableMappingColumns.ContainsKey("CumulativeLossAtoB"))
                {
                    if (!double.IsNaN(loss))
                    {
                        if (double.IsNaN(cumulativeLossAb))
                        {
                            cumulativeLossAb = loss;
                        }
                        else
                        {
                            cumulativeLossAb += loss;
                        }
                    }
                    eventRow["CumulativeLossAtoB"] = (cumulativeLossAb.ToString("F" + otdrProperties.LossPrecisionValue.ToString()));
                }
            }
            else if (direction == MeasurementDirection.BA)
            {
                if (eventTableMappingColumns.ContainsKey("CumulativeLossBtoA"))
                {
                    if (!double.IsNaN(loss))
                    {
                        if (double.IsNaN(cumulativeLossBa))
                        {
                            cumulativeLossBa = loss;
                        }
                        else
                        {
                            cumulativeLossBa += loss;
                        }
                    }
                    eventRow["CumulativeLossBtoA"] = (cumulativeLossBa.ToString("F" + otdrProperties.LossPrecisionValue.ToString()));
                }
            }
        }

        /// <summary>
        /// Writes values into eventRow for each mapping key it recognises. The mapping's values are
        /// ignored, and unrecognised keys leave their columns untouched. Every recognised key must
        /// be a column of the row's table, because DataRow's string indexer throws for an unknown
        /// column. The direction decides which columns the single loss, reflectance, position and
        /// comment go to: the plain columns for Bidir and AB_BA_Bidir, and the AtoB or BtoA columns
        /// for AB and BA.
        /// </summary>
        private void FillEventRowUsingDataMapping(Dictionary<string, string> eventTableMappingColumns, DataRow eventRow,
            double loss, double reflectance, double position, OtdrEnums.EventTypeName eventType, string eventTypeName,
            Ralsanex.FastReporter.ContractLayer.Enums.Verdict lossVerdict, Ralsanex.FastReporter.ContractLayer.Enums.Verdict reflectanceVerdict,
            string comment, MeasurementDirection direction, int eventNumber, double wavelength, double lossAb, double lossBa,
            Ralsanex.FastReporter.ContractLayer.Enums.Verdict lossAbVerdict, Ralsanex.FastReporter.ContractLayer.Enums.Verdict lossBaVerdict,
            string measurementType, double positionAb, double positionBa, IMeasurement measurement, EventStatus spanType, double reflectanceAbForAverage,
            double reflectanceBaForAverage, Ralsanex.FastReporter.ContractLayer.Enums.Verdict reflectanceAbVerdict,
            Ralsanex.FastReporter.ContractLayer.Enums.Verdict reflectanceBaVerdict, bool modifiedByUser)
        {
            foreach (KeyValuePair<string, string> keyValuePair in eventTableMappingColumns)
            {
                // An event counts as reflective unless GetEventType maps its type to
                // NonReflectiveFault.
                bool reflective = GetEventType(eventType) != OtdrEnums.EventTypeName.NonReflectiveFault;

                // The formatted strings are rebuilt on every pass through the loop. A NaN input
                // becomes the formatted NaN text, not an empty cell, except for the two
                // per-direction losses, which are checked below.
                string lossString = loss.ToString("F" + otdrProperties.LossPrecisionValue.ToString());
                string reflectanceString = (reflectance.ToString("F" + otdrProperties.ReflectancePrecisionValue.ToString()));
                string positionString = position.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
                string positionAbString = positionAb.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
                string positionBaString = positionBa.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
                string reflectanceAbString = reflectanceAbForAverage.ToString("F" + otdrProperties.ReflectancePrecisionValue.ToString());
                string reflectanceBaString = reflectanceBaForAverage.ToString("F" + otdrProperties.ReflectancePrecisionValue.ToString());
                // The span length is read through the measurement's "Trace B To A Summary" results
                // on every pass, whatever the key or direction. It is only used for the CUSTOMER_B
                // B to A position.
                string lengthValue = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;

                if (keyValuePair.Key == "EventNumber")
                {
                    // The event number is written to both the mapped column and HiddenEventNumber.
                    // HiddenEventNumber must therefore exist whenever EventNumber is mapped.
                    eventRow[keyValuePair.Key] = eventRow["HiddenEventNumber"] = eventNumber.ToString();
                }
                else if (keyValuePair.Key == "Wavelength")
                {
                    // The wavelength is truncated toward zero, not rounded, so 1550.0 becomes 1550
                    // and 1310.6 becomes 1310.
                    eventRow[keyValuePair.Key] = (int)wavelength;
                }
                else if (keyValuePair.Key == "Direction")
                {
                    eventRow[keyValuePair.Key] = direction.ToString();
                }
                else if (keyValuePair.Key == "EventModifiedByUser")
                {
                    eventRow[keyValuePair.Key] = modifiedByUser.ToString();
                }
                else
                {
                    // Keys not handled above depend on the direction. Directions other than the
                    // four listed write nothing more.
                    switch (direction)
                    {
                        case MeasurementDirection.Bidir:
                        // Both bidirectional modes write the averaged values to the plain columns
                        // and the per-direction values to the AtoB and BtoA columns.
                        case MeasurementDirection.AB_BA_Bidir:
                            {
                                if (keyValuePair.Key == "EventLoss")
                                {
                                    eventRow[keyValuePair.Key] = lossString;
                                }
                                else if (keyValuePair.Key == "EventLossPassFailStatus")
                                {
                                    eventRow[keyValuePair.Key] = lossVerdict.ToString();
                                }
                                else if (keyValuePair.Key == "Reflectance")
                                {
                                    eventRow[keyValuePair.Key] = reflectanceString;
                                }
                                else if (keyValuePair.Key == "ReflectancePassFailStatus")
                                {
                                    eventRow[keyValuePair.Key] = reflectanceVerdict.ToString();
                                }
                                else if (keyValuePair.Key == "IsEventReflective")
                                {
                                    eventRow[keyValuePair.Key] = reflective;
                                }
                                else if (keyValuePair.Key == "Position")
                                {
                                    eventRow[keyValuePair.Key] = positionString;
                                }
                                else if (keyValuePair.Key == "EventType")
                                {
                                    eventRow[keyValuePair.Key] = eventTypeName;
                                }
                                else if (keyValuePair.Key == "EventIcon")
                                {
                                    eventRow[keyValuePair.Key] = ServiceRepository.GetService<IGraphService>().GetEventImage(eventTypeName, spanType);
                                }
                                else if (keyValuePair.Key == "IsEvent")
                                {
                                    eventRow[keyValuePair.Key] = true;
                                }
                                else if (keyValuePair.Key == "EventComment")
                                {
                                    eventRow[keyValuePair.Key] = comment;
                                }
                                else if (keyValuePair.Key == "EventLossAtoB")
                                {
                                    // A NaN per-direction loss becomes an empty cell. This is the
                                    // normal case when the row came from a single-direction table.
                                    string lossAbString = double.IsNaN(lossAb) ? String.Empty : lossAb.ToString("f" + otdrProperties.LossPrecisionValue.ToString());
                                    eventRow[keyValuePair.Key] = lossAbString;
                                }
                                else if (keyValuePair.Key == "EventLossAtoBPassFailStatus")
                                {
                                    eventRow[keyValuePair.Key] = lossAbVerdict.ToString();
                                }
                                else if (keyValuePair.Key == "EventLossBtoA")
                                {
                                    string lossBaString = double.IsNaN(lossBa) ? String.Empty : lossBa.ToString("f" + otdrProperties.LossPrecisionValue.ToString());
                                    eventRow[keyValuePair.Key] = lossBaString;
                                }
                                else if (keyValuePair.Key == "EventLossBtoAPassFailStatus")
                                {
                                    eventRow[keyValuePair.Key] = lossBaVerdict.ToString();
                                }
                                else if (keyValuePair.Key == "PositionAtoB")
                                {
                                    eventRow[keyValuePair.Key] = positionAbString;
                                }
                                else if (keyValuePair.Key == "PositionBtoA")
                                {
                                    // For the CUSTOMER_B template, the B to A position is measured
                                    // back from the far end. For example, a span length of
                                    // "12.500" and a position of "3.250" give 9.25, written at the
                                    // distance precision. Both strings are parsed with the current
                                    // culture.
                                    if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.CUSTOMER_B))
                                    {
                                        var value = Convert.ToDouble(lengthValue) - Convert.ToDouble(positionString);
                                        var formattedValue = value.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());

                                        eventRow[keyValuePair.Key] = formattedValue;
                                    }
                                    else
                                    {
                                        eventRow[keyValuePair.Key] = positionBaString;
                                    }
                                }
                                else if (keyValuePair.Key == "ReflectanceAtoB")
                                {
                                    // Per-direction reflectance has no NaN check, so a missing
                                    // value is written as formatted NaN text.
                                    eventRow[keyValuePair.Key] = reflectanceAbString;
                                }
                                else if (keyValuePair.Key == "ReflectanceBtoA")
                                {
                                    eventRow[keyValuePair.Key] = reflectanceBaString;
                                }
                                else if (keyValuePair.Key == "ReflectanceAtoBPassFailStatus")
                                {
                                    eventRow[keyValuePair.Key] = reflectanceAbVerdict.ToString();
                                }
                                else if (keyValuePair.Key == "ReflectanceBtoAPassFailStatus")
                                {
                                    eventRow[keyValuePair.Key] = reflectanceBaVerdict.ToString();
                                }
                            }
                            break;
                        // For A to B only, the single values go to the AtoB columns and the
                        // comment goes to EventCommentAtoB. Plain columns such as Position,
                        // EventLoss and EventComment are left unset.
                        case MeasurementDirection.AB:
                            {
                                if (keyValuePair.Key == "EventLossAtoB")
                                {
                                    eventRow[keyValuePair.Key] = lossString;
                                }
                                else if (keyValuePair.Key == "EventLossAtoBPassFailStatus")
                                {
                                    eventRow[keyValuePair.Key] = lossVerdict.ToString();
                                }
                                else if (keyValuePair.Key == "ReflectanceAtoB")
                                {
                                    eventRow[keyValuePair.Key] = reflectanceString;
                                }
                                else if (keyValuePair.Key == "ReflectanceAtoBPassFailStatus")
                                {
                                    eventRow[keyValuePair.Key] = reflectanceVerdict.ToString();
                                }
                                else if (keyValuePair.Key == "IsEventReflective")
                                {
                                    eventRow[keyValuePair.Key] = reflective;
                                }
                                else if (keyValuePair.Key == "PositionAtoB")
                                {
                                    // In single-direction mode the event's position is the A to B
                                    // position.
                                    eventRow[keyValuePair.Key] = positionString;
                                }
                                else if (keyValuePair.Key == "EventType")
                                {
                                    eventRow[keyValuePair.Key] = eventTypeName;
                                }
                                else if (keyValuePair.Key == "EventIcon")
                                {
                                    eventRow[keyValuePair.Key] = ServiceRepository.GetService<IGraphService>().GetEventImage(eventTypeName, spanType);
                                }
                                else if (keyValuePair.Key == "IsEvent")
                                {
                                    eventRow[keyValuePair.Key] = true;
                                }
                                else if (keyValuePair.Key == "EventCommentAtoB")
                                {
                                    eventRow[keyValuePair.Key] = comment;
                                }
                            }
                            break;
                        // This mirrors the A to B case: values go to the BtoA columns and the
                        // comment goes to EventCommentBtoA.
                        case MeasurementDirection.BA:
                            {
                                if (keyValuePair.Key == "EventLossBtoA")
                                {
                                    eventRow[keyValuePair.Key] = lossString;
                                }
                                else if (keyValuePair.Key == "EventLossBtoAPassFailStatus")
                                {
                                    eventRow[keyValuePair.Key] = lossVerdict.ToString();
                                }
                                else if (keyValuePair.Key == "ReflectanceBtoA")
                                {
                                    eventRow[keyValuePair.Key] = reflectanceString;
                                }
                                else if (keyValuePair.Key == "ReflectanceBtoAPassFailStatus")
                                {
                                    eventRow[keyValuePair.Key] = reflectanceVerdict.ToString();
                                }
                                else if (keyValuePair.Key == "IsEventReflective")
                                {
                                    eventRow[keyValuePair.Key] = reflective;
                                }
                                else if (keyValuePair.Key == "PositionBtoA")
                                {
                                    eventRow[keyValuePair.Key] = positionString;
                                }
                                else if (keyValuePair.Key == "EventType")
                                {
                                    eventRow[keyValuePair.Key] = eventTypeName;
                                }
                                else if (keyValuePair.Key == "EventIcon")
                                {
                                    eventRow[keyValuePair.Key] = ServiceRepository.GetService<IGraphService>().GetEventImage(eventTypeName, spanType);
                                }
                                else if (keyValuePair.Key == "IsEvent")
                                {
                                    eventRow[keyValuePair.Key] = true;
                                }
                                else if (keyValuePair.Key == "EventCommentBtoA")
                                {
                                    eventRow[keyValuePair.Key] = comment;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the event export from the shared entireEventTable. It stores the span start and
        /// end events and the reference flag in fields before the rows are built.
        /// </summary>
        private void FillEventData(DataTable eventTable, Dictionary<string, string> eventTableMappingColumns)
        {
            EventTable events = entireEventTable;
            spanStartEvent = entireEventTable.MinSpanStart;
            spanEndEvent = entireEventTable.MaxSpanEnd;
            DataTable dtEvents = events.EventsTable;
            DataTable dtSubEvents = events.SubEventsTable;
            DataTable dtSections = events.SectionsTable;
            DataTable dt = events.DtMeasurementDetails;
            isEventTableHasReferenceTrace = events.HasReference;
            // The running length is reset here so that each export starts again from zero.
            cumulativeLength = 0;
            // Any exception from the main fill is caught and discarded. The export table keeps
            // whatever rows were added before the failure.
            try
            {
                FillMainEventsDataInExcelTable(eventTable, dtEvents, dtSections, dt, eventTableMappingColumns);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds or updates a section row for one displayed event. The section is found in
        /// sectionsTable by measurement ID, event ID and direction. The value passed on as
        /// lossPerMeter is the distance from this event's position to the next event's position,
        /// rounded to 4 decimals. If no next event is found, no row is produced. The ref
        /// dictionaries and the length total are owned by the caller and passed straight to
        /// GetSectionDataExcelRowWithFilled. Any exception is swallowed.
        /// </summary>
        private void FillSectionDataInExcelTable(DataTable dtExcelTable, DataTable sectionsTable, DataRow drEvents,
           Dictionary<string, string> eventTableMappingColumns, IMeasurement measurement, ref double cumulativeLengthPerMeasurement,
           bool mainOrReferenceTrace, ref Dictionary<double, double> cumulativeLoss,
           ref Dictionary<double, double> cumulativeLossAb, ref Dictionary<double, double> cumulativeLossBa,
           int eventSectionId, int isCurrentFirstMeasure)
        {
            try
            {
                // Single quotes in the key values are doubled, because that is how a DataTable
                // filter escapes a quote inside a string literal.
                DataRow[] selectRow = sectionsTable.Select("MeasurementID= '" + drEvents["MeasurementID"]?.ToString()?.Replace("'", "''") +
                                                           "' and [Event ID]= '" + drEvents["Event ID"]?.ToString()?.Replace("'", "''") +
                                                           "'and [" + Resource.EventTable_DirectionColumn + "]= '" +
                                                           drEvents[Resource.EventTable_DirectionColumn]?.ToString()?.Replace("'", "''") + "'");
                if (selectRow.Length > 0)
                {
                    // Only the first matching section is used. Any other matches are ignored.
                    DataRow sectionRow = selectRow[0];
                    if ((bool)drEvents["isDisplay"])
                    {
                        // This holds the numeric value of Bidir as text, and it is used as a
                        // prefix for OTDR section IDs.
                        string eventSectionText = ((int)MeasurementDirection.Bidir).ToString();
                        int eventId = (int)drEvents["EventPosition"];
                        int sectionId = (int)sectionRow["Section ID"];
                        int direction = (int)sectionRow[Resource.EventTable_DirectionColumn];
                        // The current and next events are looked up by EventPosition in the same
                        // direction as the section first.
                        string strExprCurrent = $"{"EventPosition"}={(int)drEvents["EventPosition"]} and [{Resource.EventTable_DirectionColumn}]={direction}";
                        DataRow[] currentdataRows = entireEventTable.DtEvents.Select(strExprCurrent);
                        string strExprNext = $"{"EventPosition"}={(int)drEvents["EventPosition"] + 1} and [{Resource.EventTable_DirectionColumn}]={direction}";
                        DataRow[] nextEventdataRows = entireEventTable.DtEvents.Select(strExprNext);
                        // If nothing matches in that direction, the lookup is repeated on position
                        // alone, and the first row found is used.
                        if (currentdataRows.Length == 0)
                        {
                            strExprCurrent = $"[{"EventPosition"}]={(int)drEvents["EventPosition"]}";
                            currentdataRows = entireEventTable.DtEvents.Select(strExprCurrent);
                        }
                        if (nextEventdataRows.Length == 0)
                        {
                            strExprNext = $"[{"EventPosition"}]={(int)drEvents["EventPosition"] + 1}";
                            nextEventdataRows = entireEventTable.DtEvents.Select(strExprNext);
                        }
                        double lossPerMeter;
                        if (nextEventdataRows.Length > 0 && currentdataRows.Length > 0)
                        {
                            // For example, a current position of 1.23456 and a next position of
                            // 3.5 give 3.5 minus 1.23456, which is 2.26544, rounded to 2.2654.
                            lossPerMeter = Math.Round((double)nextEventdataRows[0][Resource.Position] - (double)currentdataRows[0][Resource.Position], 4);
                        }
                        else
                        {
                            // With no following event, for example at the last event, there is no
                            // section to report, so nothing is added.
                            return;
                        }

                        // Event position 0 never gets a section row, even when IsValidEvent
                        // accepts it.
                        if (IsValidEvent(eventId) && (eventId > 0))
                        {
                            // OTDR measurements always get a new section row.
                            if (measurement.MeasurementType == "OTDR")
                            {
                                DataRow eventRow = dtExcelTable.NewRow();

                                GetSectionDataExcelRowWithFilled(dtExcelTable, sectionRow, eventRow, measurement, eventTableMappingColumns,
                                    sectionId, eventId, lossPerMeter, ref cumulativeLengthPerMeasurement, mainOrReferenceTrace,
                                    ref cumulativeLoss, ref cumulativeLossAb, ref cumulativeLossBa, isCurrentFirstMeasure);
                                if (dtExcelTable.Columns.Contains("EventSectionID"))
                                {
                                    // The two integers are joined as text, not added. If the Bidir
                                    // text were "2" and the event were 7, the ID would be "27".
                                    eventRow["EventSectionID"] = eventSectionText + eventId.ToString();
                                }
                                dtExcelTable.Rows.Add(eventRow);
                            }
                            else
                            {
                                // Other measurement types keep one row per section for each file
                                // and measurement ID, in the form "FileName<MeasurementId>". A
                                // second pass for the same section refills that row instead of
                                // adding a duplicate.
                                string eventMeasurementId = $"{measurement.TestFile.FileName}<{measurement.MeasurementWindowInfo.MeasurementId.Value}>";
                                FindBdrEventRowAlreadyExistInExcelEventTableForSection(dtExcelTable,
                                    eventMeasurementId, sectionId, out DataRow alreadyExistBdrEventRow);
                                if (alreadyExistBdrEventRow == null)
                                {
                                    DataRow eventRow = dtExcelTable.NewRow();
                                    GetSectionDataExcelRowWithFilled(dtExcelTable, sectionRow, eventRow, measurement,
                                        eventTableMappingColumns, sectionId, eventId, lossPerMeter,
                                        ref cumulativeLengthPerMeasurement, mainOrReferenceTrace, ref cumulativeLoss,
                                        ref cumulativeLossAb, ref cumulativeLossBa, isCurrentFirstMeasure);
                                    if (dtExcelTable.Columns.Contains("EventSectionID"))
                                    {
                                        // New rows of this kind take the caller's eventSectionId,
                                        // not the joined text used for OTDR.
                                        eventRow["EventSectionID"] = eventSectionId;
                                    }
                                    dtExcelTable.Rows.Add(eventRow);
                                }
                                else
                                {
                                    // The existing row is already in the table, so it is only
                                    // refilled in place and not added again.
                                    GetSectionDataExcelRowWithFilled(dtExcelTable, sectionRow, alreadyExistBdrEventRow,
                                        measurement, eventTableMappingColumns, sectionId, eventId, lossPerMeter,
                                        ref cumulativeLengthPerMeasurement, mainOrReferenceTrace, ref cumulativeLoss,
                                        ref cumulativeLossAb, ref cumulativeLossBa, isCurrentFirstMeasure);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
