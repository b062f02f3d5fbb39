/*
 * Wraps an optical file holding PM measures as a test file for the reporting shell. It turns those
 * measures into PmOltsMeasurement objects, gives each a fiber number, folds their verdicts into
 * one file verdict and builds the fields shown in the files window. Both constructors run
 * InitMeasurements before InitFileWindowInfo, because the window fields read the first measurement
 * and the type label that InitMeasurements computes. DeleteMeasurements edits both the underlying
 * OpticalData and the wrapper lists, then recomputes status, type and direction. Save, SaveAsFile
 * and GetBriefJsonData all serialize the same DataReaderObject, so edits made to it reach their
 * output.
 */
using System.Collections.Generic;
using System.IO;
using System;

using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PPMPlug350;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olts.Cidm;
using static Ralsanex.Olts.Cidm.OltsStorage.Json;
using Ralsanex.Umm;
using Ralsanex.Umm.Factory.Loader;

using MeasurementDirection = Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;

using IOpticalFile = Ralsanex.Umm.IOpticalFile;
using OltsMeasure = Ralsanex.Kernos.Optical.Measure;
using Ralsanex.FastReporter.ContractLayer.Events;

namespace Ralsanex.FastReporter.PPMPlug
{
    /// <summary>
    /// Implements ITestFile and ITestFileStatus; the status interface's SetFileStatus is
    /// implemented explicitly, so outside callers reach it only through that interface, while the
    /// private overloads serve the class itself.
    /// </summary>
    sealed class OltsFile : ITestFile, ITestFileStatus
    {
        #region Private Members        
        /// <summary>
        /// Backing field for IsModified; DeleteMeasurements writes it directly, which skips the
        /// setter and so leaves ModifiedForCheckIn unchanged.
        /// </summary>
        private bool isModified;
        /// <summary>
        /// Gives UpdateTestFile the current selection and the list of measurements to refresh; both
        /// constructors fetch it from the service repository.
        /// </summary>
        private readonly IMeasurementWindowServices measurementWindowServices;               
        /// <summary>
        /// Set only by the copy constructor; GetFileType uses it to choose the "OLTS, ..." labels
        /// over the plain OPM/PPM ones.
        /// </summary>
        private readonly bool hasFastest;

        /// <summary>
        /// InitMeasurements replaces this default before InitFileWindowInfo reads it for the Type
        /// field; it becomes empty if no PM measure was found.
        /// </summary>
        private string displayFileType = "OLTS";                       

        #endregion

        #region Properties

        public bool IsOptionalSaveSupported { get; set; }

        public bool IsOptionalSaveFieldsModified { get; set; }

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        public MatchingPriority MatchingPriority { get; set; } = MatchingPriority.NoPriority;

        /// <summary>
        /// To check whether file supports swap direction or not
        /// </summary>
        public bool IsDirectionChangeSupported { get; set; } = true;

        /// <summary>
        /// File type(Display file type)
        /// </summary>
        public String FileType { get; set; } = "OPMPPM";

        /// <summary>
        /// To store Filter information - File type, Field, Value
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// To indicate that File is supported for UploadToExchange
        /// </summary>
        public bool IsUploadToExchangeSupported { get; set; } = true;

        /// <summary>
        /// To indicate that File is supported for Json Exporting
        /// </summary>
        public bool IsExportToJsonSupported { get; set; } = true;

        /// <summary>
        /// To support parallelism for upload to exchange
        /// </summary>
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 10;

        /// <summary>
        /// True if save is supported
        /// </summary>
        public bool IsSaveSupported { get; private set; } = true;

        /// <summary>
        /// Linked measurements <FiberId, Measurements>
        /// </summary>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();

        /// <summary>
        /// Matching Info
        /// </summary>
        public List<string> MatchingInformation { get; set; } = new List<string>();

        /// <summary>
        /// Measurements
        /// </summary>
        public List<IMeasurement> Measurements { set; get; } = new List<IMeasurement>();

        /// <summary>
        /// Plug'n'wk service
        /// </summary>
        public List<IPlugService> Service { get; set; } = new List<IPlugService>();

        /// <summary>
        /// OLTS file status
        /// </summary>
        public Verdict Status { set; get; } = Verdict.Undetermined;

        /// <summary>
        /// Saveas supported extentions
        /// </summary>
        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        /// <summary>
        /// Builds the wrapper straight from a loaded optical file. The order matters: measurements
        /// must exist before the window info reads Measurements[0] and displayFileType. Because
        /// hasFastest stays false here, the type label is always the plain OPM/PPM form.
        /// </summary>
        public OltsFile(IOpticalFile oltsOpticalFile, string fileName)
        {           
            FileName = fileName;
            IsReadOnly = Utilities.IsReadOnlyFile(fileName);
            DataReaderObject = oltsOpticalFile;
            measurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();            
            Direction = MeasurementDirection.Bidir;
            
            InitMeasurements(oltsOpticalFile);
            InitFileWindowInfo();
            ManageSaveFlag();
            IsTextExportSupported = false;
        }

        /// <summary>
        /// Rebuilds a wrapper from another test file, sharing its reader object and its
        /// LinkedMeasurements dictionary rather than copying them. InitMeasurements then appends
        /// measures read from the optical file after the copied ones, numbering new fibers from the
        /// existing link count. Service and FileType are copied last, so they override any FileType
        /// that GetFileType set.
        /// </summary>
        public OltsFile(ITestFile testFile)
        {
            FileName = testFile.FileName;
            IsReadOnly = Utilities.IsReadOnlyFile(FileName);
            var testFileOperation = (IOpticalFile)testFile.DataReaderObject;
            DataReaderObject = testFile.DataReaderObject;            
            hasFastest = true;
            Measurements.AddRange(testFile.Measurements);
            LinkedMeasurements = testFile.LinkedMeasurements;
            measurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();                     
            Status = testFile.Status;
            Direction = testFile.Direction;
            InitMeasurements(testFileOperation);
            InitFileWindowInfo();
            Service = testFile.Service;
            FileType = testFile.FileType;

            // Re-points every measurement, copied or new, to this wrapper as its owning test file.
            foreach (IMeasurement measeruement in Measurements)
            {
                measeruement.TestFile = this;
            }
            ManageSaveFlag();
            IsTextExportSupported = false;
        }

        /// <summary>
        /// In Analysis mode both save and save-as are offered; in any other mode only save is. The
        /// .oltsx filter is added at most once, so calling this again adds no duplicate entry.
        /// </summary>
        private void ManageSaveFlag()
        {
            if (ServiceRepository.FeatureController.Mode == DataMode.Analysis)
            {
                IsSaveSupported = true;
                IsSaveAsSupported = true;
            }
            else
            {
                IsSaveSupported = true;
                IsSaveAsSupported = false;
            }
            String strFilter = String.Format("{0}(*.oltsx)|*.oltsx", "OLTS Files");

            if (!SaveAsSupportedExtensions.Contains(strFilter))
            {
                SaveAsSupportedExtensions.Add(strFilter);
            }
        }

        /// <summary>
        /// Fills the files-window fields and the filter captions. FullFileName is the only field
        /// not listed as a filter. Identifiers come from the first measurement only, and stay empty
        /// when there is none. It must run once per instance, because Dictionary.Add throws if the
        /// AllTypes key already exists.
        /// </summary>
        private void InitFileWindowInfo()
        {
            List<string> listFilter = new List<string>();
            Field field3 = new Field("Status", Resources.Status, OpmPpmFileProcessing.GetStatus(Status));
            listFilter.Add(ServiceRepository.CommonResourceManager.GetString("Status"));
            Field field4 = new Field("Type", Resources.Type, displayFileType);
            listFilter.Add(Resources.Type);
            Field field6 = new Field("Direction", Resources.Direction, Utilities.GetDirectionString(Direction));
            listFilter.Add(Resources.Direction);
            FileInfo objFileInfo = new FileInfo(FileName);
            Field field8 = new Field("FileName", Resources.FileName, objFileInfo.Name);
            listFilter.Add(ServiceRepository.CommonResourceManager.GetString("FileName"));
            Field field5 = new Field("FullFileName", "FullFileName", FileName);
            Field field7 = new Field("Folder", Resources.Folder, objFileInfo.DirectoryName);
            listFilter.Add(Resources.Folder);
            Field field9 = new Field("Date Modified", Resources.DateModified,
                                        Utilities.GetTime(objFileInfo.LastWriteTime, ServiceRepository.ApplicationSetting.ShowTimeDifference,
                                                                ServiceRepository.ApplicationSetting.TimeFormat));
            listFilter.Add(Resources.DateModified);
            FieldCollection fieldColl = new FieldCollection();
            string strValue = string.Empty;
            if (Measurements != null && Measurements.Count > 0)
            {
                strValue = Utilities.GetIdentifiers(Measurements[0]);
            }
            Field fieldFiberId = new Field("Identifiers", Resources.Identifiers, strValue);
            fieldColl.Add(fieldFiberId);
            FileWindowInfo = new Ralsanex.FastReporter.ContractLayer.Classes.FilesWindowInfo(field3, field4, field6, field5, fieldColl, field8, field9, field7);
            #region Filter Info
            FilterInfo.Add(Resources.AllTypes, listFilter);
            #endregion      
        }

        /// <summary>
        /// Groups PM measures by their Link GUID. Measures with an empty GUID and at least one
        /// inner measure each become one PmOltsMeasurement on their own fiber; all measures sharing
        /// a non-empty GUID become a single PmOltsMeasurement after the loop. Example: with 2
        /// existing links, one unlinked measure and two measures sharing GUID G, the unlinked one
        /// gets fiber 3 and the G group gets fiber 4.
        /// </summary>
        private void InitMeasurements(IOpticalFile oltsOpticalFile)
        {
            bool hasPmMeasurement = false;
            bool hasMetInMkGroup = false;
            var metMkGrp = new Dictionary<Guid, List<Umm.IMeasure>>();

            // Fiber numbers continue after any links copied from another test file; they start at
            // 0 when there are none.
            FiberCount = (LinkedMeasurements !=null && LinkedMeasurements.Count >0) ?  (LinkedMeasurements.Count) : 0;

            foreach (Umm.IMeasure oltsMeasurement in oltsOpticalFile.Measures)
            {
                if (!OpmPpmFileProcessing.IsPmMeasurement(oltsMeasurement as PMMeasure)) continue;

                var guid = ((PMMeasure)oltsMeasurement).Link;

                if (!Guid.Empty.Equals(guid))
                {
                    if (metMkGrp.ContainsKey(guid))
                    {
                        metMkGrp[guid].Add(oltsMeasurement);
                    }
                    else
                    {
                        List<Umm.IMeasure> ll = new List<Umm.IMeasure> {
                            oltsMeasurement
                        };
                        metMkGrp.Add(guid, ll);
                    }
                    hasMetInMkGroup = true;
                }
                else
                {
                    // An unlinked measure with no inner measures is skipped and does not set
                    // hasPmMeasurement.
                    if (!((oltsMeasurement as PMMeasure)?.Measures.Count > 0)) continue;

                    var oltsPmMeasurement = new PmOltsMeasurement(oltsMeasurement, this);
                    Measurements.Add(oltsPmMeasurement);
                    List<IMeasurement> li = new List<IMeasurement>(1) { oltsPmMeasurement };
                    FiberCount++;
                    LinkedMeasurements.Add(FiberCount, li);
                    hasPmMeasurement = true;
                    var fstate = oltsPmMeasurement.Status;
                    SetFileStatus(fstate);
                }
            }

            foreach (var m in metMkGrp.Keys)
            {
                    var oltsPmMeasurement = new PmOltsMeasurement(metMkGrp[m], this);
                    Measurements.Add(oltsPmMeasurement);
                    List<IMeasurement> li = new List<IMeasurement>(1) { oltsPmMeasurement };
                    FiberCount++;
                    LinkedMeasurements.Add(FiberCount, li);
                    var fstate = oltsPmMeasurement.Status;
                    SetFileStatus(fstate);
            }

            // Unlinked measures count as OPM and grouped measures count as PPM when GetFileType
            // picks the label.
            displayFileType = GetFileType(hasPmMeasurement, hasMetInMkGroup, hasFastest);

        }

        /// <summary>
        /// Folds one measurement verdict into Status. Unknown always wins and then sticks. Pass
        /// gives way to any verdict except Undetermined, and Undetermined takes whatever comes
        /// next. Any other current value stays. Example: Pass, Fail, Pass gives
        /// Undetermined→Pass→Fail→Fail.
        /// </summary>
        private void SetFileStatus(Verdict currentState)
        {

            if (currentState == Verdict.Unknown)
            {
                Status = currentState;
                return;
            }

            if (Status == Verdict.Pass && currentState != Verdict.Undetermined)
            {
                Status = currentState;
                return;
            }

            if (Status == Verdict.Undetermined)
            {
                Status = currentState;
            }
        }
        /// <summary>
        /// Folds all measurement verdicts without first resetting Status, so callers set
        /// Undetermined beforehand, as DeleteMeasurements does.
        /// </summary>
        private void SetFileStatus()
        {
            foreach (var measurement in Measurements)
            {
                SetFileStatus(measurement.Status);
            }
        }

        /// <summary>
        /// Maps the two presence flags to a label. OPM only gives "OPM", PPM only gives "PPM", and
        /// both give "OPM, PPM". Each is prefixed "OLTS, " when hasFastestMeasurement is set and
        /// the optical-features entry is supported. Only the plain labels are also written to
        /// FileType. With neither flag the result is empty and FileType is left as it was.
        /// </summary>
        private String GetFileType(bool hasOpmMeasurements, bool hasPpmMeasurement, bool hasFastestMeasurement)
        {
            String strFileType = String.Empty;
            var sup = ServiceRepository.ApplicationSetting.SupportedFoa;
            var supportsPm = sup[Utilities.OpticalFeatures];

            if (hasOpmMeasurements && !hasPpmMeasurement)
            {
                if (hasFastestMeasurement && supportsPm)
                { strFileType = "OLTS, OPM"; }
                else
                { strFileType = "OPM"; FileType = strFileType; }
            }
            else if (!hasOpmMeasurements & hasPpmMeasurement)
            {
                if (hasFastestMeasurement && supportsPm)
                { strFileType = "OLTS, PPM"; }
                else
                { strFileType = "PPM"; FileType = strFileType; }
            }
            else if (hasOpmMeasurements)
            {
                if (hasFastestMeasurement && supportsPm)
                { strFileType = "OLTS, OPM, PPM"; }
                else
                { strFileType = "OPM, PPM"; FileType = strFileType; }
            }
            return strFileType;
        }
        #endregion

        #region ITestFile Members

        /// <summary>
        /// Instance Id of the Test File
        /// </summary>
        public string InstanceId { get; set; }

        /// <summary>
        /// Delete Measurements
        /// </summary>
        /// <param name="measurementsToBeDeleted"></param>
        /// <param name="strMessageResults"></param>
        /// <returns></returns>
        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {            
            // Becomes false when any requested deletion is refused; the caller gets this as the
            // return value.
            bool isTestFileValid = true;
            // Iterates a snapshot array so that Measurements can be removed from inside the loop.
            var measurementsToBeRemoved = Measurements.ToArray();

            foreach (IMeasurement measurement in measurementsToBeRemoved)
            {
                if (!measurementsToBeDeleted.Contains(measurement)) continue;

                var optData = DataReaderObject as OpticalData;
                if (optData == null) continue;

                var kMeasurement = measurement.MeasurementReaderObject as OltsMeasure;
                var measCount = GetPmMeasurementCount(optData);

                // Refuses to remove the last remaining measure. Example: with two measurements and
                // both requested, the first is removed (counts 2 and 2), and the second is refused
                // (counts 1 and 1), so the method returns false.
                if (!(measCount > 1 && Measurements.Count > 1))
                {
                    isTestFileValid = false;
                    continue;
                }

                if (kMeasurement is PMMeasure || kMeasurement is FasTestMeasure || kMeasurement is ORLMeasure)
                {
                    // A reader object held directly in the file's measure list is removed from the
                    // optical data and from both wrapper lists.
                    if (optData.Measures.Contains(kMeasurement))
                    {
                        optData.Measures.Remove(kMeasurement);
                        Measurements.Remove(measurement);
                        RemoveFromLinkedMeasurement(measurement);
                        continue;
                    }

                }
                else
                {
                    continue;
                }

                // Otherwise the measurement is matched against the file's PM measures by timestamp
                // and unit A model and serial number. The first match removes it from the wrapper
                // lists; with no match, the measurement stays.
                foreach (PMMeasure pmMeasurement in optData.PMMeasures)
                {

                    if (!kMeasurement.DateTime.Equals(pmMeasurement.DateTime) ||
                        !pmMeasurement.UnitA.ModelName.Equals(kMeasurement.UnitA.ModelName) ||
                        !pmMeasurement.UnitA.SerialNumber.Equals(kMeasurement.UnitA.SerialNumber)) continue;
                    optData.Measures.Remove(kMeasurement);
                    Measurements.Remove(measurement);
                    RemoveFromLinkedMeasurement(measurement);
                    break;
                }
            }
            // Recomputes the verdict from the remaining measurements and refreshes the window
            // fields. This runs even when nothing was removed.
            Status = Verdict.Undetermined;
            SetFileStatus();
            FileWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(Status);
            // After a deletion, the Type field shows the semicolon-joined measurement types
            // instead of the label built by InitMeasurements.
            FileWindowInfo.Type.Value = GetFileType();
            Direction = GetDirection();
            FileWindowInfo.Direction.Value = Utilities.GetDirectionString(Direction);
            isModified = true;
            return isTestFileValid;
        }

        /// <summary>
        /// The direction is always Bidir, both after construction from an optical file and after
        /// deletions.
        /// </summary>
        private MeasurementDirection GetDirection()
        {
            return MeasurementDirection.Bidir;
        }


        /// <summary>
        /// Get file type from measurements
        /// </summary>
        /// <returns>File type based upon measurements</returns>
        private String GetFileType()
        {
            // Collects the distinct MeasurementType values joined by ';', for example OPM, PPM,
            // OPM gives "OPM;PPM". A type already found as a substring of the text so far is not
            // appended, and an empty list gives an empty string.
            string type = string.Empty;
            foreach (IMeasurement measurement in Measurements)
            {
                if (string.IsNullOrEmpty(type) == true)
                { type = measurement.MeasurementType; }
                else
                {
                    if (type.Contains(measurement.MeasurementType) == false)
                    { type = type + ";" + measurement.MeasurementType; }
                }
            }
            return type;
        }

        /// <summary>
        /// Remove measurement from linked measurement collection
        /// </summary>
        /// <param name="measurement"></param>
        private void RemoveFromLinkedMeasurement(IMeasurement measurement)
        {
            // Removes the first fiber entry holding the measurement and decrements FiberCount. The
            // break right after Remove is needed because continuing to enumerate a modified
            // dictionary throws. The remaining keys are not renumbered.
            foreach (var measCol in LinkedMeasurements)
            {
                if (!measCol.Value.Contains(measurement)) continue;
                LinkedMeasurements.Remove(measCol.Key);
                FiberCount--;
                break;
            }
        }

        /// <summary>
        /// Counts PM, FasTest and ORL measures in the file; DeleteMeasurements uses this count to
        /// keep at least one.
        /// </summary>
        private int GetPmMeasurementCount(OpticalData optData)
        {
            int count = 0;
            foreach (OltsMeasure oltsMeasure in optData.Measures)
            {
                if (oltsMeasure is PMMeasure || oltsMeasure is FasTestMeasure || oltsMeasure is ORLMeasure)
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Primary plug service
        /// </summary>
        public IPlugService PrimaryPlugService { get; set; }

        /// <summary>
        /// To check to apply Reverse Matching for this file or not
        /// </summary>
        public bool IsReverseDirectionMatchingSupported { get; set; }

        /// <summary>
        /// DataReaderObject
        /// </summary>
        public object DataReaderObject { get; set; }

        /// <summary>
        /// If file is in read only mode then true
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// IsFileInMemory
        /// </summary>
        public bool IsFileInMemory { get; set; }

        /// <summary>
        /// Set to Bidir by the first constructor, copied by the second and reset to Bidir after
        /// deletions.
        /// </summary>
        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Measured fiber count
        /// </summary>
        public int FiberCount { get; set; }

        /// <summary>
        /// File name
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// FileWindowInfo
        /// </summary>
        public FilesWindowInfo FileWindowInfo { get; set; }

        /// <summary>
        /// IsModified
        /// </summary>
        public bool IsModified
        {
            get { return isModified; }
            set
            {
                // Setting true also marks ModifiedForCheckIn, while setting false leaves that flag
                // as it is.
                if (value == true)
                {
                    ModifiedForCheckIn = true;
                }
                isModified = value;
            }
        }

        /// <summary>
        /// To check whether save as supports or not
        /// </summary>
        public bool IsSaveAsSupported { get; set; }

        /// <summary>
        /// To indicate that File is supported for TextExport
        /// </summary>
        public bool IsTextExportSupported { get; set; }

        /// <summary>
        /// UpdateTestFile
        /// </summary>
        /// <param name="fields"></param>
        public void UpdateTestFile(List<Field> fields)
        {
            bool isFiberId = false;
            // When any selected measurement is not a PmOltsMeasurement, every measurement in the
            // file is visited; otherwise only the selection is.
            List<IMeasurement> listOfSelectedMeasurements = ContainOltsMeasurements() ? Measurements : measurementWindowServices.SelectedMeasurements;//fix for editable column defect
            foreach (Field field in fields)
            {
                // Once a fiber-id caption is seen, isFiberId stays true for all later fields in
                // the same call.
                if (String.Equals(Resources.FiberId, field.Caption, StringComparison.CurrentCultureIgnoreCase)
                    || field.Caption.ToLower() == "fiber id")
                { isFiberId = true; }
                foreach (IMeasurement measurement in listOfSelectedMeasurements)
                {
                    // PM measurements and fiber-id fields are applied only to selected
                    // measurements. Any other field is applied to every visited non-PM
                    // measurement, whether it is selected or not.
                    if ((measurement is PmOltsMeasurement) || isFiberId)
                    {
                        if (measurementWindowServices.SelectedMeasurements.Contains(measurement))//fix for editable column defect
                        {
                            measurement.UpdateMeasurements(field);
                            measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                        }
                    }
                    else
                    {
                        measurement.UpdateMeasurements(field);
                        measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                    }
                }
            }
            IsModified = true;
        }
        #endregion

        #region Private Method(s)

        /// <summary>
        /// Returns true as soon as one selected measurement is not a PmOltsMeasurement, and false
        /// for an empty selection.
        /// </summary>
        private bool ContainOltsMeasurements()
        {
            bool ret = false;
            foreach (IMeasurement measurement in measurementWindowServices.SelectedMeasurements)
            {
                if (!(measurement is PmOltsMeasurement))
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// Save function to support save
        /// </summary>
        public void Save()
        {
            // Writes the current reader object back to FileName, including any measures that
            // DeleteMeasurements removed from it.
            var factory = new SerializeLightFactory();
            factory.SetFilePath(FileName);

            var opticalFile = DataReaderObject as IOpticalFile;
            factory.SaveOpticalFile(opticalFile);
        }

        /// <summary>
        /// Its used to update file directions
        /// </summary>
        public void UpdateFileDirection()
        {
            //Do nothing..
        }

        /// <summary>
        /// GetBriefJsonData
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            // A reader object that is not OpticalData yields an empty dictionary, not an
            // exception.
            var opticalData = DataReaderObject as OpticalData;

            if (opticalData == null)
            {
                return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>();
            }

            object jsonObject = Converter.ToOpticalMeasurementJsonObject(opticalData);
            string jsonContent = new JsonStorage().SaveToString(jsonObject);

            // The serialized JSON text itself is the key, mapped to one entry carrying the short
            // file name and full path.
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>
            {
                {
                    jsonContent, new List<DorlerexExchangeComplementsInfo>
                    {
                        new DorlerexExchangeComplementsInfo(Path.GetFileName(FileName), FileName, null)
                    }
                }
            };
        }

        /// <summary>
        /// Set file status based on measuremnts
        /// </summary>
        void ITestFileStatus.SetFileStatus()
        {
            // Unlike the private overload, this resets Status before folding, so a stale verdict
            // cannot survive the recalculation.
            Status = Verdict.Undetermined;
            foreach (var measurement in Measurements)
            {
                SetFileStatus(measurement.Status);
            }

        }

        public bool ModifiedForCheckIn { get; set; }
        public ServerState EcState { get; set; }

        /// <summary>
        /// Writes the reader object to the new path without changing FileName and returns the
        /// factory's result. The returned file list is always empty.
        /// </summary>
        public bool SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            saveAsFilesList = new List<string>();
            var factory = new SerializeLightFactory();
            factory.SetFilePath(strNewFilePath);

            var opticalFile = DataReaderObject as IOpticalFile;
            return factory.SaveOpticalFile(opticalFile);
        }
    }
}
