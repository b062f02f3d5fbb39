/*
 * Handles the start and end of a block-like element. start creates either a PageNumberLeader, when
 * the current flow area is a SequencedBlock, or a plain TextNode, initialises it from the
 * attributes and makes it the current flow area. end decides whether that node is handed to the
 * inline container and the flow area is restored to the pending area. It then always calls the
 * base end.
 */
using torbera.logging;
using xslfo.fo;
using xslfo.fo.flow;
using xslfo.util;
using xslfo.collections;

internal class BlockHandler2 : FoElementHandler {
    public override void start(XmlContext context, GenericMap attrs) {
        TextNode block = null;
        FormattingObject currentFObj = context.GetFlowArea();
        // A SequencedBlock parent passes its sequence number into the PageNumberLeader; any other
        // parent, or no parent, gives an ordinary TextNode.
        if (currentFObj != null && currentFObj is SequencedBlock) {
            SequencedBlock tableCell = (SequencedBlock)currentFObj;
            PageNumberLeader bullet = new PageNumberLeader(context.Renderer, tableCell.GetSequenceNumber());
            block =  bullet;
        }else{
            block = new TextNode(context.Renderer);
        }
        block.initialiseFromSource(attrs, context);

        context.SetFlowArea((FormattingObject)block);
    }

    public override void end(XmlContext context){
        FormattingObject parent = context.GetFlowArea();
        if (parent is TextNode) {
            TextNode parentBlock = (TextNode)parent;
            // The PageNumberLeader case is tested inside the TextNode case because a
            // PageNumberLeader is itself a TextNode; once it is flagged, it is left as the flow
            // area.
            if (parent is PageNumberLeader) {
                PageNumberLeader parentBullet = (PageNumberLeader)parent;
                if (!parentBullet.IsFlagged()) {
                    IInlineContainer areaContainer = context.GetInlineContainer();
                    FormattingObject tmpParent = context.GetPendingArea();
                    if(areaContainer != null){
                        areaContainer.addText(parentBullet, context.GetFlowArea());
                    }
                    context.SetFlowArea(tmpParent);
                }
            }else {
                // A plain TextNode is passed on only when it holds no text and property 221 was
                // given explicitly; otherwise the flow area stays as it is for the base end.
                if (!parentBlock.hasAnyText() && parentBlock.isPropertySpecified((short)221)) {
                    IInlineContainer areaContainer = context.GetInlineContainer();
                    FormattingObject tmpParent = context.GetPendingArea();
                    if(areaContainer != null){
                        areaContainer.addText(parentBlock, context.GetFlowArea());
                    }
                    context.SetFlowArea(tmpParent);
                }
            }
        }
        base.end(context);
    }
}
