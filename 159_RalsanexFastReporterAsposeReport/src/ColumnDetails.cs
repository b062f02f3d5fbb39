/*
 * Holds how one spreadsheet column maps to a table column, with prefix and suffix text and its row
 * and column positions.
 */
namespace Ralsanex.FastReporter.AsposeReports
{
    internal sealed class ColumnDetails
    {
        public string ExcelColumnName { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        /// <summary>
        /// Starts at -1, as RowNumber does, so a position never set reads -1, not 0.
        /// </summary>
        public int ColumnNumber { get; set; } = -1;
        public int RowNumber { get; set; } = -1;
        public int GroupRowNumber { get; set; }
    }
}
