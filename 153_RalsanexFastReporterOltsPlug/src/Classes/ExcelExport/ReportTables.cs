namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    /// <summary>
    /// Names of the names of the tables of an Excel report template that the OLTS plug-in fills, as the Excel report builder (ExcelReports) reads them.
    /// </summary>
    internal static class ReportTables
    {
        internal const string CustomIdentifiers = "CustomIdentifiers";
        internal const string Identification = "Identification";
        internal const string MatchedFilesDetails = "MatchedFilesDetails";
        internal const string OLTSFiberDetails = "OLTSFiberDetails";
        internal const string OLTSGraph = "OLTSGraph";
        internal const string OLTSLinkDefinition = "OLTSLinkDefinition";
        internal const string OLTSSettings = "OLTSSettings";
        internal const string OLTSSummary = "OLTSSummary";
        internal const string OLTSTable = "OLTSTable";
        internal const string OLTSThresholds = "OLTSThresholds";
        internal const string OLTSThresholdsStatus = "OLTSThresholdsStatus";
    }
}
