/*
 * Declares a COM collection of test modes that managed code can index by position, count, or walk
 * with foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralsanex;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("2827AF2E-50A5-40CF-8BD4-A163DDE9CBD5")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType((short) (TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
	[ComImport]
	public interface ITestModeList : System.Collections.IEnumerable
	{
		#region IEnumerable Members
		/// <summary>
		/// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the returned IEnumVARIANT as an
		/// IEnumerator, and new hides IEnumerable's method so that foreach calls this one.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		#endregion

		[System.Runtime.InteropServices.DispId(1)]
		int Count { get; }

		/// <summary>
		/// DispId 0 makes the indexer the COM default member, and IndexerName exposes it under the
		/// name Item.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		int this[[System.Runtime.InteropServices.In] int Index]
		{
			[System.Runtime.InteropServices.DispId(0)]
			get;
		}
	}
}
