namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    /// <summary>
    /// Names of the columns of the report tables that several tables share, as the Excel report builder (ExcelReports) reads them.
    /// </summary>
    internal static class ReportTableColumn
    {
        internal const string MeasurementType = "MeasurementType";
        internal const string Wavelength = "Wavelength";
    }
}
