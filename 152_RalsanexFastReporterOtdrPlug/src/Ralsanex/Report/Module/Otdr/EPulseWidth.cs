namespace Ralsanex.Report.Module.Otdr
{
    /// <summary>
    /// Where the OTDR report takes the pulse widths it lists from.
    /// </summary>
    public enum EPulseWidth
    {
        /// <summary>
        /// Every pulse width of the file's measurements.
        /// </summary>
        FromPacketsAll
    }
}
