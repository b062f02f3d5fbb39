/*
 * Wraps one PMD measurement read from a test file and turns it into the report's field model:
 * identification and summary groups, a statistics table, threshold items, filter column lists and
 * the measurement-window row. The constructor fixes the build order. Thresholds are chosen first,
 * then the window info with its verdict fields, then the full measurement data, because later
 * builders read MeasurementThresholds and MeasurementWindowInfo. UpdateMeasurements is the entry
 * point for user edits: it rebuilds the affected groups, writes edited identification values back
 * into the underlying measure, and copies most of them to the file's other measurements. It then
 * recalculates the pass/fail verdict and queues measurements for refresh.
 */
#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PMDPlug.Properties;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.GenericSignalProcessing;
using Ralsanex.Otdr.Pmd;
using System.Linq;
using Ralsanex.Otdr.Pmd.Configuration;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

#endregion

namespace Ralsanex.FastReporter.PMDPlug
{
    /// <summary>
    /// One instance exists per PmdMeasure. MeasurementReaderObject holds that measure, and nearly
    /// every builder casts it back to PmdMeasure. Anything assigned to that property must therefore
    /// remain a PmdMeasure, or the casts throw InvalidCastException.
    /// </summary>
    internal class PmdMeasurements : IMeasurement
    {
        /// <summary>
        /// Latest Identification group set, replaced wholesale by BuildIdentificationInformation.
        /// It reaches MeasurementData only when FillMeasurementData runs, so an edit needs both
        /// calls before it becomes visible.
        /// </summary>
        private Groups identificationGroups;
        /// <summary>
        /// Significant-digit rules derived from the measure. They are refreshed before each full
        /// build and by BuildPmdStatisticsTable, because every numeric Field built here takes its
        /// precision from this object.
        /// </summary>
        private PmdSignificantNumber pmdsignificantDigit;
        /// <summary>
        /// Latest Summary group set (Results, Test parameter, Test settings), assigned by
        /// BuildSummaryInformation and copied into MeasurementData by FillMeasurementData.
        /// </summary>
        private Groups summaryGroup;
        /// <summary>
        /// Receives the measure returned by UpdateSummaryFields. The setters mutate and return the
        /// same object they are given, so it refers to the MeasurementReaderObject instance.
        /// </summary>
        private PmdMeasure pmdMeasure;
        private string measurementStatus = Resource.StatusPass;

        /// <summary>
        /// Resolved once when the instance is created. Its MeasurementsToRefresh list collects
        /// every measurement whose window row must be redrawn after an identification edit.
        /// </summary>
        private readonly IMeasurementWindowServices measurementWindowServices =
            ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();

        /// <summary>
        /// Keyed by group-set name, holding Identification and Summary once built. Several methods
        /// treat Count == 0 as "not built yet" and call BuildMeasurementData before indexing into
        /// it, because the indexers expect those keys.
        /// </summary>
        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();

        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        /// <summary>
        /// Maps each filter view name (PMD, instruments, job, operators, location) to the column
        /// captions it shows. It is filled once by InitFilterString.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// Replaced, not merged, every time UpdateMatchingIdentifiers runs. It holds whatever the
        /// matching service derives from the Identifiers group fields.
        /// </summary>
        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();

        /// <summary>
        /// Overall verdict. SetStatus or SetMeasurementStatusFromFieldStatus recompute it from the
        /// PMD value and PMD coefficient verdicts, and it stays Unknown whenever no threshold has
        /// IsApply set.
        /// </summary>
        public Verdict Status { get; set; } = Verdict.Unknown;

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        public bool SelectMeasurementWithFileSelection { get; set; } = true;

        /// <summary>
        /// The order of the steps below matters. Digits and thresholds must exist before
        /// BuildInitialData computes verdicts. BuildInitialData must create MeasurementWindowInfo
        /// before BuildMeasurementData, which reads its MeasurementId and its PMD coefficient plug
        /// field.
        /// </summary>
        public PmdMeasurements(PmdMeasure measure, ITestFile testFile)
        {
            TestFile = testFile;
            MeasurementType = "PMD";
            FieldOfApplication = FieldOfApplication.Passive;
            Direction = MeasurementDirection.Unknown;
            MeasurementReaderObject = measure;
            // The double cast yields the measure's own timestamp. Equals later compares it as the
            // first identity criterion.
            AcquisitionDateTime = ((Measure) (PmdMeasure) MeasurementReaderObject).DateTime;
            // Set before BuildInitialData because SetMeasurementStatus reads the Pmd and
            // Coefficient digit counts from it. Without this, pmdsignificantDigit would still be
            // null.
            pmdsignificantDigit = GetSignificantNumber(
                (PmdMeasure) MeasurementReaderObject);
            // Thresholds must be in place before the verdict fields are built. Each Field is given
            // a threshold collection taken from MeasurementThresholds, and an empty collection
            // leaves the status Unknown.
            BuildThresholdInformation((PmdMeasure) MeasurementReaderObject);
            // Creates MeasurementWindowInfo. The custom identifier fields built next read
            // MeasurementWindowInfo.MeasurementId.Value, so swapping this call with
            // BuildMeasurementData would dereference null.
            BuildInitialData((PmdMeasure) MeasurementReaderObject);
            // Uses Dictionary.Add with fixed keys. It must run only once per instance, because a
            // second call would throw on the existing keys.
            InitFilterString();
            BuildMeasurementData();

            // PMD and PMDB files both display as "PMD"; any other file type, such as CDPMD,
            // displays under its own file type string.
            if (TestFile.FileType == "PMD" || TestFile.FileType == "PMDB")
            {
                DisplayType = "PMD";
            }
            else
            {
                DisplayType = TestFile.FileType;
            }

            // PMD measurements are marked as not deletable from the report's measurement list.
            CanBeDeleted = false;
        }

        public bool SupportMainMeasurement { get; set; }
        public string MeasurementType { get; set; }

        public FieldOfApplication FieldOfApplication { get; set; }

        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        public ITestFile TestFile { get; set; }

        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Dispatches a user edit by the field's Name. Some branches return early; the fiber length
        /// and used-for-statistics branch, plus every unmatched name, falls through to
        /// UpdateFieldFromFile, which writes identification values back and propagates them.
        /// </summary>
        public void UpdateMeasurements(Field field)
        {
            // A matching-only request recomputes MatchingInfo and the identifier strings without
            // touching the measure or any other measurement.
            if (field.Name == "Match")
            {
                UpdateMatchingIdentifiers();
                return;
            }

            // Time display settings changed. Identification (test time), the window's test
            // date/time and the file window's modified date are regenerated. FillMeasurementData
            // puts the new Identification group in place, and the statistics table is rebuilt,
            // presumably because it also shows times.
            if (field.Name == "TIMEFORMAT" || field.Name == "SHOWTIMEDIFFERENCE")
            {
                BuildIdentificationInformation((PmdMeasure) MeasurementReaderObject);
                UpdateMeasurementWindowInfo((PmdMeasure)MeasurementReaderObject);
                UpdateFileWindowInfo((PmdMeasure)MeasurementReaderObject);
                FillMeasurementData();
                BuildPmdStatisticsTable((PmdMeasure)MeasurementReaderObject);
                return;
            }
            else if (field.Name == "DISTANCEUNIT")
            {
                // The marker tells BuildSummaryInformation to reuse the existing Test parameter
                // group, whose wavelengths are in nm. Results and Test settings are rebuilt so
                // that fiber lengths follow the new distance unit.
                BuildSummaryInformation((PmdMeasure) MeasurementReaderObject, "DISTANCEUNIT");
                FillMeasurementData();
                return;
            }
            else if (field.Name == "Threshold")
            {
                // Threshold changes take their own path and skip UpdateFieldFromFile, which would
                // ignore the name "Threshold" anyway.
                ApplyThreshold(field, (PmdMeasure) MeasurementReaderObject);
                return;
            }
            else if (field.Name == "Fiber length" || field.Name == "Used for stat")
            {
                // Writes the edited value into the measure, rebuilds summary and statistics, then
                // recomputes the verdict from the new Results field verdicts.
                pmdMeasure = UpdateSummaryFields(field, (PmdMeasure) MeasurementReaderObject);
                SetMeasurementStatus();
                // SetMeasurementStatus only writes the window status itself when no threshold
                // applies. This line keeps the window in step in the other case too.
                MeasurementWindowInfo.Status.Value = GetStatus(Status);
            }
            // For "Fiber length" and "Used for stat" the switch in UpdateOpticalData matches
            // nothing. The call still marks the file modified and queues this and every other
            // measurement of the file for refresh.
            UpdateFieldFromFile(field);
        }

        /// <summary>
        /// Full rebuild of identification, summary, matching identifiers, statistics and the
        /// window's test time. Other code calls it on sibling measurements whose MeasurementData is
        /// still empty. MeasurementWindowInfo must already exist, because the identifier and result
        /// builders read it.
        /// </summary>
        public void BuildMeasurementData()
        {
            pmdsignificantDigit = GetSignificantNumber(
                (PmdMeasure) MeasurementReaderObject);
            BuildIdentificationInformation((PmdMeasure) MeasurementReaderObject);
            BuildSummaryInformation((PmdMeasure) MeasurementReaderObject, string.Empty);
            // Must precede UpdateMatchingIdentifiers, which looks up the
            // Identification/Identifiers group inside MeasurementData rather than in the private
            // fields.
            FillMeasurementData();
            UpdateMatchingIdentifiers();
            // Refreshes the significant digits again and replaces the single statistics table held
            // in MeasurementResultData.
            BuildPmdStatisticsTable((PmdMeasure) MeasurementReaderObject);
            UpdateMeasurementWindowInfo((PmdMeasure) MeasurementReaderObject);
        }


        public object MeasurementReaderObject { get; set; }


        public string DisplayType { get; set; }

        public DateTime AcquisitionDateTime { get; set; }

        public bool CanBeDeleted { get; set; }

        public bool CanBeMerged { get; set; }

        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// PMD measurements supply no identifiers for main-measurement selection; a new empty list
        /// is returned on each call.
        /// </summary>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            return new List<string>();
        }

        /// <summary>
        /// On the first call both group sets are appended, Identification first and then Summary.
        /// Later calls replace them by key, so the collection never grows beyond these two entries
        /// through this method.
        /// </summary>
        private void FillMeasurementData()
        {
            if (MeasurementData.Count > 0)
            {
                MeasurementData[CommonResources.Identification] = identificationGroups;
                MeasurementData[Resource.Summary] = summaryGroup;
            }
            else
            {
                MeasurementData.Add(identificationGroups);
                MeasurementData.Add(summaryGroup);
            }
        }

        /// <summary>
        /// Five groups in fixed order: general identification, location A, location B, additional
        /// information and custom identifiers. The whole set is rebuilt from the measure each time,
        /// discarding earlier Field objects.
        /// </summary>
        private void BuildIdentificationInformation(PmdMeasure measure)
        {
            var groupCollection = new GroupCollection();
            groupCollection.Add(BuildGeneralIdentification(measure));
            groupCollection.Add(BuildLocationA(measure));
            groupCollection.Add(BuildLocationB(measure));
            groupCollection.Add(BuildAdditionalInformation(measure));
            groupCollection.Add(BuildCustomIdentifiersInformation(measure));
            identificationGroups = new Groups(Resources.Identification, groupCollection);
        }

        /// <summary>
        /// Field keys Identifiers0 to Identifiers3 map to cable ID, fiber ID, location A and
        /// location B. UpdateOpticalData and the location updaters look fields up by these exact
        /// keys, so renaming one breaks propagation.
        /// </summary>
        private Group BuildCustomIdentifiersInformation(PmdMeasure measure)
        {
            var fieldCollection = new FieldCollection();
            fieldCollection.Add(BuildGeneralInformationCableIdCustomIdentifier(measure));
            fieldCollection.Add(BuildGeneralInformationFiberIdCustomIdentifier(measure));
            fieldCollection.Add(BuildLocationACustomIdentifier(measure));
            fieldCollection.Add(BuildLocationBCustomIdentifier(measure));
            return new Group(Resources.Identifiers, fieldCollection);
        }

        private Field BuildLocationBCustomIdentifier(PmdMeasure measure)
        {
            var locationB = string.Empty;

            if (measure.FiberInformation != null && measure.FiberInformation.LocationB != null)
            {
                locationB = measure.FiberInformation.LocationB;
            }

            // Each editable identifier is capped at 25 characters and tagged with a measurement id
            // derived from the file name and the window's MeasurementId. That lookup needs
            // MeasurementWindowInfo to be non-null.
            return new Field("Identifiers3", Resources.LocationB, locationB)
            {
                IsReadOnly = false,
                MaximumSupportedCharacters = 25,
                MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile.FileName,
                    MeasurementWindowInfo.MeasurementId.Value)
            };
        }

        private Field BuildLocationACustomIdentifier(PmdMeasure measure)
        {
            var locationA = string.Empty;

            if (measure.FiberInformation != null && measure.FiberInformation.LocationA != null)
            {
                locationA = measure.FiberInformation.LocationA;
            }

            return new Field("Identifiers2", Resources.LocationA, locationA)
            {
                IsReadOnly = false,
                MaximumSupportedCharacters = 25,
                MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile.FileName,
                    MeasurementWindowInfo.MeasurementId.Value)
            };
        }

        private Field BuildGeneralInformationFiberIdCustomIdentifier(PmdMeasure measure)
        {
            var fiberId = string.Empty;

            if (measure.FiberInformation != null && measure.FiberInformation.Id != null)
            {
                fiberId = measure.FiberInformation.Id;
            }

            return new Field("Identifiers1", Resources.FiberId, fiberId)
            {
                IsReadOnly = false,
                MaximumSupportedCharacters = 25,
                MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile.FileName,
                    MeasurementWindowInfo.MeasurementId.Value)
            };
        }

        private Field BuildGeneralInformationCableIdCustomIdentifier(PmdMeasure measure)
        {
            var cableId = string.Empty;

            if (measure.CableInformation != null && measure.CableInformation.Id != null)
            {
                cableId = measure.CableInformation.Id;
            }

            return new Field("Identifiers0", Resources.CABLE_ID, cableId)
            {
                IsReadOnly = false,
                MaximumSupportedCharacters = 25,
                MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile.FileName,
                    MeasurementWindowInfo.MeasurementId.Value)
            };
        }

        /// <summary>
        /// Eight fields are added in display order: file name, test date, test time, job ID,
        /// customer, company, operator A and operator B. Only file name, date and time are
        /// read-only.
        /// </summary>
        private Group BuildGeneralIdentification(PmdMeasure measure)
        {
            var generalIdentificationCollection = new FieldCollection();
            var fileName = BuildGeneralIdentificationFilename();
            generalIdentificationCollection.Add(fileName);
            var testDate = BuildGeneralIdentificationTestDate(measure);
            generalIdentificationCollection.Add(testDate);
            var testTime = BuildGeneralIdentificationTestTime(measure);
            generalIdentificationCollection.Add(testTime);
            var jobId = BuildGeneralIdentificationJobId(measure);
            generalIdentificationCollection.Add(jobId);
            var customer = BuildGeneralIdentificationCustomer(measure);
            generalIdentificationCollection.Add(customer);
            var company = BuildGeneralIdentificationCompany(measure);
            generalIdentificationCollection.Add(company);
            var locationAOperator = BuildLocationAOperator(measure);
            generalIdentificationCollection.Add(locationAOperator);
            var locationBOperator = BuildLocationBOperator(measure);
            generalIdentificationCollection.Add(locationBOperator);

            return new Group(Resources.GeneralIdentification,
                generalIdentificationCollection);
        }

        private Field BuildGeneralIdentificationCompany(PmdMeasure measure)
        {
            var company = string.Empty;

            if (measure.JobInformation != null && measure.JobInformation.CompanyName != null)
            {
                company = measure.JobInformation.CompanyName;
            }

            return new Field("Company", Resources.Company, company) { IsReadOnly = false };
        }

        private Field BuildGeneralIdentificationCustomer(PmdMeasure measure)
        {
            var customer = string.Empty;

            if (measure.JobInformation != null && measure.JobInformation.CustomerName != null)
            {
                customer = measure.JobInformation.CustomerName;
            }

            return new Field("Customer", Resources.Customer, customer) { IsReadOnly = false };
        }

        private Field BuildGeneralIdentificationFiberId(PmdMeasure measure)
        {
            var fiberId = string.Empty;

            if (measure.FiberInformation != null && measure.FiberInformation.Id != null)
            {
                fiberId = measure.FiberInformation.Id;
            }

            return new Field("Fiber ID", Resources.FiberId, fiberId) { IsReadOnly = false };
        }

        private Field BuildGeneralIdentificationCableId(PmdMeasure measure)
        {
            var cableId = string.Empty;

            if (measure.CableInformation != null && measure.CableInformation.Id != null)
            {
                cableId = measure.CableInformation.Id;
            }

            return new Field("CABLE_ID", Resources.CableId, cableId) { IsReadOnly = false };
        }

        private Field BuildGeneralIdentificationJobId(PmdMeasure measure)
        {
            var jobId = string.Empty;

            if (measure.JobInformation != null && measure.JobInformation.Id != null)
            {
                jobId = measure.JobInformation.Id;
            }

            return new Field("Job ID", Resources.JobID, jobId) { IsReadOnly = false };
        }

        /// <summary>
        /// The time text is formatted by CdPmdDateTimeUtilities for the identification-window
        /// context and the file type. That is why TIMEFORMAT changes rebuild this group.
        /// </summary>
        private Field BuildGeneralIdentificationTestTime(PmdMeasure measure)
        {
            StringBuilder time = null;
            time = CdPmdDateTimeUtilities.GetTime(measure.DateTime, TestFile.FileType,
                "IDENTIFICATIONWINDOW");
            return new Field("Test time", Resources.TestTime, time.ToString()) { IsReadOnly = true };
        }

        private Field BuildGeneralIdentificationTestDate(PmdMeasure measure)
        {
            var date = string.Empty;
            // ToShortDateString follows the current culture, so the same file can show differently
            // formatted dates on different machines.
            date = measure.DateTime.ToShortDateString();
            return new Field("Test date", Resources.TestDate, date) { IsReadOnly = true };
        }

        private Field BuildGeneralIdentificationFilename()
        {
            // Keeps only the text after the last backslash: "dir\run.pmd" gives "run.pmd". With no
            // backslash, LastIndexOf returns -1, the start index becomes 0, and the whole name is
            // kept.
            return new Field("FileName", Resources.FileName,
                TestFile.FileName.Substring(TestFile.FileName.LastIndexOf('\\') + 1)) { IsReadOnly = true };
        }

        /// <summary>
        /// Only the unit model and unit serial number go into this group. Location A and operator A
        /// are shown through the Identifiers and General identification groups instead.
        /// </summary>
        private Group BuildLocationA(PmdMeasure measure)
        {
            var measurementGroup = new FieldCollection();
            BuildLocationALocation(measure);

            BuildLocationAOperator(measure);

            string unitModelAValue = string.Empty;
            // The string passed by reference starts empty and stays empty when UnitA or its
            // ModelName is null.
            var unitModelA = BuildLocationAUnitModel(measure, ref unitModelAValue);
            unitModelA.MaximumSupportedCharacters = 25;
            measurementGroup.Add(unitModelA);

            var unitSerialA = BuildLocationAUnitSerialNumber(measure);
            unitSerialA.MaximumSupportedCharacters = 25;
            measurementGroup.Add(unitSerialA);

            return new Group(Resources.LocationA, measurementGroup);
        }

        private Field BuildLocationAUnitSerialNumber(PmdMeasure measure)
        {
            var unitSerialAValue = string.Empty;

            if (measure.UnitA != null && measure.UnitA.SerialNumber != null)
            {
                unitSerialAValue = measure.UnitA.SerialNumber;
            }
            // Read-only and limited to 25 characters. Equals compares the value under the key
            // "Unit Serial Number" in this group, so that key must stay stable.
            return new Field("Unit Serial Number", Resources.UnitSerialNumber, unitSerialAValue)
            {
                IsReadOnly = true,
                MaximumSupportedCharacters = 25
            };
        }

        private Field BuildLocationAUnitModel(PmdMeasure measure, ref string unitModelAValue)
        {
            var unitModelA = measure.UnitA;
            if (unitModelA != null && unitModelA.ModelName != null)
            {
                unitModelAValue = measure.UnitA.ModelName;
            }
            return new Field("Unit model", Resources.UnitModel, unitModelAValue)
            {
                IsReadOnly = true,
                MaximumSupportedCharacters = 25
            };
        }

        /// <summary>
        /// A null OperatorA becomes an empty string, so the Field never carries null and the
        /// DisplayValue read later by UpdateOperatorB has a value.
        /// </summary>
        private Field BuildLocationAOperator(PmdMeasure measure)
        {
            string operatorAValue = string.Empty;
            if (measure.OperatorA != null)
            {
                operatorAValue = measure.OperatorA;
            }

            return new Field("Operator A", Resources.OperatorA, operatorAValue)
            {
                IsReadOnly = false,
                MaximumSupportedCharacters = 25
            };
        }

        private Field BuildLocationALocation(PmdMeasure measure)
        {
            var locationA = string.Empty;

            if (measure.FiberInformation != null && measure.FiberInformation.LocationA != null)
            {
                locationA = measure.FiberInformation.LocationA;
            }
            return new Field("Location A", Resources.Location, locationA)
            {
                IsReadOnly = false,
                MaximumSupportedCharacters = 25,
                MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile.FileName,
                    MeasurementWindowInfo.MeasurementId.Value)
            };
        }

        /// <summary>
        /// Mirrors BuildLocationA for unit B: model and serial number only, each capped at 25
        /// characters.
        /// </summary>
        private Group BuildLocationB(PmdMeasure measure)
        {
            var measurementGroup = new FieldCollection();
            BuildLocationBLocation(measure);

            BuildLocationBOperator(measure);

            Field unitModelB = BuildLocationBUnitModel(measure);
            unitModelB.MaximumSupportedCharacters = 25;
            measurementGroup.Add(unitModelB);

            Field unitSerialB = BuildLocationBUnitSerialNumber(measure);
            unitSerialB.MaximumSupportedCharacters = 25;
            measurementGroup.Add(unitSerialB);

            return new Group(Resources.LocationB, measurementGroup);
        }

        private Field BuildLocationBUnitSerialNumber(PmdMeasure measure)
        {
            var unitSerialBValue = string.Empty;

            if (measure.UnitB != null && measure.UnitB.SerialNumber != null)
            {
                unitSerialBValue = measure.UnitB.SerialNumber;
            }
            return new Field("Unit Serial Number", Resources.UnitSerialNumber, unitSerialBValue)
            {
                IsReadOnly = true,
                MaximumSupportedCharacters = 25
            };
        }

        private Field BuildLocationBUnitModel(PmdMeasure measure)
        {
            var unitModelBValue = string.Empty;
            if (measure.UnitB != null && measure.UnitB.ModelName != null)
            {
                unitModelBValue = measure.UnitB.ModelName;
            }

            return new Field("Unit model", Resources.UnitModel, unitModelBValue)
            {
                IsReadOnly = true,
                MaximumSupportedCharacters = 25
            };
        }

        private Field BuildLocationBOperator(PmdMeasure measure)
        {
            var operatorBValue = string.Empty;
            if (measure.OperatorB != null)
            {
                operatorBValue = measure.OperatorB;
            }

            return new Field("Operator B", Resources.OperatorB, operatorBValue)
            {
                IsReadOnly = false,
                MaximumSupportedCharacters = 25
            };
        }

        /// <summary>
        /// Static, and unlike the Identifiers-group location field it sets no MeasurementId, so it
        /// needs no MeasurementWindowInfo.
        /// </summary>
        private static Field BuildLocationBLocation(PmdMeasure measure)
        {
            var location = string.Empty;
            if (measure.FiberInformation?.LocationB != null)
            {
                location = measure.FiberInformation.LocationB;
            }

            return new Field("Location B", Resources.Location, location)
            {
                IsReadOnly = false,
                MaximumSupportedCharacters = 25
            };
        }

        /// <summary>
        /// Static: the group depends only on the measure, with the single editable Comments field.
        /// </summary>
        private static Group BuildAdditionalInformation(PmdMeasure measure)
        {
            var additionalInformationCollection = new FieldCollection();
            string comment = string.Empty;
            // The value shown is the job comment, the same one that UpdateComments writes.
            if (measure != null && measure.Comment != null)
            {
                comment = measure.JobInformation?.Comment;
            }

            var comments = new Field("Comments", Resources.Comments, comment) { IsReadOnly = false };
            additionalInformationCollection.Add(comments);
            return new Group(Resources.AdditionalInformation, additionalInformationCollection);
        }

        /// <summary>
        /// Builds Results, Test parameter and Test settings, stores the set in summaryGroup and
        /// returns it. Each result field gets its own one-item threshold collection, which stays
        /// empty when no thresholds exist, so that field gets no verdict.
        /// </summary>
        private Groups BuildSummaryInformation(PmdMeasure measure, string distanceUnit)
        {
            var groupCollection = new GroupCollection();
            var pmdvalueThreshold =
                new ThresholdItemCollection();
            var pmdCoefficientThreshold =
                new ThresholdItemCollection();
            // The indexer looks items up by name. Whenever thresholds exist, both the PMD and the
            // PMD coefficient entries are expected.
            if (MeasurementThresholds.Count > 0)
            {
                pmdvalueThreshold.Add(MeasurementThresholds[Resource.pmd]);
                pmdCoefficientThreshold.Add(MeasurementThresholds[Resource.pmdCoefficient]);
            }

            groupCollection.Add(BuildResult(measure, pmdvalueThreshold, pmdCoefficientThreshold));

            // The reuse branch indexes MeasurementData[Summary]. It is only valid once the summary
            // has been filled at least once, which the constructor guarantees.
            groupCollection.Add(distanceUnit == "DISTANCEUNIT"
                ? MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter]
                : BuildTestParameter((PmdMeasure) MeasurementReaderObject));

            groupCollection.Add(BuildTestSettings((PmdMeasure) MeasurementReaderObject));
            summaryGroup = new Groups(Resource.Summary, groupCollection);
            return summaryGroup;
        }

        /// <summary>
        /// Always adds the PMD value, the PMD coefficient and the second-order PMD value. It adds
        /// the measured fiber length for SingleEndedPmd, and the second-order coefficient and
        /// Gaussian compliance otherwise.
        /// </summary>
        private Group BuildResult(PmdMeasure measure,
            ThresholdItemCollection pmdvalueThreshold,
            ThresholdItemCollection pmdCoefficientThreshold)
        {
            var groupCollection = new FieldCollection();

            var pmdvalue = BuildResultPmdvalue(pmdvalueThreshold);
            groupCollection.Add(pmdvalue);
            double? pmdCoefficientValue;
            Field pmdCoefficient;
            BuildResultPmdCoefficientValue(pmdCoefficientThreshold,
                out pmdCoefficientValue, out pmdCoefficient);
            groupCollection.Add(pmdCoefficient);

            // Overwrites the window's PMD coefficient with the unformatted number, replacing the
            // four-decimal string that SetMeasurementStatus put there. MeasurementWindowInfo must
            // already exist.
            MeasurementWindowInfo.PlugSpecificFields["PMD coefficient"].Value = pmdCoefficientValue;
            var pr = BuildResultPmdValue2NdOrderValue();
            groupCollection.Add(pr);
            if(!((PmdMeasure)MeasurementReaderObject is SingleEndedPmd))
            {
                var pmdCoefficient2NdOrder = BuildResultPmdCoefficient2NdOrderValue();
                groupCollection.Add(pmdCoefficient2NdOrder);
            }
            if((PmdMeasure)MeasurementReaderObject is SingleEndedPmd)
            {
                var fiberlength = BuildResultFiberLength(measure);
                groupCollection.Add(fiberlength);
            }
            if (!((PmdMeasure)MeasurementReaderObject is SingleEndedPmd))
            {
                var gcf = BuildResultGaussianCompliance();
                groupCollection.Add(gcf);
            }
            return new Group(Resource.Results, groupCollection);
        }


        /// <summary>
        /// Read-only, with no unit and no threshold. The precision comes from the
        /// GaussianCompliance digit rule.
        /// </summary>
        private Field BuildResultGaussianCompliance()
        {
            return new Field("Gaussian compliance", Resource.GaussianCompliance,
                CalculatePmdGaussianCompliance((PmdMeasure) MeasurementReaderObject), "",
                (ushort) pmdsignificantDigit.GaussianCompliance) {IsReadOnly = true};
        }

        /// <summary>
        /// The measure's fiber length is converted into the application's current distance unit.
        /// Unit label and digit count are chosen for that same unit, so value and label stay
        /// consistent.
        /// </summary>
        private Field BuildResultFiberLength(PmdMeasure measure)
        {
            var appSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();

            var fiberlengthValue = CdPmdFileProcessing.TransformValueByMeters(measure.FiberLength.Value, appSetting.DistanceUnit);

            var fiberlengthUnit = 
                CdPmdFileProcessing.GetFiberLengthUnit(appSetting.DistanceUnit);

            var fiberSignificantDigit =
                CdPmdFileProcessing.
                    GetFiberLengthSignificantNumber(pmdsignificantDigit.LengthSignificantNumber, appSetting.DistanceUnit);

            return new Field("Measured Fiber Length", Resource.MeasuredFiberLength,
                fiberlengthValue, fiberlengthUnit, (ushort) fiberSignificantDigit) {IsReadOnly = true};
        }

        /// <summary>
        /// Scaled by 10^6 before display: a stored 2e-6 becomes 2 in ps/nm*km. A null source leaves
        /// the value null.
        /// </summary>
        private Field BuildResultPmdCoefficient2NdOrderValue()
        {
            double? pmdCoeffecient2ndOrder = null;
            if (((PmdMeasure) MeasurementReaderObject).SecondOrderCoefficient != null)
            {
                pmdCoeffecient2ndOrder =
                ((PmdMeasure) MeasurementReaderObject).SecondOrderCoefficient.Value *
                    Math.Pow(10.0, 6.0);
            }
            var pmdCoefficient2ndOrder = new Field("PMD coefficient, 2nd order"
                , Resource.pmdCoefficient2ndOrder,
                pmdCoeffecient2ndOrder,
                "ps/nm*km",
                (ushort) pmdsignificantDigit.SecondOrderCoefficient);
            // Polarization-maintaining fibers show NaN instead of a second-order figure, even when
            // the measure holds one.
            if (((PmdMeasure) MeasurementReaderObject).FiberCouplingType == FiberCouplingType.PolarizationMaintaining)
                pmdCoefficient2ndOrder.Value = Double.NaN;
            pmdCoefficient2ndOrder.IsReadOnly = true;
            return pmdCoefficient2ndOrder;
        }

        /// <summary>
        /// Scaled by 10^3: a stored 0.004 becomes 4 in ps/nm. It becomes NaN for
        /// polarization-maintaining fibers.
        /// </summary>
        private Field BuildResultPmdValue2NdOrderValue()
        {
            double? pmd2NdOrder = null;
            if (((PmdMeasure) MeasurementReaderObject).PmdSecondOrder != null)
            {
                pmd2NdOrder = ((PmdMeasure) MeasurementReaderObject).PmdSecondOrder.Value *
                              Math.Pow(10.0, 3.0);
            }
            var value = new Field("PMD value, 2nd order", Resource.pmdValue2ndOrder,
                pmd2NdOrder,
                "ps/nm",
                (ushort) pmdsignificantDigit.PmdSecondOrder);
            if (((PmdMeasure) MeasurementReaderObject).FiberCouplingType == FiberCouplingType.PolarizationMaintaining)
                value.Value = Double.NaN;
            value.IsReadOnly = true;
            return value;
        }

        /// <summary>
        /// Returns both the raw scaled number and the Field, because BuildResult also writes the
        /// number into the window. Scaling is ×10^12 × √1000: a stored 1e-13 gives 0.1 × 31.623 ≈
        /// 3.162.
        /// </summary>
        private void BuildResultPmdCoefficientValue(
            ThresholdItemCollection pmdCoefficientThreshold,
            out double? pmdCoefficientValue, out Field pmdCoefficient)
        {
            pmdCoefficientValue = null;
            if (((PmdMeasure) MeasurementReaderObject).Coefficient != null)
            {
                pmdCoefficientValue =
                    ((PmdMeasure) MeasurementReaderObject).Coefficient.Value *
                    Math.Pow(10.0, 12.0)
                    * Math.Sqrt(1000.0);
            }

            // The numeric conversion is identical in both branches; only the unit label differs.
            // PM fibers show "ps/km", other fibers "ps/km^1/2".
            if (((PmdMeasure) MeasurementReaderObject).FiberCouplingType == FiberCouplingType.PolarizationMaintaining)
            {
                pmdCoefficient = new Field("PMD coefficient",
                    Resource.pmdCoefficient,
                    pmdCoefficientValue,
                    "ps/km",
                    (ushort) pmdsignificantDigit.Coefficient,
                    pmdCoefficientThreshold);
            }
            else
            {
                pmdCoefficient = new Field("PMD coefficient",
                    Resource.pmdCoefficient,
                    pmdCoefficientValue,
                    "ps/km^1/2",
                    (ushort) pmdsignificantDigit.Coefficient,
                    pmdCoefficientThreshold);
            }

            pmdCoefficient.IsReadOnly = true;
        }

        /// <summary>
        /// Scaled by 10^12: a stored 2.5e-12 shows as 2.5 ps. Precision is fixed at 3 here, while
        /// the window column uses pmdsignificantDigit.Pmd.
        /// </summary>
        private Field BuildResultPmdvalue(ThresholdItemCollection pmdvalueThreshold)
        {
            double? pmdvalue = null;
            
            if (((PmdMeasure) MeasurementReaderObject).Pmd != null)
            {
                pmdvalue =
                ((PmdMeasure) MeasurementReaderObject).Pmd.Value *
                Math.Pow(10.0, 12.0);
            }
            
            var pmdValue = new Field("PMD value", Resource.pmdvalue,
                pmdvalue,
                "ps",
                (ushort) 3, pmdvalueThreshold);
            pmdValue.IsReadOnly = true;
            return pmdValue;
        }

        /// <summary>
        /// The frequency range is shown as a wavelength range in nm, followed by the fiber type.
        /// The scan count is added for SingleEndedPmd only.
        /// </summary>
        private Group BuildTestParameter(PmdMeasure measure)
        {
            var measurementGroup = new FieldCollection();
            double wavelengthStart;
            double wavelengthEnd;

            GetWavelengthStartAndEndValue(measure, out wavelengthStart,
                out wavelengthEnd);

            // Because wavelength is inversely proportional to frequency, the wavelength converted
            // from the stop frequency is shown as "From" and the one from the start frequency as
            // "To".
            measurementGroup.Add(BuildTestParameterFrequencyStart(wavelengthEnd));

            measurementGroup.Add(BuildTestParameterFrequencyStop(wavelengthStart));
            measurementGroup.Add(BuildTestParameterFiberType(measure));
            if (measure is SingleEndedPmd)
            {
                measurementGroup.Add(BuildTestParameterNoOfScans());
            }
            return new Group(Resource.TestParameter, measurementGroup);
        }

        /// <summary>
        /// Counts every PmdMeasure in the test file's data, not only this one.
        /// TestFile.DataReaderObject is assumed to be OpticalData; otherwise the cast throws.
        /// </summary>
        private Field BuildTestParameterNoOfScans()
        {
            int noOfScans = ((OpticalData)TestFile.DataReaderObject).Measures.OfType<PmdMeasure>().Count();
            return new Field("No of Scans", Resource.noofScans, noOfScans, string.Empty, 0) { IsReadOnly = true }; 
        }

        /// <summary>
        /// Only two outcomes exist: polarization-maintaining, or telecommunication for any other
        /// coupling type.
        /// </summary>
        private Field BuildTestParameterFiberType(PmdMeasure measure)
        {
            string fiberType = measure.FiberCouplingType == FiberCouplingType.PolarizationMaintaining
                                   ? Resource.Summary_Polarization_Maintaining
                                   : Resource.Summary_Telecommunication;
            return new Field("Fiber type", Resource.Fibertype, fiberType)
                   {
                       IsReadOnly = true
                   };
        }

        private Field BuildTestParameterFrequencyStop(double wavelengthStart)
        {
            var stop = new Field("To", Resource.To, wavelengthStart, "nm",
                (ushort) pmdsignificantDigit.AcquisitionRange);
            stop.IsReadOnly = true;
            return stop;
        }

        private Field BuildTestParameterFrequencyStart(double wavelengthEnd)
        {
            var start = new Field("From", Resource.From,
                wavelengthEnd, "nm", (ushort) pmdsignificantDigit.AcquisitionRange);
            start.IsReadOnly = true;
            return start;
        }

        /// <summary>
        /// Converts each frequency in Hz to a wavelength in metres, then multiplies by 10^9 to get
        /// nm. A negative result is replaced with the fallback.
        /// </summary>
        private void GetWavelengthStartAndEndValue(PmdMeasure measure, out double wavelengthStart, out double wavelengthEnd)
        {
            // The fallback is held in metres and turned into nm below: 1.55e-06 × 10^9 = 1550.
            var configuredWavelengthMin = 1.55e-06;

            wavelengthStart =
                Ralsanex.Kernos.Convert.ToUnit(measure.FrequencyStart,
                    Unit.Hz,
                    Unit.m);
            wavelengthStart = wavelengthStart *
                              Math.Pow(10, 9);
            wavelengthEnd =
                Ralsanex.Kernos.Convert.ToUnit(measure.FrequencyStop,
                    Unit.Hz,
                    Unit.m);
            wavelengthEnd = wavelengthEnd *
                            Math.Pow(10, 9);

            configuredWavelengthMin = configuredWavelengthMin *
                                      Math.Pow(10, 9);

            // Each end is checked on its own, so one bad frequency yields 1550 nm at that end
            // while the other keeps its converted value.
            if (wavelengthStart < 0)
            {
                wavelengthStart = configuredWavelengthMin;
            }
            if (wavelengthEnd < 0)
            {
                wavelengthEnd = configuredWavelengthMin;
            }
        }

        /// <summary>
        /// Both settings are built for every measure, but only non-single-ended measures show them.
        /// UpdateSummaryFields also ignores edits to them for SingleEndedPmd.
        /// </summary>
        private Group BuildTestSettings(PmdMeasure measure)
        {
            var measurementGroup = new FieldCollection();
            RangeField fiberLengthRangeField = BuildTestSettingsFiberLength(measure);
            if (!(measure is SingleEndedPmd))
            {
                measurementGroup.Add(fiberLengthRangeField);
            }
            List<String> usedForStatList = new List<string>();
            AddUsedForStatistics(usedForStatList);
            OptionField usedForStat = BuildTestSettingsUsedForStat(measure, usedForStatList);
            if (!(measure is SingleEndedPmd))
            {
                measurementGroup.Add(usedForStat);

            }
            return new Group(Resource.TestSettings, measurementGroup);
        }

        /// <summary>
        /// The options list is exactly Yes and No. The stored boolean selects one of them, and the
        /// field stays editable.
        /// </summary>
        private OptionField BuildTestSettingsUsedForStat(PmdMeasure measure, List<String> usedForStatList)
        {
            var usedForStat = new OptionField(usedForStatList, "Used for stat", Resource.UsedForStat);
            if (measure.UseForStatistics)
            {
                usedForStat.Value = Resource.Yes;
            }
            else if (measure.UseForStatistics == false)
            {
                usedForStat.Value = Resource.No;
            }
            usedForStat.IsReadOnly = false;
            return usedForStat;
        }

        /// <summary>
        /// The editable range limits come from ValueRange.FiberLength in the current distance unit.
        /// They are multiplied by 10^3 and rounded to the same digit count as the value.
        /// </summary>
        private RangeField BuildTestSettingsFiberLength(PmdMeasure measure)
        {
            double fiberlength = 0;
            string fiberlengthUnit = "";
            int significantDigit = 0;
            double minValue = 0;
            double maxvalue = 0;

            var appSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();

            fiberlength = CdPmdFileProcessing.TransformValueByMeters(measure.FiberLength.Value, appSetting.DistanceUnit);

            fiberlengthUnit =
                CdPmdFileProcessing.GetFiberLengthUnit(appSetting.DistanceUnit);

            significantDigit =
                CdPmdFileProcessing.
                    GetFiberLengthSignificantNumber(pmdsignificantDigit.LengthSignificantNumber, appSetting.DistanceUnit);


            minValue =
                CdPmdFileProcessing.RoundToPrecission(CdPmdFileProcessing.TransformValueByMeters(ValueRange.FiberLength.MinAllowedValue, appSetting.DistanceUnit)
                                            * Math.Pow(10, 3), (short)significantDigit);
            maxvalue =
                CdPmdFileProcessing.RoundToPrecission(CdPmdFileProcessing.TransformValueByMeters(ValueRange.FiberLength.MaxAllowedValue,
                                        appSetting.DistanceUnit) * Math.Pow(10, 3), (short)significantDigit);
            // The last argument, 0.0, is passed as this range field's default value.
            var fiberLengthRangeField = new RangeField("Fiber length",
                Resource.Fiberlength, fiberlength, fiberlengthUnit, (ushort) significantDigit,
                minValue, maxvalue
                , 0.0);

            fiberLengthRangeField.IsReadOnly = false;
            return fiberLengthRangeField;
        }

        /// <summary>
        /// The collection is always cleared first. It is then filled either with clones of the
        /// project-wide PMD and coefficient thresholds, or with thresholds chosen per file type.
        /// </summary>
        private void BuildThresholdInformation(PmdMeasure measure)
        {
            if (MeasurementThresholds.Count > 0)
            {
                MeasurementThresholds.Clear();
            }

            if (PmdProjectSettings.IsApplicationThresholdApplied)
            {
                MeasurementThresholds.Add(PmdProjectSettings.Pmd.Clone());
                MeasurementThresholds.Add(PmdProjectSettings.PmdCoeff.Clone());
            }
            else
            {
                BuildThresholdInformationForCdPmdFile(measure);
            }

            MeasurementThresholds = MeasurementThresholds;
        }

        /// <summary>
        /// Files of any type other than PMD, PMDB or CDPMD get no thresholds at all, which leaves
        /// every verdict Unknown.
        /// </summary>
        private void BuildThresholdInformationForCdPmdFile(PmdMeasure measure)
        {
            switch (TestFile.FileType)
            {
                case "PMDB":
                case "PMD":
                    // When the user has modified the custom thresholds, the whole collection
                    // object is replaced by a clone of the final custom set and the factory
                    // defaults are skipped.
                    if (PmdProjectSettings.IsCustomMeasurementThresholdsModified)
                    {
                        MeasurementThresholds =
                            (ThresholdItemCollection) PmdProjectSettings.FinalCustomCollection.Clone();
                        break;
                    }

                    MeasurementThresholds.Add(PmdProjectSettings.FactoryDefaultThresholdValues[Resource.pmd]);
                    MeasurementThresholds.Add(PmdProjectSettings.FactoryDefaultThresholdValues[Resource.pmdCoefficient]);
                    break;

                // CDPMD files carry their own thresholds. When measure.Thresholds is null, the
                // block falls back to factory defaults.
                case "CDPMD":
                    string predifinedThresholdName;
                    if (measure.Thresholds != null)
                    {
                        predifinedThresholdName = measure.Thresholds.Name;
                        // A star in the stored name marks a non-standard threshold. For example,
                        // "X*" sets IsStandardThreshold to false and continues with the name "X".
                        CustomProperties["IsStandardThreshold"] = !predifinedThresholdName.Contains("*");
                        if (predifinedThresholdName.Contains("*"))
                        {
                            predifinedThresholdName = predifinedThresholdName.Replace("*", "");
                        }

                        // A name other than None that is not among the predefined thresholds is
                        // relabelled Custom, so the threshold item always carries a known name.
                        if (predifinedThresholdName != Ralsanex.FastReporter.CdPmd.Properties.Resources.None)
                        {
                            if (!PmdProjectSettings.PredefinedThresholdsDictionary.ContainsKey(
                                predifinedThresholdName))
                            {
                                predifinedThresholdName = Ralsanex.FastReporter.CdPmd.Properties.Resources.Custom;
                            }
                        }

                        var pmdThreshold =
                            BuildPmdThresholdItemFromMeasurement(measure, predifinedThresholdName);
                        MeasurementThresholds.Add(pmdThreshold);
                        var pmdCoefficientThreshold =
                            BuildPmdCoefficientThresholdItemFromMeasurement(measure, predifinedThresholdName);
                        MeasurementThresholds.Add(pmdCoefficientThreshold);
                        break;
                    }

                    // The PMD default is cloned and its fail value rewritten as a three-decimal
                    // string, so 0.5 becomes "0.500". The coefficient default is added without
                    // conversion.
                    var pmd = PmdProjectSettings.FactoryDefaultThresholdValues[Resource.pmd].Clone();
                    if (pmd.FailValue.Value != null)
                    {
                        pmd.FailValue.Value = System.Convert.ToDouble(pmd.FailValue.Value).ToString("F3");
                    }

                    MeasurementThresholds.Add(pmd);
                    MeasurementThresholds.Add(PmdProjectSettings.FactoryDefaultThresholdValues[Resource.pmdCoefficient]);
                    break;
            }
        }

        /// <summary>
        /// The apply flag comes from the file's PmdCoefficientEnabled, with the project's default
        /// as fallback value. The limit uses the same ×10^12 × √1000 scaling as the displayed
        /// coefficient, so limit and value compare in ps/km^1/2.
        /// </summary>
        private ThresholdItem BuildPmdCoefficientThresholdItemFromMeasurement(PmdMeasure measure,
            string predefinedThresholdName)
        {
            var pmdCoefficientThresholdItem = new ThresholdItem(Resource.pmdCoefficient,
                predefinedThresholdName,
                new Field(string.Empty, measure.Thresholds.PmdCoefficientEnabled,
                    PmdProjectSettings.PmdCoeff.IsApply.DefaultValue),
                new RangeField(string.Empty, string.Empty,
                    measure.Thresholds.PmdCoefficient * Math.Pow(10.0, 12.0) *
                    Math.Sqrt(1000.0), "ps/km^1/2",
                    (ushort) pmdsignificantDigit.Coefficient, ValueRange.PmdCoefficient.MinAllowedValue,
                    ValueRange.PmdCoefficient.MaxAllowedValue,
                    PmdProjectSettings.PmdCoeff.FailValue.DefaultValue),
                null);

            return pmdCoefficientThresholdItem;
        }

        /// <summary>
        /// The limit is scaled by 10^12 like the displayed PMD value and shown in ps with 3 digits.
        /// The apply flag comes from the file's PmdEnabled.
        /// </summary>
        private static ThresholdItem BuildPmdThresholdItemFromMeasurement(PmdMeasure measure,
            string predefinedThresholdItem)
        {
            var pmdThreshold = new ThresholdItem(Resource.pmd, predefinedThresholdItem,
                new Field(string.Empty, measure.Thresholds.PmdEnabled, PmdProjectSettings.Pmd.IsApply.DefaultValue),
                new RangeField(string.Empty, string.Empty,
                    measure.Thresholds.Pmd * Math.Pow(10.0, 12.0), "ps",
                    (ushort) 3, ValueRange.Pmd.MinAllowedValue, ValueRange.Pmd.MaxAllowedValue,
                    PmdProjectSettings.Pmd.FailValue.DefaultValue), null);
            return pmdThreshold;
        }

        /// <summary>
        /// The digit rules are refreshed before the table is built. Removing entry 0 first keeps at
        /// most one statistics table in MeasurementResultData.
        /// </summary>
        private void BuildPmdStatisticsTable(PmdMeasure measure)
        {
            pmdsignificantDigit = GetSignificantNumber(measure);
            var pmdStatisticsTable = new PmdStatisticsTable(measure);
            if (MeasurementResultData.Count > 0)
            {
                MeasurementResultData.RemoveAt(0);
            }
            MeasurementResultData.Add(pmdStatisticsTable.BuildPmdStatisticsTableStructure(this));
            MeasurementResultData = MeasurementResultData;

        }

        private PmdSignificantNumber GetSignificantNumber(PmdMeasure measure)
        {
            return PmdSignificantNumber.GetSignificantNumber(measure);
        }

        /// <summary>
        /// Measures that do not implement IPmdGaussianCompliance yield null, shown as an empty
        /// value.
        /// </summary>
        private double? CalculatePmdGaussianCompliance(PmdMeasure measure)
        {
            double? gaussianCompliance = null;
            var pmdSignalProcessingData = measure as IPmdGaussianCompliance;
            if (pmdSignalProcessingData != null)
            {
                gaussianCompliance = pmdSignalProcessingData.GaussianCompliaceFactor;
            }

            // Exact equality: only a factor of exactly -999.999 becomes NaN. Any other value
            // passes through unchanged.
            if(gaussianCompliance == -999.999)
            {
                gaussianCompliance = double.NaN;
            }

            return gaussianCompliance;
        }

        private void AddUsedForStatistics(List<String> usedForStatList)
        {
            usedForStatList.Add(Resource.Yes);
            usedForStatList.Add(Resource.No);
        }

        #region Methods of update Measurement Data

        /// <summary>
        /// PmdSignalProcessing recalculates the measure for the new length in metres. The file is
        /// flagged as modified so the change can be saved.
        /// </summary>
        private PmdMeasure SetFiberLength(PmdMeasure pmdMeasure, double value)
        {
            PmdSignalProcessing.ChangeFiberLength(pmdMeasure, value);
            TestFile.IsModified = true;
            return pmdMeasure;
        }

        /// <summary>
        /// Any string other than Yes or No leaves UseForStatistics unchanged, but the file is still
        /// flagged as modified.
        /// </summary>
        private PmdMeasure SetUsedforStatistics(PmdMeasure pmdMeasure, string value)
        {
            if (value == Resource.Yes)
            {
                pmdMeasure.UseForStatistics = true;
            }
            else if (value == Resource.No)
            {
                pmdMeasure.UseForStatistics = false;
            }
            TestFile.IsModified = true;
            return pmdMeasure;
        }
        #endregion

        #region Methods of update Measurement Window and File Window Info
        /// <summary>
        /// Writes the edited field into this measurement with comment updates allowed. It then
        /// repeats the update for every other measurement of the same file with comment updates
        /// disabled, so comments never spread while most other identification fields do.
        /// </summary>
        private void UpdateFieldFromFile(Field field)
        {
            if (field.Name == "Threshold")
            {
                return;
            }

            UpdateOpticalData(this, ((Measure) MeasurementReaderObject).Link,
                field, true);

            foreach (var measurement in TestFile.Measurements)
            {
                // Measurements are told apart by window MeasurementId, so this instance is
                // skipped. Siblings with no data yet are built first, because the updaters index
                // into their MeasurementData.
                if (MeasurementWindowInfo.MeasurementId.Value != measurement.MeasurementWindowInfo.MeasurementId.Value)
                {
                    if (measurement.MeasurementData == null || measurement.MeasurementData.Count == 0)
                    {
                        measurement.BuildMeasurementData();
                    }

                    UpdateOpticalData(measurement,
                        ((Measure) MeasurementReaderObject).Link,
                        field, false);
                }
            }
        }

        /// <summary>
        /// Fiber ID edits go through the link check; every other name goes to the name switch. The
        /// file is marked modified in both cases.
        /// </summary>
        private void UpdateOpticalData(IMeasurement measurement, Guid linkId, Field field, bool isCommentsUpdate)
        {
            if (field.Name == "Fiber ID" || field.Name == "Identifiers1")
            {
                // A sibling (isCommentsUpdate false) takes a fiber ID only when it has a non-empty
                // link. UpdateFiberId then also requires that link to match this measurement's
                // link.
                if (!isCommentsUpdate && ((Measure) measurement.MeasurementReaderObject).Link == Guid.Empty)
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
        /// Applies the fiber ID only when the measurement's link equals linkId, which is always
        /// true for this instance itself. linkId is returned unchanged.
        /// </summary>
        private Guid UpdateFiberId(IMeasurement measurement, Guid linkId, Field field)
        {
            if (linkId == ((Measure) measurement.MeasurementReaderObject).Link)
            {
                if (measurement.MeasurementData.Count == 0)
                {
                    measurement.BuildMeasurementData();
                }

                // Updates the displayed Identifiers1 field before the measure is changed.
                // BuildMeasurementData below then rebuilds the groups from the measure anyway.
                measurement.MeasurementData[CommonResources.Identification].GroupsList[CommonResources.Identifiers]
                        .Fields["Identifiers1"].Value
                    = field.Value;
                var measure = (Measure) measurement.MeasurementReaderObject;
                // Creates FiberInformation when it is missing, so a fiber ID can be set on a
                // measure read without one.
                if (measure.FiberInformation != null)
                {
                    measure.FiberInformation.Id = (string) field.Value;
                }
                else
                {
                    measure.FiberInformation = new FiberInformation
                    {
                        Id = (string) field.Value
                    };
                }

                measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                    Utilities.GetIdentifiers(measurement);

                // The file-level identifiers column always reflects the file's first measurement,
                // whichever measurement was edited.
                if (measurement.TestFile.FileWindowInfo != null &&
                    measurement.TestFile.FileWindowInfo.PlugSpecificFields != null &&
                    measurement.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                {
                    measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                        Utilities.GetIdentifiers(measurement.TestFile.Measurements[0]);
                }

                measurementWindowServices.MeasurementsToRefresh.Add(measurement);

                // Rebuilds the measurement from its updated measure. UpdateMatchingIdentifiers
                // then runs on this instance, not on the updated one.
                measurement.BuildMeasurementData();

                UpdateMatchingIdentifiers();
            }

            return linkId;
        }

        /// <summary>
        /// The legacy and custom keys route to the same updater: "CABLE_ID"/"Identifiers0",
        /// "Location A"/"Identifiers2" and "Location B"/"Identifiers3". Unlisted names change
        /// nothing, but the measurement is still queued for refresh.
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
        /// Runs only for the measurement being edited. The comment is stored in JobInformation,
        /// which is created when absent.
        /// </summary>
        private static void UpdateComments(IMeasurement measurement, Field field, bool isCommentsUpdate)
        {
            if (!isCommentsUpdate)
            {
                return;
            }
            measurement.MeasurementData[CommonResources.Identification].GroupsList[CommonResources.AdditionalInformation]
                .Fields["Comments"].Value = field.Value;

            var measure = (Measure) measurement.MeasurementReaderObject;
            (measure.JobInformation ?? (measure.JobInformation = new JobInformation())).Comment = (string) field.Value;
        }

        /// <summary>
        /// Stores DisplayValue in the measure and rebuilds the Operators column from the current
        /// operator A display value plus the new B, joined by
        /// CdPmdFileProcessing.GetSemicolonSepString.
        /// </summary>
        private static void UpdateOperatorB(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[CommonResources.Identification].GroupsList[CommonResources.GeneralIdentification]
                .Fields["Operator B"].Value = field.Value;

            var operatorB = field.DisplayValue;
            var operatorA = measurement.MeasurementData[CommonResources.Identification]
                .GroupsList[CommonResources.GeneralIdentification].Fields["Operator A"].DisplayValue;
            ((Measure) measurement.MeasurementReaderObject).OperatorB = operatorB;
            measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value =
                CdPmdFileProcessing.GetSemicolonSepString(operatorA, (string) operatorB);
        }

        /// <summary>
        /// Updates the Identifiers3 field, the measure's LocationB and the Locations column built
        /// with operator A's counterpart, then refreshes the measurement and file identifier
        /// strings.
        /// </summary>
        private static void UpdateLocationB(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[CommonResources.Identification].GroupsList[CommonResources.Identifiers]
                .Fields["Identifiers3"].Value = field.Value;
            
            var locationB = field.DisplayValue;

            var measure = (Measure) measurement.MeasurementReaderObject;
            (measure.FiberInformation ?? (measure.FiberInformation = new FiberInformation())).LocationB = locationB;

            var locationA = measurement.MeasurementData[CommonResources.Identification]
                .GroupsList[CommonResources.Identifiers].Fields["Identifiers2"].DisplayValue;

            measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                CdPmdFileProcessing.GetSemicolonSepString(locationA, (string)locationB);

            measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                Utilities.GetIdentifiers(measurement);

            var fileInfo = measurement.TestFile.FileWindowInfo;

            if (fileInfo?.PlugSpecificFields != null && fileInfo.PlugSpecificFields.Count > 0)
            {
                measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                    Utilities.GetIdentifiers(measurement.TestFile.Measurements[0]);
            }
        }

        /// <summary>
        /// Mirror of UpdateOperatorB: operator B is read back from MeasurementData so that the
        /// Operators column always combines both sides.
        /// </summary>
        private static void UpdateOperatorA(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[CommonResources.Identification].GroupsList[CommonResources.GeneralIdentification]
                .Fields["Operator A"].Value = field.Value;

            var operatorA = field.DisplayValue;
            var operatorB = measurement.MeasurementData[CommonResources.Identification]
                .GroupsList[CommonResources.GeneralIdentification].Fields["Operator B"].DisplayValue;

            ((Measure) measurement.MeasurementReaderObject).OperatorA = operatorA;

            measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value =
                CdPmdFileProcessing.GetSemicolonSepString(operatorA, (string)operatorB);
        }

        /// <summary>
        /// Mirror of UpdateLocationB, reading location B from the Identifiers3 field.
        /// FiberInformation is created when missing.
        /// </summary>
        private static void UpdateLocationA(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[CommonResources.Identification].GroupsList[CommonResources.Identifiers]
                .Fields["Identifiers2"].Value = field.Value;

            var locationA = field.DisplayValue;
            var locationB = measurement.MeasurementData[CommonResources.Identification]
                .GroupsList[CommonResources.Identifiers].Fields["Identifiers3"].DisplayValue;

            var measure = (Measure) measurement.MeasurementReaderObject;
            (measure.FiberInformation ?? (measure.FiberInformation = new FiberInformation())).LocationA = locationA;

            measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                CdPmdFileProcessing.GetSemicolonSepString(locationA, locationB);

            measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                Utilities.GetIdentifiers(measurement);

            var fileInfo = measurement.TestFile.FileWindowInfo;

            if (fileInfo?.PlugSpecificFields != null && fileInfo.PlugSpecificFields.Count > 0)
            {
                measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                    Utilities.GetIdentifiers(measurement.TestFile.Measurements[0]);
            }

        }

        /// <summary>
        /// Writes the company to the displayed field, to JobInformation (created when absent) and
        /// to the window's Company column. Field.Value is cast to string, so a non-string value
        /// throws.
        /// </summary>
        private static void UpdateCompany(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[CommonResources.Identification]
                .GroupsList[CommonResources.GeneralIdentification].Fields["Company"].Value = field.Value;

            var measure = (Measure) measurement.MeasurementReaderObject;
            (measure.JobInformation ?? (measure.JobInformation = new JobInformation())).CompanyName =
                (string) field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value =
                (string) field.Value;
        }

        /// <summary>
        /// Same three targets as UpdateCompany, for the customer name.
        /// </summary>
        private static void UpdateCustomer(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[CommonResources.Identification]
                .GroupsList[CommonResources.GeneralIdentification].Fields["Customer"].Value = field.Value;

            var measure = (Measure) measurement.MeasurementReaderObject;
            (measure.JobInformation ?? (measure.JobInformation = new JobInformation())).CustomerName =
                (string) field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value =
                (string) field.Value;

        }

        /// <summary>
        /// Besides updating cable ID and identifier strings, it recomputes this instance's matching
        /// info. Propagation calls this for each measurement of the file.
        /// </summary>
        private void UpdateCableId(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[CommonResources.Identification].GroupsList[CommonResources.Identifiers]
                .Fields["Identifiers0"].Value = field.Value;

            var measure = (Measure) measurement.MeasurementReaderObject;
            (measure.CableInformation ?? (measure.CableInformation = new CableInformation())).Id = (string) field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                Utilities.GetIdentifiers(measurement);

            var fileInfo = measurement.TestFile.FileWindowInfo;

            if (fileInfo?.PlugSpecificFields != null && fileInfo.PlugSpecificFields.Count > 0)
            {
                measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value=
                    Utilities.GetIdentifiers(measurement.TestFile.Measurements[0]);
            }

            UpdateMatchingIdentifiers();
        }

        /// <summary>
        /// Same three targets as UpdateCompany, for the job ID.
        /// </summary>
        private static void UpdateJobId(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[CommonResources.Identification]
                .GroupsList[CommonResources.GeneralIdentification].Fields["Job ID"].Value = field.Value;

            var measure = (Measure) measurement.MeasurementReaderObject;
            (measure.JobInformation ?? (measure.JobInformation = new JobInformation())).Id = (string) field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value =
                (string) field.Value;
        }

        /// <summary>
        /// With no applied threshold, the verdict is Unknown and only the measurement window is
        /// updated. Otherwise the verdict comes from the Results fields, is written to the file
        /// window status, and the file window service refreshes the selected files.
        /// </summary>
        private void SetMeasurementStatus()
        {
            bool isApplied = false;
            Status = Verdict.Unknown;
            foreach (var threshold in MeasurementThresholds)
            {
                if ((bool)threshold.IsApply.Value == true)
                {
                    isApplied = true;
                    break;
                }
            }

            if (!isApplied)
            {
                Status = Verdict.Unknown;
                MeasurementWindowInfo.Status.Value = GetStatus(Status);
                return;
            }
            SetMeasurementStatusFromFieldStatus();
            TestFile.FileWindowInfo.Status.Value = GetStatus(Status);
            var fileWindowServices = ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>();
            fileWindowServices.UpdateFileWindowInfo(fileWindowServices.SelectedFiles);
        }

        private void SetMeasurementStatusFromFieldStatus()
        {
            // Reads the verdicts that the PMD value and PMD coefficient Result fields computed
            // against their thresholds. MeasurementData must contain the Summary.
            var statusList = new List<Verdict> { MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["PMD value"].Verdict, MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["PMD coefficient"].Verdict };
            // Fail wins over Pass, and Pass over Unknown. For example, Pass and Unknown give Pass,
            // while Pass and Fail give Fail.
            if (statusList.Contains(Verdict.Fail))
            {
                Status = Verdict.Fail;
            }
            else if (statusList.Contains(Verdict.Pass))
            {
                Status = Verdict.Pass;
            }
            else
            {
                Status = Verdict.Unknown;
            }
        }

        /// <summary>
        /// Edits to fiber length or used-for-statistics are ignored for SingleEndedPmd. The
        /// summary, MeasurementData and statistics are rebuilt in every case, so the display always
        /// reflects the measure.
        /// </summary>
        private PmdMeasure UpdateSummaryFields(Field field, PmdMeasure pmdMeasure)
        {
            switch (field.Name)
            {
                case "Fiber length":
                    if(pmdMeasure is SingleEndedPmd)
                    {
                        break;
                    }
                    // The displayed value is in the field's unit and is converted back to metres
                    // before the measure is recalculated.
                    pmdMeasure = SetFiberLength(pmdMeasure, CdPmdFileProcessing.TransformValueToMeters((double)field.Value, CdPmdFileProcessing.GetEnumUnit(field.Unit)));
                    break;
                case "Used for stat":
                    if(!(pmdMeasure is SingleEndedPmd))
                    {
                        pmdMeasure = SetUsedforStatistics(pmdMeasure, (string)field.Value);
                    }
                    break;
            }

            BuildSummaryInformation(pmdMeasure, string.Empty);
            FillMeasurementData();
            BuildPmdStatisticsTable(pmdMeasure);
            return pmdMeasure;
        }
        

        /// <summary>
        /// The full sequence is: build data if absent, reload thresholds, rebuild summary and
        /// statistics, fill data, recompute the verdict, then rebuild the window fields. The
        /// summary must come after the thresholds, because each result Field captures its threshold
        /// collection when it is created.
        /// </summary>
        private void ApplyThreshold(Field field, PmdMeasure pmdMeasure)
        {
            if (MeasurementData.Count == 0)
            {
                BuildMeasurementData();
            }

            if (PmdProjectSettings.IsApplicationThresholdApplied == false)
            {
                UpdateFieldFromFile(field);
            }

            BuildThresholdInformation(pmdMeasure);
            BuildSummaryInformation(pmdMeasure, string.Empty);
            BuildPmdStatisticsTable(pmdMeasure);
            FillMeasurementData();
            SetMeasurementStatus();

            // Rebuilds the window's PMD value and coefficient fields against the new thresholds.
            // The existing Status field object is reused, so its value is set afterwards.
            BuildInitialData(pmdMeasure);
            MeasurementWindowInfo.Status.Value = GetStatus(Status);
        }
        #endregion

        #region Methods of build initial Data ( U 2K, T 2K, FilterInfo, MeasurementWindowInfo)

        /// <summary>
        /// Creates the verdict fields first, because BuildMeasurementWindow places those same Field
        /// instances into the window's plug-specific columns.
        /// </summary>
        private void BuildInitialData(PmdMeasure measure)
        {
            Field pmdValue;
            Field pmdCoefficient;
            SetMeasurementStatus(measure, out pmdValue, out pmdCoefficient);
            BuildMeasurementWindow(measure, pmdValue, pmdCoefficient);
        }

        /// <summary>
        /// On the first call a new MeasurementWindowInfo is created. On later calls status, type,
        /// direction, file name, id, test time and id columns are carried over from the existing
        /// one, and only the plug-specific fields are replaced.
        /// </summary>
        private void BuildMeasurementWindow(PmdMeasure measure, Field pmdValue, Field pmdCoefficient)
        {
            var fieldCollection = BuildPlugSpecificFields(pmdValue, pmdCoefficient, measure);
            var status = new Field("Status", Resources.Status, GetStatus(Status));

            Field type;
            // PMD and CDPMD files show type "PMD"; every other file type, including PMDB, shows
            // "PMDB".
            if (TestFile.FileType == "PMD" || TestFile.FileType == "CDPMD")
            {
                type = new Field("Type", Resources.Type, "PMD");
            }
            else
            {
                type = new Field("Type", Resources.Type, "PMDB");
            }

            var direction = new Field("Direction", Resources.Direction, Utilities.GetDirectionString(Direction));
            var fullFileName = new Field("FullFileName", "FullFileName", TestFile.FileName);
            // Before any window info exists, the id is the file's current measurement count.
            // Afterwards the existing id is kept, so an id never changes on rebuild.
            var id = new Field("MeasurementID", "MeasurementID",
                MeasurementWindowInfo != null? MeasurementWindowInfo.MeasurementId.Value : TestFile.Measurements.Count);
            var testDateTime = new Field("TestDateTime", Resources.TestDateTime,
                CdPmdDateTimeUtilities.GetTime(measure.DateTime, TestFile.FileType,
                    "MEASUREMENTWINDOW").ToString());

            if (MeasurementWindowInfo == null)
            {
                MeasurementWindowInfo = new MeasurementWindowInfo(status, type, direction, fullFileName,
                    fieldCollection, id, testDateTime, BuildMeasurementWindowMeasurementIdFieldsColumns(measure));
            }
            else
            {
                MeasurementWindowInfo = new MeasurementWindowInfo(MeasurementWindowInfo.Status,
                    MeasurementWindowInfo.Type,
                    MeasurementWindowInfo.Direction, MeasurementWindowInfo.FullFileName, fieldCollection,
                    MeasurementWindowInfo.MeasurementId, MeasurementWindowInfo.TestDateTime,
                    MeasurementWindowInfo.MeasurementsIdFields);
            }
        }

        /// <summary>
        /// Marks both verdict fields to display their verdict in the window. Model and serial
        /// columns become empty strings when the unit is null, but a non-null unit's own null
        /// values are passed through unchanged.
        /// </summary>
        private static FieldCollection BuildPlugSpecificFields(Field pmdValue, Field pmdCoefficient,
            PmdMeasure measure)
        {
            pmdValue.ShowVerditInMeasurementWindow = true;
            pmdCoefficient.ShowVerditInMeasurementWindow = true;
            var fieldCollection = new FieldCollection
            {
                pmdValue,
                pmdCoefficient
            };

            if (measure.UnitA != null)
            {
                fieldCollection.Add(new Field("A_B_MODEL", Resources.A_B_MODEL, measure.UnitA.ModelName));
                fieldCollection.Add(new Field("A_B_SERIAL_NUMBER", Resources.A_B_SERIAL_NUMBER,
                    measure.UnitA.SerialNumber));
            }
            else
            {
                fieldCollection.Add(new Field("A_B_MODEL", Resources.A_B_MODEL,
                    ""));
                fieldCollection.Add(new Field("A_B_SERIAL_NUMBER", Resources.A_B_SERIAL_NUMBER,
                    ""));
            }

            if (measure.UnitB != null)
            {
                fieldCollection.Add(new Field("B_A_MODEL", Resources.B_A_MODEL, measure.UnitB.ModelName));
                fieldCollection.Add(new Field("B_A_SERIAL_NUMBER", Resources.B_A_SERIAL_NUMBER,
                    measure.UnitB.SerialNumber));
            }
            else
            {
                fieldCollection.Add(new Field("B_A_MODEL", Resources.B_A_MODEL,
                    ""));
                fieldCollection.Add(new Field("B_A_SERIAL_NUMBER", Resources.B_A_SERIAL_NUMBER,
                    ""));
            }

            fieldCollection.Add(new Field("Locations", Resources.Locations, GetLocations(measure)));
            fieldCollection.Add(new Field("Operators", Resources.Operators, GetOperators(measure)));
            return fieldCollection;
        }

        /// <summary>
        /// Empty A returns B, and empty B returns A. Equal values appear once, and different ones
        /// are joined without a space: A "x", B "y" give "x;y". If both are empty, OperatorB itself
        /// is returned.
        /// </summary>
        private static string GetOperators(PmdMeasure measure)
        {
            if (string.IsNullOrEmpty(measure.OperatorA))
            {
                return measure.OperatorB;
            }

            if (string.IsNullOrEmpty(measure.OperatorB))
            {
                return measure.OperatorA;
            }

            return measure.OperatorA.Equals(measure.OperatorB) 
                ? measure.OperatorA 
                : $"{measure.OperatorA};{measure.OperatorB}";
        }

        /// <summary>
        /// Unlike GetOperators, this joins with "; ": A "x", B "y" give "x; y". With empty A, B is
        /// returned, and a null FiberInformation yields null.
        /// </summary>
        private static string GetLocations(PmdMeasure measure)
        {
            var location = measure.FiberInformation?.LocationA;

            if (string.IsNullOrEmpty(location))
            {
                location = measure.FiberInformation?.LocationB;
            }
            else if (!string.IsNullOrEmpty(measure.FiberInformation.LocationB) &&
                     !location.Equals(measure.FiberInformation.LocationB))
            {
                location += "; " + measure.FiberInformation.LocationB;
            }

            return location;
        }

        /// <summary>
        /// Computes the Identifiers column from this instance through Utilities.GetIdentifiers. Job
        /// ID, customer and company become empty strings when JobInformation or the value is null.
        /// </summary>
        private FieldCollection BuildMeasurementWindowMeasurementIdFieldsColumns(PmdMeasure measure)
        {
            var measurementWindowMeasurementIdFields = new FieldCollection
            {
                new Field("Identifiers", Resources.Identifiers, Utilities.GetIdentifiers(this)),
                new Field("Job ID", Resources.JobID, measure.JobInformation?.Id ?? string.Empty),
                new Field("Customer", Resources.Customer, measure.JobInformation?.CustomerName ?? string.Empty),
                new Field("Company", Resources.Company, measure.JobInformation?.CompanyName ?? string.Empty)
            };

            return measurementWindowMeasurementIdFields;
        }

        /// <summary>
        /// Window versions of the result fields carry formatted strings rather than numbers, and
        /// are checked against the same thresholds used by the Results group.
        /// </summary>
        private void SetMeasurementStatus(PmdMeasure measure, out Field pmdValue, out Field pmdCoefficient)
        {
            var pmdvalueThreshold = new ThresholdItemCollection();
            var pmdCoefficientThreshold = new ThresholdItemCollection();

            if (MeasurementThresholds.Count > 0)
            {
                pmdvalueThreshold.Add(MeasurementThresholds[Resource.pmd]);
                pmdCoefficientThreshold.Add(MeasurementThresholds[Resource.pmdCoefficient]);
            }

            double? pmdvaluenValue = null;
            
            if (measure.Pmd != null)
            {
                pmdvaluenValue = measure.Pmd.Value *
                                 Math.Pow(10.0, 12.0);
            }
            // "F3" rounds to three decimals using the current culture: 0.12345 ps becomes "0.123".
            // A null PMD stays null.
            string pmdValueForCsv = pmdvaluenValue?.ToString("F3");

            pmdValue = new Field("PMD value",
                Resource.pmdvalue,
                pmdValueForCsv,
                "ps", (ushort)pmdsignificantDigit.Pmd, pmdvalueThreshold);

            double? pmdCoefficientValue = null;
            
            if (measure.Coefficient != null)
            {
                pmdCoefficientValue = measure.Coefficient.Value *
                    Math.Pow(10.0, 12.0)*
                    Math.Sqrt(1000.0);
            }
            // Four decimals for the coefficient: 3.16228 becomes "3.1623".
            string pmdCoefficientForCsv = pmdCoefficientValue?.ToString("F4");

            pmdCoefficient = new Field("PMD coefficient", Resource.pmdCoefficient,
                pmdCoefficientForCsv,
                "ps/km^1/2",
                (ushort)pmdsignificantDigit.Coefficient, pmdCoefficientThreshold);

            SetStatus(pmdValue, pmdCoefficient);
        }

        /// <summary>
        /// With no applied threshold, the result is Unknown. Otherwise, a PMD Fail decides alone
        /// and a PMD Unknown defers to the coefficient. A PMD Pass is replaced by the coefficient's
        /// verdict unless that is Unknown: Pass with Fail gives Fail, and Pass with Unknown gives
        /// Pass.
        /// </summary>
        private void SetStatus(Field pmdvalue, Field pmdCoefficient)
        {
            bool isApplied = false;
            foreach (var threshold in MeasurementThresholds)
            {
                if ((bool)threshold.IsApply.Value == true)
                {
                    isApplied = true;
                    break;
                }
            }

            if (!isApplied)
            {
                Status = Verdict.Unknown;
                return;
            }
            Status = pmdvalue.Verdict;
            if (Status == Verdict.Fail)
            {
                return;
            }

            if (Status == Verdict.Unknown)
            {
                Status = pmdCoefficient.Verdict;
                return;
            }

            if (Status == Verdict.Pass && pmdCoefficient.Verdict != Verdict.Unknown)
            {
                Status = pmdCoefficient.Verdict;
            }
        }

        
        /// <summary>
        /// Requires MeasurementData with Identification/Identifiers and an existing
        /// MeasurementWindowInfo. Group names are looked up through the common resource manager, so
        /// they match the keys used when the groups were built.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            MatchingInfo.Clear();
            var identifierGroup =
                MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")]
                    .GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")];
            var fieldCollection =
                ServiceRepository.MatchingService.GetMeasurementMatchingIdentifiers(identifierGroup.Fields, false);
            MatchingInfo = fieldCollection;

            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                Utilities.GetIdentifiers(this);

            if (TestFile.FileWindowInfo?.PlugSpecificFields != null &&
                TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                    Utilities.GetIdentifiers(TestFile.Measurements[0]);
            }
        }

        /// <summary>
        /// Five views, each a column list with Status first and test date/time last. Only the PMD
        /// view lists the PMD value and coefficient.
        /// </summary>
        private void InitFilterString()
        {
            var pmdFilterString = new List<string>();
            var instrumentFilterString = new List<string>();
            var jobFilterString = new List<string>();
            var operatorsFilterString = new List<string>();
            var locationFilterString = new List<string>();

            BuildPmdFilterString(pmdFilterString);
            FilterInfo.Add("PMD", pmdFilterString);

            BuildInstrumentFilterString(instrumentFilterString);
            FilterInfo.Add(Resource.MeasurementInstruments, instrumentFilterString);

            BuildJobFilterString(jobFilterString);
            FilterInfo.Add(Resource.MeasurementJob, jobFilterString);

            BuildOperatorsFilterString(operatorsFilterString);
            FilterInfo.Add(Resource.MeasurementOperators, operatorsFilterString);

            BuildLocationFilterString(locationFilterString);
            FilterInfo.Add(Resource.Measurement_Location, locationFilterString);
        }

        /// <summary>
        /// Callers pass a fresh list, so the columns are always added. The guard leaves an already
        /// filled list untouched.
        /// </summary>
        private static void BuildLocationFilterString(List<string> locationFilterString)
        {
            if (locationFilterString.Count != 0)
            {
                return;
            }

            locationFilterString.Add(Resources.Status);
            locationFilterString.Add(Resources.Identifiers);
            locationFilterString.Add(Resources.Type);
            locationFilterString.Add(Resources.Locations);
            locationFilterString.Add(Resources.TestDateTime);
        }

        private static void BuildOperatorsFilterString(List<string> operatorsFilterString)
        {
            if (operatorsFilterString.Count != 0)
            {
                return;
            }

            operatorsFilterString.Add(Resources.Status);
            operatorsFilterString.Add(Resources.Identifiers);
            operatorsFilterString.Add(Resources.Type);
            operatorsFilterString.Add(Resources.Operators);
            operatorsFilterString.Add(Resources.TestDateTime);
        }

        private static void BuildJobFilterString(List<string> jobFilterString)
        {
            if (jobFilterString.Count != 0)
            {
                return;
            }

            jobFilterString.Add(Resources.Status);
            jobFilterString.Add(Resources.JobID);
            jobFilterString.Add(Resources.Customer);
            jobFilterString.Add(Resources.Company);
            jobFilterString.Add(Resources.Type);
            jobFilterString.Add(Resources.TestDateTime);
        }

        private static void BuildInstrumentFilterString(List<string> instrumentFilterString)
        {
            if (instrumentFilterString.Count != 0)
            {
                return;
            }

            instrumentFilterString.Add(Resources.Status);
            instrumentFilterString.Add(Resources.Identifiers);
            instrumentFilterString.Add(Resources.Type);

            instrumentFilterString.Add(Resources.A_B_MODEL);
            instrumentFilterString.Add(Resources.A_B_SERIAL_NUMBER);

            instrumentFilterString.Add(Resources.B_A_MODEL);
            instrumentFilterString.Add(Resources.B_A_SERIAL_NUMBER);

            instrumentFilterString.Add(Resources.TestDateTime);
        }

        /// <summary>
        /// No guard here: calling this twice with the same list would duplicate every column.
        /// </summary>
        private static void BuildPmdFilterString(List<string> pmdFilterString)
        {
            pmdFilterString.Add(Resources.Status);
            pmdFilterString.Add(Resources.Identifiers);
            pmdFilterString.Add(Resources.Type);
            pmdFilterString.Add(Resource.pmdvalue);
            pmdFilterString.Add(Resource.pmdCoefficient);
            pmdFilterString.Add(Resources.TestDateTime);
        }

        #endregion

        /// <summary>
        /// Unknown and any unlisted Verdict map to the Unknown resource string.
        /// </summary>
        private static string GetStatus(Verdict status)
        {
            switch (status)
            {
                case Verdict.Pass:
                    return Resource.StatusPass;
                case Verdict.Fail:
                    return Resource.StatusFail;
                case Verdict.Unknown:
                default:
                    return Resource.Unknown;
            }
        }

        /// <summary>
        /// Two measurements are considered equal when acquisition time, unit A serial and unit B
        /// serial match as strings, and the other is a PmdMeasurements. The other measurement's
        /// data is built first if empty; an unbuilt self returns false.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            if (measurementToCompare.MeasurementData.Count == 0)
            {
                measurementToCompare.BuildMeasurementData();
            }

            if (MeasurementData.Count <= 0)
            {
                return false;
            }
            // Any lookup failure, such as a missing group or field, or a null serial value whose
            // ToString throws, is treated as "not equal" instead of propagating.
            try
            {
                return AcquisitionDateTime == measurementToCompare.AcquisitionDateTime

                       &&
                       (MeasurementData[CommonResources.Identification].GroupsList[CommonResources.LocationA]
                           .Fields["Unit Serial Number"].Value
                       ).ToString() == (measurementToCompare
                           .MeasurementData[CommonResources.Identification].GroupsList[CommonResources.LocationA]
                           .Fields["Unit Serial Number"].Value).ToString()

                       && (MeasurementData[CommonResources.Identification].GroupsList[CommonResources.LocationB]
                           .Fields["Unit Serial Number"].Value).ToString() == (measurementToCompare
                               .MeasurementData[CommonResources.Identification].GroupsList[CommonResources.LocationB]
                               .Fields["Unit Serial Number"].Value).ToString()
                       && measurementToCompare is PmdMeasurements;
            } catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reformats only the window's test date/time for the current time settings; all other
        /// window fields are left unchanged.
        /// </summary>
        private void UpdateMeasurementWindowInfo(PmdMeasure measure)
        {
            MeasurementWindowInfo.TestDateTime.Value =
                CdPmdDateTimeUtilities.GetTime(measure.DateTime, TestFile.FileType,
                    "MEASUREMENTWINDOW");
        }

        /// <summary>
        /// Takes the file system's last write time of TestFile.FileName and formats it for the file
        /// window. The file window info must already exist.
        /// </summary>
        private void UpdateFileWindowInfo(PmdMeasure measure)
        {
            var fileInfo = new FileInfo(TestFile.FileName);

            var fileModifiedDate = CdPmdDateTimeUtilities.GetTime(fileInfo.LastWriteTime, TestFile.FileType,
                "FILEWINDOW");
            TestFile.FileWindowInfo.DateModified.Value = fileModifiedDate.ToString();
        }
        public void ShowDiagnostics()
        {

        }
    }
}
