/*
 * Defines a hidden COM sink whose only state is an integer cookie; COM reaches it only through its
 * implemented event interface.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	// Sink helper class.
	[ClassInterface (ClassInterfaceType.None)]
	[TypeLibType (TypeLibTypeFlags.FHidden)]
	public sealed class IStreamControllerThresholdStatisticEvents_SinkHelper : 
			IStreamControllerThresholdStatisticEvents
	{
		public int m_dwCookie;

		/// <summary>
		/// Only code inside this assembly can call this constructor.
		/// </summary>
		internal IStreamControllerThresholdStatisticEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
