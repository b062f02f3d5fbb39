/*
 * Fills the tables of a report DataSet from probe and FIP500 fiber-inspection measurements.
 * FillReportDataSet is the entry point: it first writes directions and fiber counts into the
 * MatchedFilesDetails table, may prune matched FIP rows, then gets a column-to-source mapping per
 * table and sends each table to its filler. Each filler adds one or more rows per measurement,
 * taking values from the measurement's data groups or its reader object, and stamps every row with
 * MatchID and UniqueID so rows of different tables can be joined. Two pieces of state link the
 * steps: selectedMeasurements, which the Identification step may replace with a pruned list, and
 * bToAData, which pairs a MatchID with the opposite-direction measurement and later drives the
 * bidirectional overlays on identification, summary and graph rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Probe;
using Ralsanex.FastReporter.Probe.FIP500;
using Ralsanex.FastReporter.ProbePlug.Classes.FIP500;
using Ralsanex.FastReporter.ProbePlug.Pages;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Fip.Models;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
using Zone = Ralsanex.Fip.Models.Zone;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;
using FiberResult = Ralsanex.FastReporter.Probe.FiberResult;

namespace Ralsanex.FastReporter.ProbePlug.Classes.ExcelExport
{
    /// <summary>
    /// This class is itllised to fill the Dataset
    /// </summary>
    internal sealed class ExcelReports
    {
        /// <summary>
        /// The DataSet handed to the constructor. Every filler writes rows straight into its
        /// tables. The MatchedFilesDetails table in it is read by the match lookups, and
        /// RemoveMultileMatchedRows removes rows from it, so that table changes while the report is
        /// being filled.
        /// </summary>
        private readonly DataSet reportDataSet;
        /// <summary>
        /// Scratch fields shared by the threshold and result fillers. Each zone iteration
        /// overwrites them before its row loop reads them, so no value carries over from one zone
        /// or one call to the next. noOfRowtoadd is the larger of scratchResult and defectResult.
        /// </summary>
        private bool isScratchesActive;
        private int scratchResult;
        private int defectResult;
        private int noOfRowtoadd;
        /// <summary>
        /// The measurements every filler iterates. The constructor replaces this initial empty list
        /// with the caller's list. FillDataSet may later swap it for the pruned list returned by
        /// RemoveMultileMatchedRows, which changes what every table filled after Identification
        /// sees.
        /// </summary>
        private List<IMeasurement> selectedMeasurements = new List<IMeasurement>();
        /// <summary>
        /// Name of the zone being written. It is set at the top of each zone iteration and then
        /// used for HiddenZoneName, ZoneName and the Material split.
        /// </summary>
        private string zoneName = string.Empty;
        /// <summary>
        /// Holds the last text computed by CalculateDefectStatus or CalculateScratchStatus, which
        /// both assign it and then return it. No other method reads it. FillGraphImage declares a
        /// local of the same name that hides this field.
        /// </summary>
        private string status = string.Empty;
        /// <summary>
        /// Maps a MatchID to the opposite-direction ProbeMeasurement of that match group.
        /// RemoveMultileMatchedRows fills it, and the ContainsKey check there keeps one partner per
        /// MatchID. The three Update...ForBidirectionalMeasurements methods read it. It is never
        /// cleared, so entries added by an earlier pruning pass are still present during a later
        /// one.
        /// </summary>
        private readonly Dictionary<int, IMeasurement> bToAData = new Dictionary<int, IMeasurement>();

        /// <summary>
        /// This method is called to initialise the Excelreports class
        /// </summary>
        /// <param name="measurementList"></param>
        /// <param name="excelreportDataSet"></param>
        public ExcelReports(List<IMeasurement> measurementList, DataSet excelreportDataSet)
        {
            // Only references are stored: the fillers add rows to the caller's DataSet, and the
            // caller's list object is the one iterated until FillDataSet may replace it.
            reportDataSet = excelreportDataSet;
            selectedMeasurements = measurementList;
        }

        public List<IMeasurement> Measurements
        {
            get; set;
        } = new List<IMeasurement>();

        /// <summary>
        /// This method is called to fill the Data Set 
        /// </summary>
        public void FillReportDataSet()
        {
            // This must run first. It writes each measurement's Direction into
            // MatchedFilesDetails, and RemoveMultileMatchedRows compares that column against
            // "A->B" and "B->A" to find the partner rows.
            UpdateMatchTable();
            // A MeasurementPerSheet value of -1 skips this early pruning. The returned list is
            // discarded here; only the side effects count, which are matched rows removed from
            // MatchedFilesDetails and partners recorded in bToAData. FillDataSet can prune again
            // for data sets listed in DisplayOnlyMatchedMeasurements.
            if (ServiceRepository.HaViewControllerService.MeasurementPerSheet != -1)
            {
                RemoveMultileMatchedRows();
            }
            // Filling happens after the matched table is final, so FillMatchId lookups done by
            // each filler see the pruned rows.
            FillDataSet();
        }

        /// <summary>
        /// Method to update the Match Table
        /// </summary>
        private void UpdateMatchTable()
        {
            // Rows of this table are keyed by FullFileName plus MeasurementID and grouped by
            // MatchID. Measurements that share a MatchID belong to one matched set.
            DataTable matchedTable = reportDataSet.Tables["MatchedFilesDetails"]; 
            // Iterates the service's current selection, not the list given to the constructor, so
            // the two lists may differ.
            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                // Only probe and FIP500 measurements have rows here that get updated; other
                // measurement kinds are ignored.
                if (measurement is ProbeMeasurement || measurement is Fip500Measurement)
                {
                    string filename = measurement.MeasurementWindowInfo.FullFileName.Value.ToString();
                    int mid = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                    // The file name goes between single quotes in a DataTable filter expression,
                    // so it passes through Utilities.ReplaceEscapeChars first. When several rows
                    // match, only the first one is updated.
                    DataRow[] drs = matchedTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(filename) + "' and MeasurementID=" + mid);
                    if (drs.Any())
                    {
                        // Copies the measurement's direction into the matched row.
                        // RemoveMultileMatchedRows later reads this column to tell the two sides
                        // of a bidirectional pair apart.
                        drs[0]["Direction"] = measurement.MeasurementWindowInfo.Direction.Value;
                        int matchId = Convert.ToInt32(drs[0]["MatchID"]);
                        if (matchedTable.Columns.Contains("NumberOfFiber"))
                        {
                            // Collects every row of the same match group. Only the first row of
                            // the group gets the NumberOfFiber value; the other rows keep theirs.
                            DataRow[] filtered = matchedTable.Select("MatchID=" + matchId);
                            // On a single sheet the count is the whole selection, for example 12
                            // when 12 measurements are selected, whatever the group size. With
                            // multiple sheets it is the group size instead, so an A->B and B->A
                            // pair sharing one MatchID gives 2.
                            if (ServiceRepository.HaViewControllerService.AddMultipleSheets == false)
                            {
                                if (filtered.Length != 0)
                                {
                                    int totalSelectedMeasurements = ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count;
                                    filtered[0]["NumberOfFiber"] = totalSelectedMeasurements;
                                }
                            }
                            else
                            {
                                int totalMeasurements = filtered.Length;
                                if (filtered.Length != 0)
                                {
                                    filtered[0]["NumberOfFiber"] = totalMeasurements;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to remove the Muliple ,matched rows i.e. Matching measurement
        /// </summary>
        /// <returns></returns>
        private List<IMeasurement> RemoveMultileMatchedRows()
        {
            // Collects the measurements that still have a FIP row in the matched table.
            // FillDataSet uses this list as the new selectedMeasurements; measurements with no
            // such row are left out of it.
            List<IMeasurement> list = new List<IMeasurement>();
            DataTable matchedTable = reportDataSet.Tables["MatchedFilesDetails"];
            foreach (IMeasurement measure in selectedMeasurements)
            {
                string filename = measure.MeasurementWindowInfo.FullFileName.Value.ToString();
                int mid = (int)measure.MeasurementWindowInfo.MeasurementId.Value;

                // Builds the UniqueID key in the form file<id>, for example a file "fiber1" with
                // measurement id 3 gives "fiber1<3>". It uses FullFileName, while FillUniqueId and
                // FillMatchId build theirs from TestFile.FileName.
                string uniqueName = String.Format("{0}<{1}>", filename, mid);
                DataRow[] drs = matchedTable.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueName) + "' and MeasurementType='FIP'");

                // A measurement without a FIP row is dropped. This includes a partner whose row an
                // earlier iteration of this loop removed, so only one measurement of each matched
                // pair stays in the list.
                if (drs.Length == 0)
                    continue;

                list.Add(measure);

                int matchId = Convert.ToInt32(drs[0]["MatchID"]);
                string direction = Convert.ToString(drs[0]["Direction"]);

                // Finds the other FIP rows of the same match group by excluding the current
                // measurement's own UniqueID.
                DataRow[] filtered = matchedTable.Select("MatchID=" + matchId + " and MeasurementType='FIP' and UniqueID<>'" + Utilities.ReplaceEscapeChars(uniqueName) + "'");
                // Only "A->B" maps to "B->A". Any other value, including "B->A" itself or an empty
                // cell, maps to "A->B".
                string dir = direction == "A->B" ? "B->A" : "A->B";
                if (filtered.Length != 0)
                {
                    // Select returns an array snapshot, so removing rows from the table inside
                    // this loop does not disturb the iteration.
                    foreach (DataRow dr in filtered)
                    {
                        // Only the first opposite-direction row of each match group records a
                        // partner. Later rows, or rows met again through another measurement of
                        // the same group, are skipped by the ContainsKey check.
                        if (Convert.ToString(dr["Direction"]) == dir && !bToAData.ContainsKey(matchId))
                        {
                            // Searches the other ProbeMeasurement items of the list for the one
                            // whose full file name and measurement id equal the partner row's
                            // values. The first match is recorded and the search stops.
                            foreach (ProbeMeasurement measurement in selectedMeasurements.OfType<ProbeMeasurement>().Where(measurement => measure != measurement))
                            {
                                // filename and mid are reused here to hold the partner row's
                                // values. uniqueName was already built from the original values,
                                // so the filters above are not affected.
                                filename = dr["FullFileName"].ToString();
                                mid = Convert.ToInt32(dr["MeasurementID"].ToString());
                                if ((measurement.MeasurementWindowInfo.FullFileName.Value.ToString() == filename) && (Convert.ToInt32(measurement.MeasurementWindowInfo.MeasurementId.Value) == mid))
                                {
                                    bToAData.Add(matchId, measurement);
                                    break;
                                }
                            }
                        }
                        // Every other FIP row of the group is removed, whatever its direction, so
                        // the group keeps only the current measurement's row. For example, with X
                        // (A->B) and Y (B->A) in match 5 and X handled first: Y's row is removed,
                        // bToAData[5] becomes Y, and Y is then dropped when its turn comes.
                        matchedTable.Rows.Remove(dr);
                    }
                }
            }
            return list;
        }

        ///<summary>
        ///This method is called to Fill the Data Set
        ///</summary>
        private void FillDataSet()
        {
            // Gets, for each table to fill, a mapping from column name to source. The source is
            // either a dotted path into the measurement data or an empty string for computed
            // columns. Only tables named in this dictionary are filled.
            Dictionary<string, Dictionary<string, string>> fieldMappings = DataMappingForTables.GetInstance().MapFields(reportDataSet);

            // Identification is handled before the other tables because the optional pruning and
            // the bidirectional status merge must run between filling it and filling the rest.
            if (fieldMappings.ContainsKey("Identification"))
            {
                // For data sets listed by name in DisplayOnlyMatchedMeasurements, Identification
                // is still filled from the full list. Pruning happens afterwards, so only the
                // tables filled later use the reduced list.
                if (ServiceRepository.HaViewControllerService.DisplayOnlyMatchedMeasurements.Contains(reportDataSet.DataSetName))
                {
                    FillIdentification(fieldMappings["Identification"], reportDataSet.Tables["Identification"]);
                    selectedMeasurements = RemoveMultileMatchedRows();
                }
                else
                {
                    FillIdentification(fieldMappings["Identification"], reportDataSet.Tables["Identification"]);
                }

                // Runs after any pruning, so bToAData holds the partners found so far when the
                // identification status merge runs.
                UpdateIdentificationForBidirectionalMeasurements(reportDataSet.Tables["Identification"]);
                // Removing the key keeps the table-dispatch loop below from seeing Identification
                // again.
                fieldMappings.Remove("Identification");
            }

            // Each remaining mapping key names a table in the DataSet. Keys without a case below
            // are left unfilled.
            foreach (var fieldMapping in fieldMappings)
            {
                switch (fieldMapping.Key)
                {
                    // The summary row is written for the kept measurement first. The bidirectional
                    // update then rewrites that row's mapped cells with the partner's values.
                    case "FIPSummary":
                        FillSummaryData(fieldMapping.Value, reportDataSet.Tables[fieldMapping.Key]);
                        UpdateSummaryForBidirectionalMeasurements(fieldMapping.Value, reportDataSet.Tables[fieldMapping.Key]);
                        break;
                    case "FIPThresholds":
                        // The final argument is the unused p parameter of FillThresholdInfo.
                        FillThresholdInfo(fieldMapping.Value, reportDataSet.Tables[fieldMapping.Key], false);
                        break;
                    case "FIPTable":
                        FillResultInfo(fieldMapping.Value, reportDataSet.Tables[fieldMapping.Key]);
                        break;
                    case "FIPDiagnostics":
                        FillDiagnosticInfo(fieldMapping.Value, reportDataSet.Tables[fieldMapping.Key]);
                        break;
                    case "CustomIdentifiers":
                        FillCustomIdentifiers(fieldMapping.Value, reportDataSet.Tables[fieldMapping.Key]);
                        break;
                    // Graph rows are built for the kept measurements. The partner's result image
                    // is then placed in the direction-specific overlay column of the row that
                    // shares its MatchID.
                    case "FIPGraph":
                        FillGraphImage(fieldMapping.Value, reportDataSet.Tables[fieldMapping.Key], false);
                        UpdateGraphForBidirectionalMeasurements(fieldMapping.Value, reportDataSet.Tables[fieldMapping.Key]);
                        break;
                    case "FiberSummary":
                        FillFip500FiberSummary(fieldMapping.Value, reportDataSet.Tables[fieldMapping.Key]);
                        break;
                }
            }
        }

        /// <summary>
        /// Adds one row per measurement. Each mapped column's value is read through a path of the
        /// form data.group.field, and the row is stamped with MatchID and UniqueID.
        /// </summary>
        private void FillFip500TestSetup(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                DataRow dr = dt.NewRow();
                foreach (KeyValuePair<string, string> var in fieldMapping)
                {
                    // The mapping value must have at least three dot-separated parts. Fewer parts
                    // throw an IndexOutOfRangeException, which this method does not catch.
                    string[] variables = var.Value.Split('.');
                    dr[var.Key] = measurement.MeasurementData[variables[0]].GroupsList[variables[1]].Fields[variables[2]].Value;
                }
                FillMatchId(dt, measurement, dr);
                FillUniqueId(dt, measurement, dr);
                dt.Rows.Add(dr);
            }
        }
        /// <summary>
        /// Fills Fip500 summary data
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        private void FillFip500FiberSummary(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Counts the optical measurements seen so far, starting at 1 for the first. It is
            // passed to FipImageManagement.GetImage with every fiber image of that measurement.
            int count = 0;
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement.MeasurementReaderObject is OpticalMeasurement opticalMeasurement)
                {
                    count++;
                    // A reader whose Measurement is not a FipMeasurement, or one with no fibers,
                    // adds no rows. count has already been incremented for it.
                    Fiber[] fibers = (opticalMeasurement.Measurement as FipMeasurement)?.Fibers;
                    if (fibers == null)
                        continue;
                    // Adds one row per fiber, so a measurement with 12 fibers adds 12 rows, all
                    // with the same MatchID and UniqueID.
                    foreach (Fiber fiber in fibers)
                    {
                        DataRow dr = dt.NewRow();
                        foreach (KeyValuePair<string, string> var in fieldMapping)
                        {
                            switch (var.Key)
                            {
                                case "FiberPassFailStatus":
                                    // Here continue moves on to the next mapped column, leaving
                                    // this cell empty when the fiber has no result.
                                    if (fiber?.Result == null)
                                        continue;

                                    // The inspection verdict is converted to the shared verdict
                                    // type before being turned into status text. The image column
                                    // below uses the same conversion.
                                    dr[var.Key] = FipStatusCalculation.GetStatus(FipStatusCalculation.ConvertVerdict(fiber.Result.InspectionVerdict));
                                    break;
                                case "FiberPassFailStatusImage":
                                    if (fiber?.Result == null)
                                        continue;

                                    dr[var.Key] = PassFailImages.GetPassFailImage(FipStatusCalculation.ConvertVerdict(fiber.Result.InspectionVerdict));
                                    break;
                                case "Fiber":
                                    dr[var.Key] = fiber?.FiberNumber.ToString();
                                    break;
                                case "FiberImage":
                                    // Both image columns pass the fiber's capture and result image
                                    // strings in the same order. The flag is false for FiberImage
                                    // and true for FiberOverlayImage.
                                    dr[var.Key] = FipImageManagement.GetImage(fiber?.CaptureImage, fiber?.ResultImage, false, count);
                                    break;
                                case "FiberOverlayImage":
                                    dr[var.Key] = FipImageManagement.GetImage(fiber?.CaptureImage, fiber?.ResultImage, true, count);
                                    break;
                            }
                        }
                        // FiberIndex is written for every row regardless of the mapping, so the
                        // table must have that column.
                        dr["FiberIndex"] = fiber?.FiberNumber;
                        FillMatchId(dt, measurement, dr);
                        FillUniqueId(dt, measurement, dr);
                        dt.Rows.Add(dr);
                    }

                    // Perform garbage collection to free large object heap and reduce memory pressure
                    System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
                    GC.Collect();
                }
            }
        }
        /// <summary>
        /// This method is called to fill the Threshold Information
        /// </summary>
        /// <param name="dictionary"></param>
        /// <param name="dt"></param>
        /// <param name="p"></param>
        private void FillThresholdInfo(Dictionary<string, string> dictionary, DataTable dt, bool p)
        {
            // An exception stops threshold filling for the current measurement only, and rows
            // already added stay in the table. The parameter p is not read.
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                try
                {
                    // The type checks run in this order: a CmaxV2Measure reader, then a FIP500
                    // measurement, then everything else. Everything else goes to the multi-measure
                    // filler, which returns without rows for readers it does not handle.
                    if (measurement.MeasurementReaderObject is CmaxV2Measure)
                    {
                        FillThresholdInfoForCmaxV2Measure(dictionary, dt, measurement);
                    }
                    else if (measurement is Fip500Measurement fip500)
                    {
                        FillThresholdInfoForFip500Measure(dictionary, dt, fip500);
                    }
                    else
                    {
                        FillThresholdInfoForCmaxV2MultiMeasure3(dictionary, dt, measurement);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Problem in threshold filling.  " + ex.Message);
                }
            }
        }

        /// <summary>
        /// This method is used to fill the threshold info for Cmax V2 Multi measure
        /// </summary>
        /// <param name="dictionary"></param>
        /// <param name="dt"></param>
        /// <param name="measurement"></param>
        private void FillThresholdInfoForCmaxV2MultiMeasure3(Dictionary<string, string> dictionary, DataTable dt, IMeasurement measurement)
        {
            // Returns without rows unless the reader is a CmaxV2MultiMeasures3Images with at least
            // one fiber result.
            if (!((measurement.MeasurementReaderObject is CmaxV2MultiMeasures3Images multiMeasure)
                && multiMeasure.FiberResults != null && multiMeasure.FiberResults.Count > 0))
                return;

            // MpoMeasurementIndex selects which fiber result of the multi-measure file this
            // measurement shows. The cast throws for a measurement that is not a ProbeMeasurement,
            // and the caller's catch then ends this measurement.
            int index = ((ProbeMeasurement)measurement).MpoMeasurementIndex;
            if (!(multiMeasure.FiberResults[index].MFAnalysisResults != null))
                return;
            // Null zone results are skipped, and each remaining zone adds its own block of rows.
            foreach (FiberZoneAnalysisResult fipResult in multiMeasure.FiberResults[index].MFAnalysisResults.FiberZoneAnalysisResults.Where(fipResult => fipResult != null))
            {
                // rindex restarts at zero for each zone, so HiddenCriteriaId runs 1, 2, 3 within a
                // zone and always equals criteriaID + 1.
                int rindex = 0;
                zoneName = fipResult.Name;
                isScratchesActive = fipResult.IsScratchesAnalysisActive;
                scratchResult = fipResult.Scratches.Count;
                defectResult = fipResult.Defects.Count;
                List<Criterion<Scratch>> scratchCriterion = fipResult.Scratches;
                List<Criterion<Defect>> defectCriterion = fipResult.Defects;

                // One row per criterion position, taking the longer of the two lists. With 3
                // scratch criteria and 2 defect criteria the zone gets 3 rows, and the third row's
                // defect cells stay empty.
                noOfRowtoadd = scratchResult >= defectResult ? scratchResult : defectResult;
                for (int criteriaID = 0; criteriaID < noOfRowtoadd; criteriaID++)
                {
                    DataRow dr = dt.NewRow();
                    rindex++;

                    dr["HiddenCriteriaId"] = rindex;
                    dr["HiddenZoneName"] = FipResultPage.GetZoneName(zoneName);
                    if (dictionary.ContainsKey("Material"))
                    {
                        // The zone name is split on ':' and the second part, trimmed, becomes
                        // Material; "Core : Glass" gives "Glass". A name with no colon throws, and
                        // FillThresholdInfo's catch then stops this measurement.
                        string[] arrZoneName = zoneName.Split(":".ToCharArray());
                        dr["Material"] = arrZoneName[1].Trim();
                    }
                    // When scratch analysis is off, all four criteria and threshold cells get
                    // "---", the defect cells included. Rows are still added so the zone keeps its
                    // criterion positions.
                    if (isScratchesActive)
                    {
                        // The count checks let the shorter list leave its cells empty in the extra
                        // rows.
                        if (scratchCriterion.Count > criteriaID)
                        {
                            if (dr.Table.Columns.Contains("ScratchesCriteria"))
                            {
                                dr["ScratchesCriteria"] = ProbeFileProcessing.SetCriteriaString(scratchCriterion[criteriaID].MinimumSize, scratchCriterion[criteriaID].MaximumSize);
                            }

                            int indexOfScratch = fipResult.Scratches.IndexOf(scratchCriterion[criteriaID]);
                            // The threshold is the tolerance count of the scratch criterion at the
                            // same position as the row.
                            int scratchThresholdData = fipResult.Scratches[criteriaID].ToleranceCount;
                            if (dr.Table.Columns.Contains("ScratchesThreshold"))
                            {
                                // Int32.MaxValue is the value shown as "Any"; any other count is
                                // written as its number.
                                dr["ScratchesThreshold"] = scratchThresholdData == System.Int32.MaxValue ? "Any" : scratchThresholdData.ToString();
                            }
                        }
                        if (defectCriterion.Count > criteriaID)
                        {
                            if (dr.Table.Columns.Contains("DefectsCriteria"))
                            {
                                dr["DefectsCriteria"] = ProbeFileProcessing.SetCriteriaString(defectCriterion[criteriaID].MinimumSize, defectCriterion[criteriaID].MaximumSize);
                            }

                            // Same as the scratch threshold: the tolerance count at this position,
                            // with Int32.MaxValue shown as "Any".
                            int defectThresholdData = fipResult.Defects[criteriaID].ToleranceCount;
                            if (dr.Table.Columns.Contains("DefectsThreshold"))
                            {
                                dr["DefectsThreshold"] = defectThresholdData == System.Int32.MaxValue ? "Any" : defectThresholdData.ToString();
                            }
                        }
                    }
                    else
                    {
                        if (dr.Table.Columns.Contains("ScratchesCriteria"))
                        {
                            dr["ScratchesCriteria"] = "---";
                        }
                        if (dr.Table.Columns.Contains("DefectsCriteria"))
                        {
                            dr["DefectsCriteria"] = "---";
                        }
                        if (dr.Table.Columns.Contains("ScratchesThreshold"))
                        {
                            dr["ScratchesThreshold"] = "---";
                        }
                        if (dr.Table.Columns.Contains("DefectsThreshold"))
                        {
                            dr["DefectsThreshold"] = "---";
                        }
                    }
                    // Both keys are written before the row is added, so the row can be joined to
                    // the other tables.
                    FillMatchId(dt, measurement, dr);
                    FillUniqueId(dt, measurement, dr);
                    dt.Rows.Add(dr);
                }
            }
        }


        /// <summary>
        ///  This method is used to fill the threshold info for Cmax V2 measure
        /// </summary>
        /// <param name="dictionary"></param>
        /// <param name="dt"></param>
        /// <param name="measurement"></param>
        private void FillThresholdInfoForCmaxV2Measure(Dictionary<string, string> dictionary, DataTable dt, IMeasurement measurement)
        {
            // Only called when the reader is a CmaxV2Measure, so the as cast succeeds. A missing
            // analysis setup adds no rows.
            AnalysisSetup analysisSetup = (measurement.MeasurementReaderObject as CmaxV2Measure).AnalysisSetup;
            if (analysisSetup == null)
                return;

            List<Zone> zonesData = analysisSetup.Zones;
            int zonecount = analysisSetup.Zones.Count;
            // Thresholds come from the zones of the analysis setup. The multi-measure variant
            // reads them from the zone analysis results of one fiber instead.
            for (int i = 0; i < zonecount; i++)
            {
                int rindex = 0;
                zoneName = zonesData[i].Name;
                isScratchesActive = zonesData[i].IsScratchesAnalysisActive;
                scratchResult = zonesData[i].ScratchesCriteria.Count;
                defectResult = zonesData[i].DefectsCriteria.Count;
                List<Criterion<Scratch>> scratchCriterion = zonesData[i].ScratchesCriteria;
                List<Criterion<Defect>> defectCriterion = zonesData[i].DefectsCriteria;

                // Same row count rule as the multi-measure filler: the larger of the scratch and
                // defect criterion counts of the zone.
                noOfRowtoadd = scratchResult >= defectResult ? scratchResult : defectResult;
                for (int criteriaID = 0; criteriaID < noOfRowtoadd; criteriaID++)
                {
                    DataRow dr = dt.NewRow();
                    rindex++;

                    dr["HiddenCriteriaId"] = rindex;
                    dr["HiddenZoneName"] = FipResultPage.GetZoneName(zoneName);
                    if (dictionary.ContainsKey("Material"))
                    {
                        string[] arrZoneName = zoneName.Split(":".ToCharArray());
                        // The same colon split as for multi-measure zones. A zone name without ':'
                        // throws, and the caller's catch stops this measurement.
                        dr["Material"] = arrZoneName[1].Trim();
                    }
                    if (isScratchesActive)
                    {
                        if (scratchCriterion.Count > criteriaID)
                        {
                            if (dr.Table.Columns.Contains("ScratchesCriteria"))
                            {
                                dr["ScratchesCriteria"] = ProbeFileProcessing.SetCriteriaString(scratchCriterion[criteriaID].MinimumSize, scratchCriterion[criteriaID].MaximumSize);
                            }

                            // Reads through analysisSetup.Zones[i], which is the same list as
                            // zonesData, so the value belongs to the criterion shown in this row.
                            int scratchThresholdData = analysisSetup.Zones[i].ScratchesCriteria[criteriaID].ToleranceCount;
                            if (dr.Table.Columns.Contains("ScratchesThreshold"))
                            {
                                dr["ScratchesThreshold"] = scratchThresholdData == System.Int32.MaxValue ? "Any" : scratchThresholdData.ToString();
                            }
                        }
                        if (defectCriterion.Count > criteriaID)
                        {
                            if (dr.Table.Columns.Contains("DefectsCriteria"))
                            {
                                dr["DefectsCriteria"] = ProbeFileProcessing.SetCriteriaString(defectCriterion[criteriaID].MinimumSize, defectCriterion[criteriaID].MaximumSize);
                            }

                            int defectThresholdData = analysisSetup.Zones[i].DefectsCriteria[criteriaID].ToleranceCount;
                            if (dr.Table.Columns.Contains("DefectsThreshold"))
                            {
                                dr["DefectsThreshold"] = defectThresholdData == System.Int32.MaxValue ? "Any" : defectThresholdData.ToString();
                            }
                        }
                    }
                    else
                    {
                        if (dr.Table.Columns.Contains("ScratchesCriteria"))
                        {
                            dr["ScratchesCriteria"] = "---";
                        }
                        if (dr.Table.Columns.Contains("DefectsCriteria"))
                        {
                            dr["DefectsCriteria"] = "---";
                        }
                        if (dr.Table.Columns.Contains("ScratchesThreshold"))
                        {
                            dr["ScratchesThreshold"] = "---";
                        }
                        if (dr.Table.Columns.Contains("DefectsThreshold"))
                        {
                            dr["DefectsThreshold"] = "---";
                        }
                    }
                    FillMatchId(dt, measurement, dr);
                    FillUniqueId(dt, measurement, dr);
                    dt.Rows.Add(dr);
                }
            }
        }

        private void FillResultInfo(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // An exception stops result filling for the current measurement only, and rows already
            // added stay in the table.
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                try
                {
                    // Same dispatch order as FillThresholdInfo: a CmaxV2Measure reader, then
                    // FIP500, then the multi-measure filler.
                    if (measurement.MeasurementReaderObject is CmaxV2Measure)
                    {
                        FillresultInfoForCmaxV2Measure(fieldMapping, dt, measurement);
                    }
                    else if (measurement is Fip500Measurement fip500)
                    {
                        FillResultInfoForFip500Measure(fieldMapping, dt, fip500);
                    }
                    else
                    {
                        FillresultInfoForCmaxV2MultiMeasure3(fieldMapping, dt, measurement);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Problem in result filling.  " + ex.Message);
                }
            }
        }
        /// <summary>
        /// This method is called back to Fill the Diagnostic Information
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        private void FillDiagnosticInfo(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Only FIP500 measurements get a diagnostics row, one each. With none selected the
            // table stays empty.
            foreach (Fip500Measurement measurement in selectedMeasurements.OfType<Fip500Measurement>())
            {
                // Without a Diagnostics mapping the method returns on the first FIP500
                // measurement, so no rows are added at all.
                if (!fieldMapping.ContainsKey("Diagnostics"))
                    return;

                DataRow dr = dt.NewRow();
                dr["Diagnostics"] = ProbeFileProcessing.GetDiagnostics(measurement);
                FillMatchId(dt, measurement, dr);
                FillUniqueId(dt, measurement, dr);
                dt.Rows.Add(dr);
            }
        }
        /// <summary>
        /// This method is called to Fill the Result Information for FIP500 Measurements
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        /// <param name="measurement"></param>
        private void FillResultInfoForFip500Measure(Dictionary<string, string> fieldMapping, DataTable dt, Fip500Measurement measurement)
        {
            // The table gets fibers × zones × criterion positions rows. For example, 2 fibers and
            // 2 zones, each zone with 3 scratch and 1 defect criteria, give 2 × 2 × 3 = 12 rows.
            foreach (FiberResult fiberResult in measurement.FiberResults)
            {
                foreach (var zoneThreshold in measurement.ZoneThresholds)
                {
                    // In area mode a zone is judged by covered-area criteria, so those lists
                    // replace the count-based criteria lists for the row count and the cell
                    // values.
                    var surfaceScratchCount = zoneThreshold.IsAreaActive ? zoneThreshold.SurfaceScratchesAreaCriterion.Count : zoneThreshold.ScratchesCriteria.Count;
                    var surfaceDefectCount = zoneThreshold.IsAreaActive ? zoneThreshold.SurfaceDefectsAreaCriterion.Count : zoneThreshold.DefectsCriteria.Count;
                    int rindex = 0;
                    // criteriaID is only the loop bound, the larger of the two counts; i is the
                    // criterion position used to index both lists.
                    for (int criteriaID = Math.Max(surfaceScratchCount, surfaceDefectCount), i = 0; i < criteriaID; i++)
                    {
                        DataRow dr = dt.NewRow();
                        rindex++;

                        dr["HiddenCriteriaId"] = rindex;
                        dr["HiddenZoneName"] = FipResultPage.GetZoneName(zoneThreshold.Name);
                        // FiberIndex is set on every row so rows of the same zone can be told
                        // apart by fiber.
                        dr["FiberIndex"] = fiberResult.FiberNumber;
                        foreach (var var in fieldMapping)
                        {
                            switch (var.Key)
                            {
                                case "FIBER":
                                    if (!dt.Columns.Contains(var.Key))
                                        break;

                                    dr[var.Key] = fiberResult.FiberNumber;
                                    break;

                                case "ScratchesCriteria":
                                    // Positions past the last scratch criterion get "---", for
                                    // example the third row of a zone with 2 scratch and 3 defect
                                    // criteria.
                                    if (dt.Columns.Contains(var.Key) && i < surfaceScratchCount)
                                    {
                                        // In area mode the cell holds the maximum covered
                                        // percentage, formatted with the invariant culture so 0.5
                                        // is written as "0.5" in any locale. Otherwise it holds
                                        // the criterion's CriteriaString.
                                        dr[var.Key] = zoneThreshold.IsAreaActive ? zoneThreshold.SurfaceScratchesAreaCriterion[i].MaxCoveredPercentage.ToString(CultureInfo.InvariantCulture) : zoneThreshold.ScratchesCriteria[i].CriteriaString;
                                    }
                                    else
                                    {
                                        dr[var.Key] = "---";
                                    }
                                    break;

                                case "ZoneName":
                                    dr["ZoneName"] = FipResultPage.GetZoneName(zoneThreshold.Name);
                                    break;

                                case "ScratchesCount":
                                    // The zone result is found by exact zone name with First,
                                    // which throws when no result has that name; FillResultInfo's
                                    // catch then ends this measurement. In count mode the scratch
                                    // result is picked by the criterion's Index, not by the row
                                    // position i.
                                    if (dt.Columns.Contains(var.Key) && i < surfaceScratchCount && fiberResult.ZoneResults?.Count > 0)
                                    {
                                        ZoneResults zoneResults = fiberResult.ZoneResults.First(a => a.Name.Equals(zoneThreshold.Name));
                                        // The object cast lets the ternary combine the string in
                                        // area mode with the integer count in count mode.
                                        dr[var.Key] = zoneThreshold.IsAreaActive ? zoneResults.SurfaceScratches[i].AreaPercentageString : (object)zoneResults.Scratches[zoneThreshold.ScratchesCriteria[i].Index].Count;
                                    }
                                    else
                                    {
                                        dr[var.Key] = "---";
                                    }
                                    break;

                                case "ZonePassFailStatusImage":
                                    if (!dt.Columns.Contains(var.Key))
                                        break;

                                    // Without zone results the status image cell stays empty.
                                    if (!(fiberResult.ZoneResults?.Count > 0))
                                        break;

                                    dr[var.Key] = PassFailImages.GetPassFailImage(FipStatusCalculation.ConvertVerdict(fiberResult.ZoneResults.First(a => a.Name.Equals(zoneThreshold.Name)).ZoneVerdict));
                                    break;

                                case "ZoneDiameter":
                                    // calculated based on internal and external diameter values
                                    if (!dt.Columns.Contains(var.Key))
                                        break;
                                    // Both diameters are needed. The cell then reads "internal ->
                                    // external", for example "0 -> 25".
                                    if (string.IsNullOrEmpty(zoneThreshold.InternalDiameter) ||
                                        string.IsNullOrEmpty(zoneThreshold.ExternalDiameter))
                                        break;

                                    dr[var.Key] = $"{zoneThreshold.InternalDiameter} -> {zoneThreshold.ExternalDiameter}";
                                    break;
                                case "Material":
                                    if (!dt.Columns.Contains(var.Key))
                                        break;

                                    // FIP500 zone names are split on '_' and the second part
                                    // becomes Material, for example "Zone_X" gives "X". A name
                                    // with no '_' throws, and the caller's catch ends this
                                    // measurement.
                                    dr[var.Key] = zoneThreshold.Name.Split('_')[1];
                                    break;
                                case "ScratchesCountPassFailStatus":
                                    if (dt.Columns.Contains(var.Key) && i < surfaceScratchCount && fiberResult.ZoneResults.Count > 0)
                                    {
                                        ZoneResults zoneResults = fiberResult.ZoneResults.First(a => a.Name.Equals(zoneThreshold.Name));
                                        // The verdict comes from the same zone result as the
                                        // count, by position in area mode and by criterion Index
                                        // in count mode.
                                        dr[var.Key] = zoneThreshold.IsAreaActive ? zoneResults.SurfaceScratches[i].Verdict : zoneResults.Scratches[zoneThreshold.ScratchesCriteria[i].Index].Verdict;
                                    }
                                    else
                                    {
                                        dr[var.Key] = "---";
                                    }
                                    break;

                                case "DefectsCriteria":
                                    if (dt.Columns.Contains(var.Key) && i < surfaceDefectCount)
                                    {
                                        // Same rule as the scratch criteria: the area criterion's
                                        // percentage in area mode, otherwise the criterion text,
                                        // and "---" past the last defect criterion.
                                        dr[var.Key] = zoneThreshold.IsAreaActive ? zoneThreshold.SurfaceDefectsAreaCriterion[i].MaxCoveredPercentage : zoneThreshold.DefectsCriteria[i].CriteriaString;
                                    }
                                    else
                                    {
                                        dr[var.Key] = "---";
                                    }
                                    break;

                                case "DefectsCount":
                                    if (dt.Columns.Contains(var.Key) && i < surfaceDefectCount && fiberResult.ZoneResults.Count > 0)
                                    {
                                        ZoneResults zoneResults = fiberResult.ZoneResults.First(a => a.Name.Equals(zoneThreshold.Name));
                                        // Same lookup as the scratch count. In count mode the
                                        // defect result is chosen by the criterion's Index.
                                        dr[var.Key] = zoneThreshold.IsAreaActive ? zoneResults.SurfaceDefects[i].AreaPercentageString : (object)zoneResults.Defects[zoneThreshold.DefectsCriteria[i].Index].Count;
                                    }
                                    else
                                    {
                                        dr[var.Key] = "---";
                                    }
                                    break;

                                case "DefectsCountPassFailStatus":
                                    if (dt.Columns.Contains(var.Key) && i < surfaceDefectCount && fiberResult.ZoneResults.Count > 0)
                                    {
                                        ZoneResults zoneResults = fiberResult.ZoneResults.First(a => a.Name.Equals(zoneThreshold.Name));
                                        dr[var.Key] = zoneThreshold.IsAreaActive ? zoneResults.SurfaceDefects[i].Verdict : zoneResults.Defects[zoneThreshold.DefectsCriteria[i].Index].Verdict;
                                    }
                                    else
                                    {
                                        dr[var.Key] = "---";
                                    }
                                    break;
                            }
                        }
                        FillMatchId(dt, measurement, dr);
                        FillUniqueId(dt, measurement, dr);
                        dt.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        /// This method is called to FIll the Threshold Info for FIP 500 Measurement 
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        /// <param name="measurement"></param>
        private void FillThresholdInfoForFip500Measure(Dictionary<string, string> fieldMapping, DataTable dt, Fip500Measurement measurement)
        {
            // A FIP500 measurement with no fiber results adds no threshold rows. Otherwise rows
            // are added per zone only, not per fiber.
            if (measurement.FiberResults.Count == 0)
                return;

            foreach (var zoneThreshold in measurement.ZoneThresholds)
            {
                var surfaceScratchCount = zoneThreshold.IsAreaActive ? zoneThreshold.SurfaceScratchesAreaCriterion.Count : zoneThreshold.ScratchesCriteria.Count;
                var surfaceDefectCount = zoneThreshold.IsAreaActive ? zoneThreshold.SurfaceDefectsAreaCriterion.Count : zoneThreshold.DefectsCriteria.Count;
                int rindex = 0;
                // Same row count as the result table: the larger of the scratch and defect
                // criterion counts in the mode chosen by IsAreaActive.
                for (int criteriaID = Math.Max(surfaceScratchCount, surfaceDefectCount), i = 0; i < criteriaID; i++)
                {
                    DataRow dr = dt.NewRow();
                    rindex++;

                    dr["HiddenCriteriaId"] = rindex;
                    dr["HiddenZoneName"] = FipResultPage.GetZoneName(zoneThreshold.Name);
                    foreach (var var in fieldMapping)
                    {
                        switch (var.Key)
                        {
                            case "ScratchesCriteria":
                                if (dt.Columns.Contains(var.Key) && i < surfaceScratchCount)
                                {
                                    dr[var.Key] = zoneThreshold.IsAreaActive
                                        ? zoneThreshold.SurfaceScratchesAreaCriterion[i].MaxCoveredPercentage
                                        : zoneThreshold.ScratchesCriteria[i].CriteriaString;
                                }
                                else
                                    dr[var.Key] = "---";
                                break;
                            case "ScratchesThreshold":
                                // Area criteria have no allowed count, so in area mode continue
                                // skips to the next mapped column and leaves this cell empty.
                                if (zoneThreshold.IsAreaActive)
                                    continue;
                                if (dt.Columns.Contains(var.Key) && i < surfaceScratchCount)
                                    dr[var.Key] = zoneThreshold.ScratchesCriteria[i].AllowedCount == -1
                                        ? CommonResources.Any
                                        : zoneThreshold.ScratchesCriteria[i].AllowedCount.ToString();
                                else
                                    dr[var.Key] = "---";
                                break;

                            case "ZoneName":
                                // When the column is missing, continue skips to the next mapped
                                // column.
                                if (!dt.Columns.Contains(var.Key))
                                    continue;
                                dr[var.Key] = FipResultPage.GetZoneName(zoneThreshold.Name);
                                break;

                            case "Material":
                                if (!dt.Columns.Contains(var.Key))
                                    continue;
                                // Same '_' split as in the result table. A name without '_'
                                // throws, and the caller's catch ends this measurement.
                                dr[var.Key] = zoneThreshold.Name.Split('_')[1];
                                break;

                            case "DefectsCriteria":
                                if (dt.Columns.Contains(var.Key) && i < surfaceDefectCount)
                                {
                                    dr[var.Key] = zoneThreshold.IsAreaActive
                                        ? zoneThreshold.SurfaceDefectsAreaCriterion[i].MaxCoveredPercentage
                                        : zoneThreshold.DefectsCriteria[i].CriteriaString;
                                }
                                else
                                    dr[var.Key] = "---";

                                break;

                            case "DefectsThreshold":
                                // Same as the scratch threshold: area mode leaves this cell empty.
                                if (zoneThreshold.IsAreaActive)
                                    continue;
                                if (dt.Columns.Contains(var.Key) && i < surfaceDefectCount)
                                    dr[var.Key] = zoneThreshold.DefectsCriteria[i].AllowedCount == -1
                                        ? CommonResources.Any
                                        : zoneThreshold.DefectsCriteria[i].AllowedCount.ToString();
                                else
                                    dr[var.Key] = "---";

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
        /// This method is used to fill the result info for Cmax V2 multi measures
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        /// <param name="measurement"></param>
        private void FillresultInfoForCmaxV2MultiMeasure3(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement)
        {
            // Returns without rows unless the reader is a CmaxV2MultiMeasures3Images with fiber
            // results.
            if (!((measurement.MeasurementReaderObject is CmaxV2MultiMeasures3Images multiMeasure)
                && multiMeasure.FiberResults != null && multiMeasure.FiberResults.Count > 0))
                return;

            // A measurement that is not a ProbeMeasurement makes this access throw, and
            // FillResultInfo's catch ends that measurement.
            int index = (measurement as ProbeMeasurement).MpoMeasurementIndex;
            if (!(multiMeasure.FiberResults[index].MFAnalysisResults != null))
                return;
            foreach (FiberZoneAnalysisResult fipResult in multiMeasure.FiberResults[index].MFAnalysisResults.FiberZoneAnalysisResults.Where(fipResult => fipResult != null))
            {
                int rindex = 0;
                zoneName = fipResult.Name;
                // The diameter text is built once per zone and written into each of its rows.
                string diameterString = ProbeFileProcessing.GetDiameterString(fipResult.InternalDiameter, fipResult.ExternalDiameter);
                isScratchesActive = fipResult.IsScratchesAnalysisActive;
                scratchResult = fipResult.Scratches.Count;
                defectResult = fipResult.Defects.Count;
                List<Criterion<Scratch>> scratchCriterion = fipResult.Scratches;
                List<Criterion<Defect>> defectCriterion = fipResult.Defects;

                noOfRowtoadd = scratchResult >= defectResult ? scratchResult : defectResult;
                for (int criteriaID = 0; criteriaID < noOfRowtoadd; criteriaID++)
                {
                    DataRow dr = dt.NewRow();
                    rindex++;

                    dr["HiddenCriteriaId"] = rindex;
                    // HiddenZoneName holds the zone name unchanged here, while the other fillers
                    // pass it through FipResultPage.GetZoneName.
                    dr["HiddenZoneName"] = zoneName;
                    // Each row of this filler gets fiber number 1 in FiberIndex and in FIBER.
                    dr["FiberIndex"] = 1;
                    if (dr.Table.Columns.Contains("FIBER"))
                    {
                        dr["FIBER"] = 1;
                    }
                    if (dr.Table.Columns.Contains("ZoneName"))
                    {
                        dr["ZoneName"] = zoneName;
                    }
                    if (dr.Table.Columns.Contains("ZoneDiameter"))
                    {
                        dr["ZoneDiameter"] = diameterString;
                    }
                    if (fieldMapping.ContainsKey("Material"))
                    {
                        string[] arrZoneName = zoneName.Split(":".ToCharArray());
                        dr["Material"] = arrZoneName[1].Trim();
                    }

                    if (isScratchesActive)
                    {
                        if (scratchCriterion.Count > criteriaID)
                        {
                            if (dr.Table.Columns.Contains("ScratchesCriteria"))
                            {
                                dr["ScratchesCriteria"] = ProbeFileProcessing.SetCriteriaString(scratchCriterion[criteriaID].MinimumSize, scratchCriterion[criteriaID].MaximumSize);
                            }
                            if (dr.Table.Columns.Contains("ScratchesCount"))
                            {
                                // Counts are shown only after the zone analysis has completed;
                                // before that the cell reads "---". The zone result is cast to
                                // ZoneAnalysisResult to read that flag.
                                dr["ScratchesCount"] = ((ZoneAnalysisResult)fipResult).AnalysisCompleted ? scratchCriterion[criteriaID].Results.Imperfections.Count.ToString() : "---";
                            }
                            if (dr.Table.Columns.Contains("ScratchesCountPassFailStatus"))
                            {
                                // The status text is "Pass" or "Fail" from the criterion's result,
                                // or the Unknown resource when analysis has not completed.
                                dr["ScratchesCountPassFailStatus"] = CalculateScratchStatus(((ZoneAnalysisResult)fipResult).AnalysisCompleted, scratchCriterion[criteriaID]);
                            }
                        }
                        if (defectCriterion.Count > criteriaID)
                        {
                            if (dr.Table.Columns.Contains("DefectsCriteria"))
                            {
                                dr["DefectsCriteria"] = ProbeFileProcessing.SetCriteriaString(defectCriterion[criteriaID].MinimumSize, defectCriterion[criteriaID].MaximumSize);
                            }
                            if (dr.Table.Columns.Contains("DefectsCount"))
                            {
                                dr["DefectsCount"] = ((ZoneAnalysisResult)fipResult).AnalysisCompleted ? defectCriterion[criteriaID].Results.Imperfections.Count.ToString() : "---";
                            }
                            if (dr.Table.Columns.Contains("DefectsCountPassFailStatus"))
                            {
                                dr["DefectsCountPassFailStatus"] = CalculateDefectStatus(((ZoneAnalysisResult)fipResult).AnalysisCompleted, defectCriterion[criteriaID]);
                            }
                        }
                    }
                    else
                    {
                        // Scratch analysis off: the criteria and count cells get "---" and both
                        // status cells get the Unknown resource text.
                        if (dr.Table.Columns.Contains("ScratchesCriteria"))
                        {
                            dr["ScratchesCriteria"] = "---";
                        }
                        if (dr.Table.Columns.Contains("ScratchesCount"))
                        {
                            dr["ScratchesCount"] = "---";
                        }
                        if (dr.Table.Columns.Contains("DefectsCriteria"))
                        {
                            dr["DefectsCriteria"] = "---";
                        }
                        if (dr.Table.Columns.Contains("DefectsCount"))
                        {
                            dr["DefectsCount"] = "---";
                        }
                        if (dr.Table.Columns.Contains("ScratchesCountPassFailStatus"))
                        {
                            dr["ScratchesCountPassFailStatus"] = Resources.Unknown;
                        }
                        if (dr.Table.Columns.Contains("DefectsCountPassFailStatus"))
                        {
                            dr["DefectsCountPassFailStatus"] = Resources.Unknown;
                        }
                    }
                    FillMatchId(dt, measurement, dr);
                    FillUniqueId(dt, measurement, dr);
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// This method is used tofill the result for Cmax V2 measures only
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        /// <param name="measurement"></param>
        private void FillresultInfoForCmaxV2Measure(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement)
        {
            // FillResultInfo only calls this for a CmaxV2Measure reader, so the first branch is
            // the one taken there. A missing setup adds no rows.
            AnalysisSetup analysisSetup = measurement.MeasurementReaderObject is CmaxV2Measure ? (measurement.MeasurementReaderObject as CmaxV2Measure).AnalysisSetup : (measurement.MeasurementReaderObject as CmaxV2MultiMeasures3Images).AnalysisSetup;
            if (analysisSetup == null)
                return;

            List<Zone> zonesData = analysisSetup.Zones;
            int zonecount = analysisSetup.Zones.Count;
            for (int i = 0; i < zonecount; i++)
            {
                int rindex = 0;
                zoneName = zonesData[i].Name;
                string diameterString = ProbeFileProcessing.GetDiameterString(zonesData[i].InternalDiameter, zonesData[i].ExternalDiameter);
                isScratchesActive = zonesData[i].IsScratchesAnalysisActive;
                scratchResult = zonesData[i].ScratchesCriteria.Count;
                defectResult = zonesData[i].DefectsCriteria.Count;
                List<Criterion<Scratch>> scratchCriterion = zonesData[i].ScratchesCriteria;
                List<Criterion<Defect>> defectCriterion = zonesData[i].DefectsCriteria;

                noOfRowtoadd = scratchResult >= defectResult ? scratchResult : defectResult;
                for (int criteriaID = 0; criteriaID < noOfRowtoadd; criteriaID++)
                {
                    DataRow dr = dt.NewRow();
                    rindex++;

                    dr["HiddenCriteriaId"] = rindex;
                    dr["HiddenZoneName"] = FipResultPage.GetZoneName(zoneName);
                    // Like the multi-measure filler, each row is for fiber 1.
                    dr["FiberIndex"] = 1;
                    if (dr.Table.Columns.Contains("FIBER"))
                    {
                        dr["FIBER"] = 1;
                    }
                    if (dr.Table.Columns.Contains("ZoneName"))
                    {
                        dr["ZoneName"] = zoneName;
                    }
                    if (dr.Table.Columns.Contains("ZonePassFailStatusImage"))
                    {
                        // The zone icon depends on whether analysis completed, which analyses are
                        // active and the zone's pass flag. When no icon is returned the cell stays
                        // empty.
                        Image passFailimage = ProbeFileProcessing.GetPassFailStatusIcon(zonesData[i].Result.AnalysisCompleted, zonesData[i].IsDefectsAnalysisActive, zonesData[i].IsScratchesAnalysisActive, zonesData[i].Result.Pass);
                        if (passFailimage != null)
                        {
                            dr["ZonePassFailStatusImage"] = passFailimage;
                        }
                    }
                    if (dr.Table.Columns.Contains("ZoneDiameter"))
                    {
                        dr["ZoneDiameter"] = diameterString;
                    }
                    if (fieldMapping.ContainsKey("Material"))
                    {
                        string[] arrZoneName = zoneName.Split(":".ToCharArray());
                        dr["Material"] = arrZoneName[1].Trim();
                    }

                    if (isScratchesActive)
                    {
                        if (scratchCriterion.Count > criteriaID)
                        {
                            if (dr.Table.Columns.Contains("ScratchesCriteria"))
                            {
                                dr["ScratchesCriteria"] = ProbeFileProcessing.SetCriteriaString(scratchCriterion[criteriaID].MinimumSize, scratchCriterion[criteriaID].MaximumSize);
                            }
                            if (dr.Table.Columns.Contains("ScratchesCount"))
                            {
                                // Counts are read from each criterion's imperfection results and
                                // are shown only when the zone analysis completed; otherwise the
                                // cell reads "---".
                                dr["ScratchesCount"] = zonesData[i].Result.AnalysisCompleted ? scratchCriterion[criteriaID].Results.Imperfections.Count.ToString() : "---";
                            }
                            if (dr.Table.Columns.Contains("ScratchesCountPassFailStatus"))
                            {
                                dr["ScratchesCountPassFailStatus"] = CalculateScratchStatus(zonesData[i].Result.AnalysisCompleted, scratchCriterion[criteriaID]);
                            }
                        }
                        if (defectCriterion.Count > criteriaID)
                        {
                            if (dr.Table.Columns.Contains("DefectsCriteria"))
                            {
                                dr["DefectsCriteria"] = ProbeFileProcessing.SetCriteriaString(defectCriterion[criteriaID].MinimumSize, defectCriterion[criteriaID].MaximumSize);
                            }
                            if (dr.Table.Columns.Contains("DefectsCount"))
                            {
                                dr["DefectsCount"] = zonesData[i].Result.AnalysisCompleted ? defectCriterion[criteriaID].Results.Imperfections.Count.ToString() : "---";
                            }
                            if (dr.Table.Columns.Contains("DefectsCountPassFailStatus"))
                            {
                                dr["DefectsCountPassFailStatus"] = CalculateDefectStatus(zonesData[i].Result.AnalysisCompleted, defectCriterion[criteriaID]);
                            }
                        }
                    }
                    else
                    {
                        // With scratch analysis off, every count and criteria cell shows "---" and
                        // the status cells show the Unknown text, as in the multi-measure filler.
                        if (dr.Table.Columns.Contains("ScratchesCriteria"))
                        {
                            dr["ScratchesCriteria"] = "---";
                        }
                        if (dr.Table.Columns.Contains("ScratchesCount"))
                        {
                            dr["ScratchesCount"] = "---";
                        }
                        if (dr.Table.Columns.Contains("DefectsCriteria"))
                        {
                            dr["DefectsCriteria"] = "---";
                        }
                        if (dr.Table.Columns.Contains("DefectsCount"))
                        {
                            dr["DefectsCount"] = "---";
                        }
                        if (dr.Table.Columns.Contains("ScratchesCountPassFailStatus"))
                        {
                            dr["ScratchesCountPassFailStatus"] = Resources.Unknown;
                        }
                        if (dr.Table.Columns.Contains("DefectsCountPassFailStatus"))
                        {
                            dr["DefectsCountPassFailStatus"] = Resources.Unknown;
                        }
                    }
                    FillMatchId(dt, measurement, dr);
                    FillUniqueId(dt, measurement, dr);
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// This method is used to Calculate the Defect status
        /// </summary>
        /// <param name="analysisCompleted"></param>
        /// <param name="criterionResult"></param>
        /// <returns></returns>
        private string CalculateDefectStatus(bool analysisCompleted, Criterion<Defect> criterionResult)
        {
            // Before analysis completes the result is the localized Unknown text. After that it is
            // the literal "Pass" or "Fail" from the criterion's result. The value is also left in
            // the status field.
            if (!analysisCompleted)
            {
                status = Resources.Unknown;
            }
            else
            {
                status = criterionResult.Results.Pass ? "Pass" : "Fail";
            }
            return status;
        }

        /// <summary>
        /// This method is used to Calculate the Scratch status
        /// </summary>
        /// <param name="analysisCompleted"></param>
        /// <param name="criterionResult"></param>
        /// <returns></returns>
        private string CalculateScratchStatus(bool analysisCompleted, Criterion<Scratch> criterionResult)
        {
            // Same rule as for defects: Unknown until analysis completes, then "Pass" or "Fail"
            // from the criterion's result.
            if (!analysisCompleted)
            {
                status = Resources.Unknown;
            }
            else
            {
                status = criterionResult.Results.Pass ? "Pass" : "Fail";
            }
            return status;
        }

        /// <summary>
        /// This method is used to fill the Custom identifiers
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        private void FillCustomIdentifiers(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // This string from the resource manager is used as the key into MeasurementData for
            // every custom identifier lookup.
            string strIdentification = ServiceRepository.CommonResourceManager.GetString("Identification");
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                // Only probe and FIP500 measurements get a row. Each row also records
                // MeasurementType.
                if (measurement is ProbeMeasurement || measurement is Fip500Measurement)
                {
                    DataRow dr = dt.NewRow();
                    foreach (KeyValuePair<string, string> var in fieldMapping)
                    {
                        // Any exception while reading one column leaves that cell empty, and
                        // filling moves on to the next column.
                        try
                        {
                            // The path has the form group.field.kind. When the kind is "Name" the
                            // field's caption is used, otherwise its DisplayValue. This order
                            // differs from the data.group.field paths used elsewhere.
                            string[] data = var.Value.Split(".".ToCharArray());
                            var fieldVariable = data[2] == "Name" ? measurement.MeasurementData[strIdentification].GroupsList[data[0]]?.Fields[data[1]]?.Caption : measurement.MeasurementData[strIdentification]?.GroupsList[data[0]]?.Fields[data[1]]?.DisplayValue;

                            if (!string.IsNullOrEmpty(fieldVariable))
                            {
                                // On a new row the cell is normally DBNull, so the value is
                                // usually stored as is. The merge only matters when the cell
                                // already holds a value.
                                dr[var.Key] = AppendContentToColumn(fieldVariable, dr[var.Key]);
                            }
                        }
                        catch { }
                    }
                    FillMatchId(dt, measurement, dr);
                    FillUniqueId(dt, measurement, dr);
                    dr["MeasurementType"] = measurement.MeasurementType;
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// This method is called to fill the Graph Image
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        /// <param name="isRoute"></param>
        private void FillGraphImage(Dictionary<string, string> fieldMapping, DataTable dt, bool isRoute)
        {
            // One try covers the whole loop, so an exception ends graph filling for all remaining
            // measurements. Rows already added stay.
            try
            {
                // Passed by ref, so GetCaptureAndResultImage can number each optical measurement
                // 1, 2, 3 in order. Other readers do not advance it.
                int count = 0;
                foreach (IMeasurement measurement in selectedMeasurements)
                {
                    // This local hides the status field of the class.
                    bool status;
                    if (measurement is ProbeMeasurement || measurement is Fip500Measurement)
                    {
                        status = true;
                    }
                    else
                    {
                        status = false;
                    }

                    if (!status)
                        continue;
                    // A graph row is built only for probe and FIP500 measurements; other kinds are
                    // skipped.
                    DataRow dr = dt.NewRow();
                    (Image captureImage, Image resultImage) = GetCaptureAndResultImage(dt, measurement, ref count);
                    foreach (KeyValuePair<string, string> var in fieldMapping)
                    {
                        switch (var.Key)
                        {
                            case "GraphImage":
                                dr[var.Key] = captureImage;
                                break;
                            case "GraphOverlayImageBtoA":
                                // Direction-specific overlay columns are filled only when the
                                // measurement's direction matches. Otherwise continue leaves the
                                // cell empty for the bidirectional update to fill.
                                if (measurement.Direction != MeasurementDirection.BA)
                                    continue;
                                dr[var.Key] = resultImage;
                                break;
                            case "GraphOverlayImageAtoB":
                                if (measurement.Direction != MeasurementDirection.AB)
                                    continue;
                                dr[var.Key] = resultImage;
                                break;
                            case "GraphOverlayImage":
                                dr[var.Key] = resultImage;
                                break;
                        }
                    }
                    FillMatchId(dt, measurement, dr);
                    FillUniqueId(dt, measurement, dr);
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Problem in Graph Image filling.  " + ex.Message);
            }
        }

        /// <summary>
        /// This method is called to get the Capture and Result Image
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="measurement"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        private static (Image captureImage, Image resultImage) GetCaptureAndResultImage(DataTable dt, IMeasurement measurement, ref int count)
        {
            Image ovelayImage = null;
            Image captureImage = null;
            // Readers that are not optical measurements get both images from ProbeFileProcessing,
            // returned in capture-then-overlay order. The count is not advanced for them.
            if (!(measurement.MeasurementReaderObject is OpticalMeasurement opticalMeasurement))
            {
                ProbeFileProcessing.GetResultAndCapturedImage(measurement, out ovelayImage, out captureImage);

                return (captureImage, ovelayImage);
            }
            // The count advances for every optical reader before the FipMeasurement check, so a
            // reader without one still uses up a number.
            count = count + 1;
            if (!(opticalMeasurement.Measurement is FipMeasurement fipMeasurement))
            {
                // An optical reader whose Measurement is not a FipMeasurement yields no images.
                return (null, null);
            }

            // The local names are crossed: resultImage holds the capture string and
            // captureImageData the result string. They are passed to GetImage in
            // capture-then-result order, the same order FillFip500FiberSummary uses.
            string resultImage = fipMeasurement.CaptureImage;
            string captureImageData = fipMeasurement.ResultImage;
            // When the measurement has exactly one fiber, that fiber's images replace the
            // measurement-level ones.
            if (fipMeasurement.Fibers?.Length == 1)
            {
                resultImage = fipMeasurement.Fibers[0]?.CaptureImage;
                captureImageData = fipMeasurement.Fibers[0]?.ResultImage;
            }
            // Images are built only for columns the table has. A table with only GraphImage never
            // builds the overlay.
            if (dt.Columns.Contains("GraphImage"))
            {
                captureImage = FipImageManagement.GetImage(resultImage, captureImageData, false, count);
            }

            if (dt.Columns.Contains("GraphOverlayImage") || dt.Columns.Contains("GraphOverlayImageAtoB") || dt.Columns.Contains("GraphOverlayImageBtoA"))
            {
                ovelayImage = FipImageManagement.GetImage(resultImage, captureImageData, true, count);
            }

            return (captureImage, ovelayImage);
        }

        /// <summary>
        /// This method is called to fill the Summary Data(Name ,Id.. etc)
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        private void FillSummaryData(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                try
                {
                    // Non-probe measurements keep this freshly created setup, and its Name is
                    // passed as the configuration name.
                    var analysisSetup = new AnalysisSetup();
                    if (measurement is ProbeMeasurement)
                    {
                        // A probe reader that is neither a CmaxV2Measure nor a multi-measure
                        // reader gives a null setup, so null is passed as the configuration name.
                        AnalysisSetup analysis = measurement.MeasurementReaderObject is CmaxV2Measure ? (measurement.MeasurementReaderObject as CmaxV2Measure).AnalysisSetup : (measurement.MeasurementReaderObject as CmaxV2MultiMeasures3Images)?.AnalysisSetup;
                        analysisSetup = analysis;
                    }

                    DataRow dr = dt.NewRow();

                    GetSummaryData(fieldMapping, measurement, dr, analysisSetup?.Name);

                    FillMatchId(dt, measurement, dr);
                    FillUniqueId(dt, measurement, dr);
                    dt.Rows.Add(dr);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Problem in summary filling.  " + ex.Message);
                }
            }
        }

        /// <summary>
        /// This method is used to get the Summary Information
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="measurement"></param>
        /// <param name="dr"></param>
        /// <param name="configurationName"></param>
        private void GetSummaryData(Dictionary<string, string> fieldMapping, IMeasurement measurement, DataRow dr, string configurationName)
        {
            // Used both for new summary rows and for rewriting an existing row with a partner
            // measurement's values. Only the mapped columns are touched.
            foreach (KeyValuePair<string, string> var in fieldMapping)
            {
                // An empty mapping value marks a computed column, handled by key. Any other value
                // is a data.group.field path whose DisplayValue is copied, with empty text when
                // the lookup gives null.
                if (string.IsNullOrEmpty(var.Value))
                {
                    switch (var.Key)
                    {
                        case "FocusLevel":
                            // For FIP500 the focus level comes from the first fiber. When there
                            // are no fibers, continue moves to the next mapped column and leaves
                            // this cell unchanged.
                            if (measurement is Fip500Measurement fip500Measurement)
                            {
                                var probeMeasurement = (OpticalMeasurement)fip500Measurement.MeasurementReaderObject;
                                if (!((probeMeasurement?.Measurement as FipMeasurement)?.Fibers?.Length > 0))
                                    continue;
                                dr[var.Key] = (probeMeasurement?.Measurement as FipMeasurement)?.Fibers[0]?.FocusLevel.ToString();
                            }
                            else
                            {
                                // Probe measurements show the focus level and likeliness in the
                                // form "{level}% ({likeliness})".
                                dr[var.Key] = string.Format("{0}% ({1})", ProbeFileProcessing.GetFocusLevel(measurement), ProbeFileProcessing.GetFocusLikeliness(measurement));
                            }
                            break;
                        case "ConfigurationName":
                            if (measurement is Fip500Measurement fip500Measurement1)
                            {
                                var probeMeasurement = (OpticalMeasurement)fip500Measurement1.MeasurementReaderObject;
                                // FIP500 takes the test configuration name from the
                                // FipMeasurement. Other measurements use the name passed in, or
                                // empty text.
                                dr[var.Key] = (probeMeasurement?.Measurement as FipMeasurement)?.TestConfiguration.TestConfigName;
                            }
                            else
                            {
                                dr[var.Key] = configurationName ?? string.Empty;
                            }
                            break;
                        case "MeasurementPassFailStatus":
                        case "ConnectorMeasurementPassFailStatusAtoB":
                        case "ConnectorMeasurementPassFailStatusBtoA":
                        case "FiberMeasurementPassFailStatusAtoB":
                        case "FiberMeasurementPassFailStatusBtoA":
                            // All five status keys get the same text, the measurement's own
                            // status. An Unknown status leaves the cell unchanged, so during the
                            // bidirectional update the kept measurement's value survives.
                            if (measurement.Status != Verdict.Unknown)
                            {
                                dr[var.Key] = measurement.Status.ToString();
                            }
                            break;
                        case "FiberPassFailStatusImage":
                        case "FiberPassFailStatusImageAtoB":
                        case "FiberPassFailStatusImageBtoA":
                        case "ConnectorPassFailStatusImageAtoB":
                        case "ConnectorPassFailStatusImageBtoA":
                        case "ConnectorPassFailStatusImage":
                        case "PassFailStatusImage":
                            // Every image key gets the same image. GetPassFailStatusImage returns
                            // null for an Unknown status or for measurements that are neither
                            // probe nor FIP500.
                            dr[var.Key] = GetPassFailStatusImage(measurement);
                            break;
                        case "AnalysisVersion":
                            // Takes the CmaxV2Measure version first, then the multi-measure
                            // version. Other readers give null.
                            dr[var.Key] = (measurement.MeasurementReaderObject as CmaxV2Measure)?.AnalysisSoftwareVersion ??
                                          (measurement.MeasurementReaderObject as CmaxV2MultiMeasures3Images)?.AnalysisSoftwareVersion;
                            break;
                    }
                }
                else
                {
                    string[] tempData = var.Value.Split(".".ToCharArray());
                    dr[var.Key] = measurement.MeasurementData[tempData[0]]?.GroupsList[tempData[1]]?.Fields[tempData[2]]?.DisplayValue ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// This method is called to get the Pass Fail Status Images
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        private object GetPassFailStatusImage(IMeasurement measurement)
        {
            // Resolves to the measurement itself only for ProbeMeasurement or Fip500Measurement;
            // other kinds give null and no image.
            IMeasurement tempMeasurement = measurement is ProbeMeasurement probeMeasurement ? (IMeasurement)probeMeasurement : measurement as Fip500Measurement;
            if (tempMeasurement != null && tempMeasurement.Status != Verdict.Unknown)
            {
                return PassFailImages.GetPassFailImage(measurement.Status);
            }
            return null;
        }

        /// <summary>
        /// This method is used to fill the Identification Information
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        private void FillIdentification(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Runs before FillDataSet may prune the list, so every selected probe or FIP500
            // measurement gets an identification row.
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement is ProbeMeasurement || measurement is Fip500Measurement)
                {
                    DataRow dr = dt.NewRow();
                    foreach (KeyValuePair<string, string> var in fieldMapping)
                    {
                        try
                        {
                            // An empty mapping value means a computed column; any other value is a
                            // data.group.field path.
                            if (string.IsNullOrEmpty(var.Value))
                            {
                                FillIdentificationForEmptyDataMapping(var, dr, measurement);
                            }
                            else
                            {
                                FillIdentificationForDataMapping(var, measurement, dr);
                            }
                        }
                        catch { }
                    }
                    // Like the custom identifiers, each row also records MeasurementType, so the
                    // table needs that column.
                    FillMatchId(dt, measurement, dr);
                    FillUniqueId(dt, measurement, dr);
                    dr["MeasurementType"] = measurement.MeasurementType;
                    dt.Rows.Add(dr);
                }
            }
        }

        private static void FillIdentificationForDataMapping(KeyValuePair<string, string> var, IMeasurement measurement, DataRow dr)
        {
            string[] data = var.Value.Split(".".ToCharArray());
            string fieldVariable;
            switch (var.Key)
            {
                case "GeoLocationHyperLink":
                    // The URL is taken only when the field is a LinkField; any other field type
                    // gives empty text.
                    fieldVariable = (measurement.MeasurementData[data[0]]?.GroupsList[data[1]]?.Fields[data[2]] as LinkField)?.Url;
                    break;
                case "LocationA":
                    fieldVariable = measurement.MeasurementData[data[0]]?.GroupsList[data[1]]?.Fields[data[2]]?.DisplayValue;
                    // When the mapped LocationA value is empty, the first field in the
                    // Identification/Identifiers group whose caption equals the LocationA resource
                    // text is used instead.
                    if (string.IsNullOrEmpty(fieldVariable))
                    {
                        foreach (Field field in measurement.MeasurementData[CommonResources.Identification]?.GroupsList[CommonResources.Identifiers]?.Fields.Where(a => a.Caption.Equals(CommonResources.LocationA)))
                        {
                            fieldVariable = field?.DisplayValue;
                            break;
                        }
                    }
                    break;
                default:
                    fieldVariable = measurement.MeasurementData[data[0]]?.GroupsList[data[1]]?.Fields[data[2]]?.DisplayValue;
                    break;
            }

            // A missing value becomes empty text rather than DBNull.
            dr[var.Key] = fieldVariable ?? string.Empty;
        }

        private void FillIdentificationForEmptyDataMapping(KeyValuePair<string, string> var, DataRow dr, IMeasurement measurement)
        {
            switch (var.Key)
            {
                case "NumberOfFiber":
                    // Counts the whole current list. FillIdentification runs before FillDataSet
                    // replaces the list, so this includes every measurement passed to the
                    // constructor, non-probe ones too.
                    dr[var.Key] = selectedMeasurements.Count;
                    break;
                case "MeasurementPassFailStatus":
                    dr[var.Key] = measurement.Status.ToString();
                    break;
                // Both spellings of the key read the same Identifiers field of the measurement
                // window.
                case "Indentifiers":
                case "Identifiers":
                    dr[var.Key] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                    break;
                case "Direction":
                    dr[var.Key] = Utilities.GetDirectionString(measurement.Direction);
                    break;
                case "MeasurementIndex":
                    // Multi-measure probes show a 1-based index, so MpoMeasurementIndex 0 is shown
                    // as "1". Other readers show empty text.
                    dr[var.Key] = measurement.MeasurementReaderObject is CmaxV2MultiMeasures3Images
                        ? (((ProbeMeasurement)measurement).MpoMeasurementIndex + 1).ToString()
                        : string.Empty;
                    break;
            }
        }

        /// <summary>
        /// This method is use to update the summary for bidirectional measurements
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        private void UpdateSummaryForBidirectionalMeasurements(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // For each recorded pair, the first summary row with that MatchID is rewritten with
            // the partner measurement's values for every mapped column. Cells that GetSummaryData
            // skips, such as an Unknown status or missing FIP500 fibers, keep the kept
            // measurement's values.
            foreach (KeyValuePair<int, IMeasurement> var in bToAData)
            {
                IMeasurement measurement = var.Value;
                DataRow[] row = dt.Select("MatchID=" + var.Key);
                if (row.Length == 0)
                    continue;
                DataRow dr = row[0];
                // The surviving row's configuration name is passed, so its ConfigurationName cell
                // keeps its value.
                GetSummaryData(fieldMapping, measurement, dr, dt.Columns.Contains("ConfigurationName") ? Convert.ToString(dr["ConfigurationName"]) : string.Empty);
            }
        }

        /// <summary>
        /// This method is called to Update Identification For Bidirectional Measurements
        /// </summary>
        /// <param name="dt"></param>
        private void UpdateIdentificationForBidirectionalMeasurements(DataTable dt)
        {
            foreach (KeyValuePair<int, IMeasurement> var in bToAData)
            {
                IMeasurement measurement = var.Value;
                DataRow[] row = dt.Select("MatchID=" + var.Key);
                if (row.Length == 0)
                    continue;
                DataRow dr = row[0];
                // The status merge happens only when the data set has a GlobalStatus table. The
                // row's status then becomes the cumulative status of the partner's verdict and the
                // kept measurement's verdict.
                if (reportDataSet.Tables.Contains("GlobalStatus"))
                {
                    dr["MeasurementPassFailStatus"] = Utilities.GetCumulativeStatus(measurement.Status.ToString(), Convert.ToString(dr["MeasurementPassFailStatus"]));
                }
            }
        }

        /// <summary>
        /// This method is use to update the Graph for bidirectional measurements
        /// </summary>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        private void UpdateGraphForBidirectionalMeasurements(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (KeyValuePair<int, IMeasurement> var in bToAData)
            {
                IMeasurement measurement = var.Value;
                DataRow[] row = dt.Select("MatchID=" + var.Key);
                if (row.Length == 0)
                    continue;

                // Only the partner's result image is needed; the captured image is discarded.
                ProbeFileProcessing.GetResultAndCapturedImage(measurement, out Image resultImage, out _);

                string direction = Utilities.GetDirectionString(measurement.Direction);
                DataRow dr = row[0];
                foreach (KeyValuePair<string, string> variable in fieldMapping)
                {
                    // Only the two direction-specific overlay columns change. Each is filled when
                    // the partner's direction string matches it, so a B->A partner fills
                    // GraphOverlayImageBtoA.
                    if (variable.Key != "GraphOverlayImageAtoB" && variable.Key != "GraphOverlayImageBtoA")
                        continue;
                    if (variable.Key == "GraphOverlayImageAtoB" && direction == "A->B")
                    {
                        dr[variable.Key] = resultImage;
                    }
                    if (variable.Key == "GraphOverlayImageBtoA" && direction == "B->A")
                    {
                        dr[variable.Key] = resultImage;
                    }
                }
            }
        }

        /// <summary>
        /// This method is called to Fill the UniqueIDs
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="measurement"></param>
        /// <param name="dr"></param>
        private void FillUniqueId(DataTable dt, IMeasurement measurement, DataRow dr)
        {
            if (dt.Columns.Contains("UniqueID"))
            {
                // The key is the test file name followed by the measurement id in angle brackets,
                // the same form FillMatchId searches for in MatchedFilesDetails.
                string uniqueName = String.Format("{0}<{1}>", measurement.TestFile.FileName, measurement.MeasurementWindowInfo.MeasurementId.Value);
                dr["UniqueID"] = uniqueName;
            }
        }

        /// <summary>
        /// This Method is CAlled to set the MatchID
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="measurement"></param>
        /// <param name="dr"></param>
        private void FillMatchId(DataTable dt, IMeasurement measurement, DataRow dr)
        {
            if (dt.Columns.Contains("MatchID"))
            {
                // The UniqueID is built the same way as in FillUniqueId and looked up in
                // MatchedFilesDetails, with escaping for the filter string. If no row is found,
                // for example when pruning removed it, MatchID stays empty.
                var drs = reportDataSet.Tables["MatchedFilesDetails"].Select("UniqueID='" + Utilities.ReplaceEscapeChars(measurement.TestFile.FileName) + "<" + measurement.MeasurementWindowInfo.MeasurementId.Value + ">'");
                if (drs.Length != 0)
                {
                    // When several rows share the UniqueID, the first row's MatchID is used.
                    dr["MatchID"] = drs[0]["MatchID"];
                }
            }
        }

        /// <summary>
        /// Merges a new value into a cell's current value. DBNull gives the new value. Otherwise
        /// the new value is split on "; ", and if the current text equals one of the parts or is
        /// blank, the new value alone is returned. For example, current "A" with new "B; C" gives
        /// "B; C; A", while current "C" gives "B; C".
        /// </summary>
        private object AppendContentToColumn(string mergedValue, object currentValue)
        {
            string merge = string.Empty;
            if (currentValue == DBNull.Value)
            {
                merge = mergedValue;
            }
            else
            {
                if (!string.IsNullOrEmpty(mergedValue))
                {
                    string[] existingValue = mergedValue.Split(new string[] { "; " }, StringSplitOptions.RemoveEmptyEntries);
                    bool valueExists = false;
                    foreach (string value in existingValue)
                    {
                        if (value == currentValue.ToString())
                        {
                            valueExists = true;
                            break;
                        }
                    }

                    if (valueExists || string.IsNullOrEmpty(currentValue.ToString().Trim()))
                    {
                        merge = mergedValue;
                    }
                    else
                    {
                        merge = mergedValue + "; " + currentValue?.ToString();
                    }
                }
                else
                {
                    // An empty new value keeps the current text unchanged.
                    merge = currentValue.ToString();
                }
            }

            return merge;
        }
    }
}
