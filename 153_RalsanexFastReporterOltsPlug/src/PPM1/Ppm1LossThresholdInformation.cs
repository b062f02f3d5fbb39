/*
 * Builds and updates PPM1 loss thresholds for each wavelength. SetThresholdValueForPpm1 replaces
 * the result's ThresholdSet with one OpmThresholds entry per wavelength and adds a matching
 * min/max ThresholdItem. It takes the defaults from the network-standard table, choosing the entry
 * by the wavelength's name. UpdatePpm1Thresholds passes a user edit on to the shared OPM PPM1
 * threshold logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.OPM;

namespace Ralsanex.FastReporter.OltsPlug.PPM1;

internal static class Ppm1LossThresholdInformation
{
	public static void UpdatePpm1Thresholds(ThresholdItemChangedEventArgs e, Com.Dorlerex.Models.Core.OpticalMeasurement opticalMeasurement, ThresholdItem thresholdItem, IMeasurement measurement, ref bool returnResult)
	{
		OpmResultData opmResultData = (opticalMeasurement.Measurement as OpmResult)?.OpmResultData;
		// When the measurement is not an OpmResult, the method returns and leaves returnResult
		// unchanged.
		if (opmResultData == null)
		{
			return;
		}
		// When no ThresholdSet is stored, the update works on a new, empty set.
		ThresholdSet thresholdSet = opmResultData.ThresholdSet ?? new ThresholdSet();
		OpmPpm1ThresholdInformation.UpdateOpmPpm1Thresholds(e, thresholdItem, measurement, out returnResult, thresholdSet);
	}

	internal static void SetThresholdValueForPpm1(OpmResult opticalMeasurementData, ThresholdItemCollection lossThresholdItemCollection, string identifier)
	{
		// Keys are wavelength labels without "nm" ("1310 nm" becomes "1310"), mapped to the
		// numeric wavelength; labels must be unique, because ToDictionary throws on a duplicate
		// key.
		Dictionary<string, double?> dictionary = opticalMeasurementData.OpmResultData.Measurements.ToDictionary((OpmMeasurement opmMeasurement) => opmMeasurement.Wavelength.Formatted.Length.Replace("nm", string.Empty).Trim(), (OpmMeasurement opmMeasurement) => opmMeasurement.Wavelength.Value);
		int index = 0;
		// Any existing ThresholdSet is discarded; index fills the new array's slots in the
		// dictionary's enumeration order.
		opticalMeasurementData.OpmResultData.ThresholdSet = new ThresholdSet
		{
			OpmThresholds = new OpmThresholds[dictionary.Count]
		};
		foreach (KeyValuePair<string, double?> item in dictionary)
		{
			GetMinMaxAsPerNetworkStandards(opticalMeasurementData, item.Key, out var defaultValueMin, out var defaultValueMax);
			opticalMeasurementData.OpmResultData.ThresholdSet.OpmThresholds[index] = GetThresholdValuesForPpm(item, defaultValueMin, defaultValueMax);
			// The key has no "nm" left, so "1490" converts to 1490.0 using the current culture.
			OpmLossThresholdInformation.CreateMinMaxThresholdItem(lossThresholdItemCollection, Convert.ToDouble(item.Key.Replace("nm", string.Empty).Trim()), null, defaultValueMin, defaultValueMax, identifier, false);
			index++;
		}
	}

	internal static void GetMinMaxAsPerNetworkStandards(OpmResult opticalMeasurementData, string wavelength, out double defaultValueMin, out double defaultValueMax)
	{
		string networkStandard = GetNetworkStandard(opticalMeasurementData, wavelength);
		Dictionary<string, (double, double)> networkStandardDictionary = OltsFileProcessing.NetworkStandardDictionary;
		// An unknown standard, or any PX1 subtype, falls back to the entry under the empty-string
		// key, which must be present or the lookups below throw.
		if (!networkStandardDictionary.ContainsKey(networkStandard) || opticalMeasurementData.SubType.Equals("PX1"))
		{
			networkStandard = string.Empty;
		}
		// Item1 is the default minimum and Item2 the default maximum.
		defaultValueMin = networkStandardDictionary[networkStandard].Item1;
		defaultValueMax = networkStandardDictionary[networkStandard].Item2;
	}

	private static string GetNetworkStandard(OpmResult opticalMeasurementData, string wavelength)
	{
		Dictionary<string, string> defaultValuesForThresholds = GetDefaultValuesForThresholds(opticalMeasurementData);
		string result = string.Empty;
		// Dictionary keys are unique, so at most one entry matches; when none does, the empty
		// string is returned.
		foreach (KeyValuePair<string, string> item in defaultValuesForThresholds.Where((KeyValuePair<string, string> keyValue) => keyValue.Key.Equals(wavelength)))
		{
			result = item.Value;
			break;
		}
		return result;
	}

	private static Dictionary<string, string> GetDefaultValuesForThresholds(OpmResult opmResult)
	{
		// Maps each wavelength label, without "nm", to the wavelength's name, or to an empty
		// string when it has no name.
		return opmResult.OpmResultData.Measurements.ToDictionary((OpmMeasurement measurement) => measurement?.Wavelength.Formatted.Length.Replace("nm", string.Empty).Trim(), (OpmMeasurement measurement) => measurement?.Wavelength?.Name ?? string.Empty);
	}

	private static OpmThresholds GetThresholdValuesForPpm(KeyValuePair<string, double?> wavelengthKeyValuePair, double defaultValueMin, double defaultValueMax)
	{
		OpmThresholds opmThresholds = new OpmThresholds();
		Wavelength wavelength = new Wavelength
		{
			Formatted = new FormattedWavelength
			{
				Length = wavelengthKeyValuePair.Key
			},
			Value = wavelengthKeyValuePair.Value
		};
		// The maximum is passed ahead of the minimum in this call.
		OpmPpm1ThresholdInformation.GetThresholdValuesForOpmPpm(opmThresholds, wavelength, defaultValueMax, defaultValueMin, false);
		return opmThresholds;
	}
}
