/*
 * Declares a dual COM map from data path key strings to objects returned as IDispatch, which
 * callers can enumerate, list the keys of, or index by key.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("DA46E957-70D6-4162-B6EB-3A64370F92E8")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
	[ComImport]
	public interface IDatapathInterfaceMap : IEnumerable
	{
		/// <summary>
		/// DispId -4 marks the COM new-enum member; the custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator so foreach works on the map.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(7)]
		ComDatapathKeyList Keys { get; }

		/// <summary>The interface of a data path key (an IDispatch).</summary>
		[DispId(0)]
		object this[[In, MarshalAs(UnmanagedType.BStr)] string key] { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
	}
}
