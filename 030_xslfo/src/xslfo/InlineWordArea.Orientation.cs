namespace xslfo {
sealed partial class InlineWordArea {
    private Orientation orientation;
}
}
