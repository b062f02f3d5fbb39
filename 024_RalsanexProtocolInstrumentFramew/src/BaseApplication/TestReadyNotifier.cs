/*
 * Coordinates a test change with registered listeners. BeginChangingTest tells every listener a
 * change is starting, then blocks until each one has confirmed it is no longer using the test or
 * has unregistered; EndChangingTest then passes listeners the resulting notification object.
 * m_listOfNotifications holds the listeners still owing a confirmation, under a lock, paired with
 * an AutoResetEvent that is set when that list empties. Nested Begin/End calls are counted, so
 * only the outermost pair notifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Framework.Core;
using System.Threading;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    internal class TestReadyNotifier : MarshalByRefObject, ITestReadyNotifier, ITestReadyController
    {
        /// <summary>
        /// Starts unset. It is reset at the start of each change round and set whenever the pending
        /// list becomes empty, which releases the thread waiting in BeginChangingTest.
        /// </summary>
        private readonly AutoResetEvent m_notUsingTestConfirmationEvent;
        private readonly IList<ITestReadyListener> m_listOfListeners;
        /// <summary>
        /// Listeners that have been told of a change but have not yet confirmed. All access to it
        /// is under lock on the list itself.
        /// </summary>
        private readonly IList<ITestReadyListener> m_listOfNotifications;
        /// <summary>
        /// Null from the start of a change until EndChangingTest, and before the first change
        /// completes.
        /// </summary>
        private IDbObject m_notificationObject;
        private bool m_testChanging;

        internal TestReadyNotifier()
        {
            m_notUsingTestConfirmationEvent = new AutoResetEvent(false);
            m_listOfListeners = new List<ITestReadyListener>();
            m_listOfNotifications = new List<ITestReadyListener>();

            m_notificationObject = null;
            m_testChanging = false;
        }

        /// <summary>
        /// Duplicates are rejected. The new listener is told the current state at once, but it is
        /// not added to the pending list, so a listener registering mid-change is not waited for.
        /// </summary>
        void ITestReadyNotifier.Register(ITestReadyListener listener)
        {
            //Listener can't be registred a second time
            Guard.ThrowIfTrue(m_listOfListeners.Contains(listener), new NotSupportedException("Listener already registred"));

            m_listOfListeners.Add(listener);
            listener.RegistrationConfirmation(m_testChanging, m_notificationObject);
        }

        /// <summary>
        /// Removing a pending listener counts as its confirmation, so BeginChangingTest is not left
        /// waiting on a listener that is gone. The event is set only if this listener was actually
        /// pending.
        /// </summary>
        void ITestReadyNotifier.Unregister(ITestReadyListener listener)
        {
            //Listener to be removed must be in the list
            Guard.ThrowIfFalse(m_listOfListeners.Contains(listener), new NotSupportedException("Listener not present in the list"));

            m_listOfListeners.Remove(listener);
            lock (m_listOfNotifications)
            {
                if (m_listOfNotifications.Remove(listener) && m_listOfNotifications.Count == 0)
                    m_notUsingTestConfirmationEvent.Set();
            }
            listener.UnregistrationConfirmation();
        }

        /// <summary>
        /// The event is set whenever the list is empty after removal, even if this listener was not
        /// pending.
        /// </summary>
        void ITestReadyNotifier.ConfirmNotUsingTestComplete(ITestReadyListener listener)
        {
            lock (m_listOfNotifications)
            {
                m_listOfNotifications.Remove(listener);
                if (m_listOfNotifications.Count == 0)
                {                    
                    m_notUsingTestConfirmationEvent.Set();
                }
            }
        }

        //Returns if the test is currently being used
        bool ITestReadyNotifier.IsTestChanging
        {
            get { return m_testChanging; }
        }

        /// <summary>
        /// Nesting depth of BeginChangingTest. For example, Begin, Begin, End, End moves it through
        /// 1, 2, 1, 0, and listeners are notified only at the first Begin and the last End.
        /// </summary>
        private int m_changingTestCount = 0;

        //Start a notification sequence to notify all listeners that the framwork is changing the
        //current test, blocks until all applications are ready
        void ITestReadyController.BeginChangingTest()
        {
            ++m_changingTestCount;
            if (!m_testChanging)
            {
                //Set the test to notify the change
                m_notificationObject = null;
                m_testChanging = true;

                int numberOfNotifications = 0;

                lock (m_listOfNotifications)
                {
                    // Reset before filling the list, so a signal left over from an earlier round
                    // cannot let WaitOne return early.
                    m_notUsingTestConfirmationEvent.Reset();
                    //Add all listeners to the notification list
                    foreach (ITestReadyListener listener in m_listOfListeners)
                    {
                        m_listOfNotifications.Add(listener);
                    }
                    // ToList takes a snapshot, so a listener that registers or unregisters inside
                    // BeginTestChange does not change the collection being enumerated. The lock is
                    // reentrant, so a listener that confirms synchronously on this thread does not
                    // deadlock.
                    foreach (ITestReadyListener listener in m_listOfListeners.ToList())
                    {
                        listener.BeginTestChange();
                    }
                    // With no listeners, or with all of them confirmed synchronously, the count is
                    // 0. Skipping WaitOne then matters most in the no-listener case, where nothing
                    // would ever set the event.
                    numberOfNotifications = m_listOfNotifications.Count;
                }
                //Wait until the event is set, means all listeners have returned from the BeginTestChange call
                if (numberOfNotifications != 0)
                    m_notUsingTestConfirmationEvent.WaitOne();
            }
        }

        void ITestReadyController.EndChangingTest(IDbObject notificationObject)
        {
            --m_changingTestCount;
            if (m_testChanging && m_changingTestCount == 0)
            {
                //Set the notification object
                m_notificationObject = notificationObject;
                //Set the switch back to false
                m_testChanging = false;
                foreach (ITestReadyListener listener in m_listOfListeners)
                {
                    listener.EndTestChange(m_notificationObject);
                }
            }
        }
    }
}
