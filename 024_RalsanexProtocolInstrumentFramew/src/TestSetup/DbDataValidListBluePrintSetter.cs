/*
 * A blueprint setter whose rebuild can also be triggered by a change in the valid list. NeedUpdate
 * reports the list's IsValidListChange flag, so DoSetNewValue rebuilds the nodes even when the
 * value itself is unchanged, and ClearFlag resets the flag after each rebuild.
 */
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// Handles Update of bluePrint node with data from database.
    /// Continious maintenance of possibilitylist position vs. setting test node value 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DbDataValidListBluePrintSetter<T> : DbDataBluePrintSetter<T>
    {
        /// <summary>
        /// The same object is passed to the base as its control data. It is kept here with its
        /// specific type so the flag can be read and reset.
        /// </summary>
        private readonly CtrlDataValidList<T> m_ctrlDataValidList;

        /// <summary>
        /// Enables the none value, which clears the nodes without adding new ones.
        /// </summary>
        public DbDataValidListBluePrintSetter(CtrlTestFeatureSetup ownerClass,
                                                CtrlDataValidList<T> ctrlDataValidList,
                                                ITestFeatureID featureId,
                                                IDbObjectID objectId,
                                                BluePrintNodeType nodeType,
                                                IWorkContext workContext,
                                                T noneValue,
                                                LocalDataUpdateDelegate localDataUpdateDelegate)
            : base(ownerClass, ctrlDataValidList, featureId, objectId, nodeType, workContext, noneValue, localDataUpdateDelegate)
        {
            m_ctrlDataValidList = ctrlDataValidList;
        }

        /// <summary>
        /// Without a none value, every value with recorded positions adds nodes.
        /// </summary>
        public DbDataValidListBluePrintSetter(CtrlTestFeatureSetup ownerClass,
                                                CtrlDataValidList<T> ctrlDataValidList,
                                                ITestFeatureID featureId,
                                                IDbObjectID objectId,
                                                BluePrintNodeType nodeType,
                                                IWorkContext workContext,
                                                LocalDataUpdateDelegate localDataUpdateDelegate)
            : base(ownerClass, ctrlDataValidList, featureId, objectId, nodeType, workContext, localDataUpdateDelegate)

        {
            m_ctrlDataValidList = ctrlDataValidList;
        }

        protected override bool NeedUpdate
        {
            // While this is true, the early return in DoSetNewValue does not apply.
            get { return this.m_ctrlDataValidList.IsValidListChange; }
        }

        protected override void ClearFlag()
        {
            // Resetting the flag lets a later set of the same value skip the rebuild again,
            // provided the other conditions still hold.
            m_ctrlDataValidList.IsValidListChange = false;
        }
    }
}
