namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    /// <summary>
    /// Names of the columns of the Identification table of an Excel report template, as the Excel report builder (ExcelReports) reads them.
    /// </summary>
    internal static class IdentificationTableColumns
    {
        internal const string CableID = "CableID";
        internal const string FiberID = "FiberID";
        internal const string Indentifiers = "Indentifiers";
        internal const string LocationA = "LocationA";
        internal const string LocationACalibrationDate = "LocationACalibrationDate";
        internal const string LocationAUnitModel = "LocationAUnitModel";
        internal const string LocationAUnitSerialNumber = "LocationAUnitSerialNumber";
        internal const string LocationB = "LocationB";
        internal const string LocationBCalibrationDate = "LocationBCalibrationDate";
        internal const string LocationBUnitModel = "LocationBUnitModel";
        internal const string LocationBUnitSerialNumber = "LocationBUnitSerialNumber";
    }
}
