/*
 * Wraps each public operation of PpmDeviceInformationService in ExecuteAndHandleException,
 * inherited from PpmDeviceServiceBase, and leaves the reading and saving logic to the base class.
 * Because the base methods are virtual, callers holding the base type also get the wrapped
 * behaviour.
 */
using System;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Opm.Modules.Repositories;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.Devices.Communication;

namespace Ralsanex.Ppm.Modules.Services
{
    internal class SafePpmDeviceInformationService : PpmDeviceInformationService
    {
        public SafePpmDeviceInformationService(IPpmSession session, ICommunicationAdapter adapter, IMessageHub hub, IModuleRepository moduleRepo) : base(session, adapter, hub, moduleRepo)
        {
        }

        public override async Task GetAndStoreDeviceInformation()
        {
            // The private GetDeviceInformation runs inside this call, so its adapter reads are
            // covered by the same wrapper.
            await ExecuteAndHandleException(async () => { await base.GetAndStoreDeviceInformation(); });
        }

        public override async Task GetAndStoreCalibrationDate()
        {
            await ExecuteAndHandleException(async () => { await base.GetAndStoreCalibrationDate(); });
        }

        public override async Task SetAndStoreLastConnectionTimestamp(DateTimeOffset lastConnectionTimestamp)
        {
            await ExecuteAndHandleException(async () => { await base.SetAndStoreLastConnectionTimestamp(lastConnectionTimestamp); });
        }
    }
}
