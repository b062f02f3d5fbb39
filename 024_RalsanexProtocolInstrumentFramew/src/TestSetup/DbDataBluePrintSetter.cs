/*
 * Keeps a chain of blueprint nodes in the workbench test in step with a database value. Each value
 * maps to an ordered list of canvas node ids with positions, which is recorded whenever positions
 * come in through IDbDataBluePrintSetter.SetNewValue. On a change, the nodes of the current value
 * are removed and those of the new value are added as a chain under the feature's connection
 * point. The connection point itself is stored on the owner, so it is shared through OwnerClass.
 * Subclasses can force a rebuild through NeedUpdate and are told it finished through ClearFlag.
 */
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using System;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// Handles Update of bluePrint node with data from database.
    /// Continious maintenance of possibilitylist position vs. setting test node value 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DbDataBluePrintSetter<T> : DbDataSetter<T>, IDbDataBluePrintSetter<T>
    {
        #region FIELDS

        /// <summary>
        /// The list order is the chain order from the top down. AddDefaultPositions replaces a
        /// value's whole list, and a value with no entry adds no node.
        /// </summary>
        private readonly IDictionary<T, IList<NodePositionInfo>> m_valueToBluePrintNodes;
        private readonly ITestFeatureID m_featureId;
        private readonly IDbObjectID m_objectId;
        /// <summary>
        /// Only consulted when m_noneValueSupported is set, which happens only in the public
        /// constructor that takes a none value.
        /// </summary>
        private readonly T m_noneValue;
        private readonly BluePrintNodeType m_nodeType;
        private readonly IObjectNotifier m_objectNotifier;
        private readonly bool m_noneValueSupported;
        /// <summary>
        /// True only after the last rebuild added at least one node. It gates both the removal of
        /// the current value's nodes and what ConfiguredPositions reports.
        /// </summary>
        private bool m_bluePrintNodeValid;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Chains to the protected constructor and then enables the none value, which clears the
        /// nodes without adding new ones.
        /// </summary>
        public DbDataBluePrintSetter(CtrlTestFeatureSetup ownerClass,
                                        CtrlData<T> ctrlData,
                                        ITestFeatureID featureId,
                                        IDbObjectID objectId,
                                        BluePrintNodeType nodeType,
                                        IWorkContext workContext,
                                        T noneValue,
                                        LocalDataUpdateDelegate localDataUpdateDelegate)
            : this(ownerClass, ctrlData, featureId, objectId, nodeType, workContext, localDataUpdateDelegate)
        {
            m_noneValue = noneValue;
            m_noneValueSupported = true;
        }

        /// <summary>
        /// Without a none value, every value, default(T) included, adds nodes when it has recorded
        /// positions. workContext is dereferenced here, so it must not be null.
        /// </summary>
        protected DbDataBluePrintSetter(CtrlTestFeatureSetup ownerClass,
                                        CtrlData<T> ctrlData,
                                        ITestFeatureID featureId,
                                        IDbObjectID objectId,
                                        BluePrintNodeType nodeType,
                                        IWorkContext workContext,
                                        LocalDataUpdateDelegate localDataUpdateDelegate)
            : base(ownerClass, ctrlData, objectId, workContext, localDataUpdateDelegate)
        {
            Guard.ThrowIfParamNull(ownerClass, "ownerClass");
            Guard.ThrowIfParamNull(ctrlData, "dbData");

            m_featureId = featureId;
            m_objectId = objectId;
            // Starts empty, so no value adds nodes until positions are supplied for it.
            m_valueToBluePrintNodes = new Dictionary<T, IList<DbDataBluePrintSetter<T>.NodePositionInfo>>();
            m_nodeType = nodeType;

            m_objectNotifier = workContext.Services.GetService<IObjectNotifier>();
        }

        #endregion

        #region INHERITANCE

        /// <summary>
        /// The parameter holds the default positions of the value's nodes, which replace the ones
        /// recorded for it. The nodes of the current value leave the workbench test and those of
        /// the new value are added under the feature's connection point, or under the upstream
        /// one when the feature has none, one below the other, the last becoming the feature's
        /// connection point; a "none" value adds no node. The same value already in
        /// the test changes nothing unless an update is needed.
        /// </summary>
        protected override bool DoSetNewValue<P>(T newValue, P param)
        {
            // Any parameter that is not this dictionary type, null included, leaves the recorded
            // positions unchanged.
            IDictionary<ITestCanvasNodeId, IInfo> defaultPositions = param as IDictionary<ITestCanvasNodeId, IInfo>;
            bool sameValue = EqualityComparer<T>.Default.Equals(CurrentValue, newValue);

            // A rebuild is skipped only when the value is unchanged, its nodes are valid, no
            // update is requested, and its first node is still among the owner's selected
            // possibility nodes. IsInTest is evaluated last.
            if (sameValue && m_bluePrintNodeValid && !NeedUpdate && IsInTest(newValue))
            {
                return false;
            }

            if (defaultPositions != null)
            {
                // Recorded before removal, so when newValue equals CurrentValue the removal below
                // already uses the new list's ids.
                AddDefaultPositions(newValue, defaultPositions);
            }

            if (m_bluePrintNodeValid && m_valueToBluePrintNodes.ContainsKey(CurrentValue))
            {
                foreach (NodePositionInfo position in m_valueToBluePrintNodes[CurrentValue])
                {
                    ITestBluePrintElement node;
                    // Ids that are no longer in the workbench test under this connection point are
                    // skipped.
                    if (WorkbenchTest.TryGetNode(ConnectionPointID, position.CanvasNodeId, out node))
                    {
                        // The connection point goes back above the removed node (with its subtree)
                        // when it lies in that subtree.
                        if (IsInSubtreeOf(FeatureConnectionPoint, node))
                        {
                            ITestBluePrintComponent parentOfNode = ((ITestBluePrintComponent)node).Parent;
                            // Example: the chain is A→B, the connection point is B, and B is
                            // removed. Because B lies in its own subtree, the connection point
                            // moves to B's parent, but only if that parent has the same output id;
                            // otherwise it becomes null.
                            FeatureConnectionPoint = parentOfNode != null && parentOfNode.TFOutputId == ConnectionPointID ? parentOfNode : null;
                        }
                        OwnerClass.RemoveTestBluePrintNode(node);
                    }
                }
            }

            // Reset before adding, so a none value or a value with no recorded positions ends with
            // no current node and an invalid state.
            CurrentBluePrintNode = null;
            m_bluePrintNodeValid = false;

            if (!(m_noneValueSupported && EqualityComparer<T>.Default.Equals(newValue, m_noneValue)) && m_valueToBluePrintNodes.ContainsKey(newValue))
            {
                // A connection point whose node has left the workbench test by other means no
                // longer holds.
                if (FeatureConnectionPoint != null && !WorkbenchTest.IsInTest(FeatureConnectionPoint))
                {
                    FeatureConnectionPoint = null;
                }
                // When the feature has no connection point, the chain starts at the owner's
                // upstream connection point.
                ITestBluePrintElement parent = UpStreamConnectionPoint;

                // The value's nodes form a chain below the feature's deepest node, which the
                // features downstream hang from.
                foreach (NodePositionInfo position in m_valueToBluePrintNodes[newValue])
                {
                    // Each stored position is cloned, so the node in the test does not share its
                    // info with the mapping.
                    CurrentBluePrintNode = OwnerClass.AddTestBluePrintNode(parent, position.CanvasNodeId,
                                                                           position.PositionInfo == null ? null : position.PositionInfo.Clone(),
                                                                           ConnectionPointID, m_nodeType, true);
                    parent = CurrentBluePrintNode;
                }

                // An empty position list adds nothing and leaves the connection point as it was.
                if (CurrentBluePrintNode != null)
                {
                    FeatureConnectionPoint = CurrentBluePrintNode;
                }
                m_bluePrintNodeValid = CurrentBluePrintNode != null;
            }

            // Runs on every path past the early return, the none value included, so a pending
            // update request is always consumed.
            ClearFlag();
            return true;
        }

        #endregion

        #region IDbDataBluePrintSetter<T> MEMBERS

        /// <summary>
        /// Goes through the base SetNewValue with the dictionary as the type argument, which ends
        /// up in DoSetNewValue above.
        /// </summary>
        void IDbDataBluePrintSetter<T>.SetNewValue(T newValue, IDictionary<ITestCanvasNodeId, IInfo> defaultPositions)
        {
            ((IDbDataSetter<T>)this).SetNewValue<IDictionary<ITestCanvasNodeId, IInfo>>(newValue, defaultPositions);
        }

        /// <summary>
        /// Builds a new dictionary on each read. It is empty unless the current value's nodes are
        /// valid, and Add throws if two recorded entries share a canvas node id.
        /// </summary>
        IDictionary<ITestCanvasNodeId, IInfo> IDbDataBluePrintSetter<T>.ConfiguredPositions
        {
            get
            {
                IDictionary<ITestCanvasNodeId, IInfo> configuredPositions = new Dictionary<ITestCanvasNodeId, IInfo>();

                if (m_bluePrintNodeValid)
                {
                    // get the positions if the node value is valid
                    IList<DbDataBluePrintSetter<T>.NodePositionInfo> positionsList = RetrieveNodePositionInfo(WorkbenchTest);
                    foreach (DbDataBluePrintSetter<T>.NodePositionInfo nodePositionInfo in positionsList)
                    {
                        configuredPositions.Add(nodePositionInfo.CanvasNodeId, nodePositionInfo.PositionInfo);
                    }
                }

                return configuredPositions;
            }
        }

        public ITestBluePrintElement CurrentBluePrintNode { get; private set; }

        /// <summary>
        /// Defaults to false; when an override returns true, an unchanged value is rebuilt anyway.
        /// </summary>
        protected virtual bool NeedUpdate
        {
            get { return false; }
        }

        /// <summary>
        /// Called after each rebuild, so overrides can reset whatever made NeedUpdate true.
        /// </summary>
        protected virtual void ClearFlag()
        {
        }

        #endregion

        #region PRIVATE METHODS

        // figures out if the node with the given value is contained in the bluePrint
        private bool IsInTest(T value)
        {
            int i;
            IList<ITestBluePrintElement> selectedPossibilityNodes = OwnerClass.SelectedPossibilityNodes;

            for (i = 0; i < selectedPossibilityNodes.Count; i++)
            {
                if (selectedPossibilityNodes[i].NodeId.Equals(m_valueToBluePrintNodes[value][0].CanvasNodeId))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The enumeration order of defaultPositions becomes the chain order. Infos are cloned,
        /// null infos stay null, and any earlier list for the value is replaced.
        /// </summary>
        private void AddDefaultPositions(T value, IEnumerable<KeyValuePair<ITestCanvasNodeId, IInfo>> defaultPositions)
        {
            IList<DbDataBluePrintSetter<T>.NodePositionInfo> positinList = new List<DbDataBluePrintSetter<T>.NodePositionInfo>();
            IInfo tempInfo;
            DbDataBluePrintSetter<T>.NodePositionInfo tempPositionInfo;

            foreach (KeyValuePair<ITestCanvasNodeId, IInfo> position in defaultPositions)
            {
                tempInfo = null;

                if (position.Value != null)
                {
                    tempInfo = position.Value.Clone();
                }

                tempPositionInfo = new DbDataBluePrintSetter<T>.NodePositionInfo()
                {
                    CanvasNodeId = position.Key,
                    PositionInfo = tempInfo
                };

                positinList.Add(tempPositionInfo);
            }

            if (!this.m_valueToBluePrintNodes.ContainsKey(value))
            {
                this.m_valueToBluePrintNodes.Add(value, positinList);
            }
            else
            {
                this.m_valueToBluePrintNodes[value] = positinList;
            }
        }

        /// <summary>
        /// For each recorded id of the current value, the feature's nodes under the connection
        /// point are searched. The node's current info is cloned, and ids that cannot be found are
        /// left out of the result.
        /// </summary>
        private IList<DbDataBluePrintSetter<T>.NodePositionInfo> RetrieveNodePositionInfo(ITestBluePrint bluePrint)
        {
            IList<DbDataBluePrintSetter<T>.NodePositionInfo> positionList = new List<DbDataBluePrintSetter<T>.NodePositionInfo>();
            DbDataBluePrintSetter<T>.NodePositionInfo tempPositionInfo;
            IList<ITestBluePrintElement> possList;

            foreach (DbDataBluePrintSetter<T>.NodePositionInfo positionInfo in m_valueToBluePrintNodes[this.CurrentValue])
            {
                tempPositionInfo = new DbDataBluePrintSetter<T>.NodePositionInfo()
                {
                    CanvasNodeId = positionInfo.CanvasNodeId
                };

                bluePrint.TryGetNodesForCategory(ConnectionPointID, m_featureId, out possList);

                foreach (ITestBluePrintElement item in possList)
                {
                    if (tempPositionInfo.CanvasNodeId.Equals(item.NodeId))
                    {
                        tempPositionInfo.PositionInfo = (item.Info == null ? null : item.Info.Clone());
                        positionList.Add(tempPositionInfo);
                        break;
                    }
                }
            }

            return positionList;
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Reads and writes go to OwnerClass.ConnectionPoint, so the value lives on the owner and
        /// is not kept in this setter.
        /// </summary>
        private ITestBluePrintElement FeatureConnectionPoint
        {
            get
            {
                return this.OwnerClass.ConnectionPoint;
            }
            set
            {
                this.OwnerClass.ConnectionPoint = value;
            }
        }

        /// <summary>
        /// Walks up the Parent chain from element, element itself included. Example: for C→B→A with
        /// root B, it checks C, then B, and returns true. An element that is not a component
        /// returns false.
        /// </summary>
        private static bool IsInSubtreeOf(ITestBluePrintElement element, ITestBluePrintElement subtreeRoot)
        {
            for (ITestBluePrintComponent component = element as ITestBluePrintComponent; component != null; component = component.Parent)
            {
                if (ReferenceEquals(component, subtreeRoot))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Falls back to the owner's upstream connection point when the feature has none.
        /// </summary>
        private ITestBluePrintElement UpStreamConnectionPoint
        {
            get
            {
                return this.FeatureConnectionPoint ?? this.OwnerClass.UpStreamConnectionPoint;
            }
        }

        private ITestBluePrint WorkbenchTest
        {
            get
            {
                return this.OwnerClass.WorkbenchTest;
            }
        }

        private ITestBluePrint AppliedTest
        {
            get
            {
                return this.OwnerClass.AppliedTest;
            }
        }

        private TFOutputId ConnectionPointID
        {
            get
            {
                return this.OwnerClass.ConnectionPointID;
            }
        }

        #endregion

        #region HELPER CLASS

        /// <summary>
        /// PositionInfo may be null, both when recorded and when cloned for a node.
        /// </summary>
        private class NodePositionInfo
        {
            #region PUBLIC FIELDS

            public ITestCanvasNodeId CanvasNodeId;
            public IInfo PositionInfo;

            #endregion
        }

        #endregion
    }
}
