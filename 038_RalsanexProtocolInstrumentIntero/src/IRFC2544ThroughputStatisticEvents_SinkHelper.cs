/*
 * Defines a COM sink class, hidden in the type library, that COM sees only through its event
 * interface, holding one integer cookie.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	// Sink helper class.
	[ClassInterface (ClassInterfaceType.None)]
	[TypeLibType (TypeLibTypeFlags.FHidden)]
	public sealed class IRFC2544ThroughputStatisticEvents_SinkHelper : 
			IRFC2544ThroughputStatisticEvents
	{
		public int m_dwCookie;

		/// <summary>
		/// Internal, so outside assemblies cannot instantiate it.
		/// </summary>
		internal IRFC2544ThroughputStatisticEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
