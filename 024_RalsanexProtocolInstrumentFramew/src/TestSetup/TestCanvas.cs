using Ralsanex.Kernos.Framework.Core;
using System;
using System.Collections.Generic;
using System.Text;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// The TestCanvas is a class that describes tests, their dependencies, and their up/down states.
    /// </summary>
    public sealed class TestCanvas : ITestCanvas, ITestCanvasFwk
    {

        #region Private member attributes

        /// <summary>
        /// Every node in the canvas, keyed by id. Connections between nodes are kept by the
        /// components themselves, not here.
        /// </summary>
        private readonly Dictionary<ITestCanvasNodeId, ITestCanvasComponent> m_mapOfnodes;
        /// <summary>
        /// This starts out true, so the first EvaluateNodesAvailability always runs.
        /// </summary>
        private bool m_canvasDirty;

        private readonly IFrameworkClassFactory m_factory;

        #endregion Private member attributes

        #region Constructors/Destructors

        /// <summary>
        /// Initializes a new <see cref="TestCanvas"/> instance.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        internal TestCanvas(IWorkContext workContext)
        {
            if (null == workContext)
            {
                Guard.Throw(new ArgumentNullException("workContext"));
            }

            m_factory = workContext.Services.GetService<IFrameworkClassFactory>();
            m_mapOfnodes = new Dictionary<ITestCanvasNodeId, ITestCanvasComponent>();
            m_canvasDirty = true;
        }

        #endregion Constructors/Destructors




        #region ITestCanvas implementation

        /// <summary>
        /// Adds a node to the test canvas.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <param name="categoryId">The category id of the node.</param>
        /// <param name="isRoot">if set to <c>true</c> [is root].</param>
        /// <param name="isLeaf">if set to <c>true</c> [is leaf].</param>
        void ITestCanvas.AddNode(ITestCanvasNodeId nodeId, ITestFeatureID categoryId, bool isRoot, bool isLeaf)
        {
            // The component is created before the duplicate check, so a duplicate id still calls
            // the factory, and that component is then discarded.
            ITestCanvasComponent temp = m_factory.CreateTestCanvasComponent(this, nodeId, categoryId, isRoot, isLeaf);

            if (m_mapOfnodes.ContainsKey(nodeId))
            {
                StringBuilder stringBuilder = new StringBuilder();

                nodeId.DumpToString(stringBuilder);
                
                Guard.Throw(new NotSupportedException(String.Format("ITestCanvas.AddNode(): Node {0} in the {1} category is already registered", stringBuilder, categoryId)));
            }

            m_mapOfnodes.Add(nodeId, temp);

            // Adding a node does not touch any component's cached root/leaf flags. Only the canvas
            // flag is raised.
            SetCanvasDirty();
        }

        /// <summary>
        /// Removes a node to the test canvas.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        void ITestCanvas.RemoveNode(ITestCanvasNodeId nodeId)
        {
            ITestCanvasComponent temp;
            if (!m_mapOfnodes.TryGetValue(nodeId, out temp))
            {
                StringBuilder stringBuilder = new StringBuilder();

                nodeId.DumpToString(stringBuilder);

                Guard.Throw(new NotSupportedException("ITestCanvas.RemoveNode(): Node is not in canvas, nodeId: " + stringBuilder));
            }

            // Both sides of each link are unhooked so that no remaining node keeps a reference to
            // the removed one. Each removal marks the neighbours' cached root/leaf flags dirty.
            foreach (KeyValuePair <ITestCanvasNodeId, TestCanvasConnection> parentConnPair in temp.GetConnectionsToParents())
            {
                parentConnPair.Value.ConnectsTo.RemoveConnectionToChild(nodeId);
            }

            foreach (KeyValuePair<ITestCanvasNodeId, TestCanvasConnection> childConnPair in temp.GetConnectionsToChildren())
            {
                childConnPair.Value.ConnectsTo.RemoveConnectionToParent(nodeId);
            }

            m_mapOfnodes.Remove(nodeId);
        }

        /// <summary>
        /// Removes all nodes to the test canvas in a category id.
        /// </summary>
        /// <param name="categoryId">The category id.</param>
        void ITestCanvas.RemoveNodesFromCategory(ITestFeatureID categoryId)
        {
            // Ids are collected first because RemoveNode changes the dictionary, and changing it
            // while enumerating it would throw.
            List<ITestCanvasNodeId> mergeList = new List<ITestCanvasNodeId>();
            //List of nodes to remove
            foreach (KeyValuePair<ITestCanvasNodeId, ITestCanvasComponent> nodesMap in m_mapOfnodes)
            {
                if (nodesMap.Value.TestFeatureID.Equals(categoryId))
                {
                    mergeList.Add(nodesMap.Key);
                }
            }
            //Remove the nodes
            foreach (ITestCanvasNodeId nodeToRemove in mergeList)
            {
                ((ITestCanvas)this).RemoveNode(nodeToRemove);
            }
        }

        /// <summary>
        /// Set the node enable or disable to a specified node id.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <param name="isEnabled">true to enable, false to disable</param>
        void ITestCanvas.SetNodeEnable(ITestCanvasNodeId nodeId, bool isEnabled)
        {
            ITestCanvasComponent node;
            if (!m_mapOfnodes.TryGetValue(nodeId, out node))
            {
                StringBuilder stringBuilder = new StringBuilder();

                nodeId.DumpToString(stringBuilder);

                Guard.Throw(new NotSupportedException("ITestCanvas.SetNodeEnable(): Node is not in canvas, nodeId: " + stringBuilder));
            }

            // The setter marks this node and the nodes reachable from it dirty only when the value
            // actually changes.
            node.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Test if a nodeId has root and leaf
        /// </summary>
        /// <param name="nodeId">A test description id.</param>
        /// <returns>true if the nodeId has root and leaf, false otherwise.</returns>
        bool ITestCanvas.NodeHasRootAndLeaf(ITestCanvasNodeId nodeId)
        {
            ITestCanvasComponent temp;
            // An unknown id returns false instead of throwing, unlike the other lookups.
            return m_mapOfnodes.TryGetValue(nodeId, out temp) && temp.HasRootAndLeaf;
        }

        /// <summary>
        /// Tests if a child node and a parent node are in a continuous path and  has root and leaf.
        /// </summary>
        /// <param name="childId">The child id.</param>
        /// <param name="parentId">The parent id.</param>
        /// <returns>
        ///  true if all nodes are in a continuous path,
        ///  false otherwise.
        /// </returns>
        bool ITestCanvas.AreChildAndParentNodesInAPath(ITestCanvasNodeId childId, ITestCanvasNodeId parentId)
        {
            ITestCanvasComponent tempParent, tempChild;
            if (m_mapOfnodes.TryGetValue(parentId, out tempParent) && m_mapOfnodes.TryGetValue(childId, out tempChild))
            {
                // The child must also be linked from the parent by an enabled connection. A
                // disabled link counts as no path.
                return (tempChild.HasRootAndLeaf && tempParent.HasRootAndLeaf) && tempParent.IsConnectedToChild(childId);
            }
            return false;
        }

        /// <summary>
        /// Gets a node state if it is enable or not
        /// </summary>
        /// <param name="nodeId">nodeId.</param>
        /// <returns>true if enabled, false otherwise</returns>
        bool ITestCanvas.IsNodeEnabled(ITestCanvasNodeId nodeId)
        {
            ITestCanvasComponent node;
            if (!m_mapOfnodes.TryGetValue(nodeId, out node))
            {
                StringBuilder stringBuilder = new StringBuilder();

                nodeId.DumpToString(stringBuilder);

                Guard.Throw(new NotSupportedException("ITestCanvas.IsNodeEnabled(): Node is not in canvas, nodeId: " + stringBuilder));
            }

            return node.IsEnabled;
        }

        /// <summary>
        /// Adds a parent child connection
        /// </summary>
        /// <param name="parentId">the parent ID</param>
        /// <param name="childId">the child ID</param>
        /// <param name="maximumNbOfInstance">Nb of instance of the child node.</param>
        void ITestCanvas.AddParentChildConnection(ITestCanvasNodeId parentId, ITestCanvasNodeId childId, int maximumNbOfInstance)
        {
            // Both ends must exist before anything changes, so a failed call leaves neither side
            // half linked.
            ITestCanvasComponent temp;
            if (!m_mapOfnodes.TryGetValue(parentId, out temp))
            {
                StringBuilder stringBuilderP = new StringBuilder();
                StringBuilder stringBuilderC = new StringBuilder();

                parentId.DumpToString(stringBuilderP);
                childId.DumpToString(stringBuilderC);

                Guard.Throw(new NotSupportedException("ITestCanvas.AddParentChildConnection(): Parent node is not in canvas, parentId: " + stringBuilderP + " childId: " + stringBuilderC));
            }
            ITestCanvasComponent tempChild;
            if (!m_mapOfnodes.TryGetValue(childId, out tempChild))
            {
                StringBuilder stringBuilderP = new StringBuilder();
                StringBuilder stringBuilderC = new StringBuilder();

                parentId.DumpToString(stringBuilderP);
                childId.DumpToString(stringBuilderC);

                Guard.Throw(new NotSupportedException("ITestCanvas.AddParentChildConnection(): Child node is not in canvas, parentId: " + stringBuilderP + " childId: " + stringBuilderC));
            }

            ((ITestCanvasComponent)temp).AddConnectionToChild(tempChild, maximumNbOfInstance);    
            ((ITestCanvasComponent)tempChild).AddConnectionToParent(temp);
        }

        /// <summary>
        /// Removes a parent child connection
        /// </summary>
        /// <param name="parentId">the parent ID</param>
        /// <param name="childId">the child ID</param>
        void ITestCanvas.RemoveParentChildConnection(ITestCanvasNodeId parentId, ITestCanvasNodeId childId)
        {
            ITestCanvasComponent temp;
            if (!m_mapOfnodes.TryGetValue(parentId, out temp))
            {
                StringBuilder stringBuilderP = new StringBuilder();
                StringBuilder stringBuilderC = new StringBuilder();

                parentId.DumpToString(stringBuilderP);
                childId.DumpToString(stringBuilderC);

                Guard.Throw(new NotSupportedException("ITestCanvas.RemoveParentChildConnection(): Parent node is not in canvas, parentId: " + stringBuilderP + " childId: " + stringBuilderC));
            }
            ITestCanvasComponent tempChild;
            if (!m_mapOfnodes.TryGetValue(childId, out tempChild))
            {
                StringBuilder stringBuilderP = new StringBuilder();
                StringBuilder stringBuilderC = new StringBuilder();

                parentId.DumpToString(stringBuilderP);
                childId.DumpToString(stringBuilderC);

                Guard.Throw(new NotSupportedException("ITestCanvas.RemoveParentChildConnection(): Child node is not in canvas, parentId: " + stringBuilderP + " childId: " + stringBuilderC));
            }

            ((ITestCanvasComponent)temp).RemoveConnectionToChild(childId);
            ((ITestCanvasComponent)tempChild).RemoveConnectionToParent(parentId);
        }

        /// <summary>
        /// Sets the connection from a parent to a child enable or disable.
        /// </summary>
        /// <param name="parentId">The parent id.</param>
        /// <param name="childId">The child id.</param>
        /// <param name="isEnabled">if set to <c>true</c> [is enabled].</param>
        void ITestCanvas.SetConnectionEnable(ITestCanvasNodeId parentId, ITestCanvasNodeId childId, bool isEnabled)
        {
            ITestCanvasComponent temp;
            if (!m_mapOfnodes.TryGetValue(parentId, out temp))
            {
                StringBuilder stringBuilderP = new StringBuilder();
                StringBuilder stringBuilderC = new StringBuilder();

                parentId.DumpToString(stringBuilderP);
                childId.DumpToString(stringBuilderC);

                Guard.Throw(new NotSupportedException("ITestCanvas.SetConnectionEnable(): Parent node is not in canvas, parentId: " + stringBuilderP + " childId: " + stringBuilderC));
            }
            ITestCanvasComponent tempChild;
            if (!m_mapOfnodes.TryGetValue(childId, out tempChild))
            {
                StringBuilder stringBuilderP = new StringBuilder();
                StringBuilder stringBuilderC = new StringBuilder();

                parentId.DumpToString(stringBuilderP);
                childId.DumpToString(stringBuilderC);

                Guard.Throw(new NotSupportedException("ITestCanvas.SetConnectionEnable(): Child node is not in canvas, parentId: " + stringBuilderP + " childId: " + stringBuilderC));
            }

            ((ITestCanvasComponent)temp).SetEnableConnectionToChild(childId, isEnabled);
            ((ITestCanvasComponent)tempChild).SetEnableConnectionToParent(parentId, isEnabled);
        }

        /// <summary>
        /// Determines whether the connection from a parent to a child is enable.
        /// </summary>
        /// <param name="parentId">The parent id.</param>
        /// <param name="childId">The child id.</param>
        /// <returns>true, if the connection from a parent to a child is enable.</returns>
        bool ITestCanvas.IsConnectionEnable(ITestCanvasNodeId parentId, ITestCanvasNodeId childId)
        {
            ITestCanvasComponent temp;
            if (!m_mapOfnodes.TryGetValue(parentId, out temp))
            {
                StringBuilder stringBuilderP = new StringBuilder();
                StringBuilder stringBuilderC = new StringBuilder();

                parentId.DumpToString(stringBuilderP);
                childId.DumpToString(stringBuilderC);

                Guard.Throw(new NotSupportedException("ITestCanvas.IsConnectionEnable(): Parent node is not in canvas, parentId: " + stringBuilderP + " childId: " + stringBuilderC));
            }

            // Only the parent's view is read. The child is not checked, so an unknown child throws
            // from the component.
            return temp.IsConnectionToChildEnabled(childId);
        }

        #endregion ITestCanvas implementation




        #region ITestCanvasFwk implementation

        bool ITestCanvasFwk.TryToGetNode(ITestCanvasNodeId nodeId, out ITestCanvasComponent node)
        {
            return m_mapOfnodes.TryGetValue(nodeId, out node);
        }

        /// <summary>
        /// Sets the status of the canvas to dirty.
        /// </summary>
        public void SetCanvasDirty()
        {
            m_canvasDirty = true;
        }

        /// <summary>
        /// Evaluates the node availability if the canvas is dirty.
        /// </summary>
        void ITestCanvasFwk.EvaluateNodesAvailability()
        {
            // Reading HasRootAndLeaf on each node forces its cached root and leaf flags to be
            // recomputed. The value itself is not used.
            if (m_canvasDirty)
            {
                foreach (KeyValuePair<ITestCanvasNodeId, ITestCanvasComponent> nodesMap in m_mapOfnodes)
                {
                    Boolean hasLeaf = nodesMap.Value.HasRootAndLeaf;
                }
                m_canvasDirty = false;
            }
        }

        /// <summary>
        /// Gets the list of root nodes.
        /// </summary>
        /// <returns>The list of root nodes.</returns>
        IList<ITestCanvasComponent> ITestCanvasFwk.GetListOfRootNodes()
        {
            IList<ITestCanvasComponent> list = new List<ITestCanvasComponent>();
            foreach (KeyValuePair<ITestCanvasNodeId, ITestCanvasComponent> map in (Dictionary<ITestCanvasNodeId, ITestCanvasComponent>)m_mapOfnodes)
            {
                // Only roots that can also reach an enabled leaf are returned.
                if (map.Value.IsRoot && map.Value.HasRootAndLeaf)
                {
                    list.Add((ITestCanvasComponent)map.Value);
                }
            }

            return list;
        }

        #endregion ITestCanvasFwk implementation
    }
}
