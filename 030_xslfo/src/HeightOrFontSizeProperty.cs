/*
 * Percentages resolve against the container's font size when it is a WrapperBlock, and otherwise
 * against its block height.
 */
using xslfo.properties;
internal abstract class HeightOrFontSizeProperty : Property {
    public HeightOrFontSizeProperty(PdfWriter rc) : base(rc) { }
    public override PercentageValue getPercentageOf(FormattingObject container) {
        if (container is WrapperBlock) {
            return getPercentageOfFontSizeOfThis(container);
        }
        return getPercentageOfHeightOfThis(container);
    }
}
