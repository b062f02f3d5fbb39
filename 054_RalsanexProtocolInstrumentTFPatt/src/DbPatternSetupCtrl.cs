/*
 * Keeps a test feature's blueprint in step with the selected pattern type. When the selection
 * changes, it swaps the connection-point node under the upstream point. Callers push state through
 * the write-only NumLanes and CurrentPatternType setters before the base class runs the apply or
 * auto-complete hooks. Both hooks rebuild the blueprint from that state. Auto-complete also
 * refreshes test-app presence afterward. For BertController only, the controller node gets one
 * termination node per lane, so the lane count has to be set first.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public class DbPatternSetupCtrl : CtrlTestFeatureSetup, IDbPatternSetupCtrl
	{
		#region Constructors

		/// <summary>
		/// The factory is checked for null here. testFeature is handed to the base class and also
		/// kept in this class, where UpdateBlueprint uses its TestFeatureId.
		/// </summary>
		public DbPatternSetupCtrl(IPatternFactory testFeatureFactory, ITestFeature testFeature, IWorkContext workContext)
			: base(testFeature, workContext)
		{
			Guard.ThrowIfParamNull(testFeatureFactory, "testFeatureFactory");

			m_testFeatureFactory = testFeatureFactory;
		    m_testFeature = testFeature;
		}

		#endregion

        #region Properties

        /// <summary>
        /// This value is read only when a BertController node is created. Changing it later has no
        /// effect on lanes that were already added.
        /// </summary>
        public int NumLanes 
        { 
            set 
            { 
                m_numLanes = value; 
            } 
        }

        public PatternType CurrentPatternType { set { m_currentPatternType = value; } }

        #endregion

        #region Controller

        /// <summary>
        /// The blueprint is rebuilt from the pattern type and lane count stored through the
        /// setters.
        /// </summary>
        protected override void DoApplyTest(CtrlTestFeatureSetup testFeatureSetupToApply)
		{
            UpdateBlueprint();
		}

        protected override void DoAutoComplete(IPossibilityArray possibilityArray)
        {
            // The blueprint has to be updated before test-app presence is refreshed, because that
            // refresh is based on the updated blueprint.
            UpdateBlueprint();

            //Update test apps based on updated blueprint
            UpdateTestAppsPresence();
        }

        #endregion

        public override void UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply)
        {
            
        }

        private void AddLanes()
        {
            // Lane indices run from 0 to m_numLanes - 1, so a count of 4 adds lanes 0, 1, 2 and 3.
            // A count of zero or less adds none. Every lane is a Termination node attached to the
            // current ConnectionPoint.
            for (int i = 0; i < m_numLanes; i++)
            {
                AddTestBluePrintNode(ConnectionPoint, m_testFeatureFactory.LaneNodeId(i),
                                     null, ConnectionPointID, BluePrintNodeType.Termination, false);
            }
        }

        private void UpdateBlueprint()
        {
            IList<ITestBluePrintElement> children;

            // children lists the nodes already filed under ConnectionPointID for this test
            // feature. An empty list means no connection-point node has been built yet.
            WorkbenchTest.TryGetNodesForCategory(ConnectionPointID, m_testFeature.TestFeatureId, out children);

            // A node is rebuilt only when none exists or when the existing node's
            // PatternTestCanvasNodeId type differs from the selected type. Re-selecting the same
            // type keeps the current node and its lanes. Values with no case here change nothing.
            switch (m_currentPatternType)
            {
                case PatternType.BertController:
                    if (children.Count == 0 ||
                        ((PatternTestCanvasNodeId) ConnectionPoint.NodeId).Type != PatternType.BertController)
                    {
                        // The old node is removed only when one exists, and before the new one is
                        // added. ConnectionPoint is then reassigned to the new node.
                        if(children.Count >0)  RemoveTestBluePrintNode(ConnectionPoint);

                        // Unlike the other two cases, the controller is added as a Body node, and
                        // lanes are then attached beneath it.
                        ConnectionPoint = AddTestBluePrintNode(UpStreamConnectionPoint,
                            m_testFeatureFactory.NodeId(PatternType.BertController), null, ConnectionPointID,
                            BluePrintNodeType.Body, true);
                        AddLanes();
                    }
                    break;

                case PatternType.BertTelecom:
                     if (children.Count == 0 ||
                        ((PatternTestCanvasNodeId)ConnectionPoint.NodeId).Type != PatternType.BertTelecom)
                    {
                        if(children.Count >0)  RemoveTestBluePrintNode(ConnectionPoint);
                
                        // BertTelecom is added as a single Termination node, with no lanes.
                        ConnectionPoint = AddTestBluePrintNode(UpStreamConnectionPoint, m_testFeatureFactory.NodeId(PatternType.BertTelecom), null, ConnectionPointID, BluePrintNodeType.Termination, true);
                    }
                    break;

                case PatternType.BertDatacom:
                    if (children.Count == 0 ||
                        ((PatternTestCanvasNodeId)ConnectionPoint.NodeId).Type != PatternType.BertDatacom)
                    {
                        if(children.Count >0)  RemoveTestBluePrintNode(ConnectionPoint);
                        ConnectionPoint = AddTestBluePrintNode(UpStreamConnectionPoint, m_testFeatureFactory.NodeId(PatternType.BertDatacom), null, ConnectionPointID, BluePrintNodeType.Termination, true);
                    }
                    break;
            }

        }

		#region Fields

        private readonly IPatternFactory m_testFeatureFactory;
        private int m_numLanes;
        private PatternType m_currentPatternType;
	    private ITestFeature m_testFeature;

		#endregion


	}
}
