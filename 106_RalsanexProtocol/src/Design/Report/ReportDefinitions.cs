namespace Ralsanex.Protocol.Design.Report
{
    /// <summary>
    /// Contains default report values.
    /// </summary>
    public static class ReportDefinitions
    {
        /// <summary>
        /// A const is compiled into every caller, so changing it needs callers rebuilt.
        /// </summary>
        public const string UNDEFINED = "";
    }
}
