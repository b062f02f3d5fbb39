/*
 * Base for handlers whose createRealProperties only logs a severe message naming the handler and
 * writes no property.
 */
using xslfo.properties;
using torbera.logging;

internal abstract class SimpleProperty : OperatorHandler
{
    public override void createRealProperties(PdfWriter rc, FormattingObject container, string specified) {
        Logger.getLogger().severe("The shorthand property handler '" + getName() + "' is not implemented");
    }
}
