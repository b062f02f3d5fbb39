/*
 * Reads revision info from the session's instrument, writes firmware, model and serial onto the
 * session's module, and saves that module through the repository. The last connection time is
 * likewise set on the same module and saved. Every change goes to the module the session holds, so
 * each save persists whatever that shared object currently contains.
 */
using System;
using System.Threading.Tasks;

using Ralsanex.Mpc.Devices;
using Ralsanex.Mpc.Instruments.Optical;
using Ralsanex.Mpc.Services;
using Ralsanex.Opm.Modules.Repositories;
using Ralsanex.Opm.Modules.Services;

namespace Ralsanex.Mpc.Modules.Services
{
    class MpcDeviceInformationService : MpcDeviceServiceBase, IDeviceInformationService
    {
        private readonly IModuleRepository _moduleRepository;

        public MpcDeviceInformationService(IMpcSession session, IModuleRepository moduleRepository) : base(session)
        {
            _moduleRepository = moduleRepository;
        }

        public async Task GetAndStoreDeviceInformation()
        {
            // The module must be filled in before the save below, or stale values would be
            // persisted.
            await GetDeviceInformation();
            await _moduleRepository.Save(Session.Module);
        }

        private async Task GetDeviceInformation()
        {
            var revisionInfo = await Session.Instrument.GetRevisionInfo();
            Session.Module.Firmware = revisionInfo.RevisionNumber.ToString();

            // A high-power detector maps to GeX and any other to InGaAs, and the model name is
            // derived from that kind.
            var detectorKind = revisionInfo.HighPowerDetector ? DetectorKind.GeX : DetectorKind.InGaAs;
            Session.Module.Model = detectorKind.GetMpc100ModelName();

            // The serial is the part of the device id after the last dash.
            Session.Module.Serial = Session.Device.Id.Substring(Session.Device.Id.LastIndexOf('-') + 1).ToUpperInvariant();
        }

        public Task GetAndStoreCalibrationDate()
        {
            return Task.CompletedTask;
        }

        public async Task SetAndStoreLastConnectionTimestamp(DateTimeOffset lastConnectionTimestamp)
        {
            // The module is stamped with the passed-in value.
            Session.Module.LastConnectionTimestamp = lastConnectionTimestamp;
            await _moduleRepository.Save(Session.Module);
        }
    }
}
