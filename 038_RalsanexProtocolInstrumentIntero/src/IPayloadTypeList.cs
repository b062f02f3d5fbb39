/*
 * Wraps a COM collection of integer payload type values, giving .NET code a count, a positional
 * Item indexer and foreach enumeration.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[TypeLibType(4160)]
	[Guid("98206A78-884B-4ACA-A849-9E3ABA15AF57")]
	public interface IPayloadTypeList : System.Collections.IEnumerable
	{
		/// <summary>
		/// The enumerator custom marshaler converts the COM IEnumVARIANT returned under dispatch id
		/// -4 into a .NET IEnumerator.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		int Count { get; }

		/// <summary>
		/// As the default member with dispatch id 0, this indexer is what COM automation clients
		/// reach through a plain Item call.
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
