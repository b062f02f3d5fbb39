/*
 * Builds, stores and optionally exports MPC measurements from two sources: the instrument's stored
 * measures, and the latest live reading received over the message hub. Live readings are kept in
 * LastLiveMeasurement and accepted only while under two seconds old. Each stored measurement comes
 * from a creator method, which the service follows with a save and then an increment of a
 * persisted, wrapping measurement index. A semaphore holds all these steps together. Measurement
 * ids are MD5 hashes of name, timestamp and module id turned into a Guid.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.GeolocationUtil;
using Ralsanex.Common.Messages;
using Ralsanex.Mpc.Instruments.Models;
using Ralsanex.Mpc.Measurements.Export;
using Ralsanex.Mpc.Measurements.Repositories;
using Ralsanex.Mpc.Services;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Opm.AppSettings;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.Cidm;
using Ralsanex.Opm.Jobs;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.Measurements.Services;
using Ralsanex.Opm.Modules;
using Ralsanex.Opm.Modules.Repositories;
using Ralsanex.Mpc.LiveMeasurements.Services;
using Ralsanex.Mpc.LiveMeasurements;
using Ralsanex.Mpc.Devices;

namespace Ralsanex.Mpc.Measurements.Services
{
    class MpcMeasurementService : MpcDeviceServiceBase, IMpcMeasurementService
    {
        /// <summary>
        /// The largest value that still fits the D5 name format. The increment wraps 99999 back to
        /// 0.
        /// </summary>
        private const int MaximumMeasurementIndex = 99999;

        private readonly IMpcMeasurementRepository _mpcMeasurementRepository;
        private readonly IAppSettingRepository _appSettingRepository;
        private readonly IModuleRepository _moduleRepository;
        private readonly IGeolocator _geolocator;
        private readonly IMpcTestAnalyzer _testAnalyzer;
        private readonly IMpcMeasurementExportService _mpcMeasurementExportService;

        private readonly MessageHubSubscription<MpcLiveMeasurementAvailable> _mpcLiveMeasurementAvailableSubscription;

        /// <summary>
        /// Held while a measurement is created, saved and the index incremented, so two saves
        /// cannot read the same index.
        /// </summary>
        private readonly SemaphoreSlim _measurementIndexSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Live readings older than two seconds are rejected.
        /// </summary>
        public TimeSpan LiveMeasurementLifeSpan => TimeSpan.FromMilliseconds(2000);

        /// <summary>
        /// Set only by the hub callback. It stays null until the first MpcLiveMeasurementAvailable
        /// message arrives.
        /// </summary>
        public MpcLiveMeasurement LastLiveMeasurement { get; private set; }

        public MpcMeasurementService(
            IMpcSession session,
            IMessageHub messageHub,
            IMpcMeasurementRepository mpcMeasurementRepository,
            IAppSettingRepository appSettingRepository,
            IModuleRepository moduleRepository,
            IGeolocator geolocator,
            IMpcTestAnalyzer testAnalyzer,
            IMpcMeasurementExportService mpcMeasurementExportService) : base(session)
        {
            _mpcMeasurementRepository = mpcMeasurementRepository;
            _appSettingRepository = appSettingRepository;
            _moduleRepository = moduleRepository;
            _geolocator = geolocator;
            _testAnalyzer = testAnalyzer;
            _mpcMeasurementExportService = mpcMeasurementExportService;

            // The subscription is disposed in Dispose.
            _mpcLiveMeasurementAvailableSubscription = messageHub.CreateSubscription<MpcLiveMeasurementAvailable>(OnMpcLiveMeasurementAvailable);
        }

        private void OnMpcLiveMeasurementAvailable(MpcLiveMeasurementAvailable e)
        {
            LastLiveMeasurement = e.Measurement;
        }

        /// <summary>
        /// The semaphore is held for the whole loop. Each measure's name uses the current index,
        /// which then goes up by one. Example: index 41 and three stored measures give
        /// Auto-MPC00041, Auto-MPC00042 and Auto-MPC00043, leaving the index at 44. Nothing is
        /// removed from the instrument and no JSON is exported here.
        /// </summary>
        public async Task DownloadAndStoreAll()
        {
            await _measurementIndexSemaphore.WaitAsync();
            try
            {
                var measures = await Session.Instrument.GetStoredMeasures();
                foreach (var measure in measures)
                {
                    var measurement = await CreateSimplexMeasurement(measure);
                    await _mpcMeasurementRepository.Save(measurement);
                    await IncrementMeasurementIndex();
                }
            }
            finally
            {
                _measurementIndexSemaphore.Release();
            }
        }

        public Task DownloadAndStoreNew()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Clears the measures stored on the instrument only. The local repository is untouched.
        /// </summary>
        public async Task DeleteAll()
        {
            await Session.Instrument.DeleteStoredMeasures();
        }

        /// <summary>
        /// Builds a measurement from an instrument-stored measure. The timestamp comes from the
        /// measure itself, identification is a fresh empty object, geolocation is null, and the
        /// module is the session device. The test result comes from running the analyzer on the
        /// transmit channel. It reads the index without locking, so it relies on the caller holding
        /// the semaphore.
        /// </summary>
        private async Task<MpcMeasurement> CreateSimplexMeasurement(IMeasure measure)
        {
            var timestamp = new DateTimeOffset(measure.DateTime);
            var identification = new Identification();
            var measurementType = Session.Instrument.MeasureMode.ToMeasurementType();
            var moduleId = Session.Device.Id;
            var jobId = Job.LocalJobId;
            var testPointId = Guid.Empty;
            var detectorKind = Session.Instrument.Info.DetectorKind;
            var txChannel = new MpcChannel(measure.Wvl, measure.Power, measure.RefPower, measurementType, measure.DateTime);
            // Index 7 gives "Auto-MPC00007".
            var name = $"Auto-MPC{await GetMeasurementIndex():D5}";
            var id = GetId(name, timestamp, moduleId);
            var testConfig = await Session.TestConfigService.GetCurrentTestConfig();
            var module = await _moduleRepository.GetById(moduleId);
            var testResult = new MpcTestResult(_testAnalyzer.Analyze(txChannel, testConfig, detectorKind), null);

            return new MpcMeasurement(id, name, timestamp, module, measurementType)
            {
                Identification = identification,
                Geolocation = null,
                JobId = jobId,
                TestPointId = testPointId,
                TestConfig = testConfig?.CreateDataModel(),
                DetectorKind = detectorKind,
                TxChannel = txChannel,
                TestResult = testResult
            };
        }

        /// <summary>
        /// MD5 yields 16 bytes, exactly the length the Guid(byte[]) constructor needs. The same
        /// name, timestamp text and module id always give the same id. The timestamp is turned into
        /// text with its default ToString. Non-ASCII characters become '?' before hashing.
        /// </summary>
        private static Guid GetId(string name, DateTimeOffset timestamp, string moduleId)
        {
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.ASCII.GetBytes(name + timestamp + moduleId)));
            }
        }

        /// <summary>
        /// Reads the identification setting, falling back to the repository's default value.
        /// </summary>
        private async Task<Identification> GetIdentification()
        {
            var setting = await _appSettingRepository.GetById(_appSettingRepository.IdentificationId, _appSettingRepository.IdentificationDefaultValue);
            return setting.Value;
        }

        /// <summary>
        /// Passed to the geolocator together with the measurement timestamp.
        /// </summary>
        private static readonly TimeSpan GeolocationMaximumTime = TimeSpan.FromMinutes(5);
        private static readonly TimeSpan GeolocationTimeout = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Returns null when geolocation is disabled in settings, without calling the geolocator.
        /// </summary>
        private async Task<Geolocation> GetGeolocation(DateTimeOffset timestamp)
        {
            Geolocation result;

            if (await GetGeolocationIsEnabled())
            {
                result = await _geolocator.GetGeolocation(GeolocationMaximumTime, timestamp, GeolocationTimeout);
            }
            else
            {
                result = null;
            }

            return result;
        }

        private async Task<bool> GetGeolocationIsEnabled()
        {
            var setting = await _appSettingRepository.GetById(_appSettingRepository.GeolocationIsEnabledId, _appSettingRepository.GeolocationIsEnabledDefaultValue);
            return setting.Value;
        }

        private async Task<int> GetMeasurementIndex()
        {
            var result = await _appSettingRepository.GetById(_appSettingRepository.MeasurementIndexId, _appSettingRepository.MeasurementIndexDefaultValue);
            return result.Value;
        }

        /// <summary>
        /// Example: 5 becomes 6, while 99999 becomes (99999 + 1) % 100000 = 0. The new value is
        /// saved straight back to the app setting.
        /// </summary>
        private async Task IncrementMeasurementIndex()
        {
            var appSetting = await _appSettingRepository.GetById(_appSettingRepository.MeasurementIndexId, _appSettingRepository.MeasurementIndexDefaultValue);
            appSetting.Value = (appSetting.Value + 1) % (MaximumMeasurementIndex + 1);
            await _appSettingRepository.Save(appSetting);
        }

        /// <summary>
        /// Valid only if non-null and strictly younger than LiveMeasurementLifeSpan. A reading 1.5
        /// s old passes, and one exactly 2 s old fails.
        /// </summary>
        public bool LiveMeasurementIsValid(Opm.LiveMeasurements.LiveMeasurement liveMeasurement)
        {
            return liveMeasurement != null && DateTimeOffset.Now - liveMeasurement.Timestamp < LiveMeasurementLifeSpan;
        }

        public bool CanTakeSimplexMeasurement()
        {
            return LiveMeasurementIsValid(LastLiveMeasurement);
        }

        public async Task TakeSimplexMeasurement()
        {
            await TakeMeasurement(() => CreateSimplexMeasurement(LastLiveMeasurement));
        }

        /// <summary>
        /// Also needs at least one channel result. The timestamps are not checked.
        /// </summary>
        public bool CanTakeDuplexMeasurement(IChannelResult txChannelResult, DateTimeOffset txTimestamp, IChannelResult rxChannelResult, DateTimeOffset rxTimestamp)
        {
            return LiveMeasurementIsValid(LastLiveMeasurement) && (txChannelResult != null || rxChannelResult != null);
        }

        public async Task TakeDuplexMeasurement(IChannelResult txChannelResult, DateTimeOffset txTimestamp, IChannelResult rxChannelResult, DateTimeOffset rxTimestamp)
        {
            await TakeMeasurement(() => CreateDuplexMeasurement(LastLiveMeasurement, txChannelResult, txTimestamp, rxChannelResult, rxTimestamp));
        }

        /// <summary>
        /// The creator runs inside the semaphore, followed by save, then index increment, then the
        /// optional export. If creation or save throws, the index is not incremented and the
        /// semaphore is still released. Live-based measurements take their name from the reading,
        /// yet still advance the index.
        /// </summary>
        private async Task TakeMeasurement(Func<Task<MpcMeasurement>> func)
        {
            await _measurementIndexSemaphore.WaitAsync();
            try
            {
                var measurement = await func();
                await _mpcMeasurementRepository.Save(measurement);
                await IncrementMeasurementIndex();
                await GenerateJson(measurement);
            }
            finally
            {
                _measurementIndexSemaphore.Release();
            }
        }

        /// <summary>
        /// Exports only when the automatic JSON setting is on. It runs after the save, so a failed
        /// export leaves the measurement already stored.
        /// </summary>
        private async Task GenerateJson(MpcMeasurement measurement)
        {
            var setting = await _appSettingRepository.GetById(_appSettingRepository.IsAutomaticJsonEnabledId, _appSettingRepository.IsAutomaticJsonEnabledDefaultValue);
            if (setting.Value)
            {
                await _mpcMeasurementExportService.ExportMeasurement(measurement);
            }
        }

        /// <summary>
        /// Builds a channel only for each non-null result. TestResult keeps the raw channel
        /// results, either of which can be null.
        /// </summary>
        private async Task<MpcMeasurement> CreateDuplexMeasurement(LiveMeasurements.MpcLiveMeasurement liveMeasurement, IChannelResult txChannelResult, DateTimeOffset txTimestamp, IChannelResult rxChannelResult, DateTimeOffset rxTimestamp)
        {
            var result = await CreateMeasurement(liveMeasurement);
            var measurementType = result.MeasurementType;
            var txChannel = txChannelResult != null ? CreateChannelFromTestResult(txChannelResult, measurementType, txTimestamp) : null;
            var rxChannel = rxChannelResult != null ? CreateChannelFromTestResult(rxChannelResult, measurementType, rxTimestamp) : null;
            result.TxChannel = txChannel;
            result.RxChannel = rxChannel;
            result.TestResult = new MpcTestResult(txChannelResult, rxChannelResult);
            return result;
        }

        /// <summary>
        /// Copies wavelength, power value and reference value into a new channel with the given
        /// type and timestamp.
        /// </summary>
        private static MpcChannel CreateChannelFromTestResult(IChannelResult channelResult, MeasurementType measurementType, DateTimeOffset timestamp)
        {
            var wavelength = channelResult.Wavelength;
            var power = channelResult.PowerValue;
            var reference = channelResult.ReferenceValue;
            return new MpcChannel(wavelength, power, reference, measurementType, timestamp);
        }

        /// <summary>
        /// Uses the live reading's channel as the transmit channel and its channel result as the
        /// only test result.
        /// </summary>
        private async Task<MpcMeasurement> CreateSimplexMeasurement(LiveMeasurements.MpcLiveMeasurement liveMeasurement)
        {
            var result = await CreateMeasurement(liveMeasurement);
            result.TxChannel = liveMeasurement.Channel;
            result.TestResult = new MpcTestResult(liveMeasurement.ChannelResult, null);
            return result;
        }

        /// <summary>
        /// Checks validity again because the reading may have aged past two seconds since a Can...
        /// check. The timestamp is the current time, not the reading's own. A geolocation lookup
        /// here runs while the semaphore is held.
        /// </summary>
        private async Task<MpcMeasurement> CreateMeasurement(MpcLiveMeasurement liveMeasurement)
        {
            if (!LiveMeasurementIsValid(liveMeasurement))
            {
                throw new InvalidLiveMeasurementException();
            }

            var timestamp = DateTimeOffset.Now;
            var id = GetId(liveMeasurement.Name, timestamp, liveMeasurement.ModuleId);
            var jobId = Job.LocalJobId;
            var testPointId = Guid.Empty;
            var identification = await GetIdentification();
            var geolocation = await GetGeolocation(timestamp);

            var module = await _moduleRepository.GetById(liveMeasurement.ModuleId);
            return new MpcMeasurement(id, liveMeasurement.Name, timestamp, module, liveMeasurement.MeasurementType)
            {
                Identification = identification,
                Geolocation = geolocation,
                JobId = jobId,
                TestPointId = testPointId,
                TestConfig = liveMeasurement.TestConfig?.CreateDataModel(),
                DetectorKind = liveMeasurement.DetectorKind
            };
        }

        public Task SetCurrentReference(System.Collections.Generic.List<WavelengthMeasurement> wavelengthMeasurements)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Triggers the instrument call synchronously and returns a completed task.
        /// </summary>
        public Task TakeReference()
        {
            Session.Instrument.TakeReference();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The count comes from the instrument, not from the local repository, and is cast to
        /// ushort.
        /// </summary>
        public async Task<MeasurementStats> GetMeasurementStats()
        {
            var measurementCount = await Session.Instrument.GetStoredMeasureCount();

            return new MeasurementStats
            {
                MeasurementCount = (ushort)measurementCount
            };
        }

        /// <summary>
        /// Stops the hub callback before base disposal.
        /// </summary>
        public override void Dispose()
        {
            _mpcLiveMeasurementAvailableSubscription.Dispose();
            base.Dispose();
        }
    }
}
