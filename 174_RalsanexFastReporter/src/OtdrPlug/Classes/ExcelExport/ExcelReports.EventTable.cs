/*
 * Builds the event and section rows of the Excel event table, and the pulse and tolerance table,
 * from the selected measurements. FillEventTable uses the report's custom template and the sheet
 * name to decide how measurements are grouped. For each group it either sets the shared
 * entireEventTable field and hands it to FillEventData, or, for bidirectional measurements,
 * appends rows itself through the per-row event and section writers. Section rows are mapped
 * column by column according to their direction, and a final pass numbers every row's EventID so
 * that events and sections interleave. Pulse values and units are derived by the same rule so that
 * their joined text can be matched against the configured event-matching tolerances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes.OtdrExtensions;
using Ralsanex.FastReporter.OtdrPlug.Graphs;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.Otdr.Algorithms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common.Helpers;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Interfaces;
using Ralsanex.Otdr.Enums;
using Ralsanex.Olm;
using Ralsanex.FastReporter.Otdr.Accessors;
using Ralsanex.Otdr.Plot;
using ScottPlot;
using Ralsanex.FastReporter.Common;
using Marker = ScottPlot.Plottables.Marker;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    /// <summary>
    /// Excel reports class to fill the Excel file with the data and the OTDR graph images
    /// also create report for gridview
    /// </summary>
    internal partial class ExcelReports
    {
        /// <summary>
        /// Get event table status
        /// </summary>
        private static void GetEventTableStatus(Verdict verdict, ref Verdict eventTableStatus)
        {
            // Folds one verdict into the running status, which is updated in place through ref so
            // that repeated calls build one result over many verdicts. NotTested on either side
            // wins, so once any input is NotTested the status stays NotTested, whatever the order
            // of calls.
            if (verdict == Verdict.NotTested || eventTableStatus == Verdict.NotTested)
            {
                eventTableStatus = Verdict.NotTested;
                return;
            }

            // Each case compares the new verdict with the running status; when no condition
            // matches, the case breaks to the tail below.
            switch (verdict)
            {
                case Verdict.Pass:
                    // Pass turns a Pass or Warning status into Pass, so Warning followed by Pass
                    // reports Pass. Against a Fail status it falls through to the tail and the
                    // status stays Fail.
                    if (eventTableStatus == Verdict.Pass || eventTableStatus == Verdict.Warning)
                    {
                        eventTableStatus = Verdict.Pass;
                        return;
                    }
                    break;
                case Verdict.Fail:
                    // Fail overrides Pass, Warning and Fail, so Pass, Warning, Fail given in that
                    // order ends as Fail.
                    if (eventTableStatus == Verdict.Fail || eventTableStatus == Verdict.Pass || eventTableStatus == Verdict.Warning)
                    {
                        eventTableStatus = Verdict.Fail;
                        return;
                    }
                    break;
                case Verdict.Warning:
                    // A Warning status stays Warning. Against Pass the status stays Pass, and
                    // against Fail it reaches the tail and stays Fail.
                    if (eventTableStatus == Verdict.Warning)
                    {
                        eventTableStatus = Verdict.Warning;
                        return;
                    }

                    if (eventTableStatus == Verdict.Pass)
                    {
                        eventTableStatus = Verdict.Pass;
                        return;
                    }
                    break;
                default:
                    // Any other verdict value leaves the status untouched.
                    return;
            }

            // Reached only after a break, when the running status matched none of the case's
            // conditions; a Fail status is kept and any other status is left as it was.
            if (eventTableStatus == Verdict.Fail)
            {
                eventTableStatus = Verdict.Fail;
            }
        }

        /// <summary>
        /// Fill Event Table with Tolerance data
        /// </summary>
        private void FillEventMatchingTolerances(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Appends one row per OTDR or bidirectional measurement in selectedMeasurements, in
            // that order; other measurement types add nothing.
            foreach (var measurementInfo in selectedMeasurements)
            {
                if (measurementInfo is OtdrMeasurement || measurementInfo is BidirectionalMeasurement)
                {
                    #region Pulse & Tolerance

                    // Value and unit are computed separately but by the same rule, so joining them
                    // gives the text that the tolerance keys are compared with. For example, a
                    // 1000 ns pulse on the time baseline becomes "1" and "µs", giving "1 µs".
                    var pulseValInNanosec = GetPulseValue(measurementInfo);
                    // Formatted with the invariant culture, so the decimal separator is a point
                    // regardless of regional settings; for example, 2.5 µs is written "2.5".
                    var pulseValRounded = pulseValInNanosec.ToString(CultureInfo.InvariantCulture);
                    var pulseUnit = GetPulseUnit(measurementInfo);
                    var pulseVal = pulseValRounded + " " + pulseUnit;

                    if (measurementInfo is OtdrMeasurement || measurementInfo is BidirectionalMeasurement)
                    {
                        // Build Excel Row
                        var dr = dt.NewRow();
                        // Only the Pulse, PulseUnit and Tolerance keys are filled here; other
                        // mapped columns are left unset, apart from the ID columns written just
                        // below.
                        foreach (var item in fieldMapping)
                        {
                            switch (item.Key)
                            {
                                case "Pulse": dr[item.Key] = pulseValRounded; break;
                                case "PulseUnit": dr[item.Key] = pulseUnit; break;
                                // GetTolerance returns NaN when no configured key matches, so the
                                // Tolerance cell then receives NaN rather than being left empty.
                                case "Tolerance": dr[item.Key] = GetTolerance(pulseVal); break;
                            }
                        }

                        //Fill Match ID
                        FillMatchId(dt, measurementInfo, dr);
                        FillUniqueId(dt, measurementInfo, dr);
                        // The row is added only after FillMatchId and FillUniqueId have written
                        // into it, so it enters the table with its IDs already set.
                        dt.Rows.Add(dr);
                    }

                    #endregion Pulse & Tolerance
                }
            }
        }

        /// <summary>
        /// Returns the tolerance for a specific pulse.
        /// </summary>
        /// <param name="pulse">The pulse for which we are looking for the tolerance.</param>
        /// <returns>The corresponding tolerance.</returns>
        private double GetTolerance(string pulse)
        {
            // Check parameters
            if (string.IsNullOrEmpty(pulse) || otdrProperties.EventMatchingTolerances == null)
            {
                // NaN stands for "no tolerance", both for empty pulse text and for an unset
                // tolerance dictionary.
                return double.NaN;
            }

            // Evaluate
            foreach (var key in otdrProperties.EventMatchingTolerances.Keys)
            {
                // Only the part of each key before the first '|' is compared with the trimmed
                // pulse text; a pulse of " 10 ns " matches a key beginning "10 ns|", and a key
                // without '|' is compared whole. The first match in the dictionary's enumeration
                // order wins, so keys that share a pulse prefix make the result depend on that
                // order.
                if (key.Split("|".ToCharArray())[0] != pulse.Trim())
                {
                    continue;
                }

                if (otdrProperties.EventMatchingTolerances.ContainsKey(key))
                {
                    return otdrProperties.EventMatchingTolerances[key];
                }
            }

            // No key's pulse part matched the given text.
            return double.NaN;
        }

        /// <summary>
        /// Gets the event pulse value.
        /// </summary>
        /// <param name="referenceTrace">The reference trace.</param>
        /// <returns>
        /// The length or the pulse value.
        /// </returns>
        private double GetPulseValue(IMeasurement referenceTrace)
        {
            // Stays empty when PulseBaseLine is neither Time nor Length; the value is then
            // returned in nanoseconds, rounded to a whole number.
            var unit = string.Empty;

            // For a bidirectional measurement only the A-to-B trace's pulse is used. The casts
            // throw InvalidCastException if the reader object is not of the expected trace type.
            var pulse = referenceTrace.MeasurementType == "BDR"
                ? ((SinglePulseTrace)((BidirectionalTrace)referenceTrace.MeasurementReaderObject).TraceAB).Pulse
                : ((SinglePulseTrace)referenceTrace.MeasurementReaderObject).Pulse;

            // Scales the stored pulse by 10^9, and the result is treated as nanoseconds in the
            // unit choice below; a stored 1E-07 becomes 100 and is labelled ns.
            pulse *= Math.Pow(10, 9);

            // PulseBaseLine is stored as a byte, hence the casts in the case labels.
            switch (otdrProperties.PulseBaseLine)
            {
                case (byte)PulseBaseLine.Time:
                    // Work with the time
                    if (pulse / 1000 >= 1)
                    {
                        unit = "µs";
                        pulse /= 1000;
                    }
                    else
                    {
                        unit = "ns";
                    }

                    break;
                // On the length baseline the unit is always metres, whatever the pulse size.
                case (byte)PulseBaseLine.Length:
                    unit = "m";
                    // The conversion receives the scaled nanosecond value, not the stored pulse.
                    pulse = OtdrBaseFileProcessing.ConvertPulseToDistance(pulse);
                    break;
            }

            // One decimal for µs and metres, whole numbers for ns; 2500 ns gives 2.5 µs and 275 ns
            // stays 275. Math.Round without a mode rounds midpoints to even, so 12.25 m becomes
            // 12.2.
            ushort precision = 0;
            if (unit == "µs" || unit == "m")
            {
                precision = 1;
            }

            return Math.Round(pulse, precision);
        }

        /// <summary>
        /// Gets the event pulse unit.
        /// </summary>
        /// <param name="referenceTrace">The reference trace.</param>
        /// <returns>
        /// The length or the pulse unit.
        /// </returns>
        private string GetPulseUnit(IMeasurement referenceTrace)
        {
            // Repeats GetPulseValue's source trace and 1000 ns threshold. The two must change
            // together, or the joined "value unit" text in FillEventMatchingTolerances pairs a
            // value with the wrong unit and no tolerance key matches.
            var pulse = referenceTrace.MeasurementType == "BDR"
                            ? ((SinglePulseTrace)((BidirectionalTrace)referenceTrace.MeasurementReaderObject).TraceAB).Pulse
                            : ((SinglePulseTrace)referenceTrace.MeasurementReaderObject).Pulse;

            pulse *= Math.Pow(10, 9);

            switch (otdrProperties.PulseBaseLine)
            {
                case (byte)PulseBaseLine.Time:
                    // Work with the time
                    return pulse / 1000 >= 1 ? "µs" : "ns";
                case (byte)PulseBaseLine.Length:
                    return "m";
            }

            // An unknown baseline gives an empty unit, in step with GetPulseValue returning an
            // unlabelled nanosecond value for it.
            return string.Empty;
        }

        /// <summary>
        /// Fill row data in Event Table which are common for OTDR, P2P and BiDirectional Measurements
        /// </summary>
        /// <param name="dt">Current datatable</param>
        /// <param name="eventTableMappingColumns">List of all mapping columns present in datatable</param>
        /// <param name="sheetName">Name of the report sheet</param>
        private void FillEventTable(DataTable dt, Dictionary<string, string> eventTableMappingColumns,
                                    string sheetName)
        {
            //Fill Event Data
            entireEventTable = null;
            // The branches are tried in this order, so a matching custom template takes precedence
            // over the sheet-name lists. entireEventTable was reset just above so that a table
            // left from an earlier sheet does not pass SetEventTableData's null check.
            if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.EventsPerFileAndMeasurementType))
            {
                // Picks OTDR measurements whose file name contains "short_shot" or "s_s" in any
                // letter case; each is written on its own before the grouped bidirectional rows
                // below.
                var shortShotMeasurements = selectedMeasurements.OfType<OtdrMeasurement>().Select(measurement => new { measurement, fileName = Path.GetFileName(measurement.TestFile.FileName) }).
                    Where(a => a.fileName != null && (a.fileName.ToLower().Contains("Short_Shot".ToLower()) || a.fileName.ToLower().Contains("S_S".ToLower()))).Select(a => a.measurement);
                foreach (var measurement in shortShotMeasurements)
                {
                    // Each short-shot measurement builds its own EventTable, replacing
                    // entireEventTable every time.
                    FillEventDataForSingleMeasurement(dt, eventTableMappingColumns, measurement);
                }

                // ToTable(true, ...) yields one row per distinct MatchID, so each match group is
                // written once even when many detail rows share it.
                var distinctMatchids = new DataView(reportDataSet.Tables[OtdrConstants.MatchedFilesDetails]).ToTable(true,
                                                                                                      new[] { OtdrConstants.MatchID });
                foreach (DataRow distinctRow in distinctMatchids.Rows)
                {
                    var matchId = Convert.ToString(distinctRow[OtdrConstants.MatchID]);
                    var measurementsList = new List<IMeasurement>();
                    foreach (DataRow matchRow in reportDataSet.Tables[OtdrConstants.MatchedFilesDetails].Rows)
                    {
                        // Detail rows of other groups and rows without a MatchID are skipped.
                        if (matchRow[OtdrConstants.MatchID] == DBNull.Value || matchRow[OtdrConstants.MatchID].ToString() != matchId)
                        {
                            continue;
                        }

                        foreach (var item in selectedMeasurements)
                        {
                            // Only bidirectional measurements join a group in this template; OTDR
                            // measurements appear only through the short-shot pass above.
                            if ((item as BidirectionalMeasurement) == null)
                            {
                                continue;
                            }

                            var matchIdValue = string.Format("{0}<{1}>", item.TestFile.FileName,
                                                             item.MeasurementWindowInfo.MeasurementId
                                                                 .Value);
                            // Detail rows without a UniqueID never match any measurement.
                            if (matchRow[OtdrConstants.UniqueID] != DBNull.Value && matchIdValue == matchRow[OtdrConstants.UniqueID].ToString())
                            {
                                measurementsList.Add(item);
                            }
                        }
                    }

                    // A group with no matching measurement adds no rows. Each group replaces
                    // entireEventTable before FillEventData reads it, so the field holds the last
                    // written group afterwards.
                    if (measurementsList.Count > 0)
                    {
                        entireEventTable = new EventTable(measurementsList, true);
                        // Writes the current group's rows at the end of dt.
                        FillEventData(dt, eventTableMappingColumns);
                    }
                }
            }
            else if (ServiceRepository.ReportConfigurations.DisplayGraphPerMeasurement.Contains(sheetName))
            {
                // Every selected measurement is written on its own; types other than OTDR and BDR
                // add nothing in FillEventDataForSingleMeasurement.
                foreach (var item in selectedMeasurements)
                {
                    FillEventDataForSingleMeasurement(dt, eventTableMappingColumns, item);
                }
            }
            else if (ServiceRepository.ReportConfigurations.DisplayOnlyMatchedMeasurements.Contains(sheetName))
            {
                // Same grouping as the per-file template above, except that measurements of any
                // type may join a group.
                var distinctMatchids = new DataView(reportDataSet.Tables[OtdrConstants.MatchedFilesDetails]).ToTable(true,
                                                                                                      new[] { OtdrConstants.MatchID });
                foreach (DataRow distinctRow in distinctMatchids.Rows)
                {
                    var matchId = Convert.ToString(distinctRow[OtdrConstants.MatchID]);
                    var measurementsList = new List<IMeasurement>();
                    foreach (DataRow matchRow in reportDataSet.Tables[OtdrConstants.MatchedFilesDetails].Rows)
                    {
                        if (matchRow[OtdrConstants.MatchID] == DBNull.Value ||
                            matchRow[OtdrConstants.MatchID].ToString() != matchId)
                        {
                            continue;
                        }

                        foreach (var item in selectedMeasurements)
                        {
                            var matchIdValue = string.Format("{0}<{1}>", item.TestFile.FileName,
                                                             item.MeasurementWindowInfo.MeasurementId
                                                                 .Value);
                            // A measurement listed under several detail rows of the same group is
                            // added once per row.
                            if (matchRow[OtdrConstants.UniqueID] != DBNull.Value && matchIdValue == matchRow[OtdrConstants.UniqueID].ToString())
                            {
                                measurementsList.Add(item);
                            }
                        }
                    }

                    if (measurementsList.Count > 0)
                    {
                        entireEventTable = new EventTable(measurementsList, true);
                        FillEventData(dt, eventTableMappingColumns);
                    }
                }
            }
            else if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.EventsCombinedPerFile))
            {
                var matchFilesDetails = reportDataSet.Tables[OtdrConstants.MatchedFilesDetails];
                // Only OTDR and BDR detail rows count here. CopyToDataTable throws when the filter
                // matches no row, so this branch needs at least one such row.
                var distinctMatchids = matchFilesDetails.Select("MeasurementType='OTDR' OR MeasurementType='BDR'").CopyToDataTable().DefaultView.ToTable(true,
                                                                                                      new[] { OtdrConstants.MatchID });
                foreach (DataRow distinctRow in distinctMatchids.Rows)
                {
                    // The A-to-B and B-to-A rows of one group are written as two separate event
                    // tables, A-to-B first, so the directions of a group are not mixed in one
                    // table.
                    var localTestA2BIDs = matchFilesDetails.Select("MatchID=" + distinctRow[OtdrConstants.MatchID] + " AND Direction='AB' AND ( MeasurementType='OTDR' OR MeasurementType='BDR')");
                    if (localTestA2BIDs.Length > 0)
                    {
                        FillEventTable(dt, eventTableMappingColumns, localTestA2BIDs);
                    }

                    // The B-to-A half is skipped when the group has no such rows, and the A-to-B
                    // half likewise above.
                    var localtestB2AIDs = matchFilesDetails.Select("MatchID=" + distinctRow[OtdrConstants.MatchID] + " AND Direction='BA' AND ( MeasurementType='OTDR' OR MeasurementType='BDR')");
                    if (localtestB2AIDs.Length > 0)
                    {
                        FillEventTable(dt, eventTableMappingColumns, localtestB2AIDs);
                    }
                }
            }
            else
            {
                // Default case: one event table, either reused from the event grid or built over
                // all selected measurements, written once.
                SetEventTableData();
                FillEventData(dt, eventTableMappingColumns);
            }

            // Numbers every row of dt, including rows added before this call. Event n gets EventID
            // 2n-1 and section n gets 2n, so events and the sections after them interleave: event
            // 1 gets 1, section 1 gets 2, event 2 gets 3. Rows without the hidden number keep
            // their EventID.
            for (var rowCounter = 1; rowCounter <= dt.Rows.Count; rowCounter++)
            {
                var row = dt.Rows[rowCounter - 1];
                // IsEvent must hold a value in every row, because Convert.ToBoolean throws on
                // DBNull.
                if (Convert.ToBoolean(row["IsEvent"]))
                {
                    if (row[ReportMappingStrings.HiddenEventNumber] != DBNull.Value)
                    {
                        var eventNumber = Convert.ToInt32(row[ReportMappingStrings.HiddenEventNumber]);
                        // Event 4, for example, gets 4 + 3 = 7.
                        var eventID = eventNumber + (eventNumber - 1);
                        row["EventID"] = eventID;
                    }
                }
                else
                {
                    if (row[ReportMappingStrings.HiddenSectionNumber] != DBNull.Value)
                    {
                        var sectionNumber = Convert.ToInt32(row[ReportMappingStrings.HiddenSectionNumber]);
                        // Equal to 2 × sectionNumber; section 3 gets 6, between event 3 (5) and
                        // event 4 (7).
                        var sectionID = sectionNumber + (sectionNumber - 1) + 1;
                        row["EventID"] = sectionID;
                    }
                }
            }
        }

        /// <summary>
        /// Set the entireEventTable variable for event data
        /// </summary>
        private void SetEventTableData()
        {
            // When the selection holds only OTDR or BDR types, the table already shown in the
            // event grid is reused; the cast throws if the grid's data source is not an
            // EventTable.
            if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementSelectionService.SelectedType))
            {
                entireEventTable = (EventTable)ServiceRepository.GetService<IEventGrid>().DataSource;
            }

            // Falls back to a fresh table over all selected measurements when nothing was reused,
            // and always for virtual-files reports, even when a grid table is present.
            if (entireEventTable == null || ServiceRepository.ReportConfigurations.IsVirtualFilesReport)
            {
                entireEventTable = new EventTable(selectedMeasurements, true);
            }
        }

        /// <summary>
        /// Fill row data in Event Table which are common for OTDR, P2P and BiDirectional Measurements for single sheet and
        /// single gain or loss graph per haps report to handle only matching sets
        /// </summary>
        /// <param name="dt">Current datatable</param>
        /// <param name="eventTableMappingColumns">List of all mapping columns present in datatable</param>
        /// <param name="rows">Matched file rows to take the measurements from</param>
        private void FillEventTable(DataTable dt, Dictionary<string, string> eventTableMappingColumns, DataRow[] rows)
        {
            // Collects every selected measurement whose full file name and displayed measurement
            // ID equal those of one of the given rows. The order follows selectedMeasurements, and
            // a measurement that matches two rows is added twice.
            var selectedMeasrmnt = new List<IMeasurement>();
            foreach (var item in selectedMeasurements)
            {
                for (var indexSelect = 0; indexSelect < rows.Length; indexSelect++)
                {
                    var matchIDFileValue = rows[indexSelect]["FullFileName"];
                    var matchIDMeasurementID = rows[indexSelect]["MeasurementID"];
                    // Compares against MeasurementId.DisplayValue, whereas the UniqueID groups in
                    // FillEventTable use MeasurementId.Value.
                    if (item.TestFile.FileName == matchIDFileValue.ToString() && matchIDMeasurementID.ToString() == item.MeasurementWindowInfo.MeasurementId.DisplayValue)
                    {
                        selectedMeasrmnt.Add(item);
                    }
                }
            }

            // The table is built and filled even when no measurement matched.
            entireEventTable = new EventTable(selectedMeasrmnt, true);
            FillEventData(dt, eventTableMappingColumns);
        }

        /// <summary>
        /// Fill row data in Event Table which are common for OTDR, P2P 
        /// and BiDirectional Measurements for single sheet with single event images
        /// </summary>
        /// <param name="dt">Current datatable</param>
        /// <param name="eventTableMappingColumns">List of all mapping columns present in datatable</param>
        /// <param name="measurement">The measurement whose events are filled</param>
        private void FillEventDataForSingleMeasurement(DataTable dt, Dictionary<string, string> eventTableMappingColumns, IMeasurement measurement)
        {
            // OTDR measurements go through the shared EventTable path. BDR measurements are
            // written row by row from their result tables below, and any other type adds no rows.
            if (measurement.MeasurementType == "OTDR")
            {
                entireEventTable = new EventTable(new List<IMeasurement>() { measurement }, true);
                FillEventData(dt, eventTableMappingColumns);
            }
            else if (measurement.MeasurementType == "BDR")
            {
                // These accumulators are shared by reference across all three passes below and are
                // not reset between them, so whatever the bidirectional pass leaves in them
                // reaches the A-to-B and B-to-A passes.
                double lossAbForAverage = double.NaN;
                double lossBaForAverage = double.NaN;
                double cumulativeLoss = double.NaN;
                // Each pass pairs an events table with its sections table; a section row belongs
                // to the event that has the same measurement ID and Event ID.
                DataTable biDirEventTable = measurement.MeasurementResultData["Bidirectional Measurement Events Table"];
                DataTable biDirSectionTable = measurement.MeasurementResultData["Bidirectional Measurement Sections Table"];
                DataTable traceAbEventTable = measurement.MeasurementResultData["Trace A To B Measurement Events Table"];
                DataTable traceAbSectionTable = measurement.MeasurementResultData["Trace A To B Measurement Sections Table"];
                DataTable traceBaEventTable = measurement.MeasurementResultData["Trace B To A Measurement Events Table"];
                DataTable traceBaSectionTable = measurement.MeasurementResultData["Trace B To A Measurement Sections Table"];

                var sectionCounter = 1;
                // Rows come out as event, section, event, section, and so on. sectionCounter
                // counts event rows, so a section takes the number of the event it follows.
                foreach (DataRow row in biDirEventTable.Rows)
                {
                    // Written with MeasurementDirection.Bidir, so the mapping fills the averaged
                    // columns and both directions' columns.
                    FillEventDataPerRowInExcelTable(dt, eventTableMappingColumns, measurement, row, MeasurementDirection.Bidir,
                                                    sectionCounter, ref cumulativeLoss, ref lossAbForAverage, ref lossBaForAverage);
                    // Event ID is bracketed because the column name contains a space; measurement
                    // 2, event 4 gives "<id column>=2 and [Event ID]=4".
                    var selectedEventiD = string.Format("{0}={1} and [{2}]={3}", OtdrConstants.MeasurementID, row[OtdrConstants.MeasurementID], "Event ID", row["Event ID"]);
                    var nextSectionArray = biDirSectionTable.Select(selectedEventiD);
                    // In the bidirectional pass the last event never gets a section row, even when
                    // one is found; the A-to-B and B-to-A passes below have no such check. IndexOf
                    // scans the rows on every event.
                    if (nextSectionArray.Length > 0 && biDirEventTable.Rows.IndexOf(row) != biDirEventTable.Rows.Count - 1)
                    {
                        FillSectionDataPerRowInExcelTable(dt, eventTableMappingColumns, measurement,
                                                          nextSectionArray[0],
                                                          MeasurementDirection.Bidir, sectionCounter,
                                                          ref cumulativeLoss, ref lossAbForAverage, ref lossBaForAverage);
                    }

                    sectionCounter++;
                }

                // Restarts numbering so that each direction's sections count from 1.
                sectionCounter = 1;
                foreach (DataRow row in traceAbEventTable.Rows)
                {
                    FillEventDataPerRowInExcelTable(dt, eventTableMappingColumns, measurement, row, MeasurementDirection.AB,
                        sectionCounter, ref cumulativeLoss, ref lossAbForAverage, ref lossBaForAverage);

                    var selectedEventiD = string.Format("{0}={1} and [{2}]={3}", OtdrConstants.MeasurementID, row[OtdrConstants.MeasurementID], "Event ID", row["Event ID"]);
                    // A-to-B sections come from the A-to-B sections table and are written after
                    // every event that has one, including the last.
                    var nextSectionArray = traceAbSectionTable.Select(selectedEventiD);
                    if (nextSectionArray.Length > 0)
                    {
                        FillSectionDataPerRowInExcelTable(dt, eventTableMappingColumns, measurement, nextSectionArray[0],
                                                          MeasurementDirection.AB, sectionCounter, ref cumulativeLoss,
                                                          ref lossAbForAverage, ref lossBaForAverage);
                    }

                    sectionCounter++;
                }

                sectionCounter = 1;
                // The B-to-A pass repeats the A-to-B pass on the B-to-A tables, with its own
                // numbering from 1.
                foreach (DataRow row in traceBaEventTable.Rows)
                {
                    FillEventDataPerRowInExcelTable(dt, eventTableMappingColumns, measurement, row, MeasurementDirection.BA,
                        sectionCounter, ref cumulativeLoss, ref lossAbForAverage, ref lossBaForAverage);

                    var selectedEventiD = string.Format("{0}={1} and [{2}]={3}", OtdrConstants.MeasurementID, row[OtdrConstants.MeasurementID], "Event ID", row["Event ID"]);
                    var nextSectionArray = traceBaSectionTable.Select(selectedEventiD);

                    if (nextSectionArray.Length > 0)
                    {
                        FillSectionDataPerRowInExcelTable(dt, eventTableMappingColumns, measurement, nextSectionArray[0],
                                                          MeasurementDirection.BA, sectionCounter, ref cumulativeLoss,
                                                          ref lossAbForAverage, ref lossBaForAverage);
                    }

                    sectionCounter++;
                }

                sectionCounter = 1;
            }
        }

        /// <summary>
        /// Fill section data in Excel report sheets only if single sheet with single event images
        /// </summary>
        /// <param name="dt">datatable contains Event Fields</param>
        /// <param name="eventTableMappingColumns">Event table mapping columns</param>
        /// <param name="measurement">which holds all measurement data</param>
        /// <param name="row">Event Table Row</param>
        /// <param name="direction">The direction.</param>
        /// <param name="sectionNumber">Section data row</param>
        /// <param name="cumulativeLoss">Cummulative loss for single graph case</param>
        /// <param name="cumulativeLossAb">Cummulative loss for AtoB for single graph case</param>
        /// <param name="cumulativeLossBa">Cummulative loss for BtoA for single graph case</param>
        private void FillSectionDataPerRowInExcelTable(DataTable dt, Dictionary<string, string> eventTableMappingColumns, IMeasurement measurement, DataRow row,
                                                        MeasurementDirection direction, int sectionNumber, ref double cumulativeLoss, ref double cumulativeLossAb, ref double cumulativeLossBa)
        {
            // Builds and appends exactly one section row to dt.
            var sectionRow = dt.NewRow();
            double loss, attenuation;
            // These per-direction values are read only from bidirectional rows and stay NaN for a
            // single direction. They are local and distinct from the cumulativeLossAb and
            // cumulativeLossBa accumulators passed by reference.
            double lossAbForAverage = double.NaN, lossBaForAverage = double.NaN, sectionLengthAb = double.NaN, sectionLengthBa = double.NaN, attenuationAb = double.NaN, attenuationBa = double.NaN;
            var wavelength = ((IExtendedMeasurement)measurement).MeasurementWavelength;
            var type = measurement.MeasurementType;
            if (direction == MeasurementDirection.Bidir)
            {
                // The (double) casts unbox the cell and throw InvalidCastException when it holds
                // DBNull or another type.
                loss = (double)row["Avg. Loss"];
                attenuation = (double)row["Avg.Att. Loss"];
                attenuationAb = (double)row["Att. A->B"];
                attenuationBa = (double)row["Att. B->A"];
                lossAbForAverage = (double)row["LossAToB"];
                lossBaForAverage = (double)row["LossBToA"];
                sectionLengthAb = (double)row["Length A->B"];
                sectionLengthBa = (double)row["Length B->A"];
            }
            else
            {
                // Single-direction rows use the resource-defined column names for loss and
                // attenuation.
                loss = (double)row[Otdr.Properties.Resource.Loss];
                attenuation = (double)row[Otdr.Properties.Resource.Attenuation];
            }
            // Length is read from the same resource column in every direction.
            var length = (double)row[Otdr.Properties.Resource.Length];
            // All three verdicts are computed for every direction. For a single direction only
            // attenuationVerdict reaches the row, because the per-direction verdicts are written
            // only for bidirectional rows.
            var attenuationVerdict = OtdrBaseFileProcessing.GetPassFailStatusForSection(measurement,
                                                                                        wavelength, attenuation,
                                                                                        length, direction);
            var attenuationVerdictAb = OtdrBaseFileProcessing.GetPassFailStatusForSection(measurement,
                                                                                        wavelength, attenuationAb,
                                                                                        length, direction);
            var attenuationVerdictBa = OtdrBaseFileProcessing.GetPassFailStatusForSection(measurement,
                                                                                        wavelength, attenuationBa,
                                                                                        length, direction);
            // A DBNull comment becomes an empty string.
            var comment = row[Common.Properties.Resources.Comments].ToString();

            // Mapping runs first; the ID, type and loss helpers then write into the same
            // sectionRow before it is added.
            FillSectionRowUsingDataMapping(eventTableMappingColumns, sectionRow, loss, attenuation, length, attenuationVerdict, comment, direction, sectionNumber, wavelength, lossAbForAverage, lossBaForAverage, type, sectionLengthAb, sectionLengthBa, attenuationAb, attenuationBa, attenuationVerdictAb, attenuationVerdictBa);
            FillMatchId(dt, measurement, sectionRow);
            FillUniqueId(dt, measurement, sectionRow);
            FillMeasurementType(dt, measurement, sectionRow, direction);
            // Receives this section's loss together with the caller's running accumulators, which
            // persist across rows because they are passed by reference.
            FillCumulativeLossesForSingleGraphCase(eventTableMappingColumns, direction, ref cumulativeLoss, ref cumulativeLossAb, ref cumulativeLossBa, sectionRow, loss);
            // Rows are appended in call order, which gives the sheet its event and section
            // interleaving.
            dt.Rows.Add(sectionRow);
        }

        /// <summary>
        /// Fill Event Table Row Data for sheets and compare reports
        /// </summary>
        /// <param name="eventTableMappingColumns">Custom mapping columns</param>
        /// <param name="sectionRow">Section Datatable Row</param>
        /// <param name="loss">Edge Info Loss value</param>
        /// <param name="attenuation">Edge Info Attenuation value</param>
        /// <param name="length">Edge Info Length value</param>
        /// <param name="attenuationVerdict">The attenuation verdict.</param>
        /// <param name="comment">Edge Info Loss Comment</param>
        /// <param name="direction">The section direction.</param>
        /// <param name="sectionNumber">The section number.</param>
        /// <param name="wavelength">Section wavelength</param>
        /// <param name="lossAbForAverage">Loss for Trace A to B</param>
        /// <param name="lossBaForAverage">Loss for Trace B to A</param>
        /// <param name="measurementType">Measurement Type</param>
        /// <param name="sectionLengthAb">Section Length For Trace A to B</param>
        /// <param name="sectionLengthBa">Section Length for Trace B to A</param>
        /// <param name="attenuationAb">Attenuation for Trace A to B</param>
        /// <param name="attenuationBa">Attenuation for Trace B to A</param>
        /// <param name="attenuationVerdictAb">Attenuation Verdict for Trace A to B</param>
        /// <param name="attenuationVerdictBa">Attenuation Verdict for Trace B to A</param>
        private void FillSectionRowUsingDataMapping(Dictionary<string, string> eventTableMappingColumns, DataRow sectionRow, double loss, double attenuation, double length, Verdict attenuationVerdict,
                                                    string comment, MeasurementDirection direction, int sectionNumber, double wavelength, double lossAbForAverage, double lossBaForAverage,
                                                    string measurementType, double sectionLengthAb, double sectionLengthBa, double attenuationAb, double attenuationBa,
                                                    Verdict attenuationVerdictAb, Verdict attenuationVerdictBa)
        {
            // Writes only the columns named by the mapping keys; a key that does not apply to the
            // row's direction is skipped, so an A-to-B row leaves every BtoA column unset.
            foreach (var item in eventTableMappingColumns)
            {
                // No format provider is passed, so the current culture decides the separator: with
                // precision 2, a loss of 0.456 becomes "0.46" or "0,46". NaN values format as the
                // culture's NaN text.
                var lossValue = loss.ToString("F" + otdrProperties.LossPrecisionValue.ToString());
                var attenuationValue = attenuation.ToString("F" + otdrProperties.AttenuationPrecisionValue.ToString());
                var attenuationAbValue = attenuationAb.ToString("F" + otdrProperties.AttenuationPrecisionValue.ToString());
                var attenuationBaValue = attenuationBa.ToString("F" + otdrProperties.AttenuationPrecisionValue.ToString());
                var lengthValue = length.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
                var sectionLengthAbValue = sectionLengthAb.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());
                var sectionLengthBaValue = sectionLengthBa.ToString("F" + otdrProperties.DistanceAndLengthPrecisionValue.ToString());

                // Set on every iteration, so the hidden number is present whenever the mapping has
                // at least one key. With an empty mapping it stays unset, and FillEventTable's
                // EventID numbering skips the row.
                sectionRow[ReportMappingStrings.HiddenSectionNumber] = sectionNumber;


                // SectionNumber, Wavelength and Direction are written the same way for every
                // direction; all other keys are resolved per direction in the default branch.
                switch (item.Key)
                {
                    case OtdrConstants.SectionNumber: sectionRow[OtdrConstants.SectionNumber] = sectionNumber; break;
                    // The cast truncates toward zero: 1550.0 gives 1550 and 1310.9 gives 1310.
                    case "Wavelength": sectionRow["Wavelength"] = (int)wavelength; break;
                    // Writes the enum name, such as Bidir, AB or BA.
                    case "Direction": sectionRow["Direction"] = direction.ToString(); break;
                    default:
                        // Directions other than Bidir, AB and BA write nothing beyond the three
                        // common columns.
                        switch (direction)
                        {
                            case MeasurementDirection.Bidir:
                                switch (item.Key)
                                {
                                    // Bidirectional rows carry the averaged loss and attenuation
                                    // plus each direction's attenuation, verdict, loss and length.
                                    case "SectionLoss": sectionRow["SectionLoss"] = lossValue; break;
                                    case "Attenuation": sectionRow["Attenuation"] = attenuationValue; break;
                                    case "AttenuationPassFailStatus":
                                        sectionRow["AttenuationPassFailStatus"] =
                                            attenuationVerdict.ToString();
                                        break;
                                    case "AttenuationAtoB": sectionRow["AttenuationAtoB"] = attenuationAbValue; break;
                                    case "AttenuationAtoBPassFailStatus":
                                        sectionRow["AttenuationAtoBPassFailStatus"] =
                                            attenuationVerdictAb.ToString();
                                        break;
                                    case "AttenuationBtoA": sectionRow["AttenuationBtoA"] = attenuationBaValue; break;
                                    case "AttenuationBtoAPassFailStatus":
                                        sectionRow["AttenuationBtoAPassFailStatus"] =
                                            attenuationVerdictBa.ToString();
                                        break;
                                    case "SectionLength": sectionRow["SectionLength"] = lengthValue; break;
                                    // IsEvent false marks the row as a section for the EventID
                                    // numbering in FillEventTable.
                                    case "IsEvent": sectionRow["IsEvent"] = false; break;
                                    case "SectionComment": sectionRow["SectionComment"] = comment; break;
                                    case "SectionLossAtoB":
                                        // Unlike the other columns, a missing per-direction loss
                                        // yields an empty cell instead of NaN text.
                                        var sectionLossAbValue = double.IsNaN(lossAbForAverage)
                                                                    ? string.Empty
                                                                    : lossAbForAverage.ToString(
                                                                        "f" + otdrProperties.LossPrecisionValue.ToString());
                                        sectionRow["SectionLossAtoB"] = sectionLossAbValue;
                                        break;
                                    case "SectionLossBtoA":
                                        var sectionLossBaValue = double.IsNaN(lossBaForAverage)
                                                                    ? string.Empty
                                                                    : lossBaForAverage.ToString(
                                                                        "f" + otdrProperties.LossPrecisionValue.ToString());
                                        sectionRow["SectionLossBtoA"] = sectionLossBaValue;
                                        break;
                                    case "EventType": sectionRow["EventType"] = "Section"; break;
                                    // Every section row gets the same section image from the graph
                                    // service.
                                    case "EventIcon": sectionRow["EventIcon"] = ServiceRepository.GetService<IGraphService>().GetSectionImage(); break;
                                    case "SectionLengthAtoB": sectionRow["SectionLengthAtoB"] = sectionLengthAbValue; break;
                                    case "SectionLengthBToA": sectionRow["SectionLengthBToA"] = sectionLengthBaValue; break;
                                }
                                break;
                            // A-to-B rows put the single-direction loss, attenuation, verdict and
                            // length into the AtoB columns.
                            case MeasurementDirection.AB:
                                switch (item.Key)
                                {
                                    case "SectionLossAtoB":
                                        sectionRow["SectionLossAtoB"] = lossValue;
                                        break;
                                    case "AttenuationAtoB":
                                        sectionRow["AttenuationAtoB"] = attenuationValue;
                                        break;
                                    case "AttenuationAtoBPassFailStatus":
                                        sectionRow["AttenuationAtoBPassFailStatus"] =
                                            attenuationVerdict.ToString();
                                        break;
                                    case "SectionLengthAtoB":
                                        sectionRow["SectionLengthAtoB"] = lengthValue;
                                        break;
                                    case "IsEvent":
                                        sectionRow["IsEvent"] = false;
                                        break;
                                    case "SectionCommentAtoB":
                                        sectionRow["SectionCommentAtoB"] = comment;
                                        break;
                                    case "EventType":
                                        sectionRow["EventType"] = "Section";
                                        break;
                                    case "EventIcon":
                                        sectionRow["EventIcon"] = ServiceRepository.GetService<IGraphService>().GetSectionImage();
                                        break;
                                }

                                break;
                            case MeasurementDirection.BA:

                                // B-to-A rows mirror the A-to-B case with the BtoA columns; the
                                // length key is spelled SectionLengthBToA.
                                if (item.Key == "SectionLossBtoA")
                                {
                                    sectionRow["SectionLossBtoA"] = lossValue;
                                }
                                else if (item.Key == "AttenuationBtoA")
                                {
                                    sectionRow["AttenuationBtoA"] = attenuationValue;
                                }
                                else if (item.Key == "AttenuationBtoAPassFailStatus")
                                {
                                    sectionRow["AttenuationBtoAPassFailStatus"] = attenuationVerdict.ToString();
                                }
                                else if (item.Key == "SectionLengthBToA")
                                {
                                    sectionRow["SectionLengthBToA"] = lengthValue;
                                }
                                else if (item.Key == "IsEvent")
                                {
                                    sectionRow["IsEvent"] = false;
                                }
                                else if (item.Key == "SectionCommentBtoA")
                                {
                                    sectionRow["SectionCommentBtoA"] = comment;
                                }
                                else if (item.Key == "EventType")
                                {
                                    sectionRow["EventType"] = "Section";
                                }
                                else if (item.Key == "EventIcon")
                                {
                                    sectionRow["EventIcon"] = ServiceRepository.GetService<IGraphService>().GetSectionImage();
                                }

                                break;
                        }
                        break;
                }
            }
        }
    }
}
