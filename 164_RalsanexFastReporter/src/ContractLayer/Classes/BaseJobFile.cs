#region Using directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;

#endregion

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    /// <summary>
    /// Shared base for job-backed test files. Most of the save, delete and export members do
    /// nothing here and are meant to be overridden.
    /// </summary>
    public abstract class BaseJobFile : ITestFile, ITestFileStatus
    {
        private const string JOB = "JOB";
        private const string FIP = "FIP";

        /// <summary>
        /// Builds an empty job file of type JOB. Every collection is made non-null, and the save
        /// and download flags start as true.
        /// </summary>
        public BaseJobFile(Guid jobId, string fileName, string comment)
        {
            JobId = jobId;
            FileName = fileName;
            JobComment = comment;
            Measurements = new List<IMeasurement>();
            LinkedMeasurements = new Dictionary<int, List<IMeasurement>>();
            Service = new List<IPlugService>();
            FileType = JOB;
            Direction = MeasurementDirection.None;
            DataReaderObject = null;
            IsReadOnly = false;
            IsFileInMemory = false;
            FilterInfo = new Dictionary<string, List<string>>();
            IsSaveSupported = true;
            IsAllTestDownloaded = true;
        }

        /// <summary>
        /// Wraps an existing test file. testFile must be a BaseJobFile, or the cast throws
        /// InvalidCastException.
        /// </summary>
        protected BaseJobFile(Guid jobId, ITestFile testFile)
        {
            JobId = jobId;
            TestFile = testFile;
            JobComment = ((BaseJobFile)testFile).JobComment;
            FileName = testFile.FileName;
            // Makes new copies of the measurement list and the linked-measurement dictionary, so
            // adding or removing entries here does not affect testFile. Service and FilterInfo are
            // shared with testFile, not copied.
            Measurements = new List<IMeasurement>(testFile.Measurements);
            LinkedMeasurements = new Dictionary<int, List<IMeasurement>>(testFile.LinkedMeasurements);
            Service = testFile.Service;
            FileType = testFile.FileType;
            FileWindowInfo = testFile.FileWindowInfo;
            FilterInfo = testFile.FilterInfo;
            PrimaryPlugService = testFile.PrimaryPlugService;
            Direction = testFile.Direction;
            IsSaveSupported = true;
            IsAllTestDownloaded = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether whole file has been downloaded or not. If the file is partially downloaded this value should be set to false
        /// </summary>
        public bool IsAllTestDownloaded { get; set; }

        /// <summary>
        /// Gets the stringified FilePath
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets an instance of the DataReader class that is used to read this file's data.
        /// </summary>
        public object DataReaderObject { get; set; }

        /// <summary>
        /// Gets the stringified FileType
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// Gets the file comments
        /// </summary>
        public string JobComment { get; }

        /// <summary>
        /// Gets or sets the list of Measurements. This is a full or partial list of Measurements (which are all part of the same TestFile).
        /// In case this is a FileTable only the measurements to be displayed are stored
        /// </summary>
        public List<IMeasurement> Measurements { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the file is readonly or not
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets or sets whether file exist in the database or entirely in the memory
        /// </summary>
        public bool IsFileInMemory { get; set; }

        /// <summary>
        /// Gets or sets the filter info
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; }

        /// <summary>
        /// Gets or sets the  used to set field values that need to be displayed in the Open Files window
        /// </summary>
        public FilesWindowInfo FileWindowInfo { get; set; }

        public bool IsModified { get; set; }

        public MeasurementDirection Direction { get; set; }

        public bool IsSaveAsSupported { get; set; }

        public bool IsUploadToExchangeSupported { get; set; }

        public bool IsExportToJsonSupported { get; set; }

        /// <summary>
        /// Has no setter, so it can only be set in the constructors, and both set it to true.
        /// </summary>
        public bool IsSaveSupported { get; }

        public bool IsTextExportSupported { get; set; }

        /// <summary>
        /// Gets or sets IsOptionalSaveSupported
        /// </summary>
        public bool IsOptionalSaveSupported { get; set; }

        /// <summary>
        /// Gets or sets IsOptionalSaveFieldsModified
        /// </summary>
        public bool IsOptionalSaveFieldsModified { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether json needs to be modified for checkin or not
        /// </summary>
        public bool ModifiedForCheckIn { get; set; }

        /// <summary>
        /// Gets or sets the list of services
        /// </summary>
        public List<IPlugService> Service { get; set; }

        /// <summary>
        /// Gets or sets the Fiber count
        /// </summary>
        public int FiberCount { get; set; }

        /// <summary>
        /// Gets or sets the file status
        /// </summary>
        public Verdict Status { get; set; }

        /// <summary>
        /// Gets or sets the matching information
        /// </summary>
        public List<string> MatchingInformation { get; set; }

        /// <summary>
        /// Gets or sets the LinkedMeasurements
        /// </summary>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; }

        /// <summary>
        /// Gets or sets Ec State 
        /// </summary>
        public ServerState EcState { get; set; }

        /// <summary>
        /// Gets or sets value to know whether direction change is supported or not in a test flow
        /// </summary>
        public bool IsDirectionChangeSupported { get; set; }

        /// <summary>
        /// Gets or sets value to know whether reverse direction matching is supported or not
        /// </summary>
        public bool IsReverseDirectionMatchingSupported { get; set; }

        /// <summary>
        /// Gets or sets matching priority.
        /// </summary>
        public MatchingPriority MatchingPriority { get; set; }

        /// <summary>
        /// Gets or sets instance ID
        /// </summary>
        public string InstanceId { get; set; }

        /// <summary>
        /// Gets or sets the primary port of the testfile
        /// </summary>
        public IPlugService PrimaryPlugService { get; set; }

        /// <inheritdoc cref="IJobFile.JobId"/>
        public Guid JobId { get; }

        ///<inheritdoc/>
        public CustomPropertiesCollection CustomProperties { get; } = new();

        /// <summary>
        /// Gets or sets the maximum degree of parallelism used when uploading to exchange
        /// </summary>
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 4;

        ///<inheritdoc/>
        public List<string> SaveAsSupportedExtensions { get; set; } = new();

        /// <summary>
        /// Gets or sets the TestFile.GeneralProperties
        /// </summary>
        public List<TestFlowGeneralProperty> GeneralProperties { get; set; }

        private ITestFile TestFile { get; }

        /// <summary>
        /// The base class deletes nothing and returns false.
        /// </summary>
        public virtual bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            return false;
        }

        /// <summary>
        /// The base class clears both message flags, returns an empty list and reports failure.
        /// </summary>
        public virtual bool SaveAsFile(
            string strNewFilePath,
            string strSelectedFilter,
            out List<string> saveAsFilesList,
            ref bool isOkToAllMessage,
            ref bool isNoToAllMessage)
        {
            isOkToAllMessage = false;
            isNoToAllMessage = false;
            saveAsFilesList = new List<string>();

            return false;
        }

        /// <summary>
        /// Sets the file status
        /// </summary>
        public void SetFileStatus()
        {
            // Resets to Unknown before merging, so the result depends only on the current
            // measurements. An empty list leaves the status Unknown.
            Status = Verdict.Unknown;
            foreach (IMeasurement measurement in Measurements)
            {
                // Points every measurement back at this file as a side effect of working out the
                // status.
                measurement.TestFile = this;
                SetFileStatus(measurement.Status);
            }
        }

        /// <summary>
        /// Gets the display text translation for status
        /// </summary>
        /// <param name="status">Verdict</param>
        /// <param name="resourceManager">Resource manager instance</param>
        /// <returns>Translated string</returns>
        public static string GetStatus(Verdict status, System.Resources.ResourceManager resourceManager)
        {
            // Any verdict other than Fail or Pass uses the "Unknown" resource key.
            switch (status)
            {
                case Verdict.Fail:
                    return resourceManager.GetString("StatusFail");

                case Verdict.Pass:
                    return resourceManager.GetString("StatusPass");
                default:
                    return resourceManager.GetString("Unknown");
            }
        }

        /// <summary>
        /// Sets the file status based on measurement status
        /// </summary>
        /// <param name="currentState">Measurement current status</param>
        private void SetFileStatus(Verdict currentState)
        {
            // Merge rule: once the status is Fail it stays Fail, because a later Pass or Unknown
            // matches no branch. For example, the sequence Unknown, Pass, Unknown, Pass ends as
            // Pass; with a Fail anywhere it ends as Fail.
            if (currentState == Verdict.Fail)
            {
                // If measurement status is fail, set it to the file measurement
                Status = currentState;
            }
            else if (Status == Verdict.Pass && currentState != Verdict.Unknown)
            {
                // If the file status is pass update it with the new state
                Status = currentState;
            }
            else if (Status == Verdict.Unknown)
            {
                // If the file status is unknown update it with the new state
                Status = currentState;
            }
        }

        /// <summary>
        /// The base class only marks the file as modified and does not apply the fields.
        /// </summary>
        public virtual void UpdateTestFile(List<Field> fields)
        {
            IsModified = true;
        }

        protected virtual void InitMeasurements(object data)
        {
        }

        public void UpdateGeneralProperties(List<TestFlowGeneralProperty> testFlowGeneralProperties)
        {
            GeneralProperties = new List<TestFlowGeneralProperty>(testFlowGeneralProperties);
        }

        /// <summary>
        /// Writes the job id to every measure of every measurement and marks each measurement's job
        /// details as modified. GeneralProperties must be set first, or UpdateGeneralProperty
        /// throws.
        /// </summary>
        protected void UpdateJobId(Field field)
        {
            foreach (IMeasurement measurement in Measurements)
            {
                Collection<IMeasure> collectionOfMeasurement = GetMeasurement(measurement);

                if (collectionOfMeasurement != null)
                {
                    foreach (IMeasure measure in collectionOfMeasurement)
                    {
                        this.UpdateJobId(field, measure);
                    }

                    // Runs once for each measurement that has measures, which repeats the same
                    // write to the general property.
                    this.UpdateGeneralProperty(field, "Job");
                }
                
                // Marked as modified even when no measure was found.
                if (measurement.JobFileDetails != null)
                {
                    measurement.JobFileDetails.IsModified = true;
                }
            }
        }

        protected void UpdateCustomer(Field field)
        {
            foreach (IMeasurement measurement in Measurements)
            {
                var collectionOfMeasurement = this.GetMeasurement(measurement);

                if (collectionOfMeasurement != null)
                {
                    foreach (IMeasure measure in collectionOfMeasurement)
                    {
                        this.UpdateCustomer(field, measure);
                    }

                    this.UpdateGeneralProperty(field, "Customer");
                }

                if (measurement.JobFileDetails != null)
                {
                    measurement.JobFileDetails.IsModified = true;
                }
            }
        }

        protected void UpdateCompany(Field field)
        {
            foreach (IMeasurement measurement in this.Measurements)
            {
                var collectionOfMeasurement = this.GetMeasurement(measurement);

                if (collectionOfMeasurement != null)
                {
                    foreach (IMeasure measure in collectionOfMeasurement)
                    {
                        this.UpdateCompany(field, measure);
                    }

                    this.UpdateGeneralProperty(field, "Company");
                }

                if (measurement.JobFileDetails != null)
                {
                    measurement.JobFileDetails.IsModified = true;
                }
            }
        }

        protected void UpdateOperatorA(Field field)
        {
            foreach (IMeasurement measurement in this.Measurements)
            {
                var collectionOfMeasurement = this.GetMeasurement(measurement);

                if (collectionOfMeasurement != null)
                {
                    foreach (IMeasure measure in collectionOfMeasurement)
                    {
                        this.UpdateOperatorA(field, measure);
                    }

                    this.UpdateGeneralProperty(field, "Operator A");
                }

                if (measurement.JobFileDetails != null)
                {
                    measurement.JobFileDetails.IsModified = true;
                }
            }
        }

        protected void UpdateOperatorB(Field field)
        {
            foreach (IMeasurement measurement in this.Measurements)
            {
                var collectionOfMeasurement = this.GetMeasurement(measurement);

                if (collectionOfMeasurement != null)
                {
                    foreach (IMeasure measure in collectionOfMeasurement)
                    {
                        this.UpdateOperatorB(field, measure);
                    }

                    this.UpdateGeneralProperty(field, "Operator B");
                }

                if (measurement.JobFileDetails != null)
                {
                    measurement.JobFileDetails.IsModified = true;
                }
            }
        }

        /// <summary>
        /// Matches the display name exactly and case-sensitively, so fieldName must match the text
        /// of the general property. field.Value must not be null.
        /// </summary>
        protected void UpdateGeneralProperty(Field field, string fieldName)
        {
            var item = this.GeneralProperties.FirstOrDefault(x => x.DisplayName.Equals(fieldName));

            if (item == null)
            {
                // A property missing from the list is skipped without an error.
                return;
            }

            item.DisplayValue = field.Value.ToString();
            item.IsModified = true;
        }

        private void UpdateJobId(Field field, IMeasure measure)
        {
            // Compares against DisplayValue but writes Value.ToString(), so the write happens only
            // when the displayed text differs.
            if (measure?.JobInformation is not null && measure.JobInformation.Id != field.DisplayValue)
            {
                measure.JobInformation.Id = field.Value.ToString();
            }
        }

        private void UpdateCustomer(Field field, IMeasure measure)
        {
            if (measure?.JobInformation is not null && measure.JobInformation.CustomerName != field.DisplayValue)
            {
                measure.JobInformation.CustomerName = field.Value.ToString();
            }
        }

        private void UpdateCompany(Field field, IMeasure measure)
        {
            if (measure is not null && measure.JobInformation is not null && measure.JobInformation.CompanyName != field.DisplayValue)
            {
                measure.JobInformation.CompanyName = field.Value.ToString();
            }
        }

        private void UpdateOperatorA(Field field, IMeasure measure)
        {
            // Overwrites the operator without comparing it first, unlike the job, customer and
            // company updates.
            if (measure?.UnitOperator is not null)
            {
                measure.UnitOperator.Operator = field.Value.ToString();
            }
        }

        private void UpdateOperatorB(Field field, IMeasure measure)
        {
            // Applies only to the concrete Measure type.
            if (measure is Measure)
            {
                (measure as Measure).OperatorB = field.Value.ToString();
            }
        }

        /// <summary>
        /// FIP measurements read their measures from the job file details' reader. All other types
        /// use the measurement's own reader object.
        /// </summary>
        private Collection<IMeasure> GetMeasurement(IMeasurement measurement)
        {
            Collection<IMeasure> collectionOfMeasurement;
            if (measurement.MeasurementType == BaseJobFile.FIP)
            {
                collectionOfMeasurement = BaseJobFile.GetFipMeasure(measurement);
            }
            else
            {
                collectionOfMeasurement = GetMeasureCollection(measurement);
            }

            return collectionOfMeasurement;
        }

        private static Collection<IMeasure> GetFipMeasure(IMeasurement measurement)
        {
            if (measurement == null)
            {
                return null;
            }

            // Assumes that JobFileDetails is not null for FIP measurements.
            var measurementDataReaderObject = measurement.JobFileDetails.DataReaderObject;

            if (measurementDataReaderObject is IOpticalFile opticalFile)
            {
                return opticalFile.Measures;
            }

            // If the reader is neither an optical file nor an IMeasure, this gives a collection
            // with one null entry. The per-measure updates skip null.
            return new Collection<IMeasure> { measurementDataReaderObject as IMeasure };
        }

        private static Collection<IMeasure> GetMeasureCollection(IMeasurement measurement)
        {
            // A failed cast also gives one null entry, not an empty collection.
            return measurement != null ? new Collection<IMeasure> { measurement.MeasurementReaderObject as IMeasure } : null;
        }

        public void UpdateFileDirection()
        {
        }

        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            // The base class always returns an empty dictionary.
            Dictionary<string, List<DorlerexExchangeComplementsInfo>> jsonInfo = new ();
            return jsonInfo;
        }
  
    }
}
