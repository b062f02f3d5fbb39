/*
 * Turns rows of the in-memory event table into rows of the Excel export. One routine builds a
 * whole section row, and small helpers each write a few columns of a section or event row. The
 * column-mapping dictionary drives the fill helpers: entries with an empty value stand for label,
 * flag and status columns, and entries with a value stand for measured numbers and numbering. A
 * section row goes through these steps in order: a span check, a lookup of the displayed event
 * that closes the section, a pass/fail verdict, the common columns, the direction-specific
 * columns, and then running totals of loss and length. Those totals live in dictionaries keyed by
 * wavelength, in a ref length and in a class field, so successive calls build on each other's
 * values. Two lookups query the shared event DataTable by measurement, event id, display flag and
 * direction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Otdr.GraphService;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.Otdr.Contracts;
using Ralsanex.Otdr.Contracts;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.OtdrPlug.GraphService;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    partial class ExcelReports
    {
        /// <summary>
        /// Gets sectionwise data for each measurement from "Event Table" excel and fills corresponding row containing section details in datatable
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="drSection"></param>
        /// <param name="drSectionExcelRow"></param>
        /// <param name="measurement"></param>
        /// <param name="eventTableMappingColumns"></param>
        /// <param name="sectionIdValue"></param>
        /// <param name="sectionNumberValue"></param>
        /// <param name="sectionLengthValue"></param>
        /// <param name="cumulativeLengthPerMeasurement"></param>
        /// <param name="mainOrReferenceTrace"></param>
        /// <param name="cumulativeLoss"></param>
        /// <param name="cumulativeLossAb"></param>
        /// <param name="cumulativeLossBa"></param>
        /// <param name="isCurrentFirstMeasure"></param>
        private void GetSectionDataExcelRowWithFilled(DataTable dt, DataRow drSection, DataRow drSectionExcelRow, IMeasurement measurement, Dictionary<string, string> eventTableMappingColumns, int sectionIdValue, int sectionNumberValue, double sectionLengthValue, ref double cumulativeLengthPerMeasurement, bool mainOrReferenceTrace, ref Dictionary<double, double> cumulativeLoss, ref Dictionary<double, double> cumulativeLossAb, ref Dictionary<double, double> cumulativeLossBa, int isCurrentFirstMeasure)
        {
            // Every read and fill below sits inside this try. Any exception ends the call silently
            // and leaves the row with only the columns written up to that point. Examples are a
            // DBNull in the loss or attenuation cell failing the unboxing casts, or a measurement
            // that does not implement IExtendedMeasurement.
            try
            {
                
                // These casts unbox the cells directly, so MeasurementID and Event ID must hold
                // boxed ints. A DBNull or another numeric type throws and is swallowed by the
                // catch.
                int measurementId = (int)drSection["MeasurementID"];
                int sectionNumber = sectionNumberValue;
                string actualSectionNumber = string.Empty;
                // The section's Event ID is the id of the event that opens it. The lookup below
                // adds one to this id to reach the displayed event that closes it.
                int eventId = (int)drSection["Event ID"];
                int sectionId = sectionIdValue;
                // The direction cell is read twice. The enum is used for lookups, verdicts and
                // labels. The raw int code picks the column family later: 0 goes to the A-to-B
                // helper, 1 to the B-to-A helper, and any other code to the plain helper for
                // non-OTDR rows.
                MeasurementDirection direction = (MeasurementDirection)drSection[Resource.EventTable_DirectionColumn];
                int directionCode = (int)drSection[Resource.EventTable_DirectionColumn];
                string comment = drSection[Resources.Comments].ToString();
                double sectionLength = sectionLengthValue;
                // The wavelength keys every running loss total below and is written to the sheet
                // truncated to an int.
                double wavelength = ((IExtendedMeasurement)(object)measurement).MeasurementWavelength;
                double sectionLoss = (double)drSection[Resource.Loss];
                double sectionAttenuation = (double)drSection[Resource.Attenuation];
                // These defaults hold for sections outside the span or without a usable closing
                // event. The verdict stays Pass and the section counts as out of span, which keeps
                // it out of every loss total and out of the per-measurement length.
                Verdict attenuationVerdict = Verdict.Pass;
                bool isEventOutOfSpan = true;
                // The span is half-open: spanStartEvent is included and spanEndEvent is not. With
                // start 1 and end 4, sections 1, 2 and 3 are in span and section 4 is not.
                if (sectionNumber < spanEndEvent && sectionNumber >= spanStartEvent)
                {
                    // GetEventNo turns the internal section number into the number shown in the
                    // sheet. An empty result leaves the SectionNumber cell blank, while
                    // HiddenSectionNumber still receives the internal number.
                    string returnSectionNumber = GetEventNo(sectionNumber);
                    if (returnSectionNumber != string.Empty)
                    {
                        actualSectionNumber = returnSectionNumber;
                    }
                   
                  
                    // OTDR rows look up the closing event only in their own direction and have no
                    // fallback.
                    if (measurement.MeasurementType == "OTDR")
                    {
                        Ralsanex.Otdr.Event physicalEvent = GetPhysicalEventAfterSectionNo(measurementId, eventId, direction);
                        // The out-of-span test runs even when the lookup found nothing. Its result
                        // alone decides whether the loss totals and the per-measurement length
                        // advance; the verdict also needs a non-null event.
                        isEventOutOfSpan = IsEventOutOfSpan(physicalEvent, measurement, direction);
                        if (physicalEvent != null && !isEventOutOfSpan)
                        {
                            // The verdict comes from the section's attenuation, length, wavelength
                            // and direction. It stays Pass whenever this call is skipped.
                            attenuationVerdict = OtdrBaseFileProcessing.GetPassFailStatusForSection(measurement, wavelength, sectionAttenuation, sectionLength, direction);
                        }
                    }
                    else
                    {
                        // Non-OTDR rows first search in their own direction and, when nothing is
                        // found, retry with Bidir. A section stored under one direction can
                        // therefore still be matched to a bidirectional closing event.
                        Ralsanex.Otdr.Event physicalEvent = GetPhysicalEventAfterSectionNo(measurementId, eventId, direction);
                        if (physicalEvent == null)
                        {
                            physicalEvent = GetPhysicalEventAfterSectionNo(measurementId, eventId, MeasurementDirection.Bidir);
                        }
                        // The span test uses the row's own direction even when the event came from
                        // the Bidir retry.
                        isEventOutOfSpan = IsEventOutOfSpan(physicalEvent, measurement, direction);
                        if (physicalEvent != null && !isEventOutOfSpan)
                        {
                            attenuationVerdict = OtdrBaseFileProcessing.GetPassFailStatusForSection(measurement, wavelength, sectionAttenuation, sectionLength, direction);
                        }
                    }
                }
                else
                {
                    // Out-of-span sections keep an empty display number, so the SectionNumber cell
                    // stays blank for them.
                    actualSectionNumber = string.Empty;
                }

                // Identity and common columns are written for every row, in span or not, before
                // any measured value.
                FillMatchId(dt, measurement, drSectionExcelRow);
                FillUniqueId(dt, measurement, drSectionExcelRow);
                // The last two arguments are class fields. They decide the Direction label under
                // the Lannedor template, so they must be set before this call.
                FillSectionDetailsForCommonFields(drSectionExcelRow, eventTableMappingColumns, sectionNumber, actualSectionNumber, eventId, direction, comment, wavelength, sectionId, measurement, mainOrReferenceTrace, isCurrentFirstMeasure, isAbMeasureGoogle, isFirstGoogleMeasure);
               
                if (measurement.MeasurementType == "OTDR")
                {
                    // For OTDR rows, each mapping entry with a value first writes the plain column
                    // and then, by direction code, the A-to-B or B-to-A column. One OTDR section
                    // therefore fills both the plain family and its own directional family.
                    // Entries with an empty value carry only status columns.
                    foreach (KeyValuePair<string, string> eventTableColumnMapping in eventTableMappingColumns)
                    {
                        if (eventTableColumnMapping.Value == string.Empty)
                        {
                            FillSectionStatusDetails(drSectionExcelRow, attenuationVerdict, eventTableColumnMapping, direction, measurement);
                        }
                        else
                        {
                            // Runs for every OTDR direction code, so the plain length, loss and
                            // attenuation columns are filled for all OTDR sections.
                            FillSectionDetailsForDirectionNone(drSectionExcelRow, sectionLength, sectionLoss, sectionAttenuation, eventTableColumnMapping);
                            
                            if (directionCode == 0)
                            {
                                FillSectionDetailsForDirectionAb(drSectionExcelRow, sectionLength, sectionLoss, sectionAttenuation, eventTableColumnMapping, comment);
                                
                            }
                            else if (directionCode == 1)
                            {
                                FillSectionDetailsForDirectionBa(drSectionExcelRow, sectionLength, sectionLoss, sectionAttenuation, eventTableColumnMapping, comment);                                
                            }
                        }
                    }
                    
                    // Loss is rounded to the display precision before it is summed, so the total
                    // equals the sum of the shown values. With precision 2, losses 0.123 and 0.124
                    // add as 0.12 + 0.12 = 0.24, not 0.247 shown as 0.25. Math.Round rounds
                    // midpoints to even by default.
                    sectionLoss = Math.Round(sectionLoss, otdrProperties.LossPrecisionValue);
                    // Out-of-span sections neither add to nor write the cumulative loss cell.
                    if (!isEventOutOfSpan)
                    {
                        if (eventTableMappingColumns.ContainsKey("CumulativeLoss"))
                        {
                            // There is one total per wavelength. A missing key starts at this
                            // loss, even a NaN one. A stored NaN is replaced by the next loss. A
                            // NaN loss leaves a real total untouched. For example, NaN then 0.30
                            // gives 0.30, and 0.30 then NaN stays 0.30.
                            if (!cumulativeLoss.ContainsKey(wavelength))
                            {
                                cumulativeLoss.Add(wavelength, sectionLoss);
                            }
                            else if (double.IsNaN(cumulativeLoss[wavelength]))
                            {
                                cumulativeLoss[wavelength] = sectionLoss;
                            }
                            else if (!double.IsNaN(sectionLoss))
                            {
                                cumulativeLoss[wavelength] = cumulativeLoss[wavelength] + sectionLoss;
                            }
                            // The cell is rewritten with the current total on every in-span
                            // section, even when this section's loss was NaN. A total that is
                            // still NaN is written as the culture's NaN text.
                            drSectionExcelRow["CumulativeLoss"] = cumulativeLoss[wavelength].ToString("F" + otdrProperties.LossPrecisionValue.ToString());
                        }
                    }
                }
                else
                {
                
                    // Non-OTDR rows fill exactly one column family, chosen by the direction code.
                    // The plain columns are used only for codes other than 0 and 1.
                    foreach (KeyValuePair<string, string> eventTableColumnMapping in eventTableMappingColumns)
                    {
                        if (eventTableColumnMapping.Value == string.Empty)
                        {                                                                                 
                            FillSectionStatusDetails(drSectionExcelRow, attenuationVerdict, eventTableColumnMapping, direction, measurement);
                        }
                        else
                        {
                            if (directionCode == 0)
                            {
                                FillSectionDetailsForDirectionAb(drSectionExcelRow, sectionLength, sectionLoss, sectionAttenuation, eventTableColumnMapping, comment);
                                
                            }
                            else if (directionCode == 1)
                            {
                                FillSectionDetailsForDirectionBa(drSectionExcelRow, sectionLength, sectionLoss, sectionAttenuation, eventTableColumnMapping, comment);
                                
                            }
                            else
                            {
                                FillSectionDetailsForDirectionNone(drSectionExcelRow, sectionLength, sectionLoss, sectionAttenuation, eventTableColumnMapping);
                            }
                        }
                    }
                    // The same rounding as for OTDR keeps each running total equal to the sum of
                    // the displayed section losses.
                    sectionLoss = Math.Round(sectionLoss, otdrProperties.LossPrecisionValue);
                    if (!isEventOutOfSpan)
                    {

                        // Each direction keeps its own per-wavelength dictionary, so A-to-B,
                        // B-to-A and plain losses never mix in one total.
                        if (directionCode == 0)
                        {
                            // The A-to-B total follows the same start, NaN-replace and NaN-skip
                            // rules as the plain total above.
                            if (eventTableMappingColumns.ContainsKey("CumulativeLossAtoB"))
                            {
                                if (!cumulativeLossAb.ContainsKey(wavelength))
                                {
                                    cumulativeLossAb.Add(wavelength, sectionLoss);
                                }
                                else if (double.IsNaN(cumulativeLossAb[wavelength]))
                                {
                                    cumulativeLossAb[wavelength] = sectionLoss;
                                }
                                else if (!double.IsNaN(sectionLoss))
                                {
                                    cumulativeLossAb[wavelength] = cumulativeLossAb[wavelength] + sectionLoss;
                                }
                                // The total is written with the loss precision, for example 0.24
                                // as "0.24" at precision 2.
                                drSectionExcelRow["CumulativeLossAtoB"] = cumulativeLossAb[wavelength].ToString("F" + otdrProperties.LossPrecisionValue.ToString());

                            }
                        }
                        else if (directionCode == 1)
                        {

                            // The B-to-A total follows the same rules, kept separately in
                            // cumulativeLossBa.
                            if (eventTableMappingColumns.ContainsKey("CumulativeLossBtoA"))
                            {
                                if (!cumulativeLossBa.ContainsKey(wavelength))
                                {
                                    cumulativeLossBa.Add(wavelength, sectionLoss);
                                }
                                else if (double.IsNaN(cumulativeLossBa[wavelength]))
                                {
                                    cumulativeLossBa[wavelength] = sectionLoss;
                                }
                                else if (!double.IsNaN(sectionLoss))
                                {
                                    cumulativeLossBa[wavelength] = cumulativeLossBa[wavelength] + sectionLoss;
                                }
                                // The B-to-A total is written with the same loss precision.
                                drSectionExcelRow["CumulativeLossBtoA"] = cumulativeLossBa[wavelength].ToString("F" + otdrProperties.LossPrecisionValue.ToString());
                            }
                        }
                        else
                        {
                            // Non-OTDR rows with any other direction code accumulate into the
                            // plain per-wavelength total.
                            if (eventTableMappingColumns.ContainsKey("CumulativeLoss"))
                            {
                                if (!cumulativeLoss.ContainsKey(wavelength))
                                {
                                    cumulativeLoss.Add(wavelength, sectionLoss);
                                }
                                else if (double.IsNaN(cumulativeLoss[wavelength]))
                                {
                                    cumulativeLoss[wavelength] = sectionLoss;
                                }
                                else if (!double.IsNaN(sectionLoss))
                                {
                                    cumulativeLoss[wavelength] = cumulativeLoss[wavelength] + sectionLoss;
                                }
                                // The plain non-OTDR total is written with the same loss
                                // precision.
                                drSectionExcelRow["CumulativeLoss"] = cumulativeLoss[wavelength].ToString("F" + otdrProperties.LossPrecisionValue.ToString());
                            }
                        }
                    }
                }
                // This column uses the class field cumulativeLength, not the ref parameter, so it
                // keeps growing across calls until something else resets that field. It advances
                // even for out-of-span sections.
                if (eventTableMappingColumns.ContainsKey("CumulativeSectionLength"))
                {
                    // OTDR rows always add their length. Non-OTDR rows add it only for Unknown or
                    // Bidir, so A-to-B and B-to-A rows leave the total unchanged but still write
                    // it.
                    if (measurement.MeasurementType == "OTDR")
                        cumulativeLength += sectionLength;
                    else if (direction == MeasurementDirection.Unknown || direction == MeasurementDirection.Bidir)
                        cumulativeLength += sectionLength;

                    // The total is written with the distance precision, for example 1.2 as "1.200"
                    // at precision 3.
                    drSectionExcelRow["CumulativeSectionLength"] = cumulativeLength.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
                    
                }
                // This total lives in the caller's ref variable and advances only for in-span
                // sections; out-of-span rows leave the cell unset. For example, lengths 0.5 (in
                // span), 0.2 (out) and 0.3 (in) give 0.5, blank, then 0.8.
                if (eventTableMappingColumns.ContainsKey("CumulativeSectionLengthPerMeasurement"))
                {
                    if(!isEventOutOfSpan)
                    {
                        if (measurement.MeasurementType == "OTDR")
                            cumulativeLengthPerMeasurement = cumulativeLengthPerMeasurement + sectionLength;
                        else if (direction == MeasurementDirection.Unknown || direction == MeasurementDirection.Bidir)
                            cumulativeLengthPerMeasurement = cumulativeLengthPerMeasurement + sectionLength;

                        drSectionExcelRow["CumulativeSectionLengthPerMeasurement"] = cumulativeLengthPerMeasurement.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
                    }
                }
                // The measurement type column is filled last, from the row's direction.
                FillMeasurementType(dt, measurement, drSectionExcelRow, direction);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Gets sectionwise data for each measurement from "Event Table" excel and fills corresponding row containing event details in datatable
        /// </summary>
        /// <param name="drSectionExcelRow"></param>
        /// <param name="eventTableMappingColumns"></param>
        /// <param name="sectionNumber"></param>
        /// <param name="actualSectionNumber"></param>
        /// <param name="eventId"></param>
        /// <param name="direction"></param>
        /// <param name="sectionComment"></param>
        /// <param name="wavelength"></param>
        /// <param name="sectionId"></param>
        /// <param name="measurement"></param>
        /// <param name="mainOrReferenceTrace"></param>
        private void FillSectionDetailsForCommonFields(DataRow drSectionExcelRow, Dictionary<string, string> eventTableMappingColumns, int sectionNumber, string actualSectionNumber, int eventId, MeasurementDirection direction, string sectionComment, double wavelength, int sectionId, IMeasurement measurement, bool mainOrReferenceTrace, int isCurrentFirstMEase, bool isAbmeasuregoogle, bool isFirstGoogleMeasure)
        {
            // Each mapping entry is visited once, and its key names the target column. Entries
            // with an empty value hold the label and flag columns; entries with a value hold the
            // numbering columns.
            foreach (KeyValuePair<string, string> eventTableColumnMapping in eventTableMappingColumns)
            {
                if (eventTableColumnMapping.Value == string.Empty)
                {
                    if (eventTableColumnMapping.Key == "SectionComment")
                    {
                        // OTDR rows always get the section comment. Other types get it only on
                        // rows with Unknown direction, so their directional rows leave the cell
                        // unset.
                        if (measurement.MeasurementType == "OTDR")
                        {
                            drSectionExcelRow["SectionComment"] = sectionComment;
                        }
                        else
                        {
                            if (direction == MeasurementDirection.Unknown)
                            {
                                drSectionExcelRow["SectionComment"] = sectionComment;
                            }
                        }
                    }
                    else if (eventTableColumnMapping.Key == "Direction")
                    {
                        // The Lannedor template writes fixed direction labels for OTDR rows, taken
                        // from the isFirstGoogleMeasure and isAbmeasuregoogle flags rather than
                        // from the row's direction. Non-OTDR rows get "None". Other templates use
                        // the measured direction for OTDR rows and "Average" for everything else.
                        if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.Lannedor))
                        {
                            if (measurement.MeasurementType == "OTDR")
                            {
                                // When isFirstGoogleMeasure is true, the label is A->B whatever
                                // isAbmeasuregoogle says. Otherwise false gives A->B and true
                                // gives B->A.
                                if(isFirstGoogleMeasure == false)
                                {
                                    if (isAbmeasuregoogle == false)
                                    {
                                        drSectionExcelRow["Direction"] = "A->B";
                                    }
                                    else
                                    {
                                        drSectionExcelRow["Direction"] = "B->A";
                                    }
                                }
                                else
                                {
                                    drSectionExcelRow["Direction"] = "A->B";
                                }
                            }
                            else
                            {
                                // Non-OTDR rows get the fixed label None under this template.
                                drSectionExcelRow["Direction"] = "None";
                            }

                        }
                        else 
                        {
                            if (measurement.MeasurementType == "OTDR")
                            {
                                
                                // The row's direction passes through two converters,
                                // Utilities.GetDirectionString and then this class's
                                // GetDirectionString. The shown label is the second one's mapping
                                // of the first one's text.
                                drSectionExcelRow["Direction"] = GetDirectionString(Utilities.GetDirectionString(direction));
                            }
                            else
                            {
                                // Non-OTDR rows outside the Lannedor template are labelled Average
                                // whatever their stored direction.
                                drSectionExcelRow["Direction"] = "Average";
                            }
                        }
                    }
                    else if (eventTableColumnMapping.Key == "IsEvent")
                    {
                        // Section rows are flagged false here, and event rows set true in the
                        // event helper, which separates the two kinds in the sheet.
                        drSectionExcelRow["IsEvent"] = false;
                    }
                    else if (eventTableColumnMapping.Key == "Wavelength")
                    {
                        // The int cast truncates the wavelength: 1550.0 becomes 1550 and 1310.7
                        // becomes 1310.
                        drSectionExcelRow["Wavelength"] = (int)wavelength;
                    }
                    else if (eventTableColumnMapping.Key == "SectionID")
                    {
                        // The section id is stored as text.
                        drSectionExcelRow["SectionID"] = sectionId.ToString();
                    }
                    else if (eventTableColumnMapping.Key == "MainOrReferenceTrace")
                    {
                        drSectionExcelRow["MainOrReferenceTrace"] = mainOrReferenceTrace;
                    }
                    else if (eventTableColumnMapping.Key == "EventIcon")
                    {                        
                        // Every section row gets the same section image from the graph service,
                        // whatever its state.
                        drSectionExcelRow["EventIcon"] = ServiceRepository.GetService<IGraphService>().GetSectionImage();
                    }
                }
                else
                {
                    if (eventTableColumnMapping.Key == "SectionNumber")
                    {
                        // This is the display number, which is empty for sections outside the span
                        // or without a display mapping.
                        drSectionExcelRow["SectionNumber"] = actualSectionNumber;
                    }
                    else if (eventTableColumnMapping.Key == "EventType")
                    {
                        // Section rows always carry the fixed type Section.
                        drSectionExcelRow["EventType"] = "Section";
                    }
                    else if (eventTableColumnMapping.Key == "EventID")
                    {
                        drSectionExcelRow["EventID"] = eventId.ToString();
                    }
                    // HiddenSectionNumber is written on every entry with a value, not only for
                    // SectionNumber, so it is set whenever the mapping has at least one such
                    // entry. It holds the raw internal number, even for sections outside the span.
                    drSectionExcelRow["HiddenSectionNumber"] = sectionNumber.ToString();
                }

            }
        }

        /// <summary>
        /// Fills event status details for a given event in the corresponding row in datatable
        /// </summary>
        /// <param name="drSectionExcelRow"></param>
        /// <param name="attenuationVerdict"></param>
        /// <param name="eventTableColumnMapping"></param>
        /// <param name="direction"></param>
        /// <param name="measurement"></param>
        private void FillSectionStatusDetails(DataRow drSectionExcelRow, Verdict attenuationVerdict, KeyValuePair<string, string> eventTableColumnMapping, MeasurementDirection direction, IMeasurement measurement)
        {
            // OTDR rows write the plain attenuation status for AB or BA. They also write the
            // directional status for their own direction.
            if (measurement.MeasurementType == "OTDR")
            {
                if (eventTableColumnMapping.Key == "AttenuationPassFailStatus")
                {
                    // Other OTDR direction values leave the plain status cell unset.
                    if (direction == MeasurementDirection.AB || direction == MeasurementDirection.BA)
                    {
                        drSectionExcelRow["AttenuationPassFailStatus"] = attenuationVerdict.ToString();
                    }
                }
                else if (eventTableColumnMapping.Key == "AttenuationAtoBPassFailStatus")
                {
                    if (direction == MeasurementDirection.AB)
                    {
                        drSectionExcelRow["AttenuationAtoBPassFailStatus"] = attenuationVerdict.ToString();
                    }
                }
                else if (eventTableColumnMapping.Key == "AttenuationBtoAPassFailStatus")
                {
                    if (direction == MeasurementDirection.BA)
                    {
                        drSectionExcelRow["AttenuationBtoAPassFailStatus"] = attenuationVerdict.ToString();
                    }
                }
            }
            else
            {
                if (eventTableColumnMapping.Key == "AttenuationPassFailStatus")
                {
                    // Non-OTDR rows write the plain status only for Unknown or Bidir. AB and BA
                    // rows fill only their directional status below.
                    if (direction == MeasurementDirection.Unknown || direction == MeasurementDirection.Bidir)
                    {
                        drSectionExcelRow["AttenuationPassFailStatus"] = attenuationVerdict.ToString();
                    }
                }
                else if (eventTableColumnMapping.Key == "AttenuationAtoBPassFailStatus")
                {
                    // An A-to-B status is written only on AB rows, for every measurement type.
                    if (direction == MeasurementDirection.AB)
                    {
                        drSectionExcelRow["AttenuationAtoBPassFailStatus"] = attenuationVerdict.ToString();
                    }
                }
                else if (eventTableColumnMapping.Key == "AttenuationBtoAPassFailStatus")
                {
                    if (direction == MeasurementDirection.BA)
                    {
                        drSectionExcelRow["AttenuationBtoAPassFailStatus"] = attenuationVerdict.ToString();
                    }
                }
            }

            // This writes the same false value as the common-field fill, for the same mapping
            // entry.
            if (eventTableColumnMapping.Key == "IsEvent")
            {
                drSectionExcelRow["IsEvent"] = false;
            }
        }

        /// <summary>
        /// Fills section details for a given section in the corresponding row in datatable for direction 'None'
        /// </summary>
        /// <param name="drSectionExcelRow"></param>
        /// <param name="sectionLength"></param>
        /// <param name="sectionLoss"></param>
        /// <param name="sectionAttenuation"></param>
        /// <param name="eventTableColumnMapping"></param>
        private void FillSectionDetailsForDirectionNone(DataRow drSectionExcelRow, double sectionLength, double sectionLoss, double sectionAttenuation, KeyValuePair<string, string> eventTableColumnMapping)
        {
            // Each column is formatted in fixed-point with its own precision setting and stored as
            // text. With distance precision 3, 1.23456 becomes "1.235".
            if (eventTableColumnMapping.Key == "SectionLength")
            {
                drSectionExcelRow["SectionLength"] = ((double)sectionLength).ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
            }
            else if (eventTableColumnMapping.Key == "SectionLoss")
            {
                drSectionExcelRow["SectionLoss"] = sectionLoss.ToString("F" + otdrProperties.LossPrecisionValue.ToString());
            }
            else if (eventTableColumnMapping.Key == "Attenuation")
            {
                drSectionExcelRow["Attenuation"] = sectionAttenuation.ToString("F" + otdrProperties.AttenuationPrecisionValue.ToString());
            }
        }

        /// <summary>
        /// Fills section details for a given section in the corresponding row in datatable for direction 'B to A'
        /// </summary>
        /// <param name="drSectionExcelRow"></param>
        /// <param name="sectionLength"></param>
        /// <param name="sectionLoss"></param>
        /// <param name="sectionAttenuation"></param>
        /// <param name="eventTableColumnMapping"></param>
        /// <param name="comment"></param>
        private void FillSectionDetailsForDirectionBa(DataRow drSectionExcelRow, double sectionLength, double sectionLoss, double sectionAttenuation, KeyValuePair<string, string> eventTableColumnMapping, string comment)
        {
            
            // These are separate ifs rather than else-if, but each key matches only one test, so
            // at most one column is written per call.
            if (eventTableColumnMapping.Key == "SectionLengthBToA")
            {
                drSectionExcelRow["SectionLengthBToA"] = sectionLength.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
            }
            if (eventTableColumnMapping.Key == "SectionLossBtoA")
            {
                // The loss is written with the loss precision. NaN is written as the culture's NaN
                // text.
                drSectionExcelRow["SectionLossBtoA"] = sectionLoss.ToString("F" + otdrProperties.LossPrecisionValue.ToString());
            }
            if (eventTableColumnMapping.Key == "AttenuationBtoA")
            {
                drSectionExcelRow["AttenuationBtoA"] = sectionAttenuation.ToString("F" + otdrProperties.AttenuationPrecisionValue.ToString());
            }
            if (eventTableColumnMapping.Key == "SectionCommentBtoA")
            {
                // The comment goes to the B-to-A comment column without any change.
                drSectionExcelRow["SectionCommentBtoA"] = comment;
            }
        }

        /// <summary>
        /// Fills section details for a given section in the corresponding row in datatable for direction 'A to B'
        /// </summary>
        /// <param name="drSectionExcelRow"></param>
        /// <param name="sectionLength"></param>
        /// <param name="sectionLoss"></param>
        /// <param name="sectionAttenuation"></param>
        /// <param name="eventTableColumnMapping"></param>
        /// <param name="comment"></param>
        private void FillSectionDetailsForDirectionAb(DataRow drSectionExcelRow, double sectionLength, double sectionLoss, double sectionAttenuation, KeyValuePair<string, string> eventTableColumnMapping, string comment)
        {

            // This mirrors the B-to-A helper, with the same precisions and one column written per
            // call.
            if (eventTableColumnMapping.Key == "SectionLengthAtoB")
            {
                drSectionExcelRow["SectionLengthAtoB"] = sectionLength.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());                
            }
            if (eventTableColumnMapping.Key == "SectionLossAtoB")
            {
                // The A-to-B loss uses the loss precision setting.
                drSectionExcelRow["SectionLossAtoB"] = sectionLoss.ToString("F" + otdrProperties.LossPrecisionValue.ToString());
            }
            if (eventTableColumnMapping.Key == "AttenuationAtoB")
            {
                drSectionExcelRow["AttenuationAtoB"] = sectionAttenuation.ToString("F" + otdrProperties.AttenuationPrecisionValue.ToString());
            }
            if (eventTableColumnMapping.Key == "SectionCommentAtoB")
            {
                // The comment goes to the A-to-B comment column without any change.
                drSectionExcelRow["SectionCommentAtoB"] = comment;
            }
        }

        /// <summary>
        /// Fills event details common for all event types for a given event in the corresponding row in datatable
        /// </summary>
        /// <param name="drExcel"></param>
        /// <param name="eventTableMappingColumns"></param>
        /// <param name="direction"></param>
        /// <param name="eventId"></param>
        /// <param name="eventNumber"></param>
        /// <param name="actualEventNumber"></param>
        /// <param name="comment"></param>
        /// <param name="lossVerdict"></param>
        /// <param name="reflectanceVerdict"></param>
        /// <param name="wavelength"></param>
        /// <param name="measurement"></param>
        /// <param name="isCurrentFirstMeasure"></param>
        private void FillEventDetailsForCommonFields(DataRow drExcel, Dictionary<string, string> eventTableMappingColumns, MeasurementDirection direction, int eventId, int eventNumber, string actualEventNumber, string comment, Verdict lossVerdict, Verdict reflectanceVerdict, double wavelength, IMeasurement measurement,bool mainOrReferenceTrace, int isCurrentFirstMeasure)
        {
            // Same split as for sections: entries with an empty value hold labels, flags and
            // verdicts, and entries with a value hold numbering.
            foreach (KeyValuePair<string, string> eventTableColumnMapping in eventTableMappingColumns)
            {
                if (eventTableColumnMapping.Value == string.Empty)
                {
                    if (eventTableColumnMapping.Key == "EventComment")
                    {
                        // OTDR rows always get the comment. BDR rows get it only with Unknown
                        // direction, and any other type leaves the cell unset.
                        if ((measurement.MeasurementType == "BDR" && direction == MeasurementDirection.Unknown) || measurement.MeasurementType == "OTDR")
                        {
                            drExcel["EventComment"] = comment;
                        }
                    }
                    else if (eventTableColumnMapping.Key == "Direction")
                    {
                        if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.Lannedor))
                        {
                            if (measurement.MeasurementType == "OTDR")
                            {
                                // For section rows the Lannedor label depends only on
                                // isAbmeasuregoogle when isFirstGoogleMeasure is false. For event
                                // rows the mapping flips when isFirstGoogleMeasure is true: AB
                                // then shows "A->B", otherwise "B->A". This reads the class fields
                                // isFirstGoogleMeasure and isAbMeasureGoogle, not parameters.
                                if (isFirstGoogleMeasure == false)
                                    drExcel["Direction"] = isAbMeasureGoogle ? "B->A" : "A->B";
                                else
                                    drExcel["Direction"] = isAbMeasureGoogle ? "A->B" : "B->A";
                               
                            }
                            else
                            {
                                // Non-OTDR event rows get the fixed label None under this
                                // template.
                                drExcel["Direction"] = "None";
                            }

                        }
                        else 
                        {
                            if (measurement.MeasurementType == "OTDR")
                            {
                                
                                // OTDR rows get the converted label of their own direction.
                                drExcel["Direction"] = GetDirectionString(Utilities.GetDirectionString(direction));
                            }
                            else
                            {
                                // Non-OTDR event rows are labelled Average outside the Lannedor
                                // template.
                                drExcel["Direction"] = "Average";
                            }
                        }
                    }
                    else if (eventTableColumnMapping.Key == "IsEvent")
                    {
                        // Event rows are flagged true, which separates them from section rows,
                        // which are flagged false.
                        drExcel["IsEvent"] = true;
                    }
                    else if (eventTableColumnMapping.Key == "EventPassFailStatus")
                    {
                        // The loss and reflectance verdicts are merged into one status by
                        // GetEventVerdict before being written as text.
                        drExcel["EventPassFailStatus"] = GetEventVerdict(lossVerdict, reflectanceVerdict).ToString();
                    }
                    else if (eventTableColumnMapping.Key == "Wavelength")
                    {
                        // The wavelength is truncated to an int, as on section rows.
                        drExcel["Wavelength"] = (int)wavelength;
                    }
                    else if (eventTableColumnMapping.Key == "MainOrReferenceTrace")
                    {
                        drExcel["MainOrReferenceTrace"] = mainOrReferenceTrace;
                    }
                }
                else
                {
                    if (eventTableColumnMapping.Key == "EventNumber")
                    {
                        // Unlike section rows, HiddenEventNumber is set only when the EventNumber
                        // key is mapped. It holds the raw number even when the display number is
                        // empty.
                        drExcel["EventNumber"] = actualEventNumber;
                        drExcel["HiddenEventNumber"] = eventNumber.ToString();
                    }
                    else if (eventTableColumnMapping.Key == "EventID")
                    {
                        drExcel["EventID"] = eventId.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Fills event marker details for direction 'AB' for a given event in the corresponding row in datatable
        /// </summary>
        /// <param name="drExcel"></param>
        /// <param name="cursorAPositionForAb"></param>
        /// <param name="cursorBPositionForAb"></param>
        /// <param name="subCursorAPositionForAb"></param>
        /// <param name="subCursorBPositionForAb"></param>
        /// <param name="eventTableColumnMapping"></param>
        private void FillMarkerDetailsForDirectionAb(DataRow drExcel, double cursorAPositionForAb, double cursorBPositionForAb, double subCursorAPositionForAb, double subCursorBPositionForAb, KeyValuePair<string, string> eventTableColumnMapping)
        {
            // Marker positions are stored as raw doubles, not as formatted text, so they keep full
            // precision in the cell.
            if (eventTableColumnMapping.Key == "MarkerAPositionAtoB")
            {
                drExcel["MarkerAPositionAtoB"] = cursorAPositionForAb;
            }
            if (eventTableColumnMapping.Key == "MarkerBPositionAtoB")
            {
                drExcel["MarkerBPositionAtoB"] = cursorBPositionForAb;
            }
            if (eventTableColumnMapping.Key == "SubMarkerAPositionAtoB")
            {
                drExcel["SubMarkerAPositionAtoB"] = subCursorAPositionForAb;
            }
            if (eventTableColumnMapping.Key == "SubMarkerBPositionAtoB")
            {
                drExcel["SubMarkerBPositionAtoB"] = subCursorBPositionForAb;
            }
        }

        /// <summary>
        /// Fills event marker details for direction 'BA' for a given event in the corresponding row in datatable
        /// </summary>
        /// <param name="drExcel"></param>
        /// <param name="cursorAPositionForBa"></param>
        /// <param name="cursorBPositionForBa"></param>
        /// <param name="subCursorAPositionForBa"></param>
        /// <param name="subCursorBPositionForBa"></param>
        /// <param name="eventTableColumnMapping"></param>
        private void FillMarkerDetailsForDirectionBa(DataRow drExcel, double cursorAPositionForBa, double cursorBPositionForBa, double subCursorAPositionForBa, double subCursorBPositionForBa, KeyValuePair<string, string> eventTableColumnMapping)
        {
            // The else-if chain behaves the same as the separate ifs of the A-to-B helper, because
            // the keys are distinct.
            if (eventTableColumnMapping.Key == "MarkerAPositionBtoA")
            {
                drExcel["MarkerAPositionBtoA"] = cursorAPositionForBa;
            }
            else if (eventTableColumnMapping.Key == "MarkerBPositionBtoA")
            {
                drExcel["MarkerBPositionBtoA"] = cursorBPositionForBa;
            }
            else if (eventTableColumnMapping.Key == "SubMarkerAPositionBtoA")
            {
                drExcel["SubMarkerAPositionBtoA"] = subCursorAPositionForBa;
            }
            else if (eventTableColumnMapping.Key == "SubMarkerBPositionBtoA")
            {
                drExcel["SubMarkerBPositionBtoA"] = subCursorBPositionForBa;
            }
        }

        /// <summary>
        /// Fills event details for direction 'BA' for a given event in the corresponding row in datatable
        /// </summary>
        /// <param name="position"></param>
        /// <param name="loss"></param>
        /// <param name="reflectance"></param>
        /// <param name="lossVerdict"></param>
        /// <param name="reflectanceVerdict"></param>
        /// <param name="eventTableColumnMapping"></param>
        /// <param name="isSaturated"></param>
        /// <param name="comment"></param>
        private void FillEventDetailsForDirectionBa(DataRow drExcel, double position, double loss, double reflectance, Verdict lossVerdict, Verdict reflectanceVerdict, KeyValuePair<string, string> eventTableColumnMapping, bool isSaturated, string comment, string spanLength)
        {
            // Under the Lannedor template, the B-to-A position is counted from the far end: span
            // length minus the given position. Other templates write the position as it is.
            if (eventTableColumnMapping.Key == "PositionBtoA")
            {
                if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.Lannedor))
                {
                    double positionForDirectionBA = Convert.ToDouble(spanLength) - Convert.ToDouble(position);
                    string positionForDirectionBADouble = positionForDirectionBA.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
                    drExcel["PositionBtoA"] = positionForDirectionBADouble;
                }
                else
                {
                    // The position is written with the distance precision and no far-end
                    // conversion.
                    drExcel["PositionBtoA"] = position.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
                }
            }
            if (eventTableColumnMapping.Key == "EventLossBtoA")
            {
                drExcel["EventLossBtoA"] = loss.ToString("F" + otdrProperties.LossPrecisionValue.ToString());
            }
            if (eventTableColumnMapping.Key == "EventLossBtoAPassFailStatus")
            {
                drExcel["EventLossBtoAPassFailStatus"] = lossVerdict.ToString();
            }
            if (eventTableColumnMapping.Key == "ReflectanceBtoA")
            {
                // Reflectance uses its own precision setting, separate from loss and distance.
                string reflectanceDouble = reflectance.ToString("F" + otdrProperties.ReflectancePrecisionValue.ToString());
                drExcel["ReflectanceBtoA"] = reflectanceDouble;
            }
            if (eventTableColumnMapping.Key == "ReflectanceBtoAPassFailStatus")
            {
                drExcel["ReflectanceBtoAPassFailStatus"] = reflectanceVerdict.ToString();
            }
            if (eventTableColumnMapping.Key == "EventCommentBtoA")
            {
                // The comment goes to the B-to-A comment column without any change.
                drExcel["EventCommentBtoA"] = comment;
            }
        }

        /// <summary>
        /// Fills event details for direction 'AB' for a given event in the corresponding row in datatable
        /// </summary>
        /// <param name="drExcel"></param>
        /// <param name="position"></param>
        /// <param name="loss"></param>
        /// <param name="reflectance"></param>
        /// <param name="lossVerdict"></param>
        /// <param name="reflectanceVerdict"></param>
        /// <param name="eventTableColumnMapping"></param>
        /// <param name="isSaturated"></param>
        /// <param name="comment"></param>
        private void FillEventDetailsForDirectionAb(DataRow drExcel, double position, double loss, double reflectance, Verdict lossVerdict, Verdict reflectanceVerdict, KeyValuePair<string, string> eventTableColumnMapping, bool isSaturated, string comment)
        {
            if (eventTableColumnMapping.Key == "PositionAtoB")
            {
                // The A-to-B position is always written as given, with no far-end conversion for
                // any template.
                drExcel["PositionAtoB"] = position.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
            }
            if (eventTableColumnMapping.Key == "EventLossAtoB")
            {
                drExcel["EventLossAtoB"] = loss.ToString("F" + otdrProperties.LossPrecisionValue.ToString());
            }
            if (eventTableColumnMapping.Key == "EventLossAtoBPassFailStatus")
            {
                drExcel["EventLossAtoBPassFailStatus"] = lossVerdict.ToString();
            }
            if (eventTableColumnMapping.Key == "ReflectanceAtoB")
            {
                // Reflectance is formatted with the reflectance precision before being stored as
                // text.
                string reflectanceDouble = reflectance.ToString("F" + otdrProperties.ReflectancePrecisionValue.ToString());
                drExcel["ReflectanceAtoB"] = reflectanceDouble;
            }
            if (eventTableColumnMapping.Key == "ReflectanceAtoBPassFailStatus")
            {
                drExcel["ReflectanceAtoBPassFailStatus"] = reflectanceVerdict.ToString();
            }
            if (eventTableColumnMapping.Key == "EventCommentAtoB")
            {
                drExcel["EventCommentAtoB"] = comment;
            }
        }

        /// <summary>
        /// Fills event details for direction 'None' for a given event in the corresponding row in datatable
        /// </summary>
        /// <param name="drExcel"></param>
        /// <param name="loss"></param>
        /// <param name="reflectance"></param>
        /// <param name="lossVerdict"></param>
        /// <param name="reflectanceVerdict"></param>
        /// <param name="eventType"></param>
        /// <param name="position"></param>
        /// <param name="eventTypeName"></param>
        /// <param name="eventTableColumnMapping"></param>
        /// <param name="isSaturated"></param>
        private void FillEventDetailsForDirectionNone(DataRow drExcel, double loss, double reflectance, Verdict lossVerdict, Verdict reflectanceVerdict, OtdrEnums.EventTypeName eventType, double position, string eventTypeName, KeyValuePair<string, string> eventTableColumnMapping, bool isSaturated, EventStatus spanType)
        {
            // This is an else-if chain keyed on the mapping entry, so each call writes at most one
            // column.
            if (eventTableColumnMapping.Key == "EventLoss")
            {
                drExcel["EventLoss"] = loss.ToString("F" + otdrProperties.LossPrecisionValue.ToString());
            }
            else if (eventTableColumnMapping.Key == "EventLossPassFailStatus")
            {
                drExcel["EventLossPassFailStatus"] = lossVerdict.ToString();
            }
            else if (eventTableColumnMapping.Key == "Reflectance")
            {
                string reflectanceDouble = reflectance.ToString("F" + otdrProperties.ReflectancePrecisionValue.ToString());
                drExcel["Reflectance"] = reflectanceDouble;
            }
            else if (eventTableColumnMapping.Key == "ReflectancePassFailStatus")
            {
                drExcel["ReflectancePassFailStatus"] = reflectanceVerdict.ToString();
            }
            else if (eventTableColumnMapping.Key == "IsEventReflective")
            {
                // An event counts as reflective unless GetEventType maps its type to
                // NonReflectiveFault, so every other mapped type is reported as reflective.
                bool isReflective = GetEventType(eventType) != OtdrEnums.EventTypeName.NonReflectiveFault;
                drExcel["IsEventReflective"] = isReflective;
            }
            else if (eventTableColumnMapping.Key == "Position")
            {
                drExcel["Position"] = position.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
            }
            else if (eventTableColumnMapping.Key == "EventType")
            {
                // EventType is written only while the cell is still DBNull, so a type already
                // placed in the row is kept.
                if(drExcel["EventType"] == DBNull.Value)
                drExcel["EventType"] = eventTypeName;

            }
            else if (eventTableColumnMapping.Key == "EventIcon")
            {
                // The icon depends on both the event type name and its span status, so the same
                // type can get different images.
                drExcel["EventIcon"] = ServiceRepository.GetService<IGraphService>().GetEventImage(eventTypeName,spanType);
            }
        }

        /// <summary>
        /// Gets the excel direction value
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        private string GetDirectionValue(MeasurementDirection direction)
        {
            // Bidir becomes Average, the same word used for non-OTDR rows elsewhere. Any other
            // direction returns its enum name, for example AB gives "AB".
            if (direction == MeasurementDirection.Bidir)
            {
                return "Average";
            }
            return direction.ToString();
        }

        /// <summary>
        /// Gets next physical event (IsDisplay as true) for a given section
        /// </summary>
        /// <param name="measurementId"></param>
        /// <param name="eventId"></param>
        /// <param name="measurementDirection"></param>
        /// <returns></returns>
        private Ralsanex.Otdr.Event GetPhysicalEventAfterSectionNo(int measurementId, int eventId, MeasurementDirection measurementDirection)
        {
            Ralsanex.Otdr.Event physicalEvent = null;
            // Builds a DataTable.Select filter for the displayed row of the event that closes the
            // section: same measurement, an Event ID one above the section's, isDisplay true and
            // the same direction code. For measurement 7 and event 4, it asks for Event ID 5. The
            // bool is formatted as True, which the filter syntax accepts.
            string query = string.Format("{0}={1} and [{2}]={3} and [{4}]={5} and [{6}]={7}", "MeasurementID", measurementId,
                                                                "Event ID", eventId + 1,
                                                                "isDisplay", true,
                                                                Resource.EventTable_DirectionColumn, (int)measurementDirection);

            // The select runs against the shared event table, so its column names must match the
            // names in the filter.
            DataRow[] dataRows = entireEventTable.DtEvents.Select(query);
            // Only a single match counts. Zero or several matching rows return null.
            if (dataRows.Length == 1)
            {
                // A matching row whose Event_Object is DBNull also returns null, which callers
                // treat as no closing event.
                if (dataRows[0]["Event_Object"] != DBNull.Value)
                {
                    physicalEvent = (Ralsanex.Otdr.Event)dataRows[0]["Event_Object"];
                }
            }

            return physicalEvent;
        }

        /// <summary>
        /// Gets section number for a given event
        /// </summary>
        /// <param name="measurementId"></param>
        /// <param name="eventId"></param>
        /// <param name="measurementDirection"></param>
        /// <returns></returns>
        private int GetSectionNo(int measurementId, int eventId, MeasurementDirection measurementDirection)
        {
            // Same filter as the closing-event lookup, but on the event's own id rather than the
            // next one.
            string query = string.Format("{0}={1} and [{2}]={3} and [{4}]={5} and [{6}]={7}", "MeasurementID", measurementId,
                                                                "Event ID", eventId,
                                                                "isDisplay", true,
                                                                Resource.EventTable_DirectionColumn, (int)measurementDirection);

            DataRow[] dt = entireEventTable.DtEvents.Select(query);

            // -1 is the result for no match, several matches, a missing section column or an
            // out-of-span section.
            int sectionNumber = -1;

            if (dt.Length == 1)
            {
                // EventPosition is read as the section number and must hold a boxed int.
                sectionNumber = (int)dt[0]["EventPosition"];
                // The event table must have a column named Section followed by this number, such
                // as Section3. Without it, the result is -1.
                if (!entireEventTable.Columns.Contains("Section" + sectionNumber.ToString()))
                {
                    sectionNumber = -1;
                }
                else
                {
                    // When the OutsideSpan setting is off, the same half-open span test as the
                    // section fill applies: with start 1 and end 4, section 3 is returned and
                    // section 4 gives -1. When the setting is on, any section that has a column is
                    // returned.
                    if (!ServiceRepository.GetService<IOtdrPlugSetting>().OutsideSpan)
                    {
                        if (sectionNumber < spanStartEvent || sectionNumber >= spanEndEvent)
                        {
                            sectionNumber = -1;
                        }
                    }
                }
            }
            return sectionNumber;
        }
    }
}
