namespace Ralsanex.FastReporter.ProbePlug.FIPAndOtdrTables
{
    /// <summary>
    /// OLM tables of a combined OLM and probe report; the probe plug-in fills dummy identifiers in them.
    /// </summary>
    public enum OlmTables
    {
        OlmGeneralInformation,
        OlmMeasurementInformation,
        OlmElementTable,
        OlmResults,
        OlmThresholds,
        CustomIdentification,
    }
}
