/*
 * Wraps a collection of power-meter measures and the OLM measurement from one test file as a
 * single reportable PPM measurement. The constructor computes an overall verdict, then builds the
 * identification groups, the measurement window fields, a maximum and minimum power threshold per
 * matching wavelength, a result table with one row per PM measure entry, and finally registers the
 * filter caption lists. UpdateMeasurements is the entry point for later edits: it dispatches on a
 * field's caption or name and reruns only the builders that edit needs, such as thresholds and
 * status after new configuration data, or the window and table after a power unit or time format
 * change. MeasurementWindowInfo, MeasurementData and the filter lists are written by some builders
 * and read by others. The builders therefore depend on the order used in BuildMeasurementData.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Otdr.PowerValue;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// PPM measurement read together with its OLM data.
    /// Exposes the filters, the thresholds used for each wavelength, the result table
    /// and the measurement window fields.
    /// </summary>
    internal class PpmOlmMeasurements : IMeasurement, IThresholdBuilder
    {
        /// <summary>
        /// The custom tresholds
        /// </summary>
        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// The filter information
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; }

        /// <summary>
        /// Measurement Data
        /// </summary>
        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

        /// <summary>
        /// The measurement result data
        /// </summary>
        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        /// <summary>
        /// Specification of Thresholds for each measurement.
        /// </summary>
        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Status
        /// </summary>
        public Verdict Status { get; set; } = Verdict.NoThresholds;

        /// <summary>
        /// The custom properties
        /// </summary>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Measurement Reader Object
        /// </summary>
        /// <value>
        /// The measurement reader object.
        /// </value>
        public object MeasurementReaderObject { get; set; }

        /// <summary>
        /// The identification information
        /// </summary>
        private MeasurementIdentificationInformation identificationInformation;

        /// <summary>
        /// The PPM measurement
        /// </summary>
        private readonly PMMeasureCollection pmMeasureCollection;

        /// <summary>
        /// The PPM OLM Measurement
        /// </summary>
        private readonly OlmMeasurement olmMeasurement;

        /// <summary>
        /// The location filter string
        /// </summary>
        private readonly List<string> locationFilterString = new List<string>();

        /// <summary>
        /// The instruments filter string
        /// </summary>
        private readonly List<string> instrumentsFilterString = new List<string>();

        /// <summary>
        /// The operators filter string
        /// </summary>
        private readonly List<string> operatorsFilterString = new List<string>();

        /// <summary>
        /// The job filter string
        /// </summary>
        private readonly List<string> jobFilterString = new List<string>();

        /// <summary>
        /// The PPM olm filter string
        /// </summary>
        private readonly List<string> ppmOlmFilterString = new List<string>();



        /// <summary>
        /// Initializes a new instance of the <see cref="PpmOlmMeasurements" /> class.
        /// </summary>
        /// <param name="pMMeasurement">The p m measurement.</param>
        /// <param name="olmMeasurementFromFile">The olm measurement from file.</param>
        /// <param name="testFile">The test file.</param>
        public PpmOlmMeasurements(PMMeasureCollection pMMeasurement, OlmMeasurement olmMeasurementFromFile, ITestFile testFile)
        {
            // TestFile is assigned first because nearly every builder called below reads it, for
            // example the file name used in threshold identifiers and the measurement count used
            // as the initial measurement ID.
            TestFile = testFile;
            this.olmMeasurement = olmMeasurementFromFile;
            MeasurementReaderObject = pMMeasurement;
            this.pmMeasureCollection = pMMeasurement;
            // FilterInfo must exist before BuildInitialData adds the caption lists to it.
            FilterInfo = new Dictionary<string, List<string>>();
            // MeasurementType must be set before BuildMeasurementData, which passes it to the
            // identification information and checks it against "PPM" to decide whether threshold
            // items get a wavelength suffix.
            MeasurementType = "PPM";
            FieldOfApplication = FieldOfApplication.SingleMode;
            // Direction is read by BuildMeasurementWindow to fill the window's direction field, so
            // it is copied from the test file before the window is built.
            Direction = testFile.Direction;
            // The verdict is computed before the measurement data so that the window's Status
            // field, built inside BuildMeasurementData, already shows it.
            SetStatus();
            // Indexes the collection at position 0 in several places, so the PM collection passed
            // in needs at least one element.
            BuildMeasurementData();
            // Runs after BuildMeasurementData because the window build has already filled the
            // filter lists through InitFilterString, and this step only registers those same list
            // instances in FilterInfo.
            BuildInitialData();
            // The first measure's timestamp becomes the acquisition time that Equals compares when
            // matching this measurement against another.
            AcquisitionDateTime = pMMeasurement[0].DateTime;

            // Reports to the host that this measurement cannot be removed from its file on its
            // own.
            CanBeDeleted = false;
        }

        /// <summary>
        /// Sets the status.
        /// </summary>
        /// <param name="opmMeasure">The measurement.</param>
        /// <param name="verdictList">The verdict list.</param>
        private static void SetStatus(PMMeasure opmMeasure, List<Verdict> verdictList)
        {
            // Each measure is validated against the thresholds of its own PM measure at that
            // measure's wavelength and detector type, and each one yields two verdicts: maximum
            // power and minimum power.
            foreach (var measure in opmMeasure.Measures)
            {
                try
                {
                    // Both verdicts are computed before either is added, so if anything in this
                    // block throws, the measure adds no verdict at all instead of a partial pair.
                    var validator = new PMThresholdsValidator(opmMeasure.Thresholds.Elements, measure.Wavelength,
                     opmMeasure.DetectorType);
                    // The validator's measure states are mapped to Verdict values by the shared
                    // file-processing helper, so the state-to-verdict mapping lives in one place
                    // for OPM and PPM files.
                    var maxPowerVerdict= OpmPpmFileProcessing.GetVerdictFromMeasureState(validator.ValidateMaximumPower(measure.Power));
                    var minPowerVerdict= OpmPpmFileProcessing.GetVerdictFromMeasureState(validator.ValidateMinimumPower(measure.Power));
                    verdictList.Add(maxPowerVerdict);
                    verdictList.Add(minPowerVerdict);
                }
                catch (Exception ex)
                {
                    // A failing measure is only traced and skipped, so the overall status is
                    // decided by the measures that did validate.
                    Trace.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Sets the status.
        /// </summary>
        private void SetStatus()
        {
            // Collects the verdicts of every measure in every PM measure entry, then reduces them
            // to one status by fixed precedence.
            var verditList = new List<Verdict>();
            foreach (var opmMeasure in pmMeasureCollection)
            {
                SetStatus(opmMeasure, verditList);
            }

            // Precedence is Fail, then NotTested, then Pass, then NoThresholds. For example,
            // verdicts {Pass, Pass, NotTested} give NotTested, and a single Fail anywhere gives
            // Fail.
            if (verditList.Contains(Verdict.Fail))
            {
                Status = Verdict.Fail;
                return;
            }

            if (verditList.Contains(Verdict.NotTested))
            {
                Status = Verdict.NotTested;
                return;
            }

            if (verditList.Contains(Verdict.Pass))
            {
                Status = Verdict.Pass;
                return;
            }

            // When the list is empty, for example because every measure threw, none of the checks
            // match and Status keeps its previous value. That is NoThresholds on first
            // construction.
            if (verditList.Contains(Verdict.NoThresholds))
            {
                Status = Verdict.NoThresholds;
            }
        }

        /// <summary>
        /// Gets the wavelength suffix.
        /// </summary>
        /// <param name="wavelength">The wavelength.</param>
        /// <returns>string.</returns>
        private static string GetWavelengthSuffix(double wavelength)
        {
            // Only downstream and video wavelengths get a suffix. Any other wavelength, upstream
            // included, returns an empty string.
            var suffix = string.Empty;
            if (Constants.DownstreamWavelength.Contains(wavelength))
            {
                suffix = Properties.Resource.DownstreamSuffix;
            }
            else if (Constants.VideoWavelength.Contains(wavelength))
            {
                suffix = Properties.Resource.VideoSuffix;
            }
            return suffix;
        }

        /// <summary>
        /// Builds the threshold information.
        /// </summary>
        public void BuildThresholdInformation()
        {
            // Reads the collection from MeasurementReaderObject rather than the field, so
            // thresholds are built from whatever collection the reader object currently holds. A
            // reader object of another type ends the method right after the existing items are
            // cleared.
            var pmMeasureCollection = MeasurementReaderObject as Kernos.Optical.PMMeasureCollection;
            var formatter = OpmPpmOlmFileProcessing.GetPmFormatter();

            // Existing threshold items are discarded first, so every call rebuilds the full list
            // instead of appending duplicates.
            if (MeasurementThresholds.Count > 0)
            {
                MeasurementThresholds.Clear();
            }

            // No predefined threshold name is known here, so both items of every wavelength are
            // created with an empty predefined name.
            var predefinedThresholdName = string.Empty;
            if (pmMeasureCollection == null)
            {
                return;
            }

            foreach (var thresholds in pmMeasureCollection)
            {
                // Lets the shared helper adjust each PM measure's thresholds before they are
                // looked up by wavelength below.
                OpmPpmFileProcessing.MangePmMeasureThreshold(thresholds);
                foreach (var measureData in thresholds.Measures)
                {
                    // The formatter is reused across measures, so its power unit is reset to each
                    // measure's own unit before that measure's threshold values are formatted.
                    formatter.PowerUnit = OpmPpmFileProcessing.GetAppropriateUnitForFormatter(measureData.MeasurementUnit);
                    // Wavelengths are compared by their formatted numeric value, so a threshold
                    // and a measure whose raw wavelengths differ only below the formatter's
                    // displayed precision still count as the same wavelength.
                    var measureDataWavelength = System.Convert.ToDouble(formatter.FormatWavelength(measureData.Wavelength));
                    var threshold = thresholds.Thresholds.Elements.FindByWavelength(measureData.Wavelength);
                    // A measure with no threshold at its wavelength produces no threshold items.
                    // It still appears in the result table and the window.
                    if (threshold == null)
                    {
                        continue;
                    }

                    var thresholdWavelength = System.Convert.ToDouble(formatter
                        .FormatWavelength(threshold.Wavelength));
                    // Even when a threshold was found, items are created only if its formatted
                    // wavelength equals the measure's. The formatted value is what is stored on
                    // the items.
                    if (thresholdWavelength != measureDataWavelength)
                    {
                        continue;
                    }

                    // Each accepted measure adds exactly two items, maximum first, then minimum,
                    // so MeasurementThresholds holds pairs in measure order.
                    CreateThresholdFields(formatter, predefinedThresholdName, threshold, thresholdWavelength);
                }
            }
        }

        /// <summary>
        /// Creates the threshold fields.
        /// </summary>
        /// <param name="pmFormatter">The pm formatter.</param>
        /// <param name="predefinedThresholdName">Name of the predefined threshold.</param>
        /// <param name="threshold">The threshold.</param>
        /// <param name="wavelength">The wavelength.</param>
        private void CreateThresholdFields(PMFormatter pmFormatter, string predefinedThresholdName,
            BasicPMThreshold threshold, double wavelength)
        {
            // Runs only after the measurement window exists, because the identifier reads the
            // window's measurement ID.
            var maximumPowerThreshold = CreateMaximumPowerThresholdItem(pmFormatter, predefinedThresholdName, threshold,
                wavelength);
            // The identifier joins the displayed measurement ID and the file name. ID "2" with
            // file name "run.olm" gives "2run.olm", so items from different measurements and files
            // stay distinct.
            maximumPowerThreshold.Identifier = MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName;
            maximumPowerThreshold.UnitType = UnitType.PowerUnit;
            MeasurementThresholds.Add(maximumPowerThreshold);

            // The minimum item gets the same identifier as the maximum, so both items of one
            // wavelength share an identifier and differ in caption and comparator.
            var minimumPowerThreshold = CreateMinimumPowerThresholdItem(pmFormatter, predefinedThresholdName, threshold,
                wavelength);
            minimumPowerThreshold.Identifier = MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName;
            minimumPowerThreshold.UnitType = UnitType.PowerUnit;
            MeasurementThresholds.Add(minimumPowerThreshold);
        }

        /// <summary>
        /// Creates the maximum power threshold item.
        /// </summary>
        /// <param name="pmFormatter">The pm formatter.</param>
        /// <param name="predefinedThresholdName">Name of the predefined threshold.</param>
        /// <param name="threshold">The threshold.</param>
        /// <param name="wavelength">The wavelength.</param>
        /// <returns>ThresholdItem.</returns>
        private ThresholdItem CreateMaximumPowerThresholdItem(PMFormatter pmFormatter, string predefinedThresholdName, BasicPMThreshold threshold, double wavelength)
        {
            bool isMaximumThresholdApplicable;
            // NaN values and an empty unit are what the item carries when the threshold defines no
            // maximum power.
            var maximumThresholdPower = double.NaN;
            var maximumThresholdPowerUnit = string.Empty;
            var convertedMaximumPowerDefault = double.NaN;
            var thresholdItemCaption = Properties.Resource.MaximumPower;
            if (threshold.MaximumPower != null)
            {
                // Formats the maximum's fail value with the current power unit, then splits the
                // text back into a number and its unit string, so the item holds the value exactly
                // as displayed.
                maximumThresholdPower = OpmPpmFileProcessing.GetPowerAndUnit(pmFormatter.FormatThresholdPower(threshold.MaximumPower.Fail, true), out maximumThresholdPowerUnit);
                // The default of 15 is converted into the unit just parsed, so the default and the
                // stored value are expressed in the same unit.
                convertedMaximumPowerDefault = OpmPpmFileProcessing.ConvertedDefaultPowerTo(15d, Kernos.Convert.UnitParse(maximumThresholdPowerUnit), null);
                // Applicability comes from the threshold itself. Without a maximum the item is
                // always marked not applicable.
                isMaximumThresholdApplicable = threshold.MaximumPower.Applicable;
            }
            else
            {
                isMaximumThresholdApplicable = false;
            }

            // Decimal places follow the formatter's power setting, which the caller set from the
            // measure's unit.
            var significantDigit = OpmPpmFileProcessing.GetSignificantDigit(pmFormatter.Power);
            // The allowed range of the editable value comes from the shared PPM maximum power
            // limits. The PM threshold validator serves as the converter for values entered by the
            // user.
            var maxMinPowers = new RangeField("OPM Fail Maximum Power", maximumThresholdPower,
                maximumThresholdPowerUnit,
                significantDigit, ValueRange.PpmMaximumPower.MinAllowedValue,
                ValueRange.PpmMaximumPower.MaxAllowedValue, convertedMaximumPowerDefault)
            {
                ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
            };
            // The applicability flag is kept as its own field next to the power value, so the item
            // can be switched on or off without changing the value.
            var applicability = new Field("Is Apply", isMaximumThresholdApplicable, true);
            // The measured power passes while it is at or below this maximum (it fails above it).
            var thresholdItem = new ThresholdItem(thresholdItemCaption, predefinedThresholdName, applicability, maxMinPowers, null,
                wavelength, ThresholdComparator.GreaterThen, ThresholdType.Basic, false, "nm");
            // The suffix is set only while the type is still "PPM". If MeasurementType is changed
            // to another value, items lose the downstream or video suffix.
            if (MeasurementType == "PPM")
            {
                thresholdItem.WaveLengthSuffix = GetWavelengthSuffix(wavelength);
            }
            return thresholdItem;
        }

        /// <summary>
        /// Creates the minimum power threshold item.
        /// </summary>
        /// <param name="pmFormatter">The pm formatter.</param>
        /// <param name="predefinedThresholdName">Name of the predefined threshold.</param>
        /// <param name="threshold">The threshold.</param>
        /// <param name="wavelength">The wavelength.</param>
        /// <returns>ThresholdItem.</returns>
        private ThresholdItem CreateMinimumPowerThresholdItem(PMFormatter pmFormatter, string predefinedThresholdName,
        BasicPMThreshold threshold, double wavelength)
        {

            bool isMinimumThresholdApplicable;
            var minimumThresholdPower = double.NaN;
            var convertedMinimumpowerDefault = double.NaN;
            var captionMinimumPower = Properties.Resource.MinimumPower;
            var minimumThresholdPowerUnit = string.Empty;
            // This mirrors the maximum branch: without a minimum, the value and default stay NaN,
            // the unit stays empty and the item is not applicable.
            if (threshold.MinimumPower != null)
            {
                minimumThresholdPower = OpmPpmFileProcessing.GetPowerAndUnit(pmFormatter.FormatThresholdPower(threshold.MinimumPower.Fail, true), out minimumThresholdPowerUnit);
                // The minimum's default of -45 is converted into the parsed unit, the same way the
                // maximum's default of 15 is.
                convertedMinimumpowerDefault = OpmPpmFileProcessing.ConvertedDefaultPowerTo(-45d, Kernos.Convert.UnitParse(minimumThresholdPowerUnit), null);
                isMinimumThresholdApplicable = threshold.MinimumPower.Applicable;
            }
            else
            {
                isMinimumThresholdApplicable = false;
            }

            var significantDigit = OpmPpmFileProcessing.GetSignificantDigit(pmFormatter.Power);
            var maxMinPowers = new RangeField("OPM Fail Minimum Power", minimumThresholdPower,
                minimumThresholdPowerUnit,
                significantDigit, ValueRange.PpmMinimumPower.MinAllowedValue,
                ValueRange.PpmMinimumPower.MaxAllowedValue, convertedMinimumpowerDefault)
            {
                ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
            };
            var applicability = new Field("Is Apply", isMinimumThresholdApplicable, true);
            // The measured power passes while it is at or above this minimum (it fails below it).
            var thresholdItem = new ThresholdItem(captionMinimumPower, predefinedThresholdName, applicability, maxMinPowers, null,
                wavelength, ThresholdComparator.LessThen, ThresholdType.Basic, false, "nm");
            if (MeasurementType == "PPM")
            {
                thresholdItem.WaveLengthSuffix = GetWavelengthSuffix(wavelength);
            }
            return thresholdItem;
        }

        /// <summary>
        /// Builds the table result.
        /// </summary>
        /// <param name="pmMeasurement">The pm measurement.</param>
        private void BuildResultsTable(PMMeasureCollection pmMeasurement)
        {
            // The table is rebuilt from scratch on every call, so columns and rows always reflect
            // the current measures, identifiers and thresholds.
            var ppmResultTable = new ResultDataTable("PPMTablePage");

            ppmResultTable.Columns.Add(BuildPpmTableColumn(Common.Properties.Resources.Identifiers, typeof(string),
                0, string.Empty, null));
            // The second argument of each column is its significant-digit count: 3 for wavelength,
            // 2 for power, 0 for the text columns. The wavelength column also passes a null unit
            // where the others pass an empty string.
            ppmResultTable.Columns.Add(BuildPpmTableColumn(Common.Properties.Resources.Wavelength, typeof(string),
                3,
                null, null));
            ppmResultTable.Columns.Add(BuildPpmTableColumn(Properties.Resource.Power, typeof(string),
                2,
                string.Empty, null));

            // The verdict column's name is the power column's name plus "_Verdict", and
            // FillPpmTable writes to both names, so renaming one side needs the other to follow.
            ppmResultTable.Columns.Add(BuildPpmTableColumn(Properties.Resource.Power + "_Verdict", typeof(string),
                    0,
                    string.Empty, null));

            ppmResultTable.Columns.Add(BuildPpmTableColumn(Common.Properties.Resources.Technology, typeof(string),
                0,
                null, null));

            // Rows are filled before the table joins the collection. With a null collection the
            // table keeps its columns and has no rows.
            FillPpmTable(pmMeasurement, ppmResultTable);
            // Removes the first table and appends the new one, which keeps the collection at a
            // single table as long as it never held more than one.
            if (MeasurementResultData.Count > 0)
            {
                MeasurementResultData.RemoveAt(0);
            }

            this.MeasurementResultData.Add(ppmResultTable);
        }

        /// <summary>
        /// Builds the PPM table column.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="significantDigit">The significant digit.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="thresholdItems">The threshold items.</param>
        /// <returns>ResultDataColumn.</returns>
        private static ResultDataColumn BuildPpmTableColumn(string columnName, Type dataType, ushort significantDigit,
        string unit, ThresholdItemCollection thresholdItems)
        {
            return new ResultDataColumn(columnName, dataType, significantDigit, unit, thresholdItems);
        }

        /// <summary>
        /// Fills the ppm table.
        /// </summary>
        /// <param name="pmMeasurements">The pm measurements.</param>
        /// <param name="ppmResultTable">The ppm result table.</param>
        private void FillPpmTable(PMMeasureCollection pmMeasurements, ResultDataTable ppmResultTable)
        {
            if (pmMeasurements == null)
            {
                return;
            }

            foreach (var pmMeasurement in pmMeasurements)
            {
                // Each PM measure entry produces one row. All measures of that entry write into
                // the same cells, so the row ends up holding the values of the last measure
                // iterated.
                var dataRow = ppmResultTable.NewRow();
                // The identifier cell copies the window's current identifiers text, so the window
                // must be built before the table.
                dataRow[Common.Properties.Resources.Identifiers] =
                    MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;

                // Each measure computes its display power, its verdict and its wavelength label
                // from its own wavelength and the entry's thresholds and detector type.
                foreach (var measureData in pmMeasurement.Measures)
                {
                    var thresholdsValidator = new PMThresholdsValidator(pmMeasurement.Thresholds.Elements, measureData.Wavelength, pmMeasurement.DetectorType);
                    var powerWithUnit = OpmPpmFileProcessing.GetPowerWithUnit(measureData, measureData.MeasurementUnit, pmMeasurement.DetectorType);
                    // Uses the shared status helper with a validator built for this wavelength, so
                    // the table's verdict matches the one shown in the measurement window.
                    var verdict = OpmPpmFileProcessing.SetStatus(thresholdsValidator, measureData);
                    // Wavelengths are stored in metres and converted to nanometres for the band
                    // lookup and the label. For example 1.55e-6 m becomes 1550.
                    var wavelengthInNm = Kernos.Convert.ToUnit(measureData.Wavelength, Unit.m, Unit.nm);
                    // The upstream, downstream and video lists are checked in that order, and the
                    // first list containing the wavelength chooses the label format.
                    if (Constants.UpstreamWavelength.Contains(wavelengthInNm))
                    {
                        dataRow[Common.Properties.Resources.Wavelength] =
                            string.Format(Properties.Resource.UpstreamPPM, wavelengthInNm);
                    }
                    else if (Constants.DownstreamWavelength.Contains(wavelengthInNm))
                    {
                        dataRow[Common.Properties.Resources.Wavelength] =
                        string.Format(Properties.Resource.DownstreamPPM, wavelengthInNm);
                    }
                    else if (Constants.VideoWavelength.Contains(wavelengthInNm))
                    {
                        dataRow[Common.Properties.Resources.Wavelength] =
                        string.Format(Properties.Resource.VideoPPM, wavelengthInNm);
                    }
                    else
                    {
                        // A wavelength in none of the band lists is shown plainly. For example
                        // 1550 would read "1550 nm".
                        dataRow[Common.Properties.Resources.Wavelength] =
                                     string.Format("{0} nm", wavelengthInNm);
                    }

                    dataRow[Properties.Resource.Power] = powerWithUnit;
                    dataRow[Properties.Resource.Power + "_Verdict"] = verdict;
                    // A measure with no PON standard shows an empty technology cell instead of the
                    // enum name.
                    dataRow[Common.Properties.Resources.Technology] =
                        measureData.PonStandard == PonStandard.None ?
                        string.Empty : measureData.PonStandard.ToString();
                }
                // The row is added once, after all measures of the entry have written their
                // values.
                ppmResultTable.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [support main measurement].
        /// </summary>
        /// <value><c>true</c> if [support main measurement]; otherwise, <c>false</c>.</value>
        public bool SupportMainMeasurement { get; set; }

        /// <summary>
        /// Gets the date time.
        /// </summary>
        /// <value>
        /// The date time.
        /// </value>
        public DateTime AcquisitionDateTime { get; set; }

        /// <summary>
        /// Gets the identifiers for main measurement.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            // No main-measurement identifiers exist for this type, so each call returns a new
            // empty list.
            return new List<string>();
        }

        /// <summary>
        /// Be used to establish measurement Id, Identifiers, threshold, verdict, measurement settings
        /// </summary>
        public void BuildMeasurementData()
        {
            // On the first call MeasurementWindowInfo is still null, so the null-conditional chain
            // passes a null measurement ID. Later calls pass the existing ID.
            identificationInformation = new MeasurementIdentificationInformation(pmMeasureCollection[0], TestFile, MeasurementType,
                MeasurementWindowInfo?.MeasurementId?.Value);
            // The identification group is added before the window is built because the window
            // reads the unit model, serial number, operator and job fields from it.
            var identification =
            new Groups(Common.Properties.Resources.Identification,
            identificationInformation.GetIdentificationGroups());
            // Each call appends another identification group. Equals therefore only calls
            // BuildMeasurementData on a measurement whose data is null or empty.
            MeasurementData.Add(identification);

            // Creates MeasurementWindowInfo. The next three steps all read it, so this call has to
            // come first.
            BuildMeasurementWindow(pmMeasureCollection[0]);
            // Refreshes MatchingInfo and the window and file identifiers text. It dereferences
            // MeasurementWindowInfo, so it depends on the window built just above.
            UpdateMatchingIdentifiers();
            // Threshold items embed the window's measurement ID in their identifiers, so
            // thresholds are built only once the window exists.
            BuildThresholdInformation();
            // Builds the table last, because its identifier cell copies the window identifiers
            // that UpdateMatchingIdentifiers has just refreshed.
            BuildResultsTable(pmMeasureCollection);
        }

        /// <summary>
        /// Gets or sets the measurement direction
        /// </summary>
        /// <value>
        /// The direction.
        /// </value>
        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets the type of the display.
        /// </summary>
        /// <value>The type of the display.</value>
        public string DisplayType { get; set; }

        /// <summary>
        /// Compare two measurements.
        /// </summary>
        /// <param name="measurementToCompare">The measurement to compare.</param>
        /// <returns>true if both measurements are equal, else false.</returns>
        public bool Equals(IMeasurement measurementToCompare)
        {
            // The other measurement's data is built on demand if it is null or empty, so the
            // comparison below can read its identification group.
            if (measurementToCompare.MeasurementData == null ||
                (measurementToCompare.MeasurementData != null && measurementToCompare.MeasurementData.Count == 0))
            {
                measurementToCompare.BuildMeasurementData();
            }

            // A measurement with no data of its own never equals anything.
            if (MeasurementData.Count <= 0)
            {
                return false;
            }

            // All conditions must hold together: same acquisition time, same location A serial
            // number text, a non-blank serial number on this side, a non-empty one on the other
            // side, and the same measurement type. Two measurements with blank serial numbers
            // therefore never match.
            if (AcquisitionDateTime == measurementToCompare.AcquisitionDateTime &&
                MeasurementData[Common.Properties.Resources.Identification].GroupsList
                [Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value.ToString() ==
                measurementToCompare.MeasurementData[Common.Properties.Resources.Identification]
                    .GroupsList[Common.Properties.Resources.LocationA].Fields["Unit Serial Number"]
                    .Value.ToString()
                && MeasurementData[Common.Properties.Resources.Identification].GroupsList
                [Common.Properties.Resources.LocationA].Fields["Unit Serial Number"]
                    .Value.ToString().Trim() != string.Empty
                && measurementToCompare.MeasurementData[ServiceRepository.CommonResourceManager
                        .GetString("Identification")]
                    .GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value
                    .ToString() != string.Empty
                && measurementToCompare.MeasurementType == MeasurementType)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets the field of application.
        /// </summary>
        /// <value>
        /// The field of application.
        /// </value>
        public FieldOfApplication FieldOfApplication { get; set; }

        /// <summary>
        /// Gets or sets the select measurement with file selection.
        /// </summary>
        /// <value>
        /// The select measurement with file selection.
        /// </value>
        public bool SelectMeasurementWithFileSelection { get; set; } = true;

        /// <summary>
        /// Gets or sets the matching information.
        /// </summary>
        /// <value>
        /// The matching information.
        /// </value>
        public FieldCollection MatchingInfo { get; set; }

        /// <summary>
        /// Gets or sets the type of the measurement.
        /// </summary>
        /// <value>
        /// The type of the measurement.
        /// </value>
        public string MeasurementType { get; set; }

        /// <summary>
        /// Gets or sets the measurement window information.
        /// </summary>
        /// <value>
        /// The measurement window information.
        /// </value>
        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        /// <summary>
        /// Gets or sets the test file.
        /// </summary>
        /// <value>
        /// The test file.
        /// </value>
        public ITestFile TestFile { get; set; }

        /// <summary>
        /// Updates the measurements.
        /// </summary>
        /// <param name="field">The field.</param>
        public void UpdateMeasurements(Field field)
        {
            // Captions "Value" and "FieldCaption" mark an identifier edit, and a caption equal to
            // the fiber ID resource or to "fiber id" in any case marks a fiber ID edit. Any other
            // caption falls through to the later branches.
            if (field.Caption == "Value" || field.Caption == "FieldCaption" ||
                Common.Properties.Resources.FiberId.ToLower().Equals(field.Caption.ToLower()) ||
                field.Caption.ToLower() == "fiber id")
            {
                // Reads the OLM measures from the test file's data reader. That object has to be
                // OlmData, or the member access fails.
                var olmMeasurement = (TestFile.DataReaderObject as OlmData).OlmMeasures;
                if (Common.Properties.Resources.FiberId.ToLower().Equals(field.Caption.ToLower()) ||
                    field.Caption.ToLower() == "fiber id")
                {
                    // A fiber ID edit is pushed to every measurement of the file that already has
                    // data, this one included.
                    foreach (var measurement in TestFile.Measurements)
                    {
                        if (measurement.MeasurementData != null && measurement.MeasurementData.Count > 0)
                        {
                            // Only the first identifier field whose caption is "fiber id",
                            // compared case-insensitively, is updated in each measurement. The
                            // break below stops after it.
                            foreach (CustomIdentifierField item in measurement.MeasurementData[
                                    ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[
                                    ServiceRepository.CommonResourceManager.GetString("Identifiers")]
                                .Fields)
                            {
                                if (item.Caption.ToLower() != "fiber id")
                                {
                                    continue;
                                }

                                // The forwarded field has caption "Value", so the receiving
                                // UpdateMeasurements takes the identifier branch instead of this
                                // fiber ID branch. That keeps the propagation from recursing
                                // without end.
                                var updateField = new Field(item.Name, "Value",
                                                           field.Value);
                                measurement.UpdateMeasurements(updateField);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Writes the edited identifier into the first OLM measure before the
                    // identifiers group is rebuilt from that measure.
                    UpdateCustomIdentifiers(field);

                    // Rebuilds the identifiers group from the first OLM measure. The flag is true
                    // only for the PM configuration type, and the measurement ID comes from the
                    // file name and the window's ID.
                    MeasurementData[Common.Properties.Resources.Identification].GroupsList
                [Common.Properties.Resources.Identifiers] =
                    CustomIdentifiers.BuildCustomIdentifier(olmMeasurement[0], MeasurementType ==
                                                                Properties.Resource.MeasurementTypePM_Config, 30, Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));
                    UpdateMatchingIdentifiers();

                    // After the matching identifiers are refreshed, the window's identifiers text
                    // is recomputed from the rebuilt group.
                    MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                    Utilities.GetIdentifiers(this);

                    // The file window shows the identifiers of the file's first measurement,
                    // falling back to this one when the file lists none. It is updated only when
                    // it has plug-specific fields.
                    if (TestFile.FileWindowInfo != null && TestFile.FileWindowInfo.PlugSpecificFields != null && TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                    {
                        if (TestFile.Measurements != null && TestFile.Measurements.Count > 0)
                        {
                            TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                                               Utilities.GetIdentifiers(TestFile.Measurements[0]);
                        }
                        else
                        {
                            TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                                Utilities.GetIdentifiers(this);
                        }
                    }

                    // The table is rebuilt so its identifier cells pick up the new identifiers
                    // text.
                    BuildResultsTable((PMMeasureCollection)MeasurementReaderObject);

                    // The identifiers group is rebuilt a second time, after the table, from the
                    // same first OLM measure.
                    MeasurementData[Common.Properties.Resources.Identification].GroupsList
                        [Common.Properties.Resources.Identifiers] =
                    CustomIdentifiers.BuildCustomIdentifier(olmMeasurement[0], MeasurementType ==
                                                                Properties.Resource.MeasurementTypePM_Config, 30, Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));
                    // Locations is taken from the rebuilt identifiers group, so it reflects the
                    // edited location identifier.
                    MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = GetLocations();

                    ((IMeasurementSelectionService)ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>()).MeasurementsToRefresh.Add(this);
                }
            }
            else if (field.Caption == "Auto Increment" || field.Caption == "Start" || field.Caption == "Stop" ||
                     field.Caption == "Step")
            {
                // Changes to auto-increment, start, stop or step only update the OLM identifier
                // and rebuild the identifiers group. The window, the file window and the table are
                // left as they are.
                var olmMeasurement = (TestFile.DataReaderObject as OlmData).OlmMeasures;
                UpdateCustomIdentifiers(field);
                MeasurementData[Common.Properties.Resources.Identification].GroupsList
            [Common.Properties.Resources.Identifiers] =
                CustomIdentifiers.BuildCustomIdentifier(olmMeasurement[0], MeasurementType ==
                                                            Properties.Resource.MeasurementTypePM_Config, 30, Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));
            }
            else if (field.Caption == "Comments")
            {
                // A comment is stored in three places: the additional-information group, the first
                // OLM measure's job comment when there is one, and the first PM measure.
                this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.AdditionalInformation].Fields["Comments"].Value = field.Value;
                var olmMeasurements = ((OlmData)TestFile.DataReaderObject).OlmMeasures;
                // An empty OLM measure list skips only the job comment. The identification group
                // and the PM measure are still updated.
                if (olmMeasurements.Count > 0)
                {
                    olmMeasurements[0].JobInformation.Comment = field.DisplayValue;
                }

                ((PMMeasureCollection)MeasurementReaderObject)[0].Comment = field.DisplayValue;
            }
            else
            {
                // Fields that match none of the captions above are dispatched by name. Unknown
                // names are ignored.
                switch (field.Name)
                {
                    case "ConfigData":
                        // For configuration data the field value must be OlmData. A cast to
                        // another type throws.
                        var olmData = (OlmData)field.Value;
                        foreach (var olmMeasure in olmData.OlmMeasures)
                        {
                            // Each incoming OLM measure is merged into this measurement's custom
                            // identifier configuration, keyed by identifier level.
                            UpdateCustomIdentifiers(olmMeasure);
                        }

                        // Copies matching thresholds from the configuration's PM measures into
                        // this measurement's PM measures, then rebuilds the threshold items and
                        // the status from the updated thresholds.
                        UpdateThresholdsFromConfig(pmMeasureCollection, olmData.PMMeasures);
                        BuildThresholdInformation();
                        SetStatus();
                        // The merged field collection is set back as the reader object, because
                        // BuildThresholdInformation and the table build read it from there.
                        MeasurementReaderObject = pmMeasureCollection;
                        // Rebuilds the identifiers group from the OLM measurement passed to the
                        // constructor, whose custom identifiers were just merged, with the flag
                        // set by the IOLM configuration type.
                        MeasurementData[Common.Properties.Resources.Identification].GroupsList
            [Common.Properties.Resources.Identifiers] =
                CustomIdentifiers.BuildCustomIdentifier(olmMeasurement, MeasurementType ==
                                                           Properties.Resource.MeasurementTypeIOLM_Config, 30, Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));

                        MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                        Utilities.GetIdentifiers(this);
                        var fileInfo = TestFile.FileWindowInfo;
                        if (fileInfo != null)
                        {
                            var fileSpecificInfo = fileInfo.PlugSpecificFields;
                            if (fileSpecificInfo != null && fileSpecificInfo.Count > 0)
                            {
                                var measurements = TestFile.Measurements;
                                if (measurements != null && measurements.Count > 0)
                                {
                                    TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                                                       Utilities.GetIdentifiers(TestFile.Measurements[0]);
                                }
                                else
                                {
                                    TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                                        Utilities.GetIdentifiers(this);
                                }
                            }
                        }

                        // The table is rebuilt after thresholds and identifiers so both verdicts
                        // and identifier cells are current.
                        BuildResultsTable((PMMeasureCollection)MeasurementReaderObject);
                        // The measurement status goes into the window, then the file recomputes
                        // its own status when it supports that, and the file window shows the
                        // result.
                        MeasurementWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(Status);
                        var testFileStatus = TestFile as ITestFileStatus;
                        testFileStatus?.SetFileStatus();
                        if (TestFile.FileWindowInfo != null)
                        {
                            TestFile.FileWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(TestFile.Status);
                        }

                        break;

                    case "Direction":
                        // A direction edit is ignored while the test file's direction is Unknown.
                        if (TestFile.Direction == MeasurementDirection.Unknown)
                        {
                            break;
                        }

                        // The field value must unbox to MeasurementDirection, and it is written to
                        // the file and to this measurement.
                        TestFile.Direction = (MeasurementDirection)field.Value;
                        Direction = (MeasurementDirection)field.Value;
                        // Only AB and BA update the window texts. Any other direction value leaves
                        // the existing texts unchanged.
                        if (Direction == MeasurementDirection.AB)
                        {
                            MeasurementWindowInfo.Direction.Value = "A->B";
                            TestFile.FileWindowInfo.Direction.Value = "A->B";
                        }
                        else if (Direction == MeasurementDirection.BA)
                        {
                            MeasurementWindowInfo.Direction.Value = "B->A";
                            TestFile.FileWindowInfo.Direction.Value = "B->A";
                        }
                        break;

                    case "Threshold":
                        UpdateThresholdData();
                        // After thresholds and status are recomputed, the window and table are
                        // rebuilt so both show the new verdicts.
                        UpdateMeasurementWindowInfo(pmMeasureCollection[0]);
                        BuildResultsTable(pmMeasureCollection);
                        break;

                    case "SHOWTIMEDIFFERENCE":
                    case "TIMEFORMAT":
                        // A change to time display settings rebuilds the general identification
                        // group and then the window and file window dates, which are all formatted
                        // with the current settings.
                        MeasurementData[Common.Properties.Resources.Identification].GroupsList
                        [Common.Properties.Resources.GeneralIdentification] =
                        identificationInformation.BuildGeneralIdentification(pmMeasureCollection[0], olmMeasurement, TestFile.FileName);
                        UpdateMeasurementWindowInfo(pmMeasureCollection[0]);
                        UpdateFileWindowInfo();
                        break;

                    case "Power Unit":
                        // Power values are reformatted in the existing window fields, and the
                        // table is rebuilt so its power column follows.
                        UpdatePowerUnit();
                        BuildResultsTable(pmMeasureCollection);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Updates the power unit.
        /// </summary>
        private void UpdatePowerUnit()
        {
            foreach (var opmMeasure in pmMeasureCollection)
            {
                foreach (var measureData in opmMeasure.Measures)
                {
                    string label;
                    // The label is built the same way as in BuildMeasurementWinPpmOlmField, so the
                    // lookup below finds the field created there.
                    var wavelength = OpmPpmOlmFileProcessing.GetPmFormatter().FormatWavelength(measureData.Wavelength);
                    // These band lists hold formatted wavelength strings, unlike the numeric lists
                    // used in FillPpmTable.
                    if (Constants.Upstream.Contains(wavelength))
                    {
                        label = "Upstream_" + wavelength;
                    }
                    else if (Constants.Downstream.Contains(wavelength))
                    {
                        label = "Downstream_" + wavelength;
                    }
                    else if (Constants.Video.Contains(wavelength))
                    {
                        label = "Video_" + wavelength;
                    }
                    else
                    {
                        // A wavelength in no band list uses the fallback field name, for example
                        // "opm power field 1550 nm".
                        label = string.Format("{0} {1} {2}", "opm power field", OpmPpmFileProcessing.WavelengthToNanoMeters(measureData.Wavelength), "nm");
                    }

                    // Only the value is replaced. The field keeps its caption and verdict.
                    MeasurementWindowInfo.PlugSpecificFields[label].Value =
                        OpmPpmFileProcessing.GetPowerWithUnit(measureData, measureData.MeasurementUnit, opmMeasure.DetectorType);
                }
            }
        }

        /// <summary>
        /// Updates the custom fields.
        /// </summary>
        /// <param name="olmMeasure">The olm measure.</param>
        private void UpdateCustomIdentifiers(OlmMeasurement olmMeasure)
        {
            // Every name in the current configuration is cleared first. Entries not renamed by the
            // incoming list are removed at the end.
            foreach (var customIdConfiguration in olmMeasurement.CustomIDConfigurationList)
            {
                customIdConfiguration.Name = string.Empty;
            }

            //If more than 5 (expecting max 5 identifiers list)
            for (var i = 0; i < 5; i++)
            {
                // At most the first five incoming identifiers are merged. Shorter lists skip the
                // indexes they lack.
                if (olmMeasure.CustomIDConfigurationList.Count <= i)
                {
                    continue;
                }

                var customIdConfiguration = olmMeasure.CustomIDConfigurationList[i];
                // Copies the incoming name onto the existing entry of the same level, or appends a
                // new entry.
                GetCustomIdentifier(customIdConfiguration);
            }

            // Removal walks backwards so that removing an entry never shifts an index that has not
            // been checked yet. For example, with current levels 1, 2, 3 and incoming levels 1 and
            // 2, level 3 keeps an empty name and is removed.
            for (var i = olmMeasurement.CustomIDConfigurationList.Count; i > 0; i--)
            {
                if (string.IsNullOrEmpty(olmMeasurement.CustomIDConfigurationList[i - 1].Name))
                {
                    olmMeasurement.CustomIDConfigurationList.Remove(olmMeasurement.CustomIDConfigurationList[i - 1]);
                }
            }
        }

        /// <summary>
        /// Gets the custom identifier.
        /// </summary>
        /// <param name="customIdConfiguration">The custom id configuration.</param>
        private void GetCustomIdentifier(CustomIDConfiguration customIdConfiguration)
        {
            // Only the first entry with the same level is updated, and it takes the incoming name
            // even when that name is empty.
            var isEqual = false;
            foreach (var customId in olmMeasurement.CustomIDConfigurationList)
            {
                if (customId.Level != customIdConfiguration.Level)
                {
                    continue;
                }

                customId.Name = customIdConfiguration.Name;
                isEqual = true;
                break;
            }

            // A new entry is appended only when no level matched and the incoming name is not
            // empty.
            if (isEqual || customIdConfiguration.Name == string.Empty)
            {
                return;
            }

            // The new entry is a copy, so the incoming configuration and this measurement do not
            // share the object.
            var customConfigToAdd = new CustomIDConfiguration
            {
                Name = customIdConfiguration.Name,
                Level = customIdConfiguration.Level,
                IncrementStart = customIdConfiguration.IncrementStart,
                IncrementStep = customIdConfiguration.IncrementStep,
                IncrementStop = customIdConfiguration.IncrementStop,
                AutoIncrement = customIdConfiguration.AutoIncrement
            };
            olmMeasurement.CustomIDConfigurationList.Add(customConfigToAdd);
        }

        /// <summary>
        /// Updates the thresholds from config.
        /// </summary>
        /// <param name="pmMeasureMeasurement">The po measure measurement.</param>
        /// <param name="pMMeasureConfig">The p measure configuration.</param>
        private static void UpdateThresholdsFromConfig(PMMeasureCollection pmMeasureMeasurement, PMMeasureCollection pMMeasureConfig)
        {
            // For each measure, the first non-null threshold element at the same wavelength,
            // compared in nanometres, is replaced by a configuration element of the same
            // wavelength.
            foreach (var poMeasureData in pmMeasureMeasurement)
            {
                foreach (var pmMeasureData in poMeasureData.Measures)
                {
                    for (var k = 0; k < poMeasureData.Thresholds.Elements.Count; k++)
                    {
                        if (poMeasureData.Thresholds.Elements[k] == null)
                        {
                            continue;
                        }

                        var wavelength = Kernos.Convert.ToUnit(poMeasureData.Thresholds.Elements[k].Wavelength, Unit.m, Unit.nm);
                        var dataWavelength = Kernos.Convert.ToUnit(pmMeasureData.Wavelength, Unit.m, Unit.nm);
                        if (wavelength != dataWavelength)
                        {
                            continue;
                        }

                        foreach (var pmMeasureConfigData in pMMeasureConfig)
                        {
                            for (var j = 0; j < pmMeasureConfigData.Thresholds.Elements.Count; j++)
                            {
                                // Configuration elements are matched by exact wavelength in
                                // metres. Each configuration PM measure contributes at most its
                                // first match, and a later configuration measure with a match
                                // overwrites an earlier one.
                                if (poMeasureData.Thresholds.Elements[k].Wavelength != pmMeasureConfigData.Thresholds.Elements[j].Wavelength)
                                {
                                    continue;
                                }

                                // The element object is taken from the configuration, so both
                                // collections then refer to the same threshold.
                                poMeasureData.Thresholds.Elements[k] = pmMeasureConfigData.Thresholds.Elements[j];
                                break;
                            }
                        }

                        // Only the first matching threshold element of a measure is considered,
                        // whether or not the configuration had a replacement for it.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the custom identifiers.
        /// </summary>
        private void UpdateCustomIdentifiers(Field field)
        {
            var fieldName = field.Name;
            // Strips "Identifiers" from the field name. For example a name "XIdentifiers" becomes
            // "X" before the identifier is updated.
            fieldName = fieldName.Replace("Identifiers", string.Empty);
            var olmMeasure = (TestFile.DataReaderObject as OlmData).OlmMeasures;
            // The edit is applied to the first OLM measure of the test file's data, the measure
            // the identifiers group is rebuilt from.
            CustomIdentifiers.UpdateIdentifier(field, fieldName, olmMeasure[0]);
        }

        /// <summary>
        /// Updates the measurement window information.
        /// </summary>
        /// <param name="pmMeasurement">The pm measurement.</param>
        private void UpdateMeasurementWindowInfo(PMMeasure pmMeasurement)
        {
            DateTime testDateTime;
            // For the PM configuration type the test time is the file's creation time. Otherwise
            // it is the given measure's timestamp.
            if (MeasurementType == Properties.Resource.MeasurementTypePM_Config)
            {
                var fileInfo = new FileInfo(TestFile.FileName);
                testDateTime = fileInfo.CreationTime;
            }
            else
            {
                testDateTime = pmMeasurement.DateTime;
            }
            // Rebuilding the window replaces MeasurementWindowInfo with a new object. Its test
            // time is then overwritten with the time chosen above.
            BuildMeasurementWindow(pmMeasureCollection[0]);
            MeasurementWindowInfo.TestDateTime.Value = Utilities.GetTime(testDateTime,
                ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);
        }

        /// <summary>
        /// Updates the file window information.
        /// </summary>
        private void UpdateFileWindowInfo()
        {
            // The file window's modified date is filled from the file's creation time, formatted
            // with the current time settings.
            var dateTimeString = Utilities.GetTime(new FileInfo(TestFile.FileName).CreationTime, ServiceRepository.ApplicationSetting.ShowTimeDifference,
                ServiceRepository.ApplicationSetting.TimeFormat);
            TestFile.FileWindowInfo.DateModified.Value = dateTimeString;
        }

        /// <summary>
        /// Updates the threshold data.
        /// </summary>
        private void UpdateThresholdData()
        {
            // The status is recomputed in every case, but threshold items are rebuilt only when
            // the reader object is a PM collection.
            var pmMeasureCollection = MeasurementReaderObject as Kernos.Optical.PMMeasureCollection;
            SetStatus();
            if (pmMeasureCollection != null)
            {
                BuildThresholdInformation();
            }
            MeasurementWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(Status);
            // The file status is reset before SetFileStatus runs. If the test file does not
            // implement ITestFileStatus, the file keeps NoThresholds.
            TestFile.Status = Verdict.NoThresholds;
            var testFileStatus = TestFile as ITestFileStatus;
            if (testFileStatus != null)
            {
                testFileStatus.SetFileStatus();
            }
            TestFile.FileWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(TestFile.Status);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PpmOlmMeasurements"/> can be deleted.
        /// </summary>
        /// <value><c>true</c> if it can be deleted; otherwise, <c>false</c>.</value>
        public bool CanBeDeleted { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PpmOlmMeasurements"/> can merge measurement.
        /// </summary>
        /// <value><c>true</c> if it can be merged; otherwise, <c>false</c>.</value>
        public bool CanBeMerged { get; set; }

        /// <summary>
        /// Gets or sets the job file details.
        /// </summary>
        /// <value>
        /// The job file details.
        /// </value>
        public JobFileData JobFileDetails { get; set; }

        #region Filtering data

        /// <summary>
        /// Builds the initial data.
        /// </summary>
        private void BuildInitialData()
        {
            // Registers the caption lists in FilterInfo. Dictionary.Add throws on a repeated key,
            // so this runs only once, from the constructor.
            BuildFilterString();
        }

        /// <summary>
        /// Initialize filter String
        /// </summary>
        private void InitFilterString()
        {
            // Each list is filled only while empty, so repeated window builds do not add the base
            // captions twice.
            if (ppmOlmFilterString.Count == 0)
            {
                InitPpmOlmFilterString();
            }
            if (locationFilterString.Count == 0)
            {
                InitLocationFilterString();
            }
            if (instrumentsFilterString.Count == 0)
            {
                InitInstrumentsFilterString();
            }
            if (operatorsFilterString.Count == 0)
            {
                InitOperatorsFilterString();
            }
            if (jobFilterString.Count == 0)
            {
                InitJobFilterString();
            }
        }

        /// <summary>
        /// Builds the measurement window.
        /// </summary>
        private void BuildMeasurementWindow(PMMeasure pmMeasurement)
        {
            // The base captions are added before the window fields are created. Power and
            // technology captions and then the test date are appended to the PPM list after them.
            InitFilterString();
            var direction = new Field("Direction", Common.Properties.Resources.Direction, Utilities.GetDirectionString(Direction));
            var status = new Field("Status", Common.Properties.Resources.Status, OpmPpmFileProcessing.GetStatus(Status));
            var type = new Field("Type", Common.Properties.Resources.Type, MeasurementType);
            var fileName = new Field("FullFileName", "FullFileName", TestFile.FileName);
            // A rebuild keeps the existing measurement ID. On the first build the ID is the number
            // of measurements the test file lists at that moment.
            var measurementId = new Field("MeasurementID", "MeasurementID", MeasurementWindowInfo != null ? MeasurementWindowInfo.MeasurementId.Value : TestFile.Measurements.Count);
            var testDateTime = new Field("TestDateTime", Common.Properties.Resources.TestDateTime,
            Utilities.GetTime(pmMeasurement.DateTime,
            ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat));
            // Both helpers read the identification group, so MeasurementData must already hold it.
            var msrIdFields = BuildMeasurementWindowMeasurementIdFields();
            var ppOlmFields = BuildMeasurementWinPpmOlmField(pmMeasureCollection);
            MeasurementWindowInfo = new MeasurementWindowInfo(status, type, direction,
                fileName, ppOlmFields, measurementId, testDateTime, msrIdFields);
            // Test date time is appended to the PPM list once, after any wavelength captions, so
            // it ends up last in that list.
            if (!ppmOlmFilterString.Contains(Common.Properties.Resources.TestDateTime))
            {
                ppmOlmFilterString.Add(Common.Properties.Resources.TestDateTime);
            }
        }

        /// <summary>
        /// Initializes the location filter string.
        /// </summary>
        private void InitLocationFilterString()
        {
            // Each filter list starts with status and identifiers or job fields and ends with test
            // date time. The middle entries are the captions specific to that filter.
            locationFilterString.Add(Common.Properties.Resources.Status);
            locationFilterString.Add(Common.Properties.Resources.Identifiers);
            locationFilterString.Add(Common.Properties.Resources.Type);
            locationFilterString.Add(Common.Properties.Resources.Locations);
            locationFilterString.Add(Common.Properties.Resources.TestDateTime);
        }

        /// <summary>
        /// Initializes the instruments filter string.
        /// </summary>
        private void InitInstrumentsFilterString()
        {
            instrumentsFilterString.Add(Common.Properties.Resources.Status);
            instrumentsFilterString.Add(Common.Properties.Resources.Identifiers);
            instrumentsFilterString.Add(Common.Properties.Resources.Type);
            instrumentsFilterString.Add(Common.Properties.Resources.A_B_MODEL);
            instrumentsFilterString.Add(Common.Properties.Resources.A_B_SERIAL_NUMBER);
            instrumentsFilterString.Add(Common.Properties.Resources.TestDateTime);
        }

        /// <summary>
        /// Initializes the operators filter string.
        /// </summary>
        private void InitOperatorsFilterString()
        {
            operatorsFilterString.Add(Common.Properties.Resources.Status);
            operatorsFilterString.Add(Common.Properties.Resources.Identifiers);
            operatorsFilterString.Add(Common.Properties.Resources.Type);
            operatorsFilterString.Add(Common.Properties.Resources.Operators);
            operatorsFilterString.Add(Common.Properties.Resources.TestDateTime);
        }

        /// <summary>
        /// Initializes the job filter string.
        /// </summary>
        private void InitJobFilterString()
        {
            jobFilterString.Add(Common.Properties.Resources.Status);
            jobFilterString.Add(Common.Properties.Resources.JobID);
            jobFilterString.Add(Common.Properties.Resources.Customer);
            jobFilterString.Add(Common.Properties.Resources.Company);
            jobFilterString.Add(Common.Properties.Resources.Type);
            jobFilterString.Add(Common.Properties.Resources.TestDateTime);
        }

        /// <summary>
        /// Initializes the ppm olm filter string.
        /// </summary>
        private void InitPpmOlmFilterString()
        {
            ppmOlmFilterString.Add(Common.Properties.Resources.Status);
            ppmOlmFilterString.Add(Common.Properties.Resources.Identifiers);
            ppmOlmFilterString.Add(Common.Properties.Resources.Type);
            ppmOlmFilterString.Add(Common.Properties.Resources.Direction);
        }

        /// <summary>
        /// Builds the filter string.
        /// </summary>
        private void BuildFilterString()
        {
            // The lists are added by reference, so captions added to them later still appear
            // through FilterInfo.
            FilterInfo.Add(Properties.Resource.PPM, ppmOlmFilterString);
            FilterInfo.Add(Properties.Resource.Location, locationFilterString);
            FilterInfo.Add(Properties.Resource.Instruments, instrumentsFilterString);
            FilterInfo.Add(Properties.Resource.Job, jobFilterString);
            FilterInfo.Add(Properties.Resource.Operators, operatorsFilterString);
        }

        /// <summary>
        /// Builds the measurement window measurement Id fields.
        /// </summary>
        /// <returns>FieldCollection.</returns>
        private FieldCollection BuildMeasurementWindowMeasurementIdFields()
        {
            var measurementWindowMeasuremenIdFields = new FieldCollection();
            // The identifiers text is computed from this measurement's current data. Job ID,
            // customer and company are copied from the general identification group.
            var identifiers = new Field("Identifiers", Common.Properties.Resources.Identifiers,
                Utilities.GetIdentifiers(this));

            measurementWindowMeasuremenIdFields.Add(identifiers);
            measurementWindowMeasuremenIdFields.Add(new Field("Job ID", Common.Properties.Resources.JobID,
                MeasurementData[Common.Properties.Resources.Identification]
                .GroupsList[Common.Properties.Resources.GeneralIdentification].Fields
                ["Job ID"].Value));

            measurementWindowMeasuremenIdFields.Add(new Field("Customer", Common.Properties.Resources.Customer,
                MeasurementData[Common.Properties.Resources.Identification]
                .GroupsList[Common.Properties.Resources.GeneralIdentification].Fields
                ["Customer"].Value));

            measurementWindowMeasuremenIdFields.Add(new Field("Company", Common.Properties.Resources.Company,
                MeasurementData[Common.Properties.Resources.Identification]
                .GroupsList[Common.Properties.Resources.GeneralIdentification].Fields
                ["Company"].Value));

            return measurementWindowMeasuremenIdFields;
        }

        /// <summary>
        /// Builds the measurement window OPM field.
        /// </summary>
        private FieldCollection BuildMeasurementWinPpmOlmField(PMMeasureCollection ppmMeasurements)
        {
            // Maps each formatted wavelength to its PON standard. Dictionary.Add throws if two
            // measures format to the same wavelength.
            var wavelengthPonStandard = new Dictionary<string, PonStandard>();
            var ppmOlmMeasurementWindowFields = new FieldCollection();
            // Model and serial number come from the location A group, and the operator comes from
            // "Operator A" in the general group.
            ppmOlmMeasurementWindowFields.Add(new Field("A_B_MODEL",
                Common.Properties.Resources.A_B_MODEL, MeasurementData[Common.Properties.Resources.Identification]
                .GroupsList[Common.Properties.Resources.LocationA].Fields["Unit model"].Value));

            ppmOlmMeasurementWindowFields.Add(new Field("A_B_SERIAL_NUMBER",
                    Common.Properties.Resources.A_B_SERIAL_NUMBER,
                    MeasurementData[Common.Properties.Resources.Identification].GroupsList
                        [Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value));

            // Locations is read from the identifiers group through GetLocations.
            ppmOlmMeasurementWindowFields.Add(new Field("Locations", Common.Properties.Resources.Locations,
                GetLocations()));

            ppmOlmMeasurementWindowFields.Add(new Field("Operators", Common.Properties.Resources.Operators,
                MeasurementData[Common.Properties.Resources.Identification]
                .GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Operator A"].Value));

            var fields = ppmOlmMeasurementWindowFields;

            foreach (var ppmMeasurement in ppmMeasurements)
            {
                foreach (var ppmMeasureData in ppmMeasurement.Measures)
                {
                    // A new formatter is taken for each measure, so the power unit set on the
                    // formatter in BuildThresholdInformation does not affect these wavelength
                    // strings.
                    var formatter = OpmPpmOlmFileProcessing.GetPmFormatter();
                    var formattedWavelength = formatter.FormatWavelength(ppmMeasureData.Wavelength);
                    var pmLabels = formattedWavelength + " nm " + Properties.Resource.Power;
                    // Records each wavelength's PON standard so the technology fields can be added
                    // after all power fields.
                    wavelengthPonStandard.Add(formattedWavelength, ppmMeasureData.PonStandard);
                    string wavelengthType;
                    // The field name encodes the band and the formatted wavelength, for example
                    // "Downstream_" followed by the wavelength. UpdatePowerUnit looks fields up by
                    // this same name.
                    if (Constants.Upstream.Contains(formattedWavelength))
                    {
                        wavelengthType = "Upstream_" + formattedWavelength;
                    }
                    else if (Constants.Downstream.Contains(formattedWavelength))
                    {
                        wavelengthType = "Downstream_" + formattedWavelength;
                    }
                    else if (Constants.Video.Contains(formattedWavelength))
                    {
                        wavelengthType = "Video_" + formattedWavelength;
                    }
                    else
                    {
                        // Wavelengths in no band list get a descriptive name with the wavelength
                        // in nanometres.
                        wavelengthType = string.Format("{0} {1} {2}", "opm power field", OpmPpmFileProcessing.WavelengthToNanoMeters(ppmMeasureData.Wavelength), "nm");
                    }

                    // The power value shown uses the measure's own unit and the detector type of
                    // its entry.
                    var displayValue = OpmPpmFileProcessing.GetPowerWithUnit(ppmMeasureData, ppmMeasureData.MeasurementUnit, ppmMeasurement.DetectorType);
                    var field = CreateFieldAndAddFilterString(wavelengthType, pmLabels, displayValue);
                    // The verdict is computed the same way as in FillPpmTable and is shown in the
                    // window next to the power value.
                    var verdict = OpmPpmFileProcessing.SetStatus(new PMThresholdsValidator(ppmMeasurement.Thresholds.Elements, ppmMeasureData.Wavelength, ppmMeasurement.DetectorType), ppmMeasureData);
                    field.SetVerdict(verdict);
                    field.ShowVerditInMeasurementWindow = true;
                    fields.Add(field);
                }
            }

            // The projection is lazy. CreateFieldAndAddFilterString runs, and adds captions to the
            // filter list, only when the loop below enumerates it, after all power fields.
            var techologyField = wavelengthPonStandard.Select(wavelengthPonStandard => CreateFieldAndAddFilterString(Common.Properties.Resources.Technology + "_" + wavelengthPonStandard.Key, wavelengthPonStandard.Key + " nm " + Common.Properties.Resources.Technology, wavelengthPonStandard.Value.Equals(PonStandard.None) ? string.Empty : wavelengthPonStandard.Value.ToString()));
            foreach (var item in techologyField)
            {
                fields.Add(item);
            }

            return fields;
        }



        /// <summary>
        /// Creates the field and add filter string.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="value">The value.</param>
        /// <returns>Field.</returns>
        private Field CreateFieldAndAddFilterString(string name, string caption, string value)
        {
            // A caption enters the PPM filter list only once, and only when its value is not
            // empty. For example a wavelength whose PON standard is None adds no technology
            // caption.
            if (!ppmOlmFilterString.Contains(caption) && !value.Equals(string.Empty))
            {
                ppmOlmFilterString.Add(caption);
            }

            return new Field(name, caption, value);
        }

        /// <summary>
        /// Gets the locations.
        /// </summary>
        /// <returns>string.</returns>
        private string GetLocations()
        {
            // Returns an empty string when no identifier has the location caption. When several
            // do, the last one wins.
            var location = string.Empty;
            foreach (var field in MeasurementData[Common.Properties.Resources.Identification]
                                  .GroupsList[Common.Properties.Resources.Identifiers].Fields)
            {
                if (field.Caption == Common.Properties.Resources.Location)
                {
                    location = field.DisplayValue;
                }
            }

            return location;
        }

        /// <summary>
        /// Updates the matching identifiers.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            // The old collection is cleared before being replaced, so any holder of the previous
            // MatchingInfo reference sees it emptied.
            if (MatchingInfo != null)
            {
                MatchingInfo.Clear();
            }
            else
            {
                MatchingInfo = new FieldCollection();
            }

            var identifierGroup = MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers];
            // The matching service derives the matching identifiers from the current identifier
            // fields, and the result replaces MatchingInfo.
            var matchingInfoField = ServiceRepository.MatchingService.GetMeasurementMatchingIdentifiers(identifierGroup.Fields, true);
            MatchingInfo = matchingInfoField;
            // Needs MeasurementWindowInfo to exist. This is why BuildMeasurementData calls this
            // method only after BuildMeasurementWindow.
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
            // The file window is left unchanged when it is missing or has no plug-specific fields.
            if (TestFile.FileWindowInfo == null || TestFile.FileWindowInfo.PlugSpecificFields == null || TestFile.FileWindowInfo.PlugSpecificFields.Count <= 0)
            {
                return;
            }

            // The file window shows the identifiers of the file's first measurement, or of this
            // measurement when the file lists none.
            TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                                   Utilities.GetIdentifiers(TestFile.Measurements != null && TestFile.Measurements.Count > 0 ? TestFile.Measurements[0] : this);
        }
        #endregion

        /// <summary>
        /// Show the diagnostic view for the measurement.
        /// </summary>
        public void ShowDiagnostics()
        {
        }
    }
}
