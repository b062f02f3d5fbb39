internal partial class AreaPositionCalculator {
    /// <summary>
    /// Set only by the constructor and read only by the two getters; the static positioning methods
    /// below work solely on the LayoutState they are given.
    /// </summary>
    private RegionArea regionArea;
    private PdfWriter pdfWriter;
    public AreaPositionCalculator(RegionArea region, PdfWriter rc) {
        pdfWriter = rc;
        regionArea = region;
    }
    protected RegionArea GetRegion() {
        return regionArea;
    }
    protected PdfWriter GetPageContext() {
        return pdfWriter;
    }
    /// <summary>
    /// Clamps an explicit size so that size plus extras fits the owner block's non-special region,
    /// and returns size unchanged when there is no owner block, no such region, or a zero limit.
    /// Example: size 200000, extras 10000, limit 150000 gives a warning and returns 140000.
    /// </summary>
    private static int LimitToRegion(LayoutState state, int size, int extras) {
        if (state.OwnerBlock == null) {
            return size;
        }
        RegionArea region = state.OwnerBlock.getNonSpecialRegion();
        if (region == null) {
            return size;
        }
        int limit = 0;
        bool isWidth = true;
        // When the inline and the region are oriented differently, the inline's size runs along
        // the region's block axis, so the region's block end is the limit instead of its inline
        // end.
        if (ReferenceOrientationHelper.AreOrientationsDifferent(state.CurrentInline.absoluteOrientation, region.absoluteOrientation)) {
            limit = region.blockEndPosition;
            isWidth = false;
        } else {
            limit = region.inlineEndPosition;
        }
        // A zero end position is treated as unset, so no clamping is done.
        if (limit == 0) {
            return size;
        }
        if (size + extras > limit) {
            if (isWidth) {
                torbera.logging.Logger logger = torbera.logging.Logger.getLogger();
                // The values are divided by 1000 for a message labelled in points.
                logger.warning(state.CurrentInline.getBlockDescriptionForErrorMessages() + " at " + state.CurrentInline.getSourceLocation() + " specified inline-progression-dimension(" + size / 1000 + "pts) + padding-and-borders(" + extras / 1000 + "pts) exceeds width of containing region (" + limit / 1000 + "pts)");
            } else {
                torbera.logging.Logger.getLogger().warning(state.CurrentInline.getBlockDescriptionForErrorMessages() + " at " + state.CurrentInline.getSourceLocation() + " specified height (+padding and borders) exceeds height of containing region");
            }
            return limit - extras;
        }
        return size;
    }
    /// <summary>
    /// Places the current inline using the owner block's x end and the next block's y end, moves y
    /// down by the right indent and the space after, then sets its extent from either the auto rule
    /// or an explicit size. The last three lines derive the opposite corner and the inline end from
    /// that extent.
    /// </summary>
    private static void PositionUpward(LayoutState state) {
        int offsetX = state.PendingCount;
        int offsetY = -state.Start;
        state.CurrentInline.xEnd = state.OwnerBlock.xEnd + offsetX;
        state.CurrentInline.yPosition = state.NextBlock.yEnd + offsetY;
        state.CurrentInline.yPosition -= state.RightIndent;
        state.CurrentInline.yPosition -= state.CurrentInline.spaceAfter;
        bool shrink;
        int excess, size, extras;
        if (state.SpaceProperty.isAuto()) {
            state.CurrentInline.inlineEndPosition = state.OwnerBlock.inlineEndPosition - state.PendingCount - state.Offset;
            state.CurrentInline.startOffset = state.CurrentInline.inlineEndPosition + state.MinWidth + state.MaxWidth;
            // For a sideways inline whose extent passes the next block's nonzero inline end, both
            // startOffset and inlineEndPosition are cut by the overrun unless property 86 or 87 is
            // present. Example: startOffset 120000 against 100000 cuts both by 20000.
            if (ReferenceOrientationHelper.IsSideways(state.CurrentInline) && state.NextBlock != null && state.NextBlock.inlineEndPosition != 0 && state.CurrentInline.startOffset > state.NextBlock.inlineEndPosition) {
                shrink = true;
                if (state.CurrentInline.hasAnyProperty((short)86, (short)87)) {
                    shrink = false;
                }
                if (shrink) {
                    excess = state.CurrentInline.startOffset - state.NextBlock.inlineEndPosition;
                    state.CurrentInline.startOffset -= excess;
                    state.CurrentInline.inlineEndPosition -= excess;
                }
            }
        } else {
            size = state.SpaceProperty.getMps(state.CurrentInline);
            extras = state.CurrentInline.getTotalBlockExtent();
            if (!ReferenceOrientationHelper.IsSideways(state.CurrentInline)) {
                // Here the region clamp applies only when the inline is not sideways; the other
                // three directions always clamp.
                size = LimitToRegion(state, size, extras);
            }
            state.CurrentInline.startOffset = size;
            // Only this direction adds the padding and borders into startOffset; the others store
            // the bare size.
            state.CurrentInline.startOffset += extras;
        }
        int deltaX = 0;
        int deltaY = 0;
        deltaX = -state.MinWidth;
        deltaY = -state.MinHeight;
        state.CurrentInline.xPosition = state.CurrentInline.xEnd + deltaX;
        state.CurrentInline.yEnd = state.CurrentInline.yPosition + deltaY;
        // In the auto case this gives back the value set above; with an explicit size of 100000,
        // extras 4000, MinWidth 2000 and MaxWidth 3000 it gives 99000.
        state.CurrentInline.inlineEndPosition = state.CurrentInline.startOffset - state.MinWidth - state.MaxWidth;
    }
    private static void PositionRightward(LayoutState state) {
        int offsetX = 0;
        int offsetY = 0;
        // Top and Bottom are written to the shared state, not kept locally; PositionLeftward sets
        // them the same way and then reads Bottom.
        state.Top = state.MinHeight;
        state.Bottom = state.MaxHeight;
        offsetX = state.Top;
        offsetY = -state.Offset + state.MaxWidth;
        state.CurrentInline.xEnd = state.NextBlock.xEnd + offsetX;
        state.CurrentInline.yPosition = state.OwnerBlock.yEnd + offsetY;
        // Here the right indent and the space after push xEnd rightward rather than moving y.
        state.CurrentInline.xEnd += state.RightIndent;
        state.CurrentInline.xEnd += state.CurrentInline.spaceAfter;
        int size, extras;
        if (state.SpaceProperty.isAuto()) {
            state.CurrentInline.inlineEndPosition = state.OwnerBlock.inlineEndPosition - state.PendingCount - state.Offset;
            state.CurrentInline.startOffset = state.CurrentInline.inlineEndPosition + state.MinWidth + state.MaxWidth;
        } else {
            size = state.SpaceProperty.getMps(state.CurrentInline);
            extras = state.CurrentInline.getTotalBlockExtent();
            size = LimitToRegion(state, size, extras);
            state.CurrentInline.startOffset = size;
        }
        int deltaX = 0;
        int deltaY = 0;
        deltaX = -state.MinHeight;
        deltaY = -state.MaxWidth;
        state.CurrentInline.xPosition = state.CurrentInline.xEnd + deltaX;
        state.CurrentInline.yEnd = state.CurrentInline.yPosition + deltaY;
        state.CurrentInline.inlineEndPosition = state.CurrentInline.startOffset - state.MinWidth - state.MaxWidth;
    }
    /// <summary>
    /// Places the current inline from the owner block's x end plus Offset and from the next block's
    /// y end, shifted by the next block's block end and this inline's block size; y then grows by
    /// the right indent and the space after.
    /// </summary>
    private static void PositionDownward(LayoutState state) {
        int offsetX = 0;
        int offsetY = 0;
        state.Top = state.MinHeight;
        state.Bottom = state.MaxHeight;
        offsetX = state.Offset;
        // Fills in a missing block end on the next block itself, as its block size minus its total
        // block extent. Example: size 50000 and extent 4000 store 46000.
        if (state.NextBlock.blockEndPosition == 0 && state.NextBlock.blockSize > 0) {
            state.NextBlock.blockEndPosition = state.NextBlock.blockSize - state.NextBlock.getTotalBlockExtent();
        }
        if (state.NextBlock.blockEndPosition != 0) {
            offsetY = -state.NextBlock.blockEndPosition + state.CurrentInline.blockSize;
        } else {
            // Reached only when the block end is still zero after the fill-in above, so the raw
            // block size is used instead.
            offsetY = -state.NextBlock.blockSize + state.CurrentInline.blockSize;
        }
        state.CurrentInline.xEnd = state.OwnerBlock.xEnd + offsetX;
        state.CurrentInline.yPosition = state.NextBlock.yEnd + offsetY;
        state.CurrentInline.yPosition += state.RightIndent;
        state.CurrentInline.yPosition += state.CurrentInline.spaceAfter;
        int size, extras;
        if (state.SpaceProperty.isAuto()) {
            state.CurrentInline.inlineEndPosition = state.OwnerBlock.inlineEndPosition - state.PendingCount - state.Offset;
            state.CurrentInline.startOffset = state.CurrentInline.inlineEndPosition + state.MinWidth + state.MaxWidth;
        } else {
            size = state.SpaceProperty.getMps(state.CurrentInline);
            extras = state.CurrentInline.getTotalBlockExtent();
            size = LimitToRegion(state, size, extras);
            state.CurrentInline.startOffset = size;
        }
        int deltaX = 0;
        int deltaY = 0;
        deltaX = -state.MaxWidth;
        deltaY = -state.MaxHeight;
        state.CurrentInline.xPosition = state.CurrentInline.xEnd + deltaX;
        state.CurrentInline.yEnd = state.CurrentInline.yPosition + deltaY;
        state.CurrentInline.inlineEndPosition = state.CurrentInline.startOffset - state.MinWidth - state.MaxWidth;
    }
    /// <summary>
    /// Places the current inline leftward: x starts from the next block's x end plus Bottom and its
    /// block end, less this inline's block size, then shrinks by the right indent and the space
    /// after. y comes from the owner block's y end.
    /// </summary>
    private static void PositionLeftward(LayoutState state) {
        state.Top = state.MinHeight;
        state.Bottom = state.MaxHeight;
        // Same fill-in of the next block's block end as in PositionDownward; offsetX reads it
        // immediately below.
        if (state.NextBlock.blockEndPosition == 0 && state.NextBlock.blockSize > 0) {
            state.NextBlock.blockEndPosition = state.NextBlock.blockSize - state.NextBlock.getTotalBlockExtent();
        }
        int offsetX = state.Bottom + state.NextBlock.blockEndPosition - state.CurrentInline.blockSize;
        state.CurrentInline.xEnd = state.NextBlock.xEnd + offsetX;
        state.CurrentInline.yPosition = state.OwnerBlock.yEnd + -state.PendingCount + state.MinWidth;
        state.CurrentInline.xEnd -= state.RightIndent;
        state.CurrentInline.xEnd -= state.CurrentInline.spaceAfter;
        int size, extras;
        if (state.SpaceProperty.isAuto()) {
            state.CurrentInline.inlineEndPosition = state.OwnerBlock.inlineEndPosition - state.PendingCount - state.Offset;
            state.CurrentInline.startOffset = state.CurrentInline.inlineEndPosition + state.MinWidth + state.MaxWidth;
        } else {
            size = state.SpaceProperty.getMps(state.CurrentInline);
            extras = state.CurrentInline.getTotalBlockExtent();
            size = LimitToRegion(state, size, extras);
            state.CurrentInline.startOffset = size;
        }
        int deltaX = 0;
        int deltaY = 0;
        // Each direction pairs a different min or max measure with each axis when deriving the
        // opposite corner.
        deltaX = -state.MaxHeight;
        deltaY = -state.MinWidth;
        state.CurrentInline.xPosition = state.CurrentInline.xEnd + deltaX;
        state.CurrentInline.yEnd = state.CurrentInline.yPosition + deltaY;
        state.CurrentInline.inlineEndPosition = state.CurrentInline.startOffset - state.MinWidth - state.MaxWidth;
    }
}
