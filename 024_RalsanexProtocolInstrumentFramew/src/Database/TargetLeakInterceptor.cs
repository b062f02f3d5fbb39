/*
 * Swaps a returned raw target for its proxy, so methods returning 'this' keep callers going
 * through the interceptors.
 */
using Castle.DynamicProxy;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public class TargetLeakInterceptor : StandardInterceptor
    {
        protected override void PerformProceed(IInvocation invocation)
        {
            base.PerformProceed(invocation);
            if (invocation.ReturnValue == invocation.InvocationTarget)
            {
                invocation.ReturnValue = invocation.Proxy;
            }
        }
    }
}
