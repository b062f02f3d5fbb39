using System;
using System.Collections.Generic;
using System.Threading;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Callback method to execute in a thread.
    /// </summary>
    public delegate void ThreadExecuteMethodDelegate();

    /// <summary>
    /// Method which can be queued to a next thread. Methods queued will be executed one at a time.
    /// </summary>
    public class ExecutionThreadQueue : IDisposable
    {

        #region member fields
        /// <summary>
        /// The queue itself is the lock for enqueue and dequeue; m_synchronizeAction only keeps new
        /// work out during a synchronized section.
        /// </summary>
        Queue<ThreadExecuteMethodDelegate> m_methodQueue;
        Thread m_executionThread;
        AutoResetEvent m_methodAvailableEvent;
        AutoResetEvent m_methodQueueEmpty;
        object m_synchronizeAction;
        object m_disposeSection = new object();
        Boolean m_dispose = false;
        #endregion

        /// <summary>
        /// Create a instance of <see cref="ExecutionThreadQueue"/>
        /// </summary>
        public ExecutionThreadQueue()
        {
            m_methodQueue = new Queue<ThreadExecuteMethodDelegate>();
            // The thread is created here and started once the events it uses exist.
            m_executionThread = new Thread(new ThreadStart(executionThread));
            m_methodAvailableEvent = new AutoResetEvent(false);
            // Starts signalled because an empty queue counts as completed.
            m_methodQueueEmpty = new AutoResetEvent(true);
            m_synchronizeAction = new object();
            m_executionThread.Start();
        }

        /// <summary>
        /// Queue a method to be executed by the thread.
        /// </summary>
        /// <param name="del">The delegate to execute.</param>
        public void Queue(ThreadExecuteMethodDelegate del)
        {
            // Taking the synchronize lock first makes Queue block while another caller holds a
            // synchronized section.
            Monitor.Enter(m_synchronizeAction);
            Monitor.Enter(m_methodQueue);
            m_methodQueue.Enqueue(del);
            m_methodQueueEmpty.Reset();
            m_methodAvailableEvent.Set();
            Monitor.Exit(m_methodQueue);
            Monitor.Exit(m_synchronizeAction);
        }

        void executionThread()
        {
            Boolean stop = false;
            while (!stop)
            {
                Monitor.Enter(m_methodQueue);
                if (m_methodQueue.Count > 0)
                {
                    ThreadExecuteMethodDelegate theDelegate = m_methodQueue.Dequeue();
                    // The lock is released before the delegate runs so new work can be queued
                    // while it executes.
                    Monitor.Exit(m_methodQueue);
                    // Delegates run one at a time in the order queued; an exception here ends the
                    // loop.
                    theDelegate();
                }
                else
                {
                    // Reset and signal happen under the queue lock so an enqueue cannot slip
                    // between the empty check and the wait.
                    m_methodAvailableEvent.Reset();
                    m_methodQueueEmpty.Set();
                    Monitor.Exit(m_methodQueue);
                    m_methodAvailableEvent.WaitOne();
                }
                // The stop flag is only checked after one item or one wake-up, so Dispose takes
                // effect at the next pass.
                Monitor.Enter(m_disposeSection);
                if (m_dispose)
                {
                    stop = true;
                }
                Monitor.Exit(m_disposeSection);
            }
        }

        /// <summary>
        /// Wait until the method queue is empty.
        /// </summary>
        public void WaitMethodQueueCompletion()
        {
            // This is an auto-reset event, so one waiter consumes the signal and a second caller
            // waits for the next empty queue.
            m_methodQueueEmpty.WaitOne();
        }

        /// <summary>
        /// Lock the method queue until <c>ExitSynchronizeSection</c> is called.
        /// </summary>
        public void EnterSynchronizedSection()
        {
            Monitor.Enter(m_synchronizeAction);
            // The lock is taken before waiting so no new work can be queued while the queue
            // drains.
            WaitMethodQueueCompletion();
        }

        /// <summary>
        /// Unlock the method queue.
        /// </summary>
        public void ExitSynchronizeSection()
        {
            Monitor.Exit(m_synchronizeAction);
        }

        /// <summary>
        /// Request the execution thread to stop.
        /// </summary>
        public void Dispose()
        {
            Monitor.Enter(m_disposeSection);
            // Sets the flag and wakes the thread, so a thread waiting for work stops at its next
            // pass.
            m_dispose = true;
            m_methodAvailableEvent.Set();
            Monitor.Exit(m_disposeSection);
        }
    }
}
