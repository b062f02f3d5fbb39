using System;
using System.Collections.Generic;
using System.Threading;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Class the raise the Events asynchronously
    /// </summary>
    public sealed class AsyncRaiseEvents : IDisposable
    {
        #region RaiseEvents Declaration

        /// <summary>
        /// Delegate event where you call your event when needed
        /// </summary>
        /// <typeparam name="T">Target EventHandlerArgs</typeparam>
        /// <param name="e">Target EventHandlerArgs</param>
        public delegate void RaiseEventDelegate<T>(T e)
            where T : EventArgs;

        #endregion RaiseEvents Declaration

        #region Fields

        /// <summary>
        /// Pending raises in FIFO order. The queue object itself is the lock that guards the queue
        /// and callbackRunning.
        /// </summary>
        private readonly Queue<IEventRaise> eventQueue = new Queue<IEventRaise>();
        /// <summary>
        /// True while a pool work item is draining the queue. It keeps Notify from starting a
        /// second drainer, so events run one at a time in order.
        /// </summary>
        private bool callbackRunning;
        private bool stop;

        #endregion

        #region Constructor

        public AsyncRaiseEvents()
        {
        }

        #endregion

        #region IDisposable Implementation

        public void Dispose()
        {
            // Only stops new drainers and ends the current loop after its event finishes. Events
            // still in the queue are not raised, and Add still accepts new ones.
            stop = true;
        }

        #endregion

        #region Adding Events to Queue

        /// <summary>
        /// Adds the specified event to Invoke the event asynchronously in a thread
        /// </summary>
        /// <typeparam name="T">Any EventArgsTypes</typeparam>
        /// <param name="eventToAdd">Targeted Event</param>
        /// <param name="e">Targeted EventArgs</param>
        public void Add<T>(RaiseEventDelegate<T> eventToAdd, T e)
            where T : EventArgs
        {
            // A null delegate is ignored rather than queued.
            if (eventToAdd != null)
            {
                lock (eventQueue)
                {
                    eventQueue.Enqueue(new EventRaise<T>(eventToAdd, e));
                    // Called inside the lock so that the callbackRunning check and its update
                    // cannot race with the drainer clearing it.
                    Notify();
                }
            }
        }

        /// <summary>
        /// Adds the specified event to Invoke the event asynchronously in a thread ONLY IF IT'S NOT ALREADY QUEUED
        /// </summary>
        /// <typeparam name="T">Any EventArgsTypes</typeparam>
        /// <param name="eventToAdd">Targeted Event</param>
        /// <param name="e">Targeted EventArgs</param>
        public void Add<T>(RaiseEventDelegate<T> eventToAdd, T e, bool onlyIfNotPresent)
            where T : EventArgs
        {
            if (eventToAdd != null)
            {
                lock (eventQueue)
                {
                    bool fire = true;

                    if (onlyIfNotPresent)
                    {
                        // The scan finds duplicates only among raises that have not started yet.
                        // One that has already been dequeued does not block a new add.
                        foreach (var eventRaise in eventQueue)
                        {
                            if (eventRaise != null)
                            {
                                var er = eventRaise as EventRaise<T>;

                                if (er != null)
                                {
                                    // Matching compares the delegate only; the event args are
                                    // ignored. A skipped add drops its args.
                                    if (er.IsSameEvent(eventToAdd))
                                    {
                                        fire = false;
                                        break;
                                    }
                                }
                            }
                        }

                    }

                    if (fire)
                    {
                        eventQueue.Enqueue(new EventRaise<T>(eventToAdd, e));
                        Notify();
                    }
                }
            }
        }

        /// <summary>
        /// Adds the specified event to Invoke the event asynchronously in a thread
        /// </summary>
        /// <typeparam name="T">Any EventArgsTypes</typeparam>
        /// <param name="eventToAdd">Targeted Event</param>
        /// <param name="sender">Sender</param>
        /// <param name="e">Targeted EventArgs</param>
        public void Add<T>(EventHandler<T> eventToAdd, object sender, T e)
            where T : EventArgs
        {
            if (eventToAdd != null)
            {
                lock (eventQueue)
                {
                    // EventHandler raises carry a sender; the sender is passed back to the handler
                    // when it is raised.
                    eventQueue.Enqueue(new EventHandlerRaise<T>(eventToAdd, sender, e));
                    Notify();
                }
            }
        }

        /// <summary>
        /// Adds the specified event to Invoke the event asynchronously in a thread ONLY IF IT'S NOT ALREADY QUEUED
        /// </summary>
        /// <typeparam name="T">Any EventArgsTypes</typeparam>
        /// <param name="eventToAdd">Targeted Event</param>
        /// <param name="sender">Sender</param>
        /// <param name="e">Targeted EventArgs</param>
        public void Add<T>(EventHandler<T> eventToAdd, object sender, T e, bool onlyIfNotPresent)
            where T : EventArgs
        {
            if (eventToAdd != null)
            {
                lock (eventQueue)
                {
                    bool fire = true;

                    if (onlyIfNotPresent)
                    {
                        foreach (var eventRaise in eventQueue)
                        {
                            if (eventRaise != null)
                            {
                                var er = eventRaise as EventHandlerRaise<T>;

                                if (er != null)
                                {
                                    // A duplicate requires an equal delegate and the same sender
                                    // by reference.
                                    if (er.IsSameEvent(eventToAdd, sender))
                                    {
                                        fire = false;
                                        break;
                                    }
                                }
                            }
                        }

                    }

                    if (fire)
                    {
                        eventQueue.Enqueue(new EventHandlerRaise<T>(eventToAdd, sender, e));
                        Notify();
                    }
                }
            }
        }

        /// <summary>
        /// Adds the specified event to Invoke the event asynchronously in a thread
        /// </summary>
        /// <param name="eventToAdd">Targeted Event</param>
        /// <param name="sender">Sender</param>
        /// <param name="e">Targeted EventArgs</param>
        public void Add(EventHandler eventToAdd, object sender, EventArgs e)
        {
            if (eventToAdd != null)
            {
                lock (eventQueue)
                {
                    eventQueue.Enqueue(new EventHandlerRaise(eventToAdd, sender, e));
                    Notify();
                }
            }
        }

        /// <summary>
        /// Adds the specified event to Invoke the event asynchronously in a thread ONLY IF IT'S NOT ALREADY QUEUED
        /// </summary>
        /// <param name="eventToAdd">Targeted Event</param>
        /// <param name="sender">Sender</param>
        /// <param name="e">Targeted EventArgs</param>
        public void Add(EventHandler eventToAdd, object sender, EventArgs e, bool onlyIfNotPresent)
        {
            if (eventToAdd != null)
            {
                lock (eventQueue)
                {
                    bool fire = true;

                    if (onlyIfNotPresent)
                    {
                        foreach (var eventRaise in eventQueue)
                        {
                            if (eventRaise != null)
                            {
                                // The non-generic EventHandler entries are matched only against
                                // entries of the same non-generic type.
                                var er = eventRaise as EventHandlerRaise;

                                if (er != null)
                                {
                                    if (er.IsSameEvent(eventToAdd, sender))
                                    {
                                        fire = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (fire)
                    {
                        eventQueue.Enqueue(new EventHandlerRaise(eventToAdd, sender, e));
                        Notify();
                    }
                }
            }
        }

        #endregion Adding Events to Queue

        #region Invoke Call Method

        private void Notify()
        {
            if (!stop && !callbackRunning)
			{
				// QueueUserWorkItem returns whether the work item was queued. If it was not, the
				// flag stays false and the next Add tries again.
				callbackRunning = ThreadPool.QueueUserWorkItem(NotifyCallback);
            }
        }

        private void NotifyCallback(object state)
        {
            IEventRaise eventRaise;

            do
            {
                eventRaise = null;
                lock (eventQueue)
                {
                    if (eventQueue.Count > 0)
                    {
                        // The flag is set again under the lock while items remain, because the
                        // drainer owns it until it finds the queue empty.
                        callbackRunning = true;
                        eventRaise = eventQueue.Dequeue();
                    }
                    else
                    {
                        // The flag is cleared under the same lock as the empty check, so an Add
                        // racing with this point starts a new drainer.
                        callbackRunning = false;
                        eventQueue.TrimExcess();
                    }
                }

                // The handler is invoked outside the lock so that it can call Add without
                // deadlocking.
                try
                {
                    eventRaise?.RaiseEvent();
                }
                catch (Exception)
                {
                    // a failing handler must not stop the remaining queued events
                }
            }
            while (!stop && eventRaise != null);
        }

        #endregion Invoke Call Method

        private interface IEventRaise
        {
            void RaiseEvent();
        }

        private sealed class EventRaise<T> : IEventRaise
        where T : EventArgs
        {
            private readonly RaiseEventDelegate<T> eventToCall;
            private readonly T eventArg;

            public EventRaise(RaiseEventDelegate<T> eventToCall, T eventArg)
            {
                this.eventToCall = eventToCall;
                this.eventArg = eventArg;
            }

            public bool IsSameEvent(RaiseEventDelegate<T> eventToCheck)
            {
                // Delegate equality means the same target and method, so a new delegate for the
                // same method counts as a duplicate.
                return eventToCall.Equals(eventToCheck);
            }

            void IEventRaise.RaiseEvent()
            {
                eventToCall(eventArg);
            }
        }

        private sealed class EventHandlerRaise<T> : IEventRaise
        where T : EventArgs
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
                return eventToCall.Equals(eventToCheck) && sender == senderToCheck;
            }

            void IEventRaise.RaiseEvent()
            {
                eventToCall(sender, eventArg);
            }
        }

        private sealed class EventHandlerRaise : IEventRaise
        {
            private readonly EventHandler eventToCall;
            /// <summary>
            /// Not readonly, unlike the other fields, but nothing here assigns it after
            /// construction.
            /// </summary>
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
                return eventToCall.Equals(eventToCheck) && sender == senderToCheck;
            }

            void IEventRaise.RaiseEvent()
            {
                eventToCall(sender, eventArg);
            }
        }
    }
}
