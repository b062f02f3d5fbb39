/*
 * Turns the OTDR and power-meter thresholds stored on an OLM measurement into a flat
 * ThresholdItemCollection of report rows, each with an apply flag, a ranged value and the caller's
 * threshold identifier. BuildThresholdInformation stores the fiber types, report settings and
 * identifier in fields, which the private builders read, then runs one pass that adds rows in a
 * fixed order. That order is maximum link loss per measured wavelength, then minimum link length,
 * then the link, element and splitter rows for each fetched threshold, and last the power rows.
 * Missing values are filled from DefaultValues or from fixed numbers, and the span-loss and power
 * builders write those defaults back onto the measurement's own threshold objects. The fields are
 * overwritten on each call, so one instance serves one build at a time.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OLMPlug;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using Ralsanex.Otdr;
using Ralsanex.Otdr.PowerValue;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;

namespace Ralsanex.FastReporter.Otdr.AXS
{
    /// <summary>
    /// BuildThresholdInformation is the only entry point; every other member is private and depends
    /// on the fields that call sets.
    /// </summary>
    internal sealed class AxsThresholdInformation
    {
        #region [ Private Variables ]

        /// <summary>
        /// Tag passed to every ThresholdItem built here; it is set per call before any row is
        /// created.
        /// </summary>
        private string thresholdIdentifier = string.Empty;

        private Ralsanex.Umm.IMeasure olmMeasure;
        /// <summary>
        /// Chooses between single-mode and multimode defaults for the link loss, ORL, splice and
        /// connector rows, and is passed to the threshold fetch helpers.
        /// </summary>
        private FiberTypes fiberTypes;
        /// <summary>
        /// Only its DistanceUnit is read, for the minimum link length rows, so it must be non-null
        /// when those rows are built.
        /// </summary>
        private IReportSettings reportSettings;

        /// <summary>
        /// Olm measure default values.
        /// </summary>
        private readonly DefaultValues defaultValues = new DefaultValues();

        #endregion

        #region [ API Methods ]

        /// <summary>
        /// Fields are assigned before the build because the private builders read fiberTypes,
        /// reportSettings and thresholdIdentifier instead of taking them as arguments. A new
        /// collection is returned on each call. olmMeasurement, its Thresholds and their Otdr and
        /// Opm parts must be non-null, because the builders dereference them directly.
        /// </summary>
        public ThresholdItemCollection BuildThresholdInformation(OlmMeasurement olmMeasurement, string thresholdIdentifier, string measurementType, FiberTypes fiberTypes, IReportSettings reportSettings)
        {
            this.reportSettings = reportSettings;
            this.olmMeasure = olmMeasurement;
            this.fiberTypes = fiberTypes;
            var measurementThresholds = new ThresholdItemCollection();
            this.thresholdIdentifier = thresholdIdentifier;

            BuildThresholdsForOlmMeasurements(olmMeasurement, measurementThresholds);
            return measurementThresholds;
        }

        #endregion

        #region [ Private Methods ]

        /// <summary>
        ///     Builds the thresholds for OLM measurements.
        /// </summary>
        /// <param name="olmMeasurement">The OLM measurement.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        private void BuildThresholdsForOlmMeasurements(OlmMeasurement olmMeasurement, ThresholdItemCollection measurementThresholds)
        {
            var olmMeasure = olmMeasurement;
            var thresholds = olmMeasurement.Thresholds.Otdr;
            // Passing Wavelength.Any sends FetchThresholds past its single-wavelength branch, so
            // this list comes from the measured WavelengthsResults, or from the fiber types when
            // there are none. It drives the per-threshold loop below.
            List<BasicThreshold> olmThresholds = FetchThresholds(olmMeasure, thresholds, fiberTypes, Wavelength.Any.Value);

            // Link loss rows go first. They are built from a separate fetch for each distinct
            // measured wavelength and do not use the list above.
            BuildWavelengthSpecificThresholdInformation(olmMeasurement, measurementThresholds);

            // UpdateRequired is tested here and again in UpdatedAndBuildLinkThresholds with the
            // opposite sense. The minimum link length row therefore comes either once from the
            // whole Thresholds object here, or once per fetched threshold inside the loop, never
            // both.
            if (TestConfigurationConverter.UpdateRequired(olmMeasurement))
            {
                BuildWaveLengthIndependentLinkThresholds(olmMeasurement.Thresholds, measurementThresholds);
            }

            // Each fetched threshold adds its own link, ORL, element and splitter rows. An empty
            // list adds none of these, but the power rows still follow.
            foreach (BasicThreshold otdrThreshold in olmThresholds)
            {
                UpdatedAndBuildLinkThresholds(olmMeasurement, otdrThreshold, measurementThresholds);
                BuildElementThresholds(otdrThreshold, measurementThresholds, olmMeasurement.Thresholds.Otdr.DynamicBudgetLossStatus, olmMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus);
                BuildSplitterThresholds(olmMeasurement, otdrThreshold, measurementThresholds);
            }

            // Power rows come last and depend only on the OPM results and OPM thresholds, not on
            // the OTDR list.
            BuildPowerThresholds(olmMeasurement, measurementThresholds);
        }

        /// <summary>
        /// Builds the power thresholds.
        /// </summary>
        /// <param name="olmMeasurement">The OLM measurement.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        private void BuildPowerThresholds(OlmMeasurement olmMeasurement, ThresholdItemCollection measurementThresholds)
        {
            // Only wavelengths that have an OPM result get power rows.
            var wavelengths = olmMeasurement.OpmResults.Select(opmResult => opmResult.Wavelength).ToList();

            // The match uses exact double equality, so an OPM threshold whose wavelength differs
            // from the result's by any rounding is skipped.
            foreach (OpmThreshold opmThreshold in olmMeasurement.Thresholds.Opm.Where(thresholds => wavelengths.Contains(thresholds.Wavelength)))
            {
                const double meterToNanometer = 1e9;
                // Wavelengths are stored in metres, and multiplying by 1e9 gives nanometres for
                // the row; for example, 1.55e-6 becomes 1550.
                double wavelength = opmThreshold.Wavelength * meterToNanometer;
                // Each matching OPM threshold yields a maximum power row followed by a minimum
                // power row.
                BuildMaxPowerThreshold(opmThreshold, measurementThresholds, wavelength);
                BuildMinPowerThreshold(opmThreshold, measurementThresholds, wavelength);
            }
        }

        /// <summary>
        /// Builds the splitter thresholds.
        /// </summary>
        /// <param name="olmMeasurement">The OLM measurement.</param>
        /// <param name="otdrThreshold">The Otdr threshold.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        private void BuildSplitterThresholds(OlmMeasurement olmMeasurement, BasicThreshold otdrThreshold, ThresholdItemCollection measurementThresholds)
        {
            bool isAppliedOnLoss, isAppliedOnReflectance;

            // This list is passed empty. On this path the Contains test in
            // CreateSplitterThresholdBySplitterRatio never adds to the apply decision, so only
            // each splitter's own Loss.Applicable counts.
            List<int> appliedSplitters = new List<int>();
            // Only the loss flag is used here. It becomes the fallback apply state for
            // splitter ratios that have no loss threshold.
            OtdrOlmThresholdInformation.CanApplyLossAndReflectance(olmMeasurement.Thresholds.Otdr.DynamicBudgetLossStatus, olmMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus, out isAppliedOnLoss, out isAppliedOnReflectance);
            // Adds one maximum loss row per configured splitter ratio that also appears on a
            // splitter element of the measured link. Nothing is added if the link has no splitters
            // or the threshold has no splitter types.
            BuildMaximumSplitterLossThresholds(otdrThreshold, measurementThresholds, appliedSplitters, isAppliedOnLoss, olmMeasurement);

            // Fallback apply flag for the reflectance row when the threshold carries no splitter
            // reflectance. It is true when there are no OTDR thresholds, and otherwise equals the
            // element-apply status.
            bool isApplied = olmMeasurement.Thresholds == null || olmMeasurement.Thresholds.Otdr == null || olmMeasurement.Thresholds.Otdr.ApplyThresholdsOnElementsStatus;

            //Splitter reflectance threshold should be applicable only if there is known splitter.
            if (GetUsedSplitterRatio(olmMeasurement, false).Any(l => l != 0))
            {
                // Ratios of 0 don't count, so a link whose splitter elements all report ratio 0
                // gets no reflectance row at all, real or placeholder.
                BuildSplitterReflectanceThresholds(otdrThreshold, measurementThresholds, isApplied);
            }
        }

        /// <summary>
        /// Builds the splitter reflectance thresholds.
        /// </summary>
        /// <param name="basicThreshold">The basic threshold.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        /// <param name="apply">if set to <c>true</c> [apply].</param>
        private void BuildSplitterReflectanceThresholds(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, bool apply)
        {
            // A threshold with its own splitter reflectance uses that Applicable and Fail.
            // Otherwise a placeholder row is built from defaults so the report still lists the
            // item.
            if (basicThreshold != null && basicThreshold.SplitterReflectance != null)
            {
                // Precision follows the current formatter's reflectance setting, so it can differ
                // from the fixed 1 digit used by the placeholder.
                ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
                Field splitterReflectanceApply = new Field(string.Empty, basicThreshold.SplitterReflectance.Applicable, OtdrOlmValueRange.MaximumSplitterReflectanceApplyDefaultValue);
                // The bounds and the reset value come from DefaultValues, and "dB" is the
                // displayed unit.
                RangeField maximumSplitterReflectanceValue = new RangeField(string.Empty, string.Empty, basicThreshold.SplitterReflectance.Fail, "dB", significantDigit, defaultValues.MinimumSplitterReflectance, defaultValues.MaximumSplitterReflectance, defaultValues.DefaultSplitterReflectance);
                ThresholdItem thresholds = OtdrOlmThresholdInformation.GetThreshold(Resource.MAXIMUM_SPLITTER_REFLECTANCE, string.Empty, splitterReflectanceApply, maximumSplitterReflectanceValue, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Basic, false, "Splitter Reflectance", thresholdIdentifier);
                measurementThresholds.Add(thresholds);
            }
            else
            {
                // The placeholder takes DefaultSplitterReflectance as its value and the apply flag
                // passed in by BuildSplitterThresholds.
                ThresholdItem dummySplitterReflectance = BuildDummySplitterReflectance(basicThreshold, defaultValues.DefaultSplitterReflectance, apply);
                measurementThresholds.Add(dummySplitterReflectance);
            }
        }

        /// <summary>
        /// Builds the dummy splitter reflectance.
        /// </summary>
        /// <param name="basicThreshold">The basic threshold.</param>
        /// <param name="apply">if set to <c>true</c> [apply].</param>
        /// <returns>ThresholdItem.</returns>
        private ThresholdItem BuildDummySplitterReflectance(BasicThreshold basicThreshold, double failValue, bool apply)
        {
            // The apply state comes from the caller, not from the threshold, because on this path
            // the threshold has no splitter reflectance.
            Field splitterReflectanceApply = new Field(string.Empty, apply, OtdrOlmValueRange.MaximumSplitterReflectanceApplyDefaultValue);
            object failField = failValue;
            // A NaN fail value is shown as an empty cell with no unit rather than as "NaN dB". A
            // number keeps "dB" and one significant digit.
            if (double.IsNaN(failValue))
            {
                failField = string.Empty;
            }
            RangeField maximumSplitterReflectanceValue = new RangeField(string.Empty, string.Empty, failField, double.IsNaN(failValue) ? string.Empty : "dB", 1, defaultValues.MinimumSplitterReflectance, defaultValues.MaximumSplitterReflectance, defaultValues.DefaultSplitterReflectance);
            // Built with the same title, comparator, type and label as the real row in
            // BuildSplitterReflectanceThresholds; it differs only in its apply flag and value.
            ThresholdItem thresholds = OtdrOlmThresholdInformation.GetThreshold(Resource.MAXIMUM_SPLITTER_REFLECTANCE, string.Empty, splitterReflectanceApply, maximumSplitterReflectanceValue, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Basic, false, "Splitter Reflectance", thresholdIdentifier);
            return thresholds;
        }

        /// <summary>
        /// Builds the maximum splitter loss thresholds.
        /// </summary>
        /// <param name="basicThreshold">The basic threshold.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        /// <param name="appliedSplitters">Applied splitters.</param>
        /// <param name="isApplied">if set to <c>true</c> [is applied].</param>
        /// <param name="olmMeasure">The olm measure.</param>
        private void BuildMaximumSplitterLossThresholds(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, List<int> appliedSplitters, bool isApplied, Kernos.Optical.Measure olmMeasure)
        {
            List<string> addedThresholdsName = new List<string>();

            // Computed before the early returns, so every ratio row that has a stored Loss shares
            // the formatter's loss precision. The branch without a Loss uses 3 digits instead.
            ushort lossSignificantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);

            // Holds one entry per splitter element, duplicates included. Only membership is tested
            // below, so two 1:8 splitters still give a single row per matching SplitterThreshold.
            List<int> usedSplitter = GetUsedSplitterRatio(olmMeasure, false);
            if (usedSplitter.Count <= 0)
            {
                return;
            }

            // With no splitter types configured, no loss rows are added, even when the link has
            // splitters.
            if (basicThreshold == null || basicThreshold.SplitterTypes == null || basicThreshold.SplitterTypes.Count <= 0)
            {
                return;
            }

            // Filtering runs over SplitterTypes, so row order follows the configured ratios, not
            // the order of splitters along the link. A ratio listed twice in SplitterTypes adds
            // two rows.
            foreach (SplitterThreshold splitterThreshold in basicThreshold.SplitterTypes.Where(splitterThreshold => usedSplitter.Any(l => l == splitterThreshold.Ratio)))
            {
                CreateSplitterThresholdBySplitterRatio(basicThreshold, measurementThresholds, appliedSplitters, isApplied, splitterThreshold, lossSignificantDigit);

                addedThresholdsName.Add("1:" + splitterThreshold.Ratio);
            }
        }

        /// <summary>
        /// Creates the maximum splitter loss thresholds based on splitter ratio.
        /// </summary>
        /// <param name="basicThreshold">The basic threshold.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        /// <param name="appliedSplitters">The applied splitters.</param>
        /// <param name="isApplied">if set to <c>true</c> [apply].</param>
        /// <param name="splitterThreshold">The splitter threshold.</param>
        /// <param name="significantDigit">The significant digit.</param>
        private void CreateSplitterThresholdBySplitterRatio(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, List<int> appliedSplitters, bool isApplied, SplitterThreshold splitterThreshold, ushort significantDigit)
        {
            // The default and the allowed range are looked up by ratio; for example, ratio 32
            // picks the 1:32 entries. Both branches below use them as the row's bounds and reset
            // value.
            double defaultSplitterLossForCurrentRatio = OtdrOlmThresholdHelper.SplitterLossDefaultValue[splitterThreshold.Ratio];
            OtdrOlmRange otdrOlmRange = OtdrOlmThresholdHelper.GetMaxMinRange(splitterThreshold.Ratio);

            // The row is applied when its own loss threshold says so or when the ratio is in
            // appliedSplitters. This flag is only used when a Loss exists.
            bool applyMaximumSplitterLossBySplitterRatio = (splitterThreshold.Loss != null && splitterThreshold.Loss.Applicable) || appliedSplitters.Contains(splitterThreshold.Ratio);

            Field maximumSplitterLossApply;
            RangeField maximumSplitterLoss;

            // With a stored Loss, the row shows its Fail value at formatter precision. Without
            // one, it shows the ratio default at 3 digits and takes its apply state from the
            // element-level loss flag passed in.
            if (splitterThreshold.Loss != null)
            {
                maximumSplitterLossApply = new Field(string.Empty, applyMaximumSplitterLossBySplitterRatio, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
                maximumSplitterLoss = new RangeField(string.Empty, string.Empty, splitterThreshold.Loss.Fail, "dB", significantDigit, otdrOlmRange.MinAllowedValue, otdrOlmRange.MaxAllowedValue, defaultSplitterLossForCurrentRatio);
            }
            else
            {
                maximumSplitterLossApply = new Field(string.Empty, isApplied, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
                maximumSplitterLoss = new RangeField(string.Empty, string.Empty, defaultSplitterLossForCurrentRatio, "dB", 3, otdrOlmRange.MinAllowedValue, otdrOlmRange.MaxAllowedValue, defaultSplitterLossForCurrentRatio);
            }

            // Ratio 16 becomes the label "1:16", used both as the row's sub-name and inside the
            // MAXIMUM_SPLITTER_LOSS_NEW title format.
            string splitterRatio = "1:" + splitterThreshold.Ratio;
            measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(string.Format(Resource.MAXIMUM_SPLITTER_LOSS_NEW, splitterRatio), splitterRatio, maximumSplitterLossApply, maximumSplitterLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Basic, true, "Splitter Loss", thresholdIdentifier));
        }

        /// <summary>
        /// Gets the used splitter ratio.
        /// </summary>
        /// <param name="olmMeasure">The olm measure.</param>
        /// <param name="isTwoByNSplitter">if set to <c>true</c> [is two by n splitter].</param>
        /// <returns></returns>
        private static List<int> GetUsedSplitterRatio(Kernos.Optical.Measure olmMeasure, bool isTwoByNSplitter)
        {
            List<int> usedSplitterRatio = new List<int>();
            // Collects the splitter elements of the measure. The returned list holds one ratio per
            // element in that order and is empty when there are none.
            List<BaseLinkElement> expectedLinks = OtdrBaseFileProcessing.GetElementByType(olmMeasure, LinkElementType.Splitter);
            usedSplitterRatio.AddRange(expectedLinks.Select(expectedLink => expectedLink.SplitterRatio));

            return usedSplitterRatio;
        }

        /// <summary>
        /// Updateds the and build link thresholds.
        /// </summary>
        /// <param name="olmMeasurement">The olm measurement.</param>
        /// <param name="otdrThreshold">The otdr threshold.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        private void UpdatedAndBuildLinkThresholds(OlmMeasurement olmMeasurement, BasicThreshold otdrThreshold, ThresholdItemCollection measurementThresholds)
        {
            // This is the complement of the UpdateRequired test in
            // BuildThresholdsForOlmMeasurements. When no update is required, the minimum link
            // length row is built from this threshold, giving one row per fetched threshold.
            if (!TestConfigurationConverter.UpdateRequired(olmMeasurement))
            {
                BuildWaveLengthIndependentLinkThresholds(otdrThreshold, measurementThresholds);
            }

            // ORL is added for every fetched threshold regardless of UpdateRequired. The
            // single-mode or multimode default is chosen from fiberTypes, within the DefaultValues
            // bounds.
            OtdrOlmThresholdInformation.BuildLinkOrl(otdrThreshold, measurementThresholds, defaultValues.DefaultSmMaximumLinkOrl, defaultValues.DefaultMmMaximumLinkOrl, fiberTypes, defaultValues.MinimumLinkOrl, defaultValues.MaximumLinkOrl, thresholdIdentifier, false);
        }

        /// <summary>
        ///     Builds the element thresholds.
        /// </summary>
        /// <param name="basicThreshold">The otdr threshold.</param>
        /// <param name="measurementThresholds">The measurement ThreshHolds.</param>
        /// <param name="isDynamicApplied">if set to <c>true</c> [is dynamic applied].</param>
        /// <param name="isElementsThresholdsApplied">if set to <c>true</c> [is elements thresholds applied].</param>
        private void BuildElementThresholds(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, bool isDynamicApplied, bool isElementsThresholdsApplied)
        {
            bool isAppliedOnLoss, isAppliedOnReflectance;

            // The loss flag drives the two element loss rows, and the reflectance flag drives
            // the connector reflectance row.
            OtdrOlmThresholdInformation.CanApplyLossAndReflectance(isDynamicApplied, isElementsThresholdsApplied, out isAppliedOnLoss, out isAppliedOnReflectance);
            // For each threshold the rows are added in this order: splice loss, connector loss,
            // connector reflectance.
            BuildMaximumSpliceLoss(basicThreshold, measurementThresholds, isAppliedOnLoss);
            BuildMaximumConnectorLoss(basicThreshold, measurementThresholds, isAppliedOnLoss);
            BuildMaximumConnectorReflectance(basicThreshold, measurementThresholds, isAppliedOnReflectance);
        }

        /// <summary>
        ///     Builds the maximum splice loss.
        /// </summary>
        /// <param name="basicThreshold">The otdr threshold.</param>
        /// <param name="measurementThresholds">The measurement ThreshHolds.</param>
        /// <param name="isApplied">if set to <c>true</c> [is applied].</param>
        private void BuildMaximumSpliceLoss(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, bool isApplied)
        {
            Field maximumSpliceLossApply;
            // The helper returns the value field and gives back the apply field through out. It is
            // handed both the single-mode and multimode splice loss defaults, plus fiberTypes to
            // choose between them.
            RangeField maxSpliceLoss = OtdrOlmThresholdInformation.BuildRangeForMaximumSpliceLoss(basicThreshold, isApplied, out maximumSpliceLossApply, fiberTypes,  defaultValues.DefaultSmSpliceLoss, defaultValues.DefaultMmSpliceLoss, defaultValues.MinimumSpliceLoss, defaultValues.MaximumSpliceLoss);

            // The resource string is passed both as the title and as the display name.
            measurementThresholds.Add(OtdrOlmThresholdInformation.GetThresholdWithDisplayName(Ralsanex.FastReporter.Common.Properties.Resources.MaximumSpliceLoss, string.Empty, maximumSpliceLossApply, maxSpliceLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Basic, true, "Splice Loss", Ralsanex.FastReporter.Common.Properties.Resources.MaximumSpliceLoss, thresholdIdentifier));
        }

        /// <summary>
        ///     Builds the maximum connector loss.
        /// </summary>
        /// <param name="basicThreshold">The otdr threshold.</param>
        /// <param name="measurementThresholds">The measurement ThreshHolds.</param>
        /// <param name="isApplied">if set to <c>true</c> [is applied].</param>
        private void BuildMaximumConnectorLoss(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, bool isApplied)
        {
            Field maximumConnectorLossApply;
            // Works the same way as the splice row, using the connector loss defaults and bounds.
            RangeField maxConnectorLoss = OtdrOlmThresholdInformation.BuildRangeForMaximumConnectorLoss(basicThreshold, isApplied, out maximumConnectorLossApply, fiberTypes, defaultValues.DefaultSmConnectorLoss, defaultValues.DefaultMmConnectorLoss, defaultValues.MinimumConnectorLoss, defaultValues.MaximumConnectorLoss);

            measurementThresholds.Add(OtdrOlmThresholdInformation.GetThresholdWithDisplayName(Ralsanex.FastReporter.Common.Properties.Resources.MaximumConnectorLoss, string.Empty, maximumConnectorLossApply, maxConnectorLoss, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Basic, true, "Connector Loss", Ralsanex.FastReporter.Common.Properties.Resources.MaximumConnectorLoss, thresholdIdentifier));
        }

        /// <summary>
        ///     Builds the maximum connector reflectance.
        /// </summary>
        /// <param name="basicThreshold">The otdr threshold.</param>
        /// <param name="measurementThresholds">The measurement ThreshHolds.</param>
        /// <param name="isApplied">if set to <c>true</c> [is applied].</param>
        private void BuildMaximumConnectorReflectance(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, bool isApplied)
        {
            Field maximumConnectorReflectanceApply;
            RangeField maxConnectorReflectance = OtdrOlmThresholdInformation.BuildRangeFieldForMaximumConnectorReflectance(basicThreshold, isApplied, out maximumConnectorReflectanceApply, fiberTypes, defaultValues.DefaultSmConnectorReflectance, defaultValues.DefaultMmConnectorReflectance, defaultValues.MinimumConnectorReflectance, defaultValues.MaximumConnectorReflectance);

            // Unlike the two loss rows, this uses GetThreshold without a display name and passes
            // false where they pass true.
            measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Ralsanex.FastReporter.Common.Properties.Resources.MaximumConnectorReflectance, string.Empty, maximumConnectorReflectanceApply, maxConnectorReflectance, null, basicThreshold.NominalWavelength, ThresholdComparator.GreaterThen, ThresholdType.Basic, false, "Connector Reflectance", thresholdIdentifier));
        }

        /// <summary>
        /// Builds the wave length independent link thresholds.
        /// </summary>
        /// <param name="otdrThresholds">The otdr thresholds.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        private void BuildWaveLengthIndependentLinkThresholds(BasicThreshold otdrThresholds, ThresholdItemCollection measurementThresholds)
        {
            // Per-threshold variant: it reads the link length from the given BasicThreshold and
            // formats it in the report's distance unit.
            OtdrOlmThresholdInformation.BuildMinimumLinkLength(otdrThresholds, reportSettings.DistanceUnit, measurementThresholds, defaultValues.MinimumLinkLength, defaultValues.DefaultMinimumLinkLength, defaultValues.MaximumLinkLength, false, thresholdIdentifier);
        }

        /// <summary>
        /// Fetches the thresholds.
        /// </summary>
        /// <param name="olmMeasure">The olm measure.</param>
        /// <param name="thresholds">OTDR thresholds.</param>
        /// <param name="fiberTypes">The fiber types.</param>
        /// <param name="wavelength">The wavelength.</param>
        /// <returns>Threshold list.</returns>
        private static List<BasicThreshold> FetchThresholds(OlmMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes, double wavelength)
        {
            var thresholdList = new List<BasicThreshold>();
            // WavelengthsResults is passed as the list of wavelengths used; it only matters when
            // the requested wavelength is Any.
            FetchThresholds(olmMeasure, thresholds, fiberTypes, wavelength, thresholdList, olmMeasure.WavelengthsResults);
            return thresholdList;
        }

        /// <summary>
        /// Fetches the thresholds.
        /// </summary>
        /// <param name="olmMeasure">The olm measure.</param>
        /// <param name="thresholds">The thresholds.</param>
        /// <param name="fiberTypes">The fiber types.</param>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="thresholdList">The threshold list.</param>
        /// <param name="wavelengthUsed">The wavelength used.</param>
        private static void FetchThresholds(OlmMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes, double wavelength, List<BasicThreshold> thresholdList, double[] wavelengthUsed)
        {
            // A concrete wavelength fills the list for that wavelength alone. Any with measured
            // wavelengths fills it from those wavelengths, and Any without them falls back to the
            // collection filtered by fiber type. An empty collection with no measured wavelengths
            // leaves the list empty.
            if ((Wavelength) wavelength != Wavelength.Any)
            {
                OtdrOlmThresholdInformation.FillThresholdListForWavelengthAny(olmMeasure, thresholds, fiberTypes, wavelength, thresholdList, true);
            }
            else if (wavelengthUsed != null && wavelengthUsed.Length > 0)
            {
                OtdrOlmThresholdInformation.FillThresholdListForWavelengthUsed(olmMeasure, thresholds, fiberTypes, thresholdList, wavelengthUsed, false, true);
            }
            else if (thresholds.Count > 0)
            {
                OtdrOlmThresholdInformation.FillThresholdListBasedOnFiberTypes(thresholds, fiberTypes, thresholdList);
            }
        }

        /// <summary>
        /// Builds the wavelength specific threshold information.
        /// </summary>
        /// <param name="olmMeasurement">The olm measurement.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        private void BuildWavelengthSpecificThresholdInformation(OlmMeasurement olmMeasurement, ThresholdItemCollection measurementThresholds)
        {
            // The HashSet drops repeated wavelengths, so results at 1310, 1550 and 1310 give two
            // fetch passes, not three. HashSet.UnionWith throws ArgumentNullException if
            // WavelengthsResults is null.
            var wavelengths = new HashSet<double>();
            wavelengths.UnionWith(olmMeasurement.WavelengthsResults);
            FillWavelengthSpecificThresholds(olmMeasurement, measurementThresholds, olmMeasurement.Thresholds.Otdr, wavelengths);
        }

        /// <summary>
        /// Builds the wave length independent link thresholds.
        /// </summary>
        /// <param name="olmMeasurementThresholds">The olm measurement thresholds.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        private void BuildWaveLengthIndependentLinkThresholds(Thresholds olmMeasurementThresholds, ThresholdItemCollection measurementThresholds)
        {
            // Whole-measurement variant, used when UpdateRequired is true. The helper's argument
            // order differs from the BasicThreshold overload, with the distance unit after the
            // collection.
            OtdrOlmThresholdInformation.BuildMinimumLinkLength(olmMeasurementThresholds, measurementThresholds, reportSettings.DistanceUnit, defaultValues.DefaultMinimumLinkLength, defaultValues.MinimumLinkLength, defaultValues.MaximumLinkLength, thresholdIdentifier, false);
        }

        /// <summary>
        /// Fills the wavelength specific thresholds.
        /// </summary>
        /// <param name="olmMeasure">The olm measure.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        /// <param name="otdrThresholds">The otdr thresholds.</param>
        /// <param name="wavelengths">The wavelengths.</param>
        private void FillWavelengthSpecificThresholds(OlmMeasurement olmMeasure, ThresholdItemCollection measurementThresholds, BasicThresholdCollection otdrThresholds, HashSet<double> wavelengths)
        {
            // Each distinct wavelength triggers a FetchThresholds call with that wavelength, and
            // the lists are flattened into one sequence. The anonymous wrapper only carries each
            // threshold through, and null entries are dropped.
            foreach (BasicThreshold basicThresholds in
                wavelengths.SelectMany(item => FetchThresholds(olmMeasure, otdrThresholds, fiberTypes, item), (item, thresholdList) => new { otdrThreshold = thresholdList })
                .Where(a => a.otdrThreshold != null)
                .Select(a => a.otdrThreshold))
            {
                // NominalWavelength is truncated to int for the row, so 1550.0 stays 1550 but any
                // fractional part is lost. Power rows keep a double wavelength.
                BuildWaveLengthSpecificLinkThresholds(basicThresholds, (int)basicThresholds.NominalWavelength, measurementThresholds, olmMeasure.IsiCERT);
            }
        }

        /// <summary>
        ///     Builds the wave length specific link thresholds.
        /// </summary>
        /// <param name="basicThreshold">The otdr threshold.</param>
        /// <param name="waveLength">Length of the wave.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        /// <param name="isIcertMeasurement">is icert measurement.</param>
        private void BuildWaveLengthSpecificLinkThresholds(BasicThreshold basicThreshold, int waveLength, ThresholdItemCollection measurementThresholds, bool isIcertMeasurement)
        {
            // On this path only a maximum link loss row is produced per threshold.
            BuildMaximumLinkLoss(basicThreshold, waveLength, measurementThresholds);
        }

        /// <summary>
        ///     Builds the maximum link loss.
        /// </summary>
        /// <param name="basicThreshold">The otdr threshold.</param>
        /// <param name="waveLength">Length of the wave.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        private void BuildMaximumLinkLoss(BasicThreshold basicThreshold, int waveLength, ThresholdItemCollection measurementThresholds)
        {
            // This default is both the fill-in value for a missing span loss and the row's reset
            // value.
            var defaultMaximumLinkLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultValues.DefaultSmMaximumLinkLoss : defaultValues.DefaultMmMaximumLinkLoss;

            // A missing or NaN span loss is replaced on the threshold object itself, marked not
            // applied and set to the default. Later readers of this BasicThreshold see the filled
            // value.
            if (basicThreshold.MaximumSpanLoss == null || double.IsNaN(basicThreshold.MaximumSpanLoss.Fail))
            {
                ThresholdValue maximumSpanLoss = new ThresholdValue
                {
                    Applicable = false,
                    Fail = defaultMaximumLinkLoss
                };
                basicThreshold.MaximumSpanLoss = maximumSpanLoss;
            }

            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            // The apply state comes from the span loss, which is never null after the fill-in
            // above.
            Field maximumLinkLossApply = new Field(string.Empty, basicThreshold.MaximumSpanLoss.Applicable, false);
            // Value bounds are the link loss minimum and maximum from DefaultValues.
            RangeField maxLinkLoss = new RangeField(string.Empty, string.Empty, basicThreshold.MaximumSpanLoss.Fail, "dB", significantDigit, defaultValues.MinimumLinkLoss, defaultValues.MaximumLinkLoss, defaultMaximumLinkLoss);

            // Uses the wavelength argument rather than basicThreshold.NominalWavelength, and an
            // empty label.
            measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Ralsanex.FastReporter.Common.Properties.Resources.MaxLinkLoss, string.Empty, maximumLinkLossApply, maxLinkLoss, null, waveLength, ThresholdComparator.GreaterThen, ThresholdType.Basic, true, string.Empty, thresholdIdentifier));
        }

        /// <summary>
        /// Builds the maximum power threshold.
        /// </summary>
        /// <param name="opmThreshold">The opm threshold.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        /// <param name="wavelength">The wavelength.</param>
        private void BuildMaxPowerThreshold(OpmThreshold opmThreshold, ThresholdItemCollection measurementThresholds, double wavelength)
        {
            // A missing or NaN maximum power is written back onto the OPM threshold as not
            // applied, with 10 converted from dB to dBm as its fail value.
            if (opmThreshold.MaximumPower == null || double.IsNaN(opmThreshold.MaximumPower.Fail))
            {
                opmThreshold.MaximumPower = new ThresholdValue
                {
                    Applicable = false,
                    Fail = Convert.ToUnit(10, Unit.dB, Unit.dBm)
                };
            }
            // Precision follows the formatter's power setting.
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Power);
            // The third argument is true here, whereas the link loss row passes false.
            Field maximumRx1Apply = new Field(string.Empty, opmThreshold.MaximumPower.Applicable, true);
            // The stored fail value is converted from dBm back to dB for display, reversing the
            // fill-in conversion, so a defaulted row shows 10. The row allows -60 to 15, with 10
            // as its reset value.
            RangeField maximumRx1 = new RangeField(string.Empty, string.Empty, Convert.ToUnit(opmThreshold.MaximumPower.Fail, Unit.dBm, Unit.dB), "dBm", significantDigit, -60, 15, 10);
            measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Ralsanex.FastReporter.Common.Properties.Resources.MaximumPower, string.Empty, maximumRx1Apply, maximumRx1, null, wavelength, ThresholdComparator.GreaterThen, ThresholdType.Basic, true, string.Empty, thresholdIdentifier));
        }

        /// <summary>
        /// Builds the minimum power threshold.
        /// </summary>
        /// <param name="opmThreshold">The opm threshold.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        /// <param name="wavelength">The wavelength.</param>
        private void BuildMinPowerThreshold(OpmThreshold opmThreshold, ThresholdItemCollection measurementThresholds, double wavelength)
        {
            // A missing or NaN minimum power is written back as not applied, with -27 converted
            // from dB to dBm as its fail value.
            if (opmThreshold.MinimumPower == null || double.IsNaN(opmThreshold.MinimumPower.Fail))
            {
                opmThreshold.MinimumPower = new ThresholdValue
                {
                    Applicable = false,
                    Fail = Convert.ToUnit(-27, Unit.dB, Unit.dBm)
                };
            }
            ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Power);
            Field minimumRx1Apply = new Field(string.Empty, opmThreshold.MinimumPower.Applicable, true);
            // Uses the same -60 to 15 range and the same dBm-to-dB display conversion as the
            // maximum row, with -27 as its reset value, so a defaulted row shows -27.
            RangeField minumumRx1 = new RangeField(string.Empty, string.Empty, Convert.ToUnit(opmThreshold.MinimumPower.Fail, Unit.dBm, Unit.dB), "dBm", significantDigit, -60, 15, -27);
            measurementThresholds.Add(OtdrOlmThresholdInformation.GetThreshold(Ralsanex.FastReporter.Common.Properties.Resources.MinimumPower, string.Empty, minimumRx1Apply, minumumRx1, null, wavelength, ThresholdComparator.GreaterThen, ThresholdType.Basic, true, string.Empty, thresholdIdentifier));
        }
        #endregion
    }
}
