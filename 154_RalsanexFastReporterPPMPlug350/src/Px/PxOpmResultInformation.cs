/*
 * Fills an OPM result table with one row per PX1 measurement wavelength. Each row holds the
 * identifiers from the measurement window, the wavelength without "nm", the ITU channel, the
 * application name and the modulation. It also holds the Live, Min and Max power values, each with
 * its verdict. If the measurement's reader object is not OpmData, the table comes back unchanged.
 */
using Ralsanex.FastReporter.ContractLayer;
using System.Linq;
using Enums = Ralsanex.Optical.PX1OpmConverter.PX1.Enums;
using Resource = Ralsanex.FastReporter.Common.Properties.Resources;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.Olts.OPM;

namespace Ralsanex.FastReporter.PPMPlug350.Px
{
    internal static class PxOpmResultInformation
    {
        public static ResultDataTable FillOpmResultTable(ResultDataTable opmResultTable, IMeasurement measurement)
        {
            var opmData = measurement.MeasurementReaderObject as Optical.PX1OpmConverter.PX1.OpmData;
            if (opmData == null)
                return opmResultTable;

            foreach (var opmMeasurement in opmData.Measurements)
            {
                var resultRow = opmResultTable.NewRow();
                // Relies on MeasurementWindowInfo already being built, because the identifiers are
                // copied from its id fields.
                resultRow[Properties.Resource.IDENTIFIERS] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value;
                // A formatted length such as "1550 nm" becomes "1550" once the culture decimal
                // point is adjusted and "nm" is stripped.
                resultRow[Properties.Resource.Wavelength] = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(opmMeasurement.Wavelength.Formatted.Length).Replace("nm", string.Empty).Trim();
                // Splits the wavelength name into an ITU channel and an application name, which
                // fill the next two columns.
                PxFileProcessing.GetItuChannelAndAppName(opmMeasurement.Wavelength.Name, out string ituChannel, out string appName);
                resultRow[Properties.Resource.ItuChannel] = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(ituChannel);
                resultRow[Resource.Technology] = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(appName);
                resultRow[Properties.Resource.Modulation] = PxFileProcessing.GetModulationValue(opmData);

                // A reading kind missing from this measurement yields an empty power value and a
                // verdict converted from Unknown.
                resultRow[Properties.Resource.Power] = FillReadingData(opmMeasurement, Enums.ReadingKind.Live, out var nominalStatus);
                resultRow["PowerStatus"] = PxFileProcessing.GetVerdict(nominalStatus);

                resultRow[Properties.Resource.MinPowerReading] = FillReadingData(opmMeasurement, Enums.ReadingKind.Min, out var minimalStatus);
                resultRow["MinPowerStatus"] = PxFileProcessing.GetVerdict(minimalStatus);

                resultRow[Properties.Resource.MaxPowerReading] = FillReadingData(opmMeasurement, Enums.ReadingKind.Max, out var maximaStatus);
                resultRow["MaxPowerStatus"] = PxFileProcessing.GetVerdict(maximaStatus);

                opmResultTable.Rows.Add(resultRow);
            }

            return opmResultTable;
        }


        /// <summary>
        /// Takes the first reading of the requested kind and ignores later readings of the same
        /// kind. The status starts as Unknown, so the out value is set even when no reading
        /// matches.
        /// </summary>
        private static string FillReadingData(Optical.PX1OpmConverter.PX1.OpmMeasurement opmMeasurement, Enums.ReadingKind readingKind, out Enums.ResultStatus status)
        {
            status = Enums.ResultStatus.Unknown;
            var power = opmMeasurement.Readings.FirstOrDefault(r => r.Kind == readingKind);
            if (power == null)
                return string.Empty;

            status = power.Status;
            return PxPowerFileProcessing.GetPowerValue(power);
        }
    }
}
