/*
 * Lets .NET code edit one node of a test tree held in a COM object, with each extern call
 * forwarded through the node's COM interfaces. Children are addressed by node type, direction and
 * five separate integer position levels. AddChild and GetParent return further node
 * configurations, so a tree is walked or built by chaining calls, starting from the node that
 * GetTestTreeNode on the test configuration returns.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[ComImport]
	[Guid("ed2c67b6-d70b-4baa-8584-543a7efb3ada")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComTestTreeNodeConfigurationClass : ITestTreeNodeConfiguration, ComTestTreeNodeConfiguration
	{
		/// <summary>
		/// The five position numbers travel as separate ints, one per level, not as an array.
		/// RemoveChild takes the same argument list, so callers can keep one set of values for both
		/// calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComTestTreeNodeConfiguration AddChild([In] ETestTreeNodeType NodeType, [In] ETestTreeNodeDirection nodeDirection, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void RemoveChild([In] ETestTreeNodeType NodeType, [In] ETestTreeNodeDirection nodeDirection, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void ModifyNodePosition([In] ETestTreeNodeDirection nodeDirection, [In] int nodePositionFirstLevelNumber, [In] int nodePositionSecondLevelNumber, [In] int nodePositionThirdLevelNumber, [In] int nodePositionFourthLevelNumber, [In] int nodePositionFifthLevelNumber);
		
		/// <summary>
		/// Each query here takes an ETestTreeNodeDirection, so Rx (0), Tx (1) or Both (2) can be
		/// asked for separately.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComTestTreeNodeInformation GetNodeInformation([In] ETestTreeNodeDirection nodeDirection);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComTestTreeNodeConfigurationList GetActiveChildren([In] ETestTreeNodeDirection nodeDirection);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComTestTreeChildNodeAvailabilityList GetAvailableChildren([In] ETestTreeNodeDirection nodeDirection);
		
		/// <summary>
		/// GetParent returns the same interface type as AddChild, so a node reached by walking
		/// upward supports every method in this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComTestTreeNodeConfiguration GetParent([In] ETestTreeNodeDirection nodeDirection);
	}
}
