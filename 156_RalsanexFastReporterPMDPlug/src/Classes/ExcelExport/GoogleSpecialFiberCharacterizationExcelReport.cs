/*
 * Fills the special fiber characterization table of a report data set from PMD measurements,
 * giving one result per match ID. FillReportDataSet groups the selected PmdMeasurements by the
 * match ID found in the matched-measurements table. For each index of the match ID list that has a
 * group, it writes the group's first measurement into every report row already carrying that match
 * ID, or into one new row when none exists. FillDataRow writes the formatted PMD delay and
 * coefficient, their decimal counts and, when enabled, their verdicts. An Identifier, taken from
 * the match list or generated from a running counter, is then set on the written rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Resources;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.ComponentSupport;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.GenericSignalProcessing;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PMDPlug.Properties;

using Ralsanex.FastReporter.CdPmd;
namespace Ralsanex.FastReporter.PMDPlug.Classes.ExcelExport
{
    internal class GoogleSpecialFiberCharacterizationExcelReport: IExcelReportExport
    {

        private readonly List<IMeasurement> selectedMeasurements = new List<IMeasurement>();
        private readonly DataSet reportDataSet;
        private readonly ResourceManager resourceManager;
        /// <summary>
        /// Counts processed match groups during one fill pass. It is reset at the start of each
        /// pass, so generated identifiers restart at 1 on every call.
        /// </summary>
        private int emptyFiberCount = 0;

        public GoogleSpecialFiberCharacterizationExcelReport(List<IMeasurement> measurementList, DataSet excelreportDataSet)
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
            emptyFiberCount = 0;

            IApplicationSetting applicationSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();

            DataTable report = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.GoogleSpecialFiberCharacterizationReport.ToString()];
            DataTable matchIDList = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.MatchIdListAll.ToString()];
            DataTable matchedMeasurements = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.MatchedMeasurement.ToString()];
            // Groups the same way as the other characterization report: unmatched measurements
            // fall under the empty key and are never written.
            Dictionary<string, List<IMeasurement>> best = new Dictionary<string, List<IMeasurement>>();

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

            for (int i = 0; i < matchIDList.Rows.Count; i++)
            {
                if (best.ContainsKey(i.ToString()))
                {
                    // ReSharper disable once AssignNullToNotNullAttribute
                    List<DataRow> rows = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object> { { FiberCharacterizationReport.MatchId.ToString(), i } }, report);

                    List<IMeasurement> measurementList = best[i.ToString()];

                    if (measurementList.Count > 0)
                    {
                        // Only the first measurement of each group is written. Later measurements
                        // in the same group are not used.
                        int measNumber = 0;
                        PmdMeasure pmdMeasure = measurementList[measNumber].MeasurementReaderObject as PmdMeasure;

                        DataRow row1 = null;
                        if (rows.Count > 0)
                        {
                            // All existing rows for the match are refreshed from the same
                            // measurement, and each receives the Identifier below.
                            for (int work = 0; work < rows.Count; work++)
                            {
                                row1 = rows[work];
                                FillDataRow(measurementList, measNumber, row1, false, i, pmdMeasure);
                            }
                        }
                        else
                        {
                            // With no existing row, a new one also gets the match ID and fiber ID,
                            // and it is added only after it is filled.
                            row1 = report.NewRow();

                            FillDataRow(measurementList, measNumber, row1, true, i, pmdMeasure);

                            report.Rows.Add(row1);
                        }

                        // The counter rises for every written group, not only for groups lacking a
                        // fiber ID. So if groups 0, 1 and 2 are written and only group 2 has an
                        // empty FiberID, it becomes "No Identifier PMD3".
                        emptyFiberCount++;
                        string fiberID = matchIDList.Rows[i]["FiberID"].ToString();
                        if (string.IsNullOrEmpty(fiberID))
                        {
                            fiberID = "No Identifier PMD" + emptyFiberCount;
                        }
                        // For a new row, this line is what sets the Identifier, since rows is
                        // empty. For existing rows, row1 is the last of them and the loop below
                        // sets them all.
                        row1[GoogleSpecialFiberCharacterizationReport.Identifier.ToString()] = fiberID;
                        foreach (DataRow row in rows)
                        {
                            row[GoogleSpecialFiberCharacterizationReport.Identifier.ToString()] = fiberID;
                        }
                    }
                }
            }
        }

        private void FillDataRow(List<IMeasurement> measurementList, int measNumber, DataRow row1, bool fillmatchAndFiberId, int matchId, PmdMeasure pmdMeasure)
        {
            IApplicationSetting applicationSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();

            // CableId is filled only when blank, so a value already present in an existing row is
            // kept.
            if (row1[GoogleSpecialFiberCharacterizationReport.CableId.ToString()].ToString().Trim() == String.Empty)
            {
                row1[GoogleSpecialFiberCharacterizationReport.CableId.ToString()] = measurementList[measNumber].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers0"].Value.ToString();
            }

            // Match ID and fiber ID (identifier field 1) are written only on new rows, because
            // existing rows were found by their match ID already.
            if (fillmatchAndFiberId)
            {
                row1[GoogleSpecialFiberCharacterizationReport.MatchId.ToString()] = matchId;
                row1[GoogleSpecialFiberCharacterizationReport.FiberId.ToString()] = measurementList[measNumber].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value.ToString();
            }

            // Its decimal counts drive both the text formatting and the verdict rounding.
            PmdSignificantNumber pmdSignificantNumber = PmdSignificantNumber.GetSignificantNumber(pmdMeasure);

            // Scaled by 10^12, so 2.5e-12 becomes 2.5. The cell stores the FormatNumber result,
            // and the next column stores the decimal count used.
            double pmdInPs = pmdMeasure.Pmd.Value * Math.Pow(10, 12);
            row1[GoogleSpecialFiberCharacterizationReport.PmdDelayAB.ToString()] = Utilities.FormatNumber(pmdInPs, pmdSignificantNumber.Pmd);
            row1[GoogleSpecialFiberCharacterizationReport.PmdDelayABSignificant.ToString()] = pmdSignificantNumber.Pmd;

            // Verdict cells are written only when the project setting applies; otherwise they keep
            // their prior content.
            if ((bool)PmdProjectSettings.Pmd.IsApply.Value)
            {
                row1[GoogleSpecialFiberCharacterizationReport.PmdDelayABVerdict.ToString()] = GetVerdict(pmdInPs, (double)PmdProjectSettings.Pmd.FailValue.Value, pmdSignificantNumber.Pmd);
            }

            // Scaled by 10^12 and by sqrt(1000), about 31.62, so 1e-13 becomes about 3.162 before
            // formatting.
            double coefficientPs = pmdMeasure.Coefficient.Value * Math.Pow(10, 12) * Math.Sqrt(1000);
            row1[GoogleSpecialFiberCharacterizationReport.PmdCoefficientAB.ToString()] = Utilities.FormatNumber(coefficientPs, pmdSignificantNumber.Coefficient);
            row1[GoogleSpecialFiberCharacterizationReport.PmdCoefficientABSignificant.ToString()] = pmdSignificantNumber.Coefficient;

            if ((bool)PmdProjectSettings.PmdCoeff.IsApply.Value)
            {
                row1[GoogleSpecialFiberCharacterizationReport.PmdCoefficientABVerdict.ToString()] = GetVerdict(coefficientPs, (double)PmdProjectSettings.PmdCoeff.FailValue.Value, pmdSignificantNumber.Coefficient);
            }
        }

        /// <summary>
        /// Both values are rounded to the given decimals with midpoints away from zero, and only a
        /// strictly larger rounded value fails. With 2 decimals, 0.125 against 0.12 gives Fail,
        /// while 0.1249 gives Pass. The enum is returned as an int.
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
        /// Returns the MatchID text of the first matched-measurements row with this measurement ID
        /// and escape-replaced file name, or an empty string when none is found.
        /// </summary>
        private static string GetMatchId(DataTable matchedMeasurements, IMeasurement meas)
        {
            string matchId = String.Empty;
            int measId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            List<DataRow> measIdSet = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object> { { "MeasurementID", measId }, { "FullFileName", Utilities.ReplaceEscapeChars(meas.TestFile.FileName) } }, matchedMeasurements);
            if (measIdSet.Count > 0)
            {
                matchId = measIdSet[0]["MatchID"].ToString();
            }

            return matchId;
        }
    }
}
