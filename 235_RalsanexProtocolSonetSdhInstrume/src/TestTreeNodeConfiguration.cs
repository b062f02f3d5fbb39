/*
 * Wraps a COM test tree node configuration object so managed callers can add, move and remove
 * child nodes and read its children, node information and parent. Every member forwards to the one
 * COM object given to the internal constructor. Members that return nodes or lists wrap the COM
 * result in a new managed object on each call. Deriving from MarshalByRefObject lets other
 * application domains call it by reference. The script recorder's Recordable attribute marks
 * AddChild as recordable and the lifetime and GetType members as not.
 */
using System;

using Ralsanex.Protocol.Services.Script.Recorder;
using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class TestTreeNodeConfiguration : System.MarshalByRefObject, RalsanexInterop.ComTestTreeNodeConfiguration
	{
		#region Public methods

		[Recordable(true)]
		public RalsanexInterop.ComTestTreeNodeConfiguration AddChild(RalsanexInterop.ETestTreeNodeType nodeType, int nodePositionFirstLevelNumber, int nodePositionSecondLevelNumber, int nodePositionThirdLevelNumber, int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
		{
			// GetWrapper always allocates, so two calls that reach the same COM node give two
			// distinct wrapper objects.
			return GetWrapper(comObject.AddChild(nodeType, nodePositionFirstLevelNumber, nodePositionSecondLevelNumber, nodePositionThirdLevelNumber, nodePositionFourthLevelNumber, nodePositionFifthLevelNumber));
		}

		public void ModifyNodePosition(int nodePositionFirstLevelNumber, int nodePositionSecondLevelNumber, int nodePositionThirdLevelNumber, int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
		{
			comObject.ModifyNodePosition(nodePositionFirstLevelNumber, nodePositionSecondLevelNumber, nodePositionThirdLevelNumber, nodePositionFourthLevelNumber, nodePositionFifthLevelNumber);
		}

		public void RemoveChild(RalsanexInterop.ETestTreeNodeType nodeType, int nodePositionFirstLevelNumber, int nodePositionSecondLevelNumber, int nodePositionThirdLevelNumber, int nodePositionFourthLevelNumber, int nodePositionFifthLevelNumber)
		{
			comObject.RemoveChild(nodeType, nodePositionFirstLevelNumber, nodePositionSecondLevelNumber, nodePositionThirdLevelNumber, nodePositionFourthLevelNumber, nodePositionFifthLevelNumber);
		}

		#endregion Public methods

		#region Public properties

		public RalsanexInterop.ComTestTreeNodeConfigurationList ActiveChildren
		{
			get
			{
				// Each read copies all active children into a new list and releases the COM list,
				// so the result is a fixed-size snapshot that later AddChild or RemoveChild calls
				// do not resize.
				return new TestTreeNodeConfigurationList((RalsanexInterop.ITestTreeNodeConfigurationList)comObject.ActiveChildren);
			}
		}

		public RalsanexInterop.ComTestTreeChildNodeAvailabilityList AvailableChildren
		{
			get
			{
				return new TestTreeChildNodeAvailabilityList((RalsanexInterop.ITestTreeChildNodeAvailabilityList)comObject.AvailableChildren);
			}
		}

		[Recordable(false)]
		public override object InitializeLifetimeService()
		{
			return base.InitializeLifetimeService();
		}

		[Recordable(false)]
		public new System.Type GetType()
		{
			return base.GetType();
		}

		public RalsanexInterop.ComTestTreeNodeInformation NodeInformation
		{
			get
			{
				return new TestTreeNodeInformation((RalsanexInterop.ITestTreeNodeInformation)comObject.NodeInformation);
			}
		}

		public RalsanexInterop.ComTestTreeNodeConfiguration Parent
		{
			get
			{
				// A null parent from the COM object still yields a wrapper, holding null, because
				// GetWrapper does not check its argument.
				return GetWrapper(comObject.Parent);
			}
		}

		#endregion Public properties

		#region Internal methods

		internal TestTreeNodeConfiguration(RalsanexInterop.ITestTreeNodeConfiguration comObject)
		{
			this.comObject = comObject;
		}

		internal static TestTreeNodeConfiguration GetWrapper(RalsanexInterop.ITestTreeNodeConfiguration comObject)
		{
			return new TestTreeNodeConfiguration(comObject);
		}

		#endregion Internal methods

		#region Private fields

		/// <summary>
		/// The COM node that every member forwards to, set once by the constructor.
		/// </summary>
		RalsanexInterop.ITestTreeNodeConfiguration comObject;

		internal static readonly object comDataWrapperKey = new object();

		#endregion Private fields
	}
}
