/*
 * Defines a hidden COM sink for latency statistic events, exposing no class interface and storing
 * one public integer cookie.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	// Sink helper class.
	[ClassInterface (ClassInterfaceType.None)]
	[TypeLibType (TypeLibTypeFlags.FHidden)]
	public sealed class ITrafficStreamLatencyStatisticRxEvents_SinkHelper : 
			ITrafficStreamLatencyStatisticRxEvents
	{
		public int m_dwCookie;

		/// <summary>
		/// The constructor is internal, so only this assembly can create the sink.
		/// </summary>
		internal ITrafficStreamLatencyStatisticRxEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
