using System;

using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestManager.Instrument
{
	///<summary>
	///Wrapper of a test tree node configuration COM object.
	///</summary>
	public class TestTreeNodeConfiguration : MarshalByRefObject, ComTestTreeNodeConfiguration
	{
		/// <summary>
		/// Every member forwards to this COM object; the wrapper itself keeps no node state of its
		/// own.
		/// </summary>
		private ITestTreeNodeConfiguration comObject;

		internal TestTreeNodeConfiguration(ITestTreeNodeConfiguration comObject)
		{
			this.comObject = comObject;
		}

		///<summary>Builds a wrapper around a com test tree node configuration object.</summary>
		///<param name="comObject">The com object to wrap.</param>
		internal static TestTreeNodeConfiguration GetWrapper(ITestTreeNodeConfiguration comObject)
		{
			return new TestTreeNodeConfiguration(comObject);
		}

		///<summary>Adds a child node using the default direction.</summary>
		public ComTestTreeNodeConfiguration AddChild(ETestTreeNodeType nodeType, int nodePositionFirstLevelNumber, int nodePositionSecondLevelNumber, int nodePositionThirdLevelNumber, int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
		{
			// Here the default direction is Both, and the other overloads without a direction use
			// the same default.
			return AddChild(nodeType, ETestTreeNodeDirection.TestTreeNodeTypeBoth, nodePositionFirstLevelNumber, nodePositionSecondLevelNumber, nodePositionThirdLevelNumber, nodePositionFourthLevelNumber, nodePositionFifthLevelNumber);
		}

		///<summary>Adds a child node in the given direction.</summary>
		public ComTestTreeNodeConfiguration AddChild(ETestTreeNodeType nodeType, ETestTreeNodeDirection nodeDirection, int nodePositionFirstLevelNumber, int nodePositionSecondLevelNumber, int nodePositionThirdLevelNumber, int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
		{
			// The child returned by COM is wrapped again, so the caller gets a remotable wrapper
			// and never the raw COM object.
			return GetWrapper(comObject.AddChild(nodeType, nodeDirection, nodePositionFirstLevelNumber, nodePositionSecondLevelNumber, nodePositionThirdLevelNumber, nodePositionFourthLevelNumber, nodePositionFifthLevelNumber));
		}

		///<summary>Modifies the node position using the default direction.</summary>
		public void ModifyNodePosition(int nodePositionFirstLevelNumber, int nodePositionSecondLevelNumber, int nodePositionThirdLevelNumber, int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
		{
			ModifyNodePosition(ETestTreeNodeDirection.TestTreeNodeTypeBoth, nodePositionFirstLevelNumber, nodePositionSecondLevelNumber, nodePositionThirdLevelNumber, nodePositionFourthLevelNumber, nodePositionFifthLevelNumber);
		}

		///<summary>Modifies the node position in the given direction.</summary>
		public void ModifyNodePosition(ETestTreeNodeDirection nodeDirection, int nodePositionFirstLevelNumber, int nodePositionSecondLevelNumber, int nodePositionThirdLevelNumber, int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
		{
			comObject.ModifyNodePosition(nodeDirection, nodePositionFirstLevelNumber, nodePositionSecondLevelNumber, nodePositionThirdLevelNumber, nodePositionFourthLevelNumber, nodePositionFifthLevelNumber);
		}

		///<summary>Returns the active children of this node in the given direction.</summary>
		public ComTestTreeNodeConfigurationList GetActiveChildren(ETestTreeNodeDirection testTreeNodeDirection)
		{
			// The COM result is copied into a managed list, and that constructor releases the COM
			// list object.
			return new TestTreeNodeConfigurationList((ITestTreeNodeConfigurationList)comObject.GetActiveChildren(testTreeNodeDirection));
		}

		///<summary>Returns the active children of this node in the default direction.</summary>
		[Obsolete("Use GetActiveChildren(ETestTreeNodeDirection direction)")]
		public ComTestTreeNodeConfigurationList ActiveChildren
		{
			get { return GetActiveChildren(ETestTreeNodeDirection.TestTreeNodeTypeBoth); }
		}

		///<summary>Returns the children that can be added to this node in the given direction.</summary>
		public ComTestTreeChildNodeAvailabilityList GetAvailableChildren(ETestTreeNodeDirection testTreeNodeDirection)
		{
			return new TestTreeChildNodeAvailabilityList((ITestTreeChildNodeAvailabilityList)comObject.GetAvailableChildren(testTreeNodeDirection));
		}

		///<summary>Returns the children that can be added to this node in the default direction.</summary>
		[Obsolete("Use GetAvailableChildren(ETestTreeNodeDirection direction)")]
		public ComTestTreeChildNodeAvailabilityList AvailableChildren
		{
			get { return GetAvailableChildren(ETestTreeNodeDirection.TestTreeNodeTypeBoth); }
		}

		///<summary>Returns the type of this wrapper.</summary>
		public new Type GetType()
		{
			// Declared with "new", so the call binds to this method only when the static type is
			// TestTreeNodeConfiguration; it returns the same type as object.GetType.
			return base.GetType();
		}

		///<summary>Returns the information of this node in the given direction.</summary>
		public ComTestTreeNodeInformation GetNodeInformation(ETestTreeNodeDirection testTreeNodeDirection)
		{
			return new TestTreeNodeInformation((ITestTreeNodeInformation)comObject.GetNodeInformation(testTreeNodeDirection));
		}

		///<summary>Returns the information of this node in the default direction.</summary>
		[Obsolete("Use GetNodeInformation(ETestTreeNodeDirection direction)")]
		public ComTestTreeNodeInformation NodeInformation
		{
			get { return GetNodeInformation(ETestTreeNodeDirection.TestTreeNodeTypeBoth); }
		}

		///<summary>Returns the parent of this node in the given direction.</summary>
		public ComTestTreeNodeConfiguration GetParent(ETestTreeNodeDirection direction)
		{
			return new TestTreeNodeConfiguration(comObject.GetParent(direction));
		}

		///<summary>Returns the parent of this node.</summary>
		public ComTestTreeNodeConfiguration Parent
		{
			// Each read builds a new wrapper, so comparing two reads of Parent by reference gives
			// false.
			get { return new TestTreeNodeConfiguration(comObject.Parent); }
		}

		///<summary>Removes a child node using the default direction.</summary>
		public void RemoveChild(ETestTreeNodeType nodeType, int nodePositionFirstLevelNumber, int nodePositionSecondLevelNumber, int nodePositionThirdLevelNumber, int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
		{
			RemoveChild(nodeType, ETestTreeNodeDirection.TestTreeNodeTypeBoth, nodePositionFirstLevelNumber, nodePositionSecondLevelNumber, nodePositionThirdLevelNumber, nodePositionFourthLevelNumber, nodePositionFifthLevelNumber);
		}

		///<summary>Removes a child node in the given direction.</summary>
		public void RemoveChild(ETestTreeNodeType nodeType, ETestTreeNodeDirection nodeDirection, int nodePositionFirstLevelNumber, int nodePositionSecondLevelNumber, int nodePositionThirdLevelNumber, int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
		{
			comObject.RemoveChild(nodeType, nodeDirection, nodePositionFirstLevelNumber, nodePositionSecondLevelNumber, nodePositionThirdLevelNumber, nodePositionFourthLevelNumber, nodePositionFifthLevelNumber);
		}
	}
}
