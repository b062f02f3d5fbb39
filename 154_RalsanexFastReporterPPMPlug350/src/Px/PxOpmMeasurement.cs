/*
 * Turns a PX1 OPM reader object taken from a test file into a measurement. The constructor
 * captures the reader object and its acquisition time, seeds the filter column lists, then calls
 * BuildMeasurementData to build the identification group, the measurement-window fields, the
 * matching identifiers, the result table and the thresholds. UpdateMeasurements reacts to an
 * edited field or a changed setting by rebuilding only the parts that depend on it. FilterInfo is
 * shared state: window building inserts power and modulation captions into the OPM power filter
 * list, so BuildFilterString must run first. The overall Status is folded from every reading's
 * verdict.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.PPMPlug350.Classes;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.Optical.PX1OpmConverter.PX1;

using Utilities = Ralsanex.FastReporter.Common.Utilities;
using MeasurementWindowIdentificationInformation = Ralsanex.FastReporter.Common.Classes.MeasurementWindowIdentificationInformation;
using Resource = Ralsanex.FastReporter.Common.Properties.Resources;
using Enums = Ralsanex.Optical.PX1OpmConverter.PX1.Enums;

namespace Ralsanex.FastReporter.PPMPlug350.Px
{
    #region Public Class

    /// <summary>
    /// This class represents a PX1 OPM measurement.
    /// </summary>
    internal class PxOpmMeasurement : IMeasurement
    {
        #region public properties

        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

        public FieldOfApplication FieldOfApplication { get; set; } = FieldOfApplication.None;

        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();

        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();

        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        public Verdict Status { get; set; } = Verdict.Unknown;

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        #endregion

        #region Constructor

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="testFile"></param>
        public PxOpmMeasurement(ITestFile testFile)
        {
            // The `as` cast yields null when the reader object is not OpmData; AcquisitionDateTime
            // then keeps its default value.
            var measurementReaderObject = testFile.DataReaderObject as OpmData;
            TestFile = testFile;
            MeasurementReaderObject = measurementReaderObject;
            MeasurementType = Resource.Power;

            if (measurementReaderObject != null)
            {
                AcquisitionDateTime = measurementReaderObject.DateTime;
            }

            Direction = MeasurementDirection.Unknown;
            // Must come before BuildMeasurementData. BuildMeasurementWindowPowerFields and
            // BuildModulationField index FilterInfo by the OPM power filter key, so they need the
            // dictionary to exist already.
            BuildFilterString();
            BuildMeasurementData();
        }

        #endregion

        #region IMeasurement Implementation

        public string MeasurementType { get; set; }

        public string DisplayType { get; set; }

        public bool CanBeDeleted { get; set; }

        public bool CanBeMerged { get; set; }

        public Dictionary<string, List<string>> FilterInfo { get; set; }

        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        public object MeasurementReaderObject { get; set; }

        public ITestFile TestFile { get; set; }

        /// <summary>
        /// Gets and sets the Measurement Direction.
        /// </summary>
        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Gets the Date and Time of the Measurment acquistion.
        /// </summary>
        public DateTime AcquisitionDateTime { get; set; }

        public bool SelectMeasurementWithFileSelection { get; set; }

        public bool SupportMainMeasurement { get; set; }

        /// <summary>
        /// Gets and sets the Job File details.
        /// </summary>
        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// This function is used to build the Measurement data.
        /// </summary>
        public void BuildMeasurementData()
        {
            // Cleared first so that repeated builds replace the identification group instead of
            // adding a second one.
            MeasurementData.Clear();
            var applicationSetting = ServiceRepository.ApplicationSetting;
            var measurementData = TestFile.DataReaderObject as OpmData;
            var pxIdentificationInformation = new PxIdentificationInformation();
            // On the first build MeasurementWindowInfo is still null, so a null measurement id is
            // passed. Later rebuilds reuse the id that already exists.
            var identificationGroup = new Groups(Resource.Identification, pxIdentificationInformation.GetPxIdentificationGroupInformation(measurementData, TestFile.FileName, applicationSetting, MeasurementWindowInfo?.MeasurementId?.Value));
            MeasurementData.Add(identificationGroup);
            // The window info must exist before BuildResultInformation, because the result table
            // reads MeasurementWindowInfo.MeasurementsIdFields["Identifiers"] for each row.
            BuildMeasurementWindowInfo();
            UpdateMatchingIdentifiers();
            BuildResultInformation();
            // Thresholds are rebuilt last, from the measurement state assembled above.
            MeasurementThresholds = PxOpmThresholdInformation.BuildThresholdInformation(this);
        }

        /// <summary>
        /// Two measurements are equal when their acquisition times match and the trimmed unit
        /// serial number and unit model under location A match. A measurement with no data groups
        /// never equals anything.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            if (MeasurementData.Count <= 0)
                return false;

            var location1 = MeasurementData[Resource.Identification].GroupsList[Resource.LocationA];
            var location2 = measurementToCompare.MeasurementData[Resource.Identification].GroupsList[Resource.LocationA];

            if (AcquisitionDateTime == measurementToCompare.AcquisitionDateTime &&
                location1.Fields["Unit Serial Number"].DisplayValue.Trim() == location2.Fields["Unit Serial Number"].DisplayValue.Trim() &&
                location1.Fields["Unit model"].DisplayValue.Trim() == location2.Fields["Unit model"].DisplayValue.Trim())
                return true;
            return false;
        }

        /// <summary>
        /// Returns a new empty list, so this measurement offers no identifiers for main-measurement
        /// selection.
        /// </summary>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            return new List<string>();
        }

        public void ShowDiagnostics()
        {
        }

        /// <summary>
        /// Updates the matching identifiers.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            CommonIdentification.UpdateMatchingIdentifiers(this, ServiceRepository.MatchingService, true, false);
        }

        /// <summary>
        /// Update identification in Measurement Data and MeasurementWindow
        /// </summary>
        /// <param name="field"></param>
        public void UpdateMeasurements(Field field)
        {
            var applicationSetting = ServiceRepository.ApplicationSetting;
            var measurementData = TestFile.DataReaderObject as OpmData;
            var pxIdentificationInformation = new PxIdentificationInformation();

            // Fiber id captions are matched case-insensitively, against the resource text or the
            // literal "fiber id". The method assigns the fiber id and returns without rebuilding
            // anything else.
            if (Resource.FiberId.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower().Equals("fiber id"))
            {
                CommonIdentification.AssignFiberId(field, this, true);
                return;
            }

            // An edit to a custom identifier's value or caption updates the test metadata. It then
            // rebuilds the Identifiers group, the Locations window field, the matching identifiers
            // and the result table, which shows the identifiers.
            if (field.Caption == "Value" || field.Caption == "FieldCaption")
            {
                PxIdentificationInformation.UpdateCustomIdentifier(field, measurementData?.TestMetadata);
                MeasurementData[Resource.Identification].GroupsList[Resource.Identifiers] = PxIdentificationInformation.BuildCustomIdentifiers(measurementData?.TestMetadata, Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));
                MeasurementWindowInfo.PlugSpecificFields["Locations"] = MeasurementWindowIdentificationInformation.BuildLocationsField(this);
                UpdateMatchingIdentifiers();
                BuildResultInformation();
                return;
            }
            
            // Any other change is dispatched by field name. Names not listed here leave the
            // measurement unchanged.
            switch (field.Name)
            {
                case "Identification":
                    // The identification group is rebuilt only when no groups exist at all.
                    if (MeasurementData.Count == 0)
                    {
                        MeasurementData.Add(new Groups(Resource.Identification, pxIdentificationInformation.GetPxIdentificationGroupInformation(measurementData, TestFile.FileName, applicationSetting, MeasurementWindowInfo.MeasurementId.Value)));
                    }
                    break;
                case "SHOWTIMEDIFFERENCE":
                case "TIMEFORMAT":
                    // A change to a time display setting reformats the test time and test date
                    // fields. It then refreshes the window's test date/time and the file window's
                    // modified date with the same settings.
                    MeasurementData[Resource.Identification].GroupsList[Resource.GeneralIdentification].Fields["Test time"] = PxGeneralIdentification.GetGeneralIdentificationTestTime(measurementData, applicationSetting);
                    MeasurementData[Resource.Identification].GroupsList[Resource.GeneralIdentification].Fields["Test date"] = PxGeneralIdentification.GetGeneralIdentificationTestDate(measurementData, applicationSetting);
                    UpdateMeasurementWindowInfo();
                    UpdateFileWindowInfo();
                    break;
                case "Power Unit":
                    UpdatePowerUnit();
                    break;
                case "Threshold":
                    UpdateThresholdTab();
                    break;
            }
        }

        /// <summary>
        /// Updates the MeasurementData with the new Power Unit.
        /// </summary>
        private void UpdatePowerUnit()
        {
            // Thresholds and results are rebuilt before the null check, so they refresh even when
            // the reader object is not OpmData.
            var opmData = MeasurementReaderObject as OpmData;
            MeasurementThresholds = PxOpmThresholdInformation.BuildThresholdInformation(this);
            BuildResultInformation();

            if (opmData == null)
            {
                return;
            }

            foreach (var currentMeasurement in opmData.Measurements)
            {
                foreach (var opmReading in currentMeasurement.Readings)
                {
                    if (opmReading.Kind == Enums.ReadingKind.Live)
                    {
                        // Uses the same key that BuildMeasurementWindowPowerFields gives each
                        // window field. For example, a formatted length of "1550 nm" gives "opm
                        // power field 1550 nm".
                        var measurementKey = "opm power field " + currentMeasurement.Wavelength.Formatted.Length;
                        var powerValue = PxPowerFileProcessing.GetPowerValue(opmReading);
                        // Only Live readings have a window field, so only those values are
                        // rewritten, in the newly selected power unit.
                        MeasurementWindowInfo.PlugSpecificFields[measurementKey].Value = powerValue;
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds Measurement window according to latest PX File Format.
        /// </summary>
        private void BuildMeasurementWindowInfo()
        {
            // The fields are created before the null check. When the reader is not OpmData the
            // method returns without assigning them, and MeasurementWindowInfo keeps its earlier
            // value, which is null on the first build.
            var opmData = TestFile.DataReaderObject as OpmData;
            var fileType = new Field("Type", Resource.Type, Properties.Resource.OPM);
            var direction = new Field("Direction", Resource.Direction, Utilities.GetDirectionString(Direction));
            var fileName = new Field("FullFileName", "FullFileName", TestFile.FileName);
            // On rebuilds the existing id is kept. On the first build the id is the number of
            // measurements the test file holds at that moment, so with 2 measurements present the
            // id is 2.
            var measurementId = new Field("MeasurementID", "MeasurementID", MeasurementWindowInfo != null ? MeasurementWindowInfo.MeasurementId.Value : TestFile.Measurements.Count);

            if (opmData == null)
            {
                return;
            }
            
            var testDateTime = new Field("TestDateTime", Resource.TestDateTime, Utilities.GetTime(opmData.DateTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat));

            var measurementsIdFields = PxGeneralIdentification.BuildMeasurementWindowMeasurementIdFields(this);
            var measurementsPowerFields = BuildMeasurementWindowPowerFields();
            // Building the status also recomputes the Status property as a side effect.
            var status = BuildMeasurementWindowStatus();

            MeasurementWindowInfo =
                new MeasurementWindowInfo
                (
                    status,
                    fileType,
                    direction,
                    fileName,
                    measurementsPowerFields,
                    measurementId,
                    testDateTime,
                    measurementsIdFields
                );

        }

        private FieldCollection BuildMeasurementWindowPowerFields()
        {
            // This is a direct cast, unlike the `as` casts elsewhere. It is reached only after
            // BuildMeasurementWindowInfo has checked the reader object.
            var opmData = (OpmData)MeasurementReaderObject;
            var fields = new FieldCollection();

            foreach (var currMeasurment in opmData.Measurements)
            {
                foreach (var measurement in currMeasurment.Readings)
                {
                    // Only Live readings become window fields. Min and Max readings appear only in
                    // the result table.
                    if (measurement.Kind == Enums.ReadingKind.Live)
                    {
                        // The caption joins the length, with its decimal point adjusted to the
                        // culture, and the power label. For example, "1550 nm" becomes "1550 nm
                        // Power" when that label is the power resource text.
                        var fieldCaption = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(currMeasurment.Wavelength.Formatted.Length) + " " + Properties.Resource.Power;
                        var field = "opm power field " + currMeasurment.Wavelength.Formatted.Length;
                        var powerValue = PxPowerFileProcessing.GetPowerValue(measurement);

                        var powerField = new Field(field, fieldCaption, powerValue);
                        powerField.SetVerdict(PxFileProcessing.GetVerdict(measurement.Status));
                        powerField.ShowVerditInMeasurementWindow = true;

                        // Each caption is added once. It goes just before Modulation if that is
                        // already listed, otherwise just before the test date/time entry. Starting
                        // from the five base entries, the first caption is placed at index 4,
                        // ahead of TestDateTime.
                        if (!FilterInfo[Properties.Resource.Opm_Power_filter].Contains(fieldCaption))
                        {
                            FilterInfo[Properties.Resource.Opm_Power_filter].Insert(FilterInfo[Properties.Resource.Opm_Power_filter]
                                .Contains(Properties.Resource.Modulation)
                                ? FilterInfo[Properties.Resource.Opm_Power_filter].IndexOf(Properties.Resource.Modulation)
                                : FilterInfo[Properties.Resource.Opm_Power_filter].IndexOf(Resource.TestDateTime),
                                fieldCaption);
                        }

                        fields.Add(powerField);
                    }
                }
            }

            // The modulation field follows all power fields, then the identification fields are
            // appended.
            BuildModulationField(opmData, fields);
            PxIdentificationInformation.AddIdentificationInfoToMeasurementWindow(fields, this);

            return fields;
        }

        /// <summary>
        /// Builds the modulation field.
        /// </summary>
        /// <param name="opmData"></param>
        /// <param name="fields"></param>
        private void BuildModulationField(OpmData opmData, FieldCollection fields)
        {
            var modulationValue = PxFileProcessing.GetModulationValue(opmData);

            // A missing or empty modulation value adds neither a field nor a filter entry.
            if (string.IsNullOrEmpty(modulationValue))
            {
                return;
            }

            var field = new Field(Properties.Resource.Modulation, Properties.Resource.Modulation, modulationValue);

            if (!FilterInfo[Properties.Resource.Opm_Power_filter].Contains(Properties.Resource.Modulation))
            {
                // Modulation is placed directly before the test date/time entry. Later power
                // captions then go in ahead of Modulation.
                FilterInfo[Properties.Resource.Opm_Power_filter].Insert(FilterInfo[Properties.Resource.Opm_Power_filter].IndexOf(Resource.TestDateTime), Properties.Resource.Modulation);
            }

            fields.Add(field);
        }

        /// <summary>
        /// Returns the Overall status of the PX OPM report.
        /// </summary>
        /// <returns>Overall Status of the PX OPM report</returns>
        private Field BuildMeasurementWindowStatus()
        {
            // The status is refreshed from the current readings before it is formatted for
            // display.
            SetMeasurementStatus();
            return new Field("Status", Resource.Status, OpmFileProcessing.GetStatus(Status));
        }

        private void SetMeasurementStatus()
        {
            var pxOpmData = (OpmData)MeasurementReaderObject;

            // Reset to Unknown and then folded across all readings, so a measurement with no
            // readings stays Unknown.
            Status = Verdict.Unknown;
            foreach (var measurement in pxOpmData.Measurements)
            {
                foreach (var opmReading in measurement.Readings)
                {
                    SetFileStatus(PxFileProcessing.GetVerdict(opmReading.Status));
                }
            }
        }

        /// <summary>
        /// Fail outranks Pass, and Pass outranks Unknown; other verdicts leave Status unchanged.
        /// Readings Pass, Unknown, Fail trace as Pass, then Pass, then Fail.
        /// </summary>
        private void SetFileStatus(Verdict currentState)
        {
            if (currentState == Verdict.Fail)
            {
                Status = currentState;
            }
            else if (Status != Verdict.Fail && currentState == Verdict.Pass)
            {
                Status = currentState;
            }
            else if (currentState == Verdict.Unknown)
            {
                if (Status != Verdict.Fail && Status != Verdict.Pass)
                    Status = currentState;
            }
        }

        /// <summary>
        /// Method to Build the Filter String.
        /// </summary>
        private void BuildFilterString()
        {
            // Five filter lists keyed by category. Only the OPM power list is extended later, with
            // the wavelength and modulation captions.
            FilterInfo = new Dictionary<string, List<string>>
            {
                {Properties.Resource.Opm_Power_filter, BuildOpmFilterString()},
                {Properties.Resource.MeasurementLocation, FilterStrings.BuildLocationFilterString()},
                {Properties.Resource.MeasurementInstruments, FilterStrings.BuildInstrumentsFilterString()},
                {Properties.Resource.MeasurementJob, FilterStrings.BuildJobFilterString()},
                {Properties.Resource.MeasurementOperators, FilterStrings.BuildOperatorsFilterString()},
            };
        }

        /// <summary>
        /// Builds the Opm Filter String.
        /// </summary>
        /// <returns>the Opm Filter String.</returns>
        private static List<string> BuildOpmFilterString()
        {
            // These are the base column order. TestDateTime stays last and serves as the insertion
            // anchor for the power and modulation captions.
            return new List<string>
            {
                Resource.Status,
                Resource.Identifiers,
                Resource.Type,
                Resource.Direction,
                Resource.TestDateTime
            };
        }

        /// <summary>
        /// Updates the Threshold tab.
        /// </summary>
        private void UpdateThresholdTab()
        {
            // Thresholds are applied to the reader data first, so that the reading statuses
            // reflect them. The threshold list, the measurement Status, the file status and its
            // displayed value, the window fields and the result table are then rebuilt in that
            // order.
            PxFileProcessing.ApplyThresholds((OpmData)MeasurementReaderObject);
            UpdateThresholdData();
            SetMeasurementStatus();
            ((BasePxFile)TestFile).SetFileWindowStatus();
            TestFile.FileWindowInfo.Status.Value = OpmFileProcessing.GetStatus(TestFile.Status);
            BuildMeasurementWindowInfo();
            BuildResultInformation();
        }

        /// <summary>
        /// Updates the Threshold data.
        /// </summary>
        private void UpdateThresholdData()
        {
            if (MeasurementThresholds.Count > 0)
            {
                // The cleared collection is replaced immediately below, so thresholds from an
                // earlier build never remain.
                MeasurementThresholds.Clear();
            }
            MeasurementThresholds = PxOpmThresholdInformation.BuildThresholdInformation(this);
        }

        /// <summary>
        /// Updates the FileWindow info with the current Measurement data.
        /// </summary>
        private void UpdateFileWindowInfo()
        {
            // Reads the file's last write time from disk and formats it with the current time
            // settings.
            var dateModified = Utilities.GetTime(new FileInfo(TestFile.FileName).LastWriteTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);
            TestFile.FileWindowInfo.DateModified.Value = dateModified;
        }

        /// <summary>
        /// Updates the Measurement Window Info with the current MeasurementData.
        /// </summary>
        private void UpdateMeasurementWindowInfo()
        {
            var opmData = MeasurementReaderObject as OpmData;

            if (opmData == null)
            {
                return;
            }

            var testDate = opmData.DateTime;
            // Only the test date/time window field is reformatted; the other window fields are
            // left as they are.
            MeasurementWindowInfo.TestDateTime.Value = Utilities.GetTime(testDate, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);
        }

        /// <summary>
        /// Updates the Result data table.
        /// </summary>
        private void BuildResultInformation()
        {
            // Cleared so that the collection always holds exactly one freshly filled OPM result
            // table.
            MeasurementResultData.Clear();
            MeasurementResultData.Add(PxOpmResultInformation.FillOpmResultTable(OpmBasePowerResultTable.BuildResultDataTable(), this));
        }

        #endregion
    }

    #endregion
}
