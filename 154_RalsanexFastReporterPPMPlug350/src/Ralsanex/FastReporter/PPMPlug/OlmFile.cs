/*
 * Wraps a loaded OlmData object from an .iolm file as a test file for the reporting host, exposing
 * its power-meter results as measurement objects with status, direction and file-window fields.
 * Both constructors share one setup order: set the save flags, work out the direction, build the
 * measurement wrappers (which also fix FileType and MeasurementType), merge the global status,
 * then build the file-window fields from all of those. UpdateTestFile copies edited header fields
 * into the first OLM measure and into every wrapper's display data, and redirects Location and
 * Location A values between each other. When partial load is active, RemoveRawData clears traces
 * and FileLock keeps a read handle on the file, and LoadRawData reloads traces from disk before
 * FileUnlock closes that handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.Otdr;
using Ralsanex.Kernos;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PPMPlug350;
using System.Resources;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.PPM350C.DataStorageReader;
using Ralsanex.Ppm.Data;
using Ralsanex.Ppm.Standards;
using Ralsanex.FastReporter.ContractLayer.Classes;
using System.IO;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Contracts.Classes;
using Com.Dorlerex.Models.Opm;
using Ralsanex.Olm.Connectors;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Measure = Ralsanex.Kernos.Optical.Measure;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;


namespace Ralsanex.FastReporter.PPMPlug
{
    /// <summary>
    /// OlmFile Class
    /// </summary>
    internal class OlmFile : IPartialLoad, ITestFile, ITestFileStatus
    {
        #region Data_Members

        /// <summary>
        /// To check isModified
        /// </summary>
        private bool isModified;

        /// <summary>
        /// Fetched in both constructors; the Update* helpers queue changed measurements in its
        /// MeasurementsToRefresh list, and UpdateComments also reads its SelectedMeasurements.
        /// </summary>
        private readonly IMeasurementWindowServices measurementWindowServices;

        /// <summary>
        /// Reset at the start of every UpdateTestFile call and set when the incoming field list
        /// carries a Location caption; read only inside that same call.
        /// </summary>
        private bool containLocation = false;
        /// <summary>
        /// Counterpart of containLocation for a Location A caption, with the same lifetime.
        /// </summary>
        private bool containLocationA = false;
        /// <summary>
        /// Read handle opened by FileLock and closed by FileUnlock; both act only while
        /// IsRawDataAvailable is false.
        /// </summary>
        private FileStream fs;
        #endregion

        #region Properties

        /// <summary>
        /// Property to check Is Save Option Supported
        /// </summary>
        public bool IsOptionalSaveSupported { get; set; }

        /// <summary>
        /// Property to check is Modified fields for Optional save
        /// </summary>
        public bool IsOptionalSaveFieldsModified { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the measurement is iOlm file.
        /// </summary>
        public string MeasurementType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if text export is supported
        /// </summary>
        public bool IsTextExportSupported { get; set; }

        /// <summary>
        /// Gets a value indicating if Direction change is supported
        /// </summary>
        public bool IsDirectionChangeSupported { get; set; } = true;

        /// <summary>
        /// Gets a value indicating if the raw data is present in file. 
        /// </summary>
        public bool IsRawDataPresentInFile { get; }

        /// <summary>
        /// The additional plug's properties in the form Name = Value
        /// </summary>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Gets or sets a value indicating the Matching Priority
        /// </summary>
        public MatchingPriority MatchingPriority { get; set; } = MatchingPriority.NoPriority;

        /// <summary>
        /// Gets or sets a value indicating if Reverse Direction Matching is supported
        /// </summary>
        public bool IsReverseDirectionMatchingSupported { get; set; } = true;

        /// <summary>
        /// Gets or sets the file type.
        /// </summary>
        public string FileType { get; set; } = "iOLM";

        /// <summary>
        /// Gets or sets the filter information.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// Gets or sets the maximum degree of parallelism for uploading measurements to exchange.
        /// </summary>
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 4;

        /// <summary>
        /// gets or sets the Linked Measurements
        /// </summary>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();

        /// <summary>
        /// Gets or sets the matching information.
        /// </summary>
        public List<string> MatchingInformation { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets the measurement.
        /// </summary>
        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

        /// <summary>
        /// Gets or sets the service.
        /// </summary>
        public List<IPlugService> Service { get; set; } = new List<IPlugService>();

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public Verdict Status { get; set; } = Verdict.NotTested;

        /// <summary>
        /// Gets or sets the save as supported extensions.
        /// </summary>
        /// <value>The save as supported extensions.</value>
        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OlmFile"/> class.
        /// </summary>
        /// <param name="olmData">The olm data.</param>
        /// <param name="fileName">IsPartialLoad fileName</param>
        public OlmFile(OlmData olmData, string fileName)
        {
            // FileName is set before anything else because InitFileWindowInfo builds a FileInfo
            // from it and the check-out lookup further down is keyed by it.
            FileName = fileName;
            IsReadOnly = Utilities.IsReadOnlyFile(fileName);
            // Must be stored before SetFileStatus, which casts DataReaderObject back to OlmData to
            // read GlobalStatus.
            DataReaderObject = olmData;

            // Save stays enabled in both branches; only Save As depends on the run mode.
            // InitMeasurements can still turn Save As off for files that hold power-meter results
            // only.
            if (ServiceRepository.FeatureController.Mode == OpmRunMode.Mode.Trial)
            {
                IsSaveAsSupported = true;
                IsSaveSupported = true;
            }
            else
            {
                IsSaveAsSupported = false;
                IsSaveSupported = true;
            }

            // Produces the dialog filter "iOLM Files(*.iolm)|*.iolm", where the part before the
            // bar is the label and the part after is the pattern; the Contains check keeps the
            // entry from being listed twice.
            string filter = string.Format("{0}(*.iolm)|*.iolm", "iOLM Files");
            if (!SaveAsSupportedExtensions.Contains(filter))
            {
                SaveAsSupportedExtensions.Add(filter);
            }

            // Fetched before InitMeasurements, because the wrappers built there receive this
            // instance and the update helpers rely on this service later.
            measurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
            // Runs before InitMeasurements because that method may overwrite Direction with None
            // for power-meter-only data. GetFileDirection reads FileType, which still holds its
            // initial "iOLM" at this point.
            Direction = GetFileDirection(olmData);
            // Besides filling Measurements, this sets FileType, MeasurementType,
            // LinkedMeasurements and FiberCount, and all later steps read those values.
            InitMeasurements(olmData);
            // Status starts as NotTested, so this first merge always takes the verdict derived
            // from the file's global status.
            SetFileStatus();
            // Must come after the measurements and status are known, because the window fields
            // show Status, FileType, Direction and the first measurement's identifiers.
            InitFileWindowInfo();
            // True only when partial load is enabled (count not zero) and fewer iOLM files than
            // that count are already open. Example: count 5 with 3 open gives true, and count 5
            // with 5 open gives false. A count of 0 always gives false. The property is get-only,
            // so the value is fixed for the life of the instance.
            IsRawDataAvailable = (OlmPartialLoadSetting.PartialLoadActivationCount != 0) &&
                (ServiceRepository.FilesWindowServices.OpenedFileList.Count(x => x.FileType == "iOLM")
                < OlmPartialLoadSetting.PartialLoadActivationCount);
            // Only an instance still in the None state is promoted to Checkout; any other state is
            // left as it is.
            if (EcState == ServerState.None)
            {
                if (CheckInCheckOutOperations.GetInstance().IsFileCheckOut(FileName))
                {
                    EcState = ServerState.Checkout;
                }
            }

            // Flag read by the host through CustomProperties; the value is only added here and is
            // not read anywhere in this class.
            CustomProperties.Add("IsExportSorAscii", true);
            IsTextExportSupported = false;
            // Judged from the file's first measure only; see CheckIfRawDataPresentInFile for how
            // non-OLM measures are counted.
            IsRawDataPresentInFile = CheckIfRawDataPresentInFile(olmData.FirstMeasure);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OlmFile"/> class. This constructor
        /// shall be used to get a new copy of OlmFile w.r.t to the ITestFile passed.
        /// </summary>
        /// <param name="testFile">The test file.</param>
        public OlmFile(ITestFile testFile)
        {
            // Copy constructor: builds a new wrapper around the same OlmData reference as the
            // given test file, following the same setup order as the main constructor.
            IsReadOnly = Utilities.IsReadOnlyFile(testFile.FileName);
            FileName = testFile.FileName;

            // Same run-mode rule as the other constructor: Save is always on, and Save As is on
            // only in trial mode.
            if (ServiceRepository.FeatureController.Mode == OpmRunMode.Mode.Trial)
            {
                IsSaveAsSupported = true;
                IsSaveSupported = true;
            }
            else
            {
                IsSaveAsSupported = false;
                IsSaveSupported = true;
            }

            // Only the reference is taken, so edits made through either instance change the same
            // OlmData. The cast below throws if the source holds a different reader type.
            DataReaderObject = testFile.DataReaderObject;
            OlmData olmData = (OlmData)DataReaderObject;
            // The source's measurement objects are added first, and InitMeasurements then appends
            // the wrappers it builds from the shared data.
            Measurements.AddRange(testFile.Measurements);
            measurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
            // Taken from the source rather than recomputed with GetFileDirection, although
            // InitMeasurements may still reset it to None for power-meter-only data.
            Direction = testFile.Direction;
            InitMeasurements(olmData);
            // Re-points each copied measurement at this instance so that later callbacks through
            // TestFile reach the copy.
            foreach (var measurement in testFile.Measurements)
            {
                measurement.TestFile = this;
            }

            SetFileStatus();
            InitFileWindowInfo();
            // Same partial-load rule as the main constructor: the count must be non-zero and the
            // number of open iOLM files must be below it.
            IsRawDataAvailable = (OlmPartialLoadSetting.PartialLoadActivationCount != 0) &&
                (ServiceRepository.FilesWindowServices.OpenedFileList.Count(x => x.FileType == "iOLM")
                < OlmPartialLoadSetting.PartialLoadActivationCount);
            if (EcState == ServerState.None)
            {
                if (CheckInCheckOutOperations.GetInstance().IsFileCheckOut(FileName))
                {
                    EcState = ServerState.Checkout;
                }
            }

            var resources = ServiceRepository.FastReporterHaService.GetService<ResourceManager>();
            CustomProperties.Add("IsExportSorAscii", true);

            IsTextExportSupported = false;
            string filter = string.Format("{0}(*.iolm)|*.iolm", "iOLM Files");
            if (!SaveAsSupportedExtensions.Contains(filter))
            {
                SaveAsSupportedExtensions.Add(filter);
            }

            // Computed after InitMeasurements, as in the main constructor, from the shared data's
            // first measure.
            IsRawDataPresentInFile = CheckIfRawDataPresentInFile(olmData.FirstMeasure);
        }

        /// <summary>
        /// This method retrieves the ITestFile's direction
        /// </summary>
        /// <param name="olmData">the iolm Data</param>
        /// <returns>the measurement direction</returns>
        private MeasurementDirection GetFileDirection(OlmData olmData)
        {
            // Starts at None, which is what any FileType other than "iOLM" returns.
            MeasurementDirection optDirection = MeasurementDirection.None;

            if (FileType == "iOLM")
            {
                // An iOLM file with no OLM measures is still reported as AB.
                if(olmData.OlmMeasures.Count > 0)
                {
                    var measure = olmData.OlmMeasures[0];
                    // AB is the default; only fiber information marked BToA on the first measure
                    // changes it to BA.
                    optDirection = MeasurementDirection.AB;

                    if (measure.FiberInformation is not null)
                    {
                        if (measure.FiberInformation.LocationsDirection == LocationsDirection.BToA)
                        {
                            optDirection = MeasurementDirection.BA;
                        }
                    }
                    else // to prevent null reference
                    {
                        // This writes an empty FiberInformation into the loaded first measure, so
                        // the data itself changes and later readers of FiberInformation get a
                        // non-null object.
                        measure.FiberInformation = new FiberInformation();
                    }
                }
                else
                {
                    optDirection = MeasurementDirection.AB;
                }
            }

            return optDirection;
        }

        /// <summary>
        /// Initializes the file window info.
        /// </summary>
        private void InitFileWindowInfo()
        {
            // Collects the localized captions of the columns to show; the list is stored in
            // FilterInfo under Resources.AllTypes at the end.
            List<string> fileVisibilitySetting = new List<string>();

            Field tempStatus;
            // Configuration files always show NotTested in the window, whatever Status holds.
            if (FileType == PPMPlug350.Properties.Resource.MeasurementTypeIOLM_Config)
            {
                tempStatus = new Field("Status", 
                    ServiceRepository.CommonResourceManager.GetString("Status"), 
                    OpmPpmFileProcessing.GetStatus(Verdict.NotTested));
            }
            else
            {
                tempStatus = new Field("Status", 
                    ServiceRepository.CommonResourceManager.GetString("Status"),
                    OpmPpmFileProcessing.GetStatus(Status));
            }

            fileVisibilitySetting.Add(ServiceRepository.CommonResourceManager.GetString("Status"));
            // Each visible field has a key name, a localized caption and a value, and the caption
            // is also added to the visibility list.
            Field tempType = new Field("Type", ServiceRepository.CommonResourceManager.GetString("Type"), FileType);
            fileVisibilitySetting.Add(ServiceRepository.CommonResourceManager.GetString("Type"));
            Field tempDirection = new Field("Direction", ServiceRepository.CommonResourceManager.GetString("Direction"), Common.Utilities.GetDirectionString(Direction));
            fileVisibilitySetting.Add(ServiceRepository.CommonResourceManager.GetString("Direction"));

            // FileInfo only reads metadata here; the name, folder and last-write time shown come
            // from it.
            FileInfo file = new FileInfo(FileName);
            Field tempFileName = new Field("FileName", ServiceRepository.CommonResourceManager.GetString("FileName"), file.Name);
            fileVisibilitySetting.Add(ServiceRepository.CommonResourceManager.GetString("FileName"));
            // Uses an untranslated caption and is not added to the visibility list, unlike the
            // fields around it.
            Field tempFullFileName = new Field("FullFileName", "FullFileName", FileName);
            Field tempFilderName = new Field("Folder", ServiceRepository.CommonResourceManager.GetString("Folder"), file.DirectoryName);
            fileVisibilitySetting.Add(ServiceRepository.CommonResourceManager.GetString("Folder"));
            Field tempModified = new Field("Date Modified",
                ServiceRepository.CommonResourceManager.GetString("DateModified"),
                Utilities.GetTime(file.LastWriteTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat));
            fileVisibilitySetting.Add(ServiceRepository.CommonResourceManager.GetString("DateModified"));

            FieldCollection fields = new FieldCollection();
            // Identifiers come from the first measurement only; with no measurements the field
            // shows an empty string.
            string temp = String.Empty;
            if (this.Measurements != null && this.Measurements.Count > 0)
            {
                temp = Utilities.GetIdentifiers(this.Measurements[0]);
            }

            Field identifiers = new Field("Identifiers", ServiceRepository.CommonResourceManager.GetString("Identifiers"), temp);
            fields.Add(identifiers);
            // Keeps the created fields so that DeleteMeasurements can later update the Status,
            // Type and Direction values in place.
            FileWindowInfo = new FilesWindowInfo(tempStatus, tempType, tempDirection,
                                               tempFullFileName, fields, tempFileName, tempModified, tempFilderName);

            // Dictionary.Add throws if the key already exists, so this method can run only once
            // per instance; each constructor calls it exactly once on a fresh dictionary.
            FilterInfo.Add(Resources.AllTypes, fileVisibilitySetting);
        }

        /// <summary>
        /// Function to init measurements
        /// </summary>
        /// <param name="olmData">olm file</param>
        private void InitMeasurements(OlmData olmData)
        {
            // Cases are tried in order: a PON result gives one wrapper over all PM measures;
            // otherwise a CWDM result gives one wrapper per PM measure; otherwise, with no OLM
            // result either, the file is treated as a configuration. An OLM-only file adds no
            // measurements. All branches pair the PM data with OlmMeasures[0], so they expect at
            // least one OLM measure.
            if (olmData.HasPonResult)
            {
                MeasurementType = "PPM";
                FileType = "iOLM";
                IMeasurement measure = new PpmOlmMeasurements(olmData.PMMeasures, olmData.OlmMeasures[0], this);
                Measurements.Add(measure);
            }
            else if (olmData.HasCwdmResult)
            {
                // FileType and MeasurementType are assigned inside the loop, so they change only
                // when at least one PM measure exists.
                foreach (var pmMeasure in olmData.PMMeasures)
                {
                    FileType = "iOLM";
                    MeasurementType = "OPM";
                    IMeasurement measure = new OpmOlmMeasurement(pmMeasure, olmData.OlmMeasures[0], this);
                    Measurements.Add(measure);
                }
            }
            else if (!olmData.HasCwdmResult && !olmData.HasPonResult && !olmData.HasOlmResult)
            {
                // Configuration case: Save As is turned off and Direction becomes None, which
                // overrides the value set by the constructor.
                foreach (var pmMeasure in olmData.PMMeasures)
                {
                    IsSaveAsSupported = false;
                    MeasurementType = PPMPlug350.Properties.Resource.MeasurementTypePM_Config;
                    FileType = PPMPlug350.Properties.Resource.MeasurementTypeIOLM_Config;
                    Direction = MeasurementDirection.None;

                    IMeasurement measure = new OpmOlmMeasurement(pmMeasure, olmData.OlmMeasures[0], this);
                    Measurements.Add(measure);
                }
            }

            // Configuration files get no linked group. Otherwise key 1 holds the Measurements list
            // itself rather than a copy, so the group always reflects the current Measurements
            // contents.
            if(FileType != PPMPlug350.Properties.Resource.MeasurementTypeIOLM_Config)
            {
                if (Measurements.Count > 0)
                {
                    LinkedMeasurements.Add(1, Measurements);
                }
            }
            // FiberCount stays at its default of 0 when no measurement was created.
            if(Measurements.Count>0)
            {
                FiberCount=1;
            }

        }
        #region ITestFileStatus Members

        /// <summary>
        /// Sets the file status from a given measurement
        /// </summary>
        public void SetFileStatus()
        {
            // Public entry point: maps the file's global state to a verdict and merges it into
            // Status. DeleteMeasurements sets Status to NotTested first so that the verdict is
            // taken fresh.
            Verdict verdict = OpmPpmFileProcessing.GetVerdictFromMeasureState(((OlmData)DataReaderObject).GlobalStatus);
            SetFileStatus(verdict);
        }

        /// <summary>
        /// Sets the file status from a given Verdict.
        /// </summary>
        /// <param name="currentState">Current state of the file</param>
        private void SetFileStatus(Verdict currentState)
        {
            // Merge rules: Fail always wins; a Pass is replaced by any verdict other than
            // NotTested; a NotTested status takes whatever arrives. Example: Status Fail and a new
            // Pass keeps Fail, and Status Pass and a new NotTested keeps Pass.
            if (currentState == Verdict.Fail)
            {
                Status = currentState;
                return;
            }

            // Reached only for a non-Fail verdict, so this moves a Pass to another tested verdict
            // but never back to NotTested.
            if (Status == Verdict.Pass && currentState != Verdict.NotTested)
            {
                Status = currentState;
                return;
            }

            // Any status not covered above, including an existing Fail, is left unchanged.
            if (Status == Verdict.NotTested)
            {
                Status = currentState;
            }
        }
        #endregion

        /// <summary>
        /// This method is to check if the file contains raw data.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <returns>
        /// true if Olm Measurement contains Raw data, false otherwise
        /// </returns>
        private bool CheckIfRawDataPresentInFile(Measure measure)
        {
            // Defaults to true, so a measure of any other type, or a null measure (the casts below
            // then yield null), counts as having raw data.
            bool containsRawData = true;

            OlmMeasurement olmMeasurement = measure as OlmMeasurement;
            if (olmMeasurement != null)
            {
                containsRawData = ContainRawData(olmMeasurement);
            }
            else
            {
                // Can contains both OLM and PON
                OlmBidirectionalMeasurement olmBidirectionalMeasurement = measure as OlmBidirectionalMeasurement;
                // For a bidirectional measure only the AB half is inspected; the BA half is not
                // checked.
                if (olmBidirectionalMeasurement != null)
                {
                    containsRawData = ContainRawData(olmBidirectionalMeasurement.MeasurementAB);
                }
            }

            return containsRawData;
        }

        /// <summary>
        /// This method is to check if the file contains raw data.
        /// </summary>
        /// <param name="olmMeasurement">The olm measurement.</param>
        /// <returns>
        /// true if Olm Measurement contains Raw data, false otherwise
        /// </returns>
        private bool ContainRawData(OlmMeasurement olmMeasurement)
        {
            // Raw data means at least one single-pulse trace and at least one measurement step; an
            // empty list in either one gives false.
            if (olmMeasurement.SinglePulseTraces.Count <= 0 || olmMeasurement.MeasurementSteps.Count <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets or sets the instance identifier.
        /// </summary>
        public string InstanceId { get; set; }

        /// <summary>
        /// Delete measurement
        /// </summary>
        /// <param name="measurementsToBeDeleted">The measurements to be deleted.</param>
        /// <param name="strMessageResults">The string message results.</param>
        /// <returns>
        /// If deleted returns true else false
        /// </returns>
        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            // Iterates over a snapshot from ToArray so that Measurements can be changed inside the
            // loop without breaking the enumeration. Returns false when any requested deletion is
            // refused.
            bool isMeasurementsDeletedFromFile = true;

            // This is to prevent do not update collection, condition is list object2.forEach(x = > list1.remove(x)).
            foreach (IMeasurement measurement in Measurements.ToArray())
            {
                Measure measure;
                if (measurementsToBeDeleted.Contains(measurement))
                {
                    // When DataReaderObject is not an OpticalData, nothing is removed and the
                    // result stays true.
                    OpticalData opticalData = DataReaderObject as OpticalData;

                    if (opticalData != null)
                    {
                        measure = measurement.MeasurementReaderObject as Measure;
                        // Both counts are re-evaluated on every iteration, so the last PM measure
                        // and the last wrapper are never removed. Example: three PM wrappers all
                        // selected means the first two are deleted and the third is refused, which
                        // returns false.
                        if (GetPmMeasurementCount(opticalData) > 1 && Measurements.Count > 1)
                        {
                            // Only measurements backed by a PMMeasure are removed; other matched
                            // measurements pass through without changing the result.
                            if (measure is PMMeasure)
                            {
                                // The first branch removes the measure by reference; the fallback
                                // below matches a PM measure by timestamp and unit A model and
                                // serial number.
                                if (opticalData.Measures.Contains(measure))
                                {
                                    opticalData.Measures.Remove(measure);
                                    Measurements.Remove(measurement);
                                    RemoveFromLinkedMeasurement(measurement);
                                }
                                else if (opticalData.PMMeasures.Any((pmMeasure) => pmMeasure.DateTime.Equals(measure.DateTime)
                                && pmMeasure.UnitA.ModelName.Equals(measure.UnitA.ModelName) && pmMeasure.UnitA.SerialNumber.Equals(measure.UnitA.SerialNumber)))
                                {
                                    opticalData.Measures.Remove(measure);
                                    Measurements.Remove(measurement);
                                    RemoveFromLinkedMeasurement(measurement);
                                }
                            }
                        }
                        else
                        {
                            isMeasurementsDeletedFromFile = false;
                        }
                    }
                }
            }

            // Resetting to NotTested lets SetFileStatus take the global verdict unmerged;
            // otherwise an earlier Fail would survive.
            Status = Verdict.NotTested;
            SetFileStatus();
            ((DockWindowInfo)FileWindowInfo).Status.Value = OpmPpmFileProcessing.GetStatus(Status);
            ((DockWindowInfo)FileWindowInfo).Type.Value = GetFileType();
            // Direction is always reset to AB after a deletion, because GetDirection returns a
            // constant.
            Direction = GetDirection(); ;
            ((DockWindowInfo)FileWindowInfo).Direction.Value = Utilities.GetDirectionString(Direction);
            // The backing field is written directly, which bypasses the IsModified setter, so
            // ModifiedForCheckIn is not raised by a deletion.
            isModified = true;
            return isMeasurementsDeletedFromFile;
        }

        /// <summary>
        /// Gets the direction after deleting selected measurements.
        /// </summary>
        /// <returns>Returns the direction</returns>
        private MeasurementDirection GetDirection()
        {
            // Constant result; nothing about the remaining measurements is examined.
            return MeasurementDirection.AB;
        }

        /// <summary>
        /// Gets the type of the file.
        /// </summary>
        /// <returns>Returns the type of file</returns>
        private string GetFileType()
        {
            // Builds a ";"-separated list of the distinct measurement types, in list order.
            // Example: OPM, OPM, PPM gives "OPM;PPM". An empty list gives an empty string.
            string type = string.Empty;
            foreach (IMeasurement measurement in Measurements)
            {
                if (string.IsNullOrEmpty(type))
                {
                    type = measurement.MeasurementType;
                }
                else
                {
                    // This is a substring test on the joined string, so a type that appears inside
                    // an earlier entry is treated as already present.
                    if (!type.Contains(measurement.MeasurementType))
                    {
                        type = type + ";" + measurement.MeasurementType;
                    }
                }
            }

            return type;
        }

        /// <summary>
        /// Removes the measurement from link measurement.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        private void RemoveFromLinkedMeasurement(IMeasurement measurement)
        {
            // Removes only the first group that contains the measurement and lowers FiberCount by
            // one.
            foreach (var linkedMeasurement in LinkedMeasurements)
            {
                if (linkedMeasurement.Value.Contains(measurement))
                {
                    // Returning right after Remove is required, because going on with the
                    // enumeration of a dictionary changed during the loop would throw.
                    LinkedMeasurements.Remove(linkedMeasurement.Key);
                    FiberCount--;
                    return;
                }
            }
        }

        /// <summary>
        /// Gets the count of measurement.
        /// </summary>
        /// <returns>Returns the count</returns>
        private int GetPmMeasurementCount(OpticalData opticalData)
        {
            // Counts only PMMeasure entries, so other measure kinds in the same collection do not
            // affect the deletion limit.
            int counter = 0;
            foreach (Measure measure in opticalData.Measures)
            {
                if (measure is PMMeasure)
                {
                    counter++;
                }
            }

            return counter;
        }

        #region ITestFile members

        /// <summary>
        /// Gets or sets the PrimaryPlugService.
        /// </summary>
        public IPlugService PrimaryPlugService { get; set; }

        /// <summary>
        /// gets or sets the DataReaderObject.
        /// </summary>
        public object DataReaderObject { get; set; }

        /// <summary>
        /// gets or sets a value indicating if Test file is readony.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// gets or sets a value indicating if Test file is in memory.
        /// </summary>
        public bool IsFileInMemory { get; set; }

        /// <summary>
        /// gets or sets the Direction
        /// </summary>
        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// gets or sets the FiberCount
        /// </summary>
        public int FiberCount { get; set; }

        /// <summary>
        /// gets or sets the File Name
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// gets or sets the File Window info.
        /// </summary>
        public FilesWindowInfo FileWindowInfo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is modified].
        /// </summary>
        public bool IsModified
        {
            // Plain read of the backing field, which DeleteMeasurements also writes directly.
            get
            {
                return isModified;
            }
            set
            {
                // Setting true also raises ModifiedForCheckIn; setting false clears only
                // isModified and leaves the check-in flag as it was.
                if (value)
                {
                    ModifiedForCheckIn = true;
                }

                isModified = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the save as supported or not.
        /// </summary>
        public bool IsSaveAsSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Life Cycle is supported or not.
        /// </summary>
        public bool IsUploadToExchangeSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Json export is supported.
        /// </summary>
        public bool IsExportToJsonSupported { get; set; }

        /// <summary>
        /// Gets a value indicating whether [save as supported].
        /// </summary>
        public bool IsSaveSupported { get; }

        /// <summary>
        /// calling update operation.
        /// </summary>
        /// <param name="fields">The fields.</param>
        public void UpdateTestFile(List<Field> fields)
        {
            // Works in three passes: note which Location captions the incoming fields carry, note
            // which ones the first measurement's identifiers carry, then apply each field,
            // redirecting Location and Location A values when the measurement has only one of the
            // two.
            bool isLocationFieldChanged = false;
            bool isLocationAFieldChanged = false;
            containLocation = false;
            containLocationA = false;

            // A single incoming field is never scanned, so both flags stay false and the redirect
            // rules for the "neither present" case apply to it.
            if (fields.Count > 1)
            {
                foreach (Field field in fields)
                {
                    // Stops early once both captions are found; matching accepts either the
                    // localized resource text or the English caption, ignoring case.
                    if (containLocationA && containLocation)
                    {
                        break;
                    }

                    if (Resources.LocationA.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                    {
                        containLocationA = true;
                    }

                    if (Resources.Location.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                    {
                        containLocation = true;
                    }
                }
            }

            // Reads Measurements[0] without a count check, so at least one measurement is
            // required. Only the first measurement's identifier group is examined.
            if (Measurements[0].MeasurementData != null && Measurements[0].MeasurementData.Count > 0)
            {
                foreach (CustomIdentifierField sourceField in Measurements[0].MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
                {
                    // These two flags only record which of the two Location identifiers exist on
                    // the first measurement; nothing is compared for change.
                    if (isLocationFieldChanged && isLocationAFieldChanged)
                    {
                        break;
                    }

                    if (Resources.LocationA.ToLower() == sourceField.Caption.ToLower() || sourceField.Caption.ToLower() == "location a")
                    {
                        isLocationAFieldChanged = true;
                    }

                    if (Resources.Location.ToLower() == sourceField.Caption.ToLower() || sourceField.Caption.ToLower() == "location")
                    {
                        isLocationFieldChanged = true;
                    }
                }
            }

            // Plain fields go to the OLM header and then to auto-documentation;
            // CustomIdentifierField values are passed unchanged to every measurement.
            foreach (Field field in fields)
            {
                bool needForautoDocumentation = true;
                if (!(field is CustomIdentifierField))
                {
                    // Only the first OLM measure receives header edits such as job, customer,
                    // operators and comments.
                    OlmMeasurementCollection measurements = ((OlmData)DataReaderObject).OlmMeasures;

                    if (FileType == "iOLM")
                    {
                        UpdateOpticalData(field, measurements[0]);
                    }

                    // Both captions arrive together: when the measurement has only one of them,
                    // the field for the missing one is skipped so that the one present is not
                    // written twice.
                    if (containLocation && containLocationA)
                    {
                        if (!(isLocationAFieldChanged && isLocationFieldChanged))
                        {
                            if (isLocationAFieldChanged)
                            {
                                if (Resources.Location == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                                {
                                    needForautoDocumentation = false;
                                }
                            }
                            else if (isLocationFieldChanged)
                            {
                                if (Resources.LocationA.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                                {
                                    needForautoDocumentation = false;
                                }
                            }
                        }
                    }
                    else if (!containLocation && !containLocationA)
                    {
                        // Neither caption was flagged in the batch: a value for the caption the
                        // measurement lacks is written to the one it has. Example: a lone
                        // "Location" field on a measurement that has only "Location A" updates
                        // Location A.
                        if (!(isLocationAFieldChanged && isLocationFieldChanged))
                        {
                            if (isLocationAFieldChanged)
                            {
                                if (Resources.Location.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                                {
                                    // The redirected field carries the display value under the
                                    // caption of the identifier that exists, and the normal update
                                    // for the original caption is then skipped.
                                    UpdateForAutoDocumentation(new Field("Location A", "Location A", field.DisplayValue));
                                    needForautoDocumentation = false;
                                }
                            }
                            else if (isLocationFieldChanged)
                            {
                                if (Resources.LocationA.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                                {
                                    UpdateForAutoDocumentation(new Field("location", "location", field.DisplayValue));
                                    needForautoDocumentation = false;
                                }
                            }
                        }
                    }
                    else if (containLocationA)
                    {
                        // Only Location A arrived in the batch: the same redirect is applied. A
                        // batch with only Location has no branch and every field goes through the
                        // normal update.
                        if (!(isLocationAFieldChanged && isLocationFieldChanged))
                        {
                            if (isLocationAFieldChanged)
                            {
                                if (Resources.Location.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                                {
                                    UpdateForAutoDocumentation(new Field("Location A", "Location A", field.DisplayValue));
                                    needForautoDocumentation = false;
                                }
                            }
                            else if (isLocationFieldChanged)
                            {
                                if (Resources.LocationA.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                                {
                                    UpdateForAutoDocumentation(new Field("location", "location", field.DisplayValue));
                                    needForautoDocumentation = false;
                                }
                            }
                        }
                    }

                    // Fields not consumed by a redirect or skip are matched to identifiers by
                    // caption in UpdateForAutoDocumentation.
                    if (needForautoDocumentation)
                    {
                        UpdateForAutoDocumentation(field);
                    }
                }
                else
                {
                    // Custom identifier fields bypass the OLM header and the Location rules
                    // entirely.
                    foreach (IMeasurement measurement in Measurements)
                    {
                        measurement.UpdateMeasurements(field);
                    }
                }
            }

            // Goes through the property setter, so ModifiedForCheckIn is raised as well.
            IsModified = true;
        }

        /// <summary>
        /// Updates the AutoDocumentation fields.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateForAutoDocumentation(Field field)
        {
            // For each measurement with identification data, the first identifier that matches by
            // caption (ignoring case) or by CompareIdentifiers receives the value; measurements
            // without data are skipped.
            foreach (IMeasurement measurement in Measurements)
            {
                if (measurement.MeasurementData != null && measurement.MeasurementData.Count > 0)
                {
                    foreach (CustomIdentifierField identifier in measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
                    {
                        if (identifier.Caption.ToLower() == field.Caption.ToLower() ||
                            CompareIdentifiers(identifier, field))
                        {
                            // The update is addressed by the identifier's own name rather than by
                            // the incoming caption, which lets a localized caption update an
                            // English-named identifier.
                            Field updatedfield = new Field(identifier.Name, "Value", field.Value);
                            measurement.UpdateMeasurements(updatedfield);
                            // Only the first matching identifier per measurement is updated.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares the identifiers values.
        /// </summary>
        /// <param name="customIdentifierField">The custom identifier field.</param>
        /// <param name="field">The field.</param>
        /// <returns><c>true</c> if identifiers captions equal, else <c>false</c></returns>
        private bool CompareIdentifiers(CustomIdentifierField customIdentifierField, Field field)
        {
            // True only when both captions name the same one of five identifiers, each written as
            // the localized resource text or the English caption, ignoring case. Example: "FIBER
            // ID" against a localized fiber-id caption gives true. Any other caption gives false.
            bool result = false;

            if (Resources.FiberId.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "fiber id")
            {
                if (Resources.FiberId.ToLower() == customIdentifierField.Caption.ToLower() ||
                    customIdentifierField.Caption.ToLower() == "fiber id")
                {
                    result = true;
                }
            }
            else if (Resources.CABLE_ID.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "cable id")
            {
                if (Resources.CABLE_ID.ToLower() == customIdentifierField.Caption.ToLower() ||
                    customIdentifierField.Caption.ToLower() == "cable id")
                {
                    result = true;
                }
            }
            else if (Resources.LocationA.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
            {
                if (Resources.LocationA.ToLower() == customIdentifierField.Caption.ToLower() ||
                    customIdentifierField.Caption.ToLower() == "location a")
                {
                    result = true;
                }
            }
            else if (Resources.LocationB.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location b")
            {
                if (Resources.LocationB.ToLower() == customIdentifierField.Caption.ToLower() ||
                    customIdentifierField.Caption.ToLower() == "location b")
                {
                    result = true;
                }
            }
            else if (Resources.Location.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
            {
                if (Resources.Location.ToLower() == customIdentifierField.Caption.ToLower() ||
                    customIdentifierField.Caption.ToLower() == "location")
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the optical data.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="olmMeasurement">iOLM measurement</param>
        private void UpdateOpticalData(Field field, OlmMeasurement olmMeasurement)
        {
            // Dispatches on the field's Name, not its caption; names not listed here leave the OLM
            // measure untouched.
            string key = field.Name;
            switch (key)
            {
                case "Job ID":
                    UpdateJobId(field, olmMeasurement);
                    break;

                case "Customer":
                    UpdateCustomer(field, olmMeasurement);
                    break;

                case "Company":
                    UpdateCompany(field, olmMeasurement);
                    break;

                // Both operator names share one handler, which picks the side from the name.
                case "Operator A":
                case "Operator B":
                    UpdateOperator(field, olmMeasurement);
                    break;

                case "Comments":
                    UpdateComments(field, olmMeasurement);
                    break;
            }
        }

        /// <summary>
        /// Updates the comments.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="olmMeasurement">OLM Measurement</param>
        private void UpdateComments(Field field, OlmMeasurement olmMeasurement)
        {
            // Unlike the other header updaters, only measurements currently selected in the
            // measurement window are updated and queued for refresh; the OLM comment itself is
            // always written.
            olmMeasurement.Comment = field.DisplayValue;
            foreach (var m in Measurements)
            {
                if (measurementWindowServices.SelectedMeasurements.Contains(m))
                {
                    // Measurement plugin update life cycle :
                    m.UpdateMeasurements(field);
                    measurementWindowServices.MeasurementsToRefresh.Add(m);
                    // Comments live in the AdditionalInformation group, while company, customer,
                    // job and operator values live in GeneralIdentification.
                    m.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("AdditionalInformation")].Fields["Comments"].Value = field.Value;
                }
            }
        }

        /// <summary>
        /// Updates the company.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="olmMeasurement">OLM Measurement</param>
        private void UpdateCompany(Field field, OlmMeasurement olmMeasurement)
        {
            // JobInformation is created on demand, so editing one job field on a file without job
            // data gives the other job fields their default values.
            if (olmMeasurement.JobInformation == null)
            {
                olmMeasurement.JobInformation = new JobInformation();
            }

            olmMeasurement.JobInformation.CompanyName = field.DisplayValue;
            // Every measurement is updated and queued, both in its identification data and in its
            // window id field.
            foreach (var m in Measurements)
            {
                measurementWindowServices.MeasurementsToRefresh.Add(m);
                m.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Company"].Value = field.Value;
                m.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
            }
        }

        /// <summary>
        /// Updates the customer.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="olmMeasurement">OLM Measurement</param>
        private void UpdateCustomer(Field field, OlmMeasurement olmMeasurement)
        {
            // Same pattern as UpdateCompany, writing the customer name.
            if (olmMeasurement.JobInformation == null)
            {
                olmMeasurement.JobInformation = new JobInformation();
            }

            olmMeasurement.JobInformation.CustomerName = field.DisplayValue;
            foreach (var m in Measurements)
            {
                measurementWindowServices.MeasurementsToRefresh.Add(m);
                m.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Customer"].Value = field.Value;
                m.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
            }
        }

        /// <summary>
        /// Updates the operator.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="olmMeasurement">OLM Measurement</param>
        private void UpdateOperator(Field field, OlmMeasurement olmMeasurement)
        {
            // Only the named side of the OLM measure is written; any other name falls through
            // without a header change.
            string key = field.Name;
            switch (key)
            {
                case "Operator A":
                    olmMeasurement.OperatorA = field.DisplayValue;
                    break;
                case "Operator B":
                    olmMeasurement.OperatorB = field.DisplayValue;
                    break;
            }

            foreach (var m in Measurements)
            {
                measurementWindowServices.MeasurementsToRefresh.Add(m);
                m.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields[field.Name].Value = field.Value;
                // Both sides write to the single Operators window field, so it shows whichever
                // operator value was edited last.
                m.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = field.Value;
            }
        }

        /// <summary>
        /// Updates the job id.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="olmMeasurement">OLM Measurement</param>
        private void UpdateJobId(Field field, OlmMeasurement olmMeasurement)
        {
            // Same pattern as UpdateCompany; the job id is also written into each measurement's
            // data and window field.
            if (olmMeasurement.JobInformation == null)
            {
                olmMeasurement.JobInformation = new JobInformation();
            }

            olmMeasurement.JobInformation.Id = field.DisplayValue;
            foreach (var m in Measurements)
            {
                m.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Job ID"].Value = field.Value;
                m.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
                measurementWindowServices.MeasurementsToRefresh.Add(m);
            }
        }
        #endregion ITestFile members

        #region ITestFileEc Members

        /// <summary>
        /// Gets or sets a value indicating whether [modified for check in].
        /// </summary>
        /// <value><c>true</c> if [modified for check in]; otherwise, <c>false</c>.</value>
        /// <remarks>All Plugins will set this flag</remarks>
        public bool ModifiedForCheckIn { get; set; }

        /// <summary>
        /// Sets the Checkin Checkout State.
        /// </summary>
        /// <value><c>true</c> if [CheckIn ]; otherwise, <c>false</c>.</value>
        /// <remarks>Application will set this flag</remarks>
        public ServerState EcState { get; set; }

        /// <summary>
        /// Property to check if file is Config File or not
        /// </summary>
        public bool IsOlmConfigFile
        {
            get
            {
                // MeasurementType is assigned in InitMeasurements and has a public setter, so this
                // reflects the current value rather than one fixed at load.
                return MeasurementType == PPMPlug350.Properties.Resource.MeasurementTypeIOLM_Config;
            }
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether the raw data is available.
        /// </summary>
        public bool IsRawDataAvailable { get; }

        #region ITestFile Members

        /// <summary>
        /// Function to save the file with a new extension
        /// </summary>
        /// <param name="strNewFilePath">new File Path</param>
        /// <param name="strSelectedFilter">Filter Selected by the user</param>
        /// <param name="saveAsFilesList">Get the requested saved files</param>
        /// <param name="isOkToAllMessage">Ok for All Message to continue</param>
        /// <param name="isNoToAllMessage">No for All message to discontinue</param>
        /// <returns>True if Saved, false otherwise</returns>
        public bool SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {

            // The output list is always returned empty. The storage format follows FileType, and
            // any other FileType writes nothing and returns false. Exceptions from the storage
            // calls are not caught here.
            saveAsFilesList = new List<string>();

            bool isSaveAsPerformed = false;
            OlmData olmData = (OlmData)this.DataReaderObject;

            // Both the plain and the BDR iOLM types use the binary Save.
            if (this.FileType == "iOLM" || this.FileType == "iOLM BDR")
            {
                OlmStorage.Save(olmData, strNewFilePath, true);
                isSaveAsPerformed = true;
            }
            else if (this.FileType == PPMPlug350.Properties.Resource.MeasurementTypeIOLM_Config)
            {
                // Configuration files are written with the XML writer instead.
                OlmStorage.XmlSave(olmData, strNewFilePath, true);
                isSaveAsPerformed = true;
            }

            return isSaveAsPerformed;
        }

        #endregion

        #region ITestFile Members

        /// <summary>
        /// This function is to remove Raw data from set 
        /// file when the toogle button is pressed. 
        /// </summary>        
        public void RemoveRawData()
        {
            // Acts only while partial load is active for this file (IsRawDataAvailable false) and
            // only for non-configuration files; otherwise the in-memory traces are kept.
            if (IsRawDataAvailable == false && !IsOlmConfigFile)
            {
                OlmData olmData = this.DataReaderObject as OlmData;
                if (olmData != null)
                {
                    foreach (Measure measure in olmData.Measures)
                    {
                        if (measure is OlmMeasurement)
                        {
                            RemoveRawData(measure as OlmMeasurement);
                        }
                        else if (measure is OlmBidirectionalMeasurement)
                        {
                            // Both directions of a bidirectional measure are cleared.
                            OlmBidirectionalMeasurement oMeasurementAB = measure as OlmBidirectionalMeasurement;
                            RemoveRawData(oMeasurementAB.MeasurementAB);
                            RemoveRawData(oMeasurementAB.MeasurementBA);
                        }

                    }
                }

                // Called even when DataReaderObject is not an OlmData. The handle stays open until
                // LoadRequiredData calls FileUnlock.
                FileLock();
            }
        }

        /// <summary>
        /// Load Raw data for on demand feature while open file or select file
        /// </summary>
        /// <param name="status">The status.</param>
        public void LoadRawData(bool status)
        {
            // Configuration files are never reloaded.
            if (!IsOlmConfigFile)
            {
                // Under partial load the traces are reloaded on every call, whether or not they
                // are still present.
                if (!IsRawDataAvailable)
                {
                    LoadRequiredData(status);
                }
                else if (!IsSinglePulsesAvailable())
                {
                    // Without partial load, a reload happens only when some measure lacks
                    // single-pulse traces.
                    LoadRequiredData(status);
                }
            }
        }

        /// <summary>
        /// Loads the required data.
        /// </summary>
        /// <param name="status">if set to <c>true</c> [status].</param>
        private void LoadRequiredData(bool status)
        {
            // Reads a fresh copy of the file and copies its raw data into the in-memory measures
            // by position, so it expects the file to hold the measures in the same order as the
            // loaded data.
            if (File.Exists(FileName))
            {
                OlmData olmData = OlmStorage.Load(FileName);
                if (olmData != null)
                {
                    // The index is passed along so that the private LoadRawData can find the
                    // in-memory measure at the same position.
                    for (int index = 0; index < olmData.Measures.Count; index++)
                    {
                        if (olmData.Measures[index] is OlmMeasurement)
                        {
                            LoadRawData(olmData.Measures[index] as OlmMeasurement, index, false, false, status);
                        }
                        else if (olmData.Measures[index] is OlmBidirectionalMeasurement)
                        {
                            // Bidirectional measures are filled in two calls, AB first and then
                            // BA, both flagged as BDR.
                            LoadRawData(((OlmBidirectionalMeasurement)olmData.Measures[index]).MeasurementAB, index, true,
                                true, status);
                            LoadRawData(((OlmBidirectionalMeasurement)olmData.Measures[index]).MeasurementBA, index, true,
                                false, status);
                        }
                    }
                }
            }
            // Runs even when the file is missing or cannot be read, closing any handle opened by
            // FileLock.
            FileUnlock();
        }

        /// <summary>
        /// Determines whether [is single pulses available].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is single pulses available]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsSinglePulsesAvailable()
        {
            // Returns false at the first OLM measure with no single-pulse traces, or the first
            // bidirectional measure whose AB half has none. A missing file or non-OLM data yields
            // true, so no reload is attempted.
            if (File.Exists(FileName))
            {
                OlmData olmData = this.DataReaderObject as OlmData;
                if (olmData == null)
                {
                    return true;
                }

                foreach (Measure measure in olmData.Measures)
                {
                    if (measure is OlmMeasurement)
                    {
                        OlmMeasurement oMeasurement = measure as OlmMeasurement;
                        if (oMeasurement.SinglePulseTraces.Count == 0)
                        {
                            return false;
                        }
                    }
                    else if (measure is OlmBidirectionalMeasurement)
                    {
                        OlmBidirectionalMeasurement oMeasurementAB = measure as OlmBidirectionalMeasurement;
                        // As in CheckIfRawDataPresentInFile, only the AB half is checked.
                        if (oMeasurementAB.MeasurementAB.SinglePulseTraces.Count == 0)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the raw data.
        /// </summary>
        /// <param name="sourceMeasure">The source measure.</param>
        /// <param name="i">Measure Index.</param>
        /// <param name="isBdr">if set to <c>true</c> [is BDR].</param>
        /// <param name="isAbDirection">if set to <c>true</c> [is ab direction].</param>
        /// <param name="status">if set to <c>true</c> [status].</param>
        private void LoadRawData(OlmMeasurement sourceMeasure, int i, bool isBdr, bool isAbDirection, bool status)
        {
            // Any failure, such as a cast or an index that does not match the in-memory data, is
            // shown in a message box and not rethrown, so the caller carries on.
            try
            {
                OlmData olmData = this.DataReaderObject as OlmData;
                if (olmData == null)
                {
                    return;
                }

                if (isBdr)
                {
                    // The in-memory measure at the same index is cast directly, so a
                    // non-bidirectional entry there throws into the catch below.
                    OlmBidirectionalMeasurement oMeasurement = (OlmBidirectionalMeasurement)olmData.Measures[i];
                    if (isAbDirection)
                    {
                        oMeasurement.MeasurementAB.SinglePulseTraces = sourceMeasure.SinglePulseTraces;
                        oMeasurement.MeasurementAB.MeasurementSteps = sourceMeasure.MeasurementSteps;
                        oMeasurement.MeasurementAB.CalibrationEepromData = sourceMeasure.CalibrationEepromData;

                        // Link elements are merged from the reloaded measure only when the caller
                        // asks for it; traces, steps and calibration data are copied in every
                        // case.
                        if (status)
                        {
                            OlmBaseService.SetLinkAndEubLinkElement(sourceMeasure.LinkElements, oMeasurement.MeasurementAB.LinkElements);
                        }
                    }
                    else
                    {
                        oMeasurement.MeasurementBA.SinglePulseTraces = sourceMeasure.SinglePulseTraces;
                        oMeasurement.MeasurementBA.MeasurementSteps = sourceMeasure.MeasurementSteps;
                        oMeasurement.MeasurementBA.CalibrationEepromData = sourceMeasure.CalibrationEepromData;

                        if (status)
                        {
                            OlmBaseService.SetLinkAndEubLinkElement(sourceMeasure.LinkElements, oMeasurement.MeasurementBA.LinkElements);
                        }
                    }
                }
                else
                {
                    // A non-OLM entry at this index ends the call without copying anything.
                    OlmMeasurement oMeasurement = olmData.Measures[i] as OlmMeasurement;
                    if (oMeasurement == null)
                    {
                        return;
                    }

                    // When the product versions differ, link analysis is run on the freshly loaded
                    // measure before its data is copied across.
                    if (oMeasurement.GetProductVersion() != sourceMeasure.GetProductVersion())
                    {
                        LinkAnalysis linkAnalysis = new LinkAnalysis(sourceMeasure);
                        linkAnalysis.Analyse();
                    }

                    // These assignments share the loaded measure's objects instead of copying
                    // their contents.
                    oMeasurement.SinglePulseTraces = sourceMeasure.SinglePulseTraces;
                    oMeasurement.MeasurementSteps = sourceMeasure.MeasurementSteps;
                    oMeasurement.CalibrationEepromData = sourceMeasure.CalibrationEepromData;

                    if (status)
                    {
                        OlmBaseService.SetLinkAndEubLinkElement(sourceMeasure.LinkElements, oMeasurement.LinkElements);
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the exception text with the application's name as the title.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This function is to remove Raw data from measurement
        /// </summary>
        /// <param name="measurement">the measurement</param>
        private void RemoveRawData(OlmMeasurement measurement)
        {
            // A null measurement is skipped; any exception is shown in a message box instead of
            // propagating.
            try
            {
                if (measurement != null)
                {
                    // Lists are cleared in place, so any other holder of the same list objects
                    // sees them empty as well.
                    measurement.SinglePulseTraces.Clear();
                    measurement.MeasurementSteps.Clear();
                    // Calibration data is dropped entirely and is restored only by a later
                    // raw-data reload.
                    measurement.CalibrationEepromData = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This function is to remove Bdr data from the selected files
        /// </summary>        
        public void RemoveBdrData(bool status)
        {
            // Same gate as RemoveRawData, but FileLock is not called afterwards. Single-direction
            // measures lose their traces; bidirectional ones lose the per-event data shown below.
            if (IsRawDataAvailable == false && !IsOlmConfigFile)
            {
                OlmData olmData = this.DataReaderObject as OlmData;
                if (olmData != null)
                {
                    foreach (Measure measure in olmData.Measures)
                    {
                        if (measure is OlmMeasurement)
                        {
                            RemoveRawData(measure as OlmMeasurement);
                        }
                        else if (measure is OlmBidirectionalMeasurement)
                        {
                            // Walks every link element and its sub-link elements, clearing
                            // multi-pulse data and the tags of the event and of both its
                            // directional halves. The casts assume each physical event is a
                            // BidirectionalPhysicalEvent and are not guarded.
                            foreach (LinkElement element in (measure as OlmBidirectionalMeasurement).LinkElements)
                            {
                                foreach (SubLinkElement subElement in element.SubLinkElements)
                                {
                                    foreach (OlmPhysicalEvent subPhysicalEvent in subElement.PhysicalEvents)
                                    {
                                        subPhysicalEvent.MultiPulseData = null;
                                        subPhysicalEvent.PhysicalEvent.Tag = null;
                                        ((BidirectionalPhysicalEvent)subPhysicalEvent.PhysicalEvent).EventBA.Tag = null;
                                        ((BidirectionalPhysicalEvent)subPhysicalEvent.PhysicalEvent).EventAB.Tag = null;
                                    }
                                }

                                // The same clearing applies to events attached directly to the
                                // link element.
                                foreach (OlmPhysicalEvent physicalEvent in element.PhysicalEvents)
                                {
                                    physicalEvent.MultiPulseData = null;
                                    physicalEvent.PhysicalEvent.Tag = null;
                                    ((BidirectionalPhysicalEvent)physicalEvent.PhysicalEvent).EventAB.Tag = null;
                                    ((BidirectionalPhysicalEvent)physicalEvent.PhysicalEvent).EventBA.Tag = null;
                                }
                            }

                            // Only when asked does this also clear the traces, steps and
                            // calibration data of both halves.
                            if (status)
                            {
                                RemoveRawData(((OlmBidirectionalMeasurement)measure).MeasurementAB);
                                RemoveRawData(((OlmBidirectionalMeasurement)measure).MeasurementBA);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// To be called when raw data is removed
        /// </summary>
        public void FileLock()
        {
            // Does nothing when raw data is kept in memory.
            if (!IsRawDataAvailable)
            {
                // FileMode.Open throws if the file no longer exists. Because the share mode allows
                // reading and writing but not deletion, other attempts to delete the file fail
                // while the handle is open.
                fs = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
        }

        /// <summary>
        /// To be called when raw data is loaded
        /// </summary>
        public void FileUnlock()
        {
            // Matches the gate in FileLock, so only handles that FileLock could have opened are
            // closed.
            if (!IsRawDataAvailable)
            {
                if (fs != null)
                {
                    // The field keeps its reference after closing; closing an already closed
                    // FileStream again has no effect.
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// To be called when bidirectional update
        /// </summary>
        public void UpdateFileDirection()
        {
        }

        /// <summary>
        /// Gets the brief json data
        /// </summary>
        /// <returns>The <see cref="DorlerexExchangeComplementsInfo"/></returns>
        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            // A fresh empty dictionary is returned on every call.
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>(); // PPM does not use this method for json exports
        }
    }
}
