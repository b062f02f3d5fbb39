/*
 * Exposes a COM-implemented list of hardware options to .NET code, which can count it, index it
 * and enumerate it. No member has a managed body. Each call is forwarded through the runtime's COM
 * wrapper to the native object whose class the Guid identifies, and the results come back through
 * interop marshaling.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("99351F1E-7F39-4D6B-85E3-0339E8D36F82")]
	[ComImport]
	public class ComHardwareOptionListClass : IHardwareOptionList, ComHardwareOptionList, IEnumerable
	{
		/// <summary>
		/// Dispatch id -4 is the standard COM new-enum member. The custom marshaler turns the
		/// native IEnumVARIANT into an IEnumerator, which is what lets foreach walk the list.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		public virtual extern IEnumerator GetEnumerator();
		/// <summary>
		/// Dispatch id 0 makes this the default member, and IndexerName keeps it named Item.
		/// Elements come back as object.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern object this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
