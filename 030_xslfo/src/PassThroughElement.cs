/*
 * Ends the element by doing only what the base handler does.
 */
using xslfo.collections;
using torbera.logging;
using xslfo;

internal class PassThroughElement : FoElementHandler {
    public override void end(XmlContext context) {
        base.end(context);
    }
}
