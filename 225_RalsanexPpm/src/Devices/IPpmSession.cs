/*
 * Describes a device session that also raises property-change events and supports asynchronous
 * initialization. It exposes its Mtu, its connection priority and the test configuration and
 * measurement services bound to it.
 */
using Ralsanex.Common.Async;
using Ralsanex.Opm.Devices;
using Plugin.BLE.Abstractions;
using System.ComponentModel;
using Ralsanex.Ppm.Measurements.Services;
using Ralsanex.Ppm.TestConfigurations.Services;

namespace Ralsanex.Ppm.Devices
{
    public interface IPpmSession : IDeviceSession, INotifyPropertyChanged, IAsyncInitialization
    {
        int Mtu { get; }

        ConnectionInterval ConnectionPriority { get; }

        IPpmTestConfigService TestConfigService { get; }

        IPpmMeasurementService PpmMeasurementService { get; }
    }
}
