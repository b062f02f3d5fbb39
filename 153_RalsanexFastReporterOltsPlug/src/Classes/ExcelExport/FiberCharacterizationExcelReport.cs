/*
 * Fills the fiber characterization table of a report DataSet from a list of OLTS measurements.
 * FillReportDataSet first groups the measurements by the match ID found in the MatchedMeasurements
 * table. In the same pass it records, per wavelength, whether loss and ORL columns are needed. It
 * then adds those columns, walks the match IDs, reuses existing rows for a match or appends new
 * ones, and writes loss average, ORL, distance and attenuation values into each row. The DataSet
 * belongs to the caller and is edited in place, and the wavelength map from the grouping step
 * drives both column creation and cell filling.
 */
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.OltsPlug;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.ProductManagement;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.Olts.Resources;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;
using Ralsanex.FastReporter.OltsPlug.MeasurementStatistics;

namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    class FiberCharacterizationExcelReport : IExcelReportExport
    {
        /// <summary>
        /// Both references are kept as passed in, so every change made by FillDataSet lands in the
        /// caller's DataSet.
        /// </summary>
        private DataSet reportDataSet;
        private List<IMeasurement> selectedMeasurements;

        /// <summary>
        /// Column name prefixes: the wavelength is appended without decimals, and statusSuffix is
        /// appended after that for the matching status column, e.g. PowerLossOLTS1550 and
        /// PowerLossOLTS1550Status.
        /// </summary>
        private string powercolumn = "PowerLossOLTS";
        private string orlab = "ORLABOLTS";
        private string orlba = "ORLBAOLTS";
        private string statusSuffix = "Status";

        public FiberCharacterizationExcelReport(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            this.reportDataSet = excelReportDataSet;
            this.selectedMeasurements = measurementList;
        }

        public void FillReportDataSet()
        {
            FillDataSet();
        }

        /// <summary>
        /// The order matters: grouping must run before CreateColumns, because the wavelength map it
        /// fills decides which columns exist, and the columns must exist before any row is written.
        /// </summary>
        void FillDataSet()
        {
            DataTable FibC = reportDataSet.Tables[FiberCharacterizationReportDataBase.FiberCharacterizationReport.ToString()];
            DataTable MatchIDs = reportDataSet.Tables[FiberCharacterizationReportDataBase.MatchIDList.ToString()];
            SortedDictionary<double, WavelengthColumnManagement> fiberWavelengthList = new SortedDictionary<double, WavelengthColumnManagement>();
            // With no fiber characterization table there is nothing to fill, so the method returns
            // before grouping.
            if (FibC == null)
                return;
            // The generic PowerLossOLTSWavelengthN column is dropped here; concrete per-wavelength
            // columns are added by CreateColumns instead.
            int index = FibC.Columns.IndexOf(FiberCharacterizationReport.PowerLossOLTSWavelengthN.ToString());
            if (index > 0)
                FibC.Columns.RemoveAt(index);

            Dictionary<string, List<IMeasurement>> matchList = GetMatchMeasurements(selectedMeasurements, ref fiberWavelengthList);

            CreateColumns(FibC, fiberWavelengthList);

            // Match IDs are looked up as the strings "0" up to the row count minus one.
            // Measurements whose ID lies outside that range are never written. So are those for
            // which GetMatchId found no row, since their key is string.Empty and no index produces
            // it.
            for (int i = 0; i < MatchIDs.Rows.Count; i++)
            {
                if (matchList.ContainsKey(i.ToString()))
                {
                    // These are the rows that already exist in the table for this match ID, in the
                    // order the query returns them.
                    List<DataRow> RowList = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { FiberCharacterizationReport.MatchID.ToString(), i } }, FibC);

                    List<IMeasurement> measList = matchList[i.ToString()];
                    for (int j = 0; j < measList.Count; j++)
                    {
                        IMeasure measure = (measList[j].MeasurementReaderObject as IMeasure);
                        if (measure != null)
                        {
                            DataRow row;
                            // The j-th measurement of a match reuses the j-th existing row and
                            // only fills CableID and the locations where they are blank. Any
                            // further measurements get new rows. For example, with two existing
                            // rows and three measurements, the third measurement appends one row.
                            if (j < RowList.Count)
                            {
                                row = RowList[j];

                                if (row[FiberCharacterizationReport.CableID.ToString()].ToString().Trim() == string.Empty)
                                    row[FiberCharacterizationReport.CableID.ToString()] = measure.CableInformation.Id;
                                if (row[FiberCharacterizationReport.LocationA.ToString()].ToString().Trim() == string.Empty)
                                    row[FiberCharacterizationReport.LocationA.ToString()] = measure.UnitOperator.Location;
                                if (row[FiberCharacterizationReport.LocationB.ToString()].ToString().Trim() == string.Empty)
                                    row[FiberCharacterizationReport.LocationB.ToString()] = ((FiberInformation)measure.FiberInformation).LocationB;
                            }
                            else
                            {
                                // A new row gets all identifying fields from the measurement, plus
                                // the current display distance unit.
                                row = FibC.NewRow();
                                row[FiberCharacterizationReport.MatchID.ToString()] = i;
                                row[FiberCharacterizationReport.FiberID.ToString()] = measure.FiberInformation.Id;
                                row[FiberCharacterizationReport.CableID.ToString()] = measure.CableInformation.Id;
                                row[FiberCharacterizationReport.LocationA.ToString()] = measure.UnitOperator.Location;
                                row[FiberCharacterizationReport.LocationB.ToString()] = ((FiberInformation)measure.FiberInformation).LocationB;
                                row[FiberCharacterizationReport.DistanceUnit.ToString()] = OltsApplicationPreference.DisPlayDistanceUnit;
                                FibC.Rows.Add(row);
                            }

                            FillMeasurementDataInRow(measList[j], row, fiberWavelengthList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the loss average, ORL A/B, OLTS distance and attenuation of one measurement into
        /// a row. Column names follow the same prefix plus wavelength rule as CreateColumns.
        /// Measurements reaching here were grouped by GetMatchMeasurements, which keeps only
        /// OltsMeasurment instances.
        /// </summary>
        private void FillMeasurementDataInRow(IMeasurement measure, DataRow row, SortedDictionary<double, WavelengthColumnManagement> waveLengthList)
        {
            OltsMeasurementStatistics stat = (measure as OltsMeasurment)?.OltsMeasurementStatistics;
            IMeasure umm = measure.MeasurementReaderObject as IMeasure;

            if (umm == null)
            {
                return;
            }
            double distanceInOLTSUnit;

            foreach (IMeasureData dataMold in umm.MeasureData)
            {
                // The wavelength is scaled by 10^9 to form the key used in the statistics bank and
                // the column map; for instance a value of 1.55E-06 gives the key 1550.
                double waveLength = dataMold.Wavelength * System.Math.Pow(10, 9);

                // A wavelength is skipped unless it has statistics and was registered in the
                // column map, so its columns are sure to exist.
                if (stat.WaveLengthStatisticsBank.ContainsKey(waveLength) && waveLengthList.ContainsKey(waveLength))
                {
                    WaveLengthStatistics waveStat = stat.WaveLengthStatisticsBank[waveLength];
                    if (waveStat.WaveLengthHasStatistics)
                    {
                        WavelengthColumnManagement columnMan = waveLengthList[waveLength];

                        string powerColumnName = powercolumn + waveLength.ToString("F0");
                        string orlabColumnName = orlab + waveLength.ToString("F0");
                        string orlbaColumnName = orlba + waveLength.ToString("F0");

                        if (columnMan.IsAvg)
                        {
                            // If either direction's loss is infinite or NaN, the average cell is
                            // set to NaN and its status cell is left unset.
                            if (double.IsInfinity(waveStat.LossAB) || double.IsInfinity(waveStat.LossBA) || double.IsNaN(waveStat.LossBA) || double.IsNaN(waveStat.LossAB))
                                row[powerColumnName] = double.NaN;
                            else
                            {
                                row[powerColumnName] = waveStat.LossMeasurementWindowAverage;
                                row[powerColumnName + statusSuffix] = waveStat.LossAverageStatus;
                            }
                        }
                        if (columnMan.IsOrla)
                        {
                            // ORL values are written as text: the prefix followed by the value
                            // with two decimals, e.g. 45.678 becomes the prefix plus 45.68.
                            // Otherwise the cell gets "---".
                            if (!double.IsInfinity(waveStat.OrlA) && !double.IsNaN(waveStat.OrlA) && waveStat.IsOrla)
                            {
                                row[orlabColumnName] = waveStat.OrlAPrefix + string.Format("{0:0.00}", waveStat.OrlA);
                                row[orlabColumnName + statusSuffix] = waveStat.OrlAStatus;
                            }
                            else
                                row[orlabColumnName] = "---";
                        }
                        // CreateColumns adds both ORL columns when either flag is set, so the
                        // column for a direction whose flag is false stays empty in this row.
                        if (columnMan.IsOrlb)
                        {
                            if (!double.IsInfinity(waveStat.OrlB) && !double.IsNaN(waveStat.OrlB) && waveStat.IsOrlb)
                            {
                                row[orlbaColumnName] = waveStat.OrlBPrefix + string.Format("{0:0.00}", waveStat.OrlB);
                                row[orlbaColumnName + statusSuffix] = waveStat.OrlBStatus;
                            }
                            else
                                row[orlbaColumnName] = "---";
                        }
                    }
                }
            }

            // The fiber length is converted from metres into the OLTS distance unit and rounded to
            // three decimals. A NaN result leaves DistanceOLTS untouched.
            distanceInOLTSUnit = System.Math.Round(OltsApplicationPreference.ApplyDistanceUnit(stat.GeneralInformation.FiberLength, Kernos.Unit.m, OltsApplicationPreference.OltsDistanceUnit), 3);
            if (!double.IsNaN(distanceInOLTSUnit))
                row[FiberCharacterizationReport.DistanceOLTS.ToString()] = distanceInOLTSUnit;

            // Only the smallest wavelength is used, because every path through the loop ends after
            // the first key. The cell is preset to NaN, so it stays NaN when the reader's fiber
            // length is NaN. Attenuation is that wavelength's loss average rounded to two decimals
            // and divided by the distance, e.g. 3.456 becomes 3.46, and divided by 10 gives 0.346.
            // By double division a zero distance gives an infinite or NaN value. An empty bank
            // leaves the cell untouched.
            SortedDictionary<double, WaveLengthStatistics> sortedWavelengths = new SortedDictionary<double, WaveLengthStatistics>(stat.WaveLengthStatisticsBank);
            foreach (var waveLength in sortedWavelengths.Keys)
            {
                row[FiberCharacterizationReport.AttenuationOLTS.ToString()] = double.NaN;

                if (double.IsNaN(umm.FiberInformation.Length))
                    break;

                row[FiberCharacterizationReport.AttenuationOLTS.ToString()] = System.Math.Round(stat.WaveLengthStatisticsBank[waveLength].LossMeasurementWindowAverage, 2, System.MidpointRounding.AwayFromZero) / distanceInOLTSUnit;
                break;
            }
        }

        /// <summary>
        /// Columns are added in ascending wavelength order. A wavelength gets a double loss column
        /// and an int status column when IsAvg is set, and all four ORL columns when either ORL
        /// flag is set. DataColumnCollection.Add throws if a name already exists, so the table must
        /// not already hold these columns.
        /// </summary>
        private void CreateColumns(DataTable fiberCharacterization, SortedDictionary<double, WavelengthColumnManagement> waveLengthList)
        {
            foreach (var waveLength in waveLengthList.Keys)
            {
                string powercolumnName = powercolumn + waveLength.ToString("F0");
                string orlabColumnName = orlab + waveLength.ToString("F0");
                string orlbaColumnName = orlba + waveLength.ToString("F0");

                WavelengthColumnManagement waveLengthColumMngt = waveLengthList[waveLength];
                if (waveLengthColumMngt.IsAvg)
                {
                    fiberCharacterization.Columns.Add(powercolumnName, typeof(double));
                    fiberCharacterization.Columns.Add(powercolumnName + statusSuffix, typeof(int));
                }
                if (waveLengthColumMngt.IsOrla || waveLengthColumMngt.IsOrlb)
                {
                    fiberCharacterization.Columns.Add(orlabColumnName, typeof(string));
                    fiberCharacterization.Columns.Add(orlabColumnName + statusSuffix, typeof(int));
                    fiberCharacterization.Columns.Add(orlbaColumnName, typeof(string));
                    fiberCharacterization.Columns.Add(orlbaColumnName + statusSuffix, typeof(int));
                }
            }
        }

        /// <summary>
        /// Groups the OLTS measurements by match ID. It also merges the per-wavelength column flags
        /// across all of them, so that a wavelength needs a column when any measurement has that
        /// value. Measurements of other types are ignored entirely.
        /// </summary>
        private Dictionary<string, List<IMeasurement>> GetMatchMeasurements(List<IMeasurement> selectedMeasurements, ref SortedDictionary<double, WavelengthColumnManagement> waveLengthList)
        {
            Dictionary<string, List<IMeasurement>> matchList = new Dictionary<string, List<IMeasurement>>();

            DataTable matchedMeasurements = reportDataSet.Tables[FiberCharacterizationReportDataBase.MatchedMeasurements.ToString()];

            foreach (IMeasurement Meas in selectedMeasurements)
            {
                if (Meas is OltsMeasurment)
                {
                    string matchId = GetMatchId(matchedMeasurements, Meas);

                    if (matchList.ContainsKey(matchId))
                        matchList[matchId].Add(Meas);
                    else
                    {
                        List<IMeasurement> temp = new List<IMeasurement>();
                        temp.Add(Meas);
                        matchList.Add(matchId, temp);
                    }
                    IMeasure measure = Meas.MeasurementReaderObject as IMeasure;
                    if (measure != null)
                    {
                        foreach (IMeasureData dataMold in measure.MeasureData)
                        {
                            double waveLength = dataMold.Wavelength * System.Math.Pow(10, 9);
                            // The lookup assumes the statistics bank has an entry for every
                            // wavelength listed in the reader's MeasureData.
                            WaveLengthStatistics waveStat = (Meas as OltsMeasurment).OltsMeasurementStatistics.WaveLengthStatisticsBank[waveLength];

                            if (waveStat.WaveLengthHasStatistics)
                            {

                                // Flags only ever go from false to true. For example, if one
                                // measurement has ORL A at 1310 and another has ORL B at 1310,
                                // both flags end up true.
                                if (!waveLengthList.ContainsKey(waveLength))
                                {
                                    WavelengthColumnManagement temp = new WavelengthColumnManagement();

                                    temp.IsOrla = waveStat.IsOrla;
                                    temp.IsOrlb = waveStat.IsOrlb;
                                    // One column set covers the loss average, so IsAvg is set when
                                    // either loss direction is present.
                                    if (waveStat.IsLossAB || waveStat.IsLossBA)
                                        temp.IsAvg = true;

                                    waveLengthList.Add(waveLength, temp);
                                }
                                else
                                {
                                    WavelengthColumnManagement columnMngt = waveLengthList[waveLength];
                                    if ((!columnMngt.IsOrla) && waveStat.IsOrla)
                                        columnMngt.IsOrla = true;
                                    if ((!columnMngt.IsOrlb) && waveStat.IsOrlb)
                                        columnMngt.IsOrlb = true;
                                    if (!columnMngt.IsAvg)
                                    {
                                        if (waveStat.IsLossAB || waveStat.IsLossBA)
                                            columnMngt.IsAvg = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return matchList;
        }

        /// <summary>
        /// Finds the MatchedMeasurements row with this measurement's ID and escaped full file name,
        /// and returns the MatchID of the first such row. It returns string.Empty when no row
        /// matches.
        /// </summary>
        string GetMatchId(DataTable matchedMeasurements, IMeasurement meas)
        {
            string matchId = string.Empty;

            // MeasurementId must have a value; Value on an empty nullable throws
            // InvalidOperationException.
            int measurementId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            List<DataRow> RowList = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { "MeasurementID", measurementId }, { "FullFileName", Utilities.ReplaceEscapeChars(meas.TestFile.FileName) } }, matchedMeasurements);
            if (RowList.Count > 0)
            {
                matchId = RowList[0]["MatchID"].ToString();
            }

            return matchId;
        }
    }

    /// <summary>
    /// Per-wavelength flags built in GetMatchMeasurements. They decide which columns CreateColumns
    /// adds and which cells FillMeasurementDataInRow writes.
    /// </summary>
    class WavelengthColumnManagement
    {
        public bool IsOrla { get; set; }
        public bool IsOrlb { get; set; }
        public bool IsAvg { get; set; }
    }
}
