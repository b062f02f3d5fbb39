/*
 * Declares a COM enumerable of test tree node configurations with no Count or indexer, so callers
 * can only walk it with foreach.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("C7398A5E-5CA1-4B37-B40D-EE9FA570F0F3")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType((short) (TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
	[ComImport]
	public interface ITestTreeNodeConfigurationList : System.Collections.IEnumerable
	{
		/// <summary>
		/// DispId -4 marks the enumerator call, and the custom marshaler adapts the server's
		/// IEnumVARIANT to IEnumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		new IEnumerator GetEnumerator();
	}
}
