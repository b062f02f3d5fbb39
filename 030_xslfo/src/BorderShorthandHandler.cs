/*
 * Expands border by handing the same specified string to four other handlers, fetched from rc with
 * ids 236, 237, 240 and 234 in that order. Each one runs under shorthand level ValueWidth4 for the
 * length of its call and is cleared afterwards. An id for which rc returns null is skipped.
 */
using xslfo.properties;

internal class BorderShorthandHandler : OperatorHandler
{
    public override string getName() {
        return ClearShorthandLevel();
    }
    
    public static string ClearShorthandLevel() {
        return "border";
    }
    
    public override void createRealProperties(PdfWriter rc, FormattingObject container, string specified) {
        OperatorHandler shorthandPropertyHandler = rc.GetPageDefinition(236);
        if (shorthandPropertyHandler != null) {
            // The level is set before the call so that each SetLonghand inside the handler uses
            // ValueWidth4 instead of the level the handler would pass itself. Clearing it
            // afterwards matters, because the flag stays on that handler object and would
            // otherwise affect its next use.
            shorthandPropertyHandler.SetShorthandLevel(PropertyValueWidths.ValueWidth4);
            shorthandPropertyHandler.createRealProperties(rc, container, specified);
            shorthandPropertyHandler.ClearShorthandLevel();
        }
        shorthandPropertyHandler = rc.GetPageDefinition(237);
        if (shorthandPropertyHandler != null) {
            shorthandPropertyHandler.SetShorthandLevel(PropertyValueWidths.ValueWidth4);
            shorthandPropertyHandler.createRealProperties(rc, container, specified);
            shorthandPropertyHandler.ClearShorthandLevel();
        }
        shorthandPropertyHandler = rc.GetPageDefinition(240);
        if (shorthandPropertyHandler != null) {
            shorthandPropertyHandler.SetShorthandLevel(PropertyValueWidths.ValueWidth4);
            shorthandPropertyHandler.createRealProperties(rc, container, specified);
            shorthandPropertyHandler.ClearShorthandLevel();
        }
        shorthandPropertyHandler = rc.GetPageDefinition(234);
        if (shorthandPropertyHandler != null) {
            shorthandPropertyHandler.SetShorthandLevel(PropertyValueWidths.ValueWidth4);
            shorthandPropertyHandler.createRealProperties(rc, container, specified);
            shorthandPropertyHandler.ClearShorthandLevel();
        }
    }
}
