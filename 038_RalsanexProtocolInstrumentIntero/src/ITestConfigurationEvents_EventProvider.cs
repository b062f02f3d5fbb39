using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace Ralsanex.Protocol.Instrument.Interop			
{
	// Event support classes.
	internal sealed partial class ITestConfigurationEvents_EventProvider : ITestConfigurationEvents_Event, IDisposable
	{
		// Connection-point container for outgoing interfaces.
		private IConnectionPointContainer m_ConnectionPointContainer;

		// List of registered event handlers.
		private ArrayList m_aEventSinkHelpers;

		// Connection point for this event interface.
		private IConnectionPoint m_ConnectionPoint;

		// Constructor.
		public ITestConfigurationEvents_EventProvider (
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
			// The byte array is read by the Guid(byte[]) constructor, which takes the first three
			// fields little-endian, so these bytes are not in the order of the interface's
			// registry string form.
			Guid guid = new Guid (new byte [] {40, 93, 69, 210, 41, 246, 92, 
					77, 164, 84, 255, 82, 18, 53, 249, 235});
			// This is only reached from an add method, under the lock, when no connection point is
			// held, so the lookup happens once per attach cycle.
			m_ConnectionPointContainer.FindConnectionPoint (ref guid, 
					out RetVal);

			// Set the connection-point member.
			m_ConnectionPoint = RetVal;

			// Create the list of sinks.
			m_aEventSinkHelpers = new ArrayList ();
		}

		// Methods for adding and removing event handlers.
		public void add_NodeAdded (
				ITestConfigurationEvents_NodeAddedEventHandler handler)
		{
			// Make this operation thread-safe.
			System.Threading.Monitor.Enter (this);
			// The lock on this object covers the lazy Init, Advise and the list update together,
			// so two first subscribers cannot both call Init.
			try
			{
				// Check whether this is the first event handler being added.
				if (m_ConnectionPoint == null)
				{
					// Initialize event support.
					Init ();
				}

				// Define a new sink helper object.
				ITestConfigurationEvents_SinkHelper aSinkHelper = 
						new ITestConfigurationEvents_SinkHelper ();

				// Call Advise to set up the sink.
				int nCookie = 0;
				// Each handler gets its own sink and cookie, so adding the same delegate twice
				// advises twice and needs two removals.
				m_ConnectionPoint.Advise (aSinkHelper, out nCookie);
				// The cookie is kept on the sink because Unadvise needs this exact value to detach
				// this one sink.
				aSinkHelper.m_dwCookie = nCookie;

				// Save the sink helper object and the specified delegate.
				aSinkHelper.m_NodeAddedDelegate = handler;
				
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
		/// Removes only the first sink whose NodeAdded delegate equals the handler; a handler that
		/// was never added is ignored.
		/// </summary>
		public void remove_NodeAdded (
				ITestConfigurationEvents_NodeAddedEventHandler handler)
		{
			// Make this operation thread-safe.
			System.Threading.Monitor.Enter (this);
			// After the last handler is removed the list is null, so this check turns a removal on
			// a detached provider into a no-op.
			try
			{
				// Check that there are event handlers to remove.
				if (m_aEventSinkHelpers != null)
				{
					// Compare the specified delegate with the delegate 
					// specified in each sink helper and call Unadvise to 
					// remove the appropriate connection point.
					int nCount = m_aEventSinkHelpers.Count;
					// nCount is read before the loop; this is sound only because the loop breaks
					// right after RemoveAt, so indices are never used after the list shrinks.
					for (int ii = 0; ii < nCount; ii++)
					{	
						ITestConfigurationEvents_SinkHelper aSinkHelper = 
								(ITestConfigurationEvents_SinkHelper)
								m_aEventSinkHelpers [ii];
						// Sinks made for other events in this provider leave this delegate null
						// and are skipped by this check.
						if (aSinkHelper.m_NodeAddedDelegate != null && 
								aSinkHelper.m_NodeAddedDelegate.Equals (
								handler) == true)
						{
							// The sink leaves the list before Unadvise, so if Unadvise throws the
							// sink is already out of the list.
							m_aEventSinkHelpers.RemoveAt (ii);
							m_ConnectionPoint.Unadvise (aSinkHelper.m_dwCookie);

							// If this was the last event handler available, 
							// clean up.
							if (nCount <= 1)
							{
								// nCount is the count before removal, so a value of 1 means the
								// list is now empty and the connection point can be released.
								Marshal.ReleaseComObject (m_ConnectionPoint);
								m_ConnectionPoint = null;
								// Nulling the connection point makes the next add call Init again
								// and rebuild the list.
								m_aEventSinkHelpers = null;
							}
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

		// Methods for adding and removing event handlers.
		public void add_NodeRemoved (
				ITestConfigurationEvents_NodeRemovedEventHandler handler)
		{
			// Make this operation thread-safe.
			System.Threading.Monitor.Enter (this);
			// The same lock as the other add and remove methods, since every event shares one
			// connection point and one sink list.
			try
			{
				// Check whether this is the first event handler being added.
				if (m_ConnectionPoint == null)
				{
					// Initialize event support.
					Init ();
				}

				// Define a new sink helper object.
				ITestConfigurationEvents_SinkHelper aSinkHelper = 
						new ITestConfigurationEvents_SinkHelper ();

				// Call Advise to set up the sink.
				int nCookie = 0;
				// A sink advised here receives every event on the interface, but only its
				// NodeRemoved delegate is set.
				m_ConnectionPoint.Advise (aSinkHelper, out nCookie);
				aSinkHelper.m_dwCookie = nCookie;

				// Save the sink helper object and the specified delegate.
				aSinkHelper.m_NodeRemovedDelegate = handler;
				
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
		/// Matches only sinks whose NodeRemoved delegate equals the handler and removes the first
		/// one.
		/// </summary>
		public void remove_NodeRemoved (
				ITestConfigurationEvents_NodeRemovedEventHandler handler)
		{
			// Make this operation thread-safe.
			System.Threading.Monitor.Enter (this);
			// The lock keeps the scan from racing with an add that is appending to the same list.
			try
			{
				// Check that there are event handlers to remove.
				if (m_aEventSinkHelpers != null)
				{
					// Compare the specified delegate with the delegate 
					// specified in each sink helper and call Unadvise to 
					// remove the appropriate connection point.
					int nCount = m_aEventSinkHelpers.Count;
					for (int ii = 0; ii < nCount; ii++)
					{	
						ITestConfigurationEvents_SinkHelper aSinkHelper = 
								(ITestConfigurationEvents_SinkHelper)
								m_aEventSinkHelpers [ii];
						// Sinks registered for NodeAdded or NodeChanged have a null NodeRemoved
						// delegate and do not match here.
						if (aSinkHelper.m_NodeRemovedDelegate != null && 
								aSinkHelper.m_NodeRemovedDelegate.Equals (
								handler) == true)
						{
							m_aEventSinkHelpers.RemoveAt (ii);
							m_ConnectionPoint.Unadvise (aSinkHelper.m_dwCookie);

							// If this was the last event handler available, 
							// clean up.
							if (nCount <= 1)
							{
								// The release happens only when the removed sink was the last one
								// in the list, whatever event it served.
								Marshal.ReleaseComObject (m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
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

		// Methods for adding and removing event handlers.
		public void add_NodeChanged (
				ITestConfigurationEvents_NodeChangedEventHandler handler)
		{
			// Make this operation thread-safe.
			System.Threading.Monitor.Enter (this);
			// The lock makes the first-handler check and Init a single step with the Advise that
			// follows.
			try
			{
				// Check whether this is the first event handler being added.
				if (m_ConnectionPoint == null)
				{
					// Initialize event support.
					Init ();
				}

				// Define a new sink helper object.
				ITestConfigurationEvents_SinkHelper aSinkHelper = 
						new ITestConfigurationEvents_SinkHelper ();

				// Call Advise to set up the sink.
				int nCookie = 0;
				// Advise comes before the delegate is stored, so an event arriving in between
				// finds a null delegate on this sink.
				m_ConnectionPoint.Advise (aSinkHelper, out nCookie);
				aSinkHelper.m_dwCookie = nCookie;

				// Save the sink helper object and the specified delegate.
				aSinkHelper.m_NodeChangedDelegate = handler;
				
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
		/// Matches by delegate equality, so removing an equal delegate built from the same target
		/// and method also works.
		/// </summary>
		public void remove_NodeChanged (
				ITestConfigurationEvents_NodeChangedEventHandler handler)
		{
			// Make this operation thread-safe.
			System.Threading.Monitor.Enter (this);
			try
			{
				// Check that there are event handlers to remove.
				if (m_aEventSinkHelpers != null)
				{
					// Compare the specified delegate with the delegate 
					// specified in each sink helper and call Unadvise to 
					// remove the appropriate connection point.
					int nCount = m_aEventSinkHelpers.Count;
					// The loop runs once over the snapshot count and stops at the first match.
					for (int ii = 0; ii < nCount; ii++)
					{	
						ITestConfigurationEvents_SinkHelper aSinkHelper = 
								(ITestConfigurationEvents_SinkHelper)
								m_aEventSinkHelpers [ii];
						if (aSinkHelper.m_NodeChangedDelegate != null && 
								aSinkHelper.m_NodeChangedDelegate.Equals (
								handler) == true)
						{
							m_aEventSinkHelpers.RemoveAt (ii);
							m_ConnectionPoint.Unadvise (aSinkHelper.m_dwCookie);

							// If this was the last event handler available, 
							// clean up.
							if (nCount <= 1)
							{
								Marshal.ReleaseComObject (m_ConnectionPoint);
								m_ConnectionPoint = null;
								// With the list null, later remove calls do nothing until an add
								// calls Init again.
								m_aEventSinkHelpers = null;
							}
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
		/// Finalize is defined in another part of this partial class; SuppressFinalize stops the
		/// runtime from running it a second time.
		/// </summary>
		public void Dispose ()
		{
			Finalize ();
			GC.SuppressFinalize (this);
		}
	}
}
