/*
 * Builds maximum and minimum power threshold items for each relevant wavelength of an OFM
 * measurement and stores them under "OfmPowerThresholds", then writes user edits back into the OPM
 * threshold collection. Stored fail values are in mB and items show them in dBm, so building
 * converts mB to dB and updating converts dB back to mB. Edits are matched back by the measurement
 * identifier and by wavelength text from the current formatter. When a new maximum falls below the
 * minimum, or a new minimum rises above the maximum, the partner is set to the edited value.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Otdr;
using Ralsanex.Otdr.PowerValue;
using Ralsanex.Otdr.Threshold;
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Olm;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.FileProcessing;

namespace Ralsanex.FastReporter.Ofm.Thresholds
{
    internal static class PowerThresholdInformation
    {
        #region Public methods

        /// <summary>
        /// Builds OFM Power thresholds.
        /// </summary>
        /// <param name="ofmMeasurement">Measurement object.</param>
        /// <param name="powerThresholdCollection">Power threshold collection.</param>
        public static void BuildPowerThresholds(OfmMeasurement ofmMeasurement, OpmThresholdCollection powerThresholdCollection)
        {
            // Removing any earlier entry lets a repeated build replace the collection under this
            // key instead of adding a second one.
            if (ofmMeasurement.MeasurementThresholdsDictionary.ContainsKey("OfmPowerThresholds"))
            {
                ofmMeasurement.MeasurementThresholdsDictionary.Remove("OfmPowerThresholds");
            }

            var thresholdIdentifier = ofmMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue + ofmMeasurement.TestFile.FileName;
            var ofmPowerThresholds = new ThresholdItemCollection();
            // A direct cast, so a reader object that is not an OlmMeasurement throws
            // InvalidCastException here.
            var olmMeasurement = (OlmMeasurement)ofmMeasurement.MeasurementReaderObject;

            // Keeps only thresholds with a nonzero wavelength that also appears in the OPM
            // results, within 1e-8. Example: thresholds at 1310, 1550 and 0 with results only at
            // 1550 produce items for 1550 alone, maximum first, then minimum.
            foreach (var powerThreshold in powerThresholdCollection.Where(powerThreshold => powerThreshold.Wavelength != 0).Where(powerThreshold => olmMeasurement.OpmResults.Any(w => Math.Abs(w.Wavelength - powerThreshold.Wavelength) < 1e-8)))
            {
                ofmPowerThresholds.Add(BuildMaxPower(powerThreshold, thresholdIdentifier));
                ofmPowerThresholds.Add(BuildMinPower(powerThreshold, thresholdIdentifier));
            }

            ofmMeasurement.MeasurementThresholdsDictionary.Add("OfmPowerThresholds", ofmPowerThresholds);
        }

        /// <summary>
        /// Build min power object.
        /// </summary>
        /// <param name="powerThreshold">Power threshold values.</param>
        /// <param name="identifier">Current measurement identification.</param>
        /// <returns>ThresholdItem.</returns>
        private static ThresholdItem BuildMinPower(OpmThreshold powerThreshold, string identifier)
        {
            var name = Resources.MinimumPower;
            // Applicability defaults to true when there is no stored minimum power.
            var field = new Field(string.Empty, powerThreshold.MinimumPower?.Applicable ?? true, true);
            // A missing minimum, or a stored fail of exactly 0, is shown as the -45 dBm default;
            // any other value is converted from mB to dB.
            var failValueToConvert = powerThreshold.MinimumPower == null || powerThreshold.MinimumPower.Fail == 0 ? -45d : Kernos.Convert.ToUnit(powerThreshold.MinimumPower.Fail, Kernos.Unit.mB, Kernos.Unit.dB);
            // The field allows -60 to 30 dBm, with 2 significant digits and -45 as its default.
            var valueRangeField = new RangeField(string.Empty, string.Empty, failValueToConvert, "dBm", 2, -60d, 30d, -45d);
            // The wavelength is formatted by the current formatter and parsed back to a number;
            // UpdatePowerThresholds matches items by turning this number back into a string, so
            // the formatter's text has to survive that round trip.
            return ThresholdsInformation.CreateThresholdItem(name, field, valueRangeField, null, double.Parse(OtdrFormatter.CurrentFormatter.FormatWavelength(powerThreshold.Wavelength, false)), identifier);
        }

        /// <summary>
        /// Build the max power object.
        /// </summary>
        /// <param name="powerThreshold">The power threshold values.</param>
        /// <param name="identifier">Current measurement identification.</param>
        /// <returns>ThresholdItem.</returns>
        private static ThresholdItem BuildMaxPower(OpmThreshold powerThreshold, string identifier)
        {
            var name = Resources.MaximumPower;
            var field = new Field(string.Empty, powerThreshold.MaximumPower?.Applicable ?? true, true);
            // Same rule as the minimum, but a missing or zero maximum shows the 10 dBm default.
            var failValueToConvert = powerThreshold?.MaximumPower == null || powerThreshold.MaximumPower.Fail == 0 ? 10d : Kernos.Convert.ToUnit(powerThreshold.MaximumPower.Fail, Kernos.Unit.mB, Kernos.Unit.dB);
            var valueRangeField = new RangeField(string.Empty, string.Empty, failValueToConvert, "dBm", 2, -60d, 30d, 10d);
            return ThresholdsInformation.CreateThresholdItem(name, field, valueRangeField, null, double.Parse(OtdrFormatter.CurrentFormatter.FormatWavelength(powerThreshold.Wavelength, false)), identifier);
        }

        /// <summary>
        /// Update Ofm Power Threshold
        /// </summary>
        /// <param name="measurement">Measurement object</param>
        /// <param name="opmThresholds">Otdr Opm threholds holds the values from measurement.</param>
        /// <param name="modifiedThresholdItems">Indicates user set threholds.</param>
        public static void UpdatePowerThresholds(OfmMeasurement measurement, OpmThresholdCollection opmThresholds, ThresholdItemCollection modifiedThresholdItems)
        {
            // Each OPM threshold is tested against every edited item for this measurement, and
            // only the item with the matching wavelength text changes it.
            foreach (var basicThreshold in opmThresholds)
            {
                foreach (var thresholdItem in modifiedThresholdItems.Where(item => item.Identifier != null && ((string)item.Identifier).Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName)))
                {
                    if (thresholdItem.Name.Equals(Resources.MaximumPower))
                    {
                        // Compares the item's wavelength as a string with the formatter's text for
                        // this threshold, so a rounding or format difference means the edit is not
                        // applied.
                        if (thresholdItem.WaveLength.ToString().Equals(OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength, false)))
                        {
                            basicThreshold.MaximumPower = ThresholdsInformation.CreateIfThresholdValueIsNull(basicThreshold.MaximumPower);
                            // The edited dBm value is converted back to mB before it is stored,
                            // matching the unit used when the item was built.
                            ThresholdsInformation.UpdateThresholdItem(basicThreshold.MaximumPower, (bool)thresholdItem.IsApply.Value, Kernos.Convert.ToUnit((double)thresholdItem.FailValue.Value, Kernos.Unit.dB, Kernos.Unit.mB));

                            // Both values are compared in mB; a new maximum below the minimum
                            // lowers the minimum to it, keeping the minimum's applicability.
                            if (!(basicThreshold.MaximumPower.Fail >= basicThreshold.MinimumPower.Fail))
                            {
                                basicThreshold.MinimumPower = ThresholdsInformation.CreateIfThresholdValueIsNull(basicThreshold.MinimumPower);
                                ThresholdsInformation.UpdateThresholdItem(basicThreshold.MinimumPower, basicThreshold.MinimumPower.Applicable, basicThreshold.MaximumPower.Fail);
                            }
                        }
                    }
                    else if (thresholdItem.Name.Equals(Resources.MinimumPower))
                    {
                        if (thresholdItem.WaveLength.ToString().Equals(OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength, false)))
                        {
                            basicThreshold.MinimumPower = ThresholdsInformation.CreateIfThresholdValueIsNull(basicThreshold.MinimumPower);
                            ThresholdsInformation.UpdateThresholdItem(basicThreshold.MinimumPower, (bool)thresholdItem.IsApply.Value, Kernos.Convert.ToUnit((double)thresholdItem.FailValue.Value, Kernos.Unit.dB, Kernos.Unit.mB));

                            // A new minimum above the maximum raises the maximum to the same mB
                            // value, keeping the maximum's own applicability.
                            if (!(basicThreshold.MinimumPower.Fail <= basicThreshold.MaximumPower.Fail))
                            {
                                basicThreshold.MaximumPower = ThresholdsInformation.CreateIfThresholdValueIsNull(basicThreshold.MaximumPower);
                                ThresholdsInformation.UpdateThresholdItem(basicThreshold.MaximumPower, basicThreshold.MaximumPower.Applicable, basicThreshold.MinimumPower.Fail);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
