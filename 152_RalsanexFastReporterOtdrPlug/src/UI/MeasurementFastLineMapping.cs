/*
 * Pairs a measurement and a wavelength string with the chart series drawn for it, and holds the
 * passed list itself, so additions made through FastLines change that list.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using Steema.TeeChart.Styles;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
	internal sealed class MeasurementFastLineMapping
	{
		public IMeasurement Measurement { get; }

		public string Wavelength { get; }
		public List<Series> FastLines { get; }

		public MeasurementFastLineMapping(IMeasurement measurement, string wavelength, List<Series> fastLines)
		{
			Measurement = measurement;
			Wavelength = wavelength;
			FastLines = fastLines;
		}
	}
}
