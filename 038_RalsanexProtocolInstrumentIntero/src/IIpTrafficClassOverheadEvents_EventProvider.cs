using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop			
{
	// Event support classes.
	internal sealed partial class IIpTrafficClassOverheadEvents_EventProvider : 
			IIpTrafficClassOverheadEvents_Event, IDisposable
	{
		// Connection-point container for outgoing interfaces.
		private IConnectionPointContainer m_ConnectionPointContainer;

		// List of registered event handlers.
		private ArrayList m_aEventSinkHelpers;

		// Connection point for this event interface.
		private IConnectionPoint m_ConnectionPoint;

		// Constructor.
		public IIpTrafficClassOverheadEvents_EventProvider (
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
			// This is read by the Guid(byte[]) constructor, with the first three fields taken
			// little-endian.
			Guid guid = new Guid (new byte [] {181, 123, 55, 249, 148, 81, 242, 
					73, 156, 214, 146, 181, 93, 61, 159, 18});
			// Runs only from Init, so it is repeated only after full cleanup.
			m_ConnectionPointContainer.FindConnectionPoint (ref guid, 
					out RetVal);

			// Set the connection-point member.
			m_ConnectionPoint = RetVal;

			// Create the list of sinks.
			m_aEventSinkHelpers = new ArrayList ();
		}

		/// <summary>
		/// Finalize is defined in another part of this partial class; SuppressFinalize prevents a
		/// repeat run.
		/// </summary>
		public void Dispose ()
		{
			Finalize ();
			GC.SuppressFinalize (this);
		}
	}
}
