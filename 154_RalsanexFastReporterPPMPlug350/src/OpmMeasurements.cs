/*
 * Wraps one OPM measurement read from a PPM data file and turns it into the field groups,
 * measurement-window fields, threshold items, filter lists and one-row result table that the
 * reporting side shows. The constructor sets status, direction and type first. It then builds the
 * window info, the filter lists and finally the measurement data, because the later builders read
 * MeasurementWindowInfo and opmFttxFilterList. User edits arrive through UpdateMeasurements, which
 * dispatches on the field name to rebuild time texts, correction-factor summaries, thresholds or
 * power texts. Identifier and job edits are written into the groups, the window fields and the
 * reader's Measurement object alike. Verdicts flow upward from each Measure's threshold check to
 * this measurement's Status, and then to the status of each selected file.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.Kernos;
using Ralsanex.PPM350C.DataStorageReader;
using Ralsanex.Umm.Factory;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Text;
using Common = Ralsanex.FastReporter.Common;
using Convert = Ralsanex.Kernos.Convert;
using Enums = Ralsanex.FastReporter.ContractLayer.Enums;
using Properties = Ralsanex.FastReporter.PPMPlug350.Properties;

namespace Ralsanex.FastReporter.PPMPlug350
{
    internal class OpmMeasurements : IMeasurement, IThresholdBuilder
    {
        #region member

        /// <summary>
        /// Resource text looked up once per instance from the OpmPpmFileProcessing resource
        /// manager. Equals uses it, together with _locationA, as the pair of group keys that leads
        /// to the Unit Serial Number field in both measurements being compared.
        /// </summary>
        private readonly string _identification = OpmPpmFileProcessing.ResourceManager.GetString("Identification");
        private readonly string _locationA = OpmPpmFileProcessing.ResourceManager.GetString("LocationA");
        /// <summary>
        /// Set by BuildIdentificationInformation. It only becomes visible once BuildMeasurementData
        /// or FillMeasurementData puts this instance into MeasurementData, so rebuilding this field
        /// alone changes nothing that callers read through MeasurementData.
        /// </summary>
        private Groups _identificationGroups;
        /// <summary>
        /// Set by BuildSummaryInformation and published into MeasurementData the same way as
        /// _identificationGroups. It is replaced by a new Groups object on every summary rebuild.
        /// </summary>
        private Groups _summaryGroup;
        /// <summary>
        /// Filter column list for the OPM FTTx view. BuildMeasurementWindowInfo assigns a fresh
        /// list on every call and appends one entry per distinct wavelength label to it.
        /// BuildFilterInfo stores whichever list instance exists at construction time in
        /// FilterInfo.
        /// </summary>
        private List<string> opmFttxFilterList;
        #endregion
        #region Ctr

        /// <summary>
        /// Order of assignments matters. TestFile, Status and Direction must be set before
        /// BuildMeasurementWindowInfo, which copies them into the file-name, status and direction
        /// fields. The window info must exist before BuildMeasurementData, whose test-date field
        /// and threshold identifiers read MeasurementWindowInfo. BuildFilterInfo needs the
        /// opmFttxFilterList that the window build creates.
        /// </summary>
        public OpmMeasurements(Measurement measurement, ITestFile testFile)
        {
            TestFile = testFile;
            MeasurementType = "OPM";
            // Status starts as the aggregate of the statuses already stored on the file's
            // measures; no threshold is re-evaluated at construction.
            Status = GetMeasurementStatus(measurement);
            MeasurementReaderObject = measurement;
            Direction = testFile.Direction;
            FieldOfApplication = Enums.FieldOfApplication.Fttx;

            BuildMeasurementWindowInfo(measurement);
            BuildFilterInfo();
            BuildMeasurementData();
            // DisplayType was just set to empty, so both branches produce "OPM", and the suffix
            // below gives "OPM (FTTx)" for OPMPPM files and for any other file type.
            DisplayType = string.Empty;
            if (TestFile.FileType == "OPMPPM")
            {
                if (!DisplayType.Contains("OPM"))
                {
                    if (DisplayType != string.Empty)
                    {
                        DisplayType += ", OPM";
                    }
                    else
                    {
                        DisplayType = "OPM";
                    }
                }
            }
            else
            {
                DisplayType = "OPM";
            }
            DisplayType += " (FTTx)";
            // Equals compares this value, so two wrappers over measurements taken at different
            // times never count as equal, even when their serial numbers match.
            AcquisitionDateTime = measurement.Information.TestDateTime;
            CanBeDeleted = false;
        }
        #endregion
        #region IMeasurement
        public bool SupportMainMeasurement { get; set; }
        public object MeasurementReaderObject { get; set; }
        public Enums.Verdict Status { get; set; }
        public Enums.MeasurementDirection Direction { get; set; }
        public Enums.FieldOfApplication FieldOfApplication { get; set; }
        public string MeasurementType { get; set; }
        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }
        public ITestFile TestFile { get; set; }
        /// <summary>
        /// Explicit interface implementation that forwards to the public MeasurementData property,
        /// so the interface and the class always see the same collection instance.
        /// </summary>
        GroupsCollection IMeasurement.MeasurementData
        {
            get { return MeasurementData; }
            set { MeasurementData = value; }
        }
        public FieldCollection MeasurementIdRelatedCollection { get; set; } = new FieldCollection();
        public FieldCollection PlugRelatedCollection { get; set; } = new FieldCollection();
        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();
        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();
        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();
        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();
        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();
        public bool SelectMeasurementWithFileSelection { get; set; } = true;
        /// <summary>
        /// Dispatches an edited field by its Name. Time-format, correction-factor and threshold
        /// changes return early and skip UpdateOpticalData. Power-unit and direction changes, and
        /// every other name, fall through to UpdateOpticalData, which handles the identifier and
        /// job fields and always marks the test file as modified.
        /// </summary>
        public void UpdateMeasurements(Field field)
        {
            switch (field.Name)
            {
                case "SHOWTIMEDIFFERENCE":
                case "TIMEFORMAT":
                    UpdateMeasurementAfterTimeFormatOrShowTimeDifferenceChange();
                    return;
                case "Correction factor":
                    UpdateSummaryData(this, field);
                    return;
                // UpdateThresholdData changes the measures' statuses and this Status. The window
                // info is rebuilt afterwards so that its status field and per-wavelength verdicts
                // show the new values, and the result table is rebuilt so that its PowerStatus and
                // RelativePowerStatus columns match.
                case "Threshold":
                    UpdateThresholdData(this);
                    UpdateMeasurementWindowInfo((Measurement)MeasurementReaderObject);
                    BuildResultTable((Measurement)MeasurementReaderObject);
                    return;
                case "Power Unit":
                    UpdatePowerUnit(this);
                    break;
                // The new direction is written to both this measurement and its test file. The
                // window direction texts only change for AB and BA; any other direction value
                // leaves the earlier text in place.
                case "Direction":
                    TestFile.Direction = (Enums.MeasurementDirection)field.Value;
                    Direction = (Enums.MeasurementDirection)field.Value;
                    switch (Direction)
                    {
                        case Enums.MeasurementDirection.AB:
                            MeasurementWindowInfo.Direction.Value = "A->B";
                            TestFile.FileWindowInfo.Direction.Value = "A->B";
                            break;
                        case Enums.MeasurementDirection.BA:
                            MeasurementWindowInfo.Direction.Value = "B->A";
                            TestFile.FileWindowInfo.Direction.Value = "B->A";
                            break;
                    }

                    break;
            }

            // Also reached for "Power Unit", "Direction" and unrecognised names. For those,
            // UpdateOpticalData matches no case but still sets TestFile.IsModified to true.
            UpdateOpticalData(this, field);
        }
        private void UpdateMeasurementWindowInfo(Measurement measurement)
        {
            BuildMeasurementWindowInfo(measurement);
        }
        /// <summary>
        /// Builds identification, summary, thresholds and the result table from the reader object,
        /// then replaces MeasurementData's contents with the two fresh groups. The id passed to the
        /// identifiers group comes from the file name and the current window id, so
        /// MeasurementWindowInfo must already exist. Matching identifiers are refreshed last
        /// because they read the Identifiers group just added.
        /// </summary>
        public void BuildMeasurementData()
        {
            Measurement opmMeasurement = (Measurement)MeasurementReaderObject;
            BuildIdentificationInformation(opmMeasurement, Common.Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));
            BuildSummaryInformation(opmMeasurement);
            BuildThresholdInformation();
            BuildResultTable(opmMeasurement);
            if (MeasurementData.Count > 0)
            {
                MeasurementData.Clear();
            }
            MeasurementData.Add(_identificationGroups);
            MeasurementData.Add(_summaryGroup);
            UpdateMeasurementWindowTestDateTime((Measurement)MeasurementReaderObject);
            UpdateMatchingIdentifiers();
        }

        /// <summary>
        /// When neither measurement has data yet, the other one is asked to build its data first.
        /// The result is true only when both have data, the acquisition times are equal, and the
        /// Unit Serial Number texts under the Identification and Location A keys match. For
        /// example, equal times with serials "S1" and "S1" give true, while "S1" against "S2" gives
        /// false.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            if (measurementToCompare.MeasurementData == null && MeasurementData.Count == 0)
            {
                measurementToCompare.BuildMeasurementData();
            }
            return measurementToCompare.MeasurementData != null && MeasurementData.Count > 0 && AcquisitionDateTime == measurementToCompare.AcquisitionDateTime
                &&
                MeasurementData[_identification].GroupsList[_locationA].Fields["Unit Serial Number"].Value.ToString()
                 == measurementToCompare.MeasurementData[_identification].GroupsList[_locationA].Fields["Unit Serial Number"].Value.ToString();
        }

        public string DisplayType { get; set; }
        public DateTime AcquisitionDateTime { get; set; }
        public bool CanBeDeleted { get; set; }
        public bool CanBeMerged { get; set; }
        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// Builds and returns a new empty list on every call.
        /// </summary>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            List<string> identifiersToRemove = new List<string>();
            return identifiersToRemove;
        }
        /// <summary>
        /// Resource manager taken from the service repository when the instance is created. In this
        /// class it is read only by UpdateMatchingIdentifiers, to resolve the Identifiers group
        /// key.
        /// </summary>
        private readonly ResourceManager commonResourceManager = ServiceRepository.FastReporterHaService.GetService<ResourceManager>();
        #endregion

        #region MeasurementWindowInfo
        /// <summary>
        /// The two plug collections are cleared first, so repeated calls from the threshold update
        /// do not duplicate fields. The Add order fixes PlugRelatedCollection as Locations,
        /// Operators, A_B_MODEL, A_B_SERIAL_NUMBER, then the per-wavelength fields. The new
        /// MeasurementWindowInfo receives a separate collection from
        /// BuildMeasurementWindowMeasurementIdFields instead of MeasurementIdRelatedCollection.
        /// </summary>
        private void BuildMeasurementWindowInfo(Measurement measurement)
        {
            PlugRelatedCollection.Clear();
            MeasurementIdRelatedCollection.Clear();
            // Base filter columns for the OPM FTTx view.
            // AddMeasureRelatedFieldsToMeasurementWindowList then appends one power,
            // relative-power or reference column name per wavelength found.
            opmFttxFilterList = new List<string>(new[] { Common.Properties.Resources.Status, Common.Properties.Resources.Identifiers, Common.Properties.Resources.Type, Common.Properties.Resources.Direction });
            AddFileNameFieldToMeasurementWindowList(out _);
            AddStatusFieldToMeasurementWindowList(out Field status);
            AddIdentifiersToMeasurementWindowList(out _);
            AddTypeFieldToMeasurementWindowList(out Field type);
            AddDirectionFieldToMeasurementWindowList(out Field direction);
            AddLocationsFieldToMeasurementWindowList(measurement, out _);
            AddJobIdFieldToMeasurementWindowList(measurement, out _);
            AddCustomerFieldToMeasurementWindowList(measurement, out _);
            AddCompanyFieldToMeasurementWindowList(measurement, out _);
            AddOperatorsFieldToMeasurementWindowList(measurement, out _);
            AddModelAbFieldToMeasurementWindowList(measurement, out _);
            AddSerialAbFieldToMeasurementWindowList(measurement, out _);
            AddTestDateTimeFieldToMeasurementWindowList(measurement, out Field testDateTime);
            AddMeasureRelatedFieldsToMeasurementWindowList(measurement);
            AddFullFileNameFieldToMeasurementWindowList(out Field fileFullName);

            FieldCollection measurementIdCollection = BuildMeasurementWindowMeasurementIdFields(measurement);

            // On the first build MeasurementWindowInfo is still null, so the id is the number of
            // measurements the test file holds at that moment, for example 2 when two are already
            // listed. On later rebuilds the previous id is kept, so a measurement's id does not
            // shift.
            Field measurementId = new Field("MeasurementID", "MeasurementID", MeasurementWindowInfo != null ? MeasurementWindowInfo.MeasurementId.Value : TestFile.Measurements.Count);

            MeasurementWindowInfo = new MeasurementWindowInfo(
                status,
                type,
                direction,
                fileFullName,
                PlugRelatedCollection,
                measurementId, testDateTime, measurementIdCollection);
            if (!opmFttxFilterList.Contains("TestDateTime"))
            {
                opmFttxFilterList.Add(Common.Properties.Resources.TestDateTime);
            }
        }

        /// <summary>
        /// Job falls back to an empty string. Customer and Company are filled only when Job is
        /// non-null: a measurement with a customer but no job shows an empty customer here,
        /// although the Customer field in MeasurementIdRelatedCollection carries the raw value.
        /// </summary>
        private FieldCollection BuildMeasurementWindowMeasurementIdFields(Measurement measurement)
        {
            FieldCollection fieldCollection = new FieldCollection();
            Field identifiers = new Field("Identifiers", ServiceRepository.CommonResourceManager.GetString("Identifiers"), Common.Utilities.GetIdentifiers(this));
            fieldCollection.Add(identifiers);
            fieldCollection.Add(new Field("Job ID", ServiceRepository.CommonResourceManager.GetString("JobID"), measurement.Information.Job ?? string.Empty));
            fieldCollection.Add(new Field("Customer",
                ServiceRepository.CommonResourceManager.GetString("Customer"),
                measurement.Information.Job != null ? (object)measurement.Information.Customer : string.Empty));
            fieldCollection.Add(new Field("Company", ServiceRepository.CommonResourceManager.GetString("Company"),
                measurement.Information.Job != null ? (object)measurement.Information.Company : string.Empty));
            return fieldCollection;
        }

        private void AddDirectionFieldToMeasurementWindowList(out Field direction)
        {
            direction = new Field("Direction", ServiceRepository.CommonResourceManager.GetString("Direction"), Common.Utilities.GetDirectionString(Direction));
        }

        private void AddOperatorsFieldToMeasurementWindowList(Measurement measurement, out Field operators)
        {
            operators = new Field("Operators", Common.Properties.Resources.Operators, measurement.Information.Operator);
            PlugRelatedCollection.Add(operators);
        }

        private void AddLocationsFieldToMeasurementWindowList(Measurement measurement, out Field locations)
        {
            locations = new Field("Locations", Common.Properties.Resources.Locations, measurement.Location.LocationName);
            PlugRelatedCollection.Add(locations);
        }

        private void AddIdentifiersToMeasurementWindowList(out Field identifiers)
        {
            identifiers = new Field("Identifiers", Common.Properties.Resources.Identifiers, Common.Utilities.GetIdentifiers(this));
            MeasurementIdRelatedCollection.Add(identifiers);
        }

        /// <summary>
        /// Adds plug fields for each measure depending on its unit: dBm measures get one absolute
        /// power field, and dB measures get a relative power field and a reference field. Measures
        /// with any other power unit add nothing.
        /// </summary>
        private void AddMeasureRelatedFieldsToMeasurementWindowList(Measurement measurement)
        {
            foreach (Measure measure in measurement.MeasureList)
            {
                // Column labels combine the wavelength in nanometres with a resource word. If
                // WavelengthToNanoMeters returns 1310, the power label is "1310 nm" followed by
                // the Power resource text. These labels go into the filter list.
                string powerField = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm " + Resource.Power;
                string relativePowerField = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm " + Resource.RelativePower;
                string referencePowerField = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm " + Resource.Reference;

                // These strings are passed as the first Field constructor argument.
                // UpdateSummaryData and UpdatePowerUnit rebuild exactly the same text, such as
                // "opm power field 1310 nm", to find the field again in PlugSpecificFields, so
                // both sides must use the same format.
                string powerDisplayField = "opm power field " + OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm";
                string relativePowerDisplayField = "opm relative field " + OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm";
                string referencePowerDisplayField = "opm reference field " + OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm";

                Field powerTemp = new Field(powerDisplayField, powerField);
                Field relativePowerTemp = new Field(relativePowerDisplayField, relativePowerField);
                Field referencePowerTemp = new Field(referencePowerDisplayField, referencePowerField);

                Enums.Verdict verdict = Enums.Verdict.None;
                // Measure statuses other than Pass, Fail and Warning leave the verdict at None.
                switch (measure.MeasureStatus)
                {
                    case MeasureStatus.Pass:
                        verdict = Enums.Verdict.Pass;
                        break;
                    case MeasureStatus.Fail:
                        verdict = Enums.Verdict.Fail;
                        break;
                    case MeasureStatus.Warning:
                        verdict = Enums.Verdict.Warning;
                        break;
                }

                switch (measure.PowerUnit)
                {
                    case PowerUnit.dBm:
                        // For a low or high power reading, the field shows the localized low/high
                        // text and no verdict is attached or shown. The verdict only appears on a
                        // normal reading.
                        if (measure.PowerStatus != PowerStatus.Normal)
                        {
                            powerTemp.Value = OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                        }
                        else
                        {
                            // float.Equals treats NaN as equal to NaN, so a measure without a
                            // power reading shows an empty value instead of a formatted number.
                            powerTemp.Value = measure.Power.Equals(float.NaN) ? string.Empty : OpmPpmFileProcessing.GetPowerWithUnit(measure.Power);
                            powerTemp.SetVerdict(verdict);
                            powerTemp.ShowVerditInMeasurementWindow = true;
                        }

                        PlugRelatedCollection.Add(powerTemp);
                        // The check keeps the filter list free of duplicates: two measures at the
                        // same wavelength and unit add one column name, not two.
                        if (!opmFttxFilterList.Contains(powerField))
                        {
                            opmFttxFilterList.Add(powerField);
                        }
                        break;
                    case PowerUnit.dB:

                        // Unlike the dBm case, the relative-power field always gets the verdict
                        // and shows it, even when the reading is low or high.
                        if (measure.PowerStatus != PowerStatus.Normal)
                        {
                            relativePowerTemp.Value = OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                        }
                        else if (measure.RelativePower.Equals(float.NaN))
                        {
                            relativePowerTemp.Value = string.Empty;
                        }
                        else
                        {
                            // "F1" rounds to one decimal using the current culture, so a relative
                            // power of -3.46 becomes "-3.5" followed by the dB resource text.
                            relativePowerTemp.Value = measure.RelativePower.ToString("F1") + " " + Resource.dB;
                        }
                        relativePowerTemp.SetVerdict(verdict);
                        relativePowerTemp.ShowVerditInMeasurementWindow = true;

                        // The reference field is filled independently of the power status: a
                        // low/high reading can still show a numeric reference value.
                        if (measure.Reference.Equals(float.NaN))
                        {
                            referencePowerTemp.Value = string.Empty;
                        }
                        else
                        {
                            referencePowerTemp.Value = measure.Reference.ToString("F1") + " " + Resource.dBm;
                        }

                        PlugRelatedCollection.Add(relativePowerTemp);
                        PlugRelatedCollection.Add(referencePowerTemp);
                        if (!opmFttxFilterList.Contains(relativePowerField))
                        {
                            opmFttxFilterList.Add(relativePowerField);
                        }
                        if (!opmFttxFilterList.Contains(referencePowerField))
                        {
                            opmFttxFilterList.Add(referencePowerField);
                        }

                        break;
                }
            }
        }

        private void AddFullFileNameFieldToMeasurementWindowList(out Field fileFullName)
        {
            // Takes the full path already stored in the file window info, so the file window must
            // be initialised before this measurement is built.
            fileFullName = new Field("FullFileName", "FullFileName", TestFile.FileWindowInfo.FullFileName.Value);
        }

        private void AddTestDateTimeFieldToMeasurementWindowList(Measurement measurement, out Field testDateTime)
        {
            // Formats the stored test time through GetTime for the measurement window and the
            // current file type. AddTestDateFieldToGeneralInformation later splits this text, so
            // its format determines what the test-date field shows.
            testDateTime = new Field("TestDateTime", Common.Properties.Resources.TestDateTime, OpmPpmFileProcessing.GetTime(measurement.Information.TestDateTime, TestFile.FileType, "MEASUREMENTWINDOW").ToString());
        }

        private void AddSerialAbFieldToMeasurementWindowList(Measurement measurement, out Field serialAb)
        {
            serialAb = new Field("A_B_SERIAL_NUMBER", Common.Properties.Resources.A_B_SERIAL_NUMBER, measurement.Unit.SerialNumber);
            PlugRelatedCollection.Add(serialAb);
        }

        private void AddModelAbFieldToMeasurementWindowList(Measurement measurement, out Field modelAb)
        {
            modelAb = new Field("A_B_MODEL", Common.Properties.Resources.A_B_MODEL, measurement.Unit.Model);
            PlugRelatedCollection.Add(modelAb);
        }

        private static void AddTypeFieldToMeasurementWindowList(out Field type)
        {
            type = new Field("Type", Common.Properties.Resources.Type, "OPM");
        }

        private void AddCompanyFieldToMeasurementWindowList(Measurement measurement, out Field company)
        {
            company = new Field("Company", Common.Properties.Resources.Company, measurement.Information.Company);
            MeasurementIdRelatedCollection.Add(company);
        }

        private void AddCustomerFieldToMeasurementWindowList(Measurement measurement, out Field customer)
        {
            customer = new Field("Customer", Common.Properties.Resources.Customer, measurement.Information.Customer);
            MeasurementIdRelatedCollection.Add(customer);
        }

        private void AddJobIdFieldToMeasurementWindowList(Measurement measurement, out Field jobId)
        {
            jobId = new Field("Job ID", Common.Properties.Resources.JobID, measurement.Information.Job);
            MeasurementIdRelatedCollection.Add(jobId);
        }

        private void AddStatusFieldToMeasurementWindowList(out Field status)
        {
            // Uses the Status assigned in the constructor or an update method; Pass, Fail and
            // Warning map to their texts, and every other value to the Unknown text.
            status = new Field("Status", Common.Properties.Resources.Status, GetStatus(Status));
        }

        private void AddFileNameFieldToMeasurementWindowList(out Field fileName)
        {
            fileName = new Field("FileName", Common.Properties.Resources.FileName, TestFile.FileName);
        }

        #endregion
        #region Identification

        /// <summary>
        /// The groups are added in display order: general identification, Location A, an empty
        /// Location B, additional information, then the editable identifiers. The finished Groups
        /// is only stored in _identificationGroups; publishing it into MeasurementData is the
        /// caller's job.
        /// </summary>
        private void BuildIdentificationInformation(Measurement measurement, string measurementId)
        {
            GroupCollection identGroups = new GroupCollection
            {
                BuildGeneralInformation(measurement),
                BuildLocationA(measurement),
                BuildLocationB(),
                BuildAdditionalInformation(measurement),
                BuildCustomIdentifiersInformation(measurement, measurementId)
            };
            _identificationGroups = new Groups(Common.Properties.Resources.Identification, identGroups);
        }

        /// <summary>
        /// Produces the three editable identifier fields, Identifiers0, Identifiers1 and
        /// Identifiers2. UpdateOpticalData recognises these names, so edits to them are routed back
        /// to the OLT, ONT and location handlers.
        /// </summary>
        private static Group BuildCustomIdentifiersInformation(Measurement measurement, string measurementId)
        {
            FieldCollection identifiersGroupList = new FieldCollection();
            AddOltFieldToGeneralInformationCustomIdentifier(measurement, identifiersGroupList, measurementId);
            addOntFieldToGeneralInformationCustomIdentifier(measurement, identifiersGroupList, measurementId);
            AddLocationAFieldToReceptionInformationCustomIdentifiers(measurement, identifiersGroupList, measurementId);

            return new Group(Common.Properties.Resources.Identifiers, identifiersGroupList);
        }

        private static void AddOltFieldToGeneralInformationCustomIdentifier(Measurement measurement, FieldCollection generalIdentificationList, string measurementId)
        {
            // The four-argument constructor gives the field its starting content. A non-null OLT
            // name from the file overrides it. The field is editable and flagged for undo/redo, so
            // edits come back through UpdateMeasurements.
            Field olt = new Field("Identifiers0", Common.Properties.Resources.OLT, 30, measurementId);
            if (measurement.Location.OltName != null)
            {
                olt.Value = measurement.Location.OltName;
            }
            olt.IsReadOnly = false; olt.UpdateMeasurementForUndoRedo = true;
            generalIdentificationList.Add(olt);
        }

        private static void addOntFieldToGeneralInformationCustomIdentifier(Measurement measurement, FieldCollection generalIdentificationList, string measurementId)
        {
            Field ont = new Field("Identifiers1", Common.Properties.Resources.ONT, 30, measurementId);
            if (measurement.Location.OntName != null)
            {
                ont.Value = measurement.Location.OntName;
            }
            ont.IsReadOnly = false; ont.UpdateMeasurementForUndoRedo = true;
            generalIdentificationList.Add(ont);
        }

        private static void AddLocationAFieldToReceptionInformationCustomIdentifiers(Measurement measurement, FieldCollection locationList, string measurementId)
        {
            Field locationA = new Field("Identifiers2", Common.Properties.Resources.Location, 30, measurementId);
            if (measurement.Location.LocationName != null)
            {
                locationA.Value = measurement.Location.LocationName;
            }
            locationA.IsReadOnly = false; locationA.UpdateMeasurementForUndoRedo = true;
            locationList.Add(locationA);
        }

        /// <summary>
        /// Collects the general identification fields in display order. The operator A and B fields
        /// are also placed in this group, and UpdateOperator looks Operator A up here.
        /// </summary>
        private Group BuildGeneralInformation(Measurement measurement)
        {
            FieldCollection generalIdentificationList = new FieldCollection();
            AddFileNameFieldToGeneralInformation(generalIdentificationList);
            AddTestDateFieldToGeneralInformation(generalIdentificationList);
            AddTestTimeFieldToGeneralInformation(measurement, generalIdentificationList);
            AddJobIdFieldToGeneralInformation(measurement, generalIdentificationList);
            AddCustomerFieldToGeneralInformation(measurement, generalIdentificationList);
            AddCompanyFieldToGeneralInformation(measurement, generalIdentificationList);
            AddOperatorAFieldToReceptionInformation(measurement, generalIdentificationList);
            AddOperatorBFieldToTransmissionInformation(generalIdentificationList);

            return new Group(Common.Properties.Resources.GeneralIdentification, generalIdentificationList);
        }

        /// <summary>
        /// A null company from the file leaves the field's constructor default in place instead of
        /// writing null. The field stays editable and UpdateCompany writes edits back to the reader
        /// object.
        /// </summary>
        private static void AddCompanyFieldToGeneralInformation(Measurement measurement, FieldCollection generalIdentificationList)
        {
            Field company = new Field("Company", Common.Properties.Resources.Company);
            if (measurement.Information.Company != null)
            {
                company.Value = measurement.Information.Company;
            }
            company.IsReadOnly = false;
            generalIdentificationList.Add(company);
        }

        private static void AddCustomerFieldToGeneralInformation(Measurement measurement, FieldCollection generalIdentificationList)
        {
            Field customer = new Field("Customer", Common.Properties.Resources.Customer);
            if (measurement.Information.Customer != null)
            {
                customer.Value = measurement.Information.Customer;
            }
            customer.IsReadOnly = false;
            generalIdentificationList.Add(customer);
        }

        /// <summary>
        /// Uses the "IDENTIFICATIONWINDOW" context for GetTime, so the text can differ from the
        /// measurement-window time even for the same stored timestamp.
        /// </summary>
        private void AddTestTimeFieldToGeneralInformation(Measurement measurement, FieldCollection generalIdentificationList)
        {
            StringBuilder testDateTime = OpmPpmFileProcessing.GetTime(measurement.Information.TestDateTime, TestFile.FileType, "IDENTIFICATIONWINDOW");
            Field testTime = new Field("Test time", Common.Properties.Resources.TestTime) { Value = testDateTime.ToString(), IsReadOnly = true };
            generalIdentificationList.Add(testTime);
        }

        private void AddTestDateFieldToGeneralInformation(FieldCollection generalIdentificationList)
        {
            // Keeps only the text before the first space of the measurement-window test time. A
            // value holding a date, a space and a time yields just the date part. This reads
            // MeasurementWindowInfo, so it must run after BuildMeasurementWindowInfo.
            Field testDate = new Field("Test date", Common.Properties.Resources.TestDate) { Value = MeasurementWindowInfo.TestDateTime.Value.ToString().Split(" ".ToCharArray())[0], IsReadOnly = true };
            generalIdentificationList.Add(testDate);
        }

        private void AddFileNameFieldToGeneralInformation(FieldCollection generalIdentificationList)
        {
            // Path.GetFileName drops the directory part, so only the bare file name is shown,
            // while the measurement window keeps the full path.
            Field testFileName = new Field("FileName", Common.Properties.Resources.FileName, System.IO.Path.GetFileName(TestFile.FileName)) { IsReadOnly = true };
            generalIdentificationList.Add(testFileName);
        }

        private static void AddJobIdFieldToGeneralInformation(Measurement measurement, FieldCollection generalIdentificationList)
        {
            Field jobId = new Field("Job ID", Common.Properties.Resources.JobID);
            if (measurement.Information.Job != null)
            {
                jobId.Value = measurement.Information.Job;
            }
            jobId.IsReadOnly = false;
            generalIdentificationList.Add(jobId);
        }

        /// <summary>
        /// Holds the unit model and serial number as read-only fields. Equals relies on the "Unit
        /// Serial Number" field name inside this group.
        /// </summary>
        private Group BuildLocationA(Measurement measurement)
        {
            FieldCollection locationAList = new FieldCollection();
            AddUnitModelAFieldToReceptionInformation(measurement, locationAList);
            AddUnitSerialNumberAFieldToReceptionInformation(measurement, locationAList);

            return new Group(Common.Properties.Resources.LocationA, locationAList);
        }

        private static void AddUnitSerialNumberAFieldToReceptionInformation(Measurement measurement, FieldCollection locationList)
        {
            Field unitSerialNumberA = new Field("Unit Serial Number", Common.Properties.Resources.UnitSerialNumber);
            if (measurement.Unit.SerialNumber != null)
            {
                unitSerialNumberA.Value = measurement.Unit.SerialNumber;
            }
            unitSerialNumberA.IsReadOnly = true;
            locationList.Add(unitSerialNumberA);
        }

        private static void AddUnitModelAFieldToReceptionInformation(Measurement measurement, FieldCollection locationList)
        {
            Field unitModel = new Field("Unit model", Common.Properties.Resources.UnitModel);
            if (measurement.Unit.Model != null)
            {
                unitModel.Value = measurement.Unit.Model;
            }
            unitModel.IsReadOnly = true;
            locationList.Add(unitModel);
        }

        private static void AddOperatorAFieldToReceptionInformation(Measurement measurement, FieldCollection locationList)
        {
            Field operatorA = new Field("Operator A", Common.Properties.Resources.OperatorA);
            if (measurement.Information.Operator != null)
            {
                operatorA.Value = measurement.Information.Operator;
            }
            operatorA.IsReadOnly = false;
            locationList.Add(operatorA);
        }

        /// <summary>
        /// Returns a group with no fields on every call, so the Location B entry exists in the
        /// identification groups but is empty.
        /// </summary>
        private static Group BuildLocationB()
        {
            FieldCollection locationBList = new FieldCollection();
            return new Group(Common.Properties.Resources.LocationB, locationBList);
        }

        /// <summary>
        /// Operator B is always empty and read-only for this measurement type; only Operator A
        /// carries a value from the file.
        /// </summary>
        private static void AddOperatorBFieldToTransmissionInformation(FieldCollection locationList)
        {
            Field operatorB = new Field("Operator B", Common.Properties.Resources.OperatorB) { Value = string.Empty, IsReadOnly = true };
            locationList.Add(operatorB);
        }

        /// <summary>
        /// A missing comment is stored as null, not as an empty string. UpdateComments later writes
        /// edits both here and to the reader's Information.Comment.
        /// </summary>
        private static Group BuildAdditionalInformation(Measurement measurement)
        {
            FieldCollection addInfoList = new FieldCollection();
            Field comments = new Field("Comments", Common.Properties.Resources.Comments);
            if (measurement.Information.Comment != null)
            {
                comments.Value = measurement.Information.Comment;
            }
            else
            {
                comments.Value = null;
            }
            comments.IsReadOnly = false;
            addInfoList.Add(comments);
            return new Group(Common.Properties.Resources.AdditionalInformation, addInfoList);
        }
        #endregion

        #region Update

        /// <summary>
        /// Runs after the new correction factor has been applied to every measure. It rebuilds the
        /// summary, thresholds and result table from the updated measures, refreshes the window
        /// status text, and recomputes the status of every selected file.
        /// </summary>
        private void UpdateMeasurementAfterCorrectionFactorChange(Measurement measurement)
        {
            TestFile.IsModified = true;
            BuildSummaryInformation(measurement);
            BuildThresholdInformation();
            BuildResultTable(measurement);
            MeasurementResultData = MeasurementResultData;
            MeasurementWindowInfo.Status.Value = GetMultiLingualStatus(Status);
            ChangeFileStatus();
        }

        /// <summary>
        /// For each measure, applies the edited correction factor through the PPM data reader,
        /// which recalculates the measure's values. The window texts are then refreshed from those
        /// values and each measure's status is re-evaluated. The per-measure Status assignments are
        /// superseded by the aggregate from GetMeasurementStatus after the loop.
        /// </summary>
        private void UpdateSummaryData(IMeasurement opmMeasurement, Field field)
        {
            Measurement measurement = (Measurement)MeasurementReaderObject;
            if (measurement != null)
            {
                foreach (Measure measure in measurement.MeasureList)
                {
                    string powerField = "opm power field " + OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm";
                    string relativePowerField = "opm relative field " + OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm";
                    string referencePowerField = "opm reference field " + OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm";
                    // Converts the edited value to float; the same factor is applied to every
                    // measure in the list.
                    float correctionFactor = System.Convert.ToSingle(field.Value);
                    // Every measure writes into the one field found under the name "Correction
                    // factor", so after the loop that field holds the single edited factor.
                    opmMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields["Correction factor"].Value = correctionFactor;
                    ((PpmDataFile)opmMeasurement.TestFile.DataReaderObject).UpdateMeasureWithNewCF(measure, correctionFactor, measurement.Unit.Model, measure.Wavelength);
                    // Only dB measures add a reference field, so its lookup is guarded. The
                    // relative-power and power lookups below rely on BuildMeasurementWindowInfo
                    // having added those keys for the same unit.
                    if (opmMeasurement.MeasurementWindowInfo.PlugSpecificFields.Indexof(referencePowerField) != -1)
                    {
                        // The value here is written without a unit suffix, while
                        // BuildMeasurementWindowInfo and UpdatePowerUnit append the dBm text.
                        opmMeasurement.MeasurementWindowInfo.PlugSpecificFields[referencePowerField].Value = measure.Reference.ToString("F1");
                    }

                    switch (measure.PowerUnit)
                    {
                        case PowerUnit.dB:
                            opmMeasurement.MeasurementWindowInfo.PlugSpecificFields[relativePowerField].Value =
                                measure.PowerStatus != PowerStatus.Normal ? OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus) : measure.RelativePower.ToString("F1");

                            break;
                        case PowerUnit.dBm:
                            opmMeasurement.MeasurementWindowInfo.PlugSpecificFields[powerField].Value =
                                measure.PowerStatus == PowerStatus.Normal ? OpmPpmFileProcessing.GetPowerWithUnit(measure.Power) : OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                            break;
                    }
                    SetMeasureStatus(measure);
                    Status = GetMeasureStatus(measure);
                }
                Status = GetMeasurementStatus(measurement);
            }
            UpdateMeasurementAfterCorrectionFactorChange(measurement);
        }

        /// <summary>
        /// Reformats the window texts of every measure after a power-unit change, using
        /// GetPowerWithUnit for absolute power. It re-evaluates each measure's status, sets Status
        /// to the aggregate of all measures, and rebuilds the result table so that its power column
        /// shows the same formatting.
        /// </summary>
        private void UpdatePowerUnit(IMeasurement opmMeasurement)
        {
            Measurement measurement = (Measurement)MeasurementReaderObject;
            if (measurement != null)
            {
                foreach (Measure measure in measurement.MeasureList)
                {
                    string powerField = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm " + Resource.Power;
                    string relativePowerField = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm " + Resource.RelativePower;
                    string referencePowerField = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm " + Resource.Reference;

                    string relativePowerDisplayField = "opm relative field " + OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm";
                    string referencePowerDisplayField = "opm reference field " + OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm";
                    string powerDisplayField = "opm power field " + OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble) + " nm";

                    Field relativePowerTemp = new Field(relativePowerDisplayField, relativePowerField);
                    Field referencePowerTemp = new Field(referencePowerDisplayField, referencePowerField);
                    Field powerTemp = new Field(powerDisplayField, powerField);

                    // The reference text is only written when the field exists and already has a
                    // non-null value, so a reference field left without a value by an earlier step
                    // stays unchanged.
                    if (MeasurementWindowInfo.PlugSpecificFields.Indexof(referencePowerDisplayField) != -1)
                    {
                        referencePowerTemp.Value = measure.Reference.ToString("F1") + " " + Resource.dBm;
                        if (MeasurementWindowInfo.PlugSpecificFields[referencePowerDisplayField].Value != null)
                        {
                            MeasurementWindowInfo.PlugSpecificFields[referencePowerDisplayField].Value = referencePowerTemp.Value;
                        }
                    }

                    switch (measure.PowerUnit)
                    {
                        case PowerUnit.dB:
                            if (measure.PowerStatus == PowerStatus.Normal)
                            {
                                relativePowerTemp.Value = measure.RelativePower.ToString("F1") + " " + Resource.dB;
                            }
                            else
                            {
                                relativePowerTemp.Value = OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                            }
                            MeasurementWindowInfo.PlugSpecificFields[relativePowerDisplayField].Value = relativePowerTemp.Value;
                            break;
                        case PowerUnit.dBm:
                            powerTemp.Value = measure.PowerStatus == PowerStatus.Normal ? OpmPpmFileProcessing.GetPowerWithUnit(measure.Power) : OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                            MeasurementWindowInfo.PlugSpecificFields[powerDisplayField].Value = powerTemp.Value;
                            break;
                    }
                    SetMeasureStatus(measure);
                    Status = GetMeasureStatus(measure);
                }
                Status = GetMeasurementStatus(measurement);
            }
            // The result table is rebuilt from the measure data even when the reader object is
            // null; FillOpmTable then produces an empty table.
            BuildResultTable(measurement);
            MeasurementResultData = MeasurementResultData;
        }
        #endregion

        #region Summary
        private void BuildSummaryInformation(Measurement measurement)
        {
            GroupCollection summaryGroupsCollection = new GroupCollection { BuildTestSettingsGroup(measurement) };
            _summaryGroup = new Groups(Resource.Summary, summaryGroupsCollection);
        }

        /// <summary>
        /// Adds one editable correction-factor RangeField per measure, each named "Correction
        /// factor", with two digits, the allowed PPM correction-factor range, and the file's
        /// original factor rounded to two decimals as its default value.
        /// </summary>
        private static Group BuildTestSettingsGroup(Measurement measurement)
        {
            FieldCollection testSettingsList = new FieldCollection();
            foreach (Measure measure in measurement.MeasureList)
            {
                string correctionFactor = Resource.CorrectionFactor;
                RangeField ppmCorrectionFactor = new RangeField("Correction factor", correctionFactor, System.Convert.ToDouble(measure.CorrectionFactor), null, 2, ValueRange.PpmCorrectionFactor.MinAllowedValue, ValueRange.PpmCorrectionFactor.MaxAllowedValue, Math.Round(measure.OriginalCorrectionFactor, 2)) { IsReadOnly = false };
                testSettingsList.Add(ppmCorrectionFactor);
            }
            return new Group(Resource.TestSettings, testSettingsList);
        }

        #endregion

        #region Threshold

        /// <summary>
        /// Rebuilds MeasurementThresholds from scratch and keeps CustomThresholds consistent with
        /// them. Each dBm measure yields an active minimum-power item and an inactive
        /// relative-power placeholder. Each dB measure yields the reverse pair. Custom items are
        /// either replaced from the file, converted to the display unit, or seeded with defaults.
        /// </summary>
        public void BuildThresholdInformation()
        {
            Measurement measurement = (Measurement)MeasurementReaderObject;
            if (MeasurementThresholds.Count > 0)
            {
                MeasurementThresholds.Clear();
            }

            // The predefined threshold name comes from the first measure only and is applied to
            // every item. Indexing [0] requires the measurement to contain at least one measure.
            string thresholdName = OpmPpmFileProcessing.SetThresholditemPredefinedThresholdName(measurement.MeasureList[0]);

            // With "Custom from file", the custom set is discarded and refilled below from clones
            // of the items read from the file. Otherwise the existing custom items are kept and
            // their minimum-power values are converted to the current display unit.
            if (thresholdName == "Custom from file" && (CustomThresholds != null) && CustomThresholds.Count > 0)
            {
                CustomThresholds.Clear();
            }
            else if ((CustomThresholds != null) && CustomThresholds.Count > 0)
            {
                // Only items named MinimumPower are converted. The warning value is converted only
                // when both the RangeField and its Value are non-null.
                foreach (ThresholdItem item in CustomThresholds)
                {
                    if (item.Name == Resource.MinimumPower)
                    {
                        item.FailValue = UpdateExistingCustomThreshold(item.FailValue);
                        if (item.WarningValue != null && !(item.WarningValue.Value == null))
                        {
                            item.WarningValue = UpdateExistingCustomThreshold(item.WarningValue);
                        }
                    }
                }
            }

            ThresholdItem predefinedThreshold = null;
            ThresholdItem customThreshold = null;
            ThresholdItem opmFtthxPredefinedThreshold = null;
            ThresholdItem opmFtthxCustomThreshold = null;
            // Captured once before the loop. The custom set is seeded with defaults only if it was
            // empty at the start, so after the first measure adds items, later measures still add
            // theirs during this same call.
            bool fillCustomThresholds = CustomThresholds != null && CustomThresholds.Count == 0;
            foreach (Measure measure in measurement.MeasureList)
            {
                double wavelength = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble);
                switch (measure.PowerUnit)
                {
                    case PowerUnit.dBm:
                        {
                            // The file's fail limit is formatted with GetPowerWithUnit and parsed
                            // back, which yields the number and unit text in the current display
                            // unit; unit then drives the conversions below.
                            double defaultValue = OpmPpmFileProcessing.GetPowerAndUnit(
                                                    OpmPpmFileProcessing.GetPowerWithUnit(measure.Threshold.FailMinPower), out string unit);
                            // The lower allowed limit of -45 is converted into the same unit as
                            // the default value, so the range check matches the displayed value.
                            double minAllowedValue = OpmPpmFileProcessing.ConvertedDefaultPowerTo(
                                -45, Convert.UnitParse(unit), null);
                            predefinedThreshold = CreateMinimumPowerThresholdItem(Resource.MinimumPower,
                                thresholdName,
                                defaultValue,
                                measure.Threshold.ActiveMinPower,
                                true, unit,
                                wavelength,
                                minAllowedValue);
                            predefinedThreshold.UnitType = Enums.UnitType.PowerUnit;
                            predefinedThreshold.FailValue.ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator();
                            MeasurementThresholds.Add(predefinedThreshold);
                            // Placeholder relative-power item with NaN values, inactive by
                            // default, so a dBm measure still contributes a relative-power row to
                            // the threshold table.
                            opmFtthxPredefinedThreshold = CreateMinimumRelativePowerThresholdItem(thresholdName, double.NaN, false, false, string.Empty, wavelength, double.NaN);
                            MeasurementThresholds.Add(opmFtthxPredefinedThreshold);
                            // The custom copy starts from the predefined item but carries -45,
                            // formatted and parsed in the display unit, as its fail value and is
                            // marked active.
                            customThreshold = predefinedThreshold.Clone();
                            defaultValue = OpmPpmFileProcessing.GetPowerAndUnit(
                                                    OpmPpmFileProcessing.GetPowerWithUnit(-45), out unit);
                            customThreshold.FailValue.Value = defaultValue;
                            customThreshold.FailValue.Unit = unit;
                            customThreshold.IsApply.Value = true;
                            opmFtthxCustomThreshold = opmFtthxPredefinedThreshold.Clone();
                        }
                        break;
                    case PowerUnit.dB:
                        {
                            // A dB measure has no absolute power limit, so the minimum-power item
                            // gets NaN values, no unit and inactive flags.
                            predefinedThreshold = CreateMinimumPowerThresholdItem(Resource.MinimumPower,
                                thresholdName,
                                double.NaN,
                                false,
                                false,
                                string.Empty,
                                wavelength,
                                double.NaN);
                            MeasurementThresholds.Add(predefinedThreshold);
                            opmFtthxPredefinedThreshold = CreateMinimumRelativePowerThresholdItem(thresholdName, measure.Threshold.FailMinPower, measure.Threshold.ActiveMinPower, true, PowerUnit.dB.ToString(), wavelength, -45);
                            MeasurementThresholds.Add(opmFtthxPredefinedThreshold);
                            customThreshold = predefinedThreshold.Clone();
                            // The custom relative-power item defaults to -45 dB and is active,
                            // unlike the predefined item, whose activation comes from the file.
                            opmFtthxCustomThreshold = CreateMinimumRelativePowerThresholdItem(thresholdName, -45, true, true, PowerUnit.dB.ToString(), wavelength, -45);
                        }
                        break;
                }
                if (CustomThresholds != null)
                {
                    // In this mode the custom set mirrors the file exactly: clones of both
                    // predefined items are added for each measure, and the separately built custom
                    // defaults are not used.
                    if (thresholdName == "Custom from file")
                    {
                        if (predefinedThreshold != null)
                        {
                            CustomThresholds.Add(predefinedThreshold.Clone());
                        }
                        if (opmFtthxPredefinedThreshold != null)
                        {
                            CustomThresholds.Add(opmFtthxPredefinedThreshold.Clone());
                        }
                    }
                    else
                    {
                        // Custom thresholds are filled only when empty before this rebuild, so
                        // existing user values survive rebuilds. Items are cloned so the custom
                        // set never shares objects with MeasurementThresholds.
                        if (fillCustomThresholds)
                        {
                            if (customThreshold != null)
                            {
                                CustomThresholds.Add(customThreshold.Clone());
                            }
                            if (opmFtthxCustomThreshold != null)
                            {
                                CustomThresholds.Add(opmFtthxCustomThreshold.Clone());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-expresses a custom minimum-power limit in the unit chosen by the DisplayPowerUnit
        /// setting: 0 and 2 convert to W, and 1 converts towards dBm and takes the returned unit.
        /// Other setting values leave the value and default as NaN. Any exception during parsing or
        /// conversion returns the original field unchanged.
        /// </summary>
        private static RangeField UpdateExistingCustomThreshold(RangeField rangeField)
        {
            Unit unit = 0;
            double value = double.NaN;
            double defaultValue = double.NaN;
            RangeField customWarningThreshold;

            try
            {
                switch (Properties.Settings.Default.DisplayPowerUnit)
                {
                    case 0:
                    case 2:
                        value = Convert.ToUnit(System.Convert.ToDouble(rangeField.Value), Convert.UnitParse(rangeField.Unit), Unit.W);
                        unit = Unit.W;
                        defaultValue = Convert.ToUnit(System.Convert.ToDouble(rangeField.DefaultValue), Convert.UnitParse(rangeField.Unit), Unit.W);
                        break;
                    case 1:
                        value = Convert.ToUnit(System.Convert.ToDouble(rangeField.Value), Convert.UnitParse(rangeField.Unit), Unit.dBm, out unit);
                        defaultValue = Convert.ToUnit(System.Convert.ToDouble(rangeField.DefaultValue), Convert.UnitParse(rangeField.Unit), unit);
                        break;
                }

                // The rebuilt field keeps only the name of the original. Its range comes from the
                // PPM minimum-power limits with three digits, and it gets the PM threshold
                // validator as ValueConverter.
                customWarningThreshold = new RangeField(rangeField.Name, value, Convert.UnitToString((int)unit), 3, ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, defaultValue) { ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator() };
            }
            catch (Exception)
            {
                customWarningThreshold = rangeField;
            }
            return customWarningThreshold;
        }

        /// <summary>
        /// Builds an item that is compared with LessThen for one wavelength. The RangeField limits
        /// come from the PPM minimum-power range. The item Identifier joins the measurement id's
        /// display value and the file name, so MeasurementWindowInfo must exist before this is
        /// called.
        /// </summary>
        private ThresholdItem CreateMinimumPowerThresholdItem(string thresholdName,
            string preDefinedThresholdName,
            double failValue,
            bool isApply,
            bool defaultIsApply,
            string unit,
            double wavelength,
            double defaultValue)
        {
            RangeField opmFailMinimumPower = new RangeField("OPM Fail Minimum Power", failValue, unit, 3, ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, defaultValue);
            Field isApplyRelativePower = new Field("Is Apply", isApply, defaultIsApply);
            return new ThresholdItem(thresholdName, preDefinedThresholdName, isApplyRelativePower, opmFailMinimumPower, null, wavelength, Enums.ThresholdComparator.LessThen, Enums.ThresholdType.Basic, false, "nm") { Identifier = MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName };
        }

        /// <summary>
        /// Same shape as CreateMinimumPowerThresholdItem, but the item name is always the
        /// MinimumRelativePower resource and the RangeField is named "FailMaxPower"; it also reads
        /// MeasurementWindowInfo for the Identifier.
        /// </summary>
        private ThresholdItem CreateMinimumRelativePowerThresholdItem(string preDefinedThresholdName, double failValue, bool isApply, bool defaultIsApply, string unit, double wavelength, double defaultValue)
        {
            RangeField opmMinimumRelativePower = new RangeField("FailMaxPower", failValue, unit, 3, ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, defaultValue);
            Field isApplyMinimumRelativePower = new Field("Is Apply", isApply, defaultIsApply);
            return new ThresholdItem(Resource.MinimumRelativePower, preDefinedThresholdName, isApplyMinimumRelativePower, opmMinimumRelativePower, null, wavelength, Enums.ThresholdComparator.LessThen, Enums.ThresholdType.Basic, false, "nm") { Identifier = MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName };
        }

        #endregion

        #region Results

        /// <summary>
        /// The measurement-window time is updated first, because the identification rebuild splits
        /// that text into the test-date field. FillMeasurementData then replaces the published
        /// groups. Thresholds and the result table are not rebuilt here.
        /// </summary>
        private void UpdateMeasurementAfterTimeFormatOrShowTimeDifferenceChange()
        {
            UpdateMeasurementWindowTestDateTime((Measurement)MeasurementReaderObject);
            BuildIdentificationInformation((Measurement)MeasurementReaderObject, Common.Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));
            BuildSummaryInformation((Measurement)MeasurementReaderObject);
            UpdateFileWindowTestDateTime();

            FillMeasurementData();
        }

        /// <summary>
        /// The file window's modified date comes from the file's last write time on disk, not from
        /// the measurement's test time.
        /// </summary>
        private void UpdateFileWindowTestDateTime()
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(TestFile.FileName);
            StringBuilder testDateTime = OpmPpmFileProcessing.GetTime(fileInfo.LastWriteTime, TestFile.FileType, "FILEWINDOW");
            TestFile.FileWindowInfo.DateModified.Value = testDateTime.ToString();
        }

        private void UpdateMeasurementWindowTestDateTime(Measurement measurement)
        {
            MeasurementWindowInfo.TestDateTime.Value = OpmPpmFileProcessing.GetTime(measurement.Information.TestDateTime, TestFile.FileType, "MEASUREMENTWINDOW").ToString();
        }

        /// <summary>
        /// OLT, ONT and location edits are accepted under both their display names and the
        /// IdentifiersN names used by the identifiers group. Whatever the name, the test file is
        /// marked modified afterwards.
        /// </summary>
        private void UpdateOpticalData(IMeasurement measurement, Field field)
        {
            switch (field.Name)
            {
                case "Job ID":
                    UpdateJobId(measurement, field);
                    break;
                case "OLT":
                case "Identifiers0":
                    UpdateOlt(field);
                    break;
                case "ONT":
                case "Identifiers1":
                    updateOnt(field);
                    break;
                case "Customer":
                    UpdateCustomer(measurement, field);
                    break;
                case "Company":
                    UpdateCompany(measurement, field);
                    break;
                case "Operator A":
                    UpdateOperator(measurement, field);
                    break;
                case "Identifiers2":
                case "Location A":
                    UpdateLocationA(field);
                    break;
                case "Comments":
                    UpdateComments(measurement, field);
                    break;
            }
            TestFile.IsModified = true;
        }

        /// <summary>
        /// Writes the comment both into the Additional Information group and into the reader's
        /// Measurement, so the displayed value and the object passed to the data reader stay the
        /// same.
        /// </summary>
        private static void UpdateComments(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.AdditionalInformation].Fields["Comments"].Value = field.Value;
            ((Measurement)measurement.MeasurementReaderObject).Information.Comment = field.Value.ToString();
        }

        /// <summary>
        /// A location edit is mirrored into the Identifiers group, the window Locations field, the
        /// reader's Measurement and the joined identifier texts of both the measurement window and
        /// the file window. It is also mirrored into the first result-table row. Matching
        /// identifiers are then recomputed and the measurement is queued for a window refresh.
        /// </summary>
        private void UpdateLocationA(Field field)
        {
            MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers].Fields["Identifiers2"].Value = field.Value;
            MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = field.Value;
            ((Measurement)MeasurementReaderObject).Location.LocationName = field.Value.ToString();
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this);
            if (TestFile.FileWindowInfo != null && TestFile.FileWindowInfo.PlugSpecificFields != null
                                                    && TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
            {
                // The file window shows the identifiers of the file's first measurement, which is
                // not necessarily this one.
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(TestFile.Measurements[0]);
            }
            // Requires the result table to hold at least one row; FillOpmTable adds one whenever
            // the reader object is not null.
            MeasurementResultData[0].Rows[0][Common.Properties.Resources.Identifiers] = MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
            UpdateMatchingIdentifiers();
            ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.Add(this);
        }

        private static void UpdateOperator(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Operator A"].Value = field.Value;
            measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = field.Value;
            ((Measurement)measurement.MeasurementReaderObject).Information.Operator = field.Value.ToString();
        }

        private static void UpdateCompany(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Company"].Value = field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
            ((Measurement)measurement.MeasurementReaderObject).Information.Company = field.Value.ToString();
        }

        private static void UpdateCustomer(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Customer"].Value = field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
            ((Measurement)measurement.MeasurementReaderObject).Information.Customer = field.Value.ToString();
        }

        /// <summary>
        /// Handles an ONT edit with the same sequence as UpdateLocationA, without touching the
        /// Locations window field.
        /// </summary>
        private void updateOnt(Field field)
        {
            MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers].Fields["Identifiers1"].Value = field.Value;
            ((Measurement)MeasurementReaderObject).Location.OntName = field.Value.ToString();
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this);
            if (TestFile.FileWindowInfo != null && TestFile.FileWindowInfo.PlugSpecificFields != null
                                                && TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(TestFile.Measurements[0]);
            }
            MeasurementResultData[0].Rows[0][Common.Properties.Resources.Identifiers] = MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
            UpdateMatchingIdentifiers();
            ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.Add(this);
        }

        /// <summary>
        /// Handles an OLT edit like UpdateLocationA but does not update the file window, and copies
        /// Value instead of DisplayValue into the result row.
        /// </summary>
        private void UpdateOlt(Field field)
        {
            MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers].Fields["Identifiers0"].Value = field.Value;
            ((Measurement)MeasurementReaderObject).Location.OltName = field.Value.ToString();
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this);
            MeasurementResultData[0].Rows[0][Common.Properties.Resources.Identifiers] = MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value;
            UpdateMatchingIdentifiers();
            ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.Add(this);
        }

        /// <summary>
        /// Job, customer, company and operator edits follow one pattern: the identification group
        /// field, the matching window field and the reader's Measurement are all updated. No
        /// identifiers or matching data are recomputed.
        /// </summary>
        private static void UpdateJobId(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Job ID"].Value = field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
            ((Measurement)measurement.MeasurementReaderObject).Information.Job = field.Value.ToString();
        }
        #endregion

        #region UpdateThresholds
        /// <summary>
        /// Applies the threshold choice stored in PpmThresholdTabPage.LastPreDefinedThreshold.
        /// "None" clears every limit. Any other choice re-evaluates each measure against the limits
        /// already on its Threshold and stamps the name onto it. Thresholds, the file statuses and
        /// the window status text are then rebuilt.
        /// </summary>
        private void UpdateThresholdData(IMeasurement opmMeasurement)
        {
            Measurement measurement = (Measurement)opmMeasurement.MeasurementReaderObject;
            if (measurement == null) return;
            if (PpmThresholdTabPage.LastPreDefinedThreshold == "None")
            {
                UpdateThresholdIfNoneThresholdItemSelected(measurement);
            }
            else
            {
                foreach (Measure measure in measurement.MeasureList)
                {
                    switch (measure.PowerUnit)
                    {
                        case PowerUnit.dBm:
                            applyThresholdOnMeasure(measure);
                            break;
                        case PowerUnit.dB:
                            applyThresholdOnMeasure(measure);
                            break;
                    }
                    // The name is stamped on every measure, including measures whose power unit
                    // matched neither case and were therefore not re-evaluated.
                    measure.Threshold.Name = PpmThresholdTabPage.LastPreDefinedThreshold;
                }
                Status = GetMeasurementStatus(measurement);
            }
            BuildThresholdInformation();
            TestFile.IsModified = true;
            ChangeFileStatus();
            MeasurementWindowInfo.Status.Value = GetMultiLingualStatus(Status);
        }
        private void applyThresholdOnMeasure(Measure measure)
        {
            SetMeasureStatus(measure);
            Status = GetMeasureStatus(measure);
        }

        /// <summary>
        /// Every limit is set to NaN and deactivated, and each measure status becomes None, so
        /// Status is also None. The inner name check repeats the caller's condition and is always
        /// true when reached from UpdateThresholdData.
        /// </summary>
        private void UpdateThresholdIfNoneThresholdItemSelected(Measurement opmMeasurement)
        {
            foreach (Measure measure in opmMeasurement.MeasureList)
            {
                measure.Threshold.FailMaxPower = float.NaN;
                measure.Threshold.WarningMaxPower = float.NaN;
                measure.Threshold.ActiveMaxPower = false;
                measure.Threshold.FailMinPower = float.NaN;
                measure.Threshold.WarningMinPower = float.NaN;
                measure.Threshold.ActiveMinPower = false;
                measure.MeasureStatus = MeasureStatus.None;

                if (PpmThresholdTabPage.LastPreDefinedThreshold == "None")
                {
                    measure.Threshold.Name = "None";
                }
            }
            Status = Enums.Verdict.None;
        }
        #endregion

        #region ResultData

        /// <summary>
        /// Replaces MeasurementResultData with a single table named "OPMTablePage". The table has
        /// string columns for identifiers, wavelength, power, relative power and reference power,
        /// plus two integer verdict columns.
        /// </summary>
        private void BuildResultTable(Measurement measurement)
        {
            ResultDataTable opmResultData = new ResultDataTable("OPMTablePage");

            if (MeasurementResultData.Count > 0)
            {
                MeasurementResultData.Clear();
            }

            opmResultData.Columns.Add(BuildOpmTableColumn(Common.Properties.Resources.Identifiers, typeof(string), 0, string.Empty, null));
            opmResultData.Columns.Add(BuildOpmTableColumn(Resource.Wavelength, typeof(string), 1, string.Empty, null));
            opmResultData.Columns.Add(BuildOpmTableColumn(Resource.Power, typeof(string), 2, string.Empty, null));
            opmResultData.Columns.Add(BuildOpmTableColumn(Resource.RelativePower, typeof(string), 2, string.Empty, null));
            opmResultData.Columns.Add(BuildOpmTableColumn(Resource.ReferencePower, typeof(string), 2, string.Empty, null));
            opmResultData.Columns.Add(BuildOpmTableColumn("PowerStatus", typeof(int), 0, string.Empty, null));
            opmResultData.Columns.Add(BuildOpmTableColumn("RelativePowerStatus", typeof(int), 0, string.Empty, null));
            FillOpmTable(measurement, opmResultData);
            if (MeasurementResultData.Count > 0)
            {
                MeasurementResultData.RemoveAt(0);
            }
            MeasurementResultData.Add(opmResultData);
        }

        /// <summary>
        /// Writes all measures into one row. Each measure overwrites the wavelength, and dBm and dB
        /// measures fill different columns, so with a 1310 dBm measure followed by a 1550 dB
        /// measure the row shows wavelength 1550, the 1310 power and the 1550 relative and
        /// reference values.
        /// </summary>
        private static void FillOpmTable(Measurement measurement, ResultDataTable opmResultData)
        {
            if (measurement != null)
            {
                DataRow opmTableRow = opmResultData.NewRow();
                opmTableRow[Common.Properties.Resources.Identifiers] = OpmPpmFileProcessing.GetIdentifiers(measurement);
                foreach (Measure measure in measurement.MeasureList)
                {
                    opmTableRow[Resource.Wavelength] = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (measure.PowerUnit == PowerUnit.dBm)
                    {
                        if (measure.PowerStatus == PowerStatus.Normal)
                        {
                            opmTableRow[Resource.Power] = OpmPpmFileProcessing.GetPowerWithUnit(measure.Power);
                        }
                        else
                        {
                            opmTableRow[Resource.Power] = OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                        }
                        opmTableRow["PowerStatus"] = OpmPpmOlmFileProcessing.GetVerdict(measure.MeasureStatus);
                    }
                    else
                    {
                        if (measure.PowerStatus == PowerStatus.Normal)
                        {
                            opmTableRow[Resource.RelativePower] = measure.RelativePower.ToString("F1");
                        }
                        else
                        {
                            opmTableRow[Resource.RelativePower] = OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                        }
                        opmTableRow["RelativePowerStatus"] = OpmPpmOlmFileProcessing.GetVerdict(measure.MeasureStatus);
                        opmTableRow[Resource.ReferencePower] = measure.Reference.ToString("F1");
                    }
                }
                opmResultData.Rows.Add(opmTableRow);
            }
            // AcceptChanges runs even when no row was added, so the table is always left without
            // pending changes.
            opmResultData.AcceptChanges();
        }

        private static ResultDataColumn BuildOpmTableColumn(
                string columnName,
                Type dataType,
                ushort significantDigit,
                string unit,
                ThresholdItemCollection thresholdItems)
        {
            return new ResultDataColumn(columnName, dataType, significantDigit, unit, thresholdItems);
        }
        #endregion

        #region Matching

        /// <summary>
        /// Recomputes the matching identifiers from the Identifiers group and refreshes the joined
        /// identifier texts in the measurement window and the file window. MatchingInfo is cleared
        /// first, so a reader object that is not a Measurement leaves it empty.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            if (MatchingInfo != null)
            {
                MatchingInfo.Clear();
            }
            else
            {
                MatchingInfo = new FieldCollection();
            }
            if (!(MeasurementReaderObject is Measurement))
            {
                return;
            }

            // Requires MeasurementData to already contain the Identification groups with an
            // Identifiers group. BuildMeasurementData therefore calls this only after adding them.
            Group identificationFields = MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[commonResourceManager.GetString("Identifiers")];
            FieldCollection fieldCollection = ServiceRepository.MatchingService.GetMeasurementMatchingIdentifiers(identificationFields.Fields, false);
            MatchingInfo = fieldCollection;
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this);
            // Without file-window plug fields the method stops here; the measurement-window
            // identifiers above have already been updated.
            if (TestFile.FileWindowInfo == null || TestFile.FileWindowInfo.PlugSpecificFields == null
                                                || TestFile.FileWindowInfo.PlugSpecificFields.Count <= 0) return;
            if (TestFile.Measurements != null && TestFile.Measurements.Count > 0)
            {
                // The file window shows the first measurement's identifiers, and it falls back to
                // this measurement only when the file lists none.
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(TestFile.Measurements[0]);
            }
            else
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this);
            }
        }

        #endregion
        #region Status

        /// <summary>
        /// Pass, Fail and Warning map to their resource texts; None and any other value map to the
        /// Unknown text.
        /// </summary>
        private static string GetStatus(Enums.Verdict status)
        {
            switch (status)
            {
                case Enums.Verdict.Pass:
                    return Resource.MeasurementPass;
                case Enums.Verdict.Fail:
                    return Resource.MeasurementFail;
                case Enums.Verdict.Warning:
                    return Resource.MeasurementWarnning;
                case Enums.Verdict.None:
                    return Resource.Unknown;
                default:
                    return Resource.Unknown;
            }
        }

        #region FilterInfo

        /// <summary>
        /// Registers five named filter column sets. Dictionary.Add throws on a duplicate key, so
        /// this must run only once per instance, which the constructor ensures. The OPM FTTx entry
        /// shares the list instance that BuildMeasurementWindowInfo filled.
        /// </summary>
        private void BuildFilterInfo()
        {
            List<string> locationFilterList = new List<string>(new[] { Common.Properties.Resources.Status, Common.Properties.Resources.Identifiers, Common.Properties.Resources.Locations, Common.Properties.Resources.Type, Common.Properties.Resources.TestDateTime });
            List<string> jobFilterList = new List<string>(new[] { Common.Properties.Resources.Status, Common.Properties.Resources.JobID, Common.Properties.Resources.Customer, Common.Properties.Resources.Company, Common.Properties.Resources.Type, Common.Properties.Resources.TestDateTime });
            List<string> instrumentFilterList = new List<string>(new[] { Common.Properties.Resources.Status, Common.Properties.Resources.Identifiers, Common.Properties.Resources.Type, Common.Properties.Resources.A_B_MODEL, Common.Properties.Resources.A_B_SERIAL_NUMBER, Common.Properties.Resources.B_A_MODEL, Common.Properties.Resources.B_A_SERIAL_NUMBER, Common.Properties.Resources.TestDateTime });
            List<string> operatorsFilterList = new List<string>(new[] { Common.Properties.Resources.Status, Common.Properties.Resources.Type, Common.Properties.Resources.Operators, Common.Properties.Resources.TestDateTime });
            
            FilterInfo.Add(Resource.OPMFTTx, opmFttxFilterList);
            FilterInfo.Add(Resource.Location, locationFilterList);
            FilterInfo.Add(Resource.Instruments, instrumentFilterList);
            FilterInfo.Add(Resource.Operators, operatorsFilterList);
            FilterInfo.Add(Resource.Job, jobFilterList);
        }
        #endregion

        /// <summary>
        /// Replaces the two groups in place when MeasurementData already has content, so other
        /// entries keep their positions. On an empty collection it adds them in identification,
        /// summary order.
        /// </summary>
        private void FillMeasurementData()
        {
            if (MeasurementData.Count > 0)
            {
                MeasurementData[Common.Properties.Resources.Identification] = _identificationGroups;
                MeasurementData[Resource.Summary] = _summaryGroup;
            }
            else
            {
                MeasurementData.Add(_identificationGroups);
                MeasurementData.Add(_summaryGroup);
            }
        }

        /// <summary>
        /// Walks the measures in order and lets each status set the running verdict, except that a
        /// Pass does not replace an earlier Fail or Warning. For example, statuses Pass, Fail, Pass
        /// give Fail, and Pass, Pass give Pass. An empty measure list gives None.
        /// </summary>
        private static Enums.Verdict GetMeasurementStatus(Measurement measurement)
        {
            Enums.Verdict temp = Enums.Verdict.None;
            foreach (Measure measure in measurement.MeasureList)
            {
                switch (measure.MeasureStatus)
                {
                    case MeasureStatus.Fail:
                        temp = Enums.Verdict.Fail;
                        break;
                    case MeasureStatus.Warning:
                        temp = Enums.Verdict.Warning;
                        break;
                    case MeasureStatus.Pass:
                        switch (temp)
                        {
                            case Enums.Verdict.Fail:
                            case Enums.Verdict.Warning:
                                continue;
                            default:
                                temp = Enums.Verdict.Pass;
                                break;
                        }

                        break;
                    case MeasureStatus.None:
                        temp = Enums.Verdict.None;
                        break;
                }
            }
            return temp;
        }
        /// <summary>
        /// Maps one measure's status directly: Fail, Warning and Pass become the matching verdict,
        /// and None or any other status gives None.
        /// </summary>
        private static Enums.Verdict GetMeasureStatus(Measure measure)
        {
            Enums.Verdict temp = Enums.Verdict.None;
            switch (measure.MeasureStatus)
            {
                case MeasureStatus.Fail:
                    temp = Enums.Verdict.Fail;
                    return temp;
                case MeasureStatus.Warning:
                    temp = Enums.Verdict.Warning;
                    break;
                case MeasureStatus.Pass:
                    if (temp != Enums.Verdict.Fail && temp != Enums.Verdict.Warning)
                    {
                        temp = Enums.Verdict.Pass;
                    }
                    break;
                case MeasureStatus.None:
                    temp = Enums.Verdict.None;
                    break;
            }
            return temp;
        }

        /// <summary>
        /// With the minimum limit active, a reading strictly below FailMinPower fails and any other
        /// reading passes. Power -30 against a limit of -25 fails, while -25 or -20 pass. A NaN on
        /// either side makes the comparison false, giving Pass. This method never sets Warning, and
        /// it leaves the status unchanged for other power units.
        /// </summary>
        private static void SetMeasureStatus(Measure measure)
        {
            if (measure.Threshold.ActiveMinPower)
            {
                switch (measure.PowerUnit)
                {
                    case PowerUnit.dBm:
                        measure.MeasureStatus = measure.Power < measure.Threshold.FailMinPower ? MeasureStatus.Fail : MeasureStatus.Pass;
                        break;
                    case PowerUnit.dB:
                        measure.MeasureStatus = measure.RelativePower < measure.Threshold.FailMinPower ? MeasureStatus.Fail : MeasureStatus.Pass;
                        break;
                }
            }
            else
            {
                measure.MeasureStatus = MeasureStatus.None;
            }
        }

        private static string GetMultiLingualStatus(Enums.Verdict status)
        {
            switch (status)
            {
                case Enums.Verdict.Pass:
                    return Resource.MeasurementPass;
                case Enums.Verdict.Fail:
                    return Resource.MeasurementFail;
                case Enums.Verdict.Warning:
                    return Resource.MeasurementWarnning;
                case Enums.Verdict.None:
                    return Resource.Unknown;
                default:
                    return Resource.Unknown;
            }
        }

        /// <summary>
        /// Recomputes the status of every file returned by GetSelectedFiles, not only this
        /// measurement's file, from each file's own measurement statuses, and marks each of those
        /// files modified.
        /// </summary>
        private void ChangeFileStatus()
        {
            foreach (ITestFile ppmFile in OpmPpmFileProcessing.GetSelectedFiles())
            {
                ppmFile.Status = GetChangedFileStatus(ppmFile);
                ppmFile.FileWindowInfo.Status.Value = GetMultiLingualStatus(ppmFile.Status);
                ppmFile.IsModified = true;
            }
        }

        /// <summary>
        /// Any Fail returns Fail at once. Warning wins over Pass, and Pass over None. A None status
        /// after a Pass keeps Pass. For example, Pass, None gives Pass; None, Warning, Pass gives
        /// Warning; and an empty file gives None.
        /// </summary>
        private static Enums.Verdict GetChangedFileStatus(ITestFile ppmFile)
        {
            Enums.Verdict verdict = Enums.Verdict.None;
            foreach (IMeasurement measurement in ppmFile.Measurements)
            {
                switch (measurement.Status)
                {
                    case Enums.Verdict.Fail:
                        verdict = Enums.Verdict.Fail;
                        return verdict;
                    case Enums.Verdict.Warning:
                        verdict = Enums.Verdict.Warning;
                        break;
                    case Enums.Verdict.Pass:
                        switch (verdict)
                        {
                            case Enums.Verdict.Fail:
                            case Enums.Verdict.Warning:
                                continue;
                            default:
                                verdict = Enums.Verdict.Pass;
                                break;
                        }
                        break;
                    default:
                        switch (verdict)
                        {
                            case Enums.Verdict.Fail:
                            case Enums.Verdict.Warning:
                                continue;
                            default:
                                if (verdict != Enums.Verdict.Pass)
                                {
                                    verdict = Enums.Verdict.None;
                                }
                                break;
                        }
                        break;
                }
            }
            return verdict;
        }

        #endregion

        public void ShowDiagnostics()
        {
        }
    }
}
