/*
 * Builds the editable minimum and maximum power threshold items for one optical power meter
 * measurement, two items per threshold entry or wavelength. When the result already carries a
 * threshold set, its stored values are read, and a missing Min or Max is filled in on the stored
 * entry. When it carries none, a new threshold set with default entries is written back into the
 * result. Defaults are -45 dBm minimum and 10 dBm maximum, except that a Ppm1Measurement takes its
 * defaults from a network standard table, looked up through the wavelength's name. Values are
 * converted into the unit chosen from the first reading.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.PPMPlug350.PPM1;
using Ralsanex.Kernos;

namespace Ralsanex.FastReporter.PPMPlug350.OPM
{
    internal static class OpmPowerThresholdInformation
    {
        /// <summary>
        /// Takes one of three paths. With no optical measurement it returns an empty collection.
        /// With no stored thresholds it builds items from the measured wavelengths. Otherwise it
        /// builds items from the stored thresholds, and for a Ppm1Measurement it first pads the
        /// stored thresholds.
        /// </summary>
        public static ThresholdItemCollection BuildThresholdInformation(IMeasurement measurement)
        {
            var thresholdInformation = new ThresholdItemCollection();

            var opmMeasurement = measurement.MeasurementReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement;
            var selectedPowerUnit = GetUnit(opmMeasurement);
            
            // The measurement id display text is followed directly by the file name, with no
            // separator. Every item built below carries this identifier.
            var identifier = measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName;
            // GetUnit has already run on a possibly null value; its null-conditional chain
            // tolerates a null measurement.
            if (opmMeasurement == null)
            {
                return thresholdInformation;
            }

            var opmResult = (OpmResult)opmMeasurement.Measurement;
            var thresholdSet = ((OpmResult)opmMeasurement.Measurement)?.OpmResultData?.ThresholdSet;
            // When the result has neither thresholds nor measurements, the collection is returned
            // empty.
            if (thresholdSet == null || thresholdSet.OpmThresholds == null)
            {
                var variableAvailableInPayload =
                    (opmMeasurement.Measurement as OpmResult)?.OpmResultData?.Measurements;

                if (variableAvailableInPayload == null)
                {
                    return thresholdInformation;
                }

                // Both helpers replace the result's ThresholdSet. A later call on the same
                // measurement therefore takes the stored-threshold path below.
                if (measurement is Ppm1Measurement)
                {
                    SetThresholdValueForPpm1(opmResult, thresholdInformation, selectedPowerUnit, identifier);
                }
                else
                {
                    SetThresholdValueForOpmMf(opmMeasurement, thresholdInformation, selectedPowerUnit, identifier);
                }

                return thresholdInformation;
            }

            var opmMeasurements = ((OpmResult)opmMeasurement.Measurement)?.OpmResultData?.Measurements;
            if (measurement is Ppm1Measurement)
            {
                // Only Ppm1 measurements are padded. For example, two stored thresholds and three
                // measurements make the array grow. For other measurement types, a wavelength
                // without a stored threshold gets no item.
                var thresholdCount = thresholdSet.OpmThresholds.Length;
                if (thresholdCount < opmMeasurements?.Length)
                {
                    thresholdSet.OpmThresholds = AddThresholdsInThresholdSet(opmMeasurements.Length,
                        opmMeasurements, thresholdSet,
                        opmResult, selectedPowerUnit);
                }
            }

            foreach (var opmThreshold in thresholdSet.OpmThresholds)
            {
                // Turns text such as "1310 nm" into 1310.0. Invariant culture keeps the decimal
                // point the same under every locale.
                var wavelength = System.Convert.ToDouble(
                    opmThreshold.Wavelength.Formatted.Length
                        .Replace("nm", string.Empty).Trim(),
                    CultureInfo.InvariantCulture);
                var defaultValueMin = -45.0;
                var defaultValueMax = 10.0;
                // For Ppm1, both defaults are overwritten from the network standard table. Other
                // types keep -45 and 10.
                if (measurement is Ppm1Measurement)
                {
                    GetMinMaxAsPerNetworkStandardsNetworkStandard(opmResult,
                        wavelength.ToString(CultureInfo.InvariantCulture), out defaultValueMin, out defaultValueMax);
                }

                // The last argument sets the default of "Is Apply" for the maximum item. It is
                // true only for a Ppm1 measurement whose subtype is PX1 or whose sup type is
                // Power. The minimum item takes the opposite default.
                CreateMinMaxPowerThreshold(thresholdInformation, opmThreshold, wavelength,
                    selectedPowerUnit, identifier, defaultValueMax, defaultValueMin,
                    measurement is Ppm1Measurement && (opmResult.SubType.Equals("PX1")
                                                       || OpmFileProcessing.GetSupType(opmMeasurement)
                                                           .Equals("Power"))
                );
            }

            return thresholdInformation;
        }

        /// <summary>
        /// Returns a new array sized to hold existing thresholds first, in their order, then one
        /// default entry per measured wavelength that has none.
        /// </summary>
        private static OpmThresholds[] AddThresholdsInThresholdSet(int measurementsCount,
            OpmMeasurement[] measurementsWavelength, ThresholdSet thresholdSet, OpmResult opticalMeasurementData,
            Unit unit)
        {
            // The size is the existing count plus the number of measurements whose
            // Wavelength.Value matches no stored threshold. Counting is per measurement, so two
            // measurements at the same uncovered wavelength give two new entries. Example:
            // thresholds at 1310 and 1550 with measurements at 1310, 1490 and 1625 give 2 + 2 = 4
            // slots.
            var opmThreshold = new OpmThresholds[thresholdSet.OpmThresholds.Length +
                measurementsWavelength.Count(m => !thresholdSet.OpmThresholds.Any(a =>
                    a.Wavelength.Value.Equals(m.Wavelength.Value)))];
            var arrayIncrement = 0;
            foreach (var thresholdValue in thresholdSet.OpmThresholds)
            {
                opmThreshold[arrayIncrement] = thresholdValue;
                arrayIncrement += 1;
            }

            foreach (var opmMeasurement in measurementsWavelength)
            {
                if (!thresholdSet.OpmThresholds.Any(a =>
                        a.Wavelength.Value.Equals(opmMeasurement.Wavelength.Value)))
                {
                    // Each new entry takes its limits from the network standard table. Its Min is
                    // marked applied and its Max is not. The wavelength name is copied from the
                    // measurement.
                    var thresholdData = GetThresholdValuesForOpmMfPpm(opmMeasurement.Wavelength.Formatted.Length,
                        opmMeasurement.Wavelength.Value, unit);
                    var minValue = 0.0;
                    var maxValue = 0.0;
                    GetMinMaxAsPerNetworkStandardsNetworkStandard(opticalMeasurementData,
                        opmMeasurement.Wavelength.Formatted.Length.Replace("nm", string.Empty).Trim(), out minValue, out maxValue);
                    thresholdData.Max = GetDefaultThresholdValues(maxValue);
                    thresholdData.Min = GetDefaultThresholdValues(minValue);
                    thresholdData.Min.Applied = true;
                    thresholdData.Wavelength.Name = opmMeasurement.Wavelength.Name;
                    opmThreshold[arrayIncrement] = thresholdData;
                    arrayIncrement += 1;
                }
            }

            return opmThreshold;
        }


        /// <summary>
        /// Returns the wavelength name of the measurement whose trimmed wavelength text equals the
        /// argument, or an empty string when there is none.
        /// </summary>
        private static string GetNetworkStandard(OpmResult opticalMeasurementData, string wavelength)
        {
            Dictionary<string, string> nwStandard = GetDefaultValuesForThresholds(opticalMeasurementData);
            string nwStd = string.Empty;
            foreach (var keyValue in
                nwStandard.Where(keyValue =>
                    keyValue.Key.Equals(wavelength)))
            {
                nwStd = keyValue.Value;
                break;
            }


            return nwStd;
        }

        private static void SetThresholdValueForOpmMf(OpticalMeasurement opticalMeasurement,
            ThresholdItemCollection powerThresholdItemCollection, Unit unit, string identifier)
        {
            var thresholdIndex = 0;
            var wavelength = string.Empty;
            var opmResult = (OpmResult)opticalMeasurement.Measurement;
            opmResult.OpmResultData.ThresholdSet = CreateThresholdSet(opticalMeasurement);
            // Where reads the captured wavelength lazily, and the loop body updates it, so only a
            // run of consecutive measurements with the same wavelength text is collapsed. Example:
            // 1310, 1310, 1550, 1310 visits 1310, 1550, 1310.
            foreach (var item in
                opmResult.OpmResultData.Measurements.Where(
                    data =>
                        !wavelength.Equals(data.Wavelength.Formatted.Length)))
            {
                wavelength = item.Wavelength.Formatted.Length;
                // Slots are filled in visit order into the array that CreateThresholdSet sized.
                opmResult.OpmResultData.ThresholdSet.OpmThresholds[thresholdIndex] =
                    GetThresholdValuesForOpmMfPpm(item.Wavelength.Formatted.Length, item.Wavelength.Value,
                        unit);
                // The item uses fixed 10 and -45 dBm defaults. Because false is passed, "Is Apply"
                // defaults to false for the maximum item and true for the minimum item.
                CreateMinMaxPowerThreshold(powerThresholdItemCollection, null,
                    System.Convert.ToDouble(wavelength.Replace("nm", string.Empty).Trim()), unit,
                    identifier, 10.0, -45.0, false);
                thresholdIndex += 1;
            }
        }
        
        
        private static Dictionary<string, string> GetDefaultValuesForThresholds(OpmResult opmResult)
        {
            // Keys are the trimmed wavelength text without "nm", and values are the wavelength
            // name or an empty string. Two measurements with the same key make ToDictionary throw
            // an ArgumentException.
            return opmResult.OpmResultData.Measurements.ToDictionary(
                measurement => measurement?.Wavelength.Formatted.Length.Replace("nm",
                    string.Empty).Trim(),
                measurement => measurement?.Wavelength?.Name ?? string.Empty
            );
        }

        private static ThresholdSet CreateThresholdSet(OpticalMeasurement opticalMeasurement)
        {
            var thresholdSet = new ThresholdSet();
            var opmResult = (OpmResult)opticalMeasurement.Measurement;
            // The length is the measurement count divided by 12 with integer division. For
            // example, 24 measurements give 2 slots and 11 give 0.
            thresholdSet.OpmThresholds = new OpmThresholds[
                opmResult.OpmResultData.Measurements.Length / 12];
            return thresholdSet;
        }

       
        private static Unit GetUnit(OpticalMeasurement opticalMeasurement)
        {
            // Chooses W only when the first reading of the first measurement is in W. Any other
            // unit, and missing data, ask the formatter for dBm.
            return OpmPpmFileProcessing.GetAppropriateUnitForFormatter(
                (opticalMeasurement?.Measurement as OpmResult)?.OpmResultData?.Measurements?.FirstOrDefault()?.Readings
                    ?.FirstOrDefault()?.Unit == ReadingUnit.W
                    ? Unit.W
                    : Unit.dBm);
        }

        private static void SetThresholdValueForPpm1(OpmResult opticalMeasurementData,
            ThresholdItemCollection powerThresholdItemCollection, Unit unit, string identifier)
        {
            // Keyed by the formatted wavelength text, so a duplicate text makes ToDictionary
            // throw.
            var wavelengthCollection = opticalMeasurementData
                .OpmResultData
                .Measurements
                .ToDictionary(
                    opmMeasurement => opmMeasurement.Wavelength.Formatted.Length,
                    opmMeasurement => opmMeasurement.Wavelength.Value
                );

            var index = 0;
            opticalMeasurementData.OpmResultData.ThresholdSet = new ThresholdSet
            {
                OpmThresholds = new OpmThresholds[wavelengthCollection.Count]
            };
            foreach (var keyValue in wavelengthCollection)
            {
                // The stored entry keeps the fixed -45 and 10 dBm defaults, while the item built
                // below uses the network-standard defaults.
                opticalMeasurementData.OpmResultData.ThresholdSet.OpmThresholds[index] =
                    GetThresholdValuesForOpmMfPpm(keyValue.Key, keyValue.Value, unit);
                var defaultValueMin = 0.0;
                var defaultValueMax = 0.0;
                GetMinMaxAsPerNetworkStandardsNetworkStandard(opticalMeasurementData,
                    keyValue.Key.Replace("nm", string.Empty).Trim(), out defaultValueMin,
                    out defaultValueMax);
                // A PX1 subtype makes "Is Apply" default to true for the maximum item and false
                // for the minimum item.
                CreateMinMaxPowerThreshold(powerThresholdItemCollection, null,
                    System.Convert.ToDouble(keyValue.Key.Replace("nm", string.Empty).Trim()),
                    unit, identifier,
                    defaultValueMax, defaultValueMin,
                    opticalMeasurementData.SubType.Equals("PX1"));
                index += 1;
            }
        }

        private static void GetMinMaxAsPerNetworkStandardsNetworkStandard(OpmResult opticalMeasurementData,
            string wavelength, out double defaultValueMin, out double defaultValueMax)
        {
            string networkStandard = GetNetworkStandard(opticalMeasurementData, wavelength);
            Dictionary<string, (double min, double max)> networkStandardDict =
                OpmPpmFileProcessing.NetworkStandardDictionary;
            // An unknown standard name, or any PX1 subtype, falls back to the entry keyed by the
            // empty string. A PX1 result therefore uses that one entry for every wavelength.
            if (!networkStandardDict.ContainsKey(networkStandard) ||
                opticalMeasurementData.SubType.Equals("PX1"))
            {
                networkStandard = String.Empty;
            }

            defaultValueMin = networkStandardDict[networkStandard].min;
            defaultValueMax = networkStandardDict[networkStandard].max;
        }

        private static OpmThresholds GetThresholdValuesForOpmMfPpm(string length, double? value,
            Unit unit)
        {
            var thresholdValues = new OpmThresholds();
            // The wavelength carries only its text and value. Callers that need the name set it
            // themselves.
            var wavelength = new Wavelength
            {
                Formatted = new FormattedWavelength { Length = length },
                Value = value
            };
            thresholdValues.Wavelength = wavelength;
            thresholdValues.Max = GetDefaultThresholdValues(10.0);
            thresholdValues.Min = GetDefaultThresholdValues(-45.0);
            return thresholdValues;
        }

        private static Com.Dorlerex.Models.Opm.Threshold GetDefaultThresholdValues(double defaultValue)
        {
            // The value stays in dBm, and the W conversion feeds only the Linear text. For
            // example, -45.0 gives the Log text "-45.00 dBm".
            var calculatedValue = Ralsanex.Kernos.Convert.ToUnit(defaultValue, Unit.dBm, Unit.W, out var calculatedUnit);
            var intensity = new FormattedIntensity
            {
                Log = defaultValue.ToString("0.00", CultureInfo.InvariantCulture) +
                      " dBm",
                Linear = calculatedValue.ToString("0.00", CultureInfo.InvariantCulture) + " " +
                         Ralsanex.Kernos.Convert.UnitToString((int)calculatedUnit)
            };
            // Applied starts as false. Callers set Min.Applied where it is needed.
            return new Com.Dorlerex.Models.Opm.Threshold
            {
                Value = defaultValue,
                Applied = false,
                Formatted = intensity,
                Unit = ReadingUnit.dBm
            };
        }

        private static void CreateMinMaxPowerThreshold(ThresholdItemCollection powerThresholdItemCollection,
            OpmThresholds opmThreshold,
            double? wavelength, Unit unit, string identifier, double defaultValueMax, double defaultValueMin,
            bool isPx1Measurement)
        {
            // The default is converted from dBm into the selected unit, and unitOfChoice holds
            // that unit's text. A stored Max replaces both the value and the text. A missing Max
            // is written into the threshold model, so later reads find it.
            var failValueMax = Ralsanex.Kernos.Convert.ToUnit(defaultValueMax, Unit.dBm, unit, out var unitMax);
            var unitOfChoice = Ralsanex.Kernos.Convert.UnitToString((int)unitMax);

            if (opmThreshold != null)
            {
                if (opmThreshold.Max == null)
                {
                    opmThreshold.Max = GetDefaultThresholdValues(defaultValueMax);
                }
                else
                {
                    failValueMax = ExtractFailValue(opmThreshold.Max, unit, ref unitOfChoice);
                }
            }

            // Same handling for the minimum: convert the default, then prefer the stored Min or
            // fill in a missing one.
            var failValueMin = Ralsanex.Kernos.Convert.ToUnit(defaultValueMin, Unit.dBm, unit, out var unitMin);
            var unitForDisplayMin = Ralsanex.Kernos.Convert.UnitToString((int)unitMin);

            if (opmThreshold != null)
            {
                if (opmThreshold.Min == null)
                {
                    opmThreshold.Min = GetDefaultThresholdValues(defaultValueMin);
                }
                else
                {
                    failValueMin = ExtractFailValue(opmThreshold.Min, unit, ref unitForDisplayMin);
                }
            }

            CreateMinMaxThresholdItem(powerThresholdItemCollection, opmThreshold, wavelength, failValueMax, failValueMin,
                unitOfChoice, unitForDisplayMin, identifier,defaultValueMin, defaultValueMax, isPx1Measurement);
        }

        private static void CreateMinMaxThresholdItem(ThresholdItemCollection powerThresholdItemCollection,
            OpmThresholds opmThreshold, double? wavelength, double failValueMax, double failValueMin,
            string unitForDisplayMax, string unitForDisplayMin, string identifier, double defaultValueMin, double defaultValueMax,
            bool isPx1Measurement)
        {
            // Both items share a range of -60 to 30 with 2 significant digits. The default value
            // passed here is the dBm default as given, while failValue is in the selected unit.
            powerThresholdItemCollection.Add(CreateThresholdItem(
                Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MaximumPower,
                wavelength, opmThreshold?.Max?.Applied ?? false, isPx1Measurement, 
                "OPM Fail Maximum Power", failValueMax,
                unitForDisplayMax, 2,
                -60.0, 30.0, 
                defaultValueMax, identifier));

            // The minimum item's default "Is Apply" is the inverse of the maximum item's.
            powerThresholdItemCollection.Add(CreateThresholdItem(
                Ralsanex.FastReporter.PPMPlug350.Properties.Resource.MinimumPower,
                wavelength,
                opmThreshold?.Min?.Applied ?? false, !isPx1Measurement, 
                "OPM Fail Minimum Power", failValueMin,
                unitForDisplayMin, 2,
                -60.0, 30.0, 
                defaultValueMin, identifier));
        }

        /// <summary>
        /// In dBm, it parses the Log text when present, and GetPowerAndUnit also sets the display
        /// unit. Otherwise it uses the raw Value and leaves the caller's unit text. In other units,
        /// it parses the Linear text, or else converts Value from dBm and sets the unit text from
        /// that conversion.
        /// </summary>
        private static double ExtractFailValue(Com.Dorlerex.Models.Opm.Threshold threshold, Unit unit, ref string unitForDisplay)
        {
            double failValue;
            if (unit == Unit.dBm)
            {
                failValue = !string.IsNullOrEmpty(threshold.Formatted?.Log)
                    ? OpmPpmFileProcessing.GetPowerAndUnit(threshold.Formatted.Log, out unitForDisplay)
                    : (double)threshold.Value;
            }
            else
            {
                if (!string.IsNullOrEmpty(threshold.Formatted?.Linear))
                {
                    failValue = OpmPpmFileProcessing.GetPowerAndUnit(threshold.Formatted.Linear, out unitForDisplay);
                }
                else
                {
                    failValue = Ralsanex.Kernos.Convert.ToUnit((double)threshold.Value, Unit.dBm, unit, out var convertedUnit);
                    unitForDisplay = Ralsanex.Kernos.Convert.UnitToString((int)convertedUnit);
                }
            }

            return failValue;
        }

        private static ThresholdItem CreateThresholdItem(string thresholdName, double? wavelength,
            bool isApply, bool defaultIsApply, string failFieldName, double failValue, string unit,
            ushort significantDigit, double failMinValue, double failMaxValue, double defaultFailValue,
            string identifier)
        {
            // The field's current value is isApply, and its default is defaultIsApply.
            var yesNoFieldApply = new Field("Is Apply", isApply, defaultIsApply);

            // The value is limited to failMinValue through failMaxValue and checked by the shared
            // power meter validator.
            var failField = new RangeField(failFieldName, failValue, unit, significantDigit, failMinValue,
                failMaxValue, defaultFailValue)
            {
                ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
            };

            const string toleranceChangedEventParameterThreshold = "nm";
            // The item uses the LessThen comparator and the Basic type, with "nm" passed as the
            // tolerance parameter.
            return new ThresholdItem(thresholdName, string.Empty, yesNoFieldApply, failField, null,
                wavelength, ThresholdComparator.LessThen, ThresholdType.Basic,
                false, toleranceChangedEventParameterThreshold)
            {
                UnitType = UnitType.PowerUnit,
                Identifier = identifier
            };
        }
    }
}
