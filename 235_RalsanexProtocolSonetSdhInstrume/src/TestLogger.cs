/*
 * Wraps a COM test-logger object and reads its record list, count and full status straight from
 * it. It also turns the object's four log events into .NET events. Record lists that come back
 * from COM are wrapped in new LogRecordList objects. Subscribing is lazy: adding a handler while
 * no link is open creates one ComObjectEvent link to the COM object, and that link is shared by
 * all four events. Removing the last handler across all four events disposes the link. The handler
 * fields and the link are guarded by syncRoot. Raising an event snapshots the handlers under that
 * lock, then calls each one outside it and drops any that time out over remoting.
 */
using System;
using System.ComponentModel;
using System.Runtime.Remoting;

using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [RecordableAttribute(false)]
    public partial class TestLogger : BaseObject, ITestLogger
    {
        /// <summary>
        /// Typed reference to the COM logger that every property and method forwards to. The same
        /// reference goes to the base constructor and to each ComObjectEvent link this wrapper
        /// opens.
        /// </summary>
        private readonly ITestLogger comObject;

        /// <summary>
        /// Internal, so only code in this assembly builds wrappers, and always around an existing
        /// COM logger.
        /// </summary>
        internal TestLogger(ITestLogger comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// If handlers were never removed, the link is still open when the wrapper is collected.
        /// Disposing it here removes its delegates from the COM object's events.
        /// </summary>
        ~TestLogger()
        {
            if (this.comObjectEvent != null)
            {
                // Clean up any resources being used.
                this.comObjectEvent.Dispose();
            }
        }

        /// <summary>
        /// The base listeners get a new TestLoggerEventArgs that carries none of the data in
        /// updatedObjectXml.
        /// </summary>
        [RecordableAttribute(false)]
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            TestLoggerEventArgs e = new TestLoggerEventArgs();

            OnBaseNotifyUpdate(e);
        }

        /// <summary>
        /// Each read asks the COM object for its current list and wraps it in a new LogRecordList,
        /// so two reads give two separate wrappers. The cast throws InvalidCastException if COM
        /// returns something other than an ILogRecordList.
        /// </summary>
        public Interop.ComLogRecordList LogRecordList
        {
            get
            {
                return new LogRecordList(
                    (ILogRecordList)
                    this.comObject.LogRecordList);
            }
        }

        /// <summary>
        /// Read from the COM object on every access, with no caching.
        /// </summary>
        public int Count
        {
            get
            {
                return this.comObject.Count;
            }
        }

        /// <summary>
        /// beginID and endID reach the COM object unchanged, so any range checks happen there. The
        /// result is wrapped the same way as LogRecordList.
        /// </summary>
        [RecordableAttribute(false)]
        public Interop.ComLogRecordList GetRecordsInRange(int beginID, int endID)
        {
            return new LogRecordList(
                 (ILogRecordList)
            this.comObject.GetRecordsInRange(beginID, endID));
        }

        /// <summary>
        /// Read from the COM object on every access.
        /// </summary>
        public bool LogFullStatus
        {
            get
            {
                return this.comObject.LogFullStatus;
            }
        }

        #region Event Handling

        #region LogRecordAdded Event

        /// <summary>
        /// Custom accessors keep the COM link open only while at least one of the four events has
        /// handlers. Both accessors take syncRoot, which OnLogRecordAdded also takes for its
        /// snapshot, so adds and removes cannot interleave with taking the snapshot.
        /// </summary>
        public event LogRecordEventHandler LogRecordAdded
        {
            add
            {
                lock (this.syncRoot)
                {
                    // A new link is made only when none is open. Later adds to any event reuse the
                    // existing link.
                    if ((null == this.comObjectEvent) &&
                        (null == this.logRecordAdded))
                    {
                        this.comObjectEvent =
                            new ComObjectEvent(
                            this,
                            this.comObject);
                    }
                    // Combining with a null value leaves the field unchanged, but the link may
                    // already have been opened above.
                    this.logRecordAdded += value;
                }
            }
            remove
            {
                lock (this.syncRoot)
                {
                    this.logRecordAdded -= value;

                    // All four handler fields are checked, not just this one, because the single
                    // link serves every event. Closing it while another event still had handlers
                    // would silence that event.
                    if ((null == this.logRecordAdded) &&
                        (null == this.logRecordUpdated) &&
                        (null == this.logCleared) &&
                        (null == this.logCreated) &&
                        (null != this.comObjectEvent))
                    {
                        // this means that no more events are attached
                        // to this copied object and we will close the linkage
                        // to the COM object event that will save some system
                        // resource, release some unmanaged memory.

                        this.comObjectEvent.Dispose();

                        // Set to null so the next add to any of the four events opens a fresh link
                        // instead of reusing a disposed one.
                        this.comObjectEvent = null;
                    }
                }
            }
        }

        /// <summary>
        /// Raises LogRecordAdded by calling each handler separately, so a remote handler that times
        /// out can be dropped without losing the others.
        /// </summary>
        [RecordableAttribute(false)]
        protected virtual void OnLogRecordAdded(LogRecordEventArgs e)
        {
            Delegate[] invocationList = null;


            // The snapshot is taken under the lock, but the handlers run outside it. A handler may
            // therefore add or remove handlers, and such changes take effect from the next raise.
            lock (this.syncRoot)
            {
                if (null != this.logRecordAdded)
                {
                    invocationList =
                        this.logRecordAdded.GetInvocationList();
                }
            }

            if (null != invocationList)
            {
                // Any exception other than RemotingTimeoutException leaves this loop, so the
                // remaining handlers in the snapshot are not called for this raise.
                foreach (Delegate d in invocationList)
                {
                    LogRecordEventHandler multicastDelegate =
                        (LogRecordEventHandler)d;

                    try
                    {
                        // A handler whose target implements ISynchronizeInvoke, such as a Windows
                        // Forms control, may have to run on that target's own thread.
                        ISynchronizeInvoke syncInvoke = multicastDelegate.Target as ISynchronizeInvoke;

                        if (null != syncInvoke && syncInvoke.InvokeRequired)
                        {
                            // When the target reports InvokeRequired, the delegate is posted to
                            // the target's thread and not awaited, so its exceptions don't reach
                            // the catch below.
                            syncInvoke.BeginInvoke(multicastDelegate, new object[] { this, e });
                        }
                        else
                        {
                            // Otherwise the handler runs synchronously on the thread that raised
                            // the event.
                            multicastDelegate.Invoke(this, e);
                        }
                    }
                    catch (RemotingTimeoutException)
                    {
                        // Removal goes through the public remove accessor. If this was the last
                        // handler across all four events, the COM link is disposed as well. Taking
                        // syncRoot again inside the accessor is allowed because C# locks are
                        // re-entrant.
                        lock (this.syncRoot)
                        {
                            // we must remove those who got expired first @ the time of exception occurred
                            this.LogRecordAdded -= multicastDelegate;
                        }
                    }
                }
            }
        }

        #endregion LogRecordAdded Event

        #region LogRecordUpdated Event

        /// <summary>
        /// Follows the same lazy-link scheme as LogRecordAdded and shares the one link with the
        /// other three events.
        /// </summary>
        public event LogRecordEventHandler LogRecordUpdated
        {
            add
            {
                lock (this.syncRoot)
                {
                    if ((null == this.comObjectEvent) &&
                        (null == this.logRecordUpdated))
                    {
                        this.comObjectEvent =
                            new ComObjectEvent(
                            this,
                            this.comObject);
                    }
                    this.logRecordUpdated += value;
                }
            }
            remove
            {
                lock (this.syncRoot)
                {
                    // Removing a handler that was never added leaves the field unchanged.
                    this.logRecordUpdated -= value;

                    if ((null == this.logRecordAdded) &&
                        (null == this.logRecordUpdated) &&
                        (null == this.logCleared) &&
                        (null == this.logCreated) &&
                        (null != this.comObjectEvent))
                    {
                        // this means that no more events are attached
                        // to this copied object and we will close the linkage
                        // to the COM object event that will save some system
                        // resource, release some unmanaged memory.

                        this.comObjectEvent.Dispose();

                        this.comObjectEvent = null;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same snapshot-then-call dispatch as OnLogRecordAdded, for records that changed.
        /// </summary>
        [RecordableAttribute(false)]
        protected virtual void OnLogRecordUpdated(LogRecordEventArgs e)
        {
            Delegate[] invocationList = null;

            lock (this.syncRoot)
            {
                if (null != this.logRecordUpdated)
                {
                    invocationList =
                        this.logRecordUpdated.GetInvocationList();
                }
            }

            if (null != invocationList)
            {
                foreach (Delegate d in invocationList)
                {
                    LogRecordEventHandler multicastDelegate =
                        (LogRecordEventHandler)d;

                    try
                    {
                        ISynchronizeInvoke syncInvoke = multicastDelegate.Target as ISynchronizeInvoke;

                        if (null != syncInvoke && syncInvoke.InvokeRequired)
                        {
                            // The call is posted without waiting for it, so an exception thrown by
                            // the handler is not caught here.
                            syncInvoke.BeginInvoke(multicastDelegate, new object[] { this, e });
                        }
                        else
                        {
                            multicastDelegate.Invoke(this, e);
                        }
                    }
                    catch (RemotingTimeoutException)
                    {
                        // Dropping the timed-out handler through the accessor can also close the
                        // shared link.
                        lock (this.syncRoot)
                        {
                            // we must remove those who got expired first @ the time of exception occurred
                            this.LogRecordUpdated -= multicastDelegate;
                        }
                    }
                }
            }
        }

        #endregion LogRecordUpdated Event

        #region LogCleared Event

        /// <summary>
        /// Uses plain EventHandler because the COM event carries no record. Otherwise it follows
        /// the same link handling as the record events.
        /// </summary>
        public event EventHandler LogCleared
        {
            add
            {
                lock (this.syncRoot)
                {
                    if ((null == this.comObjectEvent) &&
                        (null == this.logCleared))
                    {
                        this.comObjectEvent =
                            new ComObjectEvent(
                            this,
                            this.comObject);
                    }
                    this.logCleared += value;
                }
            }
            remove
            {
                lock (this.syncRoot)
                {
                    this.logCleared -= value;

                    if ((null == this.logRecordAdded) &&
                        (null == this.logRecordUpdated) &&
                        (null == this.logCleared) &&
                        (null == this.logCreated) &&
                        (null != this.comObjectEvent))
                    {
                        // this means that no more events are attached
                        // to this copied object and we will close the linkage
                        // to the COM object event that will save some system
                        // resource, release some unmanaged memory.

                        this.comObjectEvent.Dispose();

                        this.comObjectEvent = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same dispatch as OnLogRecordAdded. Calls arriving from the link always pass
        /// EventArgs.Empty.
        /// </summary>
        protected virtual void OnLogCleared(EventArgs e)
        {
            Delegate[] invocationList = null;

            lock (this.syncRoot)
            {
                if (null != this.logCleared)
                {
                    invocationList =
                        this.logCleared.GetInvocationList();
                }
            }

            if (null != invocationList)
            {
                foreach (Delegate d in invocationList)
                {
                    EventHandler multicastDelegate =
                        (EventHandler)d;

                    try
                    {
                        ISynchronizeInvoke syncInvoke = multicastDelegate.Target as ISynchronizeInvoke;

                        if (null != syncInvoke && syncInvoke.InvokeRequired)
                        {
                            syncInvoke.BeginInvoke(multicastDelegate, new object[] { this, e });
                        }
                        else
                        {
                            multicastDelegate.Invoke(this, e);
                        }
                    }
                    catch (RemotingTimeoutException)
                    {
                        lock (this.syncRoot)
                        {
                            // we must remove those who got expired first @ the time of exception occurred
                            this.LogCleared -= multicastDelegate;
                        }
                    }
                }
            }
        }

        #endregion LogCleared Event

        #region LogCreated Event

        /// <summary>
        /// Uses the same link handling as LogCleared, for the COM LogCreated event.
        /// </summary>
        public event EventHandler LogCreated
        {
            add
            {
                lock (this.syncRoot)
                {
                    if ((null == this.comObjectEvent) &&
                        (null == this.logCreated))
                    {
                        this.comObjectEvent =
                            new ComObjectEvent(
                            this,
                            this.comObject);
                    }
                    this.logCreated += value;
                }
            }
            remove
            {
                lock (this.syncRoot)
                {
                    this.logCreated -= value;

                    if ((null == this.logRecordAdded) &&
                        (null == this.logRecordUpdated) &&
                        (null == this.logCleared) &&
                        (null == this.logCreated) &&
                        (null != this.comObjectEvent))
                    {
                        // this means that no more events are attached
                        // to this copied object and we will close the linkage
                        // to the COM object event that will save some system
                        // resource, release some unmanaged memory.

                        this.comObjectEvent.Dispose();

                        this.comObjectEvent = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same dispatch as OnLogRecordAdded. Calls arriving from the link always pass
        /// EventArgs.Empty.
        /// </summary>
        protected virtual void OnLogCreated(EventArgs e)
        {
            Delegate[] invocationList = null;

            lock (this.syncRoot)
            {
                if (null != this.logCreated)
                {
                    invocationList =
                        this.logCreated.GetInvocationList();
                }
            }

            if (null != invocationList)
            {
                foreach (Delegate d in invocationList)
                {
                    EventHandler multicastDelegate =
                        (EventHandler)d;

                    try
                    {
                        ISynchronizeInvoke syncInvoke = multicastDelegate.Target as ISynchronizeInvoke;

                        if (null != syncInvoke && syncInvoke.InvokeRequired)
                        {
                            syncInvoke.BeginInvoke(multicastDelegate, new object[] { this, e });
                        }
                        else
                        {
                            multicastDelegate.Invoke(this, e);
                        }
                    }
                    catch (RemotingTimeoutException)
                    {
                        lock (this.syncRoot)
                        {
                            // we must remove those who got expired first @ the time of exception occurred
                            this.LogCreated -= multicastDelegate;
                        }
                    }
                }
            }
        }
        #endregion LogCreated Event

        #region Wrapper class

        /// <summary>
        /// Private lock object guarding the four handler fields and comObjectEvent. Because it is
        /// private, outside code cannot take the same lock.
        /// </summary>
        private readonly object syncRoot = new Object();
        /// <summary>
        /// The one link shared by all four events. It is opened by an add when none exists and
        /// closed once all four handler fields are null.
        /// </summary>
        private ComObjectEvent comObjectEvent = null;
        /// <summary>
        /// Backing delegate for LogRecordAdded. The accessors combine and remove handlers here only
        /// while holding syncRoot.
        /// </summary>
        private LogRecordEventHandler logRecordAdded = null;
        private LogRecordEventHandler logRecordUpdated = null;
        private EventHandler logCleared = null;
        private EventHandler logCreated = null;

        private partial class ComObjectEvent : IDisposable
        {
            /// <summary>
            /// Weak reference to the owning TestLogger. The COM callbacks reach this link through
            /// its delegates, but the link does not keep the wrapper alive, so the wrapper's
            /// finalizer can still run and close the link.
            /// </summary>
            private readonly WeakReference obj;
            /// <summary>
            /// Set to null at the end of Dispose. A second Dispose then finds no event interface
            /// and unsubscribes nothing a second time.
            /// </summary>
            private ITestLogger comObject;
            /// <summary>
            /// The delegates given to the COM events are kept so that Dispose removes these same
            /// instances.
            /// </summary>
            private readonly ITestLoggerEvents_LogRecordAddedEventHandler logRecordAddedDelegate;
            private readonly ITestLoggerEvents_LogRecordUpdatedEventHandler logRecordUpdatedDelegate;
            private readonly ITestLoggerEvents_LogClearedEventHandler logClearedDelegate;
            private readonly ITestLoggerEvents_LogCreatedEventHandler logCreatedDelegate;

            /// <summary>
            /// The finalizer path only drops the COM reference and does not touch the COM event
            /// interface.
            /// </summary>
            ~ComObjectEvent()
            {
                Dispose(false);
            }

            /// <summary>
            /// Unsubscribes first, then suppresses finalization because the cleanup has already
            /// been done.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// When disposing is true and the COM object exposes ITestLoggerEvents_Event, each
            /// stored non-null delegate is removed from its COM event. If the cast gives null,
            /// nothing is unsubscribed. comObject is cleared on both paths.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    ITestLoggerEvents_Event eventInterface =
                            this.comObject as ITestLoggerEvents_Event;

                    if (null != eventInterface)
                    {
                        if (null != logRecordAddedDelegate)
                        {
                            eventInterface.LogRecordAdded -=
                                this.logRecordAddedDelegate;
                        }

                        if (null != this.logRecordUpdatedDelegate)
                        {
                            eventInterface.LogRecordUpdated -=
                                this.logRecordUpdatedDelegate;
                        }

                        if (null != this.logClearedDelegate)
                        {
                            eventInterface.LogCleared -=
                                this.logClearedDelegate;
                        }

                        if (null != this.logCreatedDelegate)
                        {
                            eventInterface.LogCreated -=
                                this.logCreatedDelegate;
                        }
                    }
                }

                comObject = null;
            }

            /// <summary>
            /// COM callback for an added record. If the owning TestLogger is still alive, it wraps
            /// the COM record in a LogRecord and raises the .NET event through OnLogRecordAdded. If
            /// the owner has been collected, nothing happens.
            /// </summary>
            private void comObject_LogRecordAdded(ComLogRecord newLogRecord)
            {
                TestLogger test =
                    this.obj.Target as TestLogger;

                if (null != test)
                {
                    test.OnLogRecordAdded(new LogRecordEventArgs(
                        new LogRecord(newLogRecord)));
                }
            }

            /// <summary>
            /// Works like the added-record callback, but for updated records, and goes through
            /// OnLogRecordUpdated.
            /// </summary>
            private void comObject_LogRecordUpdated(
                ComLogRecord updatedLogRecord)
            {
                TestLogger test =
                    this.obj.Target as TestLogger;

                if (null != test)
                {
                    test.OnLogRecordUpdated(new LogRecordEventArgs(
                        new LogRecord(updatedLogRecord)));
                }
            }

            /// <summary>
            /// The COM event has no arguments, so EventArgs.Empty is passed on, and only if the
            /// owner is still alive.
            /// </summary>
            private void comObject_LogCleared()
            {
                TestLogger test =
                    this.obj.Target as TestLogger;

                if (null != test)
                {
                    test.OnLogCleared(EventArgs.Empty);
                }
            }

            /// <summary>
            /// Forwards to OnLogCreated with EventArgs.Empty, and only if the owning TestLogger is
            /// still alive.
            /// </summary>
            private void comObject_LogCreated()
            {
                TestLogger test =
                    this.obj.Target as TestLogger;

                if (null != test)
                {
                    test.OnLogCreated(EventArgs.Empty);
                }
            }
        }

        #endregion Wrapper class

        #endregion Event Handling
    }
}
