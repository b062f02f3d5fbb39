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
        // The PPM/OPM plug-in's (154) starter reports: one from a template it names, or none (default report).
        Custom = KnownReportFromSystem,
        Default = 201,
        // The FIP plug-in (158): a FIP-500 Excel template, one or several reports written, several already there, the dialog
        // cancelled, no report written.
        Fip500 = ExcelReportGeneration, Single = PdfReportGenerated, Multiple = MultiplePdfReportGenerated, MultipleExists = ExistingReports,
        Cancel = CancelOperation, NoFile = ErrorOccured
    }
}
