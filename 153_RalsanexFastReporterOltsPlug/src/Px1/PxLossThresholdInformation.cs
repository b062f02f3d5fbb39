/*
 * Turns the per-wavelength loss thresholds stored in PX1 OPM measurement data into threshold items
 * for the UI, and writes edits to those items back into the data. BuildThresholdInformation walks
 * the measurements and makes a maximum-loss item and a minimum-loss item for each one. Each item
 * is keyed by the wavelength parsed from the measurement's formatted "nm" text.
 * UpdatePx1Thresholds finds measurements whose parsed wavelength text equals the edited item's
 * wavelength. It then creates, removes or rewrites their Min or Max threshold, keeping the minimum
 * no higher than the maximum, and flags the test file and the caller as changed.
 */
using System;
using System.Globalization;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.Optical.PX1OpmConverter.PX1;
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;
using OpmData = Ralsanex.Optical.PX1OpmConverter.PX1.OpmData;

namespace Ralsanex.FastReporter.OltsPlug.Px1
{
    internal static class PxLossThresholdInformation
    {
        /// <summary>
        /// Returns an empty collection when the measurement's reader object is not OpmData;
        /// otherwise it adds two items per measurement that has a wavelength. Every item from one
        /// call gets the same Identifier, the measurement id's display value followed by the test
        /// file name.
        /// </summary>
        public static ThresholdItemCollection BuildThresholdInformation(IMeasurement measurement)
        {
            OpmData opmData = measurement.MeasurementReaderObject as OpmData;
            var thresholdItems = new ThresholdItemCollection();
            if (opmData == null)
            {
                return new ThresholdItemCollection();
            }

            foreach (OpmMeasurement opmMeasurement in opmData.Measurements)
            {
                // A measurement with no wavelength is skipped, so later measurements still get
                // thresholds.
                if (opmMeasurement?.Wavelength.Value == null)
                    continue;
                // With no stored minimum the item shows 0 dB and is marked not applied, since its
                // isApply argument is the same HasValue test.
                double minimumValue = 0;
                double wavelength =
                    Convert.ToDouble(opmMeasurement.Wavelength.Formatted.Length.Replace("nm", string.Empty).Trim(),
                        CultureInfo.InvariantCulture);
                if (opmMeasurement.Thresholds?.Min?.Value.HasValue ?? false)
                    minimumValue = opmMeasurement.Thresholds.Min.Value.Value;
                ThresholdItem minimumLossThreshold =
                    CreateMinimumPowerThresholdItem(Resource.MinimumLoss, string.Empty, minimumValue,
                        opmMeasurement.Thresholds?.Min?.Value.HasValue ?? false, false, "dB", wavelength, 0, measurement);
                // With no stored maximum the item shows 2 dB; the maximum defaults to applied
                // (true, default 2) while the minimum defaults to not applied (false, default 0).
                double failValue = 2;
                if (opmMeasurement.Thresholds?.Max?.Value.HasValue ?? false)
                    failValue = opmMeasurement.Thresholds.Max.Value.Value;
                ThresholdItem maximumLossThreshold =
                    CreateMaximumPowerThresholdItem(Resource.MaximumLoss, string.Empty, failValue,
                        opmMeasurement.Thresholds?.Max?.Value.HasValue ?? false, true, "dB", wavelength, 2, measurement);
                // The maximum item is added before the minimum item, so each wavelength's pair
                // appears in that order.
                thresholdItems.Add(maximumLossThreshold);
                thresholdItems.Add(minimumLossThreshold);
            }

            return thresholdItems;
        }

        /// <summary>
        /// Wraps the fail value in a range field bounded from 0 to 60 in the given unit, pairs it
        /// with an IsApply field, and tags the item with the wavelength in nm and a LessThen
        /// comparator.
        /// </summary>
        private static ThresholdItem CreateMinimumPowerThresholdItem(string thresholdName, string preDefinedThresholdName,
            double failValue, bool isApply, bool defaultIsApply, string unit,
            double wavelength, double defaultValue, IMeasurement measurement)
        {
            RangeField range = new RangeField("OLTS Fail Maximum Power", failValue, unit, 0x2, 0,
                60, defaultValue);
            Field isApplyMaximumLoss = new Field("IsApply", isApply, defaultIsApply);
            ThresholdItem maximumLossThreshold = new ThresholdItem(thresholdName, preDefinedThresholdName,
                isApplyMaximumLoss, range, null, wavelength, ThresholdComparator.LessThen,
                ThresholdType.Basic, default(bool), "nm");
            // The identifier ties the item back to its measurement and file; it does not include
            // the wavelength, so it is the same for every wavelength of one measurement.
            maximumLossThreshold.Identifier =
                measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName;
            return maximumLossThreshold;
        }
        /// <summary>
        /// Builds the item exactly as CreateMinimumPowerThresholdItem does; the minimum and maximum
        /// items differ only in the arguments callers pass.
        /// </summary>
        private static ThresholdItem CreateMaximumPowerThresholdItem(string thresholdName, string preDefinedThresholdName,
            double failValue, bool isApply, bool defaultIsApply, string unit,
            double wavelength, double defaultValue, IMeasurement measurement)
        {
            RangeField range = new RangeField("OLTS Fail Maximum Power", failValue, unit, 0x2, 0,
                60, defaultValue);
            Field isApplyMaximumLoss = new Field("IsApply", isApply, defaultIsApply);
            ThresholdItem maximumLossThreshold = new ThresholdItem(thresholdName, preDefinedThresholdName, isApplyMaximumLoss,
                range, null, wavelength, ThresholdComparator.LessThen,
                ThresholdType.Basic, default(bool), "nm");
            maximumLossThreshold.Identifier =
                measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName;
            return maximumLossThreshold;
        }

        /// <summary>
        /// Expects opmData to be non-null and only ever sets returnResult to true, so the caller
        /// must start it as false to detect a change. Every measurement whose wavelength matches is
        /// updated, not just the first.
        /// </summary>
        internal static void UpdatePx1Thresholds(ThresholdItemChangedEventArgs e, OpmData opmData, ThresholdItem thresholdItem, IMeasurement measurement , ref bool returnResult)
        {
            foreach (OpmMeasurement opmMeasurement in opmData.Measurements)
            {
                // The match is textual: a wavelength of 1310.0 formats as "1310" under the
                // invariant culture and equals the "1310 nm" text with its unit removed.
                if (thresholdItem.WaveLength is not null && opmMeasurement.Wavelength.Formatted.Length.Replace("nm", string.Empty).Trim().Equals(thresholdItem.WaveLength.Value.ToString(CultureInfo.InvariantCulture)))
                {
                    // An empty threshold set is created first so that the Min and Max assignments
                    // below have an object to write into.
                    if (opmMeasurement.Thresholds is null)
                    {
                        opmMeasurement.Thresholds = new OpmThresholds();
                    }
                    // A failed parse leaves isApplyCheck false and failValue 0, so unreadable
                    // input turns a threshold off or writes 0 dB.
                    bool.TryParse(thresholdItem.IsApply.DisplayValue, out var isApplyCheck);
                    double.TryParse(thresholdItem.FailValue.DisplayValue, out var failValue);
                    // Which threshold to change is chosen by comparing the item's name with the
                    // same resource strings used when the items were built.
                    if (thresholdItem.Name.Equals(Resource.MinimumLoss))
                    {
                        switch (e.FieldChanged)
                        {
                            case ThresholdItemFieldChanged.FailOrFailMin:
                                // A switched-off minimum has no stored threshold, so the edit
                                // changes nothing.
                                if (opmMeasurement.Thresholds.Min is null) break;
                                // After the minimum changes, a lower maximum is raised to match:
                                // setting the minimum to 3 with a maximum of 2 makes both 3.
                                UpdatePx1Threshold(opmMeasurement.Thresholds.Min, failValue);
                                if (opmMeasurement.Thresholds.Max is not null)
                                {
                                    if (opmMeasurement.Thresholds.Max.Value < failValue && opmMeasurement.Thresholds.Max.Value is not null)
                                    {
                                        UpdatePx1Threshold(opmMeasurement.Thresholds.Max, failValue);
                                    }
                                }
                                measurement.TestFile.IsModified = returnResult= true;
                                break;
                            // Switching the minimum on recreates it at 0 dB, and switching it off
                            // removes it. If the maximum is negative, the new minimum is lowered
                            // to it, so a maximum of -1 gives a minimum of -1.
                            case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                                opmMeasurement.Thresholds.Min = isApplyCheck ? CreateNewThreshold(0) : null;
                                if (opmMeasurement.Thresholds.Max is not null)
                                {
                                    if (opmMeasurement.Thresholds.Max.Value is < 0 && opmMeasurement.Thresholds.Max.Value is not null)
                                    {
                                        UpdatePx1Threshold(opmMeasurement.Thresholds.Min, (double)opmMeasurement.Thresholds.Max.Value);
                                    }
                                }
                                measurement.TestFile.IsModified = returnResult = true;
                                break;
                            // Here the minimum is cleared outright, whatever the item's IsApply or
                            // fail value says.
                            case ThresholdItemFieldChanged.All:
                                opmMeasurement.Thresholds.Min = null;
                                measurement.TestFile.IsModified = returnResult = true;
                                break;
                        }
                    }
                    else if (thresholdItem.Name.Equals(Resource.MaximumLoss))
                    {

                        switch (e.FieldChanged)
                        {
                            case ThresholdItemFieldChanged.FailOrFailMin:
                                if (opmMeasurement.Thresholds.Max is null) break;
                                // This mirrors the minimum case: the new maximum pulls a higher
                                // minimum down, so a maximum of 1.5 with a minimum of 2 makes both
                                // 1.5.
                                UpdatePx1Threshold(opmMeasurement.Thresholds.Max, failValue);
                                if (opmMeasurement.Thresholds.Min is not null)
                                {
                                    if (opmMeasurement.Thresholds.Min.Value > failValue && opmMeasurement.Thresholds.Min.Value is not null)
                                    {
                                        UpdatePx1Threshold(opmMeasurement.Thresholds.Min, failValue);
                                    }
                                }
                                measurement.TestFile.IsModified = returnResult = true;
                                break;
                            case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
                                // Switching the maximum on recreates it at 2 dB and raises it to
                                // any higher existing minimum, so a minimum of 3.5 gives a maximum
                                // of 3.5; switching it off removes it.
                                opmMeasurement.Thresholds.Max = isApplyCheck ? CreateNewThreshold(2) : null;
                                if (opmMeasurement.Thresholds.Max is not null && opmMeasurement.Thresholds.Min is not null)
                                {
                                    if (opmMeasurement.Thresholds.Min.Value > 2 && opmMeasurement.Thresholds.Min.Value is not null)
                                    {
                                        UpdatePx1Threshold(opmMeasurement.Thresholds.Max, (double)opmMeasurement.Thresholds.Min.Value);
                                    }
                                }

                                measurement.TestFile.IsModified = returnResult = true;
                                break;
                            case ThresholdItemFieldChanged.All:
                                // Rebuilds the maximum from the IsApply flag and then writes the
                                // edited fail value into it when isApplyCheck is true; otherwise
                                // the maximum is left removed.
                                opmMeasurement.Thresholds.Max = isApplyCheck ? CreateNewThreshold(2) : null;
                                if (opmMeasurement.Thresholds.Max is not null)
                                    UpdatePx1Threshold(opmMeasurement.Thresholds.Max, failValue);
                                measurement.TestFile.IsModified = returnResult = true;
                                break;
                        }
                    }
                    opmMeasurement.Thresholds = opmMeasurement.Thresholds;
                }
            }
        }

        /// <summary>
        /// Builds a fresh dB threshold whose Value and formatted strings come from the same fail
        /// value.
        /// </summary>
        private static Threshold CreateNewThreshold(double failValue)
        {
            return new Threshold
                {
                    Value = failValue,
                    Unit = ReadingUnit.dB,
                    Formatted = GetFormattedValues(failValue),
                };
        }
        
        /// <summary>
        /// Value and Formatted are rewritten together so the stored text never disagrees with the
        /// number.
        /// </summary>
        private static void UpdatePx1Threshold(Threshold threshold, double failValue)
        {
            threshold.Value = failValue;
            threshold.Formatted = GetFormattedValues(failValue);
        }
        
        /// <summary>
        /// Log is the dB value to two decimals and Linear is the power ratio to three decimals; 3
        /// dB gives "3.00 dB" and "1.995 W/W".
        /// </summary>
        private static FormattedIntensity GetFormattedValues(double failValue)
        {
            return new FormattedIntensity
            {
                Log = $"{Math.Round(failValue, 2).ToString("0.00", CultureInfo.InvariantCulture)} dB",
                Linear = $"{Math.Round(ConvertDbToWPerW(failValue), 3).ToString("0.000", CultureInfo.InvariantCulture)} W/W"
            };
        }

        /// <summary>
        /// Converts decibels to a power ratio as 10^(dB/10): 0 dB gives 1 and -3 dB gives about
        /// 0.501.
        /// </summary>
        private static double ConvertDbToWPerW(double valueInDb)
        {
            return Math.Pow(10, valueInDb / 10);
        }
    }
}
