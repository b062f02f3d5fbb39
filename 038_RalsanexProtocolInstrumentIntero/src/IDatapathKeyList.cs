/*
 * Declares a dual COM list of data path key strings that can be counted, indexed by position, or
 * walked with foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("BD0F70F3-7339-46A7-8537-B0F2C2974830")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IDatapathKeyList : IEnumerable
	{
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		int Count { get; }

		/// <summary>
		/// DispId 0 makes this indexer the COM default member, so late-bound callers can index the
		/// list without naming Item.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		string this[[System.Runtime.InteropServices.In] int Index]
		{
			[System.Runtime.InteropServices.DispId(0)]
			get;
		}
	}
}
