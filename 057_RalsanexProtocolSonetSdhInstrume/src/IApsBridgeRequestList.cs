/*
 * Imports a COM list of APS bridge request codes as int values, declared in the same member order
 * as IApsArchitectureList: indexer, Count, then GetEnumerator. For early-bound calls that order
 * fixes the vtable slots, so it must match the server's interface, while the DispIds serve
 * late-bound calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'IApsBridgeRequestList'
	//========================
	[Guid("99C47354-9938-4CBB-AF50-36F72E30E79F")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation|TypeLibTypeFlags.FDual)]
	public interface IApsBridgeRequestList : IEnumerable
	{
		[DispId(0)]
		int this [ [In] int Index] {[MethodImpl(MethodImplOptions.InternalCall)][DispId(0)]get;}
		[DispId(1)]
		int Count {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]get;}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
	//========================
	#endregion
}
