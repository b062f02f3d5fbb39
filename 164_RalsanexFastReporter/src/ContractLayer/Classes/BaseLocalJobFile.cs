#region Using directives

using System.IO;
using System.Collections.Generic;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using System.Linq;

#endregion

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    /// <summary>
    /// Local relates to files in the local directory
    /// </summary>
    public abstract class BaseLocalJobFile : ITestFile, ITestFileStatus
    {
        /// <summary>
        /// Initializes a new instance of the BaseLocalJobFile class.
        /// </summary>
        /// <param name="jobPath">The Job path.</param>
        /// <param name="jobId">Job identifier</param>
        /// <param name="jobName">Job name</param>
        protected BaseLocalJobFile(
            string jobPath,
            string jobId,
            string jobName)
        {
            // Unlike BaseJobFile, FileType is not set here and is left null. The job id is a
            // string, not a Guid.
            JobId = jobId;
            JobName = jobName;
            FileName = jobPath;
            Measurements = new List<IMeasurement>();
            LinkedMeasurements = new Dictionary<int, List<IMeasurement>>();
            Service = new List<IPlugService>();
            Direction = MeasurementDirection.None;
            DataReaderObject = null;
            IsReadOnly = false;
            IsFileInMemory = false;
            FilterInfo = new Dictionary<string, List<string>>();
            // IsSaveSupported has no setter, so it can be set only here and in the other
            // constructor.
            IsSaveSupported = true;
        }

        /// <summary>
        /// Base ctor
        /// </summary>
        /// <param name="testFile">File being wrapped into this job for display</param>
        protected BaseLocalJobFile(string jobId, string jobName, ITestFile testFile)
        {
            JobId = jobId;
            JobName = jobName;
            // Uses the wrapped file's path, not a job path.
            FileName = testFile.FileName; ////This path is the file path
            // New list and dictionary copies. Service and FilterInfo are shared references to the
            // wrapped file's objects.
            Measurements = new List<IMeasurement>(testFile.Measurements);
            LinkedMeasurements = new Dictionary<int, List<IMeasurement>>(testFile.LinkedMeasurements);
            Service = testFile.Service;
            FileType = testFile.FileType;
            FileWindowInfo = testFile.FileWindowInfo;
            FilterInfo = testFile.FilterInfo;
            PrimaryPlugService = testFile.PrimaryPlugService;
            Direction = testFile.Direction;
            IsSaveSupported = true;
            // Union with the initializer's empty list drops duplicate extensions from the wrapped
            // file.
            SaveAsSupportedExtensions = SaveAsSupportedExtensions.Union(testFile.SaveAsSupportedExtensions).ToList();
        }

        /// <inheritdoc cref="IJobFile.JobId"/>
        public string JobId { get; set; }

        /// <inheritdoc cref="IJobFile.JobName"/>
        public string JobName { get; set; }

        /// <inheritdoc cref="IJobFile.MaximumDegreeOfParallelismForUploadToExchange"/>
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 4;

        /// <inheritdoc cref="IJobFile.SaveAsSupportedExtensions"/>
        public List<string> SaveAsSupportedExtensions { get; set; } = new();

        ///<inheritdoc/>
        public CustomPropertiesCollection CustomProperties { get; } = new();

        /// <summary>
        /// Sets the file status based on measurement status
        /// </summary>
        /// <param name="currentState">Measurement current status</param>
        private void SetFileStatus(Verdict currentState)
        {
            // Same merge rule as in BaseJobFile: once the status is Fail it stays Fail, Pass moves
            // to the next known verdict, and Unknown takes whatever comes.
            if (currentState == Verdict.Fail)
            {
                // If measurement status is fail, set it to the file measurement
                this.Status = currentState;
            }
            else if (this.Status == Verdict.Pass && currentState != Verdict.Unknown)
            {
                // If the file status is pass update it with the new state
                this.Status = currentState;
            }
            else if (this.Status == Verdict.Unknown)
            {
                // If the file status is unknown update it with the new state
                this.Status = currentState;
            }
        }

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

        /// <inheritdoc/>
        public bool IsModified { get; set; }

        /// <summary>
        /// Gets or sets the file's measurement direction
        /// </summary>
        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the save as context menu is enabled
        /// </summary>
        public bool IsSaveAsSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the upload to exchange context menu is enabled
        /// </summary>
        public bool IsUploadToExchangeSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the export to json context menu is enabled
        /// </summary>
        public bool IsExportToJsonSupported { get; set; }

        /// <summary>
        /// Gets a value indicating whether save is supported
        /// </summary>
        public bool IsSaveSupported { get; }

        /// <summary>
        /// Gets or sets a value indicating whether text export is supported
        /// </summary>
        public bool IsTextExportSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the IsOptionalSaveSupported
        /// </summary>
        public bool IsOptionalSaveSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsOptionalSaveFieldsModified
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
        /// Gets or sets the test file status
        /// </summary>
        public Verdict Status { get; set; }

        /// <summary>
        /// Gets or sets the matching information
        /// </summary>
        public List<string> MatchingInformation { get; set; }

        /// <summary>
        /// Deletes the measurements
        /// </summary>
        /// <param name="measurementsToBeDeleted">Measurements to be deleted</param>
        /// <param name="strMessageResults">Validation results</param>
        /// <returns>True if valid</returns>
        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            // Always returns false and deletes nothing.
            return false;
        }

        /// <summary>
        /// Gets or sets the LinkedMeasurements
        /// </summary>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; }

        /// <summary>
        /// Gets or sets the Server state.
        /// </summary>
        public ServerState EcState { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether direction change is supported
        /// </summary>
        public bool IsDirectionChangeSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether reverse direction matching is supported or not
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

        /// <summary>
        /// Saves the file with a different name
        /// </summary>
        /// <param name="strNewFilePath"> the new file path</param>
        /// <param name="strSelectedFilter"> exported file format</param>
        /// <param name="saveAsFilesList"> list of files after save as action completes</param>
        /// <param name="isOkToAllMessage"> to choose yes to All or No to All for subsequent files already in the path</param>
        /// <param name="isNoToAllMessage"> to choose yes to All or No to All for subsequent files already in the path</param>
        /// <returns>returns the flag value</returns>
        public bool SaveAsFile(
            string strNewFilePath,
            string strSelectedFilter,
            out List<string> saveAsFilesList,
            ref bool isOkToAllMessage,
            ref bool isNoToAllMessage)
        {
            // Returns an empty list and false, and leaves both message flags as they were.
            saveAsFilesList = new List<string>();
            return false;
        }

        /// <summary>
        /// Updates a file direction
        /// </summary>
        public void UpdateFileDirection()
        {
        }

        /// <summary>
        /// Generates BriFF Json string for the file
        /// </summary>
        /// <returns>A dictionary of file name and corresponding BriFF Json string</returns>
        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            // Always returns an empty dictionary.
            Dictionary<string, List<DorlerexExchangeComplementsInfo>> jsonInfo = new ();
            return jsonInfo;
        }

        /// <summary>
        /// Sets the file status
        /// </summary>
        public virtual void SetFileStatus()
        {
            // Resets to Unknown, so a file with no measurements ends up Unknown.
            this.Status = Verdict.Unknown;
            foreach (IMeasurement measurement in this.Measurements)
            {
                // Points each measurement back at this file.
                measurement.TestFile = this;
                this.SetFileStatus(measurement.Status);
            }
        }

        /// <summary>
        /// Updates the test file
        /// </summary>
        /// <param name="fields">List of fields</param>
        public abstract void UpdateTestFile(List<Field> fields);
    }
}
