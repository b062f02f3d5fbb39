/*
 * Declares a COM enumerable of available child tree nodes. It offers only enumeration, with no
 * Count or indexer, so callers read it with foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("5619EDE4-BC34-48A4-8EE4-69C097C233BE")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType((short) (TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
	[ComImport]
	public interface ITestTreeChildNodeAvailabilityList : IEnumerable
	{
		/// <summary>
		/// The marshaler turns the server's IEnumVARIANT into an IEnumerator, and each item arrives
		/// as an object that must be cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		new IEnumerator GetEnumerator();
	}
}
