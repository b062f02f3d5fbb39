/*
 * Makes a COM collection of test modes usable in foreach: GetEnumerator carries dispatch ID -4,
 * the standard COM new-enum member, and the custom marshaler wraps the returned IEnumVARIANT as a
 * .NET IEnumerator.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[ComImport]
	[Guid("d54a51d8-2597-45f4-ac3d-245de7b49425")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComTestModeListClass : ITestModeList, ComTestModeList, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
}
