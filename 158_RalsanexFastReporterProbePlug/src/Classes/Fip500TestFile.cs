/*
 * Wraps one FIP500 optical measurement loaded from disk as a test file for the reporter's file
 * window, editing, saving and exchange upload. The constructor runs a fixed order of steps. It
 * fills the file-window fields, builds at most one Fip500Measurement from the loaded data, and
 * then decides the save-as filters and upload support from the file extension. UpdateTestFile
 * pushes edited fields into the measurements and the underlying OpticalMeasurement and queues
 * those measurements for refresh. GetBriefJsonData serializes the whole loaded object and lists
 * the files that travel with it on upload.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.IO;

using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Helpers;

using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Probe.FIP500;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// Property initializers run before the constructor body, so Measurements, FilterInfo and
    /// LinkedMeasurements are already non-null lists or dictionaries when InitFileWindowInfo and
    /// InitMeasurements use them.
    /// </summary>
    internal sealed class Fip500TestFile : ITestFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Fip500TestFile"/> class.
        /// </summary>
        /// <param name="opticalMeasurement">The optical measurement.</param>
        /// <param name="fileName">Name of the file.</param>
        public Fip500TestFile(OpticalMeasurement opticalMeasurement, string fileName)
        {
            //set the name of the file
            FileName = fileName;
            // The loaded object is kept as object. Later methods cast it back to
            // OpticalMeasurement with as, and serialize it as a whole for exchange.
            DataReaderObject = opticalMeasurement;
            IsReadOnly = Utilities.IsReadOnlyFile(FileName);
            // Direction is set before InitFileWindowInfo because the direction field is built from
            // it.
            Direction = MeasurementDirection.Unknown;
            FileType = "FIP";
            //initialize test file info for files window
            InitFileWindowInfo();
            //read the measurements from file
            InitMeasurements(opticalMeasurement);
            // Extension checks use case-sensitive string Equals, so "scan.FIP" is treated as a
            // non-fip file. For a .fip source only the .fip save-as filter is offered, and upload
            // to exchange is disabled.
            AddSaveAsSupportedExtensions(Path.GetExtension(fileName).Equals(".fip"));
            IsUploadToExchangeSupported = !Path.GetExtension(fileName).Equals(".fip");
        }

        /// <summary>
        /// Initializes the file window information for this test file
        /// </summary>
        private void InitFileWindowInfo()
        {
            // A null result here only skips the status update; the remaining fields are still
            // built from FileName and the settings.
            var opticalMeasurement = DataReaderObject as OpticalMeasurement;
            var applicationSetting = ServiceRepository.ApplicationSetting;
            if (opticalMeasurement != null)
                {
                    // Status is set from the measurement's global verdict before the status field
                    // is built. If DataReaderObject is not an OpticalMeasurement, Status keeps its
                    // default of Verdict.Undetermined.
                    Status = FipStatusCalculation.ConvertVerdict(opticalMeasurement.GlobalVerdict);
                }
            //set the status field to the correct value
            var statusField = new Field("Status", Resources.Status, FipStatusCalculation.GetStatus(Status));

            //update type
            var typeField = new Field("Type", Resources.Type, FileType);

            //update direction
            var directionField = new Field("Direction", Resources.Direction, Utilities.GetDirectionString(Direction));
            // FileInfo gives the short name, the folder and the last write time shown in the
            // window; FileName is expected to be a usable path.
            FileInfo file = new FileInfo(FileName);
            //update the filename
            var fileNameField = new Field("FileName", Resources.FileName, file.Name);

            // The label is a literal string rather than a resource, so it is not localized.
            var fullFileNameField = new Field("FullFileName", "FullFileName", FileName);

            //update the folder field
            var folderField = new Field("Folder", Resources.Folder, file.DirectoryName);
            var dateModifiedField = new Field("Date Modified",
                                   Resources.DateModified,
                                   Utilities.GetTime(file.LastWriteTime, applicationSetting.ShowTimeDifference, applicationSetting.TimeFormat));

            //update the identifiers field
            var customFields = new FieldCollection();
            // InitFileWindowInfo runs before InitMeasurements in the constructor, so Measurements
            // is still empty at that point and the identifiers field is built from the empty
            // string.
            var strIdentifiers = string.Empty;
            if (Measurements != null && Measurements.Count > 0)
            {
                strIdentifiers = Utilities.GetIdentifiers(Measurements[0]);
            }
            var identifiersField = new Field("Identifiers", Resources.Identifiers, strIdentifiers);
            customFields.Add(identifiersField);
            //update filter info for this testfile
            if (!FilterInfo.ContainsKey(Resources.AllTypes))
            {
                // The filter list is added only once under the AllTypes key, so calling this
                // method again does not throw on a duplicate dictionary key.
                var filterInfo = BuildFileWindowFilterStrings();
                FilterInfo.Add(Resources.AllTypes, filterInfo);
            }

            FileWindowInfo = new FilesWindowInfo(statusField, typeField, directionField,
                                                 fullFileNameField, customFields,
                                                 fileNameField, dateModifiedField, folderField);
        }

        /// <summary>
        /// Build Filter List
        /// </summary>
        /// <returns></returns>
        private static List<string> BuildFileWindowFilterStrings()
        {
            // Six column labels in window order; the identifiers column is a custom field and is
            // not in this list.
            var filterItems = new List<string>
                                  {
                                      Resources.Status,
                                      Resources.Type,
                                      Resources.Direction,
                                      Resources.FileName,
                                      Resources.Folder,
                                      Resources.DateModified
                                  };

            return filterItems;
        }

        /// <summary>
        /// Initializes all of the measurements for this test file
        /// </summary>
        /// <param name="opticalMeasurement">The optical measurement.</param>
        private void InitMeasurements(OpticalMeasurement opticalMeasurement)
        {
            // With no measurement data, no measurement is created, LinkedMeasurements stays empty
            // and FiberCount stays 0.
            if (opticalMeasurement.Measurement == null)
            {
                return;
            }

            // The measurement receives this test file, so it is built after FileName and
            // DataReaderObject are set.
            var measurement = new Fip500Measurement(this);
            Measurements.Add(measurement);
            // Key 1 holds a reference to the same Measurements list, not a copy, so later changes
            // to Measurements also appear under this key.
            LinkedMeasurements.Add(1, Measurements);
            //update FiberCount
            FiberCount = 1;
        }

        #region Properties

        public string FileName { get; set; }

        public object DataReaderObject { get; set; }

        public string FileType { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsFileInMemory { get; set; }

        public FilesWindowInfo FileWindowInfo { get; set; }

        public bool IsModified { get; set; }

        public MeasurementDirection Direction { get; set; }

        public bool IsSaveAsSupported { get; set; }

        public bool IsUploadToExchangeSupported { get; set; }

        public bool IsTextExportSupported { get; set; }
        public bool IsOptionalSaveSupported { get; set; }

        public bool IsOptionalSaveFieldsModified { get; set; }

        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        public bool IsExportToJsonSupported { get; set; } = true;

        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 8;
        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        /// <summary>
        /// Determines whether support for "Save" operation to fip file or not.
        /// </summary>
        public bool IsSaveSupported { get; } = true;

        public bool ModifiedForCheckIn { get; set; }

        /// <summary>
        /// Gets or sets the service.
        /// </summary>
        public List<IPlugService> Service { get; set; } = new();

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public Verdict Status { get; set; } = Verdict.Undetermined;

        public int FiberCount { get; set; }

        public List<string> MatchingInformation { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets the linked measurements.
        /// </summary>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new();

        /// <summary>
        /// The delete measurements.
        /// </summary>
        /// <param name="measurementsToBeDeleted">The measurements to be deleted.</param>
        /// <param name="strMessageResults">The str message results.</param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            return true;
        }

        public ServerState EcState { get; set; }

        /// <summary>
        /// Fields are applied in list order. Even an empty list marks the file modified and queues
        /// its measurements for refresh.
        /// </summary>
        public void UpdateTestFile(List<Field> fields)
        {
            var opticalMeasurement = DataReaderObject as OpticalMeasurement;

            foreach (var item in fields)
            {
                // Custom identifier fields go to every measurement and skip the general and
                // documentation updates below.
                if (item is CustomIdentifierField)
                {
                    foreach (var measurement in this.Measurements)
                    {
                        (measurement).UpdateMeasurements(item);
                    }

                    continue;
                }

                // Other fields update both the general identifiers of the loaded
                // OpticalMeasurement and the documentation of all measurements.
                GeneralIdentification.UpdateGeneralIdentifiers(item, opticalMeasurement);
                GeneralIdentification.UpdateDocumentation(item, Measurements);
            }

            IsModified = true;
            // The measurements are appended to a shared refresh list, so the measurement window
            // redraws them with the new values.
            ServiceRepository.MeasurementWindowServices.MeasurementsToRefresh.AddRange(this.Measurements);
        }

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        public bool IsDirectionChangeSupported { get; set; }

        public bool IsReverseDirectionMatchingSupported { get; set; }

        public MatchingPriority MatchingPriority { get; set; }

        public string InstanceId { get; set; }

        public IPlugService PrimaryPlugService { get; set; }

        #endregion

        public bool SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            // Only one file is written, so no extra paths are reported back. The filter argument
            // and the yes-to-all and no-to-all flags are not used.
            saveAsFilesList = new List<string>();
            // This needs at least one measurement; with an empty Measurements list the index
            // throws ArgumentOutOfRangeException.
            return FipFileOperations.SaveFip500File(Measurements[0], strNewFilePath, true);
        }

        public void UpdateFileDirection()
        {


        }

        #region Exchange
        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            try
            {
                var serializationOptions = SerializationHelper.CreateJsonSerializerOptions();
                // The whole loaded object is serialized with the shared serializer options, not
                // just the measurement wrapper.
                var jsonFileContents = JsonSerializer.Serialize(DataReaderObject, serializationOptions);
                List<DorlerexExchangeComplementsInfo> dorlerexExchangeComplementsInfoList = new();
                AddFipComplements(dorlerexExchangeComplementsInfoList);
                // The JSON text itself is the dictionary key, mapped to the list of files that go
                // with it, so the result holds at most one entry.
                return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>()
                    {
                        { jsonFileContents, dorlerexExchangeComplementsInfoList }
                    };

            }
            catch (Exception)
            {
                // Any failure in serialization or in collecting complements yields an empty
                // dictionary instead of an exception.
                return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>();
            }
        }

        private void AddFipComplements(List<DorlerexExchangeComplementsInfo> exchangeComplementsInfo)
        {
            // The first complement is always the test file itself: its short name and its full
            // path.
            exchangeComplementsInfo.Add(new DorlerexExchangeComplementsInfo(Path.GetFileName(FileName), FileName, null));
            // A relative path returned here is resolved by File.Exists against the process's
            // current directory.
            var relativePath = FipFileOperations.GetImageFileName(Measurements[0]);
            // The image archive is added only when a path is returned, the file exists, and the
            // test file is not a .fip file.
            if (string.IsNullOrEmpty(relativePath) || !File.Exists(relativePath) ||
                Path.GetExtension(FileName).Equals(".fip")) return;

            if (Path.GetExtension(FileName).Equals(".gz"))
            {
                // For "probe.json.gz" the first strip gives "probe.json" and the second gives
                // "probe", so the archive is named "probe.tar.gz".
                var intermediateFileName = Path.GetFileNameWithoutExtension(FileName);
                exchangeComplementsInfo.Add(new DorlerexExchangeComplementsInfo
                    (Path.GetFileNameWithoutExtension(intermediateFileName) + ".tar.gz", relativePath, null));
            }
            else
            {
                // For "probe.json" one strip gives "probe", which produces the same "probe.tar.gz"
                // name as the .gz case.
                exchangeComplementsInfo.Add(new DorlerexExchangeComplementsInfo(
                    Path.GetFileNameWithoutExtension(FileName) + ".tar.gz", relativePath, null));
            }
        }
        #endregion

        private void AddSaveAsSupportedExtensions(bool isFipExtension)
        {
            // Save-as is turned off only in TP6000 operating mode; the filter list below is filled
            // either way.
            IsSaveAsSupported = ServiceRepository.FeatureController.Mode != OperatingMode.TP6000;
            // Each entry is a file-dialog filter string of the form "label(*.ext)|*.ext".
            var extensionFilter = $"{Properties.Resources.ProbeFiles}(*.json)|*.json";
            // The Contains checks keep the list free of duplicates if this method runs more than
            // once.
            if(!SaveAsSupportedExtensions.Contains(extensionFilter) && !isFipExtension)
                SaveAsSupportedExtensions.Add(extensionFilter);

            extensionFilter = $"{Properties.Resources.ProbeFiles}(*.json.gz)|*.json.gz";
            if(!SaveAsSupportedExtensions.Contains(extensionFilter) && !isFipExtension)
                SaveAsSupportedExtensions.Add(extensionFilter);

            // The .fip filter is always added, so a non-fip file ends up with json, json.gz and
            // fip filters in that order, and a .fip file gets only the fip one.
            extensionFilter = $"{Properties.Resources.ProbeFiles}(*.fip)|*.fip";
            if(!SaveAsSupportedExtensions.Contains(extensionFilter))
                SaveAsSupportedExtensions.Add(extensionFilter);
        }
    }
}
