/*
 * Handles the start of fo:repeatable-page-master-reference by appending a new
 * RepeatableMasterReference to the enclosing PageSequenceMaster.
 */
using xslfo.collections;
using System;
using torbera.exceptions;

internal class RepeatablePageMasterReferenceElement : FoElementHandler {
    public override void start(XmlContext context, GenericMap attrs) {
        string masterReference = attrs.getString("master-reference");
        // The attribute is checked before the parent. If it is missing, a plain Exception is
        // thrown without location info.
        if (masterReference == null) {
            throw new Exception("fo:repeatable-page-master-reference is missing master-reference");
        }

        FormattingObject current = context.GetFlowArea();
        if (!(current is PageSequenceMaster)) {
            throw new TORBERAException(context.GetLocationInfo() + " Found fo:repeatable-page-master-reference not contained in a fo:page-sequence-master");
        }

        PageSequenceMaster master = (PageSequenceMaster)current;
        RepeatableMasterReference reference = new RepeatableMasterReference(context.Renderer);
        reference.applyAttributes(context, attrs);
        master.AddSubsequence((PageMasterChildBase)reference);
        // From here on, GetFlowArea returns the new reference rather than the master.
        context.SetFlowArea((FormattingObject)reference);
    }
}
