/*
 * Holds one process-wide DryIoc container, created lazily on first access, and tears it down so
 * the next access builds a fresh one.
 */
using DryIoc;
using Easy.MessageHub;

namespace Ralsanex.Common.Ioc
{
    public static class IocManager
    {
        public static IContainer Container => _container ??
                                              (_container = new Container(Rules.Default
                                                  .WithConcreteTypeDynamicRegistrations()
                                                  .WithoutThrowOnRegisteringDisposableTransient()));

        private static Container _container;

        public static void Reset()
        {
            if (_container != null)
            {
                // The hub may be the static instance that CommonPlugin registers, which outlives
                // the container, so its subscriptions are cleared explicitly.
                if (_container.IsRegistered<IMessageHub>())
                    _container.Resolve<IMessageHub>().ClearSubscriptions();

                _container.Dispose();
            }

            _container = null;
        }
    }

}
