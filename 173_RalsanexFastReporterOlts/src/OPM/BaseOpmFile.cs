using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Classes;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Olts.OPM
{
    /// <summary>
    /// Base class for Loss Opm and Power Opm classes
    /// </summary>
    public abstract class BaseOpmFile : ITestFile
    {
        /// <summary>
        /// specifies whether additional informational items are supported for the plugin
        /// This flag is used to enable/disable status bar
        /// </summary>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// the file type, e.g. Power MF
        /// </summary>
        public string FileType { get; set; } = string.Empty;

        /// <summary>
        /// is opm file ReadOnly
        /// </summary>
        public bool IsReadOnly
        {
            get; set;
        }

        private bool _isModified;
        /// <summary>
        /// is test file loaded in memory
        /// </summary>
        public bool IsFileInMemory { get; set; }

        /// <summary>
        /// represents the plugin - specific data for the File Window
        /// </summary>
        public FilesWindowInfo FileWindowInfo { get; set; }

        /// <summary>
        /// Indicates whether reloading of the whole file window is needed or only the
        /// currently selected measurement is needed
        /// </summary>
        public bool IsModified
        {
            get => _isModified;
            set
            {
                _isModified = value;
            }
        }

        /// <summary>
        /// Get or set the file direction
        /// </summary>
        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Get the file measurements
        /// </summary>
        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

        /// <summary>
        /// specifies whether save as is supported natively by plugin
        /// if not supported by the plugin save as is handled by Fast Reporter
        /// </summary>
        public bool IsSaveAsSupported { get; set; }

        /// <summary>
        /// specifies whether export is supported
        /// if false the export dialog box will be disabled
        /// </summary>
        public bool IsTextExportSupported { get; set; }

        /// <summary>
        /// specifies whether save fields can be saved in the file by plugin
        /// if false the save fields button area will be hidden     
        /// </summary>
        public bool IsOptionalSaveSupported { get; set; }


        /// <summary>
        /// specifies whether optional save fields are modified
        /// if true the save button area will be displayed
        /// </summary>     
        public bool IsOptionalSaveFieldsModified { get; set; }

        /// <summary>
        /// Indicates if the file is modified and need to be checked in
        /// </summary>
        public bool ModifiedForCheckIn { get; set; }

        /// <summary>
        /// Number of OTDR traces
        /// </summary>
        public int FiberCount { get; set; }

        /// <summary>
        /// server status for the file if the file was downloaded from or uploaded to the exchange service
        /// </summary>
        public ServerState EcState { get; set; }

        /// <summary>
        /// indicates whether auto matching in the Reverse Direction is supported
        /// </summary>
        public bool IsReverseDirectionMatchingSupported { get; set; }

        /// <summary>
        /// indicates the matching priority
        /// </summary>
        public MatchingPriority MatchingPriority { get; set; }

        /// <summary>
        /// indicates instance ID -  it is used in case of exchange service openings
        /// </summary>
        public string InstanceId { get; set; }

        /// <summary>
        /// Gets the custom  services provided by the plugin
        /// </summary>
        public List<IPlugService> Service { get; set; } = new List<IPlugService>();

        /// <summary>
        /// Get or set the reference to the first IPlugService 
        /// </summary>
        public IPlugService PrimaryPlugService { get; set; }

        /// <summary>
        /// Gets the overall module status and block if no test is done.
        /// </summary>
        public Verdict Status { get; set; } = Verdict.NotPerformed;

        /// <summary>
        /// list of matching groups: e.g.A_B, B_A
        /// </summary>
        public List<string> MatchingInformation { get; set; } = new List<string>();

        /// <summary>
        /// A dictionary used to keep track of linked measurements
        /// </summary>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();

        /// <summary>
        /// indicates whether manual change of direction is supported or not by the plugin
        /// </summary>
        public bool IsDirectionChangeSupported { get; set; } = true;


        /// <summary>
        /// specifies whether upload to the exchange service is supported
        /// </summary>
        public bool IsUploadToExchangeSupported { get; set; } = true;

        /// <summary>
        /// specifies whether export to json is supported
        /// </summary>
        public bool IsExportToJsonSupported { get; set; } = true;

        /// <summary>
        /// The maximum degree of parallelism for the upload to the exchange service
        /// </summary>
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 8;

        /// <summary>
        /// supported 'save as' file extensions
        /// </summary>
        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        /// <summary>
        /// specifies whether save is disabled.
        /// </summary>
        public bool IsSaveSupported { get; set; } = true;

        /// <summary>
        /// This list contains all filters that are supported by the opm plugin  E.g, "All(*.opm)", "None(*.*)"  
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// Filename path. 
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// the file instance / Opm measurements file
        /// </summary>
        public object DataReaderObject { get; set; }

        /// <summary>
        /// Deleting measurements is not supported for opm files
        /// </summary>
        /// <param name="measurementsToBeDeleted">measurements to be deleted</param>
        /// <param name="strMessageResults">result message</param>
        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            return false;
        }


        /// <summary>
        /// This method updates the fields for the OPM measurements when Direction field is modified
        /// </summary>
        public void UpdateFileDirection()
        {
        }

        /// <summary>
        /// Gets the brief json data.
        /// This method serializes the currently opened opm file.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>
            {
                { OpmFileOperations.ToOpticalJson(DataReaderObject as OpticalMeasurement), new List<DorlerexExchangeComplementsInfo>() { new DorlerexExchangeComplementsInfo(Path.GetFileName(FileName),FileName, null) } }
            };
        }
    
        /// <summary>
        /// Updates the test file
        /// This method modifies the opm file
        /// </summary>
        /// <param name="fields">the fields collection</param>
        public virtual void UpdateTestFile(List<Field> fields)
        {
            // The cast yields null when DataReaderObject is not an OpticalMeasurement, and that
            // null is passed on to the general identifier update.
            var opticalMeasurement = DataReaderObject as OpticalMeasurement;

            // Each field is routed by kind. Custom identifiers go to every measurement, and all
            // other fields update the file model and then the documentation of each measurement.
            foreach (Field field in fields)
            {
                // Custom identifier fields are applied per measurement and skip the general
                // identification and documentation updates below.
                if (field is CustomIdentifierField)
                {
                    foreach (IMeasurement measurement in Measurements)
                    {
                         measurement.UpdateMeasurements(field);
                    }

                    // This skips the general identifier path so that a custom identifier is never
                    // written as a general identification field.
                    continue;
                }

                // The file-level model is updated first so that a later save writes the new value
                // to JSON.
                OpmGeneralIdentification.UpdateGeneralIdentifiers(field, opticalMeasurement);
                // The in-memory measurement views are kept in step with the model so that the
                // windows show the edited value without reloading.
                UpdateDocumentation(field);
            }

            // This is set even when the list is empty, so any call to this method marks the file
            // as modified.
            IsModified = true;
        }

        /// <summary>
        /// Initializes the file window common fields.
        /// </summary>
        /// <param name="applicationSetting"> IApplicationSetting instance</param>
        protected void InitFileWindowInfo(IApplicationSetting applicationSetting)
        {
            // Store file info
            // set filter info
            if (!FilterInfo.ContainsKey(Resources.AllTypes))
            {
                // The filter list is built only once per instance, because the key check above
                // keeps repeated initialisation from adding a duplicate key.
                List<string> filterList = OpmFileProcessing.BuildFileWindowFilterStrings();
                FilterInfo.Add(Resources.AllTypes, filterList);
            }

            // Status must be recomputed before the status field below reads it. Otherwise the
            // window would show the previous verdict.
            SetFileWindowStatus();

            Field status = new Field("Status", Resources.Status, OpmFileProcessing.GetStatus(Status));

            // Any FileType other than exactly "Power MF" is shown as Loss MF, including an empty
            // string.
            string type = FileType.Equals("Power MF")
                ? Resources.Power_MF
                : Resources.Loss_MF;
            Field fileType = new Field("Type", Resources.Type, type);

            Field direction = new Field("Direction", Resources.Direction, Common.Utilities.GetDirectionString(Direction));
            // FileInfo throws for a null or malformed FileName, so FileName must be set before
            // this method runs.
            var fileInfo = new FileInfo(FileName);

            Field fileName = new Field("FileName", Resources.FileName, fileInfo.Name);
            Field fullFileName = new Field("FullFileName", "FullFileName", FileName);
            Field folder = new Field("Folder", Resources.Folder, fileInfo.DirectoryName);

            Field lastModified = new Field("Date Modified", Resources.DateModified,
                Common.Utilities.GetTime(fileInfo.LastWriteTime, applicationSetting.ShowTimeDifference, applicationSetting.TimeFormat));

            FieldCollection identifierFields = new FieldCollection();
           
            string measurementId = string.Empty;
            // With no measurements, the identifiers field is shown with an empty value rather than
            // being left out.
            if (Measurements != null && Measurements.Count > 0)
            {
                // Only the first measurement supplies the identifiers shown in the file window.
                measurementId = Common.Utilities.GetIdentifiers(Measurements[0]);
            }
            Field identifier = new Field("Identifiers", Resources.Identifiers, measurementId);
            identifierFields.Add(identifier);
            FileWindowInfo = new FilesWindowInfo(status, fileType, direction, fullFileName, identifierFields, fileName, lastModified, folder);
        }

        public void IsUploadToDorlerexExchangeSupported(OpmMeasurement[] opmMeasurements)
        {
            // Measurements are keyed by their formatted wavelength text (Formatted.Length).
            Dictionary<string, int> measurementLengthDict = new Dictionary<string, int>();

            // A null array leaves IsUploadToExchangeSupported unchanged.
            if (opmMeasurements == null)
            {
                return;
            }

            // Each length keeps its own tally, which starts at 1 when the length is first seen.
            int count = 1;
            foreach (OpmMeasurement measurement in opmMeasurements)
            {
                if (measurementLengthDict.ContainsKey(measurement.Wavelength.Formatted.Length))
                {
                    // Each further occurrence of a length adds one to that length's own tally.
                    measurementLengthDict[measurement.Wavelength.Formatted.Length] = measurementLengthDict[measurement.Wavelength.Formatted.Length] + 1;
                }
                else
                {
                    // The first occurrence of a length starts its tally at 1.
                    count = 1;
                    measurementLengthDict.Add(measurement.Wavelength.Formatted.Length, count);
                }
            }

            // Upload to the exchange service is turned off when any stored tally is above 11. It
            // is never turned back on here.
            if (measurementLengthDict.Values.Any(count => (count > 11)))
            {
                IsUploadToExchangeSupported = false;
            }
        }

        /// <summary>
        /// This method set file status based on the measurements status
        /// Order status: FAIL > PASS > NOT_PERFORMED
        /// </summary>
        public void SetFileWindowStatus()
        {
            // The verdict is reset first so that a fail from an earlier pass cannot carry over.
            // With no measurements the result is NotPerformed.
            Status = Verdict.NotPerformed;
            foreach (IMeasurement opmMeasurement in Measurements)
            {
                // The measurements are folded in list order. Precedence is Fail over Pass over
                // NotPerformed, so the order does not change the result.
                SetFileStatus(opmMeasurement.Status);
            }

            ((OpticalMeasurement)DataReaderObject).GlobalVerdict = OpmFileProcessing.GetGlobalVerdict(Status);
        }

        /// <summary>
        /// Folds one measurement verdict into Status. Fail always wins, Pass wins unless Status is
        /// Fail, and other verdicts leave Status unchanged unless it is NotPerformed.
        /// </summary>
        private void SetFileStatus(Verdict currentState)
        {
            // Fail is final, so later verdicts never override it.
            if (currentState == Verdict.Fail)
            {
                Status = currentState;
                return;
            }

            // Pass replaces only NotPerformed or another non-Fail state.
            if (Status != Verdict.Fail && currentState == Verdict.Pass)
            {
                Status = currentState;
                return;
            }

            // NotPerformed can only restate a status that is neither Fail nor Pass.
            if (currentState == Verdict.NotPerformed && Status != Verdict.Fail && Status != Verdict.Pass)
            {
                Status = currentState;
            }
        }

        /// <summary>
        /// Mirrors one edited general field into both the measurement window fields and the
        /// identification data of every measurement. Fields with unmatched names are ignored.
        /// </summary>
        private void UpdateDocumentation(Field field)
        {
            foreach (var measurement in Measurements)
            {
                switch (field.Name)
                {
                    case "Job ID":
                        // Both stores must receive the value, because the window reads
                        // MeasurementsIdFields while reports read MeasurementData.
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Job ID"].Value =
                            field.Value;
                        break;

                    case "Customer":
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Customer"].Value =
                            field.Value;
                        break;

                    case "Company":
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Company"].Value =
                            field.Value;
                        break;

                    case "Operator A":
                        // Operators are not stored as a separate window field. The combined
                        // Operators field is rebuilt from the data after the value changes.
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Operator A"].Value =
                            field.Value;
                        // The rebuild must follow the data write above so that it picks up the new
                        // operator name.
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"] = Common.Classes.MeasurementWindowIdentificationInformation.BuildOperatorsField(measurement);
                        break;

                    case "Operator B":
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Operator B"].Value =
                            field.Value;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"] = Common.Classes.MeasurementWindowIdentificationInformation.BuildOperatorsField(measurement);
                        break;

                    // Comments live in the additional information group, not in the general
                    // identification group, and no window field mirrors them.
                    case "Comments":
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.AdditionalInformation].Fields["Comments"].Value = field.Value;
                        break;
                }
            }
        }


        /// <summary>
        /// performs 'Save As' operation on the plugin side, in the plugin area.
        /// </summary>
        /// <param name="strNewFilePath">new file path</param>
        /// <param name="strSelectedFilter">selected filter</param>
        /// <param name="saveAsFilesList">List of paths of newly saved files.</param>
        /// <param name="isOkToAllMessage">is "OK to all" message was selected.</param>
        /// <param name="isNoToAllMessage">is "No to all" message was selected.</param>
        /// <returns>True if file was saved successfully</returns>
        public bool SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            // The output list always holds exactly the one requested path.
            saveAsFilesList = new List<string>();

            if (!saveAsFilesList.Contains(strNewFilePath))
            {
                saveAsFilesList.Add(strNewFilePath);
            }

            // Save As writes to the new path but leaves FileName and IsModified unchanged.
            OpmFileOperations.ToJsonFile(DataReaderObject as OpticalMeasurement, strNewFilePath);
            return true;
        }

        /// <summary>
        /// performs 'Save' operation on the plugin side, in the plugin area.
        /// </summary>
        /// <returns>True if file was saved successfully</returns>
        public bool SaveFile()
        {
            // Saving writes the whole model as JSON to the current FileName, replacing the
            // previous contents.
            OpmFileOperations.ToJsonFile(DataReaderObject as OpticalMeasurement, FileName);
            // The flag is cleared only after the write returns. An exception from the write leaves
            // it set.
            IsModified = false;
            return true;
        }

        /// <summary>
        /// Saves the file edited in the file window and reports errors to the user
        /// </summary>
        /// <param name="testFile">The current selected test file object</param>
        /// <param name="fastReporterHaServices">services provider object to get more methods</param>
        /// <returns></returns>
        public bool Save24FiberFile(ITestFile testFile, IFastReporterServicesProvider fastReporterHaServices)
        {
            bool isSaved = false;
            try
            {
                // The inner try converts I/O exceptions into a save status and message. The outer
                // try only catches failures in reporting them.
                string errClarification = string.Empty;
                FileSaveStatus fileSaveStatus;

                try
                {
                    // This saves only when the check reports that the target directory exists.
                    // Otherwise fileSaveStatus carries the reason.
                    if (IoOperations.IsDirectoryExists(testFile.FileName, out errClarification, out fileSaveStatus))
                    {
                        SaveFile();
                    }
                }
                catch (Exception ex)
                {
                    // IO errors are mapped to a status and a user-facing explanation instead of
                    // being propagated.
                    fileSaveStatus = IoOperations.HandleIoException(ex, testFile.FileName, out errClarification);
                }

                // Success is judged by the reported status, not by whether SaveFile ran.
                if (fileSaveStatus == FileSaveStatus.Successful)
                {
                    isSaved = true;
                }
                else if (!string.IsNullOrEmpty(errClarification))
                {
                    MessageBox.Show(fastReporterHaServices.GetService<IHaViewControllerServices>().MainForm, errClarification,
                                      Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(fastReporterHaServices.GetService<IHaViewControllerServices>().MainForm, ex.Message);
                isSaved = false;
            }

            return isSaved;
        }

        /// <summary>
        /// called on OPTFileIn to update the default supported extension.
        /// </summary>
        protected void UpdateSaveAsSupported()
        {
            // Save As is always enabled, and the .opm filter is added at most once however often
            // this is called.
            IsSaveAsSupported = true;
            // This string follows the Windows Forms filter syntax, with the display text before
            // the bar and the pattern after it.
            string opmFormat = string.Format("{0}(*.opm)|*.opm", Properties.Resource.OPMFiles);
            if (!SaveAsSupportedExtensions.Contains(opmFormat))
            {
                SaveAsSupportedExtensions.Add(opmFormat);
            }
        }
    }
}
