/*
 * When its element starts, builds a CharacterContainerArea from the element's attributes and the
 * XmlContext, then installs it as the context's flow area; ending the element is left to
 * FoElementHandler.
 */
using xc = xslfo.collections;
using selriRia = xslfo;
using xslfo.datatypes;
using xslfo.datatypes.attributes;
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

internal class BlockElementHandler2 : FoElementHandler
{
    public override void start(XmlContext context, xc.GenericMap attrs)
    {
        CharacterContainerArea area = new CharacterContainerArea(context.Renderer);
        area.initialiseFromSource(attrs, context);
        context.SetFlowArea(area);
    }
}
