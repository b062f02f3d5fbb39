/*
 * Builds and updates the pass/fail threshold sections of an OFM measurement.
 * BuildThresholdInformation first sets the thresholds mode from the measurement's advisor flag.
 * Power thresholds are built in either mode, but link, element and demarcation thresholds are
 * built only in custom mode, from the first OTDR threshold set. UpdateThresholdInformation applies
 * edits to one section and rebuilds only that section. The remaining public helpers create, fill
 * and wrap threshold values and items for the section builders.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Ofm.Properties;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.FastReporter.Ofm.Thresholds
{
    public static class ThresholdsInformation
    {
        internal static void BuildThresholdInformation(OfmMeasurement measurement)
        {
            OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
            SetThresholdsMode(measurement, olmMeasurement);

            // Power thresholds are built only when at least one exists. A null measurement or a
            // null link anywhere in the threshold chain skips them.
            var powerThresholds = olmMeasurement?.Thresholds?.Opm;
            if (powerThresholds?.Count > 0)
            {
                PowerThresholdInformation.BuildPowerThresholds(measurement, powerThresholds);
            }

            // Advisor mode stops here, so the OTDR-based sections are not built. The mode must be
            // set first for this check to hold.
            if (measurement.ThresholdsMode == ThresholdsMode.Advisor)
            {
                return;
            }

            BasicThresholdCollection otdrThreshold = olmMeasurement?.Thresholds?.Otdr;
            // Each OTDR section receives the first threshold set, or null when none exists.
            LinkThresholdInformation.BuildLinkThresholds(measurement, otdrThreshold?.Count > 0 ? otdrThreshold[0] : null);
            ElementThresholdInformation.BuildElementThresholds(measurement, otdrThreshold?.Count > 0 ? otdrThreshold[0] : null);
            DemarcationSectionInformation.BuildDemarcationThresholds(measurement, otdrThreshold?.Count > 0 ? otdrThreshold[0] : null);
        }

        internal static void UpdateThresholdInformation(OfmMeasurement measurement, ModifyThresholdsEventArgs e)
        {
            OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
            Ralsanex.Olm.Thresholds olmThreshold = olmMeasurement?.Thresholds;
            BasicThresholdCollection otdrThreshold = olmThreshold?.Otdr;
            var powerThresholds = olmMeasurement?.Thresholds?.Opm;

            // Each case writes the modified thresholds into the measurement, then rebuilds the
            // same section from the updated data. An unrecognized ThresholdType changes nothing.
            switch (e.ThresholdType)
            {
                case "OfmLinkThresholds":
                    LinkThresholdInformation.UpdateLinkThresholds(measurement, olmThreshold, e.ModifiedThresholds);
                    LinkThresholdInformation.BuildLinkThresholds(measurement, (otdrThreshold?.Count > 0 ? otdrThreshold[0] : null));
                    break;
                case "OfmElementThresholds":
                    ElementThresholdInformation.UpdateElementThresholds(measurement, otdrThreshold, e.ModifiedThresholds);
                    ElementThresholdInformation.BuildElementThresholds(measurement, otdrThreshold?.Count > 0 ? otdrThreshold[0] : null);
                    break;
                case "OfmPowerThresholds":
                    PowerThresholdInformation.UpdatePowerThresholds(measurement, powerThresholds, e.ModifiedThresholds);
                    PowerThresholdInformation.BuildPowerThresholds(measurement, powerThresholds);
                    break;
                case "OfmDemarcationThresholds":
                    DemarcationSectionInformation.UpdateDemarcationThresholds(measurement, olmMeasurement, e.ModifiedThresholds);
                    DemarcationSectionInformation.BuildDemarcationThresholds(measurement, otdrThreshold?.Count > 0 ? otdrThreshold[0] : null);
                    break;
            }
        }

        /// <summary>
        /// Any mode other than Advisor or Custom yields an empty string.
        /// </summary>
        public static string GetPassFailCriteria(ThresholdsMode mode)
        {
            switch (mode)
            {
                case ThresholdsMode.Advisor: return Resources.DorlerexAdvisor;
                case ThresholdsMode.Custom: return Common.Properties.Resources.CustomPassFailThresholds;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Returns a new instance rather than filling the argument, so the caller must store the
        /// result back where the value lives.
        /// </summary>
        public static ThresholdValue CreateIfThresholdValueIsNull(ThresholdValue thresholdValue)
        {
            return thresholdValue ?? new ThresholdValue();
        }

        /// <summary>
        /// The value is written to directly, so pair this with CreateIfThresholdValueIsNull when
        /// the value may be missing.
        /// </summary>
        public static void UpdateThresholdItem(ThresholdValue thresholdValue, bool isApply, double failValue)
        {
            thresholdValue.Applicable = isApply;
            thresholdValue.Fail = failValue;
        }

        public static void AddBasicThresholds(IMeasurement measurement, BasicThresholdCollection basicThresholds)
        {
            // Existing thresholds are left untouched. The collection is seeded only while it is
            // empty, with one BasicThreshold per used wavelength. Example: two used wavelengths
            // and an empty collection give two entries, and a second call adds nothing.
            if (basicThresholds.Count > 0)
            {
                return;
            }

            // Measurements whose reader object is not an OlmMeasurement leave the collection
            // empty.
            if (!(measurement.MeasurementReaderObject is OlmMeasurement olmMeasurement))
            {
                return;
            }

            foreach (var item in olmMeasurement.WavelengthsUsed)
            {
                basicThresholds.Add(new BasicThreshold { Wavelength = item });
            }
        }

        private static void SetThresholdsMode(OfmMeasurement measurement, OlmMeasurement olmMeasurement)
        {
            // A null OLM measurement counts as not advisor, which gives Custom mode.
            if (olmMeasurement?.AdvisorMode == true)
            {
                measurement.ThresholdsMode = ThresholdsMode.Advisor;
            }
            else
            {
                measurement.ThresholdsMode = ThresholdsMode.Custom;
            }
        }

        public static ThresholdItem BuildThresholdItem(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue,
            string thresholdName, bool defaultApplyValue, RangeField failRangeField, string identifier)
        {
            // The apply field shows the stored Applicable flag, or defaultApplyValue when there is
            // no threshold value. No warning value or wavelength is attached.
            var applyField = new Field(string.Empty, thresholdValue?.Applicable ?? defaultApplyValue, defaultApplyValue);
            return CreateThresholdItem(thresholdName, applyField, failRangeField, null, null, identifier);
        }

        public static ThresholdItem CreateThresholdItem(string name, Field applyField, RangeField failValue,
            RangeField warningValue, double? wavelength, string identifier)
        {
            // Every item is built with no comparator and as user-defined, and the identifier is
            // set afterwards through the initializer.
            return new ThresholdItem(name, string.Empty, applyField, failValue, warningValue, wavelength,
                ThresholdComparator.None, ThresholdType.UserDefined, true) { Identifier = identifier };
        }
    }
}
