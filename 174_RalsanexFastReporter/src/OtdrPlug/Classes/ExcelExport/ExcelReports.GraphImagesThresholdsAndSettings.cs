/*
 * Builds the content of the OTDR Excel export, writing into DataRow cells and DataTables: graph
 * images, macrobend tolerance rows, macrobend event rows, threshold rows and settings rows. Graphs
 * are drawn by an IOtdrReportGraph taken from the service repository, or by a new OtdrReportGraph
 * when none is registered. The image is read back only after drawing, and any failure becomes a
 * null image. The fill methods share class state: selectedMeasurements, entireEventTable,
 * otdrProperties and wavelengthOfSelectedFiles. FindWavelengthOfSelectedFiles has to run before
 * FillMacrobendTolerance, because that method keeps only wavelength pairs found in the collected
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr.Classes;
using Ralsanex.FastReporter.Otdr.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using SkiaSharp;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    /// <summary>
    /// Api to generate DataSet of measurements from .sor files.
    /// </summary>
    internal partial class ExcelReports
    {
        /// <summary>
        /// Updates the graph data row.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="measurements">The measurements.</param>
        /// <param name="dr">The dr.</param>
        /// <param name="sheetName">Name of the sheet.</param>
        private void UpdateGraphDataRow(string columnName, List<ContractLayer.IMeasurement> measurements, DataRow dr, string sheetName)
        {
            // Picks the zoom and graph options from the template column name; a column name not
            // listed here leaves the cell untouched. All cases draw both directions (AB_BA).
            switch (columnName)
            {
                case "GraphFromApplication":
                    dr[columnName] = GetOtdrGraphImage(measurements, Otdr.Interfaces.ZoomOptions.GraphFromApplication, ContractLayer.Enums.MeasurementDirection.AB_BA, sheetName);
                    break;
                case "GraphFull":
                    dr[columnName] = GetOtdrGraphImage(measurements, Otdr.Interfaces.ZoomOptions.Graph100Percent, ContractLayer.Enums.MeasurementDirection.AB_BA, sheetName);
                    break;
                case "GraphWithYSpacing":
                    // Draws the consolidated graph from the class-level selectedMeasurements, not
                    // from the measurements argument.
                    dr[columnName] = GetOtdrGraphImage(selectedMeasurements, Otdr.Interfaces.ZoomOptions.Graph100Percent, ContractLayer.Enums.MeasurementDirection.AB_BA, sheetName, showConsolidatedGraph: true);
                    break;
                case "GraphWithYSpacingForOTDRX":
                    // The image is drawn only when every measurement is AXS, otherwise the cell
                    // stays unset. All returns true for an empty list, so an empty list also
                    // reaches the draw call.
                    if (measurements.All(measurement => measurement is Otdr.AXS.AxsMeasurement))
                    {
                        dr[columnName] = GetOtdrGraphImage(measurements, Otdr.Interfaces.ZoomOptions.Graph100Percent, ContractLayer.Enums.MeasurementDirection.AB_BA, sheetName, showConsolidatedGraph: true, trcxYSpacing: true);
                    }
                    break;
                case "GraphSelectedEventFromFile":
                    // The reverse of the AXS test: the graph is drawn unless every measurement is
                    // AXS. TrueForAll is true for an empty list, so an empty list draws nothing
                    // here.
                    if (measurements.TrueForAll(measurement => measurement is Otdr.AXS.AxsMeasurement) == false)
                    {
                        dr[columnName] = GetOtdrGraphImage(measurements, Otdr.Interfaces.ZoomOptions.GraphSelectedEventFromFile, ContractLayer.Enums.MeasurementDirection.AB_BA, sheetName);
                    }
                    break;
                case "GraphZoomFromFile":
                    if (measurements.TrueForAll(measurement => measurement is Otdr.AXS.AxsMeasurement) == false)
                    {
                        dr[columnName] = GetOtdrGraphImage(measurements, Otdr.Interfaces.ZoomOptions.GraphManualZoomFromFile, ContractLayer.Enums.MeasurementDirection.AB_BA, sheetName);
                    }
                    break;
            }
        }

        private SKImage GetOtdrGraphImage(List<Ralsanex.FastReporter.ContractLayer.IMeasurement> measurements, ZoomOptions zoomOption, MeasurementDirection direction, string sheetName, bool showConsolidatedGraph = false, bool trcxYSpacing = false)
        {
            // A graph service registered in the repository takes priority, and the concrete
            // OtdrReportGraph is only the fallback.
            IOtdrReportGraph otdrGraph = ServiceRepository.FastReporterHaService.GetService<IOtdrReportGraph>();
            if (otdrGraph == null)
            {
                otdrGraph = new OtdrReportGraph();
            }

            // Every drawing or image error is swallowed and returned as null, so the caller's cell
            // gets a null instead of the export stopping.
            try
            {
                switch (direction)
                {
                    case MeasurementDirection.AB_BA:
                        // The per-measurement flag is true when the sheet name appears in
                        // DisplayGraphPerMeasurement. Markers are shown for the combined AB_BA
                        // graph.
                        otdrGraph.DrawTrace(measurements, false, zoomOption, entireEventTable, displayMarkersForReport: true, ServiceRepository.ReportConfigurations.DisplayGraphPerMeasurement.Contains(sheetName), showConsolidatedGraph, trcxYSpacing);
                        break;
                    case MeasurementDirection.AB:
                        EventTable entireEventTable2;

                        ////This condition is applied so that we check for only the first measurement Eventtable for backscatter custom template
                        if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.Backscatter))
                        {
                            // Under the Backscatter template the event table is rebuilt from the
                            // first measurement only. An empty list makes measurements[0] throw,
                            // and the catch below turns that into null.
                            entireEventTable2 = new EventTable(new() { measurements[0] }, true);
                            otdrGraph.DrawTrace(measurements, false, zoomOption, entireEventTable2, displayMarkersForReport: false, ServiceRepository.ReportConfigurations.DisplayGraphPerMeasurement.Contains(sheetName));
                        }
                        else
                        {
                            // Outside the Backscatter template the single direction is drawn from
                            // the shared entireEventTable, with the requested direction passed on.
                            otdrGraph.DrawBdrSingleDirectionalTrace(measurements, false, zoomOption, entireEventTable, direction);
                        }

                        break;
                    case MeasurementDirection.BA:
                        EventTable entireEventTable3;

                        ////This condition is applied so that we check for only the first measurement Eventtable for backscatter custom template
                        if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.Backscatter))
                        {
                            // Same Backscatter handling as the AB branch: an event table from the
                            // first measurement, with markers turned off.
                            entireEventTable3 = new EventTable(new() { measurements[0] }, true);
                            otdrGraph.DrawTrace(measurements, false, zoomOption, entireEventTable3, displayMarkersForReport: false, ServiceRepository.ReportConfigurations.DisplayGraphPerMeasurement.Contains(sheetName));
                        }
                        else
                        {
                            otdrGraph.DrawBdrSingleDirectionalTrace(measurements, false, zoomOption, entireEventTable, direction);
                        }

                        break;
                    default:
                        // Any direction not listed returns null before anything is drawn.
                        return null;
                }

                // Valid only after one of the Draw calls above has filled the chart.
                return otdrGraph.GetChartImage();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Tuple items are the measurements, the single pulse trace, the zoom and the direction.
        /// They are repacked with the sheet name as a fifth item, and any exception from the
        /// drawing is caught here and returned as null.
        /// </summary>
        private SKImage GetOtdrGraphImageForSinglePulseTrace((List<IMeasurement>, SinglePulseTrace, ZoomOptions, MeasurementDirection) measurementsTuple, string sheetName, bool showYScaling = false)
        {
            IOtdrReportGraph otdrSingleDirectionGraph = ServiceRepository.FastReporterHaService.GetService<IOtdrReportGraph>();
            if (otdrSingleDirectionGraph == null)
            {
                otdrSingleDirectionGraph = new OtdrReportGraph();
            }

            try
            {
                return GetOtdrGraphImageByDirection((measurementsTuple.Item1, measurementsTuple.Item2, measurementsTuple.Item3, measurementsTuple.Item4, sheetName), showYScaling, otdrSingleDirectionGraph);
            }
            catch
            {
                return null;
            }
        }

        //// Draws the single pulse trace for the requested direction.
        private SKImage GetOtdrGraphImageByDirection((List<IMeasurement>, SinglePulseTrace, ZoomOptions, MeasurementDirection, string) measurementPropertiesTuple, bool showYScaling, IOtdrReportGraph otdrSingleDirectionGraph)
        {
            // Only AB_BA is drawn. Every other direction returns null, and the chart is never
            // rendered for it.
            switch (measurementPropertiesTuple.Item4)
            {
                case MeasurementDirection.AB_BA:
                    // Item2 is the single pulse trace to draw. Item5, the sheet name, decides the
                    // per-measurement flag, and the shared entireEventTable supplies the events.
                    otdrSingleDirectionGraph.DrawSinglePulseTrace((measurementPropertiesTuple.Item1, measurementPropertiesTuple.Item2, false, displayMarkersForReport: true, ServiceRepository.ReportConfigurations.DisplayGraphPerMeasurement.Contains(measurementPropertiesTuple.Item5)), measurementPropertiesTuple.Item3, entireEventTable, showYScaling);
                    break;
                default:
                    return null;
            }

            return otdrSingleDirectionGraph.GetChartImage();
        }

        /// <summary>
        /// Adds the data to data table.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        private void FillMacrobendTolerance(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Keys are wavelength pairs joined by '-', for example "1310-1550". A key is kept only
            // if it splits into exactly two parts and both appear in wavelengthOfSelectedFiles.
            // With selected ["1310","1550"], "1310-1550" gives a row and "1310-1625" is skipped.
            foreach (string s in otdrProperties.MacrobendTolerances.Keys)
            {
                string[] parts = s.Split("-".ToCharArray());

                if (parts.Length == 2 && wavelengthOfSelectedFiles.Contains(parts[0]) && wavelengthOfSelectedFiles.Contains(parts[1]))
                {
                    DataRow workRow = dt.NewRow();
                    // Only the WavelengthPair and Tolerance mapping keys are written; any other
                    // mapped column stays DBNull.
                    foreach (KeyValuePair<string, string> keyVal in fieldMapping)
                    {
                        if (keyVal.Key == "WavelengthPair")
                        {
                            workRow[keyVal.Key] = s;
                        }
                        else if (keyVal.Key == "Tolerance")
                        {
                            double tolerance = otdrProperties.MacrobendTolerances[s];
                            // Formatted with the loss precision; with LossPrecisionValue 3, a
                            // tolerance of 0.5 becomes "0.500".
                            workRow[keyVal.Key] = tolerance.ToString("F" + otdrProperties.LossPrecisionValue);
                        }
                    }

                    dt.Rows.Add(workRow);
                }
            }
        }

        ////Gets the selected OTDR files which belongs to different wavelength.
        private void FindWavelengthOfSelectedFiles()
        {
            // Collects each distinct wavelength, as text, from OTDR and bidirectional
            // measurements; AXS and other measurement types are ignored. The list is not cleared
            // first, so a repeated call only adds wavelengths not yet present.
            foreach (var measurement in selectedMeasurements)
            {
                if (measurement is OtdrMeasurement || measurement is BidirectionalMeasurement)
                {
                    string wavelength = Convert.ToString((measurement as IExtendedMeasurement).MeasurementWavelength);
                    if (!wavelengthOfSelectedFiles.Contains(wavelength))
                    {
                        wavelengthOfSelectedFiles.Add(wavelength);
                    }
                }
            }

            // Sorts as strings, not numbers: "1310" comes before "1550", but "850" would sort
            // after "1625".
            wavelengthOfSelectedFiles.Sort();
        }

        /// <summary>
        /// Adds the macrobend data to data table.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        private void FillMacrobend(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Writes one output row per row of the shared macrobend table, including rows with no
            // mapped columns.
            foreach (DataRow dr in entireEventTable.MacroBendTable.Rows)
            {
                DataRow workRow = dt.NewRow();

                // Only mapping entries whose source column exists in the macrobend table are
                // copied; the other template columns stay DBNull.
                foreach (KeyValuePair<string, string> keyVal in fieldMapping.Where(keyVal => entireEventTable.MacroBendTable.Columns.Contains(keyVal.Value)))
                {
                    ////Prepare a Summary Row
                    if (keyVal.Key.Contains("PassFailStatus"))
                    {
                        // Turns the stored verdict value into its Verdict member name.
                        // Enum.GetName returns null when the value matches no defined member.
                        string verdict = Enum.GetName(typeof(Verdict), dr[keyVal.Value]);
                        workRow[keyVal.Key] = verdict;
                    }
                    else
                    {
                        switch (keyVal.Key)
                        {
                            case "EventLoss1":
                            case "EventLoss2":
                                {
                                    // A failed parse leaves 0, so an empty or non-numeric loss
                                    // becomes "0.00" at precision 2. A value of 0.456 at precision
                                    // 2 becomes "0.46".
                                    _ = double.TryParse(dr[keyVal.Value].ToString(), out double tLoss1);
                                    workRow[keyVal.Key] = tLoss1.ToString("F" + otdrProperties.LossPrecisionValue);

                                    break;
                                }

                            case "Wavelength1":
                            case "Wavelength2":
                                {
                                    _ = double.TryParse(dr[keyVal.Value].ToString(), out double tLength);
                                    // Stored as a rounded double, not text. Math.Round rounds
                                    // midpoints to even, so 1550.5 gives 1550 and 1551.5 gives
                                    // 1552.
                                    workRow[keyVal.Key] = Math.Round(tLength);

                                    break;
                                }

                            case "Position":
                                {
                                    _ = double.TryParse(dr[keyVal.Value].ToString(), out double tPos);
                                    // Uses the distance precision rather than the loss precision;
                                    // with precision 4, "12.3" becomes "12.3000".
                                    workRow[keyVal.Key] = tPos.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue);
                                    break;
                                }

                            default:
                                // Any other mapped column is copied across unchanged.
                                workRow[keyVal.Key] = dr[keyVal.Value];
                                break;
                        }
                    }
                }

                dt.Rows.Add(workRow);
            }
        }

        //// Filling the thresholds
        private void FillThresholds(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Holds every wavelength seen so far across all measurements, so the loop below grows
            // as more wavelengths are met.
            HashSet<string> waveLengths = new HashSet<string>();

            foreach (var measurement in selectedMeasurements)
            {
                if (measurement is OtdrMeasurement || measurement is BidirectionalMeasurement)
                {
                    // The UniqueID is the key for finding this measurement's row when thresholds
                    // are shown per measurement.
                    string uniqueID = GetUniqueId(measurement);
                    var customThresholdsByFile = otdrProperties.ThresholdsList;
                    string wavelength = Convert.ToString((measurement as IExtendedMeasurement).MeasurementWavelength);
                    // double.Parse throws if the wavelength text cannot be parsed. The parsed
                    // value is the key into the custom ThresholdsList.
                    double wavelengthDouble = double.Parse(wavelength);
                    ThresholdItemCollection abThresholdsByFiberSection = null, baThresholdsByFiberSection = null;
                    ThresholdItemCollection thresholdItemCollection = measurement.MeasurementThresholds;

                    // Get measurement-specific thresholds
                    if (measurement is BidirectionalMeasurement)
                    {
                        // For a bidirectional measurement, the AB and BA thresholds come from the
                        // matching directional measurements in the same test file. If a direction
                        // is missing, OtdrThresholdOperations supplies that direction's
                        // thresholds.
                        var abMeasurement = (OtdrMeasurement)measurement.TestFile.Measurements.Find(measure => measure.Direction == MeasurementDirection.AB);
                        abThresholdsByFiberSection = abMeasurement?.MeasurementThresholds ?? OtdrThresholdOperations.GetMeasurementThresholdAb(measurement);

                        var baMeasurement = (OtdrMeasurement)measurement.TestFile.Measurements.Find(measure => measure.Direction == MeasurementDirection.BA);
                        baThresholdsByFiberSection = baMeasurement?.MeasurementThresholds ?? OtdrThresholdOperations.GetMeasurementThresholdBa(measurement);
                    }

                    // A measurement with no threshold collection adds no rows at all.
                    if (thresholdItemCollection != null)
                    {
                        foreach (var thresholdItem in thresholdItemCollection)
                        {
                            waveLengths.Add(wavelength); // Track unique wavelengths

                            // The body does not read waveLength. It repeats the same lookup and
                            // fill once for each wavelength collected so far, and the lookup makes
                            // a repeat find the row it already used.
                            foreach (var waveLength in waveLengths)
                            {
                                DataRow[] dataRows = null;

                                // Find or create a row for the current measurement and wavelength
                                if (ServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.PerMeasurement)
                                {
                                    // The UniqueID is passed through Utilities.ReplaceEscapeChars
                                    // before it is put between quotes in the DataTable.Select
                                    // filter.
                                    dataRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueID) + "'");
                                }
                                else if (thresholdItem.WaveLength.HasValue)
                                {
                                    // Matches on the text of the nullable wavelength; grouped rows
                                    // are found again because the Wavelength cell is later filled
                                    // with this same text.
                                    dataRows = dt.Select("Wavelength='" + thresholdItem.WaveLength.ToString() + "'");
                                }

                                DataRow dataRow;
                                // Reuses the first matching row. Otherwise a new row is added at
                                // once, so that a later Select in this loop can find it.
                                if (dataRows != null && dataRows.Length != 0)
                                {
                                    dataRow = dataRows[0];
                                }
                                else
                                {
                                    dataRow = dt.NewRow();
                                    dt.Rows.Add(dataRow);
                                }

                                //Checking whether Threshold in Measurement row/Threshold section in Report Config row
                                if (ServiceRepository.ReportConfigurations.DisplayThresholds == DisplayThresholdType.PerMeasurement)
                                {
                                    // UseCalculationThresholdsFromFile decides the source: the
                                    // measurement's own thresholds, or the custom thresholds
                                    // configured for this wavelength. When neither applies, the
                                    // row that was added stays empty.
                                    if (otdrProperties.UseCalculationThresholdsFromFile)
                                    {
                                        // Use thresholds from measurement
                                        GetThresholdsValue(fieldMapping, dataRow, wavelength, thresholdItemCollection, abThresholdsByFiberSection, baThresholdsByFiberSection);
                                        // The threshold values are written first, then the match
                                        // id, UniqueID and direction for this measurement's row.
                                        FillMatchId(dt, measurement, dataRow);
                                        dataRow["UniqueID"] = uniqueID; // Assign Uniqueid
                                        FillDirection(dt, measurement, dataRow);
                                    }
                                    else if (customThresholdsByFile.ContainsKey(wavelengthDouble))
                                    {
                                        var customThreshold = customThresholdsByFile[wavelengthDouble];
                                        if (customThreshold != null)
                                        {
                                            GetThresholdsValue(fieldMapping, dataRow, wavelength, customThreshold, abThresholdsByFiberSection, baThresholdsByFiberSection);
                                            FillMatchId(dt, measurement, dataRow);
                                            dataRow["UniqueID"] = uniqueID; // Assign Uniqueid
                                            FillDirection(dt, measurement, dataRow);
                                        }
                                    }
                                }
                                else
                                {
                                    // In wavelength-grouped mode, values taken from the file are
                                    // merged into the shared row, so several measurements at one
                                    // wavelength can add their distinct values.
                                    if (otdrProperties.UseCalculationThresholdsFromFile)
                                    {
                                        // Use thresholds from measurement
                                        GetThresholdsValueForMeasurementThresholds(fieldMapping, dataRow, thresholdItem.WaveLength.ToString(), thresholdItemCollection, abThresholdsByFiberSection, baThresholdsByFiberSection);
                                    }
                                    else if (customThresholdsByFile.ContainsKey(wavelengthDouble))
                                    {
                                        var customThreshold = customThresholdsByFile[wavelengthDouble];
                                        if (customThreshold != null)
                                        {
                                            // Custom thresholds overwrite the grouped row's values
                                            // rather than merging them, and no UniqueID or match
                                            // id is written here.
                                            GetThresholdsValue(fieldMapping, dataRow, wavelength, customThreshold, abThresholdsByFiberSection, baThresholdsByFiberSection);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        //// Assigning the threshold values into the report template thresholds fields.
        private static void GetThresholdsValue(Dictionary<string, string> fieldMapping, DataRow dr, string wavelength, ThresholdItemCollection thr, ThresholdItemCollection thrAtob, ThresholdItemCollection thrBToA)
        {
            // Each template key is checked against every suffix independently. "LossFail" matches
            // only the Fail branch, because "LossFailAtoB" ends with "AtoB". Values are
            // overwritten, not merged, and "---" marks a threshold that is missing or not applied.
            foreach (KeyValuePair<string, string> keyVal in fieldMapping)
            {
                if (keyVal.Key.EndsWith("Fail", StringComparison.Ordinal))
                {
                    if (thr[keyVal.Value] != null && Convert.ToBoolean(thr[keyVal.Value].IsApply.Value))
                    {
                        dr[keyVal.Key] = thr[keyVal.Value].FailValue.DisplayValue;
                    }
                    else
                    {
                        dr[keyVal.Key] = "---";
                    }
                }

                // Directional columns are written only when that direction's collection exists,
                // which is only for bidirectional measurements; otherwise they keep their earlier
                // value.
                if (keyVal.Key.EndsWith("FailAtoB", StringComparison.Ordinal) && thrAtob != null)
                {
                    if (Convert.ToBoolean(thrAtob[keyVal.Value].IsApply.Value))
                    {
                        dr[keyVal.Key] = thrAtob[keyVal.Value].FailValue.DisplayValue;
                    }
                    else
                    {
                        dr[keyVal.Key] = "---";
                    }
                }

                if (keyVal.Key.EndsWith("FailBtoA", StringComparison.Ordinal) && thrBToA != null)
                {
                    if (Convert.ToBoolean(thrBToA[keyVal.Value].IsApply.Value))
                    {
                        dr[keyVal.Key] = thrBToA[keyVal.Value].FailValue.DisplayValue;
                    }
                    else
                    {
                        dr[keyVal.Key] = "---";
                    }
                }

                if (keyVal.Key.EndsWith("Warning", StringComparison.Ordinal))
                {
                    if (thr[keyVal.Value] != null && Convert.ToBoolean(thr[keyVal.Value].IsApply.Value))
                    {
                        dr[keyVal.Key] = thr[keyVal.Value].WarningValue.DisplayValue;
                    }
                    else
                    {
                        dr[keyVal.Key] = "---";
                    }
                }

                if (keyVal.Key.EndsWith("WarningAtoB", StringComparison.Ordinal) && thrAtob != null)
                {
                    if (Convert.ToBoolean(thrAtob[keyVal.Value].IsApply.Value))
                    {
                        dr[keyVal.Key] = thrAtob[keyVal.Value].WarningValue.DisplayValue;
                    }
                    else
                    {
                        dr[keyVal.Key] = "---";
                    }
                }

                if (keyVal.Key.EndsWith("WarningBtoA", StringComparison.Ordinal) && thrBToA != null)
                {
                    if (Convert.ToBoolean(thrBToA[keyVal.Value].IsApply.Value))
                    {
                        dr[keyVal.Key] = thrBToA[keyVal.Value].WarningValue.DisplayValue;
                    }
                    else
                    {
                        dr[keyVal.Key] = "---";
                    }
                }

                if (keyVal.Key.EndsWith("Apply", StringComparison.Ordinal))
                {
                    // Writes the raw IsApply value, not a display string.
                    dr[keyVal.Key] = thr[keyVal.Value].IsApply.Value;
                }

                if (keyVal.Key.EndsWith("ApplyAtoB", StringComparison.Ordinal) && thrAtob != null)
                {
                    dr[keyVal.Key] = thrAtob[keyVal.Value].IsApply.Value;
                }

                if (keyVal.Key.EndsWith("ApplyBtoA", StringComparison.Ordinal) && thrBToA != null)
                {
                    dr[keyVal.Key] = thrBToA[keyVal.Value].IsApply.Value;
                }

                if (keyVal.Key == "Wavelength")
                {
                    // Receives the measurement's wavelength text, which the grouped lookup above
                    // does not use as its key.
                    dr[keyVal.Key] = wavelength;
                }

            }
        }

        //// Assigning the threshold values into the report template thresholds fields.
        private static void GetThresholdsValueForMeasurementThresholds(Dictionary<string, string> fieldMapping, DataRow dr, string wavelength, ThresholdItemCollection thr, ThresholdItemCollection thrAToB, ThresholdItemCollection thrBToA)
        {
            // Works like GetThresholdsValue, but applied values are merged into the row through
            // AssignOrUpdateThresholdsValues. If a row holds "0.30" and another measurement brings
            // "0.50", the cell becomes "0.30; 0.50".
            foreach (KeyValuePair<string, string> keyVal in fieldMapping)
            {
                if (keyVal.Key == "Wavelength")
                {
                    dr[keyVal.Key] = wavelength;
                }

                // "---" for a non-applied threshold overwrites whatever was merged before. Because
                // "---" is not DBNull, a later applied "0.50" makes the cell "---; 0.50".
                if (keyVal.Key.EndsWith("Fail", StringComparison.Ordinal))
                {
                    if (Convert.ToBoolean(thr[keyVal.Value].IsApply.Value))
                    {
                        string failValue = thr[keyVal.Value].FailValue.DisplayValue;
                        AssignOrUpdateThresholdsValues(dr, failValue, keyVal, true);
                    }
                    else
                    {
                        dr[keyVal.Key] = "---";
                    }
                }

                if (keyVal.Key.EndsWith("FailAtoB", StringComparison.Ordinal) && thrAToB != null)
                {
                    if (Convert.ToBoolean(thrAToB[keyVal.Value].IsApply.Value))
                    {
                        string failAtoBValue = thrAToB[keyVal.Value].FailValue.DisplayValue;
                        AssignOrUpdateThresholdsValues(dr, failAtoBValue, keyVal, true);
                    }
                    else
                    {
                        dr[keyVal.Key] = "---";
                    }
                }

                if (keyVal.Key.EndsWith("FailBtoA", StringComparison.Ordinal) && thrBToA != null)
                {
                    if (Convert.ToBoolean(thrBToA[keyVal.Value].IsApply.Value))
                    {
                        string failBtoAValue = thrBToA[keyVal.Value].FailValue.DisplayValue;
                        AssignOrUpdateThresholdsValues(dr, failBtoAValue, keyVal, true);
                    }
                    else
                    {
                        dr[keyVal.Key] = "---";
                    }
                }

                if (keyVal.Key.EndsWith("Warning", StringComparison.Ordinal))
                {
                    if (Convert.ToBoolean(thr[keyVal.Value].IsApply.Value))
                    {
                        string warningValue = thr[keyVal.Value].WarningValue.DisplayValue;
                        AssignOrUpdateThresholdsValues(dr, warningValue, keyVal, true);
                    }
                    else
                    {
                        dr[keyVal.Key] = "---";
                    }
                }

                if (keyVal.Key.EndsWith("WarningAtoB", StringComparison.Ordinal) && thrAToB != null)
                {
                    if (Convert.ToBoolean(thrAToB[keyVal.Value].IsApply.Value))
                    {
                        string warningAToBValue = thrAToB[keyVal.Value].WarningValue.DisplayValue;
                        AssignOrUpdateThresholdsValues(dr, warningAToBValue, keyVal, true);
                    }
                    else
                    {
                        dr[keyVal.Key] = "---";
                    }
                }

                if (keyVal.Key.EndsWith("WarningBtoA", StringComparison.Ordinal) && thrBToA != null)
                {
                    if (Convert.ToBoolean(thrBToA[keyVal.Value].IsApply.Value))
                    {
                        string warningBToAValue = thrBToA[keyVal.Value].WarningValue.DisplayValue;
                        AssignOrUpdateThresholdsValues(dr, warningBToAValue, keyVal, true);

                    }
                    else
                    {
                        dr[keyVal.Key] = "---";
                    }
                }

                if (keyVal.Key.EndsWith("Apply", StringComparison.Ordinal))
                {
                    dr[keyVal.Key] = thr[keyVal.Value].IsApply.Value;
                }

                if (keyVal.Key.EndsWith("ApplyAtoB", StringComparison.Ordinal) && thrAToB != null)
                {
                    dr[keyVal.Key] = thrAToB[keyVal.Value].IsApply.Value;
                }

                if (keyVal.Key.EndsWith("ApplyBtoA", StringComparison.Ordinal) && thrBToA != null)
                {
                    dr[keyVal.Key] = thrBToA[keyVal.Value].IsApply.Value;
                }

            }
        }

        /// <summary>
        /// With isUpdate false, or an empty (DBNull) cell, the value is simply written. Otherwise
        /// it is appended after "; " unless the current text already contains it. That check is by
        /// substring, so "0.3" is not appended to a cell holding "0.30".
        /// </summary>
        private static void AssignOrUpdateThresholdsValues(DataRow dr, string keyValue, KeyValuePair<string, string> keyVal, bool isUpdate)
        {
            string workingValue;
            workingValue = Convert.ToString(dr[keyVal.Key]);
            if (!isUpdate || dr[keyVal.Key] == DBNull.Value)
            {
                dr[keyVal.Key] = keyValue;
            }
            else
            {
                if (!workingValue.Contains(keyValue))
                {
                    dr[keyVal.Key] = workingValue + "; " + keyValue;
                }
            }
        }

        //// Used to get the UniqueID
        private static string GetUniqueId(IMeasurement measurement)
        {
            // Combines the file name and the measurement id, for example "trace.sor<3>"; threshold
            // and settings rows are matched by this text.
            return string.Format("{0}<{1}>", measurement.TestFile.FileName, measurement.MeasurementWindowInfo.MeasurementId.Value);
        }

        /// <summary>
        /// Adds the data to data table.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        private void FillSettings(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // An empty mapping adds no rows at all.
            if (fieldMapping.Count <= 0)
            {
                return;
            }

            ////Fetch the details and fill the Workbook
            foreach (ContractLayer.IMeasurement measurement in selectedMeasurements)
            {
                // One settings row per OTDR, bidirectional or AXS measurement. AXS rows get only
                // the pulse unit, and the others also get the span start and end flags.
                if (measurement is OtdrMeasurement || measurement is BidirectionalMeasurement || measurement is Ralsanex.FastReporter.Otdr.AXS.AxsMeasurement)
                {
                    DataRow workRow = dt.NewRow();

                    if (measurement is Ralsanex.FastReporter.Otdr.AXS.AxsMeasurement)
                    {
                        GetPulseUnitFromOtdrSettings(measurement, fieldMapping, workRow, isAxsMeasurement: true);
                    }
                    else
                    {
                        var (measurementSpanStart, measurementSpanEnd) = IsSpanStartSpanEnd(measurement);
                        FillSpanStartEndUnit(measurement, fieldMapping, workRow, measurementSpanStart, measurementSpanEnd);
                    }

                    // The UniqueID and match id are filled before the row is added to the table.
                    FillUniqueId(dt, measurement, workRow);
                    FillMatchId(dt, measurement, workRow);
                    dt.Rows.Add(workRow);
                }
            }
        }

        /// Checks for SpanStart and SpanEnd
        private (bool measurementSpanStart, bool measurementSpanEnd) IsSpanStartSpanEnd(IMeasurement measurement)
        {
            bool measurementSpanStart, measurementSpanEnd;
            // Span flags come from each measurement when thresholds are taken from the file, and
            // from the global options otherwise. The caller passes only OTDR or bidirectional
            // measurements here, so the as-cast is not null.
            if (otdrProperties.UseCalculationThresholdsFromFile)
            {
                if (measurement is BidirectionalMeasurement bidirectionalMeasurement)
                {
                    measurementSpanStart = bidirectionalMeasurement.MeasurementSpanStart;
                    measurementSpanEnd = bidirectionalMeasurement.MeasurementSpanEnd;
                }
                else
                {
                    measurementSpanStart = (measurement as OtdrMeasurement).MeasurementSpanStart;
                    measurementSpanEnd = (measurement as OtdrMeasurement).MeasurementSpanEnd;
                }
            }
            else
            {
                measurementSpanStart = otdrProperties.IncludeSpanStartValues;
                measurementSpanEnd = otdrProperties.IncludeSpanEndValues;
            }

            return (measurementSpanStart, measurementSpanEnd);
        }

        /// Checks for SpanStart and SpanEnd values
        private void FillSpanStartEndUnit(IMeasurement measurement, Dictionary<string, string> fieldMapping, DataRow dr, bool measurementSpanStart, bool measurementSpanEnd)
        {
            // The pulse unit is written first; the loop below rewrites only the two span columns.
            GetPulseUnitFromOtdrSettings(measurement, fieldMapping, dr);

            foreach (var fieldsMapping in fieldMapping)
            {
                // Every mapped key is written back: the span keys get the flags, and any other key
                // gets its own current value, so it is left as it was. Each mapping key must exist
                // as a column in the row's table, because the DataRow indexer throws for an
                // unknown column.
                dr[fieldsMapping.Key] = fieldsMapping.Key switch
                {
                    "IncludeSpanStart" => measurementSpanStart,
                    "IncludeSpanEnd" => measurementSpanEnd,
                    _ => dr[fieldsMapping.Key],
                };
            }
        }

        /// Gets the PulseUnit from Options.
        private void GetPulseUnitFromOtdrSettings(IMeasurement measurement, Dictionary<string, string> fieldMapping, DataRow dr, bool isAxsMeasurement = false)
        {
            // Dictionary keys are unique, so this body runs at most once, and only when the
            // template maps PulseUnit.
            foreach (var keyVal in fieldMapping.Where(keyVal => keyVal.Key == "PulseUnit"))
            {
                if (isAxsMeasurement)
                {
                    // The AXS reader object is read as an OlmMeasurement; the unit comes from its
                    // first single pulse trace.
                    var trace = measurement.MeasurementReaderObject as Ralsanex.Olm.OlmMeasurement;
                    dr[keyVal.Key] = GetPulseUnitForAxsMeasurement(trace);
                }
                else
                {
                    // The direct cast requires the reader object to be a Measure and throws
                    // otherwise.
                    var trace = (Measure)measurement.MeasurementReaderObject;
                    dr[keyVal.Key] = GetPulseUnitForOtdrMeasurement(trace);
                }
            }
        }

        /// Gets the pulse unit from Otdr Measurement.
        private string GetPulseUnitForOtdrMeasurement(Measure trace)
        {
            // NaN stays when the trace is neither single pulse nor bidirectional. NaN/1000 >= 1 is
            // false, so such traces report "ns".
            double pulseValue = double.NaN;
            string pulseUnit = string.Empty;

            if (trace is SinglePulseTrace singlePulseTrace)
            {
                // Pulse is scaled by 10^9 and then compared with 1000: a pulse of 1e-6 gives 1000
                // and "µs", and 5e-7 gives 500 and "ns".
                pulseValue = singlePulseTrace.Pulse * Math.Pow(10, 9);
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                // A bidirectional trace takes its pulse from the AB trace only.
                pulseValue = ((SinglePulseTrace)bidirectionalTrace.TraceAB).Pulse * Math.Pow(10, 9);
            }

            // PulseBaseLine 0 chooses a time unit from the pulse size, 1 gives "m", and any other
            // value leaves an empty string.
            switch (this.otdrProperties.PulseBaseLine)
            {
                case 0:
                    pulseUnit = (pulseValue / 1000 >= 1) ? "µs" : "ns";
                    break;
                case 1:
                    pulseUnit = "m";
                    break;
                default:
                    break;
            }

            return pulseUnit;
        }

        /// Gets the pulse unit from Axs Measurement.
        private string GetPulseUnitForAxsMeasurement(Ralsanex.Olm.OlmMeasurement olmMeasurement)
        {
            string pulseUnit = string.Empty;
            // Only the first single pulse trace is checked, and an empty trace list makes the
            // index throw. Same threshold as OTDR: 1000 or more after scaling gives "µs".
            pulseUnit = (olmMeasurement.SinglePulseTraces[0].Pulse * Math.Pow(10, 9) / 1000 >= 1) ? "µs" : "ns";
            return pulseUnit;
        }

        /// Appends the content to column Value.
        /// <param name="value">Updated Value.</param>
        /// <param name="originalValue">Original Value.</param>
        private static string AppendContentToColumn(string value, object originalValue)
        {
            // Returns the text to store: an empty value gives an empty string, and a DBNull
            // original gives the value itself. Otherwise the value is appended after "; " unless
            // it is already contained, in which case the result is an empty string too, so an
            // empty result does not tell those two cases apart.
            string updatedString;
            bool isEmpty = string.IsNullOrEmpty(value);
            if (isEmpty)
            {
                updatedString = string.Empty;
            }
            else
            {
                if (originalValue == DBNull.Value)
                {
                    updatedString = value;
                }
                else
                {
                    string currentString = originalValue.ToString();
                    updatedString = !currentString.Contains(value) ? currentString + "; " + value : string.Empty;
                }
            }

            return updatedString;
        }
    }
}
