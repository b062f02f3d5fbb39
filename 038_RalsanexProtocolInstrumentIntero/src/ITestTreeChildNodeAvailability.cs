using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A TestTreeChildNodeAvailability record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("E2186A2D-FE52-5C2A-ABD1-FE4D990FB3B3"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ITestTreeChildNodeAvailability
	{
		[DispId(1)]
		ComTestTreeNodePositionList AvailableNodePosition
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(2)]
		ETestTreeNodeType NodeType
		{
			[DispId(2)]
			get;
		}

		[DispId(3)]
		ComTestTreeNodePositionList UnavailableNodePosition
		{
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(4)]
		ComTestTreeNodePosition MaximumPosition
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
