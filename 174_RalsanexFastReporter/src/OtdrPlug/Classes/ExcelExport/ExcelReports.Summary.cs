/*
 * Builds the rows of a summary sheet for an Excel export, one pass over the selected measurements,
 * writing into a DataTable whose column names are the keys of a field mapping. AXS measurements
 * backed by an OlmMeasurement get one row per wavelength, filled from the Summary groups and the
 * "OtdrOlmResultTable" result table. OTDR and bidirectional measurements get one row each. Keys
 * with an empty mapping value are computed from the trace, and all other keys are resolved through
 * UpdateSummaryDataRow. Every row goes through FillOtherDataForDataTable, which stamps ids and
 * direction and then appends it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
  internal partial class ExcelReports
  {
    /// <summary>
    /// Each mapping key names a DataTable column; an empty mapping value marks a field computed
    /// here, otherwise the value is a dot-separated path into the measurement data. Measurements
    /// that are neither AXS, OTDR nor bidirectional add no row. The whole loop sits inside one try
    /// block, so an exception ends the loop while keeping rows already appended.
    /// </summary>
    private void FillSummaryData(Dictionary<string, string> fieldMapping, DataTable dt)
    {
      try
      {
        foreach (IMeasurement measurement in this.selectedMeasurements)
        {
          // Created fresh for each measurement so that the wavelengths collected by the AXS path
          // do not carry over from one measurement to the next.
          List<string> source = new List<string>();
          if (measurement is AxsMeasurement)
            this.FillSummaryForAxsMeasurement(fieldMapping, dt, measurement, source);
          else if (measurement is OtdrMeasurement || measurement is BidirectionalMeasurement)
          {
            DataRow row = dt.NewRow();
            foreach (KeyValuePair<string, string> fieldMapping1 in fieldMapping)
            {
              // Computed fields; a key not matched by any case below leaves its cell at the column
              // default.
              if (string.IsNullOrEmpty(fieldMapping1.Value))
              {
                string key = fieldMapping1.Key;
                switch (key)
                {
                  case "MeasurementPassFailStatus":
                    // An Undetermined verdict leaves the cell empty rather than writing the word.
                    if (measurement.Status != Verdict.Undetermined)
                    {
                      row[fieldMapping1.Key] = (object) measurement.Status.ToString();
                      continue;
                    }
                    continue;
                  case "NoOfEventsModifiedByUser":
                    // Counts events flagged as changed in the measurement's own event table,
                    // whatever its direction.
                    int modifiedByUser = ExcelReports.GetNoOfEventsModifiedByUser(fieldMapping, measurement);
                    row[fieldMapping1.Key] = (object) modifiedByUser;
                    continue;
                  case "PassFailStatusImage":
                    row[fieldMapping1.Key] = (object) PassFailImages.GetPassFailImage(measurement.Status);
                    continue;
                  case "FiberType":
                    row[fieldMapping1.Key] = (object) OtdrBaseFileProcessing.GetFiberCodeString((Measure) measurement.MeasurementReaderObject);
                    continue;
                  case "MaxSpliceLossExcludingSpansAtoB":
                    // A single A-to-B OTDR trace is read directly. A single trace of the other
                    // direction leaves the cell empty. A bidirectional trace's A-to-B half is used.
                    if (measurement.MeasurementType == "OTDR" && measurement.Direction == MeasurementDirection.AB)
                    {
                      row[fieldMapping1.Key] = (object) OtdrBaseFileProcessing.GetMaxSpliceLossWithSpans((Measure) measurement.MeasurementReaderObject);
                      continue;
                    }
                    if (measurement.MeasurementType == "OTDR")
                      continue;
                    row[fieldMapping1.Key] = (object) OtdrBaseFileProcessing.GetMaxSpliceLossWithSpans(((BidirectionalTrace) measurement.MeasurementReaderObject).TraceAB);
                    continue;
                  case "MaxSpliceLossExcludingSpans":
                    // Unlike the directional variants, this passes the whole reader object as a
                    // Measure, whatever the measurement's direction.
                    row[fieldMapping1.Key] = (object) OtdrBaseFileProcessing.GetMaxSpliceLossWithSpans((Measure) measurement.MeasurementReaderObject);
                    continue;
                  case "MaxSpliceLossExcludingSpansBtoA":
                    // Mirrors the A-to-B case: a single B-to-A trace is read directly, a single
                    // trace of the other direction leaves the cell empty, otherwise the B-to-A
                    // half of the bidirectional trace is used.
                    if (measurement.MeasurementType == "OTDR" && measurement.Direction == MeasurementDirection.BA)
                    {
                      row[fieldMapping1.Key] = (object) OtdrBaseFileProcessing.GetMaxSpliceLossWithSpans((Measure) measurement.MeasurementReaderObject);
                      continue;
                    }
                    if (measurement.MeasurementType == "OTDR")
                      continue;
                    BidirectionalTrace readerObject = (BidirectionalTrace) measurement.MeasurementReaderObject;
                    row[fieldMapping1.Key] = (object) OtdrBaseFileProcessing.GetMaxSpliceLossWithSpans(readerObject.TraceBA);
                    continue;
                  // Both lengths come from one event table: the single trace's own for OTDR,
                  // otherwise the A-to-B half of the bidirectional trace, so B-to-A events never
                  // feed these columns.
                  case "LaunchFiberLength":
                  case "ReceiveFiberLength":
                    EventCollection eventCollection;
                    if (measurement.MeasurementType == "OTDR")
                      eventCollection = ((Trace) (SinglePulseTrace) measurement.MeasurementReaderObject).EventTable;
                    else
                      eventCollection = ((BidirectionalTrace) measurement.MeasurementReaderObject).TraceAB.EventTable;
                    // Zero defaults matter for the receive length: a missing event contributes 0
                    // to the subtraction below.
                    double fiberEndPosition = 0.0;
                    double spanEndPosition = 0.0;
                    // Used as the number of decimal digits for Math.Round, so the cells hold
                    // rounded numbers, not formatted text.
                    ushort lengthPrecision = (ushort) this.otdrProperties.DistanceAndLengthPrecisionValue;
                    // No event table leaves both length cells empty.
                    if (eventCollection == null)
                      continue;
                    string index = fieldMapping1.Key;
                    switch (index)
                    {
                      case "LaunchFiberLength":
                        // Without a launch level event the cell stays empty; otherwise its
                        // position is converted to the application distance unit and made
                        // non-negative with Math.Abs.
                        if (eventCollection.LaunchLevelEvent == null)
                          continue;
                        double launchFiberLength = Math.Abs(OtdrBaseFileProcessing.TransformValueByMeters(eventCollection.LaunchLevelEvent.Position, ServiceRepository.ApplicationSetting.DistanceUnit));
                        row[fieldMapping1.Key] = (object) Math.Round(launchFiberLength, (int) lengthPrecision);
                        continue;
                      case "ReceiveFiberLength":
                        // Receive length is the fiber end minus the span end. For example, fiber
                        // end 1250 and span end 1000 give 250. If there is no fiber end event, the
                        // span end is used for both terms and the result is 0. If there are
                        // neither, both stay 0.
                        if (eventCollection.FiberEndEvent != null)
                          fiberEndPosition = OtdrBaseFileProcessing.TransformValueByMeters(eventCollection.FiberEndEvent.Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                        else if (eventCollection.SpanEndEvent != null)
                          fiberEndPosition = OtdrBaseFileProcessing.TransformValueByMeters(eventCollection.SpanEndEvent.Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                        if (eventCollection.SpanEndEvent != null)
                          spanEndPosition = OtdrBaseFileProcessing.TransformValueByMeters(eventCollection.SpanEndEvent.Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                        double receiveFiberLength = fiberEndPosition - spanEndPosition;
                        row[fieldMapping1.Key] = (object) Math.Round(receiveFiberLength, (int) lengthPrecision);
                        continue;
                      default:
                        continue;
                    }
                  case "NumberOfSplices":
                    // Counts over both directions; non-reflective events are reported as splices
                    // and reflective ones as connectors.
                    row[fieldMapping1.Key] = (object) OtdrBaseFileProcessing.GetEventCountByType(measurement, MeasurementDirection.Bidir, OtdrEnums.EventTypeName.NonReflectiveFault);
                    continue;
                  case "NumberOfConnectors":
                    row[fieldMapping1.Key] = (object) OtdrBaseFileProcessing.GetEventCountByType(measurement, MeasurementDirection.Bidir, OtdrEnums.EventTypeName.ReflectiveFault);
                    continue;
                  case "SplitterDetectionThreshold":
                    // The threshold builder takes a list, so the single measurement is wrapped in
                    // a one-element list.
                    row[fieldMapping1.Key] = (object) BaseSplitterDetection.BuildSplitterDetectionThresholdsValue(new List<IMeasurement>()
                    {
                      measurement
                    });
                    continue;
                  case "LoopbackStatus":
                    // Stored as the text "True" or "False", not as a boolean.
                    if (BaseLoopbackUtility.IsLoopBackGeneratedMeasurement(measurement))
                    {
                      row[fieldMapping1.Key] = (object) true.ToString();
                      continue;
                    }
                    row[fieldMapping1.Key] = (object) false.ToString();
                    continue;
                  case "LoopbackLoopLength":
                    double loopLengthVal;
                    // A single OTDR trace reports its own loop length; a bidirectional measurement
                    // uses the A-to-B trace of a clone.
                    if (measurement is OtdrMeasurement)
                    {
                      loopLengthVal = (measurement.MeasurementReaderObject as SinglePulseTrace).LoopLength;
                      row[fieldMapping1.Key] = this.GetFormattedLoopLength(loopLengthVal);
                      continue;
                    }
                    BidirectionalTrace clone = ((Measure) (measurement.MeasurementReaderObject as BidirectionalTrace)).Clone() as BidirectionalTrace;
                    // If the clone is not a BidirectionalTrace, the cell is left empty.
                    if (clone == null)
                      continue;
                    loopLengthVal = ((SinglePulseTrace) clone.TraceAB).LoopLength;
                    row[fieldMapping1.Key] = this.GetFormattedLoopLength(loopLengthVal);
                    continue;
                  default:
                    continue;
                }
              }
              else
              {
                // The first segment names the summary group. For example, "Trace A To B
                // Summary.Group.Field" gives three parts, and only part 0 is examined here.
                string[] strArray = fieldMapping1.Value.Split(".".ToCharArray());
                if (strArray[0] == "Trace A To B Summary" || strArray[0] == "Trace B To A Summary")
                {
                  switch (strArray[0])
                  {
                    case "Trace A To B Summary":
                      // A single A-to-B trace keeps only the A-to-B group, renamed to the generic
                      // Summary group before lookup. A single B-to-A trace does the same with the
                      // B-to-A group. On a direction mismatch the code falls through to the Bidir
                      // check, which fails, so the cell stays empty.
                      if (measurement.Direction == MeasurementDirection.AB)
                      {
                        strArray[0] = Ralsanex.FastReporter.Otdr.Properties.Resource.Summary;
                        this.UpdateSummaryDataRow(fieldMapping1.Key, strArray, measurement, row);
                        continue;
                      }
                      break;
                    case "Trace B To A Summary":
                      if (measurement.Direction == MeasurementDirection.BA)
                      {
                        strArray[0] = Ralsanex.FastReporter.Otdr.Properties.Resource.Summary;
                        this.UpdateSummaryDataRow(fieldMapping1.Key, strArray, measurement, row);
                        continue;
                      }
                      break;
                  }
                  // Bidirectional measurements pass the path unchanged, with the directional group
                  // name kept, because their data holds both directional summaries.
                  if (measurement.Direction == MeasurementDirection.Bidir)
                  {
                    string index = strArray[0];
                    if (index == "Trace A To B Summary" || index == "Trace B To A Summary")
                      this.UpdateSummaryDataRow(fieldMapping1.Key, strArray, measurement, row);
                  }
                }
                else
                  this.UpdateSummaryDataRow(fieldMapping1.Key, strArray, measurement, row);
              }
            }
            // Appends the row; this must stay the last step for the measurement because the row is
            // added to the table there.
            this.FillOtherDataForDataTable(dt, measurement, row);
          }
        }
      }
      catch (Exception ex)
      {
      }
    }


    /// <summary>
    /// Returns 0 when the mapping has no "NoOfEventsModifiedByUser" key. Otherwise it counts the
    /// PhysicalEvent entries of the event table whose Changed flag is set; other event kinds in the
    /// table are ignored by OfType.
    /// </summary>
    private static int GetNoOfEventsModifiedByUser(
      Dictionary<string, string> fieldMapping,
      IMeasurement measurement)
    {
      int no_of_events_modified_by_user = 0;
      if (!fieldMapping.ContainsKey("NoOfEventsModifiedByUser"))
        return no_of_events_modified_by_user;
      int count = (from physicalEvent in ExcelReports.GetEventCollection(measurement).OfType<PhysicalEvent>()
      where physicalEvent.Changed
      select physicalEvent).Count<PhysicalEvent>();
      no_of_events_modified_by_user += count;
      return no_of_events_modified_by_user;
    }

    /// <summary>
    /// Prefers a single-pulse trace's event table, then a bidirectional trace's combined table; any
    /// other reader object yields null.
    /// </summary>
    private static EventCollection GetEventCollection(IMeasurement measurement)
    {
      EventCollection eventTable = null;
      SinglePulseTrace readerObject1 = measurement.MeasurementReaderObject as SinglePulseTrace;
      if (readerObject1 != null)
        eventTable = readerObject1.EventTable;
      else if (measurement.MeasurementReaderObject is BidirectionalTrace readerObject2)
        eventTable = readerObject2.EventTable;
      return eventTable;
    }

    /// <summary>
    /// Only an OlmMeasurement reader object produces rows; anything else returns without adding to
    /// the table. Wavelengths are stored in metres and scaled by 10^9 to nanometre text with the
    /// invariant culture, so a decimal comma never reaches the Convert.ToInt16 parse later.
    /// </summary>
    private void FillSummaryForAxsMeasurement(
      Dictionary<string, string> fieldMapping,
      DataTable dt,
      IMeasurement measurement,
      List<string> wavelengthList)
    {
      if (!(measurement.MeasurementReaderObject is OlmMeasurement measurementReaderObject))
        return;
      wavelengthList.AddRange(measurementReaderObject.SinglePulseTraces.Select<SinglePulseTrace, string>((Func<SinglePulseTrace, string>) (singlePulseTrace => (singlePulseTrace.Wavelength * Math.Pow(10.0, 9.0)).ToString((IFormatProvider) CultureInfo.InvariantCulture))));
      // All three field collections and the result table are shared by every wavelength row, so
      // among these fields only the Wavelength column differs from row to row.
      FieldCollection fields1 = measurement.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList["Results"].Fields;
      FieldCollection fields2 = measurement.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList["TestParameters"].Fields;
      FieldCollection fields3 = measurement.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList["TestSettings"].Fields;
      DataTable dataTable = measurement.MeasurementResultData["OtdrOlmResultTable"];
      foreach (string wavelength in wavelengthList)
      {
        DataRow dataRow = dt.NewRow();
        // Each key is offered to every filler in turn. A filler that does not own the key writes
        // the cell's current value back to it, so the order of the calls does not erase a value
        // set earlier.
        foreach (KeyValuePair<string, string> keyValuePair in fieldMapping)
        {
          ExcelReports.FillTestResultFields(keyValuePair, dataRow, wavelength, fields1);
          ExcelReports.FillOtdrResultTableFields(keyValuePair, dataRow, dataTable);
          ExcelReports.FillTestParameterFields(keyValuePair, dataRow, fields2);
          ExcelReports.FillTestSettingFields(keyValuePair, dataRow, fields3);
          ExcelReports.FillMeasurementPassFailStatusFields(keyValuePair, dataRow, measurement);
        }
        this.FillOtherDataForDataTable(dt, measurement, dataRow);
      }
    }

    /// <summary>
    /// Reads only the first row of the result table: the link length from the localized Length
    /// column and its verdict, as text, from "VerdictLength". Other keys are written back
    /// unchanged.
    /// </summary>
    private static void FillOtdrResultTableFields(
      KeyValuePair<string, string> @var,
      DataRow dataRow,
      DataTable otdrTable)
    {
      DataRow dataRow1 = dataRow;
      string key = @var.Key;
      object value;
      switch (@var.Key)
      {
        case "LinkLength":
          value = otdrTable.Rows[0][Ralsanex.FastReporter.Common.Properties.Resources.Length];
          break;
        case "LinkLengthPassFailStatus":
          value = (object) ((Verdict) otdrTable.Rows[0]["VerdictLength"]).ToString();
          break;
        default:
          value = dataRow[@var.Key];
          break;
      }
      dataRow1[key] = value;
    }

    private static void FillTestResultFields(
      KeyValuePair<string, string> @var,
      DataRow dataRow,
      string wavelength,
      FieldCollection testResultsFields)
    {
      DataRow dataRow1 = dataRow;
      string key = @var.Key;
      object value;
      switch (@var.Key)
      {
        case "Wavelength":
          // The wavelength text must parse as a whole number within the Int16 range or
          // Convert.ToInt16 throws.
          value = (object) Convert.ToInt16(wavelength);
          break;
        case "AcquisitionStatus":
          // Acquisition status and analysis version come from the shared Results group, so every
          // wavelength row of one measurement gets the same value.
          value = (object) testResultsFields["Acquisition status"].DisplayValue;
          break;
        case "AnalysisVersion":
          value = (object) testResultsFields["AnalysisVersion"].DisplayValue;
          break;
        default:
          value = dataRow[@var.Key];
          break;
      }
      dataRow1[key] = value;
    }

    private static void FillMeasurementPassFailStatusFields(
      KeyValuePair<string, string> @var,
      DataRow dataRow,
      IMeasurement measurement)
    {
      // The image is always written; the status text is written only when the verdict is not
      // Undetermined, matching the OTDR path.
      string key = @var.Key;
      if (!(key == "MeasurementPassFailStatus"))
      {
        if (!(key == "PassFailStatusImage"))
          return;
        dataRow[@var.Key] = (object) PassFailImages.GetPassFailImage(measurement.Status);
      }
      else if (measurement.Status != Verdict.Undetermined)
        dataRow[@var.Key] = (object) measurement.Status.ToString();
    }

    private static void FillTestParameterFields(
      KeyValuePair<string, string> @var,
      DataRow dataRow,
      FieldCollection testParametersFields)
    {
      switch (@var.Key)
      {
        case "Range":
          dataRow[@var.Key] = (object) testParametersFields["Range"].DisplayValue;
          break;
        case "Pulse":
          // Keeps the text before the first space, so a display value of "30 ns" becomes "30".
          dataRow[@var.Key] = (object) testParametersFields["Pulse"].DisplayValue.Split(' ')[0];
          break;
        case "Duration":
          dataRow[@var.Key] = (object) ExcelReports.GetDisplayValueForAllWavelengths(testParametersFields, "Duration");
          break;
        case "HighResolution":
          dataRow[@var.Key] = (object) testParametersFields["High Resolution"].DisplayValue;
          break;
        case "Resolution":
          dataRow[@var.Key] = (object) ExcelReports.GetDisplayValueForAllWavelengths(testParametersFields, "Resolution");
          break;
      }
    }

    /// <summary>
    /// Collects the display values of every field with this exact name, drops duplicates and keeps
    /// the order of first appearance. For example, "10 s", "10 s", "20 s" yields "10 s; 20 s", and
    /// no matching field yields an empty string.
    /// </summary>
    private static string GetDisplayValueForAllWavelengths(
      FieldCollection testParametersFields,
      string fieldName)
    {
      List<string> values = new List<string>();
      foreach (Field field in testParametersFields.Where<Field>((Func<Field, bool>) (field => field.Name.Equals(fieldName))))
      {
        if (!values.Contains(field.DisplayValue))
          values.Add(field.DisplayValue);
      }
      return string.Join("; ", (IEnumerable<string>) values);
    }

    private static void FillTestSettingFields(
      KeyValuePair<string, string> @var,
      DataRow dataRow,
      FieldCollection testSettingsFields)
    {
      switch (@var.Key)
      {
        case "IOR":
          // Index of refraction and backscatter are always read from the 1550 fields, whatever the
          // row's wavelength.
          dataRow[@var.Key] = (object) testSettingsFields["IOR1550"].DisplayValue;
          break;
        case "Backscatter":
          dataRow[@var.Key] = (object) testSettingsFields["Backscatter1550"].DisplayValue;
          break;
        case "HelixFactor":
          dataRow[@var.Key] = (object) testSettingsFields["HelixFactor"].DisplayValue;
          break;
        case "SpliceLossThreshold":
          dataRow[@var.Key] = (object) testSettingsFields["Splice loss threshold"].DisplayValue;
          break;
        case "ReflectanceThreshold":
          dataRow[@var.Key] = (object) testSettingsFields["Reflectance threshold"].DisplayValue;
          break;
        case "EndOfFiberThreshold":
          dataRow[@var.Key] = (object) testSettingsFields["End-of-fiber threshold"].DisplayValue;
          break;
        case "LaunchFiberLength":
          dataRow[@var.Key] = (object) testSettingsFields["LaunchFiberLength"].DisplayValue;
          break;
        case "ReceiveFiberLength":
          dataRow[@var.Key] = (object) testSettingsFields["ReceiveFiberLength"].DisplayValue;
          break;
        case "FiberCoreSize":
          dataRow[@var.Key] = (object) testSettingsFields["FiberSize"].DisplayValue;
          break;
        case "MacrobendThreshold":
          dataRow[@var.Key] = (object) testSettingsFields["MacrobendDetectionThreshold"].DisplayValue;
          break;
      }
    }

    /// <summary>
    /// Builds one link-detail row per wavelength. The loss and ORL columns of the first
    /// result-table row are located by names built from the localized label, the wavelength and the
    /// unit, for example Loss + " 1550 " + unit. The verdict columns join their prefix directly to
    /// the wavelength, for example "VerdictLoss1550 " + unit. The reader object is used without a
    /// type check, unlike the summary path.
    /// </summary>
    private void FillOtdrLinkDetailsForAxsMeasurement(
      Dictionary<string, string> fieldMapping,
      DataTable dt,
      IMeasurement measurement,
      List<string> wavelengthList)
    {
      OlmMeasurement measurementReaderObject = measurement.MeasurementReaderObject as OlmMeasurement;
      wavelengthList.AddRange(measurementReaderObject.SinglePulseTraces.Select<SinglePulseTrace, string>((Func<SinglePulseTrace, string>) (singlePulseTrace => (singlePulseTrace.Wavelength * Math.Pow(10.0, 9.0)).ToString((IFormatProvider) CultureInfo.InvariantCulture))));
      foreach (string wavelength1 in wavelengthList)
      {
        DataRow dataRow = dt.NewRow();
        foreach (KeyValuePair<string, string> keyValuePair in fieldMapping)
        {
          DataRow dataRow1 = dataRow;
          string key = keyValuePair.Key;
          object value;
          switch (keyValuePair.Key)
          {
            case "Wavelength":
              value = (object) Convert.ToInt16(wavelength1);
              break;
            case "LinkLoss":
              value = measurement.MeasurementResultData["OtdrOlmResultTable"].Rows[0][Ralsanex.FastReporter.Common.Properties.Resources.Loss + " " + wavelength1 + " " + OtdrOlmConstants.WavelengthUnit];
              break;
            case "LinkLossPassFailStatus":
              value = (object) ((Verdict) measurement.MeasurementResultData["OtdrOlmResultTable"].Rows[0]["VerdictLoss" + wavelength1 + " " + OtdrOlmConstants.WavelengthUnit]).ToString();
              break;
            case "LinkORL":
              value = measurement.MeasurementResultData["OtdrOlmResultTable"].Rows[0][Ralsanex.FastReporter.Common.Properties.Resources.ORL + " " + wavelength1 + " " + OtdrOlmConstants.WavelengthUnit];
              break;
            case "LinkORLPassFailStatus":
              value = (object) ((Verdict) measurement.MeasurementResultData["OtdrOlmResultTable"].Rows[0]["VerdictORL" + wavelength1 + " " + OtdrOlmConstants.WavelengthUnit]).ToString();
              break;
            default:
              value = dataRow[keyValuePair.Key];
              break;
          }
          dataRow1[key] = value;
        }
        this.FillOtherDataForDataTable(dt, measurement, dataRow);
      }
    }

    /// <summary>
    /// Match id, unique id and direction are set before the row is added, so the appended row is
    /// complete; the caller must not add the row itself.
    /// </summary>
    private void FillOtherDataForDataTable(
      DataTable dt,
      IMeasurement measurement,
      DataRow dr)
    {
      FillMatchIdForAxs(dt, measurement, dr);
      FillUniqueId(dt, measurement, dr);
      this.FillDirection(dt, measurement, dr);
      dt.Rows.Add(dr);
    }

    private void FillDirection(DataTable dt, IMeasurement measurement, DataRow dr)
    {
      // Skipped when the table has no Direction column, and the cell stays empty when the
      // direction maps to an empty string.
      if (!dt.Columns.Contains("Direction"))
        return;
      string directionString = this.GetDirectionString(Ralsanex.FastReporter.Common.Utilities.GetDirectionString(measurement.Direction));
      if (string.IsNullOrEmpty(directionString))
        return;
      dr["Direction"] = (object) directionString;
    }

        /// <summary>
        /// Converts a loop length given in metres to the application distance unit and formats it
        /// with the configured number of decimals in the current culture. For example, 1234.5678 m
        /// at precision 2 in metres gives "1234.57". The result is text, unlike the rounded numbers
        /// stored for launch and receive lengths.
        /// </summary>
        private object GetFormattedLoopLength(double loopLengthVal)
        {
            Ralsanex.Kernos.Unit distanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            double num = Ralsanex.Kernos.Convert.ToUnit(loopLengthVal, Ralsanex.Kernos.Unit.m, distanceUnit);
            return (object) num.ToString("F" + this.otdrProperties.DistanceAndLengthPrecisionValue.ToString());
        }
    }
}
