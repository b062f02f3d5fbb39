/// <summary>
/// Places one child block inside its parent. The child's content starts its start-indent from the
/// controlling reference area and offset below what the parent already holds; the block-progression
/// direction picks one of the four placements.
/// </summary>
internal partial class AreaPositionCalculator {
    /// <summary>
    /// offset is how far the parent's earlier children reach in its block-progression direction.
    /// </summary>
    public static void positionChild(LayoutState state, Orientation orientation, FormattingObject controllingReferenceArea, FormattingObject parent, BlockBox child, int offset, int mode) {
        state.OwnerBlock = controllingReferenceArea;
        state.NextBlock = parent;
        state.CurrentInline = child;
        state.Start = offset;
        state.PendingCount = child.getOuterWidth();
        state.Offset = child.getOuterHeight();
        state.RightIndent = ((FormattingObject)child).getInlineStartExtent();
        state.MinWidth = child.getLeadingExtent();
        state.MaxWidth = child.getBlockEndExtent();
        state.MinHeight = child.getOuterBeforeExtent();
        state.MaxHeight = child.getTrailingExtent();
        xslfo.properties.Property size = child.getProperty(101);
        if (size is CompoundProperty) {
            size = size.@get(283);
        }
        state.SpaceProperty = size;
        switch (ReferenceOrientationHelper.GetDirection(orientation)) {
            case 1:
                PositionRightward(state);
                break;
            case 2:
                PositionDownward(state);
                break;
            case 3:
                PositionLeftward(state);
                break;
            default:
                PositionUpward(state);
                break;
        }
    }
}
