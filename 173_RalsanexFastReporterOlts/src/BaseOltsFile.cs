using Com.Dorlerex.Models;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olts.Cidm.Olts;
using Ralsanex.Oltsx;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Olts
{
    /// <summary>
    /// BaseOltsFile object
    /// </summary>
    public abstract class BaseOltsFile : ITestFile, ITestFileStatus
    {
        #region Private Fields

        private readonly IApplicationSetting applicationSetting;
        private readonly IFastReporterServicesProvider fastReporterServices;
        private readonly IMeasurementWindowServices measurementWindowServices;
        private bool containLocation;
        private bool containLocationA;
        private Verdict status = Verdict.Unknown;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Gets the custom properties.
        /// </summary>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Gets or sets the maximum degree of parallelism for upload to exchange.
        /// </summary>
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 4;

        /// <summary>
        /// Gets or sets the extensions supported by save as.
        /// </summary>
        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets the data reader object.
        /// </summary>
        /// <value>The data reader object.</value>
        public Object DataReaderObject { get; set; }

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        /// <value>The direction.</value>
        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets the state of the ec.
        /// </summary>
        /// <value>The state of the ec.</value>
        public ServerState EcState { get; set; }

        /// <summary>
        /// Gets or sets the number of fibers
        /// </summary>
        public Int32 FiberCount { get; set; }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        /// <value>The type of the file.</value>
        public string FileType { get; set; }

        /// <summary>
        /// Gets or sets the window info for project explorer.
        /// </summary>
        /// <value>The window info.</value>
        public FilesWindowInfo FileWindowInfo { get; set; }

        /// <summary>
        /// Gets or sets the filter info that supports sorting of project explorer list.
        /// </summary>
        /// <value><c>Dictionary</c> object.</value>
        public Dictionary<String, List<string>> FilterInfo { get; set; }

        /// <summary>
        /// Gets or sets the instance id.
        /// </summary>
        /// <value>The instance id.</value>
        public string InstanceId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is direction change supported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is direction change supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsDirectionChangeSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is file in memory.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is file in memory; otherwise, <c>false</c>.
        /// </value>
        public bool IsFileInMemory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the modified.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is modified; otherwise, <c>false</c>.
        /// </value>
        public bool IsModified { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a file or the selected measurements within a file can be modified any of
        /// the optional save fields, which were specified as the only fields to able to be modified to a file marked as <see cref="IsReadOnly"/>
        /// </summary>
        public bool IsOptionalSaveFieldsModified { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is optional save supported].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is optional save supported]; otherwise, <c>false</c>.
        /// </value>
        public bool IsOptionalSaveSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets a value indicating whether reverse direction matching is supported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is direction matching is supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsReverseDirectionMatchingSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the save as is supported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is <c>SaveAs</c> supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsSaveAsSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the save is supported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is save supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsSaveSupported { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the upload to exchange is supported.
        /// </summary>
        /// <value>
        ///  <c>true</c> if this instance is upload to exchange supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsUploadToExchangeSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the export to json is supported.
        /// </summary>
        /// <value>
        ///  <c>true</c> if this instance is export to json supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsExportToJsonSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the text export is supported.
        /// </summary>
        /// <value>
        ///  <c>true</c> if this instance is text export supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsTextExportSupported { get; set; }

        /// <summary>
        /// Gets or sets the linked measurements.
        /// </summary>
        /// <value>The linked measurements.</value>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; }

        /// <summary>
        /// Gets or sets the matching information.
        /// </summary>
        /// <value>The matching information.</value>
        public List<String> MatchingInformation { get; set; }

        /// <summary>
        /// Gets or sets the matching priority.
        /// </summary>
        /// <value>The matching priority.</value>
        public MatchingPriority MatchingPriority { get; set; }

        /// <summary>
        /// Gets or sets the measurements.
        /// </summary>
        /// <value>The Measurements.</value>
        public List<IMeasurement> Measurements { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the modified for check in.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is modified for check in; otherwise, <c>false</c>.
        /// </value>
        public bool ModifiedForCheckIn { get; set; }

        /// <summary>
        /// Gets or sets the plug services.
        /// </summary>
        public List<IPlugService> Service { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public Verdict Status { get; set; }

        /// <summary>
        /// Gets or sets the primary plug service.
        /// </summary>
        public IPlugService PrimaryPlugService { get; set; }

        /// <summary>
        /// Saves the file as.
        /// </summary>
        /// <param name="strNewFilePath">
        /// New name of the file.
        /// </param>
        /// <param name="strSelectedFilter">
        /// The super filter.
        /// </param>
        /// <param name="saveAsFilesList">
        /// List of file names that are saved as.
        /// </param>
        /// <param name="isOkToAllMessage">
        /// The ok to all message.
        /// </param>
        /// <param name="isNoToAllMessage">
        /// The No To all message.
        /// </param>
        /// <returns>
        /// Returns boolean value.
        /// </returns>
        bool ITestFile.SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<String> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            saveAsFilesList = new List<String>();
            if (!saveAsFilesList.Contains(strNewFilePath))
                saveAsFilesList.Add(strNewFilePath);

            // A .json target writes nothing here. The path is still listed and true is returned.
            if (Path.GetExtension(strNewFilePath) != ".json")
            {
                SaveOltsData(() => OltsStorage.Save(DataReaderObject as OltsData, strNewFilePath, true));
            }

            return true;
        }

        /// <summary>
        /// Runs Save As's save of the OltsData as held in memory; a plug-in that holds values otherwise than its
        /// file does hands them back around it.
        /// </summary>
        /// <param name="save">The save.</param>
        protected virtual void SaveOltsData(Action save)
        {
            save();
        }

        #endregion Public Properties

        #region Protected constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseOltsFile"/> class.
        /// </summary>
        /// <param name="dataReaderObject">The data reader object.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="fastReporterServices">The services provider.</param>
        protected BaseOltsFile(OltsData dataReaderObject, string fileName, MeasurementDirection direction, IFastReporterServicesProvider fastReporterServices)
        {
            // InitializeTestFile creates the collections (Measurements, LinkedMeasurements,
            // FilterInfo, Service) that every later step fills, so it must run first.
            this.FileName = fileName;
            InitializeTestFile();
            this.DataReaderObject = dataReaderObject;
            this.fastReporterServices = fastReporterServices;
            applicationSetting = fastReporterServices.GetService<IApplicationSetting>();
            this.measurementWindowServices = fastReporterServices.GetService<IMeasurementWindowServices>();
            IsReadOnly = Utilities.IsReadOnlyFile(FileName);
            // Measurements must be filled before the status, window info, fiber count and JSON
            // support are derived from them below.
            InitMeasurements(dataReaderObject);

            foreach (var measurement in Measurements)
            {
                SetFileStatus();
            }

            IsReverseDirectionMatchingSupported = false;
            // InitFileWindowInfo reads Status, FileType and Direction, so it runs after the status
            // and after InitMeasurements has had a chance to set type and direction.
            InitFileWindowInfo();
            CalculateFiberCount();
            UpdateSaveAsSupported();
            IsJsonExportAndUploadJsonSupported(dataReaderObject);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseOltsFile"/> class.
        /// </summary>
        /// <param name="testFile">The test file.</param>
        /// <param name="fastReporterServices">The services provider.</param>
        protected BaseOltsFile(ITestFile testFile, IFastReporterServicesProvider fastReporterServices)
        {
            this.FileName = testFile.FileName;
            InitializeTestFile();
            OltsData dataReaderObject = testFile.DataReaderObject as OltsData;
            this.DataReaderObject = dataReaderObject;
            this.fastReporterServices = fastReporterServices;
            applicationSetting = fastReporterServices.GetService<IApplicationSetting>();
            this.measurementWindowServices = fastReporterServices.GetService<IMeasurementWindowServices>();
            // Service and Measurements are copied from the source file into the lists that
            // InitializeTestFile just created.
            Service.AddRange(testFile.Service);
            IsReadOnly = Utilities.IsReadOnlyFile(FileName);
            Direction = testFile.Direction;
            Measurements.AddRange(testFile.Measurements);

            InitMeasurements(dataReaderObject);
            // Links are rebuilt by CalculateFiberCount below, so no entries carried over may
            // remain here.
            LinkedMeasurements.Clear();

            foreach (var measurement in Measurements)
            {
                SetFileStatus();
                // The copied measurements are re-parented to this file.
                measurement.TestFile = this;
            }

            IsReverseDirectionMatchingSupported = fastReporterServices.GetService<IMatchingService>()
                .InvertedMatchingSupport;
            InitFileWindowInfo();
            CalculateFiberCount();
            UpdateSaveAsSupported();
            IsJsonExportAndUploadJsonSupported(dataReaderObject);
        }

        /// <summary>
        /// Initializes the measurements from the data reader object.
        /// </summary>
        /// <param name="dataReaderObject">The data reader object.</param>
        protected abstract void InitMeasurements(OltsData dataReaderObject);

        /// <summary>
        /// A function to set if Json Export And UploadJson is supported
        /// </summary>
        /// <param name="dataReaderObject">The data reader object.</param>
        private void IsJsonExportAndUploadJsonSupported(OltsData dataReaderObject)
        {
            // Files that hold any duplex measure support neither JSON export nor upload, whatever
            // the first measurement is.
            if (((OpticalData)dataReaderObject).Measures.Any(m => m is OltsDuplexMeasurement))
            {
                IsExportToJsonSupported = IsUploadToExchangeSupported = false;
                return;
            }

            // JSON export and upload depend only on the first measurement's reader type. An empty
            // file gets false.
            IsExportToJsonSupported = IsUploadToExchangeSupported = Measurements.Count > 0 && Measurements[0].MeasurementReaderObject is OltsMeasurement;
        }

        /// <summary>
        /// Sets the file status.
        /// </summary>
        public void SetFileStatus()
        {
            // The file passes only when every measurement is Pass. With no measurements isPass
            // stays true, so an empty file reports Pass.
            bool isPass = true;
            bool isFail = false;
            this.status = Verdict.Unknown;

            foreach (var measurement in Measurements)
            {
                if (measurement.Status != Verdict.Pass)
                {
                    isPass = false;
                }

                if (measurement.Status == Verdict.Fail)
                {
                    isFail = true;
                }
            }

            if (isPass)
            {
                this.status = Verdict.Pass;
            }
            else
            {
                // When not every measurement passes, any single Fail decides the verdict.
                // Otherwise, for example with a mix of Pass and Unknown, the verdict is Unknown.
                if (isFail)
                {
                    this.status = Verdict.Fail;
                }
                else
                {
                    this.status = Verdict.Unknown;
                }
            }

            Status = status;

            // FileWindowInfo is still null during construction until InitFileWindowInfo runs, so
            // only the Status property is set at that point.
            if (FileWindowInfo != null)
            {
                    FileWindowInfo.Status.Value = GetStatus(status);
            }
        }
        private void UpdateSaveAsSupported()
        {
            // Save As offers the same family as the source file: .jolts for .jolts files, and
            // .olts for anything else. The comparison ignores case.
            string extension = string.Format(Path.GetExtension(FileName).ToLower() == ".jolts" ? "{0}(*.jolts)|*.jolts" : "{0}(*.olts)|*.olts", Properties.Resource.OltsFiles);
            // The check avoids adding the same filter twice.
            if (!SaveAsSupportedExtensions.Contains(extension))
                SaveAsSupportedExtensions.Add(extension);
        }

        #endregion Protected constructors
        #region Private Methods

        /// <summary>
        /// Calculates the fiber count and create the linked measurement database.
        /// </summary>
        private void CalculateFiberCount()
        {
            // Measurements that share one non-empty Link Guid count as a single fiber. Each
            // unlinked measurement counts as a fiber of its own.
            Dictionary<Guid, List<IMeasurement>> GuidUniqueMeasurements = new Dictionary<Guid, List<IMeasurement>>();

            var uniquefiberCounter = 0;
            List<int> fiberCountList = new List<int>();
            foreach (var measurement in Measurements)
            {
                if (((Measure)measurement.MeasurementReaderObject).Link == Guid.Empty)
                {
                    // Each new fiber takes the next running number, so the keys in
                    // LinkedMeasurements follow the order of Measurements.
                    uniquefiberCounter++;
                    List<IMeasurement> measurements = new List<IMeasurement>();
                    measurements.Add(measurement);
                    if (!LinkedMeasurements.ContainsKey(uniquefiberCounter))
                    {
                        LinkedMeasurements.Add(uniquefiberCounter, measurements);
                    }
                }
                else if (GuidUniqueMeasurements.ContainsKey(((Measure)measurement.MeasurementReaderObject).Link))
                {
                    GuidUniqueMeasurements[((Measure)measurement.MeasurementReaderObject).Link].Add(measurement);
                }
                else
                {
                    List<IMeasurement> mList = new List<IMeasurement>() { measurement };
                    GuidUniqueMeasurements.Add(((Measure)measurement.MeasurementReaderObject).Link, mList);
                    uniquefiberCounter++;
                    // This keeps the fiber number that was reserved for the link's first
                    // measurement, so the linked group can be keyed with it after the loop.
                    fiberCountList.Add(uniquefiberCounter);
                }
            }

            int count = 0;
            // Linked groups get the keys recorded in fiberCountList, in the order their first
            // measurement appeared. For example, if the measurements are [unlinked, link X, link
            // X, unlinked, link Y], then X gets key 2 and Y gets key 5, while the unlinked ones
            // get keys 1 and 4.
            foreach (var keyValuePair in GuidUniqueMeasurements.Where(keyValuePair => !LinkedMeasurements.ContainsKey(fiberCountList[count])))
            {
                LinkedMeasurements.Add(fiberCountList[count], keyValuePair.Value);
                count++;
            }

            // The total counts unlinked measurements plus distinct links. For example, 2 unlinked
            // plus 2 links gives 5.
            this.FiberCount = uniquefiberCounter;
        }

        /// <summary>
        /// Inits the information for loading into project explorer.
        /// </summary>
        private void InitFileWindowInfo()
        {
            List<string> listTypes = new List<string>() { Resources.Status, Resources.Type, Resources.Direction, Resources.FileName, Resources.Folder, Resources.DateModified };
            FilterInfo.Add(Resources.AllTypes, listTypes);

            var statusField = new Field("Status", Resources.Status, GetStatus(this.Status));
            var typeField = new Field("Type", Resources.Type, FileType);
            var directionField = new Field("Direction", Resources.Direction, Utilities.GetDirectionString(Direction));

            FileInfo info = new FileInfo(FileName);
            var fileNameField = new Field("FileName", Resources.FileName, info.Name);
            var fullfileNameField = new Field("FullFileName", "FullFileName", FileName);
            var folderField = new Field("Folder", Resources.Folder, info.DirectoryName);
            var dateModifiedField = new Field("Date Modified", Resources.DateModified, Utilities.GetTime(info.LastWriteTime, applicationSetting.ShowTimeDifference, applicationSetting.TimeFormat));
            FieldCollection pluginSpecificFileWindowFields = new FieldCollection();
            string identifiers = string.Empty;
            if (Measurements?.Count > 0)
            {
                identifiers = Utilities.GetIdentifiers(Measurements[0]);
            }

            var identifiersField = new Field("Identifiers", Resources.Identifiers, identifiers);
            pluginSpecificFileWindowFields.Add(identifiersField);

            this.FileWindowInfo = new FilesWindowInfo(statusField, typeField, directionField, fullfileNameField, pluginSpecificFileWindowFields, fileNameField, dateModifiedField, folderField);
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>
        /// Returns the status.
        /// </returns>
        private static object GetStatus(Verdict status)
        {
            switch (status)
            {
                case Verdict.Pass:
                    return Resources.StatusPass;
                case Verdict.Fail:
                    return Resources.StatusFail;
                default:
                    return Resources.StatusUnknown;
            }
        }

        /// <summary>
        /// Inits the information.
        /// </summary>
        private void InitializeTestFile()
        {
            this.FiberCount = 1;
            this.Status = Verdict.Unknown;
            this.Service = new List<IPlugService>();
            this.Measurements = new List<IMeasurement>();
            this.MatchingInformation = new List<string>();
            this.Direction = MeasurementDirection.Bidir;
            this.FileType = "OLTS";
            this.FilterInfo = new Dictionary<String, List<string>>();
            this.IsSaveSupported = true;
            this.IsSaveAsSupported = true;
            this.LinkedMeasurements = new Dictionary<int, List<IMeasurement>>();
            this.IsDirectionChangeSupported = false;
            this.MatchingPriority = MatchingPriority.NoPriority;
        }

        /// <summary>
        /// Sets the file type direction.
        /// </summary>
        /// <param name="containsBidir">if set to <c>true</c> [contains bidir].</param>
        /// <param name="containsDuplex">if set to <c>true</c> [contains duplex].</param>
        /// <param name="containsOpm">if set to <c>true</c> [contains OPM].</param>
        /// <param name="containsLoss">if set to <c>true</c> [contains loss].</param>
        protected void SetFileTypeDirection(bool containsBidir, bool containsDuplex, Boolean containsOpm, Boolean containsLoss)
        {
            // Branch order sets the precedence. Duplex plus bidir gives Mixed. Any other pairing
            // with bidir or duplex gives Oneway. Duplex or bidir alone gives its own type. Only
            // files without either take their direction from the first measurement.
            if (containsDuplex && containsBidir)
            {
                FileType = "OLTS";
                this.Direction = MeasurementDirection.Mixed;
            }
            else if (containsOpm && containsBidir)
            {
                FileType = "OLTS";
                this.Direction = MeasurementDirection.Oneway;
            }
            else if (containsLoss && containsBidir)
            {
                FileType = "OLTS";
                this.Direction = MeasurementDirection.Oneway;
            }
            else if (containsOpm && containsDuplex)
            {
                FileType = "OLTS";
                this.Direction = MeasurementDirection.Oneway;
            }
            else if (containsLoss && containsDuplex)
            {
                FileType = "OLTS";
                this.Direction = MeasurementDirection.Oneway;
            }
            else if (containsDuplex)
            {
                FileType = "OLTS Duplex";
                this.Direction = MeasurementDirection.Duplex;
            }
            else if (containsBidir)
            {
                FileType = "OLTS Bidir";
                Direction = MeasurementDirection.Oneway;
            }
            else if (containsOpm && containsLoss)
            {
                FileType = "OLTS";
                // With no measurements, the Direction already set is kept.
                if (Measurements.Count > 0)
                {
                    Direction = Measurements[0].Direction;
                }
            }
            else if (containsOpm)
            {
                FileType = "OPM";
                if (Measurements.Count > 0)
                {
                    Direction = Measurements[0].Direction;
                }
            }
            else if (containsLoss)
            {
                FileType = "OLTS";
                if (Measurements.Count > 0)
                {
                    Direction = Measurements[0].Direction;
                }
            }
        }
        #endregion Private Methods
        #region Public Methods

        /// <summary>
        /// Deletes the measurements.
        /// </summary>
        /// <param name="measurementsToBeDeleted">The measurements to be deleted.</param>
        /// <param name="strMessageResults">String containing message result.</param>
        /// <returns>
        /// Returns boolean value.
        /// </returns>
        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            bool Isdeleted = false, changeDuplextoSingle = false, isDeletesingleduplex = false, flag = false;

            if (DataReaderObject is OpticalData sourceOpticalData)
            {
                var beforeDeletemeasurecount = sourceOpticalData.Measures.Count;
                var containsDuplex = false;
                foreach (var measurement in Measurements.ToArray())
                {
                    if (measurementsToBeDeleted.Contains(measurement))
                    {
                        var oltsmeasure = measurement.MeasurementReaderObject as Measure;
                        // When only one measure is left in the data, nothing is removed. Only the
                        // single-duplex case below is reported.
                        if (sourceOpticalData.Measures.Count > 1)
                        {
                            if (sourceOpticalData.Measures.Contains(oltsmeasure))
                            {
                                sourceOpticalData.Measures.Remove(oltsmeasure);
                                Measurements.Remove(measurement);
                                RemoveFromLinkedMeasurement(measurement);
                                flag = true;
                            }
                            else
                            {
                                // The measurement is not a top-level measure, so the code looks
                                // for the duplex measure that holds it as Fiber1 or Fiber2. The
                                // whole duplex is removed, along with the sibling fiber's
                                // measurement.
                                foreach (var data in sourceOpticalData.Measures.ToArray())
                                {
                                    var dupData = data as OltsDuplexMeasurement;

                                    if (dupData != null)
                                    {
                                        containsDuplex = true;
                                        if ((dupData.Fiber1).Equals(oltsmeasure))
                                        {
                                            sourceOpticalData.Measures.Remove(dupData);
                                            Measurements.Remove(measurement);
                                            RemoveFromLinkedMeasurement(measurement);
                                            // The sibling fiber loses its measurement too.
                                            // changeDuplextoSingle then triggers the notice shown
                                            // to the user after the loop.
                                            IMeasurement measurementAssociated = Measurements.FirstOrDefault(m => m.MeasurementReaderObject.Equals(dupData.Fiber2));
                                            if (measurementAssociated != null)
                                            {
                                                Measurements.Remove(measurementAssociated);
                                                RemoveFromLinkedMeasurement(measurementAssociated);
                                                changeDuplextoSingle = true;
                                            }
                                        }

                                        if ((dupData.Fiber2).Equals(oltsmeasure))
                                        {
                                            sourceOpticalData.Measures.Remove(dupData);
                                            Measurements.Remove(measurement);
                                            RemoveFromLinkedMeasurement(measurement);
                                            IMeasurement measurementAssociated = Measurements.FirstOrDefault(m => m.MeasurementReaderObject.Equals(dupData.Fiber1));

                                            if (measurementAssociated != null)
                                            {
                                                Measurements.Remove(measurementAssociated);
                                                RemoveFromLinkedMeasurement(measurementAssociated);
                                                changeDuplextoSingle = true;
                                            }
                                        }
                                    }
                                }

                                flag = true;
                            }
                        }
                        else
                        {
                            // This case applies only when the data held a single duplex measure
                            // before deletion and exactly one file is selected in the file window.
                            if (beforeDeletemeasurecount == 1 && sourceOpticalData.Measures[0] is OltsDuplexMeasurement)

                            {
                                var fileWindowServices = fastReporterServices.GetService<IFileWindowServices>();
                                if (fileWindowServices.SelectedFiles.Count == 1)
                                {
                                    isDeletesingleduplex = true;
                                }
                            }
                        }
                    }
                }

                if (changeDuplextoSingle && containsDuplex)
                {
                    var message = fastReporterServices.GetService<ResourceManager>().GetString("DuplexMeasurementDelete_Message");
                    // When several files are selected, the user can choose OK to all. The choice
                    // travels through strMessageResults so later files skip the dialog.
                    if (fastReporterServices.GetService<IFileWindowServices>().SelectedFiles.Count > 1)
                    {
                        if (strMessageResults != Properties.Resource.OKtoAll)
                        {
                            var dialog = new MessageDialog(SystemIcons.Information, Application.ProductName, message, Properties.Resource.OK, new[] { Properties.Resource.OK, Properties.Resource.OKtoAll });
                            dialog.ShowDialog();
                            strMessageResults = dialog.SelectedButtonText;
                        }
                    }
                    else
                        MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // A single-duplex file returns true after this notice, even though nothing was
            // removed.
            if (isDeletesingleduplex)
            {
                MessageBox.Show(Properties.Resource.SingleDuplexDeleting_ErrMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Isdeleted = true;
            }

            // Status is reset even when nothing was deleted. When a deletion happened,
            // SetFileStatus recomputes it right after.
            Status = Verdict.Unknown;
            if (flag)
            {
                SetFileStatus();

                bool bContainsBidir = false;
                bool bContainsDuplex = false;
                bool bContainsOpm = false;
                bool bContainsLoss = false;

                // After deletion, type and direction are derived again from the measures that
                // remain. A power meter measure in dBm counts as loss and stops the scan at once.
                foreach (Measure olts in ((OltsData)this.DataReaderObject).Measures)
                {
                    if (olts is OltsMeasurement)
                    {
                        bContainsBidir = true;
                    }
                    else
                    {
                        if (olts is OltsDuplexMeasurement oltsduplex)
                        {
                            if (oltsduplex.HasBidirResults())
                            {
                                bContainsBidir = true;
                            }
                            else
                            {
                                bContainsDuplex = true;
                            }
                        }
                        else
                        {
                            if (olts is PMMeasure)
                            {
                                PMMeasure pmMeasure = olts as PMMeasure;
                                // Only the first reading's unit is checked to classify the power
                                // meter measure.
                                if (pmMeasure != null && pmMeasure.Measures[0].MeasurementUnit == PMMeasureData.MeasureUnit.Dbm)
                                {
                                    bContainsLoss = true;
                                    break;
                                }
                            }

                            bContainsOpm = true;
                        }
                    }
                }

                SetFileTypeDirection(bContainsBidir, bContainsDuplex, bContainsOpm, bContainsLoss);
                FileWindowInfo.Status.Value = GetStatus(Status);
                FileWindowInfo.Type.Value = FileType;
                FileWindowInfo.Direction.Value = Utilities.GetDirectionString(Direction);
                IsModified = true;
                return true;
            }

            return Isdeleted;
        }

        /// <summary>
        /// Removes from linked measurement.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        private void RemoveFromLinkedMeasurement(IMeasurement measurement)
        {
            // Only the first group that holds the measurement is removed, and the fiber count
            // drops by one for the whole group.
            foreach (var keyValue in LinkedMeasurements.Where(item => item.Value.Contains(measurement)))
            {
                this.LinkedMeasurements.Remove(keyValue.Key);
                this.FiberCount--;
                return;
            }
        }

        /// <summary>
        /// A function to generate Cidm json for Uploading to FDC
        /// </summary>
        /// <returns>The brief json strings with their complements.</returns>
        public Dictionary<String, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            Dictionary<String, List<DorlerexExchangeComplementsInfo>> fileComplements = new Dictionary<string, List<DorlerexExchangeComplementsInfo>>();
            foreach (var measurement in Measurements)
            {
                // Only measurements selected in the measurement window are exported.
                if (!fastReporterServices.GetService<IMeasurementWindowServices>().SelectedMeasurements.Contains(measurement))
                {
                    continue;
                }

                OltsOpticalMeasurement serializableOpticalMeasurement = OltsToJsonConverter.ToOpticalMeasurement(measurement.MeasurementReaderObject as OltsMeasurement);

                // The full file path is attached only when the file holds a single measurement.
                // Otherwise only the file name is given.
                if (Measurements.Count == 1)
                {
                    // Each entry is keyed by the brief JSON string, so two measurements with
                    // identical brief JSON cannot both be added.
                    fileComplements.Add(OltsToJsonConverter.ToOpticalMeasurementJsonString(serializableOpticalMeasurement.brief), new List<DorlerexExchangeComplementsInfo> { new DorlerexExchangeComplementsInfo(Path.GetFileName(FileName), FileName) });
                }
                else
                {
                    fileComplements.Add(OltsToJsonConverter.ToOpticalMeasurementJsonString(serializableOpticalMeasurement.brief), new List<DorlerexExchangeComplementsInfo> { new DorlerexExchangeComplementsInfo(Path.GetFileName(FileName)) });
                }
            }

            return fileComplements;
        }
        #endregion Public Methods

        #region update fileWindowInfo  

        /// <summary>
        /// Updates the test file.
        /// </summary>
        /// <param name="fields">The field.</param>
        public void UpdateTestFile(List<Field> fields)
        {
            containLocation = false;
            containLocationA = false;
            var containLocationField = false;
            var containLocationAField = false;

            // Presence of Location and Location A is taken from the first measurement's
            // identifiers only, and it requires at least one measurement.
            GroupsCollection groupsCollection = Measurements[0].MeasurementData;
            if ((groupsCollection != null) && (groupsCollection.Count > 0))
            {
                foreach (Field customField in Measurements[0].MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields)
                {
                    // The scan stops once both captions have been found.
                    if (containLocationField && containLocationAField)
                    {
                        break;
                    }

                    // Captions are matched both against the localized resource and against the
                    // fixed English text, ignoring case.
                    if ((Resources.LocationA.ToLower() == customField.Caption.ToLower()) || (customField.Caption.ToLower() == "location a"))
                    {
                        containLocationAField = true;
                    }

                    if ((Resources.Location.ToLower() == customField.Caption.ToLower()) || customField.Caption.ToLower() == "location")
                    {
                        containLocationField = true;
                    }
                }
            }

            foreach (var field in fields)
            {
                if (Resources.LocationA.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                {
                    containLocationA = true;
                }

                if ((Resources.Location.ToLower() == field.Caption.ToLower()) || field.Caption.ToLower() == "location")
                {
                    containLocation = true;
                }
            }

            foreach (var field in fields)
            {
                if (field is CustomIdentifierField)
                {
                    // A custom identifier whose caption is "Value" goes only to the selected
                    // measurements. Any other custom identifier goes to every measurement.
                    if (field.Caption == "Value")
                    {
                        foreach (IMeasurement measurement in Measurements)
                        {
                            if (measurementWindowServices.SelectedMeasurements.Contains(measurement))
                            {
                                measurement.UpdateMeasurements(field);
                                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                            }
                        }
                    }
                    else
                    {
                        foreach (IMeasurement measurement in Measurements)
                        {
                            measurement.UpdateMeasurements(field);
                            measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                        }
                    }
                }
                else
                {
                    //In OLTS view JSON, there is a custom identifier "Location" repeated as regular parameter.
                    //When the JSON is loaded in memory, the duplicated "Location" parameter is stored  as "Location0",
                    //breaking auto documentation for Location since it is not updated in the exported output.
                    //This keeps track of "Location", adding updated custom parameter into
                    //the respective Location or LocationA field in exported JSON.
                    if ((Resources.Location.ToLower() == field.Caption.ToLower()) || field.Caption.ToLower() == "location")
                    {
                        // When the measurement has only a Location A identifier, an edited
                        // Location value is written into Location A, and the reverse applies
                        // below. This keeps the single stored location in step with the edit.
                        if (containLocationAField && !containLocationField)
                        {
                            UpdateForAutoDocumentation(new Field("Location A", "Location A", field.DisplayValue));
                        }
                        else
                        {
                            UpdateOpticalData(field);
                        }
                    }
                    else if ((Resources.LocationA.ToLower() == field.Caption.ToLower()) || field.Caption.ToLower() == "location a")
                    {
                        if (containLocationField && !containLocationAField)
                        {
                            UpdateForAutoDocumentation(new Field("location", "location", field.DisplayValue));
                        }
                        else
                        {
                            UpdateOpticalData(field);
                        }
                    }
                    else
                    {
                        UpdateOpticalData(field);
                    }
                }
            }
            IsModified = true;
        }

        /// <summary>
        /// Updates for auto documentation.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateForAutoDocumentation(Field field)
        {
            foreach (IMeasurement measurement in Measurements)
            {
                if ((measurement.MeasurementData != null) && (measurement.MeasurementData.Count > 0))
                {
                    // Only the first matching custom identifier in each measurement is updated. It
                    // is rewritten as a "Value" field named after that identifier.
                    foreach (Field fieldToBeUpdate in measurement.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields.OfType<CustomIdentifierField>().Where(customIdentifierField => string.Equals(customIdentifierField.Caption, field.Caption, StringComparison.CurrentCultureIgnoreCase) || CompareIdentifiers(customIdentifierField, field)).Select(customIdentifierField => new Field(customIdentifierField.Name, "Value", field.Value)))
                    {
                        measurement.UpdateMeasurements(fieldToBeUpdate);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Compares the identifiers.
        /// </summary>
        /// <param name="customIdentifierField">The custom identifier field.</param>
        /// <param name="field">The field.</param>
        /// <returns>Returns boolean values</returns>
        private bool CompareIdentifiers(CustomIdentifierField customIdentifierField, Field field)
        {
            //below code is added for handling duplicate cases.
            var doesFieldMatch = false;
            // Each pair matches when both captions name the same identifier, in either localized
            // or English form, ignoring case.
            if (((Resources.FiberId.ToLower() == field.Caption.ToLower()) || (field.Caption.ToLower() == "fiber id")) && ((Resources.FiberId.ToLower() == customIdentifierField.Caption.ToLower()) || (customIdentifierField.Caption.ToLower() == "fiber id")))
            {
                doesFieldMatch = true;
            }
            else if (((Resources.CABLE_ID.ToLower() == field.Caption.ToLower()) || (field.Caption.ToLower() == "cable id")) && ((Resources.CABLE_ID.ToLower() == customIdentifierField.Caption.ToLower()) || (customIdentifierField.Caption.ToLower() == "cable id")))
            {
                doesFieldMatch = true;
            }
            else if (((Resources.LocationA.ToLower() == field.Caption.ToLower()) || (field.Caption.ToLower() == "location a")) && ((Resources.LocationA.ToLower() == customIdentifierField.Caption.ToLower()) || (customIdentifierField.Caption.ToLower() == "location a")))
            {
                doesFieldMatch = true;
            }
            else if (((Resources.LocationB.ToLower() == field.Caption.ToLower()) || (field.Caption.ToLower() == "location b")) && ((Resources.LocationB.ToLower() == customIdentifierField.Caption.ToLower()) || (customIdentifierField.Caption.ToLower() == "location b")))
            {
                doesFieldMatch = true;
            }
            else if (((Resources.Location.ToLower() == field.Caption.ToLower()) || (field.Caption.ToLower() == "location")) && ((Resources.Location.ToLower() == customIdentifierField.Caption.ToLower()) || (customIdentifierField.Caption.ToLower() == "location")))
            {
                doesFieldMatch = true;
            }
            else if (((Resources.ConnectorID.ToLower() == field.Caption.ToLower()) || (field.Caption.ToLower() == "connector id")) && ((Resources.ConnectorID.ToLower() == customIdentifierField.Caption.ToLower()) || (customIdentifierField.Caption.ToLower() == "connector id")))
            {
                doesFieldMatch = true;
            }

            return doesFieldMatch;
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
                case "Customer":
                    UpdateCustomer(field);
                    break;
                case "Company":
                    UpdateCompany(field);
                    break;
                case "Operator A":
                    UpdateOperatorA(field);
                    break;
                case "Operator B":
                    UpdateOperatorB(field);
                    break;
                case "Comments":
                    // Comments change only the measurements selected in the measurement window.
                    foreach (var measurement in Measurements)
                    {
                        if (measurementWindowServices.SelectedMeasurements.Contains(measurement))
                        {
                            UpdateAdditionalComments(field, measurement);
                        }
                    }
                    break;
                // Identifiers0 to Identifiers4 go by caption to the matching custom identifier of
                // every measurement.
                case "Identifiers0":
                case "Identifiers1":
                case "Identifiers2":
                case "Identifiers3":
                case "Identifiers4":
                    {
                        UpdateForAutoDocumentation(field);
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Updates the additional comments.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="measurement">The measurement.</param>
        private void UpdateAdditionalComments(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as Measure;
            // The comment is assigned only when it differs from the shown value. The displayed
            // field is always updated.
            if (measure != null && measure.Comment != field.DisplayValue)
            {
                measure.Comment = field.DisplayValue;
            }

            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.AdditionalInformation].Fields[field.Name].Value = field.Value;
        }

        /// <summary>
        /// Updates the job identifier.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateJobId(Field field)
        {
            // The refresh queue is filled first. Field Job ID needs no operator or identifier
            // recalculation there.
            MeasurementsToRefresh(field);
            foreach (IMeasurement measurement in Measurements)
            {
                var oltsMeasure = (measurement.MeasurementReaderObject as Measure);
                UpdateJobId(field, oltsMeasure);
            }

            UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "Job ID");
        }

        /// <summary>
        /// Updates the job identifier.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="measure">The measure.</param>
        private void UpdateJobId(Field field, Measure measure)
        {
            // The comparison uses DisplayValue, but the stored value is field.Value as text.
            if (measure.JobInformation.Id != field.DisplayValue)
            {
                measure.JobInformation.Id = field.Value.ToString();
            }
        }

        /// <summary>
        /// Updates the customer.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateCustomer(Field field)
        {
            MeasurementsToRefresh(field);
            foreach (IMeasurement measurement in Measurements)
            {
                var oltsMeasure = (measurement.MeasurementReaderObject as Measure);
                UpdateCustomer(field, oltsMeasure);
            }

            UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "Customer");
        }
        /// <summary>
        /// Updates the customer.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="measure">The measure.</param>
        private static void UpdateCustomer(Field field, Measure measure)
        {
            if (measure.JobInformation.CustomerName != field.DisplayValue)
            {
                measure.JobInformation.CustomerName = field.Value.ToString();
            }
        }

        /// <summary>
        /// Updates the company.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateCompany(Field field)
        {
            MeasurementsToRefresh(field);
            foreach (IMeasurement measurement in Measurements)
            {
                var oltsMeasure = (measurement.MeasurementReaderObject as Measure);
                UpdateCompany(field, oltsMeasure);
            }

            UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "Company");
        }

        /// <summary>
        /// Updates the company.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="measure">The measure.</param>
        private static void UpdateCompany(Field field, Measure measure)
        {
            if (measure.JobInformation.CompanyName != field.DisplayValue)
            {
                measure.JobInformation.CompanyName = field.Value.ToString();
            }
        }

        /// <summary>
        /// Updates the operator a.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateOperatorA(Field field)
        {
            foreach (IMeasurement measurement in Measurements)
            {
                var oltsMeasure = (measurement.MeasurementReaderObject as Measure);
                UpdateOperatorA(field, oltsMeasure);
            }

            UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "OperatorA");
            // The operator display is rebuilt only after every measurement and its data fields
            // hold the new name, because GetOperators reads those fields.
            MeasurementsToRefresh(field);
        }

        /// <summary>
        /// Updates the operator b.
        /// </summary>
        /// <param name="field">The field.</param>
        private void UpdateOperatorB(Field field)
        {
            foreach (var measurement in Measurements)
            {
                var oltsMeasure = measurement.MeasurementReaderObject as Measure;
                if (oltsMeasure != null && oltsMeasure.OperatorB != field.DisplayValue)
                {
                    oltsMeasure.OperatorB = field.Value.ToString();
                }

                // The field lookup is keyed by field.Name, so a name that is absent from General
                // identification fails here.
                measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields[field.Name].Value = field.Value;
            }

            MeasurementsToRefresh(field);
        }

        /// <summary>
        /// Updates the operator a.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="measure">The measure.</param>
        private static void UpdateOperatorA(Field field, Measure measure)
        {
            if (measure.OperatorA != field.DisplayValue)
            {
                measure.OperatorA = field.Value.ToString();
            }
        }

        /// <summary>
        /// Update the matching fields.
        /// </summary>
        /// <param name="measurement">matched measurement.</param>
        protected void UpdateMatchingFields(IMeasurement measurement)
        {
            // An empty Match field is sent to the measurement's update.
            Field matchField = new Field("Match", string.Empty);
            measurement.UpdateMeasurements(matchField);
        }
        /// <summary>
        /// Measurements to refresh.
        /// </summary>
        /// <param name="field">The field.</param>
        private void MeasurementsToRefresh(Field field)
        {
            foreach (IMeasurement measurement in Measurements)
            {
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                switch (field.Name)
                {
                    case "Operator A":
                    case "Operator B":
                        {
                            // The Operators column joins Operator A and B from this measurement's
                            // own fields.
                            var pluginSpecificFields = measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields;
                            measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = GetOperators(pluginSpecificFields);
                        }

                        break;
                }

                switch (field.Name)
                {
                    case "Identifiers1":
                    case "Identifiers0":
                    case "Identifiers2":
                    case "Identifiers3":
                        {
                            // Only Identifiers2 also refreshes the Locations column. All four
                            // refresh the identifier summaries of the measurement and of the file.
                            if (field.Name == "Identifiers2")
                            {
                                var pluginSpecificFields = measurement.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields;
                                measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = GetLocation(pluginSpecificFields);
                            }

                            measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);
                            if (measurement.TestFile.FileWindowInfo != null && measurement.TestFile.FileWindowInfo.PlugSpecificFields != null && measurement.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                            {
                                // The file's summary always reflects its first measurement.
                                measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement.TestFile.Measurements[0]);
                            }
                        }

                        break;
                }

                if (field.Name == "Unit Serial Number")
                {
                    measurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit Serial Number"].Value = field.DisplayValue;
                    measurement.MeasurementWindowInfo.PlugSpecificFields["A_B_SERIAL_NUMBER"].Value = field.DisplayValue;
                }

                if (field.Name == "Unit model")
                {
                    measurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit model"].Value = field.DisplayValue;
                    measurement.MeasurementWindowInfo.PlugSpecificFields["A_B_MODEL"].Value = field.DisplayValue;
                }
            }
        }

        /// <summary>
        /// Gets the location.
        /// </summary>
        /// <param name="fields">The fields.</param>
        /// <returns>Returns string value</returns>
        private string GetLocation(FieldCollection fields)
        {
            string locations = string.Empty;
            // This joins the values of the Location A, Location and Location B captions with ";".
            // For example, "A1" and "B2" give "A1;B2". Empty values are kept, so an empty first
            // value followed by "B2" gives "B2".
            foreach (var item in fields.Where(item => string.Equals(Resources.LocationA, item.Caption, StringComparison.CurrentCultureIgnoreCase) || string.Equals(Resources.Location, item.Caption, StringComparison.CurrentCultureIgnoreCase) || string.Equals(Resources.LocationB, item.Caption, StringComparison.CurrentCultureIgnoreCase)))
            {
                if (string.IsNullOrEmpty(locations))
                {
                    locations = item.DisplayValue;
                }
                else
                {
                    locations += $";{item.DisplayValue}";
                }
            }

            return locations;
        }

        /// <summary>
        /// Gets the operators.
        /// </summary>
        /// <param name="fields">The fields.</param>
        /// <returns>Returns string value</returns>
        private string GetOperators(FieldCollection fields)
        {
            string locations = string.Empty;
            foreach (Field item in fields)
            {
                // This joins the values of the Operator A and B captions with "; ". For example,
                // "Ann" and "Bo" give "Ann; Bo". Empty later values are skipped.
                if ((Resources.OperatorA.ToLower() == item.Caption.ToLower()) || (Resources.OperatorB.ToLower() == item.Caption.ToLower()))

                {
                    if (string.IsNullOrEmpty(locations))
                    {
                        locations = item.DisplayValue;
                    }
                    else if (!string.IsNullOrEmpty(item.DisplayValue))
                    {
                        locations += "; " + item.DisplayValue;
                    }
                }
            }

            return locations;
        }

        /// <summary>
        /// Updates the automatic documentation referenced fields.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="measurementDataKeyName">Name of the measurement data key.</param>
        /// <param name="groupListKeyName">Name of the group list key.</param>
        /// <param name="measurementsIdFieldsKeyName">Name of the measurements identifier fields key.</param>
        private void UpdateAutoDocReferencedFields(Field field, string measurementDataKeyName, string groupListKeyName, string measurementsIdFieldsKeyName)
        {
            foreach (IMeasurement measurement in Measurements)
            {
                // The data and group keys are localized through the resource manager, while the
                // window column key is used as given.
                ResourceManager resourceManager = fastReporterServices.GetService<ResourceManager>();

                measurement.MeasurementData[resourceManager.GetString(measurementDataKeyName)].GroupsList[resourceManager.GetString(groupListKeyName)].Fields[field.Name].Value = field.Value;
                switch (field.Name)
                {
                    case "Job ID":
                    case "Customer":
                    case "Company":
                        {
                            // Only job, customer and company also appear in the measurement
                            // window's ID columns.
                            measurement.MeasurementWindowInfo.MeasurementsIdFields[measurementsIdFieldsKeyName].Value = field.Value;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Updates the file direction.
        /// </summary>
        public void UpdateFileDirection()
        {   
        }
        #endregion update file window info       
    }
}
