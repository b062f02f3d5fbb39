/*
 * Turns a set of OLTS measurements into per-cable east and west tables inside an Excel report
 * DataSet. FillReportDataSet first groups OLTS and OLTS Bidir measurements by a cable id with its
 * east or west marker removed, storing them in a dictionary keyed by cable id and then direction.
 * It then builds tables from that dictionary, so the grouping must run first. For each cable, the
 * DataSet's east and west template tables are cloned into a named pair, each direction's
 * measurements are sorted by fiber id, and one row per measurement gets fiber id, file name, cable
 * id, fiber length, distance unit, and up to three wavelengths of loss, ORL and threshold values.
 * The templates are then removed, so the DataSet passed in is changed in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ExcelReports.FTTH;
using Ralsanex.FastReporter.OltsPlug;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.OltsPlug.Properties;
using static Ralsanex.FastReporter.OltsPlug.ServiceRepository;

namespace Ralsanex.FastReporter.ExcelReports.FTTHReport
{
    /// <summary>
    /// Report builder reached through IExcelReportExport.FillReportDataSet; it keeps the grouped
    /// measurements in a field, so one instance is meant for one fill of its DataSet.
    /// </summary>
    internal class FtthReport : IExcelReportExport
    {
        /// <summary>
        /// Resolved once, when the instance is created; the west rows read their distance unit
        /// through this field.
        /// </summary>
        private readonly IApplicationSetting applicationSettings = FastReporterHaService.GetService<IApplicationSetting>();
        /// <summary>
        /// The caller's list is kept by reference; MatchOltsFiles reads it but does not reorder it.
        /// </summary>
        private readonly List<IMeasurement> selectedMeasurements;
        /// <summary>
        /// The caller's DataSet, which must already hold the OLTSTable_East and OLTSTable_West
        /// templates; FillDataSet adds per-cable tables to it and removes those templates.
        /// </summary>
        private readonly DataSet fTthDataSet;
        // measurement dictionary target structure: dictionary <cable id, <direction, measurementlist>>
        private readonly Dictionary<string, Dictionary<string, List<IMeasurement>>> fTthOltsList = new Dictionary<string, Dictionary<string, List<IMeasurement>>>();

        /// <summary>
        /// Only stores the references; no work is done until FillReportDataSet is called.
        /// </summary>
        public FtthReport(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            fTthDataSet = excelReportDataSet;
            selectedMeasurements = measurementList;
        }

        /// <summary>
        /// Fills fTthOltsList from the selected measurements; measurements of other file types, and
        /// those whose cable id mentions neither direction, are left out of the report.
        /// </summary>
        private void MatchOltsFiles()
        {
            foreach (var measurement in selectedMeasurements)
            {
                // match files based on direction/cable id
                if (measurement.TestFile.FileType == "OLTS" || measurement.TestFile.FileType == "OLTS Bidir" )
                {
                    // Stays empty when an OltsxMeasurement has no cable id field, so such a
                    // measurement mentions no direction and is skipped.
                    string cableid = string.Empty;
                    if (measurement is OltsMeasurment)
                    {
                        cableid = ((OltsMeasurment)measurement).GetGeneralIdentificationCableId().DisplayValue ;
                    }
                    else
                    {
                        Field cableidfield = ((OltsxMeasurement)measurement).GetGeneralIdentificationCableId();
                        if(cableidfield != null)
                        {
                            cableid = cableidfield.DisplayValue;
                        }
                    }
                    // Lower-casing makes the direction match case-insensitive, e.g. "Cable12_East"
                    // becomes "cable12_east".
                    cableid = cableid.ToLower();
                    // East is tested first, so an id that contains both words is filed under east.
                    if (cableid.Contains("east"))
                    {
                        // Every occurrence of the word is removed and only the ends are trimmed of
                        // underscores, then the result is upper-cased: "cable12_east" gives
                        // "cable12_", then "cable12", then "CABLE12", which matches the west file
                        // "Cable12_West".
                        string matchCableid = cableid.Replace("east", string.Empty);
                        matchCableid = matchCableid.Trim('_');
                        matchCableid = matchCableid.ToUpper();
                        AddInList(matchCableid, "east", measurement);
                    }
                    else if (cableid.Contains("west"))
                    {
                        string matchCableid = cableid.Replace("west", string.Empty);
                        matchCableid = matchCableid.Trim('_');
                        matchCableid = matchCableid.ToUpper();
                        AddInList(matchCableid, "west", measurement);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the measurement under cableId and direction, creating the inner dictionary or list
        /// on first use; duplicates are kept, so two files with the same id both produce rows.
        /// Returns false only when the stored inner dictionary is null.
        /// </summary>
        private bool AddInList(string cableId, string direction, IMeasurement measurement)
        {
            bool insert = false;
            if (!fTthOltsList.ContainsKey(cableId)) // add cable key with direction/measurements
            {
                Dictionary<string, List<IMeasurement>> directionMeasurementList = new Dictionary<string, List<IMeasurement>>();
                List<IMeasurement> measurementList = new List<IMeasurement>();
                measurementList.Add(measurement);
                directionMeasurementList.Add(direction, measurementList);
                fTthOltsList.Add(cableId, directionMeasurementList);
                insert = true;
            }
            else // if the cableid is already in the dictionary, add the measurement to the direction subdirectionary and add that directionary with the cableid key otherwise
            {
                Dictionary<string, List<IMeasurement>> directionDictionary = fTthOltsList[cableId];
                if(directionDictionary != null)
                {
                    if(directionDictionary.ContainsKey(direction))
                    {
                        directionDictionary[direction].Add(measurement);
                    }
                    else
                    {
                        List<IMeasurement> measurementList = new List<IMeasurement>();
                        measurementList.Add(measurement);
                        directionDictionary.Add(direction,measurementList);
                    }
                    insert = true;
                }
            }
            return insert;
        }

        /// <summary>
        /// Creates one east table and one west table per cable key, even when only one direction
        /// has files, so each cable always gets a pair. Table names are the upper-cased key plus
        /// "_east" or "_west".
        /// </summary>
        private void FillDataSet()
        {
            // Clone copies only the schema. The copies are taken before the loop because the
            // templates themselves are removed from the DataSet at the end.
            DataTable firstOltsTableEast = fTthDataSet.Tables[FTTHTables.OLTSTable_East.ToString()].Clone();
            DataTable firstOltsTableWest = fTthDataSet.Tables[FTTHTables.OLTSTable_West.ToString()].Clone();
            foreach (string cableid in fTthOltsList.Keys)
            {
                Dictionary<string, List<IMeasurement>> matchingFiles = fTthOltsList[cableid];
                // add new east and west tables to dataset for each cable
                if (matchingFiles != null)
                {
                    // Each cable gets its own empty clone, so rows from different cables never
                    // share a table.
                    DataTable oltsTableEast = firstOltsTableEast.Clone();
                    oltsTableEast.TableName = cableid + "_east";
                    fTthDataSet.Tables.Add(oltsTableEast);

                    DataTable oltsTableWest = firstOltsTableWest.Clone();
                    oltsTableWest.TableName = cableid + "_west";
                    fTthDataSet.Tables.Add(oltsTableWest);
                    FillEastWestData(matchingFiles, oltsTableEast, oltsTableWest);
                }

            }
            // The templates are removed only after all clones exist, leaving just the per-cable
            // tables in the DataSet.
            fTthDataSet.Tables.Remove(FTTHTables.OLTSTable_East.ToString());
            fTthDataSet.Tables.Remove(FTTHTables.OLTSTable_West.ToString());
        }

        /// <summary>
        /// Sorts each direction's list in place by fiber id, then sends it to the matching filler;
        /// only the keys "east" and "west" occur here.
        /// </summary>
        private void FillEastWestData(Dictionary<string, List<IMeasurement>> oLtsFilePair, DataTable ftthTableEast, DataTable ftthTableWest)
        {
            foreach (string direction in oLtsFilePair.Keys)
            {
                List<IMeasurement> matchingFiles = oLtsFilePair[direction];
                SortList(matchingFiles);
                if (direction == "east")
                {
                    FillEastData(matchingFiles, ftthTableEast);
                }
                else if (direction == "west")
                {
                    FillWestData(matchingFiles, ftthTableWest);
                }
            }
        }

        /// <summary>
        /// The wavelength list is computed once for the whole direction, so every row of the table
        /// is checked against the same ascending set of at most three wavelengths.
        /// </summary>
        private void FillEastData(List<IMeasurement> oltsList, DataTable ftthTable)
        {
            List<int> waveLengthList = GetWavelengthListFromFile(oltsList);
            foreach (var oltsMeasurement in oltsList)
            {
                FillEastData(oltsMeasurement, ftthTable, waveLengthList);
            }
        }

        /// <summary>
        /// Adds one row for a single measurement. Its numbered wavelength columns are filled in the
        /// order of waveLengthList.
        /// </summary>
        private void FillEastData(IMeasurement oltsMeasurement, DataTable ftthTable, List<int> waveLengthList)
        {
            // Result data is built lazily; it is rebuilt as well when its first table lacks a
            // fiber length column named for the current display distance unit, so lengths are read
            // in that unit.
            if (oltsMeasurement.MeasurementResultData.Count == 0)
            {
                oltsMeasurement.BuildMeasurementData();
            }
            if (!oltsMeasurement.MeasurementResultData[0].Columns.Contains(string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit)))
            {
                oltsMeasurement.BuildMeasurementData();
            }
            string fiberid = string.Empty;
            if (oltsMeasurement is OltsMeasurment)
            {
                fiberid = ((OltsMeasurment)oltsMeasurement).GetGeneralIdentificationFiberId().DisplayValue;
            }
            else
            {
                Field fiberidfield = ((OltsxMeasurement)oltsMeasurement).GetGeneralIdentificationFiberId();
                if (fiberidfield != null)
                {
                    fiberid = fiberidfield.DisplayValue;
                }
            }
            DataRow ftthRow = ftthTable.NewRow();
            ftthRow[FTTHTable_EastColumns.OLTSEastFiberID.ToString()] = fiberid;
            ftthRow[FTTHTable_EastColumns.OLTSEastFileName.ToString()] = Path.GetFileName(oltsMeasurement.TestFile.FileName);
            string cableid = string.Empty;
            if (oltsMeasurement is OltsMeasurment)
            {
                cableid = ((OltsMeasurment)oltsMeasurement).GetGeneralIdentificationCableId().DisplayValue;
            }
            else
            {
                Field cableidfield = ((OltsxMeasurement)oltsMeasurement).GetGeneralIdentificationCableId();
                if (cableidfield != null)
                {
                    cableid = cableidfield.DisplayValue;
                }
            }
            ftthRow[FTTHTable_EastColumns.OLTSEastCableID.ToString()] = cableid;
            ftthRow[FTTHTable_EastColumns.OLTSEastFiberLength.ToString()] = GetFiberLength(oltsMeasurement,waveLengthList);
            // The unit is read through a fresh service lookup here, while the west rows use the
            // applicationSettings field.
            ftthRow[FTTHTable_EastColumns.OLTSEastDistanceUnit.ToString()] = ((IReportSettings)FastReporterHaService.GetService<IApplicationSetting>()).DistanceUnit.ToString();

            // Column suffixes start at 1 and advance only for wavelengths this measurement
            // actually has. With a list of 1310, 1550 and 1625 and a file lacking 1310, 1550 goes
            // into slot 1 and 1625 into slot 2; the Wavelength column of each slot records which
            // one it is.
            int count = 1;
            foreach (int wavelength in waveLengthList)
            {
                DataRow measurementRow = getCorrespondingMeasurementRowBasedOnWavelength(oltsMeasurement, wavelength);
                if (measurementRow != null)
                {
                    ftthRow[FTTHTable_EastColumns.OLTSEastLossAB_Wavelength.ToString() + count.ToString()] = GetLossABValue(measurementRow);
                    ftthRow[FTTHTable_EastColumns.OLTSEastLossBA_Wavelength.ToString() + count.ToString()] = GetLossBAValue(measurementRow);
                    ftthRow[FTTHTable_EastColumns.OLTSEastORLAB_Wavelength.ToString() + count.ToString()] = GetOrlABValue(measurementRow);
                    ftthRow[FTTHTable_EastColumns.OLTSEastORLBA_Wavelength.ToString() + count.ToString()] = GetOrlBAValue(measurementRow);
                    ftthRow[FTTHTable_EastColumns.OLTSEastWavelength.ToString() + count.ToString()] = wavelength;
                    ftthRow[FTTHTable_EastColumns.OLTSEastLossThreshold_Wavelength.ToString() + count.ToString()] = GetLossThresholdValueForSpecificWavelength(oltsMeasurement, wavelength);
                    ftthRow[FTTHTable_EastColumns.OLTSEastORLThreshold_Wavelength.ToString() + count.ToString()] = GetOrlThresholdValueForSpecificWavelength(oltsMeasurement, wavelength);
                    count++;
                }
            }
            ftthTable.Rows.Add(ftthRow);
        }

        /// <summary>
        /// Mirror of the east row filler writing the West columns; the same lazy build, rebuild for
        /// the display distance unit and compacted slot numbering apply.
        /// </summary>
        private void FillWestData(IMeasurement oltsMeasurement, DataTable ftthTable, List<int> waveLengthList)
        {
            if (oltsMeasurement.MeasurementResultData.Count == 0)
            {
                oltsMeasurement.BuildMeasurementData();
            }
            if (!oltsMeasurement.MeasurementResultData[0].Columns.Contains(string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit)))
            {
                oltsMeasurement.BuildMeasurementData();
            }
            string fiberid = string.Empty;
            string cableid = string.Empty;
            if (oltsMeasurement is OltsMeasurment)
            {
                fiberid = ((OltsMeasurment)oltsMeasurement).GetGeneralIdentificationFiberId().DisplayValue;
                cableid = ((OltsMeasurment)oltsMeasurement).GetGeneralIdentificationCableId().DisplayValue;
            }
            else
            {
                Field fiberidfield = ((OltsxMeasurement)oltsMeasurement).GetGeneralIdentificationFiberId();
                if (fiberidfield != null)
                {
                    fiberid = fiberidfield.DisplayValue;
                }
                Field cableidfield = ((OltsxMeasurement)oltsMeasurement).GetGeneralIdentificationCableId();
                if (cableidfield != null)
                {
                    cableid = cableidfield.DisplayValue;
                }
            }
            DataRow ftthRow = ftthTable.NewRow();
            ftthRow[FTTHTable_WestColumns.OLTSWestFiberID.ToString()] = fiberid;
            ftthRow[FTTHTable_WestColumns.OLTSWestFileName.ToString()] = Path.GetFileName(oltsMeasurement.TestFile.FileName);
            ftthRow[FTTHTable_WestColumns.OLTSWestCableID.ToString()] = cableid;
            ftthRow[FTTHTable_WestColumns.OLTSWestFiberLength.ToString()] = GetFiberLength(oltsMeasurement, waveLengthList);
            ftthRow[FTTHTable_WestColumns.OLTSWestDistanceUnit.ToString()] = ((IReportSettings)applicationSettings).DistanceUnit.ToString();

            // As for east, a wavelength the measurement lacks takes no slot, so the later
            // wavelengths move down.
            int count = 1;
            foreach (int wavelength in waveLengthList)
            {
                DataRow measurementRow = getCorrespondingMeasurementRowBasedOnWavelength(oltsMeasurement, wavelength);
                if (measurementRow != null)
                {
                    ftthRow[FTTHTable_WestColumns.OLTSWestLossAB_Wavelength.ToString() + count.ToString()] = GetLossABValue(measurementRow);
                    ftthRow[FTTHTable_WestColumns.OLTSWestLossBA_Wavelength.ToString() + count.ToString()] = GetLossBAValue(measurementRow);
                    ftthRow[FTTHTable_WestColumns.OLTSWestORLAB_Wavelength.ToString() + count.ToString()] = GetOrlABValue(measurementRow);
                    ftthRow[FTTHTable_WestColumns.OLTSWestORLBA_Wavelength.ToString() + count.ToString()] = GetOrlBAValue(measurementRow);
                    ftthRow[FTTHTable_WestColumns.OLTSWestWavelength.ToString() + count.ToString()] = wavelength;
                    ftthRow[FTTHTable_WestColumns.OLTSWestLossThreshold_Wavelength.ToString() + count.ToString()] = GetLossThresholdValueForSpecificWavelength(oltsMeasurement, wavelength);
                    ftthRow[FTTHTable_WestColumns.OLTSWestORLThreshold_Wavelength.ToString() + count.ToString()] = GetOrlThresholdValueForSpecificWavelength(oltsMeasurement, wavelength);
                    count++;
                }
            }
            ftthTable.Rows.Add(ftthRow);
        }

        /// <summary>
        /// Uses the same shared wavelength list approach as FillEastData, but only for this
        /// direction's files.
        /// </summary>
        private void FillWestData(List<IMeasurement> oltsList, DataTable ftthTable)
        {
            List<int> waveLengthList = GetWavelengthListFromFile(oltsList);
            foreach (var oltsMeasurement in oltsList)
            {
                FillWestData(oltsMeasurement, ftthTable, waveLengthList);
            }
        }

        /// <summary>
        /// Returns the result row for the wavelength, or null when the measurement has none. The
        /// wavelength map is fetched again on each call.
        /// </summary>
        private DataRow getCorrespondingMeasurementRowBasedOnWavelength(IMeasurement oltsMeasurement, int specificWavelength)
        {
            System.Collections.Generic.SortedDictionary<int, DataRow> wavelengthsMapWithMeasurementRowsUnderOlts = OltsApplicationPreference.GetDistinctWavelengthsFromMeasurement(oltsMeasurement);
            DataRow measurementRowBasedOnSpecificWavelength = null;
            if (wavelengthsMapWithMeasurementRowsUnderOlts.ContainsKey(specificWavelength))
            {
                measurementRowBasedOnSpecificWavelength = wavelengthsMapWithMeasurementRowsUnderOlts[specificWavelength];
            }
            return measurementRowBasedOnSpecificWavelength;
        }

        /// <summary>
        /// Collects distinct wavelengths from the first result table of each measurement, skipping
        /// empty cells, and keeps only the first three seen before sorting. For example, rows 1625,
        /// 1310, 1550 and then 1490 give 1310, 1550, 1625, and 1490 is dropped.
        /// </summary>
        private List<int> GetWavelengthListFromFile(List<IMeasurement> oltsMeasurements)
        {
            List<int> wavelengthlist = new List<int>();
            foreach (IMeasurement oltsMeasurement in oltsMeasurements)
            {
                // Builds data only when none exists; the rebuild for the distance unit happens
                // later, in the row fillers.
                if (oltsMeasurement.MeasurementResultData.Count == 0)
                {
                    oltsMeasurement.BuildMeasurementData();
                }
                foreach (DataRow oltsMeasurementRow in oltsMeasurement.MeasurementResultData[0].Rows)
                {
                    if (oltsMeasurementRow[Resource.RT_WaveLength].ToString() != string.Empty)
                    {
                        int wavelength = Convert.ToInt32(oltsMeasurementRow[Resource.RT_WaveLength]); // add wavelength in lisf if it is not there
                        if (!wavelengthlist.Contains(wavelength) && wavelengthlist.Count < 3)
                        {
                            wavelengthlist.Add(wavelength);
                        }
                    }
                }
            }
            wavelengthlist.Sort();
            return wavelengthlist;
        }

        /// <summary>
        /// Walks the wavelengths in ascending order and takes the first row whose display-unit
        /// fiber length is present and is not the not-applicable text, infinity or NaN. Returns NaN
        /// when no wavelength qualifies.
        /// </summary>
        private double GetFiberLength(IMeasurement oltsMeasurement, List<int> waveLengthList)
        {
            double fiberLength = Double.NaN;
            SortedDictionary<int, DataRow> wavelengthsMapWithMeasurementRowsUnderOlts = OltsApplicationPreference.GetDistinctWavelengthsFromMeasurement(oltsMeasurement);
            foreach (int specificWavelength in waveLengthList)
            {
                if (wavelengthsMapWithMeasurementRowsUnderOlts.ContainsKey(specificWavelength))
                {
                    DataRow measurementRowBasedOnSpecificWavelength = wavelengthsMapWithMeasurementRowsUnderOlts[specificWavelength];
                    if (measurementRowBasedOnSpecificWavelength.Table.Columns.Contains(string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit)) &&
                        measurementRowBasedOnSpecificWavelength[string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit)].ToString() != Resource.Not_Applicable &&
                        !Double.IsInfinity(Convert.ToDouble(measurementRowBasedOnSpecificWavelength[string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit)])) &&
                        !Double.IsNaN(Convert.ToDouble(measurementRowBasedOnSpecificWavelength[string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit)])))
                    {
                        // The validity test is on the display-unit column, but the value returned
                        // comes from the FIBERLENGTHDATA column of that same row.
                        fiberLength =
                             Convert.ToDouble(measurementRowBasedOnSpecificWavelength["FIBERLENGTHDATA"]);
                        break;
                    }
                }

            }
            return fiberLength;
        }

        /// <summary>
        /// Returns the fail value of the first applied Loss threshold for this wavelength, or NaN
        /// when none applies.
        /// </summary>
        private double GetLossThresholdValueForSpecificWavelength(IMeasurement oltsMeasurement, int wavelength)
        {
            double thresholdValue = Double.NaN;
            foreach (ThresholdItem thresholdItem in oltsMeasurement.MeasurementThresholds)
            {
                if (thresholdItem.WaveLength == wavelength && thresholdItem.Name == Resource.Loss && (bool)thresholdItem.IsApply.Value)
                {
                    // When the text is not a number, TryParse sets the out value to 0, so the
                    // result is 0 rather than NaN.
                    double.TryParse(thresholdItem.FailValue.DisplayValue, out thresholdValue);
                    break;
                }
            }
            return thresholdValue;
        }

        /// <summary>
        /// Same lookup as the loss threshold, matching the ORL name instead; unparsable text also
        /// yields 0.
        /// </summary>
        private double GetOrlThresholdValueForSpecificWavelength(IMeasurement oltsMeasurement, int wavelength)
        {
            double thresholdValue = Double.NaN;
            foreach (ThresholdItem thresholdItem in oltsMeasurement.MeasurementThresholds)
            {
                if (thresholdItem.WaveLength == wavelength && thresholdItem.Name == Resource.ORL && (bool)thresholdItem.IsApply.Value)
                {
                    double.TryParse(thresholdItem.FailValue.DisplayValue, out thresholdValue);
                    break;
                }
            }
            return thresholdValue;
        }

        /// <summary>
        /// The four readers below return NaN only for a null row; the row fillers call them only
        /// with a row found for the wavelength.
        /// </summary>
        private double GetLossABValue(DataRow measurementRow)
        {
            double lossAB = Double.NaN;
            if (measurementRow != null)
            {
                lossAB = Convert.ToDouble(measurementRow["LossABData"]);
            }
            return lossAB;
        }

        private double GetLossBAValue(DataRow measurementRow)
        {
            double lossBA = Double.NaN;
            if (measurementRow != null)
            {
                lossBA =
                Convert.ToDouble(measurementRow["LossBAData"]);
            }
            return lossBA;
        }

        private double GetOrlABValue(DataRow measurementRow)
        {
            double orlAB = Double.NaN;
            if (measurementRow != null)
            {
                orlAB =
        Convert.ToDouble(measurementRow["ORLABData"]);
            }
            return orlAB;
        }

        private double GetOrlBAValue(DataRow measurementRow)
        {
            double orlBA = Double.NaN;
            if (measurementRow != null)
            {
                orlBA = Convert.ToDouble(measurementRow["ORLBAData"]);
            }
            return orlBA;
        }

        /// <summary>
        /// Reorders the list in place, grouped by fiber id in the SortedList's default string
        /// order. Files with the same fiber id keep their input order. Ids "2", "10" and "1" come
        /// out as "1", "10", "2", because the comparison is between strings, not numbers.
        /// </summary>
        private void SortList(List<IMeasurement> oltsMeasurementsList)
        {
            SortedList<string, List<IMeasurement>> map = new SortedList<string, List<IMeasurement>>();
            foreach (IMeasurement om in oltsMeasurementsList)
            {
                string fiber = string.Empty;
                if (om is OltsMeasurment)
                {
                    fiber = ((OltsMeasurment)om).GetGeneralIdentificationFiberId().DisplayValue;
                }
                else
                {
                    Field fiberidfield = ((OltsxMeasurement)om).GetGeneralIdentificationFiberId();
                    if (fiberidfield != null)
                    {
                        fiber = fiberidfield.DisplayValue;
                    }
                }
                if (!map.ContainsKey(fiber))
                {
                    List<IMeasurement> list = new List<IMeasurement>();
                    list.Add(om);
                    map.Add(fiber, list);
                }
                else
                {
                    map[fiber].Add(om);
                }
            }
            // The caller's list is cleared and refilled, so the sorted order is seen through
            // fTthOltsList as well.
            oltsMeasurementsList.Clear();
            foreach (string fiber in map.Keys)
            {
                foreach (IMeasurement om in map[fiber])
                {
                    oltsMeasurementsList.Add(om);
                }
            }
        }

        /// <summary>
        /// Entry point: the grouping must run before FillDataSet, which only reads fTthOltsList.
        /// </summary>
        void IExcelReportExport.FillReportDataSet()
        {
            MatchOltsFiles();
            FillDataSet();
        }

    }
}
