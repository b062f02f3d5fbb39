/*
 * Copies OLM measurement data into the report DataSet's tables, keyed by a file id, a per-file
 * measurement number and a match id string. FillTables walks the measurements, skipping non-OLM
 * and configuration ones, and derives the keys from the MatchedMeasurements table. It then fills
 * or refreshes each table in turn. Per-file tables merge values from several measurements through
 * GetField, while per-measurement tables have earlier rows removed and rebuilt. The OTDR probe
 * table keeps one row per match id, whose pass/fail status and icon are combined across
 * measurements, with icons cached in two fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.Common.Olm;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OtdrOlm.UI.Enum;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.LinkViewData.DataTransferObjects;
using Ralsanex.FastReporter.LinkViewUI.LinkViewFramework;
using Ralsanex.FastReporter.Contracts.SectionInfo;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Contracts.ObjectModel;
using Ralsanex.FastReporter.Common.UI.Controls;
using System.Drawing;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Umm;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    class OlmFipTables
    {
        /// <summary>
        /// The DataSet given at construction; every Fill method edits its tables in place.
        /// </summary>
        readonly DataSet reportDataSet;
        /// <summary>
        /// Name of the DataSet table that holds one row per match id with its combined pass/fail
        /// result.
        /// </summary>
        const string OTDRPROBEMATCHID = "OTDRPROBEMatchID";
        /// <summary>
        /// Column name used to read the match id from matched rows and to stamp it onto rows added
        /// by the report builder.
        /// </summary>
        public const string MATCH_ID = "MatchID";
        /// <summary>
        /// Pass and fail images are created on first use in GetPassFailIcon and reused for later
        /// rows.
        /// </summary>
        private System.Drawing.Image passIcon;
        private System.Drawing.Image failIcon;

        public OlmFipTables(DataSet ds)
        {
            this.reportDataSet = ds;
        }

        /// <summary>
        /// Always returns true once the loop ends. A measurement whose file isn't found in the
        /// matched table gets file id -1 and is still written.
        /// </summary>
        public bool FillTables(List<string> tableList, List<IMeasurement> list)
        {
            DataTable matchedMeasurements = this.reportDataSet.Tables["CustomIdentification"];
            DataTable olmGeneralInformation = this.reportDataSet.Tables["OLMGeneralInformation"];
            DataTable olmResult = this.reportDataSet.Tables["OlmResults"];
            DataTable cableParameters = this.reportDataSet.Tables["OLMThresholds"];
            DataTable matchedTraces = this.reportDataSet.Tables["MatchedMeasurements"];
      DataTable otdrprobeTable = this.reportDataSet.Tables[OTDRPROBEMATCHID];
      DataTable olmTable = this.reportDataSet.Tables["OLMElementTable"];
            DataTable olmMeasurementTable = this.reportDataSet.Tables["OLMMeasurementInformation"];

            int index = 0;
            int measCount = 0;
            // Starts at 999999 and rises by one per processed measurement. It is passed to the
            // builder as a measurement number far from the small per-file counts, then used to
            // find and relabel the rows the builder added.
            int orlcsmNxretFiberCount = 999999;
            ReportDatabaseBuilder reportDbbuilder = new ReportDatabaseBuilder();
            // Maps each file id to the measurement numbers handed out so far; GetMeasurementId
            // reads and extends it.
            Dictionary<int, List<int>> fileVsMeasIdList = new Dictionary<int, List<int>>();

            foreach (IMeasurement meas in list)
            {
                // Only OLM measurements whose type is not the configuration type are processed;
                // any other measurement writes no rows.
                if (meas is OlmMeasurment && (!(meas.MeasurementType == iOLM.Properties.Resources.MeasurementTypeIOLM_Config)))
                {
                    index = GetFileId(matchedTraces, meas);
                    measCount = GetMeasurementId(index, fileVsMeasIdList);

                    // The match id embeds the file id, so GetFileId must run before this call.
                    string matchId = GetMatchId(matchedTraces, meas, index);
                    FillOtdrProbeMatchTable(otdrprobeTable, matchId, meas);

                    Ralsanex.Olm.OlmMeasurement olmmeas = meas.MeasurementReaderObject as Ralsanex.Olm.OlmMeasurement;
                    FillOlmGeneralinformation(olmGeneralInformation, meas, index, matchId);
                    FillCustomIdentification(matchedMeasurements, meas, index, matchId);
                    FillOlmResults(olmResult, reportDbbuilder, meas, index, measCount, matchId);
                    // Order matters for thresholds and the element table. First, rows already
                    // holding this key are removed. Next, the builder adds fresh rows using the
                    // high counter. Finally, SetFileIdAndMatchId rewrites their keys. The same
                    // counter value must reach all three steps.
                    RemoveRowsFilledinFipPlug(cableParameters, index, measCount, matchId);
                    reportDbbuilder.FillOlmThresholds(this.reportDataSet, olmmeas, orlcsmNxretFiberCount);
                    SetFileIdAndMatchId(cableParameters, index, orlcsmNxretFiberCount, measCount, matchId);
                    RemoveRowsFilledinFipPlug(olmTable, index, measCount, matchId);
                    reportDbbuilder.FillOlmTable(this.reportDataSet, meas, orlcsmNxretFiberCount, olmmeas);
                    SetFileIdAndMatchId(olmTable, index, orlcsmNxretFiberCount, measCount, matchId);
                    FillOlmMeasurementInformation(olmMeasurementTable, reportDbbuilder, meas, index, measCount, matchId);

                    // Advanced only for processed measurements, so each one gets a distinct
                    // counter value.
                    orlcsmNxretFiberCount++;
                }
            }
            ClearResources();
            return true;
        }

        /// <summary>
        /// Adds a row for an unseen match id, with Id set to the row count before the add, so ids
        /// run 0, 1, 2 in insertion order. It then merges this measurement's status into that row.
        /// </summary>
        private void FillOtdrProbeMatchTable(DataTable otdrProbeMatchTable, string matchId, IMeasurement meas)
        {
            Dictionary<String, Object> queriedParameters = new Dictionary<string, object>();
            List<DataRow> resultRows;

            if (otdrProbeMatchTable != null && !CheckId(otdrProbeMatchTable, MATCH_ID, matchId))
            {
                DataRow newRow = otdrProbeMatchTable.NewRow();
                newRow[OLMFIPTables.OtdrprobeMatchId.Id.ToString()] = otdrProbeMatchTable.Rows.Count;
                newRow[OLMFIPTables.OtdrprobeMatchId.MatchId.ToString()] = matchId;
                otdrProbeMatchTable.Rows.Add(newRow);
            }

            queriedParameters.Clear();
            queriedParameters.Add(OLMFIPTables.OtdrprobeMatchId.MatchId.ToString(), matchId);
            resultRows = GetMatchedRow(otdrProbeMatchTable, queriedParameters);
            if (resultRows.Count > 0)
            {
                // Status is written before the icon because the icon is computed from the status
                // just stored, with the same verdict applied again.
                resultRows[0][OLMFIPTables.OtdrprobeMatchId.PassFailStatus.ToString()] = GetPassFailStatus(resultRows[0][OLMFIPTables.OtdrprobeMatchId.PassFailStatus.ToString()], meas.Status);
                resultRows[0][OLMFIPTables.OtdrprobeMatchId.PassFailStatusIcon.ToString()] = GetPassFailStatusIcon(resultRows[0][OLMFIPTables.OtdrprobeMatchId.PassFailStatus.ToString()], meas.Status);
            }
        }

        /// <summary>
        /// Drops any result rows already stored for this key and adds one row per link result, so a
        /// repeat call for the same key replaces rows rather than duplicating them.
        /// </summary>
        private void FillOlmResults(DataTable olmResult, ReportDatabaseBuilder reportDbbuilder, IMeasurement meas, int fileId, int measurementId, string matchId)
        {
            Dictionary<string, Object> queriedParameters = new Dictionary<string, Object>();

            Ralsanex.Olm.OlmMeasurement olmMeas = (meas.MeasurementReaderObject as Ralsanex.Olm.OlmMeasurement);

            queriedParameters.Clear();
            queriedParameters.Add("FileID", fileId);
            queriedParameters.Add("matchid", matchId);
            queriedParameters.Add("MeasurementID", measurementId);

            List<DataRow> foundRows = GetMatchedRow(olmResult, queriedParameters);
            if (foundRows.Count > 0)
            {
                foreach (DataRow row in foundRows)
                {
                    olmResult.Rows.Remove(row);
                }
            }

            foreach (LinkResult result in olmMeas.LinkResults)
            {
                DataRow newrow = null;
                newrow = olmResult.NewRow();
                newrow["FileID"] = fileId;
                newrow["matchid"] = matchId;
                newrow["MeasurementID"] = measurementId;
                olmResult.Rows.Add(newrow);

                String formattedWavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(result.Wavelength);
                // Multimode wavelengths are shown in nanometres with three decimals instead of the
                // formatter's output; for example, a stored 850e-9 gives "850.000".
                if (olmMeas.OtdrTraceType == OtdrTraceType.Multimode)
                {
                    formattedWavelength = ((result.Wavelength) * Math.Pow(10, 9)).ToString("F3");
                }
                newrow["Wavelength"] = formattedWavelength;

                // A NaN ORL is still formatted, but its status is Disabled instead of coming from
                // the builder. Loss below follows the same rule and also passes the
                // under-estimated flag to the formatter.
                if (!Double.IsNaN(result.Orl))
                {
                    newrow["LinkORL"] = OtdrFormatter.CurrentFormatter.FormatOrl(result.Orl, false);
                    newrow["LinkORLStatus"] = reportDbbuilder.GetOrlStatus(result, meas);
                }
                else
                {
                    newrow["LinkORL"] = OtdrFormatter.CurrentFormatter.FormatOrl(result.Orl, false);
                    newrow["LinkORLStatus"] = Verdict.Disabled;
                }
                if (!Double.IsNaN(result.Loss))
                {
                    newrow["LinkLoss"]
                        = OtdrFormatter.CurrentFormatter.FormatLoss(result.Loss, result.UnderEstimatedLoss ? EventStatus.UnderEstimatedLoss : EventStatus.None, false);
                    newrow["LinkLossStatus"] = reportDbbuilder.GetLossStatus(result, meas);
                }
                else
                {
                    newrow["LinkLoss"]
                        = OtdrFormatter.CurrentFormatter.FormatLoss(result.Loss, result.UnderEstimatedLoss ? EventStatus.UnderEstimatedLoss : EventStatus.None, false);
                    newrow["LinkLossStatus"] = Verdict.Disabled;
                }
                // Propagation delay is written only for multimode measurements, scaled by 10^6
                // before formatting; for other measurements the column is left unset.
                if (OtdrOlmConversionHelper.IsMultiModeMeasurement(olmMeas))
                {
                    if (!Double.IsNaN(result.PropagationDelay))
                    {
                        newrow["PropagationDelay"]
                           = OtdrFormatter.CurrentFormatter.FormatLoss(result.PropagationDelay * Math.Pow(10, 6), false);
                    }
                    else
                    {
                        newrow["PropagationDelay"]
                            = OtdrFormatter.CurrentFormatter.FormatLoss(result.PropagationDelay * Math.Pow(10, 6), false);
                    }
                }
            }
        }

        /// <summary>
        /// Finds or creates the row for this file id and match id. A new row always gets
        /// MeasurementID 1 because the lookup ignores the measurement number.
        /// </summary>
        private void FillCustomIdentification(DataTable customIdentifiers, IMeasurement meas, int fileId, string matchId)
        {
            Dictionary<String, Object> queriedParameters = new Dictionary<string, Object>();
            queriedParameters.Clear();
            queriedParameters.Add("FileID", fileId);
            queriedParameters.Add("matchid", matchId);
            List<DataRow> resultRows = GetMatchedRow(customIdentifiers, queriedParameters);
            DataRow newrow = null;
            if (resultRows.Count == 0)
            {
                newrow = customIdentifiers.NewRow();
                newrow["FileID"] = fileId;
                newrow["MeasurementID"] = 1;
                newrow["matchid"] = matchId;
                customIdentifiers.Rows.Add(newrow);
            }
            else
            {
                newrow = resultRows[0];
            }

            // Fills at most five name/value slots, Identifier1 to Identifier5. Null fields don't
            // use a slot, and fields past the fifth are counted but not written. A repeat call for
            // the same row overwrites the slots in order.
            int identifireCount = 1;
            foreach (Field field in meas.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
            {
                if (field != null)
                {
                    if (identifireCount <= 5)
                    {
                        newrow["Identifier" + identifireCount + "Name"] = field.Caption;
                        newrow["Identifier" + identifireCount + "Value"] = field.Value;
                    }
                    identifireCount++;
                }
            }
        }

        /// <summary>
        /// Like FillCustomIdentification, this keeps one row per file id and match id. Most text
        /// columns are merged with GetField, so values from several measurements of the same file
        /// accumulate without repeats.
        /// </summary>
        private void FillOlmGeneralinformation(DataTable olmGeneralInformation, IMeasurement meas, int fileId, string matchId)
        {
            Dictionary<String, Object> queriedParameters = new Dictionary<string, Object>();
            Ralsanex.Olm.OlmMeasurement olmMeas = (meas.MeasurementReaderObject as Ralsanex.Olm.OlmMeasurement);

            queriedParameters.Clear();
            queriedParameters.Add("FileID", fileId);
            queriedParameters.Add("matchid", matchId);

            List<DataRow> resultRows = GetMatchedRow(olmGeneralInformation, queriedParameters);
            DataRow newrow = null;

            if (resultRows.Count == 0)
            {
                newrow = olmGeneralInformation.NewRow();
                newrow["FileID"] = fileId;
                newrow["MeasurementID"] = 1;
                newrow["matchid"] = matchId;
                olmGeneralInformation.Rows.Add(newrow);
            }
            else
            {
                newrow = resultRows[0];
            }

            FieldCollection resultIdentification = meas.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields;
            FieldCollection localAIdentification = meas.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields;
            FieldCollection localBIdentification = meas.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationB")].Fields;

            newrow["FullFileName"] = GetField(newrow["FullFileName"].ToString(),meas.TestFile.FileWindowInfo.FullFileName.DisplayValue);

            newrow["FileName"] = GetField(newrow["FileName"].ToString(),resultIdentification["FileName"].DisplayValue);
            newrow["TestDate"] = GetField(newrow["TestDate"].ToString(),resultIdentification["Test date"].DisplayValue);
            newrow["TestTime"]=GetField(newrow["TestTime"].ToString(),resultIdentification["Test time"].DisplayValue);
            newrow["JobID"] = GetField(newrow["JobID"].ToString(),resultIdentification["Job ID"].DisplayValue);
            newrow["Company"] = GetField(newrow["Company"].ToString(), resultIdentification["Company"].DisplayValue);
            newrow["Customer"] = GetField(newrow["Customer"].ToString(), resultIdentification["Customer"].DisplayValue);
            newrow["Operator"] = GetField(newrow["Operator"].ToString(), resultIdentification["Operator A"].DisplayValue);
            // Direction, analysis version and certification config are overwritten by each
            // measurement instead of being merged.
            newrow["Direction"] = OlmFileProcessing.GetDirectionString(Common.Utilities.GetDirectionString(meas.Direction));

            // Unit details come from location A for AB and from location B for BA; any other
            // direction leaves these columns as they were.
            switch (meas.Direction)
            {
                case MeasurementDirection.AB:
                    newrow["UnitModel"] = GetField(newrow["UnitModel"].ToString(), localAIdentification["Unit model"].DisplayValue);
                    newrow["UnitSerialNo"] = GetField(newrow["UnitSerialNo"].ToString(),localAIdentification["Unit Serial Number"].DisplayValue);
                    newrow["CalibrationDate"] = GetField(newrow["CalibrationDate"].ToString(), localAIdentification["Calibration date A"].DisplayValue);
                    break;
                case MeasurementDirection.BA:
                    newrow["UnitModel"] = GetField(newrow["UnitModel"].ToString(),localBIdentification["Unit model"].DisplayValue);
                    newrow["UnitSerialNo"] = GetField(newrow["UnitSerialNo"].ToString(),localBIdentification["Unit Serial Number"].DisplayValue);
                    newrow["CalibrationDate"] = GetField(newrow["CalibrationDate"].ToString(),localBIdentification["Calibration date B"].DisplayValue);
                    break;
            }
            newrow["Comments"] = GetField(newrow["Comments"].ToString(),meas.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("AdditionalInformation")].Fields["Comments"].DisplayValue);

            newrow["AnalysisVersion"] = meas.MeasurementData[iOLM.Properties.Resources.Summary].GroupsList["Results"].Fields["AnalysisVersion"].DisplayValue;
            ReportDatabaseBuilder.FillCertificationConfigName(newrow, olmMeas);
        }

        /// <summary>
        /// The key here also includes the measurement number, so each measurement of a file gets
        /// its own row.
        /// </summary>
        private void FillOlmMeasurementInformation(DataTable olmMeasurementTable, ReportDatabaseBuilder reportDbbuilder, IMeasurement meas, int fileId, int measurementId, string matchId)
        {
            Dictionary<String, Object> queriedParameters = new Dictionary<string, Object>();
            queriedParameters.Clear();
            queriedParameters.Add("MeasurementID", measurementId);
            queriedParameters.Add("FileID", fileId);
            queriedParameters.Add("matchid", matchId);
            List<DataRow> resultRows = GetMatchedRow(olmMeasurementTable, queriedParameters);

            Ralsanex.Olm.OlmMeasurement olmMeas = (meas.MeasurementReaderObject as Ralsanex.Olm.OlmMeasurement);
            DataRow newrow = null;

            if (resultRows.Count == 0)
            {
                newrow = olmMeasurementTable.NewRow();
                newrow["FileID"] = fileId;
                newrow["matchid"] = matchId;
                newrow["MeasurementID"] = measurementId;
                olmMeasurementTable.Rows.Add(newrow);
            }
            else
            {
                newrow = resultRows[0];
            }

            // Any exception stops filling silently and leaves the row with whatever columns were
            // already set.
            try
            {
                // A NaN link length is formatted with the flag set to false and gets status
                // Disabled.
                if (!Double.IsNaN(olmMeas.LinkLength))
                {
                    newrow["LinkLength"]
                        = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeas.LinkLength, true);
                    newrow["LinkLengthStatus"] = reportDbbuilder.GetLinkLengthStatus(meas, olmMeas);
                }
                else
                {
                    newrow["LinkLength"]
                        = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeas.LinkLength, false);
                    newrow["LinkLengthStatus"] = Verdict.Disabled;
                }
                newrow["LinkView"] = reportDbbuilder.GetOlmLinkView(meas);
                newrow["AcquisitionStatus"] = ReportDatabaseBuilder.GetAquisitionStatus(olmMeas.CompletionStatus);
                newrow["LaunchFiberLength"]
                    = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeas.LaunchFiberLength, true);
                newrow["ReceiveFiberLength"]
                     = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeas.ReceiveFiberLength, true);
                ReportDatabaseBuilder.FillFiberCoreSize(olmMeas, newrow);

                OtdrParameters otdrParameter;
                // Multimode uses the first OTDR parameter set. Otherwise, the set at 1550 nm
                // (written as 1550e-9) is looked up, and if none exists, both columns are
                // formatted from NaN.
                if (OtdrOlmConversionHelper.IsMultiModeMeasurement(olmMeas))
                {
                    otdrParameter = olmMeas.OtdrParameters[0];
                }
                else
                {
                    otdrParameter = olmMeas.OtdrParameters.FindByWavelength(1550 * Math.Pow(10, -9));
                }

                if (otdrParameter != null)
                {
                    // Only the first physical fiber characteristic of the chosen parameter set is
                    // read.
                    newrow["Ior1550"]
                        = OtdrFormatter.CurrentFormatter.FormatIor(otdrParameter.PhysicalFiberCharacteristics[0].Ior);
                    newrow["Backscatter1550"]
                        = OtdrFormatter.CurrentFormatter.FormatRbs(otdrParameter.PhysicalFiberCharacteristics[0].Rbs, true);
                }
                else
                {
                    newrow["Ior1550"]
                        = OtdrFormatter.CurrentFormatter.FormatIor(Double.NaN);
                    newrow["Backscatter1550"]
                        = OtdrFormatter.CurrentFormatter.FormatRbs(Double.NaN, true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes every row that matches all three keys. The matches are gathered into a list
        /// first, so removing them from the table doesn't disturb the loop.
        /// </summary>
        private void RemoveRowsFilledinFipPlug(DataTable table, int fileId, int measurementId, string matchId)
        {
            Dictionary<String, Object> queriedParameters = new Dictionary<string, Object>();
            queriedParameters.Clear();
            queriedParameters.Add("FileID", fileId);
            queriedParameters.Add("matchid", matchId);
            queriedParameters.Add("MeasurementID", measurementId);
            List<DataRow> foundRows = GetMatchedRow(table, queriedParameters);
            if (foundRows.Count > 0)
            {
                foreach (DataRow row in foundRows)
                {
                    table.Rows.Remove(row);
                }
            }
        }

        /// <summary>
        /// Rows whose MeasurementID equals measureCount, the counter value from FillTables, get the
        /// match id, the file id and measurementId, the per-file number. After this, the counter
        /// value no longer appears in those rows.
        /// </summary>
        private void SetFileIdAndMatchId(DataTable table, int fileId, int measureCount, int measurementId, string matchId)
        {
            Dictionary<String, Object> queriedParameters = new Dictionary<string, Object>();
            queriedParameters.Clear();
            queriedParameters.Add("MeasurementID", measureCount);
            List<DataRow> foundRows = GetMatchedRow(table, queriedParameters);
            foreach (DataRow row in foundRows)
            {
                row[MATCH_ID] = matchId;
                row["FileID"] = fileId;
                row["MeasurementID"] = measurementId;
            }
        }

        /// <summary>
        /// Returns an empty list for a null or empty table without querying, so callers only need
        /// to test Count. Otherwise, a row must match every key and value in the dictionary.
        /// </summary>
        private List<DataRow> GetMatchedRow(DataTable table, Dictionary<String, Object> queriedparameters)
        {
            List<DataRow> foundRows = new List<DataRow>();
            if (table != null && table.Rows.Count > 0)
            {
                foundRows = Common.Utilities.GetQueriedRowsFromDataTable(queriedparameters, table);
            }
            return foundRows;
        }

        /// <summary>
        /// Finds the matched-measurements row by measurement id and escaped file name and returns
        /// its matchid plus one; for example, matchid 0 gives 1. With no matching row, it returns
        /// -1.
        /// </summary>
        private int GetFileId(DataTable matchedMeasurements, IMeasurement meas)
        {
            int matchId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            int index = -1;

            List<DataRow> resultId = Common.Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { "MeasurementID", matchId }, { "FullFileName", Common.Utilities.ReplaceEscapeChars(meas.TestFile.FileName) } }, matchedMeasurements);

            if (resultId.Count > 0)
            {
                index = Convert.ToInt32(resultId[0]["matchid"].ToString()) + 1;
            }

            return index;
        }

        /// <summary>
        /// Hands out per-file numbers starting at 1. For example, file 1 twice and then file 2
        /// gives 1, 2, 1. Because the next number is the list's count plus one, the numbers have no
        /// gaps.
        /// </summary>
        private int GetMeasurementId(int fileId, Dictionary<int, List<int>> measurementIdList)
        {
            int measCount = -1;
            if (measurementIdList.ContainsKey(fileId))
            {
                List<int> measIdList = measurementIdList[fileId];
                measCount = measIdList.Count + 1;
                measIdList.Add(measCount);
            }
            else
            {
                List<int> measIdList = new List<int>();
                measIdList.Add(1);
                measCount = 1;
                measurementIdList.Add(fileId, measIdList);
            }
            return measCount;
        }

        /// <summary>
        /// Builds the match id from the matched row's MatchID, an underscore and the file id; for
        /// example, "7" and 3 give "7_3". Without a matched row, the result is just "_3".
        /// </summary>
        private string GetMatchId(DataTable matchedMeasurements, IMeasurement meas, int fileId)
        {
            string matchId = string.Empty;
            int measurementId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            List<DataRow> resultId = Common.Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { "MeasurementID", measurementId }, { "FullFileName", Common.Utilities.ReplaceEscapeChars(meas.TestFile.FileName) } }, matchedMeasurements);

            if (resultId.Count > 0)
            {
                matchId = resultId[0][MATCH_ID].ToString();
            }
            matchId = matchId + "_" + fileId.ToString();
            return matchId;
        }

        /// <summary>
        /// Reports whether any row holds matchId in the named column; an empty table gives false
        /// without running a query.
        /// </summary>
        private bool CheckId(DataTable table, string idNmae, string matchId)
        {
            bool result = false;
            if (table.Rows.Count > 0)
            {
                if (Common.Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { idNmae, matchId } }, table).Count > 0)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Applies the same precedence as GetPassFailStatus but returns an image. A Disabled
        /// verdict over a different status clears the icon to null, and WarningFail yields no image
        /// because GetPassFailIcon has none for it.
        /// </summary>
        private object GetPassFailStatusIcon(object earlierStatus, Verdict verdict)
        {
            object resultIcon = null;
            int tempEarlierStatus = -1;
            // A missing or non-numeric earlier status, as on a freshly added row, means the icon
            // comes from the verdict alone.
            if (earlierStatus != null && earlierStatus.ToString() != string.Empty && Int32.TryParse(earlierStatus.ToString(), out tempEarlierStatus))
            {
                resultIcon = GetPassFailIcon((Verdict)tempEarlierStatus);
                switch (verdict)
                {
                    case Verdict.Fail:
                        resultIcon = GetPassFailIcon(verdict);
                        break;
                    case Verdict.Pass:
                        if (tempEarlierStatus == (int)Verdict.Fail || tempEarlierStatus == (int)Verdict.WarningFail)
                        {
                            break;
                        }
                        resultIcon = GetPassFailIcon(verdict);
                        break;
                    case Verdict.WarningFail:
                        if (tempEarlierStatus == (int)Verdict.Fail)
                        {
                            break;
                        }
                        resultIcon = GetPassFailIcon(verdict);
                        break;
                    case Verdict.Disabled:
                        if (tempEarlierStatus == (int)Verdict.Disabled)
                        {
                            break;
                        }
                        resultIcon = null;
                        break;
                }
            }
            else
            {
                resultIcon = GetPassFailIcon(verdict);
            }

            return resultIcon;
        }

        /// <summary>
        /// Only Pass and Fail have images; any other verdict returns null. Each image is built once
        /// through a temporary picture box, kept in its field, and the box is then disposed.
        /// </summary>
        private Image GetPassFailIcon(Verdict verdict)
        {
            Image imagePassFail = null;

            if (verdict == Verdict.Pass)
            {
                if (passIcon != null)
                {
                    imagePassFail = passIcon;
                }
                else
                {
                    CustomPictureBox cpb = new CustomPictureBox(Resource.Pass_Glossy_32);
                    passIcon = cpb.GetImage();
                    imagePassFail = passIcon;
                    cpb.Dispose();
                }

            }
            else if (verdict == Verdict.Fail)
            {
                if (failIcon != null)
                {
                    imagePassFail = failIcon;
                }
                else
                {
                    CustomPictureBox cpb = new CustomPictureBox(Resources.Fail_Glossy_32);
                    failIcon = cpb.GetImage();
                    imagePassFail = failIcon;
                    cpb.Dispose();
                }
            }
            return imagePassFail;
        }

        /// <summary>
        /// Merges a new verdict into the stored one. Fail always wins. Pass replaces anything
        /// except Fail or WarningFail, and WarningFail replaces anything except Fail. Disabled
        /// replaces any other status, and all other verdicts keep the stored value. For example,
        /// stored WarningFail plus Pass stays WarningFail.
        /// </summary>
        private int GetPassFailStatus(object earlierStatus, Verdict verdict)
        {
            int passFailStatus = -1;
            int tempEarlierStatus = -1;

            // DBNull on a new row gives an empty string here. An empty or non-numeric stored value
            // means the verdict is taken as is.
            if (earlierStatus != null && earlierStatus.ToString() != string.Empty && Int32.TryParse(earlierStatus.ToString(), out tempEarlierStatus))
            {
                passFailStatus = tempEarlierStatus;                
                switch (verdict)
                {
                    case Verdict.Fail:
                        passFailStatus = (int)verdict;
                        break;
                    case Verdict.Pass:
                        if (tempEarlierStatus == (int)Verdict.Fail || tempEarlierStatus == (int)Verdict.WarningFail)
                        {
                            break;
                        }
                        passFailStatus = (int)verdict;
                        break;
                    case Verdict.WarningFail:
                        if (tempEarlierStatus == (int)Verdict.Fail)
                        {
                            break;
                        }
                        passFailStatus = (int)verdict;
                        break;
                    case Verdict.Disabled:
                        if (tempEarlierStatus == (int)Verdict.Disabled)
                        {
                            break;
                        }
                        passFailStatus = (int)verdict;
                        break;
                }
            }
            else
            {
                passFailStatus = (int)verdict;
            }

            return passFailStatus;
        }

        /// <summary>
        /// Merges a value into a semicolon list. An empty new value, or one already present after
        /// trimming, keeps the old text. An empty old text takes the new value; otherwise the new
        /// value is appended after "; ". For example, "A; B" plus "B" stays the same, while "A; B"
        /// plus "C" gives "A; B; C".
        /// </summary>
        private string GetField(string oldValue, string newValue)
        {
            string retValue = string.Empty;
            List<string> valueList = new List<string>(oldValue.Split(";".ToCharArray()));
            if (valueList.Find(value => value.Trim() == newValue) != null || newValue.Equals(string.Empty))
            {
                retValue = oldValue;
            }
            else if (oldValue.Equals(string.Empty))
            {
                retValue = newValue;
            }
            else
            {
                retValue = oldValue + "; " + newValue;
            }
            return retValue;
        }

        private void ClearResources()
        {

        }
    }
}
