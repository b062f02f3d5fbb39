/*
 * Intercepts calls on proxied model objects and decides from the called member's return type how
 * each result is handled. Identifiers, Count and IDbObjectID results pass straight through.
 * Test-ready notifiers, test portal and template setups, browsers, collections and database
 * processors are executed and then wrapped in a new interface proxy with a matching interceptor
 * from the factory, so browsing continues through proxies. Dictionary enumeration and arrays of
 * browsers or processors are refused. Every other call runs inside a model operation from the
 * engine, and a failed result is raised.
 */
using System;
using System.Collections;
using Castle.DynamicProxy;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{

    /// <summary>
    /// Interceptor used when browsing non primitive model properties
    /// It creates proxies, one for each browsed application model object
    /// </summary>
    public class CollectionInterceptor : StandardInterceptor
    {

        /// <summary>
        /// Supplies the proxy generator used to wrap returned objects.
        /// </summary>
        private readonly IProxyGeneratorProvider m_proxyGenerator;
        /// <summary>
        /// Creates the interceptor attached to each new proxy; each one is given
        /// m_modelOperationEngine, so nested proxies share the same engine.
        /// </summary>
        private readonly IInterceptorFactory m_interceptorFactory;
        private readonly IModelOperationEngine m_modelOperationEngine;

        public CollectionInterceptor(IProxyGeneratorProvider proxyGenerator                                        
                                    ,IInterceptorFactory interceptorFactory
                                    ,IModelOperationEngine modelOperationEngine)
        {
            Guard.ThrowIfParamNull(proxyGenerator, "proxyGenerator");
            Guard.ThrowIfParamNull(interceptorFactory, "interceptorFactory");

            m_modelOperationEngine = modelOperationEngine;
            m_proxyGenerator = proxyGenerator;
            m_interceptorFactory = interceptorFactory;
        }

        protected override void PerformProceed(IInvocation invocation)
        {
            // The branches below are tested in order, so a return type that implements several of
            // the tested interfaces is handled by the first match. For example, a browser that is
            // also IEnumerable gets the browser interceptor, not the collection one.
            Type returnType = invocation.Method.ReturnType;
            if (returnType == typeof(IModelID))
            {
                invocation.Proceed();
                return;
            }

            // Count is read directly on the target, outside any model operation, and its int
            // result needs no proxy.
            if (invocation.Method.Name == "get_Count")
            {
                invocation.Proceed();
                return;
            }

            if (typeof (ITestReadyNotifier).IsAssignableFrom(returnType))
            {
                invocation.Proceed();
                // A null result is passed back as is, since there is no target to wrap.
                if(invocation.ReturnValue != null)
                    invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(returnType, invocation.ReturnValue, m_interceptorFactory.CreateTestReadyNotifierInterceptor(m_modelOperationEngine));
                return;
            }

            if (typeof (ICtrlTestPortalSetup).IsAssignableFrom(returnType))
            {
                invocation.Proceed();
                if(invocation.ReturnValue != null)
                    invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(returnType, invocation.ReturnValue, m_interceptorFactory.CreateTestPortalInterceptor(m_modelOperationEngine));
                return;
            }

            if (typeof (ICtrlTestTemplateSetup).IsAssignableFrom(returnType))
            {
                invocation.Proceed();
                if(invocation.ReturnValue != null)
                    invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(returnType, invocation.ReturnValue, m_interceptorFactory.CreateTestTemplateInterceptor(m_modelOperationEngine));
                return;
            }

            if (typeof (IBrowser).IsAssignableFrom(returnType))
            {
                invocation.Proceed();
                if(invocation.ReturnValue != null)
                    invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(returnType, invocation.ReturnValue, m_interceptorFactory.CreateBrowserInterceptor(m_modelOperationEngine));
                return;
            }

            // Tested after the browser, test and notifier checks, so only the remaining
            // enumerables reach this branch.
            if (IsCollection(returnType))
            {
                invocation.Proceed();
                if(invocation.ReturnValue != null)
                    invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(returnType, invocation.ReturnValue, m_interceptorFactory.CreateCollectionInterceptor(m_modelOperationEngine));
                return;
            }

            if (typeof(IDbObjectProcessor).IsAssignableFrom(returnType))
            {
                // To get a processor we must call a TP.
                // TP to get a processor
                invocation.Proceed();
                // As in the branches above, a null processor is passed back unwrapped.
                if(invocation.ReturnValue != null)
                    invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(returnType,
                                                                                                             invocation.ReturnValue,
                                                                                                             m_interceptorFactory.CreateTestPortalInterceptor(m_modelOperationEngine));
                return;
            }

            // Database object identifiers are returned unwrapped and outside a model operation,
            // like IModelID.
            if (typeof (IDbObjectID).IsAssignableFrom(returnType))
            {
                invocation.Proceed();
                return;
            }

            // Matched by type name, so any KeyValuePair is caught; a foreach over a dictionary
            // yields such pairs, and each would need its own proxy.
            if (returnType.Name.Contains("KeyValuePair"))
            {
                Guard.Throw(new Exception("Browsing using foreach in Dictionary is not permitted because it is not possible to support efficiently the creation of proxy.  Use standard for statement instead."));
                return;
            }

            // The proxy call needs an interface type and an array type is not one, so arrays of
            // browsers or processors are refused here. Arrays of other element types fall through
            // to the plain execution below.
            if (returnType.IsArray)
            {
                Type arrayType = returnType.GetElementType();
                if (typeof (IDbObjectProcessor).IsAssignableFrom(arrayType) || typeof (IBrowser).IsAssignableFrom(arrayType))
                {
                    Guard.Throw(new Exception("Cannot create proxy for array of browser or processor. Use a collection instead."));
                }
            }

            // Each remaining call gets its own operation ID and runs ProceedCall through the
            // engine, with the invocation carried in an InvocationModelProvider. A failure
            // reported in the returned results is raised with its stored exception.
            IModelOperationID opID = m_modelOperationEngine.GetOperationId();
            ActionExecutionResults actionResult = m_modelOperationEngine.ExecuteOperation<IInvocationModelProvider, ActionExecutionResults>(opID, ProceedCall, new InvocationModelProvider(invocation));
            if(!actionResult.ExecutionSuccessful)
                Guard.Throw(actionResult.Exception);
        }

        /// <summary>
        /// Callback handed to the engine; it only forwards to Proceed on the wrapped invocation.
        /// </summary>
        private void ProceedCall(IInvocationModelProvider invocationModelProvider)
        {
            invocationModelProvider.Invocation.Proceed();
        }

        /// <summary>
        /// Strings implement IEnumerable but are plain values, and arrays are handled separately,
        /// so both are excluded. Any other IEnumerable or IEnumerator counts: List&lt;T&gt; is a
        /// collection, while string and int[] are not.
        /// </summary>
        private bool IsCollection(Type returnType)
        {
            return !returnType.IsArray && returnType != typeof(string) && (typeof (IEnumerable).IsAssignableFrom(returnType) || typeof(IEnumerator).IsAssignableFrom(returnType));
        }
    }
}
