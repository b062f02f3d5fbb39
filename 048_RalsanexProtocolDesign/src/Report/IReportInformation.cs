/*
 * Declares the descriptive text for a report as settable strings: header, title, file name, job
 * and circuit identifiers, contractor, customer and operator names, and a comment.
 */
namespace Ralsanex.Protocol.Design.Report
{
    // This interface is implemented for Report Information data interchange
    public interface IReportInformation
    {
        string ReportHeader { get; set; }
        string ReportTitle { get; set; }
        string ReportFileName { get; set; }
        string JobID { get; set; }
        string CircuitID { get; set; }
        string ContractorName { get; set; }
        string CustomerName { get; set; }
        string OperatorName { get; set; }
        string Comment { get; set; }
    }
}
