/*
 * A per-node record that pairs an ElementNode with its index and group bookkeeping. The three
 * counters default to -1, meaning not yet assigned, and Expander and Node start null unless given.
 */
namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class FiberElementData
    {
        public int Index { get; set; } = -1;
        public int GroupIndex { get; set; } = -1;
        public int GroupElementsCount { get; set; } = -1;

        public FiberElementData()
        {
        }

        public FiberElementData(ElementNode fiberNode)
        {
            Node = fiberNode;
        }

        public Direction MergedPosition { get; set; }

        public FiberElementExpander Expander { get; set; }
        public ElementNode Node { get; set; }
    }
}
