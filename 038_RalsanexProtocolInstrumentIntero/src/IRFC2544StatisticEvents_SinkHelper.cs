/*
 * Implements IRFC2544StatisticEvents with a cookie field; no class interface reaches COM.
 */
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	[ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class IRFC2544StatisticEvents_SinkHelper : IRFC2544StatisticEvents
	{
		public int m_dwCookie = 0;

		/// <summary>
		/// Only this assembly can construct it.
		/// </summary>
		internal IRFC2544StatisticEvents_SinkHelper() {}
	}
}
