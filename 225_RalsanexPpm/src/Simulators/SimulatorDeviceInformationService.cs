/*
 * Builds a device information service by adding five read-only characteristics with fixed UTF-8
 * text values to the base class's _chars list in Init. Because the class lists IService again,
 * interface mapping is redone, so IService callers see the Id and Name declared here rather than
 * the base ones.
 */
using Ralsanex.Opm.Simulators;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Exceptions;
using System;
using Ralsanex.Ppm.Services;

namespace Ralsanex.Ppm.Simulators
{
    internal class SimulatorDeviceInformationService : SimulatorService, IService, IDisposable
    {
        public SimulatorDeviceInformationService(SimulatorDevice sim)
            : base(sim)
        { }

        public new Guid Id => PpmGattServices.DEVICE_INFORMATION_SERVICE;

        public new string Name => "Device Information Service";

        protected override void Init()
        {
            // No read, write or notify delegates are given, so ReadAsync returns the encoded text
            // and StartUpdatesAsync only sets the notifying flag; passing this makes each
            // characteristic report this service.
            _chars.Add(new SimulatorCharacteristic(
                PpmGattCharacteristics.SERIAL_NUMBER,
                "UUID1", "Serial Number", "12345678",
                true, false, false, this,
                null, null, null
                ));

            _chars.Add(new SimulatorCharacteristic(
                PpmGattCharacteristics.FIRMWARE_REVISION,
                "UUID2", "Firmware Revision", "0.1-FSimulator",
                true, false, false, this,
                null, null, null
                ));

            _chars.Add(new SimulatorCharacteristic(
                PpmGattCharacteristics.HARDWARE_REVISION,
                "UUID3", "Hardware Revision", "0.1-HSimulator",
                true, false, false, this,
                null, null, null
                ));

            _chars.Add(new SimulatorCharacteristic(
                PpmGattCharacteristics.MANUFACTURER_NAME,
                "UUID4", "Manufacturer Name", "Dorlerex Inc.",
                true, false, false, this,
                null, null, null
                ));

            _chars.Add(new SimulatorCharacteristic(
                PpmGattCharacteristics.MODEL_NUMBER,
                "UUID5", "Model Number", "PPM-350D-SIM",
                true, false, false, this,
                null, null, null
                ));

        }
    }
}
