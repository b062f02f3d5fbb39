/*
 * Implements IPayloadEvents and carries a cookie, hidden from type-library browsers.
 */
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	[TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden), ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class IPayloadEvents_SinkHelper : IPayloadEvents
	{
		public int m_dwCookie = 0;

		/// <summary>
		/// Internal, so only this assembly creates it.
		/// </summary>
		internal IPayloadEvents_SinkHelper() {}
	}
}
