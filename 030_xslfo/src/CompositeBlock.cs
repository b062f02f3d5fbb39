/*
 * Lays out a block container whose children are blocks, line sets and floats, stacked along the
 * block-progression direction. Footnotes are kept in a list of their own. Inline text that arrives
 * through append and prepend is buffered in a pending BlockArea2 until a block child arrives or
 * layout starts. The buffer is then flushed as a child, and groupInlineRuns wraps runs of such
 * areas into BlockBox2 line sets. positionChildBlocks drives LayoutChildren, which places each
 * child while tracking the used extent and splits the child that overflows when overflow is
 * discarded. If any float (AttachableBlock) was placed, the children are then reworked so that
 * text wraps beside each float.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Diagnostics;
using torbera.logging;

internal partial class CompositeBlock : BlockBox, IChildList, FootnoteContainer, IInlineContainer, IVisitable, ISpaceResolvable, IHasChildren, IChildContainer, ICloneable, IWriterProvider {
    /// <summary>
    /// Buffer of pending inline content, created lazily by append and prepend and set back to null
    /// once FlushPendingInlines moves it into children.
    /// </summary>
    private BlockArea2 anchoredFootnotesFlow;
    /// <summary>
    /// Stays null until the first addFootnote; holds each footnote block once.
    /// </summary>
    private VisitableList footnotes;
    /// <summary>
    /// True once children are known to be grouped into BlockBox and BlockBox2 entries.
    /// AddChildElement clears it when any other kind is added, and groupInlineRuns sets it.
    /// </summary>
    private bool childrenListAssuresSubBlockGrouping;
    /// <summary>
    /// Several methods replace this list with a new one (grouping, layout passes, removal of empty
    /// line sets), so other code should not keep a reference to it.
    /// </summary>
    private VisitableList children = new VisitableList();
    /// <summary>
    /// Serial of the first non-footnote child given to AddChild; zero means none has been recorded,
    /// and isYourFirstChild compares against it.
    /// </summary>
    private long firstChildId;
    private bool whitespacecollapse;

    /// <summary>
    /// CreateEmptyInstance finds this (PdfWriter) constructor by reflection on the runtime type, so
    /// every subclass used with tearOffLastChildren needs a public constructor of the same shape.
    /// </summary>
    public CompositeBlock(PdfWriter rc)
        : base(rc) {
    }

    public CompositeBlock(PdfWriter rc, BlockBox2 lineSet)
        : base(rc) {
        // A list built from one line set is already grouped, so groupInlineRuns has nothing to do
        // for it.
        childrenListAssuresSubBlockGrouping = true;
        children.Add(lineSet);
        lineSet.setParent(this);
    }

    public override object Clone() {
        // Grouping runs first so the copy receives an already grouped list and the grouping flag
        // set to true.
        groupInlineRuns();
        CompositeBlock c = (CompositeBlock)base.Clone();
        if (children != null) {
            // The children and footnotes lists are replaced by their own Clone results instead of
            // being left as the original's list objects.
            c.children = (VisitableList)children.Clone();
        }
        if (footnotes != null) {
            c.footnotes = (VisitableList)footnotes.Clone();
        }
        return c;
    }

    /// <summary>
    /// The buffer inherits this block's properties and has this block as parent. An inline with no
    /// parent adopts this block; one that already has a parent keeps it and copies properties from
    /// it.
    /// </summary>
    public void append(TextNode inline) {
        if (anchoredFootnotesFlow == null) {
            anchoredFootnotesFlow = new BlockArea2(context);
            anchoredFootnotesFlow.inheritFromSource(this);
            anchoredFootnotesFlow.setParent(this);
        }
        FormattingObject old = inline.getParent();
        if (old == null) {
            inline.setParent(this);
        } else {
            inline.inheritPropertiesFrom(old);
        }
        anchoredFootnotesFlow.AddTextArea(inline);
    }

    /// <summary>
    /// Same buffering as append but adds at the front; an inline that already has a parent is added
    /// without inheriting from it.
    /// </summary>
    public void prepend(TextNode inline) {
        if (anchoredFootnotesFlow == null) {
            anchoredFootnotesFlow = new BlockArea2(context);
            anchoredFootnotesFlow.inheritFromSource(this);
            anchoredFootnotesFlow.setParent(this);
        }
        FormattingObject old = inline.getParent();
        if (old == null) {
            inline.setParent(this);
        }
        anchoredFootnotesFlow.PrependTextArea(inline);
    }


    /// <summary>
    /// The wrap option is read from property 114, the same property updateAfterAttributesSet maps
    /// to linefeedTreatment. Under "preserve", BreakChar gives an ExtendedLineBreak and any other
    /// character a StandardLineBreak; any other value gives a plain LayoutElement.
    /// </summary>
    public void addLineFeed(FormattingObject parent, char ch) {
        string wrapOption = getProperty(114).getString(this);
        TextNode @text = null;
        if ("preserve".Equals(wrapOption)) {
            if (ch == LinefeedChars.BreakChar) {
                @text = new ExtendedLineBreak(context);
            } else {
                @text = new StandardLineBreak(context);
            }
        } else {
            @text = new LayoutElement(context);
        }
        // The new node takes its properties from the given parent, not from this block, before it
        // joins the pending buffer.
        @text.inheritFromSource(parent);
        append(@text);
    }

    public void addText(TextNode inline, FormattingObject parent) {
        inline.applyInheritance(parent);
        append(inline);
    }

    public VisitableList getChildList() {
        return children;
    }

    protected override IList getChildrenForSplitting() {
        return children;
    }

    public void AddChild(BlockBox child) {

        // The serial is recorded before the footnote check and only while none is stored, so the
        // first accepted block child wins and later children never replace it.
        if (firstChildId == 0 && child != null && !(child is SequencedBlock)) {
            firstChildId = child.getSerial();
        }
        // Flushing first keeps pending text ahead of the new block, so text written before a block
        // also comes before it in children.
        FlushPendingInlines();


        if (child is SequencedBlock) {
            Logger.getLogger().severe("child of composite block is footnote and should not be (1)");
            return;
        }

        if (child != null) {
            children.Add(child);
            // Children added here have their own borders suppressed.
            child.setBorderSuppressed(true);
            child.setParent(this);
        }
    }

    /// <summary>
    /// Pending text is flushed to the end of children while the new block goes to the front, so the
    /// two end up at opposite ends.
    /// </summary>
    protected void PrependBlock(BlockBox child) {
        FlushPendingInlines();
        if (child is SequencedBlock) {
            Logger.getLogger().severe("child of composite block is footnote and should not be (2)");
            return;
        }

        if (child != null) {
            children.Insert(0, child);
            child.setBorderSuppressed(true);
            child.setParent(this);
        }
    }

    /// <summary>
    /// This is the only add path that clears the grouping flag; it neither flushes pending text nor
    /// suppresses borders.
    /// </summary>
    public void AddChildElement(IBlockLevelNode child) {
        if (child is SequencedBlock) {
            Logger.getLogger().severe("child of composite block is footnote and should not be (3)");
            return;
        }
        if (child != null) {
            children.Add(child);
            child.setParent(this);
            if (childrenListAssuresSubBlockGrouping) {
                if (!(child is BlockBox2) && !(child is BlockBox))
                    childrenListAssuresSubBlockGrouping = false;
            }
        }
    }

    /// <summary>
    /// Unlike AddChildElement, this leaves the grouping flag unchanged.
    /// </summary>
    public void PrependChildElement(IBlockLevelNode child) {
        if (child is SequencedBlock) {
            Logger.getLogger().severe("child of composite block is footnote and should not be (3)");
            return;
        }
        if (child != null) {
            children.Insert(0, child);
            child.setParent(this);
        }
    }

    public void addFootnote(SequencedBlock fnote) {
        if (fnote != null) {
            if (footnotes == null) {
                footnotes = new VisitableList();
            }
            // Duplicates are skipped through Contains, so a footnote anchored twice is kept once.
            if (!footnotes.Contains(fnote)) {
                footnotes.Add(fnote);
            }
        }
    }

    /// <summary>
    /// Only a buffer that holds text areas becomes a child; an empty buffer stays in place for the
    /// next append.
    /// </summary>
    public void FlushPendingInlines() {
        if (anchoredFootnotesFlow != null && anchoredFootnotesFlow.GetTextAreaCount() > 0) {
            AddChildElement((IBlockLevelNode)anchoredFootnotesFlow);
            anchoredFootnotesFlow = null;
        }
    }

    /// <summary>
    /// Each run of consecutive BlockArea2 children is collected into one new BlockBox2, whose
    /// parent is the first area's parent. For example [a1, a2, B, a3] becomes [S1(a1, a2), B,
    /// S2(a3)]. A run is kept only if getBeforeFloatCount() is positive, and a child that is
    /// neither BlockArea2, BlockBox nor BlockBox2 does not enter the new list.
    /// </summary>
    protected void groupInlineRuns() {
        if (childrenListAssuresSubBlockGrouping) { // only group blocks once
            return;
        }
        FlushPendingInlines();
        VisitableList newChildren = new VisitableList();
        BlockBox2 subBlock = null;

        while (children.Size() > 0) {
            IBlockLevelNode child = (IBlockLevelNode)children.RemoveFirst();
            if (child is BlockArea2) {
                if (subBlock == null) {
                    subBlock = new BlockBox2(context, this);
                    subBlock.setParent(((BlockArea2)child).getParent());
                    subBlock.pageBase = pageBase;
                }
                subBlock.addChildBlock((BlockArea2)child);
            } else {
                if (subBlock != null && subBlock.getBeforeFloatCount() > 0) {
                    newChildren.Add(subBlock);
                    subBlock = null;
                }
                if (child is BlockBox || child is BlockBox2) {
                    newChildren.Add(child);
                }
            }
        }
        if (subBlock != null && subBlock.getBeforeFloatCount() > 0) {
            newChildren.Add(subBlock);
        }
        children = newChildren;
        childrenListAssuresSubBlockGrouping = true;
    }

    /// <summary>
    /// Reflection on GetType() makes the empty copy the same subclass as this block, built with the
    /// same writer.
    /// </summary>
    private CompositeBlock CreateEmptyInstance() {
        Type clazz = GetType();
        Type[] paramTypes = new Type[1] { typeof(PdfWriter) };
        ConstructorInfo ci = clazz.GetConstructor(paramTypes);
        if (ci == null) {
            throw new Exception("public error type '" + clazz.Name + "' does not have a no-argument constructor");
        }
        object[] paramValues = new object[] { context };
        CompositeBlock inst = (CompositeBlock)ci.Invoke(paramValues);
        return inst;
    }

    /// <summary>
    /// A decision is only made for exactly one child. It is delegated to that child if it is a line
    /// set, or recursively if it is a nested composite; every other case answers false.
    /// </summary>
    protected override bool widowsAndOrphansPreventSplit(int widows, int orphans) {
        if (children.Size() == 1) {
            FormattingObject child = (FormattingObject)children.PeekFirst();
            if (child is BlockBox2) {
                BlockBox2 lineSets = (BlockBox2)child;
                return lineSets.resolveProperty(widows, orphans);
            } else if (child is CompositeBlock) {
                CompositeBlock block = (CompositeBlock)child;
                return block.widowsAndOrphansPreventSplit(widows, orphans);
            }
        }
        return false;
    }

    public BlockBox getLastChild() {
        if (children != null && children.Size() > 0) {
            // Because grouping runs here, the last entry is a block or a line set, never a loose
            // area.
            groupInlineRuns(); // this sets childrenListAssuresSubBlockGrouping, so there won't be stray lines
            IBlockLevelNode last = (IBlockLevelNode)children.PeekLast();
            if (last is BlockBox)
                return (BlockBox)last;
        }
        return null;
    }

    /// <summary>
    /// If the last child is a line set, the entry just before it is tried instead. For example [B,
    /// L] gives B, while [L] or [L1, L2] gives null. No grouping is done here.
    /// </summary>
    public BlockBox GetLastBlockBeforeLine() {
        if (children != null && children.Size() > 0) {
            IBlockLevelNode last = (IBlockLevelNode)children.PeekLast();
            if (last is BlockBox)
                return (BlockBox)last;
            if (last is BlockBox2) { // line-set lines follow a block
                int qty = children.Size();
                if (qty > 1) {
                    int prev = qty - 2;
                    FormattingObject _object = (FormattingObject)children.GetAt(prev);
                    if (_object is BlockBox)
                        return (BlockBox)_object;
                }

            }
        }
        return null;
    }

    public BlockBox getFirstChild() {
        if (children != null && children.Size() > 0) {
            IBlockLevelNode first = (IBlockLevelNode)children.PeekFirst();
            if (first is BlockBox)
                return (BlockBox)first;
            if (first is BlockBox2) { // line-set lines precede a block
                // Processed line sets with zero lines are removed from children before the first
                // entry is looked at again, so this lookup can change the list.
                RemoveEmptyLineSets();
                first = (IBlockLevelNode)children.PeekFirst();
                if (first is BlockBox)
                    return (BlockBox)first;
            }
        }
        return null;
    }

    public BlockBox GetFirstBlockAfterLine() {
        if (children != null && children.Size() > 0) {
            IBlockLevelNode first = (IBlockLevelNode)children.PeekFirst();
            if (first is BlockBox)
                return (BlockBox)first;
            // Mirrors GetLastBlockBeforeLine by looking only at the second entry; unlike
            // getFirstChild it does not change children.
            if (first is BlockBox2 && children.Size() > 1) { // line-set lines precede a block
                FormattingObject next = (FormattingObject)children.GetAt(1);
                if (next is BlockBox)
                    return (BlockBox)next;

            }
        }
        return null;
    }

    public override void dumpPosition() {
        if (!childrenListAssuresSubBlockGrouping)
            groupInlineRuns();

        Trace.IndentLevel++;
        foreach (FormattingObject line in children) {
            line.dumpPosition();
        }
        Trace.IndentLevel--;
    }

    /// <summary>
    /// Walks the parent chain upward and reports whether any ancestor is a RegionArea.
    /// </summary>
    protected bool HasFlowAncestor() {
        for (FormattingObject area = getParent(); area != null; area = area.getParent()) {
            if (area is RegionArea)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Only BlockBox children are examined. A forced content break counts anywhere, but a
    /// page-break type counts only when not at the top of the page. After the first block, the rest
    /// are treated as below the top: a break on block one at the top is ignored, while the same
    /// break on block two returns true.
    /// </summary>
    public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage) {
        if (!childrenListAssuresSubBlockGrouping)
            groupInlineRuns();
        foreach (FormattingObject l in children) {
            if (l is BlockBox) {
                BlockBox block = (BlockBox)l;
                BreakType bk = block.getPageBreakType();
                bool breakContent = block.shouldBreakOnPage();
                if (breakContent || (BreakUtil.IsPageBreak(bk) && !currentlyAtTopOfPage))
                    return true;
                if (block.containsChildrenWithPageBreaks(currentlyAtTopOfPage))
                    return true;
                currentlyAtTopOfPage = false;
            }
        }
        return false;
    }

    public override bool isTextDestination() {
        return true;
    }

    /// <summary>
    /// Space resolution looks past a trailing or leading line set to the neighbouring block.
    /// </summary>
    public virtual BlockBox getLastChildForSpaceResolution() {
        return GetLastBlockBeforeLine();
    }

    public virtual BlockBox getFirstChildForSpaceResolution() {
        return GetFirstBlockAfterLine();
    }

    /// <summary>
    /// Grouping runs before traits are computed so that line sets, not loose areas, receive them.
    /// For IPositioned blocks the reference orientation is applied again before each child, and
    /// children and footnotes get absoluteOrientation instead of the parent's orientation.
    /// </summary>
    public override void calculateTraitsRecursively(PdfWriter rc, Orientation orientationOfParent) {
        if (!childrenListAssuresSubBlockGrouping)
            groupInlineRuns();

        calculateTraits(orientationOfParent);
        foreach (IBlockLevelNode li in children) {
            if (this is IPositioned) {
                applyReferenceOrientation(orientationOfParent);
                li.calculateTraitsRecursively(rc, absoluteOrientation);
            } else {
                li.calculateTraitsRecursively(rc, orientationOfParent);
            }
        }
        if (footnotes != null) {
            foreach (SequencedBlock li in footnotes) {
                if (this is IPositioned) {
                    applyReferenceOrientation(orientationOfParent);
                    li.calculateTraitsRecursively(rc, absoluteOrientation);
                } else {
                    li.calculateTraitsRecursively(rc, orientationOfParent);
                }
            }
        }
    }

    /// <summary>
    /// This block's own keep-with-next wins when it is primary or secondary. Otherwise, if the last
    /// child is a BlockBox, that child's trait is taken and marked tertiary; any other last child
    /// leaves the base trait unchanged.
    /// </summary>
    public override FlagSet getKeepWithNext() {
        FlagSet trait = base.getKeepWithNext();
        if (trait.IsPrimary || trait.IsSecondary) {
            return trait;
        }
        if (children != null && children.Size() > 0) {
            IBlockLevelNode last = (IBlockLevelNode)children.PeekLast();
            if (last != null && last is BlockBox) {
                BlockBox block = (BlockBox)last;
                trait = block.getKeepWithNext();
                trait.IsTertiary = true; // last child is a block, so mark block style KeepWithNext for parent as dependent on last child
            }
        }

        return trait;
    }


    /// <summary>
    /// Only children count: pending inlines and footnotes do not make the block non-empty.
    /// </summary>
    public override bool isEmpty() {
        return (children == null || children.Size() == 0);
    }

    public bool HasPendingInlines() {
        if (anchoredFootnotesFlow == null) {
            return false;
        }
        if (anchoredFootnotesFlow.GetTextAreaCount() > 0) {
            return true;
        }
        return false;
    }

    public bool hasAnyChildren() {
        return !isEmpty();
    }

    /// <summary>
    /// With no orientation change, one layout pass runs. With a different reference orientation, a
    /// second pass runs from a clone of the resolver taken before the first pass. If the block is
    /// also IPositioned, a third pass runs after the size recalculation, from another clone, so it
    /// sees the recomputed extent.
    /// </summary>
    public override void positionChildBlocks(LayoutState pc, FormattingObject controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {
        bool isnormalflow = this is IPositioned;
        bool isBraket = ReferenceOrientationHelper.HasDifferentOrientation(this);
        SpaceResolver spacingForBefore = null;
        SpaceResolver spacingForAfter = null;
        if (isBraket) {
            spacingForBefore = (SpaceResolver)spacing.Clone();
            if (isnormalflow) {
                spacingForAfter = (SpaceResolver)spacing.Clone();
            }
        }
        LayoutChildren(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing);
        if (isBraket) {
            LayoutChildren(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacingForBefore);
        }

        // The cast reaches the FormattingObject method rather than the recalcBpdIfUnlocked
        // declared in this class, which only post-processes children.
        if (!isLocked) {
            ((FormattingObject)this).recalcBpdIfUnlocked(pc.Context);
        }

        if (isBraket) {
            if (isnormalflow) {
                LayoutChildren(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacingForAfter);
            }
        }
    }

    /// <summary>
    /// The previous block is null, so space is resolved as if the float came first. The resolved
    /// value is stored in spaceAfter and added to the float's height. When overflow is discarded
    /// and the float does not fit, a PageLayoutState carrying the remaining space asks the float
    /// for a shorter area. For example, a limit of 500, a used extent of 420 and a height of 120
    /// give 540, which is over the limit, so 80 is offered.
    /// </summary>
    public int PlaceFloat(LayoutState pc, FormattingObject rootCa, int blockProgressionDimensionLimit, bool discardOverflow, AttachableBlock ns, SpaceResolver o, int currentBPD) {
        BlockBox previous = null;

        o.Resolve(previous, ns);
        int assumedspacebefore = o.resolvedSpace;
        ns.spaceAfter = assumedspacebefore;

        FormattingObject ca = rootCa;
        // An IPositioned block is itself the containing area for its children; otherwise the
        // controlling reference area passed down is used.
        if (this is IPositioned) {
            ca = this;
        }
        AreaPositionCalculator.positionChild(pc, absoluteOrientation, ca, this, ns, currentBPD, 1);
        SpaceResolver after = o.CreateNested(ns);
        ns.positionChildBlocks(pc, ca, ns.getBpdLimit(), ns.clipsOverflow(pc.Context), after);

        o.ApplySpaceAfter(pc.Context, after, ns);
        if (!ns.isAbsolutelyPositioned()) {
            int positionedHeight = ns.blockSize;
            positionedHeight += assumedspacebefore;
            if (currentBPD + positionedHeight <= blockProgressionDimensionLimit) {
                currentBPD += positionedHeight;
            } else {
                if (!discardOverflow) {
                    currentBPD += positionedHeight;
                } else {
                    PageLayoutState pcmem = new PageLayoutState();
                    pcmem.PageCount = blockProgressionDimensionLimit - currentBPD;
                    pcmem.IsComplete = true;
                    pcmem.IsSuppressed = true;
                    pcmem.RenderContext = pc.Context;
                    BlockBox overflow = ns.getArea(pcmem);
                    if (overflow != null) {
                        ((FormattingObject)overflow).recalcBpdIfUnlocked(pc.Context);
                        currentBPD += overflow.blockSize;
                    }
                }
            }
        }
        return currentBPD;
    }

    /// <summary>
    /// Post-processes children only: blocks get expansion and alignment, line sets get their
    /// modifiers, and other kinds are skipped. This block's own extent is not recomputed here.
    /// </summary>
    public void recalcBpdIfUnlocked(PdfWriter rc) {
        foreach (FormattingObject li in children) {
            if (li is BlockBox) {
                BlockBox ri = (BlockBox)li;
                ri.performPostLayoutExpansionAndAlignment(rc);
            } else if (li is BlockBox2) {
                BlockBox2 ri = (BlockBox2)li;
                ri.applyModifiers(rc);
            }
        }
    }

    /// <summary>
    /// Each child is moved, then its own descendants, so the whole subtree shifts by (x, y).
    /// </summary>
    public override void offsetChildren(int x, int y) {
        foreach (FormattingObject li in children) {
            li.shiftPosition(x, y);
            li.offsetChildren(x, y);
        }
    }

    /// <summary>
    /// The sum of the children's estimates is also written into inlineSize, overwriting that field.
    /// </summary>
    public override int getEstimatedDepth() {
        inlineSize = 0;
        foreach (IBlockLevelNode li in children) {
            inlineSize += li.getEstimatedDepth();
        }
        return inlineSize;
    }


    /// <summary>
    /// The last child always moves. Earlier children then follow while each has keep-with-next
    /// within page, and prepending keeps their order. For example [A, B(keep), C] leaves [A] here
    /// and returns [B, C]; if every child keeps, this block ends up empty.
    /// </summary>
    public BlockBox tearOffLastChildren() { // for filling remainder of region with last child and its split
        if (children.Size() > 0) {
            CompositeBlock tearOff = CreateEmptyInstance();
            tearOff.inheritPropertiesFrom(this);
            tearOff.copyInstanceId(this);
            tearOff.setParent(getParent());
            while (children.Size() > 0) {
                if (tearOff.children.Size() == 0) {
                    tearOff.AddChildElement((IBlockLevelNode)children.RemoveLast()); // move 1 child
                } else {
                    IBlockLevelNode nextChild = (IBlockLevelNode)children.PeekLast();
                    if (!nextChild.keepWithNextWithinPage()) {
                        break;
                    } else { // move keepers
                        tearOff.PrependChildElement((IBlockLevelNode)children.RemoveLast());
                    }
                }
            }

            return tearOff;
        }
        return null;
    }

    /// <summary>
    /// An empty list gives true.
    /// </summary>
    public bool allChildrenHaveKeepWithNext() {
        foreach (FormattingObject child in children) {
            if (!child.keepWithNextWithinPage())
                return false;
        }
        return true;
    }

    public bool onlyOneChild() {
        return children.Size() == 1;
    }


    /**
	 * @return null if there are no children, or the first child if there is one
	 * (with shortened height)
	 */
    protected override VisitableList getChildrenWhichWouldNeedToSplitForThisToSplit() {
        // The list holds the first child whatever its kind.
        if (children.Size() == 0)
            return null;
        VisitableList nextSplitList = new VisitableList();
        nextSplitList.Add(children.PeekFirst());
        return nextSplitList;
    }

    /// <summary>
    /// The extent starts from the non-content extent and adds each in-flow child. Aligned blocks
    /// add blockSize + spaceAfter + innerStart, and non-aligned blocks add startOffset. Floats add
    /// nothing, but each one sets a minimum equal to the running extent plus its own extent. For
    /// example, with a non-content extent of 10, a line set of 40, a float of 100 and a block of
    /// 30, the minimum is 150 and the sum is 80, so blockSize is 150 and blockEndPosition is 140.
    /// </summary>
    public override void recalcOwnBPDAfterLockCheck(PdfWriter rc) {
        int mpb = getNonContentExtent();

        blockSize = mpb;

        int shortestLeadingOrphanBPD = 0;
        foreach (IBlockLevelNode li in children) {
            if (li.isAbsolutelyPositioned())
                continue;
            // The float test comes before the BlockBox test, so a block that is also an
            // AttachableBlock is measured as a float.
            if (li is AttachableBlock) {
                AttachableBlock ba = (AttachableBlock)li;
                if (ReferenceOrientationHelper.AreBlocksAligned(this, ba)) {
                    shortestLeadingOrphanBPD = blockSize + (ba.blockSize + ba.spaceAfter + ba.innerStart);
                } else {
                    shortestLeadingOrphanBPD = blockSize + ba.startOffset;
                }
            } else if (li is BlockBox) {
                BlockBox ba = (BlockBox)li;
                if (ReferenceOrientationHelper.AreBlocksAligned(this, ba)) {
                    blockSize += ba.blockSize + ba.spaceAfter + ba.innerStart;
                } else {
                    blockSize += ba.startOffset;
                }

            } else if (li is BlockBox2) {
                BlockBox2 ba = (BlockBox2)li;
                blockSize += ba.blockSize + ba.spaceAfter + ba.innerStart;
            }
        }
        // Only the last float's minimum survives, since each float overwrites it.
        blockSize = System.Math.Max(blockSize, shortestLeadingOrphanBPD);
        base.PrepareRows(rc);
        blockEndPosition = blockSize - mpb;
    }

    /// <summary>
    /// Alignment applies only to IPositioned blocks when the writer returns an aligner. Relative
    /// positioning follows, and then children are post-processed by this class's
    /// recalcBpdIfUnlocked.
    /// </summary>
    public override void performPostLayoutExpansionAndAlignment(PdfWriter rc) {
        if (this is IPositioned) {
            TextLineAligner align = rc.GetStyleMapper(this);
            if (align != null) {
                align.Align(rc, this);
            }
        }
        applyRelativePosition();
        recalcBpdIfUnlocked(rc);
    }

    public override bool canContainCharacterData() {
        return true;
    }
    public bool isYourFirstChild(BlockBox child) {
        if (child == null)
            return false;
        // firstChildId is recorded only by AddChild, so children added through AddChildElement
        // never match here.
        return (child.getSerial() == firstChildId);
    }


    /// <summary>
    /// Whatever kind the last child is, its innerStart takes the requested space, and then this
    /// block's extent is recomputed through the FormattingObject method.
    /// </summary>
    public override void setSpaceAfterOnLastChild(PdfWriter rc, int requestedSpaceAfter) {
        if (children == null || children.Size() < 1)
            return;
        FormattingObject last = (FormattingObject)children.PeekLast();
        last.innerStart = requestedSpaceAfter;
        ((FormattingObject)this).recalcBpdIfUnlocked(rc);
    }

    public override void getLengthOfLongestLineForTableAutoFormat(TextLengthInfo mc) {
        if (children == null || children.Size() < 1)
            return;

        // Each child adds its own measurement into the shared info object.
        foreach (IBlockLevelNode li in children) {
            li.getLengthOfLongestLineForTableAutoFormat(mc);
        }
    }

    public void clearFootnotes() {
        if (footnotes != null)
            footnotes.Clear();
    }

    public void getFootnotes(LayoutState pc) {
        if (pc == null || pc.Region == null || footnotes == null)
            return;

        // Each footnote is handed to the current region, which adds it only if absent.
        foreach (SequencedBlock fn in footnotes) {
            ((RegionArea)pc.Region).AddBlockIfAbsent((BlockBox)fn);
        }
    }

    /// <summary>
    /// Collects this block's footnotes, then recurses into BlockBox children; line sets are not
    /// searched for footnotes.
    /// </summary>
    public override void getNestedFootnotes(VisitableList here) {
        if (footnotes != null)
            here.AddRange(footnotes);
        if (children != null) {
            foreach (IBlockLevelNode li in children) {
                if (li is BlockBox) {
                    BlockBox block = (BlockBox)li;
                    block.getNestedFootnotes(here);
                }
            }
        }

    }

    /// <summary>
    /// Anchor ids come from nested blocks and from line-set markers; this block's own footnote list
    /// is not consulted.
    /// </summary>
    public override void getNestedFootnoteAnchorIds(VisitableList here) {
        if (children != null) {
            foreach (IBlockLevelNode li in children) {
                if (li is BlockBox) {
                    BlockBox block = (BlockBox)li;
                    block.getNestedFootnoteAnchorIds(here);
                } else if (li is BlockBox2) {
                    BlockBox2 lineBlock = (BlockBox2)li;
                    lineBlock.collectLineMarkers(here);
                }
            }
        }
    }

    public WhitespaceTreatment getWhitespaceTreatment() {
        return whitespaceTreatment;
    }

    public LinefeedTreatment getLinefeedTreatment() {
        return linefeedTreatment;
    }

    /// <summary>
    /// Property 114 sets linefeed handling, defaulting to treat-as-space;
    /// "treat-as-zero-width-space" only logs a warning and keeps that default. Property 115 sets
    /// whitespace handling, with unknown values keeping ignore-if-surrounding-linefeed. Property
    /// 119 turns collapse off only for the exact string "false".
    /// </summary>
    public override void updateAfterAttributesSet() {
        linefeedTreatment = LinefeedTreatment.TreatAsSpace;
        string value = getProperty(114).getString(this);
        if ("ignore".Equals(value)) {
            linefeedTreatment = LinefeedTreatment.Ignore;
        } else if ("preserve".Equals(value)) {
            linefeedTreatment = LinefeedTreatment.Preserve;
        } else if ("treat-as-zero-width-space".Equals(value)) {
            Logger.getLogger().warning("treat-as-zero-width-space is not supported");
        }
        whitespaceTreatment = WhitespaceTreatment.IgnoreIfSurroundingLinefeed;
        value = getProperty(115).getString(this);
        if ("ignore".Equals(value)) {
            whitespaceTreatment = WhitespaceTreatment.Ignore;
        } else if ("preserve".Equals(value)) {
            whitespaceTreatment = WhitespaceTreatment.Preserve;
        } else if ("ignore-if-before-linefeed".Equals(value)) {
            whitespaceTreatment = WhitespaceTreatment.IgnoreIfBeforeLinefeed;
        } else if ("ignore-if-after-linefeed".Equals(value)) {
            whitespaceTreatment = WhitespaceTreatment.IgnoreIfAfterLinefeed;
        }

        whitespacecollapse = true;
        value = getProperty(119).getString(this);
        if ("false".Equals(value)) {
            whitespacecollapse = false;
        }
    }

    public bool getWhitespaceCollapse() {
        return whitespacecollapse;
    }

    public virtual IObjectWriter getWriter() {
        return ContainerWriter.Instance();
    }

    /// <summary>
    /// Returns the widest implied inline dimension among the children, or 0 when there are none.
    /// </summary>
    public override int getImpliedIPDOfChildren() {
        int impliedIPD = 0;
        if (children != null) {
            foreach (IBlockLevelNode li in children) {
                impliedIPD = Math.Max(impliedIPD, li.getImpliedIPD());
            }
        }
        return impliedIPD;
    }


    /// <summary>
    /// The float passes run only when PositionChildren placed at least one float, and in this
    /// order. Empty line sets are dropped first, so merging sees real neighbours; merging follows,
    /// so wrapping works on the merged line sets.
    /// </summary>
    private void LayoutChildren(LayoutState pc, FormattingObject controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {
        if (!childrenListAssuresSubBlockGrouping)
            groupInlineRuns();
        bool addAfter = PositionChildren(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing);
        if (addAfter) {
            RemoveEmptyLineSets();
            MergeLinesAroundFloats(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing);
            StretchAroundFloats(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, spacing);
        }
    }

    /// <summary>
    /// A line set is dropped only when the isProcessed check holds and getLineCount() is zero; all other children keep
    /// their order.
    /// </summary>
    private void RemoveEmptyLineSets() {
        // remove lineSets with nothing in them, i.e. just whitespace
        VisitableList oldChildren = new VisitableList(children);
        // The list is rebuilt rather than edited in place, keeping the order of the survivors.
        children = new VisitableList();
        foreach (IBlockLevelNode child in oldChildren) {
            if (child is BlockBox2) {
                BlockBox2 ls = (BlockBox2)child;
                if (ls.isProcessed() && ls.getLineCount() == 0) {
                    continue;
                }
            }
            children.AddItem(child);
        }
    }

    /**
	 * This method positions the contents within the bounds of the reference
	 * area.
	 */

    private bool PositionChildren(LayoutState pc, FormattingObject controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {
        // Returns true if any float was placed; the caller uses it to decide whether the wrapping
        // passes run.
        bool discardSomeOverflow = false;

        BlockBox previous = null;
        int currentBPD = 0;
        Orientation fontstate = absoluteOrientation;
        // Children are moved into a work list and re-added one by one as they are placed, so a
        // break below leaves this child and every later one out of children.
        VisitableList renderedContent = new VisitableList(children);
        children = new VisitableList();
        bool discard = false;
        while (renderedContent.Size() > 0) {
            IBlockLevelNode @object = (IBlockLevelNode)renderedContent.RemoveFirst();
            // Once discarding starts, the remaining children are copied through without layout or
            // spacing.
            if (discard) {
                children.Add(@object);
            } else if (@object is AttachableBlock) {
                AttachableBlock ns = (AttachableBlock)@object;
                // The float's top, measured from this block's top, is stored as its keep value;
                // StretchAroundFloats later reads it back as ltop.
                ns.setKeepValue(yPosition - currentBPD);
                PlaceFloat(pc, controllingReferenceArea, blockProgressionDimensionLimit, discardOverflow, ns, new SpaceResolver(), currentBPD);
                // Floats do not advance currentBPD here, so the next in-flow child starts at the
                // same offset and is moved around the float later.
                children.Add(ns);
                discardSomeOverflow = true;
                continue;
            } else {
                if (@object is BlockBox) {
                    bool added = false;
                    BlockBox ri = (BlockBox)@object;
                    // An upright reference-area block inside a quarter-turned parent gets its
                    // extent fixed to this block's startOffset and is locked, so later
                    // recalculation keeps that size.
                    if (ri is ReferenceAreaBlock && ReferenceOrientationHelper.IsQuarterTurn(absoluteOrientation) && ReferenceOrientationHelper.IsUpright(ri.absoluteOrientation)) {
                        ri.blockSize = startOffset;
                        ri.blockEndPosition = ri.blockSize - ri.getTotalBlockExtent();
                        ri.isLocked = true;
                    }
                    // Clearing spaceBefore and the cached flags lets repeated layout passes, up to
                    // three from positionChildBlocks, start each child from the same state.
                    ri.spaceBefore = 0;
                    ((FormattingObject)ri).resetCachedFlags();
                    // Space between the previous in-flow block and this one is resolved and stored
                    // in the child's spaceAfter.
                    spacing.Resolve(previous, ri);
                    ri.spaceAfter = spacing.resolvedSpace;
                    FormattingObject ca = controllingReferenceArea;
                    if (this is IPositioned) {
                        ca = this;
                    }
                    AreaPositionCalculator.positionChild(pc, absoluteOrientation, ca, this, ri, currentBPD, 1);
                    SpaceResolver after = spacing.CreateNested(ri);
                    ri.positionChildBlocks(pc, ca, ri.getBpdLimit(), ri.clipsOverflow(pc.Context), after);
                    spacing.ApplySpaceAfter(pc.Context, after, ri);
                    if (ri.isAbsolutelyPositioned()) {
                        children.Add(@object);
                    } else { // not absolutely positioned
                        int positionedHeight = ri.blockSize + ri.spaceAfter + ri.innerStart;
                        if (currentBPD + positionedHeight <= blockProgressionDimensionLimit) { // fits within containing box
                            children.Add(@object);
                            added = true;
                            currentBPD += positionedHeight;
                        } else { // does not fit within containing box
                            // When overflow is kept, a child that does not fit is still added and
                            // counted in full.
                            if (!discardOverflow) {
                                children.Add(@object);
                                added = true;
                                currentBPD += positionedHeight;
                            } else {
                                // The space still free is offered to the child. For example, a
                                // limit of 500, a used extent of 450 and a child height of 120
                                // give 570, so 50 is passed. The returned part replaces the child
                                // and ends the loop; a null result ends it with the child left
                                // out.
                                PageLayoutState pcmem = new PageLayoutState();
                                pcmem.PageCount = blockProgressionDimensionLimit - currentBPD;
                                pcmem.IsComplete = true;
                                pcmem.IsSuppressed = true;
                                pcmem.RenderContext = pc.Context;
                                BlockBox overflow = ri.getArea(pcmem);
                                if (overflow == null) {
                                    break;
                                }
                                ((FormattingObject)overflow).recalcBpdIfUnlocked(pcmem.RenderContext);
                                overflow.spaceBefore = 0; // omit inter block space from here on, a child block wraps to the next region
                                ((FormattingObject)overflow).resetCachedFlags();
                                overflow.positionChildBlocks(pc, ca, overflow.getBpdLimit(), overflow.clipsOverflow(pc.Context), new SpaceResolver());
                                currentBPD += overflow.blockSize;
                                added = true;
                                children.Add(overflow);
                                break;
                            }
                        }
                    }
                    // Only in-flow blocks that were added become the previous block; line sets
                    // never do, so spacing resolves across them.
                    if (added) {
                        // Once isAboveTopWithoutLimit reports the limit reached, the remaining children are copied
                        // through without layout.
                        if (isAboveTopWithoutLimit(blockProgressionDimensionLimit)) {
                            discard = true;
                            continue;
                        }
                        previous = ri;
                    }
                } else if (@object is BlockBox2) {
                    BlockBox2 LineSet = (BlockBox2)@object;
                    LineSet.spaceBefore = 0;
                    ((FormattingObject)LineSet).resetCachedFlags();
                    // spaceBefore was just zeroed, so xEnd equals xPosition and startOffset equals
                    // this block's inlineEndPosition. Sideways blocks advance the line set along y
                    // by currentBPD; other blocks advance it along x.
                    if (ReferenceOrientationHelper.IsSideways(this)) {
                        LineSet.xPosition = xEnd;
                        LineSet.yPosition = LineSet.yEnd = yEnd - currentBPD;
                    } else {
                        LineSet.xPosition = xEnd + currentBPD;
                        LineSet.yPosition = LineSet.yEnd = yEnd;
                    }
                    LineSet.xEnd = LineSet.xPosition + LineSet.spaceBefore;
                    LineSet.startOffset = inlineEndPosition - LineSet.spaceBefore;
                    LineSet.inlineEndPosition = LineSet.startOffset;
                    LineSet.layout(pc.Context, fontstate);
                    int llbd = LineSet.blockSize;
                    // not absolutely positioned
                    if (currentBPD + llbd <= blockProgressionDimensionLimit) { // within containing box
                        children.Add(@object);
                        currentBPD += llbd;
                    } else { // not within containing box
                        if (!discardOverflow) {
                            children.Add(@object);
                            currentBPD += llbd;
                        } else {
                            PageLayoutState pcmem = new PageLayoutState();
                            pcmem.PageCount = blockProgressionDimensionLimit - currentBPD;
                            pcmem.IsComplete = true;
                            pcmem.IsSuppressed = true;
                            pcmem.RenderContext = pc.Context;
                            // As with blocks, the split part is added and the loop ends, and a
                            // null split drops this line set and everything after it.
                            BlockBox2 overflow = LineSet.split(pc.Context, this, pcmem.PageCount, pcmem.IsComplete, 0, 0);
                            if (overflow == null) {
                                break;
                            } else {
                                ((FormattingObject)overflow).recalcBpdIfUnlocked(pc.Context);
                                currentBPD += overflow.blockSize;
                                children.Add(overflow);
                                break;
                            }
                        }
                    }
                }
                // Any pending break is cleared once an in-flow child has been processed.
                spacing.hasPendingBreak = false;
            }
        }

        return discardSomeOverflow;
    }

    /// <summary>
    /// For a float with a non-empty line set just before it and a line set just after it, the
    /// following set's content is moved into the preceding set, which is laid out again. The
    /// following set is then removed. For example [L1, F, L2, B] becomes [L1+L2, F, B]; a float at
    /// either end is left unmerged.
    /// </summary>
    private void MergeLinesAroundFloats(LayoutState pc, FormattingObject controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {
        VisitableList renderedContent = new VisitableList(children);
        children = new VisitableList();
        Orientation fontstate = absoluteOrientation;
        while (renderedContent.Size() > 0) {
            IBlockLevelNode @object = (IBlockLevelNode)renderedContent.RemoveFirst();
            if (!(@object is AttachableBlock)) {
                children.AddItem(@object);
            } else {
                // for merging singletons inadvertently split from table plus wrapped text to right
                if (children.Size() > 0 && renderedContent.Size() > 0) {
                    IBlockLevelNode prior = (IBlockLevelNode)children.PeekLast();
                    if (prior is BlockBox2) {
                        BlockBox2 appendTo = (BlockBox2)prior;
                        if (appendTo.getLineCount() > 0) {
                            IBlockLevelNode next = (IBlockLevelNode)renderedContent.PeekFirst();
                            if (next is BlockBox2) {
                                BlockBox2 toAppend = (BlockBox2)next;
                                appendTo.addChildBlocksFrom(toAppend);
                                appendTo.layout(pc.Context, fontstate);
                                renderedContent.RemoveFirst();// drop processed line
                            }
                        }
                    }
                }
                children.AddItem(@object);
            }
        }
    }

    /// <summary>
    /// For each float, the in-flow child whose span crosses the float's top is split there. The
    /// children after the float are then laid out beside it with an inline indent equal to the
    /// float's implied width, across a wrap zone as tall as the float. Everything below that zone
    /// is shifted so it follows directly.
    /// </summary>
    private void StretchAroundFloats(LayoutState pc, FormattingObject controllingReferenceArea, int blockProgressionDimensionLimit, bool discardOverflow, SpaceResolver spacing) {
        int currentBPD = 0;
        BlockBox previous = null;

        Orientation orientation = absoluteOrientation;

        for (int i = 0; i < children.Size(); i++) {
            IBlockLevelNode _object = (IBlockLevelNode)children.GetAt(i);
            if (!(_object is AttachableBlock)) {
                FormattingObject areaNode = (FormattingObject)_object;
                currentBPD += areaNode.blockSize + areaNode.innerStart + areaNode.spaceAfter;
            } else {
                AttachableBlock floatBlock = (AttachableBlock)_object;

                int ltop = floatBlock.getKeepValue();
                IBlockLevelNode covered = null;
                int k = 0;
                // The search starts at the first child and finds the first in-flow child whose top
                // is above ltop and whose bottom is below it; nothing is searched if the float's
                // top is not below this block's top.
                while (ltop < yPosition && k < children.Size()) {
                    IBlockLevelNode sibling = (IBlockLevelNode)children.GetAt(k);
                    if (!(sibling is AttachableBlock)) {
                        FormattingObject node = (FormattingObject)sibling;
                        if (node.yPosition > ltop) {
                            int nodeBottom = node.yPosition - node.blockSize;
                            if (nodeBottom < ltop) { // _object is over floatBlock
                                covered = sibling;
                                break;
                            }
                        }
                    }
                    k++;
                }

                int floatIpd = floatBlock.getImpliedIPD();
                int wrapzone = floatBlock.blockSize;

                PageLayoutState splitState = new PageLayoutState();
                splitState.PageCount = wrapzone;
                splitState.IsComplete = true;
                splitState.IsSuppressed = true;
                splitState.RenderContext = pc.Context;

                // The covered block is asked for an area reaching from its top down to ltop, with
                // getMps of properties 111 and 283 added for composites. The returned part takes
                // the covered child's slot and moves the float below it. The covered child itself
                // is reinserted just after the float.
                if (covered != null) {
                    if (covered is BlockBox) {
                        BlockBox overlayed = (BlockBox)covered;
                        splitState.PageCount = (overlayed.yPosition - ltop);

                        if (overlayed is CompositeBlock) {
                            int mps = overlayed.getProperty(111).get(283).getMps(overlayed);
                            splitState.PageCount += mps;
                        }

                        BlockBox nextRow = overlayed.getArea(splitState);
                        // if it is in the middle of text.
                        if (nextRow != null) { // insertBefore into text
                            children.SetAt(k, nextRow);
                            floatBlock.yPosition = nextRow.yPosition - nextRow.blockSize;
                            children.Insert(i + 1, overlayed);
                        } else {
                            floatBlock.yPosition = overlayed.yPosition - overlayed.blockSize;
                        }
                    } else if (covered is BlockBox2) {
                        BlockBox2 overlayed = (BlockBox2)covered;
                        splitState.PageCount = (overlayed.yPosition - ltop);
                        BlockBox2 nextRow = overlayed.split(pc.Context, this, splitState.PageCount + 1, false, 0, 0);
                        // if it is in the middle of text.
                        if (nextRow != null) { // insertBefore into text
                            children.SetAt(k, nextRow);
                            floatBlock.yPosition = nextRow.yPosition - nextRow.blockSize;
                            children.Insert(i + 1, overlayed);
                        } else {
                            floatBlock.yPosition = overlayed.yPosition - overlayed.blockSize;
                        }
                    }
                }
                // From here, currentBPD is the distance from this block's top to the float's top.
                currentBPD = yPosition - floatBlock.yPosition;
                int countback = ((i + 1));
                int laidbody = 0;
                while (wrapzone > 0 && countback < children.Size()) {
                    IBlockLevelNode next = (IBlockLevelNode)children.GetAt(countback);
                    if (next is BlockBox) {
                        BlockBox nextBlock = (BlockBox)next;

                        // A child is laid out again with the float's width as indent unless its
                        // spaceBefore already equals floatIpd.
                        if (floatIpd != nextBlock.spaceBefore) {
                            nextBlock.positionFragment(pc, controllingReferenceArea, this, floatIpd, spacing, currentBPD, previous);
                        }

                        laidbody = nextBlock.blockSize + nextBlock.innerStart + nextBlock.spaceAfter;
                        // A child that fits in the remaining wrap zone just shrinks it. Otherwise
                        // it is split at the zone plus its getMps value: the first part is
                        // inserted before it beside the float, and the rest is laid out again with
                        // no indent.
                        if (laidbody < wrapzone) {
                            wrapzone -= laidbody;
                        } else {
                            int mps = nextBlock.getProperty(111).get(283).getMps(nextBlock);
                            splitState.PageCount = wrapzone + mps;
                            BlockBox part = nextBlock.getArea(splitState);
                            if (part != null) {
                                laidbody = part.blockSize + part.spaceAfter;
                                children.Insert(countback, part);
                                currentBPD += laidbody;
                                wrapzone -= part.blockSize;
                                nextBlock.positionFragment(pc, controllingReferenceArea, this, 0, spacing, currentBPD, previous);
                                laidbody = nextBlock.blockSize + nextBlock.spaceAfter + nextBlock.innerStart; // trim the last row for more stability
                                wrapzone -= laidbody;
                                countback++;
                            }
                        }
                    } else if (next is BlockBox2) {
                        BlockBox2 nextLines = (BlockBox2)next;

                        if (floatIpd != nextLines.spaceBefore) {
                            nextLines.initialize(pc, floatIpd, this, currentBPD, orientation);
                        }

                        laidbody = nextLines.blockSize;
                        if (laidbody < wrapzone) {
                            wrapzone -= laidbody;
                        } else {
                            int mps = nextLines.getProperty(111).get(283).getMps(nextLines);
                            BlockBox2 part = nextLines.split(pc.Context, this, wrapzone + mps, true, 0, 0);
                            if (part != null) {
                                children.Insert(countback, part);
                                currentBPD += part.blockSize;
                                wrapzone -= part.blockSize;
                                nextLines.initialize(pc, 0, this, currentBPD, orientation);
                                laidbody = nextLines.blockSize; // trim the last line for more stability
                                wrapzone -= laidbody;
                                countback++;
                            }
                        }
                    }
                    countback++;
                    currentBPD += laidbody;
                }

                bool firstBelow = true;
                int belowShift = 0;
                // The first child below the wrap zone sets the shift for every later child. For
                // example, a block top of 800, a used extent of 300 and a first-below y of 520
                // give a shift of -20, so each of those children moves by (0, -20).
                for (; countback < children.Size(); countback++) {
                    IBlockLevelNode below = (IBlockLevelNode)children.GetAt(countback);
                    if (firstBelow) {
                        if (below is BlockBox) {
                            BlockBox searchTextStart = (BlockBox)below;
                            belowShift = yPosition - currentBPD - searchTextStart.yPosition;
                        } else if (below is BlockBox2) {
                            BlockBox2 searchTextStart = (BlockBox2)below;
                            belowShift = yPosition - currentBPD - searchTextStart.yPosition;
                        }
                        firstBelow = false;
                    }
                    if (below is BlockBox) {
                        BlockBox belowBlock = (BlockBox)below;
                        belowBlock.offsetBy(0, belowShift);
                    } else if (below is BlockBox2) {
                        BlockBox2 belowLines = (BlockBox2)below;
                        belowLines.offsetBy(0, belowShift);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The other block's children are moved in front of this block's children, keeping their order
    /// and emptying the other block. If the other block's last child and this block's first child
    /// are parts of the same instance, prependSibling may join them. For example, other [X, P1, Y]
    /// and this [P2, Z], with P1 the same instance as P2, give [X, Y, P2, Z] when the join
    /// succeeds.
    /// </summary>
    public override bool prependImpl(FormattingObject other) {
        CompositeBlock areaNode = (CompositeBlock)other;
        if (areaNode.children == null || areaNode.children.Size() == 0) {
            return true;
        }
        if (children == null || children.Size() == 0) {
            for (; areaNode.children.Size() != 0; ) {
                IBlockLevelNode _object = (IBlockLevelNode)areaNode.children.RemoveLast();
                _object.setParent(this);
                children.PushFirst(_object);
            }
            return true;
        }
        FormattingObject lastAreaNode = (FormattingObject)areaNode.children.PeekLast();
        FormattingObject firstAreaNode = (FormattingObject)children.PeekFirst();

        if (!lastAreaNode.isSameInstance(firstAreaNode)) {
            // If the last child does not match, the other list is searched from its end for a
            // child that is the same instance as this block's first child.
            VisitableList temp = areaNode.children.Reversed();
            foreach (FormattingObject li in temp) {
                if (li.isSameInstance(firstAreaNode)) {
                    lastAreaNode = li;
                    break;
                }
            }
        }
        if (lastAreaNode.isSameInstance(firstAreaNode) &&
            firstAreaNode.prependSibling(lastAreaNode))
            ((IList)areaNode.children).Remove(lastAreaNode);

        for (; areaNode.children.Size() != 0; ) {
            IBlockLevelNode _object = (IBlockLevelNode)areaNode.children.RemoveLast();
            _object.setParent(this);
            children.PushFirst(_object);
        }
        return true;
    }

    /// <summary>
    /// The visitor sees this block before its children; collectors get only this block, and
    /// footnotes are not visited.
    /// </summary>
    public override void accept(IVisitor visitor) {
        visitor.visit(this);
        if (children != null && !(visitor is ICollector)) {
            children.accept(visitor);
        }
    }

}
