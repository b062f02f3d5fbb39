/*
 * Builds the app's device objects from either a stored DeviceInfo or a scanned BLE device, mapping
 * each one to PpmDevice, PpmSimulatorDevice or MpcDevice. Both paths call the connection adapter
 * locator once for each device created. Only the simulator also receives the simulator service
 * factory and the message hub. Unknown types or names end in a plain Exception.
 */
using Ralsanex.Mpc.Devices;
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Ppm.Devices;
using Ralsanex.Opm.Simulators;
using System;
using Ralsanex.Common.Ble;
using Plugin.BLE.Abstractions.Contracts;
using Easy.MessageHub;

namespace Ralsanex.Opm.MobileApp.Models.Devices
{
    internal class OpmDeviceFactory : IOpmDeviceFactory
    {
        private const string PpmSimulatorNameStart = "PPM-350D-SIMULATOR";
        private const string PpmNameStart = "PPM-350D";
        private const string MpcNameStart = "MPM-100";

        private readonly ISimulatorServiceFactory _simulatorServiceFactory;
        private readonly IMessageHub _messageHub;
        private readonly IConnectionAdapterLocator _connectionAdapterLocator;

        public OpmDeviceFactory(
            ISimulatorServiceFactory simulatorServiceFactory,
            IMessageHub messageHub,
            IConnectionAdapterLocator connectionAdapterLocator)
        {
            _simulatorServiceFactory = simulatorServiceFactory;
            _messageHub = messageHub;
            _connectionAdapterLocator = connectionAdapterLocator;
        }

        public IOpmDevice CreateOpmDevice(DeviceInfo deviceInfo)
        {
            if (deviceInfo.DeviceType == DeviceType.Ppm)
            {
                return new PpmDevice(deviceInfo.Id, deviceInfo.Name, _connectionAdapterLocator.Locate());
            }
            if (deviceInfo.DeviceType == DeviceType.PpmSimulator)
            {
                return new PpmSimulatorDevice(deviceInfo.Id, deviceInfo.Name, _connectionAdapterLocator.Locate(), _simulatorServiceFactory, _messageHub);
            }

            if (deviceInfo.DeviceType == DeviceType.Mpc)
            {
                return new MpcDevice(deviceInfo.Id, deviceInfo.Name, _connectionAdapterLocator.Locate());
            }

            throw new Exception("Unsupported device type.");
        }

        public IOpmDevice CreateOpmDevice(IDevice bleDevice)
        {
            // The BLE identifier becomes the device's string Id, which fills the same place that
            // DeviceInfo.Id fills in the other overload.
            string id = bleDevice.Id.ToString();

            // Names are upper-cased before the prefix test, so matching ignores case. The
            // simulator prefix must be tested first: a name such as "PPM-350D-SIMULATOR-1" also
            // starts with "PPM-350D" and would otherwise become a real PpmDevice.
            if (bleDevice.Name.ToUpper().StartsWith(PpmSimulatorNameStart))
            {
                return new PpmSimulatorDevice(id, bleDevice.Name, _connectionAdapterLocator.Locate(), _simulatorServiceFactory, _messageHub);
            }
            if (bleDevice.Name.ToUpper().StartsWith(PpmNameStart))
            {
                return new PpmDevice(id, bleDevice.Name, _connectionAdapterLocator.Locate());
            }

            if (bleDevice.Name.ToUpper().StartsWith(MpcNameStart))
            {
                return new MpcDevice(id, bleDevice.Name, _connectionAdapterLocator.Locate());
            }

            // A null Name throws NullReferenceException at the first ToUpper, before this point is
            // reached.
            throw new Exception("Unsupported device type.");
        }
    }
}
