/*
 * Fills the probe report tables of a shared DataSet from measurements whose reader object is a
 * CmaxV2Measure or a CmaxV2MultiMeasures3Images. When OTDR or OLM table groups are also requested,
 * it adds ID-only rows to those tables. FillTables drives the work. For each measurement it
 * derives a file ID, a per-file measurement ID and a match ID string. It then writes, in this
 * order, the OTDR-probe match row, any OTDR placeholder rows, the probe general information row,
 * the measurement row and the result rows. File and measurement IDs live in two dictionaries local
 * to one FillTables call; the OLM placeholders are written from them after the loop. Pass, fail
 * and warning icons are created on first use and kept in instance fields, so one instance reuses
 * the same image objects for every row and call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Data;
using System.IO;
using system = System;

using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Ralsanex.FastReporter.ProbePlug.FIPAndOtdrTables;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.ProbePlug.Classes.ReportClasses
{
    /// <summary>
    /// Writes rows only into tables that already exist in the given DataSet, looking each one up by
    /// name. A probe table that is absent is skipped by its fill method. An absent OTDR placeholder
    /// table throws, and FillTables then returns false.
    /// </summary>
    internal class BulidReportData
    {

        /// <summary>
        /// The DataSet whose tables are filled in place. It is set once by the constructor and read
        /// by every fill and lookup method.
        /// </summary>
        readonly DataSet reportDataSet;
        /// <summary>
        /// Icons are cached once a non-null image has been obtained. Every row that shows a pass,
        /// fail or warning status then points at the same object.
        /// </summary>
        object passIcon = null;
        object failIcon = null;
        object warningIcon = null;

        /// <summary>
        /// No table is read here; all lookups happen when FillTables runs.
        /// </summary>
        public BulidReportData(DataSet ds)
        {
            this.reportDataSet = ds;
        }

        /// <summary>
        /// Returns false without touching the DataSet when ProbeFileProcessing.IsHasTables rejects
        /// tableList for the probe report tables. Otherwise it processes each qualifying
        /// measurement in list order and adds the OLM placeholders. It returns true when every step
        /// finishes without an exception. IDs restart for every call because the ID dictionaries
        /// are created here.
        /// </summary>
        public bool FillTables(List<string> tableList, List<IMeasurement> list)
        {
            if (!ProbeFileProcessing.IsHasTables(tableList, typeof(ProbeReportTables)))
            {
                return false;
            }

            // MatchedMeasurements links a measurement window ID and escaped full file name to a
            // MatchID. Both GetFileId(DataTable, IMeasurement) and GetMatchId query it.
            DataTable matchedMeasurements = reportDataSet.Tables["MatchedMeasurements"];

            // Each probe table may be missing from the DataSet. FillProbeGeneralInformation,
            // FillProbeMeasurementData and FillProbeResult return early on a null table, so only
            // the tables that are present get rows.
            DataTable probeInformationTable = reportDataSet.Tables[ProbeReportTables.ProbeGeneralInformationTable.ToString()];
            probeInformationTable.Columns[ProbeGeneralInformationTable.FileId.ToString()].AllowDBNull = true;
            DataTable probeMeasurementInformationTable = reportDataSet.Tables[ProbeReportTables.ProbeMeasurementTable.ToString()];
            DataTable proberesultTable = reportDataSet.Tables[ProbeReportTables.ProbeResultTable.ToString()];

            // fileIdlist numbers file names in first-seen order. measurementIdList maps each file
            // ID to the measurement IDs handed out for it, and after the loop it drives
            // FillDummyIDsInOlmTables.
            Dictionary<string, int> fileIdlist = new Dictionary<string, int>();
            Dictionary<int, List<int>> measurementIdList = new Dictionary<int, List<int>>();

            try
            {
                // Only measurements read as CmaxV2Measure or CmaxV2MultiMeasures3Images are
                // processed. Other items in list get no IDs and no rows.
                foreach (IMeasurement meas in from meas in list where (meas.MeasurementReaderObject is CmaxV2Measure || meas.MeasurementReaderObject is CmaxV2MultiMeasures3Images) select meas)
                {
                    int fileId = 0;

                    // When OTDR or OLM tables are requested, the file ID comes from the
                    // measurement's MatchedMeasurements row (MatchID plus 1), so probe rows share
                    // keys with the other test types. Otherwise files are numbered by name.
                    // Example: a MatchID of 4 gives file ID 5, while name numbering gives 1 to the
                    // first file seen.
                    if (ProbeFileProcessing.IsHasTables(tableList, typeof(OtdrProbeReportTables)) || ProbeFileProcessing.IsHasTables(tableList, typeof(OlmTables)))
                    {
                        fileId = GetFileId(matchedMeasurements, meas);
                    }
                    else
                    {
                        fileId = GetFileId(meas.TestFile.FileName, fileIdlist);
                    }
                    // Measurement IDs count from 1 within each file ID. The third measurement seen
                    // for file 2 gets 3.
                    int measurementId = GetMeasurementId(fileId, measurementIdList);

                    // The match ID joins the MatchedMeasurements MatchID and the file ID with an
                    // underscore. MatchID 4 with file ID 5 gives "4_5". With no matching row the
                    // result is "_5".
                    string matchId = GetMatchId(matchedMeasurements, meas, fileId);

                    // This runs before IsRequiredToFillOtdrTables, which reads the match table as
                    // this call leaves it. When the match table is absent the call does nothing.
                    FillOtdrProbeMatchTable(reportDataSet.Tables[OtdrProbeReportTables.OtdrprobeMatchId.ToString()], matchId, meas);

                    //Otdr and Olm dummy table fill
                    if (IsRequiredToFillOtdrTables(tableList, meas, matchId, fileId, measurementId))
                    {
                        // Writes the OTDR general, measurement and event ID rows so OTDR sections
                        // of the report have rows keyed by this probe measurement's IDs.
                        FillDummyIDsInOtdrTables(matchId, fileId, measurementId);
                    }

                    // General information is merged into one row per file ID. The measurement and
                    // result tables get new rows for every measurement.
                    FillProbeGeneralInformation(probeInformationTable, meas, fileId, matchId);
                    FillProbeMeasurementData(probeMeasurementInformationTable, meas, fileId, measurementId, matchId);
                    FillProbeResult(proberesultTable, meas, fileId, measurementId, matchId);
                }

                // An exception in any step ends the fill, so a failure part way leaves the tables
                // partly filled and the method returns false.
                FillDummyIDsInOlmTables(tableList, measurementIdList);

            }
            catch (System.Exception)
            {
                ClearResources();
                return false;
            }
            ClearResources();
            return true;
        }


        /// <summary>
        /// Returns false when OTDR tables are not requested. Otherwise it returns true in three
        /// cases: the match table exists but lacks matchId; OTDR general information has no row for
        /// this file ID; or the file has a general row but OTDR measurement information lacks the
        /// exact file, measurement and match ID triple while the match table holds matchId.
        /// </summary>
        private bool IsRequiredToFillOtdrTables(List<string> tableList, IMeasurement meas, string matchId, int fileId, int measurementId)
        {
            bool isRequired = false;
            if (!ProbeFileProcessing.IsHasTables(tableList, typeof(OtdrProbeReportTables)))
            {
                return isRequired;
            }
            // These lookups return null for absent tables. CheckId and CheckMatchId treat a null
            // table as having no matching row.
            DataTable otdrGeneralInformation = reportDataSet.Tables[OtdrProbeReportTables.OtdrGeneralInformation.ToString()];
            DataTable otdrMeasurementInformation = reportDataSet.Tables[OtdrProbeReportTables.OtdrMeasurementInformation.ToString()];
            DataTable otdrProbeMatchTable = reportDataSet.Tables[OtdrProbeReportTables.OtdrprobeMatchId.ToString()];


            // The match table is checked as FillOtdrProbeMatchTable left it for this measurement.
            if (otdrProbeMatchTable != null && !CheckMatchId(otdrProbeMatchTable, matchId))
            {
                isRequired = true;
            }
            else if (!CheckId(otdrGeneralInformation, OtdrGeneralInformation.FileId.ToString(), fileId.ToString()))
            {
                isRequired = true;
            }
            else if (CheckId(otdrGeneralInformation, OtdrGeneralInformation.FileId.ToString(), fileId.ToString()))
            {
                // All three IDs must match one row for this measurement to count as already
                // present in OTDR measurement information.
                Dictionary<string, object> queriedParameters = new Dictionary<string, object>() { {OtdrMeasurementInformation.FileId.ToString(),fileId}, 
                { OtdrMeasurementInformation.MeasurementId.ToString(), measurementId }, {OtdrMeasurementInformation.MatchId.ToString(),matchId} };
                // CheckMatchId returns false for a missing match table. Without that table, a file
                // that already has a general row never triggers new placeholder rows here.
                if (!CheckId(otdrMeasurementInformation, queriedParameters) && (CheckMatchId(otdrProbeMatchTable, matchId)))
                {
                    isRequired = true;
                }
            }

            return isRequired;
        }

        /// <summary>
        /// Keeps one row per match ID in the OTDR-probe match table and folds this measurement's
        /// verdict into that row. A new row gets Id equal to the row count before the add, so IDs
        /// run 0, 1, 2 in insertion order.
        /// </summary>
        private void FillOtdrProbeMatchTable(DataTable otdrProbeMatchTable, string matchId, IMeasurement meas)
        {
            if (otdrProbeMatchTable != null && !CheckMatchId(otdrProbeMatchTable, matchId))
            {
                DataRow newRow = otdrProbeMatchTable.NewRow();
                newRow[OtdrprobeMatchId.Id.ToString()] = otdrProbeMatchTable.Rows.Count;
                newRow[OtdrprobeMatchId.MatchId.ToString()] = matchId;
                otdrProbeMatchTable.Rows.Add(newRow);
            }

            // The row is looked up again rather than using newRow, so an existing row for the same
            // match ID is updated as well. Several measurements sharing a match ID all contribute
            // to one status.
            DataRow matchedRow = GetMatchedRow(otdrProbeMatchTable, matchId);

            // A null here means the table is absent or empty, so there is nothing to update.
            if (matchedRow is null)
            {
                return;
            }

            // The stored status is merged with the new verdict, so Fail outranks Warning and
            // Warning outranks Pass. The icon on the next line is chosen from the merged value
            // just written, not from the old one.
            matchedRow[OtdrprobeMatchId.PassFailStatus.ToString()] = GetPassFailStatus(matchedRow[OtdrprobeMatchId.PassFailStatus.ToString()], meas.Status);
            matchedRow[OtdrprobeMatchId.PassFailStatusIcon.ToString()] = GetPassFailStatusIcon(matchedRow[OtdrprobeMatchId.PassFailStatus.ToString()], meas.Status);
        }

        /// <summary>
        /// Adds ID-only rows so OTDR report sections have rows matching this probe measurement. The
        /// general row is added once per file ID. The measurement and event rows are added
        /// together, and only when the file, measurement and match ID triple is not yet in OTDR
        /// measurement information. Unlike the probe fill methods, these tables are not
        /// null-checked, so a missing one throws and FillTables returns false.
        /// </summary>
        private void FillDummyIDsInOtdrTables(string matchId, int fileId, int measurementId)
        {
            DataTable otdrGeneralInformation = reportDataSet.Tables[OtdrProbeReportTables.OtdrGeneralInformation.ToString()];
            DataTable otdrMeasurementInformation = reportDataSet.Tables[OtdrProbeReportTables.OtdrMeasurementInformation.ToString()];
            DataTable otdrEventInformationTable = reportDataSet.Tables[OtdrProbeReportTables.OtdrEventInformationTable.ToString()];
            DataTable otdrThresholds = reportDataSet.Tables[OtdrProbeReportTables.OtdrThreshold.ToString()];

            // A general row carries only MatchId and FileId; every other column keeps its default.
            // Later measurements of the same file leave it as is, even when their match ID
            // differs.
            if (!CheckId(otdrGeneralInformation, OtdrGeneralInformation.FileId.ToString(), fileId.ToString()))
            {
                DataRow newRow = otdrGeneralInformation.NewRow();
                newRow[OtdrGeneralInformation.MatchId.ToString()] = matchId;
                newRow[OtdrGeneralInformation.FileId.ToString()] = fileId;
                otdrGeneralInformation.Rows.Add(newRow);
            }

            Dictionary<string, object> queriedParameters = new Dictionary<string, object>() { {OtdrMeasurementInformation.FileId.ToString(),fileId}, 
                { OtdrMeasurementInformation.MeasurementId.ToString(), measurementId }, {OtdrMeasurementInformation.MatchId.ToString(),matchId} };
            // The event row is tied to the measurement row. When the measurement row already
            // exists, neither is added again.
            if (CheckId(otdrMeasurementInformation, queriedParameters))
            {
                return;
            }

            DataRow newOtdrMeasurementInformationRow = otdrMeasurementInformation.NewRow();
            newOtdrMeasurementInformationRow[OtdrMeasurementInformation.MatchId.ToString()] = matchId;
            newOtdrMeasurementInformationRow[OtdrMeasurementInformation.FileId.ToString()] = fileId;
            newOtdrMeasurementInformationRow[OtdrMeasurementInformation.MeasurementId.ToString()] = measurementId;
            otdrMeasurementInformation.Rows.Add(newOtdrMeasurementInformationRow);

            DataRow newOtdrEventInformationRow = otdrEventInformationTable.NewRow();
            newOtdrEventInformationRow[OtdrEventInformationTable.MatchId.ToString()] = matchId;
            newOtdrEventInformationRow[OtdrEventInformationTable.FileId.ToString()] = fileId;
            newOtdrEventInformationRow[OtdrEventInformationTable.MeasurementId.ToString()] = measurementId;
            otdrEventInformationTable.Rows.Add(newOtdrEventInformationRow);
        }

        /// <summary>
        /// Adds ID-only OLM rows for every probe file and measurement collected in FillTables. It
        /// runs once after the loop because it needs the complete measurementIdList. Column names
        /// come from the OTDR enums, so the OLM tables must use the same FileId, MeasurementId and
        /// MatchId names.
        /// </summary>
        private void FillDummyIDsInOlmTables(List<string> tableList, Dictionary<int, List<int>> measurementIdList)
        {
            if (!ProbeFileProcessing.IsHasTables(tableList, typeof(OlmTables)))
            {
                return;
            }

            // Any exception is swallowed here. A missing table or probe row stops the OLM
            // placeholders at that point, rows already added stay, and FillTables still returns
            // true.
            try
            {
                DataTable olmGeneralInformation = reportDataSet.Tables[OlmTables.OlmGeneralInformation.ToString()];
                DataTable olmMeasurementInformation = reportDataSet.Tables[OlmTables.OlmMeasurementInformation.ToString()];
                DataTable customIdentification = reportDataSet.Tables[OlmTables.CustomIdentification.ToString()];
                DataTable olmResults = reportDataSet.Tables[OlmTables.OlmResults.ToString()];
                DataTable olmThresholds = reportDataSet.Tables[OlmTables.OlmThresholds.ToString()];
                DataTable olmElementTable = reportDataSet.Tables[OlmTables.OlmElementTable.ToString()];

                // The probe general information table, filled by the loop in FillTables, supplies
                // each file's match ID.
                DataTable probeGeneralInformation = reportDataSet.Tables[ProbeReportTables.ProbeGeneralInformationTable.ToString()];

                // One dictionary is reused. It is cleared for each file, given FileId, then
                // MatchId, then MeasurementId, so each query below filters on every key present at
                // that moment.
                Dictionary<string, object> queriedParameters = new Dictionary<string, object>();
                foreach (int fileId in measurementIdList.Keys)
                {
                    queriedParameters.Clear();
                    queriedParameters.Add(OtdrGeneralInformation.FileId.ToString(), fileId);
                    // GetMatchedRow returns null when no probe general row has this file ID.
                    // Indexing that null throws and ends the whole OLM fill through the catch
                    // below.
                    string matchId = GetMatchedRow(probeGeneralInformation, queriedParameters)[OtdrGeneralInformation.MatchId.ToString()].ToString();
                    queriedParameters.Add(OtdrGeneralInformation.MatchId.ToString(), matchId);
                    // The query holds only FileId and MatchId here, so one general row and one
                    // custom identification row exist per file. Their MeasurementId is fixed at 1
                    // whatever the file's measurement count.
                    if (!CheckId(olmGeneralInformation, queriedParameters))
                    {
                        DataRow olmGeneralRow = olmGeneralInformation.NewRow();
                        olmGeneralRow[OtdrGeneralInformation.FileId.ToString()] = fileId;
                        olmGeneralRow[OtdrMeasurementInformation.MeasurementId.ToString()] = 1;
                        olmGeneralRow[OtdrGeneralInformation.MatchId.ToString()] = matchId;
                        olmGeneralInformation.Rows.Add(olmGeneralRow);

                        DataRow customIdentificationHeaderRow = customIdentification.NewRow();
                        customIdentificationHeaderRow[OtdrGeneralInformation.FileId.ToString()] = fileId;
                        customIdentificationHeaderRow[OtdrMeasurementInformation.MeasurementId.ToString()] = 1;
                        customIdentificationHeaderRow[OtdrGeneralInformation.MatchId.ToString()] = matchId;
                        customIdentification.Rows.Add(customIdentificationHeaderRow);
                    }
                    foreach (int measId in measurementIdList[fileId])
                    {
                        // The key is added for the first measurement of each file, because the
                        // dictionary was cleared, and overwritten for the rest.
                        if (!queriedParameters.ContainsKey(OtdrMeasurementInformation.MeasurementId.ToString()))
                        {
                            queriedParameters.Add(OtdrMeasurementInformation.MeasurementId.ToString(), measId);
                        }
                        else
                        {
                            queriedParameters[OtdrMeasurementInformation.MeasurementId.ToString()] = measId;
                        }
                        // Each of the four tables is checked on its own. A table that already
                        // holds the triple is left alone while the others still get rows.
                        if (!CheckId(olmMeasurementInformation, queriedParameters))
                        {
                            DataRow olmMeasurementInformationRow = olmMeasurementInformation.NewRow();
                            olmMeasurementInformationRow[OtdrGeneralInformation.FileId.ToString()] = fileId;
                            olmMeasurementInformationRow[OtdrMeasurementInformation.MeasurementId.ToString()] = measId;
                            olmMeasurementInformationRow[OtdrGeneralInformation.MatchId.ToString()] = matchId;
                            olmMeasurementInformation.Rows.Add(olmMeasurementInformationRow);
                        }
                        if (!CheckId(olmResults, queriedParameters))
                        {
                            DataRow olmResultRow = olmResults.NewRow();
                            olmResultRow[OtdrGeneralInformation.FileId.ToString()] = fileId;
                            olmResultRow[OtdrMeasurementInformation.MeasurementId.ToString()] = measId;
                            olmResultRow[OtdrGeneralInformation.MatchId.ToString()] = matchId;
                            olmResults.Rows.Add(olmResultRow);
                        }

                        if (!CheckId(olmThresholds, queriedParameters))
                        {
                            DataRow olmThresholdsRow = olmThresholds.NewRow();
                            olmThresholdsRow[OtdrGeneralInformation.FileId.ToString()] = fileId;
                            olmThresholdsRow[OtdrMeasurementInformation.MeasurementId.ToString()] = measId;
                            olmThresholdsRow[OtdrGeneralInformation.MatchId.ToString()] = matchId;
                            olmThresholds.Rows.Add(olmThresholdsRow);
                        }

                        if (!CheckId(olmElementTable, queriedParameters))
                        {
                            DataRow olmElementRow = olmElementTable.NewRow();
                            olmElementRow[OtdrGeneralInformation.FileId.ToString()] = fileId;
                            olmElementRow[OtdrMeasurementInformation.MeasurementId.ToString()] = measId;
                            olmElementRow[OtdrGeneralInformation.MatchId.ToString()] = matchId;
                            olmElementTable.Rows.Add(olmElementRow);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Keeps one general information row per file ID and merges each measurement of that file
        /// into it. Text fields go through GetField, which appends distinct values, so operators
        /// "A" then "B" leave "A; B". Setup fields, connector type, fiber count, pass count and
        /// analysis version are overwritten by the latest measurement instead.
        /// </summary>
        private void FillProbeGeneralInformation(DataTable generalInformationTable, IMeasurement meas, int fileId, string matchId)
        {
            if (generalInformationTable == null)
            {
                return;
            }

            // The filter uses the unquoted numeric file ID, for example "[FileId]=3".
            string queryString = string.Format("[{0}]={1}", ProbeGeneralInformationTable.FileId.ToString(), fileId);
            DataRow[] rows = generalInformationTable.Select(queryString);
            // FillTables passes only the two reader types, so a reader that is not a CmaxV2Measure
            // is treated as CmaxV2MultiMeasures3Images. A null setup skips the setup columns
            // below.
            AnalysisSetup analysisSetup = (meas.MeasurementReaderObject is CmaxV2Measure) ? (meas.MeasurementReaderObject as CmaxV2Measure).AnalysisSetup : (meas.MeasurementReaderObject as CmaxV2MultiMeasures3Images).AnalysisSetup;
            DataRow newRow;
            // MatchId is written only when the row is created, so a file keeps the match ID of its
            // first measurement.
            if (rows.Length == 0)
            {
                newRow = generalInformationTable.NewRow();
                newRow[ProbeGeneralInformationTable.FileId.ToString()] = fileId;
                newRow[ProbeGeneralInformationTable.MatchId.ToString()] = matchId;
                generalInformationTable.Rows.Add(newRow);
            }
            else
            {
                newRow = rows[0];
            }

            // The time string follows the application's time format and time-difference settings,
            // matching the measurement table's TestTime.
            string testTimeString = Utilities.GetLongTime(((ProbeMeasurement)meas).GetTestTime(), ServiceRepository.ApplicationSetting.TimeFormat, ServiceRepository.ApplicationSetting.ShowTimeDifference);
            newRow[ProbeGeneralInformationTable.FileName.ToString()] = GetField(newRow[ProbeGeneralInformationTable.FileName.ToString()].ToString(), Path.GetFileName(meas.TestFile.FileName));
            newRow[ProbeGeneralInformationTable.TestDate.ToString()] = GetField(newRow[ProbeGeneralInformationTable.TestDate.ToString()].ToString(), ((ProbeMeasurement)meas).GetTestDate().ToShortDateString());
            newRow[ProbeGeneralInformationTable.TestTime.ToString()] = GetField(newRow[ProbeGeneralInformationTable.TestTime.ToString()].ToString(), testTimeString);
           
                // Job, comment, company, customer and operator come from the reader object viewed
                // as Measure. Unit model and serial come from its ICmaxMeasureInformation view,
                // and they are merged only when not null.
                newRow[ProbeGeneralInformationTable.JobId.ToString()] = GetField(newRow[ProbeGeneralInformationTable.JobId.ToString()].ToString(), ((Measure)meas.MeasurementReaderObject).JobInformation.Id);
                newRow[ProbeGeneralInformationTable.Comments.ToString()] = GetField(newRow[ProbeGeneralInformationTable.Comments.ToString()].ToString(), ((Measure)meas.MeasurementReaderObject).Comment);
                newRow[ProbeGeneralInformationTable.Company.ToString()] = GetField(newRow[ProbeGeneralInformationTable.Company.ToString()].ToString(), ((Measure)meas.MeasurementReaderObject).JobInformation.CompanyName);
                if (((ICmaxMeasureInformation)meas.MeasurementReaderObject).UnitInformationProbe.ProbeName != null)
                {
                    newRow[ProbeGeneralInformationTable.UnitModel.ToString()] = GetField(newRow[ProbeGeneralInformationTable.UnitModel.ToString()].ToString(), ((ICmaxMeasureInformation)meas.MeasurementReaderObject).UnitInformationProbe.ProbeName);
                }
                if (((ICmaxMeasureInformation)meas.MeasurementReaderObject).UnitInformationProbe.ProbeSerialNumber != null)
                {
                    newRow[ProbeGeneralInformationTable.UnitSerialNo.ToString()] = GetField(newRow[ProbeGeneralInformationTable.UnitSerialNo.ToString()].ToString(), ((ICmaxMeasureInformation)meas.MeasurementReaderObject).UnitInformationProbe.ProbeSerialNumber);
                }
                newRow[ProbeGeneralInformationTable.Customer.ToString()] = GetField(newRow[ProbeGeneralInformationTable.Customer.ToString()].ToString(), ((Measure)meas.MeasurementReaderObject).JobInformation.CustomerName);
                newRow[ProbeGeneralInformationTable.Operator.ToString()] = GetField(newRow[ProbeGeneralInformationTable.Operator.ToString()].ToString(), ((Measure)meas.MeasurementReaderObject).OperatorA);
                // Custom identifiers fill columns CustomIdentifier1 to CustomIdentifier6 in field
                // order. Null fields are skipped without advancing the counter, so they leave no
                // gap. Fields after the sixth are counted but not written.
                int cstmId = 1;
                foreach (Field field in meas.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
                {
                    if (field is null)
                    {
                        continue;
                    }
                    else if (cstmId <= 6)
                    {
                        // A caption equal to the "Frame" resource text is stored as the literal
                        // "Frame" instead of the resource text. Any other caption is copied as it
                        // is.
                        if (field.Caption == ServiceRepository.CommonResourceManager.GetString("Frame"))
                        {
                            newRow["CustomIdentifier" + cstmId.ToString() + "Caption"] = "Frame";
                        }
                        else
                        {
                            newRow["CustomIdentifier" + cstmId.ToString() + "Caption"] = field.Caption;
                        }
                        // Values merge across the file's measurements like the other text fields,
                        // while the caption is overwritten each time.
                        newRow["CustomIdentifier" + cstmId.ToString() + "Value"] = GetField(newRow["CustomIdentifier" + cstmId.ToString() + "Value"].ToString(), field.Value.ToString());
                    }
                    cstmId++;
                }

            // Without an analysis setup, the configuration, fiber type, polishing type and
            // analysis mode columns keep whatever an earlier measurement of the file wrote.
            if (analysisSetup is not null)
            {
                newRow[ProbeGeneralInformationTable.Configuration.ToString()] = analysisSetup.Name;
                newRow[ProbeGeneralInformationTable.FiberType.ToString()] = GetFiberType(analysisSetup.FiberType);
                newRow[ProbeGeneralInformationTable.PolishingType.ToString()] = GetPolishingType(analysisSetup.PolishingType);
                ProbeFileProcessing.GetAnalysisMode(ProbeGeneralInformationTable.AnalysisMode.ToString(), analysisSetup, meas, newRow);
            }
            
                newRow[ProbeGeneralInformationTable.ConnectorType.ToString()] = GetConnectorType(((ProbeMeasurement)meas).ConnectorType);

            // FocusLevel shows level and likeliness together. A level of 85 and likeliness text L
            // give "85% (L)", merged like the other text fields.
            string newValue = string.Format("{0}% ({1})", ProbeFileProcessing.GetFocusLevel(meas), ProbeFileProcessing.GetFocusLikeliness(meas));
            newRow[ProbeGeneralInformationTable.FocusLevel.ToString()] = GetField(newRow[ProbeGeneralInformationTable.FocusLevel.ToString()].ToString(), newValue);
            newRow[ProbeGeneralInformationTable.FocusLikeliness.ToString()] = GetField(newRow[ProbeGeneralInformationTable.FocusLikeliness.ToString()].ToString(), ProbeFileProcessing.GetFocusLikeliness(meas));
            // The stored flag is merged first and the icon is taken from the merged flag, so the
            // row shows the worst verdict seen for the file. Fail outranks Warning, which outranks
            // Pass, and Aborted only stands when nothing else has been seen.
            newRow[ProbeGeneralInformationTable.PassFailStatusFlag.ToString()] = GetPassFailStatus(newRow[ProbeGeneralInformationTable.PassFailStatusFlag.ToString()], meas.Status);
            newRow[ProbeGeneralInformationTable.PassFailStatus.ToString()] = GetPassFailStatusIcon(newRow[ProbeGeneralInformationTable.PassFailStatusFlag.ToString()], meas.Status);
            // Fiber count and pass count describe the whole test file and are recomputed for every
            // measurement of it.
            newRow[ProbeGeneralInformationTable.NumberOfFibers.ToString()] = meas.TestFile.FiberCount;
            newRow[ProbeGeneralInformationTable.SucessCount.ToString()] = GetPassCount(meas);
            newRow[ProbeGeneralInformationTable.AnalysisVersion.ToString()] = ((ICmaxMeasureInformation)meas.MeasurementReaderObject)?.AnalysisSoftwareVersion;
        }

        /// <summary>
        /// Adds a new row for every measurement without merging, keyed by file and measurement ID.
        /// Images are copied into new Bitmaps before being stored. Display flags come from the
        /// plug-in settings, and up to four identifier fields go into fixed caption and value
        /// columns.
        /// </summary>
        private void FillProbeMeasurementData(DataTable probeMeasurementTable, IMeasurement meas, int fileId, int measureMentId, string matchId)
        {
            if (probeMeasurementTable == null)
            {
                return;
            }

            DataRow newRow = probeMeasurementTable.NewRow();
            AnalysisSetup analysisSetup = (meas.MeasurementReaderObject is CmaxV2Measure) ? (meas.MeasurementReaderObject as CmaxV2Measure).AnalysisSetup : (meas.MeasurementReaderObject as CmaxV2MultiMeasures3Images).AnalysisSetup;
            Image resultImage, capturedImage;
            // Supplies the overlay image and the raw capture; either may be null, which leaves its
            // cell null.
            ProbeFileProcessing.GetResultAndCapturedImage(meas, out resultImage, out capturedImage);

            newRow[ProbeMeasurementTable.FileId.ToString()] = fileId;
            newRow[ProbeMeasurementTable.MeasurementId.ToString()] = measureMentId;
            // A copy is stored because the source images are disposed at the end of this method.
            newRow[ProbeMeasurementTable.Image.ToString()] = capturedImage == null ? null : new Bitmap(capturedImage);
            newRow["Direction"] = Ralsanex.FastReporter.Common.Utilities.GetDirectionString(meas.Direction);
            newRow[ProbeMeasurementTable.Overlay.ToString()] = resultImage == null ? null : new Bitmap(resultImage);
            newRow[ProbeMeasurementTable.ShowImage.ToString()] = ProbeFileProcessing.ProbePlugSetting.ShowOverlay;
            // The icon is null for aborted measurements. MeasurePassFailStatus keeps the raw
            // verdict as an int for use beside the icon.
            newRow[ProbeMeasurementTable.PassFailStatusIcon.ToString()] = GetPassFailStatus(meas);
            newRow[ProbeMeasurementTable.MeasurePassFailStatus.ToString()] = (int)meas.Status;
            // A measurement counts as analysed exactly when its reader has an analysis setup.
            newRow[ProbeMeasurementTable.IsAnalyzed.ToString()] = analysisSetup != null;
            FieldCollection fieldCollection = meas.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields;
            // Identifier fields are copied by position. A collection of two fields sets columns 1
            // and 2 and leaves 3 and 4 empty, and fields beyond the fourth are not written here.
            int index = 0;
            if (fieldCollection.Count > index)
            {
                newRow[ProbeMeasurementTable.CustomIdentifier1Caption.ToString()] = fieldCollection[index].Caption;
                newRow[ProbeMeasurementTable.CustomIdentifier1Value.ToString()] = fieldCollection[index].Value;
            }
            index++;
            if (fieldCollection.Count > index)
            {
                newRow[ProbeMeasurementTable.CustomIdentifier2Caption.ToString()] = fieldCollection[index].Caption;
                newRow[ProbeMeasurementTable.CustomIdentifier2Value.ToString()] = fieldCollection[index].Value;
            }
            index++;
            if (fieldCollection.Count > index)
            {
                newRow[ProbeMeasurementTable.CustomIdentifier3Caption.ToString()] = fieldCollection[index].Caption;
                newRow[ProbeMeasurementTable.CustomIdentifier3Value.ToString()] = fieldCollection[index].Value;
            }
            index++;
            if (fieldCollection.Count > index)
            {
                newRow[ProbeMeasurementTable.CustomIdentifier4Caption.ToString()] = fieldCollection[index].Caption;
                newRow[ProbeMeasurementTable.CustomIdentifier4Value.ToString()] = fieldCollection[index].Value;
            }
            newRow[ProbeMeasurementTable.ShowZoneA.ToString()] = ProbeFileProcessing.ProbePlugSetting.ShowZoneA;
            newRow[ProbeMeasurementTable.ShowZoneB.ToString()] = ProbeFileProcessing.ProbePlugSetting.ShowZoneB;
            newRow[ProbeMeasurementTable.ShowZoneC.ToString()] = ProbeFileProcessing.ProbePlugSetting.ShowZoneC;
            newRow[ProbeMeasurementTable.ShowZoneD.ToString()] = ProbeFileProcessing.ProbePlugSetting.ShowZoneD;
            // Focus level and likeliness stay empty when the fiber information type is "Image".
            if (((Measure)meas.MeasurementReaderObject).FiberInformation.Type != "Image")
            {
                newRow[ProbeMeasurementTable.FocusLevel.ToString()] = ProbeFileProcessing.GetFocusLevel(meas);
                newRow[ProbeMeasurementTable.FocusLikeliness.ToString()] = ProbeFileProcessing.GetFocusLikeliness(meas);
            }

            string testTimeString = Utilities.GetLongTime(((ProbeMeasurement)meas).GetTestTime(), ServiceRepository.ApplicationSetting.TimeFormat, ServiceRepository.ApplicationSetting.ShowTimeDifference);
            newRow[ProbeMeasurementTable.TestTime.ToString()] = testTimeString;
            newRow[ProbeMeasurementTable.MatchId.ToString()] = matchId;
            // The images are disposed only after the row is added, so the Bitmap copies above are
            // made from live images.
            probeMeasurementTable.Rows.Add(newRow);

            // The row above holds copies of the images, so the original image objects are no
            // longer needed and are disposed here.
            if (capturedImage != null)
            {
                capturedImage.Dispose();
            }

            if (resultImage is null)
                return;

            resultImage.Dispose();
        }

        /// <summary>
        /// Writes per-zone result rows for one measurement. With an analysis setup, only zones at
        /// positions 0 to 3 whose ShowZone setting is on are written. Zones with both scratch and
        /// defect analysis active get rows per criterion plus a summary row; other zones get one
        /// row filled with "---". Without a setup, one row holding only IDs and the match ID is
        /// added.
        /// </summary>
        private void FillProbeResult(DataTable resultTable, IMeasurement meas, int fileId, int measurementId, string matchId)
        {
            if (resultTable == null)
            {
                return;
            }

            AnalysisSetup analysisSetup = (meas.MeasurementReaderObject is CmaxV2Measure) ? (meas.MeasurementReaderObject as CmaxV2Measure).AnalysisSetup : (meas.MeasurementReaderObject as CmaxV2MultiMeasures3Images).AnalysisSetup;
            if (analysisSetup is not null)
            {
                foreach (var zone in analysisSetup.Zones)
                {
                    // IndexOf gives the position of the first equal zone. A zone at position 4 or
                    // later matches none of the four show flags and is skipped.
                    int zoneIndex = analysisSetup.Zones.IndexOf(zone);
                    // Collects this zone's rows so scratch and defect criteria with the same index
                    // share one row, and so the zone status can be set on all of them.
                    List<DataRow> dataRowList = new List<DataRow>();

                    bool showA = zoneIndex == 0 && ProbeFileProcessing.ProbePlugSetting.ShowZoneA;
                    bool showB = zoneIndex == 1 && ProbeFileProcessing.ProbePlugSetting.ShowZoneB;
                    bool showC = zoneIndex == 2 && ProbeFileProcessing.ProbePlugSetting.ShowZoneC;
                    bool showD = zoneIndex == 3 && ProbeFileProcessing.ProbePlugSetting.ShowZoneD;

                    if (showA || showB || showC || showD)
                    {

                        if (zone.IsScratchesAnalysisActive && zone.IsDefectsAnalysisActive)
                        {
                            // Scratches run first and create rows; FillDefects then reuses rows by
                            // criterion index and adds rows when it has more criteria. Example: 2
                            // scratch and 3 defect criteria give 3 rows, the third holding defect
                            // data only.
                            FillScratches(resultTable, dataRowList, meas, measurementId, fileId, zoneIndex);
                            FillDefects(resultTable, dataRowList, meas, measurementId, fileId, zoneIndex);
                            // Index -1 always creates a fresh row, so a summary row with zone name
                            // and diameter but no criterion data is added after the criterion
                            // rows.
                            GetRowForResultTable(resultTable, dataRowList, zone, measurementId, fileId, -1);
                            // Zone status and match ID are set on every row of the zone, including
                            // the summary row.
                            if (meas.MeasurementReaderObject is CmaxV2Measure)
                            {
                                foreach (var row in dataRowList)
                                {
                                    row[ProbeResultTable.ZoneStatus.ToString()] = GetPassFailStatus(zone.Result.AnalysisCompleted, zone.Result.Pass);
                                    row[ProbeResultTable.MatchId.ToString()] = matchId;
                                }
                            }
                            else
                            {
                                // For multi-fiber readers, zone status comes from the fiber
                                // selected by MpoMeasurementIndex. If the fiber results, analysis
                                // results or the zone entry are missing, the rows keep neither
                                // zone status nor match ID.
                                List<Ralsanex.Fip.Models.FiberResult> fiberResults = (meas.MeasurementReaderObject as CmaxV2MultiMeasures3Images).FiberResults;
                                if (fiberResults != null && fiberResults.Count > 0)
                                {
                                    int mpoIndex = ((ProbeMeasurement)meas).MpoMeasurementIndex;
                                    if (fiberResults[mpoIndex].MFAnalysisResults != null)
                                    {
                                        if (fiberResults[mpoIndex].MFAnalysisResults.FiberZoneAnalysisResults.Count > zoneIndex)
                                        {
                                            Ralsanex.Fip.Models.FiberZoneAnalysisResult fiberzanalysisresult = fiberResults[mpoIndex].MFAnalysisResults.FiberZoneAnalysisResults[zoneIndex];
                                            foreach (var row in dataRowList)
                                            {
                                                row[ProbeResultTable.ZoneStatus.ToString()] = GetPassFailStatus(fiberzanalysisresult.AnalysisCompleted, fiberzanalysisresult.Pass);
                                                row[ProbeResultTable.MatchId.ToString()] = matchId;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //No scratch and defect analysis is performed
                        else
                        {
                            // The zone still gets a row with name, diameter and match ID, but no
                            // criteria or zone status.
                            DataRow newRow = GetRowForResultTable(resultTable, dataRowList, zone, measurementId, fileId, -1);
                            newRow[ProbeResultTable.MatchId.ToString()] = matchId;
                            FillDefaultDataInResultRow(newRow);
                        }
                    }
                }
            }
            else
            {
                // Passing a null zone leaves ZoneName and ZoneDiameter empty, so the row carries
                // only file, measurement and match IDs.
                List<DataRow> dataRowList = new List<DataRow>();
                DataRow newRow = GetRowForResultTable(resultTable, dataRowList, null, measurementId, fileId, -1);
                newRow[ProbeResultTable.MatchId.ToString()] = matchId;
            }
        }

        /// <summary>
        /// Tries each supported UI culture in turn, switching the current thread's UI culture. It
        /// returns true when zoneName equals the resource text for the zone named by p in any of
        /// them. The starting culture is restored before returning. Only the four listed zone
        /// labels are recognised; any other p returns false after trying every culture.
        /// </summary>
        private bool CompareZone(string zoneName, string p)
        {
            bool isequal = false;
            var today = System.Threading.Thread.CurrentThread.CurrentUICulture;
            foreach (var cultureInfo in UICulture.AllSupportedCultureInfoList)
            {
                // Resources.Zone1 to Zone4 are read after this switch, so each pass compares
                // against that culture's text.
                system.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
                switch (p)
                {
                    case "A: Core":
                        if (zoneName == Resources.Zone1)
                        {
                            isequal = true;
                        }
                        break;
                    case "B: Cladding":
                        if (zoneName == Resources.Zone2)
                        {
                            isequal = true;
                        }
                        break;
                    case "C: Adhesive":
                        if (zoneName == Resources.Zone3)
                        {
                            isequal = true;
                        }
                        break;
                    case "D: Contact":
                        if (zoneName == Resources.Zone4)
                        {
                            isequal = true;
                        }
                        break;
                    default:
                        break;
                }
                if (isequal)
                {
                    break;
                }
            }
            system.Threading.Thread.CurrentThread.CurrentUICulture = today;
            return isequal;

        }

        /// <summary>
        /// Marks every scratch and defect criteria, threshold and count column "---" for a zone
        /// where the two analyses are not both active. The status columns are left empty.
        /// </summary>
        private void FillDefaultDataInResultRow(DataRow newRow)
        {
            newRow[ProbeResultTable.ScratchesCriteria.ToString()] = "---";
            newRow[ProbeResultTable.ScratchesThreshold.ToString()] = "---";
            newRow[ProbeResultTable.ScratchesCount.ToString()] = "---";

            newRow[ProbeResultTable.DefectsCriteria.ToString()] = "---";
            newRow[ProbeResultTable.DefectsThreshold.ToString()] = "---";
            newRow[ProbeResultTable.DefectsCount.ToString()] = "---";
        }



        /// <summary>
        /// Writes one defect criterion per row, reusing rows from dataRowList by criterion index.
        /// Criteria text comes from the minimum and maximum size. Counts and status come from the
        /// zone result for CmaxV2Measure readers and from the selected fiber's zone result
        /// otherwise. An incomplete analysis shows count "---".
        /// </summary>
        private void FillDefects(DataTable resultTable, List<DataRow> dataRowList, IMeasurement meas, int measureMentId, int fileId, int zoneIndex)
        {
            Ralsanex.Fip.Models.AnalysisSetup analysisSetup = (meas.MeasurementReaderObject is CmaxV2Measure) ? (meas.MeasurementReaderObject as CmaxV2Measure).AnalysisSetup : (meas.MeasurementReaderObject as CmaxV2MultiMeasures3Images).AnalysisSetup;
            Ralsanex.Fip.Models.Zone zone = analysisSetup.Zones[zoneIndex];

            foreach (var defectsCriteria in zone.DefectsCriteria)
            {
                // IndexOf gives the position of the first equal criterion. That position also
                // selects the row to reuse and the result entry to read.
                int criteriaIndex = zone.DefectsCriteria.IndexOf(defectsCriteria);
                DataRow newRow = GetRowForResultTable(resultTable, dataRowList, zone, measureMentId, fileId, criteriaIndex);
                newRow[ProbeResultTable.DefectsCriteria.ToString()] = ProbeFileProcessing.SetCriteriaString(defectsCriteria.MinimumSize, defectsCriteria.MaximumSize);
                int tolerenceCount = analysisSetup.Zones[zoneIndex].DefectsCriteria[criteriaIndex].ToleranceCount;
                // A tolerance of int.MaxValue means no limit and is shown as "any"; a tolerance of
                // 3 is shown as "3".
                newRow[ProbeResultTable.DefectsThreshold.ToString()] = (tolerenceCount == int.MaxValue) ? "any" : tolerenceCount.ToString();

                if (meas.MeasurementReaderObject is CmaxV2Measure)
                {
                    newRow[ProbeResultTable.DefectsCount.ToString()] = zone.Result.AnalysisCompleted ? defectsCriteria.Results.Imperfections.Count.ToString() : "---";
                    if (zone.IsDefectsAnalysisActive && zone.Result.AnalysisCompleted)
                    {
                        // Status is one icon covering all defect criteria of the zone. It is pass
                        // only when every criterion passed, so every defect row of the zone gets
                        // the same value.
                        newRow[ProbeResultTable.DefectsStatus.ToString()] = GetPassFailStatus(zone.DefectsCriteria);

                    }
                    else
                    {
                        newRow[ProbeResultTable.DefectsStatus.ToString()] = null;
                    }
                }
                else
                {
                    // Multi-fiber lookup. With no fiber results, no analysis results for the
                    // selected fiber, or too few zone results, count and status stay unset on the
                    // row.
                    List<Ralsanex.Fip.Models.FiberResult> fiberResults = (meas.MeasurementReaderObject as CmaxV2MultiMeasures3Images).FiberResults;

                    if (fiberResults != null && fiberResults.Count > 0)
                    {
                        int mpoIndex = ((ProbeMeasurement)meas).MpoMeasurementIndex;
                        if (fiberResults[mpoIndex].MFAnalysisResults != null)
                        {
                            if (fiberResults[mpoIndex].MFAnalysisResults.FiberZoneAnalysisResults.Count > zoneIndex)
                            {
                                FiberZoneAnalysisResult fiberzanalysisresult = fiberResults[mpoIndex].MFAnalysisResults.FiberZoneAnalysisResults[zoneIndex];
                                // The result list is read at the same criteriaIndex as the setup
                                // criteria, so an entry must exist at that position.
                                newRow[ProbeResultTable.DefectsCount.ToString()] = fiberzanalysisresult.AnalysisCompleted ? fiberzanalysisresult.Defects[criteriaIndex].Results.Imperfections.Count.ToString() : "---";
                                if (fiberzanalysisresult.IsDefectsAnalysisActive && fiberzanalysisresult.AnalysisCompleted)
                                {
                                    newRow[ProbeResultTable.DefectsStatus.ToString()] = GetPassFailStatus(fiberzanalysisresult.Defects);
                                }
                                else
                                {
                                    newRow[ProbeResultTable.DefectsStatus.ToString()] = null;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one scratch criterion per row, the same way FillDefects handles defects. Because
        /// FillProbeResult calls it first, it creates the rows that FillDefects later reuses by
        /// index.
        /// </summary>
        private void FillScratches(DataTable resultTable, List<DataRow> dataRowList, IMeasurement meas, int measureMentId, int fileId, int zoneIndex)
        {
            Ralsanex.Fip.Models.AnalysisSetup analysisSetup = (meas.MeasurementReaderObject is CmaxV2Measure) ? (meas.MeasurementReaderObject as CmaxV2Measure).AnalysisSetup : (meas.MeasurementReaderObject as CmaxV2MultiMeasures3Images).AnalysisSetup;
            Ralsanex.Fip.Models.Zone zone = analysisSetup.Zones[zoneIndex];

            foreach (var scratchesCriteria in zone.ScratchesCriteria)
            {
                int criteriaIndex = zone.ScratchesCriteria.IndexOf(scratchesCriteria);
                DataRow newRow = GetRowForResultTable(resultTable, dataRowList, zone, measureMentId, fileId, criteriaIndex);
                // The criteria text comes from the minimum and maximum size, formatted by
                // ProbeFileProcessing.SetCriteriaString.
                newRow[ProbeResultTable.ScratchesCriteria.ToString()] = ProbeFileProcessing.SetCriteriaString(scratchesCriteria.MinimumSize, scratchesCriteria.MaximumSize);

                // A tolerance of int.MaxValue means no limit and is shown as "any"; any other
                // count is shown as its number.
                int tolerenceCount = analysisSetup.Zones[zoneIndex].ScratchesCriteria[criteriaIndex].ToleranceCount;
                newRow[ProbeResultTable.ScratchesThreshold.ToString()] = (tolerenceCount == int.MaxValue) ? "any" : tolerenceCount.ToString();

                if (meas.MeasurementReaderObject is CmaxV2Measure)
                {
                    // The count is the number of imperfections found for this criterion once the
                    // zone analysis completed; otherwise it is "---".
                    newRow[ProbeResultTable.ScratchesCount.ToString()] = zone.Result.AnalysisCompleted ? scratchesCriteria.Results.Imperfections.Count.ToString() : "---";

                    if (zone.IsScratchesAnalysisActive && zone.Result.AnalysisCompleted)
                    {
                        // Pass only when every scratch criterion of the zone passed, so all
                        // scratch rows of the zone share this icon.
                        newRow[ProbeResultTable.ScratchesStatus.ToString()] = GetPassFailStatusScratch(zone.ScratchesCriteria); 
                    }
                    else
                    {
                        newRow[ProbeResultTable.DefectsStatus.ToString()] = null;
                    }
                }
                else
                {
                    // Multi-fiber lookup. Count and status come from the zone result of the fiber
                    // selected by MpoMeasurementIndex, and stay unset when any level is missing.
                    List<Ralsanex.Fip.Models.FiberResult> fiberResults = (meas.MeasurementReaderObject as CmaxV2MultiMeasures3Images).FiberResults;

                    if (fiberResults != null && fiberResults.Count > 0)
                    {
                        int mpoIndex = ((ProbeMeasurement)meas).MpoMeasurementIndex;
                        if (fiberResults[mpoIndex].MFAnalysisResults != null)
                        {
                            if (fiberResults[mpoIndex].MFAnalysisResults.FiberZoneAnalysisResults.Count > zoneIndex)
                            {
                                FiberZoneAnalysisResult fiberzanalysisresult = fiberResults[mpoIndex].MFAnalysisResults.FiberZoneAnalysisResults[zoneIndex];
                                newRow[ProbeResultTable.ScratchesCount.ToString()] = fiberzanalysisresult.AnalysisCompleted ? fiberzanalysisresult.Scratches[criteriaIndex].Results.Imperfections.Count.ToString() : "---";
                                if (fiberzanalysisresult.IsScratchesAnalysisActive && fiberzanalysisresult.AnalysisCompleted)
                                {
                                    newRow[ProbeResultTable.ScratchesStatus.ToString()] = GetPassFailStatusScratch(fiberzanalysisresult.Scratches);
                                }
                                else
                                {
                                    newRow[ProbeResultTable.DefectsStatus.ToString()] = null;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the row at index when index lies within dataRowList. Otherwise it creates a row
        /// with measurement and file IDs, plus zone name and diameter when a zone is given, and
        /// adds it to both dataRowList and the table. Example: with 2 rows held, index 1 returns
        /// the second row, while index 2 or -1 creates a third.
        /// </summary>
        private DataRow GetRowForResultTable(DataTable resultTable, List<DataRow> dataRowList,
           Ralsanex.Fip.Models.Zone fipZoneResult, int measureMentId, int fileId, int index)
        {
            DataRow newRow = null;
            if (index > -1 && index < dataRowList.Count)
            {
                newRow = dataRowList[index];
            }
            else
            {
                newRow = resultTable.NewRow();
                newRow[ProbeResultTable.MeasurementId.ToString()] = measureMentId;
                newRow[ProbeResultTable.FileId.ToString()] = fileId;

                if (fipZoneResult != null)
                {
                    newRow[ProbeResultTable.ZoneName.ToString()] = fipZoneResult.Name;
                    // Diameter text is built from the zone's internal and external diameters by
                    // ProbeFileProcessing.GetDiameterString.
                    string diameter = ProbeFileProcessing.GetDiameterString(fipZoneResult.InternalDiameter, fipZoneResult.ExternalDiameter);
                    newRow[ProbeResultTable.ZoneDiameter.ToString()] = diameter;
                }

                dataRowList.Add(newRow);
                resultTable.Rows.Add(newRow);
            }

            return newRow;
        }

        /// <summary>
        /// Returns an empty string for any connector type other than single-fiber or
        /// multiple-fiber.
        /// </summary>
        private string GetConnectorType(ConnectorType connectorType)
        {
            string type = string.Empty;
            if (connectorType == ConnectorType.SingleFiber)
            {
                type = "(SF) Single-Fiber connector";
            }
            else if (connectorType == ConnectorType.MultipleFiber)
            {
                type = "(MF) Multiple-Fiber connector";
            }
            return type;
        }

        /// <summary>
        /// Returns an empty string for any polishing type other than the three listed.
        /// </summary>
        private string GetPolishingType(PolishingType polishingType)
        {
            string type = string.Empty;
            if (polishingType == PolishingType.AnglePhysicalContact)
            {
                type = "(APC) Angle-polished physical contact";
            }
            else if (polishingType == PolishingType.PhysicalContact)
            {
                type = "(PC) Physical contact";
            }
            else if (polishingType == PolishingType.UltraPhysicalContact)
            {
                type = "(UPC) Ultra-polished physical contact";
            }
            return type;
        }

        /// <summary>
        /// Returns an empty string for any fiber type other than single-mode or multiple-mode.
        /// </summary>
        private string GetFiberType(Ralsanex.Fip.Models.FiberType fiberType)
        {
            string type = string.Empty;
            if (fiberType == Ralsanex.Fip.Models.FiberType.SingleMode)
            {
                type = "(SM) Single-Mode fiber";
            }
            else if (fiberType == Ralsanex.Fip.Models.FiberType.MultipleMode)
            {
                type = "(MM) Multiple-Mode fiber";
            }
            return type;
        }

        /// <summary>
        /// Method to get the count of pass scenarios.
        /// </summary>
        private int GetPassCount(IMeasurement meas)
        {
            // Counts passing ProbeMeasurement items across the whole test file, and returns -1
            // when the file is aborted. A CmaxV2Measure item counts 1 when its setup result passes
            // and 0 without a setup. Another item counts 1 when no non-null zone result of its
            // selected fiber failed, which includes an empty zone list, and is skipped when its
            // results are missing. Example: items that pass, fail and lack a setup give 1.
            int passCount = -1;
            if (meas.TestFile.Status != Verdict.Aborted)
            {
                passCount = 0;
                foreach (IMeasurement measurment in meas.TestFile.Measurements)
                {
                    if (measurment is ProbeMeasurement)
                    {
                        if (measurment.MeasurementReaderObject is CmaxV2Measure)
                        {
                            Ralsanex.Fip.Models.AnalysisSetup analysisSetup = (measurment.MeasurementReaderObject as CmaxV2Measure).AnalysisSetup;
                            int passValue = -1;
                            if (analysisSetup == null)
                            {
                                passValue = 0;
                            }
                            else
                            {
                                passValue = (int)(analysisSetup.Result.Pass ? 1 : 0);
                            }
                            if (passValue != -1)
                            {
                                passCount += passValue;
                            }
                        }
                        else
                        {
                            CmaxV2MultiMeasures3Images measObj = measurment.MeasurementReaderObject as CmaxV2MultiMeasures3Images;
                            if (measObj != null)
                            {
                                if (measObj.FiberResults != null && measObj.FiberResults.Count > 0)
                                {
                                    int mpoIndex = ((ProbeMeasurement)measurment).MpoMeasurementIndex;
                                    if (measObj.FiberResults[mpoIndex].MFAnalysisResults != null)
                                    {
                                        bool pass = true;
                                        foreach (var item in measObj.FiberResults[mpoIndex].MFAnalysisResults.FiberZoneAnalysisResults)
                                        {
                                            if (item != null)
                                            {
                                                if (!item.Pass)
                                                {
                                                    pass = false;
                                                    break;
                                                }
                                            }
                                        }
                                        int passValue = -1;
                                        passValue = (int)(pass ? 1 : 0);
                                        if (passValue != -1)
                                        {
                                            passCount += passValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return passCount;
        }

        /// <summary>
        /// Clears all the resources allocated.
        /// </summary>
        private void ClearResources()
        {
        }

        /// <summary>
        /// Numbers file names from 1 in first-seen order, and a repeated name gets its existing
        /// number back. Example: "a", "b", "a" give 1, 2, 1. Names are compared with the
        /// dictionary's default case-sensitive comparer.
        /// </summary>
        private int GetFileId(string fileName, Dictionary<string, int> fileIdList)
        {
            int fileId = -1;
            if (fileIdList.ContainsKey(fileName))
            {
                fileId = fileIdList[fileName];
            }
            else
            {
                fileId = fileIdList.Keys.Count + 1;
                fileIdList.Add(fileName, fileId);
            }
            return fileId;
        }

        /// <summary>
        /// Looks up the MatchedMeasurements row for this measurement's window ID and escaped full
        /// file name, and returns its MatchID plus 1, or -1 when no row matches. A MatchID of "0"
        /// gives 1, so matched IDs start at 1 like name-based ones. A non-numeric MatchID throws,
        /// which ends FillTables with false.
        /// </summary>
        private int GetFileId(DataTable matchedMeasurements, IMeasurement meas)
        {
            int measurementId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            int fileId = -1;
            List<DataRow> rows = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>
            {
                 { "MeasurementID", measurementId},
                 { "FullFileName", Utilities.ReplaceEscapeChars(meas.TestFile.FileName) },
            }, matchedMeasurements);
            if (rows.Count > 0)
            {
                fileId = Convert.ToInt32(rows[0]["MatchID"].ToString()) + 1;
            }

            return fileId;
        }

        /// <summary>
        /// Appends the next ID, list count plus 1, to the file's list and returns it. The first
        /// call for a file creates the list holding 1. IDs therefore run 1, 2, 3 per file, and the
        /// lists later drive the OLM placeholders.
        /// </summary>
        private int GetMeasurementId(int fileId, Dictionary<int, List<int>> measurementIdList)
        {
            int measurementId = -1;

            if (measurementIdList.ContainsKey(fileId))
            {
                var measId = measurementIdList[fileId];
                measurementId = measId.Count + 1;
                measId.Add(measurementId);
            }
            else
            {
                List<int> measurementIds = new List<int>();
                measurementIds.Add(1);
                measurementId = 1;
                measurementIdList.Add(fileId, measurementIds);
            }
            return measurementId;
        }

        /// <summary>
        /// Merges a new text value into a list of values separated by "; ". The old value is split
        /// on ';' and each part trimmed before a case-sensitive comparison, so "A; B" plus "B"
        /// stays "A; B". An empty new value keeps the old one, and an empty old value is replaced.
        /// Anything else is appended, so "A" plus "C" gives "A; C".
        /// </summary>
        private string GetField(string oldValue, string newValue)
        {
            string distinctValues = string.Empty;
            List<string> oldValues = new List<string>(oldValue.Split(";".ToCharArray()));
            if (oldValues.Find(value => value.Trim() == newValue) is not null || newValue.Equals(string.Empty))
            {
                distinctValues = oldValue;
            }
            else if (oldValue.Equals(string.Empty))
            {
                distinctValues = newValue;
            }
            else
            {
                distinctValues = oldValue + "; " + newValue;
            }
            return distinctValues;
        }

        /// <summary>
        /// True when the table exists, has rows and a "MatchID" query returns at least one row. A
        /// null or empty table gives false without querying.
        /// </summary>
        private bool CheckMatchId(DataTable table, string matchId)
        {
            bool isPresent = false;
            if (table != null && table.Rows.Count > 0)
            {
                List<DataRow> rows = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { "MatchID", matchId } }, table);
                if (rows.Count > 0)
                {
                    isPresent = true;
                }
            }
            return isPresent;
        }

        /// <summary>
        /// Returns the first row whose "MatchID" matches, or null for a null table, an empty table
        /// or no match. Callers must handle the null.
        /// </summary>
        private DataRow GetMatchedRow(DataTable table, string matchId)
        {
            DataRow row = null;
            if (table != null && table.Rows.Count > 0)
            {
                List<DataRow> rows = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { "MatchID", matchId } }, table);
                if (rows.Count > 0)
                {
                    row = rows[0];
                }
            }
            return row;
        }

        /// <summary>
        /// Same as the match ID overload, but with every key and value of queriedparameters passed
        /// to the query. It returns the first row found or null.
        /// </summary>
        private DataRow GetMatchedRow(DataTable table, Dictionary<string, object> queriedparameters)
        {
            DataRow row = null;
            if (table != null && table.Rows.Count > 0)
            {
                List<DataRow> rows = Utilities.GetQueriedRowsFromDataTable(queriedparameters, table);
                if (rows.Count > 0)
                {
                    row = rows[0];
                }
            }
            return row;
        }

        /// <summary>
        /// Picks the icon for a stored status merged with a new verdict. With no stored integer it
        /// returns the verdict's own icon. Otherwise: Pass shows a stored Warning or Fail, else
        /// pass; Fail always shows fail; Warning shows warning unless the stored status is Fail;
        /// Aborted keeps the stored status's icon.
        /// </summary>
        private object GetPassFailStatusIcon(object earlierStatus, Verdict verdict)
        {
            object passFail = null;
            int status = -1;

            // Null, empty and non-numeric stored values take the else branch, as on the first
            // measurement written to a row.
            if (earlierStatus is not null && earlierStatus.ToString() != string.Empty && Int32.TryParse(earlierStatus.ToString(), out status))
            {
                passFail = GetPassFailStatus((Verdict)status);
                switch (verdict)
                {
                    case Verdict.Pass:
                        switch (status)
                        {
                            case (int)Verdict.Warning:
                                passFail = GetWarningIcon();
                                break;
                            case (int)Verdict.Fail:
                                passFail = GetPassFailIcon(false);
                                break;
                            default:
                                passFail = GetPassFailIcon(true);
                                break;
                        }

                        break;
                    case Verdict.Fail:
                        passFail = GetPassFailIcon(false);
                        break;
                    case Verdict.Warning:
                        if (status != (int)Verdict.Fail)
                        {
                            passFail = GetWarningIcon();
                        }
                        break;
                    case Verdict.Aborted:
                        if (status == (int)Verdict.Aborted)
                        {
                            passFail = null;
                        }
                        break;
                }
            }
            else
            {
                passFail = GetPassFailStatus(verdict);
            }
            return passFail;
        }

        /// <summary>
        /// Maps a verdict to its cached icon. Aborted and any verdict not listed give null.
        /// </summary>
        private object GetPassFailStatus(Verdict verdict)
        {
            object passFail = null;

            switch (verdict)
            {
                case Verdict.Fail:
                    passFail = GetPassFailIcon(false);
                    break;
                case Verdict.Pass:
                    passFail = GetPassFailIcon(true);
                    break;
                case Verdict.Warning:
                    passFail = GetWarningIcon();
                    break;
                case Verdict.Aborted:
                    passFail = null;
                    break;
            }

            return passFail;
        }

        /// <summary>
        /// Merges the new verdict into the stored integer status and returns an int. Fail outranks
        /// Warning, which outranks Pass; Aborted survives only when the stored status is already
        /// Aborted or missing. Example: stored Warning plus Pass gives Warning, stored Pass plus
        /// Aborted gives Pass, and stored Aborted plus Pass gives Pass.
        /// </summary>
        private int GetPassFailStatus(object earlierStatus, Verdict verdict)
        {
            int passFail = -1;
            int status = -1;

            if (earlierStatus is not null && earlierStatus.ToString() != string.Empty && Int32.TryParse(earlierStatus.ToString(), out status))
            {
                passFail = status;
                switch (verdict)
                {
                    case Verdict.Pass:
                        switch (status)
                        {
                            case (int)Verdict.Warning:
                                break;
                            case (int)Verdict.Fail:
                                break;
                            default:
                                passFail = (int)verdict;
                                break;
                        }
                        break;
                    case Verdict.Fail:
                        passFail = (int)verdict;
                        break;
                    case Verdict.Warning:
                        if (status == (int)Verdict.Fail)
                        {
                            break;
                        }
                        passFail = (int)verdict;
                        break;
                    case Verdict.Aborted:
                        if (status == (int)Verdict.Aborted)
                        {
                            passFail = (int)verdict;
                        }
                        break;
                }
            }
            else
            {
                passFail = (int)verdict;
            }
            return passFail;
        }

        /// <summary>
        /// The only public helper. It joins the MatchedMeasurements MatchID, empty when no row
        /// matches, and the file ID with "_", so one MatchID used with different file IDs yields
        /// distinct match IDs.
        /// </summary>
        public string GetMatchId(DataTable matchedMeasurements, IMeasurement meas, int fileId)
        {
            int measurementId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            string matchId = string.Empty;
            List<DataRow> rows = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { "MeasurementID", measurementId },
                { "FullFileName", Utilities.ReplaceEscapeChars(meas.TestFile.FileName) }}, matchedMeasurements);

            if (rows.Count > 0)
            {
                matchId = rows[0]["MatchID"].ToString();
            }
            matchId = matchId + "_" + fileId.ToString();
            return matchId;
        }

        /// <summary>
        /// Like CheckMatchId, but the caller chooses the column. The value is passed as a string,
        /// for example a file ID of 3 as "3".
        /// </summary>
        private bool CheckId(DataTable table, string idNmae, string matchId)
        {
            bool isPresent = false;
            if (table != null && table.Rows.Count > 0)
            {
                List<DataRow> rows = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { idNmae, matchId } }, table);
                if (rows.Count > 0)
                {
                    isPresent = true;
                }
            }
            return isPresent;
        }

        /// <summary>
        /// True when the table exists, has rows, and GetQueriedRowsFromDataTable returns at least
        /// one row for the whole dictionary.
        /// </summary>
        private bool CheckId(DataTable table, Dictionary<string, object> queriedparameters)
        {
            bool isPresent = false;
            if (table != null && table.Rows.Count > 0)
            {
                List<DataRow> rows = Utilities.GetQueriedRowsFromDataTable(queriedparameters, table);
                if (rows.Count > 0)
                {
                    isPresent = true;
                }
            }
            return isPresent;
        }

        /// <summary>
        /// Pass only when every criterion's result passes. An empty list counts as pass because a
        /// pass count of 0 equals the list count of 0.
        /// </summary>
        private object GetPassFailStatus(List<Criterion<Defect>> resultCollection)
        {
            int passCount = 0;
            foreach (var crietria in resultCollection)
            {
                passCount += crietria.Results.Pass ? 1 : 0;
            }
            bool pass = (passCount == resultCollection.Count);
            return GetPassFailIcon(pass);
        }

        /// <summary>
        /// Same rule as the defect overload: pass only when all scratch criteria passed, and an
        /// empty list passes.
        /// </summary>
        private object GetPassFailStatusScratch(List<Criterion<Scratch>> resultCollection)
        {
            int passCount = 0;
            foreach (var crietria in resultCollection)
            {
                passCount += crietria.Results.Pass ? 1 : 0;
            }
            bool pass = (passCount == resultCollection.Count);
            return GetPassFailIcon(pass);
        }

        /// <summary>
        /// Returns no icon for a null or aborted test file. Otherwise it returns the pass icon only
        /// for Pass, so Warning shows the fail icon.
        /// </summary>
        private object GetPassFailStatus(ITestFile iTestFile)
        {
            object status = null;

            if (iTestFile is not null && iTestFile.Status != Verdict.Aborted)
            {
                status = GetPassFailIcon(iTestFile.Status == Verdict.Pass);
            }

            return status;
        }

        /// <summary>
        /// No icon is shown until the analysis has completed; after that, the icon follows status.
        /// </summary>
        private object GetPassFailStatus(bool analysisCompleted, bool status)
        {
            object passFail = null;
            if (analysisCompleted)
            {
                passFail = GetPassFailIcon(status);
            }
            return passFail;
        }

        /// <summary>
        /// Returns null for items that are not ProbeMeasurement and for aborted verdicts. Any other
        /// non-Pass verdict, Warning included, gives the fail icon.
        /// </summary>
        private object GetPassFailStatus(IMeasurement meas)
        {
            object status = null;
            if (meas is ProbeMeasurement measurement && measurement.Status != Verdict.Aborted)
            {
                status = GetPassFailIcon(((ProbeMeasurement)meas).Status == Verdict.Pass);
            }

            return status;
        }

        /// <summary>
        /// Returns the cached pass or fail image, loading it from PassFailImages on first use. An
        /// exception while loading is swallowed and null is returned. A null image is not cached,
        /// so the next call tries again.
        /// </summary>
        private object GetPassFailIcon(bool pass)
        {
            object passFail = null;
            try
            {
                if (pass)
                {
                    if (passIcon is not null)
                    {
                        passFail = passIcon;
                    }
                    else
                    {
                        passIcon = PassFailImages.GetPassFailImage(Verdict.Pass);
                        passFail = passIcon;
                    }
                }
                else
                {
                    if (failIcon is not null)
                    {
                        passFail = failIcon;
                    }
                    else
                    {
                        failIcon = PassFailImages.GetPassFailImage(Verdict.Fail);
                        passFail = failIcon;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return passFail;
        }

        /// <summary>
        /// Builds the warning image once from the Warning_32 icon through a CustomPictureBox, keeps
        /// the image and disposes the picture box. Later calls return the kept image.
        /// </summary>
        private object GetWarningIcon()
        {
            
            if (warningIcon is not null)
            {
                return warningIcon;
            }
            CustomPictureBox cPicBox = new CustomPictureBox(Resources.Warning_32.ToBitmap());
            warningIcon = cPicBox.GetImage();
            cPicBox.Dispose();
            return warningIcon;
            
        }
    }
}
