/*
 * Reconciles rows of the MatchedFilesDetails match table and the report tables built from it, so
 * that OLM and bidirectional OLM measurements that belong to the same match appear with one row
 * per wavelength. UpdateMatchTable expands each measurement's row into one row per wavelength and
 * swaps in measurements recorded as added or removed. RemoveMultipleMatchedRows then drops rows
 * that duplicate another file's row for the same match and wavelength. In single-row mode it
 * records the dropped opposite-direction measurements in aToBOrBtoAOfOlmMeasurement, and
 * UpdateLinkLengthData later reads that dictionary to fill A-to-B and B-to-A link length columns.
 * Wavelength strings from GetWavelengths must use the same format as the table's Wavelength
 * column, since every lookup compares them as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Umm;

namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport
{
  public partial class ExcelReports
  {
    /// <summary>
    /// Works in two passes over the report table. First, rows that share a MatchID get one combined
    /// LinkLength and one combined pass/fail status. Second, each match recorded in
    /// aToBOrBtoAOfOlmMeasurement fills the direction-specific link length columns on that match's
    /// first row.
    /// </summary>
    private void UpdateLinkLengthData(Dictionary<string, string> fieldMapping, DataTable dt)
    {
      // Distinct view of the MatchID column, giving one row per match group.
      DataTable table = dt.DefaultView.ToTable(true, new string[1]
      {
        "MatchID"
      });
      if (table.Rows.Count > 0)
      {
        foreach (DataRow row in (InternalDataCollectionBase) table.Rows)
        {
          int matchId = Convert.ToInt32(row["MatchID"]);
          DataRow[] matchedRows = dt.Select("MatchID=" + matchId.ToString());
          // Values are joined with "; ", e.g. lengths 1.2 and 1.3 give "1.2; 1.3". A leading empty
          // value adds no separator, because the next row again takes the first branch.
          string linkLength = string.Empty;
          string columnValue = string.Empty;
          foreach (DataRow dataRow in matchedRows)
          {
            if (linkLength == string.Empty)
            {
              if (dt.Columns.Contains("LinkLength"))
                linkLength = dataRow["LinkLength"].ToString();
            }
            else
              linkLength = linkLength + "; " + dataRow["LinkLength"]?.ToString();
            // Statuses fold pairwise through Utilities.GetCumulativeStatus, starting from the
            // first row's status.
            if (dt.Columns.Contains("LinkLengthPassFailStatus"))
            {
              if (columnValue == string.Empty)
                columnValue = dataRow["LinkLengthPassFailStatus"].ToString();
              else
                columnValue = Utilities.GetCumulativeStatus(dataRow["LinkLengthPassFailStatus"].ToString(), columnValue);
            }
          }
          // The combined strings are written back to every row of the group, so all rows in a
          // match show identical values.
          foreach (DataRow dataRow in matchedRows)
          {
            if (dt.Columns.Contains("LinkLength"))
              dataRow["LinkLength"] = (object) linkLength;
            if (dt.Columns.Contains("LinkLengthPassFailStatus"))
              dataRow["LinkLengthPassFailStatus"] = (object) columnValue;
          }
        }
      }
      // Each entry maps a MatchID to the measurements removed for it with a direction opposite to
      // the kept row. Only the first recorded measurement decides which columns get filled.
      foreach (KeyValuePair<int, Dictionary<IMeasurement, List<string>>> keyValuePair in this.aToBOrBtoAOfOlmMeasurement)
      {
        IMeasurement key = keyValuePair.Value.Keys.First<IMeasurement>();
        this.GetUniqueId(key);
        DataRow[] summaryRows = dt.Select("MatchID=" + keyValuePair.Key.ToString());
        if (summaryRows.Length != 0)
        {
          // Only the first row of the match receives the A-to-B or B-to-A values.
          DataRow dataRow = summaryRows[0];
          List<IMeasurement> measurementList = new List<IMeasurement>();
          foreach (IMeasurement measurement in keyValuePair.Value.Keys)
            measurementList.Add(measurement);
          if (measurementList.Count > 0)
          {
            foreach (KeyValuePair<string, string> field in fieldMapping)
            {
              if (key is OlmMeasurment)
              {
                OlmMeasurement measurementReaderObject = key.MeasurementReaderObject as OlmMeasurement;
                // An AB measurement fills only the AtoB columns and a BA measurement only the BtoA
                // columns. Other directions fill nothing.
                if (key.Direction == MeasurementDirection.AB)
                {
                  if (field.Key == "LinkLengthAtoB")
                    ExcelReports.FillLinkLengthForSummary(measurementReaderObject, dataRow, field.Key);
                  if (field.Key == "LinkLengthPassFailStatusAtoB")
                  {
                    Verdict status = this.GetLinkLengthStatus(key, measurementReaderObject);
                    dataRow[field.Key] = (object) status;
                  }
                }
                else if (key.Direction == MeasurementDirection.BA)
                {
                  if (field.Key == "LinkLengthBtoA")
                    ExcelReports.FillLinkLengthForSummary(measurementReaderObject, dataRow, field.Key);
                  if (field.Key == "LinkLengthPassFailStatusBtoA")
                  {
                    Verdict status = this.GetLinkLengthStatus(key, measurementReaderObject);
                    dataRow[field.Key] = (object) status;
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Removes rows from MatchedFilesDetails that repeat, for another file, a match and wavelength
    /// already held by an earlier measurement. It returns every OLM or BDR measurement that has at
    /// least one row in the table and at least one wavelength. Measurements are handled in list
    /// order, so the first measurement of a match keeps its rows and later ones lose theirs.
    /// </summary>
    private List<IMeasurement> RemoveMultipleMatchedRows()
    {
      List<IMeasurement> measurementList = new List<IMeasurement>();
      DataTable table = ExcelReports.reportDataSet.Tables["MatchedFilesDetails"];
      // Virtual-files reports use this instance's selection; otherwise the OLM file-processing
      // selection is used.
      List<IMeasurement> measurements = BaseServiceRepository.ReportConfigurations.IsVirtualFilesReport ? new List<IMeasurement>((IEnumerable<IMeasurement>) this.selectedMeasurements) : new List<IMeasurement>((IEnumerable<IMeasurement>) OlmBaseFileProcessing.SelectedOlmMeasurements);
      foreach (IMeasurement measure in measurements)
      {
        if (measure is OlmMeasurment)
        {
          List<string> wavelengths = ExcelReports.GetWavelengthsOlmmeasure(measure);
          string fileName = ((DockWindowInfo) measure.MeasurementWindowInfo).FullFileName.Value.ToString();
          string direction = measure.Direction.ToString();
          int measurementId = Convert.ToInt32(measure.MeasurementWindowInfo.MeasurementId.Value);
          // Finds this measurement's rows by file and measurement ID; the MatchID is taken from
          // the first of them.
          DataRow[] measureRows = table.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "' and MeasurementID=" + measurementId.ToString());
          if (measureRows.Length != 0)
          {
            for (int index = 0; index < wavelengths.Count; ++index)
            {
              // Single-row mode keeps the opposite-direction partners of this row for the summary,
              // instead of simply dropping them.
              if (BaseServiceRepository.ReportConfigurations.FillMatchedOlmMeasurementsInSingleRow)
              {
                int matchId = Convert.ToInt32(measureRows[0]["MatchID"]);
                // Only proceeds when this measurement still owns a row at this wavelength; earlier
                // iterations may already have removed it.
                if (table.Select(ExcelReports.GetCurrentMeasureFilter(measure, wavelengths[index], fileName, measurementId, matchId)).Length != 0)
                {
                  DataRow[] matchedRows = table.Select(ExcelReports.GetMatchedRowsFilter(measure, wavelengths[index], fileName, measurementId, matchId));
                  if (matchedRows.Length != 0)
                  {
                    foreach (DataRow dataRow in matchedRows)
                    {
                      if (!this.aToBOrBtoAOfOlmMeasurement.ContainsKey(matchId))
                      {
                        // Only rows whose direction differs from this measurement are recorded,
                        // keyed by MatchID and then by measurement, with the wavelengths collected
                        // per measurement. Same-direction duplicates are removed without being
                        // recorded.
                        if (dataRow["Direction"] != null && dataRow["Direction"].ToString() != direction)
                        {
                          // The partner is found among selectedMeasurements by file name and
                          // measurement ID display text. If none is found, nothing is recorded but
                          // the row is still removed.
                          IMeasurement key = this.selectedMeasurements.Find((Predicate<IMeasurement>) (m => m.TestFile.FileName == dataRow["FullFileName"].ToString() && m.MeasurementWindowInfo.MeasurementId.DisplayValue == dataRow["MeasurementID"].ToString()));
                          if (key != null)
                          {
                            if (!this.aToBOrBtoAOfOlmMeasurement.ContainsKey(matchId))
                              this.aToBOrBtoAOfOlmMeasurement.Add(matchId, new Dictionary<IMeasurement, List<string>>());
                            this.aToBOrBtoAOfOlmMeasurement[matchId].Add(key, new List<string>()
                            {
                              wavelengths[index]
                            });
                          }
                        }
                      }
                      else if (dataRow["Direction"] != null && dataRow["Direction"].ToString() != direction)
                      {
                        IMeasurement key = this.selectedMeasurements.Find((Predicate<IMeasurement>) (m => m.TestFile.FileName == dataRow["FullFileName"].ToString() && m.MeasurementWindowInfo.MeasurementId.DisplayValue == dataRow["MeasurementID"].ToString()));
                        if (key != null)
                        {
                          if (!this.aToBOrBtoAOfOlmMeasurement[matchId].ContainsKey(key))
                            this.aToBOrBtoAOfOlmMeasurement[matchId].Add(key, new List<string>()
                            {
                              wavelengths[index]
                            });
                          else
                            this.aToBOrBtoAOfOlmMeasurement[matchId][key].Add(wavelengths[index]);
                        }
                      }
                      // Removing from the table while looping is possible because matchedRows is
                      // an array taken before the loop.
                      table.Rows.Remove(dataRow);
                    }
                  }
                  if (!measurementList.Contains(measure))
                    measurementList.Add(measure);
                }
              }
              else
              {
                if (!measurementList.Contains(measure))
                  measurementList.Add(measure);
                int matchId = Convert.ToInt32(measureRows[0]["MatchID"]);
                // Without single-row mode, rows of the same match, wavelength and measurement type
                // from other files are dropped, and directions are ignored.
                DataRow[] matchedRows = table.Select("MatchID=" + matchId.ToString() + " and Wavelength='" + wavelengths[index] + "' and MeasurementType = '" + measure.MeasurementType + "' and FullFileName<>'" + Utilities.ReplaceEscapeChars(fileName) + "'");
                if (matchedRows.Length != 0)
                {
                  foreach (DataRow dataRow in matchedRows)
                    table.Rows.Remove(dataRow);
                }
              }
            }
          }
        }
        else if (measure is OlmBdrMeasurement)
        {
          // BDR measurements use only wavelengths present in both directions.
          List<string> wavelengths = ExcelReports.GetWavelengthsForBdr(measure);
          string fileName = ((DockWindowInfo) measure.MeasurementWindowInfo).FullFileName.Value.ToString();
          int measurementId = Convert.ToInt32(measure.MeasurementWindowInfo.MeasurementId.Value);
          DataRow[] measureRows = table.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "' and MeasurementID=" + measurementId.ToString());
          if (measureRows.Length != 0)
          {
            for (int index = 0; index < wavelengths.Count; ++index)
            {
              if (!measurementList.Contains(measure))
                measurementList.Add(measure);
              int matchId = Convert.ToInt32(measureRows[0]["MatchID"]);
              if (table.Select("MatchID=" + matchId.ToString() + " and Wavelength='" + wavelengths[index] + "' and FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "'").Length != 0)
              {
                // Unlike the OLM case, plain 'iOLM' rows of other files in the same match and
                // wavelength are removed as well.
                DataRow[] matchedRows = table.Select("MatchID=" + matchId.ToString() + " and Wavelength='" + wavelengths[index] + "' and (MeasurementType = '" + measure.MeasurementType + "' OR MeasurementType='iOLM') and FullFileName<>'" + Utilities.ReplaceEscapeChars(fileName) + "'");
                if (matchedRows.Length != 0)
                {
                  foreach (DataRow dataRow in matchedRows)
                    table.Rows.Remove(dataRow);
                }
              }
            }
          }
        }
      }
      return measurementList;
    }

    /// <summary>
    /// Builds a DataTable.Select filter for the rows that compete with this measurement: same match
    /// and wavelength, the same type or 'iOLM BDR', and a different file. A job file may hold
    /// several measurements, so there a row from the same file with a different MeasurementID also
    /// counts. For example, matchId 3, wavelength "1310" and measurementId 2 yield
    /// "...((FullFileName='f' and MeasurementID&lt;&gt;2) or FullFileName&lt;&gt;'f')".
    /// </summary>
    private static string GetMatchedRowsFilter(
      IMeasurement measure,
      string wavelength,
      string fileName,
      int measurementId,
      int matchId)
    {
      string filter = "MatchID=" + matchId.ToString() + " and Wavelength='" + wavelength + "' and (MeasurementType = '" + measure.MeasurementType + "' OR MeasurementType='iOLM BDR') and ";
      if (measure.TestFile is BaseJobFile)
        filter = filter + "((FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "' and MeasurementID<>" + measurementId.ToString() + ") or FullFileName<>'" + Utilities.ReplaceEscapeChars(fileName) + "')";
      else
        filter = filter + "FullFileName<>'" + Utilities.ReplaceEscapeChars(fileName) + "'";
      return filter;
    }

    /// <summary>
    /// Counterpart of GetMatchedRowsFilter: it selects this measurement's own row for a match and
    /// wavelength. The MeasurementID is required only for job files, where one file can hold
    /// several measurements.
    /// </summary>
    private static string GetCurrentMeasureFilter(
      IMeasurement measure,
      string wavelength,
      string fileName,
      int measurementId,
      int matchId)
    {
      string str = "MatchID=" + matchId.ToString() + " and Wavelength='" + wavelength + "' and FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "'";
      if (measure.TestFile is BaseJobFile)
        str = str + " and MeasurementID=" + measurementId.ToString();
      return str;
    }

    /// <summary>
    /// Prepares MatchedFilesDetails before duplicates are removed, in three steps. It expands rows
    /// per wavelength, replaces rows for added or removed measurements, and drops plain 'iOLM' rows
    /// of bidirectional files.
    /// </summary>
    private void UpdateMatchTable(
      Dictionary<MeasurementInfo, List<MeasurementInfo>> addedRemovedMeasurement)
    {
      DataTable table = ExcelReports.reportDataSet.Tables["MatchedFilesDetails"];
      foreach (IMeasurement measure in BaseServiceRepository.ReportConfigurations.IsVirtualFilesReport || BaseServiceRepository.MeasurementSelectionService == null ? new List<IMeasurement>((IEnumerable<IMeasurement>) this.selectedMeasurements) : new List<IMeasurement>((IEnumerable<IMeasurement>) BaseServiceRepository.MeasurementSelectionService.OrderedSelectedMeasurements))
      {
        bool flag;
        if (!(measure is OlmMeasurment))
          flag = measure is OlmBdrMeasurement;
        else
          flag = true;
        // Only OLM and BDR measurements are expanded, and the IOLM configuration type is skipped.
        if (flag && !(measure.MeasurementType == Resources.MeasurementTypeIOLM_Config))
        {
          string fileName = ((DockWindowInfo) measure.MeasurementWindowInfo).FullFileName.Value.ToString();
          int measurementId = Convert.ToInt32(measure.MeasurementWindowInfo.MeasurementId.Value);
          List<string> wavelengths = ExcelReports.GetWavelengths(measure);
          DataRow[] measureRows = table.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "' and MeasurementID=" + measurementId.ToString());
          if (measureRows.Length != 0)
          {
            for (int index = 0; index < wavelengths.Count; ++index)
            {
              // The first wavelength reuses the existing row. Each further wavelength gets a new
              // row that copies the MatchID and MeasurementOrder, so a three-wavelength
              // measurement ends with three rows in the same match.
              if (index == 0)
              {
                measureRows[0]["Wavelength"] = (object) wavelengths[index];
                measureRows[0]["Direction"] = (object) measure.Direction;
              }
              else
              {
                DataRow row = table.NewRow();
                // UniqueID has the form FileName<MeasurementId>, the same shape
                // IsMeasurementPresentInMatchTable looks up.
                string uniqueId = string.Format("{0}<{1}>", (object) measure.TestFile.FileName, (object) measure.MeasurementWindowInfo.MeasurementId.Value);
                row["UniqueID"] = (object) uniqueId;
                row["Wavelength"] = (object) wavelengths[index];
                row["MatchID"] = measureRows[0]["MatchID"];
                row["MeasurementID"] = (object) measurementId;
                row["FullFileName"] = (object) fileName;
                row["MeasurementType"] = (object) measure.MeasurementType;
                row["Direction"] = (object) measure.Direction;
                row["MeasurementOrder"] = measureRows[0]["MeasurementOrder"];
                table.Rows.Add(row);
              }
            }
          }
        }
      }
      if (addedRemovedMeasurement.Count > 0)
      {
        foreach (KeyValuePair<MeasurementInfo, List<MeasurementInfo>> keyValuePair in addedRemovedMeasurement)
        {
          // matchId, identifier and order are not reset between wavelengths. Once a row has been
          // found, later wavelengths also get a new row carrying the last found values.
          int matchId = -1;
          string identifier = "";
          int measurementOrder = -1;
          foreach (string wavelength in keyValuePair.Key.Wavelengths)
          {
            foreach (MeasurementInfo measurementInfo in keyValuePair.Value)
            {
              // For each related measurement only the first row matching this wavelength and file
              // is taken, and it is removed from the table.
              DataRow[] matchedRows = table.Select("Wavelength='" + wavelength + "' and FullFileName='" + Utilities.ReplaceEscapeChars(measurementInfo.FileName) + "'");
              if (matchedRows.Length != 0)
              {
                matchId = Convert.ToInt32(matchedRows[0]["MatchID"]);
                identifier = Convert.ToString(matchedRows[0]["Identifier"]);
                measurementOrder = Convert.ToInt32(matchedRows[0]["MeasurementOrder"]);
                table.Rows.Remove(matchedRows[0]);
              }
            }
            if (matchId != -1)
            {
              // The replacement row takes over the match position of the removed row, using
              // MeasurementID 0.
              DataRow row = table.NewRow();
              row["MatchID"] = (object) matchId;
              row["Wavelength"] = (object) wavelength;
              row["FullFileName"] = (object) keyValuePair.Key.FileName;
              row["Identifier"] = (object) identifier;
              row["UniqueID"] = (object) (keyValuePair.Key.FileName + "<" + keyValuePair.Key.MeasurementId.ToString() + ">");
              row["MeasurementID"] = (object) 0;
              row["MeasurementType"] = (object) keyValuePair.Key.MeasurementType;
              row["MeasurementOrder"] = (object) measurementOrder;
              table.Rows.Add(row);
            }
          }
        }
      }
      foreach (IMeasurement measurement in this.selectedMeasurements)
      {
        // A bidirectional measurement's file loses its plain 'iOLM' rows, leaving only its
        // bidirectional rows.
        if (measurement.Direction == MeasurementDirection.Bidir)
        {
          DataRow[] iolmRows = table.Select("FullFileName='" + Utilities.ReplaceEscapeChars(measurement.TestFile.FileName) + "' and MeasurementType='iOLM'");
          if (iolmRows.Length != 0)
          {
            foreach (DataRow row in iolmRows)
              table.Rows.Remove(row);
          }
        }
      }
    }

    /// <summary>
    /// Dispatches by measurement type. Any type other than OLM or BDR yields an empty list, so
    /// callers loop zero times.
    /// </summary>
    public static List<string> GetWavelengths(IMeasurement measurement)
    {
      List<string> wavelengths = new List<string>();
      if (measurement is OlmMeasurment)
        wavelengths = ExcelReports.GetWavelengthsOlmmeasure(measurement);
      else if (measurement is OlmBdrMeasurement)
        wavelengths = ExcelReports.GetWavelengthsForBdr(measurement);
      return wavelengths;
    }

    private static List<string> GetWavelengthsForBdr(IMeasurement measurement)
    {
      List<string> stringList = new List<string>();
      OlmBidirectionalMeasurement readerObject = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
      OlmMeasurement measurementAb = readerObject.MeasurementAB;
      OlmMeasurement measurementBa = readerObject.MeasurementBA;
      // Wavelengths measured in only one direction are left out by the intersection.
      foreach (double num in ((IEnumerable<double>) measurementAb.WavelengthsUsed).Intersect<double>((IEnumerable<double>) measurementBa.WavelengthsUsed))
      {
        string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(num);
        // DWDM values are scaled by 1e9 and printed with three decimals, so 1.5501e-6 becomes
        // "1550.100". The DWDM check reads the AB direction's trace type only.
        if (measurementAb.OtdrTraceType == OtdrTraceType.Dwdm)
          wavelength = (num * Math.Pow(10.0, 9.0)).ToString("F3");
        stringList.Add(wavelength);
      }
      return stringList;
    }

    private static List<string> GetWavelengthsOlmmeasure(IMeasurement measurement)
    {
      OlmMeasurement readerObject = measurement.MeasurementReaderObject as OlmMeasurement;
      List<string> stringList = new List<string>();
      foreach (double num in (IEnumerable<double>) readerObject.WavelengthsUsed)
      {
        string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(num);
        // Uses the same DWDM formatting as the BDR case, so strings match the table's Wavelength
        // column.
        if (OtdrOlmSummaryInformation.IsDwdmMeasure((IMeasure) readerObject))
          wavelength = (num * Math.Pow(10.0, 9.0)).ToString("F3");
        stringList.Add(wavelength);
      }
      return stringList;
    }

    /// <summary>
    /// Returns false when the match table is absent or has no row for the measurement's UniqueID.
    /// </summary>
    private bool IsMeasurementPresentInMatchTable(IMeasurement measurement)
    {
      string uniqueId = this.GetUniqueId(measurement);
      DataRow[] dataRowArray = ExcelReports.reportDataSet.Tables["MatchedFilesDetails"]?.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
      return dataRowArray != null && dataRowArray.Length != 0;
    }

    private void FillOtdrGraphPerWavelength(
      Dictionary<string, string> fieldMapping,
      DataTable dt)
    {
      // Only OLM measurements that still have a row in the match table get graph rows.
      foreach (IMeasurement measurement in this.selectedMeasurements.Where<IMeasurement>((Func<IMeasurement, bool>) (m => m is OlmMeasurment && this.IsMeasurementPresentInMatchTable(m))))
      {
        if (measurement.MeasurementReaderObject is OlmMeasurement measurementReaderObject)
        {
          IPartialLoad testFile = measurement.TestFile as IPartialLoad;
          // Raw data is loaded only for the duration of the trace loop, then released.
          if (testFile != null)
            testFile.LoadRawData(false);
          // One row is added per reporting trace, which gives one graph per wavelength.
          foreach (SinglePulseTrace reportingTrace in measurementReaderObject.ReportingTraces)
          {
            DataRow dr = dt.NewRow();
            ExcelReports.FillOtdrGraphForTrace(fieldMapping, dr, measurement, reportingTrace);
            dt.Rows.Add(dr);
            // MatchID and UniqueID are filled only after the row has been added to dt.
            ExcelReports.FillMatchId(dt, measurement, dr);
            ExcelReports.FillUniqueId(dt, measurement, dr);
          }
          if (testFile != null)
            testFile.RemoveRawData();
        }
      }
    }

    /// <summary>
    /// Sets every mapped column. Wavelength receives the trace's nominal wavelength and OTDRGraph
    /// receives the graph built for this trace; any other key is reassigned its current value,
    /// leaving it unchanged.
    /// </summary>
    private static void FillOtdrGraphForTrace(
      Dictionary<string, string> fieldMapping,
      DataRow dr,
      IMeasurement measurement,
      SinglePulseTrace singlePulseTrace)
    {
      foreach (string key in fieldMapping.Keys)
        dr[key] = key == "Wavelength" ? (object) singlePulseTrace.SelectedWavelength.NominalValue.ToString() : (key == "OTDRGraph" ? (object) ExcelReports.Graph.GetOtdrGraph(measurement, singlePulseTrace) : dr[key]);
    }
  }
}
