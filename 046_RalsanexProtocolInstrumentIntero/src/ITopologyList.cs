/*
 * Declares a COM collection of topologies that can be enumerated, indexed by position or counted,
 * with each item an integer.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("1C525ED9-DF52-4E7E-B28E-9ED54075B645")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType((short) (TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
	[ComImport]
	public interface ITopologyList : System.Collections.IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		new IEnumerator GetEnumerator();

	
		/// <summary>
		/// DispId 0 makes the indexer the default member. It is declared before Count, the reverse
		/// of ITestModeList, and that order sets the vtable slots, so the two must not be swapped.
		/// </summary>
		[DispId(0)]
		int this[[MarshalAs(UnmanagedType.I4), In] int Index] { 
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get; 
		}

		[DispId(1)]
		int Count {
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
	}
}
