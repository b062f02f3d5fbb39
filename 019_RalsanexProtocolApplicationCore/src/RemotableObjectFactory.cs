/*
 * Wraps an object in a Castle DynamicProxy class proxy that derives from MarshalByRefObject and
 * implements TInterface. The real object is added as a mixin, so interface calls are forwarded to
 * it.
 */
using Castle.DynamicProxy;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using System;

namespace Ralsanex.Protocol.Application.Core
{
    public class RemotableObjectFactory : IRemotableObjectFactory{
        #region properties

        private ProxyGenerator ProxyGenerator { get; set; }

        #endregion properties

        #region constructors

        public RemotableObjectFactory()
        {
            // One generator is kept for the factory's lifetime so it can reuse proxy types it has
            // already generated.
            ProxyGenerator = new ProxyGenerator();
        }

        #endregion constructors

        #region methods

        public TInterface CreateRemotableObjectForTarget<TInterface>(TInterface realObject)
        {
            ProxyGenerationOptions options = new ProxyGenerationOptions();
            options.AddMixinInstance(realObject);
            return (TInterface)ProxyGenerator.CreateClassProxy(typeof(MarshalByRefObject), new Type[] {typeof(TInterface)}, options, null);
        }

        #endregion methods
    }
}
