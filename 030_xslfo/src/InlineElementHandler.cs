/*
 * When its element starts, creates a FillerArea, initialises it from the element's attributes and
 * context, and installs it as the context's flow area.
 */
using xc = xslfo.collections;
using selriRia = xslfo;
using xslfo.datatypes;
using xslfo.expr;
using xslfo.parse;
using xslfo.texts;
using xl = torbera.logging;
using xp = torbera.pool;
using xe = torbera.exceptions;

using torbera.xsl;
using xslfo;
using xslfo.collections;
using xralms = torbera.rm.sequences;

internal class InlineElementHandler : FoElementHandler
{
    public override void start(XmlContext context, xc.GenericMap attrs)
    {
        FillerArea area = new FillerArea(context.Renderer);
        area.initialiseFromSource(attrs, context);
        context.SetFlowArea(area);
    }
}
