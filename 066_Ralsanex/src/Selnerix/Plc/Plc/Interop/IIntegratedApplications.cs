/*
 * Exposes a COM collection of IIntegratedApplicationEx objects. Callers can get a count, look up
 * an item by name, index into it by integer, or iterate it with foreach.
 */
namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[Guid("165931EA-B7B2-40E2-9644-3B19BB4A957C")]
	[TypeLibType(4160)]
	[ComImport()]
	public interface IIntegratedApplications : IEnumerable
	{
		[DispId(1)]
		int Count
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IIntegratedApplicationEx FindByName(
			[In()]
			[MarshalAs(UnmanagedType.BStr)]
			string bstrName
			);
		
		/// <summary>
		/// DispId 0 is the COM default member, so late-bound callers can index the collection
		/// without naming this property.
		/// </summary>
		[DispId(0)]
		IIntegratedApplicationEx this[
			[In()]
			int n
			]
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		/// <summary>
		/// DispId -4 is the COM new-enum slot. The custom marshaler wraps the returned IEnumVARIANT
		/// so that foreach over this collection works as a managed IEnumerator.
		/// </summary>
		[DispId(-4)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
	}
}
