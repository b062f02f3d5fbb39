namespace Ralsanex.Report.Module.Oltsx
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Oltsx.Thresholds;

    /// <summary>
    /// The OLTS report as a table, one row a fiber and wavelength of each measure: comma separated (CSV) or tab
    /// separated (TXT), values as the validator formats them.
    /// </summary>
    public class OltsxReportCSVOrTXT
    {
        private readonly string separator;
        private readonly Unit distanceUnit;

        public OltsxReportCSVOrTXT(ReportFormat reportFormat, Unit distanceUnit)
        {
            this.separator = reportFormat == ReportFormat.CSV ? "," : "\t";
            this.distanceUnit = distanceUnit;
        }

        public void GenerateOneReport(MeasureCollection measures, string filePath)
        {
            var validator = OltsValidator.CurrentValidator;
            validator.DistanceUnit = distanceUnit;
            var text = new StringBuilder();
            AppendRow(text, "Measure", "Fiber", "Date", "Wavelength", "Loss A-B", "Loss B-A", "ORL A-B", "ORL B-A", "Power", "Length", "Status");
            foreach (Measure measure in measures)
            {
                var reportResults = new ReportResults();
                validator.ValidateMeasureForReport(measure, reportResults);
                foreach (ReportMeasureResults results in reportResults.MeasureResultsList)
                {
                    AppendFiber(text, results, results.Fiber1Results, "1");
                    AppendFiber(text, results, results.Fiber2Results, "2");
                }
            }
            File.WriteAllText(filePath, text.ToString(), Encoding.UTF8);
        }

        private void AppendFiber(StringBuilder text, ReportMeasureResults results, ReportFiberResults fiber, string fiberName)
        {
            if (fiber == null || fiber.Hidden)
            {
                return;
            }
            foreach (ReportResultsWavelength wavelength in fiber.Wavelengths)
            {
                AppendRow(text, results.Key, fiberName, results.DateTime.ToString(), wavelength.WavelengthText,
                          Text(wavelength.Loss, true), Text(wavelength.Loss, false), Text(wavelength.Orl, true), Text(wavelength.Orl, false),
                          Text(wavelength.ManualPower), Text(results.Length), (wavelength.LinkLoss != null ? wavelength.LinkLoss.PassFail : PassFail(wavelength.Loss)).ToString());
            }
        }

        private static Ralsanex.Oltsx.PassFail PassFail(ValueBidirResults results)
        {
            return results != null && results.ABResults != null ? results.ABResults.PassFail : Ralsanex.Oltsx.PassFail.Unknown;
        }

        private static string Text(ValueBidirResults results, bool ab)
        {
            return results == null ? string.Empty : Text(ab ? results.ABResults : results.BAResults);
        }

        private static string Text(ValueResults results)
        {
            return results == null ? string.Empty : results.ValueText;
        }

        private void AppendRow(StringBuilder text, params string[] cells)
        {
            var quoted = new List<string>();
            foreach (string cell in cells)
            {
                string value = cell ?? string.Empty;
                quoted.Add(value.Contains(separator) || value.Contains("\"") ? "\"" + value.Replace("\"", "\"\"") + "\"" : value);
            }
            text.AppendLine(string.Join(separator, quoted));
        }
    }
}
