/*
 * Handles the start of fo:repeatable-page-master-alternatives. It throws with location info unless
 * the current flow area is a PageSequenceMaster, then adds a new RepeatableMasterAlternatives to
 * it as a subsequence.
 */
using xslfo.collections;
using torbera.exceptions;

internal class RepeatablePageMasterAlternativesElement : FoElementHandler {
    public override void start(XmlContext context, GenericMap attrs) {
        object current = context.GetFlowArea();
        if (!(current is PageSequenceMaster)) {
            throw new TORBERAException(context.GetLocationInfo() + " Found fo:repeatable-page-master-alternatives not contained in a fo:page-sequence-master");
        } else {
            PageSequenceMaster master = (PageSequenceMaster)current;
            RepeatableMasterAlternatives alternatives = new RepeatableMasterAlternatives(context.Renderer);
            alternatives.applyAttributes(context, attrs);
            master.AddSubsequence((PageMasterChildBase)alternatives);
            // Later handlers that call GetFlowArea will get this object.
            context.SetFlowArea((FormattingObject)alternatives);
        }
    }
}
