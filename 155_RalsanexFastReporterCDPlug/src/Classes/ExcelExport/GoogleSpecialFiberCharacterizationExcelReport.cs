/*
 * Fills the special fiber characterization table from CD measurements, grouped by match id as in
 * the other characterization report. For each match id from 0 up to the row count of the match id
 * list, only the group's first measurement is used. Its formatted dispersion and coefficient,
 * their verdicts and their digit counts are written into every existing row for that match id, or
 * into one new row when none exist. Each handled match id then gets an Identifier: the FiberID
 * from the match id list row at the same position, or a generated name numbered by a counter that
 * restarts on each fill.
 */
using System.Collections.Generic;
using System.Data;
using System.Resources;
using Ralsanex.FastReporter.CdPlug.Properties;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.GenericSignalProcessing;
using ResourceLib = Ralsanex.FastReporter.Common.Resources;

namespace Ralsanex.FastReporter.CDPlug.Classes.ExcelExport
{
    internal class GoogleSpecialFiberCharacterizationExcelReport: IExcelReportExport
    {
        private readonly List<IMeasurement> selectedMeasurements = new List<IMeasurement>();       
        private readonly DataSet reportDataSet;       
        private readonly ResourceManager resourceManager;

        public GoogleSpecialFiberCharacterizationExcelReport(List<IMeasurement> measurementList, DataSet excelreportDataSet)
        {
            reportDataSet = excelreportDataSet;
            // The constructor replaces the initial empty list with the caller's list.
            selectedMeasurements = measurementList;
            resourceManager = CdPmdFileProcessing.ResourceManager;
        }
        /// <summary>
        /// Counts every handled match id, not only those without a fiber id. If match id 0 has a
        /// FiberID and match id 1 has none, id 1 is named "No Identifier CD2".
        /// </summary>
        int emptyFiberCount = 0;
        public void FillReportDataSet()
        {
            FillDataSet();
        }

        //In this method we are filling dataTable 'GoogleSpecialFiberCharacterizationReport' with appropriate values
        // matching Ids are set by tracking the first CD measurement in a match Id
        private void FillDataSet()
        {           
            string fiberID = string.Empty;
            // Reset here so that repeated fills start numbering generated names from 1 again.
            emptyFiberCount = 0;
            var applicationData = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();
            // Get all tables
            var googleFiberCharacterizationReportTable = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.GoogleSpecialFiberCharacterizationReport.ToString()];
            // This table's row count limits which match ids are tried. Its row at position i also
            // supplies the FiberID for match id i, so row order must follow match id.
            var matchIdList = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.MatchIdListAll.ToString()];
            var matchedMeasurements = reportDataSet.Tables[GoogleSpecialFiberCharacterizationReportDatabase.MatchedMeasurement.ToString()];

            //---------------------------------------------
            // Dictionary of matchId and List of CD measurements
            //---------------------------------------------
            var matchIDList = new Dictionary<string, List<IMeasurement>>();
            // Only the main table is checked here. The match id list and matched measurements
            // tables are used below without a null check.
            if (googleFiberCharacterizationReportTable == null)
            {
                return;
            }

            foreach (IMeasurement selectedMeasurement in selectedMeasurements)
            {
                if (selectedMeasurement is CDMeasurements)
                {
                    // Measurements without a matching row share the empty-string key, which the
                    // numeric lookup below never reaches.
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
                if (matchIDList.ContainsKey(i.ToString()))
                {
                    // The column name comes from the FiberCharacterizationReport enum's MatchId,
                    // so this table's match id column must have that same name.
                    List<DataRow> rowList = Utilities.GetQueriedRowsFromDataTable(
                        new Dictionary<string, object> { { FiberCharacterizationReport.MatchId.ToString(), i } },
                        googleFiberCharacterizationReportTable);
                    List<IMeasurement> measurementList = matchIDList[i.ToString()];
                    if (measurementList.Count > 0)
                    {
                        // Only the first measurement of the group is used. With 3 measurements and
                        // 2 existing rows, both rows get the first measurement's values.
                        var measurementLoop = 0;
                        var cdMeasure = measurementList[measurementLoop].MeasurementReaderObject as CDMeasure;

                        DataRow reportRow = null;
                        if (rowList.Count > 0)
                        {
                            for (var rowLoop = 0; rowLoop < rowList.Count; rowLoop++)
                            {
                                reportRow = rowList[rowLoop];
                                // Passing false keeps the FiberId and MatchId already stored in
                                // reused rows.
                                FillDataRow(measurementList, measurementLoop, reportRow, i, false, cdMeasure);

                            }
                        }
                        else
                        {
                             reportRow = googleFiberCharacterizationReportTable.NewRow();                            
                            // A new row gets its FiberId and MatchId from the measurement and the
                            // current index i before it is added to the table.
                            FillDataRow(measurementList, measurementLoop, reportRow, i, true, cdMeasure);
                            googleFiberCharacterizationReportTable.Rows.Add(reportRow);
                        }

                        emptyFiberCount++;
                        // Read by position i in the match id list, not by a MatchID lookup.
                        fiberID = matchIdList.Rows[i]["FiberID"].ToString();
                        if (string.IsNullOrEmpty(fiberID))                       
                        {
                            fiberID = "No Identifier CD" + emptyFiberCount.ToString();
                        }
                        // Every row for this match id, new or reused, gets the identifier.
                        reportRow[GoogleSpecialFiberCharacterizationReport.Identifier.ToString()] = fiberID;
                        foreach (DataRow existingRow in rowList)
                        {
                            existingRow[GoogleSpecialFiberCharacterizationReport.Identifier.ToString()] = fiberID;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills CableId only when it is blank, sets FiberId and MatchId only when asked, and
        /// always overwrites the CD delay and coefficient columns. Values are formatted with the
        /// measurement's digit count, and the verdict and digit count are stored next to each
        /// value. Each field's Value must box a double, or the cast throws.
        /// </summary>
        private void FillDataRow(List<IMeasurement> measurementList, int measNumber, DataRow row1, int matchId, bool fillmatchAndFiberId, CDMeasure cdMeasure)
        {
            if (row1[GoogleSpecialFiberCharacterizationReport.CableId.ToString()].ToString().Trim() == string.Empty)
            {
                row1[GoogleSpecialFiberCharacterizationReport.CableId.ToString()] =
                    measurementList[measNumber].MeasurementData[
                                   resourceManager.GetString("Identification")].GroupsList[
                                   resourceManager.GetString("Identifiers")].Fields["Identifiers0"
                                   ].Value.ToString();
            }
            if (fillmatchAndFiberId)
            {
                row1[GoogleSpecialFiberCharacterizationReport.FiberId.ToString()] = measurementList[measNumber].MeasurementData[
                                                                                    resourceManager.GetString("Identification")].GroupsList[
                                                                                    resourceManager.GetString("Identifiers")].Fields["Identifiers1"
                                                                                    ].Value.ToString();
                row1[GoogleSpecialFiberCharacterizationReport.MatchId.ToString()] = matchId;
            }

           
            // The digit counts come from cdMeasure, the group's first measurement, so every row of
            // a match id gets the same formatting.
            CDSignificantNumber significantNumber = CDSignificantNumber.GetSignificantNumber(cdMeasure);
            row1[GoogleSpecialFiberCharacterizationReport.CDDelayAB.ToString()] = Utilities.FormatNumber((double)measurementList[measNumber].MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Dispersion @ 1550 nm"].Value, significantNumber.Dispersion);
            row1[GoogleSpecialFiberCharacterizationReport.CDDelayABVerdict.ToString()] = (int)measurementList[measNumber].MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Dispersion @ 1550 nm"].Verdict;
            row1[GoogleSpecialFiberCharacterizationReport.CDDelayABSignificant.ToString()] = significantNumber.Dispersion;

            row1[GoogleSpecialFiberCharacterizationReport.CDCoefficientAB.ToString()] =
             Utilities.FormatNumber((double)measurementList[measNumber].MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Coefficient @1550 nm"].Value, significantNumber.Coefficient);
            row1[GoogleSpecialFiberCharacterizationReport.CDCoefficientABVerdict.ToString()] = (int)measurementList[measNumber].MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Coefficient @1550 nm"].Verdict;
            row1[GoogleSpecialFiberCharacterizationReport.CDCoefficientABSignificant.ToString()] = significantNumber.Coefficient;

        }

        /// <summary>
        /// Returns the MatchID of the first matched-measurements row whose measurement id and
        /// escaped file name match, or an empty string when none does.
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
                matchID = rows[0]["MatchID"].ToString();
            }
            return matchID;
        }
    }
}
