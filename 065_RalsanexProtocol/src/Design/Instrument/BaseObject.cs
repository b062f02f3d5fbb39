/*
 * Wraps a COM instrument object so managed and remote callers can query its state and subscribe to
 * its change notifications. The first subscriber to BaseNotifyUpdate or BaseObjectChanged creates
 * a ComObjectEvent sink. The sink holds the wrapper only weakly and forwards COM callbacks to
 * OnNotifyUpdate or OnObjectChanged, which raise the managed events; the last unsubscribe disposes
 * the sink. OnObjectChanged wraps each changed COM object in a fresh wrapper of the same runtime
 * type and uses the self-release counter so that wrapper is disposed after the handlers return.
 * Static helpers put wrappers from another AppDomain behind a BaseObjectEventProxy and later
 * release that proxy's interface. Dispose detaches both sinks and then releases the COM object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Ralsanex.Protocol.Design.Instrument
{
    // baseClass for the BaseObjectsWrapper. Has to implement the BaseObjectNotification
    public abstract partial class BaseObject : MarshalByRefObject, Ralsanex.Protocol.Instrument.Interop.IBaseObject, IBaseObjectNotification, ICloneable, IDisposable, IRemoteClientRemovable
    {
        /// <summary>
        /// Released with Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release in Dispose, after which every member that
        /// forwards to it fails.
        /// </summary>
        private Ralsanex.Protocol.Instrument.Interop.IBaseObject comObject;
        /// <summary>
        /// Sink for the XML NotifyUpdate COM event; it exists only while baseNotifyUpdate has
        /// subscribers, or until Dispose clears it.
        /// </summary>
        private ComObjectEvent comObjectEvent;
        /// <summary>
        /// Sink for the ObjectChanged COM event, created with false for the XML flag; its lifetime
        /// follows baseObjectChanged in the same way.
        /// </summary>
        private ComObjectEvent comObjectEvent2;

        /// <summary>
        /// Managed subscribers of BaseNotifyUpdate; the add and remove paths change it only while
        /// holding syncRoot.
        /// </summary>
        private NotifyObjectChangedEventHandler baseNotifyUpdate;
        /// <summary>
        /// Managed subscribers of BaseObjectChanged, guarded by syncRoot like baseNotifyUpdate.
        /// </summary>
        private NotifyObjectChangedEventHandler baseObjectChanged;

        // thread sync
        private object syncRoot = new object();

        #region self release wrapper

        /// <summary>
        /// Counting stays off until EnableAutoReleaseWrapper runs; while it is off, RequestWrapper
        /// and ReleaseWrapper change nothing. These three fields are touched only under
        /// m_selfReleaseLock.
        /// </summary>
        bool m_selfReleaseWrapper = false;
        int m_selfReleaseCount = 0;
        object m_selfReleaseLock = new object();

        #endregion

        internal BaseObject()
        {
        }

        /// <summary>
        /// Casts the argument, so a non-null object that is not an IBaseObject throws
        /// InvalidCastException, while null gives a wrapper with no COM object.
        /// </summary>
        internal BaseObject(object comObject)
            : this()
        {
            this.comObject = (Ralsanex.Protocol.Instrument.Interop.IBaseObject)comObject;
        }

        internal BaseObject(Ralsanex.Protocol.Instrument.Interop.IBaseObject comObject)
            : this()
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// The finalizer disposes only the event sinks; the COM object itself is released only by
        /// Dispose.
        /// </summary>
        ~BaseObject()
        {
            // dispose event connections
            if (comObjectEvent != null)
            {
                comObjectEvent.Dispose();
                comObjectEvent = null;
            }

            if (comObjectEvent2 != null)
            {
                comObjectEvent2.Dispose();
                comObjectEvent2 = null;
            }
        }

        #region BaseObject properties

        public Ralsanex.Protocol.Instrument.Interop.IBaseObject ComObject
        {
            get
            {
                return comObject;
            }
        }
        
        #endregion

        #region BaseObject implementation

        /// <summary>
        /// Defers to the virtual GetClone, so derived types decide what a clone is.
        /// </summary>
        public object Clone()
        {
            return GetClone();
        }

        /// <summary>
        /// The count is set to 1 only on the first call; later calls leave a running count alone.
        /// Example: Enable, RequestWrapper, ReleaseWrapper, ReleaseWrapper gives counts 1, 2, 1, 0,
        /// and the last call disposes the wrapper.
        /// </summary>
        public void EnableAutoReleaseWrapper()
        {
            Monitor.Enter(m_selfReleaseLock);

            if (!m_selfReleaseWrapper)
            {
                m_selfReleaseWrapper = true;
                m_selfReleaseCount = 1;
            }


            Monitor.Exit(m_selfReleaseLock);
        }

        /// <summary>
        /// Adds one holder. A BaseObjectChanged handler that keeps the wrapper it received must
        /// call this, paired with a later ReleaseWrapper, or the wrapper is disposed when the
        /// handlers return.
        /// </summary>
        public void RequestWrapper()
        {
            Monitor.Enter(m_selfReleaseLock);

            if (m_selfReleaseWrapper)
            {
                m_selfReleaseCount ++;
            }

            Monitor.Exit(m_selfReleaseLock);
        }

        /// <summary>
        /// Dispose runs while m_selfReleaseLock is held, and the finally exits the lock even if
        /// Dispose throws. A release after the count has reached zero takes it below zero without
        /// disposing again.
        /// </summary>
        public void ReleaseWrapper()
        {
            Monitor.Enter(m_selfReleaseLock);

            try
            {
                if (m_selfReleaseWrapper)
                {
                    m_selfReleaseCount --;

                    if(m_selfReleaseCount == 0)
                    {
                        Dispose();
                    }

                }
            }
            finally
            {
                Monitor.Exit(m_selfReleaseLock);
            }
        }

        public event NotifyObjectChangedEventHandler BaseNotifyUpdate
        {
            add
            {
                addBaseNotifyUpdate(value);
            }
            remove
            {
                removeBaseNotifyUpdate(value);
            }

        }

        /// <summary>
        /// A sink is created only when there are no subscribers and no sink yet, so the COM event
        /// is connected at most once; true selects the XML NotifyUpdate connection.
        /// </summary>
        private void addBaseNotifyUpdate(NotifyObjectChangedEventHandler noceh)
        {
            lock (syncRoot)
            {
                if ((baseNotifyUpdate == null) && (comObjectEvent == null))
                {
                    comObjectEvent = new ComObjectEvent(this, comObject, true);
                }



                baseNotifyUpdate += noceh;
            }
        }

        /// <summary>
        /// Removing a handler that was never added leaves the list as it is. When the list becomes
        /// null, the sink is disposed, which detaches it from the COM event.
        /// </summary>
        private void removeBaseNotifyUpdate(NotifyObjectChangedEventHandler noceh)
        {
            lock (syncRoot)
            {
                baseNotifyUpdate -= noceh;                

                if ((baseNotifyUpdate == null) && (comObjectEvent != null))
                {
                    comObjectEvent.Dispose();
                    comObjectEvent = null;
                }
            }
        }

        public event NotifyObjectChangedEventHandler BaseObjectChanged
        {
            add
            {
                addBaseObjectChanged(value);
            }
            remove
            {
                removeBaseObjectChanged(value);
            }
        }

        /// <summary>
        /// Mirrors addBaseNotifyUpdate for ObjectChanged, passing false so the sink connects to the
        /// object-based event.
        /// </summary>
        private void addBaseObjectChanged(NotifyObjectChangedEventHandler noceh)
        {
            lock(syncRoot)
            {
                if((baseObjectChanged == null) && (comObjectEvent2 == null))
                {
                    comObjectEvent2 = new ComObjectEvent(this, comObject, false);
                }

                baseObjectChanged += noceh; 
            }
        }

        private void removeBaseObjectChanged(NotifyObjectChangedEventHandler noceh)
        {
            lock(syncRoot)
            {
                baseObjectChanged -= noceh;

                if((baseObjectChanged == null) && (comObjectEvent2 != null))
                {
                    comObjectEvent2.Dispose();
                    comObjectEvent2 = null;
                }
            }
        }

        private partial class ComObjectEvent : IDisposable
        {
            /// <summary>
            /// True when the sink serves NotifyUpdate with an XML string and false for
            /// ObjectChanged; Dispose uses it to choose which COM event to detach from.
            /// </summary>
            private bool m_useXmlNotification;
            /// <summary>
            /// Held weakly so the sink does not keep the wrapper alive; a callback that finds the
            /// target collected is dropped.
            /// </summary>
            private WeakReference obj;
            private Ralsanex.Protocol.Instrument.Interop.IBaseObject comObject;
            private Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_NotifyUpdateEventHandler notifyUpdateDelegate;
            private Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_ObjectChangedEventHandler objectChangedDelegate;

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
            /// Only an explicit Dispose detaches the delegate, and only when the COM object exposes
            /// the matching event interface and a delegate was set. The finalizer path only drops
            /// the COM reference.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (m_useXmlNotification)
                    {
                        Ralsanex.Protocol.Instrument.Interop.ComBaseObject baseObject =
                            comObject as Ralsanex.Protocol.Instrument.Interop.ComBaseObject;

                        Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event eventBase = baseObject as Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event;

                        if (eventBase != null)
                        {
                            if (notifyUpdateDelegate != null)
                            {
                                eventBase.NotifyUpdate -= notifyUpdateDelegate;				
                            }
                        }
                    }
                    else
                    {
                        Ralsanex.Protocol.Instrument.Interop.ComBaseObject2 baseObject2 =
                            comObject as Ralsanex.Protocol.Instrument.Interop.ComBaseObject2;

                        Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event eventBase2 = baseObject2 as Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event;

                        if (eventBase2 != null)
                        {
                            if (objectChangedDelegate != null)
                            {
                                eventBase2.ObjectChanged -= objectChangedDelegate;				
                            }
                        }

                    }
                }

                comObject = null;
            }

            /// <summary>
            /// Runs on the COM callback and forwards to the wrapper only if it is still alive.
            /// </summary>
            private void comObject_NotifyUpdate(string updatedObjectXml)
            {
                BaseObject obj = (BaseObject)this.obj.Target;

                if (obj != null)
                {
                    obj.OnNotifyUpdate(updatedObjectXml);
                }
            }

            private void comObject_ObjectChanged(Ralsanex.Protocol.Instrument.Interop.IBaseObject changedObject)
            {
                BaseObject obj = (BaseObject)this.obj.Target;

                if (obj != null)
                {
                    obj.OnObjectChanged(changedObject);
                }
            }

        }

        /// <summary>
        /// Handlers run in order. If one throws, the remaining handlers are skipped, and the
        /// exception, a timestamp and the wrapper's type name are appended to a log file at the
        /// filesystem root instead of reaching the COM caller.
        /// </summary>
        protected virtual void OnNotifyUpdate(string updatedObjectXml)
        {
            string methodName = this.GetType().Name + ".OnNotifyUpdate";

            using(Ralsanex.Protocol.Profiling.Instrument.PerfTrace perfTrace = 
                Ralsanex.Protocol.Profiling.Instrument.PerfTrace.ScopedTrace(methodName, Profiling.Instrument.TraceCategory.Notification)
            )
            using (Profiling.Instrument.TraceEntry traceEntry =
                Profiling.Instrument.TraceEntry.ScopedTrace(methodName, "Notification", Profiling.Instrument.TraceCategory.Notification))
            {
                try
                {
                    NotifyObjectChangedEventArgs noceh = new NotifyObjectChangedEventArgs(updatedObjectXml);

                    if (baseNotifyUpdate != null)
                    {
                        baseNotifyUpdate(this, noceh);
                    }
                }
                catch (Exception exception)
                {
                    using (StreamWriter writer = new StreamWriter("/MANAGED_EXCEPTION_IN_UNMANAGED_THREAD.log", true))
                    {
                        writer.WriteLine(string.Format("{0} - Notification of {1} failed for the following reason: {2}",
                            DateTime.Now.ToString(), this.GetType().ToString(), exception.ToString()));
                        writer.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Invokes a single subscriber with this wrapper as sender; args[0] must be a
        /// NotifyObjectChangedEventArgs or the cast throws.
        /// </summary>
        internal void notifyUpdateInvocation(Delegate del, object[] args)
        {
            NotifyObjectChangedEventHandler eh =
                (NotifyObjectChangedEventHandler)del;
            eh(this, (NotifyObjectChangedEventArgs)args[0]);
        }

        /// <summary>
        /// Unsubscribes the given handler, which also disposes the sink if it was the last one.
        /// </summary>
        internal void onUpdateInvocationError(Delegate del)
        {
            removeBaseNotifyUpdate((NotifyObjectChangedEventHandler)del);
        }

        /// <summary>
        /// Creates a new wrapper for changedObject and enables auto release on it with count 1. The
        /// ReleaseWrapper in the finally then disposes it once the handlers return, unless a
        /// handler called RequestWrapper. Failures, including one from CreateObjectChangedQuery,
        /// are logged like in OnNotifyUpdate.
        /// </summary>
        protected virtual void OnObjectChanged(Ralsanex.Protocol.Instrument.Interop.IBaseObject changedObject)
        {
            string methodName = this.GetType().Name + ".OnObjectChagned";

            using (Profiling.Instrument.PerfTrace perfTrace =
                Profiling.Instrument.PerfTrace.ScopedTrace(methodName, Profiling.Instrument.TraceCategory.Notification))
            using (Profiling.Instrument.TraceEntry traceEntry =
                Profiling.Instrument.TraceEntry.ScopedTrace(methodName, "Notification", Profiling.Instrument.TraceCategory.Notification))
            {
                Ralsanex.Protocol.Instrument.Interop.IBaseObject queryObject = null;

                try
                {
                    queryObject = CreateObjectChangedQuery(changedObject);

                    // If CreateObjectChangedQuery fell back to the raw COM object, this cast gives
                    // null and no auto release takes place.
                    BaseObject baseObject = queryObject as BaseObject;
                    if (baseObject != null)
                        baseObject.EnableAutoReleaseWrapper();

                    NotifyObjectChangedEventArgs noceh = new NotifyObjectChangedEventArgs(queryObject);

                    try
                    {
                        if (baseObjectChanged != null)
                        {
                            baseObjectChanged(this, noceh);
                        }
                    }
                    finally
                    {
                        // This also runs when a handler throws, so the wrapper's count is
                        // always released here.
                        if (baseObject != null)
                            baseObject.ReleaseWrapper();
                    }
                }
                catch (Exception exception)
                {
                    using (StreamWriter writer = new StreamWriter("/MANAGED_EXCEPTION_IN_UNMANAGED_THREAD.log", true))
                    {
                        writer.WriteLine(string.Format("{0} - Notification of {1} failed for the following reason: {2}",
                            DateTime.Now.ToString(), this.GetType().ToString(), exception.ToString()));
                        writer.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// The instrument check comes first, so a null instrument throws even for a null
        /// baseObject. A wrapper in another AppDomain comes back as the transparent proxy of a new
        /// BaseObjectEventProxy, bound to an InstrumentInterface requested for T. A local wrapper
        /// comes back unchanged, and null gives null.
        /// </summary>
        internal static T WrapBaseObjectInEventProxy<T>(T baseObject, ProtocolInstrument instrument)
            where T : BaseObject
        {
            if (instrument == null)
                throw new ArgumentNullException("instrument");

              if (baseObject != null)
              {
                if(RemotingServices.IsObjectOutOfAppDomain(baseObject))
                {
                    Type callingType = typeof(T);

                    InstrumentInterface instrumentInterface = InstrumentInterface.Request(instrument, null, callingType, baseObject);
                    BaseObjectEventProxy eventProxy = new BaseObjectEventProxy(baseObject, callingType, instrumentInterface);

                    return (T)eventProxy.GetTransparentProxy();
                }
                else
                {
                    return (T)baseObject;
                }
            }

            return default(T);
        }

        /// <summary>
        /// This form checks the instrument and returns baseObject as it is, without any proxy.
        /// </summary>
        internal static BaseObject WrapBaseObjectInEventProxy(BaseObject baseObject, ProtocolInstrument instrument)
        {
            if (instrument == null)
                throw new ArgumentNullException("instrument");

            if (baseObject != null)
            {
                return baseObject;
            }

            return null;
        }

        /// <summary>
        /// Only wrappers handed out as event proxies hold an InstrumentInterface; for any other
        /// object, including a local wrapper, nothing happens.
        /// </summary>
        public static void ReleaseInstance(BaseObject baseObject)
        {
            if(baseObject != null)
            {
                // Only a transparent proxy has a real proxy (Mono throws for any other object, where .NET gives null).
                BaseObjectEventProxy eventProxy = RemotingServices.IsTransparentProxy(baseObject) ? RemotingServices.GetRealProxy(baseObject) as BaseObjectEventProxy : null;

                if (eventProxy != null)
                {
                    InstrumentInterface.Release(eventProxy.EventShim);
                }

            }
        }

        /// <summary>
        /// Counterpart of notifyUpdateInvocation for BaseObjectChanged subscribers; args[0] must be
        /// a NotifyObjectChangedEventArgs.
        /// </summary>
        internal void notifyObjectChangedInvocation(Delegate del, object[] args)
        {
            NotifyObjectChangedEventHandler eh =
                (NotifyObjectChangedEventHandler)del;
            eh(this, (NotifyObjectChangedEventArgs)args[0]);
        }

        internal void onObjectChangedInvocationError(Delegate del)
        {
            removeBaseObjectChanged((NotifyObjectChangedEventHandler)del);
        }

        #endregion

        #region BaseObject virtual functions


        /// <summary>
        /// Drops subscribers whose remote host can no longer be resolved. Handlers whose Target
        /// is not a MarshalByRefObject are kept.
        /// </summary>
        public virtual void RemoveClient()
        {
            // The invocation lists are snapshots, so removing handlers inside the loops does not
            // disturb iteration. The remove methods lock syncRoot again, which the same thread is
            // allowed to do.
            Delegate[] list = null;

            lock (syncRoot)
            {
                if (baseNotifyUpdate != null)
                {
                    list = baseNotifyUpdate.GetInvocationList();

                    for (int i = 0; i < list.Length; ++i)
                    {
                        NotifyObjectChangedEventHandler eh = 
                            (NotifyObjectChangedEventHandler)list[i];

                        // A handler is dropped only when its target is a MarshalByRefObject for
                        // which GenuineUtility.FetchHostInformationFromMbr returns null. Removing
                        // the last handler also disposes the sink.
                        if ((eh.Target is MarshalByRefObject) && Belikov.GenuineChannels.GenuineUtility.FetchHostInformationFromMbr((MarshalByRefObject)eh.Target) == null)
                        {
                            // Tag for removal
                            System.Diagnostics.Trace.WriteLine(
                                string.Format("[{0}] Removing disconnected client from {1}'s invocation list", GetType().Name, "BaseNotifyUpdate"));
                            removeBaseNotifyUpdate(eh);
                        }
                    }
                }

                if (baseObjectChanged != null)
                {
                    list = baseObjectChanged.GetInvocationList();
                    for (int i = 0; i < list.Length; ++i)
                    {
                        NotifyObjectChangedEventHandler eh =
                            (NotifyObjectChangedEventHandler)list[i];

                        if ((eh.Target is MarshalByRefObject) && Belikov.GenuineChannels.GenuineUtility.FetchHostInformationFromMbr((MarshalByRefObject)eh.Target) == null)
                        {
                            // Tag for removal
                            System.Diagnostics.Trace.WriteLine(
                                string.Format("[{0}] Removing disconnected client from {1}'s invocation list", GetType().Name, "BaseObjectChanged"));
                            removeBaseObjectChanged(eh);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the runtime type's non-public instance constructor that takes one object and calls
        /// it with changedObject, giving a new wrapper of the same concrete type. If that
        /// constructor is missing or throws, a debug assertion fires and changedObject itself is
        /// returned unwrapped.
        /// </summary>
        public virtual Ralsanex.Protocol.Instrument.Interop.IBaseObject CreateObjectChangedQuery(
			Ralsanex.Protocol.Instrument.Interop.IBaseObject changedObject)
        {
            //construct the clone object.  Let the deriving object create the clone
            Ralsanex.Protocol.Instrument.Interop.IBaseObject returnObject = changedObject;
            ConstructorInfo cInfo = GetType().GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(object) }, null);
            try
            {
                returnObject = (BaseObject)(cInfo.Invoke(new object[] { changedObject }));
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Assert(false, "BaseObject.createObjectChangedQuery failed to create clone wrapper. : " + GetType().Name + " -> " + e.ToString());
            }
            return returnObject;
        }

        public virtual Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState()
        {
            return comObject.GetObjectState();
        }

        public virtual Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState(string memberId)
        {
            return comObject.GetMemberState(memberId);
        }

        /// <summary>
        /// The raw COM value is passed through Utility.ConvertComCurrencyToInt64IfDecimal before it
        /// is returned; GetMemberMaxValue does the same.
        /// </summary>
        public virtual object GetMemberMinValue(string memberId)
        {
            return Utility.ConvertComCurrencyToInt64IfDecimal(
                comObject.GetMemberMinValue(memberId));
        }

        public virtual object GetMemberMaxValue(string memberId)
        {
            return Utility.ConvertComCurrencyToInt64IfDecimal(
                comObject.GetMemberMaxValue(memberId));
        }

        /// <summary>
        /// Wraps the COM member list in a managed MemberList.
        /// </summary>
        public virtual Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers()
        {
            return new MemberList(comObject.GetAvailableMembers());
        }

        /// <summary>
        /// Clones on the COM side and wraps the copy through CreateObjectChangedQuery, so the clone
        /// gets the same wrapper type as this one.
        /// </summary>
        public virtual object GetClone()
        {
            return CreateObjectChangedQuery(comObject.GetClone() as Ralsanex.Protocol.Instrument.Interop.IBaseObject);
        }

        /// <summary>
        /// The sinks are disposed before the COM object is released because they detach from that
        /// object's events. Each field is set to null, so a second call does nothing.
        /// </summary>
        public virtual void Dispose()
        {
            // dispose event connections
            if (comObjectEvent != null)
            {
                comObjectEvent.Dispose();
                comObjectEvent = null;
            }

            if (comObjectEvent2 != null)
            {
                comObjectEvent2.Dispose();
                comObjectEvent2 = null;
            }

            if (comObject != null)
            {
                Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(comObject);
                comObject = null;
            }
        }

        #endregion
    }
}
