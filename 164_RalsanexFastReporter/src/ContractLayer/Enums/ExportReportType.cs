/*
 * Output formats for an exported report: Excel, Rpt or Pdf, numbered 0 to 2.
 */
namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    public enum ExportReportType
    {
        Excel,
        Rpt,
        Pdf
    }
}
