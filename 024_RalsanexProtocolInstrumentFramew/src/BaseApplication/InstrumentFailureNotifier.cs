/*
 * Keeps a set of failure listeners and passes each InstrumentFailureReason on to them. Register
 * and Unregister change the set while holding a lock on the set itself, then call the listener's
 * confirmation callback after the lock is released. Notify works from a copy of the set and checks
 * membership again before each call, so listeners can join or leave while a notification is in
 * progress.
 */
namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using FrameworkTypes.BaseApplication;

    public class InstrumentFailureNotifier : MarshalByRefObject, IInstrumentFailureNotifier
    {
        /// <summary>
        /// This set is also the lock object for every access. HashSet compares listeners with their
        /// own Equals, so two equal listener objects count as one registration.
        /// </summary>
        private readonly HashSet<IInstrumentFailureListener> m_listeners;

        internal InstrumentFailureNotifier()
        {
            m_listeners = new HashSet<IInstrumentFailureListener>();
        }

        void IInstrumentFailureNotifier.Register(IInstrumentFailureListener listener)
        {
            Guard.ThrowIfParamNull(listener, "listener");

            lock (m_listeners)
            {
                // This check runs inside the lock, so only one of two concurrent registrations
                // of the same listener can pass it.
                Guard.ThrowIfTrue(m_listeners.Contains(listener), new ArgumentException("Listener is already Registered."));

                m_listeners.Add(listener);
            }

            // The callback runs after the lock is released, so other threads registering or
            // notifying are not held up while the listener does its work.
            listener.RegistrationConfirmation();
        }

        void IInstrumentFailureNotifier.Unregister(IInstrumentFailureListener listener)
        {
            Guard.ThrowIfParamNull(listener, "listener");

            lock (m_listeners)
            {
                Guard.ThrowIfFalse(m_listeners.Contains(listener), new ArgumentException("Listener was not Registered."));

                m_listeners.Remove(listener);
            }

            listener.UnregistrationConfirmation();
        }

        public void Notify(InstrumentFailureReason failureReason)
        {
            HashSet<IInstrumentFailureListener> listeners;

            lock (m_listeners)
            {
                // Listeners are called from this snapshot, so the lock is not held during the
                // calls and concurrent Register or Unregister cannot disturb the loop.
                listeners = new HashSet<IInstrumentFailureListener>(m_listeners);
            }

            foreach (IInstrumentFailureListener listener in listeners)
            {
                bool registered;

                lock (m_listeners)
                {
                    // A listener removed after the snapshot is skipped. A listener added after it
                    // is not notified in this round.
                    registered = m_listeners.Contains(listener);
                }

                if (registered)
                {
                    listener.Notify(failureReason);
                }
            }
        }
    }
}
