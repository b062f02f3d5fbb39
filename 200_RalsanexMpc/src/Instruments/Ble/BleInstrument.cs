/*
 * Wraps a Plugin.BLE device as an Instrument whose ID is the device Guid. StartComm finds a fixed
 * GATT service on the device, gets a fixed characteristic from it and passes that characteristic,
 * wrapped in a BleCommunicationService, to the base class's StartInstrument. The _commStarted flag
 * stops a second start. GetDisplayID turns the device id string into colon-separated uppercase
 * byte pairs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Plugin.BLE.Abstractions.Contracts;

using Ralsanex.Mpc.Instruments.Models;
using Ralsanex.Mpc.Instruments.Database;

namespace Ralsanex.Mpc.Instruments.Ble
{
    public class BleInstrument : Instrument
    {
        #region fields
        private Plugin.BLE.Abstractions.Contracts.IDevice _device;
        #endregion

        #region constructor
        public BleInstrument(Plugin.BLE.Abstractions.Contracts.IDevice device, IDbService dbSvc, IModelService modelSvc) :
            base(InstrumentType.Ble, dbSvc, modelSvc)
        {
            _device = device;
        }
        #endregion

        #region base overrides

        public override string ID { get { return _device.Id.ToString(); } }

        public async override Task StartComm()
        {
            // State is set on every call, including calls that the guard below then skips.
            State = InstrumentState.Preparing;

            // Guards against starting twice; the flag is set before the awaits and cleared again
            // when the lookup fails, so a later call can retry.
            if(!_commStarted)
            {
                _commStarted = true;
                ICharacteristic characteristic = null;
                try
                {
                    var svc = await _device.GetServiceAsync(ChannelServiceGuid);
                    // A missing service leaves characteristic null, so control reaches the else
                    // branch below.
                    if (svc != null)
                    {
                        characteristic = await svc.GetCharacteristicAsync(ChannelCharacteristicGuid);
                    }
                }
                catch
                {
                    _commStarted = false;
                    // A bare throw rethrows the original exception with its stack trace after the
                    // flag is cleared.
                    throw;
                }
                if (characteristic != null)
                {
                    await StartInstrument(new BleCommunicationService(characteristic));
                }
                else
                {
                    _commStarted = false;
                }
            }
        }

        protected override string GetDisplayID(String id)
        {
            // If there is no '-', LastIndexOf gives -1, so the whole id is used.
            string lastPart = id.Substring(id.LastIndexOf('-') + 1);
            // Length / 2 truncates, so an odd trailing character is dropped; for example
            // "…-a1b2c3d4e5f6" becomes "A1:B2:C3:D4:E5:F6".
            var split = Enumerable.Range(0, lastPart.Length / 2).Select(i => lastPart.Substring(i * 2, 2));
            return string.Join(":", split).ToUpperInvariant();
        }
        #endregion
        #region fields
        private bool _commStarted;

        /// <summary>
        /// Fixed Guids that StartComm looks up on the device.
        /// </summary>
        private static Guid ChannelServiceGuid = new Guid("0bd51666-e7cb-469b-8e4d-2742f1ba77cc");
        private static Guid ChannelCharacteristicGuid = new Guid("e7add780-b042-4876-aae1-112855353cc1");
        #endregion        
    }
}
