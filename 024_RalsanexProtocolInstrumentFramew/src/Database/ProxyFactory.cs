/*
 * Builds Castle DynamicProxy proxies around classes, interfaces and COM objects and attaches
 * interceptor chains chosen by InterceptorType. Interceptors are created on first request and
 * cached, so every proxy from this factory shares one instance of each type. Each chain built by
 * InterceptorSelector ends with a fresh TargetLeakInterceptor. Interface proxies with a target are
 * recorded in a proxy-to-target map that GetTargetObject reads back. While Enable is false, those
 * proxies are not built and the target is returned as is. The two setter properties feed
 * interceptors built later, so they must be set before the proxies that need them are created.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Castle.DynamicProxy;
using Castle.DynamicProxy.Generators;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public class ProxyFactory : IProxyFactory
    {
        private readonly ProxyGenerator m_proxyGenerator = new ProxyGenerator();
        private readonly IWorkContext m_workContext;

        private readonly Dictionary<InterceptorType, IInterceptor> m_interceptors = new Dictionary<InterceptorType, IInterceptor>();
        private readonly Dictionary<ProxyGenerationHookType, IProxyGenerationHook> m_proxyGenerationHooks = new Dictionary<ProxyGenerationHookType, IProxyGenerationHook>();
        /// <summary>
        /// Maps each interface proxy to the object it wraps. Entries are only ever added, so both
        /// objects stay referenced for the life of the factory.
        /// </summary>
        private readonly Dictionary<object, object> m_targetObjectMapping = new Dictionary<object, object>();

        /// <summary>
        /// Resolved from the services the first time an InstrumentStateValidator interceptor is
        /// built, then reused.
        /// </summary>
        private IProtocolInstrument m_protocolInstrument;
        private IOperationSynchronizationHelper m_operationSynchronizationHelper;
        private IObjectShipmentManagerForInstrument m_objectShipmentManagerForInstrument;

        public IOperationSynchronizationHelper OperationSynchronizationHelper { set { m_operationSynchronizationHelper = value; } }
        public IObjectShipmentManagerForInstrument ObjectShipmentManagerForInstrument { set { m_objectShipmentManagerForInstrument = value; } }

        /// <summary>
        /// When false, CreateInterfaceProxyWithTarget returns the target unwrapped and records
        /// nothing. The class and COM proxy methods do not read this flag.
        /// </summary>
        public bool Enable { get; set; }

        public ProxyFactory(IWorkContext context)
        {
            m_workContext = context;
            Initialize();
            Enable = true;
            // AttributesToAvoidReplicating is a static Castle list, so these entries keep the
            // attributes off every proxy type generated in the process, not only those from this
            // factory.
            AttributesToAvoidReplicating.Add<SecurityPermissionAttribute>();
            AttributesToAvoidReplicating.Add<ReflectionPermissionAttribute>();
            AttributesToAvoidReplicating.Add<PermissionSetAttribute>();
            AttributesToAvoidReplicating.Add<MarshalAsAttribute>();
        }

        private void Initialize()
        {
            m_proxyGenerationHooks.Add(ProxyGenerationHookType.CompleteCoverage, new AllMethodsHook());    
            m_proxyGenerationHooks.Add(ProxyGenerationHookType.Selective, new NonProxiedGenerationHook());
        }

        /// <summary>
        /// Returns the cached interceptor, or builds one and caches it. The ApiLock and NotifBundle
        /// interceptors take the helper and shipment manager set at the moment they are built, and
        /// setting those properties later does not reach an interceptor that already exists. A type
        /// with no case leaves the result null, which is not cached and which InterceptorSelector
        /// leaves out of the chain.
        /// </summary>
        private IInterceptor CreateInterceptor(InterceptorType interceptorType)
        {
            IInterceptor interceptor;
            if (!m_interceptors.TryGetValue(interceptorType, out interceptor))
            {
                switch (interceptorType)
                {
                    case InterceptorType.ApiLock:
                        interceptor = new ApiLockInterceptor(m_operationSynchronizationHelper);
                        break;
                    case InterceptorType.PrivateLock:
                        interceptor = new PrivateLockInterceptor();
                        break;
                    case InterceptorType.Validator:
                        interceptor = new ActiveObjectInterceptor();
                        break;
                    case InterceptorType.NotifBundle:
                        interceptor = new NotificationBundleInterceptor(m_objectShipmentManagerForInstrument);
                        break;
                    case InterceptorType.InstrumentModifier:
                        interceptor = new InstrumentModifierInterceptor(m_workContext);
                        break;
                    case InterceptorType.InstrumentStateValidator:
                        if (m_protocolInstrument == null)
                        {
                            m_protocolInstrument =
                                m_workContext.Services.GetService<IProtocolInstrument>();
                        }

                        interceptor = new InstrumentStateValidatorInterceptor(m_protocolInstrument);
                        break;
                }

                if (interceptor != null)
                {
                    m_interceptors.Add(interceptorType, interceptor);
                }
            }

            return interceptor;
        }

        /// <summary>
        /// Builds the chain in the order given, skips types that yield no interceptor, and always
        /// appends a new TargetLeakInterceptor. Castle calls interceptors in array order, so that
        /// one runs last, just before the target. For example, {ApiLock, Validator} gives [ApiLock,
        /// ActiveObject, TargetLeak], and an empty list gives [TargetLeak] alone.
        /// </summary>
        private IInterceptor[] InterceptorSelector(ICollection<InterceptorType> selectedInterceptors)
        {
            var selectedProxyInterceptors = new List<IInterceptor>(selectedInterceptors.Count);

            IInterceptor proxyInterceptor;
            foreach (var interceptorType in selectedInterceptors)
            {
                if (!m_interceptors.TryGetValue(interceptorType, out proxyInterceptor))
                {
                    proxyInterceptor = CreateInterceptor(interceptorType);
                }
                
                if (proxyInterceptor != null)
                {
                    selectedProxyInterceptors.Add(proxyInterceptor);
                }
            }

            var targetLeakInterceptor = new TargetLeakInterceptor();
            selectedProxyInterceptors.Add(targetLeakInterceptor);

            return selectedProxyInterceptors.ToArray();
        }
        
        /// <summary>
        /// Initialize registers only CompleteCoverage and Selective, and any other value goes to
        /// Guard.Throw with a KeyNotFoundException.
        /// </summary>
        private IProxyGenerationHook GetProxyGenerationHook(ProxyGenerationHookType hookType)
        {
            IProxyGenerationHook proxyGenerationHook;
            if (!m_proxyGenerationHooks.TryGetValue(hookType, out proxyGenerationHook))
            {
                Guard.Throw(new KeyNotFoundException("Proxy Generation Hook not found"));
            }

            return proxyGenerationHook;
        }

        /// <summary>
        /// The proxy is a subclass of TObject built with ctorArguments, and it implements TMixin by
        /// forwarding to realObject. It ignores Enable, uses Castle's default hook and is not
        /// recorded, so GetTargetObject returns null for it.
        /// </summary>
        public TObject CreateClassProxyWithMixin<TObject, TMixin>(TMixin realObject, InterceptorType[] selectedInterceptors, params object[] ctorArguments) where TObject: class
        {
            var proxyGenerationOptions = new ProxyGenerationOptions();
            proxyGenerationOptions.AddMixinInstance(realObject);

            return (TObject) m_proxyGenerator.CreateClassProxy(typeof(TObject), new[] { typeof(TMixin) }, proxyGenerationOptions, ctorArguments, InterceptorSelector(selectedInterceptors));
        }

        /// <summary>
        /// Same as the mixin version, but TAdditionalInterface has no object behind it, so only the
        /// interceptors can handle its members.
        /// </summary>
        public TObject CreateClassProxy<TObject, TAdditionalInterface>(InterceptorType[] selectedInterceptors, params object[] ctorArguments) where TObject : class
        {
            var proxyGenerationOptions = new ProxyGenerationOptions();

            return (TObject) m_proxyGenerator.CreateClassProxy(typeof(TObject), new[] { typeof(TAdditionalInterface) }, proxyGenerationOptions, ctorArguments, InterceptorSelector(selectedInterceptors));
        }

        public TTargetInterface CreateInterfaceProxyWithTarget<TTargetInterface, TProxyBaseType>(TTargetInterface targetObject, InterceptorType[] selectedInterceptors, ProxyGenerationHookType hookType, params Type[] additionalInterfaces) where TTargetInterface: class
        {
            var proxyObject = targetObject;

            if (Enable)
            {
                // The generated proxy class derives from TProxyBaseType and implements
                // TTargetInterface by forwarding to the target.
                var proxyGenerationOptions = new ProxyGenerationOptions
                                                 {
                                                     BaseTypeForInterfaceProxy = typeof(TProxyBaseType),
                                                     Hook = GetProxyGenerationHook(hookType)
                                                 };

                // With no additional interfaces given, the proxy also exposes every other
                // interface of the target's runtime type.
                var interfaces = GetAdditionalTypes(targetObject, additionalInterfaces);
                proxyObject = (TTargetInterface)m_proxyGenerator.CreateInterfaceProxyWithTargetInterface(typeof(TTargetInterface), interfaces, targetObject, proxyGenerationOptions, InterceptorSelector(selectedInterceptors));

                RegisterTargetObject(proxyObject, targetObject);
            }

            return proxyObject;
        }

        public TTargetInterface CreateInterfaceProxyWithTarget<TTargetInterface>(TTargetInterface targetObject, InterceptorType[] selectedInterceptors, ProxyGenerationHookType hookType, params Type[] additionalInterfaces)
        {
            var proxyObject = targetObject;

            if (Enable)
            {
                var proxyGenerationOptions = new ProxyGenerationOptions
                {
                    Hook = GetProxyGenerationHook(hookType)
                };

                var interfaces = GetAdditionalTypes(targetObject, additionalInterfaces);
                proxyObject = (TTargetInterface) m_proxyGenerator.CreateInterfaceProxyWithTargetInterface(typeof(TTargetInterface), interfaces, targetObject, proxyGenerationOptions, InterceptorSelector(selectedInterceptors));

                RegisterTargetObject(proxyObject, targetObject);
            }
            
            return proxyObject;
        }

        /// <summary>
        /// An explicit list is used as given. Otherwise the function takes the target's own
        /// interfaces minus TTargetInterface, which the proxy implements anyway. For example, a
        /// target implementing IA, IB and IC proxied as IA gives [IB, IC]. A null target with no
        /// explicit list throws NullReferenceException at GetType.
        /// </summary>
        private static Type[] GetAdditionalTypes<TTargetInterface>(TTargetInterface targetObject, Type[] additionalInterfaces)
        {
            Type[] interfaces;

            if (additionalInterfaces != null && additionalInterfaces.Length > 0) interfaces = additionalInterfaces;
            else
            {
                var implementedInterfaces = new List<Type>(targetObject.GetType().GetInterfaces());
                var requestedInterface = typeof (TTargetInterface);

                if (implementedInterfaces.Contains(requestedInterface))
                    implementedInterfaces.Remove(requestedInterface);

                interfaces = new Type[implementedInterfaces.Count];
                implementedInterfaces.CopyTo(interfaces);
            }

            return interfaces;
        }

        /// <summary>
        /// The first target recorded for a proxy is kept, and a later registration for the same
        /// proxy is ignored.
        /// </summary>
        private void RegisterTargetObject(object proxy, object target)
        {
            if (!m_targetObjectMapping.ContainsKey(proxy))
            {
                m_targetObjectMapping.Add(proxy, target);
            }
        }

        /// <summary>
        /// Returns null for any object not recorded as an interface proxy, including class proxies
        /// and targets returned while Enable was false. A null proxy makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public object GetTargetObject(object proxy)
        {
            object targetObject;
            m_targetObjectMapping.TryGetValue(proxy, out targetObject);
            return targetObject;
        }

        /// <summary>
        /// Wraps a COM object in a proxy of comObjectType that also implements IComObjectProvider.
        /// Only the caller's interceptor is attached: there is no cached interceptor, no
        /// TargetLeakInterceptor, no hook, no recording and no Enable check.
        /// </summary>
        object IProxyFactory.CreateComObjectInterceptors(Type comObjectType, object comObjectToWrap, IInterceptor interceptor)
        {
            return m_proxyGenerator.CreateInterfaceProxyWithTargetInterface(comObjectType, new[] { typeof(IComObjectProvider) }, comObjectToWrap, interceptor);
        }
    }
}
