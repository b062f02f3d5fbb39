internal class TableBlock : BlockBox, IPositioned, IChildContainer, IDepthEstimable, IWriterProvider, IVisitable, ICommittable, IPositioningHook {
    private bool columnWidthsCalculated;
    private bool atPageTop;
    private TableHeader header;
    private TableFooter footer;
    protected int[] columnWidths;
    private int totalColumnWidth;
    private bool borderSuppressed;
    private bool cloneBodies = true;
    private ObjectHolder footnoteHolder = new ObjectHolder();
    private short hasFloatState = 0;
    private short omitHeaderState = 0;
    private short omitFooterState = 0;
    private VisitableList columns = new VisitableList();
    private VisitableList bodies = new VisitableList();
    public TableBlock(PdfWriter rc) : base(rc) {
    }
    public override object Clone() {
        TableBlock a = (TableBlock)base.Clone();
        // The holder is shared on purpose so footnotes gathered by any fragment all land in one
        // list.
        a.footnoteHolder = footnoteHolder;
        if (header != null) {
            a.header = (TableHeader)header.Clone();
        }
        if (footer != null) {
            a.footer = (TableFooter)footer.Clone();
        }
        // When cloneBodies is false the copy starts with no bodies; splitting then moves bodies
        // across one by one.
        if (cloneBodies) {
            a.bodies = (VisitableList)bodies.Clone();
        } else {
            a.bodies = new VisitableList();
        }
        // This throws if column widths have not been calculated yet.
        a.columnWidths = (int[])columnWidths.Clone();
        a.totalColumnWidth = totalColumnWidth;
        a.columns = new VisitableList();
        TableColumnArea c;
        foreach (TableColumnArea b in columns) {
            c = (TableColumnArea)b.Clone();
            c.setParent(a);
            a.columns.AddItem(c);
        }
        return a;
    }
    private bool IsRightToLeft() {
        bool a = "rl-tb".Equals(getProperty(219).getString(this));
        return a;
    }
    public void AddColumn(TableColumnArea a) {
        if (a != null) {
            a.setParent(this);
            // Right-to-left tables put each new column at the front, so the list stays in visual
            // order.
            if (IsRightToLeft()) {
                columns.PushFirst(a);
                return;
            }
            columns.AddItem(a);
        }
    }
    public void AddRow(TableBody a) {
        if (a != null) {
            bodies.Add(a);
            ((BlockBox)a).setBorderSuppressed(true);
            a.setParent(this);
        }
    }
    public int[] GetColumnWidths() {
        return columnWidths;
    }
    private void CalculateColumnWidths(int a) {
        ColumnWidthCalculator b = ColumnWidthCalculatorFactory.CreateCalculator(this);
        columnWidths = b.ComputeColumnWidths(context, this, a);
        totalColumnWidth = 0;
        for (int c = 0; c < columnWidths.Length; c++) {
            totalColumnWidth += columnWidths[c];
        }
    }
    /// <summary>Resolved reference orientation of the table's parent (0 when it has none).</summary>
    public Orientation parentTraits {
        get { FormattingObject p = getParent(); return p != null ? p.dl : Orientation.Rotate0; }
    }
    /// <summary>True when every row of every body, the header and the footer has been closed.</summary>
    public bool areChildrenComplete() {
        VisitableList sections = new VisitableList();
        if (header != null) sections.Add(header);
        foreach (TableBody b in bodies) sections.Add(b);
        if (footer != null) sections.Add(footer);
        foreach (TableBody b in sections) {
            ListNode n = b.GetRowList().GetHeadNode();
            for (; n != null; n = n.Next) {
                if (n.Value != null && !n.Value.isMarked) return false;
            }
        }
        return true;
    }
    public TableHeader GetHeader() {
        return header;
    }
    public TableFooter GetFooter() {
        return footer;
    }
    public VisitableList GetRows() {
        return bodies;
    }
    /// <summary>
    /// True when the space left after header and footer is zero or less.
    /// </summary>
    private bool HasNoRoomForBodies(PageLayoutState a) {
        int b = a.PageCount - a.StartPage;
        if (header != null) {
            b -= header.blockSize;
        }
        if (footer != null && !OmitFooterAtBreak()) {
            b -= footer.blockSize;
        }
        if (b <= 0) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Splits off the bodies that fit in the space left into a new table fragment. Returns null
    /// when nothing fits.
    /// </summary>
    public override BlockBox getAreaImpl(PageLayoutState context) {
        if (HasNoRoomForBodies(context)) {
            return null;
        }
        int a = context.PageCount - context.StartPage;
        if (header != null) {
            a -= header.blockSize;
        }
        if (footer != null && !OmitFooterAtBreak()) {
            a -= footer.blockSize;
        }
        bool b = false;
        if (header != null && header.DumpState()) {
            b = true;
        } else if (footer != null && footer.DumpState()) {
            b = true;
        }
        // The flag is cleared only while cloning so the new fragment starts empty, then it is set
        // on both tables again.
        cloneBodies = false;
        TableBlock c = (TableBlock)Clone();
        cloneBodies = true;
        c.cloneBodies = true;
        // The layout state is saved so it can be restored if the fragment ends up with no rows.
        saveLayoutState();
        c.initialiseHead(this);
        c.copyInstanceId(this);
        if (bodies.Count > 0) {
            TableBody d = null;
            while (bodies.Count > 0) {
                d = (TableBody)bodies.PeekFirst();
                // Whole bodies are moved while they fit and hold no forced page break. The first
                // body that does not fit is then split with getArea using the space still left.
                if (d.blockSize > a) {
                    break;
                }
                // The top-of-page flag is true only while the fragment has no bodies yet.
                if (d.containsChildrenWithPageBreaks(context.IsComplete && c.bodies.Count == 0)) {
                    break;
                }
                c.AddRow((TableBody)bodies.RemoveFirst());
                a -= d.blockSize;
            }
            // d is the last body looked at. getArea is called on it only when it was not moved whole.
            if (d != null && bodies.Count > 0) {
                PageLayoutState e = new PageLayoutState(context);
                e.PageCount = a;
                TableBody f = (TableBody)d.getArea(e);
                if (f != null) {
                    c.AddRow(f);
                    a -= f.getBlockProgressionDimension();
                }
            }
        }
        if (header != null) {
            if (OmitHeaderAtBreak()) {
                this.SetHeader((TableHeader)null);
            } else {
                this.SetHeader(header);
            }
        }
        if (footer != null) {
            if (OmitFooterAtBreak()) {
                c.SetFooter((TableFooter)null);
            } else {
                c.SetFooter(footer);
            }
        }
        // An empty fragment undoes the split, so the caller gets null and the state is as before.
        if (c.GetRows().Count == 0) {
            restoreLayoutState();
            return null;
        }
        if (b) {
            c.beforePositioningChildBlocks(context.RenderContext);
        }
        return c;
    }
    public void SetHeader(TableHeader a) {
        header = a;
        if (a != null) {
            a.setParent(this);
            ((BlockBox)a).setBorderSuppressed(true);
        }
    }
    public void SetFooter(TableFooter a) {
        footer = a;
        if (a != null) {
            a.setParent(this);
            ((BlockBox)a).setBorderSuppressed(true);
        }
    }
    public override void dumpPosition() {
        foreach (TableColumnArea a in columns) {
            a.dumpPosition();
        }
        if (header != null) {
            header.dumpPosition();
        }
        foreach (TableBody b in bodies) {
            b.dumpPosition();
        }
        if (footer != null) {
            footer.dumpPosition();
        }
    }
    public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage) {
        foreach (TableBody a in bodies) {
            if (a.containsChildrenWithPageBreaks(currentlyAtTopOfPage)) {
                return true;
            }
            currentlyAtTopOfPage = false;
        }
        return false;
    }
    public override void processBeforeCalculatingIndents(PdfWriter rc) {
        this.recalcBpdIfUnlocked(rc);
    }
    private void NumberColumns() {
        if ((object)columns == null) {
            return;
        }
        int a = 0;
        int c;
        xslfo.properties.Property d;
        System.Text.StringBuilder e;
        int f;
        foreach (TableColumnArea b in columns) {
            c = a;
            if (b.hasProperty(202)) {
                d = b.getProperty(202);
                c = d.getInteger();
                // A column number below 1 is logged and clamped to 1.
                if (c < 1) {
                    e = new System.Text.StringBuilder();
                    e.Append("fo:table-column").Append(" element has invalid ").Append(PropertyNames.Names[202]).Append(" attribute '").Append(c).Append("'");
                    torbera.logging.Logger.getLogger().warning(e.ToString());
                    c = 1;
                }
            } else if (c < 1) {
                c = 1;
            }
            f = c - 1;
            b.shouldKeepTogether(f);
            // Columns without an explicit number continue from the previous one.
            a = c + 1;
        }
    }
    public void recalcBpdIfUnlocked(PdfWriter a) {
        if ((object)columns != null) {
            NumberColumns();
        }
        TableElementBase b = null;
        // Border resolution can be switched off globally.
        if (!xslfo.RenderingDefaults.DisableBorderResolution) {
            if (AreaUtil.IsCollapsingBorder(this)) {
                b = a.GetStateManager();
            } else {
                b = a.GetLayoutMetrics();
            }
            if (b != null) {
                b.init(a, this);
                b.resolve();
            }
        }
    }
    public TableColumnArea GetColumn(int a) {
        if (a >= 0 && a < columns.Count) {
            return (TableColumnArea)columns[a];
        }
        return null;
    }
    public VisitableList getAncestorSpan() {
        return columns;
    }
    public int GetMaxCellIndex() {
        int a = 0;
        if (header != null) {
            a = System.Math.Max(a, header.GetMaxRowBpdForLayout(context));
        }
        foreach (TableBody b in bodies) {
            a = System.Math.Max(a, b.GetMaxRowBpdForLayout(context));
        }
        if (footer != null) {
            a = System.Math.Max(a, footer.GetMaxRowBpdForLayout(context));
        }
        return a;
    }
    /// <summary>
    /// The count is the largest of the number of columns, any explicit column numbers, and what the
    /// first body reports.
    /// </summary>
    public int GetColumnCount() {
        int a = 0;
        if ((object)columns != null && columns.Count > 0) {
            a = columns.Count;
            int c;
            foreach (TableColumnArea b in columns) {
                if (b.isPropertySpecified(202)) {
                    c = b.getProperty(202).getInteger();
                    a = System.Math.Max(a, c);
                }
            }
        } else {
            a = GetMaxCellIndex();
        }
        {
            TableBody d;
            if (bodies.Count > 0) {
                d = (TableBody)bodies.PeekFirst();
                a = System.Math.Max(a, d.GetMaxRowBpdSampled());
            }
            return a;
        }
    }
    public override void calculateTraitsRecursively(PdfWriter rc, Orientation orientationOfParent) {
        orientationOfParent = applyReferenceOrientation(orientationOfParent);
        ((FormattingObject)this).calculateTraits(orientationOfParent);
        if ((object)columns != null) {
            foreach (TableColumnArea a in columns) {
                ((FormattingObject)a).calculateTraits(orientationOfParent);
            }
        }
        if (header != null) {
            header.calculateTraitsRecursively(rc, orientationOfParent);
        }
        foreach (TableBody b in bodies) {
            b.calculateTraitsRecursively(rc, orientationOfParent);
        }
        if (footer != null) {
            footer.calculateTraitsRecursively(rc, orientationOfParent);
        }
        if (!borderSuppressed) {
            this.recalcBpdIfUnlocked(rc);
        }
    }
    public void setBorderSuppressed(bool a) {
        borderSuppressed = a;
    }
    public override bool isEmpty() {
        return (object)bodies == null || bodies.Count == 0;
    }
    public bool IsAtPageTop() {
        return atPageTop;
    }
    public void SetAtPageTop(bool a) {
        atPageTop = a;
    }
    public void beforePositioningChildBlocks(PdfWriter pc) {
        if (header != null) {
            header.recalcBpdIfUnlocked(pc);
        }
        if (footer != null) {
            footer.recalcBpdIfUnlocked(pc);
        }
    }
    public override void positionChildBlocks(LayoutState pc, FormattingObject controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {
        if (!columnWidthsCalculated) {
            columnWidthsCalculated = true;
            CalculateColumnWidths(inlineEndPosition);
        }
        // startOffset only grows, to the total column width plus the block extent.
        if (totalColumnWidth > startOffset) {
            startOffset = totalColumnWidth + this.getTotalBlockExtent();
        }
        int a = 0;
        controllingReferenceArea = this;
        if (header != null) {
            header.setParent(this);
        }
        if (footer != null) {
            footer.setParent(this);
        }
        SpaceResolver b;
        // The header is placed at offset 0 and each body follows the running offset a; the footer
        // goes last.
        if (header != null) {
            header.recalcBpdIfUnlocked(pc.Context);
            AreaPositionCalculator.positionChild(pc, dl, controllingReferenceArea, (FormattingObject)this, (BlockBox)header, a, 1);
            b = spacing.CreateNested(header);
            header.positionChildBlocks(pc, controllingReferenceArea, ((BlockBox)header).resetCachedFlags(), header.clipsOverflow(pc.Context), b);
            a += header.blockSize;
        }
        SpaceResolver d;
        foreach (TableBody c in bodies) {
            AreaPositionCalculator.positionChild(pc, dl, controllingReferenceArea, (FormattingObject)this, (BlockBox)c, a, 1);
            d = spacing.CreateNested(c);
            c.positionChildBlocks(pc, controllingReferenceArea, ((BlockBox)c).resetCachedFlags(), c.clipsOverflow(pc.Context), d);
            spacing.ApplySpaceAfter(pc.Context, d, c);
            a += c.blockSize;
        }
        {
            SpaceResolver e;
            if (footer != null) {
                footer.recalcBpdIfUnlocked(pc.Context);
                AreaPositionCalculator.positionChild(pc, dl, controllingReferenceArea, (FormattingObject)this, (BlockBox)footer, a, 1);
                e = spacing.CreateNested(footer);
                footer.positionChildBlocks(pc, controllingReferenceArea, ((BlockBox)footer).resetCachedFlags(), footer.clipsOverflow(pc.Context), e);
                spacing.ApplySpaceAfter(pc.Context, e, footer);
                a += footer.blockSize;
            }
            FinishChildPositioning();
            ((FormattingObject)this).recalcBpdIfUnlocked(pc.Context);
        }
    }
    public override void performPostLayoutExpansionAndAlignment(PdfWriter rc) {
        applyRelativePosition();
        if (header != null) {
            header.performPostLayoutExpansionAndAlignment(rc);
        }
        foreach (TableBody a in bodies) {
            a.performPostLayoutExpansionAndAlignment(rc);
        }
        if (footer != null) {
            footer.performPostLayoutExpansionAndAlignment(rc);
        }
    }
    public override void offsetChildren(int x, int y) {
        if (header != null) {
            header.shiftPosition(x, y);
            header.offsetChildren(x, y);
        }
        if (footer != null) {
            footer.shiftPosition(x, y);
            footer.offsetChildren(x, y);
        }
        foreach (FormattingObject a in bodies) {
            a.shiftPosition(x, y);
            a.offsetChildren(x, y);
        }
    }
    public override int getEstimatedDepth() {
        inlineSize = 0;
        if (header != null) {
            inlineSize += header.getEstimatedDepth();
        }
        foreach (TableBody a in bodies) {
            inlineSize += a.getEstimatedDepth();
        }
        if (footer != null) {
            inlineSize += footer.getEstimatedDepth();
        }
        return inlineSize;
    }
    private void FinishChildPositioning() {
        if (header != null) {
            header.getAncestorRegion();
        }
        foreach (TableBody a in bodies) {
            a.getAncestorRegion();
        }
        if (footer != null) {
            footer.getAncestorRegion();
        }
    }
    public int getAncestorRegion() {
        return totalColumnWidth;
    }
    public override string getBlockDescriptionForErrorMessages() {
        return "table";
    }
    public BlockBox getFirstChild() {
        if (header != null) {
            return header.GetFirstRow();
        }
        if (bodies.Size() > 0) {
            TableBody a = (TableBody)bodies.PeekFirst();
            return a.GetFirstRow();
        }
        return null;
    }
    public BlockBox getLastChild() {
        if (bodies.Size() > 0) {
            TableBody a = (TableBody)bodies.PeekLast();
            return a.GetLastRowArea();
        }
        return null;
    }
    public BlockBox tearOffLastChildren() {
        if (bodies.Size() > 0) {
            cloneBodies = false;
            TableBlock a = (TableBlock)Clone();
            cloneBodies = true;
            a.cloneBodies = true;
            a.inheritPropertiesFrom(this);
            a.setParent(getParent());
            TableBody b = (TableBody)bodies.PeekLast();
            a.AddRow((TableBody)b.CreateContinuation());
            return a;
        }
        return null;
    }
    public bool allChildrenHaveKeepWithNext() {
        ListNode b;
        TableRow c;
        foreach (TableBody a in bodies) {
            for (b = a.GetRowList().GetHeadNode(); b != null; b = b.Next) {
                c = b.Value;
                if (!c.keepWithNextWithinPage()) {
                    return false;
                }
            }
        }
        return true;
    }
    public bool onlyOneChild() {
        int a = 0;
        foreach (TableBody b in bodies) {
            a += b.GetRowCount();
            if (a > 1) {
                return false;
            }
        }
        return true;
    }
    protected override System.Collections.IList getChildrenForSplitting() {
        return bodies;
    }
    protected override int sizeOfHeader() {
        if (header != null) {
            return header.blockSize;
        }
        return 0;
    }
    protected override int sizeOfTrailer() {
        if (footer != null) {
            return footer.blockSize;
        }
        return 0;
    }
    protected override VisitableList getChildrenWhichWouldNeedToSplitForThisToSplit() {
        if (bodies.Count == 0) {
            return null;
        }
        VisitableList a = new VisitableList();
        a.Add(bodies.PeekFirst());
        return a;
    }
    public override void moveContentWhichNeedsMovingAfterSplit(LayoutState pc, FormattingObject controllingReferenceArea) {
        if (footer == null) {
            return;
        }
        if (bodies.Size() > 0) {
            TableBody a = (TableBody)bodies.PeekLast();
            if (ReferenceOrientationHelper.IsSideways(this)) {
                // On sideways tables the footer is moved to sit right after the last body, then
                // laid out again.
                int b = a.yPosition - a.blockSize;
                int c = b - footer.yPosition;
                footer.shiftPosition(0, c);
                footer.offsetChildren(0, c);
                footer.positionChildBlocks(pc, controllingReferenceArea, ((BlockBox)footer).resetCachedFlags(), footer.clipsOverflow(pc.Context), new SpaceResolver());
            }
        }
    }
    public override void expandLastRowToMeetTableHeight(PdfWriter rc, int expansion) {
        if ((object)bodies != null && bodies.Size() > 0) {
            TableBody a = (TableBody)bodies.PeekLast();
            a.expandLastRowToMeetTableHeight(rc, expansion);
        }
    }
    public override void recalcOwnBPDAfterLockCheck(PdfWriter rc) {
        // Both branches compute the same value.
        if (AreaUtil.IsSeparateBorder(this)) {
            blockSize = getNonContentExtent();
        } else {
            blockSize = getNonContentExtent();
        }
        if (header != null) {
            blockSize += header.blockSize;
        }
        foreach (TableBody a in bodies) {
            blockSize += a.blockSize;
        }
        if (footer != null) {
            blockSize += footer.blockSize;
        }
        this.PrepareRows(rc);
    }
    public override void dumpBorders() {
        if (header != null) {
            header.dumpBorders();
        }
        foreach (TableBody a in bodies) {
            a.dumpBorders();
        }
        if (footer != null) {
            footer.dumpBorders();
        }
    }
    protected override void performPostSplitPatching(PdfWriter rc) {
        this.recalcBpdIfUnlocked(rc);
        if (footer != null && (object)bodies != null && bodies.Size() > 0) {
            TableBody a = (TableBody)bodies.PeekLast();
            ((FormattingObject)a).recalcBpdIfUnlocked(rc);
            if (ReferenceOrientationHelper.IsSideways(a)) {
                int b = a.yPosition - a.blockSize;
                // Same alignment done after a split: the footer is shifted by any gap left behind
                // the last body.
                int c = footer.yPosition - b;
                if (c != 0) {
                    footer.shiftPosition(0, -c);
                    footer.offsetChildren(0, -c);
                }
            }
        }
    }
    /// <summary>
    /// The property is cached as a tri-state short: 0 not read yet, 1 true, -1 false.
    /// </summary>
    private bool OmitHeaderAtBreak() {
        if (omitHeaderState == 0) {
            if (getProperty(212).getBool()) {
                omitHeaderState = 1;
            } else {
                omitHeaderState = -1;
            }
        }
        return omitHeaderState == 1;
    }
    private bool OmitFooterAtBreak() {
        if (omitFooterState == 0) {
            if (getProperty(211).getBool()) {
                omitFooterState = 1;
            } else {
                omitFooterState = -1;
            }
        }
        return omitFooterState == 1;
    }
    public bool HasFloat(XmlContext a) {
        if (hasFloatState == 0) {
            StaticContentNode b = (StaticContentNode)a.SaxImpl.FindObjectOfType(typeof(StaticContentNode));
            if (b == null) {
                hasFloatState = -1;
            } else {
                hasFloatState = 1;
            }
        }
        return hasFloatState == 1;
    }
    public int GetFirstRowSpan() {
        if ((object)bodies != null && bodies.Size() > 0) {
            TableBody a = (TableBody)bodies.PeekFirst();
            return a.GetRowCount();
        }
        return 0;
    }
    public int resetCachedFlags() {
        int a = 0;
        if ((object)bodies != null && bodies.Size() > 0) {
            foreach (TableBody b in bodies) {
                a += b.GetRowCount();
            }
        }
        return a;
    }
    public TableRow GetLastRowCell() {
        if ((object)bodies != null && bodies.Size() > 0) {
            TableBody a = (TableBody)bodies.PeekLast();
            if (a != null) {
                return a.GetLastRow();
            }
        }
        return null;
    }
    public override void getNestedFootnotes(VisitableList here) {
        if (header != null) {
            header.getNestedFootnotes(here);
        }
        if (footer != null) {
            footer.getNestedFootnotes(here);
        }
        if ((object)bodies != null) {
            foreach (TableBody a in bodies) {
                a.getNestedFootnotes(here);
            }
        }
    }
    public override void getNestedFootnoteAnchorIds(VisitableList here) {
        if (header != null) {
            header.getNestedFootnoteAnchorIds(here);
        }
        if (footer != null) {
            footer.getNestedFootnoteAnchorIds(here);
        }
        if ((object)bodies != null) {
            foreach (TableBody a in bodies) {
                a.getNestedFootnoteAnchorIds(here);
            }
        }
    }
    public IObjectWriter getWriter() {
        return new TableBodyWriter();
    }
    public override int getImpliedIPDOfChildren() {
        int a = 0;
        if (header != null) {
            a = System.Math.Max(a, header.getImpliedIPD());
        }
        if (footer != null) {
            a = System.Math.Max(a, footer.getImpliedIPD());
        }
        if ((object)bodies != null) {
            foreach (TableBody b in bodies) {
                a = System.Math.Max(a, b.getImpliedIPD());
            }
        }
        return a;
    }
    /// <summary>
    /// Moves the other table's bodies in front of this one's. Where the two ends are the same
    /// instance, the sibling is merged and not duplicated. Always returns true.
    /// </summary>
    public override bool prependImpl(FormattingObject other) {
        TableBlock a = (TableBlock)other;
        if ((object)a.bodies == null || a.bodies.Size() == 0) {
            return true;
        }
        if ((object)bodies != null && bodies.Size() != 0) {
            FormattingObject c = (FormattingObject)a.bodies.PeekLast();
            FormattingObject d = (FormattingObject)bodies.PeekFirst();
            VisitableList e;
            if (!c.isSameInstance(d)) {
                e = a.bodies.Reversed();
                foreach (FormattingObject f in e) {
                    if (f.isSameInstance(d)) {
                        c = f;
                        break;
                    }
                }
            }
            if (c.isSameInstance(d) && d.prependSibling(c)) {
                a.bodies.Remove(c);
            }
        }
        // The bodies are taken from the back and pushed to the front, which keeps their original
        // order.
        while (a.bodies.Size() != 0) {
            IBlockLevelNode b = (IBlockLevelNode)a.bodies.RemoveLast();
            b.setParent(this);
            bodies.PushFirst(b);
        }
        return true;
    }
    public override void accept(IVisitor visitor) {
        visitor.visit(this);
        if (footer != null) {
            footer.accept(visitor);
        }
        if (header != null) {
            header.accept(visitor);
        }
        if ((object)bodies != null) {
            foreach (TableBody a in bodies) {
                a.accept(visitor);
            }
        }
    }
    public void ResetState() {
    }
    public VisitableList GetFootnotes() {
        return footnoteHolder.Items;
    }
    /// <summary>
    /// Footnotes from every body are gathered into the shared holder, which is created on first
    /// use.
    /// </summary>
    public void finalCommit() {
        if ((object)bodies != null) {
            CollectBlocksVisitor b;
            foreach (TableBody a in bodies) {
                if ((object)footnoteHolder.Items == null) {
                    footnoteHolder.Items = new VisitableList();
                }
                b = new CollectBlocksVisitor(footnoteHolder.Items);
                a.accept(b);
            }
        }
    }
    public void ResetRows() {
        if ((object)bodies != null) {
            foreach (TableBody a in bodies) {
                a.getInlineStartExtent();
            }
        }
    }
}
