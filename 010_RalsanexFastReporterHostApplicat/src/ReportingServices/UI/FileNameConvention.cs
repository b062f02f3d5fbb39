/*
 * Builds a text label for a measurement from its test file name, measurement type and direction,
 * and separately joins its matching-info display values. Everything is read once in the
 * constructor; ToString then combines only Name, MeasurementType and Direction.
 */
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.UI
{
    internal class FileNameConvention
    {
        internal FileNameConvention(IMeasurement measurement)
        {
            Name = System.IO.Path.GetFileName(measurement.TestFile.FileName);
            MeasurementType = measurement.MeasurementType;
            // Direction stays empty for AB, so ToString then yields e.g. "a.rpt - Type -" once
            // Trim removes the trailing space.
            if (measurement.Direction != ContractLayer.Enums.MeasurementDirection.AB)
            {
                Direction = measurement.Direction.ToString();
            }
            Identifiers = GetIdentifiers(measurement);
        }
        internal string Direction { get; set; } = string.Empty;

        private static string GetIdentifiers(IMeasurement measurement)
        {
            string strIdentifiers = string.Empty;
            // Null fields and empty display values are skipped, and the rest are trimmed and
            // joined with "; ", so " X ", "", "Y" gives "X; Y".
            foreach (Field field in measurement.MatchingInfo)
            {
                if (field != null && !string.IsNullOrEmpty(field.DisplayValue))
                {
                    if (strIdentifiers == string.Empty)
                    {
                        strIdentifiers = field.DisplayValue.Trim();
                    }
                    else
                    {
                        strIdentifiers = strIdentifiers + "; " + field.DisplayValue.Trim();
                    }
                }
            }
            return strIdentifiers;
        }

        internal string MeasurementType { get; set; }

        internal string Name { get; set; }

        internal string Identifiers { get; set; }

        public override string ToString()
        {
            // FileName.rpt - Measurementname - da
            System.Text.StringBuilder sb = new System.Text.StringBuilder(string.Empty);
            sb.Append(Name);
            sb.Append(" - ");
            sb.Append(MeasurementType);
            sb.Append(" - ");
            sb.Append(Direction);
            return sb.ToString().Trim();
        }
    }
}
