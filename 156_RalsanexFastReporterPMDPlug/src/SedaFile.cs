/*
 * Wraps optical data read from a CDPMD file as a test file for the reporter. Both constructors set
 * the same flags and then run InItTestFile, which builds PMD measurement wrappers, the file-window
 * fields, the matching and filter info, and finally groups measurements into numbered fibers in
 * LinkedMeasurements. The copying constructor first takes over another test file's measurements
 * and services, then re-points those measurements at this instance. UpdateTestFile maps edited
 * captions to canonical field names, pushes the fields into the measurements selected in the
 * measurement window, and regroups fibers when identifier fields change. Services come from
 * ServiceRepository.FastReporterHaService, which must be assigned before any instance is built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Enums = Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.PMDPlug.Properties;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.PMDPlug
{
    /// <summary>
    /// business logic of the TestFile
    /// </summary>
    internal class SedaFile : ITestFile
    {
        /// <summary>
        /// Backing field for IsModified; the property setter also raises ModifiedForCheckIn.
        /// </summary>
        private bool isModified;
        /// <summary>
        /// Field initializers run before either constructor body, so the provider must already be
        /// set or construction throws NullReferenceException. UpdateTestFile uses this service to
        /// limit updates to the selected measurements.
        /// </summary>
        private readonly IMeasurementWindowServices measurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();
        public Enums.MatchingPriority MatchingPriority { get; set; } = Enums.MatchingPriority.FirstPriority;
        /// <summary>
        /// Maps a fiber number to the measurements that make up that fiber; filled only by
        /// CalculateFiberCount and its helpers.
        /// </summary>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();
        public string FileType { get; set; } = "CDPMD";

        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();
        public bool IsSaveAsSupported { get; set; } = true;
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 10;
        public List<IPlugService> Service { get; set; } = new List<IPlugService>();
        /// <summary>
        /// Maps a filter label to its column captions; FillFilterInfo adds its key with
        /// Dictionary.Add, which throws on a duplicate key, so it can run only once per instance.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();
        public Enums.Verdict Status { get; set; } = Enums.Verdict.Unknown;
        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        public SedaFile(OpticalData opticalData, string filename)
        {
            FileName = filename;
            IsReadOnly = Utilities.IsReadOnlyFile(FileName);
            FileType = "CDPMD";
            IsReferenceFile = false;
            IsModified = false;
            this.DataReaderObject = opticalData;
            this.Direction = Enums.MeasurementDirection.Bidir;
            this.FilterString = "CDPMD";
            CdPmdSaveAsOperations.SetSaveAsSupporterFilter(this);
            // IsSaveSupported is a get-only auto-property, so it can be assigned only inside a
            // constructor.
            IsSaveSupported = true;
            IsTextExportSupported = false;
            // Must come last: InItTestFile reads FileName, FileType and Direction when it builds
            // the window fields, so those have to be set first.
            InItTestFile(opticalData);
        }

        /// <summary>
        /// Order matters: measurements are built first because InitFileWindowInfo takes identifiers
        /// from Measurements[0] and CalculateFiberCount iterates Measurements.
        /// </summary>
        private void InItTestFile(OpticalData opticalData)
        {
            InitMeasurements(opticalData);
            InitFileWindowInfo();
            InitMatchingInfo();
            FillFilterInfo();
            // Fiber grouping reads settings afresh and numbers fibers by continuing from the
            // current FiberCount, which is 0 on a new instance.
            CalculateFiberCount(opticalData);
        }

        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        /// <param name="testFile"></param>
        public SedaFile(ITestFile testFile)
        {
            // Copies the state of an existing test file; the flags below are set the same way as
            // in the other constructor.
            FileName = testFile.FileName;
            FileType = "CDPMD";
            IsReadOnly = Utilities.IsReadOnlyFile(FileName);
            IsReferenceFile = false;
            IsModified = false;
            this.DataReaderObject = testFile.DataReaderObject;
            this.Direction = Enums.MeasurementDirection.Bidir;
            this.FilterString = "CDPMD";
            CdPmdSaveAsOperations.SetSaveAsSupporterFilter(this);
            IsSaveSupported = true;
            IsTextExportSupported = false;
            // The copied measurements sit in the list before InItTestFile runs, so
            // InitMeasurements appends any new PMD wrappers after them and fiber grouping covers
            // both.
            this.Measurements.AddRange(testFile.Measurements);
            this.Service.AddRange(testFile.Service);
            // The cast throws InvalidCastException if the source's DataReaderObject is not
            // OpticalData.
            InItTestFile((OpticalData)(testFile.DataReaderObject));
            // Runs after initialization, so every copied measurement ends up reporting this
            // instance as its TestFile.
            foreach (var m in testFile.Measurements)
            {
                (m).TestFile = this;
            }
        }


        public string InstanceId { get; set; }

        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            return true;
        }

        public IPlugService PrimaryPlugService { get; set; }

        public bool IsReverseDirectionMatchingSupported { get; set; }

        public bool IsOptionalSaveSupported { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsFileInMemory { get; set; }

        public bool IsOptionalSaveFieldsModified { get; set; }

        public string FileName { get; set; }

        public string FilterString { get; set; }

        public FilesWindowInfo FileWindowInfo { get; set; }

        public List<string> MatchingInformation { get; set; }
        /// <summary>
        /// Setting true also sets ModifiedForCheckIn; setting false leaves ModifiedForCheckIn
        /// unchanged, so the check-in flag stays raised until something else clears it.
        /// </summary>
        public bool IsModified
        {
            get { return isModified; }
            set
            {
                if (value)
                {
                    this.ModifiedForCheckIn = value;
                }

                isModified = value;
            }
        }

        public bool IsReferenceFile { get; set; }

        public Enums.MeasurementDirection Direction { get; set; }

        public bool IsUploadToExchangeSupported { get; set; }

        public bool IsExportToJsonSupported { get; set; }

        public bool IsTextExportSupported { get; set; }

        public bool IsSaveSupported { get; }

        public object DataReaderObject { get; set; }

        /// <summary>
        /// A running counter that the grouping helpers increment as they number fibers;
        /// UpdateTestFile resets it to 0 before regrouping.
        /// </summary>
        public int FiberCount { get; set; }

        public bool IsDirectionChangeSupported { get; set; }

        /// <summary>
        /// This method updates the testfile direction.
        /// </summary>
        public void UpdateFileDirection()
        {
        }

        #region Exchange Methods

        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>();
        }

        #endregion

        /// <summary>
        /// this is a method used for initialize matchinginformation.
        /// </summary>
        private void InitMatchingInfo()
        {
            // Replaces any earlier list, so matching uses only the localized fiber ID caption.
            MatchingInformation = new List<string>();
            MatchingInformation.Add(Common.Properties.Resources.FiberId);
        }

        /// <summary>
        /// this method is used for initializing measurements
        /// </summary>
        /// <param name="oPMDData"></param>
        private void InitMeasurements(OpticalData oPMDData)
        {
            // Only PmdMeasure entries become measurements, and only while "PMD" is enabled in the
            // application settings; every other measure type is skipped.
            List<string> listofMeasurementTypes = GetListofMeasurementTypes();
            foreach (Measure measureType in oPMDData.Measures)
            {
                if (measureType is PmdMeasure && listofMeasurementTypes.Contains("PMD"))
                {
                    PmdMeasurements newPmdMeasurement = new PmdMeasurements((PmdMeasure)measureType, this);
                    Measurements.Add(newPmdMeasurement);
                }
            }
        }

        /// <summary>
        /// Returns the names of the measurement types whose setting is true. For example, settings
        /// {CD: false, PMD: true} give ["PMD"]. It reads the settings on every call, so results
        /// follow the current configuration.
        /// </summary>
        private static List<string> GetListofMeasurementTypes()
        {
            var listofMeasurementTypes = new List<string>();
            var applicationSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();
            foreach (var supportedMeasurementTypeInfo in applicationSetting.SupportedMeasurements)
            {
                if (supportedMeasurementTypeInfo.Value)
                {
                    listofMeasurementTypes.Add(supportedMeasurementTypeInfo.Key.SupportedMeasurementType);
                }
            }
            return listofMeasurementTypes;
        }

        /// <summary>
		/// Gets the CDPMD file status. 
		/// </summary>
		/// <param name="status">Status of the CDPMD File.</param>
		/// <returns>Returns the CDPMD status in string format.</returns>
		string GetStatus(Enums.Verdict status)
        {
            // Maps the verdict to a localized string; any value other than Pass or Fail, including
            // Unknown, gives the Unknown text.
            switch (status)
            {
                case Enums.Verdict.Pass:
                    return Resource.StatusPass;
                case Enums.Verdict.Fail:
                    return Resource.StatusFail;
                case Enums.Verdict.Unknown:
                    return Resource.Unknown;
                default:
                    return Resource.Unknown;

            }
        }

        /// <summary>
        /// Builds one filter entry under the localized "AllTypes" label, listing the status, file
        /// name, type, date modified and folder column captions.
        /// </summary>
        private void FillFilterInfo()
        {
            List<string> columnDetails = new List<string>();
            columnDetails.Add(CdPmdFileProcessing.ResourceManager.GetString("Status"));//Status 
            columnDetails.Add(CdPmdFileProcessing.ResourceManager.GetString("FileName"));//Filename
            columnDetails.Add(CdPmdFileProcessing.ResourceManager.GetString("Type"));//Ftype
            columnDetails.Add(CdPmdFileProcessing.ResourceManager.GetString("DateModified"));// DateModified
            columnDetails.Add(CdPmdFileProcessing.ResourceManager.GetString("Folder"));//Folder
            FilterInfo.Add(CdPmdFileProcessing.ResourceManager.GetString("AllTypes"), columnDetails);
        }

        /// <summary>
        /// Assign fiber id for measurments
        /// </summary>
        /// <param name="opticalData"></param>
        private void CalculateFiberCount(OpticalData opticalData)
        {
            // Chooses a grouping helper from the enabled types, then stores each linked group
            // under the fiber number reserved when its link was first seen. Example: A (no link),
            // B (link g1), C (link g1), D (link g2) gives A fiber 1, stored at once; B reserves 2;
            // C joins g1; D reserves 3. The loop below then stores 2 → [B, C] and 3 → [D], and
            // FiberCount ends at 3.
            List<string> listofMeasurementTypes = new List<string>();
            bool isCDSupport = false;
            bool isPmdSupport = false;
            bool isCdPmdSupport = false;

            listofMeasurementTypes = GetListofMeasurementTypes();
            FindSupportForMeasurement(listofMeasurementTypes, ref isCDSupport, ref isPmdSupport, ref isCdPmdSupport);

            Dictionary<Guid, List<IMeasurement>> guidDictionary = new Dictionary<Guid, List<IMeasurement>>();
            List<int> fiberCountList = new List<int>();

            // When both CD and PMD are enabled, the combined helper groups every measurement
            // regardless of type; when neither is enabled, no helper runs, so FiberCount and
            // LinkedMeasurements stay as they were.
            if (isCdPmdSupport)
            {
                GetFiberCountForCdPmdMeasurement(guidDictionary, fiberCountList);
            }
            else if (isCDSupport)
            {
                GetFiberCountForCdMeasurement(guidDictionary, fiberCountList);
            }
            else if (isPmdSupport)
            {
                GetFiberCountForPmdMeasurement(guidDictionary, fiberCountList);
            }
            // Each new link key is added together with exactly one number in fiberCountList, and
            // this loop pairs them by walking the dictionary in step with an index.
            int index = 0;
            foreach (KeyValuePair<Guid, List<IMeasurement>> keyValue in guidDictionary)
            {
                // A number already present is left as is rather than passed to Add, which would
                // throw.
                if (!LinkedMeasurements.ContainsKey(fiberCountList[index]))
                {
                    LinkedMeasurements.Add(fiberCountList[index], keyValue.Value);
                }
                index++;
            }
        }

        /// <summary>
        /// Give fiber count values for CDPMD Measurement
        /// </summary>
        /// <param name="guidDictionary"></param>
        /// <param name="fiberCountList"></param>
        private void GetFiberCountForCdPmdMeasurement(Dictionary<Guid, List<IMeasurement>> guidDictionary, List<int> fiberCountList)
        {
            // Every measurement counts here, whatever its type. A measurement with an empty Link
            // forms its own fiber, while measurements that share a Link Guid are collected into
            // one group.
            foreach (IMeasurement measurements in this.Measurements)
            {
                // The cast throws InvalidCastException if a measurement's reader object is not a
                // Measure.
                if (((Measure)measurements.MeasurementReaderObject).Link == System.Guid.Empty)
                {
                    FiberCount = FiberCount + 1;

                    System.Collections.Generic.List<IMeasurement> tempMeasureMents = new System.Collections.Generic.List<IMeasurement>();
                    tempMeasureMents.Add(measurements);

                    // Unlinked measurements are stored at once under the number just taken.
                    if (!LinkedMeasurements.ContainsKey(FiberCount))
                    {
                        LinkedMeasurements.Add(FiberCount, tempMeasureMents);
                    }
                }
                else
                {
                    Guid guidKey = ((Measure)measurements.MeasurementReaderObject).Link;
                    if (guidDictionary.ContainsKey(guidKey))
                    {
                        guidDictionary[guidKey].Add(measurements);
                    }
                    else
                    {
                        System.Collections.Generic.List<IMeasurement> tempMeasureMents = new System.Collections.Generic.List<IMeasurement>();
                        tempMeasureMents.Add(measurements);
                        guidDictionary.Add(guidKey, tempMeasureMents);
                        // The number is reserved when a link is first seen, but the group is
                        // stored later by CalculateFiberCount once all of its members are
                        // collected.
                        FiberCount = FiberCount + 1;
                        fiberCountList.Add(FiberCount);
                    }
                }
            }
        }

        /// <summary>
        /// Give fiber count values for PMD Measurement
        /// </summary>
        /// <param name="guidDictionary"></param>
        /// <param name="fiberCountList"></param>
        private void GetFiberCountForPmdMeasurement(Dictionary<Guid, List<IMeasurement>> guidDictionary, List<int> fiberCountList)
        {
            // Same grouping as the combined helper, but only measurements backed by a PmdMeasure
            // are counted; others get no fiber number.
            foreach (IMeasurement measurements in Measurements)
            {
                if (measurements.MeasurementReaderObject is PmdMeasure)
                {
                    if (((Measure)measurements.MeasurementReaderObject).Link == System.Guid.Empty)
                    {
                        FiberCount = FiberCount + 1;

                        System.Collections.Generic.List<IMeasurement> tempMeasureMents = new System.Collections.Generic.List<IMeasurement>();
                        tempMeasureMents.Add(measurements);

                        if (!LinkedMeasurements.ContainsKey(FiberCount))
                        {
                            LinkedMeasurements.Add(FiberCount, tempMeasureMents);
                        }
                    }
                    else
                    {
                        Guid guidKey = ((Measure)measurements.MeasurementReaderObject).Link;
                        if (guidDictionary.ContainsKey(guidKey))
                        {
                            guidDictionary[guidKey].Add(measurements);
                        }
                        else
                        {
                            System.Collections.Generic.List<IMeasurement> tempMeasureMents = new System.Collections.Generic.List<IMeasurement>();
                            tempMeasureMents.Add(measurements);
                            guidDictionary.Add(guidKey, tempMeasureMents);
                            FiberCount = FiberCount + 1;
                            fiberCountList.Add(FiberCount);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Give fiber count values for CD Measurement
        /// </summary>
        /// <param name="guidDictionary"></param>
        /// <param name="fiberCountList"></param>
        private void GetFiberCountForCdMeasurement(Dictionary<Guid, List<IMeasurement>> guidDictionary, List<int> fiberCountList)
        {
            // Same grouping as the combined helper, restricted to measurements backed by a
            // CDMeasure.
            foreach (IMeasurement measurements in Measurements)
            {
                if (measurements.MeasurementReaderObject is CDMeasure)
                {
                    if (((Measure)measurements.MeasurementReaderObject).Link == System.Guid.Empty)
                    {
                        FiberCount = FiberCount + 1;

                        System.Collections.Generic.List<IMeasurement> tempMeasureMents = new System.Collections.Generic.List<IMeasurement>();
                        tempMeasureMents.Add(measurements);

                        if (!LinkedMeasurements.ContainsKey(FiberCount))
                        {
                            LinkedMeasurements.Add(FiberCount, tempMeasureMents);
                        }
                    }
                    else
                    {
                        Guid guidKey = ((Measure)measurements.MeasurementReaderObject).Link;
                        if (guidDictionary.ContainsKey(guidKey))
                        {
                            guidDictionary[guidKey].Add(measurements);
                        }
                        else
                        {
                            System.Collections.Generic.List<IMeasurement> tempMeasureMents = new System.Collections.Generic.List<IMeasurement>();
                            tempMeasureMents.Add(measurements);
                            guidDictionary.Add(guidKey, tempMeasureMents);
                            FiberCount = FiberCount + 1;
                            fiberCountList.Add(FiberCount);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Find the support of Cd,Pmd,CdPmd Measurements
        /// </summary>
        /// <param name="listofMeasurementTypes"></param>
        /// <param name="isCDSupport"></param>
        /// <param name="isPmdSupport"></param>
        /// <param name="isCdPmdSupports"></param>
        private static void FindSupportForMeasurement(List<string> listofMeasurementTypes, ref bool isCDSupport, ref bool isPmdSupport, ref bool isCdPmdSupports)
        {
            // The flags are only ever set to true here, so callers start them at false. The
            // non-short-circuit & gives the same result as && on these bools.
            if (listofMeasurementTypes.Contains("CD"))
            {
                isCDSupport = true;
            }
            if (listofMeasurementTypes.Contains("PMD"))
            {
                isPmdSupport = true;
            }
            if (isCDSupport & isPmdSupport)
            {
                isCdPmdSupports = true;
            }
        }

        /// <summary>
        /// Initializes File Window Info
        /// </summary>
        private void InitFileWindowInfo()
        {
            // Runs first because the status field built next reads Status through GetStatus.
            CdPmdStatusCalculation.SetFileStatus(this);
            Field statusField = new Field("Status", CdPmdFileProcessing.ResourceManager.GetString("Status"), GetStatus(Status));
            Field typeField = new Field("Type", CdPmdFileProcessing.ResourceManager.GetString("Type"), FileType);
            Field directionField = new Field("Direction", CdPmdFileProcessing.ResourceManager.GetString("Direction"), Utilities.GetDirectionString(Direction));
            Field fullFileNameField = new Field("FullFileName", "FullFileName", FileName);
            // Gives the short name, last write time and directory for the fields below; the
            // FileInfo constructor throws if FileName is null or empty.
            FileInfo fileInfo = new FileInfo(FileName);
            Field fileNameField = new Field("FileName", CdPmdFileProcessing.ResourceManager.GetString("FileName"), fileInfo.Name);
            StringBuilder timeString = CdPmdDateTimeUtilities.GetTime(fileInfo.LastWriteTime, FileType, "FILEWINDOW");
            Field dateTimeField = new Field("Date Modified", CdPmdFileProcessing.ResourceManager.GetString("DateModified"), timeString.ToString());
            Field folderField = new Field("Folder", CdPmdFileProcessing.ResourceManager.GetString("Folder"), fileInfo.DirectoryName);

            FieldCollection commonFieldCollection = new FieldCollection();
            string identifiers = string.Empty;

            // Identifiers come from the first measurement only; with no measurements the field
            // holds an empty string.
            if (Measurements != null && Measurements.Count > 0)
            {
                identifiers = Utilities.GetIdentifiers(Measurements[0]);
            }
            Field identifierField = new Field("Identifiers", ServiceRepository.CommonResourceManager.GetString("Identifiers"), identifiers);
            commonFieldCollection.Add(identifierField);

            // An existing FileWindowInfo is kept, and the fields built above are then discarded.
            if (this.FileWindowInfo == null)
            {
                FileWindowInfo = new FilesWindowInfo(statusField, typeField, directionField, fullFileNameField, commonFieldCollection, fileNameField, dateTimeField, folderField);
            }
        }

        /// <summary>
        /// Method that updates common parameters in ITestFile with the modified change from Update/Replace field or Master Barcode tab.
        /// </summary>
        /// <param name="fields">Fields that contain the common parameters to be updated.</param>
        public void UpdateTestFile(List<Field> fields)
        {
            // Works in three passes: it renames incoming fields to canonical names, folds a plain
            // Location field into Location A, and then applies every field to the selected
            // measurements.
            List<Field> otdrFileFields = new List<Field>();
            var resourceManager = ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>();
            foreach (Field objField in fields)
            {
                string strFieldName = objField.Caption;

                // Captions are compared case-insensitively against both the localized text and an
                // English literal. For example, the caption "Cable ID" becomes the name
                // "CABLE_ID".
                if (Common.Properties.Resources.FiberId.ToLower() == objField.Caption.ToLower() || objField.Caption.ToLower() == "fiber id")
                {
                    strFieldName = "Fiber ID";
                }
                else if (resourceManager.GetString("CABLE_ID").ToLower() == objField.Caption.ToLower() || objField.Caption.ToLower() == "cable id")
                {
                    strFieldName = "CABLE_ID";
                }
                else if (resourceManager.GetString("LocationA").ToLower() == objField.Caption.ToLower() || objField.Caption.ToLower() == "location a")
                {
                    strFieldName = "Location A";
                }
                else if (resourceManager.GetString("LocationB").ToLower() == objField.Caption.ToLower() || objField.Caption.ToLower() == "location b")
                {
                    strFieldName = "Location B";
                }
                else if (resourceManager.GetString("Location").ToLower() == objField.Caption.ToLower() || objField.Caption.ToLower() == "location")
                {
                    strFieldName = "location";
                }
                else if (!Utilities.IsCustomIdentifiersKey(objField.Name))
                {
                    strFieldName = objField.Name;
                }
                // The rebuilt field keeps the original caption and value; only the name changes.
                Field field = new Field(strFieldName, objField.Caption, objField.Value);
                otdrFileFields.Add(field);
            }

            // Second pass: records whether Location A and a plain Location are both present, and
            // keeps a reference to the Location field.
            var isLocationDisplayed = false;
            var isLocationADisplayed = false;
            Field locationField = null;

            foreach (var otdrFileField in otdrFileFields)
            {
                if (resourceManager.GetString("LocationA").ToLower() == otdrFileField.Caption.ToLower() || otdrFileField.Caption.ToLower() == "location a")
                {
                    isLocationADisplayed = true;
                    continue;
                }
                if (resourceManager.GetString("Location").ToLower() == otdrFileField.Caption.ToLower() || otdrFileField.Caption.ToLower() == "location")
                {
                    isLocationDisplayed = true;
                    locationField = otdrFileField;
                    continue;
                }
            }

            // With both present, the plain Location is dropped. With only Location present, it is
            // replaced by a Location A field that carries its DisplayValue.
            if (isLocationADisplayed && isLocationDisplayed)
            {
                otdrFileFields.Remove(locationField);
            }
            else if (isLocationDisplayed)
            {
                otdrFileFields.Remove(locationField);
                var field = new Field("Location A", CdPmdFileProcessing.ResourceManager.GetString("LocationA"), locationField.DisplayValue);
                otdrFileFields.Add(field);
            }

            // Each field is applied to every measurement selected in the measurement window, in
            // field order; measurements that are not selected are left unchanged.
            foreach (Field field in otdrFileFields)
            {
                foreach (IMeasurement measurements in Measurements)
                {
                    if (measurementWindowServices.SelectedMeasurements.Contains(measurements))
                    {
                        measurements.UpdateMeasurements(field);
                    }
                }
            }
            // Set even when no field was applied, which also raises ModifiedForCheckIn.
            this.IsModified = true;
            if (fields.Count > 0)
            {
                // Only the first field's name is checked. An identifier edit clears the fiber map
                // and resets the counter, so regrouping numbers fibers from 1 again instead of
                // continuing from the old total.
                if (fields[0].Name == "Identifiers1" || fields[0].Name == "Identifiers0")
                {
                    this.LinkedMeasurements.Clear();
                    FiberCount = 0;
                    CalculateFiberCount((OpticalData)DataReaderObject);
                }
            }
        }


        /// <summary>
        /// Whether the file if modified and Need to Check In
        /// if this value TRUE ==> The file needs to check In.
        /// </summary>
        public bool ModifiedForCheckIn { get; set; }


        /// <summary>
        /// The ECSP Sever State of the file.
        /// </summary>
        public Enums.ServerState EcState { get; set; }

        /// <summary>
        /// this method save file as another file
        /// </summary>
        /// <param name="strNewFilePath"></param>
        /// <param name="strSelectedFilter"></param>
        /// <param name="saveAsFilesList"></param>
        /// <param name="isNoToAllMessage"></param>
        /// <param name="isOkToAllMessage"></param>
        /// <returns></returns>
        bool ITestFile.SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            // The selected filter and both ref flags are ignored; saving relies only on the target
            // path and the OpticalData held by this file.
            return CdPmdSaveAsOperations.SaveAsFile(strNewFilePath, out saveAsFilesList, (OpticalData)this.DataReaderObject);
        }
    }
}
