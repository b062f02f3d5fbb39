using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using System;
using System.Collections.Generic;
using Action = System.Action;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Contains available resources at one particular level of the work context hierarchy. 
    /// 
    /// - Resources are immutable during existence of the work context.
    /// 
    /// - Two resources of same type may not be added.
    /// 
    /// - Resource of the same type may not override a parent's resource.
    /// 
    /// - Resources can automatically managed, usable by deriving this class.
    /// </summary>
    public abstract class ClientResources : IClientResourcesCtrl, IClientResources, IInitializable, IClientResourcesManagement
    {
        #region Members

        /// <summary>
        /// Keyed by the generic type argument used at AddResource, not the runtime type of the
        /// object, so each type holds at most one resource.
        /// </summary>
        private readonly Dictionary<Type, IResource> m_resources = new Dictionary<Type, IResource>();
        /// <summary>
        /// At most one pair of availability callbacks per resource type; a second registration for
        /// the same type throws from Dictionary.Add.
        /// </summary>
        private Dictionary<Type, ResourceAvailabilityActions> m_resourceAvailabilityNotification = new Dictionary<Type, ResourceAvailabilityActions>();
        private List<Action<ClientResources>> m_initializationActions = new List<Action<ClientResources>>();
        private List<Action<ClientResources>> m_uninitializationActions = new List<Action<ClientResources>>();

        #endregion

        #region Object Creation / Destruction

        /// <summary>
        /// Create new Client Resources.
        /// </summary>
        protected ClientResources()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Indicates if the resources is already initialized. If initialize throws an exception, isInitialized remains false.
        /// </summary>
        private bool IsInitialized { get; set; }


        /// <summary>
        /// Adds a resource to the wrapper.
        /// </summary>
        /// <typeparam name="T">Type of the resource to add.</typeparam>
        /// <param name="resource">The resource to add.</param>
        public void AddResource<T>(T resource)
        {
            // get the type of the resource to be indexed by the type of the resource.
            Type typeOfResource = typeof(T);

            // Dictionary.Add throws ArgumentException on a duplicate type, before OnAddResource or
            // any notification runs.
            m_resources.Add(typeOfResource, new Resource<T>(resource));
            OnAddResource(typeOfResource);

            // The added callback runs only after the resource is stored and OnAddResource has
            // returned, so it can already acquire the resource.
            NotifyResourceAdded(typeOfResource);
        }

        /// <summary>
        /// Removes a resource to from the wrapper.
        /// </summary>
        /// <typeparam name="T">Type of the resource to remove.</typeparam>
        public void RemoveResource<T>()
        {
            RemoveResource(typeof(T));
        }


        /// <summary>
        /// Gets the resources empty state.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return m_resources.Count == 0;
            }
        }

        #endregion

        #region Implement Initializable

        /// <summary>
        /// Implementation of notification process used by Initialize and Uninitialize
        /// </summary>
        /// <param name="listeners">Registered listeners</param>
        private void NotifyListeners(IEnumerable<Action<ClientResources>> listeners)
        {
            foreach (var listener in listeners)
            {
                listener(this);
            }
        }

        /// <summary>
        /// Initializes the client resources. Notify all registered listeners.
        /// </summary>
        public void Initialize()
        {
            // Initialize runs once per cycle; a second call without Uninitialize throws. If a
            // listener throws, IsInitialized stays false and the call may be repeated.
            Guard.ThrowIfTrue(this.IsInitialized, new ApplicationException("These Resources are already initialized !!!"));
            NotifyListeners(m_initializationActions);
            IsInitialized = true;
        }

        /// <summary>
        /// UnInitializes the client resources. Notify all registered listeners. Remove all the resources automatically.
        /// </summary>
        public void Uninitialize()
        {
            // Uninitialize needs a prior successful Initialize.
            Guard.ThrowIfFalse(this.IsInitialized, new ApplicationException("These Resources are not currently initialized !!!"));
            // Uninitialization listeners run while every resource is still present, before any is
            // removed.
            NotifyListeners(m_uninitializationActions);

            // Create a list of all resources, and remove them all one by one.
            // This forwards the notification to the listeners.
            List<Type> resourceTypes = new List<Type>(m_resources.Keys);
            // Iterates over a copy of the keys because RemoveResource changes the dictionary,
            // which would break enumeration of Keys directly.
            foreach (var type in resourceTypes)
            {
                // An acquired resource makes this throw, leaving IsInitialized true and the later
                // resources in place.
                RemoveResource(type);
            }
            IsInitialized = false;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Remove a resource.
        /// </summary>
        /// <param name="resourceType">Type of the resource to remove.</param>
        protected void RemoveResource(Type resourceType)
        {
            // Notify we are removing the resource.
            NotifyRemovingResource(resourceType);

            // Perform the final remove operation.
            OnRemoveResource(resourceType);

            // The removing callback and OnRemoveResource have already run at this point, so the
            // acquired check comes after them; it is also where an unknown type throws
            // KeyNotFoundException.
            Guard.ThrowIfTrue(m_resources[resourceType].IsAcquired, new ApplicationException("This resource: " + resourceType + " cannot be removed. It must be released."));
            m_resources.Remove(resourceType);
        }

        /// <summary>
        /// Called after a resource has been added.
        /// </summary>
        /// <param name="resourceType">Type of the resource that has been added.</param>
        protected virtual void OnAddResource(Type resourceType)
        {
        }

        /// <summary>
        /// Called after all operation validations before removing a resource.
        /// </summary>
        /// <param name="resourceType">Type of the resource that has been removed.</param>
        protected virtual void OnRemoveResource(Type resourceType)
        {
        }

        /// <summary>
        /// Acquire/Get a resource.
        /// </summary>
        /// <typeparam name="T">Type of the resource to acquire.</typeparam>
        /// <returns>The acquired resource</returns>
        protected T AcquireResource<T>()
        {
            // Throws KeyNotFoundException when no resource of type T was added; each acquire
            // should be paired with ReleaseResource so the resource can be removed.
            return (T)m_resources[typeof(T)].Acquire();
        }

        /// <summary>
        /// Release/Discard a resource.
        /// </summary>
        /// <typeparam name="T">Type of the resource to release.</typeparam>
        protected void ReleaseResource<T>()
        {
            m_resources[typeof(T)].Release();
        }

        /// <summary>
        /// Register the interest in being notified when a resource is added, and when it will be removed.
        /// </summary>
        /// <typeparam name="T">Type of the resource</typeparam>
        /// <param name="resourceAddedCallback">Callback invoked when the resource is added. The resource is locked </param>
        /// <param name="removingResourceCallback">Callback invoked when the resource is being removed. The resource is unlocked.</param>
        protected void RegisterForResourcesAddedNotification<T>(Action resourceAddedCallback, Action removingResourceCallback)
        {
            // Registration is not tied to the resource being present; the added callback fires
            // only on later AddResource calls, not for a resource already stored.
            m_resourceAvailabilityNotification.Add(typeof(T), new ResourceAvailabilityActions(resourceAddedCallback, removingResourceCallback));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Class that stores resource availability callbacks.
        /// </summary>
        private class ResourceAvailabilityActions
        {
            /// <summary>
            /// The callback to be invoked when the resource is about to be added.
            /// </summary>
            public Action ResourceAddedCallback { get; private set; }

            /// <summary>
            /// The callback to be invoked when the resource is about to be removed.
            /// </summary>
            public Action RemovingResourceCallback { get; private set; }

            /// <summary>
            /// Constructs a new container for the resource availability actions.
            /// </summary>
            /// <param name="resourceAddedCallback">The callback action to be invoked when the resource is about to be added.</param>
            /// <param name="removingResourceCallback">The callback action to be invoked when the resource is about to be removed.</param>
            public ResourceAvailabilityActions(Action resourceAddedCallback, Action removingResourceCallback)
            {
                this.ResourceAddedCallback = resourceAddedCallback;
                this.RemovingResourceCallback = removingResourceCallback;
            }
        }

        /// <summary>
        /// Tries to send the added notification relative to the resource type.
        /// </summary>
        /// <param name="resourceType">The type of the resource to be added notified.</param>
        private void NotifyResourceAdded(Type resourceType)
        {
            ResourceAvailabilityActions resourceAvailabilityAction;

            if (m_resourceAvailabilityNotification.TryGetValue(resourceType, out resourceAvailabilityAction))
            {
                resourceAvailabilityAction.ResourceAddedCallback();
            }
        }


        /// <summary>
        /// Tries to send the removed notification relative to the resource type.
        /// </summary>
        /// <param name="resourceType">The type of the resource to be removed notified.</param>
        private void NotifyRemovingResource(Type resourceType)
        {
            ResourceAvailabilityActions resourceAvailabilityAction;

            if (m_resourceAvailabilityNotification.TryGetValue(resourceType, out resourceAvailabilityAction))
            {
                resourceAvailabilityAction.RemovingResourceCallback();
            }
        }

        #endregion

        #region IClientResources Interface

        /// <summary>
        /// Register for Initializing and un-initializing.
        /// </summary>
        /// <param name="initializationListener">Initialization Listener</param>
        /// <param name="uninitializationListener">Un-Initialization Listener</param>
        public void AddInitializationActions(Action<ClientResources> initializationListener, Action<ClientResources> uninitializationListener)
        {
            // Null listeners are skipped, so one side of the pair may be registered without the
            // other.
            if (initializationListener != null)
            {
                m_initializationActions.Add(initializationListener);
            }
            if (uninitializationListener != null)
            {
                m_uninitializationActions.Add(uninitializationListener);
            }
        }

        #endregion
    }
}
