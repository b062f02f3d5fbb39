/*
 * Declares a sink object that COM sees only through its event interface; its one field is a public
 * integer cookie.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	// Sink helper class.
	[ClassInterface (ClassInterfaceType.None)]
	[TypeLibType (TypeLibTypeFlags.FHidden)]
	public sealed class ITrafficStreamInjectionRxEvents_SinkHelper : 
			ITrafficStreamInjectionRxEvents
	{
		public int m_dwCookie;

		/// <summary>
		/// Internal construction; the cookie is zero until something assigns it.
		/// </summary>
		internal ITrafficStreamInjectionRxEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
