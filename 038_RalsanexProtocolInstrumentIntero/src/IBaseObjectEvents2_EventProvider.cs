/*
 * Connects .NET delegates to a COM object's ObjectChanged events through a connection point. The
 * constructor stores the container. The first add_ObjectChanged runs Init, which looks up the
 * connection point for a fixed interface ID and creates an empty sink list. Each add advises one
 * new sink and keeps it with its cookie. Remove unadvises the first sink whose delegate matches;
 * when that was the only sink, it releases the connection point, so a later add starts over with
 * Init. Both methods lock on the provider instance itself.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;

namespace Ralsanex.Protocol.Instrument.Interop {
	internal sealed partial class IBaseObjectEvents2_EventProvider : IBaseObjectEvents2_Event, IDisposable
	{
			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
				// These sixteen bytes form the ID of the events interface asked for below;
				// Guid(byte[]) requires exactly sixteen.
				Guid eventsInterfaceId = new Guid(new byte[] { 0x1F, 0x4B, 0x22, 0x90, 0x1E, 0xEE, 0x56, 0x4E, 0x90, 0x39, 0xC9, 0x76, 0x25, 0x61, 0x0D, 0x49 });
				m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
				// If FindConnectionPoint throws, neither field is assigned, so m_ConnectionPoint
				// stays null and the next add retries Init.
				m_ConnectionPoint = connectionPoint;
				m_aEventSinkHelpers = new System.Collections.ArrayList();

			}

			// Event add/remove methods
			public void add_ObjectChanged(IBaseObjectEvents2_ObjectChangedEventHandler theDelegate)
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					// Null means no sink was ever added or the last one was removed; either way
					// Init rebuilds the connection point and the list.
					if (m_ConnectionPoint == null)
						Init();
					IBaseObjectEvents2_SinkHelper sinkHelper = new IBaseObjectEvents2_SinkHelper();
					int cookie = 0;
					// Advise returns the cookie that remove later hands to Unadvise.
					m_ConnectionPoint.Advise(sinkHelper, out cookie);
					sinkHelper.m_dwCookie = cookie;
					// The delegate is set after Advise, so an event arriving in between reaches a
					// sink with a null delegate and is ignored.
					sinkHelper.m_ObjectChangedDelegate = theDelegate;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}

			public void remove_ObjectChanged(IBaseObjectEvents2_ObjectChangedEventHandler theDelegate)
			{
				// Find the delegate we've stored in our list, using Equals
				System.Threading.Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						// The count is read before RemoveAt, so a value of 1 below means the
						// removed sink was the only one; with two sinks, removing one keeps the
						// connection point.
						int aEventSinkHelpers_Count = m_aEventSinkHelpers.Count;
						int i = 0;
						// An empty list or no matching delegate leaves everything unchanged.
						if (0 < aEventSinkHelpers_Count)
						{
							while (true)
							{
								IBaseObjectEvents2_SinkHelper rcw = (IBaseObjectEvents2_SinkHelper)m_aEventSinkHelpers[i];
								// Delegate Equals compares target and method, so a separate
								// delegate for the same handler still matches; only the first
								// match is removed.
								if (rcw.m_ObjectChangedDelegate != null && rcw.m_ObjectChangedDelegate.Equals(theDelegate) == true)
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(rcw.m_dwCookie);

									// If we've removed our last item, release our connection point.
									if (aEventSinkHelpers_Count <= 1)
									{
										System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
										m_ConnectionPoint = null;
										// With both fields null, a remove before the next add does
										// nothing, and the next add calls Init again.
										m_aEventSinkHelpers = null;
									}
									break;
								}
								i++;
								if (i >= aEventSinkHelpers_Count)
									break;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}

			// Constructor
			public IBaseObjectEvents2_EventProvider( Object container )
			{
				// A container without IConnectionPointContainer makes this cast throw
				// InvalidCastException; a null container passes here and fails later in Init.
				m_ConnectionPointContainer = (System. Runtime.InteropServices.ComTypes.IConnectionPointContainer ) container;
			}

			public void Dispose()
			{
				// Finalize is called directly, then GC.SuppressFinalize keeps the collector from
				// running the finalizer again.
				Finalize();
				GC.SuppressFinalize( this );
			}

	}
}
