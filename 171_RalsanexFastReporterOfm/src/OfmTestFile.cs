using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.Ofm.FileProcessing;
using Ralsanex.FastReporter.Ofm.Identification;
using MClasses = Ralsanex.FastReporter.ContractLayer.Classes;
using OfmResources = Ralsanex.FastReporter.Ofm.Properties.Resources;
using Ralsanex.Olm.Cidm;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;

namespace Ralsanex.FastReporter.Ofm
{
    /// <summary>
	/// Class representing a OFM file in ITestFile format
	/// </summary>
	public class OfmTestFile: ITestFile
    {
        /// <summary>
		/// method to create a OFM Testfile object
		/// </summary>
		/// <param name="olmMeasurement">OlmMeasurement object</param>
		/// <param name="fileName">Name of the file </param>
		/// <param name="applicationSetting"> Report settings object</param>
		internal OfmTestFile(Olm.OlmMeasurement olmMeasurement, string fileName,
       
            IApplicationSetting applicationSetting)
        {
            // FileName is set before anything else because the read-only check, the file window
            // info and the threshold identifiers all read it.
            this.FileName = fileName;
            this.IsReadOnly = Utilities.IsReadOnlyFile(fileName);
            this.DataReaderObject = olmMeasurement;

            // Measurements must be filled before InitFileWindowInfo runs, since the file status
            // and the Identifiers field are both derived from the measurement list.
            InitMeasurements();

            InitFileWindowInfo(applicationSetting);

            // Registers the .olx filter once; SaveAsFile itself picks JSON or OLX purely by the
            // extension of the chosen path.
            this.UpdateSaveAsSupported();
        }

        /// <summary>
        /// Gets or sets CustomProperties
        /// </summary>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Gets or sets FileType
        /// </summary>
        public string FileType { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets Measurements
        /// </summary>
        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

        /// <summary>
        /// Gets or sets FilterInfo
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// Gets or sets IsUploadToExchangeSupported
        /// </summary>
        public bool IsUploadToExchangeSupported { get; set; } = true;

        /// <summary>
        /// Gets or sets IsExportToJsonSupported
        /// </summary>
        public bool IsExportToJsonSupported { get; set; } = true;

        /// <summary>
        /// Gets or sets MaximumDegreeOfParallelismForUploadToExchange
        /// </summary>
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 10;

        /// <summary>
        /// Gets or sets SaveAsSupportedExtensions
        /// </summary>
        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        /// <summary>
        /// Gets low level binary file name 
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets a low level data reader object
        /// </summary>
        public object DataReaderObject { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the file is readonly or not
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets a value indicating whether the file is in memory only or not
        /// </summary>
        public bool IsFileInMemory { get; set; }

        /// <summary>
        /// Gets or sets the file window info
        /// </summary>
        public FilesWindowInfo FileWindowInfo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the file is modified or not
        /// </summary>
        public bool IsModified { get; set; }

        /// <summary>
        /// Gets or sets the test date direction
        /// </summary>
        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Gets a value indicating whether save as supported or not
        /// </summary>
        public bool IsSaveAsSupported { get; set; }

        /// <summary>
        /// Gets a value indicating whether save supported or not
        /// </summary>
        public bool IsSaveSupported { get; } = true;

        /// <summary>
        /// Gets a value indicating whether text export supported for all measurements in the file or not
        /// </summary>
        public bool IsTextExportSupported { get; set; }

        /// <summary>
        /// Gets a value indicating whether optional fields save is supported or not
        /// </summary>
        public bool IsOptionalSaveSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether optional fields are modified or not
        /// </summary>
        public bool IsOptionalSaveFieldsModified { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether modified for check in or not
        /// </summary>
        public bool ModifiedForCheckIn { get; set; }

        /// <summary>
        /// Gets or sets the status of the file
        /// </summary>
        public Verdict Status { get; set; }

        /// <summary>
        /// Gets or sets the list of services available in Plug Service List
        /// </summary>
        public List<IPlugService> Service { get; set; } = new List<IPlugService>();

        /// <summary>
		/// Deletes the given measurements
		/// </summary>
		/// <param name="measurementsToBeDeleted">the measurement which is to be deleted </param>
		/// <param name="strMessageResults">message result</param>
		/// <returns>if the measurement is deleted or not</returns>
		public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            // Always reports success without removing anything, so callers see a deletion that
            // leaves Measurements unchanged.
            return true;
        }

        /// <summary>
        /// Gets or sets the server state
        /// </summary>
        public ServerState EcState { get; set; }

        /// <summary>
        /// Updates test file
        /// </summary>
        /// <param name="fields">list of field objects</param>
        public void UpdateTestFile(List<Field> fields)
        {
            // DataReaderObject must hold an Olm.OlmMeasurement here; any other object makes this
            // cast throw before any field is applied.
            Olm.OlmMeasurement olmMeasurement = (Olm.OlmMeasurement)this.DataReaderObject;

            foreach (Field field in fields)
            {
                // Custom identifier fields are passed to every measurement and skip the general
                // identifier, documentation and refresh steps below.
                if (field is CustomIdentifierField)
                {
                    foreach (IMeasurement measurement in Measurements)
                    {
                        measurement.UpdateMeasurements(field);
                    }

                    continue;
                }

                GeneralIdentificationInformation.UpdateGeneralIdentifiers(field, olmMeasurement);
                GeneralIdentificationInformation.UpdateDocumentation(field, Measurements);
                // Runs once per non-custom field, so the same measurements can be queued for
                // refresh several times in one update.
                OfmServiceRepository.MeasurementWindowServices.MeasurementsToRefresh.AddRange(this.Measurements);
            }

            // Set even when fields is empty, so calling this always marks the file as modified.
            this.IsModified = true;
        }

        /// <summary>
        /// Gets or sets a total number of fibers in an OFM file
        /// </summary>
        public int FiberCount { get; set; } = 1;

        /// <summary>
        /// Gets or sets the IsDirectionChangeSupported
        /// </summary>
        public bool IsDirectionChangeSupported { get; set; }

        /// <summary>
        /// Gets or sets the IsReverseDirectionMatchingSupported
        /// </summary>
        public bool IsReverseDirectionMatchingSupported { get; set; }

        /// <summary>
        /// Gets or sets the MatchingPriority
        /// </summary>
        public MatchingPriority MatchingPriority { get; set; }

        /// <summary>
        /// Gets or sets the MatchingInformation which is used
        /// </summary>
        public List<string> MatchingInformation { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets the InstanceId
        /// </summary>
        public string InstanceId { get; set; }

        /// <summary>
        /// Gets or sets the PrimaryPlugService
        /// </summary>
        public IPlugService PrimaryPlugService { get; set; }

		/// <summary>
        /// Saves OFM file as .OLX given path.
        /// </summary>
        /// <param name="strNewFilePath">selected file name with path</param>
        /// <param name="strSelectedFilter">selected filter to save as</param>
        /// <param name="saveAsFilesList">Output saveas files</param>
        /// <param name="isOkToAllMessage">OkToAll msg</param>
        /// <param name="isNoToAllMessage">NotToAll msg</param>
        /// <returns>returns true if saved, false otherwise</returns>
        public bool SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            // The list starts empty, so the Contains check below can only be false; a JSON save
            // returns the list empty.
            saveAsFilesList = new List<string>();
            Olm.OlmMeasurement olmMeasurement = (Olm.OlmMeasurement)this.DataReaderObject;
            // The extension comparison is case-insensitive, so ".JSON" also saves as JSON; a path
            // with no extension falls through to OLX.
            if (Path.GetExtension(strNewFilePath)?.ToLower().Equals(".json") == true)
            {
                OfmFileOperations.SaveJson(olmMeasurement, strNewFilePath);
            }
            else
            {
                OfmFileOperations.SaveOlx(olmMeasurement, strNewFilePath);

                if (!saveAsFilesList.Contains(strNewFilePath))
                {
                    saveAsFilesList.Add(strNewFilePath);
                }
            }

            // Returns true on every path; a failure inside SaveJson or SaveOlx can only surface as
            // an exception.
            return true;
        }
        
        /// <summary>
	    /// update file direction
	    /// </summary>
	    public void UpdateFileDirection()
        {
            //No implementation for OFM
        }

        /// <summary>
        /// method to init files window info object
        /// </summary>
        /// <param name="applicationSetting">Report settings</param>
        private void InitFileWindowInfo(IApplicationSetting applicationSetting)
        {
            // The filter entry is added only once, so calling this again does not duplicate the
            // "all types" filters.
            if (!this.FilterInfo.ContainsKey(Resources.AllTypes))
            {
                List<string> filterStrings = BuildFileWindowFilterStrings();
                this.FilterInfo.Add(Resources.AllTypes, filterStrings);
            }

            // Status must be computed before the status field is built, because that field's value
            // is read from it.
            SetFileWindowStatus();

            // An Advisor status is shown as the numeric advisor rating, formatted with the
            // invariant culture, rather than as a verdict string.
            Field statusField = new Field("Status", Resources.Status)
            {
                Value = this.Status != Verdict.Advisor ? OfmStatusCalculation.GetStatus(Status) : OfmStatusCalculation.GetAdvisorRatingValue((Olm.OlmMeasurement)this.DataReaderObject).ToString(CultureInfo.InvariantCulture)
            };

            Field typeField = new Field("Type", Resources.Type, "OFM");

            Field directionField = new Field("Direction", Resources.Direction, Utilities.GetDirectionString(this.Direction));

            // FileInfo does not require the file to exist; for a missing file LastWriteTime gives
            // the file-system default date instead of throwing.
            FileInfo fileInfo = new FileInfo(this.FileName);

            Field fileNameField = new Field("FileName", Resources.FileName, fileInfo.Name);

            Field fullFileNameField = new Field("FullFileName", "FullFileName", this.FileName);

            Field folderField = new Field("Folder", Resources.Folder, fileInfo.DirectoryName);

            Field dateModifiedField = new Field("Date Modified", Resources.DateModified, Utilities.GetTime(fileInfo.LastWriteTime, applicationSetting.ShowTimeDifference, applicationSetting.TimeFormat));

            FieldCollection fields = new FieldCollection();
            string identifiers = string.Empty;
            // Identifiers come only from the first measurement; an empty list leaves the field as
            // an empty string.
            if (this.Measurements != null && this.Measurements.Count > 0)
            {
                identifiers = Utilities.GetIdentifiers(this.Measurements[0]);
            }

            Field identifierField = new Field("Identifiers", Resources.Identifiers, identifiers);
            fields.Add(identifierField);
            this.FileWindowInfo = new FilesWindowInfo(statusField, typeField, directionField, fullFileNameField, fields, fileNameField, dateModifiedField, folderField);
        }

        /// <summary>
        /// Sets a file status
        /// </summary>
        internal void SetFileWindowStatus()
        {
            // Starts from NotChecked so that the first measurement verdict always replaces it in
            // SetFileStatus.
            this.Status = Verdict.NotChecked;

            foreach (IMeasurement measurement in this.Measurements)
            {

                // Any Advisor measurement sets the file to Advisor, and a later non-Advisor
                // measurement can still override that through SetFileStatus.
                if (!measurement.Status.Equals(Verdict.Advisor))
                {
                    this.SetFileStatus(measurement.Status);

                }
                else
                {
                   this.Status = Verdict.Advisor;
                }
            }
        }

        /// <summary>
		/// Sets a file status
		/// </summary>
		/// <param name="currentState">Current state in measurement window</param>
        private void SetFileStatus(Verdict currentState)
        {
            // Failed always wins. NotTested is replaced by anything except NotChecked, and
            // NotChecked is replaced by anything; every other status stays as it is.
            if (currentState == Verdict.Fail)
            {
                this.Status = currentState;
            }
            else if (this.Status == Verdict.NotTested && currentState != Verdict.NotChecked)
            {
                this.Status = currentState;
            }
            else if (this.Status == Verdict.NotChecked)
            {
                this.Status = currentState;
            }
        }

        #region Misc methods

        /// <summary>
        /// Method to build file windows filter strings
        /// </summary>
        private static List<string> BuildFileWindowFilterStrings()
        {
            // These are the column names used as filters; they must match the resource strings
            // used for the fields built in InitFileWindowInfo.
            List<string> filterStrings = new List<string> { Resources.Status, Resources.Type, Resources.Direction, Resources.FileName, Resources.Folder, Resources.DateModified };

            return filterStrings;
        }

        /// <summary>
		///  Method to init measurement objects Method to init measurement objects
		/// </summary>
		private void InitMeasurements()
        {
            // An OFM file always holds exactly one measurement, stored as fiber 1 in
            // LinkedMeasurements and matching the FiberCount default of 1.
            this.FileType = "OFM";
            this.IsDirectionChangeSupported = false;
            // Add one measurement now - hard-coded 
            OfmMeasurement measurement = new OfmMeasurement((ITestFile)this);

            // Add 1 measurements in all cases
            this.Measurements.Add(measurement);

            //First fiber
            this.LinkedMeasurements.Add(1, this.Measurements);
        }

        /// <summary>
        /// Gets or sets the LinkedMeasurements
        /// </summary>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();
        #endregion
        
        /// <summary>
        /// Saves the file
        /// </summary>
        /// <param name="testFile">OlmTestfile objec to get the information to save</param>
        /// <returns>Returns true if the saving is done </returns>
        public bool SaveFile(ITestFile testFile)
        {
            // The JSON branch writes to testFile.FileName while the OLX branch writes to
            // this.FileName; the extension check also uses testFile.FileName.
            Olm.OlmMeasurement olmMeasurement = (Olm.OlmMeasurement)this.DataReaderObject;
            if (Path.GetExtension(testFile.FileName)?.ToLower() == ".json")
            {
                OfmFileOperations.SaveJson(olmMeasurement, testFile.FileName);
            }
            else
            {
                OfmFileOperations.SaveOlx(olmMeasurement, this.FileName);
            }

            // Cleared only after the write call returns, so an exception during saving leaves the
            // file marked modified.
            this.IsModified = false;
            return true;
        }
        
        /// <summary>
        /// Method to update save as supported
        /// </summary>
        private void UpdateSaveAsSupported()
        {
            this.IsSaveAsSupported = true;
            // Example: with a resource value of "OFM files" this gives "OFM files (*.olx) |*.olx",
            // the display text and pattern of a file dialog filter.
            string olxFilter = string.Format("{0} (*.olx) |*.olx", OfmResources.OfmFiles);
            if (!this.SaveAsSupportedExtensions.Contains(olxFilter))
            {
                this.SaveAsSupportedExtensions.Add(olxFilter);
            }
        }

        /// <summary>
        /// Gets the brief json data of the file
        /// </summary>
        /// <returns>json string of the measurement with its complements info</returns>
        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            // The dictionary key is the whole measurement JSON string, so it holds exactly one
            // entry, with one complement for this file and no byte content.
            var opticalMeasurement = OlxConverter.ToOpticalMeasurement((Olm.OlmMeasurement)this.DataReaderObject);
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>()
            {
                    { OlxConverter.ToOpticalMeasurementJsonString(opticalMeasurement), new List<DorlerexExchangeComplementsInfo>()
                        {
                            new DorlerexExchangeComplementsInfo(
                                Path.GetFileName(this.FileName),
                                this.FileName,
                                (byte[])null)
                        }
                    }
            };
        }
    }
}
