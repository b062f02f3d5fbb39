namespace Ralsanex.Report.Module.Oltsx
{
    /// <summary>
    /// The forms an OLTS report is written in: a PDF report, the XML summary, or a CSV or text table.
    /// </summary>
    public enum ReportFormat
    {
        PDF,
        XML,
        CSV,
        TXT
    }
}
