/*
 * Keeps a measurement's OPM/PPM minimum and maximum loss thresholds in step with edits made to one
 * threshold item. UpdateOpmPpm1Thresholds selects the threshold entries that match the item's
 * wavelength and identifier. It then changes Min or Max depending on which field was edited,
 * moving the opposite bound when both are applied and the edit would make them cross. The other
 * helpers build or rewrite Threshold objects, writing the numeric value and its two-decimal "dB"
 * text together so the two agree.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OltsPlug.OPM;
using Ralsanex.FastReporter.OltsPlug.Properties;
using System;
using System.Globalization;
using System.Linq;

namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    internal static class OpmPpm1ThresholdInformation
    {
        /// <summary>
        /// Applies one threshold-item edit to the matching entries of thresholds. returnResult
        /// becomes true only when a handled field change is written; an unmatched item, another
        /// name or an unhandled FieldChanged leaves it false.
        /// </summary>
        internal static void UpdateOpmPpm1Thresholds(ThresholdItemChangedEventArgs e, ThresholdItem thresholdItem, IMeasurement @measurement, out bool returnResult, ThresholdSet thresholds)
        {
            // If the IsApply text does not parse, the flag is false, and if the fail value does
            // not parse, it is 0, which writes a 0.00 dB threshold. double.TryParse here uses the
            // current culture.
            bool.TryParse(thresholdItem.IsApply.DisplayValue, out var applyValue);
            double.TryParse(((Field)thresholdItem.FailValue).DisplayValue, out double thresholdValue);
            returnResult = false;

            if (thresholds.OpmThresholds == null)
            {
                // The reader is cast with as, so a reader that is not an OpticalMeasurement is
                // passed as null.
                OpmLossThresholdInformation.SetThresholdValueForOpmOnRadioButtonChange(@measurement.MeasurementReaderObject as OpticalMeasurement, false);
            }

            // The entry's wavelength text loses its "nm" and is compared with the item's
            // wavelength in invariant form, so "1310 nm" becomes "1310" and matches 1310. The
            // second filter ignores the entry: it passes every entry or none, depending on whether
            // Identifier equals the measurement ID text followed by the test file name. An item
            // with no wavelength matches nothing.
            foreach (var thresholdInformation in thresholds.OpmThresholds.Where(opmThresholds => thresholdItem.WaveLength.HasValue && opmThresholds.Wavelength.Formatted.Length.Replace("nm", string.Empty).Trim().Equals(thresholdItem.WaveLength.Value.ToString(CultureInfo.InvariantCulture))).Where(_ => thresholdItem?.Identifier != null && ((string)thresholdItem?.Identifier).Equals(@measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + @measurement.TestFile.FileName)))
            {
                if (thresholdItem.Name.Equals(Resource.MinimumLoss) || thresholdItem.Name.Equals(Resource.MinimumLinkLoss))
                {
                    if (thresholdInformation.Min == null)
                    {
                        // A missing bound is created unapplied from the item's default before the
                        // switch writes to it.
                        thresholdInformation.Min = CreateOpmPpmLossThreshold(thresholdItem.FailValue.DefaultValue, false);
                    }

                    switch (e.FieldChanged)
                    {
                        case ThresholdItemFieldChanged.FailOrFailMin:
                            UpdateOpmPpmLossThreshold(thresholdInformation.Min, thresholdValue);
                            // Raises an applied maximum that would fall below the new minimum. For
                            // example, Max 3.00 dB and a new minimum of 4.50 move Max to 4.50 dB.
                            if (thresholdInformation.Max is { Applied: true } && thresholdInformation.Max.Value < thresholdValue)
                            {
                                UpdateOpmPpmLossThreshold(thresholdInformation.Max, thresholdValue);
                            }

                            // One assignment both marks the test file as modified and reports the
                            // change to the caller.
                            returnResult = @measurement.TestFile.IsModified = true;
                            break;
                        case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                            thresholdInformation.Min.Applied = applyValue;
                            // Only switching the minimum on can create a crossing, so switching it
                            // off leaves Max untouched.
                            if (applyValue && thresholdInformation.Max is { Applied: true } && thresholdInformation.Max.Value < thresholdInformation.Min.Value)
                            {
                                UpdateOpmPpmLossThreshold(thresholdInformation.Max, thresholdInformation.Min.Value.Value);
                            }

                            returnResult = @measurement.TestFile.IsModified = true;
                            break;
                        case ThresholdItemFieldChanged.All:
                            // A reset returns the minimum to its default and switches it off.
                            thresholdInformation.Min.Applied = false;
                            UpdateOpmPpmLossThreshold(thresholdInformation.Min, thresholdItem.FailValue.DefaultValue);
                            returnResult = @measurement.TestFile.IsModified = true;
                            break;
                        default:
                            break;
                    }
                }
                else if (thresholdItem.Name.Equals(Resource.MaximumLoss) || thresholdItem.Name.Equals(Resource.MaximumLinkLoss))
                {
                    if (thresholdInformation.Max == null)
                    {
                        thresholdInformation.Max = CreateOpmPpmLossThreshold(thresholdItem.FailValue.DefaultValue, false);
                    }

                    switch (e.FieldChanged)
                    {
                        case ThresholdItemFieldChanged.FailOrFailMin:
                            UpdateOpmPpmLossThreshold(thresholdInformation.Max, thresholdValue);
                            // Mirrors the minimum case: an applied minimum above the new maximum
                            // is lowered to it.
                            if (thresholdInformation.Min is { Applied: true } && thresholdInformation.Min.Value > thresholdValue)
                            {
                                UpdateOpmPpmLossThreshold(thresholdInformation.Min, thresholdValue);
                            }

                            returnResult = @measurement.TestFile.IsModified = true;
                            break;
                        case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                            thresholdInformation.Max.Applied = applyValue;
                            if (applyValue && thresholdInformation.Min is { Applied: true } && thresholdInformation.Min.Value > thresholdInformation.Max.Value)
                            {
                                UpdateOpmPpmLossThreshold(thresholdInformation.Min, thresholdInformation.Max.Value.Value);
                            }

                            returnResult = @measurement.TestFile.IsModified = true;
                            break;
                        case ThresholdItemFieldChanged.All:
                            // Unlike the minimum, a reset maximum is switched on, and an applied
                            // minimum above the default is not adjusted here.
                            thresholdInformation.Max.Applied = true;
                            UpdateOpmPpmLossThreshold(thresholdInformation.Max, thresholdItem.FailValue.DefaultValue);
                            returnResult = @measurement.TestFile.IsModified = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The text is the value to two decimals in invariant culture, so 2.5 gives "2.50 dB". Unit
        /// is left unset here.
        /// </summary>
        public static Threshold CreateOpmPpmLossThreshold(double failValue, bool isApplied)
        {
            return new Threshold
            {
                Value = failValue,
                Applied = isApplied,
                Formatted = new FormattedIntensity()
                {
                    Log = failValue.ToString("0.00", CultureInfo.InvariantCulture) + " dB"
                }
            };
        }

        /// <summary>
        /// Rewrites the value and the text together. threshold.Formatted must already exist, as it
        /// does for thresholds built by these helpers.
        /// </summary>
        public static void UpdateOpmPpmLossThreshold(Threshold threshold, double failValue)
        {
            threshold.Value = failValue;
            threshold.Formatted.Log = failValue.ToString("0.00", CultureInfo.InvariantCulture) + " dB";
        }

        /// <summary>
        /// Replaces the wavelength and both bounds of opmThresholds with fresh dB thresholds. The
        /// maximum's Applied follows isDefaultMaxApply, while the minimum always starts unapplied.
        /// </summary>
        internal static void GetThresholdValuesForOpmPpm(OpmThresholds opmThresholds, Wavelength wavelengthValue, double defaultValueMax, double defaultValueMin, bool isDefaultMaxApply = true)
        {
            var maxValue = new Threshold
            {
                Applied = isDefaultMaxApply,
                Unit = ReadingUnit.dB,
                Value = defaultValueMax,
                Formatted = new FormattedIntensity
                {
                    Log = defaultValueMax.ToString("0.00", CultureInfo.InvariantCulture) + " dB"
                }
            };

            var minValue = new Threshold
            {
                Applied = false,
                Unit = ReadingUnit.dB,
                Value = defaultValueMin,
                Formatted = new FormattedIntensity
                {
                    Log = defaultValueMin.ToString("0.00", CultureInfo.InvariantCulture) + " dB"
                }
            };

            opmThresholds.Wavelength = wavelengthValue;
            opmThresholds.Max = maxValue;
            opmThresholds.Min = minValue;
        }
    }
}
