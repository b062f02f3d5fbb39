/*
 * Builds five editable link threshold items for an OFM measurement (maximum and minimum link loss,
 * maximum and minimum link length, and maximum link ORL) and stores them under
 * "OfmLinkThresholds", then writes user edits back into the stored span thresholds. Every item
 * carries an identifier made from the measurement id display value and the test file name.
 * UpdateLinkThresholds applies only items whose identifier matches that same concatenation for the
 * measurement it is given. Stored lengths are in meters but items show them in the application
 * distance unit, so building converts from meters and updating converts back using the unit text
 * kept on each item. When an edit pushes a minimum above its maximum, or the reverse, the partner
 * threshold is moved to the edited value.
 */
using Ralsanex.FastReporter.Common.FileProcessing;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Ofm.FileProcessing;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using System;
using System.Linq;

namespace Ralsanex.FastReporter.Ofm.Thresholds
{
    internal static class LinkThresholdInformation
    {
        #region Public methods.
        /// <summary>
        /// Builds OFM Link thresholds.
        /// </summary>
        public static void BuildLinkThresholds(OfmMeasurement ofmMeasurement, BasicThreshold measurementThresholds)
        {
            // The entry is removed first so the Add at the end leaves exactly one freshly built
            // collection under the key when this is called again for the same measurement.
            if (ofmMeasurement.MeasurementThresholdsDictionary.ContainsKey("OfmLinkThresholds"))
            {
                ofmMeasurement.MeasurementThresholdsDictionary.Remove("OfmLinkThresholds");
            }

            // Example: id display value "12" and file name "a.olm" give "12a.olm";
            // UpdateLinkThresholds rebuilds the same string to pick out this measurement's items.
            var linkThresholdIdetifier = ofmMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue + ofmMeasurement.TestFile.FileName;
            // A null measurementThresholds makes every value null, so each item falls back to its
            // default fail value. Defaults are 15 dB maximum loss and 0 dB minimum loss in a 0–15
            // dB range, 40000 and 0 for length in a 0–40000 range given in meters, and 25 dB ORL
            // in a 25–70 dB range. Every item defaults to applied.
            var ofmLinkThresholds = new ThresholdItemCollection
            {
                BuildLinkLossThresholdItem(measurementThresholds?.MaximumSpanLoss, Resources.MaxLinkLoss, true, 15d, 0d, 15d, linkThresholdIdetifier),
                BuildLinkLossThresholdItem(measurementThresholds?.MinimumSpanLoss, Resources.MinLinkLoss, true, 0d, 0d, 15d, linkThresholdIdetifier),
                BuildLinkLengthThresholdItem(measurementThresholds?.MaximumSpanLength, Resources.MaxLinkLength, true, 40000d, 0d, 40000d, linkThresholdIdetifier),
                BuildLinkLengthThresholdItem(measurementThresholds?.MinimumSpanLength, Resources.MinLinkLength, true, 0d, 0d, 40000d, linkThresholdIdetifier),
                BuildLinkOrlThresholdItem(measurementThresholds?.SpanOrl, Resources.MaxLinkOrl, true, 25d, 25d, 70d, linkThresholdIdetifier)
            };

            ofmMeasurement.MeasurementThresholdsDictionary.Add("OfmLinkThresholds", ofmLinkThresholds);
        }
        #endregion

        #region Private methods.
        /// <summary>
        /// Sets the shared current formatter's distance unit to the application setting before the
        /// item is built; this setting stays on the formatter after the call returns.
        /// </summary>
        private static ThresholdItem BuildLinkLengthThresholdItem(ThresholdValue thresholdValue,
                                                             string thresholdName,
                                                             bool defaultApplyValue, double defaultFailValue,
                                                             double minFailValue, double maxFailValue, string identifier)
        {
            OtdrFormatter.CurrentFormatter.DistanceUnit = OfmServiceRepository.ApplicationSetting.DistanceUnit;
            // A missing threshold, or one with no fail value, uses the default; the value is still
            // in meters at this point and GetLengthFailField converts it.
            var rangeField = GetLengthFailField(thresholdValue?.Fail ?? defaultFailValue, defaultFailValue, minFailValue, maxFailValue);
            return ThresholdsInformation.BuildThresholdItem(thresholdValue, thresholdName, defaultApplyValue, rangeField, identifier);
        }

        private static ThresholdItem BuildLinkLossThresholdItem(ThresholdValue thresholdValue,
                                                             string thresholdName,
                                                             bool defaultApplyValue, double defaultFailValue,
                                                             double minFailValue, double maxFailValue, string identifier)
        {
            // Loss values stay in dB, so the fail value, or its default, is passed on without
            // conversion.
            var rangeField = GetLossFailField(thresholdValue?.Fail ?? defaultFailValue, defaultFailValue, minFailValue, maxFailValue);
            return ThresholdsInformation.BuildThresholdItem(thresholdValue, thresholdName, defaultApplyValue, rangeField, identifier);
        }

        private static ThresholdItem BuildLinkOrlThresholdItem(ThresholdValue thresholdValue,
                                                             string thresholdName,
                                                             bool defaultApplyValue, double defaultFailValue,
                                                             double minFailValue, double maxFailValue, string identifier)
        {
            // ORL is handled like loss: dB, with no unit conversion.
            var rangeField = GetOrlFailField(thresholdValue?.Fail ?? defaultFailValue, defaultFailValue, minFailValue, maxFailValue);
            return ThresholdsInformation.BuildThresholdItem(thresholdValue, thresholdName, defaultApplyValue, rangeField, identifier);
        }

        /// <summary>
        /// Significant digits are worked out from the meter values before conversion, while the
        /// value, limits and default are converted into the application unit. The unit's ToString
        /// text is stored on the field, and UpdateLinkLengthThresholdItem parses that text back to
        /// convert edits to meters, so the two must stay in step.
        /// </summary>
        private static RangeField GetLengthFailField(double value, double defaultFailValue, double minFailValue, double maxFailValue)
        {
            var unit = OfmServiceRepository.ApplicationSetting.DistanceUnit;
            var defaultValue = OfmUnitConversion.TransformValueFromMeters(defaultFailValue, unit);
            var significantDigits = OfmUnitConversion.GetNoOfSignificantDigitsForLinkLength(value);
            var minSignificantDigits = OfmUnitConversion.GetNoOfSignificantDigitsForLinkLength(minFailValue);
            var maxSignificantDigits = OfmUnitConversion.GetNoOfSignificantDigitsForLinkLength(maxFailValue);

            var valueToTransform = OfmUnitConversion.TransformValueFromMeters(value, unit);
            var minFailValueToTransform = OfmUnitConversion.TransformValueFromMeters(minFailValue, unit);
            var maxFailValueToTransform = OfmUnitConversion.TransformValueFromMeters(maxFailValue, unit);
            return new RangeField(string.Empty, string.Empty, valueToTransform, unit.ToString(), significantDigits, minFailValueToTransform, maxFailValueToTransform, defaultValue, maxSignificantDigits, minSignificantDigits);
        }

        /// <summary>
        /// Loss fields are shown in dB with 1 significant digit; the value, limits and default are
        /// used as given.
        /// </summary>
        private static RangeField GetLossFailField(double value, double defaultValue, double minValue, double maxValue)
        {
            return new RangeField(
                string.Empty,
                string.Empty,
                value,
                "dB",
                1,
                minValue,
                maxValue,
                defaultValue);
        }

        /// <summary>
        /// Built the same way as the loss field: dB, 1 significant digit, no conversion.
        /// </summary>
        private static RangeField GetOrlFailField(double value, double defaultValue, double minValue, double maxValue)
        {
            return new RangeField(
                string.Empty,
                string.Empty,
                value,
                "dB",
                1,
                minValue,
                maxValue,
                defaultValue);
        }

        /// <summary>
        /// Writes the same apply flag and meter value to both the basic threshold's minimum span
        /// length and the collection's minimum link length, creating each one first if it is null.
        /// </summary>
        private static void UpdateMinimumLinkLengthThreshold(Olm.Thresholds thresholds, BasicThreshold basicThreshold, bool apply, RangeField failValue)
        {
            basicThreshold.MinimumSpanLength = ThresholdsInformation.CreateIfThresholdValueIsNull(basicThreshold.MinimumSpanLength);
            UpdateLinkLengthThresholdItem(basicThreshold.MinimumSpanLength, apply, failValue);
            thresholds.MinimumLinkLength = ThresholdsInformation.CreateIfThresholdValueIsNull(thresholds.MinimumLinkLength);
            UpdateLinkLengthThresholdItem(thresholds.MinimumLinkLength, apply, failValue);
        }

        /// <summary>
        /// The maximum counterpart of UpdateMinimumLinkLengthThreshold: it keeps the basic maximum
        /// span length and the collection's maximum link length equal.
        /// </summary>
        private static void UpdateMaximumLinkLengthThreshold(Olm.Thresholds thresholds, BasicThreshold basicThreshold, bool apply, RangeField failValue)
        {
            basicThreshold.MaximumSpanLength = ThresholdsInformation.CreateIfThresholdValueIsNull(basicThreshold.MaximumSpanLength);
            UpdateLinkLengthThresholdItem(basicThreshold.MaximumSpanLength, apply, failValue);
            thresholds.MaximumLinkLength = ThresholdsInformation.CreateIfThresholdValueIsNull(thresholds.MaximumLinkLength);
            UpdateLinkLengthThresholdItem(thresholds.MaximumLinkLength, apply, failValue);
        }

        /// <summary>
        /// Reads the edited value in the unit named on the range field, converts it back to meters,
        /// and stores it with the apply flag; Value must hold a number for the double cast to
        /// succeed.
        /// </summary>
        private static void UpdateLinkLengthThresholdItem(ThresholdValue thresholdValue, bool isApply, RangeField failValue)
        {
            var unit = Kernos.Convert.UnitParse(failValue.Unit);
            var doubleFail = OfmUnitConversion.TransformValueToMeters((double)failValue.Value, unit);
            ThresholdsInformation.UpdateThresholdItem(thresholdValue, isApply, doubleFail);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Update Link Span Threshold
        /// </summary>
        /// <param name="measurement"> Measurement Object.</param>
        /// <param name="thresholds">Threshhol collection contaons span threholds.</param>
        /// <param name="modifiedThresholdItems">collection containes modified values.</param>
        public static void UpdateLinkThresholds(IMeasurement measurement, Olm.Thresholds thresholds, ThresholdItemCollection modifiedThresholdItems)
        {
            // The basic thresholds are added before iteration, so the loop walks the collection as
            // that call leaves it.
            var otdrThresholdCollection = thresholds.Otdr;
            ThresholdsInformation.AddBasicThresholds(measurement, otdrThresholdCollection);
            // Every basic threshold in the OTDR collection gets the same edits.
            foreach (var basicThreshold in otdrThresholdCollection)
            {
                // Items with no identifier, or whose identifier belongs to another measurement or
                // file, are skipped.
                foreach (var thresholdItem in modifiedThresholdItems.Where(item => item.Identifier != null && ((string)item.Identifier).Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName)))
                {
                    // Items are matched by their localized resource name; a name matching none of
                    // the branches is ignored. IsApply.Value and FailValue.Value are cast
                    // directly, so they must hold a bool and a double.
                    if (thresholdItem.Name.Equals(Resources.MaxLinkLoss))
                    {
                        basicThreshold.MaximumSpanLoss = ThresholdsInformation.CreateIfThresholdValueIsNull(basicThreshold.MaximumSpanLoss);
                        ThresholdsInformation.UpdateThresholdItem(basicThreshold.MaximumSpanLoss, (bool)thresholdItem.IsApply.Value, (double)thresholdItem.FailValue.Value);

                        // Example: the maximum is edited to 3 while the minimum is 5, so the
                        // minimum is lowered to 3 and keeps its own applicability. A null minimum
                        // is left null. The negated test is also true when either value is NaN.
                        if (basicThreshold.MinimumSpanLoss != null && !(basicThreshold.MaximumSpanLoss.Fail >= basicThreshold.MinimumSpanLoss.Fail))
                        {
                            basicThreshold.MinimumSpanLoss = ThresholdsInformation.CreateIfThresholdValueIsNull(basicThreshold.MinimumSpanLoss);
                            ThresholdsInformation.UpdateThresholdItem(basicThreshold.MinimumSpanLoss, basicThreshold.MinimumSpanLoss.Applicable, basicThreshold.MaximumSpanLoss.Fail);
                        }
                    }
                    else if (thresholdItem.Name.Equals(Resources.MinLinkLoss))
                    {
                        basicThreshold.MinimumSpanLoss = ThresholdsInformation.CreateIfThresholdValueIsNull(basicThreshold.MinimumSpanLoss);
                        ThresholdsInformation.UpdateThresholdItem(basicThreshold.MinimumSpanLoss, (bool)thresholdItem.IsApply.Value, (double)thresholdItem.FailValue.Value);

                        // The reverse case: a minimum raised above the maximum lifts the maximum
                        // to match, keeping the maximum's applicability.
                        if (basicThreshold.MaximumSpanLoss != null && !(basicThreshold.MinimumSpanLoss.Fail <= basicThreshold.MaximumSpanLoss.Fail))
                        {
                            basicThreshold.MaximumSpanLoss = ThresholdsInformation.CreateIfThresholdValueIsNull(basicThreshold.MaximumSpanLoss);
                            ThresholdsInformation.UpdateThresholdItem(basicThreshold.MaximumSpanLoss, basicThreshold.MaximumSpanLoss.Applicable, basicThreshold.MinimumSpanLoss.Fail);
                        }
                    }
                    else if (thresholdItem.Name.Equals(Resources.MaxLinkLength))
                    {
                        // The whole range field is passed, not just its value, because the length
                        // path needs the field's unit text to convert back to meters.
                        UpdateMaximumLinkLengthThreshold(thresholds, basicThreshold, (bool)thresholdItem.IsApply.Value, thresholdItem.FailValue);

                        // Unlike the loss branch, the clamped minimum takes the edited item's
                        // apply flag as well as its value, so both lengths end up with the same
                        // fail value.
                        if (basicThreshold.MinimumSpanLength != null && !(basicThreshold.MaximumSpanLength.Fail >= basicThreshold.MinimumSpanLength.Fail))
                        {
                            UpdateMinimumLinkLengthThreshold(thresholds, basicThreshold, (bool)thresholdItem.IsApply.Value, thresholdItem.FailValue);
                        }
                    }
                    else if (thresholdItem.Name.Equals(Resources.MinLinkLength))
                    {
                        UpdateMinimumLinkLengthThreshold(thresholds, basicThreshold, (bool)thresholdItem.IsApply.Value, thresholdItem.FailValue);

                        // If a raised minimum exceeds the maximum, the maximum is set from the
                        // same edited item, with its apply flag and value.
                        if (basicThreshold.MaximumSpanLength != null && !(basicThreshold.MinimumSpanLength.Fail <= basicThreshold.MaximumSpanLength.Fail))
                        {
                            UpdateMaximumLinkLengthThreshold(thresholds, basicThreshold, (bool)thresholdItem.IsApply.Value, thresholdItem.FailValue);
                        }
                    }
                    else if (thresholdItem.Name.Equals(Resources.MaxLinkOrl))
                    {
                        // ORL has no paired limit, so no range check follows the update.
                        basicThreshold.SpanOrl = ThresholdsInformation.CreateIfThresholdValueIsNull(basicThreshold.SpanOrl);
                        ThresholdsInformation.UpdateThresholdItem(basicThreshold.SpanOrl, (bool)thresholdItem.IsApply.Value, (double)thresholdItem.FailValue.Value);
                    }
                }
            }
        }
        #endregion
    }
}
