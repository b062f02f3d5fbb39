/*
 * Keeps the "MatchedFilesDetails" table of reportDataSet in step with the selectedMeasurements
 * list, then fills the report tables from both. Rows are found by FullFileName plus MeasurementID,
 * and measurements of one match share a MatchID. UpdateMatchTable writes wavelength and direction
 * into the rows and swaps the rows of paired measurements for a single "BDR" row.
 * RemoveNotSupportedMeasurements, RemoveExtraMeasurements and RemoveMultipleMatchedRows prune rows
 * and the measurements behind them. FillDataSet runs the Identification filler together with
 * RemoveMultipleMatchedRows, replaces selectedMeasurements with the pruned list, and then sends
 * each mapped table to its filler, so every later filler sees the reduced list.
 */
using Kernos;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.ReportGenerator;
using Ralsanex.FastReporter.Otdr.SrEdit;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrPlug.Classes.Graph;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Interfaces.Enums;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Otdr.SignalProcessing.Classes;
using Ralsanex.Otdr.SignalProcessing.Classes.EventOperations;
using Ralsanex.Otdr.SignalProcessing.Classes.Graphs;
using Ralsanex.Otdr.SignalProcessing.Enums;
using Ralsanex.Otdr.SignalProcessing.Interfaces;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using static Ralsanex.FastReporter.OtdrOlm.ExcelReports.OtdrOlmReportInformation;
using Ralsanex.Otdr.SignalProcessing.Constants;
using Ralsanex.Otdr.SignalProcessing.SignalProcessingClass;
using Color = SkiaSharp.SKColor;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    internal partial class ExcelReports
    {
        #region "Private Methods.."
        /// <summary>
        /// Updates the Match table with measurement type and wavelength
        /// </summary>
        private void UpdateMatchTable(Dictionary<MeasurementInfo, List<MeasurementInfo>> addedRemovedMeasurement)
        {
            // The method edits this table in three passes: it fills in Wavelength and Direction,
            // replaces rows with BDR rows, and drops OTDR rows that a Bidir measurement makes
            // redundant.
            DataTable dataTable = reportDataSet.Tables["MatchedFilesDetails"];

            // A virtual-files report reads the selectedMeasurements field, and any other report
            // reads the selection service's list. Both branches iterate a new list built from that
            // source.
            foreach (IMeasurement measure in (ServiceRepository.ReportConfigurations.IsVirtualFilesReport == true)? new List<IMeasurement>(selectedMeasurements) : new List<IMeasurement>(ServiceRepository.MeasurementSelectionService.SelectedMeasurements))
            {
                // Only measurements that pass the OtdrMeasurement or BidirectionalMeasurement
                // check get their row updated. All other measurements are left as they are.
                if (measure is OtdrMeasurement || measure is BidirectionalMeasurement)
                {
                    string fileName = measure.MeasurementWindowInfo.FullFileName.Value.ToString();
                    int msgID = (int)measure.MeasurementWindowInfo.MeasurementId.Value;

                    // The file name goes through Utilities.ReplaceEscapeChars before it is placed
                    // inside the quotes of the filter expression. Only the first matching row is
                    // updated.
                    var matchedRows = dataTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "' and MeasurementID=" + msgID);
                    if (matchedRows.Length > 0)
                    {
                        // If the measurement does not implement IExtendedMeasurement, the "as"
                        // cast yields null and this line throws.
                        matchedRows[0]["Wavelength"] = (measure as IExtendedMeasurement).MeasurementWavelength;
                        matchedRows[0]["Direction"] = measure.Direction;
                    }
                }
            }

            // Skipped for the B3WLDISCONIP template or an empty dictionary. Each key is a
            // measurement that takes over the rows of the measurements listed in its value.
            if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.B3WLDISCONIP)==false && addedRemovedMeasurement.Count > 0)
            {
                foreach (KeyValuePair<MeasurementInfo, List<MeasurementInfo>> keyvalue in addedRemovedMeasurement)
                {
                    // The value -1 means that no row was found for this key yet. If several listed
                    // measurements have rows, the MatchID, order and identifier of the last one
                    // found win, and every row that was found is removed.
                    int matchID = -1;
                    int msgOrder = -1;
                    string identifier = "";

                    foreach (MeasurementInfo info in keyvalue.Value)
                    {
                        // With B6YSB100GBITREV, the lookup runs only when the key's file name, not
                        // the listed measurement's, contains neither "short_shot" nor "s_s",
                        // ignoring case. For example, a key file "Link_S_S.sor" leaves matchID at
                        // -1, so no BDR row is added and no rows are removed.
                        if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.B6YSB100GBITREV))
                        {
                            string file = Path.GetFileName(keyvalue.Key.FileName);
                            if (file != null && !file.ToLower().Contains("Short_Shot".ToLower()) && !file.ToLower().Contains("S_S".ToLower()))
                            {
                                // A row matches on the first wavelength of the listed measurement
                                // and its file name. It is removed here and replaced below by a
                                // single row for the key.
                                var matchedRows = dataTable.Select("Wavelength='" + info.Wavelengths.FirstOrDefault() + "' and FullFileName='" + Utilities.ReplaceEscapeChars(info.FileName) + "'");
                                if (matchedRows.Length > 0)
                                {
                                    matchID = System.Convert.ToInt32(matchedRows[0]["MatchID"]);
                                    identifier = System.Convert.ToString(matchedRows[0]["Identifier"]);
                                    msgOrder = System.Convert.ToInt32(matchedRows[0]["MeasurementOrder"]);
                                    dataTable.Rows.Remove(matchedRows[0]);
                                }
                            }
                        }
                        else
                        {
                            // Same lookup and removal as the template branch above, but with no
                            // file-name filter.
                            var matchedRows = dataTable.Select("Wavelength='" + info.Wavelengths.FirstOrDefault() + "' and FullFileName='" + Utilities.ReplaceEscapeChars(info.FileName) + "'");
                            if (matchedRows.Length > 0)
                            {
                                matchID = System.Convert.ToInt32(matchedRows[0]["MatchID"]);
                                identifier = System.Convert.ToString(matchedRows[0]["Identifier"]);
                                msgOrder = System.Convert.ToInt32(matchedRows[0]["MeasurementOrder"]);
                                dataTable.Rows.Remove(matchedRows[0]);
                            }
                        }
                    }
                    // The new row carries over the old match position and builds UniqueID as file
                    // name plus id in angle brackets. For example, "a.sor" with id 3 gives
                    // "a.sor<3>". Direction and the other columns are left unset.
                    if (matchID != -1)
                    {
                        DataRow newRow = dataTable.NewRow();
                        newRow["MatchID"] = matchID;
                        newRow["MeasurementOrder"] = msgOrder;
                        newRow["Wavelength"] = keyvalue.Key.Wavelengths.FirstOrDefault();
                        newRow["FullFileName"] = keyvalue.Key.FileName;
                        newRow["Identifier"] = identifier;
                        newRow["UniqueID"] = keyvalue.Key.FileName + "<" + keyvalue.Key.MeasurementId + ">";
                        newRow["MeasurementID"] = keyvalue.Key.MeasurementId;
                        newRow["MeasurementType"] = "BDR";
                        dataTable.Rows.Add(newRow);
                    }
                }
            }

            // This third pass reads the selectedMeasurements field even when the first pass read
            // the service list. It matches on TestFile.FileName, not
            // MeasurementWindowInfo.FullFileName.
            foreach (IMeasurement measure in selectedMeasurements)
            {
                if (!ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.B3WLDISCONIP) && measure.Direction == MeasurementDirection.Bidir)
                {
                    // Every OTDR row from the same file as a Bidir measurement is removed, so only
                    // the BDR row for that file remains.
                    var matchedRows = dataTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(measure.TestFile.FileName) + "' and MeasurementType='OTDR'");
                    if (matchedRows.Length > 0)
                    {
                        foreach (var row in matchedRows)
                        {
                            dataTable.Rows.Remove(row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes measurement from the excel header details if Report is a custom template with niot supported measurements, This is required to show details of only the supported measurement.
        /// Also removes matched rows from selected measurements and matchedfile detail table
        /// </summary>
        private void RemoveNotSupportedMeasurements(DataTable matchedFileDetailsTable, List<string> supportedMeasurements)
        {
            // An empty table returns before any work, so no filter is ever built for it.
            if (matchedFileDetailsTable.Rows.Count <= 0)
                return;
            // Builds a quoted, comma-separated list for the "not in" filter. For example,
            // ["OTDR","BDR"] becomes "'OTDR','BDR'".
            string measurements = string.Empty;
            foreach (string support in supportedMeasurements)
            {
                if (string.IsNullOrEmpty(measurements))
                {
                    measurements = "'" + support + "'";
                }
                else
                {
                    measurements += ",'" + support + "'";
                }
            }

            // Select returns a snapshot array, so rows can be removed from the table inside the
            // loop below.
            var notSuppMeasurementsRows = matchedFileDetailsTable.Select("MeasurementType not in (" + measurements + ")");
            if (notSuppMeasurementsRows.Length > 0)
            {
                foreach (var matchedRows in notSuppMeasurementsRows)
                {

                    object fullFileName = matchedRows["FullFileName"];
                    object msgId = matchedRows["MeasurementID"];
                    IMeasurement selectedMeasurement = null;

                    // The match uses object Equals on the cell values, so a cell of a different
                    // boxed type, such as long 3 against int 3, does not match.
                    foreach (IMeasurement measurement in selectedMeasurements)
                    {
                        if (measurement.MeasurementWindowInfo.FullFileName.Value.Equals(fullFileName) && measurement.MeasurementWindowInfo.MeasurementId.Value.Equals(msgId))
                        {
                            selectedMeasurement = measurement;
                            break;
                        }
                    }
                    // A row is removed only together with a selected measurement. A row that has
                    // no such measurement stays in the table.
                    if (selectedMeasurement != null)
                    {
                        selectedMeasurements.Remove(selectedMeasurement);
                        matchedFileDetailsTable.Rows.Remove(matchedRows);
                    }
                }
            }
            // Second stage: for each BDR row, the single-direction measurements from that file are
            // taken out of selectedMeasurements. The table itself is not changed here.
            var bdrMeasureMatchedRows = matchedFileDetailsTable.Select("MeasurementType ='BDR'");
            if (bdrMeasureMatchedRows.Length == 0)
                return;
            foreach (var matchedRows in bdrMeasureMatchedRows)
            {
                object fullFileName = matchedRows["FullFileName"];
                List<IMeasurement> selectedMeasurementInListOfMatchingFilenameBDROnes = new List<IMeasurement>();
                // Bidir measurements with the same file name are kept. Only the non-Bidir pieces
                // are collected for removal.
                foreach (IMeasurement measurement in selectedMeasurements)
                {
                    if (measurement.MeasurementWindowInfo.FullFileName.Value.Equals(fullFileName) && measurement.Direction != MeasurementDirection.Bidir)
                    {
                        selectedMeasurementInListOfMatchingFilenameBDROnes.Add(measurement);
                    }
                }
                if (selectedMeasurementInListOfMatchingFilenameBDROnes.Count > 0)
                    foreach (IMeasurement measureToRemove in selectedMeasurementInListOfMatchingFilenameBDROnes)
                    {
                        selectedMeasurements.Remove(measureToRemove);
                    }
            }
        }
        /// <summary>
        /// Removes the match if no. of measurements are more than required.
        /// </summary>
        /// <param name="requiredMeasurementCount"></param>
        private void RemoveExtraMeasurements(int requiredMeasurementCount)
        {
            // Per match, the first requiredMeasurementCount distinct wavelengths are kept with one
            // row each. Every further wavelength is dropped together with its measurements.
            DataTable dataTable = reportDataSet.Tables["MatchedFilesDetails"];
            // Collects the distinct MatchIDs among OTDR and BDR rows. CopyToDataTable throws if
            // there are no such rows, so without one nothing is removed.
            DataRow[] otdrRows = dataTable.Select("MeasurementType='OTDR' OR MeasurementType='BDR'");
            if (otdrRows.Length == 0) return;
            // The distinct MatchIDs come from the OTDR and BDR rows only. Rows of any other type
            // are never touched.
            DataTable matchIDs = otdrRows.CopyToDataTable().DefaultView.ToTable(true, "MatchID");
            foreach (DataRow matchId in matchIDs.Rows)
            {
                // The counter counts distinct wavelengths within one match, in the order they
                // first appear in the table. For example, with a count of 2 and wavelengths 1310,
                // 1550 and 1625, the first two are trimmed and 1625 is removed entirely.
                int counter = 0;
                DataTable waveLengths = dataTable.Select("MatchID=" + matchId["MatchID"] + " and (MeasurementType='OTDR' OR MeasurementType='BDR')").CopyToDataTable().DefaultView.ToTable(true, "Wavelength");
                foreach (DataRow wavelength in waveLengths.Rows)
                {
                    if (counter < requiredMeasurementCount)
                    {
                        var matchedRows = dataTable.Select("MatchID=" + matchId["MatchID"] + " and Wavelength=" + wavelength["Wavelength"] + " AND ( MeasurementType='OTDR' OR MeasurementType='BDR')");
                        // Starting at 1 keeps the first row for a wavelength that is kept. Each
                        // further row is removed from the table when a selected measurement
                        // matches it, but that measurement stays in selectedMeasurements.
                        for (int i = 1; i < matchedRows.Length; i++)
                        {
                            object fullFileName = matchedRows[i]["FullFileName"];
                            object msgId = matchedRows[i]["MeasurementID"];
                            IMeasurement selectedMeasurement = null;

                            foreach (IMeasurement measurement in selectedMeasurements)
                            {
                                if (measurement.MeasurementWindowInfo.FullFileName.Value.Equals(fullFileName) && measurement.MeasurementWindowInfo.MeasurementId.Value.Equals(msgId))
                                {
                                    selectedMeasurement = measurement;
                                    break;
                                }
                            }

                            if (selectedMeasurement != null)
                            {
                                reportDataSet.Tables["MatchedFilesDetails"].Rows.Remove(matchedRows[i]);
                            }

                        }
                    }
                    else
                    {
                        // Past the required count, every row of this wavelength that has a
                        // selected measurement is removed, both from the table and from
                        // selectedMeasurements.
                        var matchedRows = dataTable.Select("MatchID=" + matchId["MatchID"] + " and Wavelength=" + wavelength["Wavelength"] + " AND ( MeasurementType='OTDR' OR MeasurementType='BDR')");

                        foreach (var matchedRow in matchedRows)
                        {
                            object fullFileName = matchedRow["FullFileName"];
                            object msgId = matchedRow["MeasurementID"];
                            IMeasurement selectedMeasurement = null;

                            foreach (IMeasurement measurement in selectedMeasurements)
                            {
                                if (measurement.MeasurementWindowInfo.FullFileName.Value.Equals(fullFileName) && measurement.MeasurementWindowInfo.MeasurementId.Value.Equals(msgId))
                                {
                                    selectedMeasurement = measurement;
                                    break;
                                }
                            }

                            if (selectedMeasurement != null)
                            {
                                selectedMeasurements.Remove(selectedMeasurement);
                                reportDataSet.Tables["MatchedFilesDetails"].Rows.Remove(matchedRow);
                            }
                        }
                    }
                    // The counter goes up once per wavelength, whether that wavelength was trimmed
                    // or removed.
                    counter++;
                }

            }
        }

        /// <summary>
        /// Removes all the multiple matched rows if table contains unique one for direction > 1
        /// </summary>
        private List<IMeasurement> RemoveMultipleMatchedRows()
        {
            // The method returns a new list instead of changing selectedMeasurements, and
            // FillDataSet assigns the result back. Measurements that are never added here drop out
            // of the report.
            List<IMeasurement> listOfSelectedMeasurements = new List<IMeasurement>();
            DataTable dataTable = reportDataSet.Tables["MatchedFilesDetails"];

            // The rules for B6YSB100GBITREV are in the else branch. All other templates use the
            // two loops below.
            if (!ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.B6YSB100GBITREV))
            {
                foreach (IMeasurement measure in selectedMeasurements)
                {
                    if (measure is OtdrMeasurement || measure is BidirectionalMeasurement)
                    {
                        // For a Bidir measurement, the lookup ignores .trc files and treats the
                        // wavelength as a string.
                        if (measure.Direction == MeasurementDirection.Bidir)
                        {
                            string wavelength = Convert.ToString((measure as IExtendedMeasurement).MeasurementWavelength);
                            string fileName = measure.MeasurementWindowInfo.FullFileName.Value.ToString();
                            DataRow[] matchedRows = dataTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "' and Wavelength='" + wavelength + "' and FullFileName not like '%.trc%'");
                            if (matchedRows.Length > 0)
                            {
                                int matchId = Convert.ToInt32(matchedRows[0]["MatchID"]);
                                DataRow[] matchesAndMeasType = dataTable.Select("MatchID=" + matchId + " and Wavelength='" + wavelength + "' and MeasurementType='OTDR'");
                                // The Bidir measurement's row is removed only when the same match
                                // already has an OTDR row at the same wavelength.
                                if (matchesAndMeasType.Length > 0)
                                {
                                    dataTable.Rows.Remove(matchedRows[0]);
                                }
                            }
                        }
                    }
                }

                // Measurements that do not pass the type check, and those with no row for their
                // file and MeasurementID, are never added to the returned list.
                foreach (IMeasurement measure in selectedMeasurements)
                {
                    if (measure is OtdrMeasurement || measure is BidirectionalMeasurement)
                    {
                        string wavelength = Convert.ToString((measure as IExtendedMeasurement).MeasurementWavelength);
                        string fileName = measure.MeasurementWindowInfo.FullFileName.Value.ToString();
                        string direction = measure.Direction.ToString();
                        int msgID = (int)measure.MeasurementWindowInfo.MeasurementId.Value;
                        System.Data.DataRow[] matchedRows = dataTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "' and MeasurementID=" + msgID);
                        if (matchedRows.Length > 0)
                        {
                            //Remove matchedFile Details for Other Wavelengths
                            if (ServiceRepository.ReportConfigurations.FillOnlyMatchedWavelengths.Contains(reportDataSet.DataSetName))
                            {
                                int matchId = System.Convert.ToInt32(matchedRows[0]["MatchID"]);
                                // Rows are compared on the measurement's own wavelength and
                                // MeasurementType, and its own file is excluded by name.
                                System.Data.DataRow[] matchesAndWl = dataTable.Select("MatchID=" + matchId + " and Wavelength='" + wavelength + "' and MeasurementType = '" + measure.MeasurementType + "' and FullFileName<>'" + Utilities.ReplaceEscapeChars(fileName) + "'");
                                if (matchesAndWl.Length > 0)
                                {
                                    foreach (System.Data.DataRow row in matchesAndWl)
                                    {
                                        // The first recorded entry creates the list for this
                                        // MatchID. Later rows take the else-if branch, which
                                        // indexes the existing list directly.
                                        if (!aToBOrBtoAOfSorMeasurement.ContainsKey(matchId))
                                        {
                                            // Only rows whose Direction text differs from this
                                            // measurement's direction are recorded. A row with the
                                            // same direction is just removed.
                                            if (row["Direction"] != null && row["Direction"].ToString() != direction)
                                            {
                                                // This lookup compares TestFile.FileName and
                                                // MeasurementId.DisplayValue as strings. Elsewhere
                                                // the code compares the Value objects.
                                                IMeasurement selectedMeasureMent = selectedMeasurements.Find(m => m.TestFile.FileName == row["FullFileName"].ToString() && m.MeasurementWindowInfo.MeasurementId.DisplayValue == row["MeasurementID"].ToString());

                                                if (selectedMeasureMent != null)
                                                { 
                                                    // When wavelengthToAdd is not empty, a record is
                                                    // made only if this measurement's wavelength is in
                                                    // it. Convert.ToInt32 needs a whole-number string
                                                    // such as "1550" and throws on text like "1550.5".
                                                    if (wavelengthToAdd.Count > 0)
                                                    {
                                                        string wavelengthStr = Convert.ToString((measure as IExtendedMeasurement).MeasurementWavelength);
                                                        if (wavelengthToAdd.Contains(Convert.ToInt32(wavelengthStr)))
                                                        {
                                                            if (!aToBOrBtoAOfSorMeasurement.ContainsKey(matchId))
                                                            {
                                                                aToBOrBtoAOfSorMeasurement.Add(matchId, new List<IMeasurement>());
                                                            }
                                                            aToBOrBtoAOfSorMeasurement[matchId].Add(selectedMeasureMent);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (!aToBOrBtoAOfSorMeasurement.ContainsKey(matchId))
                                                            {
                                                                aToBOrBtoAOfSorMeasurement.Add(matchId, new List<IMeasurement>());
                                                            }
                                                            aToBOrBtoAOfSorMeasurement[matchId].Add(selectedMeasureMent);
                                                    }
                                                }
                                            }

                                        }
                                        else if (row["Direction"] != null && row["Direction"].ToString() != direction)
                                        {
                                            IMeasurement selectedMeasureMent = selectedMeasurements.Find(m => m.TestFile.FileName == row["FullFileName"].ToString() && m.MeasurementWindowInfo.MeasurementId.DisplayValue == row["MeasurementID"].ToString());

                                            if (selectedMeasureMent != null)
                                            { 
                                                if (wavelengthToAdd.Count > 0)
                                                {
                                                    string wavelengthStr = Convert.ToString((measure as IExtendedMeasurement).MeasurementWavelength);
                                                    if (wavelengthToAdd.Contains(Convert.ToInt32(wavelengthStr)))
                                                    {
                                                        aToBOrBtoAOfSorMeasurement[matchId].Add(selectedMeasureMent);
                                                    }
                                                }
                                                else
                                                {
                                                    aToBOrBtoAOfSorMeasurement[matchId].Add(selectedMeasureMent);
                                                }
                                            }
                                        }
                                        // The row is removed whether or not it was recorded, so
                                        // one row per match and wavelength remains for this type.
                                        dataTable.Rows.Remove(row);
                                    }
                                }

                                //If wavelengthToAdd contains SOR measurement then add in list else remove
                                if (wavelengthToAdd.Count > 0)
                                {
                                    if (wavelengthToAdd.Contains(Convert.ToInt32(wavelength)))
                                    {
                                        listOfSelectedMeasurements.Add(measure);
                                    }
                                    else
                                    {
                                        dataTable.Rows.Remove(matchedRows[0]);
                                    }
                                }
                                else
                                {
                                    listOfSelectedMeasurements.Add(measure);
                                }
                            }
                            else
                            {
                                // Without FillOnlyMatchedWavelengths, the measurement is always
                                // kept. Other same-wavelength, same-type rows of its match are
                                // removed without being recorded.
                                listOfSelectedMeasurements.Add(measure);

                                int matchId = System.Convert.ToInt32(matchedRows[0]["MatchID"]);
                                System.Data.DataRow[] matchesAndWl = dataTable.Select("MatchID=" + matchId + " and Wavelength='" + wavelength + "' and MeasurementType = '" + measure.MeasurementType + "' and FullFileName<>'" + Utilities.ReplaceEscapeChars(fileName) + "'");
                                if (matchesAndWl.Length > 0)
                                {
                                    foreach (System.Data.DataRow row in matchesAndWl)
                                    {
                                        dataTable.Rows.Remove(row);
                                    }
                                }
                            }
                        }

                    }
                }
            }
            else
            {
                // This repeats the template check that the else branch already implies.
                if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.B6YSB100GBITREV))
                {
                    foreach (IMeasurement measure in selectedMeasurements)
                    {
                        string fileName = measure.MeasurementWindowInfo.FullFileName.Value.ToString();
                        if (measure is OtdrMeasurement || measure is BidirectionalMeasurement)
                        {
                            if (measure.Direction == MeasurementDirection.Bidir)
                            {
                                string wavelength = Convert.ToString((measure as IExtendedMeasurement).MeasurementWavelength);
                                // Here the wavelength is compared unquoted, unlike the later
                                // queries in this branch.
                                DataRow[] matchedRows = dataTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "' and Wavelength=" + wavelength + " and FullFileName not like '%.trc%'");
                                if (matchedRows.Length > 0)
                                {
                                    int matchId = Convert.ToInt32(matchedRows[0]["MatchID"]);
                                    DataRow[] matchesAndMeasType = dataTable.Select("MatchID=" + matchId + " and Wavelength='" + wavelength + "' and MeasurementType='BDR'");
                                    DataRow[] matchesOnMatchID = dataTable.Select("MatchID=" + matchId + " and MeasurementType='BDR'");
                                    // The row is removed only when the match has at least two BDR
                                    // rows at this wavelength. The Bidir measurement is kept in
                                    // the list either way. For example, two BDR rows at 1550 in
                                    // one match remove this file's row.
                                    if (matchesAndMeasType.Length > 0 && matchesAndMeasType.Length != 1 && matchesOnMatchID.Length > 1)
                                    {
                                        dataTable.Rows.Remove(matchedRows[0]);
                                    }
                                }
                                listOfSelectedMeasurements.Add(measure);
                            }
                            else
                            {
                                // For a non-Bidir measurement, the first OTDR row with its file
                                // name gives the MatchID. A measurement whose file has no OTDR row
                                // is not added to the list.
                                DataRow[] matchedRows = dataTable.Select("FullFileName='" + Utilities.ReplaceEscapeChars(fileName) + "' and MeasurementType='OTDR'");
                                if (matchedRows.Length > 0)
                                {
                                    int matchId = Convert.ToInt32(matchedRows[0]["MatchID"]);
                                    DataRow[] matchesOnMatchID = dataTable.Select("MatchID=" + matchId + " and MeasurementType='OTDR'");
                                    if (measure is OtdrMeasurement)
                                    {
                                        // For an OtdrMeasurement, only the first two OTDR rows of
                                        // the match are kept and the rest are removed.
                                        for (int i = 2; i < matchesOnMatchID.Length; i++)
                                        {
                                            dataTable.Rows.Remove(matchesOnMatchID[i]);
                                        }
                                    }
                                    // The measurement is kept only if its "file<id>" UniqueID row
                                    // is still present after the removals above.
                                    string uniqueFileName = string.Format("{0}<{1}>", measure.TestFile.FileName, measure.MeasurementWindowInfo.MeasurementId.Value);
                                    if (reportDataSet.Tables["MatchedFilesDetails"].Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueFileName) + "'").Length != 0)
                                        listOfSelectedMeasurements.Add(measure);
                                } 
                            }
                        }
                    }
                }
            }
            return listOfSelectedMeasurements;
        }
        /// <summary>
        /// Calls Appropriate methods to fill data.
        /// </summary>
        private void FillDataSet()
        {
            // Maps each report table name to its field mapping, taken from the
            // DataMappingForTables instance for this dataset.
            Dictionary<string, Dictionary<string, string>> tableFieldMap = ((IMapReportFields)DataMappingForTables.GetInstance()).MapFields(reportDataSet); //Gets the mapped fields by the device for Report
            if (tableFieldMap.ContainsKey("Identification"))
            {
                // With B6YSB100GBITREV, rows are pruned before Identification is filled. With
                // other templates, Identification is filled first and pruned afterwards. In both
                // cases selectedMeasurements is replaced by the pruned list before any other table
                // is filled.
                if (ServiceRepository.ReportConfigurations.DisplayOnlyMatchedMeasurements.Contains(reportDataSet.DataSetName))
                {
                    if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.B6YSB100GBITREV))
                    {
                        selectedMeasurements = RemoveMultipleMatchedRows();
                        FillIdentification(tableFieldMap["Identification"], reportDataSet.Tables["Identification"], false);
                    }
                    else
                    {
                        FillIdentification(tableFieldMap["Identification"], reportDataSet.Tables["Identification"], false);
                        selectedMeasurements = RemoveMultipleMatchedRows();
                    }
                }
                else
                {
                    FillIdentification(tableFieldMap["Identification"], reportDataSet.Tables["Identification"]);
                }
                // Identification is taken out of the map so that the loop below does not fill it
                // again.
                tableFieldMap.Remove("Identification");
            }
            // Table names that the switch does not list are skipped. Tables[name] gives null for a
            // table missing from the dataset.
            foreach (KeyValuePair<string, Dictionary<string, string>> keyValue in tableFieldMap)
            {
                string tableName = keyValue.Key;
                DataTable dataTable = reportDataSet.Tables[tableName];
                switch (tableName)
                {
                    case "CustomIdentifiers":
                        FillCustomIdentifiers(keyValue.Value, dataTable);
                        break;
                    case "OTDRSummary":
                        FillSummaryData(keyValue.Value, dataTable);
                        break;
                    case "OTDRLinkDetails":
                        FillOtdrLinkDetails(keyValue.Value, dataTable);
                        break;
                    case "OTDRLinkThresholds":
                        FillOtdrLinkThresholds(keyValue.Value, dataTable);
                        break;
                    case "DynamicElementThresholds":
                        DynamicElementsThresholds(selectedMeasurements, dataTable);
                        break;
                    case "OTDREventTable":
                        // Exceptions from the event table and the AXS elements table are
                        // swallowed, so the remaining tables are still filled. Exceptions from the
                        // other fillers propagate to the caller.
                        try
                        {
                            FillEventTable(dataTable, keyValue.Value, reportDataSet.DataSetName);
                        }
                        catch { }
                        break;
                    case "OTDRElementsTable":
                        try
                        {
                            // The AXS elements table is filled only when at least one selected
                            // measurement is an AxsMeasurement.
                            if (selectedMeasurements.Any(measure => measure is AxsMeasurement))
                            {
                                FillAxsElementsTable(keyValue.Value, dataTable);
                            }
                        }
                        catch { }
                        break;
                    case "OTDRDiagnostics":
                        FillDiagnosticInfo(keyValue.Value, dataTable);
                        break;
                    case "OTDRMarkers":
                        FillMarkers(dataTable, keyValue.Value);
                        break;
                    case "OTDRSpanDetails":
                        FillSpanDetails(keyValue.Value, dataTable);
                        break;
                    case "OTDRThresholds":
                        FillThresholds(keyValue.Value, dataTable);
                        break;
                    case "OTDRMacrobendTolerances":
                        FillMacrobendTolerance(keyValue.Value, dataTable);
                        break;
                    case "OTDRMacrobend":
                        FillMacrobend(keyValue.Value, dataTable);
                        break;
                    case "OTDREventMatchingTolerances":
                        FillEventMatchingTolerances(keyValue.Value, dataTable);
                        break;
                    case "OTDRSettings":
                        FillSettings(keyValue.Value, dataTable);
                        break;
                    case "OtdrEventTableCalculatedColumns":
                        FillEventTableCalculatedColumnsData(keyValue.Value, dataTable);
                        break;
                    case "OTDRGraph":
                        FillGraphData(keyValue.Value, dataTable, reportDataSet.DataSetName);
                        // In datasets listed in FillOnlyMatchedWavelengths, graph data is adjusted
                        // after it is filled.
                        if (ServiceRepository.ReportConfigurations.FillOnlyMatchedWavelengths.Contains(reportDataSet.DataSetName))
                        {
                            UpdateGraphData(keyValue.Value, dataTable, reportDataSet.DataSetName);
                        }
                        break;
                    case "OTDRGraphPerWavelength":
                        FillWavelengthDependentGraphData(keyValue.Value, dataTable, reportDataSet.DataSetName);
                        break;
                    case "OtdrEventsSummary":
                        FillEventsSummaryData(keyValue.Value, dataTable);
                        break;
                    case "OTDRBidirThresholds":
                        // Bidirectional thresholds use the same filler as OTDRThresholds, with
                        // their own field mapping and table.
                        FillThresholds(keyValue.Value, dataTable);
                        break;
                    case "OTDRDWDM":
                        FillOtdrDwdmData(keyValue.Value, dataTable);
                        break;
                    case "OTDRPowerTable":
                        FillOtdrPowerTable(keyValue.Value, dataTable);
                        break;
                    case "OTDRPowerThresholds":
                        FillOtdrPowerThresholds(keyValue.Value, dataTable);
                        break;
                }

            }
        }

        /// <summary>
        /// For each AXS measurement, writes one row per distinct non-null wavelength of its power
        /// thresholds. The field mapping links each column to a threshold name. Non-AXS
        /// measurements add no rows.
        /// </summary>
        private void FillOtdrPowerThresholds(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            foreach (var selectedMsmt in selectedMeasurements)
            {
                if (selectedMsmt is AxsMeasurement)
                {
                    // Only thresholds that OtdrOlmThresholdHelper.IsPowerThreshold accepts are
                    // used. A measurement with none of them adds no rows.
                    List<ThresholdItem> allThresholds = selectedMsmt.MeasurementThresholds.Where(OtdrOlmThresholdHelper.IsPowerThreshold).ToList();
                    var wavelengths = allThresholds.Select(threshold => threshold.WaveLength).Distinct();
                    foreach (var wavelength in wavelengths)
                    {
                        // A null wavelength is skipped, and the wavelengths after it are still
                        // added.
                        if (wavelength == null)
                        {
                            continue;
                        }

                        var row = dt.NewRow();
                        // Columns not named in the switch are left unset. Each row gets only the
                        // mapped columns handled below, plus the match and unique ids.
                        foreach (var key in fieldMapping.Keys)
                        {
                            switch (key)
                            {
                                case "Wavelength":
                                    row[key] = wavelength;
                                    break;
                                case "MaxPower":
                                case "MinPower":
                                    // The threshold is picked by the name that the field mapping
                                    // gives for this column and by the row's wavelength. The first
                                    // match wins.
                                    var thresholdMax1 = allThresholds.FirstOrDefault(threshold => threshold.Name.Equals(fieldMapping[key]) && threshold.WaveLength == wavelength);

                                    // A threshold that is missing or not applied skips to the next
                                    // key, because continue acts on the enclosing foreach. The
                                    // column keeps its default value.
                                    if (!((bool?)thresholdMax1?.IsApply?.Value ?? false))
                                    {
                                        continue;
                                    }

                                    row[key] = GetFailValueForThreshold(thresholdMax1);
                                    break;
                                case "MaxPowerApply":
                                case "MinPowerApply":
                                    var thresholdMax2 = allThresholds.FirstOrDefault(threshold => threshold.Name.Equals(fieldMapping[key]) && threshold.WaveLength == wavelength);

                                    // Apply columns are always written, and they are false when
                                    // the threshold is missing or its IsApply is null.
                                    row[key] = thresholdMax2?.IsApply?.Value ?? false;
                                    break;
                                default:
                                    break;
                            }
                        }
                        // The MatchID and UniqueID are filled from the measurement before the row
                        // is added, so each power row can be tied back to its match.
                        FillMatchId(dt, selectedMsmt, row);
                        FillUniqueId(dt, selectedMsmt, row);
                        dt.Rows.Add(row);
                    }
                }
            }
        }
        #endregion
    }
}
