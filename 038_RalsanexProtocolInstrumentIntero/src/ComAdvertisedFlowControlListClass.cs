/*
 * Wraps a COM collection class named by the Guid. Because the class is ComImport and every member
 * is an extern InternalCall, the runtime routes all calls to the underlying COM object. Elements
 * are returned as object, and they are reached by index through Item or by enumeration.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	/// <summary>
	/// No class interface is generated, so callers must go through IAdvertisedFlowControlList,
	/// ComAdvertisedFlowControlList or IEnumerable.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("D72B73A1-6F40-4F9D-B60A-7A6C70AE541F")]
	[System.Runtime.InteropServices.ComImport]
	public class ComAdvertisedFlowControlListClass : IAdvertisedFlowControlList, Ralsanex.Protocol.Instrument.Interop.ComAdvertisedFlowControlList, System.Collections.IEnumerable {
		/// <summary>
		/// DispId -4 is the standard enumerator slot. EnumeratorToEnumVariantMarshaler converts the
		/// returned IEnumVARIANT into a managed IEnumerator.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Collections.IEnumerator GetEnumerator() ;
		/// <summary>
		/// A read-only count, taken from the COM object each time it is read.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Item is the default member (DispId 0) and is marked [In] int Index. Each get is a
		/// separate COM call, and it returns an object.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
