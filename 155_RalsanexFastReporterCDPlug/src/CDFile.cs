/*
 * Wraps loaded OpticalData as a test file for the host. The constructor keeps only the CD measures
 * as measurement objects, derives the file status and file-window fields from them, and numbers
 * fibers by grouping measures that share a Link id. UpdateTestFile is the edit path. It maps
 * incoming field captions to internal names, then writes each value for every selected CD
 * measurement into three places kept in step: the measurement's MeasurementData tree, the
 * underlying Measure reader object and the window-info summary fields. It then queues the
 * measurement for refresh. Most identification edits also spread to the file's other CD
 * measurements, Fiber ID spreads only within a link group, and Comments stay on the selected
 * measurement. SaveAsFile writes the OpticalData back out in the format picked by the new path's
 * extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using System.Diagnostics;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Enums = Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.Kernos.Optical;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.Kernos.Optical.FileConverter;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.CdPlug.Properties;

namespace Ralsanex.FastReporter.CDPlug
{
    /// <summary>
    /// Each instance keeps the OpticalData it was built from in DataReaderObject, together with the
    /// measurement wrappers created from it. InitMeasurements passes this file to each wrapper's
    /// constructor.
    /// </summary>
    public class CDFile : ITestFile
    {
        public string InstanceId { get; set; }

        /// <summary>
        /// Filled by FillFilterInfo with a single entry keyed by the AllTypes caption.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// Holds only CDMeasurements built from CDMeasure entries, in the order of
        /// opticalData.Measures. CalculateFiberCount and the update methods cast each
        /// MeasurementReaderObject to Measure or CDMeasure, so every entry must carry one.
        /// </summary>
        public List<IMeasurement> Measurements { get; set; } = new List<IMeasurement>();

        public bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted, ref string strMessageResults)
        {
            return true;
        }

        public int MaximumDegreeOfParallelismForUploadToExchange { get; set; } = 10;

        public bool IsOptionalSaveSupported { get; set; }

        public bool IsReverseDirectionMatchingSupported { get; set; }

        public List<IPlugService> Service { get; set; } = new List<IPlugService>();

        public IPlugService PrimaryPlugService { get; set; }

        public bool ModifiedForCheckIn { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsFileInMemory { get; set; }

        public ServerState EcState { get; set; }

        public bool IsOptionalSaveFieldsModified { get; set; }

        /// <summary>
        /// Keyed by fiber number starting at 1, as assigned by CalculateFiberCount. Each value is
        /// either one unlinked measurement or every measurement that shares one Link id.
        /// </summary>
        public Dictionary<int, List<IMeasurement>> LinkedMeasurements { get; set; } = new Dictionary<int, List<IMeasurement>>();

        /// <summary>
        /// Raised by CalculateFiberCount once per unlinked measurement and once per distinct Link
        /// id.
        /// </summary>
        public int FiberCount { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Holds the OpticalData given to the constructor; SaveAsFile casts it back to OpticalData
        /// and writes it out.
        /// </summary>
        public object DataReaderObject { get; set; }

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        public string FilterString { get; set; }

        public FilesWindowInfo FileWindowInfo { get; set; }

        private bool isModified;

        public Enums.MatchingPriority MatchingPriority { get; set; } = Enums.MatchingPriority.FirstPriority;

        public List<string> MatchingInformation { get; set; }

        /// <summary>
        /// Setting true also sets ModifiedForCheckIn. Setting false clears only isModified, so
        /// ModifiedForCheckIn stays true after a later reset.
        /// </summary>
        public bool IsModified
        {
            get { return isModified; }
            set
            {
                if (value)
                    this.ModifiedForCheckIn = true;
                isModified = value;
            }
        }

        public bool IsReferenceFile { get; set; }

        public Enums.MeasurementDirection Direction { get; set; }

        public List<string> SaveAsSupportedExtensions { get; set; } = new List<string>();

        public bool IsSaveAsSupported { get; set; }

        public bool IsUploadToExchangeSupported { get; set; }

        public bool IsExportToJsonSupported { get; set; }

        /// <summary>
        /// Getter-only, so it can be assigned only in the constructor, which sets it to true.
        /// </summary>
        public bool IsSaveSupported { get; }

        public bool IsTextExportSupported { get; set; }

        public bool IsDirectionChangeSupported { get; set; }

        /// <summary>
        /// Reset and set on each UpdateTestFile call, then read by the switch in UpdateOpticalData.
        /// containLocation marks a plain Location caption and containLocationA a Location A
        /// caption; both are set only when more than one field arrives.
        /// </summary>
        private bool containLocation;
        private bool containLocationA;
        /// <summary>
        /// Resolved once when the object is created. Its SelectedMeasurements decides which
        /// measurements UpdateTestFile edits, and MeasurementsToRefresh collects every measurement
        /// whose values changed.
        /// </summary>
        readonly private IMeasurementWindowServices measurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();

        public Enums.Verdict Status { get; set; } = Enums.Verdict.Unknown;

        //The type of the document CD and PMD are treated as the type of the file to be displayed on the file window.
        public string FileType { get; set; } = "CD";

        /// <summary>
        /// CDFile constructor
        /// </summary>
        /// <param name="opticalData">OpticalData object from display service reference</param>
        /// <param name="filename">FileName</param>
        public CDFile(OpticalData opticalData, string filename)
        {
            this.FileName = filename;
            this.IsReadOnly = Utilities.IsReadOnlyFile(this.FileName);
            this.FileType = "CD";
            this.IsReferenceFile = false;
            // Passing false through the property leaves ModifiedForCheckIn at its default.
            this.IsModified = false;
            this.DataReaderObject = opticalData;
            this.Direction = Enums.MeasurementDirection.Round_Trip;
            FilterString = "CD";
            SetSaveAsSupporterFlag();
            IsSaveSupported = true;
            IsTextExportSupported = false;
            // Measurements must be filled before the following steps. InitFileWindowInfo derives
            // the status and identifiers from them, and CalculateFiberCount groups them.
            InitMeasurements(opticalData);
            InitFileWindowInfo();
            InitMatchingInfo();
            FillFilterInfo();
            CalculateFiberCount(opticalData);
        }

        /// <summary>
        /// Numbers fibers in list order. An unlinked measurement is a fiber of its own, and all
        /// measurements sharing a Link id form one fiber. Example: links [Empty, G1, G1, Empty, G2]
        /// give fiber 1 = m0, fiber 2 = m1 and m2, fiber 3 = m3, fiber 4 = m4, and FiberCount ends
        /// at 4.
        /// </summary>
        private void CalculateFiberCount(OpticalData opticalData)
        {
            Dictionary<Guid, List<IMeasurement>> cdLinkedMeasurements = new Dictionary<Guid, List<IMeasurement>>();
            List<int> fiberIds = new List<int>();

            foreach (IMeasurement measurement in Measurements)
            {
                // Unlinked measurement: it takes the next fiber number and is stored in
                // LinkedMeasurements at once.
                if (((Measure)measurement.MeasurementReaderObject).Link == Guid.Empty)
                {
                    FiberCount++;
                    List<IMeasurement> tempList = new List<IMeasurement>();
                    tempList.Add(measurement);
                    if (!LinkedMeasurements.ContainsKey(FiberCount))
                    {
                        LinkedMeasurements.Add(FiberCount, tempList);
                    }
                    continue;
                }
                // A later member of an already seen link group joins that group without using a
                // new fiber number.
                if (cdLinkedMeasurements.ContainsKey(((Measure)measurement.MeasurementReaderObject).Link))
                {
                    cdLinkedMeasurements[((Measure)measurement.MeasurementReaderObject).Link].Add(measurement);
                    continue;
                }
                else
                {
                    // First member of a new link group. It reserves the next fiber number in
                    // fiberIds, but the group is stored only by the second loop, because more
                    // members may still follow.
                    List<IMeasurement> tempList = new List<IMeasurement>();
                    tempList.Add(measurement);
                    cdLinkedMeasurements.Add(((Measure)measurement.MeasurementReaderObject).Link, tempList);
                    FiberCount++;
                    fiberIds.Add(FiberCount);
                }
            }
            
            // Pairs the i-th link group with the i-th reserved number, relying on the dictionary
            // giving the groups in the order they were first added. In the example above, G1 gets
            // fiberIds[0] = 2 and G2 gets fiberIds[1] = 4.
            int intCounter = 0;
            foreach (KeyValuePair<Guid, List<IMeasurement>> pair in cdLinkedMeasurements)
            {
                if (!LinkedMeasurements.ContainsKey(fiberIds[intCounter]))
                {
                    LinkedMeasurements.Add(fiberIds[intCounter], pair.Value);
                }
                intCounter++;
            }
        }

        /// <summary>
        /// Matching uses only the Fiber ID caption.
        /// </summary>
        private void InitMatchingInfo()
        {
            this.MatchingInformation = new List<string>
            {
                Common.Properties.Resources.FiberId
            };
        }

        private void InitFileWindowInfo()
        {
            //plugs may consider using their own status calculation depending ons plug specific formulas
            CdPmdStatusCalculation.SetFileStatus(this);//Sets the status based on the status of the measurements contained in the file
            //calculate the file status
            Field statusField = new Field("Status", Common.Properties.Resources.Status, CdPmdStatusCalculation.GetStatus(Status));
            Field typeField = new Field("Type", Common.Properties.Resources.Type, FileType);
            Field directionField = new Field("Direction", Common.Properties.Resources.Direction, Utilities.GetDirectionString(Direction));
            Field fullFileNameField = new Field("FullFileName", "FullFileName", FileName);
            // The displayed file name, folder and modified time are read through FileInfo, so
            // FileName must be a path FileInfo accepts.
            FileInfo info = new FileInfo(FileName);
            Field fileNameField = new Field("FileName", Common.Properties.Resources.FileName, info.Name);
            StringBuilder dateModified = CdPmdDateTimeUtilities.GetTime(info.LastWriteTime, this.FileType, "FILEWINDOW");
            Field dateModifiedField = new Field("Date Modified", Common.Properties.Resources.DateModified, dateModified.ToString());
            Field folderField = new Field("Folder", Common.Properties.Resources.Folder, info.DirectoryName);
            FieldCollection idFields = new FieldCollection();
            string identifiers = string.Empty;
            // The identifiers shown for the whole file come from the first measurement only. With
            // no measurements, the field holds an empty string.
            if (Measurements != null && Measurements.Count > 0)
                identifiers = Utilities.GetIdentifiers(Measurements[0]);
            Field identifiersField = new Field("Identifiers", Common.Properties.Resources.Identifiers, identifiers);
            idFields.Add(identifiersField);
            // An already assigned FileWindowInfo is kept, and the fields built above are not
            // applied to it.
            if (FileWindowInfo == null)
            {
                FileWindowInfo = new FilesWindowInfo(statusField, typeField, directionField, fullFileNameField,
                    idFields, fileNameField, dateModifiedField, folderField);
            }
        }

        /// <summary>
        /// Measures of any type other than CDMeasure are skipped, so Measurements can be shorter
        /// than opticalData.Measures.
        /// </summary>
        private void InitMeasurements(OpticalData opticalData)
        {
            foreach (Measure measure in opticalData.Measures)
            {
                if (measure is CDMeasure)
                {
                    CDMeasurements measurement = new CDMeasurements((CDMeasure)measure, this);
                    Measurements.Add(measurement);
                }
            }
        }

        /// <summary>
        /// Registers the filterable column captions under the AllTypes key. Dictionary.Add throws
        /// on a duplicate key, so this runs once per instance, from the constructor.
        /// </summary>
        private void FillFilterInfo()
        {
            List<string> types = new List<string> { CdPmdFileProcessing.ResourceManager.GetString("Status"), CdPmdFileProcessing.ResourceManager.GetString("FileName"), CdPmdFileProcessing.ResourceManager.GetString("Type"), CdPmdFileProcessing.ResourceManager.GetString("Direction"), CdPmdFileProcessing.ResourceManager.GetString("DateModified"), CdPmdFileProcessing.ResourceManager.GetString("Folder") };
            FilterInfo.Add(Common.Properties.Resources.AllTypes, types);
        }

        /// <summary>
        /// Applies edited fields to the selected CD measurements. Captions are first mapped to the
        /// internal names the switch in UpdateOpticalData expects, the location flags are derived,
        /// and then each field is written. The file is marked modified at the end.
        /// </summary>
        public void UpdateTestFile(List<Field> fields)
        {
            List<Field> replacedList = new List<Field>();
            //The fields sent as input still use legacy captions for backward compatibility
            //Make them relevant with the standard naming conventions before continuing with the update
            var resourceManagerUtil = ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>();
            foreach (var fld in fields)
            {
                // Each check matches either the localized resource text or the English text,
                // ignoring case. For example, a field captioned "Cable ID" becomes Name "CABLE_ID"
                // and keeps its caption and value. A field matching none of these takes its own
                // Name, unless it is a custom identifier field, which keeps its Caption as the
                // name.
                string replacement = fld.Caption;

                if (Common.Properties.Resources.FiberId.ToLower() == fld.Caption.ToLower() || fld.Caption.ToLower() == "fiber id")
                    replacement = "Fiber ID";

                else if (resourceManagerUtil.GetString("CABLE_ID").ToLower() == fld.Caption.ToLower() || fld.Caption.ToLower() == "cable id")
                    replacement = "CABLE_ID";

                else if (resourceManagerUtil.GetString("LocationA").ToLower() == fld.Caption.ToLower() || fld.Caption.ToLower() == "location a")
                    replacement = "Location A";

                else if (resourceManagerUtil.GetString("LocationB").ToLower() == fld.Caption.ToLower() || fld.Caption.ToLower() == "location b")
                    replacement = "Location B";

                else if (resourceManagerUtil.GetString("Location").ToLower() == fld.Caption.ToLower() || fld.Caption.ToLower() == "location")
                    replacement = "location";

                //only replace caption for non-custom id fields
                else if (!Utilities.IsCustomIdentifiersKey(fld.Name))
                    replacement = fld.Name;

                // The input fields are not changed. The copy gets the mapped name, the original
                // caption and the same value.
                Field f = new Field(replacement, fld.Caption, fld.Value);
                replacedList.Add(f);
            }

            //Process the list in need of updating the optical data
            containLocation = false;
            containLocationA = false;

            // With a single field, neither flag is set, so a lone "location" field still writes
            // Location A.
            if (replacedList.Count > 1)
            {
                foreach (var f in replacedList)
                {
                    if (resourceManagerUtil.GetString("LocationA").ToLower() == f.Caption.ToLower() || f.Caption.ToLower() == "location a")
                        containLocationA = true;

                    else if (resourceManagerUtil.GetString("Location").ToLower() == f.Caption.ToLower() || f.Caption.ToLower() == "location")
                        containLocation = true;
                }
            }

            // The outer loop runs over fields and the inner loop over measurements. Each field
            // reaches every selected CD measurement before the next field is applied, and every
            // application also spreads to the other CD measurements through UpdateFieldFromFile.
            foreach (Field fld in replacedList)
            {
                foreach (IMeasurement measurement in Measurements)
                {
                    if (measurementWindowServices.SelectedMeasurements.Contains(measurement) &&
                       measurement.MeasurementType == "CD")
                    {
                        UpdateFieldFromFile(measurement, fld);
                    }
                }
            }
            // Set even when no value changed or nothing was selected, which also sets
            // ModifiedForCheckIn.
            this.IsModified = true;
        }

        /// <summary>
        /// Writes the field to the selected measurement as a direct update, then offers it to every
        /// other CD measurement in the file, skipping the one with the same MeasurementId, as a
        /// propagated update.
        /// </summary>
        private void UpdateFieldFromFile(IMeasurement measurement, Field field)
        {
            UpdateOpticalData(measurement, ((CDMeasure)measurement.MeasurementReaderObject).Link, field, true);

            foreach (IMeasurement universalMeasurement in Measurements)
            {
                if (universalMeasurement.MeasurementType == "CD" &&
                    (measurement.MeasurementWindowInfo.MeasurementId.Value != universalMeasurement.MeasurementWindowInfo.MeasurementId.Value))
                {
                    // The update methods index MeasurementData by group and field keys, so the
                    // tree is built first when it is missing or empty.
                    if (universalMeasurement.MeasurementData == null ||
                        universalMeasurement.MeasurementData.Count == 0)
                    {
                        universalMeasurement.BuildMeasurementData();
                    }
                    // Passes the selected measurement's Link, not this one's, so UpdateFiberId
                    // copies a fiber ID only within the same link group. Passing false keeps
                    // Comments on the selected measurement.
                    UpdateOpticalData(universalMeasurement, ((Measure)measurement.MeasurementReaderObject).Link, field, false);
                }
            }
        }

        /// <summary>
        /// Only CD measurements are handled. Fiber-id fields go to UpdateFiberId, and every other
        /// name goes to the switch below.
        /// </summary>
        private void UpdateOpticalData(IMeasurement measurement, Guid linkId, Field field, bool isCommentsUpdate)
        {
            if (measurement.MeasurementType == "CD")
            {
                if (field.Name == "Fiber ID" ||
                    field.Name == "Identifiers1")
                {
                    // On a propagated update, an unlinked measurement never takes another
                    // measurement's fiber ID.
                    if (!isCommentsUpdate)
                    {
                        if (((Measure)measurement.MeasurementReaderObject).Link == Guid.Empty)
                            return;
                    }

                    linkId = UpdateFiberId(measurement, linkId, field);
                    return;
                }

                UpdateOpticalData(measurement, field, isCommentsUpdate);
            }
        }

        private void UpdateOpticalData(IMeasurement measurement, Field field, bool isCommentsUpdate)
        {
            // Each case lists the standard caption and the older IdentifiersN name as aliases.
            // Names matching no case are ignored.
            switch (field.Name)
            {
                case "Job ID":
                    UpdateJobId(measurement, field);
                    break;
                case "CABLE_ID": // Standard caption
                case "Identifiers0":    // Use for backward compatibility
                    UpdateCableId(measurement, field);
                    break;
                case "Customer":
                    UpdateCustomer(measurement, field);
                    break;
                case "Company":
                    UpdateCompany(measurement, field);
                    break;
                case "location":
                case "Identifiers2":    // Use for backward compatibility
                case "Location A":  // Standard caption
                    // When one call carries both a plain Location and a Location A field, only the
                    // Location A field writes, so the two cannot overwrite each other. Otherwise
                    // any of the three aliases writes Location A.
                    if (containLocation && containLocationA)
                    {
                        if (field.Name == "Location A")
                            UpdateLocationA(measurement, field);
                    }
                    else
                        UpdateLocationA(measurement, field);
                    break;
                case "Operator A":
                    UpdateOperatorA(measurement, field);
                    break;
                case "Identifiers3":    // Use for backward compatibility
                case "Location B":  // Standard caption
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
        /// Written only when isCommentsUpdate is true, which happens only for the directly selected
        /// measurement. Propagated calls compare values but change nothing.
        /// </summary>
        private void UpdateComments(IMeasurement measurement, Field field, bool isCommentsUpdate)
        {
            if (((CDMeasure)measurement.MeasurementReaderObject).Comment != field.DisplayValue)
            {
                //commentsUpdate is false if the comment was updated as a result of other field's update
                if (isCommentsUpdate)
                {
                    measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("AdditionalInformation")].Fields["Comments"].Value = field.Value;
                    ((CDMeasure)measurement.MeasurementReaderObject).Comment = (string)field.Value;
                    this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                }
            }
        }

        /// <summary>
        /// Like the other Update methods, this acts only if the reader object's value differs from
        /// DisplayValue. It then writes MeasurementData, the reader object and the window-info
        /// summary, and queues a refresh. The Operators summary is rebuilt with the stored Operator
        /// A first and the new Operator B second.
        /// </summary>
        private void UpdateOperatorB(IMeasurement measurement, Field field)
        {
            if (((Measure)measurement.MeasurementReaderObject).OperatorB != field.DisplayValue)
            {
                measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("GeneralIdentification")].Fields["Operator B"].Value = field.Value;
                string operatorsValue = field.DisplayValue;
                // Operator A is read from the MeasurementData tree, not from the reader object.
                string oldOperatorsValue = measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].DisplayValue;
                ((Measure)measurement.MeasurementReaderObject).OperatorB = operatorsValue;
                measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = CdPmdFileProcessing.GetSemicolonSepString(oldOperatorsValue, operatorsValue);
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Location B mirrors Operator B. The Locations summary keeps Location A first, and the
        /// Identifiers summary is recomputed after the reader object holds the new value.
        /// </summary>
        private void UpdateLocationB(IMeasurement measurement, Field field)
        {
            if (((CDMeasure)measurement.MeasurementReaderObject).FiberInformation.LocationB != field.DisplayValue)
            {
                measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("Identifiers")].Fields["Identifiers3"].Value = field.Value;
                string locationsValue = field.DisplayValue;
                string oldLocationsValue = measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("Identifiers")].Fields["Identifiers2"].DisplayValue;
                ((CDMeasure)measurement.MeasurementReaderObject).FiberInformation.LocationB = locationsValue;
                measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = CdPmdFileProcessing.GetSemicolonSepString(oldLocationsValue, locationsValue);
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// The new Operator A goes first and the stored Operator B second, so the Operators summary
        /// keeps the A-then-B order whichever side changes.
        /// </summary>
        private void UpdateOperatorA(IMeasurement measurement, Field field)
        {
            if (((Measure)measurement.MeasurementReaderObject).OperatorA != field.DisplayValue)
            {
                measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].Value = field.Value;
                string operatorsValue = field.DisplayValue;
                string oldOperatorsValue = measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("GeneralIdentification")].Fields["Operator B"].DisplayValue;
                ((Measure)measurement.MeasurementReaderObject).OperatorA = operatorsValue;
                measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = CdPmdFileProcessing.GetSemicolonSepString(operatorsValue, oldOperatorsValue);
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// The new Location A goes first and the stored Location B second. Identifiers is
        /// recomputed once the reader object holds the new value.
        /// </summary>
        private void UpdateLocationA(IMeasurement measurement, Field field)
        {
            if (((CDMeasure)measurement.MeasurementReaderObject).FiberInformation.LocationA != field.DisplayValue)
            {
                measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("Identifiers")].Fields["Identifiers2"].Value = field.Value;
                string locationsValue = field.DisplayValue;
                string oldLocationsValue = measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("Identifiers")].Fields["Identifiers3"].DisplayValue;
                ((CDMeasure)measurement.MeasurementReaderObject).FiberInformation.LocationA = locationsValue;
                measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =CdPmdFileProcessing.GetSemicolonSepString(locationsValue, oldLocationsValue);
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// The (string) casts throw InvalidCastException if field.Value holds a non-string object.
        /// The new company is stored in MeasurementData, JobInformation and the Company id field.
        /// </summary>
        private void UpdateCompany(IMeasurement measurement, Field field)
        {
            //Update Model - Progress Bar Measurement data 
            if (((Measure)measurement.MeasurementReaderObject).JobInformation.CompanyName != field.DisplayValue)
            {
                measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("GeneralIdentification")].Fields["Company"].Value = field.Value;
                ((Measure)measurement.MeasurementReaderObject).JobInformation.CompanyName = (string)field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = (string)field.Value;
                //sets Updated flag
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Same pattern as UpdateCompany, for the customer name in JobInformation and the Customer
        /// id field.
        /// </summary>
        private void UpdateCustomer(IMeasurement measurement, Field field)
        {
            //Update Model - Progress Bar Measurement data 
            if (((Measure)measurement.MeasurementReaderObject).JobInformation.CustomerName != field.DisplayValue)
            {
                measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("GeneralIdentification")].Fields["Customer"].Value = field.Value;
                ((Measure)measurement.MeasurementReaderObject).JobInformation.CustomerName = (string)field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = (string)field.Value;
                //sets Updated flag
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// The reader object receives DisplayValue while MeasurementData receives Value. After the
        /// Identifiers summary is recomputed, a "Match" field with an empty value is passed to the
        /// measurement's UpdateMeasurements.
        /// </summary>
        private void UpdateCableId(IMeasurement measurement, Field field)
        {
            //Update Model - Progress Bar Measurement data 
            if (((CDMeasure)measurement.MeasurementReaderObject).CableInformation.Id != field.DisplayValue)
            {
                measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("Identifiers")].Fields["Identifiers0"].Value = field.Value;
                ((CDMeasure)measurement.MeasurementReaderObject).CableInformation.Id = field.DisplayValue;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);
                //sets Updated flag
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                Field matchFlagField = new Field("Match", string.Empty);
                measurement.UpdateMeasurements(matchFlagField);
            }
        }

        /// <summary>
        /// Same pattern as UpdateCompany, for the job id in JobInformation and the Job ID id field.
        /// </summary>
        private void UpdateJobId(IMeasurement measurement, Field field)
        {
            //Update Model - Progress Bar Measurement data 
            if (((Measure)measurement.MeasurementReaderObject).JobInformation.Id != field.DisplayValue)
            {
                measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("GeneralIdentification")].Fields["Job ID"].Value = field.Value;
                ((Measure)measurement.MeasurementReaderObject).JobInformation.Id = (string)field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = (string)field.Value;
                //sets Updated flag
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Writes only when the fiber ID differs and the measurement's Link equals linkId. Example:
        /// the selected measurement has link G1 and the new value "F2". Another measurement on G1
        /// holding "F1" is updated, one on G2 is left untouched. The direct path does not build
        /// MeasurementData beforehand, so it is built here when empty. linkId is returned
        /// unchanged.
        /// </summary>
        private System.Guid UpdateFiberId(IMeasurement measurement, Guid linkId, Field field)
        {
            Field matchFlagField = new Field("Match", string.Empty);
            if ((((Measure)measurement.MeasurementReaderObject).FiberInformation.Id != field.DisplayValue) &&
                (linkId == ((Measure)measurement.MeasurementReaderObject).Link))
            {
                if (measurement.MeasurementData.Count == 0)
                    measurement.BuildMeasurementData();

                measurement.MeasurementData[CdPmdFileProcessing.ResourceManager.GetString("Identification")].GroupsList[CdPmdFileProcessing.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value = field.Value;
                ((CDMeasure)measurement.MeasurementReaderObject).FiberInformation.Id = field.DisplayValue;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);
                //sets Updated flag
                this.measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                // As in UpdateCableId, a "Match" field with an empty value is passed to the
                // measurement after the identifiers change.
                measurement.UpdateMeasurements(matchFlagField);

                if (measurement.MeasurementType == "PMD")
                {
                    for (int i = 0; i < measurement.MeasurementResultData["ResultDataTable"].Rows.Count; i++)
                        measurement.MeasurementResultData["ResultDataTable"].Rows[i][Common.Properties.Resources.FiberId] = (string)field.Value;
                }

            }
            return linkId;
        }

        /// <summary>
        /// The output format is chosen from the extension of strNewFilePath, and the whole
        /// OpticalData is written. strSelectedFilter and the two message flags are not read here.
        /// When Write returns, the method returns true with an empty saveAsFilesList; exceptions
        /// from the cast or from Write propagate.
        /// </summary>
        bool ITestFile.SaveAsFile(string strNewFilePath, string strSelectedFilter, out List<string> saveAsFilesList, ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            saveAsFilesList = new List<string>();
            FileType type = CdPmdFileOperations.GetFileType(Path.GetExtension(strNewFilePath));
            OpticalData data =(OpticalData)this.DataReaderObject;
            FileReadWrite.Write(strNewFilePath, data, type);
            return true;
        }

        public void UpdateFileDirection()
        {
        }

        public Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            return new Dictionary<string, List<DorlerexExchangeComplementsInfo>>();
        }

        /// <summary>
        /// Save As is enabled only when the FeatureController's Mode equals 1. The entry uses the
        /// file-dialog "caption|pattern" format and offers only *.exfocd. The Contains check keeps
        /// a repeated call from adding a duplicate.
        /// </summary>
        private void SetSaveAsSupporterFlag()
        {
            FeatureController featureController = ServiceRepository.FastReporterHaService.GetService<FeatureController>();
            IsSaveAsSupported = featureController.Mode == 1;
            string filter = string.Format("{0}(*.exfocd)|*.exfocd", Resource.CDFiles);
            if (!SaveAsSupportedExtensions.Contains(filter))
                SaveAsSupportedExtensions.Add(filter);
        }
    }
}
