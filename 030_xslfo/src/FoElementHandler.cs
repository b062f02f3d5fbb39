/// <summary>
/// Base for formatting-object element handlers, with an empty start and an end that only fetches
/// the pending area. EndPageSequence works only while the current flow area is a PageSequence: it
/// warns when the sequence number is not 1 and outputs static content when the sequence has some
/// but is not flowing. It then hands the master name from property 183 and the initial page number,
/// "auto" when no attributes are given, to the page handler. Finally it clears the parser's page
/// sequence and fetches the pending area.
/// </summary>
internal abstract class FoElementHandler {
    public virtual void start(XmlContext context, xslfo.collections.GenericMap attrs) { }
    public virtual void end(XmlContext context) {
        context.GetPendingArea();
    }
    protected void EndPageSequence(XmlContext context, xslfo.collections.GenericMap attrs) {
        FormattingObject area = context.GetFlowArea();
        if (area is PageSequence) {
            PageSequence sequence = (PageSequence)area;
            if (sequence.SequenceNumber() != 1) {
                torbera.logging.Logger.getLogger().warning("found a fo:page-sequence which does not contain an fo:flow, the XSL-FO standard requires a flow.");
            }
            if (sequence.HasStaticContent() && !sequence.IsFlowing()) {
                context.Ancestors.OutputStatics(context);
            }
            xslfo.properties.Property masterName = sequence.getProperty(183);
            string initialPageNumber = null;
            if (attrs != null) {
                initialPageNumber = attrs.getString("initial-page-number");
            }
            if (attrs == null) {
                initialPageNumber = "auto";
            }
            context.PageHandler.endOfPageSequence(context, masterName.getString(sequence), initialPageNumber);
            context.SaxImpl.SetPageSequence((PageSequence)null);
            context.GetPendingArea();
        }
    }
    protected FoElementHandler() {
    }
}
