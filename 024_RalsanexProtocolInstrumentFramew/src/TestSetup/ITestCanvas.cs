/*
 * Declares a canvas graph whose nodes are added with a feature category and root and leaf flags,
 * joined by parent-to-child connections. Nodes and connections are each enabled separately. Nodes
 * can be removed one by one or by category, and node paths can be queried.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public interface ITestCanvas
    {
        void AddNode(ITestCanvasNodeId nodeId, ITestFeatureID categoryId, bool isRoot, bool isLeaf);
        void RemoveNode(ITestCanvasNodeId nodeId);
        void RemoveNodesFromCategory(ITestFeatureID categoryId);
        void SetNodeEnable(ITestCanvasNodeId nodeId, bool isEnabled);
        bool NodeHasRootAndLeaf(ITestCanvasNodeId nodeId);
        bool AreChildAndParentNodesInAPath(ITestCanvasNodeId childNodeId, ITestCanvasNodeId parentNodeId);
        bool IsNodeEnabled(ITestCanvasNodeId nodeId);

        /// <summary>
        /// The maximum instance count is given per connection; the remove and enable calls below
        /// name a connection by the same parent and child pair.
        /// </summary>
        void AddParentChildConnection(ITestCanvasNodeId parentId, ITestCanvasNodeId childId, int maximumNbOfInstance);
        void RemoveParentChildConnection(ITestCanvasNodeId parentId, ITestCanvasNodeId childId);
        void SetConnectionEnable(ITestCanvasNodeId parentId, ITestCanvasNodeId childId, bool isEnabled);
        bool IsConnectionEnable(ITestCanvasNodeId parentId, ITestCanvasNodeId childId);
    }
}
