/*
 * Wraps an OpticalMeasurement taken from the test file's DataReaderObject and turns it into the
 * Identification group data, measurement window fields and matching identifiers used by the
 * reporter. BuildMeasurementData must run first: it adds the Identification group, builds
 * MeasurementWindowInfo and refreshes matching identifiers. UpdateMeasurements later edits those
 * same structures in place when a field changes. Equals treats two measurements as the same when
 * their acquisition times match and the unit serial number and model agree at each location
 * present on both sides. Derived types supply result, threshold and summary content through the
 * empty virtual hooks.
 */
using Com.Dorlerex.Models.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts.OPM;

namespace Ralsanex.FastReporter.Olts.Optical
{
    [SuppressMessage("Usage", "CA2213:Disposable fields should be disposed", Justification = "<Pending>")]
    public abstract class BaseOpticalMeasurement : IMeasurement
    {
        private readonly IApplicationSetting applicationSetting;
        private readonly IMatchingService matchingService;

        /// <summary>
        /// When DataReaderObject is not an OpticalMeasurement, MeasurementReaderObject becomes null
        /// and AcquisitionDateTime keeps its default value. Methods that cast
        /// MeasurementReaderObject directly, such as BuildMeasurementWindow, require it to be an
        /// OpticalMeasurement.
        /// </summary>
        protected BaseOpticalMeasurement(ITestFile testFile, IApplicationSetting applicationSetting, IMatchingService matchingService)
        {

            TestFile = testFile;
            var opm = testFile.DataReaderObject as OpticalMeasurement;
            MeasurementReaderObject = opm;

            if (opm is not null)
            {
                AcquisitionDateTime = opm.TestDateTime;
            }

            this.applicationSetting = applicationSetting;
            this.matchingService = matchingService;
        }

        public string MeasurementType { get; set; }
        public string DisplayType { get; set; }
        public bool CanBeDeleted { get; set; }
        public bool CanBeMerged { get; set; }
        public FieldOfApplication FieldOfApplication { get; set; }
        public Dictionary<string, List<string>> FilterInfo { get; set; }
        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }
        public FieldCollection MatchingInfo { get; set; }

        /// <summary>
        /// Creates a new empty list on every call, so this measurement never reports identifiers
        /// for a main measurement.
        /// </summary>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            return new List<string>();
        }

        public ThresholdItemCollection MeasurementThresholds { get; set; }

        public ThresholdItemCollection CustomThresholds { get; set; }

        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();
        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        public object MeasurementReaderObject { get; set; }

        public ITestFile TestFile { get; set; }

        public MeasurementDirection Direction { get; set; }

        public ContractLayer.Enums.Verdict Status { get; set; }

        /// <summary>
        /// Dispatches on the edited field and ignores any field that matches none of the three
        /// branches. Each branch rebuilds parts of MeasurementData and MeasurementWindowInfo, so
        /// BuildMeasurementData must already have run.
        /// </summary>
        public virtual void UpdateMeasurements(Field field)
        {
            var location = MeasurementReaderObject as OpticalMeasurement;

            // The fiber id match ignores case because both sides are lowered, and it accepts
            // either the resource caption or the literal "fiber id".
            if (Common.Properties.Resources.FiberId.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower().Equals("fiber id"))
            {
                CommonIdentification.AssignFiberId(field, this, true);
            }
            else if (field.Caption is "Value" or "FieldCaption")
            {
                // The new identifier is first written into the OpticalMeasurement so that the
                // rebuilt Identifiers group, Locations field, matching identifiers and results all
                // read the updated value.
                OpmCustomIdentificationInformation.UpdateCustomIdentifier(field, location);

                // The measurement id is taken from the file name when possible, and the current
                // window id is the fallback; both null-conditional accesses tolerate a missing
                // file or window.
                this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers] =
                    OpmCustomIdentificationInformation.BuildCustomIdentifiers(location, Utilities.GetMeasurementIdByFileName(this.TestFile?.FileName, this.MeasurementWindowInfo?.MeasurementId?.Value));
                this.MeasurementWindowInfo.PlugSpecificFields["Locations"] = Common.Classes.MeasurementWindowIdentificationInformation.BuildLocationsField(this);

                //Update Matching
                this.UpdateMatchingIdentifiers();

                //Update Results
                this.BuildResultInformation();

            }
            else if (field.Name is "SHOWTIMEDIFFERENCE" or "TIMEFORMAT")
            {
                // Test time and date are reformatted with the current ShowTimeDifference and
                // TimeFormat settings, and the measurement and file window times are then
                // reformatted to match.
                this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Test time"] = OpmGeneralIdentification.GetGeneralIdentificationTestTime(location, this.applicationSetting);
                this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Test date"] = OpmGeneralIdentification.GetGeneralIdentificationTestDate(location, this.applicationSetting);
                this.UpdateMeasurementWindowInfo();
                this.UpdateFileWindowInfo();
            }
        }

        public virtual void BuildMeasurementData()
        {
            var location = MeasurementReaderObject as OpticalMeasurement;
            // The name passed on is the job name when the test file is a BaseLocalJobFile and the
            // file name otherwise. The last argument is true only for Loss_MF_BDR, and
            // MeasurementType must be non-null because Equals is called on it.
            // MeasurementWindowInfo is read here before BuildMeasurementWindow replaces it, so it
            // carries the previous window's id, or null.
            Groups generalInformationGroup = new Groups(Common.Properties.Resources.Identification,
                OpmIdentificationInformation.GetOpmIdentificationGroupInformation(location,
                    this.TestFile is BaseLocalJobFile jobFile ? jobFile.JobName : this.TestFile.FileName, this.applicationSetting, this.Direction, this.MeasurementWindowInfo?.MeasurementId?.Value,
                    this.MeasurementType.Equals(Common.Properties.Resources.Loss_MF_BDR)));
            this.MeasurementData.Add(generalInformationGroup);
            // The window is built after the group is added, because the go/no-go fields it
            // collects are built from this measurement.
            this.BuildMeasurementWindow();
            this.UpdateMatchingIdentifiers();
        }

        public DateTime AcquisitionDateTime { get; set; }

        public bool SelectMeasurementWithFileSelection { get; set; }

        public bool SupportMainMeasurement { get; set; }

        public void UpdateMatchingIdentifiers()
        {
            CommonIdentification.UpdateMatchingIdentifiers(this, this.matchingService, true, false);
        }

        public void ShowDiagnostics()
        {
            // no additional diagnostic methods now.
        }

        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// Both MeasurementData collections must be non-empty. A location pair counts only when
        /// both its groups are non-null. For example, if location A is null on one side, location B
        /// is present on both sides with equal serial and model, and the times are equal, the
        /// second check returns true. When neither pair is complete, the result is false.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            if (MeasurementData.Count > 0 && measurementToCompare.MeasurementData.Count > 0)
            {
                Group locationA = MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA];
                Group locationAtoCompare = measurementToCompare.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA];
                Group locationB = MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationB];
                Group locationBtoCompare = measurementToCompare.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationB];

                if (locationA is not null && locationAtoCompare is not null
                    && locationB is not null && locationBtoCompare is not null
                    && AcquisitionDateTime == measurementToCompare.AcquisitionDateTime
                    && LocationFields(locationA, locationAtoCompare) && LocationFields(locationB, locationBtoCompare)
                   )
                {
                    return true;
                }

                if ((locationA is null || locationAtoCompare is null) && locationB is not null && locationBtoCompare is not null && AcquisitionDateTime == measurementToCompare.AcquisitionDateTime && LocationFields(locationB, locationBtoCompare))
                {
                    return true;
                }

                if ((locationB is null || locationBtoCompare is null) && locationA is not null && locationAtoCompare is not null && AcquisitionDateTime == measurementToCompare.AcquisitionDateTime && LocationFields(locationA, locationAtoCompare))
                {
                    return true;
                }
            }

            return false;
        }

        private void UpdateMeasurementWindowInfo()
        {
            // The reader object must be an OpticalMeasurement; its test time is reformatted with
            // the current settings.
            DateTime testDateTime = (this.MeasurementReaderObject as OpticalMeasurement).TestDateTime;
            this.MeasurementWindowInfo.TestDateTime.Value = Common.Utilities.GetTime(testDateTime, this.applicationSetting.ShowTimeDifference, this.applicationSetting.TimeFormat);
        }

        private void UpdateFileWindowInfo()
        {
            // The file system's last write time is read at the moment of the call, so it reflects
            // any save done since the window was built.
            string time = Common.Utilities.GetTime(new FileInfo(this.TestFile.FileName).LastWriteTime, this.applicationSetting.ShowTimeDifference, this.applicationSetting.TimeFormat);
            this.TestFile.FileWindowInfo.DateModified.Value = time;
        }

        /// <summary>
        /// Called from UpdateMeasurements after custom identifiers change; the base version does
        /// nothing.
        /// </summary>
        protected virtual void BuildResultInformation()
        {
        }

        /// <summary>
        /// Empty extension point, which derived measurements may override.
        /// </summary>
        protected virtual void BuildThreshold()
        {
        }

        /// <summary>
        /// Empty extension point, which derived measurements may override.
        /// </summary>
        protected virtual void BuildSummaryInformation()
        {
        }

        /// <summary>
        /// Compares the trimmed display values and is case-sensitive, so " SN1 " equals "SN1" but
        /// "sn1" does not. Both groups must contain the "Unit Serial Number" and "Unit model"
        /// fields.
        /// </summary>
        private static bool LocationFields( Group location, Group locationToCompare) => 
            location.Fields["Unit Serial Number"].DisplayValue.Trim() == locationToCompare.Fields["Unit Serial Number"].DisplayValue.Trim() &&
                                location.Fields["Unit model"].DisplayValue.Trim() == locationToCompare.Fields["Unit model"].DisplayValue.Trim();

        protected void BuildMeasurementWindow()
        {
            // Replaces MeasurementWindowInfo completely rather than editing it, and starts it with
            // an empty plug-specific field collection.
            OpticalMeasurement location = (OpticalMeasurement)this.MeasurementReaderObject;
            var typeField = new ContractLayer.Field("Type", Common.Properties.Resources.Type, this.GetMeasurementTypeForMeasurementWindow());
            var directionField = new ContractLayer.Field("Direction", Common.Properties.Resources.Direction, Common.Utilities.GetDirectionString(Direction));
            var fullFileNameField = new ContractLayer.Field("FullFileName", "FullFileName", this.TestFile.FileName);
            // An existing window id is reused. Without a window, the id is the test file's current
            // measurement count; for example, 2 measurements already in the file gives id 2.
            var measurementIdField = new ContractLayer.Field("MeasurementID", "MeasurementID", this.MeasurementWindowInfo != null ? this.MeasurementWindowInfo.MeasurementId.Value : this.TestFile.Measurements.Count);
            var testDateTimeField = new ContractLayer.Field("TestDateTime", Common.Properties.Resources.TestDateTime,
                Common.Utilities.GetTime(location.TestDateTime, this.applicationSetting.ShowTimeDifference, this.applicationSetting.TimeFormat));
            // These fields are built from this measurement before the new window is assigned, so
            // any values they read from MeasurementWindowInfo come from the previous window.
            FieldCollection goNoGoFields = OPM.MeasurementWindowIdentificationInformation.BuildMeasurementWindowMeasurementIdFields(this);
            var statusField = new ContractLayer.Field("Status", Common.Properties.Resources.Status, OpmFileProcessing.GetStatus(this.Status));
            this.MeasurementWindowInfo = new MeasurementWindowInfo(statusField, typeField, directionField, fullFileNameField, new FieldCollection(), measurementIdField, testDateTimeField, goNoGoFields);
        }

        private string GetMeasurementTypeForMeasurementWindow()
        {
            // Loss and "FIP" are shown unchanged. Any other type shows Power when the reader's sub
            // type is exactly "PPM" and the OPM file type otherwise.
            if (this.MeasurementType == Common.Properties.Resources.Loss || this.MeasurementType == "FIP")
                return this.MeasurementType;
            else
                return ((OpticalMeasurement)this.MeasurementReaderObject).Measurement.SubType.Equals("PPM") ? Common.Properties.Resources.Power : Common.Properties.Resources.File_Type_Opm;
        }
    }
}
