/*
 * Turns a PPM1 loss measurement into result-table rows, one for each wavelength entry in the
 * OpmResult. Each row carries the identifiers, wavelength, technology, a fixed downstream
 * direction and the modulation. It also holds the live, min and max loss values with their
 * verdicts, and the reference level. FillOpmReadingInformation writes a loss column only when that
 * reading has a formatted log text.
 */
using System.Data;
using System.Linq;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.Olts.PPM1;

namespace Ralsanex.FastReporter.OltsPlug.PPM1;

internal class Ppm1LossResultInformation
{
	public static ResultDataTable FillLossTable(IMeasurement measurement, ResultDataTable resultTable)
	{
		// The reader object must be an OpticalMeasurement wrapping an OpmResult, or the casts
		// throw; an empty Measurements array returns the table with no rows added.
		foreach (OpmMeasurement opmMeasurement in ((OpmResult)((OpticalMeasurement)measurement.MeasurementReaderObject).Measurement).OpmResultData.Measurements)
		{
			DataRow dataRow = resultTable.NewRow();
			dataRow[Resources.Identifiers] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value;
			// The formatted length is read as "number unit": "1310 nm" splits to "1310", which is
			// parsed with the invariant culture to 1310.0 and then written back with the current
			// culture's ToString.
			double wavelength = double.Parse(opmMeasurement.Wavelength.Formatted.Length.Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture);
			dataRow[Properties.Resource.RT_WaveLength] = wavelength.ToString();
			dataRow[Resources.Technology] = opmMeasurement.Wavelength.Name;
			dataRow[Resources.Direction] = Resources.Downstream;
			dataRow[Properties.Resource.Modulation] = opmMeasurement.Modulation.GetPpmModulationValue();
			// Each reading kind is looked up on its own, so a missing kind leaves both its value
			// column and its verdict column unset.
			Reading lossReading = opmMeasurement.Readings.FirstOrDefault((Reading r) => r.Kind == ReadingKind.Live);
			FillOpmReadingInformation(lossReading, dataRow, string.Format("{0} ({1})", Properties.Resource.Loss, Properties.Resource.Loss_PowerUnit));
			Reading minLossReading = opmMeasurement.Readings.FirstOrDefault((Reading r) => r.Kind == ReadingKind.Min);
			FillOpmReadingInformation(minLossReading, dataRow, string.Format("{0} ({1})", Properties.Resource.RT_MinLoss, Properties.Resource.Loss_PowerUnit));
			Reading maxLossReading = opmMeasurement.Readings.FirstOrDefault((Reading r) => r.Kind == ReadingKind.Max);
			FillOpmReadingInformation(maxLossReading, dataRow, string.Format("{0} ({1})", Properties.Resource.RT_MaxLoss, Properties.Resource.Loss_PowerUnit));
			// The reference is written only when it has a finite value, so NaN or infinity leaves
			// the column blank; the "dBm" unit is stripped so only the number remains.
			if (opmMeasurement.Reference?.Value.HasValue == true && !double.IsNaN(opmMeasurement.Reference.Value.Value) && !double.IsInfinity(opmMeasurement.Reference.Value.Value))
			{
				dataRow[Properties.Resource.RT_Ref] = opmMeasurement.Reference.Formatted.Log.ReplaceCultureSpecificDecimalPoint().Replace("dBm", string.Empty).Trim();
			}
			if (lossReading != null)
			{
				dataRow["lossab"] = lossReading.Status.ConvertVerdict();
			}
			if (minLossReading != null)
			{
				dataRow["minloss"] = minLossReading.Status.ConvertVerdict();
			}
			if (maxLossReading != null)
			{
				dataRow["maxloss"] = maxLossReading.Status.ConvertVerdict();
			}
			resultTable.Rows.Add(dataRow);
		}
		return resultTable;
	}

	private static void FillOpmReadingInformation(Reading reading, DataRow dr, string columnName)
	{
		if (!string.IsNullOrEmpty(reading?.Formatted?.Log))
		{
			// The "dB" unit is removed and the rest trimmed, so the cell holds only the number; a
			// null reading or an empty log text leaves the column untouched.
			dr[columnName] = reading.Formatted.Log.ReplaceCultureSpecificDecimalPoint().Replace("dB", string.Empty).Trim();
		}
	}
}
