/*
 * Registers the MPC module's services in a DryIoc container. Every service is registered with
 * Reuse.Singleton, so the container creates each registration once and then reuses it for every
 * resolve. Call Initialize on the container before resolving any of these interfaces, because
 * resolving an unregistered interface fails.
 */
using DryIoc;
using Ralsanex.Mpc.Instruments;
using Ralsanex.Mpc.Instruments.Database;
using Ralsanex.Mpc.Instruments.Models;
using Ralsanex.Mpc.Instruments.Optical;
using Ralsanex.Mpc.Instruments.Responses;
using Ralsanex.Mpc.Services;
using Ralsanex.Mpc.TestConfigurations.Conversion;
using Ralsanex.Mpc.TestConfigurations.Repositories;
using Ralsanex.Mpc.TestConfigurations.Services;

namespace Ralsanex.Mpc
{
    public static class MpcPlugin
    {
        public static void Initialize(IContainer container)
        {
            // ModelService is registered separately under six interfaces: app setting, device,
            // measure, model service, reference power and test config factories.
            container.Register<IAppSettingFactory, ModelService>(Reuse.Singleton);
            container.Register<IDbService, DbService>(Reuse.Singleton);
            container.Register<IDeviceFactory, ModelService>(Reuse.Singleton);
            container.Register<IInstrumentFactory, InstrumentFactory>(Reuse.Singleton);
            container.Register<IMeasureFactory, ModelService>(Reuse.Singleton);
            container.Register<IModelService, ModelService>(Reuse.Singleton);
            container.Register<IRefPowerFactory, ModelService>(Reuse.Singleton);
            container.Register<IResponseFactory, ResponseFactory>(Reuse.Singleton);
            container.Register<ITestCfgFactory, ModelService>(Reuse.Singleton);
            container.Register<IUnitConverter, UnitConverter>(Reuse.Singleton);
            // These types are named with their namespaces because this file only imports the
            // Measurements namespaces indirectly.
            container.Register<Measurements.Conversion.ICidmConverter, Measurements.Conversion.CidmConverter>(
                Reuse.Singleton);
            container.Register<Measurements.Repositories.IMpcMeasurementRepository,
                Measurements.Repositories.MpcMeasurementRepository>(Reuse.Singleton);
            container.Register<Measurements.Repositories.IMpcMeasurementStore,
                Measurements.Repositories.MpcMeasurementStore>(Reuse.Singleton);
            container.Register<Measurements.IMpcTestAnalyzer, Measurements.MpcTestAnalyzer>(Reuse.Singleton);
            container.Register<IMpcDeviceServiceFactory, MpcDeviceServiceFactory>(Reuse.Singleton);
            container.Register<IMpcTestConfigConverter, MpcTestConfigConverter>(Reuse.Singleton);
            container.Register<IMpcTestConfigRepository, MpcTestConfigRepository>(Reuse.Singleton);
            container.Register<IMpcTestConfigStore, MpcTestConfigStore>(Reuse.Singleton);
        }
    }
}
