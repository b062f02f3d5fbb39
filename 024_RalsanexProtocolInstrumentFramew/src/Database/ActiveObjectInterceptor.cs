using Castle.DynamicProxy;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Refuses calls on a controller that is not activated (its test application left the test),
    /// except those that activate or deactivate it.
    /// </summary>
    public class ActiveObjectInterceptor : StandardInterceptor
    {
        protected override void PerformProceed(IInvocation invocation)
        {
            IActivationAware activationAware = invocation.InvocationTarget as IActivationAware;
            if (activationAware != null && !activationAware.IsActivated &&
                invocation.Method.DeclaringType != typeof(IActivationAware) &&
                invocation.Method.Name != "get_IsActivated" && invocation.Method.Name != "set_IsActivated")
            {
                Guard.Throw(new NonFatalInvalidOperationException("The object is not active"));
            }

            base.PerformProceed(invocation);
        }
    }
}
