/*
 * Wraps a Castle DynamicProxy intercepted invocation so it can be passed on as an
 * IInvocationModelProvider.
 */
using Castle.DynamicProxy;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Application.Core
{
    class InvocationModelProvider : IInvocationModelProvider 
    {              
        public InvocationModelProvider(IInvocation invocation)
        {
            // Rejecting null here means Invocation is never null once constructed.
            Guard.ThrowIfParamNull(invocation,"invocation");
            Invocation = invocation;
        }

        #region IInvocationModelProvider Members

        public IInvocation Invocation { get; private set;}
        #endregion
    }
}
