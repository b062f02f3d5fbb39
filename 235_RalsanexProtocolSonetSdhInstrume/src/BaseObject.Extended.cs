/*
 * Base for the managed wrappers around instrument COM objects. State and member queries are
 * forwarded to the COM object, and the COM NotifyUpdate callback becomes the managed
 * BaseNotifyUpdate event. The first subscriber creates a ComObjectEvent bridge and the last one to
 * leave disposes it. The bridge calls the virtual OnNotifyUpdate, which derived classes override
 * to build their own event args and call OnBaseNotifyUpdate.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100 {
    public abstract partial class BaseObject : ContextBoundObject, IBaseObject {

        #region Fields
        readonly IBaseObject comObject;
        #endregion

        #region Construction
        internal BaseObject(IBaseObject comObject) {
            this.comObject = comObject;
        }

        /// <summary>
        /// Bridge to the COM NotifyUpdate event. It is null while BaseNotifyUpdate has no
        /// subscribers.
        /// </summary>
        ComObjectEvent comObjectEvent;
        #region Destruction
        /// <summary>
        /// Disposes a bridge that is still present because not every subscriber unsubscribed.
        /// </summary>
        ~BaseObject() {
            if (comObjectEvent != null) {
                comObjectEvent.Dispose();
                comObjectEvent = null;
            }
        }
        #endregion
        #endregion

        #region Events
        /// <summary>
        /// Guards baseNotifyUpdate and comObjectEvent, so subscribing, unsubscribing and timeout
        /// cleanup cannot interleave.
        /// </summary>
        object syncRoot = new object();

        EventHandler baseNotifyUpdate;
        public event EventHandler BaseNotifyUpdate {
            // The bridge is created only on the move from zero subscribers to one, so the COM
            // object is hooked once however many handlers are added.
            add {
                lock (syncRoot) {
                    if ((baseNotifyUpdate == null) && (comObjectEvent == null)) {
                        comObjectEvent = new ComObjectEvent(this, comObject);
                    }

                    baseNotifyUpdate += value;
                }
            }
            // Removing the last handler disposes the bridge. Removing a handler that was never
            // added leaves the list unchanged.
            remove {
                lock (syncRoot) {
                    baseNotifyUpdate -= value;

                    if ((baseNotifyUpdate == null) && (comObjectEvent != null)) {
                        comObjectEvent.Dispose();
                        comObjectEvent = null;
                    }
                }
            }
        }

        /// <summary>
        /// Called by the bridge with the XML text from the COM event. The base version does
        /// nothing.
        /// </summary>
        [Recordable(false)]
        protected virtual void OnNotifyUpdate(string updatedObjectXml) { }

        /// <summary>
        /// The invocation list is copied under the lock and the handlers run outside it. A handler
        /// can therefore subscribe or unsubscribe without deadlock, and the loop stays stable if
        /// the list changes meanwhile.
        /// </summary>
        [Recordable(false)]
        protected virtual void OnBaseNotifyUpdate(EventArgs e) {
            Delegate[] delegateList = null;

            // copy the event list
            lock (syncRoot) {
                if (baseNotifyUpdate != null) {
                    delegateList = baseNotifyUpdate.GetInvocationList();
                }
            }
            if (delegateList != null) {
                object[] invokeArgs = new object[] { this, e };

                // invoke the event list
                foreach (Delegate hookNotifyUpdate in delegateList) {
                    // A handler whose target is an ISynchronizeInvoke needing marshalling is
                    // posted with BeginInvoke and not awaited; other handlers run synchronously
                    // here. An exception other than a remoting timeout stops the remaining
                    // handlers.
                    try {
                        ISynchronizeInvoke invokedObject = hookNotifyUpdate.Target as ISynchronizeInvoke;
                        
                        if ((invokedObject != null) && invokedObject.InvokeRequired) {
                            invokedObject.BeginInvoke(hookNotifyUpdate, invokeArgs);
                        }
                        else {
                            EventHandler eventHandler = hookNotifyUpdate as EventHandler;

                            eventHandler.Invoke(this, e);
                        }
                    }
                    catch (System.Runtime.Remoting.RemotingTimeoutException) {
                        // A remoting timeout removes only that handler. If it was the last one,
                        // the COM bridge is disposed, as in the remove accessor.
                        lock (syncRoot) {
                            baseNotifyUpdate -= hookNotifyUpdate as EventHandler;

                            if ((baseNotifyUpdate == null) && (comObjectEvent != null)) {
                                comObjectEvent.Dispose();
                                comObjectEvent = null;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region IBaseObject-Members
        [Recordable(false)]
        public EObjectState GetObjectState() {
            return comObject.GetObjectState();
        }

        [Recordable(false)]
        public EObjectState GetMemberState(string memberId) {
            return comObject.GetMemberState(memberId);
        }

        [Recordable(false)]
        public object GetMemberMinValue(string memberId) {
            return Utility.ConvertComCurrencyToInt64IfDecimal(comObject.GetMemberMinValue(memberId));
        }

        [Recordable(false)]
        public object GetMemberMaxValue(string memberId) {
            return Utility.ConvertComCurrencyToInt64IfDecimal(comObject.GetMemberMaxValue(memberId));
        }

        [Recordable(false)]
        public ComMemberList GetAvailableMembers() {
            return new MemberList(comObject.GetAvailableMembers());
        }
        #endregion


        private partial class ComObjectEvent : IDisposable {

            #region Members
            /// <summary>
            /// The reference is weak, so the bridge does not keep the BaseObject alive. Once the
            /// owner is collected, comObject_NotifyUpdate does nothing.
            /// </summary>
            WeakReference    obj;
            IBaseObject      comObject;
            IBaseObjectEvents_NotifyUpdateEventHandler notifyUpdateDelegate;
            #endregion

            #region Methods
            ~ComObjectEvent() {
                Dispose(false);
            }

            public void Dispose() {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            /// <summary>
            /// Only an explicit Dispose unhooks the delegate from the COM NotifyUpdate event, and
            /// only when the COM object exposes IBaseObjectEvents_Event. The finalizer path just
            /// drops the reference.
            /// </summary>
            protected virtual void Dispose(bool disposing) {
                if (disposing) {
                    IBaseObjectEvents_Event baseObjectEvent = comObject as IBaseObjectEvents_Event;
                    if ((baseObjectEvent != null) && (notifyUpdateDelegate != null)) { 
                        baseObjectEvent.NotifyUpdate -= notifyUpdateDelegate;
                    }
                }

                comObject = null;
            }
            #endregion

            /// <summary>
            /// Target is read once into a local, so the null check and the call use the same
            /// object.
            /// </summary>
            void comObject_NotifyUpdate(string updatedObjectXml) {
                BaseObject hookedObject = (BaseObject)obj.Target;
                if (hookedObject != null) {
                    hookedObject.OnNotifyUpdate(updatedObjectXml);
                }
            }
        }
    }
}
