/*
 * Wraps a COM list of IPv4 addresses so .NET code can index, count and enumerate it. The indexer
 * returns object, so callers must cast each address to the type they expect. The native class
 * named by the Guid implements every extern member.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("C6926439-B0EB-4F72-882B-862E0D190A81")]
	[ComImport]
	public class ComIpv4AddressListClass : IIpv4AddressList, ComIpv4AddressList, IEnumerable
	{
		/// <summary>
		/// The enumerator marshaler adapts IEnumVARIANT to IEnumerator. Dispatch id -4 is the
		/// new-enum member.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		public virtual extern IEnumerator GetEnumerator();
		/// <summary>
		/// Dispatch id 0 makes Item the default member. Its elements come back as object.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
