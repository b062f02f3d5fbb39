using Castle.DynamicProxy;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interceptor to a test template (ICtrlTestTemplateSetup): its calls run through model
    /// operations and the browsers it returns are wrapped, as BrowserInterceptor does.
    /// </summary>
    public sealed class TestTemplateInterceptor : BrowserInterceptor
    {
        public TestTemplateInterceptor(IProxyGeneratorProvider proxyGenerator, IInterceptorFactory interceptorFactory, IModelOperationEngine modelOperationEngine)
            : base(proxyGenerator, interceptorFactory, modelOperationEngine)
        {
        }

        /// <summary>
        /// The candidate handed back to cancel or apply is the client's proxy of the template the instrument gave:
        /// the instrument takes its own object, as TestPortalInterceptor hands back the portal's candidate.
        /// </summary>
        protected override void PerformProceed(IInvocation invocation)
        {
            IProxyTargetAccessor candidate = invocation.Arguments.Length > 0 ? invocation.Arguments[0] as IProxyTargetAccessor : null;
            if (candidate != null && (invocation.Method.Name == "CancelCandidateTest" || invocation.Method.Name == "ApplyCandidateTest"))
            {
                invocation.SetArgumentValue(0, candidate.DynProxyGetTarget());
            }
            base.PerformProceed(invocation);
        }
    }
}
