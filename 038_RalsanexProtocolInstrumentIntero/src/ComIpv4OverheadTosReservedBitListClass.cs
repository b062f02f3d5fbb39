using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// COM coclass wrapper for the list of IPv4 overhead TOS reserved bit values.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("9B327D3A-42BE-4ADA-92B4-E73BE7CE492F")]
	[ComImport]
	public class ComIpv4OverheadTosReservedBitListClass : IIpv4OverheadTosReservedBitList, ComIpv4OverheadTosReservedBitList, IEnumerable
	{
		/// <summary>
		/// DispId -4 together with the enumerator marshaler exposes the COM IEnumVARIANT as
		/// IEnumerator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		public virtual extern IEnumerator GetEnumerator();
	}
}
