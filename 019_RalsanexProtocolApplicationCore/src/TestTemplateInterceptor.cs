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
    }
}
