/*
 * Model provider that exposes a Castle DynamicProxy IInvocation, the intercepted call, as its
 * model.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Castle.DynamicProxy;

namespace Ralsanex.Protocol.Application.Core
{
    public interface IInvocationModelProvider
        : IModelProvider
    {
        IInvocation Invocation { get; }
    }
}
