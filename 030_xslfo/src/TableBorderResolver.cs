internal partial class TableBorderResolver : TableElementBase {
    /// <summary>
    /// Header and footer are read again from the table on each resolve call.
    /// </summary>
    private TableHeader header;
    private TableFooter footer;
    /// <summary>
    /// Rebuilds the column map from the table's columns, keyed by column index. A later column with
    /// the same index replaces an earlier one, and a null table leaves the map empty.
    /// </summary>
    public override void init(PdfWriter rc, TableBlock table) {
        renderContext = rc;
        this.table = table;
        columns.Clear();
        if (table != null) {
            VisitableList tableColumns = table.getColumns();
            if (tableColumns != null) {
                foreach (TableColumnArea column in tableColumns) {
                    int index = column.GetColumnIndex();
                    columns[index] = column;
                }
            }
        }
    }
    /// <summary>
    /// Resets all eight slots of borderStates.
    /// </summary>
    private void ClearBorderStates() {
        for (int i = 0; i < 8; i++) {
            borderStates[i] = null;
        }
    }
    /// <summary>
    /// Works through the header, the bodies and then the footer, telling each whether it is the
    /// table's first part and its last. With a header, two bodies and no footer, the header is
    /// first but not last, the first body is neither, and the second body is last. The table's
    /// traits are computed first and tagged with owner code 4. ResolveBody tags bodies with 3, rows
    /// with 1 and cells with 0.
    /// </summary>
    public override void resolve() {
        VisitableList bodies = table.GetRows();
        table.setBorderSuppressed(true);
        table.calculateTraitsRecursively(renderContext, table.parentTraits);
        CellBorders tableBorders = table.layoutTraits;
        tableBorders.SetOwner(4);
        header = table.GetHeader();
        footer = table.GetFooter();
        int bodyCount = 0;
        if (bodies != null) {
            bodyCount = bodies.Size();
        }
        if (header != null) {
            bool first = true;
            bool last = false;
            // The header is also the last part only when neither a body nor a footer follows it.
            if (bodyCount == 0 && footer == null) {
                last = true;
            }
            ResolveBody((TableBody)header, tableBorders, first, last);
        }
        if (bodies != null) {
            int index = 0;
            foreach (TableBody body in bodies) {
                bool first = index == 0;
                if (header != null) {
                    first = false;
                }
                bool last = index + 1 == bodyCount;
                if (footer != null) {
                    last = false;
                }
                ResolveBody(body, tableBorders, first, last);
                index++;
            }
        }
        if (footer != null) {
            bool last = true;
            bool first = false;
            // The footer is also the first part only when neither a header nor a body comes before
            // it.
            if (bodyCount == 0 && header == null) {
                first = true;
            }
            ResolveBody((TableBody)footer, tableBorders, first, last);
        }
        table.setBorderSuppressed(true);
    }
    /// <summary>
    /// Collapses the borders of one body, header or footer. The range from GetFootnotes holds the
    /// first and last row positions seen by the previous call. Comparing that range with the
    /// current positions decides which rows need resolving, and the range is then overwritten with
    /// the current positions. A null body, or one with no rows, does nothing.
    /// </summary>
    private void ResolveBody(TableBody body, CellBorders tableBorders, bool first, bool last) {
        if (body == null) {
            return;
        }
        RowList rows = body.GetRowList();
        if (rows == null || rows.GetCount() == 0) {
            return;
        }
        bool resolveAll = false;
        bool resolveFirst = false;
        bool resolveLast = false;
        bool resolveFrom = false;
        long fromPosition = 0L;
        LongRange resolved = body.GetFootnotes();
        long firstPosition = body.GetFirstRowPosition();
        long lastPosition = body.GetLastRowPosition();
        // No earlier pass, so every row is resolved.
        if (resolved == null) {
            resolveAll = true;
        } else if (resolved.RangeStart == firstPosition && resolved.RangeEnd == lastPosition) {
            if (firstPosition == lastPosition) {
                resolveAll = true;
            } else if (body.hasBeenSplit() && body.isContinuation()) {
                resolveFirst = true;
            } else if (body.hasBeenSplit() && body.hasContinuation()) {
                resolveLast = true;
            } else {
                return;
            }
        } else if (resolved.RangeStart != firstPosition && resolved.RangeEnd == lastPosition) {
            resolveFirst = true;
        } else if (resolved.RangeStart == firstPosition && resolved.RangeEnd < lastPosition) {
            resolveFrom = true;
            fromPosition = resolved.RangeEnd;
        } else if (resolved.RangeStart != firstPosition && resolved.RangeEnd != lastPosition) {
            resolveAll = true;
        } else if (resolved.RangeStart == firstPosition && resolved.RangeEnd > lastPosition) {
            resolveLast = true;
        } else {
            torbera.logging.Logger.getLogger().info("unexpected case in calculating borders to collapse");
            resolveAll = true;
        }
        if (resolved == null) {
            resolved = body.CreateFootnotes();
        }
        resolved.RangeStart = firstPosition;
        resolved.RangeEnd = lastPosition;
        body.setBorderSuppressed(true);
        int columnCount = table.GetColumnCount();
        int rowCount = rows.GetCount();
        TableRow[] rowArray = new TableRow[rowCount];
        // grid[row][column] holds the cell covering that slot, or null; the loop below fills it
        // from each row's cells, clipped to the body's rows and the table's columns.
        TableCell[][] grid = new TableCell[rowCount][];
        for (int i = 0; i < rowCount; i++) {
            grid[i] = new TableCell[columnCount];
        }
        ListNode node = rows.GetHeadNode();
        int rowIndex = 0;
        while (node != null && node.Value != null) {
            rowArray[rowIndex] = node.Value;
            foreach (TableCell cell in node.Value.GetCells()) {
                int firstColumn = cell.GetColumnIndex();
                int lastColumn = cell.GetLastColumnIndex();
                // A cell fills its row span and column range. A cell at columns 1–2 spanning two
                // rows from row 0 fills [0][1], [0][2], [1][1] and [1][2], and a later cell on the
                // same slot overwrites it.
                int endRow = rowIndex + cell.GetRowSpan();
                for (int r = rowIndex; r < endRow && r < rowCount; r++) {
                    for (int col = firstColumn; col <= lastColumn && col < columnCount; col++) {
                        grid[r][col] = cell;
                    }
                }
            }
            node = node.Next;
            rowIndex++;
        }
        CellBorders bodyBorders = body.layoutTraits;
        bodyBorders.SetOwner(3);
        for (rowIndex = 0; rowIndex < rowCount; rowIndex++) {
            TableRow row = rowArray[rowIndex];
            bool lastRow = rowIndex + 1 == rowCount;
            bool firstRow = rowIndex == 0;
            bool resolveRow = false;
            if (resolveAll) {
                resolveRow = true;
            } else if (firstRow && resolveFirst) {
                resolveRow = true;
            } else if (lastRow && resolveLast) {
                resolveRow = true;
            } else if (resolveFrom && row.GetSerialNumber() >= fromPosition) {
                resolveRow = true;
            }
            if (resolveRow) {
                row.setBorderSuppressed(true);
                CellBorders rowBorders = row.layoutTraits;
                rowBorders.SetOwner(1);
                bool grew = false;
                for (int column = 0; column < columnCount; column++) {
                    TableCell cell = grid[rowIndex][column];
                    if (cell != null) {
                        Orientation orientation = ReferenceOrientationHelper.GetRelativeOrientation(row, cell);
                        CellBorders cellBorders = cell.layoutTraits;
                        cellBorders.SetOwner(0);
                        bool isTableStart = false;
                        bool isCellStart = false;
                        // The before border is resolved only where a cell begins. That is the
                        // body's first row, which is also treated as the table start, or a slot
                        // below an empty one; anywhere else a cell covers the slot above.
                        if (rowIndex == 0) {
                            isCellStart = true;
                            isTableStart = true;
                        } else if (grid[rowIndex - 1][column] == null) {
                            isCellStart = true;
                        }
                        if (isCellStart) {
                            ResolveBeforeBorder(body, cell, first, isTableStart, tableBorders, bodyBorders, rowBorders, cellBorders, column, orientation);
                        }
                        // The after edge's pending width is read before and after
                        // ResolveAfterBorder; if it grows for any cell in the row, the row runs
                        // recalcBpdIfUnlocked once the row is done.
                        int widthBefore = cell.layoutTraits.AfterEdge.PendingBorders;
                        ResolveAfterBorder(cell, lastRow, last, rowIndex, column, tableBorders, bodyBorders, rowBorders, cellBorders, rowCount, grid, rowArray, orientation);
                        int widthAfter = cell.layoutTraits.AfterEdge.PendingBorders;
                        if (widthAfter > widthBefore) {
                            grew = true;
                        }
                        // Start borders are resolved only for column 0, while end borders are
                        // resolved for every column.
                        if (column == 0) {
                            ResolveStartBorder(cell, rowIndex, column, tableBorders, bodyBorders, rowBorders, cellBorders, rowCount, grid, rowArray, orientation);
                        }
                        ResolveEndBorder(cell, rowIndex, column, tableBorders, bodyBorders, rowBorders, cellBorders, rowCount, columnCount, grid, rowArray, orientation, row);
                    }
                }
                if (grew) {
                    row.recalcBpdIfUnlocked(renderContext);
                }
            }
        }
    }
    private VisitableList pendingCells = new VisitableList();
    /// <summary>
    /// Eight slots, cleared by ClearBorderStates.
    /// </summary>
    private RowBorderState[] borderStates = new RowBorderState[8];
    private VisitableList resolvedCells = new VisitableList();
    /// <summary>
    /// Maps a column index to its TableColumnArea; init fills it.
    /// </summary>
    private xslfo.collections.GenericMap columns = new xslfo.collections.GenericMap();
    public TableBorderResolver() {
    }
}
