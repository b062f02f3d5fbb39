/*
 * Wraps one fiber-inspection probe reading from a test file so the reporting framework can
 * display, filter, match and edit it. The constructor sets the direction and connector type, then
 * builds everything in a fixed order: the pass/fail status, the identification and summary groups,
 * the measurement-window fields, the filter categories and the matching identifiers. For
 * multi-fiber readings, MpoMeasurementIndex picks which fiber's result this object reports.
 * UpdateMeasurements is the single entry point for user edits. It writes changes back into the
 * reader object, MeasurementData, the window info and the owning test file or job data.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Probe.Classes;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    internal class ProbeMeasurement : IMeasurement
    {
        /// <summary>
        /// Fixed in the constructor: NotDefined for image-type fiber information, MultipleFiber for
        /// multi-measure readers, SingleFiber otherwise.
        /// </summary>
        internal ConnectorType ConnectorType { get; private set; }

        /// <summary>
        /// Created once on first build and reused on later rebuilds, so custom identifier lookups
        /// in UpdateMeasurements use the same instance.
        /// </summary>
        private ProbeIdentificationInformations probeIdentificationInfo;
        /// <summary>
        /// Rebuilt on every BuildMeasurementData call, because its summary groups are read from
        /// this measurement's current state.
        /// </summary>
        private ProbeSummaryInformation probeSummaryInfo;

        #region Constructors

        /// <summary>
        /// Main Constructor
        /// </summary>
        public ProbeMeasurement(IMeasure aMeasure, ITestFile testFile, int mpoMeasurementIndex)
        {
            // TestFile and the reader object must be assigned before anything else, since
            // direction, status and every field built below read from them.
            TestFile = testFile;
            MeasurementReaderObject = aMeasure;
            MpoMeasurementIndex = mpoMeasurementIndex;

            MeasurementType = "FIP";
            FieldOfApplication = FieldOfApplication.OpticalFiber;

            // Direction must be known before BuildMeasurementData, because the measurement
            // window's direction field is built from it.
            SetMeasurementDirection(aMeasure,testFile);

            // The image check comes first, so an image-type reading counts as NotDefined even when
            // the file is also a multi-measure file.
            if (aMeasure.FiberInformation.Type == "Image")
            {
                ConnectorType = ConnectorType.NotDefined;
            }
            else if (testFile.DataReaderObject is CmaxV2MultiMeasures || MeasurementReaderObject is CmaxV2MultiMeasures3Images)
            {
                ConnectorType = ConnectorType.MultipleFiber;
            }
            else
            {
                ConnectorType = ConnectorType.SingleFiber;
            }

            // BuildMeasurementData runs before BuildInitialData because UpdateMatchingIdentifiers,
            // through UpdateMpoIndexInfo, writes into MeasurementWindowInfo, which only exists
            // after the window has been built.
            BuildMeasurementData();

            BuildInitialData();

            // Equals compares this timestamp, so it must stay in step with the reader object's
            // date.
            AcquisitionDateTime = aMeasure.Date;
            CanBeDeleted = false;
        }



        /// <summary>
        /// Resolves Direction from the reading's own test metadata for job files and from the test
        /// file otherwise.
        /// </summary>
        private void SetMeasurementDirection(IMeasure aMeasure,ITestFile testFile)
        {
            // For a JOB file whose reader is not a Measure, or that lacks metadata, Direction is
            // left at its current value (Unknown for a fresh object).
            if (testFile.FileType.Equals("JOB"))
            {
                var measure=aMeasure as Ralsanex.Kernos.Optical.Measure;
                if (measure != null && measure.TestMetadata != null && measure.TestMetadata.FiberInformation!=null)
                {
                    // BToA maps to BA, and every other location direction maps to AB.
                    Direction = measure.TestMetadata.FiberInformation.LocationsDirection.Equals(LocationsDirection.BToA) ?
                                MeasurementDirection.BA : MeasurementDirection.AB;
                }
            }
            else
            {
                Direction = testFile.Direction;
            }
        }

        /// <summary>
        /// Constructor for the Job file object
        /// </summary>
        public ProbeMeasurement(IMeasure aMeasure, ITestFile testFile, int mpoMeasurementIndex, JobFileData jobFileData)
            : this(aMeasure, testFile, mpoMeasurementIndex)
        {
            // The chained constructor has already run with JobFileDetails null, so its status and
            // job-comment steps skipped the job data. The calls below apply them now.
            JobFileDetails = jobFileData;
            if (JobFileDetails != null)
            {
                UpdateJobFileDetailsStatus(Status);
                JobComments.GetTestFlowCommentFields(JobFileDetails, this);
                string extensionDescription = String.Format("{0}(*.cmax2)|*.cmax2", Ralsanex.FastReporter.Probe.Properties.Resources.ProbeFiles);
                // Adds the probe file extension to the job's save-as filter list; each job-aware
                // construction adds one entry.
                JobFileDetails.SaveAsSupportedExtensions.Add(extensionDescription);
            }

        }
        #endregion

        /// <summary>
        /// Rebuilds MeasurementWindowInfo from scratch. Each call re-reads the direction and reuses
        /// any existing measurement id.
        /// </summary>
        private void BuildMeasurementWindow()
        {
            Field status = new Field("Status", CommonResources.Status, ProbeFileProcessing.GetStatus(Status));

            Field type = new Field("Type", CommonResources.Type, MeasurementType);
            // Direction is refreshed here so a rebuilt window reflects the current file or job
            // metadata rather than the value from construction.
            SetMeasurementDirection(MeasurementReaderObject as IMeasure, TestFile);

            Field direction = new Field("Direction", CommonResources.Direction, Utilities.GetDirectionString(Direction));

            Field fileName = new Field("FullFileName", "FullFileName", TestFile.FileName);

            // The first build has no window info, so the id becomes the file's current measurement
            // count; for example, a file already holding 3 measurements gives id 3. Later rebuilds
            // keep the id assigned then.
            Field measurementId = new Field("MeasurementID", "MeasurementID", MeasurementWindowInfo != null ? MeasurementWindowInfo.MeasurementId.Value : TestFile.Measurements.Count);

            Field testDateTime = new Field("TestDateTime", ServiceRepository.CommonResourceManager.GetString("TestDateTime"),
                Utilities.GetTime(((IMeasure)MeasurementReaderObject).Date,
                    ServiceRepository.ApplicationSetting.ShowTimeDifference,
                    ServiceRepository.ApplicationSetting.TimeFormat));
            FieldCollection measuredIdFields = GeneralIdentification.BuildMeasurementWindowMeasurementIdFields(this);
            // Stored in the field as well, so PlugSpecificFields edits in UpdateMeasurements
            // affect the same collection the window holds.
            measureWinProbeFields = BuildMeasurementWinProbeField();

            MeasurementWindowInfo = new MeasurementWindowInfo(status, type, direction, fileName, measureWinProbeFields, measurementId, testDateTime, measuredIdFields);
        }

        FieldCollection measureWinProbeFields = new FieldCollection();

        /// <summary>
        /// Casts directly to Measure, so a reader object of another type throws
        /// InvalidCastException here.
        /// </summary>
        public DateTime GetTestDate()
        {
            return ((Ralsanex.Kernos.Optical.Measure)MeasurementReaderObject).Date;
        }

        public DateTime GetTestTime()
        {
            return ((Ralsanex.Kernos.Optical.Measure)MeasurementReaderObject).DateTime;
        }

        /// <summary>
        /// Returns null when no verdict can be drawn, so callers must handle a missing icon.
        /// </summary>
        public Image GetPassFailStatusIcon()
        {
            Image PassFailStatusIcon = null;
            if (MeasurementReaderObject is CmaxV2MultiMeasures3Images)
            {
                CmaxV2MultiMeasures3Images currentMeasure = (MeasurementReaderObject as CmaxV2MultiMeasures3Images);
                // For multi-fiber readings, the icon reflects only the fiber at
                // MpoMeasurementIndex, not the whole connector.
                if (currentMeasure.FiberResults != null && currentMeasure.FiberResults.Count > 0)
                {
                    PassFailStatusIcon = currentMeasure.FiberResults[MpoMeasurementIndex].
                        MFAnalysisResults.Pass ? Resources.Pass_Glossy_32 : Resources.Fail_Glossy_32;
                }
            }
            else if(MeasurementReaderObject is CmaxV2Measure)
            {
                CmaxV2Measure currentMeasure = MeasurementReaderObject as CmaxV2Measure;
                // A result whose analysis error is AreasNotDefined gets no icon, matching the
                // Unknown status that SetStatus gives the same case.
                if (currentMeasure != null && currentMeasure.AnalysisSetup != null 
                    && currentMeasure.AnalysisSetup.Result != null 
                    && currentMeasure.AnalysisSetup.Result.AnalysisError != AnalysisError.AreasNotDefined)
                {
                    PassFailStatusIcon = currentMeasure.AnalysisSetup.Result.Pass ? Resources.Pass_Glossy_32 : Resources.Fail_Glossy_32;
                }
            }
            return PassFailStatusIcon;
        }

        /// <summary>
        /// Filter categories and matching identifiers depend on MeasurementData and the window
        /// info, so this runs after BuildMeasurementData.
        /// </summary>
        private void BuildInitialData()
        {
            BuildFilterString();
            UpdateMatchingIdentifiers();
        }

        /// <summary>
        /// Only multi-fiber readings are affected: the Identifiers field is replaced with a value
        /// that includes this fiber's index.
        /// </summary>
        private void UpdateMpoIndexInfo()
        {
            if (MeasurementReaderObject is CmaxV2MultiMeasures3Images)
            {
                MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = ProbeFileProcessing.GetIdentifierWithMpoIndexInfo(this);

                if (TestFile.FileWindowInfo != null && TestFile.FileWindowInfo.PlugSpecificFields != null && TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                {
                    // The file-level Identifiers field follows the file's first measurement; when
                    // the file's list is still empty, it falls back to this measurement.
                    IMeasurement matchedMeasurement=TestFile.Measurements.Count>0?TestFile.Measurements[0]:this;
                    TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = ProbeFileProcessing.GetIdentifierWithMpoIndexInfo(matchedMeasurement);
                }
            }
        }

        /// <summary>
        /// The probe filter category offers these five columns, in this order.
        /// </summary>
        private static List<string> BuildProbeFilterString()
        {
            List<string> probeInfoToDisplay = new List<string>{CommonResources.Status, CommonResources.Identifiers,
            CommonResources.Type,CommonResources.Direction, CommonResources.TestDateTime};
            return probeInfoToDisplay;
        }

        /// <summary>
        /// Keys are localized resource strings, so the dictionary's keys change with the UI
        /// language.
        /// </summary>
        private void BuildFilterString()
        {
            FilterInfo = new Dictionary<string, List<string>>{
                {Properties.Resources.FIP,BuildProbeFilterString()},
                {Properties.Resources.MeasurementLocation,FilterStrings.BuildLocationFilterString()},
                {Properties.Resources.MeasurementInstruments,FilterStrings.BuildInstrumentsFilterString()},
            {Properties.Resources.MeasurementJob,FilterStrings.BuildJobFilterString()},
                {Properties.Resources.MeasurementOperators,FilterStrings.BuildOperatorsFilterString()}};
        }

        /// <summary>
        /// Builds the probe-specific fields shown in the measurement window. All values are read
        /// from the already built MeasurementData, so this must run after the identification group
        /// is added.
        /// </summary>
        private FieldCollection BuildMeasurementWinProbeField()
        {
            var measWinProbeFields = new FieldCollection();
            var measureReaderObject = MeasurementReaderObject as IMeasure;
            if (measureReaderObject != null)
            {
                // A reading with no unit information gets an empty unit A, so the model and serial
                // lookups below can proceed. Those fields are added only if UnitInformation is
                // non-null after this assignment.
                if (measureReaderObject.UnitInformation == null)
                {
                    ((Ralsanex.Kernos.Optical.Measure)measureReaderObject).UnitA = new UnitInformation();
                }
                if (measureReaderObject.UnitInformation != null)
                {
                    // The model and serial number come from location A's identification fields,
                    // not from the reader object directly.
                    measWinProbeFields.Add(new Field("A_B_MODEL", CommonResources.A_B_MODEL, MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields["Unit model"].Value));
                    measWinProbeFields.Add(new Field("A_B_SERIAL_NUMBER", CommonResources.A_B_SERIAL_NUMBER, MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value));
                }
            }
            measWinProbeFields.Add(new Field("Operators", CommonResources.Operators, MeasurementData[CommonResources.Identification].GroupsList[CommonResources.GeneralIdentification].Fields["Operator A"].Value));


            // Multi-fiber readings take the location from the reader's location description, with
            // an empty string when it is absent. Other readings use the Identifiers2 display
            // value.
            CmaxV2MultiMeasures3Images mpoMeasure = measureReaderObject as CmaxV2MultiMeasures3Images;
            
            if (mpoMeasure != null)
            {
                LocationInformation linfo = mpoMeasure.LocationInformation;
                string locationDescription = (linfo == null) ? string.Empty : linfo.Description;
                measWinProbeFields.Add(new Field("Locations", CommonResources.Locations, locationDescription));
            }
            else
            {
                measWinProbeFields.Add(new Field("Locations", CommonResources.Locations, MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers2"].DisplayValue));

            }
            return measWinProbeFields;
        }


        /// <summary>
        /// Derives Status from the reader object's analysis result and mirrors it into the job data
        /// when there is any.
        /// </summary>
        private void SetStatus()
        {
            CmaxV2MultiMeasures3Images currentMeasure = MeasurementReaderObject as CmaxV2MultiMeasures3Images;
            if (currentMeasure!=null)
            {
                // A multi-fiber reading with no fiber results is Unknown; otherwise the verdict is
                // that of the fiber at MpoMeasurementIndex.
                if (currentMeasure.FiberResults != null && currentMeasure.FiberResults.Count > 0)
                {
                    bool currentState = currentMeasure.FiberResults[MpoMeasurementIndex].
                        MFAnalysisResults.Pass;

                    SetMeasurementStatus(currentState);
                }
                else
                {
                    Status = Verdict.Unknown;
                }
            }
            else
            {
                CmaxV2Measure current = MeasurementReaderObject as CmaxV2Measure;
                // Any missing setup or result, or the AreasNotDefined error, leaves the verdict
                // Unknown instead of Fail.
                if (current != null && current.AnalysisSetup != null && current.AnalysisSetup.Result != null && current.AnalysisSetup.Result.AnalysisError != AnalysisError.AreasNotDefined)
                {
                    var currentState = current.AnalysisSetup.Result.Pass;
                    SetMeasurementStatus(currentState);
                }
                else
                {
                    Status = Verdict.Unknown;
                }
            }

            UpdateJobFileDetailsStatus(Status);
        }

        /// <summary>
        /// Has no effect until JobFileDetails is set, which happens only in the job constructor
        /// after the first status was computed.
        /// </summary>
        private void UpdateJobFileDetailsStatus(Verdict currentState)
        {
            if (JobFileDetails != null)
            {
                JobFileDetails.Verdict = currentState;
            }
        }

        private void SetMeasurementStatus(bool measureStatus)
        {
            Status = measureStatus ? Verdict.Pass : Verdict.Fail;
        }

        /// <summary>
        /// Reformats only the window's test-time text, using the current time-difference and
        /// time-format settings.
        /// </summary>
        private void UpdateMeasurementWindowInfo()
        {

            DateTime testDate;
            try
            {
                // If the reader is not an IMeasure, the null dereference is caught and the current
                // time is shown instead.
                testDate = (MeasurementReaderObject as IMeasure).Date;
            }
            catch
            {
                testDate = System.DateTime.Now;
            }
            MeasurementWindowInfo.TestDateTime.Value = Utilities.GetTime(testDate, ServiceRepository.ApplicationSetting.ShowTimeDifference,
                ServiceRepository.ApplicationSetting.TimeFormat);
        }

        /// <summary>
        /// The modified date is read from the file on disk each time, so it reflects the last save,
        /// not the acquisition time.
        /// </summary>
        private void UpdateFileWindowInfo()
        {
            string modDate = Utilities.GetTime(new FileInfo(TestFile.FileName).LastWriteTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);
            TestFile.FileWindowInfo.DateModified.Value = modDate;
        }
        public DateTime AcquisitionDateTime { get; set; }

        /// <summary>
        /// Rebuilds all derived data in dependency order: status first, then identification, job
        /// comments, summary and finally the window. The summary and window read the groups added
        /// before them.
        /// </summary>
        public void BuildMeasurementData()
        {
            SetStatus();
            // A fresh collection replaces the old one, so any group not rebuilt below is lost on
            // each call.
            MeasurementData = new GroupsCollection();

            if (probeIdentificationInfo == null)
                probeIdentificationInfo = new ProbeIdentificationInformations();
            Groups identification = new Groups(CommonResources.Identification,
                probeIdentificationInfo.GetIdentificationGroupInformation((IMeasure)MeasurementReaderObject, TestFile.FileName, this));
            MeasurementData.Add(identification);
            UpdateJobCommentIfJobFile();

            probeSummaryInfo = new ProbeSummaryInformation(this);
            Groups summary = new Groups("ProbeSummaryPage", probeSummaryInfo.GetSummaryGroups());
            MeasurementData.Add(summary);

            BuildMeasurementWindow();

        }

        private void UpdateJobCommentIfJobFile()
        {
            if (JobFileDetails != null)
            {
                JobComments.GetTestFlowCommentFields(JobFileDetails, this);
            }
        }

        /// <summary>
        /// Writes only the bare file name, without its directory, into the general identification
        /// group.
        /// </summary>
        internal void BuildTestFileName()
        {

            string fileName = new FileInfo(TestFile.FileName).Name;
            MeasurementData[CommonResources.Identification].GroupsList[CommonResources.GeneralIdentification].Fields["FileName"].Value = fileName;
        }

        public string DisplayType { get; set; }


        /// <summary>
        /// Two measurements count as equal only if they come from different files and share both
        /// acquisition time and the CONFIGURATIONNAME summary value.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            // The other measurement's data is built on demand, so comparing can change its state.
            if (measurementToCompare.MeasurementData == null || (measurementToCompare.MeasurementData != null && measurementToCompare.MeasurementData.Count == 0))
                measurementToCompare.BuildMeasurementData();

            bool isEqual = false;
            try
            {
                // Measurements from the same file never count as equal.
                if (TestFile.FileName == measurementToCompare.TestFile.FileName)
                    return false;

                if (MeasurementData.Count > 0)
                {
                    if (AcquisitionDateTime == measurementToCompare.AcquisitionDateTime)
                    {
                        if (MeasurementData["ProbeSummaryPage"].GroupsList[CommonResources.TestParameter].Fields["CONFIGURATIONNAME"].Value.ToString() == measurementToCompare.MeasurementData["ProbeSummaryPage"].GroupsList[CommonResources.TestParameter].Fields["CONFIGURATIONNAME"].Value.ToString())
                        {
                            isEqual = true;
                        }
                    }
                }
            }
            catch (Exception) { }
            return isEqual;
        }

        public FieldOfApplication FieldOfApplication { get; set; }

        public Dictionary<string, List<string>> FilterInfo { get; set; }

        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

        public Verdict Status { get; set; } = Verdict.Unknown;

        public object MeasurementReaderObject { get; set; }

        public string MeasurementType { get; set; }

        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        public MeasurementDirection Direction { get; set; } = MeasurementDirection.Unknown;

        public ITestFile TestFile { get; set; }

        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();

        /// <summary>
        /// Dispatches a user edit by field name or caption. The first chain of branches is
        /// exclusive, and Match returns early. The later checks run independently, so one field can
        /// trigger several of them.
        /// </summary>
        public void UpdateMeasurements(Field field)
        {
            if (JobFileDetails != null)
            {
                JobFileDetails.IsModified = true;
            }
            if (field.Name == "Match")
            {
                UpdateMatchingIdentifiers();
                return;
            }
            else if (CommonResources.FiberId.ToLower().Equals(field.Caption.ToLower())||
                field.Caption.ToLower().Equals("fiber id"))
            {
                CommonIdentification.AssignFiberId(field,this,true);
            }
            else if (field.Caption == "Value" || field.Caption == "FieldCaption")
            {
                var currentMeasurementObject = MeasurementReaderObject as CmaxV2Measure;
                if (currentMeasurementObject != null)
                {
                    // For single-fiber readings, only the value of Identifiers1 is written back as
                    // the fiber id. The multi-fiber branch below writes it for any Identifiers1
                    // edit.
                    if (field.Name == "Identifiers1" && field.Caption == "Value")
                    {
                        currentMeasurementObject.FiberInformation.Id = field.DisplayValue;
                    }
                    CustomIdentifiers.UpdateCustomIdentifiers(field, ServiceRepository.CommonResourceManager, this, ServiceRepository.MatchingService);
                    // The identifiers group is regenerated from the updated reader object, so the
                    // displayed identifiers pick up the edit.
                    MeasurementData[CommonResources.Identification].GroupsList[CommonResources.Identifiers] =
                        probeIdentificationInfo.GetCustomIdentifiers(currentMeasurementObject, Utilities.GetMeasurementIdByFileName(TestFile?.FileName,MeasurementWindowInfo?.MeasurementId?.Value));
                }
                else
                {
                    var currentMeasurementObjectMpo = MeasurementReaderObject as CmaxV2MultiMeasures3Images;
                    if (currentMeasurementObjectMpo != null)
                    {
                        if (field.Name == "Identifiers1")
                        {
                            currentMeasurementObjectMpo.FiberInformation.Id = field.DisplayValue;
                        }
                        CustomIdentifiers.UpdateCustomIdentifiers(field, ServiceRepository.CommonResourceManager, this, ServiceRepository.MatchingService);
                        MeasurementData[CommonResources.Identification].GroupsList[CommonResources.Identifiers] =
                            probeIdentificationInfo.GetCustomIdentifiers(currentMeasurementObjectMpo, Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));
                        // Multi-fiber identifiers are then re-tagged with the fiber index, in this
                        // window and in the file window.
                        UpdateMpoIndexInfo();
                    }
                }
            }
            else if (field.Name == "Identification" && MeasurementData.Count == 0)
            {
                // Runs only when no data has been built yet, and its result is not stored here.
                probeIdentificationInfo.GetIdentificationGroupInformation((IMeasure)MeasurementReaderObject, TestFile.FileName, this);
            }

            // A change to either time setting refreshes the test time in three places: the
            // identification group, the measurement window and the file window.
            if (field.Name == "SHOWTIMEDIFFERENCE" || field.Name == "TIMEFORMAT")
            {
                MeasurementData[CommonResources.Identification].GroupsList[CommonResources.GeneralIdentification].Fields["Test time"]
                    = GeneralIdentification.GetGeneralIdentificationTestTime((Ralsanex.Kernos.Optical.Measure)MeasurementReaderObject, ServiceRepository.ApplicationSetting);
                UpdateMeasurementWindowInfo();
                UpdateFileWindowInfo();
            }

            // The direction is written to the test file, to this object and to the reader object.
            // The window labels change only for AB or BA, so Unknown leaves them as they were.
            if (field.Name == "Direction")
            {
                TestFile.Direction = (MeasurementDirection)field.Value;
                Direction = (MeasurementDirection)field.Value;
                Ralsanex.FastReporter.Probe.Classes.CustomIdentifiers.SetDirection(MeasurementReaderObject as Ralsanex.Kernos.Optical.Measure, Direction);
                if (Direction == MeasurementDirection.AB)
                {
                    MeasurementWindowInfo.Direction.Value = "A->B";
                    TestFile.FileWindowInfo.Direction.Value = "A->B";
                }
                else if (Direction == MeasurementDirection.BA)
                {
                    MeasurementWindowInfo.Direction.Value = "B->A";
                    TestFile.FileWindowInfo.Direction.Value = "B->A";
                }
                TestFile.IsModified = true;
            }
            // Keeps the window's model and serial fields in step with location A's edited values.
            if (field.Name == "Unit model")
            {
                MeasurementWindowInfo.PlugSpecificFields["A_B_MODEL"].Value = MeasurementData[CommonResources.Identification].GroupsList[CommonResources.LocationA].Fields["Unit model"].Value;

            }
            if (field.Name == "Unit Serial Number")
            {
                MeasurementWindowInfo.PlugSpecificFields["A_B_SERIAL_NUMBER"].Value = MeasurementData[CommonResources.Identification].GroupsList[CommonResources.LocationA].Fields["Unit Serial Number"].Value;
            }


            // A configuration change re-runs the file-level pass/fail evaluation. For job files,
            // it also refreshes the status text shown in the file window.
            if (field.Caption == "ConfigData")
            {
                //Recalculate for pass fail
                if ((TestFile as ProbeFile) != null)
                {
                    (TestFile as ProbeFile).SetFileStatus();
                }
                else if ((TestFile as BaseJobFile) != null)
                {
                    var testJobFile = (TestFile as BaseJobFile);
                    testJobFile.SetFileStatus();
                    testJobFile.FileWindowInfo.Status.Value = ProbeFileProcessing.GetStatus(testJobFile.Status);
                }
                TestFile.IsModified = true;
            }
        }

        public bool CanBeDeleted { get; set; }

        public bool CanBeMerged { get; set; }

        /// <summary>
        /// Position of this fiber within a multi-fiber reader's FiberResults; it is read only when
        /// the reader is multi-fiber.
        /// </summary>
        public int MpoMeasurementIndex
        {
            get;
            private set;
        }

        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// Recomputes matching identifiers through the shared matching service and then reapplies
        /// the fiber-index tagging for multi-fiber readings.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            CommonIdentification.UpdateMatchingIdentifiers(this,
                ServiceRepository.MatchingService, true, MeasurementReaderObject is CmaxV2MultiMeasures3Images);
            UpdateMpoIndexInfo();
        }

        /// <summary>
        /// Builds one display string for the main-measurement list; for example, identifiers "F1"
        /// with direction "A-&gt;B" give "F1;A-&gt;B".
        /// </summary>
        public System.Collections.Generic.List<string> GetIdentifiersForMainMeasurement()
        {
            string identifiersToDisplay = string.Empty;

            // In the CABLECONNECTOR_MENU mode, an empty identifier gives the direction alone.
            // Otherwise identifiers not used for matching are appended as well.
            if (Properties.ProbePlugSetting.Default.DisplayType == "CABLECONNECTOR_MENU")
            {
                if (string.IsNullOrEmpty(MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue))
                {
                    identifiersToDisplay = MeasurementWindowInfo.Direction.DisplayValue;
                }
                else
                {
                    identifiersToDisplay = MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue + ";" + MeasurementWindowInfo.Direction.DisplayValue;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue))
                {
                    identifiersToDisplay = MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                }
                if (!string.IsNullOrEmpty(ProbeFileProcessing.GetIdentiersNotUserForMatching(this)))
                {
                    if (string.IsNullOrEmpty(identifiersToDisplay))
                    {
                        identifiersToDisplay = ProbeFileProcessing.GetIdentiersNotUserForMatching(this);
                    }
                    else
                    {
                        string currentData = identifiersToDisplay;
                        identifiersToDisplay = currentData + ";" + ProbeFileProcessing.GetIdentiersNotUserForMatching(this);
                    }
                }

                // The direction is always appended with a separator, so with no identifiers at all
                // the result is ";A->B".
                string currentDirection = identifiersToDisplay;
                identifiersToDisplay = currentDirection + ";" + MeasurementWindowInfo.Direction.DisplayValue;
            }

            return new List<string>() { identifiersToDisplay };
        }

        public void ShowDiagnostics()
        { }

        /// <summary>
        /// Defaults to true, and this class never changes it.
        /// </summary>
        public bool SupportMainMeasurement { get; set; } = true;

        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();

        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Defaults to true, and nothing in this class changes it.
        /// </summary>
        public bool SelectMeasurementWithFileSelection { get; set; } = true;
    }
}
