/*
 * Handles fo:root by checking the namespace declaration, applying the root's attributes to the
 * document renderer and making the renderer the current flow area. At the end, it closes the page
 * sequence before the base end handling runs.
 */
using xslfo.collections;
using System;
using torbera.exceptions;
using torbera.logging;

internal class RootElement : FoElementHandler {
    public static string FoNamespaceUri = "http://www.w3.org/1999/XSL/Format";
    public override void start(XmlContext context, GenericMap attrs) {
        string namespaceUri = attrs.getString("xmlns:fo");
        if (namespaceUri == null) {
            namespaceUri = attrs.getString("xmlns");
        }

        // A missing or different namespace only logs a warning, and processing continues.
        if (!FoNamespaceUri.Equals(namespaceUri)) {
            Logger.getLogger().warning(context.GetLocationInfo() + " fo:root element must have xmlns:fo=" + "\"" +
                    FoNamespaceUri + "\"" + " or xmlns=" + "\"" + FoNamespaceUri + "\"");
        }

        XslDocumentRenderer document = context.Ancestors;
        document.applyAttributes(context, attrs);
        context.SetFlowArea((FormattingObject)document);
    }

    public override void end(XmlContext context) {
        EndPageSequence(context, null);
        base.end(context);
    }
}
