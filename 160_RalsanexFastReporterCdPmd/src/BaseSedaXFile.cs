/*
 * Wraps a parsed SedaData object as a test file for the reporting host. Both constructors store
 * the measurement window services and then run one fixed setup sequence. The copying constructor
 * first adopts another file's measurements and services. Setup records the file name, read-only
 * flag and data object, and registers the .cdpmdx save filter. It then lets the subclass build
 * Measurements before deriving status, file-window fields, matching and filter info, and linking
 * all measurements under fiber 1. Identifier edits, saving and JSON export all work on the same
 * SedaData held in DataReaderObject.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.FastReporter.CdPmd.Properties;
using Ralsanex.FastReporter.Common;
using Utilities = Ralsanex.FastReporter.Common.Utilities;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.Seda;
using Ralsanex.Seda.Exchange;
using BaseResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.CdPmd
{
    /// <summary>
    /// Subclasses supply InitMeasurements, which is called from this base constructor, so it runs
    /// before the body of any derived constructor and must not depend on state that body sets.
    /// </summary>
    public abstract class BaseSedaXFile : ITestFile
    {
        /// <summary>
        /// Used only by UpdateTestFile, to queue this file's measurements for refresh after an
        /// identifier edit.
        /// </summary>
        private readonly IMeasurementWindowServices measurementWindowServices;

        protected BaseSedaXFile(SedaData sedaData, string fileName, IMeasurementWindowServices measurementWindowServices)
        {
            this.measurementWindowServices = measurementWindowServices;
            InitTestFile(sedaData, fileName);
        }

        /// <summary>
        /// Measurements and services are copied in before setup, so the subclass's InitMeasurements
        /// sees the adopted measurements already in the list. Each adopted measurement is
        /// re-pointed at this file. The explicit cast throws InvalidCastException if the source
        /// file's DataReaderObject is not a SedaData.
        /// </summary>
        protected BaseSedaXFile(ITestFile testFile, IMeasurementWindowServices measurementWindowServices)
        {
            this.measurementWindowServices = measurementWindowServices;
            Measurements.AddRange(testFile.Measurements);
            Service.AddRange(testFile.Service);
            foreach (IMeasurement iMeasurement in testFile.Measurements)
                iMeasurement.TestFile = this;
            InitTestFile((SedaData)testFile.DataReaderObject, testFile.FileName);
        }

        protected abstract void InitMeasurements();

        /// <summary>
        /// FileName must be assigned before InitTestFile runs, because InitFileWindowInfo builds a
        /// FileInfo from it and reads its name, folder and write time.
        /// </summary>
        private void InitTestFile(SedaData sedaData, string fileName)
        {
            FileName = fileName;
            IsReadOnly = Utilities.IsReadOnlyFile(fileName);
            DataReaderObject = sedaData;
            SetSaveAsSupportedExtensions();
            InitTestFile();
            CustomProperties.Add("TelemetryType", "SEDAx");
            CustomProperties.Add("UpdateIdentifiersOrderOnce", true);
        }

        private void SetSaveAsSupportedExtensions()
        {
            var saveFileFilter = $"{Resources.CDPMDFiles}(*.cdpmdx)|*.cdpmdx";
            // The Contains check keeps a second setup from adding a duplicate filter string to the
            // list.
            if (!SaveAsSupportedExtensions.Contains(saveFileFilter))
                SaveAsSupportedExtensions.Add(saveFileFilter);
        }

        /// <summary>
        /// The order matters: measurements must exist first, because the status calculation, the
        /// identifiers field (from Measurements[0]) and the fiber link all read them.
        /// </summary>
        private void InitTestFile()
        {
            InitMeasurements();
            InitFileWindowInfo();
            InitMatchingInfo();
            FillFilterInfo();
            CalculateFiberCount();
        }

        private void CalculateFiberCount()
        {
            // Key 1 maps to the same list object as Measurements, not a copy, so measurements
            // added later also appear under fiber 1.
            FiberCount = 1;
            LinkedMeasurements.Add(FiberCount, Measurements);
        }

        private void InitMatchingInfo()
        {
            MatchingInformation = new List<string>
            {
                BaseResources.FiberId
            };
        }

        private void FillFilterInfo()
        {
            // Registers the column captions offered when filtering under the All Types entry.
            var allTypesInfo = new List<string> { BaseResources.Status, BaseResources.FileName, BaseResources.Type, BaseResources.Direction, BaseResources.DateModified, BaseResources.Folder};
            FilterInfo.Add(BaseResources.AllTypes, allTypesInfo);
        }

        private void InitFileWindowInfo()
        {
            // Sets Status on this file first, because the status field on the next line reads it.
            CdPmdStatusCalculation.SetFileStatus(this);

            var statusField = new Field("Status", BaseResources.Status, CdPmdStatusCalculation.GetStatus(Status));
            var typeField = new Field("Type", BaseResources.Type, FileType);
            var directionField = new Field("Direction", BaseResources.Direction, Utilities.GetDirectionString(Direction));
            var fullFileNameField = new Field("FullFileName", "FullFileName", FileName);

            var fileInfo = new FileInfo(FileName);
            Field fileNameField = new Field("FileName", BaseResources.FileName, fileInfo.Name);
            var dateModified = CdPmdDateTimeUtilities.GetTime(fileInfo.LastWriteTime, FileType, "FILEWINDOW");
            Field dateModifiedField = new Field("Date Modified", BaseResources.DateModified, dateModified.ToString());
            Field folderField = new Field("Folder", BaseResources.Folder, fileInfo.DirectoryName);

            var fieldCollection = new FieldCollection();
            // With no measurements, the Identifiers field shows an empty string rather than
            // failing on Measurements[0].
            var identifierValue = string.Empty;
            if (Measurements != null && Measurements.Count > 0)
            {
                identifierValue = Utilities.GetIdentifiers(Measurements[0]);
            }
            var identifiersField = new Field("Identifiers", BaseResources.Identifiers, identifierValue);
            fieldCollection.Add(identifiersField);

            // The ??= keeps any FilesWindowInfo that is already set; during construction it starts
            // null, so it is assigned here once.
            FileWindowInfo ??= new FilesWindowInfo(statusField, typeField, directionField, fullFileNameField, fieldCollection, fileNameField, dateModifiedField, folderField);
        }

        public string FileName { get; set; }

        public object DataReaderObject { get; set; }

        public string FileType { get; set; } = "CDPMD";

        public bool IsReadOnly { get; set; }

        public bool IsFileInMemory { get; set; }

        public FilesWindowInfo FileWindowInfo { get; set; }

        public bool IsModified { get; set; }

        public bool IsTextExportSupported { get; set; }

        public bool IsOptionalSaveSupported { get; set; }

        public bool IsOptionalSaveFieldsModified { get; set; }

        public bool ModifiedForCheckIn { get; set; }

        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        public int FiberCount { get; set; }

        public Verdict Status { get; set; }

        /// <summary>
        /// Deletion is not offered, so this returns false and leaves the message untouched.
        /// </summary>
        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults) => false;
        public ServerState EcState { get; set; }

        public MeasurementDirection Direction { get; set; } = MeasurementDirection.Inter;

        /// <summary>
        /// Each field is passed in order to the identification update, and then every measurement
        /// is queued for refresh and rebuilt. IsModified becomes true even when the field list is
        /// empty.
        /// </summary>
        public void UpdateTestFile(List<Field> fields)
        {
            foreach (var eachField in fields)
            {
                CdPmdIdentificationInformation.UpdateIdentificationInformation(this, eachField);
            }
            measurementWindowServices.MeasurementsToRefresh.AddRange(Measurements);
            foreach (IMeasurement measurement in Measurements)
            {
                measurement.BuildMeasurementData();
            }

            IsModified = true;
        }

        public bool IsDirectionChangeSupported { get; set; }

        public bool IsReverseDirectionMatchingSupported { get; set; }

        public MatchingPriority MatchingPriority { get; set; }

        public string InstanceId { get; set; }

        public IPlugService PrimaryPlugService { get; set; }

        public bool IsSaveAsSupported { get; set; } = true;

        public bool IsUploadToExchangeSupported { get; set; } = true;

        public bool IsExportToJsonSupported { get; set; } = true;

        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 10;

        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        public bool IsSaveSupported { get; } = true;

        /// <summary>
        /// The selected filter and the OK/No-to-all flags are ignored, saveAsFilesList stays empty,
        /// and the result is true unless the save call throws.
        /// </summary>
        public bool SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage,
            ref bool isNoToAllMessage)
        {
            saveAsFilesList = new List<string>();
            CdPmdFileOperations.SaveSedaXFile((SedaData) DataReaderObject, strNewFilePath);
            return true;
        }

        public List<IPlugService> Service { get; set; } = new List<IPlugService>();

        public void UpdateFileDirection()
        {
        }

        public List<string> MatchingInformation { get; set; } = new List<string>();

        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Returns one entry: its key is the JSON text of the data object, and its value is a
        /// single complements record built from the bare file name and the full path.
        /// </summary>
        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>
            {
                {ExchangeJsonExporter.ConvertSedaDataObjectToJsonString((SedaData) DataReaderObject),
                    new List<DorlerexExchangeComplementsInfo>
                    {
                        new DorlerexExchangeComplementsInfo(Path.GetFileName(FileName), FileName, null)
                    }
                }
            };
        }
    }
}
