/*
 * Handles a character element. It builds a WrapperBlock from the attributes, reads property 121 as
 * the character text, and feeds that text to the SAX handler's characters method as if it were
 * element content. The wrapper then becomes the flow area.
 */
using torbera.logging;
using xslfo.fo;
using xslfo.fo.flow;



using xslfo.fo.extensions;
using xslfo.util;
using xslfo.collections;

internal class CharacterHandler : FoElementHandler {
    public override void start(XmlContext context, GenericMap attrs) {
        WrapperBlock ch = new WrapperBlock(context.Renderer);
        ch.initialiseFromSource(attrs, context);

        string char2Output = ch.getProperty(121).getString(ch);
        // A missing or empty value only logs a warning; the wrapper still becomes the flow area.
        if (char2Output == null || char2Output.Length == 0) {
            Logger.getLogger().warning("An fo:character element has no " + PropertyNames.Names[121] + " attribute");
        }else {
            context.GetSaxImpl().characters(context, char2Output);
        }

        context.SetFlowArea((FormattingObject)ch);
    }
}
