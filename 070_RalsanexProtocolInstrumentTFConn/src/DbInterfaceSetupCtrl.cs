/*
 * Controls which interface type a test feature's setup uses. Setting InterfaceSelection goes
 * through a blueprint setter, which receives the value together with the one node ID the interface
 * factory maps it to. Reading InterfaceSelection returns the value stored on the underlying
 * DbInterfaceSetup. Auto-complete limits the valid-list control's choices to the interface types
 * found in the possibility array and selects the first one. Applying another setup or a map of
 * values copies its selection through the same setter.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class DbInterfaceSetupCtrl : CtrlTestFeatureSetup, IDbInterfaceSetupCtrl
    {
		private readonly IInterfaceFactory m_testFeatureFactory;
		private readonly IDbDataBluePrintSetter<InterfaceType> m_interfaceDbDataBluePrintSetter;
		/// <summary>
		/// Assigned only by DoAutoComplete and read by AutoCompleteInterface right after, so it
		/// holds the most recent auto-complete input.
		/// </summary>
		private IList<IList<ITestCanvasNodeId>> m_possibilityArray;
		private readonly CtrlDataValidList<InterfaceType> m_interfaceCtrlDataValidList;

		public DbInterfaceSetupCtrl(IInterfaceFactory testFeatureFactory, ITestFeature testFeature, IWorkContext workContext)
			: base(testFeature, workContext)
		{
			Guard.ThrowIfParamNull(testFeatureFactory, "testFeatureFactory");

			m_testFeatureFactory = testFeatureFactory;

			// Wraps the stored InterfaceSelection data so its list of available values can be
			// narrowed.
			m_interfaceCtrlDataValidList = new CtrlDataValidList<InterfaceType>(InterfaceSetup.InterfaceSelection);
			m_interfaceDbDataBluePrintSetter = new DbDataValidListBluePrintSetter<InterfaceType>(
				this, 
				m_interfaceCtrlDataValidList, 
				m_testFeatureFactory.TestFeatureId, 
				ObjectData.Attributes.ID,
				BluePrintNodeType.Body,
				workContext,
				null);

			// Registers the valid-list control so its data state gets the default state handling.
			StateControlHelper.RegisterDataStateCtrlWithDefaultStateHandling(new List<ICtrlDataState>{m_interfaceCtrlDataValidList});
		}
		public InterfaceType InterfaceSelection
		{
			get
			{
				return InterfaceSetup.InterfaceSelection.Value;
			}
			set
			{
				// The map has one entry, the node ID for the new value, with null info.
				var mapOfNodes = new Dictionary<ITestCanvasNodeId, IInfo>();
				mapOfNodes.Add(m_testFeatureFactory.NodeId(value), null);
				m_interfaceDbDataBluePrintSetter.SetNewValue(value, mapOfNodes);
			}
		}

		protected override void DoApplyTest(CtrlTestFeatureSetup testFeatureSetupToApply)
		{
			// A direct cast, so applying a setup of another type throws InvalidCastException.
			var instSetup = (DbInterfaceSetupCtrl)testFeatureSetupToApply;
			InterfaceSelection = instSetup.InterfaceSelection;
		}

		protected override void DoAutoComplete(IPossibilityArray possibilityArray)
		{
			m_possibilityArray = possibilityArray.GetValidSetOfValueForCategory(m_testFeatureFactory.TestFeatureId);
			AutoCompleteInterface();
		}

		public override void UpdateValue(Dictionary<IDbObjectID, IDbObject> mapOfValueToApply)
		{
			// The dictionary indexer throws KeyNotFoundException if the map has no entry for this
			// controller's object ID.
			var objValue = (IDbInterfaceSetup)mapOfValueToApply[ObjectData.Attributes.ID];
			InterfaceSelection = objValue.InterfaceSelection.Value;
		}

		#region private

		private DbInterfaceSetup InterfaceSetup
		{
			get
			{
				return (DbInterfaceSetup)ObjectData.Object;
			}
		}

		private void AutoCompleteInterface()
		{
			IList<InterfaceType> listOfInterface = new List<InterfaceType>();
			// Only the first node ID of each possibility is used, and duplicates are dropped while
			// first-seen order is kept. For example, first nodes of types A, B, A give the list
			// [A, B].
			foreach (var possibility in m_possibilityArray)
			{
				if (!listOfInterface.Contains(((InterfaceTestCanvasNodeId)possibility[0]).Type))
				{
					listOfInterface.Add(((InterfaceTestCanvasNodeId)possibility[0]).Type);
				}
			}
			m_interfaceCtrlDataValidList.AvailableList = listOfInterface;
			
			// Assumes at least one possibility and selects the type of the first one, which is
			// also the first entry of the list just built.
			InterfaceSelection = ((InterfaceTestCanvasNodeId)m_possibilityArray[0][0]).Type;
		}

		#endregion
	}
}
