/*
 * Lays out a block-level area whose children are all ListItem objects, stacked in the
 * block-progression direction. positionChildBlocks resolves the space between neighbours,
 * positions each child and recurses into it, then keeps, overflows or splits children against the
 * limit it is given. tearOffLastChildren and prependImpl move children between fragments of the
 * same area. The footnote, trait, visitor and post-layout methods walk the children in list order.
 */
using System;
using System.Diagnostics;
using torbera.logging;

/// Class representing the block-container formatting object.
internal class BlockArea : BlockBox, IChildContainer, System.ICloneable, IWriterProvider, IVisitable {
    /// <summary>
    /// Holds only ListItem children. positionChildBlocks replaces this list, so a list obtained
    /// earlier from getChildList or getItems can go stale.
    /// </summary>
    private VisitableList items = new VisitableList();

    public BlockArea(PdfWriter rc) : base(rc) {}

    // https://docs.microsoft.com/en-us/dotnet/api/system.icloneable
    // Shallow copy. Not a deep clone!
    public override Object Clone() {
        BlockArea o = (BlockArea)base.Clone();
        // shallow copy
        if (items != null) {
            o.items = (VisitableList)items.Clone();
        }
        return o;
    }

    /// <summary>
    /// Appends the item and makes this area its parent. PrependChild does the same at the front, so
    /// tearOffLastChildren can keep the original order.
    /// </summary>
    public void AddChild(ListItem a) {
        items.Add(a);
        a.setParent(this);
    }
    private void PrependChild(ListItem a) {
        items.Insert(0, a);
        a.setParent(this);
    }
    public VisitableList getChildList() {
        return items;
    }

    public override void dumpPosition() {
        long id = 0;
        if (getParent() != null) {
            id = getParent().getSerial();
        }
        // Raising the trace indent while the children dump nests their output one level under this
        // area.
        Trace.IndentLevel++;
        foreach (ListItem a in items) {
            a.dumpPosition();
        }
        Trace.IndentLevel--;
    }

    /// <summary>
    /// Returns true when shouldBreakOnPage holds for any child, or when a child has a page-break
    /// type and is not at the top of the page. Only the first child can count as being at the top:
    /// a break type on the first child is ignored at top of page, but the same type on the second
    /// child returns true.
    /// </summary>
    public override bool containsChildrenWithPageBreaks(
        bool currentlyAtTopOfPage) {
        foreach (ListItem a in items) {
            BreakType breaker = a.getPageBreakType();
            bool breakBefore = a.shouldBreakOnPage();
            if (breakBefore
                || (BreakUtil.IsPageBreak(breaker) &&
                    !currentlyAtTopOfPage)
                ) {
                return true;
            }
            currentlyAtTopOfPage = false;
        }
        return false;
    }

    public VisitableList getItems() {
        return items;
    }

    public override void calculateTraitsRecursively(PdfWriter rc,
                                                    Orientation orientationOfParent) {
        if (this is IPositioned) {
            orientationOfParent = applyReferenceOrientation(orientationOfParent);
        }
        this.calculateTraits(orientationOfParent);
        foreach (ListItem a in items) {
            a.calculateTraitsRecursively(rc, orientationOfParent);
        }
    }

    public override FlagSet getKeepWithNext() {
        FlagSet result = base.getKeepWithNext();
        // This area's own primary or secondary keep wins. Otherwise the last child's keep is taken
        // and marked tertiary, and an empty list keeps the base result.
        if (result.IsPrimary || result.IsSecondary) {
            return result;
        }
        // get them from the last cell, if there is one, and if we are
        // not suppressed
        if (items != null && items.Count > 0) {
            ListItem lastCell = (ListItem)items.PeekLast();
            result = lastCell.getKeepWithNext();
            result.IsTertiary = true;
        }
        return result;
    }

    public override bool isEmpty() {
        return items == null || items.Count == 0;
    }

    private void ensurePositiveWidth() {
        // If either edge is at or below zero, both are reset to 5000 and a warning is logged. A
        // second warning follows when the start property is not below the end property.
        if (startOffset <= 0 || inlineEndPosition <= 0) {
            startOffset = inlineEndPosition = 5000;
            Logger.getLogger().warning(
                "A fo:list-block has width < 0 ");
            xslfo.properties.Property end = getProperty(225);
            xslfo.properties.Property start = getProperty(224);
            if (start.getMps(this) >= end.getMps(this)) {
                Logger.getLogger().warning(
                    "The 224 '" + start.getString(this) +
                    "' should be less than the 225 '" + end.getString(this) + "'"
                );
            }
        }
     }

    public override void positionChildBlocks(LayoutState pc,
                                              FormattingObject controllingReferenceArea,
                                              int blockProgressionDimensionLimit,
                                              bool discardOverflow,
                                              SpaceResolver spacing) {
        ensurePositiveWidth();

        int bp = 0;
        ListItem prev = null;
        // Children are copied out and items is rebuilt, so it ends up holding only the children
        // kept, overflowed or split. A child whose split fails, and every child after a split, is
        // left out.
        VisitableList children = new VisitableList(items);
        items = new VisitableList();

        bool forceStopAllSubsequentChildren = false;
        foreach (ListItem child in children) {
            // Once stopping is forced, the remaining children are kept as they are, without
            // spacing or positioning.
            if (forceStopAllSubsequentChildren) {
                items.Add(child);
            } else {
                // The space resolved between the previous kept child and this one is stored in
                // child.spaceAfter and counted in the child's share below.
                spacing.Resolve(prev, child);
                int space = spacing.resolvedSpace;
                child.spaceAfter = space;
                AreaPositionCalculator.positionChild(pc, absoluteOrientation, controllingReferenceArea, this, child, bp, 1);
                SpaceResolver childSpacing = spacing.CreateNested(child);
                bool discard = child.clipsOverflow(pc.Context);
                int limit = child.getBpdLimit();
                child.positionChildBlocks(pc, controllingReferenceArea,
                                          limit, discard, childSpacing);
                spacing.ApplySpaceAfter(pc.Context, childSpacing, child);
                int bpc = child.blockSize;
                bpc += space;

                // Example: limit 100000, bp 80000 and a child of 15000 plus space 2000 give 97000,
                // which fits. When a child does not fit and overflow is not discarded, it is kept
                // anyway and bp passes the limit.
                if (bp + bpc <= blockProgressionDimensionLimit) {
                    items.Add(child);
                    bp += bpc;
                } else if (!discardOverflow) {
                    // is this a good idea?
                    items.Add(child);
                    bp += bpc;
                } else {
                    // With overflow discarded, the child is asked for a part that fits the
                    // remaining space. In the example above, a child of 25000 would get a request
                    // of 20000.
                    PageLayoutState context = new PageLayoutState();
                    context.PageCount = blockProgressionDimensionLimit - bp;
                    context.IsComplete = true;
                    context.IsSuppressed = true;
                    context.RenderContext = pc.Context;

                    BlockBox splitPart =
                      (child).getArea(context);
                    if (splitPart == null) {
                        // we wanted to split, but couldn't.  
                        // The actual amount we split is not necessarily the 
                        // same as what we asked for
                        // (oveflowAmount)
                        break;
                    } else {
                        ListItem lastchild = (ListItem)splitPart;
                        ((FormattingObject)lastchild).recalcBpdIfUnlocked(pc.Context);
                        // The split part's own recomputed blockSize is added, not the requested
                        // space.
                        bp += lastchild.blockSize;
                        items.Add(lastchild);
                    }
                    break;
                }
                // When isAboveTopWithoutLimit holds, the later children are only carried over and
                // prev stops advancing.
                if (isAboveTopWithoutLimit(blockProgressionDimensionLimit)) {
                    forceStopAllSubsequentChildren = true;
                } else {
                    prev = child;
                }
            }
        }
        // This area's block size is recomputed after the children have their final sizes.
        this.recalcBpdIfUnlocked(pc.Context);
    }

    public override void offsetChildren(int x, int y) {
        // Moves each child, and through it every descendant, by the same amount.
        foreach (FormattingObject a in items) {
            a.shiftPosition(x, y);
            a.offsetChildren(x, y);
        }
    }

    public override int getEstimatedDepth() {
        // The sum of the child depths is stored in inlineSize as well as returned. An empty list
        // gives zero.
        inlineSize = 0;
        foreach (ListItem a in items) {
            inlineSize += a.getEstimatedDepth();
        }
        return inlineSize;
    }

    public override string getBlockDescriptionForErrorMessages() {
        return "list-block";
    }

    /// <summary>
    /// Builds a new area with the same properties, instance id and parent, and moves the last child
    /// into it. It then keeps moving earlier children while each keeps with next within the page.
    /// For children A, B, C where only B keeps with next, the new area gets [B, C] and [A] stays
    /// here. Returns null when there are no children.
    /// </summary>
    public BlockBox tearOffLastChildren() {
        if (items.Size() > 0) {
            BlockArea ret = new BlockArea(this.context);
            ((BlockBox)ret).inheritPropertiesFrom(this);
            ret.copyInstanceId(this);
            ret.setParent(getParent());
            while (items.Size() > 0) {
                if (ret.items.Size() == 0) {
                    ret.AddChild((ListItem)items.RemoveLast());
                } else {
                    ListItem lastChild = (ListItem)items.PeekLast();
                    if (!lastChild.keepWithNextWithinPage()) {
                        break;
                    }
                    // Prepending keeps the moved children in their original order.
                    ret.PrependChild((ListItem)items.RemoveLast());
                }
            }
            return ret;
        }
        return null;
    }
    public BlockBox getFirstChild() {
        if (items.Size() > 0) {
            return (ListItem)items.PeekFirst();
        }
        return null;
    }
    public BlockBox getLastChild() {
        if (items.Size() > 0) {
            return (ListItem)items.PeekLast();
        }
        return null;
    }
    /// <summary>
    /// Returns true for an empty list.
    /// </summary>
    public bool allChildrenHaveKeepWithNext() {
        foreach (FormattingObject a in items) {
            if (!a.keepWithNextWithinPage()) {
                return false;
            }
        }
        return true;
    }
    public bool onlyOneChild() {
        return items.Size() == 1;
    }
    protected override System.Collections.IList getChildrenForSplitting() {
        return items;
    }
    protected override VisitableList getChildrenWhichWouldNeedToSplitForThisToSplit() {
        return null; // because there is only one child per list, ever
    }
    public override void recalcOwnBPDAfterLockCheck(PdfWriter rc) {
        // When not upright, the block size is the non-content extent plus each child's spaceAfter,
        // innerStart and blockSize. Extent 2000 and two children of 500, 0 and 10000 give 23000.
        // Otherwise the work goes to PrepareRows.
        if (isNotUprightPositioned()) {
      blockSize = getNonContentExtent();
      foreach (ListItem b in items)
      {
        blockSize += b.spaceAfter;
        blockSize += b.innerStart;
        blockSize += b.blockSize;
      }
      this.recalcBpdIfUnlocked(rc);
        
            return;
        }
        this.PrepareRows(rc);
    }
    /// <summary>
    /// Collects footnotes from the children, in list order, into the caller's list.
    /// </summary>
    public override void getNestedFootnotes(VisitableList here) {
        if (items != null) {
            foreach (ListItem a in items) {
                a.getNestedFootnotes(here);
            }
        }
    }
    public override void getNestedFootnoteAnchorIds(VisitableList here) {
        if (items != null) {
            foreach (ListItem a in items) {
                a.getNestedFootnoteAnchorIds(here);
            }
        }
    }
    public IObjectWriter getWriter() {
        return new BlockContainerWriter();
    }
    public override void performPostLayoutExpansionAndAlignment(PdfWriter rc)
    {
        // The relative position is applied to this area before its children are processed.
        applyRelativePosition();
        if (items != null)
        {
            foreach (ListItem a in items)
            {
                a.performPostLayoutExpansionAndAlignment(rc);
            }
        }
    }
    /// <summary>
    /// Returns the widest child's implied inline size, or zero with no children.
    /// </summary>
    public override int getImpliedIPDOfChildren() {
        int retval = 0;
        if (items != null) {
            foreach (ListItem a in items) {
                retval = System.Math.Max(retval, a.getImpliedIPD());
            }
        }
        return retval;
    }

    /// <summary>
    /// Moves an earlier fragment's children in front of this one's and always returns true. If the
    /// other fragment's last child is the same instance as this area's first child and
    /// prependSibling accepts it, the child is merged rather than repeated. [A, B1] before [B2, C]
    /// gives [A, B2, C], or [A, B1, B2, C] when the merge is refused.
    /// </summary>
    public override bool prependImpl(FormattingObject other) {
        BlockArea otherArea = (BlockArea)other;
        if (otherArea.items == null || otherArea.items.Size() == 0) {
            return true;
        }

        if (items == null || items.Size() == 0) {
            // Taking from the end and pushing to the front keeps the other fragment's order.
            while (otherArea.items.Size() != 0) {
                FormattingObject child = (FormattingObject)otherArea.items.RemoveLast();
                child.setParent(this);
                items.PushFirst(child);
            }
            return true;
        }

        FormattingObject otherLastChild = (FormattingObject)otherArea.items.PeekLast();
        FormattingObject firstChild = (FormattingObject)items.PeekFirst();

        if (otherLastChild.isSameInstance(firstChild)) {
            if (firstChild.prependSibling(otherLastChild)) {
                otherArea.items.RemoveLast();
            }
        }

        while (otherArea.items.Size() != 0) {
            FormattingObject child = (FormattingObject)otherArea.items.RemoveLast();
            child.setParent(this);
            items.PushFirst(child);
        }
        return true;
    }


    public override void accept(IVisitor visitor) {
        // Visits this area before its children.
        visitor.visit(this);
        if (items != null) {
            items.accept(visitor);
        }
    }
    

}
