/*
 * Wraps an interop test logger: counts, full status and record lists read through to the COM
 * object, each list wrapped anew per call. Five managed events share one nested ComObjectEvent
 * sink that is created under syncRoot when a handler is added while no sink exists, and disposed
 * when a removal leaves all five handler fields null. The sink reaches its wrapper only through a
 * weak reference and turns each COM notification into the matching OnXxx call, writing any
 * exception to a log file instead of letting it escape. The Invocation and InvocationError methods
 * match EventContext's AsyncFire and ErrorHandler delegates.
 */
using System;
using System.IO;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	public partial class TestLogger : BaseObject, ITestLogger
	{
		private readonly ITestLogger comObject;
		/// <summary>
		/// Null until the first handler is added and again after the last is removed; the finalizer
		/// disposes it if it is still set.
		/// </summary>
		private ComObjectEvent comObjectEvent;

		/// <summary>
		/// Guards the five handler fields and the sink's creation and disposal in every add and
		/// remove accessor.
		/// </summary>
		private object syncRoot = new object();
		/// <summary>
		/// All five of these being null together is the signal to release the sink.
		/// </summary>
		private EventHandler logRecordAdded;
		private EventHandler logRecordUpdated;
		private EventHandler logCleared;
		private EventHandler logCreated;
		private EventHandler logRecordDiscarded;

		#region Constructors
		/// <summary>
		/// Throws InvalidCastException unless the object implements both ITestLogger and
		/// IBaseObject.
		/// </summary>
		internal TestLogger(object comObject)
			: base((IBaseObject)(ITestLogger)comObject)
		{
			this.comObject = (ITestLogger)comObject;
		}

		internal TestLogger(ITestLogger comObject)
			: base((IBaseObject)comObject)
		{
			this.comObject = comObject;
		}
		#endregion

		public static TestLogger GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			TestLogger tl = factoryProvider.InterfaceFactory.GetTestLogger() as TestLogger;
			return WrapBaseObjectInEventProxy<TestLogger>(tl, factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary>
		/// Same as the parameterless overload but asks the factory for the logger of one test
		/// number; a non-TestLogger result becomes null through the as cast.
		/// </summary>
		public static TestLogger GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			TestLogger tl = factoryProvider.InterfaceFactory.GetTestLogger(testNumber) as TestLogger;
			return WrapBaseObjectInEventProxy<TestLogger>(tl, factoryProvider.InterfaceFactory.Instrument);
		}

		#region Event support
		/// <summary>
		/// Disposes the sink when the wrapper is finalized while handlers are still registered.
		/// </summary>
		~TestLogger()
		{
			if (comObjectEvent != null)
				comObjectEvent.Dispose();
		}

		private partial class ComObjectEvent : IDisposable
		{
			/// <summary>
			/// Weak, so a live COM subscription does not keep the wrapper alive; once it is
			/// collected, Target is null and notifications are dropped.
			/// </summary>
			private readonly WeakReference obj;
			/// <summary>
			/// Cleared by every Dispose call, so a second Dispose finds nothing to unsubscribe.
			/// </summary>
			private ITestLogger comObject;
			/// <summary>
			/// Null delegates are skipped when unsubscribing.
			/// </summary>
			private readonly ITestLoggerEvents_LogRecordAddedEventHandler logRecordAddedDelegate;
			private readonly ITestLoggerEvents_LogRecordUpdatedEventHandler logRecordUpdatedDelegate;
			private readonly ITestLoggerEvents_LogClearedEventHandler logClearedDelegate;
			private readonly ITestLoggerEvents_LogCreatedEventHandler logCreatedDelegate;
			private readonly ITestLoggerEvents_LogRecordDiscardedEventHandler logRecordDiscardedDelegate;
			#region ComObjectEvent Finalizer
			/// <summary>
			/// Runs only if Dispose was never called, and then only clears comObject without
			/// unsubscribing from the COM events.
			/// </summary>
			~ComObjectEvent()
			{
				Dispose(false);
			}
			#endregion ComObjectEvent Finalizer

			#region Dispose
			/// <summary>
			/// Unsubscribes and stops the finalizer from running a second cleanup.
			/// </summary>
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			/// <summary>
			/// With disposing true, removes each non-null delegate from the COM object's event
			/// interface, provided the object implements it; in every case it then drops the COM
			/// reference.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
				if (disposing == true)
				{
					ITestLoggerEvents_Event log = comObject as ITestLoggerEvents_Event;
					if (log != null)
					{
						if (logRecordAddedDelegate != null) log.LogRecordAdded -= logRecordAddedDelegate;
						if (logRecordUpdatedDelegate != null) log.LogRecordUpdated -= logRecordUpdatedDelegate;
						if (logClearedDelegate != null) log.LogCleared -= logClearedDelegate;
						if (logCreatedDelegate != null) log.LogCreated -= logCreatedDelegate;
						if (logRecordDiscardedDelegate != null) log.LogRecordDiscarded -= logRecordDiscardedDelegate;
					}
				}
				comObject = null;
			}
			#endregion Dispose

			#region comObject Event Handlers
			/// <summary>
			/// Forwards to OnLogRecordAdded with EventArgs.Empty. Any exception, including one
			/// thrown by a subscriber, is appended to a log file with the time, the sink type and
			/// the exception text, and is not rethrown.
			/// </summary>
			private void comObject_LogRecordAdded()
			{
				try
				{
					TestLogger r = (TestLogger)obj.Target;
					if (r != null)
					{
						r.OnLogRecordAdded(EventArgs.Empty);
					}
				}
				catch (Exception ex)
				{
					// The second argument opens the file in append mode and creates it if missing.
					StreamWriter sw = new StreamWriter("/MANAGED_EXCEPTION_IN_UNMANAGED_THREAD.log", true);
					using (sw)
					{
						sw.WriteLine("{0} - Notification of {1} failed for the following reason: {2}", DateTime.Now.ToString(), this.GetType().ToString(), ex.ToString());
						sw.Flush();
					}
				}
			}

			/// <summary>
			/// Same pattern as comObject_LogRecordAdded, forwarding to OnLogRecordUpdated.
			/// </summary>
			private void comObject_LogRecordUpdated()
			{
				try
				{
					TestLogger r = (TestLogger)obj.Target;
					if (r != null)
					{
						r.OnLogRecordUpdated(EventArgs.Empty);
					}
				}
				catch (Exception ex)
				{
					StreamWriter sw = new StreamWriter("/MANAGED_EXCEPTION_IN_UNMANAGED_THREAD.log", true);
					using (sw)
					{
						sw.WriteLine("{0} - Notification of {1} failed for the following reason: {2}", DateTime.Now.ToString(), this.GetType().ToString(), ex.ToString());
						sw.Flush();
					}
				}
			}

			/// <summary>
			/// Same pattern, forwarding to OnLogCleared.
			/// </summary>
			private void comObject_LogCleared()
			{
				try
				{
					TestLogger r = (TestLogger)obj.Target;
					if (r != null)
					{
						r.OnLogCleared(EventArgs.Empty);
					}
				}
				catch (Exception ex)
				{
					StreamWriter sw = new StreamWriter("/MANAGED_EXCEPTION_IN_UNMANAGED_THREAD.log", true);
					using (sw)
					{
						sw.WriteLine("{0} - Notification of {1} failed for the following reason: {2}", DateTime.Now.ToString(), this.GetType().ToString(), ex.ToString());
						sw.Flush();
					}
				}
			}

			/// <summary>
			/// Same pattern, forwarding to OnLogCreated.
			/// </summary>
			private void comObject_LogCreated()
			{
				try
				{
					TestLogger r = (TestLogger)obj.Target;
					if (r != null)
					{
						r.OnLogCreated(EventArgs.Empty);
					}
				}
				catch (Exception ex)
				{
					StreamWriter sw = new StreamWriter("/MANAGED_EXCEPTION_IN_UNMANAGED_THREAD.log", true);
					using (sw)
					{
						sw.WriteLine("{0} - Notification of {1} failed for the following reason: {2}", DateTime.Now.ToString(), this.GetType().ToString(), ex.ToString());
						sw.Flush();
					}
				}
			}

			/// <summary>
			/// Same pattern, forwarding to OnLogRecordDiscarded.
			/// </summary>
			private void comObject_LogRecordDiscarded()
			{
				try
				{
					TestLogger r = (TestLogger)obj.Target;
					if (r != null)
					{
						r.OnLogRecordDiscarded(EventArgs.Empty);
					}
				}
				catch (Exception ex)
				{
					StreamWriter sw = new StreamWriter("/MANAGED_EXCEPTION_IN_UNMANAGED_THREAD.log", true);
					using (sw)
					{
						sw.WriteLine("{0} - Notification of {1} failed for the following reason: {2}", DateTime.Now.ToString(), this.GetType().ToString(), ex.ToString());
						sw.Flush();
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// The sink is built only when none exists and this event has no handlers yet; if another
		/// event already created it, the new handler just joins the shared sink.
		/// </summary>
		public event EventHandler LogRecordAdded
		{
			add
			{
				lock (syncRoot)
				{
					if (comObjectEvent == null && logRecordAdded == null)
					{
						comObjectEvent = new ComObjectEvent(this, comObject);
					}
					logRecordAdded += value;
				}
			}
			remove
			{
				lock (syncRoot)
				{
					logRecordAdded -= value;
					// The sink is released only when no event has any handlers left, whichever event
					// is being unsubscribed here.
					if (logRecordAdded == null && logRecordUpdated == null && logCleared == null && logCreated == null && logRecordDiscarded == null && comObjectEvent != null)
					{
						comObjectEvent.Dispose();
						comObjectEvent = null;
					}
				}
			}
		}

		/// <summary>
		/// Raises to current subscribers with this logger as sender; does nothing when none are
		/// registered.
		/// </summary>
		protected virtual void OnLogRecordAdded(EventArgs e)
		{
			if (logRecordAdded != null)
			{
				logRecordAdded(this, e);
			}
		}

		/// <summary>
		/// Fits AsyncFire: args[0] must be a LogRecordEventArgs, otherwise the cast throws
		/// InvalidCastException, and an empty array throws IndexOutOfRangeException.
		/// </summary>
		internal void logRecordAddedInvocation(Delegate del, object[] args)
		{
			EventHandler eventHandler = (EventHandler)del;
			eventHandler(this, (LogRecordEventArgs)args[0]);
		}
		/// <summary>
		/// Fits ErrorHandler: removes the failing handler through the public remove accessor, so
		/// the lock is taken and the sink is released if it was the last handler of any event.
		/// </summary>
		internal void onLogRecordAddedInvocationError(Delegate del)
		{
			this.LogRecordAdded -= (EventHandler)del;
		}


		/// <summary>
		/// Same lifecycle as LogRecordAdded: the sink is shared, created on demand and released
		/// only when all five events are empty.
		/// </summary>
		public event EventHandler LogRecordUpdated
		{
			add
			{
				lock (syncRoot)
				{
					if (comObjectEvent == null && logRecordUpdated == null)
					{
						comObjectEvent = new ComObjectEvent(this, comObject);
					}
					logRecordUpdated += value;
				}
			}
			remove
			{
				lock (syncRoot)
				{
					logRecordUpdated -= value;
					if (logRecordAdded == null && logRecordUpdated == null && logCleared == null && logCreated == null && logRecordDiscarded == null && comObjectEvent != null)
					{
						comObjectEvent.Dispose();
						comObjectEvent = null;
					}
				}
			}
		}

		protected virtual void OnLogRecordUpdated(EventArgs e)
		{
			if (logRecordUpdated != null)
			{
				logRecordUpdated(this, e);
			}
		}

		/// <summary>
		/// Same contract as logRecordAddedInvocation: args[0] must be a LogRecordEventArgs.
		/// </summary>
		internal void logRecordUpdatedInvocation(Delegate del, object[] args)
		{
			EventHandler eventHandler = (EventHandler)del;
			eventHandler(this, (LogRecordEventArgs)args[0]);
		}
		internal void onLogRecordUpdatedInvocationError(Delegate del)
		{
			this.LogRecordUpdated -= (EventHandler)del;
		}


		public event EventHandler LogCleared
		{
			add
			{
				lock (syncRoot)
				{
					if (comObjectEvent == null && logCleared == null)
					{
						comObjectEvent = new ComObjectEvent(this, comObject);
					}
					logCleared += value;
				}
			}
			remove
			{
				lock (syncRoot)
				{
					logCleared -= value;
					if (logRecordAdded == null && logRecordUpdated == null && logCleared == null && logCreated == null && logRecordDiscarded == null && comObjectEvent != null)
					{
						comObjectEvent.Dispose();
						comObjectEvent = null;
					}
				}
			}
		}

		protected virtual void OnLogCleared(EventArgs e)
		{
			if (logCleared != null)
			{
				logCleared(this, e);
			}
		}

		/// <summary>
		/// Unlike the record events, accepts any EventArgs in args[0].
		/// </summary>
		internal void logClearedInvocation(Delegate del, object[] args)
		{
			EventHandler eventHandler = (EventHandler)del;
			eventHandler(this, (EventArgs)args[0]);
		}
		internal void onLogClearedInvocationError(Delegate del)
		{
			this.LogCleared -= (EventHandler)del;
		}


		public event EventHandler LogCreated
		{
			add
			{
				lock (syncRoot)
				{
					if (comObjectEvent == null && logCreated == null)
					{
						comObjectEvent = new ComObjectEvent(this, comObject);
					}
					logCreated += value;
				}
			}
			remove
			{
				lock (syncRoot)
				{
					logCreated -= value;
					if (logRecordAdded == null && logRecordUpdated == null && logCleared == null && logCreated == null && logRecordDiscarded == null && comObjectEvent != null)
					{
						comObjectEvent.Dispose();
						comObjectEvent = null;
					}
				}
			}
		}

		protected virtual void OnLogCreated(EventArgs e)
		{
			if (logCreated != null)
			{
				logCreated(this, e);
			}
		}

		/// <summary>
		/// Like logClearedInvocation, takes any EventArgs from args[0].
		/// </summary>
		internal void logCreatedInvocation(Delegate del, object[] args)
		{
			EventHandler eventHandler = (EventHandler)del;
			eventHandler(this, (EventArgs)args[0]);
		}
		internal void onLogCreatedInvocationError(Delegate del)
		{
			this.LogCreated -= (EventHandler)del;
		}


		public event EventHandler LogRecordDiscarded
		{
			add
			{
				lock (syncRoot)
				{
					if (comObjectEvent == null && logRecordDiscarded == null)
					{
						comObjectEvent = new ComObjectEvent(this, comObject);
					}
					logRecordDiscarded += value;
				}
			}
			remove
			{
				lock (syncRoot)
				{
					logRecordDiscarded -= value;
					if (logRecordAdded == null && logRecordUpdated == null && logCleared == null && logCreated == null && logRecordDiscarded == null && comObjectEvent != null)
					{
						comObjectEvent.Dispose();
						comObjectEvent = null;
					}
				}
			}
		}

		protected virtual void OnLogRecordDiscarded(EventArgs e)
		{
			if (logRecordDiscarded != null)
			{
				logRecordDiscarded(this, e);
			}
		}

		internal void logRecordDiscardedInvocation(Delegate del, object[] args)
		{
			EventHandler eventHandler = (EventHandler)del;
			eventHandler(this, (EventArgs)args[0]);
		}
		internal void onLogRecordDiscardedInvocationError(Delegate del)
		{
			this.LogRecordDiscarded -= (EventHandler)del;
		}
		#endregion Event support

		#region ITestLogger Implementation
		/// <summary>
		/// Each read wraps a fresh interop list; repeated reads do not share an instance.
		/// </summary>
		public ComLogRecordList LogRecordList
		{
			get
			{
				return new LogRecordList((ILogRecordList)comObject.LogRecordList);
			}
		}

		public ComLogRecordList RecentLogRecordList
		{
			get
			{
				return new LogRecordList((ILogRecordList)comObject.RecentLogRecordList);
			}
		}

		public ComLogRecordList UpdatedLogRecordList
		{
			get
			{
				return new LogRecordList((ILogRecordList)comObject.UpdatedLogRecordList);
			}
		}

		public Int32 Count
		{
			get
			{
				return comObject.Count;
			}
		}

		public Int32 NewRecordCount
		{
			get
			{
				return comObject.NewRecordCount;
			}
		}

		public Int32 UpdatedRecordCount
		{
			get
			{
				return comObject.UpdatedRecordCount;
			}
		}

		/// <summary>
		/// Both IDs go to the COM object unchanged.
		/// </summary>
		public ComLogRecordList GetRecordsInRange(Int32 beginID, Int32 endID)
		{
			return new LogRecordList((ILogRecordList)comObject.GetRecordsInRange(beginID, endID));
		}

		public Boolean LogFullStatus
		{
			get
			{
				return comObject.LogFullStatus;
			}
		}
		#endregion
	}
}
