/*
 * Chooses the session type for a device by its runtime class. A PpmDevice gets a PpmSession built
 * with the PPM service factory. An MpcDevice gets an MpcSession that also takes the instrument
 * factory. Both sessions share the same module repository and receive the BLE device handle as
 * passed in.
 */
using Ralsanex.Mpc.Devices;
using Ralsanex.Opm.Devices;
using Ralsanex.Ppm.Devices;
using Ralsanex.Opm.Modules.Repositories;
using Ralsanex.Ppm.Services;
using Ralsanex.Mpc.Services;
using Ralsanex.Mpc.Instruments;
using System;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Opm.MobileApp.Models.Devices
{
    internal class DeviceSessionFactory : IDeviceSessionFactory
    {
        private readonly IModuleRepository _moduleRepository;
        private readonly IPpmDeviceServiceFactory _ppmDeviceServiceFactory;
        private readonly IMpcDeviceServiceFactory _mpcDeviceServiceFactory;
        private readonly IInstrumentFactory _instrumentFactory;

        public DeviceSessionFactory(IModuleRepository moduleRepository, IPpmDeviceServiceFactory ppmDeviceServiceFactory, IMpcDeviceServiceFactory mpcDeviceServiceFactory, IInstrumentFactory instrumentFactory)
        {
            _moduleRepository = moduleRepository;
            _ppmDeviceServiceFactory = ppmDeviceServiceFactory;
            _mpcDeviceServiceFactory = mpcDeviceServiceFactory;
            _instrumentFactory = instrumentFactory;
        }

        public IDeviceSession Create(IOpmDevice device, IDevice bleDevice)
        {
            switch (device)
            {
                case PpmDevice ppmDevice:
                    return new PpmSession(ppmDevice, bleDevice, _moduleRepository, _ppmDeviceServiceFactory);
                case MpcDevice mpcDevice:
                    return new MpcSession(mpcDevice, bleDevice, _moduleRepository, _mpcDeviceServiceFactory, _instrumentFactory);
                default:
                    // Any other IOpmDevice lands here, and so does null. A simulator device gets a
                    // session only if its class derives from PpmDevice or MpcDevice.
                    throw new ArgumentException("The type is not supported.", nameof(device));
            }
        }
    }
}
