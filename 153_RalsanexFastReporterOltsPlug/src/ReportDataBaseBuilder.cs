/*
 * Builds the tables of a report DataSet from OLTS and OLTSx measurements: general information per
 * test file, one result row per wavelength, an optional one-row-per-measurement unidirectional
 * layout, shared fiber characterisation values, and wavelength lists per match group. BuildDb is
 * the only entry point. It numbers test files in two passes that must visit the same measurements
 * in the same order, so the file ids agree. When the table list asks for duplicate measurements,
 * it fills only that table, using a duplicate finder service. The wavelengthInMatch field carries
 * match-group wavelengths from the per-measurement fill to the final WavelengthList fill, and it
 * is reset at the start of each BuildDb call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Drawing.Imaging;
using System.Data.Common;
using System.Linq;

using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.Classes.UI;
using Ralsanex.FastReporter.OltsPlug.Properties;

using static Ralsanex.FastReporter.OltsPlug.OltsFileProcessing;
using static Ralsanex.FastReporter.OltsPlug.OltsApplicationPreference;
using static Ralsanex.FastReporter.OltsPlug.OltsProjectPropertiesSetting;

namespace Ralsanex.FastReporter.OltsPlug
{
    /// <summary>
    /// Fills a caller-supplied DataSet whose tables (OLTSGeneral, OLTS, OTLSUnidir,
    /// FiberCharacterisationInformation, MatchedMeasurements, WavelengthList,
    /// DuplicateMeasurements) must already exist with the columns written here, because rows are
    /// created with NewRow and assigned by column name.
    /// </summary>
    internal class ReportDataBaseBuilder
    {
        #region PRIVATE_FIELDS
        /// <summary>
        /// Service provider taken once from ServiceRepository at construction.
        /// GetSelectedMeasurementsStatus reads the measurement window service from it.
        /// </summary>
        private readonly IFastReporterServicesProvider fastReporterHaServices;
        /// <summary>
        /// Maps a MatchID string to the List&lt;string&gt; of wavelengths seen for that match. It
        /// is null until the first OLTS row gets a MatchID, it is filled by FillOltsTable, and it
        /// is drained by FillWavelengthInMatch.
        /// </summary>
        private Hashtable wavelengthInMatch;
        #endregion
        /// <summary>
        /// The provider is read from the static repository here, so ServiceRepository must be set
        /// up before a builder is created.
        /// </summary>
        public ReportDataBaseBuilder()
        {
            fastReporterHaServices = ServiceRepository.FastReporterHaService;
        }
        #region INTERNAL_METHODS

        /// <summary>
        /// This method creates the tables in the dataset.<br></br>
        /// This method creates the relation between the tables.<br></br> 
        /// </summary>
        /// <param name="measurements"></param>
        /// <param name="ds"></param>
        /// <param name="tableList"></param>
        internal void BuildDb(List<IMeasurement> measurements, DataSet ds, List<string> tableList)
        {
            // Both starting values here are overwritten before use, because every measurement that
            // passes the type filter takes its id from one of the file trackers below.
            int measurementId = 1;
            // File counters start at -1 and are incremented before use, so the first test file
            // gets id 0, the second gets 1, and so on.
            int deviceTypeFileCounter = -1;
            // Clearing the match map makes each BuildDb call start with no wavelengths left over
            // from an earlier report.
            wavelengthInMatch = null;
            int wavelengthCounter = 0;
            // fileTracker numbers files for the fill pass and fileHashOlts numbers them for the
            // wavelength pass. Both map file name to the id as an invariant-culture string, and
            // both hand out ids in first-seen order.
            Hashtable fileTracker = new Hashtable();
            Hashtable fileHashOlts = new Hashtable();
            int oltsFileId = 1;
            int oltsGeneralFileId = -1;
            // A duplicate-measurement report skips every other table, so the two top-level
            // branches of this method never both fill tables in one call.
            if (!tableList.Contains("DuplicateMeasurements"))
            {
                // Holds distinct "fileId-wavelength" keys such as "0-1310" and "0-1550", gathered
                // from all measurements of all files. FillOltsUnidirTable later splits them on '-'
                // to get the wavelengths tested in one file.
                List<string> waveLengthList = new List<string>();
                foreach (IMeasurement item in measurements)
                {
                    // Only OLTS and OLTSx measurements count. The same filter is used in the
                    // second loop so that the per-file ids from both passes line up.
                    if (item is OltsMeasurment || item is Classes.OltsxMeasurement)
                    {
                        string measurementFileName = item.TestFile.FileName;
                        Hashtable measurementFileTracker = fileHashOlts;

                        // To verify the number of wavelength tested in one file.  
                        // If file is already processed then get the existing measurement id
                        if (measurementFileTracker.ContainsKey(measurementFileName))
                        {
                            // A second measurement from an already seen file reuses that file's
                            // id, so its wavelengths join the same file's key group.
                            oltsFileId = int.Parse(measurementFileTracker[measurementFileName].ToString(),
                                CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            // A new file gets the next id. Starting from -1 this gives 0 for the
                            // first file, matching what deviceTypeFileCounter gives the same file
                            // in the second pass.
                            oltsGeneralFileId++;
                            oltsFileId = oltsGeneralFileId;
                            measurementFileTracker.Add(measurementFileName, oltsGeneralFileId.ToString(CultureInfo.InvariantCulture));
                        }

                        BaseCollection<DataTable> resultTable = item.MeasurementResultData;
                        // Only the first result table of a measurement is read for wavelengths,
                        // the same table that FillOltsTable and FillOltsUnidirTable use.
                        DataTable dtResult = resultTable[0];

                        foreach (DataRow row in dtResult.Rows)
                        {
                            // Rows with an empty wavelength cell are skipped, so they never
                            // produce a key or a result row.
                            if (row[Resource.RT_WaveLength].ToString() != string.Empty)
                            {
                                // The wavelength is converted to an integer before keying.
                                // Example: file id 0 and wavelength 1310 give "0-1310", and a
                                // second measurement of the same file at 1310 adds nothing.
                                if (!waveLengthList.Contains(oltsFileId.ToString(CultureInfo.InvariantCulture) + @"-" +
                                    Convert.ToInt32(row[Resource.RT_WaveLength]).ToString(CultureInfo.InvariantCulture)))
                                {
                                    waveLengthList.Add(oltsFileId.ToString(CultureInfo.InvariantCulture) + @"-" +
                                         Convert.ToInt32(row[Resource.RT_WaveLength]).ToString(CultureInfo.InvariantCulture));
                                }

                            }
                        }
                    }
                }

                // The fill pass. For each measurement it creates or extends the file's OLTSGeneral
                // row, then adds its OLTS rows and, if requested, its unidirectional and fiber
                // characterisation data.
                foreach (IMeasurement item in measurements)
                {
                    if (item is OltsMeasurment || item is Classes.OltsxMeasurement)
                    {
                        string measurementFileName = item.TestFile.FileName;
                        // Uses the fill-pass tracker, which is separate from the wavelength-pass
                        // tracker but gives each file the same id because both pass through the
                        // same sequence.
                        Hashtable measurementFileTracker = fileTracker;

                        // If file is already processed then get the existing measurement id
                        if (measurementFileTracker.ContainsKey(measurementFileName))
                        {
                            // The file already has an OLTSGeneral row. Instead of adding another,
                            // the identifiers, test time and test date of this measurement are
                            // appended to that row as "; "-separated values.
                            measurementId = int.Parse(measurementFileTracker[measurementFileName].ToString(),
                                CultureInfo.InvariantCulture);
                            // OLTS measurements keep the fiber id in the fixed field
                            // "Identifiers1", so the value is taken directly. Its display value is
                            // passed even when empty.
                            if (item is OltsMeasurment)
                            {
                                UpdateTableForAdditionalValues(ds, measurementId, item, "FiberID",
                               item.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue);
                            }
                            else
                            {
                                // OLTSx fields are matched by caption, case-insensitively, against
                                // the localized resource text or the English literal. Only
                                // non-empty values are appended, and a caption matching both tests
                                // goes to FiberID because that branch is checked first.
                                foreach (Field field in item.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields)
                                {
                                    if (Common.Properties.Resources.FiberId.ToLower() == field.Caption.ToLower()
                                        || field.Caption.ToLower() == "fiber id")
                                    {
                                        if (!string.IsNullOrEmpty(field.DisplayValue))
                                        {
                                            UpdateTableForAdditionalValues(ds, measurementId, item, "FiberID",
                                           field.DisplayValue);
                                        }

                                    }
                                    else if (OltsProjectPropertiesSetting.CommonResourceManager.GetString("CABLE_ID").ToLower() == field.Caption.ToLower()
                                        || field.Caption.ToLower() == "cable id")
                                    {
                                        if (!string.IsNullOrEmpty(field.DisplayValue))
                                        {
                                            UpdateTableForAdditionalValues(ds, measurementId, item, "CableId",
                                           field.DisplayValue);
                                        }

                                    }
                                }
                            }
                            // Test time and test date of every further measurement are appended to
                            // the general row, so a file tested at several times lists all of
                            // them, each only once.
                            UpdateTableForAdditionalValues(ds, measurementId, item, "TestTime",
                               item.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Test time"].DisplayValue);
                            UpdateTableForAdditionalValues(ds, measurementId, item, "TestDate",
                               item.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue);
                        }
                        else
                        {
                            // The first measurement of a file creates its OLTSGeneral row. This
                            // must happen before any later measurement of the same file reaches
                            // UpdateTableForAdditionalValues, which expects the row to exist.
                            deviceTypeFileCounter++;
                            measurementId = deviceTypeFileCounter;
                            measurementFileTracker.Add(measurementFileName, deviceTypeFileCounter.ToString(CultureInfo.InvariantCulture));

                            FillOltsInformation(ds, item, measurementId);
                        }
                        // Runs for every measurement, new file or not, adding one OLTS row per
                        // wavelength of that measurement under the shared file id.
                        FillOltsTable(ds, item, measurementId);
                        if (tableList.Contains("OTLSUnidir"))
                        {
                            // Passes the file-wide wavelength keys so each measurement's row puts
                            // its values at the column index of its wavelength within its file.
                            FillOltsUnidirTable(ds, item, measurementId, waveLengthList);
                        }
                        if (tableList.Contains("FiberCharacterisationInformation"))
                        {
                            // Merges this measurement's cable id, customer and company into the
                            // single fiber characterisation row.
                            BuildFiberCharacterisationInformation(ds, item, measurementId);
                        }
                        wavelengthCounter++;
                    }
                }
                if (tableList.Contains("FiberCharacterisationInformation"))
                {
                    // Runs after the loop because the match map is only complete once
                    // FillOltsTable has processed every measurement.
                    FillWavelengthInMatch(ds);
                }
            }
            // The duplicate finder receives the full measurement list.
            // FillDuplicateMeasurementInfo then keeps only the OLTS and OLTSx ones among its
            // results.
            if (tableList.Contains("DuplicateMeasurements"))
            {
                // The service is resolved through the static repository, not through the field set
                // in the constructor.
                var measurementList = ServiceRepository.FastReporterHaService.GetService<IDuplicatedMeasurementsFinderService>().SearchDuplicatedMeasurements(measurements);
                FillDuplicateMeasurementInfo(ds, measurementList);
            }
        }

        /// <summary>
        /// Adds one OTLSUnidir row for this measurement. Up to four wavelengths of its file become
        /// the columns Wavelength1 to Wavelength4, and each of the measurement's own wavelengths
        /// writes its loss, status and reference into the numbered columns of its position.
        /// </summary>
        private void FillOltsUnidirTable(DataSet ds, IMeasurement measurement, int oltsMeasurementId, List<string> wavelengthlist)
        {
            // Picks the keys of this file. Keys whose parts are not integers are skipped, and
            // duplicate wavelengths are dropped.
            List<int> wavelengthList = new List<int>();
            foreach (string item in wavelengthlist)
            {
                string[] arrWavelength = item.Split('-');

                if (int.TryParse(arrWavelength[0], out int oltsMeasurementwaveId))
                    if (int.TryParse(arrWavelength[1], out int wavelength))
                        if (oltsMeasurementwaveId == oltsMeasurementId && !wavelengthList.Contains(wavelength))
                        {
                            // The first four distinct wavelengths, in key order, are kept and any
                            // further ones are ignored, because the target table has four
                            // wavelength slots.
                            if (wavelengthList.Count < 4)
                            {
                                wavelengthList.Add(wavelength);
                            }
                        }
            }
            // Sorting after the cap means the slots hold the kept wavelengths in ascending order.
            // Example: 1550 and 1310 become Wavelength1 = 1310 and Wavelength2 = 1550.
            wavelengthList.Sort();
            // Rebuilds the measurement's result data unconditionally before reading it, unlike
            // FillOltsTable, which rebuilds only when needed.
            measurement.BuildMeasurementData();
            // This will sort on the basis of wavelength.  
            SortedDictionary<int, DataRow> dicWavelength = new SortedDictionary<int, DataRow>();
            // Keyed by integer wavelength so rows are visited in ascending order. Each wavelength
            // must appear only once in the table, because SortedDictionary.Add throws on a
            // repeated key.
            foreach (DataRow row in measurement.MeasurementResultData[0].Rows)
            {
                if (row[Resource.RT_WaveLength].ToString() != string.Empty)
                    dicWavelength.Add(Convert.ToInt32(row[Resource.RT_WaveLength]), row);
            }

            // A single row per measurement. Several measurements of one file therefore produce
            // several rows sharing the same OLTSID.
            DataRow oltsUnidirRow = ds.Tables["OTLSUnidir"].NewRow();
            oltsUnidirRow["OLTSID"] = oltsMeasurementId;

            foreach (KeyValuePair<int, DataRow> onlyOneWavelength in dicWavelength)
            {
                // Only wavelengths that made it into the capped file list are written. A fifth
                // wavelength of the file is left out of this row.
                if (wavelengthList.IndexOf((onlyOneWavelength.Key)) != -1)
                {
                    DataRow row = onlyOneWavelength.Value;
                    // The slot headers describe the whole file, not just this measurement.
                    // Example: measurement A at 1310 and measurement B at 1550 of one file both
                    // get Wavelength1 = 1310 and Wavelength2 = 1550, but A fills only the slot-1
                    // loss and B only slot 2.
                    if (wavelengthList.Count == 1)
                    {
                        oltsUnidirRow["Wavelength1"] = wavelengthList[0].ToString(CultureInfo.InvariantCulture);
                    }
                    else if (wavelengthList.Count == 2)
                    {
                        oltsUnidirRow["Wavelength1"] = wavelengthList[0].ToString(CultureInfo.InvariantCulture);
                        oltsUnidirRow["Wavelength2"] = wavelengthList[1].ToString(CultureInfo.InvariantCulture);
                    }
                    else if (wavelengthList.Count == 3)
                    {
                        oltsUnidirRow["Wavelength1"] = wavelengthList[0].ToString(CultureInfo.InvariantCulture);
                        oltsUnidirRow["Wavelength2"] = wavelengthList[1].ToString(CultureInfo.InvariantCulture);
                        oltsUnidirRow["Wavelength3"] = wavelengthList[2].ToString(CultureInfo.InvariantCulture);
                    }
                    else if (wavelengthList.Count > 3)
                    {
                        oltsUnidirRow["Wavelength1"] = wavelengthList[0].ToString(CultureInfo.InvariantCulture);
                        oltsUnidirRow["Wavelength2"] = wavelengthList[1].ToString(CultureInfo.InvariantCulture);
                        oltsUnidirRow["Wavelength3"] = wavelengthList[2].ToString(CultureInfo.InvariantCulture);
                        oltsUnidirRow["Wavelength4"] = wavelengthList[3].ToString(CultureInfo.InvariantCulture);
                    }
                    // Chooses the loss column and its status column by the result table's layout:
                    // the RT_LossAB column with "lossab" status, else Loss with LossStatus, else
                    // LossAToB with LossAToBStatus. If none exist, no loss is written.
                    string lossAStatus1 = string.Empty;
                    string lossAStatus2 = string.Empty;
                    /*LossAB*/
                    if (row.Table.Columns.Contains(Resource.RT_LossAB))
                    {
                        lossAStatus1 = Resource.RT_LossAB;
                        lossAStatus2 = "lossab";
                    }
                    else if (row.Table.Columns.Contains(OltsResultsColumnsName.Loss))
                    {
                        lossAStatus1 = OltsResultsColumnsName.Loss;
                        lossAStatus2 = OltsResultsColumnsName.LossStatus;
                    }
                    else if (row.Table.Columns.Contains(OltsResultsColumnsName.LossAToB))
                    {
                        lossAStatus1 = OltsResultsColumnsName.LossAToB;
                        lossAStatus2 = OltsResultsColumnsName.LossAToBStatus;
                    }

                    if (!string.IsNullOrEmpty(lossAStatus1))
                    {
                        // The slot number is the wavelength's 1-based position in the sorted list.
                        // Example: with [1310, 1550], the 1550 row writes LossAToBWavelength2.
                        oltsUnidirRow["LossAToBWavelength" + Convert.ToString(wavelengthList.IndexOf(onlyOneWavelength.Key) + 1,
                            CultureInfo.InvariantCulture)] = row[lossAStatus1];
                    }
                    if (!string.IsNullOrEmpty(lossAStatus2))
                    {
                        // The status cell is converted to an integer, so it must hold a numeric
                        // verdict code.
                        oltsUnidirRow["LossAToBStatusWavelength" + Convert.ToString(wavelengthList.IndexOf(onlyOneWavelength.Key) + 1,
                            CultureInfo.InvariantCulture)] = Convert.ToInt32(row[lossAStatus2]);
                    }

                    //RefAToB
                    if (row.Table.Columns.Contains(Resource.RT_RefAB))
                    {
                        // A reference shown as Not_Applicable is left blank. The RefAToB and
                        // Reference fallbacks are copied as they are, without that check.
                        if (row[Resource.RT_RefAB].ToString() != Resource.Not_Applicable)
                            oltsUnidirRow["RefAToBWavelength" + Convert.ToString(wavelengthList.IndexOf(onlyOneWavelength.Key) + 1,
                                CultureInfo.InvariantCulture)] = row[Resource.RT_RefAB];
                    }
                    else if (row.Table.Columns.Contains(OltsResultsColumnsName.RefAToB))
                    {
                        oltsUnidirRow["RefAToBWavelength" + Convert.ToString(wavelengthList.IndexOf(onlyOneWavelength.Key) + 1,
                                CultureInfo.InvariantCulture)] = row[OltsResultsColumnsName.RefAToB];
                    }
                    else if (row.Table.Columns.Contains(OltsResultsColumnsName.Reference))
                    {
                        oltsUnidirRow["RefAToBWavelength" + Convert.ToString(wavelengthList.IndexOf(onlyOneWavelength.Key) + 1,
                                CultureInfo.InvariantCulture)] = row[OltsResultsColumnsName.Reference];
                    }
                    // The reference unit is set on the shared row on every wavelength iteration,
                    // with the same value each time.
                    GetReferenceMeasureUnit(measurement, oltsUnidirRow);
                    // Identifiers come from the result row, checking the Resource column name
                    // before the OltsResultsColumnsName one.
                    if (row.Table.Columns.Contains(Resource.Identifiers))
                    {
                        oltsUnidirRow["Identifiers"] = row[Resource.Identifiers];
                    }
                    else if (row.Table.Columns.Contains(OltsResultsColumnsName.Identifiers))
                    {
                        oltsUnidirRow["Identifiers"] = row[OltsResultsColumnsName.Identifiers];
                    }
                }
            }
            // The row is added even when no wavelength matched, leaving only OLTSID and possibly
            // blank slot columns.
            ds.Tables["OTLSUnidir"].Rows.Add(oltsUnidirRow);
        }

        /// <summary>
        /// Appends updatevalue to the updateString column of the file's OLTSGeneral row unless the
        /// cell already lists it. Example: cell "F1" with value "F2" becomes "F1; F2", and a later
        /// "F2" is found and ignored.
        /// </summary>
        private void UpdateTableForAdditionalValues(DataSet ds, int oltsMeasurementId, IMeasurement measurement, string updateString, string updatevalue)
        {
            int index = 0;
            bool idIsMatching = false;
            // Looks up the general row by OLTSID. Only the first match is used, and BuildDb
            // guarantees one exists because the file's first measurement added it.
            DataRow[] rows = ds.Tables["OLTSGeneral"].Select("OLTSID='" + oltsMeasurementId.ToString(CultureInfo.InvariantCulture) + "'");
            string fiberValues = rows[index][updateString].ToString();

            // Cell values are stored as a "; "-joined list, so splitting on ';' gives the entries
            // with a leading space that is trimmed below.
            string[] wordArray = fiberValues.Split(';');
            foreach (var itm in wordArray)
            {
                // Comparison is exact and case-sensitive after trimming spaces, so "f2" and "F2"
                // count as different entries.
                if (itm.Trim(' ') == updatevalue)
                {
                    idIsMatching = true;
                    break;
                }
            }
            if (!idIsMatching)
            {
                // A null cell reads as empty here. AcceptChanges then marks the row unchanged, so
                // the edit does not show as a pending modification.
                rows[index][updateString] = rows[index][updateString]?.ToString() + "; " + updatevalue;
                rows[index].AcceptChanges();
            }
        }

        /// <summary>
        /// Fill Duplicated Measurement Info Columns
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="measurementList"></param>
        private void FillDuplicateMeasurementInfo(DataSet ds, List<IMeasurement> measurementList)
        {
            // Nothing is written if the DataSet has no DuplicateMeasurements table, even when the
            // finder returned results.
            if (ds.Tables.Contains("DuplicateMeasurements"))
            {
                foreach (var measurement in measurementList)
                {
                    // Other measurement kinds returned by the finder are skipped because the field
                    // paths below exist only for OLTS and OLTSx data.
                    if (measurement is OltsMeasurment || measurement is Classes.OltsxMeasurement)
                    {
                        DataRow row = ds.Tables["DuplicateMeasurements"].NewRow();
                        BuildDuplicateMeasurementInfo(row, measurement);
                        ds.Tables["DuplicateMeasurements"].Rows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Fill Olts Duplicate Measurement Information
        /// </summary>
        /// <param name="row"></param>
        /// <param name="measurement"></param>
        private void BuildDuplicateMeasurementInfo(DataRow row, IMeasurement measurement)
        {
            // The serial number comes from the LocationA group of the Identification data.
            row["Unit Serial Number"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].DisplayValue;
            // Date and time are joined with a single space from the raw field values. A null value
            // contributes an empty string, leaving a leading or trailing space.
            row["Test Date/Time"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Test date"].Value?.ToString() + " " + measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Test time"].Value?.ToString();
            // Identifiers are read from the measurement window information rather than from the
            // Identification data used for the other columns.
            row["Identifiers"] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value.ToString();
            row["File Name"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["FileName"].Value.ToString();
        }

        /// <summary>
        /// This method will fill OLTS Tables
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="measurement"></param>
        /// <param name="oltsMeasurementId"></param>
        private void FillOltsTable(DataSet ds, IMeasurement measurement, int oltsMeasurementId)
        {
            // Builds the result data on demand: an empty result collection is built first, so that
            // table 0 can be read.
            if (measurement.MeasurementResultData.Count == 0)
            {
                measurement.BuildMeasurementData();
            }
            // The fiber length column name contains the current display distance unit. If that
            // column is missing, the data was built for another unit and is rebuilt, so lengths
            // match the unit the report shows.
            if (!measurement.MeasurementResultData[0].Columns.Contains(string.Format(Resource.RT_FiberLength, DisPlayDistanceUnit)))
            {
                measurement.BuildMeasurementData();
            }

            SortedDictionary<int, DataRow> dicWavelength = new SortedDictionary<int, DataRow>();

            // the sorting will sort wavelengths in ascending order
            foreach (DataRow row in measurement.MeasurementResultData[0].Rows)
            {
                // Rows without a wavelength are skipped, and the sorted map yields one OLTS row
                // per wavelength in ascending order. A repeated wavelength would make Add throw.
                if (row[Resource.RT_WaveLength].ToString() != string.Empty)
                    dicWavelength.Add(Convert.ToInt32(row[Resource.RT_WaveLength]), row);
            }
            // Each iteration builds and adds one OLTS row. All rows of one measurement share its
            // file id as OLTSID.
            foreach (KeyValuePair<int, DataRow> item in dicWavelength)
            {
                // Getting the rows from OLTS Table  
                DataRow tempRow = item.Value;

                // The new row is filled field by field and added only at the end, so IsRowPresent
                // below never sees it.
                DataRow oltsRow = ds.Tables["OLTS"].NewRow();

                /*OLTSID*/
                oltsRow["OLTSID"] = oltsMeasurementId;

                /*FiberID*/
                if (measurement is OltsMeasurment)
                {
                    //Gets the value of Fiber  id field of ibms file 
                    oltsRow["FiberID"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue;
                }
                else
                {
                    // The fiber id is picked by caption, as in BuildDb. If several fields match,
                    // the last non-empty one wins because each match overwrites the cell.
                    foreach (Field field in measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields)
                    {
                        if (Common.Properties.Resources.FiberId.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "fiber id")
                        {
                            if (!string.IsNullOrEmpty(field.DisplayValue))
                            {
                                oltsRow["FiberID"] = field.DisplayValue;
                            }
                        }
                    }
                }

                /*Wavelength*/
                oltsRow["Wavelength"] = tempRow[Resource.RT_WaveLength];

                /*RemoteUnitSerialNumber*/
                oltsRow["RemoteUnitSerialNo"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB")].Fields["Unit Serial Number"].DisplayValue;

                /*LossAToB*/
                if (tempRow.Table.Columns.Contains(Resource.RT_LossAB))
                {
                    // The legacy layout pairs RT_LossAB with a status column named "lossab", which
                    // must exist whenever RT_LossAB does.
                    string lossAB = string.Empty;
                    string lossabStatus = string.Empty;
                    lossAB = tempRow[Resource.RT_LossAB].ToString();
                    lossabStatus = tempRow["lossab"].ToString();
                    if (!string.IsNullOrEmpty(lossAB))
                    {
                        // Infinite and NaN losses are left blank. Text values are converted with
                        // the current culture, so a cell that is not a number throws here.
                        if (!double.IsInfinity(Convert.ToDouble(lossAB)))
                        {
                            if (!double.IsNaN(Convert.ToDouble(tempRow[Resource.RT_LossAB])))
                                oltsRow["LossAToB"] = tempRow[Resource.RT_LossAB];
                        }
                    }
                    if (!string.IsNullOrEmpty(lossabStatus))
                    {
                        // The status is stored as an integer, so the "lossab" cell must hold a
                        // numeric code.
                        oltsRow["LossAToBStatus"] = Convert.ToInt32(tempRow["lossab"]);
                    }
                }
                else
                {
                    // Newer layouts use LossAToB with LossAToBStatus, or a single-direction Loss
                    // with LossStatus. Either one fills the same A-to-B columns.
                    string lossAToB = string.Empty;
                    string lossAToBStatus = string.Empty;
                    if (tempRow.Table.Columns.Contains(OltsResultsColumnsName.LossAToB))
                    {
                        lossAToB = tempRow[OltsResultsColumnsName.LossAToB].ToString();
                        lossAToBStatus = tempRow[OltsResultsColumnsName.LossAToBStatus].ToString();
                    }
                    else if (tempRow.Table.Columns.Contains(OltsResultsColumnsName.Loss))
                    {
                        lossAToB = tempRow[OltsResultsColumnsName.Loss].ToString();
                        lossAToBStatus = tempRow[OltsResultsColumnsName.LossStatus].ToString();
                    }
                    // The value is stored as the text read from the cell once it passes the
                    // infinity and NaN checks.
                    if (!string.IsNullOrEmpty(lossAToB))
                    {
                        if (!double.IsInfinity(Convert.ToDouble(lossAToB)) && !double.IsNaN(Convert.ToDouble(lossAToB)))
                            oltsRow["LossAToB"] = lossAToB;
                    }
                    if (!string.IsNullOrEmpty(lossAToBStatus))
                    {
                        oltsRow["LossAToBStatus"] = Convert.ToInt32(lossAToBStatus);
                    }
                }

                /*LossBToA*/
                if (tempRow.Table.Columns.Contains(Resource.RT_LossBA))
                {
                    // The B-to-A branch mirrors A-to-B, with status taken from the "lossba"
                    // column.
                    string lossBA = string.Empty;
                    string lossbaStatus = string.Empty;
                    lossBA = tempRow[Resource.RT_LossBA].ToString();
                    lossbaStatus = tempRow["lossba"].ToString();
                    if (!string.IsNullOrEmpty(lossBA))
                    {
                        if (!double.IsInfinity(Convert.ToDouble(tempRow[Resource.RT_LossBA])))
                        {
                            if (!double.IsNaN(Convert.ToDouble(tempRow[Resource.RT_LossBA])))
                                oltsRow["LossBToA"] = tempRow[Resource.RT_LossBA];
                        }
                    }
                    if (!string.IsNullOrEmpty(lossbaStatus))
                    {
                        oltsRow["LossBToAStatus"] = Convert.ToInt32(tempRow["lossba"]);
                    }
                }
                else
                {
                    // Only the LossBToA column is tried in the fallback. A single-direction Loss
                    // layout therefore leaves the B-to-A columns blank.
                    string lossBToA = string.Empty;
                    string lossBToAVerdict = string.Empty;
                    if (tempRow.Table.Columns.Contains(OltsResultsColumnsName.LossBToA))
                    {
                        lossBToA = tempRow[OltsResultsColumnsName.LossBToA].ToString();
                        lossBToAVerdict = tempRow[OltsResultsColumnsName.LossBToAStatus].ToString();
                        if (!string.IsNullOrEmpty(lossBToA))
                        {
                            if (!double.IsInfinity(Convert.ToDouble(lossBToA)) && !double.IsNaN(Convert.ToDouble(lossBToA)))
                                oltsRow["LossBToA"] = lossBToA;
                        }
                        if (!string.IsNullOrEmpty(lossBToAVerdict))
                        {
                            oltsRow["LossBToAStatus"] = Convert.ToInt32(lossBToAVerdict);
                        }
                    }
                }

                /*RefAToB*/
                //check if the table has got result column with name refab
                if (tempRow.Table.Columns.Contains(Resource.RT_RefAB))
                {
                    if (tempRow[Resource.RT_RefAB].ToString() != Resource.Not_Applicable
                        && !double.IsInfinity(Convert.ToDouble(tempRow[Resource.RT_RefAB]))
                        && !double.IsNaN(Convert.ToDouble(tempRow[Resource.RT_RefAB])))
                        oltsRow["RefAToB"] = tempRow[Resource.RT_RefAB];

                }
                // if refab is not found then check with refatob
                else
                {
                    // Tries RefAToB first, then Reference. A value equal to
                    // OltsConstants.OLTS_TRIPLEDASH or an empty value is skipped before any
                    // numeric conversion.
                    string lossref = string.Empty;
                    if (tempRow.Table.Columns.Contains(OltsResultsColumnsName.RefAToB))
                    {
                        lossref = tempRow[OltsResultsColumnsName.RefAToB].ToString();
                    }
                    else if (tempRow.Table.Columns.Contains(OltsResultsColumnsName.Reference))
                    {
                        lossref = tempRow[OltsResultsColumnsName.Reference].ToString();
                    }
                    // The results table shows "---" for a reference it does not have.
                    if (!string.IsNullOrEmpty(lossref) && lossref != OltsConstants.OLTS_TRIPLEDASH)
                    {
                        if (!double.IsInfinity(Convert.ToDouble(lossref)) && !double.IsNaN(Convert.ToDouble(lossref)))
                            oltsRow["RefAToB"] = lossref;
                    }
                }

                /*RefBToA*/
                //check if the table has got result column with name refba
                if (tempRow.Table.Columns.Contains(Resource.RT_RefBA))
                {
                    // Same rule as RefAToB: Not_Applicable, infinite and NaN values leave RefBToA
                    // blank.
                    if (tempRow[Resource.RT_RefBA].ToString() != Resource.Not_Applicable &&
                        !double.IsInfinity(Convert.ToDouble(tempRow[Resource.RT_RefBA]))
                        && !double.IsNaN(Convert.ToDouble(tempRow[Resource.RT_RefBA])))
                        oltsRow["RefBToA"] = tempRow[Resource.RT_RefBA];

                }
                else
                {
                    // Only the RefBToA column is tried here. There is no Reference or triple-dash
                    // fallback for this direction.
                    string lossref = string.Empty;
                    if (tempRow.Table.Columns.Contains(OltsResultsColumnsName.RefBToA))
                    {
                        lossref = tempRow[OltsResultsColumnsName.RefBToA].ToString();

                        if (!string.IsNullOrEmpty(lossref))
                        {
                            if (!double.IsInfinity(Convert.ToDouble(lossref)) && !double.IsNaN(Convert.ToDouble(lossref)))
                                oltsRow["RefBToA"] = lossref;
                        }
                    }
                }


                /*Average*/
                if (tempRow.Table.Columns.Contains(Resource.RT_Average))
                {
                    // An infinite or NaN average leaves Average blank, but AverageStatus is still
                    // written.
                    if (!double.IsInfinity(Convert.ToDouble(tempRow[Resource.RT_Average])))
                    {
                        if (!double.IsNaN(Convert.ToDouble(tempRow[Resource.RT_Average])))
                            oltsRow["Average"] = tempRow[Resource.RT_Average];
                    }
                    // The status comes from the "avgloss" column and is written whether or not the
                    // average itself was stored.
                    oltsRow["AverageStatus"] = Convert.ToInt32(tempRow["avgloss"]);
                }
                else
                {
                    string lossAverage = string.Empty;
                    string averageStatus = string.Empty;
                    // In the newer layout, the average loss goes into WorstLoss when the OLTS
                    // table has that column, and into Average only otherwise.
                    if (tempRow.Table.Columns.Contains(OltsResultsColumnsName.LossAverage))
                    {
                        lossAverage = tempRow[OltsResultsColumnsName.LossAverage].ToString();
                        averageStatus = tempRow[OltsResultsColumnsName.LossAverageStatus].ToString();

                        if (!string.IsNullOrEmpty(lossAverage))
                        {
                            if (!double.IsInfinity(Convert.ToDouble(lossAverage))
                                && !double.IsNaN(Convert.ToDouble(lossAverage)))
                            {
                                //as per the new format average is put into worstloss
                                if (oltsRow.Table.Columns.Contains("WorstLoss"))
                                {
                                    // Writing here means a later WorstLoss value from the Worst
                                    // block can replace it, because that block targets the same
                                    // column.
                                    oltsRow["WorstLoss"] = lossAverage;
                                }
                                else if (oltsRow.Table.Columns.Contains("Average"))
                                {
                                    oltsRow["Average"] = lossAverage;
                                }
                            }
                        }
                        // The status follows its value: WorstLossStatus if the table has it, else
                        // AverageStatus.
                        if (!string.IsNullOrEmpty(averageStatus))
                        {
                            //as per the new format average is put into worstlossstatus
                            if (oltsRow.Table.Columns.Contains("WorstLossStatus"))
                            {
                                oltsRow["WorstLossStatus"] = Convert.ToInt32(averageStatus);
                            }
                            else if (oltsRow.Table.Columns.Contains("AverageStatus"))
                            {
                                oltsRow["AverageStatus"] = Convert.ToInt32(averageStatus);
                            }
                        }
                    }
                }

                /*Worst*/
                if (tempRow.Table.Columns.Contains(Resource.RT_Worst))
                {
                    // The legacy worst value goes to the Worst column, while its status from
                    // "worstloss" goes to WorstLossStatus, and the status is written even if the
                    // value was rejected.
                    if (!double.IsInfinity(Convert.ToDouble(tempRow[Resource.RT_Worst])))
                    {
                        if (!double.IsNaN(Convert.ToDouble(tempRow[Resource.RT_Worst])))
                            oltsRow["Worst"] = tempRow[Resource.RT_Worst];
                    }

                    oltsRow["WorstLossStatus"] = Convert.ToInt32(tempRow["worstloss"]);
                }
                else
                {
                    // The newer worst loss uses the same target choice as the average. Because
                    // this block runs after the average block, a WorstLoss value overwrites an
                    // average already placed in WorstLoss or Average.
                    string lossWorst = string.Empty;
                    string worstLossStatus = string.Empty;
                    if (tempRow.Table.Columns.Contains(OltsResultsColumnsName.WorstLoss))
                    {
                        lossWorst = tempRow[OltsResultsColumnsName.WorstLoss].ToString();
                        worstLossStatus = tempRow[OltsResultsColumnsName.WorstLossStatus].ToString();

                        if (!string.IsNullOrEmpty(lossWorst))
                        {
                            if (!double.IsInfinity(Convert.ToDouble(lossWorst))
                                && !double.IsNaN(Convert.ToDouble(lossWorst)))
                            {
                                if (oltsRow.Table.Columns.Contains("WorstLoss"))
                                {
                                    oltsRow["WorstLoss"] = lossWorst;
                                }
                                else if (oltsRow.Table.Columns.Contains("Average"))
                                {
                                    oltsRow["Average"] = lossWorst;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(worstLossStatus))
                        {
                            if (oltsRow.Table.Columns.Contains("WorstLossStatus"))
                            {
                                oltsRow["WorstLossStatus"] = Convert.ToInt32(worstLossStatus);
                            }
                            else if (oltsRow.Table.Columns.Contains("AverageStatus"))
                            {
                                oltsRow["AverageStatus"] = Convert.ToInt32(worstLossStatus);
                            }
                        }
                    }
                }

                /*ORLA*/
                if (tempRow.Table.Columns.Contains(Resource.RT_ORLA))
                {
                    // ORL values are copied without numeric checks. The status is read from "orla"
                    // when present, else from "ORLAStatus".
                    oltsRow["ORLA"] = tempRow[Resource.RT_ORLA];
                    if (tempRow.Table.Columns.Contains("orla"))
                    {
                        oltsRow["ORLAStatus"] = Convert.ToInt32(tempRow["orla"]);
                    }
                    else if (tempRow.Table.Columns.Contains("ORLAStatus"))
                    {
                        oltsRow["ORLAStatus"] = Convert.ToInt32(tempRow["ORLAStatus"]);
                    }
                }

                /*ORLB*/
                if (tempRow.Table.Columns.Contains(Resource.RT_ORLB))
                {
                    // ORLB mirrors ORLA, taking its status from "orlb" or "ORLBStatus".
                    oltsRow["ORLB"] = tempRow[Resource.RT_ORLB];
                    if (tempRow.Table.Columns.Contains("orlb"))
                    {
                        oltsRow["ORLBStatus"] = Convert.ToInt32(tempRow["orlb"]);
                    }
                    else if (tempRow.Table.Columns.Contains("ORLBStatus"))
                    {
                        oltsRow["ORLBStatus"] = Convert.ToInt32(tempRow["ORLBStatus"]);
                    }
                }

                /*FiberLength*/
                if (tempRow.Table.Columns.Contains(string.Format(Resource.RT_FiberLength, DisPlayDistanceUnit)))
                {
                    // A Not_Applicable length skips both the value and its LengthStatus. Infinite
                    // or NaN lengths skip only the value.
                    if (tempRow[string.Format(Resource.RT_FiberLength, DisPlayDistanceUnit)].ToString() != Resource.Not_Applicable)
                    {
                        if (!double.IsInfinity(Convert.ToDouble(tempRow[string.Format(Resource.RT_FiberLength, DisPlayDistanceUnit)])))
                        {
                            if (!double.IsNaN(Convert.ToDouble(tempRow[string.Format(Resource.RT_FiberLength, DisPlayDistanceUnit)])))
                                oltsRow["FiberLength"] = tempRow[string.Format(Resource.RT_FiberLength, DisPlayDistanceUnit)];
                        }
                        if (tempRow.Table.Columns.Contains("LengthStatus"))
                        {
                            oltsRow["LengthStatus"] = Convert.ToInt32(tempRow["LengthStatus"]);
                        }
                    }
                }
                else if (tempRow.Table.Columns.Contains(OltsResultsColumnsName.Length))
                {
                    // For the plain Length column, LengthStatus is copied whenever that column
                    // exists, even if the length was empty.
                    string length = tempRow[OltsResultsColumnsName.Length].ToString();
                    if (!string.IsNullOrEmpty(length))
                    {
                        if (!double.IsInfinity(Convert.ToDouble(length)) && !double.IsNaN(Convert.ToDouble(length)))
                            oltsRow["FiberLength"] = length;
                    }
                    if (tempRow.Table.Columns.Contains("LengthStatus"))
                    {
                        oltsRow["LengthStatus"] = Convert.ToInt32(tempRow["LengthStatus"]);
                    }
                }

                /*MatchID*/
                string matchID = GetMatchId(ds, measurement);
                // Only measurements listed in MatchedMeasurements get a MatchID. An empty result
                // leaves the column null.
                if (!(string.IsNullOrEmpty(matchID)))
                {
                    // Only the first OLTS row for a given MatchID and wavelength carries the
                    // MatchID. Example: two matched measurements at 1310 give one tagged row and
                    // one untagged row.
                    if (!IsRowPresent(ds.Tables["OLTS"], matchID, oltsRow["Wavelength"].ToString()))
                    {
                        oltsRow["MatchID"] = matchID;
                        AddWavelengthToMatchId(matchID, oltsRow["Wavelength"].ToString());
                    }
                }
                // The unit is set last, just before the row is added to the OLTS table.
                GetReferenceMeasureUnit(measurement, oltsRow);
                ds.Tables["OLTS"].Rows.Add(oltsRow);
            }
        }

        /// <summary>
        /// Sets ReferenceUnit on any row with that column. OLTSx measurements take the loss unit
        /// currently selected in OltsFileProcessing, and all others are read from the measurement
        /// itself.
        /// </summary>
        private static void GetReferenceMeasureUnit(IMeasurement measurement, DataRow row)
        {
            if (measurement is Classes.OltsxMeasurement)
            {
                row["ReferenceUnit"] = OltsFileProcessing.GetSelectedItemForLoss();
            }
            else
            {
                // The cast expects every non-OLTSx measurement to be an OltsMeasurment, which
                // BuildDb's type filter ensures.
                OltsMeasurment measure = (OltsMeasurment)measurement;
                OltsMeasurementunit measurementUnit = OltsMeasurementunit.None;
                measurementUnit = measure.MeasurementReferenceUnit;
                // Only dBm and dB map to text. Any other unit, including None, leaves
                // ReferenceUnit unchanged.
                if (measurementUnit == OltsMeasurementunit.dBm)
                {
                    row["ReferenceUnit"] = Resource.Loss_PowerUnitdbm;
                }
                else if (measurementUnit == OltsMeasurementunit.dB)
                {
                    row["ReferenceUnit"] = Resource.Loss_PowerUnit;
                }
            }
        }

        /// <summary>
        /// To check if rows is not already present in Olts table
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="matchId"></param>
        /// <param name="waveLength"></param>
        /// <returns></returns>
        private bool IsRowPresent(DataTable dataTable, string matchId, string waveLength)
        {
            // Linear scan of the rows already added. Rows with a null MatchID are skipped, and the
            // first full match stops the scan.
            bool rowFound = false;
            foreach (DataRow row in dataTable.Rows)
            {
                if (row["MatchID"] != DBNull.Value)
                {
                    // MatchID cells are cast to string, and the wavelength is compared as text, so
                    // "1310" and "1310.0" would not match.
                    if (((string)row["MatchID"] == matchId)
                        && row["Wavelength"].ToString() == waveLength)
                    {
                        rowFound = true;
                        break;
                    }
                }
            }
            return rowFound;
        }

        /// <summary>
        /// Add row to fiber characterisation table.
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="measurement"></param>
        /// <param name="measurementId"></param>
        private void BuildFiberCharacterisationInformation(DataSet ds, IMeasurement measurement, int measurementId)
        {

            // The cable id for OLTS and OLTSx alike comes from the fixed field "Identifiers0"
            // here, unlike the caption-based lookup used for OLTSx in the general table.
            string cableId = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers0"].DisplayValue;
            string customer = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Customer"].DisplayValue;
            string company = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Company"].DisplayValue;

            // The table is meant to hold one row. The first measurement creates it, and later ones
            // only merge into row 0.
            if (ds.Tables["FiberCharacterisationInformation"].Rows.Count == 0)
            {
                DataRow row = ds.Tables["FiberCharacterisationInformation"].Rows.Add();
                row["CableID"] = cableId;
                row["Customer"] = customer;
                row["Company"] = company;

            }
            else
            {
                DataRow row;
                // Each of the three columns is merged on its own: a new value is appended with ";
                // " only when it is not null and not already listed. Example: "C1" then "C2" gives
                // "C1; C2".
                string existingCableID = ds.Tables["FiberCharacterisationInformation"].Rows[0]["CableID"].ToString();
                if (cableId != null && !CellContainsValue(existingCableID, cableId))
                {
                    row = ds.Tables["FiberCharacterisationInformation"].Rows[0];
                    // Re-reading the cell before appending keeps any value added earlier in this
                    // call.
                    row["CableID"] = row["CableID"]?.ToString() + "; " + cableId;
                }

                string existingCustomer = ds.Tables["FiberCharacterisationInformation"].Rows[0]["Customer"].ToString();
                if (customer != null && !CellContainsValue(existingCustomer, customer))
                {
                    row = ds.Tables["FiberCharacterisationInformation"].Rows[0];
                    row["Customer"] = row["Customer"]?.ToString() + "; " + customer;
                }

                string existingCompany = ds.Tables["FiberCharacterisationInformation"].Rows[0]["Company"].ToString();
                if (company != null && !CellContainsValue(existingCompany, company))
                {
                    row = ds.Tables["FiberCharacterisationInformation"].Rows[0];
                    row["Company"] = row["Company"]?.ToString() + "; " + company;
                }
            }
        }

        /// <summary>
        /// Split the existing value in multiple parts and then check if existing value contains new value.
        /// Return true if it contains else return false.
        /// </summary>
        /// <param name="existingValue"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        private static bool CellContainsValue(string existingValue, string newValue)
        {
            // Splits on ';' and trims all surrounding whitespace from each entry. An empty
            // existing value yields one empty entry, which matches only an empty new value.
            string[] values = existingValue.Split(';');
            if (values.Length > 0)
            {
                foreach (string value in values)
                {
                    // The match is exact and case-sensitive, so "ABC" and "abc" are both kept.
                    if (value.Trim().Equals(newValue))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        ///  Adds the wavelength to the match id.
        /// </summary>
        /// <param name="matchId"></param>
        /// <param name="wavelength"></param>
        private void AddWavelengthToMatchId(string matchId, string wavelength)
        {
            // The map is created lazily because BuildDb sets it to null at the start of each
            // build.
            if (wavelengthInMatch == null)
            {
                wavelengthInMatch = new Hashtable();

            }
            // Wavelengths are kept distinct per MatchID and in the order they were first seen.
            // AddRowInWavelengthListTable sorts them later.
            if (wavelengthInMatch.ContainsKey(matchId))
            {
                var wavelengthList = (List<string>)wavelengthInMatch[matchId];
                if (!wavelengthList.Contains(wavelength))
                {
                    wavelengthList.Add(wavelength);
                    wavelengthInMatch[matchId] = wavelengthList;
                }
            }
            else
            {
                // The first wavelength for a MatchID starts a new list.
                List<string> wavelengthList1 = new List<string> { wavelength };
                wavelengthInMatch.Add(matchId, wavelengthList1);
            }
        }

        /// <summary>
        /// Fills sorted wavelength in the table.
        /// </summary>
        /// <param name="ds"></param>
        private void FillWavelengthInMatch(DataSet ds)
        {
            // With no matched measurements the map stays empty and no WavelengthList rows are
            // added.
            if (wavelengthInMatch == null)
            {
                wavelengthInMatch = new Hashtable();
            }
            // Each MatchID's wavelength list is written as its own block of rows.
            foreach (string key in wavelengthInMatch.Keys)
            {
                var wavelengthList = wavelengthInMatch[key] as List<string>;
                AddRowInWavelengthListTable(ds, key, wavelengthList);
            }
        }
        /// <summary>
        /// Method that builds the general information for olts table
        /// </summary>
        /// <param name="row"></param>
        /// <param name="measurement"></param> 
        /// <param name="measurementId"></param>
        private void BuildGeneralInformationOlts(DataRow row, IMeasurement measurement, int measurementId)
        {
            // Fills one OLTSGeneral row. Shared fields use fixed field names in the Identification
            // groups, while identifiers use fixed slots for OLTS and caption matching for OLTSx.
            row["OLTSID"] = measurementId;
            // FileName comes from the measurement's field value, while FilePath below is the test
            // file's own name.
            row["FileName"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["FileName"].Value.ToString();
            row["TestDate"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue;
            row["TestTime"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Test time"].DisplayValue;
            row["JobID"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Job ID"].DisplayValue;
            // OLTS measurements keep identifiers in numbered slots: 0 is the cable, 1 the fiber, 2
            // location A and 3 location B. Slot 3 may be missing, so it is null-checked.
            if (measurement is OltsMeasurment)
            {
                row["CableId"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers0"].DisplayValue;
                row["FiberID"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue;
                row["LocationA"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers2"].DisplayValue;
                // When slot 3 is missing, LocationB stays unset.
                if ((measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers3"]) != null)
                {
                    row["LocationB"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers3"].DisplayValue;
                }
            }
            else
            {
                // OLTSx starts with empty cable and fiber ids so the columns are never null, then
                // overwrites them from any matching caption.
                row["CableId"] = string.Empty;
                row["FiberID"] = string.Empty;
                string locationA = string.Empty;
                string location = string.Empty;
                // Each field is compared against the localized caption or its English literal. The
                // first matching branch per field wins, and for repeated captions the last
                // non-empty value wins.
                foreach (Field field in measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields)
                {
                    // Fiber id is tested before cable id, location A, location and location B, so
                    // a caption that matches several of them fills only the first.
                    if (Common.Properties.Resources.FiberId.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "fiber id")
                    {
                        if (!string.IsNullOrEmpty(field.DisplayValue))
                        {
                            row["FiberID"] = field.DisplayValue;
                        }
                    }
                    else if (OltsProjectPropertiesSetting.CommonResourceManager.GetString("CABLE_ID").ToLower() == field.Caption.ToLower()
                                   || field.Caption.ToLower() == "cable id")
                    {
                        if (!string.IsNullOrEmpty(field.DisplayValue))
                        {
                            row["CableId"] = field.DisplayValue;
                        }
                    }
                    else if (OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower()
                            || field.Caption.ToLower() == "location a")
                    {
                        if (!string.IsNullOrEmpty(field.DisplayValue))
                        {
                            locationA = field.DisplayValue;
                        }
                    }
                    else if (OltsProjectPropertiesSetting.CommonResourceManager.GetString("Location").ToLower() == field.Caption.ToLower()
                        || field.Caption.ToLower() == "location")
                    {
                        if (!string.IsNullOrEmpty(field.DisplayValue))
                        {
                            location = field.DisplayValue;
                        }
                    }
                    else if (OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB").ToLower() == field.Caption.ToLower()
                        || field.Caption.ToLower() == "location b")
                    {
                        if (!string.IsNullOrEmpty(field.DisplayValue))
                        {
                            row["LocationB"] = field.DisplayValue;
                        }
                    }
                }
                // A specific "location A" caption takes precedence over a generic "location". If
                // neither has a value, LocationA is left unset.
                if (!string.IsNullOrEmpty(locationA))
                {
                    row["LocationA"] = locationA;
                }
                else if (!string.IsNullOrEmpty(location))
                {
                    row["LocationA"] = location;
                }
            }

            // Contractor is filled from the "Company" field.
            row["Customer"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Customer"].DisplayValue;
            row["Contractor"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Company"].DisplayValue;
            row["Comments"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue;
            row["OperatorA"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].DisplayValue;
            row["ModelA"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationA")].Fields["Unit model"].DisplayValue;
            row["SerialNumberA"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].DisplayValue;
            // Operator B and the LocationB unit fields are null-checked before reading, while the
            // LocationA fields are read directly and must exist.
            if (measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Operator B"] != null)
            {
                row["OperatorB"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields["Operator B"].DisplayValue;
            }
            if (measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB")].Fields["Unit model"] != null)
            {
                row["ModelB"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB")].Fields["Unit model"].DisplayValue;
            }
            if (measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB")].Fields["Unit Serial Number"] != null)
            {
                row["SerialNumberB"] = measurement.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB")].Fields["Unit Serial Number"].DisplayValue;
            }
            // FilePath stores the test file name. The file time below is read from that path on
            // disk.
            row["FilePath"] = measurement.TestFile.FileName;
            // The direction passes through two helpers: Utilities turns the enum into text and the
            // project settings map that text for display.
            row["Direction"] = OltsProjectPropertiesSetting.GetDirectionString(Utilities.GetDirectionString(measurement.Direction));
            // FileDate and FileTime use the last write time of the file, formatted with the
            // current culture's short date and time formats.
            DateTime temp = File.GetLastWriteTime(measurement.TestFile.FileName);
            string fileTime = temp.ToShortTimeString();
            string fileDate = temp.ToShortDateString();
            row["FileDate"] = fileDate;
            row["FileTime"] = fileTime;

            // The global verdict considers only the measurements of this file that are selected in
            // the measurement window.
            Verdict verdict = GetSelectedMeasurementsStatus(measurement.TestFile);
            // Only Pass and Fail are shown. Unknown or None leave both the status and its icon
            // empty.
            if (verdict.Equals(Verdict.Fail) || verdict.Equals(Verdict.Pass))
            {
                row["GlobalPassFailStatus"] = verdict;
                row["GlobalPassFailStatusIcon"] = GetPassFailImage(verdict);
            }
        }

        /// <summary>
        /// Get the statistical value of measurements in the test file.
        /// </summary>
        /// <param name="iTestFile"></param>
        /// <returns></returns>
        private Verdict GetSelectedMeasurementsStatus(ITestFile iTestFile)
        {
            // Gathers the file's measurements that are also in the selection, keeping the file's
            // order.
            List<IMeasurement> measurementList = new List<IMeasurement>();

            foreach (IMeasurement item in iTestFile.Measurements)
            {
                // The selection service is resolved as the measurement window service and cast,
                // once per measurement.
                IMeasurementSelectionService measurementSelectionService = (IMeasurementSelectionService)fastReporterHaServices.GetService<IMeasurementWindowServices>();
                if (measurementSelectionService.SelectedMeasurements.Contains(item))
                {
                    measurementList.Add(item);
                }
            }
            // Starts at None, so a file with no selected measurements returns None.
            Verdict status = Verdict.None;

            foreach (IMeasurement item in measurementList)
            {
                // Folds each selected measurement's status into one verdict. Example: Pass,
                // Unknown, Pass gives None, then Pass, then Unknown, and it stays Unknown.
                SetFileStatus(item.Status, ref status);
            }

            return status;
        }

        /// <summary>
        /// Combines a running file verdict with one more status. Fail always wins and sticks, a
        /// Pass can be downgraded by any status except None, and None adopts whatever comes next.
        /// </summary>
        private void SetFileStatus(Verdict currentState, ref Verdict status)
        {
            // Fail is taken regardless of the running status. Later statuses never replace it
            // because neither of the other branches applies once status is Fail.
            if (currentState == Verdict.Fail)
            {
                status = currentState; return;
            }
            else if (status == Verdict.Pass && currentState != Verdict.None)
            {
                // A running Pass yields to the new status, such as Unknown. A None status is
                // ignored here so it cannot erase a known Pass.
                status = currentState;
                return;
            }
            else if (status == Verdict.None)
            {
                // A running None takes the new status, even None. A running Unknown is left as it
                // is by every status except Fail.
                status = currentState;
            }
        }

        /// <summary>
        /// Gets the match id of the measurement
        /// </summary> 
        /// <returns></returns>
        private string GetMatchId(DataSet ds, IMeasurement measurement)
        {
            // Returns an empty string when the measurement is not listed. Callers treat empty as
            // having no match.
            string matchId = string.Empty;
            foreach (DataRow row in ds.Tables["MatchedMeasurements"].Rows)
            {
                string fileName = string.Empty;
                string measurementId = string.Empty;
                // Null cells are read as empty strings, so such a row can only match a measurement
                // with an empty id and file name.
                if (row["FullFileName"] != DBNull.Value)
                {
                    fileName = (string)row["FullFileName"];
                }
                if (row["MeasurementID"] != DBNull.Value)
                {
                    measurementId = (string)row["MeasurementID"];
                }
                // A row matches on both the measurement id's display value and the full test file
                // name.
                if (measurement.MeasurementWindowInfo.MeasurementId.DisplayValue == measurementId
                    && measurement.TestFile.FileName == fileName)
                {
                    // A matching row without a MatchID does not end the search, and the first
                    // matching row that has one is used.
                    if (row["MatchID"] != DBNull.Value)
                    {
                        matchId = (string)row["MatchID"];
                        break;
                    }
                }
            }
            return matchId;
        }

        /// <summary>
        /// Method to fill the Olts Information in the table
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="measurement"></param>
        /// <param name="oltsMeasurementId"></param>
        private void FillOltsInformation(DataSet ds, IMeasurement measurement, int oltsMeasurementId)
        {
            // The row is filled completely before being added, so the table never holds a
            // half-built general row.
            DataRow row = ds.Tables["OLTSGeneral"].NewRow();

            //Adding the general information for the olts 
            BuildGeneralInformationOlts(row, measurement, oltsMeasurementId);
            ds.Tables["OLTSGeneral"].Rows.Add(row);
        }

        /// <summary>
        /// Add the Olts Wavelength to Database. 
        /// Check for duplicate too.
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="matchId"></param>
        /// <param name="wavelengthList"></param>
        private static void AddRowInWavelengthListTable(DataSet ds, string matchId, List<string> wavelengthList)
        {
            // Wavelengths are sorted numerically when both values parse as numbers in the current
            // culture, otherwise ordinally. Example: "850" sorts before "1310" numerically, where
            // an ordinal comparison would put "1310" first.
            wavelengthList.Sort((a, b) => double.TryParse(a, out double x) && double.TryParse(b, out double y)
                ? x.CompareTo(y) : string.Compare(a, b, StringComparison.Ordinal));
            if (wavelengthList != null)
            {
                for (int i = 0; i < wavelengthList.Count; i++)
                {
                    //need to check that row is already in the table in not
                    DataRow[] rows = ds.Tables["WavelengthList"].Select("Wavelength='" + wavelengthList[i].Replace("'", "''") + "'and MatchID='" + matchId.Replace("'", "''") + "'");

                    // Single quotes are doubled in the filter so the values stay valid DataTable
                    // expression literals. An existing row with the same MatchID and wavelength is
                    // not added again.
                    if (rows.Length == 0)
                    {
                        DataRow row = ds.Tables["WavelengthList"].NewRow();
                        // ID is the wavelength's 1-based rank within its MatchID after sorting.
                        // Example: [1550, 1310] becomes IDs 1 for 1310 and 2 for 1550.
                        row["ID"] = i + 1;
                        row["MatchID"] = matchId;
                        row["Wavelength"] = wavelengthList[i];
                        ds.Tables["WavelengthList"].Rows.Add(row);
                    }
                }
            }
        }

        private object GetPassFailImage(Verdict verdict)
        {
            // Returns the PNG bytes of the pass or fail icon, or null for every other verdict.
            object image = null;
            switch (verdict)
            {
                case Verdict.Pass:
                    // The icon is taken through a CustomPictureBox built from the 32-pixel glossy
                    // resource, then encoded by ConvertImageIntoByte.
                    Common.UI.Controls.CustomPictureBox pictureBoxPass = new Common.UI.Controls.CustomPictureBox(Resource.Pass_Glossy_32);
                    image = ConvertImageIntoByte(pictureBoxPass.GetImage());
                    break;
                case Verdict.Fail:
                    Common.UI.Controls.CustomPictureBox pictureBoxFail = new Common.UI.Controls.CustomPictureBox(Resource.Fail_Glossy_32);
                    image = ConvertImageIntoByte(pictureBoxFail.GetImage());
                    break;
                // Unknown and None get no icon. BuildGeneralInformationOlts only asks for Pass and
                // Fail anyway.
                case Verdict.Unknown:
                    break;
                case Verdict.None:
                    break;
                default:
                    break;
            }
            return image;
        }

        /// <summary>
        /// Converts image file into byte array.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        internal static object ConvertImageIntoByte(Image image)
        {
            // Encodes the image as PNG and returns the bytes as an object, ready to store in a
            // DataRow cell.
            byte[] imageInByte = null;
            try
            {
                using (var memoryStream = new MemoryStream())
                {
                    // PNG is used whatever format the image was loaded from. The bytes are taken
                    // with ToArray after saving.
                    image.Save(memoryStream, ImageFormat.Png);
                    imageInByte = new byte[memoryStream.Length];
                    imageInByte = memoryStream.ToArray();
                    memoryStream.Close();
                }
            }
            catch
            {
            }
            // Any exception during encoding is swallowed, so the result is null and the icon cell
            // stays empty instead of stopping the report.
            return imageInByte;
        }
        #endregion
    }
}
