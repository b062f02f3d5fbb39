/// <summary>
/// Orientation, writing mode and the computed traits of a formatting object, and the state a
/// block takes when it is split over pages: 0 for the first part, 1 for a middle part, 2 for the
/// last part, -1 while it is whole.
/// </summary>
internal partial class FormattingObject {
    public Orientation absoluteOrientation;
    public Orientation referenceOrientation;
    public string writingMode = "lr-tb";
    private BreakPolicy breakPolicy;
    private BreakPolicy savedBreakPolicy;
    private int splitState = -1;

    public void setSplitState(int state) {
        splitState = state;
    }

    public bool hasBeenSplit() {
        return splitState >= 0;
    }

    /// <summary>
    /// True for a part that another part follows.
    /// </summary>
    public bool hasContinuation() {
        return splitState == 0 || splitState == 1;
    }

    /// <summary>
    /// True for a part that follows another part.
    /// </summary>
    public bool isContinuation() {
        return splitState == 1 || splitState == 2;
    }

    /// <summary>
    /// Computes this object's traits from its properties: its orientation (the parent's turned by
    /// its own reference-orientation), writing mode, borders, padding and colours. Borders whose
    /// style is none or hidden have no width.
    /// </summary>
    public void calculateTraits(Orientation orientationOfParent) {
        absoluteOrientation = applyReferenceOrientation(orientationOfParent);
        referenceOrientation = absoluteOrientation;
        if (layoutTraits == null) {
            layoutTraits = new CellBorders();
        }
        string mode = getProperty(219).getString(this);
        if (mode != null) {
            writingMode = mode;
        }
        isRightToLeft = "rl-tb".Equals(writingMode) || "rl".Equals(writingMode);
        setEdge(layoutTraits.BeforeEdge, 32);
        setEdge(layoutTraits.AfterEdge, 35);
        setEdge(layoutTraits.StartEdge, 38);
        setEdge(layoutTraits.EndEdge, 41);
        if (borderSet != null) {
            applyBorderSet();
        }
        layoutTraits.TopWidth = getProperty(56).getMps(this);
        layoutTraits.RightWidth = getProperty(57).getMps(this);
        layoutTraits.BottomWidth = getProperty(58).getMps(this);
        layoutTraits.LeftWidth = getProperty(59).getMps(this);
        captureBackgroundColor();
        layoutTraits.Color = getProperty(131).getColor(this);
        layoutTraits.inlineStart = layoutTraits.StartEdge.PendingBorders + layoutTraits.BottomWidth;
        resetCachedFlags();
    }

    /// <summary>
    /// Reads the colour, style and width properties that start at colorId.
    /// </summary>
    private void setEdge(RowBorderState edge, short colorId) {
        edge.BorderColor = getProperty(colorId).getColor(this);
        edge.Style = BorderStyleParser.ParseBorderStyle(getProperty((short)(colorId + 1)).getString(this));
        int width = 0;
        if (edge.Style != BorderStyle.None && edge.Style != BorderStyle.Hidden) {
            width = getProperty((short)(colorId + 2)).getMps(this);
        }
        edge.SetBorderWidth(width);
    }
}
