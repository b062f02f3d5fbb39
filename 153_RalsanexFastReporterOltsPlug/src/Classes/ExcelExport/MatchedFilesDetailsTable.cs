namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    /// <summary>
    /// Names of the columns of the MatchedFilesDetails table of an Excel report template, as the Excel report builder (ExcelReports) reads them.
    /// </summary>
    internal static class MatchedFilesDetailsTable
    {
        internal const string Direction = "Direction";
        internal const string Wavelength = "Wavelength";
    }
}
