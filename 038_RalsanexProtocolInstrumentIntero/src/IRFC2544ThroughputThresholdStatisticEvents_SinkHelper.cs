/*
 * Declares a sink for threshold statistic events that exposes no class interface to COM and stores
 * one public integer cookie.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	// Sink helper class.
	[ClassInterface (ClassInterfaceType.None)]
	[TypeLibType (TypeLibTypeFlags.FHidden)]
	public sealed class IRFC2544ThroughputThresholdStatisticEvents_SinkHelper : 
			IRFC2544ThroughputThresholdStatisticEvents
	{
		public int m_dwCookie;

		/// <summary>
		/// Construction is limited to this assembly and leaves the cookie at zero.
		/// </summary>
		internal IRFC2544ThroughputThresholdStatisticEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
