/*
 * Lays out a list item made of an optional label and an optional body, both positioned from the
 * same block-progression offset. Splitting asks both children for parts against the same space and
 * gives up if either fails. When the body fails, the children already moved into the label's part
 * are restored to the label. The item's block size is its non-content extent plus the taller
 * child, and its implied inline size is the sum of both children. Merging, tracing, footnote
 * collection, visiting and post-layout work go to the label first, then the body.
 */
using System;

internal class ListItem : BlockBox, System.ICloneable, IWriterProvider, IVisitable {
    private ListItemLabelArea label;
    private ListItemBodyArea body;

    public ListItem(PdfWriter rc) : base(rc) {}

    // https://docs.microsoft.com/en-us/dotnet/api/system.icloneable
    // Shallow copy. Not a deep clone!
    public override Object Clone() {
        ListItem o = (ListItem)base.Clone();
        // shallow copy
        if (label != null) {
            o.label = (ListItemLabelArea)label.Clone();
        }
        if (body != null) {
            o.body = (ListItemBodyArea)body.Clone();
        }
        return o;
    }

    /// <summary>
    /// Replaces the label and makes this item its parent.
    /// </summary>
    public void SetLabel(ListItemLabelArea a) {
        this.label = a;
        a.setParent(this);
    }
    public ListItemLabelArea GetLabel() {
        return this.label;
    }
    public void SetBody(ListItemBodyArea a) {
        this.body = a;
        a.setParent(this);
    }
    public ListItemBodyArea GetBody() {
        return this.body;
    }
    public override void dumpPosition() {
        // Dumps the label, then the body, and skips whichever is missing.
        if (this.label != null) {
            this.label.dumpPosition();
        }
        if (this.body != null) {
            this.body.dumpPosition();
        }
    }

    public override bool isReferenceArea() {
        return false;
    }

    /// <summary>
    /// Returns a new item holding split parts of the label and body, or null when no split can be
    /// made.
    /// </summary>
    public override BlockBox getAreaImpl(PageLayoutState context) {
        ListItem retval = new ListItem(this.context);
        retval.initialiseHead(this);

        BreakType breaker = getPageBreakType();
        // A page-break type on this item stops the split before either child is touched.
        if (BreakUtil.IsPageBreak(breaker)) {
            return null;
        }

        // Both children get the same room: PageCount 30000 and StartPage 10000 give each a limit
        // of 20000.
        int stackLimit = context.PageCount -
                         context.StartPage;
        ListItemLabelArea labelArea = null;
        if (label != null) {
            PageLayoutState childContext = new PageLayoutState(context);
            childContext.PageCount = stackLimit;
            labelArea = (ListItemLabelArea)(label).getArea(
               childContext);
            if (labelArea == null) {
                return null;
            } else {
                retval.SetLabel(labelArea);
            }
        }
        if (body != null) {
            PageLayoutState childContext = new PageLayoutState(context);
            childContext.PageCount = stackLimit;
            ListItemBodyArea bodyArea = (ListItemBodyArea)(body).getArea(
                childContext);
            // When the body cannot split, the children already moved into the label's part are
            // pushed back onto the label from last to first. [L1, L2] therefore end up back in
            // front as L1, L2, and the whole split fails.
            if (bodyArea == null) {
                if (label != null && labelArea != null) {
                    VisitableList useful = labelArea.getChildList();
                    if (useful != null) {
                        for (int a = useful.Count - 1; a >= 0; a--) {
                            label.PrependChildElement((IBlockLevelNode)useful[a]);
                        }
                    }
                }

                return null;
            } else {
                retval.SetBody(bodyArea);
            }
        }

        return retval;
    }

    public override void calculateTraitsRecursively(PdfWriter rc,
                                                    Orientation orientationOfParent) {
        // Both children receive the same orientation, reoriented first if this item is positioned.
        if (this is IPositioned) {
            orientationOfParent = applyReferenceOrientation(orientationOfParent);
        }
        this.calculateTraits(orientationOfParent);
        if (label != null) {
            label.calculateTraitsRecursively(rc, orientationOfParent);
        }
        if (body != null) {
            body.calculateTraitsRecursively(rc, orientationOfParent);
        }
    }

    public override void positionChildBlocks(LayoutState pc,
                                              FormattingObject controllingReferenceArea,
                                              int blockProgressionDimensionLimit,
                                              bool discardOverflow,
                                              SpaceResolver spacing) {
        int bp = 0;
        // The body works on a clone of the resolver, so the label's space resolution does not
        // change the body's.
        SpaceResolver bodySpacing = (SpaceResolver)
            spacing.Clone();

        SpaceResolver labelSpacing = spacing.CreateNested(label);
        SpaceResolver bodyChildSpacing = bodySpacing.CreateNested(body);

        if (label != null) {
            // The label and body both start at offset 0, so they overlap in the block-progression
            // direction rather than stack.
            AreaPositionCalculator.positionChild(pc, absoluteOrientation, controllingReferenceArea,
            this, label, bp,
            1);

            label.positionChildBlocks(pc, controllingReferenceArea,
                                    label.getBpdLimit(),
                                    label.clipsOverflow(pc.Context),
                    labelSpacing);
        }
        if (body != null) {
            AreaPositionCalculator.positionChild(pc, absoluteOrientation, controllingReferenceArea,
            this, body, bp,
            1);
            body.positionChildBlocks(pc, controllingReferenceArea,
                                    body.getBpdLimit(),
                                    body.clipsOverflow(pc.Context),
                    bodyChildSpacing);
        }

        // The space after is resolved once, from both children's resolvers together.
        spacing.ApplyConditionalSpaceAfter(pc.Context, labelSpacing, bodyChildSpacing, label, body);
        this.recalcBpdIfUnlocked(pc.Context);
    }

    public override void offsetChildren(int x, int y) {
        if (label != null) {
            label.shiftPosition(x, y);
            label.offsetChildren(x, y);
        }
        if (body != null) {
            body.shiftPosition(x, y);
            body.offsetChildren(x, y);
        }
    }

    /// <summary>
    /// The result is the larger of the label and body depths, and it is also stored in inlineSize.
    /// </summary>
    public override int getEstimatedDepth() {
        int retvalX = 0;
        int retvalY = 0;
        if (body != null) {
            retvalX = body.getEstimatedDepth();
        }
        if (label != null) {
            retvalY = label.getEstimatedDepth();
        }
        inlineSize = System.Math.Max(retvalY, retvalX);
        return inlineSize;
    }

    protected override VisitableList getChildrenWhichWouldNeedToSplitForThisToSplit() {
        // Both children must split for the item to split. The list is empty when neither child
        // exists.
        VisitableList retval = new VisitableList();
        if (label != null) {
            retval.Add(label);
        }
        if (body != null) {
            retval.Add(body);
        }
        return retval;
    }

    public override void recalcOwnBPDAfterLockCheck(PdfWriter rc) {
        // When not upright, the taller of the body (spaceAfter plus blockSize, held in footBPD)
        // and the label (held in bodyBPD) is added to the non-content extent. Extent 1000, a body
        // of 500 and 8000 and a label of 0 and 4000 give 9500.
        if (this.isNotUprightPositioned()) {
            int footBPD = 0;
            if (body != null) {
                footBPD += body.spaceAfter;
                footBPD += body.blockSize;
            }

            int bodyBPD = 0;
            if (label != null) {
                bodyBPD += label.spaceAfter;
                bodyBPD += label.blockSize;
            }
            blockSize = getNonContentExtent();
            blockSize += System.Math.Max(footBPD, bodyBPD);
            // PrepareRows runs in both branches.
            this.PrepareRows(rc);

            return;
        }
        this.PrepareRows(rc);
    }
    public override void getNestedFootnotes(VisitableList here) {
        // Footnotes from the label come before those from the body.
        if (label != null) {
            label.getNestedFootnotes(here);
        }
        if (body != null) {
            body.getNestedFootnotes(here);
        }
    }
    public override void getNestedFootnoteAnchorIds(VisitableList here) {
        if (label != null) {
            label.getNestedFootnoteAnchorIds(here);
        }
        if (body != null) {
            body.getNestedFootnoteAnchorIds(here);
        }
    }
    public IObjectWriter getWriter() {
        return new ListItemWriter();
    }
    public override void performPostLayoutExpansionAndAlignment(PdfWriter rc) {
        applyRelativePosition();
        if (label != null) {
            label.performPostLayoutExpansionAndAlignment(rc);
        }
        if (body != null) {
            body.performPostLayoutExpansionAndAlignment(rc);
        }
    }
    public override int getImpliedIPDOfChildren() {
        // The label and body widths add up: a label of 3000 and a body of 12000 give 15000, and a
        // negative sum is raised to 0.
        int retval = 0;
        int currentLine = 0;
        if (label != null) {
            currentLine += label.getImpliedIPD();
        }
        if (body != null) {
            currentLine += body.getImpliedIPD();
        }
        retval = System.Math.Max(retval, currentLine);
        return retval;
    }

    /// <summary>
    /// Takes in the other fragment's label and body. A part missing here is adopted; an existing
    /// part gets the other's part prepended through prependSibling, whose result is not checked.
    /// Always returns true.
    /// </summary>
    public override bool prependImpl(FormattingObject other) {
        ListItem otherItem = (ListItem)other;
        if (otherItem.label == null && otherItem.body == null) {
            return true;
        }

        if (label == null) {
            if (otherItem.label != null) {
                label = otherItem.label;
                label.setParent(this);
            }
        } else {
            if (otherItem.label != null) {
                label.prependSibling(otherItem.label);
            }
        }
        if (body == null) {
            if (otherItem.body != null) {
                body = otherItem.body;
                body.setParent(this);
            }
        } else {
            if (otherItem.body != null) {
                body.prependSibling(otherItem.body);
            }
        }
        return true;
    }

    public override void accept(IVisitor visitor) {
        // Visits the item, then the label, then the body.
        visitor.visit(this);
        if (label != null) {
            label.accept(visitor);
        }
        if (body != null) {
            body.accept(visitor);
        }
    }
}
