/*
 * Wraps power-meter readings as one report measurement: either a single OPM measure or a list of
 * PPM measures shown together, chosen by which constructor runs. Construction sets the status from
 * thresholds, then builds the identification groups, the measurement-window fields and filter
 * column lists, the threshold items, and finally a result table. The steps run in that order
 * because later steps read what earlier ones set, such as the current Status and the window's
 * measurement id. The MeasurementType string, and which of opmMeasure and ppmMeasures is null,
 * picks the OPM or PPM path in many methods. Edits arrive through UpdateMeasurements, which writes
 * the value into the underlying measures and then refreshes the matching fields, window texts,
 * result table or verdict.
 */
namespace Ralsanex.FastReporter.PPMPlug350
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.UI.Controls.Services;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Olts;
    using Ralsanex.FastReporter.PPMPlug350.Properties;
    using Ralsanex.FastReporter.Probe.Classes;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Oltsx;
    using Ralsanex.Oltsx.Thresholds;
    using Ralsanex.Umm;
    using Common = Ralsanex.FastReporter.Common.Properties.Resources;
    using Convert = Ralsanex.Kernos.Convert;
    using Path = System.IO.Path;

    /// <summary>
    /// One instance holds either OPM or PPM state: the OPM constructors set opmMeasure and leave
    /// ppmMeasures null, and the PPM constructors do the reverse.
    /// </summary>
    internal class PmOltsMeasurement : IMeasurement, IThresholdBuilder
    {
        /// <summary>
        /// Source of date, unit information, operators, locations and table identifiers: the single
        /// measure for OPM, the first list entry for PPM.
        /// </summary>
        private readonly Umm.IMeasure masterMeasure;
        /// <summary>
        /// Set only by the OPM constructors. BuildResultTable, UpdatePowerUnit and
        /// UpdateThresholdData test it for null to pick the PPM branch.
        /// </summary>
        private readonly Umm.IMeasure opmMeasure;
        /// <summary>
        /// Set only by the PPM constructors and left null for OPM, which AddPpmPowerColumn and
        /// BuildResultTable check before iterating.
        /// </summary>
        private readonly List<Umm.IMeasure> ppmMeasures;
        /// <summary>
        /// Rebuilt by BuildIdentificationInformation and stored as the Identification entry of
        /// MeasurementData.
        /// </summary>
        private Groups identificationGroups;

        /// <summary>
        /// Shared formatter whose PowerUnit is reassigned for each reading while thresholds are
        /// built. FormatThresholdPower and the Power-based significant digits in the threshold item
        /// builders therefore follow the unit of the reading being processed.
        /// </summary>
        private readonly PMFormatter pmFormatter;

        /// <summary>
        /// Raised by BuildAdditionalInformation when the cable comment has been moved into the
        /// fiber comment. The constructors read it right after BuildMeasurementData to flag the
        /// test file's optional save fields as modified.
        /// </summary>
        private bool isFiberCommentMerged;
        /// <summary>
        /// Plug-specific window fields from the latest BuildMeasurementWindow; each rebuild
        /// replaces them rather than merging.
        /// </summary>
        private FieldCollection measureWinOltsFields = new FieldCollection();

        /// <summary>
        /// Column lists for the filter views. BuildFilterString stores these same list instances in
        /// FilterInfo, so entries added later, such as power columns per wavelength, appear there
        /// without being registered again.
        /// </summary>
        private readonly List<string> locationFilterString = new List<string>();
        private readonly List<string> instrumentsFilterString = new List<string>();
        private readonly List<string> operatorsFilterString = new List<string>();
        private readonly List<string> jobFilterString = new List<string>();
        private readonly List<string> opmOltsFilterString = new List<string>();
        private readonly List<string> ppmOltsFilterString = new List<string>();

        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Defaults to Bidir; the OPM constructor changes it to AB and the PPM constructor keeps
        /// the default.
        /// </summary>
        public MeasurementDirection Direction { get; set; } = MeasurementDirection.Bidir;

        public FieldOfApplication FieldOfApplication { get; set; }

        public Dictionary<string, List<string>> FilterInfo { get; set; }

        public string DisplayType { get; set; } = string.Empty;

        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();

        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();
        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Holds the single IMeasure for OPM and the List of measures for PPM, so type tests
        /// against ManualMeasurement or Measure can only succeed in the OPM case.
        /// </summary>
        public object MeasurementReaderObject { get; set; }

        /// <summary>
        /// Either "OPM" or "PPM", compared as a plain string by the switches in BuildFilterString,
        /// BuildThresholdInformation and the Update methods; any other value makes those switches
        /// do nothing.
        /// </summary>
        public string MeasurementType { get; set; }

        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        /// <summary>
        /// Recomputed by SetStatus and SetVerdict; BuildMeasurementWindow copies its current value
        /// into the window's status field.
        /// </summary>
        public Verdict Status { get; set; } = Verdict.None;
        public bool SelectMeasurementWithFileSelection { get; set; } = true;

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Builds an OPM measurement from one measure. BuildMeasurementData runs first so that
        /// Status, the identification groups, the window fields and the thresholds exist before the
        /// filter info, matching identifiers and result table are built.
        /// </summary>
        public PmOltsMeasurement(IMeasure aMeasure, ITestFile testFile)
        {
            this.TestFile = testFile;
            this.MeasurementReaderObject = aMeasure;

            this.masterMeasure = aMeasure;
            this.opmMeasure = aMeasure;
            this.MeasurementType = "OPM";
            this.FieldOfApplication = FieldOfApplication.DataCom;
            this.FilterInfo = new Dictionary<string, List<string>>();
            this.pmFormatter = OpmPpmOlmFileProcessing.GetPmFormatter();
            this.Direction = MeasurementDirection.AB;

            this.BuildMeasurementData();
            if (this.isFiberCommentMerged)
            {
                testFile.IsOptionalSaveFieldsModified = true;
            }

            this.BuildInitialData();
            // The cast goes through PMMeasure to Measure to read DateTime, so the measure must be
            // a PMMeasure. Equals later compares AcquisitionDateTime between measurements.
            this.AcquisitionDateTime = ((Measure)(PMMeasure)aMeasure).DateTime;
            this.BuildResultTable();
            // Both flags start true here; the JobFileData constructors run this body first and
            // then set CanBeDeleted back to false.
            this.CanBeDeleted = this.CanBeMerged = true;
        }

        /// <summary>
        /// Builds a PPM measurement from several measures shown together. The first entry becomes
        /// masterMeasure, so the list needs at least one item; indexing an empty List throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public PmOltsMeasurement(List<IMeasure> aMeasure, ITestFile testFile)
        {
            this.TestFile = testFile;
            this.MeasurementReaderObject = aMeasure;
            this.MeasurementType = "PPM";

            this.ppmMeasures = new List<IMeasure>();
            this.ppmMeasures = aMeasure;
            this.masterMeasure = ppmMeasures[0];
            this.FieldOfApplication = FieldOfApplication.DataCom;
            this.FilterInfo = new Dictionary<string, List<string>>();
            this.pmFormatter = OpmPpmOlmFileProcessing.GetPmFormatter();

            // In this path opmMeasure is null, so the SetStatus call inside BuildMeasurementData
            // leaves Status at Verdict.None. The combined PPM verdict is only computed when
            // UpdateThresholdData runs SetStatus() over the list.
            this.BuildMeasurementData();
            if (this.isFiberCommentMerged)
            {
                testFile.IsOptionalSaveFieldsModified = true;
            }

            this.BuildInitialData();
            // The acquisition time of a PPM measurement is that of its first measure.
            this.AcquisitionDateTime = ((Measure)(PMMeasure)this.masterMeasure).DateTime;
            this.BuildResultTable();
            this.CanBeDeleted = this.CanBeMerged = true;
        }

        /// <summary>
        /// Job-flow variant: runs the plain OPM constructor, then marks the measurement as not
        /// deletable. With a null job it stops there; otherwise it pulls the test-flow comment
        /// fields and adds the OLTS filter to the job's save-as choices.
        /// </summary>
        public PmOltsMeasurement(IMeasure aMeasure, ITestFile testFile, JobFileData jobFileData)
            : this(aMeasure, testFile)
        {
            this.JobFileDetails = jobFileData;
            this.CanBeDeleted = false;
            this.CanBeMerged = true;
            if (this.JobFileDetails == null)
            {
                return;
            }

            JobComments.GetTestFlowCommentFields(this.JobFileDetails, this);
            // The text follows the file-dialog filter form "description|pattern".
            string supportedExtensions = "OLTS Files(*.oltsx)|*.oltsx";
            this.JobFileDetails.SaveAsSupportedExtensions.Add(supportedExtensions);
        }

        /// <summary>
        /// Same steps as the OPM job constructor, taken after the PPM constructor has built
        /// everything.
        /// </summary>
        public PmOltsMeasurement(List<IMeasure> aMeasure, ITestFile testFile, JobFileData jobFileData)
            : this(aMeasure, testFile)
        {
            this.JobFileDetails = jobFileData;
            this.CanBeDeleted = false;
            this.CanBeMerged = true;
            if (this.JobFileDetails == null)
            {
                return;
            }

            JobComments.GetTestFlowCommentFields(this.JobFileDetails, this);
            string supportedExtensions = "OLTS Files(*.oltsx)|*.oltsx";
            this.JobFileDetails.SaveAsSupportedExtensions.Add(supportedExtensions);
        }

        /// <summary>
        /// Registers the filter lists in FilterInfo, then refreshes the matching identifiers. It is
        /// called only from the constructors, because BuildFilterString uses Dictionary.Add, which
        /// throws on a key that is already present.
        /// </summary>
        private void BuildInitialData()
        {
            this.BuildFilterString();
            CommonIdentification.UpdateMatchingIdentifiers(this, ServiceRepository.MatchingService, true, false);
        }

        /// <summary>
        /// Fills each filter list only while it is empty, so BuildMeasurementWindow can call this
        /// on every rebuild without duplicating the fixed columns.
        /// </summary>
        private void InitFilterString()
        {
            if (this.locationFilterString.Count == 0)
            {
                this.InitLocationFilterString();
            }

            if (this.instrumentsFilterString.Count == 0)
            {
                this.InitInstrumentsFilterString();
            }

            if (this.operatorsFilterString.Count == 0)
            {
                this.InitOperatorsFilterString();
            }

            if (this.jobFilterString.Count == 0)
            {
                this.InitJobFilterString();
            }

            if (this.opmOltsFilterString.Count == 0)
            {
                this.InitOltsOpmFilterString();
            }

            if (this.ppmOltsFilterString.Count == 0)
            {
                this.InitOltsPpmFilterString();
            }
        }

        /// <summary>
        /// Registers one type-specific list (OPM power or PPM) plus the four shared lists under
        /// resource-text keys, giving five entries for an OPM or PPM measurement.
        /// </summary>
        private void BuildFilterString()
        {
            switch (this.MeasurementType)
            {
                case "OPM":
                    this.FilterInfo.Add(Resource.Opm_Power_filter, this.opmOltsFilterString);
                    break;
                case "PPM":
                    this.FilterInfo.Add(Resource.PPM, this.ppmOltsFilterString);
                    break;
            }

            this.FilterInfo.Add(Resource.Location, this.locationFilterString);
            this.FilterInfo.Add(Resource.Instruments, this.instrumentsFilterString);
            this.FilterInfo.Add(Resource.Job, this.jobFilterString);
            this.FilterInfo.Add(Resource.Operators, this.operatorsFilterString);
        }

        /// <summary>
        /// The OPM list lacks TestDateTime here. BuildMeasurementWindow appends it after the power
        /// columns, so it ends up last.
        /// </summary>
        private void InitOltsOpmFilterString()
        {
            this.opmOltsFilterString.Add(Common.Status);
            this.opmOltsFilterString.Add(Common.Identifiers);
            this.opmOltsFilterString.Add(Common.Type);
            this.opmOltsFilterString.Add(Common.Direction);
        }

        /// <summary>
        /// Unlike the OPM list, TestDateTime is present from the start, so the PPM power columns
        /// appended later follow it.
        /// </summary>
        private void InitOltsPpmFilterString()
        {
            this.ppmOltsFilterString.Add(Common.Status);
            this.ppmOltsFilterString.Add(Common.Identifiers);
            this.ppmOltsFilterString.Add(Common.Type);
            this.ppmOltsFilterString.Add(Common.Direction);
            this.ppmOltsFilterString.Add(Common.TestDateTime);
        }

        private void InitLocationFilterString()
        {
            this.locationFilterString.Add(Common.Status);
            this.locationFilterString.Add(Common.Identifiers);
            this.locationFilterString.Add(Common.Type);
            this.locationFilterString.Add(Common.Locations);
            this.locationFilterString.Add(Common.TestDateTime);
        }

        /// <summary>
        /// The serial-number captions are looked up by key in the resource manager, while the model
        /// captions come from the typed resource properties.
        /// </summary>
        private void InitInstrumentsFilterString()
        {
            this.instrumentsFilterString.Add(Common.Status);
            this.instrumentsFilterString.Add(Common.Identifiers);
            this.instrumentsFilterString.Add(Common.Type);
            this.instrumentsFilterString.Add(Common.A_B_MODEL);
            this.instrumentsFilterString.Add(ServiceRepository.CommonResourceManager.GetString("A_B_SERIAL_NUMBER"));
            this.instrumentsFilterString.Add(Common.B_A_MODEL);
            this.instrumentsFilterString.Add(ServiceRepository.CommonResourceManager.GetString("B_A_SERIAL_NUMBER"));
            this.instrumentsFilterString.Add(Common.TestDateTime);
        }

        private void InitOperatorsFilterString()
        {
            this.operatorsFilterString.Add(Common.Status);
            this.operatorsFilterString.Add(Common.Identifiers);
            this.operatorsFilterString.Add(Common.Type);
            this.operatorsFilterString.Add(Common.Operators);
            this.operatorsFilterString.Add(Common.TestDateTime);
        }

        private void InitJobFilterString()
        {
            this.jobFilterString.Add(Common.Status);
            this.jobFilterString.Add(Common.JobID);
            this.jobFilterString.Add(Common.Customer);
            this.jobFilterString.Add(Common.Company);
            this.jobFilterString.Add(Common.Type);
            this.jobFilterString.Add(Common.TestDateTime);
        }

        /// <summary>
        /// Writes the same state onto each reading of the measure.
        /// </summary>
        private static void SetMeasureState(PMMeasure measure, MeasureState measureState)
        {
            foreach (PMMeasureData data in measure.Measures)
            {
                data.MeasureState = measureState;
            }
        }

        /// <summary>
        /// Sets the test results and verdict for the OPM and PPM measurements
        /// by validating them against predefined threshold.
        /// </summary>
        /// <param name="measure">OPM measurement object.</param>
        /// <param name="setMeasureState">If set to <c>true</c>, sets the measure state.</param>
        private void SetStatus(Umm.IMeasure measure, bool setMeasureState)
        {
            // A ManualMeasurement reader is judged as a whole by the OLTS validator instead of by
            // per-wavelength thresholds. A null result leaves Status and the job verdict as they
            // were.
            if (this.MeasurementReaderObject is ManualMeasurement manualMeasurement)
            {
                MeasureResults result =
                    OltsValidator.CurrentValidator.ValidateMeasure(
                        manualMeasurement,
                        true,
                        UnitRole.Main);

                if (result == null)
                {
                    return;
                }

                MeasureState measureState;
                // Pass and Fail map to the matching verdict and state; any other PassFail value
                // gives Verdict.None and MeasureState.Unknown.
                switch (result.PassFail)
                {
                    case PassFail.Pass:
                        this.Status = Verdict.Pass;
                        measureState = MeasureState.Pass;
                        break;
                    case PassFail.Fail:
                        this.Status = Verdict.Fail;
                        measureState = MeasureState.Fail;
                        break;
                    default:
                        this.Status = Verdict.None;
                        measureState = MeasureState.Unknown;
                        break;
                }

                // Per-reading states are written only when asked. The construction path passes
                // false, and threshold updates pass true.
                if (setMeasureState)
                {
                    SetMeasureState(manualMeasurement, measureState);
                }

                // This path returns without calling SetVerdict, so the job verdict is updated here
                // directly.
                this.UpdateJobFileDetailsStatus(this.Status);
                return;
            }

            // For non-manual measures, each reading is checked against the threshold for its
            // wavelength and detector type, once for the maximum and once for the minimum, giving
            // two verdicts per reading.
            PMMeasure pmMeasure = measure as PMMeasure;

            // Status is reset first. If no verdict is collected (null measure, no readings, or
            // every validation throwing), SetVerdict leaves it at None.
            this.Status = Verdict.None;
            List<Verdict> currentState = new List<Verdict>();
            if (pmMeasure != null)
            {
                foreach (PMMeasureData pmData in pmMeasure.Measures)
                {
                    // A reading whose validation throws adds no verdicts, and the loop moves on to
                    // the next wavelength.
                    try
                    {
                        PMThresholdsValidator validator = new PMThresholdsValidator(
                            pmMeasure.Thresholds.Elements,
                            pmData.Wavelength,
                            pmMeasure.DetectorType);

                        Verdict maxstatus = OpmPpmFileProcessing.GetVerdictFromMeasureState(
                            validator.ValidateMaximumPower(pmData.Power));

                        Verdict minstatus = OpmPpmFileProcessing.GetVerdictFromMeasureState(
                            validator.ValidateMinimumPower(pmData.Power));

                        currentState.Add(maxstatus);
                        currentState.Add(minstatus);
                    }
                    catch (Exception)
                    {
                        // Continue.
                    }
                }
            }

            this.SetVerdict(currentState);
        }

        /// <summary>
        /// PPM aggregate. Each call to the single-measure overload overwrites Status, which is
        /// captured after the call and then combined. Example: measures giving Pass, Fail and None
        /// combine to Fail.
        /// </summary>
        private void SetStatus()
        {
            List<Verdict> currentState = new List<Verdict>();
            foreach (Umm.IMeasure ppmMeasurement in this.ppmMeasures)
            {
                // Each call also writes its own verdict to the job file; the final SetVerdict
                // overwrites that with the combined verdict.
                this.SetStatus(ppmMeasurement, true);
                currentState.Add(this.Status);
            }

            this.SetVerdict(currentState);
        }

        /// <summary>
        /// Sets the status to the job file details status.
        /// </summary>
        /// <param name="currentState">State of the current result.</param>
        private void UpdateJobFileDetailsStatus(Verdict currentState)
        {
            // With no job file attached the verdict is kept only in Status.
            if (this.JobFileDetails != null)
            {
                this.JobFileDetails.Verdict = currentState;
            }
        }

        /// <summary>
        /// Combines verdicts by priority: Fail, then NotTested, then Pass, then None. Example:
        /// [Pass, NotTested, Pass] gives NotTested. An empty list, or one with none of these four
        /// values, leaves Status unchanged, and the job verdict is updated in every case.
        /// </summary>
        private void SetVerdict(List<Verdict> result)
        {
            if (result.Contains(Verdict.Fail))
            {
                this.Status = Verdict.Fail;
            }
            else if (result.Contains(Verdict.NotTested))
            {
                this.Status = Verdict.NotTested;
            }
            else if (result.Contains(Verdict.Pass))
            {
                this.Status = Verdict.Pass;
            }
            else if (result.Contains(Verdict.None))
            {
                this.Status = Verdict.None;
            }

            this.UpdateJobFileDetailsStatus(this.Status);
        }

        /// <summary>
        /// Builds the OPM table when opmMeasure exists, the PPM table when the PPM list has
        /// entries, and nothing otherwise.
        /// </summary>
        private void BuildResultTable()
        {
            if (this.opmMeasure != null)
            {
                this.BuildOpmResultTable();
            }
            else if (this.ppmMeasures != null && this.ppmMeasures.Count > 0)
            {
                this.BuildPpmResultTable();
            }
        }

        /// <summary>
        /// Builds a single-row table. It has an Identifiers column, then a power column and a
        /// _Verdict column for each configured upstream, downstream and video wavelength, then the
        /// same pair for any other wavelength found in the measures. Power columns use two
        /// significant digits and dBm.
        /// </summary>
        private void BuildPpmResultTable()
        {
            ResultDataTable ppmResultTable = new ResultDataTable("PPM Result Table Tab Page");

            ppmResultTable.Columns.Add(BuildPmTableColumn(Common.Identifiers, typeof(string), 0, string.Empty, null));
            // Columns for the standard bands exist even when no reading has that wavelength; such
            // cells stay empty.
            foreach (string data in Constants.Upstream)
            {
                string upstreamColumn = string.Format(
                    Resource.UpstreamPPM,
                    data);

                ppmResultTable.Columns.Add(BuildPmTableColumn(upstreamColumn, typeof(string), 2, "dBm", null));
                ppmResultTable.Columns.Add(BuildPmTableColumn(upstreamColumn + "_Verdict", typeof(string), 0, null, null));
            }

            foreach (string data in Constants.Downstream)
            {
                string downstreamColumn = string.Format(
                    Resource.DownstreamPPM,
                    data);

                ppmResultTable.Columns.Add(BuildPmTableColumn(downstreamColumn, typeof(string), 2, "dBm", null));
                ppmResultTable.Columns.Add(BuildPmTableColumn(downstreamColumn + "_Verdict", typeof(string), 0, null, null));
            }

            foreach (string data in Constants.Video)
            {
                string videoColumn = string.Format(
                    Resource.VideoPPM,
                    data);

                ppmResultTable.Columns.Add(BuildPmTableColumn(videoColumn, typeof(string), 2, "dBm", null));
                ppmResultTable.Columns.Add(BuildPmTableColumn(videoColumn + "_Verdict", typeof(string), 0, null, null));
            }

            // DataColumnCollection.Add throws on a duplicate name. An extra wavelength that
            // appears in more than one measure is therefore added only once.
            foreach (string wavelength in this.GetAdditionalWavelengths().Distinct())
            {
                ppmResultTable.Columns.Add(BuildPmTableColumn(wavelength + " nm", typeof(string), 2, "dBm", null));
                ppmResultTable.Columns.Add(BuildPmTableColumn(wavelength + " nm_Verdict", typeof(string), 0, null, null));
            }

            // The new table replaces the first entry of MeasurementResultData, so repeated
            // rebuilds keep one table instead of adding more.
            this.FillPpmTable(ppmResultTable);
            if (this.MeasurementResultData.Count > 0)
            {
                this.MeasurementResultData.RemoveAt(0);
            }

            this.MeasurementResultData.Add(ppmResultTable);
        }

        /// <summary>
        /// Collects the formatted wavelengths that are not on the upstream, downstream or video
        /// lists, in reading order and possibly with repeats; BuildPpmResultTable removes the
        /// repeats.
        /// </summary>
        private List<string> GetAdditionalWavelengths()
        {
            List<string> wavelengths = new List<string>();

            foreach (Umm.IMeasure singleMeasurement in this.ppmMeasures)
            {
                if (singleMeasurement is PMMeasure oltsMeasurement)
                {
                    foreach (PMMeasureData data in oltsMeasurement.Measures)
                    {
                        // Uses the same formatter call as FillPpmTable and AddPpmPowerColumn, so
                        // the strings match the column names built from them.
                        string wavelength = OpmPpmOlmFileProcessing.GetPmFormatter().FormatWavelength(data.Wavelength);

                        if (!(Constants.Upstream.Contains(wavelength) ||
                              Constants.Downstream.Contains(wavelength) ||
                              Constants.Video.Contains(wavelength)))
                        {
                            wavelengths.Add(wavelength.ToString(CultureInfo.InvariantCulture));
                        }
                    }
                }
            }

            return wavelengths;
        }

        /// <summary>
        /// Puts each reading of each PPM measure into one row. A cell is addressed by the same
        /// formatted name used when the columns were created. If two measures report the same
        /// wavelength, the later one overwrites the earlier value.
        /// </summary>
        private void FillPpmTable(ResultDataTable ppmResultTable)
        {
            DataRow newRow = ppmResultTable.NewRow();

            // The identifiers cell comes from masterMeasure only, which is the first list entry.
            newRow[Common.Identifiers] = GetIdentifiers(this.masterMeasure as PMMeasure);

            foreach (IMeasure singleMeasurement in this.ppmMeasures)
            {
                if (singleMeasurement is PMMeasure oltsMeasurement)
                {
                    foreach (PMMeasureData data in oltsMeasurement.Measures)
                    {
                        // Power text is formatted in the reading's own unit for its detector type.
                        string powerWithUnit = OpmPpmFileProcessing.GetPowerWithUnit(
                            data,
                            data.MeasurementUnit,
                            oltsMeasurement.DetectorType);

                        string wavelength = OpmPpmOlmFileProcessing.GetPmFormatter().FormatWavelength(data.Wavelength);

                        PMThresholdsValidator validator = new PMThresholdsValidator(
                            oltsMeasurement.Thresholds.Elements,
                            data.Wavelength,
                            oltsMeasurement.DetectorType);
                        // Verdict for this single reading against its wavelength threshold, stored
                        // next to the power in the matching _Verdict column.
                        Verdict status = OpmPpmFileProcessing.SetStatus(validator, data);

                        if (Constants.Upstream.Contains(wavelength))
                        {
                            newRow[string.Format(Resource.UpstreamPPM, wavelength)] = powerWithUnit;

                            newRow[string.Format(Resource.UpstreamPPM, wavelength) + "_Verdict"] = status;
                        }
                        else if (Constants.Downstream.Contains(wavelength))
                        {
                            newRow[string.Format(Resource.DownstreamPPM, wavelength)] = powerWithUnit;

                            newRow[string.Format(Resource.DownstreamPPM, wavelength) + "_Verdict"] = status;
                        }
                        else if (Constants.Video.Contains(wavelength))
                        {
                            newRow[string.Format(Resource.VideoPPM, wavelength)] = powerWithUnit;

                            newRow[string.Format(Resource.VideoPPM, wavelength) + "_Verdict"] = status;
                        }
                        else
                        {
                            // Any other wavelength goes to the "w nm" pair that
                            // BuildPpmResultTable added from GetAdditionalWavelengths.
                            newRow[wavelength + " nm"] = powerWithUnit;

                            newRow[wavelength + " nm_Verdict"] = status;
                        }
                    }
                }
            }

            ppmResultTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Builds the OPM table with one row per reading. The Wavelength column keeps one
        /// significant digit and the power columns two; PowerStatus is an int column filled per
        /// reading from the measure's verdict.
        /// </summary>
        private void BuildOpmResultTable()
        {
            if (this.MeasurementResultData.Count > 0)
            {
                this.MeasurementResultData.Clear();
            }

            ResultDataTable opmResultTable = new ResultDataTable("OPM Result Table Tab Page");
            opmResultTable.Columns.Add(BuildPmTableColumn("Identifiers", typeof(string), 0, string.Empty, null));
            opmResultTable.Columns.Add(
                BuildPmTableColumn(Resource.Wavelength, typeof(string), 1, string.Empty, null));

            opmResultTable.Columns.Add(
                BuildPmTableColumn(Resource.Power, typeof(string), 2, string.Empty, null));

            opmResultTable.Columns.Add(
                BuildPmTableColumn(Resource.ReferencePower, typeof(string), 2, string.Empty, null));

            opmResultTable.Columns.Add(
                BuildPmTableColumn(Resource.RelativePower, typeof(string), 2, string.Empty, null));

            opmResultTable.Columns.Add(BuildPmTableColumn("PowerStatus", typeof(int), 0, string.Empty, null));

            opmResultTable.Columns.Add(BuildPmTableColumn("RelativePowerStatus", typeof(int), 0, string.Empty, null));

            // The table is filled before it is stored, so MeasurementResultData never holds a
            // half-built table.
            this.FillOpmTable(opmResultTable);
            if (this.MeasurementResultData.Count > 0)
            {
                this.MeasurementResultData.RemoveAt(0);
            }

            this.MeasurementResultData.Add(opmResultTable);
        }

        /// <summary>
        /// Leaves the table without rows when opmMeasure is not a PMMeasure.
        /// </summary>
        private void FillOpmTable(ResultDataTable opmResultTable)
        {
            if (!(this.opmMeasure is PMMeasure oltsMeasurement))
            {
                return;
            }

            List<PMMeasureData> measures = new List<PMMeasureData>(oltsMeasurement.Measures);

            foreach (PMMeasureData pMMeasureData in measures)
            {
                // Each reading becomes its own row; for example a stored wavelength of 1.31E-6
                // becomes 1310 in the Wavelength cell.
                DataRow newRow = opmResultTable.NewRow();
                newRow["Identifiers"] = Utilities.GetIdentifiers(this);
                // The stored wavelength is converted from metres to nanometres before display.
                newRow[Resource.Wavelength] = Convert.ToUnit(
                    pMMeasureData.Wavelength,
                    Unit.m,
                    Unit.nm);

                // A failure while formatting the power leaves that cell empty but still adds the
                // row, so the reading keeps its wavelength and status.
                try
                {
                    newRow[Resource.Power] =
                        OpmPpmFileProcessing.GetPowerWithUnit(
                            pMMeasureData,
                            pMMeasureData.MeasurementUnit,
                            oltsMeasurement.DetectorType);
                }
                catch (Exception)
                {
                    // Continue
                }

                newRow["PowerStatus"] =
                    OpmPpmOlmFileProcessing.GetVerdict(oltsMeasurement, pMMeasureData);

                opmResultTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Thin wrapper over the ResultDataColumn constructor; each caller here passes null
        /// threshold items.
        /// </summary>
        private static ResultDataColumn BuildPmTableColumn(
            string columnName,
            Type dataType,
            ushort significantDigit,
            string unit,
            ThresholdItemCollection thresholdItems)
        {
            return new ResultDataColumn(
                columnName,
                dataType,
                significantDigit,
                unit,
                thresholdItems);
        }

        /// <summary>
        /// Sets the threshold information for the OPM and PPM measurements.
        /// </summary>
        public void BuildThresholdInformation()
        {
            // Rebuilds MeasurementThresholds from scratch for the current type.
            // CreateThresholdFields reads MeasurementWindowInfo for item identifiers, so
            // BuildMeasurementWindow must have run first; UpdateThresholdData calls this before
            // recomputing status.
            if (this.MeasurementThresholds.Count > 0)
            {
                this.MeasurementThresholds.Clear();
            }

            switch (this.MeasurementType)
            {
                case "OPM":
                    this.BuildOpmThresholdInformation();
                    return;
                case "PPM":
                    this.BuildPpmThresholdInformation();
                    break;
            }
        }

        /// <summary>
        /// Sets the Threshold information for OPM measurement.
        /// </summary>
        private void BuildOpmThresholdInformation()
        {
            // For each OPM reading, the formatter is switched to that reading's unit and the
            // threshold element for its wavelength is looked up. Maximum and minimum items are
            // created only when the threshold's formatted wavelength equals the reading's.
            // Readings without a threshold are skipped.
            string predefinedThresholdName = string.Empty;
            PMMeasure measurement = this.opmMeasure as PMMeasure;

            OpmPpmFileProcessing.MangePmMeasureThreshold(measurement);

            if (measurement == null)
            {
                return;
            }

            foreach (PMMeasureData pmMeasureData in measurement.Measures)
            {
                // This must come before CreateThresholdFields, because the item builders format
                // the threshold power and choose significant digits through this shared formatter.
                this.pmFormatter.PowerUnit = OpmPpmFileProcessing.GetAppropriateUnitForFormatter(
                    pmMeasureData.MeasurementUnit);

                double wavelength = System.Convert.ToDouble(
                    this.pmFormatter.FormatWavelength(pmMeasureData.Wavelength));

                BasicPMThreshold threshold = measurement.Thresholds.Elements.FindByWavelength(pmMeasureData.Wavelength);

                if (threshold == null)
                {
                    continue;
                }

                double thresholdWavelength = System.Convert.ToDouble(
                    this.pmFormatter.FormatWavelength(threshold.Wavelength));

                // The comparison is on formatted values. If FindByWavelength returns a threshold
                // whose wavelength displays differently from the reading's, the reading gets no
                // threshold items.
                if (thresholdWavelength != wavelength)
                {
                    continue;
                }

                this.CreateThresholdFields(predefinedThresholdName, threshold, thresholdWavelength);
            }
        }

        /// <summary>
        /// Sets the Threshold information for PPM measurement.
        /// </summary>
        private void BuildPpmThresholdInformation()
        {
            // Same steps as the OPM variant, but across all PPM measures and only for readings on
            // the upstream, downstream or video wavelength lists. Other wavelengths get
            // result-table columns but no threshold items.
            string predefinedThresholdName = string.Empty;
            // The 'as' cast turns entries that are not PMMeasure into null, and the loop skips
            // those after MangePmMeasureThreshold.
            List<PMMeasure> ppmOltsMeasurements = this.ppmMeasures.Select(ppmMeasurement => ppmMeasurement as PMMeasure)
                .ToList();
            foreach (PMMeasure measurement in ppmOltsMeasurements)
            {
                OpmPpmFileProcessing.MangePmMeasureThreshold(measurement);

                if (measurement == null)
                {
                    continue;
                }

                foreach (PMMeasureData pmMeasureData in measurement.Measures)
                {
                    this.pmFormatter.PowerUnit =
                        OpmPpmFileProcessing.GetAppropriateUnitForFormatter(pmMeasureData.MeasurementUnit);

                    double wavelength = System.Convert.ToDouble(
                        this.pmFormatter.FormatWavelength(pmMeasureData.Wavelength));

                    if (!(Constants.UpstreamWavelength.Contains(wavelength) ||
                          Constants.DownstreamWavelength.Contains(wavelength) ||
                          Constants.VideoWavelength.Contains(wavelength)))
                    {
                        continue;
                    }

                    BasicPMThreshold threshold = measurement.Thresholds.Elements.FindByWavelength(pmMeasureData.Wavelength);
                    if (threshold == null)
                    {
                        continue;
                    }

                    double thresholdWavelength = System.Convert.ToDouble(
                        this.pmFormatter.FormatWavelength(threshold.Wavelength));

                    if (thresholdWavelength != wavelength)
                    {
                        continue;
                    }

                    this.CreateThresholdFields(predefinedThresholdName, threshold, thresholdWavelength);
                }
            }
        }

        /// <summary>
        /// Creates the maximum and minimum items as a pair. Both are identified by the window's
        /// measurement id display text followed by the test file name, so MeasurementWindowInfo
        /// must already exist.
        /// </summary>
        private void CreateThresholdFields(
            string predefinedThresholdName,
            BasicPMThreshold threshold,
            double wavelength)
        {
            ThresholdItem maximumPowerThreshold = this.CreateMaximumPowerThresholdItem(
                predefinedThresholdName,
                threshold,
                wavelength);

            // Example: an id displayed as "2" and a file name "run.oltsx" give the identifier
            // "2run.oltsx".
            maximumPowerThreshold.Identifier = this.MeasurementWindowInfo.MeasurementId.DisplayValue + this.TestFile.FileName;
            maximumPowerThreshold.UnitType = UnitType.PowerUnit;
            this.MeasurementThresholds.Add(maximumPowerThreshold);

            ThresholdItem minimumPowerThreshold = this.CreateMinimumPowerThresholdItem(
                predefinedThresholdName,
                threshold,
                wavelength);

            minimumPowerThreshold.Identifier = this.MeasurementWindowInfo.MeasurementId.DisplayValue + this.TestFile.FileName;
            minimumPowerThreshold.UnitType = UnitType.PowerUnit;
            this.MeasurementThresholds.Add(minimumPowerThreshold);
        }

        /// <summary>
        /// Builds the maximum-power item. Without a maximum threshold the value stays NaN with an
        /// empty unit and the item is not applicable. Otherwise the fail limit is formatted, split
        /// into number and unit, and a default of 15 is converted into that unit.
        /// </summary>
        private ThresholdItem CreateMaximumPowerThresholdItem(
            string predefinedThresholdName,
            BasicPMThreshold threshold,
            double wavelength)
        {
            bool applicability;

            string powerUnit = string.Empty;
            double powerValue = double.NaN;
            double defaultValue = double.NaN;

            string identification = Resource.MaximumPower;
            if (threshold.MaximumPower == null)
            {
                applicability = false;
            }
            else
            {
                // FormatThresholdPower gives text in the formatter's current PowerUnit.
                // GetPowerAndUnit parses the number back and returns the unit through powerUnit,
                // which then drives the default conversion.
                powerValue = OpmPpmFileProcessing.GetPowerAndUnit(
                    this.pmFormatter.FormatThresholdPower(threshold.MaximumPower.Fail, true),
                    out powerUnit);
                defaultValue = OpmPpmFileProcessing.ConvertedDefaultPowerTo(
                    15d,
                    Convert.UnitParse(powerUnit),
                    null);

                applicability = threshold.MaximumPower.Applicable;
            }

            // Significant digits follow the formatter's Power setting, as left by the last
            // PowerUnit assignment.
            ushort significantDigit =
                OpmPpmFileProcessing.GetSignificantDigit(this.pmFormatter.Power);

            RangeField rangeField;

            // OLTS files use the manual maximum-power range and other files the regular PPM range;
            // both use the PM threshold validator as value converter.
            if (this.TestFile is BaseOltsFile)
            {
                rangeField = new RangeField(
                    "OPM Fail Maximum Power",
                    powerValue,
                    powerUnit,
                    significantDigit,
                    ValueRange.PpmManualMaximumPower.MinAllowedValue,
                    ValueRange.PpmManualMaximumPower.MaxAllowedValue,
                    defaultValue)
                {
                    ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
                };
            }
            else
            {
                rangeField = new RangeField(
                    "OPM Fail Maximum Power",
                    powerValue,
                    powerUnit,
                    significantDigit,
                    ValueRange.PpmMaximumPower.MinAllowedValue,
                    ValueRange.PpmMaximumPower.MaxAllowedValue,
                    defaultValue)
                {
                    ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
                };
            }

            // Applicability is carried as its own field next to the range field.
            Field applicabilityField = new Field("Is Apply", applicability, true);
            ThresholdItem opmMaximumPowerThreshold = new ThresholdItem(
                identification,
                predefinedThresholdName,
                applicabilityField,
                rangeField,
                null,
                wavelength,
                ThresholdComparator.GreaterThen,
                ThresholdType.Basic,
                false,
                "nm");

            // Only PPM items get a band suffix; OPM items leave WaveLengthSuffix unset.
            if (this.MeasurementType == "PPM")
            {
                opmMaximumPowerThreshold.WaveLengthSuffix = GetWavelengthSuffix(wavelength);
            }

            return opmMaximumPowerThreshold;
        }

        /// <summary>
        /// Counterpart of the maximum builder for the minimum threshold. It uses a default of -45
        /// and the LessThen comparator instead of GreaterThen.
        /// </summary>
        private ThresholdItem CreateMinimumPowerThresholdItem(string predefinedThresholdName, BasicPMThreshold threshold, double wavelength)
        {
            bool applicability;

            double defaultValue = double.NaN;
            double powerValue = double.NaN;

            string identification = Resource.MinimumPower;

            string powerUnit = string.Empty;

            if (threshold.MinimumPower == null)
            {
                applicability = false;
            }
            else
            {
                powerValue = OpmPpmFileProcessing.GetPowerAndUnit(
                    this.pmFormatter.FormatThresholdPower(threshold.MinimumPower.Fail, true),
                    out powerUnit);

                defaultValue = OpmPpmFileProcessing.ConvertedDefaultPowerTo(
                    -45d,
                    Convert.UnitParse(powerUnit),
                    null);

                applicability = threshold.MinimumPower.Applicable;
            }

            RangeField recordRangeField;

            ushort significantDigit = OpmPpmFileProcessing.GetSignificantDigit(this.pmFormatter.Power);

            // Same file-type choice of range as for the maximum item, using the minimum-power
            // ranges.
            if (this.TestFile is BaseOltsFile)
            {
                recordRangeField = new RangeField(
                    "OPM Fail Minimum Power",
                    powerValue,
                    powerUnit,
                    significantDigit,
                    ValueRange.PpmManualMinimumPower.MinAllowedValue,
                    ValueRange.PpmManualMinimumPower.MaxAllowedValue,
                    defaultValue)
                {
                    ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
                };
            }
            else
            {
                recordRangeField = new RangeField(
                    "OPM Fail Minimum Power",
                    powerValue,
                    powerUnit,
                    significantDigit,
                    ValueRange.PpmMinimumPower.MinAllowedValue,
                    ValueRange.PpmMinimumPower.MaxAllowedValue,
                    defaultValue)
                {
                    ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
                };
            }

            Field applicabilityField = new Field("Is Apply", applicability, true);
            ThresholdItem opmMinimumPowerThreshold = new ThresholdItem(
                identification,
                predefinedThresholdName,
                applicabilityField,
                recordRangeField,
                null,
                wavelength,
                ThresholdComparator.LessThen,
                ThresholdType.Basic,
                false,
                "nm");

            if (this.MeasurementType == "PPM")
            {
                opmMinimumPowerThreshold.WaveLengthSuffix = GetWavelengthSuffix(wavelength);
            }

            return opmMinimumPowerThreshold;
        }

        /// <summary>
        /// Maps a numeric wavelength to a band suffix by formatting it with the invariant culture
        /// and looking it up in the band lists. A whole value such as 1500.0 prints as "1500", so
        /// it matches only list entries written without decimals. No match gives an empty suffix.
        /// </summary>
        private static string GetWavelengthSuffix(double wavelength)
        {
            string suffix = string.Empty;

            if (Constants.Upstream.Contains(wavelength.ToString(CultureInfo.InvariantCulture)))
            {
                suffix = Resource.UpstreamSuffix;
            }
            else if (Constants.Downstream.Contains(wavelength.ToString(CultureInfo.InvariantCulture)))
            {
                suffix = Resource.DownstreamSuffix;
            }
            else if (Constants.Video.Contains(wavelength.ToString(CultureInfo.InvariantCulture)))
            {
                suffix = Resource.VideoSuffix;
            }

            return suffix;
        }

        /// <summary>
        /// Rebuilds the five identification groups in display order and wraps them as the
        /// Identification groups. BuildAdditionalInformation, called here, also changes the
        /// measure's comments.
        /// </summary>
        private void BuildIdentificationInformation(IMeasure measure)
        {
            GroupCollection identificationGroupList = new GroupCollection();
            identificationGroupList.Add(this.BuildGeneralInformation(measure));
            identificationGroupList.Add(BuildLocationA(measure));
            identificationGroupList.Add(BuildLocationB());
            identificationGroupList.Add(BuildAdditionalInformation(measure));
            identificationGroupList.Add(this.BuildCustomIdentifiersInformation(measure));

            GroupCollection groupList = identificationGroupList;
            this.identificationGroups = new Groups(Common.Identification, groupList);
        }

        /// <summary>
        /// Picks the custom identifier source. A manual measurement uses its OLTS custom IDs, a FIP
        /// file whose reader is a Measure uses the shared custom-identifier builder, and other
        /// measures get four editable fields Identifiers0 to Identifiers3 (cable id, fiber id,
        /// location A, location B). A FIP file with any other reader yields a null group.
        /// </summary>
        private Group BuildCustomIdentifiersInformation(IMeasure measurement)
        {
            Group resultGroup = null;
            if (this.MeasurementReaderObject is ManualMeasurement oltsMeasurement)
            {
                // MeasurementWindowInfo is still null on the first build, so the ?. chain passes a
                // null id instead of dereferencing it.
                resultGroup = OltsIdentificationInformation.BuildCustomIdentifier(
                    oltsMeasurement,
                    ServiceRepository.CommonResourceManager,
                    Utilities.GetMeasurementIdByFileName(
                        this.TestFile?.FileName,
                        this.MeasurementWindowInfo?.MeasurementId?.Value));
            }
            else if (this.TestFile.FileType == "FIP")
            {
                if (this.MeasurementReaderObject is Measure measure)
                {
                    resultGroup = CustomIdentifiers.BuildCustomIdentifier(
                        measure,
                        Utilities.GetMeasurementIdByFileName(
                            this.TestFile?.FileName,
                            this.MeasurementWindowInfo?.MeasurementId?.Value));
                }
            }
            else
            {
                // The names Identifiers0 to Identifiers3 are the keys UpdateOpticalData switches
                // on and that UpdateCableId, UpdateFiberId, UpdateLocationA and UpdateLocationB
                // write back to.
                FieldCollection customIdentifiersList = new FieldCollection();

                AddCableIdFieldToGeneralInformationCustomIdentifier(measurement, customIdentifiersList);

                AddFiberIdFieldToGeneralInformationCustomIdentifier(measurement, customIdentifiersList);

                AddLocationAFieldToReceptionInformationCustomIdentifiers(measurement, customIdentifiersList);

                AddLocationBFieldToReceptionInformationCustomIdentifiers(measurement, customIdentifiersList);

                resultGroup = new Group(Common.Identifiers, customIdentifiersList);
            }

            return resultGroup;
        }

        /// <summary>
        /// A measure that is not a PMMeasure, or that has no fiber information, shows an empty
        /// location B; the field is editable.
        /// </summary>
        private static void AddLocationBFieldToReceptionInformationCustomIdentifiers(
            IMeasure measurement,
            FieldCollection customIdentifiersList)
        {
            Field locationBField = new Field("Identifiers3", Common.LocationB);
            locationBField.Value = (measurement as PMMeasure)?.FiberInformation?.LocationB ?? string.Empty;
            locationBField.IsReadOnly = false;
            customIdentifiersList.Add(locationBField);
        }

        private static void AddLocationAFieldToReceptionInformationCustomIdentifiers(
            IMeasure measurement,
            FieldCollection customIdentifiersList)
        {
            Field locationBField = new Field("Identifiers2", Common.LocationA);
            locationBField.Value = (measurement as PMMeasure)?.FiberInformation?.LocationA ?? string.Empty;
            locationBField.IsReadOnly = false;
            customIdentifiersList.Add(locationBField);
        }

        private static void AddCableIdFieldToGeneralInformationCustomIdentifier(
            IMeasure measurement,
            FieldCollection customIdentifiersList)
        {
            Field cableIdField = new Field("Identifiers0", Common.CABLE_ID);
            // Missing cable information gives an empty, editable cable id.
            cableIdField.Value = measurement?.CableInformation?.Id ?? string.Empty;
            cableIdField.IsReadOnly = false;
            customIdentifiersList.Add(cableIdField);
        }

        private static void AddFiberIdFieldToGeneralInformationCustomIdentifier(
            IMeasure measurement,
            FieldCollection customIdentifiersList)
        {
            Field fiberId = new Field("Identifiers1", Common.FiberId);
            fiberId.Value = measurement?.FiberInformation?.Id ?? string.Empty;
            fiberId.IsReadOnly = false;
            customIdentifiersList.Add(fiberId);
        }

        /// <summary>
        /// Builds the editable Comments group. For FIP files and manual measurements the measure's
        /// own comment is shown. Otherwise the cable comment, with trailing CR and LF removed, is
        /// merged into the fiber comment and the cable comment is cleared, so the merge happens
        /// only once.
        /// </summary>
        private Group BuildAdditionalInformation(IMeasure measurement)
        {
            FieldCollection additionalInformationList = new FieldCollection();
            Field commentField = new Field("Comments", Common.Comments);

            string pmcomment = measurement.CableInformation.Comment;
            if (this.TestFile.FileType == "FIP" || measurement is ManualMeasurement)
            {
                commentField.Value = measurement.Comment;
            }
            else
            {
                // TrimEnd removes every trailing CR and LF, so a comment ending in CR LF loses
                // both characters.
                if (pmcomment.EndsWith('\r'.ToString(), StringComparison.Ordinal) || 
                    pmcomment.EndsWith('\n'.ToString(), StringComparison.Ordinal))
                {
                    pmcomment = pmcomment.TrimEnd('\r', '\n');
                }

                string fiberComment = measurement.FiberInformation.Comment;

                // clear previous comment from job file and add the new updated comment text
                measurement.CableInformation.Comment = string.Empty;

                // Example: cable comment "A" and fiber comment "B" give "A - B" in both the field
                // and the fiber comment. A later rebuild finds the cable comment empty and shows
                // the fiber comment as it is, so no second merge occurs.
                if (!string.IsNullOrEmpty(pmcomment) && !string.IsNullOrEmpty(fiberComment))
                {
                    commentField.Value = pmcomment + " - " + fiberComment;
                    measurement.FiberInformation.Comment = pmcomment + " - " + fiberComment;
                    this.isFiberCommentMerged = true;
                }
                else if (!string.IsNullOrEmpty(pmcomment))
                {
                    commentField.Value = pmcomment;
                    measurement.FiberInformation.Comment = pmcomment;
                    this.isFiberCommentMerged = true;
                }
                else if (string.IsNullOrEmpty(pmcomment) && !string.IsNullOrEmpty(fiberComment))
                {
                    commentField.Value = fiberComment;
                }
                else
                {
                    commentField.Value = string.Empty;
                }
            }

            commentField.IsReadOnly = false;
            additionalInformationList.Add(commentField);
            return new Group(Common.AdditionalInformation, additionalInformationList);
        }

        /// <summary>
        /// The location B group is created empty; only location A carries unit fields.
        /// </summary>
        private static Group BuildLocationB()
        {
            FieldCollection receptionInformationList = new FieldCollection();

            return new Group(Common.LocationB, receptionInformationList);
        }

        /// <summary>
        /// Read-only unit model and serial number. Equals compares the "Unit Serial Number" field
        /// of this group between measurements.
        /// </summary>
        private static Group BuildLocationA(IMeasure measurement)
        {
            FieldCollection receptionInformationList = new FieldCollection();

            AddUnitModelAFieldToReceptionInformation(measurement, receptionInformationList);

            AddUnitSerialNumberAFieldToReceptionInformation(measurement, receptionInformationList);

            return new Group(Common.LocationA, receptionInformationList);
        }

        private static void AddUnitSerialNumberAFieldToReceptionInformation(
            IMeasure measurement,
            FieldCollection locationList)
        {
            Field unitSerialNumberField = new Field("Unit Serial Number", Common.UnitSerialNumber);
            unitSerialNumberField.Value = measurement?.UnitInformation?.SerialNumber ?? string.Empty;
            unitSerialNumberField.IsReadOnly = true;
            locationList.Add(unitSerialNumberField);
        }

        private static void AddUnitModelAFieldToReceptionInformation(IMeasure measurement, FieldCollection locationList)
        {
            Field modelNameField = new Field("Unit model", Common.UnitModel);
            modelNameField.Value = measurement?.UnitInformation?.ModelName ?? string.Empty;
            modelNameField.IsReadOnly = true;
            locationList.Add(modelNameField);
        }

        /// <summary>
        /// The field names here ("Job ID", "Customer", "Company", "Operator A", "Operator B") are
        /// the keys UpdateOpticalData matches and that the Update methods use to write values back
        /// into this group.
        /// </summary>
        private Group BuildGeneralInformation(IMeasure measurement)
        {
            FieldCollection generalIdentificationList = new FieldCollection();

            AddFileNameFieldToGeneralInformation(generalIdentificationList);

            AddTestDateFieldToGeneralInformation(generalIdentificationList);

            AddTestTimeFieldToGeneralInformation(generalIdentificationList);

            AddJobIdFieldToGeneralInformation(measurement, generalIdentificationList);
            AddCustomerFieldToGeneralInformation(measurement, generalIdentificationList);
            AddCompanyFieldToGeneralInformation(measurement, generalIdentificationList);

            AddOperatorAFieldToReceptionInformation(measurement, generalIdentificationList);
            AddOperatorBFieldToTransmissionInformation(measurement, generalIdentificationList);

            return new Group(Common.GeneralIdentification, generalIdentificationList);
        }

        private static void AddJobIdFieldToGeneralInformation(IMeasure measurement, FieldCollection generalIdentificationList)
        {
            Field jobIdField = new Field("Job ID", Common.JobID);
            jobIdField.Value = measurement?.JobInformation?.Id ?? string.Empty;
            jobIdField.IsReadOnly = false;
            generalIdentificationList.Add(jobIdField);
        }

        /// <summary>
        /// The cast is explicit, so a non-null measure that is not a PMMeasure throws; the ?. only
        /// handles null.
        /// </summary>
        private static void AddOperatorBFieldToTransmissionInformation(IMeasure measurement, FieldCollection generalIdentificationList)
        {
            Field operatorBField = new Field("Operator B", Common.OperatorB)
            {
                Value = ((PMMeasure)(object)measurement)?.OperatorB ?? string.Empty,
                IsReadOnly = false,
            };
            generalIdentificationList.Add(operatorBField);
        }

        private static void AddOperatorAFieldToReceptionInformation(IMeasure measurement, FieldCollection generalIdentificationList)
        {
            Field operatorAField = new Field("Operator A", Common.OperatorA)
            {
                Value = ((PMMeasure)(object)measurement)?.OperatorA ?? string.Empty,
                IsReadOnly = false,
            };
            generalIdentificationList.Add(operatorAField);
        }

        private static void AddCompanyFieldToGeneralInformation(IMeasure measurement, FieldCollection generalIdentificationList)
        {
            Field companyField = new Field("Company", Common.Company);
            companyField.Value = measurement?.JobInformation?.CompanyName ?? string.Empty;
            companyField.IsReadOnly = false;
            generalIdentificationList.Add(companyField);
        }

        private static void AddCustomerFieldToGeneralInformation(IMeasure measurement, FieldCollection generalIdentificationList)
        {
            Field customerField = new Field("Customer", Common.Customer);
            customerField.Value = measurement?.JobInformation?.CustomerName ?? string.Empty;
            customerField.IsReadOnly = false;
            generalIdentificationList.Add(customerField);
        }

        /// <summary>
        /// Test time is formatted by GetTime for the identification window; the test date comes
        /// from the same masterMeasure date.
        /// </summary>
        private void AddTestTimeFieldToGeneralInformation(FieldCollection generalIdentificationList)
        {
            StringBuilder acquisitionTime = OpmPpmFileProcessing.GetTime(
                    this.masterMeasure.Date,
                    this.MeasurementType,
                    "IDENTIFICATIONWINDOW");

            Field testTimeFiled = new Field("Test time", Common.TestTime)
                                      {
                                          Value = acquisitionTime.ToString(),
                                          IsReadOnly = true
                                      };

            generalIdentificationList.Add(testTimeFiled);
        }

        private void AddTestDateFieldToGeneralInformation(FieldCollection generalIdentificationList)
        {
            // ToShortDateString follows the current culture.
            Field testDateField = new Field("Test date", Common.TestDate)
                                      {
                                          Value = this.masterMeasure.Date.ToShortDateString(),
                                          IsReadOnly = true
                                      };

            generalIdentificationList.Add(testDateField);
        }

        private void AddFileNameFieldToGeneralInformation(FieldCollection generalIdentificationList)
        {
            // Only the file-name part of the stored path is shown.
            Field fileNameField = new Field("FileName", Common.FileName, Path.GetFileName(this.TestFile.FileName))
                                      {
                                          IsReadOnly = true
                                      };

            generalIdentificationList.Add(fileNameField);
        }

        /// <summary>
        /// Rebuilds the whole MeasurementWindowInfo. Status is copied from the current Status, so
        /// SetStatus must run before this for the window to show the right verdict.
        /// </summary>
        private void BuildMeasurementWindow()
        {
            this.InitFilterString();

            Field measurementWinStatus = new Field("Status", Common.Status, OpmPpmFileProcessing.GetStatus(this.Status));

            Field measurementWinType = new Field("Type", Common.Type, this.MeasurementType);

            Field measurementWinDirection = new Field(
                "Direction",
                Common.Direction,
                Utilities.GetDirectionString(this.Direction));

            Field measurementWinFileName = new Field("FullFileName", "FullFileName", this.TestFile.FileName);

            // On the first build MeasurementWindowInfo is null and the id is the test file's
            // current measurement count; later rebuilds keep the existing id value.
            Field measurementWinMeasurementId = new Field(
                "MeasurementID",
                "MeasurementID",
                this.MeasurementWindowInfo != null ? (object)this.MeasurementWindowInfo.MeasurementId.Value : this.TestFile.Measurements.Count);

            DateTime date = this.masterMeasure.Date;
            // The time text follows the ShowTimeDifference and TimeFormat settings in effect at
            // the moment of the build.
            Field measurementWinDateTime = new Field(
                "TestDateTime",
                ServiceRepository.CommonResourceManager.GetString("TestDateTime"),
                Utilities.GetTime(
                    date,
                    ServiceRepository.ApplicationSetting.ShowTimeDifference,
                    ServiceRepository.ApplicationSetting.TimeFormat));

            FieldCollection measurementWindowMeasurementIdColumns = this.BuildMeasurementWindowMeasurementIdFields();

            // Building the plug-specific fields also appends power column names to the OPM or PPM
            // filter list.
            this.measureWinOltsFields = this.BuildMeasurementWinOltsField();

            this.MeasurementWindowInfo = new MeasurementWindowInfo(
                measurementWinStatus,
                measurementWinType,
                measurementWinDirection,
                measurementWinFileName,
                this.measureWinOltsFields,
                measurementWinMeasurementId,
                measurementWinDateTime,
                measurementWindowMeasurementIdColumns);

            // Appended after those power names, so TestDateTime follows them in the OPM filter
            // list; the Contains check keeps rebuilds from adding it twice.
            if (!this.opmOltsFilterString.Contains(Common.TestDateTime))
            {
                this.opmOltsFilterString.Add(Common.TestDateTime);
            }
        }

        /// <summary>
        /// builds the data to be shown under the Optical -> Measurement window section.
        /// </summary>
        /// <returns>Columns to be shown on Opm Ppm Measurement window.</returns>
        private FieldCollection BuildMeasurementWinOltsField()
        {
            // Field order: unit model and serial (only when unit information exists), operators,
            // locations, then the per-wavelength power fields. The operator and location updates
            // later look up the keys "Operators" and "Locations" in PlugSpecificFields.
            FieldCollection measurementWinOltsFields = new FieldCollection();

            if (this.masterMeasure.UnitInformation != null)
            {
                measurementWinOltsFields.Add(new Field(
                    "A_B_MODEL",
                    ServiceRepository.CommonResourceManager.GetString("A_B_MODEL"),
                    this.masterMeasure.UnitInformation.ModelName));
                measurementWinOltsFields.Add(new Field(
                    "A_B_SERIAL_NUMBER",
                    Common.A_B_SERIAL_NUMBER,
                    this.masterMeasure.UnitInformation.SerialNumber));
            }

            measurementWinOltsFields.Add(new Field("Operators", Common.Operators, GetOperators(this.masterMeasure)));

            measurementWinOltsFields.Add(new Field("Locations", Common.Locations, GetLocations(this.masterMeasure)));

            // Each of these two calls returns without adding fields when its kind of measure is
            // absent, so at most one of them adds power fields.
            this.AddOpmPowerColumn(measurementWinOltsFields);

            this.AddPpmPowerColumn(measurementWinOltsFields);
            return measurementWinOltsFields;
        }

        /// <summary>
        /// Joins operators A and B with "; ", dropping empty names and a B equal to A. Example: A
        /// "X" and B "X" give "X"; an empty A and B "Y" give "Y".
        /// </summary>
        private static string GetOperators(IMeasure measurement)
        {
            string operators = string.Empty;

            string operatorA = (measurement as PMMeasure)?.OperatorA;
            string operatorB = (measurement as PMMeasure)?.OperatorB;
            List<string> totalOperatorName = new List<string>();
            if (!string.IsNullOrEmpty(operatorA))
            {
                totalOperatorName.Add(operatorA);
            }

            if (!string.IsNullOrEmpty(operatorB) && !totalOperatorName.Contains(operatorB))
            {
                totalOperatorName.Add(operatorB);
            }

            foreach (string operatorName in totalOperatorName)
            {
                operators += operatorName + "; ";
            }

            // Trim removes any leading or trailing ';' and ' ' characters. That strips the final
            // separator, and also such characters at the outer ends of the names.
            operators = operators.Trim("; ".ToCharArray());
            return operators;
        }

        /// <summary>
        /// For files that are neither FIP nor OLTS, joins the fiber's location A and B the same way
        /// GetOperators joins names. FIP and OLTS files get their locations from
        /// CommonIdentification instead.
        /// </summary>
        private string GetLocations(IMeasure measurement)
        {
            PMMeasure oltsMeasurement = measurement as PMMeasure;
            string locations = string.Empty;
            if (this.TestFile.FileType != "FIP" && !(this.TestFile is BaseOltsFile))
            {
                string locationA = oltsMeasurement?.FiberInformation?.LocationA ?? string.Empty;
                string locationB = oltsMeasurement?.FiberInformation?.LocationB ?? string.Empty;

                List<string> totalLocationNames = new List<string>();
                if (!string.IsNullOrEmpty(locationA))
                {
                    totalLocationNames.Add(locationA);
                }

                if (!string.IsNullOrEmpty(locationB) && !totalLocationNames.Contains(locationB))
                {
                    totalLocationNames.Add(locationB);
                }

                foreach (string locationName in totalLocationNames)
                {
                    locations += locationName + "; ";
                }

                locations = locations.Trim("; ".ToCharArray());
            }
            else
            {
                locations = CommonIdentification.GetLocations(this);
            }

            return locations;
        }

        /// <summary>
        /// Adds one window field per reading of each PPM measure and records its display name in
        /// the PPM filter list.
        /// </summary>
        private void AddPpmPowerColumn(FieldCollection measurementWinOltsFields)
        {
            if (this.ppmMeasures == null)
            {
                return;
            }

            foreach (IMeasure singleMeasurement in this.ppmMeasures)
            {
                if (singleMeasurement is PMMeasure oltsMeasurement)
                {
                    foreach (PMMeasureData pmData in oltsMeasurement.Measures)
                    {
                        string lightPath;
                        // The field key depends on the band: "Upstream_", "Downstream_" or
                        // "Video_" followed by the formatted wavelength, or "opm power field <nm>
                        // nm" for other wavelengths. UpdatePowerUnit rebuilds the same key to find
                        // this field, so both places must stay in step.
                        string fullyDefPmWavelength = OpmPpmOlmFileProcessing.GetPmFormatter()
                            .FormatWavelength(pmData.Wavelength);
                        if (Constants.Upstream.Contains(fullyDefPmWavelength))
                        {
                            lightPath = "Upstream_" + fullyDefPmWavelength;
                        }
                        else if (Constants.Downstream.Contains(fullyDefPmWavelength))
                        {
                            lightPath = "Downstream_" + fullyDefPmWavelength;
                        }
                        else if (Constants.Video.Contains(fullyDefPmWavelength))
                        {
                            lightPath = "Video_" + fullyDefPmWavelength;
                        }
                        else
                        {
                            lightPath =
                                $"{"opm power field"} {OpmPpmFileProcessing.WavelengthToNanoMeters(pmData.Wavelength)} {"nm"}";
                        }

                        // Example: formatted wavelength "1550" gives "1550 nm " followed by the
                        // Power resource text.
                        string powerAtWavelengthDisplayName = fullyDefPmWavelength + " nm " + Resource.Power;
                        Field opmDataField = new Field(lightPath, powerAtWavelengthDisplayName);

                        // double.Equals treats NaN as equal to NaN (unlike ==), so a missing power
                        // reading shows as an empty value.
                        if (pmData.Power.Value.Equals(double.NaN))
                        {
                            opmDataField.Value = string.Empty;
                        }
                        else
                        {
                            opmDataField.Value = OpmPpmFileProcessing.GetPowerWithUnit(
                                pmData,
                                pmData.MeasurementUnit,
                                oltsMeasurement.DetectorType);
                        }

                        measurementWinOltsFields.Add(opmDataField);
                        // As in the OPM path, an existing entry is not added again.
                        if (!this.ppmOltsFilterString.Contains(powerAtWavelengthDisplayName))
                        {
                            this.ppmOltsFilterString.Add(powerAtWavelengthDisplayName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OPM counterpart: one field per reading, keyed "opm power field &lt;nm&gt; nm", with a
        /// verdict shown next to the power when the reading has a value.
        /// </summary>
        private void AddOpmPowerColumn(FieldCollection measurementWinOltsFields)
        {
            if (!(this.opmMeasure is PMMeasure oltsMeasurement))
            {
                return;
            }

            List<PMMeasureData> measures = new List<PMMeasureData>(oltsMeasurement.Measures);

            foreach (PMMeasureData pMMeasureData in measures)
            {
                string powerAtWavelengthDisplayName = OpmPpmFileProcessing.WavelengthToNanoMeters(
                                                              pMMeasureData.Wavelength) +
                                                          " nm " + Resource.Power;

                Field measurementWinOltsFilterField = new Field(
                    "opm power field " + OpmPpmFileProcessing.WavelengthToNanoMeters(pMMeasureData.Wavelength) + " nm",
                    powerAtWavelengthDisplayName);

                // A NaN power skips validation, so the field carries neither value nor verdict.
                if (pMMeasureData.Power.Value.Equals(double.NaN))
                {
                    measurementWinOltsFilterField.Value = string.Empty;
                }
                else
                {
                    // An exception anywhere in this block skips the remaining steps. The field may
                    // then lack its value or the ShowVerditInMeasurementWindow flag, but it is
                    // still added below.
                    try
                    {
                        // Manual measurements take the verdict from the validator's fiber-1 rows
                        // in the ManualPower group whose wavelength equals this reading's exactly.
                        // If several rows match, the last Pass or Fail wins, and any other result
                        // leaves the verdict unset.
                        if (this.opmMeasure is ManualMeasurement manualMeasurement)
                        {
                            foreach (FiberResultRow resultRow in OltsValidator.CurrentValidator
                                .ValidateMeasure(
                                     manualMeasurement,
                                     true,
                                     UnitRole.Main).Fiber1Results.Rows.Where(
                                         row => row.Wavelength.Value == pMMeasureData.Wavelength &&
                                                row.Group == RowGroup.ManualPower).ToList())
                            {
                                if (resultRow.PassFail == PassFail.Pass)
                                {
                                    measurementWinOltsFilterField.SetVerdict(Verdict.Pass);
                                }
                                else if (resultRow.PassFail == PassFail.Fail)
                                {
                                    measurementWinOltsFilterField.SetVerdict(Verdict.Fail);
                                }
                            }
                        }
                        else
                        {
                            // Other measures use the per-wavelength threshold validator for this
                            // single reading.
                            Verdict currentStatus = OpmPpmFileProcessing.SetStatus(
                                new PMThresholdsValidator(
                                    oltsMeasurement.Thresholds.Elements,
                                    pMMeasureData.Wavelength,
                                    oltsMeasurement.DetectorType),
                                pMMeasureData);

                            measurementWinOltsFilterField.SetVerdict(currentStatus);
                        }

                        measurementWinOltsFilterField.Value = OpmPpmFileProcessing.GetPowerWithUnit(
                            pMMeasureData,
                            pMMeasureData.MeasurementUnit,
                            oltsMeasurement.DetectorType);

                        measurementWinOltsFilterField.ShowVerditInMeasurementWindow = true;
                    }
                    catch (Exception)
                    {
                        /* Nothing to see here */
                    }
                }

                measurementWinOltsFields.Add(measurementWinOltsFilterField);

                // Only new display names are recorded, so repeated window rebuilds do not grow the
                // filter list.
                if (!this.opmOltsFilterString.Contains(powerAtWavelengthDisplayName))
                {
                    this.opmOltsFilterString.Add(powerAtWavelengthDisplayName);
                }
            }
        }

        /// <summary>
        /// Fields for the measurement-id columns, keyed "Identifiers", "Job ID", "Customer" and
        /// "Company"; the job, customer and company updates write to these keys. A master measure
        /// that is not a PMMeasure gives empty job values.
        /// </summary>
        private FieldCollection BuildMeasurementWindowMeasurementIdFields()
        {
            FieldCollection result = new FieldCollection();

            PMMeasure oltsMeasurement = this.masterMeasure as PMMeasure;

            Field measurementWinIdentifiersField = new Field(
                "Identifiers",
                Common.Identifiers,
                Utilities.GetIdentifiers(this));
            
            result.Add(measurementWinIdentifiersField);

            result.Add(new Field("Job ID", Common.JobID, oltsMeasurement?.JobInformation?.Id ?? string.Empty));

            result.Add(
                new Field(
                    "Customer",
                    ServiceRepository.CommonResourceManager.GetString("Customer"),
                    oltsMeasurement?.JobInformation?.CustomerName ?? string.Empty));

            result.Add(new Field("Company", Common.Company, oltsMeasurement?.JobInformation?.CompanyName ?? string.Empty));

            return result;
        }

        /// <summary>
        /// Joins cable id, fiber id, location A and location B with "; ", skipping a value already
        /// present and empty values. Example: cable "C1", an empty fiber id, and locations "A" and
        /// "A" give "C1; A". The measure must not be null.
        /// </summary>
        private static string GetIdentifiers(PMMeasure opmOltsMeasure)
        {
            string identifiers = string.Empty;

            List<string> totalIdentifiersName = new List<string>();
            if (opmOltsMeasure.CableInformation != null &&
                !totalIdentifiersName.Contains(opmOltsMeasure.CableInformation.Id))
            {
                totalIdentifiersName.Add(opmOltsMeasure.CableInformation.Id);
            }

            if (opmOltsMeasure.FiberInformation != null &&
                !totalIdentifiersName.Contains(opmOltsMeasure.FiberInformation.Id))
            {
                totalIdentifiersName.Add(opmOltsMeasure.FiberInformation.Id);
            }

            if (opmOltsMeasure.FiberInformation != null)
            {
                if (!totalIdentifiersName.Contains(opmOltsMeasure.FiberInformation.LocationA))
                {
                    totalIdentifiersName.Add(opmOltsMeasure.FiberInformation.LocationA);
                }

                if (!totalIdentifiersName.Contains(opmOltsMeasure.FiberInformation.LocationB))
                {
                    totalIdentifiersName.Add(opmOltsMeasure.FiberInformation.LocationB);
                }
            }

            foreach (string identifier in totalIdentifiersName)
            {
                // An empty value taken first leaves the result empty, so the next non-empty value
                // starts the list without a leading separator.
                if (identifiers != string.Empty)
                {
                    if (identifier != string.Empty)
                    {
                        identifiers = identifiers + "; " + identifier;
                    }
                }
                else
                {
                    identifiers = identifier;
                }
            }

            return identifiers;
        }

        public bool SupportMainMeasurement { get; set; }

        public bool CanBeDeleted { get; set; }

        public bool CanBeMerged { get; set; }

        public DateTime AcquisitionDateTime { get; set; }

        /// <summary>
        /// Order matters: status first, because the window copies it; identification next; window
        /// fields after that, because the thresholds read the window's measurement id; thresholds
        /// last. For PPM, SetStatus gets a null measure here and leaves Status at None.
        /// </summary>
        public void BuildMeasurementData()
        {
            this.SetStatus(this.opmMeasure, false);
            this.BuildIdentificationInformation(this.masterMeasure);

            if (this.MeasurementData.Count > 0)
            {
                this.MeasurementData.Clear();
            }

            // MeasurementData holds only the identification groups; results go to
            // MeasurementResultData.
            this.MeasurementData.Add(this.identificationGroups);

            this.BuildMeasurementWindow();
            this.BuildThresholdInformation();
        }

        /// <summary>
        /// Treats two measurements as the same when they share acquisition time, measurement type
        /// and a non-empty unit serial number from the location A group. The other measurement is
        /// built first if its data is empty, and an empty local MeasurementData gives false.
        /// </summary>
        public bool Equals(
            IMeasurement measurementToCompare)
        {
            if (measurementToCompare.MeasurementData == null ||
                (measurementToCompare.MeasurementData != null && measurementToCompare.MeasurementData.Count == 0))
            {
                measurementToCompare.BuildMeasurementData();
            }

            if (this.MeasurementData.Count <= 0)
            {
                return false;
            }

            // Example: equal times, both "PPM" and serials "S1" and "S1" give true; an empty
            // serial on either side gives false.
            if (this.AcquisitionDateTime == measurementToCompare.AcquisitionDateTime &&
                this.MeasurementData[Common.Identification].GroupsList[Common.LocationA].Fields["Unit Serial Number"]
                    .Value.ToString() ==
                measurementToCompare.MeasurementData[Common.Identification].GroupsList[Common.LocationA]
                    .Fields["Unit Serial Number"].Value.ToString() &&
                this.MeasurementData[Common.Identification].GroupsList[Common.LocationA].Fields["Unit Serial Number"]
                    .Value.ToString().Trim() != string.Empty &&
                measurementToCompare.MeasurementData[
                    ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[
                    ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value
                    .ToString() != string.Empty &&
                measurementToCompare.MeasurementType == this.MeasurementType)
            {
                return true;
            }

            return false;
        }

        public ITestFile TestFile { get; set; }

        public List<string> GetIdentifiersForMainMeasurement()
        {
            // Returns a new empty list on each call.
            return new List<string>();
        }

        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// Sets the new values if user updates any field and if new values are same as threshold value, it changes the test result accordingly.
        /// </summary>
        /// <param name="field">Field object.</param>
        public void UpdateMeasurements(Field field)
        {
            // Any edit marks the job file as modified, even if the field is then ignored.
            if (this.JobFileDetails != null)
            {
                this.JobFileDetails.IsModified = true;
            }

            // FIP and OLTS files hand fiber id edits, matched by lower-cased caption, to
            // CommonIdentification and stop there; the boolean passed differs between the two file
            // kinds.
            if (this.TestFile.FileType == "FIP")
            {
                if (Common.FiberId.ToLower().Equals(field.Caption.ToLower()) ||
                    field.Caption.ToLower() == "fiber id")
                {
                    CommonIdentification.AssignFiberId(field, this, true);
                    return;
                }
            }

            if (this.TestFile is BaseOltsFile)
            {
                if (Common.FiberId.ToLower().Equals(field.Caption.ToLower()) ||
                    field.Caption.ToLower() == "fiber id")
                {
                    CommonIdentification.AssignFiberId(field, this, false);
                    return;
                }
            }

            // Captions "Value" and "FieldCaption" mark edits to custom identifier rows; any other
            // field goes to UpdateOpticalData by field name.
            if (field.Caption == "Value" || field.Caption == "FieldCaption")
            {
                switch (this.MeasurementReaderObject)
                {
                    case ManualMeasurement manualMeasurement:
                        {
                            // The identifier index is the field name with "Identifiers" removed,
                            // so "Identifiers5" gives 5. A name that does not parse leaves the
                            // number at 0, as int.TryParse sets its out value to 0 on failure.
                            string captionWithoutIdentifierStartText = field.Name;
                            captionWithoutIdentifierStartText =
                                captionWithoutIdentifierStartText.Replace("Identifiers", string.Empty);
                            int.TryParse(captionWithoutIdentifierStartText, out int identifierNumber);
                            OltsIdentificationInformation.UpdateOltsCustom(
                                manualMeasurement.CustomIDList,
                                field,
                                ServiceRepository.CommonResourceManager,
                                captionWithoutIdentifierStartText,
                                identifierNumber);
                            // After the edit is stored, the custom identifier group, the Locations
                            // window text and the matching identifiers are rebuilt from the
                            // updated IDs.
                            this.MeasurementData[Common.Identification].GroupsList[Common.Identifiers] =
                                OltsIdentificationInformation.BuildCustomIdentifier(
                                    manualMeasurement,
                                    ServiceRepository.CommonResourceManager,
                                    Utilities.GetMeasurementIdByFileName(
                                        this.TestFile.FileName,
                                        this.MeasurementWindowInfo.MeasurementId.Value));

                            this.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value =
                                CommonIdentification.GetLocations(this);

                            CommonIdentification.UpdateMatchingIdentifiers(
                                this,
                                ServiceRepository.MatchingService,
                                true,
                                false);

                            break;
                        }

                    case Measure measure:
                        CustomIdentifiers.UpdateCustomIdentifiers(
                            measure,
                            field,
                            this,
                            ServiceRepository.MatchingService);

                        break;
                }

                // Identifiers appear in the result table, so it is rebuilt after any custom
                // identifier edit.
                this.BuildResultTable();

                return;
            }

            this.UpdateOpticalData(field);
        }

        /// <summary>
        /// Dispatches by field name. Several aliases share a case, and names with no case are
        /// ignored.
        /// </summary>
        private void UpdateOpticalData(Field field)
        {
            switch (field.Name)
            {
                // A threshold edit recomputes thresholds and status, then rebuilds the window and
                // the table so both show the new verdicts.
                case "Threshold":
                    this.UpdateThresholdData();

                    this.BuildMeasurementWindow();
                    this.BuildResultTable();
                    break;
                // Same as a threshold edit, but also marks the test file as modified.
                case "APPLYCONFIG":
                    this.TestFile.IsModified = true;
                    this.UpdateThresholdData();

                    this.BuildMeasurementWindow();
                    this.BuildResultTable();
                    break;
                case "SHOWTIMEDIFFERENCE":
                case "TIMEFORMAT":
                    this.UpdateMeasurementAfterTimeFormatOrShowTimeDifferenceChange();
                    break;
                case "Job ID":
                    this.UpdateJobId(field);

                    break;
                case "Fiber ID":
                case "FiberID":
                case "Identifiers1":
                    this.UpdateFiberId(field);

                    break;
                case "CABLE_ID":
                case "CableId":
                case "Identifiers0":
                    this.UpdateCableId(field);

                    break;
                case "Customer":
                    this.UpdateCustomer(field);

                    break;
                case "Company":
                    this.UpdateCompany(field);

                    break;
                case "Operator A":
                    this.UpdateOperatorA(field);

                    break;
                case "Operator B":
                    this.UpdateOperatorB(field);

                    break;
                case "Location A":
                case "location a":
                case "Location":
                case "Identifiers2":
                    this.UpdateLocationA(field);

                    break;
                case "Location B":
                case "location b":
                case "Identifiers3":
                    this.UpdateLocationB(field);
                    break;
                case "Comments":
                    this.UpdateComments(field);
                    break;
                case "Power Unit":
                    this.UpdatePowerUnit();
                    break;
                // The value is cast to MeasurementDirection and stored on both the file and this
                // measurement. Only AB and BA rewrite the direction text; Bidir keeps whatever
                // text was there.
                case "Direction":
                    this.TestFile.Direction = (MeasurementDirection)field.Value;
                    this.Direction = (MeasurementDirection)field.Value;

                    CustomIdentifiers.SetDirection(this.MeasurementReaderObject as Measure, this.Direction);

                    switch (this.Direction)
                    {
                        case MeasurementDirection.AB:
                            this.MeasurementWindowInfo.Direction.Value = "A->B";
                            this.TestFile.FileWindowInfo.Direction.Value = "A->B";
                            break;
                        case MeasurementDirection.BA:
                            this.MeasurementWindowInfo.Direction.Value = "B->A";
                            this.TestFile.FileWindowInfo.Direction.Value = "B->A";
                            break;
                    }

                    this.TestFile.IsModified = true;
                    break;
            }
        }

        /// <summary>
        /// Refreshes the power text of existing window fields after a unit change, without creating
        /// new fields, then rebuilds the result table. The keys rebuilt here must match those from
        /// AddOpmPowerColumn and AddPpmPowerColumn.
        /// </summary>
        private void UpdatePowerUnit()
        {
            if (this.opmMeasure != null)
            {
                if (this.opmMeasure is PMMeasure oltsMeasurement)
                {
                    foreach (PMMeasureData pmMeasureData in oltsMeasurement.Measures)
                    {
                        string powerAtWavelengthDisplayName =
                            OpmPpmFileProcessing.WavelengthToNanoMeters(pmMeasureData.Wavelength) + " nm " +
                            Resource.Power;

                        string filterName = "opm power field " +
                                            OpmPpmFileProcessing.WavelengthToNanoMeters(
                                                pmMeasureData.Wavelength) + " nm";

                        // The temporary field only holds the new value until it is copied to the
                        // window field with the same key.
                        Field powerUnitField = new Field(filterName, powerAtWavelengthDisplayName);

                        if (pmMeasureData.Power.Value.Equals(double.NaN))
                        {
                            powerUnitField.Value = string.Empty;
                        }
                        else
                        {
                            powerUnitField.Value = OpmPpmFileProcessing.GetPowerWithUnit(
                                pmMeasureData,
                                pmMeasureData.MeasurementUnit,
                                oltsMeasurement.DetectorType);
                        }

                        this.MeasurementWindowInfo.PlugSpecificFields[filterName].Value = powerUnitField.Value;
                    }
                }
            }
            else if (this.ppmMeasures != null && this.ppmMeasures.Count > 0)
            {
                foreach (IMeasure singleMeasurement in this.ppmMeasures)
                {
                    if (singleMeasurement is PMMeasure oltsMeasurement)
                    {
                        foreach (PMMeasureData pmData in oltsMeasurement.Measures)
                        {
                            string lightPath;
                            string fullyDefPmWavelength = OpmPpmOlmFileProcessing.GetPmFormatter()
                                .FormatWavelength(pmData.Wavelength);
                            if (Constants.Upstream.Contains(fullyDefPmWavelength))
                            {
                                lightPath = "Upstream_" + fullyDefPmWavelength;
                            }
                            else if (Constants.Downstream.Contains(fullyDefPmWavelength))
                            {
                                lightPath = "Downstream_" + fullyDefPmWavelength;
                            }
                            else if (Constants.Video.Contains(fullyDefPmWavelength))
                            {
                                lightPath = "Video_" + fullyDefPmWavelength;
                            }
                            else
                            {
                                lightPath =
                                    $"{"opm power field"} {OpmPpmFileProcessing.WavelengthToNanoMeters(pmData.Wavelength)} {"nm"}";
                            }

                            this.MeasurementWindowInfo.PlugSpecificFields[lightPath].Value =
                                OpmPpmFileProcessing.GetPowerWithUnit(
                                    pmData,
                                    pmData.MeasurementUnit,
                                    oltsMeasurement.DetectorType);
                        }
                    }
                }
            }

            this.BuildResultTable();
        }

        /// <summary>
        /// Updates the test results and verdict after changing the threshold.
        /// </summary>
        private void UpdateThresholdData()
        {
            // Thresholds are rebuilt before the status is recomputed; then the window status and
            // file status are refreshed. The file status is reset to None and recomputed only when
            // the file implements ITestFileStatus, so otherwise the file window shows None.
            this.BuildThresholdInformation();

            if (this.opmMeasure != null)
            {
                this.SetStatus(this.opmMeasure, true);
            }
            else
            {
                this.SetStatus();
            }

            this.MeasurementWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(this.Status);
            this.TestFile.Status = Verdict.None;
            if (this.TestFile is ITestFileStatus)
            {
                ((ITestFileStatus)this.TestFile).SetFileStatus();
            }

            this.TestFile.FileWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(this.TestFile.Status);
        }

        /// <summary>
        /// Refreshes date and time texts after a time-setting change. The identification groups are
        /// rebuilt, the window test time and the file window's modified time are recomputed, and
        /// the new groups replace the Identification entry.
        /// </summary>
        private void UpdateMeasurementAfterTimeFormatOrShowTimeDifferenceChange()
        {
            // Rebuilding runs BuildAdditionalInformation again; since the cable comment was
            // already cleared, the fiber comment is not merged a second time.
            this.BuildIdentificationInformation(this.masterMeasure);
            this.UpdateMeasurementWindowTestDateTime(this.masterMeasure);
            this.UpdateFileWindowTestDateTime();
            this.FillMeasurementData();
        }

        /// <summary>
        /// Replaces the Identification entry when data exists, otherwise adds it.
        /// </summary>
        private void FillMeasurementData()
        {
            if (this.MeasurementData.Count > 0)
            {
                this.MeasurementData[Common.Identification] = this.identificationGroups;
            }
            else
            {
                this.MeasurementData.Add(this.identificationGroups);
            }
        }

        private void UpdateFileWindowTestDateTime()
        {
            // The modified time comes from the file on disk through FileInfo, not from the
            // measurement.
            FileInfo fileInfo = new FileInfo(this.TestFile.FileName);

            StringBuilder lastWrite = OpmPpmFileProcessing.GetTime(
                    fileInfo.LastWriteTime,
                    this.MeasurementType,
                    "FILEWINDOW");

            this.TestFile.FileWindowInfo.DateModified.Value = lastWrite.ToString();
        }

        private void UpdateMeasurementWindowTestDateTime(IMeasure measurement)
        {
            this.MeasurementWindowInfo.TestDateTime.Value = OpmPpmFileProcessing.GetTime(
                measurement.Date,
                this.MeasurementType,
                "MEASUREMENTWINDOW").ToString();
        }

        /// <summary>
        /// Writes the comment into the fiber information, not the cable comment, of the OPM measure
        /// or of each PPM measure, then updates the Comments field.
        /// </summary>
        private void UpdateComments(Field field)
        {
            switch (this.MeasurementType)
            {
                case "OPM":

                    ((Measure)(PMMeasure)this.MeasurementReaderObject).FiberInformation.Comment = field.Value.ToString();

                    break;
                case "PPM":
                    foreach (IMeasure singleMeasurement in this.ppmMeasures)
                    {
                        ((Measure)(PMMeasure)singleMeasurement).FiberInformation.Comment = field.Value.ToString();
                    }

                    break;
            }

            this.MeasurementData[Common.Identification].GroupsList[Common.AdditionalInformation].Fields["Comments"].Value
                = field.Value;
        }

        /// <summary>
        /// Writes location A into the fiber information, creating it when missing. It then rebuilds
        /// the result table, because location A is one of the table identifiers, and refreshes the
        /// Identifiers2 field and the window and file-window texts.
        /// </summary>
        private void UpdateLocationA(Field field)
        {
            switch (this.MeasurementType)
            {
                case "OPM":

                    // In the OPM constructor MeasurementReaderObject and opmMeasure are set to the
                    // same object, so reading through one and assigning through the other affect a
                    // single measure.
                    FiberInformation fiberInformationOpmLocationA =
                        ((Measure)(PMMeasure)this.MeasurementReaderObject).FiberInformation;
                    if (fiberInformationOpmLocationA != null)
                    {
                        fiberInformationOpmLocationA.LocationA = field.Value.ToString();
                    }
                    else
                    {
                        fiberInformationOpmLocationA = new FiberInformation();
                        ((Measure)(PMMeasure)this.opmMeasure).FiberInformation = fiberInformationOpmLocationA;
                        fiberInformationOpmLocationA.LocationA = field.Value.ToString();
                    }

                    this.BuildOpmResultTable();
                    break;

                case "PPM":
                    foreach (IMeasure singleMeasurement in this.ppmMeasures)
                    {
                        FiberInformation fiberInformation = ((Measure)(PMMeasure)singleMeasurement).FiberInformation;
                        if (fiberInformation != null)
                        {
                            fiberInformation.LocationA = field.Value.ToString();
                        }
                        else
                        {
                            fiberInformation = new FiberInformation();
                            ((Measure)(PMMeasure)singleMeasurement).FiberInformation = fiberInformation;
                            fiberInformation.LocationA = field.Value.ToString();
                        }
                    }

                    this.BuildPpmResultTable();
                    break;
            }

            this.MeasurementData[Common.Identification].GroupsList[Common.Identifiers].Fields["Identifiers2"].Value = field.Value;
            
            this.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = this.GetLocations(this.masterMeasure);
            this.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
            // The file window shows the identifiers of the file's first measurement when the file
            // has any, otherwise those of this measurement.
            if (this.TestFile?.FileWindowInfo?.PlugSpecificFields != null && this.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
            {
                if (this.TestFile.Measurements != null && this.TestFile.Measurements.Count > 0)
                {
                    this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this.TestFile.Measurements[0]);
                }
                else
                {
                    this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
                }
            }
        }

        /// <summary>
        /// Location B counterpart of UpdateLocationA, writing the Identifiers3 field.
        /// </summary>
        private void UpdateLocationB(Field field)
        {
            switch (this.MeasurementType)
            {
                case "OPM":

                    FiberInformation fiberInformationOpmLocationB =
                        ((Measure)(PMMeasure)this.MeasurementReaderObject).FiberInformation;
                    if (fiberInformationOpmLocationB != null)
                    {
                        fiberInformationOpmLocationB.LocationB = field.Value.ToString();
                    }
                    else
                    {
                        fiberInformationOpmLocationB = new FiberInformation();
                        ((Measure)(PMMeasure)this.opmMeasure).FiberInformation = fiberInformationOpmLocationB;
                        fiberInformationOpmLocationB.LocationB = field.Value.ToString();
                    }

                    this.BuildOpmResultTable();
                    break;

                case "PPM":
                    foreach (IMeasure singleMeasurement in this.ppmMeasures)
                    {
                        FiberInformation fiberInformation = ((Measure)(PMMeasure)singleMeasurement).FiberInformation;
                        if (fiberInformation != null)
                        {
                            fiberInformation.LocationB = field.Value.ToString();
                        }
                        else
                        {
                            fiberInformation = new FiberInformation();
                            ((Measure)(PMMeasure)singleMeasurement).FiberInformation = fiberInformation;
                            fiberInformation.LocationB = field.Value.ToString();
                        }
                    }

                    this.BuildPpmResultTable();
                    break;
            }

            this.MeasurementData[Common.Identification].GroupsList[Common.Identifiers].Fields["Identifiers3"].Value = field.Value;
            
            this.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = this.GetLocations(this.masterMeasure);
            this.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
            if (this.TestFile?.FileWindowInfo?.PlugSpecificFields != null && this.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
            {
                if (this.TestFile.Measurements != null && this.TestFile.Measurements.Count > 0)
                {
                    this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this.TestFile.Measurements[0]);
                }
                else
                {
                    this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
                }
            }
        }
        
        /// <summary>
        /// Operators are not part of the result table, so only the group field and the joined
        /// Operators window text are updated.
        /// </summary>
        private void UpdateOperatorA(Field field)
        {
            switch (this.MeasurementType)
            {
                case "OPM":
                    ((Measure)(PMMeasure)this.MeasurementReaderObject).OperatorA = field.Value.ToString();
                    break;
                case "PPM":
                    foreach (IMeasure singleMeasurement in this.ppmMeasures)
                    {
                        ((Measure)(PMMeasure)singleMeasurement).OperatorA = field.Value.ToString();
                    }

                    break;
            }

            this.MeasurementData[Common.Identification].GroupsList[Common.GeneralIdentification].Fields["Operator A"].Value
                = field.Value;
            
            this.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = GetOperators(this.masterMeasure);
        }

        /// <summary>
        /// Operator B counterpart of UpdateOperatorA.
        /// </summary>
        private void UpdateOperatorB(Field field)
        {
            switch (this.MeasurementType)
            {
                case "OPM":
                    ((Measure)(PMMeasure)this.MeasurementReaderObject).OperatorB = field.Value.ToString();
                    break;
                case "PPM":
                    foreach (IMeasure singleMeasurement in this.ppmMeasures)
                    {
                        ((Measure)(PMMeasure)singleMeasurement).OperatorB = field.Value.ToString();
                    }

                    break;
            }

            this.MeasurementData[Common.Identification].GroupsList[Common.GeneralIdentification].Fields["Operator B"].Value
                = field.Value;
            
            this.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = GetOperators(this.masterMeasure);
        }

        /// <summary>
        /// Company is written into the job information, created when missing, of the OPM measure or
        /// each PPM measure. It then goes into the group field and the Company id column; no table
        /// rebuild is needed.
        /// </summary>
        private void UpdateCompany(Field field)
        {
            switch (this.MeasurementType)
            {
                case "OPM":

                    JobInformation jobInformation = ((Measure)(PMMeasure)this.MeasurementReaderObject).JobInformation;
                    if (jobInformation != null)
                    {
                        jobInformation.CompanyName = field.Value.ToString();
                    }
                    else
                    {
                        jobInformation = new JobInformation();
                        ((Measure)(PMMeasure)this.opmMeasure).JobInformation = jobInformation;
                        jobInformation.CompanyName = field.Value.ToString();
                    }

                    break;

                case "PPM":
                    foreach (IMeasure singleMeasurement in this.ppmMeasures)
                    {
                        JobInformation jobinformation = ((Measure)(PMMeasure)singleMeasurement).JobInformation;
                        if (jobinformation != null)
                        {
                            jobinformation.CompanyName = field.Value.ToString();
                        }
                        else
                        {
                            jobinformation = new JobInformation();
                            ((Measure)(PMMeasure)singleMeasurement).JobInformation = jobinformation;
                            jobinformation.CompanyName = field.Value.ToString();
                        }
                    }

                    break;
            }

            this.MeasurementData[Common.Identification].GroupsList[Common.GeneralIdentification].Fields["Company"].Value
                = field.Value;
            this.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
        }

        /// <summary>
        /// Same pattern as UpdateCompany, for the customer name.
        /// </summary>
        private void UpdateCustomer(Field field)
        {
            switch (this.MeasurementType)
            {
                case "OPM":

                    JobInformation jobInformation = ((Measure)(PMMeasure)this.MeasurementReaderObject).JobInformation;
                    if (jobInformation != null)
                    {
                        jobInformation.CustomerName = field.Value.ToString();
                    }
                    else
                    {
                        jobInformation = new JobInformation();
                        ((Measure)(PMMeasure)this.opmMeasure).JobInformation = jobInformation;
                        jobInformation.CustomerName = field.Value.ToString();
                    }

                    break;

                case "PPM":
                    foreach (IMeasure singleMeasurement in this.ppmMeasures)
                    {
                        JobInformation jobinformation = ((Measure)(PMMeasure)singleMeasurement).JobInformation;
                        if (jobinformation != null)
                        {
                            jobinformation.CustomerName = field.Value.ToString();
                        }
                        else
                        {
                            jobinformation = new JobInformation();
                            ((Measure)(PMMeasure)singleMeasurement).JobInformation = jobinformation;
                            jobinformation.CustomerName = field.Value.ToString();
                        }
                    }

                    break;
            }

            this.MeasurementData[Common.Identification].GroupsList[Common.GeneralIdentification].Fields["Customer"].Value
                = field.Value;
            this.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
        }

        /// <summary>
        /// A cable id change updates the measures, the result-table identifiers, the Identifiers0
        /// field, and the window and file-window identifiers. Matching identifiers are refreshed
        /// last, after the measures hold the new id.
        /// </summary>
        private void UpdateCableId(Field field)
        {
            switch (this.MeasurementType)
            {
                case "OPM":

                    CableInformation cableInformationOpm =
                        ((Measure)(PMMeasure)this.MeasurementReaderObject).CableInformation;
                    if (cableInformationOpm != null)
                    {
                        cableInformationOpm.Id = field.Value.ToString();
                    }
                    else
                    {
                        cableInformationOpm = new CableInformation();
                        ((Measure)(PMMeasure)this.opmMeasure).CableInformation = cableInformationOpm;
                        cableInformationOpm.Id = field.Value.ToString();
                    }

                    this.BuildOpmResultTable();
                    break;

                case "PPM":
                    foreach (IMeasure singleMeasurement in this.ppmMeasures)
                    {
                        CableInformation cableInformation = ((Measure)(PMMeasure)singleMeasurement).CableInformation;
                        if (cableInformation != null)
                        {
                            cableInformation.Id = field.Value.ToString();
                        }
                        else
                        {
                            cableInformation = new CableInformation();
                            ((Measure)(PMMeasure)singleMeasurement).CableInformation = cableInformation;
                            cableInformation.Id = field.Value.ToString();
                        }
                    }

                    this.BuildPpmResultTable();
                    break;
            }

            this.MeasurementData[Common.Identification].GroupsList[Common.Identifiers].Fields["Identifiers0"].Value = field.Value;
            
            this.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
            if (this.TestFile?.FileWindowInfo?.PlugSpecificFields != null && this.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
            {
                if (this.TestFile.Measurements != null && this.TestFile.Measurements.Count > 0)
                {
                    this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this.TestFile.Measurements[0]);
                }
                else
                {
                    this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
                }
            }

            this.UpdateMatchingIdentifiers();
        }

        /// <summary>
        /// Fiber id counterpart of UpdateCableId, writing the Identifiers1 field.
        /// </summary>
        private void UpdateFiberId(Field field)
        {
            switch (this.MeasurementType)
            {
                case "OPM":

                    FiberInformation fiberInformationOpm =
                        ((Measure)(PMMeasure)this.MeasurementReaderObject).FiberInformation;
                    if (fiberInformationOpm != null)
                    {
                        fiberInformationOpm.Id = field.Value.ToString();
                    }
                    else
                    {
                        fiberInformationOpm = new FiberInformation();
                        ((Measure)(PMMeasure)this.opmMeasure).FiberInformation = fiberInformationOpm;
                        fiberInformationOpm.Id = field.Value.ToString();
                    }

                    this.BuildOpmResultTable();
                    break;

                case "PPM":
                    foreach (IMeasure singleMeasurement in this.ppmMeasures)
                    {
                        FiberInformation fiberInformation = ((Measure)(PMMeasure)singleMeasurement).FiberInformation;
                        if (fiberInformation != null)
                        {
                            fiberInformation.Id = field.Value.ToString();
                        }
                        else
                        {
                            fiberInformation = new FiberInformation();
                            ((Measure)(PMMeasure)singleMeasurement).FiberInformation = fiberInformation;
                            fiberInformation.Id = field.Value.ToString();
                        }
                    }

                    this.BuildPpmResultTable();
                    break;
            }

            this.MeasurementData[Common.Identification].GroupsList[Common.Identifiers].Fields["Identifiers1"].Value = field.Value;
            
            this.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);

            if (this.TestFile.FileWindowInfo != null &&
                this.TestFile.FileWindowInfo.PlugSpecificFields != null &&
                this.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
            {
                if (this.TestFile.Measurements != null && this.TestFile.Measurements.Count > 0)
                {
                    this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this.TestFile.Measurements[0]);
                }
                else
                {
                    this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
                }
            }

            this.UpdateMatchingIdentifiers();
        }

        /// <summary>
        /// Job id is stored like company and customer and shown in the Job ID group field and id
        /// column.
        /// </summary>
        private void UpdateJobId(Field field)
        {
            switch (this.MeasurementType)
            {
                case "OPM":

                    JobInformation jobInformation = ((Measure)(PMMeasure)this.MeasurementReaderObject).JobInformation;
                    if (jobInformation != null)
                    {
                        jobInformation.Id = field.Value.ToString();
                    }
                    else
                    {
                        jobInformation = new JobInformation();
                        ((Measure)(PMMeasure)this.opmMeasure).JobInformation = jobInformation;
                        jobInformation.Id = field.Value.ToString();
                    }

                    break;

                case "PPM":
                    foreach (IMeasure singleMeasurement in this.ppmMeasures)
                    {
                        JobInformation ppmJobInformation = ((Measure)(PMMeasure)singleMeasurement).JobInformation;
                        if (ppmJobInformation != null)
                        {
                            ppmJobInformation.Id = field.Value.ToString();
                        }
                        else
                        {
                            ppmJobInformation = new JobInformation();
                            ((Measure)(PMMeasure)singleMeasurement).JobInformation = ppmJobInformation;
                            ppmJobInformation.Id = field.Value.ToString();
                        }
                    }

                    break;
            }

            this.MeasurementData[Common.Identification].GroupsList[Common.GeneralIdentification].Fields["Job ID"].Value
                = field.Value;
            this.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
        }

        /// <summary>
        /// Refreshes matching identifiers, passing false for the first flag where BuildInitialData
        /// passes true.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            CommonIdentification.UpdateMatchingIdentifiers(this, ServiceRepository.MatchingService, false, false);
        }

        /// <summary>
        /// Does nothing for this measurement.
        /// </summary>
        public void ShowDiagnostics()
        {
        }
    }
}
