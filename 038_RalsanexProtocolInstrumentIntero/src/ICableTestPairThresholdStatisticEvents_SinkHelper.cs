/*
 * Declares a COM sink hidden from type-library browsers that exposes only its event interface and
 * carries one public integer cookie.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	// Sink helper class.
	[ClassInterface (ClassInterfaceType.None)]
	[TypeLibType (TypeLibTypeFlags.FHidden)]
	public sealed class ICableTestPairThresholdStatisticEvents_SinkHelper : 
			ICableTestPairThresholdStatisticEvents
	{
		public int m_dwCookie;

		/// <summary>
		/// The constructor is internal, so only code in this assembly can create the sink.
		/// </summary>
		internal ICableTestPairThresholdStatisticEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
