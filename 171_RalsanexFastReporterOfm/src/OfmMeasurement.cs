using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Olm;
using FilterStrings = Ralsanex.FastReporter.Common.UI.Controls.Services.FilterStrings;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using Utilities = Ralsanex.FastReporter.Common.Utilities;
using CommonIdentification = Ralsanex.FastReporter.Common.UI.Controls.Services.CommonIdentification;
using IdentificationInformation = Ralsanex.FastReporter.Ofm.Identification.IdentificationInformation;
using CustomIdentifierInformation = Ralsanex.FastReporter.Ofm.Identification.CustomIdentifierInformation;
using GeneralIdentificationInformation = Ralsanex.FastReporter.Ofm.Identification.GeneralIdentificationInformation;
using MeasurementWindowIdentificationInformation = Ralsanex.FastReporter.Ofm.Identification.MeasurementWindowIdentificationInformation;
using OfmStatusCalculation = Ralsanex.FastReporter.Ofm.FileProcessing.OfmStatusCalculation;
using SummaryInformation = Ralsanex.FastReporter.Ofm.Summary.SummaryInformation;
using OfmSummaryTestSettings = Ralsanex.FastReporter.Ofm.Summary.OfmSummaryTestSettings;
using ThresholdsInformation = Ralsanex.FastReporter.Ofm.Thresholds.ThresholdsInformation;
using ThresholdsMode = Ralsanex.FastReporter.Ofm.Thresholds.ThresholdsMode;
using ModifyThresholdsEventArgs = Ralsanex.FastReporter.Ofm.Thresholds.ModifyThresholdsEventArgs;
using OfmResultTable = Ralsanex.FastReporter.Ofm.Results.OfmResultTable;
using OfmElementsTable = Ralsanex.FastReporter.Ofm.Results.OfmElementsTable;
using MeasurementWindowInfo = Ralsanex.FastReporter.ContractLayer.Classes.MeasurementWindowInfo;

namespace Ralsanex.FastReporter.Ofm
{
    /// <summary>
    /// Defines an OFM measurement.
    /// </summary>
    public sealed class OfmMeasurement : IMeasurement
    {
        /// <summary>
        /// Initializes a new instance of the OfmMeasurement class.
        /// </summary>
        /// <param name="testFile">The parent test file.</param>
        internal OfmMeasurement(ITestFile testFile) :
            this(testFile, testFile.DataReaderObject as OlmMeasurement)
        {
        }

        /// <summary>
        /// Initializes a new instance of the OfmMeasurement class.
        /// </summary>
        /// <param name="testFile">The parent test file.</param>
        /// <param name="olmMeasurement">The native JSON measurement file.</param>
        /// <param name="testPointInformation">Information pertaining to the result for which threholds are specified for.</param>
        /// <param name="filePath">The path to the directory containing the measurement file.</param>
        internal OfmMeasurement(ITestFile testFile, OlmMeasurement olmMeasurement, TestPointInformation testPointInformation, string filePath) : this(testFile, olmMeasurement)
        {
            // Only this constructor sets JobFileDetails, so it stays null when the two-argument
            // path is used directly.
            JobFileDetails = new JobFileData();
            JobFileDetails.SaveAsSupportedExtensions.Add($"{Properties.Resources.OfmFiles} (*.olx) |*.olx");
            JobFileDetails.SaveAsSupportedExtensions.Add($"{Properties.Resources.OfmJson} (*.json) |*.json");
            JobFileDetails.FilePath = filePath;
            JobFileDetails.TestIdentifierName = testPointInformation.ResultName;
        }

        /// <summary>
        /// BuildMeasurementData runs from here, so TestFile, MeasurementReaderObject and FilterInfo
        /// must be assigned first. BuildMeasurementWindow reads FilterInfo and TestFile.
        /// </summary>
        private OfmMeasurement(ITestFile testFile, OlmMeasurement olmMeasurement)
        {
            TestFile = testFile;
            MeasurementReaderObject = olmMeasurement;
            MeasurementType = "OFM";
            // A null reader leaves AcquisitionDateTime at default(DateTime), and the measurement
            // window is then not built.
            if (olmMeasurement != null) AcquisitionDateTime = olmMeasurement.DateTime;
            Direction = MeasurementDirection.AB;

            this.BuildFilterString();
            this.BuildMeasurementData();
        }

        /// <summary>
        /// Gets or sets the thresholds mode.
        /// </summary>
        public ThresholdsMode ThresholdsMode { get; internal set; }

        /// <summary>
        /// Gets or sets the measurement type.
        /// </summary>
        public string MeasurementType { get; set; }

        /// <summary>
        /// Gets or sets the display type.
        /// </summary>
        public string DisplayType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not this measurement can be deleted.
        /// </summary>
        public bool CanBeDeleted { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not this measurement can be merged.
        /// </summary>
        public bool CanBeMerged { get; set; }

        /// <summary>
        /// Gets or sets the field of application.
        /// </summary>
        public FieldOfApplication FieldOfApplication { get; set; }

        /// <summary>
        /// Gets or sets the measurement filters.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; }

        /// <summary>
        /// Gets or sets the measurement window info.
        /// </summary>
        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        /// <summary>
        /// Gets or sets the measurement matching info.
        /// </summary>
        public FieldCollection MatchingInfo { get; set; }

        /// <summary>
        /// Gets or sets measurement thresholds.
        /// </summary>
        public Dictionary<string, ThresholdItemCollection> MeasurementThresholdsDictionary { get; } = new Dictionary<string, ThresholdItemCollection>();

        /// <summary>
        /// Gets or sets the measurement threshold.
        /// </summary>
        public ThresholdItemCollection MeasurementThresholds { get; set; }

        /// <summary>
        /// Gets or sets the measurement data.
        /// </summary>
        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

        /// <summary>
        /// Gets or sets the result table 
        /// </summary>
        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        /// <summary>
        /// Gets or sets custom thresholds.
        /// </summary>
        public ThresholdItemCollection CustomThresholds { get; set; }

        /// <summary>
        /// Gets or sets the measurement status.
        /// </summary>
        public Verdict Status { get; set; } = Verdict.Unknown;

        /// <summary>
        /// Gets the identifiers for main measurement.
        /// </summary>
        /// <returns></returns>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            // Always returns an empty list, so no main-measurement identifiers are offered.
            return new List<string>();
        }

        /// <summary>
        /// Gets or sets the measurement main measurement.
        /// </summary>
        public object MeasurementReaderObject { get; set; }

        /// <summary>
        /// Gets or sets the measurement test file.
        /// </summary>
        public ITestFile TestFile { get; set; }

        /// <summary>
        /// Gets or sets the measurement's custom properties.
        /// </summary>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Gets or sets the measurement direction.
        /// </summary>
        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Update the relevant measurements with the new field.
        /// </summary>
        /// <param name="field">The updated field from Identification</param>
        public void UpdateMeasurements(Field field)
        {
            OlmMeasurement olm = (OlmMeasurement)this.MeasurementReaderObject;

            // Custom Identifier
            if (field.Caption == "Value" || field.Caption == "FieldCaption")
            {
                CustomIdentifierInformation.UpdateCustomIdentifiersData(field, this);
                this.UpdateMatchingIdentifiers();
                this.BuildResultInformation();
            }

            // FiberId
            else if (Resources.FiberId.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower() == "fiber id")
            {
                CommonIdentification.AssignFiberId(field, this, false);
            }
            // Time display settings
            else if (field.Name == "SHOWTIMEDIFFERENCE" || field.Name == "TIMEFORMAT")
            {
                GeneralIdentificationInformation.UpdateTimeData(this.MeasurementData, olm);
                MeasurementWindowIdentificationInformation.UpdateTestDateTime(this);
                this.UpdateFileWindowInfo();
            }
            else if (field.Name == Resources.Thresholds)
            {
                // The field value must be a ModifyThresholdsEventArgs; any other type makes this
                // cast throw.
                ThresholdsInformation.UpdateThresholdInformation(this, (ModifyThresholdsEventArgs)field.Value);
                // The status is recalculated before the result tables are rebuilt so that the
                // tables reflect the new verdict.
                this.UpdateGlobalFileStatus();
                this.BuildResultInformation();
                this.TestFile.IsModified = true;
            }
            else if (field.Name == "DISTANCEUNIT")
            {
                this.BuildMeasurementWindow();
                ThresholdsInformation.BuildThresholdInformation(this);
                SummaryInformation.UpdateTestSettingInfo(this);
                this.BuildResultInformation();
            }
            else if (field.Name == "IOR1550")
            {
                OfmSummaryTestSettings.UpdateIor(field, olm);
                this.BuildMeasurementWindow();
                this.BuildResultInformation();
            }
            else if (field.Name == "Backscatter1550")
            {
                OfmSummaryTestSettings.UpdateBackScatter(field, olm);
                // The backscatter change can alter the verdict, unlike the IOR change, which only
                // rebuilds the views.
                this.UpdateGlobalFileStatus();
                this.BuildMeasurementWindow();
                this.BuildResultInformation();
            }
            else if (field.Name == "RevertFactorySettings")
            {
                this.UpdateTestSettingsToDefaultValues(olm);
                this.UpdateGlobalFileStatus();
                this.BuildMeasurementWindow();
                this.BuildResultInformation();
            }
            else if (field.Name == "ChangeElementType")
            {
                this.TestFile.IsModified = true;
                this.UpdateGlobalFileStatus();
                this.BuildMeasurementWindow();
                this.BuildResultInformation();
            }
        }

        /// <summary>
        /// Builds the measurement data.
        /// </summary>
        public void BuildMeasurementData()
        {
            OlmMeasurement olm = (OlmMeasurement)this.MeasurementReaderObject;

            // A local job is labelled with its job name, and other files with their file name.
            // TestFile is dereferenced here without a null check.
            string jobName = this.TestFile is BaseLocalJobFile localJobFile ? localJobFile.JobName : this.TestFile.FileName;
            // MeasurementWindowInfo is still null on the first build, so the measurement id then
            // comes from the file name alone.
            var identification = new Groups(Resources.Identification, IdentificationInformation.GetIdentificationGroupInformation(olm, jobName, Utilities.GetMeasurementIdByFileName(this.TestFile?.FileName, this.MeasurementWindowInfo?.MeasurementId?.Value)));
            this.MeasurementData.Add(identification);

            var summary = new Groups(Resources.Summary, SummaryInformation.BuildSummaryInformation(olm));
            this.MeasurementData.Add(summary);

            //Get Global Measurement Status
            this.Status = OfmStatusCalculation.SetStatus(olm);

            this.BuildMeasurementWindow();
            this.UpdateMatchingIdentifiers();

            // The thresholds are built after the measurement window and before the result tables,
            // which use them.
            ThresholdsInformation.BuildThresholdInformation(this);

            this.BuildResultInformation();
        }

        /// <summary>
        /// Checks to see if the current measurement is equivalent to the measurement being compared
        /// </summary>
        /// <param name="measurementToCompare">The Measurement to compare against</param>
        /// <returns></returns>
        public bool Equals(IMeasurement measurementToCompare)
        {
            var retVal = false;

            // Only measurements of the same file type and measurement type are compared further;
            // anything else is never equal.
            if (this.TestFile.FileType == measurementToCompare.TestFile.FileType && this.MeasurementType == measurementToCompare.MeasurementType)
            {
                // The other measurement's data is built on demand so that its identification group
                // can be read below.
                if (measurementToCompare.MeasurementData == null || (measurementToCompare.MeasurementData != null && measurementToCompare.MeasurementData.Count == 0))
                {
                    measurementToCompare.BuildMeasurementData();
                }

                if (this.MeasurementData.Count <= 0)
                {
                    return false;
                }

                var locationAInfo = this.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA];
                var measTwoLocationAInfo = measurementToCompare.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA];
                // Two measurements match when acquisition time, unit serial number and unit model
                // at location A are all equal. A missing key in either Fields collection makes the
                // indexer throw.
                if (this.AcquisitionDateTime == measurementToCompare.AcquisitionDateTime &&
                    locationAInfo.Fields["Unit Serial Number"].Value.ToString() == measTwoLocationAInfo.Fields["Unit Serial Number"].Value.ToString() &&
                    locationAInfo.Fields["Unit model"].Value.ToString() == measTwoLocationAInfo.Fields["Unit model"].Value.ToString())
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets or sets the Date and Time the measurement was acquired.
        /// </summary>
        public DateTime AcquisitionDateTime { get; set; }

        /// <summary>
        /// If testfile indicates if measurement selection is needed and then measurement will be selected.
        /// </summary>
        public bool SelectMeasurementWithFileSelection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether measurement supports main measurement functionality or not (HaOTDR and HaOLTS measurements are supported).
        /// </summary>
        public bool SupportMainMeasurement { get; set; }

        /// <summary>
        /// Updates the identifiers used for measurement matching.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            CommonIdentification.UpdateMatchingIdentifiers(this, OfmServiceRepository.MatchingService, true, false);
        }

        /// <summary>
        /// Shows diagnostics.
        /// </summary>
        public void ShowDiagnostics()
        {
        }

        /// <summary>
        /// Configure Job File specific to the measurement type
        /// </summary>
        public JobFileData JobFileDetails { get; set; }



        /// <summary>
        /// Updates test settings to default values.
        /// </summary>
        private void UpdateTestSettingsToDefaultValues(OlmMeasurement olmMeasurement)
        {
            // Factory defaults for 1550 nm: IOR 1.468325 and backscatter -81.87. They are applied
            // through the same update paths as user edits.
            Field ior = new Field("IOR1550", 1.468325);
            Field backScatter = new Field("Backscatter1550", -81.87);
            OfmSummaryTestSettings.UpdateIor(ior, olmMeasurement);
            OfmSummaryTestSettings.UpdateBackScatter(backScatter, olmMeasurement);

            SummaryInformation.UpdateTestSettingInfo(this);
        }

        /// <summary>
        /// Updates result status after changes in settings
        /// </summary>
        private void UpdateGlobalFileStatus()
        {
            this.Status = OfmStatusCalculation.SetStatus((OlmMeasurement)this.MeasurementReaderObject);
            //Overview (main window) measurement status
            this.BuildMeasurementWindow();

            // A single file and a local job keep their file-level status in different ways.
            if (this.TestFile is OfmTestFile testFile)
            {
                testFile.SetFileWindowStatus();

                // For AdvisorSingle, SetFileWindowStatus is left to set the displayed value, since
                // the generic status text would overwrite the rating.
                if (this.TestFile.Status != Verdict.Advisor)
                {
                    this.TestFile.FileWindowInfo.Status.Value = OfmStatusCalculation.GetStatus(this.TestFile.Status);
                }
            }
            else if (this.TestFile is BaseLocalJobFile localFile)
            {
                localFile.SetFileStatus();
            }
        }

        /// <summary>
        /// Update Files window info to display updated file properties
        /// </summary>
        private void UpdateFileWindowInfo()
        {
            // Reads the file's last write time from disk, so TestFile.FileName must be a path that
            // exists.
            var time = Common.Utilities.GetTime(new System.IO.FileInfo(this.TestFile.FileName).LastWriteTime, OfmServiceRepository.ApplicationSetting.ShowTimeDifference,
                OfmServiceRepository.ApplicationSetting.TimeFormat);
            this.TestFile.FileWindowInfo.DateModified.Value = time;
        }
        /// <summary>
        /// Updates the test data table for the results to show in the reporting control
        /// </summary>
        private void BuildResultInformation()
        {
            //Clear out any old data
            this.MeasurementResultData.Clear();

            this.MeasurementResultData.Add(OfmResultTable.BuildOfmTable(this));
            // Fiber Ranger measurements get only the result table, with no elements table. The
            // comparison is exact and case-sensitive.
            if (!((OlmMeasurement)MeasurementReaderObject).MeasurementType.Equals("Fiber Ranger"))
            {
                this.MeasurementResultData.Add(OfmElementsTable.BuildOfmElementsTable(this));
            }
        }

        /// <summary>
        /// Initializes the ofm measurement window values
        /// </summary>
        private void BuildMeasurementWindow()
        {
            OlmMeasurement olm = (OlmMeasurement)this.MeasurementReaderObject;

            var typeField = new Field("Type", Resources.Type, "OFM");
            var directionField = new Field("Direction", Resources.Direction, Utilities.GetDirectionString(this.Direction));
            var fullFileNameField = new Field("FullFileName", Resources.FullFileName, this.TestFile.FileName);
            // Before a window exists, the measurement id falls back to the file's current
            // measurement count. For the first measurement added this can be 0, because the
            // measurement is only added to the list after it is constructed.
            var measurementIdField = new Field("MeasurementID", Resources.Measurement_ID, this.MeasurementWindowInfo != null ? this.MeasurementWindowInfo.MeasurementId.Value : this.TestFile.Measurements.Count);

            // With no reader object, MeasurementWindowInfo keeps its previous value, which may
            // still be null.
            if (olm != null)
            {
                var testDateTimeField = new Field("TestDateTime", Resources.TestDateTime, Utilities.GetTime(olm.DateTime, OfmServiceRepository.ApplicationSetting.ShowTimeDifference, OfmServiceRepository.ApplicationSetting.TimeFormat));
                FieldCollection emIdInformationFieldCollection = MeasurementWindowIdentificationInformation.BuildMeasurementWindowIdFields(this);

                var measurementFieldCollection = OfmResultTable.BuildMeasurementWindowFields(olm, this.FilterInfo);
                MeasurementWindowIdentificationInformation.AddIdentificationInfoToMeasurementWindow(measurementFieldCollection, this);

                var statusField = new Field("Status", Resources.Status)
                {
                    Value = this.Status == Verdict.Advisor
                        ? OfmStatusCalculation.GetAdvisorRatingValue(olm).ToString(CultureInfo.InvariantCulture)
                        : OfmStatusCalculation.GetStatus(this.Status),
                };

                this.MeasurementWindowInfo = new MeasurementWindowInfo(
                    statusField,
                    typeField,
                    directionField,
                    fullFileNameField,
                    measurementFieldCollection,
                    measurementIdField,
                    testDateTimeField,
                    emIdInformationFieldCollection);
            }
        }

        private void BuildFilterString()
        {
            this.FilterInfo = new Dictionary<string, List<string>>
            {
                {"OFM", BuildOfmFilterString() },
                {Resources.MeasurementLocation, FilterStrings.BuildLocationFilterString()},
                {Resources.MeasurementInstruments, FilterStrings.BuildInstrumentsFilterString()},
                {Resources.MeasurementJob, FilterStrings.BuildJobFilterString()},
                {Resources.MeasurementOperators, FilterStrings.BuildOperatorsFilterString()}
            };
        }

        private static List<string> BuildOfmFilterString()
        {
            return new List<string>
            {
                Resources.Status,
                Resources.Identifiers,
                Resources.Type,
                Resources.Direction,
                Resources.TestDateTime,
            };
        }
    }
}
