/*
 * Defines a sink object that COM reaches only through its implemented event interface, since no
 * class interface is generated.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	// Sink helper class.
	[ClassInterface (ClassInterfaceType.None)]
	[TypeLibType (TypeLibTypeFlags.FHidden)]
	public sealed class IIpTrafficClassOverheadEvents_SinkHelper : 
			IIpTrafficClassOverheadEvents
	{
		public int m_dwCookie;

		/// <summary>
		/// Only this assembly can construct it; each new sink starts with a zero cookie.
		/// </summary>
		internal IIpTrafficClassOverheadEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
