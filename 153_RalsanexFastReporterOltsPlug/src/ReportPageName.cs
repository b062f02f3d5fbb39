namespace Ralsanex.FastReporter.OltsPlug
{
    /// <summary>
    /// Names of the OLTS result tab pages, as the result window finds them (their Name).
    /// </summary>
    internal enum ReportPageName
    {
        TablePage,
        OltsSummaryTabPage,
        iOltsTablePage,
    }
}
