/*
 * Declares a COM dual interface for a test tree node's information; its one member returns the
 * node's position for a given direction.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralsanex;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("92A68102-0717-41B3-ABBE-08D77CF3DF71")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType((short) (TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
	[ComImport]
	public interface ITestTreeNodeInformation
	{
		/// <summary>
		/// The direction enum crosses as a 32-bit value, and the position comes back as an
		/// interface pointer.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComTestTreeNodePosition GetNodePosition([In, MarshalAs(UnmanagedType.I4)] ETestTreeNodeDirection nodeDirection);
	}
}
