/*
 * Castle DynamicProxy interceptor that extends interception from a browser to the objects it
 * returns. Results whose declared type is a test-ready notifier, test portal, test template,
 * browser, collection or processor are wrapped in a new interface proxy. The interceptor factory
 * supplies the interceptor for each kind, and every one receives the same model operation engine.
 * Calls with any other return type run inside a model operation, and a failed operation rethrows
 * its exception. Dictionary entries, and arrays of browsers or processors, are refused with an
 * exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Castle.DynamicProxy;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Castle.Core;

namespace Ralsanex.Protocol.Application.Core
{
    public class BrowserInterceptor : StandardInterceptor
    {
        /// <summary>
        /// Provides the Castle ProxyGenerator used to wrap returned objects.
        /// </summary>
        private readonly IProxyGeneratorProvider m_proxyGenerator;
        private readonly IInterceptorFactory m_interceptorFactory;
        /// <summary>
        /// Not null-checked. It is handed to every interceptor this class creates and runs the
        /// unwrapped calls.
        /// </summary>
        private readonly IModelOperationEngine m_modelOperationEngine;

        public BrowserInterceptor(IProxyGeneratorProvider proxyGenerator, IInterceptorFactory interceptorFactory, IModelOperationEngine modelOperationEngine)
        {
            Guard.ThrowIfParamNull(proxyGenerator, "proxyGenerator");
            Guard.ThrowIfParamNull(interceptorFactory, "interceptorFactory");
            m_modelOperationEngine = modelOperationEngine;
            m_proxyGenerator = proxyGenerator;
            m_interceptorFactory = interceptorFactory;
        }

        /// <summary>
        /// The branches are tested in order and the first matching one wins. For example, a return
        /// type implementing both ICtrlTestPortalSetup and IBrowser gets the test portal
        /// interceptor. The wrapping branches call Proceed directly, outside any model operation;
        /// only the final branch goes through the engine.
        /// </summary>
        protected override void PerformProceed(IInvocation invocation)
        {
            Type returnType = invocation.Method.ReturnType;

            if (typeof(ITestReadyNotifier).IsAssignableFrom(returnType))
            {
                invocation.Proceed();
                if (invocation.ReturnValue != null)
                {
                    // The declared return type, not the runtime type of the result, is the
                    // interface being proxied. The new proxy therefore exposes only that interface
                    // and forwards to the real result.
                    invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(
                        returnType,
                        invocation.ReturnValue,
                        m_interceptorFactory.CreateTestReadyNotifierInterceptor(m_modelOperationEngine));
                }
            }
            else if (typeof(ICtrlTestPortalSetup).IsAssignableFrom(returnType))
            {
                invocation.Proceed();
                if (invocation.ReturnValue != null)
                {
                    invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(
                         returnType,
                        invocation.ReturnValue,
                        m_interceptorFactory.CreateTestPortalInterceptor(m_modelOperationEngine));
                }
            }
            else if (typeof(ICtrlTestTemplateSetup).IsAssignableFrom(returnType))
            {
                invocation.Proceed();
                if (invocation.ReturnValue != null)
                {
                    invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(
                        returnType,
                        invocation.ReturnValue,
                        m_interceptorFactory.CreateTestTemplateInterceptor(m_modelOperationEngine));
                }
            }
            else if (typeof(IBrowser).IsAssignableFrom(returnType))
            {
                invocation.Proceed();
                if (invocation.ReturnValue != null)
                {
                    invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(
                         returnType,
                        invocation.ReturnValue,
                        m_interceptorFactory.CreateBrowserInterceptor(m_modelOperationEngine));
                }
            }
            else if (IsCollection(returnType))
            {
                invocation.Proceed();
                if (invocation.ReturnValue != null)
                {
                    invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(
                         returnType,
                        invocation.ReturnValue,
                        m_interceptorFactory.CreateCollectionInterceptor(m_modelOperationEngine));
                }
            }
            else if (typeof(IDbObjectProcessor).IsAssignableFrom(returnType))
            {
                invocation.Proceed();
                // As in the other branches, a null result is passed back unwrapped.
                if (invocation.ReturnValue != null)
                {
                    // Processor results get the same test portal interceptor that the
                    // ICtrlTestPortalSetup branch uses.
                    invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(
                                 returnType,
                                invocation.ReturnValue,
                                m_interceptorFactory.CreateTestPortalInterceptor(m_modelOperationEngine));
                }
            }
            else if (typeof(IDbObjectID).IsAssignableFrom(returnType))
            {
                // Object identifiers are returned as they are: not wrapped, and not run inside a
                // model operation.
                invocation.Proceed();
            }
            else if (returnType.Name.Contains("KeyValuePair"))
            {
                // The match is made on the type name, so any return type whose name contains
                // KeyValuePair, such as KeyValuePair`2, throws before the target method is
                // invoked.
                Guard.Throw(
                    new Exception(
                        "Browsing using foreach in Dictionary is not permitted because it is not possible to support efficiently the creation of proxy.  Use standard for statement instead."));
            }
            else
            {
                // Arrays cannot be interface-proxied, so arrays of processors or browsers would
                // hand out unintercepted elements and are refused. Other arrays fall through to
                // the model operation below.
                if (returnType.IsArray)
                {
                    Type elementType = returnType.GetElementType();
                    if (typeof (IDbObjectProcessor).IsAssignableFrom(elementType) ||
                        typeof (IBrowser).IsAssignableFrom(elementType))
                    {
                        Guard.Throw(new Exception("Cannot create proxy for array of browser or processor. Use a collection instead."));
                    }
                }
                
                // A fresh operation id is fetched for each call. The invocation is wrapped in an
                // InvocationModelProvider so that ProceedCall can run it inside the operation.
                IModelOperationID modelOperationId = m_modelOperationEngine.GetOperationId();
                var actionResult = m_modelOperationEngine.ExecuteOperation<IInvocationModelProvider, ActionExecutionResults>(modelOperationId, ProceedCall, new InvocationModelProvider(invocation));
                // On success the return value set by Proceed stays on the invocation. On failure
                // the exception captured by the engine is rethrown through Guard.Throw.
                if (!actionResult.ExecutionSuccessful)
                {
                    Guard.Throw(actionResult.Exception);
                }
            }
        }

        /// <summary>
        /// Delegate run by the model operation engine; it performs the actual target call.
        /// </summary>
        private void ProceedCall(IInvocationModelProvider invocationModelProvider)
        {
            invocationModelProvider.Invocation.Proceed();
        }

        /// <summary>
        /// A type counts as a collection when it is IEnumerable or IEnumerator and is neither an
        /// array nor string. For example, List&lt;T&gt; matches, while string and int[] do not.
        /// </summary>
        private bool IsCollection(Type returnType)
        {
            return !returnType.IsArray && returnType != typeof(string) && (typeof(IEnumerable).IsAssignableFrom(returnType) || typeof(IEnumerator).IsAssignableFrom(returnType));
        }
    }
}
