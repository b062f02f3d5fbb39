using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	// EniuADCStatisticRxEvents event handlers.

	// Sink helper class.
	[ClassInterface (ClassInterfaceType.None)]
	[TypeLibType (TypeLibTypeFlags.FHidden)]
	public sealed class IEniuADCStatisticRxEvents_SinkHelper : 
			IEniuADCStatisticRxEvents
	{
		// Declare delegate objects to store references to delegates 
		// defined in the application.
		public IEniuADCStatisticRxEvents_NotifyUpdateEventHandler 
				m_NotifyUpdateDelegate;

		// Cookie for the connection point.
		public int m_dwCookie;

		// NotifyUpdate event handler.
		public void NotifyUpdate ()
		{
			// Call the appropriate delegate method.
			if (m_NotifyUpdateDelegate != null)
				m_NotifyUpdateDelegate ();
		}

		/// <summary>
		/// Starts with no cookie and no delegate, so an event raised before setup does nothing.
		/// </summary>
		internal IEniuADCStatisticRxEvents_SinkHelper()
		{
			m_dwCookie = 0;
			// NotifyUpdate checks for null, so a sink with no delegate ignores events safely.
			m_NotifyUpdateDelegate = null;
		}
	}
}
