namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// Row counts of the report tables (the cable test type table has five rows, one per Row).
    /// </summary>
    public enum RowSize
    {
        Row_5 = 5
    }
}
