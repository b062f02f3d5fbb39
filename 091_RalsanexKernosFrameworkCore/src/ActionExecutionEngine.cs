/*
 * Runs queued Action objects one at a time, in FIFO order, on a dedicated worker thread. The first
 * thread to call Initialize becomes the controller and must make every later Start, Stop and
 * Shutdown call, while Enqueue may come from any thread once the engine is initialized. Every
 * queue and flag change happens under m_engineLock. m_engineRunning wakes the worker when work or
 * a state change arrives, and m_stopConfirmation holds Stop until the stop callback has cleared
 * the started state. The optional listener is told about each lifecycle change and about each
 * action that throws.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Ralsanex.Kernos.Framework.Core
{
    /// <summary>
    /// Executes queued actions on a separate thread. 
    /// </summary>
    public sealed class ActionExecutionEngine : IActionExecutionEngine,
                                                IActionExecutionEngineController,
                                                IActionExecutionEngineQueue
    {
        private bool m_isInitialized;
        private bool m_isStarted;
        /// <summary>
        /// Set when the worker finds the queue empty while started; EnqueueInternal clears it and
        /// wakes the worker.
        /// </summary>
        private bool m_isIdle;
        /// <summary>
        /// Zero until Initialize records the caller's managed thread ID; it is never reset, so an
        /// engine can be initialized only once, even after Shutdown.
        /// </summary>
        private int m_controllerThreadId;

        private readonly IActionExecutionEngineListener m_listener;
        private readonly Queue<Action> m_executionQueue;
        private readonly Object m_engineLock;
        /// <summary>
        /// Auto-reset, so each Stop consumes exactly one signal from its stop callback.
        /// </summary>
        private readonly AutoResetEvent m_stopConfirmation;
        /// <summary>
        /// Manual-reset gate: the worker blocks on it only when it has no action to run, and it
        /// stays set while the worker should keep looping.
        /// </summary>
        private readonly ManualResetEvent m_engineRunning;
        private readonly Thread m_executionThread;

        public ActionExecutionEngine(string engineName)
            : this(engineName, null)
        { }

        public ActionExecutionEngine(string engineName, IActionExecutionEngineListener listener)
        {
            m_listener = listener;

            m_engineLock = new Object();
            m_executionQueue = new Queue<Action>();
            m_stopConfirmation = new AutoResetEvent(false);
            m_engineRunning = new ManualResetEvent(false);
            // The thread is created here but is not started until Initialize.
            m_executionThread = new Thread(ExecutionThreadTask);
            m_executionThread.Name = engineName;
        }

        bool IActionExecutionEngineController.IsInitialized
        {
            get { return m_isInitialized; }
        }

        bool IActionExecutionEngineController.IsStarted
        {
            get { return m_isStarted; }
        }

        bool IActionExecutionEngineController.IsIdle
        {
            get { return m_isIdle; }
        }

        bool IActionExecutionEngineController.IsStopped
        {
            // The inverse of IsStarted, so it is also true before Initialize and after Shutdown.
            get { return !m_isStarted; }
        }


        void IActionExecutionEngineController.Initialize(bool startImmediately)
        {
            // Any thread may initialize, but only once: the check fails after a successful
            // Initialize and also after Shutdown, because m_controllerThreadId stays set.
            Guard.ThrowIfTrue(m_isInitialized || !m_controllerThreadId.Equals(0), new ApplicationException("This engine has already been initialized!"));
            m_controllerThreadId = Thread.CurrentThread.ManagedThreadId;

            lock (m_engineLock)
            {
                m_isInitialized = true;
                // Starting inside the lock, before the thread runs, means the worker's first pass
                // already sees m_isStarted; OnEngineStarted therefore fires before
                // OnEngineInitialized.
                if (startImmediately)
                {
                    StartInternal();
                }
                m_executionThread.Start();
            }

            CallListenerIfNotNull(delegate(IActionExecutionEngineListener listener)
                                  {
                                      listener.OnEngineInitialized();
                                  });
        }

        void IActionExecutionEngineController.Start()
        {
            // Start and Stop are bound to the controller thread; StartInternal also throws if the
            // engine is already started.
            Guard.ThrowIfFalse(Thread.CurrentThread.ManagedThreadId.Equals(m_controllerThreadId), new ApplicationException("Calls to this engine must be made from the same thread that initialized it!"));
            Guard.ThrowIfFalse(m_isInitialized, new ApplicationException("This engine has to be initialized before it can be started or stopped!"));
            
            StartInternal();
        }

        void IActionExecutionEngineController.Stop(bool executeAllRemaining)
        {
            Guard.ThrowIfFalse(Thread.CurrentThread.ManagedThreadId.Equals(m_controllerThreadId), new ApplicationException("Calls to this engine must be made from the same thread that initialized it!"));
            Guard.ThrowIfFalse(m_isInitialized, new ApplicationException("This engine has to be initialized before it can be started or stopped!"));

            // With executeAllRemaining true, this returns after the queued actions have run; with
            // false, the flags are cleared at once, so an action already running on the worker may
            // still be finishing. Actions left in the queue are kept and run after the next Start.
            StopInternal(executeAllRemaining);

            CallListenerIfNotNull(delegate(IActionExecutionEngineListener listener)
                                  {
                                      listener.OnEngineStopped();
                                  });
        }

        void IActionExecutionEngineController.Shutdown()
        {
            int currentThreadID = Thread.CurrentThread.ManagedThreadId;
            Guard.ThrowIfFalse(currentThreadID.Equals(m_controllerThreadId), new ApplicationException("Calls to this engine must be made from the same thread that initialized it!"));
            // A second Shutdown fails here because m_isInitialized has been cleared.
            Guard.ThrowIfFalse(m_isInitialized, new ApplicationException("This engine has not been initialized or has already shutdown!"));

            bool calledOnEngineStopped = false;

            lock (m_engineLock)
            {
                // Stop the engine if we are started
                if (m_isStarted)
                {
                    // StopInternal(false) runs its callback on this thread, so its wait on
                    // m_stopConfirmation returns at once even though the lock is held.
                    StopInternal(false);
                    calledOnEngineStopped = true;
                }

                // Exit the engine thread
                m_engineRunning.Set();
                // Together with the gate being set, this makes the worker's next pass leave its
                // loop, so any still-queued actions never run.
                m_isInitialized = false;
            }

            if (calledOnEngineStopped)
            {
                CallListenerIfNotNull(delegate(IActionExecutionEngineListener listener)
                                      {
                                          listener.OnEngineStopped();
                                      });
            }

            // Join waits for the worker to finish a running action and exit; the events are closed
            // only afterwards because the worker may still be waiting on m_engineRunning.
            m_executionThread.Join();

            m_stopConfirmation.Close();
            m_engineRunning.Close();

            CallListenerIfNotNull(delegate(IActionExecutionEngineListener listener)
                                  {
                                      listener.OnEngineShutdown();
                                  });
        }

        void IActionExecutionEngineQueue.Enqueue(Action action)
        {
            lock (m_engineLock)
            {
                // The check is made inside the lock so it cannot interleave with Shutdown clearing
                // the flag; actions queued while stopped wait until Start.
                Guard.ThrowIfTrue(!m_isInitialized, new ApplicationException("Actions can only be queued after the engine is initialized and before its controller calls Shutdown!"));

                EnqueueInternal(action);
            }
        }

        private void StartInternal()
        {
            Guard.ThrowIfTrue(m_isStarted, new ApplicationException("This engine is already started!"));

            lock (m_engineLock)
            {
                m_isStarted = true;
                // Setting the gate releases a worker waiting in ExecutionThreadTask.
                m_engineRunning.Set();
            }

            CallListenerIfNotNull(delegate(IActionExecutionEngineListener listener)
                                  {
                                      listener.OnEngineStarted();
                                  });
        }

        private void StopInternal(bool executeAllRemaining)
        {
            Action stopCompletedAction;

            Guard.ThrowIfFalse(m_isStarted, new ApplicationException("This engine is already stopped!"));

            lock (m_engineLock)
            {
                // The stop callback clears m_isStarted, closes the gate and signals
                // m_stopConfirmation; it takes the lock itself because it may run on the worker
                // thread.
                ActionCallbackHandler<EventArgs> callbackHandler = delegate(EventArgs args)
                {
                    lock (m_engineLock)
                    {
                        m_isStarted = false;
                        m_engineRunning.Reset();
                        m_stopConfirmation.Set();
                    }
                };
                stopCompletedAction = new CallbackAction<EventArgs>(callbackHandler, EventArgs.Empty);

                // The callback is queued behind pending work only when draining is requested and
                // the worker is not idle; an idle worker has an empty queue, so the callback runs
                // right away on this thread. Example: three queued actions with true run A1, A2,
                // A3, then the callback on the worker.
                if (executeAllRemaining && !m_isIdle)
                {
                    EnqueueInternal(stopCompletedAction);
                }
                else
                {
                    stopCompletedAction.Execute();
                }
            }

            // Returns once the callback above has run, either here or on the worker.
            m_stopConfirmation.WaitOne();
        }

        private void EnqueueInternal(Action action)
        {
            // Rejecting null here is what lets the worker treat a dequeued null as impossible.
            Guard.ThrowIfParamNull(action, "action");

            m_executionQueue.Enqueue(action);

            // Only an idle worker has reset the gate itself, so only that case needs a wake-up
            // here.
            if (m_isIdle)
            {
                m_isIdle = false;
                m_engineRunning.Set();
            }
        }

        /// <summary>
        /// Worker loop: each pass decides under the lock what to do, then acts outside it, so
        /// actions, including ones that call Enqueue, never run with the lock held. A pass exits
        /// when m_isInitialized is false, runs one dequeued action when started and work exists,
        /// marks the engine idle when started with an empty queue, and otherwise waits on
        /// m_engineRunning.
        /// </summary>
        private void ExecutionThreadTask()
        {
            bool exitExecutionThread;

            do
            {
                Action currentAction = null;

                lock(m_engineLock)
                {
                    exitExecutionThread = !m_isInitialized;
                    if (!exitExecutionThread && m_isStarted)
                    {
                        if (m_executionQueue.Count > 0)
                        {
                            currentAction = m_executionQueue.Dequeue();
                            Guard.ThrowIfParamNull(currentAction, "currentAction");
                        }
                        else
                        {
                            // Idle flag and gate reset are changed together under the lock, so a
                            // concurrent Enqueue either sees idle and reopens the gate or has
                            // already added its action before this check.
                            m_isIdle = true;
                            m_engineRunning.Reset();
                        }
                    }
                }

                if (!exitExecutionThread)
                {
                    if (currentAction != null)
                    {
                        // An exception from an action does not end the worker; it is wrapped with
                        // the thread name, which is the engine name, passed to Guard.Warn and to
                        // the listener, and the loop continues.
                        try
                        {
                            currentAction.Execute();
                        }
                        catch (Exception exception)
                        {
                            string errorMessage = string.Format("Unhandled exception caught by ActionExecutionEngine:'{0}' while executing an action!",
                                                                Thread.CurrentThread.Name);

                            Guard.Warn(new ActionExecutionEngineUnhandledException(errorMessage, exception));

                            CallListenerIfNotNull(delegate(IActionExecutionEngineListener listener)
                                                  {
                                                      listener.OnUnhandledExceptionEncountered(currentAction, exception);
                                                  });
                        }
                    }
                    else
                    {
                        // Reached when stopped or idle; Start, Enqueue on an idle engine, or
                        // Shutdown sets the gate again.
                        m_engineRunning.WaitOne();
                    }
                }
            } while (!exitExecutionThread);
        }

        /// <summary>
        /// Invokes the callback only if a listener was supplied; an exception it throws is wrapped
        /// and passed to Guard.Warn. Here Thread.CurrentThread.Name belongs to the calling thread,
        /// which may be the controller rather than the worker.
        /// </summary>
        private void CallListenerIfNotNull(Action<IActionExecutionEngineListener> listenerCallback)
        {
            if (m_listener != null)
            {
                try
                {
                    listenerCallback(m_listener);
                }
                catch (Exception listenerException)
                {
                    string errorMessage = string.Format("Unhandled exception caught by ActionExecutionEngine:'{0}' while calling back listener!",
                                                        Thread.CurrentThread.Name);

                    Guard.Warn(new ActionExecutionEngineUnhandledException(errorMessage, listenerException));
                }
            }
        }

        /// <summary>
        /// Wraps exceptions from actions or listener callbacks, keeping the original as the inner
        /// exception.
        /// </summary>
        private sealed class ActionExecutionEngineUnhandledException : Exception
        {
            public ActionExecutionEngineUnhandledException(String message, Exception innerException)
                : base(message, innerException)
            {
            }
        }
    }
}
