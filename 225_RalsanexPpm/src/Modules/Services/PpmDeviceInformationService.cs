/*
 * Reads the device-information characteristics and the calibration date from the device over the
 * communication adapter. It writes them onto the session's module and saves that module through
 * the repository. Every public operation ends with a save, so the stored module reflects what was
 * just read or set. Reads are awaited one after another on the same session.
 */
using System;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Opm.Modules.Repositories;
using Ralsanex.Opm.Modules.Services;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.Devices.Communication;
using Ralsanex.Ppm.Services;

namespace Ralsanex.Ppm.Modules.Services
{
    internal class PpmDeviceInformationService : PpmDeviceServiceBase, IDeviceInformationService
    {
        private readonly IModuleRepository _moduleRepo;

        public PpmDeviceInformationService(IPpmSession session, ICommunicationAdapter adapter, IMessageHub hub, IModuleRepository moduleRepo) : base(session, adapter, hub)
        {
            _moduleRepo = moduleRepo;
        }

        /// <summary>
        /// Saves even when GetDeviceInformation returned early, which still persists the freshly
        /// read firmware revision.
        /// </summary>
        public virtual async Task GetAndStoreDeviceInformation()
        {
            await GetDeviceInformation();
            await _moduleRepo.Save(Session.Module);
        }

        private async Task GetDeviceInformation()
        {
            var module = Session.Module;

            // Placed ahead of the Serial check so firmware is refreshed on every call, even after
            // the other fields are known.
            var firmwareRevision = await Adapter.GetValueAsString(Session, PpmGattServices.DEVICE_INFORMATION_SERVICE, PpmGattCharacteristics.FIRMWARE_REVISION);
            module.Firmware = firmwareRevision;

            // The device information gets only read once.
            if (Session.Module.Serial != null) return;

            var modelNumber = await Adapter.GetValueAsString(Session, PpmGattServices.DEVICE_INFORMATION_SERVICE, PpmGattCharacteristics.MODEL_NUMBER);
            module.Model = modelNumber;

            var serialNumber = await Adapter.GetValueAsString(Session, PpmGattServices.DEVICE_INFORMATION_SERVICE, PpmGattCharacteristics.SERIAL_NUMBER);
            module.Serial = serialNumber;

            var manufacturerName = await Adapter.GetValueAsString(Session, PpmGattServices.DEVICE_INFORMATION_SERVICE, PpmGattCharacteristics.MANUFACTURER_NAME);
            module.Manufacturer = manufacturerName;

            var hardwareRevision = await Adapter.GetValueAsString(Session, PpmGattServices.DEVICE_INFORMATION_SERVICE, PpmGattCharacteristics.HARDWARE_REVISION);
            module.Hardware = hardwareRevision;

        }

        public virtual async Task GetAndStoreCalibrationDate()
        {
            var module = Session.Module;
            var byteArray = await Adapter.GetValue(Session, PpmGattServices.PPM_SETTINGS_SERVICE, PpmGattCharacteristics.CALIBRATION_DATE);
            module.CalibrationDate = ToDateTimeOffsetFromUnixTimeByteArray(byteArray);
            await _moduleRepo.Save(Session.Module);
        }

        /// <summary>
        /// Takes the first four bytes as a UInt32 in the machine's byte order, as BitConverter
        /// does. On a little-endian machine, bytes 10 00 00 00 give 16. Fewer than four bytes makes
        /// BitConverter throw ArgumentException. SpecifyKind only relabels the DateTime as Local
        /// without shifting it, so the resulting offset is the local zone's.
        /// </summary>
        private DateTimeOffset ToDateTimeOffsetFromUnixTimeByteArray(byte[] byteArray)
        {
            return new DateTimeOffset(DateTime.SpecifyKind(Common.Conversion.ConversionHelper.ToDateTimeFromUnixTime(BitConverter.ToUInt32(byteArray, 0)), DateTimeKind.Local));
        }

        /// <summary>
        /// The module is stamped with the passed-in value.
        /// </summary>
        public virtual async Task SetAndStoreLastConnectionTimestamp(DateTimeOffset lastConnectionTimestamp)
        {
            Session.Module.LastConnectionTimestamp = lastConnectionTimestamp;
            await _moduleRepo.Save(Session.Module);
        }
    }
}
