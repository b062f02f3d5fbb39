/*
 * Builds a job file entry from loaded iOLM data and writes edited job fields back into its
 * measurements. Each constructor stores the job record and data, then InitMeasurements turns
 * bidirectional, iOLM result or configuration entries into measurement objects; status and window
 * info are set next, and the raw-data flags on the job record are computed before partial loading
 * is applied. UpdateTestFile later takes edited fields: for "JOB" files, general fields such as
 * Job ID, Customer, Company, Operator and Comments are written into each measurement's reader
 * object and display data. Identifier fields are matched to each measurement's custom identifiers
 * by caption, with Location and Location A remapped to whichever one the first measurement
 * carries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using Ralsanex.FastReporter.Common;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Helper;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    internal class OlmjobFile : BaseJobFile
    {
        /// <summary>
        /// Fetched at the start of every UpdateTestFile call; CompareIdentifiers and
        /// UpdateCompanyForMeasurements read it, so they work only after that assignment.
        /// </summary>
        private ResourceManager resourceManager;

        /// <summary>
        /// True when the edited fields given to UpdateTestFile include one captioned Location
        /// (localized or "location"); reset on each call and only evaluated when more than one
        /// field is passed.
        /// </summary>
        private bool containLocation;

        /// <summary>
        /// True when the edited fields include one captioned Location A (localized or "location
        /// a"); reset and evaluated under the same rule as containLocation.
        /// </summary>
        private bool containLocationA;

        /// <summary>
        /// Reset to false at the start of UpdateTestFile and set to true once
        /// UpdateForAutoDocumentation writes a value into a matching custom identifier.
        /// </summary>
        private bool updateRequired;

        /// <summary>
        /// Set in InitMeasurements to "iOLM BDR", "iOLM" or the configuration type resource,
        /// depending on which branch built the measurements; no branch sets it when the data holds
        /// only CWDM or PON results.
        /// </summary>
        private string measurementType;

        private OlmData olmData;

        /// <summary>
        /// Assigned only by the first constructor; with the second it stays null, so configuration
        /// measurements go to the base Measurements list instead.
        /// </summary>
        private readonly ITestFile testFile;

        private MeasurementDirection fileDirection;

        /// <summary>
        /// Job record shared with every measurement built here; it must be set before
        /// InitMeasurements, which stores the data reader on it and hands it to each new
        /// measurement.
        /// </summary>
        private readonly JobFileData jobFileData;

        /// <summary>
        /// Builds the entry for an already opened test file: measurements are created from the iOLM
        /// data, the status is computed, and the job record's raw-data flags are filled before
        /// partial loading runs on it.
        /// </summary>
        public OlmjobFile(ITestFile testFile, Guid jobId, KeyValuePair<Guid, JobFileData> job, OlmData olmData)
            : base(jobId, testFile)
        {
            jobFileData = job.Value;
            this.olmData = olmData;
            // Assigned before InitMeasurements so configuration measurements are added to the test
            // file's own Measurements list rather than the base one.
            this.testFile = testFile;
            InitMeasurements(olmData);
            SetFileStatus();
            // The status is mirrored only when the base class already supplied window info with a
            // status field; this constructor never builds the window info itself.
            if (base.FileWindowInfo != null && base.FileWindowInfo.Status != null)
            {
                base.FileWindowInfo.Status.Value = OtdrOlmStatusCalculation.GetStatus(base.Status);
            }

            // Raw data counts as available only when the activation count is non-zero and fewer
            // iOLM or iOLM BDR files are open than that count: with a count of 5, three open files
            // give true, five give false, and a count of 0 always gives false.
            jobFileData.IsRawDataAvailable = OlmPartialLoadSetting.PartialLoadActivationCount != 0 && BaseServiceRepository.FilesWindowServices.OpenedFileList.Where((ITestFile x)
                => { return x.FileType == "iOLM" || x.FileType == "iOLM BDR"; }).Count() < OlmPartialLoadSetting.PartialLoadActivationCount;

            // Checked on the first measure of the data only.
            jobFileData.IsRawDataPresentInFile = OlmBaseFileProcessing.IsRawDataPresentInFile(olmData.FirstMeasure);

            // Both raw-data flags are set before this call receives jobFileData, so partial
            // loading sees the values computed for this file.
            PartialLoad.RemoveRawData(jobFileData);
        }

        /// <summary>
        /// Builds the entry from data and a file path, taking the job comment from the job record;
        /// testFile is never assigned here, so it stays null.
        /// </summary>
        public OlmjobFile(OlmData olmData, Guid jobId, KeyValuePair<Guid, JobFileData> job, string filePath,
                                    MeasurementDirection fileDirection)
            : base(jobId, filePath, job.Value.JobComment)
        {
            jobFileData = job.Value;
            this.olmData = olmData;
            this.fileDirection = fileDirection;
            InitMeasurements(olmData);
            SetFileStatus();

            // The status computed by SetFileStatus just above feeds the window info built here
            // when the base class did not provide any.
            if (FileWindowInfo == null)
            {
                InitFileWindowInfo();
            }
            // Same availability rule as the other constructor: non-zero activation count and fewer
            // open iOLM or iOLM BDR files than that count.
            jobFileData.IsRawDataAvailable = OlmPartialLoadSetting.PartialLoadActivationCount != 0 && BaseServiceRepository.FilesWindowServices.OpenedFileList.Where((ITestFile x)
                => { return x.FileType == "iOLM" || x.FileType == "iOLM BDR"; }).Count() < OlmPartialLoadSetting.PartialLoadActivationCount;

            jobFileData.IsRawDataPresentInFile = OlmBaseFileProcessing.IsRawDataPresentInFile(olmData.FirstMeasure);
            PartialLoad.RemoveRawData(jobFileData);
        }

        /// <summary>
        /// Builds the files-window row for this file and a filter list under the localized
        /// "AllTypes" key that holds the captions of the status, type, direction, file name, folder
        /// and date fields.
        /// </summary>
        private void InitFileWindowInfo()
        {
            // Replaces any earlier filter map, so only the "AllTypes" entry added at the end is
            // present.
            FilterInfo = new Dictionary<string, List<string>>();
            var list = new List<string>();
            Field status = new Field("Status", BaseServiceRepository.CommonResourceManager.GetString("Status"), OtdrOlmStatusCalculation.GetStatus(base.Status));
            list.Add(BaseServiceRepository.CommonResourceManager.GetString("Status"));
            Field fileType = new Field("Type", BaseServiceRepository.CommonResourceManager.GetString("Type"), base.FileType);
            list.Add(BaseServiceRepository.CommonResourceManager.GetString("Type"));
            Field direction = new Field("Direction", BaseServiceRepository.CommonResourceManager.GetString("Direction"),
                                        Utilities.GetDirectionString(base.Direction));
            list.Add(BaseServiceRepository.CommonResourceManager.GetString("Direction"));
            // The file name and last write time come from the file system entry at base.FileName;
            // the short name is shown while the full path goes into a separate field.
            var fileInfo = new FileInfo(base.FileName);
            string filename = fileInfo.Name;
            Field filNme = new Field("FileName", BaseServiceRepository.CommonResourceManager.GetString("FileName"), filename);
            list.Add(BaseServiceRepository.CommonResourceManager.GetString("FileName"));
            // The full path field is shown in the window but its caption is not added to the
            // filter list.
            Field fullFileName = new Field("FullFileName", Resources.FullFileName, base.FileName);
            // Every file built through this path is shown under the fixed folder value
            // "[TestFlow]".
            Field folder = new Field("Folder", BaseServiceRepository.CommonResourceManager.GetString("Folder"), "[TestFlow]");
            list.Add(BaseServiceRepository.CommonResourceManager.GetString("Folder"));
            Field date = new Field("Date Modified", BaseServiceRepository.CommonResourceManager.GetString("DateModified"),
                                   Utilities.GetTime(fileInfo.LastWriteTime, BaseServiceRepository.ApplicationSetting.ShowTimeDifference,
                                                    BaseServiceRepository.ApplicationSetting.TimeFormat));
            list.Add(BaseServiceRepository.CommonResourceManager.GetString("DateModified"));
            FieldCollection fields = new FieldCollection();
            // The Identifiers field starts with an empty value and is the only entry in the extra
            // field collection.
            Field identifiers = new Field("Identifiers", BaseServiceRepository.CommonResourceManager.GetString("Identifiers"),
                                          string.Empty);
            fields.Add(identifiers);
            FileWindowInfo = new FilesWindowInfo(status, fileType, direction, fullFileName, fields, filNme, date, folder);
            FilterInfo.Add(BaseServiceRepository.CommonResourceManager.GetString("AllTypes"), list);
            fileInfo = null;
        }

        /// <summary>
        /// Creates one measurement object per entry in the data, picking a single branch:
        /// bidirectional measures first, then iOLM results, then configuration entries when neither
        /// CWDM nor PON results exist; CWDM or PON data adds no measurements here. Ends by
        /// refreshing certification information across opened and new measurements.
        /// </summary>
        protected override void InitMeasurements(object data)
        {
            // The distance unit is pushed into the shared formatter before the base initialization
            // and the measurements are built, so their values are formatted in the user's unit.
            OtdrFormatter.CurrentFormatter.DistanceUnit = BaseServiceRepository.ApplicationSetting.DistanceUnit;
            base.InitMeasurements(data);
            // data must be an OlmData; any other object leaves olmDatas null and the access to
            // OlmBidirectionalMeasures below throws.
            OlmData olmDatas = data as OlmData;
            jobFileData.DataReaderObject = olmDatas;
            // Bidirectional measures take priority: when any exist, the other branches are skipped
            // even if plain iOLM results are also present.
            if (olmDatas.OlmBidirectionalMeasures.Count > 0)
            {
                measurementType = "iOLM BDR";
                foreach (OlmBidirectionalMeasurement olmBidirectionalMeasurement in olmDatas.OlmBidirectionalMeasures)
                {
                    IMeasurement bdrMeasurement = new OlmBdrMeasurement(olmDatas, base.JobId, olmBidirectionalMeasurement, this, jobFileData);
                    base.Measurements.Add(bdrMeasurement);
                    // Linked groups use 1-based sequential keys with one measurement each: the
                    // first measurement gets key 1, the second key 2, and so on.
                    base.LinkedMeasurements.Add(base.LinkedMeasurements.Count + 1, new List<IMeasurement> { bdrMeasurement });
                }
            }
            else if (olmDatas.HasOlmResult)
            {
                // A result file with an empty OlmMeasures list adds nothing and leaves
                // measurementType unset.
                if (olmDatas.OlmMeasures.Count > 0)
                {
                    foreach (OlmMeasurement olmMeasurement in olmDatas.OlmMeasures)
                    {
                        measurementType = "iOLM";
                        IMeasurement otdrMeasurment = new OlmMeasurment(olmMeasurement, this, jobFileData);
                        base.Measurements.Add(otdrMeasurment);
                        base.LinkedMeasurements.Add(base.LinkedMeasurements.Count + 1, new List<IMeasurement> { otdrMeasurment });
                    }
                }
            }
            else if (!olmDatas.HasCwdmResult && !olmDatas.HasPonResult)
            {

                // Configuration entries are converted in place when needed and are added to
                // Measurements or the test file's list, but not to LinkedMeasurements.
                foreach (OlmMeasurement measurement in olmDatas.OlmMeasures)
                {
                    // Converted entries are forced to single mode; wavelengths from the OTDR
                    // thresholds are collected, and thresholds at non-single-mode wavelengths get
                    // an empty 2xN splitter threshold collection.
                    if (TestConfigurationConverter.UpdateRequired(measurement))
                    {
                        measurement.FiberTypes = FiberTypes.SingleMode;
                        DefaultValues values = new DefaultValues();
                        List<double> wavelengths = new List<double>();
                        foreach (BasicThreshold threshold in measurement.Thresholds.Otdr)
                        {
                            wavelengths.Add(threshold.Wavelength);
                            if (!Wavelength.IsSingleMode(threshold.Wavelength))
                            {
                                threshold.TwoByNSplitterTypes = new SplitterThresholdCollection();
                            }
                        }
                        // The conversion with default values runs only when the converter reports
                        // zero wavelengths in the entry; otherwise the threshold edits above are
                        // the only change.
                        if (TestConfigurationConverter.AreWavelengthsZeroPresent(measurement))
                        {
                            TestConfigurationConverter.ConvertConfiguration(measurement, values, wavelengths);
                        }
                    }
                    measurementType = Resources.MeasurementTypeIOLM_Config;
                    IMeasurement otdrMeasurment = new OlmMeasurment(measurement, this, jobFileData);
                    // testFile is non-null only with the first constructor, so the target list
                    // depends on which constructor built this entry.
                    if (testFile != null)
                    {
                        testFile.Measurements.Add(otdrMeasurment);
                    }
                    else
                    {
                        base.Measurements.Add(otdrMeasurment);
                    }

                }
            }
            // Certification data is updated over the already opened measurements together with
            // this file's ones, so shared certification state also covers the new measurements.
            IEnumerable<IMeasurement> measurements = new List<IMeasurement>();
            measurements = measurements.Concat(BaseServiceRepository.MeasurementSelectionService.OpenedMeasurements);
            if (testFile != null)
            {
                measurements = measurements.Concat(testFile.Measurements);
            }
            else
            {
                measurements = measurements.Concat(base.Measurements);
            }
            OlmBaseFileProcessing.UpdateCertificationInformation(measurements.ToList(), false);
        }

        /// <summary>
        /// Applies an edited comment only to measurements of this file that are currently selected,
        /// unlike the company, customer and job ID updates, which apply to every measurement.
        /// </summary>
        private void UpdateComments(Field field)
        {
            foreach (IMeasurement measurement in base.Measurements)
            {
                // Selection is tested by membership in the shared selection service's list.
                if (BaseServiceRepository.MeasurementSelectionService.SelectedMeasurements.Contains(measurement))
                {
                    Measure result = measurement.MeasurementReaderObject as Measure;
                    if (result != null)
                    {
                        // A missing job information block is created first so the comment can be
                        // stored on it.
                        if (result.JobInformation == null)
                        {
                            result.JobInformation = new JobInformation();
                        }
                        // The reader object gets the display value, while the Comments field in
                        // the Identification / Additional Information group gets the raw value.
                        result.Comment = field.DisplayValue;
                        result.JobInformation.Comment = field.DisplayValue;
                    }
                    measurement.UpdateMeasurements(field);
                    BaseServiceRepository.MeasurementSelectionService.MeasurementsToRefresh.Add(measurement);
                    // The group keys are localized captions from the common resource manager, so
                    // the lookups depend on MeasurementData using the same localized keys.
                    measurement.MeasurementData[BaseServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[BaseServiceRepository.CommonResourceManager.GetString("AdditionalInformation")].Fields["Comments"].Value = field.Value;
                    if (measurement.JobFileDetails != null)
                    {
                        measurement.JobFileDetails.IsModified = true;
                    }
                }
            }
        }


        /// <summary>
        /// Returns true when both captions name the same known identifier (Fiber ID, Cable ID,
        /// Location A, Location B, Location or Connector ID), each matched case-insensitively
        /// against either its localized resource text or its English literal; for example "Cable
        /// ID" and "cable id" match, while "Location" and "Location A" do not.
        /// </summary>
        private bool CompareIdentifiers(CustomIdentifierField customIdentifierField, Field field)
        {
            bool update = false;
            // Fiber ID takes its localized text from the common resources; the other identifiers
            // use resourceManager, which must already be assigned by UpdateTestFile.
            if ((CommonResources.FiberId.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "fiber id") &&
                (CommonResources.FiberId.ToLower() == customIdentifierField.Caption.ToLower() ||
                 customIdentifierField.Caption.ToLower() == "fiber id"))
            {
                update = true;
            }
            else if ((resourceManager.GetString("CABLE_ID").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "cable id") &&
                    (resourceManager.GetString("CABLE_ID").ToLower() == customIdentifierField.Caption.ToLower() ||
                     customIdentifierField.Caption.ToLower() == "cable id"))
            {
                update = true;
            }
            else if ((resourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a") &&
                    (resourceManager.GetString("LocationA").ToLower() == customIdentifierField.Caption.ToLower() ||
                     customIdentifierField.Caption.ToLower() == "location a"))
            {
                update = true;
            }
            else if ((resourceManager.GetString("LocationB").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location b") &&
                    (resourceManager.GetString("LocationB").ToLower() == customIdentifierField.Caption.ToLower() ||
                     customIdentifierField.Caption.ToLower() == "location b"))
            {
                update = true;
            }
            else if ((resourceManager.GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location") &&
                    (resourceManager.GetString("Location").ToLower() == customIdentifierField.Caption.ToLower() ||
                     customIdentifierField.Caption.ToLower() == "location"))
            {
                update = true;
            }
            else if ((resourceManager.GetString("ConnectorID").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "connector id") &&
                    (resourceManager.GetString("ConnectorID").ToLower() == customIdentifierField.Caption.ToLower() ||
                     customIdentifierField.Caption.ToLower() == "connector id"))
            {
                update = true;
            }
            else if ((resourceManager.GetString("ConnectorID").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "connector id") &&
                     (resourceManager.GetString("ConnectorID").ToLower() == customIdentifierField.Caption.ToLower() ||
                      customIdentifierField.Caption.ToLower() == "connector id"))
            {
                update = true;
            }

            // Any caption pair that fits none of the identifier checks returns false, leaving the
            // plain caption comparison in UpdateForAutoDocumentation as the only way to match.
            return update;
        }

        /// <summary>
        /// Writes the edited company to every measurement of this file: the reader object's job
        /// information gets the display value, and the Company fields in the measurement data and
        /// measurement window get the raw value.
        /// </summary>
        private void UpdateCompanyForMeasurements(Field field)
        {
            foreach (IMeasurement measurement in base.Measurements)
            {
                Measure result = measurement.MeasurementReaderObject as Measure;
                if (result != null)
                {
                    if (result.JobInformation == null)
                    {
                        result.JobInformation = new JobInformation();
                    }
                    result.JobInformation.CompanyName = field.DisplayValue;
                }
                // The base property update runs for every measurement, including those whose
                // reader object is not a Measure.
                base.UpdateGeneralProperty(field, "Company");
                BaseServiceRepository.MeasurementSelectionService.MeasurementsToRefresh.Add(measurement);
                // These group keys come from resourceManager, so this method relies on
                // UpdateTestFile having fetched it first; the customer and job ID updates use the
                // common resource manager instead.
                measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["Company"].Value = field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
                if (measurement.JobFileDetails != null)
                {
                    measurement.JobFileDetails.IsModified = true;
                }
            }
        }

        /// <summary>
        /// Same path as the company update, writing the customer name into job information and into
        /// the Customer entries of the measurement data and window fields.
        /// </summary>
        private void UpdateCustomerForMeasurements(Field field)
        {
            foreach (IMeasurement measurement in base.Measurements)
            {
                Measure result = measurement.MeasurementReaderObject as Measure;
                if (result != null)
                {
                    if (result.JobInformation == null)
                    {
                        result.JobInformation = new JobInformation();
                    }
                    result.JobInformation.CustomerName = field.DisplayValue;
                }
                base.UpdateGeneralProperty(field, "Customer");
                BaseServiceRepository.MeasurementSelectionService.MeasurementsToRefresh.Add(measurement);
                measurement.MeasurementData[BaseServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[BaseServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Customer"].Value = field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
                if (measurement.JobFileDetails != null)
                {
                    measurement.JobFileDetails.IsModified = true;
                }
            }
        }

        /// <summary>
        /// Routes an operator field by its name to the base update for side A or side B; any other
        /// name is ignored.
        /// </summary>
        private void UpdateOperator(Field field)
        {
            switch (field.Name)
            {
                case "Operator A":
                    {
                        base.UpdateOperatorA(field);
                        break;
                    }
                case "Operator B":
                    {
                        base.UpdateOperatorB(field);
                        break;
                    }
            }
        }

        /// <summary>
        /// Same path as the company update, writing the job ID into job information and into the
        /// "Job ID" entries of the measurement data and window fields.
        /// </summary>
        private void UpdateJobIdForMeasurements(Field field)
        {
            foreach (IMeasurement measurement in base.Measurements)
            {
                Measure result = measurement.MeasurementReaderObject as Measure;
                if (result != null)
                {
                    if (result.JobInformation == null)
                    {
                        result.JobInformation = new JobInformation();
                    }
                    result.JobInformation.Id = field.DisplayValue;
                }
                base.UpdateGeneralProperty(field, "Job");
                BaseServiceRepository.MeasurementSelectionService.MeasurementsToRefresh.Add(measurement);
                measurement.MeasurementData[BaseServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[BaseServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Job ID"].Value = field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
                if (measurement.JobFileDetails != null)
                {
                    measurement.JobFileDetails.IsModified = true;
                }
            }
        }


        /// <summary>
        /// Dispatches a general job field by name to its update method; names other than the six
        /// listed are ignored here, though UpdateTestFile still offers them to the custom
        /// identifier matching.
        /// </summary>
        private void UpdateOpticalData(Field field, OlmMeasurement olmMeasurement)
        {
            switch (field.Name)
            {
                case "Job ID":
                    {
                        UpdateJobIdForMeasurements(field);
                        break;
                    }
                case "Customer":
                    {
                        UpdateCustomerForMeasurements(field);
                        break;
                    }

                case "Company":
                    {
                        UpdateCompanyForMeasurements(field);
                        break;
                    }
                case "Operator A":
                    {
                        UpdateOperator(field);
                        break;
                    }
                case "Operator B":
                    {
                        UpdateOperator(field);
                        break;
                    }
                case "Comments":
                    {
                        UpdateComments(field);
                        break;
                    }
            }
        }

        /// <summary>
        /// Copies an edited field's value into the first custom identifier of each measurement
        /// whose caption matches, either exactly ignoring case or through CompareIdentifiers;
        /// measurements with no match are left unchanged.
        /// </summary>
        private void UpdateForAutoDocumentation(Field field)
        {
            foreach (IMeasurement measurement in base.Measurements)
            {
                // Measurements with no measurement data have no identifier group to search, so
                // they are skipped.
                if (measurement.MeasurementData == null || measurement.MeasurementData.Count <= 0)
                {
                    continue;
                }
                foreach (var customField in
                    measurement.MeasurementData[BaseServiceRepository.CommonResourceManager.GetString("Identification")]
                        .GroupsList[BaseServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields.Where(x => x is CustomIdentifierField))
                {
                    if (customField.Caption.ToLower() == field.Caption.ToLower() || CompareIdentifiers((CustomIdentifierField)customField, field))
                    {
                        // The new field carries the matched identifier's own name so the
                        // measurement updates that identifier, whatever caption the edited field
                        // used.
                        Field customIdentifierField = new Field(customField.Name, "Value", field.Value);
                        measurement.UpdateMeasurements(customIdentifierField);
                        updateRequired = true;
                        // Only the first matching identifier per measurement is updated.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Applies edited job fields to the measurements. Two passes first decide which location
        /// identifiers are involved: containLocation and containLocationA for the incoming fields,
        /// location and selectLocationA for the custom identifiers of the first measurement. Each
        /// field is then applied, with Location and Location A suppressed or redirected so a value
        /// lands on the location identifier the measurement actually has.
        /// </summary>
        public override void UpdateTestFile(List<Field> fields)
        {
            base.UpdateTestFile(fields);
            // Fetched before any caption check, since every helper used below reads
            // resourceManager.
            resourceManager = BaseServiceRepository.FastReporterHaService.GetService<ResourceManager>();
            updateRequired = false;
            bool location = false;
            bool selectLocationA = false;
            containLocation = false;
            containLocationA = false;
            // With a single field this scan is skipped and both flags stay false, so a lone
            // Location or Location A field falls into the redirect branch below.
            if (fields.Count > 1)
            {
                foreach (Field field in fields)
                {
                    // Stops scanning once both location captions are found.
                    if (containLocationA && containLocation)
                    {
                        break;
                    }
                    if (resourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                    {
                        containLocationA = true;
                    }
                    if (resourceManager.GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                    {
                        containLocation = true;
                    }
                }
            }
            // Only the first measurement's identifiers decide the remapping, and base.Measurements
            // must hold at least one item or this index throws.
            if (base.Measurements[0].MeasurementData != null && base.Measurements[0].MeasurementData.Count > 0)
            {
                foreach (Field field in base.Measurements[0].MeasurementData[BaseServiceRepository.CommonResourceManager.GetString("Identification")]
                    .GroupsList[BaseServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
                {
                    // Only custom identifiers count; other fields in the Identifiers group are
                    // skipped.
                    if (field is CustomIdentifierField)
                    {
                        if (location && selectLocationA)
                        {
                            break;
                        }
                        if (resourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                        {
                            selectLocationA = true;
                        }
                        if (resourceManager.GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                        {
                            location = true;
                        }
                    }
                }
            }
            // Custom identifier fields go straight to every measurement; all other fields go
            // through the general field update for "JOB" files and then through the caption
            // matching with location remapping.
            foreach (Field field in fields)
            {
                bool isLocation = true;
                if (!(field is CustomIdentifierField))
                {

                    // General fields such as Job ID or Customer are written to the measurements
                    // only when this entry is a "JOB" file.
                    if (base.FileType == "JOB")
                    {
                        OlmMeasurementCollection uniqueMeasurements = new OlmMeasurementCollection();
                        foreach (IMeasurement measurement in base.Measurements)
                        {
                            if (measurement.MeasurementReaderObject is OlmMeasurement)
                            {
                                uniqueMeasurements.Add(measurement.MeasurementReaderObject as OlmMeasurement);
                            }
                        }
                        // The first OlmMeasurement found is passed along, or null when none of the
                        // reader objects is one.
                        OlmMeasurement olmMeasurement = null;
                        if (uniqueMeasurements != null && uniqueMeasurements.Count > 0)
                        {
                            olmMeasurement = uniqueMeasurements[0];
                        }
                        UpdateOpticalData(field, olmMeasurement);
                    }
                    // Both location fields were sent: when the measurement has only one of the two
                    // identifiers, the incoming field for the missing one is dropped so the value
                    // is not written twice.
                    if (containLocation && containLocationA)
                    {
                        // When the measurement has both identifiers, or neither, nothing is
                        // dropped and both fields are matched normally.
                        if (location && selectLocationA)
                        {
                        }
                        else if (selectLocationA)
                        {

                            if (resourceManager.GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                            {
                                isLocation = false;
                            }
                        }
                        else if (location)
                        {
                            if (resourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                            {
                                isLocation = false;
                            }
                        }
                    }
                    else if (!containLocation && !containLocationA)
                    {
                        // Neither location field was detected in the scan, for example a
                        // single-field edit: a Location value is redirected to Location A when
                        // only Location A exists, and a Location A value is redirected to Location
                        // when only Location exists.
                        if (location && selectLocationA)
                        {
                        }
                        else if (selectLocationA)
                        {
                            // Example: a single field captioned "Location" with a measurement
                            // holding only a "Location A" identifier is resent as a "Location A"
                            // field, which matches that identifier, and the original field is not
                            // applied.
                            if (resourceManager.GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                            {
                                UpdateForAutoDocumentation(new Field("Location A", "Location A", field.DisplayValue));
                                isLocation = false;
                            }
                        }
                        else if (location)
                        {
                            if (resourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                            {
                                // The redirected field's caption "location" matches a Location
                                // identifier by the plain case-insensitive comparison.
                                UpdateForAutoDocumentation(new Field("location", "location", field.DisplayValue));
                                isLocation = false;
                            }
                        }
                    }
                    else if (containLocationA)
                    {
                        // Only Location A was sent: a Location A value is redirected to Location
                        // when the measurement has only that identifier; when only Location was
                        // sent, none of these branches applies and every field is matched
                        // unchanged.
                        if (location && selectLocationA)
                        {
                        }
                        else if (selectLocationA)
                        {
                            if (resourceManager.GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                            {
                                UpdateForAutoDocumentation(new Field("Location A", "Location A", field.DisplayValue));
                                isLocation = false;
                            }
                        }
                        else if (location)
                        {
                            if (resourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                            {
                                UpdateForAutoDocumentation(new Field("location", "location", field.DisplayValue));
                                isLocation = false;
                            }
                        }
                    }

                    // Fields that were not suppressed or redirected are matched against the custom
                    // identifiers under their own caption.
                    if (isLocation)
                    {
                        UpdateForAutoDocumentation(field);
                    }

                }
                else if (field is CustomIdentifierField)
                {
                    // Custom identifier fields are applied to every measurement as they are, with
                    // no caption matching or location remapping.
                    foreach (IMeasurement measurement in base.Measurements)
                    {
                        measurement.UpdateMeasurements(field);
                    }
                }
            }
            // The file is marked modified after every call, even when no field matched an
            // identifier.
            base.IsModified = true;
        }
    }
}
