/*
 * Keeps a table section's rows in a linked RowList, in document order, and drives their layout.
 * Rows arrive through add or InsertRow, and UpdateRowSpans tracks cells that span several rows.
 * Traits, positioning, offsets and footnote collection all walk the rows from the head node. Block
 * size is the sum of the row sizes. For pagination, SplitForPage clones this body with an empty
 * row list, moves the rows that fit the page's room into that copy and leaves the rest here.
 * CreateContinuation does the reverse and moves trailing rows into a new copy. Several walks stop
 * early at a row whose yPosition is negative while overflow checks are on.
 */
using System;
using System.Collections;

using torbera;
using torbera.logging;

internal class TableBody : BlockBox, IBordered, System.ICloneable, IWriterProvider, IVisitable
{

    /// <summary>
    /// Set by CreateFootnotes. In copies it is replaced by the result of LongRange.Clone, or by a
    /// new LongRange built from it in initialiseHead.
    /// </summary>
    private LongRange footnoteRange;
    /// <summary>
    /// When false, IsRowAbovePage and IsRowFarAbovePage return false for every row, so no row walk
    /// stops early. positionChildBlocks also skips its own early stop.
    /// </summary>
    private bool overflowCheckEnabled = true;
    private int maxRowsBeforeRendering;
    /// <summary>
    /// Rows head first; every walk in this class starts at GetHeadNode and follows Next.
    /// </summary>
    private RowList rows = new RowList();
    /// <summary>
    /// Read only by Clone: when false the copy gets a new empty RowList instead of a clone of rows.
    /// CreateContinuation and SplitForPage set it false just around their Clone call and then set
    /// it true on both objects.
    /// </summary>
    private bool cloneRows = true;
    /// <summary>
    /// RowSpanEntry items for spans still reaching rows not yet added; created by UpdateRowSpans on
    /// the first spanning cell, so it stays null until then.
    /// </summary>
    private VisitableList rowSpans;
    /// <summary>
    /// The LayoutState from the most recent positionChildBlocks call; TableHeaderOrFooter uses it
    /// to position its rows again after inserting retrieved rows.
    /// </summary>
    protected LayoutState positionContext;

    public TableBody(PdfWriter rc) : base(rc)
    {
        // Starting row limit from the user agent; RaiseRowLimit raises it by 100 each call.
        maxRowsBeforeRendering = rc.GetUserAgent().MaxRowsInTableBeforeRendering;
    }

    /// <summary>
    /// Starts from the base shallow clone, then replaces footnoteRange, rowSpans and rows with the
    /// results of their own Clone methods. rows is instead replaced by an empty list when cloneRows
    /// is false.
    /// </summary>
    public override object Clone()
    {
        TableBody copy = (TableBody)base.Clone();
        if (null != footnoteRange)
        {
            copy.footnoteRange = (LongRange)footnoteRange.Clone();
        }
        if (null != rowSpans)
        {
            copy.rowSpans = (VisitableList)this.rowSpans.Clone();
        }
        if (null != rows)
        {
            if (cloneRows)
            {
                copy.rows = (RowList)rows.Clone();
            }
            else
            {
                copy.rows = new RowList();
            }
        }
        return copy;
    }

    /// <summary>
    /// True only for a row with negative yPosition. It returns false whenever overflow checks are
    /// off or the user agent's LogOverflow is set, and callers then walk every row.
    /// </summary>
    private bool IsRowAbovePage(PdfWriter rc, TableRow row)
    {
        if (!this.overflowCheckEnabled)
        {
            return false;
        }
        else if (rc.GetUserAgent().LogOverflow)
        {
            return false;
        }
        else
        {
            if (row.yPosition < 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Stricter test: the row must pass IsRowAbovePage and have yPosition below -800000. For
    /// example, -500000 passes the first test but fails this one.
    /// </summary>
    private bool IsRowFarAbovePage(PdfWriter rc, TableRow row)
    {
        if (!this.IsRowAbovePage(rc, row))
        {
            return false;
        }
        else
        {
            if (row.yPosition < -(800000))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Appends at the tail and makes this body the row's parent; a null row is ignored.
    /// TableHeaderOrFooter overrides this to also record the row in its own lists.
    /// </summary>
    public virtual void add(TableRow row)
    {
        if (null != row)
        {
            this.rows.Append(row);
            row.setParent(this);
        }
    }

    /// <summary>
    /// Works only on the current last row. It first ages every pending span against that row, then
    /// registers the row's own multi-row cells. Example: a cell with rowspan 3 creates an entry
    /// with remainingRows 2. The next two calls lower it to 1 and then 0, and the second of them
    /// removes the entry.
    /// </summary>
    public void UpdateRowSpans()
    {
        if (this.rows.GetCount() > 0)
        {
            TableRow row = this.rows.GetLastRow();
            if (null != rowSpans)
            {
                if (rowSpans.Size() > 0)
                {
                    int l = 0;
                    // The index advances only when nothing is removed, because RemoveAt shifts the
                    // following entries down into slot l.
                    while (l < rowSpans.Count)
                    {
                        RowSpanEntry span = (RowSpanEntry)rowSpans[l];
                        span.remainingRows--;
                        if (span.remainingRows <= 0)
                        {
                            rowSpans.RemoveAt(l);
                            // The row where a span ends takes the spanning cell's layout. Rows the
                            // span still continues into only take its border set.
                            row.copyLayoutFrom(span.Cell);
                        }
                        else
                        {
                            l++;
                            row.copyBorderSet(span.Cell);
                        }
                    }
                }
            }
            // New spans are registered after aging, so a cell's own row is never counted against
            // its remainingRows.
            System.Collections.IEnumerator en = row.GetCells().GetEnumerator();
            while (en.MoveNext())
            {
                TableCell cell = (TableCell)en.Current;
                short rowSpan = cell.GetRowSpan();
                if (rowSpan > 1)
                {
                    RowSpanEntry entry = new RowSpanEntry();
                    entry.Cell = cell;
                    entry.firstColumn = cell.GetColumnIndex();
                    entry.lastColumn = (short)cell.GetLastColumnIndex();
                    // remainingRows excludes the cell's own row: rowspan 3 leaves 2.
                    entry.remainingRows = (short)(rowSpan - 1);
                    if (null == rowSpans)
                    {
                        rowSpans = new VisitableList();
                    }
                    rowSpans.Add(entry);
                }
            }
        }
    }

    /// <summary>
    /// Returns the live list, or null when no spanning cell has been registered.
    /// </summary>
    public VisitableList GetRowSpans()
    {
        return this.rowSpans;
    }

    /// <summary>
    /// Adds at the head and makes this body the parent. CreateContinuation and prependImpl rely on
    /// this to keep document order while taking rows from another list's tail.
    /// </summary>
    public void InsertRow(TableRow row)
    {
        if (row != null)
        {
            this.rows.Prepend(row);
            row.setParent(this);
        }
    }

    /// <summary>
    /// Adds each row's blockSize to the current blockSize without resetting it first. It stops
    /// after the first row with negative yPosition, and that row is still counted. An empty list
    /// leaves blockSize unchanged.
    /// </summary>
    protected void recalcBpdIfUnlocked(PdfWriter rc)
    {
        if (this.rows.IsEmpty())
        {
            return;
        }
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            this.blockSize += row.blockSize;
            if (this.IsRowAbovePage(rc, row))
            {
                break;
            }
            else
            {
                node = node.Next;
            }
        }
    }

    public int GetRowCount()
    {
        return this.rows.GetCount();
    }

    /// <summary>
    /// Returns the live list, not a copy; TableHeaderOrFooter removes and appends rows through it
    /// directly.
    /// </summary>
    public RowList GetRowList()
    {
        return this.rows;
    }

    public override void dumpPosition()
    {
        if (null != this.rows)
        {
            ListNode node = this.rows.GetHeadNode();
            while (null != node)
            {
                TableRow row = node.Value;
                row.dumpPosition();
                node = node.Next;
            }
        }
    }

    /// <summary>
    /// True if any row forces a page break. A row that shouldBreakOnPage always counts, and row
    /// contents are checked recursively. A break-type break counts too, except on the first row
    /// when currentlyAtTopOfPage is true. The flag is cleared after the first row, so only that
    /// row's break can be ignored.
    /// </summary>
    public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage)
    {
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            BreakType breakType = row.getPageBreakType();
            bool breaksPage = row.shouldBreakOnPage();
            if (breaksPage || (BreakUtil.IsPageBreak(breakType) && !currentlyAtTopOfPage))
            {
                return true;
            }
            if (row.containsChildrenWithPageBreaks(currentlyAtTopOfPage))
            {
                return true;
            }
            currentlyAtTopOfPage = false;
            node = node.Next;
        }
        return false;
    }

    /// <summary>
    /// A null source is ignored, and a source that is not a TableBody makes the cast throw.
    /// footnoteRange is rebuilt as a new LongRange before the base initialisation runs.
    /// </summary>
    protected override void initialiseHead(FormattingObject source)
    {
        TableBody other = (TableBody)source;
        if (other == null)
        {
            return;
        }
        if (null != other.footnoteRange)
        {
            this.footnoteRange = new LongRange(other.footnoteRange);
        }
        base.initialiseHead(source);
    }

    /// <summary>
    /// Clears spans held by each row only; this body's own rowSpans list is left as it is.
    /// </summary>
    protected void ClearRowSpans()
    {
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            row.ClearRowSpans();
            node = node.Next;
        }
    }

    /// <summary>
    /// Calls recalcBpdIfUnlocked, through the FormattingObject type, on every row, with no early
    /// stop.
    /// </summary>
    protected void PrepareRows(PdfWriter rc)
    {
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            ((FormattingObject)row).recalcBpdIfUnlocked(rc);
            node = node.Next;
        }
    }

    /// <summary>
    /// Null when TableLocator finds no containing table.
    /// </summary>
    public VisitableList GetOwningTableRows()
    {
        TableBlock table = TableLocator.FindContainingTable(this);
        if (null == table)
        {
            return null;
        }
        return table.getColumns();
    }

    /// <summary>
    /// Returns the largest getCellColumnCount among the rows walked. The walk can stop only once
    /// count exceeds MaxRowsToConsiderForLayout and the row has negative yPosition. Because count++
    /// compares before incrementing, a limit of 2 means the first three rows are always counted and
    /// the fourth may end the walk before its count is taken.
    /// </summary>
    public int GetMaxRowBpdForLayout(PdfWriter rc)
    {
        int max = 0;
        int count = 0;
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            if (count++ > rc.GetUserAgent().MaxRowsToConsiderForLayout && this.IsRowAbovePage(rc, row))
            {
                break;
            }
            max = Math.Max(max, row.getCellColumnCount());
            node = node.Next;
        }
        return max;
    }

    /// <summary>
    /// The orientation is adjusted only when this object implements IPositioned, and that adjusted
    /// value is passed to every row. Rows that are marked and still have layout pending are
    /// skipped.
    /// </summary>
    public override void calculateTraitsRecursively(PdfWriter rc, Orientation op)
    {
        if (this is IPositioned)
        {
            op = applyReferenceOrientation(op);
        }
        ((FormattingObject)this).calculateTraits(op);
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            if (!row.isMarked || !row.isLayoutPending())
            {
                row.calculateTraitsRecursively(rc, op);
            }
            node = node.Next;
        }
    }

    /// <summary>
    /// Saves the limit, the overflow flag and the controlling area into the LayoutState, and saves
    /// the state itself in positionContext, so positioning can later be repeated with the same
    /// values. Rows are then placed one after another.
    /// </summary>
    public override void positionChildBlocks(LayoutState position, FormattingObject controllingRA, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacings)
    {
        this.positionContext = position;
        position.OwnerBlock = controllingRA;
        position.Padding = blockProgressionDimensionLimit;
        position.IsAbsolute = discardOverflow;
        int cumulativeIPD = 0;
        if (this.rows != null && this.rows.GetCount() > 0)
        {
            TableRow lastRow = this.rows.GetLastRow();
            bool reversed = ReferenceOrientationHelper.IsQuarterTurn(this.absoluteOrientation);
            ListNode node = this.rows.GetHeadNode();
            while (node != null)
            {
                TableRow row = node.Value;
                // Only the last row gets setBorderSuppressed(true); every other row has it set to
                // false, so a repeat call after rows change moves the flag to the new last row.
                row.setBorderSuppressed(Object.ReferenceEquals(row, lastRow));
                // cumulativeIPD is the running total of the earlier rows' blockSize values and
                // gives this row's offset, e.g. 0, then 20, then 45 for rows of 20 and 25.
                AreaPositionCalculator.positionChild(position, this.absoluteOrientation, controllingRA, this, row, cumulativeIPD, 1);
                SpaceResolver ns = spacings.CreateNested(row);
                row.positionChildBlocks(position, controllingRA, row.getBpdLimit(), row.clipsOverflow(position.Context), ns);
                spacings.ApplySpaceAfter(position.Context, ns, row);
                // Spanning cells are expanded right after the row's space-after is resolved,
                // before the next row is placed.
                row.ExpandSpanningCells(position.Context, node, reversed);
                cumulativeIPD += row.blockSize;
                // The early stop applies to bodies only, not to headers or footers. It needs a
                // quarter-turn orientation and a negative yPosition, and it is then confirmed with
                // IsRowAbovePage.
                if (overflowCheckEnabled && !(this is TableHeaderOrFooter))
                {
                    if (reversed && row.yPosition < 0)
                    {
                        if (this.IsRowAbovePage(this.context, row))
                        {
                            break;
                        }
                    }
                }
                node = node.Next;
            }
        }
        ((FormattingObject)this).recalcBpdIfUnlocked(position.Context);
    }

    /// <summary>
    /// Applies this body's relative position first, then runs each row's expansion and alignment in
    /// order.
    /// </summary>
    public override void performPostLayoutExpansionAndAlignment(PdfWriter rc)
    {
        applyRelativePosition();
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            row.performPostLayoutExpansionAndAlignment(rc);
            node = node.Next;
        }
    }

    /// <summary>
    /// Moves each row by the offsets and then shifts that row's own children by the same amounts.
    /// </summary>
    public override void offsetChildren(int abscissa, int ordinate)
    {
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            row.shiftPosition(abscissa, ordinate);
            row.offsetChildren(abscissa, ordinate);
            node = node.Next;
        }
    }

    /// <summary>
    /// Sums the rows' estimated depths and returns the sum. It overwrites inlineSize with the sum
    /// as a side effect, and an empty body gives 0.
    /// </summary>
    public override int getEstimatedDepth()
    {
        inlineSize = 0;
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            inlineSize += row.getEstimatedDepth();
            node = node.Next;
        }
        return inlineSize;
    }

    /// <summary>
    /// Sets each row's startOffset to its leading extent, plus its block-end extent, plus its
    /// cells' startOffset values. For example, extents 2 and 3 with cells at 10 and 4 give 19. The
    /// walk returns at the first row with negative yPosition, leaving that row and the later ones
    /// unchanged.
    /// </summary>
    public void setRowStartOffsets()
    {
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            if (this.IsRowAbovePage(this.context, row))
            {
                return;
            }
            int height = 0;
            height = height + row.getLeadingExtent();
            height = height + row.getBlockEndExtent();
            System.Collections.IEnumerator en = row.GetCells().GetEnumerator();
            while (en.MoveNext())
            {
                TableCell cell = (TableCell)en.Current;
                height = height + cell.startOffset;
            }
            row.startOffset = height;
            node = node.Next;
        }
    }

    /// <summary>
    /// Null for an empty body; GetLastRowArea and GetLastRow follow the same rule at the tail.
    /// </summary>
    public BlockBox GetFirstRow()
    {
        if (this.rows.GetCount() > 0)
        {
            return this.rows.GetFirstRow();
        }
        else
        {
            return null;
        }
    }

    public BlockBox GetLastRowArea()
    {
        if (this.rows.GetCount() > 0)
        {
            return this.rows.GetLastRow();
        }
        else
        {
            return null;
        }
    }

    public TableRow GetLastRow()
    {
        if (this.rows.GetCount() > 0)
        {
            return this.rows.GetLastRow();
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Builds a new body holding trailing rows taken from this one. The last row always moves.
    /// Earlier rows keep moving while the row now at this body's tail reports
    /// keepWithNextWithinPage. Rows come off the tail and are prepended to the copy, so order is
    /// kept. An empty body gives null.
    /// </summary>
    public BlockBox CreateContinuation()
    {
        if (this.rows.GetCount() > 0)
        {
            // The toggle gives the copy an empty RowList. Both flags go back to true so later
            // Clone calls copy rows again.
            cloneRows = false;
            TableBody copy = (TableBody)Clone();
            cloneRows = true;
            copy.cloneRows = true;
            ((BlockBox)copy).inheritPropertiesFrom((FormattingObject)this);
            copy.copyInstanceId((FormattingObject)this);
            copy.setParent(this.getParent());
            // If every remaining row keeps with the next, this body ends up with no rows.
            while (this.rows.GetCount() > 0)
            {
                if (copy.rows.GetCount() == 0)
                {
                    copy.add(this.rows.RemoveLast());
                }
                else
                {
                    TableRow last = this.rows.GetLastRow();
                    if (!last.keepWithNextWithinPage())
                    {
                        break;
                    }
                    else
                    {
                        copy.InsertRow(this.rows.RemoveLast());
                    }
                }
            }
            return copy;
        }
        else
        {
            return null;
        }
    }

    protected override System.Collections.IList getChildrenForSplitting()
    {
        return this.rows.ToList();
    }

    /// <summary>
    /// Returns a new list of every row in order, so callers can change it without touching rows.
    /// </summary>
    protected override VisitableList getChildrenWhichWouldNeedToSplitForThisToSplit()
    {
        VisitableList children = new VisitableList();
        ListNode node = this.rows.GetHeadNode();
        while (null != node)
        {
            children.Add(node.Value);
            node = node.Next;
        }
        return children;
    }

    /// <summary>
    /// Same maximum as GetMaxRowBpdForLayout, but over at most the first 25 rows. remaining-- tests
    /// before decrementing, so exactly 25 rows can be read.
    /// </summary>
    public int GetMaxRowBpdSampled()
    {
        int remaining = 25;
        int max = 0;
        ListNode node = this.rows.GetHeadNode();
        while (node != null && remaining-- > 0)
        {
            TableRow row = node.Value;
            max = Math.Max(max, row.getCellColumnCount());
            node = node.Next;
        }
        return max;
    }

    /// <summary>
    /// The whole expansion goes to the last row, which then reruns its post-layout alignment; an
    /// empty body does nothing.
    /// </summary>
    public override void expandLastRowToMeetTableHeight(PdfWriter rc, int expansion)
    {
        if (this.rows != null)
        {
            if (this.rows.GetCount() > 0)
            {
                TableRow last = this.rows.GetLastRow();
                last.expandLastRowToMeetTableHeight(rc, expansion);
                last.performPostLayoutExpansionAndAlignment(rc);
            }
        }
    }

    /// <summary>
    /// Clears border states only on the first 300 rows; later rows keep theirs.
    /// </summary>
    public void ClearCellBorderStates()
    {
        int remaining = 300;
        if (this.rows != null)
        {
            ListNode node = this.rows.GetHeadNode();
            while (null != node && remaining-- > 0)
            {
                TableRow row = node.Value;
                row.ClearCellBorderStates();
                node = node.Next;
            }
        }
    }

    public override void recalcOwnBPDAfterLockCheck(PdfWriter rc)
    {
        // The base size comes from the ancestor region or from getNonContentExtent(), and then the row heights are
        // added; the sum stops after the first row far above the page.
        this.blockSize = 0;
        if (AreaUtil.IsSeparateBorder(this))
        {
            this.blockSize = base.getSpaceBeforeAndAfter();
        }
        else
        {
            this.blockSize = this.getNonContentExtent();
        }
        if (this.rows.IsEmpty())
        {
            return;
        }
        ListNode node = this.rows.GetHeadNode();
        TableRow row;
        while (node != null)
        {
            row = node.Value;
            this.blockSize += row.blockSize;
            // Uses the far-above test, unlike recalcBpdIfUnlocked. Rows with a slightly negative
            // yPosition are still summed here.
            if (this.IsRowFarAbovePage(this.context, row))
            {
                break;
            }
            else
            {
                node = node.Next;
            }
        }
        base.PrepareRows(rc);
    }

    public override void dumpBorders()
    {
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            row.dumpBorders();
            node = node.Next;
        }
    }

    /// <summary>
    /// Bodies allow a partial table to be rendered; TableHeaderOrFooter returns false instead.
    /// </summary>
    public virtual bool permitRenderOfPartialTable()
    {
        return true;
    }

    public int GetMaxRowsBeforeRendering()
    {
        return this.maxRowsBeforeRendering;
    }

    /// <summary>
    /// Each call adds 100 with no upper bound.
    /// </summary>
    public void RaiseRowLimit()
    {
        this.maxRowsBeforeRendering += 100;
    }

    /// <summary>
    /// Null until CreateFootnotes is called or a copy receives a range.
    /// </summary>
    public LongRange GetFootnotes()
    {
        return this.footnoteRange;
    }

    /// <summary>
    /// Replaces any existing range with a new empty one and returns it.
    /// </summary>
    public LongRange CreateFootnotes()
    {
        this.footnoteRange = new LongRange();
        return this.footnoteRange;
    }

    /// <summary>
    /// Returns the first row's serial number, or 0 for an empty body; GetLastRowPosition does the
    /// same at the tail.
    /// </summary>
    public long GetFirstRowPosition()
    {
        if (this.rows.GetCount() == 0)
        {
            return 0;
        }
        TableRow first = this.rows.GetFirstRow();
        return first.GetSerialNumber();
    }

    public long GetLastRowPosition()
    {
        if (this.rows.GetCount() == 0)
        {
            return 0;
        }
        TableRow last = this.rows.GetLastRow();
        return last.GetSerialNumber();
    }

    /// <summary>
    /// Appends to the caller's list in row order; getNestedFootnoteAnchorIds does the same for
    /// anchor ids.
    /// </summary>
    public override void getNestedFootnotes(VisitableList here)
    {
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            row.getNestedFootnotes(here);
            node = node.Next;
        }
    }

    public override void getNestedFootnoteAnchorIds(VisitableList here)
    {
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            row.getNestedFootnoteAnchorIds(here);
            node = node.Next;
        }
    }

    public IObjectWriter getWriter()
    {
        return new TableCellWriter();
    }

    /// <summary>
    /// The widest implied inline size among the rows; 0 for an empty body.
    /// </summary>
    public override int getImpliedIPDOfChildren()
    {
        int max = 0;
        ListNode node = this.rows.GetHeadNode();
        while (node != null)
        {
            TableRow row = node.Value;
            max = Math.Max(max, row.getImpliedIPD());
            node = node.Next;
        }
        return max;
    }

    /// <summary>
    /// Merges an earlier piece of the same body (other) in front of this one and empties other. If
    /// this body has no rows, all of other's rows move over in order. Otherwise other's piece of
    /// this body's first row is merged into that row when prependSibling accepts it. The rest is
    /// then prepended one row at a time from other's tail. Always returns true.
    /// </summary>
    public override bool prependImpl(FormattingObject other)
    {
        TableBody otherBody = (TableBody)other;
        if (otherBody.rows == null)
        {
            return true;
        }
        if (otherBody.rows.GetCount() == 0)
        {
            return true;
        }
        if (rows == null || rows.GetCount() == 0)
        {
            while (otherBody.rows.GetCount() > 0)
            {
                TableRow movedRow = otherBody.rows.RemoveLast();
                movedRow.setParent(this);
                rows.Prepend(movedRow);
            }
            return true;
        }
        FormattingObject earlierPiece = otherBody.rows.GetLastRow();
        FormattingObject head = rows.GetFirstRow();
        if (!earlierPiece.isSameInstance(head))
        {
            // The search runs from other's last row backwards, so the latest piece that matches
            // the head row is chosen.
            VisitableList reversed = otherBody.rows.ToObjectList().Reversed();
            System.Collections.IEnumerator enumerator = reversed.GetEnumerator();
            while (enumerator.MoveNext())
            {
                FormattingObject candidate = (FormattingObject)enumerator.Current;
                if (candidate.isSameInstance(head))
                {
                    earlierPiece = candidate;
                    break;
                }
            }
        }
        if (earlierPiece.isSameInstance(head) && head.prependSibling(earlierPiece))
        {
            // The merged piece is dropped from other so the loop below does not prepend it a
            // second time.
            otherBody.rows.Remove((TableRow)earlierPiece);
        }
        while (otherBody.rows.GetCount() > 0)
        {
            TableRow row = otherBody.rows.RemoveLast();
            row.setParent(this);
            rows.Prepend(row);
        }
        return true;
    }

    /// <summary>
    /// Removes count rows starting at index first. Each removal shifts the next row into first, and
    /// the bound check stops once first reaches the end. For example, first 3 and count 5 on a
    /// five-row body removes only the two rows at 3 and 4.
    /// </summary>
    protected void RemoveRows(int first, int count)
    {
        if (this.rows != null)
        {
            for (int i = 0; i < count; ++i)
            {
                if (first < this.rows.GetCount())
                {
                    this.rows.RemoveAt(first);
                }
            }
        }
    }

    /// <summary>
    /// Removes one row by reference; TableHeaderOrFooter uses it to drop rows it retrieved.
    /// </summary>
    protected void RemoveRow(TableRow row)
    {
        if (this.rows != null)
        {
            this.rows.Remove(row);
        }
    }

    /// <summary>
    /// Page splitting goes to SplitForPage: the returned copy holds this page's rows, and this body
    /// keeps the rest.
    /// </summary>
    public override BlockBox getAreaImpl(PageLayoutState context)
    {
        return SplitForPage(context);
    }


    /// <summary>
    /// Returns a copy holding the rows that fit into context.PageCount units of room and leaves the
    /// others in this body, or null when nothing was placed. While context.IsComplete is true the
    /// row at hand ignores keep and spanning rules. The flag is cleared after the first row
    /// handled.
    /// </summary>
    private BlockBox SplitForPage(PageLayoutState context)
    {
        // heldBack counts the rows that fit but are held back because they must keep with the next row;
        // they are moved as a group once a row that may end the page is reached.
        int heldBack = 0;
        cloneRows = false;
        TableBody head = (TableBody)Clone();
        cloneRows = true;
        head.cloneRows = true;
        head.initialiseHead(this);
        head.copyInstanceId(this);
        // room falls by each handled row's blockSize, including rows that are only held back.
        int room = context.PageCount;
        bool pageEnded = false;
        bool partialRow = false;
        while ((this.rows.GetCount() - heldBack) > 0)
        {
            TableRow row = this.rows.GetRow(heldBack);
            BreakType breakType = row.getPageBreakType();
            bool breaksPage = row.shouldBreakOnPage();
            // A break-type break stops filling before this row, except while IsComplete is still
            // true, so it cannot end the page ahead of the first row handled.
            if (BreakUtil.IsPageBreak(breakType) && !context.IsComplete)
            {
                // forced break
                pageEnded = true;
                break;
            }
            // A row counts as fitting only when room stays above zero after it: room 100 and a row
            // of 100 go to the partial branch.
            if (!pageEnded && (room - row.blockSize) > 0)
            {
                bool moveWhole = false;
                if (context.IsComplete)
                {
                    moveWhole = true;
                }
                else
                {
                    // Without IsComplete, a row with a spanning cell, or one that keeps with the
                    // next, is held back rather than moved.
                    if (row.hasRowSpanningCell())
                    {
                        moveWhole = false;
                    }
                    else
                    {
                        if (!row.keepWithNextWithinPage())
                        {
                            moveWhole = true;
                        }
                    }
                }
                if (moveWhole)
                {
                    // Held-back rows are moved first, in order, because they come before this row
                    // in the list.
                    for (; heldBack > 0; --heldBack)
                    {
                        head.add(this.rows.RemoveFirst());
                    }
                    // With the held rows gone, the current row is now at the head of the list.
                    TableRow first = this.rows.GetFirstRow();
                    // If the row has a page break inside it, only its first piece (from getArea) goes
                    // onto this page, and filling ends.
                    if (first.containsChildrenWithPageBreaks(false))
                    {
                        TableRow firstPiece = (TableRow)first.getArea(context);
                        head.add(firstPiece);
                        pageEnded = true;
                        break;
                    }
                    else
                    {
                        head.add(this.rows.RemoveFirst());
                    }
                }
                else
                {
                    ++heldBack;
                }
                // After the first row, later rows follow keep and spanning rules.
                context.IsComplete = false;
                room -= row.blockSize;
                // A row that requests a break after itself ends the page once it has been placed
                // or held back.
                if (breaksPage)
                {
                    pageEnded = true;
                    break;
                }
            }
            else
            {
                // The row does not fit in full; it stays for the next page if it does not fit even
                // without the part AreaUtil.GetBorderEndWidth measures.
                if ((room - (row.blockSize - AreaUtil.GetBorderEndWidth(row))) <= 0)
                {
                    break;
                }
                // Once set, the later attempt to split the next row is skipped.
                partialRow = true;
                bool movePartial = false;
                if (context.IsComplete)
                {
                    movePartial = true;
                }
                else
                {
                    if (row.hasRowSpanningCell())
                    {
                        movePartial = false;
                    }
                    else
                    {
                        if (!row.keepWithNextWithinPage())
                        {
                            movePartial = true;
                        }
                    }
                }
                if (movePartial)
                {
                    for (; heldBack > 0; --heldBack)
                    {
                        head.add(this.rows.RemoveFirst());
                    }
                    // The whole row object goes onto this page, not a split piece.
                    head.add(this.rows.RemoveFirst());
                }
                else
                {
                    ++heldBack;
                }
                context.IsComplete = false;
                room -= row.blockSize;
                // The loop ends either way; breaksPage only decides whether pageEnded is set.
                if (!breaksPage)
                {
                    break;
                }
                else
                {
                    pageEnded = true;
                    break;
                }
            }
        }
        // When the page neither ended nor took a partial row, the next unplaced row is offered the
        // leftover room through getArea.
        if (!pageEnded && !partialRow)
        {
            if (this.rows.GetCount() > 0)
            {
                bool trySplit = true;
                TableRow next = null;
                // Every remaining row is already held back, so there is no row to split.
                if (heldBack >= this.rows.GetCount())
                {
                    trySplit = false;
                }
                else
                {
                    next = this.rows.GetRow(heldBack);
                    // A row that should stay together is not split when the head already has rows,
                    // or when IsComplete is false. On an empty head with IsComplete still true it
                    // is split anyway.
                    if (((FormattingObject)next).shouldKeepTogether(room))
                    {
                        if (head.rows.GetCount() > 0)
                        {
                            trySplit = false;
                        }
                        else
                        {
                            if (!context.IsComplete)
                            {
                                trySplit = false;
                            }
                        }
                    }
                }
                if (trySplit)
                {
                    // The piece is laid out in a copy of context limited to the leftover room.
                    // IsComplete carries over only while the head is still empty.
                    PageLayoutState pieceState = new PageLayoutState(context);
                    pieceState.PageCount = room;
                    pieceState.IsComplete = (context.IsComplete && head.GetRowCount() == 0);
                    TableRow piece = (TableRow)next.getArea(pieceState);
                    // A null piece leaves the held-back rows in this body; otherwise they go onto
                    // the page first, followed by the piece.
                    if (piece != null)
                    {
                        for (; heldBack > 0; --heldBack)
                        {
                            head.add(this.rows.RemoveFirst());
                        }
                        head.add(piece);
                    }
                }
            }
        }
        // With nothing placed, held-back rows stay here and the caller gets null.
        if (head.GetRowCount() == 0)
        {
            return null;
        }
        // Splitting changed which row is last in each body. Both the head and this body therefore
        // refresh their row sizes, expand their last row's spanning cells and then recompute their
        // own size.
        head.PrepareRows(context.RenderContext);
        ListNode tail = head.GetRowList().GetTailNode();
        if (tail != null)
        {
            if (tail.Value != null)
            {
                tail.Value.ExpandSpanningCells(context.RenderContext, tail, true);
                ((FormattingObject)head).recalcBpdIfUnlocked(context.RenderContext);
            }
        }
        this.PrepareRows(context.RenderContext);
        tail = this.GetRowList().GetTailNode();
        if (tail != null)
        {
            if (tail.Value != null)
            {
                tail.Value.ExpandSpanningCells(context.RenderContext, tail, true);
                ((FormattingObject)this).recalcBpdIfUnlocked(context.RenderContext);
            }
        }
        return head;
    }

    /// <summary>
    /// Visits this body before its rows.
    /// </summary>
    public override void accept(IVisitor visitor)
    {
        visitor.visit(this);
        if (this.rows != null)
        {
            this.rows.accept(visitor);
        }
    }

    /// <summary>
    /// Writes each row id at debug level, in row order.
    /// </summary>
    public void LogRowIds()
    {
        if (this.rows != null)
        {
            System.Collections.IEnumerator enumerator = this.rows.ToList().GetEnumerator();
            while (enumerator.MoveNext())
            {
                TableRow row = (TableRow)enumerator.Current;
                Logger.getLogger().debug(row.getId());
            }
        }
    }
}
