/*
 * Wraps a COM collection of interface types so .NET code can enumerate it, read Count and index
 * it. Unlike the hardware-option list, its indexer yields int values. All members are extern, and
 * the native class named by the Guid carries out each call.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("70E05FDD-DB70-4177-8DBB-9BC0E74DF5BF")]
	[ComImport]
	public class ComInterfaceTypeListClass : IInterfaceTypeList, ComInterfaceTypeList, IEnumerable
	{
		/// <summary>
		/// The enumerator marshaler adapts the native IEnumVARIANT to IEnumerator. Dispatch id -4
		/// is the COM new-enum slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		public virtual extern IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// This is the default member (dispatch id 0), exposed as Item, and it returns int.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
