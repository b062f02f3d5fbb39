using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using Ralsanex.Cfw.Core;

namespace Ralsanex.Cfw
{
    /// <summary>
    /// As a MarshalByRefObject, callers across a remoting boundary get a proxy to this instance
    /// rather than a copy.
    /// </summary>
    internal sealed class Framework : MarshalByRefObject, IFramework
    {
        // the info instance.
        private FrameworkInfo info;

        public static Framework Get(IContext context)
        {
            // Resolves the framework held by the context's FrameworkInfo. FrameworkContext sets
            // that same framework on itself when constructed.
            FrameworkInfo pInfo = FrameworkInfo.Get(context);
            return pInfo.Framework;
        }

        internal Framework(FrameworkInfo pInfo)
        {
            // set the info
            info = pInfo;
        }

        /// <summary>
        /// Retrieve a component by its unique identifier.
        /// </summary>
        /// <typeparam name="ComponentType">
        /// The type of the component being requested
        /// </typeparam>
        /// <param name="pComponentId">
        /// The unique identifier for the component being requested
        /// </param>
        /// <returns>
        /// A UI component instance.
        /// </returns>
        public ComponentType GetComponent<ComponentType>(Guid pComponentId) where ComponentType : IComponent
        {
            IComponent checkType;
            info.ComponentsById.TryGetValue(pComponentId, out checkType);

            if (checkType == null)
                throw new ArgumentException("The component id doesn't refer to a registred component");

            return (ComponentType)checkType;
        }

        /// <summary>
        /// Retrieve the first component that is an instance of the given type parameter.
        /// </summary>
        /// <typeparam name="ComponentType">
        /// The type of the component being requested
        /// </typeparam>
        /// <returns>
        /// A UI component instance.
        /// </returns>
        public ComponentType GetComponent<ComponentType>() where ComponentType : IComponent
        {
            IComponent sanRetType = null;
            // Returns the first match in Dictionary enumeration order, which is not promised to
            // follow registration order. With no match the result is null.
            foreach (KeyValuePair<Guid, IComponent> kvp in info.ComponentsById)
            {
                IComponent checkVal = kvp.Value;
                if (checkVal is ComponentType)
                {
                    sanRetType = checkVal;
                    break;
                }
            }

            return (ComponentType)sanRetType;
        }

        /// <summary>
        /// Retrieve the component that is an instance of the given type parameter and conforms to a user defined predicate.
        /// Returns null when not found.   
        /// </summary>
        /// <typeparam name="ComponentType">
        /// The type of the component being requested
        /// </typeparam>
        /// <param name="pPredicate">
        /// The user defined predicate that decides whether an accepted component is of the desired type.
        /// </param>
        /// <returns>
        /// A UI component instance.
        /// </returns>
        public ComponentType GetComponent<ComponentType>(Predicate<ComponentType> pPredicate) where ComponentType : IComponent
        {
            if (pPredicate == null)
                throw new ArgumentNullException("pPredicate");
            
            IComponent sanRetType = null;
            // The predicate is called only on components of the requested type, and the first one
            // it accepts wins.
            foreach (KeyValuePair<Guid, IComponent> kvp in info.ComponentsById)
            {
                IComponent checkVal = kvp.Value;
                if ((checkVal is ComponentType) && pPredicate((ComponentType)checkVal))
                {
                    sanRetType = checkVal;
                    break;
                }
            }

            return (ComponentType)sanRetType;
        }

        /// <summary>
        /// Retrieve the component that is an instance of the given type parameter.
        /// Return false when not found.
        /// </summary>
        /// <typeparam name="ComponentType">
        /// The type of the component being requested
        /// </typeparam>
        /// <param name="pComponent">
        /// The component to get.
        /// </param>
        /// <param name="pGuid">
        /// Its id in framework memory.
        /// </param>
        /// <returns>
        /// True when a component was found.
        /// </returns>
        public bool GetComponent<ComponentType>(out ComponentType pComponent, out Guid pGuid) where ComponentType : class, IComponent
        {
            bool found = false;

            pComponent = default(ComponentType);
            pGuid = Guid.Empty;
            foreach (KeyValuePair<Guid, IComponent> kvp in info.ComponentsById)
            {
                // The class constraint allows "as" here. pComponent and pGuid stay null and
                // Guid.Empty when nothing matches.
                ComponentType checkVal = kvp.Value as ComponentType; // may return null but useful in the next test.
                if (checkVal != null)
                {
                    pComponent = checkVal;
                    pGuid = kvp.Key;
                    found = true;
                    break;
                }
            }

            return found;
        }

        // --

        public IComponent GetComponent(Predicate<IComponent> pPredicate)
        {
            if (pPredicate == null)
                throw new ArgumentNullException("pPredicate");

            // The predicate sees every component in dictionary order. Returns null when none is
            // accepted.
            foreach (KeyValuePair<Guid, IComponent> kvp in info.ComponentsById)
            {
                if (pPredicate(kvp.Value))
                {
                    return kvp.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieve the context specified by the provided identifier
        /// </summary>
        /// <typeparam name="ContextType">
        /// The type of the context object being requested
        /// </typeparam>
        /// <param name="pContextId">
        /// The unique identifier for the context being requested.
        /// </param>
        /// <returns>
        /// A Context instance.
        /// </returns>
        public ContextType GetContext<ContextType>(Guid pContextId) where ContextType : IContext
        {
            IContext checkType;
            info.ContextsById.TryGetValue(pContextId, out checkType);

            if (checkType == null)
                throw new ArgumentException("The context id doesn't refer to a registred context");

            return (ContextType)checkType;
        }

        /// <summary>
        /// Register a component to the framework.
        /// Returns componentId, generated by the framework and used to retrieve it.
        /// </summary>
        /// <param name="pComponentInstance">
        /// The instance being requested
        /// </param>
        /// <returns>
        /// The unique instanceId
        /// </returns>
        public Guid RegisterComponent(IComponent pComponentInstance)
        {
            if (pComponentInstance == null)
            {
                throw new ArgumentNullException("pComponentInstance");
            }

            // ContainsValue scans every entry using Equals, so the cost grows with the registry,
            // and an equal but distinct instance counts as already registered.
            if (info.ComponentsById.ContainsValue(pComponentInstance))
            {
                throw new ArgumentException("Component is already registered");
            }

            // A fresh id is made on every registration, and the caller must keep it to retrieve or
            // remove the component.
            Guid newId = Guid.NewGuid();

            info.ComponentsById[newId] = pComponentInstance;

            return newId;
        }

        /// <summary>
        /// Remove a component from the framework using its instance Id.
        /// Returns null if not found.
        /// </summary>
        /// <param name="pComponentId">
        /// The unique instanceId
        /// </param>
        /// <returns>
        /// The removed component
        /// </returns>
        public IComponent RemoveComponent(Guid pComponentId)
        {
            Dictionary<Guid, IComponent> dic = info.ComponentsById;

            IComponent sanRetType = null;

            // An unknown id returns null rather than throwing.
            if (dic.ContainsKey(pComponentId))
            {
                sanRetType = dic[pComponentId];
                dic.Remove(pComponentId);
            }

            return sanRetType;
        }

        /// <summary>
        /// Register a context to the framework.
        /// Returns contextId, generated by the framework and used to retrieve it.
        /// </summary>
        /// <param name="pContextInstance">
        /// The instance being requested
        /// </param>
        /// <returns>
        /// The unique instanceId
        /// </returns>
        public Guid RegisterContext(IContext pContextInstance)
        {
            if (pContextInstance == null)
            {
                throw new ArgumentNullException("pContextInstance");
            }

            // Same duplicate rule as for components: a linear, Equals-based scan.
            if (info.ContextsById.ContainsValue(pContextInstance))
            {
                throw new ArgumentException("Context is already registered");
            }

            Guid sanNewId = Guid.NewGuid();

            info.ContextsById[sanNewId] = pContextInstance;

            return sanNewId;
        }

        // ----- remote framework management.

        public Guid RegisterContext(IContext pContextInstance, string pRemoteId)
        {
            // Local registration happens first, and the returned id is the local one. The remote
            // id is only handed to the server info.
            Guid ctxId = RegisterContext(pContextInstance);
            Core.RemoteServerInfo remoteInfo = Core.RemoteServerInfo.Get(pContextInstance);
            remoteInfo.RegisterContext(pContextInstance, pRemoteId);

            return ctxId;
        }

        public IContext RemoveContext(Guid pContextId)
        {
            Dictionary<Guid, IContext> dic = info.ContextsById;

            IContext sanRetType = null;

            // An unknown id returns null rather than throwing.
            if (dic.ContainsKey(pContextId))
            {
                sanRetType = dic[pContextId];
                dic.Remove(pContextId);
            }

            return sanRetType;
        }

        // ---

        /// <summary>
        /// Create a context using its static constructor (and abstract class data)
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="contextType"></param>
        /// <returns></returns>
        public IContext CreateContext(IContext parentContext, System.Type contextType)
        {
            if (parentContext == null)
            {
                throw new ArgumentNullException("parentContext");
            }
            if (contextType == null)
            {
                throw new ArgumentNullException("contextType");
            }

            // GetMethod by name finds only public methods and throws AmbiguousMatchException when
            // a type has more than one public Create. The method must be static, take only the
            // parent and return a BaseContext, or the invoke or the cast below fails.
            MethodInfo constructor = contextType.GetMethod("Create");
            if (constructor == null)
            {
                throw new ArgumentException("Invalid contextType");
            }

            BaseContext sanRetType = (BaseContext)constructor.Invoke(null, new object[] { parentContext });
            // The new context is bound to this framework, whatever Create set.
            sanRetType.SetFramework(this);

            return sanRetType;
        }

        // -----------------------------------------------------------------

        /// <summary>
        /// Retrieves a remote framework context attached to the current context
        /// using a remote server/client architecture.
        /// </summary>
        /// <param name="pRemoteId"></param>
        /// <returns></returns>
        public IContext GetRemoteContext(string pRemoteId)
        {
            // Remote lookups go through the framework's own context, not the caller's.
            return Core.RemoteClientInfo.Get(info.Context).GetContext(pRemoteId);
        }

        /// <summary>
        /// Retrieves a remote framework attached to the current context.
        /// </summary>
        /// <param name="pRemoteId"></param>
        /// <returns></returns>
        public IFramework GetRemoteFramework(string pRemoteId)
        {
            return Core.RemoteClientInfo.Get(info.Context).GetContext(pRemoteId).Framework;
        }

        // -----------------------------------------------------------------

        /// <summary>
        /// Gets the component loading handling object.
        /// </summary>
        public ComponentLoader ComponentLoader
        {
            // Returns the shared ComponentLoader.Instance, not a loader owned by this framework.
            get { return ComponentLoader.Instance; }
        }

        /// <summary>
        /// Adds any externally needed proxy/capabilities to the runnable component.
        /// </summary>
        /// <param name="context">The context in which the validation is to occur</param>
        /// <param name="runnable">The runnable component to validate</param>
        /// <returns>An IRunnableComponent instance that is fully validated</returns>
        public IRunnableComponent Validate(IContext context, IRunnableComponent runnable)
        {
            // Proxy settings come from the given context, not from the framework's own context.
            ExternalProxyInfo pInfo = ExternalProxyInfo.Get(context);
            return pInfo.Validate(context, runnable);
        }
    }
}
