/*
 * Defines a COM sink with no generated class interface, hidden in the type library, carrying a
 * single public integer cookie.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	// Sink helper class.
	[ClassInterface (ClassInterfaceType.None)]
	[TypeLibType (TypeLibTypeFlags.FHidden)]
	public sealed class ITrafficFilterConfigurationRxEvents_SinkHelper : 
			ITrafficFilterConfigurationRxEvents
	{
		public int m_dwCookie;

		/// <summary>
		/// Only this assembly can create instances, each starting with a zero cookie.
		/// </summary>
		internal ITrafficFilterConfigurationRxEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
