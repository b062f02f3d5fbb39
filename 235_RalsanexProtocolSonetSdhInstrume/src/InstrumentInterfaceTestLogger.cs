/*
 * Wraps a remote test logger so clients can subscribe to its cleared, created, record added and
 * record updated notifications, receiving them with this wrapper as sender. Each event keeps a
 * local delegate chain and hooks the matching remote TestLogger event only while that chain is
 * non-empty. Every add and remove also moves a shared counter through registerBaseEvent and
 * unregisterBaseEvent, which keeps the remote BaseNotifyUpdate event hooked while any logger
 * subscription is counted. Notifications reach private dispatchers that call each local handler,
 * marshalled to its owning thread when needed.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Implements the server part for the instrument public object 
	/// which allows for interface to the test logger.
	/// </summary>
	public class InstrumentInterfaceTestLogger : InstrumentInterface
	{
		#region Private Members

		/// <summary>
		/// Local subscriber chains, one per event; a null chain means the matching remote event is
		/// not hooked.
		/// </summary>
		private EventHandler OnLogClearedEventHandler = null;
		private EventHandler OnLogCreatedEventHandler = null;
		private LogRecordEventHandler OnLogRecordAddedEventHandler = null;
		private LogRecordEventHandler OnLogRecordUpdatedEventHandler = null;
		/// <summary>
		/// Counts adds minus removes over all four events, not distinct handlers; BaseNotifyUpdate
		/// stays hooked while it is above zero.
		/// </summary>
		private int m_nbOfEventsRegistered = 0; 

		#endregion

		#region Constructor

		public InstrumentInterfaceTestLogger()
		{
		}
		#endregion


		#region Events

		/// <summary>
		/// Event triggered when the log is cleared by the instrument
		/// </summary>
		public event EventHandler LogCleared
		{			
			add
			{
				// Every call counts, duplicates included: adding LogCleared twice and LogCreated
				// once leaves the counter at 3, and three removes bring it back to 0 and unhook
				// BaseNotifyUpdate.
				this.registerBaseEvent();

				if(OnLogClearedEventHandler == null)
				{
					((TestLogger)this.m_interfaceInstance).LogCleared += new EventHandler(testLogger_LogCleared);
				}
				OnLogClearedEventHandler += value;
			}
			remove
			{
				OnLogClearedEventHandler -= value;

				if(OnLogClearedEventHandler == null)
				{
					((TestLogger)this.m_interfaceInstance).LogCleared -= new EventHandler(testLogger_LogCleared);
				}
			
				// Runs on every remove, even for a handler that was never added, so adds and
				// removes must be paired to keep the counter in step with real subscriptions.
				this.unregisterBaseEvent();
			}
		}

		/// <summary>
		/// Event triggered when the log is created by the instrument
		/// </summary>
		public event EventHandler LogCreated
		{			
			add
			{
                this.registerBaseEvent();

				if (OnLogCreatedEventHandler == null)
				{
					((TestLogger)this.m_interfaceInstance).LogCreated += new EventHandler(testLogger_LogCreated);
				}
				OnLogCreatedEventHandler += value;
			}
			remove
			{
				OnLogCreatedEventHandler -= value;

				if (OnLogCreatedEventHandler == null)
				{
					((TestLogger)this.m_interfaceInstance).LogCreated -= new EventHandler(testLogger_LogCreated);
				}

                this.unregisterBaseEvent();
			}
		}

		/// <summary>
		/// Event triggered when a log record has been added by the instrument
		/// </summary>
		public event LogRecordEventHandler LogRecordAdded
		{			
			add
			{
                this.registerBaseEvent();

				if (OnLogRecordAddedEventHandler == null)
				{
					((TestLogger)this.m_interfaceInstance).LogRecordAdded += new LogRecordEventHandler(testLogger_LogRecordAdded);
				}
				OnLogRecordAddedEventHandler += value;
			}
			remove
			{
				OnLogRecordAddedEventHandler -= value;
				
				if (OnLogRecordAddedEventHandler == null)
				{    
					((TestLogger)this.m_interfaceInstance).LogRecordAdded -= new LogRecordEventHandler(testLogger_LogRecordAdded);
				}

                this.unregisterBaseEvent();
			}
		}

		/// <summary>
		/// Event triggered when a log record has been updated by the remote interface
		/// </summary>
		public event LogRecordEventHandler LogRecordUpdated
		{			
			add
			{
                this.registerBaseEvent();

				if (OnLogRecordUpdatedEventHandler == null)
				{
					((TestLogger)this.m_interfaceInstance).LogRecordUpdated += new LogRecordEventHandler(testLogger_LogRecordUpdated);
				}
				OnLogRecordUpdatedEventHandler += value;
			}
			remove
			{
				OnLogRecordUpdatedEventHandler -= value;
				
				if (OnLogRecordUpdatedEventHandler == null)
				{
					((TestLogger)this.m_interfaceInstance).LogRecordUpdated -= new LogRecordEventHandler(testLogger_LogRecordUpdated);
				}

                this.unregisterBaseEvent();
			}
		}
	
		/// <summary>
		/// Copies the invocation list, then handles each handler in turn. If its target is an
		/// ISynchronizeInvoke needing a thread switch, the call is queued with BeginInvoke;
		/// otherwise it is called directly, skipping a target Control that is already disposed.
		/// Subscribers always get this wrapper, not the remote logger, as sender.
		/// </summary>
		private void testLogger_LogCleared(object sender, System.EventArgs e)
		{
			Delegate[] eventHandlers = null;

			if (OnLogClearedEventHandler != null)
				eventHandlers = OnLogClearedEventHandler.GetInvocationList();

			if (eventHandlers != null)
			{
				object[] p = { this, e};
				ISynchronizeInvoke syncTarget;
				
				foreach (Delegate d in eventHandlers) 
				{
					syncTarget = d.Target as ISynchronizeInvoke;
					
					if ((syncTarget != null) && syncTarget.InvokeRequired)
					{
						syncTarget.BeginInvoke(d, p);
					}
					else
					{ 
						EventHandler target = (EventHandler) d;
						Control controlTarget = target.Target as Control;

						if (controlTarget != null)
						{
							if (!controlTarget.IsDisposed)
							{
								target(this,e);
							} 
						}
						else
						{
							target(this, e);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same dispatch as testLogger_LogCleared, for LogCreated subscribers.
		/// </summary>
		private void testLogger_LogCreated(object sender, System.EventArgs e)
		{
			Delegate[] eventHandlers = null;

			if (OnLogCreatedEventHandler != null)
				eventHandlers = OnLogCreatedEventHandler.GetInvocationList();

			if (eventHandlers != null)
			{
				object[] p = { this, e};
				ISynchronizeInvoke syncTarget;
				
				foreach (Delegate d in eventHandlers) 
				{
					syncTarget = d.Target as ISynchronizeInvoke;
					
					if ((syncTarget != null) && syncTarget.InvokeRequired)
					{
						syncTarget.BeginInvoke(d, p);
					}
					else
					{
						EventHandler target = (EventHandler) d;
						Control controlTarget = target.Target as Control;

						if (controlTarget != null)
						{
							if (!controlTarget.IsDisposed)
							{
								target(this,e);
							} 
						}
						else
						{
							target(this, e);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same dispatch, with the LogRecordEventArgs passed on as received, for LogRecordAdded
		/// subscribers.
		/// </summary>
		private void testLogger_LogRecordAdded(object sender, LogRecordEventArgs e)
		{
			Delegate[] eventHandlers = null;

			if (OnLogRecordAddedEventHandler != null)
				eventHandlers = OnLogRecordAddedEventHandler.GetInvocationList();

			if (eventHandlers != null)
			{
				object[] p = { this, e};
				ISynchronizeInvoke syncTarget;
				
				foreach (Delegate d in eventHandlers) 
				{
					syncTarget = d.Target as ISynchronizeInvoke;
					
					if ((syncTarget != null) && syncTarget.InvokeRequired)
					{
						syncTarget.BeginInvoke(d, p);
					}
					else
					{
						LogRecordEventHandler target = (LogRecordEventHandler) d;
						Control controlTarget = target.Target as Control;

						if (controlTarget != null)
						{
							if (!controlTarget.IsDisposed)
							{
								target(this,e);
							} 
						}
						else
						{
							target(this, e);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same dispatch for LogRecordUpdated; handlers queued with BeginInvoke run after this
		/// method returns.
		/// </summary>
		private void testLogger_LogRecordUpdated(object sender, LogRecordEventArgs e)
		{
			Delegate[] eventHandlers = null;

			if (OnLogRecordUpdatedEventHandler != null)
				eventHandlers = OnLogRecordUpdatedEventHandler.GetInvocationList();

			if (eventHandlers != null)
			{
				object[] p = { this, e};
				ISynchronizeInvoke syncTarget;
				
				foreach (Delegate d in eventHandlers) 
				{
					syncTarget = d.Target as ISynchronizeInvoke;
					
					if ((syncTarget != null) && syncTarget.InvokeRequired)
					{
						syncTarget.BeginInvoke(d, p);
					}
					else
					{
						LogRecordEventHandler target = (LogRecordEventHandler) d;
						Control controlTarget = target.Target as Control;

						if (controlTarget != null)
						{
							if (!controlTarget.IsDisposed)
							{
								target(this,e);
							} 
						}
						else
						{
							target(this, e);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Requests the instrument for the server object
		/// </summary>
		/// <param name="instrumentInstance">Instrument the interface is requested from</param>
		/// <param name="path">Remote interface path</param>
		/// <returns>Interface object</returns>
		public static InstrumentInterfaceTestLogger Request(Instrument instrumentInstance, string path, bool addToNotificationManager)
		{
			// Only this three-argument form creates an InstrumentInterfaceTestLogger; the
			// inherited two-argument Request passes typeof(InstrumentInterface) and returns a
			// plain base instance. Null comes back when the instrument has no object at the path.
			return (InstrumentInterfaceTestLogger)InstrumentInterface.Request(instrumentInstance, path, addToNotificationManager, typeof(InstrumentInterfaceTestLogger));
		}

		private void registerBaseEvent()
		{
			// Attaches on the transition from zero: with the counter at 0 this hooks
			// BaseNotifyUpdate and then moves to 1; later calls only increment.
			if (m_nbOfEventsRegistered <= 0)
			{
				((TestLogger)m_interfaceInstance).BaseNotifyUpdate += new EventHandler(InstrumentInterfaceTestLogger_BaseNotifyUpdate);
			} 

			m_nbOfEventsRegistered++;
		}

		private void unregisterBaseEvent()
		{

			// Decrements first, so going from 1 to 0 unhooks; the check is <= 0, so extra calls
			// below zero repeat the unhook.
			m_nbOfEventsRegistered--;

			if (m_nbOfEventsRegistered <= 0)
			{
				((TestLogger)m_interfaceInstance).BaseNotifyUpdate -= new EventHandler(InstrumentInterfaceTestLogger_BaseNotifyUpdate);
			} 
		}

        /// <summary>
        /// Does nothing with the notification; registerBaseEvent and unregisterBaseEvent only
        /// manage this subscription on the remote logger.
        /// </summary>
        void InstrumentInterfaceTestLogger_BaseNotifyUpdate(object sender, EventArgs e)
        {
        }
	}
}
