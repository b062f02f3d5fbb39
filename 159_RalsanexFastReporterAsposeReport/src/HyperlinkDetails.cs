/*
 * Holds hyperlink settings for one sheet and tag: linked sheet names, the cells that carry links
 * with their text, and the primary column and back-link cell.
 */
using Aspose.Cells;

using System.Collections.Generic;

namespace Ralsanex.FastReporter.AsposeReports
{
    internal sealed class HyperlinkDetails
    {
        internal string SheetName { get; set; }
        internal string TagName { get; set; }
        internal Dictionary<string, string> LinkedSheetsMapping { get; } = new Dictionary<string, string>();
        internal Dictionary<Cell, string> HyperLinkCells { get; } = new Dictionary<Cell, string>();
        internal string LinkedSheetName { get; set; }
        internal string PrimaryColumn { get; set; }
        internal string BackLinkCell { get; set; }
    }
}
