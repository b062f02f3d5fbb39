/*
 * Declares one canvas node with its ID, feature category, enabled state and root and leaf flags.
 * It keeps separate connections to children and to parents, each with its own enabled state.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;

    public interface ITestCanvasComponent
    {
        ITestCanvasNodeId NodeId { get; }
        ITestFeatureID TestFeatureID { get; }

        bool IsEnabled { get; set; }

        bool HasRootAndLeaf { get; }
        bool IsRoot { get; }
        bool IsLeaf { get; }
        bool IsConnectedToChild(ITestCanvasNodeId childNodeId);

        /// <summary>
        /// Only the child-side call takes a maximum instance count; AddConnectionToParent takes
        /// just the parent component.
        /// </summary>
        void AddConnectionToChild(ITestCanvasComponent child, int maximumNbOfInstance);
        void AddConnectionToParent(ITestCanvasComponent parent);

        void RemoveConnectionToChild(ITestCanvasNodeId nodeId);
        void RemoveConnectionToParent(ITestCanvasNodeId nodeId);

        void SetEnableConnectionToChild(ITestCanvasNodeId nodeId, bool isEnabled);
        void SetEnableConnectionToParent(ITestCanvasNodeId nodeId, bool isEnabled);
        bool IsConnectionToChildEnabled(ITestCanvasNodeId nodeId);
        bool IsConnectionToParentEnabled(ITestCanvasNodeId nodeId);

        /// <summary>
        /// Both return concrete Dictionaries of TestCanvasConnection keyed by node ID.
        /// </summary>
        Dictionary<ITestCanvasNodeId, TestCanvasConnection> GetConnectionsToParents();
        Dictionary<ITestCanvasNodeId, TestCanvasConnection> GetConnectionsToChildren();
        IList<ITestCanvasComponent> GetSupportedChildList();
    }
}
