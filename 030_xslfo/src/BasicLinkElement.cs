/*
 * Handles an fo:basic-link: start builds a blank element from the attributes, opens a property
 * state for it, warns when neither property 159 nor 161 is specified, and makes it the flow area.
 * The warning does not stop processing. end closes the property state and calls GetPendingArea,
 * discarding its result, so each start needs a matching end.
 */
using torbera.logging;
using xslfo.collections;

internal class BasicLinkElement : FoElementHandler {
    //Tag comes from <fo:basic-link internal-destination="toc">Table of Contents</fo:basic-link><fo:basic-link external-destination="internal.pdf#nameddest=toc">Table of Contents</fo:basic-link>
    public override void start(XmlContext context, GenericMap attrs) {
        PdfBlankElement link = new PdfBlankElement(context.Renderer);
        link.initialiseFromSource(attrs, context);
        context.SaxImpl.BeginPropertyState(true, link);

        if (!link.isPropertySpecified(159/*EXTERNAL_DESTINATION*/) && !link.isPropertySpecified(161/*INTERNAL_DESTINATION*/)) {
            Logger.getLogger().warning(context.GetLocationInfo() + " a fo:basic-link must have either an external-destination attribute or an internal-destination attribute.");
        }
        context.SetFlowArea(link);
    }
    public override void end(XmlContext context) {
        context.SaxImpl.BeginPropertyState(false, null);
        context.GetPendingArea();
    }
}
