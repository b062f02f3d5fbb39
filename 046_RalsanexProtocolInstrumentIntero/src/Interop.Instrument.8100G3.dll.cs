/*
 * Connects COM connection-point events from the instrument's unmanaged objects to .NET delegates.
 * For each event interface, a sink helper implements the COM callback interface and forwards each
 * call to the delegate stored in it. An event provider wraps the object's
 * IConnectionPointContainer. Adding a handler finds the connection point on first use, creates a
 * new sink, calls Advise and keeps the sink with its cookie. Removing a handler finds the first
 * sink holding an equal delegate, calls Unadvise with its cookie, and releases the connection
 * point once the list is empty, with add and remove locked on the provider. The final class
 * declares the instrument's COM methods and events as extern members.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Receives ObjectChanged calls from the COM source. Each instance carries one delegate and the
	/// cookie that Advise returned for it, so the provider can later Unadvise exactly this sink.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IBaseObjectEvents2_SinkHelper : IBaseObjectEvents2
	{
		/// <summary>
		/// Set by the provider only after Advise returns, so a callback arriving before that finds
		/// null and is dropped by the check in ObjectChanged.
		/// </summary>
		public IBaseObjectEvents2_ObjectChangedEventHandler m_ObjectChangedDelegate;

		/// <summary>
		/// Cookie from IConnectionPoint.Advise, which remove passes to Unadvise to detach this
		/// sink; it stays zero until Advise returns.
		/// </summary>
		public int m_dwCookie;

		public void ObjectChanged(IBaseObject baseObject)
		{
			// A sink whose delegate is unset ignores the call instead of throwing a
			// NullReferenceException back into the COM caller.
			if (m_ObjectChangedDelegate != null)
			{
				m_ObjectChangedDelegate(baseObject);
			}
		}

		/// <summary>
		/// Internal, so sinks are created by the providers in this assembly; add fills in both
		/// fields.
		/// </summary>
		internal IBaseObjectEvents2_SinkHelper()
		{
			m_dwCookie = 0;
			m_ObjectChangedDelegate = null;
		}
	}
	internal sealed partial class IBaseObjectEvents2_EventProvider : IBaseObjectEvents2_Event, IDisposable
	{
		/// <summary>
		/// Set from the RCW in the constructor and used only by Init to look up the event
		/// connection point.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// One sink per successful add, in add order; null before the first add and set back to
		/// null when the last sink is removed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means not connected, and add calls Init whenever it is null, so the lookup runs on
		/// the first add and again after the list was emptied.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
			// Interface ID of the outgoing event interface to look up. FindConnectionPoint reports
			// a failing HRESULT as an exception, which leaves m_ConnectionPoint and the list
			// unset.
			Guid g = new Guid(new byte[] { 0xa2, 0x51, 0x79, 0x24, 0x1a, 0x66, 0x7f, 0x4b, 0xa5, 0x6e, 0x8a, 0x53, 0xac, 0xee, 0x9c, 0x7e });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) tmp;
			// Created together with the connection point, so the list exists whenever
			// m_ConnectionPoint is set.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Each call creates its own sink, so adding the same delegate twice advises two sinks and
		/// the handler runs twice per event.
		/// </summary>
		public void add_ObjectChanged(IBaseObjectEvents2_ObjectChangedEventHandler h)
		{
			// Locks on the provider so Init, Advise and the list update happen as one step against
			// a concurrent add or remove.
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBaseObjectEvents2_SinkHelper helper = new IBaseObjectEvents2_SinkHelper();
				int cookie = 0;
				// Advise runs before the sink is stored; if it throws, the sink is not added and
				// finally still releases the lock.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ObjectChangedDelegate = h;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Detaches only the first sink whose delegate equals h. A handler added twice needs two
		/// removes, and an unknown delegate changes nothing.
		/// </summary>
		public void remove_ObjectChanged(IBaseObjectEvents2_ObjectChangedEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// Null before any add or after the last sink was removed, when there is nothing to
				// detach.
				if (m_aEventSinkHelpers != null)
				{
					// count is read before RemoveAt, so count == 1 below means the list has just
					// become empty. With one sink, count is 1, the match at i = 0 is removed and
					// the connection point is released.
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							IBaseObjectEvents2_SinkHelper helper = (IBaseObjectEvents2_SinkHelper) m_aEventSinkHelpers[i];
							// Delegate equality compares target and method, so a new delegate made
							// from the same method and object matches the one that was added.
							if ((helper.m_ObjectChangedDelegate != null) && (helper.m_ObjectChangedDelegate.Equals(h)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								// The cookie saved at add time tells the connection point which
								// sink to drop.
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count == 1)
								{
									// Releasing the RCW and nulling both fields return the
									// provider to its starting state, so a later add goes through
									// Init again.
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// Stops at the first match; after RemoveAt the list is shorter
								// than count.
								break;
							}
							i++;
						}
						while (i < count);

					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// rcw must implement IConnectionPointContainer or the cast throws InvalidCastException;
		/// nothing is advised until the first add.
		/// </summary>
		public IBaseObjectEvents2_EventProvider(object rcw)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) rcw;
		}

		public void Dispose()
		{
			// Runs Finalize directly, then suppresses finalization so the garbage collector does
			// not run it a second time.
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// One sink type serves both progress events. add sets only the delegate for the event being
	/// subscribed, so the other callback on that sink does nothing.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IProtocolInstrumentEvents_SinkHelper : IProtocolInstrumentEvents
	{
		public IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler m_NotifyFwUpdateProgressDelegate;
		public IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler m_NotifyPwUpUpdateProgressDelegate;

		public int m_dwCookie;

		/// <summary>
		/// Sinks added for the power-up event have a null delegate here and drop this call.
		/// </summary>
		public void NotifyFwUpdateProgress(int progress, EOperationState state)
		{
			if (m_NotifyFwUpdateProgressDelegate != null)
			{
				m_NotifyFwUpdateProgressDelegate(progress, state);
			}
		}

		/// <summary>
		/// Sinks added for the firmware event have a null delegate here and drop this call.
		/// </summary>
		public void NotifyPwUpUpdateProgress(int progress, EPowerUpOperationState state)
		{
			if (m_NotifyPwUpUpdateProgressDelegate != null)
			{
				m_NotifyPwUpUpdateProgressDelegate(progress, state);
			}
		}

		internal IProtocolInstrumentEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_NotifyFwUpdateProgressDelegate = null;
			m_NotifyPwUpUpdateProgressDelegate = null;
		}
	}
	internal sealed partial class IProtocolInstrumentEvents_EventProvider : IProtocolInstrumentEvents_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds the sinks of both events in one list, so the connection point is released only
		/// when no sink for either event remains.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
			Guid g = new Guid(new byte[] { 0x49, 0x5c, 0xcb, 0x58, 0x2b, 0x13, 0xd8, 0x44, 0xa1, 0x92, 0x7a, 0x51, 0x60, 0xbb, 0x06, 0x10 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Each handler gets its own sink and Advise cookie, even though both events share one
		/// connection point.
		/// </summary>
		public void add_NotifyFwUpdateProgress(IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IProtocolInstrumentEvents_SinkHelper helper = new IProtocolInstrumentEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_NotifyFwUpdateProgressDelegate = h;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_NotifyFwUpdateProgress(IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							IProtocolInstrumentEvents_SinkHelper helper = (IProtocolInstrumentEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Only sinks created for the firmware event have this delegate set, so
							// power-up sinks are skipped.
							if ((helper.m_NotifyFwUpdateProgressDelegate != null) && (helper.m_NotifyFwUpdateProgressDelegate.Equals(h)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// count covers sinks of both events. With one firmware sink and
								// one power-up sink, count is 2, so removing the firmware handler
								// keeps the connection point open.
								if (count == 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < count);

					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Like the firmware add, but fills only the power-up delegate on the new sink.
		/// </summary>
		public void add_NotifyPwUpUpdateProgress(IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IProtocolInstrumentEvents_SinkHelper helper = new IProtocolInstrumentEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_NotifyPwUpUpdateProgressDelegate = h;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_NotifyPwUpUpdateProgress(IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							IProtocolInstrumentEvents_SinkHelper helper = (IProtocolInstrumentEvents_SinkHelper) m_aEventSinkHelpers[i];
							// Only sinks created for the power-up event have this delegate set, so
							// firmware sinks are skipped.
							if ((helper.m_NotifyPwUpUpdateProgressDelegate != null) && (helper.m_NotifyPwUpUpdateProgressDelegate.Equals(h)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count == 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < count);

					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Nothing is advised here; the first add of either event performs the lookup.
		/// </summary>
		public IProtocolInstrumentEvents_EventProvider(object rcw)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) rcw;
		}

		public void Dispose()
		{
			// Same order as the other providers: Finalize runs first, then the finalizer is
			// suppressed.
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Forwards node add, remove and change callbacks. The tree and property nodes arrive as plain
	/// objects and are passed on without casting.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ITestConfigurationEvents_SinkHelper : ITestConfigurationEvents
	{
		public ITestConfigurationEvents_NodeAddedEventHandler m_NodeAddedDelegate;
		public ITestConfigurationEvents_NodeRemovedEventHandler m_NodeRemovedDelegate;
		public ITestConfigurationEvents_NodeChangedEventHandler m_NodeChangedDelegate;

		public int m_dwCookie;

		public void NodeAdded(object rTreeNode)
		{
			if (m_NodeAddedDelegate != null)
			{
				m_NodeAddedDelegate(rTreeNode);
			}
		}

		public void NodeRemoved(object rTreeNode)
		{
			if (m_NodeRemovedDelegate != null)
			{
				m_NodeRemovedDelegate(rTreeNode);
			}
		}

		/// <summary>
		/// Passes the node and its property node in the order received, null values included.
		/// </summary>
		public void NodeChanged(object rTreeNode, object rPropertyNode)
		{
			if (m_NodeChangedDelegate != null)
			{
				m_NodeChangedDelegate(rTreeNode, rPropertyNode);
			}
		}

		internal ITestConfigurationEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_NodeAddedDelegate = null;
			m_NodeRemovedDelegate = null;
			m_NodeChangedDelegate = null;
		}
	}
	internal sealed partial class ITestConfigurationEvents_EventProvider : ITestConfigurationEvents_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Shared by all three node events; which event an entry serves is shown by which of its
		/// delegates is non-null.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
			Guid g = new Guid(new byte[] { 0x14, 0x0d, 0x2a, 0x05, 0x8a, 0x56, 0x12, 0x43, 0xb1, 0x54, 0xe7, 0xae, 0x0c, 0x86, 0x27, 0x7b });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Fills only m_NodeAddedDelegate, so this sink ignores removed and changed callbacks.
		/// </summary>
		public void add_NodeAdded(ITestConfigurationEvents_NodeAddedEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITestConfigurationEvents_SinkHelper helper = new ITestConfigurationEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_NodeAddedDelegate = h;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches only sinks whose added-delegate is set, leaving sinks for the other two node
		/// events alone.
		/// </summary>
		public void remove_NodeAdded(ITestConfigurationEvents_NodeAddedEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							ITestConfigurationEvents_SinkHelper helper = (ITestConfigurationEvents_SinkHelper) m_aEventSinkHelpers[i];
							if ((helper.m_NodeAddedDelegate != null) && (helper.m_NodeAddedDelegate.Equals(h)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// With one handler for each of the three node events, count is 3
								// here, so the connection point stays advised for the other two.
								if (count == 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < count);

					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Fills only m_NodeRemovedDelegate on the new sink.
		/// </summary>
		public void add_NodeRemoved(ITestConfigurationEvents_NodeRemovedEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITestConfigurationEvents_SinkHelper helper = new ITestConfigurationEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_NodeRemovedDelegate = h;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches only sinks whose removed-delegate is set.
		/// </summary>
		public void remove_NodeRemoved(ITestConfigurationEvents_NodeRemovedEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							ITestConfigurationEvents_SinkHelper helper = (ITestConfigurationEvents_SinkHelper) m_aEventSinkHelpers[i];
							if ((helper.m_NodeRemovedDelegate != null) && (helper.m_NodeRemovedDelegate.Equals(h)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count == 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < count);

					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Fills only m_NodeChangedDelegate on the new sink.
		/// </summary>
		public void add_NodeChanged(ITestConfigurationEvents_NodeChangedEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ITestConfigurationEvents_SinkHelper helper = new ITestConfigurationEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_NodeChangedDelegate = h;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches only sinks whose changed-delegate is set; the connection point is released only
		/// if this was the last sink of any node event.
		/// </summary>
		public void remove_NodeChanged(ITestConfigurationEvents_NodeChangedEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							ITestConfigurationEvents_SinkHelper helper = (ITestConfigurationEvents_SinkHelper) m_aEventSinkHelpers[i];
							if ((helper.m_NodeChangedDelegate != null) && (helper.m_NodeChangedDelegate.Equals(h)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count == 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < count);

					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The cast requires rcw to implement IConnectionPointContainer; no connection point is
		/// looked up yet.
		/// </summary>
		public ITestConfigurationEvents_EventProvider(object rcw)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) rcw;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Forwards NotifyUpdate calls with their reason string to one delegate per sink.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IBaseObjectEvents_SinkHelper : IBaseObjectEvents
	{
		public IBaseObjectEvents_NotifyUpdateEventHandler m_NotifyUpdateDelegate;

		public int m_dwCookie;

		/// <summary>
		/// The reason string is passed to the delegate unchanged, null included.
		/// </summary>
		public void NotifyUpdate(string reason)
		{
			if (m_NotifyUpdateDelegate != null)
			{
				m_NotifyUpdateDelegate(reason);
			}
		}

		internal IBaseObjectEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_NotifyUpdateDelegate = null;
		}
	}
	internal sealed partial class IBaseObjectEvents_EventProvider : IBaseObjectEvents_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
			Guid g = new Guid(new byte[] { 0x95, 0x88, 0x9a, 0x57, 0xd3, 0x22, 0x69, 0x41, 0xa2, 0xdf, 0xf7, 0x1a, 0x0a, 0xb9, 0x4c, 0x77 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// One sink and one Advise per call, as in the other providers.
		/// </summary>
		public void add_NotifyUpdate(IBaseObjectEvents_NotifyUpdateEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBaseObjectEvents_SinkHelper helper = new IBaseObjectEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_NotifyUpdateDelegate = h;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes the first sink whose delegate equals h, then releases the connection point if
		/// the list is now empty.
		/// </summary>
		public void remove_NotifyUpdate(IBaseObjectEvents_NotifyUpdateEventHandler h)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					int i = 0;
					if (0 < count)
					{
						do
						{
							IBaseObjectEvents_SinkHelper helper = (IBaseObjectEvents_SinkHelper) m_aEventSinkHelpers[i];
							if ((helper.m_NotifyUpdateDelegate != null) && (helper.m_NotifyUpdateDelegate.Equals(h)))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if (count == 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							i++;
						}
						while (i < count);

					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Only stores the container; Init runs on the first add.
		/// </summary>
		public IBaseObjectEvents_EventProvider(object rcw)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) rcw;
		}

		public void Dispose()
		{
			// Runs Finalize at once and then keeps the garbage collector from running it again.
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Instrument COM class whose methods are extern InternalCall members, so calls go through the
	/// runtime to the unmanaged object. Its ComSourceInterfaces attribute names
	/// IProtocolInstrumentEvents as the event source, matching the sink helper and provider above.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[Guid("C0B30196-7208-479F-A589-C3557E22BF36")]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IProtocolInstrumentEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ComInstrument8100G3Class : IInstrument8100G3, ComInstrument8100G3, IProtocolInstrumentEvents_Event, Ralsanex.Protocol.Instrument.Def.Interop.IComProtocolInstrument
	{
		/// <summary>
		/// Extern events of the IProtocolInstrumentEvents delegate types; subscribing uses the
		/// runtime's COM event handling rather than a managed field.
		/// </summary>
		public virtual extern event IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler NotifyFwUpdateProgress;
		public virtual extern event IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler NotifyPwUpUpdateProgress;

		/// <summary>
		/// The requested interface comes back as an IDispatch object, with interfaceKey marshaled
		/// as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetInterfaceInstance([In][MarshalAs(UnmanagedType.BStr)] string interfaceKey);

		/// <summary>
		/// The DispId values on this and the next methods are the dispatch identifiers used when
		/// the call goes through IDispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void StartCriticalOperation();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void StopCriticalOperation();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void ResetToFactoryDefaults();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void Suspend();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void Resume();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Ralsanex.Protocol.Instrument.TestSetup.Interop.IComTestSetup GetTestSetup();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Def.Interop.EComInstrumentState GetInstrumentState();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Def.Interop.EComFirmwareUpdateState GetFirmwareUpdateState();

		/// <summary>
		/// Progress is returned as a single byte, so it lies between 0 and 255.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern byte GetFirmwareUpdateProgress();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern Ralsanex.Protocol.Instrument.Def.Interop.EComInstrumentLastError GetInstrumentLastError();

		/// <summary>
		/// Takes four 16-bit values and three strings marshaled as BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In] short sCard, [In] short sLink, [In] short sUnit, [In] short sSlot, [In][MarshalAs(UnmanagedType.BStr)] string szConfigurationFileLocation, [In][MarshalAs(UnmanagedType.BStr)] string szParams, [In][MarshalAs(UnmanagedType.BStr)] string szApplicationDataPath);

		/// <summary>
		/// Takes an instrument name instead of Initialize's four numeric values; the three strings
		/// after it match Initialize's in order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitializeDemoMode([In][MarshalAs(UnmanagedType.BStr)] string szInstrumentName, [In][MarshalAs(UnmanagedType.BStr)] string szConfigurationFileLocation, [In][MarshalAs(UnmanagedType.BStr)] string szParams, [In][MarshalAs(UnmanagedType.BStr)] string szApplicationDataPath);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Ralsanex.Protocol.Instrument.Def.Interop.IComSerializedDbObjectProvider GetSerializedDbObjectProvider();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Ralsanex.Protocol.Instrument.Def.Interop.IComDbCommander GetDbCommander();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Ralsanex.Protocol.Instrument.Def.Interop.ComConsole GetConsole();

		/// <summary>
		/// Overload of Suspend with a bool flag; the parameterless Suspend above has DispId 5,
		/// while this one has none.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Suspend([In] bool exitFromCriticalPower);

		/// <summary>
		/// Explicit implementation, reachable only through an IComProtocolInstrument reference;
		/// calls through the class use the public Resume with DispId 6.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void Ralsanex.Protocol.Instrument.Def.Interop.IComProtocolInstrument.Resume();
	}
}
