/*
 * Fills the OTDR tables of a report DataSet whose template also carries probe (FIP) tables, then
 * lines both table sets up by match identifier. FillTables clears the OTDR general, measurement,
 * event and threshold tables and walks the given measurements. For each OTDR measurement whose
 * wavelength is new for its match identifier, it adds or extends rows in those tables, using the
 * file and match numbers found in the MatchedMeasurements table. Values from several measurements
 * that share one general-information row are merged into distinct semicolon-separated text, and
 * pass/fail verdicts are merged by severity. Afterwards each match that has probe measurements
 * gets a running FileId on all its rows, and OTDR rows are padded so both sides have equally many
 * measurement numbers. Pass, fail and warning icons are built once and cached in the instance.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.OTDRFIPTemplate;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses
{
    /// <summary>
    /// Holds the target DataSet and lazily built icon bytes. FillTables resets only the four OTDR
    /// data tables on each call; the probe-match table and the cached icons keep what earlier calls
    /// put there.
    /// </summary>
    class ProbeOtdrTables
    {
        /// <summary>
        /// Set once by the constructor. Every table is looked up in it by the name of an enum
        /// member, so the DataSet must already hold tables and columns with exactly those names.
        /// </summary>
        private DataSet reportDataSet;
        /// <summary>
        /// Its span start and span end flags are read in ApplyThreshold, but the call there
        /// overwrites both before they are used.
        /// </summary>
        private OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
        /// <summary>
        /// Icon bytes from ConvertImageIntoByte, one field per verdict, filled on first request by
        /// GetPassFailIcon and reused for every later row; null until then.
        /// </summary>
        private object passIcon;
        private object failIcon;
        private object warningIcon;

        /// <summary>
        /// Keeps a reference to the caller's DataSet; all later writes go straight into it.
        /// </summary>
        public ProbeOtdrTables(DataSet ds)
        {
            reportDataSet = ds;
        }
        /// <summary>
        /// Returns false without touching any table when the requested table list is not the probe
        /// template; otherwise fills the tables and returns true. Measurements that are not
        /// OtdrMeasurement are ignored. A later measurement whose wavelength already appeared for
        /// the same match identifier is skipped entirely, so the first one in list order wins.
        /// </summary>
        public bool FillTables(List<string> tableList, List<IMeasurement> list)
        {
            bool processedOtdrTemplate = false;
            // The template check runs before any table is cleared, so a non-probe template leaves
            // the DataSet unchanged.
            if (!OtdrFileProcessing.IsProbeTemplate(tableList, typeof(OTDRFIPTemplate.FipTables)))
                return processedOtdrTemplate;
            // Per match identifier, the wavelengths already written; IsWavelengthPresentForMatchId
            // fills it as a side effect.
            Dictionary<string, List<double>> wavelengthListAccordingToMatchId = new Dictionary<string, List<double>>();
            int fileID = 0;
            int measID = 0;
            // Source of the MatchID values; GetFileId and GetMatchId query it by measurement id
            // and escaped full file name.
            DataTable matchedMeasurements = reportDataSet.Tables["MatchedMeasurements"];
            // The probe-match table is not cleared here, unlike the four below; CheckId keeps it
            // from getting a second row for a MatchId it already holds.
            DataTable otdrprobeMatchTable = reportDataSet.Tables[OTDRFIPTemplate.OtdrTables.OtdrprobeMatchId.ToString()];
            DataTable otdrGeneralInformationTable = reportDataSet.Tables[OTDRFIPTemplate.OtdrTables.OtdrGeneralInformation.ToString()];
            // Clearing before the loop means each call rebuilds these tables from the given list
            // alone.
            otdrGeneralInformationTable.Rows.Clear();
            DataTable otdrMeasurementTable = reportDataSet.Tables[OTDRFIPTemplate.OtdrTables.OtdrMeasurementInformation.ToString()];
            otdrMeasurementTable.Rows.Clear();
            DataTable otdrEventTable = reportDataSet.Tables[OTDRFIPTemplate.OtdrTables.OtdrEventInformationTable.ToString()];
            otdrEventTable.Rows.Clear();
            DataTable otdrThresholdTable = reportDataSet.Tables[OTDRFIPTemplate.OtdrTables.OtdrThreshold.ToString()];
            otdrThresholdTable.Rows.Clear();
            Dictionary<string, object> queryParametersTable1 = new Dictionary<string, object>();
            Dictionary<string, object> queryParametersTable2 = new Dictionary<string, object>();
            // Per FileId, the measurement numbers handed out so far; GetMeasurementId numbers each
            // file's measurements 1, 2, 3 in list order.
            Dictionary<int, List<int>> fileIdAccordingMeasIdList = new Dictionary<int, List<int>>();
            foreach (IMeasurement measurement in list)
            {
                // Only OTDR measurements are written; other measurement kinds in the list take no
                // number and leave no rows.
                if (!(measurement is OtdrMeasurement))
                    continue;
                // FileId is the MatchID from MatchedMeasurements plus one, or -1 when the
                // measurement has no row there. Example: MatchID 4 gives FileId 5.
                fileID = GetFileId(matchedMeasurements, measurement);
                // The number is drawn before the wavelength check, so a skipped duplicate still
                // uses one up. Example: three measurements of one file at 1310, 1310 and 1550 get
                // 1, 2 and 3, the second is skipped, and the rows show 1 and 3.
                measID = GetMeasurementId(fileID, fileIdAccordingMeasIdList);
                // The match identifier joins MatchID and FileId, e.g. MatchID 4 gives "4_5"; with
                // no matching row it becomes "_-1".
                string matchId = GetMatchId(matchedMeasurements, measurement);
                // The integer wavelength is turned into a double through its text, e.g. 1550
                // becomes 1550.0, so it can be compared with the stored list.
                double tempwavelength = double.Parse(((IExtendedMeasurement)measurement).MeasurementWavelength.ToString());
                // Returns false the first time a wavelength appears for this match and records it,
                // so only first occurrences reach the fill calls.
                if (!IsWavelengthPresentForMatchId(tempwavelength, matchId, wavelengthListAccordingToMatchId))
                {
                    // General information must come first: FillOtdrMeasurementData looks up this
                    // FileId/MatchId row and writes into it, and without it that lookup would give
                    // null.
                    FillOtdrGeneralInformation(otdrGeneralInformationTable, measurement, fileID, matchId);
                    // Adds the match's row once and folds this measurement's verdict into its
                    // status and icon.
                    FillOtdrProbeMatchTable(otdrprobeMatchTable, matchId, measurement);
                    FillOtdrMeasurementData(otdrMeasurementTable, measurement, fileID, measID, matchId);
                    // Event and threshold rows carry the same FileId and measurement number as the
                    // measurement row, which is what ties them together in the report.
                    FillOtdrEventTable(otdrEventTable, measurement, fileID, measID, matchId);
                    FillOtdrThresholdTable(otdrThresholdTable, measurement, fileID, measID, matchId);
                }
            }
            // Runs after all OTDR rows exist, because it counts them per match to decide on
            // padding and FileId renumbering.
            FillDummyIDsInOtdrTables();
            ClearResources();
            // Reached only for a probe template, so the returned flag is true here.
            return processedOtdrTemplate = true;
        }

        /// <summary>
        /// Lines the OTDR tables up with the probe tables per match identifier and gives each such
        /// match a new FileId, counting up in probe-match table order. Matches with an empty
        /// identifier, and matches with no row in the probe measurement table, are left as they are
        /// and take no number. Any exception ends the pass at that point, with the tables as far as
        /// already changed.
        /// </summary>
        private void FillDummyIDsInOtdrTables()
        {
            // Starting value of the renumbering; it rises by one for each match that has probe
            // measurements.
            int fileId = 99999;
            // idMatched selects rows by MatchId; idMatched2 is the single-column update applied to
            // those rows.
            Dictionary<string, object> idMatched = new Dictionary<string, object>();
            Dictionary<string, object> idMatched2 = new Dictionary<string, object>();
            DataTable otdrGeneralInformationTable = reportDataSet.Tables[OTDRFIPTemplate.OtdrTables.OtdrGeneralInformation.ToString()];
            DataTable otdrMeasurementTable = reportDataSet.Tables[OTDRFIPTemplate.OtdrTables.OtdrMeasurementInformation.ToString()];
            DataTable otdrEventInformationTable = reportDataSet.Tables[OTDRFIPTemplate.OtdrTables.OtdrEventInformationTable.ToString()];
            DataTable otdrprobeMatchTable = reportDataSet.Tables[OTDRFIPTemplate.OtdrTables.OtdrprobeMatchId.ToString()];
            DataTable generalInfoTable = reportDataSet.Tables[OTDRFIPTemplate.FipTables.ProbeGeneralInformationTable.ToString()];
            DataTable resultTable = reportDataSet.Tables[OTDRFIPTemplate.FipTables.ProbeResultTable.ToString()];
            DataTable measurementTable = reportDataSet.Tables[OTDRFIPTemplate.FipTables.ProbeMeasurementTable.ToString()];
            try
            {
                string matchId;
                int totalNoOfmeasurementRecords = 0;
                int totalNoOfOtdrMeasurementRecords = 0;
                foreach (DataRow row in otdrprobeMatchTable.Rows)
                {
                    // Rows without a MatchId cannot be linked to any other table and are skipped.
                    matchId = row[OtdrprobeMatchId.MatchId.ToString()].ToString();
                    if (matchId == string.Empty)
                        continue;
                    idMatched.Clear();
                    idMatched.Add(OtdrprobeMatchId.MatchId.ToString(), matchId);
                    idMatched2.Clear();
                    // The key is the FileId column name, and it is the column overwritten in every
                    // table passed to ModifyRecords below, so each of those tables needs a column
                    // with that name.
                    idMatched2.Add(OtdrGeneralInformation.FileId.ToString(), fileId);
                    // CheckNumberOfRecords returns -1, not 0, when a table is empty or has no row
                    // for the match, and the branches below rely on that. Example: 3 probe rows
                    // and no OTDR rows give 3 and -1.
                    totalNoOfmeasurementRecords = CheckNumberOfRecords(measurementTable, idMatched);
                    totalNoOfOtdrMeasurementRecords = CheckNumberOfRecords(otdrMeasurementTable, idMatched);
                    // Only matches that have probe measurements are aligned; the others keep their
                    // FileIds and do not advance the counter.
                    if (totalNoOfmeasurementRecords > 0)
                    {
                        // No OTDR measurement row for this match: a bare general-information row
                        // with only MatchId and FileId is added so the match still has one, and
                        // the count is reset to 0 so padding below starts at 1.
                        if (totalNoOfOtdrMeasurementRecords == -1)
                        {
                            totalNoOfOtdrMeasurementRecords = 0;
                            DataRow newRow = otdrGeneralInformationTable.NewRow();
                            newRow[OtdrGeneralInformation.MatchId.ToString()] = matchId;
                            newRow[OtdrGeneralInformation.FileId.ToString()] = fileId;
                            otdrGeneralInformationTable.Rows.Add(newRow);
                        }
                        else
                        {
                            // Existing OTDR rows of this match get the new FileId; the threshold
                            // table is not renumbered here.
                            ModifyRecords(otdrGeneralInformationTable, idMatched, idMatched2);
                            ModifyRecords(otdrMeasurementTable, idMatched, idMatched2);
                            ModifyRecords(otdrEventInformationTable, idMatched, idMatched2);
                        }
                        // Pads the OTDR side up to the probe side's count. Example: 3 probe rows
                        // and 1 OTDR row add measurement and event rows numbered 2 and 3; with -1
                        // reset to 0, rows 1 to 3 are added.
                        if (totalNoOfmeasurementRecords > totalNoOfOtdrMeasurementRecords)
                        {
                            for (int i = totalNoOfOtdrMeasurementRecords + 1; i <= totalNoOfmeasurementRecords; i++)
                            {
                                // Placeholder rows carry only the identifying columns; every value
                                // column stays DBNull.
                                DataRow newRow = otdrMeasurementTable.NewRow();
                                newRow[OtdrMeasurementInformation.MatchId.ToString()] = matchId;
                                newRow[OtdrMeasurementInformation.FileId.ToString()] = fileId;
                                newRow[OtdrMeasurementInformation.MeasurementId.ToString()] = i;
                                otdrMeasurementTable.Rows.Add(newRow);
                                DataRow newRow2 = otdrEventInformationTable.NewRow();
                                newRow2[OtdrEventInformationTable.MatchId.ToString()] = matchId;
                                newRow2[OtdrEventInformationTable.FileId.ToString()] = fileId;
                                newRow2[OtdrEventInformationTable.MeasurementId.ToString()] = i;
                                otdrEventInformationTable.Rows.Add(newRow2);
                            }
                        }
                        // The probe tables are renumbered too, so both sides share one FileId per
                        // match; the padding above already used the new FileId.
                        ModifyRecords(measurementTable, idMatched, idMatched2);
                        ModifyRecords(resultTable, idMatched, idMatched2);
                        ModifyRecords(generalInfoTable, idMatched, idMatched2);
                        fileId++;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds one row per distinct match identifier, then merges this measurement's verdict into
        /// it. With a null table no row is added, GetMatchedRow then returns null, and nothing is
        /// written.
        /// </summary>
        private void FillOtdrProbeMatchTable(DataTable otdrProbeMatchTable, string matchId, IMeasurement meas)
        {
            Dictionary<string, object> idMatched = new Dictionary<string, object>();
            DataRow matchedRow;
            if (otdrProbeMatchTable != null)
            {
                if (!CheckId(otdrProbeMatchTable, OtdrprobeMatchId.MatchId.ToString(), matchId))
                {
                    DataRow probeMatchRow = otdrProbeMatchTable.NewRow();
                    // Id is the row count before the add, so identifiers run 0, 1, 2 in order of
                    // first appearance while the table starts empty.
                    probeMatchRow[OtdrprobeMatchId.Id.ToString()] = otdrProbeMatchTable.Rows.Count;
                    probeMatchRow[OtdrprobeMatchId.MatchId.ToString()] = matchId;
                    otdrProbeMatchTable.Rows.Add(probeMatchRow);
                }
            }
            idMatched.Clear();
            idMatched.Add(OtdrprobeMatchId.MatchId.ToString(), matchId);
            matchedRow = GetMatchedRow(otdrProbeMatchTable, idMatched);
            if (matchedRow != null)
            {
                // Merges by severity through GetPassFailStatus: Fail always wins, Warning replaces
                // anything but Fail, and Pass replaces only a status that is neither Fail nor
                // Warning.
                matchedRow[OtdrprobeMatchId.PassFailStatus.ToString()] = GetPassFailStatus(matchedRow[OtdrprobeMatchId.PassFailStatus.ToString()], meas.Status);
                // Reads the status column written just above, so the earlier status seen here
                // already includes this verdict; checked case by case, the result works out to the
                // icon of the merged status, and null when it is Undetermined.
                matchedRow[OtdrprobeMatchId.PassFailStatusIcon.ToString()] = GetPassFailStatusIcon(matchedRow[OtdrprobeMatchId.PassFailStatus.ToString()], meas.Status);
            }
        }
        /// <summary>
        /// Finds or creates the single general-information row for a FileId/MatchId pair; several
        /// measurements of one match share it, and each one adds its values.
        /// </summary>
        private void FillOtdrGeneralInformation(DataTable otdrGeneralInformationTable, IMeasurement meas, int fileId, string matchId)
        {
            if (otdrGeneralInformationTable == null)
                return;
            Dictionary<string, object> idMatched = new Dictionary<string, object>();
            idMatched.Clear();
            idMatched.Add(OtdrGeneralInformation.FileId.ToString(), fileId);
            idMatched.Add(OtdrGeneralInformation.MatchId.ToString(), matchId);
            DataRow matchedRow = GetMatchedRow(otdrGeneralInformationTable, idMatched);
            if (matchedRow == null)
            {
                matchedRow = otdrGeneralInformationTable.NewRow();
                matchedRow[OtdrGeneralInformation.FileId.ToString()] = fileId;
                matchedRow[OtdrGeneralInformation.MatchId.ToString()] = matchId;
                otdrGeneralInformationTable.Rows.Add(matchedRow);
            }
            FillExistingRowOfOtdrGeneralInformation(matchedRow, meas);
        }
        /// <summary>
        /// Every column is merged with GetField, so differing values from measurements sharing the
        /// row are kept side by side, separated by semicolons, and repeats are dropped. Example:
        /// file names a.sor then b.sor give "a.sor; b.sor". The as-cast to OtdrMeasurement yields a
        /// value here because FillTables passes only OtdrMeasurement instances.
        /// </summary>
        private void FillExistingRowOfOtdrGeneralInformation(DataRow existingFileRow, IMeasurement meas)
        {
            OtdrMeasurement otdrMeas = meas as OtdrMeasurement;
            Measure measure = meas.MeasurementReaderObject as Measure;
            existingFileRow[OtdrGeneralInformation.FileName.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.FileName.ToString()].ToString(), System.IO.Path.GetFileName(meas.TestFile.FileName));
            existingFileRow[OtdrGeneralInformation.TestDate.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.TestDate.ToString()].ToString(), meas.AcquisitionDateTime.ToShortDateString());
            // The time text follows the application's time-format and time-difference settings.
            existingFileRow[OtdrGeneralInformation.TestTime.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.TestTime.ToString()].ToString(), Utilities.GetLongTime(meas.AcquisitionDateTime, ServiceRepository.ApplicationSetting.TimeFormat, ServiceRepository.ApplicationSetting.ShowTimeDifference));
            existingFileRow[OtdrGeneralInformation.Company.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.Company.ToString()].ToString(), MeasurementIdentificationInformation.BuildGeneralInformationCompany(measure, meas).DisplayValue);
            existingFileRow[OtdrGeneralInformation.Customer.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.Customer.ToString()].ToString(), MeasurementIdentificationInformation.BuildGeneralInformationCustomer(measure, meas).DisplayValue);
            existingFileRow[OtdrGeneralInformation.JobId.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.JobId.ToString()].ToString(), MeasurementIdentificationInformation.BuildGeneralInformationJobId(measure, meas).DisplayValue);
            // Operators A and B are read from the AB and BA directions whatever this measurement's
            // direction, while unit model and serial number follow the measurement's own
            // direction.
            existingFileRow[OtdrGeneralInformation.OperatorA.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.OperatorA.ToString()].ToString(), otdrMeas.GetOperator(MeasurementDirection.AB));
            existingFileRow[OtdrGeneralInformation.OperatorB.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.OperatorB.ToString()].ToString(), otdrMeas.GetOperator(MeasurementDirection.BA));
            existingFileRow[OtdrGeneralInformation.UnitModel.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.UnitModel.ToString()].ToString(), otdrMeas.GetUnitModel(meas.Direction));
            existingFileRow[OtdrGeneralInformation.UnitSerialNo.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.UnitSerialNo.ToString()].ToString(), otdrMeas.GetUnitSerialNo(meas.Direction));
            existingFileRow[OtdrGeneralInformation.FiberId.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.FiberId.ToString()].ToString(), MeasurementIdentificationInformation.BuildGeneralInformationFiberIdCustomIdentifier(measure, meas).DisplayValue);
            existingFileRow[OtdrGeneralInformation.CableId.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.CableId.ToString()].ToString(), MeasurementIdentificationInformation.BuildGeneralInformationCableIdCustomIdentifier(measure, meas).DisplayValue);
            existingFileRow[OtdrGeneralInformation.LocationA.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.LocationA.ToString()].ToString(), MeasurementIdentificationInformation.BuildLocationACustomIdentifier(measure, meas).DisplayValue);
            existingFileRow[OtdrGeneralInformation.LocationB.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.LocationB.ToString()].ToString(), MeasurementIdentificationInformation.BuildLocationBCustomIdentifier(measure, meas).DisplayValue);
            // Stores the name of the distance unit setting; FillEventTable converts event
            // locations into that same unit.
            existingFileRow[OtdrGeneralInformation.DistanceUnit.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.DistanceUnit.ToString()].ToString(), ServiceRepository.ApplicationSetting.DistanceUnit.ToString());
            // Only the first field of the additional information is used for the comments column.
            existingFileRow[OtdrGeneralInformation.Comments.ToString()] = GetField(existingFileRow[OtdrGeneralInformation.Comments.ToString()].ToString(), MeasurementIdentificationInformation.BuildAdditionalInformation(measure, meas).Fields[0].DisplayValue);
        }

        /// <summary>
        /// Checks and records in one step: returns true only when this exact wavelength was already
        /// recorded for the match; otherwise adds it and returns false. Example: 1310, then 1550,
        /// then 1310 for "4_5" give false, false, true.
        /// </summary>
        private bool IsWavelengthPresentForMatchId(double tempwavelength, string matchId, Dictionary<string, List<double>> wavelengthListAccordingToMatchId)
        {
            bool tempWavelengthAlreadyPresentOrNot = false;
            if (wavelengthListAccordingToMatchId.ContainsKey(matchId))
            {
                if (wavelengthListAccordingToMatchId[matchId].Contains(tempwavelength))
                {
                    tempWavelengthAlreadyPresentOrNot = true;
                }
                else
                    wavelengthListAccordingToMatchId[matchId].Add(tempwavelength);
            }
            else
            {
                List<double> tempList = new List<double>();
                tempList.Add(tempwavelength);
                wavelengthListAccordingToMatchId.Add(matchId, tempList);

            }
            return tempWavelengthAlreadyPresentOrNot;
        }

        /// <summary>
        /// Adds one measurement row and, column by column, merges the same values into the
        /// general-information row of its FileId/MatchId. That row must already exist, which
        /// FillTables ensures by filling general information first, and the general table needs
        /// columns named like the measurement columns. Fields are read from the Summary data by
        /// their display names.
        /// </summary>
        private void FillOtdrMeasurementData(DataTable otdrMeasurementTable, IMeasurement meas, int fileId, int measureMentId, string matchId)
        {
            if (otdrMeasurementTable == null)
                return;
            Dictionary<string, object> idMatched = new Dictionary<string, object>();
            // The general table is fetched from the DataSet rather than passed in; it is the same
            // table FillTables filled just before.
            DataTable otdrgeninfotable = reportDataSet.Tables[OTDRFIPTemplate.OtdrTables.OtdrGeneralInformation.ToString()];
            idMatched.Clear();
            idMatched.Add(OtdrGeneralInformation.FileId.ToString(), fileId);
            idMatched.Add(OtdrGeneralInformation.MatchId.ToString(), matchId);
            DataRow rowToBeUpdated = GetMatchedRow(otdrgeninfotable, idMatched);
            Measure measure = meas.MeasurementReaderObject as Measure;
            DataRow newRow = otdrMeasurementTable.NewRow();
            newRow[OtdrMeasurementInformation.FileId.ToString()] = fileId;
            newRow[OtdrMeasurementInformation.MeasurementId.ToString()] = measureMentId;
            newRow[OtdrMeasurementInformation.MatchId.ToString()] = matchId;
            newRow[OtdrMeasurementInformation.WaveLength.ToString()] = ((IExtendedMeasurement)meas).MeasurementWavelength;
            rowToBeUpdated[OtdrMeasurementInformation.WaveLength.ToString()] = GetField(rowToBeUpdated[OtdrMeasurementInformation.WaveLength.ToString()].ToString(), newRow[OtdrMeasurementInformation.WaveLength.ToString()].ToString());
            newRow[OtdrMeasurementInformation.Pulse.ToString()] = meas.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Pulse"].DisplayValue;
            rowToBeUpdated[OtdrMeasurementInformation.Pulse.ToString()] = GetField(rowToBeUpdated[OtdrMeasurementInformation.Pulse.ToString()].ToString(), newRow[OtdrMeasurementInformation.Pulse.ToString()].ToString());
            newRow[OtdrMeasurementInformation.Duration.ToString()] = meas.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Duration"].DisplayValue;
            rowToBeUpdated[OtdrMeasurementInformation.Duration.ToString()] = GetField(rowToBeUpdated[OtdrMeasurementInformation.Duration.ToString()].ToString(), newRow[OtdrMeasurementInformation.Duration.ToString()].ToString());
            // HighResolution becomes the fixed text Yes or No. Any other display value leaves the
            // cell DBNull, whose text is empty, so GetField keeps the general row's old text.
            if (meas.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["High Resolution"].DisplayValue == Resource.Yes)
                newRow[OtdrMeasurementInformation.HighResolution.ToString()] = "Yes";
            else if (meas.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["High Resolution"].DisplayValue == Resource.No)
                newRow[OtdrMeasurementInformation.HighResolution.ToString()] = "No";
            rowToBeUpdated[OtdrMeasurementInformation.HighResolution.ToString()] = GetField(rowToBeUpdated[OtdrMeasurementInformation.HighResolution.ToString()].ToString(), newRow[OtdrMeasurementInformation.HighResolution.ToString()].ToString());
            // Resolution is stored as value and unit joined by a space.
            newRow[OtdrMeasurementInformation.Resolution.ToString()] = meas.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Resolution"].DisplayValue + " " + meas.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Resolution"].Unit;
            rowToBeUpdated[OtdrMeasurementInformation.Resolution.ToString()] = GetField(rowToBeUpdated[OtdrMeasurementInformation.Resolution.ToString()].ToString(), newRow[OtdrMeasurementInformation.Resolution.ToString()].ToString());
            // The row's icon and numeric status come from this measurement alone; merging happens
            // only in the general and probe-match rows.
            newRow[OtdrMeasurementInformation.PassFailStatusIcon.ToString()] = GetPassFailIcon(meas.Status);
            newRow[OtdrMeasurementInformation.MeasurePassFailStatus.ToString()] = (int)meas.Status;
            Field tempField1 = meas.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"];
            string tempindex1 = OtdrMeasurementInformation.SpanLength.ToString();
            // SetValue writes only numeric display values. Non-numeric text sets the cell to
            // DBNull, and on the shared general row that replaces whatever earlier measurements
            // had merged in.
            SetValue(newRow, tempField1, tempindex1);
            SetValue(rowToBeUpdated, tempField1, tempindex1);
            Verdict tempVerdict1 = meas.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Verdict;
            // The per-measurement status cell takes the Verdict itself, while the general row gets
            // the severity-merged integer.
            newRow[OtdrMeasurementInformation.SpanLengthStatus.ToString()] = tempVerdict1;
            rowToBeUpdated[OtdrMeasurementInformation.SpanLengthStatus.ToString()] = GetPassFailStatus(rowToBeUpdated[OtdrMeasurementInformation.SpanLengthStatus.ToString()], tempVerdict1);
            Field tempField2 = meas.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Range"];
            string tempindex2 = OtdrMeasurementInformation.Range.ToString();
            SetValue(newRow, tempField2, tempindex2);
            SetValue(rowToBeUpdated, tempField2, tempindex2);
            Field tempField3 = meas.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"];
            string tempindex3 = OtdrMeasurementInformation.SpanLoss.ToString();
            SetValue(newRow, tempField3, tempindex3);
            SetValue(rowToBeUpdated, tempField3, tempindex3);
            Verdict tempVerdict2 = meas.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Verdict;
            newRow[OtdrMeasurementInformation.SpanLossStatus.ToString()] = tempVerdict2;
            rowToBeUpdated[OtdrMeasurementInformation.SpanLossStatus.ToString()] = GetPassFailStatus(rowToBeUpdated[OtdrMeasurementInformation.SpanLossStatus.ToString()], tempVerdict2);
            Field tempField4 = meas.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average loss"];
            string tempindex4 = OtdrMeasurementInformation.AverageLoss.ToString();
            SetValue(newRow, tempField4, tempindex4);
            SetValue(rowToBeUpdated, tempField4, tempindex4);
            Field tempField5 = meas.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average splice loss"];
            string tempindex5 = OtdrMeasurementInformation.AverageSpliceLoss.ToString();
            SetValue(newRow, tempField5, tempindex5);
            SetValue(rowToBeUpdated, tempField5, tempindex5);
            Field tempField6 = meas.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Maximum splice loss"];
            string tempindex6 = OtdrMeasurementInformation.MaximumSpliceLoss.ToString();
            SetValue(newRow, tempField6, tempindex6);
            SetValue(rowToBeUpdated, tempField6, tempindex6);
            // Span ORL is taken from the field's Value rather than its display text, and it is not
            // checked for being numeric.
            newRow[OtdrMeasurementInformation.SpanOrl.ToString()] = meas.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].Value.ToString();
            rowToBeUpdated[OtdrMeasurementInformation.SpanOrl.ToString()] = GetField(rowToBeUpdated[OtdrMeasurementInformation.SpanOrl.ToString()].ToString(), newRow[OtdrMeasurementInformation.SpanOrl.ToString()].ToString());
            Verdict tempVerdict3 = meas.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].Verdict;
            newRow[OtdrMeasurementInformation.SpanOrlStatus.ToString()] = tempVerdict3;
            rowToBeUpdated[OtdrMeasurementInformation.SpanOrlStatus.ToString()] = GetPassFailStatus(rowToBeUpdated[OtdrMeasurementInformation.SpanOrlStatus.ToString()], tempVerdict3);
            // These settings come from the Summary group at position 2 of the group list, not from
            // a group looked up by name.
            Field tempField7 = meas.MeasurementData[Resource.Summary].GroupsList[2].Fields["HelixFactor"];
            string tempindex7 = OtdrMeasurementInformation.HelixFactor.ToString();
            SetValue(newRow, tempField7, tempindex7);
            SetValue(rowToBeUpdated, tempField7, tempindex7);
            Field tempField8 = meas.MeasurementData[Resource.Summary].GroupsList[2].Fields["IOR"];
            string tempindex8 = OtdrMeasurementInformation.Ior.ToString();
            SetValue(newRow, tempField8, tempindex8);
            SetValue(rowToBeUpdated, tempField8, tempindex8);
            Field tempField9 = meas.MeasurementData[Resource.Summary].GroupsList[2].Fields["Backscatter"];
            string tempindex9 = OtdrMeasurementInformation.BackScatter.ToString();
            SetValue(newRow, tempField9, tempindex9);
            SetValue(rowToBeUpdated, tempField9, tempindex9);
            Field tempField10 = meas.MeasurementData[Resource.Summary].GroupsList[2].Fields["Splice loss threshold"];
            string tempindex10 = OtdrMeasurementInformation.SpliceLossThreshold.ToString();
            SetValue(newRow, tempField10, tempindex10);
            SetValue(rowToBeUpdated, tempField10, tempindex10);
            Field tempField11 = meas.MeasurementData[Resource.Summary].GroupsList[2].Fields["Reflectance threshold"];
            string tempindex11 = OtdrMeasurementInformation.ReflectanceThreshold.ToString();
            SetValue(newRow, tempField11, tempindex11);
            SetValue(rowToBeUpdated, tempField11, tempindex11);
            Field tempField12 = meas.MeasurementData[Resource.Summary].GroupsList[2].Fields["End-of-fiber threshold"];
            string tempindex12 = OtdrMeasurementInformation.EndOfFiberThreshold.ToString();
            SetValue(newRow, tempField12, tempindex12);
            SetValue(rowToBeUpdated, tempField12, tempindex12);
            // The trace chart is stored as image bytes, or null when drawing failed.
            newRow[OtdrMeasurementInformation.OtdrGraph.ToString()] = GetOtdrGraphImage(meas, string.Empty);
            otdrMeasurementTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Adds one row per measurement with the fail and warning limits of each threshold kind
        /// that is switched on. Kinds that are off, or whose limit text is not a finite number,
        /// leave their columns DBNull. Nothing is added when the measurement has no threshold list.
        /// Rows carry FileId, measurement number and wavelength, but no MatchId.
        /// </summary>
        private void FillOtdrThresholdTable(DataTable otdrThresholdTable, IMeasurement meas, int fileId, int measureMentId, string matchId)
        {
            ThresholdItemCollection thresholdList = meas.MeasurementThresholds;
            int waveLength = ((IExtendedMeasurement)meas).MeasurementWavelength;
            double wavelengthValue = double.Parse(waveLength.ToString());
            if (thresholdList != null)
            {
                Double temp;
                DataRow newRow = otdrThresholdTable.NewRow();
                newRow[OtdrThresholdTable.FileId.ToString()] = fileId;
                newRow[OtdrThresholdTable.MeasurementId.ToString()] = measureMentId;
                newRow[OtdrThresholdTable.WaveLength.ToString()] = wavelengthValue;
                // Each block follows one pattern: unparseable text becomes NaN, and NaN or
                // infinity, which TryParse can return for the culture's NaN or infinity symbols,
                // is not written. Example: fail "0.5" and warning "-" store 0.5 in the F column
                // and leave W empty.
                if ((bool)thresholdList[Resource.UniDirSpliceLoss].IsApply.Value)
                {
                    if (!Double.TryParse(thresholdList[Resource.UniDirSpliceLoss].FailValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.SpliceLossF.ToString()] = temp;
                    if (!Double.TryParse(thresholdList[Resource.UniDirSpliceLoss].WarningValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.SpliceLossW.ToString()] = temp;
                }
                if ((bool)thresholdList[Resource.UniDirConnectorLoss].IsApply.Value)
                {
                    if (!Double.TryParse(thresholdList[Resource.UniDirConnectorLoss].FailValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.ConnectorLossF.ToString()] = temp;
                    if (!Double.TryParse(thresholdList[Resource.UniDirConnectorLoss].WarningValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.ConnectorLossW.ToString()] = temp;
                }
                if ((bool)thresholdList[Resource.ReflectanceThreshold].IsApply.Value)
                {
                    if (!Double.TryParse(thresholdList[Resource.ReflectanceThreshold].FailValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.ReflectanceF.ToString()] = temp;
                    if (!Double.TryParse(thresholdList[Resource.ReflectanceThreshold].WarningValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.ReflectanceW.ToString()] = temp;
                }
                if ((bool)thresholdList[Resource.FiberSectionAttenuation].IsApply.Value)
                {
                    if (!Double.TryParse(thresholdList[Resource.FiberSectionAttenuation].FailValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.FiberSectionAttenuationF.ToString()] = temp;
                    if (!Double.TryParse(thresholdList[Resource.FiberSectionAttenuation].WarningValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.FiberSectionAttenuationW.ToString()] = temp;
                }
                if ((bool)thresholdList[Resource.SpanLoss].IsApply.Value)
                {
                    if (!Double.TryParse(thresholdList[Resource.SpanLoss].FailValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.SpanLossF.ToString()] = temp;
                    if (!Double.TryParse(thresholdList[Resource.SpanLoss].WarningValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.SpanLossW.ToString()] = temp;
                }
                if ((bool)thresholdList[Resource.SpanLength].IsApply.Value)
                {
                    if (!Double.TryParse(thresholdList[Resource.SpanLength].FailValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.SpanLengthF.ToString()] = temp;
                    if (!Double.TryParse(thresholdList[Resource.SpanLength].WarningValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.SpanLengthW.ToString()] = temp;
                }
                if ((bool)thresholdList[Resource.SpanORL].IsApply.Value)
                {
                    if (!Double.TryParse(thresholdList[Resource.SpanORL].FailValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.SpanOrlf.ToString()] = temp;
                    if (!Double.TryParse(thresholdList[Resource.SpanORL].WarningValue.DisplayValue, out temp)) temp = Double.NaN;
                    if (!Double.IsNaN(temp) && !Double.IsInfinity(temp))
                        newRow[OtdrThresholdTable.SpanOrlw.ToString()] = temp;
                }
                otdrThresholdTable.Rows.Add(newRow);
            }
        }
        /// <summary>
        /// Chooses the event source by direction: single-direction traces (AB or BA) use the
        /// Trace's event table, bidirectional ones the BidirectionalTrace's, and any other
        /// direction adds no event rows.
        /// </summary>
        private void FillOtdrEventTable(DataTable otdrEventTable, IMeasurement meas, int fileId, int measureMentId, string matchId)
        {
            if (otdrEventTable == null)
                return;
            int waveLength = ((IExtendedMeasurement)meas).MeasurementWavelength;
            double wavelengthValue = double.Parse(waveLength.ToString());
            if ((meas.Direction == MeasurementDirection.AB) || (meas.Direction == MeasurementDirection.BA))
            {
                Trace otdrMeasurement = meas.MeasurementReaderObject as Trace;
                FillEventTable(otdrMeasurement.EventTable, otdrEventTable, wavelengthValue, fileId, measureMentId, matchId, meas);
            }
            else if (meas.Direction == MeasurementDirection.Bidir)
            {
                EventCollection biDirectionalEventCollection = null;
                biDirectionalEventCollection = (meas.MeasurementReaderObject as BidirectionalTrace).EventTable;
                FillEventTable(biDirectionalEventCollection, otdrEventTable, wavelengthValue, fileId, measureMentId, matchId, meas);
            }
        }
        /// <summary>
        /// Writes one row per physical event and fiber section, in collection order, keeping a
        /// running number for physical events and a running loss total. Events outside the span are
        /// written only when the OutsideSpan setting is on. The span bounds are the positions of
        /// the span start and end events, rounded by FormatNumber to 6, or NaN when either event is
        /// missing.
        /// </summary>
        private void FillEventTable(EventCollection iEventCollection, DataTable otdrEventTable, double wavelength, int fileId, int measureMentId, string matchId, IMeasurement measure)
        {
            if (iEventCollection.Count == 0)
            {
                return;
            }
            double spanEndLocation = iEventCollection.SpanEndEvent == null ? double.NaN : iEventCollection.SpanEndEvent.Position;
            double spanBeginLocation = iEventCollection.SpanStartEvent == null ? double.NaN : iEventCollection.SpanStartEvent.Position;
            spanBeginLocation = Utilities.FormatNumber(spanBeginLocation, 6);
            spanEndLocation = Utilities.FormatNumber(spanEndLocation, 6);
            double cumulativeLoss = 0;
            double location = double.NaN;
            double loss = double.NaN;
            double reflectance = double.NaN;
            double attenuation = double.NaN;
            string eventTypeName = string.Empty;
            string eventNo = string.Empty;
            Verdict lossStatus = Verdict.Undetermined;
            Verdict reflectanceStatus = Verdict.Undetermined;
            Verdict attenuationStatus = Verdict.Undetermined;
            // eventNumber counts only numbered physical events. applyThreshold is not reset per
            // event: a fiber section uses the value of the last physical event before it, or true
            // when none came first.
            int eventNumber = 1;
            bool applyThreshold = true;
            foreach (Event measEvent in iEventCollection)
            {
                bool isEventOutOfSpan = OtdrFileProcessing.IsEventOutOfSpan(measEvent, spanBeginLocation, spanEndLocation, measure);
                // Keeps the event unless it is out of span while OutsideSpan is off. Example: with
                // OutsideSpan off, an event beyond the span end is dropped; with it on, every
                // event is written.
                if ((!OtdrFileProcessing.OtdrPlugSettings.OutsideSpan & isEventOutOfSpan) == false)
                {
                    // Per-event values are reset so that a field this event type does not set is
                    // stored as DBNull or Undetermined, not as the previous event's value.
                    eventTypeName = string.Empty;
                    eventNo = string.Empty;
                    lossStatus = Verdict.Undetermined;
                    reflectanceStatus = Verdict.Undetermined;
                    attenuationStatus = Verdict.Undetermined;
                    loss = double.NaN;
                    reflectance = double.NaN;
                    attenuation = double.NaN;
                    if (measEvent is PhysicalEvent)
                    {
                        PhysicalEvent physicalEvent = measEvent as PhysicalEvent;
                        // Physical events are placed by position, converted from meters into the
                        // application distance unit.
                        location = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                        eventTypeName = GetEventNameString(physicalEvent.Status, physicalEvent.Type);
                        // Out-of-span events other than span start or end get no number and,
                        // below, do not advance the counter. Example: in-span A and B, an
                        // out-of-span C, then in-span D are numbered 1, 2, empty, 3.
                        eventNo = GetEventNoString(eventNumber, physicalEvent.Status, isEventOutOfSpan);
                        loss = physicalEvent.Loss;
                        reflectance = physicalEvent.Reflectance;
                        applyThreshold = ApplyThreshold(eventNumber, physicalEvent.Status, isEventOutOfSpan, measure);
                        // Couplers get no loss or reflectance verdicts; for other events the
                        // verdicts come from the measurement's thresholds for this wavelength and
                        // direction.
                        if (applyThreshold == true && eventTypeName != "Coupler")
                        {
                            lossStatus = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measure, wavelength, eventTypeName, true, loss, measure.Direction);
                            reflectanceStatus = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measure, wavelength, eventTypeName, false, reflectance, measure.Direction);
                        }
                        if (eventNo != string.Empty)
                            eventNumber++;
                    }
                    else if (measEvent is FiberSection)
                    {
                        FiberSection fiberSection = measEvent as FiberSection;
                        eventTypeName = "Section";
                        eventNo = string.Empty;
                        // A section's location cell holds its length, not a position.
                        location = OtdrBaseFileProcessing.TransformValueByMeters(fiberSection.Length, ServiceRepository.ApplicationSetting.DistanceUnit);
                        loss = fiberSection.Loss;
                        // Example: 0.00035 becomes 0.35, and the section verdict below is computed
                        // from this scaled value together with the length.
                        attenuation = fiberSection.Attenuation * 1000; // for FIP grid purpose, we will send attenuation value based on kilometer
                        if (applyThreshold == true && eventTypeName != "Coupler")
                            attenuationStatus = OtdrBaseFileProcessing.GetPassFailStatusForSection(measure, wavelength, attenuation, fiberSection.Length, measure.Direction);
                    }
                    // NaN losses add nothing to the running total. Example: losses 0.3, NaN, 0.2
                    // give cumulative values 0.3, 0.3, 0.5.
                    cumulativeLoss += double.IsNaN(loss) ? 0 : loss;
                    DataRow newRow = otdrEventTable.NewRow();
                    newRow[OtdrEventInformationTable.MeasurementId.ToString()] = measureMentId;
                    newRow[OtdrEventInformationTable.MatchId.ToString()] = matchId;
                    newRow[OtdrEventInformationTable.FileId.ToString()] = fileId;
                    newRow[OtdrEventInformationTable.EventNo.ToString()] = eventNo;
                    newRow[OtdrEventInformationTable.EventType.ToString()] = eventTypeName;
                    newRow[OtdrEventInformationTable.Location.ToString()] = location;
                    // GetValue stores NaN as DBNull, so values an event type does not have appear
                    // as empty cells.
                    newRow[OtdrEventInformationTable.Loss.ToString()] = GetValue(loss);
                    newRow[OtdrEventInformationTable.LossStatus.ToString()] = lossStatus;
                    newRow[OtdrEventInformationTable.Reflectance.ToString()] = GetValue(reflectance);
                    newRow[OtdrEventInformationTable.ReflectanceStatus.ToString()] = reflectanceStatus;
                    newRow[OtdrEventInformationTable.Attenuation.ToString()] = GetValue(attenuation);
                    newRow[OtdrEventInformationTable.AttenuationStatus.ToString()] = attenuationStatus;
                    newRow[OtdrEventInformationTable.CumulativeLoss.ToString()] = cumulativeLoss;
                    otdrEventTable.Rows.Add(newRow);
                }
            }
        }
        /// <summary>
        /// Same row layout as the EventCollection version, for a bidirectional physical event
        /// collection. The span begins at the first element's position and ends at the position of
        /// the last element that is not null, found by scanning from the end; both bounds are
        /// rounded by FormatNumber to 6.
        /// </summary>
        private void FillEventTable(BidirectionalPhysicalEventCollection iEventCollection, DataTable otdrEventTable, double wavelength, int fileId, int measureMentId, string matchId, IMeasurement measure)
        {
            if (iEventCollection.Count == 0)
                return;
            double spanEndLocation = 0;
            double spanBeginLocation = 0;
            spanBeginLocation = ((Event)iEventCollection[0]).Position;
            spanBeginLocation = Utilities.FormatNumber(spanBeginLocation, 6);
            int length = iEventCollection.Count;
            BidirectionalPhysicalEvent tempEvent = null;
            // Scanning from the end means trailing null entries do not set the span end; if every
            // entry is null, the end stays 0.
            for (int i = length - 1; i >= 0; i--)
            {
                if (((Event)iEventCollection[i]) != null)
                {
                    spanEndLocation = ((Event)iEventCollection[i]).Position;
                    break;
                }
                else
                {
                    tempEvent = iEventCollection[i];
                }
            }
            spanEndLocation = Utilities.FormatNumber(spanEndLocation, 6);
            double cumulativeLoss = 0;
            double location = double.NaN;
            double loss = double.NaN;
            double reflectance = double.NaN;
            double attenuation = double.NaN;
            string eventTypeName = string.Empty;
            string eventNo = string.Empty;
            Verdict lossStatus = Verdict.Undetermined;
            Verdict reflectanceStatus = Verdict.Undetermined;
            Verdict attenuationStatus = Verdict.Undetermined;
            int eventNumber = 1;
            bool applyThreshold = true;
            foreach (Event measEvent in iEventCollection)
            {
                bool isEventOutOfSpan = OtdrFileProcessing.IsEventOutOfSpan(measEvent, spanBeginLocation, spanEndLocation, measure);
                if ((!OtdrFileProcessing.OtdrPlugSettings.OutsideSpan & isEventOutOfSpan) == false)
                {
                    if (measEvent.Equals(tempEvent))
                        continue;
                    eventTypeName = string.Empty;
                    eventNo = string.Empty;
                    lossStatus = Verdict.Undetermined;
                    reflectanceStatus = Verdict.Undetermined;
                    attenuationStatus = Verdict.Undetermined;
                    // Reflectance is not read from bidirectional events, so it stays NaN: the
                    // Reflectance cell is DBNull and its verdict is computed from NaN.
                    reflectance = double.NaN;
                    loss = double.NaN;
                    attenuation = double.NaN;
                    if (measEvent is PhysicalEvent)
                    {
                        BidirectionalPhysicalEvent physicalEvent = measEvent as BidirectionalPhysicalEvent;
                        location = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.Position, ServiceRepository.ApplicationSetting.DistanceUnit);
                        eventTypeName = GetEventNameString(physicalEvent.Status, physicalEvent.Type);
                        eventNo = GetEventNoString(eventNumber, physicalEvent.Status, isEventOutOfSpan);
                        loss = ((PhysicalEvent)physicalEvent).Loss;
                        applyThreshold = ApplyThreshold(eventNumber, physicalEvent.Status, isEventOutOfSpan, measure);
                        // Unlike the single-direction version, couplers are not excluded from
                        // threshold checks here.
                        if (applyThreshold == true)
                        {
                            lossStatus = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measure, wavelength, eventTypeName, true, loss, measure.Direction);
                            reflectanceStatus = OtdrBaseFileProcessing.GetPassFailStatusForEvent(measure, wavelength, eventTypeName, false, reflectance, measure.Direction);
                        }
                        if (eventNo != string.Empty)
                            eventNumber++;
                    }
                    else if (measEvent is BidirectionalFiberSection)
                    {
                        BidirectionalFiberSection fiberSection = measEvent as BidirectionalFiberSection;
                        eventTypeName = "Section";
                        eventNo = string.Empty;
                        location = OtdrBaseFileProcessing.TransformValueByMeters(fiberSection.Length, ServiceRepository.ApplicationSetting.DistanceUnit);
                        loss = ((FiberSection)fiberSection).Loss;
                        attenuation = ((FiberSection)fiberSection).Attenuation * 1000; // for FIP grid purpose, we will send attenuation value based on kilometer
                        if (applyThreshold == true)
                            attenuationStatus = OtdrBaseFileProcessing.GetPassFailStatusForSection(measure, wavelength, attenuation, fiberSection.Length, measure.Direction);
                    }
                    // NaN losses add nothing to the running total, as in the single-direction
                    // version.
                    cumulativeLoss += double.IsNaN(loss) ? 0 : loss;
                    DataRow newRow = otdrEventTable.NewRow();
                    newRow[OtdrEventInformationTable.MeasurementId.ToString()] = measureMentId;
                    newRow[OtdrEventInformationTable.MatchId.ToString()] = matchId;
                    newRow[OtdrEventInformationTable.FileId.ToString()] = fileId;
                    newRow[OtdrEventInformationTable.EventNo.ToString()] = eventNo;
                    newRow[OtdrEventInformationTable.EventType.ToString()] = eventTypeName;
                    newRow[OtdrEventInformationTable.Location.ToString()] = location;
                    newRow[OtdrEventInformationTable.Loss.ToString()] = GetValue(loss);
                    newRow[OtdrEventInformationTable.LossStatus.ToString()] = lossStatus;
                    newRow[OtdrEventInformationTable.Reflectance.ToString()] = GetValue(reflectance);
                    newRow[OtdrEventInformationTable.ReflectanceStatus.ToString()] = reflectanceStatus;
                    newRow[OtdrEventInformationTable.Attenuation.ToString()] = GetValue(attenuation);
                    newRow[OtdrEventInformationTable.AttenuationStatus.ToString()] = attenuationStatus;
                    newRow[OtdrEventInformationTable.CumulativeLoss.ToString()] = cumulativeLoss;
                    otdrEventTable.Rows.Add(newRow);
                }
            }
        }
        private void ClearResources()
        {
        }
        /// <summary>
        /// In-span events always keep their number. Out-of-span ones keep it only when flagged as
        /// span start or span end; otherwise the text is empty. EventStatus is a flag set, so each
        /// flag is tested by masking.
        /// </summary>
        private string GetEventNoString(int eventNo, EventStatus eEventStatus, bool isEventOutOfSpan)
        {
            string eventNoString = eventNo.ToString();
            if (isEventOutOfSpan)
            {
                if (((eEventStatus & EventStatus.SpanStart) == EventStatus.SpanStart) || ((eEventStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd))
                    eventNoString = eventNo.ToString();
                else
                    eventNoString = string.Empty;
            }
            return eventNoString;
        }
        /// <summary>
        /// Decides whether verdicts are computed for an event: never for out-of-span events, and
        /// not for the span start or span end event when the measurement's settings exclude that
        /// end's values.
        /// </summary>
        private bool ApplyThreshold(int eventNo, EventStatus eEventStatus, bool isEventOutOfSpan, IMeasurement selMeasurement)
        {
            bool includeSpanStartValues = otdrProperties.IncludeSpanStartValues;
            bool includeSpanEndValues = otdrProperties.IncludeSpanEndValues;
            // The out parameters overwrite both values read from otdrProperties, so the result
            // depends only on what GetSpanStartEndValues returns for this measurement.
            OtdrBaseFileProcessing.GetSpanStartEndValues(selMeasurement, out includeSpanStartValues, out includeSpanEndValues, true, false);
            bool applyThreshold = true;
            if (isEventOutOfSpan == false)
            {
                // An event flagged as both span start and span end is excluded if either end is
                // excluded.
                if ((((eEventStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd && includeSpanEndValues == false))
                    || ((eEventStatus & EventStatus.SpanStart) == EventStatus.SpanStart && includeSpanStartValues == false))
                    applyThreshold = false;
            }
            else
                applyThreshold = false;
            return applyThreshold;
        }

        /// <summary>
        /// Builds the name from status and type, then maps it through the report builder's naming;
        /// FillEventTable compares the result with "Coupler".
        /// </summary>
        private string GetEventNameString(EventStatus eEventStatus, EventType eEventType)
        {
            var eventName = OtdrBaseFileProcessing.GetEventName(eEventStatus, eEventType, true);
            return ReportDataBaseBuilder.GetEventNameString(eventName);
        }

        /// <summary>
        /// Writes the display text through GetField when it parses as a double, so repeated text is
        /// merged into the cell. Otherwise the cell becomes DBNull, and any earlier content is
        /// dropped. The stored value is the original text, not the parsed number.
        /// </summary>
        private void SetValue(DataRow newRow, Field field, string index)
        {
            double value = double.NaN;
            if (!double.TryParse(field.DisplayValue, out value))
            {
                newRow[index] = DBNull.Value;
                return;
            }
            newRow[index] = GetField(newRow[index].ToString(), field.DisplayValue);
        }

        /// <summary>
        /// Merges a new value into semicolon-separated text. The text is kept unchanged when the
        /// new value is empty or already present (each entry is trimmed before comparing), replaced
        /// when the old text is empty, and otherwise extended with "; " and the new value. Example:
        /// "1310" plus "1550" gives "1310; 1550"; adding "1550" again matches the trimmed entry and
        /// changes nothing.
        /// </summary>
        private string GetField(string oldValue, string newValue)
        {
            string value = string.Empty;
            List<string> result = new List<string>(oldValue.Split(";".ToCharArray()));
            if (result.Find(entry => entry.Trim() == newValue) != null || newValue.Equals(string.Empty))
                value = oldValue;
            else if (oldValue.Equals(string.Empty))
                value = newValue;
            else
                value = oldValue + "; " + newValue;
            return value;
        }
        /// <summary>
        /// Draws the measurement's single-direction trace into a chart at a fixed 721 by 271 size
        /// and returns it as PNG bytes. If creating or drawing the chart throws, null is returned.
        /// </summary>
        private object GetOtdrGraphImage(IMeasurement measurement, string traceDirection)
        {
            byte[] bitmap = null;
            OtdrSingleDirectionGraph otdrGraph = null;
            try
            {
                otdrGraph = new OtdrSingleDirectionGraph(true);
                otdrGraph.DrawrSingleDirectionalTrace(measurement);
            }
            catch
            {
                otdrGraph = null;
            }
            if (otdrGraph != null)
            {
                otdrGraph.Width = 721;
                otdrGraph.Height = 271;
                using (MemoryStream imageMemoryStream = new MemoryStream())
                {
                    using (Image tempImage = otdrGraph.GetChartImage())
                    {
                        tempImage.Save(imageMemoryStream, ImageFormat.Png);
                    }
                    bitmap = new byte[imageMemoryStream.Length];
                    bitmap = imageMemoryStream.ToArray();
                }
            }
            return bitmap;
        }
        /// <summary>
        /// Looks up the measurement by its window MeasurementId and escaped full file name in
        /// MatchedMeasurements. Returns the first match's MatchID plus one, or -1 when nothing
        /// matches. Example: MatchID "0" gives 1. A MatchID that is not an integer makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private int GetFileId(DataTable matchedMeasurements, IMeasurement meas)
        {
            int measId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            int fileId = -1;
            List<DataRow> queriedData = null;
            queriedData = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { "MeasurementID", measId }, { "FullFileName", Utilities.ReplaceEscapeChars(meas.TestFile.FileName) } }, matchedMeasurements);
            if (queriedData.Count > 0)
            {
                fileId = Convert.ToInt32(queriedData[0]["MatchID"].ToString()) + 1;
            }
            return fileId;
        }

        /// <summary>
        /// Numbers measurements per FileId in call order, starting at 1; the list length is the
        /// last number issued. Example: three calls for FileId 5 give 1, 2, 3, while a first call
        /// for FileId 6 gives 1 again. FileId -1 is numbered like any other key.
        /// </summary>
        private int GetMeasurementId(int fileId, Dictionary<int, List<int>> measurementIdList)
        {
            int measurementId = -1;
            if (measurementIdList.ContainsKey(fileId))
            {
                List<int> tempMeasIdList = measurementIdList[fileId];
                measurementId = tempMeasIdList.Count + 1;
                tempMeasIdList.Add(measurementId);
            }
            else
            {
                List<int> tempMeasIdList = new List<int>();
                tempMeasIdList.Add(1);
                measurementId = 1;
                measurementIdList.Add(fileId, tempMeasIdList);

            }
            return measurementId;
        }
        /// <summary>
        /// True when any row has the given value in the named column; an empty table gives false
        /// without querying.
        /// </summary>
        private bool CheckId(DataTable table, string idNmae, string matchId)
        {
            bool result = false;
            if (table.Rows.Count > 0)
            {
                List<DataRow> queriedRows = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { idNmae, matchId } }, table);
                if (queriedRows.Count > 0)
                    result = true;
            }
            return result;
        }
        /// <summary>
        /// Single column/value form of the query-based count below, with the same -1 result for
        /// none.
        /// </summary>
        private int CheckNumberOfRecords(DataTable table, string idNmae, string matchId)
        {
            Dictionary<string, object> idMatched = new Dictionary<string, object>();
            idMatched.Add(idNmae, matchId);
            return CheckNumberOfRecords(table, idMatched);
        }
        /// <summary>
        /// Returns the number of rows matching all the given column values, or -1 when the table is
        /// empty or nothing matches; callers must treat -1, not 0, as none.
        /// </summary>
        private int CheckNumberOfRecords(DataTable table, Dictionary<string, object> queriedparameters)
        {
            int result = -1;
            if (table.Rows.Count > 0)
            {
                List<DataRow> queriedRows = Utilities.GetQueriedRowsFromDataTable(queriedparameters, table);
                if (queriedRows.Count > 0)
                    result = queriedRows.Count;
            }
            return result;
        }
        /// <summary>
        /// Returns the first row of the query result for the given column values, or null for a
        /// null or empty table or when nothing matches.
        /// </summary>
        private DataRow GetMatchedRow(DataTable table, Dictionary<string, object> queriedparameters)
        {
            DataRow queriedRow = null;
            if (table != null)
            {
                if (table.Rows.Count > 0)
                {
                    List<DataRow> queriedRows = Utilities.GetQueriedRowsFromDataTable(queriedparameters, table);
                    if (queriedRows.Count > 0)
                        queriedRow = queriedRows[0];
                }
            }
            return queriedRow;
        }
        /// <summary>
        /// Sets every column named in updateparameters to its value on each row that matches
        /// queriedparameters; an empty table or no match changes nothing.
        /// </summary>
        private void ModifyRecords(DataTable table, Dictionary<string, object> queriedparameters, Dictionary<string, object> updateparameters)
        {
            List<DataRow> queriedRows;
            if (table.Rows.Count > 0)
            {
                queriedRows = Utilities.GetQueriedRowsFromDataTable(queriedparameters, table);
                foreach (string key in updateparameters.Keys)
                {
                    object value = updateparameters[key];
                    foreach (DataRow row in queriedRows)
                        row[key] = value;
                }
            }
        }
        /// <summary>
        /// Follows the same severity rules as GetPassFailStatus but returns the icon for the
        /// winning status instead of its number. With no usable earlier status it returns the icon
        /// for the verdict, which is null for Undetermined.
        /// </summary>
        private object GetPassFailStatusIcon(object earlierStatus, Verdict verdict)
        {
            object passFailIconByte = null;
            int earlierStatus1 = -1;
            // A null, empty or non-integer earlier status counts as no status.
            if (earlierStatus != null && earlierStatus.ToString() != string.Empty && int.TryParse(earlierStatus.ToString(), out earlierStatus1))
            {
                passFailIconByte = GetPassFailIcon((Verdict)earlierStatus1);
                switch (verdict)
                {
                    case Verdict.Fail:
                        passFailIconByte = GetPassFailIcon(verdict);
                        break;
                    case Verdict.Pass:
                        if (earlierStatus1 != (int)Verdict.Fail && earlierStatus1 != (int)Verdict.Warning)
                            passFailIconByte = GetPassFailIcon(verdict);
                        break;
                    case Verdict.Warning:
                        if (earlierStatus1 != (int)Verdict.Fail)
                            passFailIconByte = GetPassFailIcon(verdict);
                        break;
                    case Verdict.Undetermined:
                        // Undetermined after Undetermined gives no icon; after any other status,
                        // the earlier status's icon stays.
                        if (earlierStatus1 == (int)Verdict.Undetermined)
                            passFailIconByte = null;
                        break;
                }
            }
            else
                passFailIconByte = GetPassFailIcon(verdict);
            return passFailIconByte;
        }
        /// <summary>
        /// Merges a verdict into an earlier stored status by severity: Fail always replaces,
        /// Warning replaces anything except Fail, Pass replaces anything except Fail and Warning,
        /// and Undetermined changes nothing. Examples: Pass then Warning gives Warning; Fail then
        /// Pass stays Fail. A null, empty or non-integer earlier status is replaced by the verdict.
        /// </summary>
        private int GetPassFailStatus(object earlierStatus, Verdict verdict)
        {
            int tempResult = -1;
            int earlierStatus1 = -1;
            if (earlierStatus != null && earlierStatus.ToString() != string.Empty && int.TryParse(earlierStatus.ToString(), out earlierStatus1))
            {
                tempResult = earlierStatus1;
                switch (verdict)
                {
                    case Verdict.Fail:
                        tempResult = (int)verdict;
                        break;
                    case Verdict.Pass:
                        if (earlierStatus1 != (int)Verdict.Fail && earlierStatus1 != (int)Verdict.Warning)
                            tempResult = (int)verdict;
                        break;
                    case Verdict.Warning:
                        if (earlierStatus1 != (int)Verdict.Fail)
                            tempResult = (int)verdict;
                        break;
                    case Verdict.Undetermined:
                        if (earlierStatus1 == (int)Verdict.Undetermined)
                            tempResult = (int)verdict;
                        break;
                }
            }
            else
                tempResult = (int)verdict;
            return tempResult;
        }
        /// <summary>
        /// Maps NaN to DBNull so missing values become empty cells; infinities and other numbers
        /// are returned unchanged.
        /// </summary>
        private object GetValue(double value)
        {
            if (!Double.IsNaN(value))
                return value;
            return DBNull.Value;
        }
        /// <summary>
        /// Returns cached icon bytes for Pass, Fail or Warning, building each from its resource
        /// image the first time and keeping it in the matching field; any other verdict gives null.
        /// The temporary picture box is disposed once its image has been converted.
        /// </summary>
        private object GetPassFailIcon(Verdict verdict)
        {
            object passFailIconByte = null;
            if (verdict == Verdict.Pass)
            {
                if (passIcon != null)
                    passFailIconByte = passIcon;
                else
                {
                    CustomPictureBox staturStripItem = new CustomPictureBox(Resources.Pass_Glossy_32);
                    passIcon = OtdrFileProcessing.ConvertImageIntoByte(staturStripItem.GetImage());
                    passFailIconByte = passIcon;
                    staturStripItem.Dispose();
                }
            }
            else if (verdict == Verdict.Fail)
            {
                if (failIcon != null)
                    passFailIconByte = failIcon;
                else
                {
                    CustomPictureBox staturStripItem = new CustomPictureBox(Resources.Fail_Glossy_32);
                    failIcon = OtdrFileProcessing.ConvertImageIntoByte(staturStripItem.GetImage());
                    passFailIconByte = failIcon;
                    staturStripItem.Dispose();
                }
            }
            else if (verdict == Verdict.Warning)
            {
                if (warningIcon != null)
                    passFailIconByte = warningIcon;
                else
                {
                    // The warning resource is converted with ToBitmap before it is handed to the
                    // picture box.
                    CustomPictureBox staturStripItem = new CustomPictureBox(Resources.Warning_32.ToBitmap());
                    warningIcon = OtdrFileProcessing.ConvertImageIntoByte(staturStripItem.GetImage());
                    passFailIconByte = warningIcon;
                    staturStripItem.Dispose();
                }
            }
            return passFailIconByte;
        }
        /// <summary>
        /// Builds the match identifier as the MatchID text, an underscore and the FileId from
        /// GetFileId. Example: MatchID "2" gives "2_3". With no row in MatchedMeasurements the
        /// result is "_-1", so all such measurements share one identifier.
        /// </summary>
        private string GetMatchId(DataTable matchedMeasurements, IMeasurement meas)
        {
            string matchId = string.Empty;
            int measId = (int)meas.MeasurementWindowInfo.MeasurementId.Value;
            int fileId = GetFileId(matchedMeasurements, meas);
            List<DataRow> queriedData = null;
            queriedData = Utilities.GetQueriedRowsFromDataTable(new Dictionary<string, object>() { { "MeasurementID", measId }, { "FullFileName", Utilities.ReplaceEscapeChars(meas.TestFile.FileName) } }, matchedMeasurements);
            if (queriedData.Count > 0)
            {
                matchId = queriedData[0]["MatchID"].ToString();
            }
            matchId = matchId + "_" + fileId.ToString();
            return matchId;
        }
    }
}
