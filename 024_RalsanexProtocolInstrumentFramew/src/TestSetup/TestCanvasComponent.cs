using Ralsanex.Kernos.Framework.Core;
using System;
using System.Collections.Generic;


namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// A node on a TestCanvas.
    /// </summary>
    /// <seealso cref="ITestCanvasComponent"/>
    internal sealed class TestCanvasComponent : ITestCanvasComponent
    {
        #region Private member attributes

        /// <summary>
        /// The owner canvas is raised to dirty whenever a cached flag of this node is invalidated.
        /// </summary>
        private readonly ITestCanvasFwk m_ownerCanvas;
        private readonly ITestCanvasNodeId m_nodeId;

        private readonly ITestFeatureID m_testFeatureID;

        private readonly Dictionary<ITestCanvasNodeId, TestCanvasConnection> m_parentConnections;
        private readonly Dictionary<ITestCanvasNodeId, TestCanvasConnection> m_childrenConnections;

        /// <summary>
        /// This holds the instance limit per child, added and removed together with the child
        /// entry.
        /// </summary>
        private readonly Dictionary<ITestCanvasNodeId, int> m_childNodesMaximumNumber;

        private bool m_isEnabled;

        /// <summary>
        /// These are cached results, valid only while the matching dirty flag is false. Read them
        /// only through UpdateHasRoot and UpdateHasLeaf or the properties that call them.
        /// </summary>
        private bool m_hasRootAndLeaf;

        private bool m_hasRoot;
        private bool m_hasLeaf;

        private bool m_hasRootDirty;
        private bool m_hasLeafDirty;

        private readonly bool m_isRoot;
        private readonly bool m_isLeaf;

        #endregion Private member attributes



        #region Constructors/Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TestCanvasComponent"/> class.
        /// </summary>
        /// <param name="ownerCanvas">The owner canvas.</param>
        /// <param name="nodeId">The node id.</param>
        /// <param name="categoryId">The category id.</param>
        public TestCanvasComponent(ITestCanvasFwk ownerCanvas, ITestCanvasNodeId nodeId, ITestFeatureID categoryId)
        {
            if (ownerCanvas == null)
            {
                Guard.Throw(new ArgumentNullException("ownerCanvas"));
            }
            if (nodeId == null)
            {
                Guard.Throw(new ArgumentNullException("nodeId"));
            }
            if (categoryId == null)
            {
                Guard.Throw(new ArgumentNullException("categoryId"));
            }

            m_parentConnections = new Dictionary<ITestCanvasNodeId, TestCanvasConnection>();
            m_childrenConnections = new Dictionary<ITestCanvasNodeId, TestCanvasConnection>();
            m_childNodesMaximumNumber = new Dictionary<ITestCanvasNodeId, int>();

            m_ownerCanvas = ownerCanvas;
            m_nodeId = nodeId;

            m_testFeatureID = categoryId;

            m_isEnabled = true;

            // A new node has computed nothing yet, so both caches start dirty.
            m_hasRootDirty = true;
            m_hasLeafDirty = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestCanvasComponent"/> class.
        /// </summary>
        /// <param name="ownerCanvas">The owner canvas.</param>
        /// <param name="nodeId">The node id.</param>
        /// <param name="categoryId">The category id.</param>
        /// <param name="isRoot">if set to <c>true</c> [is root].</param>
        /// <param name="isLeaf">if set to <c>true</c> [is leaf].</param>
        public TestCanvasComponent(ITestCanvasFwk ownerCanvas, ITestCanvasNodeId nodeId, ITestFeatureID categoryId,
            bool isRoot, bool isLeaf)
            : this(ownerCanvas, nodeId, categoryId)
        {
            // A node cannot be both a root and a leaf. It may be neither, and then it is an inner
            // step that needs both a parent path and a child path.
            if (isLeaf)
            {
                if (isRoot)
                {
                    Guard.Throw(new NotSupportedException("A node cannot be a root and a leaf at the same time"));
                }
            }

            m_isLeaf = isLeaf;
            m_isRoot = isRoot;
        }

        #endregion Constructors/Destructors






        #region ITestCanvasComponent implementation

        /// <summary>
        /// Gets the test description id.
        /// </summary>
        ITestCanvasNodeId ITestCanvasComponent.NodeId
        {
            get
            {
                return m_nodeId;
            }
        }

        /// <summary>
        /// Gets the category Id that is related to this node.
        /// </summary>
        ITestFeatureID ITestCanvasComponent.TestFeatureID
        {
            get
            {
                return m_testFeatureID;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TestCanvasComponent"/> is enable.
        /// </summary>
        /// <value><c>true</c> if enable; otherwise, <c>false</c>.</value>
        public bool IsEnabled
        {
            get
            {
                return m_isEnabled;
            }
            set
            {
                // Invalidation only happens on an actual change, which avoids pointless upward and
                // downward dirty walks.
                if (m_isEnabled != value)
                {
                    m_isEnabled = value;

                    // A node that is off blocks both directions: ancestors lose this path to a
                    // leaf, and descendants lose this path to a root.
                    SetHasLeafDirty();
                    SetHasRootDirty();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [has root and leaf].
        /// </summary>
        /// <value><c>true</c> if [has root and leaf]; otherwise, <c>false</c>.</value>
        bool ITestCanvasComponent.HasRootAndLeaf
        {
            get 
            {
                UpdateHasRootAndLeaf();
                return m_hasRootAndLeaf;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is root.
        /// </summary>
        /// <value><c>true</c> if this instance is root; otherwise, <c>false</c>.</value>
        bool ITestCanvasComponent.IsRoot
        {
            get 
            {
                return IsRoot;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is leaf.
        /// </summary>
        /// <value><c>true</c> if this instance is leaf; otherwise, <c>false</c>.</value>

        bool ITestCanvasComponent.IsLeaf
        {
            get 
            {
                return IsLeaf;
            }
        }

        /// <summary>
        /// Determines whether [a child with a specific id is connected].
        /// </summary>
        /// <param name="childNodeId">The child node id.</param>
        /// <returns>True if [a child with a specific id is connected], false otherwise.</returns>
        bool ITestCanvasComponent.IsConnectedToChild(ITestCanvasNodeId childNodeId)
        {
            TestCanvasConnection tempNode;
            if (m_childrenConnections.TryGetValue(childNodeId, out tempNode))
            {
                return tempNode.IsEnabled;
            }

            return false;
        }

        /// <summary>
        /// Adds the connection to child.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <param name="maximumNbOfInstance">The maximum number of instances of the child.</param>
        void ITestCanvasComponent.AddConnectionToChild(ITestCanvasComponent child, int maximumNbOfInstance)
        {
            // An existing child id makes Add throw. The two dictionaries are kept in step, with
            // one entry each per child.
            m_childrenConnections.Add(child.NodeId, new TestCanvasConnection(child));
            m_childNodesMaximumNumber.Add(child.NodeId, maximumNbOfInstance);

            // Adding a parent link changes nothing about leaves, so AddConnectionToParent does not
            // mark the leaf flag dirty.
            SetHasLeafDirty();
        }

        /// <summary>
        /// Adds the connection to parent.
        /// </summary>
        /// <param name="parent">The parent.</param>
        void ITestCanvasComponent.AddConnectionToParent(ITestCanvasComponent parent)
        {
            m_parentConnections.Add(parent.NodeId, new TestCanvasConnection(parent));

            SetHasRootDirty();
        }

        /// <summary>
        /// Removes the connection to child.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        void ITestCanvasComponent.RemoveConnectionToChild(ITestCanvasNodeId nodeId)
        {
            if (!m_childrenConnections.ContainsKey(nodeId))
            {
                Guard.Throw(new NotSupportedException("ITestCanvasComponent.RemoveConnectionToChild: nodeId not a child of this node"));
            }

            // Removing a child link invalidates the leaf flag toward ancestors.
            m_childrenConnections.Remove(nodeId);
            m_childNodesMaximumNumber.Remove(nodeId);

            SetHasLeafDirty();
        }

        /// <summary>
        /// Removes the connection to parent.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        void ITestCanvasComponent.RemoveConnectionToParent(ITestCanvasNodeId nodeId)
        {
            if (!m_parentConnections.ContainsKey(nodeId))
            {
                Guard.Throw( new NotSupportedException("ITestCanvasComponent.RemoveConnectionToParent: nodeId not a parent of this node"));
            }

            m_parentConnections.Remove(nodeId);

            SetHasRootDirty();
        }

        /// <summary>
        /// Sets the enable connection to child.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <param name="isEnabled">if set to <c>true</c> [is enabled].</param>
        void ITestCanvasComponent.SetEnableConnectionToChild(ITestCanvasNodeId nodeId, bool isEnabled)
        {
            if (!m_childrenConnections.ContainsKey(nodeId))
            {
                Guard.Throw(new NotSupportedException("ITestCanvasComponent.RemoveConnectionToChild: nodeId not a child of this node"));
            }

            // Only a real change invalidates the flags, and only in the leaf direction, toward
            // ancestors.
            if (m_childrenConnections[nodeId].IsEnabled != isEnabled)
            {
                m_childrenConnections[nodeId].IsEnabled = isEnabled;

                SetHasLeafDirty();
            }
        }

        /// <summary>
        /// Sets the enable connection to parent.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <param name="isEnabled">if set to <c>true</c> [is enabled].</param>
        void ITestCanvasComponent.SetEnableConnectionToParent(ITestCanvasNodeId nodeId, bool isEnabled)
        {
            if (!m_parentConnections.ContainsKey(nodeId))
            {
                Guard.Throw(new NotSupportedException("ITestCanvasComponent.RemoveConnectionToParent: nodeId not a parent of this node"));
            }

            if (m_parentConnections[nodeId].IsEnabled != isEnabled)
            {
                m_parentConnections[nodeId].IsEnabled = isEnabled;

                SetHasRootDirty();
            }
        }

        /// <summary>
        /// Determines whether the connection to a child is enabled.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <returns><c>true</c> if the connection to a child is enable; otherwise, <c>false</c>.</returns>
        bool ITestCanvasComponent.IsConnectionToChildEnabled(ITestCanvasNodeId nodeId)
        {
            if (!m_childrenConnections.ContainsKey(nodeId))
            {
                Guard.Throw(new NotSupportedException("ITestCanvasComponent.RemoveConnectionToChild: nodeId not a child of this node"));
            }

            return m_childrenConnections[nodeId].IsEnabled;
        }

        /// <summary>
        /// Determines whether the connection to a parent is enabled.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <returns><c>true</c> if the connection to a parent is enable; otherwise, <c>false</c>.</returns>
        bool ITestCanvasComponent.IsConnectionToParentEnabled(ITestCanvasNodeId nodeId)
        {
            if (!m_parentConnections.ContainsKey(nodeId))
            {
                Guard.Throw(new NotSupportedException("ITestCanvasComponent.RemoveConnectionToParent: nodeId not a parent of this node"));
            }

            return m_parentConnections[nodeId].IsEnabled;
        }

        /// <summary>
        /// Gets the connections to parents.
        /// </summary>
        /// <returns>The connections to parents.</returns>
        Dictionary<ITestCanvasNodeId, TestCanvasConnection> ITestCanvasComponent.GetConnectionsToParents()
        {
            // This returns the live dictionary. Callers must not enumerate it while removing
            // connections from this node.
            return m_parentConnections;
        }

        /// <summary>
        /// Gets the connections to children.
        /// </summary>
        /// <returns>The connections to children.</returns>
        Dictionary<ITestCanvasNodeId, TestCanvasConnection> ITestCanvasComponent.GetConnectionsToChildren()
        {
            return m_childrenConnections;
        }

        /// <summary>
        /// Gets the supported child list.
        /// </summary>
        /// <returns>The supported child list.</returns>
        IList<ITestCanvasComponent> ITestCanvasComponent.GetSupportedChildList()
        {
            IList<ITestCanvasComponent> list = new List<ITestCanvasComponent>();
            foreach (KeyValuePair<ITestCanvasNodeId, TestCanvasConnection> connectionPair in m_childrenConnections)
            {
                // Disabled links and children that cannot reach both a root and a leaf are left
                // out.
                if (connectionPair.Value.IsEnabled && connectionPair.Value.ConnectsTo.HasRootAndLeaf)
                {
                    list.Add(connectionPair.Value.ConnectsTo);
                }
            }

            return list;
        }

        #endregion ITestCanvasComponent implementation



        private bool IsRoot
        {
            get
            {
                return m_isRoot;
            }
        }

        private bool IsLeaf
        {
            get
            {
                return m_isLeaf;
            }
        }

        /// <summary>
        /// Updates whether this instance  has root and leaf.
        /// </summary>
        private void UpdateHasRootAndLeaf()
        {
            UpdateHasRoot();
            UpdateHasLeaf();

            // The flags are computed separately. For example, root true and leaf false gives
            // false.
            m_hasRootAndLeaf = m_hasLeaf && m_hasRoot;
        }

        /// <summary>
        /// Gets a value indicating whether [has leaf].
        /// </summary>
        /// <value><c>true</c> if [has leaf]; otherwise, <c>false</c>.</value>
        internal bool HasLeaf
        {
            get
            {
                UpdateHasLeaf();
                return m_hasLeaf;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [has root].
        /// </summary>
        /// <value><c>true</c> if [has root]; otherwise, <c>false</c>.</value>
        internal bool HasRoot
        {
            get
            {
                UpdateHasRoot();
                return m_hasRoot;
            }
        }

        /// <summary>
        /// Updates a value indicating whether [has root].
        /// </summary>
        private void UpdateHasRoot()
        {
            if (!m_hasRootDirty)
            {
                return;
            }

            bool tempHasRoot = IsRoot;

            // if we are not root, we try to see if we have a connection to a root
            if (!tempHasRoot)
            {
                // The search moves up through parents recursively, each parent caching its own
                // result. A cycle of nodes that are all dirty would recurse without end.
                TestCanvasComponent connectedNode;
                foreach (KeyValuePair<ITestCanvasNodeId, TestCanvasConnection> connectionPair in m_parentConnections)
                {
                    connectedNode = (TestCanvasComponent)connectionPair.Value.ConnectsTo;

                    tempHasRoot = connectedNode.HasRoot;
                    // A parent that can reach a root counts only if the link to it is enabled. The
                    // first match stops the loop.
                    tempHasRoot &= connectionPair.Value.IsEnabled;

                    if (tempHasRoot)
                    {
                        break;
                    }
                }
            }

            // A disabled node never has a root, even if it is a root itself.
            m_hasRoot = tempHasRoot && m_isEnabled;

            m_hasRootDirty = false;

        }

        /// <summary>
        /// Updates a value indicating whether [has leaf].
        /// </summary>
        private void UpdateHasLeaf()
        {
            if (!m_hasLeafDirty)
            {
                return;
            }

            bool tempHasLeaf = IsLeaf;

            // if we are not leaf, we try to see if we have a connection to a leaf
            if (!tempHasLeaf)
            {
                // This mirrors UpdateHasRoot, moving down through children instead.
                TestCanvasComponent connectedNode;
                foreach (KeyValuePair<ITestCanvasNodeId, TestCanvasConnection> connectionPair in m_childrenConnections)
                {
                    connectedNode = (TestCanvasComponent)connectionPair.Value.ConnectsTo;

                    tempHasLeaf = connectedNode.HasLeaf;
                    tempHasLeaf &= connectionPair.Value.IsEnabled;

                    if (tempHasLeaf)
                    {
                        break;
                    }
                }
            }

            // A disabled node never has a leaf, even if it is a leaf itself.
            m_hasLeaf = tempHasLeaf && m_isEnabled;

            m_hasLeafDirty = false;
        }

        /// <summary>
        /// Sets the has leaf dirty.
        /// </summary>
        private void SetHasLeafDirty()
        {
            // The guard stops the walk at nodes that are already dirty. Their ancestors are then
            // assumed dirty too, and it also keeps a cycle from looping forever.
            if (!m_hasLeafDirty)
            {
                m_hasLeafDirty = true;
                m_ownerCanvas.SetCanvasDirty();

                TestCanvasComponent connectedNode;
                // Leaf reachability flows upward, so only parents need invalidating.
                foreach (KeyValuePair<ITestCanvasNodeId, TestCanvasConnection> connectionPair in m_parentConnections)
                {
                    connectedNode = (TestCanvasComponent)connectionPair.Value.ConnectsTo;
                    connectedNode.SetHasLeafDirty();
                }
            }
        }

        /// <summary>
        /// Sets the has root dirty.
        /// </summary>
        private void SetHasRootDirty()
        {
            if (!m_hasRootDirty)
            {
                m_hasRootDirty = true;
                m_ownerCanvas.SetCanvasDirty();

                TestCanvasComponent connectedNode;
                // Root reachability flows downward, so only children need invalidating.
                foreach (KeyValuePair<ITestCanvasNodeId, TestCanvasConnection> connectionPair in m_childrenConnections)
                {
                    connectedNode = (TestCanvasComponent)connectionPair.Value.ConnectsTo;
                    connectedNode.SetHasRootDirty();
                }
            }
        }

    }
}
