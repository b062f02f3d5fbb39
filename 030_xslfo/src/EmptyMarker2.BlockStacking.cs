/// <summary>
/// Stacks a region's top-level blocks in its block-progression direction. A block that does not
/// fit in the room left is split where it can be; the part that fits stays, and the rest and every
/// later block go to overflow for the next page, as do the blocks after a forced page break.
/// </summary>
partial class EmptyMarker2 {
    /// <summary>
    /// Lays out the region's own blocks; depth is the room the region has.
    /// </summary>
    public static void LayoutBlocks(XmlContext context, VisitableList overflow, PdfWriter rc, RegionArea region, FormattingObject owner, VisitableList blocks, int depth, SpaceResolver spacing) {
        FormatBlocks(context, overflow, rc, region, owner, blocks, region.blockEndPosition, spacing);
    }

    /// <summary>
    /// Lays out blocks inside owner, which sits in region, within limit millipoints. blocks is
    /// rebuilt with what was placed; with no overflow list everything stays.
    /// </summary>
    public static void FormatBlocks(XmlContext context, VisitableList overflow, PdfWriter rc, RegionArea region, FormattingObject owner, VisitableList blocks, int limit, SpaceResolver spacing) {
        LayoutState state = new LayoutState(rc, region.getFootnoteRegion());
        VisitableList pending = new VisitableList(blocks);
        blocks.Clear();
        BlockBox previous = null;
        int current = 0;
        bool full = false;
        while (pending.Size() > 0) {
            BlockBox block = (BlockBox)pending.RemoveFirst();
            if (full) {
                overflow.Add(block);
                continue;
            }
            if (overflow != null && blocks.Size() > 0 && block.getPageBreakType() != BreakType.Auto) {
                // A forced break starts the next page with this block.
                full = true;
                overflow.Add(block);
                continue;
            }
            block.spaceBefore = 0;
            ((FormattingObject)block).resetCachedFlags();
            spacing.Resolve(previous, block);
            block.spaceAfter = spacing.resolvedSpace;
            AreaPositionCalculator.positionChild(state, owner.absoluteOrientation, region, owner, block, current, 1);
            SpaceResolver after = spacing.CreateNested(block);
            block.positionChildBlocks(state, region, block.getBpdLimit(), block.clipsOverflow(rc), after);
            spacing.ApplySpaceAfter(rc, after, block);
            if (block.isAbsolutelyPositioned()) {
                blocks.Add(block);
                continue;
            }
            int used = block.blockSize + block.spaceAfter + block.innerStart;
            if (current + used <= limit || overflow == null) {
                blocks.Add(block);
                current += used;
                previous = block;
                if (overflow != null && block.shouldBreakOnPage()) {
                    full = true;
                }
                continue;
            }
            full = true;
            BlockBox part = block.getArea(remainingState(rc, limit - current));
            if (part != null) {
                ((FormattingObject)part).recalcBpdIfUnlocked(rc);
                part.getBpdLimit();
                AreaPositionCalculator.positionChild(state, owner.absoluteOrientation, region, owner, part, current, 1);
                part.positionChildBlocks(state, region, part.getBpdLimit(), part.clipsOverflow(rc), new SpaceResolver());
                blocks.Add(part);
                current += part.blockSize + part.spaceAfter + part.innerStart;
                overflow.Add(block);
            } else if (blocks.Size() == 0) {
                // Nothing fits on an empty page either, so the block is placed and overflows it.
                torbera.logging.Logger.getLogger().warning("block at " + block.getSourceLocation() + " is larger than its region");
                blocks.Add(block);
                current += used;
            } else {
                overflow.Add(block);
            }
        }
    }

    private static PageLayoutState remainingState(PdfWriter rc, int room) {
        PageLayoutState state = new PageLayoutState();
        state.PageCount = room;
        state.IsComplete = true;
        state.RenderContext = rc;
        return state;
    }
}
