/*
 * Wraps a COM collection of integer path signal labels so .NET code can read its size, index it
 * and run foreach over it. Each call goes through to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[Guid("724974F8-054A-4622-B79C-34FE8151D278")]
	[TypeLibType(4160)]
	public interface IPathSignalLabelList : System.Collections.IEnumerable
	{
		/// <summary>
		/// Dispatch id -4 is the COM new-enum id. The custom marshaler turns the returned
		/// IEnumVARIANT into an IEnumerator, and that is what lets foreach work.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		int Count { get; }

		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		int this[[System.Runtime.InteropServices.In] int Index]
		{
			[System.Runtime.InteropServices.DispId(0)]
			get;
		}
	}
}
