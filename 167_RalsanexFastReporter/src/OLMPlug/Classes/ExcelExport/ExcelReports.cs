/*
 * Fills the tables of a static report DataSet with iOLM measurement data for Excel export.
 * FillReportDataSet chooses the measurement list from the report configuration and prunes it.
 * Pruning covers FTTx filtering, unsupported types and per-sheet limits, and it also deletes the
 * matching rows of the MatchedFilesDetails table; FillDataSet runs afterwards. FillDataSet maps
 * each DataSet table to column source paths and dispatches each table name to a filler. The
 * fillers add rows per measurement and tag them with match and unique IDs. The measurement list is
 * instance state that the pruning steps shrink in place, so the fillers only see the measurements
 * that survived.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.Graph;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Olm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Convert = System.Convert;
namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport
{
  public partial class ExcelReports
  {
    /// <summary>
    /// Working list of measurements. FillReportDataSet may replace it and the pruning methods
    /// remove entries in place, so its contents when FillDataSet runs decide which rows the tables
    /// get.
    /// </summary>
    private List<IMeasurement> selectedMeasurements = new List<IMeasurement>();
    /// <summary>
    /// Static, so the DataSet passed to the most recent constructor call is the one every instance
    /// reads and fills.
    /// </summary>
    private static DataSet reportDataSet;
    private readonly Dictionary<int, Dictionary<IMeasurement, List<string>>> aToBOrBtoAOfOlmMeasurement = new Dictionary<int, Dictionary<IMeasurement, List<string>>>();
    private readonly ISettings olmSettings = BaseServiceRepository.OlmSettings;

    /// <summary>
    /// The list reference is stored as is, so until FillReportDataSet replaces it, in-place
    /// removals also change the caller's list object.
    /// </summary>
    public ExcelReports(List<IMeasurement> measurementList, DataSet excelreportDataSet)
    {
      ExcelReports.reportDataSet = excelreportDataSet;
      this.selectedMeasurements = measurementList;
    }

    /// <summary>
    /// Entry point for filling. It must run after construction because every step reads the static
    /// DataSet.
    /// </summary>
    public void FillReportDataSet()
    {
      // This local shadows the field of the same name. It is passed to
      // MatchMeasurementsByDirection only in the second branch, but it always reaches
      // UpdateMatchTable, so it stays empty there unless that branch ran.
      Dictionary<MeasurementInfo, List<MeasurementInfo>> aToBOrBtoAOfOlmMeasurement = new Dictionary<MeasurementInfo, List<MeasurementInfo>>();
      // The branches are tested in order. FTTx reports filter by the FTTx field. Otherwise, when
      // AB/BA display for virtual BDR is off, measurements are matched by direction. Otherwise,
      // non-virtual reports with a selection service copy its selection. If none applies, the
      // constructor's list is kept.
      if (BaseServiceRepository.ReportConfigurations.IsFttxReport)
        this.selectedMeasurements = this.GetFttxMeasurements(ExcelReports.reportDataSet.Tables["MatchedFilesDetails"]);
      else if (!BaseServiceRepository.ReportConfigurations.DisplayABandBAForVirtualBdr)
        this.selectedMeasurements = CreateBidirectionalMeasurements.MatchMeasurementsByDirection(this.selectedMeasurements, aToBOrBtoAOfOlmMeasurement);
      else if (!BaseServiceRepository.ReportConfigurations.IsVirtualFilesReport && BaseServiceRepository.MeasurementSelectionService != null)
        this.selectedMeasurements = new List<IMeasurement>((IEnumerable<IMeasurement>) BaseServiceRepository.MeasurementSelectionService.SelectedMeasurements);
      this.UpdateMatchTable(aToBOrBtoAOfOlmMeasurement);
      // With nothing selected, all table filling below is skipped.
      if (this.selectedMeasurements.Count == 0)
        return;
      // An empty supported-type list skips type filtering, which also keeps
      // RemoveNotSupportedMeasurements from building an empty "not in ()" filter.
      if (BaseServiceRepository.ExcelServices.MeasurementTypes.Count > 0)
        this.RemoveNotSupportedMeasurements(ExcelReports.reportDataSet.Tables["MatchedFilesDetails"], BaseServiceRepository.ExcelServices.MeasurementTypes);
      // Names of the two iOLM measurement types, handed to the per-sheet trimming helpers.
      List<string> reportType = new List<string>()
      {
        "iOLM",
        "iOLM BDR"
      };
      // A value of -1 turns trimming off. The count is checked again because type filtering may
      // have emptied the list.
      if (BaseServiceRepository.ReportConfigurations.MeasurementPerSheet != -1 && this.selectedMeasurements.Count > 0)
        Utilities.RemoveExtraMeasurements(ExcelReports.reportDataSet, this.selectedMeasurements, BaseServiceRepository.ReportConfigurations.MeasurementPerSheet, reportType);
      if (BaseServiceRepository.ReportConfigurations.WavelengthPerSheet != -1 && this.selectedMeasurements.Count > 0)
        Utilities.RemoveExtraWavelengths(ExcelReports.reportDataSet, this.selectedMeasurements, BaseServiceRepository.ReportConfigurations.WavelengthPerSheet, reportType);
      this.FillDataSet();
    }

    /// <summary>
    /// Keeps only iOLM measurements whose FTTx field converts to true. A non-FTTx iOLM measurement
    /// also loses its rows in matchTable, matched on escaped file name and measurement ID.
    /// Measurements of other types are dropped from the returned list, but their rows stay.
    /// </summary>
    private List<IMeasurement> GetFttxMeasurements(DataTable matchTable)
    {
      List<IMeasurement> filteredMeasurements = new List<IMeasurement>();
      foreach (IMeasurement selectedMeasurement in this.selectedMeasurements)
      {
        if (selectedMeasurement.MeasurementType == "iOLM")
        {
          // If the measurement is not an OlmMeasurment, the conditional access yields null.
          // Convert.ToBoolean turns null into false, so such a measurement is treated as non-FTTx.
          if (Convert.ToBoolean((selectedMeasurement as OlmMeasurment)?.MeasurementWindowInfo.PlugSpecificFields["FTTx"].DisplayValue))
          {
            filteredMeasurements.Add(selectedMeasurement);
          }
          else
          {
            // The file name goes through ReplaceEscapeChars because it is embedded in a quoted
            // DataTable.Select expression.
            DataRow[] dataRowArray = matchTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(selectedMeasurement.TestFile.FileName) + "' and MeasurementID=" + selectedMeasurement.MeasurementWindowInfo.MeasurementId.Value);
            if (dataRowArray.Length != 0)
            {
              // Select returned its own array, so removing rows from the table does not disturb
              // this loop.
              for (int index = 0; index < dataRowArray.Length; ++index)
                matchTable.Rows.Remove(dataRowArray[index]);
            }
          }
        }
      }
      return filteredMeasurements;
    }

    /// <summary>
    /// Drops measurements whose type is not in supportedMeasurements from both the selection and
    /// the match table. It then drops the one-way measurements that share a file with a
    /// bidirectional row. An empty match table clears the whole selection instead.
    /// </summary>
    private void RemoveNotSupportedMeasurements(
      DataTable matchedFileDetailsTable,
      List<string> supportedMeasurements)
    {
      if (matchedFileDetailsTable.Rows.Count > 0)
      {
        string quotedTypeList = string.Empty;
        // Builds a quoted, comma-separated list. For example, iOLM and iOLM BDR give 'iOLM','iOLM
        // BDR', so the filter reads MeasurementType not in ('iOLM','iOLM BDR').
        foreach (string supportedMeasurement in supportedMeasurements)
          quotedTypeList = string.IsNullOrEmpty(quotedTypeList) ? "'" + supportedMeasurement + "'" : quotedTypeList + ",'" + supportedMeasurement + "'";
        DataRow[] unsupportedRows = matchedFileDetailsTable.Select("MeasurementType not in (" + quotedTypeList + ")");
        List<IMeasurement> measurementList = new List<IMeasurement>();
        if (unsupportedRows.Length != 0)
        {
          foreach (DataRow row in unsupportedRows)
          {
            object fileName = row["FullFileName"];
            object obj = row["MeasurementID"];
            IMeasurement measurement = null;
            // A selected measurement must match the row on both full file name and measurement ID,
            // and the first match wins.
            foreach (IMeasurement selectedMeasurement in this.selectedMeasurements)
            {
              // Equals compares against the raw cell objects, so the value types must agree as
              // well as the values.
              if (((DockWindowInfo) selectedMeasurement.MeasurementWindowInfo).FullFileName.Value.Equals(fileName) && selectedMeasurement.MeasurementWindowInfo.MeasurementId.Value.Equals(obj))
              {
                measurement = selectedMeasurement;
                break;
              }
            }
            // The measurement is remembered in measurementList. Later unsupported rows of the same
            // file that have no selected measurement of their own are then removed too.
            if (measurement != null)
            {
              this.selectedMeasurements.Remove(measurement);
              measurementList.Add(measurement);
              matchedFileDetailsTable.Rows.Remove(row);
            }
            else if (measurementList.Find((Predicate<IMeasurement>) (m => m.TestFile.FileName.Equals(fileName))) != null)
              matchedFileDetailsTable.Rows.Remove(row);
          }
        }
        // For every bidirectional row, the measurements of the same file whose direction is not
        // Bidir are taken out of the selection.
        DataRow[] rows2 = matchedFileDetailsTable.Select("MeasurementType ='iOLM BDR'");
        if (rows2.Length != 0)
        {
          foreach (DataRow row in rows2)
          {
            object obj = row["FullFileName"];
            _ = row["MeasurementID"];
            List<IMeasurement> directionMeasurements = new List<IMeasurement>();
            foreach (IMeasurement selectedMeasurement in this.selectedMeasurements)
            {
              if (((DockWindowInfo) selectedMeasurement.MeasurementWindowInfo).FullFileName.Value.Equals(obj) && selectedMeasurement.Direction != MeasurementDirection.Bidir)
                directionMeasurements.Add(selectedMeasurement);
            }
            // Matches are collected first and removed afterwards because a List cannot be modified
            // while foreach enumerates it.
            if (directionMeasurements.Count > 0)
            {
              foreach (IMeasurement measurement in directionMeasurements)
                this.selectedMeasurements.Remove(measurement);
            }
          }
        }
      }
      else
        this.selectedMeasurements.Clear();
    }

    /// <summary>
    /// Identification is filled first. For datasets listed in DisplayOnlyMatchedMeasurements, that
    /// step narrows the selection that all later tables use.
    /// </summary>
    private void FillDataSet()
    {
      // The ordered list from the selection service is preferred. The instance list is the
      // fallback when the service or its list is null.
      List<IMeasurement> measurements = BaseServiceRepository.MeasurementSelectionService?.OrderedSelectedMeasurements ?? this.selectedMeasurements;
      if (!OlmBaseFileProcessing.IsOnlyOlmOrBdrType(measurements))
        OlmBaseFileProcessing.GetOrderedMeasurements(measurements);
      // Set before any filler formats a distance, so every table uses the report's distance unit.
      OtdrFormatter.CurrentFormatter.DistanceUnit = BaseServiceRepository.ReportSettings.DistanceUnit;
      // Keys are table names. Each inner dictionary maps a column to a source path, which the
      // fillers either split on '.' or, when it is empty, replace with a value computed from the
      // reader object.
      Dictionary<string, Dictionary<string, string>> tagsList1 = ((IMapReportFields) DataMappingForTables.GetInstance()).MapFields(ExcelReports.reportDataSet);
      if (tagsList1.ContainsKey("Identification"))
      {
        if (BaseServiceRepository.ReportConfigurations.DisplayOnlyMatchedMeasurements.Contains(ExcelReports.reportDataSet.DataSetName))
        {
          // The false flag goes with matched-only mode. RemoveMultipleMatchedRows then replaces
          // the selection, so the tables below see only the reduced list.
          this.FillIdentification(tagsList1["Identification"], ExcelReports.reportDataSet.Tables["Identification"], false);
          this.selectedMeasurements = this.RemoveMultipleMatchedRows();
        }
        else
          this.FillIdentification(tagsList1["Identification"], ExcelReports.reportDataSet.Tables["Identification"], true);
        // Removed so the dispatch loop below does not handle this table a second time.
        tagsList1.Remove("Identification");
      }
      foreach (KeyValuePair<string, Dictionary<string, string>> keyValuePair in tagsList1)
      {
        KeyValuePair<string, Dictionary<string, string>> key = keyValuePair;
        string columnName = key.Key;
        DataTable table = ExcelReports.reportDataSet.Tables[columnName];
        // Table names not listed in this switch fall to default and stay empty.
        switch (columnName)
        {
          case "iOLMSummary":
            this.FillSummaryData(key.Value, table);
            // The merge step runs only after the table has been filled, and only when matched
            // measurements are put into a single row.
            if (!BaseServiceRepository.ReportConfigurations.FillMatchedOlmMeasurementsInSingleRow)
              continue;
            this.UpdateLinkLengthData(key.Value, table);
            continue;
          case "iOLMThresholds":
            this.FillThresholds(key.Value, table);
            continue;
          case "CustomIdentifiers":
            this.FillCustomIdentifiers(key.Value, table);
            continue;
          case "iOLMLinkDetails":
            this.FillLinkDetails(key.Value, table);
            if (!BaseServiceRepository.ReportConfigurations.FillMatchedOlmMeasurementsInSingleRow)
              continue;
            this.UpdateLinkDetailsData(key.Value, table);
            continue;
          case "iOLMElementsSectionDetails":
            // Summary reports build this table across all measurements through OlmCableReport.
            // They use the service's SelectedMeasurements rather than the ordered list when the
            // service has one.
            if (!BaseServiceRepository.ReportConfigurations.IsSummaryReport)
            {
              this.FillOlmTable(key.Value, table);
              continue;
            }
            List<IMeasurement> allMeasurement1 = BaseServiceRepository.MeasurementSelectionService?.SelectedMeasurements;
            List<IMeasurement> selectedMeasurements1 = allMeasurement1 != null ? allMeasurement1 : this.selectedMeasurements;
            OlmCableReport.FillElementAndSectionTableMultiMeasure(key.Value, table, selectedMeasurements1, ExcelReports.reportDataSet);
            continue;
          case "iOLMDiagnostics":
            this.FillDiagnosticInfo(key.Value, table);
            continue;
          case "iOLMGraph":
            this.FillGraphImage(key.Value, table, false);
            continue;
          case "iOLMGraphPerWavelength":
            this.FillOtdrGraphPerWavelength(key.Value, table);
            continue;
          case "iOLMCustomThresholds":
            this.FillCustomThresholds(key.Value, table);
            continue;
          case "iOLMElementsSummary":
            this.FillElementsSummary(key.Value, table);
            continue;
          case "iOLMFTTx":
            this.FillFtTxTable(key.Value, table);
            continue;
          case "iOLMMPOSwitchDetails":
            this.FillMpoSwitchTable(key.Value, table);
            continue;
          case "iOLMLinkDefinition":
            this.FillLinkDefinationTable(key.Value, table);
            continue;
          case "iOLMThresholdsStatus":
            // These lookups return the same mapping and table as key.Value and table.
            this.FilliOlmThresholdsStatus(tagsList1["iOLMThresholdsStatus"], ExcelReports.reportDataSet.Tables["iOLMThresholdsStatus"]);
            continue;
          case "iOLMDWDM":
            this.FillDwdmData(key.Value, table);
            continue;
          case "iOLMElementThreshold":
            this.FillElementThreshold(key.Value, table);
            continue;
          case "DynamicElementThresholds":
            // These two tables are filled by separate classes from the current selection.
            new DynamicElementThresholds().FillDynamicElementsThresholds(this.selectedMeasurements, table);
            continue;
          case "iOLMStandardThresholds":
            new StandardElementThresholds().FillStandardElementsThresholds(this.selectedMeasurements, table);
            continue;
          default:
            continue;
        }
      }
    }

    /// <summary>
    /// Adds one Diagnostics row per measurement. If the mapping has no Diagnostics column, the loop
    /// stops at once and the table stays empty.
    /// </summary>
    private void FillDiagnosticInfo(Dictionary<string, string> fieldMapping, DataTable dt)
    {
      foreach (IMeasurement selectedMeasurement in this.selectedMeasurements)
      {
        if (!fieldMapping.ContainsKey("Diagnostics"))
          break;
        DataRow row = dt.NewRow();
        // The diagnostics read a one-way or a bidirectional reader object. Any other type makes the
        // cast throw, and that exception is not caught here.
        row["Diagnostics"] = OtdrOlmElementsInformation.GetInstance().GetMeasurementDiagnostics((Ralsanex.Umm.IMeasure) selectedMeasurement.MeasurementReaderObject);
        ExcelReports.FillMatchId(dt, selectedMeasurement, row);
        ExcelReports.FillUniqueId(dt, selectedMeasurement, row);
        dt.Rows.Add(row);
      }
    }

    /// <summary>
    /// Adds one row per measurement whose trace is Normal or CWT. For a bidirectional measurement,
    /// both directions must have that same type; a mixed pair, or any other type, adds no row.
    /// </summary>
    private void FillDwdmData(Dictionary<string, string> fieldMapping, DataTable dt)
    {
      // An exception outside the per-column handler ends the whole loop, and the rows already
      // added stay in the table.
      try
      {
        foreach (IMeasurement selectedMeasurement in this.selectedMeasurements)
        {
          bool isCwtTrace = false;
          bool isNormalTrace = false;
          // The reader object follows the wrapper type: an OlmMeasurment wraps an OlmMeasurement,
          // and an OlmBdrMeasurement wraps an OlmBidirectionalMeasurement with AB and BA
          // directions.
          if (selectedMeasurement is OlmMeasurment)
          {
            var measurementReaderObject = selectedMeasurement.MeasurementReaderObject as OlmMeasurement;
            isCwtTrace = measurementReaderObject.OtdrTraceType == OtdrTraceType.CWT;
            isNormalTrace = measurementReaderObject.OtdrTraceType == OtdrTraceType.Normal;
          }
          else if (selectedMeasurement is OlmBdrMeasurement)
          {
            OlmBidirectionalMeasurement measurementReaderObject = selectedMeasurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
            isCwtTrace = measurementReaderObject.MeasurementAB.OtdrTraceType == OtdrTraceType.CWT && measurementReaderObject.MeasurementBA.OtdrTraceType == OtdrTraceType.CWT;
            isNormalTrace = measurementReaderObject.MeasurementAB.OtdrTraceType == OtdrTraceType.Normal && measurementReaderObject.MeasurementBA.OtdrTraceType == OtdrTraceType.Normal;
          }
          if (isNormalTrace | isCwtTrace)
          {
            DataRow dr = dt.NewRow();
            foreach (KeyValuePair<string, string> keyValuePair in fieldMapping)
            {
              try
              {
                // The mapping value has the form group.field. The first part selects a
                // MeasurementData group, and the second names a field under that group's test
                // parameter entry.
                string[] strArray = keyValuePair.Value.Split(".".ToCharArray());
                Groups groups = selectedMeasurement.MeasurementData[strArray[0]];
                if (groups != null)
                {
                  if (keyValuePair.Key == "Wavelength")
                  {
                    string str = groups.GroupsList[Resources.TestParameter].Fields[strArray[1]].DisplayValue;
                    // The unit suffix and its leading space are removed, so the cell holds only
                    // the wavelength number.
                    if (str.Contains(" " + Unit.nm))
                      str = str.Replace(" " + Unit.nm, string.Empty);
                    dr[keyValuePair.Key] = (object) str;
                  }
                  else
                    dr[keyValuePair.Key] = (object) groups.GroupsList[Resources.TestParameter].Fields[strArray[1]].DisplayValue;
                }
              }
              catch
              {
              }
            }
            ExcelReports.FillMatchId(dt, selectedMeasurement, dr);
            ExcelReports.FillUniqueId(dt, selectedMeasurement, dr);
            dt.Rows.Add(dr);
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Adds one row per thresholds standard with its pass/fail status. In SNR mode each measurement
    /// is evaluated on its own; otherwise the status covers the whole selection at once.
    /// </summary>
    private void FilliOlmThresholdsStatus(Dictionary<string, string> fieldMapping, DataTable dt)
    {
      DataTable table = ExcelReports.reportDataSet.Tables["MatchedFilesDetails"];
      if (BaseServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.SNR)
      {
        foreach (IMeasurement selectedMeasurement in this.selectedMeasurements)
        {
          Dictionary<string, MeasureState> passFailStatus = OlmBaseFileProcessing.GetPassFailStatus(new List<IMeasurement>()
          {
            selectedMeasurement
          });
          string str = ((DockWindowInfo) selectedMeasurement.MeasurementWindowInfo).FullFileName.Value.ToString();
          int num = (int) selectedMeasurement.MeasurementWindowInfo.MeasurementId.Value;
          // Builds the UniqueID form used in the match table: the file name followed by the ID in
          // angle brackets, so a.iolm with ID 3 gives a.iolm<3>. Measurements without such a match
          // row are skipped.
          string name = string.Format("{0}<{1}>", (object) str, (object) num);
          if (table.Select("UniqueID='" + Utilities.ReplaceEscapeChars(name) + "'").Length != 0)
          {
            foreach (KeyValuePair<string, MeasureState> keyValuePair in passFailStatus)
            {
              DataRow dr = dt.NewRow();
              ExcelReports.FillThresholdsStatusTags(fieldMapping, keyValuePair, dr);
              ExcelReports.FillMatchId(dt, selectedMeasurement, dr);
              ExcelReports.FillUniqueId(dt, selectedMeasurement, dr);
              dt.Rows.Add(dr);
            }
          }
        }
      }
      else
      {
        // The combined status covers all selected measurements, and each of its rows carries the
        // IDs of the first measurement.
        foreach (KeyValuePair<string, MeasureState> measurementsValuesPair in OlmBaseFileProcessing.GetPassFailStatus(this.selectedMeasurements))
        {
          DataRow dr = dt.NewRow();
          ExcelReports.FillThresholdsStatusTags(fieldMapping, measurementsValuesPair, dr);
          ExcelReports.FillMatchId(dt, this.selectedMeasurements[0], dr);
          ExcelReports.FillUniqueId(dt, this.selectedMeasurements[0], dr);
          dt.Rows.Add(dr);
        }
      }
    }

    /// <summary>
    /// Sets only the standard name and status image columns; other mapped columns are left unset.
    /// </summary>
    private static void FillThresholdsStatusTags(
      Dictionary<string, string> fieldMapping,
      KeyValuePair<string, MeasureState> item,
      DataRow dr)
    {
      foreach (KeyValuePair<string, string> keyValuePair in fieldMapping)
      {
        if (keyValuePair.Key.Equals("ThresholdsStandardName"))
        {
          // An empty or CUSTOM standard key is shown with the custom thresholds label.
          if (item.Key == string.Empty || item.Key == "CUSTOM")
            dr[keyValuePair.Key] = (object) Resources.CustomPassFailThresholds;
          else
            dr[keyValuePair.Key] = (object) item.Key;
        }
        else if (keyValuePair.Key.Equals("ThresholdsStandardPassFailStatusImage"))
        {
          // The text form of the MeasureState selects the pass/fail image.
          string key = item.Value.ToString();
          dr[keyValuePair.Key] = (object) PassFailImages.GetPassFailImage16(key);
        }
      }
    }

    /// <summary>
    /// Adds one link definition row per measurement. A bidirectional measurement takes its values
    /// from its A-to-B direction.
    /// </summary>
    private void FillLinkDefinationTable(Dictionary<string, string> fieldMapping, DataTable dt)
    {
      foreach (IMeasurement selectedMeasurement in this.selectedMeasurements)
      {
        OlmMeasurement olmMeasurement = null;
        if (selectedMeasurement is OlmMeasurment)
        {
          olmMeasurement = selectedMeasurement.MeasurementReaderObject as OlmMeasurement;
        }
        else if (selectedMeasurement is OlmBdrMeasurement)
        {
          OlmBidirectionalMeasurement measurementReaderObject = selectedMeasurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
          olmMeasurement = measurementReaderObject.MeasurementAB;
        }

        string customElementName;
        string customElementCount;
        this.GetCustomElementNameAndCount(selectedMeasurement, out customElementName, out customElementCount);
        DataRow row = dt.NewRow();
        foreach (KeyValuePair<string, string> keyValuePair in fieldMapping)
        {
          try
          {
            // Only columns with no source path are computed here. This method leaves columns that
            // have a path unset.
            if (string.IsNullOrEmpty(keyValuePair.Value))
            {
              if (keyValuePair.Key == "CustomElementName")
                row[keyValuePair.Key] = (object) customElementName;
              else if (keyValuePair.Key == "FiberType")
              {
                // The fiber type comes from the first OTDR parameter set; with no parameter sets,
                // the cell stays empty.
                if (olmMeasurement.OtdrParameters != null && olmMeasurement.OtdrParameters.Count > 0)
                  row[keyValuePair.Key] = (object) olmMeasurement.OtdrParameters[0].FirstPhysicalFiberCharacteristics.FiberTypes;
              }
              else if (keyValuePair.Key == "NumberOfConnections")
                row[keyValuePair.Key] = (object) olmMeasurement.NumberOfConnectorsUsedForMaximumLinkLoss;
              else if (keyValuePair.Key == "NumberOfCustomElements")
                row[keyValuePair.Key] = (object) customElementCount;
              else if (keyValuePair.Key == "NumberOfSplices")
                row[keyValuePair.Key] = (object) olmMeasurement.NumberOfSplicesUsedForMaximumLinkLoss;
            }
          }
          catch
          {
          }
          // These calls sit inside the column loop, so they repeat for each column, and a row gets
          // IDs only when the mapping has at least one entry.
          ExcelReports.FillMatchId(dt, selectedMeasurement, row);
          ExcelReports.FillUniqueId(dt, selectedMeasurement, row);
        }
        dt.Rows.Add(row);
      }
    }

    /// <summary>
    /// Reports the last custom element in the collection whose NumberUsedForMaximumLinkLoss is
    /// positive. For elements with counts 0, 2 and 1, it returns the third element's name and "1".
    /// If no count is positive, both outputs stay empty.
    /// </summary>
    private void GetCustomElementNameAndCount(
      IMeasurement measurement,
      out string customElementName,
      out string customElementCount)
    {
      customElementName = string.Empty;
      customElementCount = string.Empty;
      CustomElementCollection customElementCollection = null;
      // Only the two OLM measurement kinds supply a collection. For any other kind it stays null,
      // and the foreach below throws a NullReferenceException to the caller.
      if (measurement is OlmMeasurment)
      {
        customElementCollection = (measurement.MeasurementReaderObject as OlmMeasurement).CustomElements;
      }
      else if (measurement is OlmBdrMeasurement)
      {
        OlmBidirectionalMeasurement measurementReaderObject = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
        customElementCollection = measurementReaderObject.CustomElements;
      }
      foreach (CustomElement customElement in customElementCollection)
      {
        if (customElement.NumberUsedForMaximumLinkLoss > 0)
        {
          customElementName = customElement.Name;
          customElementCount = customElement.NumberUsedForMaximumLinkLoss.ToString();
        }
      }
    }

    /// <summary>
    /// Adds MPO switch rows. A one-way measurement gets one row per optical switch, or a blank row
    /// when it has no switches or a switch is null. A bidirectional measurement always gets a
    /// single blank row, and other types add nothing.
    /// </summary>
    private void FillMpoSwitchTable(Dictionary<string, string> fieldMapping, DataTable dt)
    {
      foreach (IMeasurement selectedMeasurement in this.selectedMeasurements)
      {
        if (selectedMeasurement is OlmMeasurment)
        {
          OlmMeasurement measurementReaderObject = selectedMeasurement.MeasurementReaderObject as OlmMeasurement;
          if (measurementReaderObject.OpticalSwitches == null || measurementReaderObject.OpticalSwitches.Count == 0)
            ExcelReports.AddEmptyMpoSwitchData(fieldMapping, dt, selectedMeasurement);
          else
          {
            foreach (OpticalSwitch opticalSwitch in measurementReaderObject.OpticalSwitches)
            {
              if (opticalSwitch == null)
              {
                ExcelReports.AddEmptyMpoSwitchData(fieldMapping, dt, selectedMeasurement);
              }
              else
              {
                DataRow row = dt.NewRow();
                foreach (KeyValuePair<string, string> keyValuePair in fieldMapping)
                {
                  try
                  {
                    // Only columns without a source path are filled from the switch.
                    if (string.IsNullOrEmpty(keyValuePair.Value))
                    {
                      if (keyValuePair.Key == "Manufacturer")
                        row[keyValuePair.Key] = (object) opticalSwitch.Manufacturer;
                      else if (keyValuePair.Key == "ProductName")
                        row[keyValuePair.Key] = (object) opticalSwitch.ProductName;
                      else if (keyValuePair.Key == "ProductNumber")
                        row[keyValuePair.Key] = (object) opticalSwitch.Product;
                      else if (keyValuePair.Key == "SerialNumber")
                        row[keyValuePair.Key] = (object) opticalSwitch.SerialNumber;
                      else if (keyValuePair.Key == "MPOPortNumber")
                        row[keyValuePair.Key] = (object) opticalSwitch.PortNumber;
                    }
                  }
                  catch
                  {
                  }
                  ExcelReports.FillMatchId(dt, selectedMeasurement, row);
                  ExcelReports.FillUniqueId(dt, selectedMeasurement, row);
                }
                dt.Rows.Add(row);
              }
            }
          }
        }
        else if (selectedMeasurement is OlmBdrMeasurement)
          ExcelReports.AddEmptyMpoSwitchData(fieldMapping, dt, selectedMeasurement);
      }
    }

    /// <summary>
    /// Adds a placeholder row so a measurement without switch data still appears. MPOPortNumber is
    /// "0" and the other computed columns are empty strings.
    /// </summary>
    private static void AddEmptyMpoSwitchData(
      Dictionary<string, string> fieldMapping,
      DataTable dt,
      IMeasurement measurement)
    {
      DataRow dataRow = dt.NewRow();
      foreach (KeyValuePair<string, string> keyValuePair in fieldMapping)
      {
        try
        {
          if (string.IsNullOrEmpty(keyValuePair.Value))
          {
            if (keyValuePair.Key == "MPOPortNumber")
              dataRow[keyValuePair.Key] = (object) "0";
            else
              dataRow[keyValuePair.Key] = (object) string.Empty;
          }
        }
        catch
        {
        }
        ExcelReports.FillMatchId(dt, measurement, dataRow);
        ExcelReports.FillUniqueId(dt, measurement, dataRow);
      }
      dt.Rows.Add(dataRow);
    }

    /// <summary>
    /// Adds one row per used wavelength for each measurement, holding up to three visible splitters
    /// with their ratio, loss and pass/fail verdict. The reader object is taken as a one-way
    /// OlmMeasurement.
    /// </summary>
    private void FillFtTxTable(Dictionary<string, string> dictionary, DataTable dt)
    {
      foreach (IMeasurement selectedMeasurement in this.selectedMeasurements)
      {
        DataRow wavelengthRow;
        string uniqueId = this.GetUniqueId(selectedMeasurement);
        OlmMeasurement measurementReaderObject = selectedMeasurement.MeasurementReaderObject as OlmMeasurement;
        // Elements and their sub-elements are walked in reverse of their stored order. An element
        // with sub-elements contributes only its visible splitter sub-elements, never itself. This
        // order decides which splitter lands in columns 1, 2 and 3.
        List<LinkElement> reversedElements = ((IEnumerable<LinkElement>) measurementReaderObject.LinkElements).Reverse<LinkElement>().ToList<LinkElement>();
        List<BaseLinkElement> baseElements = new List<BaseLinkElement>();
        foreach (LinkElement linkElement in reversedElements)
        {
          if (linkElement.SubLinkElements.Count > 0)
          {
            foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements.Reverse())
            {
              if (!subLinkElement.Hidden && subLinkElement.Type == LinkElementType.Splitter)
                baseElements.Add(subLinkElement);
            }
          }
          else if (!linkElement.Hidden && linkElement.Type == LinkElementType.Splitter)
            baseElements.Add(linkElement);
        }
        for (int index = 0; index < measurementReaderObject.WavelengthsUsed.Count<double>(); ++index)
        {
          wavelengthRow = dt.NewRow();
          // The row is added before its cells are set. Because it is the same DataRow object, the
          // later assignments still reach the table.
          wavelengthRow["UniqueID"] = uniqueId;
          ExcelReports.FillMatchId(dt, selectedMeasurement, wavelengthRow);
          dt.Rows.Add(wavelengthRow);
          double wavelengths = measurementReaderObject.WavelengthsUsed[index];
          string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(wavelengths);
          // For CWT traces the wavelength is scaled by 10^9 and written with three decimals in the
          // current culture, replacing the formatter's text. For example, 1.5501E-06 becomes
          // 1550.100.
          if (measurementReaderObject.OtdrTraceType == OtdrTraceType.CWT)
            wavelength = (measurementReaderObject.WavelengthsUsed[index] * Math.Pow(10.0, 9.0)).ToString("F3");
          wavelengthRow["Wavelength"] = (object) wavelength;
          // Splitters beyond the third are still visited, but there are no columns to write them
          // to.
          for (int count = 1; count <= baseElements.Count; ++count)
          {
            BaseLinkElement baseLinkElement = baseElements[count - 1];
            // A validator is built for each splitter and wavelength from the measurement's
            // thresholds.
            ThresholdsValidator thresholdsValidator = new ThresholdsValidator(measurementReaderObject.Thresholds, wavelengths, measurementReaderObject, true);
            string splitterRatio = ElementOperations.GetSplitterRatio(baseLinkElement.SplitterRatio, baseLinkElement.TwoByNSplitter);
            string splitterLoss;
            object lossVerdict = null;
            foreach (OlmPhysicalEvent physicalEvent in baseLinkElement.PhysicalEvents)
            {
              // Events are matched to the row by comparing formatted wavelength text, so both
              // sides must format alike. When several events match, the last one's values remain;
              // when none match, the splitter's columns stay unset.
              if (OtdrFormatter.CurrentFormatter.FormatWavelength(physicalEvent.Wavelength) == wavelength)
              {
                // A NaN loss is shown as "---" and gets no new verdict.
                splitterLoss = !double.IsNaN(physicalEvent.PhysicalEvent.Loss) ? OtdrFormatter.CurrentFormatter.FormatLoss(physicalEvent.PhysicalEvent.Loss, physicalEvent.PhysicalEvent.Status) : "---";
                if (!double.IsNaN(physicalEvent.PhysicalEvent.Loss))
                {
                  if (baseLinkElement is LinkElement)
                    lossVerdict = OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLoss(baseLinkElement as LinkElement, physicalEvent.PhysicalEvent.Loss));
                  else if (baseLinkElement is SubLinkElement)
                  {
                    // A sub-element is validated against the link element returned for it, because
                    // the loss is validated against a LinkElement.
                    LinkElement activeLinkElement = ExcelReports.GetLinkElementFromSubElement(baseLinkElement as SubLinkElement);
                    lossVerdict = OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLoss(activeLinkElement, physicalEvent.PhysicalEvent.Loss));
                  }
                }
                // Each column is written only if the table defines it, so the table may lack any
                // of them.
                if (count == 1)
                {
                  if (dt.Columns.Contains("SplitterRatio1"))
                    wavelengthRow["SplitterRatio1"] = (object) splitterRatio;
                  if (dt.Columns.Contains("SplitterLoss1"))
                    wavelengthRow["SplitterLoss1"] = (object) splitterLoss;
                  if (dt.Columns.Contains("SplitterLoss1PassFailStatus"))
                    wavelengthRow["SplitterLoss1PassFailStatus"] = lossVerdict;
                }
                else if (count == 2)
                {
                  if (dt.Columns.Contains("SplitterRatio2"))
                    wavelengthRow["SplitterRatio2"] = (object) splitterRatio;
                  if (dt.Columns.Contains("SplitterLoss2"))
                    wavelengthRow["SplitterLoss2"] = (object) splitterLoss;
                  if (dt.Columns.Contains("SplitterLoss2PassFailStatus"))
                    wavelengthRow["SplitterLoss2PassFailStatus"] = lossVerdict;
                }
                else if (count == 3)
                {
                  if (dt.Columns.Contains("SplitterRatio3"))
                    wavelengthRow["SplitterRatio3"] = (object) splitterRatio;
                  if (dt.Columns.Contains("SplitterLoss3"))
                    wavelengthRow["SplitterLoss3"] = (object) splitterLoss;
                  if (dt.Columns.Contains("SplitterLoss3PassFailStatus"))
                    wavelengthRow["SplitterLoss3PassFailStatus"] = lossVerdict;
                }
              }
            }
          }
        }
      }
    }
  }
}
