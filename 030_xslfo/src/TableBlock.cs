/// <summary>
/// Table area that holds optional header and footer sections, an ordered list of body sections and
/// the column areas, and drives their layout. getAreaImpl splits the table for a page. It clones
/// the table without bodies, moves whole bodies into the clone while they fit, splits the next body
/// with getArea, and returns the clone, or null when nothing fits. positionChildBlocks computes
/// column widths once, then stacks header, bodies and footer at a running offset and recomputes the
/// table's size. Most other methods forward to the header, each body and the footer in turn.
/// </summary>
internal class TableBlock : BlockBox, IPositioned, IChildContainer, IDepthEstimable, IWriterProvider, IVisitable, ICommittable, IPositioningHook {
    /// <summary>
    /// Set on the first positionChildBlocks call; widths are not computed again after that.
    /// </summary>
    private bool columnWidthsCalculated;
    private bool atPageTop;
    private TableHeader header;
    private TableFooter footer;
    /// <summary>
    /// One width per column from the calculator; totalColumnWidth holds their sum.
    /// </summary>
    protected int[] columnWidths;
    private int totalColumnWidth;
    private bool borderSuppressed;
    /// <summary>
    /// When false, Clone gives the copy an empty body list instead of cloned bodies; callers set it
    /// false only around their own Clone call and set it back to true on both tables right after.
    /// </summary>
    private bool cloneBodies = true;
    /// <summary>
    /// Shared with clones by reference, so footnotes that finalCommit gathers in any copy land in
    /// the same holder.
    /// </summary>
    private ObjectHolder footnoteHolder = new ObjectHolder();
    /// <summary>
    /// Cached three-state flags: 0 means not yet computed, 1 true, -1 false.
    /// </summary>
    private short hasFloatState = 0;
    private short omitHeaderState = 0;
    private short omitFooterState = 0;
    private VisitableList columns = new VisitableList();
    /// <summary>
    /// TableBody sections in document order; header and footer are kept apart from this list.
    /// </summary>
    private VisitableList bodies = new VisitableList();
    public TableBlock(PdfWriter rc) : base(rc) {
    }
    public override object Clone() {
        TableBlock clone = (TableBlock)base.Clone();
        clone.footnoteHolder = footnoteHolder;
        if (header != null) {
            clone.header = (TableHeader)header.Clone();
        }
        if (footer != null) {
            clone.footer = (TableFooter)footer.Clone();
        }
        if (cloneBodies) {
            clone.bodies = (VisitableList)bodies.Clone();
        } else {
            clone.bodies = new VisitableList();
        }
        // columnWidths must already be computed here; the array is copied so the clone's widths
        // can change on their own.
        clone.columnWidths = (int[])columnWidths.Clone();
        clone.totalColumnWidth = totalColumnWidth;
        clone.columns = new VisitableList();
        TableColumnArea columnClone;
        // Each column is cloned and re-parented to the clone, so the copy's columns refer to the
        // copy and not to this table.
        foreach (TableColumnArea column in columns) {
            columnClone = (TableColumnArea)column.Clone();
            columnClone.setParent(clone);
            clone.columns.AddItem(columnClone);
        }
        return clone;
    }
    private bool IsRightToLeft() {
        return "rl-tb".Equals(getProperty(219).getString(this));
    }
    public void AddColumn(TableColumnArea column) {
        if (column != null) {
            column.setParent(this);
            // In rl-tb writing mode each new column is put at the front, so the columns end up in
            // the reverse of the order they were added.
            if (IsRightToLeft()) {
                columns.PushFirst(column);
                return;
            }
            columns.AddItem(column);
        }
    }
    /// <summary>
    /// Takes a whole body section, not a single row; the body's border-suppressed flag is set and
    /// it is re-parented to this table.
    /// </summary>
    public void AddRow(TableBody body) {
        if (body != null) {
            bodies.Add(body);
            ((BlockBox)body).setBorderSuppressed(true);
            body.setParent(this);
        }
    }
    public int[] GetColumnWidths() {
        return columnWidths;
    }
    /// <summary>
    /// The calculator comes from the factory for this table; the total is summed again from
    /// scratch, e.g. widths 100, 150 and 50 give 300.
    /// </summary>
    private void CalculateColumnWidths(int widthLessIndents) {
        ColumnWidthCalculator calculator = ColumnWidthCalculatorFactory.CreateCalculator(this);
        columnWidths = calculator.ComputeColumnWidths(context, this, widthLessIndents);
        totalColumnWidth = 0;
        for (int i = 0; i < columnWidths.Length; i++) {
            totalColumnWidth += columnWidths[i];
        }
    }
    /// <summary>Resolved reference orientation of the table's parent (0 when it has none).</summary>
    public Orientation parentTraits {
        get { FormattingObject p = getParent(); return p != null ? p.absoluteOrientation : Orientation.Rotate0; }
    }
    /// <summary>True when every row of every body, the header and the footer has been closed.</summary>
    public bool areChildrenComplete() {
        VisitableList sections = new VisitableList();
        if (header != null) sections.Add(header);
        foreach (TableBody section in bodies) sections.Add(section);
        if (footer != null) sections.Add(footer);
        foreach (TableBody section in sections) {
            ListNode n = section.GetRowList().GetHeadNode();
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
    /// Room is PageCount minus StartPage, less the header size and, unless footers are omitted at
    /// breaks, the footer size. For example, 500 - 100 - 40 - 60 leaves 300; zero or less means no
    /// body can fit.
    /// </summary>
    private bool HasNoRoomForBodies(PageLayoutState state) {
        int room = state.PageCount - state.StartPage;
        if (header != null) {
            room -= header.blockSize;
        }
        if (footer != null && !OmitFooterAtBreak()) {
            room -= footer.blockSize;
        }
        if (room <= 0) {
            return true;
        }
        return false;
    }
    public override BlockBox getAreaImpl(PageLayoutState context) {
        if (HasNoRoomForBodies(context)) {
            return null;
        }
        // Same room as HasNoRoomForBodies; it is then reduced by each body placed in the fragment.
        int room = context.PageCount - context.StartPage;
        if (header != null) {
            room -= header.blockSize;
        }
        if (footer != null && !OmitFooterAtBreak()) {
            room -= footer.blockSize;
        }
        // Checked here because the header may be cleared on this table further down.
        bool hasRetrieveMarkers = false;
        if (header != null && header.HasRetrieveMarkers()) {
            hasRetrieveMarkers = true;
        } else if (footer != null && footer.HasRetrieveMarkers()) {
            hasRetrieveMarkers = true;
        }
        // Clone with an empty body list, so bodies are moved into the fragment rather than copied.
        cloneBodies = false;
        TableBlock fragment = (TableBlock)Clone();
        cloneBodies = true;
        fragment.cloneBodies = true;
        // Paired with restoreLayoutState below, which runs when no body ends up in the fragment.
        saveLayoutState();
        fragment.initialiseHead(this);
        fragment.copyInstanceId(this);
        if (bodies.Count > 0) {
            TableBody body = null;
            while (bodies.Count > 0) {
                body = (TableBody)bodies.PeekFirst();
                // Whole bodies are moved while they fit and hold no forced page break. The first
                // body that does not fit is then split with getArea using the space still left.
                if (body.blockSize > room) {
                    break;
                }
                // The at-top flag is true only when the context is complete and no body has been
                // moved yet.
                if (body.containsChildrenWithPageBreaks(context.IsComplete && fragment.bodies.Count == 0)) {
                    break;
                }
                // RemoveFirst takes the body that PeekFirst returned, so it leaves this table and
                // joins the fragment.
                fragment.AddRow((TableBody)bodies.RemoveFirst());
                room -= body.blockSize;
            }
            // body is the last body looked at. getArea is called on it only when it was not moved whole.
            if (body != null && bodies.Count > 0) {
                PageLayoutState bodyState = new PageLayoutState(context);
                // The split body is offered only the room left, e.g. 300 minus moved bodies of 120
                // and 100 leaves 80.
                bodyState.PageCount = room;
                TableBody part = (TableBody)body.getArea(bodyState);
                if (part != null) {
                    fragment.AddRow(part);
                    room -= part.getBlockProgressionDimension();
                }
            }
        }
        // The header is set on this table again, or cleared when headers are omitted at breaks;
        // the fragment keeps the header copy made by Clone.
        if (header != null) {
            if (OmitHeaderAtBreak()) {
                this.SetHeader((TableHeader)null);
            } else {
                this.SetHeader(header);
            }
        }
        // The footer object itself moves to the fragment and is re-parented there, or the fragment
        // gets no footer when footers are omitted at breaks.
        if (footer != null) {
            if (OmitFooterAtBreak()) {
                fragment.SetFooter((TableFooter)null);
            } else {
                fragment.SetFooter(footer);
            }
        }
        // Nothing was placed: layout state is restored and null is returned, and this table keeps
        // its bodies.
        if (fragment.GetRows().Count == 0) {
            restoreLayoutState();
            return null;
        }
        if (hasRetrieveMarkers) {
            // Header and footer recompute their sizes when either holds marker retrieval.
            fragment.beforePositioningChildBlocks(context.RenderContext);
        }
        return fragment;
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
        foreach (TableColumnArea column in columns) {
            column.dumpPosition();
        }
        if (header != null) {
            header.dumpPosition();
        }
        foreach (TableBody body in bodies) {
            body.dumpPosition();
        }
        if (footer != null) {
            footer.dumpPosition();
        }
    }
    /// <summary>
    /// Only the first body gets the caller's at-top flag; every later body is asked as not at the
    /// top of the page.
    /// </summary>
    public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage) {
        foreach (TableBody body in bodies) {
            if (body.containsChildrenWithPageBreaks(currentlyAtTopOfPage)) {
                return true;
            }
            currentlyAtTopOfPage = false;
        }
        return false;
    }
    public override void processBeforeCalculatingIndents(PdfWriter rc) {
        this.recalcBpdIfUnlocked(rc);
    }
    /// <summary>
    /// Gives each column a zero-based index. A column with property 202 uses that value minus one,
    /// and any other column takes one past the previous column's number. For example, a column
    /// without 202, one with 202 = 5 and another without get indexes 0, 4 and 5. Values of 202
    /// below 1 are logged and treated as 1.
    /// </summary>
    private void NumberColumns() {
        if ((object)columns == null) {
            return;
        }
        int nextNumber = 0;
        int number;
        xslfo.properties.Property numberProperty;
        System.Text.StringBuilder message;
        int index;
        foreach (TableColumnArea column in columns) {
            number = nextNumber;
            if (column.hasProperty(202)) {
                numberProperty = column.getProperty(202);
                number = numberProperty.getInteger();
                if (number < 1) {
                    message = new System.Text.StringBuilder();
                    message.Append("fo:table-column").Append(" element has invalid ").Append(PropertyNames.Names[202]).Append(" attribute '").Append(number).Append("'");
                    torbera.logging.Logger.getLogger().warning(message.ToString());
                    number = 1;
                }
            } else if (number < 1) {
                number = 1;
            }
            index = number - 1;
            column.SetColumnIndex(index);
            nextNumber = number + 1;
        }
    }
    /// <summary>
    /// Numbers the columns, then, unless border resolution is disabled globally, picks the state
    /// manager when AreaUtil.IsCollapsingBorder holds and the layout metrics otherwise, and runs
    /// init and then resolve on it.
    /// </summary>
    public void recalcBpdIfUnlocked(PdfWriter rc) {
        if ((object)columns != null) {
            NumberColumns();
        }
        TableElementBase resolver = null;
        if (!xslfo.RenderingDefaults.DisableBorderResolution) {
            if (AreaUtil.IsCollapsingBorder(this)) {
                resolver = rc.GetStateManager();
            } else {
                resolver = rc.GetLayoutMetrics();
            }
            if (resolver != null) {
                resolver.init(rc, this);
                resolver.resolve();
            }
        }
    }
    /// <summary>
    /// An out-of-range index returns null rather than throwing.
    /// </summary>
    public TableColumnArea GetColumn(int index) {
        if (index >= 0 && index < columns.Count) {
            return (TableColumnArea)columns[index];
        }
        return null;
    }
    public VisitableList getColumns() {
        return columns;
    }
    /// <summary>
    /// Largest GetMaxRowBpdForLayout result across the header, each body and the footer; 0 when
    /// there are none.
    /// </summary>
    public int GetMaxCellIndex() {
        int max = 0;
        if (header != null) {
            max = System.Math.Max(max, header.GetMaxRowBpdForLayout(context));
        }
        foreach (TableBody body in bodies) {
            max = System.Math.Max(max, body.GetMaxRowBpdForLayout(context));
        }
        if (footer != null) {
            max = System.Math.Max(max, footer.GetMaxRowBpdForLayout(context));
        }
        return max;
    }
    /// <summary>
    /// Starts from the number of column areas, raised by any explicit property 202 value, or from
    /// GetMaxCellIndex when there are no columns. The first body's sampled value can then raise it
    /// further. For example, three columns with one giving 202 = 5 yield at least 5.
    /// </summary>
    public int GetColumnCount() {
        int count = 0;
        if ((object)columns != null && columns.Count > 0) {
            count = columns.Count;
            int number;
            foreach (TableColumnArea column in columns) {
                if (column.isPropertySpecified(202)) {
                    number = column.getProperty(202).getInteger();
                    count = System.Math.Max(count, number);
                }
            }
        } else {
            count = GetMaxCellIndex();
        }
        {
            TableBody firstBody;
            if (bodies.Count > 0) {
                firstBody = (TableBody)bodies.PeekFirst();
                count = System.Math.Max(count, firstBody.GetMaxRowBpdSampled());
            }
            return count;
        }
    }
    public override void calculateTraitsRecursively(PdfWriter rc, Orientation orientationOfParent) {
        // Applied first, so columns, header, bodies and footer all receive the table's resolved
        // orientation instead of the parent's.
        orientationOfParent = applyReferenceOrientation(orientationOfParent);
        ((FormattingObject)this).calculateTraits(orientationOfParent);
        if ((object)columns != null) {
            foreach (TableColumnArea column in columns) {
                ((FormattingObject)column).calculateTraits(orientationOfParent);
            }
        }
        if (header != null) {
            header.calculateTraitsRecursively(rc, orientationOfParent);
        }
        foreach (TableBody body in bodies) {
            body.calculateTraitsRecursively(rc, orientationOfParent);
        }
        if (footer != null) {
            footer.calculateTraitsRecursively(rc, orientationOfParent);
        }
        // Border resolution runs only when this table's border-suppressed flag is unset.
        if (!borderSuppressed) {
            this.recalcBpdIfUnlocked(rc);
        }
    }
    public void setBorderSuppressed(bool a) {
        borderSuppressed = a;
    }
    /// <summary>
    /// Only bodies count, so a table holding just a header or footer is empty.
    /// </summary>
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
        // Widths are based on inlineEndPosition on the first call only; later calls keep those
        // widths.
        if (!columnWidthsCalculated) {
            columnWidthsCalculated = true;
            CalculateColumnWidths(inlineEndPosition);
        }
        if (totalColumnWidth > startOffset) {
            startOffset = totalColumnWidth + this.getTotalBlockExtent();
        }
        int offset = 0;
        // Sections are positioned against this table, whatever reference area the caller passed.
        controllingReferenceArea = this;
        if (header != null) {
            header.setParent(this);
        }
        if (footer != null) {
            footer.setParent(this);
        }
        SpaceResolver headerSpacing;
        // The header is placed at offset 0 and each body follows the running offset; the footer
        // goes last.
        if (header != null) {
            header.recalcBpdIfUnlocked(pc.Context);
            AreaPositionCalculator.positionChild(pc, absoluteOrientation, controllingReferenceArea, (FormattingObject)this, (BlockBox)header, offset, 1);
            headerSpacing = spacing.CreateNested(header);
            header.positionChildBlocks(pc, controllingReferenceArea, ((BlockBox)header).getBpdLimit(), header.clipsOverflow(pc.Context), headerSpacing);
            // The header moves the offset down by its size but, unlike the bodies and footer, gets
            // no ApplySpaceAfter.
            offset += header.blockSize;
        }
        SpaceResolver bodySpacing;
        foreach (TableBody body in bodies) {
            AreaPositionCalculator.positionChild(pc, absoluteOrientation, controllingReferenceArea, (FormattingObject)this, (BlockBox)body, offset, 1);
            bodySpacing = spacing.CreateNested(body);
            body.positionChildBlocks(pc, controllingReferenceArea, ((BlockBox)body).getBpdLimit(), body.clipsOverflow(pc.Context), bodySpacing);
            spacing.ApplySpaceAfter(pc.Context, bodySpacing, body);
            offset += body.blockSize;
        }
        {
            SpaceResolver footerSpacing;
            if (footer != null) {
                footer.recalcBpdIfUnlocked(pc.Context);
                AreaPositionCalculator.positionChild(pc, absoluteOrientation, controllingReferenceArea, (FormattingObject)this, (BlockBox)footer, offset, 1);
                footerSpacing = spacing.CreateNested(footer);
                footer.positionChildBlocks(pc, controllingReferenceArea, ((BlockBox)footer).getBpdLimit(), footer.clipsOverflow(pc.Context), footerSpacing);
                spacing.ApplySpaceAfter(pc.Context, footerSpacing, footer);
                offset += footer.blockSize;
            }
            // Row start offsets are set only after every section is placed, and then the table's
            // own size is recomputed.
            FinishChildPositioning();
            ((FormattingObject)this).recalcBpdIfUnlocked(pc.Context);
        }
    }
    public override void performPostLayoutExpansionAndAlignment(PdfWriter rc) {
        applyRelativePosition();
        if (header != null) {
            header.performPostLayoutExpansionAndAlignment(rc);
        }
        foreach (TableBody body in bodies) {
            body.performPostLayoutExpansionAndAlignment(rc);
        }
        if (footer != null) {
            footer.performPostLayoutExpansionAndAlignment(rc);
        }
    }
    /// <summary>
    /// Each section is shifted itself and then its children by the same amount.
    /// </summary>
    public override void offsetChildren(int x, int y) {
        if (header != null) {
            header.shiftPosition(x, y);
            header.offsetChildren(x, y);
        }
        if (footer != null) {
            footer.shiftPosition(x, y);
            footer.offsetChildren(x, y);
        }
        foreach (FormattingObject body in bodies) {
            body.shiftPosition(x, y);
            body.offsetChildren(x, y);
        }
    }
    /// <summary>
    /// Uses the inlineSize field as the running total, so each call overwrites inlineSize with the
    /// sum of the section depths.
    /// </summary>
    public override int getEstimatedDepth() {
        inlineSize = 0;
        if (header != null) {
            inlineSize += header.getEstimatedDepth();
        }
        foreach (TableBody body in bodies) {
            inlineSize += body.getEstimatedDepth();
        }
        if (footer != null) {
            inlineSize += footer.getEstimatedDepth();
        }
        return inlineSize;
    }
    private void FinishChildPositioning() {
        if (header != null) {
            header.setRowStartOffsets();
        }
        foreach (TableBody body in bodies) {
            body.setRowStartOffsets();
        }
        if (footer != null) {
            footer.setRowStartOffsets();
        }
    }
    public int getTotalColumnWidth() {
        return totalColumnWidth;
    }
    public override string getBlockDescriptionForErrorMessages() {
        return "table";
    }
    /// <summary>
    /// When a header exists its first row is returned, even if bodies exist.
    /// </summary>
    public BlockBox getFirstChild() {
        if (header != null) {
            return header.GetFirstRow();
        }
        if (bodies.Size() > 0) {
            TableBody body = (TableBody)bodies.PeekFirst();
            return body.GetFirstRow();
        }
        return null;
    }
    /// <summary>
    /// The footer is not considered; only the last body's last row area is returned.
    /// </summary>
    public BlockBox getLastChild() {
        if (bodies.Size() > 0) {
            TableBody body = (TableBody)bodies.PeekLast();
            return body.GetLastRowArea();
        }
        return null;
    }
    /// <summary>
    /// Builds a continuation table: a clone without bodies that takes its properties and parent
    /// from this table and holds a continuation of the last body. Returns null when there are no
    /// bodies.
    /// </summary>
    public BlockBox tearOffLastChildren() {
        if (bodies.Size() > 0) {
            cloneBodies = false;
            TableBlock fragment = (TableBlock)Clone();
            cloneBodies = true;
            fragment.cloneBodies = true;
            fragment.inheritPropertiesFrom(this);
            fragment.setParent(getParent());
            TableBody lastBody = (TableBody)bodies.PeekLast();
            fragment.AddRow((TableBody)lastBody.CreateContinuation());
            return fragment;
        }
        return null;
    }
    /// <summary>
    /// Only body rows are checked; a table without body rows returns true.
    /// </summary>
    public bool allChildrenHaveKeepWithNext() {
        ListNode node;
        TableRow row;
        foreach (TableBody body in bodies) {
            for (node = body.GetRowList().GetHeadNode(); node != null; node = node.Next) {
                row = node.Value;
                if (!row.keepWithNextWithinPage()) {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Stops as soon as a second row is counted across bodies; zero or one row returns true.
    /// </summary>
    public bool onlyOneChild() {
        int rowCount = 0;
        foreach (TableBody body in bodies) {
            rowCount += body.GetRowCount();
            if (rowCount > 1) {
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
    /// <summary>
    /// Only the first body is listed as the child that must split; null when there are no bodies.
    /// </summary>
    protected override VisitableList getChildrenWhichWouldNeedToSplitForThisToSplit() {
        if (bodies.Count == 0) {
            return null;
        }
        VisitableList children = new VisitableList();
        children.Add(bodies.PeekFirst());
        return children;
    }
    /// <summary>
    /// Only sideways tables with a footer and a body are changed. The footer is moved to the end of
    /// the last body, taken as yPosition minus blockSize, and its children are positioned again
    /// with a new SpaceResolver. For example, a body at 700 of size 200 ends at 500, so a footer at
    /// 450 is shifted by 50.
    /// </summary>
    public override void moveContentWhichNeedsMovingAfterSplit(LayoutState pc, FormattingObject controllingReferenceArea) {
        if (footer == null) {
            return;
        }
        if (bodies.Size() > 0) {
            TableBody lastBody = (TableBody)bodies.PeekLast();
            if (ReferenceOrientationHelper.IsSideways(this)) {
                int bodyEnd = lastBody.yPosition - lastBody.blockSize;
                int shift = bodyEnd - footer.yPosition;
                footer.shiftPosition(0, shift);
                footer.offsetChildren(0, shift);
                footer.positionChildBlocks(pc, controllingReferenceArea, ((BlockBox)footer).getBpdLimit(), footer.clipsOverflow(pc.Context), new SpaceResolver());
            }
        }
    }
    /// <summary>
    /// Only the last body's last row is expanded.
    /// </summary>
    public override void expandLastRowToMeetTableHeight(PdfWriter rc, int expansion) {
        if ((object)bodies != null && bodies.Size() > 0) {
            TableBody lastBody = (TableBody)bodies.PeekLast();
            lastBody.expandLastRowToMeetTableHeight(rc, expansion);
        }
    }
    /// <summary>
    /// Both branches start from getNonContentExtent; the size then adds header, each body and
    /// footer, e.g. 10 + 30 + 200 + 20 = 260.
    /// </summary>
    public override void recalcOwnBPDAfterLockCheck(PdfWriter rc) {
        if (AreaUtil.IsSeparateBorder(this)) {
            blockSize = getNonContentExtent();
        } else {
            blockSize = getNonContentExtent();
        }
        if (header != null) {
            blockSize += header.blockSize;
        }
        foreach (TableBody body in bodies) {
            blockSize += body.blockSize;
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
        foreach (TableBody body in bodies) {
            body.dumpBorders();
        }
        if (footer != null) {
            footer.dumpBorders();
        }
    }
    protected override void performPostSplitPatching(PdfWriter rc) {
        this.recalcBpdIfUnlocked(rc);
        if (footer != null && (object)bodies != null && bodies.Size() > 0) {
            TableBody lastBody = (TableBody)bodies.PeekLast();
            ((FormattingObject)lastBody).recalcBpdIfUnlocked(rc);
            // gap is footer position minus body end; e.g. a footer at 480 and a body ending at 500
            // give gap -20, so the footer shifts by +20.
            if (ReferenceOrientationHelper.IsSideways(lastBody)) {
                int bodyEnd = lastBody.yPosition - lastBody.blockSize;
                int gap = footer.yPosition - bodyEnd;
                if (gap != 0) {
                    footer.shiftPosition(0, -gap);
                    footer.offsetChildren(0, -gap);
                }
            }
        }
    }
    /// <summary>
    /// Property 212 is read once and cached in omitHeaderState, so later changes to it are not
    /// seen.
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
    /// <summary>
    /// Property 211 is read once and cached in omitFooterState, so later changes to it are not
    /// seen.
    /// </summary>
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
    /// <summary>
    /// Depends only on whether FindObjectOfType finds a StaticContentNode; the answer is cached, so
    /// later calls ignore their argument.
    /// </summary>
    public bool HasFloat(XmlContext xmlContext) {
        if (hasFloatState == 0) {
            StaticContentNode staticContent = (StaticContentNode)xmlContext.SaxImpl.FindObjectOfType(typeof(StaticContentNode));
            if (staticContent == null) {
                hasFloatState = -1;
            } else {
                hasFloatState = 1;
            }
        }
        return hasFloatState == 1;
    }
    public int GetFirstRowSpan() {
        if ((object)bodies != null && bodies.Size() > 0) {
            TableBody firstBody = (TableBody)bodies.PeekFirst();
            return firstBody.GetRowCount();
        }
        return 0;
    }
    public int GetTotalRowCount() {
        int rowCount = 0;
        if ((object)bodies != null && bodies.Size() > 0) {
            foreach (TableBody body in bodies) {
                rowCount += body.GetRowCount();
            }
        }
        return rowCount;
    }
    /// <summary>
    /// Last row of the last body; the header and footer are not considered.
    /// </summary>
    public TableRow GetLastRowCell() {
        if ((object)bodies != null && bodies.Size() > 0) {
            TableBody lastBody = (TableBody)bodies.PeekLast();
            if (lastBody != null) {
                return lastBody.GetLastRow();
            }
        }
        return null;
    }
    /// <summary>
    /// Footnotes are collected in the order header, footer, then each body.
    /// </summary>
    public override void getNestedFootnotes(VisitableList here) {
        if (header != null) {
            header.getNestedFootnotes(here);
        }
        if (footer != null) {
            footer.getNestedFootnotes(here);
        }
        if ((object)bodies != null) {
            foreach (TableBody body in bodies) {
                body.getNestedFootnotes(here);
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
            foreach (TableBody body in bodies) {
                body.getNestedFootnoteAnchorIds(here);
            }
        }
    }
    public IObjectWriter getWriter() {
        return new TableBodyWriter();
    }
    /// <summary>
    /// Widest implied inline size among the sections, 0 when there are none.
    /// </summary>
    public override int getImpliedIPDOfChildren() {
        int widest = 0;
        if (header != null) {
            widest = System.Math.Max(widest, header.getImpliedIPD());
        }
        if (footer != null) {
            widest = System.Math.Max(widest, footer.getImpliedIPD());
        }
        if ((object)bodies != null) {
            foreach (TableBody body in bodies) {
                widest = System.Math.Max(widest, body.getImpliedIPD());
            }
        }
        return widest;
    }
    /// <summary>
    /// Moves every body of other in front of this table's bodies, keeping their order, and always
    /// returns true. When one of other's bodies is the same instance as this table's first body,
    /// that first body tries to absorb it through prependSibling, and when that succeeds it is
    /// dropped from other before the move.
    /// </summary>
    public override bool prependImpl(FormattingObject other) {
        TableBlock otherTable = (TableBlock)other;
        if ((object)otherTable.bodies == null || otherTable.bodies.Size() == 0) {
            return true;
        }
        if ((object)bodies != null && bodies.Size() != 0) {
            FormattingObject otherLast = (FormattingObject)otherTable.bodies.PeekLast();
            FormattingObject first = (FormattingObject)bodies.PeekFirst();
            VisitableList reversed;
            // Other's last body is tried first; otherwise other's bodies are searched from the end
            // for the same instance.
            if (!otherLast.isSameInstance(first)) {
                reversed = otherTable.bodies.Reversed();
                foreach (FormattingObject candidate in reversed) {
                    if (candidate.isSameInstance(first)) {
                        otherLast = candidate;
                        break;
                    }
                }
            }
            if (otherLast.isSameInstance(first) && first.prependSibling(otherLast)) {
                otherTable.bodies.Remove(otherLast);
            }
        }
        // Taking from other's end and pushing each onto the front keeps the order: for b1, b2, b2
        // goes in first and then b1 ahead of it.
        while (otherTable.bodies.Size() != 0) {
            IBlockLevelNode moved = (IBlockLevelNode)otherTable.bodies.RemoveLast();
            moved.setParent(this);
            bodies.PushFirst(moved);
        }
        return true;
    }
    public override void accept(IVisitor visitor) {
        // Visits the table, then the footer before the header, then each body.
        visitor.visit(this);
        if (footer != null) {
            footer.accept(visitor);
        }
        if (header != null) {
            header.accept(visitor);
        }
        if ((object)bodies != null) {
            foreach (TableBody body in bodies) {
                body.accept(visitor);
            }
        }
    }
    public void ResetState() {
    }
    public VisitableList GetFootnotes() {
        return footnoteHolder.Items;
    }
    public void finalCommit() {
        if ((object)bodies != null) {
            CollectBlocksVisitor visitor;
            foreach (TableBody body in bodies) {
                // The holder's list is created on first need and shared by every body's visitor.
                if ((object)footnoteHolder.Items == null) {
                    footnoteHolder.Items = new VisitableList();
                }
                visitor = new CollectBlocksVisitor(footnoteHolder.Items);
                body.accept(visitor);
            }
        }
    }
    public void ResetRows() {
        if ((object)bodies != null) {
            foreach (TableBody body in bodies) {
                body.LogRowIds();
            }
        }
    }
}
