/// <summary>
/// The collapsing-border rules (XSL 1.1 section 6.7.10, after CSS2 17.6.2) used by resolve():
/// for each cell edge the candidate borders of the cell, its row, body, column and the table
/// that meet on that edge are compared and the winner is kept on the cell's edge. The
/// neighbouring cell that shares the edge gets a zero width there so the edge is drawn once.
/// </summary>
internal partial class TableBorderResolver {
    // Style precedence when widths are equal, strongest first: double, solid, dashed, dotted,
    // ridge, outset, groove, inset; none is weakest.
    private static int StyleRank(BorderStyle style) {
        switch (style) {
            case BorderStyle.Double: return 8;
            case BorderStyle.Solid: return 7;
            case BorderStyle.Dashed: return 6;
            case BorderStyle.Dotted: return 5;
            case BorderStyle.Ridge: return 4;
            case BorderStyle.Outset: return 3;
            case BorderStyle.Groove: return 2;
            case BorderStyle.Inset: return 1;
            default: return 0;
        }
    }

    // Owner precedence when width and style are equal: cell, row, body, column, table.
    private static int OwnerRank(ElementContext owner) {
        switch ((int)owner) {
            case ElementContext.Cell: return 5;
            case ElementContext.Row: return 4;
            case ElementContext.Body: return 3;
            case 2: return 2;
            default: return 1;
        }
    }

    /// <summary>Returns the border that wins between a and b (either may be null).</summary>
    internal static RowBorderState Stronger(RowBorderState a, RowBorderState b) {
        if (a == null) return b;
        if (b == null) return a;
        if (a.Style == BorderStyle.Hidden) return a;
        if (b.Style == BorderStyle.Hidden) return b;
        bool aNone = a.Style == BorderStyle.None || a.BorderWidth <= 0;
        bool bNone = b.Style == BorderStyle.None || b.BorderWidth <= 0;
        if (aNone && !bNone) return b;
        if (bNone) return a;
        if (a.BorderWidth != b.BorderWidth) return a.BorderWidth > b.BorderWidth ? a : b;
        int sa = StyleRank(a.Style), sb = StyleRank(b.Style);
        if (sa != sb) return sa > sb ? a : b;
        return OwnerRank(b.Owner) > OwnerRank(a.Owner) ? b : a;
    }

    private static void Apply(RowBorderState target, RowBorderState winner) {
        if (winner == null || winner == target) {
            return;
        }
        if (winner.Style == BorderStyle.Hidden || winner.Style == BorderStyle.None) {
            target.Style = winner.Style;
            target.BorderWidth = 0;
            target.PendingBorders = 0;
            return;
        }
        target.Style = winner.Style;
        target.BorderColor = winner.BorderColor;
        target.BorderWidth = winner.BorderWidth;
        target.PendingBorders = winner.BorderWidth;
    }

    private static void Suppress(RowBorderState edge) {
        edge.PendingBorders = 0;
        edge.BorderWidth = 0;
        edge.Style = BorderStyle.None;
    }

    private CellBorders ColumnBorders(int column) {
        TableColumnArea area = columns[column] as TableColumnArea;
        if (area == null || area.layoutTraits == null) {
            return null;
        }
        area.layoutTraits.SetOwner(2);
        return area.layoutTraits;
    }

    private void ResolveBeforeBorder(TableBody body, TableCell cell, bool firstBody, bool isTableStart, CellBorders tableBorders, CellBorders bodyBorders, CellBorders rowBorders, CellBorders cellBorders, int column, Orientation orientation) {
        RowBorderState winner = Stronger(cellBorders.BeforeEdge, rowBorders.BeforeEdge);
        if (isTableStart) {
            // The cell is in the first row of this body: the body's before edge meets it, and on
            // the first body the column's and the table's before edges do as well.
            winner = Stronger(winner, bodyBorders.BeforeEdge);
            if (firstBody) {
                CellBorders col = ColumnBorders(column);
                if (col != null) {
                    winner = Stronger(winner, col.BeforeEdge);
                }
                winner = Stronger(winner, tableBorders.BeforeEdge);
            }
        }
        Apply(cellBorders.BeforeEdge, winner);
    }

    private void ResolveAfterBorder(TableCell cell, bool lastRow, bool lastBody, int rowIndex, int column, CellBorders tableBorders, CellBorders bodyBorders, CellBorders rowBorders, CellBorders cellBorders, int rowCount, TableCell[][] grid, TableRow[] rowArray, Orientation orientation) {
        // A cell spanning rows is resolved on the row where it ends.
        if (!lastRow && rowIndex + 1 < rowCount && grid[rowIndex + 1][column] == cell) {
            return;
        }
        RowBorderState winner = Stronger(cellBorders.AfterEdge, rowBorders.AfterEdge);
        if (lastRow || rowIndex + 1 >= rowCount) {
            winner = Stronger(winner, bodyBorders.AfterEdge);
            if (lastBody) {
                CellBorders col = ColumnBorders(column);
                if (col != null) {
                    winner = Stronger(winner, col.AfterEdge);
                }
                winner = Stronger(winner, tableBorders.AfterEdge);
            }
            Apply(cellBorders.AfterEdge, winner);
            return;
        }
        TableCell below = grid[rowIndex + 1][column];
        TableRow nextRow = rowArray[rowIndex + 1];
        if (nextRow != null && nextRow.layoutTraits != null) {
            winner = Stronger(winner, nextRow.layoutTraits.BeforeEdge);
        }
        if (below != null && below.layoutTraits != null) {
            winner = Stronger(winner, below.layoutTraits.BeforeEdge);
            Apply(cellBorders.AfterEdge, winner);
            Suppress(below.layoutTraits.BeforeEdge);
        } else {
            Apply(cellBorders.AfterEdge, winner);
        }
    }

    private void ResolveStartBorder(TableCell cell, int rowIndex, int column, CellBorders tableBorders, CellBorders bodyBorders, CellBorders rowBorders, CellBorders cellBorders, int rowCount, TableCell[][] grid, TableRow[] rowArray, Orientation orientation) {
        // Called for the first column only: the cell's start edge is the table's start edge.
        RowBorderState winner = Stronger(cellBorders.StartEdge, rowBorders.StartEdge);
        winner = Stronger(winner, bodyBorders.StartEdge);
        CellBorders col = ColumnBorders(column);
        if (col != null) {
            winner = Stronger(winner, col.StartEdge);
        }
        winner = Stronger(winner, tableBorders.StartEdge);
        Apply(cellBorders.StartEdge, winner);
    }

    private void ResolveEndBorder(TableCell cell, int rowIndex, int column, CellBorders tableBorders, CellBorders bodyBorders, CellBorders rowBorders, CellBorders cellBorders, int rowCount, int columnCount, TableCell[][] grid, TableRow[] rowArray, Orientation orientation, TableRow row) {
        // A cell spanning columns is resolved at its last column.
        if (column + 1 < columnCount && grid[rowIndex][column + 1] == cell) {
            return;
        }
        RowBorderState winner = cellBorders.EndEdge;
        CellBorders col = ColumnBorders(column);
        if (col != null) {
            winner = Stronger(winner, col.EndEdge);
        }
        if (column + 1 >= columnCount) {
            winner = Stronger(winner, rowBorders.EndEdge);
            winner = Stronger(winner, bodyBorders.EndEdge);
            winner = Stronger(winner, tableBorders.EndEdge);
            Apply(cellBorders.EndEdge, winner);
            return;
        }
        TableCell next = grid[rowIndex][column + 1];
        CellBorders nextCol = ColumnBorders(column + 1);
        if (nextCol != null) {
            winner = Stronger(winner, nextCol.StartEdge);
        }
        if (next != null && next.layoutTraits != null) {
            winner = Stronger(winner, next.layoutTraits.StartEdge);
            Apply(cellBorders.EndEdge, winner);
            Suppress(next.layoutTraits.StartEdge);
        } else {
            Apply(cellBorders.EndEdge, winner);
        }
    }
}
