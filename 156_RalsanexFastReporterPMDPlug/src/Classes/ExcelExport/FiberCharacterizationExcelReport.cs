/*
 * Fills the fiber characterization tables of a report data set from PMD measurements.
 * FillReportDataSet groups the selected PmdMeasurements by the match ID found for each one in the
 * matched-measurements table. It then walks the match ID list by index and, for each group, reuses
 * in order the report rows already carrying that match ID, adding new rows when the group has more
 * measurements than rows. Each row receives scaled PMD delay and coefficient values, pass/fail
 * verdicts when the project settings enable them, and second-order values unless the fiber was
 * spliced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Resources;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.ComponentSupport;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PMDPlug.Properties;
using Ralsanex.Kernos.Optical;

using Ralsanex.FastReporter.CdPmd;
namespace Ralsanex.FastReporter.PMDPlug.Classes.ExcelExport
{
    internal class FiberCharacterizationExcelReport: IExcelReportExport
    {
        readonly List<IMeasurement> selectedMeasurements = new List<IMeasurement>();
        readonly DataSet reportDataSet;
        /// <summary>
        /// Supplies the localized group names "Identification" and "Identifiers" used to reach the
        /// identifier fields in each measurement's data.
        /// </summary>
        readonly ResourceManager resourceManager;

        /// <summary>
        /// Keeps references to the caller's list and data set. Nothing is filled until
        /// FillReportDataSet runs, and the tables it writes are changed in place.
        /// </summary>
        public FiberCharacterizationExcelReport(List<IMeasurement> measurementList, DataSet excelreportDataSet)
        {
            reportDataSet = excelreportDataSet;
            selectedMeasurements = measurementList;
            resourceManager = CdPmdFileProcessing.ResourceManager;
        }

        public void FillReportDataSet()
        {
            FillDataSet();
        }

        private void FillDataSet()
        {
            // Only its distance unit is used here, for the DistanceUnit column of newly added
            // rows.
            IApplicationSetting applicationSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();

            DataTable pmdReport = reportDataSet.Tables[FiberCharacterizationReportDataBase.FiberCharacterizationReport.ToString()];
            DataTable matchIDList = reportDataSet.Tables[FiberCharacterizationReportDataBase.MatchIdList.ToString()];
            DataTable matchedMeasurements = reportDataSet.Tables[FiberCharacterizationReportDataBase.MatchedMeasurements.ToString()];
            // Maps match ID text to the measurements sharing it, in selection order. Measurements
            // with no matched row land under the empty-string key, which the index loop below
            // never reads, so they produce no rows.
            Dictionary<string, List<IMeasurement>> best = new Dictionary<string, List<IMeasurement>>();

            // Without the main report table there is nothing to write, so the data set is left
            // unchanged.
            if (pmdReport == null)
            {
                return;
            }

            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (!(measurement is PmdMeasurements))
                {
                    continue;
                }

                if (best.ContainsKey(GetMatchId(matchedMeasurements, measurement)))
                {
                    best[GetMatchId(matchedMeasurements, measurement)].Add(measurement);
                }
                else
                {
                    List<IMeasurement> measList = new List<IMeasurement>();
                    measList.Add(measurement);
                    best.Add(GetMatchId(matchedMeasurements, measurement), measList);
                }
            }

            // Match IDs are compared as text with the row index, so a group is written only when
            // its MatchID equals an index from 0 to Rows.Count-1 of the match ID list. For
            // example, with 3 list rows, the groups "0", "1" and "2" are processed.
            for (int i = 0; i < matchIDList.Rows.Count; i++)
            {
                if (best.ContainsKey(i.ToString()))
                {
                    // ReSharper disable once AssignNullToNotNullAttribute
                    List<DataRow> rows = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>{{FiberCharacterizationReport.MatchId.ToString(), i}}, pmdReport);

                    List<IMeasurement> measurementList = best[i.ToString()];

                    for (int measNumber = 0; measNumber < measurementList.Count; measNumber++)
                    {
                        PmdMeasure pmdMeasure = measurementList[measNumber].MeasurementReaderObject as PmdMeasure;

                        DataRow row1;
                        // The nth measurement of a group reuses the nth existing row for that
                        // match ID, and only blank CableId, LocationA, LocationB and FiberType
                        // cells are filled, so values already in the row win. For example, with 3
                        // measurements and 2 rows, the first two update rows and the third adds a
                        // row.
                        if (measNumber < rows.Count)
                        {
                            row1 = rows[measNumber];

                            if (row1[FiberCharacterizationReport.CableId.ToString()].ToString().Trim() == String.Empty)
                            {
                                // Identifier fields 0, 2 and 3 feed CableId, LocationA and
                                // LocationB. Field 1 feeds FiberId, which is set only on new rows.
                                row1[FiberCharacterizationReport.CableId.ToString()] = measurementList[measNumber].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers0"].Value.ToString();
                            }
                            if (row1[FiberCharacterizationReport.LocationA.ToString()].ToString().Trim() == String.Empty)
                            {
                                row1[FiberCharacterizationReport.LocationA.ToString()] = measurementList[measNumber].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers2"].Value.ToString();
                            }
                            if (row1[FiberCharacterizationReport.LocationB.ToString()].ToString().Trim() == String.Empty)
                            {
                                row1[FiberCharacterizationReport.LocationB.ToString()] = measurementList[measNumber].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers3"].Value.ToString();
                            }
                            if (row1[FiberCharacterizationReport.FiberType.ToString()].ToString().Trim() == String.Empty)
                            {
                                row1[FiberCharacterizationReport.FiberType.ToString()] = measurementList[measNumber].MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.TestParameter].Fields["Fiber type"].Value.ToString();
                            }
                        }
                        else
                        {
                            // A new row gets every identifying column, the match ID and the
                            // distance unit. It is added to the table before the measurement
                            // values below are written into it.
                            row1 = pmdReport.NewRow();

                            row1[FiberCharacterizationReport.MatchId.ToString()] = i;
                            row1[FiberCharacterizationReport.FiberId.ToString()] = measurementList[measNumber].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value.ToString();
                            row1[FiberCharacterizationReport.CableId.ToString()] = measurementList[measNumber].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers0"].Value.ToString();
                            row1[FiberCharacterizationReport.LocationA.ToString()] = measurementList[measNumber].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers2"].Value.ToString();
                            row1[FiberCharacterizationReport.LocationB.ToString()] = measurementList[measNumber].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers3"].Value.ToString();
                            row1[FiberCharacterizationReport.DistanceUnit.ToString()] = CdPmdFileProcessing.GetFiberLengthUnit(applicationSetting.DistanceUnit);
                            row1[FiberCharacterizationReport.FiberType.ToString()] = measurementList[measNumber].MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.TestParameter].Fields["Fiber type"].Value.ToString();

                            pmdReport.Rows.Add(row1);
                        }

                        // Supplies the decimal counts used to round the delay and coefficient in
                        // the verdicts.
                        Kernos.Optical.GenericSignalProcessing.PmdSignificantNumber pmdSignificantNumber = Kernos.Optical.GenericSignalProcessing.PmdSignificantNumber.GetSignificantNumber(pmdMeasure);

                        // Scaled by 10^12, so 2.5e-12 becomes 2.5. The verdict compares the
                        // project fail value against this scaled number.
                        double pmdInPs = pmdMeasure.Pmd.Value * Math.Pow(10, 12);
                        row1[FiberCharacterizationReport.PmdDelay.ToString()] = pmdInPs;
                        // When the setting is off, the status cell is not written, so a reused row
                        // keeps whatever status it already held.
                        if ((bool)PmdProjectSettings.Pmd.IsApply.Value)
                        {
                            row1[FiberCharacterizationReport.PmdDelayStatus.ToString()] = GetVerdict(pmdInPs, (double)PmdProjectSettings.Pmd.FailValue.Value, pmdSignificantNumber.Pmd);
                        }

                        // Scaled by 10^12 and by sqrt(1000), about 31.62, so 1e-13 becomes about
                        // 3.162.
                        double coefficientPs = pmdMeasure.Coefficient.Value * Math.Pow(10, 12) * Math.Sqrt(1000);
                        row1[FiberCharacterizationReport.PmdCoefficient.ToString()] = coefficientPs;
                        if ((bool)PmdProjectSettings.PmdCoeff.IsApply.Value)
                        {
                            row1[FiberCharacterizationReport.PmdCoefficientStatus.ToString()] = GetVerdict(coefficientPs, (double)PmdProjectSettings.PmdCoeff.FailValue.Value, pmdSignificantNumber.Coefficient);
                        }
                        // Spliced fibers get NaN in both second-order columns instead of measured
                        // values.
                        if (pmdMeasure.FiberCouplingType == Kernos.Optical.FiberCouplingType.SPLICE)
                        {
                            row1[FiberCharacterizationReport.Pmd2NdOrderDelay.ToString()] = double.NaN;
                            row1[FiberCharacterizationReport.Pmd2NdOrderCoefficient.ToString()] = double.NaN;
                        }
                        else
                        {
                            // The second-order delay is scaled by 10^3 and its coefficient by
                            // 10^6.
                            row1[FiberCharacterizationReport.Pmd2NdOrderDelay.ToString()] = pmdMeasure.PmdSecondOrder.Value * Math.Pow(10, 3);
                            row1[FiberCharacterizationReport.Pmd2NdOrderCoefficient.ToString()] = pmdMeasure.SecondOrderCoefficient.Value * Math.Pow(10, 6);
                        }
                    }   
                }
            }

        }

        /// <summary>
        /// Rounds the value and the threshold to the same number of decimals, with midpoints away
        /// from zero, so only a strictly larger rounded value fails. With 2 decimals, 0.125 against
        /// 0.12 gives 0.13 &gt; 0.12, which is Fail, while 0.1249 rounds to 0.12, equal, which is
        /// Pass. NotTested is never returned, and the enum is returned as its int. Math.Round
        /// throws if the decimal count is outside 0 to 15.
        /// </summary>
        private int GetVerdict(double value, double thresholdValue, short significantDigit)
        {
            Verdict verdict = Verdict.NotTested;
            value = Math.Round(value, significantDigit, MidpointRounding.AwayFromZero);
            thresholdValue = Math.Round(thresholdValue, significantDigit, MidpointRounding.AwayFromZero);
            if (value > thresholdValue)
            {
                verdict = Verdict.Fail;
            }
            else
            {
                verdict = Verdict.Pass;
            }
            return (int)verdict;
        }

        /// <summary>
        /// Looks up the matched-measurements row by measurement ID and escape-replaced full file
        /// name. It returns the MatchID text of the first hit, or an empty string when none
        /// matches.
        /// </summary>
        private string GetMatchId(DataTable matchedMeasurements, IMeasurement meas)
        {
            string mathcId = String.Empty;
            int measId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            List<DataRow> measIdSet = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object> {{"MeasurementID", measId}, {"FullFileName", Utilities.ReplaceEscapeChars(meas.TestFile.FileName)}}, matchedMeasurements);
            if (measIdSet.Count > 0)
            {
                mathcId = measIdSet[0]["MatchID"].ToString();
            }

            return mathcId;
        }

    }
}
