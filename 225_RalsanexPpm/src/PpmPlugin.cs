using DryIoc;
using Ralsanex.Opm.Settings;
using Ralsanex.Opm.Simulators;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.TestConfigurations;
using Ralsanex.Ppm.Devices.Communication;
using Ralsanex.Ppm.Measurements;
using Ralsanex.Ppm.Measurements.JsonConversion;
using Ralsanex.Ppm.Measurements.Repositories;
using Ralsanex.Ppm.Measurements.Serialization;
using Ralsanex.Ppm.Serialization;
using Ralsanex.Ppm.Services;
using Ralsanex.Ppm.Settings.Serialization;
using Ralsanex.Ppm.Simulators;
using Ralsanex.Ppm.TestConfigurations;
using Ralsanex.Ppm.TestConfigurations.Conversion;
using Ralsanex.Ppm.TestConfigurations.Repositories;
using Ralsanex.Ppm.TestConfigurations.Serialization;
using System;

namespace Ralsanex.Ppm
{
    public static class PpmPlugin
    {
        /// <summary>
        /// Registers the PPM services as singletons, with one binary strategy per type the meter
        /// exchanges, and the PPM simulator. Call it once per container before resolving them.
        /// </summary>
        public static void Initialize(IContainer container)
        {
            container.Register<ICommunicationAdapter, SafeCommunicationAdapter>(Reuse.Singleton);
            container.Register<IPpmDeviceServiceFactory, PpmDeviceServiceFactory>(Reuse.Singleton);
            container.Register<IPpmBinarySerializer, PpmBinarySerializer>(Reuse.Singleton);
            container.Register<ISerializationStrategyFactory, SerializationStrategyFactory>(Reuse.Singleton);

            container.Register<ISerializationStrategy<Guid>, GuidSerializationStrategy>(Reuse.Singleton);
            container.Register<ISerializationStrategy<ModuleSettings>, ModuleSettingsSerializationStrategy>(Reuse.Singleton);
            container.Register<ISerializationStrategy<NetworkSettings>, NetworkSettingsSerializationStrategy>(Reuse.Singleton);
            container.Register<ISerializationStrategy<TestConfigStats>, TestConfigStatsSerializationStategy>(Reuse.Singleton);
            container.Register<ISerializationStrategy<PpmThresholdsDataModel>, ChannelConfigSerializationStrategy>(Reuse.Singleton);
            container.Register<ISerializationStrategy<LayerConfigDataModel>, LayerConfigSerializationStrategy>(Reuse.Singleton);
            container.Register<ISerializationStrategy<PpmTestConfigDataModel>, TestConfigSerializationStrategy>(Reuse.Singleton);
            container.Register<ISerializationStrategy<MeasurementStats>, MeasurementStatsSerializationStrategy>(Reuse.Singleton);
            container.Register<ISerializationStrategy<WavelengthMeasurement>, WavelengthMeasurementSerializationStrategy>(Reuse.Singleton);
            container.Register<ISerializationStrategy<ChannelMeasurement>, ChannelMeasurementSerializationStrategy>(Reuse.Singleton);
            container.Register<ISerializationStrategy<PonMeasurement>, PonMeasurementSerializationStrategy>(Reuse.Singleton);
            container.Register<ISerializationStrategy<PpmDeviceMeasurement>, MeasurementSerializationStrategy>(Reuse.Singleton);
            container.Register<ISerializationStrategy<LiveMeasurements.PpmLiveMeasurement>, LiveMeasurements.Serialization.PpmLiveMeasurementSerializationStrategy>(Reuse.Singleton);

            container.Register<IPpmTestAnalyzer, PpmTestAnalyzer>(Reuse.Singleton);
            container.Register<IPpmMeasurementRepository, PpmMeasurementRepository>(Reuse.Singleton);
            container.Register<IPpmMeasurementStore, PpmMeasurementStore>(Reuse.Singleton);
            container.Register<IJsonConverter, JsonConverter>(Reuse.Singleton);

            container.Register<IPpmTestConfigConverter, PpmTestConfigConverter>(Reuse.Singleton);
            container.Register<ILayerConfigConverter, LayerConfigConverter>(Reuse.Singleton);
            container.Register<IPpmTestConfigRepository, PpmTestConfigRepository>(Reuse.Singleton);
            container.Register<IPpmTestConfigStore, PpmTestConfigStore>(Reuse.Singleton);

            container.Register<ISimulatorServiceFactory, SimulatorServiceFactory>(Reuse.Singleton);
        }
    }
}
