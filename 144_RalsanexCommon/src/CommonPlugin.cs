/*
 * Registers the library's shared services in a DryIoc container as singletons. It also adds
 * initializers that DryIoc runs on resolved instances: one for objects with an asynchronous
 * initialization and one for stores.
 */
using DryIoc;
using Easy.MessageHub;
using Ralsanex.Common.Async;
using Ralsanex.Common.Ble;
using Ralsanex.Common.Persistence;
using Ralsanex.Common.Persistence.SQLite;
using Plugin.Permissions.Abstractions;

namespace Ralsanex.Common
{
    public static class CommonPlugin
    {
        public static void Initialize(IContainer container)
        {
            container.RegisterInitializer<IAsyncInitialization>(async (obj, r) => await obj.Initialization);
            container.Register<IConnectionAdapter, ConnectionAdapter>(Reuse.Singleton);
            container.Register<IAdapterLocator, AdapterLocator>(Reuse.Singleton);
            container.Register<IConnectionAdapterLocator, ConnectionAdapterLocator>(Reuse.Singleton);
            container.Register<GeolocationUtil.IGeolocator, GeolocationUtil.Geolocator>(Reuse.Singleton);
            // The static hub instance is registered, so every container set up here shares one hub
            // and its subscriptions.
            container.RegisterInstance<IMessageHub>(MessageHub.Instance, Reuse.Singleton);
            container.Register<ISQLiteProvider, SQLiteProvider>(Reuse.Singleton);
            // Runs Initialize on the thread pool and blocks until it ends, so a store is
            // initialized by the time resolution returns; a failure surfaces as an
            // AggregateException from Wait.
            container.RegisterInitializer<IStore>((obj, r) => System.Threading.Tasks.Task.Run(async () => await obj.Initialize()).Wait());
        }
    }
}
