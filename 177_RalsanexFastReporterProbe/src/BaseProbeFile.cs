/*
 * Wraps a loaded optical probe data object as a test file for the files window. Both constructors
 * set defaults and take or derive the direction, let the subclass build Measurements through
 * InitMeasurements, fold the measurement verdicts into one file status, build the file window
 * fields and group measurements into fibers. The first constructor also converts data for which
 * IsCmaxV1 is true with ConvertToCmaxV2. UpdateTestFile routes edited fields either to custom
 * identifier fields or through UpdateOpticalData. That path writes into the underlying measures,
 * mirrors values into each measurement's data tables and window fields, and queues measurements
 * for refresh on the shared measurement window service. The service fields set in LoadServices are
 * read by InitFileWindowInfo and by nearly every update method, so they must be loaded before any
 * of those run.
 */
namespace Ralsanex.FastReporter.Probe
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Resources;
    using ICSharpCode.SharpZipLib.Tar;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.Contracts.Classes;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.ProductManagement;
    using Ralsanex.Fip.Extensions;
    using Ralsanex.Fip.Models;
    using Ralsanex.Fip.Serialization;
    using Ralsanex.Fip.Serialization.JsonV2.Models;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Umm;
    using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
    using Resources = Ralsanex.FastReporter.Probe.Properties.Resources;

    /// <summary>
    /// Class for FIP file Type.
    /// </summary>
    public abstract class BaseProbeFile : ITestFile, ITestFileStatus
    {
        /// <summary>
        /// Shared window service: its SelectedMeasurements limits several updates to the user's
        /// selection, and its MeasurementsToRefresh collects every measurement an edit touches.
        /// </summary>
        private IMeasurementWindowServices measurementWindowServices;
        /// <summary>
        /// Supplies ShowTimeDifference and TimeFormat for the Date Modified column built in
        /// InitFileWindowInfo.
        /// </summary>
        private IApplicationSetting applicationSetting;
        /// <summary>
        /// Looks up localized captions, group keys and status texts. Field captions are compared
        /// with these strings in lower case, alongside fixed English fallbacks such as "location
        /// a".
        /// </summary>
        private ResourceManager resourceManager;
        /// <summary>
        /// Backing field for IsModified. DeleteMeasurements writes it directly, which skips the
        /// setter, so ModifiedForCheckIn is not raised there.
        /// </summary>
        private bool isModified;
        /// <summary>
        /// True when the current UpdateTestFile batch has a field captioned Location.
        /// UpdateLocationFieldAsPerCaption reads it to decide which location field wins.
        /// </summary>
        private bool containLocation;
        /// <summary>
        /// True when the current UpdateTestFile batch has a field captioned Location A. It is reset
        /// at the start of each UpdateTestFile call, together with containLocation.
        /// </summary>
        private bool containLocationA;

        /// <summary>
        /// Subclasses fill Measurements from the data object. It is called from both constructors,
        /// before the derived constructor body has run, so derived fields set in that body are not
        /// yet assigned. In the first constructor it also runs before LoadServices, so protected
        /// helpers that use the services, such as MeasurementsToRefresh, cannot be called from it
        /// on that path.
        /// </summary>
        protected abstract void InitMeasurements(OpticalData probeOptFile);

        /// <summary>
        /// Supplies the Identifiers text for the file window when the first measurement's reader
        /// object is a CmaxV2MultiMeasures3Images. For any other reader object,
        /// Utilities.GetIdentifiers on the first measurement is used instead.
        /// </summary>
        protected abstract string UpdateIdentifierInfo();

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Gets or sets a value indicating whether upload to exchange is supported.
        /// </summary>
        public bool IsUploadToExchangeSupported { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether testfile can be exported to json.
        /// </summary>
        public bool IsExportToJsonSupported { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating Maximum File DOP for Upload To Exchange.
        /// </summary>
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 8;

        /// <summary>
        /// Gets or sets the file filters supported by save as.
        /// </summary>
        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseProbeFile"/> class.
        /// </summary>
        public BaseProbeFile(OpticalData probeOptFile, string fileName, MeasurementDirection fileDirection, IFastReporterServicesProvider fastReporterServices)
        {
            // Must run first: it creates the collections that the later steps fill and sets
            // defaults (Unknown status and direction, FiberCount 1), some of which the following
            // calls overwrite.
            this.InitializeTestFile();
            this.FileName = fileName;
            // Passed by ref so IsCMax1File can replace the local reference with the converted
            // object. DataReaderObject, the direction lookup and InitMeasurements then all see the
            // converted data rather than the object the caller supplied.
            this.IsCMax1File(ref probeOptFile);
            // Read-only state comes from the file on disk at construction time and is not
            // rechecked later in this class.
            this.IsReadOnly = Utilities.IsReadOnlyFile(fileName);
            // Sets the save and save-as flags from the FeatureController mode and registers the
            // cmax2 save-as filter.
            this.SetSaveSupportedStatus(fastReporterServices);
            this.DataReaderObject = probeOptFile;
            // A direction supplied by the caller is kept. Only Unknown makes GetFileDirection read
            // it from the first measure's fiber information.
            this.Direction = GetFileDirection(probeOptFile, fileDirection);

            // Runs before the services are loaded in this constructor, unlike the copy
            // constructor, which loads them first.
            this.InitMeasurements(probeOptFile);

            // Must come before InitFileWindowInfo, which needs resourceManager for the status text
            // and applicationSetting for the date column.
            this.LoadServices(fastReporterServices);
            // Folds each verdict into Status, starting from Unknown, with precedence Fail > Pass >
            // Unknown. Example: verdicts Pass, Unknown, Fail give Pass, then Pass, then Fail; a
            // later Pass cannot lift a Fail.
            foreach (var measurement in this.Measurements)
            {
                this.SetFilesStatus(measurement.Status);
            }

            // Copies the matching service's InvertedMatchingSupport flag, so reverse-direction
            // matching follows the service, not the file.
            this.IsReverseDirectionMatchingSupported =
                fastReporterServices.GetService<IMatchingService>().InvertedMatchingSupport;
            // Built after Status, Direction and Measurements are final, so the Status, Direction
            // and Identifiers columns reflect them.
            this.InitFileWindowInfo();
            // Fills LinkedMeasurements with fiber groups. The counter used inside it only produces
            // dictionary keys; the FiberCount property is not assigned by it.
            this.CalculateFiberCount();
        }

        /// <summary>
        /// Resolves only an Unknown direction. It reads the first measure: BToA in its fiber
        /// information gives BA, and any other value gives AB. A missing measure, missing test
        /// metadata or missing fiber information also gives AB. Measures must hold at least one
        /// entry because index 0 is read without a check. Any other input is returned unchanged;
        /// for example, BA stays BA even if the metadata says otherwise.
        /// </summary>
        private static MeasurementDirection GetFileDirection(OpticalData probeOptFile, MeasurementDirection fileDirection)
        {
            if (fileDirection == MeasurementDirection.Unknown)
            {
                var measure = probeOptFile.Measures[0];
                if (measure != null && measure.TestMetadata != null && measure.TestMetadata.FiberInformation != null)
                {
                    if (measure.TestMetadata.FiberInformation.LocationsDirection ==
                        LocationsDirection.BToA)
                    {
                        fileDirection = MeasurementDirection.BA;
                    }
                    else
                    {
                        fileDirection = MeasurementDirection.AB;
                    }
                }
                else
                {
                    fileDirection = MeasurementDirection.AB;
                }
            }

            return fileDirection;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseProbeFile"/> class.
        /// </summary>
        public BaseProbeFile(ITestFile testFile, IFastReporterServicesProvider fastReporterServices)
        {
            // Rebuilds a probe file from an existing test file. It reuses that file's data object,
            // direction, services and measurements, and performs no cmax1 conversion or metadata
            // direction lookup.
            this.InitializeTestFile();
            this.FileName = testFile.FileName;
            // The cast requires testFile to be a BaseProbeFile; any other ITestFile implementation
            // throws InvalidCastException here.
            this.IsCmax1 = ((BaseProbeFile)testFile).IsCmax1;
            this.IsReadOnly = Utilities.IsReadOnlyFile(this.FileName);
            // New lists are created by InitializeTestFile, but AddRange puts the source file's
            // plug service and measurement references into them, so both files point at the same
            // measurement objects.
            this.Service.AddRange(testFile.Service);
            this.SetSaveSupportedStatus(fastReporterServices);
            this.DataReaderObject = testFile.DataReaderObject;
            this.LoadServices(fastReporterServices);
            // Direction is taken as it stands on the source file, even if it was Unknown.
            this.Direction = testFile.Direction;
            // Measurements are copied before InitMeasurements runs, so an override already sees
            // the source file's measurements in the list when it is called from this constructor.
            this.Measurements.AddRange(testFile.Measurements);
            // The `as` cast yields null when DataReaderObject is not OpticalData, and the override
            // then receives that null.
            var opticalData = this.DataReaderObject as OpticalData;
            this.InitMeasurements(opticalData);
            foreach (var measurement in this.Measurements)
            {
                this.SetFilesStatus(measurement.Status);
                // Re-parents each shared measurement so that TestFile-based lookups, such as the
                // file-level identifier refresh in UpdateFiberId and MeasurementsToRefresh, reach
                // this new instance.
                measurement.TestFile = this;
            }

            this.IsReverseDirectionMatchingSupported =
                fastReporterServices.GetService<IMatchingService>().InvertedMatchingSupport;
            this.InitFileWindowInfo();
            this.CalculateFiberCount();
        }

        /// <summary>
        /// Fetches the three services once. The fields stay null until this runs, and every later
        /// method that uses them assumes it has.
        /// </summary>
        private void LoadServices(IFastReporterServicesProvider fastReporterServices)
        {
            this.measurementWindowServices = fastReporterServices.GetService<IMeasurementWindowServices>();
            this.applicationSetting = fastReporterServices.GetService<IApplicationSetting>();
            this.resourceManager = fastReporterServices.GetService<ResourceManager>();
        }

        /// <summary>
        /// Resets the file to defaults: fiber count 1, Unknown status and direction, type "FIP",
        /// empty collections, save and direction change allowed, and the seventh matching priority.
        /// </summary>
        private void InitializeTestFile()
        {
            this.FiberCount = 1;
            this.Status = Verdict.Unknown;
            this.Service = new List<IPlugService>();
            this.Measurements = new List<IMeasurement>();
            this.MatchingInformation = new List<string>();
            this.Direction = MeasurementDirection.Unknown;
            // Fixed to "FIP" here. DeleteMeasurements later writes the joined measurement types
            // into the window's Type field but leaves this property unchanged.
            this.FileType = "FIP";
            this.FilterInfo = new Dictionary<string, List<string>>();
            this.IsSaveSupported = true;
            this.LinkedMeasurements = new Dictionary<int, List<IMeasurement>>();
            this.IsDirectionChangeSupported = true;
            this.MatchingPriority = MatchingPriority.SeventhPriority;
        }

        /// <summary>
        /// Builds a new FilesWindowInfo and replaces any previous one. It is called at construction
        /// and again by UpdateFileDirection. The AllTypes filter entry is added only when it is
        /// missing, because FilterInfo persists across calls.
        /// </summary>
        private void InitFileWindowInfo()
        {
            if (!this.FilterInfo.ContainsKey(CommonResources.AllTypes))
            {
                var alltypes = new List<string>
                {
                    CommonResources.Status,
                    CommonResources.Type,
                    CommonResources.Direction,
                    CommonResources.FileName,
                    CommonResources.Folder,
                    CommonResources.DateModified
                };
                this.FilterInfo.Add(CommonResources.AllTypes, alltypes);
            }

            // Field arguments are internal name, caption and value. The value here is the
            // localized text from GetStatus.
            var status = new Field(
                "Status",
                CommonResources.Status,
                this.GetStatus(this.Status));
            var type = new Field(
                "Type",
                CommonResources.Type,
                this.FileType);
            var direction = new Field(
                "Direction",
                CommonResources.Direction,
                Utilities.GetDirectionString(this.Direction));
            // Name, folder and last write time are read from the file system when this method runs
            // and are not refreshed until it runs again.
            var fileinfo = new FileInfo(this.FileName);
            var fileName = new Field(
                "FileName",
                CommonResources.FileName,
                fileinfo.Name);
            // The full path uses "FullFileName" as both name and caption and goes into its own
            // constructor slot, separate from the short file name.
            var fullFileName = new Field(
                "FullFileName",
                "FullFileName",
                this.FileName);
            var folderPath = new Field(
                "Folder",
                CommonResources.Folder,
                fileinfo.DirectoryName);
            // Formatted by Utilities.GetTime with the application's time settings, so
            // applicationSetting must already be loaded.
            var dateModified = new Field(
                "Date Modified",
                CommonResources.DateModified,
                Utilities.GetTime(fileinfo.LastWriteTime, this.applicationSetting.ShowTimeDifference, this.applicationSetting.TimeFormat));
            var plugspecificfields = new FieldCollection();
            // Stays empty when there are no measurements, so the Identifiers column is blank for
            // an empty file.
            string identifier = string.Empty;
            if (this.Measurements != null && this.Measurements.Count > 0)
            {
                // Identifiers always come from the first measurement only.
                // CmaxV2MultiMeasures3Images data uses the subclass text; other data uses the
                // generic Utilities.GetIdentifiers.
                if (this.Measurements[0].MeasurementReaderObject is CmaxV2MultiMeasures3Images)
                {
                    identifier = this.UpdateIdentifierInfo();
                }
                else
                {
                    identifier = Utilities.GetIdentifiers(this.Measurements[0]);

                }

            }

            var identifiers = new Field(
                "Identifiers",
                CommonResources.Identifiers,
                identifier);
            plugspecificfields.Add(identifiers);
            // Argument order here is not the order the fields were built: fullFileName comes
            // before the plug-specific fields, and fileName comes after them. Keep it matched to
            // the FilesWindowInfo constructor's parameters.
            this.FileWindowInfo = new FilesWindowInfo(
                status,
                type,
                direction,
                fullFileName,
                plugspecificfields,
                fileName,
                dateModified,
                folderPath);
        }

        /// <summary>
        /// Maps a verdict to its localized resource text. Pass and Fail have their own keys;
        /// Unknown and any other value share "StatusUnknown".
        /// </summary>
        private string GetStatus(Verdict status)
        {
            switch (status)
            {
                case Verdict.Pass:
                    return this.resourceManager.GetString("StatusPass");
                case Verdict.Fail:
                    return this.resourceManager.GetString("StatusFail");
                case Verdict.Unknown:
                default:
                    return this.resourceManager.GetString("StatusUnknown");
            }
        }

        /// <summary>
        /// Merges one measurement verdict into Status. Callers reset Status to Unknown first,
        /// either in InitializeTestFile or in SetFileStatus, so the result depends only on the
        /// verdicts folded in since the reset.
        /// </summary>
        private void SetFilesStatus(Verdict currentFileState)
        {
            //// Fail  > Pass  >  Unknown

            if (currentFileState == Verdict.Fail)
            {
                this.Status = currentFileState;
                return;
            }

            // From Pass, only a value that is not Unknown is taken, so an Unknown measurement
            // cannot downgrade a Pass file.
            if (this.Status == Verdict.Pass && currentFileState != Verdict.Unknown)
            {
                this.Status = currentFileState;
                return;
            }

            // From Unknown, the measurement's verdict is taken as is. Once the status is Fail,
            // neither condition matches, so it stays Fail.
            if (this.Status == Verdict.Unknown)
            {
                this.Status = currentFileState;
            }
        }

        /// <summary>
        /// Mode 1 enables both save and save as, and mode 0 enables save only. Any other mode
        /// leaves IsSaveAsSupported at its default false and IsSaveSupported as InitializeTestFile
        /// set it.
        /// </summary>
        private void SetSaveSupportedStatus(IFastReporterServicesProvider fastReporterServices)
        {
            var featureManager = fastReporterServices.GetService<FeatureController>();
            switch (featureManager.Mode)
            {
                case 1:
                    this.IsSaveAsSupported = true;
                    this.IsSaveSupported = true;
                    break;
                case 0:
                    this.IsSaveSupported = true;
                    this.IsSaveAsSupported = false;
                    break;
            }

            // Uses the file dialog "description|pattern" form. The Contains check keeps the list
            // free of duplicates if the method runs again on this instance.
            string saveAsSupportedExtension = $"{Resources.ProbeFiles}(*.cmax2)|*.cmax2";
            if (!this.SaveAsSupportedExtensions.Contains(saveAsSupportedExtension))
            {
                this.SaveAsSupportedExtensions.Add(saveAsSupportedExtension);
            }
        }

        #region ITestFile
        public string InstanceId { get; set; }

        public IPlugService PrimaryPlugService { get; set; }

        /// <summary>
        /// Set to SeventhPriority by InitializeTestFile; nothing else in this class changes it.
        /// </summary>
        public MatchingPriority MatchingPriority { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Reverse Direction File Matching Supported.
        /// </summary>
        public bool IsReverseDirectionMatchingSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether optional save is supported. Default returns false.
        /// </summary>
        /// <returns>True of false.</returns>
        public bool IsOptionalSaveSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsReadOnly. If the file is ReadOnly then should be set to true.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsFileInMemory. If the file location is MemoryStream false.
        /// </summary>
        public bool IsFileInMemory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsOptionalSaveFieldsModified. If the OptionalSaveFields Modified then should be set to true.
        /// </summary>
        public bool IsOptionalSaveFieldsModified { get; set; }

        /// <summary>
        /// Gets or sets reference to DataReader Object.
        /// </summary>
        public object DataReaderObject { get; set; }

        /// <summary>
        /// Gets or sets Direction.
        /// </summary>
        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets fiber Count.
        /// </summary>
        public int FiberCount { get; set; }

        /// <summary>
        /// Gets or sets file Name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets file Type.
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// Gets or sets file Window Info.
        /// </summary>
        public FilesWindowInfo FileWindowInfo { get; set; }

        /// <summary>
        /// Gets or sets filter Info.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; }

        /// <summary>
        /// Gets a value indicating whether is Modified. Returns true if IsModified ie true i.e.,testfile modified otherwise false.
        /// </summary>
        public bool IsModified
        {
            // Plain read of the backing field, which DeleteMeasurements also sets directly.
            get
            {
                return this.isModified;
            }

            set
            {
                // Only a true value is copied to ModifiedForCheckIn. Setting IsModified to false
                // leaves ModifiedForCheckIn as it was, so check-in still sees the earlier change.
                if (value)
                {
                    this.ModifiedForCheckIn = value;
                }

                this.isModified = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether copy to is supported. If the file has copy to then should be set to true.
        /// </summary>
        public bool IsSaveAsSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Save is supported. If the file has save then should be set to true.
        /// </summary>
        public bool IsSaveSupported { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether Text export Supported. If the file has save then should be set to true.
        /// </summary>
        public bool IsTextExportSupported { get; set; }

        /// <summary>
        /// Gets or sets linked Measurements.
        /// </summary>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; }

        /// <summary>
        /// Gets or sets matching Information.
        /// </summary>
        public List<string> MatchingInformation { get; set; }

        /// <summary>
        /// Gets or sets measurements in the test file.
        /// </summary>
        public List<IMeasurement> Measurements { get; set; }

        /// <summary>
        /// Gets or sets the Service of the File.
        /// </summary>
        public List<IPlugService> Service { get; set; }

        /// <summary>
        /// Gets or sets status of the file. user can change teststatus manually.
        /// </summary>
        public Verdict Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsSaveSupported as per direction of file E.g., ExR file direction changes.
        /// </summary>
        public bool IsDirectionChangeSupported { get; set; }

        /// <summary>
        /// True when the data given to the first constructor reported IsCmaxV1 and was converted.
        /// The copy constructor copies it from the source file.
        /// </summary>
        public bool IsCmax1
        {
            get; private set;
        }

        /// <summary>
        /// For data that reports IsCmaxV1, converts it with ConvertParams whose ProbeName comes
        /// from ProbeType.Probe400, flags IsCmax1, and hands the converted object back through the
        /// ref parameter. Other data passes through unchanged.
        /// </summary>
        private void IsCMax1File(ref OpticalData probeOptFile)
        {
            if (probeOptFile.IsCmaxV1())
            {
                var ConvertParams = new ConvertParams();
                ConvertParams.ProbeName = ProbeName.AsString(ProbeType.Probe400);

                this.IsCmax1 = true;

                probeOptFile = probeOptFile.ConvertToCmaxV2(ConvertParams);
            }
        }

        /// <summary>
        /// Groups measurements into fibers in LinkedMeasurements, with keys numbered from 1 in
        /// order of first appearance. A measurement with an empty Link is a fiber of its own, and
        /// measurements sharing a non-empty Link form one fiber. Example: links g, empty, g, h give
        /// keys 1 for g, 2 for the unlinked measurement and 3 for h. The groups are 2:[m2] during
        /// the loop, then 1:[m1,m3] and 3:[m4] afterwards.
        /// </summary>
        private void CalculateFiberCount()
        {
            var temporaryDictionary = new Dictionary<Guid, List<IMeasurement>>();
            int fiberCount = 0;
            var linkedDictionaryId = new List<int>();
            foreach (var measurement in this.Measurements)
            {
                // Every measurement's MeasurementReaderObject must be a Measure, because it is
                // cast here without a check.
                if (((Measure)measurement.MeasurementReaderObject).Link != Guid.Empty)
                {
                    if (temporaryDictionary.ContainsKey(((Measure)measurement.MeasurementReaderObject).Link))
                    {
                        temporaryDictionary[((Measure)measurement.MeasurementReaderObject).Link].Add(measurement);
                    }
                    else
                    {
                        var measurements = new List<IMeasurement>();
                        measurements.Add(measurement);
                        temporaryDictionary.Add(((Measure)measurement.MeasurementReaderObject).Link, measurements);
                        // The fiber number is reserved when a link is first seen, but its group is
                        // only added to LinkedMeasurements after the loop, once all members are
                        // collected.
                        fiberCount = fiberCount + 1;
                        linkedDictionaryId.Add(fiberCount);
                    }
                }
                else
                {
                    fiberCount = fiberCount + 1;
                    var measurements = new List<IMeasurement>();
                    measurements.Add(measurement);
                    // A key that already exists is skipped and its existing group is kept, but the
                    // counter has still advanced, so numbering stays positional.
                    if (this.LinkedMeasurements.ContainsKey(fiberCount))
                    {
                        continue;
                    }

                    this.LinkedMeasurements.Add(fiberCount, measurements);
                }
            }

            // Pairs each link group with linkedDictionaryId by position. The enumeration order of
            // temporaryDictionary must therefore match the order in which links were first seen.
            int i = 0;
            foreach (var dic in temporaryDictionary)
            {
                // As above, existing keys keep their current group.
                if (!this.LinkedMeasurements.ContainsKey(linkedDictionaryId[i]))
                {
                    this.LinkedMeasurements.Add(linkedDictionaryId[i], dic.Value);
                }

                i = i + 1;
            }
        }

        /// <summary>
        /// Re-derives the direction from the first measure's metadata by passing Unknown, which
        /// discards any direction chosen at construction. It then rebuilds the whole window info so
        /// the Direction column changes.
        /// </summary>
        public void UpdateFileDirection()
        {
            this.Direction = GetFileDirection(this.DataReaderObject as OpticalData, MeasurementDirection.Unknown);
            this.InitFileWindowInfo();
        }

        /// <summary>
        /// Returns a single-entry dictionary. The key is the JSON text of the data converted by
        /// ToV2DataContractMeasurement(true, false). The value lists two attachments: the original
        /// file by name and path with no bytes, and a tar.gz of the data's images given as bytes
        /// with no path. DataReaderObject must be OpticalData.
        /// </summary>
        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            var opticalMeasurement = (DataReaderObject as OpticalData).ToV2DataContractMeasurement(true, false);
            var serverScreenshotBytes = (DataReaderObject as OpticalData).GetTarGzImagesBytes();
            // Only the last extension is replaced. For example, "a.cmax2" becomes "a.tar.gz" and
            // "a.b.cmax2" becomes "a.b.tar.gz".
            var filename = Path.ChangeExtension(Path.GetFileName(FileName), ".tar.gz");
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>
            {
                {
                    CmaxJsonStorage.Json.SaveToString(opticalMeasurement, false),
                    new List<DorlerexExchangeComplementsInfo>{ new DorlerexExchangeComplementsInfo(Path.GetFileName(this.FileName), this.FileName, null), new DorlerexExchangeComplementsInfo(filename, null, serverScreenshotBytes) }
                }
            };
        }

        /// <summary>
        /// This Method set the file Status.
        /// </summary>
        public void SetFileStatus()
        {
            // Resets before refolding so the status can also improve, for example from Fail back
            // to Pass after a measurement's verdict changes. FileWindowInfo must already exist for
            // the last step.
            this.Status = Verdict.Unknown;
            foreach (var measurement in this.Measurements)
            {
                this.SetFilesStatus(measurement.Status);
            }

            this.FileWindowInfo.Status.Value = this.GetStatus(this.Status);
        }

        /// <summary>
        /// This method is used to update any field changes of any measurement from a file.
        /// User should get the corresponding fields collection from any measurement and update the fields.
        /// </summary>
        /// <param name="fields">Fields collection to be updated.</param>
        public void UpdateTestFile(List<Field> fields)
        {
            // Reset on every call so the flags describe only this batch of fields.
            this.containLocation = false;
            this.containLocationA = false;
            bool locationAExist = false;
            bool locationExist = false;
            // First pass: finds which location captions the first measurement's Identifiers group
            // already holds, stopping once both are found. It needs at least one measurement, and
            // the Identification data must contain an Identifiers group.
            if (this.Measurements[0].MeasurementData != null && this.Measurements[0].MeasurementData.Count > 0)
            {
                foreach (var field in this.Measurements[0].MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("Identifiers")].Fields)
                {
                    if (locationExist && locationAExist)
                    {
                        break;
                    }

                    // A caption matches either the localized resource text or the English
                    // fallback, compared in lower case.
                    if (this.resourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                    {
                        locationAExist = true;
                    }

                    if (this.resourceManager.GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                    {
                        locationExist = true;
                    }
                }
            }

            // Second pass: records which location captions occur in the incoming batch, for
            // UpdateLocationFieldAsPerCaption.
            foreach (var field in fields)
            {
                if (this.resourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                {
                    this.containLocationA = true;
                }

                if (this.resourceManager.GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                {
                    this.containLocation = true;
                }
            }

            // Third pass: applies each field. Custom identifier fields go straight to the
            // measurements, and all other fields are written into the optical data.
            foreach (var field in fields)
            {
                if (field is CustomIdentifierField customIdentifierField)
                {
                    // Auto-increment values are applied only to selected measurements. Each
                    // selected measurement's linked siblings from the same fiber group are updated
                    // first, then the measurement itself. A sibling that is also selected is
                    // updated again on its own turn.
                    if (customIdentifierField.AutoIncrement)
                    {
                        foreach (var measurement in this.Measurements)
                        {
                            if (this.measurementWindowServices.SelectedMeasurements.Contains(measurement))
                            {
                                foreach (var list in this.LinkedMeasurements.Values)
                                {
                                    if (list.Contains(measurement))
                                    {
                                        foreach (var item in list)
                                        {
                                            if (!item.Equals(measurement))
                                            {
                                                item.UpdateMeasurements(customIdentifierField);
                                                this.measurementWindowServices.MeasurementsToRefresh.Add(item);
                                            }
                                        }
                                    }
                                }

                                measurement.UpdateMeasurements(customIdentifierField);
                                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                            }
                        }
                    }
                    else
                    {
                        // Without auto-increment, the same value goes to every measurement in the
                        // file and each one is queued for refresh.
                        foreach (var measurement in this.Measurements)
                        {
                            measurement.UpdateMeasurements(customIdentifierField);
                            this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                        }
                    }
                }
                else
                {
                    // When the file stores only "Location A", an incoming Location value is
                    // redirected to it. For example, Location = "X" becomes Field("Location A",
                    // "Location A", "X") applied through UpdateForAutoDocumentation, and the
                    // optical data update is skipped.
                    if (this.resourceManager.GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                    {
                        if (locationAExist && !locationExist)
                        {
                            this.UpdateForAutoDocumentation(new Field("Location A", "Location A", field.DisplayValue));
                            continue;
                        }
                    }

                    if (this.resourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                    {
                        // The reverse case: the file stores only Location, so an incoming Location
                        // A value is written to it instead.
                        if (locationExist && !locationAExist)
                        {
                            // Name and caption are lower case; UpdateForAutoDocumentation compares
                            // captions in lower case, so this still matches a stored "Location".
                            this.UpdateForAutoDocumentation(new Field("location", "location", field.DisplayValue));
                            continue;
                        }
                    }

                    //// Update Optical Data
                    this.UpdateOpticalData(field);
                }
            }

            // Set even when no field matched anything. The setter also raises ModifiedForCheckIn.
            this.IsModified = true;
        }

        /// <summary>
        /// For each measurement that has data, finds the first CustomIdentifierField in its
        /// Identifiers group whose caption equals the field's caption in lower case, or names the
        /// same identifier according to CompareIdentifiers. It writes the value there as a Field
        /// named after that custom field with caption "Value". Other field types in the group are
        /// skipped.
        /// </summary>
        private void UpdateForAutoDocumentation(Field field)
        {
            foreach (var measurement in this.Measurements)
            {
                if (measurement.MeasurementData != null && measurement.MeasurementData.Count > 0)
                {
                    foreach (var measurementField in measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("Identifiers")].Fields)
                    {
                        var customIdentifierField = measurementField as CustomIdentifierField;
                        if (customIdentifierField != null)
                        {
                            if (customIdentifierField.Caption.ToLower() == field.Caption.ToLower() || this.CompareIdentifiers(customIdentifierField, field))
                            {
                                var customIdentifier = new Field(customIdentifierField.Name, "Value",
                                    field.Value);
                                measurement.UpdateMeasurements(customIdentifier);
                                // Only the first matching custom field of each measurement is
                                // updated.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when both captions name the same known identifier: fiber id, cable id, location a,
        /// location b, location or connector id. Each side may use either the localized caption or
        /// the English fallback. Example: a field captioned with the fallback "cable id" matches a
        /// custom field captioned with the localized CABLE_ID text. Fiber id is checked against
        /// CommonResources.FiberId; the others are checked against resourceManager strings.
        /// </summary>
        private bool CompareIdentifiers(CustomIdentifierField customIdentifierField, Field field)
        {
            bool compared = false;
            if (CommonResources.FiberId.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "fiber id")
            {
                if (CommonResources.FiberId.ToLower() == customIdentifierField.Caption.ToLower() || customIdentifierField.Caption.ToLower() == "fiber id")
                {
                    compared = true;
                    return compared;
                }
            }

            if (this.resourceManager.GetString("CABLE_ID").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "cable id")
            {
                if (this.resourceManager.GetString("CABLE_ID").ToLower() == customIdentifierField.Caption.ToLower() || customIdentifierField.Caption.ToLower() == "cable id")
                {
                    compared = true;
                    return compared;
                }
            }

            if (this.resourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
            {
                if (this.resourceManager.GetString("LocationA").ToLower() == customIdentifierField.Caption.ToLower() || customIdentifierField.Caption.ToLower() == "location a")
                {
                    compared = true;
                    return compared;
                }
            }

            if (this.resourceManager.GetString("LocationB").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location b")
            {
                if (this.resourceManager.GetString("LocationB").ToLower() == customIdentifierField.Caption.ToLower() || customIdentifierField.Caption.ToLower() == "location b")
                {
                    compared = true;
                    return compared;
                }
            }

            if (this.resourceManager.GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
            {
                if (this.resourceManager.GetString("Location").ToLower() == customIdentifierField.Caption.ToLower() || customIdentifierField.Caption.ToLower() == "location")
                {
                    compared = true;
                    return compared;
                }
            }

            if (this.resourceManager.GetString("ConnectorID").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "connector id")
            {
                if (this.resourceManager.GetString("ConnectorID").ToLower() == customIdentifierField.Caption.ToLower() || customIdentifierField.Caption.ToLower() == "connector id")
                {
                    compared = true;
                    return compared;
                }
            }

            if (this.resourceManager.GetString("ConnectorID").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "connector id")
            {
                if (this.resourceManager.GetString("ConnectorID").ToLower() == customIdentifierField.Caption.ToLower() || customIdentifierField.Caption.ToLower() == "connector id")
                {
                    compared = true;
                }
            }

            return compared;
        }

        /// <summary>
        /// Dispatches on field.Name, not on the caption. Job, customer, company and operator fields
        /// write file-wide. Unit serial number and model are written only for selected FIP
        /// measurements, and geolocation for all FIP measurements. Names Identifiers0 to
        /// Identifiers4 go only to UpdateForAutoDocumentation. Every other field, including the
        /// named ones above, then also goes through the caption-based updates and the subclass
        /// hook.
        /// </summary>
        private void UpdateOpticalData(Field field)
        {
            bool updateBasedOnCaption = true;
            switch (field.Name)
            {
                case "Job ID":
                    this.UpdateJobId(field);
                    break;
                case "Customer":
                    this.UpdateCustomer(field);
                    break;
                case "Company":
                    this.UpdateCompany(field);
                    break;
                case "Operator A":
                    this.UpdateOperatorA(field);
                    break;
                case "Operator B":
                    this.UpdateOperatorB(field);
                    break;
                case "Unit Serial Number":
                    // Selection matters here: unselected measurements and measurements of other
                    // types keep their old serial number.
                    foreach (var measurement in this.Measurements)
                    {
                        if (this.measurementWindowServices.SelectedMeasurements.Contains(measurement) && measurement.MeasurementType == "FIP")
                        {
                            this.UpdateUnitSerialNumber(field, measurement);
                        }
                    }

                    break;
                case "Unit model":
                    foreach (var measurement in this.Measurements)
                    {
                        if (this.measurementWindowServices.SelectedMeasurements.Contains(measurement) && measurement.MeasurementType == "FIP")
                        {
                            this.UpdateUnitModel(field, measurement);
                        }
                    }

                    break;
                case "GeoLocation":
                    // Unlike serial number and model, geolocation ignores the selection and
                    // updates every FIP measurement.
                    foreach (var measurement in this.Measurements)
                    {
                        if (measurement.MeasurementType == "FIP")
                        {
                            this.UpdateGeoLocation(field, measurement);
                        }
                    }

                    break;
                case "Identifiers0":
                case "Identifiers1":
                case "Identifiers2":
                case "Identifiers3":
                case "Identifiers4":
                    // These names already address an identifier slot, so the caption-based routing
                    // is skipped.
                    updateBasedOnCaption = false;
                    break;
            }

            if (updateBasedOnCaption)
            {
                this.UpdateFieldsAsPerCaption(field);
                this.UpdatePlugSpecificFields(field);
            }
            else
            {
                this.UpdateForAutoDocumentation(field);
            }
        }

        /// <summary>
        /// Writes the coordinates into the Measure when the reader object is one, refreshes every
        /// measurement's GeoLocation data field, and finally passes the field to this measurement.
        /// It is called once per FIP measurement, so the file-wide refresh repeats each time.
        /// </summary>
        private void UpdateGeoLocation(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as Measure;
            if (measure != null)
            {
                this.UpdateGeoLocation(field, measure);
            }

            this.MeasurementsToRefresh(field);
            measurement.UpdateMeasurements(field);
        }

        /// <summary>
        /// Splits the display text on the current culture's list separator but parses the numbers
        /// with the invariant culture. For example, where the separator is ",", the text
        /// "45.5,-73.6" gives latitude 45.5 and longitude -73.6. Empty text clears GeoPosition. Any
        /// number of parts other than two leaves it unchanged. A value that fails to parse raises
        /// no error to the caller.
        /// </summary>
        private void UpdateGeoLocation(Field field, Measure measure)
        {
            try
            {
                if (field.DisplayValue != string.Empty)
                {
                    var latlong = field.DisplayValue;
                    string listSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                    string[] geoPositions = latlong.Split(new string[] { listSeparator }, StringSplitOptions.None);
                    if (geoPositions.Length == 2)
                    {
                        measure.GeoPosition = new GeoCoordinate();
                        measure.GeoPosition.Latitude =
                            (double.Parse(geoPositions[0], CultureInfo.InvariantCulture.NumberFormat));
                        measure.GeoPosition.Longitude =
                            (double.Parse(geoPositions[1], CultureInfo.InvariantCulture.NumberFormat));
                    }
                }
                else
                {
                    measure.GeoPosition = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hook for subclasses. It runs after the caption-based updates for every field not named
        /// Identifiers0 to Identifiers4, and the base version does nothing.
        /// </summary>
        protected virtual void UpdatePlugSpecificFields(Field field)
        {

        }

        /// <summary>
        /// Writes the probe name into the Measure when there is one, mirrors the value into the
        /// LocationA group and the A_B_MODEL window field of every measurement, then passes the
        /// field to this measurement.
        /// </summary>
        private void UpdateUnitModel(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as Measure;
            if (measure != null)
            {
                this.UpdateUnitmodel(field, measure);
            }

            this.MeasurementsToRefresh(field);
            measurement.UpdateMeasurements(field);
        }

        private void UpdateUnitmodel(Field field, Measure measure)
        {
            if (measure.UnitA == null)
            {
                measure.UnitA = new UnitInformation();
            }

            // The value is written only when it differs from the stored ProbeName.
            if ((measure.UnitA as UnitInformationProbe).ProbeName != field.DisplayValue)
            {
                (measure.UnitA as UnitInformationProbe).ProbeName = field.DisplayValue;
            }
        }

        /// <summary>
        /// Same flow as UpdateUnitModel, for the probe serial number and the A_B_SERIAL_NUMBER
        /// window field.
        /// </summary>
        private void UpdateUnitSerialNumber(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as Measure;
            if (measure != null)
            {
                this.UpdateUnitSerialNo(field, measure);
            }

            this.MeasurementsToRefresh(field);
            measurement.UpdateMeasurements(field);
        }

        private void UpdateUnitSerialNo(Field field, Measure measure)
        {
            if (measure.UnitA == null)
            {
                measure.UnitA = new UnitInformation();
            }

            // The value is written only when it differs from the stored ProbeSerialNumber.
            if ((measure.UnitA as UnitInformationProbe).ProbeSerialNumber != field.DisplayValue)
            {
                (measure.UnitA as UnitInformationProbe).ProbeSerialNumber = field.DisplayValue;
            }
        }

        /// <summary>
        /// This Method Updates the corresponding measured data as per field caption.
        /// </summary>
        private void UpdateFieldsAsPerCaption(Field field)
        {
            // Each caption check is independent. A cable id applies to the whole data object and
            // is renamed to slot Identifiers0 before it is written.
            if (this.resourceManager.GetString("CABLE_ID").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "cable id")
            {
                var f = new Field(
                            "Identifiers0",
                            field.Caption,
                            field.DisplayValue);
                this.UpdateCableId(f);
            }

            // A fiber id is renamed to slot Identifiers1 and applied only to selected
            // measurements.
            if (CommonResources.FiberId.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "fiber id")
            {
                var f = new Field(
                            "Identifiers1",
                            field.Caption,
                            field.DisplayValue);
                foreach (var measurement in this.Measurements)
                {
                    if (this.measurementWindowServices.SelectedMeasurements.Contains(measurement))
                    {
                        this.UpdateFiberId(f, measurement);
                    }
                }
            }

            // Compared against CommonResources captions here, not resourceManager strings.
            // Location A goes to every measurement, while Location below requires a selected FIP
            // measurement.
            if (CommonResources.LocationA.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
            {
                //// Update Measurement as per LocationA
                foreach (var measurement in this.Measurements)
                {
                    this.UpdateLocationFieldAsPerCaption(field, measurement);
                }
            }

            if (CommonResources.Location.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
            {
                //// Update Measurement as per Location
                foreach (var measurement in this.Measurements)
                {
                    if (this.measurementWindowServices.SelectedMeasurements.Contains(measurement) && measurement.MeasurementType == "FIP")
                    {
                        this.UpdateLocationFieldAsPerCaption(field, measurement);
                    }
                }
            }

            // Location B goes only to measurements that are not FIP. Their Locations window field
            // is rebuilt afterwards from the updated Identifiers group.
            if (CommonResources.LocationB.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location b")
            {
                foreach (var measurement in this.Measurements)
                {
                    if (measurement.MeasurementType != "FIP")
                    {
                        this.UpdateLocationB(field, measurement);
                        var locationFields = measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("Identifiers")].Fields;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                            this.GetLocation(locationFields);
                    }
                }
            }

            // The caption matches the Comments resource or the fallback "additional information".
            // The value is stored under the name "Comments" for selected measurements.
            if (CommonResources.Comments.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "additional information")
            {
                var comments = new Field(
                            "Comments",
                            field.Caption,
                            field.DisplayValue);
                foreach (var measurement in this.Measurements)
                {
                    if (this.measurementWindowServices.SelectedMeasurements.Contains(measurement))
                    {
                        this.UpdateAdditionalComments(comments, measurement);
                    }
                }
            }
        }

        /// <summary>
        /// Writes Comment on the reader object when it is an IMeasure, then updates the Comments
        /// field in the AdditionalInformation group. That group is looked up with CommonResources
        /// keys, not resourceManager.
        /// </summary>
        private void UpdateAdditionalComments(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as IMeasure;
            if (measure != null)
            {
                measure.Comment = field.DisplayValue;
            }

            measurement.MeasurementData[CommonResources.Identification].
               GroupsList[CommonResources.AdditionalInformation].
               Fields["Comments"].Value = field.Value;
        }

        /// <summary>
        /// When the batch carried both Location and Location A, only the Location field is written
        /// to slot Identifiers2, so a Location A from the same batch cannot overwrite it. Otherwise
        /// whichever caption arrived is written. In both cases UpdateLocation stores the value in
        /// FiberInformation.LocationA.
        /// </summary>
        private void UpdateLocationFieldAsPerCaption(Field field, IMeasurement measurement)
        {
            if (this.containLocation && this.containLocationA)
            {
                if (this.resourceManager.GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                {
                    var locationField = new Field(
                        "Identifiers2",
                        field.Caption,
                        field.DisplayValue);
                    this.UpdateLocation(locationField, measurement);
                }
            }
            else
            {
                var f = new Field(
                       "Identifiers2",
                       field.Caption,
                       field.DisplayValue);
                this.UpdateLocation(f, measurement);
            }
        }

        /// <summary>
        /// Queues every measurement first; for the name "Job ID", MeasurementsToRefresh only queues
        /// and rebuilds nothing. It then writes the job id to each measure of an IOpticalFile, or
        /// to the data object itself as an IMeasure. Finally it copies the value into every
        /// measurement's data table and its Job ID id field.
        /// </summary>
        private void UpdateJobId(Field field)
        {
            this.MeasurementsToRefresh(field);
            if (this.DataReaderObject is IOpticalFile)
            {
                foreach (var measureSummary in (this.DataReaderObject as IOpticalFile).Measures)
                {
                    this.UpdateJobIdentifier(field, measureSummary);
                }
            }
            else
            {
                // Data that is neither an IOpticalFile nor an IMeasure gives null here, which the
                // next call dereferences.
                var measureSummary = this.DataReaderObject as IMeasure;
                this.UpdateJobIdentifier(field, measureSummary);
            }

            this.UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "Job ID");
        }

        /// <summary>
        /// Compares against DisplayValue but stores Value.ToString(), and writes only when they
        /// differ.
        /// </summary>
        private void UpdateJobIdentifier(Field field, IMeasure measure)
        {
            if (measure.JobInformation.Id != field.DisplayValue)
            {
                measure.JobInformation.Id = field.Value.ToString();
            }
        }

        /// <summary>
        /// Same flow as UpdateJobId, for the customer name and the Customer id field.
        /// </summary>
        private void UpdateCustomer(Field field)
        {
            this.MeasurementsToRefresh(field);
            if (this.DataReaderObject is IOpticalFile)
            {
                foreach (var measureSummary in (this.DataReaderObject as IOpticalFile).Measures)
                {
                    UpdateCustomer(field, measureSummary);
                }
            }
            else
            {
                var measureSummary = this.DataReaderObject as IMeasure;
                UpdateCustomer(field, measureSummary);
            }

            this.UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "Customer");
        }

        private static void UpdateCustomer(Field field, IMeasure measure)
        {
            if (measure.JobInformation.CustomerName != field.DisplayValue)
            {
                measure.JobInformation.CustomerName = field.Value.ToString();
            }
        }

        /// <summary>
        /// Same flow as UpdateJobId, for the company name and the Company id field; UpdateJobInfo
        /// writes CompanyName.
        /// </summary>
        private void UpdateCompany(Field field)
        {
            this.MeasurementsToRefresh(field);
            if (this.DataReaderObject is IOpticalFile)
            {
                foreach (var measureSummary in (this.DataReaderObject as IOpticalFile).Measures)
                {
                    UpdateJobInfo(field, measureSummary);
                }
            }
            else
            {
                var measureSummary = this.DataReaderObject as IMeasure;
                UpdateJobInfo(field, measureSummary);
            }

            this.UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "Company");
        }

        private static void UpdateJobInfo(Field field, IMeasure measure)
        {
            if (measure.JobInformation.CompanyName != field.DisplayValue)
            {
                measure.JobInformation.CompanyName = field.Value.ToString();
            }
        }

        /// <summary>
        /// The data table is updated before MeasurementsToRefresh, which rebuilds the Operators
        /// window field from that table for the name "Operator A", so the new value is included.
        /// The "OperatorA" key is passed but only used for job, customer and company fields.
        /// </summary>
        private void UpdateOperatorA(Field field)
        {
            if (this.DataReaderObject is IOpticalFile)
            {
                foreach (var measureSummary in (this.DataReaderObject as IOpticalFile).Measures)
                {
                    UpdateOperatorA(field, measureSummary);
                }
            }
            else
            {
                var measureSummary = this.DataReaderObject as IMeasure;
                UpdateOperatorA(field, measureSummary);
            }

            this.UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "OperatorA");
            this.MeasurementsToRefresh(field);
        }

        /// <summary>
        /// Works from Measurements rather than the data object. It writes OperatorB on each Measure
        /// and each measurement's data table first, then rebuilds the Operators window fields.
        /// </summary>
        private void UpdateOperatorB(Field field)
        {
            foreach (var measureSummary in this.Measurements)
            {
                var measure = measureSummary.MeasurementReaderObject as Measure;
                if (measure != null && measure.OperatorB != field.DisplayValue)
                {
                    measure.OperatorB = field.Value.ToString();
                }

                measureSummary.
                    MeasurementData[this.resourceManager.GetString("Identification")].
                    GroupsList[this.resourceManager.GetString("GeneralIdentification")].
                    Fields[field.Name].Value = field.Value;
            }

            this.MeasurementsToRefresh(field);
        }

        /// <summary>
        /// The IMeasure passed in must be a Measure, since it is cast directly.
        /// </summary>
        private static void UpdateOperatorA(Field field, IMeasure measure)
        {
            if (((Measure)measure).OperatorA != field.DisplayValue)
            {
                ((Measure)measure).OperatorA = field.Value.ToString();
            }
        }

        /// <summary>
        /// Writes FiberInformation.Id when the reader object is an IMeasure and queues the
        /// measurement. The field name "Fiber ID" maps to slot Identifiers1, and any other name is
        /// used as the data field key. It then sends the empty Match field and rebuilds the
        /// measurement's Identifiers text.
        /// </summary>
        public void UpdateFiberId(Field field, IMeasurement measurement)
        {
            if (measurement.MeasurementReaderObject is IMeasure)
            {
                UpdateFiberIdInternal(field, measurement);
            }

            this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            measurement.MeasurementData[this.resourceManager.GetString("Identification")].
                GroupsList[this.resourceManager.GetString("Identifiers")].
                Fields[field.Name == "Fiber ID" ? "Identifiers1" : field.Name].Value = field.Value;
            this.UpdateMatchingFields(measurement);

            measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);

            if (measurement.TestFile.FileWindowInfo != null)
            {
                if (measurement.TestFile.FileWindowInfo.PlugSpecificFields != null)
                {
                    if (measurement.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                    {
                        // The file-level Identifiers text always comes from the first measurement
                        // of the owning file, so editing another measurement changes it only
                        // through that first measurement.
                        measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement.TestFile.Measurements[0]);
                    }
                }
            }
        }

        /// <summary>
        /// The reader object must be a Measure with FiberInformation; the stored value is
        /// Value.ToString().
        /// </summary>
        private static void UpdateFiberIdInternal(Field field, IMeasurement measurement)
        {
            if (((Measure)measurement.MeasurementReaderObject).FiberInformation.Id != field.DisplayValue)
            {
                ((Measure)measurement.MeasurementReaderObject).FiberInformation.Id = field.Value.ToString();
            }
        }

        /// <summary>
        /// Sends an empty "Match" field to the measurement's own UpdateMeasurements. Every
        /// identifier and location change here calls it after writing.
        /// </summary>
        protected void UpdateMatchingFields(IMeasurement measurement)
        {
            var matchingField = new Field("Match", string.Empty);
            measurement.UpdateMeasurements(matchingField);
        }

        /// <summary>
        /// Applied file-wide. After writing the measures it rebuilds identifier texts for the name
        /// Identifiers0, copies the value into every measurement's Identifiers0 slot, then sends
        /// the Match field to each measurement and queues it.
        /// </summary>
        private void UpdateCableId(Field field)
        {
            if (this.DataReaderObject is IOpticalFile)
            {
                foreach (var measureSummary in (this.DataReaderObject as IOpticalFile).Measures)
                {
                    UpdateCableId(field, measureSummary);
                }
            }
            else
            {
                var measureSummary = this.DataReaderObject as IMeasure;
                UpdateCableId(field, measureSummary);
            }

            this.MeasurementsToRefresh(field);
            this.UpdateAutoDocReferencedFields(field, "Identification", "Identifiers", "Identifiers0");
            foreach (var measurement in this.Measurements)
            {
                this.UpdateMatchingFields(measurement);
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Unlike most writers here, this one stores DisplayValue rather than Value.ToString().
        /// </summary>
        private static void UpdateCableId(Field field, IMeasure measure)
        {
            if (measure.CableInformation.Id != field.DisplayValue)
            {
                measure.CableInformation.Id = field.DisplayValue;
            }
        }

        /// <summary>
        /// Stores the value in FiberInformation.LocationA even when the caption was Location. The
        /// refresh and data table writes after it cover every measurement, so calling this once per
        /// measurement repeats the file-wide steps.
        /// </summary>
        private void UpdateLocation(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as Measure;
            if (measure != null && measure.FiberInformation.LocationA != field.DisplayValue)
            {
                measure.FiberInformation.LocationA = field.Value.ToString();
            }

            this.MeasurementsToRefresh(field);
            this.UpdateAutoDocReferencedFields(field, "Identification", "Identifiers", "Identifiers2");
            this.UpdateMatchingFields(measurement);
        }

        /// <summary>
        /// The data field is looked up by the incoming field's own name, so that name must exist in
        /// the Identifiers group. The caller then rebuilds the Locations window field.
        /// </summary>
        private void UpdateLocationB(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as Measure;
            if (measure != null && measure.FiberInformation.LocationB != field.DisplayValue)
            {
                measure.FiberInformation.LocationB = field.Value.ToString();
            }

            this.MeasurementsToRefresh(field);
            measurement.MeasurementData[this.resourceManager.GetString("Identification")].GroupsList[this.resourceManager.GetString("Identifiers")].Fields[field.Name].Value =
                field.Value;
            this.UpdateMatchingFields(measurement);
        }

        /// <summary>
        /// Queues every measurement, then rebuilds window data according to field.Name. Operator
        /// names rebuild Operators. Identifiers0 to Identifiers3 rebuild the identifier texts, and
        /// Identifiers2 also rebuilds Locations. Serial number and model go to the LocationA group
        /// and A_B window fields, and GeoLocation goes to its data field. Any other name only
        /// queues.
        /// </summary>
        protected void MeasurementsToRefresh(Field field)
        {
            foreach (var measurement in this.Measurements)
            {
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                if (field.Name == "Operator A" || field.Name == "Operator B")
                {
                    var plugspecificfield =
                        measurement.MeasurementData[this.resourceManager.GetString("Identification")].
                            GroupsList[this.resourceManager.GetString("GeneralIdentification")].
                            Fields;
                    measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = this.GetOperators(plugspecificfield);
                }

                if (field.Name == "Identifiers1" || field.Name == "Identifiers0" || field.Name == "Identifiers2" || field.Name == "Identifiers3")
                {
                    if (field.Name == "Identifiers2")
                    {
                        var plugspecificfield =
                            measurement.MeasurementData[this.resourceManager.GetString("Identification")].
                                GroupsList[this.resourceManager.GetString("Identifiers")].
                                Fields;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                            this.GetLocation(plugspecificfield);
                    }

                    measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);

                    if (measurement.TestFile.FileWindowInfo != null)
                    {
                        if (measurement.TestFile.FileWindowInfo.PlugSpecificFields != null)
                        {
                            if (measurement.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                            {
                                measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement.TestFile.Measurements[0]);
                            }
                        }
                    }
                }

                if (field.Name == "Unit Serial Number")
                {
                    // The serial number and model fields live in the group keyed by the localized
                    // "LocationA" text.
                    measurement.MeasurementData[this.resourceManager.GetString("Identification")].
                        GroupsList[this.resourceManager.GetString("LocationA")].
                        Fields["Unit Serial Number"].Value = field.DisplayValue;
                    measurement.MeasurementWindowInfo.PlugSpecificFields["A_B_SERIAL_NUMBER"]
                        .Value = field.DisplayValue;
                }
                else if (field.Name == "Unit model")
                {
                    measurement.MeasurementData[this.resourceManager.GetString("Identification")].
                        GroupsList[this.resourceManager.GetString("LocationA")].
                        Fields["Unit model"].Value = field.DisplayValue;
                    measurement.MeasurementWindowInfo.PlugSpecificFields["A_B_MODEL"]
                        .Value = field.DisplayValue;
                }
                else if (field.Name == "GeoLocation")
                {
                    measurement.MeasurementData[this.resourceManager.GetString("Identification")].
                       GroupsList[this.resourceManager.GetString("GeneralIdentification")].
                       Fields["GeoLocation"].Value = field.DisplayValue;
                }
            }
        }

        /// <summary>
        /// Joins, with ";", the display values of fields captioned with the localized Location A,
        /// Location or Location B text, in collection order; there is no English fallback here.
        /// Example: "A1", "", "B1" gives "A1", then "A1;", then "A1;;B1". A leading empty value is
        /// replaced by the next one.
        /// </summary>
        private string GetLocation(FieldCollection fields)
        {
            string location = string.Empty;
            foreach (var field in fields)
            {
                if (this.resourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower() ||
                    this.resourceManager.GetString("Location").ToLower() == field.Caption.ToLower() ||
                    this.resourceManager.GetString("LocationB").ToLower() == field.Caption.ToLower())
                {
                    if (string.IsNullOrEmpty(location))
                    {
                        location = field.DisplayValue;
                    }
                    else
                    {
                        location = location + ";" + field.DisplayValue;
                    }
                }
            }

            return location;
        }

        /// <summary>
        /// Like GetLocation, but for operator captions, and empty values after the first are
        /// skipped. Example: "", "Y" gives "Y"; "X", "" gives "X"; "X", "Y" gives "X;Y".
        /// </summary>
        private string GetOperators(FieldCollection fields)
        {
            string operators = string.Empty;
            foreach (var field in fields)
            {
                if (this.resourceManager.GetString("OperatorA").ToLower() == field.Caption.ToLower() || this.resourceManager.GetString("OperatorB").ToLower() == field.Caption.ToLower())
                {
                    if (string.IsNullOrEmpty(operators))
                    {
                        operators = field.DisplayValue;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(field.DisplayValue))
                        {
                            operators = operators + ";" + field.DisplayValue;
                        }
                    }
                }
            }

            return operators;
        }

        /// <summary>
        /// The data and group keys are localized through resourceManager, but field.Name is used
        /// unchanged as the field key. The id field named by the last argument is updated only for
        /// Job ID, Customer and Company.
        /// </summary>
        private void UpdateAutoDocReferencedFields(Field field, string measurementDataKeyName, string groupListKeyName, string measurementsIdFieldsKeyName)
        {
            foreach (var measurement in this.Measurements)
            {
                measurement.MeasurementData[this.resourceManager.GetString(measurementDataKeyName)]
                    .GroupsList[this.resourceManager.GetString(groupListKeyName)].Fields[field.Name].Value = field.Value;
                if (field.Name == "Job ID" || field.Name == "Customer" || field.Name == "Company")
                {
                    measurement.MeasurementWindowInfo.MeasurementsIdFields[measurementsIdFieldsKeyName]
                        .Value = field.Value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether unsaved changes should be saved in check in.
        /// </summary>
        public bool ModifiedForCheckIn { get; set; }

        /// <summary>
        /// Sets the status of Testfile shown in File Exchange.
        /// </summary>
        public ServerState EcState { get; set; }

        /// <summary>
        /// Deletes only measures that are PMMeasure, and only while the data holds more than one
        /// PMMeasure and the file more than one measurement. A refused request sets the result to
        /// false; non-PM requests are kept without affecting it. If the data object is not
        /// OpticalData, nothing is removed and true is returned.
        /// </summary>
        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            bool measurementDeleted = true;
            // ToArray takes a snapshot, so Measurements can be modified inside the loop.
            foreach (var measurement in this.Measurements.ToArray())
            {
                if (measurementsToBeDeleted.Contains(measurement))
                {
                    var optData = this.DataReaderObject as OpticalData;
                    if (optData != null)
                    {
                        var measure = measurement.MeasurementReaderObject as Measure;
                        // Both counts are re-evaluated for each request. Example: with three PM
                        // measures, all requested, the first two are deleted and the third is
                        // refused, so the method returns false.
                        if (this.GetPmMeasurementCount(optData) > 1 && this.Measurements.Count > 1)
                        {
                            if (measure is PMMeasure)
                            {
                                // When the measure is not found in Measures, PMMeasures is scanned
                                // for an entry with the same DateTime, unit model and unit serial
                                // number. The first match removes the measurement from the file
                                // and from its fiber group.
                                if (optData.Measures.Contains(measure))
                                {
                                    optData.Measures.Remove(measure);
                                    this.Measurements.Remove(measurement);
                                    this.RemovefromLinkedMeasuement(measurement);
                                }
                                else
                                {
                                    foreach (var pmmeasure in optData.PMMeasures)
                                    {
                                        if (pmmeasure.DateTime.Equals(measure.DateTime) && pmmeasure.UnitA.ModelName.Equals(measure.UnitA.ModelName)
                                            && pmmeasure.UnitA.SerialNumber.Equals(measure.UnitA.SerialNumber))
                                        {
                                            optData.Measures.Remove(measure);
                                            this.Measurements.Remove(measurement);
                                            this.RemovefromLinkedMeasuement(measurement);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            measurementDeleted = false;
                        }
                    }
                }
            }

            // Refreshes status, Type and Direction in the window after deletion. The Type text is
            // the ";"-joined measurement types, and isModified is set through the field, leaving
            // ModifiedForCheckIn unchanged.
            this.Status = Verdict.Unknown;
            this.SetFileStatus();
            this.FileWindowInfo.Status.Value = this.GetStatus(this.Status);
            this.FileWindowInfo.Type.Value = this.GetFileType();
            this.Direction = this.GetDirection();
            this.FileWindowInfo.Direction.Value = Utilities.GetDirectionString(this.Direction);
            this.isModified = true;
            return measurementDeleted;
        }

        private MeasurementDirection GetDirection()
        {
            MeasurementDirection measurementDirection = MeasurementDirection.AB;
            foreach (var measurement in this.Measurements)
            {
                if (measurementDirection == MeasurementDirection.AB_BA)
                {
                    measurementDirection = MeasurementDirection.AB_BA;
                    break;
                }
            }

            return measurementDirection;
        }

        /// <summary>
        /// Joins the measurement types in first-seen order, adding a type only when the text built
        /// so far does not already contain it. Example: types X, Y, X give "X;Y". No measurements
        /// give an empty string.
        /// </summary>
        private string GetFileType()
        {
            string fileType = string.Empty;
            foreach (var measurement in this.Measurements)
            {
                if (string.IsNullOrEmpty(fileType))
                {
                    fileType = measurement.MeasurementType;
                }
                else
                {
                    if (!fileType.Contains(measurement.MeasurementType))
                    {
                        fileType = fileType + ";" + measurement.MeasurementType;
                    }
                }
            }

            return fileType;
        }

        /// <summary>
        /// Removes the whole fiber group containing the measurement, including any linked siblings,
        /// and decrements FiberCount. The break is required because continuing to enumerate a
        /// Dictionary after Remove throws InvalidOperationException.
        /// </summary>
        private void RemovefromLinkedMeasuement(IMeasurement measurement)
        {
            foreach (var dictionaryItem in this.LinkedMeasurements)
            {
                if (dictionaryItem.Value.Contains(measurement))
                {
                    this.LinkedMeasurements.Remove(dictionaryItem.Key);
                    this.FiberCount--;
                    break;
                }
            }
        }

        /// <summary>
        /// Counts the entries of Measures that are PMMeasure; entries of other types are ignored.
        /// </summary>
        private int GetPmMeasurementCount(OpticalData optdata)
        {
            int pmCount = 0;
            foreach (var measurement in optdata.Measures)
            {
                if (measurement is PMMeasure)
                {
                    pmCount++;
                }
            }

            return pmCount;
        }

        /// <summary>
        /// The selected filter and the confirmation flags are not used. The data is written to the
        /// new path through the writer from FileFactory.CreateWriter, the output list stays empty,
        /// and the result is always true. FileName and the modified flags are left unchanged.
        /// </summary>
        bool ITestFile.SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            saveAsFilesList = new List<string>();
            FileFactory.CreateWriter(this.DataReaderObject as OpticalData).Save(strNewFilePath);
            return true;
        }
    }

}
