namespace Ralsanex.FastReporter.OltsPlug.Px
{
    using System;
    using System.Data;
    using System.Linq;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.Olts;
    using Ralsanex.FastReporter.Olts.OPM;
    using Ralsanex.FastReporter.OltsPlug.Properties;
    using Ralsanex.Optical.PX1OpmConverter.PX1;
    using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;
    using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

    /// <summary>
    /// Provides result information for Px Dataframes
    /// </summary>
    internal static class PxLossResultInformation
    {
        /// <summary>
        /// Fills Opm Result Table
        /// </summary>
        /// <param name="oltsDirectionalResultTable"> Contains result information to fill in a result table.</param>
        /// <param name="measurement">Contains information about the measurement.</param>
        /// <returns> The directional result data frame. </returns>
        public static ResultDataTable FillOltsDirectionalResultTable(ResultDataTable oltsDirectionalResultTable, IMeasurement measurement)
        {
            var opmData = measurement.MeasurementReaderObject as OpmData;
            foreach (OpmMeasurement measurements in opmData.Measurements)
            {
                // The null-conditional chain lets a missing wavelength give an empty value after
                // "nm" is stripped; if ReplaceCultureSpecificDecimalPoint passes null through, the
                // Replace call would fail instead.
                string wavelength = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(measurements?.Wavelength?.Formatted?.Length).Replace("nm", string.Empty).Trim();
                if (string.IsNullOrEmpty(wavelength))
                {
                    // A measurement without a wavelength is skipped, so later
                    // measurements with wavelengths still get rows.
                    continue;
                }

                DataRow row = oltsDirectionalResultTable.NewRow();

                // Data For Result Header
                row[Resource.Identifiers] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;

                // Filling up the raw data
                row[Resource.RT_WaveLength] = wavelength;
                // The ITU channel and application name are both derived from the wavelength name.
                PxFileProcessing.GetItuChannelAndAppName(measurements.Wavelength.Name, out string ituChannel, out string appName);
                row[Resource.RT_ItuChannel] = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(ituChannel);
                row[Resources.Technology] = appName;
                row[Resource.Modulation] = PxFileProcessing.GetModulationValue(opmData);
                var refReading = measurements.Readings.FirstOrDefault(r => r.Kind == ReadingKind.Live);
                // A missing reference loss shows "---", while missing min or max uncertainty
                // readings leave their cells empty.
                FillOpmReadingInformation(refReading, row, $"{Resource.Loss} ({Resource.Loss_PowerUnit})", "---");

                var minReading = measurements.Readings.FirstOrDefault(r => r.Kind == ReadingKind.Min);
                FillOpmReadingInformation(minReading, row, $"{Resource.RT_MinLoss} ({Resource.Loss_PowerUnit})", string.Empty);

                var maxReading = measurements.Readings.FirstOrDefault(r => r.Kind == ReadingKind.Max);
                FillOpmReadingInformation(maxReading, row, $"{Resource.RT_MaxLoss} ({Resource.Loss_PowerUnit})", string.Empty);

                // The reference power is written only when it is a finite number; NaN, infinity or
                // absence show "---". The "dBm" unit is stripped so the cell holds just the
                // number.
                if (measurements.Reference?.Value != null && !double.IsNaN(measurements.Reference.Value.Value) && !double.IsInfinity(measurements.Reference.Value.Value))
                {
                    row[Resource.RT_Ref] = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(measurements.Reference.Formatted.Log).Replace("dBm", string.Empty).Trim();
                }
                else
                {
                    row[Resource.RT_Ref] = "---";
                }

                // Missing readings count as Unknown in the verdict columns.
                row["lossab"] = PxFileProcessing.GetVerdict(refReading?.Status ?? ResultStatus.Unknown);
                row["minloss"] = PxFileProcessing.GetVerdict(minReading?.Status ?? ResultStatus.Unknown);
                row["maxloss"] = PxFileProcessing.GetVerdict(maxReading?.Status ?? ResultStatus.Unknown);
                oltsDirectionalResultTable.Rows.Add(row);
            }

            return oltsDirectionalResultTable;
        }

        /// <summary>
        /// Fills the specific OPM Reading information
        /// </summary>
        /// <param name="reading">OpmReading to be filled</param>
        /// <param name="dataRowResultTable">DataRow to be filled</param>
        /// <param name="columnName">Column Name where to fill in</param>
        /// <param name="emptyString">String to display if no reading was found</param>
        private static void FillOpmReadingInformation(OpmReading reading, DataRow dataRowResultTable, string columnName, string emptyString)
        {
            if (!string.IsNullOrEmpty(reading?.Formatted?.Log))
            {
                // The "dB" unit is stripped so the cell holds just the number, which matches the
                // unit already given in the column header.
                dataRowResultTable[columnName] = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(reading.Formatted.Log).Replace("dB", string.Empty).Trim();
            }
            else
            {
                dataRowResultTable[columnName] = emptyString;
            }
        }
    }
}
