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
        CancelOperation,
        // A starter report from a template the product ships (the OFM plug-in's, 172).
        KnownReportFromSystem,
        // The PPM/OPM plug-in's (154) starter report when it names no template (default report).
        Default = 201
    }
}
