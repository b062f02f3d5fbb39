/*
 * Adds or removes one test blueprint node for a feature according to an enabled flag. Enable and
 * Disable only set the flag. The blueprint changes when DoApplyTest or DoAutoComplete runs, since
 * both of them call UpdateBlueprint.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public class DbSingleNodeSetupCtrl : CtrlTestFeatureSetup, IDbSingleNodeSetupCtrl
    {
        private readonly ITestCanvasNodeId m_featureNodeId;
        private readonly ITestFeatureID m_testFeatureId;
        private readonly BluePrintNodeType m_nodeType;
        /// <summary>
        /// Starts true, so the first apply or auto-complete adds the node unless Disable was called
        /// before.
        /// </summary>
        private bool m_enabled = true;

        public DbSingleNodeSetupCtrl(ITestCanvasNodeId featureNodeId, ITestFeatureID testFeatureId, ITestFeature testFeature, BluePrintNodeType nodeType, IWorkContext workContext)
            : base(testFeature, workContext)
        {
            m_featureNodeId = featureNodeId;
            m_testFeatureId = testFeatureId;
            m_nodeType = nodeType;
        }

        protected override void DoApplyTest(CtrlTestFeatureSetup testFeatureSetupToApply)
        {
            UpdateBlueprint();
        }

        protected override void DoAutoComplete(IPossibilityArray possibilityArray)
        {
            UpdateBlueprint();
        }

        public override void UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply)
        {
        }

        private void UpdateBlueprint()
        {
            // Enabled: a node is added only when none is found for ConnectionPointID and this
            // feature ID, so repeated calls do not add duplicates.
            if(m_enabled)
            {
                IList<ITestBluePrintElement> blueprintElements;
                if(!WorkbenchTest.TryGetNodesForCategory(ConnectionPointID, m_testFeatureId, out blueprintElements))
                {
                    // The returned node becomes ConnectionPoint, which the disabled branch later
                    // sets back to null.
                    ConnectionPoint = AddTestBluePrintNode(UpStreamConnectionPoint, m_featureNodeId, null, ConnectionPointID, m_nodeType, false);
                }
            }
            else
            {
                IList<ITestBluePrintElement> blueprintElements;
                // Disabled: only the first element returned is removed, and ConnectionPoint is
                // cleared. If no node exists, nothing changes.
                if(WorkbenchTest.TryGetNodesForCategory(ConnectionPointID, m_testFeatureId, out blueprintElements))
                {
                    RemoveTestBluePrintNode(blueprintElements[0]);
                    ConnectionPoint = null;
                }
            }
        }

        public void Enable()
        {
            m_enabled = true;
        }

        public void Disable()
        {
            m_enabled = false;
        }

        public bool IsEnabled
        {
            get { return m_enabled; }
        }
    }
}
