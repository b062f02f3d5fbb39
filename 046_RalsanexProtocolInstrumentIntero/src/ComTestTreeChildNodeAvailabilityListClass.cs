/*
 * Lets .NET code enumerate the child-node availability list that GetAvailableChildren returns. The
 * single stub uses the standard new-enum dispatch ID -4, and the custom marshaler adapts the COM
 * IEnumVARIANT to IEnumerator for foreach.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[ComImport]
	[Guid("1f3ba14c-2b9b-4dd7-8ab4-f6b9d6002e36")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComTestTreeChildNodeAvailabilityListClass : ITestTreeChildNodeAvailabilityList, ComTestTreeChildNodeAvailabilityList, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
}
