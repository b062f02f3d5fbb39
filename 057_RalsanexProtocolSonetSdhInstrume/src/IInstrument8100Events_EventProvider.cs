/*
 * Lets managed handlers subscribe to two COM events. Each add holds a lock on this object, runs
 * Init if no connection point is held, advises a new sink helper, and stores the sink with its
 * cookie in a list. Each remove unadvises and drops the first sink holding an equal delegate. Both
 * events share the lock, the connection point and the list, and these are released once the last
 * sink of either event is removed.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Threading;
	using System.Runtime.InteropServices;

	internal sealed partial class IInstrument8100Events_EventProvider : IInstrument8100Events_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null before the first add and again after the last sink is removed. Add checks it to
		/// decide whether Init must run.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid g = new Guid(new byte[] { 76, 96, 139, 95, 7, 225, 46, 70, 172, 4, 96, 127, 40, 186, 10, 231 });
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public event IInstrument8100Events_NotifyPwUpUpdateProgressEventHandler NotifyPwUpUpdateProgress
		{
			add 
			{
				Monitor.Enter(this);
				try 
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					IInstrument8100Events_SinkHelper aSink = new IInstrument8100Events_SinkHelper();
					int dwCookie = 0;
					// Advise hands back a cookie that remove later passes to Unadvise, so the
					// cookie is stored on the sink.
					m_ConnectionPoint.Advise(aSink, out dwCookie);
					aSink.m_dwCookie = dwCookie;
					aSink.m_NotifyPwUpUpdateProgressDelegate = value;
					m_aEventSinkHelpers.Add(aSink);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove 
			{
				Monitor.Enter(this);
				try 
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int nsinks = m_aEventSinkHelpers.Count;
					for (int index = 0; index < nsinks; index++)
					{
						IInstrument8100Events_SinkHelper aSink = (IInstrument8100Events_SinkHelper)m_aEventSinkHelpers[index];
						// The null check skips sinks registered for the other event. Delegate
						// Equals matches the same method and target, and only the first match is
						// removed even if the handler was added twice.
						if (aSink.m_NotifyPwUpUpdateProgressDelegate != null && aSink.m_NotifyPwUpUpdateProgressDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
							// nsinks was read before RemoveAt and counts sinks of both events.
							// Breaking here also stops the loop before that stale count could
							// index past the shrunken list.
							if (nsinks > 1)
							{
								break;
							}
							// Reached only when the removed sink was the last one, for example
							// after one add and one remove. The connection point is released and
							// both fields are set to null, so the next add runs Init again.
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		public event IInstrument8100Events_NotifyFwUpdateProgressEventHandler NotifyFwUpdateProgress
		{
			add 
			{
				Monitor.Enter(this);
				try 
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					IInstrument8100Events_SinkHelper aSink = new IInstrument8100Events_SinkHelper();
					int dwCookie = 0;
					m_ConnectionPoint.Advise(aSink, out dwCookie);
					aSink.m_dwCookie = dwCookie;
					aSink.m_NotifyFwUpdateProgressDelegate = value;
					m_aEventSinkHelpers.Add(aSink);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			remove 
			{
				Monitor.Enter(this);
				try 
				{
					if (m_aEventSinkHelpers == null)
					{
						return;
					}
					int nsinks = m_aEventSinkHelpers.Count;
					for (int index = 0; index < nsinks; index++)
					{
						IInstrument8100Events_SinkHelper aSink = (IInstrument8100Events_SinkHelper)m_aEventSinkHelpers[index];
						if (aSink.m_NotifyFwUpdateProgressDelegate != null && aSink.m_NotifyFwUpdateProgressDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
							if (nsinks > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		public IInstrument8100Events_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		public void  Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
