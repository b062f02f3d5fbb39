/*
 * Raises queued events one at a time on a thread-pool worker, so the thread that adds an event
 * never runs its handlers. Each Add overload wraps a handler, an optional sender and an argument
 * in a private IEventRaise entry. It enqueues the entry under a lock on the queue and calls
 * Notify, which starts a NotifyCallback worker only when none is marked as running. That worker
 * dequeues and invokes entries in first-in, first-out order until the queue is empty or Dispose
 * has set the stop flag. The onlyIfNotPresent overloads skip the enqueue when a matching entry is
 * still pending.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Ralsanex.Otdr
{
    public sealed class AsyncRaiseEvents : IDisposable
    {
        /// <summary>
        /// The queue is also the lock object for callbackRunning, and every Add and every worker
        /// step touches both only inside lock(eventQueue).
        /// </summary>
        private readonly Queue<IEventRaise> eventQueue = new Queue<IEventRaise>();
        /// <summary>
        /// Stays true from a successful queueing of the worker until that worker finds the queue
        /// empty, which keeps a single worker and preserves the order in which events were added.
        /// </summary>
        private bool callbackRunning = false;
        /// <summary>
        /// Once set, Notify starts no new worker and the drain loop ends after the event in
        /// progress; entries still queued are not raised.
        /// </summary>
        private bool stop = false;

        /// <summary>
        /// Handler shape with no sender, wrapped by EventRaise&lt;T&gt;.
        /// </summary>
        public delegate void RaiseEventDelegate<T>(T e) where T : EventArgs;
        /// <summary>
        /// One interface lets a single queue hold all three wrapper kinds while each keeps its own
        /// delegate type for the later call.
        /// </summary>
        private interface IEventRaise
        {
            void RaiseEvent();
        }
        private sealed class EventRaise<T> : IEventRaise where T : EventArgs
        {
            private readonly RaiseEventDelegate<T> eventToCall;
            private readonly T eventArg;

            public EventRaise(RaiseEventDelegate<T> eventToCall, T eventArg)
            {
                this.eventToCall = eventToCall;
                this.eventArg = eventArg;
            }

            /// <summary>
            /// Delegate Equals compares target and method, and the invocation list for multicast
            /// delegates; the stored argument plays no part.
            /// </summary>
            public bool IsSameEvent(RaiseEventDelegate<T> eventToCheck)
            {
                return eventToCall.Equals(eventToCheck);
            }

            void IEventRaise.RaiseEvent()
            {
                eventToCall(eventArg);
            }
        }
        private sealed class EventHandlerRaise<T> : IEventRaise where T : EventArgs
        {
            private readonly EventHandler<T> eventToCall;
            private readonly object sender;
            private readonly T eventArg;

            public EventHandlerRaise(EventHandler<T> eventToCall, object sender, T eventArg)
            {
                this.eventToCall = eventToCall;
                this.sender = sender;
                this.eventArg = eventArg;
            }

            public bool IsSameEvent(EventHandler<T> eventToCheck, object senderToCheck)
            {
                // The sender is an object, so == compares references here.
                return (this.eventToCall.Equals(eventToCheck) && this.sender == senderToCheck);
            }

            void IEventRaise.RaiseEvent()
            {
                eventToCall(sender, eventArg);
            }
        }
        /// <summary>
        /// Non-generic wrapper for plain EventHandler and EventArgs.
        /// </summary>
        private sealed class EventHandlerRaise : IEventRaise
        {
            private readonly EventHandler eventToCall;
            private object sender;
            private readonly EventArgs eventArg;

            public EventHandlerRaise(EventHandler eventToCall, object sender, EventArgs eventArg)
            {
                this.eventToCall = eventToCall;
                this.sender = sender;
                this.eventArg = eventArg;
            }

            public bool IsSameEvent(EventHandler eventToCheck, object senderToCheck)
            {
                return (this.eventToCall.Equals(eventToCheck) && this.sender == senderToCheck);
            }

            void IEventRaise.RaiseEvent()
            {
                eventToCall(sender, eventArg);
            }
        }

        /// <summary>
        /// Neither clears the queue nor waits for the worker, so a handler already running still
        /// completes.
        /// </summary>
        public void Dispose()
        {
            stop = true;
        }

        /// <summary>
        /// A null handler is ignored without error; a null argument is stored and passed as is.
        /// </summary>
        public void Add<T>(RaiseEventDelegate<T> eventToAdd, T e) where T : EventArgs
        {
            if (null != eventToAdd)
            {
                lock (this.eventQueue)
                {
                    this.eventQueue.Enqueue(new EventRaise<T>(eventToAdd, e));
                    this.Notify();
                }
            }
        }

        /// <summary>
        /// Example: if handler H is still pending with args1, Add(H, args2, true) queues nothing
        /// and H later runs once, with args1. The scan is linear over pending entries, and the "as"
        /// cast only compares entries of the same wrapper type and the same T.
        /// </summary>
        public void Add<T>(RaiseEventDelegate<T> eventToAdd, T e, bool onlyIfNotPresent) where T : EventArgs
        {
            if (null != eventToAdd)
            {
                lock (this.eventQueue)
                {
                    bool canAdd = true;
                    if (onlyIfNotPresent)
                    {
                        foreach (IEventRaise existingEventRaise in this.eventQueue)
                        {
                            EventRaise<T> existingEventHandlerRaise = existingEventRaise as EventRaise<T>;
                            if ((null != existingEventHandlerRaise) && (existingEventHandlerRaise.IsSameEvent(eventToAdd)))
                            {
                                canAdd = false;
                                break;
                            }
                        }
                    }
                    if (canAdd)
                    {
                        this.eventQueue.Enqueue(new EventRaise<T>(eventToAdd, e));
                        this.Notify();
                    }
                }
            }
        }

        public void Add<T>(EventHandler<T> eventToAdd, object sender, T e) where T : EventArgs
        {
            if (null != eventToAdd)
            {
                lock (this.eventQueue)
                {
                    this.eventQueue.Enqueue(new EventHandlerRaise<T>(eventToAdd, sender, e));
                    this.Notify();
                }
            }
        }

        /// <summary>
        /// The duplicate key is handler plus sender, so the same handler with a different sender is
        /// still queued.
        /// </summary>
        public void Add<T>(EventHandler<T> eventToAdd, object sender, T e, bool onlyIfNotPresent) where T : EventArgs
        {
            if (null != eventToAdd)
            {
                lock (this.eventQueue)
                {
                    bool canAdd = true;
                    if (onlyIfNotPresent)
                    {
                        foreach (IEventRaise existingEventRaise in this.eventQueue)
                        {
                            EventHandlerRaise<T> existingEventHandlerRaise = existingEventRaise as EventHandlerRaise<T>;
                            if ((null != existingEventHandlerRaise) && (existingEventHandlerRaise.IsSameEvent(eventToAdd, sender)))
                            {
                                canAdd = false;
                                break;
                            }
                        }
                    }
                    if (canAdd)
                    {
                        this.eventQueue.Enqueue(new EventHandlerRaise<T>(eventToAdd, sender, e));
                        this.Notify();
                    }
                }
            }
        }

        public void Add(EventHandler eventToAdd, object sender, EventArgs e)
        {
            if (null != eventToAdd)
            {
                lock (this.eventQueue)
                {
                    this.eventQueue.Enqueue(new EventHandlerRaise(eventToAdd, sender, e));
                    this.Notify();
                }
            }
        }

        /// <summary>
        /// Same duplicate check as the generic overload, limited to non-generic EventHandler
        /// entries.
        /// </summary>
        public void Add(EventHandler eventToAdd, object sender, EventArgs e, bool onlyIfNotPresent)
        {
            if (null != eventToAdd)
            {
                lock (this.eventQueue)
                {
                    bool canAdd = true;
                    if (onlyIfNotPresent)
                    {
                        foreach (IEventRaise existingEventRaise in this.eventQueue)
                        {
                            EventHandlerRaise existingEventHandlerRaise = existingEventRaise as EventHandlerRaise;
                            if ((null != existingEventHandlerRaise) && (existingEventHandlerRaise.IsSameEvent(eventToAdd, sender)))
                            {
                                canAdd = false;
                                break;
                            }
                        }
                    }
                    if (canAdd)
                    {
                        this.eventQueue.Enqueue(new EventHandlerRaise(eventToAdd, sender, e));
                        this.Notify();
                    }
                }
            }
        }

        /// <summary>
        /// Always called with the queue lock held, so testing and setting callbackRunning cannot
        /// interleave with the worker clearing it. If QueueUserWorkItem returns false the flag
        /// stays false, and the next Add tries again.
        /// </summary>
        private void Notify()
        {
            if (!stop
                && !callbackRunning)
            {
                callbackRunning = ThreadPool.QueueUserWorkItem(this.NotifyCallback);
            }
        }

        /// <summary>
        /// Drain loop run on the pool thread, one entry per pass.
        /// </summary>
        private void NotifyCallback(object state)
        {
            IEventRaise eventToCall;

            do
            {
                eventToCall = null;
                lock (eventQueue)
                {
                    // Setting the flag again here keeps the worker marked as running while it
                    // still has entries to raise.
                    if (eventQueue.Count > 0)
                    {
                        callbackRunning = true;
                        eventToCall = eventQueue.Dequeue();
                    }
                    else
                    {
                        // The flag is cleared in the same lock where the queue was found empty. An
                        // Add that runs just after this therefore sees false and starts a new
                        // worker, while an Add that runs just before was already dequeued by this
                        // loop.
                        callbackRunning = false;
                        // Releases spare capacity left by a burst of events once the queue has
                        // drained.
                        eventQueue.TrimExcess();
                        break;
                    }
                }
                // The handler runs outside the lock, so it may call Add itself without blocking,
                // and other threads can keep enqueuing meanwhile.
                if (null != eventToCall)
                {
                    try
                    {
                        eventToCall.RaiseEvent();
                    }
                    catch (Exception)
                    {
                        // a failing handler must not stop the remaining queued events
                    }
                }
            }
            while (!stop && (null != eventToCall));
        }

    }
}
