/*
 * A plain state holder attached to one node, with flags and a link to another node that callers
 * set; it does no work of its own.
 */
namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class FiberElementExpander
    {
        public FiberElementExpander(ElementNode currentElementNode)
        {
            CurrentNode = currentElementNode;
        }

        public ElementNode CurrentNode { get; set; }

        public bool EligibleEpxander { get; set; }

        public bool PreviousExpanded { get; set; }

        public ElementNode NextFiberMergedNode { get; set; }

    }
}
