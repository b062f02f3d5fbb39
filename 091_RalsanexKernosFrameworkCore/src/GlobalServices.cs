/*
 * A named service registry for one work context. Services are stored per provided type, each type
 * mapping names to instances, and the unnamed overloads use the empty string as the name. A lookup
 * that finds nothing here is passed to the parent context's services, so only a context without a
 * parent throws. One instance can be registered under several types, and UnregisterService removes
 * a name from every type at once.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Framework.Core
{
    internal sealed class GlobalServices :
        IContextualObject,
        IServices
    {
        #region Data Members

            private readonly IWorkContext m_workContext;
            /// <summary>
            /// Outer key is the service type and inner key is the registration name. A type key
            /// exists only while it holds at least one name, because UnregisterService drops inner
            /// maps once they are empty.
            /// </summary>
            private readonly Dictionary<Type, Dictionary<string, Object>> m_services;

        #endregion // Data Members

        #region Constructors

            public GlobalServices(IWorkContext workContext)
            {
                Guard.ThrowIfParamNull(workContext, @"workContext");

                m_workContext = workContext;

                m_services = new Dictionary<Type, Dictionary<string, Object>>();
            }

        #endregion // Constructors

        #region Public Methods

            /// <summary>
            /// Returns whichever registration the inner map enumerates first, named or not.
            /// Dictionary enumeration order is not guaranteed, so when one type has several names
            /// the choice is unspecified.
            /// </summary>
            public T GetService<T>()
            {
                Dictionary<string, Object> availableServices;
                if (m_services.TryGetValue(typeof(T), out availableServices))
                {
                    foreach (KeyValuePair<string, Object> keyValue in availableServices)
                    {
                        return (T)keyValue.Value;
                    }
                }

                // Reached only when this context has no entry for the type, so a local
                // registration hides the parent's.
                if (this.WorkContext.Parent != null)
                {
                    // Hmm, Could something go wrong here since we are just delegating upwards without
                    // asking the parent explicitly if the service is registered or not. If the
                    // parent then throws an exception, it is fine. It is just odd to think that
                    // we are delegating without being sure that the parent will have the service.
                    return WorkContext.Parent.Services.GetService<T>();
                }

                // Reached only in a context with no parent.
                throw new ApplicationException("The specified service type was not found.");
            }

            /// <summary>
            /// Needs both the type and the exact name to match here. Otherwise it asks the parent,
            /// so a name missing locally but present higher up is still found.
            /// </summary>
            public T GetService<T>(string name)
            {
                Dictionary<string, Object> availableServices;
                Object service;
                if (m_services.TryGetValue(typeof(T), out availableServices) &&
                    availableServices.TryGetValue(name, out service))
                {
                    return (T)service;
                }
                else if (this.WorkContext.Parent != null)
                {
                    return WorkContext.Parent.Services.GetService<T>(name);
                }

                throw new ApplicationException("The specified service type was not found.");
            }

            /// <summary>
            /// Registers the same instance under the same name for each listed type. A name already
            /// used for a type throws ArgumentException, but types earlier in the array are
            /// registered by then. For example, with [IA, IB] where IB already has the name, the
            /// new entry stays under IA. The instance is stored as given, and GetService casts it
            /// back to T.
            /// </summary>
            public void RegisterService(object service, Type[] servicesProvided, string name)
            {
                Dictionary<string, Object> availableServices;

                foreach(Type serviceType in servicesProvided)
                {
                    if (m_services.TryGetValue(serviceType, out availableServices))
                    {
                        if (availableServices.ContainsKey(name))
                        {
                            throw new ArgumentException(
                                "A service has already been registered with the specified name.");
                        }

                        availableServices.Add(name, service);
                    }
                    else
                    {
                        availableServices = new Dictionary<string, object>();

                        availableServices.Add(name, service);

                        m_services.Add(serviceType, availableServices);
                    } 
                }
            }

            /// <summary>
            /// Uses the empty string as the name, so a second unnamed registration for the same
            /// type throws.
            /// </summary>
            public void RegisterService(object service, Type[] servicesProvided)
            {
                RegisterService(service, servicesProvided, string.Empty);
            }

            public void RegisterService(object service, Type serviceProvided, string name)
            {
                RegisterService(service, new Type[] { serviceProvided }, name);
            }

            public void RegisterService(object service, Type serviceProvided)
            {
                RegisterService(service, new Type[] { serviceProvided }, string.Empty);
            }

            /// <summary>
            /// Removes the name from every type in this context only; the parent is never touched.
            /// </summary>
            public void UnregisterService(string name)
            {
                List<Type> emptyCollectionsForTypes = new List<Type>();

                // Remove the service from availableServices
                foreach (KeyValuePair<Type, Dictionary<string, Object>> keyValue in m_services)
                {
                    if (keyValue.Value.Remove(name) && keyValue.Value.Count == 0)
                    {
                        emptyCollectionsForTypes.Add(keyValue.Key);
                    }
                }

                // Emptied types are removed in a second pass because removing from m_services
                // while enumerating it would throw.
                for(int i = 0; i < emptyCollectionsForTypes.Count; i++)
                {
                    m_services.Remove(emptyCollectionsForTypes[i]);
                }
            }

            /// <summary>
            /// True if any name is registered for T in this context. Unlike GetService, it does not
            /// consult the parent.
            /// </summary>
            public bool IsRegistered<T>()
            {
                return m_services.ContainsKey(typeof(T));
            }

            /// <summary>
            /// Checks only this context, and needs the type and the exact name to match.
            /// </summary>
            public bool IsRegistered<T>(string name)
            {
                Dictionary<string, Object> availableServices;
                
                if (!m_services.TryGetValue(typeof(T), out availableServices))
                {
                    return false;
                }

                return availableServices.ContainsKey(name);
            }

        #endregion // Public Methods

        #region IContextualObject Members

            /// <summary>
            /// The context whose Parent supplies the fallback lookups in GetService.
            /// </summary>
            public IWorkContext WorkContext
            {
                get { return m_workContext; }
            }

        #endregion // IContextualObject Members
    }
}
