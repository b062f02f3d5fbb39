using System.Collections.Generic;

namespace Ralsanex.FastReporter.AsposeReports
{
    /// <summary>
    /// One row of a template's "FilterDetails" table: the sheet, the block of cells (Range, split into Cell1 and
    /// Cell2 without dollar signs) that a filter expression selects rows for, the columns to sort by, the merge
    /// settings (MergeCellsBy column to the MergeCellsIn columns) and the number of header rows.
    /// </summary>
    internal sealed class FilterDetails
    {
        public string SheetName { get; set; }
        public string Range { get; set; }
        public string Cell1 { get; set; }
        public string Cell2 { get; set; }
        public string Filter { get; set; }
        public List<string> SortByColumns { get; set; } = new List<string>();
        public Dictionary<string, List<string>> MergeCells { get; set; } = new Dictionary<string, List<string>>();
        public int HeaderRows { get; set; }
    }
}
