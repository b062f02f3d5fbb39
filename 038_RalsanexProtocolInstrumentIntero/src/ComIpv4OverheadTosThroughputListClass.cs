/*
 * Wraps a COM list of TOS throughput values for IPv4 overhead so .NET code can count, index and
 * iterate it. The indexer yields int. No member has a managed body, and the native class with this
 * Guid serves every call.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("16D3D8A8-A2C0-410A-9460-B7C2D4016DF7")]
	[ComImport]
	public class ComIpv4OverheadTosThroughputListClass : IIpv4OverheadTosThroughputList, ComIpv4OverheadTosThroughputList, IEnumerable
	{
		/// <summary>
		/// Dispatch id -4 is the COM new-enum slot. The custom marshaler turns IEnumVARIANT into an
		/// IEnumerator, which is what lets foreach walk the list.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		public virtual extern IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Item is the default member (dispatch id 0). Each element comes back as int, so callers
		/// need no cast.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
