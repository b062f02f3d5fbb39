using System.Data;

namespace Ralsanex.FastReporter.AsposeReports
{
    /// <summary>
    /// Row state checks for the report tables.
    /// </summary>
    internal static class DataRowExtensions
    {
        /// <summary>
        /// Whether the row was deleted from its table (or never belonged to one), so its values can no longer be read.
        /// </summary>
        internal static bool IsRowDeleted(this DataRow row)
        {
            return row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached;
        }
    }
}
