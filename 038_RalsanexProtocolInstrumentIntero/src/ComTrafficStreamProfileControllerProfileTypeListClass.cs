/*
 * Wraps a read-only COM collection of profile-type values. The collection can be read by Count and
 * a zero-argument-free Item indexer, or walked with foreach through GetEnumerator.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport()]
	[Guid("8900C1BC-0B46-4FFE-844D-3900F249E02A")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComTrafficStreamProfileControllerProfileTypeListClass : ITrafficStreamProfileControllerProfileTypeList, ComTrafficStreamProfileControllerProfileTypeList, IEnumerable
	{
		/// <summary>
		/// Dispatch id -4 is the standard COM new-enumerator id. The custom marshaler turns the COM
		/// enumerator into an IEnumerator, which lets foreach work over this list.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Dispatch id 0 makes this the default member, and IndexerName keeps its COM name Item.
		/// Each element is returned as an int; the valid range of Index is set by the COM object.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
