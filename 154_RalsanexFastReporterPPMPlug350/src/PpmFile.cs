namespace Ralsanex.FastReporter.PPMPlug350

{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Text;
using Ralsanex.PPM350C.DataStorageReader;

    using FastReporter.ContractLayer;
    using FastReporter.Common;
    using FastReporter.ContractLayer.Classes;
    using FastReporter.Contracts.Classes;
    using FastReporter.ContractLayer.Enums;
    using FastReporter.ContractLayer.Interfaces;
    using FastReporter.PPMPlug350.Properties;
    #endregion

    #region PpmFile Class Definition
    /// <summary>
    /// PPM Test File
    /// </summary>
    internal sealed class PpmFile : ITestFile
    {
    
    
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PpmFile"/> class.
        /// </summary>
        /// <param name="resultMeasurements">The result measurements.</param>
        /// <param name="filepath">The filepath.</param>
        /// <param name="fileDirection">The file direction.</param>
        public PpmFile(Results resultMeasurements, string filepath, Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection fileDirection)
        {
            this.fileInfo = new FileInfo(filepath);

            if (resultMeasurements != null)
            {
                IsReadOnly = Utilities.IsReadOnlyFile(filepath);
                resultOpmList = resultMeasurements.OpmList;
                resultPpmList = resultMeasurements.PpmList;
                // OPM results come first and PPM results after them. This order is the index space
                // used by GetMeasurementStatus and GetSelectedMeasurementType.
                resultAllMeasurements.AddRange(resultOpmList);
                resultAllMeasurements.AddRange(resultPpmList);
                // Statuses must be graded before GetPpmFileStatus reads them. This first call is
                // repeated further down, and both calls produce the same result because each
                // reading is reset first.
                InitializeMeasureStatus();
                this.IsReferenceFile = false;
                this.IsTextExportSupported = false;
                this.IsModified = false;

                if (ServiceRepository.FeatureController.Mode == FastReporterMode.PlugFull)
                {
                    this.IsSaveAsSupported = true;
                }
                else
                {
                    this.IsSaveAsSupported = false;
                }

                // Added only if absent, so building a second file does not list the PPM filter
                // twice in the same list.
                var extension = string.Format("{0}(*.ppm)|*.ppm", "PPM Files");
                if (!this.SaveAsSupportedExtensions.Contains(extension))
                {
                    this.SaveAsSupportedExtensions.Add(extension);
                }

                // Must be read before InitFileWindowInfo sets fileInfo to null.
                FileName = fileInfo.FullName;
                InitializeMeasureStatus();
                this.Status = GetPpmFileStatus();
                // FileType must be set before InitFileWindowInfo, because the date field is
                // formatted by file type.
                SetFileType();
                // A bidirectional request is stored as A to B. The shown code keeps no other
                // bidirectional handling.
                if (fileDirection == MeasurementDirection.Bidir)
                {
                    fileDirection = MeasurementDirection.AB;
                }
                this.Direction = fileDirection;
                // InitFileWindowInfo reads Measurements, which is still empty here, so the
                // Identifiers field stays an empty string. InitMeasurements runs afterwards.
                InitFileWindowInfo();
                InitMeasurements(resultAllMeasurements);
                InitMatchingInfo();
                // Must run after InitMeasurements, since it counts and links the built
                // measurements.
                CalculateFiberCount();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Calculates the fiber count.
        /// </summary>
        private void CalculateFiberCount()
        {
            // Each measurement becomes its own fiber, keyed from 1 upward. For example, three
            // measurements give the keys 1, 2 and 3, each with a one-item list.
            LinkedMeasurements.Clear();
            this.FiberCount = this.Measurements.Count;
            int i = 1;
            foreach (var measurement in this.Measurements)
            {
                List<IMeasurement> measurements = new List<IMeasurement>(1) { measurement };
                this.LinkedMeasurements.Add(i, measurements);
                i++;
            }
        }

        /// <summary>
        /// Sets the type of the file.
        /// </summary>
        private void SetFileType()
        {
            // If both lists are empty, FileType stays empty and the display type stays empty.
            if (resultOpmList.Count > 0 && resultPpmList.Count > 0)
            {
                FileType = "OPMPPM";
                this.fileTypeToShow = Resource.OPMPPM;
            }
            else if (resultOpmList.Count > 0)
            {
                FileType = "OPM";
                this.fileTypeToShow = Resource.OPM;
            }
            else if (resultPpmList.Count > 0)
            {
                FileType = "PPM";
                this.fileTypeToShow = Resource.PPM;
            }
        }

        /// <summary>
        /// Initializes the matching information.
        /// </summary>
        private void InitMatchingInfo() => MatchingInformation = new List<string>();

        /// <summary>
        /// Initializes the measurements.
        /// </summary>
        /// <param name="resultAllMeasurements">The result all measurements.</param>
        private void InitMeasurements(List<Measurement> resultAllMeasurements)
        {
            if (resultAllMeasurements.Count > 0)
            {
                foreach (var measurement in resultAllMeasurements)
                {
                    // Contains is checked against the OPM list first, so a measurement found in
                    // both lists is wrapped only as OPM. A measurement in neither list is skipped.
                    if (resultOpmList.Contains(measurement))
                    {
                        OpmMeasurements opmMeasurement = new OpmMeasurements(measurement, this);
                        this.Measurements.Add(opmMeasurement);
                    }
                    else if (resultPpmList.Contains(measurement))
                    {
                        PpmMeasurement ppmMeasurement = new PpmMeasurement(measurement, this);
                        this.Measurements.Add(ppmMeasurement);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the file window information.
        /// </summary>
        private void InitFileWindowInfo()
        {
            Field status;
            Field fileName;
            Field fileType;
            Field lastModifiedTime;
            Field filePath;
            Field fullFileName;

            // Uses Direction, which the constructor sets before this method is called.
            Field direction = new Field("Direction",
                        ServiceRepository.CommonResourceManager.GetString("Direction"),
                        Utilities.GetDirectionString(Direction));
            AddStatusFieldToFilesWindow(out status);
            AddFileNameFieldToFilesWindow(out fileName);
            AddTypeFieldToFilesWindow(out fileType);
            AddLastModifiedTimeFieldToFilesWindow(out lastModifiedTime);
            AddFolderFieldToFilesWindow(out filePath);
            AddFullFileNameFieldToFilesWindow(out fullFileName);
            // From here on, fileInfo is null. The folder, name, date and path fields must all be
            // built above this line.
            fileInfo = null;
            FieldCollection files = new FieldCollection();
            var includedMeasurements = string.Empty;
            if (Measurements != null && Measurements.Count > 0)
            {
                includedMeasurements = Utilities.GetIdentifiers(Measurements[0]);
            }

            Field includedmeasurements = new Field("Identifiers",
                                                   ServiceRepository.CommonResourceManager.GetString("Identifiers"), (object)includedMeasurements);
            files.Add(includedmeasurements);
            // The window info is only created once, on the first call.
            if (FileWindowInfo == null)
            {
                FileWindowInfo = new FilesWindowInfo(status, fileType, direction, fullFileName, files, fileName, lastModifiedTime, filePath);
            }

            List<string> fileWindowFieldNames;
            BuildFileWindowFieldNames(out fileWindowFieldNames, FileWindowInfo);
            
            // filterInfo is static, so the first file registers the field names under the filter
            // key for every instance. Later files do not replace them.
            if (!FilterInfo.ContainsKey(this.FilterString))
            {
                this.FilterInfo.Add(this.FilterString, fileWindowFieldNames);
            }
        }

        /// <summary>
        /// Adds the full file name field to files window.
        /// </summary>
        /// <param name="fullFileName">Name of the full file.</param>
        private void AddFullFileNameFieldToFilesWindow(out Field fullFileName)
        {
            fullFileName = new Field("FullFileName", "FullFileName", fileInfo.FullName);
        }

        /// <summary>
        /// Builds the file window field names.
        /// </summary>
        /// <param name="fileWindowFieldNames">The file window field names.</param>
        /// <param name="fileWindowInfo">The file window information.</param>
        private void BuildFileWindowFieldNames(out List<string> fileWindowFieldNames, FilesWindowInfo fileWindowInfo)
        {
            fileWindowFieldNames = new List<string>();
            // These are the captions in the order they are shown in the files window.
            fileWindowFieldNames.Add(fileWindowInfo.Status.Caption);
            fileWindowFieldNames.Add(fileWindowInfo.Type.Caption);
            fileWindowFieldNames.Add(fileWindowInfo.Direction.Caption);
            fileWindowFieldNames.Add(fileWindowInfo.Folder.Caption);
            fileWindowFieldNames.Add(fileWindowInfo.FileName.Caption);
            fileWindowFieldNames.Add(fileWindowInfo.DateModified.Caption);
            fileWindowFieldNames.Add(fileWindowInfo.FullFileName.Caption);
        }

        /// <summary>
        /// Adds the folder field to files window.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        private void AddFolderFieldToFilesWindow(out Field filePath)
        {
            filePath = new Field("Folder", resourceManager.GetString("Folder"), fileInfo.DirectoryName);
        }

        /// <summary>
        /// Adds the last modified time field to files window.
        /// </summary>
        /// <param name="dateModified">The date modified.</param>
        private void AddLastModifiedTimeFieldToFilesWindow(out Field dateModified)
        {
            StringBuilder timeStrBuf = OpmPpmFileProcessing.GetTime(fileInfo.LastWriteTime, FileType, "FILEWINDOW");
            dateModified = new Field("Date Modified", resourceManager.GetString("DateModified"), timeStrBuf.ToString());
        }

        /// <summary>
        /// Adds the type field to files window.
        /// </summary>
        /// <param name="type">The type.</param>
        private void AddTypeFieldToFilesWindow(out Field type)
        {

            type = new Field("Type", resourceManager.GetString("Type"), fileTypeToShow);
        }

        /// <summary>
        /// Adds the file name field to files window.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        private void AddFileNameFieldToFilesWindow(out Field fileName)
        {
            fileName = new Field("FileName", resourceManager.GetString("FileName"), fileInfo.Name);
        }

        /// <summary>
        /// Adds the status field to files window.
        /// </summary>
        /// <param name="status">The status.</param>
        private void AddStatusFieldToFilesWindow(out Field status)
        {
            string strStatus = OpmPpmFileProcessing.GetStatus(Status);
            status = new Field("Status", resourceManager.GetString("Status"), strStatus);
        }

        /// <summary>
        /// Initializes the measure status.
        /// </summary>
        private void InitializeMeasureStatus()
        {
            foreach (Measurement measurement in resultAllMeasurements)
            {
                foreach (Measure measure in measurement.MeasureList)
                {
                    // Every reading starts as Unused, so a reading that no grading branch matches
                    // keeps that status instead of a stale value.
                    measure.MeasureStatus = MeasureStatus.Unused;

                    // Every type other than Opm is graded by the PPM rules.
                    if (measure.MeasureType != MeasureType.Opm)
                    {
                        SetPpmMeasureStatus(measure);
                    }
                    else
                    {
                        SetOpmMeasureStatus(measure);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the OPM measure status.
        /// </summary>
        /// <param name="measure">The measure.</param>
        private void SetOpmMeasureStatus(Measure measure)
        {
            // With the minimum inactive, an OPM reading is always Unused. With it active, only the
            // Dbm and Dblo units are graded, and any other unit keeps the Unused set by the
            // caller.
            if (measure.Threshold.ActiveMinPower)
            {
                if (measure.PowerUnit == PowerUnit.dBm)
                {
                    // In dBm the absolute power is compared. A value equal to FailMinPower passes,
                    // which differs from the inclusive lower bound used for PPM readings.
                    if (measure.Power < measure.Threshold.FailMinPower)
                    {
                        measure.MeasureStatus = MeasureStatus.Fail;
                    }
                    else
                    {
                        measure.MeasureStatus = MeasureStatus.Pass;
                    }
                }

                if (measure.PowerUnit == PowerUnit.dB)
                {
                    // In relative units the relative power is compared against the same
                    // FailMinPower threshold.
                    if (measure.RelativePower < measure.Threshold.FailMinPower)
                    {
                        measure.MeasureStatus = MeasureStatus.Fail;
                        return;
                    }

                    measure.MeasureStatus = MeasureStatus.Pass;

                    return;
                }
            }
            else
            {
                measure.MeasureStatus = MeasureStatus.Unused;
            }
        }

        /// <summary>
        /// Sets the PPM measure status.
        /// </summary>
        /// <param name="measure">The measure.</param>
        private void SetPpmMeasureStatus(Measure measure)
        {
            measure.MeasureStatus = MeasureStatus.Unused;

            if (measure.MeasureType != MeasureType.Opm)
            {
                // A reading fails when it is above an active maximum or at or below an active
                // minimum. The lower bound is inclusive, so a power equal to FailMinPower fails.
                if ((measure.Power > measure.Threshold.FailMaxPower && measure.Threshold.ActiveMaxPower) || (measure.Power <= measure.Threshold.FailMinPower && measure.Threshold.ActiveMinPower))
                {
                    measure.MeasureStatus = MeasureStatus.Fail;
                }
                else if (measure.Power <= measure.Threshold.WarningMinPower && measure.Threshold.ActiveMinPower)
                {
                    if (measure.Power > measure.Threshold.FailMinPower && measure.Threshold.ActiveMinPower)
                    {
                        measure.MeasureStatus = MeasureStatus.Warning;
                    }
                }
                else if (measure.Power <= measure.Threshold.FailMaxPower && measure.Threshold.ActiveMaxPower)
                {
                    if (measure.Power > measure.Threshold.WarningMinPower && measure.Threshold.ActiveMinPower)
                    {
                        measure.MeasureStatus = MeasureStatus.Pass;
                    }
                }
                else
                {
                    measure.MeasureStatus = MeasureStatus.Unused;
                }
            }
        }

        /// <summary>
        /// Gets the OPM measurements.
        /// </summary>
        /// <param name="resultOpmMeasurements">The result OPM measurements.</param>
        /// <returns></returns>
        private List<IMeasurement> GetOpmMeasurements(List<Measurement> resultOpmMeasurements)
        {
            if (resultOpmMeasurements.Count > 0)
            {
                foreach (Measurement measurement in resultOpmMeasurements)
                {
                    var opmMeasurement = new OpmMeasurements(measurement, this);
                    this.OpmMeasurements.Add(opmMeasurement);
                }
            }

            return this.OpmMeasurements;
        }

        /// <summary>
        /// Gets the PPM measurements.
        /// </summary>
        /// <param name="resultPpmMeasurements">The result PPM measurements.</param>
        /// <returns></returns>
        private List<IMeasurement> GetPpmMeasurements(List<Measurement> resultPpmMeasurements)
        {
            if (resultPpmMeasurements.Count > 0)
            {
                foreach (Measurement measurement in resultPpmMeasurements)
                {
                    var ppmMeasurement = new PpmMeasurement(measurement, this);
                    this.PpmMeasurements.Add(ppmMeasurement);
                }
            }

            return this.PpmMeasurements;
        }

        /// <summary>
        /// Gets the measurement status.
        /// </summary>
        /// <param name="measurementIndex">Index of the measurement.</param>
        /// <returns></returns>
        private Verdict GetMeasurementStatus(int measurementIndex)
        {
            Verdict status = Verdict.None;

            // Scans the readings of one measurement: the first Fail returns Fail at once, Warning
            // overrides any earlier verdict, and Pass only upgrades NotSet. An Unused reading
            // resets the verdict to NotSet even after Pass or Warning, so the result depends on
            // the order of the readings.
            foreach (Measure measure in resultAllMeasurements[measurementIndex].MeasureList)
            {
                switch (measure.MeasureStatus)
                {
                    case MeasureStatus.Fail:
                        status = Verdict.Fail;
                        return status;
                    case MeasureStatus.Warning:
                        status = Verdict.Warning;
                        break;
                    case MeasureStatus.Pass:
                        switch (status)
                        {
                            case Verdict.Fail:
                            case Verdict.Warning:
                                break;
                            default:
                                status = Verdict.Pass;
                                break;
                        }

                        break;
                    case MeasureStatus.Unused:
                        status = Verdict.None;
                        break;
                }
            }

            return status;
        }

        /// <summary>
        /// Gets the PPM file status.
        /// </summary>
        /// <returns></returns>
        private Verdict GetPpmFileStatus()
        {
            // File-wide verdict over every reading of every measurement: the first Fail returns
            // immediately, Warning outranks Pass, and Unused never lowers an earlier Pass or
            // Warning. If all readings are Unused, or the file has none, the verdict stays NotSet.
            Verdict status = Verdict.None;

            // For example, readings Pass, Unused, Warning give Warning, and Unused, Pass give
            // Pass.
            foreach (Measurement measurement in resultAllMeasurements)
            {
                foreach (Measure measure in measurement.MeasureList)
                {
                    switch (measure.MeasureStatus)
                    {
                        case MeasureStatus.Fail:
                            status = Verdict.Fail;
                            return status;
                        case MeasureStatus.Warning:
                            status = Verdict.Warning;
                            break;
                        case MeasureStatus.Pass:
                            switch (status)
                            {
                                case Verdict.Fail:
                                case Verdict.Warning:
                                    break;
                                default:
                                    status = Verdict.Pass;
                                    break;
                            }

                            break;
                        case MeasureStatus.Unused:
                            switch (status)
                            {
                                case Verdict.Fail:
                                case Verdict.Warning:
                                    break;
                                default:
                                    if (status != Verdict.Pass)
                                    {
                                        status = Verdict.None;
                                    }

                                    break;
                            }

                            break;
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Gets the type of the selected measurement.
        /// </summary>
        /// <param name="measurementIndex">Index of the measurement.</param>
        /// <returns></returns>
        private string GetSelectedMeasurementType(int measurementIndex)
        {
            var measurementType = string.Empty;

            Measurement measurement = resultAllMeasurements[measurementIndex];
            if (resultOpmList.Contains(measurement))
            {
                measurementType = "OPM";
            }
            else if (resultPpmList.Contains(measurement))
            {
                measurementType = "PPM";
            }

            return measurementType;
        }

        /// <summary>
        /// Gets the type of the selected measurement.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <returns></returns>
        private string GetSelectedMeasurementType(Measurement measurement)
        {
            var measurementType = string.Empty;
            if (resultOpmList.Contains(measurement))
            {
                measurementType = "OPM";
            }
            else if (resultPpmList.Contains(measurement))
            {
                measurementType = "PPM";
            }

            return measurementType;
        }

        /// <summary>
        /// Gets the measurements that are selected in the measurement window.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IMeasurement> GetSelectedPpmMeasurements()
        {
            // Keeps the file's own order and drops selected measurements that belong to other
            // files.
            return Measurements.Where(measurement => measurementWindowServices.SelectedMeasurements.Contains(measurement));
        }

        #endregion Private Methods

        #region ITestFile Interface Members

        #region Properties
       
        /// <summary>
        /// Gets or sets a value indicating whether this instance is option save supported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is option save supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsOptionalSaveSupported { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is option save fields modified.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is option save fields modified; otherwise, <c>false</c>.
        /// </value>
        public bool IsOptionalSaveFieldsModified { get; set; }
        
        /// <summary>
        /// Gets or sets the instance id.
        /// </summary>
        /// <value>
        /// The instance id.
        /// </value>
        public string InstanceId { get; set; }

        /// <summary>
        /// Gets the OPM measurements.
        /// </summary>
        /// <value>
        /// The OPM measurements.
        /// </value>
        public List<IMeasurement> OpmMeasurements { get; set; } = new List<IMeasurement>();

        /// <summary>
        /// Gets the PPM measurements.
        /// </summary>
        /// <value>
        /// The PPM measurements.
        /// </value>
        public List<IMeasurement> PpmMeasurements { get; set; } = new List<IMeasurement>();

        /// <summary>
        /// Gets or sets the measurements.
        /// </summary>
        /// <value>
        /// The measurements.
        /// </value>
        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

        /// <summary>
        /// Gets or sets the linked measurements.
        /// </summary>
        /// <value>
        /// The linked measurements.
        /// </value>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public Verdict Status { get; set; } = Verdict.None;

        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        /// <value>
        /// The type of the file.
        /// </value>
        public string FileType { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the plug services.
        /// </summary>
        /// <value>
        /// The plug services.
        /// </value>
        public List<IPlugService> Service { get; set; } = new List<IPlugService>();

        /// <summary>
        /// Gets or sets the save as supported extensions.
        /// </summary>
        /// <value>
        /// The save as supported extensions.
        /// </value>
        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        /// <summary>
        /// Deletes the measurements from ppm.
        /// </summary>
        /// <param name="measurementsToBeDeleted">The measurements to be deleted.</param>
        /// <param name="strMessageResults">The message results.</param>
        /// <returns></returns>
        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults) => true;

        #region Plug specific Data

        /// <summary>
        /// Gets or sets the custom properties.
        /// </summary>
        /// <value>
        /// The custom properties.
        /// </value>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Gets or sets the primary plug service.
        /// </summary>
        /// <value>
        /// The primary plug service.
        /// </value>
        public IPlugService PrimaryPlugService { get; set; }

        /// <summary>
        /// Gets or sets the matching priority.
        /// </summary>
        /// <value>
        /// The matching priority.
        /// </value>
        public Ralsanex.FastReporter.ContractLayer.Enums.MatchingPriority MatchingPriority { get; set; } = Ralsanex.FastReporter.ContractLayer.Enums.MatchingPriority.NoPriority;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is direction change supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is direction change supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsDirectionChangeSupported { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is reverse direction matching supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is reverse direction matching supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsReverseDirectionMatchingSupported { get; set; }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is file in memory.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is file in memory; otherwise, <c>false</c>.
        /// </value>
        public bool IsFileInMemory { get; set; }

        /// <summary>
        /// Gets or sets the data reader object.
        /// </summary>
        /// <value>
        /// The data reader object.
        /// </value>
        public object DataReaderObject { get; set; }

        /// <summary>
        /// Gets the FilterString info.
        /// </summary>
        /// <value>
        /// The FilterString info.
        /// </value>
        public Dictionary<string, List<string>> FilterInfo
        {
            get
            {
                return filterInfo;
            }

            set
            {
                filterInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is modified.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is modified; otherwise, <c>false</c>.
        /// </value>
        public bool IsModified
        {
            get
            {
                return isModified;
            }

            set
            {
                // Only true is passed on to ModifiedForCheckIn. Clearing IsModified leaves the
                // check-in flag set.
                if (value)
                {
                    ModifiedForCheckIn = value;
                }

                isModified = value;
            }
        }

        /// <summary>
        /// Gets or sets the fiber count.
        /// </summary>
        /// <value>
        /// The fiber count.
        /// </value>
        public int FiberCount { get; set; }

        /// <summary>
        /// Gets or sets the files window information.
        /// </summary>
        /// <value>
        /// The files window information.
        /// </value>
        public FilesWindowInfo FileWindowInfo { get; set; }

        /// <summary>
        /// Gets or sets the maximum degree of parallelism for upload to exchange.
        /// </summary>
        /// <value>
        /// The maximum degree of parallelism for upload to exchange.
        /// </value>
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 10;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is reference file.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is reference file; otherwise, <c>false</c>.
        /// </value>
        private bool IsReferenceFile { get; set; }

        /// <summary>
        /// Gets or sets the matching information.
        /// </summary>
        /// <value>
        /// The matching information.
        /// </value>
        public List<string> MatchingInformation { get; set; }

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        /// <value>
        /// The direction.
        /// </value>
        public Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is save as supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is save as supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsSaveAsSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is save supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is save supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsSaveSupported { get; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is upload to exchange supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is upload to exchange supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsUploadToExchangeSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is export to json supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is export to json supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsExportToJsonSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is sor export supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is sor export supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsSorExportSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is text export supported.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is text export supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsTextExportSupported { get; set; }
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Updates the file direction.
        /// </summary>
        public void UpdateFileDirection() { }

        /// <summary>
        /// Gets the brief json data.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData() => new Dictionary<string, List<DorlerexExchangeComplementsInfo>>();

        /// <summary>
        /// Updates the test file.
        /// </summary>
        /// <param name="fields">The fields.</param>
        public void UpdateTestFile(List<Field> fields)
        {
            List<Field> identificationFields = new List<Field>();
            foreach (Field field in fields)
            {
                string name = field.Caption;
                // Captions are matched either against the localized resource text or against the
                // English literal, ignoring case. This maps a caption to the key that
                // UpdateOpticalData switches on.
                if (Common.Properties.Resources.OLT.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower() == "olt")
                {
                    name = "OLT";
                }
                else if (Common.Properties.Resources.ONT.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower() == "ont")
                {
                    name = "ONT";
                }
                else if (Common.Properties.Resources.LocationA.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower() == "location a")
                {
                    name = "Location A";
                }
                else if (Common.Properties.Resources.Location.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower() == "location")
                {
                    name = "location";
                }
                else if (!Utilities.IsCustomIdentifiersKey(field.Name))
                {
                    name = field.Name;
                }

                Field identificationField = new Field(name, field.Caption, field.Value);
                identificationFields.Add(identificationField);
            }

            // These flags are reset on every call, so the checks below depend only on this batch
            // of fields.
            containLocation = false;
            containLocationA = false;

            // With a single field, both flags stay false, and any location field is then written
            // as Location A.
            if (identificationFields.Count > 1)
            {
                foreach (Field field in identificationFields)
                {
                    if (Common.Properties.Resources.LocationA.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower() == "location a")
                    {
                        containLocationA = true;
                    }

                    if (Common.Properties.Resources.Location.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower() == "location")
                    {
                        containLocation = true;
                    }
                }
            }

            // Fields are applied in the order given. Each update writes to every selected
            // measurement in this file.
            foreach (Field field in identificationFields)
            {
                UpdateOpticalData(field);
            }

            // Setting this to true also sets ModifiedForCheckIn.
            IsModified = true;
        }

        /// <summary>
        /// Updates the optical data.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateOpticalData(Field field)
        {
            switch (field.Name)
            {
                case "Job ID":
                    UpdateJobId(field);
                    break;
                case "OLT":
                case "Identifiers0":
                    foreach (var measurement in GetSelectedPpmMeasurements())
                    {
                        measurement.UpdateMeasurements(new Field("OLT", field.Value));
                    }

                    break;
                case "ONT":
                case "Identifiers1":
                    foreach (var measurement in GetSelectedPpmMeasurements())
                    {
                        measurement.UpdateMeasurements(new Field("ONT", field.Value));
                    }

                    break;
                case "Customer":
                    UpdateCustomer(field);
                    break;
                case "Company":
                    UpdateCompany(field);
                    break;
                case "Operator A":
                    UpdateOperator(field);
                    break;
                case "Identifiers2":
                case "location":
                case "Location":
                case "location a":
                case "Location A":
                    // When both Location and Location A come in together, only the field named
                    // "Location" is written, and it is saved to Location A. This avoids writing
                    // the same target twice with different values.
                    if (containLocation && containLocationA)
                    {
                        if (!string.Equals(field.Name, "location", StringComparison.OrdinalIgnoreCase))
                        {
                            break;
                        }
                        foreach (var measurement in GetSelectedPpmMeasurements())
                        {
                            measurement.UpdateMeasurements(new Field("Location A", field.Value));
                        }
                    }
                    else
                    {
                        foreach (var measurement in GetSelectedPpmMeasurements())
                        {
                            measurement.UpdateMeasurements(new Field("Location A", field.Value));
                        }
                    }

                    break;
                case "Comments":
                    UpdateComments(field);
                    break;
            }
        }

        /// <summary>
        /// Updates the comments.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateComments(Field field)
        {
          
            foreach (var measurement in GetSelectedPpmMeasurements())
            {
                // The group and field keys are looked up through resource strings, so they must
                // match the captions the measurement data was built with.
                measurement.MeasurementData[resourceManager.GetString("Identification")]
                    .GroupsList[resourceManager.GetString("AdditionalInformation")].Fields["Comments"].Value = field.Value;

                // The edit is also written to the reader's Measurement so a later save carries it.
                // The cast expects the reader object to be a Measurement.
                Measurement opmReaderObject = measurement.MeasurementReaderObject as Measurement;
                opmReaderObject.Information.Comment = field.Value.ToString();
                // The edited measurement is queued so the measurement window redraws it.
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }
            

        /// <summary>
        /// Updates the operator.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateOperator(Field field)
        {

            foreach (var measurement in GetSelectedPpmMeasurements())
            {
                measurement.MeasurementData[resourceManager.GetString("Identification")]
                    .GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["Operator A"].Value = field.Value;

                // The operator is shown under the plug-specific "Operators" key, not under the id
                // fields used for company, customer and job.
                measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = field.Value;
                Measurement opmReaderObject = measurement.MeasurementReaderObject as Measurement;
                opmReaderObject.Information.Operator = field.Value.ToString();
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Updates the company.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateCompany(Field field)
        {
            foreach (var measurement in GetSelectedPpmMeasurements())
            {
                measurement.MeasurementData[resourceManager.GetString("Identification")]
                    .GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["Company"].Value = field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
                Measurement opmReaderObject = measurement.MeasurementReaderObject as Measurement;
                opmReaderObject.Information.Company = field.Value.ToString();
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Updates the customer.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateCustomer(Field field)
        {
            foreach (var measurement in GetSelectedPpmMeasurements())
            {
                measurement.MeasurementData[resourceManager.GetString("Identification")]
                    .GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["Customer"].Value = field.Value;

                measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
                Measurement opmReaderObject = measurement.MeasurementReaderObject as Measurement;
                opmReaderObject.Information.Customer = field.Value.ToString();
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Updates the job identifier.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateJobId(Field field)
        {
            foreach (var measurement in GetSelectedPpmMeasurements())
            {
                measurement.MeasurementData[resourceManager.GetString("Identification")]
                    .GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["Job ID"].Value = field.Value;

                Measurement opmReaderObject = measurement.MeasurementReaderObject as Measurement;
                opmReaderObject.Information.Job = field.Value.ToString();
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }
        #endregion

        #region ITestFileExchangeCommonProperties
        /// <summary>
        /// ITestFileExchange property holder
        /// </summary>
        public bool ModifiedForCheckIn { get; set; }
        /// <summary>
        /// Gets or sets the state of the ec.
        /// </summary>
        /// <value>
        /// The state of the ec.
        /// </value>
        public Ralsanex.FastReporter.ContractLayer.Enums.ServerState EcState { get; set; }
        #endregion

        #region ITestFileExchangeMethod

        /// <summary>
        /// Saves the file as.
        /// </summary>
        /// <param name="strNewFilePath">The new file path.</param>
        /// <param name="strSelectedFilter">The selected filter.</param>
        /// <param name="saveAsFilesList">The save as files list.</param>
        /// <param name="isOkToAllMessage">if set to <c>true</c> [is ok to all message].</param>
        /// <param name="isNoToAllMessage">if set to <c>true</c> [is no to all message].</param>
        /// <returns></returns>
        public bool SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            saveAsFilesList = new List<string>();
            var measurementsInOpm = ((Ralsanex.PPM350C.DataStorageReader.PpmDataFile)DataReaderObject).Results.OpmList;
            // Results is built with the PPM list first and the OPM list second, while the
            // constructor reads OpmList and PpmList by name. Keep the order the Results
            // constructor expects.
            var newData = new Results(((Ralsanex.PPM350C.DataStorageReader.PpmDataFile)DataReaderObject).Results.PpmList, measurementsInOpm);
            ((PpmDataFile)DataReaderObject).Save(strNewFilePath, newData);
            // Always returns true, and saveAsFilesList is always left empty.
            return true;
        }

        #endregion
        #endregion ITestFile Interface Members       

        #region Private Fields
        private readonly MeasurementCollection<Measurement> resultOpmList;
        private readonly MeasurementCollection<Measurement> resultPpmList;
        private readonly List<Measurement> resultAllMeasurements = new List<Measurement>();
        private string fileTypeToShow = string.Empty;
        private bool isModified;
        private FileInfo fileInfo;
        private static readonly IFastReporterServicesProvider FastReporterHaServices = ServiceRepository.FastReporterHaService;
        /// <summary>
        /// Static, so every PpmFile instance shares it.
        /// </summary>
        private static Dictionary<string, List<string>> filterInfo = new Dictionary<string, List<string>>();
        private bool containLocation;
        private bool containLocationA;
        private readonly ResourceManager resourceManager = OpmPpmFileProcessing.ResourceManager;
        /// <summary>
        /// Obtained from the static service provider when each instance is created. It supplies the
        /// selection that every field update acts on.
        /// </summary>
        private readonly IMeasurementWindowServices measurementWindowServices = FastReporterHaServices.GetService<IMeasurementWindowServices>();
        private string FilterString { get; } = OpmPpmFileProcessing.ResourceManager.GetString("AllTypes");
        #endregion Private Fields
    }
    #endregion
}
