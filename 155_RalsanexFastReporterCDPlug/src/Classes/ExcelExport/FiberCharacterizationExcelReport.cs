/*
 * Fills the fiber characterization table of an Excel report data set from CD measurements.
 * FillDataSet groups the selected CD measurements by the match id found in the
 * matched-measurements table. It then tries match ids 0, 1, 2 and so on, up to the row count of
 * the match id list. For each group it reuses the existing report rows in order and adds new rows
 * for any extra measurements. Identifier cells are filled only where blank, while dispersion,
 * coefficient and lambda-zero values are always written. Slope verdicts come from GetVerdict, when
 * the project settings enable them.
 */
using System.Collections.Generic;
using System.Data;
using System.Resources;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.GenericSignalProcessing;
using ResourceLib = Ralsanex.FastReporter.Common.Resources;

namespace Ralsanex.FastReporter.CDPlug.Classes.ExcelExport
{
    internal class FiberCharacterizationExcelReport : IExcelReportExport
    {
        private readonly List<IMeasurement> selectedMeasurements = new List<IMeasurement>();
        private readonly DataSet reportDataSet;
        private readonly ResourceManager resourceManager;

        public FiberCharacterizationExcelReport(List<IMeasurement> measurementList, DataSet excelreportDataSet)
        {
            reportDataSet = excelreportDataSet;
            // The constructor replaces the field's initial empty list with the caller's list, so
            // the report reads the list that was passed in.
            selectedMeasurements = measurementList;
            // Supplies the localized section and group keys ("Identification", "Identifiers") used
            // to look up the identifier fields in each measurement's MeasurementData.
            resourceManager = CdPmdFileProcessing.ResourceManager;
        }

        public void FillReportDataSet()
        {
            FillDataSet();
        }

        //In this method we are filling dataTable 'FiberCharacterizationReport' with appropriate values
        // CD measurements are grouped by their match Id
        // Lambda0 slope verdicts are also calculated
        private void FillDataSet()
        {
            var applicationData = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();
            // Get all tables
            var fiberCharacterizationReportTable = reportDataSet.Tables[FiberCharacterizationReportDataBase.FiberCharacterizationReport.ToString()];
            var matchIdList = reportDataSet.Tables[FiberCharacterizationReportDataBase.MatchIdList.ToString()];
            var matchedMeasurements = reportDataSet.Tables[FiberCharacterizationReportDataBase.MatchedMeasurements.ToString()];

            //---------------------------------------------
            // Dictionary of matchId and List of CD measurements
            //---------------------------------------------
            var matchIDList = new Dictionary<string, List<IMeasurement>>();
            // Only the main table is checked here. The match id list and matched measurements
            // tables must also exist, because they are used below without a null check.
            if (fiberCharacterizationReportTable == null)
            {
                return;
            }

            foreach (IMeasurement selectedMeasurement in selectedMeasurements)
            {
                // Measurements of any other type are left out of the report.
                if (selectedMeasurement is CDMeasurements)
                {
                    // A measurement with no matching row gets the empty string as its key. Those
                    // measurements are grouped together, but the loop below only looks up the keys
                    // "0", "1", and so on, so that group is never written.
                    string matchId = GetMatchId(matchedMeasurements, selectedMeasurement);
                    if (matchIDList.ContainsKey(matchId))
                    {
                        matchIDList[matchId].Add(selectedMeasurement);
                    }
                    else
                    {
                        var measurementList = new List<IMeasurement>();
                        measurementList.Add(selectedMeasurement);
                        matchIDList.Add(matchId, measurementList);
                    }
                }
            }
            //---------------------------------------------

            // Looking for unique Matched Id
            for (var i = 0; i < matchIdList.Rows.Count; i++)
            {
                // Match ids are expected to be consecutive integers from 0. For example, with 3
                // rows in the match id list, only the keys "0", "1" and "2" are tried, and a group
                // keyed "7" is skipped.
                if (matchIDList.ContainsKey(i.ToString()))
                {
                    // Existing rows for this match id are collected so they can be paired with the
                    // group's measurements by position.
                    List<DataRow> rowList = Utilities.GetQueriedRowsFromDataTable(
                        new Dictionary<string, object> { { FiberCharacterizationReport.MatchId.ToString(), i } },
                        fiberCharacterizationReportTable);
                    List<IMeasurement> measurementList = matchIDList[i.ToString()];
                    for (var measurementLoop = 0; measurementLoop < measurementList.Count; measurementLoop++)
                    {
                        // The as cast yields null when the reader object is not a CDMeasure. The
                        // significant-number and lambda-zero code below expects a CDMeasure.
                        CDMeasure cdMeasure = measurementList[measurementLoop].MeasurementReaderObject as CDMeasure;
                        DataRow reportRow;
                        // The nth measurement of a group updates the nth existing row. For
                        // example, with 3 measurements and 2 existing rows, rows 0 and 1 are
                        // updated and one new row is added.
                        if (measurementLoop < rowList.Count)
                        {
                            reportRow = rowList[measurementLoop];
                            // On a reused row, non-blank identifier cells are kept and only blank
                            // cells (after trimming) are filled. FiberId, MatchId and DistanceUnit
                            // are not touched on reuse.
                            if (reportRow[FiberCharacterizationReport.CableId.ToString()].ToString().Trim() == string.Empty)
                            {
                                reportRow[FiberCharacterizationReport.CableId.ToString()] =
                                    measurementList[measurementLoop].MeasurementData[
                                                   resourceManager.GetString("Identification")].GroupsList[
                                                   resourceManager.GetString("Identifiers")].Fields["Identifiers0"
                                                   ].Value.ToString();
                            }
                            if (reportRow[FiberCharacterizationReport.LocationA.ToString()].ToString().Trim() == string.Empty)
                            {
                                reportRow[FiberCharacterizationReport.LocationA.ToString()] =
                                    measurementList[measurementLoop].MeasurementData[
                                                   resourceManager.GetString("Identification")].GroupsList[
                                                   resourceManager.GetString("Identifiers")].Fields["Identifiers2"
                                                   ].Value.ToString();
                            }
                            if (reportRow[FiberCharacterizationReport.LocationB.ToString()].ToString().Trim() == string.Empty)
                            {
                                reportRow[FiberCharacterizationReport.LocationB.ToString()] =
                                    measurementList[measurementLoop].MeasurementData[
                                                   resourceManager.GetString("Identification")].GroupsList[
                                                   resourceManager.GetString("Identifiers")].Fields["Identifiers3"
                                                   ].Value.ToString();
                            }
                            // Fiber type is taken from the third group (index 2) of the Summary
                            // section, using its display text rather than its raw value.
                            if (reportRow[FiberCharacterizationReport.FiberType.ToString()].ToString().Trim() == string.Empty)
                            {
                                reportRow[FiberCharacterizationReport.FiberType.ToString()] =
                                    measurementList[measurementLoop].MeasurementData[Resource.Summary].GroupsList[
                                        2].Fields["Fiber type"].DisplayValue;
                            }
                        }
                        else
                        {
                            // A new row gets every identifier: MatchId is set to i, FiberId from
                            // Identifiers1, CableId from Identifiers0, and LocationA and LocationB
                            // from Identifiers2 and Identifiers3.
                            reportRow = fiberCharacterizationReportTable.NewRow();

                            reportRow[FiberCharacterizationReport.MatchId.ToString()] = i;
                            reportRow[FiberCharacterizationReport.FiberId.ToString()] =
                                measurementList[measurementLoop].MeasurementData[
                                               resourceManager.GetString("Identification")].GroupsList[
                                               resourceManager.GetString("Identifiers")].Fields["Identifiers1"
                                               ].Value.ToString();
                            reportRow[FiberCharacterizationReport.CableId.ToString()] =
                                measurementList[measurementLoop].MeasurementData[
                                               resourceManager.GetString("Identification")].GroupsList[
                                               resourceManager.GetString("Identifiers")].Fields["Identifiers0"
                                               ].Value.ToString();
                            reportRow[FiberCharacterizationReport.LocationA.ToString()] =
                                measurementList[measurementLoop].MeasurementData[
                                               resourceManager.GetString("Identification")].GroupsList[
                                               resourceManager.GetString("Identifiers")].Fields["Identifiers2"
                                               ].Value.ToString();
                            reportRow[FiberCharacterizationReport.LocationB.ToString()] =
                                measurementList[measurementLoop].MeasurementData[
                                               resourceManager.GetString("Identification")].GroupsList[
                                               resourceManager.GetString("Identifiers")].Fields["Identifiers3"
                                               ].Value.ToString();
                            // The application settings object is cast to IReportSettings, so it
                            // must implement that interface as well as IApplicationSetting.
                            reportRow[FiberCharacterizationReport.DistanceUnit.ToString()] =
                                CdPmdFileProcessing.GetFiberLengthUnit(((IReportSettings)applicationData).DistanceUnit);

                            reportRow[FiberCharacterizationReport.FiberType.ToString()] =
                                measurementList[measurementLoop].MeasurementData[Resource.Summary].GroupsList[
                                    2].Fields["Fiber type"].DisplayValue;
                            // The row is added before its numeric columns are set. The writes
                            // below still reach the table, because reportRow is the same DataRow
                            // object.
                            fiberCharacterizationReportTable.Rows.Add(reportRow);
                        }
                        // The digit counts depend on each measurement and are used below to round
                        // values before comparing them with the slope thresholds.
                        CDSignificantNumber significantNumber = CDSignificantNumber.GetSignificantNumber(cdMeasure);

                        // Dispersion and coefficient values are written on every row, new or
                        // reused, and overwrite what was there. Verdicts are stored as their
                        // integer enum values.
                        reportRow[FiberCharacterizationReport.DispersionAt1550.ToString()] = measurementList[
                            measurementLoop].MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                                "Dispersion @ 1550 nm"].Value;
                        reportRow[FiberCharacterizationReport.DispersionAt1550Status.ToString()] = (int)measurementList[
                            measurementLoop].MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                                "Dispersion @ 1550 nm"].Verdict;

                        reportRow[FiberCharacterizationReport.DispersionCoefficientAt1550.ToString()] = measurementList[
                            measurementLoop].MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                                "Coefficient @1550 nm"].Value;
                        reportRow[FiberCharacterizationReport.DispersionCoefficientAt1550Status.ToString()] = (int)measurementList[
                            measurementLoop].MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields[
                                "Coefficient @1550 nm"].Verdict;

                        // Only the first lambda-zero entry is reported. When the list is empty,
                        // the lambda-zero columns keep their previous contents, or stay unset on a
                        // new row.
                        List<CDSignalProcessing.Lambda0> lamda0List = CDSignalProcessing.GetListOfLambdaZero(cdMeasure);

                        if (lamda0List.Count > 0)
                        {
                            int lam0mdaIndex = 0;
                            // The value is scaled by 10^9, so a stored 1.31e-6 is written as 1310.
                            reportRow[FiberCharacterizationReport.Lambda0.ToString()] = lamda0List[lam0mdaIndex].LamdbaZero * System.Math.Pow(10, 9);

                            // The slope is scaled by 10^-6, so a stored 90000 becomes 0.09.
                            double dispersionLambda0 = lamda0List[lam0mdaIndex].DispersionSlopeAtLambdaZero * System.Math.Pow(10, -6);
                            reportRow[FiberCharacterizationReport.Lambda0Slope.ToString()] = dispersionLambda0;

                            // The verdict column is written only when the slope threshold is
                            // enabled in the project settings. Otherwise it keeps its previous
                            // value.
                            if ((bool)CDProjectSettings.Slope.IsApply.Value)
                            {
                                reportRow[FiberCharacterizationReport.Lambda0SlopeStatus.ToString()] = GetVerdict(dispersionLambda0, (double)CDProjectSettings.Slope.FailValue.Value, significantNumber.DispersionSlope);
                            }

                            // The coefficient is the slope divided by the fiber length, then
                            // scaled by 10^3 and 10^-6. For example, a slope of 90000 with a
                            // length of 1000 gives 90000 / 1000 = 90, then 90 × 1000 = 90000, then
                            // 90000 × 10^-6 = 0.09.
                            double coefficientLambda0 = (lamda0List[lam0mdaIndex].DispersionSlopeAtLambdaZero / cdMeasure.FiberLength.Value) * System.Math.Pow(10, 3) * System.Math.Pow(10, -6);
                            reportRow[FiberCharacterizationReport.Lambda0SlopeCoefficient.ToString()] = coefficientLambda0;

                            if ((bool)CDProjectSettings.SlopeCoefficient.IsApply.Value)
                            {
                                reportRow[FiberCharacterizationReport.Lambda0SlopeCoefficientStatus.ToString()] = GetVerdict(coefficientLambda0, (double)CDProjectSettings.SlopeCoefficient.FailValue.Value, significantNumber.Coefficient);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both the value and the threshold are rounded to the same number of digits, with
        /// midpoints rounded away from zero, before they are compared. For example, with 3 digits,
        /// 0.0865 becomes 0.087. A value equal to or smaller than the threshold gives WithinLimits.
        /// Strictly greater gives ExceedsLimit. The HasFailed start value is always replaced.
        /// </summary>
        private int GetVerdict(double lambda0Slope, double thresholdValue, short significantDigit)
        {
            Verdict verdict = Verdict.Fail;
            // Rounding can turn a value that is above the threshold into a pass. With 2 digits, a
            // slope of 0.0861 and a threshold of 0.0858 both become 0.09, so the result is Pass.
            // Math.Round throws ArgumentOutOfRangeException when the digit count is outside 0 to
            // 15.
            lambda0Slope = System.Math.Round(lambda0Slope, significantDigit, System.MidpointRounding.AwayFromZero);
            thresholdValue = System.Math.Round(thresholdValue, significantDigit, System.MidpointRounding.AwayFromZero);
            if (lambda0Slope <= thresholdValue)
            {
                verdict = Verdict.Pass;
            }
            else
            {
                verdict = Verdict.Fail;
            }
            return (int)verdict;
        }

        /// <summary>
        /// Finds the matched-measurements row with this measurement's id and its file name, after
        /// the name is passed through ReplaceEscapeChars. The first matching row wins, and an empty
        /// string is returned when none matches. MeasurementId.Value must box an int, or the cast
        /// throws.
        /// </summary>
        private static string GetMatchId(DataTable matchedMeasurements, IMeasurement meas)
        {
            var matchID = string.Empty;
            var measId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            List<DataRow> rows = Utilities.GetQueriedRowsFromDataTable(
                new Dictionary<string, object> { { "MeasurementID", measId }, { "FullFileName", Utilities.ReplaceEscapeChars(meas.TestFile.FileName) } },
                matchedMeasurements);
            
            if (rows.Count > 0)
            {
                // The match id is returned as text so that it compares equal to the i.ToString()
                // keys used in FillDataSet.
                matchID = rows[0]["MatchID"].ToString();
            }
            return matchID;
        }
    }
}
