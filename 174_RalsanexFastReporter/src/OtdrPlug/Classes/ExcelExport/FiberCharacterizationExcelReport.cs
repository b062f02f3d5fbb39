/*
 * Fills the fiber characterization table of a caller-supplied report data set from OTDR
 * measurements, one row per fiber. FillReportDataSet looks up each OTDR measurement's match ID in
 * the matched-measurements table and gathers the distinct wavelengths. It then adds four columns
 * per wavelength before any row is written. For each match index it groups that match's
 * measurements by normalized source file name, reuses that match's existing rows in order or
 * appends new ones, and writes per-wavelength loss and ORL values with their verdicts. File IDs
 * live in an instance dictionary, so a file keeps its ID across match groups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using ContractLayer = Ralsanex.FastReporter.ContractLayer;
using System.IO;
using Ralsanex.FastReporter.ContractLayer.Classes;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    internal class FiberCharacterizationExcelReport : IExcelReportExport, IDisposable
    {
        #region declaration
        /// <summary>
        /// Supplied by the caller, but disposed by Dispose(true), so the caller must not use it
        /// after this object is disposed.
        /// </summary>
        private DataSet reportDataSet;
        private List<ContractLayer.IMeasurement> selectedMeasurements = new List<ContractLayer.IMeasurement>();
        private System.Resources.ResourceManager resourceManager;
        private const string POWERCOLUMN = "PowerLossOTDR";
        private const string ORLAB = "ORLABOTDR";
        private const string ORLBA = "ORLBAOTDR";
        private const string STATUS_SUFFIX = "Status";
        /// <summary>
        /// Maps a normalized file name to a 1-based ID; it is not reset between match groups, only
        /// cleared on dispose.
        /// </summary>
        private Dictionary<string, int> fileIdList = new Dictionary<string, int>();
        private bool disposed;
        #endregion

        #region public_methods

        public FiberCharacterizationExcelReport(List<ContractLayer.IMeasurement> measurementList,
                                                DataSet excelreportDataSet)
        {
            reportDataSet = excelreportDataSet;
            selectedMeasurements = measurementList;
            resourceManager = ServiceRepository.ResourceManager;
        }

        /// <summary>
        /// The finalizer path passes false, so the data set is not disposed here; only references
        /// are dropped and the ID map cleared.
        /// </summary>
        ~FiberCharacterizationExcelReport()
        {
            Dispose(false);
            GC.SuppressFinalize(this);
        }

        public void FillReportDataSet()
        {
            FillDataSet();
        }
        #endregion

        #region private_methods

        private void FillDataSet()
        {
            // All three tables are looked up by name; a missing report table ends the fill, and
            // nothing is written.
            DataTable otdrFiberCharacterization = reportDataSet.Tables[$"{FiberCharacterizationReportDataBase.FiberCharacterizationReport}"];
            DataTable matchIdList = reportDataSet.Tables[$"{FiberCharacterizationReportDataBase.MatchIdList}"];
            DataTable matchMeasurements = reportDataSet.Tables[$"{FiberCharacterizationReportDataBase.MatchedMeasurements}"];
            Dictionary<string, List<ContractLayer.IMeasurement>> matchedMeasurements = new Dictionary<string, List<ContractLayer.IMeasurement>>();
            List<double> waveLengthList = new List<double>();
            if (otdrFiberCharacterization == null)
            {
                return;
            }
            // waveLengthList comes back holding only distinct, non-NaN wavelengths of OTDR
            // measurements, in encounter order; CreateColumns sorts it.
            matchedMeasurements = GetMatchMeasurements(selectedMeasurements, ref waveLengthList);
            CreateColumns(otdrFiberCharacterization, waveLengthList);
            // Match IDs are read back as strings and compared with the loop index, so only IDs
            // equal to "0" through Rows.Count-1 are filled; measurements whose match ID lookup
            // returned an empty string are grouped under "" and never written.
            for (int i = 0; i < matchIdList.Rows.Count; i++)
            {
                if (matchedMeasurements.ContainsKey($"{i}"))
                {
                    List<ContractLayer.IMeasurement> matchMeasurementList = matchedMeasurements[$"{i}"];
                    FillDataAsPerFile(matchMeasurementList, i);
                }
            }
        }

        private void FillDataAsPerFile(List<ContractLayer.IMeasurement> matchMeasurementList, int matchId)
        {
            DataTable otdrFiberCharacterization = reportDataSet.Tables[$"{FiberCharacterizationReportDataBase.FiberCharacterizationReport}"];
            // Rows already present for this match ID are reused one per file group, in the order
            // returned here, before any new row is appended.
            List<DataRow> queriedDataRows = Utilities.GetQueriedRowsFromDataTable(
                                    new Dictionary<string, object> { { $"{FiberCharacterizationReport.MatchId}", matchId } },
                                    otdrFiberCharacterization);

            Dictionary<int, List<ContractLayer.IMeasurement>> fileDictionary = GroupMeasurementsAccordingToFileName(matchMeasurementList);
            // Counts file groups handled so far; the first N groups take the N existing rows and
            // later groups get new rows.
            int fiberIndex = 0;
            foreach (int fileId in fileDictionary.Keys)
            {
                List<ContractLayer.IMeasurement> fileMeasurements = fileDictionary[fileId];
                int index = 0;
                DataRow newDataRow = null;
                if (fiberIndex < queriedDataRows.Count)
                {
                    newDataRow = queriedDataRows[fiberIndex];
                    // Reused rows keep any non-blank cable and location values; only blank ones
                    // are filled from the group's first measurement, and FiberId and DistanceUnit
                    // are left untouched.
                    if (newDataRow[$"{FiberCharacterizationReport.CableId}"].ToString().Trim() == string.Empty)
                    {
                        newDataRow[$"{FiberCharacterizationReport.CableId}"] = fileMeasurements[index].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value.ToString();
                    }

                    if (newDataRow[$"{FiberCharacterizationReport.LocationA}"].ToString().Trim() == string.Empty)
                    {
                        newDataRow[$"{FiberCharacterizationReport.LocationA}"] = fileMeasurements[index].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers2"].Value.ToString();
                    }

                    if (newDataRow[$"{FiberCharacterizationReport.LocationB}"].ToString().Trim() == string.Empty)
                    {
                        newDataRow[$"{FiberCharacterizationReport.LocationB}"] = fileMeasurements[index].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers3"].Value.ToString();
                    }
                }
                else
                {
                    // A new row takes all four identity fields from Identifiers0 to Identifiers3
                    // of the group's first measurement, plus the unit of its span length.
                    newDataRow = otdrFiberCharacterization.NewRow();
                    newDataRow[$"{FiberCharacterizationReport.MatchId}"] = matchId;
                    newDataRow[$"{FiberCharacterizationReport.FiberId}"] = fileMeasurements[index].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers0"].Value.ToString();
                    newDataRow[$"{FiberCharacterizationReport.CableId}"] = fileMeasurements[index].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value.ToString();
                    newDataRow[$"{FiberCharacterizationReport.LocationA}"] = fileMeasurements[index].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers2"].Value.ToString();
                    newDataRow[$"{FiberCharacterizationReport.LocationB}"] = fileMeasurements[index].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers3"].Value.ToString();
                    newDataRow[$"{FiberCharacterizationReport.DistanceUnit}"] = fileMeasurements[index].MeasurementData[Otdr.Properties.Resource.Summary].GroupsList[Otdr.Properties.Resource.Results].Fields["Span length"].Unit;
                    otdrFiberCharacterization.Rows.Add(newDataRow);

                }
                fiberIndex++;
                // Each measurement in a file group is one wavelength of the same fiber, so its
                // values land in that wavelength's columns; DistanceOtdr and AttenuationOtdr are
                // overwritten each pass, leaving the last measurement's values.
                for (int j = 0; j < fileMeasurements.Count; j++)
                {
                    double measWavelength = double.NaN;
                    double.TryParse(Convert.ToString((fileMeasurements[j] as IExtendedMeasurement).MeasurementWavelength), out measWavelength);
                    // F0 gives the whole-number form used by CreateColumns, e.g. 1550 becomes
                    // "PowerLossOTDR1550" and "PowerLossOTDR1550Status".
                    string powerLossColumnName = POWERCOLUMN + measWavelength.ToString("F0");
                    string powerStatusColumnName = powerLossColumnName + STATUS_SUFFIX;
                    string orlABValue = ORLAB + measWavelength.ToString("F0");
                    string orlABVerdict = orlABValue + STATUS_SUFFIX;
                    newDataRow[$"{powerLossColumnName}"] = (double)fileMeasurements[j].MeasurementData[Otdr.Properties.Resource.Summary].GroupsList[Otdr.Properties.Resource.Results].Fields["Span loss"].Value;
                    newDataRow[$"{powerStatusColumnName}"] = (int)fileMeasurements[j].MeasurementData[Otdr.Properties.Resource.Summary].GroupsList[Otdr.Properties.Resource.Results].Fields["Span loss"].Verdict;
                    string orlAB = fileMeasurements[j].MeasurementData[Otdr.Properties.Resource.Summary].GroupsList[Otdr.Properties.Resource.Results].Fields["Span ORL"].Value.ToString();
                    // A NaN ORL is detected by comparing its text form with NaN's text form and
                    // shown as "---"; the ORL column is typed string so it can hold this marker.
                    if (orlAB.Trim() == Double.NaN.ToString())
                    {
                        orlAB = "---";
                    }

                    newDataRow[$"{orlABValue}"] = orlAB;
                    newDataRow[$"{orlABValue}{STATUS_SUFFIX}"] = (int)fileMeasurements[j].MeasurementData[Otdr.Properties.Resource.Summary].GroupsList[Otdr.Properties.Resource.Results].Fields["Span ORL"].Verdict;
                    newDataRow[$"{FiberCharacterizationReport.DistanceOtdr}"] = (double)fileMeasurements[j].MeasurementData[Otdr.Properties.Resource.Summary].GroupsList[Otdr.Properties.Resource.Results].Fields["Span length"].Value;
                    newDataRow[$"{FiberCharacterizationReport.AttenuationOtdr}"] = (double)fileMeasurements[j].MeasurementData[Otdr.Properties.Resource.Summary].GroupsList[Otdr.Properties.Resource.Results].Fields["Average loss"].Value;

                }
            }
        }

        private void CreateColumns(DataTable fiberCharaterization, List<double> waveLengthList)
        {
            // Sorting in place fixes the column order to ascending wavelength, e.g. 1310 columns
            // before 1550 columns.
            waveLengthList.Sort();
            foreach (double measWavelength in waveLengthList)
            {
                string powerLossColumnName = POWERCOLUMN + measWavelength.ToString("F0");
                string powerStatusColumnName = powerLossColumnName + STATUS_SUFFIX;
                string orlAB = ORLAB + measWavelength.ToString("F0");
                string orlABVerdict = orlAB + STATUS_SUFFIX;

                // DataColumnCollection.Add throws on a duplicate name, so this must run once per
                // table.
                fiberCharaterization.Columns.Add(powerLossColumnName, typeof(double));
                fiberCharaterization.Columns.Add(powerStatusColumnName, typeof(int));
                fiberCharaterization.Columns.Add(orlAB, typeof(string));
                fiberCharaterization.Columns.Add(orlABVerdict, typeof(int));
            }
        }

        private Dictionary<string, List<ContractLayer.IMeasurement>> GetMatchMeasurements(List<ContractLayer.IMeasurement> selectedMeasurements, ref List<double> waveLengthList)
        {
            DataTable matchMeasurements = reportDataSet.Tables[$"{FiberCharacterizationReportDataBase.MatchedMeasurements}"];
            Dictionary<string, List<ContractLayer.IMeasurement>> matchedMeasurements = new Dictionary<string, List<ContractLayer.IMeasurement>>();
            foreach (ContractLayer.IMeasurement meas in selectedMeasurements)
            {
                // Only OtdrMeasurement instances are grouped and contribute wavelengths; other
                // measurement types are skipped.
                if (meas is OtdrMeasurement)
                {
                    string matchId = GetMatchId(matchMeasurements, meas);
                    if (matchedMeasurements.ContainsKey(matchId))
                    {
                        matchedMeasurements[matchId].Add(meas);
                    }
                    else
                    {
                        List<ContractLayer.IMeasurement> list = new List<ContractLayer.IMeasurement>();
                        list.Add(meas);
                        matchedMeasurements.Add(matchId, list);
                    }

                    double measWavelength = Double.NaN;
                    // A wavelength that does not parse stays NaN and adds no columns.
                    if (!double.TryParse(Convert.ToString((meas as IExtendedMeasurement).MeasurementWavelength), out measWavelength))
                    {
                        measWavelength = Double.NaN;
                    }
                    if (!double.IsNaN(measWavelength) && !waveLengthList.Contains(measWavelength))
                    {
                        waveLengthList.Add(measWavelength);
                    }
                }

            }


            return matchedMeasurements;
        }

        private Dictionary<int, List<ContractLayer.IMeasurement>> GroupMeasurementsAccordingToFileName(
                                                            List<ContractLayer.IMeasurement> measurementList)
        {
            Dictionary<int, List<ContractLayer.IMeasurement>> fileMeasurements =
                                                             new Dictionary<int, List<ContractLayer.IMeasurement>>();
            foreach (ContractLayer.IMeasurement m in measurementList)
            {
                string fileName = m.TestFile.FileName;
                // BDR measurements of one fiber carry a per-wavelength suffix in their file name;
                // removing it puts all wavelengths of that fiber in one group.
                if (m.MeasurementType == "BDR")
                {
                    //If measurement type is BDR , file name contains .wavelength.so we trim that.
                    string wavelength = Convert.ToString((m as IExtendedMeasurement).MeasurementWavelength);
                    string wavelengthInFile = $"_{wavelength}";
                    FileInfo f = new FileInfo(fileName);
                    if (f.Extension.Contains(wavelengthInFile))
                    {
                        // TrimEnd removes every trailing character found in the suffix's character
                        // set, not the suffix as a whole, e.g. "fiber.sor_1550" becomes
                        // "fiber.sor".
                        fileName = fileName.TrimEnd(wavelengthInFile.ToCharArray());
                    }
                    else
                    {
                        // Only the extension itself is removed from the end of the name.
                        fileName = fileName.Substring(0, fileName.Length - f.Extension.Length); // to trim .sor
                        // Every occurrence of the suffix in the name without extension is removed,
                        // e.g. "fiber_1550.sor" becomes "fiber.sor".
                        fileName = fileName.Replace(wavelengthInFile, string.Empty);
                        fileName = fileName + f.Extension;
                    }
                }
                int fileId = GetFileId(fileName);
                if (fileMeasurements.ContainsKey(fileId))
                {
                    fileMeasurements[fileId].Add(m);
                }
                else
                {
                    List<ContractLayer.IMeasurement> list = new List<ContractLayer.IMeasurement>();
                    list.Add(m);
                    fileMeasurements.Add(fileId, list);
                }
            }

            return fileMeasurements;
        }

        private int GetFileId(string fileName)
        {
            int fileId = -1;
            if (fileIdList.ContainsKey(fileName))
            {
                fileId = fileIdList[fileName];
            }
            else
            {
                // IDs start at 1 and rise in first-seen order; with two names already stored, a
                // new name gets 3.
                fileId = fileIdList.Keys.Count + 1;
                fileIdList.Add(fileName, fileId);
            }

            return fileId;
        }

        private string GetMatchId(DataTable matchedMeasurements, ContractLayer.IMeasurement meas)
        {
            string matchId = string.Empty;
            // Precondition: MeasurementWindowInfo must be a DockWindowInfo, otherwise the cast
            // throws.
            string fullFileName = ((DockWindowInfo)meas.MeasurementWindowInfo).FullFileName.Value.ToString();
            int measId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            Dictionary<string, object> identifiersarliances = new Dictionary<string, object>();
            identifiersarliances.Add("MeasurementID", measId);
            identifiersarliances.Add("FullFileName", Utilities.ReplaceEscapeChars(fullFileName));
            // Both measurement ID and escaped full file name must match a row; only the first
            // matching row's MatchID is used.
            List<DataRow> rows = Utilities.GetQueriedRowsFromDataTable(identifiersarliances, matchedMeasurements);
            if (rows.Count > 0)
            {
                matchId = rows[0]["MatchID"].ToString();
            }
            else
            {
                identifiersarliances.Clear();
                // The retry applies only to BDR measurements, trimming the wavelength suffix from
                // the extension in the same character-set way as the grouping code; other types,
                // or a second miss, return an empty string.
                if(meas.MeasurementType == "BDR")
                {
                    string wavelength = Convert.ToString((meas as IExtendedMeasurement).MeasurementWavelength);
                    string wavelengthInFile = $"_{wavelength}";
                    FileInfo f = new FileInfo(fullFileName);
                    if (f.Extension.Contains(wavelengthInFile))
                    {
                        fullFileName = fullFileName.TrimEnd(wavelengthInFile.ToCharArray());
                    }

                    identifiersarliances.Add("MeasurementID", measId);
                    identifiersarliances.Add("FullFileName", Utilities.ReplaceEscapeChars(fullFileName));
                    rows = Utilities.GetQueriedRowsFromDataTable(identifiersarliances, matchedMeasurements);
                    if (rows.Count > 0)
                    {
                        matchId = rows[0]["MatchID"].ToString();
                    }

                }

            }

            return matchId;
        }

      #endregion
        #region dispose
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// disposing is true only from Dispose(); the disposed flag makes repeat calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    reportDataSet.Dispose();
                }
                selectedMeasurements = null;
                resourceManager = null;
                fileIdList.Clear();
            }
            disposed = true;
        }
        #endregion
    }
}
