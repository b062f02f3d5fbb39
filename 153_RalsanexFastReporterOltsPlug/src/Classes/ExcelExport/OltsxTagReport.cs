namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    /// <summary>
    /// Names of the OLTSX tags of an Excel report template, as the Excel report builder (ExcelReports) reads them.
    /// </summary>
    internal static class OltsxTagReport
    {
        internal const string Direction = "Direction";
        internal const string MeasurementPassFailStatus = "MeasurementPassFailStatus";
        internal const string StandardName = "StandardName";
        internal const string StandardStatus = "StandardStatus";
        internal const string TestType = "TestType";
    }
}
