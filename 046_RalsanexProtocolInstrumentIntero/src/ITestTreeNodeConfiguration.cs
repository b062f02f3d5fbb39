/*
 * Declares the COM dual interface for one node of a test tree, through which callers add, remove
 * and reposition child nodes and read a node's information, children and parent. Every call takes
 * a node direction. The add, remove and move calls locate a node by five level numbers, one for
 * each depth of the position. Enums and numbers all cross as 32-bit I4 values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralsanex;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("7119DF28-EE03-4229-933F-CEA6240F820D")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
	[ComImport]
	public interface ITestTreeNodeConfiguration
	{
		/// <summary>
		/// Returns a node configuration interface, which a caller can use for further AddChild
		/// calls down the tree.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComTestTreeNodeConfiguration AddChild(
			[In, MarshalAs(UnmanagedType.I4)] ETestTreeNodeType NodeType,
			[In, MarshalAs(UnmanagedType.I4)] ETestTreeNodeDirection nodeDirection,
			[In, MarshalAs(UnmanagedType.I4)] int nodePositionFirstLevelNumber,
			[In, MarshalAs(UnmanagedType.I4)] int nodePositionSecondLevelNumber,
			[In, MarshalAs(UnmanagedType.I4)] int nodePositionThirdLevelNumber,
			[In, MarshalAs(UnmanagedType.I4)] int nodePositionFourthLevelNumber,
			[In, MarshalAs(UnmanagedType.I4)] int nodePositionFifthLevelNumber);

		/// <summary>
		/// RemoveChild takes the same type, direction and five-level position arguments as
		/// AddChild, so one set of values can drive both calls.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RemoveChild([In, MarshalAs(UnmanagedType.I4)] ETestTreeNodeType NodeType, [In, MarshalAs(UnmanagedType.I4)] ETestTreeNodeDirection nodeDirection, [In, MarshalAs(UnmanagedType.I4)] int nodePositionFirstLevelNumber, [In, MarshalAs(UnmanagedType.I4)] int nodePositionSecondLevelNumber, [In, MarshalAs(UnmanagedType.I4)] int nodePositionThirdLevelNumber, [In, MarshalAs(UnmanagedType.I4)] int nodePositionFourthLevelNumber, [In, MarshalAs(UnmanagedType.I4)] int nodePositionFifthLevelNumber);

		/// <summary>
		/// ModifyNodePosition omits the node type and takes only a direction and the five level
		/// numbers.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ModifyNodePosition([In, MarshalAs(UnmanagedType.I4)] ETestTreeNodeDirection nodeDirection, [In, MarshalAs(UnmanagedType.I4)] int nodePositionFirstLevelNumber, [In, MarshalAs(UnmanagedType.I4)] int nodePositionSecondLevelNumber, [In, MarshalAs(UnmanagedType.I4)] int nodePositionThirdLevelNumber, [In, MarshalAs(UnmanagedType.I4)] int nodePositionFourthLevelNumber, [In, MarshalAs(UnmanagedType.I4)] int nodePositionFifthLevelNumber);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComTestTreeNodeInformation GetNodeInformation([In, MarshalAs(UnmanagedType.I4)] ETestTreeNodeDirection nodeDirection);

		/// <summary>
		/// The active and available child queries return different list types,
		/// ComTestTreeNodeConfigurationList and ComTestTreeChildNodeAvailabilityList, and each is
		/// walked with foreach.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComTestTreeNodeConfigurationList GetActiveChildren([In, MarshalAs(UnmanagedType.I4)] ETestTreeNodeDirection nodeDirection);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComTestTreeChildNodeAvailabilityList GetAvailableChildren([In, MarshalAs(UnmanagedType.I4)] ETestTreeNodeDirection nodeDirection);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComTestTreeNodeConfiguration GetParent([In, MarshalAs(UnmanagedType.I4)] ETestTreeNodeDirection nodeDirection);
	}
}
