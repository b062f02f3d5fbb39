/*
 * Wraps an OpticalData object read from a CDPMD file as an ITestFile, so the host application can
 * list, filter, edit and save it. Both constructors set fixed file properties, then InItTestFile
 * builds the measurement list, the file-window fields, the matching and filter captions, and the
 * fiber grouping, in that order. Fiber grouping collects measurements that share a non-empty Link
 * guid under one fiber number in LinkedMeasurements; each unlinked measurement gets its own
 * number. Services are looked up through the static ServiceRepository, so its provider must be
 * assigned before any instance is created. UpdateTestFile writes edited fields into the selected
 * measurements and may rebuild the grouping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Exceptions;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Resources;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.Kernos.Optical;
using Ralsanex.Seda;
using UnitConversion = Ralsanex.FastReporter.Common.UnitConversion;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Contracts.Classes;

namespace Ralsanex.FastReporter.CDPlug
{
    /// <summary>
    /// Represents the seda file associated with the seda plug
    /// </summary>
    internal class SedaFile : ITestFile
    {
        private bool isModified;
        /// <summary>
        /// Resolved when the instance is created, through the static
        /// ServiceRepository.FastReporterHaService; if that provider has not been assigned yet,
        /// GetService is called on null and construction throws a NullReferenceException.
        /// </summary>
        private readonly IMeasurementWindowServices measurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
        private bool isExportSupported;

        /// <summary>
        /// Initializes a new instance of the <see cref="SedaFile"/> class.
        /// </summary>
        /// <param name="opticalData">The OpticalData which is readed from the file</param>
        /// <param name="filename">The file name.</param>
        public SedaFile(OpticalData opticalData, string filename)
        {
            // FileName must be set before InItTestFile runs, because InitFileWindowInfo builds a
            // FileInfo and the name fields from it.
            FileName = filename;
            IsReadOnly = Utilities.IsReadOnlyFile(filename);
            FileType = "CDPMD";
            IsReferenceFile = false;
            // Going through the IsModified setter with false leaves ModifiedForCheckIn at its
            // default, false.
            IsModified = false;
            DataReaderObject = opticalData;
            Direction = MeasurementDirection.AB;
            FilterString = "CDPMD";
            CdPmdSaveAsOperations.SetSaveAsSupporterFilter(this);
            IsSaveSupported = true;
            IsTextExportSupported = false;
            // Runs last, so that every property the init steps read (FileName, FileType,
            // Direction) is already set.
            InItTestFile(opticalData);
        }
        private void InItTestFile(OpticalData opticalData)
        {
            // Order matters: InitFileWindowInfo reads the first measurement for its identifiers,
            // and CalculateFiberCount groups whatever InitMeasurements has added.
            InitMeasurements(opticalData);
            InitFileWindowInfo();
            InitMatchingInfo();
            this.FillFilterInfo();
            CalculateFiberCount();

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SedaFile"/> class. 
        /// </summary>
        /// <param name="testFile">The test file.</param>
        public SedaFile(ITestFile testFile)
        {
            // Builds the file from an existing ITestFile, reusing its DataReaderObject, which must
            // be an OpticalData or the cast below throws InvalidCastException.
            FileName = testFile.FileName;
            IsReadOnly = Utilities.IsReadOnlyFile(FileName);
            FileType = "CDPMD";
            IsReferenceFile = false;
            IsModified = false;
            DataReaderObject = testFile.DataReaderObject;
            Direction = MeasurementDirection.AB;
            FilterString = "CDPMD";
            CdPmdSaveAsOperations.SetSaveAsSupporterFilter(this);
            IsSaveSupported = true;
            
            // The existing measurements are copied in before InItTestFile, whose InitMeasurements
            // then appends CD measurements built from the same OpticalData, and fiber grouping
            // runs over the combined list.
            Measurements.AddRange(testFile.Measurements);
            InItTestFile((OpticalData)testFile.DataReaderObject);
            // Copied measurements are pointed back at this instance, so later updates and status
            // lookups reach the new file and not the source.
            foreach (var item in testFile.Measurements)
            {
                item.TestFile = this;
            }
            
        }

        #region ITestFile Members
        public string InstanceId { get; set; }

        /// <summary>
        /// Returns true without removing anything, so the measurement list is left as it was.
        /// </summary>
        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            return true;
        }

        public bool IsOptionalSaveSupported { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsFileInMemory { get; set; }

        /// <summary>
        /// Gets/sets Optional save Fields modified
        /// </summary>
        public bool IsOptionalSaveFieldsModified { get; set; }

        public string FileName { get; set; }

        public string FilterString { get; set; }

        public FilesWindowInfo FileWindowInfo { get; set; }

        public List<string> MatchingInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether SEDA file is modified by operations done from our application or not.
        /// </summary>
        public bool IsModified
        {
            get
            {
                return this.isModified;
            }

            // Setting true also sets ModifiedForCheckIn; setting false clears only isModified and
            // leaves ModifiedForCheckIn as it was.
            set
            {
                if (value) ModifiedForCheckIn = value;
                this.isModified = value;
            }
        }

        public string FileType { get; set; } = "CDPMD";

        public bool IsReferenceFile { get; set; }

        public MeasurementDirection Direction { get; set; }

        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

        public bool IsUploadToExchangeSupported { get; set; }

        public bool IsExportToJsonSupported { get; set; }

        public bool IsTextExportSupported { get; set; }

        public bool IsSaveAsSupported { get; set; } = true;

        /// <summary>
        /// Get-only, so it can be set only in the constructors, which both set it to true.
        /// </summary>
        public bool IsSaveSupported { get; }

        /// <summary>
        /// Gets or sets reference to OpticalData object
        /// </summary>
        public object DataReaderObject { get; set; }

        /// <summary>
        /// Default limit of 10 parallel uploads.
        /// </summary>
        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 10;

        public int FiberCount { get; set; }

        public List<IPlugService> Service { get; set; } = new List<IPlugService>();

        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        #region members

        
      
        /// <summary>
        /// Returns the status of the file
        /// </summary>
        public Verdict Status { get; set; } = Verdict.Unknown;
        /// <summary>
        /// Maps a fiber number to the measurements on that fiber; filled by CalculateFiberCount and
        /// its helpers, and cleared before a rebuild in UpdateTestFile.
        /// </summary>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();

        /// <summary>
        /// Gets/sets Capabilities of the File Plug
        /// </summary>
        public MatchingPriority MatchingPriority { get; set; } = MatchingPriority.FirstPriority | MatchingPriority.FirstPriority | MatchingPriority.FirstPriority;

        /// <summary>
        /// Gets IsDirectionChangeSupported
        /// </summary>
        public bool IsDirectionChangeSupported { get; set; }

        /// <summary>
        /// Gets IsReverseDirectionMatchingSupported
        /// </summary>
        public bool IsReverseDirectionMatchingSupported { get; set; }

        /// <summary>
        /// Gets/sets Save As supported extensions
        /// </summary>
        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        /// <summary>
        /// Gets/sets Primary Plug Service
        /// </summary>
        public IPlugService PrimaryPlugService { get; set; }

        /// <summary>
        /// Gets/sets CustomProperties
        /// </summary>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        #endregion

        /// <summary>
        /// The selected filter and the OK/No-to-all flags are not passed on; only the target path
        /// and the OpticalData in DataReaderObject reach CdPmdSaveAsOperations.SaveAsFile, which
        /// also fills saveAsFilesList.
        /// </summary>
        bool ITestFile.SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList,
            ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            return CdPmdSaveAsOperations.SaveAsFile(strNewFilePath, out saveAsFilesList,(OpticalData)DataReaderObject);
        }

        public void UpdateFileDirection()
        {
        }

        /// <summary>
        /// Returns a new, empty dictionary on each call.
        /// </summary>
        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>();
        }
        #endregion ITestFile Members

        /// <summary>
        /// Initialize matching information
        /// </summary>
        private void InitMatchingInfo()
        {
            // Matching uses one criterion, the fiber id caption from the shared resources.
            MatchingInformation = new List<string> { Resources.FiberId};
        }

        /// <summary>
        /// Initialize measurementsOne
        /// </summary>
        /// <param name="opticalData">The optical data.</param>
        private void InitMeasurements(OpticalData opticalData)
        {
            // Reads the enabled measurement types once, before looping, and not once per measure.
            List<string> listofMeasurementTypes = GetListofMeasurementTypes();
            foreach (Measure item in opticalData.Measures)
            {

                // Only CD measures become measurements, and only while "CD" is enabled; every
                // other measure kind, and CD when it is disabled, is skipped.
                if (item is CDMeasure && listofMeasurementTypes.Contains("CD"))
                {
                    var cdMeasurement = new CDMeasurements((CDMeasure)item, this);
                    this.Measurements.Add(cdMeasurement);
                }
                else continue;
             }
        }

        private List<string> GetListofMeasurementTypes()
        {
            var applicationSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();
            List<string> listofSupportedTypes= new List<string>();
            // Each entry pairs a measurement kind with an enabled flag; only kinds whose flag is
            // true add their SupportedMeasurementType string, so the list is empty when nothing is
            // enabled.
            foreach (var item in applicationSetting.SupportedMeasurements)
            {
                if (item.Value)
                {
                    listofSupportedTypes.Add(item.Key.SupportedMeasurementType);
                }
            }
            return listofSupportedTypes;
        }
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>Returns the status.</returns>
        private string GetStatus(Verdict status)
        {
            // Maps the verdict to its localized text; any value other than Pass or Fail, including
            // Unknown, yields the Unknown text.
            switch (status)
            {
                case Verdict.Pass:
                    return CdPlug.Properties.Resource.StatusPass;
                case Verdict.Fail:
                    return CdPlug.Properties.Resource.StatusFail;
                case Verdict.Unknown:
                    return CdPlug.Properties.Resource.Unknown;
                default:
                    return CdPlug.Properties.Resource.Unknown;
            }

        }

        /// <summary>
        /// Inits the filter info.
        /// </summary>
        private void FillFilterInfo()
        {
            List<string> filteringListToAdd = new List<string>
            {
                Resources.Status, 
                Resources.FileName, 
                Resources.Type, 
                Resources.Direction, 
                Resources.DateModified,
                Resources.Folder
            };
           
            // Dictionary.Add throws if the AllTypes key is already present, so this may run only
            // once on a given FilterInfo dictionary.
            FilterInfo.Add(Resources.AllTypes, filteringListToAdd);
        }

        /// <summary>
        /// Calculates the no of Fiber inside a CDPMD file
        /// </summary>
        private void CalculateFiberCount()
        {
            #region initialization
            bool isCDSupported = false;
            bool ispmdsupported = false;
            bool iscdpmdsupported = false;
            List<string> listofMeasurementTypes=GetListofMeasurementTypes();
            // The combined flag is true only when both CD and PMD are enabled, and it takes
            // precedence over the single-kind branches below.
            FindSupportForMeasurement(listofMeasurementTypes,out isCDSupported, out ispmdsupported, out iscdpmdsupported);
            Dictionary<Guid, List<IMeasurement>> guidForCdPmdMeasurement = new Dictionary<Guid, List<IMeasurement>>();
            // Holds one fiber number per guid group, added in the same step as the group, so the
            // i-th number belongs to the i-th guid added.
            List<int> fiberCountForCdPmdMeasurement = new List<int>();
            #endregion
            // With CD and PMD both enabled, every measurement is grouped; with only one of them,
            // only measures of that kind are. With neither, nothing is grouped and FiberCount
            // keeps its current value.
            if (iscdpmdsupported)
            {
                GetFiberCountForCdPmdMeasurement(guidForCdPmdMeasurement, fiberCountForCdPmdMeasurement);
            }
            else if (isCDSupported)
            {
                GetFiberCountForCdMeasurement(guidForCdPmdMeasurement, fiberCountForCdPmdMeasurement);
                
            }
            else if (ispmdsupported)
            {
                GetFiberCountForPmdMeasurement(guidForCdPmdMeasurement, fiberCountForCdPmdMeasurement);

            }
            int i = 0;
            // Pairing by index assumes the dictionary yields groups in the order they were added.
            // Example: m1 and m2 link to G, m3 has an empty link, m4 links to H. G gets number 1,
            // m3 gets 2 directly, H gets 3, so this loop adds 1→[m1,m2] and 3→[m4], and FiberCount
            // ends at 3.
            foreach (var item in guidForCdPmdMeasurement)
            {
                // A number already taken by an unlinked measurement is not overwritten.
                if (!LinkedMeasurements.ContainsKey(fiberCountForCdPmdMeasurement[i]))
                {
                    LinkedMeasurements.Add(fiberCountForCdPmdMeasurement[i], item.Value);
                }

                i = i + 1;
            }
            
        }

        /// <summary>
        /// Groups every measurement whatever its kind; MeasurementReaderObject must be a Measure,
        /// or the cast throws.
        /// </summary>
        private void GetFiberCountForCdPmdMeasurement(Dictionary<Guid, List<IMeasurement>> guidDictionary, List<int> fiberCountList)
        {
            foreach (var meas in Measurements)
            {
                Guid linksID = ((Measure)meas.MeasurementReaderObject).Link;

                // An empty Link guid means the measurement belongs to no group and takes a fiber
                // number of its own.
                if (linksID != Guid.Empty)
                {
                    linksID = ((Measure)meas.MeasurementReaderObject).Link;
                    if (guidDictionary.ContainsKey(linksID))
                    {
                        guidDictionary[linksID].Add(meas);
                    }
                    else
                    {
                        List<IMeasurement> measurementlist = new List<IMeasurement> { meas };
                        guidDictionary.Add(linksID, measurementlist);
                        // FiberCount is a running counter shared by linked groups and unlinked
                        // measurements, so the numbers interleave in list order and stay unique.
                        FiberCount = FiberCount + 1;
                        fiberCountList.Add(FiberCount);
                    }
                }
                else
                {
                    // Unlinked measurements go straight into LinkedMeasurements, and not through
                    // the guid dictionary, so they do not consume an index in fiberCountList.
                    FiberCount = FiberCount + 1;
                    List<IMeasurement> measurementlist = new List<IMeasurement>();
                    measurementlist.Add(meas);
                    if (!LinkedMeasurements.ContainsKey(FiberCount))
                    {
                        LinkedMeasurements.Add(FiberCount, measurementlist);
                    }
                }
            }
        }
        /// <summary>
        /// Same grouping as the CD-plus-PMD variant, limited to measurements whose reader object is
        /// a PmdMeasure; all others are skipped and use no fiber number.
        /// </summary>
        private void GetFiberCountForPmdMeasurement(Dictionary<Guid, List<IMeasurement>> guidDictionary, List<int> fiberCountList)
        {
            foreach (var meas in Measurements)
            {
                if (((Measure)meas.MeasurementReaderObject) is PmdMeasure)
                {
                    Guid linksID = ((Measure)meas.MeasurementReaderObject).Link;
                    if (linksID != Guid.Empty)
                    {
                        linksID = ((Measure)meas.MeasurementReaderObject).Link;
                        if (guidDictionary.ContainsKey(linksID))
                        {
                            guidDictionary[linksID].Add(meas);
                        }
                        else
                        {
                            List<IMeasurement> measurementlist = new List<IMeasurement> { meas };
                            guidDictionary.Add(linksID, measurementlist);
                            FiberCount = FiberCount + 1;
                            fiberCountList.Add(FiberCount);
                        }
                    }
                    else
                    {
                        FiberCount = FiberCount + 1;
                        List<IMeasurement> measurementlist = new List<IMeasurement>();
                        measurementlist.Add(meas);
                        if (!LinkedMeasurements.ContainsKey(FiberCount))
                        {
                            LinkedMeasurements.Add(FiberCount, measurementlist);
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Same grouping as the CD-plus-PMD variant, limited to measurements whose reader object is
        /// a CDMeasure.
        /// </summary>
        private void GetFiberCountForCdMeasurement(Dictionary<Guid, List<IMeasurement>> guidDictionary, List<int> fiberCountList)
        {
            foreach (var meas in Measurements)
            {
                if (((Measure)meas.MeasurementReaderObject) is CDMeasure)
                {
                    Guid linksID = ((Measure)meas.MeasurementReaderObject).Link;
                    if (linksID != Guid.Empty)
                    {
                        linksID = ((Measure)meas.MeasurementReaderObject).Link;
                        if (guidDictionary.ContainsKey(linksID))
                        {
                            guidDictionary[linksID].Add(meas);
                        }
                        else
                        {
                            List<IMeasurement> measurementlist = new List<IMeasurement> { meas };
                            guidDictionary.Add(linksID, measurementlist);
                            FiberCount = FiberCount + 1;
                            fiberCountList.Add(FiberCount);
                        }
                    }
                    else
                    {
                        FiberCount = FiberCount + 1;
                        List<IMeasurement> measurementlist = new List<IMeasurement>();
                        measurementlist.Add(meas);
                        if (!LinkedMeasurements.ContainsKey(FiberCount))
                        {
                            LinkedMeasurements.Add(FiberCount, measurementlist);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Type names are matched exactly and case-sensitively, so "cd" or "Pmd" would not count as
        /// enabled.
        /// </summary>
        private void FindSupportForMeasurement(List<string> measurementTypes, out bool isCDSupport, out bool isPmdSupport, out bool isCdPmdSupports)
        {
            isCDSupport = false;
            isPmdSupport = false;
            isCdPmdSupports = false;
            if (measurementTypes.Contains("CD"))
            {
                isCDSupport = true;
            }
            if (measurementTypes.Contains("PMD"))
            {
                isPmdSupport = true;
            }
            if (isCDSupport && isPmdSupport)
            {
                isCdPmdSupports = true;
            }
        }

        /// <summary>
        /// Inits the file window info.
        /// </summary>
        private void InitFileWindowInfo()
        {
            // Runs first so that Status holds the computed verdict before the status field text is
            // taken from it.
            CdPmdStatusCalculation.SetFileStatus(this);
            Field statusField = new Field("Status", Resources.Status, GetStatus(Status));
            Field typeField = new Field("Type", Resources.Type, FileType);
            Field directionField = new Field("Direction", Resources.Direction, Utilities.GetDirectionString(Direction));
            Field fullFileNameField = new Field("FullFileName", "FullFileName", FileName);

            FileInfo fileNameInfo = new FileInfo(FileName);
            Field fileNameField = new Field("FileName", Resources.FileName, fileNameInfo.Name);

            // The write time is formatted for the file window view according to the file type.
            StringBuilder dateModified = CdPmdDateTimeUtilities.GetTime(fileNameInfo.LastWriteTime, this.FileType, "FILEWINDOW");
            Field dateModifiedField = new Field("Date Modified", Resources.DateModified, dateModified.ToString());

            Field folderField = new Field("Folder", Resources.Folder, fileNameInfo.DirectoryName);
            FieldCollection fieldCollection = new FieldCollection();

            string identifierValue = string.Empty;
            List<IMeasurement> measurementsCollection = this.Measurements;
            // With no measurements the identifiers field is still added, with an empty value.
            if (measurementsCollection != null && measurementsCollection.Count > 0)
            {
                identifierValue = Utilities.GetIdentifiers(this.Measurements[0]);
            }
            Field identifiersField = new Field("Identifiers", Resources.Identifiers, identifierValue);
            fieldCollection.Add(identifiersField);

            // Built only when absent, so a second call keeps the first field set and ignores newer
            // values.
            if (FileWindowInfo == null)
            {
                FileWindowInfo = new FilesWindowInfo(
                    statusField,
                    typeField,
                    directionField,
                    fullFileNameField,
                    fieldCollection,
                    fileNameField,
                    dateModifiedField,
                    folderField);
            }
        }

        /// <summary>
        /// Updates the test file.
        /// </summary>
        /// <param name="fields">The fields.</param>
        public void UpdateTestFile(List<Field> fields)
        {
            List<Field> fieldCollection = new List<Field>();

            foreach (Field item in fields)
            {
                // The field name defaults to its caption and is replaced below when the caption
                // matches a known identifier, compared case-insensitively against both the
                // localized caption and the English text.
                string fieldName = item.Caption;

                if (Resources.FiberId.ToLower() == item.Caption.ToLower() || item.Caption.ToLower() == "fiber id")
                {
                    fieldName = "Fiber ID";
                }
                else if (Resources.CABLE_ID.ToLower() == item.Caption.ToLower() || item.Caption.ToLower() == "cable id")
                {
                    fieldName = "CABLE_ID";
                }
                else if (Resources.LocationA.ToLower() == item.Caption.ToLower() || item.Caption.ToLower() == "location a")
                {
                    fieldName = "Location A";
                }
                else if (Resources.Location.ToLower() == item.Caption.ToLower() || item.Caption.ToLower() == "location b")
                {
                    fieldName = "Location B";
                }
                else if (Resources.Location.ToLower() == item.Caption.ToLower() || item.Caption.ToLower() == "location")
                {
                    fieldName = "location";
                }
                else if (!Utilities.IsCustomIdentifiersKey(item.Name))
                {
                    fieldName = item.Name;
                }

                Field field = new Field(fieldName, item.Caption, item.Value);
                fieldCollection.Add(field);
            }
            // Collects every field whose caption means location A or plain location, so the two
            // can be reconciled before they are applied.
            var locationFields = fieldCollection
                                 .Where(f => f.Caption.ToLower() == Resources.LocationA.ToLower() ||
                                             f.Caption.ToLower() == "location a" ||
                                             f.Caption.ToLower() == Resources.Location.ToLower() ||
                                             f.Caption.ToLower() == "location")
                                 .ToList();

            bool isLocationPresent = locationFields.Any(f => f.Caption.ToLower() == Resources.LocationA.ToLower() || f.Caption.ToLower() == "location a");
            bool isLocationAPresent = locationFields.Any(f => f.Caption.ToLower() == Resources.Location.ToLower() || f.Caption.ToLower() == "location");
            Field locationField = locationFields.LastOrDefault(f => f.Caption.ToLower() == Resources.Location.ToLower() || f.Caption.ToLower() == "location");

            // With both kinds present, the last plain location field is dropped. With only plain
            // location, it is turned into a Location A field that keeps its display value.
            if (isLocationPresent && isLocationAPresent)
            {
                fieldCollection.Remove(locationField);
            }
            else if (isLocationAPresent)
            {
                fieldCollection.Remove(locationField);
                fieldCollection.Add(new Field("Location A", Resources.LocationA, locationField.DisplayValue));
            }

            // Each field is applied to every measurement currently selected in the measurement
            // window; measurements not selected are left unchanged.
            foreach (var item in fieldCollection)
            {
                foreach (IMeasurement meas in Measurements)
                {
                    if (this.measurementWindowServices.SelectedMeasurements.Contains(meas))
                    {
                        meas.UpdateMeasurements(item);
                    }
                }
            }
            // Set after any call, even when fields is empty, which also sets ModifiedForCheckIn.
            IsModified = true;
            if (fields.Count > 0)
            {
                // Only the first field's name is checked. When it is an identifier field, links
                // may have changed, so the grouping is rebuilt from scratch. The clear and the
                // reset are needed because the helpers add only missing keys and count up from the
                // current FiberCount.
                if (fields[0].Name == "Identifiers1" || fields[0].Name == "Identifiers0")
                {
                    this.LinkedMeasurements.Clear();
                    this.FiberCount = 0;
                    CalculateFiberCount();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether file is Modified for Check-In/Check-Out
        /// </summary>
        public bool ModifiedForCheckIn { get; set; }

        /// <summary>
        /// Gets/sets server state
        /// </summary>
        public ServerState EcState { get; set; }
    }
}
