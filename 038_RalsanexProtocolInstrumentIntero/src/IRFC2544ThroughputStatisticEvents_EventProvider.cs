using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop			
{
	// Event support classes.
	internal sealed partial class IRFC2544ThroughputStatisticEvents_EventProvider : 
			IRFC2544ThroughputStatisticEvents_Event, IDisposable
	{
		// Connection-point container for outgoing interfaces.
		private IConnectionPointContainer m_ConnectionPointContainer;

		// List of registered event handlers.
		private ArrayList m_aEventSinkHelpers;

		// Connection point for this event interface.
		private IConnectionPoint m_ConnectionPoint;

		// Constructor.
		public IRFC2544ThroughputStatisticEvents_EventProvider (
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
			// This is read by the Guid(byte[]) constructor, which reads the first three fields
			// little-endian.
			Guid guid = new Guid (new byte [] {139, 66, 72, 185, 87, 90, 61, 70, 
					128, 17, 22, 158, 192, 203, 13, 105});
			// The lookup runs once per attach cycle and the result is stored in the member.
			m_ConnectionPointContainer.FindConnectionPoint (ref guid, 
					out RetVal);

			// Set the connection-point member.
			m_ConnectionPoint = RetVal;

			// Create the list of sinks.
			m_aEventSinkHelpers = new ArrayList ();
		}

		/// <summary>
		/// Finalize is in another part of this partial class; SuppressFinalize stops the runtime
		/// from calling it again.
		/// </summary>
		public void Dispose ()
		{
			Finalize ();
			GC.SuppressFinalize (this);
		}
	}
}
