/*
 * Tracks the blueprint nodes a test feature has added to the workbench test, and includes or
 * excludes the feature's test applications to match those nodes. Subclasses call
 * AddTestBluePrintNode and RemoveTestBluePrintNode, which update the workbench, the local node
 * list and the selected-possibility list together. Before ApplyTest or AutoComplete hand over to
 * the subclass, local nodes the workbench no longer has are dropped and their apps excluded.
 * SetTestConstructionService must be called before anything that reads WorkbenchTest or
 * AppliedTest. Change notifications to the registered handler are held back while auto-completion
 * runs.
 */
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
	public abstract class CtrlTestFeatureSetup : ActivatableCtrlBase, ICtrlTestFeatureSetup, ICtrlTestFeatureSetupFwk, ITestSetupElement
	{
		readonly ITestFeatureFwk m_testFeature;
		readonly IStateControlHelper m_stateControlHelper;
		
		/// <summary>
		/// Every node this feature has added and not yet removed; m_selectedPossibilityNodes holds
		/// the ones among them that belong to the selected possibility.
		/// </summary>
		readonly List<ITestBluePrintElement> m_nodes = new List<ITestBluePrintElement>();
		readonly List<ITestBluePrintElement> m_selectedPossibilityNodes = new List<ITestBluePrintElement>();

		ITestConstructionService m_testConstructionService;
		/// <summary>
		/// Holds the first handler registered; later registrations are ignored.
		/// </summary>
		ITSElementChangeNotificationHandler m_registeredHandler;
		ITestBluePrintElement m_connectionPoint;

		protected CtrlTestFeatureSetup(ITestFeature testFeature, IWorkContext workContext)
		{
			Guard.ThrowIfParamNull(testFeature, "ITestFeatureFwk");

			m_testFeature = (ITestFeatureFwk)testFeature;

			// ObjectData reads m_testFeature, so it must be assigned first; when the feature has
			// no data, StateControlHelper stays null.
			if(ObjectData != null)
			{
				m_stateControlHelper =
				   new StateControlHelper(
					   new StateHandleObject(
						   ObjectData, ObjectState.Editable, ObjectState.Readonly, ObjectState.Editable), 
						   workContext);
			}
		}

		#region Handle different BluePrint instances

		/// <summary>
		/// Nodes are collected first and removed in a second loop, because removing from m_nodes
		/// while iterating it would throw InvalidOperationException.
		/// </summary>
		void SynchronizeLocalNodesToBluePrint()
		{
			var removedNodes = new List<ITestBluePrintElement>();
			foreach (var localElement in m_nodes)
			{
				// A node counts as gone when the workbench test has no equivalent element for it.
				if (WorkbenchTest.GetEquivalentElement(localElement) == null)
				{
					removedNodes.Add(localElement);
				}
			}

			foreach (var removedNode in removedNodes)
			{
				ExcludeTestAppsInNode(removedNode);
				m_nodes.Remove(removedNode);
				m_selectedPossibilityNodes.Remove(removedNode);
			}
		}

		void IncludeTestAppsInNode(ITestBluePrintComponent addedNode)
		{
			foreach (TestAppNodeDependencyInfo testAppNodeDependencyInfo in addedNode.AssociatedTestAppInfoList)
			{
				// Only usable apps are included; apps marked unusable are left as they are.
				if (testAppNodeDependencyInfo.TestAppUsable)
				{
					((TestFeature)m_testFeature).AppContainer.IncludeApplicationInTest(testAppNodeDependencyInfo.TestApp.Name, testAppNodeDependencyInfo.TestApp.Instance);
				}
			}
		}
		void ExcludeTestAppsInNode(ITestBluePrintElement removedNode)
		{
			foreach (TestAppNodeDependencyInfo testAppNodeDependencyInfo in ((ITestBluePrintComponent)removedNode).AssociatedTestAppInfoList)
			{
				if (testAppNodeDependencyInfo.TestAppUsable)
				{					
					((TestFeature)m_testFeature).AppContainer.ExcludeApplicationFromTest(testAppNodeDependencyInfo.TestApp.Name, testAppNodeDependencyInfo.TestApp.Instance);
				}
			}
		}

		#endregion

		#region Implementation of ITestSetupElement

		void ITestSetupElement.RegisterNotificationHandler(ITSElementChangeNotificationHandler handler)
		{
			if( m_registeredHandler == null )
				m_registeredHandler = handler;
		}

		void ITestSetupElement.ApplyTest(ITestSetupElement testSetupElement)
		{
			// The argument must be a CtrlTestFeatureSetup, or the cast throws.
			var remoteCtrl = (CtrlTestFeatureSetup)testSetupElement;
			SynchronizeLocalNodesToBluePrint();
			DoApplyTest(remoteCtrl);
		}

		void ITestSetupElement.AutoComplete(IPossibilityArray possibilityArray)
		{
			SynchronizeLocalNodesToBluePrint();
			// The flag makes NotifyTestSetupHandler do nothing while DoAutoComplete runs.
			IsAutoCompleting = true;
			DoAutoComplete(possibilityArray);
			IsAutoCompleting = false;
		}

		protected abstract void DoApplyTest(CtrlTestFeatureSetup testFeatureSetupToApply);

		protected abstract void DoAutoComplete(IPossibilityArray possibilityArray);

		public abstract void UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply);

		IList<ITestCanvasNodeId> ITestSetupElement.SelectedPossibility
		{
			get 
			{ 
				// A new list of IDs is built on each read, in the order the nodes were selected.
				var ids = new List<ITestCanvasNodeId>();
				foreach (ITestBluePrintElement selectedPossibilityNode in m_selectedPossibilityNodes)
				{
					ids.Add(selectedPossibilityNode.NodeId);
				}
				return ids;
			}
		}

		ITestBluePrintElement ITestSetupElement.ConnectionPoint
		{
			get { return m_connectionPoint; }
		}

		#endregion

		#region Implementation of ICtrlTestFeatureSetupFwk

		/// <summary>
		/// Nodes already gone from the workbench test are skipped but still dropped from the list;
		/// the selected-possibility list is cleared with it.
		/// </summary>
		void ICtrlTestFeatureSetupFwk.RemoveNodes()
		{
			foreach(var node in m_nodes)
			{
				ExcludeTestAppsInNode(node);
				// Apps are excluded for every node, whether or not it is still in the workbench.
				if(WorkbenchTest.IsInTest(node)) WorkbenchTest.RemoveNode(node);
			}
			m_nodes.Clear();
			m_selectedPossibilityNodes.Clear();
		}

		void ICtrlTestFeatureSetupFwk.SetTestConstructionService(ITestConstructionService testConstructionService)
		{
			m_testConstructionService = testConstructionService;
		}

		#endregion

		protected internal void NotifyTestSetupHandler()
		{
			if (m_registeredHandler!= null && !IsAutoCompleting)
				m_registeredHandler.NotifyTSElement(this);
		}

		internal bool IsUpdatingLocalData { get; set; }

		bool IsAutoCompleting { get; set; }

		protected internal ITestBluePrint WorkbenchTest
		{
			get { return m_testConstructionService.WorkbenchTest; }
		}

		internal ITestBluePrint AppliedTest
		{
			get { return m_testConstructionService.AppliedTest; }
		}

		protected internal ITestBluePrintElement ConnectionPoint
		{
			get
			{
				return m_connectionPoint;
			}
			set 
			{
				// Null clears the connection point; a non-null element must carry this feature's
				// own output ID.
				if (value != null && value.TFOutputId != m_testFeature.ID)
					Guard.Throw(new System.ArgumentException("Miss match between id associated with the same TestFeature"));

				m_connectionPoint = value;
			}
		}
		protected internal TFOutputId ConnectionPointID
		{
			get
			{ 
				return m_testFeature.ID; 
			}
		}
		protected internal ITestBluePrintElement UpStreamConnectionPoint
		{
			get
			{
				return m_testFeature.UpstreamConnectionPoint;
			}
		}
		protected IAttributedDbObject ObjectData
		{
			get { return m_testFeature.Data; }
		}
		protected internal ITestBluePrintElement AddTestBluePrintNode(ITestBluePrintElement parentOfNewNode, ITestCanvasNodeId newNodeId, IInfo info, TFOutputId outputId, BluePrintNodeType nodeType, bool isPartOfSelectedPossibility)
		{
			// A null parent makes the node a root; AddRoot takes no node type, so nodeType is only
			// used for child nodes.
			var newNode =
				(ITestBluePrintComponent)
				(parentOfNewNode != null ?
				 WorkbenchTest.AddNode(parentOfNewNode, newNodeId, info, outputId, nodeType, m_testFeature) :
				 WorkbenchTest.AddRoot(newNodeId, info, outputId, m_testFeature));

			// The dependency list is attached before IncludeTestAppsInNode, which reads it to
			// decide which apps to include.
			newNode.AssociatedTestAppInfoList = m_testFeature.GetTestAppNodeDependencyList(newNodeId);
			IncludeTestAppsInNode(newNode);

			m_nodes.Add(newNode);
			if (isPartOfSelectedPossibility)
			{
				m_selectedPossibilityNodes.Add(newNode);
			}

			return newNode;
		}

		protected internal void RemoveTestBluePrintNode(ITestBluePrintElement nodeToRemove)
		{
			// Apps are excluded while the node is still known; the final synchronise also drops
			// any other local node that no longer has an equivalent in the workbench.
			ExcludeTestAppsInNode(nodeToRemove);
			m_nodes.Remove(nodeToRemove);
			m_selectedPossibilityNodes.Remove(nodeToRemove);
			WorkbenchTest.RemoveNode(nodeToRemove);
			SynchronizeLocalNodesToBluePrint();
		}

	    protected int InstanceOnInputID
		{
			get { return m_testFeature.InstanceOnInputID; }
		}

		public IStateControlHelper StateControlHelper
		{
			get { return m_stateControlHelper; }
		}

		/// <summary>
		/// Returns the live list, so changes made by callers alter this object's selection.
		/// </summary>
		public IList<ITestBluePrintElement> SelectedPossibilityNodes
		{
			get
			{
				return m_selectedPossibilityNodes;
			}
		}

		/// <summary>
		/// Brings each node's apps in line with their usability: usable but inactive apps are
		/// included, and unusable but active ones are excluded.
		/// </summary>
		protected void UpdateTestAppsPresence()
		{
            foreach (ITestBluePrintElement testBluePrintElement in m_nodes)
            {
                foreach (TestAppNodeDependencyInfo testAppNodeDependencyInfo in ((ITestBluePrintComponent)testBluePrintElement).AssociatedTestAppInfoList)
                {
                    ITestAppContainer ctrlTestAppContainerCommon = ((TestFeature)m_testFeature).AppContainer;
                    
                    // Usable and not active: included, and its objects are indexed only when the
                    // feature has an instrument.
                    if (testAppNodeDependencyInfo.TestAppUsable && ((TestAppContainer)ctrlTestAppContainerCommon).GetActiveApplication(testAppNodeDependencyInfo.TestApp.Name) == null )
                    {
                        ctrlTestAppContainerCommon.IncludeApplicationInTest(testAppNodeDependencyInfo.TestApp.Name, testAppNodeDependencyInfo.TestApp.Instance);
                        if (m_testFeature.Instrument != null)
                        {
                            ctrlTestAppContainerCommon.AddObjectsToIndexer(testAppNodeDependencyInfo.TestApp.Name, testAppNodeDependencyInfo.TestApp.Instance);
                        }
                    }

                    // Unusable yet active: its objects leave the indexer before the app is
                    // excluded, the reverse of the include order.
                    if (!testAppNodeDependencyInfo.TestAppUsable && ((TestAppContainer)ctrlTestAppContainerCommon).GetActiveApplication(testAppNodeDependencyInfo.TestApp.Name) != null)
                    {
                        if (m_testFeature.Instrument != null)
                        {
                            ctrlTestAppContainerCommon.RemoveObjectsFromIndexer(testAppNodeDependencyInfo.TestApp.Name, testAppNodeDependencyInfo.TestApp.Instance);
                        }
                        
                        ctrlTestAppContainerCommon.ExcludeApplicationFromTest(testAppNodeDependencyInfo.TestApp.Name, testAppNodeDependencyInfo.TestApp.Instance);
                    }
                }
            }
		}
	}
}
