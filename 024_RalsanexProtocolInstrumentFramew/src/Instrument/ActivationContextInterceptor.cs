using Castle.DynamicProxy;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.Framework.Instrument
{
    /// <summary>
    /// Interceptor of a COM object: each call runs with the activation context active, and the
    /// COM interfaces it hands back are wrapped the same way, so calls on them run in the context
    /// too, and the wrapped COM objects it is handed are unwrapped. The wrapper also answers
    /// IComObjectProvider with the COM object itself.
    /// </summary>
    public class ActivationContextInterceptor : IInterceptor
    {
        private readonly IProxyFactory m_proxyFactory;
        private readonly IActivationContext m_activationContext;
        private readonly object m_comObject;

        public ActivationContextInterceptor(IProxyFactory proxyFactory, IActivationContext activationContext, object comObject)
        {
            m_proxyFactory = proxyFactory;
            m_activationContext = activationContext;
            m_comObject = comObject;
        }

        public void Intercept(IInvocation invocation)
        {
            if (invocation.Method.DeclaringType == typeof(IComObjectProvider))
            {
                invocation.ReturnValue = m_comObject;
                return;
            }

            // A COM object handed back in is given to the COM object as itself, not as its wrapper.
            for (int i = 0; i < invocation.Arguments.Length; i++)
            {
                IComObjectProvider wrapped = invocation.Arguments[i] as IComObjectProvider;
                if (wrapped != null)
                {
                    invocation.SetArgumentValue(i, wrapped.GetComObject());
                }
            }

            m_activationContext.Activate();
            try
            {
                invocation.Proceed();
            }
            finally
            {
                m_activationContext.Deactivate();
            }

            object returnValue = invocation.ReturnValue;
            System.Type returnType = invocation.Method.ReturnType;
            if (returnValue != null && returnType.IsInterface && returnType.IsImport)
            {
                invocation.ReturnValue = m_proxyFactory.CreateComObjectInterceptors(returnType, returnValue,
                    new ActivationContextInterceptor(m_proxyFactory, m_activationContext, returnValue));
            }
        }
    }
}
