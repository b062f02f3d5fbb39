/*
 * Takes a snapshot of a test tree node. The constructor reads node information, available
 * children, active children and the parent from the live node once and keeps them in fields, so
 * later reads return those stored objects without going back to the node. Every read uses
 * TestTreeNodeTypeBoth, and the Get methods ignore their direction argument. Members that would
 * change the tree, as well as ActiveChildren and GetParent, throw QueryException. The parent is
 * captured with onlyNodeInformation set, so it holds only node information and the walk stops one
 * level up.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestManager.Instrument;
using Ralsanex.Protocol.Util;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class QueryTestTreeNodeConfiguration : Query, ComTestTreeNodeConfiguration
    {
        /// <summary>
        /// Builds a full snapshot: node information, available children, parent and active
        /// children.
        /// </summary>
        public QueryTestTreeNodeConfiguration(ITestTreeNodeConfiguration node)
            : this(node, false)
        {

        }

        /// <summary>
        /// These three stay null when the object is built with onlyNodeInformation, so
        /// GetActiveChildren, GetAvailableChildren and Parent then return null.
        /// </summary>
        private readonly QueryTestTreeNodeConfigurationList m_activeChildren;
        private readonly QueryTestTreeChildNodeAvailabilityList m_availableChildren;
        private readonly QueryTestTreeNodeInformation m_nodeInformation;
        private readonly QueryTestTreeNodeConfiguration m_parent;

        /// <summary>
        /// With onlyNodeInformation true, only the node information is read; this is how the parent
        /// snapshot is kept from reading its own parent and children.
        /// </summary>
        public QueryTestTreeNodeConfiguration(ITestTreeNodeConfiguration node, bool onlyNodeInformation)
            : base(true)
        {
            // Node information is captured in every case, including parent snapshots.
            m_nodeInformation
                = new QueryTestTreeNodeInformation(
                    node.GetNodeInformation(ETestTreeNodeDirection.TestTreeNodeTypeBoth));
            if (!onlyNodeInformation)
            {
                m_availableChildren
                    = new QueryTestTreeChildNodeAvailabilityList(
                        node.GetAvailableChildren(ETestTreeNodeDirection.TestTreeNodeTypeBoth));
                m_parent = null;
                // A NullReferenceException while reading or wrapping the parent is swallowed and
                // leaves m_parent null, so the active children are still read afterwards.
                try
                {
                    if (node.Parent != null)
                    {
                        // If this node is a child of another, get that node recursively... then stop.
                        m_parent = new QueryTestTreeNodeConfiguration((ITestTreeNodeConfiguration)node.Parent, true);
                    }
                }
                catch (NullReferenceException)
                {
                }
                // Read last, after the parent has been captured or skipped.
                m_activeChildren
                    = new QueryTestTreeNodeConfigurationList(
                        node.GetActiveChildren(ETestTreeNodeDirection.TestTreeNodeTypeBoth));

            }
        }

        #region ITestTreeNodeConfiguration Members

        /// <summary>
        /// Only the property throws; GetActiveChildren returns the stored list, so callers must use
        /// the method.
        /// </summary>
        public ComTestTreeNodeConfigurationList ActiveChildren
            => throw new QueryException("QueryTestTreeNodeConfiguration.get_ActiveChildren",
                "This property is inaccessible from this specialization of ITestTreeNodeConfiguration.");

        public ComTestTreeChildNodeAvailabilityList AvailableChildren => m_availableChildren;

        public ComTestTreeNodeInformation NodeInformation => m_nodeInformation;

        /// <summary>
        /// The parent is reached through the Parent property instead, which returns the stored
        /// snapshot.
        /// </summary>
        public ComTestTreeNodeConfiguration GetParent(ETestTreeNodeDirection direction)
            => throw new QueryException("QueryTestTreeNodeConfiguration.GetParent",
                "This method is inaccessible from this specialization of ITestTreeNodeConfiguration.");

        /// <summary>
        /// Null for a root node, for a parent-only snapshot, or when reading the parent threw
        /// NullReferenceException.
        /// </summary>
        public ComTestTreeNodeConfiguration Parent => m_parent;

        #endregion


        #region ITestTreeNodeConfiguration Members

        /// <summary>
        /// Both AddChild overloads throw, because the snapshot is read-only.
        /// </summary>
        public ComTestTreeNodeConfiguration AddChild(ETestTreeNodeType nodeType, int nodePositionFirstLevelNumber,
                                                     int nodePositionSecondLevelNumber,
                                                     int nodePositionThirdLevelNumber,
                                                     int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
            => throw new QueryException("QueryTestTreeNodeConfiguration.AddChild",
                "This property is inaccessible from this specialization of ITestTreeNodeConfiguration.");

        public ComTestTreeNodeConfiguration AddChild(ETestTreeNodeType nodeType, ETestTreeNodeDirection nodeDirection,
                                                     int nodePositionFirstLevelNumber,
                                                     int nodePositionSecondLevelNumber,
                                                     int nodePositionThirdLevelNumber,
                                                     int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
            => throw new QueryException("QueryTestTreeNodeConfiguration.AddChild",
                "This property is inaccessible from this specialization of ITestTreeNodeConfiguration.");

        public void ModifyNodePosition(int nodePositionFirstLevelNumber, int nodePositionSecondLevelNumber,
                                       int nodePositionThirdLevelNumber, int nodePositionFourthLevelNumber,
                                       int nodePositionFifthLevelNumber)
            => throw new QueryException("QueryTestTreeNodeConfiguration.ModifyNodePosition",
                "This property is inaccessible from this specialization of ITestTreeNodeConfiguration.");

        public void ModifyNodePosition(ETestTreeNodeDirection nodeDirection, int nodePositionFirstLevelNumber,
                                       int nodePositionSecondLevelNumber, int nodePositionThirdLevelNumber,
                                       int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
            => throw new QueryException("QueryTestTreeNodeConfiguration.ModifyNodePosition",
                "This property is inaccessible from this specialization of ITestTreeNodeConfiguration.");

        /// <summary>
        /// The direction argument is ignored, and the same list captured with TestTreeNodeTypeBoth
        /// is returned.
        /// </summary>
        public ComTestTreeNodeConfigurationList GetActiveChildren(ETestTreeNodeDirection testTreeNodeDirection)
            => m_activeChildren;

        public ComTestTreeChildNodeAvailabilityList GetAvailableChildren(ETestTreeNodeDirection testTreeNodeDirection)
            => m_availableChildren;

        public ComTestTreeNodeInformation GetNodeInformation(ETestTreeNodeDirection testTreeNodeDirection)
            => m_nodeInformation;

        public void RemoveChild(ETestTreeNodeType nodeType, int nodePositionFirstLevelNumber,
                                int nodePositionSecondLevelNumber, int nodePositionThirdLevelNumber,
                                int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
            => throw new QueryException("QueryTestTreeNodeConfiguration.RemoveChild",
                "This property is inaccessible from this specialization of ITestTreeNodeConfiguration.");

        public void RemoveChild(ETestTreeNodeType nodeType, ETestTreeNodeDirection nodeDirection,
                                int nodePositionFirstLevelNumber, int nodePositionSecondLevelNumber,
                                int nodePositionThirdLevelNumber, int nodePositionFourthLevelNumber,
                                int nodePositionFifthLevelNumber)
            => throw new QueryException("QueryTestTreeNodeConfiguration.RemoveChild",
                "This property is inaccessible from this specialization of ITestTreeNodeConfiguration.");

        #endregion
    }
}
