/*
 * Expands font into six longhands, ids 64, 66, 69, 71, 70 and 111, at level ValueWidth15, all
 * taken from a FontShorthandParser that rc supplies.
 */
using xslfo.properties;

internal class FontShorthandHandler : OperatorHandler
{
    public override string getName() {
        return ClearShorthandLevel();
    }
    
    public static string ClearShorthandLevel() {
        return "font";
    }
    
    public override void createRealProperties(PdfWriter rc, FormattingObject container, string font) {
        FontShorthandParser fontSuperShorthandParser = rc.GetGraphicsCache();
        // Runs before any getter so that the six values come from this font string. A getter
        // returning null leaves that longhand untouched, because SetLonghand ignores null values.
        fontSuperShorthandParser.ParseShorthand(rc, font);
        SetLonghand(rc, container, 64, fontSuperShorthandParser.GetFamily(), PropertyValueWidths.ValueWidth15);
        SetLonghand(rc, container, 66, fontSuperShorthandParser.GetSize(), PropertyValueWidths.ValueWidth15);
        SetLonghand(rc, container, 69, fontSuperShorthandParser.GetStyle(), PropertyValueWidths.ValueWidth15);
        SetLonghand(rc, container, 71, fontSuperShorthandParser.GetWeight(), PropertyValueWidths.ValueWidth15);
        SetLonghand(rc, container, 70, fontSuperShorthandParser.GetVariant(), PropertyValueWidths.ValueWidth15);
        SetLonghand(rc, container, 111, fontSuperShorthandParser.GetStretch(), PropertyValueWidths.ValueWidth15);
    }
}
