/*
 * Wraps an instrument trace route statistic: packet counts, round trip times and the record list
 * are read from comObject on each access. It also bridges three COM notifications into the .NET
 * events TraceRouteRecordAdded, ListCleared and ListCreated. A nested ComObjectEvent holds the COM
 * delegates and forwards each notification to the owner's On method through a weak reference. The
 * bridge is made by the first handler added and disposed when the last handler of all three events
 * is removed, with syncRoot guarding those changes. Dispose and the finalizer also dispose it. The
 * nested TraceRouteStatisticEventArgs implements the statistic interface, but none of its
 * statistic getters return data.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ping.Instrument
{
    public partial class TraceRouteStatistic : BaseObject, ITraceRouteStatistic
    {
        /// <summary>
        /// Read by every property and handed to each new ComObjectEvent.
        /// </summary>
        private readonly ITraceRouteStatistic comObject;

        /// <summary>
        /// Null while no event has a handler; the three events share this one bridge.
        /// </summary>
        private ComObjectEvent comObjectEvent;
        private EventHandler listCleared;
        private EventHandler listCreated;
        /// <summary>
        /// The remove accessors check all three backing delegates before tearing down
        /// comObjectEvent.
        /// </summary>
        private TraceRouteRecordEventHandler traceRouteRecordAdded;

        /// <summary>
        /// Guards the add and remove accessors of all three events, so creating and tearing down
        /// comObjectEvent cannot interleave.
        /// </summary>
        private object syncRoot = new object();

        internal TraceRouteStatistic(object comObject) : base((IBaseObject)(ITraceRouteStatistic)comObject)
        {
            this.comObject = (ITraceRouteStatistic)comObject;
        }

        public TraceRouteStatistic(ITraceRouteStatistic comObject) : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// Runs on the finalizer thread without syncRoot and disposes the bridge if it is still
        /// set.
        /// </summary>
        ~TraceRouteStatistic()
        {
            if (comObjectEvent != null)
            {
                comObjectEvent.Dispose();
            }
        }


        /// <summary>
        /// Kept for callers passing a raw port number; it wraps the number in a FilterPortNumber
        /// and delegates.
        /// </summary>
        [Obsolete("Should use GetInstance(FilterPortNumber traceRoutePortNumber,  IInterfaceFactoryProvider factoryProvider) instead.")]
        public static TraceRouteStatistic GetInstance(uint traceRoutePortNumber, IInterfaceFactoryProvider factoryProvider)
            => GetInstance(new FilterPortNumber(traceRoutePortNumber), factoryProvider);

        /// <summary>
        /// As in the other overloads, the 'as' cast yields null if the factory returns another
        /// type, and that null goes to WrapBaseObjectInEventProxy.
        /// </summary>
        public static TraceRouteStatistic GetInstance(FilterPortNumber traceRoutePortNumber, IInterfaceFactoryProvider factoryProvider)
            => WrapBaseObjectInEventProxy<TraceRouteStatistic>(factoryProvider.InterfaceFactory.GetTraceRouteStatistic(traceRoutePortNumber) as TraceRouteStatistic, factoryProvider.InterfaceFactory.Instrument);

        public static TraceRouteStatistic GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
            => WrapBaseObjectInEventProxy<TraceRouteStatistic>(factoryProvider.InterfaceFactory.GetTraceRouteStatistic(testNumber) as TraceRouteStatistic, factoryProvider.InterfaceFactory.Instrument);

        public static TraceRouteStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
            => WrapBaseObjectInEventProxy<TraceRouteStatistic>(factoryProvider.InterfaceFactory.GetTraceRouteStatistic() as TraceRouteStatistic, factoryProvider.InterfaceFactory.Instrument);

        /// <summary>
        /// The interface exposes the count as object, so this explicit member returns the boxed
        /// long from the public property.
        /// </summary>
        object ITraceRouteStatistic.TxPacketCount => TxPacketCount;

        /// <summary>
        /// Converted from comObject's value by Utility.ConvertComCurrencyToInt64 on every read.
        /// </summary>
        public long TxPacketCount => Utility.ConvertComCurrencyToInt64(comObject.TxPacketCount);

        object ITraceRouteStatistic.RxPacketCount => RxPacketCount;

        public long RxPacketCount => Utility.ConvertComCurrencyToInt64(comObject.RxPacketCount);

        public int MinRoundTrip => comObject.MinRoundTrip;

        public int MaxRoundTrip => comObject.MaxRoundTrip;

        public int AvgRoundTrip => comObject.AvgRoundTrip;

        /// <summary>
        /// Builds a new TraceRouteRecordList around comObject.RecordList on every read, so two
        /// reads return different wrapper objects.
        /// </summary>
        public ComTraceRouteRecordList RecordList => new TraceRouteRecordList(comObject.RecordList);

        public int RecordCount => comObject.RecordCount;




        public event TraceRouteRecordEventHandler TraceRouteRecordAdded
        {
            add
            {
                lock (syncRoot)
                {
                    // A bridge is created only when none exists. For example, if a ListCleared
                    // handler is already attached, comObjectEvent is set and the first
                    // TraceRouteRecordAdded handler reuses it.
                    if (comObjectEvent == null && traceRouteRecordAdded == null)
                    {
                        comObjectEvent = new ComObjectEvent(this, comObject);
                    }
                    traceRouteRecordAdded += value;
                }
            }
            remove
            {
                lock (syncRoot)
                {
                    traceRouteRecordAdded -= value;
                    // Teardown waits until all three events are empty. Removing the last
                    // TraceRouteRecordAdded handler while ListCreated still has one keeps the
                    // bridge.
                    if (listCreated == null && listCleared == null && traceRouteRecordAdded == null
                        && comObjectEvent != null)
                    {
                        comObjectEvent.Dispose();
                        comObjectEvent = null;
                    }
                }
            }
        }

        /// <summary>
        /// The delegate is copied to a local first, so a remove between the null check and the call
        /// cannot lead to invoking null.
        /// </summary>
        protected virtual void OnTraceRouteRecordAdded(NotifyObjectChangedEventArgs e)
        {
            var handler = traceRouteRecordAdded;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Invokes one handler with args[0] as its event args; a value at index 0 that is not a
        /// NotifyObjectChangedEventArgs makes the cast throw.
        /// </summary>
        internal void traceRouteRecordAddedInvocation(Delegate del, object[] args)
        {
            var handler = (TraceRouteRecordEventHandler)(object)del;
            handler(this, (NotifyObjectChangedEventArgs)args[0]);
        }

        /// <summary>
        /// Removes one handler through the event's remove accessor, so the bridge is torn down if
        /// that was the last handler of all three events.
        /// </summary>
        internal void onTraceRouteRecordAddedInvocationError(Delegate del)
        {
            TraceRouteRecordAdded -= (TraceRouteRecordEventHandler)(object)del;
        }

        public event EventHandler ListCleared
        {
            add
            {
                lock (syncRoot)
                {
                    if (comObjectEvent == null
                        && listCleared == null)
                    {
                        comObjectEvent = new ComObjectEvent(this, comObject);
                    }
                    listCleared += value;
                }
            }
            remove
            {
                lock (syncRoot)
                {
                    listCleared -= value;
                    if (listCreated == null && listCleared == null && traceRouteRecordAdded == null
                        && comObjectEvent != null)
                    {
                        comObjectEvent.Dispose();
                        comObjectEvent = null;
                    }
                }
            }
        }

        protected virtual void OnListCleared(EventArgs e)
        {
            var handler = listCleared;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Same shape as traceRouteRecordAddedInvocation; args[0] must be an EventArgs.
        /// </summary>
        internal void listClearedInvocation(Delegate del, object[] args)
        {
            var handler = (EventHandler)(object)del;
            handler(this, (EventArgs)args[0]);
        }

        /// <summary>
        /// Goes through the remove accessor, with the same teardown check as above.
        /// </summary>
        internal void onListClearedInvocationError(Delegate del)
        {
            ListCleared -= (EventHandler)(object)del;
        }

        public event EventHandler ListCreated
        {
            add
            {
                lock (syncRoot)
                {
                    if (comObjectEvent == null
                        && listCreated == null)
                    {
                        comObjectEvent = new ComObjectEvent(this, comObject);
                    }
                    listCreated += value;
                }
            }
            remove
            {
                lock (syncRoot)
                {
                    listCreated -= value;
                    if (listCreated == null && listCleared == null && traceRouteRecordAdded == null
                        && comObjectEvent != null)
                    {
                        comObjectEvent.Dispose();
                        comObjectEvent = null;
                    }
                }
            }
        }

        protected virtual void OnListCreated(EventArgs e)
        {
            var handler = listCreated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void listCreatedInvocation(Delegate del, object[] args)
        {
            var handler = (EventHandler)(object)del;
            handler(this, (EventArgs)args[0]);
        }

        internal void onListCreatedInvocationError(Delegate del)
        {
            ListCreated -= (EventHandler)(object)del;
        }

        /// <summary>
        /// comObjectEvent keeps its reference after this. A later Dispose of the bridge finds its
        /// comObject already null and detaches nothing.
        /// </summary>
        public override void Dispose()
        {
            if (comObjectEvent != null)
            {
                comObjectEvent.Dispose();
            }
            base.Dispose();
        }

        private partial class ComObjectEvent : IDisposable
        {
            /// <summary>
            /// Weak reference to the owning TraceRouteStatistic, so the bridge does not keep it
            /// alive. Once the owner is collected, notifications are dropped.
            /// </summary>
            private readonly WeakReference obj;
            private ITraceRouteStatistic comObject;
            private readonly ITraceRouteStatisticEvents_ClearedEventHandler clearedDelegate;
            private readonly ITraceRouteStatisticEvents_CreatedEventHandler createdDelegate;
            private readonly ITraceRouteStatisticEvents_RecordAddedEventHandler recordAddedDelegate;

            /// <summary>
            /// Passes false, so the finalizer skips detaching the delegates and only clears
            /// comObject.
            /// </summary>
            ~ComObjectEvent()
            {
                Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// With disposing true, each non-null delegate is detached if comObject exposes
            /// ITraceRouteStatisticEvents_Event. comObject is set to null in both paths, so a
            /// second call detaches nothing.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    var events = comObject as ITraceRouteStatisticEvents_Event;
                    if (events != null)
                    {
                        if (clearedDelegate != null)
                        {
                            events.Cleared -= clearedDelegate;
                        }
                        if (createdDelegate != null)
                        {
                            events.Created -= createdDelegate;
                        }
                        if (recordAddedDelegate != null)
                        {
                            events.RecordAdded -= recordAddedDelegate;
                        }
                    }
                }
                comObject = null;
            }

            private void comObject_Cleared()
            {
                // Target is null after the owner has been collected, and the notification is then
                // dropped.
                var owner = (TraceRouteStatistic)obj.Target;
                if (owner != null)
                {
                    owner.OnListCleared(EventArgs.Empty);
                }
            }

            private void comObject_Created()
            {
                var owner = (TraceRouteStatistic)obj.Target;
                if (owner != null)
                {
                    owner.OnListCreated(EventArgs.Empty);
                }
            }

            /// <summary>
            /// The new record arrives as a string and is wrapped in NotifyObjectChangedEventArgs
            /// before reaching TraceRouteRecordAdded handlers.
            /// </summary>
            private void comObject_RecordAdded(string newTraceRouteRecord)
            {
                var owner = (TraceRouteStatistic)obj.Target;
                if (owner != null)
                {
                    owner.OnTraceRouteRecordAdded(new NotifyObjectChangedEventArgs(newTraceRouteRecord));
                }
            }
        }

        /// <summary>
        /// Signature for TraceRouteRecordAdded handlers; the string from the COM RecordAdded
        /// notification arrives inside NotifyObjectChangedEventArgs.
        /// </summary>
        public delegate void TraceRouteRecordEventHandler(object sender, NotifyObjectChangedEventArgs e);

        public delegate void TraceRouteStatisticNotifyUpdateEventHandler(object sender, TraceRouteStatisticEventArgs e);

        /// <summary>
        /// Event args that also implement ITraceRouteStatistic but carry no data. Every statistic
        /// getter, GetAvailableMembers and GetClone throw NotImplementedException, and the min and
        /// max lookups throw ArgumentException. Both state queries report ObjectStateReadOnly.
        /// </summary>
        public class TraceRouteStatisticEventArgs : EventArgs, ITraceRouteStatistic
        {
            #region IBaseObject Members

            public object GetMemberMinValue(string memberId)
            {
                throw new ArgumentException("TraceRouteStatisticEventArgs.GetMemberMinValue can not evaluate memberId " + memberId);
            }

            public object GetMemberMaxValue(string memberId)
            {
                throw new ArgumentException("TraceRouteStatisticEventArgs.GetMemberMaxValue can not evaluate memberId " + memberId);
            }

            public ComMemberList GetAvailableMembers()
            {
                throw new NotImplementedException("TraceRouteStatisticEventArgs.GetAvailableMembers");
            }

            /// <summary>
            /// Reports read-only for any memberId, without checking it.
            /// </summary>
            public EObjectState GetMemberState(string memberId)
            {
                return EObjectState.ObjectStateReadOnly;
            }

            public EObjectState GetObjectState()
            {
                return EObjectState.ObjectStateReadOnly;
            }

            public virtual object GetClone()
            {
                throw new NotImplementedException("TraceRouteStatisticEventArgs.GetClone");
            }

            #endregion

            #region ITraceRouteStatistic Members

            public ComTraceRouteRecordList TraceRouteRecordList
            {
                get { throw new NotImplementedException("TraceRouteStatisticEventArgs.TraceRouteRecordList"); }
            }

            public int RecordCount
            {
                get { throw new NotImplementedException("TraceRouteStatisticEventArgs.RecordCount"); }
            }

            public int AvgRoundTrip
            {
                get { throw new NotImplementedException("TraceRouteStatisticEventArgs.AvgRoundTrip"); }
            }

            public int MaxRoundTrip
            {
                get { throw new NotImplementedException("TraceRouteStatisticEventArgs.MaxRoundTrip"); }
            }

            public int MinRoundTrip
            {
                get { throw new NotImplementedException("TraceRouteStatisticEventArgs.MinRoundTrip"); }
            }

            object ITraceRouteStatistic.RxPacketCount
            {
                get { throw new NotImplementedException("TraceRouteStatisticEventArgs.RxPacketCount"); }
            }

            public long RxPacketCount
            {
                get { throw new NotImplementedException("TraceRouteStatisticEventArgs.RxPacketCount"); }
            }

            object ITraceRouteStatistic.TxPacketCount
            {
                get { throw new NotImplementedException("TraceRouteStatisticEventArgs.TxPacketCount"); }
            }

            public long TxPacketCount
            {
                get { throw new NotImplementedException("TraceRouteStatisticEventArgs.TxPacketCount"); }
            }

            public ComTraceRouteRecordList RecordList
            {
                get { throw new NotImplementedException("TraceRouteStatisticEventArgs.RecordList"); }
            }

            #endregion
        }
    }
}
