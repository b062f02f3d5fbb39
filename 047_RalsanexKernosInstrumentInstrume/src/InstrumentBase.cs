using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ralsanex.Kernos.Instrument
{
    /// <summary>
    /// Base of every instrument: its address, the lock its members share, its state and
    /// configurations, the events every instrument raises, the platform's power broadcasts it asked
    /// for, and the reference count of the holders that share it (the last one to release it
    /// disposes it).
    /// </summary>
    public abstract class InstrumentBase : MarshalByRefObject, IDisposable, IReferenceCountDisposable
    {
        private readonly object syncRoot = new object();
        private readonly object address;
        private readonly Context context;
        private PowerNotification powerNotification;
        private int referenceCount;
        private bool disposed;

        private EventHandler<StateChangedEventArgs> stateChanged;
        private EventHandler<AsyncErrorEventArgs> asyncError;
        private EventHandler initializationCompleted;
        private EventHandler disposedHandler;

        protected InstrumentBase(object address, Context context)
        {
            this.address = address;
            this.context = context;

            PowerNotificationTypes types = PowerNotificationTypes;
            if (types != PowerNotificationTypes.None)
                powerNotification = new PowerNotification(types, OnPowerEvent);
        }

        ~InstrumentBase()
        {
            Dispose(false);
        }

        /// <summary>The address the instrument was created with.</summary>
        public object Address
        {
            get { return address; }
        }

        /// <summary>The context of the factory that created the instrument, or null.</summary>
        public Context Context
        {
            get { return context; }
        }

        /// <summary>The lock that the instrument's members take.</summary>
        public object SyncRoot
        {
            get { return syncRoot; }
        }

        /// <summary>The instrument was disposed.</summary>
        protected bool IsDisposed
        {
            get { lock (syncRoot) return disposed; }
        }

        public abstract State State { get; }

        public abstract Configuration CurrentConfiguration { get; set; }

        public abstract Configuration DefaultConfiguration { get; }

        /// <summary>The platform power broadcasts passed to <see cref="OnPowerEvent"/>.</summary>
        protected virtual PowerNotificationTypes PowerNotificationTypes
        {
            get { return PowerNotificationTypes.None; }
        }

        /// <summary>
        /// Called on a platform power broadcast; returns false to refuse a suspend.
        /// </summary>
        protected virtual bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            return true;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged
        {
            add { lock (syncRoot) stateChanged += value; }
            remove { lock (syncRoot) stateChanged -= value; }
        }

        public event EventHandler<AsyncErrorEventArgs> AsyncError
        {
            add { lock (syncRoot) asyncError += value; }
            remove { lock (syncRoot) asyncError -= value; }
        }

        public event EventHandler InitializationCompleted
        {
            add { lock (syncRoot) initializationCompleted += value; }
            remove { lock (syncRoot) initializationCompleted -= value; }
        }

        public event EventHandler Disposed
        {
            add { lock (syncRoot) disposedHandler += value; }
            remove { lock (syncRoot) disposedHandler -= value; }
        }

        /// <summary>
        /// A client got the instrument (from the factory, or from the instrument's own initialization).
        /// </summary>
        protected internal virtual void OnGetInstrument()
        {
        }

        protected virtual void OnStateChanged(StateChangedEventArgs e)
        {
            EventHandler<StateChangedEventArgs> handler;
            lock (syncRoot) handler = stateChanged;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnAsyncError(AsyncErrorEventArgs e)
        {
            EventHandler<AsyncErrorEventArgs> handler;
            lock (syncRoot) handler = asyncError;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnInitializationCompleted(EventArgs e)
        {
            EventHandler handler;
            lock (syncRoot) handler = initializationCompleted;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnDisposed(EventArgs e)
        {
            EventHandler handler;
            lock (syncRoot) handler = disposedHandler;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Attaches the handlers to this instrument's events, in the instrument's application
        /// domain; disposing the remover detaches them.
        /// </summary>
        public EventHandlerRemover CreateEventHandlerRemover(IEnumerable<KeyValuePair<EventInfo, Delegate>> handlers)
        {
            return new EventHandlerRemover(this, handlers);
        }

        public EventHandlerRemover CreateEventHandlerRemover(EventHandlerEntryCollection handlers)
        {
            return new EventHandlerRemover(this, handlers);
        }

        /// <summary>A holder takes the instrument.</summary>
        public void Increment()
        {
            lock (syncRoot)
            {
                if (disposed)
                    throw new ObjectDisposedException(GetType().FullName);
                referenceCount++;
            }
        }

        /// <summary>A holder releases the instrument; the last one disposes it.</summary>
        public void Decrement()
        {
            bool last;
            lock (syncRoot)
            {
                if (referenceCount > 0)
                    referenceCount--;
                last = referenceCount == 0;
            }
            if (last)
                Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            lock (syncRoot)
            {
                if (disposed)
                    return;
                disposed = true;
            }

            if (powerNotification != null)
            {
                powerNotification.Dispose();
                powerNotification = null;
            }
            OnDisposed(EventArgs.Empty);
        }
    }
}
