/*
 * Maps each measurement and wavelength pair to its chart series, so the series can be looked up,
 * extended or removed, and a series can be traced back to its entry. Every lookup scans the list
 * in order. Adding and Contains match the measurement with == only, GetFastLines also accepts a
 * measurement with the same file name and id display value, and Remove matches on those two values
 * alone, across all wavelengths.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Steema.TeeChart.Styles;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
	internal sealed class MeasurementFastLineMappingCollection
	{
		readonly List<MeasurementFastLineMapping> measurementFastLineMappings = new List<MeasurementFastLineMapping>();

		public void Clear()
		{
			measurementFastLineMappings.Clear();
		}

		public void AddFastLine(IMeasurement measurement, string wavelength, Series fastLine)
		{
			AddFastLine(measurement, wavelength, new List<Series> { fastLine });
		}

		/// <summary>
		/// A matching entry gets the series appended to its own list. Otherwise the passed list
		/// becomes the new entry's list, so later changes the caller makes to it show here.
		/// </summary>
		public void AddFastLine(IMeasurement measurement, string wavelength, List<Series> fastLines)
		{
			var mapping = measurementFastLineMappings.FirstOrDefault(item => item.Measurement == measurement && item.Wavelength == wavelength);

			if (mapping != null)
			{
				mapping.FastLines.AddRange(fastLines);
			}
			else
			{
				measurementFastLineMappings.Add(new MeasurementFastLineMapping(measurement, wavelength, fastLines));
			}
		}

		public List<Series> GetFastLines(IMeasurement measurement, string wavelength) =>
			measurementFastLineMappings.FirstOrDefault(i => MatchMeasurements(i.Measurement, measurement) && i.Wavelength == wavelength)?.FastLines;

		public void Remove(IMeasurement measurement)
		{
			measurementFastLineMappings.RemoveAll(item => item.Measurement.TestFile.FileName == measurement.TestFile.FileName && item.Measurement.MeasurementWindowInfo.MeasurementId.DisplayValue == measurement.MeasurementWindowInfo.MeasurementId.DisplayValue);
		}

		public bool Contains(IMeasurement measurement, string wavelength) => measurementFastLineMappings.Any(item => item.Measurement == measurement && item.Wavelength == wavelength);

		/// <summary>
		/// Returns null when no entry holds the series.
		/// </summary>
		public MeasurementFastLineMapping FindMeasurement(Series fastLine) =>
			measurementFastLineMappings.FirstOrDefault(measurementFastLineMapping => measurementFastLineMapping.FastLines.Any(series => series == fastLine));

		static bool MatchMeasurements(IMeasurement measurement1, IMeasurement measurement2) =>
			measurement1 == measurement2 || (measurement1.TestFile.FileName == measurement2.TestFile.FileName && measurement1.MeasurementWindowInfo.MeasurementId.DisplayValue == measurement2.MeasurementWindowInfo.MeasurementId.DisplayValue);
	}
}
