using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop			
{
	// Event support classes.
	internal sealed partial class IEniuADCStatisticRxEvents_EventProvider : 
			IEniuADCStatisticRxEvents_Event, IDisposable
	{
		// Connection-point container for outgoing interfaces.
		private IConnectionPointContainer m_ConnectionPointContainer;

		// List of registered event handlers.
		private ArrayList m_aEventSinkHelpers;

		// Connection point for this event interface.
		private IConnectionPoint m_ConnectionPoint;

		// Constructor.
		public IEniuADCStatisticRxEvents_EventProvider (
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
			Guid guid = new Guid (new byte [] {123, 41, 66, 138, 53, 226, 58, 
					71, 178, 255, 12, 251, 113, 112, 180, 54});
			// Reached only when there is no connection point, so one lookup serves all later
			// handlers.
			m_ConnectionPointContainer.FindConnectionPoint (ref guid, 
					out RetVal);

			// Set the connection-point member.
			m_ConnectionPoint = RetVal;

			// Create the list of sinks.
			m_aEventSinkHelpers = new ArrayList ();
		}

		// Methods for adding and removing event handlers.
		public void add_NotifyUpdate (
				IEniuADCStatisticRxEvents_NotifyUpdateEventHandler handler)
		{
			// Make this operation thread-safe.
			System.Threading.Monitor.Enter (this);
			// The lock makes the lazy Init, the Advise and the list add one atomic step.
			try
			{
				// Check whether this is the first event handler being added.
				if (m_ConnectionPoint == null)
				{
					// Initialize event support.
					Init ();
				}

				// Define a new sink helper object.
				IEniuADCStatisticRxEvents_SinkHelper aSinkHelper = 
						new IEniuADCStatisticRxEvents_SinkHelper ();

				// Call Advise to set up the sink.
				int nCookie = 0;
				// Each call advises a new sink, so one delegate added twice is called twice per
				// update.
				m_ConnectionPoint.Advise (aSinkHelper, out nCookie);
				// The stored cookie is the only way the matching remove can Unadvise this sink.
				aSinkHelper.m_dwCookie = nCookie;

				// Save the sink helper object and the specified delegate.
				aSinkHelper.m_NotifyUpdateDelegate = handler;
				
				// Save the sink helper object.
				m_aEventSinkHelpers.Add (aSinkHelper);
			}
			finally
			{
				// Release the lock.
				System.Threading.Monitor.Exit (this);
			}
		}
		/// <summary>
		/// Removes a single sink whose delegate equals the handler; an unknown handler changes
		/// nothing.
		/// </summary>
		public void remove_NotifyUpdate (
				IEniuADCStatisticRxEvents_NotifyUpdateEventHandler handler)
		{
			// Make this operation thread-safe.
			System.Threading.Monitor.Enter (this);
			// A null list means every handler was removed or none was ever added.
			try
			{
				// Check that there are event handlers to remove.
				if (m_aEventSinkHelpers != null)
				{
					// Compare the specified delegate with the delegate 
					// specified in each sink helper and call Unadvise to 
					// remove the appropriate connection point.
					int nCount = m_aEventSinkHelpers.Count;
					// Safe despite RemoveAt because the loop breaks right after the first removal.
					for (int ii = 0; ii < nCount; ii++)
					{	
						IEniuADCStatisticRxEvents_SinkHelper aSinkHelper = 
								(IEniuADCStatisticRxEvents_SinkHelper)
								m_aEventSinkHelpers [ii];
						if (aSinkHelper.m_NotifyUpdateDelegate != null && 
								aSinkHelper.m_NotifyUpdateDelegate.Equals (
								handler) == true)
						{
							// The sink is taken off the list before Unadvise is called.
							m_aEventSinkHelpers.RemoveAt (ii);
							m_ConnectionPoint.Unadvise (aSinkHelper.m_dwCookie);

							// If this was the last event handler available, 
							// clean up.
							if (nCount <= 1)
							{
								// nCount is the pre-removal count, so 1 means this removal emptied
								// the list.
								Marshal.ReleaseComObject (m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Only one matching sink is removed per call, even if the handler was
							// added more than once.
							break;
						}
					}
				}
			}
			finally
			{
				// Release the lock.
				System.Threading.Monitor.Exit (this);
			}
		}

		/// <summary>
		/// Finalize is in another part of this partial class; suppressing it stops a second
		/// cleanup.
		/// </summary>
		public void Dispose ()
		{
			Finalize ();
			GC.SuppressFinalize (this);
		}
	}
}
