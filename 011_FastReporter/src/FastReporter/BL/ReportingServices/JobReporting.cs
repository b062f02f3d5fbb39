/*
 * Copies job-level details for the chosen measurements into the tables of a report DataSet. For
 * each job file in the list, each measurement that the selection service lists as selected is
 * looked up in MatchedFilesDetails to get a MatchID. Only measurements with a match get one
 * JobProperties row and one JobComments row. Both rows carry that MatchID and a UniqueID made of
 * the file name and measurement id. Only columns the target table actually defines are written, so
 * the DataSet schema decides what gets exported.
 */
using Ralsanex.FastReporter.AsposeReports;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos.ExceptionHandlers;
using System;
using System.Collections.Generic;
using System.Data;

namespace FastReporter.BL.ReportingServices
{
    internal static class JobReporting
    {
        internal static void FillJobDetails(List<ITestFile> selectedTestFile, DataSet excelDataSet)
        {
            foreach (ITestFile testFile in selectedTestFile)
            {
                // Test files that are not BaseJobFile instances fail this cast and are skipped
                // without adding any rows.
                BaseJobFile jobFile = testFile as BaseJobFile;

                if (jobFile != null)
                {
                    foreach (IMeasurement measurement in jobFile.Measurements)
                    {
                        // Only measurements that are currently selected are exported; the rest of
                        // the job's measurements are ignored.
                        if (FastReporterServicesBase.CreateInstance().GetService<IMeasurementSelectionService>().SelectedMeasurements.Contains(measurement))
                        {
                            string matchId = GetMatchId(excelDataSet, measurement);

                            // An empty MatchID means the measurement has no row in
                            // MatchedFilesDetails, so no properties or comments rows are added for
                            // it.
                            if (!string.IsNullOrEmpty(matchId))
                            {
                                FillJobProperties(excelDataSet, measurement, jobFile, matchId);
                                FillJobCommentsData(excelDataSet, measurement, matchId);
                            }
                        }
                    }
                }
            }
        }

        private static string GetMatchId(DataSet excelDataSet, IMeasurement measurement)
        {
            string matchId = string.Empty;
            // The filter quotes the escaped file name and leaves MeasurementID unquoted, so it is
            // compared as a number. The MatchedFilesDetails table must exist for this call.
            DataRow[] matchedFilesDataRows = excelDataSet.Tables[@"MatchedFilesDetails"].Select(@"FullFileName='" + Utilities.ReplaceEscapeChars(measurement.TestFile.FileName) + @"' and MeasurementID=" + measurement.MeasurementWindowInfo.MeasurementId.DisplayValue);

            if (matchedFilesDataRows.Length > 0)
            {
                // When several rows match, the first one returned by Select supplies the MatchID.
                matchId = matchedFilesDataRows[0][@"MatchID"].ToString();
            }

            return matchId;
        }

        private static void FillJobProperties(DataSet excelDataSet, IMeasurement measurement, BaseJobFile baseJobFile, string matchId)
        {
            if (excelDataSet.Tables.Contains(@"JobProperties"))
            {
                DataTable jobPropertiesTable = excelDataSet.Tables[@"JobProperties"];
                DataRow jobPropertiesRow = jobPropertiesTable.NewRow();
                // The key is the file name followed by the measurement id in angle brackets, for
                // example "a.job<3>". FillJobCommentsData builds the same key, so rows in the two
                // tables can be paired.
                string uniqueId = string.Format(@"{0}<{1}>", measurement.TestFile.FileName, measurement.MeasurementWindowInfo.MeasurementId.Value);
                jobPropertiesRow[@"UniqueID"] = uniqueId;
                jobPropertiesRow[@"MatchID"] = matchId;

                if (jobPropertiesTable.Columns.Contains(@"LocationA"))
                {
                    // If no visible property has this display name, the null-conditional yields
                    // null instead of throwing.
                    jobPropertiesRow[@"LocationA"] = baseJobFile.GeneralProperties.Find(p => p.DisplayName == @"Location A" && p.IsVisible)?.DisplayValue;
                }

                if (jobPropertiesTable.Columns.Contains(@"LocationB"))
                {
                    jobPropertiesRow[@"LocationB"] = baseJobFile.GeneralProperties.Find(p => p.DisplayName == @"Location B" && p.IsVisible)?.DisplayValue;
                }

                if (jobPropertiesTable.Columns.Contains(@"DueDate"))
                {
                    string dueDate = baseJobFile.GeneralProperties.Find(p => p != null && p.DisplayName == @"Due Date" && p.IsVisible)?.DisplayValue;

                    // A parsable due date is rewritten in the current culture's short date form.
                    // Otherwise the raw text, or null, is stored unchanged.
                    if (DateTime.TryParse(dueDate, out DateTime dueDateValue))
                    {
                        dueDate = dueDateValue.ToShortDateString();
                    }

                    jobPropertiesRow[@"DueDate"] = dueDate;
                }

                FillCustomJobProperties(baseJobFile, jobPropertiesRow);

                jobPropertiesTable.Rows.Add(jobPropertiesRow);
            }
        }

        private static void FillCustomJobProperties(BaseJobFile baseJobFile, DataRow jobPropertiesRow)
        {
            List<TestFlowGeneralProperty> generalPropertiesList = baseJobFile.GeneralProperties;

            // Counter advances for every custom property, hidden ones included, so slot numbers
            // follow position. With custom properties A visible, B hidden and C visible, A fills
            // Identifier1 and C fills Identifier3, while Identifier2 stays empty.
            int counter = 1;
            foreach (TestFlowGeneralProperty generalProperty in generalPropertiesList)
            {
                if (generalProperty.IsCustom)
                {
                    if (generalProperty.IsVisible)
                    {
                        // Slots beyond the columns the table defines are skipped, which caps how
                        // many custom properties are exported.
                        if (jobPropertiesRow.Table.Columns.Contains(string.Format(@"Identifier{0}Name", counter)))
                        {
                            jobPropertiesRow[string.Format(@"Identifier{0}Name", counter)] = generalProperty.DisplayName;
                        }

                        if (jobPropertiesRow.Table.Columns.Contains(string.Format(@"Identifier{0}Value", counter)))
                        {
                            jobPropertiesRow[string.Format(@"Identifier{0}Value", counter)] = generalProperty.DisplayValue;
                        }
                    }

                    counter++;
                }
            }
        }

        private static void FillJobCommentsData(DataSet excelDataSet, IMeasurement measurement, string matchId)
        {
            if (excelDataSet.Tables.Contains(@"JobComments"))
            {
                DataTable jobCommentsTable = excelDataSet.Tables[@"JobComments"];
                DataRow jobCommentsRow = jobCommentsTable.NewRow();
                // This assumes the measurement data has an Identification entry with a
                // TestFlowComment group. The fields read below are also expected to be present in
                // that group.
                FieldCollection fieldCollection = 
                    measurement.MeasurementData[Resources.Identification].GroupsList[Resources.TestFlowComment].Fields;

                if (jobCommentsTable.Columns.Contains(@"JobUserComments"))
                {
                    jobCommentsRow[@"JobUserComments"] = fieldCollection[@"TestFlowComment"].DisplayValue;
                }

                if (jobCommentsTable.Columns.Contains(@"TestUserComments"))
                {
                    jobCommentsRow[@"TestUserComments"] = fieldCollection[@"TestFlowTestComment"].DisplayValue;
                }

                if (jobCommentsTable.Columns.Contains(@"PredefinedJobComments"))
                {
                    jobCommentsRow[@"PredefinedJobComments"] = fieldCollection[@"TestPredefinedJobComment"].DisplayValue;
                }

                if (jobCommentsTable.Columns.Contains(@"PredefinedTestComments"))
                {
                    jobCommentsRow[@"PredefinedTestComments"] = fieldCollection[@"TestPredefinedTestComment"].DisplayValue;
                }

                string uniqueId = string.Format(@"{0}<{1}>", measurement.TestFile.FileName, measurement.MeasurementWindowInfo.MeasurementId.Value);
                jobCommentsRow[@"UniqueID"] = uniqueId;
                jobCommentsRow[@"MatchID"] = matchId;

                // Each call adds a new row, so a measurement processed twice would get duplicate
                // comment rows.
                jobCommentsTable.Rows.Add(jobCommentsRow);
            }
        }
    }
}
