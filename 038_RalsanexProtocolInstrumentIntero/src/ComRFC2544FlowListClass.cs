/*
 * Wraps a COM collection of integers as a read-only, enumerable list. Count gives its size, the
 * Item indexer reads one entry, and foreach walks it through GetEnumerator.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("7A5CD625-29D0-4C7D-86B9-76B2920FD22B")]
	public class ComRFC2544FlowListClass : IRFC2544FlowList, ComRFC2544FlowList, IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard new-enum member; the custom marshaler turns the IEnumVARIANT
		/// from the COM object into a managed IEnumerator, which is what foreach relies on.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// DispId 0 marks the default member, and IndexerName keeps the name Item. No index bounds
		/// are set in this class, so check Count before indexing.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
