using System;
using System.Collections.Generic;
using System.Threading;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Runtime context.
    /// </summary>
    public static class Context
    {
        /// <summary>
        /// Synchronization root.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// User interface thread synchronization context (Control.Dispatcher/System.Windows.Threading...)
        /// </summary>
        private static SynchronizationContext uiSyncContext;

        /// <summary>
        /// Application service.
        /// </summary>
        private static IApplicationService appSvc;

        /// <summary>
        /// Application builder service.
        /// </summary>
        private static IApplicationBuilderService appBldSvc;

        /// <summary>
        /// Main application.
        /// </summary>
        private static MainApplication mainApp;

        /// <summary>
        /// The context data source.
        /// </summary>
        private static IContextDataSource dataSource;

        /// <summary>
        /// Gets or sets a custom data source.
        /// </summary>
        public static IContextDataSource ContextDataSource
        {
            get
            {
                // The default source is created lazily without the lock, so the first concurrent
                // reads could build two sources.
                if (dataSource == null)
                {
                    dataSource = new ContextDataSource();
                }

                return dataSource;
            }

            set
            {
                dataSource = value;
            }
        }

        /// <summary>
        /// The context data shared between different entities, singleton...
        /// </summary>
        public static ContextDataContainer DataContainer
        {
            get { return ContextDataSource.DataContainer; }
        }

        /// <summary>
        /// Gets user interface thread synchronization context.
        /// Null or empty if the current synchronization context is already the UI context.
        /// </summary>
        public static SynchronizationContext UISyncContext
        {
            // Returns null on the UI thread itself, so callers call directly and never Send into
            // their own context.
            get { return (SynchronizationContext.Current != uiSyncContext) ? uiSyncContext : null; }
            internal set { uiSyncContext = value; }
        }

        /// <summary>
        /// Gets the application service.
        /// </summary>
        /// <remarks>
        /// This is an internal service. Do not use it directly.
        /// </remarks>
        public static IApplicationService ApplicationService
        {
            // The first result is cached, including a null one fetched before registration, which
            // is fetched again on later access.
            get { return appSvc ?? (appSvc = Get<IApplicationService>()); }
        }

        /// <summary>
        /// Gets the application builder service.
        /// </summary>
        /// <remarks>
        /// This is an internal service.  Do not use it directly.
        /// </remarks>
        public static IApplicationBuilderService ApplicationBuilderService
        {
            get { return appBldSvc ?? (appBldSvc = Get<IApplicationBuilderService>()); }
        }

        /// <summary>
        /// Gets the main application.
        /// </summary>
        public static MainApplication MainApplication
        {
            // Cached after the first read, so the main application is resolved only once.
            get { return mainApp ?? (mainApp = ApplicationService.MainApplication); }
        }

        /// <summary>
        /// Gets a registered service.
        /// </summary>
        /// <typeparam name="T">Service type.</typeparam>
        /// <returns>Service instance registered into the context.</returns>
        public static T Get<T>()
        {
            // Reads take no lock, unlike Register and Unregister.
            if (ContextDataSource.ServicesByType.TryGetValue(typeof(T), out object obj))
            {
                return (T)obj;
            }

            // An unregistered type returns null for reference types rather than throwing.
            return default(T);
        }

        /// <summary>
        /// Gets a registered service.
        /// </summary>
        /// <typeparam name="T">Service type.</typeparam>
        /// <param name="name">Service name.</param>
        /// <returns>Service instance registered into the context.</returns>
        public static T Get<T>(string name)
        {
            if (ContextDataSource.TypesByName.TryGetValue(name, out Type[] classTypes))
            {
                var svcType = typeof(T);
                // The service must have been registered under this name as providing the type.
                if (Array.IndexOf(classTypes, svcType) >= 0 && ContextDataSource.ServicesByName.TryGetValue(name, out var obj))
                {
                    return (T)obj;
                }
            }

            return default(T);
        }

        /// <summary>
        /// Determines whether a service has been registered.
        /// </summary>
        /// <typeparam name="T">Service type.</typeparam>
        /// <returns><c>true</c> if the service is registered. <c>false</c> otherwise.</returns>
        public static bool IsRegistered<T>()
        {
            return ContextDataSource.ServicesByType.ContainsKey(typeof(T));
        }

        /// <summary>
        /// Determines whether a service has been registered.
        /// </summary>
        /// <typeparam name="T">Service type.</typeparam>
        /// <param name="name">The service name.</param>
        /// <returns><c>true</c> if the service is registered under this name. <c>false</c> otherwise.</returns>
        public static bool IsRegistered<T>(string name)
        {
            // Both the name and the type parameter are checked.
            return ContextDataSource.TypesByName.TryGetValue(name, out Type[] classTypes) && Array.IndexOf(classTypes, typeof(T)) >= 0;
        }

        /// <summary>
        /// Registers a service instance providing a given type.
        /// </summary>
        /// <param name="service">The service instance.</param>
        /// <param name="serviceProvided">The service type.</param>
        /// <param name="name">The service name.</param>
        public static void Register(object service, Type serviceProvided, string name)
        {
            lock (syncRoot)
            {
                ContextDataSource.ServicesByName[name] = service;
                ContextDataSource.TypesByName[name] = new Type[] { serviceProvided };
                // The last registration of a type wins; an earlier service's name entry still
                // lists the type.
                ContextDataSource.ServicesByType[serviceProvided] = service;
            }
        }

        /// <summary>
        /// Registers a service instance providing resovered types.
        /// </summary>
        /// <param name="service">The service instance.</param>
        /// <param name="servicesProvided">The services types.</param>
        /// <param name="name">The service name.</param>
        public static void Register(object service, Type[] servicesProvided, string name)
        {
            lock (syncRoot)
            {
                ContextDataSource.ServicesByName[name] = service;
                ContextDataSource.TypesByName[name] = servicesProvided;
                foreach (var svcType in servicesProvided)
                {
                    ContextDataSource.ServicesByType[svcType] = service;
                }
            }
        }

        /// <summary>
        /// Unregisters the service registered with the given name. This does NOT dispose the service if it's IDisposable.
        /// </summary>
        /// <param name="name">Service name.</param>
        public static void Unregister(string name)
        {
            Unregister(name, false);
        }

        /// <summary>
        /// Unregisters the service registered with the given name.
        /// </summary>
        /// <param name="name">Service name.</param>
        /// <param name="dispose">A value indicating whether we Dispose the service if it's IDisposable.</param>
        public static void Unregister(string name, bool dispose)
        {
            lock (syncRoot)
            {
                if (ContextDataSource.TypesByName.TryGetValue(name, out Type[] serviceTypes))
                {
                    // The instance is captured before removal so it can still be disposed
                    // afterwards.
                    ContextDataSource.ServicesByName.TryGetValue(name, out var named);
                    object svc = dispose ? ContextDataSource.ServicesByName[name] : null;
                    ContextDataSource.ServicesByName.Remove(name);
                    ContextDataSource.TypesByName.Remove(name);
                    foreach (var svcType in serviceTypes)
                    {
                        // Type entries are removed only while they still map to this name's
                        // service.
                        if (ContextDataSource.ServicesByType.TryGetValue(svcType, out object mapped) && ReferenceEquals(mapped, named))
                        {
                            ContextDataSource.ServicesByType.Remove(svcType);
                        }
                    }

                    if (svc != null)
                    {
                        if (svc is IDisposable idisposableSvc)
                        {
                            idisposableSvc.Dispose();
                        }
                    }
                }
            }
        }
    }
}
