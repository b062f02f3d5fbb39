using System;
using System.Collections;

using torbera;
using torbera.logging;

/// <summary>
/// A table body (or, through subclasses, a header or footer) holding its rows in order, tracking
/// cells that span rows and splitting itself across pages.
/// </summary>
internal class TableBody : BlockBox, IBordered, System.ICloneable, IWriterProvider, IVisitable
{

    /// <summary>
    /// Footnote range is deep-copied on clone and on initialiseHead, so copies never share it with
    /// the source body.
    /// </summary>
    private LongRange footnoteRange;
    private bool overflowCheckEnabled = true;
    private int maxRowsBeforeRendering;
    private RowList rows = new RowList();
    /// <summary>
    /// When false, Clone gives the copy an empty row list so that rows can be moved into it instead
    /// of duplicated.
    /// </summary>
    private bool cloneRows = true;
    private VisitableList rowSpans;
    protected LayoutState positionContext;

    public TableBody(PdfWriter rc) : base(rc)
    {
        // Starting row limit from the user agent; resetCachedFlags raises it by 100 each call.
        maxRowsBeforeRendering = rc.GetUserAgent().MaxRowsInTableBeforeRendering;
    }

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
    /// True only when overflow checking is on, overflow logging is off and the row starts above the
    /// page (negative y). Loops use it to stop early.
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
    /// Like IsRowAbovePage but only for rows more than 800000 units above the page, so a row just
    /// above the top still counts.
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
    /// Appends at the tail and makes this body the row's parent; null is ignored.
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
    /// Called after a row is added: ages every open row span by one row, then opens new spans for
    /// cells of the last row that span more than one row.
    /// </summary>
    public void DumpState()
    {
        if (this.rows.GetCount() > 0)
        {
            TableRow row = this.rows.GetLastRow();
            if (null != rowSpans)
            {
                if (rowSpans.Size() > 0)
                {
                    int l = 0;
                    while (l < rowSpans.Count)
                    {
                        RowSpanEntry re = (RowSpanEntry)rowSpans[l];
                        // A span entry lives for rowSpan - 1 further rows; e.g. a cell with row
                        // span 3 is copied for the next two rows and then removed.
                        re.remainingRows--;
                        if (re.remainingRows <= 0)
                        {
                            // Index l is not advanced after RemoveAt, because the next entry has
                            // moved into slot l.
                            rowSpans.RemoveAt(l);
                            // The row where the span ends takes its layout from the spanning cell;
                            // rows in between take only its border set.
                            row.copyLayoutFrom(re.Cell);
                        }
                        else
                        {
                            l++;
                            row.copyBorderSet(re.Cell);
                        }
                    }
                }
            }
            System.Collections.IEnumerator en = row.GetCells().GetEnumerator();
            while (en.MoveNext())
            {
                TableCell c = (TableCell)en.Current;
                short sd = c.GetRowSpan();
                if (sd > 1)
                {
                    RowSpanEntry dd = new RowSpanEntry();
                    dd.Cell = c;
                    dd.firstColumn = c.GetColumnIndex();
                    // Last column = column index + column span - 1; e.g. index 2 with span 3
                    // covers columns 2 to 4.
                    dd.lastColumn = (short)c.copyPageSequenceProperty();
                    dd.remainingRows = (short)(sd - 1);
                    if (null == rowSpans)
                    {
                        rowSpans = new VisitableList();
                    }
                    rowSpans.Add(dd);
                }
            }
        }
    }

    public VisitableList GetRowSpans()
    {
        return this.rowSpans;
    }

    /// <summary>
    /// Prepends instead of appending, which keeps order when rows are pulled from the tail of
    /// another body and added one at a time to the front.
    /// </summary>
    public void InsertRow(TableRow a)
    {
        if (a != null)
        {
            this.rows.Prepend(a);
            a.setParent(this);
        }
    }

    /// <summary>
    /// Adds row heights onto blockSize without resetting it first; it stops after adding the first
    /// row that lies above the page.
    /// </summary>
    protected void recalcBpdIfUnlocked(PdfWriter rc)
    {
        if (this.rows.IsEmpty())
        {
            return;
        }
        ListNode c = this.rows.GetHeadNode();
        while (c != null)
        {
            TableRow d = c.Value;
            this.blockSize += d.blockSize;
            if (this.IsRowAbovePage(rc, d))
            {
                break;
            }
            else
            {
                c = c.Next;
            }
        }
    }

    public int GetRowCount()
    {
        return this.rows.GetCount();
    }

    public RowList GetRowList()
    {
        return this.rows;
    }

    public override void dumpPosition()
    {
        if (null != this.rows)
        {
            ListNode c = this.rows.GetHeadNode();
            while (null != c)
            {
                TableRow row = c.Value;
                row.dumpPosition();
                c = c.Next;
            }
        }
    }

    public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage)
    {
        ListNode c = this.rows.GetHeadNode();
        while (c != null)
        {
            TableRow row = c.Value;
            BreakType t = row.getPageBreakType();
            bool pb = row.shouldBreakOnPage();
            // A row breaks the page if it asks to, or if it has a break type while not at the top
            // of a page; only the first row visited can count as at the top.
            if (pb || (BreakUtil.IsPageBreak(t) && !currentlyAtTopOfPage))
            {
                return true;
            }
            if (row.containsChildrenWithPageBreaks(currentlyAtTopOfPage))
            {
                return true;
            }
            currentlyAtTopOfPage = false;
            c = c.Next;
        }
        return false;
    }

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

    protected void getAncestorSpan()
    {
        ListNode c = this.rows.GetHeadNode();
        while (c != null)
        {
            TableRow row = c.Value;
            row.ClearRowSpans();
            c = c.Next;
        }
    }

    protected void PrepareRows(PdfWriter rc)
    {
        ListNode c = this.rows.GetHeadNode();
        while (c != null)
        {
            TableRow i = c.Value;
            ((FormattingObject)i).recalcBpdIfUnlocked(rc);
            c = c.Next;
        }
    }

    public VisitableList GetOwningTableRows()
    {
        TableBlock table = TableLocator.FindContainingTable(this);
        if (null == table)
        {
            return null;
        }
        return table.getAncestorSpan();
    }

    public int GetMaxRowBpdForLayout(PdfWriter rc)
    {
        int max = 0;
        int count = 0;
        ListNode c = this.rows.GetHeadNode();
        while (c != null)
        {
            TableRow row = c.Value;
            // Once more than MaxRowsToConsiderForLayout rows have been checked, a row above the
            // page ends the scan; before that every row counts.
            if (count++ > rc.GetUserAgent().MaxRowsToConsiderForLayout && this.IsRowAbovePage(rc, row))
            {
                break;
            }
            max = Math.Max(max, row.copyPageSequenceProperty());
            c = c.Next;
        }
        return max;
    }

    public override void calculateTraitsRecursively(PdfWriter rc, Orientation op)
    {
        if (this is IPositioned)
        {
            op = applyReferenceOrientation(op);
        }
        ((FormattingObject)this).calculateTraits(op);
        ListNode c = this.rows.GetHeadNode();
        while (c != null)
        {
            TableRow row = c.Value;
            // Rows are skipped only when both acl is set and layout is still pending.
            if (!row.isMarked || !row.isLayoutPending())
            {
                row.calculateTraitsRecursively(rc, op);
            }
            c = c.Next;
        }
    }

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
            bool reversed = ReferenceOrientationHelper.IsQuarterTurn(this.dl);
            ListNode c = this.rows.GetHeadNode();
            while (c != null)
            {
                TableRow row = c.Value;
                // Only the last row gets the suppressed-border flag; all the others have it
                // cleared.
                row.setBorderSuppressed(Object.ReferenceEquals(row, lastRow));
                AreaPositionCalculator.positionChild(position, this.dl, controllingRA, this, row, cumulativeIPD, 1);
                SpaceResolver ns = spacings.CreateNested(row);
                row.positionChildBlocks(position, controllingRA, row.resetCachedFlags(), row.clipsOverflow(position.Context), ns);
                spacings.ApplySpaceAfter(position.Context, ns, row);
                row.ExpandSpanningCells(position.Context, c, reversed);
                // Despite the name, this sums row block sizes and is the offset passed to the next
                // row's position calculation.
                cumulativeIPD += row.blockSize;
                // Headers and footers are always laid out in full; only a body in reversed
                // orientation stops at the first row that has moved above the page.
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
                c = c.Next;
            }
        }
        ((FormattingObject)this).recalcBpdIfUnlocked(position.Context);
    }

    public override void performPostLayoutExpansionAndAlignment(PdfWriter rc)
    {
        applyRelativePosition();
        ListNode o = this.rows.GetHeadNode();
        while (o != null)
        {
            TableRow x = o.Value;
            x.performPostLayoutExpansionAndAlignment(rc);
            o = o.Next;
        }
    }

    public override void offsetChildren(int abscissa, int ordinate)
    {
        ListNode s = this.rows.GetHeadNode();
        while (s != null)
        {
            TableRow z = s.Value;
            z.shiftPosition(abscissa, ordinate);
            z.offsetChildren(abscissa, ordinate);
            s = s.Next;
        }
    }

    public override int getEstimatedDepth()
    {
        inlineSize = 0;
        ListNode g = this.rows.GetHeadNode();
        while (g != null)
        {
            TableRow row = g.Value;
            inlineSize += row.getEstimatedDepth();
            g = g.Next;
        }
        return inlineSize;
    }

    public void getAncestorRegion()
    {
        ListNode p = this.rows.GetHeadNode();
        while (p != null)
        {
            TableRow z = p.Value;
            if (this.IsRowAbovePage(this.context, z))
            {
                return;
            }
            int height = 0;
            height = height + z.getLeadingExtent();
            height = height + z.getBlockEndExtent();
            System.Collections.IEnumerator en = z.GetCells().GetEnumerator();
            while (en.MoveNext())
            {
                TableCell tc = (TableCell)en.Current;
                height = height + tc.startOffset;
            }
            z.startOffset = height;
            p = p.Next;
        }
    }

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
    /// Moves the last row, plus any rows before it that must keep with the next row, into a new
    /// body, and returns it; returns null if this body has no rows.
    /// </summary>
    public BlockBox CreateContinuation()
    {
        if (this.rows.GetCount() > 0)
        {
            // Turned off only around Clone so the copy starts empty, then turned back on for both
            // bodies.
            cloneRows = false;
            TableBody copy = (TableBody)Clone();
            cloneRows = true;
            copy.cloneRows = true;
            ((BlockBox)copy).inheritPropertiesFrom((FormattingObject)this);
            copy.copyInstanceId((FormattingObject)this);
            copy.setParent(this.getParent());
            while (this.rows.GetCount() > 0)
            {
                // The first row always moves; after that, moving stops at the first row that does
                // not keep with the next one.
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

    protected override VisitableList getChildrenWhichWouldNeedToSplitForThisToSplit()
    {
        VisitableList children = new VisitableList();
        ListNode e = this.rows.GetHeadNode();
        while (null != e)
        {
            children.Add(e.Value);
            e = e.Next;
        }
        return children;
    }

    public int GetMaxRowBpdSampled()
    {
        // Looks at no more than the first 25 rows.
        int remaining = 25;
        int ma = 0;
        ListNode li = this.rows.GetHeadNode();
        while (li != null && remaining-- > 0)
        {
            TableRow q = li.Value;
            ma = Math.Max(ma, q.copyPageSequenceProperty());
            li = li.Next;
        }
        return ma;
    }

    public override void expandLastRowToMeetTableHeight(PdfWriter rc, int expansion)
    {
        if (this.rows != null)
        {
            if (this.rows.GetCount() > 0)
            {
                TableRow last = this.rows.GetLastRow();
                last.expandLastRowToMeetTableHeight(rc, expansion);
                // The expanded last row must be aligned again, or its content keeps the old
                // layout.
                last.performPostLayoutExpansionAndAlignment(rc);
            }
        }
    }

    public void copyPageSequenceProperty()
    {
        // Visits no more than the first 300 rows.
        int remaining = 300;
        if (this.rows != null)
        {
            ListNode el = this.rows.GetHeadNode();
            while (null != el && remaining-- > 0)
            {
                TableRow z = el.Value;
                z.ClearCellBorderStates();
                el = el.Next;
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
            this.blockSize = base.getAncestorRegion();
        }
        else
        {
            this.blockSize = this.getNonContentExtent();
        }
        if (this.rows.IsEmpty())
        {
            return;
        }
        ListNode c = this.rows.GetHeadNode();
        TableRow d;
        while (c != null)
        {
            d = c.Value;
            this.blockSize += d.blockSize;
            if (this.IsRowFarAbovePage(this.context, d))
            {
                break;
            }
            else
            {
                c = c.Next;
            }
        }
        base.PrepareRows(rc);
    }

    public override void dumpBorders()
    {
        ListNode c = this.rows.GetHeadNode();
        while (c != null)
        {
            TableRow row = c.Value;
            row.dumpBorders();
            c = c.Next;
        }
    }

    public virtual bool permitRenderOfPartialTable()
    {
        return true;
    }

    public int GetMaxRowsBeforeRendering()
    {
        return this.maxRowsBeforeRendering;
    }

    /// <summary>
    /// Each call raises the row limit by 100.
    /// </summary>
    public void resetCachedFlags()
    {
        this.maxRowsBeforeRendering += 100;
    }

    public LongRange GetFootnotes()
    {
        return this.footnoteRange;
    }

    public LongRange CreateFootnotes()
    {
        this.footnoteRange = new LongRange();
        return this.footnoteRange;
    }

    public long GetFirstRowPosition()
    {
        // An empty body gives position 0 for both the first and the last row.
        if (this.rows.GetCount() == 0)
        {
            return 0;
        }
        TableRow z = this.rows.GetFirstRow();
        return z.DumpState();
    }

    public long GetLastRowPosition()
    {
        if (this.rows.GetCount() == 0)
        {
            return 0;
        }
        TableRow last = this.rows.GetLastRow();
        return last.DumpState();
    }

    public override void getNestedFootnotes(VisitableList here)
    {
        ListNode l = this.rows.GetHeadNode();
        while (l != null)
        {
            TableRow c = l.Value;
            c.getNestedFootnotes(here);
            l = l.Next;
        }
    }

    public override void getNestedFootnoteAnchorIds(VisitableList here)
    {
        ListNode e = this.rows.GetHeadNode();
        while (e != null)
        {
            TableRow c = e.Value;
            c.getNestedFootnoteAnchorIds(here);
            e = e.Next;
        }
    }

    public IObjectWriter getWriter()
    {
        return new TableCellWriter();
    }

    public override int getImpliedIPDOfChildren()
    {
        int max = 0;
        ListNode h = this.rows.GetHeadNode();
        while (h != null)
        {
            TableRow x = h.Value;
            max = Math.Max(max, x.getImpliedIPD());
            h = h.Next;
        }
        return max;
    }

    /// <summary>
    /// Moves every row of other to the front of this body while keeping their order, and empties
    /// other; always returns true.
    /// </summary>
    public override bool prependImpl(FormattingObject other)
    {
        TableBody c = (TableBody)other;
        if (c.rows == null)
        {
            return true;
        }
        if (c.rows.GetCount() == 0)
        {
            return true;
        }
        // If this body is empty, the rows are moved over one by one from the tail, each put at the
        // front, so their order is kept.
        if (rows == null || rows.GetCount() == 0)
        {
            while (c.rows.GetCount() > 0)
            {
                TableRow n = c.rows.RemoveLast();
                n.setParent(this);
                rows.Prepend(n);
            }
            return true;
        }
        FormattingObject ki = c.rows.GetLastRow();
        FormattingObject kombinedHead = rows.GetFirstRow();
        // Finds the row in other that is the same instance as this body's first row (a row split
        // across pages), so the two pieces can be joined.
        if (!ki.isSameInstance(kombinedHead))
        {
            VisitableList rsen = c.rows.ToObjectList().Reversed();
            System.Collections.IEnumerator sen = rsen.GetEnumerator();
            while (sen.MoveNext())
            {
                FormattingObject tr = (FormattingObject)sen.Current;
                if (tr.isSameInstance(kombinedHead))
                {
                    ki = tr;
                    break;
                }
            }
        }
        // If the first row takes in its earlier piece, that piece is dropped from other rather
        // than kept as a duplicate row.
        if (ki.isSameInstance(kombinedHead) && kombinedHead.prependSibling(ki))
        {
            c.rows.Remove((TableRow)ki);
        }
        while (c.rows.GetCount() > 0)
        {
            TableRow pr = c.rows.RemoveLast();
            pr.setParent(this);
            rows.Prepend(pr);
        }
        return true;
    }

    protected void RemoveRows(int first, int count)
    {
        if (this.rows != null)
        {
            // Removes at the same index each time, so the rows after it move up; counts past the
            // end do nothing.
            for (int rij = 0; rij < count; ++rij)
            {
                if (first < this.rows.GetCount())
                {
                    this.rows.RemoveAt(first);
                }
            }
        }
    }

    protected void RemoveRow(TableRow row)
    {
        if (this.rows != null)
        {
            this.rows.Remove(row);
        }
    }

    public override BlockBox getAreaImpl(PageLayoutState context)
    {
        return SplitForPage(context);
    }


    /// <summary>
    /// Moves the rows that fit in the space left on the page (context.PageCount) into a new body
    /// and returns it; what does not fit stays here. Returns null if no row fits.
    /// </summary>
    private BlockBox SplitForPage(PageLayoutState context)
    {
        // nrr counts the rows that fit but are held back because they must keep with the next row;
        // they are moved as a group once a row that may end the page is reached.
        int nrr = 0;
        cloneRows = false;
        TableBody pritalia = (TableBody)Clone();
        cloneRows = true;
        pritalia.cloneRows = true;
        pritalia.initialiseHead(this);
        pritalia.copyInstanceId(this);
        int flow = context.PageCount;
        bool bd = false;
        bool rf = false;
        while ((this.rows.GetCount() - nrr) > 0)
        {
            TableRow px = this.rows.GetRow(nrr);
            BreakType pb = px.getPageBreakType();
            bool hpb = px.shouldBreakOnPage();
            // A row with a forced break type stops the fill unless context.IsComplete is set.
            if (BreakUtil.IsPageBreak(pb) && !context.IsComplete)
            {
                // forced break
                bd = true;
                break;
            }
            if (!bd && (flow - px.blockSize) > 0)
            {
                bool verhuisrest = false;
                if (context.IsComplete)
                {
                    verhuisrest = true;
                }
                else
                {
                    if (px.getAncestorRegion())
                    {
                        verhuisrest = false;
                    }
                    else
                    {
                        if (!px.keepWithNextWithinPage())
                        {
                            verhuisrest = true;
                        }
                    }
                }
                if (verhuisrest)
                {
                    // Rows held back so far move over together with this row, so keep-with-next
                    // chains never split.
                    for (; nrr > 0; --nrr)
                    {
                        pritalia.add(this.rows.RemoveFirst());
                    }
                    TableRow f1 = this.rows.GetFirstRow();
                    // If the row has a page break inside it, only its first piece (from getArea) goes
                    // onto this page, and filling ends.
                    if (f1.containsChildrenWithPageBreaks(false))
                    {
                        TableRow refsig = (TableRow)f1.getArea(context);
                        pritalia.add(refsig);
                        bd = true;
                        break;
                    }
                    else
                    {
                        pritalia.add(this.rows.RemoveFirst());
                    }
                }
                else
                {
                    ++nrr;
                }
                context.IsComplete = false;
                flow -= px.blockSize;
                if (hpb)
                {
                    bd = true;
                    break;
                }
            }
            else
            {
                // The row does not fit in full; it stays for the next page if it does not fit even
                // without the part AreaUtil.GetBorderEndWidth measures.
                if ((flow - (px.blockSize - AreaUtil.GetBorderEndWidth(px))) <= 0)
                {
                    break;
                }
                rf = true;
                bool verhuiserow = false;
                if (context.IsComplete)
                {
                    verhuiserow = true;
                }
                else
                {
                    if (px.getAncestorRegion())
                    {
                        verhuiserow = false;
                    }
                    else
                    {
                        if (!px.keepWithNextWithinPage())
                        {
                            verhuiserow = true;
                        }
                    }
                }
                if (verhuiserow)
                {
                    for (; nrr > 0; --nrr)
                    {
                        pritalia.add(this.rows.RemoveFirst());
                    }
                    pritalia.add(this.rows.RemoveFirst());
                }
                else
                {
                    ++nrr;
                }
                context.IsComplete = false;
                flow -= px.blockSize;
                // A row that only partly fits always ends the page, whether or not it asks for a
                // break.
                if (!hpb)
                {
                    break;
                }
                else
                {
                    bd = true;
                    break;
                }
            }
        }
        // The loop ended without a break or a partial row: the next row may be split so its first
        // part fills the space left.
        if (!bd && !rf)
        {
            if (this.rows.GetCount() > 0)
            {
                bool mf = true;
                TableRow fut = null;
                if (nrr >= this.rows.GetCount())
                {
                    mf = false;
                }
                else
                {
                    fut = this.rows.GetRow(nrr);
                    // A row that must be kept together is never split, unless it would be the only
                    // content on a page where IsComplete is set.
                    if (((FormattingObject)fut).shouldKeepTogether(flow))
                    {
                        if (pritalia.rows.GetCount() > 0)
                        {
                            mf = false;
                        }
                        else
                        {
                            if (!context.IsComplete)
                            {
                                mf = false;
                            }
                        }
                    }
                }
                if (mf)
                {
                    PageLayoutState tc = new PageLayoutState(context);
                    tc.PageCount = flow;
                    // The split piece may treat the page as complete only if nothing has been
                    // placed on it yet.
                    tc.IsComplete = (context.IsComplete && pritalia.GetRowCount() == 0);
                    TableRow rc = (TableRow)fut.getArea(tc);
                    if (rc != null)
                    {
                        for (; nrr > 0; --nrr)
                        {
                            pritalia.add(this.rows.RemoveFirst());
                        }
                        pritalia.add(rc);
                    }
                }
            }
        }
        if (pritalia.GetRowCount() == 0)
        {
            return null;
        }
        // Both bodies get their rows prepared and their last row closed off, and their heights
        // recalculated, because their contents changed.
        pritalia.PrepareRows(context.RenderContext);
        ListNode ii = pritalia.GetRowList().GetTailNode();
        if (ii != null)
        {
            if (ii.Value != null)
            {
                ii.Value.ExpandSpanningCells(context.RenderContext, ii, true);
                ((FormattingObject)pritalia).recalcBpdIfUnlocked(context.RenderContext);
            }
        }
        this.PrepareRows(context.RenderContext);
        ii = this.GetRowList().GetTailNode();
        if (ii != null)
        {
            if (ii.Value != null)
            {
                ii.Value.ExpandSpanningCells(context.RenderContext, ii, true);
                ((FormattingObject)this).recalcBpdIfUnlocked(context.RenderContext);
            }
        }
        return pritalia;
    }

    public override void accept(IVisitor visitor)
    {
        visitor.visit(this);
        if (this.rows != null)
        {
            this.rows.accept(visitor);
        }
    }

    public void getInlineStartExtent()
    {
        if (this.rows != null)
        {
            System.Collections.IEnumerator e = this.rows.ToList().GetEnumerator();
            while (e.MoveNext())
            {
                TableRow row = (TableRow)e.Current;
                Logger.getLogger().debug(row.getId());
            }
        }
    }
}
