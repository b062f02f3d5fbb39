namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    /// <summary>
    /// Names of the column names of the measurement result tables and of the report's variable keys, as the Excel report builder (ExcelReports) reads them.
    /// </summary>
    internal static class ColumnName
    {
        internal const string Apply = "Apply";
        internal const string Direction = "Direction";
        internal const string FullFileName = "FullFileName";
        internal const string OltsTablePage = "OltsTablePage";
        internal const string PassFailStatus = "PassFailStatus";
        internal const string UniqueFiberID = "UniqueFiberID";
        internal const string Wavelength = "Wavelength";
    }
}
