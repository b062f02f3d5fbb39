/*
 * Wraps loaded optical link data as a report test file and keeps the file's type, direction, save
 * filters, measurement wrappers and window info consistent with that data. The constructors
 * classify the data as bidirectional, single-direction or test configuration, then build one
 * measurement wrapper per measure. UpdateTestFile pushes edited fields either into the underlying
 * data or into each measurement's identifier fields, and cross-maps the location and location A
 * captions when only one of them exists on the measurement. Raw traces are counted against a
 * partial-load quota. A file without a quota slot has its traces stripped by RemoveRawData (which
 * ends with FileLock) and reloaded from disk by LoadRawData (which ends with FileUnlock), for
 * example around SaveAsFile.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Olm.Cidm;
using Ralsanex.Olm.Exp;
using System.Data;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.Settings;
using Ralsanex.Olm.Service;
using System.Resources;
using Ralsanex.Olm.RawData;
using Ralsanex.Otdr.Threshold;
using System.Collections.Generic;
using Ralsanex.Olm.SignalProcessing;

using Ralsanex.FastReporter.Services;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Args;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ProductManagement.Services;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Services;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Exp;

using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Helper;
using Ralsanex.Otdr.Project;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;
using FiberInformation = Ralsanex.Kernos.Optical.FiberInformation;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// Sealed test-file type whose measurements, linked measurement groups, fiber count, status and
    /// window info are inherited state that the methods below fill and keep in step.
    /// </summary>
    public sealed class OlmFile : OtdrOlmBaseTestFile, IPartialLoad
    {
        /// <summary>
        /// Backing field of IsModified. DeleteMeasurements and SetFileDirection write it directly,
        /// so those two paths leave ModifiedForCheckIn untouched.
        /// </summary>
        private bool isModified;
        /// <summary>
        /// Per-instance lock around the quota check and increment in SetRawDataProperties.
        /// </summary>
        private readonly object lockObj = new object();
        /// <summary>
        /// Resolved from the service locator in both constructors.
        /// </summary>
        private readonly IMeasurementSelectionService measurementWindowServices;
        /// <summary>
        /// Set by InitMeasurements to the bidirectional, single-direction or configuration type
        /// string; IsOlmConfigFile compares it against the configuration resource.
        /// </summary>
        public string MeasurementType { get; set; }
        /// <summary>
        /// Recomputed at the start of each UpdateTestFile call: true when an incoming field is
        /// captioned Location, either in the localized text or the English literal.
        /// </summary>
        private bool containLocation;
        /// <summary>
        /// Same as containLocation, but for a Location A caption.
        /// </summary>
        private bool containLocationA;
        /// <summary>
        /// Reset to false at the start of UpdateTestFile and set to true by
        /// UpdateForAutoDocumentation whenever an identifier field was written.
        /// </summary>
        private bool updateRequired;

        /// <summary>
        /// Set by SetRawDataProperties from the first measure of the data.
        /// </summary>
        public bool IsRawDataPresentInFile { get; private set; }

        /// <summary>
        /// Fetched again on every UpdateTestFile call; its Location and LocationA strings are the
        /// localized captions compared below.
        /// </summary>
        private ResourceManager resourceManager;
        /// <summary>
        /// Read handle opened by FileLock (other handles may still read and write) and closed by
        /// FileUnlock; both only act when this file holds no raw-data slot.
        /// </summary>
        private FileStream fs;
        /// <summary>
        /// Builds the file from freshly loaded data. An in-memory file is marked modified and its
        /// name gets a suffix that GetFileName strips again. When bidirectional measures exist they
        /// decide the type and save filters, even if single-direction measures are also present.
        /// </summary>
        public OlmFile(OlmData olmData, string fileName, MeasurementDirection fileDirection, bool isInMemory)
            : base(olmData, fileName, BaseServiceRepository.MeasurementSelectionService)
        {
            // Default type, kept only when the data has neither kind of measure.
            FileType = "iOLM";
            IsDirectionChangeSupported = true;
            IsReverseDirectionMatchingSupported = true;
            if (isInMemory)
            {
                // Goes through the IsModified setter, so ModifiedForCheckIn is raised as well.
                IsModified = true;
                IsFileInMemory = true;
                // For example, a name of "link7" becomes "link7.InMemory"; GetFileName removes the
                // last occurrence of that suffix.
                FileName = fileName + ".InMemory";
            }

            // Data that is already bidirectional cannot be combined into a virtual bidirectional
            // file, so CanCreateVirtualBdr stays false here.
            if (olmData.OlmBidirectionalMeasures.Count > 0)
            {
                FileType = "iOLM BDR";
                // The Contains checks keep a filter from being listed twice.
                if (!SaveAsSupportedExtensions.Contains("iOLM File(*.iolmbdr)|*.iolmbdr"))
                {
                    SaveAsSupportedExtensions.Add("iOLM File(*.iolmbdr)|*.iolmbdr");
                }
                // Export flag read elsewhere by its key; both measured data kinds set it.
                CustomProperties.Add("IsExportSorAscii", true);
                CanCreateVirtualBdr = false;
            }
            else if (olmData.OlmMeasures.Count > 0)
            {
                FileType = "iOLM";
                if (!SaveAsSupportedExtensions.Contains("iOLM File(*.iolm)|*.iolm"))
                {
                    SaveAsSupportedExtensions.Add("iOLM File(*.iolm)|*.iolm");
                }
                if (!SaveAsSupportedExtensions.Contains("iOLM Json (*.json)|*.json"))
                {
                    SaveAsSupportedExtensions.Add("iOLM Json (*.json)|*.json");
                }
                CustomProperties.Add("IsExportSorAscii", true);
                // Single-direction data may later be paired into a virtual bidirectional file.
                CanCreateVirtualBdr = true;
            }

            // A test configuration keeps the type InitMeasurements gave it: its measurement data is built again from it.
            if (MeasurementType == Resources.MeasurementTypeIOLM_Config) FileType = MeasurementType;

            // Save-as is offered only when the feature controller reports mode 1. When there is no
            // controller the comparison with null gives false.
            IsSaveAsSupported = BaseServiceRepository.FeatureController?.Mode == 1;

            // Same lookup as in the other constructor.
            measurementWindowServices = BaseServiceRepository.FastReporterHaService.GetService<IMeasurementSelectionService>();

            // Besides returning the direction, GetFileDirection may attach an empty
            // FiberInformation to the first single-direction measure.
            DirectionField = GetFileDirection(olmData);
            InitFileWindowInfo();
            // Replaces the true set above. Without a matching service, reverse matching is
            // reported as unsupported.
            IsReverseDirectionMatchingSupported = BaseServiceRepository.MatchingService?.InvertedMatchingSupport ?? false;
        }

        /// <summary>
        /// Deletes only power-meter measures, and only while the reader object is OpticalData that
        /// holds more than one power-meter measure and the file holds more than one measurement.
        /// Afterwards the status, type and direction are recomputed for whatever remains. The
        /// result is false when a candidate was refused, but a later successful deletion sets it
        /// back to true. A reader of any other type removes nothing and returns true.
        /// </summary>
        public override bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            var isMeasurementDeleted = true;
            // Iterates a snapshot, because matching measurements are removed from Measurements
            // inside the loop.
            var measurementArray = Measurements.ToArray();
            foreach (var measurement in measurementArray)
            {
                if (measurementsToBeDeleted.Contains(measurement))
                {
                    // Only readers of type OpticalData take part; for other readers the loop
                    // removes nothing.
                    if (DataReaderObject is OpticalData opticalData)
                    {
                        var measure = measurement.MeasurementReaderObject as Measure;
                        // The count is taken again for each candidate. With two power-meter
                        // measures and two measurements, the first deletion passes; for the second
                        // candidate the count is 1, so it is refused and the result becomes false.
                        if ((GetPmMeasurementCount(opticalData) > 1) && (Measurements.Count > 1))
                        {
                            if (measure is PMMeasure)
                            {
                                // A direct reference match in the measure list is removed straight
                                // away.
                                if (opticalData.Measures.Contains(measure))
                                {
                                    isMeasurementDeleted = true;
                                    opticalData.Measures.Remove(measure);
                                    Measurements.Remove(measurement);
                                    RemoveFromLinkedMeasurement(measurement);
                                }
                                else
                                {
                                    // Otherwise the power-meter list is searched for an entry
                                    // whose unit A model name and serial number equal the
                                    // candidate's. On the first such entry the candidate measure
                                    // itself is removed and the search stops.
                                    foreach (PMMeasure pmMeasure in opticalData.PMMeasures)
                                    {
                                        if (measure.DateTime.Equals(measure.DateTime) && (pmMeasure.UnitA.ModelName.Equals(measure.UnitA.ModelName)) && (pmMeasure.UnitA.SerialNumber.Equals((measure.UnitA.SerialNumber))))
                                        {

                                            opticalData.Measures.Remove(measure);
                                            Measurements.Remove(measurement);
                                            RemoveFromLinkedMeasurement(measurement);
                                            isMeasurementDeleted = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            isMeasurementDeleted = false;
                        }
                    }
                }
            }
            // The status restarts at Pass before SetFileStatus recomputes it, so the window shows
            // the state of the remaining measurements.
            Status = Verdict.Pass;
            SetFileStatus();

            FileWindowInfo.Status.Value = OtdrOlmStatusCalculation.GetStatus(Status);
            // Rebuilt from the types of the measurements that are left.
            FileWindowInfo.Type.Value = GetFileType();

            // Setting Direction also runs SetFileDirection, which rewrites LocationsDirection in
            // the data of non-bidirectional files.
            Direction = GetDirection();
            FileWindowInfo.Direction.Value = Utilities.GetDirectionString(Direction);
            // Written to the field directly, bypassing the check-in flag in the IsModified setter.
            isModified = true;
            return isMeasurementDeleted;
        }

        /// <summary>
        /// Supplies the direction that DeleteMeasurements assigns through the Direction setter.
        /// </summary>
        private MeasurementDirection GetDirection()
        {
            var direction = MeasurementDirection.AB;
            foreach (var measurement in Measurements)
            {
                if (direction == MeasurementDirection.Bidir)
                {
                    direction = MeasurementDirection.Bidir;
                    break;
                }
            }
            return direction;
        }

        /// <summary>
        /// Joins the measurement types with ";". For example, types "X", "Y", "X" give "X;Y".
        /// Membership is a substring test, so a type already contained in the text, such as "AB"
        /// after "ABC", is not appended.
        /// </summary>
        private string GetFileType()
        {
            var fileType = string.Empty;
            foreach (var measurement in Measurements)
            {
                if (string.IsNullOrEmpty(fileType))
                {
                    fileType = measurement.MeasurementType;
                }
                else if (!fileType.Contains(measurement.MeasurementType))
                {
                    fileType = fileType + ";" + measurement.MeasurementType;
                }
            }
            return fileType;
        }

        /// <summary>
        /// Drops the first linked group that contains the measurement and lowers FiberCount by one.
        /// If no group contains it, nothing changes.
        /// </summary>
        private void RemoveFromLinkedMeasurement(IMeasurement measurement)
        {
            foreach (var linkedMeasurement in LinkedMeasurements)
            {
                if (linkedMeasurement.Value.Contains(measurement))
                {
                    LinkedMeasurements.Remove(linkedMeasurement.Key);
                    FiberCount -= 1;
                    // Stops right after the removal, so the collection being enumerated is not
                    // stepped again after it changed.
                    break;
                }
            }

        }

        /// <summary>
        /// Counts the power-meter measures in the list; an empty list gives 0.
        /// </summary>
        private int GetPmMeasurementCount(OpticalData opticalData)
        {
            var pmMeasurementCount = 0;
            foreach (var measure in opticalData.Measures)
            {
                if (measure is PMMeasure)
                {
                    pmMeasurementCount += 1;
                }
            }
            return pmMeasurementCount;
        }

        /// <summary>
        /// This constructor is used when OLM file need to saved as .iolmbdr or .iolm file
        /// </summary>
        /// <param name="testFile">OlmTestFile</param>
        internal OlmFile(ITestFile testFile)
            : base(BaseServiceRepository.MeasurementSelectionService)
        {
            // Copies the name, reader object, services and measurement wrappers from another test
            // file, then initializes this instance in the same way as a freshly loaded file.
            FileType = "iOLM";
            IsDirectionChangeSupported = true;
            IsReverseDirectionMatchingSupported = true;
            FileName = testFile.FileName;

            // The read-only state is taken from the file at that path.
            IsReadOnly = Utilities.IsReadOnlyFile(FileName);
            IsFileInMemory = false;
            // Save-as is offered only in controller mode 1, as in the other constructor.
            IsSaveAsSupported = BaseServiceRepository.FeatureController.Mode == 1;
            
            DataReaderObject = testFile.DataReaderObject;
            // The direction is derived before any measurements are built.
            DirectionField = GetFileDirection(testFile.DataReaderObject as OlmData);



            // Direct cast: the other file's reader object must be OlmData, otherwise an
            // InvalidCastException is thrown.
            var olmData = (OlmData)DataReaderObject;
            Service.AddRange(testFile.Service);
            Measurements.AddRange(testFile.Measurements);
            CanCreateVirtualBdr = true;

            measurementWindowServices = BaseServiceRepository.FastReporterHaService.GetService<IMeasurementSelectionService>();
            // Claims a raw-data slot before the measurements are built, so every construction
            // through this path counts against the quota.
            SetRawDataProperties(olmData);
            InitMeasurements(olmData);
            // The copied wrappers now point at this file as their owner.
            foreach (var measurement in testFile.Measurements)
            {
                measurement.TestFile = this;
            }
            // Feeds each measurement's status into the file status, one at a time.
            foreach (var measurement in Measurements)
            {
                SetFileStatus(measurement.Status);
            }
            InitFileWindowInfo();

            // Same export flag key as in the other constructor.
            CustomProperties.Add("IsExportSorAscii", true);

            // FileType was set by InitMeasurements. A configuration type matches no case here, so
            // no filter is added for it.
            switch (FileType)
            {
                case "iOLM":
                    if (!SaveAsSupportedExtensions.Contains("iOLM File(*.iolm)|*.iolm"))
                    {
                        SaveAsSupportedExtensions.Add("iOLM File(*.iolm)|*.iolm");
                    }
                    break;
                case "iOLM BDR":
                    if (!SaveAsSupportedExtensions.Contains("iOLM File(*.iolmbdr)|*.iolmbdr"))
                    {
                        SaveAsSupportedExtensions.Add("iOLM File(*.iolmbdr)|*.iolmbdr");
                    }
                    break;
            }
            // Unlike the other constructor, this line reads the matching service without a null
            // check.
            IsReverseDirectionMatchingSupported = BaseServiceRepository.MatchingService.InvertedMatchingSupport;
        }

        /// <summary>
        /// Hands out raw-data slots in order of construction. With an activation count of 3, the
        /// first three files see the counter at 0, 1 and 2, so each gets a slot, and the counter
        /// ends at 3. A fourth file gets no slot and the counter stays at 3. Files without a slot
        /// have their traces stripped and reloaded on demand.
        /// </summary>
        protected override void SetRawDataProperties(OlmData olmData)
        {
            lock (lockObj)
            {
                IsRawDataAvailable = OlmPartialLoadSetting.LoadedRawDataCount < OlmPartialLoadSetting.PartialLoadActivationCount;

                if (IsRawDataAvailable)
                {
                    // The counter only grows here; nothing shown gives a slot back.
                    OlmPartialLoadSetting.LoadedRawDataCount++;
                }
            }
            // Records whether the file itself carries raw data, judged from its first measure.
            IsRawDataPresentInFile = OlmBaseFileProcessing.IsRawDataPresentInFile(olmData.FirstMeasure);
        }

        /// <summary>
        /// Any bidirectional measure makes the whole file bidirectional. Otherwise the first
        /// single-direction measure decides: BToA gives BA and anything else gives AB. The
        /// single-direction list must not be empty, or the index throws.
        /// </summary>
        protected override MeasurementDirection GetFileDirection(OlmData data)
        {
            MeasurementDirection direction;

            if (data.OlmBidirectionalMeasures.Count > 0)
            {
                direction = MeasurementDirection.Bidir;
            }
            else
            {
                var measure = (Ralsanex.Olm.OlmMeasurement)data.OlmMeasures[0];
                direction = MeasurementDirection.AB;
                if (measure.FiberInformation != null)
                {
                    if (measure.FiberInformation.LocationsDirection == LocationsDirection.BToA)
                    {
                        direction = MeasurementDirection.BA;
                    }
                }
                else
                {
                    // A missing FiberInformation is created, so SetFileDirection can later write a
                    // direction into it.
                    measure.FiberInformation = new FiberInformation();
                }

            }

            return direction;
        }

        /// <summary>
        /// For files that are not bidirectional, writes the chosen direction into every measure
        /// that has FiberInformation. None or Bidir changes no data but still marks the file
        /// modified. Bidirectional files are left untouched and not marked.
        /// </summary>
        private void SetFileDirection(MeasurementDirection direction)
        {
            if (DirectionField != MeasurementDirection.Bidir)
            {
                var data = (OlmData)DataReaderObject;
                switch (direction)
                {
                    case MeasurementDirection.AB:
                        foreach (var measure in data.Measures)
                        {
                            if (measure.FiberInformation != null)
                            {
                                measure.FiberInformation.LocationsDirection = LocationsDirection.AToB;
                            }
                        }
                        break;
                    case MeasurementDirection.BA:
                        foreach (var measure in data.Measures)
                        {
                            if (measure.FiberInformation != null)
                            {
                                measure.FiberInformation.LocationsDirection = LocationsDirection.BToA;
                            }
                        }
                        break;
                }
                isModified = true;
            }
        }

        /// <summary>
        /// Fills the inherited window info from the report settings first, then adds the
        /// file-specific identifiers field.
        /// </summary>
        private void InitFileWindowInfo()
        {
            base.InitFileWindowInfo(BaseServiceRepository.ReportSettings);
            FillFileWindowInfoPlugSpecificData();
        }

        /// <summary>
        /// Strips the in-memory suffix using an ordinal search for its last occurrence. For
        /// example, "link7.InMemory" becomes "link7". The suffix must be present whenever
        /// IsFileInMemory is set, because a search result of -1 would make Remove throw.
        /// </summary>
        protected override string GetFileName()
        {
            var fileName = base.GetFileName();
            if (IsFileInMemory)
            {
                fileName = fileName.Remove(fileName.LastIndexOf(".InMemory", StringComparison.Ordinal));
            }
            return fileName;
        }

        /// <summary>
        /// Tries three cases in order. Bidirectional measures give one wrapper each, and direction
        /// changes are disabled. Failing that, a link result gives one wrapper per single-direction
        /// measure. Failing that, data with neither CWDM nor PON results is treated as a test
        /// configuration. Afterwards, files that are not configurations get linked group 1, and any
        /// file with measurements gets a fiber count of 1. Certification data is then refreshed.
        /// </summary>
        protected override void InitMeasurements(OlmData olmData)
        {
            if (olmData.OlmBidirectionalMeasures.Count > 0)
            {
                MeasurementType = "iOLM BDR";
                FileType = "iOLM BDR";

                IsDirectionChangeSupported = false;

                foreach (var olmBidirectionalMeasurement in olmData.OlmBidirectionalMeasures)
                {
                    IMeasurement measurement = new OlmBdrMeasurement(olmBidirectionalMeasurement, this);

                    Measurements.Add(measurement);
                }
                
            }
            else if (olmData.HasOlmResult)
            {
                if (olmData.OlmMeasures.Count > 0)
                {
                    foreach (var measurementObj in olmData.OlmMeasures)
                    {
                        MeasurementType = "iOLM";

                        // This is a hotfix to support physical split with the calculated l1 length during Olm file
                        // creation when wavelength used is zero
                        if (measurementObj.WavelengthsUsed.Length == 0)
                        {
                            // For example, link results at 1310 and 1550 give [1310, 1550]. A
                            // wavelength repeated across link results is kept once per result.
                            measurementObj.WavelengthsUsed = measurementObj.LinkResults.Select(linkResult => linkResult.Wavelength).ToArray();
                        }


                        FileType = "iOLM";
                        IMeasurement measurement = new OlmMeasurment(measurementObj, this);
                        Measurements.Add(measurement);
                    }
                }
            }
            else if (!olmData.HasCwdmResult && !olmData.HasPonResult)
            {
                foreach (var measurementObj in olmData.OlmMeasures)
                {
                    // Older configurations are rewritten in place, and only when the converter
                    // reports that an update is needed.
                    if (TestConfigurationConverter.UpdateRequired(measurementObj))
                    {
                        // Every converted configuration is forced to single-mode fiber.
                        measurementObj.FiberTypes = FiberTypes.SingleMode;

                        var iolmConfigDefaultValues = new DefaultValues();
                        var wavelengths = new List<double>();

                        // Collects the OTDR threshold wavelengths in their list order. Wavelengths
                        // that are not single-mode get an empty splitter threshold collection.
                        foreach (BasicThreshold otdrThreshold in measurementObj.Thresholds.Otdr)
                        {
                            wavelengths.Add(otdrThreshold.Wavelength);
                            if (!Wavelength.IsSingleMode(otdrThreshold.Wavelength))
                            {
                                otdrThreshold.TwoByNSplitterTypes = new SplitterThresholdCollection();
                            }
                        }

                        if (TestConfigurationConverter.AreWavelengthsZeroPresent(measurementObj))
                        {
                            TestConfigurationConverter.ConvertConfiguration(measurementObj, iolmConfigDefaultValues, wavelengths);
                        }

                        if (!TestConfigurationConverter.AreUnbalancedSplittersPresent(measurementObj))
                        {
                            TestConfigurationConverter.ConvertConfiguration(measurementObj, iolmConfigDefaultValues, wavelengths);
                        }

                        // The attenuation thresholds are updated after any conversion above, so
                        // they see the converted values.
                        OlmBaseFileProcessing.UpdateFiberSectionAttenuationThresholds(measurementObj);
                    }

                    //These lines removes the previous added saveas save formats .IolmCfg
                    SaveAsSupportedExtensions.Clear();
                    // Once the list is cleared, the configuration filter is the only save-as
                    // choice.
                    if (!SaveAsSupportedExtensions.Contains("iOLM File(*.iolmcfg)|*.iolmcfg"))
                    {
                        SaveAsSupportedExtensions.Add("iOLM File(*.iolmcfg)|*.iolmcfg");
                    }

                    // Each configuration measure sets the type again and resets the direction to
                    // None; a configuration has no measuring direction.
                    MeasurementType = Resources.MeasurementTypeIOLM_Config;
                    FileType = Resources.MeasurementTypeIOLM_Config;
                    DirectionField = MeasurementDirection.None;
                    IMeasurement measurement = new OlmMeasurment(measurementObj, this);
                    Measurements.Add(measurement);
                }
            }

            // Configuration files get no linked group.
            if (FileType != Resources.MeasurementTypeIOLM_Config)
            {
                if (Measurements.Count > 0)
                {
                    // Group key 1 holds the Measurements list itself rather than a copy, so the
                    // group reflects later additions.
                    LinkedMeasurements.Add(1, Measurements);
                }
            }

            // A file counts as one fiber however many measurements it holds.
            if (Measurements.Count > 0)
            {
                FiberCount = 1;
            }

            var iolmFiles = new List<IMeasurement>();
            // When the selection service lists opened measurements, certification data is
            // recomputed across all of them, including other open files. Otherwise only this
            // file's measurements are used.
            if (BaseServiceRepository.MeasurementSelectionService?.OpenedMeasurements != null)
            {
                iolmFiles.AddRange(BaseServiceRepository.MeasurementSelectionService.OpenedMeasurements);
            }
            else
            {
                iolmFiles.AddRange(Measurements);
            }

            OlmBaseFileProcessing.UpdateCertificationInformation(iolmFiles, false);
        }

        /// <summary>
        /// The setter stores the value first, because SetFileDirection checks the stored direction
        /// before it writes the new one into the data.
        /// </summary>
        public override MeasurementDirection Direction
        {
            set
            {
                DirectionField = value;
                SetFileDirection(DirectionField);
            }
            get
            {
                return DirectionField;
            }
        }

        /// <summary>
        /// Setting true also raises ModifiedForCheckIn. Setting false clears only this flag.
        /// </summary>
        public override bool IsModified
        {
            get { return isModified; }
            set
            {
                if (value)
                {
                    ModifiedForCheckIn = value;
                }
                isModified = value;
            }
        }

        /// <summary>
        /// Applies edited fields in four stages. First it notes which location captions arrive;
        /// this check is skipped when there is a single field. Next it notes which location
        /// identifiers the first measurement has. It then writes each plain field to the optical
        /// data and to the matching identifiers. Captions match if they equal the localized
        /// resource text or the English literal, compared in lower case.
        /// </summary>
        public override void UpdateTestFile(List<Field> fields)
        {
            resourceManager = BaseServiceRepository.FastReporterHaService.GetService<ResourceManager>();
            updateRequired = false;
            var allAttributeLocation = false;
            var allAttributeLocationA = false;
            containLocation = false;
            containLocationA = false;
            if (fields.Count > 1)
            {
                foreach (Field opticalAttribute in fields)
                {
                    if (containLocationA && containLocation)
                    {
                        break;
                    }
                    if (resourceManager.GetString("LocationA")?.ToLower() == opticalAttribute.Caption.ToLower() || opticalAttribute.Caption.ToLower() == "location a")
                    {
                        containLocationA = true;
                    }
                    if (resourceManager.GetString("Location")?.ToLower() == opticalAttribute.Caption.ToLower() || opticalAttribute.Caption.ToLower() == "location")
                    {
                        containLocation = true;
                    }
                }
            }
            
            // Reads the first measurement's identifiers, so the file must hold at least one
            // measurement. The group and list keys are localized captions.
            if (Measurements[0].MeasurementData?.Count > 0)
            {
                // Only Location and Location A are looked for; the loop stops once both are found.
                foreach (CustomIdentifierField field in Measurements[0].MeasurementData[BaseServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[BaseServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
                {
                    if (allAttributeLocation && allAttributeLocationA)
                    {
                        break;
                    }
                    if (resourceManager.GetString("LocationA")?.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                    {
                        allAttributeLocationA = true;
                    }
                    if (resourceManager.GetString("Location")?.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                    {
                        allAttributeLocation = true;
                    }
                }
            }
            foreach (var field in fields)
            {
                var updateForAutoDocumentationRequired = true;
                if (!(field is CustomIdentifierField))
                {
                    switch (FileType)
                    {
                        case "iOLM":
                        case "iOLM BDR":
                            // Direct cast: for these two types the reader object must be OlmData.
                            var olmData = (OlmData)DataReaderObject;
                            var olmMeasurements = olmData.OlmMeasures;
                            Ralsanex.Olm.OlmMeasurement olmMeasurement = null;
                            if ((olmMeasurements != null) && (olmMeasurements.Count > 0))
                            {
                                // Only location and location a are sent.
                                // Changes will have to be made if in the future if present in other file.
                                olmMeasurement = olmMeasurements[0];
                            }
                            UpdateOpticalData(field, olmMeasurement);
                            break;
                    }
                    // When both captions arrive and the measurement has only Location A, the
                    // incoming Location field is skipped: the incoming Location A field already
                    // fills that identifier. The reverse case skips Location A.
                    if (containLocation && containLocationA)
                    {
                        if (allAttributeLocationA)
                        {
                            if (!allAttributeLocation)
                            {
                                if (string.Equals(resourceManager.GetString("Location")?.ToLower(), field.Caption.ToLower(), StringComparison.InvariantCulture) || field.Caption.ToLower() == "location")
                                {
                                    updateForAutoDocumentationRequired = false;
                                }
                            }
                        }
                        else
                        {
                            if (allAttributeLocation)
                            {
                                if (string.Equals(resourceManager.GetString("LocationA")?.ToLower(), field.Caption.ToLower(), StringComparison.InvariantCulture) || field.Caption.ToLower() == "location a")
                                {
                                    updateForAutoDocumentationRequired = false;
                                }
                            }
                        }
                    }
                    else if (!containLocation && !containLocationA)
                    {
                        if (allAttributeLocationA)
                        {
                            if (!allAttributeLocation)
                            {
                                if ((resourceManager.GetString("Location").ToLower() == field.Caption.ToLower()) || (field.Caption.ToLower() == "location"))
                                {
                                    UpdateForAutoDocumentation(new Field("Location A", "Location A", field.DisplayValue));
                                    updateForAutoDocumentationRequired = false;
                                }
                            }
                        }
                        else
                        {
                            if (allAttributeLocation)
                            {
                                if (resourceManager.GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                                {
                                    UpdateForAutoDocumentation(new Field("location", "location", field.DisplayValue));
                                    updateForAutoDocumentationRequired = false;
                                }
                            }
                        }
                    }
                    else if (containLocationA)
                    {
                        if (allAttributeLocationA)
                        {
                            if (!allAttributeLocation)
                            {
                                if (resourceManager.GetString("Location")?.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                                {
                                    UpdateForAutoDocumentation(new Field("Location A", "Location A", field.DisplayValue));
                                    updateForAutoDocumentationRequired = false;
                                }
                            }
                        }
                        else
                        {
                            if (allAttributeLocation)
                            {
                                if (resourceManager.GetString("LocationA")?.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                                {
                                    UpdateForAutoDocumentation(new Field("location", "location", field.DisplayValue));
                                    updateForAutoDocumentationRequired = false;
                                }
                            }
                        }
                    }

                    // The default update writes the field to the identifier whose caption matches
                    // it.
                    if (updateForAutoDocumentationRequired)
                    {
                        UpdateForAutoDocumentation(field);
                    }
                }
                else
                {
                    // Identifier fields bypass the optical data and go to every measurement.
                    foreach (var measurement in Measurements)
                    {
                        measurement.UpdateMeasurements(field);
                    }
                }
            }
            // Goes through the setter, so check-in is flagged as well.
            IsModified = true;
        }

        /// <summary>
        /// For each measurement that has data, writes the field value into the first identifier
        /// that matches. An identifier matches when its caption equals the field caption (ignoring
        /// case under the current culture) or when CompareIdentifiers pairs them. For example, a
        /// field captioned "Location A" matches an identifier captioned "location a". The break
        /// means at most one identifier is written per measurement.
        /// </summary>
        private void UpdateForAutoDocumentation(Field field)
        {
            foreach (var measurement in Measurements.Where(measurement => measurement.MeasurementData?.Count > 0))
            {
                foreach (var customIdentifierField in measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers].Fields.Cast<CustomIdentifierField>().Where(customIdentifierField => 
                    string.Equals(customIdentifierField.Caption, field.Caption, StringComparison.CurrentCultureIgnoreCase) || CompareIdentifiers(customIdentifierField, field)))
                {
                    // The write is addressed by the identifier's Name, with the value under the
                    // "Value" caption.
                    measurement.UpdateMeasurements(new Field(customIdentifierField.Name, "Value", field.Value));
                    updateRequired = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Tries the six known identifiers in a fixed order and reports whether any of them pairs
        /// the two captions. This lets a localized caption on one side match the English literal on
        /// the other.
        /// </summary>
        private bool CompareIdentifiers(CustomIdentifierField customIdentifierField, Field field)
        {
            var matchFound = false;
            if (IsMatchFiberId(customIdentifierField, field))
            {
                matchFound = true;
            }
            else if (IsMatchCableId(customIdentifierField, field))
            {
                matchFound = true;
            }
            else if (IsMatchLocationA(customIdentifierField, field))
            {
                matchFound = true;
            }
            else if (IsMatchLocationB(customIdentifierField, field))
            {
                matchFound = true;
            }
            else if (IsMatchLocation(customIdentifierField, field))
            {
                matchFound = true;
            }
            else if (IsMatchConnectorId(customIdentifierField, field))
            {
                matchFound = true;
            }
            return matchFound;
        }

        /// <summary>
        /// Both captions must name the fiber id, either in the localized text or as "fiber id". For
        /// example, "Fiber ID" and "fiber id" match.
        /// </summary>
        private static bool IsMatchFiberId(CustomIdentifierField customIdentifierField, Field field)
        {
            return (string.Equals(Common.Properties.Resources.FiberId.ToLower(), field.Caption.ToLower(),StringComparison.InvariantCulture) || field.Caption.ToLower() == "fiber id") && (string.Equals(Common.Properties.Resources.FiberId.ToLower(), customIdentifierField.Caption.ToLower(), StringComparison.InvariantCulture) || customIdentifierField.Caption.ToLower() == "fiber id");
        }

        /// <summary>
        /// If the localized text is null, the comparison with it is false, so only the English
        /// literal "cable id" can match.
        /// </summary>
        private bool IsMatchCableId(CustomIdentifierField customIdentifierField, Field field)
        {
            if (Common.Properties.Resources.CABLE_ID?.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "cable id")
            {
                return (Common.Properties.Resources.CABLE_ID?.ToLower() == customIdentifierField.Caption.ToLower()) || customIdentifierField.Caption.ToLower() == "cable id";
            }
            return false;
        }

        /// <summary>
        /// Same rule as the cable id check, for the literal "location a".
        /// </summary>
        private bool IsMatchLocationA(CustomIdentifierField customIdentifierField, Field field)
        {
            if (Common.Properties.Resources.LocationA?.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
            {
                return (Common.Properties.Resources.LocationA?.ToLower() == customIdentifierField.Caption.ToLower()) || customIdentifierField.Caption.ToLower() == "location a";
            }
            return false;
        }

        /// <summary>
        /// Same rule, for the literal "location b".
        /// </summary>
        private bool IsMatchLocationB(CustomIdentifierField customIdentifierField, Field field)
        {
            if (Common.Properties.Resources.LocationB?.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location b")
            {
                return (Common.Properties.Resources.LocationB?.ToLower() == customIdentifierField.Caption.ToLower()) || customIdentifierField.Caption.ToLower() == "location b";
            }
            return false;
        }

        /// <summary>
        /// Same rule, for the literal "location". "location a" does not match here, because whole
        /// captions are compared.
        /// </summary>
        private bool IsMatchLocation(CustomIdentifierField customIdentifierField, Field field)
        {
            if (string.Equals(Common.Properties.Resources.Location?.ToLower(), field.Caption.ToLower(), StringComparison.InvariantCulture) || field.Caption.ToLower() == "location")
            {
                return (string.Equals(Common.Properties.Resources.Location?.ToLower(), customIdentifierField.Caption.ToLower(), StringComparison.InvariantCulture)) || customIdentifierField.Caption.ToLower() == "location";
            }
            return false;
        }

        /// <summary>
        /// Same rule, for the literal "connector id".
        /// </summary>
        private bool IsMatchConnectorId(CustomIdentifierField customIdentifierField, Field field)
        {
            if (string.Equals(Common.Properties.Resources.ConnectorID?.ToLower(), field.Caption.ToLower(), StringComparison.InvariantCulture) || field.Caption.ToLower() == "connector id")
            {
                return (string.Equals(Common.Properties.Resources.ConnectorID?.ToLower(), customIdentifierField.Caption.ToLower(), StringComparison.InvariantCulture)) || customIdentifierField.Caption.ToLower() == "connector id";
            }
            return false;
        }

        /// <summary>
        /// Derives the direction from the data again and refreshes the window info. As in
        /// GetFileDirection, an empty FiberInformation may be attached.
        /// </summary>
        public override void UpdateFileDirection()
        {
            DirectionField = GetFileDirection(DataReaderObject as OlmData);
            InitFileWindowInfo();
        }

        /// <summary>
        /// Returns a single entry: the key is the JSON text of the whole data, and the value lists
        /// one entry with this file's bare name and full path.
        /// </summary>
        public override Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            var data = (OlmData)DataReaderObject;
            // Sets the shared current formatter to dBm before the conversion and leaves it at that
            // unit afterwards.
            PMFormatter.CurrentFormatter.PowerUnit = Kernos.Unit.dBm;
            var dorlerexData = new Dictionary<string, List<DorlerexExchangeComplementsInfo>>
            {
                {
                    Ralsanex.Olm.Cidm.Converter.ToOpticalMeasurementJsonString(data), new List<DorlerexExchangeComplementsInfo>
                    {
                        new DorlerexExchangeComplementsInfo(Path.GetFileName(FileName), FileName, null)
                    }
                }
            };
            return dorlerexData;
        }

        /// <summary>
        /// Assigned only in the constructors; it stays false for configuration data built by the
        /// first constructor.
        /// </summary>
        public bool CanCreateVirtualBdr { get; }

        /// <summary>
        /// Configuration files never load or strip raw data.
        /// </summary>
        public bool IsOlmConfigFile
        {
            get
            {
                return MeasurementType == Resources.MeasurementTypeIOLM_Config;
            }
        }
        /// <summary>
        /// True when this instance received a quota slot. Such files keep raw data in memory, so
        /// RemoveRawData, RemoveBdrData, FileLock and FileUnlock do nothing for them.
        /// </summary>
        public bool IsRawDataAvailable { get; private set; }

        /// <summary>
        /// Reloads raw data together with link elements before writing, and strips it again
        /// afterwards. Measured files go to JSON or the native format; configurations go to XML.
        /// Any other type writes nothing and returns false. saveAsFilesList is always returned
        /// empty.
        /// </summary>
        public override bool SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            var retVal = false;
            saveAsFilesList = new List<string>();
            LoadRawData(true);
            var opticalData = (OlmData)DataReaderObject;
            if ((FileType == "iOLM") || (FileType == "iOLM BDR"))
            {
                // Thresholds are set back to their original values before writing.
                AppThresholdHelperClass.CreateInstance().SetThresholdDataToOriginal(this);
                // The extension comparison is exact: "run7.json" is written as JSON, while
                // "run7.JSON" goes to the native format.
                if (Path.GetExtension(strNewFilePath) == ".json")
                {
                    var jsonStorage = new Ralsanex.Olm.OlmStorage.Json.JsonStorage();
                    var measurement = Ralsanex.Olm.Cidm.Converter.ToOpticalMeasurement(opticalData);
                    using (var fileStream = File.Create(strNewFilePath))
                    {
                        jsonStorage.Save(fileStream, measurement);
                    }
                }
                else
                {
                    Ralsanex.Olm.OlmStorage.Save(opticalData, strNewFilePath, true);
                }
                retVal = true;
            }
            else if (FileType == Resources.MeasurementTypeIOLM_Config)
            {
                var measure = ((Ralsanex.Olm.OlmData)opticalData).OlmMeasures.FirstOrDefault();
                if (measure != null)
                {
                    // The configuration takes its name from the target file: "rack12.cfg" sets
                    // "rack12".
                    measure.ConfigurationName = Path.GetFileNameWithoutExtension(strNewFilePath);
                }

                Ralsanex.Olm.OlmStorage.XmlSave(opticalData, strNewFilePath, true);
                retVal = true;
            }
            RemoveRawData();
            return retVal;
        }

        /// <summary>
        /// Shows the first measurement's identifiers. The plug-specific fields must already hold
        /// the "Identifiers" key.
        /// </summary>
        private void FillFileWindowInfoPlugSpecificData()
        {
            var measurements = Measurements;
            if ((measurements != null) && (measurements.Count > 0))
            {
                FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(Measurements[0]);
            }
        }

        /// <summary>
        /// Reloads raw data unless the file is a configuration. A file without a slot always
        /// reloads. A file with a slot reloads only when some measure lacks single-pulse traces.
        /// When status is true, link elements are restored as well.
        /// </summary>
        public void LoadRawData(bool status)
        {
            if (!IsOlmConfigFile)
            {
                if (!IsRawDataAvailable)
                {
                    LoadRequiredData(status);
                }
                else
                {
                    //By simply checking if SinglePulseTraces are available
                    if (!IsSinglePulsesAvailable())
                    {
                        LoadRequiredData(status);
                    }
                }
            }
        }

        /// <summary>
        /// This function loads the required data as and when it is required, other wise the data is not loaded to the memory.
        /// </summary>
        /// <param name="status">Boolean</param>
        private void LoadRequiredData(bool status)
        {
            // Reads the file again and copies its raw parts into the in-memory measures by index,
            // so the two measure lists must line up. The unlock below runs even when the file is
            // missing or cannot be read.
            if (File.Exists(FileName))
            {
                var opticalData = OlmStorage.Load(FileName);
                if (opticalData != null)
                {
                    for (var i = 0; i < opticalData.Measures.Count; ++i)
                    {
                        if (opticalData.Measures[i] is Ralsanex.Olm.OlmMeasurement)
                        {
                            LoadRawData(opticalData.Measures[i] as Ralsanex.Olm.OlmMeasurement, i, false,
                                false, status);
                        }
                        else if (opticalData.Measures[i] is Ralsanex.Olm.OlmBidirectionalMeasurement)
                        {
                            // A bidirectional measure is filled half by half, AB first, then BA.
                            LoadRawData((opticalData.Measures[i] as Ralsanex.Olm.OlmBidirectionalMeasurement).MeasurementAB,
                                i, true, true, status);
                            LoadRawData( (opticalData.Measures[i] as Ralsanex.Olm.OlmBidirectionalMeasurement).MeasurementBA,
                                    i, true, false, status);
                        }
                    }
                }
            }

            FileUnlock();
        }

        /// <summary>
        /// This function will check if the single pulses are available for all the measurement and returns result accordingly.
        /// </summary>
        /// <returns>Boolean</returns>
        private bool IsSinglePulsesAvailable()
        {
            // Returns true when the file is missing, because nothing could be reloaded from it.
            // For bidirectional measures only the AB half is checked.
            if (File.Exists(FileName))
            {
                var opticalData = DataReaderObject as OlmData;
                foreach (var measure in opticalData.Measures)
                {
                    if (measure is Ralsanex.Olm.OlmMeasurement)
                    {
                        if (!((measure as Ralsanex.Olm.OlmMeasurement).SinglePulseTraces.Count > 0))
                        {
                            return false;
                        }
                    }
                    else if (measure is Ralsanex.Olm.OlmBidirectionalMeasurement)
                    {
                        if (!((measure as Ralsanex.Olm.OlmBidirectionalMeasurement).MeasurementAB.SinglePulseTraces.Count >
                              0))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Copies traces, steps, reporting traces and calibration data from the reloaded measure
        /// into the in-memory measure at index i, or into its AB or BA half. When status is true,
        /// link elements are restored too. Any exception is swallowed, which can leave the target
        /// measure partly updated.
        /// </summary>
        private void LoadRawData(Ralsanex.Olm.OlmMeasurement sourceMeasure, int i, bool isBdr, bool isAbDirection, bool status)
        {
            try
            {
                var opticalData = DataReaderObject as OlmData;
                if (isBdr)
                {
                    if (isAbDirection)
                    {
                        ((OlmBidirectionalMeasurement)opticalData.Measures[i]).MeasurementAB.SinglePulseTraces = sourceMeasure.SinglePulseTraces;
                        ((OlmBidirectionalMeasurement)opticalData.Measures[i]).MeasurementAB.ReportingTraces = sourceMeasure.ReportingTraces;
                        ((OlmBidirectionalMeasurement)opticalData.Measures[i]).MeasurementAB.MeasurementSteps = sourceMeasure.MeasurementSteps;
                        ((OlmBidirectionalMeasurement)opticalData.Measures[i]).MeasurementAB.CalibrationEepromData = sourceMeasure.CalibrationEepromData;
                        if (status)
                        {
                            OlmBaseService.SetLinkAndEubLinkElement(sourceMeasure.LinkElements, ((OlmBidirectionalMeasurement)opticalData.Measures[i]).MeasurementAB.LinkElements);
                        }
                    }
                    else
                    {
                        ((OlmBidirectionalMeasurement)opticalData.Measures[i]).MeasurementBA.SinglePulseTraces = sourceMeasure.SinglePulseTraces;
                        ((OlmBidirectionalMeasurement)opticalData.Measures[i]).MeasurementBA.ReportingTraces = sourceMeasure.ReportingTraces;
                        ((OlmBidirectionalMeasurement)opticalData.Measures[i]).MeasurementBA.MeasurementSteps = sourceMeasure.MeasurementSteps;
                        ((OlmBidirectionalMeasurement)opticalData.Measures[i]).MeasurementBA.CalibrationEepromData = sourceMeasure.CalibrationEepromData;
                        if (status)
                        {
                            OlmBaseService.SetLinkAndEubLinkElement(sourceMeasure.LinkElements, ((OlmBidirectionalMeasurement)opticalData.Measures[i]).MeasurementBA.LinkElements);
                        }
                    }
                }
                else
                {
                    // When both product versions are known and their file versions differ, the
                    // reloaded measure is analysed again before its data is copied. Loopback
                    // extracts are excluded.
                    if (((Ralsanex.Olm.OlmMeasurement)(opticalData.Measures[i]))?.GetProductVersion() != null && sourceMeasure?.GetProductVersion() != null && ((Ralsanex.Olm.OlmMeasurement)(opticalData.Measures[i])).GetProductVersion().FileVersion != sourceMeasure.GetProductVersion().FileVersion)
                    {
                        if (!sourceMeasure.LoopbackExtract)
                        {
                            var linkAnalysis = new LinkAnalysis(sourceMeasure);
                            linkAnalysis.Analyse();
                        }
                    }
                    (opticalData.Measures[i] as Ralsanex.Olm.OlmMeasurement).SinglePulseTraces = sourceMeasure.SinglePulseTraces;
                    (opticalData.Measures[i] as Ralsanex.Olm.OlmMeasurement).ReportingTraces = sourceMeasure.ReportingTraces;
                    (opticalData.Measures[i] as Ralsanex.Olm.OlmMeasurement).MeasurementSteps = sourceMeasure.MeasurementSteps;
                    (opticalData.Measures[i] as Ralsanex.Olm.OlmMeasurement).CalibrationEepromData = sourceMeasure.CalibrationEepromData;
                    if (status)
                    {
                        OlmBaseService.SetLinkAndEubLinkElement(sourceMeasure.LinkElements, (opticalData.Measures[i] as Ralsanex.Olm.OlmMeasurement).LinkElements);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Strips raw data only from files without a slot that are not configurations.
        /// Single-direction measures are cleared through the overload below. For bidirectional
        /// measures, the multi-pulse data and event tags of the combined events are cleared,
        /// including the tags of both directions. The method ends by opening the read handle
        /// through FileLock.
        /// </summary>
        public void RemoveRawData()
        {
            if (!IsRawDataAvailable)
            {
                if (!IsOlmConfigFile)
                {
                    foreach (var measurement in (DataReaderObject as OlmData).Measures)
                    {
                        var olmMeasurement = measurement as Ralsanex.Olm.OlmMeasurement;
                        if (olmMeasurement != null)
                        {
                            RemoveRawData(olmMeasurement);
                        }
                        else
                        {
                            var olmBidirectionalMeasurement = measurement as Ralsanex.Olm.OlmBidirectionalMeasurement;
                            if (olmBidirectionalMeasurement != null)
                            {
                                foreach (var linkElement in olmBidirectionalMeasurement.LinkElements)
                                {
                                    foreach (var subLinkElement in linkElement.SubLinkElements)
                                    {
                                        foreach (var olmPhysicalEvent in subLinkElement.PhysicalEvents)
                                        {
                                            olmPhysicalEvent.MultiPulseData = null;
                                            // The cast requires every event of a bidirectional
                                            // measure to be a BidirectionalPhysicalEvent; any
                                            // other type throws.
                                            olmPhysicalEvent.PhysicalEvent.Tag = null;
                                            ((BidirectionalPhysicalEvent)olmPhysicalEvent.PhysicalEvent).EventBA.Tag = null;
                                            ((BidirectionalPhysicalEvent)olmPhysicalEvent.PhysicalEvent).EventAB.Tag = null;

                                        }
                                    }
                                    foreach (var olmPhysicalEvent in linkElement.PhysicalEvents)
                                    {
                                        olmPhysicalEvent.MultiPulseData = null;
                                        olmPhysicalEvent.PhysicalEvent.Tag = null;
                                        ((BidirectionalPhysicalEvent)olmPhysicalEvent.PhysicalEvent).EventAB.Tag = null;
                                        ((BidirectionalPhysicalEvent)olmPhysicalEvent.PhysicalEvent).EventBA.Tag = null;
                                    }
                                }
                                // The halves are cleared only while the file exists, because
                                // LoadRequiredData can refill them only from that file.
                                if (File.Exists(FileName))
                                {
                                    RemoveRawData(olmBidirectionalMeasurement.MeasurementAB);
                                    RemoveRawData(olmBidirectionalMeasurement.MeasurementBA);
                                }
                            }
                        }
                    }
                    FileLock();
                }
            }
        }

        /// <summary>
        /// Empties the traces, steps and reporting traces, drops the calibration data, and clears
        /// the multi-pulse data and tags of events on link and sub-link elements. A null
        /// measurement is ignored. Exceptions are swallowed, which can leave the measurement partly
        /// cleared.
        /// </summary>
        private void RemoveRawData(Ralsanex.Olm.OlmMeasurement measurement)
        {
            try
            {
                if (measurement != null)
                {
                    measurement.SinglePulseTraces.Clear();
                    measurement.MeasurementSteps.Clear();
                    measurement.CalibrationEepromData = null;
                    measurement.ReportingTraces.Clear();
                    foreach (var linkElement in measurement.LinkElements)
                    {
                        foreach (var subLinkElement in linkElement.SubLinkElements)
                        {
                            foreach (var olmPhysicalEvent in subLinkElement.PhysicalEvents)
                            {
                                olmPhysicalEvent.MultiPulseData = null;
                                olmPhysicalEvent.PhysicalEvent.Tag = null;
                            }
                        }
                        foreach (var olmPhysicalEvent in linkElement.PhysicalEvents)
                        {
                            olmPhysicalEvent.MultiPulseData = null;
                            olmPhysicalEvent.PhysicalEvent.Tag = null;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same gating as RemoveRawData. For bidirectional measures, event data is cleared on the
        /// combined measure and on both halves. The halves' traces are cleared only when status is
        /// true. There is no file-existence check, and the file is not locked afterwards.
        /// </summary>
        public void RemoveBdrData(bool status)
        {
            if (!IsRawDataAvailable)
            {
                if (!IsOlmConfigFile)
                {
                    foreach (var measurement in (DataReaderObject as OlmData).Measures)
                    {
                        if (measurement is Ralsanex.Olm.OlmMeasurement)
                        {
                            RemoveRawData(measurement as Ralsanex.Olm.OlmMeasurement);
                        }
                        else if (measurement is Ralsanex.Olm.OlmBidirectionalMeasurement)
                        {
                            foreach (var linkElement in (measurement as Ralsanex.Olm.OlmBidirectionalMeasurement).LinkElements)
                            {
                                foreach (var subLinkElement in linkElement.SubLinkElements)
                                {
                                    foreach (var olmPhysicalEvent in subLinkElement.PhysicalEvents)
                                    {
                                        olmPhysicalEvent.MultiPulseData = null;
                                        olmPhysicalEvent.PhysicalEvent.Tag = null;
                                        ((BidirectionalPhysicalEvent)olmPhysicalEvent.PhysicalEvent).EventBA.Tag = null;
                                        ((BidirectionalPhysicalEvent)olmPhysicalEvent.PhysicalEvent).EventAB.Tag = null;

                                    }
                                }
                                foreach (var olmPhysicalEvent in linkElement.PhysicalEvents)
                                {
                                    olmPhysicalEvent.MultiPulseData = null;
                                    olmPhysicalEvent.PhysicalEvent.Tag = null;
                                    ((BidirectionalPhysicalEvent)olmPhysicalEvent.PhysicalEvent).EventAB.Tag = null;
                                    ((BidirectionalPhysicalEvent)olmPhysicalEvent.PhysicalEvent).EventBA.Tag = null;
                                }
                            }
                            foreach (var linkElement in (measurement as Ralsanex.Olm.OlmBidirectionalMeasurement).MeasurementAB.LinkElements)
                            {
                                foreach (var subLinkElement in linkElement.SubLinkElements)
                                {
                                    foreach (var olmPhysicalEvent in subLinkElement.PhysicalEvents)
                                    {
                                        olmPhysicalEvent.MultiPulseData = null;
                                        olmPhysicalEvent.PhysicalEvent.Tag = null;
                                    }
                                }
                                foreach (var olmPhysicalEvent in linkElement.PhysicalEvents)
                                {
                                    olmPhysicalEvent.MultiPulseData = null;
                                    olmPhysicalEvent.PhysicalEvent.Tag = null;
                                }
                            }
                            foreach (var linkElement in (measurement as Ralsanex.Olm.OlmBidirectionalMeasurement).MeasurementBA.LinkElements)
                            {
                                foreach (var subLinkElement in linkElement.SubLinkElements)
                                {
                                    foreach (var olmPhysicalEvent in subLinkElement.PhysicalEvents)
                                    {
                                        olmPhysicalEvent.MultiPulseData = null;
                                        olmPhysicalEvent.PhysicalEvent.Tag = null;
                                    }
                                }
                                foreach (var olmPhysicalEvent in linkElement.PhysicalEvents)
                                {
                                    olmPhysicalEvent.MultiPulseData = null;
                                    olmPhysicalEvent.PhysicalEvent.Tag = null;
                                }
                            }
                            if (status)
                            {
                                RemoveRawData((measurement as Ralsanex.Olm.OlmBidirectionalMeasurement).MeasurementAB);
                                RemoveRawData((measurement as Ralsanex.Olm.OlmBidirectionalMeasurement).MeasurementBA);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens a read handle on the file, stored in fs, and only when this file holds no raw-data
        /// slot and the file exists.
        /// </summary>
        public void FileLock()
        {
            if (!IsRawDataAvailable)
            {
                if (File.Exists(FileName))
                {
                    fs = File.Open(FileName, FileMode.Open, FileAccess.Read,
                        FileShare.ReadWrite);
                }
            }
        }

        /// <summary>
        /// Closes the handle opened by FileLock, if one was opened, and only for files without a
        /// slot.
        /// </summary>
        public void FileUnlock()
        {
            if (!IsRawDataAvailable)
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
    }
}
