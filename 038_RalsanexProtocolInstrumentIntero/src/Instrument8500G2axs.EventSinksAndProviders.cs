/*
 * Connects COM connection-point events from instrument objects to .NET delegates. Each
 * _EventProvider casts the object it is given to IConnectionPointContainer, and its Init looks up
 * one connection point by a fixed interface GUID and starts an empty list of sink helpers. Each
 * _SinkHelper implements a COM event interface and is handed to Advise, which returns the cookie
 * it keeps; IProtocolInstrumentEvents_SinkHelper also forwards incoming calls to a stored
 * delegate. For IProtocolInstrumentEvents, each add advises a new helper holding one delegate, and
 * each remove unadvises the first helper whose delegate equals the handler, releasing the
 * connection point once the last helper is gone. All add and remove accessors lock on the provider
 * instance, so the connection point and the helper list are changed only under that lock.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Ralsanex.Protocol.Instrument.Interop
{
	internal sealed partial class IPatternConfigurationTxEvents_EventProvider : IPatternConfigurationTxEvents_Event, IDisposable
	{
		/// <summary>
		/// Source object from the constructor; it is queried only inside Init, so nothing reaches
		/// it before the first lookup.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Advised sink helpers, one per subscription; null until Init runs.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Connection point found by Init; null until then.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point for this provider's event interface and resets the helper
		/// list. Callers must run it before Advise is used, and only while m_ConnectionPoint is
		/// null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			// The interface ID is built from a fixed 16-byte array in the byte order that the
			// Guid(byte[]) constructor expects, and it must match the event interface the source
			// exposes.
			Guid guid = new Guid(new byte[]
			{
				211,
				129,
				117,
				90,
				171,
				114,
				34,
				73,
				134,
				245,
				139,
				51,
				70,
				200,
				167,
				137
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			// A new, empty list replaces any previous one, so helpers from before a release are
			// never mixed with new ones.
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Stores only the container and does not contact the COM object. A null argument stays
		/// null and fails only when Init first runs; an object without IConnectionPointContainer
		/// fails here with an invalid cast.
		/// </summary>
		public IPatternConfigurationTxEvents_EventProvider(object RCWItoIPatternConfigurationTxEvents_EventProvider)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWItoIPatternConfigurationTxEvents_EventProvider;
		}

		/// <summary>
		/// Runs the finalization logic now, then tells the GC to skip the finalizer so that cleanup
		/// does not run a second time.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Receives COM callbacks for one subscription. Its public fields are filled by the provider
	/// after Advise, and whichever delegate is null makes the matching callback a no-op.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IProtocolInstrumentEvents_SinkHelper : IProtocolInstrumentEvents
	{
		/// <summary>
		/// Set by the NotifyFwUpdateProgress add accessor; a helper created by another event leaves
		/// this null.
		/// </summary>
		public IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler m_NotifyFwUpdateProgressDelegate;

		public IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler m_NotifyPwUpUpdateProgressDelegate;

		public IProtocolInstrumentEvents_NotifyResumeUpdateProgressEventHandler m_NotifyResumeUpdateProgressDelegate;

		/// <summary>
		/// Cookie returned by Advise; remove passes it to Unadvise to detach exactly this helper.
		/// It stays 0 until Advise succeeds.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Called by the COM source; it forwards the percentage and state unchanged, or returns
		/// quietly when this helper was made for a different event.
		/// </summary>
		public void NotifyFwUpdateProgress(int lPercentDone, EOperationState eState)
		{
			if (m_NotifyFwUpdateProgressDelegate == null)
			{
				return;
			}
			m_NotifyFwUpdateProgressDelegate(lPercentDone, eState);
		}

		/// <summary>
		/// Same forwarding for the power-up progress callback, with an EPowerUpOperationState
		/// value.
		/// </summary>
		public void NotifyPwUpUpdateProgress(int lPercentDone, EPowerUpOperationState eState)
		{
			if (m_NotifyPwUpUpdateProgressDelegate == null)
			{
				return;
			}
			m_NotifyPwUpUpdateProgressDelegate(lPercentDone, eState);
		}

		/// <summary>
		/// Same forwarding for the resume progress callback, with an EResumeOperationState value.
		/// </summary>
		public void NotifyResumeUpdateProgress(int lPercentDone, EResumeOperationState eState)
		{
			if (m_NotifyResumeUpdateProgressDelegate == null)
			{
				return;
			}
			m_NotifyResumeUpdateProgressDelegate(lPercentDone, eState);
		}

		/// <summary>
		/// Internal, so only this assembly creates helpers; all delegates start null and the cookie
		/// starts at 0 until the provider fills them.
		/// </summary>
		internal IProtocolInstrumentEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_NotifyFwUpdateProgressDelegate = null;
			m_NotifyPwUpUpdateProgressDelegate = null;
			m_NotifyResumeUpdateProgressDelegate = null;
		}
	}

	internal sealed partial class IProtocolInstrumentEvents_EventProvider : IProtocolInstrumentEvents_Event, IDisposable
	{
		/// <summary>
		/// Source object; Init queries it the first time any of the three events gets a handler.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds helpers for all three events together; each helper has only one of its three
		/// delegate fields set.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Same lookup as the other providers, with this provider's own event interface ID.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				21,
				199,
				158,
				181,
				110,
				201,
				149,
				79,
				145,
				174,
				151,
				112,
				75,
				182,
				172,
				66
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each subscription is its own COM advise. For example, adding the same handler twice
		/// creates two helpers with two cookies, and the callback then runs twice per event.
		/// </summary>
		public event IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler NotifyFwUpdateProgress
		{
			add
			{
				// Locks on this provider, the same object the other two events use, so adds and
				// removes across all three events are serialized.
				Monitor.Enter(this);
				try
				{
					// A null connection point means either first use or that the last helper was
					// removed; Init then finds it again and starts a fresh list.
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					IProtocolInstrumentEvents_SinkHelper iProtocolInstrumentEvents_SinkHelper = new IProtocolInstrumentEvents_SinkHelper();
					int cookie = 0;
					// The helper is advised before its delegate is set, so a callback arriving in
					// between finds a null delegate and is ignored.
					m_ConnectionPoint.Advise(iProtocolInstrumentEvents_SinkHelper, out cookie);
					iProtocolInstrumentEvents_SinkHelper.m_dwCookie = cookie;
					iProtocolInstrumentEvents_SinkHelper.m_NotifyFwUpdateProgressDelegate = value;
					// The helper is recorded only after Advise succeeds; if Advise throws, the
					// list is unchanged and the lock is released by the finally block.
					m_aEventSinkHelpers.Add(iProtocolInstrumentEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			// Removes at most one subscription per call: the first helper, in list order, whose
			// delegate equals the handler.
			remove
			{
				Monitor.Enter(this);
				try
				{
					// A null list means nothing is advised, either before the first add or after
					// the last remove, so the call does nothing.
					if (m_aEventSinkHelpers != null)
					{
						// Count is taken before any removal, so count > 1 later means at least one
						// helper is still left after this one is removed.
						int count = m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (true)
							{
								IProtocolInstrumentEvents_SinkHelper iProtocolInstrumentEvents_SinkHelper = (IProtocolInstrumentEvents_SinkHelper)m_aEventSinkHelpers[i];
								// Delegate Equals compares target and method, so a new delegate
								// over the same method and instance still matches. Helpers for the
								// other two events have a null field here and are skipped.
								if (iProtocolInstrumentEvents_SinkHelper.m_NotifyFwUpdateProgressDelegate != null && iProtocolInstrumentEvents_SinkHelper.m_NotifyFwUpdateProgressDelegate.Equals(value))
								{
									// The helper is taken out of the list before Unadvise, so if
									// Unadvise throws, the list no longer holds the helper.
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(iProtocolInstrumentEvents_SinkHelper.m_dwCookie);
									// For example, with two helpers and a match at index 1: i goes
									// 0 then 1, the helper is removed and unadvised, and since 2 >
									// 1 the connection point is kept for the remaining helper.
									if (count > 1)
									{
										break;
									}
									// The match was the only helper, so the connection point is
									// released and both fields go null; the next add calls Init
									// again.
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
								// No match at this index; once i reaches the saved count the loop
								// ends and an unknown handler leaves everything unchanged.
								i++;
								if (i >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Works the same way as NotifyFwUpdateProgress but uses the power-up delegate field; a
		/// helper made here is never matched by the other two remove accessors.
		/// </summary>
		public event IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler NotifyPwUpUpdateProgress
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
					// A separate helper, even when a helper for another event already exists,
					// because each helper carries only one delegate.
					IProtocolInstrumentEvents_SinkHelper iProtocolInstrumentEvents_SinkHelper = new IProtocolInstrumentEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(iProtocolInstrumentEvents_SinkHelper, out cookie);
					iProtocolInstrumentEvents_SinkHelper.m_dwCookie = cookie;
					iProtocolInstrumentEvents_SinkHelper.m_NotifyPwUpUpdateProgressDelegate = value;
					m_aEventSinkHelpers.Add(iProtocolInstrumentEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			// Matches only on the power-up delegate, then unadvises and, for the last helper,
			// releases the same way as the first event.
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (true)
							{
								IProtocolInstrumentEvents_SinkHelper iProtocolInstrumentEvents_SinkHelper = (IProtocolInstrumentEvents_SinkHelper)m_aEventSinkHelpers[i];
								if (iProtocolInstrumentEvents_SinkHelper.m_NotifyPwUpUpdateProgressDelegate != null && iProtocolInstrumentEvents_SinkHelper.m_NotifyPwUpUpdateProgressDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(iProtocolInstrumentEvents_SinkHelper.m_dwCookie);
									if (count > 1)
									{
										break;
									}
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
								i++;
								if (i >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Works the same way as the other two events, using the resume delegate field.
		/// </summary>
		public event IProtocolInstrumentEvents_NotifyResumeUpdateProgressEventHandler NotifyResumeUpdateProgress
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
					IProtocolInstrumentEvents_SinkHelper iProtocolInstrumentEvents_SinkHelper = new IProtocolInstrumentEvents_SinkHelper();
					int cookie = 0;
					m_ConnectionPoint.Advise(iProtocolInstrumentEvents_SinkHelper, out cookie);
					iProtocolInstrumentEvents_SinkHelper.m_dwCookie = cookie;
					iProtocolInstrumentEvents_SinkHelper.m_NotifyResumeUpdateProgressDelegate = value;
					m_aEventSinkHelpers.Add(iProtocolInstrumentEvents_SinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
			// Because all three events share one list, the connection point is released only when
			// the removed helper is the last one left of any event.
			remove
			{
				Monitor.Enter(this);
				try
				{
					if (m_aEventSinkHelpers != null)
					{
						int count = m_aEventSinkHelpers.Count;
						int i = 0;
						if (0 < count)
						{
							while (true)
							{
								IProtocolInstrumentEvents_SinkHelper iProtocolInstrumentEvents_SinkHelper = (IProtocolInstrumentEvents_SinkHelper)m_aEventSinkHelpers[i];
								if (iProtocolInstrumentEvents_SinkHelper.m_NotifyResumeUpdateProgressDelegate != null && iProtocolInstrumentEvents_SinkHelper.m_NotifyResumeUpdateProgressDelegate.Equals(value))
								{
									m_aEventSinkHelpers.RemoveAt(i);
									m_ConnectionPoint.Unadvise(iProtocolInstrumentEvents_SinkHelper.m_dwCookie);
									if (count > 1)
									{
										break;
									}
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
									break;
								}
								i++;
								if (i >= count)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Only casts and stores the source; nothing is advised until the first handler is added.
		/// </summary>
		public IProtocolInstrumentEvents_EventProvider(object RCWItoIProtocolInstrumentEvents_EventProvider)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWItoIProtocolInstrumentEvents_EventProvider;
		}

		/// <summary>
		/// Finalization is run now and then suppressed, so the finalizer does not repeat it later.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for ISoftwareOptionConfigurationEvents; it holds only the cookie from Advise.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ISoftwareOptionConfigurationEvents_SinkHelper : ISoftwareOptionConfigurationEvents
	{
		public int m_dwCookie;

		internal ISoftwareOptionConfigurationEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class ISoftwareOptionConfigurationEvents_EventProvider : ISoftwareOptionConfigurationEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Helper list; Init replaces it with an empty one.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for this provider's interface ID and starts an empty
		/// helper list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				128,
				70,
				5,
				21,
				163,
				61,
				98,
				78,
				140,
				90,
				33,
				216,
				39,
				57,
				237,
				73
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Casts the source to IConnectionPointContainer and does nothing else, so construction
		/// never touches the connection point.
		/// </summary>
		public ISoftwareOptionConfigurationEvents_EventProvider(object RCWItoISoftwareOptionConfigurationEvents_EventProvider)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWItoISoftwareOptionConfigurationEvents_EventProvider;
		}

		/// <summary>
		/// Runs finalization at once and suppresses the later finalizer call.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for ICableTestStatisticEvents; it holds only its Advise cookie, which starts at 0.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ICableTestStatisticEvents_SinkHelper : ICableTestStatisticEvents
	{
		public int m_dwCookie;

		internal ICableTestStatisticEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class ICableTestStatisticEvents_EventProvider : ICableTestStatisticEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds this provider's connection point by its fixed interface ID and starts a fresh
		/// helper list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				222,
				74,
				8,
				227,
				123,
				40,
				106,
				70,
				176,
				27,
				142,
				183,
				231,
				209,
				131,
				117
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// An object without IConnectionPointContainer fails here with an invalid cast.
		/// </summary>
		public ICableTestStatisticEvents_EventProvider(object RCWItoICableTestStatisticEvents_EventProvider)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWItoICableTestStatisticEvents_EventProvider;
		}

		/// <summary>
		/// Same disposal order as the other providers: finalization first, then
		/// GC.SuppressFinalize.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for INetworkStatisticEvents; it holds only the cookie.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class INetworkStatisticEvents_SinkHelper : INetworkStatisticEvents
	{
		public int m_dwCookie;

		internal INetworkStatisticEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class INetworkStatisticEvents_EventProvider : INetworkStatisticEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Connection-point lookup by this provider's interface ID; the helper list is reset here
		/// as well.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				151,
				173,
				215,
				207,
				171,
				126,
				36,
				73,
				155,
				251,
				236,
				111,
				101,
				181,
				25,
				10
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Stores the container only, so the lookup waits until Init.
		/// </summary>
		public INetworkStatisticEvents_EventProvider(object RCWItoINetworkStatisticEvents_EventProvider)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWItoINetworkStatisticEvents_EventProvider;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for ITestStatisticEvents with only a cookie field.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ITestStatisticEvents_SinkHelper : ITestStatisticEvents
	{
		public int m_dwCookie;

		internal ITestStatisticEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class ITestStatisticEvents_EventProvider : ITestStatisticEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point for this provider's event interface and starts an empty
		/// helper list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				99,
				64,
				32,
				176,
				130,
				177,
				130,
				76,
				171,
				153,
				73,
				101,
				58,
				0,
				87,
				233
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Casts and stores the source COM object.
		/// </summary>
		public ITestStatisticEvents_EventProvider(object RCWItoITestStatisticEvents_EventProvider)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWItoITestStatisticEvents_EventProvider;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for ITestTimerInjectionEvents; it holds only the Advise cookie.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ITestTimerInjectionEvents_SinkHelper : ITestTimerInjectionEvents
	{
		public int m_dwCookie;

		internal ITestTimerInjectionEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class ITestTimerInjectionEvents_EventProvider : ITestTimerInjectionEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up this provider's connection point by its fixed interface ID and starts an empty
		/// helper list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				211,
				231,
				42,
				126,
				116,
				162,
				113,
				78,
				156,
				166,
				68,
				181,
				162,
				187,
				98,
				225
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// A null argument is stored as null and fails only when Init runs.
		/// </summary>
		public ITestTimerInjectionEvents_EventProvider(object RCWItoITestTimerInjectionEvents_EventProvider)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWItoITestTimerInjectionEvents_EventProvider;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for ISatPerServiceAllPortsConfigurationEvents with only a cookie field.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ISatPerServiceAllPortsConfigurationEvents_SinkHelper : ISatPerServiceAllPortsConfigurationEvents
	{
		public int m_dwCookie;

		internal ISatPerServiceAllPortsConfigurationEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class ISatPerServiceAllPortsConfigurationEvents_EventProvider : ISatPerServiceAllPortsConfigurationEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds this provider's connection point by its interface ID and starts an empty list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				0,
				14,
				87,
				235,
				220,
				112,
				72,
				75,
				140,
				32,
				131,
				109,
				130,
				216,
				200,
				237
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Casts the source to the container interface and does nothing more.
		/// </summary>
		public ISatPerServiceAllPortsConfigurationEvents_EventProvider(object RCWItoISatPerServiceAllPortsConfigurationEvents_EventProvider)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWItoISatPerServiceAllPortsConfigurationEvents_EventProvider;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for IPatternStatisticRxEvents; it holds only the cookie.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IPatternStatisticRxEvents_SinkHelper : IPatternStatisticRxEvents
	{
		public int m_dwCookie;

		internal IPatternStatisticRxEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class IPatternStatisticRxEvents_EventProvider : IPatternStatisticRxEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Connection-point lookup for this provider's interface, followed by a fresh helper list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				125,
				201,
				49,
				53,
				72,
				31,
				238,
				65,
				148,
				65,
				159,
				118,
				35,
				142,
				37,
				134
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Stores the container without any COM call.
		/// </summary>
		public IPatternStatisticRxEvents_EventProvider(object RCWItoIPatternStatisticRxEvents_EventProvider)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWItoIPatternStatisticRxEvents_EventProvider;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for ITrafficStreamSequenceStatisticRxEvents with only a cookie field.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ITrafficStreamSequenceStatisticRxEvents_SinkHelper : ITrafficStreamSequenceStatisticRxEvents
	{
		public int m_dwCookie;

		internal ITrafficStreamSequenceStatisticRxEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class ITrafficStreamSequenceStatisticRxEvents_EventProvider : ITrafficStreamSequenceStatisticRxEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds this provider's connection point by its fixed interface ID and resets the helper
		/// list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				246,
				197,
				4,
				41,
				39,
				232,
				188,
				79,
				161,
				2,
				235,
				23,
				84,
				108,
				209,
				64
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Casts and stores the source.
		/// </summary>
		public ITrafficStreamSequenceStatisticRxEvents_EventProvider(object RCWItoITrafficStreamSequenceStatisticRxEvents_EventProvider)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWItoITrafficStreamSequenceStatisticRxEvents_EventProvider;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for IUdpOverheadEvents; it holds only the cookie.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IUdpOverheadEvents_SinkHelper : IUdpOverheadEvents
	{
		public int m_dwCookie;

		internal IUdpOverheadEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class IUdpOverheadEvents_EventProvider : IUdpOverheadEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for this provider's interface and starts an empty helper
		/// list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				26,
				218,
				235,
				88,
				156,
				57,
				73,
				78,
				153,
				12,
				201,
				178,
				137,
				235,
				49,
				64
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Stores the container only; Init does the lookup later.
		/// </summary>
		public IUdpOverheadEvents_EventProvider(object RCWItoIUdpOverheadEvents_EventProvider)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWItoIUdpOverheadEvents_EventProvider;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for ITrafficStreamThresholdStatisticEvents with only a cookie field.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ITrafficStreamThresholdStatisticEvents_SinkHelper : ITrafficStreamThresholdStatisticEvents
	{
		public int m_dwCookie;

		internal ITrafficStreamThresholdStatisticEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	internal sealed partial class ITrafficStreamThresholdStatisticEvents_EventProvider : ITrafficStreamThresholdStatisticEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds this provider's connection point by its interface ID and starts a fresh helper
		/// list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[]
			{
				188,
				149,
				18,
				11,
				100,
				97,
				64,
				66,
				180,
				11,
				94,
				246,
				178,
				210,
				23,
				98
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Casts the source to IConnectionPointContainer and stores it.
		/// </summary>
		public ITrafficStreamThresholdStatisticEvents_EventProvider(object RCWItoITrafficStreamThresholdStatisticEvents_EventProvider)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWItoITrafficStreamThresholdStatisticEvents_EventProvider;
		}

		/// <summary>
		/// Runs finalization now and suppresses the later finalizer call.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Sink for ITrafficStreamUdpInjectionEvents; it holds only the cookie from Advise.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class ITrafficStreamUdpInjectionEvents_SinkHelper : ITrafficStreamUdpInjectionEvents
	{
		public int m_dwCookie;

		/// <summary>
		/// The cookie starts at 0 until the provider stores the value returned by Advise.
		/// </summary>
		internal ITrafficStreamUdpInjectionEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
