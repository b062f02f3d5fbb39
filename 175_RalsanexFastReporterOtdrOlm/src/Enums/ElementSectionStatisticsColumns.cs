namespace Ralsanex.FastReporter.OtdrOlm.Enums
{
    /// <summary>
    /// The names of the statistics columns of the element and section table (OtdrOlmElementTable adds them under these
    /// names; the OTDR/OLM element grid, 176, jumps from a minimum or maximum cell to the element it comes from).
    /// </summary>
    public enum ElementSectionStatisticsColumns
    {
        Statistics_Splice_Minimum,
        Statistics_Splice_Maximum,
        Statistics_Splice_Average,
        Statistics_Connector_Minimum,
        Statistics_Connector_Maximum,
        Statistics_Connector_Average,
        Statistics_Section_Minimum,
        Statistics_Section_Maximum,
        Statistics_Section_Average
    }
}
