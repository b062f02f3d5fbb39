/*
 * Derives auto-layout column widths for a table. Each column starts with a default maximum, widths
 * declared on table-column elements are applied, and cells from a limited number of header and
 * body rows are then measured. Three arrays indexed by zero-based column are shared between
 * InitialiseColumnWidths and ScanRows. maxWidths is an upper bound that fixed cell widths can only
 * lower, while minWidths and contentWidths grow to the largest minimum and the longest line
 * measured in auto-width cells. The header is scanned first, then each body in turn, with the body
 * row budget shrinking as rows are used.
 */
using xslfo;
using xslfo.properties;
using torbera.logging;
using System;
using System.Text;

internal class AutoColumnWidthCalculator: EqualColumnWidthCalculator
{
    /// <summary>
    /// Upper bound per zero-based column: starts at the default width, is set by a fixed
    /// table-column width, and during row scanning is only ever lowered.
    /// </summary>
    private int[] maxWidths;

    /// <summary>
    /// Lower bound per column, raised to a fixed table-column width or to the largest measured
    /// minimum content length.
    /// </summary>
    private int[] minWidths;

    /// <summary>
    /// Longest measured line per column from auto-width cells; it only grows, through Math.Max.
    /// </summary>
    private int[] contentWidths;

    /// <summary>
    /// When set, scanning stops early; it is checked after the header and after each body.
    /// </summary>
    private bool stopScanning;

    /// <summary>
    /// Fills the arrays in three passes: defaults for columnCount entries, widths declared on
    /// table-column elements, then cell measurements from header and body rows. Each array must
    /// hold at least columnCount entries.
    /// </summary>
    private void InitialiseColumnWidths(TableBlock table, int defaultWidth, int columnCount)
    {
        int ix;
        for (ix = 0; ix < columnCount; ix++)
        {
            maxWidths[ix] = defaultWidth;
        }

        VisitableList columns = table.getColumns();
        if (columns != null)
        {
            int currentIndex = 1;
            foreach (TableColumnArea column in columns)
            {
                // A column without property 202 takes the position after the previous one. With no
                // 202 at all the columns map to 1, 2, 3; if the first declares 3, the next one
                // falls to 4.
                int numColumnsRepeated = currentIndex;
                if (column.hasProperty(202))
                {
                    Property columnsRepeated = column.getProperty(202);
                    numColumnsRepeated = columnsRepeated.getInteger();
                }

                // Positions outside 1..columnCount are logged and treated as 1, so that column's
                // width lands on index 0.
                if (numColumnsRepeated < 1 || numColumnsRepeated > columnCount)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("fo:table-column").Append(" element has invalid ").Append(PropertyNames.Names[202]).Append(" attribute '").Append(numColumnsRepeated
                    ).Append("'");
                    Logger.getLogger().warning(sb.ToString());
                    numColumnsRepeated = 1;
                }

                int index = numColumnsRepeated - 1;
                if (column.isPropertySpecified(203))
                {
                    Property width = column.getProperty(203);
                    // A non-auto width pins the column: both min and max become its length
                    // resolved against the table.
                    if (width != null && !width.isAuto())
                    {
                        if (index >= 0 && index < minWidths.Length)
                        {
                            minWidths[index] = width.getMps(table);
                            maxWidths[index] = minWidths[index];
                        }
                    }
                }

                currentIndex = numColumnsRepeated + 1;
            }
        }

        // Header rows are scanned only if a positive header budget is configured, and they do not
        // count against the body budget.
        if (RenderingDefaults.AutoLayoutHeaderRowsToConsider > 0)
        {
            TableHeader tableHeader = table.GetHeader();
            if (tableHeader != null)
            {
                ScanRows(tableHeader, RenderingDefaults.AutoLayoutHeaderRowsToConsider);
            }
        }

        if (!stopScanning)
        {
            int rowsConsidered = 0;
            VisitableList tableBodyArray = table.GetRows();
            foreach (TableBody tableBody in tableBodyArray)
            {
                // Each body gets what is left of the body budget: with a budget of 10 and 6 rows
                // used by the first body, the next body may scan 4.
                rowsConsidered += ScanRows(tableBody, RenderingDefaults.AutoLayoutBodyRowsToConsider
                - rowsConsidered);
                if (rowsConsidered >= RenderingDefaults.AutoLayoutBodyRowsToConsider || stopScanning)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Measures up to maxRows rows of one body and returns how many it visited, which the caller
    /// subtracts from its budget.
    /// </summary>
    private int ScanRows(TableBody body, int maxRows)
    {
        int rowsConsidered = 0;
        for (ListNode node = body.GetRowList().GetHeadNode(); node != null; node = node.Next)
        {
            TableRow thisRow = node.Value;
            // The test is ">=", so at most maxRows rows are scanned. A budget of 0 scans no row.
            if (rowsConsidered >= maxRows)
            {
                break;
            }

            rowsConsidered++;
            VisitableList rowCells = thisRow.GetCells();
            foreach (TableCell aCell in rowCells)
            {
                int startColumnIndex = aCell.GetColumnIndex();
                int numColsSpanned = aCell.GetColumnSpan();
                // Only cells spanning at most one column contribute; cells with a wider span are
                // skipped.
                if (aCell.GetColumnSpan() <= 1)
                {
                    Property width = aCell.getProperty(101);
                    // For a compound width, its part 283 is used instead.
                    if (width is CompoundProperty)
                    {
                        width = width.@get(283);
                    }

                    // Auto width: the cell's content is measured, and the column keeps the largest
                    // longest-line length and the largest minimum length seen so far.
                    if (width.isAuto())
                    {
                        TextLengthInfo minmaxLength = new TextLengthInfo();
                        aCell.getLengthOfLongestLineForTableAutoFormat(minmaxLength);
                        contentWidths[startColumnIndex] = Math.Max(contentWidths[startColumnIndex], minmaxLength.MaxLength);
                        minWidths[startColumnIndex] = Math.Max(minWidths[startColumnIndex], minmaxLength.MinLength);
                    }
                    else if (!(width is CompoundProperty))
                    {
                        if (!width.isAuto())
                        {
                            // A fixed cell width lowers the column maximum only if it is smaller.
                            // A 50000 cap and a 40000 cell leave 40000; a 60000 cell leaves 50000.
                            int wid = width.getMps(body);
                            wid = wid / numColsSpanned;
                            for (int ix = 0; ix < numColsSpanned; ix++)
                            {
                                if (wid < maxWidths[startColumnIndex + ix])
                                {
                                    maxWidths[startColumnIndex + ix] = wid;
                                }
                            }
                        }
                        else
                        {
                            for (int ix = 0; ix < numColsSpanned; ix++)
                            {
                                // Reads parts 281 and 282 of the width and splits each evenly over
                                // the spanned columns, raising the minimum and lowering the
                                // maximum.
                                int propWid = width.@get(281).getMps(aCell);
                                propWid = propWid / numColsSpanned;
                                minWidths[startColumnIndex + ix] = Math.Max(minWidths[startColumnIndex + ix], propWid);
                                int maxWidth = width.@get(282).getMps(aCell);
                                maxWidth = maxWidth / numColsSpanned;
                                maxWidths[startColumnIndex + ix] = Math.Min(maxWidths[startColumnIndex + ix], maxWidth);
                            }
                        }
                    }

                    startColumnIndex += numColsSpanned;
                }
            }
        }

        return rowsConsidered;
    }
}
