/*
 * Routes intercepted proxy calls through the model operation engine. For each call it asks the
 * engine for an operation ID, wraps the invocation in an InvocationModelProvider, and lets the
 * engine run the call through ProceedCall. A failed result hands its exception to Guard.Throw, so
 * the failure is not returned as if the call had worked. Subclasses can override
 * ShouldExecuteOperationWithModelOperationEngine to let chosen calls proceed directly to the
 * target.
 */
#region

using Castle.DynamicProxy;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    public class ModelOperationInterceptor : StandardInterceptor
    {
        #region Fields

        private readonly IProxyGeneratorProvider m_proxyGenerator;
        private readonly IModelOperationEngine m_modelOperationEngine;
        private readonly IUserInputBlocker m_userInputBlocker;
        #endregion

        public ModelOperationInterceptor(
            IProxyGeneratorProvider proxyGenerator,
            IModelOperationEngine modelOperationEngine,
            IUserInputBlocker userInputBlocker)
        {
            // Only the proxy generator and the engine are required to be non-null; the input
            // blocker is stored as given.
            Guard.ThrowIfParamNull(proxyGenerator, "proxyGenerator");
            Guard.ThrowIfParamNull(modelOperationEngine, "modelOperationEngine");

            m_proxyGenerator = proxyGenerator;
            m_modelOperationEngine = modelOperationEngine;
            m_userInputBlocker = userInputBlocker;
        }

        #region Overriden members

        protected sealed override void PerformProceed(IInvocation invocation)
        {
            if (ShouldExecuteOperationWithModelOperationEngine(invocation))
            {
                IModelOperationID operationId = m_modelOperationEngine.GetOperationId();

                    var modelProvider = new InvocationModelProvider(invocation);
                
                    // The engine receives the call as a delegate, so the target method runs when
                    // the engine invokes ProceedCall; any return value stays on the invocation.
                    ActionExecutionResults results = m_modelOperationEngine.ExecuteOperation<IInvocationModelProvider, ActionExecutionResults>(operationId, t => ProceedCall(t), modelProvider);

                    // A failed execution does not return normally: its recorded exception is
                    // handed to Guard.Throw.
                    if (!results.ExecutionSuccessful)
                    {
                        Guard.Throw(results.Exception);
                    }
            }
            else
            {
                invocation.Proceed();
            }
        }

        private void ProceedCall(IInvocationModelProvider invocationModelProvider)
        {
            invocationModelProvider.Invocation.Proceed();
        }

        /// <summary>
        /// By default every call goes through the engine.
        /// </summary>
        protected virtual bool ShouldExecuteOperationWithModelOperationEngine(IInvocation invocation)
        {
            return true;
        }
        #endregion

        #region Helper classes

        /// <summary>
        /// Carries the intercepted invocation to the engine and back to ProceedCall; a null
        /// invocation is refused at construction.
        /// </summary>
        protected class InvocationModelProvider : IInvocationModelProvider
        {
            public InvocationModelProvider(IInvocation invocation)
            {
                Guard.ThrowIfParamNull(invocation, "invocation");
                Invocation = invocation;
            }

            public IInvocation Invocation { get; private set; }
        }
        #endregion
    }
}
