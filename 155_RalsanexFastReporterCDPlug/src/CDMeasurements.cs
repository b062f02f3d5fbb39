/*
 * Wraps one chromatic-dispersion measurement from a CD or CDPMD test file and turns it into what
 * the reporting host displays: grouped identification and summary fields, a threshold set, a
 * pass/fail verdict, filter caption lists and measurement-window columns. The constructor builds
 * these in a fixed order: significant digits, thresholds, window info and initial status, then the
 * identification and summary groups. UpdateMeasurements is the entry point for every edit. It
 * dispatches on the field name to rebuild identification, summary or thresholds, and writes
 * analysis settings back into the CDMeasure held in MeasurementReaderObject. Identification edits
 * are also copied to the file's other measurements. Several fields carry state between calls:
 * cached lambda-zero wavelength bounds, a flag for too few RGD points, and the filter lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.CdPlug.Classes;
using Ralsanex.FastReporter.CdPlug.UI.Pages;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Kernos.Optical.GenericSignalProcessing;
using Ralsanex.Otdr.CD;
using Ralsanex.Otdr.Project;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos.Optical;
using Utilities=Ralsanex.FastReporter.Common.Utilities;
using Properties = Ralsanex.FastReporter.CdPlug.Properties;

namespace Ralsanex.FastReporter.CDPlug
{
    /// <summary>
    /// Implements IMeasurement around a CDMeasure. Most builders read MeasurementReaderObject,
    /// MeasurementThresholds and MeasurementWindowInfo, so these must be set before the builders
    /// run. The constructor sets them in that order.
    /// </summary>
    internal sealed class CDMeasurements : IMeasurement
    {
        /// <summary>
        /// Captions offered under the "CD" filter key. InitCdFilterString seeds them, and the
        /// window-info builders append dispersion, coefficient and lambda-zero captions without
        /// duplicates. RefreshMeasurementData clears and re-seeds the list on every summary edit.
        /// </summary>
        private readonly List<string> cdFilterString = new List<string>();
        /// <summary>
        /// Location filter captions, copied from CdPmdFilters once, the first time InitFilterString
        /// runs with the list empty.
        /// </summary>
        private readonly List<string> locationFilterString = new List<string>();
        /// <summary>
        /// Operator filter captions. They are filled once, like the location list.
        /// </summary>
        private readonly List<string> operatorsFilterString = new List<string>();
        /// <summary>
        /// Job filter captions. They are filled once, like the location list.
        /// </summary>
        private readonly List<string> jobFilterString = new List<string>();
        /// <summary>
        /// Instrument filter captions. InitInstrumentFilterString fills them and inserts the B-to-A
        /// model and serial entries.
        /// </summary>
        private readonly List<string> instrumentFilterString = new List<string>();
        /// <summary>
        /// Resolved once, when the instance is created. Every measurement touched by an
        /// identification edit is queued in its MeasurementsToRefresh list.
        /// </summary>
        private readonly IMeasurementWindowServices measurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
        /// <summary>
        /// When true, the next BuildLambdaSlopeZeroGroup recomputes lowWavelength and
        /// highWavelength from the RGD data and then clears the flag. It starts true and is set
        /// again when "Results from" or "Results to" changes, so the bounds follow the analysis
        /// range.
        /// </summary>
        private bool setHighAndLowWavelength = true;
        /// <summary>
        /// Identification groups built by BuildIdentificationInformation; FillMeasurementData
        /// stores them in MeasurementData.
        /// </summary>
        private Groups identificationGroups;
        /// <summary>
        /// Summary groups built by BuildSummaryInformation or UpdateSummaryResultAndTestSettings;
        /// FillMeasurementData stores them in MeasurementData.
        /// </summary>
        private Groups summaryGroup;
        /// <summary>
        /// Display precision for each result kind. It is re-read from the measure at the start of
        /// each build, because edits to the measure can change it.
        /// </summary>
        private CDSignificantNumber cdSignificantDigit;
        /// <summary>
        /// Wavelength in metres of the first Good RGD point inside the analysis range. It is NaN
        /// when no such point exists.
        /// </summary>
        private double lowWavelength;
        /// <summary>
        /// Wavelength in metres of the last Good RGD point inside the analysis range. It is NaN
        /// when no such point exists.
        /// </summary>
        private double highWavelength;
        /// <summary>
        /// Set when a requested fit equation could not be applied because the measure has too few
        /// RGD points. UpdateSummaryFields resets it before each summary edit. While set, the file
        /// is not marked modified, the graph is not rebuilt and a fiber-type change is reverted.
        /// </summary>
        private bool isLessRgdData;

        /// <summary>
        /// Custom threshold items exposed through IMeasurement. Nothing else in this class reads or
        /// writes them.
        /// </summary>
        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Holds the Identification groups and then the Summary groups, keyed by their resource
        /// captions. Later lookups by key and by summary group index depend on this layout.
        /// </summary>
        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

        /// <summary>
        /// Five threshold items keyed by resource names: maximum dispersion, dispersion at 1550,
        /// coefficient at 1550, slope at lambda zero and slope coefficient at lambda zero.
        /// BuildThresholdInformation clears and refills them.
        /// </summary>
        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Result tables. BuildCdTable keeps a single table at index 0 and replaces it on each
        /// rebuild.
        /// </summary>
        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        /// <summary>
        /// Aggregated verdict. Field Fail results set it directly, and SetStatusFromGroupFields
        /// never lowers a Fail, so callers reset it to Unknown before re-evaluating.
        /// </summary>
        public Verdict Status { get; set; } = Verdict.Unknown;

        /// <summary>
        /// Maps a filter category to its caption list. The "CD" entry is reassigned on every
        /// AddFilterInfo call; the other categories are added only once.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// Matching identifiers. UpdateMatchingIdentifiers replaces them from the Identifiers group
        /// each time it runs.
        /// </summary>
        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();

        /// <summary>
        /// Extra per-measurement flags. BuildThresholdItemsFromMeasurement sets
        /// "IsStandardThreshold" when a CDPMD file carries its own thresholds.
        /// </summary>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        public bool SelectMeasurementWithFileSelection { get; set; } = true;

        /// <summary>
        /// Thresholds must exist before BuildInitialData looks up the slope threshold by name.
        /// BuildInitialData creates MeasurementWindowInfo, which the identifier fields and slope
        /// columns in BuildMeasurementData then dereference. Reordering these calls would fail on a
        /// missing key or a null reference.
        /// </summary>
        public CDMeasurements(CDMeasure measure, ITestFile testFile)
        {
            MeasurementReaderObject = measure;
            TestFile = testFile;
            MeasurementType = "CD";
            FieldOfApplication = FieldOfApplication.SingleMode;
            Direction = MeasurementDirection.None;
            // The precision must be known before any field is built, because every numeric field
            // rounds with it.
            cdSignificantDigit = GetSignificantNumber(measure);
            BuildThresholdInformation(measure);
            // Creates the measurement-window info and the first status before the groups are
            // built.
            BuildInitialData(measure);
            // Builds the Identification and Summary groups, the result table, the matching
            // identifiers and the final status.
            BuildMeasurementData();
            DisplayType = TestFile.FileType;
            AcquisitionDateTime = measure.DateTime;
            // Measurements of this kind are never offered for deletion.
            CanBeDeleted = false;
        }

        public string MeasurementType { get; set; }

        public FieldOfApplication FieldOfApplication { get; set; }

        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        public ITestFile TestFile { get; set; }

        public MeasurementDirection Direction { get; set; }

        public object MeasurementReaderObject { get; set; }

        /// <summary>
        /// Applies one edited field. The field name selects the kind of rebuild. The "Match",
        /// time-format, distance-unit, threshold and summary-setting names each have their own
        /// path, and any other name is treated as an identification value copied to every
        /// measurement in the file.
        /// </summary>
        public void UpdateMeasurements(Field field)
        {
            // Precision is refreshed first, because earlier edits such as a new fit may have
            // changed the measure.
            cdSignificantDigit = GetSignificantNumber((CDMeasure)MeasurementReaderObject);
            // A matching change needs only the identifier list recomputed.
            if (field.Name == "Match")
            {
                UpdateMatchingIdentifiers();
            }
            else if (field.Name == "TIMEFORMAT" || field.Name == "SHOWTIMEDIFFERENCE")
            {
                // Time-format settings change the text of the identification test time, the window
                // test time and the file's modified date. All three are rebuilt before the groups
                // are stored again.
                BuildIdentificationInformation((CDMeasure)MeasurementReaderObject);
                UpdateMeasurementWindowInfo((CDMeasure)MeasurementReaderObject);
                UpdateFileWindowInfo();
                FillMeasurementData();
            }
            else if (field.Name == "DISTANCEUNIT")
            {
                // A new distance unit changes how fiber lengths are shown. Only the summary groups
                // that hold a fiber length are rebuilt.
                UpdateSummaryResultAndTestSettings((CDMeasure)MeasurementReaderObject);
                FillMeasurementData();
            }
            else if (field.Name == "Threshold")
            {
                // Reset first, because SetStatusFromGroupFields keeps a Fail once set. Without the
                // reset, a previous Fail would survive a relaxed threshold.
                Status = Verdict.Unknown;
                // Rebuilds the threshold set and swaps the recomputed Results and Lambda0 groups
                // into the existing summary.
                ApplyThreshold((CDMeasure)MeasurementReaderObject);
            }
            else if (new List<string>()
            {
                "Results from",
                "Results to",
                "Fiber length",
                "Fiber type",
                "RGD data fit",
                Properties.Resource.Coefficient
            }.Contains(field.Name))
            {
                // Cleared for the same reason as on a threshold change. RefreshMeasurementData
                // recomputes the status after the edit.
                Status = Verdict.Unknown;
                if (field.Name == "Results from" || field.Name == "Results to")
                {
                    // A new analysis range moves the Good RGD points that bound valid lambda-zero
                    // values, so the bounds are recomputed on the next lambda-zero build.
                    setHighAndLowWavelength = true;
                }

                // UpdateSummaryFields changes the measure and returns it. The result is stored
                // back so later builds read the edited instance.
                MeasurementReaderObject = UpdateSummaryFields(field, (CDMeasure)MeasurementReaderObject);
                // Publishes the cd filter list again, because the refresh cleared and refilled it.
                AddFilterInfo();
            }
            else if (field.Caption == Properties.Resource.Coefficient)
            {
                // A field whose caption is the coefficient label, but whose name is not in the
                // list above, refreshes the summary without rebuilding the result table.
                RefreshMeasurementData((CDMeasure)MeasurementReaderObject, false);
            }
            else
            {
                // Any other field is an identification value. It is written to this measurement
                // and to the file's other measurements.
                UpdateFieldFromFile(field);
            }

            // The result tab is refreshed for every edit except one whose name is the coefficient
            // label.
            if (field.Name != Properties.Resource.Coefficient)
            {
                // Refreshes the results page for this measurement.
                CdUiUtilities.UpdateResultTabPage(this);
            }
        }

        /// <summary>
        /// Rebuilds all displayed data from the current measure. The Identification and Summary
        /// groups must be stored by FillMeasurementData before two later steps run.
        /// UpdateMatchingIdentifiers reads the Identifiers group, and SetMeasurementStatus reads
        /// the Results and Lambda0 groups back out of MeasurementData.
        /// </summary>
        public void BuildMeasurementData()
        {
            // Precision is refreshed because the measure may have changed since the last build.
            cdSignificantDigit = GetSignificantNumber((CDMeasure)MeasurementReaderObject);
            BuildIdentificationInformation((CDMeasure)MeasurementReaderObject);
            UpdateMeasurementWindowInfo((CDMeasure)MeasurementReaderObject);
            // An empty threshold string makes the test-parameter and analysis-settings groups be
            // built fresh from the measure, instead of copied from existing data.
            BuildSummaryInformation((CDMeasure)MeasurementReaderObject, string.Empty);
            // Rebuilds the result table so it matches the current analysis range and fit.
            BuildCdTable((CDMeasure)MeasurementReaderObject);
            FillMeasurementData();
            UpdateMatchingIdentifiers();
            SetMeasurementStatus();
        }

        public string DisplayType { get; set; }

        public DateTime AcquisitionDateTime { get; set; }

        public bool SupportMainMeasurement { get; set; }

        /// <summary>
        /// The first call adds Identification and then Summary. Later calls replace the two entries
        /// by key, so their keys and order stay stable after each rebuild.
        /// </summary>
        private void FillMeasurementData()
        {
            if (MeasurementData.Count > 0)
            {
                MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification] = identificationGroups;
                MeasurementData[Properties.Resource.Summary] = summaryGroup;
            }
            else
            {
                MeasurementData.Add(identificationGroups);
                MeasurementData.Add(summaryGroup);
            }
        }

        /// <summary>
        /// The Identification groups come in this order: general, location A, location B,
        /// additional information, identifiers. Other methods look these groups up by their
        /// resource captions.
        /// </summary>
        private void BuildIdentificationInformation(CDMeasure measure)
        {
            // Each builder returns a new Group, so rebuilding replaces every identification value
            // with data read again from the measure.
            GroupCollection identificationGroupCollection = new GroupCollection
            {
                BuildGeneralInformation(measure),
                BuildLocationA(measure),
                BuildLocationB(measure),
                BuildAdditionalInformation(measure),
                BuildCustomIdentifiersInformation(measure)
            };
            identificationGroups = new Groups(global::Ralsanex.FastReporter.Common.Properties.Resources.Identification, identificationGroupCollection);
        }

        /// <summary>
        /// Collects the general fields in display order: file name, test date, test time, job ID,
        /// customer, company, operator A and operator B.
        /// </summary>
        private Group BuildGeneralInformation(CDMeasure measure)
        {
            FieldCollection generalIdentificationList = new FieldCollection();
            BuildGeneralInformationFilename(generalIdentificationList);
            BuildGeneralInformationTestDate(measure, generalIdentificationList);
            BuildGeneralInformationTestTime(measure, generalIdentificationList);
            BuildGeneralInformationJobId(measure, generalIdentificationList);
            BuildGeneralInformationCustomer(measure, generalIdentificationList);
            BuildGeneralInformationCompany(measure, generalIdentificationList);
            BuildGeneralInformationOperatorA(measure, generalIdentificationList);
            BuildGeneralInformationOperatorB(measure, generalIdentificationList);
            return new Group(global::Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification, generalIdentificationList);
        }

        /// <summary>
        /// Operator B is editable, and a null name becomes an empty string. UpdateOperatorB writes
        /// edits back to the measure.
        /// </summary>
        private static void BuildGeneralInformationOperatorB(CDMeasure measure,
            FieldCollection generalIdentificationList)
        {
            Field operatorBField = new Field("Operator B", global::Ralsanex.FastReporter.Common.Properties.Resources.OperatorB)
            {
                Value = measure.OperatorB ?? string.Empty,
                IsReadOnly = false
            };
            generalIdentificationList.Add(operatorBField);
        }

        /// <summary>
        /// Operator A is editable, and a null name becomes an empty string. UpdateOperatorA writes
        /// edits back to the measure.
        /// </summary>
        private static void BuildGeneralInformationOperatorA(CDMeasure measure,
            FieldCollection generalIdentificationList)
        {
            Field operatorAField = new Field("Operator A", global::Ralsanex.FastReporter.Common.Properties.Resources.OperatorA)
            {
                Value = measure.OperatorA ?? string.Empty,
                IsReadOnly = false
            };
            generalIdentificationList.Add(operatorAField);
        }

        /// <summary>
        /// Builds the Identifiers group. locationAList and locationBList are the same collection
        /// instance as generalIdentificationList. The returned group therefore holds four fields in
        /// order: Identifiers0 (cable), Identifiers1 (fiber), Identifiers2 (location A) and
        /// Identifiers3 (location B). The Update methods and the matching service look these fields
        /// up by these names.
        /// </summary>
        private Group BuildCustomIdentifiersInformation(CDMeasure measure)
        {
            FieldCollection generalIdentificationList = new FieldCollection
            {
                BuildGeneralInformationCableIdCustomIdentifier(measure),
                BuildGeneralInformationFiberIdCustomIdentifier(measure)
            };

            // Assigns a reference, not a copy, so the location A field is appended to the same
            // list.
            FieldCollection locationAList = generalIdentificationList;
            BuildLocationACustomIdentifier(measure, locationAList);

            // Also the same list, so the location B field is appended after location A.
            FieldCollection locationBList = generalIdentificationList;
            BuildLocationBCustomIdentifier(measure, locationBList);

            return new Group(global::Ralsanex.FastReporter.Common.Properties.Resources.Identifiers, locationAList);
        }

        /// <summary>
        /// The fiber ID comes from FiberInformation with surrounding whitespace trimmed. It is
        /// empty when the information or its ID is missing. The field is editable and limited to 25
        /// characters.
        /// </summary>
        private Field BuildGeneralInformationFiberIdCustomIdentifier(CDMeasure measure)
        {
            Field fiberIdField = new Field("Identifiers1", global::Ralsanex.FastReporter.Common.Properties.Resources.FiberId);
            if (measure.FiberInformation != null)
            {
                fiberIdField.Value = measure.FiberInformation.Id != null ? measure.FiberInformation.Id.Trim() : string.Empty;
            }
            else
            {
                fiberIdField.Value = string.Empty;
            }

            fiberIdField.IsReadOnly = false;
            fiberIdField.MaximumSupportedCharacters = 25;
            // Needs MeasurementWindowInfo already built, which is why BuildInitialData runs before
            // the identification groups.
            fiberIdField.MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile.FileName, MeasurementWindowInfo.MeasurementId.Value);
            return fiberIdField;
        }

        /// <summary>
        /// The cable ID is built like the fiber ID, but from CableInformation and stored under
        /// Identifiers0.
        /// </summary>
        private Field BuildGeneralInformationCableIdCustomIdentifier(CDMeasure measure)
        {
            Field cableIdField = new Field("Identifiers0", global::Ralsanex.FastReporter.Common.Properties.Resources.CABLE_ID);

            if (measure.CableInformation != null)
            {
                cableIdField.Value = measure.CableInformation.Id != null ? measure.CableInformation.Id.Trim() : string.Empty;
            }
            else
            {
                cableIdField.Value = string.Empty;
            }

            // Editable cable ID, limited to 25 characters like the other identifiers.
            cableIdField.MaximumSupportedCharacters = 25;
            cableIdField.IsReadOnly = false;
            cableIdField.MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile.FileName, MeasurementWindowInfo.MeasurementId.Value);
            return cableIdField;
        }

        private void BuildLocationACustomIdentifier(CDMeasure measure, FieldCollection locationAList)
        {
            // The constructor receives a measurement id computed with null-conditional access. The
            // assignment below then replaces it with the id derived from MeasurementId.Value.
            Field locationAField = new Field("Identifiers2", global::Ralsanex.FastReporter.Common.Properties.Resources.LocationA, 25,
                global::Ralsanex.FastReporter.Common.Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.MeasurementId));

            // Location A is trimmed, and a missing FiberInformation or LocationA gives an empty
            // string.
            if (measure.FiberInformation != null)
            {
                locationAField.Value = measure.FiberInformation.LocationA?.Trim() ?? string.Empty;
            }
            else
            {
                locationAField.Value = string.Empty;
            }
            locationAField.IsReadOnly = false;
            locationAField.MaximumSupportedCharacters = 25;
            locationAField.MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile.FileName, MeasurementWindowInfo.MeasurementId.Value);
            locationAList.Add(locationAField);
        }

        private void BuildLocationBCustomIdentifier(CDMeasure measure, FieldCollection locationBList)
        {
            // Location B is taken from FiberInformation as stored, or empty when either is
            // missing. The initializer sets the same editability, length limit and measurement id
            // as the location A field.
            Field locationBField = new Field("Identifiers3", global::Ralsanex.FastReporter.Common.Properties.Resources.LocationB, 25,
                global::Ralsanex.FastReporter.Common.Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.MeasurementId))
            {
                Value = measure.FiberInformation?.LocationB ?? string.Empty,
                IsReadOnly = false,
                MaximumSupportedCharacters = 25,
                MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile.FileName, MeasurementWindowInfo.MeasurementId.Value)
            };

            locationBList.Add(locationBField);
        }

        /// <summary>
        /// The company comes from the job information, or is empty when there is none. IsReadOnly
        /// is not set here, so the Field default applies.
        /// </summary>
        private static void BuildGeneralInformationCompany(CDMeasure measure, FieldCollection generalIdentificationList)
        {
            Field companyField = new Field("Company", global::Ralsanex.FastReporter.Common.Properties.Resources.Company)
            {
                Value = measure.JobInformation?.CompanyName ?? string.Empty
            };

            generalIdentificationList.Add(companyField);
        }

        /// <summary>
        /// The customer comes from the job information, or is empty when there is none. IsReadOnly
        /// is not set here, so the Field default applies.
        /// </summary>
        private static void BuildGeneralInformationCustomer(CDMeasure measure, FieldCollection generalIdentificationList)
        {
            Field customerField = new Field("Customer", global::Ralsanex.FastReporter.Common.Properties.Resources.Customer)
            {
                Value = measure.JobInformation?.CustomerName ?? string.Empty
            };

            generalIdentificationList.Add(customerField);
        }

        /// <summary>
        /// Editable job ID from the job information, or empty. UpdateJobId writes edits back.
        /// </summary>
        private static void BuildGeneralInformationJobId(CDMeasure measure, FieldCollection generalIdentificationList)
        {
            Field jobIdField = new Field("Job ID", global::Ralsanex.FastReporter.Common.Properties.Resources.JobID)
            {
                Value = measure.JobInformation?.Id ?? string.Empty,
                IsReadOnly = false
            };

            generalIdentificationList.Add(jobIdField);
        }

        /// <summary>
        /// The time text is formatted by CdPmdDateTimeUtilities for the identification-window
        /// context and this file type, so time-format settings change it.
        /// </summary>
        private void BuildGeneralInformationTestTime(CDMeasure measure, FieldCollection generalIdentificationList)
        {
            StringBuilder testTime = CdPmdDateTimeUtilities.GetTime(measure.DateTime, TestFile.FileType, "IDENTIFICATIONWINDOW");
            Field testTimeField = new Field("Test time", global::Ralsanex.FastReporter.Common.Properties.Resources.TestTime, testTime.ToString())
            {
                IsReadOnly = true
            };

            generalIdentificationList.Add(testTimeField);
        }

        /// <summary>
        /// The short date uses the current culture's pattern, so the same measurement shows
        /// differently under other locales.
        /// </summary>
        private static void BuildGeneralInformationTestDate(CDMeasure measure,
            FieldCollection generalIdentificationList)
        {
            string date = measure.DateTime.ToShortDateString();
            Field testDateField = new Field("Test date", global::Ralsanex.FastReporter.Common.Properties.Resources.TestDate, date)
            {
                IsReadOnly = true
            };

            generalIdentificationList.Add(testDateField);
        }

        /// <summary>
        /// Shows only the text after the last backslash. For "C:\\data\\span1.cd" the field shows
        /// "span1.cd". A name with no backslash gives LastIndexOf -1, so Substring(0) returns the
        /// whole name.
        /// </summary>
        private void BuildGeneralInformationFilename(FieldCollection generalIdentificationList)
        {
            Field fileNameField = new Field("FileName", global::Ralsanex.FastReporter.Common.Properties.Resources.FileName, TestFile.FileName.Substring(TestFile.FileName.LastIndexOf('\\') + 1))
            {
                IsReadOnly = true
            };

            generalIdentificationList.Add(fileNameField);
        }

        /// <summary>
        /// Read-only model and serial of the unit at location A. Equals compares the serial from
        /// this group between measurements.
        /// </summary>
        private static Group BuildLocationA(CDMeasure measure)
        {
            FieldCollection locationAList = new FieldCollection();
            BuildUnitModelA(measure, locationAList);
            BuildUnitSerialNumberA(measure, locationAList);
            return new Group(global::Ralsanex.FastReporter.Common.Properties.Resources.LocationA, locationAList);
        }

        private static void BuildUnitSerialNumberA(CDMeasure measure, FieldCollection locationAList)
        {
            Field unitSerialNumberField = new Field("Unit Serial Number", global::Ralsanex.FastReporter.Common.Properties.Resources.UnitSerialNumber)
            {
                Value = measure.UnitA?.SerialNumber ?? string.Empty,
                IsReadOnly = true
            };

            locationAList.Add(unitSerialNumberField);
        }

        private static void BuildUnitModelA(CDMeasure measure, FieldCollection locationAList)
        {
            Field unitModelField = new Field("Unit model", global::Ralsanex.FastReporter.Common.Properties.Resources.UnitModel)
            {
                Value = measure.UnitA?.ModelName ?? string.Empty,
                IsReadOnly = true
            };

            locationAList.Add(unitModelField);
        }

        /// <summary>
        /// Read-only model and serial of the unit at location B. Equals also compares its serial.
        /// </summary>
        private Group BuildLocationB(CDMeasure measure)
        {
            FieldCollection locationBList = new FieldCollection();
            BuildUnitModelB(measure, locationBList);
            BuildUnitSerialNumberB(measure, locationBList);
            return new Group(global::Ralsanex.FastReporter.Common.Properties.Resources.LocationB, locationBList);
        }

        private static void BuildUnitSerialNumberB(CDMeasure measure, FieldCollection locationBList)
        {
            Field unitSerialNumberField = new Field("Unit Serial Number", global::Ralsanex.FastReporter.Common.Properties.Resources.UnitSerialNumber)
            {
                Value = measure.UnitB?.SerialNumber ?? string.Empty,
                IsReadOnly = true
            };

            locationBList.Add(unitSerialNumberField);
        }

        private static void BuildUnitModelB(CDMeasure measure, FieldCollection locationBList)
        {
            Field unitModelField = new Field("Unit model", global::Ralsanex.FastReporter.Common.Properties.Resources.UnitModel)
            {
                Value = measure.UnitB != null ? measure.UnitB.ModelName : string.Empty,
                IsReadOnly = true
            };

            locationBList.Add(unitModelField);
        }

        /// <summary>
        /// Single editable comments field. UpdateComments writes edits back only for the
        /// measurement being edited.
        /// </summary>
        private static Group BuildAdditionalInformation(CDMeasure measure)
        {
            FieldCollection additionalInformationList = new FieldCollection();
            Field commentsField = new Field("Comments", global::Ralsanex.FastReporter.Common.Properties.Resources.Comments)
            {
                Value = measure.Comment ?? string.Empty,
                IsReadOnly = false
            };
            additionalInformationList.Add(commentsField);
            return new Group(global::Ralsanex.FastReporter.Common.Properties.Resources.AdditionalInformation, additionalInformationList);
        }

        /// <summary>
        /// Returns an empty collection when no thresholds are loaded. Otherwise it returns a
        /// one-item collection holding the maximum-dispersion threshold, looked up by its resource
        /// name.
        /// </summary>
        private ThresholdItemCollection GetMaximumDispersionThreshold()
        {
            ThresholdItemCollection thresholdMaximumDispersionList = new ThresholdItemCollection();
            if (MeasurementThresholds.Count > 0)
            {
                thresholdMaximumDispersionList.Add(MeasurementThresholds[Properties.Resource.DispersionThresholdName]);
            }

            return thresholdMaximumDispersionList;
        }

        /// <summary>
        /// Same pattern, for the dispersion-at-1550-nm threshold. Its key is the formatted
        /// dispersion caption.
        /// </summary>
        private ThresholdItemCollection GetDispersionAt1550Threshold()
        {
            ThresholdItemCollection thresholdDispersionAt15550List = new ThresholdItemCollection();
            if (MeasurementThresholds.Count > 0)
            {
                thresholdDispersionAt15550List.Add(MeasurementThresholds[string.Format(Properties.Resource.DispersionAtWavelength, 1550)]);
            }

            return thresholdDispersionAt15550List;
        }

        /// <summary>
        /// Same pattern, for the dispersion-coefficient-at-1550-nm threshold.
        /// </summary>
        private ThresholdItemCollection GetDispersionCoefficientAt1550Threshold()
        {
            ThresholdItemCollection thresholdDispersionCoefficientAt15550List =
                new ThresholdItemCollection();
            if (MeasurementThresholds.Count > 0)
            {
                thresholdDispersionCoefficientAt15550List.Add(MeasurementThresholds[Properties.Resource.DispersionCoeffat1550Name]);
            }
            return thresholdDispersionCoefficientAt15550List;
        }

        /// <summary>
        /// The slope threshold key depends on the Coefficient plug setting. That setting also
        /// decides whether lambda-zero slopes are divided by fiber length.
        /// </summary>
        private ThresholdItemCollection GetSlopeAt1550Threshold()
        {
            if (MeasurementThresholds.Count <= 0)
            {
                return new ThresholdItemCollection();
            }

            // Coefficient mode uses the slope-coefficient item, and normal mode uses the plain
            // slope item.
            string message = CdPmdFileProcessing.CdPmdPlugSettings.Coefficient ? Properties.Resource.SlopeCoefficientAtLambdaZero : Properties.Resource.SlopeAtLambdaZero;
            ThresholdItemCollection thresholdSlopeAt15550List = new ThresholdItemCollection
            {
                MeasurementThresholds[message]
            };

            return thresholdSlopeAt15550List;
        }

        /// <summary>
        /// Builds the summary groups in the order Results, Test parameters, Analysis settings,
        /// Lambda0. Other methods reach the analysis settings as GroupsList[2] and the test
        /// parameters as GroupsList[1], so this order must not change. With "Threshold", the middle
        /// two groups are copied from the existing MeasurementData, which therefore must already
        /// hold a Summary.
        /// </summary>
        private void BuildSummaryInformation(CDMeasure measure, string threshold)
        {
            GroupCollection summaryInformationList = new GroupCollection();

            // Each lookup returns an empty collection when no thresholds are loaded.
            ThresholdItemCollection thresholdMaximumDispersionList = GetMaximumDispersionThreshold();

            ThresholdItemCollection thresholdDispersionAt15550List = GetDispersionAt1550Threshold();

            ThresholdItemCollection thresholdDispersionCoefficientAt15550List = GetDispersionCoefficientAt1550Threshold();

            ThresholdItemCollection thresholdSlopeAt15550List = GetSlopeAt1550Threshold();

            // The results are evaluated against their thresholds while being built.
            summaryInformationList.Add(BuildResultGroup(measure, thresholdDispersionAt15550List, thresholdDispersionCoefficientAt15550List, thresholdMaximumDispersionList));
            if (threshold == "Threshold")
            {
                // Apply Threshold

                // Add test Parameters group from the Measurement data
                summaryInformationList.Add(MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.TestParameter]);

                // Add Test settings Group from the Measurement Data
                summaryInformationList.Add(MeasurementData[Properties.Resource.Summary].GroupsList[2]);
            }
            else
            {
                summaryInformationList.Add(BuildTestParameterGroup(measure));
                summaryInformationList.Add(BuildTestSettingsGroup(measure));
            }

            // Built last. It may recompute the RGD wavelength bounds and writes the slope columns
            // into the window info.
            summaryInformationList.Add(BuildLambdaSlopeZeroGroup(measure, thresholdSlopeAt15550List));

            // Replaces the cached summary. FillMeasurementData must run afterwards to make it
            // visible.
            summaryGroup = new Groups(Properties.Resource.Summary, summaryInformationList);
        }

        /// <summary>
        /// Rebuilds the summary after a distance-unit change. Unchanged groups are reused from
        /// MeasurementData, and the group carrying a fiber length is rebuilt, which differs by file
        /// type. The group order matches BuildSummaryInformation, so index 2 still points at the
        /// analysis settings.
        /// </summary>
        private void UpdateSummaryResultAndTestSettings(CDMeasure measure)
        {
            GroupCollection summaryInformationList = new GroupCollection();

            ThresholdItemCollection thresholdMaximumDispersionList = new ThresholdItemCollection();

            ThresholdItemCollection thresholdDispersionAt15550List = new ThresholdItemCollection();

            ThresholdItemCollection thresholdDispersionCoefficientAt15550List = new ThresholdItemCollection();

            // Thresholds are looked up by name only when loaded. Otherwise the collections stay
            // empty.
            if (MeasurementThresholds.Count > 0)
            {
                thresholdMaximumDispersionList.Add(MeasurementThresholds[Properties.Resource.DispersionThresholdName]);

                thresholdDispersionAt15550List.Add(MeasurementThresholds[string.Format(Properties.Resource.DispersionAtWavelength, 1550)]);

                thresholdDispersionCoefficientAt15550List.Add(MeasurementThresholds[Properties.Resource.DispersionCoeffat1550Name]);
            }

            // CD files keep their existing Results group. CDPMD files rebuild it, so its
            // fiber-length-dependent values follow the new unit.
            switch (TestFile.FileType)
            {
                case "CD":
                    // Add Result Group
                    summaryInformationList.Add(MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Results]);
                    break;

                case "CDPMD":
                    summaryInformationList.Add(BuildResultGroup(measure, thresholdDispersionAt15550List, thresholdDispersionCoefficientAt15550List, thresholdMaximumDispersionList));
                    break;
            }

            // The test parameters do not depend on the distance unit and are reused as they are.
            summaryInformationList.Add(MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.TestParameter]);
            // CD files rebuild the analysis settings, which hold the editable fiber length. CDPMD
            // files reuse the existing settings group at index 2. A file type other than these two
            // adds neither a Results nor a settings group.
            switch (TestFile.FileType)
            {
                case "CD":
                    // Add Test settings Group
                    summaryInformationList.Add(BuildTestSettingsGroup(measure));
                    break;

                case "CDPMD":
                    summaryInformationList.Add(MeasurementData[Properties.Resource.Summary].GroupsList[2]);
                    break;
            }

            // The lambda-zero group is reused without recomputing slopes.
            summaryInformationList.Add(MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Lambda0]);

            summaryGroup = new Groups(Properties.Resource.Summary, summaryInformationList);
        }

        /// <summary>
        /// Builds the Results fields in order: dispersion, slope, coefficient, maximum dispersion
        /// and, for single-ended measures, the measured fiber length. The fiber length is converted
        /// from metres into the application's distance unit, together with a matching unit label
        /// and precision.
        /// </summary>
        private Group BuildResultGroup(CDMeasure measure, ThresholdItemCollection thresholdDispersionAt15550List, ThresholdItemCollection thresholdDispersionCoefficientAt15550List, ThresholdItemCollection thresholdMaximumDispersionList)
        {
            FieldCollection resultsList = new FieldCollection();

            resultsList.Add(BuildDispersionAt15550Nm(measure, thresholdDispersionAt15550List));
            FieldCollection fieldCollection = resultsList;

            BuildSlopeAt15550Nm(measure, fieldCollection);

            fieldCollection.Add(BuildCoefficientAt15550Nm(measure, thresholdDispersionCoefficientAt15550List));

            BuildMaximumDispersion(measure, thresholdMaximumDispersionList, fieldCollection);

            IApplicationSetting applicationSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();

            // Reads the fiber length in metres and converts it to the configured distance unit.
            double fiberLengthValue = CdPmdFileProcessing.TransformValueByMeters(measure.FiberLength.Value, applicationSetting.DistanceUnit);
            string fiberLengthUnit = CdPmdFileProcessing.GetFiberLengthUnit(applicationSetting.DistanceUnit);
            // The precision is adjusted to the chosen unit, so a coarser or finer unit shows a
            // sensible number of decimals.
            int fiberLengthSignificantDigit = CdPmdFileProcessing.GetFiberLengthSignificantNumber(cdSignificantDigit.LengthSignificantNumber,
                applicationSetting.DistanceUnit);

            BuildMeasuredFiberLength(measure, fieldCollection, fiberLengthValue, fiberLengthUnit, fiberLengthSignificantDigit);

            return new Group(Properties.Resource.Results, fieldCollection);
        }

        /// <summary>
        /// Adds the measured fiber length only for SingleEndedCD measures. A null FiberLength gives
        /// a field with no value but the same unit and precision. DisplayIndex -1 is set on the
        /// field.
        /// </summary>
        private void BuildMeasuredFiberLength(CDMeasure measure, FieldCollection resultsList, double fiberLengthValue, string fiberLengthUnit, int fiberLengthSignificantDigit)
        {
            if (measure is SingleEndedCD)
            {
                Field measuredFiberLengthField;
                if (measure.FiberLength != null)
                {
                    measuredFiberLengthField = new Field("Measured Fiber Length",
                        Properties.Resource.MeasuredFiberLength, fiberLengthValue, fiberLengthUnit, (ushort)fiberLengthSignificantDigit)
                    {
                        IsReadOnly = true,
                        DisplayIndex = -1
                    };

                    resultsList.Add(measuredFiberLengthField);
                }
                else
                {
                    measuredFiberLengthField = new Field("Measured Fiber Length",
                        Properties.Resource.MeasuredFiberLength, null, fiberLengthUnit, (ushort)fiberLengthSignificantDigit)
                    {
                        IsReadOnly = true,
                        DisplayIndex = -1
                    };

                    resultsList.Add(measuredFiberLengthField);
                }
            }
        }

        /// <summary>
        /// ComputeMaximum runs first over the current analysis range, so MaximumDispersion reflects
        /// any range edit. The value is multiplied by 1000 for display in ps/nm; 0.0255 becomes
        /// 25.5 ps/nm. A null maximum gives an empty field that still carries the threshold.
        /// </summary>
        private void BuildMaximumDispersion(CDMeasure measure, ThresholdItemCollection thresholdMaximumDispersionList, FieldCollection resultsList)
        {
            CDSignalProcessing.ComputeMaximum(measure, measure.AnalysisRangeFirstWavelength, measure.AnalysisRangeLastWavelength);
            Field maximumDispersionField;
            if (measure.MaximumDispersion != null)
            {
                maximumDispersionField =
                    new Field(
                        "Maximum dispersion", Properties.Resource.MaxDispersionOverAnalysisRange,
                        measure.MaximumDispersion.Value * Math.Pow(10, 3), "ps/nm", (ushort)cdSignificantDigit.MaximumDispersion, thresholdMaximumDispersionList)
                    {
                        IsReadOnly = true,
                        DisplayIndex = -2
                    };
                resultsList.Add(maximumDispersionField);
            }
            else
            {
                maximumDispersionField =
                    new Field(
                        "Maximum dispersion",
                        Properties.Resource.MaxDispersionOverAnalysisRange,
                        null, "ps/nm", (ushort)cdSignificantDigit.MaximumDispersion, thresholdMaximumDispersionList)
                    {
                        IsReadOnly = true,
                        DisplayIndex = -2
                    };
                resultsList.Add(maximumDispersionField);
            }
        }

        /// <summary>
        /// The coefficient is multiplied by 1e6 for ps/(nm*km). For example, 1.7e-5 becomes 17. A
        /// null coefficient stays null through the null-conditional access.
        /// </summary>
        private Field BuildCoefficientAt15550Nm(CDMeasure measure, ThresholdItemCollection thresholdDispersionCoefficientAt15550List)
        {
            string name = "Coefficient @1550 nm";
            string displayName = string.Format(Properties.Resource.CoefficientAtWavelength, 1550);
            double? value = measure.Coefficient?.Value * 1e+006;
            Field coefficientAt15550NmField = new Field(name, displayName, value, "ps/(nm*km)", (ushort)cdSignificantDigit.Coefficient, thresholdDispersionCoefficientAt15550List)
            {
                IsReadOnly = true
            };

            return coefficientAt15550NmField;
        }

        /// <summary>
        /// The slope value and unit come from GetSlopeAt1550Value, which follows the Coefficient
        /// plug setting.
        /// </summary>
        private void BuildSlopeAt15550Nm(CDMeasure measure, FieldCollection resultsList)
        {
            GetSlopeAt1550Value(measure, out double? slopAt1550, out string slopeUnit);

            Field slopeAt15550NmField =
                new Field(
                    "Slope @1550 nm", string.Format(Properties.Resource.SlopeAtWavelength, 1550), slopAt1550, slopeUnit,
                    (ushort)cdSignificantDigit.DispersionSlope)
                {
                    IsReadOnly = true
                };
            resultsList.Add(slopeAt15550NmField);
        }

        /// <summary>
        /// In coefficient mode, the slope is divided by the fiber length and scaled by 1e-3; for
        /// example, 57000 / 1000 * 1e-3 = 0.057. Otherwise it is scaled by 1e-6; for example, 57000
        /// becomes 0.057 ps/nm^2. A null slope gives null. A stored slope at or above
        /// double.MaxValue is shown as positive infinity in either mode.
        /// </summary>
        private static void GetSlopeAt1550Value(CDMeasure measure, out double? slopAt1550, out string slopeUnit)
        {
            if (CdPmdFileProcessing.CdPmdPlugSettings.Coefficient)
            {
                if (measure.DispersionSlope != null)
                {
                    slopAt1550 = measure.DispersionSlope.Value / measure.FiberLength.Value * Math.Pow(10, -3);
                }
                else
                {
                    slopAt1550 = null;
                }

                slopeUnit = "ps/(nm^2*km)";
            }
            else
            {
                if (measure.DispersionSlope != null)
                {
                    slopAt1550 = measure.DispersionSlope.Value * Math.Pow(10, -6);
                }
                else
                {
                    slopAt1550 = null;
                }

                slopeUnit = "ps/(nm^2)";
            }

            // This check runs after the mode branches, so infinity overrides whatever value was
            // computed.
            if (measure.DispersionSlope != null && measure.DispersionSlope.Value >= Double.MaxValue)
            {
                slopAt1550 = Double.PositiveInfinity;
            }
        }

        /// <summary>
        /// Dispersion is multiplied by 1000 for ps/nm and rounded with the dispersion precision. A
        /// null dispersion stays null.
        /// </summary>
        private Field BuildDispersionAt15550Nm(CDMeasure measure, ThresholdItemCollection thresholdDispersionAt15550List)
        {
            string name = "Dispersion @ 1550 nm";
            string displayName = string.Format(Properties.Resource.DispersionAtWavelength, 1550);
            double? value = measure.Dispersion?.Value * Math.Pow(10, 3);

            Field dispersionAt15550NmField =
                new Field(name, displayName, value, "ps/nm", (ushort)cdSignificantDigit.Dispersion, thresholdDispersionAt15550List)
                {
                    IsReadOnly = true
                };

            return dispersionAt15550NmField;
        }

        /// <summary>
        /// Every measure gets acquisition from and to. SingleEndedCD stops there. Other measures
        /// are cast to ICDStep and ICDAveragingTime and also get step and averaging time; these
        /// casts throw InvalidCastException for a measure that does not implement them.
        /// </summary>
        private Group BuildTestParameterGroup(CDMeasure measure)
        {
            FieldCollection testParametersList = new FieldCollection();
            BuildAcquisitionFrom(measure, testParametersList);
            BuildAcquisitionTo(measure, testParametersList);
            if (measure is SingleEndedCD)
            {
                return new Group(Properties.Resource.TestParameter, testParametersList);
            }

            // The direct cast throws instead of returning null when the interface is missing.
            ICDStep cdStep = (ICDStep)measure;
            BuildStep(testParametersList, cdStep);
            BuildAverageTime(measure, testParametersList);
            return new Group(Properties.Resource.TestParameter, testParametersList);
        }

        /// <summary>
        /// Reads the averaging time through ICDAveragingTime and shows it with one decimal.
        /// </summary>
        private static void BuildAverageTime(CDMeasure measure, FieldCollection testParametersList)
        {
            ICDAveragingTime cdAveragingTime = (ICDAveragingTime)measure;
            // The whole TimeSpan is shown in seconds. Example: 1 minute 30 seconds shows as 90 s.
            Field averageField = new Field("Averaging time", Properties.Resource.AveragingTime, (double)cdAveragingTime.AveragingTime.TotalSeconds, "s", 1)
            {
                IsReadOnly = true
            };

            testParametersList.Add(averageField);
        }

        /// <summary>
        /// The step is converted from metres to nanometres and rounded with the acquisition-range
        /// precision. For example, 1e-9 m becomes 1 nm. A null step gives an empty field.
        /// </summary>
        private void BuildStep(FieldCollection testParametersList, ICDStep cdStep)
        {
            if (cdStep != null)
            {
                Field stepField =
                    new Field("Step", Properties.Resource.Step,
                        Math.Round(cdStep.Step * Math.Pow(10, 9), cdSignificantDigit.AcquisitionRange), "nm")
                    {
                        IsReadOnly = true
                    };
                testParametersList.Add(stepField);
            }
            else
            {
                Field stepField =
                    new Field("Step", Properties.Resource.Step, null, "nm")
                    {
                        IsReadOnly = true
                    };
                testParametersList.Add(stepField);
            }
        }

        /// <summary>
        /// Shows the end of the acquisition range in nanometres. UpdateSummaryResultsTo reads the
        /// field back by the name "Acqisition to" from GroupsList[1], so the name must stay as
        /// spelled.
        /// </summary>
        private void BuildAcquisitionTo(CDMeasure measure, FieldCollection testParametersList)
        {
            Field acquisitionToField = new Field("Acqisition to", Properties.Resource.Accqto, measure.AcquisitionRangeLastWavelength * Math.Pow(10, 9), "nm",
                    (ushort)cdSignificantDigit.AcquisitionRange)
            {
                IsReadOnly = true
            };

            testParametersList.Add(acquisitionToField);
        }

        /// <summary>
        /// Shows the start of the acquisition range in nanometres. UpdateSummaryResultsFrom reads
        /// the field back by the name "Acqisition from" from GroupsList[1].
        /// </summary>
        private void BuildAcquisitionFrom(CDMeasure measure, FieldCollection testParametersList)
        {
            Field acquisitionFromField =
                        new Field("Acqisition from", Properties.Resource.Accqfrom, measure.AcquisitionRangeFirstWavelength * Math.Pow(10, 9), "nm",
                            (ushort)cdSignificantDigit.AcquisitionRange)
                        {
                            IsReadOnly = true
                        };
            testParametersList.Add(acquisitionFromField);
        }

        /// <summary>
        /// Builds the editable analysis settings in order: results from, results to, fiber type,
        /// RGD data fit and, for CD files, the fiber length. The allowed fiber-length range is
        /// converted to the current unit, multiplied by 1000 and rounded to the display precision.
        /// </summary>
        private Group BuildTestSettingsGroup(CDMeasure measure)
        {
            FieldCollection testSettingsList = new FieldCollection();
            BuildResultsFrom(measure, testSettingsList);
            BuildResultsTo(measure, testSettingsList);
            BuildFiberType(measure, testSettingsList);
            BuildRgdDataFit(measure, testSettingsList);

            // The distance unit is read from the application settings each time, so a unit change
            // is seen on the next rebuild.
            IApplicationSetting applicationSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();

            double fiberLengthValue = CdPmdFileProcessing.TransformValueByMeters(measure.FiberLength.Value, applicationSetting.DistanceUnit);
            string fiberLengthUnit = CdPmdFileProcessing.GetFiberLengthUnit(applicationSetting.DistanceUnit);
            int fiberLengthSignificantDigit = CdPmdFileProcessing.GetFiberLengthSignificantNumber(cdSignificantDigit.LengthSignificantNumber,
                    applicationSetting.DistanceUnit);
            double fiberLengthMinimumValue =
                CdPmdFileProcessing.RoundToPrecision(
                    CdPmdFileProcessing.TransformValueByMeters(ValueRange.FiberLength.MinAllowedValue, applicationSetting.DistanceUnit) * Math.Pow(10, 3), (short)fiberLengthSignificantDigit);
            double fiberLengthMaximumValue = CdPmdFileProcessing.RoundToPrecision(
                CdPmdFileProcessing.TransformValueByMeters(ValueRange.FiberLength.MaxAllowedValue, applicationSetting.DistanceUnit) * Math.Pow(10, 3), (short)fiberLengthSignificantDigit);

            // Only CD files expose an editable fiber length in the settings.
            if (TestFile is CDFile)
            {
                BuildFiberLength(testSettingsList, fiberLengthValue, fiberLengthUnit, fiberLengthSignificantDigit,
                    fiberLengthMinimumValue, fiberLengthMaximumValue);
            }

            return new Group(Properties.Resource.AnalysisSettings, testSettingsList);
        }

        /// <summary>
        /// The editable fiber length is bounded by the precomputed minimum and maximum.
        /// UpdateSummaryFields converts an edit back to metres.
        /// </summary>
        private static void BuildFiberLength(FieldCollection testSettingsList, double fiberLengthValue, string fiberLengthUnit,
            int fiberLengthSignificantDigit, double fiberLengthMinimumValue, double fiberLengthMaximumValue)
        {
            RangeField fiberLength = new RangeField("Fiber length", Properties.Resource.Fiberlength, fiberLengthValue, fiberLengthUnit, (ushort)fiberLengthSignificantDigit, fiberLengthMinimumValue, fiberLengthMaximumValue, 0)
            {
                IsReadOnly = false
            };

            testSettingsList.Add(fiberLength);
        }

        /// <summary>
        /// The option list comes from CDSummaryInformation. The measure's current fit type then
        /// selects the shown entry.
        /// </summary>
        private void BuildRgdDataFit(CDMeasure measure, FieldCollection testSettingsList)
        {
            var rgdDataFitList = new List<string>();

            CDSummaryInformation.FillRgdDataFit(rgdDataFitList);

            OptionField rgdDataFit = new OptionField(rgdDataFitList, "RGD data fit", Properties.Resource.RGDdatafit);

            SetRgdDataFit(measure.Fit.Type, rgdDataFit, rgdDataFitList);

            rgdDataFit.IsReadOnly = false;

            testSettingsList.Add(rgdDataFit);
        }

        /// <summary>
        /// Maps a fit type to a fixed index in the list filled by FillRgdDataFit: three-term
        /// Sellmeier 0, five-term Sellmeier 1, logarithmic 2, cubic 3, quadratic 4, linear 5. Any
        /// other fit leaves the value null. Changing the list order would show the wrong fit.
        /// </summary>
        private static void SetRgdDataFit(CDEquationFit cdEquationFit, OptionField rgdDataFit, List<string> rgdDataFitList)
        {
            switch (cdEquationFit)
            {
                case CDEquationFit.ThreeTermSellmeier:
                    rgdDataFit.Value = rgdDataFitList[0];
                    break;
                case CDEquationFit.FiveTermSellmeier:
                    rgdDataFit.Value = rgdDataFitList[1];
                    break;

                case CDEquationFit.Logarithmic:
                    rgdDataFit.Value = rgdDataFitList[2];
                    break;

                case CDEquationFit.Cubic:
                    rgdDataFit.Value = rgdDataFitList[3];
                    break;

                case CDEquationFit.Quadratic:
                    rgdDataFit.Value = rgdDataFitList[4];
                    break;

                case CDEquationFit.Linear:
                    rgdDataFit.Value = rgdDataFitList[5];
                    break;
                default:
                    rgdDataFit.Value = null;
                    break;
            }
        }

        /// <summary>
        /// The fiber type options and the selected entry both come from CDSummaryInformation.
        /// SetFiberType later maps the chosen label back to a FiberType.
        /// </summary>
        private static void BuildFiberType(CDMeasure measure, FieldCollection testSettingsList)
        {
            var pmdFiberTypeList = CDSummaryInformation.FillFiberType();

            OptionField fiberType = new OptionField(pmdFiberTypeList, "Fiber type", Properties.Resource.Fibertype);

            CDSummaryInformation.SetFiberType(measure.FiberType, fiberType, pmdFiberTypeList);

            fiberType.IsReadOnly = false;

            testSettingsList.Add(fiberType);
        }

        /// <summary>
        /// "Results to" in nanometres, converted from metres by 1e9. Its allowed range uses the
        /// AnalysisRangeFirstWavelength bounds from ValueRange.
        /// </summary>
        private static void BuildResultsTo(CDMeasure measure, FieldCollection testSettingsList)
        {
            RangeField resultsTo = new RangeField("Results to", Properties.Resource.Resultsto, measure.AnalysisRangeLastWavelength * (Math.Pow(10, 9)), "nm", ValueRange.ResultToSignificantDigit, ValueRange.AnalysisRangeFirstWavelength.MinAllowedValue, ValueRange.AnalysisRangeFirstWavelength.MaxAllowedValue, 0)
            {
                IsReadOnly = false
            };

            testSettingsList.Add(resultsTo);
        }

        /// <summary>
        /// "Results from" in nanometres, bounded by the same ValueRange limits as "Results to".
        /// </summary>
        private static void BuildResultsFrom(CDMeasure measure, FieldCollection testSettingsList)
        {
            RangeField resultsFrom = new RangeField("Results from", Properties.Resource.Resultsfrom, measure.AnalysisRangeFirstWavelength * (Math.Pow(10, 9)), "nm", ValueRange.ResultFromSignificantDigit, ValueRange.AnalysisRangeFirstWavelength.MinAllowedValue, ValueRange.AnalysisRangeFirstWavelength.MaxAllowedValue, 0)
            {
                IsReadOnly = false
            };

            testSettingsList.Add(resultsFrom);
        }

        /// <summary>
        /// Builds three parallel arrays, so index i of each describes the same lambda-zero value:
        /// wavelength in nm, slope, and whether the value lies within the Good RGD bounds. Each
        /// slope is also written into the window column "Slope" or "Slope&lt;i&gt;". The bounds are
        /// recomputed only when flagged.
        /// </summary>
        private Group BuildLambdaSlopeZeroGroup(CDMeasure measure, ThresholdItemCollection thresholdSlopeAt15550List)
        {
            if (setHighAndLowWavelength)
            {
                // Uses the measure held in MeasurementReaderObject rather than the parameter, so
                // the bounds come from the stored measure.
                SetLowerAndHigherWaveLength((CDMeasure)MeasurementReaderObject);
                setHighAndLowWavelength = false;
            }

            ArrayList lambdaZero = new ArrayList();
            ArrayList dispersionSlopeAtLambdaZero = new ArrayList();
            ArrayList isValidLambdaZero = new ArrayList();
            // The list can hold several lambda-zero values, and each one gets its own column and
            // array slot.
            List<CDSignalProcessing.Lambda0> lambdaZeroList = CDSignalProcessing.GetListOfLambdaZero(measure);
            int counter = 0;
            foreach (CDSignalProcessing.Lambda0 lambda0 in lambdaZeroList)
            {
                lambdaZero.Add(FillLambdaZero(lambda0));
                double? dispersionSlope = BuildSlopeLambdaZero(measure, thresholdSlopeAt15550List, counter, lambda0);
                isValidLambdaZero.Add(GetValidLambdaZeroArrayField(lambda0));
                dispersionSlopeAtLambdaZero.Add(dispersionSlope);
                counter++;
            }

            // The unit label follows the same Coefficient setting used when the slope values were
            // computed.
            string dispersionSlopeUnit = CdPmdFileProcessing.CdPmdPlugSettings.Coefficient ? "ps/(nm^2*km)" : "ps/(nm^2)";
            FieldCollection lambdaZeroList1 = new FieldCollection
            {
                BuildLambdaZeroField(lambdaZero),
                BuildDispersionSlopeAtLambdaZeroField(thresholdSlopeAt15550List, dispersionSlopeAtLambdaZero, dispersionSlopeUnit),
                BuildIsValidLambdaZeroField(isValidLambdaZero)
            };

            return new Group(Properties.Resource.Lambda0, lambdaZeroList1);
        }

        /// <summary>
        /// Array of booleans marking which lambda-zero values fall inside the RGD wavelength
        /// bounds.
        /// </summary>
        private static ArrayField BuildIsValidLambdaZeroField(ArrayList isValidLambdaZero)
        {
            return new ArrayField("IsValidLambdaZero","IsValidLambdaZero",isValidLambdaZero);
        }

        /// <summary>
        /// Slope array carrying the slope threshold, formatted with the lambda-zero slope
        /// precision.
        /// </summary>
        private ArrayField BuildDispersionSlopeAtLambdaZeroField(ThresholdItemCollection thresholdSlopeAt15550List, ArrayList dispersionSlopeAtLambdaZero, string dispersionSlopeUnit)
        {
            return new ArrayField("Slope", Properties.Resource.Slope, dispersionSlopeAtLambdaZero, dispersionSlopeUnit,
                                (ushort)cdSignificantDigit.DispersionSlopeAtLambdaZero, thresholdSlopeAt15550List);
        }

        /// <summary>
        /// Lambda-zero wavelengths in nanometres, formatted with the Lambda0 precision.
        /// </summary>
        private ArrayField BuildLambdaZeroField(ArrayList lambdaZero)
        {
            return new ArrayField("Lambda Zero", Properties.Resource.Lambda0, lambdaZero, "nm",
                                (ushort)cdSignificantDigit.Lambda0);
        }

        /// <summary>
        /// Gets the slope from BuildLambdaZero, maps values at or above double.MaxValue to positive
        /// infinity, and writes the value as text into the window column. The text uses 4 decimals
        /// for CDPMD and 6 otherwise; -0.0871234 becomes "-0.0871" under CDPMD. The first value
        /// goes to "Slope" and later ones to "Slope1", "Slope2" and so on, matching the names given
        /// by BuildLambdaZeroFields.
        /// </summary>
        private double? BuildSlopeLambdaZero(CDMeasure measure, ThresholdItemCollection thresholdSlopeAt15550List, int counter, CDSignalProcessing.Lambda0 lambda0)
        {
            double? dispersionSlope = BuildLambdaZero(measure, thresholdSlopeAt15550List, lambda0);

            if (lambda0.DispersionSlopeAtLambdaZero >= Double.MaxValue)
            {
                dispersionSlope = Double.PositiveInfinity;
            }

            // CDPMD files show fewer slope decimals than plain CD files.
            ushort dispersionPercisionValue = TestFile.FileType == "CDPMD" ? (ushort)4 : (ushort)6;

            // Index 0 uses the bare "Slope" key, so the column names match
            // SetLambdaZeroColumnCaption.
            if (counter == 0)
            {
                MeasurementWindowInfo.PlugSpecificFields["Slope"].Value = Convert.ToDouble(dispersionSlope).ToString("F" + dispersionPercisionValue.ToString());
            }
            else
            {
                MeasurementWindowInfo.PlugSpecificFields["Slope" + counter].Value = Convert.ToDouble(dispersionSlope).ToString("F" + dispersionPercisionValue.ToString());
            }

            return dispersionSlope;
        }

        /// <summary>
        /// Converts the lambda-zero wavelength from metres to nanometres; 1.31e-6 m becomes 1310
        /// nm.
        /// </summary>
        private static double FillLambdaZero(CDSignalProcessing.Lambda0 lambda0)
        {
            return lambda0.LamdbaZero * Math.Pow(10, 9);
        }

        /// <summary>
        /// The wavelength is converted to nanometres here, and IsLambda0Valid converts it back to
        /// metres.
        /// </summary>
        private bool GetValidLambdaZeroArrayField(CDSignalProcessing.Lambda0 lambda0)
        {
            return IsLambda0Valid(lambda0.LamdbaZero * Math.Pow(10, 9));
        }

        /// <summary>
        /// Returns NaN when lambda zero itself is NaN. Otherwise the slope is computed for the
        /// current mode and rounded to 4 or 6 decimals. In coefficient mode, 87000 with a fiber
        /// length of 1000 gives 87000 / 1000 * 1e3 * 1e-6 = 0.087. A Fail verdict from the matching
        /// threshold sets Status to Fail directly.
        /// </summary>
        private double? BuildLambdaZero(CDMeasure measure, ThresholdItemCollection thresholdSlopeAt15550List, CDSignalProcessing.Lambda0 lambda0)
        {
            double? dispersionSlopeAtLambdaZero = Double.NaN;

            ushort dispersionPercisionValue = TestFile.FileType == "CDPMD" ? (ushort)4 : (ushort)6;

            // Coefficient mode divides by the fiber length, as the 1550 nm slope does.
            if (CdPmdFileProcessing.CdPmdPlugSettings.Coefficient)
            {
                if (double.IsNaN(lambda0.LamdbaZero))
                {
                    return dispersionSlopeAtLambdaZero;
                }

                dispersionSlopeAtLambdaZero =
                Math.Round(lambda0.DispersionSlopeAtLambdaZero / measure.FiberLength.Value * Math.Pow(10, 3) * Math.Pow(10, -6), dispersionPercisionValue);

                // The item is looked up by the coefficient key, so the collection passed in must
                // hold that key.
                if (thresholdSlopeAt15550List[Properties.Resource.SlopeCoefficientAtLambdaZero].GetVerdict((double)dispersionSlopeAtLambdaZero) == Verdict.Fail)
                {
                    Status = Verdict.Fail;
                }
            }
            else
            {
                // Normal mode skips NaN lambda-zero values the same way, so they stay NaN.
                if (!double.IsNaN(lambda0.LamdbaZero))
                {
                    dispersionSlopeAtLambdaZero =
                        Math.Round(lambda0.DispersionSlopeAtLambdaZero * Math.Pow(10, -6), dispersionPercisionValue);

                    if (thresholdSlopeAt15550List[Properties.Resource.SlopeAtLambdaZero].GetVerdict((double)dispersionSlopeAtLambdaZero) == Verdict.Fail)
                    {
                        Status = Verdict.Fail;
                    }
                }
            }

            return dispersionSlopeAtLambdaZero;
        }

        /// <summary>
        /// Clears and refills the five thresholds. Application-wide thresholds, when applied, take
        /// priority over anything from the file.
        /// </summary>
        private void BuildThresholdInformation(CDMeasure measure)
        {
            if (MeasurementThresholds.Count > 0)
            {
                MeasurementThresholds.Clear();
            }

            if (CDProjectSettings.IsApplicationThresholdApplied)
            {
                BuildThresholdInformationFromApplicationThreshold();
            }
            else
            {
                BuildThresholdInformationForCdPmdFile(measure);
            }
        }

        /// <summary>
        /// CDPMD files use thresholds stored in the measure, or "unknown" items with NaN limits
        /// when there are none. CD files use the custom thresholds when they have been modified,
        /// and factory defaults otherwise. Any other file type adds nothing.
        /// </summary>
        private void BuildThresholdInformationForCdPmdFile(CDMeasure measure)
        {
            switch (TestFile.FileType)
            {
                case "CDPMD":
                    {
                        if (measure.Thresholds != null)
                        {
                            BuildThresholdItemsFromMeasurement(measure);
                        }
                        else
                        {
                            BuildUnknownThresholdItem();
                            // Without stored thresholds the verdict cannot be known, so the status
                            // is reset.
                            this.Status = Verdict.Unknown;
                        }
                    }
                    break;

                case "CD":
                    {
                        if (CDProjectSettings.IsCustomMeasurementThresholdsModified)
                        {
                            AddModifiedCustomThresholds();
                        }
                        else
                        {
                            BuildCustomThresholdInformation();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds the five modified custom thresholds in the same order as the other builders.
        /// </summary>
        private void AddModifiedCustomThresholds()
        {
            this.MeasurementThresholds.Add(GetModifiedCustomDispersionThresholdItem(Properties.Resource.DispersionThresholdName));
            this.MeasurementThresholds.Add(GetModifiedCustomDispersionThresholdItem(string.Format(Properties.Resource.DispersionAtWavelength, 1550)));
            this.MeasurementThresholds.Add(GetModifiedCustomDispersionThresholdItem(Properties.Resource.DispersionCoeffat1550Name));
            this.MeasurementThresholds.Add(GetModifiedCustomLambdaThresholdItem(Properties.Resource.SlopeAtLambdaZero));
            this.MeasurementThresholds.Add(GetModifiedCustomLambdaThresholdItem(Properties.Resource.SlopeCoefficientAtLambdaZero));
        }

        /// <summary>
        /// Takes a dispersion item from the final custom dispersion collection and passes it
        /// through SetMinThresholdNull.
        /// </summary>
        private static Contracts.Classes.ThresholdItemMinMax GetModifiedCustomDispersionThresholdItem(string name)
        {
            return CdThresholdsInformation.SetMinThresholdNull((Contracts.Classes.ThresholdItemMinMax)CDProjectSettings.FinalCustomDispersionCollection[name]);
        }

        /// <summary>
        /// Takes a slope item from the final custom slope collection and passes it through
        /// SetMinThresholdNull.
        /// </summary>
        private static Contracts.Classes.ThresholdItemMinMax GetModifiedCustomLambdaThresholdItem(string name)
        {
            return CdThresholdsInformation.SetMinThresholdNull((Contracts.Classes.ThresholdItemMinMax)CDProjectSettings.FinalCustomSlopeCollection[name]);
        }

        /// <summary>
        /// Builds the five items from NaN limits and labels them with the Unknown resource name.
        /// </summary>
        private void BuildUnknownThresholdItem()
        {
            var cdThresholdsData = CreateUnknownThresholdsData();
            BuildThresholdsFromThresholdsData(cdThresholdsData, Properties.Resource.Unknown);
        }

        /// <summary>
        /// A "*" in the stored name marks a non-standard set. The star is removed, and any name
        /// that is neither None nor in the predefined dictionary is labelled Custom. For example,
        /// "G.652*" sets IsStandardThreshold to false and becomes "G.652", then "Custom" if the
        /// dictionary lacks it.
        /// </summary>
        private void BuildThresholdItemsFromMeasurement(CDMeasure measure)
        {
            string predefinedThresholdsName = measure.Thresholds.Name;
            CustomProperties["IsStandardThreshold"] = !predefinedThresholdsName.Contains("*");
            if (predefinedThresholdsName.Contains("*"))
            {
                predefinedThresholdsName = predefinedThresholdsName.Replace("*", "");
            }

            if (predefinedThresholdsName != global::Ralsanex.FastReporter.CdPmd.Properties.Resources.None &&
                CDProjectSettings.PredefinedThresholdsDictionary.ContainsKey(predefinedThresholdsName) == false)
            {
                predefinedThresholdsName = global::Ralsanex.FastReporter.CdPmd.Properties.Resources.Custom;
            }

            var cdThresholdsData = CreateCdThresholdsData(measure.Thresholds);
            BuildThresholdsFromThresholdsData(cdThresholdsData, predefinedThresholdsName);
        }

        /// <summary>
        /// Combines the given data with the project defaults for older CD files. The five resulting
        /// items are added in the order the lookups by name expect.
        /// </summary>
        private void BuildThresholdsFromThresholdsData(CdThresholdsData cdThresholdsData,
            string predefinedThresholdsName)
        {
            CdThresholds cdThresholds = CdThresholdsInformation.BuildCdThresholds(cdThresholdsData,
                CDProjectSettings.GetDefaultThresholdDataForOldCd(), predefinedThresholdsName);

            MeasurementThresholds.Add(cdThresholds.DispersionOverRange);
            MeasurementThresholds.Add(cdThresholds.DispersionAt1550);
            MeasurementThresholds.Add(cdThresholds.DispersionCoefficientAt1550);
            MeasurementThresholds.Add(cdThresholds.SlopeAtLambdaZero);
            MeasurementThresholds.Add(cdThresholds.CoefficientAtLambdaZero);
        }

        /// <summary>
        /// Scales the stored limits to the display units used by the result fields. Maximum
        /// dispersion and dispersion are multiplied by 1000; 0.02 becomes 20 ps/nm. The coefficient
        /// is multiplied by 1e6. The two lambda-zero slopes are copied unscaled.
        /// </summary>
        private static CdThresholdsData CreateCdThresholdsData(CDThresholds thresholds)
        {
            CdThresholdsData cdThresholdsData = new CdThresholdsData
            {
                DispersionOverRange =
                    CreateCdThresholdItemData(thresholds.MaximumDispersionEnabled,
                        thresholds.MaximumDispersion * 1000),
                DispersionAt1550 =
                    CreateCdThresholdItemData(thresholds.DispersionEnabled, thresholds.Dispersion * 1000),
                DispersionCoefficientAt1550 = CreateCdThresholdItemData(thresholds.CoefficientEnabled,
                    thresholds.Coefficient * 1000000),
                SlopeAtLambdaZero =
                    CreateCdThresholdItemData(thresholds.SlopeLambdaZeroEnabled, thresholds.SlopeLambdaZero),
                SlopeCoefficientAtLambdaZero = CreateCdThresholdItemData(
                    thresholds.SlopeCoefficientLambdaZeroEnabled, thresholds.SlopeCoefficientLambdaZero)
            };
            return cdThresholdsData;
        }

        /// <summary>
        /// Every fail limit is NaN. Each item's apply flag is the project default for that
        /// threshold.
        /// </summary>
        private static CdThresholdsData CreateUnknownThresholdsData()
        {
            CdThresholdsData cdThresholdsData = new CdThresholdsData
            {
                DispersionOverRange =
                    CreateCdThresholdItemData((bool)CDProjectSettings.Dispersion.IsApplyMax.DefaultValue, double.NaN),
                DispersionAt1550 =
                    CreateCdThresholdItemData((bool)CDProjectSettings.DispersionAt1550.IsApplyMax.DefaultValue,
                        double.NaN),
                DispersionCoefficientAt1550 =
                    CreateCdThresholdItemData((bool)CDProjectSettings.DispersionCoefficientAt1550.IsApplyMax.DefaultValue,
                        double.NaN),
                SlopeAtLambdaZero =
                    CreateCdThresholdItemData((bool)CDProjectSettings.Slope.IsApplyMax.DefaultValue, double.NaN),
                SlopeCoefficientAtLambdaZero =
                    CreateCdThresholdItemData((bool)CDProjectSettings.SlopeCoefficient.IsApplyMax.DefaultValue, double.NaN)
            };
            return cdThresholdsData;
        }

        /// <summary>
        /// Wraps an apply flag and a maximum fail value. No minimum is set.
        /// </summary>
        private static CdThresholdItemData CreateCdThresholdItemData(bool isApplyMax, double failMax)
        {
            CdThresholdItemData cdThresholdItemData =
                new CdThresholdItemData { IsApplyMax = isApplyMax, FailMaxValue = failMax };
            return cdThresholdItemData;
        }

        /// <summary>
        /// Reads the five factory-default items by resource name and passes each through
        /// SetMinThresholdNull. The order matches the other threshold builders.
        /// </summary>
        private void BuildCustomThresholdInformation()
        {
            Contracts.Classes.ThresholdItemMinMax maximumDispersion =
                (Contracts.Classes.ThresholdItemMinMax)CDProjectSettings.FactoryDefaultThresholdValues[Properties.Resource.DispersionThresholdName];
            MeasurementThresholds.Add(CdThresholdsInformation.SetMinThresholdNull(maximumDispersion));
            Contracts.Classes.ThresholdItemMinMax dispersionAt1550 =
                (Contracts.Classes.ThresholdItemMinMax)CDProjectSettings.FactoryDefaultThresholdValues[
                    string.Format(Properties.Resource.DispersionAtWavelength, 1550)];
            MeasurementThresholds.Add(CdThresholdsInformation.SetMinThresholdNull(dispersionAt1550));
            Contracts.Classes.ThresholdItemMinMax coefficientAt1550 =
                (Contracts.Classes.ThresholdItemMinMax)CDProjectSettings.FactoryDefaultThresholdValues[Properties.Resource.DispersionCoeffat1550Name];
            MeasurementThresholds.Add(CdThresholdsInformation.SetMinThresholdNull(coefficientAt1550));
            Contracts.Classes.ThresholdItemMinMax dispersionSlopeAtLambdaZero =
                (Contracts.Classes.ThresholdItemMinMax)CDProjectSettings.FactoryDefaultThresholdValues[Properties.Resource.SlopeAtLambdaZero];
            MeasurementThresholds.Add(CdThresholdsInformation.SetMinThresholdNull(dispersionSlopeAtLambdaZero));
            Contracts.Classes.ThresholdItemMinMax coefficientAtLambdaZero =
                (Contracts.Classes.ThresholdItemMinMax)CDProjectSettings.FactoryDefaultThresholdValues[Properties.Resource.SlopeCoefficientAtLambdaZero];
            MeasurementThresholds.Add(CdThresholdsInformation.SetMinThresholdNull(coefficientAtLambdaZero));
        }

        /// <summary>
        /// Uses the five project-wide threshold items, each passed through SetMinThresholdNull.
        /// </summary>
        private void BuildThresholdInformationFromApplicationThreshold()
        {
            MeasurementThresholds.Add(CdThresholdsInformation.SetMinThresholdNull(CDProjectSettings.Dispersion));
            MeasurementThresholds.Add(CdThresholdsInformation.SetMinThresholdNull(CDProjectSettings.DispersionAt1550));
            MeasurementThresholds.Add(
                CdThresholdsInformation.SetMinThresholdNull(CDProjectSettings.DispersionCoefficientAt1550));
            MeasurementThresholds.Add(CdThresholdsInformation.SetMinThresholdNull(CDProjectSettings.Slope));
            MeasurementThresholds.Add(CdThresholdsInformation.SetMinThresholdNull(CDProjectSettings.SlopeCoefficient));
        }

        /// <summary>
        /// Each list is filled only while empty. Repeated calls therefore add no duplicates, and
        /// items appended later are kept.
        /// </summary>
        private void InitFilterString()
        {
            if (cdFilterString.Count == 0)
            {
                InitCdFilterString();
            }

            if (locationFilterString.Count == 0)
            {
                locationFilterString.AddRange(CdPmdFilters.GetLocationFilterString());
            }

            if (instrumentFilterString.Count == 0)
            {
                InitInstrumentFilterString();
            }

            if (operatorsFilterString.Count == 0)
            {
                operatorsFilterString.AddRange(CdPmdFilters.GetOperatorFilterString());
            }

            if (jobFilterString.Count == 0)
            {
                jobFilterString.AddRange(CdPmdFilters.GetJobFilterString());
            }
        }

        /// <summary>
        /// Seeds the CD captions with status, identifiers and type. RefreshMeasurementData calls it
        /// again after clearing the list.
        /// </summary>
        private void InitCdFilterString()
        {
            this.cdFilterString.Add(global::Ralsanex.FastReporter.Common.Properties.Resources.Status);
            this.cdFilterString.Add(global::Ralsanex.FastReporter.Common.Properties.Resources.Identifiers);
            this.cdFilterString.Add(global::Ralsanex.FastReporter.Common.Properties.Resources.Type);
        }

        /// <summary>
        /// Both entries are inserted at the TestDateTime index. The second insert pushes the first
        /// one right, so the order becomes serial, model, test date/time. The list must contain
        /// TestDateTime, because IndexOf would return -1 and make Insert throw.
        /// </summary>
        private void InitInstrumentFilterString()
        {
            this.instrumentFilterString.AddRange(CdPmdFilters.GetInstrumentFilterString());
            int index = instrumentFilterString.IndexOf(global::Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
            instrumentFilterString.Insert(index, global::Ralsanex.FastReporter.Common.Properties.Resources.B_A_MODEL);
            instrumentFilterString.Insert(index, global::Ralsanex.FastReporter.Common.Properties.Resources.B_A_SERIAL_NUMBER);
        }

        /// <summary>
        /// Reuses the existing window info and replaces only its plug-specific fields, or creates
        /// the window info on first use. Filter info is republished afterwards because building the
        /// fields appends captions.
        /// </summary>
        private void BuildMeasurementWindowInfo(CDMeasure measure, ThresholdItemCollection lambdaZeroThresholdItem)
        {
            if (this.MeasurementWindowInfo != null)
            {
                this.MeasurementWindowInfo.PlugSpecificFields = BuildSpecializedFieldCollection(measure, lambdaZeroThresholdItem);
            }
            else
            {
                this.MeasurementWindowInfo =
                    CdPmdMeasurementWindowInformation.BuildMeasurementWindowInfo(this,
                        CdMeasurementWindowInformation.BuildMeasurementTypeField(),
                        BuildSpecializedFieldCollection(measure, lambdaZeroThresholdItem));
            }

            AddFilterInfo();
        }

        /// <summary>
        /// The plug fields come in order: lambda-zero and slope columns, dispersion and
        /// coefficient, instrument model and serial, locations, operators.
        /// </summary>
        private FieldCollection BuildSpecializedFieldCollection(CDMeasure measure, ThresholdItemCollection lambdaZeroThresholdItem)
        {
            FieldCollection specializedFieldCollection = new FieldCollection();
            BuildLambdaZeroFields(measure, lambdaZeroThresholdItem, specializedFieldCollection);
            BuildDispersionAndCoefficientFields(measure, specializedFieldCollection);
            BuildInstrumentFields(measure, specializedFieldCollection);
            specializedFieldCollection.Add(new Field("Locations", global::Ralsanex.FastReporter.Common.Properties.Resources.Locations, GetLocations(measure)));
            specializedFieldCollection.Add(new Field("Operators", global::Ralsanex.FastReporter.Common.Properties.Resources.Operators, GetOperators(measure)));
            return specializedFieldCollection;
        }

        /// <summary>
        /// Builds the 1550 nm dispersion and coefficient fields with their thresholds, converts
        /// each into a window column, and adds each caption to the filter list once.
        /// </summary>
        private void BuildDispersionAndCoefficientFields(CDMeasure measure,
            FieldCollection specializedFieldCollection)
        {
            Field dispersionAt15550NmField =
                BuildDispersionAt15550Nm(measure, GetDispersionAt1550Threshold());
            specializedFieldCollection.Add(
                CdMeasurementWindowInformation.ConvertSummaryFieldToMeasurementWindowField(
                    dispersionAt15550NmField));

            if (!cdFilterString.Contains(string.Format(Properties.Resource.DispersionAtWavelength, 1550)))
            {
                cdFilterString.Add(string.Format(Properties.Resource.DispersionAtWavelength, 1550));
            }

            Field coefficientAt15550NmField = BuildCoefficientAt15550Nm(measure, GetDispersionCoefficientAt1550Threshold());
            specializedFieldCollection.Add(
                CdMeasurementWindowInformation.ConvertSummaryFieldToMeasurementWindowField(
                    coefficientAt15550NmField));
            if (!cdFilterString.Contains(string.Format(Properties.Resource.CoefficientAtWavelength, 1550)))
            {
                cdFilterString.Add(string.Format(Properties.Resource.CoefficientAtWavelength, 1550));
            }
        }

        /// <summary>
        /// For each lambda-zero value, this adds the captions, a wavelength column and a slope
        /// column. A slope column with a Fail verdict sets Status to Fail. Captions and columns are
        /// added only when not already present, so repeated builds do not duplicate them.
        /// </summary>
        private void BuildLambdaZeroFields(CDMeasure measure,
            ThresholdItemCollection lambdaZeroThresholdItem, FieldCollection specializedFieldCollection)
        {
            List<CDSignalProcessing.Lambda0> lambdaZeroList = CDSignalProcessing.GetListOfLambdaZero(measure);
            int counter = 0;
            string counterstring = string.Empty;
            foreach (CDSignalProcessing.Lambda0 lambda0 in lambdaZeroList)
            {
                // counterstring stays empty for index 0 and becomes "1", "2" and so on after that.
                // It forms the slope column name.
                SetLambdaZeroColumnCaption(counter, ref counterstring, out string lambda0String, out string slopeString);
                if (!cdFilterString.Contains(lambda0String))
                {
                    cdFilterString.Add(lambda0String);
                }

                if (!cdFilterString.Contains(slopeString))
                {
                    cdFilterString.Add(slopeString);
                }

                // A single coefficient caption with suffix "0" is added however many lambda-zero
                // values exist.
                if (!cdFilterString.Contains(Properties.Resource.Coefficient + "0"))
                {
                    cdFilterString.Add(Properties.Resource.Coefficient + "0");
                }

                Field lambdaZeroColumnField = AddMeasurementWindowLambdaZeroColumn(lambda0, lambda0String);
                if (!specializedFieldCollection.Contains(lambdaZeroColumnField))
                {
                    specializedFieldCollection.Add(CdMeasurementWindowInformation.ConvertSummaryFieldToMeasurementWindowField(lambdaZeroColumnField));
                }

                Field measurementWindowSlopeColumnField = AddMeasurementWindowSlopeColumn(measure, lambdaZeroThresholdItem,
                    counterstring, lambda0, slopeString);
                if (!specializedFieldCollection.Contains(measurementWindowSlopeColumnField))
                {
                    specializedFieldCollection.Add(CdMeasurementWindowInformation.ConvertSummaryFieldToMeasurementWindowField(measurementWindowSlopeColumnField));
                }

                if (measurementWindowSlopeColumnField.Verdict == Verdict.Fail)
                {
                    Status = Verdict.Fail;
                }

                counter++;
            }
        }

        /// <summary>
        /// Adds model and serial for each direction. A missing unit gives empty text.
        /// </summary>
        private static void BuildInstrumentFields(CDMeasure measure, FieldCollection specializedFieldCollection)
        {
            specializedFieldCollection.Add(new Field("A_B_MODEL", global::Ralsanex.FastReporter.Common.Properties.Resources.A_B_MODEL, measure.UnitA?.ModelName ?? string.Empty));

            specializedFieldCollection.Add(new Field("A_B_SERIAL_NUMBER", global::Ralsanex.FastReporter.Common.Properties.Resources.A_B_SERIAL_NUMBER, measure.UnitA?.SerialNumber ?? string.Empty));

            specializedFieldCollection.Add(new Field("B_A_MODEL", global::Ralsanex.FastReporter.Common.Properties.Resources.B_A_MODEL, measure.UnitB?.ModelName ?? string.Empty));

            specializedFieldCollection.Add(new Field("B_A_SERIAL_NUMBER", global::Ralsanex.FastReporter.Common.Properties.Resources.B_A_SERIAL_NUMBER, measure.UnitB?.SerialNumber ?? string.Empty));
        }

        /// <summary>
        /// Joins the two operator names. "Ann" and "Bob" give "Ann; Bob". If A is empty, B is used
        /// as it is, even when null. Equal names give "Ann" once.
        /// </summary>
        private static string GetOperators(CDMeasure measure)
        {
            string returnValue = measure.OperatorA;
            if (string.IsNullOrEmpty(returnValue))
            {
                returnValue = measure.OperatorB;
            }
            else
            {
                if (!string.IsNullOrEmpty(measure.OperatorB) && !returnValue.Equals(measure.OperatorB))
                {
                    returnValue = returnValue + "; " + measure.OperatorB;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Joins location A and B in the same way as GetOperators. A missing FiberInformation takes
        /// the empty-A branch and gives null.
        /// </summary>
        private static string GetLocations(CDMeasure measure)
        {
            string returnValue = measure.FiberInformation?.LocationA;
            if (string.IsNullOrEmpty(returnValue))
            {
                returnValue = measure.FiberInformation?.LocationB;
            }
            else
            {
                if (!string.IsNullOrEmpty(measure.FiberInformation.LocationB) &&
                    !returnValue.Equals(measure.FiberInformation.LocationB))
                {
                    returnValue = returnValue + "; " + measure.FiberInformation.LocationB;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Rounds the wavelength in nanometres away from zero to the Lambda0 precision, then
        /// formats it with exactly that many decimals. For example, with 2 digits 1310.125 becomes
        /// "1310.13".
        /// </summary>
        private Field AddMeasurementWindowLambdaZeroColumn(CDSignalProcessing.Lambda0 lambda0,
            string lambda0String)
        {
            double lambdaZero = Math.Round(lambda0.LamdbaZero * Math.Pow(10, 9), cdSignificantDigit.Lambda0, MidpointRounding.AwayFromZero);
            Field field = new Field("Lambda Zero", lambda0String, lambdaZero.ToString("F" + cdSignificantDigit.Lambda0));
            return field;
        }

        /// <summary>
        /// Computes the slope like BuildLambdaZero, but rounds to the lambda-zero slope precision
        /// instead of 4 or 6 decimals and leaves the unit empty. The threshold passed in gives the
        /// column its verdict, which BuildLambdaZeroFields checks for Fail.
        /// </summary>
        private Field AddMeasurementWindowSlopeColumn(CDMeasure measure, ThresholdItemCollection lambdaZeroThresholdItem, string counter, CDSignalProcessing.Lambda0 lambda0,
            string slopeString)
        {
            Field field;
            if (CdPmdFileProcessing.CdPmdPlugSettings.Coefficient)
            {
                field = new Field("Slope" + counter, slopeString,
                    Math.Round(
                        lambda0.DispersionSlopeAtLambdaZero / measure.FiberLength.Value * Math.Pow(10, 3) *
                        Math.Pow(10, -6), cdSignificantDigit.DispersionSlopeAtLambdaZero), string.Empty,
                    (ushort)cdSignificantDigit.DispersionSlopeAtLambdaZero, lambdaZeroThresholdItem);
            }
            else
            {
                field = new Field("Slope" + counter, slopeString,
                    Math.Round(lambda0.DispersionSlopeAtLambdaZero * Math.Pow(10, -6),
                        cdSignificantDigit.DispersionSlopeAtLambdaZero), string.Empty,
                    (ushort)cdSignificantDigit.DispersionSlopeAtLambdaZero, lambdaZeroThresholdItem);
            }

            return field;
        }

        /// <summary>
        /// Index 0 gives the bare Lambda0 caption and the slope caption with suffix "0". Index 2
        /// gives Lambda0 with suffix "[2]", the slope caption with suffix "0[2]", and sets counter
        /// to "2".
        /// </summary>
        private static void SetLambdaZeroColumnCaption(int i, ref string counter, out string lambda0String, out string slopeString)
        {
            if (i > 0)
            {
                counter = i.ToString();
                lambda0String = Properties.Resource.Lambda0 + "[" + i.ToString() + "]";
                slopeString = Properties.Resource.Slope + "0" + "[" + i.ToString() + "]";
            }
            else
            {
                lambda0String = Properties.Resource.Lambda0;
                slopeString = Properties.Resource.Slope + "0";
            }
        }

        /// <summary>
        /// The "CD" entry always points at the current cdFilterString. The other four categories
        /// are added only when missing and keep their first list instance.
        /// </summary>
        private void AddFilterInfo()
        {
            FilterInfo["CD"] = cdFilterString;
            if (!FilterInfo.ContainsKey(Properties.Resource.Measurement_Location))
            {
                FilterInfo.Add(Properties.Resource.Measurement_Location, locationFilterString);
            }

            if (!FilterInfo.ContainsKey(Properties.Resource.MeasurementInstruments))
            {
                FilterInfo.Add(Properties.Resource.MeasurementInstruments, instrumentFilterString);
            }

            if (!FilterInfo.ContainsKey(Properties.Resource.MeasurementOperators))
            {
                FilterInfo.Add(Properties.Resource.MeasurementOperators, operatorsFilterString);
            }

            if (!FilterInfo.ContainsKey(Properties.Resource.MeasurementJob))
            {
                FilterInfo.Add(Properties.Resource.MeasurementJob, jobFilterString);
            }
        }

        /// <summary>
        /// Builds a fresh table and evaluates it against the maximum-dispersion threshold. Only one
        /// table is kept: any existing first entry is removed before the new table is added.
        /// </summary>
        private void BuildCdTable(CDMeasure measure)
        {
            ThresholdItemCollection thresholdMaximumDispersionList = new ThresholdItemCollection();
            if (MeasurementThresholds.Count > 0)
            {
                thresholdMaximumDispersionList.Add(MeasurementThresholds[Properties.Resource.DispersionThresholdName]);
            }

            var buildCDResultTable = new BuildCDResultTable(measure);

            if (MeasurementResultData.Count > 0)
            {
                MeasurementResultData.RemoveAt(0);
            }

            MeasurementResultData.Add(buildCDResultTable.BuildCDTable(measure,
                CdPmdFileProcessing.CdPmdPlugSettings.TableWaveLength, thresholdMaximumDispersionList, false));
        }

        #region Setting changes

        /// <summary>
        /// The precision is derived from the measure, so it can change after a fit or range edit.
        /// </summary>
        private static CDSignificantNumber GetSignificantNumber(CDMeasure measure)
        {
            return CDSignificantNumber.GetSignificantNumber(measure);
        }

        /// <summary>
        /// Stores the analysis start in metres on the measure and returns the same instance.
        /// </summary>
        private CDMeasure SetAnalysisRangeFirstWavelength(CDMeasure cdMeasure, double value)
        {
            cdMeasure.AnalysisRangeFirstWavelength = value;
            return cdMeasure;
        }

        /// <summary>
        /// Stores the analysis end in metres on the measure and returns the same instance.
        /// </summary>
        private CDMeasure SetAnalysisRangeLastWavelength(CDMeasure cdMeasure, double value)
        {
            cdMeasure.AnalysisRangeLastWavelength = value;
            return cdMeasure;
        }

        /// <summary>
        /// The new length in metres goes through the signal processing, which applies it to the
        /// measure. The file is then marked modified.
        /// </summary>
        private CDMeasure SetFiberLength(CDMeasure cdMeasure, double value)
        {
            CDSignalProcessing.ChangeFiberLength(cdMeasure, value);
            TestFile.IsModified = true;
            return cdMeasure;
        }

        /// <summary>
        /// The three ITU labels are mapped directly, and any other label keeps the current type.
        /// SetDifferentFiberType then checks the localized labels. The file is marked modified even
        /// when no label matched.
        /// </summary>
        private CDMeasure SetFiberType(CDMeasure cdMeasure, string value)
        {
            cdMeasure.FiberType = value switch
            {
                "G.652 NDSF" => FiberType.G652NondispersionShifted,
                "G.653 DSF" => FiberType.G653DispersionShifted,
                "G.655 NZDSF" => FiberType.G655NonzeroDispersionShifted,
                _ => cdMeasure.FiberType
            };

            SetDifferentFiberType(cdMeasure, value);
            TestFile.IsModified = true;
            return cdMeasure;
        }

        /// <summary>
        /// Maps the localized labels: Custom to Unknown, Compensating, Flattened, Amplified and
        /// G.656. Other values leave the type unchanged.
        /// </summary>
        private void SetDifferentFiberType(CDMeasure cdMeasure, string value)
        {
            if (value == global::Ralsanex.FastReporter.CdPmd.Properties.Resources.Custom)
            {
                cdMeasure.FiberType = FiberType.Unknown;
            }
            else if (value == Properties.Resource.CompensatingFiber)
            {
                cdMeasure.FiberType = FiberType.Compensating;
            }
            else if (value == Properties.Resource.FlattenedFiber)
            {
                cdMeasure.FiberType = FiberType.Flattened;
            }
            else if (value == Properties.Resource.AmplifiedLinks)
            {
                cdMeasure.FiberType = FiberType.Amplified;
            }
            else if (value == Properties.Resource.G656WidebandNZDSF)
            {
                cdMeasure.FiberType = FiberType.G656WidebandNonzeroDispersionShifted;
            }
        }

        /// <summary>
        /// Picks a fit from the fiber-type label. Custom, flattened and amplified fibers use cubic.
        /// G.653, G.655, G.656 and compensating fibers use quadratic. G.652 uses three-term
        /// Sellmeier. The file is marked modified unless a fit failed for lack of RGD points, which
        /// lets UpdateSummaryFiberType revert the type.
        /// </summary>
        private CDMeasure SetCdFitEquation(CDMeasure cdMeasure, string value)
        {
            if (value == global::Ralsanex.FastReporter.CdPmd.Properties.Resources.Custom ||
                value == Properties.Resource.FlattenedFiber ||
                value == Properties.Resource.AmplifiedLinks)
            {
                SetCdFitEquationForCubic(cdMeasure);
            }
            else if (value == "G.653 DSF" || value == "G.655 NZDSF" ||
                     value == Properties.Resource.G656WidebandNZDSF ||
                     value == Properties.Resource.CompensatingFiber)
            {
                SetCdFitEquationForQuadratic(cdMeasure);
            }
            else if (value == "G.652 NDSF")
            {
                SetCdFitEquationForThreeTermSellmeier(cdMeasure);
            }

            if (!isLessRgdData)
            {
                TestFile.IsModified = true;
            }

            return cdMeasure;
        }

        /// <summary>
        /// Refits only with more than three RGD points. With three or fewer, the fit stays as it
        /// was and the flag records the failure.
        /// </summary>
        private void SetCdFitEquationForThreeTermSellmeier(CDMeasure cdMeasure)
        {
            if (cdMeasure.RgdDatas.Count > 3)
            {
                CDSignalProcessing.ChangeCDFitEquation(
                    cdMeasure, CDEquationFit.ThreeTermSellmeier);
            }
            else
            {
                isLessRgdData = true;
            }
        }

        /// <summary>
        /// Quadratic variant of the same rule: more than three RGD points are required.
        /// </summary>
        private void SetCdFitEquationForQuadratic(CDMeasure cdMeasure)
        {
            if (cdMeasure.RgdDatas.Count > 3)
            {
                CDSignalProcessing.ChangeCDFitEquation(
                    cdMeasure, CDEquationFit.Quadratic);
            }
            else
            {
                isLessRgdData = true;
            }
        }

        /// <summary>
        /// Cubic variant of the same rule: more than three RGD points are required.
        /// </summary>
        private void SetCdFitEquationForCubic(CDMeasure cdMeasure)
        {
            if (cdMeasure.RgdDatas.Count > 3)
            {
                CDSignalProcessing.ChangeCDFitEquation(
                    cdMeasure, CDEquationFit.Cubic);
            }
            else
            {
                isLessRgdData = true;
            }
        }

        /// <summary>
        /// Takes either a fit name or a fiber-type label and applies the matching equation. For
        /// CDPMD files, logarithmic and linear return at once, without marking the file or asking
        /// for a graph update. All other paths finish in CheckLessRgdData.
        /// </summary>
        private CDMeasure SetRgdDataFit(CDMeasure cdMeasure, string value, ref bool updateGraph)
        {
            var fitType = cdMeasure.Fit.Type;
            if (value == Properties.Resource.FiveTermSellmeier)
            {
                SetRgdDataFitForFiveTermSellmeier(cdMeasure, fitType);
            }
            else if (value == Properties.Resource.dfLambdaLog)
            {
                if (this.TestFile.FileType == "CDPMD")
                {
                    return cdMeasure;
                }

                SetRgdDataFitForLogarithmic(cdMeasure, fitType);
            }
            else if (value == Properties.Resource.Cubic)
            {
                SetRgdDataFitForCubic(cdMeasure, fitType);
            }
            else if (value == Properties.Resource.Linear)
            {
                if (this.TestFile.FileType == "CDPMD")
                {
                    return cdMeasure;
                }

                SetRgdDataFitForLinear(cdMeasure, fitType);
            }
            else if (value == Properties.Resource.ThreeTermSellmeier)
            {
                SetRgdDataFitForThreeTermSellmeier(cdMeasure, fitType);
            }
            else if (value == Properties.Resource.Quadratic)
            {
                SetRgdDataFitForQuadratic(cdMeasure, fitType);
            }
            else if (value == global::Ralsanex.FastReporter.CdPmd.Properties.Resources.Custom || value == Properties.Resource.FlattenedFiber ||
                     value == Properties.Resource.AmplifiedLinks)
            {
                ChangeCdFitEquationForCubic(cdMeasure, fitType);
            }
            else if (value == "G.653 DSF" || value == "G.655 NZDSF" ||
                     value == Properties.Resource.G656WidebandNZDSF || value == Properties.Resource.CompensatingFiber)
            {
                ChangeCdFitEquationForQuardatic(cdMeasure, fitType);
            }
            else if (value == "G.652 NDSF")
            {
                ChangeCdFitEquationForThreeTermSellmeier(cdMeasure, fitType);
            }

            // Marks the file modified and requests a graph rebuild only when the fit was applied.
            CheckLessRgdData(ref updateGraph);

            return cdMeasure;
        }

        /// <summary>
        /// Does nothing while isLessRgdData is set. Otherwise it marks the file modified and sets
        /// updateGraph, which makes RefreshMeasurementData rebuild the table.
        /// </summary>
        private void CheckLessRgdData(ref bool updateGraph)
        {
            if (isLessRgdData)
            {
                return;
            }

            TestFile.IsModified = true;
            updateGraph = true;
        }

        /// <summary>
        /// Sets the new type, then refits with more than three RGD points. Otherwise it restores
        /// the previous type and sets the flag, so the displayed fit stays as it was.
        /// </summary>
        private void ChangeCdFitEquationForThreeTermSellmeier(CDMeasure cdMeasure, CDEquationFit fitType)
        {
            cdMeasure.Fit.Type = CDEquationFit.ThreeTermSellmeier;
            if (cdMeasure.RgdDatas.Count > 3)
            {
                CDSignalProcessing.ChangeCDFitEquation(
                    cdMeasure, CDEquationFit.ThreeTermSellmeier);
            }
            else
            {
                cdMeasure.Fit.Type = fitType;
                isLessRgdData = true;
            }
        }

        /// <summary>
        /// Quadratic variant of the same set, refit or restore pattern.
        /// </summary>
        private void ChangeCdFitEquationForQuardatic(CDMeasure cdMeasure, CDEquationFit fitType)
        {
            cdMeasure.Fit.Type = CDEquationFit.Quadratic;
            if (cdMeasure.RgdDatas.Count > 3)
            {
                CDSignalProcessing.ChangeCDFitEquation(cdMeasure,
                    CDEquationFit.Quadratic);
            }
            else
            {
                cdMeasure.Fit.Type = fitType;
                isLessRgdData = true;
            }
        }

        /// <summary>
        /// Cubic variant of the same set, refit or restore pattern.
        /// </summary>
        private void ChangeCdFitEquationForCubic(CDMeasure cdMeasure, CDEquationFit fitType)
        {
            cdMeasure.Fit.Type = CDEquationFit.Cubic;

            if (cdMeasure.RgdDatas.Count > 3)
            {
                CDSignalProcessing.ChangeCDFitEquation(cdMeasure,
                    CDEquationFit.Cubic);
            }
            else
            {
                cdMeasure.Fit.Type = fitType;
                isLessRgdData = true;
            }
        }

        /// <summary>
        /// Quadratic chosen by name: refits with more than three points, otherwise restores the
        /// previous type.
        /// </summary>
        private void SetRgdDataFitForQuadratic(CDMeasure cdMeasure,
            CDEquationFit fitType)
        {
            cdMeasure.Fit.Type = CDEquationFit.Quadratic;
            if (cdMeasure.RgdDatas.Count > 3)
            {
                CDSignalProcessing.ChangeCDFitEquation(cdMeasure,
                    CDEquationFit.Quadratic);
            }
            else
            {
                cdMeasure.Fit.Type = fitType;
                isLessRgdData = true;
            }
        }

        /// <summary>
        /// Three-term Sellmeier chosen by name, with the same more-than-three-points rule.
        /// </summary>
        private void SetRgdDataFitForThreeTermSellmeier(CDMeasure cdMeasure,
            CDEquationFit fitType)
        {
            cdMeasure.Fit.Type = CDEquationFit.ThreeTermSellmeier;
            if (cdMeasure.RgdDatas.Count > 3)
            {
                CDSignalProcessing.ChangeCDFitEquation(
                    cdMeasure, CDEquationFit.ThreeTermSellmeier);
            }
            else
            {
                cdMeasure.Fit.Type = fitType;
                isLessRgdData = true;
            }
        }

        /// <summary>
        /// Fewer than three points restores the type at once. SingleEndedCD then returns with the
        /// type left as set and no refit. Other measures refit only with more than three points.
        /// Traces: 2 points gives the old type and the flag. Single-ended with 5 points gives
        /// Linear without a refit. Dual-ended with 3 points gives the old type and the flag.
        /// </summary>
        private void SetRgdDataFitForLinear(CDMeasure cdMeasure,
            CDEquationFit fitType)
        {
            cdMeasure.Fit.Type = CDEquationFit.Linear;

            if (cdMeasure.RgdDatas.Count < 3)
            {
                cdMeasure.Fit.Type = fitType;
                isLessRgdData = true;
            }

            if (cdMeasure is SingleEndedCD)
            {
                return;
            }

            if (cdMeasure.RgdDatas.Count > 3)
            {
                CDSignalProcessing.ChangeCDFitEquation(cdMeasure,
                    CDEquationFit.Linear);
            }
            else
            {
                cdMeasure.Fit.Type = fitType;
                isLessRgdData = true;
            }
        }

        /// <summary>
        /// Cubic chosen by name: refits with more than three points, otherwise restores the
        /// previous type.
        /// </summary>
        private void SetRgdDataFitForCubic(CDMeasure cdMeasure,
            CDEquationFit fitType)
        {
            cdMeasure.Fit.Type = CDEquationFit.Cubic;

            if (cdMeasure.RgdDatas.Count > 3)
            {
                CDSignalProcessing.ChangeCDFitEquation(cdMeasure,
                    CDEquationFit.Cubic);
            }
            else
            {
                cdMeasure.Fit.Type = fitType;
                isLessRgdData = true;
            }
        }

        /// <summary>
        /// Same as linear: fewer than three points restores the type, and single-ended measures
        /// stop before any refit. Other measures refit only with more than three points, so exactly
        /// three also restores the type.
        /// </summary>
        private void SetRgdDataFitForLogarithmic(CDMeasure cdMeasure,
            CDEquationFit fitType)
        {
            cdMeasure.Fit.Type = CDEquationFit.Logarithmic;

            if (cdMeasure.RgdDatas.Count < 3)
            {
                cdMeasure.Fit.Type = fitType;
                isLessRgdData = true;

            }

            if (cdMeasure is SingleEndedCD)
            {
                return;
            }


            if (cdMeasure.RgdDatas.Count > 3)
            {
                CDSignalProcessing.ChangeCDFitEquation(cdMeasure,
                    CDEquationFit.Logarithmic);
            }
            else
            {
                cdMeasure.Fit.Type = fitType;
                isLessRgdData = true;
            }
        }

        /// <summary>
        /// Five-term Sellmeier chosen by name: refits with more than three points, otherwise
        /// restores the previous type.
        /// </summary>
        private void SetRgdDataFitForFiveTermSellmeier(CDMeasure cdMeasure,
            CDEquationFit fitType)
        {
            cdMeasure.Fit.Type = CDEquationFit.FiveTermSellmeier;

            if (cdMeasure.RgdDatas.Count > 3)
            {
                CDSignalProcessing.ChangeCDFitEquation(
                cdMeasure, CDEquationFit.FiveTermSellmeier);
            }
            else
            {
                cdMeasure.Fit.Type = fitType;
                isLessRgdData = true;
            }
        }

        #endregion

        /// <summary>
        /// Applies an identification edit to this measurement first, with comments allowed. The
        /// edit is then copied to every other measurement of the same file, skipping this one by
        /// measurement id. Measurements without built data are built first so their field lookups
        /// succeed.
        /// </summary>
        private void UpdateFieldFromFile(Field field)
        {
            // Threshold edits are handled by ApplyThreshold, not copied to other measurements.
            if (field.Name == "Threshold")
            {
                return;
            }

            // isCommentsUpdate is true only for this instance, so comments are never copied to the
            // other measurements.
            UpdateOpticalData(this, ((CDMeasure)MeasurementReaderObject).Link, field, true);
            foreach (IMeasurement cdMeasurement in TestFile.Measurements)
            {
                if (MeasurementWindowInfo.MeasurementId.Value == cdMeasurement.MeasurementWindowInfo.MeasurementId.Value)
                {
                    continue;
                }

                if (cdMeasurement.MeasurementData == null || cdMeasurement.MeasurementData.Count == 0)
                {
                    cdMeasurement.BuildMeasurementData();
                }

                UpdateOpticalData(cdMeasurement, ((CDMeasure)MeasurementReaderObject).Link, field, false);
            }
        }

        /// <summary>
        /// Fiber ID edits go to UpdateFiberId. For other measurements they are skipped when that
        /// measurement has no link. Every other field goes through the name switch. The test file
        /// is marked modified in both cases.
        /// </summary>
        private void UpdateOpticalData(IMeasurement measurement, Guid linkId, Field field, bool isCommentsUpdate)
        {
            if (field.Name == "Fiber ID" || field.Name == "Identifiers1")
            {
                if (!isCommentsUpdate && ((CDMeasure)measurement.MeasurementReaderObject).Link == Guid.Empty)
                {
                    return;
                }

                linkId = UpdateFiberId(measurement, linkId, field);
            }
            else
            {
                UpdateOpticalData(measurement, field, isCommentsUpdate);
            }

            TestFile.IsModified = true;
        }

        /// <summary>
        /// Routes by field name. Both the identifier names and the plain caption names lead to the
        /// same updater. Unknown names do nothing, but the measurement is still queued for refresh.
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

                case "Identifiers2":
                case "Location A":
                    UpdateLocationA(measurement, field);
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

            measurementWindowServices.MeasurementsToRefresh.Add(measurement);
        }

        /// <summary>
        /// Comments change only on the measurement being edited. Both the displayed field and the
        /// measure's Comment are updated.
        /// </summary>
        private static void UpdateComments(IMeasurement measurement, Field field, bool isCommentsUpdate)
        {
            if (!isCommentsUpdate)
            {
                return;
            }

            measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                .GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.AdditionalInformation]
                .Fields["Comments"].Value = (System.Object)field.Value;
            ((CDMeasure)measurement.MeasurementReaderObject).Comment = (System.String)field.Value;
        }

        /// <summary>
        /// Updates the Operator B field and the measure. It then rebuilds the "Operators" column
        /// from the display values of A and B, so the column matches the identification group.
        /// </summary>
        private static void UpdateOperatorB(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                .GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification]
                .Fields["Operator B"].Value = field.Value;

            string operatornameB = field.DisplayValue;
            string operatorNameA =
                measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                    .GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification]
                    .Fields["Operator A"].DisplayValue;
            ((CDMeasure)measurement.MeasurementReaderObject).OperatorB = operatornameB;
            measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value =
                CdPmdFileProcessing.GetSemicolonSepString(operatorNameA, operatornameB);
        }

        /// <summary>
        /// Updates Identifiers3 and the measure's LocationB, creating FiberInformation if needed.
        /// It then rebuilds the "Locations" column from the display values of A and B, and
        /// refreshes the identifier text.
        /// </summary>
        private void UpdateLocationB(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].
                GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].
                Fields["Identifiers3"].Value = field.Value;

            string locationB = field.DisplayValue;
            string locationA = measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].
                GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].
                Fields["Identifiers2"].DisplayValue;
            CDMeasure cdMeasure = (CDMeasure)measurement.MeasurementReaderObject;
            cdMeasure.FiberInformation ??= new FiberInformation();

            cdMeasure.FiberInformation.LocationB = locationB;
            measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                CdPmdFileProcessing.GetSemicolonSepString(locationA, locationB);
            UpdateIdentifierData(measurement);
        }

        /// <summary>
        /// The measurement's "Identifiers" text is computed from this instance. The file window's
        /// "Identifiers" is computed from the file's first measurement, and only when that window
        /// has plug-specific fields.
        /// </summary>
        private void UpdateIdentifierData(IMeasurement measurement)
        {
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                Utilities.GetIdentifiers(this);

            if (measurement.TestFile.FileWindowInfo != null)
            {
                if (TestFile.FileWindowInfo.PlugSpecificFields != null &&
                    TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                {
                    measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                        Utilities.GetIdentifiers(TestFile.Measurements[0]);
                }
            }
        }

        /// <summary>
        /// Mirror of UpdateOperatorB: writes Operator A and recombines both names into the
        /// "Operators" column.
        /// </summary>
        private static void UpdateOperatorA(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                .GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification]
                .Fields["Operator A"].Value = field.Value;

            string operatorNameA = field.DisplayValue;
            string operatorNameB =
                measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                    .GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification]
                    .Fields["Operator B"].DisplayValue;
            ((CDMeasure)measurement.MeasurementReaderObject).OperatorA = operatorNameA;
            measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value =
                CdPmdFileProcessing.GetSemicolonSepString(operatorNameA, operatorNameB);
        }

        /// <summary>
        /// Mirror of UpdateLocationB: writes Identifiers2 and LocationA, then recombines the
        /// "Locations" column.
        /// </summary>
        private void UpdateLocationA(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].
                Fields["Identifiers2"].Value = field.Value;

            string locationA = field.DisplayValue;
            string locationB = measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].
                Fields["Identifiers3"].DisplayValue;
            CDMeasure cdMeasure = (CDMeasure)measurement.MeasurementReaderObject;
            cdMeasure.FiberInformation ??= new FiberInformation();

            cdMeasure.FiberInformation.LocationA = locationA;
            measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                CdPmdFileProcessing.GetSemicolonSepString(locationA, locationB);
            UpdateIdentifierData(measurement);
        }

        /// <summary>
        /// Writes the company to the field, to the job information (created if missing) and to the
        /// window's Company id field.
        /// </summary>
        private static void UpdateCompany(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].
                GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].
                Fields["Company"].Value = field.Value;

            CDMeasure cdMeasure = (CDMeasure)measurement.MeasurementReaderObject;
            cdMeasure.JobInformation ??= new JobInformation();

            cdMeasure.JobInformation.CompanyName = (string)field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = (string)field.Value;
        }

        /// <summary>
        /// Writes the customer to the field, the job information and the window's Customer id
        /// field.
        /// </summary>
        private static void UpdateCustomer(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].
                GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].
                Fields["Customer"].Value = field.Value;

            CDMeasure cdMeasure = (CDMeasure)measurement.MeasurementReaderObject;
            cdMeasure.JobInformation ??= new JobInformation();

            cdMeasure.JobInformation.CustomerName = (string)field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = (string)field.Value;
        }

        /// <summary>
        /// Writes the cable ID to Identifiers0 and the measure. It refreshes the identifier text
        /// and recomputes this instance's matching identifiers, because the cable ID takes part in
        /// matching.
        /// </summary>
        private void UpdateCableId(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].
                GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].
                Fields["Identifiers0"].Value = field.Value;

            CDMeasure cdMeasure = (CDMeasure)measurement.MeasurementReaderObject;
            cdMeasure.CableInformation ??= new CableInformation();

            cdMeasure.CableInformation.Id = field.DisplayValue;
            UpdateIdentifierData(measurement);
            UpdateMatchingIdentifiers();
        }

        /// <summary>
        /// Writes the job ID to the field, the job information and the window's Job ID id field.
        /// </summary>
        private static void UpdateJobId(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].
                GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].
                Fields["Job ID"].Value = field.Value;

            CDMeasure cdMeasure = (CDMeasure)measurement.MeasurementReaderObject;
            cdMeasure.JobInformation ??= new JobInformation();

            cdMeasure.JobInformation.Id = (string)field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = (string)field.Value;
        }

        /// <summary>
        /// Does nothing when the fiber ID is unchanged or the measurement's link differs from
        /// linkId, so only linked measurements share a fiber ID. Otherwise it writes the new ID,
        /// queues the measurement for refresh, rebuilds all of its data and recomputes the matching
        /// identifiers. linkId is returned unchanged.
        /// </summary>
        private Guid UpdateFiberId(IMeasurement measurement, Guid linkId, Field field)
        {
            CDMeasure cdMeasure = (CDMeasure)measurement.MeasurementReaderObject;
            cdMeasure.FiberInformation ??= new FiberInformation();

            if (((CDMeasure)measurement.MeasurementReaderObject).FiberInformation.Id == field.DisplayValue || linkId != ((CDMeasure)measurement.MeasurementReaderObject).Link)
            {
                return linkId;
            }

            // Builds the data first, so the Identifiers group exists before it is written.
            if (measurement.MeasurementData.Count == 0)
            {
                measurement.BuildMeasurementData();
            }

            measurement.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].
                GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.Identifiers].
                Fields["Identifiers1"].Value = field.Value;

            cdMeasure.FiberInformation ??= new FiberInformation();

            cdMeasure.FiberInformation.Id = field.DisplayValue;
            UpdateIdentifierData(measurement);
            measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            measurement.BuildMeasurementData();
            UpdateMatchingIdentifiers();

            return linkId;
        }

        /// <summary>
        /// With no threshold applied, the verdict is Unknown. Otherwise it is derived from the
        /// Results and then the Lambda0 field verdicts, when data exists. Status is not reset here,
        /// so an earlier Fail remains. The window status text is updated in both cases.
        /// </summary>
        private void SetMeasurementStatus()
        {
            if (!IsAnyThresholdApply())
            {
                Status = Verdict.Unknown;
                MeasurementWindowInfo.Status.Value = GetStatus(Status);
            }
            else
            {
                if (MeasurementData.Count > 0)
                {
                    SetMeasurementStatusFromFieldStatus();
                }

                MeasurementWindowInfo.Status.Value = GetStatus(Status);
            }
        }

        /// <summary>
        /// True when any item's IsApplyMax value is true. Every item is cast to
        /// ThresholdItemMinMax, so the set must hold only that type.
        /// </summary>
        private bool IsAnyThresholdApply()
        {
            return MeasurementThresholds.Any(thresholdItem => (bool)((Contracts.Classes.ThresholdItemMinMax)thresholdItem).IsApplyMax.Value);
        }

        /// <summary>
        /// Checks Results first and Lambda0 only while not failed, because nothing can lift a Fail.
        /// </summary>
        private void SetMeasurementStatusFromFieldStatus()
        {
            if (Status != Verdict.Fail)
            {
                SetStatusFromGroupFields(
                    MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Results]);
            }

            if (Status != Verdict.Fail)
            {
                SetStatusFromGroupFields(this.MeasurementData[Properties.Resource.Summary].GroupsList[Properties.Resource.Lambda0]);
            }
        }

        /// <summary>
        /// Keeps the first Good RGD point inside the analysis range as the low bound and the last
        /// Good one as the high bound. RGD wavelengths are rounded to their own precision in nm;
        /// the range ends are rounded to whole nm. For a 1500–1600 nm range with Good points at
        /// 1510, 1550 and 1590, low is 1510e-9 m and high 1590e-9 m. The high bound is simply the
        /// last Good point in collection order.
        /// </summary>
        private void SetLowerAndHigherWaveLength(CDMeasure cdMeasure)
        {
            RgdDataCollection rgdDatas = GetRgdData(cdMeasure);

            // Reset to NaN, so when no point qualifies, IsLambda0Valid accepts every value.
            lowWavelength = Double.NaN;
            highWavelength = Double.NaN;

            foreach (RgdData rgdData in rgdDatas)
            {
                if (Math.Round(rgdData.Wavelength * 1e+009, (int)cdSignificantDigit.RgdDataSignificantNumber.RgdDataWavelength) >=
                    Math.Round(cdMeasure.AnalysisRangeFirstWavelength * 1e+009, 0) &&
                    Math.Round(rgdData.Wavelength * 1e+009, (int)cdSignificantDigit.RgdDataSignificantNumber.RgdDataWavelength) <=
                       Math.Round(cdMeasure.AnalysisRangeLastWavelength * 1e+009, 0))
                {
                    if (rgdData.State == RgdState.Good && Double.IsNaN(lowWavelength))
                    {
                        lowWavelength = rgdData.Wavelength;
                    }

                    if (rgdData.State == RgdState.Good)
                    {
                        highWavelength = rgdData.Wavelength;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the RGD points for the analysis range at the measured wavelengths.
        /// </summary>
        private static RgdDataCollection GetRgdData(CDMeasure cdMeasure)
        {
            return CDSignalProcessing.GetRgdDatas(cdMeasure, cdMeasure.AnalysisRangeFirstWavelength, cdMeasure.AnalysisRangeLastWavelength, CDDisplayWavelength.measureWavelength);
        }

        /// <summary>
        /// Takes nanometres and compares in metres, allowing 1e-7 m (100 nm) beyond each bound.
        /// With bounds 1510–1590 nm, 1420 nm is valid and 1400 nm is not. Both bounds NaN means
        /// valid. If only one bound is NaN, the comparison with it is false and the result is
        /// false.
        /// </summary>
        private bool IsLambda0Valid(double lambda0)
        {
            if (Double.IsNaN(lowWavelength) && Double.IsNaN(highWavelength))
            {
                return true;
            }

            double waveLength = lambda0 * Math.Pow(10, -9);
            if (waveLength >= (lowWavelength - 0.0000001) && waveLength <= (highWavelength + 0.0000001))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears the less-data flag, applies the edit by field name, and always refreshes
        /// afterwards. The table is rebuilt only when an edit set updateGraph. Fiber-length edits
        /// are ignored for SingleEndedCD. Other measures convert the edited value from its unit
        /// back to metres.
        /// </summary>
        private CDMeasure UpdateSummaryFields(Field field, CDMeasure cdMeasure)
        {
            bool updateGraph = false;
            isLessRgdData = false;
            switch (field.Name)
            {
                case "Results from":
                    UpdateSummaryResultsFrom(field, ref cdMeasure, ref updateGraph);
                    break;

                case "Results to":
                    UpdateSummaryResultsTo(field, ref cdMeasure, ref updateGraph);
                    break;

                case "Fiber length":
                    if (cdMeasure is SingleEndedCD)
                    {
                        break;
                    }

                    cdMeasure = SetFiberLength(cdMeasure, CdPmdFileProcessing.TransformValueToMeters((double)field.Value, CdPmdFileProcessing.GetEnumUnit(field.Unit)));
                    break;

                case "Fiber type":
                    UpdateSummaryFiberType(field, ref cdMeasure);
                    break;

                case "RGD data fit":
                    cdMeasure = SetRgdDataFit(cdMeasure, field.Value.ToString(), ref updateGraph);
                    break;
            }

            RefreshMeasurementData(cdMeasure, updateGraph);
            return cdMeasure;
        }

        /// <summary>
        /// Order matters here. The slope threshold is looked up first. The CD captions are reset so
        /// the window-info rebuild can add the current lambda-zero captions again. The summary
        /// comes next, the table only on request, then the groups are stored, and the status is
        /// recomputed from them last.
        /// </summary>
        private void RefreshMeasurementData(CDMeasure cdMeasure, bool updateGraph)
        {
            string thresholdString = CdPmdFileProcessing.CdPmdPlugSettings.Coefficient ? Properties.Resource.SlopeCoefficientAtLambdaZero : Properties.Resource.SlopeAtLambdaZero;

            ThresholdItemCollection lambdaZeroThresholdItem = new ThresholdItemCollection
            {
                MeasurementThresholds[thresholdString]
            };

            // Clearing keeps captions of lambda-zero values that no longer exist from staying in
            // the filter list.
            cdFilterString.Clear();
            this.InitCdFilterString();

            this.BuildMeasurementWindowInfo(cdMeasure, lambdaZeroThresholdItem);
            this.BuildSummaryInformation(cdMeasure, string.Empty);

            if (updateGraph)
            {
                this.BuildCdTable(cdMeasure);
            }

            this.FillMeasurementData();

            SetMeasurementStatus();
        }

        /// <summary>
        /// Keeps the previous fiber type. If the fit for the new type could not be applied, the
        /// type is restored, so the type and the fit do not disagree.
        /// </summary>
        private void UpdateSummaryFiberType(Field field, ref CDMeasure cdMeasure)
        {
            var type = cdMeasure.FiberType;
            cdMeasure = SetFiberType(cdMeasure, field.Value.ToString());

            cdMeasure = SetCdFitEquation(cdMeasure, field.Value.ToString());

            if (this.isLessRgdData)
            {
                cdMeasure.FiberType = type;
            }
        }

        /// <summary>
        /// Stores the new end in metres. If the new end is below "Results from", the start moves
        /// too: with from 1530 and to set to 1500, both become 1500e-9 m. The value is compared
        /// with the "Acqisition to" field from GroupsList[1]. When the table uses measured
        /// wavelengths, the graph is refreshed only if the end lies within acquisition; in other
        /// table modes it always is.
        /// </summary>
        private void UpdateSummaryResultsTo(Field field, ref CDMeasure cdMeasure, ref bool updateGraph)
        {
            cdMeasure = this.SetAnalysisRangeLastWavelength(cdMeasure,
                (double)field.Value * Math.Pow(10, -9));

            // Reads "Results from" from GroupsList[2], which relies on the summary group order.
            if ((double)field.Value < (double)this.MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["Results from"].Value)
            {
                cdMeasure = this.SetAnalysisRangeFirstWavelength(cdMeasure,
                    (double)field.Value * Math.Pow(10, -9));
            }

            if (CdPmdFileProcessing.CdPmdPlugSettings.TableWaveLength == "measureWavelength")
            {
                if ((double)field.Value <= (double)this.MeasurementData[Properties.Resource.Summary].GroupsList[1].Fields["Acqisition to"].Value)
                {
                    updateGraph = true;
                }
            }
            else
            {
                updateGraph = true;
            }

            // The setting keeps the nanometre value as entered.
            cdMeasure.SettingAcquisitionRangeLastWavelength = (double)field.Value;
            TestFile.IsModified = true;
        }

        /// <summary>
        /// Mirror of UpdateSummaryResultsTo. A start above "Results to" moves the end up to it, and
        /// the graph is refreshed only when the start is at or after the acquisition start in
        /// measured-wavelength mode.
        /// </summary>
        private void UpdateSummaryResultsFrom(Field field, ref CDMeasure cdMeasure, ref bool updateGraph)
        {
            cdMeasure = this.SetAnalysisRangeFirstWavelength(cdMeasure,
                (double)field.Value * Math.Pow(10, -9));

            if ((double)field.Value > (double)this.MeasurementData[Properties.Resource.Summary].GroupsList[2].Fields["Results to"].Value)
            {
                cdMeasure = this.SetAnalysisRangeLastWavelength(cdMeasure,
                    (double)field.Value * Math.Pow(10, -9));
            }

            if (CdPmdFileProcessing.CdPmdPlugSettings.TableWaveLength == "measureWavelength")
            {
                if ((double)field.Value >= (double)this.MeasurementData[Properties.Resource.Summary].GroupsList[1].Fields["Acqisition from"].Value)
                {
                    updateGraph = true;
                }
            }
            else
            {
                updateGraph = true;
            }

            cdMeasure.SettingAcquisitionRangeFirstWavelength = (double)field.Value;
            TestFile.IsModified = true;
        }

        /// <summary>
        /// Rebuilds the thresholds and re-evaluates the Results and Lambda0 groups. The groups are
        /// replaced in the existing summary without touching the other groups. The window status is
        /// then refreshed, along with the verdicts of the dispersion, coefficient and first slope
        /// columns.
        /// </summary>
        private void ApplyThreshold(CDMeasure cdMeasure)
        {
            this.BuildThresholdInformation(cdMeasure);
            // The returned list holds Results at index 0 and Lambda0 at index 1.
            var groups = SetMeasurementStatus(cdMeasure);
            if (MeasurementData.Count > 0)
            {
                Groups summaryGroups = MeasurementData[Properties.Resource.Summary];
                if (summaryGroups != null)
                {
                    summaryGroups.GroupsList[Properties.Resource.Results] = groups[0];
                    summaryGroups.GroupsList[Properties.Resource.Lambda0] = groups[1];
                }
            }

            this.MeasurementWindowInfo.Status.Value = GetStatus(Status);

            MeasurementWindowInfo.PlugSpecificFields["Dispersion @ 1550 nm"]
                .SetVerdict(groups[0].Fields["Dispersion @ 1550 nm"].Verdict);

            MeasurementWindowInfo.PlugSpecificFields["Coefficient @1550 nm"].SetVerdict(groups[0].Fields["Coefficient @1550 nm"].Verdict);

            // The null-conditional call skips the slope verdict when the "Slope" column lookup
            // returns null.
            MeasurementWindowInfo.PlugSpecificFields["Slope"]?.SetVerdict(groups[1].Fields["Slope"].Verdict);
        }

        /// <summary>
        /// Looks up the slope threshold by the key chosen by the Coefficient setting, so thresholds
        /// must already be built. It fills the filter lists, creates the window info and computes
        /// the first status. The returned groups are discarded; only Status, the slope columns and
        /// the RGD bounds are kept.
        /// </summary>
        private void BuildInitialData(CDMeasure measure)
        {
            string thresholdString = CdPmdFileProcessing.CdPmdPlugSettings.Coefficient ? Properties.Resource.SlopeCoefficientAtLambdaZero : Properties.Resource.SlopeAtLambdaZero;

            ThresholdItemCollection lambda0ThresholdItemCollection = new ThresholdItemCollection
            {
                MeasurementThresholds[thresholdString]
            };

            this.InitFilterString();
            this.BuildMeasurementWindowInfo(measure, lambda0ThresholdItemCollection);
            _ = this.SetMeasurementStatus(measure);
            this.MeasurementWindowInfo.Status.Value = GetStatus(Status);

            if (!cdFilterString.Contains(global::Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime))
            {
                cdFilterString.Add(global::Ralsanex.FastReporter.Common.Properties.Resources.TestDateTime);
            }
        }

        /// <summary>
        /// Reads the Identifiers group from MeasurementData, so it runs only after
        /// FillMeasurementData. The matching fields come from the matching service, and the
        /// identifier text is refreshed in the measurement window and, when present, in the file
        /// window.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            MatchingInfo.Clear();
            Group measurementIdentifierGroup = MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.Identifiers];

            var identifierFields = ServiceRepository.MatchingService.GetMeasurementMatchingIdentifiers(measurementIdentifierGroup.Fields, false);

            MatchingInfo = identifierFields;
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                Utilities.GetIdentifiers(this);
            if (TestFile.FileWindowInfo != null && TestFile.FileWindowInfo.PlugSpecificFields != null &&
                TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                    Utilities.GetIdentifiers(this.TestFile.Measurements[0]);
            }
        }

        /// <summary>
        /// Builds the Results and Lambda0 groups and, when thresholds apply, folds their field
        /// verdicts into Status. A Fail already set by a lambda-zero slope skips the folding. With
        /// no applied threshold the status becomes Unknown, but the groups are still returned.
        /// </summary>
        private List<Group> SetMeasurementStatus(CDMeasure measure)
        {
            List<Group> groups = new List<Group>(2);
            GetThresholdItems(out ThresholdItemCollection thresholdMaximumDispersionList, out ThresholdItemCollection thresholdDispersionAt15550List, out ThresholdItemCollection thresholdDispersionCoefficientAt15550List, out ThresholdItemCollection thresholdSlopeAt15550List);

            Group resultGroup = BuildResultGroup(measure, thresholdDispersionAt15550List,
                thresholdDispersionCoefficientAt15550List, thresholdMaximumDispersionList);
            groups.Add(resultGroup);

            Group lambdaSlopeZero = BuildLambdaSlopeZeroGroup(measure, thresholdSlopeAt15550List);
            groups.Add(lambdaSlopeZero);

            if (!IsAnyThresholdApply())
            {
                Status = Verdict.Unknown;
                return groups;
            }

            if (Status != Verdict.Fail)
            {
                SetStatusFromGroupFields(resultGroup);

                if (Status != Verdict.Fail)
                {
                    SetStatusFromGroupFields(lambdaSlopeZero);
                }
            }

            return groups;
        }

        /// <summary>
        /// Fail always wins. Pass replaces a status that is not Fail. Any other field verdict keeps
        /// Pass or Fail and otherwise gives Unknown. From Unknown, fields Pass, Unknown, Fail give
        /// Pass, then Pass, then Fail.
        /// </summary>
        private void SetStatusFromGroupFields(Group group)
        {
            foreach (Field field in group.Fields)
            {
                Status = field.Verdict switch
                {
                    Verdict.Fail => Verdict.Fail,
                    Verdict.Pass when Status != Verdict.Fail => Verdict.Pass,
                    _ => Status == Verdict.Pass || Status == Verdict.Fail ? Status : Verdict.Unknown
                };
            }
        }

        /// <summary>
        /// All four collections are created even when no thresholds are loaded, so callers always
        /// get non-null, possibly empty collections.
        /// </summary>
        private void GetThresholdItems(out ThresholdItemCollection thresholdMaximumDispersionList,
            out ThresholdItemCollection thresholdDispersionAt15550List,
            out ThresholdItemCollection thresholdDispersionCoefficientAt15550List, out ThresholdItemCollection thresholdSlopeAt15550List)
        {
            thresholdMaximumDispersionList = new ThresholdItemCollection();
            thresholdDispersionAt15550List = new ThresholdItemCollection();
            thresholdDispersionCoefficientAt15550List = new ThresholdItemCollection();
            thresholdSlopeAt15550List = new ThresholdItemCollection();
            if (MeasurementThresholds.Count == 0)
            {
                return;
            }

            thresholdMaximumDispersionList.Add(
                MeasurementThresholds[Properties.Resource.DispersionThresholdName]);
            thresholdDispersionAt15550List.Add(
                MeasurementThresholds[string.Format(Properties.Resource.DispersionAtWavelength, 1550)]);
            thresholdDispersionCoefficientAt15550List.Add(
                MeasurementThresholds[Properties.Resource.DispersionCoeffat1550Name]);

            // The slope item follows the Coefficient setting, as in GetSlopeAt1550Threshold.
            thresholdSlopeAt15550List.Add(CdPmdFileProcessing.CdPmdPlugSettings.Coefficient ? MeasurementThresholds[Properties.Resource.SlopeCoefficientAtLambdaZero] : MeasurementThresholds[Properties.Resource.SlopeAtLambdaZero]);
        }

        /// <summary>
        /// Maps a verdict to its display text. Any value not matched maps to Unknown.
        /// </summary>
        private static string GetStatus(Verdict status)
        {
            return status switch
            {
                Verdict.Pass => Properties.Resource.StatusPass,
                Verdict.Fail => Properties.Resource.StatusFail,
                Verdict.Unknown => Properties.Resource.Unknown,
                _ => Properties.Resource.Unknown
            };
        }

        /// <summary>
        /// Builds the other measurement's data if missing. The two are equal when the acquisition
        /// time and the unit serials at both locations match and the other object is a
        /// CDMeasurements. Any exception from a missing group, field or null value gives false.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            if (measurementToCompare.MeasurementData == null ||
                measurementToCompare.MeasurementData.Count == 0)
            {
                measurementToCompare.BuildMeasurementData();
            }

            try
            {
                return (AcquisitionDateTime == measurementToCompare.AcquisitionDateTime &&
                        MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification]
                            .GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.LocationA]
                            .Fields["Unit Serial Number"].Value.ToString() ==
                        measurementToCompare.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].
                            GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.LocationA].
                            Fields["Unit Serial Number"].Value.ToString() &&
                        MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.LocationB].
                            Fields["Unit Serial Number"].Value.ToString() ==
                        measurementToCompare.MeasurementData[global::Ralsanex.FastReporter.Common.Properties.Resources.Identification].
                            GroupsList[global::Ralsanex.FastReporter.Common.Properties.Resources.LocationB].
                            Fields["Unit Serial Number"].Value.ToString()) && measurementToCompare is CDMeasurements;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The window timestamp is reformatted for the measurement-window context and this file
        /// type.
        /// </summary>
        private void UpdateMeasurementWindowInfo(CDMeasure measure)
        {
            MeasurementWindowInfo.TestDateTime.Value =
                CdPmdDateTimeUtilities.GetTime(measure.DateTime, TestFile.FileType, "MEASUREMENTWINDOW");
        }

        /// <summary>
        /// The file window shows the last write time of the file on disk, formatted for the
        /// file-window context.
        /// </summary>
        private void UpdateFileWindowInfo()
        {
            FileInfo fileInfo = new FileInfo(TestFile.FileName);
            StringBuilder lastWrittenDateTime = CdPmdDateTimeUtilities.GetTime(fileInfo.LastWriteTime,
                TestFile.FileType, "FILEWINDOW");
            TestFile.FileWindowInfo.DateModified.Value = lastWrittenDateTime.ToString();
        }

        /// <summary>
        /// The constructor sets this to false.
        /// </summary>
        public bool CanBeDeleted { get; set; }

        public bool CanBeMerged { get; set; }

        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// This measurement type supplies no identifiers for main-measurement selection, so an
        /// empty list is returned.
        /// </summary>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            return new List<string>();
        }

        public void ShowDiagnostics()
        {
            //Nothing to show
        }
    }
}
