/*
 * Holds a user-information string of 0 to 80 characters and notifies subscribers when it changes.
 * The setter stores a new value and, if anyone has subscribed, starts every handler asynchronously
 * through BeginInvoke; the completion callback ends each call and unsubscribes a handler whose
 * call threw. Subscription, the invocation-list snapshot and removals all take the same syncRoot
 * lock. RemoveClient also prunes handlers whose MarshalByRefObject target yields no host
 * information from the GenuineChannels lookup. The min and max queries answer only for
 * "UserInformation".
 */
using System;

using Ralsanex.Protocol.Design.Instrument;
using InstrumentInterop = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.RemoteControl.Instrument
{
	public class RemoteControlInjection : BaseObject, IRemoteControlInjection
	{
		/// <summary>
		/// Serialises changes to the handler list; Monitor locks are reentrant, so calling the
		/// event's remove accessor while already holding this lock does not deadlock.
		/// </summary>
		private readonly object syncRoot = new object();

	    private readonly int m_userInformationMinLength = 0;
	    private readonly int m_userInformationMaxLength = 80;

		private RemoteControlInjectionEventHandler remoteControlInjectionUpdated = null;
		public event RemoteControlInjectionEventHandler RemoteControlInjectionUpdated
		{
			add
			{
				lock (syncRoot)
				{
					remoteControlInjectionUpdated += value;
				}
			}
			remove
			{
				lock (syncRoot)
				{
					remoteControlInjectionUpdated -= value;
				}
			}
		}

        private string m_userInformation;

        
        public RemoteControlInjection()
        {
            this.m_userInformation = String.Empty;
        }

		public string UserInformation
		{
			get
			{
				return m_userInformation;
			}
			set
			{
				// Setting the current value again raises no event. A null value fails this Equals
				// check and then throws NullReferenceException on value.Length.
				if (!this.m_userInformation.Equals(value))
				{
                    // The lower bound is 0, so only the upper limit can fail: an 81-character
                    // string throws, an 80-character one is stored.
                    if ((value.Length >= m_userInformationMinLength) && (value.Length <= m_userInformationMaxLength))
                    {
                        m_userInformation = value;
                        if (remoteControlInjectionUpdated != null)
                        {
                            this.RaiseRemoteControlInjectionUpdatedEvent();
                        }
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException(value, value.Length, String.Format("UserInformation Length must be in the [{0}, {1}] range", m_userInformationMinLength, m_userInformationMaxLength));
                    }
				}
			}
		}

		private void RaiseRemoteControlInjectionUpdatedEvent()
		{
			// Starts empty so the loop below does nothing if the last handler left between the
			// setter's check and this lock.
			Delegate[] invocationList = new Delegate[0];
			lock (syncRoot)
			{
				if (remoteControlInjectionUpdated != null)
				{
					invocationList = remoteControlInjectionUpdated.GetInvocationList();
				}
			}

			AsyncCallback callback = new AsyncCallback(remoteControlInjectionUpdatedAsyncCallbackHandler);
			foreach (RemoteControlInjectionEventHandler eventHandler in invocationList)
			{
				// Each handler is started asynchronously outside the lock with its own event-args
				// object; passing the handler as state lets the callback find which delegate to
				// end.
				IAsyncResult ar = eventHandler.BeginInvoke(this, new RemoteControlInjectionEventArgs(this), callback, eventHandler);
			}
		}

		private void remoteControlInjectionUpdatedAsyncCallbackHandler(IAsyncResult ar)
		{
			RemoteControlInjectionEventHandler caller = (RemoteControlInjectionEventHandler)ar.AsyncState;
			try
			{
				// EndInvoke rethrows anything the handler threw; such a failure unsubscribes that
				// handler, so later updates skip it.
				caller.EndInvoke(ar);
			}
			catch (Exception)
			{
				lock (syncRoot)
				{
					RemoteControlInjectionUpdated -= caller;
				}
			}
		}

		public override object GetMemberMinValue(string memberId)
		{
			// Returns the boxed int 0 for "UserInformation"; any other id throws
			// ArgumentException.
			object retVal = null;
			switch (memberId)
			{
			case "UserInformation":
                retVal = m_userInformationMinLength;
				break;
			default:
				throw new ArgumentException("RemoteControlInjection.GetMemberMinValue can not evaluate memberId " + memberId);
			}
			return retVal;
		}

		public override object GetMemberMaxValue(string memberId)
		{
			object retVal = null;
			switch (memberId)
			{
			case "UserInformation":
                retVal = m_userInformationMaxLength;
				break;
			default:
				throw new ArgumentException("RemoteControlInjection.GetMemberMaxValue can not evaluate memberId " + memberId);
			}
			return retVal;
		}

		public override InstrumentInterop.ComMemberList GetAvailableMembers()
		{
			throw new NotImplementedException("RemoteControlInjection.GetAvailableMembers");
		}

		public override InstrumentInterop.EObjectState GetMemberState(string memberId)
		{
			// Every member id, known or not, reports as editable.
			InstrumentInterop.EObjectState retVal = InstrumentInterop.EObjectState.ObjectStateEditable;
			return retVal;
		}

		public override InstrumentInterop.EObjectState GetObjectState()
		{
			InstrumentInterop.EObjectState retVal = InstrumentInterop.EObjectState.ObjectStateEditable;
			return retVal;
		}

		public override void RemoveClient()
		{
			lock (syncRoot)
			{
				if (remoteControlInjectionUpdated != null)
				{
					// The loop walks this snapshot array, so removing handlers inside it does not
					// disturb the iteration.
					System.Delegate[] invocationEntries = remoteControlInjectionUpdated.GetInvocationList();
					for (int invocationEntryIndex = 0; invocationEntryIndex < invocationEntries.Length; invocationEntryIndex++)
					{
						RemoteControlInjectionEventHandler eventHandler = (RemoteControlInjectionEventHandler)invocationEntries[invocationEntryIndex];
						// A handler whose target is not a MarshalByRefObject is kept.
						if ((eventHandler.Target is MarshalByRefObject) && Belikov.GenuineChannels.GenuineUtility.FetchHostInformationFromMbr((MarshalByRefObject)eventHandler.Target) == null)
						{
							System.Diagnostics.Trace.WriteLine(String.Format("[{0}] Removing disconnected client from {1}'s invocation list", this.GetType().Name, "BaseNotifyUpdate"));
							RemoteControlInjectionUpdated -= eventHandler;
						}
					}
				}
			}
			// The base cleanup runs after this class's lock is released.
			base.RemoveClient();
		}

		public delegate void RemoteControlInjectionEventHandler(object sender, RemoteControlInjectionEventArgs e);
    }
}
