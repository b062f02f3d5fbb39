/*
 * Wraps a COM ping-statistic object: packet counts, loss percentage, round-trip times and the
 * record list are read from it on every access, and three events (record added, list cleared, list
 * created) are relayed from it. Events pass through two layers. The private
 * ComObjectEventPingStatistic worker raises its own events, and PingStatistic's comObjectEvent_*
 * handlers catch them and re-raise them to public subscribers with the PingStatistic as sender.
 * Each layer hooks the layer below only while it has at least one subscriber, switching under a
 * lock when its delegate goes between null and non-null. Dispose or finalization disposes the
 * worker.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Ping.Instrument
{
    public partial class PingStatistic : BaseObject, IPingStatistic
    {
        /// <summary>
        /// Used by both the public PingRecordAdded event and the worker's event of the same name,
        /// so the outer class can add its own handler method to the worker without adapting types.
        /// </summary>
        public delegate void PingRecordEventHandler(Object sender,
            Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventArgs e);
        public delegate void PingStatisticNotifyUpdateEventHandler(Object sender, PingStatistic.PingStatisticEventArgs e);




        /// <summary>
        /// Casts the same object twice, to IBaseObject for the base and to IPingStatistic for this
        /// class; an object lacking either interface throws InvalidCastException before the worker
        /// exists.
        /// </summary>
        internal PingStatistic(object comObject)
            : base((IBaseObject)comObject)
        {
            this.comObject = (IPingStatistic)comObject;
            // The worker is created in every constructor, so comObjectEvent is set for any
            // constructed instance and the event accessors use it without a null check.
            this.comObjectEvent = new ComObjectEventPingStatistic(this, (IPingStatistic)comObject);
        }

        public PingStatistic(IPingStatistic comObject)
            : base(comObject)
        {
            this.comObject = comObject;
            this.comObjectEvent = new ComObjectEventPingStatistic(this, comObject);
        }

        /// <summary>
        /// On collection, disposes the worker so its Dispose(true) path runs for any worker events
        /// that still have subscribers.
        /// </summary>
        ~PingStatistic()
        {
            if (this.comObjectEvent != null)
            {
                this.comObjectEvent.Dispose();
            }
        }

        #region Events
        public event PingRecordEventHandler PingRecordAdded
        {
            add
            {
                lock (this.syncRoot)
                {
                    // Only the first subscriber hooks comObjectEvent_PingRecordAdded onto the
                    // worker, so the worker holds one handler from this object however many
                    // clients subscribe.
                    if (this.pingRecordAdded == null)
                    {
                        this.comObjectEvent.PingRecordAdded += new PingRecordEventHandler(this.comObjectEvent_PingRecordAdded);
                    }

                    this.pingRecordAdded += value;
                }
            }
            remove
            {
                lock (this.syncRoot)
                {
                    // Removing a delegate that was never added leaves the list unchanged; the null
                    // check below then decides whether the worker hook is dropped.
                    this.pingRecordAdded -= value;

                    if (this.pingRecordAdded == null)
                    {
                        // A fresh delegate instance removes the earlier one because delegate
                        // equality compares target and method, not instance identity.
                        this.comObjectEvent.PingRecordAdded -= new PingRecordEventHandler(this.comObjectEvent_PingRecordAdded);
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises a worker notification to this object's subscribers, replacing the worker as
        /// sender with this PingStatistic and passing the event args through unchanged.
        /// </summary>
        private void comObjectEvent_PingRecordAdded(Object sender, NotifyObjectChangedEventArgs e)
        {
            // Copies the field first so a concurrent remove that nulls it between the check and
            // the call cannot cause a NullReferenceException.
            PingRecordEventHandler handler = this.pingRecordAdded;
            if (handler != null)
            {
                handler.Invoke(this, e);
            }
        }

        /// <summary>
        /// Invocation handler for dynamic events.
        /// </summary>
        internal void pingRecordAddedInvocation(Delegate del, object[] args)
        {
            // Expects args[0] to be NotifyObjectChangedEventArgs; a different type throws
            // InvalidCastException, and an empty array throws IndexOutOfRangeException.
            PingRecordEventHandler eventHandler = (PingRecordEventHandler)del;
            eventHandler((object)this, (NotifyObjectChangedEventArgs)args[0]);
        }

        /// <summary>
        /// Invocation error handler for dynamic events.
        /// </summary>
        internal void onPingRecordAddedInvocationError(Delegate del)
        {
            // Goes through the public remove accessor, so if del was the last subscriber the
            // handler on the worker is also detached.
            this.PingRecordAdded -= (PingRecordEventHandler)del;
        }

        /// <summary>
        /// Event-args type used by PingStatisticNotifyUpdateEventHandler; it holds no fields, and
        /// its state queries report every member and the object itself as read-only.
        /// </summary>
        public class PingStatisticEventArgs : EventArgs, IPingStatistic
        {
            #region Constructor
            public PingStatisticEventArgs()
            {
            }
            #endregion Constructor

            #region IPingStatistic Members

            public object GetMemberMinValue(string memberId)
            {
                throw new ArgumentException("PingStatisticEventArgs.GetMemberMinValue can not evaluate memberId " + memberId);
            }

            public object GetMemberMaxValue(string memberId)
            {
                throw new ArgumentException("PingStatisticEventArgs.GetMemberMaxValue can not evaluate memberId " + memberId);
            }

            public ComMemberList GetAvailableMembers()
            {
                throw new NotImplementedException("PingStatisticEventArgs.GetAvailableMembers");
            }

            public EObjectState GetMemberState(string memberId)
            {
                return EObjectState.ObjectStateReadOnly;
            }

            public EObjectState GetObjectState()
            {
                return EObjectState.ObjectStateReadOnly;
            }

            public ComPingRecordList PingRecordList
            {
                get { throw new NotImplementedException("PingStatisticEventArgs.PingRecordList"); }
            }

            public int RecordCount
            {
                get { throw new NotImplementedException("PingStatisticEventArgs.RecordCount"); }
            }

            public bool RecordReceived
            {
                get { throw new NotImplementedException("PingStatisticEventArgs.RecordReceived");}
            }

            public int AvgRoundTrip
            {
                get { throw new NotImplementedException("PingStatisticEventArgs.AvgRoundTrip"); }
            }

            public int MaxRoundTrip
            {
                get { throw new NotImplementedException("PingStatisticEventArgs.MaxRoundTrip"); }
            }

            public int MinRoundTrip
            {
                get { throw new NotImplementedException("PingStatisticEventArgs.MinRoundTrip"); }
            }

            public double LostPercent
            {
                get { throw new NotImplementedException("PingStatisticEventArgs.LostPercent"); }
            }

            object IPingStatistic.RxPacketCount
            {
                get { throw new NotImplementedException("PingStatisticEventArgs.RxPacketCount"); }
            }

            public long RxPacketCount
            {
                get { throw new NotImplementedException("PingStatisticEventArgs.RxPacketCount"); }
            }

            public long TxPacketCount
            {
                get { throw new NotImplementedException("PingStatisticEventArgs.TxPacketCount"); }
            }
            
            object IPingStatistic.TxPacketCount
            {
                get { throw new NotImplementedException("PingStatisticEventArgs.TxPacketCount"); }
            }

            public ComPingRecordList RecordList
            {
                get { throw new NotImplementedException("PingStatisticEventArgs.RecordList"); }
            }

            #endregion IPingStatistic Members

            #region IBaseObject Members
            /// <summary>
            /// Creates a clone of the object. The clone created will represent the the state of
            /// the copied object at the time the copy was made and it will not be updated as the
            /// original object is updated.
            /// </summary>
            /// <returns>Object clone.</returns>
            public virtual object GetClone()
            {
                throw new NotImplementedException();
            }
            #endregion IBaseObject Members            
        }
        #endregion Events

        #region IPingStatistic Members
        /// <summary>
        /// The interface declares the count as object; this explicit member returns the long from
        /// TxPacketCount boxed, while callers using the class type get the long directly.
        /// </summary>
        object IPingStatistic.TxPacketCount
        {
            get { return this.TxPacketCount; }
        }

        public long TxPacketCount
        {
            get
            {
                // Not cached: each access reads the COM value and converts it to Int64 through
                // Utility.ConvertComCurrencyToInt64.
                return Utility.ConvertComCurrencyToInt64(this.comObject.TxPacketCount);
            }
        }

        /// <summary>
        /// Same boxing as the transmit count: the object-typed interface member returns the
        /// converted long from RxPacketCount.
        /// </summary>
        object IPingStatistic.RxPacketCount
        {
            get { return this.RxPacketCount; }
        }

        public long RxPacketCount
        {
            get
            {
                return Utility.ConvertComCurrencyToInt64(this.comObject.RxPacketCount);
            }
        }

        /// <summary>
        /// Passed through as the COM object reports it; no scaling or range check is applied here.
        /// </summary>
        public double LostPercent
        {
            get
            {
                return this.comObject.LostPercent;
            }
        }

        /// <summary>
        /// Round-trip values come straight from the COM object on each read; their units are those
        /// of the COM side.
        /// </summary>
        public int MinRoundTrip
        {
            get
            {
                return this.comObject.MinRoundTrip;
            }
        }

        public int MaxRoundTrip
        {
            get
            {
                return this.comObject.MaxRoundTrip;
            }
        }

        public int AvgRoundTrip
        {
            get
            {
                return this.comObject.AvgRoundTrip;
            }
        }

        /// <summary>
        /// Kept for callers with a raw port number: wraps it in a FilterPortNumber and delegates to
        /// the overload below, so both paths give the same result.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterPortNumber pingPortNumber, IInterfaceFactoryProvider factoryProvider) instead.")]
        public static PingStatistic GetInstance(uint pingPortNumber, IInterfaceFactoryProvider factoryProvider)
        {
            return GetInstance(new FilterPortNumber(pingPortNumber), factoryProvider);
        }

        public static PingStatistic GetInstance(FilterPortNumber pingPortNumber, IInterfaceFactoryProvider factoryProvider)
        {
            // The factory result is cast with as, so a result of another type becomes null before
            // wrapping rather than throwing.
            PingStatistic returnValue = factoryProvider.InterfaceFactory.
                GetPingStatistic(pingPortNumber) as PingStatistic;
            // Callers receive the return of WrapBaseObjectInEventProxy, given the factory's
            // instrument, rather than the factory's object directly.
            return BaseObject.WrapBaseObjectInEventProxy<PingStatistic>(returnValue, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Same pattern as the port overload, but the factory selects the statistic by test number.
        /// </summary>
        public static PingStatistic GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
        {
            PingStatistic returnValue = factoryProvider.InterfaceFactory.
                GetPingStatistic(testNumber) as PingStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<PingStatistic>(returnValue, factoryProvider.InterfaceFactory.Instrument);
        }

        /// <summary>
        /// Same pattern without a filter; the factory alone decides which statistic it returns.
        /// </summary>
        public static PingStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
        {
            PingStatistic returnValue = factoryProvider.InterfaceFactory.
                GetPingStatistic() as PingStatistic;
            return BaseObject.WrapBaseObjectInEventProxy<PingStatistic>(returnValue, factoryProvider.InterfaceFactory.Instrument);
        }

        public ComPingRecordList RecordList
        {
            get
            {
                // Each read builds a new PingRecordList around the current COM list, so two reads
                // give two separate objects.
                return new PingRecordList(this.comObject.RecordList);
            }
        }

        /// <summary>
        /// Read from the COM object on every call, so successive reads may differ.
        /// </summary>
        public int RecordCount
        {
		    get
            {
                return this.comObject.RecordCount;
            }
        }

        public bool RecordReceived
        {
            get
            {
                return this.comObject.RecordReceived;
            }
        }
        #endregion IPingStatistic Members


        #region Member variables
        /// <summary>
        /// Set only in the constructors; every data read goes through it.
        /// </summary>
        private readonly IPingStatistic comObject;
        /// <summary>
        /// Guards the three subscriber fields together with the hook and unhook calls on the
        /// worker, so the null check and the worker change happen as one step.
        /// </summary>
        private object syncRoot = new object();
        /// <summary>
        /// Assigned in both constructors and never replaced; disposed by Dispose and by the
        /// finalizer.
        /// </summary>
        private ComObjectEventPingStatistic comObjectEvent;
        /// <summary>
        /// Public subscribers of ListCleared; null means the worker is not hooked for this event.
        /// </summary>
        private System.EventHandler listCleared;
        private System.EventHandler listCreated;
        /// <summary>
        /// Public subscribers of PingRecordAdded; null means the worker is not hooked for this
        /// event.
        /// </summary>
        private PingRecordEventHandler pingRecordAdded;

        #region Worker class
        private partial class ComObjectEventPingStatistic : IDisposable
        {
            /// <summary>
            /// Keeps the owner only through a WeakReference, so the worker does not keep the
            /// PingStatistic alive.
            /// </summary>
            public ComObjectEventPingStatistic(PingStatistic obj, IPingStatistic comObject)
            {
                this.obj = new System.WeakReference(obj);
                // The as cast leaves comEvents null when the COM object is not a ComPingStatistic;
                // Dispose(bool) then skips all unsubscribing.
                ComPingStatistic comPingStatistic = comObject as ComPingStatistic;
                this.comEvents = comPingStatistic;
            }

            /// <summary>
            /// Finalization passes false, which does no unsubscribing; only an explicit Dispose
            /// runs the cleanup path.
            /// </summary>
            ~ComObjectEventPingStatistic()
            {
                this.Dispose(false);
            }

            public void Dispose()
            {
                this.Dispose(true);
                // Prevents the finalizer from running after explicit disposal.
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                // Unsubscribes only the events that still have subscribers, matching the subscribe
                // calls made when each event got its first subscriber.
                if (disposing && this.comEvents != null)
                {
                    // Uses the worker's own syncRoot, separate from the outer class's lock, so
                    // disposal cannot interleave with add or remove on the worker's events.
                    lock (this.syncRoot)
                    {
                        if (this.listCleared != null)
                        {
                            this.unsubscribeListCleared();
                        }

                        if (this.listCreated != null)
                        {
                            this.unsubscribeListCreated();
                        }

                        if (this.pingRecordAdded != null)
                        {
                            this.unsubscribeRecordAdded();
                        }
                    }
                }
            }

            #region Events

            public event PingStatistic.PingRecordEventHandler PingRecordAdded
            {
                add
                {
                    lock (this.syncRoot)
                    {
                        // The first subscriber triggers subscribeRecordAdded; later ones only join
                        // the delegate list.
                        if (this.pingRecordAdded == null)
                        {
                            this.subscribeRecordAdded();
                        }

                        this.pingRecordAdded += value;
                    }
                }
                remove
                {
                    lock (this.syncRoot)
                    {
                        this.pingRecordAdded -= value;

                        // if no one to call, unsubscribe
                        if (this.pingRecordAdded == null)
                        {
                            // Mirrors add: unsubscribeRecordAdded runs once, when the list becomes
                            // empty again.
                            this.unsubscribeRecordAdded();
                        }
                    }
                }
            }

            /// <summary>
            /// Receives the new record as a string and wraps it in NotifyObjectChangedEventArgs;
            /// the worker is the sender here, which the outer handler replaces.
            /// </summary>
            private void comObject_RecordAdded(string newPingRecord)
            {
                PingStatistic.PingRecordEventHandler handler = this.pingRecordAdded;
                if (handler != null)
                {
                    handler(this, new NotifyObjectChangedEventArgs(newPingRecord));
                }
            }

            /// <summary>
            /// Same first-in, last-out hooking scheme as PingRecordAdded, using
            /// subscribeListCleared and unsubscribeListCleared.
            /// </summary>
            public event System.EventHandler ListCleared
            {
                add
                {
                    lock (this.syncRoot)
                    {
                        if (this.listCleared == null)
                        {
                            this.subscribeListCleared();
                        }

                        this.listCleared += value;
                    }
                }
                remove
                {
                    lock (this.syncRoot)
                    {
                        this.listCleared -= value;

                        if (this.listCleared == null)
                        {
                            this.unsubscribeListCleared();
                        }
                    }
                }
            }

            /// <summary>
            /// Raised with EventArgs.Empty; no data comes with the notification.
            /// </summary>
            private void comObject_Cleared()
            {
                System.EventHandler handler = this.listCleared;
                if (handler != null)
                {
                    handler(this, System.EventArgs.Empty);
                }
            }

            /// <summary>
            /// Same scheme again, with subscribeListCreated and unsubscribeListCreated.
            /// </summary>
            public event System.EventHandler ListCreated
            {
                add
                {
                    lock (this.syncRoot)
                    {
                        if (this.listCreated == null)
                        {
                            this.subscribeListCreated();
                        }

                        this.listCreated += value;
                    }
                }
                remove
                {
                    lock (this.syncRoot)
                    {
                        this.listCreated -= value;

                        if (this.listCreated == null)
                        {
                            this.unsubscribeListCreated();
                        }
                    }
                }
            }

            private void comObject_Created()
            {
                System.EventHandler handler = this.listCreated;
                if (handler != null)
                {
                    handler(this, System.EventArgs.Empty);
                }
            }

            #endregion Events

            #region Member variables
            /// <summary>
            /// Filled from the ComPingStatistic cast in the constructor and may therefore be null.
            /// </summary>
            private readonly IPingStatisticEvents_Event comEvents;
            private readonly object syncRoot = new object();
            private readonly WeakReference obj;
            private System.EventHandler listCleared;
            private System.EventHandler listCreated;
            private PingStatistic.PingRecordEventHandler pingRecordAdded;
            #endregion
        }
        #endregion Worker class

        #region Events
        /// <summary>
        /// Follows the PingRecordAdded pattern: the first subscriber hooks
        /// comObjectEvent_ListCleared on the worker, and the last removal unhooks it.
        /// </summary>
        public event System.EventHandler ListCleared
        {
            add
            {
                lock (this.syncRoot)
                {
                    if (this.listCleared == null)
                    {
                        this.comObjectEvent.ListCleared += new System.EventHandler(this.comObjectEvent_ListCleared);
                    }

                    this.listCleared += value;
                }
            }
            remove
            {
                lock (this.syncRoot)
                {
                    this.listCleared -= value;

                    if (this.listCleared == null)
                    {
                        this.comObjectEvent.ListCleared -= new System.EventHandler(this.comObjectEvent_ListCleared);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the worker's args unchanged, which are EventArgs.Empty from the worker's raise,
        /// with this PingStatistic as sender.
        /// </summary>
        private void comObjectEvent_ListCleared(object sender, EventArgs e)
        {
            System.EventHandler handler = this.listCleared;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Invocation handler for dynamic events.
        /// </summary>
        internal void listClearedInvocation(Delegate del, object[] args)
        {
            // Casts args[0] to EventArgs, so any derived args type is accepted; an empty array
            // throws IndexOutOfRangeException.
            EventHandler eventHandler = (EventHandler)del;
            eventHandler(this, (EventArgs)args[0]);
        }

        /// <summary>
        /// Invocation error handler for dynamic events.
        /// </summary>
        internal void onListClearedInvocationError(Delegate del)
        {
            // Removes through the public accessor, so the worker hook is dropped if del was the
            // last subscriber.
            this.ListCleared -= (EventHandler)del;
        }

        /// <summary>
        /// Same hooking scheme as ListCleared, using comObjectEvent_ListCreated on the worker.
        /// </summary>
        public event System.EventHandler ListCreated
        {
            add
            {
                lock (this.syncRoot)
                {
                    if (this.listCreated == null)
                    {
                        this.comObjectEvent.ListCreated += new System.EventHandler(this.comObjectEvent_ListCreated);
                    }

                    this.listCreated += value;
                }
            }
            remove
            {
                lock (this.syncRoot)
                {
                    this.listCreated -= value;

                    if (this.listCreated == null)
                    {
                        this.comObjectEvent.ListCreated -= new System.EventHandler(this.comObjectEvent_ListCreated);
                    }
                }
            }
        }

        private void comObjectEvent_ListCreated(object sender, EventArgs e)
        {
            System.EventHandler handler = this.listCreated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Invocation handler for dynamic events.
        /// </summary>
        internal void listCreatedInvocation(Delegate del, object[] args)
        {
            EventHandler eventHandler = (EventHandler)del;
            eventHandler(this, (EventArgs)args[0]);
        }

        /// <summary>
        /// Invocation error handler for dynamic events.
        /// </summary>
        internal void onListCreatedInvocationError(Delegate del)
        {
            this.ListCreated -= (EventHandler)del;
        }

        
        #endregion Events

        /// <summary>
        /// Disposes the worker first, unhooking any worker events still subscribed, then runs the
        /// base disposal.
        /// </summary>
        public override void Dispose()
        {
            if (this.comObjectEvent != null)
            {
                this.comObjectEvent.Dispose();
            }

            base.Dispose();
        } 
    }


    #endregion member variables

}
