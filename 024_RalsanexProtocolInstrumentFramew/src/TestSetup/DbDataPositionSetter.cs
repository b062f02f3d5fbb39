/*
 * An abstract setter that repositions existing blueprint nodes instead of adding or removing them.
 * On a change, the subclass's GetNewInfos supplies an info for each canvas node id. Each of the
 * feature's nodes under the connection point whose id appears there receives a clone of that info,
 * and the node's former ParentId is kept. No local update delegate is passed to the base.
 */
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// Handles Update of a node's infos via indetification of the node by its id
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class DbDataPositionSetter<T> : DbDataSetter<T>, IDbDataPositionSetter<T>
    {
        #region FIELDS

        private readonly IEqualityComparer<T> m_comparer;
        private readonly ITestFeatureID m_featureId;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// The comparer alone decides whether a value counts as a change. It must be non-null,
        /// because DoSetNewValue calls it.
        /// </summary>
        protected DbDataPositionSetter(CtrlTestFeatureSetup ownerClass,
                                        CtrlData<T> ctrlData,
                                        IEqualityComparer<T> comparer,
                                        ITestFeatureID featureId,
                                        IDbObjectID objectId,
                                        IWorkContext workContext)
            : base(ownerClass, ctrlData, objectId, workContext, null)
        {
            m_comparer = comparer;
            m_featureId = featureId;
        }

        #endregion

        #region INHERITANCE

        protected override bool DoSetNewValue<P>(T newValue, P param)
        {
            // This setter takes no parameter, so callers must pass null.
            Guard.ThrowIfParamNotNull(param, "param");

            if (m_comparer.Equals(CurrentValue, newValue))
            {
                return false;
            }

            IDictionary<ITestCanvasNodeId, IInfo> newInfos = GetNewInfos(newValue);
            IList<ITestBluePrintElement> matchingConnectionPoints;
            IInfo newInfo;

            WorkbenchTest.TryGetNodesForCategory(ConnectionPointID, TestFeatureID, out matchingConnectionPoints);

            foreach (ITestBluePrintElement connectionPoint in matchingConnectionPoints)
            {
                // Nodes whose id is missing from the map keep their current info.
                if (newInfos.ContainsKey((ITestCanvasNodeId)connectionPoint.NodeId))
                {
                    newInfo = newInfos[(ITestCanvasNodeId)connectionPoint.NodeId].Clone(); //clone to get a native copy that doesn't have references or inherites some properties from colleagues
                    // Keeping the old ParentId leaves the node under its existing parent, so only
                    // the rest of the info changes.
                    newInfo.ParentId = connectionPoint.Info.ParentId;

                    connectionPoint.Info = newInfo;
                }
            }

            // Returns true even when no node matched an entry.
            return true;
        }

        /// <summary>
        /// Called once per accepted change. Its keys are matched against the node ids of the
        /// feature's nodes under the connection point.
        /// </summary>
        protected abstract IDictionary<ITestCanvasNodeId, IInfo> GetNewInfos(T newValue);

        #endregion

        #region PROPERTIES

        protected ITestBluePrint WorkbenchTest
        {
            get { return OwnerClass.WorkbenchTest; }
        }

        protected TFOutputId ConnectionPointID
        {
            get { return OwnerClass.ConnectionPointID; }
        }

        protected ITestFeatureID TestFeatureID
        {
            get { return m_featureId; }
        }

        #endregion
    }
}
