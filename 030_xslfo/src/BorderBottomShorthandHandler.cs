/*
 * Handles border-bottom by passing width id 49, style id 48, color id 47 and level ValueWidth5 to
 * SingleSideProperty, which does all the parsing.
 */
using xslfo.properties;

internal class BorderBottomShorthandHandler : SingleSideProperty
{
    public override string getName() {
        return ClearShorthandLevel();
    }
    
    public static string ClearShorthandLevel() {
        return "border-bottom";
    }
    
    public BorderBottomShorthandHandler() : base(49, 48, 47, PropertyValueWidths.ValueWidth5){
    }
}
