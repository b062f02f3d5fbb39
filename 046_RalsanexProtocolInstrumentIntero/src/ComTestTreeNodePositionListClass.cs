/*
 * Lets foreach walk a COM list of test tree node positions; the only member sits at the standard
 * new-enum dispatch ID -4, and the custom marshaler turns its IEnumVARIANT into IEnumerator.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[ComImport]
	[Guid("90fb803b-20ee-4b9d-a211-2e611a56586f")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComTestTreeNodePositionListClass : ITestTreeNodePositionList, ComTestTreeNodePositionList, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
}
