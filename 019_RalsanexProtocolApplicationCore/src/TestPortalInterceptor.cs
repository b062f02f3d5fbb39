/*
 * Intercepts calls on the test portal by method name. Fetching a typed candidate runs the real
 * call inside a model operation, keeps the unwrapped candidate and returns it wrapped in a proxy
 * with a browser interceptor; cancel or apply substitutes that kept candidate as the first
 * argument, runs inside an operation and then forgets it. The untyped getters throw, and any other
 * call goes to the BrowserInterceptor behaviour.
 */
using System;
using System.Linq;
using Castle.DynamicProxy;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Setup;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core
{
	/// <summary>
	/// Interceptor to the Actual TestPortal Run-time (the target to DAL factory)
	/// </summary>
	public sealed class TestPortalInterceptor : BrowserInterceptor
	{
		readonly IProxyGeneratorProvider m_proxyGenerator = null;
		readonly IInterceptorFactory m_interceptorFactory = null;
        readonly IModelOperationEngine m_modelOperationEngine = null;
		/// <summary>
		/// Pending candidate shared between the typed getter and the later cancel or apply; one per
		/// interceptor instance.
		/// </summary>
		Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ICtrlTestPortalSetup m_candidateTestPortal = null;

		public TestPortalInterceptor(
			IProxyGeneratorProvider proxyGenerator,
			IInterceptorFactory interceptorFactory,
            IModelOperationEngine modelOperationEngine)
			: base(proxyGenerator, interceptorFactory, modelOperationEngine)
		{
            Guard.ThrowIfParamNull( proxyGenerator, "proxyGenerator" );
            Guard.ThrowIfParamNull( interceptorFactory, "interceptorFactory" );

            m_modelOperationEngine = modelOperationEngine;
			m_proxyGenerator = proxyGenerator;
			m_interceptorFactory = interceptorFactory;
		}

		protected override void PerformProceed( IInvocation invocation )
		{
			Type returnType = invocation.Method.ReturnType;
			
			// Contains, not equality, so any method whose name includes this text takes this
			// branch.
			if (invocation.Method.Name.Contains( "GetCandidateTestTyped" ))
			{
                //Handle the candidate outside the model operation as the intermediate return type is needed.
                IModelOperationID operationId = m_modelOperationEngine.GetOperationId();
                // A fresh operation id for each call; a failed result is rethrown through Guard.
                ActionExecutionResults result = m_modelOperationEngine.ExecuteOperation<IInvocationModelProvider, ActionExecutionResults>(
                    operationId, ProceedCall, new InvocationModelProvider( invocation ));
                if (!result.ExecutionSuccessful)
                {
                    Guard.Throw(result.Exception);
                }

                // Captured before wrapping, so the stored candidate is the real target and not the
                // proxy returned to the caller.
                m_candidateTestPortal = invocation.ReturnValue as Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ICtrlTestPortalSetup;

                if (invocation.ReturnValue != null)
				{
					// Later calls on the returned candidate are routed through a new browser
					// interceptor that uses the same operation engine.
					invocation.ReturnValue = m_proxyGenerator.ProxyGenerator.CreateInterfaceProxyWithTargetInterface( 
                        returnType, 
                        invocation.ReturnValue, 
                        m_interceptorFactory.CreateBrowserInterceptor(m_modelOperationEngine) );
				}
			}

            else if (invocation.Method.Name == "CancelCandidateTest" || invocation.Method.Name == "ApplyCandidateTest")
            {
                // A cancel or apply with no candidate fetched beforehand fails here.
                if (m_candidateTestPortal == null)
                {
                    Guard.Throw(new Exception("About to cancel an unkwnow candidate."));
                }

                //Handle the candidate outside the model operation as the intermediate return type is needed.
                IModelOperationID operationId = m_modelOperationEngine.GetOperationId();
                // Replaces whatever the caller passed, usually the proxy, with the stored
                // unwrapped candidate.
                invocation.SetArgumentValue(0, m_candidateTestPortal);
                ActionExecutionResults result = m_modelOperationEngine.ExecuteOperation<IInvocationModelProvider, ActionExecutionResults>(
                    operationId, ProceedCall, new InvocationModelProvider(invocation));
                if (!result.ExecutionSuccessful)
                {
                    Guard.Throw(result.Exception);
                }

                // Cleared once the call completes, so the next cancel or apply needs a new typed
                // fetch.
                m_candidateTestPortal = null;
            }
            //Should not be able to call the non-typed version.
            else if (invocation.Method.Name == "GetCandidateTest")
            {
                Guard.Throw(new InvalidOperationException("Non-generic version of GetCandidateTest cannot be used in the GUI.  Use the Typed version."));
            }
            //Should not be able to call the non-typed version
            else if (invocation.Method.Name == "GetCurrentTestTemplate")
            {
                Guard.Throw(new InvalidOperationException("Non-generic version of GetCurrentTestTemplate cannot be used in the GUI.  Use the Typed version."));
            }
			else
			{
				// All other methods take the BrowserInterceptor path.
				base.PerformProceed( invocation );
			}
		}

        /// <summary>
        /// Adapter handed to the engine as the operation body; it runs the intercepted call itself.
        /// </summary>
        private void ProceedCall(IInvocationModelProvider invocationModelProvider)
        {
            invocationModelProvider.Invocation.Proceed();
        }
	}
}
