/*
 * Wraps one OLTS loss measurement, either a single measurement or one fiber direction of a duplex
 * pair, as an IMeasurement for the reporter's file, measurement and results windows. The
 * constructor records the direction and test configuration, then computes the pass/fail status
 * through the current OltsValidator. BuildMeasurementData then assembles, in order, the
 * identification and summary groups, the filter column lists, the measurement-window fields, the
 * thresholds, the matching identifiers and the result table. The order matters because later steps
 * read fields that earlier steps placed in MeasurementData. UpdateMeasurements receives every user
 * edit, dispatches on the field's name or caption, pushes configuration changes into the
 * underlying measurement objects, and then refreshes status, windows and tables. The caption lists
 * are shared state: the Init methods reset them, and the window-building methods append
 * wavelength, length, date and standard captions to them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Olts;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.ProductManagement.Interface;
using Ralsanex.FastReporter.Probe.Classes;
using Ralsanex.Kernos.Config.Service;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using OltsResource = Ralsanex.FastReporter.Olts.Properties.Resource;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    /// <summary>
    /// Ralsanex OLTSX measurement.
    /// </summary>
    internal class OltsxMeasurement : IMeasurement, IExtendedMeasurementForCertification
    {
        /// <summary>
        /// Summary builder kept between calls, so the APPLYCONFIG edit can replace it together with
        /// the Resource.Summary group it produced.
        /// </summary>
        private OltsxMeasurementSummaryInformation summaryInformation;
        private Groups summaryGroups;
        /// <summary>
        /// Rebuilt on every BuildResultTableInfo call; MeasurementResultData is taken from the
        /// newest instance.
        /// </summary>
        private iOltsResultDataTable oltsResultTable;
        /// <summary>
        /// Set in BuildOltsxFields from Fiber1Results.LossFormula. It selects the Average or Worst
        /// window fields and is the single formula handed to the result table, so BuildOltsxFields
        /// has to run before BuildResultTableInfo.
        /// </summary>
        private ValueFormula lossFormula;
        /// <summary>
        /// Count of captions the certification list holds without any standard: the four added in
        /// InitCertificationFilterString plus the TestDateTime caption appended in
        /// BuildMeasurementWindow. Only a list longer than this gets a Certification filter.
        /// </summary>
        private const int CERTIFICATION_DEFAULT_COLUMNS_COUNT = 5;
        /// <summary>
        /// Gets the meter information of the A to B DIR of the Measure.
        /// </summary>
        public Kernos.Optical.Measure DuplexMeasurement {
            // Holds the duplex pair when one is passed to the constructor, otherwise the single
            // measurement itself. Validation, length and ORL checks all run against this object.
            get;
        }
        /// <summary>
        /// Gets the wave lengths used.
        /// </summary>
        public double[] WavelengthsUsed {
            // Copied from the wrapped measurement. AddField multiplies wavelengths from the same
            // source by 10^9 to get the integer used in names and captions, so 1.31e-6 becomes
            // 1310.
            get;
        }

        /// <summary>
        /// Selects which fiber of a duplex pair this object reports. MainToRemote reads
        /// Fiber1Results, RemoteToMain reads Fiber2Results, and a plain measurement is built with
        /// None.
        /// </summary>
        internal DuplexDirection DuplexMeasurementDirection { get; }
        /// <summary>
        /// Shared configuration object. Edits made in UpdateMeasurements are written here first and
        /// then pushed into the wrapped measurements by SetTestConfiguration or
        /// ApplyTestConfiguration.
        /// </summary>
        public OltsTestConfiguration TestConfiguration { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OltsxMeasurement"/> class.
        /// </summary>
        /// <param name="oltsMeasurement">The olts measurement.</param>
        /// <param name="testFile">The test file.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="duplexMeasurement">The duplex measurement.</param>
        /// <param name="duplexDirection">The duplex direction.</param>
        /// <param name="jobFileData">The job file data.</param>
        internal OltsxMeasurement(OltsMeasurement oltsMeasurement, ITestFile testFile,
            MeasurementDirection direction, OltsDuplexMeasurement duplexMeasurement, DuplexDirection duplexDirection, JobFileData jobFileData) : this(oltsMeasurement, testFile, direction, duplexMeasurement, duplexDirection)
        {
            // The chained constructor has already run BuildMeasurementData while JobFileDetails
            // was still null, so its job-comment step was skipped there and is done in this
            // constructor instead.
            JobFileDetails = jobFileData;
            // Overrides the true value the chained constructor assigned, so a measurement loaded
            // from a job file is reported as not deletable.
            CanBeDeleted = false;
            CanBeMerged = true;
            // Links the job file data to the wrapped measurement that this object also holds as
            // MeasurementReaderObject.
            jobFileData.DataReaderObject = oltsMeasurement;
            if (JobFileDetails != null)
            {
                JobComments.GetTestFlowCommentFields(JobFileDetails, this);
                string filter;
                // The extension is lower-cased before comparing, so ".JOLTS" also gets the .jolts
                // save filter. Any other extension, including a missing one, gets the .olts
                // filter.
                if (Path.GetExtension(jobFileData.FilePath).ToLower() == ".jolts")
                {
                    filter = string.Format("{0}(*.jolts)|*.jolts", OltsResource.OltsFiles);
                    JobFileDetails.SaveAsSupportedExtensions.Add(filter);
                }
                else
                {
                    var filter1 = string.Format("{0}(*.olts)|*.olts", OltsResource.OltsFiles);
                    JobFileDetails.SaveAsSupportedExtensions.Add(filter1);
                }
            }
        }

        /// <summary>
        /// These lists are stored by reference as FilterInfo values, so captions appended later by
        /// AddField, BuildOltsxFields and AddCertificationView show up in FilterInfo without
        /// re-adding them.
        /// </summary>
        private List<string> oltsLossFilterString = new List<string>();
        private List<string> oltsOrlFilterString = new List<string>();
        private List<string> certificationFilterString = new List<string>();

        /// <summary>
        /// Standard fields whose captions were first added to the certification list during the
        /// current build. The list is reset together with that list in
        /// InitCertificationFilterString.
        /// </summary>
        public List<Field> CertificationStandardFieldsApplied { get; private set; } = new List<Field>();
        /// <summary>
        /// Survives rebuilds of MeasurementData. BuildMeasurementData only adds "Use Measurement"
        /// when it is absent, so a value set earlier is kept.
        /// </summary>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Initializes a new instance of the <see cref="OltsxMeasurement"/> class.
        /// </summary>
        /// <param name="oltsMeasurement">The olts measurement.</param>
        /// <param name="testFile">The test file.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="duplexMeasurement">The duplex measurement.</param>
        /// <param name="duplexDirection">The duplex direction.</param>
        internal OltsxMeasurement(OltsMeasurement oltsMeasurement, ITestFile testFile, MeasurementDirection direction, OltsDuplexMeasurement duplexMeasurement, DuplexDirection duplexDirection)
        {
            // Every assignment in this constructor must come before GetStatus and
            // BuildMeasurementData, which read DuplexMeasurement, TestFile, Direction and the
            // configuration.
            this.DuplexMeasurementDirection = duplexDirection;
            this.TestFile = testFile;
            // Without a duplex pair, the single measurement doubles as DuplexMeasurement, so the
            // code that reads DuplexMeasurement needs no separate path.
            if (duplexMeasurement is not null)
            {
                this.DuplexMeasurement = duplexMeasurement;
            }
            else
            {
                this.DuplexMeasurement = oltsMeasurement;
            }

            this.WavelengthsUsed = oltsMeasurement.WavelengthsUsed;
            this.TestConfiguration = oltsMeasurement.TestConfiguration;
            // Fixed at construction. Later changes to ActiveCertification are not reflected here,
            // although AddCertificationView reads the live configuration.
            this.IsIcertMeasurement = oltsMeasurement.TestConfiguration.ActiveCertification;
            this.MeasurementReaderObject = oltsMeasurement;
            // MeasurementType is "OLTS" for bidirectional measurements and the localized loss text
            // otherwise. Equals compares this value.
            this.MeasurementType = direction == MeasurementDirection.Bidir ? "OLTS" : Resource.Loss;
            // Unidirectional measurements always use unidirectional pass/fail. The flag is applied
            // to the measurement before GetStatus, so the first status already reflects it.
            if (direction != MeasurementDirection.Bidir)
            {
                TestConfiguration.UnidirectionalPassFail = true;
                oltsMeasurement.ApplyTestConfiguration(TestConfiguration);
            }

            this.Direction = direction;
            this.FieldOfApplication = FieldOfApplication.Certification;
            // Placeholder only; InitFilterString replaces this dictionary during
            // BuildMeasurementData.
            this.FilterInfo = new Dictionary<string, List<string>>();
            this.AcquisitionDateTime = oltsMeasurement.Date;
            // Status must exist before BuildMeasurementData, because BuildMeasurementWindow turns
            // it into the window's status field.
            this.GetStatus();
            this.BuildMeasurementData();
            this.CanBeDeleted = this.CanBeMerged = true;
        }

        /// <summary>
        /// Pushes the shared TestConfiguration into the wrapped measurement and, for a duplex pair,
        /// into the pair as well, so the next validation sees the edited settings.
        /// </summary>
        internal void SetTestConfiguration()
        {
            (this.MeasurementReaderObject as OltsMeasurement).ApplyTestConfiguration(this.TestConfiguration);
            if (this.DuplexMeasurement is OltsDuplexMeasurement duplexMeasure)
            {
                duplexMeasure.ApplyTestConfiguration(this.TestConfiguration);
            }
        }

        /// <summary>
        /// Validates the whole DuplexMeasurement and keeps only the verdict of the fiber this
        /// object represents. For a duplex pair, MainToRemote uses Fiber1Results and any other
        /// direction uses Fiber2Results. A plain measurement uses the overall verdict.
        /// </summary>
        private void GetStatus()
        {
            var measureResult = OltsValidator.CurrentValidator.ValidateMeasure(this.DuplexMeasurement, true);
            PassFail passFail;
            if (this.DuplexMeasurement is OltsDuplexMeasurement)
            {
                if (this.DuplexMeasurementDirection == DuplexDirection.MainToRemote)
                {
                    passFail = measureResult.Fiber1Results.PassFail;
                }
                else
                {
                    passFail = measureResult.Fiber2Results.PassFail;
                }
            }
            else
            {
                passFail = measureResult.PassFail;
            }

            // Converts the validator's PassFail into the Verdict used by the windows and the job
            // file status.
            this.Status = OltsFileProcessing.GetPassFailStatus(passFail);
        }

        /// <summary>
        /// Initializes the filter string.
        /// </summary>
        private void InitFilterString()
        {
            // A fresh dictionary avoids duplicate-key exceptions from Dictionary.Add when the
            // build is repeated. The certification list is only prepared here;
            // AddOrRemoveCertificationFilterFromFileInfo decides later whether it becomes a
            // FilterInfo entry.
            this.FilterInfo = new Dictionary<string, List<string>>();
            this.InitOltsLossFilterString();
            // An ORL filter exists only when ORL testing was requested, which matches the ORL
            // fields AddField creates.
            if (this.DuplexMeasurement.HasOrlTestingRequestedByUser())
            {
                this.InitOltsOrlFilterString();
            }
            this.InitLocationFilterString();
            this.InitInstrumentsFilterString();
            this.InitJobFilterString();
            this.InitOperatorsFilterString();
            this.InitCertificationFilterString();
        }

        /// <summary>
        /// Starts the ORL caption list with four fixed columns. AddField appends one caption per
        /// wavelength and BuildMeasurementWindow appends TestDateTime.
        /// </summary>
        private void InitOltsOrlFilterString()
        {
            this.oltsOrlFilterString = new List<string>();
            this.oltsOrlFilterString.Add(Resources.Status);
            this.oltsOrlFilterString.Add(Resources.Identifiers);
            this.oltsOrlFilterString.Add(Resources.Type);
            this.oltsOrlFilterString.Add(Resources.Direction);
            var filterInfoKey = Resources.Olts_ORL;
            // Dictionary.Add rejects a null key, so a missing resource string means the ORL filter
            // is not registered at all.
            if (filterInfoKey is not null)
            {
                this.FilterInfo.Add(filterInfoKey, this.oltsOrlFilterString);
            }
        }
        /// <summary>
        /// Starts the loss caption list with five fixed columns. AddField adds loss, average and
        /// worst captions, BuildOltsxFields adds Length, and BuildMeasurementWindow adds
        /// TestDateTime.
        /// </summary>
        private void InitOltsLossFilterString()
        {
            this.oltsLossFilterString = new List<string>();
            this.oltsLossFilterString.Add(Resources.Status);
            this.oltsLossFilterString.Add(Resources.Identifiers);
            this.oltsLossFilterString.Add(Resources.Type);
            this.oltsLossFilterString.Add(Resources.Diagnostics);
            this.oltsLossFilterString.Add(Resources.Direction);
            var filterInfoKey = Resources.Olts_Loss;
            // Same null-key guard as the ORL filter.
            if (filterInfoKey is not null)
            {
                this.FilterInfo.Add(filterInfoKey, this.oltsLossFilterString);
            }
        }

        private void InitJobFilterString()
        {
            // Fixed captions looked up by resource name. Nothing appends to this list later, so it
            // is not kept as a field.
            List<string> jobFilterString = new List<string>
            {
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("JobID"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Customer"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Company"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDateTime")
            };
            this.FilterInfo.Add(Resource.MeasurementJob, jobFilterString);
        }

        private void InitOperatorsFilterString()
        {
            // Fixed operator-filter columns; the Operators caption matches the field filled from
            // GetOperators in BuildOltsxFields.
            List<string> jobFilterString = new List<string>
            {
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Operators"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDateTime")
            };
            this.FilterInfo.Add(Resource.MeasurementOperators, jobFilterString);
        }

        private void InitInstrumentsFilterString()
        {
            // Instrument columns match the A_B and B_A model and serial fields that
            // BuildOltsxFields takes from the LocationA and LocationB groups.
            List<string> jobFilterString = new List<string>
            {
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("A_B_MODEL"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("A_B_SERIAL_NUMBER"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("B_A_MODEL"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("B_A_SERIAL_NUMBER"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDateTime")
            };
            this.FilterInfo.Add(Resource.MeasurementInstruments, jobFilterString);
        }

        private void InitLocationFilterString()
        {
            // Location columns; the Locations caption matches the field filled from GetLocations.
            List<string> jobFilterString = new List<string>
            {
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("Locations"),
                OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDateTime")
            };
            this.FilterInfo.Add(Resource.MeasurementLocation, jobFilterString);
        }

        /// <summary>
        /// gets the general identification values for GeneralIdentification Group 
        /// </summary>
        public Field GetGeneralIdentificationCableId()
        {
            // Scans the Identifiers group for the first field whose caption equals the CABLE_ID
            // resource, ignoring case, and returns a new Field carrying that field's display
            // value. Returns null when no caption matches.
            Field field = null;
            foreach (Field f in MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields)
            {
                if (f.Caption.ToLower() == Resources.CABLE_ID.ToLower())
                {
                    field = new Field("CABLE_ID", ServiceRepository.ResourceManager.GetString("CABLE_ID"), f.DisplayValue);
                    break;
                }
            }
            return field;
        }

        public Field GetGeneralIdentificationFiberId()
        {
            Field field = null;
            // Scans the Identifiers group for the first caption equal to the FiberId resource,
            // ignoring case, and wraps its display value in a new Field. Returns null when none
            // matches.
            foreach (Field f in MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields)
            {
                if (f.Caption.ToLower() == Resources.FiberId.ToLower())
                {
                    field = new Field("CABLE_ID", ServiceRepository.ResourceManager.GetString("CABLE_ID"), f.DisplayValue);
                    break;
                }
            }
            return field;
        }

        private void InitCertificationFilterString()
        {
            // Resets both the caption list and the applied standards. This runs on every build and
            // at the start of UpdateMeasurements, so AddCertificationView can add each standard
            // again without duplicates. Four captions remain; TestDateTime makes five.
            this.certificationFilterString = new List<string>();
            this.CertificationStandardFieldsApplied = new List<Field>();

            this.certificationFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"));
            this.certificationFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"));
            this.certificationFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"));
            this.certificationFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Direction"));
        }

        /// <summary>
        /// Gets or sets the acquisition date time.
        /// </summary>
        public DateTime AcquisitionDateTime { get; set; }

        /// <summary>
        /// Builds the measurement data.
        /// </summary>
        public void BuildMeasurementData()
        {
            // Identification is added first because BuildOltsxFields, GetLocations and
            // GetOperators read it. Filters are initialized before the window appends captions.
            // The window is built before the thresholds, whose key uses its MeasurementId. It also
            // sets lossFormula before the result table reads it.
            this.MeasurementData = new GroupsCollection();
            // Casts the reader object to Measure; the constructor always assigns an
            // OltsMeasurement here.
            Groups generalGroups = new Groups(ServiceRepository.ResourceManager.GetString("Identification"), this.GetIdentificationGroupInformation((Measure)this.MeasurementReaderObject, this.TestFile.FileName));
            this.MeasurementData.Add(generalGroups);
            this.summaryInformation = new OltsxMeasurementSummaryInformation((Measure)this.MeasurementReaderObject, this);
            this.summaryGroups = new Groups(Resource.Summary, this.summaryInformation.GetSummaryGroups());
            this.MeasurementData.Add(this.summaryGroups);
            this.InitFilterString();
            this.BuildMeasurementWindow();
            // The threshold key is the measurement id's display text followed by the file name, so
            // id "3" with file "link.olts" gives "3link.olts". ThresholdsModified builds the same
            // key.
            this.MeasurementThresholds = new OltsThresholdsInformationBuilder().BuildThresholdInformation(this, this.MeasurementWindowInfo.MeasurementId.DisplayValue + this.TestFile.FileName);
            this.UpdateMatchingIdentifiers();
            this.BuildResultTableInfo();
            // When called from a constructor, JobFileDetails is still null here. Later rebuilds,
            // after the job-file constructor has set it, refresh the comments.
            if (this.JobFileDetails != null)
            {
                JobComments.GetTestFlowCommentFields(this.JobFileDetails, this);
            }

            // Defaults to true only for a plain OltsMeasurement that is not part of a duplex pair.
            // An existing entry is never overwritten.
            if (!this.CustomProperties.Contains("Use Measurement"))
            {
                this.CustomProperties.Add("Use Measurement",
                    this.MeasurementReaderObject is OltsMeasurement && !(this.DuplexMeasurement is OltsDuplexMeasurement));
            }
        }

        /// <summary>
        /// Gets the identification group information.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="testFilename"></param>
        /// <returns></returns>
        private GroupCollection GetIdentificationGroupInformation(Measure measure, string testFilename)
        {
            // The group order and names here are what later lookups rely on. LocationA and
            // LocationB provide the model and serial fields read by BuildOltsxFields and Equals.
            GroupCollection gc = new GroupCollection();
            gc.Add(GeneralIdentification.BuildGeneralIdentificationCollections(testFilename, measure, ServiceRepository.ApplicationSetting));
            gc.Add(GeneralIdentification.BuildAdditionalInformation(measure));
            gc.Add(this.BuildLocationA(measure));
            gc.Add(this.BuildLocationB(measure));
            // On the first build MeasurementWindowInfo is still null, so GetCustomIdentifiers
            // passes a null id value to Utilities.GetMeasurementIdByFileName.
            gc.Add(GetCustomIdentifiers((OltsMeasurement)measure));
            return gc;
        }

        /// <summary>
        /// Builds the measurement window.
        /// </summary>
        private void BuildMeasurementWindow()
        {
            // Rebuilds the whole MeasurementWindowInfo. Besides BuildMeasurementData,
            // UpdateMeasurementWindowInfo calls this after each edit without resetting the loss or
            // ORL lists, which is why every append below is guarded with Contains.
            Field statusField = new Field("Status", ServiceRepository.ResourceManager.GetString("Status"), OltsProjectPropertiesSetting.GetStatus(this.Status));
            Field typeField = new Field("Type", ServiceRepository.ResourceManager.GetString("Type"), this.MeasurementType);
            Field directionField = new Field("Direction", ServiceRepository.ResourceManager.GetString("Direction"), Utilities.GetDirectionString(this.Direction));
            Field fileField = new Field("FullFileName", "FullFileName", this.TestFile.FileName);
            // Reuses the previous window's id on rebuilds. On the first build the id is the test
            // file's current measurement count, so a file that already lists two measurements
            // gives 2.
            Field measurementIdField = new Field("MeasurementID", "MeasurementID", this.MeasurementWindowInfo != null ? this.MeasurementWindowInfo.MeasurementId.Value : this.TestFile.Measurements.Count);
            Field testDateTime = new Field("TestDateTime", ServiceRepository.ResourceManager.GetString("TestDateTime"), Utilities.GetTime(((Measure)this.MeasurementReaderObject).Date, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat));
            FieldCollection idCustomFields = GeneralIdentification.BuildMeasurementWindowMeasurementIdFields(this);
            // BuildOltsxFields runs as an argument here. It appends loss, ORL and certification
            // captions, so those captions come before the TestDateTime caption added next.
            this.MeasurementWindowInfo = new MeasurementWindowInfo(statusField, typeField, directionField, fileField, this.BuildOltsxFields(), measurementIdField, testDateTime, idCustomFields);

            // TestDateTime is appended after the wavelength and length captions, making it the
            // last column of the loss list. The Contains check keeps it single across rebuilds.
            if (!oltsLossFilterString.Contains(testDateTime.Caption))
            {
                oltsLossFilterString.Add(testDateTime.Caption);
            }
            if (this.DuplexMeasurement.HasOrlTestingRequestedByUser() && !oltsOrlFilterString.Contains(testDateTime.Caption))
            {
                oltsOrlFilterString.Add(testDateTime.Caption);
            }
            if (!this.certificationFilterString.Contains(testDateTime.Caption))
            {
                this.certificationFilterString.Add(testDateTime.Caption);
            }

            // Must run after BuildOltsxFields has added standard captions; only then can the
            // certification list exceed its default count.
            this.AddOrRemoveCertificationFilterFromFileInfo();
        }

        /// <summary>
        /// Builds the OLTSX fields.
        /// </summary>
        /// <returns></returns>
        private FieldCollection BuildOltsxFields()
        {
            // Builds the plug-specific window fields in this order: instrument model and serial
            // for both ends, locations, operators, per-wavelength loss and ORL, then length, the
            // diagnostics flag and certification standards.
            FieldCollection measurementWinOlmFields = new FieldCollection();
            // The "Unit model" and "Unit Serial Number" keys match the field names created in
            // GetUnitModelLocationInfo and GetUnitSerialLocationInfo. Both fields exist for each
            // end and hold an empty string when the unit data is missing.
            measurementWinOlmFields.Add(new Field("A_B_MODEL", OltsProjectPropertiesSetting.CommonResourceManager.GetString("A_B_MODEL"), this.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("LocationA")].Fields["Unit model"].Value));
            measurementWinOlmFields.Add(new Field("A_B_SERIAL_NUMBER", OltsProjectPropertiesSetting.CommonResourceManager.GetString("A_B_SERIAL_NUMBER"), this.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value));
            measurementWinOlmFields.Add(new Field("B_A_MODEL", OltsProjectPropertiesSetting.CommonResourceManager.GetString("B_A_MODEL"), this.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("LocationB")].Fields["Unit model"].Value));
            measurementWinOlmFields.Add(new Field("B_A_SERIAL_NUMBER", OltsProjectPropertiesSetting.CommonResourceManager.GetString("B_A_SERIAL_NUMBER"), this.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("LocationB")].Fields["Unit Serial Number"].Value));
            measurementWinOlmFields.Add(new Field("Locations", ServiceRepository.ResourceManager.GetString("Locations"), this.GetLocations()));
            measurementWinOlmFields.Add(new Field("Operators", ServiceRepository.ResourceManager.GetString("Operators"), this.GetOperators()));
            var olms = this.MeasurementReaderObject as Ralsanex.Oltsx.OltsMeasurement;
            var duplexMeasurement = this.DuplexMeasurement;
            // Configures the validator returned by CurrentValidator, the same one GetStatus and
            // GetLengthForDisplay use, with average/worst loss enabled and the application's
            // distance unit before validating.
            OltsValidator.CurrentValidator.AverageAndWorstLossEnabled = true;
            var olv = OltsValidator.CurrentValidator;
            olv.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            var measureResult = olv.ValidateMeasure(duplexMeasurement, true);

            var lengthInfo = measureResult.LengthInfo;
            // Starts as the first fiber's results. Only the RemoteToMain branch replaces it with
            // the second fiber's, and the bidirectional block and the diagnostics flag below use
            // whichever value it ends with.
            var fiberResults = measureResult.Fiber1Results;
            // The loss formula always comes from the first fiber, whatever the direction.
            this.lossFormula = measureResult.Fiber1Results.LossFormula;

            // A→B fields from the AB meter reading, one per wavelength, plus an A ORL field when
            // ORL testing was requested. With 1310 and 1550 and ORL requested, this adds
            // 1310LossAToB, 1310ORLA, 1550LossAToB and 1550ORLA.
            if (this.DuplexMeasurementDirection == DuplexDirection.MainToRemote || this.DuplexMeasurementDirection == DuplexDirection.None)
            {
                if (olms is not null)
                {
                    foreach (double currentLambdaUsed in olms.WavelengthsUsed)
                    {
                        this.AddField(measurementWinOlmFields, fiberResults, currentLambdaUsed, RowGroup.UnidirLinkLoss, true, "LossAToB",
                            Resource.A_B_Loss, MeasurementDirection.AB);
                        //Add ORL for main to remote direction.
                        if (this.DuplexMeasurement.HasOrlTestingRequestedByUser())
                        {
                            this.AddField(measurementWinOlmFields, fiberResults, currentLambdaUsed, RowGroup.LinkORL, true, "ORLA",
                            Resource.A_Orl, MeasurementDirection.AB);
                        }
                    }
                }
            }
            // Uses the second fiber's results under B→A captions. For a bidirectional measurement
            // the BA reading and BA status direction are used. Otherwise useAbMeterInfo is false
            // but Direction is not Bidir, so AddField still reads the AB reading, and the status
            // direction passed is AB.
            if (DuplexMeasurementDirection == DuplexDirection.RemoteToMain)
            {
                fiberResults = measureResult.Fiber2Results;
                if (olms is not null)
                {
                    foreach (double currentLambdaUsed in olms.WavelengthsUsed)
                    {
                        if (this.Direction == MeasurementDirection.Bidir)
                        {
                            this.AddField(measurementWinOlmFields, fiberResults, currentLambdaUsed, RowGroup.UnidirLinkLoss, false, "LossBToA",
                                Resource.B_A_Loss, MeasurementDirection.BA);
                            //Add ORL for remote to main direction.
                            if (this.DuplexMeasurement.HasOrlTestingRequestedByUser())
                            {
                                this.AddField(measurementWinOlmFields, fiberResults, currentLambdaUsed, RowGroup.LinkORL, false, "ORLB",
                                    Resource.B_Orl, MeasurementDirection.BA);
                            }
                        }
                        else
                        {
                            this.AddField(measurementWinOlmFields, fiberResults, currentLambdaUsed, RowGroup.UnidirLinkLoss, false, "LossBToA",
                                Resource.B_A_Loss, MeasurementDirection.AB) ;
                            //Add ORL for remote to main direction.
                            if (this.DuplexMeasurement.HasOrlTestingRequestedByUser())
                            {
                                this.AddField(measurementWinOlmFields, fiberResults, currentLambdaUsed, RowGroup.LinkORL, false, "ORLB",
                                    Resource.B_Orl, MeasurementDirection.AB);
                            }
                        }
                    }
                }
            }

            // Adds the opposite direction and the combined loss per wavelength. For MainToRemote
            // or None, with 1310 and 1550 and the Average formula, the full sequence is
            // 1310LossAToB, 1550LossAToB, 1310LossBToA, 1310Average, 1550LossBToA, 1550Average.
            if (this.Direction == MeasurementDirection.Bidir && olms is not null)
            {
                foreach (double currentLambdaUsed in olms.WavelengthsUsed)
                {
                    // For RemoteToMain the earlier block already produced B→A fields, so this adds
                    // A→B from the second fiber's results read through the AB meter information.
                    if (DuplexMeasurementDirection == DuplexDirection.RemoteToMain)
                    {
                        this.AddField(measurementWinOlmFields, fiberResults, currentLambdaUsed, RowGroup.UnidirLinkLoss, true, "LossAToB",
                        Resource.A_B_Loss, MeasurementDirection.AB);
                        //Add ORL for main to remote direction.
                        if (this.DuplexMeasurement.HasOrlTestingRequestedByUser())
                        {
                            this.AddField(measurementWinOlmFields, fiberResults, currentLambdaUsed, RowGroup.LinkORL, true, "ORLA",
                            Resource.A_Orl, MeasurementDirection.AB);
                        }
                    }
                    else
                    {
                        this.AddField(measurementWinOlmFields, fiberResults, currentLambdaUsed, RowGroup.UnidirLinkLoss, false, "LossBToA",
                                Resource.B_A_Loss, MeasurementDirection.BA);
                        //Add ORL for remote to main direction.
                        if (this.DuplexMeasurement.HasOrlTestingRequestedByUser())
                        {
                            this.AddField(measurementWinOlmFields, fiberResults, currentLambdaUsed, RowGroup.LinkORL, false, "ORLB",
                                Resource.B_Orl, MeasurementDirection.BA);
                        }
                    }
                    // Exactly one combined field per wavelength is added: Average when the first
                    // fiber's formula is Average, and Worst for any other formula.
                    if (this.lossFormula == ValueFormula.Average)
                    {
                        this.AddField(measurementWinOlmFields, fiberResults, currentLambdaUsed, RowGroup.AvgLinkLoss, true, "Average",
                            Resource.AverageLoss, MeasurementDirection.Bidir);
                    }
                    else
                    {
                        this.AddField(measurementWinOlmFields, fiberResults, currentLambdaUsed, RowGroup.WorstLinkLoss, true, "Worst",
                            Resource.WorstLoss, MeasurementDirection.Bidir);
                    }
                }
            }

            // Length text comes from a separate validation in GetLengthForDisplay, while its
            // verdict comes from the LengthInfo captured above.
            Field length = new Field("Length", ServiceRepository.ResourceManager.GetString("Length"), GetLengthForDisplay());
            length.SetVerdict(OltsFileProcessing.GetPassFailStatus(lengthInfo.PassFail));
            length.ShowVerditInMeasurementWindow = true;
            measurementWinOlmFields.Add(length);
            // The length caption goes only into the loss filter, never the ORL filter.
            if (!oltsLossFilterString.Contains(length.Caption))
            {
                oltsLossFilterString.Add(length.Caption);
            }

            // The flag is true when the final fiberResults list has at least one diagnostic line;
            // it is stored as a boolean field value, not as text.
            var showDiagnostics = fiberResults.DiagnosticLines.Count > 0;
            var diagnostics = new Field("Diagnostics", ServiceRepository.ResourceManager.GetString("Diagnostics"), showDiagnostics);
            measurementWinOlmFields.Add(diagnostics);

            // Standard verdict fields are appended last, after length and diagnostics.
            this.AddCertificationView(measurementWinOlmFields);

            return measurementWinOlmFields;
        }

        /// <summary>
        /// Adds the field.
        /// </summary>
        /// <param name="measurementWinOlmFields">The measurement win olm fields.</param>
        /// <param name="results1">The results1.</param>
        /// <param name="usedWavelength">The used wavelength.</param>
        /// <param name="rowGroup">The row group.</param>
        /// <param name="useAbMeterInfo">if set to <c>true</c> [use ab meter information].</param>
        /// <param name="name">The name.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="measurementDirection"></param>
        private void AddField(FieldCollection measurementWinOlmFields, FiberResults results1,
            double usedWavelength, RowGroup rowGroup, bool useAbMeterInfo,
            string name, string caption, MeasurementDirection measurementDirection)
        {
            // Converts the wavelength to an integer used in names, captions and status lookups.
            // Convert.ToInt32 rounds to the nearest integer, so 1.55e-6 * 10^9 = 1549.9999…
            // becomes 1550 rather than 1549.
            int lambda = Convert.ToInt32(usedWavelength * Math.Pow(10, 9));
            // Defaults kept when no row matches: the value shows "---" and the verdict is
            // NotTested.
            string valueText = "---";
            Verdict passfailStatus = Verdict.NotTested;
            // Matches rows by exact double equality with the used wavelength and by row group.
            // Only the first matching row is read.
            List<FiberResultRow> rows = results1.Rows.Where(row => row.Wavelength.Value == usedWavelength && row.Group == rowGroup).ToList();
            if (rows.Count > 0)
            {
                // Reading choice: useAbMeterInfo reads the AB meter; otherwise a bidirectional
                // measurement reads the BA meter, and a unidirectional one reads the AB meter.
                if (useAbMeterInfo)
                {
                    if (rows[0].ABMeterInfo is not null && !double.IsNaN(rows[0].ABMeterInfo.Value))
                    {
                        // Two-decimal formatting, so a reading of 0.456 becomes "0.46" and then
                        // "0.46 dB" below. A null or NaN reading keeps "---", which gets no unit.
                        valueText = string.Format("{0:0.00}", rows[0].ABMeterInfo.Value);
                    }
                }
                else
                {
                    if (this.Direction == MeasurementDirection.Bidir)
                    {
                        if (rows[0].BAMeterInfo is not null && !double.IsNaN(rows[0].BAMeterInfo.Value))
                        {
                            valueText = string.Format("{0:0.00}", rows[0].BAMeterInfo.Value);
                        }
                    }
                    else
                    {
                        if (rows[0].ABMeterInfo is not null && !double.IsNaN(rows[0].ABMeterInfo.Value))
                        {
                            valueText = String.Format("{0:0.00}", rows[0].ABMeterInfo.Value);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(valueText) && !valueText.Equals("---"))
                {
                    valueText += " dB";
                }

                // ORL rows take their verdict from the link ORL status; unidirectional, average
                // and worst loss rows take theirs from the link loss status. Both use the integer
                // wavelength and the given direction.
                if (rowGroup == RowGroup.LinkORL)
                {
                    passfailStatus = OltsFileProcessing.GetPassFailStatus(OltsFileProcessing.GetLinkOrlStatus(measurementDirection, results1, lambda));
                }
                else
                {
                    passfailStatus = OltsFileProcessing.GetPassFailStatus(OltsFileProcessing.GetLinkLossStatus(measurementDirection, results1, lambda));
                }
            }

            // Name and caption both start with the integer wavelength. For example, name
            // "1550LossAToB" and caption "1550 " followed by the loss caption text. The caption is
            // the value recorded in the filter lists.
            Field wavelengthToMeasurementWin = new Field(lambda.ToString() + name, lambda.ToString() + " " + caption, valueText);
            wavelengthToMeasurementWin.SetVerdict(passfailStatus);
            wavelengthToMeasurementWin.ShowVerditInMeasurementWindow = true;
            measurementWinOlmFields.Add(wavelengthToMeasurementWin);

            // ORL captions go to the ORL list, and every other row group goes to the loss list.
            // Contains keeps each caption once across window rebuilds.
            if (rowGroup == RowGroup.LinkORL)
            {
                if (!oltsOrlFilterString.Contains(wavelengthToMeasurementWin.Caption))
                {
                    oltsOrlFilterString.Add(wavelengthToMeasurementWin.Caption);
                }
            }
            else
            {
                if (!oltsLossFilterString.Contains(wavelengthToMeasurementWin.Caption))
                {
                    oltsLossFilterString.Add(wavelengthToMeasurementWin.Caption);
                }
            }
        }

        /// <summary>
        /// Adds one field per pass/fail result whose name matches a non-hidden standard, but only
        /// when certification is active in the wrapped measurement's own configuration. The field
        /// value is the verdict's text.
        /// </summary>
        private void AddCertificationView(FieldCollection measurementWinOlmFields)
        {
            PassFailInfoCollection resultCollection = new PassFailInfoCollection();
            OltsFileProcessing.FillPassFailCollInformation(resultCollection, this);
            var oltsMeasurement = this.MeasurementReaderObject as OltsMeasurement;
            if (oltsMeasurement?.TestConfiguration is not null && oltsMeasurement.TestConfiguration.ActiveCertification)
            {
                foreach (PassFailInfo item in resultCollection)
                {
                    // Equivalent to an Any check: the result is shown when at least one visible
                    // standard has the same name.
                    if (oltsMeasurement.TestConfiguration.Standards.Where(a =>
                    {
                        return a.Name == item.Name && !a.Hidden;
                    }).Count() > 0)
                    {
                        Field stdFieldMeasurementWin = new Field("Standard" + item.Name, item.Name,
                            OltsFileProcessing.GetPassFailStatus(item.PassFail).ToString());
                        measurementWinOlmFields.Add(stdFieldMeasurementWin);
                        // A caption already in the list is not recorded again, so a standard
                        // appears once in CertificationStandardFieldsApplied per build, even if
                        // several results share its name.
                        if (!this.certificationFilterString.Contains(stdFieldMeasurementWin.Caption))
                        {
                            this.CertificationStandardFieldsApplied.Add(stdFieldMeasurementWin);
                            this.certificationFilterString.Add(stdFieldMeasurementWin.Caption);
                        }
                    }
                }
            }
        }

        private void AddOrRemoveCertificationFilterFromFileInfo()
        {
            bool isCertfInfoPresent = this.FilterInfo.ContainsKey(Resources.Certification);

            // More than five captions means at least one standard field was added. The indexer
            // then adds or replaces the Certification filter. Four base captions plus
            // TestDateTime, and one standard, gives six, so the filter is shown.
            if (this.certificationFilterString.Count > CERTIFICATION_DEFAULT_COLUMNS_COUNT)
            {
                this.FilterInfo[Resources.Certification] = this.certificationFilterString;
            }
            else
            {
                // With no standards, an existing Certification filter is removed and the opened
                // measurements are updated. When it was never present, nothing happens.
                if (isCertfInfoPresent)
                {
                    this.FilterInfo.Remove(Resources.Certification);
                    OltsFileProcessing.UpdateCertificationInformation(ServiceRepository.MeasurementWindowService.OpenedMeasurements, false);
                }
            }
        }

        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <returns></returns>
        private string GetLengthForDisplay()
        {
            // Runs a fresh validation with the current distance unit, which lets the DISTANCEUNIT
            // edit refresh only the length text.
            Measure measure = this.DuplexMeasurement;
            OltsValidator.CurrentValidator.AverageAndWorstLossEnabled = true;
            var olv = OltsValidator.CurrentValidator;
            olv.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            MeasureResults measureResult = olv.ValidateMeasure(measure, true);

            return measureResult.LengthInfo.ValueText;
        }

        /// <summary>
        /// Gets the locations.
        /// </summary>
        /// <returns></returns>
        private string GetLocations()
        {
            // Collects the distinct non-empty display values of Identifiers fields captioned
            // "Location A", "Location B" or the localized Location, joined with "; ". For A
            // "Room1" and B "Room2" the result is "Room1; Room2". An empty string is returned when
            // none are set.
            string location = string.Empty;
            List<string> tempLocation = new List<string>();
            foreach (Field field in this.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields)
            {
                if (field.Caption == "Location A" || field.Caption == "Location B" || field.Caption == ServiceRepository.ResourceManager.GetString("Location"))
                {
                    if (!string.IsNullOrEmpty(field.DisplayValue) && !tempLocation.Contains(field.DisplayValue))
                    {
                        tempLocation.Add(field.DisplayValue);
                    }
                }
            }
            foreach (string locValue in tempLocation)
            {
                location += locValue + "; ";
            }
            // Trim removes any ';' and ' ' characters from both ends. It drops the final
            // separator, and also any such characters at the ends of the first or last value.
            location = location.Trim("; ".ToCharArray());
            return location;
        }

        /// <summary>
        /// Gets the Operators.
        /// </summary>
        /// <returns></returns>
        private string GetOperators()
        {
            // Joins the two operator names. Examples: A "Ann", B empty gives "Ann"; both set gives
            // "Ann; Bob"; both empty returns B's value.
            string operators;
            string opA = this.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList
                [ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].DisplayValue;
            string opB = this.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList
                [ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Operator B"].DisplayValue;
            if (string.IsNullOrEmpty(opA))
            {
                operators = opB;
            }
            else if (string.IsNullOrEmpty(opB))
            {
                operators = opA;
            }
            else
            {
                operators = opA + "; " + opB;
            }
            return operators;
        }

        /// <summary>
        /// Builds the location A.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <returns></returns>
        private Group BuildLocationA(Measure measure)
        {
            // Field names "Unit model", "Unit Serial Number" and "Calibration date A" are lookup
            // keys: BuildOltsxFields and Equals index the LocationA group by the first two.
            FieldCollection fc = new FieldCollection();
            fc.Add(this.GetUnitModelLocationInfo(measure.UnitA));
            fc.Add(this.GetUnitSerialLocationInfo(measure.UnitA));
            fc.Add(this.GetUnitCalibrationLocationInfo(measure.UnitA, "Calibration date A"));
            return new Group(ServiceRepository.ResourceManager.GetString("LocationA"), fc);
        }

        /// <summary>
        /// Builds the location B.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <returns></returns>
        private Group BuildLocationB(Measure measure)
        {
            // Same three fields for the B end, with "Calibration date B" as the calibration key.
            FieldCollection fc = new FieldCollection();
            fc.Add(this.GetUnitModelLocationInfo(measure.UnitB));
            fc.Add(this.GetUnitSerialLocationInfo(measure.UnitB));
            fc.Add(this.GetUnitCalibrationLocationInfo(measure.UnitB, "Calibration date B"));
            return new Group(ServiceRepository.ResourceManager.GetString("LocationB"), fc);
        }

        /// <summary>
        /// Gets the unit model location information.
        /// </summary>
        /// <param name="unitInformation"></param>
        /// <returns></returns>
        private Field GetUnitModelLocationInfo(UnitInformation unitInformation)
        {
            // The model is empty when the unit or its model name is null. The field is read-only
            // so the window does not offer it for editing.
            Field field = new Field("Unit model", ServiceRepository.ResourceManager.GetString("UnitModel"));
            if (unitInformation?.ModelName is not null)
            {
                field.Value = unitInformation.ModelName;
            }
            else
            {
                field.Value = string.Empty;
            }

            field.IsReadOnly = true;
            return field;
        }

        /// <summary>
        /// Gets the unit calibration location information.
        /// </summary>
        /// <param name="unitInformation"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private Field GetUnitCalibrationLocationInfo(UnitInformation unitInformation, string name)
        {
            // Only OltsUnitInformation carries a calibration date. Any other unit type, or a null
            // unit, gives an empty value.
            Field field = new Field(name, ServiceRepository.ResourceManager.GetString("LastCalibrationDate"));
            if (unitInformation is OltsUnitInformation oltsUnitInformation)
            {
                field.Value = GeneralIdentification.GetDate(oltsUnitInformation.CalibrationDate, ServiceRepository.ApplicationSetting);
            }
            else
            {
                field.Value = string.Empty;
            }

            field.IsReadOnly = true;
            return field;
        }

        /// <summary>
        /// Gets the unit serial location information.
        /// </summary>
        /// <param name="unitInformation"></param>
        /// <returns></returns>
        private Field GetUnitSerialLocationInfo(UnitInformation unitInformation)
        {
            // The serial number is empty when the unit or its serial is null; the field is
            // read-only.
            Field field = new Field("Unit Serial Number", ServiceRepository.ResourceManager.GetString("UnitSerialNumber"));
            if (unitInformation is not null && unitInformation.SerialNumber is not null)
            {
                field.Value = unitInformation.SerialNumber;
            }
            else
            {
                field.Value = string.Empty;
            }
            field.IsReadOnly = true;
            return field;
        }

        /// <summary>
        /// Gets custom identifiers group.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <returns></returns>
        private Group GetCustomIdentifiers(OltsMeasurement measure)
        {
            // The id comes from the file name and the current window id. The window id is absent
            // until the window is built, so the first call passes null for it.
            return OltsIdentificationInformation.BuildCustomIdentifier(measure, ServiceRepository.ResourceManager, Utilities.GetMeasurementIdByFileName(this.TestFile?.FileName, this.MeasurementWindowInfo?.MeasurementId?.Value));
        }
        public bool CanBeDeleted { get; set; }
        public bool CanBeMerged { get; set; }
        public ThresholdItemCollection CustomThresholds { get; set; }
        public MeasurementDirection Direction { get; set; }
        public string DisplayType { get; set; }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="measurementToCompare"></param>
        /// <returns></returns>
        public bool Equals(IMeasurement measurementToCompare)
        {
            // Two measurements count as equal when the file type, measurement type and acquisition
            // time match, this object has data, and the trimmed LocationA serial number and
            // LocationB model match.
            bool isEqual = false;

            if (this.TestFile.FileType != measurementToCompare.TestFile.FileType ||
                this.MeasurementType != measurementToCompare.MeasurementType)
            {
                return isEqual;
            }

            // With no groups built there is nothing to compare, so the result is false.
            if (this.MeasurementData.Count <= 0)
            {
                return isEqual;
            }

            if (this.AcquisitionDateTime == measurementToCompare.AcquisitionDateTime &&
                this.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].DisplayValue.Trim() ==
                measurementToCompare.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].DisplayValue.Trim() &&
                this.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB")].Fields["Unit model"].DisplayValue.Trim() ==
                measurementToCompare.MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB")].Fields["Unit model"].DisplayValue.Trim()
                )
            {
                isEqual = true;
            }

            return isEqual;
        }
        public FieldOfApplication FieldOfApplication { get; set; }
        public Dictionary<string, List<string>> FilterInfo { get; set; }

        /// <summary>
        /// Gets the identifiers for main measurement.
        /// </summary>
        /// <returns></returns>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            // Always returns a new empty list, so no identifiers are offered for main-measurement
            // comparison.
            List<string> idsToCompare = new List<string>();
            return idsToCompare;
        }

        /// <summary>
        /// Gets or sets the matching info.
        /// </summary>
        /// <value>
        /// The matching information.
        /// </value>
        public FieldCollection MatchingInfo { get; set; }

        /// <summary>
        /// Gets or sets the measurement data.
        /// </summary>
        /// <value>
        /// The measurement data.
        /// </value>
        public GroupsCollection MeasurementData { get; set; }

        /// <summary>
        /// Gets or sets the measurement reader object.
        /// </summary>
        /// <value>
        /// The measurement reader object.
        /// </value>
        public object MeasurementReaderObject { get; set; }

        /// <summary>
        /// Gets or sets the measurement result data.
        /// </summary>
        /// <value>
        /// The measurement result data.
        /// </value>
        public ResultDataTableCollection MeasurementResultData { get; set; }
        public ThresholdItemCollection MeasurementThresholds { get; set; }
        public string MeasurementType { get; set; }
        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }
        public bool SelectMeasurementWithFileSelection { get; set; }
        public Verdict Status { get; set; }
        public bool SupportMainMeasurement { get; set; }
        public ITestFile TestFile { get; set; }

        public bool IsIcertMeasurement { get; }

        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// Updates the matching identifiers.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            // Delegates to the shared matching service; the false argument is passed unchanged.
            CommonIdentification.UpdateMatchingIdentifiers(this, ServiceRepository.MatchingService, false);
        }

        /// <summary>
        /// Updates the measurements.
        /// </summary>
        /// <param name="field">The field.</param>
        public void UpdateMeasurements(Field field)
        {
            // Marks the job modified for every edit, then resets the certification list so the
            // window rebuild re-adds the standards. Branches are tested in order and only the
            // first match runs; unmatched fields change nothing else.
            if (this.JobFileDetails is not null)
            {
                this.JobFileDetails.IsModified = true;
            }
            this.InitCertificationFilterString();

            // "Match" is tested by name; the fiber id and custom identifier branches below are
            // tested by caption.
            if (field.Name == "Match")
            {
                this.UpdateMatchingIdentifiers();
            }
            else if (string.Equals(Resources.FiberId, field.Caption, StringComparison.CurrentCultureIgnoreCase) ||
                field.Caption.ToLower() == "fiber id")
            {
                CommonIdentification.AssignFiberId(field, this, false);
            }
            else if (field.Caption == "Value" || field.Caption == "FieldCaption")
            {
                // Custom identifier edits apply only to an OltsMeasurement reader object; any
                // other type leaves the method without refreshing anything.
                if (this.MeasurementReaderObject is not OltsMeasurement oltsMeasure)
                {
                    return;
                }

                OltsIdentificationInformation.UpdateCustomIdentifiers(oltsMeasure, field, ServiceRepository.ResourceManager, this, ServiceRepository.MatchingService);
                // For a duplex pair, the edit is also written to each fiber measurement whose
                // Hidden flag is set.
                if (this.DuplexMeasurement is OltsDuplexMeasurement duplexMeasure)
                {
                    if (duplexMeasure.Fiber1.Hidden) //Fiber A which is a hidden field on measurement window.
                    {
                        OltsIdentificationInformation.UpdateCustomIdentifiers(duplexMeasure.Fiber1, field, ServiceRepository.ResourceManager, this, ServiceRepository.MatchingService);
                    }
                    if (duplexMeasure.Fiber2.Hidden) //Fiber B which is a hidden field on measurement window.
                    {
                        OltsIdentificationInformation.UpdateCustomIdentifiers(duplexMeasure.Fiber2, field, ServiceRepository.ResourceManager, this, ServiceRepository.MatchingService);
                    }
                }

                //Refreshes the measurement window.
                this.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")] = OltsIdentificationInformation.BuildCustomIdentifier(oltsMeasure, ServiceRepository.ResourceManager, Utilities.GetMeasurementIdByFileName(this.TestFile?.FileName, this.MeasurementWindowInfo?.MeasurementId?.Value));
                
                //Refreshes both the result table info and matched and unmatched data.
                this.UpdateResultsTableInfo();
            }
            else if (field.Name == "SHOWTIMEDIFFERENCE" || field.Name == "TIMEFORMAT")
            {
                // Replaces the test time field so the new time difference or time format setting
                // shows. The window, file window and result table are then refreshed with the same
                // setting.
                this.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Test time"] =
                    GeneralIdentification.GetGeneralIdentificationTestTime((Measure)this.MeasurementReaderObject, ServiceRepository.ApplicationSetting);
                this.UpdateMeasurementWindowInfo();
                this.UpdateFileWindowInfo();
                this.UpdateResultsTableInfo();
            }
            else if (field.Name == "DISTANCEUNIT")
            {
                // Only the length field's value is replaced in place; the rest of the window is
                // not rebuilt.
                this.MeasurementWindowInfo.PlugSpecificFields["Length"].Value = this.GetLengthForDisplay();
                this.UpdateResultsTableInfo();
            }
            else if (field.Name == "FiberType")
            {
                // Writes the new fiber type to both fibers of a duplex pair or to the single
                // measurement, then to the shared configuration. ThresholdsModified recomputes
                // thresholds and status before the measurement's custom thresholds are copied back
                // and pushed out again by SetTestConfiguration.
                var oltsMeasurement = this.MeasurementReaderObject as Ralsanex.Oltsx.OltsMeasurement;
                if (this.DuplexMeasurement is OltsDuplexMeasurement)
                {
                    ((OltsDuplexMeasurement)this.DuplexMeasurement).Fiber1.TestConfiguration.FiberTypes = OltsFileProcessing.GetFiberTypeAsEnum(field.Value.ToString());
                    ((OltsDuplexMeasurement)this.DuplexMeasurement).Fiber2.TestConfiguration.FiberTypes = OltsFileProcessing.GetFiberTypeAsEnum(field.Value.ToString());
                }
                else if (oltsMeasurement is not null)
                {
                    oltsMeasurement.TestConfiguration.FiberTypes = OltsFileProcessing.GetFiberTypeAsEnum(field.Value.ToString());
                }
                this.TestConfiguration.FiberTypes = OltsFileProcessing.GetFiberTypeAsEnum(field.Value.ToString());
                this.ThresholdsModified();
                if (oltsMeasurement is not null)
                {
                    this.TestConfiguration.CustomThresholds = oltsMeasurement.TestConfiguration.CustomThresholds;
                }
                this.SetTestConfiguration();
                this.TestFile.IsModified = true;
                this.UpdateMeasurementWindowInfo();
                this.UpdateFileWindowInfo();
                this.UpdateResultsTableInfo();
            }
            else if (field.Name == "BidirectionalLoss")
            {
                var oltsMeasurement = this.MeasurementReaderObject as Ralsanex.Oltsx.OltsMeasurement;
                // Maps the displayed text back to a formula: only the Worst resource text gives
                // Worst, and any other text gives Average.
                ValueFormula selectedItems = OltsxMeasurement.GetWorstOrAverageFromResource(field.Value.ToString());
                // IsModified stays true once set and only turns true here when the chosen formula
                // differs from the current one.
                this.TestFile.IsModified = this.TestFile.IsModified || !selectedItems.Equals(this.TestConfiguration.BidirLossFormula);
                this.TestConfiguration.BidirLossFormula = selectedItems;
                // Choosing Worst also forces unidirectional pass/fail on. Choosing Average leaves
                // that flag as it was.
                if (selectedItems == ValueFormula.Worst)
                {
                    this.TestConfiguration.UnidirectionalPassFail = true;
                }
                oltsMeasurement.ApplyTestConfiguration(this.TestConfiguration);
                // Applied to the wrapped measurement first, then SetTestConfiguration applies the
                // same configuration again and also to the duplex pair.
                this.SetTestConfiguration();
                this.ThresholdsModified();
                this.UpdateMeasurementWindowInfo();
                this.UpdateFileWindowInfo();
                this.UpdateResultsTableInfo();
                this.UpdateTestSettingsInfo();
            }
            else if (field.Name == "UnidirPassFail")
            {
                var oltsMeasurement = this.MeasurementReaderObject as Ralsanex.Oltsx.OltsMeasurement;
                // Unidirectional pass/fail is enabled only when the text equals the Yes resource;
                // any other text disables it.
                bool enableUniPassFail = field.Value.ToString().Equals(Resource.Yes);
                this.TestFile.IsModified = this.TestFile.IsModified || !(enableUniPassFail == this.TestConfiguration.UnidirectionalPassFail);
                this.TestConfiguration.UnidirectionalPassFail = enableUniPassFail;
                oltsMeasurement.ApplyTestConfiguration(this.TestConfiguration);
                // Only the status is recomputed here; thresholds are not rebuilt for this edit.
                this.GetStatus();
                this.UpdateMeasurementWindowInfo();
                this.UpdateFileWindowInfo();
                this.UpdateResultsTableInfo();
            }
            else if (field.Name == "NumberOfConnections")
            {
                var oltsMeasurement = this.MeasurementReaderObject as Ralsanex.Oltsx.OltsMeasurement;
                // Text that does not parse as an integer leaves the connector count unchanged, but
                // the configuration is still pushed and the file is marked modified.
                if (int.TryParse(field.Value.ToString(), out int connections))
                {
                    if (this.DuplexMeasurement is OltsDuplexMeasurement)
                    {
                        ((OltsDuplexMeasurement)this.DuplexMeasurement).Fiber1.TestConfiguration.NbConnectors = connections;
                        ((OltsDuplexMeasurement)this.DuplexMeasurement).Fiber2.TestConfiguration.NbConnectors = connections;
                    }
                    else if (oltsMeasurement is not null)
                    {
                        oltsMeasurement.TestConfiguration.NbConnectors = connections;
                    }
                    this.TestConfiguration.NbConnectors = connections;
                }
                this.SetTestConfiguration();
                this.TestFile.IsModified = true;
                this.UpdateMeasurementWindowInfo();
                this.UpdateFileWindowInfo();
                this.UpdateResultsTableInfo();
            }
            else if (field.Name == "NumberOfSplice")
            {
                var oltsMeasurement = this.MeasurementReaderObject as Ralsanex.Oltsx.OltsMeasurement;
                // The splice count and the configuration push happen only on a successful parse.
                // The file is marked modified either way.
                if (int.TryParse(field.Value.ToString(), out int splices))
                {
                    if (this.DuplexMeasurement is OltsDuplexMeasurement)
                    {
                        ((OltsDuplexMeasurement)this.DuplexMeasurement).Fiber1.TestConfiguration.NbSplices = splices;
                        ((OltsDuplexMeasurement)DuplexMeasurement).Fiber2.TestConfiguration.NbSplices = splices;
                    }
                    else if (oltsMeasurement is not null)
                    {
                        oltsMeasurement.TestConfiguration.NbSplices = splices;
                    }
                    this.TestConfiguration.NbSplices = splices;
                    this.SetTestConfiguration();
                }
                this.UpdateMeasurementWindowInfo();
                this.UpdateFileWindowInfo();
                this.UpdateResultsTableInfo();       
                this.TestFile.IsModified = true;
            }
            else if (field.Name == "Threshold")
            {
                // A threshold edit rebuilds thresholds and status, then the window, result table
                // and file window, without touching the configuration.
                this.ThresholdsModified();
                this.UpdateMeasurementWindowInfo();
                this.UpdateResultsTableInfo();
                this.UpdateFileWindowInfo();
            }
            else if (field.Name == "APPLYCONFIG")
            {
                // Reapplies the rule that unidirectional measurements always use unidirectional
                // pass/fail before the configuration is pushed.
                if (this.Direction != MeasurementDirection.Bidir)
                {
                    this.TestConfiguration.UnidirectionalPassFail = true;
                }

                this.SetTestConfiguration();
                // The summary is rebuilt from the new configuration and either replaces the
                // existing summary group or is added when none is present.
                if (this.MeasurementData[Resource.Summary] is not null)
                {
                    this.summaryInformation = new OltsxMeasurementSummaryInformation((Measure)this.MeasurementReaderObject, this);
                    this.summaryGroups = new Groups(Resource.Summary, this.summaryInformation.GetSummaryGroups());
                    this.MeasurementData[Resource.Summary] = this.summaryGroups;
                }
                else
                {
                    this.summaryInformation = new OltsxMeasurementSummaryInformation((Measure)this.MeasurementReaderObject, this);
                    this.summaryGroups = new Groups(Resource.Summary, this.summaryInformation.GetSummaryGroups());
                    this.MeasurementData.Add(this.summaryGroups);
                }
                this.ThresholdsModified();
                this.UpdateMeasurementWindowInfo();
                this.UpdateFileWindowInfo();
                this.UpdateResultsTableInfo();
                this.TestFile.IsModified = true;
            }
            else if (field.Name == "Unit")
            {
                // A unit change only needs the result table rebuilt.
                this.UpdateResultsTableInfo();
            }
        }

        /// <summary>
        /// Copies the verdict to the job file, when there is one, so the job's status follows this
        /// measurement.
        /// </summary>
        private void UpdateJobFileDetailsStatus(Verdict currentState)
        {
            if (this.JobFileDetails is not null)
            {
                this.JobFileDetails.Verdict = currentState;
            }
        }

        /// <summary>
        /// Any text other than the Worst resource, including an empty string, maps to Average.
        /// </summary>
        private static ValueFormula GetWorstOrAverageFromResource(string resourceValue)
        {
            if (resourceValue == Resource.Worst)
            {
                return ValueFormula.Worst;
            }
            return ValueFormula.Average;
        }

        /// <summary>
        /// Handles Threshold Name change and vice versa.
        /// </summary>
        private void ThresholdsModified()
        {
            // Rebuilds thresholds with the same key BuildMeasurementData uses, so it needs
            // MeasurementWindowInfo to exist. Status is then recomputed and pushed to the window,
            // the file window and the job file.
            this.MeasurementThresholds = new OltsThresholdsInformationBuilder().BuildThresholdInformation(this,
                this.MeasurementWindowInfo.MeasurementId.DisplayValue + this.TestFile.FileName);
            this.GetStatus();
            this.MeasurementWindowInfo.Status.Value = this.Status.ToString();
            this.UpdateMeasurementWindowInfo();
            this.UpdateFileWindowInfo();
            this.UpdateJobFileDetailsStatus(this.Status);
        }

        /// <summary>
        /// Updates the measurement window information.
        /// </summary>
        private void UpdateMeasurementWindowInfo()
        {
            // Falls back to the current time when the reader object is not a Measure. The rebuilt
            // window's test time is then overwritten with this date in the current time settings.
            System.DateTime date = System.DateTime.Now;
            if (this.MeasurementReaderObject is Measure)
            {
                date = ((Measure)this.MeasurementReaderObject).Date;
            }

            this.BuildMeasurementWindow();
            this.MeasurementWindowInfo.TestDateTime.Value = Utilities.GetTime(date, ServiceRepository.ApplicationSetting.ShowTimeDifference,
                                                                                ServiceRepository.ApplicationSetting.TimeFormat);
        }

        /// <summary>
        /// Updates the file window information.
        /// </summary>
        private void UpdateFileWindowInfo()
        {
            // Reads the file's last write time from disk, so the file must exist at
            // TestFile.FileName. The status is reset to NotTested so the file type can recompute
            // it from its measurements.
            var fileInfo = new FileInfo(this.TestFile.FileName);
            var dateModified = Utilities.GetTime(fileInfo.LastWriteTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);
            this.TestFile.FileWindowInfo.DateModified.Value = dateModified;
            this.TestFile.Status = Verdict.NotTested;
            if (this.TestFile is BaseOltsFile baseOltsFile)
            {
                baseOltsFile.SetFileStatus();
            }
            else if (this.TestFile is BaseJobFile jobFile)
            {
                jobFile.SetFileStatus();
                // A job file's status text is refreshed only when its file window exists.
                if (jobFile.FileWindowInfo is not null)
                {
                    jobFile.FileWindowInfo.Status.Value = BaseJobFile.GetStatus(jobFile.Status, ServiceRepository.ResourceManager);
                }
            }
        }

        /// <summary>
        /// Builds the result table information.
        /// </summary>
        private void BuildResultTableInfo()
        {
            // The table always receives exactly one formula, the one captured in BuildOltsxFields.
            // A window rebuild must therefore run before this step for a formula change to show.
            List<ValueFormula> lossCalcFormulae = new List<ValueFormula>() { this.lossFormula };
            this.oltsResultTable = new iOltsResultDataTable(this, this.Direction, Utilities.GetIdentifiers(this), lossCalcFormulae, this.DuplexMeasurement is OltsDuplexMeasurement);
            this.MeasurementResultData = this.oltsResultTable.MeasurementResultData;
        }

        /// <summary>
        /// Updates the result table information.
        /// </summary>
        private void UpdateResultsTableInfo()
        {
            // Replaces only the "Results" group of the summary, keeping the other summary groups,
            // and then rebuilds the result table from the current state.
            Measure meas = this.MeasurementReaderObject as Measure;
            OltsxMeasurementSummaryInformation summaInfo = new OltsxMeasurementSummaryInformation(meas, this);
            this.MeasurementData[Resource.Summary].GroupsList["Results"] = summaInfo.BuildResultInfo(meas, this);
            this.BuildResultTableInfo();
        }

        /// <summary>
        /// Updates the test settings information
        /// </summary>
        private void UpdateTestSettingsInfo()
        {
            // Replaces only the "TestSettings" group; the BidirectionalLoss edit calls this
            // because the loss formula is a test setting.
            this.MeasurementData[Resource.Summary].GroupsList["TestSettings"] = OltsxMeasurementSummaryInformation.BuildTestSettingsInfo(this);
        }


        /// <summary>
        /// Shows the diagnostics.
        /// </summary>
        public void ShowDiagnostics()
        {
            // Hands this measurement to the shared diagnostics display.
            OltsFileProcessing.ShowDiagnosticsInformation(this);
        }
    }
}
