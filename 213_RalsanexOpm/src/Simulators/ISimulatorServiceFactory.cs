/*
 * Creates a Plugin.BLE IService for a given SimulatorDevice, with one method each for device
 * information, live measurements, measurements, settings and test configuration.
 */
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Opm.Simulators
{
    public interface ISimulatorServiceFactory
    {
        IService CreateDeviceInformationService(SimulatorDevice device);
        IService CreateLiveMeasurementService(SimulatorDevice device);
        IService CreateMeasurementService(SimulatorDevice device);
        IService CreateSettingsService(SimulatorDevice device);
        IService CreateTestConfigService(SimulatorDevice device);
    }
}
