/*
 * Computes column widths for fixed table layout. A first pass over the table-column elements gives
 * each one a zero-based index, stores resolved fixed widths and collects proportional-column-width
 * columns. A second pass treats every slot still at zero as proportional, creating a
 * proportional-column-width(1) column where none exists. Fixed widths are subtracted from the
 * available width, and the rest is shared among proportional columns by their factors.
 */
using xslfo.properties;
using torbera.logging;
using System.Text;
using System;

internal class FixedColumnWidthCalculator: ColumnWidthCalculator {
    /// <summary>
    /// Group 1 captures the text inside the parentheses, e.g. 2 from proportional-column-width(2).
    /// </summary>
    private RegexMatcher proportionalPattern = new RegexMatcher("proportional-column-width\\((.*)\\)");

    public override int[] calcColumnWidthsImpl(PdfWriter rc, TableBlock table, int widthLessIndents, int colCount)
    {
        int availableWidth = widthLessIndents;
        VisitableList columns = table.getColumns();
        VisitableList fixedCols = new VisitableList();
        VisitableList propCols = new VisitableList();
        int[] widths = new int[colCount];
        int totalFixedWidths = 0;
        int currentIndex = 1;
        foreach (TableColumnArea tableCol in columns)
        {
            FormattingObject columnFO;
            columnFO = tableCol;
            Property pwidth = columnFO.getProperty(203);
            string width = pwidth.getString(columnFO);
            // The position defaults to the one after the previous column; property 202, when
            // present, overrides it.
            int numColumnsRepeated = currentIndex;
            if (columnFO.hasProperty(202))
            {
                Property columnsRepeated = columnFO.getProperty(202);
                numColumnsRepeated = columnsRepeated.getInteger();
            }

            // A column with no width string is logged, placed at position 1 and given the string
            // 3cm for the proportional test below.
            if (width == null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("fo:table-column").Append(" element has no ").Append(PropertyNames.Names[203]).Append(" attribute"
                );
                Logger.getLogger().warning(sb.ToString());
                numColumnsRepeated = 1;
                width = "3cm";
            }

            // Positions outside 1..colCount are logged and reset to 1.
            if (numColumnsRepeated < 1 || numColumnsRepeated > colCount)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("fo:table-column").Append(" element has invalid ").Append(PropertyNames.Names[202]).Append(" attribute '").Append(numColumnsRepeated
                ).Append("'");
                Logger.getLogger().warning(sb.ToString());
                numColumnsRepeated = 1;
            }

            // Stored on the column so the second pass and the final distribution can find its
            // slot.
            int zeroBase = numColumnsRepeated - 1;
            tableCol.SetColumnIndex(zeroBase);
            currentIndex = numColumnsRepeated + 1;
            // Proportional columns get no width here; they share the leftover space later.
            if (proportionalPattern.IsMatch(width))
            {
                propCols.Add(tableCol);
                continue;
            }

            Property widthProp = pwidth;
            int columnWidthInMps = widthProp.getMps(columnFO);
            totalFixedWidths += columnWidthInMps;
            widths[zeroBase] = columnWidthInMps;
            fixedCols.Add(tableCol);
        }

        // Any slot still at zero, including a fixed width that resolved to 0, becomes
        // proportional. An existing column at that index is added once; otherwise a synthetic
        // column with factor 1 is made.
        for (int ix = 0; ix < widths.Length; ix++)
        {
            if (widths[ix] > 0)
            {
                continue;
            }

            bool found = false;
            int index = ix;
            foreach (TableColumnArea tableCol in columns)
            {
                if (tableCol.GetColumnIndex() == index)
                {
                    if (!propCols.Contains(tableCol))
                    {
                        propCols.Add(tableCol);
                    }

                    found = true;
                    break;
                }
            }

            if (found)
            {
                continue;
            }

            TableColumnArea column = new TableColumnArea(rc);
            column.SetColumnIndex(index);
            propCols.Add(column);
            Property pw = rc.GetFontValueFactory().CreateWriterProperty(203);
            pw.setSpecified(rc, "proportional-column-width(1)");
            column.setProperty(203, pw);
        }

        // The overflow warning is issued only when the table is not already marked at page top,
        // and setting that mark prevents a repeat for the same table.
        if (totalFixedWidths > availableWidth)
        {
            if (!table.IsAtPageTop())
            {
                table.SetAtPageTop(true);
                Logger.getLogger().warning(table.getSourceLocation() + " fo:table element has fixed width fo:table-column attributes equalling '"
                + Math.Round(totalFixedWidths * 3.528e-05f, 4) + "cm', available space is only '"
                + Math.Round(availableWidth * 3.528e-05f, 4) + "cm'");
            }
        }

        // Negative when the fixed columns overflow; it is then taken as zero, so the proportional
        // columns get no width.
        int spaceLeft = availableWidth - totalFixedWidths;
        if (spaceLeft < 0 && propCols.Count > 0)
        {
            Logger.getLogger().warning("fo:table element has fixed width fo:table-column attributes equalling '" + totalFixedWidths
            + "', available space is only '" + availableWidth + "' and proportional width columns have no available space"
            );
            spaceLeft = 0;
        }

        // Each factor is parsed with Convert.ToInt32, so a value such as 1.5 throws, is logged as
        // severe and adds nothing to the total.
        if (propCols.Count > 0)
        {
            float totalProps = 0;
            foreach (TableColumnArea col in propCols)
            {
                string sProp = col.getProperty(203).getString(col);
                try
                {
                    string proportionStr = proportionalPattern.Match(sProp).GetGroup(0, 1);
                    int colwidthint = System.Convert.ToInt32(proportionStr);
                    col.SetColumnWidth(colwidthint);
                    totalProps += (float)colwidthint;
                }
                catch (Exception)
                {
                    Logger.getLogger().severe("Failed to extract column proportion from '" + sProp + "'"
                    );
                }
            }

            // Each proportional column gets factor divided by total of spaceLeft, truncated: 9000
            // shared by factors 1 and 2 gives 3000 and 6000.
            if (totalProps > 0)
            {
                foreach (TableColumnArea col in propCols)
                {
                    float currentProp = col.GetColumnWidth();
                    float portion = (float)currentProp / (float)totalProps;
                    widths[col.GetColumnIndex()] = (int)(portion * spaceLeft);
                }
            }
        }

        return widths;
    }
}
