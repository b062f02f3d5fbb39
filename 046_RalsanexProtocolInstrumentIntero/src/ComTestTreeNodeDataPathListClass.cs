/*
 * Wraps a COM collection of test tree node data paths for foreach use: the stub at new-enum
 * dispatch ID -4 returns an IEnumVARIANT, which the custom marshaler presents as a .NET
 * IEnumerator.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[ComImport]
	[Guid("1ca0cd96-7ef0-4aee-9a95-0e7c424f1203")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComTestTreeNodeDataPathListClass : ITestTreeNodeDataPathList, ComTestTreeNodeDataPathList, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
}
