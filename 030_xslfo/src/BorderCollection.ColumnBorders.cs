/// <summary>
/// Before and after borders are kept per column, since a table's rows meet different cells'
/// borders; start and end are single.
/// </summary>
internal partial class BorderCollection {
    public override void setBorder(BorderSide which, BorderStyle style, int width, ColorValue color, int column) {
        BorderSegment segment = new BorderSegment(style, width, color);
        if ((int)which == BorderSide.Before) {
            if (beforeBorders == null) {
                beforeBorders = new xslfo.collections.GenericMap();
            }
            beforeBorders[column] = segment;
        } else if ((int)which == BorderSide.After) {
            if (afterBorders == null) {
                afterBorders = new xslfo.collections.GenericMap();
            }
            afterBorders[column] = segment;
        } else {
            base.setBorder(which, style, width, color, column);
        }
    }
}
