/*
 * Wraps each discovered BLE device in a new BleInstrument, passing on the database and model
 * services given at construction, so every instrument from one factory shares the same two service
 * instances.
 */
using Ralsanex.Mpc.Instruments.Ble;
using Ralsanex.Mpc.Instruments.Database;
using Ralsanex.Mpc.Instruments.Models;
using Plugin.BLE.Abstractions.Contracts;
using IDevice = Plugin.BLE.Abstractions.Contracts.IDevice;

namespace Ralsanex.Mpc.Instruments
{
    /// <summary>
    /// Creates instruments for BLE devices
    /// </summary>
    class InstrumentFactory : IInstrumentFactory
    {
        private readonly IDbService _dbSvc;
        private readonly IModelService _modelSvc;

        public InstrumentFactory(IDbService dbSvc, IModelService modelSvc)
        {
            _dbSvc = dbSvc;
            _modelSvc = modelSvc;
        }

        public IInstrument CreateInstrument(IDevice device)
            => new BleInstrument(device, _dbSvc, _modelSvc);
    }
}
