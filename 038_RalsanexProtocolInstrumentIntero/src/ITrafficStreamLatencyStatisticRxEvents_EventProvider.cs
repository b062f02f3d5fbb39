using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop			
{
	// Event support classes.
	internal sealed partial class ITrafficStreamLatencyStatisticRxEvents_EventProvider : 
			ITrafficStreamLatencyStatisticRxEvents_Event, IDisposable
	{
		// Connection-point container for outgoing interfaces.
		private IConnectionPointContainer m_ConnectionPointContainer;

		// List of registered event handlers.
		private ArrayList m_aEventSinkHelpers;

		// Connection point for this event interface.
		private IConnectionPoint m_ConnectionPoint;

		// Constructor.
		public ITrafficStreamLatencyStatisticRxEvents_EventProvider (
				Object RCW)
		{
			// Save the connection point container.
			m_ConnectionPointContainer =
					(IConnectionPointContainer) RCW;
		}

		// Initialization function.	
		private void Init ()
		{
			// Find the connection point.
			IConnectionPoint RetVal = null;
			// This is read by the Guid(byte[]) constructor, which takes the first three fields
			// little-endian.
			Guid guid = new Guid (new byte [] {47, 115, 236, 134, 217, 193, 79, 
					78, 150, 131, 228, 89, 227, 184, 165, 123});
			// The connection point found here is kept until cleanup sets it back to null.
			m_ConnectionPointContainer.FindConnectionPoint (ref guid, 
					out RetVal);

			// Set the connection-point member.
			m_ConnectionPoint = RetVal;

			// Create the list of sinks.
			m_aEventSinkHelpers = new ArrayList ();
		}

		/// <summary>
		/// Finalize lives in another part of this partial class; SuppressFinalize keeps the runtime
		/// from calling it twice.
		/// </summary>
		public void Dispose ()
		{
			Finalize ();
			GC.SuppressFinalize (this);
		}
	}
}
