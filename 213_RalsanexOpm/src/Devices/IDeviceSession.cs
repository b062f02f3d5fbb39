using System;
using Ralsanex.Opm.LiveMeasurements.Services;
using Ralsanex.Opm.Measurements.Services;
using Ralsanex.Opm.Modules;
using Ralsanex.Opm.Modules.Services;
using Ralsanex.Opm.Settings.Services;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Opm.Devices
{
    /// <summary>
    /// The services of one connected meter.
    /// </summary>
    public interface IDeviceSession : IDisposable
    {
        Module Module { get; }
        IOpmDevice Device { get; }
        IDevice BleDevice { get; }
        IDeviceInformationService DeviceInformationService { get; }
        ILiveMeasurementService LiveMeasurementService { get; }
        IMeasurementService MeasurementService { get; }
        ISettingsService SettingsService { get; }
    }
}
