/*
 * Registers the plugin's app setting, device, session, job and module services in a DryIoc
 * container. Every registration uses singleton reuse, so one instance of each implementation is
 * shared for the container's lifetime.
 */
using DryIoc;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.Devices.Detection;
using Ralsanex.Opm.Jobs.Repositories;
using Ralsanex.Opm.Modules.Repositories;

namespace Ralsanex.Opm
{
    public static class OpmPlugin
    {
        public static void Initialize(IContainer container)
        {
            // DryIoc resolves dependencies when they are requested, not when they are registered.
            // Repositories that take their store, such as ModuleRepository taking IModuleStore,
            // therefore work whatever order these lines are in.
            container.Register<IAppSettingRepository, AppSettingRepository>(Reuse.Singleton);
            container.Register<IAppSettingStore, AppSettingStore>(Reuse.Singleton);

            container.Register<IDeviceConnectionService, DeviceConnectionService>(Reuse.Singleton);
            container.Register<IDeviceDiscoveryService, DeviceDiscoveryService>(Reuse.Singleton);
            container.Register<IDeviceRepository, DeviceRepository>(Reuse.Singleton);

            container.Register<INearbyDeviceFactory, NearbyDeviceFactory>(Reuse.Singleton);
            container.Register<ISessionManager, SessionManager>(Reuse.Singleton);

            container.Register<IJobRepository, JobRepository>(Reuse.Singleton);
            container.Register<IJobStore, JobStore>(Reuse.Singleton);

            container.Register<IModuleRepository, ModuleRepository>(Reuse.Singleton);
            container.Register<IModuleStore, ModuleStore>(Reuse.Singleton);
        }
    }
}
