/*
 * Declares a blueprint tree with a single root, since RemoveRoot takes no argument. The root is
 * added with info, output ID and feature; further nodes are added under a given parent as Body or
 * Termination. Lookups go by output ID plus category or node ID, or by depth, and there are
 * completeness and emptiness checks.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;

    public interface ITestBluePrint
    {
        ITestBluePrintElement AddRoot(ITestCanvasNodeId rootNodeID, IInfo info, TFOutputId outputId, ITestFeature testFeature);
        void RemoveRoot();

        /// <summary>
        /// Returns the new element, which can then be passed back as the parent of a later AddNode.
        /// </summary>
        ITestBluePrintElement AddNode(ITestBluePrintElement parentOfNewNode, ITestCanvasNodeId newNodeID, IInfo info, TFOutputId outputId, BluePrintNodeType nodeType, ITestFeature testFeature);
        void RemoveNode(ITestBluePrintElement nodeToRemove);

        bool IsPossibleAsRoot();
        bool IsInTest(ITestBluePrintElement nodeToValidate);
        bool TryGetNodesForCategory(TFOutputId outputId, ITestFeatureID categoryId, out IList<ITestBluePrintElement> nodeList);
        bool TryGetNode(TFOutputId outputId, ITestCanvasNodeId newNodeID, out ITestBluePrintElement node);
        ITestBluePrintElement GetEquivalentElement(ITestBluePrintElement reference);

        bool IsCompleted();
        bool IsEmpty();

        uint Depth { get; }
        /// <summary>
        /// Unlike TryGetNode and TryGetNodesForCategory this returns void, so no success flag comes
        /// back with the out list.
        /// </summary>
        void TryGetNodesForDepth(uint depth, out IList<ITestBluePrintElement> nodesAtDepth);
    }
}
