using System.Collections.Generic;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.GeolocationUtil;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.Modules.Repositories;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.Devices.Communication;
using Ralsanex.Ppm.Measurements.Repositories;
using Ralsanex.Ppm.Serialization;

namespace Ralsanex.Ppm.Measurements.Services
{
    /// <summary>
    /// Runs the calls one at a time; a CommunicationException publishes CommunicationFailed
    /// instead of throwing.
    /// </summary>
    internal class SafePpmMeasurementService : PpmMeasurementService
    {
        public SafePpmMeasurementService(IPpmSession session, ICommunicationAdapter adapter, IMessageHub hub,
            IPpmBinarySerializer serializer, IPpmMeasurementRepository measurementRepository,
            IModuleRepository moduleRepository, IAppSettingRepository appSettingRepository, IGeolocator geolocator,
            IPpmTestAnalyzer testAnalyzer)
            : base(session, adapter, hub, serializer, measurementRepository, moduleRepository, appSettingRepository, geolocator, testAnalyzer)
        {
        }

        public override async Task DownloadAndStoreAll()
        {
            await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.DownloadAndStoreAll()));
        }

        public override async Task DownloadAndStoreNew()
        {
            await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.DownloadAndStoreNew()));
        }

        public override async Task DeleteAll()
        {
            await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.DeleteAll()));
        }

        public override async Task SetCurrentReference(List<WavelengthMeasurement> wavelengthMeasurements)
        {
            await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.SetCurrentReference(wavelengthMeasurements)));
        }

        public override async Task TakeReference()
        {
            await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.TakeReference()));
        }

        public override async Task TakeMeasurement()
        {
            await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.TakeMeasurement()));
        }

        public override async Task<MeasurementStats> GetMeasurementStats()
        {
            return await LockAndExecute(async () => await ExecuteAndHandleException(async () => await base.GetMeasurementStats(), new MeasurementStats()));
        }
    }
}
