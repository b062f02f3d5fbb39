/*
 * Translates between the PMD thresholds stored in a SingleEndedPmd and the two threshold items,
 * PMD and PMD coefficient, that the report measurement exposes for editing. BuildPmdXThresholds
 * fills a PmdXMeasurement's threshold list and records whether the threshold set is a standard
 * one. UpdatePmdXThresholds writes the edited items back into the SingleEndedPmd. Both directions
 * look items up by the localized resource names pmd and pmdCoefficient. The PMD limit is scaled by
 * 10^12 on the way in and by 1e-12 on the way back, while the coefficient limit is used as stored.
 */
using System;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.CdPmd.Properties;
using Ralsanex.FastReporter.PMDPlug.Properties;
using Ralsanex.Seda;
using ThresholdType = Ralsanex.FastReporter.ContractLayer.Enums.ThresholdType;

namespace Ralsanex.FastReporter.PMDPlug.Classes
{
    internal static class PmdXThresholdInformation
    {
        public static void BuildPmdXThresholds(PmdXMeasurement measurement)
        {
            // The reader object must be a SingleEndedPmd; the cast throws if it is not.
            var singleEndedPmd = (SingleEndedPmd) measurement.MeasurementReaderObject;

            var predefinedThresholdName = CdPmdXThresholdInformation.GetPredefinedThresholdName(singleEndedPmd.Thresholds?.Name);
            bool isStandardThreshold = true;

            // Only a named predefined set consults the stored Standard flag, defaulting to true
            // when it is absent; None and Custom always count as standard.
            if (predefinedThresholdName != Resources.None && predefinedThresholdName != Resources.Custom)
            {
                isStandardThreshold = singleEndedPmd.Thresholds?.Standard ?? true;
            }

            measurement.CustomProperties["IsStandardThreshold"] = isStandardThreshold;

            measurement.MeasurementThresholds.Add(BuildPmdThresholdItem(singleEndedPmd.Thresholds, predefinedThresholdName));
            measurement.MeasurementThresholds.Add(BuildPmdCoefficientThresholdItem(singleEndedPmd.Thresholds, predefinedThresholdName));
        }

        public static void UpdatePmdXThresholds(SingleEndedPmd singleEndedPmd, ThresholdItemCollection measurementThresholds, string predefinedThresholdName)
        {
            /* Note:  singleEndedPmd will apply all requried data for export */

            if ((predefinedThresholdName == "None" || predefinedThresholdName == Resources.None) && singleEndedPmd.Thresholds != null)
            {
                // Selecting None clears both limits, disables them and returns without touching
                // Standard; when no Thresholds object exists, execution continues below and
                // creates one.
                singleEndedPmd.Thresholds.Name = ThresholdFiberType.None;
                singleEndedPmd.Thresholds.PmdCoefficientMax = singleEndedPmd.Thresholds.PmdMax = null;
                singleEndedPmd.Thresholds.PmdCoefficientMaxEnabled = singleEndedPmd.Thresholds.PmdMaxEnabled = false;

                return;
            }

            singleEndedPmd.Thresholds ??= new PmdThresholds();
            // An asterisk marks a non-standard variant, e.g. "Name*" yields standard false and the
            // lookup name "Name".
            var standard = !predefinedThresholdName.Contains("*");
            var predefinedThreshold = predefinedThresholdName.Replace("*", "");

            singleEndedPmd.Thresholds.Name = CdPmdXThresholdInformation.GetThresholdFiberFiberType(predefinedThreshold);
            // Custom thresholds keep whatever Standard flag they already had.
            if (singleEndedPmd.Thresholds.Name != ThresholdFiberType.Custom)
            {
                singleEndedPmd.Thresholds.Standard = standard;
            }

            // If parsing fails, the out value is 0, so an unparsable limit is stored as zero.
            double.TryParse(measurementThresholds[Properties.Resource.pmd].FailValue.Value.ToString(), out var pmdThresholdValue);
            double.TryParse(measurementThresholds[Properties.Resource.pmdCoefficient].FailValue.Value.ToString(), out var pmdCoefficientThresholdValue);

            // Converts picoseconds back to the stored scale, e.g. 90 ps becomes 9e-11; the
            // coefficient below is not rescaled.
            pmdThresholdValue *= 1e-12;

            singleEndedPmd.Thresholds.PmdMax = pmdThresholdValue;
            singleEndedPmd.Thresholds.PmdCoefficientMax = pmdCoefficientThresholdValue;
            singleEndedPmd.Thresholds.PmdMaxEnabled = (bool)measurementThresholds[Properties.Resource.pmd].IsApply.Value;
            singleEndedPmd.Thresholds.PmdCoefficientMaxEnabled = (bool)measurementThresholds[Properties.Resource.pmdCoefficient].IsApply.Value;
        }

        private static ThresholdItem BuildPmdThresholdItem(PmdThresholds pmdThresholds, string predefinedThresholdName)
        {
            // A null thresholds object or a disabled flag yields an unapplied item; the
            // project-setting defaults are passed to the fields alongside the current values.
            var isApply = pmdThresholds?.PmdMaxEnabled ?? false;
            var isApplyField = new Field(string.Empty, isApply, PmdProjectSettings.Pmd.IsApply.DefaultValue);

            // A missing PmdMax becomes NaN after the 10^12 scaling to picoseconds.
            double pmdThresholdValue = (pmdThresholds?.PmdMax * Math.Pow(10.0, 12.0)) ?? Double.NaN; /*90ps*/ 
            const string pmdUnit = @"ps";
            const ushort pmdSignificantDecimals = 3;
            var rangeField = new RangeField(string.Empty, string.Empty, pmdThresholdValue, pmdUnit, pmdSignificantDecimals, ValueRange.Pmd.MinAllowedValue, ValueRange.Pmd.MaxAllowedValue, PmdProjectSettings.Pmd.FailValue.DefaultValue);
            return new ThresholdItem(Properties.Resource.pmd, predefinedThresholdName, isApplyField, rangeField, null, null, ThresholdComparator.GreaterThen, ThresholdType.Basic);
        }

        private static ThresholdItem BuildPmdCoefficientThresholdItem(PmdThresholds pmdThresholds, string predefinedThresholdName)
        {
            var isApply = pmdThresholds?.PmdCoefficientMaxEnabled ?? false;
            var isApplyField = new Field(string.Empty, isApply, PmdProjectSettings.PmdCoeff.IsApply.DefaultValue);

            // The coefficient limit is used unscaled, matching how UpdatePmdXThresholds stores it.
            double pmdCoefficientValue = pmdThresholds?.PmdCoefficientMax ?? Double.NaN; /*1.0ps/km^1/2 */ 
            const string pmdCoefficientUnit = @"ps/km^1/2";
            const ushort pmdCoefficientSignificantDecimals = 4;

            var rangeField = new RangeField(string.Empty, string.Empty, pmdCoefficientValue, pmdCoefficientUnit, pmdCoefficientSignificantDecimals, ValueRange.PmdCoefficient.MinAllowedValue, ValueRange.PmdCoefficient.MaxAllowedValue, PmdProjectSettings.PmdCoeff.FailValue.DefaultValue);
            return new ThresholdItem(Properties.Resource.pmdCoefficient, predefinedThresholdName, isApplyField, rangeField, null, null, ThresholdComparator.GreaterThen, ThresholdType.Basic);
        }
    }
}
