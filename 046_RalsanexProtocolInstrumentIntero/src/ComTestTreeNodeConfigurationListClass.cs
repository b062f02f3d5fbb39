/*
 * Makes the list of node configurations from GetActiveChildren enumerable in foreach. Dispatch ID
 * -4 marks the COM new-enum member, and the custom marshaler converts its IEnumVARIANT result into
 * a .NET IEnumerator.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[ComImport]
	[Guid("56ac9322-0f98-48e2-8328-618c0837fc5e")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ComTestTreeNodeConfigurationListClass : ITestTreeNodeConfigurationList, ComTestTreeNodeConfigurationList, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
}
