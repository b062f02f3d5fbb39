namespace Ralsanex.FastReporter.ProbePlug.FIPAndOtdrTables
{
    /// <summary>
    /// Tables of a probe report's data set; a report whose table list names one of them gets the probe data.
    /// </summary>
    public enum ProbeReportTables
    {
        ProbeGeneralInformationTable,
        ProbeMeasurementTable,
        ProbeResultTable,
    }
}
