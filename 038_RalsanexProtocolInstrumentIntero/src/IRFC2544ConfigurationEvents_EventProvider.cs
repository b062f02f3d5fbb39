using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop			
{
	// Event support classes.
	internal sealed partial class IRFC2544ConfigurationEvents_EventProvider : 
			IRFC2544ConfigurationEvents_Event, IDisposable
	{
		// Connection-point container for outgoing interfaces.
		private IConnectionPointContainer m_ConnectionPointContainer;

		// List of registered event handlers.
		private ArrayList m_aEventSinkHelpers;

		// Connection point for this event interface.
		private IConnectionPoint m_ConnectionPoint;

		// Constructor.
		public IRFC2544ConfigurationEvents_EventProvider (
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
			Guid guid = new Guid (new byte [] {116, 123, 2, 219, 166, 51, 6, 65, 
					162, 141, 144, 182, 64, 17, 117, 140});
			// The container was cast from the runtime callable wrapper in the constructor; this
			// lookup uses it.
			m_ConnectionPointContainer.FindConnectionPoint (ref guid, 
					out RetVal);

			// Set the connection-point member.
			m_ConnectionPoint = RetVal;

			// Create the list of sinks.
			m_aEventSinkHelpers = new ArrayList ();
		}

		/// <summary>
		/// Finalize comes from another part of this partial class; SuppressFinalize stops a
		/// repeated cleanup by the runtime.
		/// </summary>
		public void Dispose ()
		{
			Finalize ();
			GC.SuppressFinalize (this);
		}
	}
}
