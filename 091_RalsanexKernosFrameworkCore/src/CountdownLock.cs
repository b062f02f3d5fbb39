/*
 * A counting gate. Each Lock raises a counter and each Unlock lowers it, and a manual-reset event
 * is signalled only while the count is zero. Wait therefore blocks callers until every Lock has
 * been matched by an Unlock, or until UnlockAll clears the count. The counter and the event are
 * changed together under a monitor on the event object, so concurrent Lock and Unlock calls cannot
 * leave the event out of step with the count.
 */
using System;
using System.Threading;

namespace Ralsanex.Kernos.Framework.Core
{
    public class CountdownLock
    {
        #region Data Members

            /// <summary>
            /// Starts signalled to match a count of zero, so Wait returns at once before any Lock.
            /// </summary>
            private readonly ManualResetEvent m_event = new ManualResetEvent(true);
            private int m_count = 0;

        #endregion // Data Members

        #region Public Methods

            /// <summary>
            /// Releases the event's handle. Later Lock, Unlock or Wait calls touch a closed handle
            /// and fail.
            /// </summary>
            public void Close()
            {
                m_event.Close();
            }

            /// <summary>
            /// Returns the new count, for example 1 after the first Lock.
            /// </summary>
            public int Lock()
            {
                int lockCount;
                lock (m_event)
                {
                    lockCount = Interlocked.Increment(ref m_count);
                    // Only the move from zero to one closes the gate. The count change and the
                    // event update are made together under the same lock as Unlock.
                    if (lockCount == 1)
                    {
                        // reset the event to 'lock'
                        m_event.Reset();
                    }
                }

                return lockCount;
            }

            public int Unlock()
            {
                int lockCount;
                lock (m_event)
                {
                    lockCount = Interlocked.Decrement(ref m_count);
                    // A negative count means more Unlock calls than Lock calls, and it is reported
                    // through Guard.
                    if (lockCount < 0)
                    {
                        Guard.Throw(new ApplicationException("Too many Unlock() !!!"));
                    }

                    if (lockCount == 0)
                    {
                        // signal the event as 'unlocked'
                        m_event.Set();
                    }
                }

                return lockCount;
            }

            public int UnlockAll()
            {
                int lockCount;
                lock (m_event)
                {
                    // Exchange returns the previous count; for example, with three outstanding
                    // locks it returns 3. At zero the event is already set, so nothing else
                    // changes.
                    lockCount = Interlocked.Exchange(ref m_count, 0);
                    if (lockCount > 0)
                    {
                        // unlock the event
                        m_event.Set();
                    }
                }

                return lockCount;
            }

            /// <summary>
            /// Returns true once the count is zero. The timed overloads return false if the timeout
            /// passes first.
            /// </summary>
            public bool Wait()
            {
                return m_event.WaitOne();
            }

            public bool Wait(int millisecondsTimeout)
            {
                return m_event.WaitOne(millisecondsTimeout, false);
            }

            public bool Wait(int millisecondsTimeout, bool exitContext)
            {
                return m_event.WaitOne(millisecondsTimeout, exitContext);
            }

            public bool Wait(TimeSpan timeout)
            {
                return m_event.WaitOne(timeout, false);
            }

            public bool Wait(TimeSpan timeout, bool exitContext)
            {
                return m_event.WaitOne(timeout, exitContext);
            }

        #endregion // Public Methods
    }
}
