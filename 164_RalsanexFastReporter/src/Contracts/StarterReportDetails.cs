using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// The report template a plug-in picks for a starter report, and why (its StarterReportType).
    /// </summary>
    public class StarterReportDetails
    {
        public StarterReportDetails(string filePath, StarterReportType reportType)
        {
            FilePath = filePath;
            ReportType = reportType;
        }

        public string FilePath { get; set; }
        public StarterReportType ReportType { get; set; }
    }
}
