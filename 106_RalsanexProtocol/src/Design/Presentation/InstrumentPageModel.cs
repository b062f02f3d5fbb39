/*
 * Keeps, for each registered instrument interface wrapper, the latest snapshot clone it produced
 * and an optional notify callback, and turns wrapper change events into page-model updates.
 * Subclasses register wrappers once connected. Requesting the page then fires each callback and
 * subscribes to change events, either for every wrapper or only for those named by a filter
 * callback. A change event takes a wrapper reference on the incoming clone, swaps it in under the
 * shared clone key, runs the subclass hook and the callback, and asks for a model refresh.
 * Disconnect unsubscribes, disposes clones and empties the registry, and events that arrive after
 * that are ignored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Fixes the page model's member type to IBaseObject and its instrument to ProtocolInstrument,
    /// so the interface loader must serve ProtocolInstrument.
    /// </summary>
    public abstract class InstrumentPageModel<TStringLoader, TInterfaceLoader> : PageModel<TStringLoader, TInterfaceLoader, IBaseObject, ProtocolInstrument>
        where TStringLoader : IStringLoader
        where TInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        protected InstrumentPageModel(IExceptionObserver exceptionObserver, PageModelID id, TStringLoader stringLoader, TInterfaceLoader interfaceLoader)
            : base(exceptionObserver, id, stringLoader, interfaceLoader)
        {
        }

        /// <summary>
        /// The timer interval is passed straight to the base; this class does not read it.
        /// </summary>
        protected InstrumentPageModel(IExceptionObserver exceptionObserver, PageModelID id, TStringLoader stringLoader, TInterfaceLoader interfaceLoader, int timerInterval)
            : base(exceptionObserver, id, stringLoader, interfaceLoader, timerInterval)
        {
        }

        /// <summary>
        /// Registry keyed by the wrapper object itself and guarded by locking on the dictionary.
        /// Values are mutated through foreach entries, so WrapperData is a reference type and a
        /// copy of this dictionary still shares the same records.
        /// </summary>
        private readonly Dictionary<IBaseObject, WrapperData> m_wrapperInstances = new Dictionary<IBaseObject, WrapperData>();

        /// <summary>
        /// Set in OnConnect and cleared in OnDisconnect under the registry lock; change events that
        /// arrive while it is false are dropped.
        /// </summary>
        private bool m_connected = false;
        /// <summary>
        /// Held while a clone is swapped; subclasses pass the same key to their model elements, so
        /// those elements and the swap use one shared key.
        /// </summary>
        protected readonly SharedAccessKey m_cloneAccessKey = new SharedAccessKey();

        /// <summary>
        /// Releases the wrapper on the previous clone, if there is one, before storing the new one.
        /// A clone received through OnNotifyObjectChangedHandler, which requested it, is therefore
        /// released when it is replaced.
        /// </summary>
        private void UpdateCurrentClone(WrapperData wrappedClone, object newClone)
        {
            m_cloneAccessKey.Lock();
            BaseObject oldCloneDtsInstance = (BaseObject)wrappedClone.CloneInstance;
            if ( oldCloneDtsInstance != null )
            {
                oldCloneDtsInstance.ReleaseWrapper();
            }
            wrappedClone.CloneInstance = (IBaseObject)newClone;
            m_cloneAccessKey.Unlock();
        }



        /// <summary>
        /// These overloads default to no notify callback and no immediate event subscription.
        /// </summary>
        protected void RegisterWrapperInstance(IBaseObject wrapper)
        {
            RegisterWrapperInstance(wrapper, null, false);
        }

        protected void RegisterWrapperInstance(IBaseObject wrapper, bool autoRegisterEvent)
        {
            RegisterWrapperInstance(wrapper, null, autoRegisterEvent);
        }

        protected void RegisterWrapperInstance(IBaseObject wrapper, PageModelNotifyObjectChangedDelegate notifyDelegate)
        {
            RegisterWrapperInstance(wrapper, notifyDelegate, false);
        }

        /// <summary>
        /// Adds the wrapper with an empty clone slot, and Dictionary.Add throws if the wrapper is
        /// already registered. With autoRegisterEvent false, the wrapper gets events only once
        /// OnRequest subscribes it; with true, the page must already be in use.
        /// </summary>
        protected void RegisterWrapperInstance(IBaseObject wrapper, PageModelNotifyObjectChangedDelegate notifyDelegate, bool autoRegisterEvent)
        {
            Guard.ThrowIfParamNull(wrapper, "wrapper");
            lock ( m_wrapperInstances )
            {
                m_wrapperInstances.Add(wrapper, new WrapperData(null, notifyDelegate));
            }
            if ( !autoRegisterEvent )
            {
                return;
            }
            // The wrapper is already in the registry when this check throws, so it stays
            // registered.
            if ( State != PageModelState.InUse )
            {
                Guard.Throw(new InvalidOperationException("The PageModel need to be in use when registering for events."));
            }

            IBaseObjectNotification notification = wrapper as IBaseObjectNotification;
            Debug.Assert(notification != null);
            notification.BaseObjectChanged += new NotifyObjectChangedEventHandler(OnNotifyObjectChangedHandler);
            // Marks the entry so that OnRelease and OnDisconnect know to detach the handler.
            GetWrapperData(wrapper).IsRegisteredToNotification = true;
        }

        protected void UnRegisterWrapperInstance(IBaseObject wrapper)
        {
            Guard.ThrowIfParamNull(wrapper, "wrapper");
            IBaseObjectNotification notification = wrapper as IBaseObjectNotification;
            Debug.Assert(notification != null);
            // The handler is detached before the registry lookup, so it is gone even when the key
            // is missing and ArgumentException follows. Removing a handler that was never added
            // has no effect.
            notification.BaseObjectChanged -= new NotifyObjectChangedEventHandler(OnNotifyObjectChangedHandler);
            lock ( m_wrapperInstances )
            {
                if (!m_wrapperInstances.ContainsKey(wrapper))
                {
                    Guard.Throw(new ArgumentException("Cannot unregister this wrapper, key not found.", "wrapper"));
                }
                m_wrapperInstances.Remove(wrapper);
            }
        }

        /// <summary>
        /// Returns the stored snapshot, or null until the first change event or Update fills the
        /// slot. A wrapper that is not registered makes the dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        protected T GetCloneForWrapper<T>(T wrapper) where T : IBaseObject
        {
            object clone;
            lock ( m_wrapperInstances )
            {
                clone = m_wrapperInstances[wrapper].CloneInstance;
            }


            return (T)clone;
        }

        /// <summary>
        /// After the base release, detaches the handler from each subscribed wrapper and releases
        /// and clears every stored clone. The entries themselves stay, so a later OnRequest can
        /// subscribe the same wrappers again.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            lock ( m_wrapperInstances )
            {
                foreach ( KeyValuePair<IBaseObject, WrapperData> wrapperEntry in m_wrapperInstances )
                {
                    if ( wrapperEntry.Value.IsRegisteredToNotification )
                    {
                        IBaseObjectNotification notification = wrapperEntry.Key as IBaseObjectNotification;
                        Debug.Assert(notification != null);
                        notification.BaseObjectChanged -= new NotifyObjectChangedEventHandler(OnNotifyObjectChangedHandler);
                    }
                    if ( wrapperEntry.Value.CloneInstance != null )
                    {
                        BaseObject wrapperTarget = wrapperEntry.Value.CloneInstance as BaseObject;
                        Debug.Assert(wrapperTarget != null);
                        wrapperTarget.ReleaseWrapper();
                        wrapperEntry.Value.CloneInstance = null;
                    }
                }
            }
        }


        protected override void OnRequest()
        {
            base.OnRequest();

            lock ( m_wrapperInstances )
            {
                foreach ( KeyValuePair<IBaseObject, WrapperData> wrapperEntry in m_wrapperInstances )
                {
                    // The callback fires before subscribing, so it runs once on every request even
                    // when no change event ever arrives.
                    wrapperEntry.Value.Notify();
                    IBaseObjectNotification notification = wrapperEntry.Key as IBaseObjectNotification;
                    Debug.Assert(notification != null);
                    notification.BaseObjectChanged += new NotifyObjectChangedEventHandler(OnNotifyObjectChangedHandler);
                    wrapperEntry.Value.IsRegisteredToNotification = true;
                }
            }
        }

        protected override void OnRequest(FilteredObjectListGetterCallback<IBaseObject> setMemberCallback)
        {
            if ( setMemberCallback == null )
            {
                // A null callback falls back to the unfiltered overload, which calls the
                // parameterless base OnRequest instead of this one's base.
                OnRequest();
                return;
            }

            base.OnRequest(setMemberCallback);

            // Get the filtered object list from the instruments
            IEnumerable<IBaseObject> filterObjectList;
            // The callback fills the list through an out parameter. If it yields null, no wrapper
            // matches.
            setMemberCallback(out filterObjectList);

            lock ( m_wrapperInstances )
            {
                foreach ( KeyValuePair<IBaseObject, WrapperData> wrapperEntry in m_wrapperInstances )
                {
                    // Wrappers missing from the filtered list get no callback and no subscription.
                    if ( IsObjectIsRequested(filterObjectList, wrapperEntry.Key) )
                    {
                        wrapperEntry.Value.Notify();
                        IBaseObjectNotification notification = wrapperEntry.Key as IBaseObjectNotification;
                        Debug.Assert(notification != null);
                        notification.BaseObjectChanged += new NotifyObjectChangedEventHandler(OnNotifyObjectChangedHandler);
                        wrapperEntry.Value.IsRegisteredToNotification = true;
                    }
                }
            }
        }

        /// <summary>
        /// Linear search with object.Equals, and a null list means nothing is requested. For
        /// example, list {A, B} with key B returns true on the second item.
        /// </summary>
        private static bool IsObjectIsRequested(IEnumerable<IBaseObject> filterObjectList, IBaseObject key)
        {
            if (filterObjectList == null)
                return false;

            foreach (IBaseObject item in filterObjectList)
            {
                if (object.Equals(item, key))
                    return true;
            }
            return false;
        }

        protected override void OnConnect()
        {
            base.OnConnect();
            // Only this flag changes here; subclasses register their wrappers after calling this
            // base.
            m_connected = true;
        }

        /// <summary>
        /// Disposal is attempted only on clones that implement IDisposable; ReleaseWrapper is not
        /// called on this path. The registry and the flag are cleared inside the same lock as the
        /// loop, so a racing change event either finishes its lookup first or sees m_connected
        /// false.
        /// </summary>
        protected override void OnDisconnect()
        {
            base.OnDisconnect();
            lock ( m_wrapperInstances )
            {
                foreach ( KeyValuePair<IBaseObject, WrapperData> wrapperEntry in m_wrapperInstances )
                {
                    if ( wrapperEntry.Value.IsRegisteredToNotification )
                    {
                        IBaseObjectNotification notification = wrapperEntry.Key as IBaseObjectNotification;
                        Debug.Assert(notification != null);
                        notification.BaseObjectChanged -= new NotifyObjectChangedEventHandler(OnNotifyObjectChangedHandler);
                    }
                    IDisposable wrapperTarget = wrapperEntry.Value.CloneInstance as IDisposable;
                    if ( wrapperTarget != null )
                    {
                        wrapperTarget.Dispose();
                    }
                }
                m_wrapperInstances.Clear();
                m_connected = false;
            }
        }

        /// <summary>
        /// Pulls a fresh clone from every registered wrapper and fires its callback. The registry
        /// is copied under the lock so that GetClone and the callbacks run without holding it.
        /// Because the values are shared records, each swap still lands in the live registry.
        /// </summary>
        public void Update()
        {
            Dictionary<IBaseObject, WrapperData> instancesCopy;

            lock ( m_wrapperInstances )
            {
                instancesCopy = new Dictionary<IBaseObject, WrapperData>(m_wrapperInstances);
            }

            foreach ( KeyValuePair<IBaseObject, WrapperData> wrapperEntry in instancesCopy )
            {
                UpdateCurrentClone(wrapperEntry.Value, wrapperEntry.Key.GetClone());

                // instancesCopy[key] is the same record as wrapperEntry.Value.
                instancesCopy[wrapperEntry.Key].Notify();
            }
        }

        /// <summary>
        /// The sender is the wrapper registered as the key, and the lookup throws if it was never
        /// registered. The steps run in order: take a reference on the incoming clone, swap it in
        /// while releasing the old one, run the subclass hook, fire the callback, then request a
        /// model refresh.
        /// </summary>
        private void OnNotifyObjectChangedHandler(object sender, NotifyObjectChangedEventArgs e)
        {
            WrapperData wrappedInstance;
            lock ( m_wrapperInstances )
            {
                if ( !m_connected )
                {
                    return;
                }
                wrappedInstance = GetWrapperData(sender);
            }
            BaseObject wrapper = e.BaseObject as BaseObject;
            Debug.Assert(wrapper != null);
            // Taking a reference on the new clone here pairs with the ReleaseWrapper in
            // UpdateCurrentClone or OnRelease.
            wrapper.RequestWrapper();

            UpdateCurrentClone(wrappedInstance, e.BaseObject);
            OnNotifyObjectChangedReceived(sender, e.BaseObject);
            wrappedInstance.Notify();
            RequestModelChanged();
        }

        /// <summary>
        /// Runs after the new clone is stored and before the notify callback, so GetCloneForWrapper
        /// in an override already returns the new snapshot.
        /// </summary>
        protected virtual void OnNotifyObjectChangedReceived(object sender, IBaseObject currentClone)
        {
        }

        protected bool IsInterfaceWrapperRegistered(IBaseObject wrapper)
        {
            bool isRegistered = false;

            // Returns false for null rather than letting ContainsKey throw on a null key.
            if (wrapper == null)
                return false;

            lock (m_wrapperInstances)
            {
                isRegistered = m_wrapperInstances.ContainsKey(wrapper);
            }

            return isRegistered;
        }


        /// <summary>
        /// The cast throws InvalidCastException if sender is not an IBaseObject. The lock is
        /// re-entrant, so callers that already hold it can call this.
        /// </summary>
        private WrapperData GetWrapperData(object sender)
        {
            WrapperData wrapperData;
            lock ( m_wrapperInstances )
            {
                wrapperData = m_wrapperInstances[(IBaseObject)sender];
            }
            return wrapperData;
        }
    }
}
