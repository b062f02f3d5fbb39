/*
 * Builds the power-threshold items for a PX OPM measurement. For each per-wavelength reading set
 * in the measurement's OpmData it makes one maximum-power item and one minimum-power item. Each
 * item holds a fail value taken from the file's own thresholds when present, otherwise a -45 dBm
 * or 10 dBm default converted to the formatter's power unit. Both items carry an identifier built
 * from the measurement id and the test file name. The shared PMFormatter.CurrentFormatter has its
 * PowerUnit overwritten for every wavelength, so the unit is left at whatever the last wavelength
 * set.
 */
using System;
using System.Linq;
using Ralsanex.FastReporter.Common.Ui;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos.Optical;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Kernos;
using Ralsanex.Optical.PX1OpmConverter.PX1;
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;
using Unit = Ralsanex.Kernos.Unit;
using Ralsanex.Optical;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.ProductManagement;
using Ralsanex.FastReporter.Olts;

namespace Ralsanex.FastReporter.PPMPlug350.Px
{
    /// <summary>
    /// Represents PX Opm Threshold Information.
    /// </summary>
    internal static class PxOpmThresholdInformation
    {
        /// <summary>
        /// Builds the threshold informartion.
        /// </summary>
        /// <returns></returns>
        public static ThresholdItemCollection BuildThresholdInformation(IMeasurement measurement)
        {
            // Convert to PX1 Opm Data object.
            var opmData = measurement.MeasurementReaderObject as OpmData;

            // Create new threshold item collection.
            var thresholdItemCollection = new ThresholdItemCollection();

            // The formatter is shared application-wide; changing PowerUnit below also affects any
            // later formatting done through it.
            var formatter = PMFormatter.CurrentFormatter;
            // Get each measurement from Px opm data, one measurement each wavelength.
            foreach (var opmMeasurement in opmData.Measurements)
            {
                // Get wavelength from opm measurement.
                var wavelength = System.Convert.ToDouble(opmMeasurement.Wavelength.Formatted.Length.Replace("nm", string.Empty).Trim(), System.Globalization.CultureInfo.InvariantCulture);

                // Get unit from Px opm measurement.
                var unit = opmMeasurement.Readings.FirstOrDefault().Unit == ReadingUnit.W ? Kernos.Unit.mA : Kernos.Unit.dBm;

                // This must run before the ToUnit calls below, because they convert into
                // formatter.PowerUnit.
                formatter.PowerUnit = OpmPpmFileProcessing.GetAppropriateUnitForFormatter(unit);
                //min defined threshold
                Unit measuredUnit;
                // Fallback when the file has no minimum threshold: -45 dBm in the formatter unit,
                // with the resulting unit captured in measuredUnit.
                var defaultValue = Kernos.Convert.ToUnit(-45d, Kernos.Unit.dBm, formatter.PowerUnit, out measuredUnit);
                // unitStr selects the branch below and may be replaced by the unit parsed from a
                // formatted string.
                var unitStr = measuredUnit.ToString();
                // The item is marked as applied only when the file actually stores a minimum
                // value.
                var isApply = opmMeasurement.Thresholds?.Min?.Value != null;
                if (isApply)
                {
                    // In the log unit the file's own log text is preferred, because it already
                    // carries the unit; the raw value is used as-is otherwise.
                    if (unitStr.Equals(Kernos.Unit.dBm.ToString()))
                    {
 
                        if (opmMeasurement.Thresholds?.Min?.Formatted?.Log != null)
                        {
                            // The decimal point is normalised first so parsing does not depend on
                            // the current culture; GetPowerAndUnit also replaces unitStr.
                            defaultValue = OpmPpmFileProcessing.GetPowerAndUnit(OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(opmMeasurement.Thresholds.Min.Formatted.Log), out unitStr);
                        }
                        else
                        {
                            defaultValue = opmMeasurement.Thresholds.Min.Value.Value;
                        }
                    }
                    else if (opmMeasurement.Thresholds?.Min?.Formatted?.Linear != null)
                    {
                        // For a non-dBm formatter unit the file's linear text is used when
                        // present.
                        defaultValue = OpmPpmFileProcessing.GetPowerAndUnit(OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(opmMeasurement.Thresholds.Min.Formatted.Linear), out unitStr);
                    }
                    else
                    {
                        // With no linear text the raw value is treated as dBm and converted, and
                        // unitStr follows the converted unit.
                        defaultValue = Kernos.Convert.ToUnit(opmMeasurement.Thresholds.Min.Value.Value, Kernos.Unit.dBm,formatter.PowerUnit,out measuredUnit);
                        unitStr = measuredUnit.ToString();
                    }
                }


                // Only the minimum is rounded: for example -30.456 becomes -30.46, while the
                // maximum below keeps full precision. The minimum item defaults to not applied and
                // the maximum item to applied.
                var minThresholdItem = CreateMinimumPowerThresholdItem(Resource.MinimumPower, string.Empty,  Math.Round(defaultValue, 2), isApply, false, unitStr, wavelength, -45d, measurement);
                minThresholdItem.UnitType = UnitType.PowerUnit;

                //max defined threshold
                defaultValue = Kernos.Convert.ToUnit(10d, Kernos.Unit.dBm, formatter.PowerUnit, out measuredUnit);
                unitStr = measuredUnit.ToString();
                // Same selection as for the minimum, but driven by Thresholds.Max and a 10 dBm
                // fallback.
                isApply = opmMeasurement.Thresholds?.Max?.Value != null;
                
                if (isApply)
                {
                    if (unitStr.Equals(Kernos.Unit.dBm.ToString()))
                    {

                        if (opmMeasurement.Thresholds?.Max?.Formatted?.Log != null)
                        {
                            defaultValue = OpmPpmFileProcessing.GetPowerAndUnit(OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(opmMeasurement.Thresholds.Max.Formatted.Log), out unitStr);
                        }
                        else
                        {
                            defaultValue = opmMeasurement.Thresholds.Max.Value.Value;
                        }
                    }
                    else if (opmMeasurement.Thresholds?.Max?.Formatted?.Linear != null)
                    {
                        defaultValue = OpmPpmFileProcessing.GetPowerAndUnit(OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(opmMeasurement.Thresholds.Max.Formatted.Linear), out unitStr);
                    }
                    else
                    {
                        defaultValue = Kernos.Convert.ToUnit(opmMeasurement.Thresholds.Max.Value.Value, Kernos.Unit.dBm,formatter.PowerUnit, out measuredUnit);
                        unitStr = measuredUnit.ToString();
                    }
                }

                var maxThresholdItem = CreateMaximumPowerThresholdItem(Resource.MaximumPower, string.Empty, defaultValue, isApply, true, unitStr, wavelength, 10d, measurement);
                maxThresholdItem.UnitType = UnitType.PowerUnit;
                // The maximum item is added before the minimum one, so each wavelength contributes
                // the pair in that order.
                thresholdItemCollection.Add(maxThresholdItem);

                // Add min threshold to threshold collection.                           
                thresholdItemCollection.Add(minThresholdItem);
            }

            return thresholdItemCollection;
        }
        /// <summary>
        /// Builds the editable minimum item from a range field and an "Is Apply" flag.
        /// </summary>
        private static ThresholdItem CreateMinimumPowerThresholdItem(string thresholdName, string preDefinedThresholdName,
            double failValue, bool isApply, bool defaultIsApply, string unit, double wavelength, double defaultValue, IMeasurement measurement)
        {

            var minValue = new RangeField("OPM Fail Minimum Power", failValue, unit, 2, -60d, 30d, defaultValue);
            // The threshold validator is attached so that edited values are checked through the
            // same OPM rule as the maximum field.
            minValue.ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator();

            var isApplyField = new Field("Is Apply", isApply, defaultIsApply);

            // The identifier joins the measurement id display value with the test file name, which
            // ties the item to this one measurement.
            return new ThresholdItem(thresholdName, preDefinedThresholdName, isApplyField, minValue, null,
                wavelength, ThresholdComparator.LessThen, ThresholdType.Basic, false, "nm")
            { Identifier = (measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName) };
        }

        /// <summary>
        /// Mirrors the minimum builder with the same numeric field arguments (2, -60, 30); only the
        /// field label and the default passed in differ.
        /// </summary>
        private static ThresholdItem CreateMaximumPowerThresholdItem(string thresholdName, string preDefinedThresholdName,
            double failValue, bool isApply, bool defaultIsApply, string unit, double wavelength, double defaultValue, IMeasurement measurement)
        {
            var maxValue = new RangeField("OPM Fail Maximum Power", failValue, unit, 2, -60d, 30d, defaultValue);
            maxValue.ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator();

            var isApplyField = new Field("Is Apply", isApply, defaultIsApply);

            return new ThresholdItem(thresholdName, preDefinedThresholdName, isApplyField, maxValue, null,
                wavelength, ThresholdComparator.LessThen, ThresholdType.Basic, false, "nm")
            { Identifier = (measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName) };
        }
    }
}
