/*
 * Wraps a COM collection of pattern identifiers, each one an int, so callers can count them, index
 * them by position and enumerate them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[Guid("9B6A888D-FCD4-48A4-A6FE-13E347032DD1")]
	[TypeLibType(4160)]
	public interface IPatternList : System.Collections.IEnumerable
	{
		/// <summary>
		/// The new-enum dispatch id together with the enumerator custom marshaler lets foreach walk
		/// the COM list as a .NET IEnumerator.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		int Count { get; }

		/// <summary>
		/// Dispatch id 0 makes this indexer the default member, under the COM name Item.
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
