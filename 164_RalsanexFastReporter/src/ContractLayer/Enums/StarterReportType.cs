namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Outcome of generating a starter report.
    /// </summary>
    public enum StarterReportType
    {
        ExcelReportGeneration,
        PdfReportGenerated,
        MultiplePdfReportGenerated,
        ErrorOccured,
        TemplateNotFound,
        ExistingReports,
        CancelOperation
    }
}
