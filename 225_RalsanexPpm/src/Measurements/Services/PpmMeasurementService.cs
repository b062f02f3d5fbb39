using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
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
using Ralsanex.Ppm.Services;

namespace Ralsanex.Ppm.Measurements.Services
{
    /// <summary>
    /// Measurements are taken and kept on the meter; this service asks for them over the
    /// command/length/data characteristics, grades them and stores them locally.
    /// </summary>
    internal class PpmMeasurementService : PpmDeviceServiceBase, IPpmMeasurementService
    {
        public enum MeasurementLECommand : byte
        {
            DOWNLOAD_ALL = 0x01,
            DOWNLOAD_NEXT = 0x02,
            GET_REFERENCE = 0x03,
            SET_REFERENCE = 0x04,
            DELETE_ALL = 0x05,
        }

        /// <summary>
        /// Values written to the take-measurement characteristic.
        /// </summary>
        private const byte TakeReferenceValue = 1;
        private const byte TakeMeasurementValue = 2;

        private static readonly TimeSpan GeolocationMaximumTime = TimeSpan.FromMinutes(5);
        private static readonly TimeSpan GeolocationTimeout = TimeSpan.FromSeconds(10);

        private readonly IPpmBinarySerializer _serializer;
        private readonly IPpmMeasurementRepository _measurementRepository;
        private readonly IModuleRepository _moduleRepository;
        private readonly IAppSettingRepository _appSettingRepository;
        private readonly IGeolocator _geolocator;
        private readonly IPpmTestAnalyzer _testAnalyzer;

        public PpmMeasurementService(IPpmSession session, ICommunicationAdapter adapter, IMessageHub hub,
            IPpmBinarySerializer serializer, IPpmMeasurementRepository measurementRepository,
            IModuleRepository moduleRepository, IAppSettingRepository appSettingRepository, IGeolocator geolocator,
            IPpmTestAnalyzer testAnalyzer)
            : base(session, adapter, hub)
        {
            _serializer = serializer;
            _measurementRepository = measurementRepository;
            _moduleRepository = moduleRepository;
            _appSettingRepository = appSettingRepository;
            _geolocator = geolocator;
            _testAnalyzer = testAnalyzer;
        }

        public virtual async Task DownloadAndStoreAll()
        {
            var result = await GetBytesFromDevice(MeasurementLECommand.DOWNLOAD_ALL);
            foreach (var deviceMeasurement in _serializer.DeserializeCollection<PpmDeviceMeasurement>(result.Data, result.Version))
            {
                await _measurementRepository.Save(await CreateMeasurement(deviceMeasurement));
            }
        }

        /// <summary>
        /// Asks for the oldest not yet downloaded measurement once for each new one the meter
        /// counts.
        /// </summary>
        public virtual async Task DownloadAndStoreNew()
        {
            // Read here rather than through the overridable GetMeasurementStats, which a locking
            // override would enter again while this call holds its lock.
            var stats = _serializer.Deserialize<MeasurementStats>(await Adapter.GetValue(Session, PpmGattServices.PPM_MEASUREMENT_SERVICE, PpmGattCharacteristics.MEASUREMENT_STATS));
            for (var i = 0; i < stats.NewMeasurementCount; i++)
            {
                var result = await GetBytesFromDevice(MeasurementLECommand.DOWNLOAD_NEXT);
                var deviceMeasurement = _serializer.Deserialize<PpmDeviceMeasurement>(result.Data, result.Version);
                await _measurementRepository.Save(await CreateMeasurement(deviceMeasurement));
            }
        }

        public virtual async Task DeleteAll()
        {
            await Adapter.SendBytesToDevice(Session, PpmGattServices.PPM_MEASUREMENT_SERVICE,
                PpmGattCharacteristics.MEASUREMENT_COMMAND, PpmGattCharacteristics.MEASUREMENT_LENGTH,
                PpmGattCharacteristics.MEASUREMENT_DATA, (byte)MeasurementLECommand.DELETE_ALL, new byte[] { 1 });
        }

        public virtual async Task SetCurrentReference(List<WavelengthMeasurement> wavelengthMeasurements)
        {
            await Adapter.SendBytesToDevice(Session, PpmGattServices.PPM_MEASUREMENT_SERVICE,
                PpmGattCharacteristics.MEASUREMENT_COMMAND, PpmGattCharacteristics.MEASUREMENT_LENGTH,
                PpmGattCharacteristics.MEASUREMENT_DATA, (byte)MeasurementLECommand.SET_REFERENCE,
                _serializer.SerializeCollection(wavelengthMeasurements, 0));
        }

        public virtual async Task TakeReference()
        {
            await Adapter.SetValue(Session, PpmGattServices.PPM_MEASUREMENT_SERVICE, PpmGattCharacteristics.TAKE_MEASUREMENT, TakeReferenceValue);
        }

        /// <summary>
        /// The meter stores the measurement; it is downloaded when the meter reports it as new.
        /// </summary>
        public virtual async Task TakeMeasurement()
        {
            await Adapter.SetValue(Session, PpmGattServices.PPM_MEASUREMENT_SERVICE, PpmGattCharacteristics.TAKE_MEASUREMENT, TakeMeasurementValue);
        }

        public virtual async Task<MeasurementStats> GetMeasurementStats()
        {
            var bytes = await Adapter.GetValue(Session, PpmGattServices.PPM_MEASUREMENT_SERVICE, PpmGattCharacteristics.MEASUREMENT_STATS);
            return _serializer.Deserialize<MeasurementStats>(bytes);
        }

        private Task<DeviceCommandResult> GetBytesFromDevice(MeasurementLECommand command)
        {
            return Adapter.GetBytesFromDevice(Session, PpmGattServices.PPM_MEASUREMENT_SERVICE,
                PpmGattCharacteristics.MEASUREMENT_COMMAND, PpmGattCharacteristics.MEASUREMENT_LENGTH,
                PpmGattCharacteristics.MEASUREMENT_DATA, (byte)command);
        }

        /// <summary>
        /// The id is derived from the name, time and meter, so downloading the same measurement
        /// twice stores it once.
        /// </summary>
        private async Task<PpmMeasurement> CreateMeasurement(PpmDeviceMeasurement deviceMeasurement)
        {
            var moduleId = Session.Device.Id;
            var module = await _moduleRepository.GetById(moduleId);
            var id = GetId(deviceMeasurement.Name, deviceMeasurement.Timestamp, moduleId);

            return new PpmMeasurement(id, deviceMeasurement, module)
            {
                Identification = (await _appSettingRepository.GetById(_appSettingRepository.IdentificationId, _appSettingRepository.IdentificationDefaultValue)).Value,
                Geolocation = await GetGeolocation(deviceMeasurement.Timestamp),
                TestResult = _testAnalyzer.Analyze(deviceMeasurement)
            };
        }

        private static Guid GetId(string name, DateTimeOffset timestamp, string moduleId)
        {
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name + timestamp.ToUnixTimeSeconds() + moduleId)));
            }
        }

        private async Task<Geolocation> GetGeolocation(DateTimeOffset timestamp)
        {
            var isEnabled = await _appSettingRepository.GetById(_appSettingRepository.GeolocationIsEnabledId, _appSettingRepository.GeolocationIsEnabledDefaultValue);
            return isEnabled.Value ? await _geolocator.GetGeolocation(GeolocationMaximumTime, timestamp, GeolocationTimeout) : null;
        }
    }
}
