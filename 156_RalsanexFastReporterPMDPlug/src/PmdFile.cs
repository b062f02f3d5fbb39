/*
 * Wraps the OpticalData read from a PMD or PMDB file as an ITestFile, with one PmdMeasurements
 * wrapper for each PmdMeasure it holds. The constructor sets flags, builds the wrappers, the
 * file-window fields and the filter info, then groups the measurements into numbered fibers by
 * their Link guid. UpdateTestFile turns each edited field's caption into an internal key, then
 * pushes the value into the displayed MeasurementData groups and the underlying PmdMeasure of the
 * selected measurements and of the other PMD measurements in this file, queueing each changed one
 * in MeasurementsToRefresh. The containLocation flags are set by UpdateTestFile and read by the
 * dispatch switch. SaveAsFile writes that same, now edited, OpticalData to the new path.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos.Optical;
using Ralsanex.FastReporter.Common;
using Plugs.PMDPlug.PMD;
using Ralsanex.Kernos.Optical.FileConverter;
using System.Text;
using System.IO;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ec = Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.PMDPlug.Properties;
using Ralsanex.FastReporter.ContractLayer.Enums;
using System.Resources;

namespace Ralsanex.FastReporter.PMDPlug
{
    /// <summary>
    /// Its edits go both to the UI data on each IMeasurement and to the PmdMeasure behind it, so
    /// the two stay in step and a later SaveAsFile writes what the user sees.
    /// </summary>
    internal class PmdFile : ITestFile
    {
        public string InstanceId { get; set; }
        /// <summary>
        /// Resolved once, when the instance is created; it supplies SelectedMeasurements, which
        /// limits which measurements an update starts from, and MeasurementsToRefresh, which
        /// collects each measurement whose values changed.
        /// </summary>
        private readonly IMeasurementWindowServices measurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
        private bool isModified;
        /// <summary>
        /// Set by UpdateTestFile before any dispatch. When this and containLocationA are both true,
        /// only the field keyed "Location A" writes LocationA, so a generic location field in the
        /// same batch cannot overwrite it.
        /// </summary>
        private bool containLocation = false;
        private bool containLocationA = false;

        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            return true;
        }

        public bool IsReverseDirectionMatchingSupported { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsFileInMemory { get; set; }
        public bool IsOptionalSaveSupported { get; set; }
        public bool IsOptionalSaveFieldsModified { get; set; }
        public string FileName { get; set; }
        public string FilterString { get; set; }
        public FilesWindowInfo FileWindowInfo { get; set; }
        public MatchingPriority MatchingPriority { get; set; } = MatchingPriority.FirstPriority;   //  by default is Direction
        public List<string> MatchingInformation { get; set; }
        /// <summary>
        /// Setting true also sets ModifiedForCheckIn; setting false clears only isModified, so the
        /// check-in flag stays set after a reset.
        /// </summary>
        public bool IsModified
        {
            get
            {
                return isModified;
            }
            set
            {
                if (value)
                {
                    ModifiedForCheckIn = value;
                }
                isModified = value;
            }
        }
        public bool IsReferenceFile { get; set; }
        public MeasurementDirection Direction { get; set; }
        public bool IsSaveAsSupported { get; set; }
        public bool IsUploadToExchangeSupported { get; set; }
        public bool IsExportToJsonSupported { get; set; }
        public bool IsTextExportSupported { get; set; }
        /// <summary>
        /// Get-only, so the constructor is the only place it can be set; it sets it to true.
        /// </summary>
        public bool IsSaveSupported { get; }
        public object DataReaderObject { get; set; }
        public int FiberCount { get; set; }
        /// <summary>
        /// The constructor overwrites this default with "PMD" or "PMDB" from the file type.
        /// </summary>
        public string FileType { get; set; } = "PMD";
        public bool IsDirectionChangeSupported { get; set; }
        /// <summary>
        /// Filled once by InitMeasurements in the constructor; every later step (fiber grouping,
        /// identifiers, updates) walks this list.
        /// </summary>
        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

        /// <summary>
        /// Keys are 1-based fiber numbers given out by CalculateFiberCount; each value is one
        /// unlinked measurement or all measurements sharing one Link.
        /// </summary>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 10;
        public IPlugService PrimaryPlugService { get; set; }
        public List<IPlugService> Service { get; set; } = new List<IPlugService>();
        public Verdict Status { get; set; } = Verdict.NotTested;
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();
        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        /// <summary>
        /// The order of the Init calls matters: InitMeasurements must run first, since
        /// InitFileWindowInfo reads Measurements[0] for the identifiers and CalculateFiberCount
        /// groups the measurements. Setting IsModified to false here leaves ModifiedForCheckIn at
        /// its default.
        /// </summary>
        public PmdFile(OpticalData opticalData, FileType fileType, string filename)
        {
            FileName = filename;
            FileName = filename;
            IsReadOnly = Ralsanex.FastReporter.Common.Utilities.IsReadOnlyFile(FileName);
            string filter;
            // The enum name is compared case-insensitively with "PMD"; any other file type is
            // treated as PMDB and gets the .pmdb save filter.
            if (fileType.ToString().ToLower() == "PMD".ToLower())
            {
                FileType = "PMD";
                filter = string.Format("{0}(*.pmd)|*.pmd", Resource.PMDFiles);
            }
            else
            {
                FileType = "PMDB";
                filter = string.Format("{0}(*.pmdb)|*.pmdb", "PMDB Files");
            }

            // The list starts empty, so exactly one filter string, for the file's own extension,
            // is added.
            if (!SaveAsSupportedExtensions.Contains(filter) )
            {
                SaveAsSupportedExtensions.Add(filter);
            }
            IsReferenceFile = false;
            IsModified = false;
            DataReaderObject = opticalData;
            Direction = MeasurementDirection.Undetermined;
            FilterString = "PMD";
            // Whether Save As is offered depends on the application mode, not on the file.
            SetSaveAsSupporterFlag();
            IsSaveSupported = true;
            IsTextExportSupported = false;
            InitMeasurements(opticalData);
            InitFileWindowInfo();
            InitMatchingInfo();
            FillFilterInfo();
            CalculateFiberCount();
        }

        /// <summary>
        /// A single matching field is offered: the localized fiber ID caption.
        /// </summary>
        private void InitMatchingInfo()
        {
            MatchingInformation = new List<string>();
            MatchingInformation.Add(Ec.Properties.Resources.FiberId);
        }

        /// <summary>
        /// Counts fibers and fills LinkedMeasurements. A measurement with an empty Link is a fiber
        /// of its own; all measurements with the same non-empty Link form one fiber, numbered when
        /// that Link is first seen. Example: m1 (no link), m2 (G), m3 (G), m4 (no link), m5 (H)
        /// gives key 1 to [m1], FiberCount 2 for G, key 3 to [m4], FiberCount 4 for H, so
        /// FiberCount ends at 4 and keyIndex holds [2, 4].
        /// </summary>
        private void CalculateFiberCount()
        {
            Dictionary<Guid, List<IMeasurement>> dicJobInfoMeasurements = new Dictionary<Guid, List<IMeasurement>>();
            List<int> keyIndex = new List<int>();

            foreach (var item in Measurements)
            {
                if (((PmdMeasure)item.MeasurementReaderObject).Link == Guid.Empty)
                {
                    // The pre-increment gives this unlinked measurement the next fiber number
                    // before it is used as the key.
                    if (!LinkedMeasurements.ContainsKey(++FiberCount))
                    {
                        List<IMeasurement> measurementList = new List<IMeasurement>();
                        measurementList.Add(item);
                        LinkedMeasurements.Add(FiberCount, measurementList);
                    }
                    continue;
                }

                // A Link already seen means the same fiber, so the measurement joins that group
                // and no new number is used.
                if (dicJobInfoMeasurements.ContainsKey(((PmdMeasure)item.MeasurementReaderObject).Link))
                {
                    dicJobInfoMeasurements[((PmdMeasure)item.MeasurementReaderObject).Link].Add(item);
                    continue;
                }

                List<IMeasurement> listMeasurement = new List<IMeasurement>();
                listMeasurement.Add(item);
                dicJobInfoMeasurements.Add(((PmdMeasure)item.MeasurementReaderObject).Link, listMeasurement);
                FiberCount++;
                // keyIndex records the number given to each new Link group, in the order groups
                // were first seen, for the second loop to pair with the groups.
                keyIndex.Add(FiberCount);
            }

            var index = 0;
            // Pairs keyIndex entries with the Link groups in the order the dictionary yields them;
            // in the example above, keys 2 and 4 receive the G and H groups.
            foreach (var item in dicJobInfoMeasurements)
            {
                if (!LinkedMeasurements.ContainsKey(keyIndex[index]))
                {
                    LinkedMeasurements.Add(keyIndex[index], item.Value);
                }
                index++;
            }
        }

        /// <summary>
        /// Builds the file-window row: status, type, direction, full path, file name, last-write
        /// time, folder and the identifiers of the first measurement. The row is created only when
        /// FileWindowInfo is still null.
        /// </summary>
        private void InitFileWindowInfo()
        {
            // Must run before the status Field is built, since GetStatus reads the Status that
            // this call sets.
            CdPmdStatusCalculation.SetFileStatus(this);
            Field status = new Field("Status", Ec.Properties.Resources.Status, CdPmdFileProcessing.GetStatus(Status));
            Field fileType = new Field("Type", Ec.Properties.Resources.Type, FileType);
            Field direction = new Field("Direction", Ec.Properties.Resources.Direction, Ralsanex.FastReporter.Common.Utilities.GetDirectionString(Direction));

            Field fileNameWhole = new Field("FullFileName", "FullFileName", FileName);
            System.IO.FileInfo info = new System.IO.FileInfo(FileName);

            Field fileName = new Field("FileName", Ec.Properties.Resources.FileName, info.Name);
            // The last-write time is formatted for this file type in the "FILEWINDOW" context.
            StringBuilder time = CdPmdDateTimeUtilities.GetTime(info.LastWriteTime, FileType, "FILEWINDOW");
            Field dateModified = new Field("Date Modified", Ec.Properties.Resources.DateModified, time.ToString());
            Field folder = new Field("Folder", Ec.Properties.Resources.Folder, info.DirectoryName);

            FieldCollection fields = new FieldCollection();

            string Identifiers = string.Empty;
            // With no measurements the identifiers column is an empty string rather than an error.
            if (Measurements != null && Measurements.Count > 0)
            {
                Identifiers = Utilities.GetIdentifiers(Measurements[0]);
            }
            Field identifier = new Field("Identifiers", Ec.Properties.Resources.Identifiers, Identifiers);
            fields.Add(identifier);

            if (FileWindowInfo == null)
            {
                FileWindowInfo = new FilesWindowInfo(status, fileType, direction, fileNameWhole, fields, fileName, dateModified, folder);
            }

            info = null;
        }

        /// <summary>
        /// Registers one filter group, under the AllTypes caption, listing the six column captions.
        /// Dictionary.Add throws if that key already exists, so this runs only once, from the
        /// constructor.
        /// </summary>
        private void FillFilterInfo()
        {
            List<string> alltypes = new List<string>() { Ec.Properties.Resources.Status, Ec.Properties.Resources.FileName, Ec.Properties.Resources.Type, Ec.Properties.Resources.Direction, Ec.Properties.Resources.DateModified, Ec.Properties.Resources.Folder };
            FilterInfo.Add(Ec.Properties.Resources.AllTypes, alltypes);
        }

        /// <summary>
        /// Only measures that are PmdMeasure are wrapped; any other measure in the OpticalData is
        /// left out of Measurements. Each wrapper gets this file as its owner.
        /// </summary>
        private void InitMeasurements(OpticalData opticalData)
        {
            foreach (Measure measure in opticalData.Measures)
            {
                if (measure is PmdMeasure)
                {
                    PmdMeasurements pmdMeasurements = new PmdMeasurements((PmdMeasure)measure, this);
                    Measurements.Add(pmdMeasurements);
                }
            }
        }

        /// <summary>
        /// Works in three phases: turn each incoming field into a Field with a normalized key,
        /// record whether both a generic location and a Location A are present, then apply every
        /// field to each selected PMD measurement of this file. Sets IsModified at the end whether
        /// or not any value changed.
        /// </summary>
        public void UpdateTestFile(List<Field> fields)
        {
            List<Field> removeFields = new List<Field>();
            // The resource manager gives the localized captions for cable ID and the locations;
            // the fiber ID caption comes from the common resources instead.
            ResourceManager mrm = ServiceRepository.FastReporterHaService.GetService<ResourceManager>();
            foreach (var nameValue in fields)
            {
                string key = nameValue.Caption;
                // Each caption is compared case-insensitively with both the localized caption and
                // an English fallback, and the first match wins. For example, a caption "LOCATION
                // B" becomes key "Location B" in any UI language.
                if (Ec.Properties.Resources.FiberId.ToLower() == nameValue.Caption.ToLower() || nameValue.Caption.ToLower() == "fiber id")
                {
                    key = "Fiber ID";
                }
                else if (mrm.GetString("CABLE_ID").ToLower() == nameValue.Caption.ToLower() || nameValue.Caption.ToLower() == "cable id")
                {
                    key = "CABLE_ID";
                }
                else if (mrm.GetString("LocationA").ToLower() == nameValue.Caption.ToLower() || nameValue.Caption.ToLower() == "location a")
                {
                    key = "Location A";
                }
                else if (mrm.GetString("LocationB").ToLower() == nameValue.Caption.ToLower() || nameValue.Caption.ToLower() == "location b")
                {
                    key = "Location B";
                }
                else if (mrm.GetString("Location").ToLower() == nameValue.Caption.ToLower() || nameValue.Caption.ToLower() == "location")
                {
                    key = "location";
                }
                else if (!Utilities.IsCustomIdentifiersKey(nameValue.Name))
                {
                    key = nameValue.Name;
                }
                // New Field objects are built so the caller's list is left untouched; only the key
                // differs from the input.
                Field field = new Field(key, nameValue.Caption, nameValue.Value);
                removeFields.Add(field);
            }

            // Reset on every call so flags from an earlier batch do not carry over.
            containLocation = false;
            containLocationA = false;
            // With a single field both flags stay false, so a lone generic location or Location A
            // field always writes LocationA.
            if (removeFields.Count > 1)
            {
                foreach (var identifiers in removeFields)
                {
                    if (mrm.GetString("LocationA").ToLower() == identifiers.Caption.ToLower() || identifiers.Caption.ToLower() == "location a")
                    {
                        containLocationA = true;
                    }
                    else if (mrm.GetString("Location").ToLower() == identifiers.Caption.ToLower() || identifiers.Caption.ToLower() == "location")
                    {
                        containLocation = true;
                    }
                }
            }

            // Fields form the outer loop, so each field is fully applied, including its spread to
            // the other measurements, before the next one is read.
            foreach (var field in removeFields)
            {
                foreach (Ralsanex.FastReporter.ContractLayer.IMeasurement measurement in this.Measurements)
                {
                    // Only measurements selected in the measurement window start an update, and
                    // only those of PMD type.
                    if (measurementWindowServices.SelectedMeasurements.Contains(measurement) && measurement.MeasurementType == "PMD")  // added condition to support updating marked measurements
                    {
                        UpdateFieldFromFile(measurement, field);
                    }
                }
            }
            // Also sets ModifiedForCheckIn through the IsModified setter.
            IsModified = true;
        }

        /// <summary>
        /// First applies the field to the selected measurement with isCommentsUpdate true, then to
        /// every other PMD measurement with false, passing the selected measurement's Link as
        /// linkId. So comments change only on the selected measurement, fiber ID only on
        /// measurements sharing its Link, and the other fields on all PMD measurements in the file.
        /// </summary>
        private void UpdateFieldFromFile(IMeasurement measurement, Field field)
        {
            // For PMD, linked property is in full trace measurement
            UpdateOpticalData(measurement, ((PmdMeasure)measurement.MeasurementReaderObject).Link, field, true); // This code is needed to identify which measurement got changes
            foreach (var item in this.Measurements)    // This code is needed to apply updated info on all measurements
            {
                // MeasurementId values identify the source measurement so it is not updated twice.
                if (item.MeasurementType == "PMD" && measurement.MeasurementWindowInfo.MeasurementId.Value != item.MeasurementWindowInfo.MeasurementId.Value)
                {
                    // The group lookups in the Update methods need MeasurementData to be built, so
                    // it is built on demand for measurements not yet opened.
                    if (item.MeasurementData == null || item.MeasurementData.Count == 0)
                    {
                        item.BuildMeasurementData();
                    }
                    UpdateOpticalData(item, ((PmdMeasure)measurement.MeasurementReaderObject).Link, field, false);
                }
            }
        }

        /// <summary>
        /// Routes fiber ID fields to UpdateFiberId and everything else to the switch overload. For
        /// a measurement other than the selected one, a fiber ID is skipped when its Link is empty,
        /// because an unlinked measurement is its own fiber.
        /// </summary>
        private void UpdateOpticalData(IMeasurement measurement, Guid linkId, Field field, bool isCommentsUpdate)
        {
            if (measurement.MeasurementType == "PMD")
            {
                if (field.Name == "Fiber ID" || field.Name == "Identifiers1")
                {
                    if (((PmdMeasure)measurement.MeasurementReaderObject).Link == Guid.Empty && isCommentsUpdate == false)
                    {
                        return;
                    }
                    linkId = UpdateFiberId(measurement, linkId, field);
                    return;
                }
                else
                {
                    UpdateOpticalData(measurement, field, isCommentsUpdate);
                }
            }
        }

        /// <summary>
        /// Dispatches on the normalized key; the IdentifiersN names are accepted as other names for
        /// the same targets. A key that matches no case is ignored.
        /// </summary>
        private void UpdateOpticalData(IMeasurement measurement, Field field, bool isCommentsUpdate)
        {
            switch (field.Name)
            {
                case "Job ID":
                    UpdateJobId(measurement, field);
                    break;

                case "CABLE_ID":
                case "Identifiers0":
                    UpdateCableId(measurement, field);
                    break;

                case "Customer":
                    UpdateCustomer(measurement, field);
                    break;

                case "Company":
                    UpdateCompany(measurement, field);
                    break;

                case "location":
                case "Identifiers2":
                case "Location A":
                    // When both a generic location and Location A arrive together, the generic one
                    // is dropped and Location A wins; otherwise either one sets LocationA.
                    if (containLocation && containLocationA)
                    {
                        if (field.Name == "Location A")
                        {
                            UpdateLocationA(measurement, field);
                        }
                    }
                    else
                    {
                        UpdateLocationA(measurement, field);
                    }
                    break;

                case "Operator A":
                    UpdateOperatorA(measurement, field);
                    break;

                case "Identifiers3":
                case "Location B":
                    UpdateLocationB(measurement, field);
                    break;

                case "Operator B":
                    UpdateOperatorB(measurement, field);
                    break;

                case "Comments":
                    UpdateComments(measurement, field, isCommentsUpdate);
                    break;
            }
        }

        /// <summary>
        /// Writes only when isCommentsUpdate is true, which UpdateFieldFromFile passes just for the
        /// selected measurement, so the other measurements keep their own comment. The check uses
        /// DisplayValue while the stored value is Value cast to string.
        /// </summary>
        private void UpdateComments(IMeasurement measurement, Field field, bool isCommentsUpdate)
        {
            if (((PmdMeasure)measurement.MeasurementReaderObject).JobInformation.Comment != field.DisplayValue)
            {
                //update measurement group
                if (isCommentsUpdate)
                {
                    measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.AdditionalInformation].Fields["Comments"].Value = field.Value;
                    // update optical data
                    ((PmdMeasure)measurement.MeasurementReaderObject).JobInformation.Comment = (string)field.Value;
                    measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                }
            }
        }

        /// <summary>
        /// Each Update method first compares the PmdMeasure value with the field's DisplayValue and
        /// does nothing when they are equal, so an unchanged value is not queued for refresh.
        /// </summary>
        private void UpdateOperatorB(IMeasurement measurement, Field field)
        {
            if (((PmdMeasure)measurement.MeasurementReaderObject).OperatorB != field.DisplayValue)
            {
                // update measurement group
                measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Operator B"].Value = field.Value;
                // Operator A is read back from the same group so the combined "Operators" column
                // can be rebuilt, with A first and B second.
                string displayValue = field.DisplayValue;
                string operatorA = measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Operator A"].DisplayValue;

                // update optical data
                ((PmdMeasure)measurement.MeasurementReaderObject).OperatorB = displayValue;
                measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = CdPmdFileProcessing.GetSemicolonSepString(operatorA, displayValue);

                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Location B feeds both the "Locations" column, with A first, and the identifiers string,
        /// so both are rebuilt from the current group values after the write.
        /// </summary>
        private void UpdateLocationB(IMeasurement measurement, Field field)
        {
            if (((PmdMeasure)measurement.MeasurementReaderObject).FiberInformation.LocationB != field.DisplayValue)
            {
                // update measurement group
                measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].Fields["Identifiers3"].Value = field.Value;
                string localtionB = field.DisplayValue;

                // update optical data
                ((PmdMeasure)measurement.MeasurementReaderObject).FiberInformation.LocationB = localtionB;
                string locationA = measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].Fields["Identifiers2"].DisplayValue;
                measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = CdPmdFileProcessing.GetSemicolonSepString(locationA, localtionB);
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);
                // The file-level Identifiers value is recomputed from Measurements[0], whichever
                // measurement changed, to match how InitFileWindowInfo fills it. It is only
                // touched when the file window info, viewed as DockWindowInfo, has plug-specific
                // fields.
                if (measurement.TestFile.FileWindowInfo != null && ((DockWindowInfo)measurement.TestFile.FileWindowInfo).PlugSpecificFields != null && ((DockWindowInfo)measurement.TestFile.FileWindowInfo).PlugSpecificFields.Count > 0)
                {
                    ((DockWindowInfo)measurement.TestFile.FileWindowInfo).PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(Measurements[0]);
                }

                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Mirrors UpdateOperatorB: writes Operator A, reads Operator B from the group and rebuilds
        /// "Operators" with A first.
        /// </summary>
        private void UpdateOperatorA(IMeasurement measurement, Field field)
        {
            if (((PmdMeasure)measurement.MeasurementReaderObject).OperatorA != field.DisplayValue)
            {
                measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Operator A"].Value = field.Value;
                string displayValue = field.DisplayValue;
                string operatorB = measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Operator B"].DisplayValue;

                // update optical data
                ((PmdMeasure)measurement.MeasurementReaderObject).OperatorA = displayValue;
                measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = CdPmdFileProcessing.GetSemicolonSepString(displayValue, operatorB);

                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Mirrors UpdateLocationB: writes Identifiers2, reads Identifiers3, rebuilds "Locations"
        /// with A first, then refreshes the measurement and file identifiers.
        /// </summary>
        private void UpdateLocationA(IMeasurement measurement, Field field)
        {
            if (((PmdMeasure)measurement.MeasurementReaderObject).FiberInformation.LocationA != field.DisplayValue)
            {
                // update measurement group
                measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].Fields["Identifiers2"].Value = field.Value;
                string localtionA = field.DisplayValue;
                string localtionB = measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].Fields["Identifiers3"].DisplayValue;

                // update optical data
                ((PmdMeasure)measurement.MeasurementReaderObject).FiberInformation.LocationA = localtionA;
                measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = CdPmdFileProcessing.GetSemicolonSepString(localtionA, localtionB);
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);
                if (measurement.TestFile.FileWindowInfo != null && ((DockWindowInfo)measurement.TestFile.FileWindowInfo).PlugSpecificFields != null && ((DockWindowInfo)measurement.TestFile.FileWindowInfo).PlugSpecificFields.Count > 0)
                {
                    ((DockWindowInfo)measurement.TestFile.FileWindowInfo).PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(Measurements[0]);
                }

                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Company has its own measurement-window column and is not part of the identifiers, so no
        /// identifiers are rebuilt.
        /// </summary>
        private void UpdateCompany(IMeasurement measurement, Field field)
        {
            if (((PmdMeasure)measurement.MeasurementReaderObject).JobInformation.CompanyName != field.DisplayValue)
            {
                measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Company"].Value = field.Value;
                ((PmdMeasure)measurement.MeasurementReaderObject).JobInformation.CompanyName = (string)field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = (string)field.Value;
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Same pattern as UpdateCompany, for the customer name.
        /// </summary>
        private void UpdateCustomer(IMeasurement measurement, Field field)
        {
            if (((PmdMeasure)measurement.MeasurementReaderObject).JobInformation.CustomerName != field.DisplayValue)
            {
                measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Customer"].Value = field.Value;
                ((PmdMeasure)measurement.MeasurementReaderObject).JobInformation.CustomerName = (string)field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = (string)field.Value;
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// After the write, passes a Field named "Match" with an empty value to UpdateMeasurements,
        /// as UpdateFiberId does; cable ID and fiber ID are the only edits that make this call.
        /// </summary>
        private void UpdateCableId(IMeasurement measurement, Field field)
        {
            if (((PmdMeasure)measurement.MeasurementReaderObject).CableInformation.Id != field.DisplayValue)
            {
                // update measurement group
                measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].Fields["Identifiers0"].Value = field.Value;

                // update optical data
                ((PmdMeasure)measurement.MeasurementReaderObject).CableInformation.Id = (string)field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);
                if (measurement.TestFile.FileWindowInfo != null && ((DockWindowInfo)measurement.TestFile.FileWindowInfo).PlugSpecificFields != null && ((DockWindowInfo)measurement.TestFile.FileWindowInfo).PlugSpecificFields.Count > 0)
                {
                    ((DockWindowInfo)measurement.TestFile.FileWindowInfo).PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(Measurements[0]);
                }
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                Field identifiers = new Field("Match", string.Empty);
                measurement.UpdateMeasurements(identifiers);
            }
        }

        /// <summary>
        /// Job ID updates the group, the PmdMeasure and the measurement-window column, with no
        /// effect on the identifiers.
        /// </summary>
        private void UpdateJobId(IMeasurement measurement, Field field)
        {
            if (((PmdMeasure)measurement.MeasurementReaderObject).JobInformation.Id != field.DisplayValue)
            {
                // update measurement group
                measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Job ID"].Value = field.Value;

                // update optical data
                ((PmdMeasure)measurement.MeasurementReaderObject).JobInformation.Id = (string)field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = (string)field.Value;
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Writes only when the fiber ID differs and the measurement's Link equals linkId. On the
        /// selected measurement that always holds, since linkId is its own Link. On the others it
        /// limits the change to the same linked fiber: with linkId G, a measurement with Link H is
        /// left unchanged.
        /// </summary>
        private Guid UpdateFiberId(IMeasurement measurement, Guid linkId, Field field)
        {
            Field identifiers = new Field("Match", string.Empty);
            if (((PmdMeasure)measurement.MeasurementReaderObject).FiberInformation.Id != field.DisplayValue && linkId == ((PmdMeasure)measurement.MeasurementReaderObject).Link)
            {
                // The selected measurement may not have its data built yet, unlike the others,
                // which UpdateFieldFromFile builds first.
                if (measurement.MeasurementData.Count == 0)
                {
                    measurement.BuildMeasurementData();
                }
                // update measurement group
                measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].Fields["Identifiers1"].Value = field.Value;

                // update optical data
                ((PmdMeasure)measurement.MeasurementReaderObject).FiberInformation.Id = (string)field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);
                if (measurement.TestFile.FileWindowInfo != null && ((DockWindowInfo)measurement.TestFile.FileWindowInfo).PlugSpecificFields != null && ((DockWindowInfo)measurement.TestFile.FileWindowInfo).PlugSpecificFields.Count > 0)
                {
                    ((DockWindowInfo)measurement.TestFile.FileWindowInfo).PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(Measurements[0]);
                }
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                measurement.UpdateMeasurements(identifiers);
                if (measurement.MeasurementType == "PMD")  // added to update measurements only for PMD
                {
                    // Update FiberId in abstract trace fields so as to get it reflected in Abstract Trace view
                    measurement.BuildMeasurementData();
                }
            }
            // linkId is returned as it came in.
            return linkId;
        }
        /// <summary>
        /// Only set to true, through the IsModified setter; this class never clears it.
        /// </summary>
        public bool ModifiedForCheckIn { get; set; }
        public ServerState EcState { get; set; }

        /// <summary>
        /// Writes the OpticalData held in DataReaderObject, which the Update methods have changed
        /// through the PmdMeasure objects. The output format comes from the new path's extension,
        /// so ".pmdb" and ".pmd" pick the format whatever the source type. saveAsFilesList is
        /// returned empty, and any exception from Write reaches the caller.
        /// </summary>
        bool ITestFile.SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            saveAsFilesList = new List<string>();
            OpticalData opticalData = (OpticalData)this.DataReaderObject;
            FileType fileType = CdPmdFileProcessing.GetFileType(Path.GetExtension(strNewFilePath));
            FileReadWrite.Write(strNewFilePath, opticalData, fileType);
            return true;
        }

        public void UpdateFileDirection()
        {
        }

        public Dictionary<string, List<Contracts.Classes.DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            return new Dictionary<string, List<Contracts.Classes.DorlerexExchangeComplementsInfo>>();
        }

        /// <summary>
        /// Looks up the feature controller each time; Save As is on only in Metro mode.
        /// </summary>
        private void SetSaveAsSupporterFlag()
        {
           
            if (ServiceRepository.FastReporterHaService.GetService<Ralsanex.FastReporter.ProductManagement.FeatureController>().Mode == Ralsanex.FastReporter.ContractLayer.Enums.ApplicationMode.Metro)
                this.IsSaveAsSupported = true;
            else
            {
                this.IsSaveAsSupported = false;
                
            }
        }
    }
}
