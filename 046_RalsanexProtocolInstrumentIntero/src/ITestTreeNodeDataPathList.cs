/*
 * Declares a COM enumerable of test tree node data paths that exposes nothing but enumeration, so
 * items are read in sequence with foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("9345AC40-2D0D-4EC7-AA5C-2F7138DB846C")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType((short) (TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
	[ComImport]
	public interface ITestTreeNodeDataPathList : System.Collections.IEnumerable
	{
		/// <summary>
		/// The new keyword hides IEnumerable.GetEnumerator, so enumeration goes through this COM
		/// call, with the IEnumVARIANT adapted by the custom marshaler.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		new IEnumerator GetEnumerator();
	}
}
