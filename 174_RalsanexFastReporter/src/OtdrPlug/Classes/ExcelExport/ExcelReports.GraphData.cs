/*
 * Fills the image columns of Excel sheet rows from the selected OTDR, bidirectional and AXS
 * measurements. FillGraphData creates new rows, either one per measurement or one per MatchID
 * group read from the MatchedFilesDetails table. UpdateGraphData rewrites rows that already carry
 * a MatchID. FillWavelengthDependentGraphData adds one row per display trace of each AXS
 * measurement. For every mapped column, the AB, BA and BDR helpers pick a zoom option and a
 * direction for GetOtdrGraphImage, and UpdateGraphDataRow runs on the same row; the shared
 * entireEventTable field is set before those calls for a row. System.Drawing images are turned
 * into SkiaSharp images through GetSkImageFromImage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using SkiaSharp;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    internal partial class ExcelReports
    {
        /// <summary>
        /// Fills the values of a row in the Excel sheet with the OTDR graph images, events table descriptions, and event grid images.
        /// </summary>
        /// <param name="fieldMapping">The dictionary containing the field mappings for the row, where the key is the view option name and value is the column name.</param>
        /// <param name="dt">The data table representing the Excel sheet.</param>
        /// <param name="sheetName">The name of the Excel sheet currently updating.</param>
        private void FillGraphData(Dictionary<string, string> fieldMapping, DataTable dt, string sheetName)
        {
            // TWO_TEMPLATE is checked before the per-measurement sheet setting and wins over it.
            // It first writes one row per plain OTDR measurement, then one row per bidirectional
            // measurement, grouped by MatchID.
            if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.TWO_TEMPLATE))
            {
                foreach (IMeasurement measurement in this.selectedMeasurements)
                {
                    // AXS measurements get no row under this template. Bidirectional measurements
                    // are left to the MatchID pass below.
                    if (measurement is OtdrMeasurement)
                    {
                        DataRow dr = dt.NewRow();
                        List<IMeasurement> measurements = new List<IMeasurement> { measurement };
                        foreach (KeyValuePair<string, string> field in fieldMapping)
                        {
                            // Only AB and BA are dispatched here. A measurement with any other
                            // direction still gets a row, holding only what the three Fill calls
                            // below set.
                            switch (measurement.Direction)
                            {
                                case MeasurementDirection.AB:
                                    this.UpdateGraphDataRowForAbMeasurements(field.Key, measurements, dr, sheetName);
                                    break;
                                case MeasurementDirection.BA:
                                    this.UpdateGraphDataRowForBaMeasurements(field.Key, measurements, dr, sheetName);
                                    break;
                            }
                        }

                        // The identifying columns are written after the graph columns and before
                        // the row is added, so the row enters dt with all of its cells set.
                        this.FillMatchId(dt, measurement, dr);
                        FillUniqueId(dt, measurement, dr);
                        this.FillDirection(dt, measurement, dr);
                        dt.Rows.Add(dr);
                    }
                }

                // ToTable(true, "MatchID") yields the distinct MatchID values, so each group is
                // handled once even when several detail rows share an id.
                DataView dataView = new DataView(this.reportDataSet.Tables["MatchedFilesDetails"]);
                foreach (DataRow filesRow in dataView.ToTable(true, "MatchID").Rows)
                {
                    string matchId = Convert.ToString(filesRow["MatchID"]);

                    List<IMeasurement> currentMatchedBidirectionalMeasurements = new List<IMeasurement>();

                    foreach (DataRow dr in this.reportDataSet.Tables["MatchedFilesDetails"].Rows)
                    {
                        if (dr["MatchID"] != DBNull.Value && dr["MatchID"].ToString() == matchId)
                        {
                            foreach (IMeasurement measurement in this.selectedMeasurements)
                            {
                                if (measurement is BidirectionalMeasurement)
                                {
                                    // A measurement is tied to a detail row by a key of its file
                                    // name and measurement id; for example, file "a.sor" with id 3
                                    // gives "a.sor<3>". A measurement is added once for every
                                    // detail row of the group that carries its key. Rows whose
                                    // MatchID or UniqueID is DBNull never match.
                                    string uniqueId = $"{measurement.TestFile.FileName}<{measurement.MeasurementWindowInfo.MeasurementId.Value}>";
                                    if (dr["UniqueID"] != DBNull.Value && (uniqueId == dr["UniqueID"].ToString()))
                                    {
                                        currentMatchedBidirectionalMeasurements.Add(measurement);
                                    }
                                }
                            }
                        }
                    }

                    if (currentMatchedBidirectionalMeasurements.Count > 0)
                    {
                        // The event table is built once per group from all of the group's
                        // bidirectional measurements. It stays in the shared field while every row
                        // of the group is filled below.
                        this.entireEventTable = new EventTable(currentMatchedBidirectionalMeasurements, true);
                        foreach (IMeasurement measurement in currentMatchedBidirectionalMeasurements)
                        {
                            DataRow dr = dt.NewRow();
                            List<IMeasurement> measurements = new List<IMeasurement> { measurement };
                            foreach (KeyValuePair<string, string> field in fieldMapping)
                            {
                                // Bidirectional rows in this template go through
                                // UpdateGraphDataRow only; none of the direction-specific graph
                                // helpers is called for them.
                                this.UpdateGraphDataRow(field.Key, measurements, dr, sheetName);
                            }

                            this.FillMatchId(dt, measurement, dr);
                            FillUniqueId(dt, measurement, dr);
                            this.FillDirection(dt, measurement, dr);
                            dt.Rows.Add(dr);
                        }
                    }
                }
            }
            else if (ServiceRepository.ReportConfigurations.DisplayGraphPerMeasurement.Contains(sheetName))
            {
                foreach (IMeasurement measurement in this.selectedMeasurements)
                {
                    if (measurement is OtdrMeasurement || measurement is BidirectionalMeasurement || measurement is AxsMeasurement)
                    {
                        DataRow dr = dt.NewRow();

                        foreach (KeyValuePair<string, string> field in fieldMapping)
                        {
                            // The one-item list is rebuilt for each field. In the Bidir case,
                            // other lists go to the AB and BA helpers, but this list still goes to
                            // the BDR helper and to UpdateGraphDataRow.
                            List<IMeasurement> measurements = new List<IMeasurement> { measurement };
                            if (!(measurement is AxsMeasurement)) 
                            {
                                // The event table comes from the event grid's data source when
                                // isOnlyOtdrOrBdrType returns true for the selected type and an
                                // IEventGrid service is registered. Otherwise it is built from
                                // this single measurement. This runs again for every mapped field.
                                // For AXS measurements the field keeps whatever table it held
                                // before.
                                if (OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementSelectionService.SelectedType) && ServiceRepository.GetService<IEventGrid>() is IEventGrid eventGrid)
                                {
                                    this.entireEventTable = (EventTable)eventGrid.DataSource;
                                }
                                else
                                {
                                    this.entireEventTable = new EventTable(measurements, true);
                                }
                            }

                            switch (measurement.Direction)
                            {
                                case MeasurementDirection.AB:
                                    this.UpdateGraphDataRowForAbMeasurements(field.Key, measurements, dr, sheetName);
                                    break;
                                case MeasurementDirection.BA:
                                    this.UpdateGraphDataRowForBaMeasurements(field.Key, measurements, dr, sheetName);
                                    break;
                                case MeasurementDirection.Bidir:
                                    // A bidirectional measurement draws its AB and BA columns from
                                    // the single-direction measurements stored in its own test
                                    // file. Either list stays empty when the file has no
                                    // measurement of that direction.
                                    List<IMeasurement> otdrAb = new List<IMeasurement>();
                                    List<IMeasurement> otdrBa = new List<IMeasurement>();
                                    IMeasurement otdrMeasurementAb = measurement.TestFile.Measurements.Find(m => m.Direction == MeasurementDirection.AB);
                                    if (otdrMeasurementAb != null) otdrAb.Add(otdrMeasurementAb);

                                    IMeasurement otdrMeasurementBa = measurement.TestFile.Measurements.Find(m => m.Direction == MeasurementDirection.BA);
                                    if (otdrMeasurementBa != null) otdrBa.Add(otdrMeasurementBa);

                                    this.UpdateGraphDataRowForAbMeasurements(field.Key, otdrAb, dr, sheetName);
                                    this.UpdateGraphDataRowForBaMeasurements(field.Key, otdrBa, dr, sheetName);
                                    // The BDR helper runs last and writes the same AtoB and BtoA
                                    // column names as the two helpers above. So for those columns,
                                    // its image, drawn from the bidirectional measurement, is the
                                    // one that stays in the row.
                                    this.UpdateGraphDataRowForBdrMeasurements(field.Key, measurements, dr, sheetName);
                                    break;
                            }

                            if (field.Key == "LinearViewFromApplication")
                            {
                                // Application thresholds are applied just before the image is
                                // rendered and reverted right after it. AXS measurements get the
                                // fiber view of this measurement alone. Every other type gets one
                                // OTDR image drawn from all selected measurements, not only this
                                // one.
                                OtdrThresholdOperations.ApplyApplicationThresholds(measurements);
                                dr[field.Key] = measurement is AxsMeasurement ? GetSkImageFromImage(ServiceRepository.BaseOtdrGraph.GetFiberViewImage(measurement)) : GetSkImageFromImage( ServiceRepository.BaseOtdrGraph.GetOtdrImage(this.selectedMeasurements));
                                OtdrThresholdOperations.RevertApplicationThresholds(measurements);
                            }

                            this.UpdateGraphDataRow(field.Key, measurements, dr, sheetName);
                        }
                        this.FillMatchId(dt, measurement, dr);
                        FillUniqueId(dt, measurement, dr);
                        this.FillDirection(dt, measurement, dr);
                        dt.Rows.Add(dr);
                    }
                }
            }
            else
            {
                // Default mode: one row per MatchID group, with the images of all of the group's
                // measurements drawn together.
                DataRow dr;
                DataView dataView = new DataView(this.reportDataSet.Tables["MatchedFilesDetails"]);

                foreach (DataRow filesRow in dataView.ToTable(true, "MatchID").Rows)
                {
                    string matchId = Convert.ToString(filesRow["MatchID"]);

                    List<IMeasurement> currentMatchedMeasurements = new List<IMeasurement>();

                    foreach (DataRow row in this.reportDataSet.Tables["MatchedFilesDetails"].Rows)
                    {
                        if (row["MatchID"] != DBNull.Value && row["MatchID"].ToString() == matchId)
                        {
                            foreach (IMeasurement measurement in this.selectedMeasurements)
                            {
                                // Unlike the TWO_TEMPLATE pass, every selected measurement type is
                                // matched here, using the same file-name-and-id key.
                                string uniqueId = $"{measurement.TestFile.FileName}<{measurement.MeasurementWindowInfo.MeasurementId.Value}>";
                                if (row["UniqueID"] != DBNull.Value && (uniqueId == row["UniqueID"].ToString()))
                                {
                                    currentMatchedMeasurements.Add(measurement);
                                }
                            }
                        }
                    }

                    if (currentMatchedMeasurements.Count > 0)
                    {
                        dr = dt.NewRow();

                        // Measurements are split by direction. Each bidirectional measurement then
                        // adds the AB and BA measurements of its own test file to the AB and BA
                        // lists. Example: a group with one AB file and one bidirectional file
                        // whose test file holds both directions ends with two AB items and one BA
                        // item.
                        List<IMeasurement> otdrAbouts = currentMatchedMeasurements.FindAll(m => m.Direction == MeasurementDirection.AB);
                        List<IMeasurement> otdrBabouts = currentMatchedMeasurements.FindAll(m => m.Direction == MeasurementDirection.BA);
                        List<IMeasurement> otdrBothAbAndBaOfBdr = currentMatchedMeasurements.FindAll(m => m.Direction == MeasurementDirection.Bidir);

                        List<IMeasurement> bothOtdrAbout = new List<IMeasurement>();
                        foreach (IMeasurement bdrMeasurement in otdrBothAbAndBaOfBdr)
                        {
                            IMeasurement otdrMeasurementAb = bdrMeasurement.TestFile.Measurements.Find(m => m.Direction == MeasurementDirection.AB);
                            if (otdrMeasurementAb != null)
                            {
                                bothOtdrAbout.Add(otdrMeasurementAb);
                            }
                        }

                        if (otdrBothAbAndBaOfBdr.Count > 0) 
                        {
                            otdrAbouts.AddRange(bothOtdrAbout.AsEnumerable());
                            List<IMeasurement> bothOtdrBa = new List<IMeasurement>();
                            foreach (IMeasurement bdrMeasurement in otdrBothAbAndBaOfBdr)
                            {
                                IMeasurement otdrMeasurementBa = bdrMeasurement.TestFile.Measurements.Find(m => m.Direction == MeasurementDirection.BA);
                                if (otdrMeasurementBa != null)
                                {
                                    bothOtdrBa.Add(otdrMeasurementBa);
                                }
                            }
                            otdrBabouts.AddRange(bothOtdrBa.AsEnumerable());
                        }

                        foreach (KeyValuePair<string, string> field in fieldMapping)
                        {
                            // The event table is rebuilt from the whole group for each mapped
                            // field, before any helper runs for that field.
                            this.entireEventTable = new EventTable(currentMatchedMeasurements, true);
                            // When the group has a bidirectional measurement, all three helpers
                            // run, even with an empty list, and the BDR helper's image replaces
                            // the AB and BA images on the shared column names. Without one, each
                            // single-direction helper runs only when its list is non-empty.
                            if (otdrBothAbAndBaOfBdr.Count > 0)
                            {
                                this.UpdateGraphDataRowForAbMeasurements(field.Key, otdrAbouts, dr, sheetName);
                                this.UpdateGraphDataRowForBaMeasurements(field.Key, otdrBabouts, dr, sheetName);
                                this.UpdateGraphDataRowForBdrMeasurements(field.Key, otdrBothAbAndBaOfBdr, dr, sheetName);
                            }
                            else
                            {
                                if (otdrAbouts.Count > 0)
                                {
                                    this.UpdateGraphDataRowForAbMeasurements(field.Key, otdrAbouts, dr, sheetName);
                                }

                                if (otdrBabouts.Count > 0)
                                {
                                    this.UpdateGraphDataRowForBaMeasurements(field.Key, otdrBabouts, dr, sheetName);
                                }
                            }

                            this.UpdateGraphDataRow(field.Key, currentMatchedMeasurements, dr, sheetName);
                        }

                        // The identifying columns come from the group's first matched measurement,
                        // which follows the order of the MatchedFilesDetails rows.
                        this.FillMatchId(dt, currentMatchedMeasurements[0], dr);
                        FillUniqueId(dt, currentMatchedMeasurements[0], dr);
                        this.FillDirection(dt, currentMatchedMeasurements[0], dr);
                        dt.Rows.Add(dr);
                    }
                }

                // The linear view is drawn once, through IGraphService, from all selected
                // measurements, and the same SKImage object is placed in every row.
                SKImage otdrGraph = null;
                bool isLinearViewIncluded = fieldMapping.ContainsKey("LinearViewFromApplication");
                if (isLinearViewIncluded)
                {
                    otdrGraph = GetSkImageFromImage(ServiceRepository.GetService<IGraphService>().GetOtdrFibersView(this.selectedMeasurements));
                }

                if (dt.Rows.Count > 0)
                {
                    // Without a linear view column there is nothing left to write, so when rows
                    // exist the method ends here.
                    if (!isLinearViewIncluded)
                    {
                        return;
                    }

                    foreach (DataRow dataRow in dt.Rows)
                    {
                        dataRow["LinearViewFromApplication"] = otdrGraph;
                    }
                }
                else
                {
                    // When no group produced a row, the table still gets one row. It carries the
                    // linear view if that column is mapped, and the ids of the first selected
                    // measurement if there is one. The row is added to dt before its cells are
                    // set.
                    DataRow newDr = dt.NewRow();
                    dt.Rows.Add(newDr);
                    if (isLinearViewIncluded)
                    {
                        newDr["LinearViewFromApplication"] = otdrGraph;
                    }

                    if (this.selectedMeasurements.Count > 0)
                    {
                        this.FillMatchId(dt, this.selectedMeasurements[0], newDr);
                        FillUniqueId(dt, this.selectedMeasurements[0], newDr);
                        this.FillDirection(dt, this.selectedMeasurements[0], newDr);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the values of a row in the Excel sheet with the OTDR graph images, events table descriptions, and event grid images.
        /// </summary>
        /// <param name="fieldMapping">The dictionary containing the field mappings for the row, where the key is the view option name and value is the column name.</param>
        /// <param name="dt">The data table representing the Excel sheet.</param>
        /// <param name="sheetName">The name of the Excel sheet currently updating.</param>
        private void FillWavelengthDependentGraphData(Dictionary<string, string> fieldMapping, DataTable dt, string sheetName)
        {
            // Only per-measurement sheets get trace rows; for any other sheet, dt is left
            // unchanged.
            if (!ServiceRepository.ReportConfigurations.DisplayGraphPerMeasurement.Contains(sheetName))
            {
                return;
            }

            // Only AXS measurements are expanded into trace rows, each through the helper below.
            foreach (IMeasurement measurement in this.selectedMeasurements.Where(measurement => measurement is AxsMeasurement))
            {
                FillGraphDataForAxsSinglePulseTrace(fieldMapping, dt, sheetName, measurement);
            }
        }

        /// <summary>
        /// Fills the values of a row in the Excel sheet with the OTDR graph images, events table descriptions, and event grid images.
        /// </summary>
        /// <param name="fieldMapping">The dictionary containing the field mappings for the row, where the key is the view option name and value is the column name.</param>
        /// <param name="dt">The data table representing the Excel sheet.</param>
        /// <param name="sheetName">The name of the Excel sheet currently updating.</param>
        /// <param name="measurement">The OTDR measurement related to the data table rows.</param>
        private void FillGraphDataForAxsSinglePulseTrace(Dictionary<string, string> fieldMapping, DataTable dt, string sheetName, IMeasurement measurement)
        {
            // The measurement's reader object must be an OlmMeasurement. Each of its display
            // traces becomes one row, and all of these rows share this one-item measurement list.
            List<IMeasurement> currentMeasurements = new() { measurement };

            foreach (var singlePulseTrace in (measurement.MeasurementReaderObject as OlmMeasurement).ConvertToDisplayTraces())
            {
                DataRow dataRow = dt.NewRow();
                foreach (KeyValuePair<string, string> field in fieldMapping)
                {
                    // Each column first gets the image returned for this trace, or null for a
                    // column name the helper does not handle. The Wavelength column is then
                    // overwritten with the trace's nominal wavelength as text; every other column
                    // keeps the value just written.
                    dataRow[field.Key] = this.UpdateGraphDataRowForSinglePulseTrace(field.Key, currentMeasurements, singlePulseTrace, sheetName);
                    dataRow[field.Key] = field.Key == "Wavelength" ? singlePulseTrace.SelectedWavelength.NominalValue.ToString() : dataRow[field.Key];
                }

                // Trace rows use the AXS variant of the MatchID fill, and FillDirection is not
                // called for them.
                this.FillMatchIdForAxs(dt, measurement, dataRow);
                FillUniqueId(dt, measurement, dataRow);
                dt.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Converts a System.Drawing image into a SkiaSharp image by saving it as PNG into memory
        /// and decoding those bytes; a null image gives null. ToArray returns a copy of the
        /// stream's bytes, so the stream can be disposed when the method returns.
        /// </summary>
        private static SKImage GetSkImageFromImage(Image image)
        {
            if (image == null)
            {
                return null;
            }

            using MemoryStream memoryStream = new MemoryStream();
            image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
            return SKImage.FromEncodedData(memoryStream.ToArray());
        }

        /// <summary>
        /// Updates the graph data rows of the dataset that match the 'MatchID' of each entry, combining outputs of methods <see cref="UpdateGraphDataRowForAbMeasurements"/>, 
        /// <see cref="UpdateGraphDataRowForBaMeasurements"/> and <see cref="UpdateGraphDataRow"/>.
        /// </summary>
        /// <param name="fieldMapping">The dictionary containing the field mappings for the dataset, where the key is the view option name and value is the column name.</param>
        /// <param name="dt">The data table representing the graph data for Excel sheet.</param>
        /// <param name="sheetName">The name of the Excel sheet currently updating.</param>
        private void UpdateGraphData(Dictionary<string, string> fieldMapping, DataTable dt, string sheetName)
        {
            // Per-measurement sheets: each entry of aToBOrBtoAOfSorMeasurement updates a row whose
            // MatchID equals the entry's key. Only the entry's first measurement is used, so its
            // list must not be empty. Example: key 7 builds the filter "MatchID=7".
            if (ServiceRepository.ReportConfigurations.DisplayGraphPerMeasurement.Contains(sheetName))
            {
                foreach (KeyValuePair<int, List<IMeasurement>> item in this.aToBOrBtoAOfSorMeasurement)
                {
                    IMeasurement measurement = item.Value[0];
                    // Only dr[0] is updated, so further rows with the same MatchID keep their
                    // values; a key with no matching row is skipped.
                    DataRow[] dr = dt.Select("MatchID=" + item.Key);

                    if (dr.Length != 0)
                    {
                        foreach (KeyValuePair<string, string> field in fieldMapping)
                        {
                            List<IMeasurement> measurements = new List<IMeasurement> { measurement };
                            this.entireEventTable = new EventTable(measurements, true);
                            // Directions other than AB and BA get no direction-specific graph
                            // columns here, only what UpdateGraphDataRow writes.
                            switch (measurement.Direction)
                            {
                                case MeasurementDirection.AB:
                                    this.UpdateGraphDataRowForAbMeasurements(field.Key, measurements, dr[0], sheetName);
                                    break;
                                case MeasurementDirection.BA:
                                    this.UpdateGraphDataRowForBaMeasurements(field.Key, measurements, dr[0], sheetName);
                                    break;
                            }

                            this.UpdateGraphDataRow(field.Key, measurements, dr[0], sheetName);
                        }
                    }
                }
            }
            else
            {
                // Other sheets pass the entry's whole list to every helper; the direction lists
                // only decide which helpers run.
                foreach (KeyValuePair<int, List<IMeasurement>> item in this.aToBOrBtoAOfSorMeasurement)
                {
                    DataRow[] dr = dt.Select("MatchID=" + item.Key);

                    if (dr.Length != 0)
                    {
                        DataRow row = dr[0];
                        List<IMeasurement> measurements = item.Value.ToList();
                        if (measurements.Count > 0)
                        {
                            List<IMeasurement> otdrAbouts = measurements.FindAll(m => m.Direction == MeasurementDirection.AB);
                            List<IMeasurement> otdrBothAbAndBaOfBdr = measurements.FindAll(m => m.Direction == MeasurementDirection.Bidir);
                            List<IMeasurement> otdrBabouts = measurements.FindAll(m => m.Direction == MeasurementDirection.BA);
                            foreach (KeyValuePair<string, string> field in fieldMapping)
                            {
                                this.entireEventTable = new EventTable(measurements, true);
                                // If the list has any bidirectional measurement, only the AB
                                // helper runs, on the full list. Otherwise the AB and BA helpers
                                // each run when the list holds at least one measurement of their
                                // direction. Example: a list with one AB and one BA measurement
                                // runs both helpers, and each receives both measurements.
                                if (otdrBothAbAndBaOfBdr.Count > 0)
                                {
                                    this.UpdateGraphDataRowForAbMeasurements(field.Key, measurements, row, sheetName);
                                }
                                else
                                {
                                    if (otdrAbouts.Count > 0)
                                    {
                                        this.UpdateGraphDataRowForAbMeasurements(field.Key, measurements, row, sheetName);
                                    }
                                    if (otdrBabouts.Count > 0)
                                    {
                                        this.UpdateGraphDataRowForBaMeasurements(field.Key, measurements, row, sheetName);
                                    }
                                }

                                this.UpdateGraphDataRow(field.Key, measurements, row, sheetName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the data row of a dataset with graph data for AB measurements, to update graph using <see cref="GetOtdrGraphImage(List{IMeasurement}, ZoomOptions, MeasurementDirection, string, bool, bool)"/>.
        /// </summary>
        /// <param name="columnName">The column name of the parameter to be updated <c>dr</c>.</param>
        /// <param name="measurements">The list of OTDR measurements related to the data row.</param>
        /// <param name="dr">The data row to be updated. Row is a collection of columns. One row expresses to include different data such as an OTDR measurement details.</param>
        /// <param name="sheetName">The Excel sheet currently updating.</param>
        private void UpdateGraphDataRowForAbMeasurements(string columnName, List<IMeasurement> measurements, DataRow dr, string sheetName)
        {
            // Maps each AtoB column to a zoom option; any other column name leaves the row
            // unchanged. Only GraphFromApplicationAtoB depends on the template: THREE_TEMPLATE
            // draws the AB direction, and any other template draws Bidir, as the other three
            // columns always do.
            switch (columnName)
            {
                case "GraphFromApplicationAtoB":
                    if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.THREE_TEMPLATE))
                    {
                        dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphFromApplication, MeasurementDirection.AB, sheetName);

                    }
                    else
                    {
                        dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphFromApplication, MeasurementDirection.Bidir, sheetName);
                    }
                    break;

                case "GraphFullAtoB":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.Graph100Percent, MeasurementDirection.Bidir, sheetName);
                    break;

                case "GraphSelectedEventFromFileAtoB":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphSelectedEventFromFile, MeasurementDirection.Bidir, sheetName);
                    break;

                case "GraphZoomFromFileAtoB":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphManualZoomFromFile, MeasurementDirection.Bidir, sheetName);
                    break;
            }
        }

        /// <summary>
        /// Updates the data row of a dataset with graph data for BA measurements, to update graph using <see cref="GetOtdrGraphImage(List{IMeasurement}, ZoomOptions, MeasurementDirection, string, bool, bool)"/>.
        /// </summary>
        /// <param name="columnName">The column name of the parameter to be updated <c>dr</c>.</param>
        /// <param name="measurements">The list of OTDR measurements related to the data row.</param>
        /// <param name="dr">The data row to be updated. Row is a collection of columns. One row expresses to include different data such as an OTDR measurement details.</param>
        /// <param name="sheetName">The Excel sheet currently updating.</param>
        private void UpdateGraphDataRowForBaMeasurements(string columnName, List<IMeasurement> measurements, DataRow dr, string sheetName)
        {
            // Mirrors the AB helper for the BtoA columns. Under THREE_TEMPLATE,
            // GraphFromApplicationBtoA is drawn in the BA direction; every other case uses Bidir.
            // Any other column name leaves the row unchanged.
            switch (columnName)
            {
                case "GraphFromApplicationBtoA":
                    if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.THREE_TEMPLATE))
                    {
                        dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphFromApplication, MeasurementDirection.BA, sheetName);
                    }
                    else
                    {
                        dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphFromApplication, MeasurementDirection.Bidir, sheetName);
                    }
                    break;

                case "GraphFullBtoA":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.Graph100Percent, MeasurementDirection.Bidir, sheetName);
                    break;

                case "GraphSelectedEventFromFileBtoA":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphSelectedEventFromFile, MeasurementDirection.Bidir, sheetName);
                    break;

                case "GraphZoomFromFileBtoA":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphManualZoomFromFile, MeasurementDirection.Bidir, sheetName);
                    break;
            }
        }

        /// <summary>
        /// Updates the data row of a dataset with graph data for BDR measurements, to update graph using <see cref="GetOtdrGraphImage(List{IMeasurement}, ZoomOptions, MeasurementDirection, string, bool, bool)"/>.
        /// </summary>
        /// <param name="columnName">The column name of the parameter to be updated <c>dr</c>.</param>
        /// <param name="measurements">The list of OTDR measurements related to the data row.</param>
        /// <param name="dr">The data row to be updated. Row is a collection of columns. One row expresses to include different data such as an OTDR measurement details.</param>
        /// <param name="sheetName">The Excel sheet currently updating.</param>
        private void UpdateGraphDataRowForBdrMeasurements(string columnName, List<IMeasurement> measurements, DataRow dr, string sheetName)
        {
            // Unlike the AB and BA helpers, each column here is drawn in its own direction, AB for
            // the AtoB columns and BA for the BtoA columns, whatever the template. The zoom
            // options are the same four: GraphFromApplication, Graph100Percent,
            // GraphSelectedEventFromFile and GraphManualZoomFromFile.
            switch (columnName)
            {
                case "GraphFromApplicationAtoB":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphFromApplication, MeasurementDirection.AB, sheetName);
                    break;

                case "GraphFullAtoB":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.Graph100Percent, MeasurementDirection.AB, sheetName);
                    break;

                case "GraphSelectedEventFromFileAtoB":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphSelectedEventFromFile, MeasurementDirection.AB, sheetName);
                    break;

                case "GraphZoomFromFileAtoB":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphManualZoomFromFile, MeasurementDirection.AB, sheetName);
                    break;

                case "GraphFromApplicationBtoA":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphFromApplication, MeasurementDirection.BA, sheetName);
                    break;

                case "GraphFullBtoA":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.Graph100Percent, MeasurementDirection.BA, sheetName);
                    break;

                case "GraphSelectedEventFromFileBtoA":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphSelectedEventFromFile, MeasurementDirection.BA, sheetName);
                    break;

                case "GraphZoomFromFileBtoA":
                    dr[columnName] = (object)this.GetOtdrGraphImage(measurements, ZoomOptions.GraphManualZoomFromFile, MeasurementDirection.BA, sheetName);
                    break;
            }
        }

        /// <summary>
        /// Returns the image for one column of a single-pulse trace row instead of writing it, and
        /// returns null for any other column name. GraphWithYSpacing uses the same zoom as
        /// GraphFromApplication and differs only by passing true as the extra argument. All three
        /// columns are drawn in the Bidir direction, with measurements, trace, zoom and direction
        /// passed as one tuple.
        /// </summary>
        private SKImage UpdateGraphDataRowForSinglePulseTrace(string columnName, List<IMeasurement> measurements, SinglePulseTrace singlePulseTrace, string sheetName) 
        {
            switch (columnName)
            {
                case "GraphFromApplication":
                    return this.GetOtdrGraphImageForSinglePulseTrace((measurements, singlePulseTrace, ZoomOptions.GraphFromApplication, MeasurementDirection.Bidir), sheetName);
                case "GraphFull":
                    return this.GetOtdrGraphImageForSinglePulseTrace((measurements, singlePulseTrace, ZoomOptions.Graph100Percent, MeasurementDirection.Bidir), sheetName);
                case "GraphWithYSpacing":
                    return this.GetOtdrGraphImageForSinglePulseTrace((measurements, singlePulseTrace, ZoomOptions.GraphFromApplication, MeasurementDirection.Bidir), sheetName, true);
                default:
                    return null;
            }
        }
    }
}
