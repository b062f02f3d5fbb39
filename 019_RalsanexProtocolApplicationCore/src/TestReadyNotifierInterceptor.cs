using Castle.DynamicProxy;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interceptor to a test ready notifier (ITestReadyNotifier): listener registrations go
    /// straight to the target, outside model operations.
    /// </summary>
    public sealed class TestReadyNotifierInterceptor : StandardInterceptor
    {
        public TestReadyNotifierInterceptor(IModelOperationEngine modelOperationEngine)
        {
        }
    }
}
