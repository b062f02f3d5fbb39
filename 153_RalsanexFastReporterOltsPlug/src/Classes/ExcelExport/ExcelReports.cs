/*
 * Fills the named tables of a report DataSet from a list of measurements, for export to Excel.
 * FillReportDataSet is the only public entry point. It merges the measurements into OPM loss MF
 * bidirectional form, drops unsupported types from the MatchedFilesDetails table, rewrites that
 * table per wavelength, can trim measurements to one per matched pair, and then hands each mapped
 * table to a Fill method. MatchedFilesDetails is the shared state: most Fill methods look up a
 * measurement's "file<id>" UniqueID in it to decide whether to emit rows and to copy its MatchID.
 * bidirData is written while trimming and read after the OLTS table is filled, so that order must
 * hold.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.OltsPlug.OPM;
using Ralsanex.FastReporter.OltsPlug.PPM1;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.OltsPlug.Px;
using Ralsanex.FastReporter.OltsPlug.UserInterface.Pages;
using Com.Dorlerex.Models.Opm;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using Wavelength = Ralsanex.Oltsx.Wavelength;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;


namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    /// <summary>
    /// Stateful filler meant for one use. FillReportDataSet edits MatchedFilesDetails and the
    /// measurement list in place, so calling it twice on the same instance works from already
    /// modified data.
    /// </summary>
    internal class ExcelReports
    {
        /// <summary>
        /// The DataSet being filled. Tables are found by name; MatchedFilesDetails is both read as
        /// an index and rewritten (rows removed and added) before the output tables are filled.
        /// </summary>
        private readonly DataSet reportDataSet;
        /// <summary>
        /// Outer key is a MatchID, inner key a wavelength from the match table, and the value is
        /// the OltsMeasurment found in the complementary direction for that pair. Only the first
        /// partner found for each MatchID and wavelength is kept.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, IMeasurement>> bidirData = new Dictionary<int, Dictionary<int, IMeasurement>>();
        /// <summary>
        /// Not readonly because RemoveExtraMeasurements replaces it with a filtered list. Until
        /// then it is the caller's own list, so the removals made by RemoveNotSupportedMeasurements
        /// and UpdateWavelengths also change the list the caller passed in.
        /// </summary>
        private List<IMeasurement> selectedMeasurements;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExcelReports"/> class.
        /// </summary>
        public ExcelReports(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            // Both references are stored as given; the tables and the list are edited in place
            // later.
            this.reportDataSet = excelReportDataSet;
            // The list is not copied, so the caller's list shares the removals made before
            // RemoveExtraMeasurements replaces it.
            this.selectedMeasurements = measurementList;
        }

        /// <summary>
        /// Fills the report data set.
        /// </summary>
        public void FillReportDataSet()
        {
            Dictionary<MeasurementInfo, List<MeasurementInfo>> addRemoveMeasurements;
            // The merged list goes into the static OpmFileProcessing.SelectedOpmMeasurements,
            // which UpdateMatchTable reads next. The out dictionary maps a MeasurementInfo key to
            // the entries whose match rows are to be replaced by rows for that key.
            OpmFileProcessing.SelectedOpmMeasurements = OltsFileProcessing.GetOpmLossMfBidirMeasurement(this.selectedMeasurements, out addRemoveMeasurements, false);

            // An empty supported-type list skips pruning entirely. It also keeps
            // RemoveNotSupportedMeasurements from building an empty "not in ()" filter.
            if (ServiceRepository.HaViewControllerService.MeasurementTypes.Count > 0)
            {
                this.RemoveNotSupportedMeasurements(this.reportDataSet.Tables[ReportTables.MatchedFilesDetails], ServiceRepository.HaViewControllerService.MeasurementTypes);
            }

            // Must follow the merge above, because it walks SelectedOpmMeasurements and uses
            // addRemoveMeasurements to rebuild rows in the match table.
            this.UpdateMatchTable(addRemoveMeasurements);

            // Only the value -1 skips the trimming; any other value triggers it, and the count
            // itself is not used here.
            if (ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MeasurementPerSheet != -1)
            {
                this.RemoveExtraMeasurements();
            }

            // Runs last so that every table filler sees the pruned match table and the final
            // measurement list.
            this.FillDataSet();
        }

        /// <summary>
        /// Removes the not supported measurements.
        /// </summary>
        /// <param name="matchedFileDetailsTable">The matched file details table.</param>
        /// <param name="supportedMeasurements">The supported measurement types.</param>
        private void RemoveNotSupportedMeasurements(DataTable matchedFileDetailsTable, List<string> supportedMeasurements)
        {
            // Collects the supported names as a quoted, comma-separated list for a DataTable "not
            // in" filter.
            var queryString = string.Empty;
            if (matchedFileDetailsTable.Rows.Count <= 0)
            {
                return;
            }

            foreach (var measurementType in supportedMeasurements)
            {
                string value = measurementType;
                // Both the resource text and the literal "Loss MF" are turned into the resource
                // form, and "Loss" into the Loss resource, so the filter compares against the text
                // stored in the MeasurementType column.
                if (value.Equals(Ralsanex.FastReporter.Common.Properties.Resources.Loss_MF) || value.Equals("Loss MF"))
                {
                    value = Ralsanex.FastReporter.Common.Properties.Resources.Loss_MF;
                }
                else if (value.Equals("Loss"))
                {
                    value = Ralsanex.FastReporter.Common.Properties.Resources.Loss;
                }

                // Example: supported names ["Loss MF", "OLTS"] give "'<Loss_MF text>','OLTS'", the
                // first name without a leading comma.
                queryString = string.IsNullOrEmpty(queryString) ? "'" + value + "'" : queryString + ",'" + value + "'";
            }

            // Select returns a separate array of rows, so removing rows from the table inside the
            // loop below does not disturb the iteration.
            var notSupportedMeasurements = matchedFileDetailsTable.Select("MeasurementType not in (" + queryString + ")");
            if (notSupportedMeasurements.Length == 0)
            {
                return;
            }

            foreach (var row in notSupportedMeasurements)
            {
                var fileName = row["FullFileName"];
                var measurementId = row["MeasurementID"];
                IMeasurement measurement = null;

                // Finds the measurement by exact file name and measurement ID; the first match
                // ends the search.
                foreach (var reportMeasurement in this.selectedMeasurements)
                {
                    // The window info is cast to DockWindowInfo to reach FullFileName; both
                    // comparisons use object Equals against the raw cell values.
                    if (((DockWindowInfo)reportMeasurement.MeasurementWindowInfo).FullFileName.Value.Equals(fileName) && ((reportMeasurement.MeasurementWindowInfo.MeasurementId.Value).Equals(measurementId)))
                    {
                        measurement = reportMeasurement;
                        break;
                    }
                }

                // A row is removed only when its measurement was found, so the table and the list
                // are pruned together.
                if (measurement != null)
                {
                    this.selectedMeasurements.Remove(measurement);
                    matchedFileDetailsTable.Rows.Remove(row);
                }
            }
        }

        /// <summary>
        /// Removes the extra measurements.
        /// </summary>
        private void RemoveExtraMeasurements()
        {
            var dt = this.reportDataSet.Tables[ReportTables.MatchedFilesDetails];
            var updatedMeasurements = new List<IMeasurement>();

            foreach (var measurement in this.selectedMeasurements)
            {
                var fileName = ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value.ToString();
                var measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                // UniqueID has the form "file<id>"; for example, file "trace.dat" with ID 3 gives
                // "trace.dat<3>".
                string selectedFileName = string.Format("{0}<{1}>", fileName, measurementId);
                // The file name is passed through ReplaceEscapeChars before it is embedded in the
                // filter text, and only OLTS or Loss rows count.
                var mRows = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(selectedFileName) + "' and (MeasurementType='OLTS' OR MeasurementType='Loss')");
                // A measurement with no such row is left out of updatedMeasurements, so it
                // disappears from every table filled afterwards.
                if (mRows.Length == 0)
                {
                    continue;
                }

                updatedMeasurements.Add(measurement);
                foreach (var mRow in mRows)
                {
                    int matchId = Convert.ToInt32(mRow["MatchID"]);
                    int wavelength = Convert.ToInt32(mRow[ReportTableColumn.Wavelength]);
                    string direction = Convert.ToString(mRow[MatchedFilesDetailsTable.Direction]);
                    // Other rows in the same match group and at the same wavelength, excluding
                    // this measurement's own rows.
                    var result2 = dt.Select("MatchID=" + matchId + " and Wavelength=" + wavelength + " and (MeasurementType='OLTS' OR MeasurementType='Loss') and UniqueID<>'" + Utilities.ReplaceEscapeChars(selectedFileName) + "'");
                    string complementaryDirection = string.Empty;
                    // Any direction other than these two leaves complementaryDirection empty, so
                    // no partner is recorded; the rows in result2 are still removed below.
                    switch (direction)
                    {
                        case "A->B":
                            complementaryDirection = "B->A";
                            break;
                        case "B->A":
                            complementaryDirection = "A->B";
                            break;
                    }

                    if (result2.Length != 0)
                    {
                        foreach (var row in result2)
                        {
                            var compareDirection = Convert.ToString(row[MatchedFilesDetailsTable.Direction]);
                            var wavelength1 = Convert.ToInt32(row[MatchedFilesDetailsTable.Wavelength]);
                            if (compareDirection == complementaryDirection && wavelength == wavelength1)
                            {
                                // Searches the measurement list for the OltsMeasurment that owns
                                // the partner row, skipping the measurement being processed.
                                foreach (var reportMeasurement in this.selectedMeasurements)
                                {
                                    if (reportMeasurement is OltsMeasurment && measurement != reportMeasurement)
                                    {
                                        // Reuses fileName and measurementId for the partner.
                                        // selectedFileName was already built from the outer
                                        // values, so the current row's filter is unaffected.
                                        fileName = row[ColumnName.FullFileName].ToString();
                                        measurementId = Convert.ToInt32(row["MeasurementID"].ToString());
                                        if ((((DockWindowInfo)reportMeasurement.MeasurementWindowInfo).FullFileName.Value.ToString() == fileName) && (Convert.ToInt32(reportMeasurement.MeasurementWindowInfo.MeasurementId.Value) == measurementId))
                                        {
                                            Dictionary<int, IMeasurement> dictionary;
                                            // The first partner for a MatchID creates the inner
                                            // dictionary. Later partners for the same MatchID and
                                            // wavelength are ignored, and a new wavelength is
                                            // added to the existing entry.
                                            if (!this.bidirData.ContainsKey(matchId))
                                            {
                                                dictionary = new Dictionary<int, IMeasurement>
                                                            {
                                                                { wavelength, reportMeasurement }
                                                            };
                                                this.bidirData.Add(matchId, dictionary);
                                                break;
                                            }
                                            var updValue = this.bidirData[matchId];
                                            if (updValue.ContainsKey(wavelength))
                                            {
                                                break;
                                            }
                                            updValue.Add(wavelength, reportMeasurement);
                                            break;
                                        }
                                    }
                                }
                            }

                            // Runs for every row in result2, whether or not it was the
                            // complementary direction, so all other rows for this MatchID and
                            // wavelength leave the match table.
                            dt.Rows.Remove(row);
                        }
                    }
                }
            }

            // Swaps in the filtered list, detaching the field from the caller's list. FillDataSet
            // may call this method a second time; that run works on the already trimmed table.
            this.selectedMeasurements = updatedMeasurements;
        }

        /// <summary>
        /// Fills the report data set.
        /// </summary>
        private void FillDataSet()
        {
            // The mapping is a dictionary from table name to (column key → source path or column
            // name) pairs; each Fill method interprets its own values.
            var tableCollection = DataMappingForTables.GetInstance().MapFields(this.reportDataSet);
            if (tableCollection.ContainsKey(ReportTables.Identification))
            {
                // For data sets listed as "display only matched", Identification is filled in
                // append mode from the full list, and only then are measurements trimmed. The
                // other tables see the trimmed list, but Identification does not.
                if (ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().DisplayOnlyMatchedMeasurements.Contains(this.reportDataSet.DataSetName))
                {
                    this.FillIdentification(tableCollection[ReportTables.Identification], this.reportDataSet.Tables[ReportTables.Identification], false);
                    this.RemoveExtraMeasurements();
                }
                else
                {
                    this.FillIdentification(tableCollection[ReportTables.Identification], this.reportDataSet.Tables[ReportTables.Identification], true);
                }

                // Removed so the loop below does not visit Identification again.
                tableCollection.Remove(ReportTables.Identification);
            }

            // tableCollection is not changed during the loop, so iterating it while reading other
            // entries by key is safe.
            foreach (var currentTable in tableCollection)
            {
                var currentTableName = currentTable.Key;
                var dt = this.reportDataSet.Tables[currentTableName];
                switch (currentTableName)
                {
                    case ReportTables.OLTSTable:
                        this.FillOltsTable(tableCollection[ReportTables.OLTSTable], this.reportDataSet.Tables[ReportTables.OLTSTable]);
                        // Must run after FillOltsTable, because it rewrites cells in rows that
                        // call has already added, using bidirData.
                        this.UpdateSummaryForBidirectionalMeasurements(tableCollection[ReportTables.OLTSTable], dt);
                        break;
                    case ReportTables.OLTSFiberDetails:
                        this.FillOltsFiberDetails(tableCollection[ReportTables.OLTSFiberDetails], this.reportDataSet.Tables[ReportTables.OLTSFiberDetails]);
                        break;
                    case ReportTables.OLTSSummary:
                        this.FillOltsSummary(tableCollection[ReportTables.OLTSSummary], this.reportDataSet.Tables[ReportTables.OLTSSummary]);
                        break;
                    case ReportTables.OLTSThresholds:
                        this.FillOltsThresholds(tableCollection[ReportTables.OLTSThresholds], this.reportDataSet.Tables[ReportTables.OLTSThresholds]);
                        break;
                    case ReportTables.OLTSLinkDefinition:
                        this.FillOltsLinkDefinition(tableCollection[ReportTables.OLTSLinkDefinition], this.reportDataSet.Tables[ReportTables.OLTSLinkDefinition]);
                        break;
                    case ReportTables.OLTSThresholdsStatus:
                        this.FillOltsThresholdsStatus(tableCollection[ReportTables.OLTSThresholdsStatus], this.reportDataSet.Tables[ReportTables.OLTSThresholdsStatus], this.reportDataSet.DataSetName);
                        break;
                    case ReportTables.OLTSGraph:
                        this.FillOltsGraph(tableCollection[ReportTables.OLTSGraph], this.reportDataSet.Tables[ReportTables.OLTSGraph]);
                        break;
                    case ReportTables.CustomIdentifiers:
                        this.FillCustomIdentifiers(tableCollection[ReportTables.CustomIdentifiers], this.reportDataSet.Tables[ReportTables.CustomIdentifiers]);
                        break;
                    case ReportTables.OLTSSettings:
                        FillOltsSettings(tableCollection[ReportTables.OLTSSettings], this.reportDataSet.Tables[ReportTables.OLTSSettings]);
                        break;
                    case "OltsMfNetworkApplicationSummary":
                        this.FillNetworkApplicationSummary(tableCollection["OltsMfNetworkApplicationSummary"], this.reportDataSet.Tables["OltsMfNetworkApplicationSummary"]);
                        break;
                }
            }
        }

        /// <summary>
        /// Adds one row per field in the "NetworkApplicationSummary" group of each
        /// OpmLossMeasurement's Summary data. Other measurement types add nothing.
        /// </summary>
        private void FillNetworkApplicationSummary(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var selectedMeasurement in this.selectedMeasurements)
            {
                if (!(selectedMeasurement is OpmLossMeasurement))
                {
                    continue;
                }

                // Each field in this group becomes its own output row, so a measurement with three
                // fields adds three rows.
                var standardFields = selectedMeasurement.MeasurementData[Resource.Summary].GroupsList["NetworkApplicationSummary"].Fields;
                foreach (var field in standardFields)
                {
                    DataRow row = dt.NewRow();

                    foreach (var variable in fieldMapping)
                    {
                        // Any exception while setting a cell is swallowed, which leaves that cell
                        // DBNull and still adds the row.
                        try
                        {
                            switch (variable.Key)
                            {
                                case OltsxTagReport.StandardName:
                                    if (dt.Columns.Contains(OltsxTagReport.StandardName))
                                    {
                                        row[variable.Key] = field.DisplayValue;
                                    }

                                    break;
                                case OltsxTagReport.StandardStatus:
                                    if (dt.Columns.Contains(OltsxTagReport.StandardStatus))
                                    {
                                        // A field whose Caption equals "P" gets the Thumbs_Up
                                        // resource; every other caption gets Thumbs_Down.
                                        row[variable.Key] = field.Caption.Equals("P")
                                            ? Resource.Thumbs_Up
                                            : Resource.Thumbs_Down;
                                    }

                                    break;
                            }
                        }
                        catch
                        {
                        }
                    }

                    // MatchID and UniqueID tie each row back to its measurement's match group.
                    this.FillMatchId(dt, selectedMeasurement, row);
                    FillUniqueId(dt, selectedMeasurement, row);
                    dt.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Writes exactly one row, however many measurements there are; only the OLTSReferenceUnit
        /// column is filled, from OltsFileProcessing.GetSelectedItemForLoss.
        /// </summary>
        private static void FillOltsSettings(Dictionary<string, string> fieldMapping, DataTable dataTable)
        {
            var row = dataTable.NewRow();
            foreach (var variable in fieldMapping)
            {
                if (variable.Key == "OLTSReferenceUnit")
                {
                    row[variable.Key] = OltsFileProcessing.GetSelectedItemForLoss();
                }
            }

            dataTable.Rows.Add(row);
        }

        /// <summary>
        /// Fills the custom identification.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        private void FillCustomIdentifiers(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // The localized Identification name is the key into each measurement's
            // MeasurementData.
            string identification = ServiceRepository.ResourceManager.GetString(ReportTables.Identification);

            foreach (var reportMeasurement in this.selectedMeasurements)
            {
                if (!(reportMeasurement is OltsMeasurment)
                    && !(reportMeasurement is OltsxMeasurement)
                    && !(reportMeasurement is PxLossMeasurement)
                    && !(reportMeasurement is OpmLossMeasurement)
                    && !(reportMeasurement is Ppm1Measurement))
                {
                    continue;
                }

                var dr = dt.NewRow();

                foreach (var variable in fieldMapping)
                {
                    try
                    {
                        // Splits the mapping value on dots, for example "Identifiers.Fiber
                        // ID.Value" into three parts; a value with fewer than three parts throws
                        // inside FillCaptionAndValue and is caught below.
                        string[] strings = variable.Value.Split(".".ToCharArray());
                        var value = string.Empty;
                        // Columns without a direction marker are filled for every accepted
                        // measurement.
                        if (!variable.Key.Contains("AtoB") && !variable.Key.Contains("BtoA"))
                        {
                            value = FillCaptionAndValue(identification, reportMeasurement, strings);
                        }

                        // Direction-specific columns are filled only for "Loss" measurements whose
                        // direction matches the marker; for other types those cells stay DBNull.
                        if (reportMeasurement.MeasurementType == "Loss")
                        {
                            if (variable.Key.Contains("AtoB") && reportMeasurement.Direction == MeasurementDirection.AB)
                            {
                                value = FillCaptionAndValue(identification, reportMeasurement, strings);
                            }
                            else if (variable.Key.Contains("BtoA") && reportMeasurement.Direction == MeasurementDirection.BA)
                            {
                                value = FillCaptionAndValue(identification, reportMeasurement, strings);
                            }
                        }

                        if (!string.IsNullOrEmpty(value))
                        {
                            // The row is new, so the cell is DBNull and AppendContentToColumn
                            // returns value unchanged.
                            dr[variable.Key] = ExcelReports.AppendContentToColumn(value, dr[variable.Key]);
                        }
                    }
                    catch
                    {
                    }
                }

                this.FillMatchId(dt, reportMeasurement, dr);
                FillUniqueId(dt, reportMeasurement, dr);

                // This assignment sits outside the try, so the output table must have a
                // MeasurementType column.
                dr["MeasurementType"] = reportMeasurement.MeasurementType;

                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Returns the field's Caption when the third path part is "Name", and its DisplayValue
        /// otherwise. The null-conditional operators give null when the group or field lookup
        /// returns null, and the caller then skips the cell because it is empty.
        /// </summary>
        private static string FillCaptionAndValue(string identification, IMeasurement measurement, string[] strings)
        {
            return strings[2] == "Name" ? measurement.MeasurementData[identification].GroupsList[strings[0]]?.Fields[strings[1]]?.Caption : measurement.MeasurementData[identification].GroupsList[strings[0]]?.Fields[strings[1]]?.DisplayValue;
        }

        /// <summary>
        /// Fills the OLTS link definition.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        private void FillOltsLinkDefinition(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            var table = this.reportDataSet.Tables[ReportTables.MatchedFilesDetails];
            foreach (var reportMeasurement in this.selectedMeasurements)
            {
                if (!(reportMeasurement is OltsxMeasurement)
                    && !(reportMeasurement is OpmLossMeasurement)
                    && ! (reportMeasurement is OpmLossBidirMeasurement))
                {
                    continue;
                }

                var fileName = ((DockWindowInfo)reportMeasurement.MeasurementWindowInfo).FullFileName.Value.ToString();
                var measurementId = (int)reportMeasurement.MeasurementWindowInfo.MeasurementId.Value;
                var uniqueId = string.Format("{0}<{1}>", fileName, measurementId);
                // A measurement with no match row adds no link definition row.
                var mRows = table.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                if (mRows.Length == 0)
                {
                    continue;
                }

                var dr = dt.NewRow();

                foreach (var keyVar in fieldMapping)
                {
                    var keyVarValue = keyVar.Value.Split(".".ToCharArray());
                    // Each mapping value must have three dot-separated parts, "Data.Group.Field".
                    // There is no try here, so an exception from this lookup leaves FillDataSet.
                    var field = reportMeasurement.MeasurementData[keyVarValue[0]].GroupsList[keyVarValue[1]].Fields[keyVarValue[2]];
                    // A null field leaves the cell DBNull.
                    if (field != null)
                    {
                        dr[keyVar.Key] = field.DisplayValue;
                    }
                }

                this.FillMatchId(dt, reportMeasurement, dr);
                FillUniqueId(dt, reportMeasurement, dr);
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Fills the identification.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        /// <param name="isInsertRow">if set to <c>true</c> [is insert row].</param>
        private void FillIdentification(Dictionary<string, string> fieldMapping, DataTable dt, bool isInsertRow)
        {
            foreach (var reportMeasurement in this.selectedMeasurements)
            {
                if (!(reportMeasurement is OltsMeasurment)
                    && !(reportMeasurement is OltsxMeasurement)
                    && !(reportMeasurement is PxLossMeasurement)
                    && !(reportMeasurement is OpmLossMeasurement)
                    && !(reportMeasurement is OpmLossBidirMeasurement)
                    && !(reportMeasurement is Ppm1Measurement))
                {
                    continue;
                }

                var row = dt.NewRow();
                foreach (var keyVar in fieldMapping)
                {
                    // Each case computes one column; the default case handles all keys that are
                    // plain mapping paths.
                    switch (keyVar.Key)
                    {
                        case OltsxTagReport.Direction:
                            // The direction enum is turned into a string by Utilities, then into
                            // display text by OltsProjectPropertiesSetting.
                            row[keyVar.Key] = OltsProjectPropertiesSetting.GetDirectionString(Utilities.GetDirectionString(reportMeasurement.Direction));
                            break;
                        case OltsxTagReport.MeasurementPassFailStatus:
                            row[keyVar.Key] = reportMeasurement.Status.ToString();
                            break;
                        case IdentificationTableColumns.LocationAUnitModel:
                            // Unit model, serial number and calibration date are read only when
                            // the location group lookup gives a non-null group; otherwise the cell
                            // gets an empty string.
                            Group locaUnitModel = reportMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA];
                            row[keyVar.Key] = locaUnitModel != null
                                                  ? reportMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit model"].DisplayValue
                                                  : string.Empty;
                            break;
                        case IdentificationTableColumns.LocationBUnitModel:
                            Group locBunitModel = reportMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB];
                            row[keyVar.Key] = locBunitModel != null
                                                  ? reportMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB].Fields["Unit model"].DisplayValue
                                                  : string.Empty;
                            break;
                        case IdentificationTableColumns.LocationAUnitSerialNumber:
                            Group locaUnitSrNo = reportMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA];
                            row[keyVar.Key] = locaUnitSrNo != null
                                                  ? reportMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit Serial Number"].DisplayValue
                                                  : string.Empty;
                            break;
                        case IdentificationTableColumns.LocationBUnitSerialNumber:
                            Group locBunitSrNo = reportMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB];
                            row[keyVar.Key] = locBunitSrNo != null
                                                  ? reportMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB].Fields["Unit Serial Number"].DisplayValue
                                                  : string.Empty;
                            break;
                        case IdentificationTableColumns.LocationACalibrationDate:
                            Group locaCalibrationDate = reportMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA];
                            row[keyVar.Key] = locaCalibrationDate != null
								? reportMeasurement.MeasurementData[Resources.Identification]?.GroupsList[Resources.LocationA]?.Fields["Calibration date A"]?.DisplayValue
								: string.Empty;
                            break;
                        case IdentificationTableColumns.LocationBCalibrationDate:
                            Group locBCalibrationDate = reportMeasurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB];
                            row[keyVar.Key] = locBCalibrationDate != null
								? reportMeasurement.MeasurementData[Resources.Identification]?.GroupsList[Resources.LocationB]?.Fields["Calibration date B"]?.DisplayValue
								: string.Empty;
                            break;
                        case IdentificationTableColumns.Indentifiers:
                        // The constant and the literal "Identifiers" both read the Identifiers
                        // entry of the window's ID fields.
                        case "Identifiers":
                            var indentifiers = reportMeasurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                            row[keyVar.Key] = indentifiers;
                            break;
                        case IdentificationTableColumns.FiberID:
							// Fiber, cable and location columns search the Identifiers group by
							// caption, case-insensitively, through GetFieldValue.
							row[keyVar.Key] = GetFieldValue(reportMeasurement, Resources.FiberId);
							break;
                        case IdentificationTableColumns.CableID:
							row[keyVar.Key] = GetFieldValue(reportMeasurement, Resources.CABLE_ID);
							break;
                        case IdentificationTableColumns.LocationA:
							row[keyVar.Key] = GetFieldValue(reportMeasurement, Resources.LocationA);
							break;
                        case IdentificationTableColumns.LocationB:
							// Location B's caption is looked up through
							// OltsProjectPropertiesSetting's resource manager rather than the
							// Resources class.
							row[keyVar.Key] = GetFieldValue(reportMeasurement, OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB"));
							break;
                        case OltsxTagReport.TestType:
                            // The Loss_MF type is shown as "OPM Loss MF"; every other type is
                            // written as it stands.
                            row[keyVar.Key] = reportMeasurement.MeasurementType.Equals(Resources.Loss_MF) ? "OPM Loss MF" : reportMeasurement.MeasurementType;
                            break;
                        default:
                            var value = string.Empty;
                            string[] fullValue = keyVar.Value.Split(".".ToCharArray());
                            // Mapping values for the default case must have three dot-separated
                            // parts; this line is outside the try, so a shorter value throws out
                            // of the method.
                            var field = reportMeasurement.MeasurementData[fullValue[0]].GroupsList[fullValue[1]].Fields[fullValue[2]];
                            if (field != null)
                            {
                                value = field.DisplayValue;
                            }

                            double number;
                            // Values that parse as a double get a leading apostrophe, Excel's
                            // marker for text, so Excel keeps them as typed instead of converting
                            // them to numbers.
                            if (double.TryParse(value, out number))
                            {
                                value = "'" + value;
                            }

                            try
                            {
                                // In append mode on this fresh row, the cell is still DBNull, so
                                // AppendContentToColumn stores the value as is.
                                if (isInsertRow)
                                {
                                    row[keyVar.Key] = value;
                                }
                                else
                                {
                                    row[keyVar.Key] = AppendContentToColumn(value, row[keyVar.Key]);
                                }
                            }
                            catch
                            {
                            }

                            break;
                    }
                }

                this.FillMatchId(dt, reportMeasurement, row);
                FillUniqueId(dt, reportMeasurement, row);

                // This assignment is outside the try, so the table must have the MeasurementType
                // column.
                row[ReportTableColumn.MeasurementType] = reportMeasurement.MeasurementType;
                dt.Rows.Add(row);
            }
        }

        /// <summary>
        /// Returns the DisplayValue of the first field in the Identification/Identifiers group
        /// whose caption equals fieldName, ignoring case. Returns an empty string when the field
        /// list is null or nothing matches.
        /// </summary>
        private static string GetFieldValue(IMeasurement measurement, string fieldName)
        {
            var value = string.Empty;
            var fields = measurement.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields;
            if (fields == null)
            {
                return value;
            }

            // Both sides are lower-cased with the current culture before comparison, so "Fiber ID"
            // matches "fiber id".
            var field = fields.FirstOrDefault(a => a.Caption.ToLower().Equals(fieldName.ToLower()));
            if (field != null)
            {
                value = field.DisplayValue;
            }

            return value;
        }

        /// <summary>
        /// Updates the match table.
        /// </summary>
        /// <param name="addRemoveMeasurements"></param>
        private void UpdateMatchTable(Dictionary<MeasurementInfo, List<MeasurementInfo>> addRemoveMeasurements)
        {
            var updDataTable = this.reportDataSet.Tables[ReportTables.MatchedFilesDetails];
            // Iterates a snapshot of SelectedOpmMeasurements; UpdateWavelengths removes items from
            // selectedMeasurements, not from this copy.
            var copySelectedMeasurements = new List<IMeasurement>(OpmFileProcessing.SelectedOpmMeasurements);

            foreach (var measurement in copySelectedMeasurements)
            {
                if (!(measurement is OltsMeasurment)
                    && !(measurement is OltsxMeasurement)
                    && !(measurement is PxLossMeasurement)
                    && !(measurement is Ppm1Measurement))
                {
                    if (addRemoveMeasurements.Count > 0)
                    {
                        // Set once per measurement, not per dictionary entry, so after the first
                        // successful replacement the key lookup is skipped for every later entry
                        // of this measurement.
                        bool updatedTypeReferenceUnit = false;
                        // The wavelengths come from the measurement being iterated and are written
                        // under the dictionary key's file name.
                        var waveLength = GetWavelengths(measurement);
                        foreach (var keyValPair in addRemoveMeasurements)
                        {
                            foreach (var removeFilePath in keyValPair.Value)
                            {
                                // Finds the match row of each entry to be replaced, by full file
                                // name and measurement ID.
                                var results = updDataTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(removeFilePath.FileName) + "' and MeasurementID=" + removeFilePath.MeasurementId);
                                if (results.Length != 0)
                                {
                                    // Only the first row found is read and removed; the MatchID,
                                    // Identifier and MeasurementOrder it carried are reused for
                                    // the key's new rows.
                                    var valueMatchTuple = GetValueMatchData(results);
                                    var matchId = valueMatchTuple.matchId;
                                    var identifier = valueMatchTuple.identifier;
                                    var measurementOrder = valueMatchTuple.measurementOrder;
                                    updDataTable.Rows.Remove(results[0]);

                                    // A MatchID of -1 removes the old row without adding
                                    // replacements.
                                    if (matchId != -1)
                                    {
                                        updatedTypeReferenceUnit = true;
                                        AddWavelengthDetailInMatchedFiles(waveLength, updDataTable, matchId, measurementOrder, keyValPair, identifier);
                                    }
                                }
                            }

                            if (updatedTypeReferenceUnit)
                            {
                                continue;
                            }

                            // Fallback when nothing was replaced: the key's own match row gives
                            // the match data, and that row is kept alongside the new wavelength
                            // rows.
                            var searchResult = updDataTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(keyValPair.Key.FileName) + "' and MeasurementID=" + keyValPair.Key.MeasurementId);
                            if (searchResult.Length == 0)
                            {
                                continue;
                            }

                            (var searchMatchId, var searchIdentifier, var searchMeasurementOrder) = GetValueMatchData(searchResult);

                            AddWavelengthDetailInMatchedFiles(waveLength, updDataTable, searchMatchId, searchMeasurementOrder, keyValPair, searchIdentifier);
                        }
                    }
                    else
                    {
                        ExcelReports.UpdateWavelengths(measurement, updDataTable, this.selectedMeasurements);
                    }
                }
                else
                {
                    ExcelReports.UpdateWavelengths(measurement, updDataTable, this.selectedMeasurements);
                }
            }
        }

        /// <summary>
        /// Fits one measurement's match rows to its wavelength list. Example: one existing row and
        /// wavelengths [1310, 1550] give that row Wavelength 1310 with the window's direction, plus
        /// a new row for 1550 with the same MatchID and MeasurementOrder. With two or more existing
        /// rows, every wavelength is added as a new row and the old rows stay.
        /// </summary>
        private static void UpdateWavelengths(IMeasurement measurement, DataTable matchTable, List<IMeasurement> selectedMeasurements)
        {
            var fileName = ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value.ToString();
            var measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;

            var waveLengths = GetWavelengths(measurement);
            // A measurement whose result table yields no wavelengths is left untouched, in the
            // table and in the list.
            if (waveLengths.Count <= 0)
            {
                return;
            }

            var result = matchTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "' and MeasurementID=" + measurementId);
            if (result.Length == 0)
            {
                // A measurement with no match row is dropped from the selected list, so no later
                // table shows it.
                selectedMeasurements.Remove(measurement);
                return;
            }

            var i = 0;

            foreach (var waveLength in waveLengths)
            {
                if (result.Length == 1 && i == 0)
                {
                    result[0][ReportTableColumn.Wavelength] = waveLength;
                    result[0][ColumnName.Direction] = ((DockWindowInfo)measurement.MeasurementWindowInfo).Direction.Value;
                }
                else
                {
                    AddNewRowInMatchedTable(matchTable, measurement, waveLength, result, measurementId, fileName);
                }

                i++;
            }
        }

        /// <summary>
        /// Reads MatchID, Identifier and MeasurementOrder from the first row only; rows after it
        /// are ignored.
        /// </summary>
        private static (int matchId, string identifier, int measurementOrder) GetValueMatchData(DataRow[] rows)
        {
            int matchId = Convert.ToInt32(rows[0]["MatchID"]);
            string identifier = Convert.ToString(rows[0]["Identifier"]);
            int measurementOrder = Convert.ToInt32(rows[0]["MeasurementOrder"]);

            return (matchId, identifier, measurementOrder);
        }

        /// <summary>
        /// Adds one match row per wavelength for the key measurement, all typed Loss_MF. The
        /// Direction column is not set on these rows.
        /// </summary>
        private static void AddWavelengthDetailInMatchedFiles(List<string> wavelengths, DataTable matchTable, int matchId, int measurementOrder,
            KeyValuePair<MeasurementInfo, List<MeasurementInfo>> keyValPair, string identifier)
        {
            foreach (var wavelength in wavelengths)
            {
                DataRow updDataRow = matchTable.NewRow();
                updDataRow["MatchID"] = matchId;
                updDataRow["MeasurementOrder"] = measurementOrder;
                updDataRow["Wavelength"] = wavelength;
                updDataRow["FullFileName"] = keyValPair.Key.FileName;
                updDataRow["Identifier"] = identifier;
                // Same "file<id>" UniqueID form that FillMatchId and FillUniqueId build, so later
                // lookups find these rows.
                updDataRow["UniqueID"] = keyValPair.Key.FileName + "<" + keyValPair.Key.MeasurementId + ">";
                updDataRow["MeasurementID"] = keyValPair.Key.MeasurementId;
                updDataRow["MeasurementType"] = Resources.Loss_MF;
                matchTable.Rows.Add(updDataRow);
            }
        }
        /// <summary>
        /// Appends one match row for an extra wavelength, copying MatchID and MeasurementOrder from
        /// the first existing row of the same measurement.
        /// </summary>
        private static void AddNewRowInMatchedTable(DataTable matchTable, IMeasurement measurement, string waveLength, DataRow[] result, int measurementId,
            string fileName)
        {
            var newRow = matchTable.NewRow();
            // UniqueID is built from TestFile.FileName, while FullFileName uses the window info
            // path; FillMatchId looks rows up by the TestFile.FileName form.
            var selectedFileName = string.Format("{0}<{1}>", measurement.TestFile.FileName, measurement.MeasurementWindowInfo.MeasurementId.Value);
            newRow["UniqueID"] = selectedFileName;
            newRow["Wavelength"] = waveLength;
            newRow["MatchID"] = result[0]["MatchID"];
            newRow["MeasurementID"] = measurementId;
            newRow["FullFileName"] = fileName;
            newRow["MeasurementType"] = measurement.MeasurementType;
            newRow["Direction"] = ((DockWindowInfo)measurement.MeasurementWindowInfo).Direction.Value;
            newRow["MeasurementOrder"] = result[0]["MeasurementOrder"];
            matchTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Picks the measurement's result page by runtime type, and for other types by
        /// MeasurementType ("Loss" for unidirectional, "OLTS" for bidirectional). The type checks
        /// run in order, so a type that matches an earlier check never reaches a later one.
        /// </summary>
        private static List<string> GetWavelengths(IMeasurement measurement)
        {
            DataTable resultDataTable = null;
            if (measurement is OltsMeasurment)
            {
                resultDataTable = ((ResultDataTable)measurement.MeasurementResultData["OltsTablePage"]);
            }
            else if (measurement is PxLossMeasurement || measurement is OpmLossMeasurement || measurement is OpmLossBidirMeasurement || measurement is Ppm1Measurement)
            {
                resultDataTable = ((ResultDataTable)measurement.MeasurementResultData["OltsSingdiTablePage"]);
            }
            else
            {
                if (measurement.MeasurementType.Equals(Resource.Loss))
                {
                    resultDataTable = ((ResultDataTable)measurement.MeasurementResultData["iOltsUnidirTablePage"]);
                }
                else if (measurement.MeasurementType.Equals("OLTS"))
                {
                    resultDataTable = ((ResultDataTable)measurement.MeasurementResultData["iOltsBidirTablePage"]);
                }
            }

            return GetWavelengthsFromResultTable(resultDataTable, OltsResultsColumnsName.WaveLength);
        }

        /// <summary>
        /// Gets wavelengths from the <see cref="DataTable"/> mentioned.
        /// </summary>
        /// <param name="resultDataTable">The result data table containing the <see cref="DataTable"/>.</param>
        /// <param name="wavelengthColumn">The wavelength column.</param>
        /// <returns>The List of wavelengths present in the result data table.</returns>
        private static List<string> GetWavelengthsFromResultTable(DataTable resultDataTable, string wavelengthColumn)
        {
            var wavelengthList = new List<string>();
            if (resultDataTable == null)
            {
                return wavelengthList;
            }

            foreach (DataRow row in resultDataTable.Rows)
            {
                // When an MpoFlag column exists, only rows flagged "C" count. Example: rows
                // flagged F, C, F at 1310 give a single "1310". Without that column every row
                // counts.
                if (resultDataTable.Columns.Contains("MpoFlag") && row["MpoFlag"].ToString() != "C")
                {
                    continue;
                }

                var waveLength = Convert.ToString(row[wavelengthColumn]);
                wavelengthList.Add(waveLength);
            }

            return wavelengthList;
        }

        /// <summary>
        /// Fills the olts table.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        private void FillOltsTable(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var reportMeasurement in this.selectedMeasurements)
            {
                if (reportMeasurement is PxLossMeasurement || reportMeasurement is Ppm1Measurement)
                {
                    this.FillPxOltsTable(reportMeasurement, fieldMapping, dt);
                }
                else if (reportMeasurement is OltsMeasurment)
                {
                    this.FillOltsMeasurementTable(reportMeasurement, fieldMapping, dt);
                }
                else if (reportMeasurement is OltsxMeasurement)
                {
                    this.FillOltsxMeasurementTable(reportMeasurement, fieldMapping, dt);
                }
                else if (reportMeasurement is OpmLossMeasurement || reportMeasurement is OpmLossBidirMeasurement)
                {
                    this.FillOpmLossMfOltsTable(reportMeasurement, fieldMapping, dt);
                }
            }
        }

        /// <summary>
        /// Adds one OLTS table row per result row of an OPM loss or OPM loss bidirectional
        /// measurement, skipping rows flagged "F". Rows flagged "C" or anything else are kept.
        /// </summary>
        private void FillOpmLossMfOltsTable(IMeasurement measurement, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            var measurementValue = measurement.MeasurementResultData["OltsSingdiTablePage"];
            // A missing result page adds nothing for this measurement.
            if (measurementValue == null)
            {
                return;
            }

            foreach (DataRow resultRow in measurementValue.Rows)
            {
                // Equals on the cell object compares string content, so a DBNull flag never equals
                // "F" and that row is kept.
                if (resultRow["MpoFlag"].Equals("F"))
                {
                    continue;
                }

                DataRow dr = dt.NewRow();

                foreach (var variable in fieldMapping)
                {
                    switch (variable.Key)
                    {
                        case ExcelColumnName.Wavelength:
                            {
                                dr[variable.Key] = resultRow[Resource.RT_WaveLength];
                                break;
                            }

                        case "OLTSLossAB":
                            {
                                // The loss column name is built as "<Loss> (<power unit>)"; the
                                // cell is written only when that column exists and holds a value.
                                if (measurementValue.Columns.Contains($"{Resource.Loss} ({Resource.Loss_PowerUnit})") && resultRow[$"{Resource.Loss} ({Resource.Loss_PowerUnit})"] != DBNull.Value)
                                {
                                    dr[variable.Key] = resultRow[$"{Resource.Loss} ({Resource.Loss_PowerUnit})"];
                                }

                                break;
                            }

                        case "AverageLoss":
                            {
                                if (measurementValue.Columns.Contains(Resource.AverageLossWithUnit))
                                {
                                    dr[variable.Key] = resultRow[Resource.AverageLossWithUnit].ToString();
                                }

                                break;
                            }

                        case "AverageLossPassFailStatus":
                            {
                                if (measurementValue.Columns.Contains("avgloss"))
                                {
                                    // Cells holding verdicts are cast straight to the Verdict enum
                                    // and written as the enum name.
                                    dr[variable.Key] = ((Verdict)resultRow["avgloss"]).ToString();
                                }

                                break;
                            }

                        case "OLTSLossABPassFailStatus":
                            {
                                if (measurementValue.Columns.Contains("lossab") && resultRow["lossab"] != DBNull.Value)
                                {
                                    dr[variable.Key] = ((Verdict)resultRow["lossab"]).ToString();
                                }

                                break;
                            }

                        case "LengthPassFailVerdict":
                            {
                                // DBNull.ToString() is empty, so a missing length status skips the
                                // cell instead of failing the cast.
                                if (measurementValue.Columns.Contains(Resources.Length) && resultRow["LengthStatus"]?.ToString() != string.Empty)
                                {
                                    dr[variable.Key] = OpmFileProcessing.GetStatus((Verdict)resultRow["LengthStatus"]);
                                }

                                break;
                            }

                        case ExcelColumnName.FiberLength:
                            {
                                dr[variable.Key] = resultRow[Resources.Length];
                                break;
                            }

                        case ExcelColumnName.ReferenceMethod:
                            {
                                dr[variable.Key] = resultRow[Resource.RT_ReferenceMethod];
                                break;
                            }

                        case ExcelColumnName.TestCord:
                            {
                                dr[variable.Key] = resultRow[Resource.TestCord];
                                break;
                            }

                        case ExcelColumnName.FiberType:
                            {
                                dr[variable.Key] = resultRow[Resource.Fiber_Type];
                                break;
                            }

                        case ExcelColumnName.Polarity:
                            {
                                dr[variable.Key] = resultRow[Resource.Polarity];
                                break;
                            }

                        case "PolarityVerdict":
                            {
                                if (resultRow["PolarityVerdict"] != DBNull.Value)
                                {
                                    dr[variable.Key] = ((Verdict)resultRow["PolarityVerdict"]).ToString();
                                }

                                break;
                            }

                        case ExcelColumnName.RefAB:
                            {
                                if (measurementValue.Columns.Contains(Resources.ReferencePower))
                                {
                                    dr[variable.Key] = resultRow[Resources.ReferencePower];
                                }

                                break;
                            }

                        case ExcelColumnName.ReferenceDateTime:
                            {
                                dr[variable.Key] = resultRow[Resource.ReferenceDateTime];
                                break;
                            }
                    }
                }

                // MatchID and UniqueID are filled after the mapped columns; the two calls write
                // different columns, so their order does not matter.
                FillUniqueId(dt, measurement, dr);
                this.FillMatchId(dt, measurement, dr);
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Adds one fiber detail row per result row of Loss_MF and Loss_MF_BDR measurements,
        /// skipping rows flagged "C". This is the reverse of the OLTS table, which skips "F".
        /// </summary>
        private void FillOltsFiberDetails(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var measurement in this.selectedMeasurements)
            {
                if (!measurement.MeasurementType.Equals(Resources.Loss_MF) && !measurement.MeasurementType.Equals(Resources.Loss_MF_BDR))
                {
                    continue;
                }

                var table = measurement.MeasurementResultData["OltsSingdiTablePage"];
                if (table == null)
                {
                    continue;
                }

                foreach (DataRow resultRow in table.Rows)
                {
                    if (resultRow["MpoFlag"].Equals("C"))
                    {
                        continue;
                    }

                    DataRow row = dt.NewRow();

                    foreach (var variable in fieldMapping)
                    {
                        switch (variable.Key)
                        {
                            case ExcelColumnName.Wavelength:
                                // Takes the text after the first '>' in the measurement ID cell;
                                // for "A<2>1550" the cell gets "1550". A value without '>' throws
                                // out of the method.
                                row[variable.Key] = resultRow[Resource.Measurement_ID].ToString().Split('>')[1];
                                break;
                            case "Loss":
                                if (table.Columns.Contains($"{Resource.Loss} ({Resource.Loss_PowerUnit})"))
                                {
                                    row[variable.Key] = resultRow[$"{Resource.Loss} ({Resource.Loss_PowerUnit})"];
                                }

                                break;
                            case "LossAB":
                                if (table.Columns.Contains(Resource.RT_LossAB))
                                {
                                    row[variable.Key] = resultRow[Resource.RT_LossAB];
                                }

                                break;
                            case "LossBA":
                                if (table.Columns.Contains(Resource.RT_LossBA))
                                {
                                    row[variable.Key] = resultRow[Resource.RT_LossBA];
                                }

                                break;
                            case "AverageLoss":
                                if (table.Columns.Contains(Resource.AverageLossWithUnit))
                                {
                                    row[variable.Key] = resultRow[Resource.AverageLossWithUnit];
                                }

                                break;
                            case "AverageLossPassFailStatus":
                                if (table.Columns.Contains("avgloss"))
                                {
                                    row[variable.Key] = ((Verdict)resultRow["avgloss"]).ToString();
                                }

                                break;
                            case ExcelColumnName.FiberID:
                                row[variable.Key] = resultRow[Resource.FiberID];
                                break;
                            case "LossPassFailStatus":
                                if (table.Columns.Contains("lossab") && resultRow["lossab"] != DBNull.Value)
                                {
                                    row[variable.Key] = ((Verdict)resultRow["lossab"]).ToString();
                                }

                                break;
                            case "LossPassFailStatusAB":
                                if (table.Columns.Contains("LossAbVerdict") && resultRow["LossAbVerdict"] != DBNull.Value)
                                {
                                    row[variable.Key] = ((Verdict)resultRow["LossAbVerdict"]).ToString();
                                }

                                break;
                            case "LossPassFailStatusBA":
                                if (table.Columns.Contains("LossBaVerdict") && resultRow["LossBaVerdict"] != DBNull.Value)
                                {
                                    row[variable.Key] = ((Verdict)resultRow["LossBaVerdict"]).ToString();
                                }

                                break;
                            case ExcelColumnName.Reference:
                                if (table.Columns.Contains(Resources.ReferencePower))
                                {
                                    row[variable.Key] = resultRow[Resources.ReferencePower];
                                }

                                break;
                            case ExcelColumnName.ReferenceAB:
                                if (table.Columns.Contains(Resources.ReferencePowerAB))
                                {
                                    row[variable.Key] = resultRow[Resources.ReferencePowerAB];
                                }

                                break;
                            case ExcelColumnName.ReferenceBA:
                                if (table.Columns.Contains(Resources.ReferencePowerBA))
                                {
                                    row[variable.Key] = resultRow[Resources.ReferencePowerBA];
                                }

                                break;
                        }
                    }

                    // UniqueFiberID comes from the result row, while UniqueID and MatchID describe
                    // the whole measurement.
                    FillUniqueFiberId(dt, row, resultRow);
                    FillUniqueId(dt, measurement, row);
                    this.FillMatchId(dt, measurement, row);
                    dt.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Fills OLTS table rows for an OLTSx measurement, limited to the wavelengths its match
        /// rows list. The result page is unidirectional for "Loss" and bidirectional for "OLTS".
        /// Any other type, or an empty page, adds nothing.
        /// </summary>
        private void FillOltsxMeasurementTable(IMeasurement measurement, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            var tab = this.reportDataSet.Tables[ReportTables.MatchedFilesDetails];
            var fileName = ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value.ToString();
            var measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
            var selectedFileName = string.Format("{0}<{1}>", fileName, measurementId);
            var mRows = tab.Select("UniqueID='" + Utilities.ReplaceEscapeChars(selectedFileName) + "'");
            if (mRows.Length == 0)
            {
                return;
            }

            var selectedWavelengths = new List<int>();

            // Match rows with a null wavelength are skipped, so only wavelengths set by
            // UpdateMatchTable or RemoveExtraMeasurements are emitted.
            foreach (var row in mRows)
            {
                if (row[ReportTableColumn.Wavelength] != DBNull.Value)
                {
                    selectedWavelengths.Add(Convert.ToInt32(row[ReportTableColumn.Wavelength]));
                }
            }

            ResultDataTable measurementValue = null;

            if (measurement.MeasurementType.Equals(Resource.Loss))
            {
                measurementValue = ((ResultDataTable)measurement.MeasurementResultData["iOltsUnidirTablePage"]);
            }
            else if (measurement.MeasurementType.Equals("OLTS"))
            {
                measurementValue = ((ResultDataTable)measurement.MeasurementResultData["iOltsBidirTablePage"]);
            }

            if (measurementValue == null || measurementValue.Rows.Count <= 0)
            {
                return;
            }

            foreach (DataRow row in measurementValue.Rows)
            {
                // FillNewOltsTable itself drops result rows whose wavelength is not in
                // selectedWavelengths.
                this.FillNewOltsTable(fieldMapping, dt, measurement, selectedWavelengths, row);
            }
        }

        /// <summary>
        /// Fills OLTS table rows for an OltsMeasurment from its OltsTablePage, limited to the
        /// wavelengths listed in its match rows.
        /// </summary>
        private void FillOltsMeasurementTable(IMeasurement measurement, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            var tab = this.reportDataSet.Tables[ReportTables.MatchedFilesDetails];
            var fileName = ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value.ToString();
            var measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
            var selectedFileName = string.Format("{0}<{1}>", fileName, measurementId);
            var mRows = tab.Select("UniqueID='" + Utilities.ReplaceEscapeChars(selectedFileName) + "'");
            if (mRows.Length == 0)
            {
                return;
            }

            var selectedWavelengths = new List<int>();

            foreach (var row in mRows)
            {
                if (row[ReportTableColumn.Wavelength] != DBNull.Value)
                {
                    selectedWavelengths.Add(Convert.ToInt32(row[ReportTableColumn.Wavelength]));
                }
            }

            var measurementValue = ((ResultDataTable)measurement.MeasurementResultData[ColumnName.OltsTablePage]);
            if (measurementValue.Rows.Count <= 0)
            {
                return;
            }

            foreach (DataRow row in measurementValue.Rows)
            {
                // The result table is passed along so FillOldOltsTable can check which mapped
                // columns exist.
                this.FillOldOltsTable(fieldMapping, dt, measurement, selectedWavelengths, measurementValue, row);
            }
        }

        /// <summary>
        /// Adds one OLTS table row per result row of a Px loss or Ppm1 measurement. There is no
        /// MpoFlag filter here, and several columns are read without checking that they exist.
        /// </summary>
        private void FillPxOltsTable(IMeasurement measurement, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            var measurementValue = measurement.MeasurementResultData["OltsSingdiTablePage"];
            if (measurementValue == null)
            {
                return;
            }

            foreach (DataRow resultRow in measurementValue.Rows)
            {
                DataRow dr = dt.NewRow();

                foreach (var variable in fieldMapping)
                {
                    switch (variable.Key)
                    {
                        case ExcelColumnName.Wavelength:
                            {
                                dr[variable.Key] = resultRow[Resource.RT_WaveLength];
                                break;
                            }

                        case "OLTSLossAB":
                            {
                                // The column name is "<Loss> (<power unit>)"; the same pattern is
                                // used for the max and min loss columns below.
                                dr[variable.Key] = resultRow[$"{Resource.Loss} ({Resource.Loss_PowerUnit})"];
                                break;
                            }

                        case "OLTSLossABPassFailStatus":
                            {
                                if (resultRow["lossab"] != DBNull.Value)
                                {
                                    dr[variable.Key] = ((Verdict)resultRow["lossab"]).ToString();
                                }

                                break;
                            }

                        case ExcelColumnName.Modulation:
                            {
                                if (measurementValue.Columns.Contains(Resource.Modulation))
                                {
                                    dr[variable.Key] = resultRow[Resource.Modulation];
                                }

                                break;
                            }

                        case ExcelColumnName.RefAB:
                            {
                                dr[variable.Key] = resultRow[Resource.RT_Ref];
                                break;
                            }

                        case ExcelColumnName.MaxLoss:
                            {
                                dr[variable.Key] = resultRow[$"{Resource.RT_MaxLoss} ({Resource.Loss_PowerUnit})"];
                                break;
                            }

                        case "MaxLossPassFailStatus":
                            {
                                if (resultRow["maxloss"] != DBNull.Value)
                                {
                                    dr[variable.Key] = ((Verdict)resultRow["maxloss"]).ToString();
                                }

                                break;
                            }

                        case ExcelColumnName.MinLoss:
                            {
                                dr[variable.Key] = resultRow[$"{Resource.RT_MinLoss} ({Resource.Loss_PowerUnit})"];
                                break;
                            }

                        case "MinLossPassFailStatus":
                            {
                                if (resultRow["minloss"] != DBNull.Value)
                                {
                                    dr[variable.Key] = ((Verdict)resultRow["minloss"]).ToString();
                                }

                                break;
                            }

                        case "ITUChannel":
                            {
                                if (measurementValue.Columns.Contains(Resource.RT_ItuChannel))
                                {
                                    dr[variable.Key] = resultRow[Resource.RT_ItuChannel];
                                }

                                break;
                            }

                        case ExcelColumnName.ApplicationName:
                        // ApplicationName and PonTechnology both copy the Technology column when
                        // it exists.
                        case "PonTechnology":
                            {
                                if (measurementValue.Columns.Contains(Resources.Technology))
                                {
                                    dr[variable.Key] = resultRow[Resources.Technology];
                                }

                                break;
                            }

                        case ExcelColumnName.Standard:
                            {
                                dr[variable.Key] = resultRow[Resources.Standard];
                                break;
                            }

                        case ExcelColumnName.Direction:
                            {
                                dr[variable.Key] = resultRow[Resources.Direction];
                                break;
                            }
                    }
                }

                FillUniqueId(dt, measurement, dr);
                this.FillMatchId(dt, measurement, dr);
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Fills the old olts table.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="wavelengthsToProcess">The wavelengths to be processed.</param>
        /// <param name="resultDataTable">The result data table.</param>
        /// <param name="row">The row data.</param>
        private void FillOldOltsTable(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, List<int> wavelengthsToProcess, DataTable resultDataTable, DataRow row)
        {
            // Reads the wavelength from the second column of the result row by position, not by
            // name.
            var waveLength = Convert.ToInt32(row[1]);
            if (!wavelengthsToProcess.Contains(waveLength))
            {
                return;
            }

            var dr = dt.NewRow();

            foreach (var variable in fieldMapping)
            {
                // Here the mapping value is the name of a result column; keys whose column is
                // missing are skipped, except ReferenceUnit below.
                if (resultDataTable.Columns.Contains(variable.Value))
                {
                    if (variable.Key.Contains(ColumnName.PassFailStatus))
                    {
                        // Keys containing the pass/fail suffix get the enum name of the cell's
                        // Verdict value; a value that is not a defined Verdict gives null.
                        string verdictString = Enum.GetName(typeof(Verdict), row[variable.Value]);
                        dr[variable.Key] = verdictString;
                    }
                    else if (row[variable.Value] != DBNull.Value)
                    {
                        dr[variable.Key] = row[variable.Value].ToString();
                    }
                }

                // The cast assumes an OltsMeasurment, which FillOltsMeasurementTable guarantees;
                // it is evaluated for every mapped key.
                var option = ((OltsMeasurment)measurement).MeasurementReferenceUnit;
                if (variable.Key == ExcelColumnName.ReferenceUnit)
                {
                    // dB and dBm get their unit text; any other unit leaves the cell as set above
                    // or DBNull.
                    switch (option)
                    {
                        case OltsMeasurementunit.dB:
                            {
                                dr[variable.Key] = Resource.Loss_PowerUnit;
                                break;
                            }

                        case OltsMeasurementunit.dBm:
                            {
                                dr[variable.Key] = Resource.Loss_PowerUnitdbm;
                                break;
                            }
                    }
                }
            }

            this.FillMatchId(dt, measurement, dr);
            FillUniqueId(dt, measurement, dr);
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Updates the OLTS summary for bidirectional.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        private void UpdateSummaryForBidirectionalMeasurements(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var keyVal in this.bidirData)
            {
                foreach (var keyVal1 in keyVal.Value)
                {
                    var measurement = keyVal1.Value;
                    var direction = Utilities.GetDirectionString(measurement.Direction);
                    // Selects all rows of the match group, at every wavelength, not only the
                    // wavelength the partner was recorded under.
                    var rows = dt.Select("MatchID=" + keyVal.Key);
                    foreach (var row in rows)
                    {
                        int waveLength = Convert.ToInt32(row[ReportTableColumn.Wavelength]);
                        // The partner must carry an OltsTablePage, which holds for the
                        // OltsMeasurment partners RemoveExtraMeasurements records. A wavelength
                        // missing from it skips the row.
                        var result2 = ((ResultDataTable)measurement.MeasurementResultData[ColumnName.OltsTablePage]).Select("[" + Resource.RT_WaveLength + "] =" + waveLength);
                        if (result2.Length == 0)
                        {
                            continue;
                        }

                        var dr = row;
                        foreach (var keyVar in fieldMapping)
                        {
                            string verdictString;
                            if (keyVar.Key.Contains(ColumnName.PassFailStatus))
                            {
                                // The mapping value names the partner's result column; its Verdict
                                // value is written as the enum name.
                                verdictString = Enum.GetName(typeof(Verdict), result2[0][keyVar.Value]);
                                switch (direction)
                                {
                                    case "A->B":
                                        {
                                            if (keyVar.Key == "OLTSLossABPassFailStatus" || keyVar.Key == "ORLAPassFailStatus")
                                            {
                                                dr[keyVar.Key] = verdictString;
                                            }

                                            break;
                                        }

                                    case "B->A":
                                        {
                                            if (keyVar.Key == "OLTSLossBAPassFailStatus" || keyVar.Key == "ORLBPassFailStatus")
                                            {
                                                dr[keyVar.Key] = verdictString;
                                            }

                                            break;
                                        }
                                }
                            }
                            else
                            {
                                switch (direction)
                                {
                                    case "A->B":
                                        {
                                            // Only the columns for the partner's own direction are
                                            // overwritten, so values the survivor already wrote
                                            // for its direction are left as they are.
                                            if (keyVar.Key == ExcelColumnName.OLTSLossAB || keyVar.Key == ExcelColumnName.RefAB ||
                                                keyVar.Key == ExcelColumnName.ORLA)
                                            {
                                                dr[keyVar.Key] = result2[0][keyVar.Value].ToString();
                                            }

                                            break;
                                        }

                                    case "B->A":
                                        {
                                            if (keyVar.Key == ExcelColumnName.OLTSLossBA || keyVar.Key == ExcelColumnName.RefBA ||
                                                keyVar.Key == ExcelColumnName.ORLB)
                                            {
                                                dr[keyVar.Key] = result2[0][keyVar.Value].ToString();
                                            }

                                            break;
                                        }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the OLTS summary.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        private void FillOltsSummary(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var measurement in this.selectedMeasurements)
            {
                if (!(measurement is OltsMeasurment)
                    && !(measurement is OltsxMeasurement)
                    && !(measurement is OpmLossMeasurement)
                    && !(measurement is PxLossMeasurement)
                    && !(measurement is OpmLossBidirMeasurement)
                    && !(measurement is Ppm1Measurement))
                {
                    continue;
                }

                var summaryRow = dt.NewRow();

                foreach (var variable in fieldMapping)
                {
                    try
                    {
                        switch (variable.Key)
                        {
                            case ExcelColumnName.MeasurementPassFailStatus:
                                // An Unknown status leaves the text cell DBNull, while the image
                                // column still gets an image for Unknown.
                                if (measurement.Status != Verdict.Unknown)
                                {
                                    summaryRow[variable.Key] = measurement.Status.ToString();
                                }

                                break;
                            case "PassFailStatusImage":
                                summaryRow[variable.Key] = PassFailImages.GetPassFailImage(measurement.Status);
                                break;
                        }
                    }
                    catch
                    {
                    }
                }

                FillUniqueId(dt, measurement, summaryRow);
                this.FillMatchId(dt, measurement, summaryRow);
                dt.Rows.Add(summaryRow);
            }
        }

        /// <summary>
        /// Fills the OLTS thresholds.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        private void FillOltsThresholds(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            var table = this.reportDataSet.Tables[ReportTables.MatchedFilesDetails];
            foreach (var measurement in this.selectedMeasurements)
            {
                // Fill thresholds OPM LossMF, Px, Singdi
                if (measurement is PxLossMeasurement || measurement is Ppm1Measurement || measurement is OpmLossMeasurement || measurement is OpmLossBidirMeasurement)
                {
                    this.FillLossThresholds(measurement, fieldMapping, dt);
                    continue;
                }

                if (!(measurement is OltsMeasurment) && !(measurement is OltsxMeasurement))
                {
                    continue;
                }

                var fileName = ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value.ToString();
                var measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                var selectedFileName = string.Format("{0}<{1}>", fileName, measurementId);
                var mRows = table.Select("UniqueID='" + Utilities.ReplaceEscapeChars(selectedFileName) + "'");
                if (mRows.Length == 0)
                {
                    continue;
                }

                List<int> wavelengthsToProcess = new List<int>();

                // The LINQ chain is lazy, so its Contains test sees wavelengths added in earlier
                // iterations. Duplicates are dropped only for OpmLossBidirMeasurement; for other
                // types each match row adds its wavelength.
                foreach (var row in mRows.Where(row => row[ReportTableColumn.Wavelength] != DBNull.Value).Where(row => !(measurement is OpmLossBidirMeasurement) || !wavelengthsToProcess.Contains(Convert.ToInt32(row[ReportTableColumn.Wavelength]))))
                {
                    wavelengthsToProcess.Add(Convert.ToInt32(row[ReportTableColumn.Wavelength]));
                }

                // A measurement with no thresholds adds no rows here.
                if (measurement.MeasurementThresholds.Count > 0)
                {
                    if (measurement is OltsMeasurment)
                    {
                        this.FillOldOltsThresholds(fieldMapping, dt, measurement, wavelengthsToProcess);
                    }
                    else if (measurement is OltsxMeasurement)
                    {
                        // Each OLTSx measurement starts with a fresh collection, filled from that
                        // measurement inside FilliOltsThresholds.
                        var infoCollection = new PassFailInfoCollection();
                        this.FilliOltsThresholds(fieldMapping, dt, measurement, wavelengthsToProcess, infoCollection);
                    }
                }
            }
        }

        /// <summary>
        /// Writes threshold rows for Px loss, Ppm1 and OPM loss measurements. With no thresholds,
        /// one row carries only the wavelength-independent values from FillNoneValue. Otherwise
        /// there is one row per non-null wavelength group. Example: thresholds at 1310 and 1550
        /// plus a length threshold with no wavelength give two rows, each also showing the length
        /// value, because the length and connector helpers search all thresholds by name.
        /// </summary>
        private void FillLossThresholds(IMeasurement measurement, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // The grouping is lazy and is evaluated only in the else branch; the key is the
            // nullable wavelength.
            var thresholdsGroupByWavelength = from item in measurement.MeasurementThresholds
                                              group item by item.WaveLength;
            if (measurement.MeasurementThresholds.Count <= 0)
            {
                var summaryRow = dt.NewRow();
                this.FillNoneValue(measurement, fieldMapping, summaryRow);
                FillUniqueId(dt, measurement, summaryRow);
                this.FillMatchId(dt, measurement, summaryRow);
                dt.Rows.Add(summaryRow);
            }
            else
            {
                foreach (var threshold in thresholdsGroupByWavelength)
                {
                    // Thresholds with no wavelength get no row of their own.
                    if (!threshold.Key.HasValue)
                    {
                        continue;
                    }

                    var summaryRow = dt.NewRow();
                    // FillNoneValue runs outside the try, so an exception there leaves the method;
                    // inside the try, the first exception stops the remaining columns, but the row
                    // is still added.
                    this.FillNoneValue(measurement, fieldMapping, summaryRow);

                    try
                    {
                        foreach (var variable in fieldMapping)
                        {
                            switch (variable.Key)
                            {
                                case ExcelColumnName.Wavelength:
                                    summaryRow[variable.Key] = threshold.Key;
                                    break;
                                case ExcelColumnName.MaxLinkLoss:
                                    FillDataRowForMaxLinkLoss(measurement, threshold, summaryRow, variable);
                                    break;
                                case ExcelColumnName.MinLinkLoss:
                                    FillDataRowForMinLinkLoss(measurement, threshold, summaryRow, variable);
                                    break;
                                case ExcelColumnName.MaxLinkLossApply:
                                    FillDataRowForMaxLinkLossApply(threshold, summaryRow, variable);
                                    break;
                                case ExcelColumnName.MinLinkLossApply:
                                    FillDataRowForMinLinkLossApply(threshold, summaryRow, variable);
                                    break;
                                case ExcelColumnName.MinLinkLength:
                                    FillDataRowForMinLinkLength(measurement, summaryRow, variable);
                                    break;
                                case ExcelColumnName.MaxLinkLength:
                                    FillDataRowForMaxLinkLength(measurement, summaryRow, variable);
                                    break;
                                case ExcelColumnName.MinLengthLossApply:
                                    FillDataRowForMinLinkLengthApply(measurement, summaryRow, variable);
                                    break;
                                case ExcelColumnName.MaxLengthLossApply:
                                    FillDataRowForMaxLinkLengthApply(measurement, summaryRow, variable);
                                    break;
                                case ExcelColumnName.MaxAttenuation:
                                    FillDataRowForMaxAttenuation(measurement, threshold, summaryRow, variable);
                                    break;
                                case ExcelColumnName.ConnectorLoss:
                                    FillDataRowForConnectorLoss(measurement, summaryRow, variable);
                                    break;
                                case ExcelColumnName.SpliceLoss:
                                    FillDataRowForSpliceLoss(measurement, summaryRow, variable);
                                    break;
                                case ExcelColumnName.FirstConnectorLoss:
                                    FillDataRowForFirstConnectorLoss(measurement, summaryRow, variable);
                                    break;
                                case ExcelColumnName.LastConnectorLoss:
                                    FillDataRowForLastConnectorLoss(measurement, summaryRow, variable);
                                    break;
                                case ExcelColumnName.TestCordToDutLoss:
                                    FillDataRowForTestCordToDutLoss(measurement, summaryRow, variable);
                                    break;
                                case ExcelColumnName.TestCordToTestCordLoss:
                                    FillDataRowForTestCordToTestCordLoss(measurement, summaryRow, variable);
                                    break;
                                case ExcelColumnName.ThresholdType:
                                    var thresholdType = OpmFileProcessing.GetThresholdTypeWithName(measurement);
                                    if (thresholdType != null)
                                    {
                                        summaryRow[variable.Key] = thresholdType;
                                    }

                                    break;
                                case ExcelColumnName.FibersNotEvaluated:
                                case ExcelColumnName.FibersLayout:
                                    FillDataRowForFibersNotEvaluated(measurement, summaryRow, variable);
                                    break;
                                case "FibersLayoutImage":
                                case "FibersNotEvaluatedImage":
                                    FillDataRowForFiberNotEvaluatedImage(measurement, summaryRow, variable);
                                    break;
                                case ExcelColumnName.ExpectedPolarity:
                                    FillDataRowForExpectedPolarity(measurement, summaryRow, variable);
                                    break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    FillUniqueId(dt, measurement, summaryRow);
                    this.FillMatchId(dt, measurement, summaryRow);
                    dt.Rows.Add(summaryRow);
                }
            }
        }

        /// <summary>
        /// Writes the expected polarity text, or an empty string when the result has no connectors.
        /// The reader object is cast without a null check, so a non-OpticalMeasurement reader
        /// throws, and the caller's try catches it.
        /// </summary>
        private static void FillDataRowForExpectedPolarity(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            OpmResult opmResult = (OpmResult)(measurement.MeasurementReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement).Measurement;
            dr[variable.Key] = opmResult.OpmResultData.Connectors != null
                                    ? OpmFileProcessing.ConvertPolarityToString(opmResult.OpmResultData.Connectors.ExpectedConnectors.PolarityType)
                                    : string.Empty;
        }

        /// <summary>
        /// The null-conditional chain passes null to GetFibersNotEvaluatedImage when any level is
        /// missing, and only the first connector's first row layout is used.
        /// </summary>
        private static void FillDataRowForFiberNotEvaluatedImage(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            OpmResult opmResult = (OpmResult)(measurement.MeasurementReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement)?.Measurement;
            dr[variable.Key] = OpmFileProcessing.GetFibersNotEvaluatedImage(opmResult?.OpmResultData?.Connectors?.ExpectedConnectors?.Connectors?[0]?.RowLayouts?[0]);
        }

        private static void FillDataRowForFibersNotEvaluated(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            OpmResult opmResult = (OpmResult)(measurement.MeasurementReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement)?.Measurement;
            // A null result from the conversion is stored as an empty string.
            dr[variable.Key] = OpmFileProcessing.ConvertRowLayoutsToString(opmResult?.OpmResultData?.Connectors?.ExpectedConnectors?.Connectors?[0]?.RowLayouts?[0]) ?? string.Empty;
        }

        /// <summary>
        /// Like the other name-based helpers below, takes the first threshold with this name whose
        /// IsApply is set, and writes its FailValue only when applied; otherwise the cell keeps
        /// what FillNoneValue wrote or stays DBNull.
        /// </summary>
        private static void FillDataRowForTestCordToTestCordLoss(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            var entryInThreshold = measurement.MeasurementThresholds.FirstOrDefault(a => a.Name.Equals(Resource.TestCordToTestCord) && a.IsApply != null);
            if (entryInThreshold != null && (bool)entryInThreshold.IsApply.Value)
            {
                dr[variable.Key] = entryInThreshold.FailValue.DisplayValue;
            }
        }

        private static void FillDataRowForTestCordToDutLoss(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            var entryInThreshold = measurement.MeasurementThresholds.FirstOrDefault(a => a.Name.Equals(Resource.TestCordToFut) && a.IsApply != null);
            if (entryInThreshold != null && (bool)entryInThreshold.IsApply.Value)
            {
                dr[variable.Key] = entryInThreshold.FailValue.DisplayValue;
            }
        }

        private static void FillDataRowForLastConnectorLoss(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            var entryInThreshold = measurement.MeasurementThresholds.FirstOrDefault(a => a.Name.Equals(Resource.Connector_Last) && a.IsApply != null);
            if (entryInThreshold != null && (bool)entryInThreshold.IsApply.Value)
            {
                dr[variable.Key] = entryInThreshold.FailValue.DisplayValue;
            }
        }

        private static void FillDataRowForFirstConnectorLoss(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            var entryInThreshold = measurement.MeasurementThresholds.FirstOrDefault(a => a.Name.Equals(Resource.Connector_First) && a.IsApply != null);
            if (entryInThreshold != null && (bool)entryInThreshold.IsApply.Value)
            {
                dr[variable.Key] = entryInThreshold.FailValue.DisplayValue;
            }
        }

        private static void FillDataRowForSpliceLoss(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            var entryInThreshold = measurement.MeasurementThresholds.FirstOrDefault(a => a.Name.Equals(Resource.SpliceLoss) && a.IsApply != null);
            if (entryInThreshold != null && (bool)entryInThreshold.IsApply.Value)
            {
                dr[variable.Key] = entryInThreshold.FailValue.DisplayValue;
            }
        }

        private static void FillDataRowForConnectorLoss(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            var entryInThreshold = measurement.MeasurementThresholds.FirstOrDefault(a => a.Name.Equals(Resource.ConnectorLoss) && a.IsApply != null);
            if (entryInThreshold != null && (bool)entryInThreshold.IsApply.Value)
            {
                dr[variable.Key] = entryInThreshold.FailValue.DisplayValue;
            }
        }

        /// <summary>
        /// Searches all thresholds for a FiberAttenuation entry at this group's wavelength, not
        /// only the group's own items.
        /// </summary>
        private static void FillDataRowForMaxAttenuation(IMeasurement measurement, System.Linq.IGrouping<double?, ThresholdItem> threshold, DataRow dr,
            KeyValuePair<string, string> variable)
        {
            var entryInThreshold = measurement.MeasurementThresholds.FirstOrDefault(a => a.WaveLength.HasValue && a.Name.Equals(Resource.FiberAttenuation) && a.WaveLength.Value.Equals(threshold.Key));
            if (entryInThreshold != null && (bool)entryInThreshold.IsApply.Value)
            {
                dr[variable.Key] = entryInThreshold.FailValue.DisplayValue;
            }
        }

        /// <summary>
        /// Writes the IsApply value as text for the first MaximumLinkLength threshold that has one;
        /// with none, FirstOrDefault gives null.
        /// </summary>
        private static void FillDataRowForMaxLinkLengthApply(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            // For Max. Link Length Apply
            var maxlinklengthapply = measurement.MeasurementThresholds
                    .Where(item => item.Name == Resource.MaximumLinkLength && item.IsApply != null)
                    .Select(item => item.IsApply.Value.ToString()).FirstOrDefault();
            dr[variable.Key] = maxlinklengthapply;
        }

        private static void FillDataRowForMinLinkLengthApply(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            // For Min. Link Length Apply
            var minlinklengthapply = measurement.MeasurementThresholds
                    .Where(item => item.Name == Resource.MinimumLinkLength && item.IsApply != null)
                    .Select(item => item.IsApply.Value.ToString()).FirstOrDefault();
            dr[variable.Key] = minlinklengthapply;
        }

        private static void FillDataRowForMaxLinkLength(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            var entryInThreshold = measurement.MeasurementThresholds.FirstOrDefault(a => a.Name.Equals(Resource.MaximumLinkLength) && a.IsApply != null);
            if (entryInThreshold != null && (bool)entryInThreshold.IsApply.Value)
            {
                dr[variable.Key] = entryInThreshold.FailValue.DisplayValue;
            }
        }

        private static void FillDataRowForMinLinkLength(IMeasurement measurement, DataRow dr, KeyValuePair<string, string> variable)
        {
            var entryInThreshold = measurement.MeasurementThresholds.FirstOrDefault(a => a.Name.Equals(Resource.MinimumLinkLength) && a.IsApply != null);
            if (entryInThreshold != null && (bool)entryInThreshold.IsApply.Value)
            {
                dr[variable.Key] = entryInThreshold.FailValue.DisplayValue;
            }
        }

        /// <summary>
        /// Searches only within this wavelength's group, and writes IsApply as text whether or not
        /// it is applied.
        /// </summary>
        private static void FillDataRowForMinLinkLossApply(System.Linq.IGrouping<double?, ThresholdItem> threshold, DataRow dr, KeyValuePair<string, string> variable)
        {
            var entryInThreshold = threshold.FirstOrDefault(a => a.WaveLength.HasValue && a.Name.Equals(Resource.MinimumLoss) && a.WaveLength.Value.Equals(threshold.Key));
            if (entryInThreshold != null)
            {
                dr[variable.Key] = entryInThreshold.IsApply.Value.ToString();
            }
        }

        private static void FillDataRowForMaxLinkLossApply(System.Linq.IGrouping<double?, ThresholdItem> threshold, DataRow dr, KeyValuePair<string, string> variable)
        {
            var entryInThreshold = threshold.FirstOrDefault(a => a.WaveLength.HasValue && a.Name.Equals(Resource.MaximumLoss) && a.WaveLength.Value.Equals(threshold.Key));
            if (entryInThreshold != null)
            {
                dr[variable.Key] = entryInThreshold.IsApply.Value.ToString();
            }
        }

        /// <summary>
        /// OPM loss forms use the MinimumLinkLoss name and Px loss or Ppm1 use MinimumLoss. The
        /// match is limited to this wavelength group and to applied thresholds.
        /// </summary>
        private static void FillDataRowForMinLinkLoss(IMeasurement measurement, System.Linq.IGrouping<double?, ThresholdItem> threshold, DataRow dr,
            KeyValuePair<string, string> variable)
        {
            string thresholdMinLoss = measurement is OpmLossMeasurement||measurement is OpmLossBidirMeasurement
                                   ? Resource.MinimumLinkLoss : Resource.MinimumLoss;
            var entryInThreshold = threshold.FirstOrDefault(a => a.WaveLength.HasValue && a.Name.Equals(thresholdMinLoss) && a.WaveLength.Value.Equals(threshold.Key));
            if (entryInThreshold != null && (bool)entryInThreshold.IsApply.Value)
            {
                dr[variable.Key] = entryInThreshold.FailValue.DisplayValue;
            }
        }

        /// <summary>
        /// Same name choice as the minimum case, with MaximumLinkLoss and MaximumLoss.
        /// </summary>
        private static void FillDataRowForMaxLinkLoss(IMeasurement measurement, System.Linq.IGrouping<double?, ThresholdItem> threshold, DataRow dr, KeyValuePair<string, string> variable)
        {
            string thresholdMaxLoss = measurement is OpmLossMeasurement||measurement is OpmLossBidirMeasurement
                                          ? Resource.MaximumLinkLoss
                                          : Resource.MaximumLoss;
            var entryInThreshold = threshold.FirstOrDefault(a => a.WaveLength.HasValue && a.Name.Equals(thresholdMaxLoss) && a.WaveLength.Value.Equals(threshold.Key));
            if (entryInThreshold != null && (bool)entryInThreshold.IsApply.Value)
            {
                dr[variable.Key] = entryInThreshold.FailValue.DisplayValue;
            }
        }

        /// <summary>
        /// Fills the columns that do not depend on wavelength: threshold type, fiber layout text
        /// and image, and expected polarity. It is called for every threshold row, and alone when
        /// there are no thresholds.
        /// </summary>
        private void FillNoneValue(IMeasurement measurement, Dictionary<string, string> fieldMapping, DataRow dr)
        {
            foreach (var variable in fieldMapping)
            {
                switch (variable.Key)
                {
                    case ExcelColumnName.ThresholdType:
                        var thresholdType = OpmFileProcessing.GetThresholdTypeWithName(measurement);
                        if (thresholdType != null)
                        {
                            dr[variable.Key] = thresholdType;
                        }

                        break;
                    case ExcelColumnName.FibersLayout:
                    case ExcelColumnName.FibersNotEvaluated:
                        OpmResult opmResult = (OpmResult)(measurement.MeasurementReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement).Measurement;
                        // With connectors present, only the first connector's first row layout is
                        // used; there is no null-conditional here, so an empty list throws to the
                        // caller.
                        dr[variable.Key] = opmResult.OpmResultData.Connectors != null
                                                ? OpmFileProcessing.ConvertRowLayoutsToString(opmResult.OpmResultData.Connectors.ExpectedConnectors.Connectors[0].RowLayouts[0])
                                                : string.Empty;

                        break;
                    case "FibersLayoutImage":
                    case "FibersNotEvaluatedImage":
                        var opmResul = (OpmResult)(measurement.MeasurementReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement).Measurement;

                        dr[variable.Key] = opmResul.OpmResultData.Connectors != null
                                               ? OpmFileProcessing.GetFibersNotEvaluatedImage(opmResul.OpmResultData.Connectors.ExpectedConnectors.Connectors[0].RowLayouts[0])
                                               : null;
                        break;
                    case ExcelColumnName.ExpectedPolarity:
                        var opmResult1 = (OpmResult)(measurement.MeasurementReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement).Measurement;
                        dr[variable.Key] = opmResult1.OpmResultData.Connectors != null
                                               ? OpmFileProcessing.ConvertPolarityToString(opmResult1.OpmResultData.Connectors.ExpectedConnectors.PolarityType)
                                               : string.Empty;
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the old OLTS thresholds.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="wavelengthsToProcess">The wavelengths to be processed.</param>
        private void FillOldOltsThresholds(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, List<int> wavelengthsToProcess)
        {
            foreach (var waveLength in wavelengthsToProcess)
            {
                // The nullable threshold wavelength is compared with the int wavelength; a null
                // wavelength never matches.
                var entryInThreshold = measurement.MeasurementThresholds.Where(wl => wl.WaveLength == waveLength).ToList();

                var summaryRow = dt.NewRow();
                foreach (var item in entryInThreshold)
                {
                    foreach (var variable in fieldMapping)
                    {
                        // The mapping value is a dot path whose first part is a threshold name or
                        // Wavelength and whose second part may be Apply.
                        string[] strings = variable.Value.Split(".".ToCharArray());

                        if (strings[0] == ReportTableColumn.Wavelength)
                        {
                            summaryRow[variable.Key] = waveLength;
                        }
                        else if (IsMaxMinLossConditionMet(item, variable))
                        {
                            if ((bool)item.IsApply.Value)
                            {
                                summaryRow[variable.Key] = item.FailValue.DisplayValue;
                            }
                            else
                            {
                                // "---" marks a threshold that exists but is not applied.
                                summaryRow[variable.Key] = "---";
                            }
                        }
                        else if ((item.Name == Resource.MaxLoss && variable.Key.Equals("LossApply"))
                                 || (item.Name == Resource.MaxLossKm && variable.Key.Equals("LossByKmApply"))
                                 || (item.Name == Resource.ORL && variable.Key.Equals("ORLApply")))
                        {
                            summaryRow[variable.Key] = item.IsApply.DisplayValue;
                        }
                        else if (item.Name == strings[0])
                        {
                            if (strings[1] == ColumnName.Apply)
                            {
                                summaryRow[variable.Key] = item.IsApply.DisplayValue;
                            }
                            else
                            {
                                if ((bool)item.IsApply.Value)
                                {
                                    summaryRow[variable.Key] = item.FailValue.DisplayValue;
                                }
                                else
                                {
                                    summaryRow[variable.Key] = "---";
                                }
                            }
                        }
                    }
                }

                this.FillMatchId(dt, measurement, summaryRow);
                FillUniqueId(dt, measurement, summaryRow);
                dt.Rows.Add(summaryRow);
            }
        }

        /// <summary>
        /// True when the threshold's name maps to this column key. For example, a MaxLoss threshold
        /// matches only the "LossFail" column and MinimumLoss only "MinLinkLoss". The lookup
        /// dictionary is rebuilt on every call.
        /// </summary>
        private static bool IsMaxMinLossConditionMet(ThresholdItem thresholdItem, KeyValuePair<string, string> keyVar)
        {
            var loss = new Dictionary<string, string>
            {
                                  { Resource.MaxLoss, "LossFail" },
                                  { Resource.MaxLossKm, "LossByKmFail" },
                                  { Resource.ORL, "ORLFail" },
                                  { Resource.MaximumLoss, "MaxLinkLoss" },
                                  { Resource.MinimumLoss, "MinLinkLoss" }
                              };
            return loss.ContainsKey(thresholdItem.Name) && keyVar.Key.Equals(loss[thresholdItem.Name]);
        }

        /// <summary>
        /// Fills the match id.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <param name="measure">The measure.</param>
        /// <param name="dr">The dr.</param>
        private void FillMatchId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (!dt.Columns.Contains("MatchID"))
            {
                return;
            }

            // Only the file name is escaped; the "<id>" suffix is added around it inside the
            // filter quotes.
            var result = reportDataSet.Tables[ReportTables.MatchedFilesDetails].Select("UniqueID='" + Utilities.ReplaceEscapeChars(measure.TestFile.FileName) + "<" + measure.MeasurementWindowInfo.MeasurementId.Value + ">'");
            if (result.Length != 0)
            {
                dr["MatchID"] = result[0]["MatchID"];
            }
        }

        /// <summary>
        /// Fills the unique id.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <param name="measure">The measure.</param>
        /// <param name="dr">The dr.</param>
        private static void FillUniqueId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (!dt.Columns.Contains("UniqueID"))
            {
                return;
            }

            string fileName = string.Format("{0}<{1}>", measure.TestFile.FileName, measure.MeasurementWindowInfo.MeasurementId.Value);
            dr["UniqueID"] = fileName;
        }

        /// <summary>
        /// Fills the unique FiberId.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <param name="dr">The dr.</param>
        /// <param name="resultRow">The result row.</param>
        private static void FillUniqueFiberId(DataTable dt, DataRow dr, DataRow resultRow)
        {
            if (!dt.Columns.Contains(ColumnName.UniqueFiberID))
            {
                return;
            }

            dr[ColumnName.UniqueFiberID] = resultRow[ColumnName.UniqueFiberID];
        }

        /// <summary>
        /// Appends the content to column.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="originalValue">The original value</param>
        /// <returns>returns the updated value if required or the default value.</returns>
        private static string AppendContentToColumn(string value, object originalValue)
        {
            string updatedValue = string.Empty;
            if (string.IsNullOrEmpty(value))
            {
                return updatedValue;
            }

            if (originalValue == DBNull.Value)
            {
                updatedValue = value;
            }
            else
            {
                var originalValueString = originalValue.ToString();
                // The test is a substring match, so "B" counts as present in "AB".
                if (!originalValueString.Contains(value))
                {
                    updatedValue = originalValueString + "; " + value;
                }
            }

            return updatedValue;
        }

        /// <summary>
        /// Fills the I olts thresholds.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="wavelengthsToProcess">The wavelengths to be processed.</param>
        /// <param name="infoColl">The information coll.</param>
        private void FilliOltsThresholds(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, List<int> wavelengthsToProcess, PassFailInfoCollection infoColl)
        {
            OltsFileProcessing.FillPassFailCollInformation(infoColl, measurement);

            foreach (var item in infoColl)
            {
                foreach (var waveLength in wavelengthsToProcess)
                {
                    var summaryRow = dt.NewRow();
                    FillAllThresholdsTags(fieldMapping, measurement, item, waveLength, summaryRow);
                    this.FillMatchId(dt, measurement, summaryRow);
                    FillUniqueId(dt, measurement, summaryRow);
                    // Without a ThresholdsStandardName column, no row is ever added.
                    if (dt.Columns.Contains("ThresholdsStandardName"))
                    {
                        // The duplicate check compares cells as quoted text; only the standard
                        // name is escaped.
                        var query = "ThresholdsStandardName='" +
                              Utilities.ReplaceEscapeChars(summaryRow["ThresholdsStandardName"].ToString()) + "' AND " +
                              "Wavelength='" + summaryRow[ColumnName.Wavelength] + "' AND " +
                              "MaxLinkLoss='" + summaryRow["MaxLinkLoss"] + "' AND ";
                        // MinLinkLoss, ORLApply and MaxDynamicLoss join the key only when the
                        // table has those columns.
                        if (dt.Columns.Contains("MinLinkLoss"))
                        {
                            query = query +
                                  "MinLinkLoss='" +
                                  summaryRow["MinLinkLoss"] + "' AND ";
                        }

                        query = query +
                              "MaxLinkLength='" + summaryRow["MaxLinkLength"] + "'";
                        if (dt.Columns.Contains("ORLApply"))
                        {
                            query = query + " AND ORLApply='" +
                              summaryRow["ORLApply"] + "'";
                        }

                        if (dt.Columns.Contains("MaxDynamicLoss"))
                        {
                            query = query + " AND MaxDynamicLoss='" + summaryRow["MaxDynamicLoss"] + "'";
                        }

                        if (dt.Select(query).Length == 0)
                        {
                            dt.Rows.Add(summaryRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills all thresholds tags.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="item">The item.</param>
        /// <param name="waveLength">Length of the wave.</param>
        /// <param name="dr">The dr.</param>
        private static void FillAllThresholdsTags(Dictionary<string, string> fieldMapping, IMeasurement measurement, PassFailInfo item, int waveLength, DataRow dr)
        {
            string[] strings;
            // The reader object is cast without a check; it must be an OltsMeasurement.
            OltsMeasurement objOltsMeasure = (OltsMeasurement)measurement.MeasurementReaderObject;

            foreach (var variable in fieldMapping)
            {
                strings = variable.Value.Split(".".ToCharArray());

                if (strings[0] == ReportTableColumn.Wavelength)
                {
                    dr[variable.Key] = waveLength;
                }
                else if (variable.Key.Equals("MaxLinkLoss"))
                {
                    if (item.Name == SharedResources.CustomPassFailThresh
                        || item.Name == SharedResources.DefaultTestCfgName || objOltsMeasure.TestConfiguration.Standards.Count <= 0)
                    {
                        FillLinkLossTag(measurement, waveLength, dr, variable, Resource.MaximumLinkLoss);
                    }
                    else
                    {
                        FillTagsForStandards(measurement, waveLength, dr, variable, item.Name, ValueKind.LinkLoss);
                    }
                }
                else if (variable.Key.Equals("MinLinkLoss"))
                {
                    if (item.Name == SharedResources.CustomPassFailThresh || item.Name == SharedResources.DefaultTestCfgName || objOltsMeasure.TestConfiguration.Standards.Count <= 0)
                    {
                        FillLinkLossTag(measurement, waveLength, dr, variable, Resource.MinimumLinkLoss);
                    }
                    else
                    {
                        FillTagsForStandards(measurement, waveLength, dr, variable, item.Name, ValueKind.MinLinkLoss);
                    }
                }
                else if (variable.Key.Equals("ThresholdsStandardName"))
                {
                    // Uses item before this check as well, so a null item would already have
                    // failed in the branches above.
                    if (item != null)
                    {
                        dr[variable.Key] = item.Name;
                    }
                }
                else if (variable.Key.Equals("ORLApply"))
                {
                    if (item.Name == SharedResources.CustomPassFailThresh || item.Name == SharedResources.DefaultTestCfgName ||
                        objOltsMeasure.TestConfiguration.Standards.Count <= 0)
                    {
                        if (measurement.MeasurementThresholds != null)
                        {
                            foreach (var measThreshold in measurement.MeasurementThresholds)
                            {
                                // The first MINIMUM_LINK_ORL threshold decides the cell, then the
                                // search stops.
                                if (measThreshold.Name.Equals(Resource.MINIMUM_LINK_ORL))
                                {
                                    if ((bool)measThreshold.IsApply.Value)
                                    {
                                        dr[variable.Key] = measThreshold.FailValue.DisplayValue;
                                    }
                                    else
                                    {
                                        dr[variable.Key] = "---";
                                    }

                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        FillTagsForStandards(measurement, waveLength, dr, variable, item.Name, ValueKind.LinkOrl, false);
                    }

                }
                else if (variable.Key == "MaxDynamicLoss")
                {
                    if (item.Name == SharedResources.CustomPassFailThresh || item.Name == SharedResources.DefaultTestCfgName ||
                        objOltsMeasure.TestConfiguration.Standards.Count <= 0)
                    {
                        // Changes settings on the shared CurrentValidator (average/worst loss
                        // enabled, distance unit), which stay set for later users of the
                        // validator.
                        OltsValidator.CurrentValidator.AverageAndWorstLossEnabled = true;
                        OltsValidator validator = OltsValidator.CurrentValidator;
                        validator.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
                        // Validates the duplex measurement to get its link length, which
                        // GetMaxDynamicLoss needs together with the custom thresholds.
                        MeasureResults results = validator.ValidateMeasure((measurement as OltsxMeasurement).DuplexMeasurement, true, UnitRole.Main);
                        var mInfo = results.LengthInfo;
                        var testConfigurations = ((OltsMeasurement)measurement.MeasurementReaderObject).TestConfiguration;
                        var thresholds = testConfigurations.CustomThresholds;
                        var dynLoss = OltsFileProcessing.GetMaxDynamicLoss(measurement as OltsxMeasurement, thresholds, new Wavelength(waveLength), mInfo.Value);
                        if (!double.IsNaN(dynLoss))
                        {
                            // Formats with two decimals, so 3.456 becomes "3.46"; NaN becomes
                            // "---".
                            dr[variable.Key] = dynLoss.ToString("F" + 2);
                        }
                        else
                        {
                            dr[variable.Key] = "---";
                        }
                    }
                    else
                    {
                        // Named standards never show a dynamic loss value.
                        dr[variable.Key] = "---";
                    }
                }
                else if (item.Name == SharedResources.CustomPassFailThresh
                         || item.Name == SharedResources.DefaultTestCfgName || objOltsMeasure.TestConfiguration.Standards.Count <= 0)
                {
                    FillThresholdsItems(measurement, variable, dr, variable.Value);
                }
                else if (variable.Key.Equals("MaxAttenuation"))
                {
                    FillTagsForStandards(measurement, waveLength, dr, variable, item.Name, ValueKind.Attenuation);
                }
                else if (variable.Key.Equals("SpliceLoss"))
                {
                    FillTagsForStandards(measurement, waveLength, dr, variable, item.Name, ValueKind.SpliceLoss, false);
                }
                else if (variable.Key.Equals("FirstConnectorLoss")
                         || variable.Key.Equals("LastConnectorLoss"))
                {
                    FillTagsForStandards(measurement, waveLength, dr, variable, item.Name, ValueKind.ConnectorLoss, false);
                }
                else if (variable.Key.Equals("ConnectorLoss"))
                {
                    FillTagsForStandards(measurement, waveLength, dr, variable, item.Name, ValueKind.ConnectorLoss, false);
                }
                else if (variable.Key.Equals("MaxLinkLength"))
                {
                    FillTagsForStandards(measurement, waveLength, dr, variable, item.Name, ValueKind.LinkLength, false);
                }
            }
        }

        /// <summary>
        /// Fills the link loss tag.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="waveLength">Length of the wave.</param>
        /// <param name="dr">The dr.</param>
        /// <param name="variable">The variable.</param>
        /// <param name="linkLossName">Name of the link loss.</param>
        private static void FillLinkLossTag(IMeasurement measurement, int waveLength, DataRow dr, KeyValuePair<string, string> variable, string linkLossName)
        {
            // Convert.ToInt32 rounds the nullable double, so 1310.0 matches 1310, and a null
            // wavelength becomes 0.
            var lossInThreshold = measurement.MeasurementThresholds.Where(wl => Convert.ToInt32(wl.WaveLength) == waveLength && wl.Name.Equals(linkLossName));
            foreach (var threshold in lossInThreshold)
            {
                OltsxMeasurement measure = (measurement as OltsxMeasurement);
                var isCustomDynamic = measurement is OltsxMeasurement && measure.TestConfiguration.CustomDynamicLinkLoss;
                var isCustomThreshold = (measurement as OltsxMeasurement)?.TestConfiguration.ApplyCustomThresholds == true;
                if (isCustomDynamic && isCustomThreshold)
                {
                    dr[variable.Key] = "Dynamic";
                }
                else if ((bool)threshold.IsApply.Value)
                {
                    dr[variable.Key] = threshold.FailValue.DisplayValue;
                }
                else
                {
                    dr[variable.Key] = "---";
                }
            }
        }

        /// <summary>
        /// Fills the tags for standards.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="waveLength">Length of the wave.</param>
        /// <param name="dr">The dr.</param>
        /// <param name="keyvar">The keyvar.</param>
        /// <param name="standardName">Name of the standard.</param>
        /// <param name="lossKind">Kind of the loss.</param>
        /// <param name="isWavelengthDependent">if set to <c>true</c> [is wavelength dependent].</param>
        private static void FillTagsForStandards(IMeasurement measurement, int waveLength, DataRow dr, KeyValuePair<string, string> keyvar, string standardName, ValueKind lossKind, bool isWavelengthDependent = true)
        {
            OltsMeasurement objOltsMeasure = (OltsMeasurement)measurement.MeasurementReaderObject;
            // The fiber types are a bit mask; a value applies when its mask shares a bit with this
            // one.
            var fiberType = ((OltsxMeasurement)measurement).TestConfiguration.FiberTypes;
            foreach (var threshold in objOltsMeasure.TestConfiguration.Standards.Where(a => a.Name == standardName).ToList())
            {
                if (threshold.Values.Where(t => t.Kind == ValueKind.Attenuation).ToList().Count > 0)
                {
                    if (lossKind == ValueKind.LinkLoss || lossKind == ValueKind.MinLinkLoss)
                    {
                        dr[keyvar.Key] = "Dynamic";
                        continue;
                    }
                }

                if (threshold.Hidden == false && threshold.Values.IsAnyApplicable(fiberType, ((Kernos.Optical.Measure)objOltsMeasure).GetWavelengthsUsed(), false))
                {
                    List<ThresholdValue> thresholds = null;
                    if (isWavelengthDependent)
                    {
                        // Wavelengths are scaled by 10^9 and rounded to compare with the integer
                        // wavelength; for example, 1.31E-06 becomes 1310, and rounding absorbs
                        // floating-point error.
                        thresholds = threshold.Values.Where(threshold1 => ((int)threshold1.FiberTypes & (int)fiberType) != 0 && threshold1.Kind == lossKind
                                                     && Convert.ToInt32((double)threshold1.Wavelength * Math.Pow(10, 9)) == waveLength).ToList();
                    }
                    else
                    {
                        // Wavelength-independent kinds apply only when the standard has some value
                        // at this wavelength; the chosen values are then those whose wavelength
                        // IsAny.
                        if (threshold.Values.Where(wl => Convert.ToInt32((double)wl.Wavelength * Math.Pow(10, 9)) == waveLength).ToList().Count > 0)
                        {
                            thresholds = threshold.Values.Where(threshold1 => ((int)threshold1.FiberTypes & (int)fiberType) != 0 && threshold1.Kind == lossKind
                                                         && threshold1.Wavelength.IsAny()).ToList();
                        }
                    }

                    if (thresholds != null && thresholds.Count > 0)
                    {
                        if (lossKind == ValueKind.LinkLength)
                        {
                            // Link length and attenuation go through their formatters; other kinds
                            // are written as the raw fail value.
                            dr[keyvar.Key] = OltsFileProcessing.GetFormattedLinkLength(thresholds[0].Fail);
                        }
                        else if (lossKind == ValueKind.Attenuation)
                        {
                            dr[keyvar.Key] = OltsFileProcessing.GetFormattedAttenuation(thresholds[0].Fail);
                        }
                        else
                        {
                            dr[keyvar.Key] = thresholds[0].Fail;
                        }
                    }
                    else
                    {
                        dr[keyvar.Key] = "---";
                    }
                }
            }
        }

        /// <summary>
        /// Fills the thresholds items.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="keyvar">The keyvar.</param>
        /// <param name="dr">The dr.</param>
        /// <param name="thresholdsName">Name of the thresholds.</param>
        private static void FillThresholdsItems(IMeasurement measurement, KeyValuePair<string, string> keyvar, DataRow dr, string thresholdsName)
        {
            var entryInThreshold = measurement.MeasurementThresholds.Where(thresholditem => thresholditem.Name.Equals(thresholdsName));
            foreach (var threshold in entryInThreshold)
            {
                if ((bool)threshold.IsApply.Value)
                {
                    dr[keyvar.Key] = threshold.FailValue.DisplayValue;
                }
                else
                {
                    dr[keyvar.Key] = "---";
                }
            }
        }

        /// <summary>
        /// Fills the new OLTS table.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="wavelengthsToProcess">The wavelengths to process.</param>
        /// <param name="row">The row.</param>
        private void FillNewOltsTable(Dictionary<string, string> fieldMapping, DataTable dt, IMeasurement measurement, List<int> wavelengthsToProcess,
            DataRow row)
        {
            int waveLength = Convert.ToInt32(row[OltsResultsColumnsName.WaveLength]);
            // The "as" cast gives null when the reader object is not an OltsMeasurement; the
            // ReferenceDateTime and OLTS-only helpers dereference it.
            OltsMeasurement objOltsMeasure = ((OltsxMeasurement)measurement).MeasurementReaderObject as OltsMeasurement;
            if (!wavelengthsToProcess.Contains(waveLength))
            {
                return;
            }

            var summaryRow = dt.NewRow();

            foreach (var variable in fieldMapping)
            {
                if (variable.Key.Equals(ColumnName.Wavelength))
                {
                    summaryRow[variable.Key] = waveLength;
                }
                else if (variable.Key.Contains(ColumnName.PassFailStatus))
                {
                    FillVerdictStringForSuffixPassFailStatus((measurement, objOltsMeasure), (row, summaryRow), variable, waveLength);
                }
                else if (variable.Key.Equals("LossAverage"))
                {
                    FillLossValueForLossAverage((measurement, objOltsMeasure), waveLength, variable, summaryRow);
                }
                else if (variable.Key.Equals("LossWorst"))
                {
                    FillLossValueForWorstLoss((measurement, objOltsMeasure), variable, waveLength, summaryRow);
                }
                else if (variable.Key.Equals("LossBidirFromConfig"))
                {
                    // Prefers the average loss column and falls back to worst loss.
                    if (row.Table.Columns.Contains(OltsResultsColumnsName.LossAverage))
                    {
                        summaryRow[variable.Key] = row[OltsResultsColumnsName.LossAverage];
                    }
                    else if (row.Table.Columns.Contains(OltsResultsColumnsName.WorstLoss))
                    {
                        summaryRow[variable.Key] = row[OltsResultsColumnsName.WorstLoss];
                    }
                }
                else if (variable.Key.Equals("LossBidirFromConfigAverageOrWorst"))
                {
                    FillAverageOrWorstLossForOlts(measurement, row, summaryRow, variable);
                }
                else if (variable.Key.Equals("FiberLength"))
                {
                    summaryRow[variable.Key] = row[OltsResultsColumnsName.Length];
                }
                else if (variable.Key.Equals("OLTSLossAB"))
                {
                    FillOltsLossAB(measurement, row, summaryRow, variable);
                }
                else if (variable.Key.Equals("RefAB"))
                {
                    FillOltsRefAB(measurement, row, summaryRow, variable);
                }
                else if (variable.Key.Equals("OLTSLossBA"))
                {
                    FillOltsLossBA(measurement, row, summaryRow, variable);
                }
                else if (variable.Key.Equals("RefBA"))
                {
                    FillOltsRefBA(measurement, row, summaryRow, variable);
                }
                else if (variable.Key.Equals("TestCordVerification"))
                {
                    FillTestCordVerification(row, summaryRow, variable);
                }
                else if (variable.Key.Equals("TestCordVerificationAtoB"))
                {
                    FillTestCordVerificationAB(row, summaryRow, variable);
                }
                else if (variable.Key.Equals("TestCordVerificationBtoA"))
                {
                    if (row.Table.Columns.Contains(OltsResultsColumnsName.TcVerificationBToA))
                    {
                        summaryRow[variable.Key] = row[OltsResultsColumnsName.TcVerificationBToA];
                    }
                }
                else if (variable.Key.Equals("TestCord"))
                {
                    FillTestCord((measurement, objOltsMeasure), (row, summaryRow), variable);
                }
                else if (variable.Key.Equals("ReferenceMethod"))
                {
                    FillReferenceMethod((measurement, objOltsMeasure), (row, summaryRow), variable);
                }
                else if (variable.Key.Equals("TestUnits"))
                {
                    if (measurement.MeasurementType.Equals(Resource.Loss))
                    {
                        summaryRow[variable.Key] = row[OltsResultsColumnsName.TestUnits];
                    }
                }
                else if (variable.Key.Equals("LossMargin"))
                {
                    summaryRow[variable.Key] = row[OltsResultsColumnsName.LossMargin];
                }
                else if (variable.Key.Equals("ReferenceUnit"))
                {
                    // Always dBm, regardless of measurement.
                    summaryRow[variable.Key] = Resource.Loss_PowerUnitdbm;
                }
                else if (variable.Key.Equals("Diagnostic"))
                {
                    // The diagnostics cell holds a list object; anything else leaves the cell
                    // empty.
                    var diagnosticLines = row[OltsResultsColumnsName.DiagnosticsResultObject] as List<DiagnosticLine>;
                    if (diagnosticLines != null)
                    {
                        summaryRow[variable.Key] = OltsFileProcessing.GetDiagnostic(diagnosticLines);
                    }
                }
                else if (variable.Key.Equals("ORLA"))
                {
                    if (row.Table.Columns.Contains(OltsResultsColumnsName.Orla))
                    {
                        summaryRow[variable.Key] = row[OltsResultsColumnsName.Orla];
                    }
                }
                else if (variable.Key.Equals("ORLB"))
                {
                    if (row.Table.Columns.Contains(OltsResultsColumnsName.Orlb))
                    {
                        summaryRow[variable.Key] = row[OltsResultsColumnsName.Orlb];
                    }
                }
                else if (variable.Key.Equals("ReferenceDateTime"))
                {
                    // Reference time is formatted with the application's time difference and
                    // format settings.
                    summaryRow[variable.Key] = Utilities.GetTime(objOltsMeasure.Reference.DateTime,
                                                                 ServiceRepository.ApplicationSetting.ShowTimeDifference,
                                                                 ServiceRepository.ApplicationSetting.TimeFormat);
                }
            }

            this.FillMatchId(dt, measurement, summaryRow);
            FillUniqueId(dt, measurement, summaryRow);
            dt.Rows.Add(summaryRow);
        }

        /// <summary>
        /// For "OLTS" measurements only, runs the validator and writes the worst link loss at this
        /// wavelength, or an empty string when no result row exists.
        /// </summary>
        private void FillLossValueForWorstLoss((IMeasurement measurement, OltsMeasurement objOltsMeasure) measurementObjectTuple, KeyValuePair<string, string> variable, int waveLength, DataRow dr)
        {
            var verdictString = string.Empty;
            var strLossValue = string.Empty;
            if (measurementObjectTuple.measurement.MeasurementType.Equals("OLTS"))
            {
                this.GetAverageWorstLossValueVerdict(waveLength, measurementObjectTuple.objOltsMeasure, ref strLossValue, ref verdictString, RowGroup.WorstLinkLoss, variable.Key);
                dr[variable.Key] = strLossValue;
            }
        }

        /// <summary>
        /// Same as the worst loss case, but for the average link loss row group.
        /// </summary>
        private void FillLossValueForLossAverage((IMeasurement measurement, OltsMeasurement objOltsMeasure) measurementObjectTuple, int waveLength, KeyValuePair<string, string> variable, DataRow dr)
        {
            var verdictString = string.Empty;
            var strLossValue = string.Empty;
            if (measurementObjectTuple.measurement.MeasurementType.Equals("OLTS"))
            {
                this.GetAverageWorstLossValueVerdict(waveLength, measurementObjectTuple.objOltsMeasure, ref strLossValue, ref verdictString, RowGroup.AvgLinkLoss, variable.Key);
                dr[variable.Key] = strLossValue;
            }
        }

        /// <summary>
        /// Writes the verdict for any column with the pass/fail suffix. Recognized loss, reference,
        /// length and ORL keys use the result or validator; test cord keys use the test cord
        /// columns. Other suffixed keys get an empty string.
        /// </summary>
        private void FillVerdictStringForSuffixPassFailStatus((IMeasurement measurement, OltsMeasurement objOltsMeasure) measurementObjectTuple, (DataRow row, DataRow summaryRow) dataRowTuple, KeyValuePair<string, string> variable, int waveLength)
        {
            var verdictString = string.Empty;
            if (IsPassFailStatusConditionMet(variable))
            {
                verdictString = this.GetVerdictStringForOltsLoss(measurementObjectTuple, dataRowTuple, (verdictString, variable, waveLength));
            }
            else if (variable.Key.Equals("TestCordVerificationPassFailStatus") || variable.Key.Equals("TestCordVerificationAtoBPassFailStatus") || variable.Key.Equals("TestCordVerificationBtoAPassFailStatus"))
            {
                verdictString = FillPassFailStatusForTestCord(dataRowTuple.row, variable, verdictString);
            }

            dataRowTuple.summaryRow[variable.Key] = verdictString;
        }

        /// <summary>
        /// Returns the verdict text for a recognized key. Unidirectional "Loss" rows read loss,
        /// length or reference status columns. "OLTS" rows go through FillPassFailStatusForOlts.
        /// Any other type returns the incoming text, which is empty.
        /// </summary>
        private string GetVerdictStringForOltsLoss((IMeasurement measurement, OltsMeasurement objOltsMeasure) measurementObjectTuple, (DataRow row, DataRow summaryRow) dataRowTuple, (string verdictString, KeyValuePair<string, string> variable, int waveLength) keyValueTuple)
        {
            if (measurementObjectTuple.measurement.MeasurementType.Equals(Resource.Loss))
            {
                string verdictString;
                switch (keyValueTuple.variable.Key)
                {
                    case "OLTSLossABPassFailStatus":
                        verdictString = Enum.GetName(typeof(Verdict), dataRowTuple.row[OltsResultsColumnsName.LossStatus]);
                        break;
                    case "FiberLengthPassFailStatus":
                        verdictString = Enum.GetName(typeof(Verdict), dataRowTuple.row[OltsResultsColumnsName.LengthStatus]);
                        break;
                    case "RefAtoBPassFailStatus":
                        verdictString = Enum.GetName(typeof(Verdict), dataRowTuple.row[OltsResultsColumnsName.ReferenceStatus]);
                        break;
                    default:
                        verdictString = keyValueTuple.verdictString;
                        break;
                }

                // The tuple is a copy passed by value, so this only updates the local copy that is
                // returned.
                keyValueTuple.verdictString = verdictString;
            }

            if (measurementObjectTuple.measurement.MeasurementType.Equals("OLTS"))
            {
                keyValueTuple.verdictString = FillPassFailStatusForOlts((dataRowTuple.row, dataRowTuple.summaryRow), keyValueTuple, measurementObjectTuple.objOltsMeasure);
            }

            return keyValueTuple.verdictString;
        }

        /// <summary>
        /// Unidirectional rows copy the result's reference method; bidirectional ones derive it
        /// from the measurement's reference object.
        /// </summary>
        private static void FillReferenceMethod((IMeasurement measurement, OltsMeasurement objOltsMeasure) measurementObjectTuple, (DataRow row, DataRow summaryRow) dataRowTuple, KeyValuePair<string, string> variable)
        {
            if (measurementObjectTuple.measurement.MeasurementType.Equals(Resource.Loss))
            {
                dataRowTuple.summaryRow[variable.Key] = dataRowTuple.row[OltsResultsColumnsName.ReferenceMethod];
            }
            else if (measurementObjectTuple.measurement.MeasurementType.Equals("OLTS"))
            {
                var referenceMethod = measurementObjectTuple.objOltsMeasure.Reference.GetReferenceMethod();
                dataRowTuple.summaryRow[variable.Key] = OltsFileProcessing.GetReferenceMethodStringForBdr(referenceMethod);
            }
        }

        private static void FillTestCord((IMeasurement measurement, OltsMeasurement objOltsMeasure) measurementObjectTuple, (DataRow row, DataRow summaryRow) dataRowTuple, KeyValuePair<string, string> variable)
        {
            if (measurementObjectTuple.measurement.MeasurementType.Equals(Resource.Loss))
            {
                dataRowTuple.summaryRow[variable.Key] = dataRowTuple.row[OltsResultsColumnsName.TestCord];
            }
            else if (measurementObjectTuple.measurement.MeasurementType.Equals("OLTS"))
            {
                // Bidirectional test cord text comes from the reference grade flag: RefGrade or
                // StdGrade.
                dataRowTuple.summaryRow[variable.Key] = measurementObjectTuple.objOltsMeasure.Reference.RefGrade ? SharedResources.RefGrade : SharedResources.StdGrade;
            }
        }

        /// <summary>
        /// Prefers the A-to-B test cord column and falls back to the direction-less one.
        /// </summary>
        private static void FillTestCordVerificationAB(DataRow row, DataRow dr, KeyValuePair<string, string> variable)
        {
            if (row.Table.Columns.Contains(OltsResultsColumnsName.TcVerificationAToB))
            {
                dr[variable.Key] = row[OltsResultsColumnsName.TcVerificationAToB];
            }
            else if (row.Table.Columns.Contains(OltsResultsColumnsName.TcVerification))
            {
                dr[variable.Key] = row[OltsResultsColumnsName.TcVerification];
            }
        }

        /// <summary>
        /// Prefers the direction-less column; otherwise, when the A-to-B status column exists,
        /// copies the A-to-B value.
        /// </summary>
        private static void FillTestCordVerification(DataRow row, DataRow dr, KeyValuePair<string, string> variable)
        {
            if (row.Table.Columns.Contains(OltsResultsColumnsName.TcVerification))
            {
                dr[variable.Key] = row[OltsResultsColumnsName.TcVerification];
            }
            else if (row.Table.Columns.Contains(OltsResultsColumnsName.TcVerificationAToBStatus))
            {
                dr[variable.Key] = row[OltsResultsColumnsName.TcVerificationAToB];
            }
        }

        private static void FillOltsRefBA(IMeasurement measurement, DataRow row, DataRow dr, KeyValuePair<string, string> variable)
        {
            if (measurement.MeasurementType.Equals("OLTS"))
            {
                dr[variable.Key] = row[OltsResultsColumnsName.RefBToA];
            }
        }

        private static void FillOltsLossBA(IMeasurement measurement, DataRow row, DataRow dr, KeyValuePair<string, string> variable)
        {
            if (measurement.MeasurementType.Equals("OLTS"))
            {
                dr[variable.Key] = row[OltsResultsColumnsName.LossBToA];
            }
        }

        /// <summary>
        /// Unidirectional "Loss" rows use the plain Reference column; "OLTS" rows use the A-to-B
        /// reference.
        /// </summary>
        private static void FillOltsRefAB(IMeasurement measurement, DataRow row, DataRow dr, KeyValuePair<string, string> variable)
        {
            if (measurement.MeasurementType.Equals(Resource.Loss))
            {
                dr[variable.Key] = row[OltsResultsColumnsName.Reference];
            }
            else if (measurement.MeasurementType.Equals("OLTS"))
            {
                dr[variable.Key] = row[OltsResultsColumnsName.RefAToB];
            }
        }

        private static void FillOltsLossAB(IMeasurement measurement, DataRow row, DataRow dr, KeyValuePair<string, string> variable)
        {
            if (measurement.MeasurementType.Equals(Resource.Loss))
            {
                dr[variable.Key] = row[OltsResultsColumnsName.Loss];
            }
            else if (measurement.MeasurementType.Equals("OLTS"))
            {
                dr[variable.Key] = row[OltsResultsColumnsName.LossAToB];
            }
        }

        /// <summary>
        /// When both average and worst columns exist, "Worst" is written last and wins;
        /// LossBidirFromConfig above prefers the average value.
        /// </summary>
        private static void FillAverageOrWorstLossForOlts(IMeasurement measurement, DataRow row, DataRow summaryRow, KeyValuePair<string, string> variable)
        {
            if (measurement.MeasurementType.Equals("OLTS"))
            {
                if (row.Table.Columns.Contains(OltsResultsColumnsName.LossAverage))
                {
                    summaryRow[variable.Key] = "Average";
                }

                if (row.Table.Columns.Contains(OltsResultsColumnsName.WorstLoss))
                {
                    summaryRow[variable.Key] = "Worst";
                }
            }
        }
        /// <summary>
        /// Maps test cord pass/fail keys to status columns, with the direction-less and A-to-B
        /// columns as fallbacks for each other. The B-to-A key has no fallback. Unmatched keys
        /// return the input unchanged.
        /// </summary>
        private static string FillPassFailStatusForTestCord(DataRow row, KeyValuePair<string, string> variable, string verdictString)
        {
            switch (variable.Key)
            {
                case "TestCordVerificationPassFailStatus":
                    if (row.Table.Columns.Contains(OltsResultsColumnsName.TcVerificationStatus))
                    {
                        verdictString = Enum.GetName(typeof(Verdict), row[OltsResultsColumnsName.TcVerificationStatus]);
                    }
                    else if (row.Table.Columns.Contains(OltsResultsColumnsName.TcVerificationAToBStatus))
                    {
                        verdictString = Enum.GetName(typeof(Verdict), row[OltsResultsColumnsName.TcVerificationAToBStatus]);
                    }

                    break;
                case "TestCordVerificationAtoBPassFailStatus":
                    if (row.Table.Columns.Contains(OltsResultsColumnsName.TcVerificationAToBStatus))
                    {
                        verdictString = Enum.GetName(typeof(Verdict), row[OltsResultsColumnsName.TcVerificationAToBStatus]);
                    }
                    else if (row.Table.Columns.Contains(OltsResultsColumnsName.TcVerificationStatus))
                    {
                        verdictString = Enum.GetName(typeof(Verdict), row[OltsResultsColumnsName.TcVerificationStatus]);
                    }

                    break;
                case "TestCordVerificationBtoAPassFailStatus":
                    if (row.Table.Columns.Contains(OltsResultsColumnsName.TcVerificationBToAStatus))
                    {
                        verdictString = Enum.GetName(typeof(Verdict), row[OltsResultsColumnsName.TcVerificationBToAStatus]);
                    }

                    break;
            }

            return verdictString;
        }

        /// <summary>
        /// Returns the verdict text for an "OLTS" row. Average and worst loss run the validator;
        /// these two cases also write the cell themselves, and the caller writes the same value
        /// again. The remaining keys read status columns, and the default reads the column named by
        /// the mapping value.
        /// </summary>
        private string FillPassFailStatusForOlts((DataRow row, DataRow summaryRow) dataRowTuple, (string verdictString, KeyValuePair<string, string> variable, int waveLength) keyValueTuple, OltsMeasurement objOltsMeasure)
        {
            string key = keyValueTuple.variable.Key;
            switch (key)
            {
                case ExcelColumnName.LossAveragePassFailStatus:
                    string strLossValue = string.Empty;
                    this.GetAverageWorstLossValueVerdict(keyValueTuple.waveLength, objOltsMeasure, ref strLossValue, ref keyValueTuple.verdictString, RowGroup.AvgLinkLoss, keyValueTuple.variable.Key);
                    dataRowTuple.summaryRow[keyValueTuple.variable.Key] = keyValueTuple.verdictString;
                    break;
                case ExcelColumnName.LossWorstPassFailStatus:
                    string strWorstLossValue = string.Empty;
                    this.GetAverageWorstLossValueVerdict(keyValueTuple.waveLength, objOltsMeasure, ref strWorstLossValue, ref keyValueTuple.verdictString, RowGroup.WorstLinkLoss, keyValueTuple.variable.Key);
                    dataRowTuple.summaryRow[keyValueTuple.variable.Key] = keyValueTuple.verdictString;
                    break;
                case ExcelColumnName.LossBidirFromConfigPassFailStatus:
                    if (dataRowTuple.row.Table.Columns.Contains("avgloss"))
                    {
                        // Average loss status is preferred over worst loss status when both
                        // columns exist.
                        keyValueTuple.verdictString = Enum.GetName(typeof(Verdict), dataRowTuple.row["avgloss"]);
                    }
                    else if (dataRowTuple.row.Table.Columns.Contains("worstloss"))
                    {
                        keyValueTuple.verdictString = Enum.GetName(typeof(Verdict), dataRowTuple.row["worstloss"]);
                    }

                    break;
                case ExcelColumnName.ORLAPassFailStatus:
                    if (dataRowTuple.row.Table.Columns.Contains(OltsResultsColumnsName.OrlaStatus))
                    {
                        keyValueTuple.verdictString = Enum.GetName(typeof(Verdict), dataRowTuple.row[OltsResultsColumnsName.OrlaStatus]);
                    }

                    break;
                case ExcelColumnName.ORLBPassFailStatus:
                    if (dataRowTuple.row.Table.Columns.Contains(OltsResultsColumnsName.OrlbStatus))
                    {
                        keyValueTuple.verdictString = Enum.GetName(typeof(Verdict), dataRowTuple.row[OltsResultsColumnsName.OrlbStatus]);
                    }

                    break;
                default:
                    keyValueTuple.verdictString = Enum.GetName(typeof(Verdict), dataRowTuple.row[keyValueTuple.variable.Value]);
                    break;
            }

            return keyValueTuple.verdictString;
        }

        /// <summary>
        /// The ten keys whose verdicts come from loss, reference, length or ORL data.
        /// </summary>
        private static bool IsPassFailStatusConditionMet(KeyValuePair<string, string> variable)
        {
            return new[] { "OLTSLossABPassFailStatus", "OLTSLossBAPassFailStatus", "RefAtoBPassFailStatus", "RefBtoAPassFailStatus", "LossAveragePassFailStatus", "FiberLengthPassFailStatus", "LossWorstPassFailStatus", "LossBidirFromConfigPassFailStatus", "ORLAPassFailStatus", "ORLBPassFailStatus" }
                                        .Contains(variable.Key);
        }

        /// <summary>
        /// Runs the shared validator on the whole measurement for every call, then takes the first
        /// Fiber1 result row at this wavelength in the requested group. The loss is formatted with
        /// two decimals unless missing or NaN, and the verdict comes from either the row's
        /// pass/fail or the link loss status. With no row, both ref values keep what the caller
        /// passed.
        /// </summary>
        private void GetAverageWorstLossValueVerdict(int waveLength, OltsMeasurement objOltsMeasure, ref string strLossValue, ref string verdictString, RowGroup rowGroup,
                                                             string field)
        {
            // Sets flags on the shared CurrentValidator that remain set afterwards.
            OltsValidator.CurrentValidator.AverageAndWorstLossEnabled = true;
            OltsValidator validator = OltsValidator.CurrentValidator;
            validator.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            MeasureResults results = validator.ValidateMeasure(objOltsMeasure, true, UnitRole.Main);
            var results1 = results.Fiber1Results;
            // The result wavelength is scaled by 10^9 and rounded to compare with the integer
            // wavelength.
            var fiberResultRows = results1.Rows.Where(fiberResultRow => Convert.ToInt32(fiberResultRow.Wavelength.Value * Math.Pow(10, 9)) == waveLength
                                                                     && fiberResultRow.Group == rowGroup).ToList();
            if (fiberResultRows != null && fiberResultRows.Count > 0)
            {
                if (fiberResultRows[index: 0].ABMeterInfo != null && !double.IsNaN(fiberResultRows[index: 0].ABMeterInfo.Value))
                {
                    strLossValue = $"{fiberResultRows[index: 0].ABMeterInfo.Value:0.00}";
                }

                var status = Verdict.Unknown;
                if (!field.Equals(ExcelColumnName.LossBidirFromConfigPassFailStatus))
                {
                    status = GetPassFailVerdict(waveLength, rowGroup, results1, status);
                }
                else
                {
                    // The bidirectional-from-configuration verdict uses the link loss status with
                    // no specific direction instead of the row's own pass/fail.
                    status = OltsFileProcessing.GetPassFailStatus(OltsFileProcessing.GetLinkLossStatus(MeasurementDirection.Unknown, results1, waveLength));
                }

                verdictString =Enum.GetName(typeof(Verdict), status);
            }
        }

        /// <summary>
        /// The incoming lossVerdict is ignored and replaced; a missing result row yields the status
        /// mapped from PassFail.Unknown.
        /// </summary>
        private Verdict GetPassFailVerdict(int waveLength, RowGroup rowGroup, FiberResults results1, Verdict lossVerdict)
        {
            var passFailStatus = PassFail.Unknown;
            var fiberResul = OltsFileProcessing.GetFiberResultRow(results1, waveLength, rowGroup);
            if (fiberResul != null)
            {
                passFailStatus = fiberResul.PassFail;
            }

            lossVerdict = OltsFileProcessing.GetPassFailStatus(passFailStatus);
            return lossVerdict;
        }

        /// <summary>
        /// Fills the olts thresholds status.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        private void FillOltsThresholdsStatus(Dictionary<string, string> fieldMapping, DataTable dt, string sheetName)
        {
            var table = this.reportDataSet.Tables[ReportTables.MatchedFilesDetails];
            if (ServiceRepository.HaViewControllerService.DisplayGraphPerMeasurement.Contains(sheetName))
            {
                foreach (var measurement in this.selectedMeasurements)
                {
                    if (!(measurement is OltsxMeasurement))
                    {
                        continue;
                    }

                    var infoCollection = new PassFailInfoCollection();
                    // Filled before the match table check, so an unmatched measurement costs this
                    // work but adds no rows.
                    OltsFileProcessing.FillPassFailCollInformation(infoCollection, measurement);
                    var fileName = ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value.ToString();
                    var measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                    var selectedFileName = string.Format("{0}<{1}>", fileName, measurementId);
                    var mRows = table.Select("UniqueID='" + Utilities.ReplaceEscapeChars(selectedFileName) + "'");
                    if (mRows.Length == 0)
                    {
                        continue;
                    }

                    foreach (var item in infoCollection)
                    {
                        var summaryRow = dt.NewRow();

                        FillThresholdsStatusTags(fieldMapping, item, summaryRow);

                        this.FillMatchId(dt, measurement, summaryRow);
                        FillUniqueId(dt, measurement, summaryRow);
                        dt.Rows.Add(summaryRow);
                    }
                }
            }
            else
            {
                var infoCollection1 = new PassFailInfoCollection();
                foreach (var measurement in this.selectedMeasurements)
                {
                    if (!(measurement is OltsxMeasurement))
                    {
                        continue;
                    }

                    // The items of every OLTSx measurement accumulate in one shared collection.
                    OltsFileProcessing.FillPassFailCollInformation(infoCollection1, measurement);
                }

                foreach (var item in infoCollection1)
                {
                    var summaryRow = dt.NewRow();
                    FillThresholdsStatusTags(fieldMapping, item, summaryRow);
                    // The first selected measurement is used even when it is not an OLTSx
                    // measurement.
                    this.FillMatchId(dt, this.selectedMeasurements[0], summaryRow);
                    FillUniqueId(dt, this.selectedMeasurements[0], summaryRow);
                    dt.Rows.Add(summaryRow);
                }
            }
        }

        /// <summary>
        /// Writes the standard name and a status image chosen from the item's PassFail text.
        /// </summary>
        private static void FillThresholdsStatusTags(Dictionary<string, string> fieldMapping, PassFailInfo item, DataRow dr)
        {
            foreach (var variable in fieldMapping)
            {
                if (variable.Key.Equals(ExcelColumnName.ThresholdsStandardName))
                {
                    dr[variable.Key] = item.Name;
                }
                else if (variable.Key.Equals(ExcelColumnName.ThresholdsStandardPassFailStatusImage))
                {
                    string status = string.Empty;
                    status = item.PassFail.ToString();
                    dr[variable.Key] = PassFailImages.GetPassFailImage16(status);
                }
            }
        }

        /// <summary>
        /// Fills the OLTS graph.
        /// </summary>
        /// <param name="fieldMapping">The field mapping.</param>
        /// <param name="dt">The dt.</param>
        private void FillOltsGraph(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            var table = this.reportDataSet.Tables[ReportTables.MatchedFilesDetails];
            foreach (var measurement in this.selectedMeasurements)
            {
                if (!(measurement is OltsxMeasurement))
                {
                    continue;
                }

                var fileName = ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value.ToString();
                var measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                var selectedFileName = string.Format("{0}<{1}>", fileName, measurementId);
                var mRows = table.Select("UniqueID='" + Utilities.ReplaceEscapeChars(selectedFileName) + "'");
                if (mRows.Length == 0)
                {
                    continue;
                }

                var summaryRow = dt.NewRow();
                foreach (var variable in fieldMapping)
                {
                    switch (variable.Key)
                    {
                        case ExcelColumnName.Link:
                            summaryRow[variable.Key] = LinearView.DisplayLink(measurement);
                            break;
                        case ExcelColumnName.LinkWithDetails:
                            summaryRow[variable.Key] = this.GetOltsLinkWithDetails(measurement);
                            break;
                        case ExcelColumnName.DuplexLink:
                            summaryRow[variable.Key] = LinearView.DisplayDuplexLink(measurement);
                            break;
                        case ExcelColumnName.DuplexLinkWithDetails:
                            summaryRow[variable.Key] = this.GetDuplexWithDetails(measurement);
                            break;
                    }
                }

                this.FillMatchId(dt, measurement, summaryRow);
                FillUniqueId(dt, measurement, summaryRow);
                dt.Rows.Add(summaryRow);
            }
        }

        /// <summary>
        /// Draws with a new LinearView each time and returns its image, or null when DisplayGraph
        /// reports failure.
        /// </summary>
        private Image GetOltsLinkWithDetails(IMeasurement measurement)
        {
            var linearView = new LinearView();
            Image value = null;

            if (linearView.DisplayGraph(measurement))
            {
                value = linearView.GetImage();
            }

            return value;
        }

        /// <summary>
        /// Duplex form of the above, using DisplayDuplexGraph; returns null when drawing fails.
        /// </summary>
        private Image GetDuplexWithDetails(IMeasurement measurement)
        {
            LinearView linearView = new LinearView();
            Image value = null;

            if (linearView.DisplayDuplexGraph(measurement))
            {
                value = linearView.GetImage();
            }

            return value;
        }
    }
}
