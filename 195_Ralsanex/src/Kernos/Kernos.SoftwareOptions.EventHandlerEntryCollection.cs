/*
 * Attaches delegates to events of one source object through reflection and detaches them later as
 * a group, so that one Dispose or RemoveAllHandlers call undoes every subscription it made.
 * EventHandlerEntry pairs an event, given by name or by EventInfo, with an EventHandler-shaped
 * delegate, and EventHandlerEntryCollection carries such pairs, including through serialization.
 * EventHandlerRemover resolves each pair to an EventInfo and wraps the delegate in an EventData.
 * The EventData's own forwarding delegate is what actually gets attached, and the remover keeps
 * these wrappers in a list that also serves as its lock. Disposing clears the source reference,
 * after which AddHandler, RemoveHandler and RemoveAllHandlers throw ObjectDisposedException, and a
 * static remoting tracking handler disposes removers that disconnect while still holding a source.
 */
namespace Ralsanex.Kernos
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Text;
    
    /// <summary>
    /// Describes one subscription before it is attached: an event name or an EventInfo, plus the
    /// delegate. Either identifying field may be left unset; EventHandlerRemover.AddHandlers uses
    /// EventInfo when present and otherwise looks the name up on the source's type.
    /// </summary>
    [Serializable]
    public class EventHandlerEntry : ISerializableInfo, ISerializable
    {
        #region Member Variables
        private String eventName;
        private EventInfo eventInfo = null;
        private Delegate eventHandler = null;
        #endregion

        #region Constructors
        public EventHandlerEntry()
        {
        }
        
        /// <summary>
        /// Restores the three fields from the keys written by GetObjectData; both methods must use
        /// the same key strings, or a round trip fails or loses that field.
        /// </summary>
        [CLSCompliant(false)]
        protected EventHandlerEntry(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            this.eventName = info.GetString("eventName");
            this.eventInfo = (EventInfo)info.GetValue("eventInfo", typeof(EventInfo));
            this.eventHandler = (Delegate)info.GetValue("eventHandler", typeof(Delegate));
        }
        #endregion

        #region Serialization
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            info.AddValue("eventName", this.eventName);
            info.AddValue("eventInfo", this.eventInfo);
            info.AddValue("eventHandler", this.eventHandler);
        }

        /// <summary>
        /// Formatter entry point for reading: it wraps the framework SerializationInfo so that the
        /// ISerializationInfo constructor above does the actual work.
        /// </summary>
        protected EventHandlerEntry(SerializationInfo info, StreamingContext context)
            : this((ISerializationInfo)new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Formatter entry point for writing; the demand limits callers to code holding the
        /// SerializationFormatter permission. The work goes through the virtual ISerializationInfo
        /// overload, so subclass overrides still run.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
        }
        #endregion

        #region Properties
        public String EventName
        {
            get { return this.eventName; }
            set { this.eventName = value; }
        }
        
        public EventInfo EventInfo
        {
            get { return this.eventInfo; }
            set { this.eventInfo = value; }
        }

        /// <summary>
        /// The setter accepts only the non-generic EventHandler or a constructed
        /// EventHandler&lt;T&gt;. For example, an EventHandler&lt;CancelEventArgs&gt; passes the
        /// generic-definition test, while a custom delegate type with the same signature is
        /// rejected with ArgumentException. The getter returns null until a handler has been set.
        /// </summary>
        public Delegate EventHandler
        {
            get { return this.eventHandler; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                Boolean found = false;
                if (value is EventHandler)
                {
                    found = true;
                }
                // IsGenericType is tested first because GetGenericTypeDefinition throws on a
                // non-generic type, and the && stops before that call.
                if (
                    (value.GetType().IsGenericType) &&
                    (value.GetType().GetGenericTypeDefinition() == typeof(EventHandler<>))
                    )
                {
                    found = true;
                }
                if (!found)
                {
                    throw new ArgumentException();
                }
                this.eventHandler = value;
            }
        }
        #endregion
    }
    
    /// <summary>
    /// Ordered list of entries that serializes itself as a single array under the key items.
    /// </summary>
    [Serializable]
    public class EventHandlerEntryCollection : Collection<EventHandlerEntry>, ISerializableInfo, IDeserializationCallback, ISerializable
    {
        private EventHandlerEntry[] loadedItems;

        public EventHandlerEntryCollection()
        {
        }
        
        public EventHandlerEntryCollection(IList<EventHandlerEntry> list) : base(list)
        {
        }
        
        #region On Serialization/Deserialization

        [CLSCompliant(false)]
        protected EventHandlerEntryCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // The array is only held here. Its entries are added in OnDeserialization, once the
            // formatter has finished the whole graph, because the elements may not be complete
            // while this constructor runs.
            this.loadedItems = (EventHandlerEntry[])info.GetValue("items", typeof(EventHandlerEntry[]));
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(Object sender)
        {
            // Clearing loadedItems after the loop keeps a repeated callback from adding the
            // entries twice. A collection built by a normal constructor leaves loadedItems null,
            // so the call then does nothing.
            if (this.loadedItems != null)
            {
                foreach (EventHandlerEntry value in this.loadedItems)
                {
                    this.Add(value);
                }
                this.loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Copying into a fresh array hands the formatter a plain array in list order; an empty
            // collection writes a zero-length array.
            EventHandlerEntry[] array = new EventHandlerEntry[this.Count];
            this.CopyTo(array, 0);
            info.AddValue("items", array);
        }

        protected EventHandlerEntryCollection(SerializationInfo info, StreamingContext context)
            : this((ISerializationInfo)new SerializationInfoWrapper(info), context)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The EventHandler setter validates the delegate before Add runs, so a rejected delegate
        /// leaves the collection unchanged. The name is not checked against any type here; a
        /// remover resolves it later.
        /// </summary>
        public void Add(String eventName, Delegate handler)
        {
            EventHandlerEntry entry = new EventHandlerEntry();
            entry.EventName = eventName;
            entry.EventHandler = handler;
            this.Add(entry);
        }

        public void Add(EventInfo eventInfo, Delegate handler)
        {
            EventHandlerEntry entry = new EventHandlerEntry();
            entry.EventInfo = eventInfo;
            entry.EventHandler = handler;
            this.Add(entry);
        }
        #endregion
    }

    /// <summary>
    /// Owns the subscriptions it makes on one source object. It derives from MarshalByRefObject so
    /// it can be reached through remoting, which is what the tracking handler below responds to.
    /// </summary>
    public sealed class EventHandlerRemover : MarshalByRefObject, IDisposable
    {
        #region Variables
        private Object eventSource;
        private Boolean decrementReferenceDispose;
        /// <summary>
        /// Holds one EventData per attached subscription, in attach order. The list object is also
        /// the lock that guards both itself and eventSource.
        /// </summary>
        private readonly List<EventData> eventDataList = new List<EventData>();

        private static readonly EventRevokerTracking eventRevokerTracking;
        #endregion

        #region Constructors

        public EventHandlerRemover(Object eventSource)
        {
            if (eventSource == null)
            {
                throw new ArgumentNullException("eventSource");
            }
            this.eventSource = eventSource;
        }
        
        /// <summary>
        /// Pairs are attached in enumeration order during construction, and the first pair that
        /// throws stops the rest.
        /// </summary>
        public EventHandlerRemover(Object eventSource, IEnumerable<KeyValuePair<String, Delegate>> handlers)
        {
            if (eventSource == null)
            {
                throw new ArgumentNullException("eventSource");
            }
            this.eventSource = eventSource;
            this.AddHandlers(handlers);
        }

        public EventHandlerRemover(Object eventSource, IEnumerable<KeyValuePair<EventInfo, Delegate>> handlers)
        {
            if (eventSource == null)
            {
                throw new ArgumentNullException("eventSource");
            }
            this.eventSource = eventSource;
            this.AddHandlers(handlers);
        }

        public EventHandlerRemover(Object eventSource, EventHandlerEntryCollection handlers)
        {
            if (eventSource == null)
            {
                throw new ArgumentNullException("eventSource");
            }
            this.eventSource = eventSource;
            this.AddHandlers(handlers);
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Detaches each recorded handler and empties the list. When DecrementReferenceDispose is
        /// set and the source implements IReferenceCountDisposable, it decrements that count once.
        /// Setting eventSource to null marks the object disposed, so a second call finds null and
        /// does nothing.
        /// </summary>
        public void Dispose()
        {
            lock (this.eventDataList)
            {
                if (this.eventSource != null)
                {
                    foreach (EventData eventData in this.eventDataList)
                    {
                        eventData.RemoveEventHandler(this.eventSource);
                    }
                    this.eventDataList.Clear();

                    if (this.decrementReferenceDispose)
                    {
                        IReferenceCountDisposable referenceCountDisposable = this.eventSource as IReferenceCountDisposable;
                        if (referenceCountDisposable != null)
                        {
                            referenceCountDisposable.Decrement();
                        }
                    }
                    this.eventSource = null;
                }
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Reads the field under the same lock so the result agrees with a Dispose running on
        /// another thread.
        /// </summary>
        public Boolean IsDisposed
        {
            get
            {
                lock (this.eventDataList)
                {
                    return this.eventSource == null;
                }
            }
        }
        
        public Object EventSource
        {
            get
            {
                lock (this.eventDataList)
                {
                    return this.eventSource;
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Requires the delegate's runtime type to equal the event's handler type exactly. For an
        /// event declared as EventHandler&lt;MyArgs&gt;, passing a plain EventHandler throws
        /// ArgumentException even though the signatures are compatible.
        /// </summary>
        public void AddHandler(EventInfo eventInfo, Delegate handler)
        {
            if (eventInfo == null)
            {
                throw new ArgumentNullException("eventInfo");
            }

            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }

            if (!eventInfo.EventHandlerType.Equals(handler.GetType()))
            {
                throw new ArgumentException("Type of the delegate used by eventInfo is not the same as handler.");
            }

            lock (this.eventDataList)
            {
                if (this.eventSource == null)
                {
                    throw new ObjectDisposedException(GetType().FullName);
                }

                // The EventData is attached before it is recorded, so if AddEventHandler throws,
                // the list holds nothing that was not attached.
                EventData eventData = new EventData(eventInfo, handler);
                eventData.AddEventHandler(this.eventSource);
                this.eventDataList.Add(eventData);
            }
        }

        public void AddHandler(String eventName, Delegate handler)
        {
            lock (this.eventDataList)
            {
                if (this.eventSource == null)
                {
                    throw new ObjectDisposedException(GetType().FullName);
                }

                // GetEvent returns null for an unknown name, which the EventInfo overload rejects
                // with ArgumentNullException. Calling that overload while holding the lock is
                // allowed because Monitor locks are reentrant on the same thread.
                this.AddHandler(this.eventSource.GetType().GetEvent(eventName), handler);
            }
        }

        public void AddHandlers(IEnumerable<KeyValuePair<String, Delegate>> handlers)
        {
            if (handlers == null)
            {
                throw new ArgumentNullException("handlers");
            }
            foreach (KeyValuePair<String, Delegate> pair in handlers)
            {
                this.AddHandler(pair.Key, pair.Value);
            }
        }

        public void AddHandlers(IEnumerable<KeyValuePair<EventInfo, Delegate>> handlers)
        {
            if (handlers == null)
            {
                throw new ArgumentNullException("handlers");
            }
            foreach (KeyValuePair<EventInfo, Delegate> pair in handlers)
            {
                this.AddHandler(pair.Key, pair.Value);
            }
        }

        public void AddHandlers(EventHandlerEntryCollection handlers)
        {
            if (handlers == null)
            {
                throw new ArgumentNullException("handlers");
            }
            // An entry's EventInfo takes precedence; only when it is null is the event looked up
            // by name on the source's runtime type.
            foreach (EventHandlerEntry pair in handlers)
            {
                EventInfo eventInfo = pair.EventInfo;
                if (eventInfo == null)
                {
                    eventInfo = this.eventSource.GetType().GetEvent(pair.EventName);
                }
                this.AddHandler(eventInfo, pair.EventHandler);
            }
        }

        public void RemoveHandler(EventInfo eventInfo, Delegate handler)
        {
            lock (this.eventDataList)
            {
                if (this.eventSource == null)
                {
                    throw new ObjectDisposedException(GetType().FullName);
                }

                // Only the first match in attach order is removed, so a handler added twice to the
                // same event needs two calls. A pair that matches nothing is ignored without
                // error.
                for (int i = 0; i < this.eventDataList.Count; i++)
                {
                    if (this.eventDataList[i].IsSameEvent(eventInfo, handler))
                    {
                        // The source holds the EventData's forwarding delegate, not the caller's
                        // handler, so that forwarding delegate is what must be removed from the
                        // event.
                        this.eventDataList[i].RemoveEventHandler(this.eventSource);
                        this.eventDataList.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        public void RemoveHandler(String eventName, Delegate handler)
        {
            lock (this.eventDataList)
            {
                if (this.eventSource == null)
                {
                    throw new ObjectDisposedException(GetType().FullName);
                }

                this.RemoveHandler(this.eventSource.GetType().GetEvent(eventName), handler);
            }
        }

        /// <summary>
        /// Unlike Dispose, this leaves the source set and the reference count untouched, so new
        /// handlers can be added afterwards.
        /// </summary>
        public void RemoveAllHandlers()
        {
            lock (this.eventDataList)
            {
                if (this.eventSource == null)
                {
                    throw new ObjectDisposedException(GetType().FullName);
                }

                foreach (EventData eventData in this.eventDataList)
                {
                    eventData.RemoveEventHandler(this.eventSource);
                }
                this.eventDataList.Clear();
            }
        }
        #endregion

        #region  Public Properties

        /// <summary>
        /// Read only by Dispose, and not guarded by the lock.
        /// </summary>
        public Boolean DecrementReferenceDispose
        {
            get {return this.decrementReferenceDispose;}
            set {this.decrementReferenceDispose = value;}
        }
        #endregion

        #region Registrar for remoting events
        /// <summary>
        /// Runs once, the first time the type is used, and registers a single tracking handler with
        /// the remoting tracking services.
        /// </summary>
        static EventHandlerRemover()
        {
            eventRevokerTracking = new EventRevokerTracking();
            System.Runtime.Remoting.Services.TrackingServices.RegisterTrackingHandler(eventRevokerTracking);
        }
        
        internal class EventRevokerTracking : MarshalByRefObject, System.Runtime.Remoting.Services.ITrackingHandler
        {
            /// <summary>
            /// Remoting calls this for each disconnected object, so it filters for
            /// EventHandlerRemover. A remover that still holds its source is disposed here, which
            /// detaches its handlers, and a trace line records the event.
            /// </summary>
            void System.Runtime.Remoting.Services.ITrackingHandler.DisconnectedObject(Object obj)
            {
                EventHandlerRemover eventRevoker = obj as EventHandlerRemover;
                if (eventRevoker != null)
                {
                    if (!eventRevoker.IsDisposed)
                    {
                        Trace.WriteLine("EventRevoker has disconnected from the remoting infrastructure and has not been disposed.");
                        eventRevoker.Dispose();
                    }
                }
            }

            void System.Runtime.Remoting.Services.ITrackingHandler.MarshaledObject(Object obj, System.Runtime.Remoting.ObjRef @or)
            {
            }

            void System.Runtime.Remoting.Services.ITrackingHandler.UnmarshaledObject(Object obj, System.Runtime.Remoting.ObjRef @or)
            {
            }
        }
        
        #endregion

        #region Private Nested Types

        /// <summary>
        /// Sits between the source's event and the caller's delegate. A delegate of the caller's
        /// exact type, bound to this instance's private EventHandler method, is what gets attached
        /// and removed.
        /// </summary>
        internal class EventData
        {
            private readonly EventInfo eventInfo;
            private readonly Delegate handler;
            private readonly Delegate selfDelegate;

            /// <summary>
            /// Looked up once by name. Binding relies on the private instance method called
            /// EventHandler with the (Object, EventArgs) shape.
            /// </summary>
            private static readonly MethodInfo DelegateMethodInfo = typeof(EventData).GetMethod("EventHandler", BindingFlags.Instance | BindingFlags.NonPublic);

            public EventData(EventInfo eventInfo, Delegate handler)
            {
                this.eventInfo = eventInfo;
                this.handler = handler;
                // With throwOnBindFailure true, CreateDelegate throws if the handler type cannot
                // bind to the (Object, EventArgs) method. EventHandler<T> binds through parameter
                // contravariance when T derives from EventArgs.
                this.selfDelegate = Delegate.CreateDelegate(handler.GetType(), this, DelegateMethodInfo, true);
            }

            public Boolean IsSameEvent(EventInfo eventInfoToCheck, Delegate handlerToCheck)
            {
                // Delegate equality compares target and method, so a separately created delegate
                // for the same method on the same instance still matches.
                return this.eventInfo.Equals(eventInfoToCheck) && this.handler.Equals(handlerToCheck);
            }

            public void AddEventHandler(Object eventSource)
            {
                this.eventInfo.AddEventHandler(eventSource, this.selfDelegate);
            }

            public void RemoveEventHandler(Object eventSource)
            {
                this.eventInfo.RemoveEventHandler(eventSource, this.selfDelegate);
            }

            /// <summary>
            /// Forwards the call with DynamicInvoke. Any exception from the caller's handler is
            /// written to Trace and swallowed here, so it does not reach the code that raised the
            /// event.
            /// </summary>
            private void EventHandler(Object sender, EventArgs e)
            {
                try
                {
                    this.handler.DynamicInvoke(new Object[2] { sender, e });
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Exception occured when raising event from EventRevoker.  Exception details:\r\n" + ex.ToString());
                }
            }
        }
        #endregion
    }
}
